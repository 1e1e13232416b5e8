/*
 * Holds the header of a binary logging file: an ID string, a version byte, a type byte and a model
 * name. It also carries one data-logging part, one event-logging part and the code page used for
 * text. New instances start with empty strings, fresh nested info objects and the Unicode code
 * page. Clone returns a separate object whose nested parts are replaced by their own Clone
 * results, so changing the copy's nested objects does not touch the original's.
 */
using System;
using System.Text;

namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// <para>[APP TITLE] CSV変換(ロギングデータファイル)
    /// [FUNCTION] バイナリファイルに関する情報を取り扱うクラスです。
    /// [INHERITANCE] 無し
    /// [MARK] -</para>
    /// </summary>
    public class BinFileInfo : ICloneable
    {
        #region Members Declaration

        #region Declaration of Member Variables

        /// <summary>
        /// ファイルID文字列。
        /// </summary>
        private string _fileId = string.Empty;

        /// <summary>
        /// ファイルバージョン。
        /// </summary>
        private byte _fileVersion;

        /// <summary>
        /// ファイルタイプ。
        /// </summary>
        private byte _fileType;

        /// <summary>
        /// モデル名称。
        /// </summary>
        private string _modelName = string.Empty;

        /// <summary>
        /// データロギング情報。
        /// </summary>
        private DataLoggingInfo _dataLoggingInfo = new DataLoggingInfo();

        /// <summary>
        /// イベントロギング情報。
        /// </summary>
        private EventLoggingInfo _eventLoggingInfo = new EventLoggingInfo();

        /// <summary>
        /// コードページ番号。
        /// </summary>
        private int _codePage = Encoding.Unicode.CodePage;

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
        public BinFileInfo()
        {
        }

        #endregion

        #region Property
        /// <summary>
        /// <para>ファイルID文字列の取得処理。設定処理。 </para>
        /// </summary>
        public string FileId
        {
            get { return _fileId; }
            // The setter accepts any value, including null; nothing here checks the ID.
            set { _fileId = value; }
        }
        /// <summary>
        /// <para>ファイルバージョンの取得処理。設定処理。 </para>
        /// </summary>
        public Byte FileVersion
        {
            get { return _fileVersion; }
            // A byte, so the version ranges from 0 to 255.
            set { _fileVersion = value; }
        }
        /// <summary>
        /// <para>ファイルタイプの取得処理。設定処理。 </para>
        /// </summary>
        public Byte FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        /// <summary>
        /// <para>モデル名称の取得処理。設定処理。 </para>
        /// </summary>
        public String ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }
        /// <summary>
        /// <para>データロギング情報 の取得処理。設定処理。 </para>
        /// </summary>
        public DataLoggingInfo DataLoggingInfo
        {
            get { return _dataLoggingInfo; }
            // Null may be stored here; Clone checks for it instead of failing.
            set { _dataLoggingInfo = value; }
        }
        /// <summary>
        /// <para>イベントロギング情報 の取得処理。設定処理。 </para>
        /// </summary>
        public EventLoggingInfo EventLoggingInfo
        {
            get { return _eventLoggingInfo; }
            // Null is allowed here too, and Clone handles it the same way as the data-logging
            // part.
            set { _eventLoggingInfo = value; }
        }
        /// <summary>
        /// <para>コードページの取得処理。設定処理。 </para>
        /// </summary>
        public Int32 CodePage
        {
            get { return _codePage; }
            // Defaults to Encoding.Unicode's code page until a caller sets another one.
            set { _codePage = value; }
        }
        #endregion

        #region Method

        #region Method of Public

        /// <summary>
        /// バイナリファイル情報をコピーする。
        /// </summary>
        public object Clone()
        {
            // The new object's constructor already creates default nested info objects, which the
            // steps below overwrite.
            BinFileInfo binFileInfoClone = new BinFileInfo();
            // Strings are immutable, so sharing the reference with the original is enough to copy
            // them.
            binFileInfoClone.FileId = _fileId;
            binFileInfoClone.FileVersion = _fileVersion;
            binFileInfoClone.FileType = _fileType;
            binFileInfoClone.ModelName = _modelName;
            if (_dataLoggingInfo != null)
            {
                // The nested info is copied through its own Clone, so the copy does not hold the
                // original's instance.
                binFileInfoClone.DataLoggingInfo = (DataLoggingInfo)_dataLoggingInfo.Clone();
            }
            else
            {
                // This explicit null is needed because the constructor put a new default object
                // here. Without it, a null source would clone into an empty object instead of
                // null.
                binFileInfoClone.DataLoggingInfo = null;
            }
            if (_eventLoggingInfo != null)
            {
                binFileInfoClone.EventLoggingInfo = (EventLoggingInfo)_eventLoggingInfo.Clone();
            }
            else
            {
                binFileInfoClone.EventLoggingInfo = null;
            }
            binFileInfoClone.CodePage = _codePage;

            // Returned as object, as ICloneable requires, so callers cast it back to BinFileInfo.
            return binFileInfoClone;
        }

        #endregion

        #endregion

    }
}
