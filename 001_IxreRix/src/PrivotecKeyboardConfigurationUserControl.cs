/*
 * Builds a settings page titled "Keyboard Configuration" and moves seven bytes of Configuration[0]
 * between that page and its controls. The constructor creates every label and input, then tests
 * substrings of the command string to pick which rows enter the layout and which encodings the
 * coding list offers, keeping a running row counter. UpdateUserControl fills the shown controls
 * from bytes 0 to 6, and GetDataFields writes them back. Both act only on controls found in
 * tableLayoutPanelConfig, so a field left out of the layout neither reads nor writes its byte.
 * Each input registers as valid in ValidProperties and reports later changes through
 * OnValidityChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CIniFile;
using System.Text;

namespace IxreRix
{
    /// <summary>
    /// The byte layout of Configuration[0] used by this page: 0 intrachar time key, 1 end of
    /// message code, 2 coding key, 3 start of text char, 4 end of text char, 5 message start index,
    /// 6 message length.
    /// </summary>
    public class PrivotecKeyboardConfigurationUserControl : MyConfigurationUserControl
    {
        /// <summary>
        /// These fields are static because the arguments of the base(...) call cannot use instance
        /// members. They hold the page number and title for this page.
        /// </summary>
        static int[] _arrPageNo = new int[1] {6};
     	static string _strPageName = "Keyboard Configuration";
        
        private MyLabel myLabelIntracharTimeout;
        private MyComboBox myComboBoxIntracharTimeout;
        
        private MyLabel myLabelEndOfMessage;
        private MyComboBox myComboBoxEndOfMessage;
        
        private MyLabel myLabelCoding;
        private MyComboBox myComboBoxCoding;
        
        private MyLabel myLabelStartOfText;
        private MyTextBox myTextBoxStartOfText;
        
        private MyLabel myLabelEndOfText;
        private MyTextBox myTextBoxEndOfText;
        
        private MyLabel myLabelMessageIndex;
        private MyComboBox myComboBoxMessageIndex;

        private MyLabel myLabelMessageLength;
        private MyComboBox myComboBoxMessageLength;

        private MyLabel myLabelWarning;
        
        /// <summary>
        /// Only read by DisposeComponents; it is null unless assigned elsewhere, and the null check
        /// there covers that case.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The command string that drives layout and options. It is read only in the constructor,
        /// with plain substring tests, so a flag matches anywhere in the text.
        /// </summary>
        private string _szCommand;
        
        /// <summary>
        /// Command must not be null, because the first Contains call on it would throw a
        /// NullReferenceException. Controls are built in a fixed order and placed afterwards, so a
        /// control can be created even when the command leaves it out of the layout.
        /// </summary>
        public PrivotecKeyboardConfigurationUserControl(string Command) : base(_arrPageNo, _strPageName)
        {
     		// The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            
            // Kept in a field and tested throughout the constructor; row is assigned before any
            // use that depends on it.
            _szCommand = Command;            
            int row;
            
            // Description label
            myLabelIntracharTimeout = new MyLabel();
            myLabelIntracharTimeout.Name = "myLabelIntracharTimeout";
            myLabelIntracharTimeout.Text = "Intrachar time (*):";
            
            
            // Intrachar time comboBox
            myComboBoxIntracharTimeout = new MyComboBox();
            myComboBoxIntracharTimeout.Name = "myComboBoxIntracharTimeout";
            // The key is the list index and the text is ten times it in milliseconds. The loop
            // runs while j is at most 990, giving keys 0 to 99 for "0 ms" to "990 ms". For
            // example, key 5 is shown as "50 ms", and byte 0 holds that key, not the milliseconds.
            myComboBoxIntracharTimeout.ItemsCollection = new List<KeyValuePair<int, string>>();
		   		int i=0;
		   		int j=0;
		   		do{
		   			KeyValuePair<int, string> entry = new KeyValuePair<int, string>(i, string.Format("{0} ms",j));
		   			myComboBoxIntracharTimeout.ItemsCollection.Add(entry);
		   			i++;
		   			j+=10;
		   		}while(j<=990);
            // Binding happens after the list is filled, so the combo box starts with all 100
            // entries.
            myComboBoxIntracharTimeout.DataSource = new BindingSource(myComboBoxIntracharTimeout.ItemsCollection, null);
            // The entry is keyed by the control's Name, which is why Name is assigned first. Each
            // input starts out valid until its ValidityChanged event reports otherwise.
            ValidProperties.Add(myComboBoxIntracharTimeout.Name, true);
            myComboBoxIntracharTimeout.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

            
            
            // End of message describe label
            myLabelEndOfMessage = new MyLabel();
            myLabelEndOfMessage.Name = "myLabelEndOfMessage";
            myLabelEndOfMessage.Text = "Message end of message (*):";

            
            // End of message comboBox
            myComboBoxEndOfMessage = new MyComboBox();           
            myComboBoxEndOfMessage.Name = "myComboBoxEndOfMessage";
            // The keys are the character codes of the named control characters: NUL 0, TAB 9, CR
            // 13. Byte 1 stores that code directly.
            myComboBoxEndOfMessage.ItemsCollection = new List<KeyValuePair<int, string>>();
              	myComboBoxEndOfMessage.ItemsCollection.Add(new KeyValuePair<int, string>(0, "NUL"));
		   		myComboBoxEndOfMessage.ItemsCollection.Add(new KeyValuePair<int, string>(9, "TAB"));
		   		myComboBoxEndOfMessage.ItemsCollection.Add(new KeyValuePair<int, string>(13, "CR"));
            myComboBoxEndOfMessage.DataSource = new BindingSource(myComboBoxEndOfMessage.ItemsCollection, null);
            ValidProperties.Add(myComboBoxEndOfMessage.Name, true);
            myComboBoxEndOfMessage.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);


            
            
            
           // Message start of text describe label
            myLabelStartOfText = new MyLabel();
            myLabelStartOfText.Name = "myLabelStartOfText";
            myLabelStartOfText.Text = "Message start of text (*):";
            
            
            // Message start of text
            myTextBoxStartOfText = new MyTextBox();
            myTextBoxStartOfText.Name = "myTextBoxStartOfText";
            // As a regular expression this is anchored and ends with "?" over one character class,
            // so it matches either an empty text or exactly one character from the class,
            // whitespace included.
            myTextBoxStartOfText.ErrorMatch = "^[\\s!\"#\\$%&\\(\\)\\*\\+,-\\.\\/0123456789:;=\\?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\\[\\]\\^_abcdefghijklmnopqrstuvwxyz{\\|}]?$";
            // The message text shown for this field; it is separate from the pattern above and
            // does not affect what the pattern matches.
            myTextBoxStartOfText.ErrorName = "The message start of text must be in the range !\"#$%&'()*+,-./0123456789:;=?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_abcdefghijklmnopqrstuvwxyz{|}";
            ValidProperties.Add(myTextBoxStartOfText.Name, true);
            myTextBoxStartOfText.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
            
            
            // Message end of text describe label
            myLabelEndOfText = new MyLabel();
            myLabelEndOfText.Name = "myLabelEndOfText";
            myLabelEndOfText.Text = "Message end of text (*):";
            
            
            // Message end of text
            myTextBoxEndOfText = new MyTextBox();
            myTextBoxEndOfText.Name = "myTextBoxEndOfText";
            // Same pattern as the start of text field: empty, or exactly one character from the
            // class.
            myTextBoxEndOfText.ErrorMatch = "^[\\s!\"#\\$%&\\(\\)\\*\\+,-\\.\\/0123456789:;=\\?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\\[\\]\\^_abcdefghijklmnopqrstuvwxyz{\\|}]?$";
            myTextBoxEndOfText.ErrorName = "The message end of text must be in the range !\"#$%&'()*+,-./0123456789:;=?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_abcdefghijklmnopqrstuvwxyz{|}";
            ValidProperties.Add(myTextBoxEndOfText.Name, true);
            myTextBoxEndOfText.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
            
            


            
            
            
           // Code encoding describe label
            myLabelCoding = new MyLabel();
            myLabelCoding.Name = "myLabelCoding";
            myLabelCoding.Text = "Tag's code encoding (*):";
            
            
            // Coding comboBox
            myComboBoxCoding = new MyComboBox();
            myComboBoxCoding.Name = "myComboBoxCoding";
            myComboBoxCoding.ItemsCollection = new List<KeyValuePair<int, string>>();
		   			// "None" with key 0 is the only entry bound now. Encodings chosen by the
		   			// command are appended later, and the list is bound again once they are in.
		   			myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(0, "None"));
		   				   				
            myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);
            ValidProperties.Add(myComboBoxCoding.Name, true);
            myComboBoxCoding.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
            
            

            
            
            // Message start index describe label
            myLabelMessageIndex = new MyLabel();
            myLabelMessageIndex.Name = "myLabelMessageIndex";
            myLabelMessageIndex.Text = "Message start index (*):";
            
            
            // Message start index index comboBox
            myComboBoxMessageIndex = new MyComboBox();
            myComboBoxMessageIndex.Name = "myComboBoxMessageIndex";
            myComboBoxMessageIndex.ItemsCollection = new List<KeyValuePair<int, string>>();
		   		// Keys and texts match: 0 to 255, which is 256 entries, so every key fits in byte
		   		// 5.
		   		int k=0;
		   		do{
		   			KeyValuePair<int, string> entry = new KeyValuePair<int, string>(k, k.ToString());
		   			myComboBoxMessageIndex.ItemsCollection.Add(entry);
		   			k++;
		   		}while(k<=255);
            myComboBoxMessageIndex.DataSource = new BindingSource(myComboBoxMessageIndex.ItemsCollection, null);
            ValidProperties.Add(myComboBoxMessageIndex.Name, true);
            myComboBoxMessageIndex.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
            
            

            
            // Message length describe label
            myLabelMessageLength = new MyLabel();
            myLabelMessageLength.Name = "myLabelMessageLength";
            myLabelMessageLength.Text = "Message length (*):";

            // Message length comboBox
            myComboBoxMessageLength = new MyComboBox();
            myComboBoxMessageLength.Name = "myComboBoxMessageLength";
            myComboBoxMessageLength.ItemsCollection = new List<KeyValuePair<int, string>>();
		   		// Key 0 means "All chars". The loop below adds keys 1 to 255 as "n chars", for 256
		   		// entries in all, each fitting in byte 6.
		   		myComboBoxMessageLength.ItemsCollection.Add(new KeyValuePair<int, string>(0, "All chars"));
		   		int l=1;
		   		do{
		   			KeyValuePair<int, string> entry = new KeyValuePair<int, string>(l, string.Format("{0} chars",l));
		   			myComboBoxMessageLength.ItemsCollection.Add(entry);
		   			l++;
		   		}while(l<=255);
            myComboBoxMessageLength.DataSource = new BindingSource(myComboBoxMessageLength.ItemsCollection, null);
            ValidProperties.Add(myComboBoxMessageLength.Name, true);
            myComboBoxMessageLength.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);

            
            


            // The warning fills its cell and spans several columns, and it is placed right under
            // the intrachar time row.
            myLabelWarning = new MyLabel();
            myLabelWarning.Dock =DockStyle.Fill;
            myLabelWarning.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            myLabelWarning.ForeColor = Color.Red;
            myLabelWarning.Margin = new Padding(15);
            myLabelWarning.Name = "myLabelWarning";
            myLabelWarning.Text = "Too low values of Intrachar Time may result in a loss of characters!";
            myLabelWarning.TextAlign = ContentAlignment.TopCenter;
            
            
            // The span and cell are set on tableLayoutPanelMain before the same label is also
            // passed to AddControlToTableLayoutPanel below.
            tableLayoutPanelMain.SetColumnSpan(myLabelWarning, 5);
            tableLayoutPanelMain.Controls.Add(this.myLabelWarning, 0, 2);
            

            
            // Any command containing "_ramrom" shows the RAM/ROM selector. The same test at the
            // end of the constructor picks which closing warning to show.
            if(_szCommand.Contains("_ramrom"))
            {
                comboBoxRAMROM.Visible = true;
            }
            
            // Adds the first controls
            AddControlToTableLayoutPanel(myLabelIntracharTimeout,   0, 0, 3);
            AddControlToTableLayoutPanel(myComboBoxIntracharTimeout, 4, 0, 3);

            AddControlToTableLayoutPanel(myLabelWarning, 0, 1,7);          
                     
            AddControlToTableLayoutPanel(myLabelEndOfMessage,  0,2,3);
            AddControlToTableLayoutPanel(myComboBoxEndOfMessage, 4,2,3);

            // Rows 0 to 2 hold the intrachar time, the warning and the end of message. row is
            // the next free row, and every branch below must advance it by one per row it fills.
            row = 3;
            
            
            
            // Two command families, "_desktop_" and "_phi22_", are tested independently. Within
            // each family the "_lf_", "_hf_" and "_uhf" bands are also tested independently, so a
            // command holding more than one of them runs more than one branch.
            if (_szCommand.Contains("_desktop_"))
     		{          			          					
          		if (_szCommand.Contains("_lf_"))
     			{
     				// In the desktop family the start and end of text rows appear only when
     				// "_with_stxetx" is present.
     				if (_szCommand.Contains("_with_stxetx"))
          			{
     					// These rows use fixed indices 3 and 4, which is correct only because
     					// nothing has been placed after row 2 yet. row is then set to 5 to
     					// follow them.
     					AddControlToTableLayoutPanel(myLabelStartOfText , 0,3,3);
     					AddControlToTableLayoutPanel(myTextBoxStartOfText,4,3,3);
     					AddControlToTableLayoutPanel(myLabelEndOfText , 0,4,3);
     					AddControlToTableLayoutPanel(myTextBoxEndOfText, 4,4,3);
     					
     					row = 5;
     				}
     				// "_custom_" suppresses the coding row and the index and length rows. Those
     				// controls are then never placed, so UpdateUserControl and GetDataFields leave
     				// bytes 2, 5 and 6 alone.
     				if(!_szCommand.Contains("_custom_"))
     				{
     					// Without "_with_enc" the coding list keeps only "None". Each suffix below
     					// appends one entry in test order, so list order is not key order. For
     					// example, ".d10" and ".k20" together give None (0), Decimal D-10 (2),
     					// Kronotech K-20 (1).
     					if (_szCommand.Contains("_with_enc"))
         				{
         					if (_szCommand.Contains(".d10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Decimal D-10"));
              				}
              				if (_szCommand.Contains(".k20"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Kronotech K-20"));
              				}
              				if (_szCommand.Contains(".k10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(7, "Kronotech K-10"));
              				}
              				if (_szCommand.Contains(".z13"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(8, "Zucchetti Z-13"));
              				}
              				if (_szCommand.Contains(".t14"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(9, "TMC T-14"));
              				}
              				if (_szCommand.Contains(".ioh"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(10, "InOut I/O-H"));
              				}
              				if (_szCommand.Contains(".io13"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(11, "InOut I/O-13"));
              				}
              				if (_szCommand.Contains(".f14"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(12, "Faac F-14"));
              				}
              				if (_szCommand.Contains(".s10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(13, "Solari S-10"));
              				}
              			}
     					
     					// A fresh BindingSource rebinds the combo box so the entries appended
     					// above appear in it.
     					myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);

             			// This row uses the running counter. For a desktop LF command with
             			// "_with_stxetx", this lands on row 5.
             			AddControlToTableLayoutPanel(myLabelCoding , 0,row,3);
             			AddControlToTableLayoutPanel(myComboBoxCoding,4,row,3);
             			row++;
     				
             			// Message start index and length are offered only with
             			// "_with_manipulation"; each takes one row.
             			if (_szCommand.Contains("_with_manipulation"))
          				{
          					AddControlToTableLayoutPanel(myLabelMessageIndex  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageIndex, 4,row,3);
     						row++;

          					AddControlToTableLayoutPanel(myLabelMessageLength  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageLength, 4,row,3);
     						row++;
     					}
     				}
     			}
     			// The HF band offers the mask and decimal encodings. The start and end of text
     			// rows here use the running counter rather than fixed rows.
     			if (_szCommand.Contains("_hf_"))
     			{
     				if (_szCommand.Contains("_with_stxetx"))
          			{
     					AddControlToTableLayoutPanel(myLabelStartOfText , 0,row,3);
     					AddControlToTableLayoutPanel(myTextBoxStartOfText,4,row,3);
     					row++;
     					AddControlToTableLayoutPanel(myLabelEndOfText , 0,row,3);
     					AddControlToTableLayoutPanel(myTextBoxEndOfText, 4,row,3);
     					row++;
     				}
     				if(!_szCommand.Contains("_custom_"))
     				{
     					if (_szCommand.Contains("_with_enc"))
         				{
         					// These keys (3, 2, 4) are the values stored in byte 2 when the entry
         					// is chosen.
         					if (_szCommand.Contains(".uid"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(3, "UID only mask"));
              				}
              				if (_szCommand.Contains(".d10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Decimal D-10"));
              				}
              				if (_szCommand.Contains(".d18"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(4, "Decimal D-18"));
              				}
         				}
     					
     					myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);

             			AddControlToTableLayoutPanel(myLabelCoding , 0,row,3);
             			AddControlToTableLayoutPanel(myComboBoxCoding,4,row,3);
             			row++;
     				
             			if (_szCommand.Contains("_with_manipulation"))
          				{
          					AddControlToTableLayoutPanel(myLabelMessageIndex  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageIndex, 4,row,3);
     						row++;

          					AddControlToTableLayoutPanel(myLabelMessageLength  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageLength, 4,row,3);
     						row++;
     					}
     				}
     			}
     			// The test string has no trailing underscore, unlike "_lf_" and "_hf_". The UHF
     			// band offers the two ASCII string encodings, keys 5 and 6.
     			if (_szCommand.Contains("_uhf"))
     			{
     				if (_szCommand.Contains("_with_stxetx"))
          			{
     					AddControlToTableLayoutPanel(myLabelStartOfText , 0,row,3);
     					AddControlToTableLayoutPanel(myTextBoxStartOfText,4,row,3);
     					row++;
     					AddControlToTableLayoutPanel(myLabelEndOfText , 0,row,3);
     					AddControlToTableLayoutPanel(myTextBoxEndOfText, 4,row,3);
     					row++;
     				}
     				if(!_szCommand.Contains("_custom_"))
     				{
     					if (_szCommand.Contains("_with_enc"))
         				{
         					if (_szCommand.Contains(".asc"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(5, "ASCII string"));
              				}
              				if (_szCommand.Contains(".nul"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(6, "NUL terminated ASCII string"));
              				}
         				}
         				
         				// Rebinds so the ASCII entries appended above are shown.
         				myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);

             			AddControlToTableLayoutPanel(myLabelCoding , 0,row,3);
             			AddControlToTableLayoutPanel(myComboBoxCoding,4,row,3);
             			row++;
     				
             			if (_szCommand.Contains("_with_manipulation"))
          				{
          					AddControlToTableLayoutPanel(myLabelMessageIndex  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageIndex, 4,row,3);
     						row++;

          					AddControlToTableLayoutPanel(myLabelMessageLength  ,  0,row,3);
     						AddControlToTableLayoutPanel(myComboBoxMessageLength, 4,row,3);
     						row++;
     					}
     				}
     			}
     		}
     		// In the PHI22 family the start and end of text rows are always placed for LF and HF,
     		// without a "_with_stxetx" test.
     		if (_szCommand.Contains("_phi22_"))
     		{
     			if (_szCommand.Contains("_lf_"))
     			{
     				AddControlToTableLayoutPanel(myLabelStartOfText , 0,row,3);
     				AddControlToTableLayoutPanel(myTextBoxStartOfText,4,row,3);
     				row++;
     				AddControlToTableLayoutPanel(myLabelEndOfText , 0,row,3);
     				AddControlToTableLayoutPanel(myTextBoxEndOfText, 4,row,3);
     				row++;
     				// Unlike the desktop family, PHI22 places the index and length rows whenever
     				// "_custom_" is absent, with no "_with_manipulation" test.
     				if(!_szCommand.Contains("_custom_"))
     				{
     					if (_szCommand.Contains("_with_enc"))
         				{
         					if (_szCommand.Contains(".d10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Decimal D-10"));
              				}
              				if (_szCommand.Contains(".k20"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Kronotech K-20"));
              				}
              				if (_szCommand.Contains(".k10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(7, "Kronotech K-10"));
              				}
              				if (_szCommand.Contains(".z13"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(8, "Zucchetti Z-13"));
              				}
              				if (_szCommand.Contains(".t14"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(9, "TMC T-14"));
              				}
              				if (_szCommand.Contains(".ioh"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(10, "InOut I/O-H"));
              				}
              				if (_szCommand.Contains(".io13"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(11, "InOut I/O-13"));
              				}
              				if (_szCommand.Contains(".f14"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(12, "Faac F-14"));
              				}
              				if (_szCommand.Contains(".s10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(13, "Solari S-10"));
              				}
              			}
     					
     					myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);
     					
									// Trace for a PHI22 LF command without "_custom_": rows 3 and
									// 4 hold start and end of text, then coding at 5, index at 6,
									// length at 7, and row ends at 8.
									AddControlToTableLayoutPanel(myLabelCoding , 0,row,3);
									AddControlToTableLayoutPanel(myComboBoxCoding,4,row,3);
									row++;
									AddControlToTableLayoutPanel(myLabelMessageIndex  ,  0,row,3);
									AddControlToTableLayoutPanel(myComboBoxMessageIndex, 4,row,3);
									row++;
									AddControlToTableLayoutPanel(myLabelMessageLength  ,  0,row,3);
									AddControlToTableLayoutPanel(myComboBoxMessageLength, 4,row,3);
									row++;
								}
     			}
     			// Same HF encodings as the desktop family (keys 3, 2, 4); the start and end of
     			// text rows are unconditional here.
     			if (_szCommand.Contains("_hf_"))
     			{
     				AddControlToTableLayoutPanel(myLabelStartOfText , 0,row,3);
     				AddControlToTableLayoutPanel(myTextBoxStartOfText,4,row,3);
     				row++;
     				AddControlToTableLayoutPanel(myLabelEndOfText , 0,row,3);
     				AddControlToTableLayoutPanel(myTextBoxEndOfText, 4,row,3);
     				row++;
     				if(!_szCommand.Contains("_custom_"))
     				{
     					if (_szCommand.Contains("_with_enc"))
         				{
         					if (_szCommand.Contains(".uid"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(3, "UID only mask"));
              				}
              				if (_szCommand.Contains(".d10"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Decimal D-10"));
              				}
              				if (_szCommand.Contains(".d18"))
              				{
              					myComboBoxCoding.ItemsCollection.Add(new KeyValuePair<int, string>(4, "Decimal D-18"));
              				}
              			}
     					
     					// Rebinds so the HF entries appended above are shown.
     					myComboBoxCoding.DataSource = new BindingSource(myComboBoxCoding.ItemsCollection, null);
     					
									AddControlToTableLayoutPanel(myLabelCoding , 0,row,3);
									AddControlToTableLayoutPanel(myComboBoxCoding,4,row,3);
									row++;
									AddControlToTableLayoutPanel(myLabelMessageIndex  ,  0,row,3);
									AddControlToTableLayoutPanel(myComboBoxMessageIndex, 4,row,3);
									row++;
									AddControlToTableLayoutPanel(myLabelMessageLength  ,  0,row,3);
									AddControlToTableLayoutPanel(myComboBoxMessageLength, 4,row,3);
									row++;
								}
     			}
     		}
     		
            // The closing warning takes the first row left free by the branches above and spans 7
            // columns. Worked trace: a desktop LF command with stxetx, encodings and manipulation
            // fills rows 3 to 7, so the warning goes on row 8.
            if(_szCommand.Contains("_ramrom"))
            {
            	AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, row,7);
            }
     		else
     		{
     			AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, row,7);
            }
        }
        
        /// <summary>
        /// Disposes the designer container only when one was assigned; it is called from
        /// Dispose(true).
        /// </summary>
        void DisposeComponents()
        {
            if (components != null) {
                components.Dispose();
            }
        }
     	
     	/// <summary>
     	/// Sets the page's font, scaling base and 450 by 380 size. The constructor calls this
     	/// before creating any field controls.
     	/// </summary>
     	void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "PrivotecKeyboardConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Copies bytes 0 to 6 of Configuration[0] into the controls that are in
        /// tableLayoutPanelConfig. Each combo box is set by looking up its stored byte as a key.
        /// </summary>
        protected override void UpdateUserControl()
        {
            // .NET's ASCIIEncoding decodes any byte above 127 as '?', so such a stored byte is
            // shown as "?".
            ASCIIEncoding ascii = new ASCIIEncoding();
                     
            // A control missing from the layout is skipped, so its byte is neither read nor shown.
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxIntracharTimeout))
            {
                try
                {
                    // If Match throws either of the exceptions caught below, the error is
                    // swallowed and the current selection stays as it was. This can happen for a
                    // stored byte with no matching key, such as 150 for intrachar time, whose keys
                    // stop at 99.
                    KeyValuePair<int, string> item = myComboBoxIntracharTimeout.Match(Convert.ToInt32(Configuration[0][0]));
					myComboBoxIntracharTimeout.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxEndOfMessage))
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxEndOfMessage.Match(Convert.ToInt32(Configuration[0][ 1]));
					myComboBoxEndOfMessage.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxCoding))
            {
                try
                {
                    KeyValuePair<int, string> item = myComboBoxCoding.Match(Convert.ToInt32(Configuration[0][ 2]));
					myComboBoxCoding.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }

            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxStartOfText))
            {
            	// Zero marks "no character", so the box is left empty instead of decoding a NUL.
            	// Any other value is decoded as one ASCII character.
            	if (Configuration[0][ 3] == 0)
                    myTextBoxStartOfText.Text = "";
                else
                	myTextBoxStartOfText.Text = ascii.GetString(Configuration[0] , 3, 1);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxEndOfText))
            {
            	// Same rule for byte 4: zero gives an empty box, anything else one decoded
            	// character.
            	if (Configuration[0][ 4] == 0)
                    myTextBoxEndOfText.Text = "";
                else
                	myTextBoxEndOfText.Text = ascii.GetString(Configuration[0] , 4, 1);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxMessageIndex))
            {
                try
                {
                    // Byte 5 is matched against keys 0 to 255, so every byte value has a matching
                    // key.
                    KeyValuePair<int, string> item = myComboBoxMessageIndex.Match(Convert.ToInt32(Configuration[0][ 5]));
					myComboBoxMessageIndex.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxMessageLength))
            {
                try
                {
                    // Byte 6 uses key 0 for "All chars" and 1 to 255 for a count, so every byte
                    // value has a matching key.
                    KeyValuePair<int, string> item = myComboBoxMessageLength.Match(Convert.ToInt32(Configuration[0][ 6]));
					myComboBoxMessageLength.SelectedItem = item;
                }
                catch (MyComboBoxKeyNotFoundException)
                {
                }
                catch (MyComboBoxValueNotFoundException)
                {
                }
            }         
        }
        
        /// <summary>
        /// Stores the fields this model shows back in their bytes (see UpdateUserControl); an empty
        /// start or end of text is stored as zero.
        /// </summary>
        protected override void GetDataFields()
        {
            // Writes only the bytes of controls present in tableLayoutPanelConfig and leaves the
            // other bytes of Configuration[0] as they were.
            ASCIIEncoding ascii = new ASCIIEncoding();

            // Each combo box key is at most 255 (99, 13, 13, 255 and 255 are the largest), so
            // Convert.ToByte does not overflow on these keys.
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxIntracharTimeout))
                Configuration[0][0] = Convert.ToByte(myComboBoxIntracharTimeout.SelectedValue);
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxEndOfMessage))
                Configuration[0][1] = Convert.ToByte(myComboBoxEndOfMessage.SelectedValue);
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxCoding))
                Configuration[0][2] = Convert.ToByte(myComboBoxCoding.SelectedValue);
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxStartOfText))
            {
                // The byte is cleared first because GetBytes writes nothing for an empty text,
                // which would otherwise leave the old character in place. One character is written
                // at offset 3.
                Configuration[0][3] = 0;
                ascii.GetBytes(myTextBoxStartOfText.Text, 0, myTextBoxStartOfText.Text.Length, Configuration[0], 3);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myTextBoxEndOfText))
            {
                // Same clear-then-write step for the end of text at offset 4; an empty text leaves
                // it at zero.
                Configuration[0][4] = 0;
                ascii.GetBytes(myTextBoxEndOfText.Text, 0, myTextBoxEndOfText.Text.Length, Configuration[0], 4);
            }
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxMessageIndex))
                Configuration[0][5] = Convert.ToByte(myComboBoxMessageIndex.SelectedValue);
            if (tableLayoutPanelConfig.Controls.Contains(myComboBoxMessageLength))
                Configuration[0][6] = Convert.ToByte(myComboBoxMessageLength.SelectedValue);
        }

        /// <summary>
        /// With disposing true, the container is released first and base.Dispose(true) still runs
        /// from the finally block if that throws. With false, only the base is called, since
        /// managed objects must not be touched then.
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
    }   
}
