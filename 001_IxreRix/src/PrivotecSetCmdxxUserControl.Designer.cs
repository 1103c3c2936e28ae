using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Threading;


namespace IxreRix
{
    public partial class PrivotecSetCmdxxUserControl : MyGeneric1UserControl
	{
		private IContainer components = null;
        private String _szCommand;
        private bool _fPassThrough;

        private MyCheckBox myCheckBoxAntenna;
        private MyComboBox myComboBoxAntenna;
		private MyLabel myLabelOnOff;
		private MyOnOffUserControl myOnOffUserControl;
		private MyLabel myLabelOutputNumber;
		private MyComboBox myComboBoxOutputPeriod;
		private MyLabel myLabelPeriod;
		private MyComboBox myComboBoxPeriod;
        private MyCheckBox myCheckBoxDateTime;
		private DateTimePicker dateTimePickerDateTime;
		private MyLabel myLabelTagCoding;
		private MyComboBox myComboBoxTagCoding;
		private MyLabel myLabelKLStatusNotify;
		private MyComboBox myComboBoxKLStatusNotify;

		private PRIVOTEC_Antenna _eAntenna;
		private bool _fOnOff = false;
		private PRIVOTEC_Output _eOutput;
		private byte _bPeriod = 0;
		private String _szDatetime;
		private byte _bTagCoding = 0;
		private byte _bKLStatusNotify = 0;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#region Component Designer generated code
        public PrivotecSetCmdxxUserControl(TreeNode node) : base(node.FullPath, "Set")
        {
            Boolean fRet = false;

            try
            {
                InitializeComponent();

                _szCommand = node.Name;
                _fPassThrough = node.Name.Contains("_pass_through_");

                int iRow = 0;

                // myCheckBoxAntenna
                this.myCheckBoxAntenna = new MyCheckBox();

                this.myCheckBoxAntenna.Name = "myCheckBoxAntenna";
                this.myCheckBoxAntenna.Text = "Selective antenna on/off";
                this.myCheckBoxAntenna.CheckedChanged += new System.EventHandler(this.myCheckBoxAntenna_CheckedChanged);

                // myComboBoxAntenna
                this.myComboBoxAntenna = new MyComboBox();

                this.myComboBoxAntenna.Name = "myComboBoxAntenna";
                this.myComboBoxAntenna.Enabled = false;
                this.myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Antenna 1"));
                this.myComboBoxAntenna.DataSource = new BindingSource(this.myComboBoxAntenna.ItemsCollection, null);

// myLabelOnOff
                this.myLabelOnOff = new MyLabel();

                this.myLabelOnOff.Name = "myLabelOnOff";

                // myOnOffUserControl
                this.myOnOffUserControl = new MyOnOffUserControl();
                this.myOnOffUserControl.Name = "myOnOffUserControl";

                // myLabelOutputNumber
                this.myLabelOutputNumber = new MyLabel();

                this.myLabelOutputNumber.Name = "myLabelOutputNumber";
                this.myLabelOutputNumber.Text = "Output #:";

                // myComboBoxOutputPeriod
                this.myComboBoxOutputPeriod = new MyComboBox();

                this.myComboBoxOutputPeriod.Name = "myComboBoxOutputPeriod";
                this.myComboBoxOutputPeriod.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxOutputPeriod.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Output 1"));
                this.myComboBoxOutputPeriod.DataSource = new BindingSource(this.myComboBoxOutputPeriod.ItemsCollection, null);

                // myLabelPeriod
                this.myLabelPeriod = new MyLabel();

                this.myLabelPeriod.Name = "myLabelPeriod";
                this.myLabelPeriod.Text = "Activation period:";

                // myComboBoxPeriod
                this.myComboBoxPeriod = new MyComboBox();

                this.myComboBoxPeriod.Name = "myComboBoxPeriod";
                this.myComboBoxPeriod.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxPeriod.ItemsCollection.Add(new KeyValuePair<int, string>(128, "Off"));
                this.myComboBoxPeriod.ItemsCollection.Add(new KeyValuePair<int, string>(129, "On"));
                for (int i = 1; i < 100; i++)
                {
                    this.myComboBoxPeriod.ItemsCollection.Add(new KeyValuePair<int, string>(i, "" + i.ToString() + " sec")); 
                }
                this.myComboBoxPeriod.DataSource = new BindingSource(this.myComboBoxPeriod.ItemsCollection, null);

                // myCheckBoxDateTime
                this.myCheckBoxDateTime = new MyCheckBox();

                this.myCheckBoxDateTime.Name = "myCheckBoxDateTime";
                this.myCheckBoxDateTime.Text = "Set the PC date/date";
                this.myCheckBoxDateTime.Checked = false;
                this.myCheckBoxDateTime.CheckedChanged += new System.EventHandler(this.myCheckBoxDateTime_CheckedChanged);

                // dateTimePickerDateTime
                this.dateTimePickerDateTime = new System.Windows.Forms.DateTimePicker();

                this.dateTimePickerDateTime.CustomFormat = "dd/MM/yyyy HH:mm:ss";
                this.dateTimePickerDateTime.Dock = System.Windows.Forms.DockStyle.Top;
                this.dateTimePickerDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.dateTimePickerDateTime.MinDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                this.dateTimePickerDateTime.Name = "dateTimePickerDateTime";
                this.dateTimePickerDateTime.ShowUpDown = true;
                this.dateTimePickerDateTime.Value = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                this.dateTimePickerDateTime.Enabled = false;

                // myLabelTagCoding
                this.myLabelTagCoding = new MyLabel();

                this.myLabelTagCoding.Name = "myLabelTagCoding";
                this.myLabelTagCoding.Text = "Tag's code encoding:";

                // myComboBoxTagCoding
                this.myComboBoxTagCoding = new MyComboBox();

                this.myComboBoxTagCoding.Name = "myComboBoxTagCoding";
                this.myComboBoxTagCoding.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxTagCoding.ItemsCollection.Add(new KeyValuePair<int, string>(0, "None"));
                this.myComboBoxTagCoding.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Kronotech"));
                this.myComboBoxTagCoding.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Selecta"));
                this.myComboBoxTagCoding.DataSource = new BindingSource(this.myComboBoxTagCoding.ItemsCollection, null);

                // myLabelKLStatusNotify
                this.myLabelKLStatusNotify = new MyLabel();

                this.myLabelKLStatusNotify.Name = "myLabelKLStatusNotify";
                this.myLabelKLStatusNotify.Text = "Notify status:";

                // myComboBoxKLStatusNotify
                this.myComboBoxKLStatusNotify = new MyComboBox();

                this.myComboBoxKLStatusNotify.Name = "myComboBoxKLStatusNotify";
                this.myComboBoxKLStatusNotify.ItemsCollection = new List<KeyValuePair<int, string>>();
                this.myComboBoxKLStatusNotify.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Ok"));
                this.myComboBoxKLStatusNotify.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Fail"));
                this.myComboBoxKLStatusNotify.DataSource = new BindingSource(this.myComboBoxKLStatusNotify.ItemsCollection, null);

                #region Selezione elementi e tabella comandi
                if (_szCommand.Contains("_set_rf_on_off"))
                {                    
                    this.myLabelOnOff.Text = "RF status:";

                    if (_szCommand.EndsWith("_d"))
                    {
                        this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
                        this.myComboBoxAntenna.DataSource = new BindingSource(this.myComboBoxAntenna.ItemsCollection, null);
                    }
                    if (_szCommand.EndsWith("_q"))
                    {
                        this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
                        this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(3, "Antenna 3"));
                        this.myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(4, "Antenna 4"));
                        this.myComboBoxAntenna.DataSource = new BindingSource(this.myComboBoxAntenna.ItemsCollection, null);
                    }
                }                
                if (_szCommand.Contains("privotec_set_rf_reading_test"))
                {
                    this.myLabelOnOff.Text = "RF reading test status:";
                }
                if (_szCommand.Contains("privotec_set_output"))
                {
                    if (_szCommand.EndsWith("_2"))
                    {
                        this.myComboBoxOutputPeriod.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Output 2"));
                        this.myComboBoxOutputPeriod.DataSource = new BindingSource(this.myComboBoxOutputPeriod.ItemsCollection, null);
                    }
                }
                iRow = 0;

				if (_szCommand.Contains("_set_rf_on_off"))
				{
                    if (_szCommand.EndsWith("_d") || _szCommand.EndsWith("q"))
                    {
                        this.AddControlToTableLayoutPanel(myCheckBoxAntenna, 0, 0, 3);
                        this.AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);

                        iRow = 1;
                    }

					this.AddControlToTableLayoutPanel(myLabelOnOff, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myOnOffUserControl, 4, iRow, 3);

					iRow++;
				}

				if (_szCommand.Contains("privotec_set_rf_reading_test"))
				{
					this.AddControlToTableLayoutPanel(myLabelOnOff, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myOnOffUserControl, 4, iRow, 3);

					iRow++;
				}
				
				if (_szCommand.Contains("privotec_set_output"))
				{
					this.AddControlToTableLayoutPanel(myLabelOutputNumber, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myComboBoxOutputPeriod, 4, iRow, 3);

					iRow++;

					this.AddControlToTableLayoutPanel(myLabelPeriod, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myComboBoxPeriod, 4, iRow, 3);

					iRow++;
				}

				if (_szCommand.Contains("privotec_set_date_time"))
				{
					this.AddControlToTableLayoutPanel(myCheckBoxDateTime, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(dateTimePickerDateTime, 4, iRow, 3);

					iRow++;
				}

				if (_szCommand.Contains("privotec_set_tag_coding"))
				{
					this.AddControlToTableLayoutPanel(myLabelTagCoding, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myComboBoxTagCoding, 4, iRow, 3);

					iRow++;
				}

				if (_szCommand.Contains("klext_status_notify"))
				{
					this.AddControlToTableLayoutPanel(myLabelKLStatusNotify, 0, iRow, 3);
					this.AddControlToTableLayoutPanel(myComboBoxKLStatusNotify, 4, iRow, 3);

					iRow++;
				}
				#endregion

                fRet = true;
			}
			finally
            {
                if (!fRet)
			        base.Dispose(true);
            }
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // PrivotecSetCmdxxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecSetCmdxxUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecSetCmdxxUserControl_Load);
            this.ResumeLayout(false);
		}
		#endregion

        protected override void UpdateUserControl()
        {
            if (this.tableLayoutPanelGeneric1.Contains(this.myOnOffUserControl))
            {
                if (_fOnOff)
                    this.myOnOffUserControl.myRadioButtonOn.Checked = true;
                else
                    this.myOnOffUserControl.myRadioButtonOff.Checked = true;
            }
        }
        private void PrivotecSetCmdxxUserControl_Load(object sender, EventArgs e)
		{
			if (_szCommand.Contains("privotec_set_rf_reading_test"))
			{
				this.DisableControls();

				OnBeforeBegin();

				Thread _thread = new Thread(ThreadRead);

				_thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
				_thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");

				// Started after Load: under Mono, InvokeRequired holds once the window is made.
				BeginInvoke(new MethodInvoker(_thread.Start));
			}
		}

		private void myCheckBoxAntenna_CheckedChanged(object sender, EventArgs e)
		{
			if (this.myCheckBoxAntenna.Checked == true)
				this.myComboBoxAntenna.Enabled = true;
			else
				this.myComboBoxAntenna.Enabled = false;
		}

        private void myCheckBoxDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myCheckBoxDateTime.Checked == true)
                this.dateTimePickerDateTime.Enabled = false;
            else
                this.dateTimePickerDateTime.Enabled = true;
        }
    }
}
