/*
 * Wraps a high-speed data communication unit on top of UnitClient. It passes the base client's
 * distribution-data and status callbacks on, after the base handling, to two events of its own. It
 * builds a label group from the unit's signal list, validates and keeps the label numbers chosen
 * for distribution, and starts streaming with a group's cycle. Exceptions from the RD81DL96 client
 * library are re-wrapped as this library's UnitManageClientException.
 */
using System;
using System.Collections;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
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

        public delegate void HSDCUnitStatusChangedEventHandler(ushort status, int optionValue);

        /// <summary>分配データを受信した（高速データ通信ユニット）</summary>
        public event DistributeDataReceivedEventHandler HSDCDistributeDataReceived;
        /// <summary>ユニットの状態が変わった（高速データ通信ユニット）</summary>
        public event HSDCUnitStatusChangedEventHandler HSDCUnitStatusChanged;

        /// <summary>
        /// Starts as an empty array; DistributionRequestLabelRegistration replaces it with the
        /// caller's array.
        /// </summary>
        private int[] registeredLabelNos = new int[0];

        protected override void OnDistributeDataReceived(byte[] data)
        {
            // The base handler runs first, so subscribers of HSDCDistributeDataReceived are raised
            // after whatever the base class does with the same bytes.
            base.OnDistributeDataReceived(data);
            if (HSDCDistributeDataReceived != null) HSDCDistributeDataReceived(data);
        }

        protected override void OnUnitStatusChanged(ushort status, int optionValue)
        {
            base.OnUnitStatusChanged(status, optionValue);
            if (HSDCUnitStatusChanged != null) HSDCUnitStatusChanged(status, optionValue);
        }

        /// <summary>
        /// ラベル名称の一覧（ロギングデータ一覧と同じ形式）と、そのラベルグループ
        /// </summary>
        public bool GetLabelNameList(int codePage, int groupNameSize, string groupName, out ArrayList list, out LabelGroupInfo labelGroupInfo)
        {
            // ReadSignals may return null; the group info is still built below, so both out
            // parameters are always set even when false is returned.
            list = ReadSignals(REQUEST_LABEL_NAME_LIST, null);
            labelGroupInfo = new LabelGroupInfo();
            labelGroupInfo.CodePage = codePage;
            labelGroupInfo.GroupNameSize = groupNameSize;
            labelGroupInfo.GroupName = groupName;
            if (list == null)
            {
                return false;
            }
            foreach (SignalConfig config in list)
            {
                labelGroupInfo.LabelName.Add(config.Name);
                // Stores the length of the raw name next to each name, so LabelName and
                // LabelNameSize keep the same order and count.
                labelGroupInfo.LabelNameSize.Add(config.RawName.Length);
            }
            labelGroupInfo.LabelNumber = list.Count;
            return true;
        }

        /// <summary>ラベル数（取得できないときは-1）</summary>
        public int GetLabelNumber(SW1DNN_VIEWER.LoggerUnit.LoggingSettingInfo info)
        {
            ArrayList list;
            LabelGroupInfo labelGroupInfo;
            // Code page 65001 and the setting's name only fill the group info; just the list count
            // is used. Three signals give 3, and a null list gives -1.
            return GetLabelNameList(65001, info.Name.Length, info.Name, out list, out labelGroupInfo) ? list.Count : -1;
        }

        /// <summary>分配するラベルを登録します</summary>
        public bool DistributionRequestLabelRegistration(LabelGroupInfo labelGroupInfo, int[] labelNos)
        {
            // The array is stored before the check, so it is kept even when false is returned. It
            // passes for 1 to LabelNumber entries: with 8 labels, 8 numbers pass and 9 or 0 fail.
            this.registeredLabelNos = labelNos;
            return labelNos.Length > 0 && labelNos.Length <= labelGroupInfo.LabelNumber;
        }

        /// <summary>登録したラベルのストリーミング分配を開始します</summary>
        public bool BeginDistributeStreamingData(GroupConfig config, out ushort errCode)
        {
            // A distribution cycle of 0 is sent as 1000; any other cycle is passed through as an
            // int. A non-zero code from ExecRequest is returned in errCode and gives false.
            errCode = ExecRequest(REQUEST_BEGIN_DISTRIBUTE, (int)config.No, config.DistributionCycle == 0 ? 1000 : (int)config.DistributionCycle);
            return errCode == 0;
        }

        protected override Exception Translate(Rdl.UnitManageClientException e)
        {
            // Keeps the message, casts the error code through int to this library's error enum,
            // and keeps the original exception as the inner exception.
            return new UnitManageClientException(e.Message, (UnitManageClientError)(int)e.ErrorCode, e);
        }
    }
}
