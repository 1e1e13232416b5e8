/*
 * Edits one output-format settings object: the date column name and format, the trigger name with
 * its rise and fall texts, and a grid of per-data-type formats with one format-text column and one
 * button column. The constructor sets the controls up for the given file type. SetDataToScreen
 * then pushes _formatInfo into the text boxes, and RedrawGrid fills the grid. GetDataFromScreen
 * reads only the text boxes back, and CheckConsistency validates them. Grid formats never come
 * back from the grid cells: the per-type sub-dialogs, clipboard paste and the default button all
 * write straight into _formatInfo and then redraw the grid from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Info;
using GalleRex.Elvivia.FileConverter.Msg;
using GalleRex.Elvivia.FileConverter.Properties;
using GalleRex.Elvivia.FileConverter.Util;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using C1.Win.C1FlexGrid;//一行分けないとデザイナが認識しない

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
  /// <summary>
  /// 出力形式ダイアログクラス。
  /// </summary>
  /// <remarks>
  /// <para>次の表を表すクラス。</para>
  /// <para>┌────────────────────────┬──────┐</para>
  /// <para>│　　　　　バイナリ　　　　　　　　　│　書式　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　ビット　　　　　　　　　　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　符号付き整数（2バイト）　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　符号付き整数（4バイト）　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　符号なし整数（2バイト）　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　符号なし整数（4バイト）　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　単精度実数（4バイト）　　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　倍精度実数（8バイト）　　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　BCDコード（1ワード）　　│　　　　　　│</para>
  /// <para>├────────────────────────┼──────┤</para>
  /// <para>│　BCDコード（2ワード）　　│　　　　　　│</para>
  /// <para>└────────────────────────┴──────┘</para>
  /// </remarks>
  public class OutputFormatForm : CustomForm
  {
    /// <summary>
    /// The data rows 1 to 9 line up with the GetDataType array, shifted by one header row: row 1
    /// gives index 0 (Bit), row 2 gives index 1 (Short), and row 9 gives index 8 (Bcd32).
    /// Reordering either the constants or the array breaks the row-to-type mapping.
    /// </summary>
    private const int GridHeaderRow = 0;  //グリッドヘッダの行。
    private const int GridBitRow = 1;  //グリッドビットの行。
    private const int GridShortRow = 2;  //グリッドショートの行。
    private const int GridLongRow = 3;  //グリッドロングの行。
    private const int GridUShortRow = 4;  //グリッドUショートの行。
    private const int GridULongRow = 5;  //グリッドUロングの行。
    private const int GridFloatRow = 6;  //グリッド単精度の行。
    private const int GridDoubleRow = 7;  //グリッド倍精度の行。
    private const int GridBcd16Row = 8;  //グリッドBCD16の行。
    private const int GridBcd32Row = 9;  //グリッドBCD32の行。
    /// <summary>
    /// This equals the last data row and is the inclusive upper bound of the button-image loop; the
    /// designer gives the grid 10 rows, 0 to 9.
    /// </summary>
    private const int GridMaxRow = 9;  //グリッドの最大行。
    private const int GridHeaderCol = 0;  //グリッドヘッダの列。
    private const int GridFormatCol = 1;  //グリッド書式の列。
    private const int GridButtonCol = 2;  //グリッドボタンの列。
    /// <summary>
    /// Applied to the button column in the constructor, which keeps that column narrow beside the
    /// format column.
    /// </summary>
    private const int GridButtonColWidth = 18;  //グリッドボタンの列幅。

    #region デザイナ

    private System.ComponentModel.IContainer components;
    private CustomStaticLabel headlineLabel;
    private CustomButton cancelButton;
    private CustomButton okButton;
    private CustomGroupBox dateColumnGroupBox;
    private CustomGroupBox triggerInformationColumnGroupBox;
    private CustomCharDoubleStringTextBox triggerFallTextBox;
    private CustomCharDoubleStringTextBox triggerRiseTextBox;
    private CustomStaticLabel triggerFallLabel;
    private CustomStaticLabel triggerRiseLabel;
    private CustomCharStringTextBox triggerNameTextBox;
    private CustomStaticLabel triggerNameLabel;
    private CustomDateNameTextBox dateNameTextBox;
    private CustomStaticLabel dateNameLabel;
    private CustomTextBox dateExampleTextBox;
    private CustomDateFormatTextBox dateFormatTextBox;
    private CustomStaticLabel dateExampleLabel;
    private CustomStaticLabel dateFormatLabel;
    private CustomGroupBox dataColumnGroupBox;
    private CustomEditableFlexGrid outputFormatGrid;
    private CustomSupplementaryLabel bitDefaultLabel;
    private CustomButton defaultButton;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem contextMenuCopySetting;
    private System.Windows.Forms.ToolStripMenuItem contextMenuPasteSetting;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true。</param>
    protected override void Dispose(bool disposing)
    {
      // Components created with this container, such as the context menu and the custom text
      // boxes, are disposed only on an explicit dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputFormatForm));
      this.headlineLabel = new CustomStaticLabel();
      this.cancelButton = new CustomButton();
      this.okButton = new CustomButton();
      this.dateColumnGroupBox = new CustomGroupBox();
      this.dateNameTextBox = new CustomDateNameTextBox(this.components);
      this.dateNameLabel = new CustomStaticLabel();
      this.dateExampleTextBox = new CustomTextBox();
      this.dateFormatTextBox = new CustomDateFormatTextBox(this.components);
      this.dateExampleLabel = new CustomStaticLabel();
      this.dateFormatLabel = new CustomStaticLabel();
      this.triggerInformationColumnGroupBox = new CustomGroupBox();
      this.triggerNameTextBox = new CustomCharStringTextBox(this.components);
      this.triggerNameLabel = new CustomStaticLabel();
      this.triggerFallTextBox = new CustomCharDoubleStringTextBox(this.components);
      this.triggerRiseTextBox = new CustomCharDoubleStringTextBox(this.components);
      this.triggerFallLabel = new CustomStaticLabel();
      this.triggerRiseLabel = new CustomStaticLabel();
      this.dataColumnGroupBox = new CustomGroupBox();
      this.bitDefaultLabel = new CustomSupplementaryLabel();
      this.outputFormatGrid = new CustomEditableFlexGrid();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.contextMenuCopySetting = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuPasteSetting = new System.Windows.Forms.ToolStripMenuItem();
      this.defaultButton = new CustomButton();
      this.dateColumnGroupBox.SuspendLayout();
      this.triggerInformationColumnGroupBox.SuspendLayout();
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
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerNameTextBox);
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerNameLabel);
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerFallTextBox);
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerRiseTextBox);
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerFallLabel);
      this.triggerInformationColumnGroupBox.Controls.Add(this.triggerRiseLabel);
      resources.ApplyResources(this.triggerInformationColumnGroupBox, "triggerInformationColumnGroupBox");
      this.triggerInformationColumnGroupBox.Name = "triggerInformationColumnGroupBox";
      this.triggerInformationColumnGroupBox.TabStop = false;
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
      // triggerFallTextBox
      // 
      this.triggerFallTextBox.Codepage = 1200;
      resources.ApplyResources(this.triggerFallTextBox, "triggerFallTextBox");
      this.triggerFallTextBox.Name = "triggerFallTextBox";
      this.triggerFallTextBox.RequiredError = null;
      this.triggerFallTextBox.StringValue = "";
      this.triggerFallTextBox.TextChanged += new System.EventHandler(this.DataChanged);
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
      // triggerFallLabel
      // 
      resources.ApplyResources(this.triggerFallLabel, "triggerFallLabel");
      this.triggerFallLabel.Name = "triggerFallLabel";
      // 
      // triggerRiseLabel
      // 
      resources.ApplyResources(this.triggerRiseLabel, "triggerRiseLabel");
      this.triggerRiseLabel.Name = "triggerRiseLabel";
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
      this.outputFormatGrid.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
      this.outputFormatGrid.SelectedRowList = ((System.Collections.Generic.List<int>)(resources.GetObject("outputFormatGrid.SelectedRowList")));
      this.outputFormatGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
      this.outputFormatGrid.StyleInfo = resources.GetString("outputFormatGrid.StyleInfo");
      this.outputFormatGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.outputFormatGrid_CellButtonClick);
      this.outputFormatGrid.ChangeEdit += new System.EventHandler(this.DataChanged);
      this.outputFormatGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.outputFormatGrid_MouseClick);
      this.outputFormatGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outputFormatGrid_KeyDown);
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
      // OutputFormatForm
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
      this.Name = "OutputFormatForm";
      this.dateColumnGroupBox.ResumeLayout(false);
      this.dateColumnGroupBox.PerformLayout();
      this.triggerInformationColumnGroupBox.ResumeLayout(false);
      this.triggerInformationColumnGroupBox.PerformLayout();
      this.dataColumnGroupBox.ResumeLayout(false);
      this.dataColumnGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.outputFormatGrid)).EndInit();
      this.contextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// This is the object the dialog edits in place; sub-dialogs, paste and GetDataFromScreen all
    /// write into it, and defaultButton_Click replaces it with a new instance.
    /// </summary>
    private OutputFormatInfo _formatInfo;  //書式情報。
    /// <summary>
    /// RedrawGrid sets this to true while it writes cells and restores the previous value in
    /// finally, so a nested call leaves the outer state intact.
    /// </summary>
    private bool isGridLocked; //処理中にグリッドの表示を確定させない

    //------------------------------------------
    // フィールド
    //------------------------------------------
    private ConvertFileType _convertFileType;
    /// <summary>
    /// Starts as the UTF-16 code page and is replaced in the constructor by the code page derived
    /// from the file type.
    /// </summary>
    private int _codepage = Encoding.Unicode.CodePage;

    //------------------------------------------
    // メソッド
    //------------------------------------------
    /// <summary>
    /// コンストラクタ。
    /// </summary>
    public OutputFormatForm(ConvertFileType fileType)
    {
      // This must run first, because every later line touches the controls it creates.
      InitializeComponent();

      // 初期化
      this.Initialize();

      this._convertFileType = fileType;
      // The derived code page overrides the 1200 that the designer assigns to both trigger boxes.
      // SetPasteData also uses it when parsing bit formats.
      this._codepage = ConvertInfoUtil.GetCodepageFromConvertFileType(fileType);

      this.triggerRiseTextBox.Codepage = this._codepage;//デザイナでは反映されないため
      this.triggerFallTextBox.Codepage = this._codepage;//デザイナでは反映されないため


      // The file type picks the title, the grid header text and the trigger text length: CSV gets
      // 32, while UNICODE and any other type get 64 with the Unicode title.
      switch (fileType)
      {
        case ConvertFileType.UNICODE:
          this.Text = Resources.UnicodeOutputFormatText;
          this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.UnicodeOutputFormatText;
          this.triggerRiseTextBox.MaxLength = 64;//デザイナでは反映されないため
          this.triggerFallTextBox.MaxLength = 64;//デザイナでは反映されないため
          break;

        case ConvertFileType.CSV:
          this.Text = Resources.CsvOutputFormatText;
          this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.CsvOutputFormatText;
          this.triggerRiseTextBox.MaxLength = 32;//デザイナでは反映されないため
          this.triggerFallTextBox.MaxLength = 32;//デザイナでは反映されないため
          break;

        default:
          this.Text = Resources.UnicodeOutputFormatText;
          this.outputFormatGrid[GridHeaderRow, GridFormatCol] = Resources.UnicodeOutputFormatText;
          this.triggerRiseTextBox.MaxLength = 64;//デザイナでは反映されないため
          this.triggerFallTextBox.MaxLength = 64;//デザイナでは反映されないため
          break;
      }

      // IME input is disabled for the date and trigger-name boxes, but the rise and fall texts
      // leave the IME state uncontrolled so they can take any characters.
      this.dateNameTextBox.ImeMode = ImeMode.Disable;
      this.dateFormatTextBox.ImeMode = ImeMode.Disable;
      this.dateExampleTextBox.ImeMode = ImeMode.Disable;
      this.triggerNameTextBox.ImeMode = ImeMode.Disable;
      this.triggerRiseTextBox.ImeMode = ImeMode.NoControl;
      this.triggerFallTextBox.ImeMode = ImeMode.NoControl;

      // 属性を初期化
      this.dateNameTextBox.MaxLength = 32;
      // The date and trigger-name limits are the same for every file type; only the rise and fall
      // limits depend on it.
      this.dateFormatTextBox.MaxLength = 32;
      this.triggerNameTextBox.MaxLength = 32;
      // The header column gets one label per data row, in the same order as the row constants.
      this.outputFormatGrid[GridHeaderRow, GridHeaderCol] = Resources.BinaryOutputFormatText;
      this.outputFormatGrid[GridBitRow, GridHeaderCol] = Resources.DataTypeBitText;
      this.outputFormatGrid[GridShortRow, GridHeaderCol] = Resources.DataTypeShortText;
      this.outputFormatGrid[GridLongRow, GridHeaderCol] = Resources.DataTypeLongText;
      this.outputFormatGrid[GridUShortRow, GridHeaderCol] = Resources.DataTypeUShortText;
      this.outputFormatGrid[GridULongRow, GridHeaderCol] = Resources.DataTypeULongText;
      this.outputFormatGrid[GridFloatRow, GridHeaderCol] = Resources.DataTypeFloatText;
      this.outputFormatGrid[GridDoubleRow, GridHeaderCol] = Resources.DataTypeDoubleText;
      this.outputFormatGrid[GridBcd16Row, GridHeaderCol] = Resources.DataTypeBcd16Text;
      this.outputFormatGrid[GridBcd32Row, GridHeaderCol] = Resources.DataTypeBcd32Text;
      // The designer sets AllowMerging to Custom, so only ranges listed here merge. This range
      // makes the header text span both the format and the button column.
      this.outputFormatGrid.MergedRanges.Add(this.outputFormatGrid.GetCellRange(GridHeaderRow, GridFormatCol, GridHeaderRow, GridButtonCol));

      // 必須項目エラーを初期化
      this.dateNameTextBox.RequiredError = new DataRequiredError(Resources.DateNameText);
      // Each required-text box gets an error naming its own field.
      this.dateFormatTextBox.RequiredError = new DataRequiredError(Resources.DateFormatText);
      this.triggerNameTextBox.RequiredError = new DataRequiredError(Resources.TriggerNameText);
      this.triggerRiseTextBox.RequiredError = new DataRequiredError(Resources.TriggerRiseText);
      this.triggerFallTextBox.RequiredError = new DataRequiredError(Resources.TriggerFallText);

      // ドロップダウンボタンを設定
      this.outputFormatGrid.Cols[GridButtonCol].Width = GridButtonColWidth;
      // The button column is not editable and shows a stretched image; clicks on it reach
      // StartDataTypeForm through CellButtonClick or MouseClick.
      this.outputFormatGrid.Cols[GridButtonCol].ImageAlign = ImageAlignEnum.Stretch;
      this.outputFormatGrid.Cols[GridButtonCol].AllowEditing = false;
      // The loop starts at the first non-fixed row and includes GridMaxRow, so with one fixed row
      // rows 1 through 9 each get the selection button image.
      for (int i = this.outputFormatGrid.Rows.Fixed; i <= GridMaxRow; i++)
      {
        this.outputFormatGrid.SetCellImage(i, GridButtonCol, Resources.btnEnableSel);
      }
    }

    /// <summary>
    /// ConvertFileTypeを返します。
    /// </summary>
    public ConvertFileType ConvertFileType
    {
      get { return _convertFileType; }
      set { _convertFileType = value; }
    }

    /// <summary>
    /// 文字コードを返します。
    /// </summary>
    public int Codepage
    {
      // Setting this after construction changes only the field. The trigger text boxes keep the
      // value set in the constructor, while later paste parsing uses the new value.
      get { return _codepage; }
      set { _codepage = value; }
    }

    /// <summary>
    /// 書式情報を返すまたは設定します。
    /// </summary>
    /// <value>書式情報。</value>
    public OutputFormatInfo FormatInfo
    {
      // This must be non-null before SetDataToScreen runs, because that method and RedrawGrid
      // dereference it without a check. After defaultButton_Click, the getter returns the new
      // instance, not the one that was assigned.
      get { return _formatInfo; }
      set { _formatInfo = value; }
    }

    /// <summary>
    /// 設定をフォームにセットします。
    /// </summary>
    protected override void SetDataToScreen()
    {
      // 基底クラスの処理
      base.SetDataToScreen();

      // 日付列グループボックス
      this.dateNameTextBox.StringValue = this._formatInfo.DateName;
      // The dialog displays and edits the stored strings unchanged.
      this.dateFormatTextBox.StringValue = this._formatInfo.DateFormat;

      // トリガ情報グループボックス
      this.triggerNameTextBox.StringValue = this._formatInfo.TriggerName;
      this.triggerRiseTextBox.StringValue = this._formatInfo.TriggerRise;
      this.triggerFallTextBox.StringValue = this._formatInfo.TriggerFall;

      // グリッドを再描画
      this.RedrawGrid();
    }

    /// <summary>
    /// フォームから設定に値を設定します。
    /// </summary>
    protected override void GetDataFromScreen()
    {
      // 基底クラスの処理
      base.GetDataFromScreen();

      // 日付列グループボックス
      this._formatInfo.DateName = this.dateNameTextBox.StringValue;
      // Only the text boxes are read back, because grid edits already live in _formatInfo.
      this._formatInfo.DateFormat = this.dateFormatTextBox.StringValue;

      // トリガ情報グループボックス
      this._formatInfo.TriggerName = this.triggerNameTextBox.StringValue;
      this._formatInfo.TriggerRise = this.triggerRiseTextBox.StringValue;
      this._formatInfo.TriggerFall = this.triggerFallTextBox.StringValue;
    }

    /// <summary>
    /// 整合性チェックを行います。
    /// </summary>
    /// <param name="isCanceled">キャンセルしたかどうか。</param>
    protected override AppResult CheckConsistency(ref bool isCanceled)
    {
      // 基底クラスの処理
      AppResult result = base.CheckConsistency(ref isCanceled);
      // A base error is returned first. A cancelled check returns a plain success result without
      // running the field checks below.
      if (result.IsError)
      {
        return result;
      }
      if (isCanceled)
      {
        return new AppResult();
      }

      // 必須項目チェック
      // 日付名
      if (AppUtil.IsTextEmpty(this._formatInfo.DateName))
      {
        this.dateNameTextBox.Select();
        return new AppResult(new DataRequiredError(Resources.DateNameText));
      }
      // 日付書式
      if (AppUtil.IsTextEmpty(this._formatInfo.DateFormat))
      {
        this.dateFormatTextBox.Select();
        return new AppResult(new DataRequiredError(Resources.DateFormatText));
      }
      // トリガ名
      if (AppUtil.IsTextEmpty(this._formatInfo.TriggerName))
      {
        this.triggerNameTextBox.Select();
        return new AppResult(new DataRequiredError(Resources.TriggerNameText));
      }
      // トリガ立ち上がり時
      if (AppUtil.IsTextEmpty(this._formatInfo.TriggerRise))
      {
        this.triggerRiseTextBox.Select();
        return new AppResult(new DataRequiredError(Resources.TriggerRiseText));
      }
      // トリガ立ち下がり時
      if (AppUtil.IsTextEmpty(this._formatInfo.TriggerFall))
      {
        this.triggerFallTextBox.Select();
        return new AppResult(new DataRequiredError(Resources.TriggerFallText));
      }

      // 日付名と日付書式のカンマを比較
      var numberOfDateNameDelimiter = Regex.Matches(this._formatInfo.DateName, ",").Count; ;
      var numberOfDateFormatDelimiter = Regex.Matches(this._formatInfo.DateFormat, ",").Count;
      if(numberOfDateNameDelimiter != numberOfDateFormatDelimiter)
      {
        return new AppResult(new OutputFormatDateCommaCountError());
      }
      return new AppResult();
    }

    /// <summary>
    /// データ変更時処理
    /// </summary>
    private void DataChanged(object sender, EventArgs e)
    {
      // Every wired text box and the grid's ChangeEdit route here, but only the date format box
      // triggers work in this handler.
      if (sender == this.dateFormatTextBox)
      {
        string dateExample;
        // The typed format is tried against the current time. The resulting sample goes to the
        // read-only example box, or an empty string if the format check reports an error.
        AppResult result = ConvertUtil.CheckDateTimeFormat(this.dateFormatTextBox.Text, DateTime.Now, out dateExample);
        if (result.IsError)
        {
          dateExample = string.Empty;
        }
        this.dateExampleTextBox.StringValue = dateExample;
      }
    }

    /// <summary>
    /// グリッドのボタンクリック時処理。
    /// </summary>
    /// <param name="sender">処理元オブジェクト。</param>
    /// <param name="e">イベント引数。</param>
    private void outputFormatGrid_CellButtonClick(object sender, RowColEventArgs e)
    {
      // Subtracting the fixed rows turns a grid row into a type index, so the header row gives a
      // negative index and is ignored.
      int index = e.Row - this.outputFormatGrid.Rows.Fixed;
      if (index < 0)
      {
        return;
      }

      // データ型取得
      DataType dataType = GetDataType(index);

      StartDataTypeForm(index);
    }

    /// <summary>
    /// グリッドマウスクリック時処理。
    /// </summary>
    /// <remarks>
    /// <para>たまにボタンクリックイベントが発生しないことがあるため、対策。</para>
    /// </remarks>
    /// <param name="sender">処理元オブジェクト。</param>
    /// <param name="e">イベント引数。</param>
    private void outputFormatGrid_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        int col = this.outputFormatGrid.MouseCol;
        int row = this.outputFormatGrid.MouseRow;
        // Only left clicks on the button column below the fixed rows count. Row - 1 matches row -
        // Rows.Fixed only while there is exactly one fixed row.
        if (col == GridButtonCol && this.outputFormatGrid.Rows.Fixed <= row)
        {
          this.StartDataTypeForm(row - 1);
        }
      }
    }

    /// <summary>
    /// データ型に沿ったダイアログを呼び出す。
    /// </summary>
    /// <param name="index"></param>
    private void StartDataTypeForm(int index)
    {
      // データ型取得
      DataType dataType = GetDataType(index);

      // AppUtil sorts the data types into Bit and Number. Any other category matches no case, so
      // no dialog opens.
      OperationDataType operationDataType = AppUtil.GetOperationDataType(dataType);
      switch (operationDataType)
      {
        // ビット
        case OperationDataType.Bit:
          using (OutputFormatBitForm form = new OutputFormatBitForm(this._convertFileType))
          {
            // 出力書式情報を設定
            form.OutputFormatBitInfo = this._formatInfo.OutputFormatBitInfo.Clone() as OutputFormatBitInfo;

            if (form.ShowDialog() == DialogResult.OK)
            {
              // 再描画
              this._isChanged = true;
              this._formatInfo.OutputFormatBitInfo = form.OutputFormatBitInfo;
              this.RedrawGrid();
            }
          }
          break;

        // 数値
        case OperationDataType.Number:
          using (OutputFormatNumberForm form = new OutputFormatNumberForm())
          {
            form.DataType = dataType;

            // 出力書式情報を設定
            form.OutputFormatNumberInfo = this._formatInfo.OutputFormatNumberInfoMap[dataType].Clone() as OutputFormatNumberInfo;

            if (form.ShowDialog() == DialogResult.OK)
            {
              // 再描画
              this._isChanged = true;
              this._formatInfo.OutputFormatNumberInfoMap[dataType] = form.OutputFormatNumberInfo;
              this.RedrawGrid();
            }
          }
          break;
      }
    }

    /// <summary>
    /// index番目のデータ型を返す。
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private static DataType GetDataType(int index)
    {
      // The array order must match grid rows 1 to 9. An index outside 0 to 8 throws
      // IndexOutOfRangeException, for example a paste target row beyond the data rows.
      DataType[] types =
        {
          DataType.Bit,
          DataType.Short,
          DataType.Long,
          DataType.UShort,
          DataType.ULong,
          DataType.Float,
          DataType.Double,
          DataType.Bcd16,
          DataType.Bcd32 };
      return types[index];
    }

    /// <summary>
    /// グリッドのキーダウン時処理。
    /// </summary>
    /// <param name="sender">処理元オブジェクト。</param>
    /// <param name="e">イベント引数。</param>
    private void outputFormatGrid_KeyDown(object sender, KeyEventArgs e)
    {
      // [Ctrl] + [C]
      if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
      {
        AppResult result = CopySetting();
        if (result.IsError)
        {
          result.ShowMessageBox(this);
          return;
        }
      }
      // [Ctrl] + [V]
      else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
      {
        AppResult result = PasteSetting();
        if (result.IsError)
        {
          result.ShowMessageBox(this);
          return;
        }
      }
    }

    /// <summary>
    /// 初期化ボタンクリック時処理。
    /// </summary>
    /// <param name="sender">処理元オブジェクト。</param>
    /// <param name="e">イベント引数。</param>
    private void defaultButton_Click(object sender, EventArgs e)
    {
      // はいいいえ確認
      DialogResult result = new OutputFormatDefaultConfirm()
                            .ShowMessageBox(this);
      // Only Cancel aborts. Any other result discards every current setting in favour of a freshly
      // constructed OutputFormatInfo, which is then pushed to the screen.
      if (result == DialogResult.Cancel)
      {
        return;
      }

      // 初期値の形式情報を作成
      this._formatInfo = new OutputFormatInfo();

      // 設定をフォームにセットする
      this.SetDataToScreen();
    }

    #region Excelからコピー＆ペースとでの機能追加対応

    /// <summary>
    /// グリッドを再描画します。
    /// </summary>
    private void RedrawGrid()
    {
      // スクリーン更新を一時的にオフ
      var currentRedraw = this.outputFormatGrid.Redraw;
      var currentLockedValue = isGridLocked;
      this.outputFormatGrid.Redraw = false;
      isGridLocked = true;
      try
      {
        // The bit row uses the bit formatter, and the eight numeric rows read the number map keyed
        // by their type, so the map needs an entry for each of those eight types.
        this.outputFormatGrid[GridBitRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatBitInfoText(this._formatInfo.OutputFormatBitInfo);

        this.outputFormatGrid[GridShortRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Short]);

        this.outputFormatGrid[GridLongRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Long]);

        this.outputFormatGrid[GridUShortRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.UShort]);

        this.outputFormatGrid[GridULongRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.ULong]);

        this.outputFormatGrid[GridFloatRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Float]);

        this.outputFormatGrid[GridDoubleRow, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Double]);

        this.outputFormatGrid[GridBcd16Row, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Bcd16]);

        this.outputFormatGrid[GridBcd32Row, GridFormatCol] = ConvertFormatInfoUtil.GetOutputFormatNumberInfoText(this._formatInfo.OutputFormatNumberInfoMap[DataType.Bcd32]);
      }
      finally
      {
        // スクリーン更新を元に戻す
        this.outputFormatGrid.ResizeRowHeight();
        this.outputFormatGrid.Redraw = currentRedraw;
        this.isGridLocked = currentLockedValue;
      }
    }

    /// <summary>
    /// コピーの設定が使用可能かどうかを返します。
    /// </summary>
    public static bool IsCopySetting()
    {
      // 常時コピー可能
      return true;
    }

    /// <summary>
    /// ペーストの設定が使用可能かどうかを返します。
    /// </summary>
    public static bool IsPasteSetting()
    {
      // 配列形式でなかったらエラーを返します
      string[][] textArray;
      // Paste counts as available only when the clipboard parses into a jagged string array.
      // PasteSetting parses the clipboard again rather than reusing this result.
      AppResult result = AppUtil.GetTextFromClipboard(out textArray);
      return !result.IsError;
    }
    /// <summary>
    /// 設定をコピーする。
    /// </summary>
    /// <returns></returns>
    public AppResult CopySetting()
    {
      // The wait cursor is restored in finally on every return path.
      this.Cursor = Cursors.WaitCursor;
      try
      {
        // 有効でなかったら何もしない。
        if (!IsCopySetting())
        {
          return new AppResult();
        }
        // The copied array mirrors the current selection's shape and goes to the clipboard through
        // AppUtil.
        string[][] textArray = GetCopyData();

        // 取得したデータをクリップボードに格納する
        AppUtil.SetTextToClipboard(textArray);

        return new AppResult();
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// 設定をペーストする。
    /// </summary>
    /// <returns></returns>
    public AppResult PasteSetting()
    {
      this.Cursor = Cursors.WaitCursor;
      try
      {
        // An unusable clipboard quietly returns success, so Ctrl+V with no suitable data shows no
        // message.
        if (!IsPasteSetting())
        {
          return new AppResult();
        }

        // クリップボード解析
        string[][] textArray;
        AppResult result = AppUtil.GetTextFromClipboard(out textArray);
        if (result.IsError)
        {
          return result;
        }
        // ペースト格納
        result = this.SetPasteData(textArray, ref this._isChanged);
        this.RedrawGrid();
        if (result.IsError)
        {
          var er = result.Error as PasteError;
          if(er != null){
            this.outputFormatGrid.Select(er.Row, er.Col);
          }
          return result;
        }

        return new AppResult();
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// コピーデータを返す。
    /// </summary>
    /// <returns></returns>
    private string[][] GetCopyData()
    {
      // The array has one row per selected row and one entry per selected column, and only
      // format-column cells carry text. For example, rows 1 and 2 across columns 0 to 2 give ["",
      // bit text, ""] and ["", short text, ""].
      FlexGridSelectionInfo selInfo = this.outputFormatGrid.SelectionInfo;
      List<int> rows = selInfo.SelRowList;
      List<int> cols = selInfo.SelColList;

      string[][] textArray = new string[rows.Count][];
      for (int i = 0; i < rows.Count; i++)
      {
        int row = rows[i];
        textArray[i] = new string[cols.Count];
        for (int j = 0; j < cols.Count; j++)
        {
          int col = cols[j];
          textArray[i][j] = string.Empty;
          if (col == GridFormatCol)
          {
            // Format cells hold the strings written by RedrawGrid, or null if the cell was never
            // written.
            textArray[i][j] = (string)this.outputFormatGrid[row, col];
          }
        }
      }
      return textArray;
    }

    /// <summary>
    /// ペーストをセットする。
    /// </summary>
    /// <param name="textArray"></param>
    /// <param name="isDataChanged"></param>
    private AppResult SetPasteData(string[][] textArray, ref bool isDataChanged)
    {
      // Clipboard row i goes to target row rows[i], and clipboard column j to cols[j]. Clipboard
      // data beyond the target lists is dropped, a target in the fixed rows ends the whole paste,
      // and columns other than the format column are skipped.
      FlexGridSelectionInfo selInfo = this.outputFormatGrid.SelectionInfo;
      List<int> rows = selInfo.PasteRowList;
      List<int> cols = selInfo.PasteColList;

      for (int i = 0; i < textArray.Length; i++)
      {
        if (i >= rows.Count)
        {
          break;
        }
        int row = rows[i];
        int index = row - this.outputFormatGrid.Rows.Fixed;
        if (index < 0)
        {
          break;
        }

        for (int j = 0; j < textArray[i].Length; j++)
        {
          if (j >= cols.Count)
          {
            break;
          }
          int col = cols[j];
          string text = textArray[i][j];
          if (col != GridFormatCol)
          {
            continue;
          }

          // 行からデータ型を取得
          var dataType = GetDataType(index);
          // Bit text is parsed with the form's code page. An on/off text error gets its own
          // message; other failures choose the double-string message for CSV and the char-string
          // message otherwise.
          if (dataType == DataType.Bit)
          {
            OutputFormatBitInfo formatInfo;
            var result = ConvertUtil.CheckOutputFormatBitInfo(text, this._codepage, out formatInfo);
            if (result.IsError)
            {
              if (result.Error as OutputFormatBitOnOffTextError != null)
              {
                return new AppResult(new PasteOutputFormatBitOnOffTextError(row, col));
              }
              if (this._convertFileType == ConvertFileType.CSV)
              {
                return new AppResult(new PasteOutputFormatBitCheckErrorDoubleString(row, col));
              }
              else
              {
                return new AppResult(new PasteOutputFormatBitCheckErrorCharString(row, col));
              }
            }
            this._formatInfo.OutputFormatBitInfo = formatInfo;
          }
          else
          {
            OutputFormatNumberInfo formatInfo;
            AppResult result = ConvertUtil.CheckOutputFormatNumberInfo(text, dataType, out formatInfo);
            // When parsing fails, the message depends on whether the type allows a hexadecimal
            // radix, so the user sees the rules that apply to that row.
            if (result.IsError)
            {
              // 基数選択可能なデータ型かどうかの確認
              var isHexadecimal = AppUtil.IsHexadecimalRadioButtonEnabled(dataType);
              if (isHexadecimal)
              {
                return new AppResult(new PasteOutputFormatHexEnabledCheckError(row, col));
              }
              else
              {
                return new AppResult(new PasteOutputFormatCheckError(row, col));
              }
            }
            this._formatInfo.OutputFormatNumberInfoMap[dataType] = formatInfo;
          }
          // The change flag and a redraw happen for each applied cell, and PasteSetting redraws
          // once more afterwards.
          isDataChanged = true;
          this.RedrawGrid();
        }
      }
      return new AppResult();
    }

    /// <summary>
    /// ポップアップメニューのOpening。
    /// </summary>
    private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      // 一覧の設定可能範囲なら有効
      this.contextMenuCopySetting.Enabled = IsCopySetting();

      // クリップボードのチェック範囲なら有効
      this.contextMenuPasteSetting.Enabled = IsPasteSetting();
    }

    /// <summary>
    /// 設定をコピー。
    /// </summary>
    private void contextMenuCopySetting_Click(object sender, EventArgs e)
    {
      // Menu commands share the keyboard path and show any error with this form as the owner.
      AppResult result = this.CopySetting();
      if (result.IsError)
      {
        result.ShowMessageBox(this);
      }
    }

    /// <summary>
    /// 設定をペースト。
    /// </summary>
    private void contextMenuPasteSetting_Click(object sender, EventArgs e)
    {
      AppResult result = this.PasteSetting();
      if (result.IsError)
      {
        result.ShowMessageBox(this);
      }
    }
    #endregion
  }
}
