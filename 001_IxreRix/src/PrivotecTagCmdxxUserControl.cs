/*
 * Builds a form panel for one reader command on one tag family and sends that command through the
 * Module1 BLUEBOX_ functions. The tree node's Name chooses everything: the constructor tests its
 * substrings (family markers such as _TITAN, _ISO15693, _ICODE_SLI_S, ISO18K63, MONZA_4QT and
 * MAGNUS_S, command names such as set_password, and the _d or _n endings) to size the hex boxes,
 * fill the combos and place only the matching label and field rows on tableLayoutPanelGeneric1.
 * Which controls sit on that grid is the state every later step checks. GetDataFields copies the
 * values of the placed controls into private members. CallFunction1 pins those arrays, calls the
 * matching native function and stores results in the same members, and UpdateUserControl writes
 * those results into the output controls. The ID search button runs the field read and then a tag
 * search on its own thread, and the search's callback fills the ID box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
    public partial class PrivotecTagCmdxxUserControl : MyGeneric1UserControl
    {
        /// <summary>
        /// Fields that take input or show output come as a label and a control. Every pair is
        /// created in the constructor, but a pair is placed on the grid only when the node name
        /// asks for it.
        /// </summary>
        private MyLabel myLabelAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelOldPassword;
        private HexTextBox hexTextBoxOldPassword;
        private MyLabel myLabelNewPassword;
        private HexTextBox hexTextBoxNewPassword;
        private MyLabel myLabelID;
        /// <summary>
        /// Composite ID field that holds its own hexTextBoxID and buttonSearch. This is the ID
        /// control the constructor places on the grid, and GetDataFields reads _TagCode from its
        /// inner box.
        /// </summary>
        private TagIDSearchUserControl ucIDSearch;
        private HexTextBox hexTextBoxID;
        private MyLabel myLabelEPC;
        private HexTextBox hexTextBoxEPC;
        private MyLabel myLabelPageNo;
        private MyComboBox myComboBoxPageNo;
        private MyLabel myLabelPageCount;
        private MyComboBox myComboBoxPageCount;
        private MyLabel myLabelRandomNo;
        private HexTextBox hexTextBoxRandomNo;
        private MyLabel myLabelPassword;
        private HexTextBox hexTextBoxPassword;
        private MyLabel myLabelPasswordIdentifier;
        private MyComboBox myComboBoxPasswordIdentifier;
        private MyLabel myLabelProtectionStatus;
        private MyComboBox myComboBoxProtectionStatus;
        private MyLabel myLabelProtectionStatusLockBit;
        private MyLabel myLabelProtectionStatusReadPassword;
        private MyLabel myLabelProtectionStatusWritePassword;
        private MyLabel myLabelProtectionStatusPageProtection;
        /// <summary>
        /// Output labels that UpdateUserControl rewrites from _BlockProtectionStatus. Their
        /// constructor text is what shows before the first status read, and it matches the strings
        /// UpdateUserControl uses when a flag is clear.
        /// </summary>
        private MyLabel myLabelProtectionStatusLockBitValue;
        private MyLabel myLabelProtectionStatusReadPasswordValue;
        private MyLabel myLabelProtectionStatusWritePasswordValue;
        private MyLabel myLabelProtectionStatusPageProtectionValue;
        private MyLabel myLabelQTReadWrite;
        private MyComboBox myComboBoxQTReadWrite;
        private MyLabel myLabelQTPersistence;
        private MyComboBox myComboBoxQTPersistence;
        private MyLabel myLabelQTShortRange;
        private MyComboBox myComboBoxQTShortRange;
        private MyLabel myLabelQTMemoryMap;
        private MyComboBox myComboBoxQTMemoryMap;
        private MyLabel myLabelMagnusSxRSSIMatch;
        private MyComboBox myComboBoxMagnusSxRSSIMatch;
        private MyLabel myLabelMagnusSxRSSIThreeshold;
        private MyComboBox myComboBoxMagnusSxRSSIThreeshold;
        private MyLabel myLabelMagnusSxRSSI;
        /// <summary>
        /// Read-only output that UpdateUserControl fills with _MagnusSxRSSI as a decimal string.
        /// </summary>
        private MyTextBox myTextBoxMagnusSxRSSI;
        /// <summary>
        /// These five fields are declared as System.Windows.Forms.Label, yet the constructor
        /// assigns MyLabel instances to them. That assignment compiles only because MyLabel
        /// converts to Label, so the grid treats them like the other labels.
        /// </summary>
        private System.Windows.Forms.Label myLabelLockKillPassword;
        private MyComboBox myComboBoxLockKillPassword;
        private System.Windows.Forms.Label myLabelLockAccessPassword;
        private MyComboBox myComboBoxLockAccessPassword;
        private System.Windows.Forms.Label myLabelLockEPCMemory;
        private MyComboBox myComboBoxLockEPCMemory;
        private System.Windows.Forms.Label myLabelLockTIDMemory;
        private MyComboBox myComboBoxLockTIDMemory;
        private System.Windows.Forms.Label myLabelLockUserMemory;
        private MyComboBox myComboBoxLockUserMemory;
        private MyLabel myLabelSystemInfo;
        /// <summary>
        /// Read-only output for get_system_info. Its MaxBytes of 14 equals the buffer size that
        /// CallFunction1 allocates for _SystemInfo before the native call.
        /// </summary>
        private HexTextBox hexTextBoxSystemInfo;
        /// <summary>
        /// InitializeComponent creates no container here, so this field stays null unless something
        /// assigns it. Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Name of the tree node this panel was built for. Every layout decision in the constructor
        /// is a Contains or EndsWith test on this string, and so is the family and command choice
        /// in CallFunction1. Changing a node's name therefore changes which rows appear and which
        /// native function runs.
        /// </summary>
        private string _szCommand;
        /// <summary>
        /// Antenna passed to the native calls that take one. It starts as ANTENNA1 and becomes
        /// PRIVOTEC_NO_ANTENNA for names ending in _n. GetDataFields overwrites it from the antenna
        /// combo only when that combo is on the grid, which is never the case for _n names, so the
        /// no-antenna value survives.
        /// </summary>
        private PRIVOTEC_Antenna _eAntenna;
        /// <summary>
        /// Old and new passwords for the TITAN write_password command. These members are only read
        /// from the grid when that command placed both boxes.
        /// </summary>
        private byte[] _OldPassword;
        private byte[] _NewPassword;
        /// <summary>
        /// Tag ID bytes read from the ID search box. The field stays null for commands that never
        /// place the box, such as the TITAN ones. In CallFunction1 a null array pinned by fixed
        /// gives a null pointer.
        /// </summary>
        private byte[] _TagCode;
        /// <summary>
        /// Key of the selected page, which is also the page number. The selectable range depends on
        /// the command: 0 to 255 for ISO15693, 0 to 9 for the SLI-S page protection commands, and 0
        /// to 39 for get_block_protection_status.
        /// </summary>
        private int _PageNo;
        /// <summary>
        /// Number of pages for lock_multi_page. The keys run from 1 to 256, so the smallest request
        /// is one page.
        /// </summary>
        private int _PageCount;
        private byte[] _Password;
        /// <summary>
        /// Plays two roles. For set_password it holds the two bytes the user typed and goes to the
        /// native call as input. For get_random_number, CallFunction1 replaces it with a fresh
        /// 2-byte buffer that the native call fills and UpdateUserControl shows.
        /// </summary>
        private byte[] _RandomNo;
        /// <summary>
        /// Password identifier and protection status are stored as the enum values whose integer
        /// forms are the combo keys. GetDataFields casts the SelectedValue back to the enum.
        /// </summary>
        private PRIVOTEC_ICODE_SLI_S_PasswordIdentifier _PasswordIdentifier;
        private PRIVOTEC_ICODE_SLI_S_ProtectionStatus _ProtectionStatus;
        /// <summary>
        /// EPC bytes for program_epc. CallFunction1 passes this array's Length as the size argument
        /// of BLUEBOX_ProgramEPC_ISO18K6C, so the length comes from what the user typed.
        /// </summary>
        private byte[] _EPC;
        /// <summary>
        /// Permission choices for the ISO 18000-6C lock command. They are filled together in
        /// GetDataFields because the five combos are always placed together.
        /// </summary>
        private PRIVOTEC_ISO18K6C_PasswordPermission _LockKillPassword;
        private PRIVOTEC_ISO18K6C_PasswordPermission _LockAccessPassword;
        private PRIVOTEC_ISO18K6C_MemoryPermission _LockEPCMemory;
        private PRIVOTEC_ISO18K6C_MemoryPermission _LockTIDMemory;
        private PRIVOTEC_ISO18K6C_MemoryPermission _LockUserMemory;
        /// <summary>
        /// Keys of the QT combos, which are PRIVOTEC_MonzaX2_QT_subcommandBitMap values.
        /// CallFunction1 ORs short range and memory map into the control word. After a QT read, it
        /// replaces those two members with the bits read back, and UpdateUserControl then shows
        /// them.
        /// </summary>
        private int _QTReadWrite;
        private int _QTPersistence;
        private int _QTShortRange;
        private int _QTMemoryMap;
        /// <summary>
        /// Match mode and threshold for the on-chip RSSI read. Both are narrowed to byte when
        /// passed, and the threshold keys run from 0 to 31.
        /// </summary>
        private int _MagnusSxRSSIMatch;
        private int _MagnusSxRSSIThreeshold;
        /// <summary>
        /// RSSI byte returned by the Magnus S read, copied from a local after the native call.
        /// </summary>
        private byte _MagnusSxRSSI;
        /// <summary>
        /// System information buffer for get_system_info. CallFunction1 allocates a new 14-byte
        /// array on each call before pinning it, so the native function writes into fresh memory.
        /// </summary>
        private byte[] _SystemInfo;
        /// <summary>
        /// Protection flags for one block, returned by GetMultipleBlockProtectionStatus.
        /// UpdateUserControl tests each flag on its own with a bitwise AND.
        /// </summary>
        private BLUEBOX_ICODE_SLI_S_BlockProtectionStatus _BlockProtectionStatus;

        /// <summary>
        /// Builds the panel for one command node. The base receives node.FullPath and the button
        /// text "Send", and node.Name becomes _szCommand. The constructor creates all controls,
        /// then applies family-specific sizes and defaults, then adds rows to the grid in order
        /// from row 0. Any control never added is ignored by GetDataFields and UpdateUserControl,
        /// because both ask the grid whether it contains the control.
        /// </summary>
        public PrivotecTagCmdxxUserControl(TreeNode node)
            : base(node.FullPath, "Send")
        {
            // If any step throws, the catch block disposes the base control and rethrows. The
            // caller then never receives a partly built instance.
            try
            {
                // Runs before any control is created so that the font, scaling and size are set on
                // the control first.
                InitializeComponent();
                this._szCommand = node.Name;

                // Default used when the name does not end in _n. GetDataFields later replaces it
                // with the combo choice when the antenna row is shown.
                this._eAntenna = PRIVOTEC_Antenna.PRIVOTEC_ANTENNA1;

                myLabelAntenna = new MyLabel();
                myLabelAntenna.Name = "myLabelAntenna";
                myLabelAntenna.Text = "RF antenna #:";

                myComboBoxAntenna = new MyComboBox();
                myComboBoxAntenna.Name = "myComboBoxAntenna";
                // Only Antenna 1 is listed at this point. Antenna 2 is appended further down for
                // names ending in _d, and the code then assigns a new BindingSource over the
                // enlarged list.
                myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_Antenna.PRIVOTEC_ANTENNA1, "Antenna 1");
                    myComboBoxAntenna.ItemsCollection.Add(kvp);
                }
                // The combo shows its list through a BindingSource. Wherever items are appended
                // after this point, the code assigns a new BindingSource over the same list to
                // rebind it.
                myComboBoxAntenna.DataSource = new System.Windows.Forms.BindingSource(myComboBoxAntenna.ItemsCollection, null);

                myLabelOldPassword = new MyLabel();
                myLabelOldPassword.Name = "myLabelOldPassword";
                myLabelOldPassword.Text = "Old password:";

                hexTextBoxOldPassword = new HexTextBox();
                hexTextBoxOldPassword.Name = "hexTextBoxOldPassword";
                hexTextBoxOldPassword.ErrorName = "Type a valid password";
                // The box is registered in ValidProperties under its Name with true as the
                // starting entry, and its ValidityChanged events go to the base OnValidityChanged.
                // The same two steps recur for each checked input below. Boxes without this
                // registration only have the event wired, or have nothing.
                ValidProperties.Add(hexTextBoxOldPassword.Name, true);
                hexTextBoxOldPassword.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelNewPassword = new MyLabel();
                myLabelNewPassword.Name = "myLabelNewPassword";
                myLabelNewPassword.Text = "New password:";

                hexTextBoxNewPassword = new HexTextBox();
                hexTextBoxNewPassword.Name = "hexTextBoxNewPassword";
                hexTextBoxNewPassword.ErrorName = "Type a valid password";
                ValidProperties.Add(hexTextBoxNewPassword.Name, true);
                hexTextBoxNewPassword.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelID = new MyLabel();
                myLabelID.Name = "myLabelID";
                myLabelID.Text = "Tag's ID:";

                ucIDSearch = new TagIDSearchUserControl();
                // Docked to the top of its grid cell, so the composite spans the cell's width.
                ucIDSearch.Dock = DockStyle.Top;
                ucIDSearch.Name = "ucIDSearch";
                // The inner Search button runs a tag ID search through buttonSearch_Click. This
                // works on its own, apart from the base Send action.
                ucIDSearch.buttonSearch.Click += new EventHandler(buttonSearch_Click);
                ucIDSearch.ErrorName = "Type a valid ID";
                // The composite, not its inner box, is registered for validity under the name
                // ucIDSearch.
                ValidProperties.Add(ucIDSearch.Name, true);
                ucIDSearch.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                hexTextBoxID = new HexTextBox();
                hexTextBoxID.Name = "hexTextBoxID";
                hexTextBoxID.ErrorName = "Type a valid ID";
                hexTextBoxID.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelPageNo = new MyLabel();
                myLabelPageNo.Name = "myLabelPageNo";
                myLabelPageNo.Text = "Page number:";

                myComboBoxPageNo = new MyComboBox();
                myComboBoxPageNo.Name = "myComboBoxPageNo";
                // Starts empty. It is filled only for ISO15693 commands and for three SLI-S
                // commands, and those are the only commands that place this combo on the grid.
                myComboBoxPageNo.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                myLabelPageCount = new MyLabel();
                myLabelPageCount.Name = "myLabelPageCount";
                myLabelPageCount.Text = "Number of pages:";

                myComboBoxPageCount = new MyComboBox();
                myComboBoxPageCount.Name = "myComboBoxPageCount";
                // Also starts empty and gets its items only in the ISO15693 branch, the one family
                // that places it (for lock_multi_page).
                myComboBoxPageCount.ItemsCollection = new List<KeyValuePair<int, string>>();
                myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);

                myLabelSystemInfo = new MyLabel();
                myLabelSystemInfo.Name = "myLabelSystemInfo";
                myLabelSystemInfo.Text = "System info:";

                hexTextBoxSystemInfo = new HexTextBox();
                hexTextBoxSystemInfo.Name = "hexTextBoxSystemInfo";
                // Output only. Its 14-byte limit matches the buffer CallFunction1 allocates for
                // the system information.
                hexTextBoxSystemInfo.ReadOnly = true;
                hexTextBoxSystemInfo.MaxBytes = 14;

                myLabelRandomNo = new MyLabel();
                myLabelRandomNo.Name = "myLabelRandomNo";
                myLabelRandomNo.Text = "Random number:";

                hexTextBoxRandomNo = new HexTextBox();
                hexTextBoxRandomNo.Name = "hexTextBoxRandomNo";
                // Not registered for validity here. Only set_password, where the box is an input,
                // registers it and wires its event.
                hexTextBoxRandomNo.ErrorName = "Type a valid random number";

                myLabelPassword = new MyLabel();
                myLabelPassword.Name = "myLabelPassword";
                myLabelPassword.Text = "Password:";

                hexTextBoxPassword = new HexTextBox();
                hexTextBoxPassword.Name = "hexTextBoxPassword";
                hexTextBoxPassword.ErrorName = "Type a valid password";
                ValidProperties.Add(hexTextBoxPassword.Name, true);
                hexTextBoxPassword.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelPasswordIdentifier = new MyLabel();
                myLabelPasswordIdentifier.Name = "myLabelPasswordIdentifier";
                myLabelPasswordIdentifier.Text = "Password identifier:";

                myComboBoxPasswordIdentifier = new MyComboBox();
                myComboBoxPasswordIdentifier.Name = "myComboBoxPasswordIdentifier";
                // Each key is the integer value of a PRIVOTEC_ICODE_SLI_S_PasswordIdentifier, and
                // the text is the name the user sees. Read is first in the list, so it is the
                // starting selection.
                myComboBoxPasswordIdentifier.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_PasswordIdentifier.PRIVOTEC_ICODE_SLI_S_PASSWORD_READ, "Read");
                    myComboBoxPasswordIdentifier.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_PasswordIdentifier.PRIVOTEC_ICODE_SLI_S_PASSWORD_WRITE, "Write");
                    myComboBoxPasswordIdentifier.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_PasswordIdentifier.PRIVOTEC_ICODE_SLI_S_PASSWORD_PRIVACY, "Privacy");
                    myComboBoxPasswordIdentifier.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_PasswordIdentifier.PRIVOTEC_ICODE_SLI_S_PASSWORD_DESTROY, "Destroy SLI-S");
                    myComboBoxPasswordIdentifier.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_PasswordIdentifier.PRIVOTEC_ICODE_SLI_S_PASSWORD_EAS, "EAS");
                    myComboBoxPasswordIdentifier.ItemsCollection.Add(kvp);
                }
                myComboBoxPasswordIdentifier.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPasswordIdentifier.ItemsCollection, null);

                myLabelProtectionStatus = new MyLabel();
                myLabelProtectionStatus.Name = "myLabelProtectionStatus";
                myLabelProtectionStatus.Text = "Protection status:";

                myComboBoxProtectionStatus = new MyComboBox();
                myComboBoxProtectionStatus.Name = "myComboBoxProtectionStatus";
                // Each key is a PRIVOTEC_ICODE_SLI_S_ProtectionStatus value, and the text is the
                // hex label the combo displays for it. GetDataFields casts the selected key back
                // to that enum.
                myComboBoxProtectionStatus.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_ProtectionStatus.PRIVOTEC_ICODE_SLI_S_STATUS_READPASSWORD_WRITEPASSWORD_LOCKBIT, "00h");
                    myComboBoxProtectionStatus.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_ProtectionStatus.PRIVOTEC_ICODE_SLI_S_STATUS_READPASSWORD_WRITEPASSWORD_NOLOCKBIT, "01h");
                    myComboBoxProtectionStatus.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_ProtectionStatus.PRIVOTEC_ICODE_SLI_S_STATUS_NOREADPASSWORD_WRITEPASSWORD_LOCKBIT, "10h");
                    myComboBoxProtectionStatus.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ICODE_SLI_S_ProtectionStatus.PRIVOTEC_ICODE_SLI_S_STATUS_NOREADPASSWORD_WRITEPASSWORD_NOLOCKBIT, "11h");
                    myComboBoxProtectionStatus.ItemsCollection.Add(kvp);
                }
                myComboBoxProtectionStatus.DataSource = new System.Windows.Forms.BindingSource(myComboBoxProtectionStatus.ItemsCollection, null);

                // Static captions for the four block status rows that only
                // get_block_protection_status places.
                myLabelProtectionStatusLockBit = new MyLabel();
                myLabelProtectionStatusLockBit.Name = "myLabelProtectionStatusLockBit";
                myLabelProtectionStatusLockBit.Text = "Lock bit (write access condition):";

                myLabelProtectionStatusReadPassword = new MyLabel();
                myLabelProtectionStatusReadPassword.Name = "myLabelProtectionStatusReadPassword";
                myLabelProtectionStatusReadPassword.Text = "Read password protected:";

                myLabelProtectionStatusWritePassword = new MyLabel();
                myLabelProtectionStatusWritePassword.Name = "myLabelProtectionStatusWritePassword";
                myLabelProtectionStatusWritePassword.Text = "Write password protected:";

                myLabelProtectionStatusPageProtection = new MyLabel();
                myLabelProtectionStatusPageProtection.Name = "myLabelProtectionStatusPageProtection";
                myLabelProtectionStatusPageProtection.Text = "Page protection lock:";

                // Starting values for the block status rows. UpdateUserControl replaces them with
                // "Locked"/"Not locked" or "Enabled"/"Disabled" after each status read.
                myLabelProtectionStatusLockBitValue = new MyLabel();
                myLabelProtectionStatusLockBitValue.Name = "myLabelProtectionStatusLockBitValue";
                myLabelProtectionStatusLockBitValue.Text = "Not locked";

                myLabelProtectionStatusReadPasswordValue = new MyLabel();
                myLabelProtectionStatusReadPasswordValue.Name = "myLabelProtectionStatusReadPasswordValue";
                myLabelProtectionStatusReadPasswordValue.Text = "Disabled";

                myLabelProtectionStatusWritePasswordValue = new MyLabel();
                myLabelProtectionStatusWritePasswordValue.Name = "myLabelProtectionStatusWritePasswordValue";
                myLabelProtectionStatusWritePasswordValue.Text = "Disabled";

                myLabelProtectionStatusPageProtectionValue = new MyLabel();
                myLabelProtectionStatusPageProtectionValue.Name = "myLabelProtectionStatusPageProtectionValue";
                myLabelProtectionStatusPageProtectionValue.Text = "Not locked";

                myLabelEPC = new MyLabel();
                myLabelEPC.Name = "myLabelEPC";
                myLabelEPC.Text = "EPC:";

                hexTextBoxEPC = new HexTextBox();
                hexTextBoxEPC.Name = "hexTextBoxEPC";
                hexTextBoxEPC.ErrorName = "Type a valid EPC";
                // The EPC box has its validity event wired but is not added to ValidProperties.
                // Its 66-byte limit is set only for program_epc.
                hexTextBoxEPC.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelLockKillPassword = new MyLabel();
                myLabelLockKillPassword.Name = "myLabelLockKillPassword";
                myLabelLockKillPassword.Text = "Lock kill password:";

                myComboBoxLockKillPassword = new MyComboBox();
                myComboBoxLockKillPassword.Name = "myComboBoxLockKillPassword";
                // The same five password permissions, ending with No Change, are listed for both
                // the kill and the access password. The three memory combos below follow the same
                // layout using PRIVOTEC_ISO18K6C_MemoryPermission values. Accessible is first, so
                // it is the starting selection.
                myComboBoxLockKillPassword.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ACCESSIBLE, "Accessible");
                    myComboBoxLockKillPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_ACCESSIBLE, "Always Accessible");
                    myComboBoxLockKillPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_SECURED_ACCESSIBLE, "Secured Accessible");
                    myComboBoxLockKillPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_FORBIDDEN, "Always Not Accessible");
                    myComboBoxLockKillPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_NO_CHANGE, "No Change");
                    myComboBoxLockKillPassword.ItemsCollection.Add(kvp);
                }
                myComboBoxLockKillPassword.DataSource = new System.Windows.Forms.BindingSource(myComboBoxLockKillPassword.ItemsCollection, null);

                myLabelLockAccessPassword = new MyLabel();
                myLabelLockAccessPassword.Name = "myLabelLockAccessPassword";
                myLabelLockAccessPassword.Text = "Lock access password:";

                myComboBoxLockAccessPassword = new MyComboBox();
                myComboBoxLockAccessPassword.Name = "myComboBoxLockAccessPassword";
                myComboBoxLockAccessPassword.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ACCESSIBLE, "Accessible");
                    myComboBoxLockAccessPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_ACCESSIBLE, "Always Accessible");
                    myComboBoxLockAccessPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_SECURED_ACCESSIBLE, "Secured Accessible");
                    myComboBoxLockAccessPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_ALWAYS_FORBIDDEN, "Always Not Accessible");
                    myComboBoxLockAccessPassword.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_PasswordPermission.PRIVOTEC_ISO18K6C_PASSWORD_NO_CHANGE, "No Change");
                    myComboBoxLockAccessPassword.ItemsCollection.Add(kvp);
                }
                myComboBoxLockAccessPassword.DataSource = new System.Windows.Forms.BindingSource(myComboBoxLockAccessPassword.ItemsCollection, null);

                myLabelLockEPCMemory = new MyLabel();
                myLabelLockEPCMemory.Name = "myLabelLockEPCMemory";
                myLabelLockEPCMemory.Text = "Lock EPC memory:";

                myComboBoxLockEPCMemory = new MyComboBox();
                myComboBoxLockEPCMemory.Name = "myComboBoxLockEPCMemory";
                myComboBoxLockEPCMemory.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    // Each memory region gets the same list in the same order, so Writable is the
                    // starting selection for EPC, TID and User memory.
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_WRITABLE, "Writable");
                    myComboBoxLockEPCMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_WRITABLE, "Always Writable");
                    myComboBoxLockEPCMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_SECURED_WRITABLE, "Secured Writable");
                    myComboBoxLockEPCMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_FORBIDDEN, "Always Not Writable");
                    myComboBoxLockEPCMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_NO_CHANGE, "No Change");
                    myComboBoxLockEPCMemory.ItemsCollection.Add(kvp);
                }
                myComboBoxLockEPCMemory.DataSource = new System.Windows.Forms.BindingSource(myComboBoxLockEPCMemory.ItemsCollection, null);

                myLabelLockTIDMemory = new MyLabel();
                myLabelLockTIDMemory.Name = "myLabelLockTIDMemory";
                myLabelLockTIDMemory.Text = "Lock TID memory:";

                myComboBoxLockTIDMemory = new MyComboBox();
                myComboBoxLockTIDMemory.Name = "myComboBoxLockTIDMemory";
                myComboBoxLockTIDMemory.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_WRITABLE, "Writable");
                    myComboBoxLockTIDMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_WRITABLE, "Always Writable");
                    myComboBoxLockTIDMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_SECURED_WRITABLE, "Secured Writable");
                    myComboBoxLockTIDMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_FORBIDDEN, "Always Not Writable");
                    myComboBoxLockTIDMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_NO_CHANGE, "No Change");
                    myComboBoxLockTIDMemory.ItemsCollection.Add(kvp);
                }
                myComboBoxLockTIDMemory.DataSource = new System.Windows.Forms.BindingSource(myComboBoxLockTIDMemory.ItemsCollection, null);

                myLabelLockUserMemory = new MyLabel();
                myLabelLockUserMemory.Name = "myLabelLockUserMemory";
                myLabelLockUserMemory.Text = "Lock User memory:";

                myComboBoxLockUserMemory = new MyComboBox();
                myComboBoxLockUserMemory.Name = "myComboBoxLockUserMemory";
                myComboBoxLockUserMemory.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_WRITABLE, "Writable");
                    myComboBoxLockUserMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_WRITABLE, "Always Writable");
                    myComboBoxLockUserMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_SECURED_WRITABLE, "Secured Writable");
                    myComboBoxLockUserMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_ALWAYS_FORBIDDEN, "Always Not Writable");
                    myComboBoxLockUserMemory.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_ISO18K6C_MemoryPermission.PRIVOTEC_ISO18K6C_MEMORY_NO_CHANGE, "No Change");
                    myComboBoxLockUserMemory.ItemsCollection.Add(kvp);
                }
                myComboBoxLockUserMemory.DataSource = new System.Windows.Forms.BindingSource(myComboBoxLockUserMemory.ItemsCollection, null);

                myLabelQTReadWrite = new MyLabel();
                myLabelQTReadWrite.Name = "myLabelQTReadWrite";
                myLabelQTReadWrite.Text = "Read/write:";

                myComboBoxQTReadWrite = new MyComboBox();
                myComboBoxQTReadWrite.Name = "myComboBoxQTReadWrite";
                // Read is listed first, so it is the starting selection. This fits the Persistence
                // combo being created disabled below.
                myComboBoxQTReadWrite.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_READ_BIT, "Read");
                    myComboBoxQTReadWrite.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_WRITE_BIT, "Write");
                    myComboBoxQTReadWrite.ItemsCollection.Add(kvp);
                }
                myComboBoxQTReadWrite.DataSource = new System.Windows.Forms.BindingSource(myComboBoxQTReadWrite.ItemsCollection, null);
                // The handler is subscribed after the DataSource is bound, so it runs only for
                // later changes of selection. Choosing Write enables Persistence, and choosing
                // Read disables it again.
                myComboBoxQTReadWrite.SelectedIndexChanged += new EventHandler(myQTReadWriteComboBox_SelectedIndexChanged);

                myLabelQTPersistence = new MyLabel();
                myLabelQTPersistence.Name = "myLabelQTPersistence";
                myLabelQTPersistence.Text = "Persistence:";

                myComboBoxQTPersistence = new MyComboBox();
                myComboBoxQTPersistence.Name = "myComboBoxQTPersistence";
                // Created disabled to match the starting Read selection. Persistence is passed
                // only to the QT write call.
                myComboBoxQTPersistence.Enabled = false;
                myComboBoxQTPersistence.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_PERSISTENCE_N, "Temporary");
                    myComboBoxQTPersistence.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_PERSISTENCE_B, "Permanent");
                    myComboBoxQTPersistence.ItemsCollection.Add(kvp);
                }
                myComboBoxQTPersistence.DataSource = new System.Windows.Forms.BindingSource(myComboBoxQTPersistence.ItemsCollection, null);

                myLabelQTShortRange = new MyLabel();
                myLabelQTShortRange.Name = "myLabelQTShortRange";
                myLabelQTShortRange.Text = "Short range:";

                myComboBoxQTShortRange = new MyComboBox();
                myComboBoxQTShortRange.Name = "myComboBoxQTShortRange";
                myComboBoxQTShortRange.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_SHORTRANGE_V_NO, "No");
                    myComboBoxQTShortRange.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_SHORTRANGE_V_YES, "Yes");
                    myComboBoxQTShortRange.ItemsCollection.Add(kvp);
                }
                myComboBoxQTShortRange.DataSource = new System.Windows.Forms.BindingSource(myComboBoxQTShortRange.ItemsCollection, null);
                // Short range and memory map are the two QT settings that are registered for
                // validity.
                ValidProperties.Add(myComboBoxQTShortRange.Name, true);
                myComboBoxQTShortRange.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelQTMemoryMap = new MyLabel();
                myLabelQTMemoryMap.Name = "myLabelQTMemoryMap";
                myLabelQTMemoryMap.Text = "Memory map:";

                myComboBoxQTMemoryMap = new MyComboBox();
                myComboBoxQTMemoryMap.Name = "myComboBoxQTMemoryMap";
                myComboBoxQTMemoryMap.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_MEMORYMAP_P_PRIVATE, "Private Memory Map");
                    myComboBoxQTMemoryMap.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_MEMORYMAP_P_PUBLIC, "Public Memory Map");
                    myComboBoxQTMemoryMap.ItemsCollection.Add(kvp);
                }
                myComboBoxQTMemoryMap.DataSource = new System.Windows.Forms.BindingSource(myComboBoxQTMemoryMap.ItemsCollection, null);
                ValidProperties.Add(myComboBoxQTMemoryMap.Name, true);
                myComboBoxQTMemoryMap.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);

                myLabelMagnusSxRSSIMatch = new MyLabel();
                myLabelMagnusSxRSSIMatch.Name = "myLabelMagnusSxRSSIMatch";
                myLabelMagnusSxRSSIMatch.Text = "On-Chip RSSI match criteria:";

                myComboBoxMagnusSxRSSIMatch = new MyComboBox();
                myComboBoxMagnusSxRSSIMatch.Name = "myComboBoxMagnusSxRSSIMatch";
                myComboBoxMagnusSxRSSIMatch.ItemsCollection = new List<KeyValuePair<int, string>>();
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MAGNUS_S_RSSI_MATCH.MAGNUS_S_RSSI_MATCH_LOWER_THAN_OR_EQUAL, "<= threeshold");
                    myComboBoxMagnusSxRSSIMatch.ItemsCollection.Add(kvp);
                }
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_MAGNUS_S_RSSI_MATCH.MAGNUS_S_RSSI_MATCH_GREATER_THAT, "> threeshold");
                    myComboBoxMagnusSxRSSIMatch.ItemsCollection.Add(kvp);
                }
                myComboBoxMagnusSxRSSIMatch.DataSource = new System.Windows.Forms.BindingSource(myComboBoxMagnusSxRSSIMatch.ItemsCollection, null);

                myLabelMagnusSxRSSIThreeshold = new MyLabel();
                myLabelMagnusSxRSSIThreeshold.Name = "myLabelMagnusSxRSSIThreeshold";
                myLabelMagnusSxRSSIThreeshold.Text = "On-Chip RSSI match threeshold:";

                myComboBoxMagnusSxRSSIThreeshold = new MyComboBox();
                myComboBoxMagnusSxRSSIThreeshold.Name = "myComboBoxMagnusSxRSSIThreeshold";
                myComboBoxMagnusSxRSSIThreeshold.ItemsCollection = new List<KeyValuePair<int, string>>();
                // Adds 32 items for 0x00 through 0x1F. The key and the text are the same number in
                // decimal, so choosing "31" passes 31.
                for (int i = 0x00; i <= 0x1F; i++)
                {
                    KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                    myComboBoxMagnusSxRSSIThreeshold.ItemsCollection.Add(kvp);
                }
                myComboBoxMagnusSxRSSIThreeshold.DataSource = new System.Windows.Forms.BindingSource(myComboBoxMagnusSxRSSIThreeshold.ItemsCollection, null);

                myLabelMagnusSxRSSI = new MyLabel();
                myLabelMagnusSxRSSI.Name = "myLabelMagnusSxRSSI";
                myLabelMagnusSxRSSI.Text = "On-Chip RSSI value:";

                myTextBoxMagnusSxRSSI = new MyTextBox();
                myTextBoxMagnusSxRSSI.Name = "myTextBoxMagnusSxRSSI";
                // Output only. It shows the RSSI byte from the last read.
                myTextBoxMagnusSxRSSI.ReadOnly = true;

                // TAG I-CODE Titan
                if (_szCommand.Contains("_TITAN"))
                {
                    // TITAN passwords are capped at 4 bytes. The boxes start filled with four zero
                    // bytes, so both are already at their size limit.
                    hexTextBoxOldPassword.MaxBytes = 4;
                    hexTextBoxNewPassword.MaxBytes = 4;
                    byte[] NullPassword = { 0, 0, 0, 0 };
                    hexTextBoxOldPassword.WriteBytes(NullPassword);
                    hexTextBoxNewPassword.WriteBytes(NullPassword);
                }

                // TAG ISO15693
                if (this._szCommand.Contains("_ISO15693"))
                {
                    // ISO15693 IDs are capped at 8 bytes. The box starts with the ID from
                    // Privotec.Id, which the search callback also uses.
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    // If no ID is available yet, the NullReferenceException is caught and ignored,
                    // and the box stays empty. The same pattern is used for each family below.
                    try
                    {
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException) { }

                    // Page numbers 0 through 255, which is 256 items with the key equal to the
                    // number.
                    for (int i = 0; i <= 255; i++)
                    {
                        KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                        myComboBoxPageNo.ItemsCollection.Add(kvp);
                    }
                    myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                    // Page counts 1 through 256. A count of 0 cannot be chosen.
                    for (int i = 1; i <= 256; i++)
                    {
                        KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                        myComboBoxPageCount.ItemsCollection.Add(kvp);
                    }
                    myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);
                }

                // TAG I-CODE SLI-S
                if (this._szCommand.Contains("_ICODE_SLI_S"))
                {
                    // SLI-S uses the same 8-byte ID and the same prefill from Privotec.Id.
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    try
                    {
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException) { }

                    // This else-if chain uses the same substring order as the layout chain and the
                    // dispatch chain, so one command name lands in matching branches in all three.
                    if (this._szCommand.Contains("get_random_number"))
                    {
                        // Marks the box as an output. GetDataFields skips read-only random boxes,
                        // and UpdateUserControl writes only to read-only ones, so this flag
                        // decides the direction of the data.
                        hexTextBoxRandomNo.ReadOnly = true;
                    }
                    else if (this._szCommand.Contains("set_password"))
                    {
                        // For set_password the password is 4 bytes and starts as four zero bytes.
                        // The random number becomes a 2-byte input checked for validity.
                        hexTextBoxPassword.MaxBytes = 4;
                        byte[] NullPassword = { 0, 0, 0, 0 };
                        hexTextBoxPassword.WriteBytes(NullPassword);
                        hexTextBoxRandomNo.MaxBytes = 2;
                        ValidProperties.Add(hexTextBoxRandomNo.Name, true);
                        hexTextBoxRandomNo.ValidityChanged += new ValidityChangedEventHandler(OnValidityChanged);
                    }
                    else if (this._szCommand.Contains("write_password"))
                    {
                        // For write_password only the 4-byte password box is prepared. The random
                        // number box is not placed for this command.
                        hexTextBoxPassword.MaxBytes = 4;
                        byte[] NullPassword = { 0, 0, 0, 0 };
                        hexTextBoxPassword.WriteBytes(NullPassword);
                    }
                    else if (this._szCommand.Contains("protect_page"))
                    {
                        // protect_page offers pages 0 to 9, which is ten items.
                        for (int i = 0; i <= 9; i++)
                        {
                            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                            myComboBoxPageNo.ItemsCollection.Add(kvp);
                        }
                        myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);
                    }
                    else if (this._szCommand.Contains("lock_page_protection_condition"))
                    {
                        // lock_page_protection_condition uses the same ten pages as protect_page.
                        for (int i = 0; i <= 9; i++)
                        {
                            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                            myComboBoxPageNo.ItemsCollection.Add(kvp);
                        }
                        myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);
                    }
                    else if (this._szCommand.Contains("get_block_protection_status"))
                    {
                        // get_block_protection_status offers 40 pages, 0 to 39. The status call
                        // then asks for one block starting at the chosen page.
                        for (int i = 0; i <= 39; i++)
                        {
                            KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, i.ToString());
                            myComboBoxPageNo.ItemsCollection.Add(kvp);
                        }
                        myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);
                    }
                }

                // TAG ISO18K6C
                if (this._szCommand.Contains("ISO18K63"))
                {
                    // In this family the ID box accepts up to 66 bytes, where the ISO15693 and
                    // SLI-S families accept 8.
                    ucIDSearch.hexTextBoxID.MaxBytes = 66;
                    try
                    {
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException) { }

                    // Every command in this family shows a 4-byte password that starts as four
                    // zero bytes.
                    hexTextBoxPassword.MaxBytes = 4;
                    byte[] NullPassword = { 0, 0, 0, 0 };
                    hexTextBoxPassword.WriteBytes(NullPassword);
                    if (this._szCommand.Contains("program_epc"))
                    {
                        // program_epc lets the EPC box take up to 66 bytes. The length typed is
                        // the length that is sent.
                        hexTextBoxEPC.MaxBytes = 66;
                    }
                }

                // MONZA_4QT
                if (_szCommand.Contains("MONZA_4QT"))
                {
                    // MONZA_4QT prepares the ID and password boxes the same way as ISO18K63.
                    ucIDSearch.hexTextBoxID.MaxBytes = 66;
                    try
                    {
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException) { }

                    hexTextBoxPassword.MaxBytes = 4;
                    byte[] NullPassword = { 0, 0, 0, 0 };
                    hexTextBoxPassword.WriteBytes(NullPassword);
                }

                if (_szCommand.Contains("MAGNUS_S"))
                {
                    // MAGNUS_S prepares the ID and password boxes the same way as the two families
                    // above.
                    ucIDSearch.hexTextBoxID.MaxBytes = 66;
                    try
                    {
                        ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
                    }
                    catch (NullReferenceException) { }

                    hexTextBoxPassword.MaxBytes = 4;
                    byte[] NullPassword = { 0, 0, 0, 0 };
                    hexTextBoxPassword.WriteBytes(NullPassword);
                }

                // Next free grid row. Each block below places a label at column 0 and its field at
                // column 4 on this row, then increments it, so rows follow the order the blocks
                // run in.
                int row = 0;

                // Names ending in _d add Antenna 2 and rebind the list. Any other name offers only
                // Antenna 1.
                if (this._szCommand.EndsWith("_d"))
                {
                    {
                        KeyValuePair<int, string> kvp = new KeyValuePair<int, string>((int)PRIVOTEC_Antenna.PRIVOTEC_ANTENNA2, "Antenna 2");
                        myComboBoxAntenna.ItemsCollection.Add(kvp);
                    }
                    myComboBoxAntenna.DataSource = new System.Windows.Forms.BindingSource(myComboBoxAntenna.ItemsCollection, null);
                }

                // Names ending in _n get no antenna row, and the first field goes to row 0. For
                // other names the antenna row takes row 0 and fields start at row 1. For example,
                // an ISO15693 lock_AFI name ending in _n puts the ID on row 0, and without _n the
                // ID goes on row 1.
                if (this._szCommand.EndsWith("_n"))
                {
                    this._eAntenna = PRIVOTEC_Antenna.PRIVOTEC_NO_ANTENNA;
                }
                else
                {
                    AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
                    AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
                    row = 1;
                }

                // Only write_password has TITAN fields. Any other TITAN name shows at most the
                // antenna row, and CallFunction1 sends the reset for it.
                if (this._szCommand.Contains("_TITAN"))
                    if (this._szCommand.Contains("write_password"))
                    {
                        AddControlToTableLayoutPanel(myLabelOldPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxOldPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelNewPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxNewPassword, 4, row, 3);
                        row++;
                    }

                // lock_page is tested before lock_multi_page. Each branch places the ID row plus
                // the fields its native call takes.
                if (this._szCommand.Contains("_ISO15693"))
                {
                    if (this._szCommand.Contains("lock_page"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("lock_multi_page"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageCount, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageCount, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("lock_AFI"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("get_system_info"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelSystemInfo, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxSystemInfo, 4, row, 3);
                        row++;
                    }
                }

                // Worked example for a name with _ICODE_SLI_S and set_password that does not end
                // in _n. The antenna goes on row 0, the ID on row 1, the password identifier on
                // row 2, the password on row 3, and the random number on row 4.
                if (this._szCommand.Contains("_ICODE_SLI_S"))
                {
                    if (this._szCommand.Contains("get_random_number"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelRandomNo, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxRandomNo, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("set_password"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPasswordIdentifier, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPasswordIdentifier, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelRandomNo, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxRandomNo, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("write_password"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPasswordIdentifier, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPasswordIdentifier, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("lock_password"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPasswordIdentifier, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPasswordIdentifier, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("64_bit_password_protection"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("protect_page"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelProtectionStatus, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxProtectionStatus, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("lock_page_protection_condition"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("get_block_protection_status"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelProtectionStatusLockBit, 0, row, 3);
                        AddControlToTableLayoutPanel(myLabelProtectionStatusLockBitValue, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelProtectionStatusReadPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(myLabelProtectionStatusReadPasswordValue, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelProtectionStatusWritePassword, 0, row, 3);
                        AddControlToTableLayoutPanel(myLabelProtectionStatusWritePasswordValue, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelProtectionStatusPageProtection, 0, row, 3);
                        AddControlToTableLayoutPanel(myLabelProtectionStatusPageProtectionValue, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("destroy_SLI_S"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("enable_privacy"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                    }
                }

                // Every name in this family gets the ID and password rows. A name with neither
                // program_epc nor lock gets only these two, which is the Kill case in
                // CallFunction1.
                if (this._szCommand.Contains("_ISO18K63"))
                {
                    AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                    AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                    row++;
                    AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3);
                    AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3);
                    row++;
                    if (this._szCommand.Contains("program_epc"))
                    {
                        AddControlToTableLayoutPanel(myLabelEPC, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxEPC, 4, row, 3);
                        row++;
                    }
                    else if (this._szCommand.Contains("lock"))
                    {
                        AddControlToTableLayoutPanel(myLabelLockKillPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxLockKillPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelLockAccessPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxLockAccessPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelLockEPCMemory, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxLockEPCMemory, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelLockTIDMemory, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxLockTIDMemory, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelLockUserMemory, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxLockUserMemory, 4, row, 3);
                        row++;
                    }
                }

                // Only qt_command names get rows. The four QT combos are placed together because
                // GetDataFields and UpdateUserControl treat them as a group.
                if (this._szCommand.Contains("_MONZA_4QT"))
                    if (this._szCommand.Contains("qt_command"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelQTReadWrite, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxQTReadWrite, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelQTPersistence, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxQTPersistence, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelQTShortRange, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxQTShortRange, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelQTMemoryMap, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxQTMemoryMap, 4, row, 3);
                        row++;
                    }

                // Only read_onchip_rssi names get rows. The RSSI output is the last row placed, so
                // no increment follows it.
                if (this._szCommand.Contains("_MAGNUS_S"))
                    if (this._szCommand.Contains("read_onchip_rssi"))
                    {
                        AddControlToTableLayoutPanel(myLabelID, 0, row, 3);
                        AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3);
                        AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelMagnusSxRSSIMatch, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxMagnusSxRSSIMatch, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelMagnusSxRSSIThreeshold, 0, row, 3);
                        AddControlToTableLayoutPanel(myComboBoxMagnusSxRSSIThreeshold, 4, row, 3);
                        row++;
                        AddControlToTableLayoutPanel(myLabelMagnusSxRSSI, 0, row, 3);
                        AddControlToTableLayoutPanel(myTextBoxMagnusSxRSSI, 4, row, 3);
                    }
            }
            catch (Exception)
            {
                // Releases the base control before the exception leaves. The bare throw keeps the
                // original stack trace.
                base.Dispose(true);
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
            // PrivotecTagCmdxxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecTagCmdxxUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Copies results that CallFunction1 left in the members into the output controls. Each
        /// block acts only when its control is on the grid, so commands without outputs change
        /// nothing here.
        /// </summary>
        protected override void UpdateUserControl()
        {
            // After a QT read, the short range and memory map combos are moved to the values read
            // from the tag. After a QT write they keep the user's choice.
            if (_szCommand.Contains("MONZA_4QT"))
                if (_QTReadWrite == (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_READ_BIT)
                {
                    if (tableLayoutPanelGeneric1.Contains(myComboBoxQTShortRange))
                        if (_QTReadWrite == (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_READ_BIT)
                            try
                            {
                                // After a read, _QTShortRange is either 0 or QT_SHORTRANGE_V_YES,
                                // because it was masked from the returned byte. Match looks up the
                                // item with that key. If no item has it, the exception is ignored
                                // and the selection does not change.
                                myComboBoxQTShortRange.SelectedItem = myComboBoxQTShortRange.Match(_QTShortRange);
                            }
                            catch (MyComboBoxKeyNotFoundException) { }
                            catch (MyComboBoxValueNotFoundException) { }

                    if (tableLayoutPanelGeneric1.Contains(myComboBoxQTMemoryMap))
                        if (_QTReadWrite == (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_READ_BIT)
                            try
                            {
                                // Same lookup for the memory map. Here the key is either 0 or
                                // QT_MEMORYMAP_P_PUBLIC after the mask in CallFunction1.
                                myComboBoxQTMemoryMap.SelectedItem = myComboBoxQTMemoryMap.Match(_QTMemoryMap);
                            }
                            catch (MyComboBoxKeyNotFoundException) { }
                            catch (MyComboBoxValueNotFoundException) { }
                }

            // The read-only outputs of the other commands: system info, random number, block
            // protection status and on-chip RSSI.
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxSystemInfo))
                hexTextBoxSystemInfo.WriteBytes(_SystemInfo);
            // Written only when the box is read-only, which is only the case for
            // get_random_number. For set_password the user's input stays as typed.
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxRandomNo) && hexTextBoxRandomNo.ReadOnly)
                hexTextBoxRandomNo.WriteBytes(_RandomNo);
            // The four value labels are always placed together, so testing one covers all four.
            if (tableLayoutPanelGeneric1.Contains(myLabelProtectionStatusLockBitValue))
            {
                // Each label tests one flag. For example, a status with only READ_PASSWORD set
                // shows Not locked, Enabled, Disabled, Not locked.
                myLabelProtectionStatusLockBitValue.Text = (_BlockProtectionStatus & BLUEBOX_ICODE_SLI_S_BlockProtectionStatus.LOCKED) != 0 ? "Locked" : "Not locked";
                myLabelProtectionStatusReadPasswordValue.Text = (_BlockProtectionStatus & BLUEBOX_ICODE_SLI_S_BlockProtectionStatus.READ_PASSWORD) != 0 ? "Enabled" : "Disabled";
                myLabelProtectionStatusWritePasswordValue.Text = (_BlockProtectionStatus & BLUEBOX_ICODE_SLI_S_BlockProtectionStatus.WRITE_PASSWORD) != 0 ? "Enabled" : "Disabled";
                myLabelProtectionStatusPageProtectionValue.Text = (_BlockProtectionStatus & BLUEBOX_ICODE_SLI_S_BlockProtectionStatus.PAGE_PROTECTION_LOCKED) != 0 ? "Locked" : "Not locked";
            }
            // The byte prints as a decimal number from 0 to 255.
            if (tableLayoutPanelGeneric1.Contains(myTextBoxMagnusSxRSSI))
                myTextBoxMagnusSxRSSI.Text = _MagnusSxRSSI.ToString();
        }

        /// <summary>
        /// Persistence applies only to a QT write, so its combo is enabled only while Write is
        /// selected.
        /// </summary>
        private void myQTReadWriteComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is subscribed before myComboBoxQTPersistence is created in the
            // constructor. The null check covers any call made before that field is assigned.
            if (myComboBoxQTPersistence != null)
                myComboBoxQTPersistence.Enabled = (int)myComboBoxQTReadWrite.SelectedValue == (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_WRITE_BIT;
        }

        /// <summary>
        /// Reads the fields that are on the grid into the members CallFunction1 sends. Runs on the
        /// UI thread before the worker starts.
        /// </summary>
        protected override void GetDataFields()
        {
            // Each member is read only when its control is on the grid. All other members keep
            // their earlier or default values, such as PRIVOTEC_NO_ANTENNA for names ending in _n.
            if (tableLayoutPanelGeneric1.Contains(myComboBoxAntenna))
                _eAntenna = (PRIVOTEC_Antenna)myComboBoxAntenna.SelectedValue;
            // The tag code comes from the inner box of the search composite, which also shows IDs
            // found by the search.
            if (tableLayoutPanelGeneric1.Contains(ucIDSearch))
                _TagCode = ucIDSearch.hexTextBoxID.ReadBytes();
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxOldPassword))
                _OldPassword = hexTextBoxOldPassword.ReadBytes();
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxNewPassword))
                _NewPassword = hexTextBoxNewPassword.ReadBytes();
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxPassword))
                _Password = hexTextBoxPassword.ReadBytes();
            // For get_random_number the box is an output, filled by CallFunction1.
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxRandomNo) && !hexTextBoxRandomNo.ReadOnly)
                _RandomNo = hexTextBoxRandomNo.ReadBytes();
            if (tableLayoutPanelGeneric1.Contains(hexTextBoxEPC))
                _EPC = hexTextBoxEPC.ReadBytes();
            // This combo is placed only by commands that also fill its list, so SelectedValue
            // holds an int key and the unboxing cast works.
            if (tableLayoutPanelGeneric1.Contains(myComboBoxPageNo))
                _PageNo = (int)myComboBoxPageNo.SelectedValue;
            if (tableLayoutPanelGeneric1.Contains(myComboBoxPageCount))
                _PageCount = (int)myComboBoxPageCount.SelectedValue;
            if (tableLayoutPanelGeneric1.Contains(myComboBoxPasswordIdentifier))
                _PasswordIdentifier = (PRIVOTEC_ICODE_SLI_S_PasswordIdentifier)myComboBoxPasswordIdentifier.SelectedValue;
            if (tableLayoutPanelGeneric1.Contains(myComboBoxProtectionStatus))
                _ProtectionStatus = (PRIVOTEC_ICODE_SLI_S_ProtectionStatus)myComboBoxProtectionStatus.SelectedValue;
            // The five lock combos are placed as a group, so one test guards all five reads.
            if (tableLayoutPanelGeneric1.Contains(myComboBoxLockKillPassword))
            {
                _LockKillPassword = (PRIVOTEC_ISO18K6C_PasswordPermission)myComboBoxLockKillPassword.SelectedValue;
                _LockAccessPassword = (PRIVOTEC_ISO18K6C_PasswordPermission)myComboBoxLockAccessPassword.SelectedValue;
                _LockEPCMemory = (PRIVOTEC_ISO18K6C_MemoryPermission)myComboBoxLockEPCMemory.SelectedValue;
                _LockTIDMemory = (PRIVOTEC_ISO18K6C_MemoryPermission)myComboBoxLockTIDMemory.SelectedValue;
                _LockUserMemory = (PRIVOTEC_ISO18K6C_MemoryPermission)myComboBoxLockUserMemory.SelectedValue;
            }
            // Persistence is read even while its combo is disabled, since a disabled combo keeps
            // its selection. Only the QT write call passes it on.
            if (tableLayoutPanelGeneric1.Contains(myComboBoxQTReadWrite))
            {
                _QTReadWrite = (int)myComboBoxQTReadWrite.SelectedValue;
                _QTPersistence = (int)myComboBoxQTPersistence.SelectedValue;
                _QTShortRange = (int)myComboBoxQTShortRange.SelectedValue;
                _QTMemoryMap = (int)myComboBoxQTMemoryMap.SelectedValue;
            }
            // Match mode and threshold are placed together for the RSSI read.
            if (tableLayoutPanelGeneric1.Contains(myComboBoxMagnusSxRSSIMatch))
            {
                _MagnusSxRSSIMatch = (int)myComboBoxMagnusSxRSSIMatch.SelectedValue;
                _MagnusSxRSSIThreeshold = (int)myComboBoxMagnusSxRSSIThreeshold.SelectedValue;
            }
        }

        /// <summary>
        /// Sends the command the node name picks, by tag family, on the worker thread. The results
        /// go to the members that UpdateUserControl shows.
        /// </summary>
        protected override unsafe void CallFunction1()
        {
            // Locals whose addresses are passed to the native calls as output. Their values are
            // copied into members after the call.
            BLUEBOX_ICODE_SLI_S_BlockProtectionStatus eStatus = 0;
            byte bRSSI = 0;
            // The QT control word as two bytes, high byte first, built from the OR of the short
            // range and memory map keys. For example, a combined value of 0x0102 would give {0x01,
            // 0x02}. The cast to byte keeps only the low 8 bits of each part.
            byte[] QTControl = { (byte)((_QTShortRange | _QTMemoryMap) >> 8), (byte)(_QTShortRange | _QTMemoryMap) };
            // New output buffers must exist before the fixed statement, because fixed pins the
            // arrays the fields hold at that moment.
            if (_szCommand.Contains("get_system_info"))
                _SystemInfo = new byte[14];
            if (_szCommand.Contains("get_random_number"))
                _RandomNo = new byte[2];

            // Pins every array for the length of the block. A null array, such as _TagCode for
            // TITAN commands, gives a null pointer. The addresses are valid only inside the block.
            fixed (byte* pTagCode = _TagCode, pOldPassword = _OldPassword, pNewPassword = _NewPassword, pPassword = _Password, pRandomNo = _RandomNo, pEPC = _EPC, pSystemInfo = _SystemInfo, pQTControl = QTControl)
            {
                // The first family that matches wins. Inside a family, a name that matches no
                // command branch makes no call, except for TITAN and ISO18K63, which each have a
                // default call.
                if (_szCommand.Contains("_TITAN"))
                {
                    if (_szCommand.Contains("write_password"))
                    {
                        MethodName = "WritePassword_TITAN";
                        // Each branch records the name of the method it called and the error code
                        // the native call returned, for the base class to use.
                        ErrorCode = Module1.BLUEBOX_WritePassword_TITAN(Privotec.Handle, _eAntenna, pOldPassword, pNewPassword);
                    }
                    else
                    {
                        // Any TITAN name without write_password sends the reset. Only the antenna
                        // argument goes with it.
                        MethodName = "Reset_TITAN";
                        ErrorCode = Module1.BLUEBOX_Reset_TITAN(Privotec.Handle, _eAntenna);
                    }
                }
                else if (_szCommand.Contains("_ISO15693"))
                {
                    // lock_page is tested first, so a name that contains both lock_page and
                    // lock_multi_page sends the single-page lock.
                    if (_szCommand.Contains("lock_page"))
                    {
                        MethodName = "LockPage_ISO15693";
                        // _PageNo goes as an int straight from the combo key.
                        ErrorCode = Module1.BLUEBOX_LockPage_ISO15693(Privotec.Handle, _eAntenna, pTagCode, _PageNo);
                    }
                    else if (_szCommand.Contains("lock_multi_page"))
                    {
                        MethodName = "LockMultiPage_ISO15693";
                        // Sends the first page and the count. For example, page 4 with count 3
                        // covers pages 4 to 6.
                        ErrorCode = Module1.BLUEBOX_LockMultiPage_ISO15693(Privotec.Handle, _eAntenna, pTagCode, _PageNo, _PageCount);
                    }
                    else if (_szCommand.Contains("lock_AFI"))
                    {
                        MethodName = "Lock_AFI_ISO15693";
                        ErrorCode = Module1.BLUEBOX_Lock_AFI_ISO15693(Privotec.Handle, _eAntenna, pTagCode);
                    }
                    else if (_szCommand.Contains("get_system_info"))
                    {
                        MethodName = "GetSystemInfo_ISO15693";
                        // Writes up to the 14 bytes allocated above. UpdateUserControl then shows
                        // the buffer.
                        ErrorCode = Module1.BLUEBOX_GetSystemInfo_ISO15693(Privotec.Handle, _eAntenna, pTagCode, pSystemInfo);
                    }
                }
                else if (_szCommand.Contains("_ICODE_SLI_S"))
                {
                    // The same order as the layout branches: the first name found decides.
                    if (_szCommand.Contains("get_random_number"))
                    {
                        MethodName = "GetRandomNumber_ICODE_SLI_S";
                        // pRandomNo points to the fresh 2-byte buffer. The value the native call
                        // returns is shown by UpdateUserControl.
                        ErrorCode = Module1.BLUEBOX_GetRandomNumber_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, pRandomNo);
                    }
                    else if (_szCommand.Contains("set_password"))
                    {
                        MethodName = "SetPassword_ICODE_SLI_S";
                        // Here pRandomNo points to the bytes the user typed, because GetDataFields
                        // read the box while it was editable.
                        ErrorCode = Module1.BLUEBOX_SetPassword_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PasswordIdentifier, pPassword, pRandomNo);
                    }
                    else if (_szCommand.Contains("write_password"))
                    {
                        MethodName = "WritePassword_ICODE_SLI_S";
                        // Sends the password identifier along with the 4-byte password.
                        ErrorCode = Module1.BLUEBOX_WritePassword_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PasswordIdentifier, pPassword);
                    }
                    else if (_szCommand.Contains("lock_password"))
                    {
                        MethodName = "LockPassword_ICODE_SLI_S";
                        ErrorCode = Module1.BLUEBOX_LockPassword_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PasswordIdentifier);
                    }
                    else if (_szCommand.Contains("64_bit_password_protection"))
                    {
                        MethodName = "64BitPasswordProtection_ICODE_SLI_S";
                        ErrorCode = Module1.BLUEBOX_64BitPasswordProtection_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode);
                    }
                    else if (_szCommand.Contains("protect_page"))
                    {
                        MethodName = "ProtectPage_ICODE_SLI_S";
                        // Sends the chosen page with the protection status enum from the combo
                        // key.
                        ErrorCode = Module1.BLUEBOX_ProtectPage_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PageNo, _ProtectionStatus);
                    }
                    else if (_szCommand.Contains("lock_page_protection_condition"))
                    {
                        MethodName = "LockPageProtectionCondition_ICODE_SLI_S";
                        ErrorCode = Module1.BLUEBOX_LockPageProtectionCondition_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PageNo);
                    }
                    else if (_szCommand.Contains("get_block_protection_status"))
                    {
                        MethodName = "GetMultipleBlockProtectionStatus_ICODE_SLI_S";
                        // Asks for one block starting at _PageNo and receives a single status
                        // value in eStatus. That value is copied to the member UpdateUserControl
                        // reads.
                        ErrorCode = Module1.BLUEBOX_GetMultipleBlockProtectionStatus_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode, _PageNo, 1, &eStatus);
                        _BlockProtectionStatus = eStatus;
                    }
                    else if (_szCommand.Contains("destroy_SLI_S"))
                    {
                        MethodName = "Destroy_SLI_S_ICODE_SLI_S";
                        ErrorCode = Module1.BLUEBOX_Destroy_SLI_S_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode);
                    }
                    else if (_szCommand.Contains("enable_privacy"))
                    {
                        MethodName = "EnablePrivacy_ICODE_SLI_S";
                        ErrorCode = Module1.BLUEBOX_EnablePrivacy_ICODE_SLI_S(Privotec.Handle, _eAntenna, pTagCode);
                    }
                }
                else if (_szCommand.Contains("ISO18K63"))
                {
                    // The calls in this family take no antenna argument, so _eAntenna plays no
                    // part here.
                    if (_szCommand.Contains("program_epc"))
                    {
                        MethodName = "ProgramEPC_ISO18K6C";
                        // The EPC length argument is _EPC.Length, set by how many bytes were
                        // typed.
                        ErrorCode = Module1.BLUEBOX_ProgramEPC_ISO18K6C(Privotec.Handle, pTagCode, pPassword, _EPC.Length, pEPC);
                    }
                    else if (_szCommand.Contains("lock"))
                    {
                        MethodName = "Lock_ISO18K6C";
                        // Sends all five permission choices. No Change entries are passed through
                        // like any other value.
                        ErrorCode = Module1.BLUEBOX_Lock_ISO18K6C(Privotec.Handle, pTagCode, pPassword, _LockKillPassword, _LockAccessPassword, _LockEPCMemory, _LockTIDMemory, _LockUserMemory);
                    }
                    else
                    {
                        // Any ISO18K63 name that matches neither program_epc nor lock sends the
                        // kill command with the password.
                        MethodName = "Kill_ISO18K6C";
                        ErrorCode = Module1.BLUEBOX_Kill_ISO18K6C(Privotec.Handle, pTagCode, pPassword);
                    }
                }
                else if (_szCommand.Contains("MONZA_4QT"))
                {
                    // The QT control word: short range in bit 0, memory map in bit 1.
                    if (_QTReadWrite == (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_READ_BIT)
                    {
                        MethodName = "QTReadCommand_MONZA_4QT";
                        // The native read receives the pinned control word. After the call the
                        // code reads its second byte as the returned settings.
                        ErrorCode = Module1.BLUEBOX_QTReadCommand_MONZA_4QT(Privotec.Handle, pTagCode, pPassword, pQTControl);
                        // Masking keeps one flag each. For example, if the second byte has only
                        // the memory map bit set, _QTShortRange becomes 0 and _QTMemoryMap becomes
                        // QT_MEMORYMAP_P_PUBLIC.
                        _QTShortRange = QTControl[1] & (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_SHORTRANGE_V_YES;
                        _QTMemoryMap = QTControl[1] & (int)PRIVOTEC_MonzaX2_QT_subcommandBitMap.QT_MEMORYMAP_P_PUBLIC;
                    }
                    else
                    {
                        MethodName = "QTWriteCommand_MONZA_4QT";
                        // The write sends persistence as an int next to the control word built
                        // from the user's choices.
                        ErrorCode = Module1.BLUEBOX_QTWriteCommand_MONZA_4QT(Privotec.Handle, pTagCode, pPassword, _QTPersistence, pQTControl);
                    }
                }
                else if (_szCommand.Contains("MAGNUS_S"))
                {
                    // Names containing MAGNUS_S2 use the S2 call. Every other MAGNUS_S name uses
                    // the S3 call with the same arguments.
                    if (_szCommand.Contains("MAGNUS_S2"))
                    {
                        MethodName = "ReadOnChipRSSI_MagnusS2";
                        ErrorCode = Module1.BLUEBOX_ReadOnChipRSSI_MagnusS2(Privotec.Handle, pTagCode, pPassword, (byte)_MagnusSxRSSIMatch, (byte)_MagnusSxRSSIThreeshold, &bRSSI);
                    }
                    else
                    {
                        MethodName = "ReadOnChipRSSI_MagnusS3";
                        ErrorCode = Module1.BLUEBOX_ReadOnChipRSSI_MagnusS3(Privotec.Handle, pTagCode, pPassword, (byte)_MagnusSxRSSIMatch, (byte)_MagnusSxRSSIThreeshold, &bRSSI);
                    }
                    // Copied after either call. If the call left bRSSI untouched, the value stays
                    // at its starting 0.
                    _MagnusSxRSSI = bRSSI;
                }
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Refreshes the members from the grid before the controls are disabled and the search
            // begins.
            GetDataFields();

            DisableControls();
            OnBeforeBegin();
            System.Threading.Thread thread;
            thread = new System.Threading.Thread(ThreadSearch);
            // The search worker formats and parses with en-GB rules instead of the user's regional
            // settings.
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Start returns at once. The click handler finishes while the search runs on its own
            // thread.
            thread.Start();
        }

        /// <summary>
        /// The search worker: finds the first tag of the command's family on the chosen antenna
        /// and shows its ID.
        /// </summary>
        private void ThreadSearch()
        {
            // Passes the antenna combo itself, not _eAntenna, together with the command name and
            // the callback that fills the ID box.
            SearchTagID(_szCommand, myComboBoxAntenna, UIDsForm_UIDAvailable);
        }

        private void UIDsForm_UIDAvailable(object sender, EventArgs e)
        {
            // The callback runs in the search's context, so the ID box is written through
            // Module1.WriteHexTextBoxBytesThreadSafe with the latest Privotec.Id rather than set
            // directly.
            Module1.WriteHexTextBoxBytesThreadSafe(ucIDSearch.hexTextBoxID, Privotec.Id);
        }

        /// <summary>
        /// With disposing true, the components container is disposed first. The finally block still
        /// disposes the base control if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // components is null when no container was created, and the check avoids
                    // calling Dispose on null.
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
                // The finalizer path passes false, so only the base control's own cleanup runs and
                // components is left alone.
                base.Dispose(false);
            }
        }
    }
}
