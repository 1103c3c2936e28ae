namespace IxreRix
{
    public partial class BlueboxReadMultiPagexxUserControl : MyGeneric1UserControl
    {
        public BlueboxReadMultiPagexxUserControl(System.Windows.Forms.TreeNode node) : base(node.FullPath, "Read")
        {
            bool initialized = false;
            try
            {
                // This calls is required by the Windows Form Designer.
                InitializeComponent();

                // Add any initialization after the InitializeComponent() call

                _szCommand = node.Name;
                _eAntenna = BLUEBOX_Antenna.ANTENNA_1;
                _WordPage = "Page";
                if (_szCommand.Contains("TITAN") || _szCommand.Contains("ISO18K62") || _szCommand.Contains("ISO18K63")) _WordPage = "Word";
                _WordsPages = "pages";
                if (_szCommand.Contains("TITAN") || _szCommand.Contains("ISO18K62") || _szCommand.Contains("ISO18K63")) _WordsPages = "words";

                // myLabelAntenna

                myLabelAntenna = new MyLabel();
                myLabelAntenna.Name = "myLabelAntenna";
                myLabelAntenna.Text = "RF antenna #:";

                // myComboBoxAntenna

                myComboBoxAntenna = new MyComboBox();
                myComboBoxAntenna.Name = "myComboBoxAntenna";
                myComboBoxAntenna.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                myComboBoxAntenna.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(1, "Antenna 1"));
                myComboBoxAntenna.DataSource = new System.Windows.Forms.BindingSource(myComboBoxAntenna.ItemsCollection, null);

                // myLabelID

                myLabelID = new MyLabel();
                myLabelID.Name = "myLabelID";
                myLabelID.Text = "Tag's ID:";

                // ucIDSearch

                ucIDSearch = new TagIDSearchUserControl();
                ucIDSearch.Dock = System.Windows.Forms.DockStyle.Top;
                ucIDSearch.Name = "ucIDSearch";
                ucIDSearch.buttonSearch.Click += this.buttonSearch_Click;
                ValidProperties.Add(ucIDSearch.Name, true);
                ucIDSearch.ErrorName = "Type a valid ID";
                ucIDSearch.ValidityChanged += this.OnValidityChanged;

                // myLabelPassword

                myLabelPassword = new MyLabel();
                myLabelPassword.Name = "myLabelPassword";
                myLabelPassword.Text = "Password:";

                // hexTextBoxPassword

                hexTextBoxPassword = new HexTextBox();
                hexTextBoxPassword.Name = "hexTextBoxPassword";
                ValidProperties.Add(hexTextBoxPassword.Name, true);
                hexTextBoxPassword.ErrorName = "Type a valid password";
                hexTextBoxPassword.ValidityChanged += this.OnValidityChanged;

                // myLabelMemoryBank

                myLabelMemoryBank = new MyLabel();
                myLabelMemoryBank.Name = "myLabelMemoryBank";
                myLabelMemoryBank.Text = "Memory bank:";

                // myComboBoxMemoryBank

                myComboBoxMemoryBank = new MyComboBox();
                myComboBoxMemoryBank.Name = "myComboBoxMemoryBank";
                myComboBoxMemoryBank.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                myComboBoxMemoryBank.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(0, "Reserved"));
                myComboBoxMemoryBank.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(1, "EPC"));
                myComboBoxMemoryBank.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(2, "TID"));
                myComboBoxMemoryBank.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(3, "User"));
                myComboBoxMemoryBank.DataSource = new System.Windows.Forms.BindingSource(myComboBoxMemoryBank.ItemsCollection, null);

                // myLabelPageNo

                myLabelPageNo = new MyLabel();
                myLabelPageNo.Name = "myLabelPageNo";
                myLabelPageNo.Text = _WordPage + " number:";

                // myComboBoxPageNo

                myComboBoxPageNo = new MyComboBox();
                myComboBoxPageNo.Name = "myComboBoxPageNo";
                myComboBoxPageNo.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);
                myComboBoxPageNo.SelectedIndexChanged += this.myComboBoxPageNo_SelectedIndexChanged;

                // myLabelPageSize

                myLabelPageSize = new MyLabel();
                myLabelPageSize.Name = "myLabelPageSize";
                myLabelPageSize.Text = _WordPage + " size:";

                // myComboBoxPageSize

                myComboBoxPageSize = new MyComboBox();
                myComboBoxPageSize.Name = "myComboBoxPageSize";
                myComboBoxPageSize.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                myComboBoxPageSize.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(4, "4 bytes"));
                myComboBoxPageSize.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(8, "8 bytes"));
                myComboBoxPageSize.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageSize.ItemsCollection, null);
                myComboBoxPageSize.SelectedIndexChanged += this.myComboBoxPageSize_SelectedIndexChanged;

                // myLabelPageCount

                myLabelPageCount = new MyLabel();
                myLabelPageCount.Name = "myLabelPageCount";
                myLabelPageCount.Text = "Number of " + _WordsPages + ":";

                // myComboBoxPageCount

                myComboBoxPageCount = new MyComboBox();
                myComboBoxPageCount.Name = "myComboBoxPageCount";
                myComboBoxPageCount.ItemsCollection = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);
                myComboBoxPageCount.SelectedIndexChanged += this.myComboBoxPageCount_SelectedIndexChanged;

                // columnPage

                columnPage = new System.Windows.Forms.DataGridViewTextBoxColumn();
                columnPage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                columnPage.Name = "columnPage";
                columnPage.ReadOnly = true;

                // dataGridViewData

                hexDataGridViewData = new HexDataGridView();
                hexDataGridViewData.AllowUserToAddRows = false;
                hexDataGridViewData.AllowUserToDeleteRows = false;
                hexDataGridViewData.AllowUserToResizeColumns = false;
                hexDataGridViewData.AllowUserToResizeRows = false;
                hexDataGridViewData.BackgroundColor = System.Drawing.SystemColors.Window;
                hexDataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                {
                    System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
                    dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
                    dataGridViewCellStyle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
                    dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                    dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                    dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                    hexDataGridViewData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
                }
                hexDataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                hexDataGridViewData.ColumnHeadersVisible = false;
                hexDataGridViewData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {columnPage});
                hexDataGridViewData.Dock = System.Windows.Forms.DockStyle.Fill;
                hexDataGridViewData.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
                hexDataGridViewData.Name = "hexDataGridViewData";
                hexDataGridViewData.ReadOnly = true;
                hexDataGridViewData.RowHeadersWidth = 120;
                hexDataGridViewData.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                hexDataGridViewData.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
                hexDataGridViewData.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
                hexDataGridViewData.RowTemplate.Height = 25;

                // Initialization specific to each type of command
                if (_szCommand.Contains("TITAN"))
                {
                    for (int i = 0; i <= 31; i++)
                        myComboBoxPageNo.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                    for (int i = 1; i <= 32; i++)
                        myComboBoxPageCount.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);

                    hexDataGridViewData.MaxBytes = 4;
                    hexDataGridViewData.Rows.Add();
                    hexDataGridViewData.Rows[0].HeaderCell.Value = "Word nr. 0";
                }
                if (_szCommand.Contains("ISO15693"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    try { ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id); }
                    catch (System.NullReferenceException) { }

                    for (int i = 0; i <= 255; i++)
                        myComboBoxPageNo.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                    for (int i = 1; i <= 256; i++)
                        myComboBoxPageCount.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);

                    hexDataGridViewData.MaxBytes = 4;
                    hexDataGridViewData.Rows.Add();
                    hexDataGridViewData.Rows[0].HeaderCell.Value = "Page nr. 0";
                }
                if (_szCommand.Contains("ISO18K62"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 8;
                    try { ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id); }
                    catch (System.NullReferenceException) { }

                    for (int i = 0; i <= 1023; i++)
                        myComboBoxPageNo.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                    for (int i = 1; i <= 256; i++)
                        myComboBoxPageCount.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);

                    hexDataGridViewData.MaxBytes = 1;
                    hexDataGridViewData.Rows.Add();
                    hexDataGridViewData.Rows[0].HeaderCell.Value = "Word nr. 0";
                }
                if (_szCommand.Contains("ISO18K63"))
                {
                    ucIDSearch.hexTextBoxID.MaxBytes = 66;
                    try { ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id); }
                    catch (System.NullReferenceException) { }

                    hexTextBoxPassword.MaxBytes = 4;
                    byte[] Password = {0, 0, 0, 0};
                    hexTextBoxPassword.WriteBytes(Password);

                    for (int i = 0; i <= 1023; i++)
                        myComboBoxPageNo.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageNo.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageNo.ItemsCollection, null);

                    for (int i = 1; i <= 256; i++)
                        myComboBoxPageCount.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(i, i.ToString()));
                    myComboBoxPageCount.DataSource = new System.Windows.Forms.BindingSource(myComboBoxPageCount.ItemsCollection, null);

                    hexDataGridViewData.MaxBytes = 2;
                    hexDataGridViewData.Rows.Add();
                    hexDataGridViewData.Rows[0].HeaderCell.Value = "Word nr. 0";
                }
                int row = 0;
                if (_szCommand.EndsWith("_d"))
                {
                    myComboBoxAntenna.ItemsCollection.Add(new System.Collections.Generic.KeyValuePair<int, string>(2, "Antenna 2"));
                    myComboBoxAntenna.DataSource = new System.Windows.Forms.BindingSource(myComboBoxAntenna.ItemsCollection, null);
                }

                // Add the controls
                if (_szCommand.EndsWith("_n")) _eAntenna = BLUEBOX_Antenna.ANTENNA_NONE;
                else
                {
                    AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
                    AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
                    row = 1;
                }
                if (_szCommand.Contains("TITAN"))
                {
                    AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageCount, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageCount, 4, row, 3); row++;
                }
                if (_szCommand.Contains("ISO15693"))
                {
                    AddControlToTableLayoutPanel(myLabelID, 0, row, 3); AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageSize, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageSize, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageCount, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageCount, 4, row, 3); row++;
                }
                if (_szCommand.Contains("ISO18K62"))
                {
                    AddControlToTableLayoutPanel(myLabelID, 0, row, 3); AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageCount, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageCount, 4, row, 3); row++;
                }
                if (_szCommand.Contains("ISO18K63"))
                {
                    AddControlToTableLayoutPanel(myLabelID, 0, row, 3); AddControlToTableLayoutPanel(ucIDSearch, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPassword, 0, row, 3); AddControlToTableLayoutPanel(hexTextBoxPassword, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelMemoryBank, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxMemoryBank, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageNo, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageNo, 4, row, 3); row++;
                    AddControlToTableLayoutPanel(myLabelPageCount, 0, row, 3); AddControlToTableLayoutPanel(myComboBoxPageCount, 4, row, 3); row++;
                }
                AddControlToTableLayoutPanel(hexDataGridViewData, 0, row, 7);
                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Dispose of objects you've added to the component
                if (disposing && components is not null)
                    components.Dispose();
            }
            finally
            {
                // Invoke the base class dispose method
                base.Dispose(disposing);
            }
        }

        #region "Windows Form Designer generated code "

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BlueboxReadMultiPagexxUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);
        }

        #endregion

        // Field members
        private MyLabel myLabelAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelID;
        private TagIDSearchUserControl ucIDSearch;
        private MyLabel myLabelPassword;
        private HexTextBox hexTextBoxPassword;
        private MyLabel myLabelMemoryBank;
        private MyComboBox myComboBoxMemoryBank;
        private MyLabel myLabelPageAddress;
        private MyTextBox myTextBoxPageAddress;
        private MyLabel myLabelPageNo;
        private MyComboBox myComboBoxPageNo;
        private MyLabel myLabelPageCount;
        private MyComboBox myComboBoxPageCount;
        private MyLabel myLabelPageSize;
        private MyComboBox myComboBoxPageSize;
        private HexDataGridView hexDataGridViewData;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPage;

        private string _szCommand;
        private string _WordPage;
        private string _WordsPages;
        private BLUEBOX_Antenna _eAntenna;
        private byte[] _TagCode;
        private BLUEBOX_ISO18K6C_Bank _MemoryBank;
        private byte[] _Password;
        private int _PageNo, _PageSize, _PageCount;
        private byte[] _TagData;

        protected override void UpdateUserControl()
        {
            // Update the DataGridViews
            if (tableLayoutPanelGeneric1.Contains(hexDataGridViewData))
            {
                hexDataGridViewData.WriteBytes(_TagData, 0, 0, hexDataGridViewData.Rows.Count -1);
            }
        }

        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            DisableControls();

            OnBeforeBegin();

            // Fires a thread to do the search
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadSearch));
            t.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            t.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            t.Start();
        }

        private void UIDsForm_UIDAvailable(object sender, System.EventArgs e)
        {
            Module1.WriteHexTextBoxBytes(ucIDSearch.hexTextBoxID, Privotec.Id);
        }
    }
}
