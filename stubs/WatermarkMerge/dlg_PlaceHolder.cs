// Stand-in for WatermarkMerge.dlg_PlaceHolder (the WatermarkMerge add-in, not in the tree and not served): the
// contact card reads the merge button's icon from this assembly and its merge menu opens this dialog. A plain,
// empty dialog; the icon resource beside it is a blank placeholder.
using System.Windows.Forms;

namespace WatermarkMerge
{
    public class dlg_PlaceHolder : Form
    {
        public dlg_PlaceHolder()
        {
            Text = "Merge";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
