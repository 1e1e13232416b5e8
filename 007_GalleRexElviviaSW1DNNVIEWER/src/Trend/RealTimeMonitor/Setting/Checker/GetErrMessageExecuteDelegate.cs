using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// 入力エラー時の処理を、入力欄を有効にするチェックボックスから決めるデリゲート
    /// </summary>
    public delegate CommonChecker.AfterErrorResult GetErrMessageExecuteDelegate(CustomCheckBox parent);
}
