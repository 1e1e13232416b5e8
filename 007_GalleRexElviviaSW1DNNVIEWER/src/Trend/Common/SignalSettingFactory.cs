/*
 * Builds a LoggingDataSetting for an index, then assigns it a fresh LoggingDataConfig filled from
 * the passed configuration by Copy.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	public class SignalSettingFactory
	{
		public static SignalSetting CreateInstance(int index, SignalConfig sc)
		{
			LoggingDataSetting setting = new LoggingDataSetting(index, sc);
			LoggingDataConfig config = new LoggingDataConfig();
			config.Copy(sc);
			setting.Config = config;
			return setting;
		}
	}
}
