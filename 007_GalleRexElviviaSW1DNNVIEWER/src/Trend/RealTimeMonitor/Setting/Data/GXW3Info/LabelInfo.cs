/*
 * Plain serializable pair of a label name and the device assigned to it.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.GXW3Info
{
    /// <summary>
    /// プロジェクトのラベル（ラベル名と割り付けデバイス）
    /// </summary>
    [System.Serializable]
    public class LabelInfo
    {
        public string LabelName { get; set; }
        public string DeviceName { get; set; }
    }
}
