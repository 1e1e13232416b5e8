namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// CSVイベントファイルの定義
    /// </summary>
    public static class CsvDefinition
    {
        /// <summary>ファイル情報行の列（"[EVENT],1,2,3,4"）</summary>
        public enum csvFileInfo { FILETYPE, VERSION, DESCCOMMENTLINE, DESCFIELDRENEWLINE, LOGGINGSTARTLINE }
    }
}
