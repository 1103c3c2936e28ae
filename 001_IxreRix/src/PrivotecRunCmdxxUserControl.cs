/*
 * Builds a run panel for one tag command, picked from the name of the tree node it is created
 * from: substrings of that name decide which ID, password and chart controls are laid out and
 * which native read is called. Before a run, GetDataFields takes the tag ID and password bytes
 * from the boxes and empties the chart lists. CallFunction then reads the sensor and leaves the
 * values in the reading fields; the Magnus readings go through Invoke onto the UI thread.
 * UpdateUserControl appends the latest readings to each chart on the panel, all at one shared
 * sample index that wraps after 100. A separate thread, started by the search button, looks up a
 * tag ID and writes it into the ID box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using ZedGraph;

namespace IxreRix
{
	/// <summary>
	/// Panel whose layout and device call both come from the command string kept in _szCommand; the
	/// base class supplies the layout panel, the Sample counter, the run worker and the error and
	/// method-name reporting.
	/// </summary>
	public class PrivotecRunCmdxxUserControl : MyRunUserControl
	{
		private MyLabel myLabelID;
		/// <summary>
		/// Search control that holds the tag ID box actually laid out and read; its button starts
		/// ThreadSearch.
		/// </summary>
		private TagIDSearchUserControl ucIDSearch;
		/// <summary>
		/// Plain ID box; GetDataFields reads it only when it sits inside the layout panel.
		/// </summary>
		private HexTextBox hexTextBoxID;
		private MyLabel myLabelPassword;
		private HexTextBox hexTextBoxPassword;
		/// <summary>
		/// The four charts are all built in the constructor, but only those the command name
		/// selects are added to the layout panel, and later steps check that membership before
		/// touching a chart.
		/// </summary>
		private ZedGraph.ZedGraphControl zedGraphControlMagnusSxSensorCode;
		private ZedGraph.ZedGraphControl zedGraphControlMagnusSxTemperature;
		private ZedGraph.ZedGraphControl zedGraphControlCyclonTemperature;
		private ZedGraph.ZedGraphControl zedGraphControlCyclonPressure;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Both delegates are created in the constructor and passed to Invoke in CallFunction, so
		/// the setters run on the thread that owns the control.
		/// </summary>
		private PrivotecRunCmdxxUserControl.UpdateMagnusSxSensorCode UpdateMagnusSxSensorCodeDelegate;
		private PrivotecRunCmdxxUserControl.UpdateMagnusSxTemperature UpdateMagnusSxTemperatureDelegate;
		/// <summary>
		/// Node name; the constructor, CallFunction and the search all match substrings in it, so
		/// renaming a node changes the layout and the native call chosen.
		/// </summary>
		private string _szCommand;
		/// <summary>
		/// Byte buffers filled by GetDataFields and pinned in CallFunction for the native reads;
		/// they stay null until GetDataFields assigns them.
		/// </summary>
		private byte[] _TagCode;
		private byte[] _Password;
		private GraphPane _MagnusSxSensorCodeGraphPane;
		/// <summary>
		/// Each PointPairList is bound to a curve by AddCurve, so adding points to the list and
		/// repainting is all it takes to extend the plotted line.
		/// </summary>
		private PointPairList _MagnusSxSensorCodeList;
		private LineItem _MagnusSxSensorCodeCurve;
		private GraphPane _MagnusSxTemperatureGraphPane;
		private PointPairList _MagnusSxTemperatureCodeList;
		private LineItem _MagnusSxTemperatureCodeCurve;
		private PointPairList _MagnusSxTemperatureList;
		private LineItem _MagnusSxTemperatureCurve;
		private GraphPane _CyclonTemperatureGraphPane;
		private PointPairList _CyclonAmbientTemperatureList;
		private LineItem _CyclonAmbientTemperatureCurve;
		private PointPairList _CyclonContactTemperatureList;
		private LineItem _CyclonContactTemperatureCurve;
		private GraphPane _CyclonPressureGraphPane;
		private PointPairList _CyclonPressureList;
		private LineItem _CyclonPressureCurve;

		/// <summary>
		/// Latest readings: CallFunction or the two setters write them, and UpdateUserControl plots
		/// whatever values are held when it runs, so a failed read leaves the previous value to be
		/// plotted again.
		/// </summary>
		private ushort _SensorCode;
		private ushort _TemperatureCode;
		private double _Temperature;
		private double _AmbientTemperature;
		private double _ContactTemperature;
		private double _Pressure;

		/// <summary>
		/// Signatures match SetMagnusSxSensorCode and SetMagnusSxTemperature so Invoke can pass the
		/// raw readings as arguments.
		/// </summary>
		private delegate void UpdateMagnusSxSensorCode(ushort sensorCode);
		private delegate void UpdateMagnusSxTemperature(ushort temperatureCode, double temperature);

      /// <summary>
      /// The node's FullPath goes to the base constructor, while node.Name becomes the command
      /// string that selects controls and calls.
      /// </summary>
      public PrivotecRunCmdxxUserControl(TreeNode node)
         : base(node.FullPath)
      {
         try
         {
            // Runs first so the designer settings on the user control itself are in place before
            // the child controls and charts are created.
            InitializeComponent();

            this._szCommand = node.Name;
            // The worker hands the Magnus readings to the UI thread through these.
            this.UpdateMagnusSxSensorCodeDelegate = new UpdateMagnusSxSensorCode(this.SetMagnusSxSensorCode);
            this.UpdateMagnusSxTemperatureDelegate = new UpdateMagnusSxTemperature(this.SetMagnusSxTemperature);

            this.myLabelID = new MyLabel();
            this.myLabelID.Name = "myLabelID";
            this.myLabelID.Text = "Tag ID:";

            this.ucIDSearch = new TagIDSearchUserControl();
            this.ucIDSearch.Name = "ucIDSearch";
            this.ucIDSearch.Dock = DockStyle.Top;
            // Hooks the search button here, because the search control exposes its button rather
            // than raising its own event.
            this.ucIDSearch.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.ucIDSearch.ErrorName = "Type a valid ID";
            // Each input box reports validity changes to the base class, which can then enable or
            // block the run.
            this.ucIDSearch.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(base.OnValidityChanged);

            this.hexTextBoxID = new HexTextBox();
            this.hexTextBoxID.Name = "hexTextBoxID";
            this.hexTextBoxID.ErrorName = "Type a valid ID";
            this.hexTextBoxID.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(base.OnValidityChanged);

            this.myLabelPassword = new MyLabel();
            this.myLabelPassword.Name = "myLabelPassword";
            this.myLabelPassword.Text = "Password:";

            this.hexTextBoxPassword = new HexTextBox();
            this.hexTextBoxPassword.Name = "hexTextBoxPassword";
            this.hexTextBoxPassword.ErrorName = "Type a valid password";
            this.hexTextBoxPassword.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(base.OnValidityChanged);

            // 
            // zedGraphControlMagnusSxSensorCode
            // 
            this.zedGraphControlMagnusSxSensorCode = new ZedGraph.ZedGraphControl();
            this.zedGraphControlMagnusSxSensorCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlMagnusSxSensorCode.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlMagnusSxSensorCode.LinkModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlMagnusSxSensorCode.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.zedGraphControlMagnusSxSensorCode.Name = "zedGraphControlMagnusSxSensorCode";
            this.zedGraphControlMagnusSxSensorCode.ScrollGrace = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMaxX = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMaxY = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMaxY2 = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMinX = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMinY = 0D;
            this.zedGraphControlMagnusSxSensorCode.ScrollMinY2 = 0D;

            // The pane is cached so UpdateUserControl and the model-specific axis changes below
            // can reach it without going through the control.
            this._MagnusSxSensorCodeGraphPane = this.zedGraphControlMagnusSxSensorCode.GraphPane;
            this._MagnusSxSensorCodeList = new PointPairList();
            this._MagnusSxSensorCodeGraphPane.Title.IsVisible = false;
            this._MagnusSxSensorCodeGraphPane.XAxis.Title.IsVisible = false;
            // X is fixed to 0..100 because UpdateUserControl wraps the sample index back to 0 once
            // it would pass 100.
            this._MagnusSxSensorCodeGraphPane.XAxis.Scale.Min = 0;
            this._MagnusSxSensorCodeGraphPane.XAxis.Scale.Max = 100;
            this._MagnusSxSensorCodeGraphPane.XAxis.MajorGrid.IsVisible = true;
            this._MagnusSxSensorCodeGraphPane.X2Axis.Title.IsVisible = false;
            this._MagnusSxSensorCodeGraphPane.YAxis.Title.IsVisible = false;
            this._MagnusSxSensorCodeGraphPane.YAxis.MajorGrid.IsVisible = true;
            this._MagnusSxSensorCodeGraphPane.YAxis.Scale.Min = 0;
            this._MagnusSxSensorCodeGraphPane.Y2Axis.Title.IsVisible = false;
            this._MagnusSxSensorCodeGraphPane.Chart.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._MagnusSxSensorCodeGraphPane.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._MagnusSxSensorCodeGraphPane.Legend.Position = LegendPos.BottomCenter;
            this._MagnusSxSensorCodeGraphPane.Legend.FontSpec.Family = "Tahoma";
            this._MagnusSxSensorCodeGraphPane.Legend.FontSpec.Size = 16;
            // AddCurve ties the list to the curve; replacing the list object later would detach
            // it, so later code only clears and refills it.
            LineItem lineItem1 = this._MagnusSxSensorCodeGraphPane.AddCurve("Sensor Code", this._MagnusSxSensorCodeList, Color.Red, SymbolType.None);
            this._MagnusSxSensorCodeCurve = lineItem1;
            lineItem1.Line = new Line(Color.Red);
            lineItem1.Line.Width = 2.0f;
            // AxisChange recomputes the scales after the settings above and Invalidate asks for a
            // repaint; the same pair follows every later change to a chart.
            this.zedGraphControlMagnusSxSensorCode.AxisChange();
            this.zedGraphControlMagnusSxSensorCode.Invalidate();

            // 
            // zedGraphControlMagnusSxTemperature
            // 
            this.zedGraphControlMagnusSxTemperature = new ZedGraph.ZedGraphControl();
            this.zedGraphControlMagnusSxTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlMagnusSxTemperature.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlMagnusSxTemperature.LinkModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlMagnusSxTemperature.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.zedGraphControlMagnusSxTemperature.Name = "zedGraphControlMagnusSxTemperature";
            this.zedGraphControlMagnusSxTemperature.ScrollGrace = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMaxX = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMaxY = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMaxY2 = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMinX = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMinY = 0D;
            this.zedGraphControlMagnusSxTemperature.ScrollMinY2 = 0D;
            this._MagnusSxTemperatureGraphPane = this.zedGraphControlMagnusSxTemperature.GraphPane;
            this._MagnusSxTemperatureCodeList = new PointPairList();
            this._MagnusSxTemperatureList = new PointPairList();
            this._MagnusSxTemperatureGraphPane.Title.IsVisible = false;
            this._MagnusSxTemperatureGraphPane.XAxis.Title.IsVisible = false;
            this._MagnusSxTemperatureGraphPane.XAxis.Scale.Min = 0;
            this._MagnusSxTemperatureGraphPane.XAxis.Scale.Max = 100;
            this._MagnusSxTemperatureGraphPane.XAxis.MajorGrid.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.YAxis.Title.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.YAxis.Title.Text = "Temperature Code";
            this._MagnusSxTemperatureGraphPane.YAxis.MajorGrid.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.YAxis.Scale.Min = 0;
            // The left axis carries the raw temperature code and the right axis the temperature in
            // degrees, each with its own fixed range.
            this._MagnusSxTemperatureGraphPane.YAxis.Scale.Max = 4095;
            this._MagnusSxTemperatureGraphPane.Y2Axis.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.Y2Axis.Title.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.Y2Axis.Title.Text = "Temperature [°C]";
            this._MagnusSxTemperatureGraphPane.Y2Axis.MajorGrid.IsVisible = true;
            this._MagnusSxTemperatureGraphPane.Y2Axis.Scale.Min = 0;
            this._MagnusSxTemperatureGraphPane.Y2Axis.Scale.Max = 50;
            this._MagnusSxTemperatureGraphPane.Chart.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._MagnusSxTemperatureGraphPane.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._MagnusSxTemperatureGraphPane.Legend.Position = LegendPos.BottomCenter;
            this._MagnusSxTemperatureGraphPane.Legend.FontSpec.Family = "Tahoma";
            this._MagnusSxTemperatureGraphPane.Legend.FontSpec.Size = 16;
            Line line1 = new Line(Color.Red);
            line1.Width = 2.0f;
            Line line2 = new Line(Color.Blue);
            line2.Width = 2.0f;
            LineItem lineItem2 = this._MagnusSxTemperatureGraphPane.AddCurve("Temperature Code", this._MagnusSxTemperatureCodeList, Color.Red, SymbolType.None);
            this._MagnusSxTemperatureCodeCurve = lineItem2;
            lineItem2.Line = line1;
            LineItem lineItem3 = this._MagnusSxTemperatureGraphPane.AddCurve("Temperature [°C]", this._MagnusSxTemperatureList, Color.Blue, SymbolType.None);
            this._MagnusSxTemperatureCurve = lineItem3;
            // Sends the degree curve to the right-hand axis; without this it would be drawn
            // against the 0..4095 code scale.
            lineItem3.IsY2Axis = true;
            this._MagnusSxTemperatureCurve.Line = line2;
            this.zedGraphControlMagnusSxTemperature.AxisChange();
            this.zedGraphControlMagnusSxTemperature.Invalidate();

            // 
            // zedGraphControlCyclonTemperature
            // 
            this.zedGraphControlCyclonTemperature = new ZedGraph.ZedGraphControl();
            this.zedGraphControlCyclonTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlCyclonTemperature.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlCyclonTemperature.LinkModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlCyclonTemperature.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.zedGraphControlCyclonTemperature.Name = "zedGraphControlCyclonTemperature";
            this.zedGraphControlCyclonTemperature.ScrollGrace = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMaxX = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMaxY = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMaxY2 = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMinX = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMinY = 0D;
            this.zedGraphControlCyclonTemperature.ScrollMinY2 = 0D;
            this._CyclonTemperatureGraphPane = this.zedGraphControlCyclonTemperature.GraphPane;
            this._CyclonAmbientTemperatureList = new PointPairList();
            this._CyclonContactTemperatureList = new PointPairList();
            this._CyclonTemperatureGraphPane.Title.IsVisible = false;
            this._CyclonTemperatureGraphPane.XAxis.Title.IsVisible = false;
            this._CyclonTemperatureGraphPane.XAxis.Scale.Min = 0;
            this._CyclonTemperatureGraphPane.XAxis.Scale.Max = 100;
            this._CyclonTemperatureGraphPane.XAxis.MajorGrid.IsVisible = true;
            this._CyclonTemperatureGraphPane.YAxis.Title.IsVisible = true;
            this._CyclonTemperatureGraphPane.YAxis.Title.Text = "Ambient Temperature [°C]";
            this._CyclonTemperatureGraphPane.YAxis.MajorGrid.IsVisible = true;
            // Both temperature axes share the range -40..85, so the ambient and contact curves can
            // be compared directly.
            this._CyclonTemperatureGraphPane.YAxis.Scale.Min = -40;
            this._CyclonTemperatureGraphPane.YAxis.Scale.Max = 85;
            this._CyclonTemperatureGraphPane.Y2Axis.IsVisible = true;
            this._CyclonTemperatureGraphPane.Y2Axis.Title.IsVisible = true;
            this._CyclonTemperatureGraphPane.Y2Axis.Title.Text = "Contact Temperature [°C]";
            this._CyclonTemperatureGraphPane.Y2Axis.MajorGrid.IsVisible = true;
            this._CyclonTemperatureGraphPane.Y2Axis.Scale.Min = -40;
            this._CyclonTemperatureGraphPane.Y2Axis.Scale.Max = 85;
            this._CyclonTemperatureGraphPane.Chart.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._CyclonTemperatureGraphPane.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._CyclonTemperatureGraphPane.Legend.Position = LegendPos.BottomCenter;
            this._CyclonTemperatureGraphPane.Legend.FontSpec.Family = "Tahoma";
            this._CyclonTemperatureGraphPane.Legend.FontSpec.Size = 16;
            Line line3 = new Line(Color.Red);
            line3.Width = 2.0f;
            Line line4 = new Line(Color.Blue);
            line4.Width = 2.0f;
            LineItem lineItem4 = this._CyclonTemperatureGraphPane.AddCurve("Ambient Temperature [°C]", this._CyclonAmbientTemperatureList, Color.Red, SymbolType.None);
            this._CyclonAmbientTemperatureCurve = lineItem4;
            lineItem4.Line = line3;
            LineItem lineItem5 = this._CyclonTemperatureGraphPane.AddCurve("Contact Temperature [°C]", this._CyclonContactTemperatureList, Color.Blue, SymbolType.None);
            this._CyclonContactTemperatureCurve = lineItem5;
            // Contact temperature is plotted against the right axis, ambient against the left.
            lineItem5.IsY2Axis = true;
            this._CyclonContactTemperatureCurve.Line = line4;
            this.zedGraphControlCyclonTemperature.AxisChange();
            this.zedGraphControlCyclonTemperature.Invalidate();

            // 
            // zedGraphControlCyclonPressure
            // 
            this.zedGraphControlCyclonPressure = new ZedGraph.ZedGraphControl();
            this.zedGraphControlCyclonPressure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControlCyclonPressure.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlCyclonPressure.LinkModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControlCyclonPressure.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.zedGraphControlCyclonPressure.Name = "zedGraphControlCyclonPressure";
            this.zedGraphControlCyclonPressure.ScrollGrace = 0D;
            this.zedGraphControlCyclonPressure.ScrollMaxX = 0D;
            this.zedGraphControlCyclonPressure.ScrollMaxY = 0D;
            this.zedGraphControlCyclonPressure.ScrollMaxY2 = 0D;
            this.zedGraphControlCyclonPressure.ScrollMinX = 0D;
            this.zedGraphControlCyclonPressure.ScrollMinY = 0D;
            this.zedGraphControlCyclonPressure.ScrollMinY2 = 0D;
            this._CyclonPressureGraphPane = this.zedGraphControlCyclonPressure.GraphPane;
            this._CyclonPressureList = new PointPairList();
            this._CyclonPressureGraphPane.Title.IsVisible = false;
            this._CyclonPressureGraphPane.XAxis.Title.IsVisible = false;
            this._CyclonPressureGraphPane.XAxis.Scale.Min = 0;
            this._CyclonPressureGraphPane.XAxis.Scale.Max = 100;
            this._CyclonPressureGraphPane.XAxis.MajorGrid.IsVisible = true;
            this._CyclonPressureGraphPane.X2Axis.Title.IsVisible = false;
            this._CyclonPressureGraphPane.YAxis.Title.IsVisible = false;
            this._CyclonPressureGraphPane.YAxis.MajorGrid.IsVisible = true;
            this._CyclonPressureGraphPane.YAxis.Scale.Min = 0;
            // Pressure uses one left axis fixed at 0..14, matching the bar unit in the curve
            // label.
            this._CyclonPressureGraphPane.YAxis.Scale.Max = 14;
            this._CyclonPressureGraphPane.Y2Axis.Title.IsVisible = false;
            this._CyclonPressureGraphPane.Chart.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._CyclonPressureGraphPane.Fill = new Fill(Color.White, SystemColors.ControlLight, 1119);
            this._CyclonPressureGraphPane.Legend.Position = LegendPos.BottomCenter;
            this._CyclonPressureGraphPane.Legend.FontSpec.Family = "Tahoma";
            this._CyclonPressureGraphPane.Legend.FontSpec.Size = 16;
            Line line5 = new Line(Color.Red);
            line5.Width = 2.0f;
            LineItem lineItem6 = this._CyclonPressureGraphPane.AddCurve("Pressure [bar]", this._CyclonPressureList, Color.Red, SymbolType.None);
            this._CyclonPressureCurve = lineItem6;
            lineItem6.Line = line5;
            this.zedGraphControlCyclonPressure.AxisChange();
            this.zedGraphControlCyclonPressure.Invalidate();

            // The search control starts out marked valid in the base class's table; its
            // ValidityChanged events update that entry later.
            this.ValidProperties.Add(this.ucIDSearch.Name, true);

            // Default
            this.ucIDSearch.hexTextBoxID.MaxBytes = 66;
            // If Privotec.Id is not available, the NullReferenceException is swallowed and the ID
            // box is simply left empty, so the panel can still open.
            try
            {
               this.ucIDSearch.hexTextBoxID.WriteBytes(Privotec.Id);
            }
            catch (NullReferenceException) { }
            this.hexTextBoxPassword.MaxBytes = 4;
            // A four-byte default fills the password box so it holds bytes before the user edits
            // it.
            byte[] defaultPassword = new byte[4];
            defaultPassword[0] = 0x0;
            defaultPassword[1] = 0x0;
            defaultPassword[2] = 0x0;
            defaultPassword[3] = 0x0;
            this.hexTextBoxPassword.WriteBytes(defaultPassword);

            // The sensor-code Y maximum depends on the model named in the command; a command
            // naming neither S2 nor S3 keeps the top set by the earlier AxisChange.
            if (this._szCommand.Contains("MAGNUS_S2"))
            {
               this._MagnusSxSensorCodeGraphPane.YAxis.Scale.Max = 31;
               this.zedGraphControlMagnusSxSensorCode.AxisChange();
               this.zedGraphControlMagnusSxSensorCode.Invalidate();
            }
            if (this._szCommand.Contains("MAGNUS_S3"))
            {
               this._MagnusSxSensorCodeGraphPane.YAxis.Scale.Max = 511;
               this.zedGraphControlMagnusSxSensorCode.AxisChange();
               this.zedGraphControlMagnusSxSensorCode.Invalidate();
            }

            // y is the next free row. For a command holding MAGNUS_S, read_sensor_code and
            // read_temperature, ID and password take rows 0 and 1, the sensor chart row 2 and the
            // temperature chart row 3.
            int y = 0;
            // MAGNUS_S matches both the S2 and S3 commands, so the two models share one layout.
            if (this._szCommand.Contains("MAGNUS_S"))
            {
               this.AddControlToTableLayoutPanel(this.myLabelID, 0, 0, 3);
               this.AddControlToTableLayoutPanel(this.ucIDSearch, 4, 0, 3);
               this.AddControlToTableLayoutPanel(this.myLabelPassword, 0, 1, 3);
               this.AddControlToTableLayoutPanel(this.hexTextBoxPassword, 4, 1, 3);

               y = 2;
               // With no sensor-code chart, y stays 2 and the temperature chart moves up into row
               // 2.
               if (this._szCommand.Contains("read_sensor_code"))
               {
                  this.AddControlToTableLayoutPanel(this.zedGraphControlMagnusSxSensorCode, 0, 2, 7);
                  y = 3;
               }
               if (this._szCommand.Contains("read_temperature"))
               {
                  this.AddControlToTableLayoutPanel(this.zedGraphControlMagnusSxTemperature, 0, y, 7);
                  y = y + 1;
               }
            }

            // For a CYCLON command y starts at 0, so ID and password take rows 0 and 1; with only
            // read_pressure, the pressure chart takes row 2.
            if (this._szCommand.Contains("CYCLON"))
            {
               this.AddControlToTableLayoutPanel(this.myLabelID, 0, y, 3);
               this.AddControlToTableLayoutPanel(this.ucIDSearch, 4, y, 3);
               y = y + 1;

               this.AddControlToTableLayoutPanel(this.myLabelPassword, 0, y, 3);
               this.AddControlToTableLayoutPanel(this.hexTextBoxPassword, 4, y, 3);
               y = y + 1;

               if (this._szCommand.Contains("read_temperature"))
               {
                  this.AddControlToTableLayoutPanel(this.zedGraphControlCyclonTemperature, 0, y, 7);
                  y = y + 1;
               }
               if (this._szCommand.Contains("read_pressure"))
               {
                  this.AddControlToTableLayoutPanel(this.zedGraphControlCyclonPressure, 0, y, 7);
               }
            }
         }
         catch 
         {
            // On any failure during construction the half-built control's resources are released
            // through the base class before the exception is rethrown to the caller.
            base.Dispose(true);
            throw;
         }
      }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
         try
         {
            // components is released only when disposing is true; the finally block makes sure the
            // base class is disposed even if that call throws.
            if (disposing)
            {
               if (components != null)
               {
                  components.Dispose();
               }
            }
         }
         finally
         {
            base.Dispose(disposing);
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
			// PrivotecRunCmdxxUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecRunCmdxxUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Adds one point per visible chart at the current sample index. Example: with Sample at
		/// 100 the increment gives 101, which is more than 100, so Sample returns to 0, each shown
		/// list is cleared and restarted with a single point at X = 0.
		/// </summary>
		protected override void UpdateUserControl()
		{
			// This.Sample is the counter kept by the base class. It advances once per update, so
			// every chart block below plots at the same X.
			this.Sample++;
			bool resetSamples = this.Sample > 100;
			if (resetSamples)
				this.Sample = 0;

			// Membership in the layout panel's own Controls decides whether a chart exists for
			// this command, so charts that were never added are skipped.
			if (this.tableLayoutPanelRun.Controls.Contains(this.zedGraphControlMagnusSxSensorCode))
			{
				if (resetSamples)
				{
					this._MagnusSxSensorCodeList.Clear();
               // After a wrap the first point goes to X = 0 rather than Sample, although both are
               // 0 at this moment.
               this._MagnusSxSensorCodeList.Add(0.0, (double)this._SensorCode);
				}
				else
               this._MagnusSxSensorCodeList.Add((double)this.Sample, (double)this._SensorCode);

				this.zedGraphControlMagnusSxSensorCode.AxisChange();
				this.zedGraphControlMagnusSxSensorCode.Invalidate();
			}

			// Both Magnus temperature lists are cleared and filled together, so their points stay
			// at matching X values.
			if (this.tableLayoutPanelRun.Controls.Contains(this.zedGraphControlMagnusSxTemperature))
			{
				if (resetSamples)
				{
               this._MagnusSxTemperatureCodeList.Clear();
               this._MagnusSxTemperatureList.Clear();
               this._MagnusSxTemperatureCodeList.Add(0.0, (double)this._TemperatureCode);
               this._MagnusSxTemperatureList.Add(0.0, this._Temperature);
				}
				else
				{
               this._MagnusSxTemperatureCodeList.Add((double)this.Sample, (double)this._TemperatureCode);
               this._MagnusSxTemperatureList.Add((double)this.Sample, this._Temperature);
				}

				this.zedGraphControlMagnusSxTemperature.AxisChange();
				this.zedGraphControlMagnusSxTemperature.Invalidate();
			}

			// Ambient and contact points are added at the same X, one per update, so the two lists
			// always have equal length.
			if (this.tableLayoutPanelRun.Controls.Contains(this.zedGraphControlCyclonTemperature))
			{
				if (resetSamples)
				{
					this._CyclonAmbientTemperatureList.Clear();
					this._CyclonContactTemperatureList.Clear();
					this._CyclonAmbientTemperatureList.Add(0.0, this._AmbientTemperature);
					this._CyclonContactTemperatureList.Add(0.0, this._ContactTemperature);
				}
				else
				{
					this._CyclonAmbientTemperatureList.Add((double)this.Sample, this._AmbientTemperature);
					this._CyclonContactTemperatureList.Add((double)this.Sample, this._ContactTemperature);
				}

				this.zedGraphControlCyclonTemperature.AxisChange();
				this.zedGraphControlCyclonTemperature.Invalidate();
			}

			if (this.tableLayoutPanelRun.Controls.Contains(this.zedGraphControlCyclonPressure))
			{
				if (resetSamples)
				{
					this._CyclonPressureList.Clear();
					this._CyclonPressureList.Add(0.0, this._Pressure);
				}
				else
               this._CyclonPressureList.Add((double)this.Sample, this._Pressure);

				this.zedGraphControlCyclonPressure.AxisChange();
				this.zedGraphControlCyclonPressure.Invalidate();
			}
      }

      /// <summary>
      /// Called before a run: captures the tag ID and password as byte arrays for CallFunction and
      /// empties the chart lists so each run starts with blank curves.
      /// </summary>
      protected override void GetDataFields()
      {
	      if (this.tableLayoutPanelRun.Contains(this.ucIDSearch))
	         this._TagCode = this.ucIDSearch.hexTextBoxID.ReadBytes();
	      // Checked after the search control, so if both ID boxes were inside the layout panel the
	      // plain box's bytes would win.
	      if (this.tableLayoutPanelRun.Contains(this.hexTextBoxID))
	         this._TagCode = this.hexTextBoxID.ReadBytes();
	      if (this.tableLayoutPanelRun.Contains(this.hexTextBoxPassword))
	         this._Password = this.hexTextBoxPassword.ReadBytes();
      	
	      // Clearing here, alongside the restart of Sample, keeps old points from staying in view
	      // when a new run begins.
	      if (this.tableLayoutPanelRun.Contains(this.zedGraphControlMagnusSxSensorCode))
			  this._MagnusSxSensorCodeList.Clear();
	      if (this.tableLayoutPanelRun.Contains(this.zedGraphControlMagnusSxTemperature))
	      {
			  this._MagnusSxTemperatureCodeList.Clear();
			  this._MagnusSxTemperatureList.Clear();
	      }
	      if (this.tableLayoutPanelRun.Contains(this.zedGraphControlCyclonTemperature))
	      {
			  this._CyclonAmbientTemperatureList.Clear();
			  this._CyclonContactTemperatureList.Clear();
	      }
	      if (this.tableLayoutPanelRun.Contains(this.zedGraphControlCyclonPressure))
			  this._CyclonPressureList.Clear();
      }

      /// <summary>
      /// Runs the tag search off the UI thread; controls stay disabled until ThreadSearch's finally
      /// block enables them again.
      /// </summary>
      private void buttonSearch_Click(Object sender, EventArgs e)
      {
         this.DisableControls();
         this.OnBeforeBegin();
         Thread thread = new Thread(this.ThreadSearch);
         // Fixes the worker's culture to en-GB so formatting and parsing on that thread do not
         // depend on the machine's settings.
         thread.CurrentCulture = new CultureInfo("en-GB");
         thread.CurrentUICulture = new CultureInfo("en-GB");
         thread.Start();
      }

      /// <summary>
      /// Polled by the base class's worker: reads the command's sensor values from the tag. The
      /// Magnus readings reach the UI thread through the two update delegates.
      /// </summary>
      protected override unsafe void CallFunction()
      {
         // Locals receive the native outputs through their addresses; they start at 0, so a call
         // that writes nothing leaves 0.
         ushort usSensorCode = 0, usTemperatureCode = 0;
         double dTemperature = 0, dAmbient = 0, dContact = 0, dPressure = 0;

         // Pins both arrays so the native calls get stable addresses; under the C# rules for
         // fixed, a null or empty array gives a null pointer.
         fixed (byte* pTagCode = this._TagCode, pPassword = this._Password)
         {
            // Branch order matters: read_sensor_code is tested first, then MAGNUS_S3, then
            // read_temperature_CYCLON, and any other command falls to the pressure read. Example:
            // a MAGNUS_S3 read_temperature command skips the first test and calls
            // ReadTemperature_MagnusS3.
            if (this._szCommand.Contains("read_sensor_code"))
            {
               // Any sensor-code command that does not name MAGNUS_S2 uses the S3 call.
               if (this._szCommand.Contains("MAGNUS_S2"))
               {
                  // MethodName is set before each call so the base class can report which native
                  // function produced ErrorCode.
                  this.MethodName = "ReadSensorCode_MagnusS2";
                  this.ErrorCode = Module1.BLUEBOX_ReadSensorCode_MagnusS2(Privotec.Handle, pTagCode, pPassword, &usSensorCode);
               }
               else
               {
                  this.MethodName = "ReadSensorCode_MagnusS3";
                  this.ErrorCode = Module1.BLUEBOX_ReadSensorCode_MagnusS3(Privotec.Handle, pTagCode, pPassword, &usSensorCode);
               }
               // Only a successful read updates the sensor code, passed through Invoke so the
               // field is written on the UI thread; otherwise the last value stays.
               if (this.ErrorCode == PRIVOTEC_ErrorCodes.Success)
                  this.Invoke(this.UpdateMagnusSxSensorCodeDelegate, usSensorCode);
            }
            else if (this._szCommand.Contains("MAGNUS_S3"))
            {
               this.MethodName = "ReadTemperature_MagnusS3";
               this.ErrorCode = Module1.BLUEBOX_ReadTemperature_MagnusS3(Privotec.Handle, pTagCode, pPassword, &usTemperatureCode, &dTemperature);
               if (this.ErrorCode == PRIVOTEC_ErrorCodes.Success)
                  this.Invoke(this.UpdateMagnusSxTemperatureDelegate, usTemperatureCode, dTemperature);
            }
            else if (this._szCommand.Contains("read_temperature_CYCLON"))
            {
               this.MethodName = "ReadTemperature_CYCLON";
               this.ErrorCode = Module1.BLUEBOX_ReadTemperature_CYCLON(Privotec.Handle, pTagCode, pPassword, &dAmbient, &dContact);
               // The CYCLON results go straight into the reading fields whatever ErrorCode says,
               // so UpdateUserControl plots them as they came back.
               this._AmbientTemperature = dAmbient;
               this._ContactTemperature = dContact;
            }
            else
            {
               this.MethodName = "ReadPressure_CYCLON";
               this.ErrorCode = Module1.BLUEBOX_ReadPressure_CYCLON(Privotec.Handle, pTagCode, pPassword, &dPressure);
               this._Pressure = dPressure;
            }
         }
      }

      /// <summary>
      /// Runs on the UI thread via Invoke; it only stores the value, and the chart picks it up at
      /// the next UpdateUserControl.
      /// </summary>
      private void SetMagnusSxSensorCode(ushort sensorCode)
      {
         this._SensorCode = sensorCode;
      }

      /// <summary>
      /// Stores the raw code and the degree value together, so the two Magnus temperature curves
      /// always plot the same reading.
      /// </summary>
      private void SetMagnusSxTemperature(ushort temperatureCode, double temperature)
      {
         this._TemperatureCode = temperatureCode;
         this._Temperature = temperature;
      }

      /// <summary>
      /// The search worker: finds the first tag of the command's family (the UHF commands send no
      /// antenna) and shows its ID.
      /// </summary>
      private void ThreadSearch()
      {
         // If an exception occurs before Search returns, the finally block reports an empty method
         // name with NotCalledYet.
         string szMethodName = string.Empty;
         PRIVOTEC_ErrorCodes eErrorCode = PRIVOTEC_ErrorCodes.NotCalledYet;
         try
         {
            // A NotSupportedException from Register is swallowed so the search still runs without
            // it.
            MessageBoxManager.Register();
         }
         catch (NotSupportedException)
         {
         }

         try
         {
            // The search matches on the command string; a successful result makes the found ID
            // available through Privotec.Id.
            eErrorCode = TagIDSearchUserControl.Search(this._szCommand, PRIVOTEC_Antenna.PRIVOTEC_NO_ANTENNA, out szMethodName);
            if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
               this.UIDsForm_UIDAvailable(this, EventArgs.Empty);
         }
         catch (Exception ex)
         {
            // Exceptions are shown in a message box rather than rethrown, so the finally block
            // always runs and the controls are restored.
            MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            // Mirrors buttonSearch_Click: end notification, re-enabling, then the library error
            // report, which sees the search's method name and code.
            this.OnAfterEnd();
            this.EnableControls();
            Privotec.ShowLibraryError(szMethodName, eErrorCode, this);
         }
      }

      /// <summary>
      /// Goes through the thread-safe writer because it is called from the search thread, not the
      /// UI thread.
      /// </summary>
      private void UIDsForm_UIDAvailable(Object sender, EventArgs e)
      {
         // Loads the current Privotec.Id into the search box's ID field.
         Module1.WriteHexTextBoxBytesThreadSafe(this.ucIDSearch.hexTextBoxID, Privotec.Id);
      }
   }
}
