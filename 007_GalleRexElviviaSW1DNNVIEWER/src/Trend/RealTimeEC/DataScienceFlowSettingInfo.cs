/*
 * Holds one data science flow setting as listed for choice: its number, name, enabled flag,
 * display version and setting type.
 */
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    /// <summary>
    /// データサイエンスフロー設定の情報
    /// </summary>
    public class DataScienceFlowSettingInfo
    {
        public int No { get; set; }
        public string Name { get; set; } = string.Empty;
        public bool Enabled { get; set; }
        public int DisplayVersion { get; set; }
        public DATA_SCIENCE_FLOW_SETTING_TYPE SettingType { get; set; }
    }
}
