namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// 分配されたイベントデータのバイナリヘッダー（結果, コードページ, 形式, 件数）
    /// </summary>
    public class BinaryHeader
    {
        public enum ResultType { Success, Failure }

        public enum FormatType { Unknown, EventData }

        public ResultType Result { get; set; }

        public int CodePage { get; set; }

        /// <summary>
        /// RealTimeEventWindow reads records only when Result is Success and Type is EventData; it
        /// drops any other packet whole.
        /// </summary>
        public FormatType Type { get; set; }

        public int RecordCount { get; set; }
    }
}
