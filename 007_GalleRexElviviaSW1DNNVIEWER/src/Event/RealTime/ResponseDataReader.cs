/*
 * Parses one response header from a binary stream into a ResponseData. It reads the fixed fields
 * first, then an extended-information word whose flags decide whether an event list and then a
 * data list follow, in that order. Strings are decoded with the code page the caller passes, and
 * any failure while reading reaches the caller as a FormatException wrapping the original
 * exception.
 */
using System;
using System.IO;
using System.Text;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// ĹmF±Ě_CAO¶¬FÇÝřNX
    /// </summary>
    public class ResponseDataReader
    {
        /// <summary>
        /// Supplied by the constructor. ReadHeader consumes bytes from the stream's current
        /// position, so the caller must place the stream at the start of a header.
        /// </summary>
        private BinaryReader _BinaryReader = null;
        private BinaryReader BinaryReader
        {
            get { return _BinaryReader; }
            set { _BinaryReader = value; }
        }

        /// <summary>
        /// RXgN^B
        /// </summary>
        /// <param name="binaryReader"></param>
        public ResponseDataReader(BinaryReader binaryReader)
        {
            BinaryReader = binaryReader;
        }

        /// <summary>
        /// fRĚwb_
        /// </summary>
        /// <param name="codePage">ZNP[hěÔ</param>
        /// <returns>fRĘwb_</returns>
        public ResponseData ReadHeader(int codePage)
        {
            ResponseData responseData = new ResponseData();

            try
            {
                // Looked up before any byte is read, so an unknown code page fails here and
                // surfaces as a FormatException with the stream not yet advanced.
                Encoding compatible = Encoding.GetEncoding(codePage);

                // wb_
                responseData.Id = compatible.GetString(BinaryReader.ReadBytes(4));
                responseData.Version = Convert.ToInt32(BinaryReader.ReadByte());
                responseData.Type = Convert.ToInt32(BinaryReader.ReadByte());
                responseData.ModelName = compatible.GetString(BinaryReader.ReadBytes(16));
                // The 4-byte length is read to move past it so the extended-information word lines
                // up. The fixed part totals 28 bytes: 4+1+1+16+4+2.
                var PacketLength = BinaryReader.ReadInt32();
                responseData.Extra = new BinaryExtendedInformation(BinaryReader.ReadUInt16());

                //zz^XgĚÇÝÝ
                if (responseData.Extra.IsInsidedEventList)
                {
                    // A count above 32767 makes Convert.ToInt16 throw OverflowException, which is
                    // rethrown as FormatException.
                    Int16 _cnt = Convert.ToInt16(BinaryReader.ReadUInt16());
                    for (int i = 0; i < _cnt; i++)
                    {
                        Int32 _size = Convert.ToInt32(BinaryReader.ReadInt16());
                        Int32 _eventId = Convert.ToInt32(BinaryReader.ReadInt16());
                        // An event entry's size covers its own 2-byte size and 2-byte id, so a
                        // size of 10 leaves 6 name bytes.
                        string _name = compatible.GetString(BinaryReader.ReadBytes(_size - 4));

                        responseData.EventList.Add(_eventId, _name);
                    }
                }

                // zzf[^ĚÇÝÝ
                if (responseData.Extra.IsInsidedDataList)
                {
                    Int16 _cnt = Convert.ToInt16(BinaryReader.ReadUInt16());
                    for (int i = 0; i < _cnt; i++)
                    {
                        Int32 _size = Convert.ToInt32(BinaryReader.ReadInt16());
                        // Here the size covers only its own 2-byte field, so a size of 12 yields
                        // 10 text bytes.
                        string _logdata = compatible.GetString(BinaryReader.ReadBytes(_size - 2));

                        // Data entries are keyed by position starting at 1, while events are keyed
                        // by the id read from the stream.
                        responseData.LogData.Add(i + 1, _logdata);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FormatException(ex.Message, ex);
            }
            return responseData;
        }
    }
}
