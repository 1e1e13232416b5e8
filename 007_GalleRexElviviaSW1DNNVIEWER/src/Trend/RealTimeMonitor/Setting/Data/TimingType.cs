/*
 * Lists real-time monitor timing kinds with fixed values. Empty is 65535, so a default-initialised
 * TimingType is Scan, not Empty.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// リアルタイムモニタのタイミング種別
    /// </summary>
    public enum TimingType
    {
        Scan=0,                                                 // スキャンサイクルタイミング
        Condition = 1,                                          // 条件タイミング
        Time = 2,                                               // 時間間隔タイミング
        RTMCommand = 3,                                         // RTMCommand指示タイミング
        Empty = 65535                                           // 未定義
    }
}
