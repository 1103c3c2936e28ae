using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxreRix
{
	public partial class formOpenSaveBBConfig : Form
	{
		private ProgressBar progressBar;
		private Container components;
		private string _FileName;
		private bool _ReadWrite;
		private bool _WriteAll;

		public formOpenSaveBBConfig(string fileName, bool readWrite, bool writeAll)
		{
			try
			{
				this.InitializeComponent();
				// The arguments are stored before Load fires, which is when the worker thread
				// starts.
				this._FileName = fileName;
				this._ReadWrite = readWrite;
				this._WriteAll = writeAll;
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(formOpenSaveBBConfig));
			this.progressBar = new ProgressBar();
			base.SuspendLayout();
			this.progressBar.Dock = DockStyle.Fill;
			this.progressBar.Location = new Point(0, 0);
			this.progressBar.Maximum = 41;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(200, 35);
			this.progressBar.TabIndex = 0;
			this.BackColor = SystemColors.ControlLight;
			base.ClientSize = new Size(200, 35);
			base.Controls.Add(this.progressBar);
			this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "formOpenSaveBBConfig";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "PRIVOTEC Show";
			base.Load += this.formOpenSaveBBConfig_Load;
			base.ResumeLayout(false);
		}

		private void UpdateUserControl()
		{
			// Each call advances one step. Value may not exceed Maximum (41), so one run allows at
			// most 41 calls.
			this.progressBar.Value = this.progressBar.Value + 1;
		}

		private void formOpenSaveBBConfig_Load(object sender, EventArgs e)
		{
			// The work runs on its own en-GB thread, so the Load handler returns and the window
			// can paint meanwhile.
			Thread thread = new Thread(new ThreadStart(this.ThreadConfig));
			thread.CurrentCulture = new CultureInfo("en-GB");
			thread.CurrentUICulture = new CultureInfo("en-GB");
			thread.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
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
