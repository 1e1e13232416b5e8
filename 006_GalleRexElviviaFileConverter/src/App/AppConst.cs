namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// アプリケーション定義クラス
    /// </summary>
    public static class AppConst
    {
        /// <summary>ビット(ON)の最大長(単位:文字数)</summary>
        public const int DataBitOnMaxLength = 16;

        /// <summary>ビット(OFF)の最大長(単位:文字数)</summary>
        public const int DataBitOffMaxLength = 16;
        
        /// <summary>ビット(ON)の最大長(単位:バイト)</summary>
        public const int DataBitOnMaxByte = 32;

        /// <summary>ビット(OFF)の最大長(単位:バイト)</summary>
        public const int DataBitOffMaxByte = 32;
        
        /// <summary>日付名の最大長(単位:文字数)</summary>
        public const int DateNameMaxLength = 32;
        
        /// <summary>日付形式の最大長(単位:文字数)</summary>
        public const int DateFormatMaxLength = 32;

        /// <summary>トリガ名の最大長(単位:文字数)</summary>
        public const int TriggerNameMaxLength = 32;

        /// <summary>トリガ立ち上りの最大長(単位:文字数)</summary>
        public const int TriggerRiseMaxLength = 32;
        
        /// <summary>トリガ立ち上りの最大長(単位:バイト)</summary>
        public const int TriggerRiseMaxByte = 64;
        
        /// <summary>トリガ立ち下りの最大長(単位:文字数)</summary>
        public const int TriggerFallMaxLength = 32;
        
        /// <summary>トリガ立ち下りの最大長(単位:バイト)</summary>
        public const int TriggerFallMaxByte = 64;
       
        /// <summary>トリガ完全一致の最大長(単位:文字数)</summary>
        public const int TriggerMatchMaxLength = 256;
       
        /// <summary>トリガ完全一致の最大長(単位:バイト)</summary>
        public const int TriggerMatchMaxByte = 512;

        /// <summary>データ数(小数点以下)の最小値</summary>
        public const int DataNumberDigitMinValue = 0;
       
        /// <summary>データ数(小数点以下)の最大値</summary>
        public const int DataNumberDigitMaxValue = 14;
        
        /// <summary>ビット時の on デフォルト値</summary>
        public const string DataBitOnDefaultText = "1";
        
        /// <summary>ビット時の off デフォルト値</summary>
        public const string DataBitOffDefaultText = "0";
        
        /// <summary>日付名デフォルト値</summary>
        public const string DateNameDefaultText = "TIME";
        
        /// <summary>日付形式デフォルト値</summary>
        public const string DateFormatDefaultText = "YYYY/MM/DD hh:mm:ss.s";

        /// <summary>日付形式(FXCPU)デフォルト値</summary>
        public const string DateFormatDeafultText_FX5CPU = "YYYY/MM/DD hh:mm:ss";

        /// <summary>日付形式(RCPU)デフォルト値</summary>
        public const string DateFormatDeafultText_RCPU = "YYYY/MM/DD hh:mm:ss";

        /// <summary>トリガ名デフォルト値</summary>
        public const string TriggerNameDefaultText = "Trigger";
        
        /// <summary>トリガ立ち上りデフォルト値</summary>
        public const string TriggerRiseDefaultText = "*";
        
        /// <summary>トリガ立ち下りデフォルト値</summary>
        public const string TriggerFallDefaultText = "-";
        
        /// <summary>トリガ完全一致デフォルト値</summary>
        public const string TriggerMatchDefaultText = "-";
        
        /// <summary>変換リストの最大件数</summary>
        public const int CnvListMaxCount = 256;
        
        /// <summary>出力ファイルパスのバイト数</summary>
        public const int FilePathTextMaxByte = 512;

        /// <summary>拡張子名:大文字BIN</summary>
        public const string BinFileExtName = "BIN";

        /// <summary>拡張子名:大文字CSV</summary>
        public const string CsvFileExtName = "CSV";
        
        /// <summary>拡張子名:大文字TXT</summary>
        public const string TxtFileExtName = "TXT";
       
        /// <summary>入力・出力ファイル拡張子(文字列)</summary>
        public const string BinFileExtension = ".BIN";

        /// <summary>出力 CSVファイル拡張子(文字列)</summary>
        public const string CsvFileExtension = ".CSV";

        /// <summary>出力 TXTファイル拡張子(文字列)</summary>
        public const string TxtFileExtension = ".TXT";

        /// <summary>入力 ダブル・クォーテーション(文字列)</summary>
        public const string KeyTextDoubleQuote = "\"";

        /// <summary>入力 タブ(文字列)</summary>
        public const string KeyTextTab = "\t";

        /// <summary>入力 CR(文字列)</summary>
        public const string KeyTextCR = "\r";

        /// <summary>入力 LF(文字列)</summary>
        public const string KeyTextLF = "\n";

        /// <summary>入力 CRLF(文字列)</summary>
        public const string KeyTextCrlf = "\r\n";
        
        /// <summary>入力 ピリオド(文字列)</summary>
        public const string KeyTextPeriod = ".";
        
        /// <summary>入力 カンマ(文字列)</summary>
        public const string KeyTextComma = ",";

        /// <summary>入力 セミコロン(文字列)</summary>
        public const string KeyTextSemicolon = ";";

        /// <summary>ダブル・クォーテーション(文字)</summary>
        public const char KeyCharDoubleQuotation = '\"';
        
        /// <summary>カンマ(文字)</summary>
        public const char KeyCharComma = ','; 

        /// <summary>タブ(文字)</summary>
        public const char KeyCharTab = '\t'; 

        /// <summary>セミコロン(文字)</summary>
        public const char KeyCharSemicolon = ';';

        /// <summary>入力禁止文字列</summary>
        public static readonly string[] InputProhibitedCharacters = {
                                                                    "COM0",
                                                                    "LPT0",
                                                                    "CLOCK$"
                                                                  };

        /// <summary>ファイルID：MDLB</summary>
        public const string BinFileId_MDLB = "MDLB";

        /// <summary>ファイルID：Rデータロガーモジュールスタックブロック情報</summary>
        public const string BinFileId_MRLB = "MRLB";

        /// <summary>ファイルID：FXスタックブロック情報</summary>
        public const string BinFileId_MFCB = "MFCB";

        /// <summary>ファイルID：RスタックブロックRCPU</summary>
        public const string BinFileId_MRCB = "MRCB";

        /// <summary>出力ファイルバージョン番号：RD81DL96_1</summary>
        public const string OutputFileVersion_RD81DL96_1 = "RD81DL96_1";

        /// <summary>出力ファイルバージョン番号：HSDL_1</summary>
        public const string OutputFileVersion_HSDL_1 = "1";

        /// <summary>出力ファイルバージョン番号：NZ2DL_2</summary>
        public const string OutputFileVersion_NZ2DL_2 = "NZ2DL_2";

        /// <summary>出力ファイルバージョン番号：FX5CPU_1</summary>
        public const string OutputFileVersion_FX5CPU_1 = "FX5CPU_1";

        /// <summary>出力ファイルバージョン番号：RCPU_1</summary>
        public const string OutputFileVersion_RCPU_1 = "RCPU_1";
    }
}
