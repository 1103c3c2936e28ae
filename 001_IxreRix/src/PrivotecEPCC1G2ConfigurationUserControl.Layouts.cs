/*
 * Builds a reader configuration panel whose fields depend on a command string. The constructor
 * first creates every candidate control: labels, combo boxes, a check box and a hex box. A chain
 * of separate string comparisons then picks which controls go into tableLayoutPanelConfig, which
 * inventory-mode and link-frequency rows fill the two bound DataTables, how long the EPC size list
 * is, and which entries start selected. Each branch adds fixed-height row styles and one trailing
 * percent row, and a final loop turns those heights into the height of the first row of
 * tableLayoutPanelMain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecEPCC1G2ConfigurationUserControl : UserControl
    {
        /// <summary>
        /// Builds the whole panel for one command in a single pass. It creates every candidate
        /// control, lets at most one if-branch place some of them, sizes the added rows, and then
        /// sizes the outer panel. Every command literal below is distinct, so although the branches
        /// are separate if statements rather than else-if, no two can run for the same string. The
        /// == test is an ordinal, case-sensitive comparison. A null or unrecognised command matches
        /// nothing, so every created control stays unplaced and the config panel keeps the row
        /// styles it already had.
        /// </summary>
        public PrivotecEPCC1G2ConfigurationUserControl(string Command)
        {
            // Starts true and is cleared only after the layout code has finished or has reported
            // its own exception. It therefore stays true only when something before the inner try
            // throws: InitializeComponent, the Text assignment or the array allocation. The
            // finally block reads it to decide whether to dispose the half-built control, and that
            // exception then keeps propagating to whoever called the constructor.
            Boolean MustDispose = true;

            // This try has a finally but no catch. A failure in the first three steps therefore
            // leaves the constructor with the exception still active, after the dispose step has
            // run. The expression that called new never receives an instance in that case.
            try
            {
                // Must come first. Everything below reads tableLayoutPanelConfig.RowStyles[0] and
                // tableLayoutPanelMain.RowStyles[0], and nothing in this constructor creates those
                // panels or their first row styles. This call sits outside the inner try, so an
                // exception here skips the message box and reaches the finally block with
                // MustDispose still true.
                InitializeComponent();

                // The same Text value is the caption of the error box that the inner catch shows.
                // Changing it here also changes the title of that dialog.
                Text = "PRIVOTEC Show";

                // Each construction gets a fresh array of seven bytes. C# zero-fills new arrays,
                // so all seven elements hold 0 until some other code writes to them.
                this.EPCC1G2Parameters = new byte[7];

                // Everything from creating the controls to sizing the outer panel is inside this
                // try. Any failure there is reported in a message box instead of escaping, and the
                // constructor still returns the control, partly laid out. Such failures include an
                // out-of-range SelectedIndex, a missing RowStyles[0], or a wrong column name on a
                // DataRow.
                try
                {
                    #region Controls

                    // Every optional field gets its own control here, whether or not the chosen
                    // branch will show it; a control that no branch places never joins
                    // tableLayoutPanelConfig and is never shown. The labels share one pattern:
                    // AutoSize on and docked to the bottom of their table cell. The combo boxes
                    // beside them are also docked to the bottom, so a label and its field share
                    // the lower edge of the row.
                    this.InventoryModeLabel = new Label();
                    this.InventoryModeLabel.AutoSize = true;
                    this.InventoryModeLabel.Dock = DockStyle.Bottom;
                    // The Padding arguments are left, top, right and bottom: 3 pixels at each
                    // side, nothing above and 8 below. Because the label is docked to the bottom,
                    // the 8-pixel bottom margin lifts its text above the cell's lower edge.
                    this.InventoryModeLabel.Margin = new Padding(3, 0, 3, 8);
                    this.InventoryModeLabel.Name = "InventoryModeLabel";
                    // Every control built in this constructor gets TabIndex 1. The number alone
                    // therefore gives these controls no order relative to one another.
                    this.InventoryModeLabel.TabIndex = 1;
                    this.InventoryModeLabel.Text = "Inventory:";
                    this.InventoryModeLabel.TextAlign = ContentAlignment.MiddleLeft;

                    // Holds the inventory modes a branch offers. Id is an Int32 and is the value
                    // the combo box reports; Value is a String and is the text the user sees. The
                    // table starts empty, and each branch appends only its own rows. The Ids are
                    // not contiguous: the longest lists use 0, 1, 2, 4, 18, 20, 34 and 36.
                    this.InventoryModeDataTable = new DataTable("InventoryMode");
                    this.InventoryModeDataTable.Columns.Add("Id", typeof(Int32));
                    this.InventoryModeDataTable.Columns.Add("Value", typeof(String));

                    // The box is created and bound while the table is still empty. Rows that a
                    // branch adds to a bound DataTable later appear in the box through the table's
                    // default view, so the binding does not need to be redone.
                    this.InventoryModeComboBox = new ComboBox();
                    this.InventoryModeComboBox.Dock = DockStyle.Bottom;
                    // DropDownList style stops the user typing free text. The only possible
                    // choices are rows that a branch has put into the table, and the box may also
                    // have no selection at all.
                    this.InventoryModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    this.InventoryModeComboBox.Name = "InventoryModeComboBox";
                    this.InventoryModeComboBox.TabIndex = 1;
                    // Binding to a DataTable rather than to plain items is what separates the
                    // shown text from the reported number. The row shown as Standard Multi Tag
                    // with TID info always reports SelectedValue 18, whether it sits at position 1
                    // in a two-mode list or position 4 in a six-mode list.
                    this.InventoryModeComboBox.DataSource = this.InventoryModeDataTable;
                    this.InventoryModeComboBox.DisplayMember = "Value";
                    // Because the Ids skip numbers, the selected position and the selected Id
                    // often differ. In a list holding Ids 0, 1, 2 and 4, position 3 carries Id 4.
                    // The Id has to be read through SelectedValue; SelectedIndex gives only the
                    // position.
                    this.InventoryModeComboBox.ValueMember = "Id";

                    // Follows the same pattern as the inventory label. Every branch places it in
                    // column 0 of row 1, with the link frequency box beside it in column 1.
                    this.LinkFrequencyLabel = new Label();
                    this.LinkFrequencyLabel.AutoSize = true;
                    this.LinkFrequencyLabel.Dock = DockStyle.Bottom;
                    this.LinkFrequencyLabel.Margin = new Padding(3, 0, 3, 8);
                    this.LinkFrequencyLabel.Name = "LinkFrequencyLabel";
                    this.LinkFrequencyLabel.TabIndex = 1;
                    this.LinkFrequencyLabel.Text = "Link Freq.:";
                    this.LinkFrequencyLabel.TextAlign = ContentAlignment.MiddleLeft;

                    // Unlike the inventory table, this one has no table name. Binding does not use
                    // the name; it needs only the Id and Value columns named by DisplayMember and
                    // ValueMember.
                    this.LinkFrequencyDataTable = new DataTable();
                    // Uses the same Id and Value shape as the inventory table. Where a branch
                    // offers all six rates, the Ids run from 0 to 5 and equal the positions. Where
                    // it offers only the rows with Ids 0, 2, 4 and 5, 160 kHz sits at position 1
                    // while its Id stays 2.
                    this.LinkFrequencyDataTable.Columns.Add("Id", typeof(Int32));
                    this.LinkFrequencyDataTable.Columns.Add("Value", typeof(String));

                    this.LinkFrequencyComboBox = new ComboBox();
                    this.LinkFrequencyComboBox.Dock = DockStyle.Bottom;
                    this.LinkFrequencyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    this.LinkFrequencyComboBox.Name = "LinkFrequencyComboBox";
                    this.LinkFrequencyComboBox.TabIndex = 1;
                    // Bound the same way as the inventory box. SelectedValue gives the Id of the
                    // chosen rate, not its text and not its position in the list.
                    this.LinkFrequencyComboBox.DataSource = this.LinkFrequencyDataTable;
                    this.LinkFrequencyComboBox.DisplayMember = "Value";
                    this.LinkFrequencyComboBox.ValueMember = "Id";

                    // Every branch places this label in column 3 of row 1. That puts the coding
                    // pair to the right of the link frequency pair in the same row.
                    this.CodingLabel = new Label();
                    this.CodingLabel.AutoSize = true;
                    this.CodingLabel.Dock = DockStyle.Bottom;
                    this.CodingLabel.Margin = new Padding(3, 0, 3, 8);
                    this.CodingLabel.Name = "CodingLabel";
                    this.CodingLabel.TabIndex = 1;
                    this.CodingLabel.Text = "Bit Coding:";
                    this.CodingLabel.TextAlign = ContentAlignment.MiddleLeft;

                    // Unlike the two bound boxes, the coding choices are plain strings with no
                    // separate Id. The only number this box can give for a choice is the position
                    // of that entry.
                    this.CodingComboBox = new ComboBox();
                    this.CodingComboBox.Dock = DockStyle.Bottom;
                    this.CodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The order here fixes the positions: FM0 is 0, Miller 2 is 1, Miller 4 is 2
                    // and Miller 8 is 3. Every coding default below is found by looking up the
                    // text Miller 2, which returns position 1. Renaming that string would make
                    // those lookups return -1 and clear the selection instead.
                    this.CodingComboBox.Items.AddRange(new object[] { "FM0", "Miller 2", "Miller 4", "Miller 8" });
                    this.CodingComboBox.Name = "CodingComboBox";
                    this.CodingComboBox.TabIndex = 1;

                    // Used only by the layouts that place the modulation box, always in row 2. One
                    // of those layouts also has an EPC size field and puts it in row 3 instead.
                    this.ModulationIndexLabel = new Label();
                    this.ModulationIndexLabel.AutoSize = true;
                    this.ModulationIndexLabel.Dock = DockStyle.Bottom;
                    this.ModulationIndexLabel.Margin = new Padding(3, 0, 3, 8);
                    this.ModulationIndexLabel.Name = "ModulationIndexLabel";
                    this.ModulationIndexLabel.TabIndex = 1;
                    this.ModulationIndexLabel.Text = "Mod. Index:";
                    this.ModulationIndexLabel.TextAlign = ContentAlignment.MiddleLeft;

                    // The items added below are boxed Int32 values, not strings, so the displayed
                    // text is simply each number.
                    this.ModulationIndexComboBox = new ComboBox();
                    this.ModulationIndexComboBox.Dock = DockStyle.Bottom;
                    this.ModulationIndexComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Fills 0 through 100 inclusive, 101 entries, so each entry's position equals
                    // its value: position 37 holds 37. Every branch that shows this box assigns
                    // SelectedIndex 100. That position exists only because the loop includes 100;
                    // a lower upper bound would make those assignments throw into the inner catch.
                    for (Int32 k = 0; k <= 100; ++k)
                    {
                        this.ModulationIndexComboBox.Items.Add(k);
                    }

                    this.ModulationIndexComboBox.Name = "ModulationIndexComboBox";
                    this.ModulationIndexComboBox.TabIndex = 1;

                    // Placed in row 2 by most layouts that offer an EPC size. The quatatro layout
                    // with the _from_1.08 suffix places it in row 3, because its row 2 holds the
                    // modulation pair.
                    this.EPCSizeLabel = new Label();
                    this.EPCSizeLabel.AutoSize = true;
                    this.EPCSizeLabel.Dock = DockStyle.Bottom;
                    this.EPCSizeLabel.Margin = new Padding(3, 0, 3, 8);
                    this.EPCSizeLabel.Name = "EPCSizeLabel";
                    this.EPCSizeLabel.TabIndex = 1;
                    this.EPCSizeLabel.Text = "EPC Size:";
                    this.EPCSizeLabel.TextAlign = ContentAlignment.MiddleLeft;

                    // Plain strings again, as in the coding box, so a selection here is known only
                    // by its position or by its text.
                    this.EPCSizeComboBox = new ComboBox();
                    this.EPCSizeComboBox.Dock = DockStyle.Bottom;
                    this.EPCSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Dynamic sits at position 0, both in this starting list and in every list
                    // rebuilt below. Selecting position 0 and looking up Dynamic by text therefore
                    // pick the same entry.
                    this.EPCSizeComboBox.Items.Add("Dynamic");

                    // Counts from 2 to 18 in steps of two, adding 9 sized entries after Dynamic
                    // for 10 items in all. Position n above 0 stands for 2n bytes, so position 5
                    // reads 10 bytes. Branches that place this box without clearing it keep
                    // exactly this list.
                    for (Int32 k = 2; k <= 18; k += 2)
                    {
                        this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", k));
                    }

                    this.EPCSizeComboBox.Name = "EPCSizeComboBox";
                    this.EPCSizeComboBox.TabIndex = 1;

                    // Only the three quatatro commands that carry a _from_ suffix place this check
                    // box. Each puts it in column 0 of a row, with the hex box beside it in column
                    // 1.
                    this.AFICheckBox = new CheckBox();
                    this.AFICheckBox.AutoSize = true;
                    this.AFICheckBox.Dock = DockStyle.Bottom;
                    this.AFICheckBox.Margin = new Padding(3, 0, 3, 8);
                    this.AFICheckBox.Name = "AFICheckBox";
                    this.AFICheckBox.TabIndex = 1;
                    this.AFICheckBox.Text = "AFI:";
                    this.AFICheckBox.TextAlign = ContentAlignment.MiddleLeft;
                    // The handler is attached while Checked is still false, and this constructor
                    // never changes Checked. Building the control therefore raises no
                    // CheckedChanged; the handler first runs when the box changes later.
                    this.AFICheckBox.CheckedChanged += new EventHandler(this.AFICheckBox_CheckedChange);

                    // HexTextBox is a control defined in this program. It gets the same bottom
                    // docking and margins as the labels, so it lines up with the AFI check box to
                    // its left.
                    this.AFIHexTextBox = new HexTextBox();
                    this.AFIHexTextBox.Dock = DockStyle.Bottom;
                    this.AFIHexTextBox.Margin = new Padding(3, 0, 3, 8);
                    this.AFIHexTextBox.Name = "AFIHexTextBox";
                    this.AFIHexTextBox.TabIndex = 1;
                    // Limits the field to a single byte, which in hex is two digits, such as the
                    // starting 00.
                    this.AFIHexTextBox.MaxBytes = 1;
                    this.AFIHexTextBox.Text = "00";
                    // Starts disabled while the check box beside it starts unchecked, so both
                    // controls begin in the same off state.
                    this.AFIHexTextBox.Enabled = false;

                    #endregion

                    #region Various devices

                    // Lays out four fields over three rows: inventory mode alone in row 0, link
                    // frequency and coding in row 1, and modulation index in row 2. It offers one
                    // inventory mode and all six link rates. It chooses every default explicitly,
                    // including the modulation index.
                    if (Command == "privotec_industrial_uhf_short_single_epc_c1g2_configuration")
                    {
                        // TableLayoutPanel cells are addressed column first, then row. This call
                        // puts the label at column 0, row 0, and the next one puts the box at
                        // column 1 of the same row.
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        // A span of four lets the inventory box cover columns 1 through 4. That is
                        // the full width used by the link frequency and coding fields in the row
                        // below. Every branch applies the same span.
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        // The coding pair starts at column 3, so column 2 of row 1 stays empty
                        // between the link frequency box and the coding label.
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        // Row 2 holds the modulation index in this layout, which has no EPC size
                        // or AFI field.
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row = this.InventoryModeDataTable.NewRow();
                        // A one-row inventory list: Id 2 is the only mode offered. The
                        // FindStringExact call at the end of the branch finds it at position 0.
                        inventory_mode_data_row["Id"] = 2;
                        inventory_mode_data_row["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row);

                        // Link frequency.

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        // All six rates are offered, with Ids 0 to 5 in order. In this list
                        // position and Id agree: 213 kHz is at position 3 with Id 3.
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);

                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);

                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);

                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);

                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // Sets row 0, which holds the inventory mode, to a height of 40.
                        // RowStyles[0] must already exist when this runs; otherwise the indexer
                        // throws into the inner catch. The 40 is part of the total that the final
                        // loop adds to the outer panel.
                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // Adds one 35-high style for each extra row the branch uses, here rows 1
                        // and 2. Each Add is paired with a RowCount increment, so the row count
                        // grows by one for every style added.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        // The trailing 100 percent row takes the space left below the fixed rows.
                        // It must be the last style added, because the height loop at the end
                        // skips exactly the final style, on the basis that it is this percent row.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        // An exact match will not pick Standard Multi Tag with TID info for this
                        // text, even in lists holding both; here the lookup returns 0. If the text
                        // were missing, the lookup would return -1, and assigning -1 clears the
                        // selection without throwing.
                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        // In this six-rate list 160 kHz is found at position 2, which is also its
                        // Id. In the four-rate lists used by later branches, the same lookup would
                        // return 1.
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        // IndexOf compares the strings by value and returns 1 for Miller 2. That
                        // position goes straight into SelectedIndex.
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        // Selects the last of the 101 entries, the value 100.
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }

                    // Drops the modulation row and puts an EPC size row in its place, with the
                    // size list rebuilt to end at 16 bytes. It offers four inventory modes and
                    // four link rates. It sets explicit defaults only for coding and EPC size; the
                    // inventory and link frequency boxes get no explicit selection.
                    if (Command == "privotec_industrial_uhf_short_single_epc_c1g2_configuration_from_3.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        // Four inventory rows with Ids 0, 1, 2 and 4. Position and Id agree for
                        // the first three rows. At position 3 they first differ: Standard Single
                        // Tag reports Id 4.
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        // Four rates with Ids 0, 2, 4 and 5 at positions 0 to 3. Picking 256 kHz
                        // gives SelectedValue 4 and SelectedIndex 2.
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // The EPC size pair takes row 2, the row the modulation fields use in the
                        // layouts that have them.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        // Clear removes the ten entries built when the controls were created, so
                        // the loop below replaces the list rather than adding to it.
                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        // Counting from 2 to 16 in steps of two gives 8 sized entries, 9 items in
                        // all with Dynamic. Position 8 reads 16 bytes. This is the only branch
                        // that builds this shorter list.
                        for (int i = 2; i <= 16; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Position 0 is Dynamic in the rebuilt list, so the size starts as
                        // Dynamic.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        // The row heights this branch leaves behind are 40 for row 0, then 35 and
                        // 35, then the percent row. If the panel began with only its first style,
                        // the final loop sums 110 and the outer row becomes 160 high.
                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        // Coding is the only default in this branch found by a text lookup; Miller
                        // 2 again lands on position 1.
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    #endregion

                    #region Privotec OEM EPC C1G2

                    // The shortest layout: inventory mode in row 0, link frequency and coding in
                    // row 1, and no third row. It offers two inventory modes, Ids 2 and 18, and
                    // four link rates. Coding is the only default it chooses.
                    if (Command == "privotec_oem_uhf_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        // Id 2 sits at position 0 and Id 18 at position 1. This branch makes no
                        // inventory selection of its own, so whatever becomes selected is reported
                        // through SelectedValue as 2 or 18.
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // Only one 35-high row is added, because the layout uses just row 1 beyond
                        // row 0. With a single starting style the loop sums 40 + 35 = 75, and the
                        // outer row becomes 125.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        // The percent row comes straight after, as row 2 here. It is still the
                        // final style, so the height loop leaves it out.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        // As in the other two-row branches, the coding box is the only one given a
                        // starting choice.
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Same two-row layout as the previous command, with the inventory list widened
                    // to six modes: Ids 0, 1, 2, 4, 18 and 20.
                    if (Command == "privotec_oem_uhf_epc_c1g2_configuration_from_1.05")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        // Six rows at positions 0 to 5 with Ids 0, 1, 2, 4, 18 and 20. Position 5,
                        // Standard Single Tag with TID info, reports Id 20.
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // One fixed row, matching the two rows in use. With a single starting
                        // style this layout is 125 high.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Builds the six-mode layout plus an EPC size row whose list runs to 62 bytes.
                    // The extra row needs a second fixed row style.
                    if (Command == "privotec_oem_uhf_epc_c1g2_configuration_from_1.06")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // EPC size goes into row 2, which is why this layout adds two 35-high rows
                        // instead of one.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        // Clears the ten starting entries before rebuilding, so the old 18-byte
                        // list does not survive under the new one.
                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        // Counting from 2 to 62 in steps of two gives 31 sized entries, 32 items
                        // in all. Position 31 reads 62 bytes, and position n above 0 still stands
                        // for 2n bytes.
                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Starts the size at Dynamic, position 0 of the rebuilt list.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        // Row 0 is 40 and two 35-high rows follow. From a single starting style
                        // the outer row comes to 160, the same as any other two-fixed-row layout.
                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Adds two more inventory modes, Ids 34 and 36, to the 62-byte EPC size
                    // layout, for eight modes in all.
                    if (Command == "privotec_oem_uhf_epc_c1g2_configuration_from_1.19")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        // Positions 6 and 7 carry Ids 34 and 36, the largest Ids in any list here.
                        // The gap between position and Id is widest at this end: position 7
                        // reports 36.
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        // Builds the same 32-item size list as the previous command, Dynamic plus
                        // 2 to 62 bytes.
                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Three command strings share this layout through one combined test; any of
                    // them runs the same statements. It matches the six-mode, 62-byte EPC size
                    // layout in every control and row. It does not assign a coding default.
                    if
                    (
                        Command == "privotec_oem_uhf_single_epc_c1g2_configuration" ||
                        Command == "privotec_oem_uhf_dual_epc_c1g2_configuration" ||
                        Command == "privotec_oem_uhf_quad_epc_c1g2_configuration"
                    )
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // EPC size sits in row 2, directly under the link frequency and coding
                        // row.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        // Rebuilt from scratch here too, so all three commands in this branch get
                        // the 32-item list.
                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // EPC size is the only box this branch gives a starting choice: Dynamic at
                        // position 0.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        // The branch ends after the percent row. It has no
                        // CodingComboBox.SelectedIndex assignment, so the coding box keeps the
                        // selection state it was created with.
                        this.tableLayoutPanelConfig.RowCount++;
                    }
                    // The same three-way test for the strings ending in _from_1.19. It gives the
                    // eight-mode list with Ids 34 and 36, on top of the 62-byte EPC size layout.
                    if
                    (
                        Command == "privotec_oem_uhf_single_epc_c1g2_configuration_from_1.19" ||
                        Command == "privotec_oem_uhf_dual_epc_c1g2_configuration_from_1.19" ||
                        Command == "privotec_oem_uhf_quad_epc_c1g2_configuration_from_1.19"
                    )
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        // Ids 34 and 36 arrive as positions 6 and 7, after the six modes the
                        // shorter lists also contain.
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Dynamic is again the starting size, and once more it is the only
                        // explicit default in the branch.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        // As in the earlier shared branch, no coding default follows the row
                        // setup.
                        this.tableLayoutPanelConfig.RowCount++;
                    }

                    #endregion

                    #region Privotec Generation 2 Industrial

                    // Mirrors the first branch: one inventory mode, six link rates, a modulation
                    // row, and explicit defaults for all four boxes.
                    if (Command == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        // Puts the modulation pair in row 2, so this layout again needs two
                        // 35-high rows under row 0.
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row["Id"] = 2;
                        inventory_mode_data_row["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row);

                        // Link frequency.

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        // Runs after every row has been added, because selecting in a still-empty
                        // list would find nothing. With one inventory row the exact lookup returns
                        // 0.
                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        // Starts the modulation index at 100, the top of its 0 to 100 range.
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }
                    // Six inventory modes and the 62-byte EPC size list, arranged in two fixed
                    // rows under row 0, with no modulation field.
                    if (Command == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration_from_2.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Starting size Dynamic; with 32 items, positions 1 to 31 cover 2 to 62
                        // bytes.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight inventory modes, with Ids up to 36, plus the 62-byte EPC size list in
                    // row 2.
                    if (Command == "bbgen2_industrial_uhf_mid_single_epc_c1g2_configuration_from_3.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    // Three inventory modes, Ids 0, 1 and 2, six link rates and a modulation row,
                    // with all four defaults chosen.
                    if (Command == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        // With Ids 0, 1 and 2 at positions 0, 1 and 2, this is one of the few
                        // lists where SelectedIndex equals SelectedValue for every row.
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        // Standard Multi Tag is the last of the three inventory rows, so this
                        // lookup returns 2, not 0 as in the one-row lists.
                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }
                    // The tallest layout, five rows: modulation in row 2, EPC size in row 3, and
                    // the AFI check box and hex box in row 4. It keeps the starting 18-byte size
                    // list instead of rebuilding it.
                    if (Command == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_1.08")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);
                        // EPC size moves down to row 3 because the modulation pair already holds
                        // row 2.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 3);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 3);
                        // The AFI pair fills row 4: the check box in column 0, where the labels
                        // go, and the hex box in column 1.
                        this.tableLayoutPanelConfig.Controls.Add(this.AFICheckBox, 0, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.AFIHexTextBox, 1, 4);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // Four fixed rows cover rows 1 to 4. If the panel started with only its
                        // first style, the final loop sums 40 + 4 × 35 = 180, and the outer row
                        // becomes 230.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        // The percent row becomes row 5 and is still the last style, so the height
                        // loop leaves it out.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        // The size list was never cleared here. This selects Dynamic in the
                        // ten-item list that ends at 18 bytes; IndexOf returns 0.
                        this.EPCSizeComboBox.SelectedIndex = this.EPCSizeComboBox.Items.IndexOf("Dynamic");
                        // The last of the five defaults. If an earlier assignment threw, this one
                        // would never run, because the catch takes over from the point of failure.
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }
                    // Drops the modulation row. EPC size moves up to row 2 with the rebuilt
                    // 62-byte list, and the AFI pair takes row 3. Six inventory modes are offered.
                    if (Command == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_2.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Dynamic is selected in the rebuilt list before the AFI pair is placed.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        // The AFI pair goes in row 3, directly below the EPC size row.
                        this.tableLayoutPanelConfig.Controls.Add(this.AFICheckBox, 0, 3);
                        this.tableLayoutPanelConfig.Controls.Add(this.AFIHexTextBox, 1, 3);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        // Three fixed rows cover rows 1 to 3. From a single starting style the
                        // loop total is 40 + 105 = 145, so the outer row is 195.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Same as the previous layout, with the inventory list extended to eight
                    // modes, including Ids 34 and 36.
                    if (Command == "bbgen2_industrial_uhf_mid_single_quatatro_epc_c1g2_configuration_from_3.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        this.EPCSizeComboBox.SelectedIndex = 0;

                        // Row 3 again holds the AFI pair, below the EPC size row at row 2.
                        this.tableLayoutPanelConfig.Controls.Add(this.AFICheckBox, 0, 3);
                        this.tableLayoutPanelConfig.Controls.Add(this.AFIHexTextBox, 1, 3);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        // The third 35-high style covers the AFI row; without it row 3 would have
                        // no style to match its RowCount entry.
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    // Eight inventory modes, four link rates and the 62-byte EPC size row, with no
                    // modulation or AFI field.
                    if (Command == "bbgen2_industrial_uhf_long_quad_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.EPCSizeComboBox.Items.Clear();
                        this.EPCSizeComboBox.Items.Add("Dynamic");

                        for (int i = 2; i <= 62; i += 2)
                        {
                            this.EPCSizeComboBox.Items.Add(String.Format("{0} bytes", i));
                        }

                        // Dynamic is the starting size in the 32-item list.
                        this.EPCSizeComboBox.SelectedIndex = 0;

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    #endregion

                    #region Privotec Generation 2 Basic

                    // Same controls, lists and defaults as the first branch, selected by a
                    // different command string.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row["Id"] = 2;
                        inventory_mode_data_row["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row);

                        // Link frequency.

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        // Modulation index 100 again, the value the six-rate layouts with a
                        // modulation row all start with.
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }
                    // Two-row layout offering only the inventory modes with Ids 2 and 18.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two-row layout offering six inventory modes, from Id 0 up to Id 20.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.05")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Adds an EPC size row to the six-mode layout. Unlike the branches that build
                    // the 62-byte list, it neither clears nor rebuilds the size list and sets no
                    // starting size.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.06")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // Without a Clear, the box still holds the ten entries from Dynamic to 18
                        // bytes created at the start. This branch selects none of them.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight inventory modes and an EPC size row that keeps the starting ten-entry
                    // list.
                    if (Command == "bbgen2_basic_uhf_short_single_epc_c1g2_configuration_from_2.16")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        // As in the previous branch, the size box keeps its ten starting entries
                        // and gets no selection here.
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    // Same four-field, three-row layout as the first branch, with the same single
                    // inventory mode and explicit defaults.
                    if (Command == "bbgen2_basic_uhf_mid_single_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row["Id"] = 2;
                        inventory_mode_data_row["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row);

                        // Link frequency.

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }

                    #endregion
                    #region Privotec Generation 2 Desktop

                    // The modulation layout again: one inventory mode, six rates, and all four
                    // defaults set at the end.
                    if (Command == "bbgen2_desktop_uhf_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.ModulationIndexComboBox, 1, 2);

                        // Inventory mode.

                        DataRow inventory_mode_data_row = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row["Id"] = 2;
                        inventory_mode_data_row["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row);

                        // Link frequency.

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row1 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row1["Id"] = 1;
                        link_frequency_row1["Value"] = "80 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row1);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row3 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row3["Id"] = 3;
                        link_frequency_row3["Value"] = "213 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row3);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.InventoryModeComboBox.SelectedIndex = this.InventoryModeComboBox.FindStringExact("Standard Multi Tag");
                        this.LinkFrequencyComboBox.SelectedIndex = this.LinkFrequencyComboBox.FindStringExact("160 kHz");
                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                        this.ModulationIndexComboBox.SelectedIndex = 100;
                    }
                    // Two-row layout with inventory Ids 2 and 18 and four link rates.
                    if (Command == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.00")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two-row layout with six inventory modes and four rates.
                    if (Command == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.05")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Six modes plus an EPC size row that keeps the ten starting entries with no
                    // selection.
                    if (Command == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.06")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight modes plus an EPC size row that keeps the ten starting entries.
                    if (Command == "bbgen2_desktop_uhf_epc_c1g2_configuration_from_2.16")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    #endregion

                    #region Privotec Generation 2 OEM

                    // Two rows, one inventory mode with Id 2, and four link rates.
                    if (Command == "bbgen2_oem_uhf_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        // With a single row, Id 2 is the only value the inventory box can report.
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    #endregion

                    #region Privotec CX

                    // Two rows with a single inventory mode, Id 2, and four link rates; only the
                    // coding default is set.
                    if (Command == "privotec_cx_uhf_long_dual_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two rows with inventory Ids 2 and 18.
                    if (Command == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_1.03")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two rows with inventory Ids 2 and 18, the same lists as the previous
                    // command.
                    if (Command == "privotec_cx_uhf_long_single_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two rows with inventory Ids 2 and 18 and four rates.
                    if (Command == "privotec_cx_uhf_mid_single_epc_c1g2_configuration")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two rows with six inventory modes, Ids 0 to 20.
                    if (Command == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_1.14")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    if (Command == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_1.14")
                    {

                        // Two rows with six inventory modes, the same as the previous command.
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Two rows with six inventory modes.
                    if (Command == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_1.14")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Six modes plus an EPC size row that keeps the ten starting entries without a
                    // selection.
                    if (Command == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_2.01")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight inventory modes plus an EPC size row with the ten starting entries.
                    if (Command == "privotec_cx_uhf_long_dual_epc_c1g2_configuration_from_2.21")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        // The display text here spells Custom with a capital C, while the other
                        // eight-mode lists use lower case. The Ids 34 and 36 are the same, so the
                        // value read through SelectedValue does not change.
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Six modes plus an EPC size row with the ten starting entries.
                    if (Command == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_2.01")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight modes, including the capitalised Custom texts, plus an EPC size row
                    // with the ten starting entries.
                    if (Command == "privotec_cx_uhf_long_single_epc_c1g2_configuration_from_2.21")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Six modes plus an EPC size row with the ten starting entries.
                    if (Command == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_2.01")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }
                    // Eight modes with the capitalised Custom texts, plus an EPC size row.
                    if (Command == "privotec_cx_uhf_mid_single_epc_c1g2_configuration_from_2.21")
                    {
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeLabel, 0, 0);
                        this.tableLayoutPanelConfig.Controls.Add(this.InventoryModeComboBox, 1, 0);
                        this.tableLayoutPanelConfig.SetColumnSpan(this.InventoryModeComboBox, 4);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyLabel, 0, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.LinkFrequencyComboBox, 1, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingLabel, 3, 1);
                        this.tableLayoutPanelConfig.Controls.Add(this.CodingComboBox, 4, 1);

                        // Inventory mode.

                        DataRow inventory_mode_data_row0 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row0["Id"] = 0;
                        inventory_mode_data_row0["Value"] = "Fast Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row0);
                        DataRow inventory_mode_data_row1 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row1["Id"] = 1;
                        inventory_mode_data_row1["Value"] = "Fast Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row1);
                        DataRow inventory_mode_data_row2 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row2["Id"] = 2;
                        inventory_mode_data_row2["Value"] = "Standard Multi Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row2);
                        DataRow inventory_mode_data_row4 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row4["Id"] = 4;
                        inventory_mode_data_row4["Value"] = "Standard Single Tag";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row4);
                        DataRow inventory_mode_data_row18 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row18["Id"] = 18;
                        inventory_mode_data_row18["Value"] = "Standard Multi Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row18);
                        DataRow inventory_mode_data_row20 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row20["Id"] = 20;
                        inventory_mode_data_row20["Value"] = "Standard Single Tag with TID info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row20);
                        DataRow inventory_mode_data_row34 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row34["Id"] = 34;
                        inventory_mode_data_row34["Value"] = "Standard Multi Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row34);
                        DataRow inventory_mode_data_row36 = this.InventoryModeDataTable.NewRow();
                        inventory_mode_data_row36["Id"] = 36;
                        inventory_mode_data_row36["Value"] = "Standard Single Tag with Custom info";
                        this.InventoryModeDataTable.Rows.Add(inventory_mode_data_row36);

                        // Link frequency

                        DataRow link_frequency_row0 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row0["Id"] = 0;
                        link_frequency_row0["Value"] = "40 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row0);
                        DataRow link_frequency_row2 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row2["Id"] = 2;
                        link_frequency_row2["Value"] = "160 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row2);
                        DataRow link_frequency_row4 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row4["Id"] = 4;
                        link_frequency_row4["Value"] = "256 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row4);
                        DataRow link_frequency_row5 = this.LinkFrequencyDataTable.NewRow();
                        link_frequency_row5["Id"] = 5;
                        link_frequency_row5["Value"] = "320 kHz";
                        this.LinkFrequencyDataTable.Rows.Add(link_frequency_row5);

                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeLabel, 0, 2);
                        this.tableLayoutPanelConfig.Controls.Add(this.EPCSizeComboBox, 1, 2);

                        this.tableLayoutPanelConfig.RowStyles[0].Height = 40;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;
                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.tableLayoutPanelConfig.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                        this.tableLayoutPanelConfig.RowCount++;

                        this.CodingComboBox.SelectedIndex = this.CodingComboBox.Items.IndexOf("Miller 2");
                    }

                    #endregion

                    // The outer row starts from a fixed 50 and grows by the height of each fixed
                    // row in the config panel.
                    Single Height = 50;

                    // Stops one short of the last style, which every branch makes the 100 percent
                    // row; adding it would count its 100 as if it were pixels. When no branch
                    // matched, the last style is whichever one the panel started with, and it is
                    // skipped the same way.
                    for (Int32 j = 0; j < (this.tableLayoutPanelConfig.RowStyles.Count - 1); ++j) // The size of the last one must be SizeType.Percent
                    {
                        // RowStyle.Height is a float, the same type as the running total.
                        Height += this.tableLayoutPanelConfig.RowStyles[j].Height;
                    }

                    // Only the first row of the outer panel is resized. For a layout with two
                    // fixed rows, starting from one style, this is 50 + 40 + 35 + 35 = 160.
                    this.tableLayoutPanelMain.RowStyles[0].Height = Height;

                    // Reached only when every step above has run without throwing.
                    MustDispose = false;
                }
                catch (Exception Exception)
                {
                    // Shows the message first, then the full ToString text, which repeats the
                    // message along with the exception type and stack trace, under the control's
                    // Text as caption.
                    MessageBox.Show(Exception.Message + "\n\n" + Exception.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Also cleared here, so a layout failure keeps the control instead of
                    // disposing it. The caller gets whatever part of the layout was built before
                    // the throw.
                    MustDispose = false;
                }
            }
            finally
            {
                // True only when a failure came before the inner try, in InitializeComponent, the
                // Text assignment or the array allocation.
                if (MustDispose)
                {
                    // Calls the base class Dispose(bool) directly with true, releasing the control
                    // before the exception propagates to the caller of the constructor.
                    base.Dispose(true);
                }
            }
        }
    }
}
