/*
 * Routes the main frame's graph menu items and toolbar buttons to the trend window that is the
 * active MDI child, and refreshes the graph view menu from that window's state each time the menu
 * opens. Every handler casts ActiveMdiChild to AbsMonitorWindow and does nothing when the cast
 * gives null, so a command is ignored when no child is open or the active child is of another
 * type. To run a command, a handler passes one of the window's status objects to CallMenuStatus
 * with a null second argument. The dropdown refresh works the other way: it passes each menu item
 * and its matching status object to SetMenuStatus. The move-right, widen and narrow toolbar
 * buttons run their action once when pressed, then wrap the rest of the press between
 * StartTimerToolBarButton and StopTimerToolBarButton.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using BaseExtensions;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER {
    public partial class MainFrame : BaseForm {
		
		/// <summary>
		/// The menu item and the toolbar button share this method, so both send the same status.
		/// The window is looked up again on every call and never cached, so the command always
		/// targets whichever child is active at that moment.
		/// </summary>
		private void DoMoveRightGraph() {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendMoveRightGraphMenuItemStatus, null);
            }
		}

		/// <summary>
		/// The menu item runs the move once and starts no timer, unlike the toolbar button below.
		/// </summary>
		private void toolStripMenuItem_moveRightGraph_Click(object sender, EventArgs e) {
			DoMoveRightGraph();
		}
		/// <summary>
		/// The move runs once at the moment of the press, before the pressed button is passed to
		/// StartTimerToolBarButton. Because of this order, a single short press moves the graph
		/// once, whatever the timer does afterwards.
		/// </summary>
		private void toolStripButton_moveRight_MouseDown(object sender, MouseEventArgs e) {
			DoMoveRightGraph();
			this.StartTimerToolBarButton(sender);
		}
		/// <summary>
		/// This must be wired to the same button as the MouseDown handler above. On release it
		/// calls StopTimerToolBarButton, which takes no argument and so is not told which button
		/// was held.
		/// </summary>
		private void toolStripButton_moveRight_MouseUp(object sender, MouseEventArgs e) {
			this.StopTimerToolBarButton();
		}
        /// <summary>
        /// Return only gives focus back to the active trend window. It does not call
        /// SetMoveQuantity; in this file, only the DropDownClosed handler applies a selection.
        /// Other keys, and Return when no monitor window is active, are left to the combo box.
        /// </summary>
        private void toolStripComboBox_moveQuantity_KeyDown(object sender, KeyEventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null && e.KeyCode == Keys.Return) {
                this.ActiveControl = window;
                window.Activate();
            }
        }

        /// <summary>
        /// The chosen step is applied before focus moves, so the window is activated with the new
        /// quantity already sent. When no monitor window is active, the selection is not applied at
        /// all.
        /// </summary>
        private void toolStripComboBox_moveQuantity_DropDownClosed(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
				SetMoveQuantity();
                this.ActiveControl = window;
                window.Activate();
             }
        }

		/// <summary>
		/// Maps the combo box's SelectedIndex to one of 24 step statuses, from 1 ms at index 0 up
		/// to 12 h at index 23, in the same ascending order as the per-step menu handlers below.
		/// For example, index 9 selects Trend_1s_MenuItemStatus and index 14 selects
		/// Trend_1m_MenuItemStatus. The case numbers must follow the order of the combo's items;
		/// adding, removing or reordering an item without changing this switch shifts every later
		/// choice. An index of -1 (nothing selected) or above 23 matches no case and does nothing.
		/// </summary>
		private void SetMoveQuantity() {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
				switch (toolStripComboBox_moveQuantity.SelectedIndex) {
					case 0:
                        CallMenuStatus(window.Trend_1ms_MenuItemStatus, null);
						break;
					case 1:
                        CallMenuStatus(window.Trend_2ms_MenuItemStatus, null);
						break;
					case 2:
                        CallMenuStatus(window.Trend_5ms_MenuItemStatus, null);
						break;
					case 3:
                        CallMenuStatus(window.Trend_10ms_MenuItemStatus, null);
						break;
					case 4:
                        CallMenuStatus(window.Trend_20ms_MenuItemStatus, null);
						break;
					case 5:
                        CallMenuStatus(window.Trend_50ms_MenuItemStatus, null);
						break;
					case 6:
                        CallMenuStatus(window.Trend_100ms_MenuItemStatus, null);
						break;
					case 7:
                        CallMenuStatus(window.Trend_200ms_MenuItemStatus, null);
						break;
					case 8:
                        CallMenuStatus(window.Trend_500ms_MenuItemStatus, null);
						break;
					case 9:
                        CallMenuStatus(window.Trend_1s_MenuItemStatus, null);
						break;
					case 10:
                        CallMenuStatus(window.Trend_2s_MenuItemStatus, null);
						break;
					case 11:
                        CallMenuStatus(window.Trend_5s_MenuItemStatus, null);
						break;
					case 12:
                        CallMenuStatus(window.Trend_10s_MenuItemStatus, null);
						break;
					case 13:
                        CallMenuStatus(window.Trend_30s_MenuItemStatus, null);
						break;
					case 14:
                        CallMenuStatus(window.Trend_1m_MenuItemStatus, null);
						break;
					case 15:
                        CallMenuStatus(window.Trend_2m_MenuItemStatus, null);
						break;
					case 16:
                        CallMenuStatus(window.Trend_5m_MenuItemStatus, null);
						break;
					case 17:
                        CallMenuStatus(window.Trend_10m_MenuItemStatus, null);
						break;
					case 18:
                        CallMenuStatus(window.Trend_30m_MenuItemStatus, null);
						break;
					case 19:
                        CallMenuStatus(window.Trend_1h_MenuItemStatus, null);
						break;
					case 20:
                        CallMenuStatus(window.Trend_2h_MenuItemStatus, null);
						break;
					case 21:
                        CallMenuStatus(window.Trend_4h_MenuItemStatus, null);
						break;
					case 22:
                        CallMenuStatus(window.Trend_8h_MenuItemStatus, null);
						break;
					case 23:
                        CallMenuStatus(window.Trend_12h_MenuItemStatus, null);
						break;
				}
			}
		}

		/// <summary>
		/// Each of the 24 handlers from here through 12 h sends the same status that
		/// SetMoveQuantity sends for the matching combo index, so the menu and the combo box reach
		/// the window by the same route. A new step needs an entry in both places.
		/// </summary>
		private void toolStripMenuItem_1ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_1ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_2ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_2ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_5ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_5ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_10ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_10ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_20ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_20ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_50ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_50ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_100ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_100ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_200ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_200ms_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_500ms_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_500ms_MenuItemStatus, null);
            }
		}
		/// <summary>
		/// Matches index 9 in SetMoveQuantity, the first step counted in seconds.
		/// </summary>
		private void toolStripMenuItem_1s_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_1s_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_2s_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_2s_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_5s_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_5s_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_10s_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_10s_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_30s_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_30s_MenuItemStatus, null);
            }
		}
		/// <summary>
		/// Matches index 14 in SetMoveQuantity, the first step counted in minutes.
		/// </summary>
		private void toolStripMenuItem_1m_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_1m_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_2m_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_2m_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_5m_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_5m_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_10m_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_10m_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_30m_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_30m_MenuItemStatus, null);
            }
		}
		/// <summary>
		/// Matches index 19 in SetMoveQuantity, the first step counted in hours.
		/// </summary>
		private void toolStripMenuItem_1h_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_1h_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_2h_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_2h_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_4h_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_4h_MenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_8h_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_8h_MenuItemStatus, null);
            }
		}
		/// <summary>
		/// The largest step, matching index 23, the highest case in SetMoveQuantity.
		/// </summary>
		private void toolStripMenuItem_12h_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.Trend_12h_MenuItemStatus, null);
            }
		}

		/// <summary>
		/// Like DoMoveRightGraph, this is shared by the menu item and by the toolbar button's press
		/// handler, so the two always send the same status.
		/// </summary>
		private void DoWidenGraph() {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendWidenGraphMenuItemStatus, null);
            }
		}

		private void toolStripMenuItem_widenGraph_Click(object sender, EventArgs e) {
			DoWidenGraph();
		}
		/// <summary>
		/// Same order as the move-right button: the graph is widened once before
		/// StartTimerToolBarButton receives the button.
		/// </summary>
		private void toolStripButton_widen_MouseDown(object sender, MouseEventArgs e) {
			DoWidenGraph();
			this.StartTimerToolBarButton(sender);
		}
		/// <summary>
		/// Pairs with the MouseDown handler above; the timer started on press is stopped here on
		/// release.
		/// </summary>
		private void toolStripButton_widen_MouseUp(object sender, MouseEventArgs e) {
			this.StopTimerToolBarButton();
		}

		/// <summary>
		/// Shared by the narrow menu item and the narrow toolbar button, in the same way as
		/// DoWidenGraph.
		/// </summary>
		private void DoNarrowGraph() {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendNarrowGraphMenuItemStatus, null);
            }
		}

		private void toolStripMenuItem_narrowGraph_Click(object sender, EventArgs e) {
			DoNarrowGraph();
		}
		/// <summary>
		/// Same press-then-start-timer order as the widen and move-right buttons.
		/// </summary>
		private void toolStripButton_narrow_MouseDown(object sender, MouseEventArgs e) {
			DoNarrowGraph();
			this.StartTimerToolBarButton(sender);
		}
		/// <summary>
		/// Pairs with the narrow button's MouseDown handler, stopping the timer on release.
		/// </summary>
		private void toolStripButton_narrow_MouseUp(object sender, MouseEventArgs e) {
			this.StopTimerToolBarButton();
		}

		/// <summary>
		/// Time range expansion and reduction run from the menu only, with no toolbar timer. They
		/// send status objects of their own, separate from the widen and narrow statuses.
		/// </summary>
		private void toolStripMenuItem_expansion_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendChangeTimeRangeExpansionMenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_reduction_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendChangeTimeRangeReductionMenuItemStatus, null);
            }
		}

		/// <summary>
		/// Previous and next graph each have their own status. Neither handler checks whether a
		/// graph exists in that direction; that check is not made here.
		/// </summary>
		private void toolStripMenuItem_showPreviousGraph_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendShowPreviousGraphMenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_showNextGraph_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendShowNextGraphMenuItemStatus, null);
            }
		}
		/// <summary>
		/// Font size up and down reach the window the same way as every other command, through its
		/// status objects; nothing here changes fonts on the main frame itself.
		/// </summary>
		private void toolStripMenuItem_ExpansionFontSize_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendFontSizeExpansionMenuItemStatus, null);
            }
		}
		private void toolStripMenuItem_ReductionFontSize_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendFontSizeReductionMenuItemStatus, null);
            }
		}
        /// <summary>
        /// Bulk editing of upper and lower bounds is sent as a single status; this handler collects
        /// no values.
        /// </summary>
        private void toolStripMenuItem_bulkEditUpperLowerBound_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.TrendBulkEditUpperLowerBoundMenuItemStatus, null);
            }
        }

        /// <summary>
        /// Runs each time the graph view menu is about to open, so its items reflect the window
        /// that is active now rather than the last one. When no monitor window is active, the items
        /// keep whatever state the previous opening gave them.
        /// </summary>
        private void toolStripMenuItem_graphViewTop_DropDownOpening(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window!= null) {
                
                // A minimized child takes a separate path through
                // changeMenuItemStatusGraphView_MdiWindowMinimumed and skips all the per-item
                // updates in the else branch.
                if (window.WindowState == FormWindowState.Minimized) {
                    //最小化しているとき
                    changeMenuItemStatusGraphView_MdiWindowMinimumed(window);

                } else {

                    // Each SetMenuStatus call pairs one item in this dropdown with the window
                    // status for the same purpose. The click handlers further down send these same
                    // status objects back through CallMenuStatus, so a pairing changed here should
                    // also be changed there.
                    SetMenuStatus(this.toolStripMenuItem_multipleCursor, window.ViewMultipleCursorMenuItemStatus);

                    SetMenuStatus(this.toolStripMenuItem_graphLegends, window.ViewGraphLegendsMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_allChecked, window.ViewAllCheckedMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_allUnchecked, window.ViewAllUncheckedMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_cursorLabel, window.ViewCursorLabelMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_graphHighlight, window.ViewHighlightMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_boldLine, window.ViewBoldLineMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_changePlotFomat, window.ViewChangePlotFormatMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_equalIntervalPlot, window.ViewEqualIntervalPlotMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_timeIntervalPlot, window.ViewTimeIntervalPlotMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_timeLabel, window.ViewTimeLabelMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_time, window.ViewTimeLabelTimeMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_index, window.ViewTimeLabelIndexMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_datetime, window.ViewTimeLabelDatetimeMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_date, window.ViewTimeLabelDateMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_graphSetLanguage, window.ViewSelectLanguageMenuItemStatus);
                    // A ToolStripMenuItem shows a submenu only when its DropDownItems is not
                    // empty. So a disabled language item has its list cleared, and an enabled one
                    // gets an item with empty text added on each opening.
                    if (!this.toolStripMenuItem_graphSetLanguage.Enabled) {
                        this.toolStripMenuItem_graphSetLanguage.DropDownItems.Clear();
                    } else {
                        this.toolStripMenuItem_graphSetLanguage.DropDownItems.Add(string.Empty);
                    }
                    SetMenuStatus(this.toolStripMenuItem_loggingDataName, window.ViewLoggingDataNameMenuItemStatus);
                    // This item gets the window's ToolStripMenuItem_recentGraphViewSettingList,
                    // not a ...MenuItemStatus property like the items around it.
                    SetMenuStatus(this.toolStripMenuItem_recentGraphViewSetting, window.ToolStripMenuItem_recentGraphViewSettingList);
                    // A real-time monitor window gives this item the device label resource; any
                    // other monitor window gives it the logging data name resource. The text is
                    // set after SetMenuStatus, so this assignment decides what is shown.
                    if (window is RealTimeMonitorTrendWindow) {
                        toolStripMenuItem_loggingDataName.Text = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MENU_DEVICE_LABEL_NAME;
                    } else {
                        toolStripMenuItem_loggingDataName.Text = GalleRex.Elvivia.SW1DNN_VIEWER.Properties.Resources.VIEWER_MENU_LOGGING_DATA_NAME;
                    }
                    SetMenuStatus(this.toolStripMenuItem_grid, window.ViewGridMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_verticalGrid, window.ViewVerticalGridMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_horizontalGrid, window.ViewHorizontalGridMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_selectLoggingData, window.ViewSelectLogginDataMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_initializeGraphSetting, window.ViewInitializeGraphSettingMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_setGraphicalDisplaySettingsAutomaticReflection, window.ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_saveGraphSetting, window.ViewSaveGraphSettingMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_graphSettingList, window.ViewGraphSettingListMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_graphProperty, window.ViewPropertyMenuItemStatus);
                }

                // This check comes after both branches, including the minimized one. When the
                // window's GraphViewMenuItemStatus.Enable is false, every item in this dropdown
                // ends up disabled, whatever the earlier calls set. When it is true, nothing here
                // re-enables any item.
                if (window.GraphViewMenuItemStatus.Enable ==  false) {
                    foreach (ToolStripItem tsi in this.toolStripMenuItem_graphViewTop.DropDownItems) {
                        tsi.Enabled = false;
                    }
                }
            }
        }

		/// <summary>
		/// From here on, the view click handlers send back the same status objects that the
		/// dropdown refresh above paired with each item.
		/// </summary>
		private void toolStripMenuItem_multipleCursor_Click (object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewMultipleCursorMenuItemStatus, null);
            }
		}

		/// <summary>
		/// Sends the legend status that the refresh gave to toolStripMenuItem_graphLegends.
		/// </summary>
		private void toolStripMenuItem_graphLegends_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewGraphLegendsMenuItemStatus, null);
            }
		}

		/// <summary>
		/// All-checked and all-unchecked are separate commands with separate statuses, not one
		/// toggle.
		/// </summary>
		private void toolStripMenuItem_allChecked_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewAllCheckedMenuItemStatus, null);
            }
		}

		private void toolStripMenuItem_allUnchecked_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewAllUncheckedMenuItemStatus, null);
            }
		}

		/// <summary>
		/// The cursor label command uses the status the refresh gave to
		/// toolStripMenuItem_cursorLabel.
		/// </summary>
		private void toolStripMenuItem_cursorLabel_Click (object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewCursorLabelMenuItemStatus, null);
            }
		}

		/// <summary>
		/// The highlight command uses ViewHighlightMenuItemStatus, the same status the refresh gave
		/// to the highlight item.
		/// </summary>
		private void toolStripMenuItem_graphHighlight_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewHighlightMenuItemStatus, null);
            }
		}

        /// <summary>
        /// The bold line command uses ViewBoldLineMenuItemStatus.
        /// </summary>
        private void toolStripMenuItem_boldLine_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewBoldLineMenuItemStatus, null);
            }
        }

		/// <summary>
		/// One handler serves the time, date, datetime and index items and tells them apart by
		/// comparing sender with each field by reference, so it should be wired only to those four.
		/// Any other sender fails every test and does nothing. The order of the tests does not
		/// matter, since a sender can equal at most one of the items.
		/// </summary>
		private void toolStripMenuItem_timeLabel_Click (object sender, System.EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
               
				if (sender == this.toolStripMenuItem_time) {
                    CallMenuStatus(window.ViewTimeLabelTimeMenuItemStatus, null);
				} else if (sender == this.toolStripMenuItem_date) {
                    CallMenuStatus(window.ViewTimeLabelDateMenuItemStatus, null);
				} else if (sender == this.toolStripMenuItem_datetime) {
                    CallMenuStatus(window.ViewTimeLabelDatetimeMenuItemStatus, null);
				} else if (sender == this.toolStripMenuItem_index) {
                    CallMenuStatus(window.ViewTimeLabelIndexMenuItemStatus, null);
				}
			}
		}

		/// <summary>
		/// Whichever text the dropdown refresh gave this item, device label or logging data name, a
		/// click sends the same ViewLoggingDataNameMenuItemStatus.
		/// </summary>
		private void toolStripMenuItem_loggingDataName_Click(object sender, EventArgs e) {
            AbsMonitorWindow window = this.ActiveMdiChild as AbsMonitorWindow;
            if (window != null) {
                CallMenuStatus(window.ViewLoggingDataNameMenuItemStatus, null);
            }
		}

        
    }
}
