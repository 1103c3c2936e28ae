/*
 * Windows Forms test front end that reads tags from a BLUEBOX reader over RS232 through the
 * BLUEBOXLib interface and lists them in a grid. At load the form restores the device address and
 * serial settings from "BLUEBOX Test.ini" in the startup folder, and at close it writes them back.
 * Start runs a chain of library calls (init, set address, set channel, open, firmware check,
 * parameter read) and then starts a polling thread. The thread collects tags every 10 ms and hands
 * each one to the UI thread through Invoke, where repeated sightings raise a count. Stop only
 * clears ThreadRun, after which the thread closes the library itself and restores the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;

namespace BLUEBOX_Test
{

	/// <summary>
	/// Designer-style form whose controls are exposed as properties over backing fields, so the
	/// Click handlers stay attached when a control instance is assigned.
	/// </summary>
	[DesignerGenerated()]
	public class MainForm : Form
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not during finalization;
			// the base form is disposed in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainFormMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainFormTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.StartButton = new System.Windows.Forms.Button();
            this.RS232GroupBox = new System.Windows.Forms.GroupBox();
            this.RS232TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.PortNameLabel = new System.Windows.Forms.Label();
            this.BaudRateLabel = new System.Windows.Forms.Label();
            this.DataBitsLabel = new System.Windows.Forms.Label();
            this.StopBitsLabel = new System.Windows.Forms.Label();
            this.ParityLabel = new System.Windows.Forms.Label();
            this.PortNameComboBox = new System.Windows.Forms.ComboBox();
            this.BaudRateComboBox = new System.Windows.Forms.ComboBox();
            this.DataBitsComboBox = new System.Windows.Forms.ComboBox();
            this.StopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.ParityComboBox = new System.Windows.Forms.ComboBox();
            this.TagDataGridView = new System.Windows.Forms.DataGridView();
            this.AntennaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InputColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TagTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressGroupBox = new System.Windows.Forms.GroupBox();
            this.AddressPanel = new System.Windows.Forms.Panel();
            this.AddressTextBox = new System.Windows.Forms.TextBox();
            this.MainFormMenuStrip.SuspendLayout();
            this.MainFormTableLayoutPanel.SuspendLayout();
            this.RS232GroupBox.SuspendLayout();
            this.RS232TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TagDataGridView).BeginInit();
            this.AddressGroupBox.SuspendLayout();
            this.AddressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainFormMenuStrip
            // 
            this.MainFormMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.AboutToolStripMenuItem});
            this.MainFormMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MainFormMenuStrip.Name = "MainFormMenuStrip";
            this.MainFormMenuStrip.Size = new System.Drawing.Size(632, 24);
            this.MainFormMenuStrip.TabIndex = 0;
            this.MainFormMenuStrip.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.AboutToolStripMenuItem.Text = "About";
            // 
            // MainFormTableLayoutPanel
            // 
            this.MainFormTableLayoutPanel.ColumnCount = 2;
            this.MainFormTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.MainFormTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainFormTableLayoutPanel.Controls.Add(this.StartButton, 0, 0);
            this.MainFormTableLayoutPanel.Controls.Add(this.RS232GroupBox, 0, 2);
            this.MainFormTableLayoutPanel.Controls.Add(this.TagDataGridView, 1, 0);
            this.MainFormTableLayoutPanel.Controls.Add(this.AddressGroupBox, 0, 1);
            this.MainFormTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainFormTableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.MainFormTableLayoutPanel.Name = "MainFormTableLayoutPanel";
            this.MainFormTableLayoutPanel.RowCount = 3;
            this.MainFormTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.MainFormTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.MainFormTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainFormTableLayoutPanel.Size = new System.Drawing.Size(632, 422);
            this.MainFormTableLayoutPanel.TabIndex = 4;
            // 
            // StartButton
            // 
            this.StartButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StartButton.Location = new System.Drawing.Point(10, 10);
            this.StartButton.Margin = new System.Windows.Forms.Padding(10);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(130, 30);
            this.StartButton.TabIndex = 0;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            // 
            // RS232GroupBox
            // 
            this.RS232GroupBox.Controls.Add(this.RS232TableLayoutPanel);
            this.RS232GroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RS232GroupBox.Location = new System.Drawing.Point(10, 115);
            this.RS232GroupBox.Margin = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.RS232GroupBox.Name = "RS232GroupBox";
            this.RS232GroupBox.Size = new System.Drawing.Size(130, 297);
            this.RS232GroupBox.TabIndex = 1;
            this.RS232GroupBox.TabStop = false;
            this.RS232GroupBox.Text = "RS232";
            // 
            // RS232TableLayoutPanel
            // 
            this.RS232TableLayoutPanel.ColumnCount = 1;
            this.RS232TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.RS232TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.Controls.Add(this.PortNameLabel, 0, 0);
            this.RS232TableLayoutPanel.Controls.Add(this.BaudRateLabel, 0, 2);
            this.RS232TableLayoutPanel.Controls.Add(this.DataBitsLabel, 0, 4);
            this.RS232TableLayoutPanel.Controls.Add(this.StopBitsLabel, 0, 6);
            this.RS232TableLayoutPanel.Controls.Add(this.ParityLabel, 0, 8);
            this.RS232TableLayoutPanel.Controls.Add(this.PortNameComboBox, 0, 1);
            this.RS232TableLayoutPanel.Controls.Add(this.BaudRateComboBox, 0, 3);
            this.RS232TableLayoutPanel.Controls.Add(this.DataBitsComboBox, 0, 5);
            this.RS232TableLayoutPanel.Controls.Add(this.StopBitsComboBox, 0, 7);
            this.RS232TableLayoutPanel.Controls.Add(this.ParityComboBox, 0, 9);
            this.RS232TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RS232TableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.RS232TableLayoutPanel.Margin = new System.Windows.Forms.Padding(5);
            this.RS232TableLayoutPanel.Name = "RS232TableLayoutPanel";
            this.RS232TableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            this.RS232TableLayoutPanel.RowCount = 11;
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RS232TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.RS232TableLayoutPanel.Size = new System.Drawing.Size(124, 278);
            this.RS232TableLayoutPanel.TabIndex = 0;
            // 
            // PortNameLabel
            // 
            this.PortNameLabel.AutoSize = true;
            this.PortNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortNameLabel.Location = new System.Drawing.Point(8, 5);
            this.PortNameLabel.Name = "PortNameLabel";
            this.PortNameLabel.Size = new System.Drawing.Size(108, 20);
            this.PortNameLabel.TabIndex = 0;
            this.PortNameLabel.Text = "Port";
            this.PortNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BaudRateLabel
            // 
            this.BaudRateLabel.AutoSize = true;
            this.BaudRateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaudRateLabel.Location = new System.Drawing.Point(8, 50);
            this.BaudRateLabel.Name = "BaudRateLabel";
            this.BaudRateLabel.Size = new System.Drawing.Size(108, 20);
            this.BaudRateLabel.TabIndex = 1;
            this.BaudRateLabel.Text = "Baud rate";
            this.BaudRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataBitsLabel
            // 
            this.DataBitsLabel.AutoSize = true;
            this.DataBitsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataBitsLabel.Location = new System.Drawing.Point(8, 95);
            this.DataBitsLabel.Name = "DataBitsLabel";
            this.DataBitsLabel.Size = new System.Drawing.Size(108, 20);
            this.DataBitsLabel.TabIndex = 2;
            this.DataBitsLabel.Text = "Data bits";
            this.DataBitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StopBitsLabel
            // 
            this.StopBitsLabel.AutoSize = true;
            this.StopBitsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StopBitsLabel.Location = new System.Drawing.Point(8, 140);
            this.StopBitsLabel.Name = "StopBitsLabel";
            this.StopBitsLabel.Size = new System.Drawing.Size(108, 20);
            this.StopBitsLabel.TabIndex = 3;
            this.StopBitsLabel.Text = "Stop bits";
            this.StopBitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ParityLabel
            // 
            this.ParityLabel.AutoSize = true;
            this.ParityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParityLabel.Location = new System.Drawing.Point(8, 185);
            this.ParityLabel.Name = "ParityLabel";
            this.ParityLabel.Size = new System.Drawing.Size(108, 20);
            this.ParityLabel.TabIndex = 4;
            this.ParityLabel.Text = "Parity";
            this.ParityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PortNameComboBox
            // 
            this.PortNameComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortNameComboBox.FormattingEnabled = true;
            this.PortNameComboBox.Location = new System.Drawing.Point(8, 28);
            this.PortNameComboBox.Name = "PortNameComboBox";
            this.PortNameComboBox.Size = new System.Drawing.Size(108, 21);
            this.PortNameComboBox.TabIndex = 5;
            // 
            // BaudRateComboBox
            // 
            this.BaudRateComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateComboBox.FormattingEnabled = true;
            this.BaudRateComboBox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400"});
            this.BaudRateComboBox.Location = new System.Drawing.Point(8, 73);
            this.BaudRateComboBox.Name = "BaudRateComboBox";
            this.BaudRateComboBox.Size = new System.Drawing.Size(108, 21);
            this.BaudRateComboBox.TabIndex = 6;
            // 
            // DataBitsComboBox
            // 
            this.DataBitsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DataBitsComboBox.FormattingEnabled = true;
            this.DataBitsComboBox.Items.AddRange(new object[] {
            "7",
            "8"});
            this.DataBitsComboBox.Location = new System.Drawing.Point(8, 118);
            this.DataBitsComboBox.Name = "DataBitsComboBox";
            this.DataBitsComboBox.Size = new System.Drawing.Size(108, 21);
            this.DataBitsComboBox.TabIndex = 7;
            // 
            // StopBitsComboBox
            // 
            this.StopBitsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopBitsComboBox.FormattingEnabled = true;
            this.StopBitsComboBox.Items.AddRange(new object[] {
            "1",
            "2"});
            this.StopBitsComboBox.Location = new System.Drawing.Point(8, 163);
            this.StopBitsComboBox.Name = "StopBitsComboBox";
            this.StopBitsComboBox.Size = new System.Drawing.Size(108, 21);
            this.StopBitsComboBox.TabIndex = 8;
            // 
            // ParityComboBox
            // 
            this.ParityComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParityComboBox.FormattingEnabled = true;
            this.ParityComboBox.Items.AddRange(new object[] {
            "None",
            "Even",
            "Odd"});
            this.ParityComboBox.Location = new System.Drawing.Point(8, 208);
            this.ParityComboBox.Name = "ParityComboBox";
            this.ParityComboBox.Size = new System.Drawing.Size(108, 21);
            this.ParityComboBox.TabIndex = 9;
            // 
            // TagDataGridView
            // 
            this.TagDataGridView.AllowUserToAddRows = false;
            this.TagDataGridView.AllowUserToDeleteRows = false;
            this.TagDataGridView.AllowUserToResizeColumns = false;
            this.TagDataGridView.AllowUserToResizeRows = false;
            this.TagDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.TagDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            DataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            DataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TagDataGridView.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle1;
            this.TagDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TagDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AntennaColumn,
            this.InputColumn,
            this.TagTypeColumn,
            this.IdColumn,
            this.CountColumn});
            this.TagDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TagDataGridView.Location = new System.Drawing.Point(160, 10);
            this.TagDataGridView.Margin = new System.Windows.Forms.Padding(10);
            this.TagDataGridView.Name = "TagDataGridView";
            this.TagDataGridView.RowHeadersVisible = false;
            this.MainFormTableLayoutPanel.SetRowSpan(this.TagDataGridView, 3);
            this.TagDataGridView.Size = new System.Drawing.Size(462, 402);
            this.TagDataGridView.TabIndex = 2;
            // 
            // AntennaColumn
            // 
            DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.AntennaColumn.DefaultCellStyle = DataGridViewCellStyle2;
            this.AntennaColumn.HeaderText = "Antenna";
            this.AntennaColumn.MinimumWidth = 80;
            this.AntennaColumn.Name = "AntennaColumn";
            this.AntennaColumn.Width = 80;
            // 
            // InputColumn
            // 
            DataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.InputColumn.DefaultCellStyle = DataGridViewCellStyle3;
            this.InputColumn.HeaderText = "Input";
            this.InputColumn.MinimumWidth = 80;
            this.InputColumn.Name = "InputColumn";
            this.InputColumn.Width = 80;
            // 
            // TagTypeColumn
            // 
            DataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.TagTypeColumn.DefaultCellStyle = DataGridViewCellStyle4;
            this.TagTypeColumn.HeaderText = "Tag type";
            this.TagTypeColumn.MinimumWidth = 80;
            this.TagTypeColumn.Name = "TagTypeColumn";
            this.TagTypeColumn.Width = 80;
            // 
            // IdColumn
            // 
            this.IdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.IdColumn.DefaultCellStyle = DataGridViewCellStyle5;
            this.IdColumn.HeaderText = "ID";
            this.IdColumn.Name = "IdColumn";
            // 
            // CountColumn
            // 
            DataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CountColumn.DefaultCellStyle = DataGridViewCellStyle6;
            this.CountColumn.HeaderText = "Count";
            this.CountColumn.MinimumWidth = 80;
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.Width = 80;
            // 
            // AddressGroupBox
            // 
            this.AddressGroupBox.Controls.Add(this.AddressPanel);
            this.AddressGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressGroupBox.Location = new System.Drawing.Point(10, 55);
            this.AddressGroupBox.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.AddressGroupBox.Name = "AddressGroupBox";
            this.AddressGroupBox.Size = new System.Drawing.Size(130, 50);
            this.AddressGroupBox.TabIndex = 3;
            this.AddressGroupBox.TabStop = false;
            this.AddressGroupBox.Text = "Address";
            // 
            // AddressPanel
            // 
            this.AddressPanel.Controls.Add(this.AddressTextBox);
            this.AddressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressPanel.Location = new System.Drawing.Point(3, 16);
            this.AddressPanel.Name = "AddressPanel";
            this.AddressPanel.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
            this.AddressPanel.Size = new System.Drawing.Size(124, 31);
            this.AddressPanel.TabIndex = 0;
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressTextBox.Location = new System.Drawing.Point(9, 5);
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.Size = new System.Drawing.Size(106, 20);
            this.AddressTextBox.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(this.MainFormTableLayoutPanel);
            this.Controls.Add(this.MainFormMenuStrip);
            this.MainMenuStrip = this.MainFormMenuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BLUEBOX Test";
            this.MainFormMenuStrip.ResumeLayout(false);
            this.MainFormMenuStrip.PerformLayout();
            this.MainFormTableLayoutPanel.ResumeLayout(false);
            this.RS232GroupBox.ResumeLayout(false);
            this.RS232TableLayoutPanel.ResumeLayout(false);
            this.RS232TableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.TagDataGridView).EndInit();
            this.AddressGroupBox.ResumeLayout(false);
            this.AddressPanel.ResumeLayout(false);
            this.AddressPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		/// <summary>
		/// Properties without handlers just wrap their backing field. Each setter is Synchronized,
		/// so it locks on the form instance while it assigns.
		/// </summary>
		internal virtual MenuStrip MainFormMenuStrip {
			get { return withEventsField_MainFormMenuStrip; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_MainFormMenuStrip = value; }
		}
		private MenuStrip withEventsField_MainFormMenuStrip;
		internal virtual ToolStripMenuItem FileToolStripMenuItem {
			get { return withEventsField_FileToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_FileToolStripMenuItem = value; }
		}
		private ToolStripMenuItem withEventsField_FileToolStripMenuItem;
		/// <summary>
		/// The old instance's Click handler is removed before the new instance's is added, so
		/// reassigning the menu item never leaves two Exit handlers or one on a discarded object.
		/// </summary>
		internal virtual ToolStripMenuItem ExitToolStripMenuItem {
			get { return withEventsField_ExitToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (withEventsField_ExitToolStripMenuItem != null) {
					withEventsField_ExitToolStripMenuItem.Click -= ExitToolStripMenuItem_Click;
				}
				withEventsField_ExitToolStripMenuItem = value;
				if (withEventsField_ExitToolStripMenuItem != null) {
					withEventsField_ExitToolStripMenuItem.Click += ExitToolStripMenuItem_Click;
				}
			}
		}
		private ToolStripMenuItem withEventsField_ExitToolStripMenuItem;
		/// <summary>
		/// Same detach-then-attach pattern as ExitToolStripMenuItem, here for the About dialog
		/// handler.
		/// </summary>
		internal virtual ToolStripMenuItem AboutToolStripMenuItem {
			get { return withEventsField_AboutToolStripMenuItem; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (withEventsField_AboutToolStripMenuItem != null) {
					withEventsField_AboutToolStripMenuItem.Click -= AboutToolStripMenuItem_Click;
				}
				withEventsField_AboutToolStripMenuItem = value;
				if (withEventsField_AboutToolStripMenuItem != null) {
					withEventsField_AboutToolStripMenuItem.Click += AboutToolStripMenuItem_Click;
				}
			}
		}
		private ToolStripMenuItem withEventsField_AboutToolStripMenuItem;
		internal virtual TableLayoutPanel MainFormTableLayoutPanel {
			get { return withEventsField_MainFormTableLayoutPanel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_MainFormTableLayoutPanel = value; }
		}
		private TableLayoutPanel withEventsField_MainFormTableLayoutPanel;
		/// <summary>
		/// InitializeComponent assigns this property, and that is what connects StartButton_Click.
		/// The handler follows any later replacement of the button.
		/// </summary>
		internal virtual Button StartButton {
			get { return withEventsField_StartButton; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (withEventsField_StartButton != null) {
					withEventsField_StartButton.Click -= StartButton_Click;
				}
				withEventsField_StartButton = value;
				if (withEventsField_StartButton != null) {
					withEventsField_StartButton.Click += StartButton_Click;
				}
			}
		}
		private Button withEventsField_StartButton;
		internal virtual GroupBox RS232GroupBox {
			get { return withEventsField_RS232GroupBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_RS232GroupBox = value; }
		}
		private GroupBox withEventsField_RS232GroupBox;
		internal virtual DataGridView TagDataGridView {
			get { return withEventsField_TagDataGridView; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_TagDataGridView = value; }
		}
		private DataGridView withEventsField_TagDataGridView;
		internal virtual TableLayoutPanel RS232TableLayoutPanel {
			get { return withEventsField_RS232TableLayoutPanel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_RS232TableLayoutPanel = value; }
		}
		private TableLayoutPanel withEventsField_RS232TableLayoutPanel;
		internal virtual Label PortNameLabel {
			get { return withEventsField_PortNameLabel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_PortNameLabel = value; }
		}
		private Label withEventsField_PortNameLabel;
		internal virtual Label BaudRateLabel {
			get { return withEventsField_BaudRateLabel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_BaudRateLabel = value; }
		}
		private Label withEventsField_BaudRateLabel;
		internal virtual Label DataBitsLabel {
			get { return withEventsField_DataBitsLabel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_DataBitsLabel = value; }
		}
		private Label withEventsField_DataBitsLabel;
		internal virtual Label StopBitsLabel {
			get { return withEventsField_StopBitsLabel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_StopBitsLabel = value; }
		}
		private Label withEventsField_StopBitsLabel;
		internal virtual Label ParityLabel {
			get { return withEventsField_ParityLabel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_ParityLabel = value; }
		}
		private Label withEventsField_ParityLabel;
		/// <summary>
		/// The Click handler wired here re-enumerates the serial ports every time the list is
		/// clicked (see PortNameComboBox_Click).
		/// </summary>
		internal virtual ComboBox PortNameComboBox {
			get { return withEventsField_PortNameComboBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				if (withEventsField_PortNameComboBox != null) {
					withEventsField_PortNameComboBox.Click -= PortNameComboBox_Click;
				}
				withEventsField_PortNameComboBox = value;
				if (withEventsField_PortNameComboBox != null) {
					withEventsField_PortNameComboBox.Click += PortNameComboBox_Click;
				}
			}
		}
		private ComboBox withEventsField_PortNameComboBox;
		internal virtual ComboBox BaudRateComboBox {
			get { return withEventsField_BaudRateComboBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_BaudRateComboBox = value; }
		}
		private ComboBox withEventsField_BaudRateComboBox;
		internal virtual ComboBox DataBitsComboBox {
			get { return withEventsField_DataBitsComboBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_DataBitsComboBox = value; }
		}
		private ComboBox withEventsField_DataBitsComboBox;
		internal virtual ComboBox StopBitsComboBox {
			get { return withEventsField_StopBitsComboBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_StopBitsComboBox = value; }
		}
		private ComboBox withEventsField_StopBitsComboBox;
		internal virtual ComboBox ParityComboBox {
			get { return withEventsField_ParityComboBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_ParityComboBox = value; }
		}
		private ComboBox withEventsField_ParityComboBox;
		internal virtual GroupBox AddressGroupBox {
			get { return withEventsField_AddressGroupBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_AddressGroupBox = value; }
		}
		private GroupBox withEventsField_AddressGroupBox;
		internal virtual Panel AddressPanel {
			get { return withEventsField_AddressPanel; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_AddressPanel = value; }
		}
		private Panel withEventsField_AddressPanel;
		internal virtual TextBox AddressTextBox {
			get { return withEventsField_AddressTextBox; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_AddressTextBox = value; }
		}
		private TextBox withEventsField_AddressTextBox;
		internal virtual DataGridViewTextBoxColumn AntennaColumn {
			get { return withEventsField_AntennaColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_AntennaColumn = value; }
		}
		private DataGridViewTextBoxColumn withEventsField_AntennaColumn;
		internal virtual DataGridViewTextBoxColumn InputColumn {
			get { return withEventsField_InputColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_InputColumn = value; }
		}
		private DataGridViewTextBoxColumn withEventsField_InputColumn;
		internal virtual DataGridViewTextBoxColumn TagTypeColumn {
			get { return withEventsField_TagTypeColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_TagTypeColumn = value; }
		}
		private DataGridViewTextBoxColumn withEventsField_TagTypeColumn;
		internal virtual DataGridViewTextBoxColumn IdColumn {
			get { return withEventsField_IdColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_IdColumn = value; }
		}
		private DataGridViewTextBoxColumn withEventsField_IdColumn;
		internal virtual DataGridViewTextBoxColumn CountColumn {
			get { return withEventsField_CountColumn; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { withEventsField_CountColumn = value; }
		}
		private DataGridViewTextBoxColumn withEventsField_CountColumn;
    #region Variable declaration

        //Settings file
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern long WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string section, [MarshalAs(UnmanagedType.VBByRefStr)] ref string key, [MarshalAs(UnmanagedType.VBByRefStr)] ref string value, [MarshalAs(UnmanagedType.VBByRefStr)] ref string filename);
        /// <summary>
        /// Both profile functions use the ANSI entry points. The strings are marshalled by
        /// reference, and the value read is copied into a caller-supplied StringBuilder whose
        /// capacity is passed as size.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern long GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string section, [MarshalAs(UnmanagedType.VBByRefStr)] ref string key, [MarshalAs(UnmanagedType.VBByRefStr)] ref string def, StringBuilder value, int size, [MarshalAs(UnmanagedType.VBByRefStr)] ref string filename);

        // API functions in "BLUEBOXLib.dll" are accessed through an interface
        private BLUEBOXLibInterface BLUEBOXLib;

        /// <summary>
        /// Opaque handle filled by _Init and passed by reference to every later library call, on
        /// both the UI thread and the polling thread.
        /// </summary>
        private int BlueboxHandle;
        /// <summary>
        /// Loop flag shared between threads. StartButton_Click sets it to true before starting the
        /// thread, Stop sets it to false, and the polling thread also clears it itself on an
        /// unhandled library error code.
        /// </summary>
        private bool ThreadRun;
        /// <summary>
        /// Holds the most recently started polling thread. It is created as a foreground thread,
        /// because IsBackground is never set.
        /// </summary>
        private Thread acquisitionThread;

    #endregion

    #region Constructor

        /// <summary>
        /// Load and FormClosing are subscribed before the controls are built. Neither event can
        /// fire before the constructor returns, so this order is not a constraint.
        /// </summary>
        public MainForm()
        {
            Load += new EventHandler(this.MainForm_Load);
            FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);

            InitializeComponent();
        }

    #endregion

    #region Exit menu item click function

        /// <summary>
        /// Application.Exit raises FormClosing, so the check there still blocks exiting while
        /// acquisition runs.
        /// </summary>
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

    #endregion

    #region About... menu item click function

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main form is inactive until the About dialog closes.
            new AboutForm().ShowDialog();
        }

    #endregion

    #region MainForm load function

        /// <summary>
        /// Fixes the culture, picks the library wrapper, fills the port list, and then overwrites
        /// the default selections with values from the INI file.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Culture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            // The polling thread is given the same culture in StartButton_Click, so both threads
            // format numbers the same way.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");

            // API functions in "BLUEBOXLib.dll" are accessed through an interface
            if (IntPtr.Size == 8)
            {
                // An 8-byte IntPtr means a 64-bit process, so the wrapper for the 64-bit library
                // is used. The 4-byte branch picks the 32-bit one. Any other size leaves
                // BLUEBOXLib unassigned.
                BLUEBOXLib = new BLUEBOXLibClass_x64();
            }
            else if (IntPtr.Size == 4)
            {
                BLUEBOXLib = new BLUEBOXLibClass_x86();
            }

            // Available Com ports
            try
            {
                string[] Ports = SerialPort.GetPortNames();

                // The list is cleared before refilling, so calling this again does not duplicate
                // entries.
                PortNameComboBox.Items.Clear();

                foreach (string COM_Temp in Ports)
                {
                    PortNameComboBox.Items.Add(COM_Temp);
                }

                // The first port is selected as a fallback. This keeps SelectedItem non-null for
                // Start, even if the saved port is missing.
                if (PortNameComboBox.Items.Count > 0)
                {
                    PortNameComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                // Read settings file
                StringBuilder strTMP = new StringBuilder(255);
                string section = "General";
                string key = "Address";
                string def = "255";
                // The file name is the same on every read and write: "BLUEBOX Test.ini" under
                // Application.StartupPath.
                string filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                // If the file or key does not exist, the default (here "255") is copied into
                // strTMP. The single strTMP buffer is overwritten by each following read.
                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                // The address text is not validated here. Non-numeric or out-of-range text is
                // caught only when Start converts it to a byte.
                AddressTextBox.Text = strTMP.ToString();

                section = "RS232";
                key = "Port Name";
                def = "COM1";
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                // The saved port is applied only if that port currently exists. Otherwise the
                // first-port selection made above stays in place.
                if (PortNameComboBox.Items.Contains(strTMP.ToString()))
                {
                    PortNameComboBox.SelectedIndex = PortNameComboBox.Items.IndexOf(strTMP.ToString());
                }

                section = "RS232";
                key = "Baud Rate";
                def = "19200";
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                if (BaudRateComboBox.Items.Contains(strTMP.ToString()))
                {
                    BaudRateComboBox.SelectedIndex = BaudRateComboBox.Items.IndexOf(strTMP.ToString());
                }
                else
                {
                    // A saved value that is not in the fixed list falls back to 19200. For
                    // example, "Baud Rate=115200" in the file results in 19200 being selected.
                    BaudRateComboBox.SelectedIndex = BaudRateComboBox.Items.IndexOf("19200");
                }

                section = "RS232";
                key = "Data Bits";
                def = "8";
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                if (DataBitsComboBox.Items.Contains(strTMP.ToString()))
                {
                    DataBitsComboBox.SelectedIndex = DataBitsComboBox.Items.IndexOf(strTMP.ToString());
                }
                else
                {
                    // A value other than "7" or "8" (for example "9") selects "8".
                    DataBitsComboBox.SelectedIndex = DataBitsComboBox.Items.IndexOf("8");
                }

                section = "RS232";
                key = "Stop Bits";
                def = "1";
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                if (StopBitsComboBox.Items.Contains(strTMP.ToString()))
                {
                    StopBitsComboBox.SelectedIndex = StopBitsComboBox.Items.IndexOf(strTMP.ToString());
                }
                else
                {
                    // A value other than "1" or "2" selects "1".
                    StopBitsComboBox.SelectedIndex = StopBitsComboBox.Items.IndexOf("1");
                }

                section = "RS232";
                key = "Parity";
                def = "None";
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";

                GetPrivateProfileString(ref section, ref key, ref def, strTMP, 255, ref filename);

                if (ParityComboBox.Items.Contains(strTMP.ToString()))
                {
                    ParityComboBox.SelectedIndex = ParityComboBox.Items.IndexOf(strTMP.ToString());
                }
                else
                {
                    // Parity is stored as the full item text, so anything other than "None",
                    // "Even" or "Odd" (for example "n") selects "None".
                    ParityComboBox.SelectedIndex = ParityComboBox.Items.IndexOf("None");
                }

                // Returning here skips the catch block on success. The catch shows any exception
                // from the reads or selections and leaves the remaining settings at their current
                // values.
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    #endregion

    #region PortNameComboBox events

        /// <summary>
        /// Rebuilds the port list on every click, so ports plugged in after load appear. The
        /// selection is always reset to the first port, which drops an earlier choice of a later
        /// entry.
        /// </summary>
        private void PortNameComboBox_Click(object sender, EventArgs e)
        {
            try
            {
                string[] Ports = SerialPort.GetPortNames();

                PortNameComboBox.Items.Clear();

                foreach (string COM_Temp in Ports)
                {
                    PortNameComboBox.Items.Add(COM_Temp);
                }

                if (PortNameComboBox.Items.Count > 0)
                {
                    PortNameComboBox.SelectedIndex = 0;
                }

                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    #endregion


    #region StartButton click function

        /// <summary>
        /// The button text doubles as state: "Start" runs the connect sequence and any other text
        /// means stop. The channel string has the form port,baud,data bits,parity letter,stop
        /// bits,5,60000, where the parity letter is the lowercased first letter of the item; for
        /// example COM3, 19200, 8, Even, 1 gives "COM3,19200,8,e,1,5,60000".
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            if (StartButton.Text == "Start")
            {
                // With no ports listed, PortNameComboBox.SelectedItem would be null when the
                // channel string is built, so Start stops here.
                if (PortNameComboBox.Items.Count <= 0)
                {
                    MessageBox.Show("No Com ports available!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Device address
                byte Address;
                try
                {
                    // Convert.ToByte accepts "0" to "255". For example, "256" throws
                    // OverflowException and "abc" or an empty box throws FormatException; both
                    // show the message below.
                    Address = Convert.ToByte(AddressTextBox.Text);
                }
                catch (Exception)
                {
                  MessageBox.Show("Type a valid device address (0 - 255)!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
                }

                // Channel parameters
                string ChannelParameters = string.Format("{0}" + "," + "{1}" + "," + "{2}" + "," + "{3}" + "," + "{4}" + "," + "5" + "," + "60000", PortNameComboBox.SelectedItem.ToString(), BaudRateComboBox.SelectedItem.ToString(), DataBitsComboBox.SelectedItem.ToString(), ParityComboBox.SelectedItem.ToString().Substring(0, 1).ToLower(), StopBitsComboBox.SelectedItem.ToString());

                // API functions in "BLUEBOXLib.dll" are accessed through an interface
                if (BLUEBOXLib._Init(ref BlueboxHandle) != 0)
                {
                    // If _Init fails, nothing needs releasing, so the method returns directly.
                    MessageBox.Show("BLUEBOXLib.dll: Library load error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int Result;

                // Set the address of the device
                Result = BLUEBOXLib._SetAddress(ref BlueboxHandle, Address);
                // From here on, each step runs only while Result is still 0, so the first failing
                // call decides which message is shown and which cleanup runs.
                if (Result != 0)
                {
                    MessageBox.Show("BLUEBOXLib.dll: Library initialization error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Set the communication channel
                if (Result == 0)
                {
                    Result = BLUEBOXLib._SetChannel(ref BlueboxHandle, "RS232", ChannelParameters);
                    if (Result != 0)
                    {
                        MessageBox.Show("BLUEBOXLib.dll: Library initialization error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // In case of error release the library
                if (Result != 0)
                {
                    // Only the address or channel setup can have failed here and no connection was
                    // opened, so only _End is called.
                    BLUEBOXLib._End(ref BlueboxHandle);
                    return;
                }

                // Open the communication with the device
                if (Result == 0)
                {
                    Result = BLUEBOXLib._Open(ref BlueboxHandle);
                    if (Result != 0)
                    {
                        MessageBox.Show("BLUEBOXLib.dll: Connection error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // In case of error close the connection and release the library
                if (Result != 0)
                {
                    // Once _Open has been attempted, cleanup calls _Close before _End. The later
                    // failure branches use the same order.
                    BLUEBOXLib._Close(ref BlueboxHandle);
                    BLUEBOXLib._End(ref BlueboxHandle);
                    return;
                }

                // Check the communication with the device: get the firmware release
                if (Result == 0)
                {
                    StringBuilder FwRelease = new StringBuilder("");
                    // The firmware string is only a communication check; FwRelease is not used
                    // afterwards.
                    Result = BLUEBOXLib._GetFwRelease(ref BlueboxHandle, 0, FwRelease);
                    if (Result != 0)
                    {
                        MessageBox.Show("BLUEBOXLib.dll: Communication error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // If the check fails close the connection and release the library
                if (Result != 0)
                {
                    BLUEBOXLib._Close(ref BlueboxHandle);
                    BLUEBOXLib._End(ref BlueboxHandle);
                    return;
                }

                // Check the communication with the device: read the parameters of the reader
                if (Result == 0)
                {
                    byte[] Parameters = new byte[8];
                    // The eight parameter bytes only confirm that the reader answers; they are
                    // discarded.
                    Result = BLUEBOXLib._ReadParameters(ref BlueboxHandle, Parameters);
                    if (Result != 0)
                    {
                        MessageBox.Show("BLUEBOXLib.dll: Communication error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // If the check fails close the connection and release the library
                if (Result != 0)
                {
                    // There is no return here. A non-zero Result makes the try block below skip
                    // starting the thread, so control just reaches the end of the method.
                    BLUEBOXLib._Close(ref BlueboxHandle);
                    BLUEBOXLib._End(ref BlueboxHandle);
                }

                try
                {
                    if (Result == 0)
                    {
                        // Start acquisition
                        ThreadRun = true;

                        // The flag is set before Start, because the thread's while loop would exit
                        // immediately if it saw false.
                        acquisitionThread = new Thread(PollingThread);
                        acquisitionThread.CurrentCulture = new CultureInfo("en-GB");
                        acquisitionThread.CurrentUICulture = new CultureInfo("en-GB");
                        // The thread only begins polling once Start is called, with the culture
                        // set above already in effect.
                        acquisitionThread.Start();

                        // This runs after the thread has started. Any row the thread Invokes waits
                        // until this click handler returns, because Invoke runs on the busy UI
                        // thread, so the grid is cleared before the first row arrives.
                        OpeningConnection();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // End acquisition
                ThreadRun = false;
            }
        }

    #endregion

    #region Polling thread

        // BLUEBOX Tag structure definition
        public struct BLUEBOX_Tag
        {
            /// <summary>
            /// The field order and types set the unmanaged layout read by PtrToStructure. On x64
            /// the IntPtr is aligned to 8, so Marshal.SizeOf is 32 bytes there and 20 bytes on x86.
            /// </summary>
            public int TagType;
            /// <summary>
            /// Points to Length bytes of tag identifier in memory owned by the library. It is read
            /// byte by byte before _FreeTagsMemory releases it.
            /// </summary>
            public IntPtr Id;
            public int Length;
            public int Antenna;
            public int Input;
        };

        // Thread delegates
        public delegate void ThreadCallBack_0p();
        /// <summary>
        /// Invoke uses ThreadCallBack_1p for AddRowToTagDataGridView (one string[] argument) and
        /// ThreadCallBack_0p for ClosingConnection.
        /// </summary>
        public delegate void ThreadCallBack_1p(Object Obj);

        // Polling thread
        private void PollingThread()
        {
            // NumTags is declared outside the loop and passed by reference, so each request
            // overwrites it. Error code -11 also resets it to 0.
            int NumTags = 0;

            while (ThreadRun)
            {
                // BLUEBOX API functions
                IntPtr Tags = IntPtr.Zero;

                try
                {

                    // On success the library sets Tags to an array of NumTags records. That memory
                    // is released below after the records are copied.
                    int Result = BLUEBOXLib._DataRequest(ref BlueboxHandle, ref Tags, ref NumTags);

                    if (Result == 0)
                    {
                        // At least one tag is detected
                        for (int i = 0; i <= NumTags - 1; i++)
                        {
                            // Record i is read at Tags + i * SizeOf(BLUEBOX_Tag). For example, on
                            // x64 the third record (i = 2) starts 64 bytes after Tags.
                            BLUEBOX_Tag DetectedTag = (BLUEBOX_Tag)Marshal.PtrToStructure((IntPtr)((long)Tags + (i * Marshal.SizeOf(typeof(BLUEBOX_Tag)))), typeof(BLUEBOX_Tag));

                            // Detected tags antenna
                            string Antenna = DetectedTag.Antenna.ToString();

                            // Detected tags input
                            string Input = DetectedTag.Input.ToString();

                            // Detected tags type
                            string Type = "-";
                            // Codes not listed here keep the placeholder "-" in the Tag type
                            // column.
                            switch (DetectedTag.TagType)
                            {
                                case 1:
                                    Type = "BLUEBOX SHORT";
                                    break;
                                case 2:
                                    Type = "BLUEBOX MEDIUM";
                                    break;
                                case 3:
                                    Type = "BLUEBOX LARGE";
                                    break;
                                case 8:
                                    Type = "ISO 14443A";
                                    break;
                                case 9:
                                    Type = "NXP MIFARE 1k";
                                    break;
                                case 10:
                                    Type = "NXP MIFARE 4k";
                                    break;
                                case 11:
                                    Type = "NXP MIFARE Ultralight";
                                    break;
                                case 12:
                                    Type = "ISO 15693";
                                    break;
                                case 13:
                                    Type = "NXP ICODE SLI";
                                    break;
                                case 14:
                                    Type = "TI Tag-It HF-I";
                                    break;
                                case 15:
                                    Type = "EM EM4035";
                                    break;
                                case 16:
                                    Type = "ST LRI 64/512";
                                    break;
                                case 17:
                                    Type = "FUJITSU MB89R118";
                                    break;
                                case 18:
                                    Type = "ISO 14443B";
                                    break;
                                case 19:
                                    Type = "ST SR 176";
                                    break;
                                case 20:
                                    Type = "ISO 18000-6B";
                                    break;
                                case 21:
                                    Type = "ISO 18000-6C";
                                    break;
                                case 22:
                                    Type = "ACTIVE";
                                    break;
                                case 25:
                                    Type = "NXP ICODE SLI-S";
                                    break;
                                case 26:
                                    Type = "NXP HITAG 1";
                                    break;
                                case 27:
                                    Type = "NXP MIFARE Mini";
                                    break;
                                case 28:
                                    Type = "NXP MIFARE Desfire";
                                    break;
                                case 29:
                                    Type = "NXP MIFARE 1k 7-byte-UID";
                                    break;
                                case 30:
                                    Type = "NXP MIFARE 4k 7-byte-UID";
                                    break;
                                case 31:
                                    Type = "NXP MIFARE Plus 2k";
                                    break;
                                case 32:
                                    Type = "NXP MIFARE Plus 4k";
                                    break;
                                case 33:
                                    Type = "ST SRI 512";
                                    break;
                                case 34:
                                    Type = "JCos";
                                    break;
                                case 35:
                                    Type = "PICOPASS";
                                    break;
                                case 37:
                                    Type = "IBM JCOP";
                                    break;
                                case 38:
                                    Type = "IBM JCOP31";
                                    break;
                                case 39:
                                    Type = "IBM JCOP41";
                                    break;
                            }

                            // Detected tags Id
                            string Id = "";
                            // Each identifier byte becomes two uppercase hex digits followed by a
                            // space. For example, bytes 04 and A1 build "04 A1 ".
                            for (int k = 0; k <= DetectedTag.Length - 1; k++)
                            {
                                Id = Id + (Marshal.ReadByte(DetectedTag.Id, k).ToString("X2").ToUpper() + " ");
                            }
                            // The trailing space is removed, giving "04 A1". With a Length of 0
                            // the string is empty and Remove throws; the catch below reports it,
                            // and _FreeTagsMemory is skipped for that batch.
                            Id = Id.Remove(Id.Length - 1, 1);

                            // Row to be added to the data grid view
                            string[] Row = {Antenna, Input, Type, Id, "1"};

                            // Invoke blocks the polling thread until the UI thread has added or
                            // updated the row. The count field starts as "1" for a new sighting.
                            this.Invoke(new ThreadCallBack_1p(AddRowToTagDataGridView), new object[] { Row });
                        }

                        // This runs only after every record has been turned into managed strings,
                        // so nothing still points into the freed array.
                        BLUEBOXLib._FreeTagsMemory(ref BlueboxHandle, ref Tags, NumTags);
                    }

                    // Each listed negative code shows its message. Codes -11 and -12 are turned
                    // into success, so polling continues.
                    switch (Result)
                    {
                        case -2:
                            MessageBox.Show("BLUEBOXLib.dll: Invalid handle!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -4:
                            MessageBox.Show("BLUEBOXLib.dll: Invalid parameters!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -5:
                            MessageBox.Show("BLUEBOXLib.dll: Generic error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -6:
                            MessageBox.Show("BLUEBOXLib.dll: Timeout error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -7:
                            MessageBox.Show("BLUEBOXLib.dll: Communication error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -8:
                            MessageBox.Show("BLUEBOXLib.dll: Connection error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -9:
                            MessageBox.Show("BLUEBOXLib.dll: Memory allocation error!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -10:
                            MessageBox.Show("BLUEBOXLib.dll: Invalid command!", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case -11:
                            // Ignore the error
                            NumTags = 0;
                            Result = 0;
                            break;
                        case -12:
                            // Ignore the error
                            Result = 0;
                            break;
                    }

                    // Any code still non-zero here ends the loop, including codes with no message
                    // such as -1 or -3. After that the connection is closed below.
                    if (Result != 0)
                    {
                        ThreadRun = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception does not change ThreadRun, so the loop keeps polling after
                    // reporting it.
                    MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The 10 ms pause limits polling to at most about 100 requests per second and
                // gives the CPU a break between calls.
                Thread.Sleep(10);
            }

            // After the loop ends, for either a user Stop or an error, this thread alone closes
            // the connection and releases the library.
            try
            {
                BLUEBOXLib._Close(ref BlueboxHandle);
                BLUEBOXLib._End(ref BlueboxHandle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Placed in finally so the controls are re-enabled even if _Close or _End throws.
                // Invoke waits until ClosingConnection has run on the UI thread.
                this.Invoke(new ThreadCallBack_0p(ClosingConnection));
            }
        }

        // Function to add rows to TagDataGridView
        private void AddRowToTagDataGridView(object Row)
        {
            // A row is identified by antenna, input, type and ID together. The same ID seen on
            // another antenna gets its own row.
            bool RowFound = false;

            for (int i = 0; i <= TagDataGridView.RowCount - 1; i++)
            {
                // Each comparison reads cell values as strings. Every row is added from a full
                // five-string array, so none of these cells is null.
                if (TagDataGridView[AntennaColumn.Index, i].Value.ToString() == ((string[])Row)[0] && TagDataGridView[InputColumn.Index, i].Value.ToString() == ((string[])Row)[1] && TagDataGridView[TagTypeColumn.Index, i].Value.ToString() == ((string[])Row)[2] && TagDataGridView[IdColumn.Index, i].Value.ToString() == ((string[])Row)[3])
                {
                    RowFound = true;

                    // The count starts as the string "1" and is stored back as an int, so a tag
                    // seen three times shows 1, then 2, then 3.
                    int Count = Convert.ToInt32(TagDataGridView[CountColumn.Index, i].Value);
                    TagDataGridView[CountColumn.Index, i].Value = Count + 1;
                }
            }

            // A new row is added only when no existing row matched all four fields, so identical
            // tags share a single row.
            if (RowFound == false)
            {
                TagDataGridView.Rows.Add((string[])Row);
            }
        }

        // Opening the connection
        private void OpeningConnection()
        {
            // Changing the text makes the next Start click act as Stop.
            StartButton.Text = "Stop";

            // The address and serial settings are locked while polling. The disabled address group
            // is also the flag FormClosing checks.
            AddressGroupBox.Enabled = false;
            RS232GroupBox.Enabled = false;

            // Clearing here means counts start from zero for each acquisition run.
            TagDataGridView.Rows.Clear();
        }

        // Closing the connection
        private void ClosingConnection()
        {
            // This runs on the UI thread through Invoke once the polling thread has closed the
            // library, so Start is offered only after cleanup.
            StartButton.Text = "Start";

            // Re-enabling the address group lets FormClosing allow the window to close again.
            AddressGroupBox.Enabled = true;
            RS232GroupBox.Enabled = true;
        }

    #endregion

    #region MainForm closing function

        /// <summary>
        /// Refuses to close during acquisition, because the foreground polling thread still holds
        /// the connection. Otherwise it saves the settings.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (AddressGroupBox.Enabled == false)
            {
                MessageBox.Show("Acquisition is running." + "\r" + "\r" + "Stop the acquisition before closing the application", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling keeps the form open, and Application.Exit stops as well when this
                // happens.
                e.Cancel = true;
                return;
            }

            try
            {
                // Write settings file
                string section = "General";
                string key = "Address";
                string value;
                string filename;

                value = AddressTextBox.Text;
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                WritePrivateProfileString(ref section, ref key, ref value, ref filename);
                AddressTextBox.Text = value;

                // With no port selected, an empty Port Name is written. At the next load that
                // empty value matches no port, so the first listed port is selected.
                if (PortNameComboBox.SelectedIndex >= 0)
                {
                    section = "RS232";
                    key = "Port Name";
                    value = PortNameComboBox.SelectedItem.ToString();
                    filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                    WritePrivateProfileString(ref section, ref key, ref value, ref filename);
                }
                else
                {
                    section = "RS232";
                    key = "Port Name";
                    value = "";
                    filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                    WritePrivateProfileString(ref section, ref key, ref value, ref filename);
                }

                section = "RS232";
                key = "Baud Rate";
                // The round trip through Int32 leaves list values unchanged; for example, "19200"
                // is written as "19200", which Load matches again.
                value = Convert.ToInt32(BaudRateComboBox.SelectedItem.ToString()).ToString();
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                WritePrivateProfileString(ref section, ref key, ref value, ref filename);

                section = "RS232";
                key = "Data Bits";
                value = Convert.ToInt32(DataBitsComboBox.SelectedItem.ToString()).ToString();
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                WritePrivateProfileString(ref section, ref key, ref value, ref filename);

                section = "RS232";
                key = "Stop Bits";
                value = Convert.ToInt32(StopBitsComboBox.SelectedItem.ToString()).ToString();
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                WritePrivateProfileString(ref section, ref key, ref value, ref filename);

                section = "RS232";
                key = "Parity";
                // Parity is saved as its full text ("None", "Even" or "Odd"), which is the form
                // Load looks for in the list.
                value = ParityComboBox.SelectedItem.ToString();
                filename = Application.StartupPath + @"\\" + "BLUEBOX Test" + ".ini";
                WritePrivateProfileString(ref section, ref key, ref value, ref filename);
            }
            catch (Exception ex)
            {
                // A write failure is only reported. Closing is not cancelled, so the settings not
                // yet written are lost.
                MessageBox.Show(ex.Message + "\r" + "\r" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    #endregion

	}

}
