/*
 * An AppError whose message text is the FileCnvConvertOutputFileCheckErrorMessage resource, shown
 * with the OK button and Asterisk icon set by AppError.
 */
using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
	/// <summary>
	/// ファイル変換 変換出力ファイルチェックエラー
	/// </summary>
	public class FileCnvConvertOutputFileCheckError : AppError
	{
		/// <summary>
		/// FileCnvConvertOutputFileCheckError クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FileCnvConvertOutputFileCheckError()
		{
			MessageText = Resources.FileCnvConvertOutputFileCheckErrorMessage;
		}
	}
}
