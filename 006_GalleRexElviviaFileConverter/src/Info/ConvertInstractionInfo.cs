/*
 * Bundles one conversion request: the files to convert, each mapped to a ConvertModelType, plus
 * the CSV and UNICODE output formats. Every field starts as an empty dictionary or a fresh
 * OutputFormatInfo, so the getters return non-null values until a setter replaces them. The
 * setters store the given reference as is, so the caller and this object share the same dictionary
 * or format.
 */
using System.Collections.Generic;
using GalleRex.Elvivia.FileConverter.App;


namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// 変換指示情報を格納するクラスです
    /// </summary>
    public class ConvertInstractionInfo
    {
        /// <summary>
        /// 変換対象ファイルの情報リストです
        /// </summary>
        private Dictionary<ConvertFileInfo, ConvertModelType> _cnvFileInfoList = new Dictionary<ConvertFileInfo, ConvertModelType>();

        /// <summary>
        /// フォーマット情報（CSV）
        /// </summary>
        private OutputFormatInfo _formatInfo_CSV = new OutputFormatInfo();

        /// <summary>
        /// フォーマット情報（UNICODE）
        /// </summary>
        private OutputFormatInfo _formatInfo_UNICODE = new OutputFormatInfo();

        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        public ConvertInstractionInfo()
        {
        }

        /// <summary>
        /// 変換対象ファイルの情報リストのプロパティです
        /// </summary>
        public Dictionary<ConvertFileInfo, ConvertModelType> CnvFileInfoList
        {
            // The live dictionary is returned, so entries added through it change this request.
            // Dictionary.Add throws on a key that is already present.
            get { return _cnvFileInfoList; }
            set { _cnvFileInfoList = value; }
        }

        /// <summary>
        /// フォーマット情報（CSV）のプロパティです
        /// </summary>
        public OutputFormatInfo FormatInfo_CSV
        {
            get { return _formatInfo_CSV; }
            set { _formatInfo_CSV = value; }
        }

        /// <summary>
        /// フォーマット情報（UNICODE）のプロパティです
        /// </summary>
        public OutputFormatInfo FormatInfo_UNICODE
        {
            get { return _formatInfo_UNICODE; }
            set { _formatInfo_UNICODE = value; }
        }
    }
}
