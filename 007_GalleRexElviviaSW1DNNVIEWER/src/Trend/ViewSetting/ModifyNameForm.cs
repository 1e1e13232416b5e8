using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
	/// <summary>
	/// Asks for a name; OK hands it to the owner's delegate, which modifies the name and throws after telling the
	/// user when the name cannot be used, so the dialog stays open for another try.
	/// </summary>
	public class ModifyNameForm : Form
	{
		public delegate void ModifyNameDelegate(Form owner, string name, object option);

		private readonly ModifyNameDelegate action;
		private readonly object option;
		private TextBox textName = new TextBox();

		public ModifyNameForm(ModifyNameDelegate action, object option)
		{
			this.action = action;
			this.option = option;
			Text = "Rename";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 90);
			Label label = new Label();
			label.Text = "New name";
			label.SetBounds(10, 13, 90, 20);
			textName.SetBounds(100, 10, 250, 20);
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			ok.SetBounds(180, 50, 80, 25);
			cancel.SetBounds(270, 50, 80, 25);
			cancel.DialogResult = DialogResult.Cancel;
			ok.Click += delegate
			{
				try
				{
					action(this, textName.Text, option);
				}
				catch (Exception)
				{
					return;
				}
				DialogResult = DialogResult.OK;
			};
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { label, textName, ok, cancel });
		}

		public string ModifiedName
		{
			get { return textName.Text; }
			set { textName.Text = value; }
		}
	}
}
