namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    /// <summary>
    /// データステータスに対する定義
    /// </summary>
    public enum DATA_STATUS { OK, NG };
}
