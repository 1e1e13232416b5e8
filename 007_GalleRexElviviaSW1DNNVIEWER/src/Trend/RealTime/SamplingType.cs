namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime
{
    /// <summary>
    /// 高速データ通信ユニットのサンプリング種別（GroupConfig.SamplingType の値）
    /// </summary>
    public static class SamplingType
    {
        /// <summary>周期（ms）</summary>
        public const int PERIODIC = 0;
        /// <summary>周期（μs）</summary>
        public const int PERIODIC_NANO = 1;
    }
}
