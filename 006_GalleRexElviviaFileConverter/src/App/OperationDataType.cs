using System;

namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// OperationDataType
  /// </summary>
  public enum OperationDataType : sbyte
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Bit
    /// </summary>
    Bit,

    /// <summary>
    /// Number
    /// </summary>
    Number,

    /// <summary>
    /// String
    /// </summary>
    String,

    /// <summary>
    /// Binary
    /// </summary>
    Binary
  }
}
