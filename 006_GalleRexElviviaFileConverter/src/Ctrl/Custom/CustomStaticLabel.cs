/*
 * A plain WinForms Label whose only addition is that its constructor applies the designer
 * resources stored for this type.
 */
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// 独自Labelコントロール(Static者)
    /// </summary>
    public class CustomStaticLabel : Label
    {
        private System.ComponentModel.IContainer components;

        #region 破棄

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is non-null; base disposal
            // always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// デザイン サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomStaticLabel));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomStaticLabel()
        {
            // Loads the "$this" entries from the resources for CustomStaticLabel and applies them
            // to the label.
            InitializeComponent();
        }

        #endregion
    }
}
