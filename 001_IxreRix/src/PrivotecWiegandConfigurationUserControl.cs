/*
 * Builds the Wiegand settings page and moves its values between four combo boxes and bytes 0 to 2
 * of the first Configuration entry. The constructor fills each combo box with key/text pairs,
 * where the key is the stored value, and lays out the four rows unconditionally. The command
 * string only decides whether the RAM/ROM selector is shown and which warning appears.
 * UpdateUserControl selects entries from the bytes, splitting byte 1 into a high nibble for pulse
 * width and a low nibble for pulse interval. GetDataFields packs the same layout back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public class PrivotecWiegandConfigurationUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// Page number list and title for the base constructor, static because instance fields
        /// cannot be used in that call.
        /// </summary>
        private static int[] _arrPageNo = { 12 };
        private static string _strPageName = "Wiegand Configuration";

        MyLabel myLabelFormat;
        MyComboBox myComboBoxFormat;
        MyLabel myLabelWidth;
        MyComboBox myComboBoxWidth;
        MyLabel myLabelInterval;
        MyComboBox myComboBoxInterval;
        MyLabel myLabelStartAddress;
        MyComboBox myComboBoxStartAddress;

        private System.ComponentModel.Container components;

        /// <summary>
        /// On this page, only the "_ramrom" substring is tested.
        /// </summary>
        private string _szCommand;

        public PrivotecWiegandConfigurationUserControl(string Command)
            : base(_arrPageNo, _strPageName)
        {
            try
            {
                InitializeComponent();

                _szCommand = Command;

                //
                // myLabelFormat
                //
                myLabelFormat = new MyLabel();
                myLabelFormat.Name = "myLabelFormat";
                myLabelFormat.Text = "Protocol Data Format (*):";
                //
                // myComboBoxFormat
                //
                this.myComboBoxFormat = new MyComboBox();
                this.myComboBoxFormat.Items.AddRange(new object[] {
                                            "Wiegand26",
                                            "Wiegand34"});
                this.myComboBoxFormat.Name = "myComboBoxFormat";
                // Key 0 or 1 is what gets stored in byte 0.
                myComboBoxFormat.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                myComboBoxFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "Wiegand26"));
                myComboBoxFormat.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "Wiegand34"));
                myComboBoxFormat.DataSource = new BindingSource(myComboBoxFormat.ItemsCollection, null);
                ValidProperties.Add(myComboBoxFormat.Name, true);
                myComboBoxFormat.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                //
                // myLabelWidth
                //
                myLabelWidth = new MyLabel();
                myLabelWidth.Name = "myLabelWidth";
                myLabelWidth.Text = "Interface Wave Pulse Width (*):";
                //
                // myComboBoxWidth
                //
                myComboBoxWidth = new MyComboBox();
                myComboBoxWidth.Name = "myComboBoxWidth";
                // Keys 0 to 2 go in the high nibble of byte 1.
                myComboBoxWidth.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                myComboBoxWidth.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "50 us"));
                myComboBoxWidth.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "100 us"));
                myComboBoxWidth.ItemsCollection.Add(new KeyValuePair<Int32, String>(2, "400 us"));
                myComboBoxWidth.DataSource = new BindingSource(myComboBoxWidth.ItemsCollection, null);
                ValidProperties.Add(myComboBoxWidth.Name, true);
                myComboBoxWidth.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                //
                // myLabelInterval
                //
                myLabelInterval = new MyLabel();
                myLabelInterval.Name = "myLabelInterval";
                myLabelInterval.Text = "Interface Wave Pulse Interval (*):";
                //
                // myComboBoxInterval
                //
                this.myComboBoxInterval = new MyComboBox();
                this.myComboBoxInterval.Items.AddRange(new object[] {
                                            "1 ms",
                                            "1.6 ms",
                                            "2 ms"});
                this.myComboBoxInterval.Name = "myComboBoxInterval";
                // Keys 0 to 2 go in the low nibble of byte 1, beside the width.
                myComboBoxInterval.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                myComboBoxInterval.ItemsCollection.Add(new KeyValuePair<Int32, String>(0, "1 ms"));
                myComboBoxInterval.ItemsCollection.Add(new KeyValuePair<Int32, String>(1, "1.6 ms"));
                myComboBoxInterval.ItemsCollection.Add(new KeyValuePair<Int32, String>(2, "2 ms"));
                myComboBoxInterval.DataSource = new BindingSource(myComboBoxInterval.ItemsCollection, null);
                ValidProperties.Add(myComboBoxInterval.Name, true);
                myComboBoxInterval.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                //
                // myLabelStartAddress
                //
                myLabelStartAddress = new MyLabel();
                myLabelStartAddress.Name = "myLabelStartAddress";
                myLabelStartAddress.Text = "Start Address of the ID of the Tag (*):";
                //
                // myComboBoxStartAddress
                //
                myComboBoxStartAddress = new MyComboBox();
                myComboBoxStartAddress.Name = "myComboBoxStartAddress";
                myComboBoxStartAddress.ItemsCollection = new List<KeyValuePair<Int32, String>>();
                // One entry per byte value 0 to 255, with key and text the same number, covering
                // the full range byte 2 can hold.
                for (int i = 0; i <= 255; i++)
                {
                    myComboBoxStartAddress.ItemsCollection.Add(new KeyValuePair<Int32, String>(i, i.ToString()));
                }
                myComboBoxStartAddress.DataSource = new BindingSource(myComboBoxStartAddress.ItemsCollection, null);
                ValidProperties.Add(myComboBoxStartAddress.Name, true);
                myComboBoxStartAddress.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

                // The base's RAM/ROM selector is revealed only for commands holding "_ramrom".
                if (_szCommand.Contains("_ramrom"))
                {
                    this.comboBoxRAMROM.Visible = true;
                }

                // Fixed layout: rows 0 to 3 hold a label and its combo box, and row 4 takes the
                // warning.
                AddControlToTableLayoutPanel(myLabelFormat, 0, 0, 3);
                AddControlToTableLayoutPanel(myComboBoxFormat, 4, 0, 3);
                AddControlToTableLayoutPanel(myLabelWidth, 0, 1, 3);
                AddControlToTableLayoutPanel(myComboBoxWidth, 4, 1, 3);
                AddControlToTableLayoutPanel(myLabelInterval, 0, 2, 3);
                AddControlToTableLayoutPanel(myComboBoxInterval, 4, 2, 3);
                AddControlToTableLayoutPanel(myLabelStartAddress, 0, 3, 3);
                AddControlToTableLayoutPanel(myComboBoxStartAddress, 4, 3, 3);

                // Picks one of the two base warnings with the same test that showed the RAM/ROM
                // selector.
                if (_szCommand.Contains("_ramrom"))
                {
                    AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, 4, 7);
                }
                else
                {
                    AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 4, 7);
                }
            }
            catch
            {
                // Releases the base part of the half-built control before the exception leaves the
                // constructor.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Sets font, scaling basis and size while layout is suspended, and resumes without forcing
        /// an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecWiegandConfigurationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((Byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecWiegandConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the four combo boxes from bytes 0 to 2. A value that makes Match or the selection
        /// throw one of the caught exceptions is skipped, and the next field is still read.
        /// </summary>
        protected override void UpdateUserControl()
        {
            // format
            try
            {
                KeyValuePair<Int32, String> formatItem = myComboBoxFormat.Match((Int32)Configuration[0][0]);
                myComboBoxFormat.SelectedItem = formatItem;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
            }
            catch (MyComboBoxValueNotFoundException)
            {
            }

            // width
            try
            {
                // Shifting right by 4 keeps the high nibble. Example: byte 1 = 0x21 gives width
                // key 2, "400 us".
                KeyValuePair<Int32, String> widthItem = myComboBoxWidth.Match(Configuration[0][1] >> 4);
                myComboBoxWidth.SelectedItem = widthItem;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
            }
            catch (MyComboBoxValueNotFoundException)
            {
            }

            // interval
            try
            {
                // Masking with 0x0F keeps the low nibble. Example: 0x21 gives interval key 1, "1.6
                // ms".
                KeyValuePair<Int32, String> intervalItem = myComboBoxInterval.Match((Int32)(Configuration[0][1] & 0x0F));
                myComboBoxInterval.SelectedItem = intervalItem;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
            }
            catch (MyComboBoxValueNotFoundException)
            {
            }

            // start address
            try
            {
                // Byte 2 is looked up directly against the 0 to 255 entries.
                KeyValuePair<Int32, String> startAddressItem = myComboBoxStartAddress.Match((Int32)Configuration[0][2]);
                myComboBoxStartAddress.SelectedItem = startAddressItem;
            }
            catch (MyComboBoxKeyNotFoundException)
            {
            }
            catch (MyComboBoxValueNotFoundException)
            {
            }
        }

        /// <summary>
        /// Stores the selected keys back: byte 0 the format, byte 1 the width (high nibble) and
        /// interval (low nibble), byte 2 the start address.
        /// </summary>
        protected override void GetDataFields()
        {
            // Unlike the spontaneous page, all fields are written unconditionally, because every
            // combo box here is always placed.
            Configuration[0][0] = Convert.ToByte(myComboBoxFormat.SelectedValue);
            // The width key is shifted into the high nibble and ORed with the interval key.
            // Example: width 2 and interval 1 give (2 << 4) | 1 = 0x21, the value
            // UpdateUserControl splits again.
            Configuration[0][1] = (Byte)((Convert.ToInt32(myComboBoxWidth.SelectedValue) << 4) | Convert.ToInt32(myComboBoxInterval.SelectedValue));
            Configuration[0][2] = Convert.ToByte(myComboBoxStartAddress.SelectedValue);
        }

        /// <summary>
        /// Disposes the components container if present, then the base in finally, so the base is
        /// released even if that call throws.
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
