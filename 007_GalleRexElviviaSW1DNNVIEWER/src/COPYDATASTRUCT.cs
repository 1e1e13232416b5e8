/*
 * Managed mirror of the Win32 COPYDATASTRUCT: a caller value, a byte count and a string payload.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// WM_COPYDATAで他のウィンドウに渡すデータ
    /// </summary>
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public string lpData;
    }
}
