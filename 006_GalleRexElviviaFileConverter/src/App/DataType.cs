using System;

namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// DataType
  /// </summary>
  public enum DataType
  {
    /// <summary>
    /// None
    /// </summary>
    None,

    /// <summary>
    /// Bit
    /// </summary>
    Bit,

    /// <summary>
    /// Short
    /// </summary>
    Short,

    /// <summary>
    /// Long
    /// </summary>
    Long,

    /// <summary>
    /// UShort
    /// </summary>
    UShort,

    /// <summary>
    /// ULong
    /// </summary>
    ULong,

    /// <summary>
    /// Float
    /// </summary>
    Float,

    /// <summary>
    /// Double
    /// </summary>
    Double,

    /// <summary>
    /// Bcd16
    /// </summary>
    Bcd16,

    /// <summary>
    /// Bcd32
    /// </summary>
    Bcd32,

    /// <summary>
    /// String
    /// </summary>
    String,

    /// <summary>
    /// Raw
    /// </summary>
    Raw,

    /// <summary>
    /// Time
    /// </summary>
    Time,
  }
}
