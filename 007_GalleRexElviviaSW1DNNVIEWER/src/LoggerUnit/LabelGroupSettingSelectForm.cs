/*
 * Lists a high-speed data communication unit's label groups and starts monitoring the chosen one.
 * The caller supplies three delegates: one reads the settings from the unit, one counts the labels
 * of each setting, and one opens the monitor. The list is read when the form loads and again on
 * Refresh. Monitor or a double-click passes the selected row to the open delegate, and a true
 * result ends the dialog with OK.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 高速データ通信ユニットのラベルグループ設定を一覧から選び、モニタを始める画面。
    /// </summary>
    public class LabelGroupSettingSelectForm : Form
    {
        /// <summary>
        /// Returns true when monitoring started; only then does the dialog end with OK.
        /// </summary>
        public delegate bool OpenLoggingSettingDelegate(LoggingSettingInfo loggingSettingInfo, Define.LOGGING_OBJECT loggingObject);
        public delegate LoggingSettingInfo[] LookupLoggingSettingDelegate(Control owner, Define.LOGGING_SETTING_KIND kind);
        /// <summary>
        /// Called once per listed row while the list is filled, to produce the Labels column.
        /// </summary>
        public delegate int GetLabelNumberDelegate(object owner, LoggingSettingInfo info);

        private readonly OpenLoggingSettingDelegate openLoggingSetting;
        private readonly LookupLoggingSettingDelegate lookupLoggingSetting;
        private readonly GetLabelNumberDelegate getLabelNumber;
        private readonly Label lblDestination = new Label();
        private readonly ListView lvSetting = new ListView();
        private readonly Button btnMonitor = new Button();
        private readonly Button btnRefresh = new Button();
        private readonly Button btnCancel = new Button();

        public LabelGroupSettingSelectForm(OpenLoggingSettingDelegate openLoggingSetting, LookupLoggingSettingDelegate lookupLoggingSetting, GetLabelNumberDelegate getLabelNumber)
        {
            this.openLoggingSetting = openLoggingSetting;
            this.lookupLoggingSetting = lookupLoggingSetting;
            this.getLabelNumber = getLabelNumber;
            SelectFormLayout.Build(this, this.lblDestination, this.lvSetting, new[] { "No.", "Label group", "Labels" },
                new[] { this.btnMonitor, this.btnRefresh, this.btnCancel }, new[] { "Monitor", "Refresh", "Cancel" });
            this.btnMonitor.Click += delegate { Open(); };
            this.lvSetting.DoubleClick += delegate { Open(); };
            this.btnRefresh.Click += delegate { RefreshList(); };
            // The first read happens on Load, so the unit is queried only when the form is about
            // to be shown.
            this.Load += delegate { RefreshList(); };
        }

        /// <summary>接続先の表示</summary>
        public string Destination
        {
            get { return this.lblDestination.Text; }
            set { this.lblDestination.Text = value; }
        }

        /// <summary>ユニットからラベルグループを読み直して一覧します</summary>
        public void RefreshList()
        {
            LoggingSettingInfo[] settings;
            try
            {
                // The kind requested is always LOGGING_SETTING; any exception from the lookup
                // closes the form instead of showing a partial list.
                settings = this.lookupLoggingSetting(this, Define.LOGGING_SETTING_KIND.LOGGING_SETTING);
            }
            catch (Exception)
            {
                this.Close();
                return;
            }
            // Disabled groups stay in the list but are drawn grey.
            SelectFormLayout.Fill(this.lvSetting, settings, info => new[] { info.No.ToString(), info.Name, this.getLabelNumber(this, info).ToString() }, info => info.Enabled);
        }

        private void Open()
        {
            LoggingSettingInfo info = SelectFormLayout.Selected<LoggingSettingInfo>(this.lvSetting);
            // The object passed is always HSDC_UNIT, whatever device was chosen before.
            if (info != null && this.openLoggingSetting(info, Define.LOGGING_OBJECT.HSDC_UNIT))
            {
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
