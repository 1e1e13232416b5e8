/*
 * Holds one trigger condition for the real-time monitor: a device with its type, a comparison
 * formula, a radix and a value, plus a program name, a step number and an execute condition. Every
 * property is mapped to an XML attribute, so an instance serializes as a single element of
 * attributes. Copy transfers all ten stored values from another instance.
 */
using System;

using System.Xml.Serialization;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
#region TriggerCondition クラス


    /// <summary>
    /// トリガ条件情報クラス
    /// </summary>
    public class TriggerCondition
    {

        /// <summary>
        /// 指定デバイス属性情報の指定フラグ
        /// </summary>
        private bool specifiedDevice = false;

        /// <summary>
        /// 指定デバイス属性情報の指定フラグ
        /// </summary>
        [XmlAttribute("SpecifiedDevice")]
        public bool SpecifiedDevice
        {
            get { return specifiedDevice; }
            set
            {
                // The value is stored only when it differs, but nothing else happens on a change,
                // so in effect this is a plain assignment.
                if (value != specifiedDevice)
                {
                    specifiedDevice = value;
                }
            }
        }

        /// <summary>
        /// 指定デバイス属性
        /// </summary>
        private string device = String.Empty;

        /// <summary>
        /// 指定デバイス属性
        /// </summary>
        [XmlAttribute("Device")]
        public string Device
        {
            get { return device; }
            set
            {
                // Strings compare by content. A null value is stored, and XmlSerializer writes no
                // attribute for a null string.
                if (value != device)
                {
                    device = value;
                }
            }
        }

        /// <summary>
        /// 指定デバイスタイプ
        /// </summary>
        private DeviceType deviceType = DeviceType.Empty;

        /// <summary>
        /// 指定デバイスタイプ
        /// </summary>
        [XmlAttribute("DeviceType")]
        public DeviceType DeviceType
        {
            get { return deviceType; }
            set
            {
                // Until a value is assigned, the device type stays DeviceType.Empty.
                if (value != deviceType)
                {
                    deviceType = value;
                }
            }
        }

        /// <summary>
        /// 指定条件式
        /// </summary>
        private TriggerSetting.TriggerConditionFormulaType conditionFormula;

        /// <summary>
        /// 指定条件式
        /// </summary>
        [XmlAttribute("ConditionFormula")]
        public TriggerSetting.TriggerConditionFormulaType ConditionFormula
        {
            get { return conditionFormula; }
            set
            {
                // Until a value is assigned, this field and the radix and execute-condition fields
                // hold the enum member whose value is 0.
                if (value != conditionFormula)
                {
                    conditionFormula = value;
                }
            }
        }

        /// <summary>
        /// 指定基数
        /// </summary>
        private TriggerSetting.TriggerRadix radix;

        /// <summary>
        /// 指定基数
        /// </summary>
        [XmlAttribute("Radix")]
        public TriggerSetting.TriggerRadix Radix
        {
            get { return radix; }
            set
            {
                if (value != radix)
                {
                    radix = value;
                }
            }
        }

        /// <summary>
        /// 指定数値
        /// </summary>
        public Int64 conditionValue;

        /// <summary>
        /// 指定数値
        /// </summary>
        [XmlAttribute("ConditionValue")]
        public Int64 ConditionValue
        {
            // The backing field is public and not marked XmlIgnore. XmlSerializer therefore also
            // writes it as a conditionValue element, alongside this attribute, and both read into
            // the same storage.
            get { return conditionValue; }
            set
            {
                if (value != conditionValue)
                {
                    conditionValue = value;
                }
            }
        }

        /// <summary>
        /// ステップ番号指定情報読み出しフラグ
        /// </summary>
        private bool specifiedStepNumber = false;

        /// <summary>
        /// ステップ番号指定情報読み出しフラグ
        /// </summary>
        [XmlAttribute("SpecifiedStepNumber")]
        public bool SpecifiedStepNumber
        {
            get { return specifiedStepNumber; }
            set
            {
                // No link to StepNumber or ProgramName is enforced here; any combination of the
                // three values can be stored.
                if (value != specifiedStepNumber)
                {
                    specifiedStepNumber = value;
                }
            }
        }

        /// <summary>
        /// プログラム名
        /// </summary>
        private string programName = String.Empty;

        /// <summary>
        /// プログラム名
        /// </summary>
        [XmlAttribute("ProgramName")]
        public string ProgramName
        {
            get { return programName; }
            set
            {
                if (value != programName)
                {
                    programName = value;
                }
            }
        }

        /// <summary>
        /// ステップ番号指定値
        /// </summary>
        private Int32 stepNumber = 0;

        /// <summary>
        /// ステップ番号指定値
        /// </summary>
        [XmlAttribute("StepNumber")]
        public Int32 StepNumber
        {
            get { return stepNumber; }
            set
            {
                // The step number is not range-checked, so negative values are kept as given. It
                // defaults to 0.
                if (value != stepNumber)
                {
                    stepNumber = value;
                }
            }
        }

        /// <summary>
        /// 実行条件
        /// </summary>
        private TriggerSetting.TriggerExecuteConditonType executeCondition;

        /// <summary>
        /// 実行条件
        /// </summary>
        [XmlAttribute("ExecuteCondition")]
        public TriggerSetting.TriggerExecuteConditonType ExecuteCondition
        {
            get { return executeCondition; }
            set
            {
                if (value != executeCondition)
                {
                    executeCondition = value;
                }
            }
        }
        #region TriggerCondition メソッド


        /// <summary>
        /// TriggerConditionクラス初期化処理
        /// </summary>
        public TriggerCondition()
        {
        }
        #endregion TriggerCondition メソッド



        /// <summary>
        /// プロパティの値のコピー
        /// </summary>
        /// <param name="condition"></param>
        public virtual void Copy(TriggerCondition condition)
        {
            // Copy reads the source through its properties and writes the fields directly,
            // bypassing the setters. A null argument throws NullReferenceException.
            this.conditionFormula = condition.ConditionFormula;
            this.conditionValue = condition.ConditionValue;
            this.device = condition.Device;
            this.deviceType = condition.DeviceType;
            this.executeCondition = condition.ExecuteCondition;
            this.programName = condition.ProgramName;
            this.radix = condition.Radix;
            this.specifiedDevice = condition.SpecifiedDevice;
            this.specifiedStepNumber = condition.SpecifiedStepNumber;
            // The ten assignments cover every stored field, so a subclass that adds fields must
            // override Copy to include them.
            this.stepNumber = condition.StepNumber;
        }
    }
    #endregion TriggerCondition クラス
}
