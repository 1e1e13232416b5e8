using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 自身のイベント処理メソッドがカスタムの色を変化させることを表現するデリゲート
    /// </summary>
    public delegate void ChangeGraphAreaColorsHandler(object sender, EventArgs e);
}
