using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix
{
    /// <summary>
    /// The tag ID field of the tag panels, with the Search button that fills it from the field.
    /// Its validity is the ID box's, reported with this control as sender.
    /// </summary>
    public class TagIDSearchUserControl : UserControl
    {
        public HexTextBox hexTextBoxID = new HexTextBox();
        public Button buttonSearch = new Button();

        public TagIDSearchUserControl()
        {
            hexTextBoxID.Name = "hexTextBoxID";
            hexTextBoxID.Dock = DockStyle.Fill;
            hexTextBoxID.ValidityChanged += (sender, e) => ValidityChanged?.Invoke(this, e);
            buttonSearch.Name = "buttonSearch";
            buttonSearch.Text = "Search";
            buttonSearch.Dock = DockStyle.Right;
            buttonSearch.Width = 75;
            Controls.Add(hexTextBoxID);
            Controls.Add(buttonSearch);
            Height = hexTextBoxID.Height + 4;
        }

        public event ValidityChangedEventHandler ValidityChanged;

        public string ErrorName
        {
            set { hexTextBoxID.ErrorName = value; }
        }
    }
}
