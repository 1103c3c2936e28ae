/*
 * Builds a fixed three-row dynamic power page and maps it onto slots 0 to 2 of Configuration[0].
 * The constructor fills the mode, power step and time step combos with key/text pairs, registers
 * each as valid and hooks ValidityChanged. It then lays out the rows, showing the RAM/ROM selector
 * and its warning when the command contains _ramrom and the ROM-only warning otherwise.
 * UpdateUserControl selects the entry whose key equals each stored value, and GetDataFields writes
 * the selected keys back to the same slots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public class PrivotecPowerConfigurationUserControl : MyConfigurationUserControl
    {

        /// <summary>
        /// Page number and page name, passed to the base constructor.
        /// </summary>
        private static int[] _arrPageNo = { 7 };
        private static string _strPageName = "Dynamic Power Configuration";

        private MyLabel myLabelMode;
        private MyComboBox myComboBoxMode;
        private MyLabel myLabelPowerStep;
        private MyComboBox myComboBoxPowerStep;
        private MyLabel myLabelTimeStep;
        private MyComboBox myComboBoxTimeStep;

        private System.ComponentModel.Container components = null;
        private string _szCommand;

        public PrivotecPowerConfigurationUserControl(string Command): base(_arrPageNo, _strPageName)
        {
            try
            {
                this.InitializeComponent();
                // Only the _ramrom substring is tested on this page; all three setting rows are
                // added unconditionally.
                _szCommand = Command;

  myLabelMode = new MyLabel();
                myLabelMode.Name = "myLabelMode";
                myLabelMode.Text = "Dynamic power management mode (*):";

myComboBoxMode = new MyComboBox();
                myComboBoxMode.Name = "myComboBoxMode";
myComboBoxMode.ItemsCollection = new List<KeyValuePair<int, string>>();
				// Mode keys 0, 1 and 2 are what is stored in slot 0.
				myComboBoxMode.ItemsCollection.Add(new KeyValuePair<int, string>(0, "Off"));
				myComboBoxMode.ItemsCollection.Add(new KeyValuePair<int, string>(1, "Up"));
				myComboBoxMode.ItemsCollection.Add(new KeyValuePair<int, string>(2, "Up/down"));
				myComboBoxMode.DataSource = new BindingSource(myComboBoxMode.ItemsCollection, null);
ValidProperties.Add(myComboBoxMode.Name, true);
myComboBoxMode.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelPowerStep = new MyLabel();
                myLabelPowerStep.Name = "myLabelPowerStep";
                myLabelPowerStep.Text = "Power up/down step  (*):";

myComboBoxPowerStep = new MyComboBox();
                myComboBoxPowerStep.Name = "myComboBoxPowerStep";
myComboBoxPowerStep.ItemsCollection = new List<KeyValuePair<int, string>>();

				// Keys 1 to 5 are decibel steps; the milliwatt steps start at key 129, so keys 6
				// to 128 are never offered.
				for (int i = 1; i <= 5; i++)
				{
				myComboBoxPowerStep.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} dB", i)));
				}
				// Key and milliwatt value advance together, so key k shows (k-128)*10 mW: 129 is
				// 10 mW, 130 is 20 mW and the last, 178, is 500 mW, giving 50 entries.
				for (int i = 129, j = 10; j <= 500; i++, j += 10)
				{
				myComboBoxPowerStep.ItemsCollection.Add(new KeyValuePair<int, string>(i, string.Format("{0} mW", j)));
				}
myComboBoxPowerStep.DataSource = new BindingSource(myComboBoxPowerStep.ItemsCollection, null);
ValidProperties.Add(myComboBoxPowerStep.Name, true);
myComboBoxPowerStep.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
  myLabelTimeStep = new MyLabel();
                myLabelTimeStep.Name = "myLabelTimeStep";
                myLabelTimeStep.Text = "Time up/down step  (*):";

myComboBoxTimeStep = new MyComboBox();
                // ValidProperties is keyed by Name, so this combo registers under the string set
                // here, not under the field name.
                myComboBoxTimeStep.Name = "comboBoxTimeStep";
myComboBoxTimeStep.ItemsCollection = new List<KeyValuePair<int, string>>();

				// Key k shows k*100 ms, so 1 is 100 ms and 99 is 9900 ms; there is no key 0.
				for (int i = 1, j = 100; j <= 9900; i++, j += 100)
				{
				myComboBoxTimeStep.ItemsCollection.Add(new KeyValuePair<int, string>(i, j.ToString() + " ms"));
				}
myComboBoxTimeStep.DataSource = new BindingSource(myComboBoxTimeStep.ItemsCollection, null);
ValidProperties.Add(myComboBoxTimeStep.Name, true);
myComboBoxTimeStep.ValidityChanged += new IxreRix.Events.ValidityChangedEventHandler(OnValidityChanged);
				if (_szCommand.Contains("_ramrom"))
				{
					comboBoxRAMROM.Visible = true;
				}
                AddControlToTableLayoutPanel(myLabelMode, 0, 0, 3);
                AddControlToTableLayoutPanel(myComboBoxMode, 4, 0, 3);
                AddControlToTableLayoutPanel(myLabelPowerStep, 0, 1, 3);
                AddControlToTableLayoutPanel(myComboBoxPowerStep, 4, 1, 3);
                AddControlToTableLayoutPanel(myLabelTimeStep, 0, 2, 3);
                AddControlToTableLayoutPanel(myComboBoxTimeStep, 4, 2, 3);
				// The warning always takes row 3, directly below the three fixed rows.
				if (_szCommand.Contains("_ramrom"))
				{
					AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, 3, 7);
                }
                else
				{
				AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 3, 7);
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
            //PrivotecPowerConfigurationUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecPowerConfigurationUserControl";
            this.Size = new System.Drawing.Size(450, 380);
			this.ResumeLayout(false);
        }

        /// <summary>
        /// User config update routine
        /// </summary>
        protected override void UpdateUserControl()
        {
            // All three combos are always on the panel, so no Contains check is needed; a stored
            // value with no matching key, such as 0 for the time step, leaves that selection
            // unchanged.
            try
            {
                KeyValuePair<int, string> keyvaluepair = myComboBoxMode.Match((int)Configuration[0][0]);
                myComboBoxMode.SelectedItem = keyvaluepair;
            }
            catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            try
            {
                KeyValuePair<int, string> keyvaluepair = myComboBoxPowerStep.Match((int)Configuration[0][1]);
                myComboBoxPowerStep.SelectedItem = keyvaluepair;
            }
            catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
            try
            {
                KeyValuePair<int, string> keyvaluepair = myComboBoxTimeStep.Match((int)Configuration[0][2]);
                myComboBoxTimeStep.SelectedItem = keyvaluepair;
            }
            catch (Exception ex) when (ex is MyComboBoxKeyNotFoundException || ex is MyComboBoxValueNotFoundException) { }
        }

        /// <summary>
        /// Stores the three selected keys back in slots 0 mode, 1 power step, 2 time step.
        /// </summary>
        protected override void GetDataFields()
        {
            // The largest key is 178, so each value fits in a byte; a null selection is stored as
            // 0.
            Configuration[0][0] = Convert.ToByte(myComboBoxMode.SelectedValue);
            Configuration[0][1] = Convert.ToByte(myComboBoxPowerStep.SelectedValue);
            Configuration[0][2] = Convert.ToByte(myComboBoxTimeStep.SelectedValue);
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
                base.Dispose(disposing);
            }
        }
    }
}
