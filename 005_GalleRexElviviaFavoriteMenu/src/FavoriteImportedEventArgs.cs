using System;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// お気に入りをインポート執行が完了したことを通知するイベント引数クラス
    /// </summary>
    public class FavoriteImportedEventArgs : EventArgs
    {
        /// <summary>
        /// インポート作業が完了した原因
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
        /// インポート作業が完了した原因
        /// </summary>
        /// <value>インポート作業が完了した原因</value>
        /// <returns>インポート作業が完了した原因</returns>
        public CancelReason CancelType
        {
            // Read-only and set once by either constructor. No check ties it to Path or Exception.
            get { return _CancelType; }
        }

        /// <summary>
        /// インポートしたファイルのパス
        /// </summary>
        /// <value>インポートしたファイルのパス</value>
        /// <returns>インポートしたファイルのパス</returns>
        public string Path
        {
            get { return _ImportPath; }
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
        /// インポート完了原因
        /// </summary>
        private readonly CancelReason _CancelType;

        /// <summary>
        /// インポートしたファイルのパス
        /// </summary>
        private readonly string _ImportPath = string.Empty;

        /// <summary>
        /// 発生した例外
        /// </summary>
        private Exception _Exception;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="importPath">インポートしたファイルのパス</param>
        /// <param name="cancelType">インポート完了原因</param>
        public FavoriteImportedEventArgs(string importPath, CancelReason cancelType)
        {
            // The exception is cleared here so the two constructors differ only in it. Path and
            // reason are stored as given, without checks.
            _ImportPath = importPath;
            _CancelType = cancelType;
            _Exception = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="importPath">インポートしたファイルのパス</param>
        /// <param name="cancelType">インポート完了原因</param>
        /// <param name="exception">発生した例外</param>
        public FavoriteImportedEventArgs(string importPath, CancelReason cancelType, Exception exception)
        {
            // No check links exception to cancelType, so ExceptionCancel can arrive without an
            // exception and an exception can arrive with None.
            _ImportPath = importPath;
            _CancelType = cancelType;
            _Exception = exception;
        }

        #endregion
    }
}
