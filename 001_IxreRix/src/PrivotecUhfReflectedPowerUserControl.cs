/*
 * Sweeps a UHF frequency range, reading the reflected power at each step and plotting the I, Q and
 * power values as they arrive. The constructor builds the input controls and the graph in code,
 * and fits the mode and antenna choices to the tree node's name. GetDataFields copies the inputs
 * into kHz fields and clears the curves. CallFunction1 walks those fields and hands each reading
 * to the control's thread through Invoke, where UpdateReflectedPowerMethod appends it. The graph's
 * context menu offers a CSV export of the three point lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace IxreRix
{
    public partial class PrivotecUhfReflectedPowerUserControl : MyGeneric1UserControl
    {
        /// <summary>
        /// The signature used with Invoke, so that a reading taken in CallFunction1 is plotted on
        /// the control's thread.
        /// </summary>
        private delegate void UpdateReflectedPower(int Frequency, int IValue, int QValue, double Power);
        private UpdateReflectedPower UpdateReflectedPowerDelegate = null;

        /// <summary>
        /// The node name; its suffixes decide which modes and antennas are offered.
        /// </summary>
        private string _szCommand;
        private bool _fIsRSSIEnabled;
        private PRIVOTEC_Antenna _eAntenna;
        /// <summary>
        /// Sweep bounds and step in kHz, copied from the MHz inputs by GetDataFields and read by
        /// CallFunction1.
        /// </summary>
        private int _iStartFrequency;
        private int _iStopFrequency;
        private int _iStepFrequency;

        private ZedGraph.GraphPane _tPowerGraphPane;
        /// <summary>
        /// The three lists always hold the same number of points at matching frequencies, because
        /// each reading is appended to all three at once and they are cleared together; the CSV
        /// export depends on this.
        /// </summary>
        private ZedGraph.PointPairList _tIList;
        private ZedGraph.PointPairList _tQList;
        private ZedGraph.PointPairList _tPowerList;
        private ZedGraph.LineItem _tICurve;
        private ZedGraph.LineItem _tQCurve;
        private ZedGraph.LineItem _tPowerCurve;

        /// <summary>
        /// The node's Name selects the offered options, and its FullPath goes to the base
        /// constructor together with "Read".
        /// </summary>
        public PrivotecUhfReflectedPowerUserControl(TreeNode node)
			: base(node.FullPath, "Read")
		{
            InitializeComponent();

            myLabelMode = new MyLabel();
            myLabelMode.Name = "myLabelMode";
            myLabelMode.Text = "Reflected power read mode:";
            myComboBoxMode = new MyComboBox();
            myComboBoxMode.Name = "myComboBoxMode";
            // GetDataFields reads the item keys back: mode key 1 turns RSSI on, and antenna keys
            // are cast straight to PRIVOTEC_Antenna.
            myComboBoxMode.ItemsCollection = new List<KeyValuePair<int, string>>();
            myComboBoxMode.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Return loss"));
            myComboBoxMode.DataSource = new BindingSource(myComboBoxMode.ItemsCollection, null);

            myCheckBoxAntenna = new MyCheckBox();
            myCheckBoxAntenna.Name = "myCheckBoxAntenna";
            myCheckBoxAntenna.Text = "Selective reflected power read";
            myCheckBoxAntenna.CheckedChanged += new EventHandler(myCheckBoxAntenna_CheckedChanged);
            myComboBoxAntenna = new MyComboBox();
            myComboBoxAntenna.Name = "myComboBoxAntenna";
            // Stays disabled until the selective-read box is ticked.
            myComboBoxAntenna.Enabled = false;
            myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
            myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Antenna 1"));
            myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);

            myLabelStartFrequency = new MyLabel();
            myLabelStartFrequency.Name = "myLabelStartFrequency";
            myLabelStartFrequency.Text = "Start frequency (MHz):";
            numericUpDownStartFrequency = new NumericUpDown();
            numericUpDownStartFrequency.BackColor = System.Drawing.SystemColors.Window;
            numericUpDownStartFrequency.Dock = DockStyle.Top;
            numericUpDownStartFrequency.Name = "numericUpDownStartFrequency";
            // Arrow keys do not change the value; it changes only through the spin buttons or
            // typed text.
            numericUpDownStartFrequency.InterceptArrowKeys = false;
            numericUpDownStartFrequency.ReadOnly = false;
            numericUpDownStartFrequency.DecimalPlaces = 1;
            // The range is 840 to 960 MHz in 0.5 MHz steps with one decimal, so every value
            // becomes whole kHz after the ×1000 in GetDataFields, e.g. 850.3 gives 850300.
            numericUpDownStartFrequency.Increment = new decimal(0.5);
            numericUpDownStartFrequency.Maximum = new decimal(960);
            numericUpDownStartFrequency.Minimum = new decimal(840);
            numericUpDownStartFrequency.Value = new decimal(850);
            numericUpDownStartFrequency.MouseDown += new MouseEventHandler(numericUpDown_MouseDown);
            numericUpDownStartFrequency.ValueChanged += new EventHandler(numericUpDownStartFrequency_ValueChanged);
            myLabelStopFrequency = new MyLabel();
            myLabelStopFrequency.Name = "myLabelStopFrequency";
            myLabelStopFrequency.Text = "Stop frequency (MHz):";
            numericUpDownStopFrequency = new NumericUpDown();
            numericUpDownStopFrequency.BackColor = System.Drawing.SystemColors.Window;
            numericUpDownStopFrequency.Dock = DockStyle.Top;
            numericUpDownStopFrequency.Name = "numericUpDownStopFrequency";
            numericUpDownStopFrequency.InterceptArrowKeys = false;
            numericUpDownStopFrequency.ReadOnly = false;
            numericUpDownStopFrequency.DecimalPlaces = 1;
            numericUpDownStopFrequency.Increment = new decimal(0.5);
            numericUpDownStopFrequency.Maximum = new decimal(960);
            numericUpDownStopFrequency.Minimum = new decimal(840);
            numericUpDownStopFrequency.Value = new decimal(890);
            numericUpDownStopFrequency.MouseDown += new MouseEventHandler(numericUpDown_MouseDown);
            numericUpDownStopFrequency.ValueChanged += new EventHandler(numericUpDownStopFrequency_ValueChanged);
            myLabelStepFrequency = new MyLabel();
            myLabelStepFrequency.Name = "myLabelStepFrequency";
            myLabelStepFrequency.Text = "Step frequency (MHz):";
            numericUpDownStepFrequency = new NumericUpDown();
            numericUpDownStepFrequency.BackColor = System.Drawing.SystemColors.Window;
            numericUpDownStepFrequency.Dock = DockStyle.Top;
            numericUpDownStepFrequency.Name = "numericUpDownStepFrequency";
            numericUpDownStepFrequency.InterceptArrowKeys = false;
            numericUpDownStepFrequency.ReadOnly = false;
            numericUpDownStepFrequency.DecimalPlaces = 2;
            numericUpDownStepFrequency.Increment = new decimal(0.25);
            numericUpDownStepFrequency.Maximum = new decimal(1);
            // A 0.25 MHz minimum keeps the step at 250 kHz or more, so the sweep loop always
            // advances and ends.
            numericUpDownStepFrequency.Minimum = new decimal(0.25);
            numericUpDownStepFrequency.Value = new decimal(0.5);
            numericUpDownStepFrequency.MouseDown += new MouseEventHandler(numericUpDown_MouseDown);

            zedGraphControlReflectedPower = new ZedGraph.ZedGraphControl();
            zedGraphControlReflectedPower.Dock = DockStyle.Fill;
            zedGraphControlReflectedPower.EditModifierKeys = Keys.None;
            zedGraphControlReflectedPower.LinkModifierKeys = Keys.None;
            zedGraphControlReflectedPower.Margin = new Padding(5, 10, 5, 10);
            zedGraphControlReflectedPower.Name = "zedGraphControlReflectedPower";
            zedGraphControlReflectedPower.ScrollGrace = 0;
            zedGraphControlReflectedPower.ScrollMaxX = 0;
            zedGraphControlReflectedPower.ScrollMaxY = 0;
            zedGraphControlReflectedPower.ScrollMaxY2 = 0;
            zedGraphControlReflectedPower.ScrollMinX = 0;
            zedGraphControlReflectedPower.ScrollMinY = 0;
            zedGraphControlReflectedPower.ScrollMinY2 = 0;
            // The handler adds the Export item each time ZedGraph builds the graph's context menu.
            zedGraphControlReflectedPower.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(zedGraphControlReflectedPower_ContextMenuBuilder);

            _tPowerGraphPane = zedGraphControlReflectedPower.GraphPane;
            _tIList = new ZedGraph.PointPairList();
            _tQList = new ZedGraph.PointPairList();
            _tPowerList = new ZedGraph.PointPairList();
            _tPowerGraphPane.Title.IsVisible = false;
            _tPowerGraphPane.XAxis.Title.IsVisible = false;
            // These match the default start and stop values, which are set before their
            // ValueChanged handlers are attached and so never push them to the axis.
            _tPowerGraphPane.XAxis.Scale.Min = 850;
            _tPowerGraphPane.XAxis.Scale.Max = 890;
            _tPowerGraphPane.XAxis.MajorGrid.IsVisible = true;
            _tPowerGraphPane.X2Axis.Title.IsVisible = false;
            _tPowerGraphPane.YAxis.Title.IsVisible = false;
            _tPowerGraphPane.YAxis.MajorGrid.IsVisible = true;
            _tPowerGraphPane.Y2Axis.Title.IsVisible = false;
            _tPowerGraphPane.Chart.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.SystemColors.ControlLight, 1119);
            _tPowerGraphPane.Fill = new ZedGraph.Fill(System.Drawing.Color.White, System.Drawing.SystemColors.ControlLight, 1119);
            _tPowerGraphPane.Legend.Position = ZedGraph.LegendPos.BottomCenter;
            _tPowerGraphPane.Legend.FontSpec.Family = "Tahoma";
            _tPowerGraphPane.Legend.FontSpec.Size = 16;

            ZedGraph.Line tLineI = new ZedGraph.Line(System.Drawing.Color.Blue);
            tLineI.Width = 1.5f;
            ZedGraph.Line tLineQ = new ZedGraph.Line(System.Drawing.Color.BlueViolet);
            tLineQ.Width = 1.5f;
            ZedGraph.Line tLinePower = new ZedGraph.Line(System.Drawing.Color.Red);
            tLinePower.Width = 2.0f;

            // Each curve is bound to its list, so points added later appear once the scales are
            // recomputed and the graph is redrawn.
            _tICurve = _tPowerGraphPane.AddCurve("Channel I rfp Level (dB)", _tIList, System.Drawing.Color.Blue, ZedGraph.SymbolType.None);
            _tICurve.Line = tLineI;

            _tQCurve = _tPowerGraphPane.AddCurve("Channel Q rfp Level (dB)", _tQList, System.Drawing.Color.BlueViolet, ZedGraph.SymbolType.None);
            _tQCurve.Line = tLineQ;

            _tPowerCurve = _tPowerGraphPane.AddCurve("Reflected Power (dBm)", _tPowerList, System.Drawing.Color.Red, ZedGraph.SymbolType.None);
            _tPowerCurve.Line = tLinePower;

            // Recomputes the axis scales now that the curves are added.
            zedGraphControlReflectedPower.AxisChange();

            _szCommand = node.Name;
            _fIsRSSIEnabled = false;
            _eAntenna = PRIVOTEC_Antenna.ANTENNA_1;

            UpdateReflectedPowerDelegate = new UpdateReflectedPower(UpdateReflectedPowerMethod);

            // A node name containing "_rssi" adds the RSSI mode with key 1; otherwise only return
            // loss, key 0, can be chosen and RSSI stays off.
            if (_szCommand.Contains("_rssi"))
            {
                myComboBoxMode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "RSSI"));
                // A List raises no change events, so a new BindingSource is bound for the combo to
                // show the added item.
                myComboBoxMode.DataSource = new BindingSource(myComboBoxMode.ItemsCollection, null);
            }

            // A name ending in "_d" offers antennas 1 and 2, one ending in "_q" antennas 1 to 4,
            // and any other name just antenna 1.
            if (_szCommand.EndsWith("_d"))
            {
                myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
                myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
            }

            if (_szCommand.EndsWith("_q"))
            {
                myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Antenna 2"));
                myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(3, "Antenna 3"));
                myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>(4, "Antenna 4"));
                myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
            }

            AddControlToTableLayoutPanel(myLabelMode, 0, 0, 3);
            AddControlToTableLayoutPanel(myComboBoxMode, 4, 0, 3);
            AddControlToTableLayoutPanel(myCheckBoxAntenna, 0, 1, 3);
            AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 1, 3);
            AddControlToTableLayoutPanel(myLabelStartFrequency, 0, 2, 3);
            AddControlToTableLayoutPanel(numericUpDownStartFrequency, 4, 2, 3);
            AddControlToTableLayoutPanel(myLabelStopFrequency, 0, 3, 3);
            AddControlToTableLayoutPanel(numericUpDownStopFrequency, 4, 3, 3);
            AddControlToTableLayoutPanel(myLabelStepFrequency, 0, 4, 3);
            AddControlToTableLayoutPanel(numericUpDownStepFrequency, 4, 4, 3);
            AddControlToTableLayoutPanel(zedGraphControlReflectedPower, 0, 5, 7);
        }

        private void UpdateReflectedPowerMethod(int Frequency, int IValue, int QValue, double Power)
        {
            // Frequencies arrive in kHz and are plotted in MHz, e.g. 850500 becomes 850.5,
            // matching the axis bounds taken from the MHz inputs.
            _tIList.Add((double)Frequency / 1000, IValue);
            _tQList.Add((double)Frequency / 1000, QValue);
            _tPowerList.Add((double)Frequency / 1000, Power);
            // AxisChange rescales for the new point and Invalidate queues a repaint, so the curves
            // grow while the sweep runs.
            zedGraphControlReflectedPower.AxisChange();
            zedGraphControlReflectedPower.Invalidate();
        }

        /// <summary>
        /// Reads the sweep's settings, frequencies in kHz, and empties the curves for the new
        /// sweep. Without a selective read the connected antenna answers.
        /// </summary>
        protected override void GetDataFields()
        {
            _fIsRSSIEnabled = (int)myComboBoxMode.SelectedValue == 1;
            _eAntenna = myCheckBoxAntenna.Checked ? (PRIVOTEC_Antenna)(int)myComboBoxAntenna.SelectedValue : PRIVOTEC_Antenna.ANTENNA_NONE;
            // The decimal times 1000 is truncated to int: 850.0 gives 850000, and a 0.5 step gives
            // 500.
            _iStartFrequency = (int)(numericUpDownStartFrequency.Value * 1000);
            _iStopFrequency = (int)(numericUpDownStopFrequency.Value * 1000);
            _iStepFrequency = (int)(numericUpDownStepFrequency.Value * 1000);
            // Points from the previous sweep are dropped here, so a sweep whose start is above its
            // stop leaves an empty graph.
            _tIList.Clear();
            _tQList.Clear();
            _tPowerList.Clear();
        }

        /// <summary>
        /// Reads one point per step from start to stop and plots each as it comes; the first error
        /// ends the sweep.
        /// </summary>
        protected override unsafe void CallFunction1()
        {
            int iIValue, iQValue;
            double dPower;
            // ErrorCode starts at Success so the loop runs even after a failed sweep; after a
            // failure it keeps the failing call's code.
            MethodName = "ReadReflectedPower";
            ErrorCode = PRIVOTEC_ErrorCodes.Success;
            // With the defaults, 850000 to 890000 kHz in 500 kHz steps, the loop makes 81 reads;
            // stop is included only when the span is a whole number of steps.
            for (int iFrequency = _iStartFrequency; iFrequency <= _iStopFrequency && ErrorCode == PRIVOTEC_ErrorCodes.Success; iFrequency += _iStepFrequency)
            {
                // Results come back through pointers to the locals, and the RSSI choice is passed
                // as 1 or 0.
                ErrorCode = Module1.BLUEBOX_ReadReflectedPower(Privotec.Handle, _eAntenna, iFrequency, _fIsRSSIEnabled ? 1 : 0, &iIValue, &iQValue, &dPower);
                if (ErrorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    // Invoke waits for UpdateReflectedPowerMethod to finish on the control's
                    // thread, so the lists are changed there and the next read starts only after
                    // this point is added.
                    Invoke(UpdateReflectedPowerDelegate, iFrequency, iIValue, iQValue, dPower);
                }
            }
        }

        protected override void UpdateUserControl()
        {
            // Refresh repaints at once, unlike the queued Invalidate used while points are added.
            zedGraphControlReflectedPower.AxisChange();
            zedGraphControlReflectedPower.Refresh();
        }

        /// <summary>
        /// Ties the antenna list's Enabled state to the checkbox; GetDataFields likewise reads the
        /// list only while the box is checked.
        /// </summary>
        private void myCheckBoxAntenna_CheckedChanged(object sender, EventArgs e)
        {
            if (Module1.GetCheckBoxCheckedThreadSafe(myCheckBoxAntenna))
            {
                myComboBoxAntenna.Enabled = true;
            }
            else
            {
                myComboBoxAntenna.Enabled = false;
            }
        }

        /// <summary>
        /// Selects all the text in the clicked box, so a typed value replaces it.
        /// </summary>
        private void numericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            ((NumericUpDown)sender).Select(0, ((NumericUpDown)sender).Text.Length);
        }

        /// <summary>
        /// Keeps the X axis start at the start frequency, so the graph's view follows the input
        /// before a sweep.
        /// </summary>
        private void numericUpDownStartFrequency_ValueChanged(object sender, EventArgs e)
        {
            decimal dValue = numericUpDownStartFrequency.Value;
            _tPowerGraphPane.XAxis.Scale.Min = Convert.ToDouble(dValue);
            zedGraphControlReflectedPower.AxisChange();
            zedGraphControlReflectedPower.Invalidate();
        }

        /// <summary>
        /// Does the same for the axis end and the stop frequency.
        /// </summary>
        private void numericUpDownStopFrequency_ValueChanged(object sender, EventArgs e)
        {
            decimal dValue = numericUpDownStopFrequency.Value;
            _tPowerGraphPane.XAxis.Scale.Max = Convert.ToDouble(dValue);
            zedGraphControlReflectedPower.AxisChange();
            zedGraphControlReflectedPower.Invalidate();
        }

        private void zedGraphControlReflectedPower_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, ContextMenuStrip menuStrip, System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // A new item and Click handler are made each time the menu is built, and the item is
            // inserted at position 2 among ZedGraph's own items.
            toolStripMenuItemExport = new ToolStripMenuItem("Export...");
            toolStripMenuItemExport.Click += new EventHandler(toolStripMenuItemExport_Click);
            menuStrip.Items.Insert(2, toolStripMenuItemExport);
        }

        private void toolStripMenuItemExport_Click(object sender, EventArgs e)
        {
            // Proposes a name from the current year, month, day, hour and minute; the parts are
            // not zero padded, so an hour of 9 appears as 9.
            saveFileDialogExport.FileName = string.Format("ReflectedPower_{0}_{1}_{2}_{3}_{4}.csv", 
                DateTime.Now.Year.ToString(),
                DateTime.Now.Month.ToString(),
                DateTime.Now.Day.ToString(),
                DateTime.Now.Hour.ToString(),
                DateTime.Now.Minute.ToString());
            // The file is written in saveFileDialogExport_FileOk, which the dialog raises when the
            // user confirms a name.
            saveFileDialogExport.ShowDialog();
        }

        private void saveFileDialogExport_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            StreamWriter file;
            string tLine;

            // StreamWriter creates the file or overwrites it, and the finally block closes it even
            // if a write throws.
            file = new StreamWriter(saveFileDialogExport.FileName);
            try
            {
                file.WriteLine("Frequency;I;Q;Power");
                // Rows follow _tIList's count and read Q and power at the same index, which holds
                // because the lists grow together.
                for (int i = 0; i < _tIList.Count; i++)
                {
                    // Columns are separated by semicolons; X is the frequency in MHz, and power
                    // uses the fixed-point format.
                    tLine = _tIList[i].X.ToString();
                    tLine = tLine + ";" + _tIList[i].Y.ToString();
                    tLine = tLine + ";" + _tQList[i].Y.ToString();
                    tLine = tLine + ";" + _tPowerList[i].Y.ToString("f");
                    file.WriteLine(tLine);
                }
            }
            finally
            {
                file.Close();
            }
        }
    }
}
