/*
 * Extends the stored real-time monitor settings with what the settings screen needs to restore
 * itself: the selected device number and a backup of display state. Copy takes the base settings
 * first and then these two values.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData
{
    /// <summary>
    /// 設定画面に表示するリアルタイムモニタ設定（選択中のデバイスと画面の控えを含む）
    /// </summary>
    public class DisplayRealTimeData : RealTimeMonitorSettingInfo
    {
        private int selectedDeviceNo = 1;
        private BackUpDisplayData backUpDisplayData = new BackUpDisplayData();

        public int SelectedDeviceNo
        {
            get { return selectedDeviceNo; }
            set { selectedDeviceNo = value; }
        }

        public BackUpDisplayData BackUpDisplayData
        {
            get { return backUpDisplayData; }
            set { backUpDisplayData = value; }
        }

        public void Copy(DisplayRealTimeData data)
        {
            base.Copy(data);
            this.selectedDeviceNo = data.SelectedDeviceNo;
            // The field keeps its own BackUpDisplayData object. Only its contents are taken from
            // data, so any reference to this backup held elsewhere stays the same.
            this.backUpDisplayData.Copy(data.BackUpDisplayData);
        }
    }
}
