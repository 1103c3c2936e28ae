/*
 * Builds a ProfiBus settings page with two values: a device address from 0 to 127 and an IN/OUT
 * buffer size chosen from BufferSizeEnum. The constructor creates a label and combo box for each
 * value, marks each combo valid in ValidProperties, routes its ValidityChanged to the base's
 * OnValidityChanged, and places everything in the base table layout. UpdateUserControl copies
 * bytes 0 and 1 of Configuration[0] into the combo selections, and GetDataFields writes the
 * selected keys back to the same bytes. The command string decides whether the RAM/ROM combo is
 * made visible and which warning label fills the last row.
 */
namespace IxreRix
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using IxreRix.Events;

  public class BlueboxProfibusConfigurationUserControl :
    MyConfigurationUserControl
  {
    #region Declarations

    /// <summary>
    /// The single page number handed to the base constructor together with the page name; the data
    /// methods below only touch Configuration[0].
    /// </summary>
    static int[] _arrPageNo = new int[] { (int)ConfigurationPageEnum.PROFIBUS };
    static string _strPageName = "ProfiBus Configuration";

    MyLabel myLabelAddress;
    MyComboBox myComboBoxAddress;
    MyLabel myLabelBufferSize;
    MyComboBox myComboBoxBufferSize;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Kept from the constructor; it is only tested for the substring "_ramrom".
    /// </summary>
    string _szCommand;

    #endregion

    public BlueboxProfibusConfigurationUserControl( string Command ) :
      base( _arrPageNo,
            _strPageName )
    {
      // If any step of building the page throws, the catch disposes what the base has created and
      // rethrows, so the caller still gets the original exception.
      try
        {
        InitializeComponent( );

        _szCommand = Command;

        // ProfiBus device address
        myLabelAddress = new MyLabel();
        myLabelAddress.Name = "myLabelAddress";
        myLabelAddress.Text = "ProfiBus device address (*):";
        myComboBoxAddress = new MyComboBox();
        myComboBoxAddress.Name = "myComboBoxAddress";
        myComboBoxAddress.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

        // Adds 128 items, 0 to 127 inclusive, whose key and text are the same number, e.g. key 5
        // shown as "5". Every key fits in a byte, so Convert.ToByte in GetDataFields cannot
        // overflow for this combo.
        for ( int i = 0; i <= 127; i ++ )
          {
          System.Collections.Generic.KeyValuePair<int, string> newItem = new System.Collections.Generic.KeyValuePair<int, string>( i,
                                                           i.ToString ( )
                                                         );

          myComboBoxAddress.ItemsCollection.Add( newItem );
          }

        // The combo reads the list through a BindingSource created here, so all items are added
        // before binding.
        myComboBoxAddress.DataSource = new BindingSource( myComboBoxAddress.ItemsCollection, null );

        // Each combo starts out valid under its Name, which is why Name is set first and must
        // differ between controls; later changes arrive through OnValidityChanged.
        this.ValidProperties.Add( myComboBoxAddress.Name, true );
        myComboBoxAddress.ValidityChanged += new ValidityChangedEventHandler( OnValidityChanged );

        // ProfiBus buffer size
        myLabelBufferSize = new MyLabel();
        myLabelBufferSize.Name = "myLabelBufferSize";
        myLabelBufferSize.Text = "ProfiBus IN/OUT buffer size (*):";

        myComboBoxBufferSize = new MyComboBox();
        myComboBoxBufferSize.Name = "myComboBoxBufferSize";
        myComboBoxBufferSize.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

        // Keys are BufferSizeEnum values, not byte counts; only the text shows the size. The order
        // of the Add calls is the order shown in the list.
        System.Collections.Generic.KeyValuePair<int, string> byte8 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_8_BYTE,
                                                    "8 bytes"
                                                    );
        myComboBoxBufferSize.ItemsCollection.Add( byte8 );
        System.Collections.Generic.KeyValuePair<int, string> byte12 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_12_BYTE,
                                                    "12 bytes"
                                                    );
        myComboBoxBufferSize.ItemsCollection.Add( byte12 );
        System.Collections.Generic.KeyValuePair<int, string> byte16 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_16_BYTE,
                                                   "16 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte16 );
        System.Collections.Generic.KeyValuePair<int, string> byte20 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_20_BYTE,
                                                   "20 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte20 );
        System.Collections.Generic.KeyValuePair<int, string> byte32 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_32_BYTE,
                                                   "32 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte32 );
        System.Collections.Generic.KeyValuePair<int, string> byte64 = new System.Collections.Generic.KeyValuePair<int, string>( (int)BufferSizeEnum.BUFFER_64_BYTE,
                                                   "64 bytes"
                                                   );
        myComboBoxBufferSize.ItemsCollection.Add( byte64 );

        myComboBoxBufferSize.DataSource = new BindingSource( myComboBoxBufferSize.ItemsCollection, null );

        this.ValidProperties.Add( myComboBoxBufferSize.Name, true );
        myComboBoxBufferSize.ValidityChanged += new ValidityChangedEventHandler( OnValidityChanged );

        // Only a command containing "_ramrom" makes the base's RAM/ROM combo visible; otherwise
        // its visibility is left unchanged.
        if ( _szCommand.Contains( "_ramrom" ) )
          {
          this.comboBoxRAMROM.Visible = true;
          }

        // Address goes on row 0 and buffer size on row 1. UpdateUserControl and GetDataFields
        // check that these controls are in the table before they use them.
        this.AddControlToTableLayoutPanel( this.myLabelAddress,
                                           0,
                                           0,
                                           3  );

        this.AddControlToTableLayoutPanel( this.myComboBoxAddress,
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

        // Exactly one of the two warning labels is added to row 2, depending on the same "_ramrom"
        // test.
        if ( _szCommand.Contains( "_ramrom" ) )
          {
          this.AddControlToTableLayoutPanel( this.myLabelRAMROMWarning,
                                             0,
                                             2, // Profibus has only 2 parameters
                                             7 );

          }
        else
          {
          this.AddControlToTableLayoutPanel( this.myLabelOnlyROMWarning,
                                             0,
                                             2, // Profibus has only 2 parameters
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
      // BlueboxProfibusConfigurationUserControl
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "BlueboxProfibusConfigurationUserControl";
      this.Size = new System.Drawing.Size(450, 380);
      this.ResumeLayout(false);

      }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
      {
      // Owned components are released only on an explicit dispose; the finally makes sure the base
      // is disposed even if components.Dispose throws.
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
    /// Match looks up an item by key and its result becomes the selection. Example: byte 0 holding
    /// 17 selects "17". If Match throws one of its not-found exceptions, the exception is swallowed
    /// and the previous selection stays.
    /// </summary>
    protected override void UpdateUserControl()
      {
      // Skips a control that is not in the table, so an unplaced combo is never read or set.
      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxAddress ) )
        {
        try
          {
          System.Collections.Generic.KeyValuePair<int, string> temp = this.myComboBoxAddress.Match( (int)Configuration[0][0] );
          this.myComboBoxAddress.SelectedItem = temp;
          }
        catch ( MyComboBoxKeyNotFoundException )
          {
          }
        catch ( MyComboBoxValueNotFoundException )
          {
          }
        }

      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxBufferSize ) )
        {
        try
          {
          // Byte 1 holds a BufferSizeEnum value; it is matched by key, not by byte count.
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
      }

    /// <summary>
    /// Stores the selected keys back: byte 0 the address, byte 1 the buffer enum.
    /// </summary>
    protected override void GetDataFields()
      {
      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxAddress ) )
        {
        // The address key goes into byte 0. If nothing is selected, SelectedValue is null and
        // Convert.ToByte returns 0.
        Configuration[0][0] = Convert.ToByte( this.myComboBoxAddress.SelectedValue );
        }

      if ( this.tableLayoutPanelConfig.Contains( this.myComboBoxBufferSize ) )
        {
        // Convert.ToByte throws OverflowException if the selected key is above 255.
        Configuration[0][1] = Convert.ToByte( this.myComboBoxBufferSize.SelectedValue );
        }
      }
    }
  }
