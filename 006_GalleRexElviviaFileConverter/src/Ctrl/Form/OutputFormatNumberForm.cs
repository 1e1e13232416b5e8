/*
 * Shows a modal dialog for choosing how numbers are written out: decimal, exponential or
 * hexadecimal, plus a digit count. The caller sets DataType and OutputFormatNumberInfo before the
 * dialog is shown. SetDataToScreen copies that info into the radio buttons and the digit box.
 * GetDataFromScreen writes the user's choices back into the same OutputFormatNumberInfo instance,
 * so the caller reads the result from the object it passed in. DataType only decides whether the
 * hexadecimal button is enabled. The digit box is shared by the decimal and exponential choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Info;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
    /// <summary>
    /// <para>[APP TITLE] CSV変換(ロギングデータファイル)
    /// [FUNCTION] データロギング測定データファイルの数値の出力書式を設定するクラスです。
    /// [INHERITANCE] System.Windows.Forms.Form
    /// [MARK] -</para>
    /// </summary>
    public class OutputFormatNumberForm : CustomForm
    {
        // 数値の出力書式を設定する時、利用するデータの型。
        // 出力する値が16進数であるかを判断するのに利用する。
        private DataType _dataType;

        // 数値の出力書式をユーザーが選択した時、その入力値を保持する。
        private OutputFormatNumberInfo _outputFormatNumberInfo;

        /// <summary>
        /// <para>コンストラクタ</para>
        /// </summary>
        public OutputFormatNumberForm()
        {
            // InitializeComponent must run first, because the ControlMap entries and the Min and
            // Max limits below use controls that it creates.
            InitializeComponent();
            Initialize();

            // 数値の出力書式フォームの数値桁数テキストボックスの入力する場合、
            // 数値の出力書式フォームの小数表示ラジオボタン、または指数表示ラジオボタンをチェックを入れる。
            ControlMap.Add(numberDecimalRadioButton, new List<Control>(new Control[] { numberDigitTextBox }));
            // Decimal and exponential map to the same digit box, and hexadecimal gets no entry, so
            // the digit count is tied only to those two choices.
            ControlMap.Add(numberExponentialRadioButton, new List<Control>(new Control[] { numberDigitTextBox }));

            // 数値の出力書式フォームの数値桁数テキストボックスで有効な値の範囲を設定する。
            numberDigitTextBox.Min = 0;
            // These limits match the 0 and 14 that InitializeComponent already set on the same
            // box.
            numberDigitTextBox.Max = 14;
        }

        #region Property

        /// <summary>
        /// 数値の出力書式を設定する時、利用するデータの型。
        /// 出力する値が16進数であるかを判断するのに利用する。
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
            // Only read in SetDataToScreen, to enable or disable the hexadecimal choice.
            set { _dataType = value; }
        }

        /// <summary>
        /// 数値の出力書式を設定する。
        /// 既定値を設定する時にも利用して、ユーザーが入力した値はこのプロパティを通して取得する。
        /// </summary>
        public OutputFormatNumberInfo OutputFormatNumberInfo
        {
            get { return _outputFormatNumberInfo; }
            // The form edits this instance in place and keeps no copy, so it must be non-null
            // before the screen is filled or read, or a NullReferenceException is thrown.
            set { _outputFormatNumberInfo = value; }
        }

        #endregion

        #region Methods

        #region Methods of Protected
        /// <summary>
        /// 数値の出力書式を設定するフォームにプロパティで渡された情報を通して画面を構築する。
        /// </summary>
        protected override void SetDataToScreen()
        {
            base.SetDataToScreen();

            // Each button is set to whether the stored type matches it, so at most one is checked;
            // a type outside these three leaves all of them unchecked.
            numberDecimalRadioButton.Value = _outputFormatNumberInfo.OutputFormatNumberType ==
                                                    OutputFormatNumberType.Decimal;

            numberExponentialRadioButton.Value = _outputFormatNumberInfo.OutputFormatNumberType ==
                                                    OutputFormatNumberType.Exponential;
            numberHexadecimalRadioButton.Value = _outputFormatNumberInfo.OutputFormatNumberType ==
                                                    OutputFormatNumberType.Hexadecimal;

            // The digit count is loaded whatever type is selected, including hexadecimal.
            numberDigitTextBox.Value = _outputFormatNumberInfo.NumberDigit;

            // 値の初期化後に処理する。
            // ここでラジオボタンを Enabled=false にすると値が Value=true のまま失われる。
            numberHexadecimalRadioButton.Enabled = AppUtil.IsHexadecimalRadioButtonEnabled(_dataType);
        }

        /// <summary>
        /// 数値の出力書式を設定するフォームのコントロールの値を取得して、様式を返す。
        /// </summary>
        protected override void GetDataFromScreen()
        {
            base.GetDataFromScreen();

            // These are separate ifs rather than else-if, so if more than one button reported
            // true, the last one checked, hexadecimal, would win. If none is true, the previous
            // type is kept.
            if (numberDecimalRadioButton.Value)
            {
                _outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Decimal;
            }
            if (numberExponentialRadioButton.Value)
            {
                _outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Exponential;
            }
            if (numberHexadecimalRadioButton.Value)
            {
                _outputFormatNumberInfo.OutputFormatNumberType = OutputFormatNumberType.Hexadecimal;
            }

            // The digit count is written back even when hexadecimal is chosen.
            _outputFormatNumberInfo.NumberDigit = numberDigitTextBox.Value;
        }
        #endregion

        #region Methods of Dispose

        /// <summary>
        /// 使用中のリソースを解放する。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースを破棄する場合は true。
        /// それ以外の場合は false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // 指定されたオブジェクトにリソースを破棄するように指示する。
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // 指定されたオブジェクトにリソースを破棄するように指示する。
            base.Dispose(disposing);
        }

        #endregion

        #region Initialize Component

        /// <summary>
        /// デザイナ サポートに必要なメソッド。
        /// コード エディタを使用してこのメソッドを変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OutputFormatNumberForm));
            this.numberGroupBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox();
            this.numberDigitRangeLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.numberDigitTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomIntegerTextBox();
            this.numberDigitLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.numberHexadecimalRadioButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton();
            this.numberExponentialRadioButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton();
            this.numberDecimalRadioButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton();
            this.headlineLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.cancelButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton();
            this.okButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton();
            this.numberGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // numberGroupBox
            // 
            this.numberGroupBox.AccessibleDescription = null;
            this.numberGroupBox.AccessibleName = null;
            resources.ApplyResources(this.numberGroupBox, "numberGroupBox");
            this.numberGroupBox.BackgroundImage = null;
            this.numberGroupBox.Controls.Add(this.numberDigitRangeLabel);
            this.numberGroupBox.Controls.Add(this.numberDigitTextBox);
            this.numberGroupBox.Controls.Add(this.numberDigitLabel);
            this.numberGroupBox.Controls.Add(this.numberHexadecimalRadioButton);
            this.numberGroupBox.Controls.Add(this.numberExponentialRadioButton);
            this.numberGroupBox.Controls.Add(this.numberDecimalRadioButton);
            this.numberGroupBox.Name = "numberGroupBox";
            this.numberGroupBox.TabStop = false;
            // 
            // numberDigitRangeLabel
            // 
            this.numberDigitRangeLabel.AccessibleDescription = null;
            this.numberDigitRangeLabel.AccessibleName = null;
            resources.ApplyResources(this.numberDigitRangeLabel, "numberDigitRangeLabel");
            this.numberDigitRangeLabel.Name = "numberDigitRangeLabel";
            // 
            // numberDigitTextBox
            // 
            this.numberDigitTextBox.AccessibleDescription = null;
            this.numberDigitTextBox.AccessibleName = null;
            resources.ApplyResources(this.numberDigitTextBox, "numberDigitTextBox");
            this.numberDigitTextBox.BackgroundImage = null;
            this.numberDigitTextBox.Max = 14;
            this.numberDigitTextBox.Min = 0;
            this.numberDigitTextBox.Name = "numberDigitTextBox";
            this.numberDigitTextBox.NumberType = GalleRex.Elvivia.FileConverter.App.NumberType.Dec;
            this.numberDigitTextBox.RequiredError = null;
            this.numberDigitTextBox.StringValue = "0";
            this.numberDigitTextBox.Value = 0;
            // 
            // numberDigitLabel
            // 
            this.numberDigitLabel.AccessibleDescription = null;
            this.numberDigitLabel.AccessibleName = null;
            resources.ApplyResources(this.numberDigitLabel, "numberDigitLabel");
            this.numberDigitLabel.Name = "numberDigitLabel";
            // 
            // numberHexadecimalRadioButton
            // 
            this.numberHexadecimalRadioButton.AccessibleDescription = null;
            this.numberHexadecimalRadioButton.AccessibleName = null;
            resources.ApplyResources(this.numberHexadecimalRadioButton, "numberHexadecimalRadioButton");
            this.numberHexadecimalRadioButton.BackgroundImage = null;
            this.numberHexadecimalRadioButton.Name = "numberHexadecimalRadioButton";
            this.numberHexadecimalRadioButton.TabStop = true;
            this.numberHexadecimalRadioButton.UseVisualStyleBackColor = true;
            this.numberHexadecimalRadioButton.Value = false;
            // 
            // numberExponentialRadioButton
            // 
            this.numberExponentialRadioButton.AccessibleDescription = null;
            this.numberExponentialRadioButton.AccessibleName = null;
            resources.ApplyResources(this.numberExponentialRadioButton, "numberExponentialRadioButton");
            this.numberExponentialRadioButton.BackgroundImage = null;
            this.numberExponentialRadioButton.Name = "numberExponentialRadioButton";
            this.numberExponentialRadioButton.TabStop = true;
            this.numberExponentialRadioButton.UseVisualStyleBackColor = true;
            this.numberExponentialRadioButton.Value = false;
            // 
            // numberDecimalRadioButton
            // 
            this.numberDecimalRadioButton.AccessibleDescription = null;
            this.numberDecimalRadioButton.AccessibleName = null;
            resources.ApplyResources(this.numberDecimalRadioButton, "numberDecimalRadioButton");
            this.numberDecimalRadioButton.BackgroundImage = null;
            this.numberDecimalRadioButton.Name = "numberDecimalRadioButton";
            this.numberDecimalRadioButton.TabStop = true;
            this.numberDecimalRadioButton.UseVisualStyleBackColor = true;
            this.numberDecimalRadioButton.Value = false;
            // 
            // headlineLabel
            // 
            this.headlineLabel.AccessibleDescription = null;
            this.headlineLabel.AccessibleName = null;
            resources.ApplyResources(this.headlineLabel, "headlineLabel");
            this.headlineLabel.Name = "headlineLabel";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackgroundImage = null;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // OutputFormatNumberForm
            // 
            this.AcceptButton = this.okButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.headlineLabel);
            this.Controls.Add(this.numberGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "OutputFormatNumberForm";
            this.numberGroupBox.ResumeLayout(false);
            this.numberGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        #region Declaration of Control

        /// <summary>
        /// The group box holds the three radio buttons and the digit controls; all of these fields
        /// are created in InitializeComponent.
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox numberGroupBox;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel numberDigitRangeLabel;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomIntegerTextBox numberDigitTextBox;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel numberDigitLabel;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton numberHexadecimalRadioButton;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton numberExponentialRadioButton;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomRadioButton numberDecimalRadioButton;

        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel headlineLabel;
        /// <summary>
        /// Registered as the form's CancelButton, so Esc closes the dialog with
        /// DialogResult.Cancel.
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton cancelButton;
        /// <summary>
        /// Registered as AcceptButton with DialogResult.OK, so Enter or a click closes the dialog
        /// with OK.
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton okButton;

        #endregion

        #region Declaration of Variable

        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
