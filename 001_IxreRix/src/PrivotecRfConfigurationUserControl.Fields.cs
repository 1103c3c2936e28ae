/*
 * Holds the panel's state: the designer's layout and three buttons, the controls the constructor
 * builds and places for each reader family, the tables behind the UHF power and channel lists, and
 * the byte block that reads fill and writes send.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IxreRix
{
	public partial class PrivotecRfConfigurationUserControl : UserControl
	{
		#region Private Members
		private TableLayoutPanel tableLayoutPanelMain;
		private GroupBox groupBoxConfig;
		private TableLayoutPanel tableLayoutPanelConfig;
		private Button buttonRead;
		private Button buttonWrite;
		private Button buttonDefault;
		private IContainer components;
		private Label HfModulationLabel;
		private ComboBox HfModulationComboBox;
		private Label HfPowerLabel;
		private ComboBox HfPowerComboBox;
		private Label UnitLabel;
		private Label HfChannelLabel;
		private ComboBox HfChannelComboBox;
		private Label ActAttenuationLabel;
		private ComboBox ActAttenuationComboBox;
		private Label UhfRegionLabel;
		private ComboBox UhfRegionComboBox;
		private Label UhfPowerLabel;
		private ComboBox UhfPowerComboBox;
		private Label UhfChannelLabel;
		private ComboBox UhfChannelComboBox;
		private Label UhfFrequencyLabel;
		private Label UhfAntennaLabel;
		/// <summary>
		/// Always four entries, index 0 for antenna 1; one, two or four are placed, but reads set
		/// all four.
		/// </summary>
		private CheckBox[] UhfAntennaCheckBox;
		private LedComponent[] UhfAntennaStatusLed;
		private Label UhfQValueLabel;
		private ComboBox UhfQValueComboBox;
		private Label UhfSessionLabel;
		private ComboBox UhfSessionComboBox;
		private Label UhfTargetLabel;
		private ComboBox UhfTargetComboBox;
		/// <summary>
		/// Id equals Power, so list index 27 is 27 dBm.
		/// </summary>
		private DataTable UhfPowerTable;
		private DataSet UhfChannelSet;
		private Label UhfAllocTimeLabel;
		private ComboBox UhfAllocTimeComboBox;
		private RadioButton UhfAllocTimeMSecondsRadioButton;
		private RadioButton UhfAllocTimeSecondsRadioButton;
		private Label UhfPauseTimeLabel;
		private ComboBox UhfPauseTimeComboBox;
		private RadioButton UhfPauseTimeMSecondsRadioButton;
		private RadioButton UhfPauseTimeSecondsRadioButton;
		private BeforeBeginEventHandler beforeBeginHandler;
		private AfterEndEventHandler afterEndHandler;
		private AfterCfgEventHandler afterCfgHandler;
		/// <summary>
		/// Byte 0 holds modulation, region or attenuation by family, then power, channel, antenna
		/// mask, Q/session/target, allocation time and pause time.
		/// </summary>
		private byte[] RfParameters;
		private int k_factor;
		#endregion

		#region Public Members
		public bool AutoReset;
		#endregion
	}
}
