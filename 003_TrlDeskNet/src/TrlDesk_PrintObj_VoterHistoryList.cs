/*
 * Prints a voter history list. A caller sets bodystyle and the str fields, then calls Print once
 * per element. staticheader writes the county, city and precinct line and a two-row column heading
 * with grid lines off. Each body call writes one voter row with grid lines on, using the same ten
 * column widths as the heading rows so cells line up under their titles. newline and pagebreak
 * only add space or a page.
 */
using TrlCore;
using ExtDeskNet;
namespace TrlDeskNet {
    public class TrlDesk_PrintObj_VoterHistoryList : ExtDesk_i_PrintIprintable {

        public string strCounty;
        public string strCity;
        public string strPrecinct;
        public string strElections;
        public string strStreet;
        public string strParty;
        public string strUser1;
        public string strVtrHist;
        public string strName;
        public string strAge;
        public string bodystyle;

        public TrlCore_Context context {
            get;
            set;
        }
        /// <summary>
        /// When true, body closes its row and draws a rule under it; when false, the row stays
        /// open.
        /// </summary>
        public bool addRule = false;

        public TrlDesk_PrintObj_VoterHistoryList(TrlCore_Context context)
        {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {
            switch (bodystyle)
            {
                case "staticheader":
                    printelement.AddColumnShowGridLines(false);
                    printelement.AddColumnText("County: " + strCounty, 220);
                    printelement.AddColumnText("City: " + strCity, 200);
                    printelement.AddColumnText("Precinct: " + strPrecinct, 300);
                    printelement.AddColumnText("", 55);
                    printelement.AddColumnText("", 70);
                    printelement.AddColumnNewRow(10);
                    printelement.AddHorizontalRule();

                    // Titles too wide for the 35- and 30-wide columns are split over two rows:
                    // "Pa-" over "rty" and "Gr-" over "ade". The second row puts the caller's
                    // strElections under Voting History and the Y / N and + 0 - choices under the
                    // marking columns.
                    printelement.AddColumnText("   Street", 180);
                    printelement.AddColumnText("Pa-", 35);
                    printelement.AddColumnText("Gr-", 30);
                    printelement.AddColumnText("    Voting History", 180);
                    printelement.AddColumnText("Name", 200);
                    printelement.AddColumnText(" Age", 30);
                    printelement.AddColumnText(" Contact", 60);
                    printelement.AddColumnText("   Lit", 60);
                    printelement.AddColumnText(" React", 45);
                    printelement.AddColumnText("  Comments", 100);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", 180);
                    printelement.AddColumnText("rty", 35);
                    printelement.AddColumnText("ade", 30);
                    printelement.AddColumnText(strElections, 180);
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("", 30);
                    printelement.AddColumnText("  Y / N", 60);
                    printelement.AddColumnText("  Y / N", 60);
                    printelement.AddColumnText(" + 0 -", 45);
                    printelement.AddColumnText("", 100);
                    printelement.AddColumnNewRow(10);
                    printelement.AddHorizontalRule();
                    break;

                case "body":
                    // Grid lines are switched on here and off in staticheader, so a header printed
                    // between rows turns them off until the next body call.
                    printelement.AddColumnShowGridLines(true);
                    // The row is opened before its cells are added. It closes at the next call
                    // that starts a row, or right here when addRule is set.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(strStreet, 180);
                    printelement.AddColumnText("|" + strParty, 35);
                    printelement.AddColumnText("|" + strUser1, 30);
                    printelement.AddColumnText(strVtrHist, 180);
                    printelement.AddColumnText(strName, 200);
                    printelement.AddColumnText("|" + strAge, 30);
                    // The last four cells print no voter data, only a divider and fixed Y / N
                    // text, leaving space in those columns.
                    printelement.AddColumnText("| Y / N" , 60);
                    printelement.AddColumnText("| Y / N" , 60);
                    printelement.AddColumnText("|" , 45);
                    printelement.AddColumnText("|" , 100);

                    if (addRule) {
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRule();
                    }
                    break;
              case "newline":
                    printelement.AddColumnNewRow(10);
                   break;
                case "pagebreak":
                    printelement.AddNewPage();
                    break;
            }
        }


    }
}
