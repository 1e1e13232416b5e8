/*
 * Reads a fixed 12-byte header from the BinaryReader given at construction, in this order: Int16
 * result, Int32 code page, Int16 format, Int32 record count, all little-endian as BinaryReader
 * reads them. Each call consumes the next 12 bytes of the stream, so it must be made where a
 * header starts.
 */
using System;
using System.IO;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// バイナリヘッダー読込クラス
    /// </summary>
    public class BinaryHeaderReader
    {
        #region - Private Member Variables -

        //データ変換用(一時領域確保用)
        private System.IO.BinaryReader _BinaryReader;

        #endregion

        #region - Private Properties -

        /// <summary>
        /// データ変換用(一時領域確保用)
        /// </summary>
        private System.IO.BinaryReader BinaryReader
        {
            get { return _BinaryReader; }
            set { _BinaryReader = value; }
        }

        #endregion

        #region - Constructors -

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="binaryReader"></param>
        public BinaryHeaderReader(System.IO.BinaryReader binaryReader)
        {
            //データ変換用(一時領域確保用)
            BinaryReader = binaryReader;
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// バイナリヘッダー読込
        /// </summary>
        /// <returns></returns>
        public BinaryHeader ReadHeader()
        {
            //バイナリヘッダー作成
            BinaryHeader header = new BinaryHeader();

            // Any read failure, such as the stream ending early, surfaces as a plain
            // FormatException without the original exception, and bytes read before the failure
            // stay consumed.
            try
            {
                //バイナリヘッダー結果取得
                int result = System.Convert.ToInt32(BinaryReader.ReadInt16());

                // Only 0 means success; any other value, for example 1 or -1, maps to Failure.
                if (result == 0)
                {
                    header.Result = BinaryHeader.ResultType.Success;
                }
                else
                {
                    header.Result = BinaryHeader.ResultType.Failure;
                }

                //バイナリヘッダー文字コードページ番号取得
                header.CodePage = System.Convert.ToInt32(BinaryReader.ReadInt32());

                //バイナリヘッダー形式取得
                int type = System.Convert.ToInt32(BinaryReader.ReadInt16());

                // Only 2 is recognised; every other value becomes Unknown and the raw number is
                // not kept.
                if (type == 2)
                {
                    header.Type = BinaryHeader.FormatType.EventData;
                }
                else
                {
                    header.Type = BinaryHeader.FormatType.Unknown;
                }

                //バイナリヘッダー件数指定取得
                header.RecordCount = System.Convert.ToInt32(BinaryReader.ReadInt32());
            }
            catch (Exception)
            {
                throw new FormatException();
            }

            return header;
        }

        #endregion 
    }
}
