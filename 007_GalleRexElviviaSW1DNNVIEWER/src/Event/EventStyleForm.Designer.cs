namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    partial class EventStyleForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventStyleForm));
            this.groupBox_color = new System.Windows.Forms.GroupBox();
            this.groupBox_column = new System.Windows.Forms.GroupBox();
            this.checkedListBox_column = new System.Windows.Forms.CheckedListBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_apply = new System.Windows.Forms.Button();
            this.groupBox_column.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_color
            // 
            resources.ApplyResources(this.groupBox_color, "groupBox_color");
            this.groupBox_color.Name = "groupBox_color";
            // 
            // groupBox_column
            // 
            resources.ApplyResources(this.groupBox_column, "groupBox_column");
            this.groupBox_column.Controls.Add(this.checkedListBox_column);
            this.groupBox_column.Name = "groupBox_column";
            // 
            // checkedListBox_column
            // 
            resources.ApplyResources(this.checkedListBox_column, "checkedListBox_column");
            this.checkedListBox_column.CheckOnClick = true;
            this.checkedListBox_column.Name = "checkedListBox_column";
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Name = "button_cancel";
            // 
            // button_apply
            // 
            resources.ApplyResources(this.button_apply, "button_apply");
            this.button_apply.Name = "button_apply";
            this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
            // 
            // EventStyleForm
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox_color);
            this.Controls.Add(this.groupBox_column);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventStyleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.groupBox_column.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_color;
        private System.Windows.Forms.GroupBox groupBox_column;
        private System.Windows.Forms.CheckedListBox checkedListBox_column;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_apply;
    }
}
