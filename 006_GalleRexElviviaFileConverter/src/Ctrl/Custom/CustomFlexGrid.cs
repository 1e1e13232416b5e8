/*
 * A C1FlexGrid subclass that adds enabled and disabled states for single cells and for the whole
 * grid, fixed row heights, column width fitting and tooltips for cut-off text. A cell is marked
 * disabled by giving it a named style, and BeforeEdit refuses to edit such cells. When the whole
 * grid is disabled, EnabledChanged copies the data cells into backupData and blanks them. While
 * disabled, the new indexer reads and writes that copy, and re-enabling writes it back into the
 * cells. SizeChanged spreads width changes over the columns passed to SetExtentColList, measured
 * against backupSize, which InitializeControl sets once the grid is on its form.
 */
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Form;
using GalleRex.Elvivia.FileConverter.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
  /// <summary>
  /// カスタマイズしたグリッドコントロールです。
  /// </summary>
  public class CustomFlexGrid : C1FlexGrid
  {
    #region メンバ

    #region 定数
    /// <summary>
    /// GridColComboLisのボタンの文字列を表します。
    /// </summary>
    protected const string GridColComboLisButtonText = "...";
    /// <summary>
    /// Names of the four styles added in the constructor. GetCellEnabled recognises a disabled cell
    /// by comparing style names, so these names have to stay distinct.
    /// </summary>
    private const string CellStyleEnabledText = "Enabled";
    private const string CellStyleDisabledText = "Disabled";
    private const string CellStyleHeaderEnabledText = "HeaderEnabled";
    private const string CellStyleHeaderDisabledText = "HeaderDisabled";
    #endregion
    #region 変数
    /// <summary>
    /// Container that owns the tooltip, so disposing it in Dispose also disposes the tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// Indexes of the columns that absorb width changes in SizeChanged. The initial empty list
    /// turns that resizing off.
    /// </summary>
    private List<int> extentColList = new List<int>();
    /// <summary>
    /// Background colour saved when the grid is disabled and restored when it is enabled again.
    /// </summary>
    private Color backupBackColor = new Color();
    /// <summary>
    /// Copy of the non-fixed cells taken on disable, indexed as [row - Rows.Fixed, col -
    /// Cols.Fixed]. It stays null until the grid has been disabled once.
    /// </summary>
    private object[,] backupData;
    /// <summary>
    /// Enabled状態のセル用スタイルを表します。
    /// </summary>
    private CellStyle enabledCellStyle;
    /// <summary>
    /// Disabled状態のセル用スタイルを表します。
    /// </summary>
    private CellStyle disabledCellStyle;
    /// <summary>
    /// Enabled状態の固定行と固定列のセル用スタイルを表します。
    /// </summary>
    private CellStyle headerEnabledCellStyle;
    /// <summary>
    /// Disabled状態の固定行と固定列のセル用スタイルを表します。
    /// </summary>
    private CellStyle headerDisabledCellStyle;
    /// <summary>
    /// Grid size at the last resize. SizeChanged takes the width change from it.
    /// </summary>
    private Size backupSize = new Size();
    /// <summary>
    /// Form window state seen at the previous SizeChanged, used to spot a restore from minimized.
    /// </summary>
    private FormWindowState windowStateBk;
    /// <summary>
    /// Last cell under the mouse. The starting value -1 makes the first mouse move always check for
    /// a tooltip.
    /// </summary>
    private int _mouseMoveBackupRow = -1;
    private int _mouseMoveBackupCol = -1;

    #endregion
    #endregion
    
    #region コンポーネント デザイナで生成されたコード

    /// <summary> 
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      // Only a managed dispose releases the container. A finalizer call skips it and goes straight
      // to the base class.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup: no dragging or sorting, merging only in fixed cells, ExtendLastCol, delayed
    /// scrolling, and every event handler defined further down is wired here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFlexGrid));
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // $this
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AllowDragging = AllowDraggingEnum.None;
      this.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
      this.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.ExtendLastCol = true;
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomFlexGrid_MouseDown);
      this.Rows.DefaultSize = 16;
      this.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
      this.StyleInfo = resources.GetString("$this.StyleInfo");
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.SizeChanged += new System.EventHandler(this.CustomFlexGrid_SizeChanged);
      this.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.CustomFlexGrid_BeforeEdit);
      this.EnabledChanged += new System.EventHandler(this.CustomFlexGrid_EnabledChanged);
      this.LeaveEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.CustomFlexGrid_LeaveEdit);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomFlexGrid_MouseMove);
      this.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.CustomFlexGrid_AfterResizeColumn);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region メソッド
    /// <summary>
    /// 拡張列リストを設定するメソッドです。
    /// </summary>
    public void SetExtentColList(List<int> list)
    {
      // Keeps the caller's list object itself rather than a copy, so the caller's later changes to
      // it affect SizeChanged.
      this.extentColList = list;
    }

    /// <summary>
    /// インスタンスの初期化
    /// </summary>
    public CustomFlexGrid()
    {
      // この呼び出しはデザイナで必要です。
      this.InitializeComponent();

      // インスタンスのスタイルを作成し追加します。
      this.enabledCellStyle = this.Styles.Add(CellStyleEnabledText);
      // Disabled cells differ from enabled ones by background colour. The header styles change
      // only the text colour.
      this.enabledCellStyle.BackColor = SystemColors.Window;
      this.disabledCellStyle = this.Styles.Add(CellStyleDisabledText);
      this.disabledCellStyle.BackColor = SystemColors.ControlDark;
      this.headerEnabledCellStyle = this.Styles.Add(CellStyleHeaderEnabledText);
      this.headerEnabledCellStyle.ForeColor = SystemColors.ControlText;
      this.headerDisabledCellStyle = this.Styles.Add(CellStyleHeaderDisabledText);
      this.headerDisabledCellStyle.ForeColor = SystemColors.ControlDark;

      // Applies the 15/18 pixel heights to the rows present now. InitializeControl does it again
      // for rows added later.
      ResizeRowHeight();
    }

    /// <summary>
    /// インスタンスをフォームに追加した時の初期化
    /// </summary>
    public void InitializeControl()
    {
      // Resets row heights and records the current size as the baseline for SizeChanged, so the
      // first resize after the grid is placed on its form is measured from here.
      ResizeRowHeight();
      this.backupSize = this.Size;

      //スクロールを一番奥にセットしておく（スクロールありでも一度も操作されていない場合にスクロールバーが表示されない現象を防ぐ）
      this.ScrollPosition = new Point();

      // Fixed columns cannot be resized by the user. The loop variable counts columns despite its
      // name.
      for (int row = 0; row < this.Cols.Fixed; row++)
      {
        this.Cols[row].AllowResizing = false;
      }
    }

    /// <summary>
    /// 行高を再設定するメソッドです。
    /// </summary>
    public void ResizeRowHeight()
    {
      // Fixed rows get 15 pixels and data rows 18. For example, with Rows.Fixed = 1, row 0 gives 0
      // - 1 = -1, so 15, and row 1 gives 0, so 18. MouseMove relies on data rows being exactly 18
      // high.
      for (int intIndent = 0; intIndent < this.Rows.Count; intIndent++)
      {
        int nRowHeight;
        int nFixedIndent = (intIndent - this.Rows.Fixed);

        if (nFixedIndent < 0)
        {
          nRowHeight = 15;
        }
        else
        {
          nRowHeight = 18;
        }
        this.Rows[intIndent].Height = nRowHeight;
      }
    }

    /// <summary>
    /// セルのEnabledを設定するメソッドです。
    /// </summary>
    /// <param name="row">行番号</param>
    /// <param name="col">列番号</param>
    /// <param name="isEnabled">有効かどうか（Trueで有効、Falseで無効）</param>
    public void SetCellEnabled(int row, int col, bool isEnabled)
    {
      // Marks the cell only by swapping its style. Editing is then blocked in BeforeEdit, and
      // GetCellEnabled reads the state back from the style.
      if (isEnabled)
      {
        this.SetCellStyle(row, col, this.enabledCellStyle);
      }
      else
      {
        this.SetCellStyle(row, col, this.disabledCellStyle);
      }
    }

    /// <summary>
    /// セルのEnabledを取得するメソッドです。
    /// </summary>
    /// <param name="row">行番号</param>
    /// <param name="col">列番号</param>
    /// <returns>有効かどうか（Trueで有効、Falseで無効）</returns>
    public bool GetCellEnabled(int row, int col)
    {
      // A cell with no style of its own, or with any style other than the disabled one, counts as
      // enabled.
      if (this.GetCellStyle(row, col) != null && (this.GetCellStyle(row, col).Name == this.disabledCellStyle.Name))
      {
        return false;
      }
      return true;
    }
    /// <summary>
    /// 指定したセルに格納されているデータを取得または設定するインデックサです。
    /// </summary>
    /// <param name="row">行番号</param>
    /// <param name="col">列番号</param>
    /// <value>セルに格納されているデータ</value>
    public new object this[int row, int col]
    {
      get
      {
        // While the grid is enabled, the indexer is a plain pass-through to the base cells.
        if (this.Enabled)
        {
          return base[row, col];
        }
        // While disabled, the value comes from the copy taken on disable, because the real cells
        // have been blanked. Fixed cells, or any cell before the first disable, return null.
        object data = null;
        if (this.backupData != null)
        {
          int backupDataRow = row - this.Rows.Fixed;
          int backupDataCol = col - this.Cols.Fixed;
          if (backupDataRow >= 0 && backupDataCol >= 0)
          {
            data = this.backupData[backupDataRow, backupDataCol];
          }
        }
        return data;
      }
      set
      {
        // An enabled grid writes the real cell. A disabled grid writes only the copy, so the value
        // shows up when the grid is enabled again.
        if (this.Enabled)
        {
          base[row, col] = value;
        }
        else
        {
          if (this.backupData != null)
          {
            int backupDataRow = row - this.Rows.Fixed;
            int backupDataCol = col - this.Cols.Fixed;

            // The copy has the size the grid had when it was disabled. Writes to rows or columns
            // added later, or to fixed cells, are silently dropped.
            int maxRow = this.backupData.GetLength(0);
            int maxCol = this.backupData.GetLength(1);

            //行列の上限の確認
            if (backupDataRow < 0 || backupDataCol < 0 || backupDataRow >= maxRow || backupDataCol >= maxCol)
            {
              return;
            }
            this.backupData[backupDataRow, backupDataCol] = value;
          }
        }
      }
    }

    /// <summary>
    /// ENABLEDプロパティの値が変更された時のイベントを処理を行うメソッドです。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_EnabledChanged(object sender, EventArgs e)
    {
      // Enabling gives the headers the enabled text colour, restores the background, writes the
      // saved values back and puts the cursor on the first data cell.
      if (this.Enabled)
      {
        // 固定行のセルのスタイルを設定します。
        for (int row = 0; row < this.Rows.Fixed; row++)
        {
          for (int col = 0; col < this.Cols.Count; col++)
          {
            // Fixed rows across every column.
            this.SetCellStyle(row, col, this.headerEnabledCellStyle);
          }
        }
        // 固定列のセルのスタイルを設定します。
        for (int col = 0; col < this.Cols.Fixed; col++)
        {
          for (int row = 0; row < this.Rows.Count; row++)
          {
            // Fixed columns down every row, so corner cells are styled twice.
            this.SetCellStyle(row, col, this.headerEnabledCellStyle);
          }
        }
        // 固定部分以外の背景色を設定します。
        this.BackColor = this.backupBackColor;
        // Restores the values saved when the grid was disabled, through the indexer, which now
        // writes to the real cells because Enabled is true. Rows and columns removed meanwhile
        // are skipped.
        for (int backupRow = 0; backupRow < this.backupData.GetLength(0) && backupRow < this.Rows.Count - this.Rows.Fixed; backupRow++)
        {
          for (int backupCol = 0; backupCol < this.backupData.GetLength(1) && backupCol < this.Cols.Count - this.Cols.Fixed; backupCol++)
          {
            int row = backupRow + this.Rows.Fixed;
            int col = backupCol + this.Cols.Fixed;

            this[row, col] = this.backupData[backupRow, backupCol];
          }
        }

        //1行目と1列目を選択する
        if( this.Rows.Count > this.Rows.Fixed )
        {
          // The cursor is moved only if a data row exists. The column is handled the same way.
          this.Row = this.Rows.Fixed;
        }
        if (this.Cols.Count > this.Cols.Fixed)
        {
          this.Col = this.Cols.Fixed;
        }
      }
      else
      {
        // 固定行のセルのスタイルを設定します。
        for (int row = 0; row < this.Rows.Fixed; row++)
        {
          for (int col = 0; col < this.Cols.Count; col++)
          {
            // Disabling first greys out the header text.
            this.SetCellStyle(row, col, this.headerDisabledCellStyle);
          }
        }
        // 固定列のセルのスタイルを設定します。
        for (int col = 0; col < this.Cols.Fixed; col++)
        {
          for (int row = 0; row < this.Rows.Count; row++)
          {
            this.SetCellStyle(row, col, this.headerDisabledCellStyle);
          }
        }

        // 固定部分以外の背景色を設定します。
        this.backupBackColor = this.BackColor;
        // The previous background colour is saved first, so that enabling can put it back.
        this.BackColor = SystemColors.ControlDark;

        // 値のバックアップを取ります。
        backupData = new object[this.Rows.Count - this.Rows.Fixed, this.Cols.Count - this.Cols.Fixed];
        for (int backupRow = 0; backupRow < this.backupData.GetLength(0); backupRow++)
        {
          for (int backupCol = 0; backupCol < this.backupData.GetLength(1); backupCol++)
          {
            int row = backupRow + this.Rows.Fixed;
            int col = backupCol + this.Cols.Fixed;

            // The current value is saved before the cell is blanked.
            this.backupData[backupRow, backupCol] = base[row, col];

            // A cell whose column has a SortedList<int,string> data map is set to its first key
            // rather than to an empty string. This keeps it a valid mapped value. For example,
            // with a map {0:"A", 1:"B"} the cell becomes 0.
            System.Collections.IDictionary dataMap = this.Cols[col].DataMap;
            System.Collections.Generic.SortedList<int, string> dataMapList = dataMap as System.Collections.Generic.SortedList<int, string>;

            if (dataMapList != null && dataMapList.Keys.Count > 0)
            {
              base[row, col] = dataMapList.Keys[0];
            }
            else
            {
              base[row, col] = string.Empty;
            }
          }
        }
        // -1 removes the cursor, so no cell shows as current while the grid is disabled.
        this.Row = -1;
        this.Col = -1;
      }
    }

    /// <summary>
    /// 行範囲を取得・設定するプロパティです。
    /// この値はCustomFlexGridの派生クラスが編集した値を返してください。
    /// </summary>
    public virtual List<int> SelectedRowList
    {
      get
      {
        // The base version returns a new empty list on every get and ignores set. Derived grids
        // override both.
        return new List<int>();
      }
      set
      {
      }
    }
    #endregion
    #region イベント

    /// <summary>
    /// 編集開始前のイベント処理です。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_BeforeEdit(object sender, RowColEventArgs e)
    {
      // Cancelling here stops the editor from opening on cells marked disabled by SetCellEnabled.
      if (!this.GetCellEnabled(e.Row, e.Col))
      {
        e.Cancel = true;
      }
    }

    private void CustomFlexGrid_LeaveEdit(object sender, RowColEventArgs e)
    {
      // Runs the custom text box's validation when editing ends. The flag passed in starts false,
      // and its value afterwards is not used.
      if (this.Editor is CustomTextBox)
      {
        CustomTextBox customTextBox = (Editor as CustomTextBox);
        bool isEnableClickCancelButton = false;
        customTextBox.DoValidate(ref isEnableClickCancelButton);
      }
    }

    /// <summary>
    /// マウス押下時のイベント処理です。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_MouseDown(object sender, MouseEventArgs e)
    {
      // Only a right click moves the cursor. Left clicks keep the grid's default behaviour.
      if (e.Button != MouseButtons.Right)
      {
        return;
      }
      this.Focus();
      HitTestInfo hitTest = this.HitTest();
      int hitRow = hitTest.Row;
      int hitCol = hitTest.Column;
      // Clicks on fixed rows or columns, or outside any cell, are ignored.
      if (hitRow < this.Rows.Fixed || hitCol < this.Cols.Fixed)
      {
        return;
      }

      //カーソル位置を開始セルとする判定
      if ((hitRow < this.Selection.r1 || hitRow > this.Selection.r2) ||
        (hitCol < this.Selection.c1 || hitCol > this.Selection.c2))
      {
        // The cursor moves only when the click falls outside the current selection, so
        // right-clicking inside a multi-cell selection keeps it.
        this.Row = hitRow;
        this.Col = hitCol;
      }
    }

    /// <summary>
    /// DisabledCellStyleプロパティです。
    /// </summary>
    public CellStyle DisabledCellStyle
    {
      get
      {
        // Exposes the same style object that SetCellEnabled assigns, so changes made to it apply
        // to every disabled cell.
        return this.disabledCellStyle;
      }
    }

    /// <summary>
    /// 列のリサイズ後のイベント処理です。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // Collects the visible columns and their total width. The later adjustments move width
      // between pairs of columns without changing this total.
      List<int> displayColList = new List<int>();
      int sumColWidth = 0;

      //リサイズ前に表示している列の幅の合計を計算
      for (int col = 0; col < this.Cols.Count; col++)
      {
        if (Cols[col].Visible)
        {
          displayColList.Add(col);
          sumColWidth += Cols[col].Width;
        }
      }

      int clientWidth = this.Width;
      //縦スクロールバーが表示される時は、縦スクロールバーの幅を引いておく
      //縦スクロールバーの自動表示はオフにしているので、幅をスクロールバーがあると仮定して引かないと
      //リサイズ方向に依存して上手く行かない。
      if (this.ScrollBarsVisible == ScrollBars.Vertical || this.ScrollBarsVisible == ScrollBars.Both)
      {
        // A vertical scrollbar is assumed to take 21 pixels and the border 4.
        clientWidth -= 21;
      }
      else
      {
        clientWidth -= 4;
      }

      //GridComboList(リンク設定用ボタンコンボ)の列は最終列とする。
      //この列を直接リサイズできないので、直前の列で表示幅合わせを行う。
      for (int listIdx = 1; listIdx < displayColList.Count; listIdx++)
      {
        int col = displayColList[listIdx];
        int prevCol = displayColList[listIdx - 1];

        if (this.Cols[col].ComboList == GridColComboLisButtonText)
        {
          int width = this.Cols[col].Width - 18;
          this.Cols[prevCol].Width += width;
          this.Cols[col].Width -= width;
        }
      }

      //最終列もGridComboList(リンク設定用ボタンコンボ)なら直前の列で表示幅合わせを行う。
      if (displayColList.Count > 1)
      {
        int col = displayColList[displayColList.Count - 1];
        int prevCol = displayColList[displayColList.Count - 2];

        if (this.Cols[col].ComboList == GridColComboLisButtonText)
        {
          int width = clientWidth - sumColWidth;
          if (width > 0)
          {
            this.Cols[prevCol].Width += width;
          }
        }
      }

      //横スクロールバーを考慮して表示幅合わせを行う。
      int resizeCol = e.Col;
      // A negative column index means no particular column was resized, so only the button fitting
      // above applies.
      if (resizeCol < 0)
      {
        return;
      }

      if (this.ScrollBarsVisible == ScrollBars.Horizontal || this.ScrollBarsVisible == ScrollBars.Both)
      {
        // The visible width is adjusted by the horizontal scroll offset.
        clientWidth -= this.ScrollPosition.X;
      }

      // When the resized column ends within 10 pixels of the right edge or past it, it is trimmed
      // back. For example, clientWidth 500 and Left 400 give a width of 90. For a button column,
      // the column before it is trimmed instead, leaving a further 18 pixels for the button.
      if (this.Cols[resizeCol].Right > (clientWidth - 10))
      {
        if (this.Cols[resizeCol].ComboList == GridColComboLisButtonText)
        {
          int index = displayColList.IndexOf(resizeCol);
          if (index > 0)
          {
            int prevCol = displayColList[index - 1];

            this.Cols[prevCol].Width = clientWidth - this.Cols[prevCol].Left - 10 - 18;
          }
        }
        else
        {
          this.Cols[resizeCol].Width = clientWidth - this.Cols[resizeCol].Left - 10;
        }
      }
    }

    /// <summary>
    /// サイズ変更後のイベント処理です。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_SizeChanged(object sender, EventArgs e)
    {
      // Resizing only happens when extension columns have been set.
      if (this.extentColList.Count > 0)
      {
        FileConverterForm form = this.Parent as FileConverterForm;
        if (form != null)
        {
          // Minimizing and restoring only move the baseline, without changing columns, so the
          // large size swing does not shrink the extension columns. A grid whose parent is not a
          // FileConverterForm skips this check.
          if (form.WindowState == FormWindowState.Minimized || this.windowStateBk == FormWindowState.Minimized)
          {
            this.backupSize = this.Size;
            this.windowStateBk = form.WindowState;
            return;
          }
          this.windowStateBk = form.WindowState;
        }
        // Integer division truncates toward zero and drops the remainder. For example, +30 over 4
        // columns gives +7 each, and -25 over 2 columns gives -12 each.
        int extendSize = (this.Width - backupSize.Width) / this.extentColList.Count;
        foreach (int i in this.extentColList)
        {
          // A width of at least 10 is kept. With 15 + (-12) = 3 the column is set to 10, and a
          // column already below 10 is left alone.
          if (this.Cols[i].Width + extendSize >= 10)
          {
            //拡張しても10以上の幅がとれているなら、拡張                
            this.Cols[i].Width = this.Cols[i].Width + extendSize;
          }
          else if (this.Cols[i].Width >= 10)
          {
            //拡張したら10を下回るが現在値が10以上なら、10にする
            this.Cols[i].Width = 10;
          }
        }
        // The new size becomes the baseline, so the dropped remainder is not added back later.
        backupSize = this.Size;
      }
    }
    /// <summary>
    /// マウス移動イベント処理です。
    /// 文字列幅がセルより幅がある場合、全文表示したToolTipを表示させるようにします。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CustomFlexGrid_MouseMove(object sender, MouseEventArgs e)
    {
      // A null text clears the tooltip. This happens when a button is pressed, over non-cell
      // areas, and when the text fits.
      string toolTipText = null;

      //マウスが押下されていない時のみ。 
      if (e.Button == MouseButtons.None)
      {
        int hitRow = this.MouseRow;
        int hitCol = this.MouseCol;

        // The rest runs only when the mouse enters a different cell, which avoids measuring on
        // every small move.
        if (hitRow == this._mouseMoveBackupRow && hitCol == this._mouseMoveBackupCol)
        {
          return;
        }
        this._mouseMoveBackupRow = hitRow;
        this._mouseMoveBackupCol = hitCol;

        if (hitRow >= 0 && hitCol >= 0)
        {
          string cellText = this.GetDataDisplay(hitRow, hitCol);
          System.Drawing.Rectangle rect = this.GetCellRect(hitRow, hitCol, false);
          // Cut to the visible part of the cell, so a partly scrolled cell compares its text
          // against what is actually shown.
          rect.Intersect(this.ClientRectangle);

          bool isPassed = false;
          // Data rows must show their full 18 pixels. A clipped data row fails this test, gets no
          // tooltip and clears the current one.
          if ((hitRow < this.Rows.Fixed)
            || (hitRow >= this.Rows.Fixed && rect.Height == 18))
          {
            isPassed = true;
          }

          if (isPassed)
          {
            using (Graphics graph = this.CreateGraphics())
            {
              CellStyle cellStyle = this.GetCellStyleDisplay(hitRow, hitCol);      //セルのスタイルを取得

              float cellTextWidth;
              float cellTextHeight;
              SizeF sizef = graph.MeasureString(cellText, cellStyle.Font);
              cellTextWidth = sizef.Width;
              cellTextHeight = graph.MeasureString(cellText, cellStyle.Font).Height;

              // Margins and border are added on each side, so that text just touching the cell
              // edge also counts as cut off.
              cellTextWidth += cellStyle.Margins.Left + cellStyle.Margins.Right + cellStyle.Border.Width;
              cellTextHeight += cellStyle.Margins.Top + cellStyle.Margins.Bottom + cellStyle.Border.Width;

              //文字列が幅or高さより大きい場合、ToolTipを表示させる
              if (cellTextWidth >= rect.Width || cellTextHeight >= rect.Height)
              {
                toolTipText = cellText;
              }
            }
          }
        }
      }
      // SetToolTip is called only when the text changes, so the tooltip does not restart.
      if (this.toolTip.GetToolTip(this) != toolTipText)
      {
        this.toolTip.SetToolTip(this, toolTipText);
      }
    }

    #endregion
  }
}
