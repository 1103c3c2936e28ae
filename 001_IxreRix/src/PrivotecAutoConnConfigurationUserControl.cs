/*
 * Builds a configuration page, with base page number 10, that holds two settings: a 16-bit buffer
 * threshold typed into a validated text box and a connection interval picked from a combo box. It
 * converts these settings to and from the first three bytes of Configuration[0]. The constructor
 * creates and registers the controls, then uses the command string to choose between the RAM/ROM
 * warning and the ROM-only warning. UpdateUserControl copies the bytes into the controls and
 * GetDataFields writes the controls back into the same bytes, so both methods must agree on byte
 * positions and byte order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
	public class PrivotecAutoConnConfigurationUserControl : MyConfigurationUserControl
	{
		//Configuration data
		private MyLabel myLabelBufferThreshold;
		private MyTextBox myTextBoxBufferThreshold;
		private MyLabel myLabelTimeInterval;
		private MyComboBox myComboBoxTimeInterval;

		//Config data
		private static int[] _arrPageNo = {10};
		private static string _strPageName = "Auto Connection Configuration";

		private System.ComponentModel.Container components = null;

		//Members
		private string _szCommand;

		public PrivotecAutoConnConfigurationUserControl(string Command) : base(_arrPageNo,_strPageName)
		{
			try
			{
				InitializeComponent();

				_szCommand = Command;			//Save the command

				int ll;

				KeyValuePair<int, string>	pairTemp;

				//BufferThreshold
				myLabelBufferThreshold			= new MyLabel();
				myLabelBufferThreshold.Name		= "myLabelBufferThreshold";
				myLabelBufferThreshold.Text		= "Buffer threshold (0 to disable) (*):";
				myTextBoxBufferThreshold					= new MyTextBox();
				myTextBoxBufferThreshold.Name				= "myTextBoxBufferThreshold";
				myTextBoxBufferThreshold.Text				= "0";
				// After any leading zeros, the alternatives accept 0-9, 10-99, 100-999, 1000-9999
				// and 10000-65535, so "00300" passes and "65536" fails; this matches the two bytes
				// GetDataFields writes.
				myTextBoxBufferThreshold.ErrorMatch			= "^0*([0-9]|[1-8][0-9]|9[0-9]|[1-8][0-9]{2}|9[0-8][0-9]|99[0-9]|[1-8][0-9]{3}|9[0-8][0-9]{2}|99[0-8][0-9]|999[0-9]|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$";
				myTextBoxBufferThreshold.ErrorName			= "Buffer threshold must be in the range 0-65535";
				// Registered as valid under the control's Name, since the default text "0" already
				// matches the pattern.
				ValidProperties.Add(myTextBoxBufferThreshold.Name, true);
				myTextBoxBufferThreshold.ValidityChanged	+= new ValidityChangedEventHandler(OnValidityChanged);

				//TimeInterval
				myLabelTimeInterval				= new MyLabel();
				myLabelTimeInterval.Name		= "myLabelTimeInterval";
				myLabelTimeInterval.Text		= "Connection interval time (0 to disable) (*):";
				myComboBoxTimeInterval			= new MyComboBox();
				myComboBoxTimeInterval.Name		= "myComboBoxTimeInterval";
				myComboBoxTimeInterval.ItemsCollection				= new List<KeyValuePair<int, string>>();
				pairTemp = new KeyValuePair<int, string>(0,"0");
				myComboBoxTimeInterval.ItemsCollection.Add(pairTemp);
				// Keys 1-99 are seconds and keys 101-199 are minutes offset by 100, so key 105
				// shows "5 minutes"; key 100 is never listed, and no key exceeds the one byte
				// GetDataFields stores.
				for (ll = 1; ll <= 99; ll++)
				{
					pairTemp		= new KeyValuePair<int, string>(ll, String.Format("{0} seconds", ll));
					myComboBoxTimeInterval.ItemsCollection.Add(pairTemp);
				}
				for (ll = 101; ll <= 199; ll++)
				{
					pairTemp		= new KeyValuePair<int, string>(ll, String.Format("{0} minutes", ll - 100));
					myComboBoxTimeInterval.ItemsCollection.Add(pairTemp);
				}
				myComboBoxTimeInterval.DataSource					= new BindingSource(myComboBoxTimeInterval.ItemsCollection, null);
				ValidProperties.Add(myComboBoxTimeInterval.Name, true);
				myComboBoxTimeInterval.ValidityChanged				+= new ValidityChangedEventHandler(OnValidityChanged);

				//Prepare the RAMROM_COMBOBOX
				if (_szCommand.Contains("_ramrom") == true)
				{
					// The RAM/ROM selector is shown only for commands containing "_ramrom"; the
					// same test below picks which warning label is added.
					comboBoxRAMROM.Visible				= true;
				}

				//Add Controls
				AddControlToTableLayoutPanel(myLabelBufferThreshold, 0, 0, 3);
				AddControlToTableLayoutPanel(myTextBoxBufferThreshold, 4, 0, 3);
				AddControlToTableLayoutPanel(myLabelTimeInterval, 0, 1, 3);
				AddControlToTableLayoutPanel(myComboBoxTimeInterval, 4, 1, 3);
				if (_szCommand.Contains("_ramrom") == true)
				{
					AddControlToTableLayoutPanel(myLabelRAMROMWarning, 0, 2, 7);
				}
				else
				{
					AddControlToTableLayoutPanel(myLabelOnlyROMWarning, 0, 2, 7);
				}
			}
			catch
			{
				// If any setup step throws, the partly built control is disposed before the
				// exception is rethrown to the caller.
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// The components container is disposed only when disposing is true; the finally block
		/// still disposes the base class if that throws.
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
			// PrivotecAutoConnConfigurationUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecAutoConnConfigurationUserControl";
			this.Size = new System.Drawing.Size(450, 380);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void  UpdateUserControl()
		{
			//myTextBoxBufferThreshold
			if (tableLayoutPanelConfig.Controls.Contains(myTextBoxBufferThreshold))
			{
				int iTemp;

				// Rebuilds the threshold big-endian: bytes 0x01 and 0x2C give (1 << 8) | 44 = 300.
				iTemp = ((int)Configuration[0][0] << 8);						//MSB
				iTemp = ((int)Configuration[0][1] | iTemp);						//Add the LSB

				myTextBoxBufferThreshold.Text = (iTemp.ToString("D"));

			}
			
			//myComboBoxTimeInterval
			if (tableLayoutPanelConfig.Contains(myComboBoxTimeInterval))
			{
				try
				{
					KeyValuePair<int, string>	pairReturned;	//A var for returned KeyValuePair

					// If Match raises either not-found exception for byte 2, it is swallowed and
					// the combo box keeps its previous selection.
					pairReturned = myComboBoxTimeInterval.Match(Configuration[0][2]);
					myComboBoxTimeInterval.SelectedItem = pairReturned;
				}
				catch (MyComboBoxKeyNotFoundException)
				{
				}
				catch (MyComboBoxValueNotFoundException)
				{
				}

			}

		}	//End of UpdateUserControl method

		/// <summary>
		/// The inverse of UpdateUserControl: the threshold big-endian in bytes 0 and 1, the
		/// interval key in byte 2.
		/// </summary>
		protected override void GetDataFields()
		{
			//myTextBoxBufferThreshold
			if (tableLayoutPanelConfig.Controls.Contains(myTextBoxBufferThreshold))
			{
				// Convert.ToUInt16 throws for text that is not a whole number in 0-65535, the same
				// range the text box pattern accepts; 300 is split into byte 0 = 1 and byte 1 =
				// 44.
				UInt16 uTemp = Convert.ToUInt16(myTextBoxBufferThreshold.Text);

				Configuration[0][0] = (byte)(uTemp >> 8);						//MSB
				Configuration[0][1] = (byte)uTemp;								//LSB
			}

			//myComboBoxTimeInterval
			if (tableLayoutPanelConfig.Contains(myComboBoxTimeInterval))
			{
				// Convert.ToByte throws OverflowException for values above 255, while the largest
				// listed key is 199.
				Configuration[0][2] = Convert.ToByte(myComboBoxTimeInterval.SelectedValue);
			}
		}	//End of GetDataFields method


	}	//End of the class
}
