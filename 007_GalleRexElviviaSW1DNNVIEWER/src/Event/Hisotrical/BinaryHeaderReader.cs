using System;
using System.IO;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// バイナリイベントファイルのヘッダー読込クラス
    /// </summary>
    /// <remarks>
    /// 4バイトの識別子、メジャー・マイナーバージョン各1バイト、16バイトのユニット形名、
    /// ヘッダーサイズ(Int32)、拡張情報(UInt16)、拡張情報に応じてイベント一覧とデータ一覧（リアルタイムの応答と同じ並び）
    /// </remarks>
    public class BinaryHeaderReader
    {
        private BinaryReader binaryReader;

        public BinaryHeaderReader(BinaryReader binaryReader)
        {
            this.binaryReader = binaryReader;
        }

        /// <summary>
        /// ヘッダーを読み込む。対応していないファイルはNotSupportedException、壊れたファイルはFormatException。
        /// </summary>
        public BinaryHeader ReadHeader()
        {
            BinaryHeader header = new BinaryHeader();
            Encoding sjis = Encoding.GetEncoding(Define.externalEncoding);
            string id;
            int minor;
            try
            {
                id = sjis.GetString(binaryReader.ReadBytes(4));
                binaryReader.ReadByte();
                minor = binaryReader.ReadByte();
                header.ModelName = sjis.GetString(binaryReader.ReadBytes(16));
            }
            catch (Exception)
            {
                throw new FormatException();
            }

            string version = null;
            if (id.Equals(Definition.BinaryTargetFileID) && minor == Definition.BinaryTargetType)
            {
                version = Definition.CsvTargetFileVers;
            }
            else if (id.Equals(Definition.BinaryTargetFileID) && minor == Definition.BinaryTargetType_nz)
            {
                version = Definition.CsvTargetFileVers_nz;
            }
            else if (id.Equals(Definition.BinaryTargetFileID_RDL) && minor == Definition.BinaryTargetType_RDL)
            {
                version = Definition.CsvTargetFileVers_RDL;
            }
            header.Module = version == null ? null : ModuleInfoManagement.GetModuleInfoHistorical(version);
            if (header.Module == null)
            {
                throw new NotSupportedException(Resources.MessageThisComesFromFuture);
            }
            Encoding enc = header.Module.Type.Equals(ModuleInfoManagement.TYPE_RDL) ? Encoding.Unicode : sjis;

            try
            {
                // ヘッダーサイズは読み飛ばす
                binaryReader.ReadInt32();
                header.Extra = new BinaryExtendedInformation(binaryReader.ReadUInt16());

                if (header.Extra.IsInsidedEventList)
                {
                    int count = binaryReader.ReadUInt16();
                    for (int i = 0; i < count; i++)
                    {
                        // サイズはサイズ自身とイベント番号(各2バイト)を含む
                        int size = binaryReader.ReadUInt16();
                        int eventId = binaryReader.ReadUInt16();
                        header.EventList[eventId] = enc.GetString(binaryReader.ReadBytes(size - 4)).TrimEnd('\0');
                    }
                }
                if (header.Extra.IsInsidedDataList)
                {
                    int count = binaryReader.ReadUInt16();
                    for (int i = 0; i < count; i++)
                    {
                        // サイズはサイズ自身(2バイト)を含む。番号は1から
                        int size = binaryReader.ReadUInt16();
                        header.LogData[i + 1] = enc.GetString(binaryReader.ReadBytes(size - 2)).TrimEnd('\0');
                    }
                }
            }
            catch (Exception)
            {
                throw new FormatException();
            }
            return header;
        }
    }
}
