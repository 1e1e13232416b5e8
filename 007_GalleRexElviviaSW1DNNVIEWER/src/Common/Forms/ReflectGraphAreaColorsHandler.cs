using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms 
{
    /// <summary>
    /// アプリケーション定義の表示色を変更した時に通知する
    /// </summary>
    public delegate void ReflectGraphAreaColorsHandler(Object sender, EventArgs e);
}
