namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    // トリガが無い場合にコンボボックスに「なし」を表示させる為の定義
    public enum TRIGGER_CONDITION { NONE, ON, OFF, ONOFF };
}
