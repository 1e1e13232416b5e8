using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// Application Result
  /// </summary>
  public class AppResult
  {
    /// <summary>
    /// Null means success. Only the constructor taking an error sets this field, so a result never
    /// changes after it is created.
    /// </summary>
    private AppError _error;

    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    public AppResult()
    {
    }

    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="error">Application Error</param>
    public AppResult(AppError error)
    {
      _error = error;
    }

    /// <summary>
    /// Application is error.
    /// </summary>
    /// <returns>Whether application is error</returns>
    public bool IsError
    {
      get
      {
        // Success and failure are told apart only by whether an error is held; the result carries
        // no other status.
        return _error != null;
      }
    }

    /// <summary>
    /// Get the application error.
    /// </summary>
    /// <returns>Application Error</returns>
    public AppError Error
    {
      get
      {
        return _error;
      }
    }


    /// <summary>
    /// Show Error Message Box
    /// </summary>
    /// <param name="owner">
    /// Any object that implements System.Windows.Forms.IWin32Window 
    /// that represents the top-level window that will own the modal dialog box.
    /// </param>
    /// <returns>System.Windows.Forms.DialogResult</returns>
    public DialogResult ShowMessageBox(IWin32Window owner)
    {
      // The error is called without a null check, so call this only when IsError is true.
      return _error.ShowMessageBox(owner);
    }
  }
}
