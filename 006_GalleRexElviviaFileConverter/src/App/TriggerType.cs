namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// TriggerType
  /// </summary>
  public enum TriggerType
  {
    /// <summary>
    /// None
    /// </summary>
    None,

    /// <summary>
    /// On
    /// </summary>
    On,

    /// <summary>
    /// Off
    /// </summary>
    Off,

    /// <summary>
    /// Match
    /// </summary>
    Match
  }
}
