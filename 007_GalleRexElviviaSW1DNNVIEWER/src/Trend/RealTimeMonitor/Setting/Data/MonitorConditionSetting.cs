/*
 * Holds the monitor condition settings that XmlSerializer reads and writes: the buffer size as an
 * attribute, and the timing and trigger settings as child elements. The parameterless constructor
 * gives each instance its own empty timing and trigger objects. Copy copies another setting's
 * values into those objects rather than taking over its instances.
 */
using System;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{

    /// <summary>
    /// モニタ条件設定クラス。
    /// </summary>
    public class MonitorConditionSetting
    {
        /// <summary>
        /// バッファサイズのデフォルト値(LCPUの場合)
        /// </summary>
        public static readonly int BUFFERSIZE_DEFAULT_LCPU = 32;

        /// <summary>
        /// バッファサイズのデフォルト値(RCPUの場合)
        /// </summary>
        public static readonly int BUFFERSIZE_DEFAULT_RCPU = 256;

        /// <summary>
        /// バッファサイズのデフォルト値(FX5CPUの場合)
        /// </summary>
        public static readonly int BUFFERSIZE_DEFAULT_FX5CPU = 64;


        /// <summary>
        /// Starts at 32, the same as BUFFERSIZE_DEFAULT_LCPU; the per-CPU default constants are not
        /// applied anywhere in this class.
        /// </summary>
        private int bufferSize = 32;
        /// <summary>
        /// バッファサイズを取得・設定します。
        /// </summary>
        [XmlAttribute("BufferSize")]
        public int BufferSize
        {
            get
            {
                return(this.bufferSize);
            }
            set
            {
                // No range check is made, so a zero or negative size is stored as given.
                if (value != bufferSize)
                {
                    bufferSize = value;
                }
            }
        }

        private TimingSetting timingSetting;

        /// <summary>
        /// データ取得タイミング設定を取得・設定します。
        /// </summary>
        [XmlElement(ElementName = "TimingSetting", Type = typeof(TimingSetting))]
        public TimingSetting TimingSetting
        {
            get
            {
                return(this.timingSetting);
            }
            set
            {
                if (value != this.timingSetting)
                {
                    this.timingSetting = value;
                }
            }
        }

        private TriggerSetting triggerSetting;
        /// <summary>
        /// トリガ設定を取得・設定します。
        /// </summary>
        [XmlElement(ElementName = "TriggerSetting", Type = typeof(TriggerSetting))]
        public TriggerSetting TriggerSetting
        {
            get
            {
                return(this.triggerSetting);
            }
            set
            {
                if (value != this.triggerSetting)
                {
                    this.triggerSetting = value;
                }
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public MonitorConditionSetting()
        {
            // Both children exist from construction on, which Copy relies on when it calls their
            // own Copy methods.
            this.TriggerSetting = new TriggerSetting();
            this.TimingSetting = new TimingSetting();
            return;
        }

        /// <summary>
        /// 設定値のコピーを行います。
        /// </summary>
        /// <param name="monitorConditionSetting">コピーする設定</param>
        public void Copy(MonitorConditionSetting monitorConditionSetting)
        {
            // The buffer size goes straight to the field, bypassing the setter. The children keep
            // their identity and receive the source's values.
            this.bufferSize = monitorConditionSetting.BufferSize;
            this.timingSetting.Copy(monitorConditionSetting.TimingSetting);
            this.triggerSetting.Copy(monitorConditionSetting.TriggerSetting);
            return;
        }
    }
}
