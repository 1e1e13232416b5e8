/*
 * Holds the settings for formatting converted output: how bit values are written, a number setting
 * per data type, and the column names and marker strings for the date and trigger columns.
 * OutputFormatInfo owns one OutputFormatBitInfo and a map that its constructor fills for eight
 * DataType values. Its Clone builds a fresh instance and then replaces the parts of that instance
 * with copies of its own, so the copy can be edited without changing the source. ConvertResultInfo
 * is a separate holder for the outcome of a conversion run: a cancel flag, a result object, files
 * paired with model types, and a count.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// Declares ICloneable. Clone copies the bit settings, number settings and strings into a new
    /// instance.
    /// </summary>
    public class OutputFormatInfo : System.ICloneable
    {
        #region "フィールド宣言"

        /// <summary>
        /// The setter can replace this with null; Clone checks for that case and carries null over
        /// into the copy.
        /// </summary>
        private OutputFormatBitInfo _outputFormatBitInfo = new OutputFormatBitInfo();
        /// <summary>
        /// The constructor adds all eight keys. Clone reads every one of them with the indexer, so
        /// each key must still be present when Clone runs.
        /// </summary>
        private Dictionary<DataType, OutputFormatNumberInfo> _outputFormatNumberInfoMap = new Dictionary<DataType, OutputFormatNumberInfo>();

        /// <summary>
        /// These defaults apply to each new instance, including the fresh instance that Clone
        /// starts from before it overwrites them.
        /// </summary>
        private String _dateName = "TIME";
        private String _dateFormat = "YYYY/MM/DD hh:mm:ss.s";
        private String _triggerName = "Trigger";
        private String _triggerRise = "*";
        private String _triggerFall = "-";
        private String _triggerMatch = "-";


        #endregion

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each of the eight types is entered exactly
        /// once here.
        /// </summary>
        public OutputFormatInfo()
        {
            this._outputFormatNumberInfoMap.Add(DataType.Short, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.Long, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.UShort, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.ULong, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.Float, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.Double, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.Bcd16, new OutputFormatNumberInfo());
            this._outputFormatNumberInfoMap.Add(DataType.Bcd32, new OutputFormatNumberInfo());

            // Float and Double get 6 digits. The six other types keep whatever
            // OutputFormatNumberInfo sets by default.
            this._outputFormatNumberInfoMap[DataType.Float].NumberDigit = 6;
            this._outputFormatNumberInfoMap[DataType.Double].NumberDigit = 6;
        }

        #region "プロパティ宣言"

        public OutputFormatBitInfo OutputFormatBitInfo
        {
            get
            {
                return this._outputFormatBitInfo;
            }

            // Null is accepted here, and Clone handles a null value explicitly.
            set
            {
                this._outputFormatBitInfo = value;
            }
        }
        /// <summary>
        /// There is no setter, so the dictionary instance never changes. Callers can still add,
        /// remove or edit entries through the getter.
        /// </summary>
        public Dictionary<DataType, OutputFormatNumberInfo> OutputFormatNumberInfoMap
        {
            get { return _outputFormatNumberInfoMap; }
        }

        public String DateName
        {
            get { return _dateName; }
            set { _dateName = value; }
        }

        public String DateFormat
        {
            get { return _dateFormat; }
            set { _dateFormat = value; }
        }

        public String TriggerName
        {
            get { return _triggerName; }
            set { _triggerName = value; }
        }

        public String TriggerRise
        {
            get { return _triggerRise; }
            set { _triggerRise = value; }
        }

        public String TriggerFall
        {
            get { return _triggerFall; }
            set { _triggerFall = value; }
        }
        public String TriggerMatch
        {
            get { return _triggerMatch; }
            set { _triggerMatch = value; }
        }

        #endregion

        public object Clone()
        {
            // The new instance's constructor has already filled its map with default entries. That
            // is why the map is cleared below before the cloned entries are added. Without the
            // Clear, every Add would throw ArgumentException on a duplicate key.
            OutputFormatInfo outputFormatInfo = new OutputFormatInfo();

            //ビット出力の設定をMerge
            if(this._outputFormatBitInfo != null)
            {
                outputFormatInfo.OutputFormatBitInfo = (OutputFormatBitInfo)this._outputFormatBitInfo.Clone();
            }
            else
            {
                // This explicit null is needed because the constructor of the new instance created
                // a default bit setting. Skipping it would turn a null source into a non-null
                // copy.
                outputFormatInfo.OutputFormatBitInfo = null;
            }

            //数値出力の設定をMerge
            outputFormatInfo.OutputFormatNumberInfoMap.Clear();
            // Each number setting is cloned, so an edit to the copy leaves this instance as it
            // was. A missing key throws KeyNotFoundException, which can happen if the map was
            // emptied through the public getter.
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Short,(OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Short].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Long, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Long].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.UShort, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.UShort].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.ULong, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.ULong].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Float, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Float].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Double, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Double].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Bcd16, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Bcd16].Clone());
            outputFormatInfo.OutputFormatNumberInfoMap.Add(DataType.Bcd32, (OutputFormatNumberInfo)this._outputFormatNumberInfoMap[DataType.Bcd32].Clone());

            //その他
            outputFormatInfo.DateName = this._dateName;
            // The string references are shared rather than copied. That is enough to keep the two
            // instances independent, because .NET strings are immutable.
            outputFormatInfo.DateFormat = this._dateFormat;
            outputFormatInfo.TriggerName = this._triggerName;
            outputFormatInfo.TriggerRise = this._triggerRise;
            outputFormatInfo.TriggerFall = this._triggerFall;
            outputFormatInfo.TriggerMatch = this._triggerMatch;

            return outputFormatInfo;
        }
    }

    /// <summary>
    /// Holds the bit output type and the texts for the on and off states. Both texts start empty.
    /// </summary>
    public class OutputFormatBitInfo
    {
        #region "フィールド宣言"
        private OutputFormatBitType _outputFormatBitType = OutputFormatBitType.Default;

        private String _bitOnText = String.Empty;
        private String _bitOffText = String.Empty;

        #endregion

        #region コンストラクタ
        public OutputFormatBitInfo()
        {
        }
        #endregion

        #region プロパティ

        public OutputFormatBitType OutputFormatBitType
        {
            get
            {
                return this._outputFormatBitType;
            }
            set
            {
                this._outputFormatBitType = value;
            }
        }
        public String BitOnText
        {
            get { return _bitOnText; }
            set { _bitOnText = value; }
        }

        public String BitOffText
        {
            get { return _bitOffText; }
            set { _bitOffText = value; }
        }

        #endregion

        /// <summary>
        /// The copy takes the same type and the same two texts. The return type is object, so
        /// callers cast the result, as OutputFormatInfo.Clone does.
        /// </summary>
        public object Clone()
        {
            return new OutputFormatBitInfo()
            {
                OutputFormatBitType = this._outputFormatBitType,
                BitOnText = this._bitOnText,
                BitOffText = this._bitOffText
            };
        }
    }

    /// <summary>
    /// Starts with no cancel flag, a new AppResult, an empty file dictionary and a count of zero.
    /// Every part is set through its property.
    /// </summary>
    public class ConvertResultInfo
    {
        #region "フィールド宣言"
        private bool _isCanceled = false;
        private AppResult _result = new AppResult();
        /// <summary>
        /// Pairs each ConvertFileInfo with a ConvertModelType. The property setter can swap in a
        /// whole different dictionary.
        /// </summary>
        private Dictionary<ConvertFileInfo, ConvertModelType> _cnvFileInfoList = new Dictionary<ConvertFileInfo,ConvertModelType>();
        /// <summary>
        /// Changes only through the ConvertCount setter. Nothing here keeps it in step with the
        /// number of entries in the dictionary.
        /// </summary>
        private int _convertCount = 0;
        #endregion

        #region "プロパティ宣言"
        public bool IsCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }
        public AppResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public Dictionary<ConvertFileInfo, ConvertModelType> CnvFileInfoList
        {
            get { return _cnvFileInfoList; }
            set { _cnvFileInfoList = value; }
        }

        public int ConvertCount
        {
            get { return _convertCount; }
            set { _convertCount = value; }
        }
        #endregion

        public ConvertResultInfo()
        {
        }
    }
}
