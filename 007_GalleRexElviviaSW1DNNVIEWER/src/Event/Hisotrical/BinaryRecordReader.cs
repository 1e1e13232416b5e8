/*
 * Reads one record at a time from a binary event log stream into BinaryRecord objects, with the
 * record layout governed by flags in the header passed in at construction. ReadNext walks the
 * fixed and optional fields in stream order, and ConvertToString turns each user-defined log
 * value's raw bytes into text according to a numeric type code. The reader and header are kept
 * across calls, so each ReadNext continues exactly where the previous one stopped, and no header
 * bytes are consumed here. Text fields are decoded as UTF-16 when the header's module type is
 * "RDL" and with Define.externalEncoding otherwise.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// バイナリログのレコードを読み込むクラスです。
    /// </summary>
    public class BinaryRecordReader
    {
        #region メンバ変数
        /// <summary>
        /// Header whose Extra flags decide which optional fields each record contains, and whose
        /// tables supply event and log item names.
        /// </summary>
        private Hisotrical.BinaryHeader binaryHeader;
        /// <summary>
        /// Stream cursor shared by all calls; every read advances it, so field order in ReadNext
        /// must match the file exactly.
        /// </summary>
        private BinaryReader binaryReader;
        #endregion

        #region プロパティ
        private BinaryReader BinaryReader
        {
            get
            {
                return binaryReader;
            }
            set
            {
                binaryReader = value;
            }
        }

        private Hisotrical.BinaryHeader BinaryHeader
        {
            get
            {
                return binaryHeader;
            }
            set
            {
                binaryHeader = value;
            }
        }
        #endregion

        #region コンストラクタ
        // コンストラクタ
        public BinaryRecordReader(Hisotrical.BinaryHeader binaryHeader, BinaryReader binaryReader)
        {
            this.BinaryHeader = binaryHeader;
            this.BinaryReader = binaryReader;
        }
        #endregion

        #region メソッド
        // バイト配列を指定された型の値に変換し、それに応じた文字列に変換する
        private string ConvertToString(int dataType, byte[] byteData)
        {
            // Type codes 0 to 6 select how the bytes are read; any other code throws
            // FormatException, as does a byte length that doesn't fit the chosen type. The result
            // starts empty, so an empty array under code 6 returns "".
            string str = "";

            switch (dataType)
            {
                // Bool値
                case 0:
                    // Bool needs exactly one byte and only its lowest bit counts, so 0x02 gives
                    // "0" and 0x03 gives "1".
                    if (byteData.Length == 1)
                    {
                        // 最下位ビットが1なら"1", 0なら"0"
                        str = ((byteData[0] & 0x01) != 0)? "1" : "0";
                    }
                    else
                    {
                        throw new FormatException("Invalid Length=" + byteData.Length + " on bit.");
                    }
                    break;

                // 符号付整数
                case 1:
                    int intValue;

                    switch (byteData.Length)
                    {
                        case 1: // SByte
                            intValue = Convert.ToInt32(byteData[0]);
                            // The single byte is read as two's complement: 200 becomes 200 - 256 =
                            // -56, while 127 stays 127.
                            if (intValue >= 128) { intValue -= 256; } // 負数の場合
                            str = intValue.ToString();
                            break;
                        case 2: // Int16
                            // BitConverter uses the machine's byte order; on little-endian
                            // hardware {0x34, 0x12} gives 4660.
                            str = BitConverter.ToInt16(byteData, 0).ToString();
                            break;
                        case 4: // Int32
                            str = BitConverter.ToInt32(byteData, 0).ToString();
                            break;
                        case 8: // Int64
                            str = BitConverter.ToInt64(byteData, 0).ToString();
                            break;
                        default:
                            throw new FormatException("Invalid Length=" + byteData.Length + " on signed.");
                    }
                    break;

                // 符号無整数
                case 2:
                    switch (byteData.Length)
                    {
                        case 1: // Byte
                            str = byteData[0].ToString();
                            break;
                        case 2: // UInt16
                            str = BitConverter.ToUInt16(byteData, 0).ToString();
                            break;
                        case 4: // UInt32
                            str = BitConverter.ToUInt32(byteData, 0).ToString();
                            break;
                        case 8: // UInt64
                            str = BitConverter.ToUInt64(byteData, 0).ToString();
                            break;
                        default:
                            throw new FormatException("Invalid Length=" + byteData.Length + " on unsigned.");
                    }
                    break;

                // 浮動小数点値
                case 3:
                    float value;
                    switch (byteData.Length)
                    {
                        case 4:
                            value = BitConverter.ToSingle(byteData, 0);
                            // NaN and infinities are written out as "NaN", "Inf" or "-Inf" instead
                            // of going through NumberFormatConverter.
                            if (Single.IsNaN(value))
                            {
                                str = "NaN";
                            }
                            else if (Single.IsInfinity(value))
                            {
                                str = (Single.IsNegativeInfinity(value) ? "-" : "") + "Inf";
                            }
                            else
                            {
                                str = NumberFormatConverter.ToString(BitConverter.ToSingle(byteData, 0));
                            }
                            break;
                        case 8:
                            double dValue = BitConverter.ToDouble(byteData, 0);
                            if (Double.IsNaN(dValue))
                            {
                                str = "NaN";
                            }
                            else if (Double.IsInfinity(dValue))
                            {
                                str = (Double.IsNegativeInfinity(dValue) ? "-" : "") + "Inf";
                            }
                            else
                            {
                                str = NumberFormatConverter.ToString(BitConverter.ToDouble(byteData, 0));
                            }
                            break;
                        default:
                            throw new FormatException("Invalid Length=" + byteData.Length + " on float.");
                    }
                    break;

                // BCD型
                case 4:
                    // Any length up to 4 passes this check, but only 2 and 4 are decoded below;
                    // lengths 0, 1 and 3 leave the result at 0.
                    if (byteData.Length > 4)
                    {
                        throw new FormatException("Invalid Length=" + byteData.Length + " on BCD.");
                    }

                    // Each byte holds two decimal digits, low nibble first, with byte 0 the least
                    // significant: {0x34, 0x12} gives 4 + 3*10 + 2*100 + 1*1000 = 1234.
                    long value2 = 0;
                    if (byteData.Length == 2)
                    {
                        value2 = value2 + (byteData[0] & 15);
                        value2 = value2 + ((byteData[0] >> 4 & 15) * 10);
                        value2 = value2 + ((byteData[1] & 15) * 100);
                        value2 = value2 + ((byteData[1] >> 4 & 15) * 1000);
                    }
                    else if (byteData.Length == 4)
                    {
                        value2 = value2 + (byteData[0] & 15);
                        value2 = value2 + ((byteData[0] >> 4 & 15) * 10);
                        value2 = value2 + ((byteData[1] & 15) * 100);
                        value2 = value2 + ((byteData[1] >> 4 & 15) * 1000);
                        value2 = value2 + ((byteData[2] & 15) * 10000);
                        value2 = value2 + ((byteData[2] >> 4 & 15) * 100000);
                        value2 = value2 + ((byteData[3] & 15) * 1000000);
                        value2 = value2 + ((byteData[3] >> 4 & 15) * 10000000);
                    }

                    str = value2.ToString();
                    break;

                // 文字列
                case 5:
                    // 制御文字を変換
                    for (int i = 0; i < byteData.Length && !this.BinaryHeader.Module.Type.Equals("RDL"); i++)
                    {
                        // Unless the module is "RDL", bytes outside 32 to 126 are overwritten with
                        // 46 inside byteData itself, which changes the caller's array. A byte in
                        // 129 to 159 or 224 to 252 followed by a byte in 64 to 252 other than 127
                        // is kept as a two-byte pair; i++ plus continue step past the second byte
                        // so it is not checked on its own.
                        if ((byteData[i] >= 129 && byteData[i] <= 159) || (byteData[i] >= 224 && byteData[i] <= 252))
                        {
                            if (i + 1 < byteData.Length
                                && byteData[i + 1] >= 64 && byteData[i + 1] <= 252 && byteData[i + 1] != 127)
                            {
                                i++;
                                continue;
                            }
                        }

                        // A lead byte at the end of the array, or one whose next byte is out of
                        // range, falls through to here and is replaced like any other byte.
                        if (byteData[i] < 32 || byteData[i] > 126)
                        {
                            byteData[i] = 46;
                        }
                    }

                    Encoding encFrom;
                    if (this.BinaryHeader.Module.Type.Equals("RDL"))
                    {
                        // For "RDL" modules the text is decoded as UTF-16; the byte check
                        // above is not run on it.
                        encFrom = Encoding.Unicode;
                    }
                    else
                    {
                        encFrom = Encoding.GetEncoding(Define.externalEncoding);
                    }

                    str = encFrom.GetString(byteData);
                    break;

                // 不明（16進数に変換）
                case 6:
                    // Each pair of bytes is written with its second byte first: {0x12, 0x34, 0x56}
                    // gives "3412" and then "56", so an odd last byte is appended alone.
                    for (int i = 0; i < byteData.Length; i++)
                    {
                        bool isFF = false;
                        if (i + 1 < byteData.Length)
                        {
                            str += byteData[i + 1].ToString("X2");
                            isFF = true;
                        }

                        str += byteData[i].ToString("X2");

                        if (isFF)
                        {
                            i++;
                        }
                    }
                    break;

                default:
                    throw new FormatException("Invalid Length=" + byteData.Length + " on unkown.");
            }

            return str;
        }

        // バイナリ内の次レコードを読み込む
        public BinaryRecord ReadNext()
        {
            // Fields are read strictly in order, each optional one only when its header flag is
            // set; reading a field the file lacks, or skipping one it has, shifts every later
            // read.
            BinaryRecord binaryRecord = new BinaryRecord();

            // 保管データレコードを参照できたら変換を行う

            //---------------------------------
            //レコードヘッダーの読み込み
            //---------------------------------
            //内部時刻フラグの取得
            try
            {
                // The flag byte and record size are read only to move past them. Running out of
                // data here, even partway through the size, marks the end of the log and null is
                // returned.
                BinaryReader.ReadByte();
                // レコードサイズの取得
                BinaryReader.ReadInt32();   // レコードサイズを取得
            }
            //レコードすべてのデータの取得が完了
            catch (System.IO.EndOfStreamException)
            {
                return null;
            }

            // From here on any exception, including end of stream inside a record or a bad type
            // code, is rethrown as FormatException, so a truncated last record surfaces as a
            // format error rather than as end of log.
            try
            {
                //ログ内時刻の取得
                if (this.BinaryHeader.Extra.IsInsidedLogTime == true)
                {
                    DateTime stdTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    // The time is a signed 32-bit count of seconds added to the epoch built above;
                    // 86400 adds one day. The DateTime kind is left unspecified.
                    binaryRecord.LogTime = stdTime.AddSeconds((double)BinaryReader.ReadInt32());
                }
                //ログ内ナノ秒の取得
                if (this.BinaryHeader.Extra.IsInsidedNanoTime == true)
                {
                    binaryRecord.NanoSecond = BinaryReader.ReadInt32();
                }
                //イベント番号の取得
                binaryRecord.EventNumber = Convert.ToInt32(BinaryReader.ReadUInt16());
                //イベント状態の取得
                binaryRecord.EventStatus = Convert.ToInt32(BinaryReader.ReadUInt16());

                //イベント名の取得
                if (this.BinaryHeader.Extra.IsInsidedEventName)
                {
                    Encoding enc;
                    if (this.BinaryHeader.Module.Type.Equals("RDL"))
                    {
                        enc = Encoding.Unicode;
                    }
                    else
                    {
                        enc = Encoding.GetEncoding(Define.externalEncoding);
                    }

                    // The length is in bytes, not characters, so for "RDL" modules a 6-byte name
                    // decodes to three UTF-16 characters.
                    int eventNameSize = Convert.ToInt32(BinaryReader.ReadUInt16()); // イベント名のバイト数を取得

                    // バイト数が0で、かつ処理開始イベントだった場合は処理開始イベントとして
                    // ユニット名＋ Start をイベント名とする
                    if (eventNameSize == 0)
                    {
                        // A zero-length name on event number 0 becomes the header's model name
                        // with NUL characters removed plus " Start"; a zero-length name on any
                        // other event stays empty.
                        binaryRecord.EventName = string.Empty;
                        if (binaryRecord.EventNumber == 0)
                        {
                            string unitName = this.BinaryHeader.ModelName.Replace("\0", "");
                            binaryRecord.EventName = unitName + " Start";
                        }
                    }
                    else
                    {
                        binaryRecord.EventName = enc.GetString(BinaryReader.ReadBytes(eventNameSize));
                    }
                }
                //イベント名ファイルの記録が無い場合はイベント番号一覧から引用する
                else if (this.BinaryHeader.Extra.IsInsidedEventList)
                {
                    // Without stored names the name is looked up in the header's event list by
                    // event number, except event 0, which gets an empty name.
                    if (binaryRecord.EventNumber == 0)
                    {
                        binaryRecord.EventName = string.Empty;
                    }
                    else
                    {
                        binaryRecord.EventName = (string)this.BinaryHeader.EventList[binaryRecord.EventNumber];
                    }
                }

                //コメント名の取得
                if (this.BinaryHeader.Extra.IsInsidedComment)
                {
                    Encoding enc;
                    if (this.BinaryHeader.Module.Type.Equals("RDL"))
                    {
                        enc = Encoding.Unicode;
                    }
                    else
                    {
                        enc = Encoding.GetEncoding(Define.externalEncoding);
                    }

                    // As with the event name, the length is a byte count read just before the
                    // text.
                    int commentSize = Convert.ToInt32(BinaryReader.ReadUInt16()); // コメントのバイト数を取得
                    binaryRecord.Comment = enc.GetString(BinaryReader.ReadBytes(commentSize));
                }
                //ログ数の取得
                int logCount = Convert.ToInt32(BinaryReader.ReadUInt16());

                //ユーザー定義ログの情報取得
                string outData = "";
                string sep = "";
                // Each entry is an unused 16-bit value, a 16-bit bit field, a 16-bit byte count, a
                // 16-bit type code and then that many data bytes. All of them are read even when
                // IsInsidedDataList is false, which keeps the stream in step for the next entry
                // and the trailing byte.
                for (int i = 0; i < logCount; i++)
                {
                    //バイナリログ数
                    Convert.ToInt32(BinaryReader.ReadUInt16());
                    //ビットフィールド
                    int bitField = Convert.ToInt32(BinaryReader.ReadUInt16());

                    //ビットフィールド内の各種情報をパース
                    int bitCategory = ((bitField & 0xF000) >> 12);
                    // The top 4 bits give the category and the low 12 bits the item: 0x1001 is
                    // category 1, item 1, and 0x0005 is category 0, item 5.
                    int bitItemNumber = (bitField & 0x0FFF);

                    //各種ビット情報の取得
                    int logByteSize = Convert.ToInt32(BinaryReader.ReadUInt16());
                    int logDataType = Convert.ToInt32(BinaryReader.ReadUInt16());
                    byte[] logData = BinaryReader.ReadBytes(logByteSize);
                    
                    //ユーザー定義ログファイルの読み込み
                    if (this.BinaryHeader.Extra.IsInsidedDataList == true)
                    {
                        //ビット情報から対象データの種類を把握し、文字列に変換
                        switch (bitCategory)
                        {
                            //自動取得情報
                            case 0x00:
                                // Entries are joined as name=value with ";" between them, giving
                                // text such as "Level=12;Count=3;Complete"; sep stays empty until
                                // the first entry is written, so no leading ";" appears.
                                outData += sep;
                                // Category 0 items take their label from the header's LogData
                                // table, indexed by item number.
                                outData += (string)this.BinaryHeader.LogData[bitItemNumber];
                                outData += "=";
                                outData += this.ConvertToString(logDataType, logData);
                                sep = ";";
                                break;

                            //実行情報
                            case 0x01:
                                //実行回数、実行フェーズの場合
                                if (bitItemNumber == 0)
                                {
                                    //数字の0を0と表示する
                                    outData += sep;
                                    outData += "Count";
                                    outData += "=";
                                    outData += this.ConvertToString(logDataType, logData);
                                    sep = ";";
                                }
                                else if (bitItemNumber == 1)
                                {
                                    //数字の0はCompleteと表示する
                                    outData += sep;
                                    // A phase of "0" is written as the bare word Complete with no
                                    // key; any other phase is written as Phase=value.
                                    string phaseString = this.ConvertToString(logDataType, logData);
                                    if (phaseString.Equals("0"))
                                    {
                                        outData += "Complete";
                                    }
                                    else
                                    {
                                        outData += "Phase";
                                        outData += "=";
                                        outData += phaseString;
                                    }
                                    sep = ";";
                                }
                                else
                                {
                                    // Other category 1 items add nothing; continue moves to the
                                    // next entry and sep is untouched. Items of any other category
                                    // are dropped by the default case.
                                    continue;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }

                //値を格納
                binaryRecord.LogData = outData;

                // The trailing byte ends the record and is discarded; the stream then sits at the
                // next record's flag byte.
                BinaryReader.ReadByte();
            }
            catch (Exception)
            {
                throw new FormatException("file record format is invalid.");
            }

            return binaryRecord;
        }
        #endregion
    }
}
