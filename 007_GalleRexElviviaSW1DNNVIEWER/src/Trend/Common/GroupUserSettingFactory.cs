namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// Creates the user setting of a logging-data group.
	/// </summary>
	public class GroupUserSettingFactory
	{
		public static GroupUserSetting CreateInstance()
		{
			return new LoggingUserSetting();
		}
	}
}
