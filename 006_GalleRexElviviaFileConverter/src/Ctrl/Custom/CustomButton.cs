using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
  /// <summary>
  /// Summary description for CustomButton.
  /// </summary>
  public class CustomButton : Button
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// 再入防止用
    /// </summary>
    bool isLocked;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit Dispose, not during finalization,
      // where managed objects may already be gone.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomButton));
      this.SuspendLayout();
      // 
      // CustomButton
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Font = null;
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// フォームのデフォルトコンストラクタです。
    /// </summary>
    public CustomButton()
    {
      //
      // Windows フォーム デザイナ サポートに必要です。
      //
      InitializeComponent();
    }

    /// <summary>Raises the <see cref="E:System.Windows.Forms.Control.Click"></see> event when the control is clicked.</summary>
    /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data. </param>
    protected override void OnClick(EventArgs e)
    {
      // 再入防止 または OnClickEventを後から接続したとき
      if (isLocked)
      {
        // 何もしない
        return;
      }

      // The flag is set before the base call so that a click raised again while the Click handlers
      // run is ignored instead of nesting.
      isLocked = true;
      try
      {
        base.OnClick(e);
      }
      finally
      {
        // The flag is cleared in finally so that an exception from a handler cannot leave the
        // button ignoring every later click.
        isLocked = false;
      }
    }
  }
}
