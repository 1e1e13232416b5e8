namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// ProjectFileErrorType
  /// </summary>
  public enum ProjectFileErrorType
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// ElementRequired
    /// </summary>
    ElementRequired,

    /// <summary>
    /// ElementDuplicate
    /// </summary>
    ElementDuplicate,

    /// <summary>
    /// AttributeRequired
    /// </summary>
    AttributeRequired,

    /// <summary>
    /// AttributeValueInvalid
    /// </summary>
    AttributeValueInvalid,

    /// <summary>
    /// AttributeValueDuplicate
    /// </summary>
    AttributeValueDuplicate,
  }
}
