namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// Win32 の定数
    /// </summary>
    public static class Win32Const
    {
        public const int WM_COPYDATA = 0x004A;
    }
}
