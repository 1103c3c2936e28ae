/*
 * Builds the configuration panel for one reader model, and the command string passed to the
 * constructor selects the model. It first fills the serial-port combos created by
 * InitializeComponent (address, baud rate, data bits, stop bits, parity) with integer-keyed items.
 * It registers each combo under its Name in ValidProperties and sends its ValidityChanged event to
 * OnValidityChanged. It then creates every optional label, combo and checkbox array in memory, and
 * a long run of tests on the command decides which of them are placed in tableLayoutPanelConfig,
 * which captions are changed and whether two faster baud rates are added. The placing blocks share
 * the row cursor r and the same control instances, so their order fixes the rows. Any exception
 * thrown in the body disposes the control and is then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecConfigurationUserControl : MyBaseUserControl
    {
        /// <summary>
        /// Command is stored and also picks the layout, so it must not be null. Command.Contains on
        /// a null string throws NullReferenceException, and the catch below turns that into Dispose
        /// followed by a rethrow. The constructor only builds and places controls and sets their
        /// item lists and captions; it selects no item in the serial or option combos, so any
        /// starting selection comes from the binding or from later code.
        /// </summary>
        public PrivotecConfigurationUserControl(string Command)
        {
            // The whole body sits inside the try. If any step fails, the half-built control
            // already has children and hooked events, and it is disposed before the exception
            // leaves the constructor, so the caller never receives a reference to it.
            try
            {
                // This must run first. The designer code creates myComboBoxAddress, the other
                // serial combos and tableLayoutPanelConfig, and every later line dereferences
                // them; reordering this call would make those lines throw.
                InitializeComponent();
                // Turns on owner painting with optimized double buffering. Painting then happens
                // in one pass into an off-screen buffer, which keeps flicker down on a panel that
                // can end up with a dozen or more dynamically added rows.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                Text = "PRIVOTEC Show";
                // Every layout test below reads this field rather than the parameter, so all tests
                // see the same string.
                _szCommand = Command;
                // Ordinal substring test, so the marker may appear anywhere in the command. None
                // of the exact strings compared with == below contains this marker, so a command
                // that carries it can only select the prefix (StartsWith) and substring (Contains)
                // layouts.
                _fPassThrough = Command.Contains("_pass_through_");
                // Seven-byte array that the runtime fills with zeros on allocation. The
                // constructor never writes to it, so it leaves here with all seven bytes at zero.
                _abGeneralParameters = new byte[7];

                // Builds the address items in a loop: 256 entries whose key equals the number
                // shown, so key 0 shows "0" and key 255 shows "255". The list is a fresh instance,
                // replacing any list the designer may have set.
                myComboBoxAddress.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 0; t <= 255; t++)
                    myComboBoxAddress.ItemsCollection.Add(new KeyValuePair<int, string>(t, t.ToString()));
                // The BindingSource wraps this same list object rather than a copy, so the combo
                // lists exactly what ItemsCollection holds at binding time. Blocks that append to
                // a list later build a new BindingSource, as the baud-rate blocks do.
                myComboBoxAddress.DataSource = new BindingSource(myComboBoxAddress.ItemsCollection, null);
                // Registers the combo as valid under its Name, so the Name assigned by
                // InitializeComponent is the key. The combos created in code below set Name before
                // this call for the same reason; registering first would store the entry under the
                // default empty Name.
                ValidProperties.Add(myComboBoxAddress.Name, true);
                // All five serial combos and every option combo created below share this one
                // OnValidityChanged handler. The checkbox arrays and the three timeout combos are
                // never subscribed.
                myComboBoxAddress.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // Baud-rate keys are not the rates themselves. The six base entries use keys 0 to
                // 80 in steps of 16, so 9600 is key 48 and 38400 is key 80. Blocks that allow
                // faster links append 57600 as key 96 and 115200 as key 112, which keeps the same
                // step.
                myComboBoxBaudRate.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(0, "1200"));
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(16, "2400"));
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(32, "4800"));
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(48, "9600"));
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(64, "19200"));
                myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(80, "38400"));
                // This first binding covers only the six base rates. A layout block that appends
                // the two fast rates rebinds afterwards, and the combo then has eight entries,
                // keys 0 through 112.
                myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                ValidProperties.Add(myComboBoxBaudRate.Name, true);
                myComboBoxBaudRate.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // Data bits use their own count as the key, 7 or 8, unlike stop bits below.
                myComboBoxDataBits.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxDataBits.ItemsCollection.Add(new KeyValuePair<int, string>(7, "7"));
                myComboBoxDataBits.ItemsCollection.Add(new KeyValuePair<int, string>(8, "8"));
                myComboBoxDataBits.DataSource = new BindingSource(myComboBoxDataBits.ItemsCollection, null);
                ValidProperties.Add(myComboBoxDataBits.Name, true);
                myComboBoxDataBits.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // Stop-bit keys are 16 for one bit and 32 for two, so the key cannot be read as
                // the bit count; code that maps a stored value back to a selection must compare
                // against 16 and 32.
                myComboBoxStopBits.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxStopBits.ItemsCollection.Add(new KeyValuePair<int, string>(16, "1"));
                myComboBoxStopBits.ItemsCollection.Add(new KeyValuePair<int, string>(32, "2"));
                myComboBoxStopBits.DataSource = new BindingSource(myComboBoxStopBits.ItemsCollection, null);
                ValidProperties.Add(myComboBoxStopBits.Name, true);
                myComboBoxStopBits.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // Parity keys run 0, 1, 2 for None, Even and Odd, in list order.
                myComboBoxParity.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxParity.ItemsCollection.Add(new KeyValuePair<int, string>(0, "None"));
                myComboBoxParity.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Even"));
                myComboBoxParity.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Odd"));
                myComboBoxParity.DataSource = new BindingSource(myComboBoxParity.ItemsCollection, null);
                ValidProperties.Add(myComboBoxParity.Name, true);
                myComboBoxParity.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // From here on, controls are created in code rather than by the designer. Each is
                // only constructed, named and filled; nothing joins the table until a layout block
                // below adds it, so controls a model does not use stay off screen.
                myLabelInhibitTime = new MyLabel();
                myLabelInhibitTime.Name = "myLabelInhibitTime";
                myLabelInhibitTime.Text = "Inhibit time:";

                // Inhibit-time combo with 100 entries: key t shows "t minutes" for t from 0 to 99,
                // so key 0 reads "0 minutes". The mach2 from_2.73 block is the only one that
                // places it.
                myComboBoxInhibitTime = new MyComboBox();
                // The Name is assigned before ValidProperties.Add below, so the registry key is
                // "myComboBoxInhibitTime" and not an empty string.
                myComboBoxInhibitTime.Name = "myComboBoxInhibitTime";
                myComboBoxInhibitTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 0; t <= 99; t++)
                    myComboBoxInhibitTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} minutes", t)));
                myComboBoxInhibitTime.DataSource = new BindingSource(myComboBoxInhibitTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxInhibitTime.Name, true);
                myComboBoxInhibitTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelHoldTime = new MyLabel();
                myLabelHoldTime.Name = "myLabelHoldTime";
                myLabelHoldTime.Text = "Hold time:";

                // Hold-time combo: keys 0 to 99, each shown as that many seconds. The key is the
                // seconds count, so key 12 reads "12 seconds".
                myComboBoxHoldTime = new MyComboBox();
                myComboBoxHoldTime.Name = "myComboBoxHoldTime";
                myComboBoxHoldTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 0; t <= 99; t++)
                    myComboBoxHoldTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t)));
                myComboBoxHoldTime.DataSource = new BindingSource(myComboBoxHoldTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxHoldTime.Name, true);
                myComboBoxHoldTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelTriggerTime = new MyLabel();
                myLabelTriggerTime.Name = "myLabelTriggerTime";
                myLabelTriggerTime.Text = "Trigger time:";

                // Trigger-time combo with 200 entries in two ranges. Keys 0 to 99 show seconds and
                // keys 100 to 199 show minutes equal to key minus 100. Worked example: key 130
                // reads "30 minutes" and key 100 reads "0 minutes". Only the cx from_1.06 and
                // from_1.10 blocks place it.
                myComboBoxTriggerTime = new MyComboBox();
                myComboBoxTriggerTime.Name = "myComboBoxTriggerTime";
                myComboBoxTriggerTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 0; t <= 99; t++)
                    myComboBoxTriggerTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t)));
                // The second loop starts at 100, right after the seconds range, so the keys stay
                // contiguous from 0 to 199 with no gap between the two units.
                for (int t = 100; t <= 199; t++)
                    myComboBoxTriggerTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} minutes", t - 100)));
                myComboBoxTriggerTime.DataSource = new BindingSource(myComboBoxTriggerTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxTriggerTime.Name, true);
                myComboBoxTriggerTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelGateTime = new MyLabel();
                myLabelGateTime.Name = "myLabelGateTime";
                myLabelGateTime.Text = "Gate time:";

                // Gate-time combo with 198 entries. Both loops start one past the range base, so
                // keys 0 and 100 do not exist: keys 1 to 99 show seconds and keys 101 to 199 show
                // minutes equal to key minus 100. Key 101 reads "1 minutes". A stored value of 0
                // or 100 has no matching item.
                myComboBoxGateTime = new MyComboBox();
                myComboBoxGateTime.Name = "myComboBoxGateTime";
                myComboBoxGateTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 1; t <= 99; t++)
                    myComboBoxGateTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t)));
                for (int t = 101; t <= 199; t++)
                    myComboBoxGateTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} minutes", t - 100)));
                myComboBoxGateTime.DataSource = new BindingSource(myComboBoxGateTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxGateTime.Name, true);
                myComboBoxGateTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelDebounceTime = new MyLabel();
                myLabelDebounceTime.Name = "myLabelDebounceTime";
                // The caption is shortened to "Debounce t.:", which keeps the label text brief
                // like the other option labels.
                myLabelDebounceTime.Text = "Debounce t.:";

                // Debounce-time combo. Keys 1 to 99 are shown in tenths of a second and keys 101
                // to 199 in whole seconds. Worked example: key 5 reads "0.5 seconds", key 15 reads
                // "1.5 seconds", and key 10 and key 101 both read "1 seconds", so two different
                // keys share one caption.
                myComboBoxDebounceTime = new MyComboBox();
                myComboBoxDebounceTime.Name = "myComboBoxDebounceTime";
                myComboBoxDebounceTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 1; t <= 99; t++)
                    myComboBoxDebounceTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t / 10.0f)));
                for (int t = 101; t <= 199; t++)
                    myComboBoxDebounceTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t - 100)));
                myComboBoxDebounceTime.DataSource = new BindingSource(myComboBoxDebounceTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxDebounceTime.Name, true);
                myComboBoxDebounceTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelNibbleCoding = new MyLabel();
                myLabelNibbleCoding.Name = "myLabelNibbleCoding";
                myLabelNibbleCoding.Text = "Nibble coding:";

                // Nibble-coding keys are 0 for Normal and 16 for Reverse; the gap of 16 means a
                // stored value of 1 does not select Reverse.
                myComboBoxNibbleCoding = new MyComboBox();
                myComboBoxNibbleCoding.Name = "myComboBoxNibbleCoding";
                myComboBoxNibbleCoding.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxNibbleCoding.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Normal"));
                myComboBoxNibbleCoding.ItemsCollection.Add(new KeyValuePair<int, string>(16, "Reverse"));
                myComboBoxNibbleCoding.DataSource = new BindingSource(myComboBoxNibbleCoding.ItemsCollection, null);
                ValidProperties.Add(myComboBoxNibbleCoding.Name, true);
                myComboBoxNibbleCoding.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelLFGain = new MyLabel();
                myLabelLFGain.Name = "myLabelLFGain";
                myLabelLFGain.Text = "Gain:";

                // Gain keys run 1 to 4 while the captions double. Key n shows x1, x2, x4 or x8 in
                // turn, so key 3 reads "x4". Key 0 is absent. Only the telvitia, privotec desktop
                // LF, valnotia, privotec industrial LF short and tinyoem LF layouts place this
                // combo.
                myComboBoxLFGain = new MyComboBox();
                myComboBoxLFGain.Name = "myComboBoxLFGain";
                myComboBoxLFGain.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxLFGain.ItemsCollection.Add(new KeyValuePair<int, string>(1, "x1"));
                myComboBoxLFGain.ItemsCollection.Add(new KeyValuePair<int, string>(2, "x2"));
                myComboBoxLFGain.ItemsCollection.Add(new KeyValuePair<int, string>(3, "x4"));
                myComboBoxLFGain.ItemsCollection.Add(new KeyValuePair<int, string>(4, "x8"));
                myComboBoxLFGain.DataSource = new BindingSource(myComboBoxLFGain.ItemsCollection, null);
                ValidProperties.Add(myComboBoxLFGain.Name, true);
                myComboBoxLFGain.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelNewLineCh = new MyLabel();
                myLabelNewLineCh.Name = "myLabelNewLineCh";
                myLabelNewLineCh.Text = "Tag code new line char:";

                // New-line combo with keys 0, 16, 32 and 48 in steps of 16 for CR+LF, LF, CR and
                // LF+CR. Only the ixdevan block places it.
                myComboBoxNewLineCh = new MyComboBox();
                myComboBoxNewLineCh.Name = "myComboBoxNewLineCh";
                myComboBoxNewLineCh.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxNewLineCh.ItemsCollection.Add(new KeyValuePair<int, string>(0, "CR+LF"));
                myComboBoxNewLineCh.ItemsCollection.Add(new KeyValuePair<int, string>(16, "LF"));
                myComboBoxNewLineCh.ItemsCollection.Add(new KeyValuePair<int, string>(32, "CR"));
                myComboBoxNewLineCh.ItemsCollection.Add(new KeyValuePair<int, string>(48, "LF+CR"));
                myComboBoxNewLineCh.DataSource = new BindingSource(myComboBoxNewLineCh.ItemsCollection, null);
                ValidProperties.Add(myComboBoxNewLineCh.Name, true);
                myComboBoxNewLineCh.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelCodeLength = new MyLabel();
                myLabelCodeLength.Name = "myLabelCodeLength";
                myLabelCodeLength.Text = "Tag code max length:";

                // The code length key is not 16 minus the length. Key 5 is the extra "12 Ch. + SF"
                // entry, which shifts the rest by one: key 6 is 11 characters and key 9 is 8
                // characters. This combo is placed only by the ixdevan branch.
                myComboBoxCodeLength = new MyComboBox();
                myComboBoxCodeLength.Name = "myComboBoxCodeLength";
                myComboBoxCodeLength.ItemsCollection = new List<KeyValuePair<int, string>>();
                // Keys 0 to 4 count down from 16 characters, before the extra entry described
                // above breaks that pattern.
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(0, "16 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(1, "15 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(2, "14 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(3, "13 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(4, "12 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(5, "12 Ch. + SF"));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(6, "11 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(7, "10 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(8, "9 Ch."));
                myComboBoxCodeLength.ItemsCollection.Add(new KeyValuePair<int, string>(9, "8 Ch."));
                myComboBoxCodeLength.DataSource = new BindingSource(myComboBoxCodeLength.ItemsCollection, null);
                ValidProperties.Add(myComboBoxCodeLength.Name, true);
                myComboBoxCodeLength.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelUHFTagType = new MyLabel();
                myLabelUHFTagType.Name = "myLabelUHFTagType";
                myLabelUHFTagType.Text = "Tag type:";

                // Eight UHF tag-type boxes are created and named, but only indexes 0 and 1 receive
                // a caption, and no block places indexes 2 to 7. They exist in memory with empty
                // text.
                myCheckBoxUHFTagType = new MyCheckBox[8];
                for (int t = 0; t < myCheckBoxUHFTagType.Length; t++)
                {
                    myCheckBoxUHFTagType[t] = new MyCheckBox();
                    // The index becomes part of the name, so box 1 is "myCheckBoxUHFTagType_1";
                    // code that looks controls up by name must use this pattern.
                    myCheckBoxUHFTagType[t].Name = "myCheckBoxUHFTagType_" + t.ToString();
                }
                myCheckBoxUHFTagType[0].Text = "ISO 18000-62";
                myCheckBoxUHFTagType[1].Text = "ISO 18000-63";

                myLabelHFTagType = new MyLabel();
                myLabelHFTagType.Name = "myLabelHFTagType";
                myLabelHFTagType.Text = "Tag type:";

                // Four HF tag-type boxes; indexes 0 to 2 get captions and are the only ones any
                // block places, while index 3 stays uncaptioned.
                myCheckBoxHFTagType = new MyCheckBox[4];
                for (int t = 0; t < myCheckBoxHFTagType.Length; t++)
                {
                    myCheckBoxHFTagType[t] = new MyCheckBox();
                    myCheckBoxHFTagType[t].Name = "myCheckBoxHFTagType_" + t.ToString();
                }
                // Every HF tag group is placed in index order, so it always lists ISO 14443 A,
                // then ISO 15693, then ISO 14443 B, with the B type last even though it shares a
                // standard with the first.
                myCheckBoxHFTagType[0].Text = "ISO 14443 A";
                myCheckBoxHFTagType[1].Text = "ISO 15693";
                myCheckBoxHFTagType[2].Text = "ISO 14443 B";

                myLabelFilterTime = new MyLabel();
                myLabelFilterTime.Name = "myLabelFilterTime";
                myLabelFilterTime.Text = "Filter time:";

                // Filter-time combo, built the same way as trigger time: keys 0 to 99 in seconds
                // and 100 to 199 in minutes of key minus 100, so key 145 reads "45 minutes". Every
                // layout block except the portal block places it.
                myComboBoxFilterTime = new MyComboBox();
                myComboBoxFilterTime.Name = "myComboBoxFilterTime";
                myComboBoxFilterTime.ItemsCollection = new List<KeyValuePair<int, string>>();
                for (int t = 0; t <= 99; t++)
                    myComboBoxFilterTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} seconds", t)));
                for (int t = 100; t <= 199; t++)
                    myComboBoxFilterTime.ItemsCollection.Add(new KeyValuePair<int, string>(t, string.Format("{0} minutes", t - 100)));
                myComboBoxFilterTime.DataSource = new BindingSource(myComboBoxFilterTime.ItemsCollection, null);
                ValidProperties.Add(myComboBoxFilterTime.Name, true);
                myComboBoxFilterTime.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelFlags = new MyLabel();
                myLabelFlags.Name = "myLabelFlags";
                myLabelFlags.Text = "Flags:";

                // Eight flag checkboxes whose array index matches the position used throughout the
                // layouts. The layout blocks add them from the highest index to the lowest, so
                // flag 7 appears nearest the "Flags:" label and flag 0 last.
                myCheckBoxFlags = new MyCheckBox[8];
                for (int t = 0; t < myCheckBoxFlags.Length; t++)
                {
                    myCheckBoxFlags[t] = new MyCheckBox();
                    // These boxes are named with the prefix "FlagsCheckBox_" and not the field
                    // name, so a name lookup for flag 5 must use "FlagsCheckBox_5".
                    myCheckBoxFlags[t].Name = "FlagsCheckBox_" + t.ToString();
                }
                // The captions set here are defaults. Several blocks overwrite the text of flags
                // 6, 3, 2 and 1 before placing them. Each flag is a single shared instance, so the
                // last caption assigned before the control is shown is the one the user sees.
                myCheckBoxFlags[7].Text = "Buzzer activation on new tag event";
                myCheckBoxFlags[6].Text = "Relay 1 activation on tag present";
                myCheckBoxFlags[5].Text = "Reading antenna information";
                myCheckBoxFlags[4].Text = "Tag type information";
                myCheckBoxFlags[3].Text = "Spontaneous mode";
                myCheckBoxFlags[2].Text = "Timestamp information";
                myCheckBoxFlags[1].Text = "Continuous mode triggered by input 1";
                myCheckBoxFlags[0].Text = "Continuous mode";

                // Three timeout labels named "FlagsLabel_0" to "FlagsLabel_2". i is t + 1 so that
                // the captions count from one: "Timeout 1:", "Timeout 2:", "Timeout 3:".
                myLabelTimeout = new MyLabel[3];
                for (int t = 0; t < myLabelTimeout.Length; t++)
                {
                    myLabelTimeout[t] = new MyLabel();
                    myLabelTimeout[t].Name = "FlagsLabel_" + t.ToString();
                    int i = t + 1;
                    myLabelTimeout[t].Text = "Timeout " + i.ToString() + ":";
                }

                // Three timeout combos filled through Items.Add with boxed integers 0 to 99, not
                // through ItemsCollection and a BindingSource. They are neither registered in
                // ValidProperties nor subscribed to ValidityChanged. Only the portal block places
                // them.
                myComboBoxTimeout = new MyComboBox[3];
                for (int t = 0; t < myComboBoxTimeout.Length; t++)
                {
                    myComboBoxTimeout[t] = new MyComboBox();
                    // Each value is added at the index equal to itself, so item n sits at index n;
                    // the portal block depends on this when it looks up 10.
                    for (int n = 0; n <= 99; n++)
                        myComboBoxTimeout[t].Items.Add(n);
                    myComboBoxTimeout[t].Name = "myComboBoxTimeout_" + t.ToString();
                }

                // Unit labels reading "sec." that sit to the right of each timeout combo in the
                // portal layout.
                myLabelTimeoutSeconds = new MyLabel[3];
                for (int t = 0; t < myLabelTimeoutSeconds.Length; t++)
                {
                    myLabelTimeoutSeconds[t] = new MyLabel();
                    myLabelTimeoutSeconds[t].Name = "myLabelTimeoutSeconds_" + t.ToString();
                    myLabelTimeoutSeconds[t].Text = "sec.";
                }

                // r is the next free table row for model-specific controls; rows above 3 are not
                // touched here. Each option block puts its label in column 0 and its control in
                // column 3, both spanning 2, then moves r down one row. A flag group places the
                // "Flags:" label beside the first checkbox only, and each further box takes its
                // own row in column 3. Worked example: in a telvitia branch, hold goes on row 3,
                // filter on 4, gain on 5 and flags[0] on 6, leaving r at 7. The if blocks below
                // are separate ifs, not else-if. If a command ever matched two of them, the second
                // would keep stacking from the current r instead of overlapping.
                int r = 3;

                // A prefix match, so any text after "telvitia_rf_" still selects this layout.
                // StartsWith(string) compares with the current culture, while the Contains and ==
                // tests elsewhere compare ordinally. The rf_, v2_ and ms_ blocks produce the same
                // rows and the same extended rate list.
                if (_szCommand.StartsWith("telvitia_rf_"))
                {
                    // Appends the two fast rates after the six base ones, then binds the combo to
                    // a new BindingSource over the grown list. The combo ends up with eight rates,
                    // and 115200 at key 112 is last.
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    // On entry r is 3, so for this prefix hold goes on row 3 with its label in
                    // column 0 and its combo in column 3.
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Both prefixes share "telvitia_" and then differ, so a command can start with at
                // most one of telvitia_rf_, telvitia_v2_ and telvitia_ms_, and no two of these
                // blocks run together. This block therefore also begins at r = 3.
                if (_szCommand.StartsWith("telvitia_v2_"))
                {
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    // Rows here: hold 3, filter 4, gain 5, and the Flags label with flags[0] on 6,
                    // leaving r at 7.
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The flag group for this prefix is only flags[0], which keeps its default caption
                // "Continuous mode", so the user sees one checkbox beside the "Flags:" label.
                if (_szCommand.StartsWith("telvitia_ms_"))
                {
                    // Each matching prefix appends the fast rates itself, so the eight-entry list
                    // comes from this block alone for a telvitia_ms_ command.
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The prefix is tested first and then substrings anywhere in the command.
                // _preparatore_ is checked before _cambiospola_, so a command containing both
                // takes the first branch. Any other brarerio_rfrw_ command falls through to the
                // final else.
                if (_szCommand.StartsWith("brarerio_rfrw_"))
                {
                    if (_szCommand.Contains("_preparatore_"))
                    {
                        // Recaptions shared flag 6 before it is placed. The text lives on the one
                        // instance, so this caption shows wherever flag 6 appears.
                        myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                        // Rows for this branch: hold 3, filter 4, the Flags label with flag 6 on
                        // 5, and flag 0 on 6, leaving r at 7.
                        AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                        // Flag 6 rather than flag 7 opens the group, so the "Flags:" label sits
                        // beside "Output 1 activation on tag present".
                        AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                        r++;
                    }
                    else if (_szCommand.Contains("_cambiospola_"))
                    {
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                        AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                        AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                        r++;
                    }
                    else
                    {
                        // The default branch repeats the _preparatore_ rows and captions exactly,
                        // so both substrings and their absence produce the same panel except for
                        // the _cambiospola_ case.
                        myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                        AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                        AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                        r++;
                    }
                }

                // Exact match on the whole string; a trailing suffix or different case fails the
                // test. No fast rates are added, so baud stays at six entries. Rows: hold 3,
                // nibble 4, gain 5, filter 6, and flags[0] with its label on 7, leaving r at 8.
                if (_szCommand == "privotec_desktop_lf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // This if/else-if pair is independent of the block above. Valnotia drops the
                // nibble coding row; the HF desktop model in the else-if keeps only hold, filter
                // and flags[0].
                if (_szCommand == "privotec_desktop_lf_valnotia_configuration")
                {
                    // Rows for valnotia: hold 3, gain 4, filter 5, and the label with flags[0] on
                    // 6, leaving r at 7.
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }
                else if (_szCommand == "privotec_desktop_hf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Two exact names share this layout, and it is the first privotec block with a
                // three-flag group: 7, 6 and 0. Flag 6 keeps its default relay caption. Rows: hold
                // 3, nibble 4, gain 5, filter 6, label with flag 7 on 7, flag 6 on 8, flag 0 on 9,
                // leaving r at 10.
                if (_szCommand == "privotec_industrial_lf_short_single_configuration" || _szCommand == "privotec_industrial_lf_short_dual_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The long single LF layout has no hold or gain rows, so nibble coding takes the
                // first free row. Rows: nibble 3, filter 4, and flags 7, 6, 0 on rows 5 to 7,
                // leaving r at 8.
                if (_szCommand == "privotec_industrial_lf_long_single_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The HF short layout is the LF short one without the nibble and gain rows. Rows:
                // hold 3, filter 4, flags 7, 6, 0 on rows 5 to 7.
                if (_szCommand == "privotec_industrial_hf_short_single_configuration" || _szCommand == "privotec_industrial_hf_short_dual_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Three exact names share this layout. There is no hold row here, unlike the HF
                // short layout, so filter is on 3 and flags 7, 6, 0 fill rows 4 to 6.
                if (_szCommand == "privotec_industrial_hf_mid_single_configuration" || _szCommand == "privotec_industrial_hf_long_single_configuration" || _szCommand == "privotec_industrial_hf_long_quad_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                if (_szCommand == "privotec_industrial_hf_mid_single_ixdevan_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelNewLineCh, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNewLineCh, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelCodeLength, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxCodeLength, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // A UHF tag-type group works like a flag group: its label sits beside box 0 and
                // box 1 takes the next row alone. Rows: filter 3, tag label with box 0 on 4, box 1
                // on 5, flags label with flag 7 on 6, flag 6 on 7, flag 0 on 8, leaving r at 9.
                if (_szCommand == "privotec_industrial_uhf_short_single_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelUHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The from_2.00 string differs from the one above only by its suffix, and ==
                // requires the whole string, so the two never both match. This layout drops the
                // tag-type group and adds flag 5 between flags 6 and 0.
                if (_szCommand == "privotec_industrial_uhf_short_single_configuration_from_2.00")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Same as from_2.00 with flag 4 added after flag 5. Rows: filter 3, then flags 7,
                // 6, 5, 4, 0 on rows 4 to 8.
                if (_szCommand == "privotec_industrial_uhf_short_single_configuration_from_2.02")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 after flag 4 and keeps its default caption "Continuous mode
                // triggered by input 1", since no caption is changed in this block. Flags fill
                // rows 4 to 9, leaving r at 10.
                if (_szCommand == "privotec_industrial_uhf_short_single_configuration_from_2.06")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Mid single UHF keeps the tag-type group, then flags 7, 6, 5 and 0. Rows: filter
                // 3, tag types 4 and 5, and flags 6 to 9, leaving r at 10.
                if (_szCommand == "privotec_industrial_uhf_mid_single_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelUHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The long quad base layout places exactly the same controls, in the same order,
                // as the mid single UHF block above.
                if (_szCommand == "privotec_industrial_uhf_long_quad_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelUHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 4 after flag 5. Rows: filter 3, tag types on 4 and 5, flags 7, 6, 5,
                // 4, 0 on rows 6 to 10, leaving r at 11.
                if (_szCommand == "privotec_industrial_uhf_long_quad_configuration_from_1.11")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelUHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxUHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Recaptions flag 1 for gate mode before placing it. This layout drops the
                // tag-type group and adds gate and debounce rows first. Rows: gate 3, debounce 4,
                // filter 5, flags 7, 6, 5, 4, 1, 0 on rows 6 to 11, leaving r at 12.
                if (_szCommand == "privotec_industrial_uhf_long_quad_configuration_from_2.00")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelDebounceTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxDebounceTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Same gate-mode caption on flag 1, but flag 5 is left out and there are no gate
                // or debounce rows. Rows: filter 3, flags 7, 6, 4, 1, 0 on rows 4 to 8.
                if (_szCommand == "privotec_industrial_uhf_long_quad_telletia_configuration")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the gate and debounce rows to the telletia layout.
                if (_szCommand == "privotec_industrial_uhf_long_quad_telletia_configuration_from_1.04")
                {
                    // Rows for this suffix: gate 3, debounce 4, filter 5, and flags 7, 6, 4, 1, 0
                    // on rows 6 to 10, leaving r at 11.
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelDebounceTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxDebounceTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Followme base layout: a gate row but no debounce row. Rows: gate 3, filter 4,
                // flags 7, 6, 4, 1, 0 on rows 5 to 9, leaving r at 10.
                if (_szCommand == "privotec_industrial_uhf_long_quad_followme_configuration")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Places the same controls, in the same order and with the same flag 1 caption, as
                // the telletia from_1.04 block.
                if (_szCommand == "privotec_industrial_uhf_long_quad_followme_configuration_from_1.02")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelDebounceTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxDebounceTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Flag 2 is recaptioned for gate mode and shown between flags 4 and 1. No other
                // privotec industrial layout shows flag 2.
                if (_szCommand == "privotec_industrial_uhf_long_quad_followme_configuration_from_2.00")
                {
                    myCheckBoxFlags[2].Text = "Tag reading extension in gate mode";
                    myCheckBoxFlags[1].Text = "Continuous mode trigg. by inputs 1/2 (gate mode)";
                    // Rows: gate 3, debounce 4, filter 5, then flags 7, 6, 4, 2, 1, 0 on rows 6 to
                    // 11, leaving r at 12, one row longer than the from_1.02 layout because of
                    // flag 2.
                    AddControlToTableLayoutPanel(myLabelGateTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxGateTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelDebounceTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxDebounceTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[2], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The act layout is filter on row 3 and flags 7, 6, 0 on rows 4 to 6, all with
                // default captions.
                if (_szCommand == "privotec_industrial_act_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Substring test, so any command containing this text anywhere selects the block,
                // and the optional features below are also substrings. Flag 6 is recaptioned as an
                // output. Worked example without _with_sptflag: hold 3, nibble 4, gain 5, filter
                // 6, label with flag 6 on 7, flag 0 on 8, leaving r at 9.
                if (_szCommand.Contains("privotec_tinyoem_lf_"))
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    // The fast rates are added only when this marker is in the command; otherwise
                    // the baud combo keeps its six base rates.
                    if (_szCommand.Contains("_upto_115200bps"))
                    {
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    }
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelLFGain, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxLFGain, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    // Flag 6 opens this group, so the "Flags:" label sits on the row of the output
                    // checkbox.
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    // The optional spontaneous flag goes between flags 6 and 0 and pushes flag 0
                    // down one row, so with the marker flag 0 lands on row 9 and r ends at 10.
                    if (_szCommand.Contains("_with_sptflag"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The HF variant has no nibble or gain rows. Worked example with both
                // _with_hftagtype and _with_sptflag: hold 3, filter 4, tag types 5 to 7, label
                // with flag 6 on 8, flag 3 on 9, flag 0 on 10, leaving r at 11.
                if (_szCommand.Contains("privotec_tinyoem_hf_"))
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    if (_szCommand.Contains("_upto_115200bps"))
                    {
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    }
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    // The optional HF tag-type group sits between filter and flags. Its label
                    // shares the row with box 0 and adds three rows in all.
                    if (_szCommand.Contains("_with_hftagtype"))
                    {
                        AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    if (_szCommand.Contains("_with_sptflag"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Contains is applied to the full name, so the options are text attached to it,
                // such as "_with_hftagtype". This string differs from the tinyoem HF marker, so a
                // command matches at most one of the two; the layout rules below mirror that
                // block.
                if (_szCommand.Contains("privotec_tinynfc_hf_configuration"))
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    if (_szCommand.Contains("_upto_115200bps"))
                    {
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                        myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                        myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    }
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    // Same three-row HF tag group as in the tinyoem HF block, taken only when the
                    // marker is present.
                    if (_szCommand.Contains("_with_hftagtype"))
                    {
                        AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                        r++;
                        AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    // Without this marker flag 3 never appears, and flag 0 follows flag 6
                    // directly.
                    if (_szCommand.Contains("_with_sptflag"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // OEM UHF base: flag 7 is not placed, so the label sits beside the recaptioned
                // flag 6. Rows: filter 3, flags 6, 5, 4, 0 on rows 4 to 7, leaving r at 8.
                if (_szCommand == "privotec_oem_uhf_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 with a caption that points to the I/O configuration, placed between
                // flags 4 and 0. Flags fill rows 4 to 8.
                if (_szCommand == "privotec_oem_uhf_configuration_from_1.05")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 3 between flags 4 and 1 with its default "Spontaneous mode" caption.
                // Rows: filter 3, flags 6, 5, 4, 3, 1, 0 on rows 4 to 9, leaving r at 10.
                if (_szCommand == "privotec_oem_uhf_configuration_from_1.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows and captions as from_1.06, and the baud combo also gains the two
                // fast rates.
                if (_szCommand == "privotec_oem_uhf_configuration_from_1.14")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The only change from from_1.14 is that flag 6's caption now also refers to the
                // I/O configuration.
                if (_szCommand == "privotec_oem_uhf_configuration_from_1.22")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Flag 3 also gets a caption pointing to the Spontaneous configuration, so three
                // flags in this layout carry cross-references.
                if (_szCommand == "privotec_oem_uhf_configuration_from_1.23")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The RTU layout places flag 7 with its default buzzer caption but leaves out
                // flags 6 and 1. Rows: filter 3, flags 7, 5, 4, 3, 0 on rows 4 to 8, leaving r at
                // 9.
                if (_szCommand == "privotec_rtu_uhf_configuration")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Three exact names share a layout identical in rows and captions to OEM UHF
                // from_1.06, with the baud list left at six rates.
                if (_szCommand == "privotec_oem_uhf_single_configuration" || _szCommand == "privotec_oem_uhf_dual_configuration" || _szCommand == "privotec_oem_uhf_quad_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The from_2.07 names repeat the layout above and add the fast baud rates.
                if (_szCommand == "privotec_oem_uhf_single_configuration_from_2.07" || _szCommand == "privotec_oem_uhf_dual_configuration_from_2.07" || _szCommand == "privotec_oem_uhf_quad_configuration_from_2.07")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Only the quad name has this suffix. It matches OEM UHF from_1.22: the I/O
                // wording on flags 6 and 1, plus the fast rates.
                if (_szCommand == "privotec_oem_uhf_quad_configuration_from_2.22")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                if (_szCommand == "privotec_portal_uhf_configuration")
                {
                    // The portal layout does not use r or AddControlToTableLayoutPanel. It calls
                    // Controls.Add(control, column, row) with fixed cells: label in column 0,
                    // combo in column 1, "sec." in column 3, on rows 3, 4 and 5. r stays at 3.
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeout[0], 0, 3);
                    // All nine portal controls get TabIndex 11. With equal values the tab order
                    // among them is no longer set by these numbers.
                    myLabelTimeout[0].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myComboBoxTimeout[0], 1, 3);
                    myComboBoxTimeout[0].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeoutSeconds[0], 3, 3);
                    myLabelTimeoutSeconds[0].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeout[1], 0, 4);
                    myLabelTimeout[1].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myComboBoxTimeout[1], 1, 4);
                    myComboBoxTimeout[1].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeoutSeconds[1], 3, 4);
                    myLabelTimeoutSeconds[1].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeout[2], 0, 5);
                    myLabelTimeout[2].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myComboBoxTimeout[2], 1, 5);
                    myComboBoxTimeout[2].TabIndex = 11;
                    tableLayoutPanelConfig.Controls.Add(myLabelTimeoutSeconds[2], 3, 5);
                    myLabelTimeoutSeconds[2].TabIndex = 11;
                    // Indexing RowStyles[3] requires at least four row styles from the designer;
                    // with fewer, the indexer throws ArgumentOutOfRangeException and the catch
                    // below disposes and rethrows. Row 3 becomes a fixed 40 pixels high.
                    tableLayoutPanelConfig.RowStyles[3].SizeType = SizeType.Absolute;
                    tableLayoutPanelConfig.RowStyles[3].Height = 40;
                    // Each RowCount increment is paired with one RowStyles.Add. Two fixed 35-pixel
                    // rows follow, then one row at 100 percent that takes the remaining height.
                    tableLayoutPanelConfig.RowCount++;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
                    tableLayoutPanelConfig.RowCount++;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
                    tableLayoutPanelConfig.RowCount++;
                    tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                    // The items are boxed integers, and IndexOf matches 10 by value at index 10,
                    // so each timeout starts at 10. If 10 were missing, IndexOf would return -1
                    // and setting SelectedIndex to -1 would clear the selection.
                    myComboBoxTimeout[0].SelectedIndex = myComboBoxTimeout[0].Items.IndexOf(10);
                    myComboBoxTimeout[1].SelectedIndex = myComboBoxTimeout[1].Items.IndexOf(10);
                    myComboBoxTimeout[2].SelectedIndex = myComboBoxTimeout[2].Items.IndexOf(10);
                }

                // The string contains "industrial_" between "bbgen2_" and "m30", so it does not
                // contain "bbgen2_m30_hf_". This block and the substring block further down
                // therefore never both fire. Rows: hold 3, filter 4, label with flags[0] on 5.
                if (_szCommand == "bbgen2_industrial_m30_hf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the three-row HF tag group between filter and flags. Rows: hold 3, filter
                // 4, tag types 5 to 7, label with flags[0] on 8, leaving r at 9.
                if (_szCommand == "bbgen2_industrial_m30_hf_configuration_from_1.14")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Unlike the privotec LF short layout, there is no gain row. The fast baud rates
                // are present from the first version.
                if (_szCommand == "bbgen2_industrial_lf_short_single_configuration" || _szCommand == "bbgen2_industrial_lf_short_dual_configuration")
                {
                    // Rows: hold 3, nibble 4, filter 5, label with flag 7 on 6, flag 6 on 7, flag
                    // 0 on 8, leaving r at 9. Flag 6 reads "Output 1 activation on tag present"
                    // instead of the relay caption.
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 3, with its default "Spontaneous mode" caption, between flags 6 and 0,
                // so flag 0 moves to row 9 and r ends at 10.
                if (_szCommand == "bbgen2_industrial_lf_short_single_configuration_from_1.06" || _szCommand == "bbgen2_industrial_lf_short_dual_configuration_from_1.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 after flag 3 with its default caption "Continuous mode triggered by
                // input 1". Flags then fill rows 6 to 10.
                if (_szCommand == "bbgen2_industrial_lf_short_single_configuration_from_1.07" || _szCommand == "bbgen2_industrial_lf_short_dual_configuration_from_1.07")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_1.07. The only difference is flag 1's caption, which now
                // points to the I/O configuration.
                if (_szCommand == "bbgen2_industrial_lf_short_single_configuration_from_2.00" || _szCommand == "bbgen2_industrial_lf_short_dual_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The HF short counterpart of the LF short block: no nibble row. Rows: hold 3,
                // filter 4, flags 7, 6, 0 on rows 5 to 7, leaving r at 8.
                if (_szCommand == "bbgen2_industrial_hf_short_single_configuration" || _szCommand == "bbgen2_industrial_hf_short_dual_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the spontaneous flag 3 between flags 6 and 0, so flag 0 moves to row 8.
                if (_szCommand == "bbgen2_industrial_hf_short_single_configuration_from_1.06" || _szCommand == "bbgen2_industrial_hf_short_dual_configuration_from_1.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 with its default "input 1" caption between flags 3 and 0.
                if (_szCommand == "bbgen2_industrial_hf_short_single_configuration_from_1.07" || _szCommand == "bbgen2_industrial_hf_short_dual_configuration_from_1.07")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the HF tag group between filter and flags. Rows: hold 3, filter 4, tag
                // types 5 to 7, then flags 7, 6, 3, 1, 0 on rows 8 to 12, leaving r at 13.
                if (_szCommand == "bbgen2_industrial_hf_short_single_configuration_from_1.17" || _szCommand == "bbgen2_industrial_hf_short_dual_configuration_from_1.17")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_1.17; only flag 1 gets the I/O configuration caption.
                if (_szCommand == "bbgen2_industrial_hf_short_single_configuration_from_2.00" || _szCommand == "bbgen2_industrial_hf_short_dual_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Mid single HF: hold 3, filter 4, and flags 7, 6, 0 on rows 5 to 7, with the fast
                // baud rates added.
                if (_szCommand == "bbgen2_industrial_hf_mid_single_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 3 between flags 6 and 0.
                if (_szCommand == "bbgen2_industrial_hf_mid_single_configuration_from_1.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 between flags 3 and 0 with its default caption.
                if (_szCommand == "bbgen2_industrial_hf_mid_single_configuration_from_1.07")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_1.07, with flag 1 recaptioned to point at the I/O
                // configuration.
                if (_szCommand == "bbgen2_industrial_hf_mid_single_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The UHF mid layout has no hold row. Rows: filter 3, flags 7, 6, 5, 0 on rows 4
                // to 7, leaving r at 8.
                if (_szCommand == "bbgen2_industrial_uhf_mid_single_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flags 4 and 3 after flag 5, so flags fill rows 4 to 9.
                if (_szCommand == "bbgen2_industrial_uhf_mid_single_configuration_from_1.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 1 between flags 3 and 0, so r ends at 11.
                if (_szCommand == "bbgen2_industrial_uhf_mid_single_configuration_from_1.07")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_1.07, with flag 1 carrying the I/O caption.
                if (_szCommand == "bbgen2_industrial_uhf_mid_single_configuration_from_3.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The quatatro variant leaves out flag 3. Its flags are 7, 6, 5, 4, 1, 0 on rows 4
                // to 9, after filter on row 3.
                if (_szCommand == "bbgen2_industrial_uhf_mid_single_quatatro_configuration_from_3.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    // The fast rates are appended and bound even though the baud combo is disabled
                    // a few lines below, so the combo can still show a stored 57600 or 115200
                    // entry.
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    // All five serial combos are disabled, so the user can see the port settings
                    // but cannot change them in this layout; binding and validity registration
                    // from the top of the constructor still apply.
                    myComboBoxAddress.Enabled = false;
                    myComboBoxBaudRate.Enabled = false;
                    myComboBoxDataBits.Enabled = false;
                    myComboBoxStopBits.Enabled = false;
                    myComboBoxParity.Enabled = false;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The long quad layout places the full set of seven flags: 7, 6, 5, 4, 3, 1, 0 on
                // rows 4 to 10, after filter on row 3, leaving r at 11.
                if (_szCommand == "bbgen2_industrial_uhf_long_quad_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as the base long quad layout, with flag 1 recaptioned.
                if (_szCommand == "bbgen2_industrial_uhf_long_quad_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The basic LF short layout adds no fast rates, so the baud combo keeps six
                // entries. Rows: hold 3, nibble 4, filter 5, flags 7, 6, 0 on rows 6 to 8.
                if (_szCommand == "bbgen2_basic_lf_short_single_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Places the same controls, captions and rows as the base basic LF short block;
                // only the suffix differs.
                if (_szCommand == "bbgen2_basic_lf_short_single_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flags 3 and 1 between flags 6 and 0. Flag 1 keeps its default "input 1"
                // caption. Flags run rows 6 to 10, leaving r at 11.
                if (_szCommand == "bbgen2_basic_lf_short_single_configuration_from_2.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.06, with the two fast baud rates appended and rebound.
                if (_szCommand == "bbgen2_basic_lf_short_single_configuration_from_2.08")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.08. Flags 3 and 1 now carry captions that refer to the
                // Spontaneous and I/O configuration.
                if (_szCommand == "bbgen2_basic_lf_short_single_configuration_from_2.22")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Basic HF short: hold 3, filter 4, flags 7, 6, 0 on rows 5 to 7, and no fast
                // rates.
                if (_szCommand == "bbgen2_basic_hf_short_single_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Identical to the base basic HF short block in controls, captions and rows.
                if (_szCommand == "bbgen2_basic_hf_short_single_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flags 3 and 1 with default captions between flags 6 and 0.
                if (_szCommand == "bbgen2_basic_hf_short_single_configuration_from_2.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the fast rates to the from_2.06 layout.
                if (_szCommand == "bbgen2_basic_hf_short_single_configuration_from_2.08")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Recaptions flags 3 and 1 on top of the from_2.08 layout.
                if (_szCommand == "bbgen2_basic_hf_short_single_configuration_from_2.22")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Two exact names, short and mid, share this layout. Rows: filter 3, flags 7, 6,
                // 5, 4, 0 on rows 4 to 8, leaving r at 9.
                if (_szCommand == "bbgen2_basic_uhf_short_single_configuration" || _szCommand == "bbgen2_basic_uhf_mid_single_configuration")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Only the short name has this suffix, and it places exactly what the block above
                // places.
                if (_szCommand == "bbgen2_basic_uhf_short_single_configuration_from_2.00")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flags 3 and 1 between flags 4 and 0, so flags fill rows 4 to 10.
                if (_szCommand == "bbgen2_basic_uhf_short_single_configuration_from_2.06")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.06, with the fast rates.
                if (_szCommand == "bbgen2_basic_uhf_short_single_configuration_from_2.08")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.08, with the Spontaneous and I/O captions on flags 3 and
                // 1.
                if (_szCommand == "bbgen2_basic_uhf_short_single_configuration_from_2.22")
                {
                    myCheckBoxFlags[6].Text = "Output 1 activation on tag present";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Desktop LF places flag 7 with its default buzzer caption and flag 0, and no flag
                // 6. Rows: hold 3, nibble 4, filter 5, flag 7 on 6, flag 0 on 7, leaving r at 8.
                if (_szCommand == "bbgen2_desktop_lf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // This suffix drops flag 7, so the "Flags:" label sits beside flag 0 on row 6.
                if (_szCommand == "bbgen2_desktop_lf_configuration_from_2.00")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Flag 3 opens the group here, so the label shares row 6 with "Spontaneous mode"
                // and flag 0 moves to row 7.
                if (_szCommand == "bbgen2_desktop_lf_configuration_from_2.06")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.06, plus the fast baud rates.
                if (_szCommand == "bbgen2_desktop_lf_configuration_from_2.08")
                {
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Recaptions flag 3 with the Spontaneous configuration reference; the rows do not
                // change.
                if (_szCommand == "bbgen2_desktop_lf_configuration_from_2.22")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Desktop HF: hold 3, filter 4, flag 7 on 5, flag 0 on 6.
                if (_szCommand == "bbgen2_desktop_hf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Drops flag 7, so flags[0] sits beside the label on row 5.
                if (_szCommand == "bbgen2_desktop_hf_configuration_from_2.00")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Flag 3 opens the group on row 5 and flag 0 follows on 6.
                if (_szCommand == "bbgen2_desktop_hf_configuration_from_2.06")
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.06, with the fast rates.
                if (_szCommand == "bbgen2_desktop_hf_configuration_from_2.08")
                {
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.08, with flag 3 recaptioned.
                if (_szCommand == "bbgen2_desktop_hf_configuration_from_2.22")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Desktop UHF: filter 3, then flags 7, 5, 4, 0 on rows 4 to 7. Flag 6 is not part
                // of this layout.
                if (_szCommand == "bbgen2_desktop_uhf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Drops flag 7, so flag 5 takes the label row, row 4.
                if (_szCommand == "bbgen2_desktop_uhf_configuration_from_2.00")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 3 between flags 4 and 0, so r ends at 9.
                if (_szCommand == "bbgen2_desktop_uhf_configuration_from_2.06")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.06, plus the fast rates.
                if (_szCommand == "bbgen2_desktop_uhf_configuration_from_2.08")
                {
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.08, with flag 3's caption pointing to the Spontaneous
                // configuration.
                if (_szCommand == "bbgen2_desktop_uhf_configuration_from_2.22")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Substring test, so any command containing "privotec_phi22" matches. Flag 3 is
                // recaptioned and the fast rates are always added. Worked example for a command
                // containing "_lf_": hold 3, nibble 4, filter 5, label with flag 3 on 6, flag 0 on
                // 7, leaving r at 8.
                if (_szCommand.Contains("privotec_phi22"))
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    // The nibble row appears only when "_lf_" is in the command; without it,
                    // filter moves up to row 4 and r ends at 7.
                    if (_szCommand.Contains("_lf_"))
                    {
                        AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                        AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Substring test. As with the HF pair, "bbgen2_industrial_m30_..." names do not
                // contain "bbgen2_m30_lf_". Rows: hold 3, nibble 4, filter 5, and the flags start
                // on 6.
                if (_szCommand.Contains("bbgen2_m30_lf_"))
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelNibbleCoding, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxNibbleCoding, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    // The label is placed at r before the optional flag, so it shares its row with
                    // flag 3 when "_with_sptflag" is present and with flag 0 otherwise; r does not
                    // move here.
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    if (_szCommand.Contains("_with_sptflag"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Substring test for the HF variant. Rows: hold 3, filter 4, tag types 5 to 7,
                // then the label on row 8 beside flag 3 or flag 0.
                if (_szCommand.Contains("bbgen2_m30_hf_"))
                {
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelHFTagType, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[0], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxHFTagType[2], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    // With the marker, flag 3 takes row 8 and flag 0 row 9, leaving r at 10;
                    // without it, flag 0 takes row 8 and r ends at 9.
                    if (_szCommand.Contains("_with_sptflag"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The bbgen2 OEM UHF layout adds no fast rates and has no flags 7 or 6. Rows:
                // filter 3, flags 5, 4, 0 on rows 4 to 6.
                if (_szCommand == "bbgen2_oem_uhf_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Three exact cx names share this layout. Rows: filter 3, flags 7, 6, 5, 4, 1, 0
                // on rows 4 to 9, leaving r at 10, all with default captions.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration" || _szCommand == "privotec_cx_uhf_long_single_configuration" || _szCommand == "privotec_cx_uhf_mid_single_configuration")
                {
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the trigger-time row before filter. Rows: trigger 3, filter 4, flags 5 to
                // 10, leaving r at 11.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_1.06" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_1.06" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_1.06")
                {
                    AddControlToTableLayoutPanel(myLabelTriggerTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxTriggerTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_1.06, with flag 1's caption pointing to the I/O
                // configuration.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_1.10" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_1.10" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_1.10")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelTriggerTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxTriggerTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Drops the trigger-time row again but keeps the I/O caption on flag 1, so flags
                // start on row 4.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_1.14" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_1.14" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_1.14")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds flag 3 between flags 4 and 1, so flags fill rows 4 to 10.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_2.01" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_2.01" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_2.01")
                {
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as from_2.01. Flag 6 keeps its relay wording but also refers to
                // the I/O configuration.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_2.27" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_2.27" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_2.27")
                {
                    myCheckBoxFlags[6].Text = "Relay 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the Spontaneous configuration caption on flag 3 to the from_2.27 layout.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_2.28" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_2.28" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_2.28")
                {
                    myCheckBoxFlags[6].Text = "Relay 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Six exact names share this block. Without "_rtc" the rows are filter 3 and flags
                // 7, 6, 5, 4, 3, 1, 0 on rows 4 to 10, leaving r at 11; the three _rtc names add
                // one row, leaving r at 12.
                if (_szCommand == "privotec_cx_uhf_long_dual_configuration_from_2.44" || _szCommand == "privotec_cx_uhf_long_single_configuration_from_2.44" || _szCommand == "privotec_cx_uhf_mid_single_configuration_from_2.44" || _szCommand == "privotec_cx_uhf_long_dual_rtc_configuration_from_2.44" || _szCommand == "privotec_cx_uhf_long_single_rtc_configuration_from_2.44" || _szCommand == "privotec_cx_uhf_mid_single_rtc_configuration_from_2.44")
                {
                    myCheckBoxFlags[6].Text = "Relay 1 activation on tag present (see I/O configuration)";
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[6], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    // Among the six names only the three _rtc ones contain "_rtc", so only they
                    // show flag 2. It keeps its default "Timestamp information" caption, placed
                    // between flags 3 and 1.
                    if (_szCommand.Contains("_rtc"))
                    {
                        AddControlToTableLayoutPanel(myCheckBoxFlags[2], 3, r, 2);
                        r++;
                    }
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The velvotro variant shows no flags 7 or 6.
                if (_szCommand == "privotec_cx_uhf_mid_single_velvotro_configuration")
                {
                    // Rows: filter 3, label with flag 5 on 4, flags 4, 3, 1, 0 on rows 5 to 8,
                    // leaving r at 9.
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The same rows as the velvotro base block, with flag 3 recaptioned for the
                // Spontaneous configuration.
                if (_szCommand == "privotec_cx_uhf_mid_single_velvotro_configuration_from_2.28")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myCheckBoxFlags[1].Text = "Continuous mode triggered by inputs (see I/O configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[1], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The mach2 layout keeps flag 7 with its buzzer caption but shows neither flag 6
                // nor flag 1. Rows: filter 3, flags 7, 5, 4, 3, 0 on rows 4 to 8.
                if (_szCommand == "privotec_cx_uhf_long_dual_mach2_configuration_from_2.28")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // Adds the inhibit-time row first, so filter drops to row 4 and flags 7, 5, 4, 3,
                // 0 take rows 5 to 9, leaving r at 10.
                if (_szCommand == "privotec_cx_uhf_long_dual_mach2_configuration_from_2.73")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    AddControlToTableLayoutPanel(myLabelInhibitTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxInhibitTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[7], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // The gen2 M30 UHF layout adds the fast rates and places flags 5, 4, 3, 0 on rows
                // 4 to 7 after filter on row 3.
                if (_szCommand == "privotec_gen2_m30_uhf_configuration")
                {
                    myCheckBoxFlags[3].Text = "Spontaneous mode (see Spontaneous configuration)";
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[5], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[4], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[3], 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }

                // A short HF layout with the fast rates: hold 3, filter 4, and flags[0] beside the
                // label on row 5, leaving r at 6.
                if (_szCommand == "cyleren_hf_configuration")
                {
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(96, "57600"));
                    myComboBoxBaudRate.ItemsCollection.Add(new KeyValuePair<int, string>(112, "115200"));
                    myComboBoxBaudRate.DataSource = new BindingSource(myComboBoxBaudRate.ItemsCollection, null);
                    AddControlToTableLayoutPanel(myLabelHoldTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxHoldTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFilterTime, 0, r, 2);
                    AddControlToTableLayoutPanel(myComboBoxFilterTime, 3, r, 2);
                    r++;
                    AddControlToTableLayoutPanel(myLabelFlags, 0, r, 2);
                    AddControlToTableLayoutPanel(myCheckBoxFlags[0], 3, r, 2);
                    r++;
                }
            }
            catch
            {
                // Releases the partly built control and everything created so far before the
                // exception propagates, since no caller will ever hold a reference to dispose it.
                Dispose();
                // A bare throw rethrows the same exception object with its original stack trace,
                // so the caller sees where construction actually failed.
                throw;
            }
        }
    }
}
