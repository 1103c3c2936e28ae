/*
 * Lets the user type a raw command, send it to the reader and see the reply. Send (or Enter, since
 * it is the AcceptButton) disables the inputs and starts a worker thread with en-GB culture. That
 * thread converts the text to a native buffer, calls BLUEBOX_GenericCommand and writes either the
 * reply or the library error text into labelReply through the thread-safe helpers. It then frees
 * both buffers and re-enables the inputs. The Send button's disabled state doubles as the "busy"
 * flag that FormClosing checks. PrivotecGenericCommandUserControl embeds the form as a borderless
 * child.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxreRix
{
	public partial class SendCommandForm : Form
	{
		private TextBox textBoxCommand;
		private Button buttonSend;
		private TableLayoutPanel tableLayoutPanelMain;
		private Label labelReply;
		private Label labelCommand;
		private Label labelResponse;
		private Container components;

		public SendCommandForm()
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SendCommandForm));
			this.textBoxCommand = new TextBox();
			this.buttonSend = new Button();
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.labelReply = new Label();
			this.labelCommand = new Label();
			this.labelResponse = new Label();
			this.tableLayoutPanelMain.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanelMain.SetColumnSpan(this.textBoxCommand, 3);
			this.textBoxCommand.Dock = DockStyle.Fill;
			this.textBoxCommand.Location = new Point(13, 27);
			this.textBoxCommand.Margin = new Padding(3, 3, 3, 20);
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.Size = new Size(368, 22);
			this.textBoxCommand.TabIndex = 0;
			this.textBoxCommand.TextAlign = HorizontalAlignment.Center;
			this.buttonSend.Dock = DockStyle.Fill;
			this.buttonSend.Location = new Point(147, 120);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new Size(100, 35);
			this.buttonSend.TabIndex = 1;
			this.buttonSend.Text = "Send";
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += this.buttonSend_Click;
			this.tableLayoutPanelMain.ColumnCount = 3;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelMain.Controls.Add(this.textBoxCommand, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonSend, 1, 4);
			this.tableLayoutPanelMain.Controls.Add(this.labelReply, 0, 3);
			this.tableLayoutPanelMain.Controls.Add(this.labelCommand, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.labelResponse, 0, 2);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.Padding = new Padding(10);
			this.tableLayoutPanelMain.RowCount = 5;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.tableLayoutPanelMain.Size = new Size(394, 164);
			this.tableLayoutPanelMain.TabIndex = 2;
			this.labelReply.AutoSize = true;
			this.labelReply.BackColor = SystemColors.ControlLight;
			this.tableLayoutPanelMain.SetColumnSpan(this.labelReply, 3);
			this.labelReply.Dock = DockStyle.Fill;
			this.labelReply.Location = new Point(13, 83);
			this.labelReply.Margin = new Padding(3, 0, 3, 20);
			this.labelReply.Name = "labelReply";
			this.labelReply.Size = new Size(368, 14);
			this.labelReply.TabIndex = 2;
			this.labelReply.Text = "###";
			this.labelReply.TextAlign = ContentAlignment.TopCenter;
			this.labelCommand.AutoSize = true;
			this.labelCommand.Dock = DockStyle.Fill;
			this.labelCommand.Location = new Point(13, 10);
			this.labelCommand.Name = "labelCommand";
			this.labelCommand.Size = new Size(128, 14);
			this.labelCommand.TabIndex = 3;
			this.labelCommand.Text = "Command";
			this.labelCommand.TextAlign = ContentAlignment.MiddleLeft;
			this.labelResponse.AutoSize = true;
			this.labelResponse.Dock = DockStyle.Fill;
			this.labelResponse.Location = new Point(13, 69);
			this.labelResponse.Name = "labelResponse";
			this.labelResponse.Size = new Size(128, 14);
			this.labelResponse.TabIndex = 4;
			this.labelResponse.Text = "Response";
			this.labelResponse.TextAlign = ContentAlignment.MiddleLeft;
			base.AcceptButton = this.buttonSend;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLight;
			base.ClientSize = new Size(394, 164);
			base.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "SendCommandForm";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "PRIVOTEC Show";
			base.FormClosing += this.SendCommandForm_FormClosing;
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			base.ResumeLayout(false);
		}

		private void DisableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonSend, false);
			Module1.SetControlEnabledThreadSafe(this.textBoxCommand, false);
		}

		private void EnableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonSend, true);
			Module1.SetControlEnabledThreadSafe(this.textBoxCommand, true);
		}

		/// <summary>
		/// The disabled Send button is the busy flag: buttonSend_Click sets it and the worker's
		/// finally clears it, so closing is refused until the command has finished.
		/// </summary>
		private void SendCommandForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!this.buttonSend.Enabled)
			{
				MessageBox.Show("Send command in progress.\n\nWait the end of send command before closing the application.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			// The inputs are disabled before the thread starts, so a second click or Enter press
			// can't start an overlapping command.
			this.DisableControls();
			Thread thread = new Thread(new ThreadStart(this.SendCommandThread));
			thread.CurrentCulture = new CultureInfo("en-GB");
			thread.CurrentUICulture = new CultureInfo("en-GB");
			thread.Start();
		}

		/// <summary>
		/// Sends the typed command to the reader and shows its reply, or the library error.
		/// </summary>
		private unsafe void SendCommandThread()
		{
			// Both pointers start null, so the finally block sees null for any buffer not yet
			// created when an exception occurs.
			sbyte* command = null;
			sbyte* reply = null;
			try
			{
				command = Module1.CreateSByteFromString(Module1.GetTextBoxTextThreadSafe(this.textBoxCommand));
				// The reply buffer is built from a 256-space string, converted the same way as the
				// command.
				reply = Module1.CreateSByteFromString(new string(' ', 256));
				BLUEBOX_ErrorCodes errorCode = Module1.BLUEBOX_GenericCommand(Privotec.Handle, command, reply);
				// On success the reply buffer is converted back to a string; otherwise the label
				// shows the library's error text for GenericCommand and the returned code.
				Module1.SetLabelTextThreadSafe(this.labelReply, errorCode == BLUEBOX_ErrorCodes.Success ? Module1.CreateStringFromSByte(reply) : Privotec.GetLibraryError("GenericCommand", errorCode));
			}
			finally
			{
				Module1.FreeIntPtrSBytePointer(command);
				Module1.FreeIntPtrSBytePointer(reply);
				// Re-enabling here, even if the call threw, is what lets the form close again.
				this.EnableControls();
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

	/// <summary>
	/// The command tree's generic command panel: SendCommandForm shown inside it.
	/// </summary>
	public class PrivotecGenericCommandUserControl : MyBaseUserControl
	{
		public PrivotecGenericCommandUserControl()
		{
			// Making the form non-top-level, borderless and fill-docked lets it be added as an
			// ordinary child control of this panel.
			SendCommandForm form = new SendCommandForm();
			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			this.Controls.Add(form);
			form.Show();
		}
	}
}
