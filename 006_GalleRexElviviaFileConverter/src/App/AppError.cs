using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.App
{
	/// <summary>
	///  アプリケーションエラー
	/// </summary>
	/// <remarks>
	///  システム例外をキャッチして、プログラム的対処を行えないときに使用する
	///  エラーメッセージはシステム例外からの抜粋
	///  MessageBoxIconは既定でInformation
	/// </remarks>
	public class AppError : AppMessage
	{
		#region コンストラクタ

			/// <summary>
			///  AppError クラスの新しいインスタンスを初期化します。
			/// </summary>
			public AppError()
				: base()
			{
				// Application errors show only an OK button; Asterisk and Information share the
				// same icon value.
				MessageBoxButtons = MessageBoxButtons.OK;
				MessageBoxIcon = MessageBoxIcon.Asterisk;
			}
		#endregion
	}
}
