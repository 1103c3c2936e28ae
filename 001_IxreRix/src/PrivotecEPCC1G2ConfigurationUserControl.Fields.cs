/*
 * Declares the controls, lookup tables, event delegates and byte block behind the EPC C1G2
 * settings panel. The other part of the class lays out the panel, packs the settings controls into
 * the block, and unpacks the block back into them.
 */
using System.Windows.Forms;
using System.Data;

namespace IxreRix
{
    public partial class PrivotecEPCC1G2ConfigurationUserControl : UserControl
    {
        private TableLayoutPanel tableLayoutPanelMain;
        private GroupBox groupBoxConfig;
        private TableLayoutPanel tableLayoutPanelConfig;
        private Button buttonRead;
        private Button buttonWrite;
        private Button buttonDefault;
        private ToolTip ConfigToolTip;
        private System.ComponentModel.IContainer components;

        // InventoryModeComboBox
        private Label InventoryModeLabel;
        private ComboBox InventoryModeComboBox;
        /// <summary>
        /// Each row pairs an Id, which is the byte stored in the block, with the Value text shown
        /// in the combo box, and lookups go in both directions.
        /// </summary>
        private DataTable InventoryModeDataTable;
        // LinkFrequencyComboBox
        private Label LinkFrequencyLabel;
        private ComboBox LinkFrequencyComboBox;
        private DataTable LinkFrequencyDataTable;
        // CodingComboBox
        private Label CodingLabel;
        private ComboBox CodingComboBox;

        // ModulationIndexComboBox
        private Label ModulationIndexLabel;
        private ComboBox ModulationIndexComboBox;

        // EPCSizeComboBox
        private Label EPCSizeLabel;
        private ComboBox EPCSizeComboBox;

        // AFICheckBox
        private CheckBox AFICheckBox;

        // AFIHexTextBox
        private HexTextBox AFIHexTextBox;


        /// <summary>
        /// Backing delegates for the three public events, changed only inside their synchronized
        /// add and remove accessors.
        /// </summary>
        private BeforeBeginEventHandler beforeBeginEventHandler;
        private AfterEndEventHandler afterEndEventHandler;
        private AfterCfgEventHandler afterCfgEventHandler;


        private byte[] EPCC1G2Parameters;
    }
}
