using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入りをエクスポート執行が完了したことを通知するイベント引数クラス
    /// </summary>
    public class FavoriteExportedEventArgs : EventArgs
    {
        /// <summary>
        /// エクスポート作業が完了下原因
        /// </summary>
        public enum CancelReason
        {
            /// <summary>
            /// 何もなし
            /// </summary>
            None,
            /// <summary>
            /// ユーザ操作により実行をキャンセルされた
            /// </summary>
            OperationByUser,
            /// <summary>
            /// オペレーション制限等で、システムにより実行をキャンセルされた
            /// </summary>
            OperationBySystem,
            /// <summary>
            /// 実行中に例外発生
            /// </summary>
            ExceptionCancel,
        }

        #region プロパティ
        /// <summary>
        /// エクスポート作業が完了した原因
        /// </summary>
        /// <value>エクスポート作業が完了した原因</value>
        /// <returns>エクスポート作業が完了した原因</returns>
        public CancelReason CancelType
        {
            // Read-only and set once by either constructor. No check ties it to Path or Exception.
            get { return _CancelType; }
        }

        /// <summary>
        /// エクスポートしたファイルのパス
        /// </summary>
        /// <value>エクスポートしたファイルのパス</value>
        /// <returns>エクスポートしたファイルのパス</returns>
        public string Path
        {
            get { return _ExportPath; }
        }

        /// <summary>
        /// 実行中に発生した例外
        /// </summary>
        /// <value>実行中に発生した例外</value>
        /// <returns>実行中に発生した例外</returns>
        public Exception Exception
        {
            // Null when built with the two-argument constructor, otherwise whatever the caller
            // passed, which may also be null. Nothing outside the constructors assigns _Exception.
            get { return _Exception; }
        }
        #endregion

        #region Private Field
        /// <summary>
        /// エクスポート完了原因
        /// </summary>
        private readonly CancelReason _CancelType;

        /// <summary>
        /// エクスポートしたファイルのパス
        /// </summary>
        private readonly string _ExportPath = string.Empty;

        /// <summary>
        /// 発生した例外
        /// </summary>
        private Exception _Exception;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exportPath">エクスポートしたファイルのパス</param>
        /// <param name="cancelType">エクスポート完了原因</param>
        public FavoriteExportedEventArgs(string exportPath, CancelReason cancelType)
        {
            // The exception is cleared here so the two constructors differ only in it. Path and
            // reason are stored as given, without checks.
            _ExportPath = exportPath;
            _CancelType = cancelType;
            _Exception = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exportPath">エクスポートしたファイルのパス</param>
        /// <param name="cancelType">エクスポート完了原因</param>
        /// <param name="exception">発生した例外</param>
        public FavoriteExportedEventArgs(string exportPath, CancelReason cancelType, Exception exception)
        {
            // No check links exception to cancelType, so ExceptionCancel can arrive without an
            // exception and an exception can arrive with None.
            _ExportPath = exportPath;
            _CancelType = cancelType;
            _Exception = exception;
        }
        #endregion
    }
}
