namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.GXW3Info
{
    /// <summary>
    /// GX Works ﾌﾟﾛｼﾞｪｸﾄ情報クラス
    /// </summary>
    [System.Serializable]
    public class GXW3ProInfo : System.ICloneable
    {
        /// <summary>
        /// CPUｼﾘｰｽﾞ
        /// </summary>
        private string _pcSeries;

        /// <summary>
        /// GX Works3 ﾗﾍﾞﾙ情報配列
        /// </summary>
        private LabelInfo[] _labelInfoArray;

        /// <summary>
        /// ﾛｰｶﾙﾗﾍﾞﾙ名保存配列
        /// </summary>
        private string[] _localProNameArray;

        public GXW3ProInfo()
        {
            // The series starts as an empty string rather than null, so it can be read before it
            // is ever set.
            this._pcSeries = "";
            // The label array has a fixed length of 256 per controller, and its slots stay null
            // until they are filled. The local name array holds 128 slots.
            this._labelInfoArray = new LabelInfo[256];  // PLC当たりのﾗﾍﾞﾙ数
            this._localProNameArray = new string[128];
        }

        /// <summary>
        /// GX Work3 ﾌﾟﾛｼﾞｪｸﾄ情報 取得・設定
        /// </summary>
        public string PCSeries
        {
            get { return this._pcSeries; }
            set { this._pcSeries = value; }
        }

        /// <summary>
        /// GX Work3 ﾗﾍﾞﾙ情報配列 取得・設定
        /// </summary>
        public LabelInfo[] LabelInfoArray
        {
            get { return this._labelInfoArray; }
            set { this._labelInfoArray = value; }
        }

        /// <summary>
        /// ﾛｰｶﾙﾗﾍﾞﾙ名保存配列 取得・設定
        /// </summary>
        public string[] LocalProNameArray
        {
            get { return this._localProNameArray; }
            set { this._localProNameArray = value; }
        }

        /// <summary>
        /// The new object shares both arrays with this one, so editing an element through either
        /// instance changes what the other sees. Only the series string is held per instance.
        /// </summary>
        public object Clone()
        {
            GXW3ProInfo newProInfo = new GXW3ProInfo();
            newProInfo._pcSeries = this._pcSeries;
            newProInfo._labelInfoArray = this._labelInfoArray;
            newProInfo._localProNameArray = this._localProNameArray;

            return newProInfo;
        }
    }
}
