using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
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

		/// <summary>
		/// Save (readWrite false) reads the configuration pages 00-0F, 80-87, C0-CF and the general
		/// parameters from the reader into a BBConfig and writes it to the file as XML. Open
		/// (readWrite true) reads the file and writes them back to the reader; without writeAll it
		/// leaves out what would change the link: page 80 (IP configuration) and the general
		/// parameters (address and serial settings). The progress bar steps once per value. The
		/// form closes itself at the end.
		/// </summary>
		private unsafe void ThreadConfig()
		{
			PRIVOTEC_ErrorCodes errorCode = PRIVOTEC_ErrorCodes.Success;
			string function = null;
			try
			{
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{
				// just ignore the exception
			}
			try
			{
				BBConfig config = new BBConfig();
				XmlSerializer serializer = new XmlSerializer(typeof(BBConfig));
				if (this._ReadWrite)
				{
					using (StreamReader reader = new StreamReader(this._FileName))
					{
						config = (BBConfig)serializer.Deserialize(reader);
					}
				}
				for (int i = 0; i <= 40 && errorCode == PRIVOTEC_ErrorCodes.Success; i++)
				{
					// Values 0-39 are the pages 00-0F, 80-87 and C0-CF; value 40 is GenConfig.
					int page = i < 16 ? i : (i < 24 ? 0x70 + i : 0xA8 + i);
					PropertyInfo property = typeof(BBConfig).GetProperty(i < 40 ? "Config" + page.ToString("X2") : "GenConfig");
					byte[] data = new byte[i < 40 ? 240 : 8];
					fixed (byte* p = data)
					{
						if (!this._ReadWrite)
						{
							function = i < 40 ? "ReadConfiguration" : "ReadParameters";
							errorCode = i < 40 ? Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, page, p) : Module1.BLUEBOX_ReadParameters(Privotec.Handle, p);
							property.SetValue(config, BitConverter.ToString(data).Replace("-", ""), null);
						}
						else if (this._WriteAll || (i < 40 && page != 0x80))
						{
							Module1.ConvertHexStringToByteArray((string)property.GetValue(config, null)).CopyTo(data, 0);
							function = i < 40 ? "WriteConfiguration" : "WriteParameters";
							errorCode = i < 40 ? Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, page, p) : Module1.BLUEBOX_WriteParameters(Privotec.Handle, p);
						}
					}
					base.Invoke(new MethodInvoker(this.UpdateUserControl));
				}
				if (!this._ReadWrite && errorCode == PRIVOTEC_ErrorCodes.Success)
				{
					using (StreamWriter writer = new StreamWriter(this._FileName))
					{
						serializer.Serialize(writer, config);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Privotec.ShowLibraryError(function, errorCode, this);
				try
				{
					base.Invoke(new MethodInvoker(base.Close));
				}
				catch (InvalidOperationException)
				{
					// The form is already closed
				}
			}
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
