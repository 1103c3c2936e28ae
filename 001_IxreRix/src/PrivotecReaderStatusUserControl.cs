/*
 * Shows a reader's 16-bit status word as a row of 16 labelled LEDs. The constructor picks the 16
 * label texts once, based on the model prefix and the suffixes found in the command string.
 * CallFunction fills _UShortStatus through a native call through a pinned pointer.
 * UpdateUserControl then maps each bit to an LED, with the most significant bit at index 0. The
 * labels also control the LEDs: any index whose label is not "Reserved" gets its LED enabled, so
 * the label choice made at construction decides which LEDs become usable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
	/// <summary>
	/// Summary description for PrivotecReaderStatusUserControl.
	/// </summary>
	public class PrivotecReaderStatusUserControl : MyStatusUserControl
	{

		/// <summary> 
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The command string passed to the constructor. Its prefix chooses the label layout, and
		/// its substrings and suffix adjust individual labels.
		/// </summary>
		private string _szCommand;
		/// <summary>
		/// True when the command string contains "_pass_through_". It is set only in the
		/// constructor.
		/// </summary>
		private bool _fPassThrough;
		/// <summary>
		/// The last status word that CallFunction received. UpdateUserControl reads it bit by bit,
		/// and bit 15 drives LED 0.
		/// </summary>
		private ushort _UShortStatus;

		/// <summary>
		/// The base is built with 16 status slots, and every layout below writes indices 0 to 15 of
		/// myLabelStatus, casting each entry to Label. Command must not be null, because Contains
		/// is called on it straight away.
		/// </summary>
		public PrivotecReaderStatusUserControl(string Command) : base(16,"Reader Status")
		{
			// If any label assignment throws, the catch block disposes the partly built control
			// and rethrows. The caller never receives an instance, and its components are still
			// released.
			try
			{
				// Necessario per la finestra di progettazione
				InitializeComponent();

				// The command string is stored before the prefix checks because every branch below
				// tests _szCommand. The following line tests the Command parameter, which holds
				// the same string.
				_szCommand=Command;
				// This flag is independent of the model branches below: any command containing the
				// substring sets it.
				_fPassThrough=Command.Contains("_pass_through_");

				// Setup current status visualization
				if (_szCommand.StartsWith("telvitia_rf_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// The model checks are separate if statements, not else-if, but the prefixes are
				// distinct. A command therefore matches at most one prefix block. If it matches
				// none, the labels keep whatever the base class gave them.
				if (_szCommand.StartsWith("telvitia_v2_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// This layout matches the previous two blocks except that indices 12 to 15 become
				// four inputs instead of Reserved.
				if (_szCommand.StartsWith("telvitia_ms_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Input 4";
					((Label)myLabelStatus[13]).Text="Input 3";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// This prefix has no trailing underscore, so any command that merely starts with
				// these characters lands here. One of three sub-layouts is then chosen by
				// substring.
				if (_szCommand.StartsWith("brarerio_rfrw"))
				{
					// The "preparatore_" layout and the final else layout are identical, with
					// "Output 1" at index 7. Only the "cambiospola_" layout leaves index 7 as
					// Reserved.
					if(_szCommand.Contains("preparatore_"))
					{
						((Label)myLabelStatus[0]).Text="Reserved";
						((Label)myLabelStatus[1]).Text="Reserved";
						((Label)myLabelStatus[2]).Text="RF status";
						((Label)myLabelStatus[3]).Text="Continuous mode";
						((Label)myLabelStatus[4]).Text="Reserved";
						((Label)myLabelStatus[5]).Text="Reserved";
						((Label)myLabelStatus[6]).Text="Reserved";
						((Label)myLabelStatus[7]).Text="Output 1";
						((Label)myLabelStatus[8]).Text="Solder jumper 4";
						((Label)myLabelStatus[9]).Text="Solder jumper 3";
						((Label)myLabelStatus[10]).Text="Solder jumper 2";
						((Label)myLabelStatus[11]).Text="Solder jumper 1";
						((Label)myLabelStatus[12]).Text="Reserved";
						((Label)myLabelStatus[13]).Text="Reserved";
						((Label)myLabelStatus[14]).Text="Reserved";
						((Label)myLabelStatus[15]).Text="Reserved";
					}
					else if(_szCommand.Contains("cambiospola_"))
					{
						((Label)myLabelStatus[0]).Text="Reserved";
						((Label)myLabelStatus[1]).Text="Reserved";
						((Label)myLabelStatus[2]).Text="RF status";
						((Label)myLabelStatus[3]).Text="Continuous mode";
						((Label)myLabelStatus[4]).Text="Reserved";
						((Label)myLabelStatus[5]).Text="Reserved";
						((Label)myLabelStatus[6]).Text="Reserved";
						((Label)myLabelStatus[7]).Text="Reserved";
						((Label)myLabelStatus[8]).Text="Solder jumper 4";
						((Label)myLabelStatus[9]).Text="Solder jumper 3";
						((Label)myLabelStatus[10]).Text="Solder jumper 2";
						((Label)myLabelStatus[11]).Text="Solder jumper 1";
						((Label)myLabelStatus[12]).Text="Reserved";
						((Label)myLabelStatus[13]).Text="Reserved";
						((Label)myLabelStatus[14]).Text="Reserved";
						((Label)myLabelStatus[15]).Text="Reserved";
					}
					else
					{
						((Label)myLabelStatus[0]).Text="Reserved";
						((Label)myLabelStatus[1]).Text="Reserved";
						((Label)myLabelStatus[2]).Text="RF status";
						((Label)myLabelStatus[3]).Text="Continuous mode";
						((Label)myLabelStatus[4]).Text="Reserved";
						((Label)myLabelStatus[5]).Text="Reserved";
						((Label)myLabelStatus[6]).Text="Reserved";
						((Label)myLabelStatus[7]).Text="Output 1";
						((Label)myLabelStatus[8]).Text="Solder jumper 4";
						((Label)myLabelStatus[9]).Text="Solder jumper 3";
						((Label)myLabelStatus[10]).Text="Solder jumper 2";
						((Label)myLabelStatus[11]).Text="Solder jumper 1";
						((Label)myLabelStatus[12]).Text="Reserved";
						((Label)myLabelStatus[13]).Text="Reserved";
						((Label)myLabelStatus[14]).Text="Reserved";
						((Label)myLabelStatus[15]).Text="Reserved";
					}
				}
				// In this layout index 6 and 7 hold two outputs and index 14 and 15 hold two
				// inputs. The following block gives its prefix exactly the same labels.
				if (_szCommand.StartsWith("privotec_tinyoem_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Output 2";
					((Label)myLabelStatus[7]).Text="Output 1";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Identical to the preceding block, so a change to one of these two layouts has to
				// be made in both to keep them alike.
				if (_szCommand.StartsWith("privotec_bboem_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Output 2";
					((Label)myLabelStatus[7]).Text="Output 1";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// A minimal layout: only RF status, continuous mode and the four solder jumpers at
				// indices 8 to 11 are labelled.
				if (_szCommand.StartsWith("privotec_bbrtu_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// Like the minimal layout, but indices 8 to 11 are labelled as dip switches
				// instead of solder jumpers.
				if (_szCommand.StartsWith("privotec_desktop_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// This is the only layout that labels index 1 (RS485). Indices 6 and 7 are relays
				// rather than outputs.
				if (_szCommand.StartsWith("privotec_industrial_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="RS485";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Relay 2";
					((Label)myLabelStatus[7]).Text="Relay 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Index 0 is labelled "Front-end" here, with the same relay, dip switch and input
				// positions as the preceding layout.
				if (_szCommand.StartsWith("bridge_industrial_"))
				{
					((Label)myLabelStatus[0]).Text="Front-end";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Relay 2";
					((Label)myLabelStatus[7]).Text="Relay 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Indices 8 to 11 are all Reserved here, so no switch or jumper LEDs get enabled
				// for this prefix.
				if (_szCommand.StartsWith("bbgen2_industrial_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Output 2";
					((Label)myLabelStatus[7]).Text="Output 1";
					((Label)myLabelStatus[8]).Text="Reserved";
					((Label)myLabelStatus[9]).Text="Reserved";
					((Label)myLabelStatus[10]).Text="Reserved";
					((Label)myLabelStatus[11]).Text="Reserved";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Same label set as the industrial layout apart from index 1, which stays Reserved
				// here.
				if (_szCommand.StartsWith("privotec_cx_uhf_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Relay 2";
					((Label)myLabelStatus[7]).Text="Relay 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Combines "Front-end" at index 0 with outputs at indices 6 and 7, dip switches at
				// 8 to 11 and inputs at 14 and 15.
				if (_szCommand.StartsWith("bbgen2_basic_"))
				{
					((Label)myLabelStatus[0]).Text="Front-end";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Output 2";
					((Label)myLabelStatus[7]).Text="Output 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Keeps "Front-end", RF status, continuous mode and dip switches. Outputs and
				// inputs are left Reserved.
				if (_szCommand.StartsWith("bbgen2_desktop_"))
				{
					((Label)myLabelStatus[0]).Text="Front-end";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// Uses "Front-end" with solder jumpers at indices 8 to 11 and nothing else beyond
				// the RF bits.
				if (_szCommand.StartsWith("privotec_phi22_"))
				{
					((Label)myLabelStatus[0]).Text="Front-end";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
				}
				// The full layout is written first and then partly overwritten for UHF. The order
				// matters: the override must run after the base assignments.
				if (_szCommand.StartsWith("bbgen2_m30_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Solder jumper 4";
					((Label)myLabelStatus[9]).Text="Solder jumper 3";
					((Label)myLabelStatus[10]).Text="Solder jumper 2";
					((Label)myLabelStatus[11]).Text="Solder jumper 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Reserved";
					// Because indices 8 to 10 end up Reserved, UpdateUserControl never enables
					// their LEDs for a command containing "_uhf".
					if (_szCommand.Contains("_uhf"))
					{
						// In UHF version only Solder jumper 1.
						((Label)myLabelStatus[8]).Text="Reserved";
						((Label)myLabelStatus[9]).Text="Reserved";
						((Label)myLabelStatus[10]).Text="Reserved";
					}
				}
				// This is the only layout where indices 2 and 3 (RF status, continuous mode) are
				// Reserved, so those LEDs are not enabled for this prefix.
				if (_szCommand.StartsWith("privotec_converter_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="Reserved";
					((Label)myLabelStatus[3]).Text="Reserved";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Relay 2";
					((Label)myLabelStatus[7]).Text="Relay 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// Same label set as the industrial layout minus RS485.
				if (_szCommand.StartsWith("privotec_portal_"))
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Relay 2";
					((Label)myLabelStatus[7]).Text="Relay 1";
					((Label)myLabelStatus[8]).Text="Dip switch 4";
					((Label)myLabelStatus[9]).Text="Dip switch 3";
					((Label)myLabelStatus[10]).Text="Dip switch 2";
					((Label)myLabelStatus[11]).Text="Dip switch 1";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Input 2";
					((Label)myLabelStatus[15]).Text="Input 1";
				}
				// This check uses exact equality, not a prefix, so only this one command string
				// gets the layout with solder jumpers 5 to 7 and an input count at index 15.
				if (_szCommand=="cyleren_hf_reader_status")
				{
					((Label)myLabelStatus[0]).Text="Reserved";
					((Label)myLabelStatus[1]).Text="Reserved";
					((Label)myLabelStatus[2]).Text="RF status";
					((Label)myLabelStatus[3]).Text="Continuous mode";
					((Label)myLabelStatus[4]).Text="Reserved";
					((Label)myLabelStatus[5]).Text="Reserved";
					((Label)myLabelStatus[6]).Text="Reserved";
					((Label)myLabelStatus[7]).Text="Reserved";
					((Label)myLabelStatus[8]).Text="Reserved";
					((Label)myLabelStatus[9]).Text="Solder jumper 7";
					((Label)myLabelStatus[10]).Text="Solder jumper 6";
					((Label)myLabelStatus[11]).Text="Solder jumper 5";
					((Label)myLabelStatus[12]).Text="Reserved";
					((Label)myLabelStatus[13]).Text="Reserved";
					((Label)myLabelStatus[14]).Text="Reserved";
					((Label)myLabelStatus[15]).Text="Input count";
				}
				// Runs after every model block, so it overrides index 5 whatever layout was
				// chosen. Example: a command that contains "_with_rftest" and ends in "_d" gets
				// both this label and the index 4 label below.
				if (_szCommand.Contains("_with_rftest"))
				{
					((Label)myLabelStatus[5]).Text="RF reading test";
				}
				// Also runs after the model blocks and overrides index 4 for any command ending in
				// "_d".
				if (_szCommand.EndsWith("_d"))
				{
					((Label)myLabelStatus[4]).Text="RF 2";
				}
				// FINE - Setup current status visualization
			}
			catch
			{
				// Disposing here releases components created by InitializeComponent before the
				// exception leaves the constructor.
				Dispose();
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The try/finally makes sure base.Dispose runs even if disposing the designer
			// components throws.
			try
			{
				// Managed components are released only on an explicit Dispose call, not when
				// disposing is false.
				if( disposing )
				{
					#region Codice generato da Progettazione componenti
					// components is null unless something assigned it; InitializeComponent as
					// written never does, so this check prevents a null dereference.
					if(components != null)
					{
						components.Dispose();
					}
					#endregion
				}
			}
			finally
			{
				// The base class gets its own cleanup on every path, whatever happened above.
				base.Dispose( disposing );
			}
		}

		#region Codice generato da Progettazione componenti
		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PrivotecReaderStatusUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecReaderStatusUserControl";
			this.Size = new System.Drawing.Size(450, 400);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Marked unsafe because the native call takes a raw pointer to the status field. Its only
		/// outputs are MethodName, ErrorCode and _UShortStatus.
		/// </summary>
		protected override unsafe void CallFunction()
		{
			// The method name is set before the call, so it is already in place alongside whatever
			// ErrorCode the call returns.
			MethodName="GetReaderStatus";
			// The field belongs to a heap object the garbage collector may move. fixed pins it so
			// pStatus stays valid for the duration of the native call. The pointer must not be
			// kept beyond this statement.
			fixed (ushort* pStatus=&_UShortStatus)
				ErrorCode=Module1.BLUEBOX_GetReaderStatus(Privotec.Handle,pStatus);
		}

		/// <summary>
		/// Aggiorna lo stato della procedura.
		/// </summary>
		protected override void UpdateUserControl()
		{
			// One index serves both ledStatus and myLabelStatus, so myLabelStatus needs at least
			// as many entries as ledStatus.
			int intIndex;

			// Every LED is refreshed from the stored status word on each update. Nothing is cached
			// between calls.
			for (intIndex=0;intIndex<ledStatus.Length;intIndex++)
			{
				// The mask walks from the most significant bit down: index 0 tests 0x8000, index 2
				// tests 0x2000, and index 15 tests 0x0001. Example: a status of 0x2001 lights LED
				// 2 (RF status in most layouts) and LED 15, and clears all the others.
				if((_UShortStatus&(0x8000>>intIndex))==0)
				{
					// A cleared bit turns the LED off explicitly, so an LED lit by an earlier
					// status goes dark once its bit returns to zero.
					ledStatus[intIndex].Active=false;
				}
				else
				{
					ledStatus[intIndex].Active=true;
				}
				// string.Compare without options compares case-sensitively, so only the exact text
				// "Reserved" counts as reserved. Enabled is only ever set to true here: LEDs whose
				// label reads "Reserved" keep whatever Enabled state they already had, and a label
				// renamed to "Reserved" after construction does not disable its LED.
				if (string.Compare(((Label)myLabelStatus[intIndex]).Text,"Reserved")!=0)
				{
					// Questa porta è programmabile...
					ledStatus[intIndex].Enabled=true;
				}
			}
		}
	}
}
