using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>An On / Off choice.</summary>
    public class MyOnOffUserControl : UserControl
    {
        public MyRadioButton myRadioButtonOn = new MyRadioButton();
        public MyRadioButton myRadioButtonOff = new MyRadioButton();

        public MyOnOffUserControl()
        {
            myRadioButtonOn.Name = "myRadioButtonOn";
            myRadioButtonOn.Text = "On";
            myRadioButtonOn.Dock = DockStyle.Left;
            myRadioButtonOff.Name = "myRadioButtonOff";
            myRadioButtonOff.Text = "Off";
            myRadioButtonOff.Dock = DockStyle.Left;
            myRadioButtonOff.Checked = true;
            Controls.Add(myRadioButtonOff);
            Controls.Add(myRadioButtonOn);
            Height = myRadioButtonOn.Height;
        }
    }
}
