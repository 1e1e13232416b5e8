/*
 * Holds one timing setting for the real-time monitor: a timing type plus a condition and a
 * time-specification sub-object. XmlSerializer writes the type as an attribute and the two
 * sub-objects as child elements. The constructor allocates both sub-objects, so Copy can copy into
 * them rather than swap references.
 */
using System;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// ﾀｲﾐﾝｸﾞ設定クラス
    /// </summary>
    public class TimingSetting
    {
        /// <summary>
        /// タイミング記録条件
        /// </summary>
        public enum TimingExecuteConditonType
        {
            Always, // 指定ﾃﾞﾊﾞｲｽの値が指定されたときに条件成立
            On,     // 指定ﾃﾞﾊﾞｲｽの値がOFFからONした時点で条件成立
            Off,    // 指定ﾃﾞﾊﾞｲｽの値がONからOFFした時点で条件成立
            Up,     // 指定ﾃﾞﾊﾞｲｽの値が指定した条件を満たした場合に条件成立
            Down,   // 指定ﾃﾞﾊﾞｲｽの値がOFFになっている場合に条件成立
            /// <summary>
            /// 0xFFFF lies far outside the sequential values 0 to 4, so the unset marker cannot
            /// collide with a real condition.
            /// </summary>
            Empty = 0xFFFF, // （未設定状態）
        }

        /// <summary>
        /// タイミング条件値の基数
        /// </summary>
        public enum TimingRadix
        {
            Decimal = 0, // 10進数 
            Hex,         // 16進数 
            Empty = 0xFFFF, // （未設定状態）
        }

        /// <summary>
        /// ﾀｲﾐﾝｸﾞ条件値に対するﾃﾞﾊﾞｲｽの条件式
        /// </summary>
        public enum TimingConditionFormulaType
        {
            Up,      // 条件値より大きい値のとき
            Down,    // 条件値より小さい値のとき
            Equal,   // 条件値と等しいとき
            Change,  // 条件値と異なるとき
            Empty = 0xFFFF, // （未設定状態）
        }

        private TimingType timingType;
        private TimingCondition timingCondition;
        private TimeSpecification timeSpecification;

        /// <summary>
        /// Unlike the two sub-objects below, which become child elements, this property is written
        /// as an XML attribute.
        /// </summary>
        [XmlAttribute("TimingType")]
        public TimingType TimingType
        {
            get { return timingType; }
            set
            {
                if (value != timingType)
                {
                    timingType = value;
                }
            }
        }

        [XmlElement(ElementName = "TimingCondition", Type = typeof(TimingCondition))]
        public TimingCondition TimingCondition
        {
            get { return timingCondition; }
            set
            {
                if (value != timingCondition)
                {
                    timingCondition = value;
                }
            }
        }

        [XmlElement(ElementName = "TimeSpecification", Type = typeof(TimeSpecification))]
        public TimeSpecification TimeSpecification
        {
            get { return timeSpecification; }
            set
            {
                if (value != timeSpecification)
                {
                    timeSpecification = value;
                }
            }
        }

        /// <summary>
        /// ﾀｲﾐﾝｸﾞ設定内部生成時のコンストラクタ
        /// </summary>
        public TimingSetting()
        {
            // Both sub-objects must exist before Copy runs, because Copy calls Copy on them
            // instead of assigning new instances; this parameterless constructor is also the one
            // XmlSerializer uses to create the object.
            timingCondition = new TimingCondition();
            timeSpecification = new TimeSpecification();
        }

        public void Copy(TimingSetting timingSetting)
        {
            this.timingType = timingSetting.TimingType;
            // Copying into the existing sub-objects means code already holding this instance's
            // TimingCondition or TimeSpecification sees the new values.
            this.timingCondition.Copy(timingSetting.TimingCondition);
            // This line reads the source's private field directly; the property getter returns
            // that same field, so the result is identical.
            this.timeSpecification.Copy(timingSetting.timeSpecification);
        }
    }
}
