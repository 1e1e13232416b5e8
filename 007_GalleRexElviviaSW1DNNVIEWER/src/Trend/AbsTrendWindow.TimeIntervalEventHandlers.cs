/*
 * Switches a trend window into time-interval handling by detaching its default event handlers and
 * attaching the ForTI counterparts instead. The events covered are file saving, printing, the view
 * and trend menu commands, context menu clicks, keyboard and mouse wheel input, resizing,
 * scrolling, the upper and lower bound text boxes and the cursor timer. Every pair first removes
 * the default delegate and then adds its replacement, so the default handler no longer runs
 * alongside the new one. No state of its own is kept; the code only rewires events on controls and
 * menu item status objects that the window owns.
 */
using System;
using System.Windows.Forms;
using BaseExtensions;
using C1.Win.C1FlexGrid;
using C1FlexExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow
    {
        /// <summary>
        /// Being protected virtual, a derived window can override this to rewire further events,
        /// and an override that skips the base call leaves every default handler attached. Only the
        /// default handlers are removed here, never the ForTI ones, so each further call subscribes
        /// every ForTI handler once more and that handler then runs once per call when its event
        /// fires.
        /// </summary>
        protected virtual void SetEventHandlerForTimeInterval()
        {
            // Removing a freshly constructed delegate works because C# delegates compare equal
            // when they wrap the same method on the same instance. Both the CSV export and the
            // Unicode text export are sent to their ForTI variants, so each save format follows
            // the time-interval path.
            FileSaveCsvFileMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(FileSaveCsvFileMenuItemStatus_OnCallMenuItem);
            FileSaveCsvFileMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(FileSaveCsvFileMenuItemStatus_OnCallMenuItemForTI);
            FileSaveUnicodeTxtFileMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItem);
            FileSaveUnicodeTxtFileMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(FileSaveUnicodeTxtFileMenuItemStatus_OnCallMenuItemForTI);

            // OnPrintUsersDocument is an event of the base monitor window, typed with its own
            // PrintEventHandler delegate. After this swap, printing the user's document goes
            // through the time-interval handler instead of the default one.
            OnPrintUsersDocument -= new Elvivia.SW1DNN_VIEWER.Common.Forms.PrintEventHandler(AbsTrendWindow_OnPrintUsersDocument);
            OnPrintUsersDocument += new Elvivia.SW1DNN_VIEWER.Common.Forms.PrintEventHandler(AbsTrendWindow_OnPrintUsersDocumentForTI);

            // The two logging data menu items, selection and name, are swapped as a pair. If
            // either were left alone, it would keep running the default handler while the rest of
            // the window works in time-interval mode.
            ViewSelectLogginDataMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLogginDataMenuItemStatus_OnCallMenuItem);
            ViewSelectLogginDataMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLogginDataMenuItemStatus_OnCallMenuItemForTI);
            ViewLoggingDataNameMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewLoggingDataNameMenuItemStatus_OnCallMenuItem);
            ViewLoggingDataNameMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewLoggingDataNameMenuItemStatus_OnCallMenuItemForTI);

            // The cursor label, the four time label formats (time, date-time, date and index) and
            // the multiple cursor item each get their own ForTI handler. A format added to this
            // group needs its own remove-then-add pair here as well.
            ViewCursorLabelMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewCursorLabelMenuItemStatus_OnCallMenuItem);
            ViewCursorLabelMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewCursorLabelMenuItemStatus_OnCallMenuItemForTI);
            ViewTimeLabelTimeMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewTimeLabelTimeMenuItemStatus_OnCallMenuItem);
            ViewTimeLabelTimeMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewTimeLabelTimeMenuItemStatus_OnCallMenuItemForTI);
            ViewTimeLabelDatetimeMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItem);
            ViewTimeLabelDatetimeMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewTimeLabelDatetimeMenuItemStatus_OnCallMenuItemForTI);
            ViewTimeLabelDateMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewTimeLabelDateMenuItemStatus_OnCallMenuItem);
            ViewTimeLabelDateMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewTimeLabelDateMenuItemStatus_OnCallMenuItemForTI);
            ViewTimeLabelIndexMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewTimeLabelIndexMenuItemStatus_OnCallMenuItem);
            ViewTimeLabelIndexMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewTimeLabelIndexMenuItemStatus_OnCallMenuItemForTI);
            ViewMultipleCursorMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewMultipleCursorMenuItemStatus_OnCallMenuItem);
            ViewMultipleCursorMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewMultipleCursorMenuItemStatus_OnCallMenuItemForTI);

            // The display toggles are highlight, bold line and legends, plus check-all,
            // uncheck-all and graph properties. They move to ForTI handlers through the same menu
            // item status objects that the default handlers were attached to.
            ViewHighlightMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewHighlightMenuItemStatus_OnCallMenuItem);
            ViewHighlightMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewHighlightMenuItemStatus_OnCallMenuItemForTI);
            ViewBoldLineMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewBoldLineMenuItemStatus_OnCallMenuItem);
            ViewBoldLineMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewBoldLineMenuItemStatus_OnCallMenuItemForTI);
            ViewGraphLegendsMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewGraphLegendsMenuItemStatus_OnCallMenuItem);
            ViewGraphLegendsMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewGraphLegendsMenuItemStatus_OnCallMenuItemForTI);
            ViewAllCheckedMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewAllCheckedMenuItemStatus_OnCallMenuItem);
            ViewAllCheckedMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewAllCheckedMenuItemStatus_OnCallMenuItemForTI);
            ViewAllUncheckedMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewAllUncheckedMenuItemStatus_OnCallMenuItem);
            ViewAllUncheckedMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewAllUncheckedMenuItemStatus_OnCallMenuItemForTI);
            ViewPropertyMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewPropertyMenuItemStatus_OnCallMenuItem);
            ViewPropertyMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewPropertyMenuItemStatus_OnCallMenuItemForTI);

            // Saving, listing and initializing graph settings are rewired together. All three
            // settings commands therefore act through the time-interval handlers.
            ViewSaveGraphSettingMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSaveGraphSettingMenuItemStatus_OnCallMenuItem);
            ViewSaveGraphSettingMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSaveGraphSettingMenuItemStatus_OnCallMenuItemForTI);
            ViewGraphSettingListMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewGraphSettingListMenuItemStatus_OnCallMenuItem);
            ViewGraphSettingListMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewGraphSettingListMenuItemStatus_OnCallMenuItemForTI);
            ViewInitializeGraphSettingMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItem);
            ViewInitializeGraphSettingMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewInitializeGraphSettingMenuItemStatus_OnCallMenuItemForTI);

            // The automatic reflection toggle for graphical display settings gets its own ForTI
            // handler, kept separate from the graph settings commands above.
            ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItem);
            ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus_OnCallMenuItemForTI);

            // There are six language items, each with a separate pair. A language item missing
            // from this list would keep its default handler, and choosing it would then bypass the
            // time-interval path.
            ViewSelectLanguageJapaneseMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageJapaneseMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageJapaneseMenuItemStatus_OnCallMenuItemForTI);
            ViewSelectLanguageSimplifiedChineseMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageSimplifiedChineseMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageSimplifiedChineseMenuItemStatus_OnCallMenuItemForTI);
            ViewSelectLanguageEnglishMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageEnglishMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageEnglishMenuItemStatus_OnCallMenuItemForTI);
            ViewSelectLanguageKoreanMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageKoreanMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageKoreanMenuItemStatus_OnCallMenuItemForTI);
            ViewSelectLanguageTraditionalChineseMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageTraditionalChineseMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageTraditionalChineseMenuItemStatus_OnCallMenuItemForTI);
            ViewSelectLanguageUnicode8MenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItem);
            ViewSelectLanguageUnicode8MenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewSelectLanguageUnicode8MenuItemStatus_OnCallMenuItemForTI);

            // The vertical and horizontal grid line toggles are swapped as a pair.
            ViewVerticalGridMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewVerticalGridMenuItemStatus_OnCallMenuItem);
            ViewVerticalGridMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewVerticalGridMenuItemStatus_OnCallMenuItemForTI);
            ViewHorizontalGridMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(ViewHorizontalGridMenuItemStatus_OnCallMenuItem);
            ViewHorizontalGridMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(ViewHorizontalGridMenuItemStatus_OnCallMenuItemForTI);

            // The trend menu commands rewired here are moving the graph up or down, widening or
            // narrowing it, aligning or superimposing graphs, expanding or reducing the time
            // range, jumping the cursor, setting bounds and changing font size.
            TrendMoveUpGraphMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendMoveUpGraphMenuItemStatus_OnCallMenuItem);
            TrendMoveUpGraphMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendMoveUpGraphMenuItemStatus_OnCallMenuItemForTI);
            TrendMoveDownGraphMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendMoveDownGraphMenuItemStatus_OnCallMenuItem);
            TrendMoveDownGraphMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendMoveDownGraphMenuItemStatus_OnCallMenuItemForTI);
            TrendWidenGraphMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendWidenGraphMenuItemStatus_OnCallMenuItem);
            TrendWidenGraphMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendWidenGraphMenuItemStatus_OnCallMenuItemForTI);
            TrendNarrowGraphMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendNarrowGraphMenuItemStatus_OnCallMenuItem);
            TrendNarrowGraphMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendNarrowGraphMenuItemStatus_OnCallMenuItemForTI);
            TrendGraphAlignmentMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendGraphAlignmentMenuItemStatus_OnCallMenuItem);
            TrendGraphAlignmentMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendGraphAlignmentMenuItemStatus_OnCallMenuItemForTI);
            TrendGraphSuperimposeMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendGraphSuperimposeMenuItemStatus_OnCallMenuItem);
            TrendGraphSuperimposeMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendGraphSuperimposeMenuItemStatus_OnCallMenuItemForTI);
            TrendChangeTimeRangeExpansionMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItem);
            TrendChangeTimeRangeExpansionMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItemForTI);
            TrendChangeTimeRangeReductionMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItem);
            TrendChangeTimeRangeReductionMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItemForTI);
            TrendJumpCursorMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendJumpCursorMenuItemStatus_OnCallMenuItem);
            TrendJumpCursorMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendJumpCursorMenuItemStatus_OnCallMenuItemForTI);
            // These two menu status items use the same handler names as the context menu's
            // by-display-term and by-all-term items further down. The handlers are wrapped here as
            // CallMenuItemEventHandler and there as EventHandler, so both routes reach the same
            // ForTI methods.
            TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(OnAutoUpperLowerBoundByDisplayTerm);
            TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(OnAutoUpperLowerBoundByDisplayTermForTI);
            TrendAutoUpperLowerBoundByAllTermMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(OnAutoUpperLowerBoundByStoreTerm);
            TrendAutoUpperLowerBoundByAllTermMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(OnAutoUpperLowerBoundByStoreTermForTI);
            TrendEditUpperLowerBoundMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItem);
            TrendEditUpperLowerBoundMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI);
            TrendFontSizeExpansionMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendFontSizeExpansionMenuItemStatus_OnCallMenuItem);
            TrendFontSizeExpansionMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendFontSizeExpansionMenuItemStatus_OnCallMenuItemForTI);
            TrendFontSizeReductionMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendFontSizeReductionMenuItemStatus_OnCallMenuItem);
            TrendFontSizeReductionMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendFontSizeReductionMenuItemStatus_OnCallMenuItemForTI);
            TrendBulkEditUpperLowerBoundMenuItemStatus.OnCallMenuItem -= new CallMenuItemEventHandler(TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItem);
            TrendBulkEditUpperLowerBoundMenuItemStatus.OnCallMenuItem += new CallMenuItemEventHandler(TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI);

            // The form-level KeyUp, KeyDown and MouseWheel handlers are replaced. Keyboard
            // shortcuts and wheel scrolling on the window then follow the time-interval logic.
            this.KeyUp -= new System.Windows.Forms.KeyEventHandler(AbsTrendWindow_KeyUp);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(AbsTrendWindow_KeyUpForTI);
            this.KeyDown -= new System.Windows.Forms.KeyEventHandler(AbsTrendWindow_KeyDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(AbsTrendWindow_KeyDownForTI);
            this.MouseWheel -= new System.Windows.Forms.MouseEventHandler(AbsTrendWindow_MouseWheel);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(AbsTrendWindow_MouseWheelForTI);

            // Context menu items repeat several menu commands, so their Click events are swapped
            // too. Otherwise the same command would behave differently depending on whether it
            // came from the menu or the context menu.
            toolStripMenuItem_graphAlignment.Click -= new System.EventHandler(OnAlignGraph);
            toolStripMenuItem_graphAlignment.Click += new System.EventHandler(OnAlignGraphForTI);
            toolStripMenuItem_graphSuperimpose.Click -= new System.EventHandler(OnOverlapGraph);
            toolStripMenuItem_graphSuperimpose.Click += new System.EventHandler(OnOverlapGraphForTI);

            toolStripMenuItem_jumpCursor.Click -= new System.EventHandler(OnJumpCursor);
            toolStripMenuItem_jumpCursor.Click += new System.EventHandler(OnJumpCursorForTI);
            toolStripMenuItem_multipleCursor.Click -= new System.EventHandler(OnMultiCursor);
            toolStripMenuItem_multipleCursor.Click += new System.EventHandler(OnMultiCursorForTI);
            // The three cursor placement items (red, blue and one-shot) move the matching cursor
            // to the clicked position. Each one is rewired on its own.
            toolStripMenuItem_moveRedCursorHere.Click -= new System.EventHandler(OnMoveCursor);
            toolStripMenuItem_moveRedCursorHere.Click += new System.EventHandler(OnMoveCursorForTI);
            toolStripMenuItem_moveBlueCursorHere.Click -= new System.EventHandler(OnMoveMultiCursor);
            toolStripMenuItem_moveBlueCursorHere.Click += new System.EventHandler(OnMoveMultiCursorForTI);
            toolStripMenuItem_moveOneShotCursorHere.Click -= new System.EventHandler(OnMoveOneShotCursor);
            toolStripMenuItem_moveOneShotCursorHere.Click += new System.EventHandler(OnMoveOneShotCursorForTI);
            toolStripMenuItem_cursorLabel.Click -= new System.EventHandler(OnCursorLabel);
            toolStripMenuItem_cursorLabel.Click += new System.EventHandler(OnCursorLabelForTI);

            // The bound commands in the context menu are automatic bounds by display term or by
            // all term, editing one graph's bounds and bulk editing. They mirror the trend menu
            // bound items above.
            toolStripMenuItem_byDisplayTerm.Click -= new System.EventHandler(OnAutoUpperLowerBoundByDisplayTerm);
            toolStripMenuItem_byDisplayTerm.Click += new System.EventHandler(OnAutoUpperLowerBoundByDisplayTermForTI);
            toolStripMenuItem_byAllTerm.Click -= new System.EventHandler(OnAutoUpperLowerBoundByStoreTerm);
            toolStripMenuItem_byAllTerm.Click += new System.EventHandler(OnAutoUpperLowerBoundByStoreTermForTI);
            toolStripMenuItem_editUpperLowerBound.Click -= new System.EventHandler(OnEditUpperLowerBound);
            toolStripMenuItem_editUpperLowerBound.Click += new System.EventHandler(OnEditUpperLowerBoundForTI);
            toolStripMenuItem_bulkEditUpperLowerBound.Click -= new System.EventHandler(OnBulkEditUpperLowerBound);
            toolStripMenuItem_bulkEditUpperLowerBound.Click += new System.EventHandler(OnBulkEditUpperLowerBoundForTI);

            // The context menu's legend toggle and its show-all and hide-all items are rewired.
            // These are the context-menu counterparts of the view menu items swapped earlier.
            toolStripMenuItem_graphLegends.Click -= new System.EventHandler(OnGraphLegends);
            toolStripMenuItem_graphLegends.Click += new System.EventHandler(OnGraphLegendsForTI);
            toolStripMenuItem_allChecked2.Click -= new System.EventHandler(OnGraphAllVisible);
            toolStripMenuItem_allChecked2.Click += new System.EventHandler(OnGraphAllVisibleForTI);
            toolStripMenuItem_allUnchecked2.Click -= new System.EventHandler(OnGraphAllUnvisible);
            toolStripMenuItem_allUnchecked2.Click += new System.EventHandler(OnGraphAllUnvisibleForTI);

            // The graph property item in the context menu now opens the time-interval property
            // handling, matching the view menu's property item.
            toolStripMenuItem_graphProperty2.Click -= new System.EventHandler(OnChangeGraphProperty);
            toolStripMenuItem_graphProperty2.Click += new System.EventHandler(OnChangeGraphPropertyForTI);

            // The window's Resize event and the unit label's Paint event are both pointed at the
            // resize handler pair. The same layout work therefore runs when the window changes
            // size and when that label repaints.
            this.Resize -= new System.EventHandler(AbsTrendWindow_Resize);
            this.Resize += new System.EventHandler(AbsTrendWindow_ResizeForTI);
            // The delegate type here is PaintEventHandler, not EventHandler. The resize handler
            // names must therefore be usable with paint event arguments for both the removal and
            // the addition.
            label_unitInfo.Paint -= new System.Windows.Forms.PaintEventHandler(AbsTrendWindow_Resize);
            label_unitInfo.Paint += new System.Windows.Forms.PaintEventHandler(AbsTrendWindow_ResizeForTI);

            // hScrollBar_graph wraps an inner Windows Forms scroll bar. In Windows Forms,
            // ValueChanged fires on any change of Value, including changes made in code, while
            // Scroll fires when the user moves the thumb or arrows, so both events are swapped.
            hScrollBar_graph.hScrollBar.ValueChanged -= new System.EventHandler(hScrollBar_graph_ValueChanged);
            hScrollBar_graph.hScrollBar.ValueChanged += new System.EventHandler(hScrollBar_graph_ValueChangedForTI);
            hScrollBar_graph.hScrollBar.Scroll -= new System.Windows.Forms.ScrollEventHandler(hScrollBar_graph_Scroll);
            hScrollBar_graph.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(hScrollBar_graph_ScrollForTI);

            // OnReflectGraphAreaColors is another base window event. After this swap, changes to
            // the graph area colors are applied by the time-interval handler.
            OnReflectGraphAreaColors -= new Elvivia.SW1DNN_VIEWER.Common.Forms.ReflectGraphAreaColorsHandler(AbsTrendWindow_OnReflectGraphAreaColors);
            OnReflectGraphAreaColors += new Elvivia.SW1DNN_VIEWER.Common.Forms.ReflectGraphAreaColorsHandler(AbsTrendWindow_OnReflectGraphAreaColorsForTI);

            // One TextChanged handler serves both the upper and the lower bound text boxes. Its
            // sender argument is what tells them apart, and it is removed from and added to each
            // box separately.
            textBox_upper.TextChanged -= new System.EventHandler(textBox_upperLower_TextChanged);
            textBox_upper.TextChanged += new System.EventHandler(textBox_upperLower_TextChangedForTI);
            textBox_lower.TextChanged -= new System.EventHandler(textBox_upperLower_TextChanged);
            textBox_lower.TextChanged += new System.EventHandler(textBox_upperLower_TextChangedForTI);

            // The Enter-style key handling for the bound boxes goes through a single KeyDown
            // handler shared by both boxes. It is rewired per box for the same reason as
            // TextChanged above.
            textBox_upper.KeyDown -= new System.Windows.Forms.KeyEventHandler(textBox_upperlower_KeyDown);
            textBox_upper.KeyDown += new System.Windows.Forms.KeyEventHandler(textBox_upperlower_KeyDownForTI);
            textBox_lower.KeyDown -= new System.Windows.Forms.KeyEventHandler(textBox_upperlower_KeyDown);
            textBox_lower.KeyDown += new System.Windows.Forms.KeyEventHandler(textBox_upperlower_KeyDownForTI);

            // Only the handler that runs on each tick changes here. The timer's Enabled state and
            // Interval are left as they are, so cursor movement timing stays the same.
            timer_moveCursor.Tick -= new System.EventHandler(timer_moveCursor_Tick);
            timer_moveCursor.Tick += new System.EventHandler(timer_moveCursor_TickForTI);
        }
    }
}
