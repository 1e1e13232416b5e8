namespace GalleRex.Elvivia.FileConverter.Ctrl
{
  /// <summary>
  /// CtrlConst
  /// </summary>
  public static class CtrlConst
  {
    #region Flex
    /// <summary>
    /// FlexGridHeaderRowHeight
    /// </summary>
    public const int FlexGridHeaderRowHeight = 15;

    /// <summary>
    /// FlexGridRowHeight
    /// </summary>
    public const int FlexGridRowHeight = 18;
    #endregion Flex
  }
}
