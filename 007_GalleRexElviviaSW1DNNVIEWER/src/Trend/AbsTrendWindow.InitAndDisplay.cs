/*
 * Sets up and refreshes a trend window. InitTrendWindow stops monitoring and resets the scrollbar,
 * title, status bar, language and save menus, then calls UpdateDisplay. ReflectGroupUserSetting
 * restores the saved user choices into the menus, the legend grid, the cursors, the view rate and
 * the scrollbar. The legend grid c1FlexGrid_loggingList keeps row 0 as its header, and row r holds
 * shown signal r-1 in the columns named by the LEGENDS_COL_NUM fields. UpdateDisplay reads the
 * plot info at the cursor and passes it to the graph area, status bar, legend values and
 * multi-cursor panel, and the saved cursor and scroll positions are written back into the user
 * setting.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Media;
using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using C1.Win.C1FlexGrid;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.TrendUtil;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	public partial class AbsTrendWindow : AbsMonitorWindow
	{
        protected void InitTrendWindow()
        {
			// The flag is cleared while the window is rebuilt and set again once the layout steps
			// below are done.
			graphUpdateOK = false;
			
			EndMonitor();

            // The scrollbar is only reset and re-clamped while the view's graph settings are being
            // initialized; otherwise its current range is kept.
            if (isViewGraphSettingInitializing)
            {
                SetScrollbar();
                AdjustScrollBarMaxPos();
            }

			// Cleared here; AbsTrendWindow_Shown works it out again from the stored signal ratios.
			isNeedAlignGraph = false;
			// The title is set even when groupSetting is null, and the virtual builder then
			// receives null.
			SetTrendWindowTitle(groupSetting);
			// The status bar and the shown-signal refresh need a group, so both are skipped
			// without one.
			if(groupSetting != null) {
				SetTrendWindowStatusBar(groupSetting);
                ChangeShowSignals();
			}
			AutoAdjustUpperLowerBoundInInitTrendWindow();

            // Hidden first, so the bottom-right panel shows only while the multiple-cursor menu
            // item is checked.
            panel_rightBottom.Visible = false;
			if(ViewMultipleCursorMenuItemStatus.Checked) {
				panel_rightBottom.Visible = true;
			}

			UpperLowerTextBoxVisibleChange(false, true);
			
			graphUpdateOK = true;

            // 言語切り替え処理
            if (groupSetting != null)
            switch ((Define.SUPPORT_LANGUAGE)groupSetting.CurrentCodePage) {
                // The six listed code pages are applied directly. UTF-16LE disables language
                // switching instead. Any other value shows a notice and falls back to code page
                // 1252. With a null groupSetting the whole switch is skipped, because the if
                // governs it.
                case Define.SUPPORT_LANGUAGE.CODEPAGE_JPN:              // 日本語
                case Define.SUPPORT_LANGUAGE.CODEPAGE_CHS:              // 簡体中国語
				case Define.SUPPORT_LANGUAGE.CODEPAGE_KOR:              // 韓国語
				case Define.SUPPORT_LANGUAGE.CODEPAGE_CHT:              // 繁体中国語
                case Define.SUPPORT_LANGUAGE.CODEPAGE_ENG:              // 英語
                case Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8:             // UTF-8
                    this.SetLanguage(groupSetting.CurrentCodePage);
                    break;

                case Define.SUPPORT_LANGUAGE.CODEPAGE_UTF16LE:            // UTF16LE
                    SetDsiableLanguage();
                    break;

                default:
                    MessageUtil.ShowInformationMessage(Program.ThisApplication, Properties.Resources.VIEWER_MSG_UNKNOWN_CHARACTOR_ENCODING);
                    this.SetLanguage(1252);
                    break;
            }

			// グラフプロット情報管理部に言語コードを設定
			if(graphPlotInfoManager != null && groupSetting != null && groupSetting.CurrentCodePage != graphPlotInfoManager.CurrentCodePage) {
				// Written only when the value differs, so an unchanged page leaves the manager
				// alone.
				graphPlotInfoManager.CurrentCodePage = groupSetting.CurrentCodePage;
			}
			
			// The save menus and the display are refreshed last, so they see the language and
			// settings chosen above.
			this.SetFileSaveMenuEnabled();
			UpdateDisplay();
        }

        /// <summary>
        /// ファイル保存メニューの有効状態を設定する
        /// </summary>
        protected void SetFileSaveMenuEnabled()
        {
            bool isUsualEnable = false;
            bool isUTF16LEEnable = false;
            // UTF-16LEの場合はUTF-16LE、それ以外は普通を有効
            if (groupSetting != null && groupSetting.IsApplyUTF16LE)
            {
                isUsualEnable = false;
                isUTF16LEEnable = true;
            }
            else
            {
                isUsualEnable = true;
                isUTF16LEEnable = false;
            }

            // Exactly one of the two save items is enabled. A null groupSetting takes the else
            // branch, so the CSV item is enabled.
            FileSaveCsvFileMenuItemStatus.Enable = isUsualEnable;
            FileSaveUnicodeTxtFileMenuItemStatus.Enable = isUTF16LEEnable;
        }
		
		/// <summary>
		/// Returns true only when every non-null signal has both RatioOfDrawY and RatioOfDrawHeight
		/// exactly 0.0, meaning no signal carries a stored position. The first signal with either
		/// ratio nonzero returns false, and a group with no signals returns true. groupSetting must
		/// be set, because it is dereferenced without a check.
		/// </summary>
		protected bool CheckNeedAlignGraph()
        {
			for (int i = 0; i < groupSetting.AllSignalCount; i++) {
				SignalSetting ss = groupSetting.AllSignals[i] as SignalSetting;
                if (ss == null)
                    continue;
				if(ss.RatioOfDrawY != 0.0 || ss.RatioOfDrawHeight != 0.0) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// The base builder returns an empty string, so the title stays empty unless a derived
		/// window overrides StringBuildTrendWindowTitle.
		/// </summary>
		protected void SetTrendWindowTitle(GroupSetting gs)
        {
			this.Text = StringBuildTrendWindowTitle(gs);
		}
		
		protected virtual string StringBuildTrendWindowTitle(GroupSetting gs)
        {
			return string.Empty;
		}

        protected virtual void SetTrendWindowStatusBar(GroupSetting gs)
        {
            if (gs == null)
                return;


			// The full status text is shortened to fit the label's size and font. When shortening
			// changed it, the full text becomes the tooltip; otherwise the tooltip is cleared.
			string name_info = StringBuildTrendWindowStatus(gs.Config);
			string name_info2 = DrawUtil.AdjustStringLength(name_info, label_unitInfo.Size, label_unitInfo.Font);
			label_unitInfo.Text = name_info2;
			// ツールチップテキストの表示オン
			label_unitInfo.Owner.ShowItemToolTips = true;
			label_unitInfo.AutoToolTip = false;
			if(name_info != name_info2) {
				label_unitInfo.ToolTipText = name_info;
			} else {
				label_unitInfo.ToolTipText = string.Empty;
			}

			// ステータスバー背景色の設定
			if(gs.Config is LoggingConfig) {
				label_unitInfo.BackColor = (gs.Config as LoggingConfig).ModuleInfo.StatusBarColor;
			}
		}

		/// <summary>
		/// Base version yields an empty status text; derived windows supply the real one.
		/// </summary>
		protected virtual string StringBuildTrendWindowStatus(GroupConfig gc)
        {
			return string.Empty;
		}

		/// <summary>
		/// Applies a saved GroupUserSetting to the window. It returns early, leaving every menu and
		/// the grid untouched, when there is no group or the group has no signals. Some values are
		/// written back into setting: the time label kind, the multi-cursor position and the
		/// scrollbar position.
		/// </summary>
		protected void ReflectGroupUserSetting(GroupUserSetting setting)
        {
			if(this.groupSetting == null || this.groupSetting.AllSignalCount <= 0)
            {
				return;
			}

			// チェックメニューの状態を反映
			ViewHighlightMenuItemStatus.Checked = setting.IsHightright;
			ViewBoldLineMenuItemStatus.Checked = setting.IsBoldLine;
			
			// チェックメニューの状態を反映（ラジオ）
			if(setting.TimeLabelKind == TIME_LABEL_KIND.TIME)
            {
				ViewTimeLabelTimeMenuItemStatus.Checked = true;
				ViewTimeLabelIndexMenuItemStatus.Checked = false;
				ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
				ViewTimeLabelDateMenuItemStatus.Checked = false;
			}
			else if(setting.TimeLabelKind == TIME_LABEL_KIND.INDEX)
            {
				ViewTimeLabelTimeMenuItemStatus.Checked = false;
				ViewTimeLabelIndexMenuItemStatus.Checked = true;
				ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
				ViewTimeLabelDateMenuItemStatus.Checked = false;
			}
			else if(setting.TimeLabelKind == TIME_LABEL_KIND.DATETIME)
            {
				ViewTimeLabelTimeMenuItemStatus.Checked = false;
				ViewTimeLabelDatetimeMenuItemStatus.Checked = true;
				ViewTimeLabelDateMenuItemStatus.Checked = false;
				ViewTimeLabelIndexMenuItemStatus.Checked = false;
			}
			else if(setting.TimeLabelKind == TIME_LABEL_KIND.DATE)
            {
				ViewTimeLabelTimeMenuItemStatus.Checked = false;
				ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
				ViewTimeLabelDateMenuItemStatus.Checked = true;
				ViewTimeLabelIndexMenuItemStatus.Checked = false;
			}
			
			// 時刻情報を持つファイルもPLCからサンプリングしたときは時刻情報を持たないので、
			// 念のため、IsValiudDateTimeもチェックする
			if(graphPlotInfoManager != null) {
				// When data is loaded but carries no valid date-time, INDEX is forced both in the
				// menu and in the stored setting.
				if(0 < graphPlotInfoManager.AllDataLength && graphPlotInfoManager.IsValidDateTime == false) {
					setting.TimeLabelKind =	TIME_LABEL_KIND.INDEX;
					ViewTimeLabelTimeMenuItemStatus.Checked = false;
					ViewTimeLabelDatetimeMenuItemStatus.Checked = false;
					ViewTimeLabelDateMenuItemStatus.Checked = false;
					ViewTimeLabelIndexMenuItemStatus.Checked = true;
				}
			}

			// An unknown saved font level falls back to the list's default level.
			if(fontSizeList.ContainsKey(setting.FontSizeLevel)) {
				fontSizeList.CurrentLevel =	setting.FontSizeLevel;
			} else {
				fontSizeList.CurrentLevel = TrendUtil.FontSizeList.GetDefaultFontSizeLevel();
			}

			c1FlexGrid_loggingList.BeginInit();
			// Setting the count to 1 keeps only the header row. The rows are then rebuilt from the
			// freshly updated shown-signal list inside BeginInit/EndInit.
			c1FlexGrid_loggingList.Rows.Count = 1;

			groupSetting.UpdateShowSignals();
			for(int i = 0; i < groupSetting.ShowSignalCount; i++) {
				this.AddLoggingData(groupSetting[i]);
			}
			c1FlexGrid_loggingList.EndInit();

            if (graphPlotInfoManager != null)
            {
                // The plot indexes are rebuilt for the new shown list. The second argument tells
                // whether this window is a HistoricalTrendWindow.
                this.graphPlotInfoManager.PlotInfoBase.RestructIndexes(groupSetting, this is Historical.HistoricalTrendWindow);
                this.graphPlotInfoManager.RefreshScalingValues(groupSetting);
            }
			
			// The row to select defaults to 1. With FocusSignalNo -1, the first row whose check
			// column (IsVisible) is true wins. For example, with visibilities false, true, true,
			// row 2 is chosen. Otherwise the row whose signal's Config.No equals FocusSignalNo
			// wins, and if none matches, row 1 stays.
			int gridSelectRow = 1;
			if(setting.FocusSignalNo == -1) {
				for(int i=1; i < c1FlexGrid_loggingList.Rows.Count; i++) {
					if(Convert.ToBoolean(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_CHECK]) == true) {
						gridSelectRow = i;
						break;
					}
				}
			} else {
				for(int i=1; i < c1FlexGrid_loggingList.Rows.Count; i++) {
					// The list-number column holds the signal's position in the shown list, and it
					// is used as the index into groupSetting.
					SignalSetting signalSetting = this.groupSetting[Convert.ToInt32(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_LIST_NUM])];
					if(signalSetting != null && signalSetting.Config != null && signalSetting.Config.No == setting.FocusSignalNo) {
						gridSelectRow = i;
						break;
					}
				}
			}
			c1FlexGrid_loggingList.Select(gridSelectRow, LEGENDS_COL_NUM_SELECT);

			
			ViewVerticalGridMenuItemStatus.Checked = setting.IsShowVerticalGrid;
			ViewHorizontalGridMenuItemStatus.Checked = setting.IsShowHorizontalGrid;
			ViewGraphLegendsMenuItemStatus.Checked = setting.IsGraphLegend;
			// The legend panel's visibility follows the legend menu check.
			panel_left.Visible = ViewGraphLegendsMenuItemStatus.Checked;
			ViewLoggingDataNameMenuItemStatus.Checked = setting.IsShowSignalName;
			ViewCursorLabelMenuItemStatus.Checked = setting.IsShowCursorLabel;
			
			// Called after all the checks above are set, so the menus and toolbar reflect them
			// together.
			this.ChangeMenuItemStatus();
			
			if(graphPlotInfoManager != null) {
				graphPlotInfoManager.SetCursorPos(setting.CursorPosition);
				if(setting.IsShowMultiCursor == false) {	// 記録されていない場合は0→-1にしておく
					setting.MultiCursorPosition = -1;
				}
				graphPlotInfoManager.SetMultiCursorPos(setting.MultiCursorPosition);
			}
			ViewMultipleCursorMenuItemStatus.Checked = setting.IsShowMultiCursor;

			// The position is copied before the view rate is applied and written back after it.
			// The stored value is therefore the one passed to AdjustScrollBar, even if applying
			// the view rate changes it.
			int orignalScrollBarPosition = setting.ScrollbarPosition;
			
			// The view rate is read from groupSetting.UserSetting, not from the setting argument.
			viewRateList.SetCurrent(this.groupSetting.UserSetting.ViewRate);
			this.UpdateViewRate(this.viewRateList.Current.Level);


			setting.ScrollbarPosition = orignalScrollBarPosition;
			AdjustScrollBar(setting.ScrollbarPosition);
		}

		/// <summary>
		/// Nothing happens in the designer. Focus goes to the legend grid when it is visible and to
		/// the graph area otherwise. The graph is aligned automatically only when no signal has
		/// stored draw ratios.
		/// </summary>
		protected virtual void AbsTrendWindow_Shown(object sender, EventArgs e)
        {
			if(DesignMode) {
				return;
			}
			if(ViewGraphLegendsMenuItemStatus.Checked) {
				c1FlexGrid_loggingList.Focus();
			} else {
				graphArea.Focus();
			}
			this.isNeedAlignGraph = CheckNeedAlignGraph();
			if(this.isNeedAlignGraph) {
				AlignGraph();
			}
		}

        /// <summary>
        /// Applies a group's colours and rebuilds the legend rows from gs's current shown signals,
        /// without refreshing that list, then initializes the graph area. graphUpdateOK is left
        /// false on every path, and any exception is caught and dropped.
        /// </summary>
        protected void SetGroupSetting(GroupSetting gs)
        {
            try
            {
                graphUpdateOK = false;

                c1FlexGrid_loggingList.BackColor = DrawUtil.RgbToColor(gs.BackColorNum, DrawUtil.ColorGroup.BackColor);
                // The text colour is the complement of the background, so the text stays readable
                // on any group background.
                c1FlexGrid_loggingList.ForeColor = DrawUtil.GetComplementaryColor(c1FlexGrid_loggingList.BackColor);
                c1FlexGrid_loggingList.Styles[(CellStyleEnum)GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.CELLSTYLE.CImage].BackColor = DrawUtil.RgbToColor(gs.BackColorNum, DrawUtil.ColorGroup.BackColor);
                c1FlexGrid_loggingList.Styles[(CellStyleEnum)GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.CELLSTYLE.CImage].Border.Width = 0;

                int rowCount = c1FlexGrid_loggingList.Rows.Count;

                // 一旦クリア
                c1FlexGrid_loggingList.BeginInit();
                // Removes rowCount - 1 rows, leaving the header. For example, with 4 rows (the
                // header plus three signals), three removals leave one row.
                for (int i = 0; i < rowCount - 1; i++)
                {
                    c1FlexGrid_loggingList.RemoveItem();
                }

                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    AddLoggingData(gs[i]);
                }

                c1FlexGrid_loggingList.EndInit();
                graphArea.InitializeGraph(gs);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the legend after the set of shown signals changes. It then reselects the
        /// focused row by the same rule ReflectGroupUserSetting uses, and realigns and redraws when
        /// asked.
        /// </summary>
        protected void ChangeGroupShowSignals(GroupSetting gs)
        {
            try
            {
                graphUpdateOK = false;
                c1FlexGrid_loggingList.BeginInit();
                c1FlexGrid_loggingList.Rows.Count = 1;

                // The shown list refreshed here is that of the groupSetting field, while the count
                // and rows below are read from gs.
                groupSetting.UpdateShowSignals(); 
                // The plot data finds each shown position's signal through the rebuilt indexes.
                ReflectScalingInfoToGraph();
                for (int i = 0; i < gs.ShowSignalCount; i++)
                {
                    this.AddLoggingData(gs[i]);
                }
                c1FlexGrid_loggingList.EndInit();

                int gridSelectRow = 1;
                if (gs.UserSetting.FocusSignalNo == -1)
                {
                    for (int i = 1; i < c1FlexGrid_loggingList.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_CHECK]) == true)
                        {
                            gridSelectRow = i;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 1; i < c1FlexGrid_loggingList.Rows.Count; i++)
                    {
                        GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.SignalSetting signalSetting = this.groupSetting[Convert.ToInt32(c1FlexGrid_loggingList[i, LEGENDS_COL_NUM_LIST_NUM])];
                        if (signalSetting != null && signalSetting.Config != null && signalSetting.Config.No == gs.UserSetting.FocusSignalNo)
                        {
                            gridSelectRow = i;
                            break;
                        }
                    }
                }
                c1FlexGrid_loggingList.Select(gridSelectRow, LEGENDS_COL_NUM_SELECT);

                ChangeShowSignals();
                // The caller asks with isNeedAlignGraph for the signals to be laid out again.
                if (isNeedAlignGraph)
                {
                    AlignGraph();
                }
                // The flag is set before UpdateDisplay, and again in finally, so an exception
                // cannot leave graph updates switched off.
                graphUpdateOK = true;
                UpdateDisplay();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                graphUpdateOK = true;
            }
        }

		/// <summary>
		/// Appends one legend row for a signal as a tab-separated line. Column 0 (select) is empty,
		/// column 1 holds IsVisible, column 2 holds the list number, column 3 (line image) is empty
		/// and column 4 holds the name. The value column is left for UpdateLoggingList to fill.
		/// </summary>
		private void AddLoggingData(SignalSetting signalSetting)
        {
			int index = c1FlexGrid_loggingList.Rows.Count;
			
			StringBuilder str = new StringBuilder();
			str.Append('\t');
			str.Append(signalSetting.IsVisible).Append('\t');
			// The list number is the row index minus the header. When only the header exists, the
			// count is 1, so the first signal gets list number 0.
			str.Append(index - 1).Append('\t');
			str.Append('\t');
			str.Append(signalSetting.Config.Name);
			
			c1FlexGrid_loggingList.AddItem(str.ToString(), index);
			// Each row gets its own style named after its row index, carrying the signal's line
			// colour with no border.
			CellStyle style = c1FlexGrid_loggingList.Styles.Add(index.ToString());
			style.ForeColor = DrawUtil.RgbToColor(signalSetting.LineColorNum, DrawUtil.ColorGroup.ForeColor);
			style.Border.Width = 0;
			
			c1FlexGrid_loggingList.Rows[index].Style = style;
			// The line sample image is drawn in the signal's line style and row colour.
			Image img = ImageUtil.GetLineImage(signalSetting.LineStyle, style.ForeColor);
			c1FlexGrid_loggingList.SetCellImage(index, LEGENDS_COL_NUM_LINE, img);
		}

        protected virtual void ChangeShowSignals()
        {
        }
		
		/// <summary>
		/// Fixed legend grid column indices. Column 4, which holds the name, has no constant here.
		/// </summary>
		protected static int LEGENDS_COL_NUM_SELECT = 0;
		private static int LEGENDS_COL_NUM_CHECK = 1;
		private static int LEGENDS_COL_NUM_LIST_NUM = 2;
		private static int LEGENDS_COL_NUM_LINE = 3;
		private static int LEGENDS_COL_NUM_VALUE = 5;

		protected void UpdateDisplay(GraphPlotInfo info)
        {
			// Order matters: the graph is redrawn first, the update flag is set, and then the
			// status bar, legend values and multi-cursor info are filled from the same plot info.
			UpdateGraphArea(groupSetting, graphPlotInfoManager);
			graphUpdateOK = true;
			
			UpdateStatusBar(info);
			
			UpdateLoggingList(info);
			
			UpdateMultiCursorInfo();
		}

        public void UpdateDisplay()
        {
            // Without a plot manager, info stays null, and the status bar and legend value cells
            // are cleared.
            GraphPlotInfo info = null;
            if (this.graphPlotInfoManager != null)
            {
                info = this.graphPlotInfoManager.GetAllPeriodSignalInfoByIndex(this.graphPlotInfoManager.CursorCurrentIndex);
            }
            UpdateDisplay(info);
        }

        private void UpdateStatusBar(GraphPlotInfo info)
        {
            // Both labels are blanked when there is no plot info, the grid holds only its header,
            // or logging data is being selected.
            if (info == null || c1FlexGrid_loggingList.Rows.Count <= 1 || this.isLoggingDataSelecting)
            {
                label_cursorTime.Text = String.Empty;
                label_cursorValue.Text = String.Empty;
                return;
            }

            label_cursorTime.Text = LabelFormat.GetInstance().GetStatusBarCursorTime(this.graphPlotInfoManager, this.graphPlotInfoManager.CursorCurrentIndex, groupSetting);
            // The value index comes from the list-number column of the grid's current row.
            int signalSettingIndex = Convert.ToInt32(c1FlexGrid_loggingList[c1FlexGrid_loggingList.Row, LEGENDS_COL_NUM_LIST_NUM].ToString());
            if (info.PlotKind == PLOT_KIND.SEPARATOR)
            {
                label_cursorValue.Text = Properties.Resources.VIEWER_CURSOR_VAL_LABEL + " = " + Properties.Resources.VIEWER_SEPARATOR_LABEL;
            }
            else
            {
                SignalSetting signalSetting = groupSetting[GetFocusLineIndexOfSignalSetting()];
                label_cursorValue.Text = Properties.Resources.VIEWER_CURSOR_VAL_LABEL + " = " + info.GetValueString(signalSettingIndex, signalSetting);
            }

            // For LCPU, QnUDVCPU and RCPU modules, the program name and step are appended when
            // present. A negative StepNumber means no step, and only a ProgName equal to
            // string.Empty counts as absent. For example, name MAIN with step 120 gives
            // "(MAIN,120" followed by the step resource and ")". groupSetting.Config is
            // dereferenced as a LoggingConfig, so it must be one.
            if ((groupSetting.Config as GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.LoggingConfig).ModuleInfo.Type.Equals("LCPU"))
            {
                if (string.Empty != info.ProgName && 0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + "," + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
                else if (string.Empty != info.ProgName)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + ")";
                }
                else if (0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
            }
            else if ((groupSetting.Config as GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.LoggingConfig).ModuleInfo.Type.Equals("QnUDVCPU"))
            {
                if (string.Empty != info.ProgName && 0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + "," + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
                else if (string.Empty != info.ProgName)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + ")";
                }
                else if (0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
            }
            else if ((groupSetting.Config as GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.LoggingConfig).ModuleInfo.Type.Equals("RCPU"))
            {
                if (string.Empty != info.ProgName && 0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + "," + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
                else if (string.Empty != info.ProgName)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.ProgName + ")";
                }
                else if (0 <= info.StepNumber)
                {
                    label_cursorValue.Text = label_cursorValue.Text + "(" + info.StepNumber.ToString() + Properties.Resources.VIEWER_HISTORICAL_TREND_STEP + ")";
                }
            }
            else if ((groupSetting.Config as GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.LoggingConfig).ModuleInfo.Type.Equals("FX5CPU"))
            {
                // FX5Uの歴トレでは、ステップ情報を持たないので何も処理を行わない
            }

            // As in the status bar: the text is shortened to fit, and the untruncated text becomes
            // the tooltip only when shortening changed it.
            string tmpString = label_cursorValue.Text;
            label_cursorValue.AutoToolTip = false;
            string outString = DrawUtil.AdjustStringLength(label_cursorValue.Text, label_cursorValue.Size, label_cursorValue.Font);
            label_cursorValue.Text = outString;
            if (tmpString != outString)
            {
                label_cursorValue.ToolTipText = tmpString;
            }
            else
            {
                label_cursorValue.ToolTipText = String.Empty;
            }
        }
		
		protected virtual void UpdateLoggingList(GraphPlotInfo info)
        {
			// Shown signal i fills grid row j+1. Because j grows on every pass, it equals i, and
			// the loop stops as soon as the grid has no row for it.
			for(int i = 0, j=0; groupSetting != null && i < groupSetting.ShowSignalCount; i++) {
				if(c1FlexGrid_loggingList.Rows.Count <= j + 1) {
					break;
				}
				if(info == null) {
					c1FlexGrid_loggingList[j+1, LEGENDS_COL_NUM_VALUE] = String.Empty;
				} else if(info.PlotKind == PLOT_KIND.SEPARATOR) {
					c1FlexGrid_loggingList[j+1, LEGENDS_COL_NUM_VALUE] = Properties.Resources.VIEWER_SEPARATOR_LABEL;
				} else if(info.PlotKind == PLOT_KIND.NORMAL) {
					c1FlexGrid_loggingList[j+1, LEGENDS_COL_NUM_VALUE] = info.GetValueString(i, groupSetting[i]);
				}
				j++;
			}
			// The font size is reapplied after the values are written.
			UpdateFontSize(fontSizeList.CurrentLevel);
		}
		
		private void UpdateGraphArea(GroupSetting gs, GraphPlotInfoManager gpim)
        {
			// Nothing is drawn and nothing is saved when the group has no signals.
			if(gs == null || gs.AllSignalCount <= 0) {
				return;
			}
			graphArea.UpdateGraph(gs, gpim);
			bool isChangeMenuItemStatus = false;	// メニュー項目のステータスが変化したかどうか
			
			// The menu states below all follow the focused legend signal. Each item is flipped
			// only when its state differs, so the menus are refreshed only on a real change.
			SignalSetting ss = gs[GetFocusLineIndexOfSignalSetting()];
			
			if(ss.IsVisible == true && graphArea.CanMoveUpGraph(ss) == true) {
				if(TrendMoveUpGraphMenuItemStatus.Enable == false) {
					TrendMoveUpGraphMenuItemStatus.Enable = true;
					isChangeMenuItemStatus = true;
				}
			} else {
				if(TrendMoveUpGraphMenuItemStatus.Enable == true) {
					TrendMoveUpGraphMenuItemStatus.Enable = false;
					isChangeMenuItemStatus = true;
				}
			}
			
			
			if(ss.IsVisible == true && graphArea.CanMoveDownGraph(ss) == true) {
				if(TrendMoveDownGraphMenuItemStatus.Enable == false) {
					TrendMoveDownGraphMenuItemStatus.Enable = true;
					isChangeMenuItemStatus = true;
				}
			} else {
				if(TrendMoveDownGraphMenuItemStatus.Enable == true) {
					TrendMoveDownGraphMenuItemStatus.Enable = false;
					isChangeMenuItemStatus = true;
				}
			}
			
			
			if(ss.IsVisible == true && graphArea.CanWidenGraph(ss) == true) {
				if(TrendWidenGraphMenuItemStatus.Enable == false) {
					TrendWidenGraphMenuItemStatus.Enable = true;
					isChangeMenuItemStatus = true;
				}
			} else {
				if(TrendWidenGraphMenuItemStatus.Enable == true) {
					TrendWidenGraphMenuItemStatus.Enable = false;
					isChangeMenuItemStatus = true;
				}
			}
			
			
			if(ss.IsVisible == true && graphArea.CanNarrowGraph(ss) == true) {
				if(TrendNarrowGraphMenuItemStatus.Enable == false) {
					TrendNarrowGraphMenuItemStatus.Enable = true;
					isChangeMenuItemStatus = true;
				}
			} else {
				if(TrendNarrowGraphMenuItemStatus.Enable == true) {
					TrendNarrowGraphMenuItemStatus.Enable = false;
					isChangeMenuItemStatus = true;
				}
			}
			
			
			// Upper and lower bounds can be edited only for a visible signal whose data type is
			// not BIT.
			if(ss.IsVisible == true && ss.Config.DataType != DATA_TYPE.BIT) {
				if(TrendEditUpperLowerBoundMenuItemStatus.Enable == false) {
					TrendEditUpperLowerBoundMenuItemStatus.Enable = true;
					isChangeMenuItemStatus = true;
				}
			} else {
				if(TrendEditUpperLowerBoundMenuItemStatus.Enable == true) {
					TrendEditUpperLowerBoundMenuItemStatus.Enable = false;
					isChangeMenuItemStatus = true;
				}
			}
			
			// In equal-interval plotting, the plot format selector is forced to its first entry.
			if(graphPlotFormat == GraphPlotFormat.EqualInterval) {
				if(ViewChangePlotFormatMenuItemStatus.SelectedIndex != 0) {
					ViewChangePlotFormatMenuItemStatus.SelectedIndex = 0;
					isChangeMenuItemStatus = true;
				}
			}
			
			// Set on every call, and it never marks the menus as changed on its own.
			TrendBulkEditUpperLowerBoundMenuItemStatus.Enable = CanBulkEditUpperLowerBound();
			
			// ユーザ設定の状態保存
			groupSetting.UserSetting.FocusSignalNo = ss.Config.No;
			groupSetting.UserSetting.ScrollbarPosition = hScrollBar_graph.hScrollBar.Value;
			if(graphPlotInfoManager != null) {
				groupSetting.UserSetting.CursorPosition = this.graphPlotInfoManager.CursorCurrentIndex;
				groupSetting.UserSetting.MultiCursorPosition = graphPlotInfoManager.MultiCursorCurrentIndex;
			}
			
			if(isChangeMenuItemStatus) {
				// メニュー、ツールバーのステータスを変更
				ChangeMenuItemStatus();
			}
		}
			
	}
}
