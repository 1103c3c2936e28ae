/*
 * Builds a hardware test page that sends three tuner settings, each 0-31, to the reader in one
 * native call. Each tuner is a checkbox and trackbar pair whose Tag properties point at each
 * other. Through these links, one shared scroll handler relabels the checkbox and one shared
 * checked handler enables or disables the trackbar. GetDataFields copies the trackbar positions
 * into fields. CallFunction1 then passes those fields to Module1.BLUEBOX_HardwareTest together
 * with Privotec.Handle, recording the method name and the error code it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxreRix
{
	/// <summary>
	/// Summary description for PrivotecHardwareTestUserControl.
	/// </summary>
	public class PrivotecHardwareTestUserControl : MyGeneric1UserControl
	{
		private MyCheckBox myCheckBoxTunerCin;
		private System.Windows.Forms.TrackBar trackBarTunerCin;
		private MyCheckBox myCheckBoxTunerCser;
		private System.Windows.Forms.TrackBar trackBarTunerCser;
		private MyCheckBox myCheckBoxTunerCout;
		private System.Windows.Forms.TrackBar trackBarTunerCout;
		private MyCheckBox myCheckBoxAmpliBias;
		private MyLabel myLabelWarning;

		private System.ComponentModel.IContainer components = null;

		//Members
		private string _szCommand;
		/// <summary>
		/// Tuner values last copied by GetDataFields; they stay 0 until it runs, and CallFunction1
		/// sends whatever they hold.
		/// </summary>
		private int _iTunerCin;
		private int _iTunerCser;
		private int _iTunerCout;

		/// <summary>
		/// The tree node gives the base class its full path and gives this control the command
		/// string through its Name.
		/// </summary>
		public PrivotecHardwareTestUserControl(TreeNode Node) : base(Node.FullPath,"Send")
		{
			try
			{
				InitializeComponent();

				//Variable Initialization
				_szCommand = Node.Name;	//Save the command

				//myCheckBoxTunerCin
				myCheckBoxTunerCin					= new MyCheckBox();
				myCheckBoxTunerCin.Name				= "myCheckBoxTunerCin";
				// Checked is set before the CheckedChanged handler is attached, so no handler runs
				// here; the trackbars start enabled, which matches the checked state.
				myCheckBoxTunerCin.Checked			= true;

				//trackBarTunerCin
				trackBarTunerCin					= new System.Windows.Forms.TrackBar();
				trackBarTunerCin.Dock				= DockStyle.Top;
				trackBarTunerCin.Name				= "trackBarTunerCin";
				trackBarTunerCin.Minimum			= 0;
				// The range 0-31 keeps every value within the byte CallFunction1 casts it to; each
				// trackbar starts at 15.
				trackBarTunerCin.Maximum			= 31;
				trackBarTunerCin.TickFrequency		= 1;
				trackBarTunerCin.SmallChange		= 1;
				trackBarTunerCin.LargeChange		= 1;
				trackBarTunerCin.Value				= 15;
				trackBarTunerCin.TickStyle			= TickStyle.TopLeft;
				// The two Tag links let the shared handlers find the partner control from the
				// sender alone, so both sides of each pair must be set.
				trackBarTunerCin.Tag				= myCheckBoxTunerCin;
				trackBarTunerCin.Text				= "'IN SHUNT' tuner";
				trackBarTunerCin.Scroll				+= new EventHandler(trackBar_Scroll);
				myCheckBoxTunerCin.Tag				= trackBarTunerCin;
				myCheckBoxTunerCin.CheckedChanged	+= new EventHandler(myCheckBox_CheckedChanged);

				//myCheckBoxTunerCser
				myCheckBoxTunerCser					= new MyCheckBox();
				myCheckBoxTunerCser.Name			= "myCheckBoxTunerCser";
				myCheckBoxTunerCser.Checked			= true;

				//trackBarTunerCser
				trackBarTunerCser					= new System.Windows.Forms.TrackBar();
				trackBarTunerCser.Dock				= DockStyle.Top;
				trackBarTunerCser.Name				= "trackBarTunerCser";
				trackBarTunerCser.Minimum			= 0;
				trackBarTunerCser.Maximum			= 31;
				trackBarTunerCser.TickFrequency		= 1;
				trackBarTunerCser.SmallChange		= 1;
				trackBarTunerCser.LargeChange		= 1;
				trackBarTunerCser.Value				= 15;
				trackBarTunerCser.TickStyle			= TickStyle.TopLeft;
				trackBarTunerCser.Tag				= myCheckBoxTunerCser;
				trackBarTunerCser.Text				= "'SERIAL' tuner";
				trackBarTunerCser.Scroll			+= new EventHandler(trackBar_Scroll);
				myCheckBoxTunerCser.Tag				= trackBarTunerCser;
				myCheckBoxTunerCser.CheckedChanged	+= new EventHandler(myCheckBox_CheckedChanged);

				//myCheckBoxTunerCout
				myCheckBoxTunerCout					= new MyCheckBox();
				myCheckBoxTunerCout.Name			= "myCheckBoxTunerCout";
				myCheckBoxTunerCout.Checked			= true;

				//trackBarTunerCout
				trackBarTunerCout					= new System.Windows.Forms.TrackBar();
				trackBarTunerCout.Dock				= DockStyle.Top;
				trackBarTunerCout.Name				= "trackBarTunerCout";
				trackBarTunerCout.Minimum			= 0;
				trackBarTunerCout.Maximum			= 31;
				trackBarTunerCout.TickFrequency		= 1;
				trackBarTunerCout.SmallChange		= 1;
				trackBarTunerCout.LargeChange		= 1;
				trackBarTunerCout.Value				= 15;
				trackBarTunerCout.TickStyle			= TickStyle.TopLeft;
				trackBarTunerCout.Tag				= myCheckBoxTunerCout;
				trackBarTunerCout.Text				= "'OUT SHUNT' tuner";
				trackBarTunerCout.Scroll			+= new EventHandler(trackBar_Scroll);
				myCheckBoxTunerCout.Tag				= trackBarTunerCout;
				myCheckBoxTunerCout.CheckedChanged	+= new EventHandler(myCheckBox_CheckedChanged);

				//myCheckBoxAmpliBias
				myCheckBoxAmpliBias					= new MyCheckBox();
				myCheckBoxAmpliBias.Name			= "myCheckBoxAmpliBias";
				myCheckBoxAmpliBias.Checked			= true;

				//Change the strings of the labels
				myCheckBoxTunerCin.Text				= trackBarTunerCin.Text + String.Format(" (={0}):", trackBarTunerCin.Value);
				myCheckBoxTunerCser.Text			= trackBarTunerCser.Text + String.Format(" (={0}):", trackBarTunerCser.Value);
				myCheckBoxTunerCout.Text			= trackBarTunerCout.Text + String.Format(" (={0}):", trackBarTunerCout.Value);

				//Add controls
				AddControlToTableLayoutPanel(myCheckBoxTunerCin, 0, 0, 3);
				AddControlToTableLayoutPanel(trackBarTunerCin, 4, 0, 3);
				AddControlToTableLayoutPanel(myCheckBoxTunerCser, 0, 1, 3);
				AddControlToTableLayoutPanel(trackBarTunerCser, 4, 1, 3);
				AddControlToTableLayoutPanel(myCheckBoxTunerCout, 0, 2, 3);
				AddControlToTableLayoutPanel(trackBarTunerCout, 4, 2, 3);
			}
			catch
			{
				// If any setup step throws, the control is disposed before the exception goes on
				// to the caller.
				Dispose();
				throw;
			}
		}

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
			// PrivotecHardwareTestUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrivotecHardwareTestUserControl";
			this.Size = new System.Drawing.Size(450, 300);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each value is copied only if its trackbar is inside the layout panel; a disabled
		/// trackbar still gives its current Value, since Enabled is not checked here.
		/// </summary>
		protected override void GetDataFields()
		{
			//trackBarTunerCin
			if (tableLayoutPanelGeneric1.Contains(trackBarTunerCin))
			{
				_iTunerCin = trackBarTunerCin.Value;
			}

			//trackBarTunerCser
			if (tableLayoutPanelGeneric1.Contains(trackBarTunerCser))
			{
				_iTunerCser = trackBarTunerCser.Value;
			}

			//trackBarTunerCout
			if (tableLayoutPanelGeneric1.Contains(trackBarTunerCout))
			{
				_iTunerCout = trackBarTunerCout.Value;
			}
		}

		/// <summary>
		/// Sends the three tuner values to the reader.
		/// </summary>
		protected override unsafe void CallFunction1()
		{
			MethodName = "HardwareTest";
			// The int fields are cast to byte; with the 0-31 trackbar range no value is cut off.
			ErrorCode = Module1.BLUEBOX_HardwareTest(Privotec.Handle, (byte)_iTunerCin, (byte)_iTunerCser, (byte)_iTunerCout);
		}

		#region Change the label strings showing the trackbar value
		/// <summary>
		/// Shared by all three trackbars: the sender's Tag gives its checkbox, whose text is
		/// rebuilt from the trackbar's Text and new Value, e.g. moving the SERIAL trackbar to 20
		/// shows "'SERIAL' tuner (=20):".
		/// </summary>
		private void trackBar_Scroll(object sender, EventArgs e)
		{
			TrackBar tb = (TrackBar)sender;
			MyCheckBox cb = (MyCheckBox)tb.Tag;

			cb.Text = tb.Text + String.Format(" (={0}):", tb.Value);
		}
		#endregion

		#region Enable/Disable a trackbar because its MyCheckBox state has been changed
		/// <summary>
		/// Shared by all three checkboxes: the sender's Tag gives its trackbar, which is enabled
		/// exactly while the box is checked.
		/// </summary>
		private void myCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			TrackBar tb;
			MyCheckBox cb = (MyCheckBox)sender;
			tb = (TrackBar)cb.Tag;

			if (cb.Checked)
			{
				tb.Enabled = true;
			}
			else
			{
				tb.Enabled = false;
			}
		}
		#endregion
		
	}
}
