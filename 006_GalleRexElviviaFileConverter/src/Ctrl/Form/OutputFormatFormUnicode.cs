/*
 * Edits one OutputFormatInfo through a dialog: the date column name and format, the trigger name
 * and its rise, fall and match strings, and one output format for each data type, shown in a grid.
 * The constructor fixes code page, length limits and grid layout from the ConvertFileType.
 * SetDataToScreen fills the controls from _formatInfo and calls RedrawGrid, and GetDataFromScreen
 * and CheckConsistency read the text fields back and check them. A grid row opens a bit or number
 * sub-dialog on a clone and stores the result only on OK. Copy and paste move format-column texts
 * through the clipboard, parsing each pasted text before storing it; FormatInfo must be set before
 * any of these run.
 */
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Msg;
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
    /// <summary>
    /// OutputFormatFormUnicode 画面クラス。
    /// </summary>
    public class OutputFormatFormUnicode : CustomForm
    {
        /// <summary>グリッドの見出しタイトル行。</summary>
        private const int GridHeaderRow = 0;
        /// <summary>グリッドのBIT行。</summary>
        private const int GridBitRow = 1;
        /// <summary>グリッドのShort行。</summary>
        private const int GridShortRow = 2;
        /// <summary>グリッドのLong行。</summary>
        private const int GridLongRow = 3;
        /// <summary>グリッドのUShort行。</summary>
        private const int GridUShortRow = 4;
        /// <summary>グリッドのULong行。</summary>
        private const int GridULongRow = 5;
        /// <summary>グリッドのFloat行。</summary>
        private const int GridFloatRow = 6;
        /// <summary>グリッドのDouble行。</summary>
        private const int GridDoubleRow = 7;
        /// <summary>グリッドのBcd16行。</summary>
        private const int GridBcd16Row = 8;
        /// <summary>グリッドのBcd32行。</summary>
        private const int GridBcd32Row = 9;
        /// <summary>グリッドの最大行。</summary>
        private const int GridMaxRow = 9;

        /// <summary>グリッドの見出し列。</summary>
        private const int GridHeaderCol = 0;
        /// <summary>グリッドの形式列。</summary>
        private const int GridFormatCol = 1;
        /// <summary>グリッドのボタン列。</summary>
        private const int GridButtonCol = 2;

        /// <summary>グリッドのボタン列幅。</summary>
        private const int GridButtonColWidth = 18;

        /// <summary>
        ///  このフォームが使用している、必要なデザイナ変数の値。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 見出しラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel headlineLabel;
        /// <summary>
        /// 閉じるボタン。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton cancelButton;
        /// <summary>
        /// OKボタン。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton okButton;
        /// <summary>
        /// 日付列グループボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox dateColumnGroupBox;
        /// <summary>
        /// トリガー情報列グループボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox triggerInformationColumnGroupBox;
        /// <summary>
        /// トリガー名テキストボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharStringTextBox triggerNameTextBox;
        /// <summary>
        /// トリガー名ラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel triggerNameLabel;
        /// <summary>
        /// 日付テキストボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomDateNameTextBox dateNameTextBox;
        /// <summary>
        /// 日付ラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel dateNameLabel;
        /// <summary>
        /// 例テキストボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomTextBox dateExampleTextBox;
        /// <summary>
        /// 形式テキストボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomDateFormatTextBox dateFormatTextBox;
        /// <summary>
        /// 例ラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel dateExampleLabel;
        /// <summary>
        /// 形式ラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel dateFormatLabel;
        /// <summary>
        /// データ列グループボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox dataColumnGroupBox;
        /// <summary>
        /// 出力形式グリッド。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomEditableFlexGrid outputFormatGrid;
        /// <summary>
        /// ビット初期ラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomSupplementaryLabel bitDefaultLabel;
        /// <summary>
        /// 標準に戻すボタン。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton defaultButton;
        /// <summary>
        /// コンテキストメニューストリップ。
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// 設定のコピーメニューアイテム。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contextMenuCopySetting;
        /// <summary>
        /// 設定の貼付メニューアイテム。
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contextMenuPasteSetting;
        /// <summary>
        /// Trigger一致GroupBox。
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// トリガー一致に設定してください。ラベル。
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// トリガー一致ラベル。
        /// </summary>
        private System.Windows.Forms.Label triggerMatchLabel;
        /// <summary>
        /// トリガー一致入力ボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox triggerMatchTextBox;
        /// <summary>
        /// トリガー変化GroupBox。
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// 変化なしトリガー名に設定してください。ラベル。
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// 立下りラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel triggerFallLabel;
        /// <summary>
        /// 立下り入力ボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox triggerFallTextBox;
        /// <summary>
        /// 立上りラベル。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel triggerRiseLabel;
        /// <summary>
        /// 立上り入力ボックス。
        /// </summary>
        private GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox triggerRiseTextBox;

        /// <summary>
        /// 出力形式情報。
        /// </summary>
        private OutputFormatInfo _formatInfo = null;

        /// <summary>
        /// グリッドがロック中かを示す値。
        /// </summary>
        private bool isGridLocked = false;

        /// <summary>
        /// 変換先ファイルタイプ。
        /// </summary>
        private ConvertFileType _convertFileType;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls it does not own are left
            // to the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputFormatFormUnicode));
            this.headlineLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.cancelButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton();
            this.okButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton();
            this.dateColumnGroupBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox();
            this.dateNameTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomDateNameTextBox(this.components);
            this.dateNameLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.dateExampleTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomTextBox();
            this.dateFormatTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomDateFormatTextBox(this.components);
            this.dateExampleLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.dateFormatLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.triggerInformationColumnGroupBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.triggerMatchTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.triggerMatchLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.triggerFallLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.triggerFallTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox(this.components);
            this.triggerRiseLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.triggerRiseTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharDoubleStringTextBox(this.components);
            this.triggerNameTextBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomCharStringTextBox(this.components);
            this.triggerNameLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomStaticLabel();
            this.dataColumnGroupBox = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomGroupBox();
            this.bitDefaultLabel = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomSupplementaryLabel();
            this.outputFormatGrid = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomEditableFlexGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuCopySetting = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuPasteSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultButton = new GalleRex.Elvivia.FileConverter.Ctrl.Custom.CustomButton();
            this.dateColumnGroupBox.SuspendLayout();
            this.triggerInformationColumnGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.dataColumnGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputFormatGrid)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // headlineLabel
            // 
            resources.ApplyResources(this.headlineLabel, "headlineLabel");
            this.headlineLabel.Name = "headlineLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // dateColumnGroupBox
            // 
            this.dateColumnGroupBox.Controls.Add(this.dateNameTextBox);
            this.dateColumnGroupBox.Controls.Add(this.dateNameLabel);
            this.dateColumnGroupBox.Controls.Add(this.dateExampleTextBox);
            this.dateColumnGroupBox.Controls.Add(this.dateFormatTextBox);
            this.dateColumnGroupBox.Controls.Add(this.dateExampleLabel);
            this.dateColumnGroupBox.Controls.Add(this.dateFormatLabel);
            resources.ApplyResources(this.dateColumnGroupBox, "dateColumnGroupBox");
            this.dateColumnGroupBox.Name = "dateColumnGroupBox";
            this.dateColumnGroupBox.TabStop = false;
            // 
            // dateNameTextBox
            // 
            resources.ApplyResources(this.dateNameTextBox, "dateNameTextBox");
            this.dateNameTextBox.Name = "dateNameTextBox";
            this.dateNameTextBox.RequiredError = null;
            this.dateNameTextBox.StringValue = "";
            this.dateNameTextBox.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // dateNameLabel
            // 
            resources.ApplyResources(this.dateNameLabel, "dateNameLabel");
            this.dateNameLabel.Name = "dateNameLabel";
            // 
            // dateExampleTextBox
            // 
            resources.ApplyResources(this.dateExampleTextBox, "dateExampleTextBox");
            this.dateExampleTextBox.Name = "dateExampleTextBox";
            this.dateExampleTextBox.ReadOnly = true;
            this.dateExampleTextBox.RequiredError = null;
            this.dateExampleTextBox.StringValue = "";
            this.dateExampleTextBox.TabStop = false;
            // 
            // dateFormatTextBox
            // 
            resources.ApplyResources(this.dateFormatTextBox, "dateFormatTextBox");
            this.dateFormatTextBox.Name = "dateFormatTextBox";
            this.dateFormatTextBox.RequiredError = null;
            this.dateFormatTextBox.StringValue = "";
            this.dateFormatTextBox.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // dateExampleLabel
            // 
            resources.ApplyResources(this.dateExampleLabel, "dateExampleLabel");
            this.dateExampleLabel.Name = "dateExampleLabel";
            // 
            // dateFormatLabel
            // 
            resources.ApplyResources(this.dateFormatLabel, "dateFormatLabel");
            this.dateFormatLabel.Name = "dateFormatLabel";
            // 
            // triggerInformationColumnGroupBox
            // 
            this.triggerInformationColumnGroupBox.Controls.Add(this.groupBox2);
            this.triggerInformationColumnGroupBox.Controls.Add(this.groupBox1);
            this.triggerInformationColumnGroupBox.Controls.Add(this.triggerNameTextBox);
            this.triggerInformationColumnGroupBox.Controls.Add(this.triggerNameLabel);
            resources.ApplyResources(this.triggerInformationColumnGroupBox, "triggerInformationColumnGroupBox");
            this.triggerInformationColumnGroupBox.Name = "triggerInformationColumnGroupBox";
            this.triggerInformationColumnGroupBox.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.triggerMatchTextBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.triggerMatchLabel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // triggerMatchTextBox
            // 
            this.triggerMatchTextBox.Codepage = 1200;
            resources.ApplyResources(this.triggerMatchTextBox, "triggerMatchTextBox");
            this.triggerMatchTextBox.Name = "triggerMatchTextBox";
            this.triggerMatchTextBox.RequiredError = null;
            this.triggerMatchTextBox.StringValue = "";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.CadetBlue;
            this.label3.Name = "label3";
            // 
            // triggerMatchLabel
            // 
            resources.ApplyResources(this.triggerMatchLabel, "triggerMatchLabel");
            this.triggerMatchLabel.Name = "triggerMatchLabel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.triggerFallLabel);
            this.groupBox1.Controls.Add(this.triggerFallTextBox);
            this.groupBox1.Controls.Add(this.triggerRiseLabel);
            this.groupBox1.Controls.Add(this.triggerRiseTextBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.CadetBlue;
            this.label1.Name = "label1";
            // 
            // triggerFallLabel
            // 
            resources.ApplyResources(this.triggerFallLabel, "triggerFallLabel");
            this.triggerFallLabel.Name = "triggerFallLabel";
            // 
            // triggerFallTextBox
            // 
            this.triggerFallTextBox.Codepage = 1200;
            resources.ApplyResources(this.triggerFallTextBox, "triggerFallTextBox");
            this.triggerFallTextBox.Name = "triggerFallTextBox";
            this.triggerFallTextBox.RequiredError = null;
            this.triggerFallTextBox.StringValue = "";
            this.triggerFallTextBox.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // triggerRiseLabel
            // 
            resources.ApplyResources(this.triggerRiseLabel, "triggerRiseLabel");
            this.triggerRiseLabel.Name = "triggerRiseLabel";
            // 
            // triggerRiseTextBox
            // 
            this.triggerRiseTextBox.Codepage = 1200;
            resources.ApplyResources(this.triggerRiseTextBox, "triggerRiseTextBox");
            this.triggerRiseTextBox.Name = "triggerRiseTextBox";
            this.triggerRiseTextBox.RequiredError = null;
            this.triggerRiseTextBox.StringValue = "";
            this.triggerRiseTextBox.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // triggerNameTextBox
            // 
            resources.ApplyResources(this.triggerNameTextBox, "triggerNameTextBox");
            this.triggerNameTextBox.Name = "triggerNameTextBox";
            this.triggerNameTextBox.RequiredError = null;
            this.triggerNameTextBox.StringValue = "";
            this.triggerNameTextBox.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // triggerNameLabel
            // 
            resources.ApplyResources(this.triggerNameLabel, "triggerNameLabel");
            this.triggerNameLabel.Name = "triggerNameLabel";
            // 
            // dataColumnGroupBox
            // 
            this.dataColumnGroupBox.Controls.Add(this.bitDefaultLabel);
            this.dataColumnGroupBox.Controls.Add(this.outputFormatGrid);
            resources.ApplyResources(this.dataColumnGroupBox, "dataColumnGroupBox");
            this.dataColumnGroupBox.Name = "dataColumnGroupBox";
            this.dataColumnGroupBox.TabStop = false;
            // 
            // bitDefaultLabel
            // 
            resources.ApplyResources(this.bitDefaultLabel, "bitDefaultLabel");
            this.bitDefaultLabel.ForeColor = System.Drawing.Color.CadetBlue;
            this.bitDefaultLabel.Name = "bitDefaultLabel";
            // 
            // outputFormatGrid
            // 
            this.outputFormatGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.outputFormatGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.outputFormatGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.outputFormatGrid, "outputFormatGrid");
            this.outputFormatGrid.ContextMenuStrip = this.contextMenuStrip;
            this.outputFormatGrid.ExtendLastCol = true;
            this.outputFormatGrid.Name = "outputFormatGrid";
            this.outputFormatGrid.Rows.Count = 10;
            this.outputFormatGrid.Rows.DefaultSize = 20;
            this.outputFormatGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.outputFormatGrid.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowScrollLimitsBorder;
            this.outputFormatGrid.SelectedRowList = ((System.Collections.Generic.List<int>)(resources.GetObject("outputFormatGrid.SelectedRowList")));
            this.outputFormatGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.CellButtons;
            this.outputFormatGrid.StyleInfo = resources.GetString("outputFormatGrid.StyleInfo");
            this.outputFormatGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.outputFormatGrid_MouseClick);
            this.outputFormatGrid.ChangeEdit += new System.EventHandler(this.DataChanged);
            this.outputFormatGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outputFormatGrid_KeyDown);
            this.outputFormatGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.outputFormatGrid_CellButtonClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuCopySetting,
            this.contextMenuPasteSetting});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // contextMenuCopySetting
            // 
            resources.ApplyResources(this.contextMenuCopySetting, "contextMenuCopySetting");
            this.contextMenuCopySetting.Name = "contextMenuCopySetting";
            this.contextMenuCopySetting.Click += new System.EventHandler(this.contextMenuCopySetting_Click);
            // 
            // contextMenuPasteSetting
            // 
            resources.ApplyResources(this.contextMenuPasteSetting, "contextMenuPasteSetting");
            this.contextMenuPasteSetting.Name = "contextMenuPasteSetting";
            this.contextMenuPasteSetting.Click += new System.EventHandler(this.contextMenuPasteSetting_Click);
            // 
            // defaultButton
            // 
            resources.ApplyResources(this.defaultButton, "defaultButton");
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // OutputFormatFormUnicode
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.dataColumnGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dateColumnGroupBox);
            this.Controls.Add(this.triggerInformationColumnGroupBox);
            this.Controls.Add(this.headlineLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OutputFormatFormUnicode";
            this.dateColumnGroupBox.ResumeLayout(false);
            this.dateColumnGroupBox.PerformLayout();
            this.triggerInformationColumnGroupBox.ResumeLayout(false);
            this.triggerInformationColumnGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.dataColumnGroupBox.ResumeLayout(false);
            this.dataColumnGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputFormatGrid)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>文字コード。</summary>
        private int _codepage = Encoding.Unicode.CodePage;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="fileType">ファイルタイプ</param>
        public OutputFormatFormUnicode(ConvertFileType fileType)
        {
            // InitializeComponent must run first, because every later statement in the constructor
            // writes to controls it creates.
            InitializeComponent();
            Initialize();

            // The file type is kept for the sub-dialogs and for choosing the paste error type, and
            // the code page derived from it replaces the field's Encoding.Unicode default.
            _convertFileType = fileType;
            _codepage = ConvertInfoUtil.GetCodepageFromConvertFileType(fileType);

            // ファイルタイプ毎に使用文字コードを設定
            this.triggerRiseTextBox.Codepage = this._codepage;
            // The three trigger boxes receive the code page chosen for the file type, which
            // replaces the value set on them in InitializeComponent.
            this.triggerFallTextBox.Codepage = this._codepage;
            this.triggerMatchTextBox.Codepage = this._codepage;

            //--------------------------------
            // 初期値を設定する。
            // ファイルタイプ毎に使用文字コードを設定。
            //--------------------------------
            switch (fileType)
            {
                // Unicode output allows 64 characters for rise and fall and 512 for match.
                case ConvertFileType.UNICODE:
                    this.Text = Resources.UnicodeOutputFormatText;
                    this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.UnicodeOutputFormatText;
                    this.triggerRiseTextBox.MaxLength = 64;
                    this.triggerFallTextBox.MaxLength = 64;
                    this.triggerMatchTextBox.MaxLength = 512;
                    break;
                // CSV output halves every trigger limit, to 32 for rise and fall and 256 for
                // match, and uses the CSV title for the form and the grid header.
                case ConvertFileType.CSV:
                    this.Text = Resources.CsvOutputFormatText;
                    this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.CsvOutputFormatText;
                    this.triggerRiseTextBox.MaxLength = 32;
                    this.triggerFallTextBox.MaxLength = 32;
                    this.triggerMatchTextBox.MaxLength = 256;
                    break;
                // Any other file type takes the Unicode title and the 64-character rise and fall
                // limits, but keeps the smaller 256-character match limit.
                default:
                    this.Text = Resources.UnicodeOutputFormatText;
                    this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.UnicodeOutputFormatText;
                    this.triggerRiseTextBox.MaxLength = 64;
                    this.triggerFallTextBox.MaxLength = 64;
                    this.triggerMatchTextBox.MaxLength = 256;
                    break;
            }

            // The date and trigger-name boxes turn the IME off, while the three trigger value
            // boxes leave IME handling alone so they can take any text allowed by the code page.
            this.dateNameTextBox.ImeMode = ImeMode.Disable;
            this.dateFormatTextBox.ImeMode = ImeMode.Disable;
            this.dateExampleTextBox.ImeMode = ImeMode.Disable;
            this.triggerNameTextBox.ImeMode = ImeMode.Disable;
            this.triggerRiseTextBox.ImeMode = ImeMode.NoControl;
            this.triggerFallTextBox.ImeMode = ImeMode.NoControl;
            this.triggerMatchTextBox.ImeMode = ImeMode.NoControl;
            // These three limits hold for every file type, unlike the trigger value limits set in
            // the switch above.
            this.dateNameTextBox.MaxLength = 32;
            this.dateFormatTextBox.MaxLength = 32;
            this.triggerNameTextBox.MaxLength = 32;

            //フォーマット設定テキスト取得
            outputFormatGrid[GridHeaderRow, GridHeaderCol] = Resources.BinaryOutputFormatText;
            // Each data-type row gets its caption in the header column; the row order here must
            // match the order of the array in GetDataType.
            outputFormatGrid[GridBitRow, GridHeaderCol] = Resources.DataTypeBitText;
            outputFormatGrid[GridShortRow, GridHeaderCol] = Resources.DataTypeShortText;
            outputFormatGrid[GridLongRow, GridHeaderCol] = Resources.DataTypeLongText;
            outputFormatGrid[GridUShortRow, GridHeaderCol] = Resources.DataTypeUShortText;
            outputFormatGrid[GridULongRow, GridHeaderCol] = Resources.DataTypeULongText;
            outputFormatGrid[GridFloatRow, GridHeaderCol] = Resources.DataTypeFloatText;
            outputFormatGrid[GridDoubleRow, GridHeaderCol] = Resources.DataTypeDoubleText;
            outputFormatGrid[GridBcd16Row, GridHeaderCol] = Resources.DataTypeBcd16Text;
            outputFormatGrid[GridBcd32Row, GridHeaderCol] = Resources.DataTypeBcd32Text;

            // Merging the header row from the format column through the button column lets the
            // format title span the narrow button column.
            this.outputFormatGrid.MergedRanges.Add(this.outputFormatGrid.GetCellRange(GridHeaderRow, GridFormatCol, GridHeaderRow, GridButtonCol));
        
            // 入力要求エラーをセット
            dateNameTextBox.RequiredError = new DataRequiredError(Resources.DateNameText);
            // Each text box gets a DataRequiredError naming its field, so an empty box reports the
            // same message that CheckConsistency builds.
            dateFormatTextBox.RequiredError = new DataRequiredError(Resources.DateFormatText);
            triggerNameTextBox.RequiredError = new DataRequiredError(Resources.TriggerNameText);
            triggerRiseTextBox.RequiredError = new DataRequiredError(Resources.TriggerRiseText);
            triggerFallTextBox.RequiredError = new DataRequiredError(Resources.TriggerFallText);
            triggerMatchTextBox.RequiredError = new DataRequiredError(Resources.TriggerMatchText);
            

            //--------------------------------
            // グリッドを設定する。
            //--------------------------------
            // ボタン列の幅
            this.outputFormatGrid.Cols[GridButtonCol].Width = GridButtonColWidth;
            // ボタン列の画像配置
            (this.outputFormatGrid.Cols[GridButtonCol]).ImageAlign = ImageAlignEnum.Stretch;
            // ボタン列編集不可
            (this.outputFormatGrid.Cols[GridButtonCol]).AllowEditing = false;

            // ボタンを追加する
            for (int grdRow = this.outputFormatGrid.Rows.Fixed; grdRow < this.outputFormatGrid.Rows.Count; grdRow++)
            {
                // Every row from the first non-fixed row to the last gets the button image, so all
                // nine data-type rows can be clicked, and the header row is skipped.
                this.outputFormatGrid.SetCellImage(
                    grdRow, GridButtonCol, Resources.btnEnableSel);
            }
        }

        /// <summary>
        /// ファイルタイプを取得する
        /// </summary>
        public ConvertFileType ConvertFileType
        {
            // Setting this after construction does not change the code page, the length limits or
            // the titles, which the constructor fixes.
            get { return this._convertFileType; }
            set { this._convertFileType = value; }
        }

        /// <summary>
        /// 使用文字コードを取得する
        /// </summary>
        public int Codepage
        {
            // The setter changes only the stored value, which paste parsing reads; the trigger
            // boxes keep the code page the constructor gave them.
            get { return this._codepage; }
            set { this._codepage = value; }
        }

        /// <summary>
        /// 出力形式情報。
        /// </summary>
        /// <returns>出力形式情報。</returns>
        public OutputFormatInfo FormatInfo
        {
            // Must be set to a non-null object before the form fills its controls, because
            // SetDataToScreen, RedrawGrid and the sub-dialogs read _formatInfo without a null
            // check.
            get { return _formatInfo; }
            set { _formatInfo = value; }
        }

        /// <summary>
        /// フォーム上に情報を表示します。
        /// </summary>
        protected override void SetDataToScreen()
        {
            // 基底処理を行なう。
            base.SetDataToScreen();
            //////////////////////////////////////////
            this.dateNameTextBox.StringValue = _formatInfo.DateName;
            // Each text box is filled from the matching _formatInfo property; setting the date
            // format text raises TextChanged, which refreshes the example box through DataChanged.
            this.dateFormatTextBox.StringValue = _formatInfo.DateFormat;
            this.triggerNameTextBox.StringValue = _formatInfo.TriggerName;
            this.triggerRiseTextBox.StringValue = _formatInfo.TriggerRise;
            this.triggerFallTextBox.StringValue = _formatInfo.TriggerFall;
            this.triggerMatchTextBox.StringValue = _formatInfo.TriggerMatch;

            // The grid is drawn last, from the bit info and the number info map, so it always
            // shows the same object the text boxes were filled from.
            RedrawGrid();
        }

        /// <summary>
        /// フォーム上の情報を取得します。
        /// </summary>
        protected override void GetDataFromScreen()
        {
            // 基底処理を行なう。
            base.GetDataFromScreen();
            //////////////////////////////////////////
            _formatInfo.DateName = this.dateNameTextBox.StringValue;
            // Only the six text fields are copied back; the grid formats need no copy because the
            // sub-dialogs and paste write them into _formatInfo directly.
            _formatInfo.DateFormat = this.dateFormatTextBox.StringValue;
            _formatInfo.TriggerName = this.triggerNameTextBox.StringValue;
            _formatInfo.TriggerRise = this.triggerRiseTextBox.StringValue;
            _formatInfo.TriggerFall = this.triggerFallTextBox.StringValue;
            _formatInfo.TriggerMatch = this.triggerMatchTextBox.StringValue;
        }


        /// <summary>
        ///  フォーム上の情報が適切かを判断します。
        /// </summary>
        /// <param name="isCanceled">キャンセルが押下されたかどうかのフラグ。</param>
        /// <returns>フォーム上の情報の問題を示すAppResultオブジェクト。</returns>
        protected override AppResult CheckConsistency(ref bool isCanceled)
        {
            // 基底処理を行なう
            AppResult ret = base.CheckConsistency(ref isCanceled);
            // A base error or a cancel stops checking at once, so the checks below run only on
            // accepted input.
            if (ret.IsError) return ret;
            if (isCanceled) return new AppResult();
            ////////////////////////////////

            // 日付文字列が未入力
            if (AppUtil.IsTextEmpty(_formatInfo.DateName))
            {
                // Each empty field moves focus to its own box and returns at once, so only the
                // first missing field in this order is reported.
                dateNameTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.DateNameText));
            }

            // 日付形式が未入力
            if (AppUtil.IsTextEmpty(_formatInfo.DateFormat))
            {
                dateFormatTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.DateFormatText));
            }

            // Trigger名が未入力
            if (AppUtil.IsTextEmpty(_formatInfo.TriggerName))
            {
                triggerNameTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.TriggerNameText));
            }

            // Trigger立上りが未入力
            if (AppUtil.IsTextEmpty(_formatInfo.TriggerRise))
            {
                triggerRiseTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.TriggerRiseText));
            }

            // Trigger立下りが未入力
            if (AppUtil.IsTextEmpty(_formatInfo.TriggerFall))
            {
                triggerFallTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.TriggerFallText));
            }

            // Trigger一致が未入力
            if (AppUtil.IsTextEmpty(_formatInfo.TriggerMatch))
            {
                triggerMatchTextBox.Select();
                return new AppResult(new DataRequiredError(Resources.TriggerMatchText));
            }

            // 日付のカンマの出現回数が等しくない場合
            var commaCountA = Regex.Matches(_formatInfo.DateName, ",").Count;
            // Both strings are counted for literal commas; for example, the name "Date,Time" and
            // the format "yyyy/MM/dd,HH:mm:ss" have one each and pass, while the format
            // "yyyy/MM/dd HH:mm:ss" has none and fails.
            var commaCountB = Regex.Matches(_formatInfo.DateFormat, ",").Count;
            if (commaCountA != commaCountB)
            {
                // Unlike the empty-field checks, this error moves focus to neither box.
                return new AppResult(new OutputFormatDateCommaCountError());
            }

            // 終了する。
            return new AppResult();
        }

        /// <summary>
        /// データを変更すると発生するイベント。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント引数。</param>
        private void DataChanged(object sender, EventArgs e)
        {
            // Several controls share this handler, but only the date format box has work here: it
            // rebuilds the example text.
            if (sender == this.dateFormatTextBox)
            {
                string dateStr;
                // 年月日時分秒が入っていない場合はエラー
                AppResult appResult = ConvertUtil.CheckDateTimeFormat(dateFormatTextBox.Text, DateTime.Now, out dateStr);
                // When ConvertUtil reports an error, the example box is cleared instead of showing
                // a partial or stale result.
                if(appResult.IsError){
                    dateStr = string.Empty;
                }

                // The example is formatted from the current time, so it shows today's date in the
                // format the user typed.
                this.dateExampleTextBox.StringValue = dateStr;
            }
        }

        /// <summary>
        /// コンボボタンを押すと発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントハンドラ。</param>
        private void outputFormatGrid_CellButtonClick(object sender, RowColEventArgs e)
        {
            // The grid row is turned into a data-type index by subtracting the fixed rows; with
            // one fixed row, the Short row 2 gives index 1.
            int index = e.Row - this.outputFormatGrid.Rows.Fixed;
            // A negative index means the header row, which has no data type and no dialog.
            if (index < 0) return;  // 見出し行の場合はここで終了
            // オペレーションタイプを取得する
            GetDataType(index);
            // StartDataTypeForm looks up the data type again from the index, so the lookup just
            // above has no effect on the dialog that opens.
            StartDataTypeForm(index);
        }

        /// <summary>
        /// iconボタンを押すと発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントハンドラ。</param>
        private void outputFormatGrid_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click on the button column of a data row opens a dialog; a right click
            // is left to the context menu.
            if (e.Button != MouseButtons.Left) return;

            // MouseCol and MouseRow are the cell under the pointer, which may differ from the
            // current selection.
            int col = outputFormatGrid.MouseCol;
            int row = outputFormatGrid.MouseRow;
            // Rows below Rows.Fixed are headers, so they are excluded before the index is derived.
            if (GridButtonCol == col && row >= outputFormatGrid.Rows.Fixed)
            {
                // The index here subtracts 1 rather than Rows.Fixed, which gives the same index
                // only while the grid has exactly one fixed row.
                StartDataTypeForm(row - 1);
            }
        }
        /// <summary>
        /// データ形式の設定画面を開きます。
        /// </summary>
        /// <param name="index">行インデックス。</param>
        private void StartDataTypeForm(int index)
        {
            // オペレーションタイプを取得する
            DataType dataType = GetDataType(index);

            // The data type decides the sub-dialog: Bit opens the bit form and the numeric types
            // open the number form, and any other operation type opens nothing.
            OperationDataType operationType = AppUtil.GetOperationDataType(dataType);
            switch (operationType)
            {
                // 行インデックスが規定以外の場合は、処理しない
                default: return;
                // ビットの場合
                case OperationDataType.Bit:
                    // The bit form gets a clone, so Cancel leaves _formatInfo untouched; only OK
                    // replaces the stored bit info, sets _isChanged and redraws.
                    using (OutputFormatBitForm bitForm = new OutputFormatBitForm(this._convertFileType))
                    {
                        // フラグの複製を取得し、データを渡す
                        bitForm.OutputFormatBitInfo = this._formatInfo.OutputFormatBitInfo.Clone() as OutputFormatBitInfo;
                        // ShowDialog blocks until the bit form closes, and the using block
                        // disposes it afterwards.
                        DialogResult bitFormDialogResult = bitForm.ShowDialog();
                        // OKボタンが押された場合
                        if (bitFormDialogResult == DialogResult.OK)
                        {
                            // 出力形式情報を更新する
                            this._isChanged = true;
                            // フラグの複製を取得し、データを返す
                            this._formatInfo.OutputFormatBitInfo = bitForm.OutputFormatBitInfo;

                            // The redraw puts the new bit format text into the Bit row.
                            RedrawGrid();
                        }
                    }
                    // The break keeps the Bit case from running into the Number case.
                    break;
                // 数値の場合
                case OperationDataType.Number:
                    // The number form is told the data type and gets a clone of that type's map
                    // entry; on OK the entry is replaced, and the other types stay as they were.
                    using (OutputFormatNumberForm numberForm = new OutputFormatNumberForm())
                    {
                        // フラグの複製を取得し、データを渡す
                        numberForm.DataType = dataType;
                        // The indexer expects an entry for every numeric data type in the map.
                        numberForm.OutputFormatNumberInfo = this._formatInfo.OutputFormatNumberInfoMap[dataType].Clone() as OutputFormatNumberInfo;
                        // ShowDialog blocks until the number form closes.
                        DialogResult numberFormDialogResult = numberForm.ShowDialog();
                        // OKボタンが押された場合
                        if (numberFormDialogResult == DialogResult.OK)
                        {
                            // 出力形式情報を更新する
                            this._isChanged = true;
                            // フラグの複製を取得し、データを返す
                            this._formatInfo.OutputFormatNumberInfoMap[dataType] = numberForm.OutputFormatNumberInfo;

                            // Redrawing refreshes all nine format rows, not only the row that
                            // changed.
                            RedrawGrid();
                        }
                    }
                    // The break ends the Number case.
                    break;
            }
        }

        /// <summary>
        /// 行インデックスを指定して、モードを取得する
        /// </summary>
        /// <param name="index">行インデックス。</param>
        /// <returns>データ形式。</returns>
        private static DataType GetDataType(int index)
        {
            // 行順にデータ形式配列を定義
            DataType[] tmpDataTypes = new DataType[] 
            {
                DataType.Bit,   // 行0
                DataType.Short, // 行1
                DataType.Long, // 行2
                DataType.UShort, // 行3
                DataType.ULong, // 行4
                DataType.Float, // 行5
                DataType.Double, // 行6
                DataType.Bcd16, // 行7
                DataType.Bcd32 // 行8
            };

            // 該当するモードを返す
            return tmpDataTypes[index];
        }

        /// <summary>
        /// キーダウンが押下されると発生するイベントハンドラ。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントハンドラ。</param>
        private void outputFormatGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // コピーの場合
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
            {
                // 設定のコピー
                AppResult copyResult = CopySetting();
                // Ctrl+C copies the selected format cells and shows a message box only when the
                // copy fails.
                if (copyResult.IsError)
                {
                    copyResult.ShowMessageBox(this);
                    return;
                }
            }

            // 貼付の場合
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
            {
                // 設定の貼付
                AppResult pasteResult = PasteSetting();
                // Ctrl+V pastes into the selection; on failure PasteSetting has already moved the
                // selection to the cell that failed, and the message is then shown.
                if (pasteResult.IsError)
                {
                    pasteResult.ShowMessageBox(this);
                    return;
                }
            }
        }

        /// <summary>
        /// 標準に戻すボタンが押下されたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント引数。</param>
        private void defaultButton_Click(object sender, EventArgs e)
        {
            // 出力形式標準値に戻すか
            DialogResult dialogResult = new OutputFormatDefaultConfirm().ShowMessageBox(this);
            // いいえの場合
            if (dialogResult == DialogResult.Cancel)
            {
                // Cancel on the confirmation keeps the current settings; any other result resets
                // them.
                return;
            }
            // 出力形式情報オブジェクトを初期化し直す
            this._formatInfo = new OutputFormatInfo();
            // A new OutputFormatInfo replaces the old object, and SetDataToScreen refills every
            // text box and the grid from it; the Bit and Number dialogs edit this new object
            // afterwards.
            SetDataToScreen();
        }

        /// <summary>
        /// グリッドの情報を表示します。
        /// </summary>
        private void RedrawGrid()
        {
            // The old Redraw and lock values are saved so that nested calls, such as SetPasteData
            // redrawing inside PasteSetting, restore the outer state.
            var orgDraw = outputFormatGrid.Redraw;
            var orgLock = isGridLocked;
            // Painting stays off during the nine writes, so the grid draws once.
            outputFormatGrid.Redraw = false;
            // isGridLocked stays true for the whole refresh and is set back to its saved value in
            // the finally block.
            isGridLocked = true;

            // Each row reads the map by its data type, so every numeric type must have an entry,
            // or the indexer throws and the finally block still restores state.
            try
            {
                // The Bit row is formatted from the bit info, and each other row from its own
                // number info.
                outputFormatGrid[GridBitRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatBitInfoText(_formatInfo.OutputFormatBitInfo);
                outputFormatGrid[GridShortRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Short]);
                outputFormatGrid[GridLongRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Long]);
                outputFormatGrid[GridUShortRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.UShort]);
                outputFormatGrid[GridULongRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.ULong]);
                outputFormatGrid[GridFloatRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Float]);
                outputFormatGrid[GridDoubleRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Double]);
                outputFormatGrid[GridBcd16Row, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Bcd16]);
                outputFormatGrid[GridBcd32Row, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(_formatInfo.OutputFormatNumberInfoMap[DataType.Bcd32]);
            }
            finally
            {
                // 文字を勘案してセルを広げる。
                outputFormatGrid.ResizeRowHeight();
                // Row heights are fitted to the new text before painting is turned back on, and
                // the finally block runs even when building a text throws.
                outputFormatGrid.Redraw = orgDraw;
                // The lock is set back to its earlier value rather than to false, so an outer lock
                // stays on.
                isGridLocked = orgLock;
            }
        }

        /// <summary>
        /// 設定のコピーが可能かを判断します。
        /// </summary>
        /// <returns>設定のコピーが可能な場合は <see langword="true" />。 それ以外の場合は<see langword="false" />。</returns>
        public static bool IsCopySetting()
        {
            // Copy is always allowed, so the copy menu item is always enabled.
            return true;
        }

        /// <summary>
        /// 設定の貼付が可能かを判断します。
        /// </summary>
        /// <returns>設定の貼付が可能な場合は <see langword="true" />。 それ以外の場合は<see langword="false" />。</returns>
        public static bool IsPasteSetting()
        {
            // クリップボードからテキストを取得。取得できない場合は、貼付失敗
            string[][] textArray;
            // Paste counts as possible whenever the clipboard text can be read as a table, so this
            // check reads the clipboard itself.
            AppResult appResult = AppUtil.GetTextFromClipboard(out textArray);
            // Only readability is tested here; the content is checked later, cell by cell, in
            // SetPasteData.
            return !appResult.IsError;
        }

        /// <summary>
        /// 設定のコピーを行います。
        /// </summary>
        /// <returns>処理結果を示すAppResultオブジェクト。</returns>
        public AppResult CopySetting()
        {
            // The wait cursor is put back in the finally block even if reading the grid or writing
            // to the clipboard throws.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // コピーの場合
                if (!OutputFormatFormUnicode.IsCopySetting()) return new AppResult();
                // グリッドのコピー対象データを取得。取得できない場合は、コピー失敗
                string[][] selConvertTypeArray = this.GetCopyData();

                // コピー対象データをクリップボードに貼り付け
                AppUtil.SetTextToClipboard(selConvertTypeArray);
                // Copy always reports success, because neither GetCopyData nor SetTextToClipboard
                // returns an error result here.
                return new AppResult();
            }
            finally
            {
                // The cursor is reset to the default rather than to its value before the copy.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 設定の貼付を行います。
        /// </summary>
        /// <returns>処理結果を示すAppResultオブジェクト。</returns>
        public AppResult PasteSetting()
        {
            // As in CopySetting, the finally block restores the cursor on every exit path.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // 貼付の場合
                if (!OutputFormatFormUnicode.IsPasteSetting()) return new AppResult();

                // クリップボードからテキストを取得。取得できない場合は、貼付失敗
                string[][] textArray;
                // The clipboard is read a second time here, after IsPasteSetting, to get the text
                // table itself.
                AppResult appResult = AppUtil.GetTextFromClipboard(out textArray);
                // A read error is returned as it is, before anything in the grid changes.
                if (appResult.IsError) return appResult;
                // クリップボードのテキスト取得データをグリッドに貼り付け
                appResult = this.SetPasteData(textArray, ref this._isChanged);

                // 文字を勘案して、各セルを広げる。
                this.RedrawGrid();

                // A paste that fails still keeps the cells applied before the failing one, because
                // SetPasteData writes each valid cell as it goes.
                if (appResult.IsError)
                {
                    PasteError error = appResult.Error as PasteError;
                    if (null != error)
                    {
                        // The selection moves to the row and column carried by PasteError, which
                        // shows the user the cell that failed.
                        this.outputFormatGrid.Select(error.Row, error.Col);
                    }
                    return appResult;
                }
                else
                {
                    return new AppResult();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// グリッドのコピー対象データを取得します。
        /// </summary>
        /// <returns>コピー対象データの配列。</returns>
        private string[][] GetCopyData()
        {
            // The result follows the selection's rows and columns, so a selection of rows 2 and 3
            // across columns 0 to 2 gives a 2 by 3 table.
            FlexGridSelectionInfo selInfo = this.outputFormatGrid.SelectionInfo;
            List<int> selRowList = selInfo.SelRowList;
            List<int> selColList = selInfo.SelColList;
            // Rows are taken in the order SelRowList lists them, with one inner array for each
            // row.
            string[][] textArray = new string[selRowList.Count][];
            for (int rowIndex = 0; rowIndex < selRowList.Count; rowIndex++)
            {
                int gridRow = selRowList[rowIndex];
                textArray[rowIndex] = new string[selColList.Count];
                // Every selected column takes a slot, so the copied table keeps the shape of the
                // selection.
                for (int colIndex = 0; colIndex < selColList.Count; colIndex++)
                {
                    int gridCol = selColList[colIndex];
                    // セルの値をコピー対象データ配列に格納
                    // 形式列以外は空文字列
                    textArray[rowIndex][colIndex] = string.Empty;
                    // Only the format column holds copied text; the header and button columns stay
                    // empty strings, so that text can be pasted back into the same column.
                    if (gridCol == GridFormatCol)
                    {
                        textArray[rowIndex][colIndex] = (string)this.outputFormatGrid[gridRow, gridCol];
                    }
                }
            }
            // For the 2 by 3 example, each inner array is empty, then the format text, then empty.
            return textArray;
        }

        /// <summary>
        /// グリッドのクリップボードから取り込んだデータを上書きします。
        /// </summary>
        /// <param name="textArray">データ配列。</param>
        /// <param name="isDataChanged">データの更新の有無。</param>
        /// <returns>処理結果を示すAppResultオブジェクト。</returns>
        private AppResult SetPasteData(string[][] textArray, ref bool isDataChanged)
        {
            // Paste targets come from PasteRowList and PasteColList, which are separate from the
            // copy lists.
            FlexGridSelectionInfo selInfo = this.outputFormatGrid.SelectionInfo;
            List<int> pasteRowList = selInfo.PasteRowList;
            List<int> pasteColList = selInfo.PasteColList;
            // The clipboard table is applied row by row from the top left, and what does not fit
            // is cut off.
            for (int rowIndex = 0; rowIndex < textArray.Length; rowIndex++)
            {
                // 貼付け先行は制限行数を超えたらそこで終了する(他のソフトと同様)
                if (rowIndex >= pasteRowList.Count)
                {
                    // A clipboard with more rows than the paste area drops the extra rows without
                    // an error.
                    break;
                }

                int gridRow = pasteRowList[rowIndex];
                // 見出し行の場合は処理しない
                int dataTypeRow = gridRow - this.outputFormatGrid.Rows.Fixed;
                // A header row as target ends the whole paste, not just that row, so no later rows
                // are handled.
                if (dataTypeRow < 0)
                {
                    break;
                }

                for (int colIndex = 0; colIndex < textArray[rowIndex].Length; colIndex++)
                {
                    // 貼付け先列は制限列数を超えたらそこで終了する(他のソフトと同様)
                    if (colIndex >= pasteColList.Count)
                    {
                        // Extra clipboard columns are dropped the same way as extra rows.
                        break;
                    }

                    int gridCol = pasteColList[colIndex];
                    // Only text aimed at the format column is used; text for the header or button
                    // columns is skipped.
                    string text = textArray[rowIndex][colIndex];
                    // データ形式設定文字列列の場合
                    if (gridCol == GridFormatCol)
                    {
                        // データ形式を取得
                        DataType dataType = GetDataType(dataTypeRow);
                        // The Bit row parses its text with the form's code page, since bit texts
                        // are checked against the character set of the output file.
                        if (dataType == DataType.Bit)
                        {
                            // 文字列情報チェック
                            OutputFormatBitInfo bitInfo;
                            AppResult appResult = ConvertUtil.CheckOutputFormatBitInfo(text, this._codepage, out bitInfo);
                            if (appResult.IsError)
                            {
                                if (appResult.Error is OutputFormatBitOnOffTextError)
                                {
                                    // An on/off text error is reported as its own type; other bit
                                    // errors are reported as double-string for CSV and as
                                    // char-string for other file types.
                                    return new AppResult(new PasteOutputFormatBitOnOffTextError(gridRow, gridCol));
                                }
                                else if (this._convertFileType == ConvertFileType.CSV)
                                {
                                    return new AppResult(new PasteOutputFormatBitCheckErrorDoubleString(gridRow, gridCol));
                                }
                                else
                                {
                                    return new AppResult(new PasteOutputFormatBitCheckErrorCharString(gridRow, gridCol));
                                }
                            }
                            // The parsed bit info replaces the stored one only after its check
                            // passes.
                            this._formatInfo.OutputFormatBitInfo = bitInfo;
                        }
                        else
                        {
                            // 文字列情報チェック
                            OutputFormatNumberInfo numberInfo;
                            // Numeric rows parse the text against their own data type, so the same
                            // text may pass for one type and fail for another.
                            AppResult appResult = ConvertUtil.CheckOutputFormatNumberInfo(text, dataType, out numberInfo);
                            if (appResult.IsError)
                            {
                                // 16進数指定の可否に応じたエラーを返す
                                bool hexEnabled = AppUtil.IsHexadecimalRadioButtonEnabled(dataType);
                                // The error reported depends on whether hexadecimal is allowed for
                                // this type, so the message matches the choices the number form
                                // offers.
                                if (hexEnabled)
                                {
                                    return new AppResult(new PasteOutputFormatHexEnabledCheckError(gridRow, gridCol));
                                }
                                else
                                {
                                    return new AppResult(new PasteOutputFormatCheckError(gridRow, gridCol));
                                }
                            }
                            // Only that type's map entry is replaced, and other types keep their
                            // formats.
                            this._formatInfo.OutputFormatNumberInfoMap[dataType] = numberInfo;
                        }

                        // The change flag is set once a cell is stored, so a paste that fails part
                        // way still counts as a change.
                        isDataChanged = true;
                        // The grid is redrawn after each stored cell, and PasteSetting redraws
                        // once more at the end.
                        this.RedrawGrid();
                    }
                }
            }

            // Success also covers the case where no cell hit the format column and nothing was
            // changed.
            return new AppResult();
        }

        /// <summary>
        /// コンテキストメニューが開かれるときの処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベント引数。</param>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both items are enabled again each time the menu opens; for paste this means a fresh
            // read of the clipboard.
            this.contextMenuCopySetting.Enabled = OutputFormatFormUnicode.IsCopySetting();
            this.contextMenuPasteSetting.Enabled = OutputFormatFormUnicode.IsPasteSetting();
        }

        /// <summary>
        /// 設定のコピーメニューアイテムが押下されたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">e イベント引数。</param>
        private void contextMenuCopySetting_Click(object sender, EventArgs e)
        {
            // The menu item runs the same path as Ctrl+C and shows a message box only on error.
            AppResult appResult = this.CopySetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
            return;
        }

        /// <summary>
        /// 設定の貼付メニューアイテムが押下されたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">e イベント引数。</param>
        private void contextMenuPasteSetting_Click(object sender, EventArgs e)
        {
            // The menu item runs the same path as Ctrl+V, so the failing cell is already selected
            // when the message appears.
            AppResult appResult = this.PasteSetting();
            if (appResult.IsError)
            {
                appResult.ShowMessageBox(this);
            }
            return;
        }
    }
}
