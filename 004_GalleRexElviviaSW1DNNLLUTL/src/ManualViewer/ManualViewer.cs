/*
 * Finds the manual viewer program through a per-user registry value and starts it with language
 * and manual ID arguments, reporting results as the int constants True and False.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.ManualViewer
{
    /// <summary>
    /// 電子マニュアルの閲覧プログラムを探して起動する。
    /// プログラムのパスはレジストリ HKEY_CURRENT_USER\Software\ManualViewer の Path 値。
    /// </summary>
    public class ManualViewer
    {
        public const int False = 0;
        public const int True = 1;

        /// <summary>
        /// 閲覧プログラムのパスを取得する。インストールされていなければ False。
        /// </summary>
        public int GetFilePath(ref string filePath)
        {
            // A missing key gives null, which using accepts; a non-string value, an empty path or
            // a path to a missing file all return False and leave filePath unchanged.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ManualViewer"))
            {
                string path = key == null ? null : key.GetValue("Path") as string;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return False;
                }
                filePath = path;
                return True;
            }
        }

        /// <summary>
        /// 閲覧プログラムで言語 culture のマニュアル manualId を開く。起動できなければ False。
        /// </summary>
        public int OpenEManual(string filePath, IntPtr owner, string culture, string manualId)
        {
            try
            {
                // Example: culture "ja-JP" and manualId "M7" give the arguments "/lang:ja-JP
                // /id:M7"; any exception from starting the process returns False.
                Process.Start(filePath, string.Format("/lang:{0} /id:{1}", culture, manualId));
                return True;
            }
            catch (Exception)
            {
                return False;
            }
        }
    }
}
