/*
 * Lets the user pick whether quick save is used and which PC key acts as the COPY key. The dialog
 * opens on UI.Config's current values and keeps the chosen key in its own field. Only the OK click
 * handler writes both values back into UI.Config.
 */
using System;
using System.Windows.Forms;

namespace ui
{
	/// <summary>
	/// The environment settings dialog: whether quick save is used, and the PC key that the core
	/// maps onto the emulated machine's COPY key. OK stores both into UI.Config; Cancel and
	/// closing store nothing.
	/// </summary>
	public class EnvConfigForm : System.Windows.Forms.Form

	{
		public EnvConfigForm()
		{
			this.InitializeComponent();
			this.QuickSaveCheckBox.Checked = UI.Config.QuickSave();
			this.SetCopyKey(UI.Config.CopyKey());
		}

		private void InitializeComponent()

		{	this.QuickSaveCheckBox = new System.Windows.Forms.CheckBox();
			this.CopyKeyLabel = new System.Windows.Forms.Label();
			this.CopyKeyBox = new System.Windows.Forms.TextBox();
			this.ConfigOKButton = new System.Windows.Forms.Button();
			this.ConfigCancelButton = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.QuickSaveCheckBox.AutoSize = true;
			this.QuickSaveCheckBox.Location = new System.Drawing.Point(12, 12);
			this.QuickSaveCheckBox.Name = "QuickSaveCheckBox";
			this.QuickSaveCheckBox.Size = new System.Drawing.Size(150, 16);
			this.QuickSaveCheckBox.TabIndex = 0;
			this.QuickSaveCheckBox.Text = "クイックセーブを使う";
			this.CopyKeyLabel.AutoSize = true;
			this.CopyKeyLabel.Location = new System.Drawing.Point(12, 43);
			this.CopyKeyLabel.Name = "CopyKeyLabel";
			this.CopyKeyLabel.Size = new System.Drawing.Size(60, 12);
			this.CopyKeyLabel.Text = "COPYキー";
			this.CopyKeyBox.Location = new System.Drawing.Point(80, 40);
			this.CopyKeyBox.Name = "CopyKeyBox";
			this.CopyKeyBox.ReadOnly = true;
			this.CopyKeyBox.Size = new System.Drawing.Size(150, 19);
			this.CopyKeyBox.TabIndex = 1;
			this.CopyKeyBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CopyKeyBox_KeyDown);
			this.ConfigOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ConfigOKButton.Location = new System.Drawing.Point(74, 74);
			this.ConfigOKButton.Name = "ConfigOKButton";
			this.ConfigOKButton.Size = new System.Drawing.Size(75, 23);
			this.ConfigOKButton.TabIndex = 2;
			this.ConfigOKButton.Text = "OK";
			this.ConfigOKButton.Click += new System.EventHandler(this.ConfigOKButton_Click);
			this.ConfigCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ConfigCancelButton.Location = new System.Drawing.Point(155, 74);
			this.ConfigCancelButton.Name = "ConfigCancelButton";
			this.ConfigCancelButton.Size = new System.Drawing.Size(75, 23);
			this.ConfigCancelButton.TabIndex = 3;
			this.ConfigCancelButton.Text = "キャンセル";
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(242, 109);
			base.Controls.Add(this.QuickSaveCheckBox);
			base.Controls.Add(this.CopyKeyLabel);
			base.Controls.Add(this.CopyKeyBox);
			base.Controls.Add(this.ConfigOKButton);
			base.Controls.Add(this.ConfigCancelButton);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "EnvConfigForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "環境設定";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Windows gives a form no KeyDown for PrintScreen, so the host hands that key over through
		/// MainForm.PressPrintScreenKey, as if it had been pressed in the key box.
		/// </summary>
		public void PressPrintScreenKey()
		{
			this.SetCopyKey(System.Windows.Forms.Keys.PrintScreen);
		}

		private void SetCopyKey(System.Windows.Forms.Keys key)
		{
			// The key is kept as a Keys value apart from the box text, so OK stores the value
			// itself rather than its printed name.
			this.CopyKey = key;
			this.CopyKeyBox.Text = key.ToString();
		}

		private void CopyKeyBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.SetCopyKey(e.KeyCode);
			// Stops the key from going on to KeyPress, so pressing it only records it as the copy
			// key.
			e.SuppressKeyPress = true;
		}

		private void ConfigOKButton_Click(object sender, EventArgs e)
		{
			UI.Config.QuickSave(this.QuickSaveCheckBox.Checked);
			UI.Config.CopyKey(this.CopyKey);
		}

		private CheckBox QuickSaveCheckBox;

		private Label CopyKeyLabel;

		private TextBox CopyKeyBox;

		private Button ConfigOKButton;

		private Button ConfigCancelButton;

		private Keys CopyKey;
	}
}
