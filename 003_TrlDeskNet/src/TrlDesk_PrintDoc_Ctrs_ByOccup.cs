/*
 * Builds a contributions-by-occupation report. Run asks for a date range in a modal dialog, loads
 * rows with Rpt_Contributions_byOccupation, and walks them in table order, grouping adjacent rows
 * whose occupation text is equal. Each group produces one body row per contribution and a
 * "bodytotal" row with the group sum. The output opens with a header holding the chosen dates and
 * closes with a "reporttotal" row holding the sum over all rows. The occupation is shown only on
 * the first body row of a group, and an empty occupation is shown there as "*Occupation Not
 * Found*".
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
    public partial class TrlDesk_PrintDoc_Ctrs_ByOccup : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors

        public TrlDesk_PrintDoc_Ctrs_ByOccup(TrlCore_Context context) : base(context)
        {
            // The id and preference version must be in place when ProcessPreferences runs.
            this.ReportId = 53170;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Entry point for the report. The context is null when the sender's context is not a
        /// TrlCore_Context.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByOccup(context));
        }
        #endregion


        #region Section: Public Properties

        /// <summary>
        /// Exposes the base context as TrlCore_Context for use in Run.
        /// </summary>
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        public bool deposited = false;
        public decimal decAmount = 0;
        public int Id = 0;
        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;

        public string bodystyle;
        public string checknumber;
        public string ContributorName;
        public string election;
        public string Occupation;

        #endregion


        #region Section: Public Methods

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop dlg = new TrlDesk_Compact_Report_DateStartStop(context, null);

            dlg.LaunchAsModalDialog();
            try
            {
                // A cancelled dialog sets Cancel and returns true with nothing loaded, while a
                // finished run returns false. In both cases the finally block frees the dialog.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                decimal decTotalOccup = 0;
                decimal decTotalReport = 0;
                string occup = "";
                string current = "";
                bool boolOccup = true;

                // Rpt_Contributions_byOccupation fills card.sqlcontribution.dtable for the
                // selected range, and the loop reads the occupation and names through
                // card.sqlvoter after each GetData.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions_byOccupation();

                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byOccupation printobj = null;

                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);
                
                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // occup keeps the group's occupation while current is refreshed from each
                    // newly loaded row. boolOccup marks the first body row of the group.
                    card.sqlcontribution.GetData(introom);
                    occup = card.sqlvoter.Occupation.Text;
                    current = card.sqlvoter.Occupation.Text;
                    boolOccup = true;

                    // Rows stay in the group while their occupation text equals the group's
                    // exactly. Occupations "Teacher", "Teacher", "Nurse" in that order give groups
                    // of two and one.
                    while (occup == current)
                    {
                        printobj = new TrlDesk_PrintObj_Ctrs_byOccupation(context);
                        printobj.bodystyle = "body";

                        //Printable Data

                        //Totals
                        decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;
                        // Each amount is added to both the occupation subtotal and the report
                        // total.
                        decTotalOccup = decTotalOccup + card.sqlcontribution.Amount.Data;
                        // Only the first row of a group prints the occupation, so later rows leave
                        // the column blank and the group reads as one block.
                        if (boolOccup == true)
                        {
                            if (card.sqlvoter.Occupation.Text == "")
                                printobj.Occupation = "*Occupation Not Found*";
                            else
                                printobj.Occupation = card.sqlvoter.Occupation.Text;
                        }
                        else
                        {
                            printobj.Occupation = "";
                        }
                        printobj.ContributorName = card.sqlvoter.FirstName.Text + " " + card.sqlvoter.LastName.Text;
                        printobj.decAmount = (decimal)card.sqlcontribution.Amount.Data;
                        printobj.checknumber = card.sqlcontribution.CheckNumber.Text;
                        printobj.date = card.sqlcontribution.ContributionDate.Data.Date;
                        printobj.election = card.sqlelection.ElectionName.Text;
                        printobj.deposited = card.sqlcontribution.Deposited.Data;
                        this.AddPrintObjects(printobj);

                        // At the last row the loop breaks before current is updated. The outer for
                        // then ends because introom equals the row count.
                        introom = introom + 1;
                        if (introom < card.sqlcontribution.dtable.Rows.Count)
                        {
                            card.sqlcontribution.GetData(introom);
                        }
                        else
                        {
                            break;
                        }
                        // current is re-read only after a new row is loaded, so the while test
                        // compares the next row's occupation with the group's.
                        current = card.sqlvoter.Occupation.Text;
                        boolOccup = false;
                    }
                    // The total row uses occup as read, so an empty occupation appears here as an
                    // empty string rather than the "Not Found" text used in body rows.
                    printobj = new TrlDesk_PrintObj_Ctrs_byOccupation(context);
                    printobj.bodystyle = "bodytotal";
                    printobj.Occupation = occup;
                    printobj.decAmount = (decimal)decTotalOccup;
                    this.AddPrintObjects(printobj);
                    decTotalOccup = 0;
                }

                // The closing row carries the sum of all rows.
                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation(context);
                printobj.bodystyle = "reporttotal";
                printobj.decAmount = decTotalReport;
                this.AddPrintObjects(printobj);

            }
            finally
            {
                // Frees the dialog on every exit path, including the cancel return.
                dlg.FreeResources();
            }
            return false;
        }

        #endregion
    }
}
