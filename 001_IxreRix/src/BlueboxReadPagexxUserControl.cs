using System;
using System.Windows.Forms;
using System.Collections.Generic;
using IxreRix.Events;


namespace IxreRix
{
    public partial class BlueboxReadPagexxUserControl: MyGeneric1UserControl
    {
        #region CONTROLS
        private MyLabel myLabelAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelID;
        private TagIDSearchUserControl ucIDSearch;
        private MyLabel myLabelPassword;
        private HexTextBox hexTextBoxPassword;
        private MyLabel myLabelPageNo;
        private MyComboBox myComboBoxPageNo;
        private MyLabel myLabelPageSize;
        private MyComboBox myComboBoxPageSize;
        private MyLabel myLabelData;
        private HexTextBox hexTextBoxData;
        private MyLabel myLabelKeyType;
        private MyComboBox myComboBoxKeyType;
        private MyLabel myLabelKey;
        private HexTextBox hexTextBoxKey;
        #endregion //CONTROLS

        #region <Attributes>
        // Attributes
        private System.ComponentModel.IContainer components = null;
        #endregion //<Attributes>

        #region <Surcharge dispose>
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only with disposing true are managed components released; the base Dispose still
            // runs in the finally block even if releasing them throws.
            if (disposing)
            {
                try
                {
                    #region Dispose managed

                    // get rid of managed resources
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    #endregion
                }
                finally
                {
                    // Call the underlying Control class's Dispose
                    // method for the managed resources.
                    base.Dispose(true);
                }
            }
            else
            {
                // Call the base class's dispose method to free
                // up unmanaged resources.
                base.Dispose(false);
            }
        }
        #endregion

        #region Methods
        // Methods
        public BlueboxReadPagexxUserControl(TreeNode node) :
        this(node, false)
        {
        }

        // With write, the write page panel (PrivotecWritePagexxUserControl): the same fields, the
        // data typed in and written to the page.
        protected BlueboxReadPagexxUserControl(TreeNode node, bool write) :
        base(node.FullPath, write ? "Write" : "Read")
        {
            // Here the flag means "construction succeeded", not "being disposed"; it only guards
            // the finally block below.
            bool constructed = false;
            try
            {
                InitializeComponent();

                _szCommand = node.Name;
                _Write = write;

                _eAntenna = BLUEBOX_Antenna.ANTENNA_1;

                #region ANTENNA

                myLabelAntenna = new MyLabel();
                myLabelAntenna.Name = "myLabelAntenna";
                myLabelAntenna.Text = "RF antenna #:";
                myComboBoxAntenna = new MyComboBox();
                myComboBoxAntenna.Name = "myComboBoxAntenna";
                myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_Antenna.ANTENNA_1, "Antenna 1"));
                myComboBoxAntenna.DataSource = (new BindingSource(myComboBoxAntenna.ItemsCollection, null));

                #endregion

                #region TAG ID

                myLabelID = new MyLabel();
                myLabelID.Name = "myLabelID";
                myLabelID.Text = "Tag's ID:";
                ucIDSearch = new TagIDSearchUserControl();
                ucIDSearch.Dock = DockStyle.Top;
                ucIDSearch.Name = "ucIDSearch";
                ucIDSearch.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
                // Each input that can become invalid is registered under its control name as
                // valid, and OnValidityChanged updates the entry later.
                ValidProperties.Add(ucIDSearch.Name, true);
                ucIDSearch.ErrorName = "Type a valid ID";
                ucIDSearch.ValidityChanged += OnValidityChanged;

                #endregion

                #region Password for HITAG 2

                myLabelPassword = new MyLabel();
                myLabelPassword.Name = "myLabelPassword";
                myLabelPassword.Text = "Tag's access password:";
                hexTextBoxPassword = new HexTextBox();
                hexTextBoxPassword.Name = "hexTextBoxPassword";
                // The password is registered for validation even when the password row is not
                // shown, which is the case for every family except HITAG 2.
                ValidProperties.Add(hexTextBoxPassword.Name, true);
                hexTextBoxPassword.ErrorName = "Type a valid password";
                hexTextBoxPassword.ValidityChanged += OnValidityChanged;

                #endregion

                #region PAGE NUMBER

                myLabelPageNo = new MyLabel();
                myLabelPageNo.Name = "myLabelPageNo";
                myLabelPageNo.Text = "Tag's memory page number:";
                myComboBoxPageNo = new MyComboBox();
                myComboBoxPageNo.Name = "myComboBoxPageNo";
                myComboBoxPageNo.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                #endregion

                #region PAGE SIZE

                myLabelPageSize = new MyLabel();
                myLabelPageSize.Name = "myLabelPageSize";
                myLabelPageSize.Text = "Tag's memory page size:";
                myComboBoxPageSize = new MyComboBox();
                myComboBoxPageSize.Name = "myComboBoxPageSize";
                myComboBoxPageSize.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxPageSize.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_SIZE.ISO15693_4_BYTES, "4 bytes"));
                myComboBoxPageSize.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_SIZE.ISO15693_8_BYTES, "8 bytes"));
                myComboBoxPageSize.DataSource = (new BindingSource(myComboBoxPageSize.ItemsCollection, null));

                #endregion

                #region DATA

                myLabelData = new MyLabel();
                myLabelData.Name = "myLabelData";
                myLabelData.Text = "Tag's memory data:";
                hexTextBoxData = new HexTextBox();
                hexTextBoxData.Name = "hexTextBoxData";
                // Read-only because the read panel only shows the data read from the tag.
                hexTextBoxData.ReadOnly = !_Write;
                if (_Write)
                {
                    ValidProperties.Add(hexTextBoxData.Name, true);
                    hexTextBoxData.ErrorName = "Type valid data";
                    hexTextBoxData.ValidityChanged += OnValidityChanged;
                }

                #endregion

                #region Key type for MIFARE

                myLabelKeyType = new MyLabel();
                myLabelKeyType.Name = "myLabelKeyType";
                myLabelKeyType.Text = "Key type:";
                myComboBoxKeyType = new MyComboBox();
                myComboBoxKeyType.Name = "myComboBoxKeyType";
                myComboBoxKeyType.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxKeyType.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_MIFARE_Key.KEY_A, "Key A"));
                myComboBoxKeyType.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_MIFARE_Key.KEY_B, "Key B"));
                myComboBoxKeyType.DataSource = (new BindingSource(myComboBoxKeyType.ItemsCollection, null));

                #endregion

                #region KEY VALUE (6 bytes) for MIFARE

                myLabelKey = new MyLabel();
                myLabelKey.Name = "myLabelKey";
                myLabelKey.Text = "Key value:";
                hexTextBoxKey = new HexTextBox();
                hexTextBoxKey.MaxBytes = 6;
                hexTextBoxKey.Name = "hexTextBoxKey";
                // Six 0xFF bytes are the default key value written into the box; MaxBytes is set
                // first so the six bytes fit.
                byte[] key = new byte[6];
                key[0] = 0xFF; key[1] = 0xFF; key[2] = 0xFF;
                key[3] = 0xFF; key[4] = 0xFF; key[5] = 0xFF;
                hexTextBoxKey.WriteBytes(key);
                ValidProperties.Add(hexTextBoxKey.Name, true);
                hexTextBoxKey.ErrorName = "Type a valid key";
                hexTextBoxKey.ValidityChanged += OnValidityChanged;
                #endregion



                // The family checks are independent ifs, not else-ifs, and each one appends to the
                // page list; a command name matching two families would get both ranges appended
                // and the later branch's MaxBytes values.
                if (_szCommand.Contains("_HITAG_1"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 4;

                    /* Pages 16 to 63, 32 bits each */
                    for (int i = 0x10; i <= 0x3F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    // The list was already bound in the page-number region before items were
                    // added, so it is bound again here to make the combo box show the new items.
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_HITAG_2"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 4;
                    hexTextBoxPassword.MaxBytes = 4;

                    /* default password "MIKR" */
                    byte[] ba = new byte[] { 0x4D, 0x49, 0x4B, 0x52 };
                    // Written after MaxBytes is set to 4 so all four bytes are accepted.
                    hexTextBoxPassword.WriteBytes(ba);

                    /* Eight 32-bits pages */
                    for (int i = 0x0; i <= 0x7; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }

                if (_szCommand.Contains("_HITAG_S"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 4;

                    /* Sixty-four 32-bits pages */
                    for (int i = 0x0; i <= 0x3F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_ISO15693"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;

                    // Privotec.Id may not have been set yet when no search has run; the ID box is
                    // then simply left empty.
                    try
                    {
                        // The ISO15693 ID box takes 8 bytes, so the ID from the last search is
                        // prefilled here.
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException)
                    {
                    }

                    /* Default for ST chips: 256 blocks of 32 bits */
                    for (int i = 0x0; i <= 0xFF; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_MIFARE_1k"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 4;
                    myLabelPageNo.Text = "Block number:";

                    // Blocks 0 to 63, so 64 entries for the 1k layout; the data box holds one
                    // 16-byte block.
                    for (ushort i = 0x0; i <= 0x3F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 16;
                }
                // A command name containing "_MIFARE_7BUID_1k" does not contain "_MIFARE_1k", so
                // each MIFARE branch matches only its own family; any new family name must keep
                // this property or two branches will both append page numbers to the same list.
                if (_szCommand.Contains("_MIFARE_7BUID_1k"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    for (ushort i = 0x0; i <= 0x3F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 16;
                }
                if (_szCommand.Contains("_MIFARE_4k"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 4;
                    myLabelPageNo.Text = "Block number:";

                    // Blocks 0 to 255, so 256 entries for the 4k layout.
                    for (ushort i = 0x0; i <= 0xFF; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 16;
                }
                if (_szCommand.Contains("_MIFARE_7BUID_4k"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    for (ushort i = 0x0; i <= 0xFF; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 16;
                }
                if (_szCommand.Contains("_MIFARE_Ultralight"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    // Pages 0 to 15, 16 entries of 4 bytes each.
                    for (ushort i = 0x0; i <= 0x0F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_NTAG213"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    // Pages 0 to 0x2C, which is 45 entries of 4 bytes each.
                    for (ushort i = 0x0; i <= 0x2C; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_NTAG215"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    // Pages 0 to 0x86, which is 135 entries of 4 bytes each.
                    for (ushort i = 0x0; i <= 0x86; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_NTAG216"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 7;
                    myLabelPageNo.Text = "Block number:";

                    // Pages 0 to 0xE6, which is 231 entries of 4 bytes each.
                    for (ushort i = 0x0; i <= 0xE6; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 4;
                }
                if (_szCommand.Contains("_SR176"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    myLabelPageNo.Text = "Block number:";

                    // Blocks 0 to 15 with 2-byte data, so the data box is capped at 2 bytes.
                    for (ushort i = 0x0; i <= 0x0F; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 2;
                }
                // Names of the write panel only: the AFI of an ISO15693 tag (one byte, no page)
                // and the bytes of an ISO18K62 tag.
                if (_szCommand.Contains("_AFI_"))
                {
                    myLabelData.Text = "Tag's AFI:";
                    hexTextBoxData.MaxBytes = 1;
                }
                if (_szCommand.Contains("ISO18K62"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    myLabelPageNo.Text = "Byte address:";

                    for (int i = 0x0; i <= 0xFF; ++i) myComboBoxPageNo.ItemsCollection.Add(new KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = (new BindingSource(myComboBoxPageNo.ItemsCollection, null));

                    hexTextBoxData.MaxBytes = 1;
                }


                int firstAvailableRow = 0;
                // Command names ending in "_d" offer a second antenna, added to the list bound
                // with Antenna 1 only.
                if (_szCommand.EndsWith("_d"))
                {
                    myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>((int)BLUEBOX_Antenna.ANTENNA_2, "Antenna 2"));
                    myComboBoxAntenna.DataSource = (new BindingSource(myComboBoxAntenna.ItemsCollection, null));
                }
                // For "_n" commands the antenna is fixed to NFC and the antenna row is never
                // added, so the tag ID takes row 0.
                if (_szCommand.EndsWith("_n"))
                {
                    _eAntenna = BLUEBOX_Antenna.NFC;
                }
                else
                {
                    #region Add controls to table

                    AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
                    AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);


                    // The antenna row takes row 0, so the rows that follow start at 1.
                    firstAvailableRow = 1;
                    #endregion
                }

                AddControlToTableLayoutPanel(myLabelID, 0, firstAvailableRow, 3);
                // Every row pairs a label in column 0 with its input in column 4;
                // firstAvailableRow is only advanced after the input is placed, so both share the
                // same row.
                AddControlToTableLayoutPanel(ucIDSearch, 4, firstAvailableRow++, 3);

                #region Add controls to table

                // Only HITAG 2 gets the password row, and the later rows shift down by one.
                if (_szCommand.Contains("_HITAG_2"))
                {
                    AddControlToTableLayoutPanel(myLabelPassword, 0, firstAvailableRow, 3);
                    AddControlToTableLayoutPanel(hexTextBoxPassword, 4, firstAvailableRow++, 3);
                }

                if (!_szCommand.Contains("_AFI_"))
                {
                    AddControlToTableLayoutPanel(myLabelPageNo, 0, firstAvailableRow, 3);
                    AddControlToTableLayoutPanel(myComboBoxPageNo, 4, firstAvailableRow++, 3);
                }

                // Page size choices are only shown for ISO15693; both size values in the list come
                // from the ISO15693 set.
                if (_szCommand.Contains("_ISO15693") && !_szCommand.Contains("_AFI_"))
                {
                    AddControlToTableLayoutPanel(myLabelPageSize, 0, firstAvailableRow, 3);
                    AddControlToTableLayoutPanel(myComboBoxPageSize, 4, firstAvailableRow++, 3);
                }

                // Key type and key value rows appear only for the four MIFARE Classic layouts, not
                // for Ultralight or NTAG.
                if (_szCommand.Contains("_MIFARE_1k") ||
                _szCommand.Contains("_MIFARE_7BUID_1k") ||
                _szCommand.Contains("_MIFARE_4k") ||
                _szCommand.Contains("_MIFARE_7BUID_4k"))
                {
                    AddControlToTableLayoutPanel(myLabelKeyType, 0, firstAvailableRow, 3);
                    AddControlToTableLayoutPanel(myComboBoxKeyType, 4, firstAvailableRow++, 3);

                    AddControlToTableLayoutPanel(myLabelKey, 0, firstAvailableRow, 3);
                    AddControlToTableLayoutPanel(hexTextBoxKey, 4, firstAvailableRow++, 3);
                }
                // The data row is always added last, below whichever optional rows were added.
                AddControlToTableLayoutPanel(myLabelData, 0, firstAvailableRow, 3);
                AddControlToTableLayoutPanel(hexTextBoxData, 4, firstAvailableRow++, 3);
                #endregion


                constructed = true;
            }
            finally
            {
                // If any step above throws, constructed is still false, so the half-built control is
                // disposed before the exception leaves the constructor; setting it true at the end
                // keeps a finished control alive.
                if (!constructed) base.Dispose(true);
            }
        }



        /// <summary>
        /// The search runs on a new thread so the UI stays responsive; controls are disabled first
        /// so no input changes while it runs.
        /// </summary>
        private void buttonSearch_Click(object sender, System.EventArgs e)
        {

            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread t1 = new System.Threading.Thread(ThreadSearch);
            // The search thread gets a fixed en-GB culture, so number and text formatting on it
            // does not follow the user's regional settings.
            t1.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            t1.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            t1.Start();
        }



        private void ThreadSearch()
        {
            SearchTagID(_szCommand, myComboBoxAntenna, new EventHandler(this.UIDsForm_UIDAvailable));
        }

        protected override void GetDataFields()
        {
            _eAntenna = (BLUEBOX_Antenna)GetSelectedKey(myComboBoxAntenna, (int)_eAntenna);
            _TagCode = ucIDSearch.hexTextBoxID.ReadBytes();
            _TagPassword = hexTextBoxPassword.ReadBytes();
            _PageNo = GetSelectedKey(myComboBoxPageNo, 0);
            _PageSize = GetSelectedKey(myComboBoxPageSize, hexTextBoxData.MaxBytes);
            _KeyType = (BLUEBOX_MIFARE_Key)GetSelectedKey(myComboBoxKeyType, (int)BLUEBOX_MIFARE_Key.KEY_A);
            _Key = hexTextBoxKey.ReadBytes();
            // The page to read into, or the data to write completed with zeros to the page size
            _TagData = _Write ? hexTextBoxData.ReadBytes() : null;
            Array.Resize(ref _TagData, _PageSize);
        }

        protected override void CallFunction1()
        {
            string szMethodName;
            ErrorCode = TagPage(_Write, _szCommand, _eAntenna, _TagCode, _TagPassword, _KeyType, _Key, _PageNo, _PageSize, _TagData, out szMethodName);
            MethodName = szMethodName;
        }

        protected override void UpdateUserControl()
        {
            hexTextBoxData.WriteBytes(_TagData);
        }

        /// <summary>
        /// Reads (or writes) one page or block of the command's tag family, size bytes in data:
        /// the call of the read and write page panels, and of the dump for each page.
        /// </summary>
        internal static unsafe BLUEBOX_ErrorCodes TagPage(bool write, string command, BLUEBOX_Antenna antenna, byte[] id, byte[] password,
            BLUEBOX_MIFARE_Key keyType, byte[] key, int page, int size, byte[] data, out string methodName)
        {
            BLUEBOX_ErrorCodes eErrorCode = BLUEBOX_ErrorCodes.NotCalledYet;
            string szRW = write ? "Write" : "Read";
            int* h = Privotec.Handle;
            methodName = String.Empty;
            fixed (byte* pId = id, pPassword = password, pKey = key, pData = data)
            {
                if (command.Contains("_HITAG_1")) { methodName = szRW + "Page_HITAG1"; eErrorCode = write ? Module1.BLUEBOX_WritePage_HITAG1(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadPage_HITAG1(h, antenna, pId, page, pData); }
                if (command.Contains("_HITAG_2")) { methodName = szRW + "Page_HITAG2"; eErrorCode = write ? Module1.BLUEBOX_WritePage_HITAG2(h, antenna, pId, pPassword, page, pData) : Module1.BLUEBOX_ReadPage_HITAG2(h, antenna, pId, pPassword, page, pData); }
                if (command.Contains("_HITAG_S")) { methodName = szRW + "Page_HITAGS"; eErrorCode = write ? Module1.BLUEBOX_WritePage_HITAGS(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadPage_HITAGS(h, antenna, pId, page, pData); }
                if (command.Contains("TITAN")) { methodName = write ? "SelectiveWrite_TITAN" : "SelectiveRead_TITAN"; eErrorCode = write ? Module1.BLUEBOX_SelectiveWrite_TITAN(h, antenna, page, 1, pData) : Module1.BLUEBOX_SelectiveRead_TITAN(h, antenna, page, 1, pData); }
                if (command.Contains("_ISO15693") && !command.Contains("_AFI_")) { methodName = szRW + "Page_ISO15693"; eErrorCode = write ? Module1.BLUEBOX_WritePage_ISO15693(h, antenna, pId, page, size, pData) : Module1.BLUEBOX_ReadPage_ISO15693(h, antenna, pId, page, size, pData); }
                if (command.Contains("_AFI_")) { methodName = "Write_AFI_ISO15693"; eErrorCode = Module1.BLUEBOX_Write_AFI_ISO15693(h, antenna, pId, data[0]); }
                if (command.Contains("_MIFARE_1k")) { methodName = szRW + "Block_MIFARE_1k"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_MIFARE_1k(h, antenna, pId, keyType, pKey, page, pData) : Module1.BLUEBOX_ReadBlock_MIFARE_1k(h, antenna, pId, keyType, pKey, page, pData); }
                // The library's 2k 7-byte-UID calls serve the 1k 7-byte-UID tags.
                if (command.Contains("_MIFARE_7BUID_1k")) { methodName = szRW + "Block_MIFARE_2k_7BUID"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_MIFARE_2k_7BUID(h, antenna, pId, keyType, pKey, page, pData) : Module1.BLUEBOX_ReadBlock_MIFARE_2k_7BUID(h, antenna, pId, keyType, pKey, page, pData); }
                if (command.Contains("_MIFARE_4k")) { methodName = szRW + "Block_MIFARE_4k"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_MIFARE_4k(h, antenna, pId, keyType, pKey, page, pData) : Module1.BLUEBOX_ReadBlock_MIFARE_4k(h, antenna, pId, keyType, pKey, page, pData); }
                if (command.Contains("_MIFARE_7BUID_4k")) { methodName = szRW + "Block_MIFARE_4k_7BUID"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_MIFARE_4k_7BUID(h, antenna, pId, keyType, pKey, page, pData) : Module1.BLUEBOX_ReadBlock_MIFARE_4k_7BUID(h, antenna, pId, keyType, pKey, page, pData); }
                if (command.Contains("_MIFARE_Ultralight")) { methodName = szRW + "Block_MIFARE_Ultralight"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_MIFARE_Ultralight(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadBlock_MIFARE_Ultralight(h, antenna, pId, page, pData); }
                if (command.Contains("_NTAG213")) { methodName = szRW + "Block_NTAG213"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_NTAG213(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadBlock_NTAG213(h, antenna, pId, page, pData); }
                if (command.Contains("_NTAG215")) { methodName = szRW + "Block_NTAG215"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_NTAG215(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadBlock_NTAG215(h, antenna, pId, page, pData); }
                if (command.Contains("_NTAG216")) { methodName = szRW + "Block_NTAG216"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_NTAG216(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadBlock_NTAG216(h, antenna, pId, page, pData); }
                if (command.Contains("_SR176")) { methodName = szRW + "Block_SR176"; eErrorCode = write ? Module1.BLUEBOX_WriteBlock_SR176(h, antenna, pId, page, pData) : Module1.BLUEBOX_ReadBlock_SR176(h, antenna, pId, page, pData); }
                if (command.Contains("ISO18K62")) { methodName = szRW + "_ISO18K6B"; eErrorCode = write ? Module1.BLUEBOX_Write_ISO18K6B(h, pId, page, size, pData) : Module1.BLUEBOX_Read_ISO18K6B(h, pId, page, size, pData); }
            }
            return eErrorCode;
        }

        // This method receives events.
        private void UIDsForm_UIDAvailable(object sender, System.EventArgs e)
        {
            // Copies the ID found by the search into the tag ID box.
            Module1.WriteHexTextBoxBytesThreadSafe(ucIDSearch.hexTextBoxID, Privotec.Id);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BlueboxReadPagexxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BlueboxReadPagexxUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);

        }
        #endregion
        #region <Attributes read-only>
        // Attribute members
        private string _szCommand;
        private bool _Write;
        private BLUEBOX_Antenna _eAntenna;
        private byte[] _TagCode;
        private byte[] _TagPassword;

        private int _PageNo;
        private int _PageSize;
        private BLUEBOX_MIFARE_Key _KeyType;
        private byte[] _Key;
        private byte[] _TagData;

        #endregion <Attributes read-only>
    }
}
