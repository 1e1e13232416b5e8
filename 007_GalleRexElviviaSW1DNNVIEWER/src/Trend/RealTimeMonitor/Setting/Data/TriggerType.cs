/*
 * Lists trigger kinds with fixed values. Empty is 65535, so default(TriggerType) is
 * TriggerNothing, not Empty.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// トリガタイプ
    /// </summary>
    public enum TriggerType
    {
        TriggerNothing = 0,                                     // トリガ無し
        Once = 1,                                               // 1回
        Series = 2,                                             // 連続
        Empty = 65535                                           // 未定義
    }
}
