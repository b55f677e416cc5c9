/*
 * Builds a consolidated contributions-by-occupation report that prints one row per contributor
 * instead of one row per contribution. Run asks for a date range, loads rows with
 * Rpt_Contributions_byOccupation, and walks them in table order. It groups adjacent rows first by
 * occupation text and, within that, by the contributor's full name. For each name run it prints
 * the number of contributions and their sum. Each occupation group ends with a "bodytotal" row,
 * and the report ends with a "reporttotal" row holding the sum over all rows, after a header with
 * the chosen dates.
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
    public partial class TrlDesk_PrintDoc_Ctrs_ByOccup_Consolidated : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors

        public TrlDesk_PrintDoc_Ctrs_ByOccup_Consolidated(TrlCore_Context context) : base(context)
        {
            // ProcessPreferences runs after this report's id and preference version are assigned.
            this.ReportId = 53171;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Handler entry point. The `as` cast gives a null context when the sender's context is not
        /// a TrlCore_Context.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByOccup_Consolidated(context));
        }
        #endregion


        #region Section: Public Properties

        /// <summary>
        /// Returns the base context as a TrlCore_Context for the dialog, card and print objects.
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
                // On cancel, Cancel is set and Run returns true with no data loaded. A completed
                // run returns false, and the dialog is freed either way.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                // decTotalIn and intCount hold the current contributor's sum and count,
                // decTotalOccup holds the occupation sum, and decTotalReport holds the sum over
                // all rows.
                decimal decTotalIn = 0;
                decimal decTotalOccup = 0;
                decimal decTotalReport = 0;
                int intCount = 0;
                string occup = "";
                string current = "";
                string Name = "";
                string CurrentName = "";
                bool boolOccup = true;
                // The card loads rows for the dialog's range into card.sqlcontribution.dtable, and
                // the name and occupation are read through card.sqlvoter.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions_byOccupation();

                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byOccupation_Consolidated printobj = null;


                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Consolidated(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);

                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // Each outer pass starts an occupation group at the first unread row. introom
                    // is advanced only in the innermost loop.
                    card.sqlcontribution.GetData(introom);
                    occup = card.sqlvoter.Occupation.Text;
                    current = card.sqlvoter.Occupation.Text;
                    boolOccup = true;
                    // The occupation loop produces one body row per contributor run, not per
                    // contribution.
                    while (occup == current)
                    {
                        printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Consolidated(context);
                        printobj.bodystyle = "body";

                        

                        //Printable Data
                        if (boolOccup == true)
                        {
                            // The occupation column is filled only for the first contributor row
                            // of the group, with "*Occupation Not Found*" when the text is empty.
                            if (card.sqlvoter.Occupation.Text == "")
                                printobj.Occupation = "*Occupation Not Found*";
                            else
                                printobj.Occupation = card.sqlvoter.Occupation.Text;
                        }
                        else
                        {
                            printobj.Occupation = "";
                        }
                        // Name fixes the contributor for this run, and CurrentName follows each
                        // newly loaded row.
                        Name = card.sqlvoter.FirstName.Text + " " + card.sqlvoter.LastName.Text;
                        CurrentName = card.sqlvoter.FirstName.Text + " " + card.sqlvoter.LastName.Text;
                        // Adjacent rows with the same first and last name are merged. Names A, A,
                        // B in that order give a row for A with count 2 and a row for B with count
                        // 1.
                        while (Name == CurrentName)
                        {
                            //Totals
                            decTotalIn = decTotalIn + card.sqlcontribution.Amount.Data;
                            intCount = intCount + 1;
                            decTotalOccup = decTotalOccup + card.sqlcontribution.Amount.Data;
                            decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;

                            // At the last row the loop breaks without refreshing current or
                            // CurrentName, so both still match their run values.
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
                            CurrentName = card.sqlvoter.FirstName.Text + " " + card.sqlvoter.LastName.Text;
                            // Cleared once any row has been consumed, so the occupation is printed
                            // on the group's first body row only.
                            boolOccup = false;
                            
                        }
                        // The body row gets the contributor's combined amount and the number of
                        // contributions merged, and both counters are reset afterwards.
                        printobj.ContributorName = Name;
                        printobj.decAmount = decTotalIn;
                        printobj.CtrNumber = intCount.ToString();
                        this.AddPrintObjects(printobj);

                        decTotalIn = 0;
                        intCount = 0;
                        // Needed because at the end of the table current still equals occup.
                        // Without this break the outer while would keep re-running, adding the
                        // last row's amount again and printing another row on every pass.
                        if (!(introom < card.sqlcontribution.dtable.Rows.Count))
                        {
                            break;
                        }

                    }

                    // Every occupation group, including the last, ends with its total.
                    // decTotalOccup is cleared for the next group.
                    printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Consolidated(context);
                    printobj.bodystyle = "bodytotal";
                    printobj.Occupation = occup;
                    printobj.decAmount = (decimal)decTotalOccup;
                    this.AddPrintObjects(printobj);
                    decTotalOccup = 0;
                }

                // The report total sums every row once.
                printobj = new TrlDesk_PrintObj_Ctrs_byOccupation_Consolidated(context);
                printobj.bodystyle = "reporttotal";
                printobj.decAmount = decTotalReport;
                this.AddPrintObjects(printobj);

            }
            finally
            {
                // The dialog is freed whichever way Run exits.
                dlg.FreeResources();
            }
            return false;
        }

        #endregion
    }
}
