using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// EventStyleFormクラス用デリゲート
    /// </summary>
    public delegate void ApplyColorStyleHandler(Object sender, EventStyleForm.ApplyEventArgs e);
}
