namespace GalleRex.Elvivia.FileConverter.Ctrl
{
    /// <summary>
    /// Windows メッセージ、ウィンドウクラススタイルの定数
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>貼り付けメッセージ</summary>
        internal const int WM_PASTE = 0x0302;

        /// <summary>システムコマンドメッセージ</summary>
        internal const int WM_SYSCOMMAND = 0x0112;

        /// <summary>閉じるボタン無効のクラススタイル</summary>
        internal const int CS_NOCLOSE = 0x0200;
    }
}
