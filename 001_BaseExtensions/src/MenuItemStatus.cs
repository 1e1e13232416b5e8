/*
 * Holds one menu item's state, passed between a child window and the main frame's menu and
 * toolbar. A new item starts unchecked, enabled, visible and at index 0.
 */
namespace BaseExtensions
{
    /// <summary>
    /// 子ウィンドウとメインフレームのメニュー項目・ツールバーの間で受け渡す、メニュー項目の状態です。
    /// </summary>
    public class MenuItemStatus
    {
        public bool Checked { get; set; }

        public bool Enable { get; set; } = true;

        public bool Visible { get; set; } = true;

        public int SelectedIndex { get; set; }

        /// <summary>
        /// メインフレームがメニュー項目を選択したときに発生します。
        /// </summary>
        public event CallMenuItemEventHandler OnCallMenuItem;

        /// <summary>
        /// OnCallMenuItemを発生させます。
        /// </summary>
        public void Call(object userObject)
        {
            // Does nothing when no handler is attached.
            OnCallMenuItem?.Invoke(this, new CallMenuItemEventArgs(userObject));
        }
    }
}
