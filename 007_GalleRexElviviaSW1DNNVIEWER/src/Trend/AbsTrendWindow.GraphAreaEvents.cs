/*
 * Turns mouse input on the trend graph area into actions: picking and moving or resizing a
 * signal's horizontal band, dragging the main and multiple graph cursors, and opening in-place
 * text boxes that edit a signal's upper and lower bounds. MouseDown records the press position and
 * selects the signal under the pointer. MouseMove first lets moveCursors set the application
 * cursor to VSplit or SizeWE near a graph cursor, and otherwise drags the selected band, with
 * graphAreaCursorPos and graphAreaCursorPrePos turning each move into an incremental delta. The
 * flags graphBottonDown, isSelectSignalArea and prevGraphCursorMove carry drag state between
 * events. Bound edits go through textBox_upper/textBox_lower, and AutoAdjustUpperLowerBound fits
 * bounds to the plotted values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	public partial class AbsTrendWindow : AbsMonitorWindow
	{
		#region イベント処理

		#region グラフ エリア

		/// <summary>
		/// Press handler that starts a possible drag; it stores the position, decides whether the
		/// press landed in the plot part of a checked signal's band, and lets
		/// ChangeSelectedSignalByGraphDown change the grid selection.
		/// </summary>
		private void graphArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.graphAreaCursorPos.X = e.X;
			this.graphAreaCursorPos.Y = e.Y;

			// The previous position is set equal to the current one, so the first MouseMove delta
			// of a drag starts from zero.
			this.graphAreaCursorPrePos.X = e.X;
			this.graphAreaCursorPrePos.Y = e.Y;

			this.UpperLowerTextBoxVisibleChange(false, true);

			isSelectSignalArea = false;
			// Row 0 is skipped; only checked rows are tested, and the first hit stops the scan.
			for (int i = 1; i < c1FlexGrid_loggingList.Rows.Count; i++)
			{
				if (Convert.ToBoolean(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_CHECK]))
				{
					int num = Convert.ToInt32(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_LIST_NUM].ToString());
					SignalSetting setting = this.groupSetting[num];

					// The band's plot part starts below the signal name (label height plus name
					// margin) and loses both margins from its height, floored at
					// DRAW_SIGNAL_GRAPH_MINSIZE; e.g. height 400 with offsets 20/30 gives alain
					// 350, and RatioOfDrawY 0.2 puts the band top at 90 before the label space is
					// added.
					float alain = graphArea.Height - graphArea.GetTopOffset() - graphArea.GetBottomOffset();
					float ytop = alain * setting.RatioOfDrawY;
					ytop += graphArea.GetTopOffset();
					ytop += graphArea.LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN;
					float graph_height = alain * setting.RatioOfDrawHeight;
					graph_height -= graphArea.LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
					if (graph_height < Define.DRAW_SIGNAL_GRAPH_MINSIZE)
					{
						graph_height = Define.DRAW_SIGNAL_GRAPH_MINSIZE;
					}

					if (ytop <= e.Y && e.Y <= ytop + graph_height)
					{
						this.isSelectSignalArea = true;
						break;
					}
				}
			}

			// The flag is set before the selection change, and ChangeSelectedSignalByGraphDown
			// reads graphAreaCursorPos stored above, so these steps must stay after the position
			// update.
			this.graphBottonDown = true;
			this.ChangeSelectedSignalByGraphDown();

			// On a right press the context menu items are synced with the status objects, and
			// cursor-move entries are enabled per cursor: the red one by CanMoveCursor, the blue
			// and one-shot ones by the multiple-cursor check state.
			if (e.Button == MouseButtons.Right)
			{
				this.UpdateGraphAreaPopupMenuItems();
				this.toolStripMenuItem_moveRedCursorHere.Enabled = this.CanMoveCursor();
				this.toolStripMenuItem_moveBlueCursorHere.Enabled = this.ViewMultipleCursorMenuItemStatus.Checked;
				this.toolStripMenuItem_moveOneShotCursorHere.Enabled = this.ViewMultipleCursorMenuItemStatus.Checked;

				Point p = graphArea.PointToClient(Cursor.Position);
                this.Activate();
			}
		}

		/// <summary>
		/// Copies Checked, Enabled and Visible from each menu status object onto its context menu
		/// twin, so the popup mirrors the main menu state at the moment it opens.
		/// </summary>
		private void UpdateGraphAreaPopupMenuItems()
		{
			toolStripMenuItem_graphAlignment.Checked = this.TrendGraphAlignmentMenuItemStatus.Checked;
			toolStripMenuItem_graphAlignment.Enabled = this.TrendGraphAlignmentMenuItemStatus.Enable;
			toolStripMenuItem_graphAlignment.Visible = this.TrendGraphAlignmentMenuItemStatus.Visible;

			toolStripMenuItem_graphSuperimpose.Checked = this.TrendGraphSuperimposeMenuItemStatus.Checked;
			toolStripMenuItem_graphSuperimpose.Enabled = this.TrendGraphSuperimposeMenuItemStatus.Enable;
			toolStripMenuItem_graphSuperimpose.Visible = this.TrendGraphSuperimposeMenuItemStatus.Visible;

			toolStripMenuItem_jumpCursor.Checked = this.TrendJumpCursorMenuItemStatus.Checked;
			toolStripMenuItem_jumpCursor.Enabled = this.TrendJumpCursorMenuItemStatus.Enable;
			toolStripMenuItem_jumpCursor.Visible = this.TrendJumpCursorMenuItemStatus.Visible;
			
			toolStripMenuItem_autoUpperLowerBound.Checked = this.TrendAutoUpperLowerBoundMenuItemStatus.Checked;
			toolStripMenuItem_autoUpperLowerBound.Enabled = this.TrendAutoUpperLowerBoundMenuItemStatus.Enable;
			toolStripMenuItem_autoUpperLowerBound.Visible = this.TrendAutoUpperLowerBoundMenuItemStatus.Visible;

			toolStripMenuItem_byDisplayTerm.Checked = this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.Checked;
			toolStripMenuItem_byDisplayTerm.Enabled = this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.Enable;
			toolStripMenuItem_byDisplayTerm.Visible = this.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.Visible;

			toolStripMenuItem_byAllTerm.Checked = this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.Checked;
			toolStripMenuItem_byAllTerm.Enabled = this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.Enable;
			toolStripMenuItem_byAllTerm.Visible = this.TrendAutoUpperLowerBoundByAllTermMenuItemStatus.Visible;

			toolStripMenuItem_editUpperLowerBound.Checked = this.TrendEditUpperLowerBoundMenuItemStatus.Checked;
			toolStripMenuItem_editUpperLowerBound.Enabled = this.TrendEditUpperLowerBoundMenuItemStatus.Enable;
			toolStripMenuItem_editUpperLowerBound.Visible = this.TrendEditUpperLowerBoundMenuItemStatus.Visible;

			toolStripMenuItem_multipleCursor.Checked = this.ViewMultipleCursorMenuItemStatus.Checked;
			toolStripMenuItem_multipleCursor.Enabled = this.ViewMultipleCursorMenuItemStatus.Enable;
			toolStripMenuItem_multipleCursor.Visible = this.ViewMultipleCursorMenuItemStatus.Visible;

			toolStripMenuItem_graphLegends.Checked = this.ViewGraphLegendsMenuItemStatus.Checked;
			toolStripMenuItem_graphLegends.Enabled = this.ViewGraphLegendsMenuItemStatus.Enable;
			toolStripMenuItem_graphLegends.Visible = this.ViewGraphLegendsMenuItemStatus.Visible;

			toolStripMenuItem_allChecked2.Checked = this.ViewAllCheckedMenuItemStatus.Checked;
			toolStripMenuItem_allChecked2.Enabled = this.ViewAllCheckedMenuItemStatus.Enable;
			toolStripMenuItem_allChecked2.Visible = this.ViewAllCheckedMenuItemStatus.Visible;

			toolStripMenuItem_allUnchecked2.Checked = this.ViewAllUncheckedMenuItemStatus.Checked;
			toolStripMenuItem_allUnchecked2.Enabled = this.ViewAllUncheckedMenuItemStatus.Enable;
			toolStripMenuItem_allUnchecked2.Visible = this.ViewAllUncheckedMenuItemStatus.Visible;

			toolStripMenuItem_cursorLabel.Checked = this.ViewCursorLabelMenuItemStatus.Checked;
			toolStripMenuItem_cursorLabel.Enabled = this.ViewCursorLabelMenuItemStatus.Enable;
			toolStripMenuItem_cursorLabel.Visible = this.ViewCursorLabelMenuItemStatus.Visible;

			toolStripMenuItem_graphProperty2.Checked = this.ViewPropertyMenuItemStatus.Checked;
			toolStripMenuItem_graphProperty2.Enabled = this.ViewPropertyMenuItemStatus.Enable;
			toolStripMenuItem_graphProperty2.Visible = this.ViewPropertyMenuItemStatus.Visible;


			toolStripMenuItem_realTimeMonitorSetting.Checked = this.ToolRealTimeMonitorSettingMenuItemStatus.Checked;
			toolStripMenuItem_realTimeMonitorSetting.Enabled = this.ToolRealTimeMonitorSettingMenuItemStatus.Enable;

			// The real-time monitor setting entry and its separator show only when this window is
			// a RealTimeMonitorTrendWindow, whatever its status object says about visibility.
			if (this is RealTimeMonitor.RealTimeMonitorTrendWindow)
			{
				toolStripMenuItem_realTimeMonitorSetting.Visible = true;
				toolStripSeparator1.Visible = true;
			}
			else
			{
				toolStripMenuItem_realTimeMonitorSetting.Visible = false;
				toolStripSeparator1.Visible = false;
			}
			toolStripMenuItem_bulkEditUpperLowerBound.Checked = this.TrendBulkEditUpperLowerBoundMenuItemStatus.Checked;
			toolStripMenuItem_bulkEditUpperLowerBound.Enabled = this.TrendBulkEditUpperLowerBoundMenuItemStatus.Enable;
			toolStripMenuItem_bulkEditUpperLowerBound.Visible = this.TrendBulkEditUpperLowerBoundMenuItemStatus.Visible;
		}

		/// <summary>
		/// Leaving the area resets the application cursor and clears the press and resize flags, so
		/// a drag does not resume when the pointer re-enters without a new press.
		/// </summary>
		private void graphArea_MouseLeave(object sender, EventArgs e)
		{
            Program.ThisApplication.Cursor = Cursors.Default;
			this.graphBottonDown = false;
			this.isDragWideNarrowUp = false;
			this.isDragWideNarrowDw = false;
		}

		private void graphArea_MouseMove(object sender, MouseEventArgs e)
		{
			// Mono still delivers a move queued before the switch to the time-interval plot hid this area (and cleared groupSetting).
			if (!this.graphArea.Visible) return;
			float draw_height = this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset(); //描画可能領域の高さ
			float draw_ytop = this.graphArea.GetTopOffset();//描画可能領域のｙ座標開始値

			// 信号エリアのドラッグ
            if (Program.ThisApplication.Cursor != Cursors.NoMoveVert) moveCursors(e.X, e.Y);

            // moveCursors, called just above unless a band drag already holds NoMoveVert, leaves
            // VSplit or SizeWE while over or dragging a graph cursor; in that case the band drag
            // below is skipped.
            if (Program.ThisApplication.Cursor == Cursors.VSplit || Program.ThisApplication.Cursor == Cursors.SizeWE)
			{
				//グラフカーソル移動可能な表示の場合は、信号エリアのドラッグは受け付けない
				return;
			}

			// judgeMouseOperationBySignalArea runs only while no button is held, so what it
			// decides is not re-evaluated in the middle of a drag.
			if (!this.graphBottonDown)
			{
				judgeMouseOperationBySignalArea(e.X, e.Y);
			}

			//マウスポインタが信号エリアをドラッグしているとき
			int graph_cursor_pos_y = e.Y;
			int graph_cursor_pos_x = e.X;
			// Y is clamped to the drawable band so a drag beyond the top or bottom offset cannot
			// push a band out of range; X is not clamped.
			if (graph_cursor_pos_y < draw_ytop) graph_cursor_pos_y = (int)draw_ytop;
			if (graph_cursor_pos_y > draw_ytop + draw_height) graph_cursor_pos_y = (int)(draw_ytop + draw_height);

			this.graphAreaCursorPos.X = graph_cursor_pos_x;
			this.graphAreaCursorPos.Y = graph_cursor_pos_y;

			// A band drag needs both a press and a press that landed inside a band; with the
			// scrollbar shown it also requires that no graph cursor drag is in progress
			// (prevGraphCursorMove == -1).
			if (this.graphBottonDown && this.isSelectSignalArea)
			{
				if ((this.panel_hScrollbar.Visible == false) || (this.panel_hScrollbar.Visible && this.prevGraphCursorMove == -1))
				{
                    Program.ThisApplication.Cursor = Cursors.NoMoveVert;
					// The band dragged is that of the grid's selected row, which MouseDown may
					// have just changed.
					int num = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
					SignalSetting curSetting = this.groupSetting[num];

					float graphheight = draw_height * curSetting.RatioOfDrawHeight;
					float mingraphheight = graphArea.LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
					// A band shorter than label, margins and minimum plot size is first raised to
					// that minimum as a ratio, capped at 1, and RatioOfDrawY is pulled back so the
					// band still ends at or before the bottom; e.g. draw_height 350 and a 35 pixel
					// minimum give ratio 0.1.
					if (graphheight < mingraphheight)
					{
						curSetting.RatioOfDrawHeight = mingraphheight / draw_height;
						if (curSetting.RatioOfDrawHeight > 1) curSetting.RatioOfDrawHeight = 1;
						if (curSetting.RatioOfDrawHeight + curSetting.RatioOfDrawY > 1) curSetting.RatioOfDrawY = 1 - curSetting.RatioOfDrawHeight;
					}

					// Resize drags change the band's height; the else branch moves the whole band
					// by the vertical delta.
					if (this.isDragWideNarrowUp || this.isDragWideNarrowDw)
					{
						float diff = 0;

						if (this.isDragWideNarrowUp)
						{
							// When dragging the top edge the pointer may not go below the bottom
							// edge minus minimum plot size and bottom margin; moving up gives a
							// positive diff, meaning growth.
							int grcheckposky = (int)(draw_ytop + draw_height * curSetting.RatioOfDrawY + draw_height * curSetting.RatioOfDrawHeight - Define.DRAW_SIGNAL_GRAPH_MINSIZE - Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN);
							if (grcheckposky < graphAreaCursorPos.Y)
							{
								graphAreaCursorPos.Y = grcheckposky;
							}
							diff = this.graphAreaCursorPrePos.Y - graphAreaCursorPos.Y;
						}
						else
						{
							// When dragging the bottom edge the pointer may not rise above band
							// top plus label, name margin and minimum plot size; moving down gives
							// a positive diff.
							int grcheckposkhigh = (int)(draw_ytop + draw_height * curSetting.RatioOfDrawY + this.graphArea.LabelFont.Height + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN);
							if (grcheckposkhigh > graphAreaCursorPos.Y)
							{
								graphAreaCursorPos.Y = grcheckposkhigh;
							}
							diff = this.graphAreaCursorPos.Y - this.graphAreaCursorPrePos.Y;
						}
						diff *= 1;

						// Growth is capped at the remaining height, rounded down to whole pixels:
						// with draw_height 350, current height 300.4 and diff 60, the remainder
						// 49.6 gives diff 49.
						if (draw_height < draw_height * curSetting.RatioOfDrawHeight + diff)
						{
							diff = draw_height - draw_height * curSetting.RatioOfDrawHeight - (draw_height - draw_height * curSetting.RatioOfDrawHeight) % 1;
						}
						this.calcSignalDrawingAreaWideNarrowRatio(curSetting, diff);
					}
					else
					{
						// A move uses the raw delta since the previous event;
						// calcSignalDrawingAreaUpDownRatio turns it into a new ratio.
						float diff = graphAreaCursorPos.Y - this.graphAreaCursorPrePos.Y;
						this.calcSignalDrawingAreaUpDownRatio(curSetting, diff);
					}

					this.UpdateDisplay();
					this.graphArea.Refresh();
				}
			}
			// The clamped position becomes the new reference, so deltas stay incremental and a
			// clamped resize measures the next delta from the clamp point.
			this.graphAreaCursorPrePos.X = this.graphAreaCursorPos.X;
			this.graphAreaCursorPrePos.Y = this.graphAreaCursorPos.Y;
		}

		/// <summary>
		/// A double click opens the bound editors only if it lands inside the selected signal's
		/// band.
		/// </summary>
		private void graphArea_DoubleClick(object sender, System.EventArgs e)
		{
			this.EditUpperLowerBound(true);
		}

		#endregion

		#region アッパー下端の編集-イベントハンドラ、抽象メソッド

		protected virtual void TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e)
		{
			this.EditUpperLowerBound(false);
		}

		private void OnEditUpperLowerBound(object sender, EventArgs e)
		{
			this.EditUpperLowerBound(false);
		}

		/// <summary>
		/// Places textBox_upper at the top and textBox_lower at the bottom of the selected signal's
		/// band, over the left axis area, filled with its current limits; hidden signals and BIT
		/// signals are not editable.
		/// </summary>
		private void EditUpperLowerBound(bool isDblClick)
		{
			try
			{
				GroupSetting signalNames = this.groupSetting;
				int num = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
				if (!signalNames[num].IsVisible)
				{
					// 非表示の波形をダブルクリックした場合
					return;
				}

                // シーケンサのLX/LYは編集できない事に対応
                if (signalNames[num].Config.DataType == Define.DATA_TYPE.BIT) return;

                // Unlike MouseDown, the band here includes the signal name area and is not floored
                // at a minimum height.
                float graphheight = graphArea.Height - graphArea.GetTopOffset() - graphArea.GetBottomOffset();
				float graphytop = graphArea.GetTopOffset() + graphheight * signalNames[num].RatioOfDrawY;
				float grayaheight = graphheight * signalNames[num].RatioOfDrawHeight;

				bool opTextBox = true;

				// Menu calls always open the editors; a double click opens them only when the
				// stored pointer Y lies within the band.
				if (isDblClick)
				{
					if ((graphAreaCursorPos.Y >= (int)(graphytop)) &&
						(graphAreaCursorPos.Y <= (int)(graphytop + grayaheight)))
					{
						opTextBox = true;
					}
					else
					{
						opTextBox = false;
					}
				}

				if (opTextBox)
				{
					// textbox_upperのテキストを書き換えるとイベントが起動し、
					// カーソル位置の値を取得する為textboxとタグを操作する為
					// 起動を一時的にoff
					this.upperLowerChangeLocked = true;

					string us = DrawUtil.GetValueString(signalNames[num].UpperLimit, Define.DATA_TYPE.DOUBLE);
					string ls = DrawUtil.GetValueString(signalNames[num].LowerLimit, Define.DATA_TYPE.DOUBLE);

					// When one limit prints in exponent form and the other is nonzero without one,
					// only that other limit (the lower one is checked first) is reformatted in
					// exponent form so both boxes look alike.
					int posls = ls.IndexOf('E');
					int posus = us.IndexOf('E');

					if (posls != -1 || posus != -1)
					{
						if (posls == -1 && signalNames[num].LowerLimit != 0)
						{
							ls = NumberFormatConverter.ToString(signalNames[num].LowerLimit, "0.0000E+000");
							posls = ls.IndexOf('E');
							// Drops the character just before 'E', i.e. the last mantissa digit;
							// with .NET-style formatting 1234.5 gives "1.2345E+003" and then
							// "1.234E+003".
							ls = ls.Remove(posls - 1, 1);
						}
						else if (posus == -1 && signalNames[num].UpperLimit != 0)
						{
							us = NumberFormatConverter.ToString(signalNames[num].UpperLimit, "0.0000E+000");
							posus = us.IndexOf('E');
							us = us.Remove(posus - 1, 1);
						}
					}

					// Both boxes take the left offset's width; the lower box's top is the band
					// bottom minus the box height, and Tag carries the setting that TextChanged
					// writes to.
					this.textBox_upper.Width = this.graphArea.GetLeftOffset();
					this.textBox_upper.Top = (int)graphytop + this.graphArea.Location.Y;
					this.textBox_upper.Left = this.graphArea.Location.X;
					this.textBox_upper.Tag = signalNames[num];
					this.textBox_upper.Text = us;
					this.textBox_upper.Visible = true;

					this.textBox_lower.Width = this.graphArea.GetLeftOffset();
					this.textBox_lower.Top = (int)(graphytop + grayaheight) - this.textBox_upper.Height + this.graphArea.Location.Y;
					this.textBox_lower.Left = this.graphArea.Location.X;
					this.textBox_lower.Tag = signalNames[num];
					this.textBox_lower.Text = ls;
					this.textBox_lower.Visible = true;

					this.upperLowerChangeLocked = false;

					// On a band shorter than two boxes, the lower box is pushed below the upper
					// one so the two never overlap.
					if (this.textBox_upper.Bottom > this.textBox_lower.Top)
					{
						this.textBox_lower.Top = this.textBox_upper.Bottom;
					}

					this.textBox_upper.Focus();
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				this.upperLowerChangeLocked = false;
			}
		}

		/// <summary>
		/// Applies the edited bounds live; a change is written only when both boxes convert
		/// together, so a partial entry such as a lone minus sign leaves the limits untouched.
		/// </summary>
		private void textBox_upperLower_TextChanged(object sender, EventArgs e)
		{
			if (this.upperLowerChangeLocked)
			{
				return;
			}

			try
			{
				// The setting comes from the upper box's Tag, set by EditUpperLowerBound; with no
				// Tag nothing happens.
				SignalSetting curSetting = (SignalSetting)this.textBox_upper.Tag;

				if (curSetting == null)
				{
					return;
				}

				object upper, lower;
				TrendUtil.ConvertUpperLowerResult result =
					TrendUtil.ConvertUpperLower(textBox_upper.Text, textBox_lower.Text,
						curSetting.Config.DataType, curSetting.IsLogScale, out upper, out lower);
				if (result != TrendUtil.ConvertUpperLowerResult.OK)
				{
					return;
				}

				// Converted values are stored as double whatever the data type, and the graph is
				// redrawn with the current settings.
				object num = Convert.ChangeType(upper, typeof(double));
				curSetting.UpperLimit = (double)num;
				num = Convert.ChangeType(lower, typeof(double));
				curSetting.LowerLimit = (double)num;

				this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
			}
			catch
			{
				// 何もしない
			}
		}

		private void OnAutoUpperLowerBoundByDisplayTerm(object sender, System.EventArgs e)
		{
			AutoAdjustUpperLowerBound(true, true);
		}

		private void OnAutoUpperLowerBoundByStoreTerm(object sender, System.EventArgs e)
		{
			AutoAdjustUpperLowerBound(false, true);
		}

		/// <summary>
		/// Sets each targeted signal's lower and upper limits to the smallest and largest plotted
		/// value, taken from the displayed term or the whole stored term; with the dialog, Yes
		/// targets every row, No only the selected row, Cancel nothing, and without the dialog
		/// every row is targeted.
		/// </summary>
		public void AutoAdjustUpperLowerBound(bool isDispTerm, bool isShowDialog)
		{
			if (this.graphPlotInfoManager == null)
			{
				return;
			}

			GroupSetting signalNames = this.groupSetting;

			int start = c1FlexGrid_loggingList.Row;
			int count = 1;

			if (isShowDialog)
			{
				DialogResult dialogresult = MessageBoxEx.Show(Program.ThisApplication, Resources.VIEWER_AUTO_ADJUST_UPPER_LOWER_BOUND, Define.VIEWER_TITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				if (dialogresult == DialogResult.Cancel)
				{
					return;
				}
				else if (dialogresult == DialogResult.Yes)
				{
					start = 1;
					count = c1FlexGrid_loggingList.Rows.Count - 1;
				}
			}
			else
			{
				start = 1;
				count = c1FlexGrid_loggingList.Rows.Count - 1;
			}

			// Rows are processed whether checked or not; grid row i maps to zero-based index i - 1
			// in the plot info manager.
			for (int i = start; i < start + count; i++)
			{
				int num = Convert.ToInt32(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_LIST_NUM].ToString());
				ArrayList values;

				if (isDispTerm)
				{
					values = this.graphPlotInfoManager.GetValuesList(i - 1, signalNames[num]);
				}
				else
				{
					values = this.graphPlotInfoManager.GetAllValuesList(i - 1, signalNames[num]);
				}

				// Fewer than two values leaves the limits unchanged; after sorting, the first and
				// last elements are the minimum and maximum.
				if (values.Count >= 2)
				{
					values.Sort();

					double lw = (double)signalNames[num].LowerLimit;
					double up = (double)signalNames[num].UpperLimit;

					// FLOAT values are passed through a float and its "G" text so the limit
					// matches the float's shortest form, e.g. 0.1f becomes 0.1 instead of
					// 0.100000001490116; if this throws, the existing limits are kept.
					if (signalNames[num].Config.DataType == Define.DATA_TYPE.FLOAT)
					{
						try
						{
							float fmax = NumberFormatConverter.ToSingle(values[0]);
							string work = NumberFormatConverter.ToString(fmax, "G");
							lw = NumberFormatConverter.DoubleParse(work);

							fmax = NumberFormatConverter.ToSingle(values[values.Count - 1]);
							work = NumberFormatConverter.ToString(fmax, "G");
							up = NumberFormatConverter.DoubleParse(work);
						}
						catch (Exception)
						{
						}
					}
					else
					{
						lw = (double)values[0];
						up = (double)values[values.Count - 1];
					}

					// A flat series only widens the limits to include its value and never shrinks
					// them; limits 0 to 10 with a constant 15 become 0 to 15, and a constant 5
					// leaves them unchanged.
					if (up == lw)
					{
						if (!((signalNames[num].LowerLimit <= lw) && (up <= signalNames[num].UpperLimit)))
						{
							if (signalNames[num].LowerLimit > lw)
							{
								signalNames[num].LowerLimit = lw;
							}
							if (signalNames[num].UpperLimit < up)
							{
								signalNames[num].UpperLimit = up;
							}
						}
					}
					else
					{
						signalNames[num].LowerLimit = lw;
						signalNames[num].UpperLimit = up;
					}
				}
			}

			// The graph is redrawn once after all rows are updated.
			this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
		}
		#endregion

		/// <summary>
		/// True only when plot data exists with at least one point and the monitor mode is not
		/// OFFLINE.
		/// </summary>
		protected bool CanMoveCursor()
		{
			if (this.graphPlotInfoManager == null) { return false; }
			if (this.graphPlotInfoManager.AllDataLength < 1) { return false; }

			if (this.monitorMode != Define.MONITOR_MODE.OFFLINE)
			{
				return true;
			}
			return false;
		}

		#endregion

		#region グラフ エリアのマウスダウン処理

		/// <summary>
		/// If the press is outside the selected signal's band, or that signal is hidden, selects
		/// the checked row whose band contains the press; the form's own Cursor must be Default for
		/// any change.
		/// </summary>
		private void ChangeSelectedSignalByGraphDown()
		{
			GroupSetting signalNames = groupSetting;

			if (Cursor != Cursors.Default) { return; }

			int num = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
			float graphheight = graphArea.Height - graphArea.GetTopOffset() - graphArea.GetBottomOffset();
			float graphytop = graphArea.GetTopOffset() + graphheight * signalNames[num].RatioOfDrawY;
			float grayaheight = graphheight * signalNames[num].RatioOfDrawHeight;

			float mingraphheight = graphArea.LabelFont.Height + Define.DRAW_SIGNAL_NAME_BOTTOM_MARGIN + Define.DRAW_SIGNAL_GRAPH_MINSIZE + Define.DRAW_SIGNAL_GRAPH_BOTTOM_MARGIN;
			if (grayaheight < mingraphheight)
			{
				grayaheight = mingraphheight;
			}

			// A press on the current selection keeps it, so overlapping bands do not steal the
			// selection from it.
			if (signalNames[num].IsVisible &&
				(this.graphAreaCursorPos.Y >= (int)(graphytop)) &&
				(this.graphAreaCursorPos.Y <= (int)(graphytop + grayaheight)))
			{
				return;
			}

			// Rows are scanned from last to first, so where bands overlap the highest row index
			// wins; with no hit the selection stays as it is.
			for (int i = c1FlexGrid_loggingList.Rows.Count - 1; i > 0; i--)
			{
				if (Convert.ToBoolean(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_CHECK]))
				{
					num = Convert.ToInt32(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_LIST_NUM].ToString());
					graphheight = this.graphArea.Height - this.graphArea.GetTopOffset() - this.graphArea.GetBottomOffset();
					graphytop = this.graphArea.GetTopOffset() + graphheight * signalNames[num].RatioOfDrawY;
					grayaheight = graphheight * signalNames[num].RatioOfDrawHeight;

					if (grayaheight < mingraphheight)
					{
						grayaheight = mingraphheight;
					}

					if ((this.graphAreaCursorPos.Y >= (int)(graphytop)) &&
						(this.graphAreaCursorPos.Y <= (int)(graphytop + grayaheight)))
					{
						c1FlexGrid_loggingList.Select(i, LEGENDS_COL_NUM_SELECT);
						break;
					}
				}
			}

			return;
		}

		#endregion

		/// <summary>
		/// Only while the horizontal scrollbar panel is shown, decides from the pointer position
		/// whether it is over the main cursor (VSplit) or the multiple cursor (SizeWE), and while
		/// the button is held moves that cursor to the pointer.
		/// </summary>
		private void moveCursors(int x, int y)
		{
			if (this.panel_hScrollbar.Visible)
			{
				if (this.graphPlotInfoManager == null)
				{
					return;
				}

				// pos and pos2 are cursor indices relative to the first visible sample, i.e. minus
				// the scroll value.
				int pos = this.graphPlotInfoManager.CursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;
				int pos2 = this.graphPlotInfoManager.MultiCursorCurrentIndex - this.hScrollBar_graph.hScrollBar.Value;

				//グラフ上の位置数算出用
				int GraphWidth = graphArea.Width - graphArea.GetLeftOffset() - graphArea.GetRightOffset();
				// A width of 1 is used instead of 0 to avoid dividing by zero.
				GraphWidth = GraphWidth != 0 ? GraphWidth : 1;

				//Formからグラフの縦軸を見て、カーソルを移動
				int _x = x;
				// The sample under the pointer is (MaxLength + 1) * graphX / GraphWidth in integer
				// math, with a tolerance of 1% of MaxLength; MaxLength 999, width 500 and graphX
				// 250 give index 500 and range 9, so a cursor at 491 to 509 is hit.
				int graphX = _x - graphArea.GetLeftOffset();
				//グラフの位置による値の算出
				int index = (this.graphPlotInfoManager.MaxLength + 1) * graphX / GraphWidth;
				//グラフの位置による値の誤差を+-1%にする
				int range = (int)(this.graphPlotInfoManager.MaxLength * 0.01);

				bool chkGraphAreaVideo = true;
				if (y < graphArea.GetTopOffset() || y > graphArea.Height - graphArea.GetBottomOffset())
				{
					chkGraphAreaVideo = false;
				}

				// The main cursor is tested first and wins when both are near; prevGraphCursorMove
				// (0 main, 1 multiple, -1 none) keeps a drag on the cursor it started with even if
				// the other comes close.
				if ((pos <= (index + range))
					&& (pos >= (index - range))
					&& chkGraphAreaVideo
					&& (this.prevGraphCursorMove == -1 || this.prevGraphCursorMove == 0)
					&& (pos >= 0)
					&& (graphX >= 0)
					&& (graphX <= GraphWidth))
				{
                    Program.ThisApplication.Cursor = Cursors.VSplit;
				}
				else if (this.ViewMultipleCursorMenuItemStatus.Checked
					&& (pos2 <= (index + range))
					&& (pos2 >= (index - range))
					&& chkGraphAreaVideo
					&& (this.prevGraphCursorMove == -1 || this.prevGraphCursorMove == 1)
					&& (pos2 >= 0)
					&& (graphX >= 0)
					&& (graphX <= GraphWidth))
				{
                    Program.ThisApplication.Cursor = Cursors.SizeWE;
				}
				else if (!this.graphBottonDown)
				{
                    // With no cursor hit and no button held, the pointer returns to default and
                    // nothing moves; with the button held, the current cursor shape decides the
                    // drag below even if the pointer has strayed beyond the tolerance.
                    Program.ThisApplication.Cursor = Cursors.Default;
					return;
				}

				// The index is clamped to the visible data range before the scroll value is added
				// back.
				if (index < 0)
				{
					index = 0;
				}
				if (index >= this.graphPlotInfoManager.DataLength)
				{
					index = this.graphPlotInfoManager.DataLength - 1;
				}

                // Main cursor drag: past the right or left plot edge it hands over to
                // moveCursorTimerStart; inside the plot it moves the cursor to the pointer's
                // sample.
                if (Program.ThisApplication.Cursor == Cursors.VSplit)
				{
					if (graphBottonDown)
					{
						if ((x > (this.graphArea.Left + this.graphArea.Width - this.graphArea.RightOffset)))
						{
							this.moveCursorTimerStart(true, false);
						}
						else if (x < (this.graphArea.Left + this.graphArea.LeftOffset))
						{
							this.moveCursorTimerStart(false, false);
						}
						else
						{
							// The timer is stopped once the pointer is back inside the plot, and
							// adding the scroll value turns the relative index into an absolute
							// one.
							this.timer_moveCursor.Enabled = false;
							//ズーム付加とスクロールタイマー停止用
							index += this.hScrollBar_graph.hScrollBar.Value;

							// In paired mode the multiple cursor follows at multiCursorDistance;
							// if it would fall outside 0 to AllDataLength - 1 the whole move is
							// dropped and neither cursor moves.
							if (isDoubleCursorMove)
							{
								//2個同時に動く
								int cr = index + this.multiCursorDistance;
								if (cr < 0 || cr > this.graphPlotInfoManager.AllDataLength - 1)
								{
									return;
								}
								this.graphPlotInfoManager.SetMultiCursorPos(cr);
							}

							this.graphPlotInfoManager.SetCursorPos(index);

							// The display is updated with the signal values at the new cursor
							// index, then the graph, visible side panels and status strip are
							// repainted at once.
							GraphPlotInfo curInfo = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(index);

							this.UpdateDisplay(curInfo);

							// グラフを再描画
							this.graphArea.Refresh();
							if (this.panel_left.Visible)
							{
								this.panel_left.Refresh();
							}
							if (this.panel_rightBottom.Visible)
							{
								this.panel_rightBottom.Refresh();
							}
							this.statusStrip.Refresh();
						}

						this.prevGraphCursorMove = 0;
						return;
					}
				}
                else if (Program.ThisApplication.Cursor == Cursors.SizeWE)
				{
					// Multiple cursor drag, mirroring the main cursor branch with roles swapped:
					// the main cursor follows at index minus multiCursorDistance, and the display
					// update takes no cursor info.
					if (this.graphBottonDown)
					{
						//2画面
						if ((x > (this.graphArea.Left + this.graphArea.Width - this.graphArea.RightOffset)))
						{
							this.moveCursorTimerStart(true, true);
						}
						else if (x < (this.graphArea.Left + this.graphArea.LeftOffset))
						{
							this.moveCursorTimerStart(false, true);
						}
						else
						{
							this.timer_moveCursor.Enabled = false;
							//ズーム付加とスクロールタイマー停止用
							index += this.hScrollBar_graph.hScrollBar.Value;

							if (isDoubleCursorMove)
							{
								//2個同時に動く
								int cr = index - this.multiCursorDistance;
								if (cr < 0 || cr > this.graphPlotInfoManager.AllDataLength - 1)
								{
									return;
								}
								this.graphPlotInfoManager.SetCursorPos(cr);
							}

							this.graphPlotInfoManager.SetMultiCursorPos(index);

							this.UpdateDisplay();

							// グラフを再描画
							this.graphArea.Refresh();
							if (this.panel_left.Visible)
							{
								this.panel_left.Refresh();
							}
							if (this.panel_rightBottom.Visible)
							{
								this.panel_rightBottom.Refresh();
							}
							this.statusStrip.Refresh();
						}

						this.prevGraphCursorMove = 1;
						return;
					}
				}

				// Reached when hovering without a press, so the next drag may start on either
				// cursor.
				this.prevGraphCursorMove = -1;
			}
		}
	}
}
