/*
 * Builds a ProfiNet settings page that spans two configuration pages: an editable IN/OUT buffer
 * size and a read-only station name. The constructor creates the combo and text box, marks both
 * valid in ValidProperties, hooks them to OnValidityChanged, sets PageEnable at index 1 and lays
 * out name, buffer size and warning on rows 0 to 2. UpdateUserControl selects the buffer size from
 * byte 1 of Configuration[0] and shows Configuration[1] as ASCII text. GetDataFields writes back
 * only the buffer byte.
 */
namespace IxreRix
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using IxreRix.Events;

  public class BlueboxProfinetConfigurationUserControl :
    MyConfigurationUserControl
  {
    #region Declarations

    /// <summary>
    /// Buffer page first and name page second; the code reads the buffer from Configuration[0] and
    /// the name from Configuration[1].
    /// </summary>
    static int[] _arrPageNo = new int[] { (int)ConfigurationPageEnum.PROFINET_BUFFER,
                                          (int)ConfigurationPageEnum.PROFINET_NAME };

    static string _strPageName = "ProfiNet Configuration";

    MyLabel myLabelBufferSize;
    MyComboBox myComboBoxBufferSize;

    MyLabel myLabelStationName;
    MyTextBox myTextBoxStationName;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Kept from the constructor; it is only tested for the substring "_ramrom".
    /// </summary>
    string _szCommand;

    #endregion

    public BlueboxProfinetConfigurationUserControl( string Command ) :
      base( _arrPageNo,
            _strPageName )
    {
      // If any step fails, the catch disposes the base and rethrows the original exception.
      try
        {
        InitializeComponent( );

        _szCommand = Command;

        // ProfiNet buffer size
        myLabelBufferSize = new MyLabel();
        myLabelBufferSize.Name = "myLabelBufferSize";
        myLabelBufferSize.Text = "ProfiNet IN/OUT buffer size (*):";

        myComboBoxBufferSize = new MyComboBox();
        myComboBoxBufferSize.Name = "myComboBoxBufferSize";
        myComboBoxBufferSize.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

        // Keys are BufferSizeEnum values in the same order as on the ProfiBus page; the text only
        // labels the size.
        System.Collections.Generic.KeyValuePair<int, string> byte8 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_8_BYTE,
                                                    "8 bytes"
                                                    );
        myComboBoxBufferSize.ItemsCollection.Add( byte8 );
        System.Collections.Generic.KeyValuePair<int, string> byte12 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_12_BYTE,
                                                    "12 bytes"
                                                    );
        myComboBoxBufferSize.ItemsCollection.Add( byte12 );
        System.Collections.Generic.KeyValuePair<int, string> byte16 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_16_BYTE,
                                                   "16 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte16 );
        System.Collections.Generic.KeyValuePair<int, string> byte20 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_20_BYTE,
                                                   "20 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte20 );
        System.Collections.Generic.KeyValuePair<int, string> byte32 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_32_BYTE,
                                                   "32 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte32 );
        System.Collections.Generic.KeyValuePair<int, string> byte64 = new System.Collections.Generic.KeyValuePair<int, string>((int)BufferSizeEnum.BUFFER_64_BYTE,
                                                   "64 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte64 );

        // All six items are added before the list is bound.
        myComboBoxBufferSize.DataSource = new BindingSource( myComboBoxBufferSize.ItemsCollection, null );

        // Starts valid under its Name; later changes go to OnValidityChanged.
        this.ValidProperties.Add( myComboBoxBufferSize.Name, true );
        myComboBoxBufferSize.ValidityChanged += new ValidityChangedEventHandler( OnValidityChanged );

        // Station name
        myLabelStationName = new MyLabel();
        myLabelStationName.Name = "myLabelStationName";
        myLabelStationName.Text = "ProfiNet station name  (*):";
        myTextBoxStationName = new MyTextBox();
        myTextBoxStationName.Name = "myTextBoxStationName";
        // The user cannot type here; only UpdateUserControl fills the text.
        myTextBoxStationName.ReadOnly = true;
        myTextBoxStationName.Text = "";
        // The pattern accepts 0 to 240 characters other than a line break, so a 241-character name
        // fails the check.
        myTextBoxStationName.ErrorMatch = "^.{0,240}$";
        myTextBoxStationName.ErrorName  = "ProfiNet station name maximum length is 240 chars";
        this.ValidProperties.Add( myTextBoxStationName.Name, true );
        myTextBoxStationName.ValidityChanged += new ValidityChangedEventHandler( OnValidityChanged );

        if ( _szCommand.Contains( "_ramrom" ) )
          {
          this.comboBoxRAMROM.Visible = true;
          }

        // Sets PageEnable at index 1, the position of PROFINET_NAME in _arrPageNo.
        this.PageEnable[1] = true;
        // Station name takes row 0 and buffer size row 1, the reverse of the order of the pages.
        AddControlToTableLayoutPanel( this.myLabelStationName,
                                      0,
                                      0,
                                      3 );

        this.AddControlToTableLayoutPanel( this.myTextBoxStationName,
                                           4,
                                           0,
                                           3 );

        this.AddControlToTableLayoutPanel( this.myLabelBufferSize,
                                           0,
                                           1,
                                           3 );

        this.AddControlToTableLayoutPanel( this.myComboBoxBufferSize,
                                           4,
                                           1,
                                           3 );

        // Exactly one warning label goes on row 2, chosen by the same "_ramrom" test.
        if ( _szCommand.Contains( "_ramrom" ) )
          {
          this.AddControlToTableLayoutPanel( this.myLabelRAMROMWarning,
                                             0,
                                             2,
                                             7 );
          }
        else
          {
          this.AddControlToTableLayoutPanel( this.myLabelOnlyROMWarning,
                                             0,
                                             2,
                                             7 );
          }
        }
      catch
        {
        // Calls the base Dispose directly, then rethrows with the original stack.
        base.Dispose( true );
        throw;
        }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.SuspendLayout();
      //
      // BlueboxProfinetConfigurationUserControl
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "BlueboxProfinetConfigurationUserControl";
      this.Size = new System.Drawing.Size(450, 380);
      this.ResumeLayout(false);

      }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
      {
      // Owned components are released only on an explicit dispose; the finally still disposes the
      // base if components.Dispose throws.
      if( disposing )
        {
        try
          {
          if(components != null)
            {
            components.Dispose();
            }
          }
        finally
          {
          base.Dispose( disposing );
          }
        }
      else
        {
        base.Dispose( false );
        }
      }

    /// <summary>
    /// Only byte 1 of the buffer page is read; byte 0 is not used on this page. If Match throws a
    /// not-found exception, it is swallowed and the current selection is kept.
    /// </summary>
    protected override void UpdateUserControl()
      {
      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxBufferSize ) )
        {
        try
          {
          // Example: if byte 1 holds the BUFFER_32_BYTE value, "32 bytes" becomes selected.
          System.Collections.Generic.KeyValuePair<int, string> temp = this.myComboBoxBufferSize.Match( (int)Configuration[0][1] );
          this.myComboBoxBufferSize.SelectedItem = temp;
          }
        catch ( MyComboBoxKeyNotFoundException )
          {
          }
        catch ( MyComboBoxValueNotFoundException )
          {
          }
        }

      // Example: page bytes 'p','l','c',0,0 show as "plc"; a page with no zero byte is shown in
      // full.
      if ( this.tableLayoutPanelConfig.Controls.Contains( this.myTextBoxStationName ) )
        {
        // The whole page is decoded as ASCII, so any byte above 127 becomes '?'. The text ends at
        // the first zero byte, so padding after the name is not shown.
        this.myTextBoxStationName.Text = System.Text.Encoding.ASCII.GetString(Configuration[1]).Split('\0')[0];
        }
      }

    /// <summary>
    /// Stores the selected buffer enum back in byte 1 of the buffer page; the station name is
    /// read-only, so its page goes back as read.
    /// </summary>
    protected override void GetDataFields()
      {
      // Byte 0 of the buffer page and the whole name page are left as they were read.
      // Convert.ToByte throws OverflowException for a key above 255.
      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxBufferSize ) )
        {
        Configuration[0][1] = Convert.ToByte( this.myComboBoxBufferSize.SelectedValue );
        }
      }
    }
  }
