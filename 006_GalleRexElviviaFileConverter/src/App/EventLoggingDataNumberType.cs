namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// EventLoggingDataNumberType
  /// </summary>
  public enum EventLoggingDataNumberType : ushort
  {
    /// <summary>
    /// Invalid
    /// </summary>
    None = 0x0000,

    /// <summary>
    /// DataCount
    /// </summary>
    /// <remarks>
    /// EventLoggingで付加された情報を表示可能に変更(#7882)2014.9.11
    /// </remarks>
    Count = 0x1000,

    /// <summary>
    /// DataOrder
    /// </summary>
    Order = 0x1001
  }
}
