/*
 * Exception that carries a UnitManageClientError code alongside its message and inner cause. The
 * code is set once in the constructor, because its setter is private.
 */
using System;

namespace GalleRex.QJ71DC96.UnitMngClient
{
    /// <summary>
    /// 单元管理客户端的异常。
    /// </summary>
    public class UnitManageClientException : Exception
    {
        /// <summary>
        /// 错误代码。
        /// </summary>
        public UnitManageClientError ErrorCode { get; private set; }

        public UnitManageClientException(string message, UnitManageClientError errorCode, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
        }
    }
}
