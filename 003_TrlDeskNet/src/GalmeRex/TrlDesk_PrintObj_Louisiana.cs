using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;


namespace TrlDeskNet {
    /// <summary>
    /// Prints the candidate's report as a header, one row per contribution and a total; decAmount
    /// holds one row's amount for "body" and the total for "footer".
    /// </summary>
    public class TrlDesk_PrintObj_Louisiana : ExtDesk_i_PrintIprintable {
        public bool deposited;

        public decimal decAmount;

        public int Id;

        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;

        public string bodystyle;
        public string checknumber;
        public string ContributorName;
        public string election;

        public TrlCore_Context context { get; set; }


        public TrlDesk_PrintObj_Louisiana(TrlCore_Context context) {
            this.context = context;
        }


        public void Print(ExtDesk_i_PrintElement printelement) {
            String printstyle = bodystyle;

            switch (printstyle) {

                case "header":
                    printelement.AddText("Candidate's Report - "+dtBegin.ToString("d")+" to "+dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    // An Address heading is printed here, but body rows have no address column, so
                    // the values under it are shifted to the left.
                    printelement.AddColumnText("Candidate Name", 200);
                    printelement.AddColumnText("Address", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Election", 100);
                    printelement.AddColumnText("Deposited", 100);
                    break;

                case "body":
                    // Each body row starts with a new row instead of ending with one, so the
                    // header's last row is closed by the first body row.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.ContributorName, 200);
                    printelement.AddColumnDecimal(decAmount, 100);
                    printelement.AddColumnText(checknumber, 100);
                    printelement.AddColumnDate(date, 100);
                    printelement.AddColumnText(election, 100);
                    printelement.AddColumnBool(deposited, 75);
                    break;

                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Amount", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    // decAmount must be set to the total before this style is printed.
                    printelement.AddColumnDecimal(decAmount, 100);
                    break;
                                        
            } //END SWITCH FOR ALL PRINT STYLES

        } //END PRINT FUNCTION

    } //END CLASS

} //END NAMESPACE
