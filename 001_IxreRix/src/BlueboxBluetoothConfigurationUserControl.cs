/*
 * Two WinForms panels configure a device through Module1's native BLUEBOX calls. The Bluetooth
 * panel passes page number 11 to its base class and builds its rows from substrings of the command
 * string. It maps bytes of Configuration[0] to its controls in UpdateUserControl and back in
 * GetDataFields, and its ThreadRead reads the MAC address before the base read. The RF region
 * panel runs read, write and default-reset on worker threads. Each click disables the controls and
 * calls OnBeforeBegin on the UI thread, and each worker finishes in a finally block that calls
 * OnAfterEnd or OnAfterCfg and enables the controls again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Resources;

using System.Xml.Schema;

namespace IxreRix
{
  public class BlueboxBluetoothConfigurationUserControl : MyConfigurationUserControl
  {
    /// <summary>
    /// A one-element page list handed to the base constructor together with the page name.
    /// </summary>
    private static int[] _arrPageNo = new int[1] { 11 };

    private static string _strPageName = "Bluetooth Configuration";

    private MyLabel myLabelMACAddress;

    private MyTextBox myTextBoxMACAddress;

    private MyLabel myLabelBLEEncryptionPairingMode;

    private MyComboBox myComboBoxBLEEncryptionPairingMode;

    private MyCheckBox myCheckBoxBLEEncryptionKey;

    private MyTextBox myTextBoxBLEEncryptionKey;

    private System.ComponentModel.Container components;

    /// <summary>
    /// Kept from the constructor argument and examined only while building the layout: "_ramrom"
    /// shows the RAM/ROM combo box and picks the RAM/ROM warning, and "_with_mac" adds the MAC row.
    /// </summary>
    private string _szCommand;

    public BlueboxBluetoothConfigurationUserControl(string Command)
      : base(_arrPageNo, _strPageName)
    {
      // Stays false if any step throws; the finally block then calls base.Dispose(true) and the
      // exception still propagates. A null command throws at the first Contains call and takes
      // this path.
      bool constructed = false;
      try
      {
        InitializeComponent();
        _szCommand = Command;
        this.myLabelMACAddress = new MyLabel();
        this.myLabelMACAddress.Name = "myLabelMACAddress";
        this.myLabelMACAddress.Text = "MAC Address (*):";
        this.myTextBoxMACAddress = new MyTextBox();
        this.myTextBoxMACAddress.Name = "myTextBoxMACAddress";
        this.myTextBoxMACAddress.ReadOnly = true;
        this.myLabelBLEEncryptionPairingMode = new MyLabel();
        this.myLabelBLEEncryptionPairingMode.Name = "myLabelBLEEncryptionPairingMode";
        this.myLabelBLEEncryptionPairingMode.Text = "BLE encryption pairing mode (*):";
        this.myComboBoxBLEEncryptionPairingMode = new MyComboBox();
        this.myComboBoxBLEEncryptionPairingMode.Name = "myComboBoxBLEEncryptionPairingMode";
        // The keys 0, 1 and 2 are the values GetDataFields stores in byte 0, so Off is written as
        // 2.
        this.myComboBoxBLEEncryptionPairingMode.ItemsCollection = new List<KeyValuePair<int, string>>();
        this.myComboBoxBLEEncryptionPairingMode.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Any"));
        this.myComboBoxBLEEncryptionPairingMode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Secure"));
        this.myComboBoxBLEEncryptionPairingMode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Off"));
        this.myComboBoxBLEEncryptionPairingMode.DataSource = new BindingSource(this.myComboBoxBLEEncryptionPairingMode.ItemsCollection, null);
        // Validity is keyed by control Name, so Name must be assigned before this registration;
        // each entry starts as valid.
        base.ValidProperties.Add(this.myComboBoxBLEEncryptionPairingMode.Name, value: true);
        this.myComboBoxBLEEncryptionPairingMode.ValidityChanged += OnValidityChanged;
        this.myCheckBoxBLEEncryptionKey = new MyCheckBox();
        this.myCheckBoxBLEEncryptionKey.Checked = false;
        this.myCheckBoxBLEEncryptionKey.Name = "myCheckBoxBLEEncryptionKey";
        this.myCheckBoxBLEEncryptionKey.Text = "BLE encryption key (*):";
        this.myCheckBoxBLEEncryptionKey.CheckedChanged += myCheckBoxBLEEncryptionKey_CheckedChanged;
        this.myTextBoxBLEEncryptionKey = new MyTextBox();
        this.myTextBoxBLEEncryptionKey.Enabled = false;
        this.myTextBoxBLEEncryptionKey.Name = "myTextBoxBLEEncryptionKey";
        // The default "000000" already matches ErrorMatch, so the page starts valid. The pattern
        // allows exactly six ASCII digits, and GetDataFields relies on that when it indexes
        // Text[0] to Text[5].
        this.myTextBoxBLEEncryptionKey.Text = "000000";
        this.myTextBoxBLEEncryptionKey.ErrorMatch = "^[0-9][0-9][0-9][0-9][0-9][0-9]$";
        this.myTextBoxBLEEncryptionKey.ErrorName = "BLE encryption key must be a 6 digit pin code";
        base.ValidProperties.Add(this.myTextBoxBLEEncryptionKey.Name, value: true);
        this.myTextBoxBLEEncryptionKey.ValidityChanged += OnValidityChanged;
        if (_szCommand.Contains("_ramrom"))
        {
          this.comboBoxRAMROM.Visible = true;
        }
        // Rows are counted from here: with "_with_mac" the rows are MAC 0, pairing mode 1, key 2
        // and warning 3; without it they are pairing mode 0, key 1 and warning 2.
        int row = 0;
        if (_szCommand.Contains("_with_mac"))
        {
          AddControlToTableLayoutPanel(this.myLabelMACAddress, 0, 0, 3);
          AddControlToTableLayoutPanel(this.myTextBoxMACAddress, 4, 0, 3);
          row = 1;
        }
        AddControlToTableLayoutPanel(this.myLabelBLEEncryptionPairingMode, 0, row, 3);
        AddControlToTableLayoutPanel(this.myComboBoxBLEEncryptionPairingMode, 4, row, 3);
        row++;
        AddControlToTableLayoutPanel(this.myCheckBoxBLEEncryptionKey, 0, row, 3);
        AddControlToTableLayoutPanel(this.myTextBoxBLEEncryptionKey, 4, row, 3);
        row++;
        // Both branches set constructed, so reaching either one means construction succeeded.
        if (_szCommand.Contains("_ramrom"))
        {
          AddControlToTableLayoutPanel(this.myLabelRAMROMWarning, 0, row, 7);
          constructed = true;
        }
        else
        {
          AddControlToTableLayoutPanel(this.myLabelOnlyROMWarning, 0, row, 7);
          constructed = true;
        }
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(disposing: true);
        }
      }
    }

    /// <summary>
    /// The finally block makes base.Dispose run even when disposing components throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && this.components != null)
        {
          this.components.Dispose();
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Sets only font, scaling and size; every field control is created in the constructor.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.Margin = new Padding(0);
      this.Name = "BlueboxBluetoothConfigurationUserControl";
      base.Size = new Size(450, 380);
      ResumeLayout(false);
    }

    protected override void UpdateUserControl()
    {
      if (this.tableLayoutPanelConfig.Contains(this.myComboBoxBLEEncryptionPairingMode))
      {
        try
        {
          // Byte 0 selects the pairing mode. If Match throws either of the caught exceptions, the
          // previous selection is left as it was.
          KeyValuePair<int, string> selectedItem = this.myComboBoxBLEEncryptionPairingMode.Match(Configuration[0][0]);
          this.myComboBoxBLEEncryptionPairingMode.SelectedItem = selectedItem;
        }
        catch (MyComboBoxKeyNotFoundException)
        {
        }
        catch (MyComboBoxValueNotFoundException)
        {
        }
      }
      if (!this.tableLayoutPanelConfig.Contains(this.myCheckBoxBLEEncryptionKey))
      {
        return;
      }
      // Cleared first so the loop sets Checked only when one of bytes 1 to 6 is nonzero; all zeros
      // leave it unchecked and show "000000".
      this.myCheckBoxBLEEncryptionKey.Checked = false;
      int i = 1;
      do
      {
        if (Configuration[0][i] != 0)
        {
          this.myCheckBoxBLEEncryptionKey.Checked = true;
        }
        i++;
      }
      while (i <= 6);
      if (!this.myCheckBoxBLEEncryptionKey.Checked)
      {
        this.myTextBoxBLEEncryptionKey.Text = "000000";
      }
      else
      {
        // Each byte becomes one character, so bytes 0x31 to 0x36 show as "123456". Setting Checked
        // above also raises CheckedChanged, which enables the key box.
        this.myTextBoxBLEEncryptionKey.Text = char.ToString((char)Configuration[0][1]) + char.ToString((char)Configuration[0][2]) + char.ToString((char)Configuration[0][3]) + char.ToString((char)Configuration[0][4]) + char.ToString((char)Configuration[0][5]) + char.ToString((char)Configuration[0][6]);
      }
    }

    protected override void GetDataFields()
    {
      // The inverse of UpdateUserControl: byte 0 the pairing-mode key, bytes 1 to 6 the key's
      // digits as characters, or zeros when no key is set.
      if (this.tableLayoutPanelConfig.Contains(this.myComboBoxBLEEncryptionPairingMode))
      {
        // SelectedValue is unboxed to the int key and then narrowed to a byte; the keys 0 to 2
        // fit.
        Configuration[0][0] = (byte)(int)this.myComboBoxBLEEncryptionPairingMode.SelectedValue;
      }
      if (this.tableLayoutPanelConfig.Contains(this.myCheckBoxBLEEncryptionKey))
      {
        for (int i = 1; i <= 6; i++)
        {
          // Stores each character code, so '1' becomes 0x31. A checked key "000000" writes six
          // 0x30 bytes, which are nonzero and read back as checked; an unchecked box writes zeros,
          // which read back as unchecked.
          Configuration[0][i] = this.myCheckBoxBLEEncryptionKey.Checked ? (byte)this.myTextBoxBLEEncryptionKey.Text[i - 1] : (byte)0;
        }
      }
    }

    protected override unsafe void ThreadRead()
    {
      // The "_with_mac" row shows the reader's Bluetooth MAC address, read before the page; a
      // failed read leaves it empty, and the page read that follows reports the error.
      if (this.tableLayoutPanelConfig.Contains(this.myTextBoxMACAddress))
      {
        byte[] mac = new byte[6];
        BLUEBOX_ErrorCodes errorCode;
        // Pins the buffer so the native call can write the six bytes into it.
        fixed (byte* p = mac)
        {
          errorCode = Module1.BLUEBOX_ReadBluetoothMACAddress(Privotec.Handle, p);
        }
        // The result is set through the thread-safe helper because this runs on the worker thread.
        // Bytes 01 02 03 04 05 06 become "01-02-03-04-05-06" and then "01:02:03:04:05:06".
        Module1.SetTextBoxTextThreadSafe(this.myTextBoxMACAddress, errorCode == BLUEBOX_ErrorCodes.BLUEBOX_OK ? BitConverter.ToString(mac).Replace('-', ':') : "");
      }
      base.ThreadRead();
    }

    private void myCheckBoxBLEEncryptionKey_CheckedChanged(object sender, EventArgs e)
    {
      // The key box follows the check box only while the check box is enabled; otherwise the key
      // box keeps its Enabled state.
      if (this.myCheckBoxBLEEncryptionKey.Enabled)
      {
        if (this.myCheckBoxBLEEncryptionKey.Checked)
        {
          this.myTextBoxBLEEncryptionKey.Enabled = true;
        }
        else
        {
          this.myTextBoxBLEEncryptionKey.Enabled = false;
        }
      }
    }
  }
  public partial class BlueboxUHFRFRegionUserControl : MyBaseUserControl
  {
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;

    private System.Windows.Forms.GroupBox groupBoxConfig;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;

    private System.Windows.Forms.Button buttonRead;

    private System.Windows.Forms.Button buttonWrite;

    private System.Windows.Forms.Button buttonDefault;

    private MyLabel myLabelRFRegion;

    private MyComboBox myComboBoxRFRegion;

    private MyLabel myLabelWarning;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The single region byte passed between threads: a read stores it and then invokes
    /// UpdateUserControl, and a write click fills it through GetDataFields before the worker
    /// starts.
    /// </summary>
    private byte _bRFRegionInPrivateParameters;

    public BlueboxUHFRFRegionUserControl(string Command)
    {
      bool constructed = false;
      try
      {
        InitializeComponent();
        // The list order differs from key order, with Europe (key 2) shown before North America
        // (key 1). The stored byte is the key, not the list position.
        this.myComboBoxRFRegion.ItemsCollection = new List<KeyValuePair<int, string>>();
        this.myComboBoxRFRegion.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Not defined"));
        this.myComboBoxRFRegion.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Europe (ETSI compliant region)"));
        this.myComboBoxRFRegion.ItemsCollection.Add(new KeyValuePair<int, string>(1, "North America (FCC compliant region)"));
        this.myComboBoxRFRegion.ItemsCollection.Add(new KeyValuePair<int, string>(3, "Brazil (FCC subset compliant region)"));
        this.myComboBoxRFRegion.DataSource = new BindingSource(this.myComboBoxRFRegion.ItemsCollection, null);
        // Relies on InitializeComponent having already set the combo box Name.
        base.ValidProperties.Add(this.myComboBoxRFRegion.Name, value: true);
        this.myComboBoxRFRegion.ValidityChanged += OnValidityChanged;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(disposing: true);
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && this.components != null)
        {
          this.components.Dispose();
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The main table's two 50% outer columns center the three buttons on row 1 below the group
    /// box. ItemsCollection is set to null here and replaced in the constructor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxConfig = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
      this.myLabelRFRegion = new IxreRix.MyLabel(this.components);
      this.myLabelWarning = new IxreRix.MyLabel(this.components);
      this.myComboBoxRFRegion = new IxreRix.MyComboBox(this.components);
      this.buttonRead = new System.Windows.Forms.Button();
      this.buttonWrite = new System.Windows.Forms.Button();
      this.buttonDefault = new System.Windows.Forms.Button();
      this.tableLayoutPanelMain.SuspendLayout();
      this.groupBoxConfig.SuspendLayout();
      this.tableLayoutPanelConfig.SuspendLayout();
      SuspendLayout();
      this.tableLayoutPanelMain.ColumnCount = 5;
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
      this.tableLayoutPanelMain.Controls.Add(this.groupBoxConfig, 0, 0);
      this.tableLayoutPanelMain.Controls.Add(this.buttonRead, 1, 1);
      this.tableLayoutPanelMain.Controls.Add(this.buttonWrite, 2, 1);
      this.tableLayoutPanelMain.Controls.Add(this.buttonDefault, 3, 1);
      this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      this.tableLayoutPanelMain.RowCount = 2;
      this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
      this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
      this.tableLayoutPanelMain.TabIndex = 0;
      this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxConfig, 5);
      this.groupBoxConfig.Controls.Add(this.tableLayoutPanelConfig);
      this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
      this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
      this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      this.groupBoxConfig.Name = "groupBoxConfig";
      this.groupBoxConfig.Padding = new System.Windows.Forms.Padding(10);
      this.groupBoxConfig.Size = new System.Drawing.Size(450, 249);
      this.groupBoxConfig.TabIndex = 0;
      this.groupBoxConfig.TabStop = false;
      this.groupBoxConfig.Text = "RF Region";
      this.tableLayoutPanelConfig.ColumnCount = 5;
      this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
      this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30f));
      this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30f));
      this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
      this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30f));
      this.tableLayoutPanelConfig.Controls.Add(this.myLabelRFRegion, 0, 0);
      this.tableLayoutPanelConfig.Controls.Add(this.myLabelWarning, 0, 1);
      this.tableLayoutPanelConfig.Controls.Add(this.myComboBoxRFRegion, 3, 0);
      this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
      this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
      this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
      this.tableLayoutPanelConfig.RowCount = 2;
      this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 214);
      this.tableLayoutPanelConfig.TabIndex = 0;
      this.myLabelRFRegion.AutoSize = true;
      this.tableLayoutPanelConfig.SetColumnSpan(this.myLabelRFRegion, 2);
      this.myLabelRFRegion.Dock = System.Windows.Forms.DockStyle.Top;
      this.myLabelRFRegion.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.myLabelRFRegion.Location = new System.Drawing.Point(10, 5);
      this.myLabelRFRegion.Name = "myLabelRFRegion";
      this.myLabelRFRegion.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
      this.myLabelRFRegion.Size = new System.Drawing.Size(186, 19);
      this.myLabelRFRegion.TabIndex = 0;
      this.myLabelRFRegion.Text = "RF geographical region (*):";
      this.myLabelRFRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.myLabelWarning.AutoSize = true;
      this.tableLayoutPanelConfig.SetColumnSpan(this.myLabelWarning, 5);
      this.myLabelWarning.Dock = System.Windows.Forms.DockStyle.Top;
      this.myLabelWarning.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
      this.myLabelWarning.ForeColor = System.Drawing.Color.Red;
      this.myLabelWarning.Location = new System.Drawing.Point(10, 33);
      this.myLabelWarning.Name = "myLabelWarning";
      this.myLabelWarning.Padding = new System.Windows.Forms.Padding(15);
      this.myLabelWarning.Size = new System.Drawing.Size(410, 62);
      this.myLabelWarning.TabIndex = 1;
      this.myLabelWarning.Text = "(*) Changing the parameter takes effect only after reboot!";
      this.myLabelWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.tableLayoutPanelConfig.SetColumnSpan(this.myComboBoxRFRegion, 2);
      this.myComboBoxRFRegion.DisplayMember = "Value";
      this.myComboBoxRFRegion.Dock = System.Windows.Forms.DockStyle.Top;
      this.myComboBoxRFRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.myComboBoxRFRegion.FormattingEnabled = true;
      this.myComboBoxRFRegion.ItemsCollection = null;
      this.myComboBoxRFRegion.Location = new System.Drawing.Point(232, 8);
      this.myComboBoxRFRegion.Name = "myComboBoxRFRegion";
      this.myComboBoxRFRegion.Size = new System.Drawing.Size(188, 22);
      this.myComboBoxRFRegion.TabIndex = 2;
      this.myComboBoxRFRegion.ValueMember = "Key";
      this.buttonRead.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonRead.Location = new System.Drawing.Point(69, 262);
      this.buttonRead.Name = "buttonRead";
      this.buttonRead.Size = new System.Drawing.Size(100, 35);
      this.buttonRead.TabIndex = 1;
      this.buttonRead.Text = "Read";
      this.buttonRead.UseVisualStyleBackColor = true;
      this.buttonRead.Click += buttonRead_Click;
      this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonWrite.Location = new System.Drawing.Point(175, 262);
      this.buttonWrite.Name = "buttonWrite";
      this.buttonWrite.Size = new System.Drawing.Size(100, 35);
      this.buttonWrite.TabIndex = 2;
      this.buttonWrite.Text = "Write";
      this.buttonWrite.UseVisualStyleBackColor = true;
      this.buttonWrite.Click += buttonWrite_Click;
      this.buttonDefault.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonDefault.Location = new System.Drawing.Point(281, 262);
      this.buttonDefault.Name = "buttonDefault";
      this.buttonDefault.Size = new System.Drawing.Size(100, 35);
      this.buttonDefault.TabIndex = 3;
      this.buttonDefault.Text = "Default";
      this.buttonDefault.UseVisualStyleBackColor = true;
      this.buttonDefault.Click += buttonDefault_Click;
      base.Controls.Add(this.tableLayoutPanelMain);
      this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "BlueboxUHFRFRegionUserControl";
      base.Size = new System.Drawing.Size(450, 300);
      base.Load += BlueboxUHFRFRegionUserControl_Load;
      this.tableLayoutPanelMain.ResumeLayout(false);
      this.groupBoxConfig.ResumeLayout(false);
      this.tableLayoutPanelConfig.ResumeLayout(false);
      this.tableLayoutPanelConfig.PerformLayout();
      ResumeLayout(false);
    }

    private void EnableControls()
    {
      // Touches only the config panel's children; the Read, Write and Default buttons sit in the
      // main table and are never disabled here. The thread-safe setter lets worker threads call
      // this.
      foreach (System.Windows.Forms.Control control in this.tableLayoutPanelConfig.Controls)
      {
        Module1.SetControlEnabledThreadSafe(control, true);
      }
    }

    private void DisableControls()
    {
      foreach (System.Windows.Forms.Control control in this.tableLayoutPanelConfig.Controls)
      {
        Module1.SetControlEnabledThreadSafe(control, false);
      }
    }

    /// <summary>
    /// Runs on the UI thread through Invoke. A region byte with no matching entry leaves the
    /// current selection unchanged.
    /// </summary>
    private void UpdateUserControl()
    {
      try
      {
        KeyValuePair<int, string> selectedItem = this.myComboBoxRFRegion.Match(_bRFRegionInPrivateParameters);
        this.myComboBoxRFRegion.SelectedItem = selectedItem;
      }
      catch (MyComboBoxKeyNotFoundException)
      {
      }
      catch (MyComboBoxValueNotFoundException)
      {
      }
    }

    private unsafe void ThreadDefault()
    {
      Exception caughtException = null;
      // Starts as OK, so after an exception ShowLibraryError receives OK and the error has already
      // been shown in the message box.
      BLUEBOX_ErrorCodes errorCode = BLUEBOX_ErrorCodes.BLUEBOX_OK;
      MessageBoxManager.Register();
      try
      {
        errorCode = Module1.BLUEBOX_DefaultConfiguration(Privotec.Handle);
      }
      catch (Exception ex)
      {
        caughtException = ex;
        MessageBox.Show(caughtException.Message + "\n\n" + caughtException.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        // Runs on both success and failure, so the controls are always enabled again and the
        // library result is always reported; the defaults are told only after a reset.
        if (caughtException == null && errorCode == BLUEBOX_ErrorCodes.BLUEBOX_OK)
        {
          // Passes fixed strings to OnAfterCfg only after a successful reset; a failure ends with
          // a plain OnAfterEnd.
          OnAfterCfg("255", "19200", "8", "1", "None", "192.168.4.200", "3000");
        }
        else
        {
          OnAfterEnd();
        }
        EnableControls();
        Privotec.ShowLibraryError("BLUEBOX_DefaultParameters", errorCode, this);
      }
    }

    private void ThreadRead()
    {
      // Read and write share one routine, and the flag decides whether the page is written back.
      ThreadRFRegion(false);
    }

    private void ThreadWrite()
    {
      ThreadRFRegion(true);
    }

    private void GetDataFields()
    {
      // Runs on the UI thread before the write thread starts, so the worker reads a value that is
      // already set.
      _bRFRegionInPrivateParameters = (byte)(int)this.myComboBoxRFRegion.SelectedValue;
    }

    /// <summary>
    /// The region is byte 0 of configuration page 2, the RF configuration page (the region of the
    /// RF settings panel and of the RF power test's channels): the page is read whole, and a write
    /// sends it back with only that byte changed.
    /// </summary>
    private unsafe void ThreadRFRegion(bool write)
    {
      // Starts as unknown so that an exception before the read returns reaches ShowLibraryError as
      // an error. The function name follows the last call made, so in write mode a failed read is
      // reported under the read name.
      BLUEBOX_ErrorCodes errorCode = BLUEBOX_ErrorCodes.PRIVOTEC_EC_UNKNOWN;
      string function = "BLUEBOX_ReadConfiguration";
      byte[] rfParameters = new byte[240];
      MessageBoxManager.Register();
      try
      {
        // The same pinned buffer serves both calls, so the write sends back exactly the page just
        // read with byte 0 replaced.
        fixed (byte* p = rfParameters)
        {
          errorCode = Module1.BLUEBOX_ReadConfiguration(Privotec.Handle, 2, p);
          if (write && errorCode == BLUEBOX_ErrorCodes.BLUEBOX_OK)
          {
            function = "BLUEBOX_WriteConfiguration";
            p[0] = _bRFRegionInPrivateParameters;
            errorCode = Module1.BLUEBOX_WriteConfiguration(Privotec.Handle, 2, p);
          }
        }
        // Only a successful read updates the field and the display. Invoke waits until the combo
        // box has been updated on the UI thread.
        if (!write && errorCode == BLUEBOX_ErrorCodes.BLUEBOX_OK)
        {
          _bRFRegionInPrivateParameters = rfParameters[0];
          Invoke(new MethodInvoker(UpdateUserControl));
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        // Always runs, after success, a library error or an exception, so the controls come back
        // and the caller is told the operation ended.
        OnAfterEnd();
        EnableControls();
        Privotec.ShowLibraryError(function, errorCode, this);
      }
    }

    protected override void OnValidityChanged(object sender, IxreRix.Events.ValidityChangedEventArgs e)
    {
      base.OnValidityChanged(sender, e);
      // Write is allowed only while every registered property is valid.
      this.buttonWrite.Enabled = e.AllValid;
    }

    private void BlueboxUHFRFRegionUserControl_Load(object sender, EventArgs e)
    {
      // The initial read follows the same begin and end sequence as the Read button.
      DisableControls();
      OnBeforeBegin();
      System.Threading.Thread thread = new System.Threading.Thread(ThreadRead);
      thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
      thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
      // Started after Load: under Mono, InvokeRequired holds once the window is made.
      BeginInvoke(new MethodInvoker(thread.Start));
    }

    /// <summary>
    /// Each handler disables the controls and calls OnBeforeBegin on the UI thread, then starts a
    /// worker with en-GB culture; the worker's finally block enables the controls again.
    /// </summary>
    private void buttonRead_Click(object sender, EventArgs e)
    {
      DisableControls();
      OnBeforeBegin();
      System.Threading.Thread thread = new System.Threading.Thread(ThreadRead);
      thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
      thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
      thread.Start();
    }

    private void buttonWrite_Click(object sender, EventArgs e)
    {
      // Captures the selection before the controls are disabled and the worker starts.
      GetDataFields();
      DisableControls();
      OnBeforeBegin();
      System.Threading.Thread thread = new System.Threading.Thread(ThreadWrite);
      thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
      thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
      thread.Start();
    }

    private void buttonDefault_Click(object sender, EventArgs e)
    {
      // The Default reset ends in ThreadDefault, which calls OnAfterCfg after a successful reset
      // instead of OnAfterEnd.
      DisableControls();
      OnBeforeBegin();
      System.Threading.Thread thread = new System.Threading.Thread(ThreadDefault);
      thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
      thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
      thread.Start();
    }
  }
}
