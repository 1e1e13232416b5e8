/*
 * Holds one trigger condition as a plain settings record that XmlSerializer reads and writes, with
 * each property mapped to a named XML attribute. Every property is a getter and setter over a
 * private field, with no validation and no notifications, so values arrive unchecked from the file
 * or from callers. Copy transfers all ten values from another instance field by field, so an
 * existing object can be overwritten in place instead of replaced.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    using System.Xml.Serialization;

    /// <summary>トリガ条件クラス</summary>
    public class TimingCondition
    {
        /// <summary>デバイスの指定有無</summary>
        private bool specifiedDevice;
        /// <summary>デバイスの指定有無を取得または設定します。</summary>
        [XmlAttribute("SpecifiedDevice")]
        public bool SpecifiedDevice
        {
            get
            {
                return this.specifiedDevice;
            }

            set
            {
                // The setter assigns only when the value differs. Because the branch does nothing
                // else, the outcome equals a plain assignment, and the same pattern repeats in
                // every property below.
                if (value != this.specifiedDevice)
                {
                    this.specifiedDevice = value;
                }
            }
        }

        /// <summary>デバイス</summary>
        private string device = string.Empty;
        /// <summary>デバイスを取得または設定します。</summary>
        [XmlAttribute("Device")]
        public string Device
        {
            get
            {
                return this.device;
            }

            set
            {
                // Null is not rejected, so Device can become null even though the field starts as
                // an empty string; == on strings compares contents.
                if (value != this.device)
                {
                    this.device = value;
                }
            }
        }

        /// <summary>デバイスの種類</summary>
        private GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.DeviceType deviceType = DeviceType.Empty;
        /// <summary>デバイスの種類を取得または設定します。</summary>
        [XmlAttribute("DeviceType")]
        public GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.DeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }

            // The field starts as DeviceType.Empty. The XML attribute holds the enum member name,
            // and a name with no matching member makes deserialization fail.
            set
            {
                if (value != this.deviceType)
                {
                    this.deviceType = value;
                }
            }
        }

        /// <summary>条件式の種類</summary>
        private TimingSetting.TimingConditionFormulaType conditionFormula;
        /// <summary>条件式の種類を取得または設定します。</summary>
        [XmlAttribute("ConditionFormula")]
        public TimingSetting.TimingConditionFormulaType ConditionFormula
        {
            get
            {
                return this.conditionFormula;
            }

            // With no initializer, ConditionFormula, Radix and ExecuteCondition start at the zero
            // value of their enum types.
            set
            {
                if (value != this.conditionFormula)
                {
                    this.conditionFormula = value;
                }
            }
        }

        /// <summary>基数</summary>
        private TimingSetting.TimingRadix radix;
        /// <summary>基数を取得または設定します。</summary>
        [XmlAttribute("Radix")]
        public TimingSetting.TimingRadix Radix
        {
            get
            {
                return this.radix;
            }

            set
            {
                if (value != this.radix)
                {
                    this.radix = value;
                }
            }
        }

        /// <summary>条件値</summary>
        private long conditionValue;
        /// <summary>条件値を取得または設定します。</summary>
        [XmlAttribute("ConditionValue")]
        public long ConditionValue
        {
            get
            {
                return this.conditionValue;
            }

            set
            {
                // No range check is made here, and nothing ties the value to Radix or DeviceType.
                if (value != this.conditionValue)
                {
                    this.conditionValue = value;
                }
            }
        }

        /// <summary>ステップNo.指定</summary>
        private bool specifiedStepNumber;
        /// <summary>ステップNo.の指定を取得または設定します。</summary>
        [XmlAttribute("SpecifiedStepNumber")]
        public bool SpecifiedStepNumber
        {
            get
            {
                return this.specifiedStepNumber;
            }

            set
            {
                if (value != this.specifiedStepNumber)
                {
                    this.specifiedStepNumber = value;
                }
            }
        }

        /// <summary>プログラム名</summary>
        private string programName = string.Empty;
        /// <summary>プログラム名を取得または設定します。</summary>
        [XmlAttribute("ProgramName")]
        public string ProgramName
        {
            get
            {
                return this.programName;
            }

            set
            {
                if (value != this.programName)
                {
                    this.programName = value;
                }
            }
        }

        /// <summary>ステップNo.</summary>
        private int stepNumber;
        /// <summary>ステップNo.を取得または設定します。</summary>
        [XmlAttribute("StepNumber")]
        public int StepNumber
        {
            get
            {
                return this.stepNumber;
            }

            set
            {
                // Any int is accepted, including zero and negative values, whether or not
                // SpecifiedStepNumber is set.
                if (value != this.stepNumber)
                {
                    this.stepNumber = value;
                }
            }
        }

        /// <summary>実行条件</summary>
        private TimingSetting.TimingExecuteConditonType executeCondition;
        /// <summary>実行条件を取得または設定します。</summary>
        [XmlAttribute("ExecuteCondition")]
        public TimingSetting.TimingExecuteConditonType ExecuteCondition
        {
            get
            {
                return this.executeCondition;
            }

            set
            {
                if (value != this.executeCondition)
                {
                    this.executeCondition = value;
                }
            }
        }

        /// <summary>クラスを初期化します。</summary>
        public TimingCondition()
        {
            // XmlSerializer needs a public parameterless constructor to create the object before
            // filling it from attributes. The field initializers give Device, ProgramName and
            // DeviceType their defaults.
            return;
        }

        /// <summary>トリガ条件をコピーします。</summary>
        /// <param name="condition">コピー元のトリガ条件</param>
        public virtual void Copy(TimingCondition condition)
        {
            // condition must not be null, because its first getter call would throw
            // NullReferenceException. Values go straight into the fields and skip the setters.
            // Strings share references, which has no effect on either object because strings
            // cannot change. Being virtual, the method can be overridden by a derived type to copy
            // its own extra data.
            this.conditionFormula = condition.ConditionFormula;
            this.conditionValue = condition.ConditionValue;
            this.device = condition.Device;
            this.deviceType = condition.DeviceType;
            this.executeCondition = condition.ExecuteCondition;
            this.programName = condition.ProgramName;
            this.radix = condition.Radix;
            this.specifiedDevice = condition.SpecifiedDevice;
            this.specifiedStepNumber = condition.SpecifiedStepNumber;
            this.stepNumber = condition.StepNumber;
        }
    }
}
