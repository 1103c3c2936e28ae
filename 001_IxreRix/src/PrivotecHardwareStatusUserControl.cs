/*
 * Builds a status panel of 32 indicators whose captions depend on the command string given to the
 * constructor, then fills the indicators from a 32-bit status word. The constructor runs a row of
 * separate if-blocks. Each block matches the command by prefix, by substring or by exact equality
 * and writes all 32 captions, so when several blocks match, the last one to run decides. Three
 * substring checks at the end then rename single captions. CallFunction writes the status into the
 * _ULongStatus field through a pinned pointer, and UpdateUserControl later reads that field,
 * marking indicators Active from cleared bits and enabling those whose caption is not "RSV". The
 * two overrides share only that field, so the fetch must run before the update for the panel to
 * show device data.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace IxreRix
{
    /// <summary>
    /// Passes 32 and the title "Hardware Status" to the MyStatusUserControl constructor. It reads
    /// myLabelStatus and ledStatus, which it does not declare here, by index 0 to 31, so both must
    /// hold at least 32 entries. Each element of myLabelStatus is cast to Label, and a non-Label
    /// element would throw InvalidCastException. The captions are chosen once, in the constructor,
    /// and nothing here recomputes them, so an instance stays bound to one command layout for its
    /// whole lifetime. Showing another device layout needs a new control.
    /// </summary>
    public class PrivotecHardwareStatusUserControl : MyStatusUserControl
    {
        /// <summary>
        /// Designer container for this control's components. InitializeComponent below never
        /// assigns it, so Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.Container components;

        // string
        private string _szCommand;

        // flags
        private Boolean _fPassThrough;

        // Ulong
        private UInt32 _ULongStatus;

        // Constructor
        public PrivotecHardwareStatusUserControl(String Command) : base(32, "Hardware Status")
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any constructor code after InitializeComponent call
            _szCommand = Command;

            // True when "_pass_through_" occurs anywhere in Command. Contains is ordinal and
            // case-sensitive, so "x_pass_through_y" gives true while "x_Pass_Through_y" or
            // "pass_through" without the surrounding underscores gives false. This is the first
            // call on Command itself: a null command throws NullReferenceException here, after
            // InitializeComponent and the field assignment above have already run. An empty
            // command sets the flag to false, matches none of the blocks below, and leaves every
            // caption as it was after the base constructor and InitializeComponent.
            _fPassThrough = Command.Contains("_pass_through_");

            // Every test in this constructor is a separate if, not an else-if, so each one is
            // evaluated for every command, and a later match overwrites an earlier one. The
            // one-argument StartsWith compares with the current culture, while == and Contains
            // compare ordinally. This layout names indices 31, 27, 22, 10 and 9, and writes "RSV"
            // to the other 27. Because UpdateUserControl enables only captions other than "RSV",
            // these five are the indicators it enables for such a command. The bracketed
            // "[INCLINOMETER #2]" is not "RSV", so it is enabled too.
            if (_szCommand.StartsWith("telvitia_rf_")) // RF Command Test only
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM #1";
                ((Label)myLabelStatus[30]).Text = "RSV";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP #1";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RF ANTENNA #1";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "INCLINOMETER #1";
                ((Label)myLabelStatus[9]).Text = "[INCLINOMETER #2]";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // No other prefix tested in this constructor shares this start, so only this block
            // writes the full layout for such a command. Only indices 31 ("EEPROM #1") and 21
            // ("EXT. DEVICE #1") get names, and the other 30 are "RSV". A command that also
            // contains "_with_rtc", "_with_temp" or "_with_blue" still gets index 19, 20 or 12
            // renamed by the checks at the end of the constructor. Those three indices are "RSV"
            // here, so the renamed indicator becomes enabled in UpdateUserControl.
            if (_szCommand.StartsWith("telvitia_v2_")) // Telvitia Command V2
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM #1";
                ((Label)myLabelStatus[30]).Text = "RSV";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE #1";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // The prefix test only gates the two inner checks and writes nothing itself. If a
            // command starts with "telvitia_ms_" but contains neither "master" nor "slave", no
            // caption is written here. No other family block can match that prefix, so the
            // captions stay as the base constructor and InitializeComponent left them, apart from
            // any "_with_" renaming at the end.
            if (_szCommand.StartsWith("telvitia_ms_")) // Telvitia Command Multi-Slave
            {
                // Contains looks anywhere in the string, not just after the prefix, and is
                // case-sensitive, so "telvitia_ms_master" matches and "telvitia_ms_Master" does
                // not. This layout is the slave layout below plus "EXT. DEVICE #1" at index 21.
                // Indices 31 ("EEPROM #1"), 27 ("RF CHIP #1") and 22 ("RF ANTENNA #1") are named
                // in both.
                if (_szCommand.Contains("master"))
                {
                    ((Label)myLabelStatus[31]).Text = "EEPROM #1";
                    ((Label)myLabelStatus[30]).Text = "RSV";
                    ((Label)myLabelStatus[29]).Text = "RSV";
                    ((Label)myLabelStatus[28]).Text = "RSV";
                    ((Label)myLabelStatus[27]).Text = "RF CHIP #1";
                    ((Label)myLabelStatus[26]).Text = "RSV";
                    ((Label)myLabelStatus[25]).Text = "RSV";
                    ((Label)myLabelStatus[24]).Text = "RSV";
                    ((Label)myLabelStatus[23]).Text = "RSV";
                    ((Label)myLabelStatus[22]).Text = "RF ANTENNA #1";
                    ((Label)myLabelStatus[21]).Text = "EXT. DEVICE #1";
                    ((Label)myLabelStatus[20]).Text = "RSV";
                    ((Label)myLabelStatus[19]).Text = "RSV";
                    ((Label)myLabelStatus[18]).Text = "RSV";
                    ((Label)myLabelStatus[17]).Text = "RSV";
                    ((Label)myLabelStatus[16]).Text = "RSV";
                    ((Label)myLabelStatus[15]).Text = "RSV";
                    ((Label)myLabelStatus[14]).Text = "RSV";
                    ((Label)myLabelStatus[13]).Text = "RSV";
                    ((Label)myLabelStatus[12]).Text = "RSV";
                    ((Label)myLabelStatus[11]).Text = "RSV";
                    ((Label)myLabelStatus[10]).Text = "RSV";
                    ((Label)myLabelStatus[9]).Text = "RSV";
                    ((Label)myLabelStatus[8]).Text = "RSV";
                    ((Label)myLabelStatus[7]).Text = "RSV";
                    ((Label)myLabelStatus[6]).Text = "RSV";
                    ((Label)myLabelStatus[5]).Text = "RSV";
                    ((Label)myLabelStatus[4]).Text = "RSV";
                    ((Label)myLabelStatus[3]).Text = "RSV";
                    ((Label)myLabelStatus[2]).Text = "RSV";
                    ((Label)myLabelStatus[1]).Text = "RSV";
                    ((Label)myLabelStatus[0]).Text = "RSV";
                }

                // This is a plain if, not an else-if after the master check. A command containing
                // both words, such as "telvitia_ms_master_slave", runs the master block first and
                // then this one. This block rewrites all 32 captions, so index 21 ends as "RSV"
                // and the slave layout wins. Reordering the two blocks would make the master
                // layout win for such a command instead.
                if (_szCommand.Contains("slave"))
                {
                    ((Label)myLabelStatus[31]).Text = "EEPROM #1";
                    ((Label)myLabelStatus[30]).Text = "RSV";
                    ((Label)myLabelStatus[29]).Text = "RSV";
                    ((Label)myLabelStatus[28]).Text = "RSV";
                    ((Label)myLabelStatus[27]).Text = "RF CHIP #1";
                    ((Label)myLabelStatus[26]).Text = "RSV";
                    ((Label)myLabelStatus[25]).Text = "RSV";
                    ((Label)myLabelStatus[24]).Text = "RSV";
                    ((Label)myLabelStatus[23]).Text = "RSV";
                    ((Label)myLabelStatus[22]).Text = "RF ANTENNA #1";
                    ((Label)myLabelStatus[21]).Text = "RSV";
                    ((Label)myLabelStatus[20]).Text = "RSV";
                    ((Label)myLabelStatus[19]).Text = "RSV";
                    ((Label)myLabelStatus[18]).Text = "RSV";
                    ((Label)myLabelStatus[17]).Text = "RSV";
                    ((Label)myLabelStatus[16]).Text = "RSV";
                    ((Label)myLabelStatus[15]).Text = "RSV";
                    ((Label)myLabelStatus[14]).Text = "RSV";
                    ((Label)myLabelStatus[13]).Text = "RSV";
                    ((Label)myLabelStatus[12]).Text = "RSV";
                    ((Label)myLabelStatus[11]).Text = "RSV";
                    ((Label)myLabelStatus[10]).Text = "RSV";
                    ((Label)myLabelStatus[9]).Text = "RSV";
                    ((Label)myLabelStatus[8]).Text = "RSV";
                    ((Label)myLabelStatus[7]).Text = "RSV";
                    ((Label)myLabelStatus[6]).Text = "RSV";
                    ((Label)myLabelStatus[5]).Text = "RSV";
                    ((Label)myLabelStatus[4]).Text = "RSV";
                    ((Label)myLabelStatus[3]).Text = "RSV";
                    ((Label)myLabelStatus[2]).Text = "RSV";
                    ((Label)myLabelStatus[1]).Text = "RSV";
                    ((Label)myLabelStatus[0]).Text = "RSV";
                }
            }

            // Unlike the telvitia_ms_ group, the inner tests here form an if / else-if / else
            // chain. For any command with this prefix, exactly one of the three layouts is
            // written, and a command with neither sub-keyword falls through to the final else. All
            // three layouts name index 30 "FLASH" and index 27 "RF CHIP". Only the fallback also
            // names index 31, as "EEPROM".
            if (_szCommand.StartsWith("brarerio_rfrw_")) // Brarerio RF Software Download from RF
            {
                // "preparatore_" is tested first, so a command containing both "preparatore_" and
                // "cambiospola_" takes this branch and never reaches the next test. This branch
                // and the cambiospola_ branch write the same 32 captions: 31 "RSV", 30 "FLASH", 27
                // "RF CHIP", the rest "RSV". So for either keyword the indicator at index 31 is
                // not enabled by UpdateUserControl, whereas the fallback enables it.
                if (_szCommand.Contains("preparatore_")) // Find Magnet Preparator
                {
                ((Label)myLabelStatus[31]).Text = "RSV";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
                }

                else if (_szCommand.Contains("cambiospola_")) // Generator with external switching
                {
                    ((Label)myLabelStatus[31]).Text = "RSV";
                    ((Label)myLabelStatus[30]).Text = "FLASH";
                    ((Label)myLabelStatus[29]).Text = "RSV";
                    ((Label)myLabelStatus[28]).Text = "RSV";
                    ((Label)myLabelStatus[27]).Text = "RF CHIP";
                    ((Label)myLabelStatus[26]).Text = "RSV";
                    ((Label)myLabelStatus[25]).Text = "RSV";
                    ((Label)myLabelStatus[24]).Text = "RSV";
                    ((Label)myLabelStatus[23]).Text = "RSV";
                    ((Label)myLabelStatus[22]).Text = "RSV";
                    ((Label)myLabelStatus[21]).Text = "RSV";
                    ((Label)myLabelStatus[20]).Text = "RSV";
                    ((Label)myLabelStatus[19]).Text = "RSV";
                    ((Label)myLabelStatus[18]).Text = "RSV";
                    ((Label)myLabelStatus[17]).Text = "RSV";
                    ((Label)myLabelStatus[16]).Text = "RSV";
                    ((Label)myLabelStatus[15]).Text = "RSV";
                    ((Label)myLabelStatus[14]).Text = "RSV";
                    ((Label)myLabelStatus[13]).Text = "RSV";
                    ((Label)myLabelStatus[12]).Text = "RSV";
                    ((Label)myLabelStatus[11]).Text = "RSV";
                    ((Label)myLabelStatus[10]).Text = "RSV";
                    ((Label)myLabelStatus[9]).Text = "RSV";
                    ((Label)myLabelStatus[8]).Text = "RSV";
                    ((Label)myLabelStatus[7]).Text = "RSV";
                    ((Label)myLabelStatus[6]).Text = "RSV";
                    ((Label)myLabelStatus[5]).Text = "RSV";
                    ((Label)myLabelStatus[4]).Text = "RSV";
                    ((Label)myLabelStatus[3]).Text = "RSV";
                    ((Label)myLabelStatus[2]).Text = "RSV";
                    ((Label)myLabelStatus[1]).Text = "RSV";
                    ((Label)myLabelStatus[0]).Text = "RSV";
                }

                else
                {
                    ((Label)myLabelStatus[31]).Text = "EEPROM";
                    ((Label)myLabelStatus[30]).Text = "FLASH";
                    ((Label)myLabelStatus[29]).Text = "RSV";
                    ((Label)myLabelStatus[28]).Text = "RSV";
                    ((Label)myLabelStatus[27]).Text = "RF CHIP";
                    ((Label)myLabelStatus[26]).Text = "RSV";
                    ((Label)myLabelStatus[25]).Text = "RSV";
                    ((Label)myLabelStatus[24]).Text = "RSV";
                    ((Label)myLabelStatus[23]).Text = "RSV";
                    ((Label)myLabelStatus[22]).Text = "RSV";
                    ((Label)myLabelStatus[21]).Text = "RSV";
                    ((Label)myLabelStatus[20]).Text = "RSV";
                    ((Label)myLabelStatus[19]).Text = "RSV";
                    ((Label)myLabelStatus[18]).Text = "RSV";
                    ((Label)myLabelStatus[17]).Text = "RSV";
                    ((Label)myLabelStatus[16]).Text = "RSV";
                    ((Label)myLabelStatus[15]).Text = "RSV";
                    ((Label)myLabelStatus[14]).Text = "RSV";
                    ((Label)myLabelStatus[13]).Text = "RSV";
                    ((Label)myLabelStatus[12]).Text = "RSV";
                    ((Label)myLabelStatus[11]).Text = "RSV";
                    ((Label)myLabelStatus[10]).Text = "RSV";
                    ((Label)myLabelStatus[9]).Text = "RSV";
                    ((Label)myLabelStatus[8]).Text = "RSV";
                    ((Label)myLabelStatus[7]).Text = "RSV";
                    ((Label)myLabelStatus[6]).Text = "RSV";
                    ((Label)myLabelStatus[5]).Text = "RSV";
                    ((Label)myLabelStatus[4]).Text = "RSV";
                    ((Label)myLabelStatus[3]).Text = "RSV";
                    ((Label)myLabelStatus[2]).Text = "RSV";
                    ((Label)myLabelStatus[1]).Text = "RSV";
                    ((Label)myLabelStatus[0]).Text = "RSV";
                }
            }

            // This is a prefix match, so it also catches "privotec_cx_uhf_2w_hardware_status". For
            // that command this block runs first and the exact-match block after it overwrites the
            // result. The two blocks must stay in this order. Indices 26 to 23 and 6 to 0 carry
            // the RF and tuning indicators; 22 to 7 are reserved.
            if (_szCommand.StartsWith("privotec_cx_uhf_")) // Privotec CX UHF
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "SRAM";
                ((Label)myLabelStatus[28]).Text = "ENET";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RF POWER";
                ((Label)myLabelStatus[25]).Text = "TUNE C IN";
                ((Label)myLabelStatus[24]).Text = "TUNE C OUT";
                ((Label)myLabelStatus[23]).Text = "TUNE C SER";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "POWER DET";
                ((Label)myLabelStatus[0]).Text = "RF AMPLI";
            }

            // Exact ordinal, case-sensitive equality. This block runs after the privotec_cx_uhf_
            // prefix block, for this one string only, and rewrites all 32 captions. Compared with
            // that layout it adds "TEMPERAT." at 20, "RTC" at 19 and "TUNE C DIR" at 15. Example:
            // "privotec_cx_uhf_2w_hardware_status_with_rtc" fails this test and keeps the prefix
            // layout. The end-of-constructor check then sets only index 19 to "RTC", so indices 20
            // and 15 stay "RSV" for that command.
            if (_szCommand == "privotec_cx_uhf_2w_hardware_status") // Privotec CX UHF 2W
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "SRAM";
                ((Label)myLabelStatus[28]).Text = "ENET";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RF POWER";
                ((Label)myLabelStatus[25]).Text = "TUNE C IN";
                ((Label)myLabelStatus[24]).Text = "TUNE C OUT";
                ((Label)myLabelStatus[23]).Text = "TUNE C SER";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "TUNE C DIR";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "POWER DET";
                ((Label)myLabelStatus[0]).Text = "RF AMPLI";
            }

            // The prefix has no trailing underscore, so any command whose first characters are
            // exactly these matches, whatever follows. It cannot overlap the privotec_oem_uhf
            // exact strings below, because their character after "privotec_oem_" is 'u', not 'l'.
            // Indices 31 ("EEPROM"), 27 ("RF CHIP") and 22 ("RF ANTENNA") are named, and the other
            // 29 are "RSV".
            if (_szCommand.StartsWith("privotec_oem_lf")) // Privotec OEM LF
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "RSV";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RF ANTENNA";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the preceding lf layout with index 22 left as "RSV", so only 31 and 27 are
            // named. It is also a bare prefix, and it is disjoint from the lf prefix and from the
            // privotec_oem_uhf exact strings, because the character after "privotec_oem_" differs
            // ('h' against 'l' or 'u').
            if (_szCommand.StartsWith("privotec_oem_hf")) // Privotec OEM HF
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "RSV";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Exact match only. Indices 31 "EEPROM", 30 "FLASH", 27 "RF CHIP" and 6 through 2 ("RF
            // DATA", "RF EN", "RF IRQ", "RF XTAL", "RF PLL") are named. Indices 1 and 0, which the
            // cx_uhf layouts name "POWER DET" and "RF AMPLI", stay "RSV" here, so those two
            // indicators are not enabled for this device.
            if (_szCommand == "privotec_oem_uhf_hardware_status") // Privotec OEM UHF NO OPTICAL
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the plain privotec_oem_uhf layout with two additions: "K-BUS" at 19 and "I/O
            // EXP" at 18. Index 19 is the slot that the "_with_rtc" check renames to "RTC". Any
            // extra text breaks this exact match, though, so that check never acts on this layout.
            // If the text were added, the block would not run and index 19 would come only from
            // the renaming.
            if (_szCommand == "privotec_oem_uhf_telletia_hardware_status") // Privotec OEM UHF NO OPTICAL TELLETIA
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "K-BUS";
                ((Label)myLabelStatus[18]).Text = "I/O EXP";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Caption for caption, this is the same as the privotec_oem_uhf_hardware_status layout
            // above. Only the command string differs, so both commands enable the same eight
            // indicators: 31, 30, 27 and 6 through 2.
            if (_szCommand == "privotec_oem_uhf_mid_hardware_status") // Privotec OEM UHF NO OPTICAL MID RANGE
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This layout takes the RF rows of the plain oem_uhf layout and adds the power and
            // tuning rows of the cx_uhf layout: 26 "RF POWER", 25 to 23 the three "TUNE C"
            // captions, 1 "POWER DET" and 0 "RF AMPLI". Indices 29 and 28 stay "RSV", where the
            // cx_uhf layout names "SRAM" and "ENET". So it enables 14 indicators against the
            // cx_uhf layout's 16.
            if (_szCommand == "privotec_oem_uhf_quad_hardware_status") // Privotec OEM UHF NO OPTICAL QUAD
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RF POWER";
                ((Label)myLabelStatus[25]).Text = "TUNE C IN";
                ((Label)myLabelStatus[24]).Text = "TUNE C OUT";
                ((Label)myLabelStatus[23]).Text = "TUNE C SER";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "POWER DET";
                ((Label)myLabelStatus[0]).Text = "RF AMPLI";
            }
            
            // This is the quad layout with 26, 1 and 0 left as "RSV", plus "T. SENSOR" at 20. That
            // is the same caption the "_with_temp" check writes to index 20 for other commands.
            // The three "TUNE C" rows at 25 to 23 are kept, so eight RF and tuning indicators plus
            // the four memory, chip and sensor ones are enabled.
            if (_szCommand == "privotec_oem_uhf_oblaria_hardware_status") // Privotec OEM UHF NO OPTICAL OBLARIA
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "TUNE C IN";
                ((Label)myLabelStatus[24]).Text = "TUNE C OUT";
                ((Label)myLabelStatus[23]).Text = "TUNE C SER";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "T. SENSOR";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This string starts with "privotec_m30_" rather than "privotec_oem_", so neither the
            // privotec_oem_lf nor the privotec_oem_hf prefix block can also match it. The layout
            // is the plain oem_uhf one, 31, 30, 27 and 6 through 2, plus "T. SENSOR" at 20.
            if (_szCommand == "privotec_m30_uhf_hardware_status") // Privotec OEM UHF NO OPTICAL M30 MULTI PORT
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "T. SENSOR";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RF DATA";
                ((Label)myLabelStatus[5]).Text = "RF EN";
                ((Label)myLabelStatus[4]).Text = "RF IRQ";
                ((Label)myLabelStatus[3]).Text = "RF XTAL";
                ((Label)myLabelStatus[2]).Text = "RF PLL";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Either of two exact strings selects this layout: 31 "EEPROM", 30 "FLASH", 29 "SRAM"
            // and 21 "EXT. DEVICE", with the rest "RSV". None of the bbgen2_industrial_ strings
            // below equals either one, so this block and those blocks never both run for one
            // command.
            if (_szCommand == "bbgen2_desktop_hardware_status" || _szCommand == "bbgen2_basic_hardware_status") // BB Generation 2
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH";
                ((Label)myLabelStatus[29]).Text = "SRAM";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Captions here carry a "#1" suffix: 31 "EEPROM #1", 30 "FLASH #1" and 21 "EXT. DEVICE
            // #1". The text must stay different from "RSV" for UpdateUserControl to enable these
            // three indicators.
            if (_szCommand == "privotec_phi22_hardware_status") // Privotec PHI Hardware
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM #1";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE #1";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This differs from the phi22 layout only at index 31, which stays "RSV".
            // UpdateUserControl therefore does not set Enabled on that indicator for this command,
            // while the "FLASH #1" and "EXT. DEVICE #1" rows keep working as in the first version.
            if (_szCommand == "privotec_phi22_v2_hardware_status") // Privotec PHI Hardware V2
            {
                ((Label)myLabelStatus[31]).Text = "RSV";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE #1";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "RSV";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the industrial single-reader layout, with seven named rows: 31 "EEPROM", 30
            // "FLASH #1", 21 "EXT. DEVICE", 20 "TEMPERAT.", 19 "RTC", 15 "FLASH #2" and 14
            // "PARAMETERS". The hf_short_single, hf_mid_single, uhf_mid_single and uhf_long_quad
            // blocks below write exactly the same 32 captions, so an edit to one of these layouts
            // has to be repeated in each block to keep them aligned.
            if (_szCommand == "bbgen2_industrial_lf_short_single_hardware_status") // BB Generation 2.3 LF Single Reader
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // The dual-reader variant of the single layout. It replaces "EXT. DEVICE" at 21 with
            // "EXT. RDR #1" and adds "EXT. RDR #2" at 16, which is "RSV" in the single layouts.
            // The other six named rows match the single layout, so eight indicators are enabled
            // instead of seven.
            if (_szCommand == "bbgen2_industrial_lf_short_dual_hardware_status") // BB Generation 2.3 LF Dual Reader
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. RDR #1";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "EXT. RDR #2";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Caption for caption, this is the same as the lf_short_single layout. Only the exact
            // command string selects it.
            if (_szCommand == "bbgen2_industrial_hf_short_single_hardware_status") // BB Generation 2.3 HF Single Reader
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Caption for caption, this is the same as the lf_short_dual layout: both external
            // reader rows, 21 and 16, plus the six shared rows.
            if (_szCommand == "bbgen2_industrial_hf_short_dual_hardware_status") // BB Generation 2.3 HF Dual Reader
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. RDR #1";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "EXT. RDR #2";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the single-reader layout again. The "mid" in the string changes nothing
            // about the captions, which match the hf_short_single block word for word.
            if (_szCommand == "bbgen2_industrial_hf_mid_single_hardware_status") // BB Generation 2.3 HF Single Reader MID RANGE
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the single-reader layout again, the same as the hf_mid_single block. Only
            // the exact command string tells the two apart.
            if (_szCommand == "bbgen2_industrial_uhf_mid_single_hardware_status") // BB Generation 2.3 UHF Single Reader MID RANGE
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Despite "quad" in the string, this writes the seven-row single-reader layout, with
            // no per-reader captions like the "EXT. RDR" rows of the dual layouts.
            if (_szCommand == "bbgen2_industrial_uhf_long_quad_hardware_status") // BB Generation 2.3 UHF Quad Reader LONG RANGE
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "FLASH #1";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RSV";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "EXT. DEVICE";
                ((Label)myLabelStatus[20]).Text = "TEMPERAT.";
                ((Label)myLabelStatus[19]).Text = "RTC";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "FLASH #2";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // This is the last family block. It names 31 "EEPROM", 27 "RF CHIP" and 14
            // "PARAMETERS". The three substring checks after it run for every command, including
            // commands that none of the blocks above matched. Their renaming of 19, 20 and 12
            // therefore always overrides the family layout, for example turning a "RSV" at 19 into
            // "RTC".
            if (_szCommand == "cyleren_hf_hardware_status") // Cyleren HF MID RANGE
            {
                ((Label)myLabelStatus[31]).Text = "EEPROM";
                ((Label)myLabelStatus[30]).Text = "RSV";
                ((Label)myLabelStatus[29]).Text = "RSV";
                ((Label)myLabelStatus[28]).Text = "RSV";
                ((Label)myLabelStatus[27]).Text = "RF CHIP";
                ((Label)myLabelStatus[26]).Text = "RSV";
                ((Label)myLabelStatus[25]).Text = "RSV";
                ((Label)myLabelStatus[24]).Text = "RSV";
                ((Label)myLabelStatus[23]).Text = "RSV";
                ((Label)myLabelStatus[22]).Text = "RSV";
                ((Label)myLabelStatus[21]).Text = "RSV";
                ((Label)myLabelStatus[20]).Text = "RSV";
                ((Label)myLabelStatus[19]).Text = "RSV";
                ((Label)myLabelStatus[18]).Text = "RSV";
                ((Label)myLabelStatus[17]).Text = "RSV";
                ((Label)myLabelStatus[16]).Text = "RSV";
                ((Label)myLabelStatus[15]).Text = "RSV";
                ((Label)myLabelStatus[14]).Text = "PARAMETERS";
                ((Label)myLabelStatus[13]).Text = "RSV";
                ((Label)myLabelStatus[12]).Text = "RSV";
                ((Label)myLabelStatus[11]).Text = "RSV";
                ((Label)myLabelStatus[10]).Text = "RSV";
                ((Label)myLabelStatus[9]).Text = "RSV";
                ((Label)myLabelStatus[8]).Text = "RSV";
                ((Label)myLabelStatus[7]).Text = "RSV";
                ((Label)myLabelStatus[6]).Text = "RSV";
                ((Label)myLabelStatus[5]).Text = "RSV";
                ((Label)myLabelStatus[4]).Text = "RSV";
                ((Label)myLabelStatus[3]).Text = "RSV";
                ((Label)myLabelStatus[2]).Text = "RSV";
                ((Label)myLabelStatus[1]).Text = "RSV";
                ((Label)myLabelStatus[0]).Text = "RSV";
            }

            // Adds RTC Component to HW Status Command
            if (_szCommand.Contains("_with_rtc"))
            {
                ((Label)myLabelStatus[19]).Text = "RTC";
            }

            // Adds Temperature Component to HW Status Command
            if (_szCommand.Contains("_with_temp"))
            {
                ((Label)myLabelStatus[20]).Text = "T. SENSOR";
            }

            // Adds Bluetooth Component to HW Status Command
            if (_szCommand.Contains("_with_blue"))
            {
                ((Label)myLabelStatus[12]).Text = "BLUETOOTH";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose call and false when called from a
            // finalizer. Managed objects such as the container are only touched in the first case.
            // The null check covers a container that was never assigned, which is the state
            // InitializeComponent leaves.
            if (disposing && (components != null))
            {
                // Disposing a Container also disposes every component added to it.
                components.Dispose();
            }
            // Runs in both the disposing and finalizer paths, and after this class's own cleanup,
            // so the base classes always get their turn last.
            base.Dispose(disposing);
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
            // PrivotecHardwareStatusUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecHardwareStatusUserControl";
            this.Size = new System.Drawing.Size(450, 400);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Asks Module1.BLUEBOX_GetHardwareStatus for the status word of the handle in
        /// Privotec.Handle and stores the call's result code in ErrorCode. The method is unsafe
        /// because it passes a raw pointer to the field. Nothing here checks ErrorCode. After a
        /// failing call, _ULongStatus holds whatever the call wrote, or its previous value if
        /// nothing was written, and UpdateUserControl will display that.
        /// </summary>
        protected override unsafe void CallFunction()
        {
            // Assigned before the call, so this name is already in place if the call fails or
            // throws.
            MethodName = "GetHardwareStatus";
            // _ULongStatus lives inside a heap object that the garbage collector may move. fixed
            // pins the object and yields a UInt32* that is valid only for the single statement
            // that follows. The callee must not keep the pointer after returning, since the pin is
            // released when the statement ends.
            fixed (UInt32* pStatus = &_ULongStatus)
                ErrorCode = Module1.BLUEBOX_GetHardwareStatus(Privotec.Handle, pStatus);
        }

        /// <summary>
        /// Turns the stored status word into indicator states. It reads _ULongStatus as it
        /// currently stands, so it reflects the device only after CallFunction has run. On a fresh
        /// control the field is 0: every bit is clear, so every indicator is set Active.
        /// </summary>
        protected override void UpdateUserControl()
        {
            // Serves at once as the index into ledStatus, the index into myLabelStatus and the
            // shift count, tying each indicator to one label and one bit.
            Int32 iCount;

            // The bound comes from ledStatus.Length, while myLabelStatus is indexed with the same
            // counter, so myLabelStatus needs at least as many entries. With 32 entries the shift
            // counts run from 0 to 31 and cover the whole UInt32. C# masks a uint shift count to
            // its low five bits, so a 33rd entry would test bit 31 again.
            for (iCount = 0; iCount < ledStatus.Length; iCount++)
            {
                // The mask 0x80000000 >> iCount selects bit 31 - iCount, so index 0 tests the top
                // bit and index 31 tests bit 0. A cleared bit, not a set one, makes an indicator
                // Active. Example: for status 0xFFFFFFFE only bit 0 is clear. At iCount 31 the
                // mask is 0x00000001 and the AND gives 0, so ledStatus[31], paired with label 31
                // (an "EEPROM" caption in most layouts), goes Active. At every other index the AND
                // is non-zero, so that indicator is made inactive.
                if (0 == (_ULongStatus & (0x80000000 >> iCount)))
                {
                    // Active is written on every pass, in one branch or the other, so the result
                    // depends only on the current status word and nothing carries over from an
                    // earlier update.
                    ledStatus[iCount].Active = true;
                }
                else
                {
                    // Reached for each index whose bit is set. A status of 0 never reaches this
                    // branch, and 0xFFFFFFFF reaches it for all 32 indices.
                    ledStatus[iCount].Active = false;
                }

                // Two-argument String.Compare is culture-sensitive and case-sensitive and returns
                // 0 only for equal text. So exactly "RSV" skips enabling, while "RSV " with a
                // trailing space or "rsv" would enable. The captions are fixed in the constructor,
                // so this test gives the same answer on every update.
                if (String.Compare(((Label)myLabelStatus[iCount]).Text, "RSV") != 0)
                {
                    // Enabled is only ever set to true here. An indicator whose caption is "RSV"
                    // keeps whatever Enabled value it already had, and because the captions never
                    // change after construction, the set of indicators this enables is the same on
                    // every update.
                    ledStatus[iCount].Enabled = true;
                }
            }
        }
    }
}
