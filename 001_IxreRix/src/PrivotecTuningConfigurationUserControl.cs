/*
 * Builds a configuration page, with base page number 13, that holds four tuning settings, each
 * picked from a combo box and stored as one byte in Configuration[0][0] to [0][3]. The constructor
 * fills each combo box with key/text pairs, registers it as valid and wires its validity event. It
 * then uses the command string to choose between the RAM/ROM warning and the ROM-only warning.
 * UpdateUserControl selects the pair whose key matches each stored byte and leaves a combo box
 * unchanged when no match is found. GetDataFields writes the four selections back in the same byte
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
	public class PrivotecTuningConfigurationUserControl : MyConfigurationUserControl
	{
		//Configuration data
		private MyLabel myLabelMaxTuneSteps;
		private MyComboBox myComboBoxMaxTuneSteps;
		private MyLabel myLabelMaxTuneFreqHops;
		private MyComboBox myComboBoxMaxTuneFreqHops;
		private MyLabel myLabelMinTuneFreqHops;
		private MyComboBox myComboBoxMinTuneFreqHops;
		private MyLabel myLabelHysteresisIndex;
		private MyComboBox myComboBoxHysteresisIndex;

		//Config data
		private static int[] _arrPageNo = {13};
		private static string _strPageName = "Tuning Configuration";

		private System.ComponentModel.Container components = null;

		//Members
		private string _szCommand;

		/// <summary>
		/// Command decides, by containing "_ramrom", whether the RAM/ROM selector and its warning
		/// are used.
		/// </summary>
		public PrivotecTuningConfigurationUserControl(string Command) : base(_arrPageNo,_strPageName)
		{
			try
			{
				InitializeComponent();

				_szCommand = Command;	//Save the command

				int				ii;
				int				jj;
				int				kk;
				int				ll;

				// One pair variable is reused for every list entry; KeyValuePair is a value type,
				// so each Add stores its own copy.
				KeyValuePair<int, string>  pairTemp;

				//MaxTuneSteps
				myLabelMaxTuneSteps				= new MyLabel();
				myLabelMaxTuneSteps.Name		= "myLabelMaxTuneSteps";
				myLabelMaxTuneSteps.Text		= "Max runtime tune steps:";
				myComboBoxMaxTuneSteps			= new MyComboBox();
				myComboBoxMaxTuneSteps.Name		= "myComboBoxMaxTuneSteps";
				myComboBoxMaxTuneSteps.ItemsCollection				= new List<KeyValuePair<int, string>>();
				// Key 0 is shown as "Disabled" rather than "0"; keys 1-250 show their own number.
				pairTemp = new KeyValuePair<int, string>(0, "Disabled");
				myComboBoxMaxTuneSteps.ItemsCollection.Add(pairTemp);
				for (ii = 1; ii <= 250; ii++)
				{
					pairTemp		= new KeyValuePair<int, string>(ii, ii.ToString());
					myComboBoxMaxTuneSteps.ItemsCollection.Add(pairTemp);
				}
				myComboBoxMaxTuneSteps.DataSource					= new BindingSource(myComboBoxMaxTuneSteps.ItemsCollection, null);
				ValidProperties.Add(myComboBoxMaxTuneSteps.Name, true);
				myComboBoxMaxTuneSteps.ValidityChanged				+= new ValidityChangedEventHandler(OnValidityChanged);

				//FreqHops
				myLabelMaxTuneFreqHops			= new MyLabel();
				myLabelMaxTuneFreqHops.Name		= "myLabelMaxTuneFreqHops";
				myLabelMaxTuneFreqHops.Text		= "Max frequency hops before tuning:";
				myComboBoxMaxTuneFreqHops		= new MyComboBox();
				myComboBoxMaxTuneFreqHops.Name	= "myComboBoxMaxTuneFreqHops";
				myComboBoxMaxTuneFreqHops.ItemsCollection			= new List<KeyValuePair<int, string>>();
				// Both hop lists run 0-250 with the number itself as text, so each key fits in the
				// byte GetDataFields writes.
				for (jj = 0; jj <= 250; jj++)
				{
					pairTemp		= new KeyValuePair<int, string>(jj, jj.ToString());
					myComboBoxMaxTuneFreqHops.ItemsCollection.Add(pairTemp);
				}
				myComboBoxMaxTuneFreqHops.DataSource				= new BindingSource(myComboBoxMaxTuneFreqHops.ItemsCollection, null);
				ValidProperties.Add(myComboBoxMaxTuneFreqHops.Name, true);
				myComboBoxMaxTuneFreqHops.ValidityChanged			+= new ValidityChangedEventHandler(OnValidityChanged);

				//myLabelMinTuneFreqHops
				myLabelMinTuneFreqHops			= new MyLabel();
				myLabelMinTuneFreqHops.Name		= "myLabelMinTuneFreqHops";
				myLabelMinTuneFreqHops.Text		= "Min frequency hops after tuning:";
				myComboBoxMinTuneFreqHops		= new MyComboBox();
				myComboBoxMinTuneFreqHops.Name	= "myComboBoxMinTuneFreqHops";
				myComboBoxMinTuneFreqHops.ItemsCollection			= new List<KeyValuePair<int, string>>();
				for (kk = 0; kk <= 250; kk++)
				{
					pairTemp		= new KeyValuePair<int, string>(kk, kk.ToString());
					myComboBoxMinTuneFreqHops.ItemsCollection.Add(pairTemp);
				}
				myComboBoxMinTuneFreqHops.DataSource				= new BindingSource(myComboBoxMinTuneFreqHops.ItemsCollection, null);
				ValidProperties.Add(myComboBoxMinTuneFreqHops.Name, true);
				myComboBoxMinTuneFreqHops.ValidityChanged			+= new ValidityChangedEventHandler(OnValidityChanged);

				//HysteresisIndex '10-50 %'
				myLabelHysteresisIndex			= new MyLabel();
				myLabelHysteresisIndex.Name		= "myLabelHysteresisIndex";
				myLabelHysteresisIndex.Text		= "The runtime tune hysteresis index:";
				myComboBoxHysteresisIndex		= new MyComboBox();
				myComboBoxHysteresisIndex.Name	= "myComboBoxHysteresisIndex";
				myComboBoxHysteresisIndex.ItemsCollection			= new List<KeyValuePair<int, string>>();
				// Only keys 10-50 exist, shown with a percent sign, e.g. key 25 is "25%"; a stored
				// byte outside that range has no matching entry.
				for (ll = 10; ll <= 50; ll++)
				{
					pairTemp		= new KeyValuePair<int, string>(ll, ll.ToString()+"%");
					myComboBoxHysteresisIndex.ItemsCollection.Add(pairTemp);
				}
				myComboBoxHysteresisIndex.DataSource				= new BindingSource(myComboBoxHysteresisIndex.ItemsCollection, null);
				ValidProperties.Add(myComboBoxHysteresisIndex.Name, true);
				myComboBoxHysteresisIndex.ValidityChanged			+= new ValidityChangedEventHandler(OnValidityChanged);

				//Prepare the RAMROM_COMBOBOX
				if (_szCommand.Contains("_ramrom") == true)
				{
					// The RAM/ROM selector is shown only for "_ramrom" commands, and the same test
					// below picks which warning label is added under the four settings.
					comboBoxRAMROM.Visible				= true;
				}

				//Add Controls
				AddControlToTableLayoutPanel(myLabelMaxTuneSteps, 0, 0, 3);
				AddControlToTableLayoutPanel(myComboBoxMaxTuneSteps, 4, 0, 3);
				AddControlToTableLayoutPanel(myLabelMaxTuneFreqHops, 0, 1, 3);
				AddControlToTableLayoutPanel(myComboBoxMaxTuneFreqHops, 4, 1, 3);
				AddControlToTableLayoutPanel(myLabelMinTuneFreqHops, 0, 2, 3);
				AddControlToTableLayoutPanel(myComboBoxMinTuneFreqHops, 4, 2, 3);
				AddControlToTableLayoutPanel(myLabelHysteresisIndex, 0, 3, 3);
				AddControlToTableLayoutPanel(myComboBoxHysteresisIndex, 4, 3, 3);
				if (_szCommand.Contains("_ramrom") == true)
				{
					AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, 4,7);
				}
				else
				{
					AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 4, 7);
				}
			}
			catch
			{
				// Any exception during setup disposes the partly built control before it is
				// rethrown.
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// The finally block disposes the base class even if disposing the components container
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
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
			// PrivotecTuningConfigurationUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecTuningConfigurationUserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each of the four bytes is matched in its own try block, so a failed match for one byte
		/// does not stop the others from being applied.
		/// </summary>
		protected override void  UpdateUserControl()
		{
			//myComboBoxMaxTuneSteps
			try
			{
				KeyValuePair<int, string>	pairReturned;	//A var for returned KeyValuePair

				// Byte 0 = 0 selects "Disabled"; byte 0 = 12 selects "12".
				pairReturned = myComboBoxMaxTuneSteps.Match(Configuration[0][0]);
				myComboBoxMaxTuneSteps.SelectedItem = pairReturned;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			//myComboBoxMaxTuneFreqHops
			try
			{
				KeyValuePair<int, string>	pairReturned;	//A var for returned KeyValuePair

				// Byte 1 holds the most hops before tuning, byte 2 the fewest after, as the labels
				// name them.
				pairReturned = myComboBoxMaxTuneFreqHops.Match(Configuration[0][1]);
				myComboBoxMaxTuneFreqHops.SelectedItem = pairReturned;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			//myComboBoxMinTuneFreqHops
			try
			{
				KeyValuePair<int, string>	pairReturned;	//A var for returned KeyValuePair

				pairReturned = myComboBoxMinTuneFreqHops.Match(Configuration[0][2]);
				myComboBoxMinTuneFreqHops.SelectedItem = pairReturned;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}

			//myComboBoxHysteresisIndex
			try
			{
				KeyValuePair<int, string>	pairReturned;	//A var for returned KeyValuePair

				// Bytes 10-50 select the matching percentage; if Match raises a not-found
				// exception for another value, it is swallowed and the previous selection stays.
				pairReturned = myComboBoxHysteresisIndex.Match(Configuration[0][3]);
				myComboBoxHysteresisIndex.SelectedItem = pairReturned;
			}
			catch (MyComboBoxKeyNotFoundException)
			{
			}
			catch (MyComboBoxValueNotFoundException)
			{
			}
		}	//End of UpdateUserControl method

		/// <summary>
		/// Stores the four selected keys back in bytes 0-3, in the order UpdateUserControl reads
		/// them.
		/// </summary>
		protected override void GetDataFields()
		{
			// Each selected value is converted to one byte; Convert.ToByte throws
			// OverflowException above 255, while the largest listed key is 250.
			Configuration[0][0] = Convert.ToByte(myComboBoxMaxTuneSteps.SelectedValue);
			Configuration[0][1] = Convert.ToByte(myComboBoxMaxTuneFreqHops.SelectedValue);
			Configuration[0][2] = Convert.ToByte(myComboBoxMinTuneFreqHops.SelectedValue);
			Configuration[0][3] = Convert.ToByte(myComboBoxHysteresisIndex.SelectedValue);
		}	//End of GetDataFields method
	}
}
