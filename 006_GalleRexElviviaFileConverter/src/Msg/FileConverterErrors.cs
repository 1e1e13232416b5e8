using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
	/// <summary>
	/// ファイル変換 データ削除の確認
	/// </summary>
	public class FileCnvDeleteConfirm : AppConfirm
	{
		/// <summary>
		/// FileCnvDeleteConfirm クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FileCnvDeleteConfirm()
		{
			// The second button is the default, so pressing Enter does not confirm a delete by
			// accident.
			MessageText = Resources.FileCnvDeleteConfirmMessage;
			MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
		}
	}

	/// <summary>
	/// ファイル変換 データ削除 必須エラー
	/// </summary>
	public class FileCnvDeleteDataRequiredError : AppError
	{
		/// <summary>
		/// FileCnvDeleteDataRequiredError クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FileCnvDeleteDataRequiredError()
		{
			// Only the message text is set; the OK button and the icon come from AppError.
			MessageText = Resources.FileCnvDeleteDataRequiredErrorMessage;
		}
	}
}
