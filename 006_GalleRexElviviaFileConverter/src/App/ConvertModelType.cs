namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// FileCnvコンバータで変換可能なモデル
  /// </summary>
  /// <remarks>
  /// FileCnvコンバータで変換可能なモデル（#7427）2014.9.9
  /// </remarks>
  public enum ConvertModelType
  {
    /// <summary>
    /// Other
    /// </summary>
    Other,

    /// <summary>
    /// RCPU
    /// </summary>
    RDL,

    /// <summary>
    /// HSCPU
    /// </summary>
    HSDL,

    /// <summary>
    /// NZ2CPU
    /// </summary>
    NZ2DL,

    /// <summary>
    /// FX5CPU
    /// </summary>
    FX5CPU,

    /// <summary>
    /// R専用ロボットCPU(RCPU)
    /// </summary>
    RCPU
  }
}
