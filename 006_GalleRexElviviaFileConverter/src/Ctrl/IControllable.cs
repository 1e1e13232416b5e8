using System;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.Msg;

namespace GalleRex.Elvivia.FileConverter.Ctrl
{
  /// <summary>
  /// Interface Controllable
  /// </summary>
  public interface IControllable
  {
    /// <summary>
    /// Redrawed Controls
    /// </summary>
    event EventHandler RedrawedControls;

    /// <summary>
    /// Control Enabled
    /// </summary>
    bool IsControlEnabled
    {
      // Implementers report whether their controls should currently accept input; this member is
      // read-only.
      get;
    }

    /// <summary>
    /// Do Redrawed Controls
    /// </summary>
    void DoRedrawedControls();
  }
}
