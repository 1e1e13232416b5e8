using System;
using GalleRex.RD81DL96.UnitMngClient;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// RD81DL96 ユニットのクライアント。part 012 の型と例外のまま応答します。
    /// </summary>
    public class UnitClientRDL : UnitClient
    {
        public UnitClientRDL(LoggerUnitInfo loggerUnitInfo)
            : base(loggerUnitInfo)
        {
        }

        public void GetFileList(string dirName, out UnitFileInfo[] fileInfos)
        {
            fileInfos = Call(() => client.GetFileList(dirName, false));
        }

        protected override Exception Translate(UnitManageClientException e)
        {
            return e;
        }
    }
}
