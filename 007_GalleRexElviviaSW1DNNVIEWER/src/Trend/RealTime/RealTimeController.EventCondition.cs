/*
 * Connects to the unit named by a saved location, then reads that unit's event condition for the
 * location's logging setting number. Connect copies the host, address, connection type and object
 * kind into the shared unitInfo. It then creates the client class that matches the object kind and
 * stores it in that kind's own field. Each GetEventCondition variant reads only its own field, so
 * Connect must run first with a location of the same kind.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// リアルタイムイベントの保存情報を復元する前に、ユニットのイベント設定を確かめる。
    /// </summary>
    public partial class RealTimeController : System.IDisposable
    {
        /// <summary>保存先のユニットに接続します（失敗は例外）</summary>
        public void Connect(LocationOfFile file)
        {
            this.unitInfo.HostName = file.HostName;
            this.unitInfo.IPAddress = file.ServerAddress;
            this.unitInfo.ConnectionType = file.ConnectionType;
            this.unitInfo.SelectObject = file.SelectObject;
            UnitClient client;
            // NZ2DL units and RDL get their own client classes. Every other kind uses the plain
            // UnitClient.
            switch (file.SelectObject)
            {
                case Define.LOGGING_OBJECT.NZ2DL_UNIT:
                    client = this.unitClient_nz = new UnitClient_nz(this.unitInfo);
                    break;
                case Define.LOGGING_OBJECT.RDL:
                    client = this.unitClientRDL = new UnitClientRDL(this.unitInfo);
                    break;
                default:
                    client = this.unitClient = new UnitClient(this.unitInfo);
                    break;
            }
            // The new client stays in its field even when the connection fails and the exception
            // is thrown.
            if (!client.Connect())
            {
                throw new System.InvalidOperationException();
            }
        }

        public UnitClient.EventCondition GetEventCondition(LocationOfFile file)
        {
            // Returns null when no plain UnitClient has been created, for example after connecting
            // to an NZ2DL unit or RDL.
            return this.unitClient == null ? null : this.unitClient.GetEventCondition(file.LoggingSettingNo);
        }

        public UnitClient_nz.EventCondition GetEventCondition_nz(LocationOfFile file)
        {
            return this.unitClient_nz == null ? null : this.unitClient_nz.GetEventCondition(file.LoggingSettingNo);
        }

        public UnitClientRDL.EventCondition GetEventConditionRDL(LocationOfFile file)
        {
            return this.unitClientRDL == null ? null : this.unitClientRDL.GetEventCondition(file.LoggingSettingNo);
        }
    }
}
