/*
 * Swaps the trend window's event wiring over to its equal-interval handler set.
 * SetEventHandlerForEqualInterval goes through the menu statuses, print hook, keys, mouse wheel,
 * context-menu items, resize and paint, the graph scrollbar, the color-reflection event, the bound
 * text boxes and the cursor timer. For each one it subscribes the plain handler and unsubscribes
 * the matching ForTI handler from the same event. A ForTI resize handler and a ForTI scaling
 * refresh work on graphInfoMap, the group settings and the time-interval logging grid. Three
 * private helper classes complete the partial class: a sort key ordered by y and then i, and two
 * snapshots that save and later restore the visibility of three controls or the enabled state of
 * seven menu items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>
    /// 抽象トレンドウィンドウ
    /// </summary>
    public partial class AbsTrendWindow: AbsMonitorWindow
    {
        /// <summary>
        /// Intervalメニューに対しイベントハンドラを取り付ける。
        /// </summary>
        protected virtual void SetEventHandlerForEqualInterval()
        {
            #region メニュー項目

            // ファイル(F)-データ値ファイル保存(SV)-Csvファイル(CSV)
            {
                // Every block follows the same pattern: add the plain handler, then remove its
                // ForTI counterpart from the same event. In C#, removing a delegate that is not
                // subscribed does nothing, so the removal is harmless when the ForTI handler was
                // never attached. C# events also keep duplicate subscriptions, so running this
                // method twice without a removal in between makes each plain handler run twice per
                // event.
                FileSaveCsvFileMenuItemStatus.OnCallMenuItem +=
                    FileSaveCsvFileMenuItemStatus_OnCallMenuItem;

                FileSaveCsvFileMenuItemStatus.OnCallMenuItem -=
                    FileSaveCsvFileMenuItemStatus_OnCallMenuItemForTI;
            }

            // ファイル(F)-データ値ファイル保存(SV)-Unicodeテキストファイル(TXT)
            {
                FileSaveUnicodeTxtFileMenuItemStatus.OnCallMenuItem +=
                    FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItem;
                FileSaveUnicodeTxtFileMenuItemStatus.OnCallMenuItem -=
                    FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItemForTI;
            }

            // ファイル(F)-印刷(P)
            {
                // The print hook is an event of the window itself rather than a menu status's
                // OnCallMenuItem. After this call, user-document printing goes to
                // AbsTrendWindow_OnPrintUsersDocument.
                OnPrintUsersDocument +=
                    new PrintEventHandler(AbsTrendWindow_OnPrintUsersDocument);

                // The delegate built here is a new object, yet removal still finds the earlier
                // subscription, because delegate equality compares the target instance and method,
                // not the delegate object.
                OnPrintUsersDocument -=
                    new PrintEventHandler(AbsTrendWindow_OnPrintUsersDocumentForTI);
            }

            // 表示(V)-ログデータ選択(LD)
            {
                // The logging-data selection and data-name items are swapped like every other menu
                // status. If one pair is skipped, that menu command keeps running its ForTI
                // handler while the rest of the menu has switched.
                ViewSelectLogginDataMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLogginDataMenuItemStatus_OnCallMenuItem;
                ViewSelectLogginDataMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLogginDataMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-ログデータ名表示(LD)
            {
                ViewLoggingDataNameMenuItemStatus.OnCallMenuItem +=
                    ViewLoggingDataNameMenuItemStatus_OnCallMenuItem;
                ViewLoggingDataNameMenuItemStatus.OnCallMenuItem -=
                    ViewLoggingDataNameMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-カーソルラベル(C)
            {
                ViewCursorLabelMenuItemStatus.OnCallMenuItem +=
                    ViewCursorLabelMenuItemStatus_OnCallMenuItem;
                ViewCursorLabelMenuItemStatus.OnCallMenuItem -=
                    ViewCursorLabelMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-時間軸ラベル-時間(T)
            {
                // Each of the four time-axis label choices (time, datetime, date, sample number)
                // has its own handler pair. All four must be swapped for the label submenu to use
                // one handler set consistently.
                ViewTimeLabelTimeMenuItemStatus.OnCallMenuItem +=
                    ViewTimeLabelTimeMenuItemStatus_OnCallMenuItem;
                ViewTimeLabelTimeMenuItemStatus.OnCallMenuItem -=
                    ViewTimeLabelTimeMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-時間軸ラベル-時刻(D)
            {
                ViewTimeLabelDatetimeMenuItemStatus.OnCallMenuItem +=
                    ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItem;
                ViewTimeLabelDatetimeMenuItemStatus.OnCallMenuItem -=
                    ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-時間軸ラベル-日付(Y)
            {
                ViewTimeLabelDateMenuItemStatus.OnCallMenuItem +=
                    ViewTimeLabelDateMenuItemStatus_OnCallMenuItem;
                ViewTimeLabelDateMenuItemStatus.OnCallMenuItem -=
                    ViewTimeLabelDateMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-時間軸ラベル-サンプルNo(N)
            {
                ViewTimeLabelIndexMenuItemStatus.OnCallMenuItem +=
                    ViewTimeLabelIndexMenuItemStatus_OnCallMenuItem;
                ViewTimeLabelIndexMenuItemStatus.OnCallMenuItem -=
                    ViewTimeLabelIndexMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-複数カーソル(U)
            {
                ViewMultipleCursorMenuItemStatus.OnCallMenuItem +=
                    ViewMultipleCursorMenuItemStatus_OnCallMenuItem;
                ViewMultipleCursorMenuItemStatus.OnCallMenuItem -=
                    ViewMultipleCursorMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-ハイライト(H)
            {
                ViewHighlightMenuItemStatus.OnCallMenuItem +=
                    ViewHighlightMenuItemStatus_OnCallMenuItem;
                ViewHighlightMenuItemStatus.OnCallMenuItem -=
                    ViewHighlightMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-ボールド線(O)
            {
                ViewBoldLineMenuItemStatus.OnCallMenuItem +=
                    ViewBoldLineMenuItemStatus_OnCallMenuItem;
                ViewBoldLineMenuItemStatus.OnCallMenuItem -=
                    ViewBoldLineMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-グラフ凡例(O)
            {
                ViewGraphLegendsMenuItemStatus.OnCallMenuItem +=
                    ViewGraphLegendsMenuItemStatus_OnCallMenuItem;
                ViewGraphLegendsMenuItemStatus.OnCallMenuItem -=
                    ViewGraphLegendsMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-動的グラフ設定-全て表示(L)
            {
                // Show-all and hide-all are separate menu statuses with separate handlers, so each
                // needs its own add/remove pair.
                ViewAllCheckedMenuItemStatus.OnCallMenuItem +=
                    ViewAllCheckedMenuItemStatus_OnCallMenuItem;
                ViewAllCheckedMenuItemStatus.OnCallMenuItem -=
                    ViewAllCheckedMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-動的グラフ設定-全て非表示(L)
            {
                ViewAllUncheckedMenuItemStatus.OnCallMenuItem +=
                    ViewAllUncheckedMenuItemStatus_OnCallMenuItem;
                ViewAllUncheckedMenuItemStatus.OnCallMenuItem -=
                    ViewAllUncheckedMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-動的グラフ設定-プロパティ(P)
            {
                ViewPropertyMenuItemStatus.OnCallMenuItem +=
                    ViewPropertyMenuItemStatus_OnCallMenuItem;
                ViewPropertyMenuItemStatus.OnCallMenuItem -=
                    ViewPropertyMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-グラフ表示設定をファイルに保存(G)
            {
                ViewSaveGraphSettingMenuItemStatus.OnCallMenuItem +=
                    ViewSaveGraphSettingMenuItemStatus_OnCallMenuItem;
                ViewSaveGraphSettingMenuItemStatus.OnCallMenuItem -=
                    ViewSaveGraphSettingMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-グラフ表示設定一覧(T)
            {
                ViewGraphSettingListMenuItemStatus.OnCallMenuItem +=
                    ViewGraphSettingListMenuItemStatus_OnCallMenuItem;
                ViewGraphSettingListMenuItemStatus.OnCallMenuItem -=
                    ViewGraphSettingListMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-グラフ表示設定初期化(Z)
            {
                ViewInitializeGraphSettingMenuItemStatus.OnCallMenuItem +=
                    ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItem;
                ViewInitializeGraphSettingMenuItemStatus.OnCallMenuItem -=
                    ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-グラフ表示設定を自動反映(A)
            {
                ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus.OnCallMenuItem +=
                    ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItem;
                ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus.OnCallMenuItem -=
                    ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-日本語
            {
                // Each of the six language items, Unicode8 mode included, carries its own pair. A
                // language item added to the menu needs a matching block here.
                ViewSelectLanguageJapaneseMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageJapaneseMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-簡体字(中国語)
            {
                ViewSelectLanguageSimplifiedChineseMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageSimplifiedChineseMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-English
            {
                ViewSelectLanguageEnglishMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageEnglishMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-한국어(韓国)
            {
                ViewSelectLanguageKoreanMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageKoreanMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-繁体字(台湾)
            {
                ViewSelectLanguageTraditionalChineseMenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageTraditionalChineseMenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-言語(L)-文字化け対策モード(Unicode8モード)
            {
                ViewSelectLanguageUnicode8MenuItemStatus.OnCallMenuItem +=
                    ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItem;
                ViewSelectLanguageUnicode8MenuItemStatus.OnCallMenuItem -=
                    ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-縦グリッド(R)
            {
                ViewVerticalGridMenuItemStatus.OnCallMenuItem +=
                    ViewVerticalGridMenuItemStatus_OnCallMenuItem;
                ViewVerticalGridMenuItemStatus.OnCallMenuItem -=
                    ViewVerticalGridMenuItemStatus_OnCallMenuItemForTI;
            }

            // 表示(V)-横グリッド(T)
            {
                ViewHorizontalGridMenuItemStatus.OnCallMenuItem +=
                    ViewHorizontalGridMenuItemStatus_OnCallMenuItem;
                ViewHorizontalGridMenuItemStatus.OnCallMenuItem -=
                    ViewHorizontalGridMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフを上へ移動(T)
            {
                // The move, widen, narrow, align and superimpose commands each swap their own
                // pair. The context-menu align and superimpose items are wired further down to
                // OnAlignGraph and OnOverlapGraph instead.
                TrendMoveUpGraphMenuItemStatus.OnCallMenuItem +=
                    TrendMoveUpGraphMenuItemStatus_OnCallMenuItem;
                TrendMoveUpGraphMenuItemStatus.OnCallMenuItem -=
                    TrendMoveUpGraphMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフを下へ移動(G)
            {
                TrendMoveDownGraphMenuItemStatus.OnCallMenuItem +=
                    TrendMoveDownGraphMenuItemStatus_OnCallMenuItem;
                TrendMoveDownGraphMenuItemStatus.OnCallMenuItem -=
                    TrendMoveDownGraphMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフを広げる(W)
            {
                TrendWidenGraphMenuItemStatus.OnCallMenuItem +=
                    TrendWidenGraphMenuItemStatus_OnCallMenuItem;
                TrendWidenGraphMenuItemStatus.OnCallMenuItem -=
                    TrendWidenGraphMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフを狭くする(N)
            {
                TrendNarrowGraphMenuItemStatus.OnCallMenuItem +=
                    TrendNarrowGraphMenuItemStatus_OnCallMenuItem;
                TrendNarrowGraphMenuItemStatus.OnCallMenuItem -=
                    TrendNarrowGraphMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフ整列(A)
            {
                TrendGraphAlignmentMenuItemStatus.OnCallMenuItem +=
                    TrendGraphAlignmentMenuItemStatus_OnCallMenuItem;
                TrendGraphAlignmentMenuItemStatus.OnCallMenuItem -=
                    TrendGraphAlignmentMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-グラフ重ね表示(T)
            {
                TrendGraphSuperimposeMenuItemStatus.OnCallMenuItem +=
                    TrendGraphSuperimposeMenuItemStatus_OnCallMenuItem;
                TrendGraphSuperimposeMenuItemStatus.OnCallMenuItem -=
                    TrendGraphSuperimposeMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-時間範囲を拡大(T)
            {
                // Expanding and shrinking the time range are separate statuses, so both directions
                // switch together only because both blocks are present.
                TrendChangeTimeRangeExpansionMenuItemStatus.OnCallMenuItem +=
                    TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItem;
                TrendChangeTimeRangeExpansionMenuItemStatus.OnCallMenuItem -=
                    TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-時間範囲を縮小(T)
            {
                TrendChangeTimeRangeReductionMenuItemStatus.OnCallMenuItem +=
                    TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItem;
                TrendChangeTimeRangeReductionMenuItemStatus.OnCallMenuItem -=
                    TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-カーソルポジション移動(P)
            {
                TrendJumpCursorMenuItemStatus.OnCallMenuItem +=
                    TrendJumpCursorMenuItemStatus_OnCallMenuItem;
                TrendJumpCursorMenuItemStatus.OnCallMenuItem -=
                    TrendJumpCursorMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド-値軸の上下限-表示期間(D)
            {
                // This menu status is wired to OnAutoUpperLowerBoundByDisplayTerm, the same method
                // the context-menu byDisplayTerm item uses below. The main menu and the context
                // menu therefore run one handler for this command.
                TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.OnCallMenuItem +=
                    OnAutoUpperLowerBoundByDisplayTerm;
                TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.OnCallMenuItem -=
                    OnAutoUpperLowerBoundByDisplayTermForTI;

            }

            // トレンド-値軸の上下限-蓄積期間(A)
            {
                // Similarly, the store-term bound command shares OnAutoUpperLowerBoundByStoreTerm
                // with the context-menu byAllTerm item.
                TrendAutoUpperLowerBoundByAllTermMenuItemStatus.OnCallMenuItem +=
                    OnAutoUpperLowerBoundByStoreTerm;
                TrendAutoUpperLowerBoundByAllTermMenuItemStatus.OnCallMenuItem -=
                    OnAutoUpperLowerBoundByStoreTermForTI;
            }

            // トレンド-値軸の上下限-個別に設定(E)
            {
                TrendEditUpperLowerBoundMenuItemStatus.OnCallMenuItem +=
                    TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItem;
                TrendEditUpperLowerBoundMenuItemStatus.OnCallMenuItem -=
                    TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-文字拡大(S)
            {
                TrendFontSizeExpansionMenuItemStatus.OnCallMenuItem +=
                    TrendFontSizeExpansionMenuItemStatus_OnCallMenuItem;
                TrendFontSizeExpansionMenuItemStatus.OnCallMenuItem -=
                    TrendFontSizeExpansionMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-文字縮小(S)
            {
                TrendFontSizeReductionMenuItemStatus.OnCallMenuItem +=
                    TrendFontSizeReductionMenuItemStatus_OnCallMenuItem;
                TrendFontSizeReductionMenuItemStatus.OnCallMenuItem -=
                    TrendFontSizeReductionMenuItemStatus_OnCallMenuItemForTI;
            }

            // トレンド(T)-値軸の上下限-一括設定(B)
            {
                // Bulk editing of the value-axis bounds gets its own status handler here, while
                // the context menu reaches OnBulkEditUpperLowerBound directly.
                TrendBulkEditUpperLowerBoundMenuItemStatus.OnCallMenuItem +=
                    TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItem;
                TrendBulkEditUpperLowerBoundMenuItemStatus.OnCallMenuItem -=
                    TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI;
            }
            #endregion

            #region AbsTrendWindow_XXX

            // キー操作
            {
                // KeyUp and KeyDown on the form are swapped in separate blocks. Both must change
                // together, otherwise a key press would run one handler set on press and the other
                // on release.
                this.KeyUp
                    += new KeyEventHandler(AbsTrendWindow_KeyUp);

                this.KeyUp
                    -= new KeyEventHandler(AbsTrendWindow_KeyUpForTI);
            }
            {
                this.KeyDown
                    += new KeyEventHandler(AbsTrendWindow_KeyDown);
                this.KeyDown
                    -= new KeyEventHandler(AbsTrendWindow_KeyDownForTI);
            }

            // マウスホイールイベント。
            {
                // The form's MouseWheel is swapped here. The scrollbar's events are handled
                // separately below.
                this.MouseWheel
                    += new MouseEventHandler(AbsTrendWindow_MouseWheel);
                this.MouseWheel
                    -= new MouseEventHandler(AbsTrendWindow_MouseWheelForTI);
            }
            #endregion

            #region コンテキストメニュー

            // Each context-menu item is a ToolStripMenuItem Click event. The same add-then-remove
            // order applies, pairing every method with its ForTI name.
            toolStripMenuItem_graphAlignment.Click += new EventHandler(OnAlignGraph);
            toolStripMenuItem_graphAlignment.Click -= new EventHandler(OnAlignGraphForTI);

            toolStripMenuItem_graphSuperimpose.Click += new EventHandler(OnOverlapGraph);
            toolStripMenuItem_graphSuperimpose.Click -= new EventHandler(OnOverlapGraphForTI);

            toolStripMenuItem_jumpCursor.Click += new EventHandler(OnJumpCursor);
            toolStripMenuItem_jumpCursor.Click -= new EventHandler(OnJumpCursorForTI);

            toolStripMenuItem_multipleCursor.Click += new EventHandler(OnMultiCursor);
            toolStripMenuItem_multipleCursor.Click -= new EventHandler(OnMultiCursorForTI);

            // The red, blue and one-shot cursor items each move a different cursor, so each goes
            // to its own handler: OnMoveCursor, OnMoveMultiCursor and OnMoveOneShotCursor.
            toolStripMenuItem_moveRedCursorHere.Click += new EventHandler(OnMoveCursor);
            toolStripMenuItem_moveRedCursorHere.Click -= new EventHandler(OnMoveCursorForTI);

            toolStripMenuItem_moveBlueCursorHere.Click += new EventHandler(OnMoveMultiCursor);
            toolStripMenuItem_moveBlueCursorHere.Click -= new EventHandler(OnMoveMultiCursorForTI);

            toolStripMenuItem_moveOneShotCursorHere.Click += new EventHandler(OnMoveOneShotCursor);
            toolStripMenuItem_moveOneShotCursorHere.Click -= new EventHandler(OnMoveOneShotCursorForTI);

            toolStripMenuItem_cursorLabel.Click += new EventHandler(OnCursorLabel);
            toolStripMenuItem_cursorLabel.Click -= new EventHandler(OnCursorLabelForTI);

            // Both bound items point at the methods already attached to the main-menu statuses
            // above, so one click path and one menu path share the same code.
            toolStripMenuItem_byDisplayTerm.Click += new EventHandler(OnAutoUpperLowerBoundByDisplayTerm);
            toolStripMenuItem_byDisplayTerm.Click -= new EventHandler(OnAutoUpperLowerBoundByDisplayTermForTI);

            toolStripMenuItem_byAllTerm.Click += new EventHandler(OnAutoUpperLowerBoundByStoreTerm);
            toolStripMenuItem_byAllTerm.Click -= new EventHandler(OnAutoUpperLowerBoundByStoreTermForTI);

            toolStripMenuItem_editUpperLowerBound.Click += new EventHandler(OnEditUpperLowerBound);
            toolStripMenuItem_editUpperLowerBound.Click -= new EventHandler(OnEditUpperLowerBoundForTI);

            toolStripMenuItem_bulkEditUpperLowerBound.Click += new EventHandler(OnBulkEditUpperLowerBound);
            toolStripMenuItem_bulkEditUpperLowerBound.Click -= new EventHandler(OnBulkEditUpperLowerBoundForTI);

            toolStripMenuItem_graphLegends.Click += new EventHandler(OnGraphLegends);
            toolStripMenuItem_graphLegends.Click -= new EventHandler(OnGraphLegendsForTI);

            // These three items go straight to OnGraphAllVisible, OnGraphAllUnvisible and
            // OnChangeGraphProperty, not to the View menu statuses' handlers.
            toolStripMenuItem_allChecked2.Click += new EventHandler(OnGraphAllVisible);
            toolStripMenuItem_allChecked2.Click -= new EventHandler(OnGraphAllVisibleForTI);

            toolStripMenuItem_allUnchecked2.Click += new EventHandler(OnGraphAllUnvisible);
            toolStripMenuItem_allUnchecked2.Click -= new EventHandler(OnGraphAllUnvisibleForTI);

            toolStripMenuItem_graphProperty2.Click += new EventHandler(OnChangeGraphProperty);
            toolStripMenuItem_graphProperty2.Click -= new EventHandler(OnChangeGraphPropertyForTI);

            #endregion

            #region AbsTrendWindow_XXX

            {
                // Resize on the form is swapped, and the same Resize method is also reused just
                // below for the unit label.
                this.Resize
                    += new EventHandler(AbsTrendWindow_Resize);

                this.Resize
                    -= new EventHandler(AbsTrendWindow_ResizeForTI);
            }
            {
                // AbsTrendWindow_Resize takes EventArgs, from which PaintEventArgs derives, so it
                // can serve as a PaintEventHandler. Every repaint of label_unitInfo reruns the
                // resize logic.
                label_unitInfo.Paint
                    += new PaintEventHandler(AbsTrendWindow_Resize);

                // The ForTI resize handler is detached from Paint as well as from Resize, matching
                // both attachments above.
                label_unitInfo.Paint
                    -= new PaintEventHandler(AbsTrendWindow_ResizeForTI);
            }

            #endregion

            #region HScrollBarEx hScrollBar_graph

            // The inner scrollbar raises ValueChanged whenever Value changes, whether by the user
            // or by code. Scroll is raised only by user interaction, so both are subscribed to
            // cover each path.
            hScrollBar_graph.hScrollBar.ValueChanged
                += new EventHandler(hScrollBar_graph_ValueChanged);

            hScrollBar_graph.hScrollBar.ValueChanged
                -= new EventHandler(hScrollBar_graph_ValueChangedForTI);

            hScrollBar_graph.hScrollBar.Scroll
                += new ScrollEventHandler(hScrollBar_graph_Scroll);

            hScrollBar_graph.hScrollBar.Scroll
                -= new ScrollEventHandler(hScrollBar_graph_ScrollForTI);

            #endregion

            #region AbsTrendWindow_XXX

            {
                // OnReflectGraphAreaColors is a window event with its own delegate type. Its plain
                // handler replaces the ForTI one the same way.
                OnReflectGraphAreaColors
                    += new ReflectGraphAreaColorsHandler(AbsTrendWindow_OnReflectGraphAreaColors);

                OnReflectGraphAreaColors
                    -= new ReflectGraphAreaColorsHandler(AbsTrendWindow_OnReflectGraphAreaColorsForTI);
            }

            #endregion

            #region 値軸設定サブパネルのテキストボックスハンドラ

            // Both the upper and lower text boxes share one TextChanged handler. An edit in either
            // box runs the same method, which receives the box as sender.
            textBox_upper.TextChanged +=
                new EventHandler(textBox_upperLower_TextChanged);

            textBox_upper.TextChanged -=
                new EventHandler(textBox_upperLower_TextChangedForTI);


            textBox_lower.TextChanged +=
                new EventHandler(textBox_upperLower_TextChanged);

            textBox_lower.TextChanged -=
                new EventHandler(textBox_upperLower_TextChangedForTI);


            // KeyDown on the two boxes likewise shares one handler, so a key rule applies to both
            // bounds at once.
            textBox_upper.KeyDown +=
                new KeyEventHandler(textBox_upperlower_KeyDown);

            textBox_upper.KeyDown -=
                new KeyEventHandler(textBox_upperlower_KeyDownForTI);

            textBox_lower.KeyDown +=
                new KeyEventHandler(textBox_upperlower_KeyDown);

            textBox_lower.KeyDown -=
                new KeyEventHandler(textBox_upperlower_KeyDownForTI);

            #endregion


            #region timer_moveCursor 系

            // The cursor-move timer's Tick is the last event swapped. Once this method returns,
            // ticks go to timer_moveCursor_Tick.
            timer_moveCursor.Tick +=
                new EventHandler(timer_moveCursor_Tick);

            timer_moveCursor.Tick -=
                new EventHandler(timer_moveCursor_TickForTI);

            #endregion
        }



        /// <summary>
        /// Rebuilds the status bar from the group setting of the row that is current in the
        /// time-interval logging grid. SetEventHandlerForEqualInterval detaches it from both the
        /// form's Resize and the unit label's Paint.
        /// </summary>
        private void AbsTrendWindow_ResizeForTI(object sender, EventArgs e)
        {
            // With no graphs loaded, the handler returns before reading the grid, so
            // GetGroupSetting is never called against an empty or null map.
            if (graphInfoMap == null || graphInfoMap.Count <= 0)
            {
                return;
            }

            // The grid's current row index is passed to GetGroupSetting unchanged; no header
            // offset is subtracted here.
            int selectedIndex = c1FlexGrid_loggingListForTimeInterval.Row;

            // The status bar shows whichever group matches that row, so moving the grid selection
            // changes what the next resize or repaint displays.
            GroupSetting group = GetGroupSetting(selectedIndex);
            SetTrendWindowStatusBar(group);
        }

        /// <summary>
        /// スケーリング情報の変更をグラフに反映する。
        /// </summary>
        private void ReflectScalingInfoToGraphForTI()
        {
            // Walks every graph entry; an empty map leaves everything untouched. graphInfoMap must
            // be non-null, because foreach over null throws NullReferenceException.
            foreach (KeyValuePair<string, GraphInfo> m in graphInfoMap)
            {
                GroupSetting group = m.Value.Setting;
                GraphPlotInfoManagerForTimeInterval gpi = m.Value.PlotInfoForTI;

                // Indexes are rebuilt from the group before the scaling values are refreshed
                // against that same group. Each graph uses only its own Setting and PlotInfoForTI,
                // so entries do not affect one another.
                gpi.ScalingInfo.RestructIndexes(group);
                gpi.RefreshScalingValues(group);
            }
        }

        #region クラス

        /// <summary>
        /// Sort key through IComparable: ascending by y, with ties broken by ascending i. For
        /// example, (i=3,y=20), (i=1,y=20), (i=0,y=25) sort as i=1, i=3, then i=0.
        /// </summary>
        private class SignalAlignItems : IComparable
        {
            public int i;
            /// <summary>
            /// sigIndex is not read by CompareTo. It only travels with the item, so its order
            /// follows y and i.
            /// </summary>
            public int sigIndex;
            public int y;

            public SignalAlignItems(int i, int sigIndex, int y)
            {
                this.i = i;
                this.sigIndex = sigIndex;
                this.y = y;
            }

            /// <summary>
            /// Returns the raw int difference, not -1/0/1, which IComparable allows, since only the
            /// sign counts. obj must be a SignalAlignItems: any other type makes the cast throw
            /// InvalidCastException, and null throws NullReferenceException on reading y.
            /// </summary>
            public int CompareTo(object obj) 
            {
                int res = y - ((SignalAlignItems)obj).y;

                if (res == 0)
                {
                    // Tie on y: for i=3 against i=1 the result is 2, which is positive, so i=1
                    // comes first. Only equal y and equal i give 0.
                    res = i - ((SignalAlignItems)obj).i;
                }

                return res;
            }
        }
        #endregion

        /// <summary>
        /// Snapshot of three controls' Visible flags, taken by Save and written back by Restore.
        /// The fields are positional, so Save and Restore must receive the same controls in the
        /// same left, splitter, right order.
        /// </summary>
        private class ControlVisibleStatus
        {
            /// <summary>
            /// All three flags start false, so calling Restore before any Save hides every control.
            /// </summary>
            private bool leftVisible;
            private bool splitterVisible;
            private bool rightVisible;

            /// <summary>
            /// Control.Visible reads false whenever a parent is hidden. A Save taken while the form
            /// or a container is hidden records false even for controls whose own flag is true.
            /// </summary>
            public void Save(Control left, Control splitter, Control right)
            {
                this.leftVisible = left.Visible;
                this.splitterVisible = splitter.Visible;
                this.rightVisible = right.Visible;
            }

            /// <summary>
            /// Restore writes the stored flags and does not clear them, so the same snapshot can be
            /// restored more than once.
            /// </summary>
            public void Restore(Control left, Control splitter, Control right)
            {
                left.Visible = this.leftVisible;
                splitter.Visible = this.splitterVisible;
                right.Visible = this.rightVisible;
            }

            /// <summary>
            /// Changes the controls without touching the stored snapshot. Call Save first if
            /// Restore is to bring back the earlier state; a Save after SetVisible would capture
            /// the forced value instead.
            /// </summary>
            public void SetVisible(Control left, Control splitter, Control right, bool visible)
            {
                left.Visible = visible;
                splitter.Visible = visible;
                right.Visible = visible;
            }
        }

        /// <summary>
        /// Snapshot of the Enable flags of seven menu statuses on a monitor window, using the same
        /// Save, SetEnable, Restore sequence as the visibility snapshot.
        /// </summary>
        private class LoggingDataSelectMenuItemStatus
        {
            /// <summary>
            /// All seven fields start false, so Restore before any Save disables every one of these
            /// menu items.
            /// </summary>
            private bool graphViewMenuItemStatusEnable;
            private bool trendMenuItemStatusEnable;
            private bool onlineBeginMonitorMenuItemStatusEnable;
            private bool onlinePauseMonitorMenuItemStatusEnable;
            private bool onlineEndMonitorMenuItemStatusEnable;
            private bool onlineClearGraphMenuItemStatusEnable;
            private bool onlineRestartMonitorMenuItemStatusEnable;

            /// <summary>
            /// Reads the seven flags from the window passed in. Restore applies them to whatever
            /// window it is given, so pass the same window to both calls.
            /// </summary>
            public void Save(AbsMonitorWindow window)
            {
                this.graphViewMenuItemStatusEnable = window.GraphViewMenuItemStatus.Enable;
                this.trendMenuItemStatusEnable = window.TrendMenuItemStatus.Enable;
                this.onlineBeginMonitorMenuItemStatusEnable = window.OnlineBeginMonitorMenuItemStatus.Enable;
                this.onlinePauseMonitorMenuItemStatusEnable = window.OnlinePauseMonitorMenuItemStatus.Enable;
                this.onlineEndMonitorMenuItemStatusEnable = window.OnlineEndMonitorMenuItemStatus.Enable;
                this.onlineClearGraphMenuItemStatusEnable = window.OnlineClearGraphMenuItemStatus.Enable;
                this.onlineRestartMonitorMenuItemStatusEnable = window.OnlineRestartMonitorMenuItemStatus.Enable;
            }

            public void Restore(AbsMonitorWindow window)
            {
                window.GraphViewMenuItemStatus.Enable = this.graphViewMenuItemStatusEnable;
                window.TrendMenuItemStatus.Enable = this.trendMenuItemStatusEnable;
                window.OnlineBeginMonitorMenuItemStatus.Enable = this.onlineBeginMonitorMenuItemStatusEnable;
                window.OnlinePauseMonitorMenuItemStatus.Enable = this.onlinePauseMonitorMenuItemStatusEnable;
                window.OnlineEndMonitorMenuItemStatus.Enable = this.onlineEndMonitorMenuItemStatusEnable;
                window.OnlineClearGraphMenuItemStatus.Enable = this.onlineClearGraphMenuItemStatusEnable;
                window.OnlineRestartMonitorMenuItemStatus.Enable = this.onlineRestartMonitorMenuItemStatusEnable;
            }

            /// <summary>
            /// Forces all seven items to one value and leaves the snapshot unchanged. For example,
            /// Save, then SetEnable(window, false), then Restore returns the menus to the exact
            /// state they had at Save.
            /// </summary>
            public void SetEnable(AbsMonitorWindow window, bool enable)
            {
                window.GraphViewMenuItemStatus.Enable = enable;
                window.TrendMenuItemStatus.Enable = enable;
                window.OnlineBeginMonitorMenuItemStatus.Enable = enable;
                window.OnlinePauseMonitorMenuItemStatus.Enable = enable;
                window.OnlineEndMonitorMenuItemStatus.Enable = enable;
                window.OnlineClearGraphMenuItemStatus.Enable = enable;
                window.OnlineRestartMonitorMenuItemStatus.Enable = enable;
            }
        }
    }
}
