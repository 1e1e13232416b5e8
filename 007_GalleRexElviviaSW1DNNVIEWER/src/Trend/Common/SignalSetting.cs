/*
 * SignalSetting holds per-signal chart settings (value range, line width, color number, style,
 * visibility, draw ratios, log flag and two scaling operator/value string pairs). Its constructor
 * seeds the range from the signal's data type and the color from the signal index, and Copy
 * duplicates another instance field by field. GraphLine is a list of points that thins dense
 * input. Points whose X falls in the same integer column as the previous point are buffered, and
 * when the column changes, more than four are cut to first, extremes and last. AddPoint takes each
 * point in order, and Final takes the last one to flush the buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    public class SignalSetting
    {
        #region メンバ変数
        /// <summary>
        /// Assigned in SetDefault only when the constructor gets a non-null config.
        /// </summary>
        protected SignalConfig config;
        /// <summary>
        /// Defaults to the full range of the signal's data type, set in SetDefault. Both limits
        /// stay 0 when the type is not listed there or the config is null.
        /// </summary>
        protected double upperLimit;
        protected double lowerLimit;
        /// <summary>
        /// Line width starts at 1 and visibility at true. Other fields keep their C# defaults
        /// unless SetDefault assigns them.
        /// </summary>
        protected int lineWidth = 1;
        /// <summary>
        /// Numeric color value picked in SetDefault from a fixed table of 16 entries. It starts at
        /// 0 and stays 0 when no table entry is picked.
        /// </summary>
        protected int lineColorNum;
        protected int lineStyle;
        protected bool isVisible = true;
        protected bool isShow;
        protected float ratioOfDrawY;
        protected float ratioOfDrawHeight;
        protected bool isLogScale;
        #endregion メンバ変数

        #region プロパティ
        //-------------
        // アクセサ
        //--------------
        public SignalConfig Config
        {
            get { return this.config; }
            set { this.config = value; }
        }
        public double UpperLimit
        {
            get { return this.upperLimit; }
            set { this.upperLimit = value; }
        }
        public double LowerLimit
        {
            get { return this.lowerLimit; }
            set { this.lowerLimit = value; }
        }
        public int LineWidth
        {
            get { return this.lineWidth; }
            set { this.lineWidth = value; }
        }
        public int LineColorNum
        {
            get { return this.lineColorNum; }
            set { this.lineColorNum = value; }
        }
        public int LineStyle
        {
            get { return this.lineStyle; }
            set { this.lineStyle = value; }
        }
        public bool IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }
        public bool IsShow
        {
            get { return this.isShow; }
            set { this.isShow = value; }
        }
        public float RatioOfDrawY
        {
            get { return ratioOfDrawY; }
            set { ratioOfDrawY = value; }
        }
        public float RatioOfDrawHeight
        {
            get { return ratioOfDrawHeight; }
            set { ratioOfDrawHeight = value; }
        }

        public bool IsLogScale
        {
            get { return isLogScale; }
            set { isLogScale = value; }
        }
        /// <summary>
        /// スケーリングに用いる演算子1
        /// </summary>
        public string ScalingOperator1
        {
            // The backing field is declared after the property and starts as an empty string, not
            // null; the other three scaling strings start the same way.
            get { return scalingOperator1; }
            set { scalingOperator1 = value; }
        }
        /// <summary>
        /// スケーリングに用いる演算子1
        /// </summary>
        protected string scalingOperator1 = string.Empty;
        /// <summary>
        /// スケーリングに用いる値1
        /// </summary>
        public string ScalingValue1
        {
            get { return scalingValue1; }
            set { scalingValue1 = value; }
        }
        /// <summary>
        /// スケーリングに用いる値1
        /// </summary>
        protected string scalingValue1 = string.Empty;
        /// <summary>
        /// スケーリングに用いる演算子2
        /// </summary>
        public string ScalingOperator2
        {
            get { return scalingOperator2; }
            set { scalingOperator2 = value; }
        }
        /// <summary>
        /// スケーリングに用いる演算子2
        /// </summary>
        protected string scalingOperator2 = string.Empty;
        /// <summary>
        /// スケーリングに用いる値2
        /// </summary>
        public string ScalingValue2
        {
            get { return scalingValue2; }
            set { scalingValue2 = value; }
        }
        /// <summary>
        /// スケーリングに用いる値2
        /// </summary>
        protected string scalingValue2 = string.Empty;
        #endregion プロパティ

        #region メソッド
         /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalSetting(int index, SignalConfig sc)
        {
            // index affects only the default color number. sc supplies the data type for the
            // default limits and becomes Config.
            this.SetDefault(index, sc);
        }
        /// <summary>
        /// SignalSettingのデフォルト設定を行います。
        /// </summary>
        private void SetDefault(int index, SignalConfig sc)
        {
            // With a null config nothing is assigned, so Config stays null and limits and color
            // stay 0.
            if (sc == null)
                return;
            this.config = sc;
            // Limits follow the representable range of each type; for example, SHORT gives -32768
            // to 32767. BCD16 and BCD32 run from 0 up to four and eight decimal nines, 9999 and
            // 99999999.
            switch (sc.DataType)
            {
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.BIT:
                    upperLimit = 1.0;
                    lowerLimit = 0.0;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.SHORT:
                    upperLimit = 32767.0;
                    lowerLimit = -32768.0;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.USHORT:
                    upperLimit = 65535.0;
                    lowerLimit = 0.0;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.LONG:
                    upperLimit = 2147483647.0;
                    lowerLimit = -2147483648.0;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.ULONG:
                    upperLimit = 4294967295.0;
                    lowerLimit = 0.0;
                    break;
                // Single.MinValue and MaxValue are the most negative and most positive finite
                // floats, widened here to double.
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.FLOAT:
                    upperLimit = Single.MaxValue;
                    lowerLimit = Single.MinValue;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.DOUBLE:
                    upperLimit = Double.MaxValue;
                    lowerLimit = Double.MinValue;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.BCD16:
                    upperLimit = 9999.0;
                    lowerLimit = 0.0;
                    break;
                case GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.DATA_TYPE.BCD32:
                    upperLimit = 99999999.0;
                    lowerLimit = 0.0;
                    break;
                default:
                    upperLimit = 0.0;
                    lowerLimit = 0.0;
                    break;
            }

            // The index wraps every 16 signals: index 17 gives 17 % 16 = 1, the same number as
            // index 1. A negative index yields a negative remainder in C#, matches no case, and
            // leaves lineColorNum unchanged.
            switch (index % 16)
            {
                case 0:
                    this.lineColorNum = 13408767;
                    break;
                case 1:
                    this.lineColorNum = 16777215;
                    break;
                case 2:
                    this.lineColorNum = 16711680;
                    break;
                case 3:
                    this.lineColorNum = 65280;
                    break;
                case 4:
                    this.lineColorNum = 16776960;
                    break;
                case 5:
                    this.lineColorNum = 65535;
                    break;
                case 6:
                    this.lineColorNum = 16711935;
                    break;
                case 7:
                    this.lineColorNum = 13434828;
                    break;
                case 8:
                    this.lineColorNum = 16763904;

                    break;
                case 9:
                    this.lineColorNum = 3394764;
                    break;
                case 10:
                    this.lineColorNum = 16737792;
                    break;
                case 11:
                    this.lineColorNum = 10079232;
                    break;
                case 12:
                    this.lineColorNum = 16750848;
                    break;
                case 13:
                    this.lineColorNum = 3368703;
                    break;
                case 14:
                    this.lineColorNum = 16751052;
                    break;
                case 15:
                    this.lineColorNum = 204708198;
                    break;
            }
        }
        /// <summary>
        /// Copies every setting from org, and a null org leaves everything as is. Config is not
        /// reassigned but updated through its own Copy, so this instance keeps its own config
        /// object.
        /// </summary>
        public virtual void Copy(SignalSetting org)
        {
            if (org == null)
                return;
            this.Config.Copy(org.Config);

            this.LowerLimit = org.LowerLimit;
            this.UpperLimit = org.UpperLimit;
            this.LineColorNum = org.LineColorNum;
            this.LineStyle = org.LineStyle;
            this.LineWidth = org.LineWidth;
            this.IsVisible = org.IsVisible;
            this.IsShow = org.IsShow;
            this.RatioOfDrawY = org.RatioOfDrawY;
            this.RatioOfDrawHeight = org.RatioOfDrawHeight;
            this.IsLogScale = org.IsLogScale;
            this.ScalingOperator1 = org.ScalingOperator1;
            this.ScalingValue1 = org.ScalingValue1;
            this.ScalingOperator2 = org.ScalingOperator2;
            this.ScalingValue2 = org.ScalingValue2;
        }
        #endregion メソッド
    }



    /// <summary>
    /// 画面上のグラフ線1本分のデータをもちます。
    /// </summary>
    public class GraphLine : List<PointF>
    {
        #region メンバ変数
        /// <summary>
        /// Count of valid entries at the front of sameXpoints, i.e. the points buffered for the
        /// current X column after the point that opened it.
        /// </summary>
        private int sameXPointCount = 0;
        /// <summary>
        /// (-1, -1) marks that no point has been added yet, and Calc treats it as the start of the
        /// line.
        /// </summary>
        private PointF prevPoint = new PointF(-1.0f, -1.0f);
        /// <summary>
        /// Buffer for same-column points. It starts with one slot and doubles when a new point
        /// would not fit.
        /// </summary>
        protected PointF[] sameXpoints = new PointF[1];
        #endregion メンバ変数
        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GraphLine()
        {
        }
        /// <summary>
        /// グラフライン上の描画点を登録します
        /// </summary>
        /// <param name="point">登録する点</param>
        public void AddPoint(PointF point)
        {
            // prevPoint is updated after Calc, so Calc compares each new point with the one passed
            // before it.
            Calc(point);
            prevPoint = point;
        }

        /// <summary>
        /// The last point goes through the same column check, and then any points still buffered
        /// are flushed. prevPoint is not updated and the buffer count is not reset here.
        /// </summary>
        public void Final(PointF point)
        {
            Calc(point);
            RemovePoint();
        }

        private void Calc(PointF point)
        {
            // The first point is added directly, with no buffering, and leaves the buffer empty.
            if (prevPoint.X == -1.0f && prevPoint.Y == -1.0f)
            {
                Add(point);
                return;
            }
            // Points compare by integer column: X 10.2 and 10.9 both floor to 10, while 11.0
            // starts a new column. The point that opens a column is added directly, so only the
            // later points in that column are buffered.
            if (Math.Floor(point.X) == Math.Floor(prevPoint.X))
            {
                sameXPointCount++;
                // Growth trace: the buffer grows from 1 to 2 slots at the second buffered point,
                // to 4 at the third, and to 8 at the fifth.
                if (sameXpoints.Length < sameXPointCount)
                {
                    Array.Resize(ref sameXpoints, sameXpoints.Length * 2);
                }
                sameXpoints[sameXPointCount - 1] = point;
            }
            else
            {
                // The column changed, so the previous column's buffer is flushed, its used slots
                // are cleared and the count is reset. The new point is then added directly as the
                // first of its column.
                RemovePoint();
                Array.Clear(sameXpoints, 0, sameXPointCount);
                sameXPointCount = 0;
                Add(point);
            }
        }

        /// <summary>
        /// Writes the buffered points to the list. Clearing the buffer is left to the caller.
        /// </summary>
        private void RemovePoint()
        {
            // With up to four buffered points, all are kept. With more, the output is cut to four:
            // first, last, and the highest and lowest Y among the points between them.
            if (sameXPointCount > 4)
            {
                PointF pointStart = sameXpoints[0];
                PointF pointEnd = sameXpoints[sameXPointCount - 1];
                PointF pointMax = sameXpoints[1];
                PointF pointMin = sameXpoints[1];
                int iMaxIndex = 1;
                int iMinIndex = 1;
                // The search starts with index 1 as both max and min and scans indices 2 to
                // count-2, so ties keep the earlier point. A point that raises the max is not also
                // tested as a min, which cannot change the result because the max is never below
                // the min.
                for (int i = 2; i < sameXPointCount - 1; i++)
                {
                    if (pointMax.Y < sameXpoints[i].Y)
                    {
                        pointMax = sameXpoints[i];
                        iMaxIndex = i;
                    }
                    else if (pointMin.Y > sameXpoints[i].Y)
                    {
                        pointMin = sameXpoints[i];
                        iMinIndex = i;
                    }
                }
                Add(pointStart);
                // The order of the extremes depends on their indices: when the min index is lower,
                // the max is added first. Example: Y values 5, 9, 1, 7, 3, 4 give an interior max
                // of 9 at index 1 and a min of 1 at index 2. Since 2 < 1 is false, the output is
                // 5, 1, 9, 4.
                Add((iMinIndex < iMaxIndex) ? pointMax : pointMin);
                Add((iMinIndex < iMaxIndex) ? pointMin : pointMax);
                Add(pointEnd);
            }
            else
            {
                // Four or fewer buffered points, including none, are added unchanged and in order.
                for (int i = 0; i < sameXPointCount; i++)
                {
                    Add(sameXpoints[i]);
                }
            }
        }
        #endregion メソッド
    }
}
