/*
 * Dialog for a single setting, Settings.BeepBuzzer. Load copies the stored value into the check
 * box, and Ok writes it back and closes. Cancel closes through its DialogResult and CancelButton
 * without writing anything. Any exception while reading or saving is shown in a message box with
 * its message and full text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace IxreRix
{
	public class SettingsForm : Form
	{
		private GroupBox OnTagReadGroupBox;
		private CheckBox BeepCheckBox;
		private Button CancButton;
		private Button OkButton;
		private Container components;

		public SettingsForm()
		{
			try
			{
				this.InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SettingsForm));
			this.OnTagReadGroupBox = new GroupBox();
			this.BeepCheckBox = new CheckBox();
			this.CancButton = new Button();
			this.OkButton = new Button();
			this.OnTagReadGroupBox.SuspendLayout();
			base.SuspendLayout();
			this.OnTagReadGroupBox.Controls.Add(this.BeepCheckBox);
			this.OnTagReadGroupBox.Location = new Point(12, 12);
			this.OnTagReadGroupBox.Name = "OnTagReadGroupBox";
			this.OnTagReadGroupBox.Size = new Size(390, 50);
			this.OnTagReadGroupBox.TabIndex = 1;
			this.OnTagReadGroupBox.TabStop = false;
			this.OnTagReadGroupBox.Text = "On Tag Read";
			this.BeepCheckBox.AutoSize = true;
			this.BeepCheckBox.Location = new Point(8, 21);
			this.BeepCheckBox.Margin = new Padding(5);
			this.BeepCheckBox.Name = "BeepCheckBox";
			this.BeepCheckBox.Size = new Size(51, 17);
			this.BeepCheckBox.TabIndex = 0;
			this.BeepCheckBox.Text = "Beep";
			this.BeepCheckBox.UseVisualStyleBackColor = true;
			this.CancButton.DialogResult = DialogResult.Cancel;
			this.CancButton.Location = new Point(302, 70);
			this.CancButton.Margin = new Padding(5);
			this.CancButton.Name = "CancButton";
			this.CancButton.Size = new Size(100, 35);
			this.CancButton.TabIndex = 2;
			this.CancButton.Text = "Cancel";
			this.CancButton.UseVisualStyleBackColor = true;
			this.OkButton.DialogResult = DialogResult.OK;
			this.OkButton.Location = new Point(192, 70);
			this.OkButton.Margin = new Padding(5);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new Size(100, 35);
			this.OkButton.TabIndex = 3;
			this.OkButton.Text = "Ok";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += this.OkButton_Click;
			base.AcceptButton = this.OkButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLight;
			base.CancelButton = this.CancButton;
			base.ClientSize = new Size(415, 118);
			base.Controls.Add(this.OkButton);
			base.Controls.Add(this.CancButton);
			base.Controls.Add(this.OnTagReadGroupBox);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "SettingsForm";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Application Settings";
			base.Load += this.SettingsForm_Load;
			this.OnTagReadGroupBox.ResumeLayout(false);
			this.OnTagReadGroupBox.PerformLayout();
			base.ResumeLayout(false);
		}

		private void SettingsForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.BeepCheckBox.Checked = Settings.BeepBuzzer;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				Settings.BeepBuzzer = this.BeepCheckBox.Checked;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Close runs in finally, so the dialog still shuts after the error box if saving
				// throws.
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Container components = this.components;
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
