using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// The write mirror of BlueboxReadPagexxUserControl: the same fields for the same tag families
    /// (and the AFI of an ISO15693 tag, the bytes of an ISO18K62 tag), the data typed in and
    /// written to the tag's page or block.
    /// </summary>
    public class PrivotecWritePagexxUserControl : BlueboxReadPagexxUserControl
    {
        public PrivotecWritePagexxUserControl(TreeNode node) :
        base(node, true)
        {
        }
    }
}
