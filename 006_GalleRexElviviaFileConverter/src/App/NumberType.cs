namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// NumberType
  /// </summary>
  public enum NumberType
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Dec
    /// </summary>
    Dec = 10,

    /// <summary>
    /// Hex
    /// </summary>
    Hex = 16
  }
}
