/*
 * Exception that carries a UnitLookupClientError code alongside its message and inner cause. The
 * code is set once in the constructor, because its setter is private.
 */
using System;

namespace GalleRex.QJ71DC96.UnitMngClient
{
    /// <summary>
    /// 单元搜索的异常。
    /// </summary>
    public class UnitLookupClientException : Exception
    {
        /// <summary>
        /// 错误代码。
        /// </summary>
        public UnitLookupClientError ErrorCode { get; private set; }

        public UnitLookupClientException(string message, UnitLookupClientError errorCode, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }
    }
}
