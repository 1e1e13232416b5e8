using System;
using System.Diagnostics;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.ManualViewer
{
    /// <summary>
    /// 電子マニュアルビューアを起動する
    /// </summary>
    public class ManualViewer
    {
        public const int False = 0;
        public const int True = 1;

        /// <summary>
        /// インストールされている電子マニュアルビューアのパスを取得する
        /// </summary>
        /// <param name="filePath">ビューアのパス</param>
        /// <returns>インストールされていなければFalse</returns>
        public int GetFilePath(ref string filePath)
        {
            string path = RegistryAccessor.GetManualFilePath();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return False;
            }
            filePath = path;
            return True;
        }

        /// <summary>
        /// 電子マニュアルビューアで表示言語のマニュアルを開く
        /// </summary>
        /// <returns>起動できなければFalse</returns>
        public int OpenEManual(string filePath, IntPtr owner, string culture, string manualId)
        {
            try
            {
                Process.Start(filePath, string.Format("{0} {1}", culture, manualId));
                return True;
            }
            catch (Exception)
            {
                return False;
            }
        }
    }
}
