/*
 * Base for MDI child windows that pass menu state, monitoring commands, colour changes and
 * cross-window status changes between themselves and the main frame. Show connects the frame's
 * handlers and parents the window, so the frame hears of menu, colour, status and window-state
 * changes. In the other direction, public methods such as BeginMonitor, Print and SetWindowStatus
 * raise events that the window's own code subscribes to. The many MenuItemStatus properties hold
 * this window's menu state, exposed to the frame. By default GetRecoveryFormat throws, so windows
 * that can be restored override it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// メニュー項目の状態をメインフレームと受け渡し、モニタ・印刷・復元を行うMDI子ウィンドウの基底クラス
    /// </summary>
    public class AbsMonitorWindow : AbsMdiWindow
    {
        /// <summary>ウィンドウを復元対象にできないことを表す例外</summary>
        public class NotAllowRecovertException : Exception
        {
        }

        /// <summary>AddNextで追加されたファイルを渡す引数</summary>
        public class AddFileEventArgs : EventArgs
        {
            /// <summary>
            /// Location and Data have private setters, so the values stay fixed for every handler
            /// of one AddNext call.
            /// </summary>
            public AddFileEventArgs(LocationOfFile location, object data)
            {
                Location = location;
                Data = data;
            }
            public LocationOfFile Location { get; private set; }
            public object Data { get; private set; }
        }

        /// <summary>印刷の引数。IsCancelをtrueにすると基底クラスは印刷しない。</summary>
        public class UsersPrintEventArgs : EventArgs
        {
            /// <summary>
            /// A handler sets this to take over printing, and Print then returns without printing
            /// the window bitmap. Handlers run in subscription order, so a later handler can set it
            /// back to false.
            /// </summary>
            public bool IsCancel { get; set; }
        }

        /// <summary>
        /// The monitor events are raised only by the matching public methods below, each with a new
        /// MonitorEventArgs. The base class never subscribes to them itself.
        /// </summary>
        public event BeginMonitorEventHandler OnBeginMonitor;
        public event PauseMonitorEventHandler OnPauseMonitor;
        public event RestartMonitorEventHandler OnRestartMonitor;
        public event EndMonitorEvnetHandler OnEndMonitor;
        public event PrintEventHandler OnPrintUsersDocument;
        public event AddFileEventHandler OnAddFile;
        public event ReflectGraphAreaColorsHandler OnReflectGraphAreaColors;
        /// <summary>
        /// These four events are the ones Show connects to the main frame's handlers. The other
        /// events are left for the window's own code to subscribe.
        /// </summary>
        public event ChangeMenuItemStatusHandler OnChangeMenuItemStatus;
        public event ChangeGraphAreaColorsHandler OnChangeGraphAreaColors;
        public event ChangeWindowStatusHandler OnChangeWindowStatus;
        public event ChangeFormWindowStateHandler OnChangeFormWindowState;

        /// <summary>
        /// Holds the last state seen by OnSizeChanged. Because it starts at Normal, a window that
        /// first becomes maximized or minimized raises OnChangeFormWindowState on its first size
        /// change.
        /// </summary>
        private FormWindowState lastWindowState = FormWindowState.Normal;

        /// <summary>
        /// Per-window menu item states, which hold the type's default until set. After changing any
        /// of them, call ChangeMenuItemStatus so the frame's handler is notified.
        /// </summary>
        public MenuItemStatus EventCommentSortMenuItemStatus { get; set; }
        public MenuItemStatus EventDataSortMenuItemStatus { get; set; }
        public MenuItemStatus EventDatetimeSortMenuItemStatus { get; set; }
        public MenuItemStatus EventFilterMenuItemStatus { get; set; }
        public MenuItemStatus EventMenuItemStatus { get; set; }
        public MenuItemStatus EventNameSortMenuItemStatus { get; set; }
        public MenuItemStatus EventNoSortMenuItemStatus { get; set; }
        public MenuItemStatus EventPropertyMenuItemStatus { get; set; }
        public MenuItemStatus EventShowNextEventMenuItemStatus { get; set; }
        public MenuItemStatus EventShowPreviousEventMenuItemStatus { get; set; }
        public MenuItemStatus EventSortMenuItemStatus { get; set; }
        public MenuItemStatus EventStatusSortMenuItemStatus { get; set; }
        public MenuItemStatus FileSaveCsvFileMenuItemStatus { get; set; }
        public MenuItemStatus FileSaveUnicodeTxtFileMenuItemStatus { get; set; }
        public MenuItemStatus GraphViewMenuItemStatus { get; set; }
        public MenuItemStatus OnlineBeginMonitorMenuItemStatus { get; set; }
        public MenuItemStatus OnlineClearGraphMenuItemStatus { get; set; }
        public MenuItemStatus OnlineEndMonitorMenuItemStatus { get; set; }
        public MenuItemStatus OnlineMenuItemStatus { get; set; }
        public MenuItemStatus OnlinePauseMonitorMenuItemStatus { get; set; }
        public MenuItemStatus OnlineRestartMonitorMenuItemStatus { get; set; }
        public MenuItemStatus ToolRealTimeMonitorSettingMenuItemStatus { get; set; }
        public MenuItemStatus TrendAdjustFontSizeMenuItemStatus { get; set; }
        public MenuItemStatus TrendAdjustGraphPositionMenuItemStatus { get; set; }
        public MenuItemStatus TrendAdjustScaleMenuItemStatus { get; set; }
        public MenuItemStatus TrendAdjustTimeScaleMenuItemStatus { get; set; }
        public MenuItemStatus TrendAutoUpperLowerBoundByAllTermMenuItemStatus { get; set; }
        public MenuItemStatus TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus { get; set; }
        public MenuItemStatus TrendAutoUpperLowerBoundMenuItemStatus { get; set; }
        public MenuItemStatus TrendBulkEditUpperLowerBoundMenuItemStatus { get; set; }
        public MenuItemStatus TrendChangeTimeRangeExpansionMenuItemStatus { get; set; }
        public MenuItemStatus TrendChangeTimeRangeReductionMenuItemStatus { get; set; }
        public MenuItemStatus TrendEditUpperLowerBoundMenuItemStatus { get; set; }
        public MenuItemStatus TrendFontSizeExpansionMenuItemStatus { get; set; }
        public MenuItemStatus TrendFontSizeReductionMenuItemStatus { get; set; }
        public MenuItemStatus TrendGraphAlignmentMenuItemStatus { get; set; }
        public MenuItemStatus TrendGraphSuperimposeMenuItemStatus { get; set; }
        public MenuItemStatus TrendJumpCursorMenuItemStatus { get; set; }
        public MenuItemStatus TrendMenuItemStatus { get; set; }
        public MenuItemStatus TrendMoveDownGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendMoveLeftGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendMoveQuantityMenuItemStatus { get; set; }
        public MenuItemStatus TrendMoveRightGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendMoveUpGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendNarrowGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendShowNextGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendShowPreviousGraphMenuItemStatus { get; set; }
        public MenuItemStatus TrendWidenGraphMenuItemStatus { get; set; }
        public MenuItemStatus Trend_100ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_10m_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_10ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_10s_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_12h_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_1h_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_1m_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_1ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_1s_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_200ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_20ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_2h_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_2m_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_2ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_2s_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_30m_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_30s_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_4h_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_500ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_50ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_5m_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_5ms_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_5s_MenuItemStatus { get; set; }
        public MenuItemStatus Trend_8h_MenuItemStatus { get; set; }
        public MenuItemStatus ViewAllCheckedMenuItemStatus { get; set; }
        public MenuItemStatus ViewAllUncheckedMenuItemStatus { get; set; }
        public MenuItemStatus ViewBoldLineMenuItemStatus { get; set; }
        public MenuItemStatus ViewChangePlotFormatMenuItemStatus { get; set; }
        public MenuItemStatus ViewCursorLabelMenuItemStatus { get; set; }
        public MenuItemStatus ViewEqualIntervalPlotMenuItemStatus { get; set; }
        public MenuItemStatus ViewGraphLegendsMenuItemStatus { get; set; }
        public MenuItemStatus ViewGraphSettingListMenuItemStatus { get; set; }
        public MenuItemStatus ViewGridMenuItemStatus { get; set; }
        public MenuItemStatus ViewHighlightMenuItemStatus { get; set; }
        public MenuItemStatus ViewHorizontalGridMenuItemStatus { get; set; }
        public MenuItemStatus ViewInitializeGraphSettingMenuItemStatus { get; set; }
        public MenuItemStatus ViewLoggingDataNameMenuItemStatus { get; set; }
        public MenuItemStatus ViewMultipleCursorMenuItemStatus { get; set; }
        public MenuItemStatus ViewPropertyMenuItemStatus { get; set; }
        public MenuItemStatus ViewSaveGraphSettingMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageEnglishMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageJapaneseMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageKoreanMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageSimplifiedChineseMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageTraditionalChineseMenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLanguageUnicode8MenuItemStatus { get; set; }
        public MenuItemStatus ViewSelectLogginDataMenuItemStatus { get; set; }
        public MenuItemStatus ViewSetGraphicalDisplaySettingsAutomaticReflectionMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeIntervalPlotMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeLabelDateMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeLabelDatetimeMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeLabelIndexMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeLabelMenuItemStatus { get; set; }
        public MenuItemStatus ViewTimeLabelTimeMenuItemStatus { get; set; }
        public MenuItemStatus ViewVerticalGridMenuItemStatus { get; set; }
        /// <summary>
        /// Follows the same pattern as the properties above, for
        /// ToolStripMenuItem_recentGraphViewSettingList.
        /// </summary>
        public MenuItemStatus ToolStripMenuItem_recentGraphViewSettingList { get; set; }

        /// <summary>最近使用したウィンドウに表示するタイトル</summary>
        public virtual string RecentTitile
        {
            // Defaults to the window caption. Override it to list the window under a different
            // title.
            get { return Text; }
        }

        /// <summary>最近使用したウィンドウ・お気に入りに復元できるか</summary>
        public virtual bool IsAllowRecovery
        {
            get { return true; }
        }

        /// <summary>
        /// ウィンドウを復元するための書式を返す。復元できないウィンドウはNotAllowRecovertExceptionを投げる。
        /// </summary>
        public virtual XmlDocument GetRecoveryFormat()
        {
            // An override returns the XmlDocument that describes the window. Without one, every
            // caller gets NotAllowRecovertException.
            throw new NotAllowRecovertException();
        }

        /// <summary>
        /// ウィンドウをメインフレームのMDI子として表示し、メインフレームのハンドラを接続する。
        /// 子ウィンドウ数が最大数に達しているときはメッセージを表示してnullを返す。
        /// </summary>
        public static AbsMonitorWindow Show(AbsMonitorWindow window, MainFrame owner)
        {
            // The limit is read from RegistryAccessor on each call, so a changed setting applies
            // to the next window opened.
            int max = RegistryAccessor.GetMdiWinMax();
            // Only children already open are counted, excluding this window. With a maximum of 10
            // and 10 open, the eleventh is refused.
            if (owner.MdiChildren.Length >= max)
            {
                MessageUtil.ShowInformationMessage(owner, string.Format(Resources.VIEWER_MDI_WINDOW_MAX_FMT, max));
                // The refused window is disposed here, so the caller must check for null and must
                // not use the instance it passed in.
                window.Dispose();
                return null;
            }
            // The handlers are attached before MdiParent and Show, so any of these events raised
            // while the window is being parented and shown already reaches the frame.
            window.OnChangeMenuItemStatus += owner.mdiWindow_OnChangeMenuItemStatus;
            window.OnChangeGraphAreaColors += owner.mdiWindow_OnChangeGraphAreaColors;
            window.OnChangeWindowStatus += owner.mdiWindow_OnChangeWindowStatus;
            window.OnChangeFormWindowState += owner.mdiWindow_OnChangeFormWindowState;
            window.FormClosing += owner.mdiWindow_FormClosing;
            window.MdiParent = owner;
            window.Show();
            return window;
        }

        /// <summary>次のファイルをウィンドウに追加する</summary>
        public void AddNext(LocationOfFile location, object data)
        {
            // Nothing happens when no handler is attached; the subscribed handler decides how the
            // location and data are used.
            OnAddFile?.Invoke(this, new AddFileEventArgs(location, data));
        }

        public void BeginMonitor()
        {
            // Each monitor command only raises its event. The order of begin, pause, restart and
            // end is not enforced here and is left to the handlers.
            OnBeginMonitor?.Invoke(this, new MonitorEventArgs());
        }

        public void PauseMonitor()
        {
            OnPauseMonitor?.Invoke(this, new MonitorEventArgs());
        }

        public void RestartMonitor()
        {
            OnRestartMonitor?.Invoke(this, new MonitorEventArgs());
        }

        public void EndMonitor()
        {
            OnEndMonitor?.Invoke(this, new MonitorEventArgs());
        }

        /// <summary>
        /// 印刷する。OnPrintUsersDocumentで取り消されなければウィンドウのイメージを印刷する。
        /// </summary>
        public void Print()
        {
            // OnPrintUsersDocument handlers run synchronously before any bitmap work, so a window
            // that prints its own document avoids the capture cost.
            UsersPrintEventArgs e = new UsersPrintEventArgs();
            OnPrintUsersDocument?.Invoke(this, e);
            if (e.IsCancel)
            {
                return;
            }
            // The bitmap has the window's outer size, including borders and caption. Both objects
            // are disposed only after Print returns, because PrintDocument.Print runs the
            // PrintPage handler synchronously and that lambda still needs the bitmap.
            using (Bitmap bmp = new Bitmap(Width, Height))
            using (PrintDocument document = new PrintDocument())
            {
                DrawToBitmap(bmp, new Rectangle(0, 0, Width, Height));
                // The print job is named after the window caption.
                document.DocumentName = Text;
                // The image is drawn from the top-left corner of the page margins without being
                // resized to them. HasMorePages stays false, so exactly one page is printed.
                document.PrintPage += (s, p) => p.Graphics.DrawImage(bmp, p.MarginBounds.Location);
                document.Print();
            }
        }

        /// <summary>メニュー項目の状態が変わったことをメインフレームに知らせる</summary>
        public void ChangeMenuItemStatus()
        {
            // The frame's handler is attached by Show. Call this after changing any MenuItemStatus
            // property.
            OnChangeMenuItemStatus?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>グラフ表示色が変わったことをメインフレームに知らせる</summary>
        public void ChangeGraphAreaColors()
        {
            OnChangeGraphAreaColors?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>アプリケーション定義の表示色をウィンドウに反映させる</summary>
        public void ReflectGraphAreaColors()
        {
            // Unlike the three notifications around it, this event is not connected to the frame
            // by Show. A caller invokes it to push the application colours into the window, and
            // the window's own code subscribes to apply them.
            OnReflectGraphAreaColors?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>状態の変更を他のウィンドウに知らせる</summary>
        public void ChangeWindowStatus(ChangeWindowSatusArgs e)
        {
            // The frame handler attached by Show receives these same args. Their ChangeStatus
            // delegate is what other windows later run in SetWindowStatus.
            OnChangeWindowStatus?.Invoke(this, e);
        }

        /// <summary>他のウィンドウで行われた状態の変更をこのウィンドウに適用する</summary>
        public void SetWindowStatus(ChangeWindowSatusArgs e)
        {
            // Runs the delegate with this window as its argument, and does nothing when the
            // delegate is null. A delegate built by one window therefore acts on each window that
            // receives it, not on the sender.
            e.ChangeStatus?.Invoke(this);
        }

        /// <summary>メインフレームが非アクティブになったときに呼ばれる</summary>
        public virtual void OnDeactivate()
        {
        }

        /// <summary>
        /// Only a change of WindowState raises the event; ordinary resizing within the same state
        /// passes through silently.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The base call comes first, so SizeChanged subscribers run before the frame hears of
            // the state change.
            base.OnSizeChanged(e);
            if (WindowState != lastWindowState)
            {
                // The new state is stored before the event is raised, so a handler that resizes
                // the window does not cause a repeated notification for the same state.
                lastWindowState = WindowState;
                OnChangeFormWindowState?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
