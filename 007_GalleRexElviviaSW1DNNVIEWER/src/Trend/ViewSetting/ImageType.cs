namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
	/// <summary>Image of a view-setting list entry, by its index in the form's image list.</summary>
	public enum ImageType
	{
		FOLDER = 0,
		FILE = 1
	}
}
