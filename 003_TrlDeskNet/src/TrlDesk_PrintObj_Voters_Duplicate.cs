/*
 * Prints the duplicate voter number report. The caller sets bodystyle and the string fields, then
 * calls Print once per element. header writes a title from the configured voter terms and five
 * column headings; body writes one voter per row in the same widths. bodytotal and reporttotal
 * close rows and draw rules between groups and at the end. "alternate header" and unknown styles
 * print nothing.
 */
using System;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {

    public class TrlDesk_PrintObj_Voters_Duplicate : ExtDesk_i_PrintIprintable {

        public string bodystyle;
        public string election;
        public string ColumnData;
        public string VoterNumber;
        public string Address;
        public string BirthDate;

        public string ContributorName;
        public DateTime dtBegin = DateTime.MinValue;
        public DateTime dtEnd = DateTime.MinValue;
        public string VoterIDNumber;
        public string strLastVoterNumber;
        public string strVoterNumber;
        public DateTime date = DateTime.MinValue;
        public decimal decAmount = 0.0M;
        public bool deposited = false;
        public int intWidth = 0;


        public TrlCore_Context context {
            get;
            set;
        }

        public TrlDesk_PrintObj_Voters_Duplicate(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {
            switch (bodystyle) {
            case "alternate header":
                break;

            case "header":
                // The title and the ID column heading use the configured voter terms. The Voter
                // Number heading is fixed text.
                printelement.AddText("Duplicate " + context.global.VoterTitlePlural + " by " + context.global.VoterTitle + " Number");
                printelement.AddHorizontalRule();

                printelement.AddColumnText("Name",                       200);
                printelement.AddColumnText("Address",                    150);
                printelement.AddColumnText("Birthdate",                  100);
                printelement.AddColumnText("Voter Number",               100);
                printelement.AddColumnText(context.global.VoterTitle + " ID Number",  75);
                printelement.AddColumnNewRow();

                printelement.AddHorizontalRule();
                break;

            case "body":
                // The row is opened first and left open, so a bodytotal or reporttotal call closes
                // the last row of a group.
                printelement.AddColumnNewRow();

                // ContributorName fills the Name column; the other fields follow the heading order
                // at matching widths of 200, 150, 100, 100 and 75.
                printelement.AddColumnText(ContributorName,              200);
                printelement.AddColumnText(Address,                      150);
                printelement.AddColumnText(BirthDate,                    100);
                printelement.AddColumnText(VoterNumber,                  100);
                printelement.AddColumnText(VoterIDNumber,                 75);
                break;

            case "bodytotal":
                printelement.AddColumnNewRow();
                printelement.AddHorizontalRule();
                break;

            case "reporttotal":
                // The first new row closes the open body row, and the next two add blank space
                // before the final rule.
                printelement.AddColumnNewRow();
                printelement.AddColumnNewRow();
                printelement.AddColumnNewRow();
                printelement.AddHorizontalRule();
                break;
            }
        }
    }
}
