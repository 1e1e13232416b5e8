/*
 * Exception for unit management that keeps a UnitManageClientError code. The message and inner
 * exception go unchanged to Exception, and the code cannot change after construction.
 */
using System;

namespace GalleRex.NZ2DL.UnitMngClient {

    /// <summary>
    /// ユニット管理クライアントの例外。
    /// </summary>
    public class UnitManageClientException : Exception {

        /// <summary>
        /// エラーコード。
        /// </summary>
        public UnitManageClientError ErrorCode { get; private set; }

        public UnitManageClientException(string message, UnitManageClientError errorCode, Exception innerException)
            : base(message, innerException) {
            this.ErrorCode = errorCode;
        }
    }
}
