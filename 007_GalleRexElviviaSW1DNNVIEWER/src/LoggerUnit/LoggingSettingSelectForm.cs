/*
 * Lists a unit's logging or event settings and starts monitoring the chosen one. The caller passes
 * a lookup delegate that reads settings of a given kind and an open delegate that starts
 * monitoring. LoggingSettingKind chooses which list is read, so it must be set before the form
 * loads or before Refresh. Monitor or a double-click passes the selected row, together with the
 * unit's device kind, to the open delegate, and the dialog closes with OK when that call returns
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// ユニットのロギング設定（またはイベント設定）を一覧から選び、モニタを始める画面。
    /// </summary>
    public class LoggingSettingSelectForm : Form
    {
        public delegate bool OpenLoggingSettingDelegate(LoggingSettingInfo loggingSettingInfo, Define.LOGGING_OBJECT loggingObject);
        public delegate LoggingSettingInfo[] LookupLoggingSettingDelegate(Control owner, Define.LOGGING_SETTING_KIND kind);

        private readonly OpenLoggingSettingDelegate openLoggingSetting;
        private readonly LookupLoggingSettingDelegate lookupLoggingSetting;
        private readonly Label lblDestination = new Label();
        private readonly ListView lvSetting = new ListView();
        private readonly Button btnMonitor = new Button();
        private readonly Button btnRefresh = new Button();
        private readonly Button btnCancel = new Button();

        public LoggingSettingSelectForm(OpenLoggingSettingDelegate openLoggingSetting, LookupLoggingSettingDelegate lookupLoggingSetting, LoggerUnitInfo loggerUnitInfo)
        {
            this.openLoggingSetting = openLoggingSetting;
            this.lookupLoggingSetting = lookupLoggingSetting;
            this.LoggerUnitInfo = loggerUnitInfo;
            // Defaults to logging settings; a caller that wants event settings changes
            // LoggingSettingKind after construction.
            this.LoggingSettingKind = Define.LOGGING_SETTING_KIND.LOGGING_SETTING;
            SelectFormLayout.Build(this, this.lblDestination, this.lvSetting, new[] { "No.", "Setting name", "Enabled" },
                new[] { this.btnMonitor, this.btnRefresh, this.btnCancel }, new[] { "Monitor", "Refresh", "Cancel" });
            this.btnMonitor.Click += delegate { Open(); };
            this.lvSetting.DoubleClick += delegate { Open(); };
            this.btnRefresh.Click += delegate { RefreshList(); };
            this.Load += delegate { RefreshList(); };
        }

        /// <summary>接続先ユニット</summary>
        public LoggerUnitInfo LoggerUnitInfo { get; private set; }

        /// <summary>接続先の表示</summary>
        public string Destination
        {
            get { return this.lblDestination.Text; }
            set { this.lblDestination.Text = value; }
        }

        /// <summary>一覧する設定の種類</summary>
        public Define.LOGGING_SETTING_KIND LoggingSettingKind { get; set; }

        /// <summary>ユニットから設定を読み直して一覧します</summary>
        public void RefreshList()
        {
            LoggingSettingInfo[] settings;
            try
            {
                // Only EVENT_SETTING is passed through; any other kind is sent as LOGGING_SETTING.
                settings = this.lookupLoggingSetting(this, this.LoggingSettingKind == Define.LOGGING_SETTING_KIND.EVENT_SETTING ? Define.LOGGING_SETTING_KIND.EVENT_SETTING : Define.LOGGING_SETTING_KIND.LOGGING_SETTING);
            }
            catch (Exception)
            {
                // A lookup failure closes the form rather than leaving an old list on screen.
                this.Close();
                return;
            }
            // Disabled settings are still listed, in grey, with "No" in the Enabled column.
            SelectFormLayout.Fill(this.lvSetting, settings, info => new[] { info.No.ToString(), info.Name, info.Enabled ? "Yes" : "No" }, info => info.Enabled);
        }

        private void Open()
        {
            LoggingSettingInfo info = SelectFormLayout.Selected<LoggingSettingInfo>(this.lvSetting);
            // The device kind comes from the unit info given at construction, not from the
            // selected row.
            if (info != null && this.openLoggingSetting(info, this.LoggerUnitInfo.SelectObject))
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
