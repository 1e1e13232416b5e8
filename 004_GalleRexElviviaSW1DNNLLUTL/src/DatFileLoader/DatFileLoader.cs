/*
 * Looks up a message by numeric ID in one of three tab-separated text files in the application's
 * base folder and returns it as a newly allocated native UTF-16 string. The three public methods
 * differ only in the file name they give to GetMessage, and each returns Succeeded or Failed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.SW1DNN_LLUTL.DatFileLoader
{
    /// <summary>
    /// メッセージ定義ファイル(.dat)からメッセージを読み込む。
    /// 1行に「16進のメッセージID(TAB)メッセージ」。ESAdapter.dat は本体、DNavi.dat / DNaviEx.dat は通信ライブラリが置く。
    /// </summary>
    public class DatFileLoader
    {
        public const int Succeeded = 1;
        public const int Failed = 0;

        public unsafe int GetESAdapterMessage(uint dwMsgID, char** lpszMsg)
        {
            return GetMessage("ESAdapter.dat", dwMsgID, lpszMsg);
        }

        public unsafe int GetDNaviMessage(uint dwMsgID, char** lpszMsg)
        {
            return GetMessage("DNavi.dat", dwMsgID, lpszMsg);
        }

        public unsafe int GetDNaviExMessage(uint dwMsgID, char** lpszMsg)
        {
            return GetMessage("DNaviEx.dat", dwMsgID, lpszMsg);
        }

        /// <summary>
        /// プログラムのフォルダの定義ファイルからメッセージを探し、新しいWSTRで返す（呼出し側で解放）。
        /// </summary>
        private unsafe int GetMessage(string fileName, uint dwMsgID, char** lpszMsg)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            // A null output pointer or a missing file fails before anything is read; *lpszMsg is
            // left untouched on every failure.
            if (lpszMsg == null || !File.Exists(path))
            {
                return Failed;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                // Splitting at the first tab only keeps later tabs in the message: "1A\tA\tB" with
                // dwMsgID 26 yields "A\tB". Lines without a tab or with an unparsable hex ID are
                // skipped, and the first match wins.
                string[] item = line.Split(new[] { '\t' }, 2);
                uint id;
                if (item.Length == 2 && uint.TryParse(item[0], NumberStyles.HexNumber, null, out id) && id == dwMsgID)
                {
                    *lpszMsg = (char*)Marshal.StringToHGlobalUni(item[1]);
                    return Succeeded;
                }
            }
            return Failed;
        }
    }
}
