/*
 * Maps a binary file's header ID and version byte to a model type, and the model type to an output
 * file type. From the file type it derives the extension, the display text, the code page and the
 * output format settings. GetConvertFileTypeFromBinFileInfo chains the first two mappings. Every
 * other method works on its own from a single model or file type, and the only shared state it
 * reads is the format settings in AppManager.Instance. Each switch has a default branch, so
 * unknown models and file types fall back to the UNICODE or RDL values instead of failing.
 */
using System.Text;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Util
{
    /// <summary>
    /// 変換情報用ユーティリティクラス
    /// </summary>
    public static class ConvertInfoUtil
    {
        #region モデルタイプ、ファイルタイプ取得処理
        /// <summary>
        /// 入力ファイルからファイルタイプを取得する
        /// </summary>
        /// <param name="fileId">ファイル情報.ID</param>
        /// <param name="fileVersion">ファイル情報.バージョン</param>
        /// <returns>変換ファイルタイプ</returns>
        public static ConvertFileType GetConvertFileTypeFromBinFileInfo(string fileId, byte fileVersion)
        {
            // An unknown ID/version pair comes back as Other, which the next call turns into
            // UNICODE. For example, ("MDLB", 2) gives NZ2DL and then CSV, while ("MDLB", 3) gives
            // Other and then UNICODE.
            ConvertModelType convertModelType = GetConvertModelTypeFromBinFileInfo(fileId, fileVersion);
            ConvertFileType convertFileType = GetConvertFileTypeFromModelType(convertModelType);

            return convertFileType;
        }

        /// <summary>
        /// モデルタイプから対応するファイルタイプを取得する
        /// </summary>
        /// <param name="modelType">モデルタイプ</param>
        /// <returns>変換ファイルタイプ</returns>
        public static ConvertFileType GetConvertFileTypeFromModelType(ConvertModelType modelType)
        {
            // None is only a starting value: every branch overwrites it, so this method returns
            // only UNICODE or CSV.
            ConvertFileType convertFileType = ConvertFileType.None;

            switch (modelType)
            {
                // These three models produce Unicode text output, while HSDL and NZ2DL below
                // produce CSV.
                case ConvertModelType.RDL:
                case ConvertModelType.FX5CPU:
                case ConvertModelType.RCPU:
                    convertFileType = ConvertFileType.UNICODE;
                    break;

                case ConvertModelType.HSDL:
                case ConvertModelType.NZ2DL:
                    convertFileType = ConvertFileType.CSV;
                    break;

                // Other and any model not listed fall back to UNICODE rather than None.
                default:
                    convertFileType = ConvertFileType.UNICODE;
                    break;
            }

            return convertFileType;
        }

        /// <summary>
        /// 入力ファイルからモデルタイプを取得する
        /// </summary>
        /// <param name="fileId">ファイル情報.ID</param>
        /// <param name="fileVersion">ファイル情報.バージョン</param>
        /// <returns>変換モデルタイプ</returns>
        public static ConvertModelType GetConvertModelTypeFromBinFileInfo(string fileId, byte fileVersion)
        {
            // Other is returned whenever the ID is unknown or its version byte is not one that
            // case accepts. For example, ("MRLB", 2) gives Other.
            ConvertModelType convertModelType = ConvertModelType.Other;

            // A string switch compares by ordinal, case-sensitive equality, so "mdlb" or an ID
            // with padding falls to the default branch.
            switch (fileId)
            {
                // MDLB is the only ID with two accepted versions: 1 means HSDL and 2 means NZ2DL.
                case AppConst.BinFileId_MDLB:
                    if (fileVersion == 1)
                    { convertModelType = ConvertModelType.HSDL; }
                    else if (fileVersion == 2)
                    { convertModelType = ConvertModelType.NZ2DL; }
                    break;
                // MRLB, MRCB and MFCB each accept version 1 only; any other version byte leaves
                // the result as Other.
                case AppConst.BinFileId_MRLB:
                    if (fileVersion == 1)
                    {
                        convertModelType = ConvertModelType.RDL;
                    }
                    break;
                case AppConst.BinFileId_MRCB:
                    if (fileVersion == 1)
                    {
                        convertModelType = ConvertModelType.RCPU;
                    }
                    break;
                case AppConst.BinFileId_MFCB:
                    if (fileVersion == 1)
                    {
                        convertModelType = ConvertModelType.FX5CPU;
                    }
                    break;
                default:
                    break;
            }
            return convertModelType;
        }
        #endregion

        /// <summary>
        /// モデルタイプからモデル名称文言を取得する
        /// </summary>
        /// <param name="modelType">モデルタイプ</param>
        /// <returns>モデル名称文言</returns>
        public static string GetModelNameTextFromConvertModelType(ConvertModelType modelType)
        {
            // The empty starting value is always replaced, because every case, including the
            // default, assigns a resource string.
            string modelName = string.Empty;
            switch (modelType)
            {
                case ConvertModelType.RDL:
                    modelName = Resources.ModelName_RDL;
                    break;
                case ConvertModelType.HSDL:
                    modelName = Resources.ModelName_HSDL;
                    break;
                case ConvertModelType.NZ2DL:
                    modelName = Resources.ModelName_NZ2DL;
                    break;
                case ConvertModelType.RCPU:
                    modelName = Resources.ModelName_RCPU;
                    break;
                case ConvertModelType.FX5CPU:
                    modelName = Resources.ModelName_FX5CPU;
                    break;

                // Other and any model not listed show the RDL model name rather than an empty
                // string.
                default:
                    modelName = Resources.ModelName_RDL;
                    break;
            }

            return modelName;
        }

        #region 出力ファイル情報用ユーティリティ
        /// <summary>
        /// 出力バイナリファイルの文字コードを返す
        /// </summary>
        /// <param name="fileType">ファイルタイプ</param>
        /// <returns>UNICODEかSHIFT-JIS</returns>
        public static int GetBinFileCodepageFromConvertFileType(ConvertFileType fileType)
        {
            // Encoding.Unicode is the UTF-16 little-endian encoding. Its code page is the result
            // for UNICODE and for any unknown file type.
            int codePage = Encoding.Unicode.CodePage;

            switch (fileType)
            {
                case ConvertFileType.UNICODE:
                    codePage = Encoding.Unicode.CodePage;
                    break;

                case ConvertFileType.CSV:
                    // Looking up the encoding by the Shift_JIS code page and reading CodePage back
                    // gives the same number as the direct lookup in
                    // GetCodepageFromConvertFileType. If the runtime has no Shift_JIS encoding,
                    // GetEncoding throws instead of falling back.
                    codePage = Encoding.GetEncoding(Encoding.GetEncoding("Shift_JIS").CodePage).CodePage;
                    break;

                default:
                    codePage = Encoding.Unicode.CodePage;
                    break;
            }

            return codePage;

        }

        /// <summary>
        /// 外部ファイルの拡張子を取得する
        /// </summary>
        /// <param name="fileType">変換ファイルタイプ</param>
        /// <returns>拡張子</returns>
        public static string GetFileExtensionFromConvertFileType(ConvertFileType fileType)
        {
            // The extension includes its leading period: .TXT for UNICODE and unknown types, .CSV
            // for CSV.
            string fileExt = string.Empty;

            switch (fileType)
            {
                case ConvertFileType.UNICODE:
                    fileExt = AppConst.TxtFileExtension;
                    break;
                case ConvertFileType.CSV:
                    fileExt = AppConst.CsvFileExtension;
                    break;
                default:
                    fileExt = AppConst.TxtFileExtension;
                    break;
            }

            return fileExt;
        }

        /// <summary>
        /// ファイルタイプからファイルタイプ文言を取得する
        /// </summary>
        /// <param name="fileType">変換ファイルタイプ</param>
        /// <returns>ファイルタイプ文言</returns>
        public static string GetFileTypeTextFromConvertFileType(ConvertFileType fileType)
        {
            // The display text comes from resources, and unknown types show the UNICODE wording.
            string textFileType = string.Empty;

            switch (fileType)
            {
                case ConvertFileType.UNICODE:
                    textFileType = Resources.FileType_UNICODE;
                    break;
                case ConvertFileType.CSV:
                    textFileType = Resources.FileType_CSV;
                    break;

                default:
                    textFileType = Resources.FileType_UNICODE;
                    break;
            }

            return textFileType;
        }

        /// <summary>
        /// 出力テキストファイルの文字コードを返す
        /// </summary>
        /// <param name="fileType">ファイルタイプ</param>
        /// <returns>UNICODEかSHIFT-JIS</returns>
        public static int GetCodepageFromConvertFileType(ConvertFileType fileType)
        {
            // The mapping is the same as in GetBinFileCodepageFromConvertFileType: Unicode for
            // UNICODE and unknown types, Shift_JIS for CSV.
            int codePage = Encoding.Unicode.CodePage;

            switch (fileType)
            {
                case ConvertFileType.UNICODE:
                    codePage = Encoding.Unicode.CodePage;
                    break;
                case ConvertFileType.CSV:
                    codePage = Encoding.GetEncoding("Shift_JIS").CodePage;
                    break;
                default:
                    codePage = Encoding.Unicode.CodePage;
                    break;
            }
            return codePage;
        }

        /// <summary>
        /// モデル(変換ファイル)タイプからフォーマット情報を取得する
        /// </summary>
        /// <param name="fileType">変換ファイルタイプ</param>
        /// <returns>出力フォーマット情報</returns>
        public static OutputFormatInfo GetFormatInfoFromConvertFileType(ConvertFileType fileType)
        {
            // The result is one of the two format settings held by
            // AppManager.Instance.ConvertFormat, chosen by file type.
            OutputFormatInfo outFormatInfo = new OutputFormatInfo();

            switch (fileType)
            {
                case ConvertFileType.UNICODE:
                    outFormatInfo = AppManager.Instance.ConvertFormat.FormatInfo_UNICODE;
                    break;
                case ConvertFileType.CSV:
                    outFormatInfo = AppManager.Instance.ConvertFormat.FormatInfo_CSV;
                    break;
                // An unknown file type gets the UNICODE format settings, matching the .TXT
                // extension and Unicode code page chosen for it above.
                default:
                    outFormatInfo = AppManager.Instance.ConvertFormat.FormatInfo_UNICODE;
                    break;
            }

            return outFormatInfo;
        }
        #endregion
    }
}
