/*
 * Describes one column of a data-logging file: its name, the data type in its slot, the data size
 * in the slot and a device comment. The fields are plain read-write properties with no checks.
 * Clone copies every field into a new instance. The strings are immutable, so later changes to the
 * copy's name or comment never show in the original.
 */
using System;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info
{

    /// <summary>
    /// <para>[APP TITLE] CSV変換(ロギングデータファイル)
    /// [FUNCTION] データロギング測定データファイル書式詳細に関する情報を取り扱うクラスです。
    /// [INHERITANCE] 無し
    /// [MARK] -</para>
    /// </summary>
    public class DataLoggingColInfo : ICloneable
    {

        #region Members Declaration

        #region Declaration of Member Variables
        /// <summary>
        /// データ名称。
        /// </summary>
        private string _dataName = string.Empty;

        /// <summary>
        /// スロット内データ型。
        /// </summary>
        private DataType _dataType;

        /// <summary>
        /// スロット内データサイズ。
        /// </summary>
        private ushort _dataSize;

        /// <summary>
        /// デバイスコメント。
        /// </summary>
        private string _deviceComment = string.Empty;

        #endregion

        #region Declaration of Constant Values

        #endregion

        #region Declaration of Structure Types

        #endregion

        #region Declaration of Instance Types

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public DataLoggingColInfo()
        {
        }
        #endregion

        #region Property

        /// <summary>
        /// <para>データ名称の取得処理。設定処理。</para>
        /// </summary>
        public String DataName
        {
            get { return _dataName; }
            // Starts as an empty string; the setter accepts null.
            set { _dataName = value; }
        }
        /// <summary>
        /// <para>スロット内データ型の取得処理。設定処理。</para>
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        /// <summary>
        /// <para>スロット内データサイズの取得処理。設定処理。</para>
        /// </summary>
        public UInt16 DataSize
        {
            get { return _dataSize; }
            // A ushort, so the slot size ranges from 0 to 65535.
            set { _dataSize = value; }
        }
        /// <summary>
        /// <para>デバイスコメントの取得処理。設定処理。</para>
        /// </summary>
        public String DeviceComment
        {
            get { return _deviceComment; }
            set { _deviceComment = value; }
        }
        #endregion

        #region Method

        #region Method of Public

        /// <summary>
        /// データロギング測定データファイル書式詳細情報をコピーする。
        /// </summary>
        public object Clone()
        {
            // All four fields are copied one by one, so any new field must be added here as well,
            // or the copy will keep its default value.
            DataLoggingColInfo dataLoggingInfoClone = new DataLoggingColInfo();
            dataLoggingInfoClone.DataName = _dataName;
            dataLoggingInfoClone.DataType = _dataType;
            dataLoggingInfoClone.DataSize = _dataSize;
            dataLoggingInfoClone.DeviceComment = _deviceComment;

            // Returned as object for ICloneable; callers cast it to DataLoggingColInfo.
            return dataLoggingInfoClone;
        }

        #endregion

        #endregion

    }
}
