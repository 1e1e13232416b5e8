/*
 * Holds two output format settings, one for CSV and one for UNICODE, and makes deep copies through
 * ICloneable. Clone creates a new instance and replaces each default OutputFormatInfo with a clone
 * of this one's, so changes to the copy do not reach the original.
 */
using System;


namespace GalleRex.Elvivia.FileConverter.Info
{
	/// <summary>
	/// 変換後書式情報クラス
	/// </summary>
	public class ConvertFormat : ICloneable
	{
		/// <summary>
		/// フォーマット情報（CSV）
		/// </summary>
		private OutputFormatInfo _formatInfo_CSV = new OutputFormatInfo();

        /// <summary>
        /// フォーマット情報（CSV）のプロパティです
        /// </summary>
        public OutputFormatInfo FormatInfo_CSV
        {
            get { return _formatInfo_CSV; }
            set { _formatInfo_CSV = value; }
        }

		/// <summary>
		/// フォーマット情報（UNICODE）
		/// </summary>
		private OutputFormatInfo _formatInfo_UNICODE = new OutputFormatInfo();

        /// <summary>
        /// フォーマット情報（UNICODE）のプロパティです
        /// </summary>
        public OutputFormatInfo FormatInfo_UNICODE
        {
            get { return _formatInfo_UNICODE; }
            set { _formatInfo_UNICODE = value; }
        }



        #region ICloneable メンバ
        /// <summary>
		/// 複製を作成します。
		/// </summary>
		/// <returns>複製結果</returns>
		public object Clone()
		{
			// 複製
			// (値型以外はオブジェクトに対する参照値がコピーされるためここで領域を作成する)
			ConvertFormat copy = new ConvertFormat();
            // The setters accept null, so without this check Clone would throw on a cleared
            // format.
            if (this._formatInfo_CSV != null)
            {
                copy.FormatInfo_CSV = (OutputFormatInfo)this._formatInfo_CSV.Clone();
            }
            else
            {
                // The new copy starts with a default OutputFormatInfo, so null must be assigned
                // explicitly to carry the null across.
                copy.FormatInfo_CSV = null;
            }
            if (this._formatInfo_UNICODE != null)
            {
                copy.FormatInfo_UNICODE = (OutputFormatInfo)this._formatInfo_UNICODE.Clone();
            }
            else
            {
                copy.FormatInfo_UNICODE = null;
            }

			// 複製結果を戻す
			return copy;
		}
		#endregion

	}//public class ConvertFormat
}
