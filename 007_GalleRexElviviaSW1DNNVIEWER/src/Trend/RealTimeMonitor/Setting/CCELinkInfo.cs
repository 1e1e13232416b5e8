/*
 * Holds the CPU type the settings screen works on as process-wide static state, starting as LCPU;
 * it is set when the screen opens and read back by the panels.
 */
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting
{
    /// <summary>
    /// 設定画面が対象とするCPU（設定画面が開くときに設定し、パネルが参照する）。
    /// </summary>
    public static class CCELinkInfo
    {
        private static LOGGING_OBJECT loggingObject = LOGGING_OBJECT.LCPU;

        public static LOGGING_OBJECT GetLoggingOpject()
        {
            return loggingObject;
        }

        public static void SetLoggingObject(LOGGING_OBJECT target)
        {
            loggingObject = target;
        }
    }
}
