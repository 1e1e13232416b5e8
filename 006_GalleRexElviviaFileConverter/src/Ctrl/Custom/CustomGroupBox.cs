using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
  /// <summary>
  /// Summary description for CustomGroupBox.
  /// </summary>
  public class CustomGroupBox : GroupBox
  {
    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// CustomGroupBox のデフォルトコンストラクタです。
    /// </summary>
    public CustomGroupBox()
    {
      //
      // Windows フォーム デザイナ サポートに必要です。
      //
      InitializeComponent();
    }

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit Dispose, because managed objects must
      // not be touched from the finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // The base class must still run on both paths to free the native window handle.
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomGroupBox));
      this.SuspendLayout();
      // 
      // CustomGroupBox
      // 
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

    }
    #endregion

  }
}
