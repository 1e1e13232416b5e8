using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 自身のイベント処理メソッドが自身のWindowStateを変化させることを表現するデリゲート
    /// </summary>
    public delegate void ChangeFormWindowStateHandler(object sender, EventArgs e);
}
