/*
 * Every configuration it supplies is a new LoggingDataConfig.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	public class SignalConfigFactory
	{
		public static SignalConfig CreateInstance()
		{
			return new LoggingDataConfig();
		}
	}
}
