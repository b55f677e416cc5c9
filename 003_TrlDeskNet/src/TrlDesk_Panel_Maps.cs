/*
 * Hosts a map control. Prepare creates the map, sizes it to the panel's current width and height,
 * and then closes the layout.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_Maps : TrlDesk_Panel
    {
        public new TrlCore_Context context { get { return base.context; } }
        public ExtDesk_Maps Maps { get; set; }
        public TrlDesk_Panel_Maps(TrlCore_Context context) : base(context)
        {
        }
        public void Prepare()
        {
            ExtDesk_Layout layout = OpenLayout();
            Maps = new ExtDesk_Maps(context);
            layout.PlaceControl(Maps, base.Width, base.Height);
            CloseLayout();
        }
    }
}
