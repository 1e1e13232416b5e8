/*
 * Recognises binary event history data by its 22-byte leading signature and turns it into a
 * HistoricalEventArgs. IsMatch only inspects the signature. ToObject reads a header through
 * BinaryHeaderReader, then pulls BinaryRecord objects from BinaryRecordReader until it returns
 * null, converting each into a DataColumnInfo. Text is turned into bytes as UTF-16 for RDL modules
 * and with the external encoding otherwise, and the name and comment bytes gathered along the way
 * decide the reported code page.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// Plain holder for one decoded event; any property left unassigned keeps these defaults.
    /// </summary>
    public class BinaryRecord
    {
        private DateTime _DateTime = new DateTime(1997, 1, 1, 0, 0, 0, 0);
        /// <summary>
        /// Sub-second part in nanoseconds; ToObject divides it by 100 to get ticks.
        /// </summary>
        private int _NanoSec = 0;
        private int _EventNumber = 0;
        private int _EventStatus = 0;
        private string _EventName = string.Empty;
        private string _CommentData = string.Empty;
        private string _LogData = string.Empty;
        
        public DateTime LogTime
        {
            get { return _DateTime; }
            set { _DateTime = value; }
        }

        public int NanoSecond
        {
            get { return _NanoSec; }
            set { _NanoSec = value; }
        }

        public int EventNumber
        {
            get { return _EventNumber; }
            set { _EventNumber = value; }
        }

        public int EventStatus
        {
            get { return _EventStatus; }
            set { _EventStatus = value; }
        }

        public string EventName
        {
            get { return _EventName; }
            set { _EventName = value; }
        }

        public string Comment
        {
            get { return _CommentData; }
            set { _CommentData = value; }
        }

        public string LogData
        {
            get { return _LogData; }
            set { _LogData = value; }
        }  
    }

    public class BinaryFileAccessor : AbsFileAccessor
    {
        public BinaryFileAccessor()
        {
        }

        /// <summary>
        /// Each call wraps the whole array in a new stream positioned at offset 0, so IsMatch and
        /// ToObject both read from the start.
        /// </summary>
        private BinaryReader GetBinaryReader(byte[] data)
        {
            MemoryStream stream = new MemoryStream(data);
            BinaryReader reader = new BinaryReader(stream);

            return reader;
        }
   
        /// <summary>
        /// Returns true when any of the three ID, minor-version and unit-type combinations matches.
        /// Data too short for the 22 signature bytes throws inside the try and yields false.
        /// </summary>
        public override bool IsMatch(byte[] data)
        {
            bool result = false;
            try
            {
                Encoding SjisEnc = Encoding.GetEncoding(Define.externalEncoding);

                BinaryReader reader = GetBinaryReader(data);

                string ID = SjisEnc.GetString( reader.ReadBytes(4));
                // The major byte is only consumed, so that the type string is read from offset 6.
                int major = Convert.ToInt32(reader.ReadByte());
                int minor = Convert.ToInt32(reader.ReadByte());
                string type = SjisEnc.GetString( reader.ReadBytes(16));
                if (ID.Equals(Definition.BinaryTargetFileID) && minor == Definition.BinaryTargetType && type.Equals(Definition.BinaryTargetUnitType))
                {
                    result = true;
                }
                if (ID.Equals(Definition.BinaryTargetFileID) && minor == Definition.BinaryTargetType_nz && type.Equals(Definition.BinaryTargetUnitType_nz))
                {
                    result = true;
                }
                if (ID.Equals(Definition.BinaryTargetFileID_RDL) && minor == Definition.BinaryTargetType_RDL && type.Equals(Definition.BinaryTargetUnitType_RDL))
                {
                    result = true;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public override Object ToObject(byte[] data)
        {
            HistoricalEventArgs result = new HistoricalEventArgs();
            result.Type = Definition.FormatType.Binary;

            BinaryReader reader = GetBinaryReader(data);

            // The header is read before the record reader is created, and the record reader takes
            // both the header and this same reader, sharing its stream position.
            BinaryHeaderReader headerReader = new BinaryHeaderReader(reader);
            BinaryHeader header = headerReader.ReadHeader();
            result.Module = header.Module;

            BinaryRecordReader recordReader = new BinaryRecordReader(header, reader);

            List<byte> commentByteList = new List<byte>();
            
            // For module type RDL, strings are turned back into bytes as UTF-16 little-endian;
            // other modules use the external encoding.
            Encoding enc;
            if (header.Module.Type.Equals("RDL"))
            {
                enc = System.Text.Encoding.Unicode;
            }
            else
            {
                enc = Encoding.GetEncoding(Define.externalEncoding);
            }

            BinaryRecord record = recordReader.ReadNext();
            while (record != null)
            {
                DataColumnInfo column = new DataColumnInfo();
                column.DataColumnEventName = enc.GetBytes(record.EventName);
                // Pads to at least three digits: 7 becomes "007", 1234 stays "1234".
                column.DataColumnEventNum = string.Format("{0:000}", record.EventNumber);
                column.DataColumnStaus = record.EventStatus.ToString();
                column.DataColumnComment = enc.GetBytes(record.Comment);
                column.DataColumnReadData = enc.GetBytes(record.LogData);
                column.DataColumnLogTime = record.LogTime;
                // One DateTime tick is 100 ns, so 123456 ns becomes 1234 ticks and the remaining
                // 56 ns are dropped.
                int ns = record.NanoSecond / 100;
                column.DataColumnLogTime = column.DataColumnLogTime.AddTicks((long)ns);

                result.Data.Add(column);

                // Only the nonzero bytes of the event name and comment feed encoding detection;
                // LogData bytes are left out.
                foreach (byte name in column.DataColumnEventName)
                {
                    if (name != 0)
                    {
                        commentByteList.Add(name);
                    }
                }
                foreach (byte comment in column.DataColumnComment)
                {
                    if (comment != 0)
                    {
                        commentByteList.Add(comment);
                    }
                }
                record = recordReader.ReadNext();
            }
            // RDL reports UTF-16's code page (1200) directly; other modules guess it from the
            // collected bytes.
            if (result.Module.Type.Equals("RDL"))
            {
                result.DetectCodePage = enc.CodePage;
            }
            else
            {
                result.DetectCodePage = EncodingUtil.DetectEncoding(commentByteList.ToArray()).CodePage;
            }
            return result;
        }
    }
}
