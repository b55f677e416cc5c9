/*
 * Builds a summary of contributions by occupation: one body row per occupation group showing the
 * number of contributions and their sum. Run asks for a date range in a modal dialog, loads rows
 * with Rpt_Contributions_byOccupation, and walks them in table order, treating adjacent rows with
 * equal occupation text as one group. A header row with the dates comes first, and a "reporttotal"
 * row with the overall sum comes last.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using FecDisclosure;

namespace TrlDeskNet
{
    public partial class TrlDesk_PrintDoc_Ctrs_ByOccup_Summary : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors

        public TrlDesk_PrintDoc_Ctrs_ByOccup_Summary(TrlCore_Context context) : base(context)
        {
            // The id and preference version are set before ProcessPreferences is called.
            this.ReportId = 53172;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Creates the document from the sender's context, which is null when it is not a
        /// TrlCore_Context, and passes it to the base Launch.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByOccup_Summary(context));
        }
        #endregion


        #region Section: Public Properties

        /// <summary>
        /// Gives Run the base context typed as TrlCore_Context.
        /// </summary>
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }


        public decimal decAmount = 0;
        public DateTime dtBegin;
        public DateTime dtEnd;

        public string bodystyle;
        public string ContributorName;
        public string CtrNumber;
        public string Occupation;

        #endregion


        #region Section: Public Methods

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop dlg = new TrlDesk_Compact_Report_DateStartStop(context, null);

            dlg.LaunchAsModalDialog();
            try
            {
                // Cancelling sets Cancel and returns true with nothing loaded, while a finished
                // run returns false. The finally block frees the dialog in both cases.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                // decTotalOccup and intCount describe the current occupation group, and
                // decTotalReport accumulates over all rows.
                decimal decTotalOccup = 0;
                decimal decTotalReport = 0;
                int intCount = 0;
                string occup = "";
                string current = "";

                // Fills card.sqlcontribution.dtable for the dialog's range, and occupation text is
                // then read through card.sqlvoter.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions_byOccupation();

                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byOccupation_Summary printobj = null;

                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Summary(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);
                

                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // introom advances only in the inner loop, so each outer pass opens a group at
                    // the first uncounted row.
                    card.sqlcontribution.GetData(introom);
                    occup = card.sqlvoter.Occupation.Text;
                    current = card.sqlvoter.Occupation.Text;

                    // Counts and sums rows while their occupation text equals the group's.
                    // "Clerk", "Clerk", "Pilot" in that order give Clerk with 2 and Pilot with 1.
                    while (occup == current)
                    {

                        //Totals
                        decTotalOccup = decTotalOccup + card.sqlcontribution.Amount.Data;
                        decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;
                        intCount = intCount + 1;
                        // At the last row the loop breaks before current is updated, and the outer
                        // for then ends because introom equals the row count.
                        introom = introom + 1;
                        if (introom < card.sqlcontribution.dtable.Rows.Count)
                        {
                            card.sqlcontribution.GetData(introom);
                        }
                        else
                        {
                            break;
                        }
                        current = card.sqlvoter.Occupation.Text;
                    }
                    printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Summary(context);
                    // One body row per group is written after the group is counted. An empty
                    // occupation is labelled "*Occupation Not Found*".
                    printobj.bodystyle = "body";
                    //Printable Data
                    if (occup == "")
                        printobj.Occupation = "*Occupation Not Found*";
                    else
                        printobj.Occupation = occup;
                    printobj.decAmount = (decimal)decTotalOccup;
                    printobj.CtrNumber = intCount.ToString();
                    this.AddPrintObjects(printobj);
                    // The counters are reset so the next group starts from zero.
                    decTotalOccup = 0;
                    intCount = 0;
                }

                // The closing total equals the sum of all group amounts.
                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Summary(context);
                printobj.bodystyle = "reporttotal";
                printobj.decAmount = decTotalReport;
                this.AddPrintObjects(printobj);

            }
            finally
            {
                // Frees the dialog on every exit path.
                dlg.FreeResources();
            }
            return false;
        }

        #endregion
    }
}
