using System.Drawing;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_i_Draw_LabelBadge
    {
        public ExtCore_Context context { get; set; }

        public string Line1;
        public string Line2;
        public string Line3;
        public string Line4;
        public string Line5;
        
        public Font FontLine1 = ExtDesk_Font.Arial_18pt_Regular;
        public Font FontLine2 = ExtDesk_Font.Arial_14pt_Regular;
        public Font FontLine3 = ExtDesk_Font.Arial_10pt_Regular;
        public Font FontLine4 = ExtDesk_Font.Arial_8pt_Regular;
        public Font FontLine5 = ExtDesk_Font.Arial_8pt_Regular;

        public ExtDesk_i_Draw_LabelBadge(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Maps the city/state/zip value to Line1, which has the largest font; the name and the
        /// three street values fill Line2 to Line5 in order.
        /// </summary>
        public ExtDesk_i_Draw_LabelBadge(string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip)
        {
            Line2 = strName;
            Line3 = strStreet1;
            Line4 = strStreet2;
            Line5 = strStreet3;
            Line1 = strCityStateZip;
        }
    }
}
