namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// 印刷設定(詳細)情報: whether the header and the line information are printed in the standard
	/// layout (true) or the detailed one (false).
	/// </summary>
	public class PrintDetailInfo
	{
		public bool headerInfoStandard = true;
		public bool lineInfoStandard = true;
	}
}
