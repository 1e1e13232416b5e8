/*
 * Holds one row of a unit's logging or event setting list, filled from the unit's tab-separated
 * reply.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ユニットのロギング設定（トレンド / イベント）の情報
    /// </summary>
    public class LoggingSettingInfo
    {
        /// <summary>
        /// Matched against a requested setting number when a single setting is looked up.
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// Starts as an empty string so a row never shows null.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public bool Enabled { get; set; }
        /// <summary>
        /// Set by the reader according to the request made; it is not read from the reply.
        /// </summary>
        public Define.LOGGING_SETTING_KIND Kind { get; set; }
        public int DisplayVersion { get; set; }
        /// <summary>ラベル名のサイズ（高速データ通信ユニット）</summary>
        public int LabelNameSize { get; set; }
        public int SamplingType { get; set; }
        /// <summary>サンプリング周期（ms / μs）</summary>
        public decimal SamplingCycle { get; set; }
        public uint DistributionType { get; set; }
        /// <summary>分配周期（秒）</summary>
        public uint DistributionCycle { get; set; }
        public uint RecordNumber { get; set; }
    }
}
