/*
 * Event data holding one settable flag, ShowDialog, so a handler can change it and the code
 * raising the event can read the result.
 */
using System;

namespace BaseExtensions
{
    /// <summary>
    /// ColorSettingButtonClickEventのイベントデータを保持します。
    /// </summary>
    public class ColorSettingButtonClickEventArgs : EventArgs
    {
        /// <summary>
        /// ColorSettingButtonClickEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        public ColorSettingButtonClickEventArgs()
        {
        }

        /// <summary>
        /// ColorSettingButtonClickEventを発生させるか否かを示す値を取得または設定します。
        /// </summary>
        public bool ShowDialog
        {
            get { return showDialog; }
            set { showDialog = value; }
        }
        
        /// <summary>
        /// Defaults to true until a handler sets it.
        /// </summary>
        private bool showDialog = true;
    }
}
