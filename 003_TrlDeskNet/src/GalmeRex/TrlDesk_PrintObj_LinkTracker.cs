using System.Collections;
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet {
    /// <summary>
    /// Prints a link-tracking campaign summary section by section; bodystyle picks the section, and
    /// "newpage" forces a page break between campaigns.
    /// </summary>
    public class TrlDesk_PrintObj_LinkTracker : ExtDesk_i_PrintIprintable {
        public bool newHeader;

        public ExtDesk_i_Draw_3DBarChart BarChart;
        public ArrayList ArrayChart;
        public DateTime CreatedDate;

        public string bodystyle;
        public string CampaignName;
        public string Details1;
        public string Details2;
        public string Details3;
        public string LinkInfo;

        public TrlCore_Context context { get; set; }

        public bool newPage = false;

        public TrlDesk_PrintObj_LinkTracker(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {

            switch (bodystyle) {

                case "newpage":
                    printelement.AddNewPage();
                    break;

                case "header":
                    printelement.AddText("Campaign summary for: " + CampaignName);
                    printelement.AddText("Created: " + CreatedDate.ToString("d"));
                    // The empty line puts a gap between the created date and the three detail
                    // lines.
                    printelement.AddText("");
                    printelement.AddText(Details1);
                    printelement.AddText(Details2);
                    printelement.AddText(Details3);
                    printelement.AddHorizontalRule();
                    break;

                case "barchart":
                    // BarChart is set by the caller before this style is printed.
                    printelement.AddBarChart2(BarChart);
                    break;

                case "links":
                    // The thicker rule of height 3 separates each link's block from the one before
                    // it.
                    printelement.AddHorizontalRuleHeight(3);
                    printelement.AddText(LinkInfo);
                    break;

            } //END SWITCH

        }

    }

}
