/*
 * A confirmation asked when a form is cancelled, using the FormCancelConfirmMessage resource text.
 */
using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
	/// <summary>
	/// キャンセルの確認
	/// </summary>
	public class FormCancelConfirm : AppConfirm
	{
		/// <summary>
		/// FormCancelConfirm クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FormCancelConfirm()
		{
			MessageText = Resources.FormCancelConfirmMessage;
			// The second button is the default, so pressing Enter chooses it rather than the
			// first.
			MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
		}
	}
}
