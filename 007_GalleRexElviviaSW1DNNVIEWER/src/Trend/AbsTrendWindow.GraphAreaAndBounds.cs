using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        /// <summary>
        /// グラフエリアを現在の設定で描き直す（OpenGL描画の切替時にメインフレームから呼ばれる）
        /// </summary>
        public void UpdateGraphArea()
        {
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// 「グラフ表示設定」(V)-「グラフ枠線」の横罫線ボタンのOnCallMenuItemイベントを処理します。
        /// </summary>
        protected virtual void ViewHorizontalGridMenuItemStatus_OnCallMenuItem(object sender, BaseExtensions.CallMenuItemEventArgs e)
        {
            this.ViewHorizontalGridMenuItemStatus.Checked = !this.ViewHorizontalGridMenuItemStatus.Checked;
            this.groupSetting.UserSetting.IsShowHorizontalGrid = this.ViewHorizontalGridMenuItemStatus.Checked;
            this.UpdateGraphArea(this.groupSetting, this.graphPlotInfoManager);
        }

        /// <summary>
        /// スケーリング情報の変更をグラフに反映する。
        /// </summary>
        private void ReflectScalingInfoToGraph()
        {
            if (this.graphPlotInfoManager == null || this.groupSetting == null)
            {
                return;
            }
            this.graphPlotInfoManager.PlotInfoBase.RestructIndexes(this.groupSetting, this is Historical.HistoricalTrendWindow);
            this.graphPlotInfoManager.RefreshScalingValues(this.groupSetting);
        }

        /// <summary>
        /// While a window's first data is shown, signals still at their data type's full range get
        /// bounds from all their data, so the lines do not lie flat. Bounds that came from a base
        /// setting or a view setting are kept.
        /// </summary>
        private void AutoAdjustUpperLowerBoundInInitTrendWindow()
        {
            if (!this.isViewGraphSettingInitializing || this.groupSetting == null || this.graphPlotInfoManager == null || !IsAtFullRange(this.groupSetting))
            {
                return;
            }
            this.AutoAdjustUpperLowerBound(false, false);
        }

        /// <summary>
        /// True while every shown signal of the group is still at its data type's full range (the
        /// rule above; a file added to the time-interval plot takes its bounds by it too).
        /// </summary>
        internal static bool IsAtFullRange(GroupSetting groupSetting)
        {
            for (int i = 0; i < groupSetting.ShowSignalCount; i++)
            {
                SignalSetting ss = groupSetting[i];
                SignalSetting defaults = new SignalSetting(0, ss.Config);
                if (ss.UpperLimit != defaults.UpperLimit || ss.LowerLimit != defaults.LowerLimit)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
