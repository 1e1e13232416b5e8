/*
 * Recognizes historical binary files by their four-byte header ID and refuses to convert them.
 * Conversion raises an error carrying the future-version message instead.
 */
using System;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// バージョンが違うHistoricalファイルへアクセスするクラス
    /// </summary>
	internal class BinaryFileAccessorVersFuture : AbsFileAccessor
	{
		public BinaryFileAccessorVersFuture () {
        }


        private BinaryReader GetBinaryReader(byte[] data) {
            MemoryStream ms = new MemoryStream(data);
            BinaryReader br = new BinaryReader(ms);
            return (br);
        }
        
        /// <summary>
        /// 渡されたデータが、自分が処理するバージョンのものか調べます。
        /// </summary>
        /// <param name="data">ファイル全体のbyte配列</param>
        /// <returns>他のバージョンと合致するなら真</returns>
        public override bool IsMatch(byte[] data) {
            
            bool isMatch = false;
            // Any exception, such as a null array rejected by MemoryStream or an encoding that
            // cannot be obtained, leaves isMatch false.
            try {
                // ここでは先頭4バイト(Header)だけ調べます。
                Encoding enc = Encoding.GetEncoding(Define.externalEncoding);
                BinaryReader br = GetBinaryReader(data);

                // ReadBytes returns fewer bytes when the data is shorter than four, which gives a
                // shorter ID string for the case-sensitive comparison below.
                string fileID = enc.GetString(br.ReadBytes(4));

                // 大文字小文字を区別して文字列比較
                if (fileID.Equals(Definition.BinaryTargetFileID)) {
                    isMatch = true;
                }

            } catch { // 例外が出たならば、このバージョンの物ではない。
            }
            return (isMatch);
        }
	
		public override object ToObject(byte[] data) {
			// Conversion always fails for this accessor, even after IsMatch returned true.
			throw new System.ApplicationException(Resources.MessageThisComesFromFuture);
		}

	}
}
