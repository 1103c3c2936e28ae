/*
 * Builds a page of controls for EPC C1G2 reader settings, maps each control to bits of the byte
 * arrays in the inherited Configuration, and copies values in both directions. The constructor
 * creates every label and editor and fills each combo with key/text pairs whose keys are already
 * the stored bit patterns. It then places only the controls the Command string selects into
 * tableLayoutPanelConfig. UpdateUserControl reads Configuration into the placed controls and
 * GetDataFields writes them back; each step first checks that the control is in the panel, so
 * fields left out of the layout are never read or written. Load and store use the same page, byte
 * and mask for each field, so changing a key set or a mask means changing both methods and the
 * constructor together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public class PrivotecNewEpcC1G2ConfigurationUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// Four page numbers handed to the base constructor. It is static because a constructor
        /// initializer such as base(...) can only refer to static members, not instance fields.
        /// </summary>
        private static int[] _arrPageNo;
        /// <summary>
        /// Page title passed to the base constructor together with _arrPageNo; it is static for the
        /// same reason.
        /// </summary>
        private static string _strPageName;

        #region Controls
        /// <summary>
        /// All labels and editors below are created in the constructor rather than in
        /// InitializeComponent. Only those the Command string selects are added to
        /// tableLayoutPanelConfig; the rest exist but stay out of the panel.
        /// </summary>
        private MyLabel myLabelInventoryMode;
        private MyComboBox myComboBoxInventoryMode;
        private MyLabel myLabelLinkFrequency;
        private MyComboBox myComboBoxLinkFrequency;
        private MyLabel myLabelBitCoding;
        private MyComboBox myComboBoxBitCoding;
        private MyLabel myLabelQAlgorithm;
        private MyComboBox myComboBoxQAlgorithm;
        private MyLabel myLabelQValue;
        private MyComboBox myComboBoxQValue;
        private MyLabel myLabelQInitial;
        private MyComboBox myComboBoxQInitial;
        private MyLabel myLabelQFinal;
        private MyComboBox myComboBoxQFinal;
        private MyLabel myLabelQAdjustRounds;
        private MyComboBox myComboBoxQAdjustRounds;
        private MyLabel myLabelInventoryCycles;
        private MyComboBox myComboBoxInventoryCycles;
        private MyLabel myLabelSession;
        private MyComboBox myComboBoxSession;
        private MyLabel myLabelTarget;
        private MyComboBox myComboBoxTarget;
        private MyLabel myLabelEpcSize;
        private MyComboBox myComboBoxEpcSize;
        private MyLabel myLabelEpcFilterSize;
        private MyComboBox myComboBoxEpcFilterSize;
        private MyLabel myLabelEpcFilter;
        private HexTextBox hexTextBoxEpcFilter;
        private MyLabel myLabelPassword;
        private HexTextBox hexTextBoxPassword;
        private MyLabel myLabelBank;
        private MyComboBox myComboBoxBank;
        private MyLabel myLabelAddress;
        private MyTextBox myTextBoxAddress;
        private MyLabel myLabelLength;
        private MyComboBox myComboBoxLength;
        private MyLabel myLabelEpcInfo;
        /// <summary>
        /// Eight check boxes, one per bit of Configuration[2][10]. Only the first three are ever
        /// added to the panel, so bits 3 to 7 are never shown, read or written.
        /// </summary>
        private MyCheckBox[] myCheckBoxEpcInfo;
        private MyCheckBox myCheckBoxUseAfi;
        private MyComboBox myComboBoxAfi;
        private MyLabel myLabelRADInfo;
        private MyComboBox myComboBoxRADInfo;
		private MyLabel myLabelSearchMode;
		private MyComboBox myComboBoxSearchMode;
		
        /// <summary>
        /// Stays null in this class, so DisposeComponents has nothing to dispose unless something
        /// assigns it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Command string given to the constructor. Its substrings "_with_640kHz", "_ramrom",
        /// "_with_search_mode", "_with_epc_filter", "_with_afi" and "_custom_" decide which items
        /// and rows are built, and it is only read in the constructor.
        /// </summary>
        private string _szCommand;
        #endregion
        #region Class public functions
        /// <summary>
        /// Runs once before the first instance is created, so both static fields are filled when
        /// the instance constructor passes them to base.
        /// </summary>
        static PrivotecNewEpcC1G2ConfigurationUserControl()
        {
            _arrPageNo = new int[] { 4, 2, 130, 128 };
            _strPageName = "EPC C1G2 Configuration";
        }

        /// <summary>
        /// Builds all controls, then lays out only those selected by Command. Flags are tested with
        /// String.Contains, so several can be combined in one string. A null Command makes the
        /// first Contains call throw NullReferenceException; the finally block then disposes the
        /// control and the exception propagates.
        /// </summary>
        public PrivotecNewEpcC1G2ConfigurationUserControl(string Command) : base(_arrPageNo, _strPageName)
        {
            // Set to true only as the last step of the try block. If anything earlier throws, the
            // finally block sees false and disposes the partly built control before the exception
            // leaves the constructor.
            bool bInitialized = false;

            try
            {
                // Runs first so the font, scaling and size are set before child controls are
                // created and added.
                InitializeComponent();
                _szCommand = Command;

                //InventoryMode ComboBox
                myLabelInventoryMode = new MyLabel();
                myLabelInventoryMode.Name = "myLabelInventoryMode";
                myLabelInventoryMode.Text = "Inventory mode:";
                myComboBoxInventoryMode = new MyComboBox();
                myComboBoxInventoryMode.Name = "myComboBoxInventoryMode";
                // Every combo is filled the same way: a list of key/text pairs, where the key is
                // the exact bit pattern kept in Configuration and the text is what the user sees.
                // The list is then wrapped in a BindingSource. Inventory mode keys 0, 1, 2 and 4
                // all fit the 0x0F mask used on Configuration[0][0].
                myComboBoxInventoryMode.ItemsCollection = new List<KeyValuePair<int, String>>();
                myComboBoxInventoryMode.ItemsCollection.Add(new KeyValuePair<int, String>(0, "Fast Multi Tag"));
                myComboBoxInventoryMode.ItemsCollection.Add(new KeyValuePair<int, String>(1, "Fast Single Tag"));
                myComboBoxInventoryMode.ItemsCollection.Add(new KeyValuePair<int, String>(2, "Standard Multi Tag"));
                myComboBoxInventoryMode.ItemsCollection.Add(new KeyValuePair<int, String>(4, "Standard Single Tag"));
                myComboBoxInventoryMode.DataSource = new BindingSource(myComboBoxInventoryMode.ItemsCollection, null);
                // Registers the combo under its Name and hooks OnValidityChanged, which is why
                // Name is set first. Every editor does this except the two hex text boxes and the
                // check boxes.
                ValidProperties.Add(myComboBoxInventoryMode.Name, true);
                myComboBoxInventoryMode.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //LinkFrequency ComboBox
                myLabelLinkFrequency = new MyLabel();
                myLabelLinkFrequency.Name = "myLabelLinkFrequency";
                myLabelLinkFrequency.Text = "T=>R link frequency:";
                myComboBoxLinkFrequency = new MyComboBox();
                myComboBoxLinkFrequency.Name = "myComboBoxLinkFrequency";
                myComboBoxLinkFrequency.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Link frequency is read and written as the whole byte Configuration[0][1] (mask
                // 0xFF), so the keys are stored as they are. Key 6 is added only by the
                // "_with_640kHz" flag further down.
                myComboBoxLinkFrequency.ItemsCollection.Add(new KeyValuePair<int, String>(0, "40 kHz"));
                myComboBoxLinkFrequency.ItemsCollection.Add(new KeyValuePair<int, String>(2, "160 kHz"));
                myComboBoxLinkFrequency.ItemsCollection.Add(new KeyValuePair<int, String>(4, "256 kHz"));
                myComboBoxLinkFrequency.ItemsCollection.Add(new KeyValuePair<int, String>(5, "320 kHz"));
                myComboBoxLinkFrequency.DataSource = new BindingSource(myComboBoxLinkFrequency.ItemsCollection, null);
                ValidProperties.Add(myComboBoxLinkFrequency.Name, true);
                myComboBoxLinkFrequency.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //BitCoding ComboBox
                myLabelBitCoding = new MyLabel();
                myLabelBitCoding.Name = "myLabelBitCoding";
                myLabelBitCoding.Text = "T=>R bit coding:";
                myComboBoxBitCoding = new MyComboBox();
                myComboBoxBitCoding.Name = "myComboBoxBitCoding";
                myComboBoxBitCoding.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Bit coding is the whole byte Configuration[0][2], with keys 0 to 3 in display
                // order.
                myComboBoxBitCoding.ItemsCollection.Add(new KeyValuePair<int, String>(0, "FM0"));
                myComboBoxBitCoding.ItemsCollection.Add(new KeyValuePair<int, String>(1, "Miller 2"));
                myComboBoxBitCoding.ItemsCollection.Add(new KeyValuePair<int, String>(2, "Miller 4"));
                myComboBoxBitCoding.ItemsCollection.Add(new KeyValuePair<int, String>(3, "Miller 8"));
                myComboBoxBitCoding.DataSource = new BindingSource(myComboBoxBitCoding.ItemsCollection, null);
                ValidProperties.Add(myComboBoxBitCoding.Name, true);
                myComboBoxBitCoding.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //QAlgorithm ComboBox
                myLabelQAlgorithm = new MyLabel();
                myLabelQAlgorithm.Name = "myLabelQAlgorithm";
                myLabelQAlgorithm.Text = "Q algorithm:";
                myComboBoxQAlgorithm = new MyComboBox();
                myComboBoxQAlgorithm.Name = "myComboBoxQAlgorithm";
                myComboBoxQAlgorithm.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Q algorithm occupies bit 1 (mask 0x02) of Configuration[1][4], which is why its
                // keys are 0 and 2 rather than 0 and 1.
                myComboBoxQAlgorithm.ItemsCollection.Add(new KeyValuePair<int, String>(0, "Dynamic"));
                myComboBoxQAlgorithm.ItemsCollection.Add(new KeyValuePair<int, String>(2, "Fixed"));
                myComboBoxQAlgorithm.DataSource = new BindingSource(myComboBoxQAlgorithm.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQAlgorithm.Name, true);
                myComboBoxQAlgorithm.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //QValue ComboBox
                myLabelQValue = new MyLabel();
                myLabelQValue.Name = "myLabelQValue";
                myLabelQValue.Text = "Q value:";
                myComboBoxQValue = new MyComboBox();
                myComboBoxQValue.Name = "myComboBoxQValue";
                myComboBoxQValue.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Each key is the Q number shifted into the high nibble of Configuration[1][4]
                // (mask 0xF0). For example, Q 5 is stored as 5 << 4 = 0x50 while the text still
                // shows "5".
                for (int i = 0; i <= 15; i++)
                {
                    myComboBoxQValue.ItemsCollection.Add(new KeyValuePair<int, String>(i << 4, i.ToString()));
                }
                myComboBoxQValue.DataSource = new BindingSource(myComboBoxQValue.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQValue.Name, true);
                myComboBoxQValue.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //QInitial ComboBox
                myLabelQInitial = new MyLabel();
                myLabelQInitial.Name = "myLabelQInitial";
                myLabelQInitial.Text = "Q initial:";
                myComboBoxQInitial = new MyComboBox();
                myComboBoxQInitial.Name = "myComboBoxQInitial";
                myComboBoxQInitial.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Uses the same high-nibble encoding as Q value, but in Configuration[2][11]; Q
                // initial 3 becomes key 0x30.
                for (int i = 0; i <= 15; i++)
                {
                    myComboBoxQInitial.ItemsCollection.Add(new KeyValuePair<int, String>(i << 4, i.ToString()));
                }
                myComboBoxQInitial.DataSource = new BindingSource(myComboBoxQInitial.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQInitial.Name, true);
                myComboBoxQInitial.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //QFinal ComboBox
                myLabelQFinal = new MyLabel();
                myLabelQFinal.Name = "myLabelQFinal";
                myLabelQFinal.Text = "Q Final:";
                myComboBoxQFinal = new MyComboBox();
                myComboBoxQFinal.Name = "myComboBoxQFinal";
                myComboBoxQFinal.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Q final shares Configuration[2][11] with Q initial and takes the low nibble
                // (mask 0x0F), so its keys are not shifted. A byte of 0x3A gives Q initial 3 and Q
                // final 10.
                for (int i = 0; i <= 15; i++)
                {
                    myComboBoxQFinal.ItemsCollection.Add(new KeyValuePair<int, String>(i, i.ToString()));
                }
                myComboBoxQFinal.DataSource = new BindingSource(myComboBoxQFinal.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQFinal.Name, true);
                myComboBoxQFinal.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //QAdjustRounds ComboBox
                myLabelQAdjustRounds = new MyLabel();
                myLabelQAdjustRounds.Name = "myLabelQAdjustRounds";
                myLabelQAdjustRounds.Text = "Max Q adjust rounds:";
                myComboBoxQAdjustRounds = new MyComboBox();
                myComboBoxQAdjustRounds.Name = "myComboBoxQAdjustRounds";
                myComboBoxQAdjustRounds.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Stored as the whole byte Configuration[2][12] with values 0 to 5. A stored value
                // above 5 matches no item, so the selection stays unchanged on load.
                for (int i = 0; i <= 5; i++)
                {
                    myComboBoxQAdjustRounds.ItemsCollection.Add(new KeyValuePair<int, String>(i, i.ToString()));
                }
                myComboBoxQAdjustRounds.DataSource = new BindingSource(myComboBoxQAdjustRounds.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQAdjustRounds.Name, true);
                myComboBoxQAdjustRounds.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //InventoryCycles ComboBox
                myLabelInventoryCycles = new MyLabel();
                myLabelInventoryCycles.Name = "myLabelInventoryCycles";
                myLabelInventoryCycles.Text = "Max inventory cycles:";
                myComboBoxInventoryCycles = new MyComboBox();
                myComboBoxInventoryCycles.Name = "myComboBoxInventoryCycles";
                myComboBoxInventoryCycles.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Stored as the whole byte Configuration[2][13], also limited to 0 to 5 by the
                // item list.
                for (int i = 0; i <= 5; i++)
                {
                    myComboBoxInventoryCycles.ItemsCollection.Add(new KeyValuePair<int, String>(i, i.ToString()));
                }
                myComboBoxInventoryCycles.DataSource = new BindingSource(myComboBoxInventoryCycles.ItemsCollection, null);
                ValidProperties.Add(myComboBoxInventoryCycles.Name, true);
                myComboBoxInventoryCycles.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);
				
				//SearchMode ComboBox
				myLabelSearchMode = new MyLabel();
                myLabelSearchMode.Name = "myLabelSearchMode";
                myLabelSearchMode.Text = "Tags singulation search mode:";
                myComboBoxSearchMode = new MyComboBox();
                myComboBoxSearchMode.Name = "myComboBoxSearchMode";
                myComboBoxSearchMode.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Search mode is bit 6 (mask 0x40) of Configuration[0][0], hence key 64 for the
                // second choice. It is placed only with the "_with_search_mode" flag.
                myComboBoxSearchMode.ItemsCollection.Add(new KeyValuePair<int, String>(0, "Dual Target"));
                myComboBoxSearchMode.ItemsCollection.Add(new KeyValuePair<int, String>(64, "Single Target"));
                myComboBoxSearchMode.DataSource = new BindingSource(myComboBoxSearchMode.ItemsCollection, null);
                ValidProperties.Add(myComboBoxSearchMode.Name, true);
                myComboBoxSearchMode.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //Session ComboBox
                myLabelSession = new MyLabel();
                myLabelSession.Name = "myLabelSession";
                myLabelSession.Text = "Session:";
                myComboBoxSession = new MyComboBox();
                myComboBoxSession.Name = "myComboBoxSession";
                myComboBoxSession.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Sessions S0 to S3 are stored in bits 2 and 3 of Configuration[1][4] (mask 0x0C);
                // for example, S2 has key 2 << 2 = 8. The combo is only shown with
                // "_with_search_mode".
                for (int i = 0; i <= 3; i++)
                    myComboBoxSession.ItemsCollection.Add(new KeyValuePair<int, string>(i << 2, string.Format("S{0}", i)));
                myComboBoxSession.DataSource = new BindingSource(myComboBoxSession.ItemsCollection, null);
                ValidProperties.Add(myComboBoxSession.Name, true);
                myComboBoxSession.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //Target ComboBox
                myLabelTarget = new MyLabel();
                myLabelTarget.Name = "myLabelTarget";
                myLabelTarget.Text = "Target:";
                myComboBoxTarget = new MyComboBox();
                myComboBoxTarget.Name = "myComboBoxTarget";
                myComboBoxTarget.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Target A/B is bit 0 (mask 0x01) of Configuration[1][4], the fourth field in that
                // byte. Q value 5 (0x50), session S2 (0x08), fixed Q (0x02) and target B (0x01)
                // together make 0x5B.
                myComboBoxTarget.ItemsCollection.Add(new KeyValuePair<int, String>(0, "A"));
                myComboBoxTarget.ItemsCollection.Add(new KeyValuePair<int, String>(1, "B"));
                myComboBoxTarget.DataSource = new BindingSource(myComboBoxTarget.ItemsCollection, null);
                ValidProperties.Add(myComboBoxTarget.Name, true);
                myComboBoxTarget.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //EpcSize ComboBox
                myLabelEpcSize = new MyLabel();
                myLabelEpcSize.Name = "myLabelEpcSize";
                myLabelEpcSize.Text = "EPC size:";
                myComboBoxEpcSize = new MyComboBox();
                myComboBoxEpcSize.Name = "myComboBoxEpcSize";
                myComboBoxEpcSize.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Key 0 stands for "Dynamic", followed by the even sizes 2 to 62, so the list
                // holds 32 items and an odd stored value in Configuration[0][4] matches none.
                myComboBoxEpcSize.ItemsCollection.Add(new KeyValuePair<int, String>(0, "Dynamic"));
                for (int i = 2; i <= 62; i += 2)
                {
                    myComboBoxEpcSize.ItemsCollection.Add(new KeyValuePair<int, String>(i, String.Format("{0} bytes", i)));
                }
                myComboBoxEpcSize.DataSource = new BindingSource(myComboBoxEpcSize.ItemsCollection, null);
                ValidProperties.Add(myComboBoxEpcSize.Name, true);
                myComboBoxEpcSize.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //EpcFilterSize ComboBox
                myLabelEpcFilterSize = new MyLabel();
                myLabelEpcFilterSize.Name = "myLabelEpcFilterSize";
                myLabelEpcFilterSize.Text = "EPC Filter Size:";
                myComboBoxEpcFilterSize = new MyComboBox();
                myComboBoxEpcFilterSize.Name = "myComboBoxEpcFilterSize";
                myComboBoxEpcFilterSize.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Filter size runs from 0 to 8 bytes and is stored as the whole byte
                // Configuration[3][0]. The upper bound matches the 8-byte filter box below.
                for (int i = 0; i <= 8; i++)
                {
                    myComboBoxEpcFilterSize.ItemsCollection.Add(new KeyValuePair<int, String>(i, String.Format("{0} bytes", i)));
                }
                myComboBoxEpcFilterSize.DataSource = new BindingSource(myComboBoxEpcFilterSize.ItemsCollection, null);
                ValidProperties.Add(myComboBoxEpcFilterSize.Name, true);
                myComboBoxEpcFilterSize.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                //EpcFilter TextBox
                myLabelEpcFilter = new MyLabel();
                myLabelEpcFilter.Name = "myLabelEpcFilter";
                myLabelEpcFilter.Text = "EPC Filter:";
                // Holds the filter bytes kept at Configuration[3][1] to [3][8], just after the
                // filter size byte. It is not registered in ValidProperties.
                hexTextBoxEpcFilter = new HexTextBox();
                hexTextBoxEpcFilter.Name = "hexTextBoxEpcFilter";
                hexTextBoxEpcFilter.MaxBytes = 8;
                hexTextBoxEpcFilter.Text = "00 00 00 00 00 00 00 00";

                //UseAfi CheckBox
                myCheckBoxUseAfi = new MyCheckBox();
                // Starts unchecked. On load, UpdateUserControl checks it when Configuration[0][5]
                // is nonzero.
                myCheckBoxUseAfi.Checked = false;
                myCheckBoxUseAfi.Name = "myCheckBoxUseAfi";
                myCheckBoxUseAfi.Text = "AFI:";

                //Afi ComboBox
                myComboBoxAfi = new MyComboBox();
                myComboBoxAfi.Name = "myComboBoxAfi";
                myComboBoxAfi.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Lists all 256 byte values, shown in hex as "0x00" to "0xFF", so any stored
                // Configuration[0][6] matches an item.
                for (int i = 0; i <= 255; i++)
                {
                    myComboBoxAfi.ItemsCollection.Add(new KeyValuePair<int, String>(i, "0x" + i.ToString("X2")));
                }
                myComboBoxAfi.DataSource = new BindingSource(myComboBoxAfi.ItemsCollection, null);
                ValidProperties.Add(myComboBoxAfi.Name, true);
                myComboBoxAfi.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                // RAD info mode keys 0, 16 and 32 are bits 4 and 5 (mask 0x30) of
                // Configuration[0][0], the byte that also holds inventory mode and search mode. A
                // stored 0x52 loads as Standard Multi Tag, TID and Single Target.
                myLabelRADInfo = new MyLabel();
                myLabelRADInfo.Name = "myLabelRADInfo";
                myLabelRADInfo.Text = "ReadAfterDetect (RAD) info mode (*):";
                myComboBoxRADInfo = new MyComboBox();
                myComboBoxRADInfo.Name = "myComboBoxRADInfo";
                myComboBoxRADInfo.ItemsCollection = new List<KeyValuePair<int, String>>();
                myComboBoxRADInfo.ItemsCollection.Add(new KeyValuePair<int, String>(0, "None"));
                myComboBoxRADInfo.ItemsCollection.Add(new KeyValuePair<int, String>(16, "TID"));
                myComboBoxRADInfo.ItemsCollection.Add(new KeyValuePair<int, String>(32, "Custom"));
                myComboBoxRADInfo.DataSource = new BindingSource(myComboBoxRADInfo.ItemsCollection, null);
                ValidProperties.Add(myComboBoxRADInfo.Name, true);
                myComboBoxRADInfo.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelPassword = new MyLabel();
                myLabelPassword.Name = "myLabelPassword";
                myLabelPassword.Text = "RAD password (*):";
                // These four bytes are kept in Configuration[2][0] to [2][3], directly ahead of
                // the RAD bank byte at [2][4].
                hexTextBoxPassword = new HexTextBox();
                hexTextBoxPassword.Name = "hexTextBoxPassword";
                hexTextBoxPassword.MaxBytes = 4;
                hexTextBoxPassword.Text = "00 00 00 00";

                myLabelBank = new MyLabel();
                myLabelBank.Name = "myLabelBank";
                myLabelBank.Text = "RAD bank (*):";
                myComboBoxBank = new MyComboBox();
                myComboBoxBank.Name = "myComboBoxBank";
                myComboBoxBank.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Bank keys 0 to 3 are stored as the whole byte Configuration[2][4].
                myComboBoxBank.ItemsCollection.Add(new KeyValuePair<int, String>(0, "Reserved"));
                myComboBoxBank.ItemsCollection.Add(new KeyValuePair<int, String>(1, "EPC"));
                myComboBoxBank.ItemsCollection.Add(new KeyValuePair<int, String>(2, "TID"));
                myComboBoxBank.ItemsCollection.Add(new KeyValuePair<int, String>(3, "User"));
                myComboBoxBank.DataSource = new BindingSource(myComboBoxBank.ItemsCollection, null);
                ValidProperties.Add(myComboBoxBank.Name, true);
                myComboBoxBank.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelAddress = new MyLabel();
                myLabelAddress.Name = "myLabelAddress";
                myLabelAddress.Text = "RAD address (*):";
                myTextBoxAddress = new MyTextBox();
                myTextBoxAddress.Name = "myTextBoxAddress";
                // The address is shown in decimal but stored as a 32-bit big-endian value in
                // Configuration[2][5] to [2][8].
                myTextBoxAddress.Text = "0";
                // Accepts only decimal strings ending in an even digit, such as "0", "10" or
                // "258". "3" fails, and so does the empty string, because the pattern needs at
                // least one digit.
                myTextBoxAddress.ErrorMatch = @"^\d*[02468]$";
                myTextBoxAddress.ErrorName = "Type a valid ReadAfterDetect start address (es. 0, 2, 4, 6, ...)";
                ValidProperties.Add(myTextBoxAddress.Name, true);
                myTextBoxAddress.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelLength = new MyLabel();
                myLabelLength.Name = "myLabelLength";
                myLabelLength.Text = "RAD blocks (*):";
                myComboBoxLength = new MyComboBox();
                myComboBoxLength.Name = "myComboBoxLength";
                myComboBoxLength.ItemsCollection = new List<KeyValuePair<int, String>>();
                // Allows 0 to 32 blocks, stored as the whole byte Configuration[2][9].
                for (int i = 0; i <= 32; i++)
                {
                    myComboBoxLength.ItemsCollection.Add(new KeyValuePair<int, String>(i, i.ToString()));
                }
                myComboBoxLength.DataSource = new BindingSource(myComboBoxLength.ItemsCollection, null);
                ValidProperties.Add(myComboBoxLength.Name, true);
                myComboBoxLength.ValidityChanged += new Events.ValidityChangedEventHandler(OnValidityChanged);

                myLabelEpcInfo = new MyLabel();
                myLabelEpcInfo.Name = "myLabelEpcInfo";
                myLabelEpcInfo.Text = "ReadAfterDetect (RAD) info flags (*):";
                // Creates one box for each of the eight bits of Configuration[2][10], with default
                // texts numbered from 1, then renames the first three. Both load and store map box
                // i to bit 1 << i.
                myCheckBoxEpcInfo = new MyCheckBox[8];
                for (int i = 0; i < myCheckBoxEpcInfo.Length; i++)
                {
                    myCheckBoxEpcInfo[i] = new MyCheckBox();
                    myCheckBoxEpcInfo[i].Name = "myCheckBoxEpcInfo_" + i.ToString();
                    myCheckBoxEpcInfo[i].Text = String.Format("Antenna {0}", i + 1);
                }
                myCheckBoxEpcInfo[0].Text = "PC";
                myCheckBoxEpcInfo[1].Text = "EPC";
                myCheckBoxEpcInfo[2].Text = "CRC";

                // After appending the 640 kHz item, the list is bound again through a new
                // BindingSource, because a plain List raises no change notification to the
                // existing binding.
                if (_szCommand.Contains("_with_640kHz"))
                {
                    myComboBoxLinkFrequency.ItemsCollection.Add(new KeyValuePair<int, String>(6, "640 kHz"));
                    myComboBoxLinkFrequency.DataSource = new BindingSource(myComboBoxLinkFrequency.ItemsCollection, null);
                }

                if (_szCommand.Contains("_ramrom"))
                {
                    // Only makes the inherited comboBoxRAMROM visible; the same flag also picks
                    // the warning label at the end.
                    comboBoxRAMROM.Visible = true;
                }

                // PageEnable[3] is set only with "_with_epc_filter", and PageEnable[0] is not set
                // in this constructor.
                PageEnable[1] = true; //General configuration is always enabled
                PageEnable[2] = true; //Advanced configuration is always enabled
                // Rows 0 to 8 are always placed in this fixed order. Labels are passed 0 as the
                // second argument and editors 4, with the row as the third argument.
                AddControlToTableLayoutPanel(myLabelInventoryMode, 0, 0, 3);
                AddControlToTableLayoutPanel(myComboBoxInventoryMode, 4, 0, 3);
                AddControlToTableLayoutPanel(myLabelLinkFrequency, 0, 1, 3);
                AddControlToTableLayoutPanel(myComboBoxLinkFrequency, 4, 1, 3);
                AddControlToTableLayoutPanel(myLabelBitCoding, 0, 2, 3);
                AddControlToTableLayoutPanel(myComboBoxBitCoding, 4, 2, 3);
                AddControlToTableLayoutPanel(myLabelQAlgorithm, 0, 3, 3);
                AddControlToTableLayoutPanel(myComboBoxQAlgorithm, 4, 3, 3);
                AddControlToTableLayoutPanel(myLabelQValue, 0, 4, 3);
                AddControlToTableLayoutPanel(myComboBoxQValue, 4, 4, 3);
                AddControlToTableLayoutPanel(myLabelQInitial, 0, 5, 3);
                AddControlToTableLayoutPanel(myComboBoxQInitial, 4, 5, 3);
                AddControlToTableLayoutPanel(myLabelQFinal, 0, 6, 3);
                AddControlToTableLayoutPanel(myComboBoxQFinal, 4, 6, 3);
                AddControlToTableLayoutPanel(myLabelQAdjustRounds, 0, 7, 3);
                AddControlToTableLayoutPanel(myComboBoxQAdjustRounds, 4, 7, 3);
                AddControlToTableLayoutPanel(myLabelInventoryCycles, 0, 8, 3);
                AddControlToTableLayoutPanel(myComboBoxInventoryCycles, 4, 8, 3);

                // The next free row after the fixed block. Each optional group places its rows
                // here and advances the counter, so the groups stack without gaps whatever flags
                // are set.
                int rowCount = 9;

                // Session and target are placed only in this branch. Without "_with_search_mode"
                // both are absent from the panel, so load and store leave their bits in
                // Configuration[1][4] untouched.
                if (_szCommand.Contains("_with_search_mode"))
                {
                    AddControlToTableLayoutPanel(myLabelSearchMode, 0, 9, 3);
                    AddControlToTableLayoutPanel(myComboBoxSearchMode, 4, 9, 3);
                    AddControlToTableLayoutPanel(myLabelSession, 0, 10, 3);
                    AddControlToTableLayoutPanel(myComboBoxSession, 4, 10, 3);
                    AddControlToTableLayoutPanel(myLabelTarget, 0, 11, 3);
                    AddControlToTableLayoutPanel(myComboBoxTarget, 4, 11, 3);

                    rowCount = 12;
                }

                // With all optional flags set and no "_custom_", EPC size lands on row 12. The
                // filter rows take 13 and 14, AFI 15, the RAD settings 16 to 20, the info flags 21
                // to 23, and the warning 24.
                AddControlToTableLayoutPanel(myLabelEpcSize, 0, rowCount, 3);
                AddControlToTableLayoutPanel(myComboBoxEpcSize, 4, rowCount, 3);

                rowCount += 1;

                // This is the only place PageEnable[3] is set. Filter size and filter bytes both
                // live in Configuration[3], so they are placed only when that page is enabled.
                if (_szCommand.Contains("_with_epc_filter"))
                {
                    //Enables the Advanced C1G2 configurations
                    PageEnable[3] = true; //Advanced C1G2 configuration
                    AddControlToTableLayoutPanel(myLabelEpcFilterSize, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myComboBoxEpcFilterSize, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelEpcFilter, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(hexTextBoxEpcFilter, 4, rowCount, 3);

                    rowCount += 1;
                }

                // The check box and the AFI combo share one row. Configuration[0][5] and [0][6]
                // are read and written only when the check box is in the panel.
                if (_szCommand.Contains("_with_afi"))
                {
                    AddControlToTableLayoutPanel(myCheckBoxUseAfi, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myComboBoxAfi, 4, rowCount, 3);
                    rowCount += 1;
                }

                // The test is inverted: the RAD block is built unless the command contains
                // "_custom_". It takes eight rows: five settings, then three flag check boxes
                // starting on the label's row.
                if (!_szCommand.Contains("_custom_"))
                {
                    AddControlToTableLayoutPanel(myLabelRADInfo, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myComboBoxRADInfo, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelPassword, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(hexTextBoxPassword, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelBank, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myComboBoxBank, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelAddress, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myTextBoxAddress, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelLength, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myComboBoxLength, 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myLabelEpcInfo, 0, rowCount, 3);
                    AddControlToTableLayoutPanel(myCheckBoxEpcInfo[0], 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myCheckBoxEpcInfo[1], 4, rowCount, 3);
                    rowCount += 1;
                    AddControlToTableLayoutPanel(myCheckBoxEpcInfo[2], 4, rowCount, 3);
                    rowCount += 1;
                }

                // Places exactly one of the two inherited warning labels on the row after
                // everything else, passing 7 where the other controls pass 3.
                if (_szCommand.Contains("_ramrom"))
                {
                    AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, rowCount, 7);
                }
                else
                {
                    AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, rowCount, 7);
                }

                // Reached only when every step above has completed without throwing.
                bInitialized = true;
            }
            finally
            {
                if (!bInitialized)
                {
                    // Calls the base Dispose directly rather than this class's override, so
                    // DisposeComponents is not run here; the original exception then continues out
                    // of the constructor.
                    base.Dispose(true);
                }
            }
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "PrivotecNewEpcC1G2ConfigurationUserControl";
            this.Size = new Size(450, 300);
            this.ResumeLayout(false);
        }
        #endregion
        #region Class protected functions
        /// <summary>
        /// Copies Configuration into each control that was placed in tableLayoutPanelConfig. Each
        /// combo gets its stored byte masked to the field's bits, which should equal one of its
        /// keys. If Match throws either combo exception, the previous selection is kept. Controls
        /// that were not placed are skipped.
        /// </summary>
        protected override void UpdateUserControl()
        {
            int i;

            if (tableLayoutPanelConfig.Contains(myComboBoxInventoryMode))
            {
                try
                {
                    // Takes the low nibble only, because the upper bits of this byte belong to RAD
                    // info and search mode. For example, 0x52 & 0x0F = 2 selects Standard Multi
                    // Tag.
                    KeyValuePair<int, String> value = myComboBoxInventoryMode.Match(Configuration[0][0] & 0x0F);
                    myComboBoxInventoryMode.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxLinkFrequency))
            {
                try
                {
                    // The byte is matched unmasked. A stored 6 selects 640 kHz only if that item
                    // was added; otherwise Match fails and the selection stays.
                    KeyValuePair<int, String> value = myComboBoxLinkFrequency.Match(Configuration[0][1]);
                    myComboBoxLinkFrequency.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxBitCoding))
            {
                try
                {
                    KeyValuePair<int, String> value = myComboBoxBitCoding.Match(Configuration[0][2]);
                    myComboBoxBitCoding.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxQAlgorithm))
            {
                try
                {
                    // The result is 0 or 2, the two Q algorithm keys.
                    KeyValuePair<int, String> value = myComboBoxQAlgorithm.Match(Configuration[1][4] & 0x02);
                    myComboBoxQAlgorithm.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxQValue))
            {
                try
                {
                    // Keeps the high nibble without shifting it down, because the keys were built
                    // as i << 4. For example, 0x5B gives 0x50, which is shown as "5".
                    KeyValuePair<int, String> value = myComboBoxQValue.Match(Configuration[1][4] & 0xF0);
                    myComboBoxQValue.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxQInitial))
            {
                try
                {
                    // Takes the high nibble of the Q byte in page 2 and matches it against Q
                    // initial's shifted keys.
                    KeyValuePair<int, String> value = myComboBoxQInitial.Match(Configuration[2][11] & 0xF0);
                    myComboBoxQInitial.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxQFinal))
            {
                try
                {
                    // Takes the low nibble of the same byte and matches it against Q final's
                    // unshifted keys.
                    KeyValuePair<int, String> value = myComboBoxQFinal.Match(Configuration[2][11] & 0x0F);
                    myComboBoxQFinal.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxQAdjustRounds))
            {
                try
                {
                    // Matches the whole byte; values above 5 leave the selection unchanged.
                    KeyValuePair<int, String> value = myComboBoxQAdjustRounds.Match(Configuration[2][12]);
                    myComboBoxQAdjustRounds.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxInventoryCycles))
            {
                try
                {
                    KeyValuePair<int, String> value = myComboBoxInventoryCycles.Match(Configuration[2][13]);
                    myComboBoxInventoryCycles.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }
			
			if (tableLayoutPanelConfig.Contains(myComboBoxSearchMode))
            {
                try
                {
                    // The result is 0 or 0x40, matching the two search mode keys.
                    KeyValuePair<int, String> value = myComboBoxSearchMode.Match(Configuration[0][0] & 0x40);
                    myComboBoxSearchMode.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
			}

            if (tableLayoutPanelConfig.Contains(myComboBoxSession))
            {
                try
                {
                    // For example, 0x5B & 0x0C = 0x08 selects S2.
                    KeyValuePair<int, String> value = myComboBoxSession.Match(Configuration[1][4] & 0x0C);
                    myComboBoxSession.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }
			
            if (tableLayoutPanelConfig.Contains(myComboBoxTarget))
            {
                try
                {
                    // For example, 0x5B & 0x01 = 1 selects B.
                    KeyValuePair<int, String> value = myComboBoxTarget.Match(Configuration[1][4] & 0x01);
                    myComboBoxTarget.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxEpcSize))
            {
                try
                {
                    // Matches the whole byte; 0 selects Dynamic.
                    KeyValuePair<int, String> value = myComboBoxEpcSize.Match(Configuration[0][4]);
                    myComboBoxEpcSize.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxEpcFilterSize))
            {
                try
                {
                    // Matches the whole first byte of page 3.
                    KeyValuePair<int, String> value = myComboBoxEpcFilterSize.Match(Configuration[3][0]);
                    myComboBoxEpcFilterSize.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            // Uses Controls.Contains, which checks direct children, where most guards use the
            // panel's own Contains. Either way, the test is whether this control was added to the
            // panel.
            if (tableLayoutPanelConfig.Controls.Contains(hexTextBoxEpcFilter))
            {
                // Reads bytes 1 to 8 of page 3; byte 0 is the filter size handled above.
                byte[] bEpcFilter = new byte[8];
                Array.Copy(Configuration[3], 1, bEpcFilter, 0, 8);
                hexTextBoxEpcFilter.WriteBytes(bEpcFilter);
            }

            if (tableLayoutPanelConfig.Contains(myCheckBoxUseAfi))
            {
                // Any nonzero byte checks the box; GetDataFields writes back only 1 or 0.
                if (Configuration[0][5] != 0)
                {
                    myCheckBoxUseAfi.Checked = true;
                }
                else
                {
                    myCheckBoxUseAfi.Checked = false;
                }

                try
                {
                    // The AFI combo is loaded whenever the check box is placed, whether or not the
                    // box is checked.
                    KeyValuePair<int, String> value = myComboBoxAfi.Match(Configuration[0][6]);
                    myComboBoxAfi.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxRADInfo))
            {
                try
                {
                    // Takes bits 4 and 5. For example, 0x52 & 0x30 = 0x10 selects TID.
                    KeyValuePair<int, String> value = myComboBoxRADInfo.Match(Configuration[0][0] & 0x30);
                    myComboBoxRADInfo.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            if (tableLayoutPanelConfig.Controls.Contains(hexTextBoxPassword))
            {
                byte[] password = new byte[4];
                // Copies the first four bytes of page 2.
                Array.Copy(Configuration[2], password, 4);
                hexTextBoxPassword.WriteBytes(password);
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxBank))
            {
                try
                {
                    // Matches the whole byte that follows the password.
                    KeyValuePair<Int32, String> value = myComboBoxBank.Match(Configuration[2][4]);
                    myComboBoxBank.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }

            }

            if (tableLayoutPanelConfig.Contains(myTextBoxAddress))
            {
                // Assembles the value big-endian: bytes 00 00 01 02 give ((0 << 8 | 0) << 8 | 1)
                // << 8 | 2 = 258. The first byte is cast to uint, so the whole expression is uint.
                UInt32 u32ReadInfoAddress = ((((((uint)Configuration[2][5] << 8) | Configuration[2][6]) << 8) | Configuration[2][7]) << 8) | Configuration[2][8];
                // Formatted in decimal, the form the even-digit pattern checks.
                myTextBoxAddress.Text = u32ReadInfoAddress.ToString("D");
            }

            if (tableLayoutPanelConfig.Contains(myComboBoxLength))
            {
                try
                {
                    KeyValuePair<Int32, String> value = myComboBoxLength.Match(Configuration[2][9]);
                    myComboBoxLength.SelectedItem = value;
                }
                catch (MyComboBoxKeyNotFoundException) { }
                catch (MyComboBoxValueNotFoundException) { }
            }

            // Box i shows bit i of Configuration[2][10]; a byte of 0x05 checks PC and CRC. Only
            // boxes 0 to 2 are in the panel, so the other bits are skipped.
            for (i = 0; i < 8; i++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxEpcInfo[i]))
                {
                    Byte bEpcInfoValue;
                    // Reduces the bit to 1 or 0 before it becomes the Checked state.
                    if ((Configuration[2][10] & (1 << i)) != 0)
                    {
                        bEpcInfoValue = 1;
                    }
                    else
                    {
                        bEpcInfoValue = 0;
                    }

                    myCheckBoxEpcInfo[i].Checked = (bEpcInfoValue != 0) ? true : false;
                }
            }
        }

        /// <summary>
        /// Stores the visible controls back where UpdateUserControl reads them. A field that shares
        /// a byte only changes its own bits (the masks of UpdateUserControl), and the keys are
        /// already the stored bit values.
        /// </summary>
        protected override void GetDataFields()
        {
            int i;
            // This array and places below are parallel: row i of places describes combos[i].
            // Adding, removing or reordering a combo needs the same change in places, or the loop
            // reaches the wrong bits or throws IndexOutOfRangeException.
            MyComboBox[] combos = { myComboBoxInventoryMode, myComboBoxSearchMode, myComboBoxRADInfo, myComboBoxLinkFrequency, myComboBoxBitCoding, myComboBoxEpcSize,
                                    myComboBoxQAlgorithm, myComboBoxQValue, myComboBoxSession, myComboBoxTarget,
                                    myComboBoxQInitial, myComboBoxQFinal, myComboBoxQAdjustRounds, myComboBoxInventoryCycles, myComboBoxBank, myComboBoxLength,
                                    myComboBoxEpcFilterSize };
            // Page (index into Configuration), byte and mask of each combo above.
            int[,] places = { { 0, 0, 0x0F }, { 0, 0, 0x40 }, { 0, 0, 0x30 }, { 0, 1, 0xFF }, { 0, 2, 0xFF }, { 0, 4, 0xFF },
                              { 1, 4, 0x02 }, { 1, 4, 0xF0 }, { 1, 4, 0x0C }, { 1, 4, 0x01 },
                              { 2, 11, 0xF0 }, { 2, 11, 0x0F }, { 2, 12, 0xFF }, { 2, 13, 0xFF }, { 2, 4, 0xFF }, { 2, 9, 0xFF },
                              { 3, 0, 0xFF } };

            // Combos that were not placed are skipped, leaving their bits in Configuration exactly
            // as loaded.
            for (i = 0; i < combos.Length; i++)
            {
                if (tableLayoutPanelConfig.Contains(combos[i]))
                {
                    // For example, target B (value 1) with mask 0x01 on Configuration[1][4]
                    // changes only bit 0, so Q value, session and Q algorithm in that byte are
                    // kept. Byte index 4 also appears for page 0 and page 2; the page column keeps
                    // them apart.
                    SetConfigurationBits(Configuration[places[i, 0]], places[i, 1], places[i, 2], Convert.ToInt32(combos[i].SelectedValue));
                }
            }

            // Runs only when the filter box was placed, that is, with "_with_epc_filter".
            if (tableLayoutPanelConfig.Controls.Contains(hexTextBoxEpcFilter))
            {
                byte[] bEpcFilter = hexTextBoxEpcFilter.ReadBytes();
                // Writes from byte 1 of page 3, after the size byte at index 0. The number of
                // bytes comes from ReadBytes, not from the chosen filter size.
                Array.Copy(bEpcFilter, 0, Configuration[3], 1, bEpcFilter.Length);
            }

            if (tableLayoutPanelConfig.Contains(myCheckBoxUseAfi))
            {
                // Stores the flag as 1 or 0 only, whatever nonzero value was loaded.
                Configuration[0][5] = (byte)(myCheckBoxUseAfi.Checked ? 1 : 0);
                // The AFI byte is saved even when the box is unchecked, so the chosen value is
                // kept for next time.
                Configuration[0][6] = Convert.ToByte(myComboBoxAfi.SelectedValue);
            }

            if (tableLayoutPanelConfig.Controls.Contains(hexTextBoxPassword))
            {
                byte[] password = hexTextBoxPassword.ReadBytes();
                // Copies into page 2 starting at index 0, the bytes UpdateUserControl reads as the
                // password.
                Array.Copy(password, Configuration[2], password.Length);
            }

            if (tableLayoutPanelConfig.Contains(myTextBoxAddress))
            {
                // Parses the decimal text; Convert.ToUInt32 raises OverflowException for values
                // above 4294967295.
                UInt32 u32ReadInfoAddress = Convert.ToUInt32(myTextBoxAddress.Text);
                for (i = 0; i < 4; i++)
                {
                    // Splits the value big-endian, most significant byte first: i = 0 shifts by 24
                    // and i = 3 by 0. For example, 258 is stored as 00 00 01 02.
                    Configuration[2][5 + i] = (byte)(u32ReadInfoAddress >> (24 - 8 * i));
                }
            }

            for (i = 0; i < 8; i++)
            {
                if (tableLayoutPanelConfig.Controls.Contains(myCheckBoxEpcInfo[i]))
                {
                    // The mask 1 << i limits the write to bit i, and 0xFF or 0x00 sets or clears
                    // it. Checking CRC (i = 2) sets 0x04 and leaves the other flag bits alone.
                    SetConfigurationBits(Configuration[2], 10, 1 << i, myCheckBoxEpcInfo[i].Checked ? 0xFF : 0x00);
                }
            }
        }
        #endregion
        #region Class private functions
        /// <summary>
        /// Disposes the container only if one exists; while components stays null this does
        /// nothing.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// When disposing, the base call sits in finally so it still runs if DisposeComponents
        /// throws. The finalizer path (disposing false) only calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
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
        #endregion
    }
}
