/*
 * Lists device read methods by data width and kind. Empty is 65535 rather than the next value
 * after DoubleType, so a default DeviceType is BoolType, not Empty.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    /// <summary>
    /// デバイスタイプ（読込方法）
    /// </summary>
    public enum DeviceType
    {
        BoolType = 0,                                                   // ビット
        WordType = 1,                                                   // ワード
        DWordType = 2,                                                  // ダブルワード
        IntType = 3,                                                    // 整数
        DIntType = 4,                                                   // 倍整数
        FloatType = 5,                                                  // 実数
        DoubleType = 6,                                                 // 倍実数
        Empty = 65535                                                   // 未定義
    }
}
