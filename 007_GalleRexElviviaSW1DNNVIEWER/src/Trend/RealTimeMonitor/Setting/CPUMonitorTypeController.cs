/*
 * Defines the keys for the timing and trigger choices; the class holds only these two nested
 * enums.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// CPUのモニタ種別（タイミング・トリガの選択肢のキー）
    /// </summary>
    public class CPUMonitorTypeController
    {
        /// <summary>データ採取タイミング（毎スキャン / 条件指定）</summary>
        public enum TimingMode
        {
            /// <summary>
            /// The numbers are set explicitly, so reordering members does not change any int stored
            /// or compared for these modes.
            /// </summary>
            Immediate = 0,
            Conditional = 1,
        }

        /// <summary>トリガ（なし / 1回 / 連続）</summary>
        public enum TriggerMode
        {
            NoTrigger = 0,
            NormalTrigger = 1,
            ReverseTrigger = 2,
        }
    }
}
