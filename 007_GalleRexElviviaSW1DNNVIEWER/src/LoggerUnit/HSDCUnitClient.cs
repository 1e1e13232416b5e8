using System;
using GalleRex.QJ71DC96.UnitMngClient;
using Rdl = GalleRex.RD81DL96.UnitMngClient;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 高速データ通信ユニットのクライアント。part 008 の例外で応答します。
    /// </summary>
    public class HSDCUnitClient : UnitClient
    {
        public HSDCUnitClient(LoggerUnitInfo loggerUnitInfo)
            : base(loggerUnitInfo)
        {
        }

        protected override Exception Translate(Rdl.UnitManageClientException e)
        {
            return new UnitManageClientException(e.Message, (UnitManageClientError)(int)e.ErrorCode, e);
        }
    }
}
