using System;

namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// OutputFormatNumberType
  /// </summary>
  public enum OutputFormatNumberType
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Decimal
    /// </summary>
    Decimal,

    /// <summary>
    /// Exponential
    /// </summary>
    Exponential,

    /// <summary>
    /// Hexadecimal
    /// </summary>
    Hexadecimal,
  }
}
