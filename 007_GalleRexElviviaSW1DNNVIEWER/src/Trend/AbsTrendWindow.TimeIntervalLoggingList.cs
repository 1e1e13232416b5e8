/*
 * Builds and drives the time-interval logging list, a two-level tree grid with one parent row per
 * entry of graphInfoMap and one child row per shown signal. Columns hold the name (1), the cursor
 * time or value (2), the map key (3), a 0-based index within the file (4) and the signal number
 * (5). UpdateLoggingListForTimeInterval rebuilds or refreshes the grid, and the owner-draw handler
 * paints check images into column 1. Click, double-click and Space change signal visibility and
 * then call UpdateDisplayForTimeInterval and UpdateMenuItems. A selection change, including one
 * made by a mouse-down on the graph area that picks the signal band under the pointer, sets each
 * group's focus signal and redraws the graph.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using C1.Win.C1FlexGrid;



using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;

#pragma warning disable 618

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        #region メソッド
        #region private
        /// <summary>
        /// 各ロギングリストを更新する
        /// </summary>
        /// <param name="isUpdateRowInfo"></param>
        private void UpdateLoggingListForTimeInterval(bool isUpdateRowInfo)
        {
            // The selection handler is detached while rows are inserted and Row is reassigned, so
            // that it does not redraw the graph, status bar and menus against a half-built list.
            // It is reattached after the font update.
            c1FlexGrid_loggingListForTimeInterval.SelChange -= c1FlexGrid_loggingListForTimeInterval_SelChange;

            // Keeps the selected row index so that the selection can be restored after a rebuild.
            int backupRow = c1FlexGrid_loggingListForTimeInterval.Row;

            if (isUpdateRowInfo)
            {
                // A full row rebuild is optional, but the cursor column below is always refreshed.
                UpdateLoggingListRowInfo();
            }
            UpdateLoggingListCursorInfoColumn();

            // The grid and its empty area take the background color of the default graph's group
            // setting, so the list matches the graph background.
            GroupSetting setting = GetDefaultGraphInfo().Setting;
            Color backColor = DrawUtil.RgbToColor(setting.BackColorNum, DrawUtil.ColorGroup.BackColor);

            c1FlexGrid_loggingListForTimeInterval.BackColor = backColor;
            c1FlexGrid_loggingListForTimeInterval.Styles.EmptyArea.BackColor = backColor;
            c1FlexGrid_loggingListForTimeInterval.Styles.EmptyArea.Border.Color = backColor;

            // If the old row index no longer exists, selection falls back to row 1, the first file
            // row. Example: with a saved row of 7 and Rows.Count 5, 4 < 7, so row 1 is selected.
            if (c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1 < backupRow)
            {
                backupRow = 1;
            }

            c1FlexGrid_loggingListForTimeInterval.Row = backupRow;

            // Copies the displayed fore color of the current selection into the Highlight style.
            // The selection handler does the same after every selection change.
            c1FlexGrid_loggingListForTimeInterval.Styles.Highlight.ForeColor = c1FlexGrid_loggingListForTimeInterval.Selection.StyleDisplay.ForeColor;

            // Font size is reapplied at the current level after the rows and styles have been
            // replaced.
            UpdateFontSizeForTimeInterval(fontSizeList.CurrentLevel);
            c1FlexGrid_loggingListForTimeInterval.SelChange += c1FlexGrid_loggingListForTimeInterval_SelChange;

            panel_left.Refresh();
        }

        /// <summary>
        /// New rows are inserted from row 1 downward without clearing first, which pushes any
        /// existing rows below them. Setting Rows.Count to the final gridRow then cuts those old
        /// rows off. Example: two files with three shown signals each fill rows 1 to 8, so Count
        /// becomes 9.
        /// </summary>
        private void UpdateLoggingListRowInfo()
        {
            // 先頭はヘッダ
            int gridRow = 1;
            // One parent row per map entry, in the map's enumeration order, followed directly by
            // that file's child rows. UpdateLoggingListCursorInfoColumn and the hit-tests depend
            // on this parent-then-children layout.
            foreach (KeyValuePair<string, GraphInfo> item in graphInfoMap)
            {
                string fileName = item.Key;
                GroupSetting groupSetting = item.Value.Setting;

                // ファイル行
                c1FlexGrid_loggingListForTimeInterval.Rows.InsertNode(gridRow, 0);
                // Column 1 shows a name taken from the group setting. Column 3 holds the map key,
                // which later lookups use to find the file.
                c1FlexGrid_loggingListForTimeInterval[gridRow, 1] = GetFileNameFromGroupSetting(groupSetting);
                c1FlexGrid_loggingListForTimeInterval[gridRow, 3] = fileName;

                // ファイル行のスタイル設定
                CellStyle cellStyle = c1FlexGrid_loggingListForTimeInterval.Styles.Add(gridRow.ToString());
                // With a single file, the file row text uses the reverse of the background color
                // so that it stays readable. With multiple files, it uses the per-file color. Any
                // other mode keeps the style's default fore color.
                if (displayFileCount == DisplayFileCount.Single)
                {
                    cellStyle.ForeColor = DrawUtil.RgbToReverseColor(groupSetting.BackColorNum, DrawUtil.ColorGroup.ForeColor);
                }
                else if (displayFileCount == DisplayFileCount.Multiple)
                {
                    cellStyle.ForeColor = DrawUtil.RgbToColor(GetFileRowColor(fileName), DrawUtil.ColorGroup.ForeColor);
                }
                cellStyle.Border.Width = 0;
                c1FlexGrid_loggingListForTimeInterval.Rows[gridRow].Style = cellStyle;

                gridRow++;

                // 信号情報
                int signalCursorNo = 0;
                // Only the first ShowSignalCount signals of the group get child rows.
                for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                {
                    SignalSetting signalSetting = groupSetting[signalIndex];

                    c1FlexGrid_loggingListForTimeInterval.Rows.InsertNode(gridRow, 1);
                    c1FlexGrid_loggingListForTimeInterval[gridRow, 1] = signalSetting.Config.Name;
                    c1FlexGrid_loggingListForTimeInterval[gridRow, 3] = fileName;
                    // The cursor index restarts at 0 for each file, so it counts signals within
                    // that file and not within the whole grid.
                    c1FlexGrid_loggingListForTimeInterval[gridRow, 4] = signalCursorNo;
                    c1FlexGrid_loggingListForTimeInterval[gridRow, 5] = signalSetting.Config.No;

                    CellStyle cellStyle2 = c1FlexGrid_loggingListForTimeInterval.Styles.Add(gridRow.ToString());
                    // A signal row's text is drawn in that signal's line color.
                    cellStyle2.ForeColor = DrawUtil.RgbToColor(signalSetting.LineColorNum, DrawUtil.ColorGroup.ForeColor);
                    cellStyle2.Border.Width = 0;
                    c1FlexGrid_loggingListForTimeInterval.Rows[gridRow].Style = cellStyle2;

                    signalCursorNo++;
                    gridRow++;
                }
            }
            // Truncates the grid to the rows written above and removes any older rows that were
            // pushed below them.
            c1FlexGrid_loggingListForTimeInterval.Rows.Count = gridRow;
        }

        /// <summary>
        /// Walks the rows from top to bottom. A parent row loads its plot-info manager and shows
        /// the cursor time with milliseconds. Each following child row reads its value from that
        /// same manager, so this relies on every child row coming after its own file row.
        /// </summary>
        private void UpdateLoggingListCursorInfoColumn()
        {
            GraphPlotInfoManagerForTimeInterval planeInfoManager = null;

            for (int gridRow = 1; gridRow < c1FlexGrid_loggingListForTimeInterval.Rows.Count; gridRow++)
            {
                if (GetNodeLevel(gridRow) == NodeLevel.Parent)
                {
                    planeInfoManager = GetGraphPlotInfoManagerForTimeInterval(gridRow);

                    c1FlexGrid_loggingListForTimeInterval[gridRow, 2] = DateUtil.MakeDateTimeStringWithMillisecond(planeInfoManager.CursorPositionTime);
                }
                else if (GetNodeLevel(gridRow) == NodeLevel.Child)
                {
                    SignalSetting signalSetting = GetSignalSetting(gridRow);
                    long signalNo = signalSetting.Config.No;
                    Define.DATA_TYPE dataType = signalSetting.Config.DataType;

                    // The displayed value is looked up by signal number in the manager of the most
                    // recent file row.
                    c1FlexGrid_loggingListForTimeInterval[gridRow, 2] = planeInfoManager.GetCursorValueString(signalNo);
                }
            }
        }

        private void c1FlexGrid_loggingListForTimeInterval_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Header rows and indexes past the last row are ignored. So is an empty or null map,
            // because the row lookups need graph data.
            if (e.Row < 1 || e.Row > c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1)
            {
                return;
            }
            if (graphInfoMap == null || graphInfoMap.Count <= 0)
            {
                return;
            }

            // Only column 1, the name column, gets a check image. The other columns keep the
            // grid's own drawing.
            if (e.Col == 1)
            {
                // 描画先列
                if (GetNodeLevel(e.Row) == NodeLevel.Child)
                {
                    // 描画行
                    Image drawImage = GetChildNodeRowCheckStateImage(e.Row);
                    e.Image = drawImage;
                }
                else if (GetNodeLevel(e.Row) == NodeLevel.Parent)
                {
                    Image drawImage = GetParentNodeRowCheckStateImage(e.Row);
                    e.Image = drawImage;
                }
            }
        }


        /// <summary>
        /// 信号行のImageを取得する
        /// </summary>
        /// <param name="dataRowIndex">データ行</param>
        /// <returns></returns>
        private Image GetChildNodeRowCheckStateImage(int dataRowIndex)
        {
            // Only a signal row gets a composed image; any other row gets null.
            if (GetNodeLevel(dataRowIndex) != NodeLevel.Child)
            {
                return null;
            }

            SignalSetting signalSetting = GetSignalSetting(dataRowIndex);

            Bitmap drawLeftImage = null;
            if (signalSetting.IsVisible)
            {
                // The glyph is copied into a new Bitmap, so drawing into it does not touch the
                // grid's glyph.
                drawLeftImage = new Bitmap(c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Checked]);
            }
            else
            {
                drawLeftImage = new Bitmap(c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Unchecked]);
            }

            Color lineColor = DrawUtil.RgbToColor(signalSetting.LineColorNum, DrawUtil.ColorGroup.ForeColor);
            Bitmap drawRightImage = ImageUtil.GetLineImage(signalSetting.LineStyle, lineColor);

            // テキスト行の高さに合わせてＹ座標を設定する
            Size size = new Size(drawLeftImage.Size.Width + 6 + drawRightImage.Size.Width, c1FlexGrid_loggingListForTimeInterval.Rows.DefaultSize);
            int yPositionLeft = (size.Height - drawLeftImage.Height) / 2;
            int yPositionRight = (size.Height - drawRightImage.Height) / 2;

            // 二つの画像と設定した高さの画像作成
            Bitmap drawImage = new Bitmap(size.Width, size.Height);
            // The Graphics object is disposed in finally, even if drawing throws. The returned
            // bitmap passes to the caller.
            Graphics g = Graphics.FromImage(drawImage);
            try
            {
                g.DrawImage(drawLeftImage, 0, yPositionLeft);
                g.DrawImage(drawRightImage, drawLeftImage.Size.Width + 6, yPositionRight);
            }
            finally
            {
                g.Dispose();
            }


            return drawImage;
        }

        /// <summary>
        /// Image を取得する
        /// </summary>
        /// <param name="fileRowIndex">行番号</param>
        /// <returns></returns>
        private Image GetParentNodeRowCheckStateImage(int fileRowIndex)
        {
            // A file row's check state is derived from its signals rather than stored: no visible
            // signal gives unchecked, all visible gives checked, and a mix gives grayed.
            if (GetNodeLevel(fileRowIndex) != NodeLevel.Parent)
            {
                return null;
            }

            GroupSetting gorupSetting = GetGroupSetting(fileRowIndex);
            int visibleCount = 0;
            for (int index = 0; index < gorupSetting.ShowSignalCount; index++)
            {
                SignalSetting signalSetting = gorupSetting[index];
                if (signalSetting.IsVisible)
                {
                    visibleCount++;
                }
            }

            Bitmap drawLeftImage = null;
            // A file with ShowSignalCount 0 has visibleCount 0 and takes this first branch, so it
            // shows as unchecked and not as checked.
            if (visibleCount == 0)
            {
                drawLeftImage = new Bitmap(c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Unchecked]);
            }
            else if (visibleCount == gorupSetting.ShowSignalCount)
            {
                drawLeftImage = new Bitmap(c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Checked]);
            }
            else
            {
                drawLeftImage = new Bitmap(c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Grayed]);
            }
            return drawLeftImage;
        }

        /// <summary>
        /// ロギングリスト選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid_loggingListForTimeInterval_SelChange(object sender, EventArgs e)
        {
            // Row below 1 means the header or no selection, so nothing is updated.
            if (c1FlexGrid_loggingListForTimeInterval.Row < 1)
            {
                return;
            }

            // Hides the upper/lower bound text boxes first, then redraws the graph for the new
            // focus signal, then updates the status bar, multi-cursor info and menus.
            UpperLowerTextBoxVisibleChange(false, true);

            UpdateGraphAreaForTimeInterval();

            UpdateStatusBarForTimeInterval();

            UpdateMultiCursorInfoForTimeInterval();

            UpdateMenuItems();

            // Highlight text color is recopied because the selection's displayed style changes
            // with the row.
            c1FlexGrid_loggingListForTimeInterval.Styles.Highlight.ForeColor = c1FlexGrid_loggingListForTimeInterval.Selection.StyleDisplay.ForeColor;
        }

        private void c1FlexGrid_loggingListForTimeInterval_Click(object sender, EventArgs e)
        {
            int mouseRow = c1FlexGrid_loggingListForTimeInterval.MouseRow;

            // A click outside the data rows does nothing.
            if (mouseRow < 1 || mouseRow > c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1)
            {
                return;
            }

            // Works on the current Row and Col of the grid rather than the mouse row. The X
            // position is then checked to decide whether the click landed on the check glyph.
            int selectRow = c1FlexGrid_loggingListForTimeInterval.Row;
            int mouseCol = c1FlexGrid_loggingListForTimeInterval.Col;

            // チェック列がクリックされたときにチェック状態を反転させる
            if (mouseCol == 1)
            {
                // The check glyph sits after the collapse glyph and the right margin, and signal
                // rows are also shifted by the tree indent. Example: a collapse glyph of 9, a
                // margin of 2 and a check glyph of 13 accept X from 11 to 26 on a file row. With a
                // 16-pixel indent, a signal row accepts X from 27 to 42.
                int glyphCheckedWidth = c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Collapsed].Width;
                int treeIndentWidth = GetTreeIndentWidth();
                int drawGraphIndentWidth = c1FlexGrid_loggingListForTimeInterval.Margin.Right;
                int treeNodeWidth = c1FlexGrid_loggingListForTimeInterval.Glyphs[GlyphEnum.Checked].Width;
                
                // ファイル行のクリック
                if (GetNodeLevel(selectRow) == NodeLevel.Parent)
                {
                    MouseEventArgs me = (MouseEventArgs)e;

                    // ノード上の座標チェック
                    if (me.X < glyphCheckedWidth + drawGraphIndentWidth ||
                        me.X > glyphCheckedWidth + drawGraphIndentWidth + treeNodeWidth + drawGraphIndentWidth)
                    {
                        return;
                    }

                    GroupSetting groupSetting = GetGroupSetting(selectRow);
                    // Checked hides all of the file's shown signals. Unchecked or grayed shows all
                    // of them, so a mixed file becomes fully visible on the first toggle.
                    CheckEnum state = GetCheckBoxStateFileRow(selectRow);

                    if (state == CheckEnum.TSChecked)
                    {
                        // 全信号を非表示にする
                        for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                        {
                            SignalSetting signalSetting = groupSetting[signalIndex];
                            signalSetting.IsVisible = false;
                        }
                    }
                    else if (state == CheckEnum.TSUnchecked || state == CheckEnum.TSGrayed)
                    {
                        // 全信号を表示する
                        for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                        {
                            SignalSetting signalSetting = groupSetting[signalIndex];
                            signalSetting.IsVisible = true;
                        }
                    }

                }
                // 信号行のクリック
                else if (GetNodeLevel(selectRow) == NodeLevel.Child)
                {
                    MouseEventArgs me = (MouseEventArgs)e;

                    // ノード上の座標チェック
                    if (me.X < glyphCheckedWidth + treeIndentWidth + drawGraphIndentWidth ||
                        me.X > glyphCheckedWidth + treeIndentWidth + drawGraphIndentWidth + treeNodeWidth + drawGraphIndentWidth)
                    {
                        return;
                    }

                    SignalSetting signalSetting = GetSignalSetting(selectRow);
                    // A signal row's visibility is toggled on its own. The file row's image
                    // follows from the recount at its next draw.
                    signalSetting.IsVisible = !signalSetting.IsVisible;
                }
                                
                // Redraw and menu updates run for any click in column 1 that passes the row check,
                // whether or not the visibility changed.
                UpdateDisplayForTimeInterval();
                UpdateMenuItems();
            }
        }

        /// <summary>
        /// Uses the row under the mouse and applies the same toggle rules as Click, without any X
        /// hit-test, so a double-click anywhere on a row toggles it.
        /// </summary>
        private void c1FlexGrid_loggingListForTimeInterval_DoubleClick(object sender, System.EventArgs e)
        {
            int mouseRow = c1FlexGrid_loggingListForTimeInterval.MouseRow;

            if (mouseRow < 1 || mouseRow > c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1)
            {
                return;
            }

            CheckEnum state = GetCheckBoxStateFileRow(mouseRow);

            if (GetNodeLevel(mouseRow) == NodeLevel.Parent)
            {
                GroupSetting groupSetting = GetGroupSetting(mouseRow);
                if (state == CheckEnum.TSChecked)
                {
                    // 全信号を非表示にする
                    for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                    {
                        SignalSetting signalSetting = groupSetting[signalIndex];
                        signalSetting.IsVisible = false;
                    }
                }
                else if (state == CheckEnum.TSUnchecked || state == CheckEnum.TSGrayed)
                {
                    // 全信号を表示する
                    for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                    {
                        SignalSetting signalSetting = groupSetting[signalIndex];
                        signalSetting.IsVisible = true;
                    }
                }
            }
            else if (GetNodeLevel(mouseRow) == NodeLevel.Child)
            {
                SignalSetting signalSetting = GetSignalSetting(mouseRow);
                signalSetting.IsVisible = !signalSetting.IsVisible;
            }
            UpdateDisplayForTimeInterval();
            UpdateMenuItems();
        }

        private void c1FlexGrid_loggingListForTimeInterval_MouseDown(object sender, MouseEventArgs e)
        {
            int mouseDownMouseRow = c1FlexGrid_loggingListForTimeInterval.MouseRow;

            // Pressing on any data row hides the bound text boxes.
            if (mouseDownMouseRow >= 1)
            {
                UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
            }

            // A right-click in the list has no graph position, so the three cursor-move items are
            // disabled before the popup appears. The window is then activated.
            if (e.Button == MouseButtons.Right)
            {
                // ポップアップメニューのサブアイテムの表示状態を更新する
                UpdateGraphAreaPopupMenuItems();
                // カーソル移動用メニューアイテムの状態更新
                this.toolStripMenuItem_moveRedCursorHere.Enabled = false;
                this.toolStripMenuItem_moveBlueCursorHere.Enabled = false;
                this.toolStripMenuItem_moveOneShotCursorHere.Enabled = false;
                base.Activate();
            }
        }

        /// <summary>
        /// c1FlexGrid_loggingListForTimeInterval_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1FlexGrid_loggingListForTimeInterval_KeyDown(object sender, KeyEventArgs e)
        {
            int selectedRow = c1FlexGrid_loggingListForTimeInterval.Row;

            // PageUp/PageDown and Ctrl+Up/Down are marked handled, so the grid does not act on
            // them. The other checks below still run.
            if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
            {
                e.Handled = true;
            }
            if (e.Control)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                }
            }

            // 選択行がファイル行の時、左矢印キーでRowを折りたたむ
            if (GetNodeLevel(selectedRow) == NodeLevel.Parent && e.KeyCode == Keys.Left)
            {
                if (e.Shift && e.Alt)
                {
                    e.Handled = true;
                    return;
                }
                c1FlexGrid_loggingListForTimeInterval.Rows[selectedRow].Node.Collapsed = true; // Node折りたたみ
                e.Handled = true;
                return;
            }
            // 左矢印キー
            else if (e.KeyCode == Keys.Left)
            {
                // Unless both Shift and Alt are held, Left on a signal row moves the selection to
                // its file row, which it finds through the file key in column 3.
                if (!e.Shift || !e.Alt)
                {
                    if (GetNodeLevel(selectedRow) == NodeLevel.Parent)
                    {
                        bool isNodeAlreadyCollapsed = c1FlexGrid_loggingListForTimeInterval.Rows[selectedRow].Node.Collapsed;
                        if (!isNodeAlreadyCollapsed)
                        {
                            c1FlexGrid_loggingListForTimeInterval.Rows[selectedRow].Node.Collapsed = true; // Node折りたたみ
                        }
                    }
                    else if (GetNodeLevel(selectedRow) == NodeLevel.Child)
                    {
                        string fileName = GetFileName(selectedRow);
                        c1FlexGrid_loggingListForTimeInterval.Row = GetGridFileRowIndex(fileName);
                    }
                }
                e.Handled = true;
                return;
            }
            // 右矢印キー
            else if (e.KeyCode == Keys.Right)
            {
                // Right on a collapsed file row expands it. On an expanded file row it moves to
                // the next row, which is that file's first signal. Right on a signal row does
                // nothing but is still handled.
                if (!e.Shift || !e.Alt)
                {
                    // 選択行がファイル行の時、右矢印キーで下の選択行に移行する
                    if (GetNodeLevel(selectedRow) == NodeLevel.Parent)
                    {
                        bool isNodeAlreadyCollapsed = c1FlexGrid_loggingListForTimeInterval.Rows[selectedRow].Node.Collapsed;
                        if (isNodeAlreadyCollapsed)
                        {
                            c1FlexGrid_loggingListForTimeInterval.Rows[selectedRow].Node.Collapsed = false;                             // Node展開
                        }
                        else
                        {
                            c1FlexGrid_loggingListForTimeInterval.Row += 1;
                        }
                    }
                }
                e.Handled = true;
                return;
            }
            // スペースキー
            else if (e.KeyCode == Keys.Space)
            {
                // Space applies the same rules as a click on the check glyph. It toggles the
                // selected signal, or shows/hides all signals of the selected file.
                CheckEnum state = GetCheckBoxStateFileRow(selectedRow);

                // ファイル行
                if (GetNodeLevel(selectedRow) == NodeLevel.Parent)
                {
                    GroupSetting groupSetting = GetGroupSetting(selectedRow);

                    if (state == CheckEnum.TSChecked)
                    {
                        // 全信号を非表示にする
                        for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                        {
                            SignalSetting signalSetting = groupSetting[signalIndex];
                            signalSetting.IsVisible = false;
                        }
                    }
                    else if (state == CheckEnum.TSUnchecked || state == CheckEnum.TSGrayed)
                    {
                        // 全信号を表示する
                        for (int signalIndex = 0; signalIndex < groupSetting.ShowSignalCount; signalIndex++)
                        {
                            SignalSetting signalSetting = groupSetting[signalIndex];
                            signalSetting.IsVisible = true;
                        }
                    }
                }
                // 信号行
                else if (GetNodeLevel(selectedRow) == NodeLevel.Child)
                {
                    SignalSetting signalSetting = GetSignalSetting(selectedRow);
                    signalSetting.IsVisible = !signalSetting.IsVisible;
                }

                UpdateDisplayForTimeInterval();
                UpdateMenuItems();
            }
        }

        private void c1FlexGrid_loggingListForTimeInterval_BeforeMouseMove(object sender, MouseEventArgs e)
        {
            // Before each mouse move, the grid's LeftCellImageWidth is set to the width of the
            // check image under the pointer, or 0 when the pointer is not over one.
            c1FlexGrid_loggingListForTimeInterval.LeftCellImageWidth = GetLeftImageWidth();
        }

        /// <summary>
        /// Builds the same image that owner-draw would use for the cell under the mouse and returns
        /// its width. It returns 0 outside the data rows or outside column 1.
        /// </summary>
        private int GetLeftImageWidth()
        {
            int imageWidth = 0;

            int mouseRowIndex = c1FlexGrid_loggingListForTimeInterval.MouseRow;
            int mouseColIndex = c1FlexGrid_loggingListForTimeInterval.MouseCol;

            // マウス位置がデータ行の範囲外
            if (mouseRowIndex < 1 || mouseRowIndex > c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1)
            {
                return imageWidth;
            }

            if (mouseColIndex == 1)
            {
                // 信号行
                if (GetNodeLevel(mouseRowIndex) == NodeLevel.Child)
                {
                    Image leftImage = GetChildNodeRowCheckStateImage(mouseRowIndex);
                    imageWidth = leftImage.Width;
                }
                // ファイル行
                else if (GetNodeLevel(mouseRowIndex) == NodeLevel.Parent)
                {
                    Image leftImage = GetParentNodeRowCheckStateImage(mouseRowIndex);
                    imageWidth = leftImage.Width;
                }
            }

            return imageWidth;
        }

        /// <summary>
        /// 一覧の選択が変更された時にグラフ領域を更新する
        /// </summary>
        private void UpdateGraphAreaForTimeInterval()
        {
            // 既存処理で選択行のファイル情報を取得している、その処理を利用する
            int selectedRowIndex = c1FlexGrid_loggingListForTimeInterval.Row;
            // The file key comes from column 3 of the selected row, whether that row is a file row
            // or a signal row.
            string selectedFileName = GetFileName(selectedRowIndex);

            // Focus signal numbers must be updated before UpdateGraph runs, because the graph area
            // receives the whole map.
            UpdateGroupUserSetting(selectedRowIndex, selectedFileName);

            graphAreaForTimeInterval.UpdateGraph(graphInfoMap, selectedFileName);

            // Repaints the panel that holds the graph area.
            panel_rightTop.Refresh();
        }

        private void UpdateGroupUserSetting(int selectedRowIndex, string selectedFileName)
        {
            // A file row has no signal of its own, so the next row, that file's first signal row,
            // stands in for it.
            if (GetNodeLevel(selectedRowIndex) == NodeLevel.Parent)
            {
                selectedRowIndex++;
            }

            foreach (KeyValuePair<string, GraphInfo> item in graphInfoMap)
            {
                string fileName = item.Key;
                GroupUserSetting userSetting = item.Value.Setting.UserSetting;

                // The selected file gets the selected signal's number as its focus, and every
                // other file gets -1.
                if (selectedFileName == fileName)
                {
                    SignalSetting signalSetting = GetSignalSetting(selectedRowIndex);
                    userSetting.FocusSignalNo = signalSetting.Config.No;
                }
                else
                {
                    userSetting.FocusSignalNo = -1;
                }
            }
        }

        private void graphAreaForTimeInterval_Click(object sender, System.EventArgs e)
        {
            // A click on the graph hides the bound text boxes, the same as a click in the list.
            UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);
        }

        private void graphAreaForTimeInterval_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click on the graph opens editing of the upper/lower bounds.
            EditUpperLowerBoundForTimeInterval(true);
        }

        private void graphAreaForTimeInterval_MouseDown(object sender, MouseEventArgs e)
        {
            // The current and previous pointer positions both start at the press point.
            graphAreaCursorPos.X = e.X;
            graphAreaCursorPos.Y = e.Y;
            graphAreaCursorPrePos.X = e.X;
            graphAreaCursorPrePos.Y = e.Y;

            UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);

            // 信号の描画領域内か？
            isSelectSignalArea = false;
            // Sets isSelectSignalArea if the press falls inside the graph band of any visible
            // signal. File rows are skipped.
            for (int i = 1; i < c1FlexGrid_loggingListForTimeInterval.Rows.Count; i++)
            {
                if (GetNodeLevel(i) != NodeLevel.Parent)
                {
                    SignalSetting signal = GetSignalSetting(i);
                    if (signal.IsVisible)
                    {
                        // The band top is canvasHeight times RatioOfDrawY, plus the top offset,
                        // the label font height and the name margin. The band height is
                        // canvasHeight times RatioOfDrawHeight, minus the label height and both
                        // margins, but never below the minimum graph size. Example: a canvas of
                        // 400 with RatioOfDrawY 0.25 puts the band 100 pixels plus offset, label
                        // and margin from the top.
                        float canvasHeight = graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
                        float canvasTop = canvasHeight * signal.RatioOfDrawY;
                        canvasTop += graphAreaForTimeInterval.GetTopOffset();
                        canvasTop += graphAreaForTimeInterval.LabelFont.Height;
                        canvasTop += Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;

                        float canvasHeightOfSignal = canvasHeight * signal.RatioOfDrawHeight;
                        canvasHeightOfSignal -= graphAreaForTimeInterval.LabelFont.Height;
                        canvasHeightOfSignal -= Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
                        if (canvasHeightOfSignal < Define.DRAW_SIGNAL_GRAPH_MINSIZE)
                        {
                            canvasHeightOfSignal = Define.DRAW_SIGNAL_GRAPH_MINSIZE;
                        }

                        if (canvasTop <= e.Y && e.Y <= canvasTop + canvasHeightOfSignal)
                        {
                            isSelectSignalArea = true;
                            break;
                        }
                    }
                }
            }

            // Marks the button as held over the graph, then lets the press change the selected
            // signal.
            graphBottonDown = true;

            ChangeSelectedSignalByGraphDownForTimeInterval();

            if (e.Button == MouseButtons.Right)
            {
                // ポップアップメニューのサブアイテムの表示状態を更新する
                UpdateGraphAreaPopupMenuItems();
                // カーソル移動用メニューアイテムの状態更新
                this.toolStripMenuItem_moveRedCursorHere.Enabled = this.CanMoveCursorForTimeInterval();
                this.toolStripMenuItem_moveBlueCursorHere.Enabled = this.ViewMultipleCursorMenuItemStatus.Checked;
                this.toolStripMenuItem_moveOneShotCursorHere.Enabled = this.ViewMultipleCursorMenuItemStatus.Checked;
                base.Activate();
            }
        }

        private void ChangeSelectedSignalByGraphDownForTimeInterval()
        {
            // 既定のマウスカーソル表示時のみ選択信号を変更する
            if (Cursor != Cursors.Default)
            {
                return;
            }

            int selectedRow = c1FlexGrid_loggingListForTimeInterval.Row;
            SignalSetting selSignal = GetSignalSetting(selectedRow);

            // This hit-test uses the band top and height from the graph area itself. Each band's
            // height is raised to at least label height + name margin + minimum graph size +
            // bottom margin.
            float canvasHeight = graphAreaForTimeInterval.GetGraphDrawCanvasHeight();
            float canvasTop = graphAreaForTimeInterval.GetSignalCanvasTop(selSignal);
            float canvasHeightOfSignal = graphAreaForTimeInterval.GetSignalCanvasHeight(selSignal);
            float minimumY = graphAreaForTimeInterval.LabelFont.Height
                            + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN
                            + Define.DRAW_SIGNAL_GRAPH_MINSIZE
                            + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
            if (canvasHeightOfSignal < minimumY)
            {
                canvasHeightOfSignal = minimumY;
            }

            // A press inside the band of the selected, visible signal keeps the current selection.
            // The band edges are truncated to int before comparing.
            if (selSignal.IsVisible &&
                graphAreaCursorPos.Y >= (int)canvasTop &&
                graphAreaCursorPos.Y <= (int)(canvasTop + canvasHeightOfSignal))
            {
                // 選択行の信号内ならばそのまま
                return;
            }

            // 下の行から順にクリック位置の信号を探す
            for (int i = c1FlexGrid_loggingListForTimeInterval.Rows.Count - 1; i >= 1; i--)
            {
                // ファイル行は飛ばす
                if (GetNodeLevel(i) != NodeLevel.Parent)
                {
                    SignalSetting signal = GetSignalSetting(i);
                    if (signal.IsVisible)
                    {
                        canvasTop = graphAreaForTimeInterval.GetSignalCanvasTop(signal);
                        canvasHeightOfSignal = graphAreaForTimeInterval.GetSignalCanvasHeight(signal);
                        if (canvasHeightOfSignal < minimumY)
                        {
                            canvasHeightOfSignal = minimumY;
                        }

                        if (graphAreaCursorPos.Y >= (int)canvasTop &&
                            graphAreaCursorPos.Y <= (int)(canvasTop + canvasHeightOfSignal))
                        {
                            // Select fires the SelChange handler, which updates the focus signal
                            // and redraws the graph. A press outside every band leaves the
                            // selection unchanged.
                            c1FlexGrid_loggingListForTimeInterval.Select(i, 1);
                            return;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
