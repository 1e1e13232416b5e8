/*
 * Marks a plot entry as normal or as a separator; NORMAL is zero.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    public enum PLOT_KIND { NORMAL, SEPARATOR };
}
