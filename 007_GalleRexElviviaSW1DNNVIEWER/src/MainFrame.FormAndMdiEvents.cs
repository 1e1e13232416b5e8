/*
 * Drives the MDI parent window through its lifecycle. On load it restores toolbar layout,
 * recent-item menus, window bounds, maximized state and toolbar visibility from stored settings,
 * turns off OpenGL drawing if the GPU cannot do it, and rebuilds the previously connected unit.
 * CanCloseMainFrame decides whether closing may go ahead: it asks the user when work is running
 * and only then writes those settings back. Each dropped file is passed through a background
 * worker whose completion handler opens it. Whenever the active MDI child changes, menus and
 * toolbars are reset and then synced, through SetMenuStatus, to the status objects the active
 * AbsMonitorWindow exposes; the mdiTextChanging flag keeps this refresh from running while
 * ActiveMdiChild_TextChanged reactivates children to refresh the title.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;
using System.IO.Compression;

using BaseExtensions;
using C1.Win.C1FlexGrid;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using MultiLanguage;


using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    /// <summary>
    /// メインフレームクラス
    /// </summary>
    public partial class MainFrame
    {
        /// <summary>
        /// メインフレーム Loadイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの値を持っている</param>
        private void MainFrame_Load(object sender, EventArgs e)
        {
            // The finally block closes the splash window even if restoring settings throws. The
            // exception still leaves the method, so the OpenGL check, the previous-unit rebuild
            // and the language item lists below are skipped in that case.
            try
            {
                // Toolbar layout is restored first so the check below can see whether the standard
                // strip ended up inside a ToolStripPanel; if it did not, default toolbar locations
                // are applied.
                ToolStripManagerEx.LoadSettings(this);

                //toolstrip初期位置が変更されていないなら初期化を行う。
                if (toolStrip_standard.Parent == null || !(toolStrip_standard.Parent is ToolStripPanel))
                {
                    // ツールストリップの位置を初期化
                    DefaultToolbarLocation();
                }

                // 近日使ったファイルが保存されているドロップダウンリストに一覧を追加
                this.mainframeController.OpenRecentFolder(this.toolStripMenuItem_recentFolders);

                // 近日使った機器情報が保存されているドロップダウンリストに一覧を追加
                this.mainframeController.OpenRecentUnitFolder(toolStripMenuItem_recentUnitFolder);

                // 近日使ったグラフ表示設定ファイルが保存されているドロップダウンリストに一覧を追加
                this.mainframeController.OpenRecentGraphViewSettingList(toolStripMenuItem_recentGraphViewSetting);

                // メインウィンドウの位置を設定
                Point point = RegistryAccessor.GetWindowPos();
                // int.MinValue acts as the "nothing stored" marker: the stored position is skipped
                // only when both X and Y equal int.MinValue, and is applied if either coordinate
                // holds a real value.
                if (point.X != int.MinValue || point.Y != int.MinValue)
                {
                    // Setting Location here, before the size and the screen checks below, means
                    // the checks test the combined restored bounds.
                    this.Location = point;
                }

                // メインウィンドウのサイズを設定
                Size size = RegistryAccessor.GetWindowSize();
                // Same rule as for the position: the stored size is ignored only when both width
                // and height are int.MinValue.
                if (size.Width != int.MinValue || size.Height != int.MinValue)
                {
                    this.Size = size;
                }

                // First test whether the restored bounds lie completely inside the working area of
                // some screen; the loop stops at the first screen that contains them, and the flag
                // keeps that screen's result.
                bool boundsHitFlag = false;
                foreach (var screen in Screen.AllScreens)
                {
                    boundsHitFlag = screen.WorkingArea.Contains(this.Bounds);
                    if (boundsHitFlag)
                    {
                        break;
                    }
                }

                // The window is not fully inside any one screen, so count how many screens'
                // working areas it overlaps to decide how to repair it.
                if (boundsHitFlag == false)
                {
                    int index = 0;
                    foreach (var screen in Screen.AllScreens)
                    {
                        if (screen.WorkingArea.IntersectsWith(this.Bounds))
                        {
                            ++index;
                        }
                    }

                    // Exactly one screen is overlapped: only the top and left edges are pulled
                    // into that screen's working area, so the title bar can be reached; a window
                    // hanging off the right or bottom stays as it is. When two or more screens are
                    // overlapped, the window spans monitors and nothing is changed.
                    if (index == 1)
                    {
                        // Screen.GetWorkingArea(this) is the working area of the screen holding
                        // the largest part of the window, which here is the single overlapped
                        // screen.
                        if (this.Top < Screen.GetWorkingArea(this).Top)
                        {
                            this.Top = Screen.GetWorkingArea(this).Top;
                        }
                        if (this.Left < Screen.GetWorkingArea(this).Left)
                        {
                            this.Left = Screen.GetWorkingArea(this).Left;
                        }
                    }
                    else if (index == 0)
                    {
                        // No screen is overlapped at all, for example after a monitor was removed:
                        // the window is reset to 800x600 and centred in the primary screen's
                        // working area.
                        Rectangle screenSize = Screen.PrimaryScreen.WorkingArea;
                        this.Width = 800;
                        this.Height = 600;
                        // Worked example for a primary working area at (0,0) sized 1920x1040: Top
                        // = 0 + 520 - 300 = 220 and Left = 0 + 960 - 400 = 560.
                        this.Top = screenSize.Top + (screenSize.Height / 2) - (this.Height / 2);
                        this.Left = screenSize.Left + (screenSize.Width / 2) - (this.Width / 2);
                    }
                }

                // Maximizing after the bounds are fixed makes the restored and corrected bounds
                // the normal bounds the window returns to when it is un-maximized.
                bool isMaximum = RegistryAccessor.GetAppMaximumFlag();
                if (isMaximum)
                {
                    this.WindowState = FormWindowState.Maximized;
                }

                // 各ツールバーの表示設定を行う。
                this.toolStrip_standard.Visible = toolStripMenuItem_standard.Checked = RegistryAccessor.GetStandardToolbarVisibled();
                // Each of these chained assignments gives the toolbar's visibility and its
                // View-menu check mark the same stored value. CanCloseMainFrame later saves the
                // check marks, not the toolbar visibility, so the two must start out equal.
                this.toolStrip_online.Visible = toolStripMenuItem_online.Checked = RegistryAccessor.GetOnlineToolbarVisibled();
                this.toolStrip_graphOperation.Visible = toolStripMenuItem_graphOperation.Checked = RegistryAccessor.GetGraphOpeToolbarVisibled();
                this.toolStrip_graphView.Visible = toolStripMenuItem_graphView.Checked = RegistryAccessor.GetGraphViewToolbarVisibled();
                this.toolStrip_event.Visible = toolStripMenuItem_event.Checked = RegistryAccessor.GetEventToolbarVisibled();
                this.toolStrip_window.Visible = toolStripMenuItem_window.Checked = RegistryAccessor.GetWindowToolbarVisibled();

                // Mono keeps a hidden strip's place in a panel's rows but sizes an AutoSize panel to the
                // shown strips alone, cutting off the last row; there each panel takes its rows' height.
                foreach (ToolStripPanel panel in this.Controls.OfType<ToolStripPanel>())
                {
                    // Type.GetType("Mono.Runtime") returns null on .NET Framework, so AutoSize
                    // stays true there and is turned off only when running on Mono.
                    panel.AutoSize = Type.GetType("Mono.Runtime") == null;
                }
            }
            finally
            {
                // スプラッシュウィンドウを消去
                if (splashWindow != null)
                {
                    // Runs in the finally block so the splash window never stays open over the
                    // main frame, even when loading fails.
                    splashWindow.Close();
                }
            }

            // OpenGLを使用してグラフを描画するフラグがONの場合で、OpenGLでグラフを描画できない場合は、OpenGLをOFFに設定
            if (RegistryAccessor.GetDrawOpenGL() && !OpenGLChecker.IsGraphDrawableByOpenGL())
            {
                // Shown only when the stored OpenGL flag is on and the checker reports that graphs
                // cannot be drawn with OpenGL on this machine.
                MessageBoxEx.Show(
                    this,
                    Properties.Resources.VIEWER_MSG_NOT_USE_OPENGL_NOT_SUPPORTED_GPU,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

                // The stored flag and the menu check are both cleared, so later starts do not
                // repeat the check or the warning.
                RegistryAccessor.SetDrawOpenGL(false);
                this.toolStripMenuItem_drawOpenGL.Checked = false;
            }

            // Rebuilds the unit used in the previous session from stored settings. Any exception
            // is swallowed, so a broken stored entry never blocks start-up; in that case
            // previousUnit is not assigned here.
            try
            {
                LoggerUnitInfo unit = new LoggerUnitInfo();
                // Fills the new LoggerUnitInfo in place from the stored previous unit; the object
                // passed by ref may be replaced.
                ConnectDataUtil.GetRegPreviousUnit(ref unit);
                CConnectCommonData previousCmnData = RegistryAccessor.GetConnectCommonDataPreviousUnit();
                string connectStr = string.Empty;
                // Stored common connection data takes priority when it exists. Otherwise the
                // connection string is built from the unit's own DzConnectData, and
                // ConnectCommonData is cleared so the two sources are never mixed.
                if (previousCmnData != null)
                {
                    connectStr = ConnectDataUtil.GetConnectionString(previousCmnData, unit.SelectObject);
                    unit.ConnectCommonData = previousCmnData;
                }
                else
                {
                    connectStr = ConnectDataUtil.GetConnectionString(unit.DzConnectData, unit.SelectObject);
                    unit.ConnectCommonData = null;
                }

                // An empty connection string leaves whatever DzConnectString the unit already
                // holds instead of overwriting it with an empty value.
                if (!string.IsNullOrEmpty(connectStr))
                {
                    unit.DzConnectString = connectStr;
                }

                // A unit whose logging object is Unknown counts as having no usable previous unit,
                // so previousUnit ends up null.
                if (unit.SelectObject == Define.LOGGING_OBJECT.Unknown)
                {
                    unit = null;
                }

                // Assigned only at the end, so previousUnit never holds a half-built unit even if
                // a call above throws.
                previousUnit = unit;
            }
            catch (Exception)
            {
                // 例外は無視
            }

            // Copies the trend and event language submenu items, as they exist after load, into
            // the lists trendLanguageDropDownItems and eventLanguageDropDownItems.
            foreach (ToolStripItem item in this.toolStripMenuItem_graphSetLanguage.DropDownItems)
            {
                this.trendLanguageDropDownItems.Add(item);
            }

            foreach (ToolStripItem item in this.toolStripMenuItem_eventSetLanguage.DropDownItems)
            {
                eventLanguageDropDownItems.Add(item);
            }
        }

        /// <summary>
        /// メインフレームを閉じてよいか判定し、閉じる場合は表示設定を保存する
        /// </summary>
        /// <returns>true：正常、false：異常</returns>
        private bool CanCloseMainFrame()
        {
            // If the file converter dialog is open, it is asked to close first; when its close
            // flag is false afterwards, that dialog stayed open and closing the main frame is
            // refused.
            if (mainframeController.FileConverterDialogVisible)
            {
                this.mainframeController.CloseFileConverterDialog();
                if (!this.mainframeController.FileConverterCloseDialogFlg)
                {
                    return false;
                }
            }

            // リアルタイム性能分析を実施中
            if (IsRealTimeMonitorStarting())
            {
                // The user chose to keep a running real-time monitor. All refusals happen before
                // any setting is saved, so a refused close leaves the stored settings as they
                // were.
                return false;
            }

            // リアルタイム性能分析機器設定ワークスペースの状態を取得
            if (ValidateRealTimeMonitorSettingWindow() == false)
            {
                // A real-time monitor setting form is open and the user declined to close it.
                return false;
            }

            // 最小化表示の場合は、元の大きさに戻す
            if (this.WindowState == FormWindowState.Minimized)
            {
                // The window is returned to Normal before settings are saved. A window that was
                // minimized from a maximized state is therefore Normal when the check below runs,
                // so the maximized flag is saved as false.
                this.WindowState = FormWindowState.Normal;
            }

            bool result = true;
            DialogResult dlgResult = DialogResult.Yes;

            // The exit confirmation appears only when an MDI child is open or a download, file
            // read, favourite load or recent-window load is running. Otherwise dlgResult stays Yes
            // and the frame closes without asking.
            if (this.MdiChildren.Length > 0 || mainframeController.IsDownloadProcessing()
               || mainframeController.IsFileReading() || IsFavoriteLoading()
               || this.IsRecentWindowLoading())
            {

                // The default button is Button2 (No), so pressing Enter on this prompt keeps the
                // application open.
                dlgResult = MessageBoxEx.Show(
                    this,
                    Properties.Resources.VIEWER_APP_EXIT_MSG,
                    Define.VIEWER_TITLE,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);
            }

            // Only an explicit No stops the close; Yes, and the case where no prompt was shown,
            // both go on to save settings.
            if (DialogResult.No == dlgResult)
            {
                result = false;
            }
            else
            {
                // The toolbar layout and visibility are saved from the View-menu check marks, the
                // same values that MainFrame_Load copies back onto both the toolbars and the
                // marks.
                ToolStripManagerEx.SaveSettings(this);
                RegistryAccessor.SetStandardToolbarVisibled(this.toolStripMenuItem_standard.Checked);
                RegistryAccessor.SetOnlineToolbarVisibled(this.toolStripMenuItem_online.Checked);
                RegistryAccessor.SetGraphOpeToolbarVisibled(this.toolStripMenuItem_graphOperation.Checked);
                RegistryAccessor.SetGraphViewToolbarVisibled(this.toolStripMenuItem_graphView.Checked);
                RegistryAccessor.SetEventToolbarVisibled(this.toolStripMenuItem_event.Checked);
                RegistryAccessor.SetWindowToolbarVisibled(this.toolStripMenuItem_window.Checked);

                bool isMaximum = this.WindowState == FormWindowState.Maximized;
                RegistryAccessor.SetAppMaximumFlag(isMaximum); 

                // The MDI maximized flag is written only when a child is active; with no active
                // child, the value already stored is kept.
                if (this.ActiveMdiChild != null)
                {
                    bool mdiIsMaximum = this.ActiveMdiChild.WindowState == FormWindowState.Maximized;
                    RegistryAccessor.SetMdiMaximumFlag(mdiIsMaximum);
                }
            }
            // Returns true when the frame may close and the settings were saved, and false when
            // any check or the user refused.
            return result;
        }

        /// <summary>
        /// リアルタイムモニタを実行中のウィンドウがあれば、閉じてよいか確認する
        /// </summary>
        /// <returns>true：実行中のため閉じない、false：閉じてよい</returns>
        private bool IsRealTimeMonitorStarting()
        {
            // Only the first real-time monitor window found in a state other than STOPPING
            // triggers the question, and the answer is returned at once without looking at the
            // other windows. A true result means the user answered No and the frame must stay
            // open.
            foreach (Form childForm in this.MdiChildren)
            {
                Trend.RealTimeMonitor.RealTimeMonitorTrendWindow window = childForm as Trend.RealTimeMonitor.RealTimeMonitorTrendWindow;
                if (window != null && window.GetMonitorMode() != Define.MONITOR_MODE.STOPPING)
                {
                    return DialogResult.No == MessageBoxEx.Show(this, Properties.Resources.VIEWER_MSG_CONFIRM_RTM_CLOSE_WINDOW,
                        Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
            }
            // No real-time monitor is running, so closing is not blocked on this account.
            return false;
        }

        /// <summary>
        /// リアルタイムモニタの設定画面が開いていれば、閉じてよいか確認する
        /// </summary>
        /// <returns>true：閉じてよい、false：閉じない</returns>
        private bool ValidateRealTimeMonitorSettingWindow()
        {
            // Searches Application.OpenForms, not only the MDI children. The result is the reverse
            // of IsRealTimeMonitorStarting: true means closing may go ahead, and it is false only
            // when a setting form is open and the user does not answer Yes.
            foreach (Form form in Application.OpenForms)
            {
                if (form is Trend.RealTimeMonitor.Setting.RealTimeMonitorSettingForm)
                {
                    return DialogResult.Yes == MessageBoxEx.Show(this, Properties.Resources.VIEWER_MSG_CONFIRM_RTM_CLOSE_SETTING_WINDOW,
                        Define.VIEWER_TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
            }
            // No setting form is open, so closing may go ahead.
            return true;
        }

        /// <summary>
        /// リアルタイムモニタでデータを収集中のウィンドウがあるか
        /// </summary>
        public bool IsRealTimeMonitorPlaying()
        {
            // Unlike IsRealTimeMonitorStarting, which reacts to any mode other than STOPPING, this
            // returns true only for a window in PLAYING mode.
            foreach (Form childForm in this.MdiChildren)
            {
                Trend.RealTimeMonitor.RealTimeMonitorTrendWindow window = childForm as Trend.RealTimeMonitor.RealTimeMonitorTrendWindow;
                if (window != null && window.GetMonitorMode() == Define.MONITOR_MODE.PLAYING)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// メインフレーム DragDropイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの値を持っている</param>
        private void MainFrame_DragDrop(object sender, DragEventArgs e)
        {
            // MainFrame_DragEnter allows a drop only when exactly one existing file is among the
            // dragged paths. Paths that do not exist as files, such as folders, are skipped here
            // as well.
            string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];
            foreach (string filename in filenames)
            {
                if (System.IO.File.Exists(filename) == false)
                {
                    continue;
                }

                // Each file gets its own worker. DoWork only passes the path through, so the
                // actual open takes place in the completion handler after DragDrop has returned.
                CulturedBGWorker worker = new CulturedBGWorker();
                worker.DoWork += new DoWorkEventHandler(this.openWindowWorker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.openWindowWorker_RunWorkerCompleted);
                worker.RunWorkerAsync(filename);
            }
        }

        /// <summary>
        /// ファイルを開いて、ウィンドウを表示する
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの種類</param>
        private void openWindowWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 取消
            if (e.Cancelled || e.Error != null)
            {
                // A cancelled or failed worker opens nothing and shows no message.
                return;
            }

            // Result carries the path given to RunWorkerAsync, which openWindowWorker_DoWork
            // copied across unchanged.
            string fileName = e.Result as string;
            mainframeController.OpenWindowFromLocalFile(fileName);
        }

        /// <summary>
        /// BGワーカーの実行処理
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの種類</param>
        private void openWindowWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // No work happens in the background; the argument is copied to Result so the
            // completion handler receives the file path.
            e.Result = e.Argument;
        }

        /// <summary>
        /// メインフレーム DragEnterイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの値を持っている</param>
        private void MainFrame_DragEnter(object sender, DragEventArgs e)
        {
            // マウスカーソルをドラッグ禁止マークにしておく
            e.Effect = DragDropEffects.None;

            //画面開いた直後か、閉じようとしているときはドラッグ＆ドロップ無効化
            if (CanFocus == false)
            {
                // The effect was set to None above, so leaving here refuses the drop.
                return;
            }

            // The drop is accepted only for file-drop data, that is, paths dragged from the file
            // system.
            if (e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop) is string[])
            {
                int count = 0;
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];
                foreach (string filename in filenames)
                {
                    if (System.IO.File.Exists(filename))
                    {
                        ++count;
                    }
                }

                // Exactly one dragged path must be an existing file. For example, one file plus
                // one folder gives count 1 and is accepted, because File.Exists is false for a
                // directory; two files give count 2 and are refused.
                if (count == 1)
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }

        /// <summary>
        /// メインフレーム MdiChildActivateイベント
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの値を持っている</param>
        private void MainFrame_MdiChildActivate(object sender, EventArgs e)
        {
            // Returns at once while ActiveMdiChild_TextChanged is switching children temporarily,
            // so menus are not rebuilt for those intermediate activations.
            if (this.mdiTextChanging)
            {
                return;
            }

            // InitializeMenu and InitializeToolbar run on every activation change, including when
            // no child is left. The states of the active child are applied afterwards by
            // mdiWindow_OnChangeMenuItemStatus.
            InitializeMenu();
            InitializeToolbar();

            Form activeChild = this.ActiveMdiChild;

            // With no active child and a single child still listed, that child's maximized state
            // is stored, and isShowMDI is cleared so the next child to be activated gets the
            // stored maximized state again.
            if (activeChild == null && this.MdiChildren.Length == 1)
            {
                bool mdiIsMaximum = this.MdiChildren[0].WindowState == FormWindowState.Maximized;
                RegistryAccessor.SetMdiMaximumFlag(mdiIsMaximum);
                isShowMDI = false;
            }

            if (activeChild == null)
            {
                // With no active child, the window list is detached from the menu and adding to
                // the workspace is disabled.
                this.menuStrip_mainframe.MdiWindowListItem = null;
                this.toolStripMenuItem_workspace.EnableAdd = false;
                return;
            }
            else
            {
                this.toolStripMenuItem_workspace.EnableAdd = true;
            }

            // Reattaches the window list that was detached when no child was active.
            if (this.menuStrip_mainframe.MdiWindowListItem == null)
            {
                this.menuStrip_mainframe.MdiWindowListItem = toolStripMenuItem_windowTop;
            }

            // Removing the handler before adding it keeps exactly one TextChanged subscription,
            // even when the same child is activated many times.
            this.ActiveMdiChild.TextChanged -= new EventHandler(ActiveMdiChild_TextChanged);
            this.ActiveMdiChild.TextChanged += new EventHandler(ActiveMdiChild_TextChanged);
            // Mono raises no MdiChildActivate when the last child closes: the menus are reset here then.
            activeChild.FormClosed += delegate { if (this.ActiveMdiChild == null) MainFrame_MdiChildActivate(this, EventArgs.Empty); };

            // isShowMDI is false only for the first child activated after start-up or after the
            // case above. That child alone receives the stored maximized state; later activations
            // keep each child's own state.
            if (!isShowMDI)
            {
                bool mdiIsMaximum = RegistryAccessor.GetMdiMaximumFlag();
                if (mdiIsMaximum)
                {
                    activeChild.WindowState = FormWindowState.Maximized;
                }
                isShowMDI = true;
            }

            //ウィンドウの状態によってメニューを切りかえる
            mdiWindow_OnChangeMenuItemStatus(null, null);
        }

        /// <summary>
        /// ActiveMdiChildのTextChangedイベントハンドラ
        /// アクティブMDIのタイトルテキスト更新時に、親フォームに伝搬するようにしている
        /// そのままだとタイトルを見られないため、アクティベートし直す
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの種類</param>
        private void ActiveMdiChild_TextChanged(object sender, EventArgs e)
        {
            // Keeps the active child so it can be activated again after switching away. Switching
            // away and back makes the parent title show the child's new text.
            var child = this.ActiveMdiChild;
            // With no children, nothing is switched, and only the final ActivateMdiChild call
            // runs.
            if (this.MdiChildren.Length > 0)
            {
                // Raised so that MainFrame_MdiChildActivate ignores the temporary switch. With
                // several children the switch goes to the first child; with one child it goes to
                // no child, except on Mono.
                this.mdiTextChanging = true;
                if (this.MdiChildren.Length == 1)
                {
                    // MDIが一つの場合とMDIが複数ある場合では挙動が異なるため、
                    // 場合わけが必要
                    // Mono's MdiClient throws NullReferenceException on a null child.
                    if (Type.GetType("Mono.Runtime") == null) this.ActivateMdiChild(null);
                }
                else
                {
                    this.ActivateMdiChild(this.MdiChildren[0]);
                }
                // The flag is cleared before the final activation, so activating the original
                // child again goes through the full menu refresh.
                this.mdiTextChanging = false;
            }

            this.ActivateMdiChild(child);
        }

        /// <summary>
        /// When the main frame loses activation, the deactivation is passed on to the active child
        /// if it is an AbsMonitorWindow; children of other types get nothing.
        /// </summary>
        private void MainFrame_Deactivate(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild != null)
            {
                AbsMonitorWindow win = this.ActiveMdiChild as AbsMonitorWindow;
                if (win != null)
                {
                    win.OnDeactivate();
                }
            }
        }

        /// <summary>
        /// MDIに追加されているFormのStatusを変更する
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="chagenWindowStatusArgs">Statusを変更するDelegateプロパティを持つ</param>
        public void mdiWindow_OnChangeWindowStatus(object sender, ChangeWindowSatusArgs chagenWindowStatusArgs)
        {
            // Copies the status change to every AbsMonitorWindow child except the sender; children
            // that are not AbsMonitorWindow are skipped.
            foreach (Form childForm in this.MdiChildren)
            {
                AbsMonitorWindow thisForm = childForm as AbsMonitorWindow;
                if (!sender.Equals(thisForm) && thisForm != null)
                {
                    // MdiChildren(MDIに追加されているFormの集合)の中の引数のsender(ALTした
                    // FormのMdiWindowMainEx)以外に同じ操作を適応させる。
                    thisForm.SetWindowStatus(chagenWindowStatusArgs);
                }
            }
        }

        /// <summary>
        /// MDIのアクティベート表示中のFormの状態にあわせてメニュー表示を変更する。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの値を持っている</param>
        public void mdiWindow_OnChangeMenuItemStatus(object sender, EventArgs e)
        {
            // If the active child is not an AbsMonitorWindow, or no child is active, the menus
            // stay as InitializeMenu and InitializeToolbar left them.
            AbsMonitorWindow activeMdiChild = this.ActiveMdiChild as AbsMonitorWindow;
            if (activeMdiChild == null)
            {
                return;
            }

            // グラフ表示
            SetMenuStatus(this.toolStripMenuItem_graphOperationTop, activeMdiChild.TrendMenuItemStatus);

            // When graph operations are disabled, the toolbar control itself stays enabled; the
            // block further down disables each of its items one by one and turns the top menu back
            // on.
            if (!activeMdiChild.TrendMenuItemStatus.Enable)
            {
                this.toolStrip_graphOperation.Enabled = true;
            }

            // グラフ表示（グラフ操作ツールバー）
            SetMenuStatus(this.toolStripMenuItem_graphViewTop, activeMdiChild.GraphViewMenuItemStatus);

            // Same scheme as for the graph operation toolbar: the control stays enabled and its
            // items are disabled individually further down.
            if (!activeMdiChild.GraphViewMenuItemStatus.Enable)
            {
                this.toolStrip_graphView.Enabled = true;
            }

            // イベント表示
            SetMenuStatus(this.toolStripMenuItem_eventTop, activeMdiChild.EventMenuItemStatus);

            // CSVファイル保存
            SetMenuStatus(this.toolStripButton_saveCsv, activeMdiChild.FileSaveCsvFileMenuItemStatus);
            // Each toolbar button and its menu item share one status object so they stay in step.
            // SetMenuStatus sets Visible only on menu items, so toolbar button visibility is never
            // changed here.
            SetMenuStatus(this.toolStripMenuItem_saveCsvFile, activeMdiChild.FileSaveCsvFileMenuItemStatus);

            // Unicodeテキストファイル保存
            SetMenuStatus(this.toolStripButton_saveUnicodeTxtFile, activeMdiChild.FileSaveUnicodeTxtFileMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_saveUnicodeTxtFile, activeMdiChild.FileSaveUnicodeTxtFileMenuItemStatus);

            // グラフ位置を調整
            SetMenuStatus(this.toolStripButton_alignment, activeMdiChild.TrendGraphAlignmentMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_graphAlignment, activeMdiChild.TrendGraphAlignmentMenuItemStatus);

            // グラフを重ね表示
            SetMenuStatus(this.toolStripButton_superimpose, activeMdiChild.TrendGraphSuperimposeMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_graphSuperimpose, activeMdiChild.TrendGraphSuperimposeMenuItemStatus);

            // グラフのカーソルを移動
            SetMenuStatus(this.toolStripButton_jumpCursor, activeMdiChild.TrendJumpCursorMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_jumpCursor, activeMdiChild.TrendJumpCursorMenuItemStatus);

            // 上下限設定（表示期間に最適化）
            SetMenuStatus(this.toolStripButton_autoAdjustUpperLowerByDisplayTerm, activeMdiChild.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_byDisplayTerm, activeMdiChild.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus);

            // 上下限設定（全期間に最適化）
            SetMenuStatus(this.toolStripButton_autoAdjustUpperLowerByAllTerm, activeMdiChild.TrendAutoUpperLowerBoundByAllTermMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_byAllTerm, activeMdiChild.TrendAutoUpperLowerBoundByAllTermMenuItemStatus);

            // 上下限編集
            SetMenuStatus(this.toolStripMenuItem_editUpperLowerBound, activeMdiChild.TrendEditUpperLowerBoundMenuItemStatus);

            // 拡大
            SetMenuStatus(this.toolStripButton_widen, activeMdiChild.TrendWidenGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_widenGraph, activeMdiChild.TrendWidenGraphMenuItemStatus);

            // 縮小
            SetMenuStatus(this.toolStripButton_narrow, activeMdiChild.TrendNarrowGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_narrowGraph, activeMdiChild.TrendNarrowGraphMenuItemStatus);

            // 期間拡大
            SetMenuStatus(this.toolStripButton_timeExpansion, activeMdiChild.TrendChangeTimeRangeExpansionMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_expansion, activeMdiChild.TrendChangeTimeRangeExpansionMenuItemStatus);

            // 期間縮小
            SetMenuStatus(this.toolStripButton_timeReduction, activeMdiChild.TrendChangeTimeRangeReductionMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_reduction, activeMdiChild.TrendChangeTimeRangeReductionMenuItemStatus);

            // 前にグラフを移動
            SetMenuStatus(this.toolStripButton_showPreviousGraph, activeMdiChild.TrendShowPreviousGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_showPreviousGraph, activeMdiChild.TrendShowPreviousGraphMenuItemStatus);

            // 次にグラフを移動
            SetMenuStatus(this.toolStripButton_showNextGraph, activeMdiChild.TrendShowNextGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_showNextGraph, activeMdiChild.TrendShowNextGraphMenuItemStatus);

            // 上に移動
            SetMenuStatus(this.toolStripButton_moveUp, activeMdiChild.TrendMoveUpGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_moveUpGraph, activeMdiChild.TrendMoveUpGraphMenuItemStatus);

            // 下に移動
            SetMenuStatus(this.toolStripButton_moveDown, activeMdiChild.TrendMoveDownGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_moveDownGraph, activeMdiChild.TrendMoveDownGraphMenuItemStatus);

            // 左に移動
            SetMenuStatus(this.toolStripButton_moveLeft, activeMdiChild.TrendMoveLeftGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_moveLeftGraph, activeMdiChild.TrendMoveLeftGraphMenuItemStatus);

            // 右に移動
            SetMenuStatus(this.toolStripButton_moveRight, activeMdiChild.TrendMoveRightGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_moveRightGraph, activeMdiChild.TrendMoveRightGraphMenuItemStatus);

            // 移動ずれ幅
            if (this.toolStripComboBox_moveQuantity.ComboBox.DataSource == null && activeMdiChild.TrendMoveQuantityMenuItemStatus.Enable)
            {
                // The table holds 24 rows with INDEX 0 to 23, in the same order as the menu items
                // whose text they copy, so combo position i shows the same step as the i-th menu
                // item. For example, SelectedIndex 9 shows the text of toolStripMenuItem_1s.
                DataTable table = new DataTable();
                table.Columns.Add("INDEX", typeof(int));
                table.Columns.Add("VALUE", typeof(string));

                // 1ミリ秒
                table.Rows.Add(0, this.toolStripMenuItem_1ms.Text);

                // 2ミリ秒
                table.Rows.Add(1, this.toolStripMenuItem_2ms.Text);

                // 5ミリ秒
                table.Rows.Add(2, this.toolStripMenuItem_5ms.Text);

                // 10ミリ秒
                table.Rows.Add(3, this.toolStripMenuItem_10ms.Text);

                // 20ミリ秒
                table.Rows.Add(4, this.toolStripMenuItem_20ms.Text);

                // 50ミリ秒
                table.Rows.Add(5, this.toolStripMenuItem_50ms.Text);

                // 100ミリ秒
                table.Rows.Add(6, this.toolStripMenuItem_100ms.Text);

                // 200ミリ秒
                table.Rows.Add(7, this.toolStripMenuItem_200ms.Text);

                // 500ミリ秒
                table.Rows.Add(8, this.toolStripMenuItem_500ms.Text);

                // 1秒
                table.Rows.Add(9, this.toolStripMenuItem_1s.Text);

                // 2秒
                table.Rows.Add(10, this.toolStripMenuItem_2s.Text);

                // 5秒
                table.Rows.Add(11, this.toolStripMenuItem_5s.Text);

                // 10秒
                table.Rows.Add(12, this.toolStripMenuItem_10s.Text);

                // 30秒
                table.Rows.Add(13, this.toolStripMenuItem_30s.Text);

                // 1分
                table.Rows.Add(14, this.toolStripMenuItem_1m.Text);

                // 2分
                table.Rows.Add(15, this.toolStripMenuItem_2m.Text);

                // 5分
                table.Rows.Add(16, this.toolStripMenuItem_5m.Text);

                // 10分
                table.Rows.Add(17, this.toolStripMenuItem_10m.Text);

                // 30分
                table.Rows.Add(18, this.toolStripMenuItem_30m.Text);

                // 1時間
                table.Rows.Add(19, this.toolStripMenuItem_1h.Text);

                // 2時間
                table.Rows.Add(20, this.toolStripMenuItem_2h.Text);

                // 4時間
                table.Rows.Add(21, this.toolStripMenuItem_4h.Text);

                // 8時間
                table.Rows.Add(22, this.toolStripMenuItem_8h.Text);

                // 12時間
                table.Rows.Add(23, this.toolStripMenuItem_12h.Text);

                // DisplayMember makes the combo show the VALUE text. Because rows were added in
                // INDEX order, sorting by INDEX leaves the positions as they are.
                this.toolStripComboBox_moveQuantity.ComboBox.DataSource = table;
                this.toolStripComboBox_moveQuantity.ComboBox.DisplayMember = "VALUE";
                table.DefaultView.Sort = "INDEX";
            }

            // Runs after the table may have been built, so the stored SelectedIndex can refer to a
            // row. If the table was never built, the combo has no items and SetMenuStatus sets
            // only its enabled state.
            SetMenuStatus(this.toolStripComboBox_moveQuantity, activeMdiChild.TrendMoveQuantityMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_moveQuantity, activeMdiChild.TrendMoveQuantityMenuItemStatus);

            // 一括上下限
            SetMenuStatus(this.toolStripMenuItem_bulkEditUpperLowerBound, activeMdiChild.TrendBulkEditUpperLowerBoundMenuItemStatus);

            // フォントサイズ調整
            SetMenuStatus(this.toolStripMenuItem_adjustFontSize, activeMdiChild.TrendAdjustFontSizeMenuItemStatus);

            // フォントサイズ拡大
            SetMenuStatus(this.toolStripMenuItem_ExpansionFontSize, activeMdiChild.TrendFontSizeExpansionMenuItemStatus);

            // フォントサイズ縮小
            SetMenuStatus(this.toolStripMenuItem_ReductionFontSize, activeMdiChild.TrendFontSizeReductionMenuItemStatus);

            // When graph operations are disabled, every item on the graph operation toolbar is
            // greyed, while the top menu stays enabled so it can still be opened.
            if (!activeMdiChild.TrendMenuItemStatus.Enable)
            {
                foreach (ToolStripItem item in this.toolStrip_graphOperation.Items)
                {
                    item.Enabled = false;
                }

                this.toolStripMenuItem_graphOperationTop.Enabled = true;
            }

            // マルチカーソル
            SetMenuStatus(this.toolStripButton_multipleCursor, activeMdiChild.ViewMultipleCursorMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_multipleCursor, activeMdiChild.ViewMultipleCursorMenuItemStatus);

            // 凡例表示
            SetMenuStatus(this.toolStripButton_graphLegends, activeMdiChild.ViewGraphLegendsMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_graphLegends, activeMdiChild.ViewGraphLegendsMenuItemStatus);

            // すべて表示
            SetMenuStatus(this.toolStripButton_allCheck, activeMdiChild.ViewAllCheckedMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_allChecked, activeMdiChild.ViewAllCheckedMenuItemStatus);

            // すべて非表示
            SetMenuStatus(this.toolStripButton_allUncheck, activeMdiChild.ViewAllUncheckedMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_allUnchecked, activeMdiChild.ViewAllUncheckedMenuItemStatus);

            // 縦カーソルラベル
            SetMenuStatus(this.toolStripButton_cursorLabel, activeMdiChild.ViewCursorLabelMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_cursorLabel, activeMdiChild.ViewCursorLabelMenuItemStatus);

            // プロット形式変更
            if (this.toolStripComboBox_changePlotFormat.ComboBox.DataSource == null && (activeMdiChild.ViewChangePlotFormatMenuItemStatus.Enable ||
                 activeMdiChild.ViewChangePlotFormatMenuItemStatus.SelectedIndex >= 0))
            {
                // Built even when the combo is disabled, as long as the child reports a selection
                // of 0 or more, so a disabled combo can still show the current plot format.
                DataTable table = new DataTable();
                table.Columns.Add("INDEX", typeof(int));
                table.Columns.Add("VALUE", typeof(string));

                // 等時間間隔プロット
                table.Rows.Add(1, Resources.VIEWER_TIME_INTERVAL_PLOT);

                // 等間隔プロット
                table.Rows.Add(0, Resources.VIEWER_EQUAL_INTERVAL_PLOT);
                // Binding goes through the table's DefaultView, so the Sort set below orders the
                // rows by INDEX. Position 0 is then the equal-interval plot and position 1 the
                // time-interval plot, even though the rows were added in the opposite order.
                this.toolStripComboBox_changePlotFormat.ComboBox.DataSource = table;
                this.toolStripComboBox_changePlotFormat.ComboBox.DisplayMember = "VALUE";
                table.DefaultView.Sort = "INDEX";
            }

            // The selection applied here is a position in the sorted view, as explained above.
            SetMenuStatus(this.toolStripComboBox_changePlotFormat, activeMdiChild.ViewChangePlotFormatMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_changePlotFomat, activeMdiChild.ViewChangePlotFormatMenuItemStatus);

            // The grid settings have no toolbar buttons, so only their menu items are set.
            SetMenuStatus(this.toolStripMenuItem_grid, activeMdiChild.ViewGridMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_verticalGrid, activeMdiChild.ViewVerticalGridMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_horizontalGrid, activeMdiChild.ViewHorizontalGridMenuItemStatus);

            // Same greying scheme as for the graph operation toolbar, applied to the graph view
            // toolbar.
            if (!activeMdiChild.GraphViewMenuItemStatus.Enable)
            {
                foreach (ToolStripItem item in this.toolStrip_graphView.Items)
                {
                    item.Enabled = false;
                }

                this.toolStripMenuItem_graphViewTop.Enabled = true;
            }

            // モニタ開始
            SetMenuStatus(this.toolStripButton_beginMonitor, activeMdiChild.OnlineBeginMonitorMenuItemStatus);
            // The online monitor commands follow the same pairing of toolbar button and menu item,
            // each pair taken from one status object.
            SetMenuStatus(this.toolStripMenuItem_beginMonitor, activeMdiChild.OnlineBeginMonitorMenuItemStatus);

            // モニタ終了
            SetMenuStatus(this.toolStripButton_endMonitor, activeMdiChild.OnlineEndMonitorMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_endMonitor, activeMdiChild.OnlineEndMonitorMenuItemStatus);

            // モニタ一時停止
            SetMenuStatus(this.toolStripButton_pauseMonitor, activeMdiChild.OnlinePauseMonitorMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_pauseMonitor, activeMdiChild.OnlinePauseMonitorMenuItemStatus);

            // モニタ再開
            SetMenuStatus(this.toolStripButton_restartMonitor, activeMdiChild.OnlineRestartMonitorMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_restartMonitor, activeMdiChild.OnlineRestartMonitorMenuItemStatus);

            // グラフクリア
            SetMenuStatus(this.toolStripButton_clearGraph, activeMdiChild.OnlineClearGraphMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_clearGraph, activeMdiChild.OnlineClearGraphMenuItemStatus);

            // 表示条件
            SetMenuStatus(this.toolStripButton_filter, activeMdiChild.EventFilterMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_filter, activeMdiChild.EventFilterMenuItemStatus);

            // 並順
            SetMenuStatus(this.toolStripMenuItem_columnSort, activeMdiChild.EventSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_dateTimeSort, activeMdiChild.EventDataSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_eventNoSort, activeMdiChild.EventNoSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_eventNameSort, activeMdiChild.EventNameSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_statusSort, activeMdiChild.EventStatusSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_commentSort, activeMdiChild.EventCommentSortMenuItemStatus);
            SetMenuStatus(this.toolStripMenuItem_dataSort, activeMdiChild.EventDataSortMenuItemStatus);

            // 前のイベント
            SetMenuStatus(this.toolStripMenuItem_showPreviousEvent, activeMdiChild.EventShowPreviousEventMenuItemStatus);

            // 次のイベント
            SetMenuStatus(this.toolStripMenuItem_showNextEvent, activeMdiChild.EventShowNextEventMenuItemStatus);

            // プロパティ（右クリックメニュー用）
            SetMenuStatus(this.toolStripMenuItem_eventProperty, activeMdiChild.EventPropertyMenuItemStatus);

            // リアルタイム性能分析機器設定
            SetMenuStatus(this.toolStripMenuItem_setRealTimeMonitorInfo, activeMdiChild.ToolRealTimeMonitorSettingMenuItemStatus);

            // Runs last, so for a minimized child anything it changes overrides the statuses
            // applied above.
            if (activeMdiChild.WindowState == FormWindowState.Minimized)
            {
                changeMenuItemStatus_MdiWindowMinimumed(activeMdiChild);
            }
        }

        /// <summary>
        /// メニューの反映させるStatusの設定
        /// </summary>
        /// <param name="stripItem">Statusを反映させるメニュー</param>
        /// <param name="menuStatus">反映させるメニュー設定</param>
        private void SetMenuStatus(ToolStripItem stripItem, MenuItemStatus menuStatus)
        {
            // A null status hides, disables and unchecks a menu item.
            ToolStripMenuItem menu = stripItem as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Visible = menuStatus != null ? menuStatus.Visible : false;
                menu.Enabled = menuStatus != null ? menuStatus.Enable : false;
                menu.Checked = menuStatus != null ? menuStatus.Checked : false;
            }

            // Toolbar buttons receive Checked and Enabled only; their Visible property is not
            // changed.
            ToolStripButton toolButton = stripItem as ToolStripButton;
            if (toolButton != null)
            {
                toolButton.Checked = menuStatus != null ? menuStatus.Checked : false;
                toolButton.Enabled = menuStatus != null ? menuStatus.Enable : false;
            }

            // Enabled is written only when it differs from the current value.
            ToolStripComboBox combo = stripItem as ToolStripComboBox;
            if (combo != null)
            {
                bool isEnabled = menuStatus != null ? menuStatus.Enable : false;
                if (combo.Enabled != isEnabled)
                {
                    combo.Enabled = isEnabled;
                }
                // The selection is synced only when the combo has items; a null status gives index
                // -1, which clears the selection.
                if (combo.Items.Count > 0)
                {
                    int index = -1;
                    if (menuStatus != null)
                    {
                        index = menuStatus.SelectedIndex;
                    }

                    //保持データのindexと表示されているindexが違う場合
                    //ドロップダウンが開いている場合は、SelectedIndexをセットするとドロップダウンが即座に閉じてしまうため
                    //閉じた後（ドロップダウンがされていない場合のみ）に動くようにする
                    //以下のような流れとなるため通常フローでは動かしてはいけない
                    //1.SelectedIndexが外すタイミング（フォーカスを外した瞬間）setにいかずドロップダウンを閉じる
                    //2.閉じた後にSetMenuStatusが動くため、※1のタイミングでSelectedIndexと保持データがずれる
                    if (combo.ComboBox.SelectedIndex != index && !combo.DroppedDown && !combo.ComboBox.DroppedDown)
                    {
                        // Both the inner ComboBox and the ToolStripComboBox wrapper are given the
                        // index, and only while neither dropdown is open.
                        combo.ComboBox.SelectedIndex = index;
                        combo.SelectedIndex = index;
                    }
                }
            }
        }
    }
}
