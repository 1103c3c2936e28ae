/*
 * Builds the settings page for spontaneous messages from a command string, and moves its values
 * between the on-screen controls and bytes 0 to 4 of the first Configuration entry. The
 * constructor creates every label, combo box and check box. It then places only those whose flag
 * substrings appear in the command, row by row, so the command decides both which fields exist and
 * which list entries they offer. UpdateUserControl fills the placed controls from the bytes, and
 * GetDataFields writes them back. Both first test whether a control sits in
 * tableLayoutPanelConfig, so a control left off the page neither reads nor changes its byte or
 * bit. In each combo box, the list keys are the byte values that get stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public class PrivotecSptConfigurationUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// Page number list and title handed to the base constructor. They are static because an
        /// instance field cannot be referenced in the base constructor call.
        /// </summary>
        private static int[] _arrPageNo = { 9 };
        private static string _strPageName = "Spontaneous Configuration";

        MyLabel myLabelSptMode;
        MyComboBox myComboBoxSptMode;
        MyLabel myLabelInterfaces;
        /// <summary>
        /// Eight boxes, one per bit of byte 1. Only indices 0 to 5 get text and can be placed, so
        /// bits 6 and 7 are never shown or changed by this page.
        /// </summary>
        MyCheckBox[] myCheckBoxInterfaces;
        MyLabel myLabelSptFormat;
        MyComboBox myComboBoxSptFormat;
        MyLabel myLabelMsgCoding;
        MyComboBox myComboBoxMsgCoding;
        MyLabel myLabelManipulation;
        /// <summary>
        /// Eight boxes, one per bit of byte 4. Only indices 0 to 2 are labelled and placed, so bits
        /// 3 to 7 are left as read.
        /// </summary>
        MyCheckBox[] myCheckBoxManipulation;
        /// <summary>
        /// Red warning spanning the page. It is placed only when the command offers the fast
        /// identified-tag mode.
        /// </summary>
        MyLabel myLabelWarning;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Command string that selects which fields and list entries this page shows. It is matched
        /// by plain substring tests, so a longer flag such as "_with_mode2" also satisfies the
        /// shorter "_with_mode".
        /// </summary>
        private string _szCommand;

        /// <summary>
        /// Builds every control up front, then lays out only the ones the command asks for. If any
        /// step throws, the base part is disposed and the exception rethrown.
        /// </summary>
        public PrivotecSptConfigurationUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            try
            {
                InitializeComponent();

                _szCommand = Command;

                //
                // myLabelSptMode
                //
                myLabelSptMode = new MyLabel();
                myLabelSptMode.Name = "myLabelSptMode";
                myLabelSptMode.Text = "Spontaneous message mode (*):";
                //
                // myComboBoxSptMode
                //
                myComboBoxSptMode = new MyComboBox();
                myComboBoxSptMode.Name = "myComboBoxSptMode";
                // Keys are the raw values of byte 0; the text is only what the user sees.
                myComboBoxSptMode.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                myComboBoxSptMode.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "One spontaneous message for every new tag"));
                myComboBoxSptMode.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "One spontaneous message for every identified tag"));
                // The BindingSource wraps the list as it is now. A List<T> raises no change
                // notifications, so the later branches that add or replace entries assign a fresh
                // BindingSource.
                myComboBoxSptMode.DataSource = new BindingSource(myComboBoxSptMode.ItemsCollection, null);
                // Registers the combo box in the base's ValidProperties under its Name, starting
                // as valid, and routes its ValidityChanged events to OnValidityChanged. Each Name
                // must therefore be unique on the page.
                ValidProperties.Add(myComboBoxSptMode.Name, true);
                myComboBoxSptMode.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                //
                // myLabelInterfaces
                //
                myLabelInterfaces = new MyLabel();
                myLabelInterfaces.Name = "myLabelInterfaces";
                myLabelInterfaces.Text = "Spontaneous message interface enable (*):";
                //
                // myCheckBoxInterfaces
                //
                myCheckBoxInterfaces = new MyCheckBox[8];
                // The index in each Name keeps every box, and so every bit of byte 1, distinct.
                for (int i = 0; i < myCheckBoxInterfaces.Length; i++)
                {
                    myCheckBoxInterfaces[i] = new MyCheckBox();
                    myCheckBoxInterfaces[i].Name = "myCheckBoxInterfaces_" + i;
                }
                // The array index equals the bit number in byte 1 that the box controls.
                myCheckBoxInterfaces[5].Text = "Bluetooth interface";
                myCheckBoxInterfaces[4].Text = "CAN bus interface";
                myCheckBoxInterfaces[3].Text = "Wiegand interface";
                myCheckBoxInterfaces[2].Text = "Keyboard emulation";
                myCheckBoxInterfaces[1].Text = "Ethernet (TCP server, TCP client)";
                myCheckBoxInterfaces[0].Text = "Serial interface";

                //
                // myLabelSptFormat
                //
                myLabelSptFormat = new MyLabel();
                myLabelSptFormat.Name = "myLabelSptFormat";
                myLabelSptFormat.Text = "Spontaneous message packet format (*):";
                //
                // myComboBoxSptFormat
                //
                myComboBoxSptFormat = new MyComboBox();
                myComboBoxSptFormat.Name = "myComboBoxSptFormat";
                myComboBoxSptFormat.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                // Base formats, keys 0 to 3. The "_with_fmt6" flags append keys 4 to 12 further
                // down.
                myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "PrivoTec protocol"));
                myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "Dual char data string"));
                myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(2, "Dual char data string + <CR>"));
                myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(3, "Dual char data string + <CR><LF>"));
                myComboBoxSptFormat.DataSource = new BindingSource(myComboBoxSptFormat.ItemsCollection, null);
                ValidProperties.Add(myComboBoxSptFormat.Name, true);
                myComboBoxSptFormat.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                //
                // myLabelMsgCoding
                //
                myLabelMsgCoding = new MyLabel();
                myLabelMsgCoding.Name = "myLabelMsgCoding";
                myLabelMsgCoding.Text = "Spontaneous message content encoding (*):";
                //
                // myComboBoxMsgCoding
                //
                myComboBoxMsgCoding = new MyComboBox();
                myComboBoxMsgCoding.Name = "myComboBoxMsgCoding";
                myComboBoxMsgCoding.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                // "None" (key 0) is in the list unconditionally; the other encodings are added per
                // command flag.
                myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "None"));
                myComboBoxMsgCoding.DataSource = new BindingSource(myComboBoxMsgCoding.ItemsCollection, null);
                ValidProperties.Add(myComboBoxMsgCoding.Name, true);
                myComboBoxMsgCoding.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                //
                // myLabelManipulation
                //
                myLabelManipulation = new MyLabel();
                myLabelManipulation.Name = "myLabelManipulation";
                myLabelManipulation.Text = "Spontaneous message content manipulation (*):";
                //
                // myCheckBoxManipulation
                //
                myCheckBoxManipulation = new MyCheckBox[8];
                for (int i = 0; i < myCheckBoxManipulation.Length; i++)
                {
                    myCheckBoxManipulation[i] = new MyCheckBox();
                    myCheckBoxManipulation[i].Name = "myCheckBoxManipulation_" + i;
                }
                myCheckBoxManipulation[2].Text = "Nibble bit reverse";
                myCheckBoxManipulation[1].Text = "Reverse byte order";
                myCheckBoxManipulation[0].Text = "UID only mask";

                //
                // myLabelWarning
                //
                myLabelWarning = new MyLabel();
                // Fills its cell, with a 15-pixel margin and bold red text centred at the top, so
                // it reads as a page-wide notice rather than a field label.
                myLabelWarning.Dock = DockStyle.Fill;
                myLabelWarning.Font = new Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
                myLabelWarning.ForeColor = Color.Red;
                myLabelWarning.Margin = new Padding(15);
                myLabelWarning.Name = "myLabelWarning";
                myLabelWarning.Text = "One spontaneous message for every identified tag (fast) mode may result in a loss of data!";
                myLabelWarning.TextAlign = ContentAlignment.TopCenter;

                // The base's RAM/ROM selector is revealed only for commands holding "_ramrom". The
                // matching warning label is chosen at the end of the layout.
                if (_szCommand.Contains("_ramrom"))
                {
                    this.comboBoxRAMROM.Visible = true;
                }
                
                // Next free row; each placed field moves it down. Example: for a command holding
                // "_with_mode2", "_ser", "_eth" and "_with_fmt", the mode goes in row 0 and the
                // warning in row 1. The interface label and the serial box share row 2, Ethernet
                // takes row 3, the format row 4, and the ROM-only warning row 5.
                int offset = 0;

                if (_szCommand.Contains("_with_mode"))
                {
                    // Mode 2 renames key 1 to the slow variant and adds key 2 for the fast one,
                    // then rebinds so the combo box shows three entries.
                    if (_szCommand.Contains("_with_mode2"))
                    {
                        myComboBoxSptMode.ItemsCollection[1] =
                            new KeyValuePair<Int32, String>(1, "One spontaneous message for every identified tag (slow)");
                        myComboBoxSptMode.ItemsCollection.Add(new KeyValuePair<Int32, String>(2, "One spontaneous message for every identified tag (fast)"));
                        myComboBoxSptMode.DataSource = new BindingSource(myComboBoxSptMode.ItemsCollection, null);                        
                    }
                    AddControlToTableLayoutPanel(myLabelSptMode, 0, offset, 3);
                    AddControlToTableLayoutPanel(myComboBoxSptMode, 4, offset, 3);
                    // Row 0 now holds the mode; row 1 is taken by the warning only when mode 2 is
                    // offered.
                    offset = 1;
                    if (_szCommand.Contains("_with_mode2"))
                    {
                        AddControlToTableLayoutPanel(myLabelWarning, 0, offset, 7);
                        offset = 2;
                    }
                }

                // The label shares its row with the first enabled interface box. Each further box
                // takes the next row, in bit order 0 to 5.
                AddControlToTableLayoutPanel(myLabelInterfaces, 0, offset, 3);
                if (_szCommand.Contains("_ser"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[0], 4, offset, 3);
                    offset++;
                }
                if (_szCommand.Contains("_eth"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[1], 4, offset, 3);
                    offset++;
                }
                if (_szCommand.Contains("_key"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[2], 4, offset, 3);
                    offset++;
                }
                if (_szCommand.Contains("_wie"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[3], 4, offset, 3);
                    offset++;
                }
                if (_szCommand.Contains("_can"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[4], 4, offset, 3);
                    offset++;
                }
                if (_szCommand.Contains("_blue"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxInterfaces[5], 4, offset, 3);
                    offset++;
                }

                if (_szCommand.Contains("_with_fmt"))
                {
                    // "_with_fmt6stx" also contains "_with_fmt6", so it gets keys 4 to 6 and then
                    // 7 to 12. Plain "_with_fmt" keeps keys 0 to 3 and needs no rebind.
                    if (_szCommand.Contains("_with_fmt6"))
                    {
                        myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(4, "ASCII string"));
                        myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(5, "ASCII string + <CR>"));
                        myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(6, "ASCII string + <CR><LF>"));
                        if (_szCommand.Contains("_with_fmt6stx"))
                        {
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(7, "<STX> + dual char data string"));
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(8, "<STX> + dual char data string + <CR>"));
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(9, "<STX> + dual char data string + <CR><LF>"));
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(10, "<STX> + ASCII string"));
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(11, "<STX> + ASCII string + <CR>"));
                            myComboBoxSptFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(12, "<STX> + ASCII string + <CR><LF>"));
                        }
                        myComboBoxSptFormat.DataSource = new BindingSource(myComboBoxSptFormat.ItemsCollection, null);
                    }
                    AddControlToTableLayoutPanel(myLabelSptFormat, 0, offset, 3);
                    AddControlToTableLayoutPanel(myComboBoxSptFormat, 4, offset, 3);
                    offset++;
                }

                if (_szCommand.Contains("_with_enc"))
                {
                    // Each flag adds one encoding. The list order follows these tests, not the key
                    // order, so Decimal D-10 (key 3) can appear before Kronotech K-20 (key 2). The
                    // keys are the values stored in byte 3, not list positions.
                    if (_szCommand.Contains(".dec"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "Decimal"));
                    }
                    if (_szCommand.Contains(".d10"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(3, "Decimal D-10"));
                    }
                    if (_szCommand.Contains(".d18"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(4, "Decimal D-18"));
                    }
                    if (_szCommand.Contains(".k20"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(2, "Kronotech K-20"));
                    }
                    if (_szCommand.Contains(".k10"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(5, "Kronotech K-10"));
                    }
                    if (_szCommand.Contains(".z13"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(6, "Zucchetti Z-13"));
                    }
                    if (_szCommand.Contains(".t14"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(7, "TMC T-14"));
                    }
                    if (_szCommand.Contains(".ioh"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(8, "InOut I/O-H"));
                    }
                    if (_szCommand.Contains(".io13"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(9, "InOut I/O-13"));
                    }
                    if (_szCommand.Contains(".f14"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(10, "Faac F-14"));
                    }
                    if (_szCommand.Contains(".s10"))
                    {
                        myComboBoxMsgCoding.ItemsCollection.Add(new KeyValuePair<Int32, String>(11, "Solari S-10"));
                    }
                    // Rebound even when no flag matched, which leaves only "None".
                    myComboBoxMsgCoding.DataSource = new BindingSource(myComboBoxMsgCoding.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelMsgCoding, 0, offset, 3);
                    AddControlToTableLayoutPanel(myComboBoxMsgCoding, 4, offset, 3);
                    offset++;
                }

                // The label shares its row with the first box; the three boxes fill three
                // consecutive rows.
                if (_szCommand.Contains("_with_manipulation"))
                {
                    AddControlToTableLayoutPanel(myLabelManipulation, 0, offset, 3);
                    AddControlToTableLayoutPanel(myCheckBoxManipulation[0], 4, offset, 3);
                    offset++;
                    AddControlToTableLayoutPanel(myCheckBoxManipulation[1], 4, offset, 3);
                    offset++;
                    AddControlToTableLayoutPanel(myCheckBoxManipulation[2], 4, offset, 3);
                    offset++;
                }

                // The last used row holds one of the two base warnings, chosen by "_ramrom" just
                // like the RAM/ROM selector above.
                if (_szCommand.Contains("_ramrom"))
                {
                    AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, offset, 7);
                }
                else
                {
                    AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, offset, 7);
                }
            }
            catch
            {
                // Releases the base part of this half-built control before the exception leaves
                // the constructor.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Sets font, scaling basis and size between SuspendLayout and ResumeLayout(false), so
        /// layout is not recomputed after each property and is not forced at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecSptConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((Byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecSptConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies bytes 0 to 4 of the first Configuration entry into the controls that are on the
        /// page; controls that were not placed are skipped.
        /// </summary>
        protected override void UpdateUserControl()
        {
            int i;
            Byte checkedValue;
            if (tableLayoutPanelConfig.Contains(myComboBoxSptMode))
            {
                // spt mode
                try
                {
                    // Match turns the stored byte into a list entry. If Match or the selection
                    // throws one of the two caught exceptions, this field is skipped and the
                    // remaining fields are still read.
                    KeyValuePair<Int32, String> sptModeItem = myComboBoxSptMode.Match((Int32)Configuration[0][0]);
                    myComboBoxSptMode.SelectedItem = sptModeItem;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            // interface enable
            for (i = 0; i < 8; i++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxInterfaces[i]))
                {
                    // Active-low: a cleared bit means the interface is enabled. Example: byte 1 =
                    // 0xFC leaves bits 0 and 1 clear, so Serial and Ethernet are checked and boxes
                    // 2 to 5 are unchecked.
                    checkedValue = (Configuration[0][1] & (1 << i)) == 0 ? (Byte)1 : (Byte)0;
                    myCheckBoxInterfaces[i].Checked = (checkedValue != 0);
                }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxSptFormat))
            {
                // format
                try
                {
                    KeyValuePair<Int32, String> formatItem = myComboBoxSptFormat.Match((Int32)Configuration[0][2]);
                    myComboBoxSptFormat.SelectedItem = formatItem;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxMsgCoding))
            {
                // encoding
                try
                {
                    KeyValuePair<Int32, String> encodingItem = myComboBoxMsgCoding.Match((Int32)Configuration[0][3]);
                    myComboBoxMsgCoding.SelectedItem = encodingItem;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            // manipulation
            for (i = 0; i < 8; i++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxManipulation[i]))
                {
                    // Unlike byte 1, a set bit here means checked. Example: 0x05 has bits 0 and 2
                    // set, so it checks "UID only mask" and "Nibble bit reverse".
                    checkedValue = (Configuration[0][4] & (1 << i)) == 0 ? (Byte)0 : (Byte)1;
                    myCheckBoxManipulation[i].Checked = (checkedValue != 0);
                }
            }
        }

        /// <summary>
        /// Stores the fields shown back in bytes 0..4 (see UpdateUserControl). The bits of check
        /// boxes not on the page keep their value as read.
        /// </summary>
        protected override void GetDataFields()
        {
            int i;
            // Only fields on the page are written, so a byte behind a combo box that was not
            // placed keeps the value read earlier.
            if (tableLayoutPanelConfig.Contains(myComboBoxSptMode))
            {
                Configuration[0][0] = Convert.ToByte(myComboBoxSptMode.SelectedValue);
            }

            for (i = 0; i < 8; i++)
            {
                // Active-low: a checked interface clears its bit.
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxInterfaces[i]))
                {
                    // Mask 1 << i limits the call to this box's bit, and 0x00 or 0xFF supplies
                    // that bit's new value. This leaves the other seven bits of byte 1 alone.
                    SetConfigurationBits(Configuration[0], 1, 1 << i, myCheckBoxInterfaces[i].Checked ? 0x00 : 0xFF);
                }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxSptFormat))
            {
                // Stores key 0 to 12, depending on which entries the command added.
                Configuration[0][2] = Convert.ToByte(myComboBoxSptFormat.SelectedValue);
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxMsgCoding))
            {
                Configuration[0][3] = Convert.ToByte(myComboBoxMsgCoding.SelectedValue);
            }

            for (i = 0; i < 8; i++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxManipulation[i]))
                {
                    // A checked box sets its bit, the inverse of byte 1. Example: with only boxes
                    // 0 and 1 checked, bits 0 and 1 are set and bit 2 is cleared.
                    SetConfigurationBits(Configuration[0], 4, 1 << i, myCheckBoxManipulation[i].Checked ? 0xFF : 0x00);
                }
            }
        }

        /// <summary>
        /// When disposing, it disposes the components container if present. Base Dispose(true) runs
        /// in finally, so the base is released even if that call throws. On the non-disposing path
        /// it goes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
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
