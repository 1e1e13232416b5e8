/*
 * Loads a real-time monitor settings file by gunzipping it into a memory stream and deserializing
 * the XML under the root name RealTimeMonitorSetting. The decompression step swallows its own
 * exceptions. Any failure, whether from the file or the XML, is reported as NotAccess_Error, with
 * a null result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml; 
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
#region RealTimeMonitorSettingReader
    /// <summary>
    /// リアルタイムモニタ設定ファイル入出力クラス
    /// </summary>
    public class RealTimeMonitorSettingReader
    {   
        public enum ReadResult
        {
            /// <summary>エラーなし</summary>
            No_Error,
            /// <summary>予期せぬエラー</summary>
            Unknown_Error,
            /// <summary>ファイルアクセス不可</summary>
            NotAccess_Error,
            /// <summary>FileVersion矛盾</summary>
            UnMatch_FileVersion_Error
        }

        /// <summary>
        /// リアルタイムモニタ設定情報を読み出し
        /// </summary>
        public ReadResult ReadSettingFile(
            string filePath,
            out RealTimeMonitorSettingInfo result 
            )
        {
            try
            {
                // The out parameter must be assigned before any return; it stays null unless
                // deserialization succeeds.
                result = null;
                
                using (MemoryStream memStream = new MemoryStream())
                {
                    // If the file cannot be opened or is not valid gzip, the stream is left empty
                    // or partial and the failure only shows up as the deserialization error below.
                    DeCompressZip(filePath, memStream);
                    // Writing left the position at the end of the data; without this rewind the
                    // reader would see no content.
                    memStream.Position = 0;
                    ReadResult ret = ReadSettingFromMemoryStream(memStream, out result);
                    if (ret != ReadResult.No_Error)
                    {
                        return ret;
                    }
                }

                return ReadResult.No_Error;
            }
            catch (Exception)
            {
                result = null;
                // This catch covers exceptions from creating or rewinding the stream, because the
                // two inner methods already catch their own exceptions.
                return ReadResult.NotAccess_Error;
            }
        }

        /// <summary>
        /// リアルタイムモニタ設定情報を
        /// メモリから読み込む
        /// </summary>
        public ReadResult ReadSettingFromMemoryStream(
            MemoryStream memStream,
            out RealTimeMonitorSettingInfo result )
        {
            result = null;

            try
            {
                // XmlReader determines the text encoding from the byte-order mark or the XML
                // declaration, so data written in either of the writer's code pages can be read
                // back.
                using (XmlReader reader = XmlReader.Create(memStream))
                {
                    // The root name must match the one the writer uses, or Deserialize throws and
                    // NotAccess_Error is returned.
                    XmlSerializer serializer = new XmlSerializer(
                        typeof(RealTimeMonitorSettingInfo)
                        , new XmlRootAttribute("RealTimeMonitorSetting")
                        );

                    result = ( RealTimeMonitorSettingInfo)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                result = null;
                return ReadResult.NotAccess_Error;
            }

            return ReadResult.No_Error;
        }

        /// <summary>
        /// 解凍ZIP処理
        /// </summary>
        private void DeCompressZip(string filePath, MemoryStream memStream)
        {
            try
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (GZipStream compStream = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        // The data is copied in 1024-byte chunks until Read returns 0, which marks
                        // the end of the decompressed data.
                        byte[] buffers = new byte[1024];

                        while (true)
                        {
                            int size = compStream.Read(buffers, 0, buffers.Length);
                            if (size == 0)
                            {
                                break;
                            }
                            memStream.Write(buffers, 0, size);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
#endregion RealTimeMonitorSettingReader
}
