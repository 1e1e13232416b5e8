/*
 * Carries the object a menu item's caller passes along when MenuItemStatus.Call raises
 * OnCallMenuItem.
 */
using System;

namespace BaseExtensions
{
    /// <summary>
    /// CallMenuItemイベントのデータを保持します。
    /// </summary>
    public class CallMenuItemEventArgs : EventArgs
    {
        public CallMenuItemEventArgs(object userObject)
        {
            UserObject = userObject;
        }

        /// <summary>
        /// メニュー項目の呼び出し元が渡すオブジェクトです。
        /// </summary>
        public object UserObject { get; set; }
    }
}
