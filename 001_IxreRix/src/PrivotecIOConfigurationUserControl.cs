/*
 * Builds an I/O configuration page whose rows depend on substrings of the command string passed
 * in, and moves byte values between the shared Configuration[0] buffer and the combo boxes shown.
 * The constructor fills each combo with key/text pairs, registers it as valid in ValidProperties
 * and hooks its ValidityChanged event, then adds only the requested rows to
 * tableLayoutPanelConfig. UpdateUserControl loads slots 0 to 5 into the visible combos, and
 * GetDataFields writes the selected keys back into the same slots. Both methods rely on that
 * shared slot order, and both use panel membership to skip hidden rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public class PrivotecIOConfigurationUserControl : MyConfigurationUserControl
    {

        /// <summary>
        /// Page number and page name go to the base constructor; they are static because a
        /// base(...) initializer cannot reference instance fields.
        /// </summary>
        private static int[] _arrPageNo = { 5 };
        private static string _strPageName = "I/O Configuration";

        private MyLabel myLabelInput1Mode;
        private MyComboBox myComboBoxInput1Mode;
        private MyLabel myLabelInput2Mode;
        private MyComboBox myComboBoxInput2Mode;
        private MyLabel myLabelExtendTime;
        private MyComboBox myComboBoxExtendTime;
        private MyLabel myLabelGateTime;
        private MyComboBox myComboBoxGateTime;
        private MyLabel myLabelDebounceTime;
        private MyComboBox myComboBoxDebounceTime;
        private MyLabel myLabelRelay1Time;
        private MyComboBox myComboBoxRelay1Time;
        
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Kept as the source of the feature flags tested below; every test is a plain Contains
        /// call, so a flag matches anywhere in the string.
        /// </summary>
        private string _szCommand;

        public PrivotecIOConfigurationUserControl(string Command): base(_arrPageNo, _strPageName)
        {
            try
            {
                // Sets the page font, size and scaling before any child control is created and
                // placed.
                this.InitializeComponent();
                _szCommand = Command;


  myLabelInput1Mode = new MyLabel();
                myLabelInput1Mode.Name = "myLabelInput1Mode";
                myLabelInput1Mode.Text = "Input 1 mode (*):";

myComboBoxInput1Mode = new MyComboBox();
                myComboBoxInput1Mode.Name = "myComboBoxInput1Mode";
// Each combo lists key/text pairs; UpdateUserControl matches the stored value against the key, and
// the text is only what the user sees.
myComboBoxInput1Mode.ItemsCollection = new List<KeyValuePair<int, string>>();
myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Disabled"));
// The list is bound through a BindingSource; the input mode lists are rebound the same way after
// the variant-specific items are appended further down.
myComboBoxInput1Mode.DataSource = new BindingSource(myComboBoxInput1Mode.ItemsCollection, null);
// Every combo starts out marked valid under its Name, and OnValidityChanged, hooked on the next
// line, receives its later changes.
ValidProperties.Add(myComboBoxInput1Mode.Name, true);
myComboBoxInput1Mode.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelInput2Mode = new MyLabel();
                myLabelInput2Mode.Name = "myLabelInput2Mode";
                myLabelInput2Mode.Text = "Input 2 mode (*):";

myComboBoxInput2Mode = new MyComboBox();
                myComboBoxInput2Mode.Name = "myComboBoxInput2Mode";
myComboBoxInput2Mode.ItemsCollection = new List<KeyValuePair<int, string>>();
myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Disabled"));
myComboBoxInput2Mode.DataSource = new BindingSource(myComboBoxInput2Mode.ItemsCollection, null);
ValidProperties.Add(myComboBoxInput2Mode.Name, true);
myComboBoxInput2Mode.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelExtendTime = new MyLabel();
                myLabelExtendTime.Name = "myLabelExtendTime";
                myLabelExtendTime.Text = "Trigger mode extension time (*):";

myComboBoxExtendTime = new MyComboBox();
                myComboBoxExtendTime.Name = "myComboBoxExtendTime";
myComboBoxExtendTime.ItemsCollection = new List<KeyValuePair<int, string>>();
myComboBoxExtendTime.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Disabled"));

				// Time key scheme: 0 disables, 1 to 99 mean that many seconds, and 101 to 199 mean
				// key minus 100 minutes, for example 105 shows 5 minutes; key 100 is never
				// offered.
				for (int i = 1; i <= 99; i++)
				{
				myComboBoxExtendTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} seconds", i)));
				}
				for (int i = 101; i <= 199; i++)
				{
				myComboBoxExtendTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} minutes", i - 100)));
				}
myComboBoxExtendTime.DataSource = new BindingSource(myComboBoxExtendTime.ItemsCollection, null);
ValidProperties.Add(myComboBoxExtendTime.Name, true);
myComboBoxExtendTime.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelGateTime = new MyLabel();
                myLabelGateTime.Name = "myLabelGateTime";
                myLabelGateTime.Text = "Gate mode max cross time (*):";

myComboBoxGateTime = new MyComboBox();
                myComboBoxGateTime.Name = "myComboBoxGateTime";
myComboBoxGateTime.ItemsCollection = new List<KeyValuePair<int, string>>();
myComboBoxGateTime.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Disabled"));

				// Same key scheme as the extension time, for example key 130 shows 30 minutes and
				// key 42 shows 42 seconds.
				for (int i = 1; i <= 99; i++)
				{
				myComboBoxGateTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} seconds", i)));
				}
				for (int i = 101; i <= 199; i++)
				{
				myComboBoxGateTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} minutes", i - 100)));
				}
myComboBoxGateTime.DataSource = new BindingSource(myComboBoxGateTime.ItemsCollection, null);
ValidProperties.Add(myComboBoxGateTime.Name, true);
myComboBoxGateTime.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelDebounceTime = new MyLabel();
                myLabelDebounceTime.Name = "myLabelDebounceTime";
                myLabelDebounceTime.Text = "Input debounce time (*):";

myComboBoxDebounceTime = new MyComboBox();
                myComboBoxDebounceTime.Name = "myComboBoxDebounceTime";
myComboBoxDebounceTime.ItemsCollection = new List<KeyValuePair<int, string>>();
// Key 0 here is labelled Default instead of Disabled, unlike the other time lists.
myComboBoxDebounceTime.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Default"));

				// Fine range: key i shows i/100 seconds, so 25 shows 0.25 seconds; string.Format
				// uses the current culture, so the decimal separator can differ between machines.
				for (int i = 1; i <= 99; i++)
				{
				myComboBoxDebounceTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} seconds", (float)((float)i / 100d))));
				}
				// Coarse range: key i shows (i-100)/10 seconds, so 125 shows 2.5 seconds and 199
				// shows 9.9 seconds; 110 shows 1 seconds, above the fine range's top of 0.99.
				for (int i = 101; i <= 199; i++)
				{
				myComboBoxDebounceTime.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} seconds", (float)((i-100) / 10f))));
				}

myComboBoxDebounceTime.DataSource = new BindingSource(myComboBoxDebounceTime.ItemsCollection, null);
ValidProperties.Add(myComboBoxDebounceTime.Name, true);
myComboBoxDebounceTime.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelRelay1Time = new MyLabel();
                myLabelRelay1Time.Name = "myLabelRelay1Time";
                myLabelRelay1Time.Text = "Output 1 activation time (*):";

myComboBoxRelay1Time = new MyComboBox();
                myComboBoxRelay1Time.Name = "myComboBoxRelay1Time";
myComboBoxRelay1Time.ItemsCollection = new List<KeyValuePair<int, string>>();
// Key 0 means Continuous for this output; keys 1 to 199 follow the seconds/minutes scheme above.
myComboBoxRelay1Time.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Continuous"));

				for (int i = 1; i <= 99; i++)
				{
				myComboBoxRelay1Time.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} seconds", i)));
				}
				for (int i = 101; i <= 199; i++)
				{
				myComboBoxRelay1Time.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} minutes", i - 100)));
				}
myComboBoxRelay1Time.DataSource = new BindingSource(myComboBoxRelay1Time.ItemsCollection, null);
ValidProperties.Add(myComboBoxRelay1Time.Name, true);
myComboBoxRelay1Time.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
                // The variant substrings are tested independently; each match appends its modes
                // after the Disabled entry and rebinds the list so the combo shows them. If no
                // variant matches, both input combos offer only key 0.
                if (_szCommand.Contains("_single_"))
                {
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 - OFF -> Deactivate antenna 1"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 - ON -> Deactivate antenna 1"));
                    myComboBoxInput1Mode.DataSource = new BindingSource(myComboBoxInput1Mode.ItemsCollection, null);
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 - OFF -> Deactivate antenna 1"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 - ON -> Deactivate antenna 1"));
                    myComboBoxInput2Mode.DataSource = new BindingSource(myComboBoxInput2Mode.ItemsCollection, null);

                }
                if (_szCommand.Contains("_dual_"))
                {
                    // Dual variant: keys 1 and 2 act on both antennas, 3 and 4 on antenna 1 only,
                    // 5 and 6 on antenna 2 only, with the ON/OFF sense swapped within each pair.
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 & 2 - OFF -> Deactivate antenna 1 & 2"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 & 2 - ON -> Deactivate antenna 1 & 2"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(3, "ON -> Activate antenna 1 - OFF -> Deactivate antenna 1"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(4, "OFF -> Activate antenna 1 - ON -> Deactivate antenna 1"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(5, "ON -> Activate antenna 2 - OFF -> Deactivate antenna 2"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(6, "OFF -> Activate antenna 2 - ON -> Deactivate antenna 2"));
                    myComboBoxInput1Mode.DataSource = new BindingSource(myComboBoxInput1Mode.ItemsCollection, null);
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 & 2 - OFF -> Deactivate antenna 1 & 2"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 & 2 - ON -> Deactivate antenna 1 & 2"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(3, "ON -> Activate antenna 1 - OFF -> Deactivate antenna 1"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(4, "OFF -> Activate antenna 1 - ON -> Deactivate antenna 1"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(5, "ON -> Activate antenna 2 - OFF -> Deactivate antenna 2"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(6, "OFF -> Activate antenna 2 - ON -> Deactivate antenna 2"));
                    myComboBoxInput2Mode.DataSource = new BindingSource(myComboBoxInput2Mode.ItemsCollection, null);

                }
                if (_szCommand.Contains("_quad_"))
                {
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 - 4 - OFF -> Deactivate antenna 1 - 4"));
                    myComboBoxInput1Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 - 4 - ON -> Deactivate antenna 1 - 4"));
                    myComboBoxInput1Mode.DataSource = new BindingSource(myComboBoxInput1Mode.ItemsCollection, null);
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "ON -> Activate antenna 1 - 4 - OFF -> Deactivate antenna 1 - 4"));
                    myComboBoxInput2Mode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "OFF -> Activate antenna 1 - 4 - ON -> Deactivate antenna 1 - 4"));
                    myComboBoxInput2Mode.DataSource = new BindingSource(myComboBoxInput2Mode.ItemsCollection, null);
                }
                // comboBoxRAMROM comes from the base page and is only made visible when this flag
                // is present.
                if (_szCommand.Contains("_ramrom"))
                {
                    comboBoxRAMROM.Visible = true;
                }
                // The second argument is the row: both input rows always take rows 0 and 1, so
                // UpdateUserControl and GetDataFields always handle those two combos.
                AddControlToTableLayoutPanel(myLabelInput1Mode, 0, 0, 3);
                AddControlToTableLayoutPanel(myComboBoxInput1Mode, 4, 0, 3);
                AddControlToTableLayoutPanel(myLabelInput2Mode, 0, 1, 3);
                AddControlToTableLayoutPanel(myComboBoxInput2Mode, 4, 1, 3);
                // Next free row; each optional row that is shown takes it and then advances it, so
                // the shown rows stay contiguous. Example: _with_extend and _with_relay1 without
                // _with_debounce put extension on row 2, relay 1 on row 3 and the warning on row
                // 4.
                Int32 iLastLine = 2;
                // Debounce is checked first and can only land on row 2, so assigning 3 directly
                // has the same effect as incrementing.
                if (_szCommand.Contains("_with_debounce"))
                {
                    AddControlToTableLayoutPanel(myLabelDebounceTime, 0, 2, 3);
                    AddControlToTableLayoutPanel(myComboBoxDebounceTime, 4, 2, 3);
                    iLastLine = 3;
                }
                if (_szCommand.Contains("_with_extend"))
                {
                    AddControlToTableLayoutPanel(myLabelExtendTime, 0, iLastLine, 3);
                    AddControlToTableLayoutPanel(myComboBoxExtendTime, 4, iLastLine, 3);
                    iLastLine += 1;
                }
                if (_szCommand.Contains("_with_gate"))
                {
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, iLastLine, 3);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 4, iLastLine, 3);
                    iLastLine += 1;
                }
                if (_szCommand.Contains("_with_relay1"))
                {
                    AddControlToTableLayoutPanel(myLabelRelay1Time, 0, iLastLine, 3);
                    AddControlToTableLayoutPanel(myComboBoxRelay1Time, 4, iLastLine, 3);
                    iLastLine += 1;
                }
				// Exactly one warning goes on the row after the last shown setting: the RAM/ROM
				// warning with the flag, the ROM-only warning without it.
				if (_szCommand.Contains("_ramrom"))
				{
					AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, iLastLine, 7);
                }
                else
				{
				AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, iLastLine, 7);
				}
            }
            catch
            {
                // Any failure during construction releases what the base page holds before the
                // exception reaches the caller.
                base.Dispose(true);
                throw;
            }
        }

        /// Dispose the resources on demand
        private void DisposeComponents()
        {
            // The field starts as null, so disposal is skipped unless a container was assigned.
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// Custom initialization
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //PrivotecIOConfigurationUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecIOConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
			this.ResumeLayout(false);
        }

        /// <summary>
        /// User config update routine
        /// </summary>
        protected override void UpdateUserControl()
        {
            // Only combos placed on the panel are loaded; a hidden row's slot is not read and its
            // combo keeps its default selection.
            if (tableLayoutPanelConfig.Contains(myComboBoxInput1Mode))
            {
                try
                {
                    // The stored value is matched by key; when nothing matches, the filter
                    // swallows the failure and the current selection stays, for example a stored
                    // 100 in a time slot selects nothing.
                    KeyValuePair<int, string> keyvaluepair = myComboBoxInput1Mode.Match((int)Configuration[0][0]);
                    myComboBoxInput1Mode.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
            if (tableLayoutPanelConfig.Contains(myComboBoxInput2Mode))
            {
                try
                {
                    // Input 2 mode is loaded from slot 1.
                    KeyValuePair<int, string> keyvaluepair = myComboBoxInput2Mode.Match((int)Configuration[0][1]);
                    myComboBoxInput2Mode.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
            if (tableLayoutPanelConfig.Contains(myComboBoxExtendTime))
            {
                try
                {
                    // Extension time is loaded from slot 2, gate time from slot 3.
                    KeyValuePair<int, string> keyvaluepair = myComboBoxExtendTime.Match((int)Configuration[0][2]);
                    myComboBoxExtendTime.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
            if (tableLayoutPanelConfig.Contains(myComboBoxGateTime))
            {
                try
                {
                    KeyValuePair<int, string> keyvaluepair = myComboBoxGateTime.Match((int)Configuration[0][3]);
                    myComboBoxGateTime.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
            if (tableLayoutPanelConfig.Contains(myComboBoxRelay1Time))
            {
                try
                {
                    // Relay 1 reads slot 5 and debounce reads slot 4, the reverse of their order
                    // in this method; GetDataFields uses the same slot numbers.
                    KeyValuePair<int, string> keyvaluepair = myComboBoxRelay1Time.Match((int)Configuration[0][5]);
                    myComboBoxRelay1Time.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
            if (tableLayoutPanelConfig.Contains(myComboBoxDebounceTime))
            {
                try
                {
                    KeyValuePair<int, string> keyvaluepair = myComboBoxDebounceTime.Match((int)Configuration[0][4]);
                    myComboBoxDebounceTime.SelectedItem = keyvaluepair;
                }
                catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            }
        }

        /// <summary>
        /// Stores the keys of the combos shown back in their slots (see UpdateUserControl).
        /// </summary>
        protected override void GetDataFields()
        {
            // The array index is the Configuration slot: 0 input 1, 1 input 2, 2 extension, 3
            // gate, 4 debounce, 5 relay 1. This matches UpdateUserControl, so reordering the array
            // would swap stored values.
            MyComboBox[] slots = { myComboBoxInput1Mode, myComboBoxInput2Mode, myComboBoxExtendTime, myComboBoxGateTime, myComboBoxDebounceTime, myComboBoxRelay1Time };
            for (int i = 0; i < slots.Length; i++)
            {
                // Slots of rows that are not on the panel are left as they were, so values for
                // features this variant does not show are kept.
                if (tableLayoutPanelConfig.Contains(slots[i]))
                {
                    // Every key is at most 199, so it fits in a byte; Convert.ToByte turns a null
                    // selection into 0.
                    Configuration[0][i] = Convert.ToByte(slots[i].SelectedValue);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing)
            {
                try
                {
                    // The finally block runs base cleanup even if disposing the components throws.
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                // With disposing false only the base cleanup runs and the components container is
                // left alone.
                base.Dispose(disposing);
            }
        }
    }
}
