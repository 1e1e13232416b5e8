using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Ctrl
{
	/// <summary>
	/// コンボボックスアイテムを表すクラス
	/// </summary>
	public class CtrlComboBoxItem
	{
		/// <summary>クラスコード</summary>
		private const ushort CLASS_CODE	= 0x0101;

		#region フィールド

			/// <summary>値</summary>
			private int _value;

			/// <summary>テキスト</summary>
			private string _text;
		#endregion

		#region メソッド

			#region コンストラクタ

				/// <summary>
				/// CtrlComboBoxItem クラスの新しいインスタンスを初期化します。
				/// </summary>
				/// <param name="value">値</param>
				/// <param name="text">表示文字列</param>
				public CtrlComboBoxItem( int value, string text )
				{
					// 値
					this._value = value;

					// テキスト
					this._text = text;
				}
			#endregion
		#endregion

		#region プロパティ

			/// <summary>
			/// 値を取得する
			/// </summary>
			public int Value
			{
				get
				{
					// The value is what identifies the item; the text is only for display.
					return this._value;
				}
			}
		#endregion
		
        #region メソッド

			/// <summary>
			/// 表示内容を取得、設定する。
			/// </summary>
			protected string Text
			{
				get
				{
					return this._text;
				}
				set
				{
					this._text = value;
				}
			}

			/// <summary>
			/// このインスタンスを表す文字列を返す。
			/// </summary>
			/// <returns>このインスタンスを表す文字列</returns>
			public override string ToString()
			{
				// A combo box shows an item through ToString, so this text is what the user sees.
				return _text;
			}
		#endregion
	}
}
