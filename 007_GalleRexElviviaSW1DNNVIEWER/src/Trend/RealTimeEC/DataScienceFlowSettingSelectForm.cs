/*
 * Lists data science flow settings for one logger unit and opens the chosen one as a monitor. The
 * list is fetched through the lookup delegate when the form loads and on Refresh. A failed lookup
 * closes the form. Monitor passes the selected entry to the open delegate, with a monitor type
 * chosen from SettingKind. The form closes with OK only when that delegate returns true, so
 * SettingKind must be set before the form is shown.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC
{
    /// <summary>
    /// データサイエンスフロー設定を一覧から選び、モニタ（リアルタイム / 類似波形認識）を始める画面。
    /// </summary>
    public class DataScienceFlowSettingSelectForm : Form
    {
        /// <summary>
        /// Returns whether the setting was opened; only true closes the form.
        /// </summary>
        public delegate bool OpenDataScienceFlowSettingDelegate(DataScienceFlowSettingInfo settingInfo, LOGGING_OBJECT loggingObject, DATA_SCIENCE_MONITOR_TYPE monitorType);
        public delegate DataScienceFlowSettingInfo[] LookupDataScienceFlowSettingDelegate(Control owner, LoggerUnitInfo loggerUnitInfo, DATA_SCIENCE_SETTING_KIND kind);

        private readonly OpenDataScienceFlowSettingDelegate openSetting;
        private readonly LookupDataScienceFlowSettingDelegate lookupSetting;
        private readonly LoggerUnitInfo loggerUnitInfo;
        private readonly Label lblDestination = new Label();
        private readonly ListView lvSetting = new ListView();
        private readonly Button btnMonitor = new Button();
        private readonly Button btnRefresh = new Button();
        private readonly Button btnCancel = new Button();

        public DataScienceFlowSettingSelectForm(OpenDataScienceFlowSettingDelegate openSetting, LookupDataScienceFlowSettingDelegate lookupSetting, LoggerUnitInfo loggerUnitInfo)
        {
            this.openSetting = openSetting;
            this.lookupSetting = lookupSetting;
            this.loggerUnitInfo = loggerUnitInfo;
            // The three column titles match the three strings built for each row in RefreshList.
            SelectFormLayout.Build(this, this.lblDestination, this.lvSetting, new[] { "No.", "Flow setting", "Enabled" },
                new[] { this.btnMonitor, this.btnRefresh, this.btnCancel }, new[] { "Monitor", "Refresh", "Cancel" });
            this.btnMonitor.Click += delegate { Open(); };
            this.btnRefresh.Click += delegate { RefreshList(); };
            this.Load += delegate { RefreshList(); };
        }

        public DATA_SCIENCE_SETTING_KIND SettingKind { get; set; }

        public string Destination
        {
            get { return this.lblDestination.Text; }
            set { this.lblDestination.Text = value; }
        }

        public void RefreshList()
        {
            try
            {
                // The lookup receives this form as owner together with the unit and kind; each row
                // shows number, name and Yes or No, and the entry's Enabled flag is passed to Fill
                // as its second function.
                SelectFormLayout.Fill(this.lvSetting, this.lookupSetting(this, this.loggerUnitInfo, this.SettingKind),
                    info => new[] { info.No.ToString(), info.Name, info.Enabled ? "Yes" : "No" }, info => info.Enabled);
            }
            catch (Exception)
            {
                // Any failure in the lookup or in filling the list closes the form instead of
                // showing a partial list.
                this.Close();
            }
        }

        private void Open()
        {
            DataScienceFlowSettingInfo info = SelectFormLayout.Selected<DataScienceFlowSettingInfo>(this.lvSetting);
            // Diagnosis flow settings open a similar waveform recognition monitor; every other
            // kind opens a real-time monitor.
            DATA_SCIENCE_MONITOR_TYPE type = this.SettingKind == DATA_SCIENCE_SETTING_KIND.DIAGNOSIS_FLOW_SETTING
                ? DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR : DATA_SCIENCE_MONITOR_TYPE.REALTIME_MONITOR;
            // With no entry selected, or when the open delegate returns false, the form stays
            // open.
            if (info != null && this.openSetting(info, this.loggerUnitInfo.SelectObject, type))
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
