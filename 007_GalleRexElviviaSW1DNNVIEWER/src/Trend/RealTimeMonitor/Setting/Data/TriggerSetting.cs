/*
 * Serializable trigger settings: the trigger type and post-trigger record count are XML
 * attributes, the trigger condition is a child element, and three enums hold the condition
 * choices. Copy pulls values from another instance into this one and hands the condition to
 * TriggerCondition.Copy.
 */
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// トリガ設定クラス
    /// </summary>
    public class TriggerSetting
    {
        /// <summary>
        /// トリガ記録条件
        /// </summary>
        public enum TriggerExecuteConditonType
        {
            /// <summary>
            /// Numbered from 0 in order: Always 0, On 1, Off 2, Up 3, Down 4. Empty is set apart at
            /// 0xFFFF.
            /// </summary>
            Always,
            On,
            Off,
            Up,
            Down,
            Empty = 0xFFFF, // （未設定状態）
        }

        /// <summary>
        /// トリガ条件値の基数
        /// </summary>
        public enum TriggerRadix
        {
            Decimal = 0, // 10進数
            Hex,         // 16進数
            /// <summary>
            /// 0xFFFF keeps the unset marker clear of the real values in all three enums.
            /// </summary>
            Empty = 0xFFFF, // （未設定状態）
        }

        /// <summary>
        /// トリガ条件値に対するデバイスの条件式
        /// </summary>
        public enum TriggerConditionFormulaType
        {
            Up,
            Down,
            Equal,
            Change,
            Empty = 0xFFFF, // （未設定状態）
        }

        private TriggerType triggerType;
        private TriggerCondition triggerCondition = new TriggerCondition();
        /// <summary>
        /// Starts at 0 until it is set or deserialized.
        /// </summary>
        private int recordCountAfterTrigger;

        [XmlAttribute("TriggerType")]
        public TriggerType TriggerType
        {
            get { return triggerType; }
            set { triggerType = value; }
        }

        [XmlAttribute("RecordCountAfterTrigger")]
        public int RecordCountAfterTrigger
        {
            get { return recordCountAfterTrigger; }
            set { recordCountAfterTrigger = value; }
        }

        [XmlElement(ElementName = "TriggerCondition", Type = typeof(TriggerCondition))]
        public TriggerCondition TriggerCondition
        {
            get { return triggerCondition; }
            set { triggerCondition = value; }
        }

        public void Copy(TriggerSetting triggerSetting)
        {
            this.triggerType = triggerSetting.TriggerType;
            this.recordCountAfterTrigger = triggerSetting.RecordCountAfterTrigger;
            // Copies into the existing condition object, so it keeps its identity.
            this.triggerCondition.Copy(triggerSetting.TriggerCondition);
        }
    }
}
