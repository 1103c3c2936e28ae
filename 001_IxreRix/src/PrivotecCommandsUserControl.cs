/*
 * Shows a two-pane command browser: a tree of command names on the left and, on the right, a panel
 * holding the control for the selected command. On each selection the control first raises its own
 * AfterSelect to the host. It then stops any command worker still running, using the shared
 * Privotec thread and its two wait events. Next it picks a control by testing the node Name
 * against exact names, prefixes and substrings in a fixed order, and puts that control alone in
 * the panel. Each chosen control's begin, end and configuration events come back here: the tree is
 * disabled while a command runs, re-enabled afterwards, and each event is raised again to the
 * host. Nodes are owner-drawn, and a node whose Tag is a true bool gets a key icon before its
 * text.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace IxreRix
{
	public partial class PrivotecCommandsUserControl : UserControl
	{
		/// <summary>
		/// Grid with two columns: the command tree group sits in column 0 at a fixed 200 pixels,
		/// and the command view panel takes the remaining width in column 1.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.GroupBox groupBoxCommandList;
		/// <summary>
		/// Public so other code can fill it with nodes. Each node's Name picks the panel that
		/// opens, and a Tag holding true gets the key icon when drawn.
		/// </summary>
		public System.Windows.Forms.TreeView treeViewCommandList;
		/// <summary>
		/// Holds the key image, looked up by its "Key.png" key when nodes are drawn.
		/// </summary>
		private System.Windows.Forms.ImageList imageListCommand;
		/// <summary>
		/// Shows the control of the selected command; each selection branch clears it before adding
		/// its new control.
		/// </summary>
		private System.Windows.Forms.Panel panelCommandView;
		/// <summary>
		/// Owns components such as the image list, so they are disposed together with this control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PrivotecConfigurationUserControl _privotecConfiguration;

		/// <summary>
		/// InitializeComponent must run before anything else here, because the child controls do
		/// not exist until it has created them.
		/// </summary>
		public PrivotecCommandsUserControl()
		{
			InitializeComponent();
			this.Text = "PRIVOTEC Show";
			// Docking to Fill makes the control cover the whole client area of whatever container
			// it is added to.
			this.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// The component container, and with it the image list, is disposed only on an explicit
		/// Dispose, not from a finalizer; the base call then releases the child controls and the
		/// window handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls, sets their layout and fonts, wires the tree's DrawNode and
		/// AfterSelect handlers and loads the key image from the resources. Layout is suspended
		/// while properties are set and resumed at the end without forcing an immediate layout
		/// pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivotecCommandsUserControl));
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxCommandList = new System.Windows.Forms.GroupBox();
			this.treeViewCommandList = new System.Windows.Forms.TreeView();
			this.imageListCommand = new System.Windows.Forms.ImageList(this.components);
			this.panelCommandView = new System.Windows.Forms.Panel();
			this.tableLayoutPanelMain.SuspendLayout();
			this.groupBoxCommandList.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 2;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.panelCommandView, 1, 0);
			this.tableLayoutPanelMain.Controls.Add(this.groupBoxCommandList, 0, 0);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 1;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(735, 450);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// groupBoxCommandList
			// 
			this.groupBoxCommandList.Controls.Add(this.treeViewCommandList);
			this.groupBoxCommandList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCommandList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxCommandList.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCommandList.Margin = new System.Windows.Forms.Padding(0);
			this.groupBoxCommandList.Name = "groupBoxCommandList";
			this.groupBoxCommandList.Padding = new System.Windows.Forms.Padding(6, 11, 6, 5);
			this.groupBoxCommandList.Size = new System.Drawing.Size(200, 450);
			this.groupBoxCommandList.TabIndex = 3;
			this.groupBoxCommandList.TabStop = false;
			this.groupBoxCommandList.Text = "Commands";
			// 
			// treeViewCommandList
			// 
			this.treeViewCommandList.BackColor = System.Drawing.SystemColors.ControlLight;
			this.treeViewCommandList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewCommandList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewCommandList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeViewCommandList.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeViewCommandList.Indent = 20;
			this.treeViewCommandList.ItemHeight = 20;
			this.treeViewCommandList.Location = new System.Drawing.Point(6, 26);
			this.treeViewCommandList.Name = "treeViewCommandList";
			this.treeViewCommandList.Size = new System.Drawing.Size(188, 419);
			this.treeViewCommandList.TabIndex = 2;
			this.treeViewCommandList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewCommandList_DrawNode);
			this.treeViewCommandList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCommandList_AfterSelect);
			// 
			// imageListCommand
			// 
			this.imageListCommand.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCommand.ImageStream")));
			this.imageListCommand.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListCommand.Images.SetKeyName(0, "Key.png");
			// 
			// panelCommandView
			// 
			this.panelCommandView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCommandView.Location = new System.Drawing.Point(220, 0);
			this.panelCommandView.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
			this.panelCommandView.Name = "panelCommandView";
			this.panelCommandView.Size = new System.Drawing.Size(495, 450);
			this.panelCommandView.TabIndex = 4;
			// 
			// PrivotecCommandsUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PrivotecCommandsUserControl";
			this.Size = new System.Drawing.Size(735, 450);
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.groupBoxCommandList.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Gives read-only access to the stored configuration control field; no setter is offered.
		/// </summary>
		public PrivotecConfigurationUserControl PrivotecConfiguration
		{
			get
			{
				return this._privotecConfiguration;
			}
		}

		/// <summary>
		/// Shows a control that runs a command. Its BeforeBegin and AfterEnd events are routed to
		/// this class, so the tree is disabled while the command runs and the host is told when it
		/// starts and ends.
		/// </summary>
		private void AddGenericControlToCommandViewPanel(MyBaseUserControl control)
		{
			control.Dock = DockStyle.Fill;
			control.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
			control.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
			// Clearing before adding makes the new control the only child; otherwise the old and
			// new controls would both dock Fill in the same panel.
			this.panelCommandView.Controls.Clear();
			this.panelCommandView.Controls.Add(control);
		}

		/// <summary>
		/// Works like the generic helper but also handles AfterCfg, which configuration panels
		/// raise with connection settings. That handler re-enables the tree and passes the seven
		/// values on to the host.
		/// </summary>
		private void AddConfigControlToCommandViewPanel(MyBaseUserControl control)
		{
			control.Dock = DockStyle.Fill;
			control.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
			control.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
			control.AfterCfg += new AfterCfgEventHandler(PrivotecCommandsUserControl_AfterCfg);
			this.panelCommandView.Controls.Clear();
			this.panelCommandView.Controls.Add(control);
		}

		/// <summary>
		/// Delegate with the TreeView event signature, so the host receives the tree's selection
		/// with this control as the sender.
		/// </summary>
		public delegate void AfterSelectEventHandler(object sender, TreeViewEventArgs e);
		public event PrivotecCommandsUserControl.AfterSelectEventHandler AfterSelect;
		/// <summary>
		/// Raised at the start of every selection, before any running command is stopped, and also
		/// by CloseCommandView with a blank node.
		/// </summary>
		protected virtual void OnAfterSelect(TreeViewEventArgs e)
		{
			if (this.AfterSelect != null)
			{
				this.AfterSelect(this, e);
			}
		}
		public event BeforeBeginEventHandler BeforeBegin;
		/// <summary>
		/// Raised after a command panel reports that it began, once the tree has been disabled. A
		/// fresh EventArgs is sent with this control as sender, not the panel.
		/// </summary>
		protected virtual void OnBeforeBegin()
		{
			if (this.BeforeBegin != null)
			{
				this.BeforeBegin(this, new EventArgs());
			}
		}
		public event AfterEndEventHandler AfterEnd;
		/// <summary>
		/// Raised after a panel reports that its command ended, once the tree has been enabled
		/// again.
		/// </summary>
		protected virtual void OnAfterEnd()
		{
			if (this.AfterEnd != null)
			{
				this.AfterEnd(this, new EventArgs());
			}
		}
		public event AfterCfgEventHandler AfterCfg;
		/// <summary>
		/// Packs the seven settings strings into a new AfterCfgEventArgs, so the host sees this
		/// control as the sender. Nothing is raised when no handler is attached.
		/// </summary>
		protected virtual void OnAfterCfg(String Address, String BaudRate, String DataBits, String StopBits, String Parity, String IP, String Port)		    
		{
			if (this.AfterCfg != null)
			{
				this.AfterCfg(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
			}
		}

		/// <summary>
		/// Stops the running command as a new selection does and closes its panel, so that the
		/// host's Disconnect leaves no panel on a closed handle.
		/// </summary>
		public void CloseCommandView()
		{
			// Runs the selection handler with a blank node, so the worker-stop logic runs exactly
			// as it does for a real selection. The host's AfterSelect handlers also receive that
			// blank node.
			this.treeViewCommandList_AfterSelect(this, new TreeViewEventArgs(new TreeNode()));
			// Clearing afterwards leaves the view empty, whatever the selection step added or left
			// in place.
			this.panelCommandView.Controls.Clear();
		}

		// A tree node has been selected, show the matching user control in the display area.
		private void treeViewCommandList_AfterSelect(object sender, TreeViewEventArgs e)
		{			
			// Command event handler
			this.OnAfterSelect(e);
			// If a previous command thread is running, stop it
			if ((Privotec.CmdThread != null) && (Privotec.CmdThread.IsAlive))
			{				
				// Signals the worker to stop; the handler then waits for it, so a new panel is not
				// shown while the old command is still running.
				Privotec.EventStopCmdThread.Set();
				// The thread may have ended between the first check and this one; in that case
				// there is nothing to wait for.
				if (Privotec.CmdThread.IsAlive)
				{
					// Waits in 100 ms slices for the worker's stopped signal; passing true exits
					// the synchronization context during each wait. Example: a worker that takes
					// 350 ms to stop gives three timeouts, each followed by a pump, and the fourth
					// wait returns true.
					while (!Privotec.EventCmdThreadStopped.WaitOne(100, true))
					{
						// Pumps the message queue on each slice so the window keeps painting. This
						// also means other queued UI events, including handlers of this control,
						// can run during the wait.
						Application.DoEvents();
						// Leaves the loop if the thread has ended without setting the stopped
						// event; otherwise the loop would never return.
						if (!Privotec.CmdThread.IsAlive)
						{
							break;
						}
					}						
				}
			}
			#region Config commands
			// Only the first matching branch runs, so order matters. An exact name or a longer
			// substring must be tested before any shorter substring it also contains.
			if (e.Node.Name == "privotec_generic_command")
			{
				// The generic command control is created without the node name.
				AddGenericControlToCommandViewPanel(new PrivotecGenericCommandUserControl());
			}
			#region KlExtCmdId
			else if ((e.Node.Name == "klext_lf_configuration") || (e.Node.Name == "klext_hf_configuration"))
			{
				// The LF and HF names both open this control, which receives the name to tell them
				// apart.
				this.AddConfigControlToCommandViewPanel(new KlExtConfigurationUserControl(e.Node.Name));
			}
			#endregion KlExtCmdId
			else if (e.Node.Name.Contains("_usb_serial_number"))
			{				
				// Must stay above the "_serial_number" test. For example "x_usb_serial_number"
				// also contains "_serial_number", so swapping the two would open the plain serial
				// number control.
				this.AddConfigControlToCommandViewPanel(new PrivotecUsbSerialNumberUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_serial_number"))
			{				
				this.AddConfigControlToCommandViewPanel(new PrivotecSerialNumberUserControl(e.Node.Name));
			}			
			else if (e.Node.Name.Contains("_mac_address"))
			{				
				this.AddConfigControlToCommandViewPanel(new PrivotecMacAddressUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_ip_configuration"))
			{
				// From here on, each "_..._configuration" substring test runs before the exact RF
				// lists and the generic "_configuration" fallback further down, so a name holding
				// one of these substrings never reaches them.
				this.AddConfigControlToCommandViewPanel(new PrivotecEthernetConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_remote_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecServerConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_auto_connection_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecAutoConnConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_profibus_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new BlueboxProfibusConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_profinet_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new BlueboxProfinetConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_wiegand_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecWiegandConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_canbus_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecCanBusConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name == "privotec_sae_j1939_name")
			{
				// Exact match; this name has no "_configuration" text, so no substring test above
				// or below would take it.
				this.AddConfigControlToCommandViewPanel(new PrivotecSAEJ1939NAMEUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_bluetooth_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new BlueboxBluetoothConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_keyboard_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecKeyboardConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_spontaneous_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecSptConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_io_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecIOConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_new_rf_configuration"))
			{
				// Tested ahead of the exact RF lists below. A name containing
				// "_new_rf_configuration" opens this control even if it looks like one of those
				// list entries.
				this.AddConfigControlToCommandViewPanel(new PrivotecNewRfConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_new_epc_c1g2_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecNewEpcC1G2ConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_dyn_power_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecPowerConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_tuning_configuration"))
			{
				this.AddConfigControlToCommandViewPanel(new PrivotecTuningConfigurationUserControl(e.Node.Name));
			}
			#region RFID COMMANDS
			else if ((e.Node.Name == "privotec_industrial_hf_mid_single_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_hf_mid_single_rf_configuration_from_1.19") ||
					 (e.Node.Name == "privotec_industrial_hf_mid_single_ixdevan_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_hf_long_single_rf_configuration") ||					 
					 (e.Node.Name == "privotec_industrial_hf_long_single_rf_configuration_from_1.14") ||
					 (e.Node.Name == "privotec_industrial_hf_long_quad_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_hf_long_quad_rf_configuration_from_1.05") ||
					 (e.Node.Name == "privotec_industrial_act_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_short_single_rf_configuration_from_2.00") ||
					 (e.Node.Name == "privotec_industrial_uhf_short_single_rf_configuration_from_2.02") ||
					 (e.Node.Name == "privotec_industrial_uhf_short_single_rf_configuration_from_2.12") ||
					 (e.Node.Name == "privotec_industrial_uhf_short_single_rf_configuration_from_3.00") ||
					 (e.Node.Name == "privotec_industrial_uhf_mid_single_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_rf_configuration_from_2.00") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_rf_configuration_from_2.06") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_rf_configuration_from_3.00") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_telletia_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_telletia_rf_configuration_from_1.04") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_followme_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_followme_rf_configuration_from_2.00") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_followme_rf_configuration_from_3.00") ||
					 (e.Node.Name == "bbgen2_industrial_hf_mid_single_rf_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_rf_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_rf_configuration_from_1.05") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_rf_configuration_from_1.08") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_rf_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_long_quad_rf_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_rf_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_rf_configuration_from_1.01") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_rf_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_rf_configuration_from_2.06") ||					 
					 (e.Node.Name == "bbgen2_basic_uhf_mid_single_rf_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_mid_single_rf_configuration_from_1.01") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_rf_configuration") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_rf_configuration_from_1.01") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_rf_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_rf_configuration_from_2.06") ||
					 (e.Node.Name == "bbgen2_oem_uhf_rf_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_rf_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_rf_configuration_from_1.05") ||
					 (e.Node.Name == "privotec_oem_uhf_rf_configuration_from_1.06") ||
					 (e.Node.Name == "privotec_oem_uhf_mid_single_rf_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_single_rf_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_dual_rf_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_quad_rf_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_rf_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_rf_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_rf_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_rf_configuration_from_1.08") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_rf_configuration_from_1.08") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_rf_configuration_from_1.08") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_rf_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_rf_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_rf_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_ixnovia_rf_configuration"))
			{
				// Exact names only. A name missing from this list skips this branch and, unless a
				// later test matches, falls through to the generic "_configuration" control.
				PrivotecRfConfigurationUserControl privotecRfConfigurationUserControl = new PrivotecRfConfigurationUserControl(e.Node.Name);
				// Wires the three events by hand instead of calling
				// AddConfigControlToCommandViewPanel. The effect is the same, except that Dock is
				// set after the control is added.
				privotecRfConfigurationUserControl.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
				privotecRfConfigurationUserControl.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
				privotecRfConfigurationUserControl.AfterCfg += new AfterCfgEventHandler(PrivotecCommandsUserControl_AfterCfg);
				this.panelCommandView.Controls.Clear();
				this.panelCommandView.Controls.Add(privotecRfConfigurationUserControl);
				privotecRfConfigurationUserControl.Dock = DockStyle.Fill;
			}
			else if ((e.Node.Name == "privotec_cx_uhf_rf_2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_short_rf_2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_mid_rf_2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_quad_rf_2_configuration") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_rf_2_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_rf_2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_rf_2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_long_quad_rf_2_configuration"))
			{
				// Names with "_rf_2_" open the second RF control. They also contain
				// "_configuration", so this branch must stay above the fallback.
				PrivotecRf2ConfigurationUserControl privotecRf2ConfigurationUserControl = new PrivotecRf2ConfigurationUserControl(e.Node.Name);
				privotecRf2ConfigurationUserControl.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
				privotecRf2ConfigurationUserControl.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
				privotecRf2ConfigurationUserControl.AfterCfg += new AfterCfgEventHandler(PrivotecCommandsUserControl_AfterCfg);
				this.panelCommandView.Controls.Clear();
				this.panelCommandView.Controls.Add(privotecRf2ConfigurationUserControl);
				privotecRf2ConfigurationUserControl.Dock = DockStyle.Fill;
			}
			else if ((e.Node.Name == "privotec_industrial_uhf_short_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_short_single_epc_c1g2_configuration_from_3.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration_from_3.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_1.08") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_3.00") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_long_quad_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.05") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.06") ||
					 (e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.16") ||
					 (e.Node.Name == "bbgen2_basic_uhf_mid_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_configuration") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.00") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.05") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.06") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.16") ||
					 (e.Node.Name == "bbgen2_oem_uhf_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_epc_c1g2_configuration_from_1.05") ||
					 (e.Node.Name == "privotec_oem_uhf_epc_c1g2_configuration_from_1.06") ||
					 (e.Node.Name == "privotec_oem_uhf_epc_c1g2_configuration_from_1.19") ||
					 (e.Node.Name == "privotec_oem_uhf_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_dual_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_quad_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_single_epc_c1g2_configuration_from_1.19") ||
					 (e.Node.Name == "privotec_oem_uhf_dual_epc_c1g2_configuration_from_1.19") ||
					 (e.Node.Name == "privotec_oem_uhf_quad_epc_c1g2_configuration_from_1.19") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_1.03") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_epc_c1g2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_1.14") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_1.14") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_1.14") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_2.01") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_2.21") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_2.21") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_2.21"))
			{
				// Exact EPC C1G2 names, handled the same way as the RF list above with their own
				// control.
				PrivotecEPCC1G2ConfigurationUserControl privotecEPCC1G2ConfigurationUserControl = new PrivotecEPCC1G2ConfigurationUserControl(e.Node.Name);
				privotecEPCC1G2ConfigurationUserControl.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
				privotecEPCC1G2ConfigurationUserControl.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
				privotecEPCC1G2ConfigurationUserControl.AfterCfg += new AfterCfgEventHandler(PrivotecCommandsUserControl_AfterCfg);
				this.panelCommandView.Controls.Clear();
				this.panelCommandView.Controls.Add(privotecEPCC1G2ConfigurationUserControl);
				privotecEPCC1G2ConfigurationUserControl.Dock = DockStyle.Fill;
			}
			else if ((e.Node.Name == "bbgen2_basic_uhf_short_single_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "privotec_oem_uhf_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_mid_single_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "bbgen2_industrial_uhf_long_quad_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "bbgen2_desktop_uhf_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_dual_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_long_single_epc_c1g2_2_configuration") ||
					 (e.Node.Name == "privotec_cx_uhf_mid_single_epc_c1g2_2_configuration"))
			{
				// The "_epc_c1g2_2_" names get a separate control. They do not equal any name in
				// the previous list, so the two lists do not overlap.
				PrivotecEPCC1G22ConfigurationUserControl privotecEPCC1G22ConfigurationUserControl = new PrivotecEPCC1G22ConfigurationUserControl(e.Node.Name);
				privotecEPCC1G22ConfigurationUserControl.BeforeBegin += new BeforeBeginEventHandler(PrivotecCommandsUserControl_BeforeBegin);
				privotecEPCC1G22ConfigurationUserControl.AfterEnd += new AfterEndEventHandler(PrivotecCommandsUserControl_AfterEnd);
				privotecEPCC1G22ConfigurationUserControl.AfterCfg += new AfterCfgEventHandler(PrivotecCommandsUserControl_AfterCfg);
				this.panelCommandView.Controls.Clear();
				this.panelCommandView.Controls.Add(privotecEPCC1G22ConfigurationUserControl);
				privotecEPCC1G22ConfigurationUserControl.Dock = DockStyle.Fill;
			}
			else if ((e.Node.Name == "privotec_industrial_uhf_short_single_rf_configuration") ||
					 (e.Node.Name == "privotec_industrial_uhf_long_quad_rf_configuration") ||
					 (e.Node.Name == "privotec_portal_uhf_rf_configuration"))
			{
				// These three exact names get the UHF RF control; without this branch they would
				// reach the generic configuration control below.
				this.AddConfigControlToCommandViewPanel(new PrivotecUhfRfConfigurationUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_configuration"))
			{
				// Fallback for any name containing "_configuration" that no earlier branch took.
				// Every later branch therefore sees only names without that text.
				this.AddConfigControlToCommandViewPanel(new PrivotecConfigurationUserControl(e.Node.Name));
			}		
			else if (e.Node.Name == "privotec_uhf_rf_region")
			{
				// Exact name, reached only because it does not contain "_configuration".
				this.AddConfigControlToCommandViewPanel(new BlueboxUHFRFRegionUserControl(e.Node.Name));
			}
			else if (e.Node.Name == "privotec_date_time")
			{
				// Reading the date and time has its own control, which gets the name; setting it
				// goes to the set-commands control in the next branch.
				this.AddGenericControlToCommandViewPanel(new BlueboxDateTimeUserControl(e.Node.Name));
			}
			else if (e.Node.Name == "privotec_set_date_time")
			{
				// The set commands panel holds the date/time section.
				this.AddGenericControlToCommandViewPanel(new PrivotecSetCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name == "privotec_data_request")
			{
				// The data request, queue request and records controls take no arguments.
				this.AddGenericControlToCommandViewPanel(new PrivotecDataRequestUserControl());
			}
			else if (e.Node.Name == "privotec_queue_request")
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecQueueRequestUserControl());
			}
			else if (e.Node.Name == "privotec_records")
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecReadAllRegistrationsUserControl());
			}
			else if ((e.Node.Name.StartsWith("privotec_set_output_")) ||
					 (e.Node.Name == "klext_status_notify"))
			{
				// Receives the TreeNode itself rather than its Name, like the other node-based
				// controls further down.
				this.AddGenericControlToCommandViewPanel(new PrivotecSetCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name == "klext_reader_status")
			{
				// The exact "klext_reader_status" test must come before the "_reader_status"
				// substring test, which this name would also match.
				this.AddGenericControlToCommandViewPanel(new KlExtReaderStatusUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_reader_status"))
			{
				// Any other name containing "_reader_status" opens the general reader status
				// control.
				this.AddGenericControlToCommandViewPanel(new PrivotecReaderStatusUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_hardware_status"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecHardwareStatusUserControl(e.Node.Name));
			}
			else if (e.Node.Name.Contains("_hardware_test"))
			{
				// The hardware test control receives the whole node; hardware status above
				// receives only the name.
				this.AddGenericControlToCommandViewPanel(new PrivotecHardwareTestUserControl(e.Node));
			}
			else if ((e.Node.Name == "privotec_get_temperature") ||
					 (e.Node.Name == "privotec_cx_uhf_get_temperature"))
			{
				// Only these two exact names open the temperature control.
				this.AddGenericControlToCommandViewPanel(new PrivotecTemperatureUserControl(e.Node.Name));
			}			
			else if (e.Node.Name.StartsWith("privotec_uhf_reflected_power"))
			{
				// Prefix tests like this one match only names that begin with the text, unlike the
				// Contains tests elsewhere.
				this.AddGenericControlToCommandViewPanel(new PrivotecUhfReflectedPowerUserControl(e.Node));
			}
			else if (e.Node.Name.StartsWith("privotec_uhf_tuning_info"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecUhfTuningInfoUserControl(e.Node));
			}
			else if (e.Node.Name.StartsWith("privotec_uhf_benchmarks"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecBenchmarksUserControl(e.Node));
			}
			else if (e.Node.Name.StartsWith("privotec_set_rf_reading_test"))
			{
				// The RF reading test, tag coding and RF on/off names all reuse the set-commands
				// control with their node.
				this.AddGenericControlToCommandViewPanel(new PrivotecSetCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name.StartsWith("privotec_uhf_rf_power_test")) ||
					 (e.Node.Name.StartsWith("privotec_uhf_rf_sensitivity_test")))
			{
				// Power test names and sensitivity test names share one control.
				this.AddGenericControlToCommandViewPanel(new PrivotecRfPowerTestConfigurationUserControl(e.Node));
			}
			else if (e.Node.Name.StartsWith("privotec_set_tag_coding"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecSetCmdxxUserControl(e.Node));
			}			
			else if (e.Node.Name.Contains("_set_rf_on_off"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecSetCmdxxUserControl(e.Node));
			}			
			else
			#region Manage tags
			if ((e.Node.Name.Contains("_read_id_EM4305"))   ||
				(e.Node.Name.Contains("_read_id_T5557"))   ||
				(e.Node.Name.Contains("_read_id_Q5"))      ||
				(e.Node.Name.Contains("_read_id_HITAG_"))  ||
				(e.Node.Name.Contains("_read_id_TITAN")))
			{
				// Read-ID names for the listed tag families share one control, which is passed the
				// node.
				this.AddGenericControlToCommandViewPanel(new PrivotecReadIDxxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_write_EM4305"))  ||
					 (e.Node.Name.Contains("_write_T5557"))  ||
					 (e.Node.Name.Contains("_write_Q5"))     ||
				     (e.Node.Name.Contains("_write_HITAG_")))
			{
				// Write names for the same families, apart from the TITAN family, share the write
				// control.
				this.AddGenericControlToCommandViewPanel(new PrivotecWriteROUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_login_HITAG_")) ||
					 (e.Node.Name.Contains("_login_TITAN")))
			{
				// Login names for the HITAG and TITAN families open the login control.
				this.AddGenericControlToCommandViewPanel(new PrivotecLoginxxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_read_page_HITAG_"))
			{
				// This read-page control also serves ISO15693 pages and MIFARE, NTAG and SR176
				// blocks below.
				this.AddGenericControlToCommandViewPanel(new BlueboxReadPagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_write_page_HITAG_"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecWritePagexxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_reset_TITAN")) ||
					 (e.Node.Name.Contains("_write_password_TITAN")))
			{
				// The TITAN reset and password-write names go to the generic tag-command control.
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_selective_read_TITAN"))
			{
				// The selective TITAN read uses the multi-page read control, as ISO15693
				// multi-page and ISO18K6 reads do further down.
				this.AddGenericControlToCommandViewPanel(new BlueboxReadMultiPagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_selective_write_TITAN"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecWriteMultiPagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_inventory_ISO15693"))
			{
				// ISO15693 inventory uses the shared inventory control, as the ISO14443 and
				// PICOPASS names do below.
				this.AddGenericControlToCommandViewPanel(new PrivotecInventoryCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_read_page_ISO15693"))
			{
				this.AddGenericControlToCommandViewPanel(new BlueboxReadPagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_read_multi_page_ISO15693"))
			{
				// "_read_multi_page_ISO15693" does not contain "_read_page_ISO15693", so the
				// earlier page test does not take these names.
				this.AddGenericControlToCommandViewPanel(new BlueboxReadMultiPagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_write_page_ISO15693"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecWritePagexxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_write_multi_page_ISO15693"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecWriteMultiPagexxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_lock_page_ISO15693")) ||
					 (e.Node.Name.Contains("_lock_multi_page_ISO15693")))
			{
				// Single-page and multi-page lock names both go to the tag-command control.
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name.Contains("_get_system_info_ISO15693"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if (e.Node.Name == "privotec_write_AFI_ISO15693")
			{
				// Exact AFI names; they contain none of the page substrings tested above, so only
				// these tests catch them.
				this.AddGenericControlToCommandViewPanel(new PrivotecWritePagexxUserControl(e.Node));
			}
			else if (e.Node.Name == "privotec_lock_AFI_ISO15693")
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_ICODE_SLI_S")))
			{
				// Any name containing "_ICODE_SLI_S" goes to the tag-command control.
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_inventory_ISO14443A")) ||
					 (e.Node.Name.Contains("_inventory_ISO14443B")) ||
					 (e.Node.Name.Contains("_inventory_PICOPASS")))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecInventoryCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_read_block_MIFARE_"))  ||
					 (e.Node.Name.Contains("_read_block_NTAG21")) ||
					 (e.Node.Name.Contains("_read_block_SR176")))
			{
				// Block reads for MIFARE, NTAG21x and SR176 reuse the page read control.
				this.AddGenericControlToCommandViewPanel(new BlueboxReadPagexxUserControl(e.Node));
			}
			else if ((e.Node.Name.Contains("_write_block_MIFARE_")) ||
					 (e.Node.Name.Contains("_write_block_NTAG21")) ||
					 (e.Node.Name.Contains("_write_block_SR176")))
			{
				// Block writes for the same families reuse the page write control.
				this.AddGenericControlToCommandViewPanel(new PrivotecWritePagexxUserControl(e.Node));
			}
	        else if (e.Node.Name == "privotec_inventory_ISO18K62_n")
	        {
		        // The ISO18K62 exact names split into inventory, multi-page read and page write
		        // controls.
		        this.AddGenericControlToCommandViewPanel(new PrivotecInventoryCmdxxUserControl(e.Node));
	        }
	        else if (e.Node.Name == "privotec_read_ISO18K62_n")
	        {
		        this.AddGenericControlToCommandViewPanel(new BlueboxReadMultiPagexxUserControl(e.Node));
	        }
	        else if (e.Node.Name == "privotec_write_ISO18K62_n")
	        {
		        this.AddGenericControlToCommandViewPanel(new PrivotecWritePagexxUserControl(e.Node));
			}
	        else if ((e.Node.Name == "privotec_inventory_ISO18K63_n")  ||
				     (e.Node.Name == "privotec_inventory_ISO18K63_with_RSSI_n"))
	        {
		        // Both ISO18K63 inventory variants, with and without RSSI, use the inventory
		        // control.
		        this.AddGenericControlToCommandViewPanel(new PrivotecInventoryCmdxxUserControl(e.Node));
	        }
			else if ((e.Node.Name == "privotec_program_epc_ISO18K63_n") ||
					 (e.Node.Name == "privotec_lock_ISO18K63_n") ||
					 (e.Node.Name == "privotec_kill_ISO18K63_n"))
		    {
			    // Program EPC, lock and kill names share the tag-command control.
			    this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
		    }
	        else if (e.Node.Name == "privotec_read_ISO18K63_n")
	        {
		        this.AddGenericControlToCommandViewPanel(new BlueboxReadMultiPagexxUserControl(e.Node));
	        }
	        else if ((e.Node.Name == "privotec_write_ISO18K63_n") ||
				     (e.Node.Name == "privotec_block_write_ISO18K63_n"))
	        {
				// Single and block writes for ISO18K63 both use the multi-page write control.
				this.AddGenericControlToCommandViewPanel(new PrivotecWriteMultiPagexxUserControl(e.Node));
			}
			else if (e.Node.Name == "privotec_qt_command_MONZA_4QT_n")
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name == "privotec_read_onchip_rssi_MAGNUS_S2_n") ||
					 (e.Node.Name == "privotec_read_onchip_rssi_MAGNUS_S3_n"))
			{
				// The two on-chip RSSI reads use the tag-command control; the sensor-code and
				// temperature reads below use the run-command control instead.
				this.AddGenericControlToCommandViewPanel(new PrivotecTagCmdxxUserControl(e.Node));
			}
			else if ((e.Node.Name == "privotec_read_sensor_code_MAGNUS_S2_n") ||
					 (e.Node.Name == "privotec_read_sensor_code_MAGNUS_S3_n") ||
					 (e.Node.Name == "privotec_read_temperature_MAGNUS_S3_n"))
			{
				this.AddGenericControlToCommandViewPanel(new PrivotecRunCmdxxUserControl(e.Node));
			}
	        else if ((e.Node.Name == "privotec_read_temperature_CYCLON_n") ||
				     (e.Node.Name == "privotec_read_pressure_CYCLON_n"))
	        {
		        // Temperature and pressure reads for this tag family use the run-command control.
		        this.AddGenericControlToCommandViewPanel(new PrivotecRunCmdxxUserControl(e.Node));
	        }			
			else if (e.Node.Name.StartsWith("privotec_dump_"))
			{
				// Every "privotec_dump_" name opens the dump panel, with the node passed so it can
				// tell which dump was chosen.
				this.AddGenericControlToCommandViewPanel(new PrivotecDumpUserControl(e.Node));
			}
			else if (e.Node.Name == "cyleren_hf_work_cycles")
			{
				// The two cycle views are exact names and each receives only the name.
				this.AddGenericControlToCommandViewPanel(new CylerenHfWorkCyclesUserControl(e.Node.Name));
			}
			else if (e.Node.Name == "cyleren_hf_write_cycles")
			{
				this.AddGenericControlToCommandViewPanel(new CylerenHfWriteCyclesUserControl(e.Node.Name));
			}
			else if (e.Node.Name.StartsWith("telvitia_"))
			{
				// Both tests run for every "telvitia_" name. A name matching neither test leaves
				// the current panel in place.
				if (e.Node.Name.Contains("_accessory_tag_code"))
				{
					this.AddGenericControlToCommandViewPanel(new TelvitiaAccessoryTagCodeUserControl(e.Node.Name));
				}
				if (e.Node.Name.Contains("_accessory_vertical_incline"))
				{
					this.AddGenericControlToCommandViewPanel(new TelvitiaAccessoryVerticalInclineUserControl(e.Node.Name));
				}
			}
			else if (e.Node.Name.Contains("_peripheral_register"))
			{
				// Last test. A name matching no branch leaves the earlier panel in place, though
				// any running command was already stopped above.
				this.AddGenericControlToCommandViewPanel(new BlueboxReadWritePeripheralRegisterUserControl(e.Node.Name));
			}
			#endregion Manage tags
			#endregion RFID COMMANDS
			#endregion Config commands			
		}

		// Translate the events from user controls.
		/// <summary>
		/// Draws a command's text, with the key image in front of a protected or private command
		/// (its node's Tag is true).
		/// </summary>
		private void treeViewCommandList_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Copy of the node's bounds; it is shifted right when an icon is drawn, so the
			// background and text start after the icon.
			Rectangle bounds = e.Bounds;
			// Only a boxed bool equal to true counts; a null Tag or a Tag of any other type draws
			// plain text.
			if (e.Node.Tag is bool && (bool)e.Node.Tag)
			{
				// Centres the 16x16 icon vertically: with ItemHeight 20, (20 - 16) / 2 = 2, so the
				// icon sits 2 pixels below the row top.
				e.Graphics.DrawImage(this.imageListCommand.Images["Key.png"], bounds.Left, bounds.Top + (bounds.Height - 16) / 2, 16, 16);
				// Moves the text area 18 pixels right, 16 for the icon plus a 2-pixel gap. The
				// width is unchanged, so the rectangle also extends 18 pixels further right.
				bounds.Offset(18, 0);
			}
			// Selection is read from the draw state flags, not from the tree's SelectedNode.
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			// The background is the system highlight when the node is selected, and the tree's own
			// back colour otherwise; the brush is disposed right after the fill.
			using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : this.treeViewCommandList.BackColor))
			{
				e.Graphics.FillRectangle(back, bounds);
			}
			// Text is drawn with TextRenderer in the tree's font, centred vertically. Its colour
			// follows the same selected or unselected choice as the background.
			TextRenderer.DrawText(e.Graphics, e.Node.Text, this.treeViewCommandList.Font, bounds,
				selected ? SystemColors.HighlightText : this.treeViewCommandList.ForeColor, TextFormatFlags.VerticalCenter);
		}

		private void PrivotecCommandsUserControl_BeforeBegin(object sender, System.EventArgs e)
		{
		    // When a panel starts a command, the tree view is passed to Module1.SetControlEnabledThreadSafe
		    // with false. The start notice is then forwarded to the host.
		    Module1.SetControlEnabledThreadSafe(this.treeViewCommandList, false);
			this.OnBeforeBegin();
		}
		/// <summary>
		/// Re-enables the tree through the same thread-safe helper before telling the host the
		/// command ended, so a new selection is possible again.
		/// </summary>
		private void PrivotecCommandsUserControl_AfterEnd(object sender, System.EventArgs e)
		{
		    Module1.SetControlEnabledThreadSafe(this.treeViewCommandList, true);
			this.OnAfterEnd();
		}
		/// <summary>
		/// A configuration result also re-enables the tree; the settings strings are then passed on
		/// to the host unchanged.
		/// </summary>
		private void PrivotecCommandsUserControl_AfterCfg(object sender, AfterCfgEventArgs e)
		{
		    Module1.SetControlEnabledThreadSafe(this.treeViewCommandList, true);
			this.OnAfterCfg(e.Address, e.BaudRate, e.DataBits, e.StopBits, e.Parity, e.IP, e.Port);
		}
	}
}
