/*
 * A dialog that edits an OutputFormatBitInfo: a choice between default and specified bit output,
 * plus the replacement strings for on and off bits. The constructor builds the controls, links the
 * two text boxes to the specify radio button through the base form's ControlMap, and sets their
 * codepage and length limit from the file type. SetDataToScreen copies the info object into the
 * controls, GetDataFromScreen copies them back, and CheckConsistency checks the stored values
 * after the base checks. SetDataToScreen dereferences the info object, so the property must be set
 * before it runs, and callers should read the property again afterwards because validation can
 * replace the instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Msg;
using GalleRex.Elvivia.FileConverter.Util;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
	/// <summary>
	/// OutputFormatBitForm の概要の説明です。
	/// </summary>
	public class OutputFormatBitForm : CustomForm
	{
		#region フィールド

			/// <summary>Designer</summary>
			private System.ComponentModel.IContainer components;

			/// <summary>bitGroupBox</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox bitGroupBox;

			/// <summary>bitOffTextBox</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox bitOffTextBox;

			/// <summary>bitOnTextBox</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox bitOnTextBox;

			/// <summary>bitOffLabel</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel bitOffLabel;

			/// <summary>bitOnLabel</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel bitOnLabel;

			/// <summary>bitSpecifyLabel</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomSupplementaryLabel bitSpecifyLabel;

			/// <summary>bitDefaultLabel</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomSupplementaryLabel bitDefaultLabel;

			/// <summary>bitSpecifyRadioButton</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton bitSpecifyRadioButton;

			/// <summary>bitDefaultRadioButton</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton bitDefaultRadioButton;

			/// <summary>cancelButton</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton cancelButton;

			/// <summary>okButton</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton okButton;

			/// <summary>headlineLabel</summary>
			private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel headlineLabel;

			/// <summary>出力ビットフォーマット</summary>
			private OutputFormatBitInfo _outputFormatBitInfo;
		#endregion

		#region メソッド

			#region 破棄

				/// <summary>
				/// 使用されているリソースに後処理を実行します。
				/// </summary>
				/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
				protected override void Dispose( bool disposing )
				{
					// The container also owns both text boxes, which InitializeComponent
					// constructs with it.
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					}
					base.Dispose( disposing );
				}
			#endregion

			#region Windows フォーム デザイナで生成されたコード
				/// <summary>
				/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
				/// コード エディタで変更しないでください。
				/// </summary>
				private void InitializeComponent()
				{
					components = new System.ComponentModel.Container();
					ComponentResourceManager resources = new ComponentResourceManager(typeof(OutputFormatBitForm));
					bitGroupBox = new CustomGroupBox();
					bitOffTextBox = new CustomCharDoubleStringTextBox(components);
					bitOnTextBox = new CustomCharDoubleStringTextBox(components);
					bitOffLabel = new CustomStaticLabel();
					bitOnLabel = new CustomStaticLabel();
					bitSpecifyLabel = new CustomSupplementaryLabel();
					bitDefaultLabel = new CustomSupplementaryLabel();
					bitSpecifyRadioButton = new CustomRadioButton();
					bitDefaultRadioButton = new CustomRadioButton();
					cancelButton = new CustomButton();
					okButton = new CustomButton();
					headlineLabel = new CustomStaticLabel();
					bitGroupBox.SuspendLayout();
					SuspendLayout();
					// 
					// bitGroupBox
					// 
					bitGroupBox.AccessibleDescription = null;
					bitGroupBox.AccessibleName = null;
					resources.ApplyResources(bitGroupBox, "bitGroupBox");
					bitGroupBox.BackgroundImage = null;
					bitGroupBox.Controls.Add(bitOffTextBox);
					bitGroupBox.Controls.Add(bitOnTextBox);
					bitGroupBox.Controls.Add(bitOffLabel);
					bitGroupBox.Controls.Add(bitOnLabel);
					bitGroupBox.Controls.Add(bitSpecifyLabel);
					bitGroupBox.Controls.Add(bitDefaultLabel);
					bitGroupBox.Controls.Add(bitSpecifyRadioButton);
					bitGroupBox.Controls.Add(bitDefaultRadioButton);
					bitGroupBox.Name = "bitGroupBox";
					bitGroupBox.TabStop = false;
					// 
					// bitOffTextBox
					// 
					bitOffTextBox.AccessibleDescription = null;
					bitOffTextBox.AccessibleName = null;
					resources.ApplyResources(bitOffTextBox, "bitOffTextBox");
					bitOffTextBox.BackgroundImage = null;
					bitOffTextBox.Codepage = 1200;
					bitOffTextBox.Name = "bitOffTextBox";
					bitOffTextBox.RequiredError = null;
					bitOffTextBox.StringValue = "";
					// 
					// bitOnTextBox
					// 
					bitOnTextBox.AccessibleDescription = null;
					bitOnTextBox.AccessibleName = null;
					resources.ApplyResources(bitOnTextBox, "bitOnTextBox");
					bitOnTextBox.BackgroundImage = null;
					bitOnTextBox.Codepage = 1200;
					bitOnTextBox.Name = "bitOnTextBox";
					bitOnTextBox.RequiredError = null;
					bitOnTextBox.StringValue = "";
					// 
					// bitOffLabel
					// 
					bitOffLabel.AccessibleDescription = null;
					bitOffLabel.AccessibleName = null;
					resources.ApplyResources(bitOffLabel, "bitOffLabel");
					bitOffLabel.Name = "bitOffLabel";
					// 
					// bitOnLabel
					// 
					bitOnLabel.AccessibleDescription = null;
					bitOnLabel.AccessibleName = null;
					resources.ApplyResources(bitOnLabel, "bitOnLabel");
					bitOnLabel.Name = "bitOnLabel";
					// 
					// bitSpecifyLabel
					// 
					bitSpecifyLabel.AccessibleDescription = null;
					bitSpecifyLabel.AccessibleName = null;
					resources.ApplyResources(bitSpecifyLabel, "bitSpecifyLabel");
					bitSpecifyLabel.ForeColor = Color.CadetBlue;
					bitSpecifyLabel.Name = "bitSpecifyLabel";
					// 
					// bitDefaultLabel
					// 
					bitDefaultLabel.AccessibleDescription = null;
					bitDefaultLabel.AccessibleName = null;
					resources.ApplyResources(bitDefaultLabel, "bitDefaultLabel");
					bitDefaultLabel.ForeColor = Color.CadetBlue;
					bitDefaultLabel.Name = "bitDefaultLabel";
					// 
					// bitSpecifyRadioButton
					// 
					bitSpecifyRadioButton.AccessibleDescription = null;
					bitSpecifyRadioButton.AccessibleName = null;
					resources.ApplyResources(bitSpecifyRadioButton, "bitSpecifyRadioButton");
					bitSpecifyRadioButton.BackgroundImage = null;
					bitSpecifyRadioButton.Name = "bitSpecifyRadioButton";
					bitSpecifyRadioButton.TabStop = true;
					bitSpecifyRadioButton.UseVisualStyleBackColor = true;
					bitSpecifyRadioButton.Value = false;
					// 
					// bitDefaultRadioButton
					// 
					bitDefaultRadioButton.AccessibleDescription = null;
					bitDefaultRadioButton.AccessibleName = null;
					resources.ApplyResources(bitDefaultRadioButton, "bitDefaultRadioButton");
					bitDefaultRadioButton.BackgroundImage = null;
					bitDefaultRadioButton.Name = "bitDefaultRadioButton";
					bitDefaultRadioButton.TabStop = true;
					bitDefaultRadioButton.UseVisualStyleBackColor = true;
					bitDefaultRadioButton.Value = false;
					// 
					// cancelButton
					// 
					cancelButton.AccessibleDescription = null;
					cancelButton.AccessibleName = null;
					resources.ApplyResources(cancelButton, "cancelButton");
					cancelButton.BackgroundImage = null;
					cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					cancelButton.Name = "cancelButton";
					cancelButton.UseVisualStyleBackColor = true;
					// 
					// okButton
					// 
					okButton.AccessibleDescription = null;
					okButton.AccessibleName = null;
					resources.ApplyResources(okButton, "okButton");
					okButton.BackgroundImage = null;
					okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
					okButton.Name = "okButton";
					okButton.UseVisualStyleBackColor = true;
					// 
					// headlineLabel
					// 
					headlineLabel.AccessibleDescription = null;
					headlineLabel.AccessibleName = null;
					resources.ApplyResources(headlineLabel, "headlineLabel");
					headlineLabel.Name = "headlineLabel";
					// 
					// OutputFormatBitForm
					// 
					AcceptButton = okButton;
					AccessibleDescription = null;
					AccessibleName = null;
					resources.ApplyResources(this, "$this");
					AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
					BackgroundImage = null;
					CancelButton = cancelButton;
					Controls.Add(headlineLabel);
					Controls.Add(cancelButton);
					Controls.Add(okButton);
					Controls.Add(bitGroupBox);
					FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
					Icon = null;
					Name = "OutputFormatBitForm";
					bitGroupBox.ResumeLayout(false);
					bitGroupBox.PerformLayout();
					ResumeLayout(false);
					PerformLayout();
				}
			#endregion
		#endregion

		#region プロパティ

			/// <summary>
			/// 出力ビットフォーマットの取得、設定を行います。
			/// </summary>
			/// <value>出力ビットフォーマット</value>
			public OutputFormatBitInfo OutputFormatBitInfo
			{
				// Returns the current field, which CheckConsistency may have swapped for a new
				// instance.
				get
				{
					return _outputFormatBitInfo;
				}
				set
				{
					_outputFormatBitInfo = value;
				}
			}
		#endregion

		#region メソッド

			#region OutputFormatBitForm

				/// <summary>
				/// OutputFormatBitForm クラスの新しいインスタンスを初期化します。
				/// </summary>
				/// <param name="fileType">ファイル出力時の変換フォーマット</param>
				public OutputFormatBitForm( ConvertFileType fileType )
				{
					//
					// Windows フォーム デザイナ サポートに必要です。
					//
					InitializeComponent();

					//
					// 初期化
					//
					Initialize();

					// ラジオボタンとテキストボックスのエリア連動を設定する

					// OUT=1 の上書き文字列テキストボックスのリスト
					Control[] bitOnTextBoxes = {
						bitOnTextBox, bitOffTextBox
					};
					// The specify button is the key and both text boxes are its linked list; the
					// default button gets no entry.
					ControlMap.Add( this.bitSpecifyRadioButton, new List<Control>( bitOnTextBoxes ) );

					// コードページ取得して対象テキストボックスに設定
					int codepage = ConvertInfoUtil.GetCodepageFromConvertFileType( fileType );
					// Both boxes use the same codepage, taken from the file type through
					// ConvertInfoUtil.
					this.bitOnTextBox.Codepage = codepage;
					this.bitOffTextBox.Codepage = codepage;

					// CSV limits each box to 16 characters; UNICODE and every other type allow 32.
					switch( fileType )
					{
						case ConvertFileType.UNICODE:
							this.bitOnTextBox.MaxLength = 32;
							this.bitOffTextBox.MaxLength = 32;
							break;
						case ConvertFileType.CSV:
							this.bitOnTextBox.MaxLength = 16;
							this.bitOffTextBox.MaxLength = 16;
							break;
						default:
							this.bitOnTextBox.MaxLength = 32;
							this.bitOffTextBox.MaxLength = 32;
							break;
					}
				}

			#endregion

			#region SetDataToScreen

				/// <summary>
				/// 画面に内部データ（出力ビットフォーマット）を設定します。
				/// </summary>
				protected override void SetDataToScreen()
				{
					//
					// 基底クラスのメソッドを呼び出す
					//
					base.SetDataToScreen();

					// 出力形式ビット設定
					this.bitDefaultRadioButton.Value = (_outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Default);
					// Written through Value, so a disabled button keeps the value in its backup. A
					// type that is neither Default nor Specify leaves both buttons off.
					this.bitSpecifyRadioButton.Value = (_outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Specify);

					// OUT=1 の上書き文字列テキストボックス
					this.bitOnTextBox.StringValue = _outputFormatBitInfo.BitOnText;
					// The texts are loaded even in default mode, so earlier entries survive
					// switching modes.
					this.bitOffTextBox.StringValue = _outputFormatBitInfo.BitOffText;
				}
			#endregion

			#region GetDataFromScreen

				/// <summary>
				/// 画面から内部データ（出力ビットフォーマット）を取得します。
				/// </summary>
				protected override void GetDataFromScreen()
				{
					//
					// 基底クラスのメソッドを呼び出す
					//
					base.GetDataFromScreen();

					// 出力形式ビット設定
					if (this.bitDefaultRadioButton.Value)
						this._outputFormatBitInfo.OutputFormatBitType = OutputFormatBitType.Default;
					// The two checks are independent: if both were true, Specify wins because it
					// is assigned last; if neither is true, the type stays unchanged.
					if (this.bitSpecifyRadioButton.Value)
						this._outputFormatBitInfo.OutputFormatBitType = OutputFormatBitType.Specify;

					// OUT=1 の上書き文字列テキストボックス
					this._outputFormatBitInfo.BitOnText = this.bitOnTextBox.StringValue;
					// The texts are saved whatever the mode, for the same reason they are loaded
					// unconditionally.
					this._outputFormatBitInfo.BitOffText = this.bitOffTextBox.StringValue;
				}
			#endregion

			#region CheckConsistency

				/// <summary>
				/// 指定した値に対する妥当性を検査します。
				/// </summary>
				/// <param name="isCanceled">処理をキャンセルしたかどうかを受け取る (処理終了時には画面値が破棄されるので待避する)</param>
				/// <returns>アプリケーション処理結果</returns>
				protected override AppResult CheckConsistency( ref bool isCanceled )
				{
					//
					// 基底クラスのメソッドを呼び出す
					//
					AppResult appResult = base.CheckConsistency( ref isCanceled );
					// A base error is returned unchanged before any local checks run.
					if( appResult.IsError )
					{
						return appResult;
					}

					// After a cancel, an empty result is returned and validation is skipped.
					if( isCanceled )
					{
						return new AppResult();
					}

					//
					// 検査
					//

					bool isBitCsvOnTextEnabled = AppUtil.IsBitCsvOnTextEnabled( _outputFormatBitInfo );

					// OUT=1 の上書き文字列
					if( isBitCsvOnTextEnabled )
					{
						// The on text is required only when AppUtil reports it as enabled for this
						// info object.
						bool isBitDefaultEmpty = AppUtil.IsTextEmpty( _outputFormatBitInfo.BitOnText );
						if( isBitDefaultEmpty )
						{
							// Focuses the empty box before the required-data error names the field
							// through the BitCsvOnText resource.
							bitOnTextBox.Select();
							return new AppResult( new DataRequiredError( Properties.Resources.BitCsvOnText ) );
						}
					}

					// The same required check is then applied to the off text.
					bool isBitCsvOffTextEnabled = AppUtil.IsBitCsvOffTextEnabled(_outputFormatBitInfo);

					// OUT=0 の上書き文字列
					if( isBitCsvOffTextEnabled )
					{
						bool isBitOffEmpty = AppUtil.IsTextEmpty( _outputFormatBitInfo.BitOffText );
						if( isBitOffEmpty )
						{
							bitOffTextBox.Select();
							return new AppResult( new DataRequiredError( Properties.Resources.BitCsvOffText ) );
						}
					}

					// OUT=1 と OUT=0 の上書き文字列が同じかどうか
					if( isBitCsvOnTextEnabled )
					{
						// This point is reached only when every enabled text is non-empty, so
						// identical on and off strings are refused without moving focus.
						if (isBitCsvOffTextEnabled && _outputFormatBitInfo.BitOnText == _outputFormatBitInfo.BitOffText)
						{
							return new AppResult(new OutputFormatBitOnOffTextError());
						}
					}

					// デフォルトと同じ値を指定した場合はデフォルト相当の値に設定する
					if (_outputFormatBitInfo.OutputFormatBitType == OutputFormatBitType.Specify &&
						_outputFormatBitInfo.BitOnText == "1" && _outputFormatBitInfo.BitOffText == "0")
					{
						// Specify with the texts "1" and "0" is replaced by a fresh
						// OutputFormatBitInfo, treated as the default equivalent.
						_outputFormatBitInfo = new OutputFormatBitInfo();
					}

					// An empty result means validation passed.
					return new AppResult();
				}
			#endregion

		#endregion
	}
}
