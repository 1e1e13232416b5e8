/*
 * Client for the NZ2DL unit that answers in NZ2DL types. File entries are rebuilt field by field.
 * RD81DL96 exceptions are rewrapped. Each status change reaches both the base handlers and the
 * UnitStatusChanged_nz event.
 */
using System;
using GalleRex.NZ2DL.UnitMngClient;
using Rdl = GalleRex.RD81DL96.UnitMngClient;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// NZ2DL ユニットのクライアント。part 011 の型と例外で応答します。
    /// </summary>
    public class UnitClient_nz : UnitClient
    {
        public UnitClient_nz(LoggerUnitInfo loggerUnitInfo)
            : base(loggerUnitInfo)
        {
        }

        public void GetFileList(string dirName, out UnitFileInfo[] fileInfos)
        {
            // Attributes are cast through int, so each flag keeps its numeric value in the NZ2DL
            // enum.
            fileInfos = Array.ConvertAll(Call(() => client.GetFileList(dirName, false)),
                f => new UnitFileInfo(f.Name, f.Length, f.LastWriteTime, (UnitFileAttributes)(int)f.Attributes));
        }

        /// <summary>ユニットの状態が変わった（NZ2DL）</summary>
        public event UnitStatusChangedEventHandler UnitStatusChanged_nz;

        protected override void OnUnitStatusChanged(ushort status, int optionValue)
        {
            // Base handling runs first, then the NZ2DL subscribers. With no subscribers, only the
            // base part runs.
            base.OnUnitStatusChanged(status, optionValue);
            if (UnitStatusChanged_nz != null) UnitStatusChanged_nz(status, optionValue);
        }

        protected override Exception Translate(Rdl.UnitManageClientException e)
        {
            // The error code is carried by its number, and the original exception is kept as the
            // inner exception.
            return new UnitManageClientException(e.Message, (UnitManageClientError)(int)e.ErrorCode, e);
        }
    }
}
