using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 通信状態を変化させることを表現する
    /// </summary>
    public delegate void ChangeWindowStatusHandler(Object sender, ChangeWindowSatusArgs e);

}
