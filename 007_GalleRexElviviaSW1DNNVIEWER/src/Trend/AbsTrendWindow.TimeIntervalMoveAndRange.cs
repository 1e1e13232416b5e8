/*
 * Handles the menu commands of the time-interval trend view: scrolling the shown time window by a
 * chosen step, changing the view span and the font size, bulk-editing upper and lower limits,
 * printing, and a key-release flag. Scrolling and span changes edit each plot's
 * GraphPlotInfoManagerForTimeInterval (MoveSpan, MinDispDateTime, MaxDispDateTime and cursor
 * times), then refresh the scroll bar, menus and graph in that order. The step handlers store the
 * step in the shared field moveQuantity, and the two move handlers read it on every press. Span
 * changes first step viewRateListForTimeInterval, then re-centre and clamp the window of the
 * longest plot file, and shift every other file by the same amount. Limits are edited on copies of
 * the group settings and are written back only when the bulk-edit dialog raises its reflect event.
 */
using BaseExtensions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.TimeInterval;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
  public partial class AbsTrendWindow : AbsMonitorWindow
  {
    #region 時間間隔指定表示用メニュー機能
    /// <summary>
    /// Acts on the grid's current row: MoveSpan shrinks by the step and the window moves later in
    /// time by the same amount. Example: MoveSpan 3 s with a 5 s step gives a 3 s shift and
    /// MoveSpan 0; MoveSpan 10 s with a 5 s step gives MoveSpan 5 s and a 5 s shift.
    /// </summary>
    protected virtual void TrendMoveLeftGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e) {
      int row = this.c1FlexGrid_loggingListForTimeInterval.Row;
      GraphPlotInfoManagerForTimeInterval plotInfo = GetGraphPlotInfoManagerForTimeInterval(row);
      
      // 指定された移動量分スクロール露出範囲を表示位置の左側へ移動（移動量はスクロールの終端で止める）
      long actualQuantityTicks = moveQuantity.Ticks;
      // The step is cut to what is left of MoveSpan, so MoveSpan never goes negative; once it is
      // zero, further presses shift nothing.
      if ((plotInfo.MoveSpan.Ticks - actualQuantityTicks) < 0) {
        actualQuantityTicks = plotInfo.MoveSpan.Ticks;
        plotInfo.MoveSpan = new TimeSpan(0);
      } else {
        plotInfo.MoveSpan = new TimeSpan(plotInfo.MoveSpan.Ticks - actualQuantityTicks);      
      }

      // The window moves by the clamped amount rather than the requested step, so the shift always
      // equals the drop in MoveSpan.
      plotInfo.MinDispDateTime = plotInfo.MinDispDateTime.AddTicks(actualQuantityTicks);
      // Max is rebuilt from the new Min plus the current view span, so the window width equals the
      // span held by viewRateListForTimeInterval whatever its width was before.
      plotInfo.MaxDispDateTime = plotInfo.MinDispDateTime.AddTicks(this.viewRateListForTimeInterval.CurrentViewSpan.Ticks);
      
      // Both cursor times move by the same ticks as the window, so the cursors keep their place
      // relative to the shown range.
      plotInfo.CursorPositionTime = plotInfo.CursorPositionTime.AddTicks(actualQuantityTicks);
      plotInfo.MultiCursorPositionTime = plotInfo.MultiCursorPositionTime.AddTicks(actualQuantityTicks);

      // Cursor readouts are recomputed for both flag values once the cursor times have changed.
      UpdateCursorValue(false);
      UpdateCursorValue(true);

      // The scroll bar range is set before the thumb is placed, so the thumb position is worked
      // out against the new range; menus and the graph are refreshed after that.
      SetScrollBarInfo();
      AdjustScrollBarThumbPosition();
      UpdateMenuItems();
      //Graphの再描画
      UpdateDisplayForTimeInterval();

      UpperLowerTextBoxVisibleChange(false, true);
    }

    /// <summary>
    /// Mirror of the left move: MoveSpan grows and the window moves earlier. The upper limit is the
    /// total span of the longest plot file other than this row's own file, read from graphInfoMap,
    /// so that file name must be a key there.
    /// </summary>
    protected virtual void TrendMoveRightGraphMenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e) {      
      int row = this.c1FlexGrid_loggingListForTimeInterval.Row;
      GraphPlotInfoManagerForTimeInterval plotInfo = GetGraphPlotInfoManagerForTimeInterval(row);

      // 指定された移動量分スクロール露出範囲を表示位置の右側へ移動（最長のプロットファイルの全期間を限界とする）
      TimeSpan oldMoveSpan = plotInfo.MoveSpan;
      string fileName = GetFileName(row);
      long actualQuantityTicks = moveQuantity.Ticks;
      string longestSpanFileName = GetLongestSpanFileNameWithOutTargetFile(fileName);
      GraphPlotInfoManagerForTimeInterval graphPlotInfoManager = this.graphInfoMap[longestSpanFileName].PlotInfoForTI;
      // Example: MoveSpan 8 s, step 5 s, limit 10 s gives MoveSpan 10 s and an actual shift of 2 s
      // (new minus old MoveSpan). Below the limit the full step is added.
      if ((plotInfo.MoveSpan.Add(this.moveQuantity)) > graphPlotInfoManager.GetTotalSpan()) {
        plotInfo.MoveSpan = graphPlotInfoManager.GetTotalSpan();
        actualQuantityTicks = (plotInfo.MoveSpan - oldMoveSpan).Ticks;
      } else {
        plotInfo.MoveSpan = new TimeSpan(plotInfo.MoveSpan.Ticks + actualQuantityTicks);
      }

      // Negative ticks: the window and both cursors move earlier in time by the actual amount.
      plotInfo.MinDispDateTime = plotInfo.MinDispDateTime.AddTicks(-actualQuantityTicks);
      plotInfo.MaxDispDateTime = plotInfo.MinDispDateTime.AddTicks(this.viewRateListForTimeInterval.CurrentViewSpan.Ticks);

      plotInfo.CursorPositionTime = plotInfo.CursorPositionTime.AddTicks(-actualQuantityTicks);
      plotInfo.MultiCursorPositionTime = plotInfo.MultiCursorPositionTime.AddTicks(-actualQuantityTicks);

      UpdateCursorValue(false);
      UpdateCursorValue(true);

      SetScrollBarInfo();
      AdjustScrollBarThumbPosition();
      UpdateMenuItems();
      //Graphの再描画
      UpdateDisplayForTimeInterval();

      UpperLowerTextBoxVisibleChange(false, true);
    }
    /// <summary>
    /// Makes the step menu a single choice: all 24 step items are unchecked, only the chosen one is
    /// checked, and its SelectedIndex is copied to TrendMoveQuantityMenuItemStatus. Callers assign
    /// moveQuantity after this returns, so ChangeMenuItemStatus runs while the previous step is
    /// still stored.
    /// </summary>
    private void UpdateMoveQuantityMenuItem(MenuItemStatus menuItemStatus){

      this.Trend_1ms_MenuItemStatus.Checked = false;
      this.Trend_2ms_MenuItemStatus.Checked = false;
      this.Trend_5ms_MenuItemStatus.Checked = false;
      this.Trend_10ms_MenuItemStatus.Checked = false;
      this.Trend_20ms_MenuItemStatus.Checked = false;
      this.Trend_50ms_MenuItemStatus.Checked = false;
      this.Trend_100ms_MenuItemStatus.Checked = false;
      this.Trend_200ms_MenuItemStatus.Checked = false;
      this.Trend_500ms_MenuItemStatus.Checked = false;
      this.Trend_1s_MenuItemStatus.Checked = false;
      this.Trend_2s_MenuItemStatus.Checked = false;
      this.Trend_5s_MenuItemStatus.Checked = false;
      this.Trend_10s_MenuItemStatus.Checked = false;
      this.Trend_30s_MenuItemStatus.Checked = false;
      this.Trend_1m_MenuItemStatus.Checked = false;
      this.Trend_2m_MenuItemStatus.Checked = false;
      this.Trend_5m_MenuItemStatus.Checked = false;
      this.Trend_10m_MenuItemStatus.Checked = false;
      this.Trend_30m_MenuItemStatus.Checked = false;
      this.Trend_1h_MenuItemStatus.Checked = false;
      this.Trend_2h_MenuItemStatus.Checked = false;
      this.Trend_4h_MenuItemStatus.Checked = false;
      this.Trend_8h_MenuItemStatus.Checked = false;
      this.Trend_12h_MenuItemStatus.Checked = false;
      menuItemStatus.Checked = true;
      this.TrendMoveQuantityMenuItemStatus.SelectedIndex = menuItemStatus.SelectedIndex;
      ChangeMenuItemStatus();

      UpperLowerTextBoxVisibleChange(false, true);
    }

    /// <summary>
    /// Each step handler needs sender to be the chosen MenuItemStatus. It updates the checked state
    /// and then stores its step, here 1 ms. The constructor arguments are days, hours, minutes,
    /// seconds and milliseconds.
    /// </summary>
    protected virtual void Trend_1ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 1);
    }

    protected virtual void Trend_2ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 2);
    }

    protected virtual void Trend_5ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 5);
    }

    protected virtual void Trend_10ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 10);
    }

    protected virtual void Trend_20ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 20);
    }

    protected virtual void Trend_50ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 50);
    }

    protected virtual void Trend_100ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 100);
    }

    protected virtual void Trend_200ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 200);
    }

    protected virtual void Trend_500ms_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 0, 500);
    }

    /// <summary>
    /// From here on the steps are whole seconds, then minutes (from 1m) and hours (from 1h), all
    /// built with the same five-argument constructor.
    /// </summary>
    protected virtual void Trend_1s_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 1, 0);
    }

    protected virtual void Trend_2s_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 2, 0);
    }

    protected virtual void Trend_5s_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 5, 0);
    }

    protected virtual void Trend_10s_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 10, 0);
    }

    protected virtual void Trend_30s_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 0, 30, 0);
    }

    protected virtual void Trend_1m_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 1, 0, 0);
    }

    protected virtual void Trend_2m_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 2, 0, 0);
    }

    protected virtual void Trend_5m_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 5, 0, 0);
    }

    protected virtual void Trend_10m_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 10, 0, 0);
    }

    protected virtual void Trend_30m_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 0, 30, 0, 0);
    }

    protected virtual void Trend_1h_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 1, 0, 0, 0);
    }

    protected virtual void Trend_2h_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 2, 0, 0, 0);
    }

    protected virtual void Trend_4h_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 4, 0, 0, 0);
    }

    protected virtual void Trend_8h_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 8, 0, 0, 0);
    }

    protected virtual void Trend_12h_MenuItemStatus_OnCallMenuItem(object sender, CallMenuItemEventArgs e){
      UpdateMoveQuantityMenuItem((MenuItemStatus)sender);
      this.moveQuantity = new TimeSpan(0, 12, 0, 0, 0);
    }

    protected virtual void TrendChangeTimeRangeExpansionMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
      ChangeTimeRangeForTimeInterval(true);
    }

    protected virtual void TrendChangeTimeRangeReductionMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
      ChangeTimeRangeForTimeInterval(false);
    }

    /// <summary>
    /// Expansion() and Reduction() step the view span list and return false when no further step
    /// exists; in that case nothing changes. Otherwise the list's new CurrentViewSpan is applied.
    /// </summary>
    protected virtual void ChangeTimeRangeForTimeInterval(bool isExpansion) {
      if (isExpansion) {
        // 表示範囲拡大が可能か

        bool expansion = this.viewRateListForTimeInterval.Expansion();
        if (expansion == false) {
          return;
        }
        this.UpdateViewRateForTimeInterval(this.viewRateListForTimeInterval.CurrentViewSpan);
      } else {
        // 表示範囲縮小が可能か

        bool reduction = this.viewRateListForTimeInterval.Reduction();
        if (reduction == false) {
          return;
        }
        this.UpdateViewRateForTimeInterval(this.viewRateListForTimeInterval.CurrentViewSpan);
      }
    }
    /// <summary>
    /// 変更後の表示期間へ表示時間範囲を更新します
    /// </summary>
    /// <param name="nextViewSpan">変更後の表示期間</param>
    private void UpdateViewRateForTimeInterval(TimeSpan nextViewSpan) {
      // 一番表示期間の長いプロットファイルの最小表示時刻を保持
      string fileName = GetLongestSpanFileName();
      // The longest plot file is the reference. Its window is re-centred and clamped, and the
      // shift of its Min is then applied to every other file. oldMinDispDateTime is kept to
      // measure that shift.
      GraphPlotInfoManagerForTimeInterval plotInfo = this.graphInfoMap[fileName].PlotInfoForTI;
      DateTime oldMinDispDateTime = plotInfo.MinDispDateTime;

      // 中間点を算出する
      DateTime centerDateTime;
      // How the centre is chosen. If the window runs past the end of the data: when the window
      // start is at or before the scroll range minimum, the centre of the whole scroll range is
      // used; otherwise the centre of one view span that ends at the data end is used. If the
      // window does not run past the end, the centre of the current window is used.
      if (plotInfo.GraphPlotInfoArray.MaxDateTime < plotInfo.MaxDispDateTime) {

        // プロットファイルの時刻範囲を超えて表示しようとしている場合

        if (plotInfo.GetMinDateTimeWithMoveSpan() >= plotInfo.MinDispDateTime) {

          // 既にスクロール露出範囲を表示済みの場合、スクロール露出範囲全体の中間点を算出

          TimeSpan movableSpan = plotInfo.GetTotalSpan();
          // Example: scroll range minimum 10:00:00 and total span 60 s give a centre of 10:00:30.
          centerDateTime = plotInfo.GetMinDateTimeWithMoveSpan().AddTicks(movableSpan.Ticks / 2);
        } else {

          // スクロール露出範囲を表示していない場合、グラフ表示範囲終端前の表示期間の中間点を算出
          centerDateTime = plotInfo.GraphPlotInfoArray.MaxDateTime.AddTicks(-this.viewRateListForTimeInterval.CurrentViewSpan.Ticks / 2);
        }

      } else {

        // 表示済みの表示時刻範囲の中間点を算出
        TimeSpan oldDispViewSpan = plotInfo.MaxDispDateTime - plotInfo.MinDispDateTime;
        // Example: window 10:00:00–10:00:10 gives a centre of 10:00:05.
        centerDateTime = plotInfo.MinDispDateTime.AddTicks(oldDispViewSpan.Ticks / 2);
      }

      // 変更後の表示時間範囲を算出（表示時刻範囲を超過する場合は超過しないように調整）

      // 変更後の最小表示時刻
      DateTime nextMinDispDateTime = centerDateTime.AddTicks(-nextViewSpan.Ticks / 2);

      // 変更後の最大表示時刻
      DateTime nextMaxDispDateTime = centerDateTime.AddTicks(nextViewSpan.Ticks / 2);
      // Example: a 20 s span around 10:00:05 gives 09:59:55–10:00:15. If the scroll range minimum
      // is 10:00:00, the window becomes 10:00:00–10:00:20. A span longer than the total span is
      // also anchored at the left. This test is checked first, so the left anchor wins when both
      // ends overflow.
      if ((nextMinDispDateTime < plotInfo.GetMinDateTimeWithMoveSpan()) || (plotInfo.GetTotalSpan() < nextViewSpan)) {

        // 変更後の最小表示時刻がスクロール露出範囲の最小表示時刻を下回るか、
        // 変更後の表示期間がスクロール露出範囲全体を超える場合

        nextMinDispDateTime = plotInfo.GetMinDateTimeWithMoveSpan();
        nextMaxDispDateTime = nextMinDispDateTime.Add(nextViewSpan);
      } else if (nextMaxDispDateTime > plotInfo.GraphPlotInfoArray.MaxDateTime) {

        // 変更後の最大表示時刻がプロットファイルの最大表示時刻を超過する場合
        nextMaxDispDateTime = plotInfo.GraphPlotInfoArray.MaxDateTime;
        // The window is anchored at the data end: Max is the last data time and Min lies one new
        // span before it.
        nextMinDispDateTime = nextMaxDispDateTime.Add(-nextViewSpan);
      }

      // 一番表示期間の長いプロットファイルに表示時刻を適用
      plotInfo.MinDispDateTime = nextMinDispDateTime;
      plotInfo.MaxDispDateTime = nextMaxDispDateTime;

      // 他のプロットファイルの表示位置をずらすため、一番長いプロットファイルの変化幅を算出
      TimeSpan transitionSpan = nextMinDispDateTime - oldMinDispDateTime;
      foreach (KeyValuePair<string, GraphInfo> keyValuePair in this.graphInfoMap) {
        string plotFileName = keyValuePair.Key;
        if (plotFileName != fileName) {

          // 一番長いプロットファイルではないプロットファイルの表示時刻を更新
          GraphPlotInfoManagerForTimeInterval plotInfoForTI = keyValuePair.Value.PlotInfoForTI;
          plotInfoForTI.MinDispDateTime = plotInfoForTI.MinDispDateTime.Add(transitionSpan);
          plotInfoForTI.MaxDispDateTime = plotInfoForTI.MinDispDateTime.Add(nextViewSpan);
        }
      }

      // After the refresh, the expand and reduce items are enabled only while the list can still
      // step in that direction.
      SetScrollBarInfo();
      AdjustScrollBarThumbPosition();
      UpdateGraphAreaForTimeInterval();

      this.TrendChangeTimeRangeExpansionMenuItemStatus.Enable = this.viewRateListForTimeInterval.CanExpansion();
      this.TrendChangeTimeRangeReductionMenuItemStatus.Enable = this.viewRateListForTimeInterval.CanReduction();
      ChangeMenuItemStatus();
    }

    protected virtual void TrendFontSizeExpansionMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
      ChangeFontSizeForTimeInterval(true);
    }

    protected virtual void TrendFontSizeReductionMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
      ChangeFontSizeForTimeInterval(false);
    }

    /// <summary>
    /// Same pattern as the span change, but on fontSizeList. A false return means no step is
    /// possible, and nothing is updated.
    /// </summary>
    public void ChangeFontSizeForTimeInterval(bool isExpansion) {

      if (isExpansion) {
        // 文字サイズ拡大が可能か

        bool expansion = this.fontSizeList.Expansion();
        if (expansion == false) {
          return;
        }
        this.UpdateFontSizeForTimeInterval(this.fontSizeList.CurrentLevel);
      } else {
        // 文字サイズ縮小が可能か

        bool reduction = this.fontSizeList.Reduction();
        if (reduction == false) {
          return;
        }
        this.UpdateFontSizeForTimeInterval(this.fontSizeList.CurrentLevel);
      }
    }
    /// <summary>
    /// Stores the level in every graph's user setting and rebuilds the grid font at
    /// fontSizeList.CurrentFontSize with the same family and style. The size comes from the list,
    /// not from the parameter, so the two match only when the caller passes the list's current
    /// level, as ChangeFontSizeForTimeInterval does.
    /// </summary>
    public void UpdateFontSizeForTimeInterval(int fontSizeLevel) {
      foreach (GraphInfo graphInfo in this.graphInfoMap.Values) {
        graphInfo.Setting.UserSetting.FontSizeLevel = fontSizeLevel;
      }
      Font oldFont = this.c1FlexGrid_loggingListForTimeInterval.Font;
      Font newFont = new Font(oldFont.FontFamily, fontSizeList.CurrentFontSize, oldFont.Style);
      this.c1FlexGrid_loggingListForTimeInterval.Font = newFont;
      TrendFontSizeExpansionMenuItemStatus.Enable = fontSizeList.CanExpansion();
      TrendFontSizeReductionMenuItemStatus.Enable = fontSizeList.CanReduction();
      ChangeMenuItemStatus();
    }


    /// <summary>
    /// メニューの「上下限値一括設定」を選択したら、
    /// 上下限値一括設定画面を表示します。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント配布情報</param>
    protected virtual void TrendBulkEditUpperLowerBoundMenuItemStatus_OnCallMenuItemForTI(object sender, CallMenuItemEventArgs e) {
      ShowUpperLowerBoundSettingFormForTimeInterval();
    }

    /// <summary>
    /// メニューの「上下限値一括設定」を選択したら、
    /// 上下限値一括設定画面を表示します。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント配布情報</param>
    private void OnBulkEditUpperLowerBoundForTI(object sender, EventArgs e) {
      ShowUpperLowerBoundSettingFormForTimeInterval();
    }

    /// <summary>
    /// 上下限値一括設定画面を表示します。
    /// </summary>
    private void ShowUpperLowerBoundSettingFormForTimeInterval() {
      // With no entries, a one-entry map is built from groupSetting and graphPlotInfoManager,
      // keyed by GetKeyFileName, so the dialog always gets at least one group. The field keeps
      // this map after the dialog closes.
      if (graphInfoMap == null || this.graphInfoMap.Count <= 0) {
        graphInfoMap = new Dictionary<string, GraphInfo>();
        var config = groupSetting.Config;
        GraphInfo graphInfo = new GraphInfo();
        graphInfo.Setting = this.groupSetting;
        graphInfo.PlotInfo = this.graphPlotInfoManager;
        graphInfoMap.Add(GetKeyFileName(this.groupSetting), graphInfo);
      }

      // 現在表示されている設定を引き継ぐ
      Dictionary<string, GroupSetting> groupSettingMap = new Dictionary<string, GroupSetting>();
      // Each setting is cloned through the factory and Copy, so edits in the dialog do not reach
      // the live settings until the reflect event writes them back.
      foreach (KeyValuePair<string, GraphInfo> keyValuePairInDic in this.graphInfoMap) {
        GroupSetting source = keyValuePairInDic.Value.Setting;
        GroupSetting copyTarget = GroupSettingFactory.CreateInstance(source.AllSignals);
        copyTarget.Copy(keyValuePairInDic.Value.Setting);
        groupSettingMap.Add(keyValuePairInDic.Key, copyTarget);
      }
      UpperLowerBoundSettingForm form = new UpperLowerBoundSettingForm(groupSettingMap);
      // The handler is attached before the modal ShowDialog, so a reflect raised while the dialog
      // is open is applied at once.
      form.UpperLowerBoundReflect += upperLowerBoundSettingForm_UpperLowerBoundReflectForTI;
      form.StartPosition = FormStartPosition.CenterParent;
      form.ShowDialog(this);
    }

    /// <summary>
    /// 上下限値一括設定画面で、OKボタンが押下された場合のイベントハンドラです。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">イベント配布情報</param>
    private void upperLowerBoundSettingForm_UpperLowerBoundReflectForTI(object sender, UpperLowerBoundSettingForm.UpperLowerBoundSettingEventArgs e) {
      // A null map means nothing is applied and nothing is redrawn.
      if (e.EditedGroupSettingMap == null) {
        return;
      }
      foreach (KeyValuePair<string, GroupSetting> keyValuePairInDic in e.EditedGroupSettingMap) {
        GroupSetting source = keyValuePairInDic.Value;
        // The dialog's key is looked up in graphInfoMap and must exist there. For the live
        // setting's first ShowSignalCount signals, only the limits, the log-scale flag and the two
        // scaling operator/value pairs are copied; every other field keeps its live value.
        GroupSetting copyTarget = graphInfoMap[keyValuePairInDic.Key].Setting;
        for (int showSignalIndex = 0; showSignalIndex < copyTarget.ShowSignalCount; showSignalIndex++) {
          copyTarget[showSignalIndex].UpperLimit = source[showSignalIndex].UpperLimit;
          copyTarget[showSignalIndex].LowerLimit = source[showSignalIndex].LowerLimit;
          copyTarget[showSignalIndex].IsLogScale = source[showSignalIndex].IsLogScale;
          copyTarget[showSignalIndex].ScalingOperator1 = source[showSignalIndex].ScalingOperator1;
          copyTarget[showSignalIndex].ScalingValue1 = source[showSignalIndex].ScalingValue1;
          copyTarget[showSignalIndex].ScalingOperator2 = source[showSignalIndex].ScalingOperator2;
          copyTarget[showSignalIndex].ScalingValue2 = source[showSignalIndex].ScalingValue2;
        }
      }

      // Order: the scaling goes into the graph first, the area's cache is cleared, cursor readouts
      // are recomputed, and then the view is redrawn, so the readouts and the drawing use the new
      // limits.
      ReflectScalingInfoToGraphForTI();
      this.graphAreaForTimeInterval.ClearCacheInfo();

      UpdateCursorValue(false);
      UpdateCursorValue(true);
      UpdateDisplayForTimeInterval();
    }

    /// <summary>
    /// 印刷ボタンのクリック操作に応じて、
    /// 印刷要求の処理を行います。
    /// </summary>
    /// <param name="sender">イベント送信元</param>
    /// <param name="e">印刷ボタンのクリック操作によるイベント情報</param>
    private void AbsTrendWindow_OnPrintUsersDocumentForTI(object sender, AbsMonitorWindow.UsersPrintEventArgs e) {
      // The print controller receives the graph area, all plot info and the window title, plus
      // delegates for row colour, the focused grid row and the tree indent, which it calls back on
      // this window.
      PrintControllerForTimeInterval printController = new PrintControllerForTimeInterval(graphAreaForTimeInterval, this.graphInfoMap, this.Text);
      printController.GetFileRowColor = this.GetFileRowColor;
      printController.GetFocusLineIndexOfLoggingListForTI = this.GetFocusLineIndexOfLoggingListForTI;

      // ツリー表示のインデント幅を印刷に反映させる
      printController.GetTreeIndentWidth = this.GetTreeIndentWidth;
      printController.ShowPrintSetupForm(this);
      // IsCancel is set on the event arguments after the setup form call returns.
      e.IsCancel = true;
    }

    /// <summary>
    /// Shift+Ctrlキー操作の離上処理を行います。
    /// </summary>
    /// <param name="sender">KeyUpイベントの送信元のオブジェクト</param>
    /// <param name="e">イベント発生時の状態</param>
    private void AbsTrendWindow_KeyUpForTI(object sender, KeyEventArgs e) {
      // While Shift and Control are both still down, the flag stays set; once either key is up,
      // isDoubleCursorMove is cleared.
      if (e.Shift && e.Control) {
        return;
      }
      isDoubleCursorMove = false;
    }

    #endregion

  }
}
