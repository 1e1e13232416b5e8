using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 自身のイベント処理メソッドがアプリケーション定義の表示色を変化させることを表現するデリゲート
    /// </summary>
    public delegate void ChangeMenuItemStatusHandler(Object sender, EventArgs e);
}
