namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
	/// <summary>
	/// The viewer's grid (legend lists of the trend window): a grid with the turned-text tool tips.
	/// </summary>
	public class CustomFlexGrid : CustomFlexGridWithTurnToolTip
	{
	}
}
