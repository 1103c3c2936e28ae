using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BLUEBOX_Test
{
    /// <summary>
    /// About box: the program's name and version, and the release of BLUEBOXLib.dll.
    /// </summary>
    public class AboutForm : Form
    {
        internal Label InfoLabel = new Label();
        private Button OkButton = new Button();

        public AboutForm()
        {
            StringBuilder SwRelease = new StringBuilder(256);
            BLUEBOXLibInterface BLUEBOXLib = IntPtr.Size == 8 ? (BLUEBOXLibInterface)new BLUEBOXLibClass_x64() : new BLUEBOXLibClass_x86();
            string Library = BLUEBOXLib._GetSwRelease(SwRelease) == 0 ? SwRelease.ToString() : "-";

            InfoLabel.Text = Application.ProductName + " " + Application.ProductVersion + "\r\n\r\n" + "BLUEBOXLib.dll: " + Library;
            InfoLabel.Dock = DockStyle.Fill;
            InfoLabel.TextAlign = ContentAlignment.MiddleCenter;
            OkButton.Text = "OK";
            OkButton.Dock = DockStyle.Bottom;
            OkButton.DialogResult = DialogResult.OK;
            Controls.Add(InfoLabel);
            Controls.Add(OkButton);
            AcceptButton = OkButton;
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About BLUEBOX Test";
        }
    }
}
