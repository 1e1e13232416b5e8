/*
 * Part of the main MDI frame. It prepares per-user folders under local application data and binds
 * the workspace and five recent-window menus to them. After the frame is shown, it handles
 * launcher-specific startup and opens a file named on the command line. It also answers later
 * start requests forwarded through StartServiceEventArgs. File, view and graph-operation menu
 * handlers mostly look up the active MDI child as AbsMonitorWindow and pass one of its per-command
 * status objects to SetMenuStatus (when a drop-down opens) or CallMenuStatus (when an item is
 * clicked). InitializeApplicationFolder stores the workspace path in the static
 * Common.Define.FAVORITE_FOLDER, so it must run before anything that reads that field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using BaseExtensions;
using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using System.IO;
using GalleRex.Elvivia.StartServices;
using System.Drawing.Printing;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame : BaseForm
    {
        #region メソッド群（初期化）

        /// <summary>
        /// アプリケーションフォルダの初期化
        /// </summary>
        private void InitializeApplicationFolder()
        {
            // AppData内フォルダ初期化部分
            string AppDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Common.Define.APP_DATA_FOLDER;

            // The old folder is only considered while the new folder is missing, so the copy
            // happens at most once: once the new folder exists, whatever is left in the old
            // location is never looked at again.
            if (!Directory.Exists(AppDataFolder))
            {
                //旧バージョンのディレクトリが存在していたらコピーする
                string OldAppDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\MITSUBISHI\SWnDNN-VIEWER";
                // When neither folder exists, nothing is created here; the subfolders requested
                // below through GetApplicationTempPath create the missing parent folders on
                // demand.
                if (Directory.Exists(OldAppDataFolder))
                {
                    // The target is the new application data path, so the old folder's contents
                    // become the starting contents of the new location before any menu reads from
                    // it.
                    XCopy(OldAppDataFolder, AppDataFolder);
                }
            }

            // ワークスペースフォルダ初期化部分
            string WorkSpace = "";
            // GetApplicationTempPath returns an empty string if the folder cannot be created, and
            // the workspace menu then gets an empty RootFolder. The folder is named from
            // APP_DATA_FOLDER, as FAVORITE_FOLDER holds a full path once a frame has started.
            WorkSpace = this.GetApplicationTempPath(Path.Combine(Common.Define.APP_DATA_FOLDER, "Favorite"));
            // The workspace menu is given its title, root folder and file extension before its
            // context menu and name dialog are built. Both of those receive the menu itself, so
            // they work against the values set here.
            this.toolStripMenuItem_workspace.ApplicationTitle = Common.Define.VIEWER_TITLE;
            this.toolStripMenuItem_workspace.RootFolder = WorkSpace;
            this.toolStripMenuItem_workspace.FileExtension = Common.Define.FAVORITE_EXTENSION;
            this.toolStripMenuItem_workspace.FavoriteContextMenu =
                new Favorite.WorkSpace.FavoriteContextMenu(this.toolStripMenuItem_workspace);
            this.toolStripMenuItem_workspace.FavoriteNameInputDialog =
                new Favorite.WorkSpace.FavoriteNameInputDialog(this.toolStripMenuItem_workspace);
            // Each of the three limit events raised by the workspace menu (total size, depth,
            // folder size) is routed to its own handler on this form.
            this.toolStripMenuItem_workspace.OnTotalSizeOver +=
                new OverCreateSizeTotalEventHander(this.toolStripMenuItem_workspace_OnTotalSizeOver);
            this.toolStripMenuItem_workspace.OnDepthOver +=
                new OverCreateSizeDepthEventHander(this.toolStripMenuItem_workspace_OnDepthOver);
            this.toolStripMenuItem_workspace.OnFolderSizeOver +=
                new OverCreateSizeFolderEventHander(this.toolStripMenuItem_workspace_OnFolderSizeOver);
            //ワークスペースのフォルダパスを格納する（*(2ER.Dev G)K P.147）
            Common.Define.FAVORITE_FOLDER = WorkSpace;

            // 最近飛んだ一時ファイルフォルダパス初期化 リアルタイムトレンド
            string strRecentTempPath = "";
            // The same four-step setup repeats for five recent-window menus: a folder from
            // GetApplicationTempPath, the shared RECENT_EXTENSION, and one OnAddingMenuItem
            // handler. Only the folder constant differs, so the five menus keep their entries
            // apart while sharing the file extension.
            strRecentTempPath = this.GetApplicationTempPath(Common.Define.RECENT_FOLDER_RT);
            this.toolStripMenuItem_recentRealtimeTrendWindow.RootFolder = strRecentTempPath;
            this.toolStripMenuItem_recentRealtimeTrendWindow.FileExtension = Common.Define.RECENT_EXTENSION;
            // toolStripMenuItem_recentWindow_OnAddingMenuItem is shared by all five recent menus,
            // so any change to it affects every one of them.
            this.toolStripMenuItem_recentRealtimeTrendWindow.OnAddingMenuItem += 
                new AddingFavoriteMenuItemEventHander(this.toolStripMenuItem_recentWindow_OnAddingMenuItem);

            // 最近飛んだ一時ファイルフォルダパス初期化 履歴トレンド
            string strRecentTempPath2 = "";
            strRecentTempPath2 = this.GetApplicationTempPath(Common.Define.RECENT_FOLDER_HT);
            this.toolStripMenuItem_recentHistoricalTrendWindow.RootFolder = strRecentTempPath2;
            this.toolStripMenuItem_recentHistoricalTrendWindow.FileExtension = Common.Define.RECENT_EXTENSION;
            this.toolStripMenuItem_recentHistoricalTrendWindow.OnAddingMenuItem +=
                new AddingFavoriteMenuItemEventHander(this.toolStripMenuItem_recentWindow_OnAddingMenuItem);

            // 最近飛んだ一時ファイルフォルダパス初期化 リアルタイムイベント
            string strRecentTempPath3 = "";
            strRecentTempPath3 = this.GetApplicationTempPath(Common.Define.RECENT_FOLDER_RE);
            this.toolStripMenuItem_recentRealtimeEventWindow.RootFolder = strRecentTempPath3;
            this.toolStripMenuItem_recentRealtimeEventWindow.FileExtension = Common.Define.RECENT_EXTENSION;
            this.toolStripMenuItem_recentRealtimeEventWindow.OnAddingMenuItem +=
                new AddingFavoriteMenuItemEventHander(this.toolStripMenuItem_recentWindow_OnAddingMenuItem);

            // 最近飛んだ一時ファイルフォルダパス初期化 履歴イベント
            string strRecentTempPath4 = "";
            strRecentTempPath4 = this.GetApplicationTempPath(Common.Define.RECENT_FOLDER_HE);
            this.toolStripMenuItem_recentHistoricalEventWindow.RootFolder = strRecentTempPath4;
            this.toolStripMenuItem_recentHistoricalEventWindow.FileExtension = Common.Define.RECENT_EXTENSION;
            this.toolStripMenuItem_recentHistoricalEventWindow.OnAddingMenuItem +=
                new AddingFavoriteMenuItemEventHander(this.toolStripMenuItem_recentWindow_OnAddingMenuItem);

            // 最近飛んだ一時ファイルフォルダパス初期化 リアルタイムモニタ
            string strRecentTempPath5 = "";
            strRecentTempPath5 = this.GetApplicationTempPath(Common.Define.RECENT_FOLDER_RM);
            this.toolStripMenuItem_recentRealtimeMonitorWindow.RootFolder = strRecentTempPath5;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.FileExtension = Common.Define.RECENT_EXTENSION;
            this.toolStripMenuItem_recentRealtimeMonitorWindow.OnAddingMenuItem +=
                new AddingFavoriteMenuItemEventHander(this.toolStripMenuItem_recentWindow_OnAddingMenuItem);
            // Only the realtime monitor recent menu sets IsShowDropDown to false; the other four
            // keep whatever the menu control uses by default.
            this.toolStripMenuItem_recentRealtimeMonitorWindow.IsShowDropDown = false;
        }

        /// <summary>
        /// 一時ファイルフォルダパスを取得
        /// </summary>
        /// <param name="definition">ワークスペース名</param>
        /// <returns>一時ファイルフォルダパス</returns>
        private string GetApplicationTempPath(string definition)
        {
            // Path.Combine returns the second argument unchanged when it is rooted, so the leading
            // separators are trimmed from the definition before joining. Without that, a value
            // such as "\\X" would lose the LocalApplicationData prefix.
            string TempPath = string.Empty;

            //一時ファイルフォルダパス生成
            TempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The definition is joined as a relative path; its backslashes are taken as separators,
            // so "\\X\\Y" gives "<LocalAppData>/X/Y" on any system.
            TempPath = Path.Combine(TempPath, definition.TrimStart('\\', '/').Replace('\\', Path.DirectorySeparatorChar));

            // The folder is only created when missing, so calling this again for an existing
            // folder returns the same path without touching the disk.
            if (Directory.Exists(TempPath).Equals(false))
            {
                try
                {
                    // CreateDirectory also creates any missing intermediate folders, so a nested
                    // definition such as "\\X\\Y" works even when X does not exist yet.
                    Directory.CreateDirectory(TempPath);
                }
                catch (Exception )
                {
                    // Any failure, such as denied access or an invalid path, is turned into an
                    // empty string rather than an exception. The caller then assigns that empty
                    // string as the menu's RootFolder.
                    TempPath = string.Empty;
                }
            }

            return TempPath;
        }

        #endregion

        /// <summary>
        /// メインウインドウ表示後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainFrame_Shown(object sender, EventArgs e)
        {
            #region GXW3サポート接続設定外ランチャー起動メッセージ表示処理

            // This informs the user and then lets startup continue; it does not stop the rest of
            // this method.
            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3 &&
                GXW3SupportCnctSettingFlg == false)
            {
                MessageUtil.ShowInformationMessage(this, Properties.Resources.NotLancherStartNoSupportCnctInfoMessage);
            }

            #endregion

            // A false result means a realtime window was already opened for a special launcher.
            // The navigation dialog and the command-line file are then skipped entirely.
            if (!this.CheckParticularLauncherStart())
            {
                return;
            }

            #region ナビゲーションウィンドウ表示処理（ECBSがインストールされていない場合のみ）

            // The navigation dialog needs two conditions: no ECBS current version found through
            // RegistryAccessor, and the stored show-navigation setting turned on.
            if (!RegistryAccessor.IsExistsECBSCurrentVersion() &&
                RegistryAccessor.GetShowNavigation())
            {
                this.mainframeController.ShowNavigationDialog();
            }

            #endregion

            //コマンドライン引数でファイルが指定されていたらウィンドウを開く
            this.toolStripMenuItem_workspace.TopLevelApplication = this;
            // Element 0 of GetCommandLineArgs is the program itself, so the file to open is at
            // index 1. Any further arguments are ignored.
            string[] Args = System.Environment.GetCommandLineArgs();

            if (Args.Length >= 2)
            {
                // Directories are tested first because File.Exists returns false for a folder;
                // without this check a folder would get the "file not found" message instead of
                // the folder message.
                if (Directory.Exists(Args[1]))
                {
                    MessageUtil.ShowInformationMessage(this, Properties.Resources.VIEWER_MSG_FOLDER_CANNOT_BE_DROPPED);
                    return;
                }

                if (File.Exists(Args[1]))
                {
                    // Only an existing file reaches the controller. For example, "a.csv" that
                    // exists is opened, while a missing "b.csv" is reported through the
                    // FILE_NOT_FOUND format with its path filled in.
                    this.mainframeController.OpenWindowFromLocalFile(Args[1]);
                }
                else
                {
                    MessageUtil.ShowInformationMessage(this, string.Format(Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT, Args[1]));
                }
            }
        }

        /// <summary>
        /// 特殊なランチャー起動時はモニタウィンドウも起動させる 
        /// </summary>
        /// <returns>後続判断処理を継続させるか否か(true:継続する、false:中断する)</returns>
        private bool CheckParticularLauncherStart()
        {
            // Three launcher/PLC-series combinations are checked in turn, each by exact string
            // comparison: GPPW2 with "LCPU", GPPW3 with "RCPU", and GPPW3 with "FX5CPU". Each
            // opens a realtime window for the matching LOGGING_OBJECT.
            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW2 &&
                Define.LAUNCHER_PLCSERIES == "LCPU")
            {
                // For the GPPW2 case the second argument is the literal true. The two GPPW3 cases
                // pass GXW3SupportCnctSettingFlg instead.
                this.mainframeController.OpenNewRealtimeWindowForGXWorks(Define.LOGGING_OBJECT.LCPU, true);

                // Returning false makes MainFrame_Shown return right after this call.
                return false;
            }
            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3 &&
                Define.LAUNCHER_PLCSERIES == "RCPU")
            {
                this.mainframeController.OpenNewRealtimeWindowForGXWorks(Define.LOGGING_OBJECT.RCPU, GXW3SupportCnctSettingFlg);

                return false;
            }

            if (Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3 &&
                Define.LAUNCHER_PLCSERIES == "FX5CPU")
            {
                this.mainframeController.OpenNewRealtimeWindowForGXWorks(Define.LOGGING_OBJECT.FX5CPU, GXW3SupportCnctSettingFlg);

                return false;
            }

            // Every other combination, including a launcher kind that is not listed here, lets
            // MainFrame_Shown go on to the navigation dialog and command-line handling.
            return true;
        }

        /// <summary>
        /// 多重起動抑止、ランチャーからの起動を検知するコードラッチ
        /// </summary>
        /// <param name="sender">イベントセンダ</param>
        /// <param name="e">イベント引数</param>
        /// <remarks></remarks>
        private void StartServiceEventHandler(object sender, StartServiceEventArgs e)
        {
            // The window is restored before Activate so that a minimized frame actually comes to
            // the front when a second start is forwarded here.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            this.Activate();

            // When the frame can take focus, the request is handled as a file to open. Otherwise
            // only the dummy window below is shown.
            if (this.CanFocus)
            {
                //ダブルクリックおよび、陰からの起動の場合
                //起動時のフォルダ指定がない場合 or GxWorks2,GPPW起動
                if (e.Args[0] == string.Empty || 
                    Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW2 || Define.LAUNCHER_TOOL == Define.LAUNCHER_TOOL_KIND.GPPW3 || 
                    LancherUtil.IsGXW3LancherRun(e.Args)) //GXW3 起動　既に起動している場合の json ファイルドロップイベント処理
                {
                    return;
                }

                // This follows the same folder, file and not-found checks as MainFrame_Shown, but
                // reads e.Args[0] rather than index 1 of the process arguments. An empty first
                // argument, either GPPW launcher kind, or a GXW3 launcher argument set has already
                // returned above.
                if (Directory.Exists(e.Args[0]))
                {
                    MessageUtil.ShowInformationMessage(this, Properties.Resources.VIEWER_MSG_FOLDER_CANNOT_BE_DROPPED);
                    return;
                }

                if (File.Exists(e.Args[0]))
                {
                    this.mainframeController.OpenWindowFromLocalFile(e.Args[0]);
                }
                else
                {
                    MessageUtil.ShowInformationMessage(this, string.Format(Properties.Resources.VIEWER_MSG_FILE_NOT_FOUND_FMT, e.Args[0]));
                }

            }
            else
            {
                //コードラッチから呼び出されるイベントハンドラがEndInvokeしちゃうのを回避するためのダミーウィンドウ。
                Form form = new Form();
                form.StartPosition = FormStartPosition.Manual;
                // The dummy form is zero-sized, positioned outside the visible desktop and kept
                // off the taskbar, then shown and closed at once, so the user never sees it.
                form.Location = new Point(-32000, -32000);
                form.Size = new Size(0, 0);
                form.ShowInTaskbar = false;
                form.Show();
                form.Close();
            }
        }

        #region メニューアイテム [ファイル] 群

        /// <summary>
        /// メインフレームフィルメニューの表示(onFlag = true時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_File_DropDownOpening(object sender, EventArgs e)
        {
            //アクティブウィンドウのファイルメニューを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;
            // With no active child, or an active child that is not an AbsMonitorWindow, the save
            // items keep whatever state they last had.
            if (minitorWindow != null)
            {
                //各順に並んでいるメニュー項目の状態を設定
                SetMenuStatus(this.toolStripMenuItem_saveCsvFile, minitorWindow.FileSaveCsvFileMenuItemStatus);
                // Each save item is paired with the status object of the same command on the
                // active window; SetMenuStatus receives both.
                SetMenuStatus(this.toolStripMenuItem_saveUnicodeTxtFile, minitorWindow.FileSaveUnicodeTxtFileMenuItemStatus);
            }
        }

        /// <summary>
        /// メインフレームフィルメニューファイルを開くが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_open_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar Open button is disabled while OpenLocalFile runs. The finally block
                // copies the menu item's Enabled state back onto it, so the button matches the
                // menu again even if opening throws.
                this.toolStripButton_open.Enabled = false;

                //トレンドウィンドウファイルを開く処理へ
                this.mainframeController.OpenLocalFile();
            }
            finally
            {
                this.toolStripButton_open.Enabled = this.toolStripMenuItem_open.Enabled;
            }
        }

        /// <summary>
        /// メインフレームフィル最近使用したフォルダメニュー誰限制の表示
        /// (onFlag = true時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_recentFolders_DropDownOpening(object sender, EventArgs e)
        {
            //最近使用したフォルダ項目誰限制の再設定
            this.mainframeController.OpenRecentFolder(this.toolStripMenuItem_recentFolders);
        }

        /// <summary>
        /// メインフレームフィルメニュー閉じるが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_close_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウに閉じる処理
            this.ActiveMdiChild.Close();
        }

        /// <summary>
        /// メインフレームフィルメニューcsvファイルに保存のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_saveCsvFile_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウのメニューバーを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;
            // Clicks do nothing when the active child is not an AbsMonitorWindow; otherwise the
            // window's CSV-save status object is handed to CallMenuStatus.
            if (minitorWindow != null)
            {
                CallMenuStatus(minitorWindow.FileSaveCsvFileMenuItemStatus);
            }
        }

        /// <summary>
        /// メインフレームフィルメニューunicodeのテキストファイルに保存のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_saveUnicodeTxtFile_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウのメニューバーを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;
            // Same as the CSV handler, but with the Unicode text status object.
            if (minitorWindow != null)
            {
                CallMenuStatus(minitorWindow.FileSaveUnicodeTxtFileMenuItemStatus);
            }
        }

        /// <summary>
        /// メインフレームフィルメニューイメージファイルに保存のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_saveImageFile_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウのメニューバーを取得
            var mdiWindow = this.ActiveMdiChild as AbsMdiWindow;

            // Image saving casts to AbsMdiWindow instead of AbsMonitorWindow and calls
            // SaveImageFile on it directly, rather than going through a status object.
            if (mdiWindow != null)
            {
                mdiWindow.SaveImageFile();
            }
        }

        /// <summary>
        /// メインフレームフィル印刷のクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_print_Click(object sender, EventArgs e)
        {
            //Windowsに登録されているプリンタ数が0だったらメッセージ出力
            int PrinterCount = PrinterSettings.InstalledPrinters.Count;
            // The printer count is checked before the active window is looked at, so with zero
            // installed printers only the message is shown and Print is never reached.
            if (PrinterCount < 1)
            {
                const MessageBoxIcon Icon = MessageBoxIcon.Information;
                // MessageBoxEx is given this form as owner, VIEWER_TITLE as caption, an OK button
                // and the information icon.
                MessageBoxEx.Show(this, Properties.Resources.VIEWER_MSG_PRINTER_NOT_INSTALL, Define.VIEWER_TITLE, MessageBoxButtons.OK, Icon);
                return;
            }
            //アクティブウィンドウのメニューバーを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // Only OperationCanceledException is caught, so cancelling printing ends silently
                // while any other exception still propagates out of the click handler.
                try
                {
                    //印刷
                    minitorWindow.Print();
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        #region インポート・エクスポートメニュー
        /// <summary>
        /// インポート・エクスポートメニュー選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_importExport_Click(object sender, EventArgs e)
        {
            // The using block disposes the import/export dialog once its modal ShowDialog returns,
            // with this frame as owner.
            using (ImportExport.ImportExportForm importExport = new ImportExport.ImportExportForm()) {
                importExport.ShowDialog(this);
            }
        }
        #endregion

        /// <summary>
        /// メインフレームフィル終了メニューのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_exit_Click(object sender, EventArgs e)
        {
            // Closing the main frame goes through the form's normal closing sequence rather than
            // ending the process directly.
            this.Close();
        }

        /// <summary>
        /// 上位の保存と別名で保存のDrop Down Opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_saveAs_DropDown_Opening(object sender, CancelEventArgs e)
        {
            // The sender is the Save As drop-down itself, and its OwnerItem is the parent menu
            // entry. Setting e.Cancel when that entry is disabled stops the submenu from opening
            // from a disabled item.
            ToolStripDropDown drop = sender as ToolStripDropDown;
            if (drop != null && drop.OwnerItem != null)
            {
                //OwnerItemが活性でないならばキャンセル
                e.Cancel = !drop.OwnerItem.Enabled;
            }
        }

        #endregion
        #region メニューアイテム [表示] 群

        /// <summary>
        /// メインフレーム表示メニュー表示(onFlag = true時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_view_DropDownOpening(object sender, EventArgs e)
        {
            //ECBSがインストールされていたらナビゲーションが出来ないので、メニューを非表示にする。
            if (RegistryAccessor.IsExistsECBSCurrentVersion())
            {
                // With ECBS present, the navigation item is hidden instead of merely disabled.
                this.toolStripMenuItem_showNavigate.Visible = false;
            }
            else
            {
                //ナビゲーションダイアログが表示されている場合メニュー「ナビゲーション表示」を非活性とする
                this.toolStripMenuItem_showNavigate.Enabled = !this.mainframeController.NavigationDialogVisible;
            }
        }

        /// <summary>
        /// メインフレーム表示上位標準メニュー表示,非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_standard_Click(object sender, EventArgs e)
        {
            //上位標準メニューの表示、非表示切替
            this.toolStrip_standard.Visible = this.toolStripMenuItem_standard.Checked;
        }

        /// <summary>
        /// メインフレーム表示上位オンラインメニュー表示,非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_online_Click(object sender, EventArgs e)
        {
            //上位オンラインメニューの表示、非表示
            this.toolStrip_online.Visible = this.toolStripMenuItem_online.Checked;
        }

        /// <summary>
        /// メインフレーム表示上位グラフ操作メニュー表示,非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_graphOperation_Click(object sender, EventArgs e)
        {
            //上位グラフ操作メニューの表示、非表示
            this.toolStrip_graphOperation.Visible = this.toolStripMenuItem_graphOperation.Checked;
        }

        /// <summary>
        /// メインフレーム表示グラフ表示の上位グラフメニュー表示,非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_graphView_Click(object sender, EventArgs e)
        {
            //上位グラフ表示メニューの表示、非表示切替
            this.toolStrip_graphView.Visible = this.toolStripMenuItem_graphView.Checked;
        }

        /// <summary>
        /// メインフレーム表示イベント表示の上位イベントメニュー表示,非表示切替(on,off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_event_Click(object sender, EventArgs e)
        {
            //上位イベントメニューの表示、非表示切替
            this.toolStrip_event.Visible = this.toolStripMenuItem_event.Checked;
        }

        /// <summary>
        /// メインフレーム表示上位ウィンドウメニュー表示,非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_window_Click(object sender, EventArgs e)
        {
            //上位マルチウィンドウメニューの表示、非表示切替
            this.toolStrip_window.Visible = this.toolStripMenuItem_window.Checked;
        }

        /// <summary>
        /// メインフレーム表示上位ナビゲーションメニュー表示、非表示切替(on/off 時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_showNavigate_Click(object sender, EventArgs e)
        {
            // ナビゲーション、ウィンドウの表示
            mainframeController.ShowNavigationDialog();
        }

        /// <summary>
        /// メインフレーム表示言語切替メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_switchDisplayLanguage_Click(object sender, EventArgs e) {
            // 表示言語切替ダイアログの表示
            mainframeController.ShowSwitchDisplayLanguageDialog();
        }

        /// <summary>
        /// メインフレーム表示上位グラフ操作 下位メニュー表示
        /// (onFlag = true時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_graphOperationTop_DropDownOpening(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            // Without an AbsMonitorWindow as active child, no per-item state is set; the final
            // disable pass below is skipped as well.
            if (minitorWindow != null)
            {
                // A minimized monitor window gets its menu states from
                // changeMenuItemStatusGraphOperation_MdiWindowMinimumed instead of the long list
                // below.
                if (minitorWindow.WindowState == FormWindowState.Minimized)
                {
                    // モニタ最小化中は専用の処理でメニュー項目の状態を設定する
                    changeMenuItemStatusGraphOperation_MdiWindowMinimumed(minitorWindow);
                }
                else
                {
                    //各順に並んでいるメニュー項目の状態を設定
                    SetMenuStatus(this.toolStripMenuItem_graphAlignment, minitorWindow.TrendGraphAlignmentMenuItemStatus);
                    // Every SetMenuStatus call pairs one graph-operation menu item with the status
                    // object of the same command on the active window; adding a menu item means
                    // adding its pair here.
                    SetMenuStatus(this.toolStripMenuItem_graphSuperimpose, minitorWindow.TrendGraphSuperimposeMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_jumpCursor, minitorWindow.TrendJumpCursorMenuItemStatus);

                    // The upper/lower bound group covers automatic bounds by display term or by
                    // all terms, single and bulk bound editing, and scale adjustment.
                    SetMenuStatus(this.toolStripMenuItem_autoUpperLowerBound, minitorWindow.TrendAutoUpperLowerBoundMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_byDisplayTerm, minitorWindow.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_byAllTerm, minitorWindow.TrendAutoUpperLowerBoundByAllTermMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_editUpperLowerBound, minitorWindow.TrendEditUpperLowerBoundMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_bulkEditUpperLowerBound, minitorWindow.TrendBulkEditUpperLowerBoundMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_adjustScale, minitorWindow.TrendAdjustScaleMenuItemStatus);

                    // The graph size and move group: widen, narrow, position adjustment, four move
                    // directions and the move quantity.
                    SetMenuStatus(this.toolStripMenuItem_widenGraph, minitorWindow.TrendWidenGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_narrowGraph, minitorWindow.TrendNarrowGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_adjustGraphPosition, minitorWindow.TrendAdjustGraphPositionMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_moveUpGraph, minitorWindow.TrendMoveUpGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_moveDownGraph, minitorWindow.TrendMoveDownGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_moveLeftGraph, minitorWindow.TrendMoveLeftGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_moveRightGraph, minitorWindow.TrendMoveRightGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_moveQuantity, minitorWindow.TrendMoveQuantityMenuItemStatus);

                    // One item per fixed time span, from 1ms up to 12h, each with its own status
                    // object on the window.
                    SetMenuStatus(this.toolStripMenuItem_1ms, minitorWindow.Trend_1ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_2ms, minitorWindow.Trend_2ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_5ms, minitorWindow.Trend_5ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_10ms, minitorWindow.Trend_10ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_20ms, minitorWindow.Trend_20ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_50ms, minitorWindow.Trend_50ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_100ms, minitorWindow.Trend_100ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_200ms, minitorWindow.Trend_200ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_500ms, minitorWindow.Trend_500ms_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_1s, minitorWindow.Trend_1s_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_2s, minitorWindow.Trend_2s_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_5s, minitorWindow.Trend_5s_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_10s, minitorWindow.Trend_10s_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_30s, minitorWindow.Trend_30s_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_1m, minitorWindow.Trend_1m_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_2m, minitorWindow.Trend_2m_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_5m, minitorWindow.Trend_5m_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_10m, minitorWindow.Trend_10m_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_30m, minitorWindow.Trend_30m_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_1h, minitorWindow.Trend_1h_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_2h, minitorWindow.Trend_2h_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_4h, minitorWindow.Trend_4h_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_8h, minitorWindow.Trend_8h_MenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_12h, minitorWindow.Trend_12h_MenuItemStatus);

                    // Font size adjustment, enlarging and reducing use three separate status
                    // objects.
                    SetMenuStatus(this.toolStripMenuItem_adjustFontSize, minitorWindow.TrendAdjustFontSizeMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_ExpansionFontSize, minitorWindow.TrendFontSizeExpansionMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_ReductionFontSize, minitorWindow.TrendFontSizeReductionMenuItemStatus);

                    SetMenuStatus(this.toolStripMenuItem_adjustTimeScale, minitorWindow.TrendAdjustTimeScaleMenuItemStatus);

                    // The time-range expansion and reduction items take their state from status
                    // objects separate from the time-scale item above.
                    SetMenuStatus(this.toolStripMenuItem_expansion, minitorWindow.TrendChangeTimeRangeExpansionMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_reduction, minitorWindow.TrendChangeTimeRangeReductionMenuItemStatus);

                    // Previous and next graph items close the list.
                    SetMenuStatus(this.toolStripMenuItem_showPreviousGraph, minitorWindow.TrendShowPreviousGraphMenuItemStatus);
                    SetMenuStatus(this.toolStripMenuItem_showNextGraph, minitorWindow.TrendShowNextGraphMenuItemStatus);
                }
            }

            //グラフ群が制御する条件が満たさない場合グラフのメニュー群が非活性なる
            if (minitorWindow != null && !minitorWindow.TrendMenuItemStatus.Enable)
            {
                // This pass runs after all individual states are set, so when
                // TrendMenuItemStatus.Enable is false, every item in the drop-down ends up
                // disabled. That includes items set by the minimized-window path.
                foreach (ToolStripItem item in this.toolStripMenuItem_graphOperationTop.DropDownItems)
                {
                    item.Enabled = false;
                }
            }
        }

        //------------------------------以下、各グラフ操作のメニュー群を実装

        /// <summary>
        /// グラフ整列メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_graphAlignment_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            // The graph-operation click handlers all follow one pattern: find the active
            // AbsMonitorWindow and pass the matching status object to CallMenuStatus; without such
            // a window the click is ignored.
            if (minitorWindow != null)
            {
                CallMenuStatus(minitorWindow.TrendGraphAlignmentMenuItemStatus);
            }
        }

        /// <summary>
        /// グラフ重ねるメニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_graphSuperimpose_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // Superimpose uses TrendGraphSuperimposeMenuItemStatus, the same object
                // SetMenuStatus used for this item when the menu opened.
                CallMenuStatus(minitorWindow.TrendGraphSuperimposeMenuItemStatus);
            }
        }

        /// <summary>
        /// カーソル移動メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_jumpCursor_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // The jump-cursor click goes through TrendJumpCursorMenuItemStatus.
                CallMenuStatus(minitorWindow.TrendJumpCursorMenuItemStatus);
            }
        }

        /// <summary>
        /// 表示中の履歴に対して 最大値・最小値を自動で更新 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_byDisplayTerm_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // The by-display-term item forwards its click to
                // TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus.
                CallMenuStatus(minitorWindow.TrendAutoUpperLowerBoundByDisplayTermMenuItemStatus);
            }
        }

        /// <summary>
        /// サンプリング期間を変更した場合に対して 最大値・最小値を自動で更新 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_byAllTerm_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // The by-all-term item forwards its click to
                // TrendAutoUpperLowerBoundByAllTermMenuItemStatus.
                CallMenuStatus(minitorWindow.TrendAutoUpperLowerBoundByAllTermMenuItemStatus);
            }
        }

        /// <summary>
        /// 上下限値の編集 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_editUpperLowerBound_Click(object sender, EventArgs e)
        {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null)
            {
                // Editing bounds goes through TrendEditUpperLowerBoundMenuItemStatus.
                CallMenuStatus(minitorWindow.TrendEditUpperLowerBoundMenuItemStatus);
            }
        }

        /// <summary>
        /// 自動移動ツールバーボタンの描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_for_autoMoveButton_Paint(object sender, PaintEventArgs e) {
            // Only the button recorded in targetToolBarButton is checked. When it is repainted
            // while no longer Selected, the pointer has left it, so the timer is stopped here even
            // if no MouseUp arrives on that button.
            if( targetToolBarButton == sender ) {   // 自身の位置に点灯している
                if( !((ToolStripButton)sender).Selected ) {  // カーソルが離れた
                    // 動作しているタイマーを止める
                    StopTimerToolBarButton();
                }
            }
        }

        /// <summary>
        /// グラフを上に移動の処理部分集約
        /// </summary>
        private void DoMoveUpGraph() {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            // The menu click and the toolbar mouse-down both use this one method, so both perform
            // the same move through TrendMoveUpGraphMenuItemStatus.
            if (minitorWindow != null) {
                CallMenuStatus(minitorWindow.TrendMoveUpGraphMenuItemStatus);
            }
        }

        /// <summary>
        /// グラフを上に移動 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_moveUpGraph_Click(object sender, EventArgs e) {
            DoMoveUpGraph();
        }

        /// <summary>
        /// グラフを上に移動 ツールバーボタン マウスダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripButton_moveUp_MouseDown(object sender, MouseEventArgs e) {
            // The move is performed once on mouse-down, and then StartTimerToolBarButton is given
            // the button. The timer is stopped by MouseUp or by the Paint handler above.
            DoMoveUpGraph();
            StartTimerToolBarButton( sender );
        }

        /// <summary>
        /// タイマー動作停止処理 ツールバーボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_moveUp_MouseUp(object sender, MouseEventArgs e) {
            // Releasing the mouse stops the timer started on mouse-down.
            StopTimerToolBarButton();
        }

        /// <summary>
        /// グラフを下に移動の処理部分集約
        /// </summary>
        private void DoMoveDownGraph() {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null) {
                // Downward moves use TrendMoveDownGraphMenuItemStatus, shared by the menu click
                // and the toolbar mouse-down.
                CallMenuStatus(minitorWindow.TrendMoveDownGraphMenuItemStatus);
            }
        }

        /// <summary>
        /// グラフを下に移動 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_moveDownGraph_Click(object sender, EventArgs e) {
            DoMoveDownGraph();
        }

        /// <summary>
        /// グラフを下に移動 ツールバーボタン クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// /// <remarks></remarks>
        private void toolStripButton_moveDown_MouseDown(object sender, MouseEventArgs e) {
            // Same press-and-hold sequence as moving up: one move now, then the toolbar timer for
            // this button.
            DoMoveDownGraph();
            StartTimerToolBarButton( sender );
        }

        /// <summary>
        /// グラフを下に移動 ツールバーボタン マウスアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// /// <remarks></remarks>
        private void toolStripButton_moveDown_MouseUp(object sender, MouseEventArgs e) {
            // MouseUp stops the timer for the down button.
            StopTimerToolBarButton();
        }

        /// <summary>
        /// グラフを左に移動の処理部分集約
        /// </summary>
        private void DoMoveLeftGraph() {
            //アクティブウィンドウを取得
            var minitorWindow = this.ActiveMdiChild as AbsMonitorWindow;

            if (minitorWindow != null) {
                // Leftward moves use TrendMoveLeftGraphMenuItemStatus for both the menu item and
                // the toolbar button.
                CallMenuStatus(minitorWindow.TrendMoveLeftGraphMenuItemStatus);
            }
        }

        /// <summary>
        /// グラフを左に移動 メニューのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripMenuItem_moveLeftGraph_Click(object sender, EventArgs e) {
            DoMoveLeftGraph();
        }

        /// <summary>
        /// グラフを左に移動 ツールバーボタン マウスダウン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripButton_moveLeft_MouseDown(object sender, MouseEventArgs e) {
            // One move on press, then the timer is started for the left button.
            DoMoveLeftGraph();
            StartTimerToolBarButton( sender );
        }

        /// <summary>
        /// グラフを左に移動 ツールバーボタン マウスアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void toolStripButton_moveLeft_MouseUp(object sender, MouseEventArgs e) {
            // Releasing the left button stops its timer.
            StopTimerToolBarButton();
        }

        #endregion
    }
}
