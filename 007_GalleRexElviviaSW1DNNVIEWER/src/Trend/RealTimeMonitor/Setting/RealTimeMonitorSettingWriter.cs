/*
 * Saves real-time monitor settings as gzip-compressed XML. The path is checked first, then the
 * object is serialized to a byte array in a code page chosen by its FileVersion, and then the
 * bytes are compressed into the file. Every failure is reported as a WriteResult instead of an
 * exception.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
#region RealTimeMonitorSettingWriter

    /// <summary>
    /// リアルタイムモニタ設定ファイル入出力クラス
    /// </summary>
    public class RealTimeMonitorSettingWriter
    {
        /// <summary>
        /// Tells the caller the kind of failure instead of throwing.
        /// </summary>
        public enum WriteResult
        {
            /// <summary>エラーなし</summary>
            No_Error,
            /// <summary>未定義のエラー</summary>
            Unknown_Error,
            /// <summary>ディスクの容量不足エラー</summary>
            DiskFull_Error,
            /// <summary>パスの長さ超過エラー</summary>
            ToLongPath_Error,
            /// <summary>予約名含有エラー</summary>
            ContainsReservedName_Error
        }
        
        /// <summary>
        /// リアルタイムモニタ設定情報を書き込む
        /// </summary>
        public WriteResult WriteSettingFile(string filePath, RealTimeMonitorSettingInfo realTimeMonitorSettingInfo)
        {
            // The path checks run before any serialization, so an invalid path never creates or
            // truncates a file.
            if (realTimeMonitorSettingInfo == null)
            {
                return WriteResult.Unknown_Error;
            }
            if (FileUtil.IsPathTooLong(filePath))
            {
                return WriteResult.ToLongPath_Error;
            }
            if (FileUtil.ContainsReservedName(filePath))
            {
                return WriteResult.ContainsReservedName_Error;
            }

            try
            {
                Byte[] buffers = null;
                // Serialization happens entirely in memory, so a serialization error returns
                // before the target file is opened.
                WriteResult ret = WriteSettingToBuffers(realTimeMonitorSettingInfo, out buffers);
                if (ret != WriteResult.No_Error)
                {
                    return ret;
                }

                using (MemoryStream memStream = new MemoryStream())
                {
                    // buffers.Length is used as the byte count, which depends on
                    // WriteSettingToBuffers trimming the array to the serialized length.
                    memStream.Write(buffers, 0, buffers.Length);
                    memStream.Position = 0;
                    ret = CompressZip(filePath, memStream);
                }
                return ret;
            }
            catch (PathTooLongException)
            {
                // PathTooLongException is caught here only when it is thrown outside CompressZip,
                // because CompressZip handles its own IOExceptions.
                return WriteResult.ToLongPath_Error;
            }
            catch (Exception)
            {
                return WriteResult.Unknown_Error;
            }
        }

        /// <summary>
        /// リアルタイムモニタ設定情報をメモリに書き込む
        /// </summary>
        public WriteResult WriteSettingToBuffers(RealTimeMonitorSettingInfo realTimeMonitorSettingInfo, out byte[] buffers)
        {
            buffers = null;

            if (realTimeMonitorSettingInfo == null)
            {
                return WriteResult.Unknown_Error;
            }

            try
            {
                // Adding an empty prefix mapped to an empty namespace, done below, stops
                // XmlSerializer from writing its default xsi and xsd namespace declarations on the
                // root.
                XmlSerializerNamespaces names = new XmlSerializerNamespaces();
                XmlSerializer serializer = new XmlSerializer(
                    typeof( RealTimeMonitorSettingInfo), new XmlRootAttribute("RealTimeMonitorSetting"));

                // RCPU and FX5CPU file versions are written in UTF-16 (code page 1200). LCPU
                // versions, and any version outside all three ranges, use the system default ANSI
                // code page.
                int codePage = Encoding.Default.CodePage;
                if ((realTimeMonitorSettingInfo.FileVersion >= FileVersionChecker.LCPU_VERSION_LOWER) &&
                    (realTimeMonitorSettingInfo.FileVersion <= FileVersionChecker.LCPU_VERSION_UPPER))
                {
                    codePage = Encoding.Default.CodePage;
                }
                else if ((realTimeMonitorSettingInfo.FileVersion >= FileVersionChecker.RCPU_VERSION_LOWER) &&
                         (realTimeMonitorSettingInfo.FileVersion <= FileVersionChecker.RCPU_VERSION_UPPER))
                {
                    codePage = Encoding.Unicode.CodePage;
                }
                else if ((realTimeMonitorSettingInfo.FileVersion >= FileVersionChecker.FX5CPU_VERSION_LOWER) &&
                         (realTimeMonitorSettingInfo.FileVersion <= FileVersionChecker.FX5CPU_VERSION_UPPER))
                {
                    codePage = Encoding.Unicode.CodePage;
                }


                using (MemoryStream memStream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(memStream, Encoding.GetEncoding(codePage))) 
                    {
                        names.Add(string.Empty, string.Empty);
                        serializer.Serialize(writer, realTimeMonitorSettingInfo, names);

                        // GetBuffer returns the whole internal array, including unused capacity.
                        // Shrinking the capacity to the stream length makes the returned array
                        // exactly as long as the data written so far.
                        memStream.Capacity = (int)writer.BaseStream.Length;
                        buffers = memStream.GetBuffer();

                        return WriteResult.No_Error;
                    }
                }
            }
            catch (Exception)
            {
                return WriteResult.Unknown_Error;
            }
        }

        /// <summary>
        /// 圧縮ZIP処理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="memStream"></param>
        /// <returns></returns>
        private WriteResult CompressZip(string filePath, MemoryStream memStream)
        {
            try
            {
                // The internal buffer can be longer than the data, so the number of bytes to write
                // comes from memStream.Length rather than from buffers.Length.
                byte[] buffers = memStream.GetBuffer();
                // FileMode.Create overwrites an existing file, so a failure during compression can
                // leave a truncated file behind.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                {
                    using (GZipStream compStream = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        compStream.Write(buffers, 0, (int)memStream.Length);
                    }
                }
            }
            catch (IOException)
            {
                // Every IOException, including subclasses such as DirectoryNotFoundException and
                // PathTooLongException, is reported as DiskFull_Error.
                return WriteResult.DiskFull_Error;
            }
            catch (Exception)
            {
                return WriteResult.Unknown_Error;
            }
            return WriteResult.No_Error;
        }
        
    }
#endregion RealTimeMonitorSettingWriter
}
