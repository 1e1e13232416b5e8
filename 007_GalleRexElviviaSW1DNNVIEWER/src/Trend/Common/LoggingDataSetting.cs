/*
 * A logging-data signal setting with no state of its own, so construction and copying defer to the
 * base class.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// LOGGINGDATAPARAMETER情報
    /// </summary>
    public class LoggingDataSetting : SignalSetting
    {
        public LoggingDataSetting(int index, SignalConfig sc) : base(index, sc) { }

        /// <summary>
        /// Copies only the base fields, since this class declares none.
        /// </summary>
        public override void Copy(SignalSetting org)
        {
            base.Copy(org);
        }
    }
}
