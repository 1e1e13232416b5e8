/*
 * Defines what a monitor-condition settings panel offers its form: events for requesting the
 * target CPU type and changing the selected tab, validity and tab-move flags, and methods that
 * initialise, load, read back, back up, compare, validate and lock as read-only the
 * MonitorConditionSetting it displays.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    public interface IMonitorConditionSettingPanel
    {
        event RealTimeMonitorSettingForm.GetTargetCPUTypeEventHandler GetTargetCPUType;
        event RealTimeMonitorSettingForm.ChangeSelectTabEventHandler ChangeSelectTab;

        bool IsValid { get; set; }
        bool DisableMoveTab { get; set; }

        int SettingTabIndex { get; }
        void InitializeDisplayData();
        bool IsEditing();
        MonitorConditionSetting GetMonitorConditionData();
        void SetBackUpDisplayData(BackUpDisplayData backUpData);
        void SetMonitorConditionData(MonitorConditionSetting setData);
        bool IsInitialDisplayData();
        bool CheckEditingState(MonitorConditionSetting beforCheckData);
        bool CheckDisplayData();
        void SetReadOnlyPropertyToAllControl(bool setValue);
        void SetAllReadDataToDisplay(MonitorConditionSetting setData);
        MonitorConditionSetting GetAllDisplayData();
        bool ValidatePanel();
    }
}
