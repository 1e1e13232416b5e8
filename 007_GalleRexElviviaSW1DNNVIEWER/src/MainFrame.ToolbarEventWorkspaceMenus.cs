/*
 * Keeps the main frame's menus and toolbars in step with whether an MDI child is active, and
 * forwards event-window menu clicks to the active monitor window's MenuItemStatus objects. It also
 * runs an auto-repeat timer for the move and zoom toolbar buttons. The favorite (workspace) menu
 * handlers show limit messages, check the open windows before a favorite is saved and may cancel
 * the save, and load a favorite XML file. Loading closes the existing windows, restores the frame
 * and common MDI settings, and recreates each monitor window through a list of accessors. It then
 * reorders the windows by their saved z-order and finally writes back the previous logger unit
 * saved before the load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.FavoriteMenu;

namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
  /// <summary>
  /// <para>
  /// メインフレームクラスです。
  /// </para>
  /// </summary>

  public partial class MainFrame : BaseForm
  {
    #region run menu control methods

    /// <summary>
    /// <para>
    /// 引数のメニューを選択処理する。
    /// </para>
    /// </summary>
    /// <param name="menuStatus">
    /// 選択可能状態のメニュー</param>
    /// <param name="eventArgs"></param>
    private void CallMenuStatus(MenuItemStatus menuStatus, object eventArgs)
    {
      // A null status means the active window offers no handler for this item, so the click is
      // ignored instead of throwing.
      if( menuStatus != null)
      {
        menuStatus.Call(eventArgs);
      }
    }

    /// <summary>
    /// 引数のメニューを選択処理する。メニューに渡す引数はない。
    /// </summary>
    private void CallMenuStatus(MenuItemStatus menuStatus)
    {
      // Passes null as the payload, so the status object receives no argument.
      CallMenuStatus(menuStatus, null);
    }
    #endregion

    /// <summary>
    /// <para>
    /// メニューの状態をトップウィンドウの状態に初期化する
    /// </para>
    /// </summary>
    private void InitializeMenu()
    {
      // Every document-dependent item below follows this one flag, which only checks whether an
      // active MDI child exists, not its type.
      bool isDocumentExist = (ActiveMdiChild != null);

      this.toolStripMenuItem_graphViewTop.Visible = isDocumentExist;
      this.toolStripMenuItem_graphOperationTop.Visible = isDocumentExist;
      this.toolStripMenuItem_eventTop.Visible = isDocumentExist;

      // Only when the registry check returns true are navigation and the recent realtime items
      // disabled and the online and tool menus adjusted; otherwise those items keep their previous
      // state.
      if (Common.RegistryAccessor.IsExistsECBSCurrentVersion())
      {
        this.toolStripMenuItem_showNavigate.Enabled = false;
        this.toolStripMenuItem_recentRealtimeEventWindow.Enabled = false;
        this.toolStripMenuItem_recentRealtimeMonitorWindow.Enabled = false;

        SetMenuStatusOnlineTopForMELIPC();
        SetMenuStatusToolForMELIPC();
      }

      this.toolStripMenuItem_close.Enabled = isDocumentExist;
      this.toolStripMenuItem_saveAs.Enabled = isDocumentExist;
      this.toolStripMenuItem_print.Enabled = isDocumentExist;
      this.toolStripMenuItem_loggingDataName.Enabled = isDocumentExist;
      this.toolStripMenuItem_cursorLabel.Enabled = isDocumentExist;
      this.toolStripMenuItem_timeLabel.Enabled = isDocumentExist;
      this.toolStripMenuItem_multipleCursor.Enabled = isDocumentExist;
      this.toolStripMenuItem_graphHighlight.Enabled = isDocumentExist;
      this.toolStripMenuItem_graphLegends.Enabled = isDocumentExist;
      this.toolStripMenuItem_allChecked.Enabled = isDocumentExist;
      this.toolStripMenuItem_allUnchecked.Enabled = isDocumentExist;
      this.toolStripMenuItem_titleVertically.Enabled = isDocumentExist;
      this.toolStripMenuItem_titleHorizontally.Enabled = isDocumentExist;
      this.toolStripMenuItem_cascade.Enabled = isDocumentExist;
      this.toolStripMenuItem_closeAllWindows.Enabled = isDocumentExist;

      this.toolStripMenuItem_beginMonitor.Enabled = isDocumentExist;
      this.toolStripMenuItem_endMonitor.Enabled = isDocumentExist;
      this.toolStripMenuItem_pauseMonitor.Enabled = isDocumentExist;
      this.toolStripMenuItem_restartMonitor.Enabled = isDocumentExist;
      this.toolStripMenuItem_clearGraph.Enabled = isDocumentExist;
      this.toolStripMenuItem_setRealTimeMonitorInfo.Enabled = isDocumentExist;

      //・描画モードメニュー
      this.toolStripMenuItem_drawOpenGL.Checked = RegistryAccessor.GetDrawOpenGL();
      // The tooltip is assigned on every initialization, alongside the check state read from the
      // registry.
      this.toolStripMenuItem_drawOpenGL.ToolTipText = Properties.Resources.VIEWER_TOOLTIP_MENU_OPENGL;
      this.toolStripMenuItem_drawOpenGL.AutoToolTip = true;

      this.toolStripMenuItem_graphSetLanguage.Enabled = isDocumentExist;
      this.toolStripMenuItem_eventSetLanguage.Enabled = isDocumentExist;

      // These check marks are cleared whether or not a document exists, so after this call none of
      // the three monitor items appears checked.
      this.toolStripMenuItem_beginMonitor.Checked = false;
      this.toolStripMenuItem_endMonitor.Checked = false;
      this.toolStripMenuItem_pauseMonitor.Checked = false;
    }

    #region ToolBar

    /// <summary>
    /// <para>
    /// ツールバーの状態をウィンドウの状態に初期化する
    /// </para>
    /// </summary>
    private void InitializeToolbar()
    {
      // Same document test as InitializeMenu, so the toolbar and the menu agree on what counts as
      // an open document.
      bool isDocumentExist = (ActiveMdiChild != null);

      // The registry check only adds the online button setup; when it is false, nothing done by
      // that setup is reverted here.
      if (Common.RegistryAccessor.IsExistsECBSCurrentVersion())
      {
        SetButtonStatusOnlineTopForMELIPC();
      }

      // With no document, toggles are unchecked, file and monitor buttons are disabled, and every
      // item on the graph view, graph operation, event and window strips is disabled.
      if (!isDocumentExist)
      {
        toolStripButton_beginMonitor.Checked = false;
        toolStripButton_endMonitor.Checked = false;
        toolStripButton_pauseMonitor.Checked = false;
        toolStripButton_restartMonitor.Checked = false;
        toolStripButton_multipleCursor.Checked = false;
        toolStripButton_graphLegends.Checked = false;
        toolStripButton_cursorLabel.Checked = false;
        toolStripButton_filter.Checked = false;
        toolStripButton_saveCsv.Enabled = false;
        toolStripButton_saveImage.Enabled = false;
        toolStripButton_print.Enabled = false;
        toolStripButton_saveUnicodeTxtFile.Enabled = false;
        toolStripButton_beginMonitor.Enabled = false;
        toolStripButton_endMonitor.Enabled = false;
        toolStripButton_pauseMonitor.Enabled = false;
        toolStripButton_restartMonitor.Enabled = false;
        toolStripButton_clearGraph.Enabled = false;

        for (int i = 0; i < toolStrip_graphView.Items.Count; i++)
        {
          toolStrip_graphView.Items[i].Enabled = false;
        }

        for (int i = 0; i < toolStrip_graphOperation.Items.Count; i++)
        {
          toolStrip_graphOperation.Items[i].Enabled = false;
        }

        for (int i = 0; i < toolStrip_event.Items.Count; i++)
        {
          toolStrip_event.Items[i].Enabled = false;
        }

        // DataSource is cleared before Items.Clear because WinForms refuses direct edits to the
        // Items of a data-bound ComboBox. A combo that is already empty keeps its current Enabled
        // state.
        if (toolStripComboBox_changePlotFormat.ComboBox.Items.Count > 0)
        {
          toolStripComboBox_changePlotFormat.ComboBox.DataSource = null;
          toolStripComboBox_changePlotFormat.ComboBox.DisplayMember = null;
          toolStripComboBox_changePlotFormat.Items.Clear();
          toolStripComboBox_changePlotFormat.Enabled = false;
        }

        if (toolStripComboBox_moveQuantity.ComboBox.Items.Count > 0)
        {
          toolStripComboBox_moveQuantity.ComboBox.DataSource = null;
          toolStripComboBox_moveQuantity.ComboBox.DisplayMember = null;
          toolStripComboBox_moveQuantity.Items.Clear();
          toolStripComboBox_moveQuantity.Enabled = false;
        }

        foreach (ToolStripItem windowItem in toolStrip_window.Items)
        {
          windowItem.Enabled = false;
        }
      }
      else
      {
        // With a document open, only save image, print and the window strip are enabled here; save
        // CSV, the monitor buttons and the other strips are left unchanged.
        toolStripButton_saveImage.Enabled = true;
        toolStripButton_print.Enabled = true;

        foreach (ToolStripItem windowItem in toolStrip_window.Items)
        {
          windowItem.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Repeats the action of the held toolbar button; a null target means repetition has stopped,
    /// so any pending tick does nothing.
    /// </summary>
    private void timer_toolBarButton_Tick( object sender, EventArgs e )
    {
      if( targetToolBarButton == null )
      {
        return;
      }

      // The first tick arrives after the 400 ms start delay, and each tick then sets 30 ms. A
      // button held for one second acts once at 400 ms and then about (1000-400)/30 = 20 more
      // times.
      timer_toolBarButton.Interval = 30;
      // Buttons are matched by reference; any other target does nothing while the timer keeps
      // running.
      if( targetToolBarButton == toolStripButton_moveUp )
      {
        DoMoveUpGraph();
      }
      else if( targetToolBarButton == toolStripButton_moveDown )
      {
        DoMoveDownGraph();
      }
      else if( targetToolBarButton == toolStripButton_moveLeft )
      {
        DoMoveLeftGraph();
      }
      else if( targetToolBarButton == toolStripButton_moveRight )
      {
        DoMoveRightGraph();
      }
      else if( targetToolBarButton == toolStripButton_widen )
      {
        DoWidenGraph();
      }
      else if( targetToolBarButton == toolStripButton_narrow )
      {
        DoNarrowGraph();
      }
    }

    /// <summary>
    /// No action runs at once; the first move or zoom happens on the first tick, after the 400 ms
    /// delay.
    /// </summary>
    private void StartTimerToolBarButton( object obj )
    {
      targetToolBarButton = obj;
      timer_toolBarButton.Interval = 400;
      timer_toolBarButton.Enabled = true;
    }

    private void StopTimerToolBarButton()
    {
      // The target is cleared together with disabling the timer, so a tick already queued returns
      // early through the null guard.
      targetToolBarButton = null;
      timer_toolBarButton.Enabled = false;
    }


    #endregion

    #region 時系列グラフウィンドウ - イベント
    /// <summary>
    /// Refreshes the event menu just before it opens, but only for an AbsMonitorWindow child;
    /// otherwise the items keep their previous state.
    /// </summary>
    private void toolStripMenuItem_eventTop_DropDownOpening(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        // A minimized window is handled by the minimized-state helper, and the per-item sync below
        // is skipped.
        if (monitorWindow.WindowState == FormWindowState.Minimized)
        {
          changeMenuItemStatusEvent_MdiWindowMinimumed(monitorWindow);
          return;
        }
        //・イベントフィルタメニュー
        SetMenuStatus(this.toolStripMenuItem_filter, monitorWindow.EventFilterMenuItemStatus);
        //・ソートメニュー
        SetMenuStatus(this.toolStripMenuItem_columnSort, monitorWindow.EventSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_dateTimeSort, monitorWindow.EventDatetimeSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_eventNoSort, monitorWindow.EventNoSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_eventNameSort, monitorWindow.EventNameSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_statusSort, monitorWindow.EventStatusSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_commentSort, monitorWindow.EventCommentSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_dataSort, monitorWindow.EventDataSortMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_eventSetLanguage, monitorWindow.ViewSelectLanguageMenuItemStatus);
        // A disabled language item loses its dropdown entries. An enabled one gets an empty-text
        // entry on each opening, so it shows as a submenu.
        if (!this.toolStripMenuItem_eventSetLanguage.Enabled)
        {
          this.toolStripMenuItem_eventSetLanguage.DropDownItems.Clear();
        }
        else
        {
          this.toolStripMenuItem_eventSetLanguage.DropDownItems.Add(string.Empty);
        }
        SetMenuStatus(this.toolStripMenuItem_showPreviousEvent, monitorWindow.EventShowPreviousEventMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_showNextEvent, monitorWindow.EventShowNextEventMenuItemStatus);
        SetMenuStatus(this.toolStripMenuItem_eventProperty, monitorWindow.EventPropertyMenuItemStatus);
      }
    }

    /// <summary>
    /// Filter, previous, next and property handlers pass null, while the sort handlers pass the
    /// clicked item's Tag.
    /// </summary>
    private void toolStripMenuItem_filter_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventFilterMenuItemStatus, null);
      }
    }

    private void toolStripMenuItem_datetimeSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        // The sort handlers forward the Tag of the clicked ToolStripMenuItem, so the value stored
        // on the menu item reaches the window's status object.
        CallMenuStatus(monitorWindow.EventDatetimeSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }
    }

    private void toolStripMenuItem_eventNoSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventNoSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }

    }

    private void toolStripMenuItem_eventNameSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventNameSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }
    }

    private void toolStripMenuItem_statusSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventStatusSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }
    }

    private void toolStripMenuItem_commentSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventCommentSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }
    }

    private void toolStripMenuItem_dataSort_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventDataSortMenuItemStatus, (sender as ToolStripMenuItem).Tag);
      }
    }

    private void toolStripMenuItem_showPreviousEvent_Click(object sender, EventArgs e)
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if (monitorWindow != null)
      {
        CallMenuStatus(monitorWindow.EventShowPreviousEventMenuItemStatus, null);
      }
    }

    private void toolStripMenuItem_showNextEvent_Click( object sender, EventArgs e )
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if( monitorWindow != null )
      {
        CallMenuStatus( monitorWindow.EventShowNextEventMenuItemStatus, null );
      }
    }

    private void toolStripMenuItem_eventProperty_Click( object sender, EventArgs e )
    {
      AbsMonitorWindow monitorWindow = ActiveMdiChild as AbsMonitorWindow;
      if( monitorWindow != null )
      {
        CallMenuStatus( monitorWindow.EventPropertyMenuItemStatus, null );
      }
    }
    #endregion

    /// <summary>
    /// Holds the path of the loaded favorite. ClickFavoriteItem sets it before parsing, a failed
    /// load clears it to empty, and new favorites use it as their default path.
    /// </summary>
    public string FavoriteFilePath
    {
      get { return _FavoriteFilePath; }
      set { _FavoriteFilePath = value; }
    }

    /// <summary>
    /// The dialog is owned by the sender when it is a Control, otherwise by the main frame, and
    /// e.Limit is formatted into the message.
    /// </summary>
    private void toolStripMenuItem_workspace_OnFolderSizeOver(object sender, GalleRex.Elvivia.FavoriteMenu.CreateOverLimitEventArgs e)
    {
      Control parent = sender as Control;
      if (parent == null)
      {
        parent = this;
      }

      string message = string.Format(Favorite.Resources.MessageOverRegisterFolderSize, e.Limit.ToString());
      MessageBoxEx.Show(parent, message, Define.VIEWER_TITLE
        , MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void toolStripMenuItem_workspace_OnDepthOver(object sender, GalleRex.Elvivia.FavoriteMenu.CreateOverLimitEventArgs e)
    {
      Control parent = sender as Control;
      if (parent == null)
      {
        parent = this;
      }

      string message = string.Format(Favorite.Resources.MessageOverRegisterFolderDepth, e.Limit.ToString());
      MessageBoxEx.Show(parent, message, Define.VIEWER_TITLE
        , MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Unlike the folder-size and depth handlers, this one always uses the main frame as the dialog
    /// owner.
    /// </summary>
    private void toolStripMenuItem_workspace_OnTotalSizeOver(object sender, GalleRex.Elvivia.FavoriteMenu.CreateOverLimitEventArgs e)
    {
      string message = string.Format(Favorite.Resources.MessageOverRegisterSize, e.Limit.ToString());
      MessageBoxEx.Show(this, message, Define.VIEWER_TITLE
        , MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Runs before a favorite is created: it fills in the default path, then cancels if any monitor
    /// window disallows recovery or shows a time-interval plot.
    /// </summary>
    private void toolStripMenuItem_workspace_PrevCreateNewFavoriteItem(object sender, CreateNewFavoriteItemEventArgs e)
    {
      // A null or empty path leaves e.Path as the caller supplied it.
      if (!string.IsNullOrEmpty(FavoriteFilePath))
      {
        //　コンテキストメニューのソースに紐づいているため、プロパティからパスを取得出来なかった場合変更出来ない
        e.Path = FavoriteFilePath;
      }

      //・ウィンドウ回復設定確認
      bool isNotAllowRecoveryWindow = false;
      string errorMonitorName = string.Empty;
      try
      {
        //・リソース復元の可否の設定状態確認
        for (int i = 0; i < base.MdiChildren.Length; i++)
        {
#pragma warning disable IDE0019
          // The scan stops at the first window whose IsAllowRecovery is false, and its title is
          // recorded for the message.
          AbsMonitorWindow targetWindow = base.MdiChildren[i] as AbsMonitorWindow;
#pragma warning restore IDE0019
          if (targetWindow != null)
          {
            if(targetWindow.IsAllowRecovery.Equals(false))
            {
              isNotAllowRecoveryWindow = true;
              errorMonitorName = targetWindow.Text;
              break;
            }
          }
        }
        // The time-interval check runs only when every monitor window allows recovery.
        if(isNotAllowRecoveryWindow.Equals(false))
        {
          string recoverAllowNowTimeInterval = string.Empty;
          //・時間軸にて保存可能かどうか
          for (int i = 0; i < base.MdiChildren.Length; i++)
          {
#pragma warning disable IDE0019
            AbsMonitorWindow targetWindow = base.MdiChildren[i] as AbsMonitorWindow;
#pragma warning restore IDE0019
            // Titles are accumulated, each with a newline and the paragraph mark before it. Two
            // windows A and B give "\n" + mark + "A" + "\n" + mark + "B".
            if (targetWindow != null && targetWindow.ViewTimeIntervalPlotMenuItemStatus.Checked)
            {
              //　時間間隔を保存不可のためにウィンドウタイトルを控えておく
              recoverAllowNowTimeInterval = recoverAllowNowTimeInterval + "\n"
                + Resources.VIEWER_PARAGRAPH_MARK + targetWindow.Text;
            }
          }
          if (!string.IsNullOrEmpty(recoverAllowNowTimeInterval))
          {
            //　時間間隔のままでは、保存出来ないリソースがあるため、
            //　処理を止める
            string message = string.Format(Resources.VIEWER_MSG_COULD_NOT_SAVE_FAVORITE_TIME_INTERVAL, recoverAllowNowTimeInterval);
            MessageBoxEx.Show(this, message, Define.VIEWER_TITLE
              , MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Cancels and returns at once, so the recovery message below is not shown as well.
            e.IsCancel = true;
            return;
          }
        }
      }
      catch
      {
      }

      // The catch above swallows exceptions from the scans. A failure before any non-recoverable
      // window is found leaves this flag false, and creation goes ahead.
      if (isNotAllowRecoveryWindow)
      {
        e.IsCancel = true;
        string message = string.Format(Resources.VIEWER_MESSAGE_FAVORITE_NOT_ALLOW_RECOVERY, errorMonitorName);
        MessageBoxEx.Show(this, message, Define.VIEWER_TITLE
          , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
    }

    /// <summary>
    /// True only while ClickFavoriteItem runs, from before the close prompt until its finally block
    /// or an early return.
    /// </summary>
    public bool IsFavoriteLoading()
    {
      return this.isFavoriteLoading;
    }

    /// <summary>
    /// Loads the favorite file at e.Path and rebuilds the workspace from it.
    /// </summary>
    private void toolStripMenuItem_workspace_ClickFavoriteItem(object sender, ClickFavoriteItemEventArgs e)
    {
      // Set before the prompt; it is reset on cancel, on a missing monitors node, and in finally.
      isFavoriteLoading = true;

      if (base.MdiChildren.Length > 0)
      {
        //すべてのウィンドウを閉じる
        DialogResult res = MessageBoxEx.Show(this, Resources.VIEWER_MSG_ALL_WINDOW_CLOSE, Define.VIEWER_TITLE
          , MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        // Any result other than Yes cancels, including closing the dialog, and Button2 (No) is the
        // default.
        if (res.Equals(DialogResult.Yes).Equals(false))
        {          
          //キャンセル
          isFavoriteLoading = false;
          return;
        }
        // The windows are closed from a copy of the MdiChildren array rather than from the live
        // collection.
        List<Form> targetWindows = new List<Form>(base.MdiChildren);
        for (int i = 0; i < targetWindows.Count; i++)
        {
          targetWindows[i].Close();
        }
      }

      // Set before parsing; the generic catch resets it to empty if the file cannot be loaded.
      this.FavoriteFilePath = e.Path;

      // The unit captured here is written back in finally, so window recovery cannot change the
      // previous unit held by the program and the registry.
      LoggerUnitInfo previousUnit = Program.ThisApplication.previousUnit;
      try
      {
        //動作予定は、モーダル(変更不可)。カーソル状態でマウスを動作することを予定してないため、カーソルを変更しておく
        Application.UseWaitCursor = true;

        XmlDocument doc = null;
        XmlNode mainframeNode = null;

        // Accessors are tried in array order, and the first whose IsMath returns true handles the
        // element, so the order matters when two could match.
        AbsFavoriteAccessor[] accessors = new AbsFavoriteAccessor[]{
          new Event.Hisotrical.CsvFavoriteAccessor()
          , new Event.Hisotrical.CsvFavoriteAccessorVersFuture()
          , new Event.Hisotrical.BinaryFavoriteAccessor()
          , new Event.Hisotrical.BinaryFavoriteAccessorVersFuture()
          , new Event.RealTime.FavoriteAccessor()
          , new Event.RealTime.FavoriteAccessorVersFuture()
          , new Trend.Historical.CsvFavoriteAccessor()
          , new Trend.Historical.BinaryFavoriteAccessor()
          , new Trend.RealTimeEC.FavoriteAccessor()
          , new Trend.RealTime.FavoriteAccessor()
          ,new Trend.Historical.TsvFavoriteAccessor()
          ,new Trend.RealTimeMonitor.FavoriteAccessor()
          ,new Event.Hisotrical.TsvFavoriteAccessor()
        };

        doc = new XmlDocument();
        // With a null XmlResolver, the document does not fetch external DTDs or entities while
        // loading.
        doc.XmlResolver = null;
        doc.Load(e.Path);

        // The mainframe and mdicommon sections are optional and are restored before any monitor
        // window.
        XmlNode mainframeElement = doc.SelectSingleNode("/favorite/mainframe");
        if (mainframeElement != null)
        {
          RecoverMainFrame(mainframeElement);
        }
        XmlNode mdicommonElement = doc.SelectSingleNode("/favorite/mdicommon");
        if (mdicommonElement != null)
        {
          RecoverMdiCommon(mdicommonElement);
        }

        mainframeNode = doc.SelectSingleNode(@"/favorite/monitors");

        // Without a monitors node, loading ends after those sections; the return is inside try, so
        // finally still runs.
        if (mainframeNode == null) { isFavoriteLoading = false; return; }

        // Direct monitor children are collected first, then those under ExtendMonitors, and
        // windows are recovered in that order.
        List<XmlNode> monitorElements = new List<XmlNode>();
        foreach (XmlNode node in mainframeNode.ChildNodes)
        {
          if (node.Name.Equals("monitor"))
          {
            monitorElements.Add(node);
          }
        }
        XmlNode tabControlMonitorsNode = mainframeNode.SelectSingleNode(@"ExtendMonitors");
        if (tabControlMonitorsNode != null)
        {
          foreach (XmlNode node in tabControlMonitorsNode.ChildNodes)
          {
            if (node.Name.Equals("monitor"))
            {
              monitorElements.Add(node);
            }
          }
        }
        // 重ね表示順序記録用
        SortedList<int, Form> zOrderingMap = new SortedList<int, Form>();
        // Set when the ECBS check rejects an element and never reset, so later elements that yield
        // no window no longer trigger the error stop.
        bool isOnlineMonitor = false;

        for (int i = 0; i < monitorElements.Count; i++)
        {
          XmlNode monitorElement = monitorElements[i];

          Common.Forms.AbsMonitorWindow item = null;
          // Always true, because the list holds only elements named monitor.
          if (monitorElement.Name.Equals("monitor"))
          {
            bool designated = false;
            //・復元ウィンドウ検索と呼び出し
            foreach (AbsFavoriteAccessor accessor in accessors)
            {
              if (accessor.IsMath(monitorElement))
              {
                designated = true;
                // When the .NET version check fails, item stays null and designated is true, so
                // the outer loop stops and no later windows are restored.
                if (accessor.CheckDotNetFrameworkVersion4(monitorElement) == false)
                {
                  Common.MessageUtil.ShowInformationMessage(Program.ThisApplication,
                    Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RECOVER_WINDOW);
                  break;
                }
                // An element rejected by ECBS is skipped and the outer loop moves on to the next
                // element.
                if (RegistryAccessor.IsExistsECBSCurrentVersion()
                  && accessor.CheckRecoverWindowECBS(monitorElement) == false)
                {
                  isOnlineMonitor = true;
                  break;
                }
                bool currentWindow = false;
                item = accessor.RecoverWindow(this, monitorElement, out currentWindow);

                // お気に入り情報回復処理フラグ更新
                if (bAccessRestricFlg == true)
                {
                  // Cleared after the first recovery attempt, whether or not it produced a window.
                  bAccessRestricFlg = false;
                }

                // A null from RecoverWindow or from Show leaves item null, and the check after the
                // accessor loop then ends restoration.
                if (item == null)
                {
                  break;
                }

                item = AbsMonitorWindow.Show(item, this);
                if (item == null)
                {
                  break;
                }
                // Pumps pending window messages so the newly shown window is processed before the
                // next element.
                System.Windows.Forms.Application.DoEvents();

                XmlAttribute zorderAtt = monitorElement.Attributes["zorder"];
                if (zorderAtt != null)
                {
                  // A non-numeric value makes Convert throw, and a duplicate zorder makes
                  // SortedList.Add throw. Either goes to the generic catch, while windows already
                  // shown stay open.
                  int zOrder = Convert.ToInt32(zorderAtt.Value);
                  zOrderingMap.Add(zOrder, item);
                }

                // The element's file locations are added to the recent-folder list.
                LocationOfFile[] locations = accessor.GetLocation(monitorElement);
                mainframeController.AddRecentFolder(locations);
                break;
              }
            }


            // If an accessor matched but produced no window, restoration stops without another
            // message. If none matched, a generic error is shown and restoration stops.
            if (item == null && !isOnlineMonitor)
            {
              if (designated == true)
              {
                break;
              }
              MessageUtil.ShowInformationMessage(this, Resources.VIEWER_RECENT_WINDOW_OPEN_ERROR);
              break;
            }
          }
        }

        // A single message covers every ECBS-rejected window.
        if (isOnlineMonitor == true)
        {
          Common.MessageUtil.ShowInformationMessage(Program.ThisApplication,
            Properties.Resources.VIEWER_MSG_ECBS_CANNOT_RECOVER_ONLINE_WINDOW);
        }

        // お気に入りの保存時の重ね表示順序に従って、最後に表示されるべきウィンドウを最前面に表示する
        for (int i = zOrderingMap.Values.Count - 2; i >= 0; i--)
        {
          // The map is sorted by ascending zorder, and the loop brings items forward from the
          // second-to-last down to index 0. With zorders 0, 1, 2 it raises W1 and then W0, so W0
          // ends on top; W2 is not touched. With fewer than two entries the loop does nothing.
          zOrderingMap.Values[i].BringToFront();
        }
      }
      catch (OutOfMemoryException)
      {
        // Out of memory gets its own message, and FavoriteFilePath keeps the new path.
        string message = Resources.VIEWER_MSG_NOT_ENOUGHT_MEMORY;
        MessageUtil.ShowInformationMessage(this, message);
      }
      catch (Exception)
      {
        // Any other failure reports the file as broken and clears FavoriteFilePath.
        MessageBoxEx.Show(this, string.Format(Resources.VIEWER_MSG_FILE_IS_BROKEN, e.Path), Define.VIEWER_TITLE
          , MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.FavoriteFilePath = string.Empty;
      }
      finally
      {
        isFavoriteLoading = false;
        // A non-null previous unit is written back to the program and the registry; a null one
        // deletes the registry entry.
        if (previousUnit != null)
        {
          Program.ThisApplication.PreviousUnit = previousUnit;
          Common.ConnectDataUtil.SetRegPreviousUnit(previousUnit);
          RegistryAccessor.SetConnectCommonDataPreviousUnit(previousUnit.ConnectCommonData);
        }
        else
        {
          RegistryAccessor.DeletePreviousUnit();
          Program.ThisApplication.PreviousUnit = null;
        }

        // Switches off the wait cursor set at the start and resets the frame cursor.
        System.Windows.Forms.Application.UseWaitCursor = false;
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
    }
  }
}
