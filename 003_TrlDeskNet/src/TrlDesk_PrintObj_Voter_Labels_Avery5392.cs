/*
 * Lays out voter label badges two per row. body places up to two 397 by 296 badges separated by a
 * 2-wide blank box. skipbox fills the first position with an empty badge. newpage starts a page
 * with the leading blank box. newrow passes 296, the badge height, to AddColumnNewRow.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
    public class TrlDesk_PrintObj_Voter_Labels_Avery5392 : ExtDesk_PrintObject {

        public string bodystyle = "";

        public ExtDesk_i_Draw_LabelBadge labelBadge1 = null;
        public ExtDesk_i_Draw_LabelBadge labelBadge2 = null;

        /// <summary>
        /// Hides the base property with a cast to TrlCore_Context. The constructor passes a
        /// TrlCore_Context to the base class, so the cast holds.
        /// </summary>
        public new TrlCore_Context context {
            get {
                return (TrlCore_Context)base.context;
            }
        }


        public TrlDesk_PrintObj_Voter_Labels_Avery5392(TrlCore_Context context) : base(context) {
        }

        public override void Print(ExtDesk_i_PrintElement printelement) {
            switch(bodystyle) {
            case "newpage":
                printelement.AddNewPage();
                printelement.AddBlankBox(2, 296);
                break;
            case "skipbox":
                printelement.AddLabelBadge(397, 296, null);
                printelement.AddBlankBox(2, 296);
                break;
            case "body":
                // If labelBadge1 is null, the second badge takes the first position, and its
                // separator box is skipped as well.
                if (labelBadge1 != null) {
                    printelement.AddLabelBadge(397, 296, labelBadge1);
                    printelement.AddBlankBox(2, 296);
                }
                if (labelBadge2 != null) {
                    printelement.AddLabelBadge(397, 296, labelBadge2);
                }
                printelement.AddColumnNewRow(1);
                break;
            case "newrow":
                printelement.AddColumnNewRow(296);
                break;
            }
        }
    }
}
