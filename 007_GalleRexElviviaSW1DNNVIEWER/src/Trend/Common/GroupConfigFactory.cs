namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// Creates the config of a logging-data group.
	/// </summary>
	public class GroupConfigFactory
	{
		public static GroupConfig CreateInstance()
		{
			return new LoggingConfig();
		}
	}
}
