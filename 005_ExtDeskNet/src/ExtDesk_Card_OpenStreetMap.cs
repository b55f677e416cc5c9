/*
 * A card window with its own window id and preference version. Its control preparation adds
 * nothing, so it shows no controls of its own.
 */
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using ExtCore;
using ExtCore;
using ExtDeskNet;
using System.Web;

namespace ExtDeskNet
{
    public class ExtDesk_Card_OpenStreetMap : ExtDesk_Panel_Card
    {
        public ExtDesk_Card_OpenStreetMap(ExtCore_Context context) : base(context) 
        {
            WindowId = 52119;
            WindowPreferenceVersion = 1;

        }

        protected override  void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //just stub code at this point

        }

    }
}
