/*
 * Handles the time-interval view of the trend window: the status-bar cursor readout, the
 * horizontal scroll bar, and the view-menu toggles. The scroll path starts in the Scroll handler,
 * which records the event type in currentScrollEventType. The ValueChanged path reads that type,
 * moves the display range of the longest-span file, and shifts every other file in graphInfoMap by
 * the same amount. Each menu toggle flips its check state, copies it into every GraphInfo's user
 * settings, redraws the graph and refreshes the menu state. The multi-cursor panel derives value
 * and time differences between the cursor and the multi-cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Microsoft.VisualBasic;
using C1.Win.C1FlexGrid;
using BaseExtensions;
using muParserNET;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// 履歴トレンドグラフのフォームのクラスです。
	/// </summary>
	public partial class AbsTrendWindow : AbsMonitorWindow
	{
		/// <summary>
		/// グラフエリアでマウスUp時のイベントです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">MouseEventArgs</param>
		private void graphAreaForTimeInterval_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// カーソル移動用Timerを止める
			this.timer_moveCursor.Enabled = false;
			// Releasing the button ends the drag: the button-down flag is cleared, the pointer
			// shape goes back to the default, and the previous cursor-move value is reset to -1.
			this.graphBottonDown = false;
			Program.ThisApplication.Cursor = Cursors.Default;
			this.prevGraphCursorMove = -1;

		}

		/// <summary>
		/// グラフエリアが表示変更された場合のイベントです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void graphAreaForTimeInterval_Resize(object sender, System.EventArgs e)
		{
			// Nothing is drawn when no graph is loaded, so resizing an empty window does no work.
			if (this.graphInfoMap == null || this.graphInfoMap.Count <= 0)
			{
				return;
			}

			// 目盛り上限のテキストボックスの表示状態が変更になった場合の再描画処理
			UpperLowerTextBoxVisibleChangeForTimeInterval(false, true);

			// Redraws only after the text-box visibility has been rechecked for the new size, so
			// the graph is drawn with the final layout.
			UpdateGraphAreaForTimeInterval();

			// メニューの更新
			UpdateMenuItems();

			return;
		}

		/// <summary>
		/// ステータスバーの情報を更新します。
		/// </summary>
		/// <remarks>交点座標値表示処理について</remarks>
		private void UpdateStatusBarForTimeInterval()
		{
			//シグナル設定取得

			int selectRow = this.c1FlexGrid_loggingListForTimeInterval.Row;

			// A parent row in the grid has no signal of its own, so the row just below it (its
			// first child) supplies the file and signal shown in the status bar.
			if (GetNodeLevel(selectRow) == NodeLevel.Parent)
			{
				selectRow += 1;
			}

			string fileName = GetFileName(selectRow);
			GroupSetting groupSetting = this.graphInfoMap[fileName].Setting;
			SignalSetting signalSetting = GetSignalSetting(selectRow);
			// Every lookup here is keyed by the file name of the chosen row, so the group setting,
			// signal setting and plot manager all belong to the same logging file.
			GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = this.graphInfoMap[fileName].PlotInfoForTI;
            // KW#12129対応 ---
            if (this.c1FlexGrid_loggingListForTimeInterval.Rows.Count <= 0 ||
                graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.Count <= 0)
			{
				// シグナルなし
				this.label_cursorTime.Text = string.Empty;
				// Both labels are blanked when there are no rows or no plotted samples, so no
				// stale cursor readout stays on screen.
				this.label_cursorValue.Text = string.Empty;
				return;
			}
            // KW#12129対応 ---

			this.label_cursorTime.Text = Properties.Resources.VIEWER_CURSOR_TIME_LBL + " : "
										+ DateUtil.MakeDateTimeStringWithMillisecond(graphPlotInfoManagerForTimeInterval.CursorPositionTime);
			// The value text is built first; program and step details may be appended below before
			// the whole string is fitted to the label.
			this.label_cursorValue.Text = Properties.Resources.VIEWER_CURSOR_VAL_LABEL + " = "
										+ graphPlotInfoManagerForTimeInterval.GetCursorValueString(signalSetting.Config.No);

			// プログラム名・ステップ番号を表示する(ユニファイアSPEC:2.01.2 S57)
			if ((groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("LCPU"))
			{
				// Program name and step are appended only when a stored sample has exactly the
				// cursor time as its key; a cursor between samples adds nothing.
				DateTime cursorPositionTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
				if (graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(cursorPositionTime))
				{
					GraphPlotInfoForTimeInterval graphPlotInfoForTimeInterval = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GetGraphPlotInfo(cursorPositionTime);
					string programName = graphPlotInfoForTimeInterval.GetProgramNameString(groupSetting.CurrentCodePage);	// 縮めない長い方のプログラム名文字列
					// A step number counts as present when it is 0 or more. With both parts
					// present the suffix reads "(name,<step><step label>)"; otherwise only the
					// part that exists is shown.
					if ((string.Empty != programName) && (0 <= graphPlotInfoForTimeInterval.StepNumber))
					{
						this.label_cursorValue.Text += "(" + programName + "," + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
					else if (string.Empty != programName)
					{
						this.label_cursorValue.Text += "(" + programName + ")";
					}
					else if (0 <= graphPlotInfoForTimeInterval.StepNumber)
					{
						this.label_cursorValue.Text += "(" + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
				}
			}
			else if ((groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("QnUDVCPU"))
			{
				// Same suffix rules as the LCPU branch.
				DateTime cursorPositionTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
				if (graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(cursorPositionTime))
				{
					GraphPlotInfoForTimeInterval graphPlotInfoForTimeInterval = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GetGraphPlotInfo(cursorPositionTime);
					string programName = graphPlotInfoForTimeInterval.GetProgramNameString(groupSetting.CurrentCodePage);	// 縮めない長い方のプログラム名文字列
					if ((string.Empty != programName) && (0 <= graphPlotInfoForTimeInterval.StepNumber))
					{
						this.label_cursorValue.Text += "(" + programName + "," + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
					else if (string.Empty != programName)
					{
						this.label_cursorValue.Text += "(" + programName + ")";
					}
					else if (0 <= graphPlotInfoForTimeInterval.StepNumber)
					{
						this.label_cursorValue.Text += "(" + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
				}
			}
			else if ((groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("RCPU"))
			{
				// Same suffix rules as the LCPU branch. FX5CPU and any other module type append
				// nothing.
				DateTime cursorPositionTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
				if (graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.ContainsKey(cursorPositionTime))
				{
					GraphPlotInfoForTimeInterval graphPlotInfoForTimeInterval = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GetGraphPlotInfo(cursorPositionTime);
					string programName = graphPlotInfoForTimeInterval.GetProgramNameString(groupSetting.CurrentCodePage);	// 縮めない長い方のプログラム名文字列
					if ((string.Empty != programName) && (0 <= graphPlotInfoForTimeInterval.StepNumber))
					{
						this.label_cursorValue.Text += "(" + programName + "," + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
					else if (string.Empty != programName)
					{
						this.label_cursorValue.Text += "(" + programName + ")";
					}
					else if (0 <= graphPlotInfoForTimeInterval.StepNumber)
					{
						this.label_cursorValue.Text += "(" + graphPlotInfoForTimeInterval.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
					}
				}
			}
			else if ((groupSetting.Config as LoggingConfig).ModuleInfo.Type.Equals("FX5CPU"))
			{
				//処理なし
				//プログラム名、ステップ番号は表示しない
			}
			
			// The untrimmed text is kept so it can be compared with the fitted result and used as
			// the tooltip.
			string tmpValueText = this.label_cursorValue.Text;
			// Automatic tooltips are turned off so the tooltip text set below is the only one
			// used.
			this.label_cursorValue.AutoToolTip = false;
			// AdjustStringLength fits the text to the label's size and font. A changed result
			// means it was shortened, and only then is the full text offered as a tooltip.
			string trimedText= DrawUtil.AdjustStringLength(this.label_cursorValue.Text, this.label_cursorValue.Size, this.label_cursorValue.Font);
			this.label_cursorValue.Text = trimedText;
			if (tmpValueText != trimedText)
			{
				//文字を縮めた場合のみ、全文字列をツールチップにて表示する
				this.label_cursorValue.ToolTipText = tmpValueText;
			}
			else
			{
				//通常時は、ツールチップを表示しない
				this.label_cursorValue.ToolTipText = string.Empty;
			}

			// Repaints the status strip at once so the new cursor text appears without waiting for
			// a later paint.
			this.statusStrip.Refresh();
			return;

		}

		#region 横スクロールバー関連

		/// <summary>
		/// 横スクロールバーの大きさ、1ページあたりの変更量を設定します。
		/// </summary>
		private void SetScrollBarInfo()
		{
			// 横スクロールバーの大きさの計算
			string fileName = GetLongestSpanFileName();
			// The scroll bar is sized against the file with the longest time span, because the
			// other files are moved relative to it.
			GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI = this.graphInfoMap[fileName].PlotInfoForTI;
			TimeSpan totalSpan = graphPlotInfoManagerForTI.GetTotalSpan();
			if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
			{
				// When the display end runs past the last sample, the span is measured from the
				// lower move limit to the display end, so that empty region is also scrollable.
				totalSpan = graphPlotInfoManagerForTI.MaxDispDateTime - graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan();
			}

			// スクロールバーの最小値
			this.hScrollBar_graph.hScrollBar.Minimum = 0;
			// スクロールバーの最大値
			this.hScrollBar_graph.hScrollBar.Maximum = int.MaxValue - 1;

			// スクロールバーの大きさを決める(表示されている値)
			double largeChange = (double)this.hScrollBar_graph.hScrollBar.Maximum * this.viewRateListForTimeInterval.CurrentViewSpan.Ticks / totalSpan.Ticks;
			// 1ページあたりの変更量
			if (largeChange > this.hScrollBar_graph.hScrollBar.Maximum)
			{
				largeChange = this.hScrollBar_graph.hScrollBar.Maximum;
			}
			else if (largeChange < 1)
			{
				largeChange = 1;
			}
			// The thumb size is the visible share of the span on a 0 to int.MaxValue-1 scale. For
			// example, a 10 s view of a 40 s span gives a LargeChange of about one quarter of
			// Maximum. The value is clamped to between 1 and Maximum, so a view wider than the
			// data fills the bar.
			this.hScrollBar_graph.hScrollBar.LargeChange = (int)largeChange;
		}

		/// <summary>
		/// 横スクロールバーのつまみバーの位置を計算して設定します。
		/// </summary>
		private void AdjustScrollBarThumbPosition()
		{
			//////////////////////////////////////
			// 再計算によって値が変更されたときに値不正エラーになるため、イベントを外しておく
			this.hScrollBar_graph.hScrollBar.ValueChanged -= new System.EventHandler(this.hScrollBar_graph_ValueChangedForTI);
			//////////////////////////////////////

			// 横スクロールバーの表示位置の計算(つまみバーの表示位置を変更する)

			// 横スクロールバーの表示値(一番レンジが長いシグナルで)
			string fileName = GetLongestSpanFileName();
			// Uses the same longest-span file and the same extended-span rule as SetScrollBarInfo,
			// so thumb size and thumb position share one scale.
			GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI = this.graphInfoMap[fileName].PlotInfoForTI;
			TimeSpan totalSpan = graphPlotInfoManagerForTI.GetTotalSpan();
			if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
			{
				totalSpan = graphPlotInfoManagerForTI.MaxDispDateTime - graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan(); //移動領域考慮 ---   
			}
			// The hidden part on the left runs from the lower move limit to the current display
			// start.
			TimeSpan notDisplaySpan = graphPlotInfoManagerForTI.MinDispDateTime - graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan();

			// Example: a 30 s hidden part of a 40 s span puts the thumb at 0.75 × Maximum. That is
			// exactly Maximum − LargeChange when a 10 s view is shown.
			double thumbPosition = (double)this.hScrollBar_graph.hScrollBar.Maximum * notDisplaySpan.Ticks / totalSpan.Ticks;

			// 不正値のとき
			if (thumbPosition > this.hScrollBar_graph.hScrollBar.Maximum - this.hScrollBar_graph.hScrollBar.LargeChange)
			{
				// The thumb cannot start past Maximum − LargeChange, which is the last position
				// where the whole thumb still fits.
				thumbPosition = this.hScrollBar_graph.hScrollBar.Maximum - this.hScrollBar_graph.hScrollBar.LargeChange;
			}
			else if (thumbPosition < this.hScrollBar_graph.hScrollBar.Minimum)
			{
				thumbPosition = this.hScrollBar_graph.hScrollBar.Minimum;
			}

			// A zero total span gives 0/0 = NaN. Comparisons with NaN are false, so the clamps
			// above leave it untouched, and this check then keeps the current Value.
			if (!double.IsNaN(thumbPosition))
			{
				if (thumbPosition > 0 && thumbPosition < 1)
				{
					// A fraction between 0 and 1 would truncate to 0 and show the view as fully
					// left. Raising it to 1 keeps a nonzero offset visible.
					thumbPosition = 1;
				}
				this.hScrollBar_graph.hScrollBar.Value = (int)thumbPosition;//double→intいるとき 0 <  > 0になるときがある
			}

			//////////////////
			// イベントを貼りつける
			this.hScrollBar_graph.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_graph_ValueChangedForTI);
			//////////////////

			return;
		}

		/// <summary>
		/// 横スクロールバーのスクロールオブジェクトでスクロールしたときのイベントです。
		/// </summary>
		/// <param name="sender">スクロールオブジェクト</param>
		/// <param name="e">スクロールイベントオブジェクト</param>
		protected virtual void hScrollBar_graph_ScrollForTI(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The stored type is shared state: SetMinMaxDispDateTimeWithScrollOperation and the
			// thumb adjustment in the ValueChanged path both read it.
			this.currentScrollEventType = e.Type;
			// The span is captured only on the first ThumbTrack of a drag, while the stored span
			// is still zero. Later ThumbTrack events reuse it, so the scale stays fixed even if
			// moving changes the total span.
			if (this.currentScrollEventType == ScrollEventType.ThumbTrack && this.beforeThumbTruckLongestSpan.Ticks <= 0)
			{
				// スクロール開始後のThumbTrack以後の場合は、beforeThumbTruckLongestSpanに値を格納していない
				// スクロール開始後のThumbTrack場合は、スクロール開始前に一度だけbeforeThumbTruckLongestSpanに値を格納する
				string fileName = GetLongestSpanFileName();
				GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI = this.graphInfoMap[fileName].PlotInfoForTI;
				this.beforeThumbTruckLongestSpan = graphPlotInfoManagerForTI.GetTotalSpan();
				if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
				{
					this.beforeThumbTruckLongestSpan = graphPlotInfoManagerForTI.MaxDispDateTime - graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan(); //移動領域考慮 ---   
				}
			}
			else if (this.currentScrollEventType == ScrollEventType.ThumbPosition)
			{
				// ThumbPosition marks the end of a drag. Zeroing the stored span lets the next
				// drag capture a fresh one.
				this.beforeThumbTruckLongestSpan = new TimeSpan(0);
			}

			//スクロール操作が完了した場合は、再描画を行う
			if (this.currentScrollEventType == ScrollEventType.EndScroll)
			{
				// Once scrolling ends, the thumb size is recalculated first and then the position,
				// because the position clamp depends on LargeChange.
				SetScrollBarInfo();
				AdjustScrollBarThumbPosition();
				return;
			}
		}

		/// <summary>
		/// 横スクロール側で値が変更されたときの処理です。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		private void hScrollBar_graph_ValueChangedForTI(object sender, System.EventArgs e)
		{
			// Kept as a thin wrapper so the handler can be detached and re-attached by delegate
			// while the logic stays in one method.
			hScrollBar_graph_ValueChangedForTimeInterval();
		}

		/// <summary>
		/// 横スクロール側で値が変更されたときの処理です。
		/// </summary>
		/// <remarks>
		/// SetScrollBarInfo：フォーム生成、フォーム表示、アイテム追加・削除、統合トレンドに切り替え、時間間隔開始位置選択、表示レート選択、グラフ情報表示ボタン
		/// と値変更が無い処理のときに使う。
		/// 除外イベント：波形移動・上下限変更に伴う大きさ変更
		/// </remarks>
		private void hScrollBar_graph_ValueChangedForTimeInterval()
		{
			//現在の表示サイズでスクロールバーが見切れている場合は、何もしない
			if (this.hScrollBar_graph.hScrollBar.LargeChange >= this.hScrollBar_graph.hScrollBar.Maximum)
			{
				// A thumb as large as the whole bar means all the data is already visible, so
				// there is nothing to scroll.
				return;
			}


			string longestSpanFileName = GetLongestSpanFileName();
			GraphPlotInfoManagerForTimeInterval longestGraphDataInfoForTI = this.graphInfoMap[longestSpanFileName].PlotInfoForTI;
			// The start time before the move is kept so the shift applied to the longest file can
			// be measured afterwards.
			DateTime dateTime_Before = longestGraphDataInfoForTI.MinDispDateTime;

			//スクロールバーの設定値から、画面左端の時間を算出し、
			//算出した時間を元に範囲内に画面右端の時間も更新する
			////////////////////////////////////////////////////////////////
			//スクロールバーの操作 → DateTime : min, maxの取得
			SetMinMaxDispDateTimeWithScrollOperation(longestGraphDataInfoForTI);
			////////////////////////////////////////////////////////////////

			//最長の時間幅レンジの移動幅を算出し、他の表示範囲も同じだけ移動させる
			TimeSpan addTimeSpan = longestGraphDataInfoForTI.MinDispDateTime - dateTime_Before;

			// Every other file is shifted by the same time offset, and its end is reset to start
			// plus the current view span. This keeps all graphs aligned on screen while the
			// longest file drives the scroll bar.
			string fileName;
			GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI;
			foreach (KeyValuePair<string, GraphInfo> pair in this.graphInfoMap)
			{
				fileName = pair.Key;
				graphPlotInfoManagerForTI = pair.Value.PlotInfoForTI;
				if (fileName != longestSpanFileName)
				{
					//移動幅を算出して表示時間を移動させる
					graphPlotInfoManagerForTI.MinDispDateTime = graphPlotInfoManagerForTI.MinDispDateTime.Add(addTimeSpan);
					graphPlotInfoManagerForTI.MaxDispDateTime = graphPlotInfoManagerForTI.MinDispDateTime.Add(this.viewRateListForTimeInterval.CurrentViewSpan);
				}
			}

			// つまみのサイズと位置を現在の表示状態の座標情報から再計算して変更する

			// ThumbTrackの場合は、スクロール動とつまみも合わせて動いて行ってしまうのでつまみの位置をAdjustScrollBarThumbPosition()で変更したら動作がバグる
			if (this.currentScrollEventType != ScrollEventType.ThumbTrack)
			{
				// During a drag the scroll bar already moves its own thumb, and repositioning it
				// here would fight the pointer. Thumb adjustment is left to the other event types.
				AdjustScrollBarThumbPosition();
			}

			//グラフ描画
			UpdateGraphAreaForTimeInterval();

			return;

		}

		/// <summary>
		/// スクロールバーのアクションとフラグから表示時間情報を更新する。
		/// </summary>
		/// <param name="graphPlotInfoManagerForTI">グラフ描画情報管理クラスのインスタンス</param>
		private void SetMinMaxDispDateTimeWithScrollOperation(GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTI)
		{
			//横スクロールバー移動によって、表示範囲(DateTime)を変更する
			DateTime newMinDateTime;
			DateTime newMaxDateTime;
			// Arrow steps move half of this grid span. For example, a 2 s grid span moves the view
			// 1 s per click.
			TimeSpan gridSpan = TrendUtil.GetGridSpan(graphPlotInfoManagerForTI.MinDispDateTime, graphPlotInfoManagerForTI.MaxDispDateTime);

			switch (this.currentScrollEventType)
			{

				// When the display end is already past the last sample, the view sits at the far
				// right and does not move further.
				case ScrollEventType.SmallIncrement:
					//下矢印ボタンクリック、下矢印キークリック
					if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
					{
						//表示最大値がデータ最大値以上の場合は、移動しない
						return;
					}
					// The new end is clamped to the last sample time, and the start is then
					// derived from the view span. The view width therefore stays constant.
					newMaxDateTime = graphPlotInfoManagerForTI.MaxDispDateTime.AddTicks(gridSpan.Ticks / 2);
					if (newMaxDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
					{
						//データの最大時刻が超えている場合は、最大時刻に調整する
						newMaxDateTime = graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime;
					}
					newMinDateTime = newMaxDateTime.Add(-viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// The start is clamped to the lower move limit, and the end is recomputed from the
				// view span.
				case ScrollEventType.SmallDecrement:
					//上矢印ボタンクリック、上矢印キークリック
					newMinDateTime = graphPlotInfoManagerForTI.MinDispDateTime.AddTicks(-gridSpan.Ticks / 2);
					if (newMinDateTime < graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan())
					{
						//指定可能な最小値を超えている場合は、最小時刻に調整する
						newMinDateTime = graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan();
					}
					newMaxDateTime = newMinDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// A page step moves by a whole view span, with the same right-edge clamp as the
				// arrow step.
				case ScrollEventType.LargeIncrement:
					//下側矩形クリック
					if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
					{
						//表示最大値がデータ最大値以上の場合は、移動しない
						return;
					}
					newMaxDateTime = graphPlotInfoManagerForTI.MaxDispDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);
					if (newMaxDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
					{
						//データの最大時刻が超えている場合は、最大時刻に調整する
						newMaxDateTime = graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime;
					}
					newMinDateTime = newMaxDateTime.Add(-viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// A page step back moves by a whole view span, clamped at the lower move limit.
				case ScrollEventType.LargeDecrement:
					//上側矩形クリック
					newMinDateTime = graphPlotInfoManagerForTI.MinDispDateTime.Add(-viewRateListForTimeInterval.CurrentViewSpan);
					if (newMinDateTime < graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan())
					{
						//指定可能な最小値を超えている場合は、最小時刻に調整する
						newMinDateTime = graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan();
					}
					newMaxDateTime = newMinDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// Jumps to the lower move limit, so the view shows the earliest reachable range.
				case ScrollEventType.First:
					//バー上端までスクロールした場合
					newMinDateTime = graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan(); //移動領域考慮 ---
					newMaxDateTime = newMinDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// Aligns the view end with the last sample unless the view already extends past
				// it.
				case ScrollEventType.Last:
					//バー下端までスクロールした場合
					if (graphPlotInfoManagerForTI.MaxDispDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
					{
						//表示最大値がデータ最大値以上の場合は、移動しない
						return;
					}
					newMaxDateTime = graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime;
					newMinDateTime = newMaxDateTime.Add(-viewRateListForTimeInterval.CurrentViewSpan);

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				case ScrollEventType.ThumbTrack:
					// ドラッグ操作中のとき

					// ドラッグ操作中は実行されないように修正したが、スクロールバーのつまみをマウスで把持して左右に移動している最中は
					// ScrollEventType.ThumbTrackが呼ばれ続けるが、↓はその値のためおかしな計算になってしまう。つまり操作しつつも表示位置が
					// ずれて行ってしまう。
					// スクロール開始前の最長値を使って計算する。
					TimeSpan notDisplaySpanMax = this.beforeThumbTruckLongestSpan;
					// The thumb value is mapped proportionally onto the span captured when the
					// drag started. For example, a 100 s span and Value = Maximum/2 put the new
					// start 50 s after the lower move limit.
					long notDisplayTicks = (long)((double)notDisplaySpanMax.Ticks * this.hScrollBar_graph.hScrollBar.Value / this.hScrollBar_graph.hScrollBar.Maximum);
					newMinDateTime = graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan().AddTicks(notDisplayTicks); //移動領域考慮 ---
					newMaxDateTime = newMinDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);

					// Moving left only needs the lower clamp. Moving right clamps the end to the
					// last sample, but only while the captured span is no longer than the current
					// total span.
					if (newMinDateTime < graphPlotInfoManagerForTI.MinDispDateTime)
					{
						if (newMinDateTime < graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan())
						{
							//指定可能な最小値を超えている場合は、最小時刻に調整する
							newMinDateTime = graphPlotInfoManagerForTI.GetMinDateTimeWithMoveSpan();
							newMaxDateTime = newMinDateTime.Add(viewRateListForTimeInterval.CurrentViewSpan);
						}
					}
					else if (this.beforeThumbTruckLongestSpan <= graphPlotInfoManagerForTI.GetTotalSpan())
					{
						//マウスをリリースしていない状態で最大データ時刻が超えている場合は、最大データ時刻に調整する
						//しないと、maxDateが最大データ時刻の最大値をほんのすこしオーバーしたので、逆にmin++してしまい、はみ出すことがある。
						if (newMaxDateTime > graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime)
						{
							newMaxDateTime = graphPlotInfoManagerForTI.GraphPlotInfoArray.MaxDateTime;
							newMinDateTime = newMaxDateTime.Add(-viewRateListForTimeInterval.CurrentViewSpan);
						}
					}

					graphPlotInfoManagerForTI.MinDispDateTime = newMinDateTime;
					graphPlotInfoManagerForTI.MaxDispDateTime = newMaxDateTime;
					break;

				// The drag has ended and ThumbTrack already placed the view, so the range is left
				// as it is.
				case ScrollEventType.ThumbPosition:
					// ドラッグ操作直後に行われる処理なので何もしない
					return;
				// Any other event type, such as EndScroll, leaves the display range unchanged.
				default:
					break;
			}
		}

		#endregion 横スクロールバー関連

		#region メニュー関連

		/// <summary>
		/// 「マルチカーソル」メニュー押下です。
		/// </summary>
		protected virtual void ViewMultipleCursorMenuItemStatus_OnCallMenuItemForTI(object sender, BaseExtensions.CallMenuItemEventArgs e)
		{
			OnMultiCursorForTimeInterval();
		}

		/// <summary>
		/// マルチカーソル情報をOn/Off変更する
		/// </summary>
		private void OnMultiCursorForTimeInterval()
		{
			// The menu check state is the source of truth. The bottom-right panel is shown exactly
			// when it is checked.
			this.ViewMultipleCursorMenuItemStatus.Checked = !this.ViewMultipleCursorMenuItemStatus.Checked;
			this.panel_rightBottom.Visible = this.ViewMultipleCursorMenuItemStatus.Checked; 

			// The panel contents are recalculated only when it becomes visible.
			if (this.ViewMultipleCursorMenuItemStatus.Checked)
			{
				//マルチカーソル表示内容を更新する
				UpdateMultiCursorInfoForTimeInterval();
			}

			foreach (GraphInfo info in this.graphInfoMap.Values)
			{
				// The new state is written to every loaded file's user settings, not only to the
				// selected file.
				info.Setting.UserSetting.IsShowMultiCursor = this.ViewMultipleCursorMenuItemStatus.Checked;
			}

			UpdateGraphAreaForTimeInterval();

			// The menu state is refreshed last, after the settings and the graph reflect the new
			// value.
			ChangeMenuItemStatus();
		}

		/// <summary>
		/// マルチカーソル情報を更新する
		/// </summary>
		private void UpdateMultiCursorInfoForTimeInterval()
		{
			// All fields and labels are reset first, so each early return below leaves an empty
			// panel and no stale values.
			this.textBox_valueDiff.Text = string.Empty;
			this.textBox_y2Value.Text = string.Empty;
			this.textBox_timeDiff.Text = string.Empty;
			this.textBox_x2Time.Text = string.Empty;

			// マルチカーソルの初期値を表示
			this.label_timeDiff.Text = Properties.Resources.VIEWER_MULTIINFO_TIME_DIFF_LBL;
			this.label_timeBlue.Text = Properties.Resources.VIEWER_MULTIINFO_TIME_BLUE_LBL;

			if (!this.ViewMultipleCursorMenuItemStatus.Checked)
			{
				return;
			}

			if (this.graphInfoMap == null || this.graphInfoMap.Count <= 0)
			{
				return;
			}

			// The selected grid row determines which signal and which plot manager are compared.
			int selectRow = this.c1FlexGrid_loggingListForTimeInterval.Row;

			SignalSetting signalSetting = GetSignalSetting(selectRow);
			GraphPlotInfoManagerForTimeInterval graphPlotInfoManagerForTimeInterval = GetGraphPlotInfoManagerForTimeInterval(selectRow);

			DateTime cursorTime = graphPlotInfoManagerForTimeInterval.CursorPositionTime;
			DateTime multiCursorTime = graphPlotInfoManagerForTimeInterval.MultiCursorPositionTime;

			//マルチカーソル時刻を表示
			this.textBox_x2Time.Text = DateUtil.MakeDateTimeStringWithMillisecond(multiCursorTime);

			//マルチカーソル値を取得
			if (graphPlotInfoManagerForTimeInterval.IsLossSamplingSpan(multiCursorTime)
			    || graphPlotInfoManagerForTimeInterval.IsInvaridSpan(multiCursorTime))
			{
				// 無効値の場合
				this.textBox_y2Value.Text = Properties.Resources.VIEWER_SEPARATOR_LABEL;
			}
			else
			{
				this.textBox_y2Value.Text = graphPlotInfoManagerForTimeInterval.GetMultiCursorValueString(signalSetting.Config.No);
			}
			

			#region 差分する場合

			// When either cursor lies outside the stored data range, the difference box is left
			// empty.
			if((graphPlotInfoManagerForTimeInterval.CursorPositionTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
				|| (graphPlotInfoManagerForTimeInterval.CursorPositionTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime)
				|| (multiCursorTime < graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MinDateTime)
				|| (multiCursorTime > graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.MaxDateTime))
			{
				//カーソル値差分を更新
				// 履歴トレンドで欠損区間のカーソル値が差分がうまく表示できない不具合対応
				this.textBox_valueDiff.Text = string.Empty;
			}
			else if ((graphPlotInfoManagerForTimeInterval.IsLossSamplingSpan(multiCursorTime))
			         || (graphPlotInfoManagerForTimeInterval.IsInvaridSpan(multiCursorTime))
			         || (graphPlotInfoManagerForTimeInterval.IsLossSamplingSpan(cursorTime))
			         || (graphPlotInfoManagerForTimeInterval.IsInvaridSpan(cursorTime))
			         || (graphPlotInfoManagerForTimeInterval.GetCursorValueString(signalSetting.Config.No)   == Properties.Resources.VIEWER_SEPARATOR_LABEL)
			         || (graphPlotInfoManagerForTimeInterval.GetMultiCursorValueString(signalSetting.Config.No) == Properties.Resources.VIEWER_SEPARATOR_LABEL))
			{
				//カーソルかマルチカーソルいずれかが無効値の場合は、カーソル値差分を無効値表示にする
				this.textBox_valueDiff.Text = Properties.Resources.VIEWER_SEPARATOR_LABEL;
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.BIT)
			{
				// Bit values are not subtracted. They are shown as a transition in the form
				// "multi-cursor value, arrow, cursor value".
				this.textBox_valueDiff.Text = string.Format("{0} {1} {2}",
				                                            graphPlotInfoManagerForTimeInterval.GetMultiCursorValueString(signalSetting.Config.No),
				                                            Properties.Resources.VIEWER_ARROW_LABEL,
				                                            graphPlotInfoManagerForTimeInterval.GetCursorValueString(signalSetting.Config.No));
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.SHORT)
			{
				short cursorValue      = Convert.ToInt16(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				short multiCursorValue = Convert.ToInt16(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				// The subtraction is done in long, so the full 16-bit signed range fits. For
				// example, 32767 − (−32768) = 65535.
				long minus = cursorValue - multiCursorValue;
				this.textBox_valueDiff.Text = DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.USHORT
			         || signalSetting.Config.DataType == DATA_TYPE.BCD16)
			{
				ushort cursorValue      = Convert.ToUInt16(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				ushort multiCursorValue = Convert.ToUInt16(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				// When the cursor value is smaller, the result of this subtraction is replaced
				// below. The magnitude is then taken in reverse and a "-" is prefixed. For
				// example, cursor 5 and multi-cursor 10 give "-5".
				ulong minus = (ulong) (cursorValue - multiCursorValue);
				bool isMinus = false;
				if ((cursorValue < multiCursorValue))
				{
					minus = (ulong) (multiCursorValue - cursorValue);
					isMinus = true;
				}
				this.textBox_valueDiff.Text = string.Format("{0}", isMinus ? "-" : "") + DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.LONG)
			{
				long cursorValue      = Convert.ToInt64(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				long multiCursorValue = Convert.ToInt64(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				// Both 64-bit signed values are subtracted directly as long.
				long minus = cursorValue - multiCursorValue;
				this.textBox_valueDiff.Text = DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.ULONG
			         || signalSetting.Config.DataType == DATA_TYPE.BCD32)
			{
				ulong cursorValue      = Convert.ToUInt64(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				ulong multiCursorValue = Convert.ToUInt64(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				// Unsigned values cannot go negative, so when the cursor value is smaller this
				// result is replaced by the reverse difference and marked with a leading "-".
				ulong minus = cursorValue - multiCursorValue;
				bool isMinus = false;
				if ((cursorValue < multiCursorValue))
				{
					minus = multiCursorValue - cursorValue;
					isMinus = true;
				}
				this.textBox_valueDiff.Text = string.Format("{0}", isMinus ? "-" : "") + DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.FLOAT)
			{
				float cursorValue      = NumberFormatConverter.ToSingle(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				float multiCursorValue = NumberFormatConverter.ToSingle(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				// Float values are converted and subtracted as single precision.
				float minus = cursorValue - multiCursorValue;
				this.textBox_valueDiff.Text = DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}
			else if (signalSetting.Config.DataType == DATA_TYPE.DOUBLE)
			{
				double cursorValue      = NumberFormatConverter.ToDouble(graphPlotInfoManagerForTimeInterval.GetCursorValue(signalSetting.Config.No));
				double multiCursorValue = NumberFormatConverter.ToDouble(graphPlotInfoManagerForTimeInterval.GetMultiCursorValue(signalSetting.Config.No));

				double minus = cursorValue - multiCursorValue;
				//上限・下限チェック
				if (Math.Abs(minus) > double.MaxValue
				    || (Math.Abs(minus) < 2.2250738585072014E-308
				        && Math.Abs(minus) != 0))
				{
					// 無効値にする
					minus = double.NaN;
				}
				this.textBox_valueDiff.Text = DrawUtil.GetValueString(minus, signalSetting.Config.DataType);
			}

			#endregion 差分する場合

			#region 時間差表示

			// Time difference is cursor minus multi-cursor. A negative result is shown as its
			// absolute value with a leading "-".
			TimeSpan diffTime;
			bool isTimeMinus = false;
			long msecUnit10ns = 0;

			//カーソル時刻が最小の場合
			if (cursorTime < multiCursorTime)
			{
				diffTime = multiCursorTime - cursorTime;
				isTimeMinus = true;
			}
			else
			{
				diffTime = cursorTime - multiCursorTime;
			}

			// 定周期ロギングかどうか
			GraphPlotInfoForTimeInterval graphPlotInfoForTimeInterval = graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GetGraphPlotInfo(graphPlotInfoManagerForTimeInterval.GraphPlotInfoArray.GraphPlotInfoMap.Keys[0]);
			if (graphPlotInfoForTimeInterval.Cycle != -1)
			{
				// One millisecond is 10,000 ticks. The remainder below it, divided by 10, gives
				// the extra field. For example, a 4,567-tick remainder shows as 456.
				msecUnit10ns = diffTime.Ticks % (10 * 1000) / 10;

				string format = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000},{5:000}";
				// Days are folded into the hours field, so 1 day and 2 hours is shown as 26.
				this.textBox_timeDiff.Text = string.Format(format, isTimeMinus ? "-" : "", diffTime.Hours + diffTime.Days * 24, diffTime.Minutes, diffTime.Seconds, diffTime.Milliseconds, msecUnit10ns);
			}
			else
			{
				string format = "{0}{1:00}" + DateUtil.TimeSeparator + "{2:00}" + DateUtil.TimeSeparator + "{3:00}.{4:000}";
				this.textBox_timeDiff.Text = string.Format(format, isTimeMinus ? "-" : "", diffTime.Hours + diffTime.Days * 24, diffTime.Minutes, diffTime.Seconds, diffTime.Milliseconds);
			}

			#endregion 時間差表示

			// Repaints the panel immediately so the new values appear together.
			this.panel_rightBottom.Refresh();
		}

		/// <summary>
		/// 「カーソルラベルを表示」メニュー押下です。
		/// </summary>
		protected virtual void ViewCursorLabelMenuItemStatus_OnCallMenuItemForTI(object sender, BaseExtensions.CallMenuItemEventArgs e)
		{
			// Menu handler that delegates to the cursor-label toggle.
			OnCursorLabelForTimeInterval();
		}

		/// <summary>
		/// カーソルラベル情報をOn/Off変更する
		/// </summary>
		private void OnCursorLabelForTimeInterval()
		{
			// The new check state is copied into every file's IsShowCursorLabel before the redraw,
			// so the drawing sees it.
			this.ViewCursorLabelMenuItemStatus.Checked = !this.ViewCursorLabelMenuItemStatus.Checked;

			foreach (GraphInfo info in this.graphInfoMap.Values)
			{
				info.Setting.UserSetting.IsShowCursorLabel = this.ViewCursorLabelMenuItemStatus.Checked;
			}

			UpdateGraphAreaForTimeInterval();

			ChangeMenuItemStatus();
		}

		/// <summary>
		/// 「ハイライト」メニュー押下です。
		/// </summary>
		protected virtual void ViewHighlightMenuItemStatus_OnCallMenuItemForTI(object sender, BaseExtensions.CallMenuItemEventArgs e)
		{
			// Menu handler that delegates to the highlight toggle.
			OnHighlightForTimeInterval();
		}

		/// <summary>
		/// ハイライト情報をOn/Off変更する
		/// </summary>
		private void OnHighlightForTimeInterval()
		{
			// Flips the highlight state and stores it in every file's user settings. The graph is
			// then redrawn and the menu state refreshed.
			this.ViewHighlightMenuItemStatus.Checked = !this.ViewHighlightMenuItemStatus.Checked;
			foreach (GraphInfo info in this.graphInfoMap.Values)
			{
				info.Setting.UserSetting.IsHightright = this.ViewHighlightMenuItemStatus.Checked;
			}

			UpdateGraphAreaForTimeInterval();

			ChangeMenuItemStatus();
		}

		/// <summary>
		/// 「太線表示」メニュー押下です。
		/// </summary>
		protected virtual void ViewBoldLineMenuItemStatus_OnCallMenuItemForTI(object sender, BaseExtensions.CallMenuItemEventArgs e)
		{
			// Menu handler that delegates to the bold-line toggle.
			OnBoldLineForTimeInterval();
		}

		/// <summary>
		/// 太線情報をOn/Off変更する
		/// </summary>
		private void OnBoldLineForTimeInterval()
		{
			// Flips the bold-line state and stores it in every file's user settings before
			// redrawing, so all graphs use the same line width.
			this.ViewBoldLineMenuItemStatus.Checked = !this.ViewBoldLineMenuItemStatus.Checked;
			foreach (GraphInfo info in this.graphInfoMap.Values)
			{
				info.Setting.UserSetting.IsBoldLine = this.ViewBoldLineMenuItemStatus.Checked;
			}

			UpdateGraphAreaForTimeInterval();

			ChangeMenuItemStatus();
		}

		/// <summary>
		/// 「ロギングデータ名を表示」メニュー押下です。
		/// </summary>
		protected virtual void ViewLoggingDataNameMenuItemStatus_OnCallMenuItemForTI(object sender, BaseExtensions.CallMenuItemEventArgs e)
		{
			// Menu handler that delegates to the toggle for showing the logging data name.
			OnLoggingDataNameForTimeInterval();
		}

		#endregion メニュー関連
	}
}
