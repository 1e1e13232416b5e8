/*
 * Text box for file paths that refuses wildcard, quote, angle-bracket and pipe characters and can
 * fit a name plus a given extension within MaxLength. CheckKey screens typed characters, while
 * Normalize trims the text, strips the extension through ConvertUtil and shortens the base name
 * from its end until the inherited GetTextLength of name plus extension fits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Util;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom {
	/// <summary>
	/// ファイルパスを扱うテキストボックスです。
	/// </summary>
	public class CustomFilePathTextBox : CustomCharDoubleStringTextBox {
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager( typeof( CustomFilePathTextBox ) );
			this.SuspendLayout();
			resources.ApplyResources( this, "$this" );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public CustomFilePathTextBox() {
			InitializeComponent();
		}

		/// <summary>
		/// 入力可能な文字かどうかを確認します。
		/// </summary>
		/// <param name="charList">対象の文字リスト</param>
		/// <returns>アプリケーション処理の実行可否情報</returns>
		public override AppResult CheckKey( List<char> charList ) {
			// Returns an error result at the first rejected character, so an empty list passes.
			foreach ( var c in charList ) {
				switch ( c.ToString() ) {
					case "*":
					case "?":
					case "\"":
					case "<":
					case ">":
					case "|":
						return new AppResult( new AppError() );
				}
			}

			return new AppResult();
		}

		/// <summary>
		/// 指定された拡張子をテキストに設定できるように正規化します。
		/// </summary>
		/// <param name="text">対象のテキスト</param>
		/// <param name="extensionText">拡張子のテキスト</param>
		/// <returns>正規化後のテキスト</returns>
		public string Normalize( string text, string extensionText ) {
			var fileName = text.Trim();
			if ( !string.IsNullOrEmpty( fileName ) ) {
				// 拡張子を削除したファイル名を取得する
				string removedExtentionText = ConvertUtil.GetRemovedExtentionText( fileName, extensionText );
				string truncatedText = string.Empty;
				int count = removedExtentionText.Length;
				// Tries every prefix, longest first: with base "report" and extension ".csv",
				// candidates run "report.csv", "repor.csv" and so on down to ".csv".
				for ( int i = count ; i >= 0 ; i-- ) {
					truncatedText = removedExtentionText.Substring( 0, i ) + extensionText;
					int length = GetTextLength( truncatedText );
					if ( length <= this.MaxLength ) {
						return truncatedText;
					}
				}
			}

			// Reached for blank input, which comes back empty, or when even the bare extension
			// exceeds MaxLength, which returns the trimmed text unchanged.
			return fileName;
		}
	}
}
