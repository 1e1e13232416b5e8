namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// 印刷マージン: left, right, top and bottom margins of the printed page.
	/// </summary>
	public class PrintMargin
	{
		public int Left;
		public int Right;
		public int Top;
		public int Bottom;

		public PrintMargin(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}
	}
}
