/*
 * Shows a reader's EPC C1G2 parameters and edits them, running each device call on a new worker
 * thread. Load and Read unpack the shared byte block into whichever settings controls sit in the
 * config table, Write packs those controls into the block first, and Default resets the device.
 * Each button disables the panel and raises BeforeBegin on the UI thread. The worker then
 * re-enables the panel and raises AfterEnd, or AfterCfg after a successful reset, from its own
 * thread. Disabling the buttons keeps a second operation from starting while a worker uses the
 * block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace IxreRix
{
	public partial class PrivotecEPCC1G2ConfigurationUserControl : UserControl
	{
		/// <summary>
		/// Disposing components also disposes the ToolTip, because the ToolTip was created in that
		/// container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The outer 50% columns of the five-column main table centre three 100-pixel button
		/// columns in row 1, above a 100-pixel row where the group box spans all five columns. The
		/// config table gets no settings controls here, so the Contains checks elsewhere decide
		/// which settings take part.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.tableLayoutPanelMain = new TableLayoutPanel();
			this.groupBoxConfig = new GroupBox();
			this.tableLayoutPanelConfig = new TableLayoutPanel();
			this.buttonRead = new Button();
			this.buttonWrite = new Button();
			this.buttonDefault = new Button();
			this.ConfigToolTip = new ToolTip(this.components);
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxConfig.SuspendLayout();
			base.SuspendLayout();
			this.tableLayoutPanelMain.ColumnCount = 5;
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
			this.tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new Point(0, 0);
			this.tableLayoutPanelMain.Margin = new Padding(0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 3;
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 100f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
			this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanelMain.Size = new Size(450, 300);
			this.tableLayoutPanelMain.TabIndex = 2;
			this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 5);
			this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
			this.groupBoxConfig.Dock = DockStyle.Fill;
			this.groupBoxConfig.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.groupBoxConfig.Location = new Point(0, 0);
			this.groupBoxConfig.Margin = new Padding(0, 0, 0, 10);
			this.groupBoxConfig.Name = "groupBoxConfig";
			this.groupBoxConfig.Size = new Size(450, 90);
			this.groupBoxConfig.TabIndex = 1;
			this.groupBoxConfig.TabStop = false;
			this.groupBoxConfig.Text = "EPC C1G2 Configuration";
			this.tableLayoutPanelConfig.ColumnCount = 5;
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30f));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.tableLayoutPanelConfig.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
			this.tableLayoutPanelConfig.Dock = DockStyle.Fill;
			this.tableLayoutPanelConfig.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tableLayoutPanelConfig.Location = new Point(3, 18);
			this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
			this.tableLayoutPanelConfig.Padding = new Padding(6, 5, 6, 5);
			this.tableLayoutPanelConfig.RowCount = 1;
			this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
			this.tableLayoutPanelConfig.Size = new Size(444, 69);
			this.tableLayoutPanelConfig.TabIndex = 0;
			this.buttonRead.Dock = DockStyle.Fill;
			this.buttonRead.Location = new Point(78, 103);
			this.buttonRead.Name = "buttonRead";
			this.buttonRead.Size = new Size(94, 34);
			this.buttonRead.TabIndex = 2;
			this.buttonRead.Text = "Read";
			this.buttonRead.UseVisualStyleBackColor = true;
			this.buttonRead.Click += this.buttonRead_Click;
			this.buttonWrite.Dock = DockStyle.Fill;
			this.buttonWrite.Location = new Point(178, 103);
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.Size = new Size(94, 34);
			this.buttonWrite.TabIndex = 3;
			this.buttonWrite.Text = "Write";
			this.buttonWrite.UseVisualStyleBackColor = true;
			this.buttonWrite.Click += this.buttonWrite_Click;
			this.buttonDefault.Dock = DockStyle.Fill;
			this.buttonDefault.Location = new Point(278, 103);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new Size(94, 34);
			this.buttonDefault.TabIndex = 4;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += this.buttonDefault_Click;
			base.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Margin = new Padding(0);
			this.Name = "PrivotecEPCC1G2ConfigurationUserControl";
			this.Size = new Size(450, 300);
			this.Load += this.PrivotecCfgUserControl_Load;
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxConfig.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The accessors are Synchronized, which locks on the instance so concurrent subscriptions
		/// can't overwrite each other's combined delegate.
		/// </summary>
		public event BeforeBeginEventHandler BeforeBegin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.beforeBeginEventHandler = (BeforeBeginEventHandler)Delegate.Combine(this.beforeBeginEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.beforeBeginEventHandler = (BeforeBeginEventHandler)Delegate.Remove(this.beforeBeginEventHandler, value);
			}
		}

		protected virtual void OnBeforeBegin()
		{
			// The local copy means a handler removed on another thread between the null check and
			// the call can't cause a call on null.
			BeforeBeginEventHandler beforeBeginEvent = this.beforeBeginEventHandler;
			if (beforeBeginEvent != null)
			{
				beforeBeginEvent(this, new EventArgs());
			}
		}

		public event AfterEndEventHandler AfterEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.afterEndEventHandler = (AfterEndEventHandler)Delegate.Combine(this.afterEndEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.afterEndEventHandler = (AfterEndEventHandler)Delegate.Remove(this.afterEndEventHandler, value);
			}
		}

		protected virtual void OnAfterEnd()
		{
			// This is called from the workers' finally blocks, so its handlers run on that worker
			// thread, not on the UI thread.
			AfterEndEventHandler afterEndEvent = this.afterEndEventHandler;
			if (afterEndEvent != null)
			{
				afterEndEvent(this, new EventArgs());
			}
		}

		public event AfterCfgEventHandler AfterCfg
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.afterCfgEventHandler = (AfterCfgEventHandler)Delegate.Combine(this.afterCfgEventHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.afterCfgEventHandler = (AfterCfgEventHandler)Delegate.Remove(this.afterCfgEventHandler, value);
			}
		}

		protected virtual void OnAfterCfg(string Address, string BaudRate, string DataBits, string StopBits, string Parity, string IP, string Port)
		{
			// Only ThreadDefault raises this, after a successful reset and on its worker thread;
			// the seven strings go unchanged into AfterCfgEventArgs.
			AfterCfgEventHandler afterCfgEvent = this.afterCfgEventHandler;
			if (afterCfgEvent != null)
			{
				afterCfgEvent(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
			}
		}

		/// <summary>
		/// Performs the same read as the Read button, so the panel opens showing the device's
		/// current values.
		/// </summary>
		private void PrivotecCfgUserControl_Load(object sender, EventArgs e)
		{
			try
			{
				this.DisableControls();
				this.OnBeforeBegin();
				Thread thread = new Thread(new ThreadStart(this.ThreadRead));
				// The worker thread formats with en-GB whatever the user's own culture settings
				// are.
				thread.CurrentCulture = new CultureInfo("en-GB");
				thread.CurrentUICulture = new CultureInfo("en-GB");
				// Started after Load: under Mono, InvokeRequired holds once the window is made.
				BeginInvoke(new MethodInvoker(thread.Start));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// EnableControls is called from worker threads, so each change goes through
		/// Module1.SetControlEnabledThreadSafe rather than setting Enabled directly.
		/// </summary>
		private void EnableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonRead, true);
			Module1.SetControlEnabledThreadSafe(this.buttonWrite, true);
			Module1.SetControlEnabledThreadSafe(this.buttonDefault, true);
			Module1.SetControlEnabledThreadSafe(this.groupBoxConfig, true);
		}

		private void DisableControls()
		{
			Module1.SetControlEnabledThreadSafe(this.buttonRead, false);
			Module1.SetControlEnabledThreadSafe(this.buttonWrite, false);
			Module1.SetControlEnabledThreadSafe(this.buttonDefault, false);
			Module1.SetControlEnabledThreadSafe(this.groupBoxConfig, false);
		}

		private unsafe void ThreadDefault()
		{
			// Starts as a general error, so if the default call throws, the code takes the
			// AfterEnd path and reports this code.
			PRIVOTEC_ErrorCodes lastError = PRIVOTEC_ErrorCodes.PRIVOTEC_GENERAL_ERROR;
			MessageBoxManager.Register();
			try
			{
				lastError = Module1.BLUEBOX_DefaultConfiguration(Privotec.Handle);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// This runs even when the default call fails or throws: listeners receive these
				// fixed connection values only when it succeeded, and the buttons are re-enabled.
				if (lastError == PRIVOTEC_ErrorCodes.Success)
				{
					this.OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
				}
				else
				{
					// A failure raises AfterEnd instead, so listeners get exactly one of the two
					// events.
					this.OnAfterEnd();
				}
				this.EnableControls();
				// Runs last, after the controls are re-enabled, with the final code whether or not
				// it is Success.
				Privotec.ShowLibraryError("PRIVOTEC_DefaultParameters", lastError, this);
			}
		}

		private void ThreadRead()
		{
			this.ThreadParameters(false);
		}

		private void ThreadWrite()
		{
			this.ThreadParameters(true);
		}

		/// <summary>
		/// Reads the EPC C1G2 block into the panel, or writes the block buttonWrite_Click packed.
		/// </summary>
		private unsafe void ThreadParameters(bool write)
		{
			// Stays a general error if the device call throws, and that is the code passed to
			// ShowLibraryError.
			PRIVOTEC_ErrorCodes lastError = PRIVOTEC_ErrorCodes.PRIVOTEC_GENERAL_ERROR;
			try
			{
				// A NotSupportedException from registration is ignored, so the device call still
				// runs.
				MessageBoxManager.Register();
			}
			catch (NotSupportedException)
			{
			}
			try
			{
				// fixed pins the block so the native call gets a stable pointer; a read fills the
				// block in place.
				fixed (byte* parameters = this.EPCC1G2Parameters)
				{
					lastError = write ? Module1.BLUEBOX_WriteEPCC1G2Parameters(Privotec.Handle, parameters) : Module1.BLUEBOX_ReadEPCC1G2Parameters(Privotec.Handle, parameters);
				}
				if (!write && lastError == PRIVOTEC_ErrorCodes.Success)
				{
					// Invoke runs the unpack on the UI thread and waits for it, so the controls
					// are filled before finally re-enables them. An exception thrown there comes
					// back to this thread's catch.
					base.Invoke(new MethodInvoker(this.UpdateEPCC1G2Parameters));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Runs after success, failure or a caught exception, so AfterEnd follows the
				// BeforeBegin raised by the button or by Load.
				this.OnAfterEnd();
				this.EnableControls();
				Privotec.ShowLibraryError(write ? "PRIVOTEC_WriteEPCC1G2Parameters" : "PRIVOTEC_ReadEPCC1G2Parameters", lastError, this);
			}
		}

		private void UpdateEPCC1G2Parameters()
		{
			// Each setting is unpacked only when its control is in the config table. Byte 0 holds
			// the inventory mode Id, 1 the link frequency Id, 2 the coding index, 3 the modulation
			// index, and 4 the EPC size index shifted left one. Bit 0 of byte 5 is the AFI flag,
			// and byte 6 is the AFI value.
			if (this.tableLayoutPanelConfig.Controls.Contains(this.InventoryModeComboBox))
			{
				// The table lookup assumes a row whose Id matches this byte; with no match
				// rows[0] throws, and an unmatched text makes FindString return -1, which clears
				// the selection.
				byte index = this.EPCC1G2Parameters[0];
				DataRow[] rows = this.InventoryModeDataTable.Select(string.Format("Id = '{0}'", index.ToString()));
				this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindString(rows[0]["Value"].ToString());
			}
			if (this.tableLayoutPanelConfig.Controls.Contains(this.LinkFrequencyComboBox))
			{
				byte index = this.EPCC1G2Parameters[1];
				DataRow[] rows = this.LinkFrequencyDataTable.Select(string.Format("Id = '{0}'", index.ToString()));
				this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindString(rows[0]["Value"].ToString());
			}
			if (this.tableLayoutPanelConfig.Controls.Contains(this.CodingComboBox))
			{
				// The byte is used directly as the item index, so a value past the last item
				// throws ArgumentOutOfRangeException.
				this.CodingComboBox.SelectedIndex = (int)this.EPCC1G2Parameters[2];
			}
			if (this.tableLayoutPanelConfig.Controls.Contains(this.ModulationIndexComboBox))
			{
				this.ModulationIndexComboBox.SelectedIndex = (int)this.EPCC1G2Parameters[3];
			}
			if (this.tableLayoutPanelConfig.Controls.Contains(this.EPCSizeComboBox))
			{
				// Write stores the index shifted left one, and this shift undoes it: 6 >> 1
				// selects item 3, and bit 0 is dropped.
				this.EPCSizeComboBox.SelectedIndex = this.EPCC1G2Parameters[4] >> 1;
			}
			if (this.tableLayoutPanelConfig.Controls.Contains(this.AFICheckBox))
			{
				// Only bit 0 sets the check box, and the hex box receives byte 6 whatever the flag
				// says.
				if ((this.EPCC1G2Parameters[5] & 1) > 0)
				{
					this.AFICheckBox.Checked = true;
				}
				else
				{
					this.AFICheckBox.Checked = false;
				}
				byte[] afi = new byte[1];
				afi[0] = this.EPCC1G2Parameters[6];
				this.AFIHexTextBox.WriteBytes(afi);
			}
		}

		private void buttonRead_Click(object sender, EventArgs e)
		{
			try
			{
				this.DisableControls();
				this.OnBeforeBegin();
				Thread thread = new Thread(new ThreadStart(this.ThreadRead));
				thread.CurrentCulture = new CultureInfo("en-GB");
				thread.CurrentUICulture = new CultureInfo("en-GB");
				thread.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void buttonWrite_Click(object sender, EventArgs e)
		{
			try
			{
				// Zeroing first means a setting whose control is absent goes out as 0, except
				// inventory mode, which falls back to 2 below.
				Array.Clear(this.EPCC1G2Parameters, 0, this.EPCC1G2Parameters.Length);
				if (this.tableLayoutPanelConfig.Controls.Contains(this.InventoryModeComboBox))
				{
					// The combo box text must match a Value row exactly; otherwise rows[0] throws
					// and the catch below reports it before any thread starts.
					DataRow[] rows = this.InventoryModeDataTable.Select(string.Format("Value = '{0}'", this.InventoryModeComboBox.Text));
					this.EPCC1G2Parameters[0] = Convert.ToByte(rows[0]["Id"]);
				}
				else
				{
					this.EPCC1G2Parameters[0] = 2;
				}
				if (this.tableLayoutPanelConfig.Controls.Contains(this.LinkFrequencyComboBox))
				{
					DataRow[] rows = this.LinkFrequencyDataTable.Select(string.Format("Value = '{0}'", this.LinkFrequencyComboBox.Text));
					this.EPCC1G2Parameters[1] = Convert.ToByte(rows[0]["Id"]);
				}
				if (this.tableLayoutPanelConfig.Controls.Contains(this.CodingComboBox))
				{
					// With nothing selected, SelectedIndex is -1, which the byte cast turns into
					// 255 in the default unchecked context.
					this.EPCC1G2Parameters[2] = (byte)this.CodingComboBox.SelectedIndex;
				}
				if (this.tableLayoutPanelConfig.Controls.Contains(this.ModulationIndexComboBox))
				{
					this.EPCC1G2Parameters[3] = (byte)this.ModulationIndexComboBox.SelectedIndex;
				}
				if (this.tableLayoutPanelConfig.Controls.Contains(this.EPCSizeComboBox))
				{
					// Item 3 is stored as 6 with bit 0 clear, which matches the >> 1 in
					// UpdateEPCC1G2Parameters.
					this.EPCC1G2Parameters[4] = (byte)(this.EPCSizeComboBox.SelectedIndex << 1);
				}
				if (this.tableLayoutPanelConfig.Controls.Contains(this.AFICheckBox))
				{
					this.EPCC1G2Parameters[5] = (byte)((!this.AFICheckBox.Checked) ? 0 : 1);
					byte[] afi = this.AFIHexTextBox.ReadBytes();
					// Only the first byte the hex box returns is kept.
					this.EPCC1G2Parameters[6] = afi[0];
				}
				// Disabling the controls and raising BeforeBegin come after packing, so a failed
				// lookup above leaves the panel enabled and raises neither BeforeBegin nor
				// AfterEnd.
				this.DisableControls();
				this.OnBeforeBegin();
				Thread thread = new Thread(new ThreadStart(this.ThreadWrite));
				thread.CurrentCulture = new CultureInfo("en-GB");
				thread.CurrentUICulture = new CultureInfo("en-GB");
				thread.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void buttonDefault_Click(object sender, EventArgs e)
		{
			try
			{
				this.DisableControls();
				this.OnBeforeBegin();
				// The reset runs on its own thread like read and write, but it reports through
				// AfterCfg on success instead of AfterEnd.
				Thread thread = new Thread(new ThreadStart(this.ThreadDefault));
				thread.CurrentCulture = new CultureInfo("en-GB");
				thread.CurrentUICulture = new CultureInfo("en-GB");
				thread.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The hex box is editable only while the AFI flag is checked, yet buttonWrite_Click packs
		/// its value into byte 6 either way.
		/// </summary>
		private void AFICheckBox_CheckedChange(object sender, EventArgs e)
		{
			if (this.AFICheckBox.Checked)
			{
				this.AFIHexTextBox.Enabled = true;
			}
			else
			{
				this.AFIHexTextBox.Enabled = false;
			}
		}
	}
}
