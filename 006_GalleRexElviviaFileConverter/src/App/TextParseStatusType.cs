namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// TextParseStatusType
  /// </summary>
  public enum TextParseStatusType
  {
    /// <summary>
    /// New
    /// </summary>
    New = 0,

    /// <summary>
    /// Edit
    /// </summary>
    Edit,

    /// <summary>
    /// Quote
    /// </summary>
    Quote,

    /// <summary>
    /// Escape
    /// </summary>
    Escape,

    /// <summary>
    /// Return
    /// </summary>
    Return
  }
}
