/*
 * Exception for unit lookup that keeps a UnitLookupClientError code. The message and inner
 * exception go unchanged to Exception, and the code cannot change after construction.
 */
using System;

namespace GalleRex.NZ2DL.UnitMngClient {

    /// <summary>
    /// ユニット探索の例外。
    /// </summary>
    public class UnitLookupClientException : Exception {

        /// <summary>
        /// エラーコード。
        /// </summary>
        public UnitLookupClientError ErrorCode { get; private set; }

        public UnitLookupClientException(string message, UnitLookupClientError errorCode, Exception innerException)
            : base(message, innerException) {
            this.ErrorCode = errorCode;
        }
    }
}
