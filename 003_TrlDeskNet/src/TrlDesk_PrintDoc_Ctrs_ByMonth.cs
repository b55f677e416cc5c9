/*
 * Builds a contributions-by-month report. Run shows a date-range dialog, then has
 * TrlDesk_Card_Reports_Data load contributions through Rpt_Contributions. It walks the loaded rows
 * in table order and appends print objects to the document: a header with the chosen dates, then
 * for each run of consecutive rows sharing a month a heading row, one body row per contribution
 * and a month total, and finally a footer with the grand total. Launch creates the document from
 * the sender's context and hands it to the base Launch. The dialog is freed in a finally block
 * whichever way Run exits.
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
    public partial class TrlDesk_PrintDoc_Ctrs_ByMonth : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors
        
        public TrlDesk_PrintDoc_Ctrs_ByMonth(TrlCore_Context context) : base(context)
        {
            // The report id and preference version are assigned before ProcessPreferences is
            // called.
            this.ReportId = 53168;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Event-handler entry point. The `as` cast leaves the context null when the sender's
        /// context is not a TrlCore_Context.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByMonth(context));
         }
        
        #endregion


        #region Section: Public Properties

        /// <summary>
        /// Returns the base class context typed as TrlCore_Context, which Run passes to the dialog,
        /// the data card and every print object.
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
        public string TimeName;

        #endregion
        

        #region Section: Public Methods

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop dlg = new TrlDesk_Compact_Report_DateStartStop(context, null);

            // The dialog is modal, so its DialogResult, DateFrom and DateTo are settled by the
            // time the following lines read them.
            dlg.LaunchAsModalDialog();

            try
            {
                // On cancel the document is flagged with Cancel and Run returns true before any
                // data is loaded, and the finally block still frees the dialog. A completed run
                // returns false.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                decimal decTotalMonth = 0;
                decimal decTotalReport = 0;
                int intCurrentMonth = 0;
                string Year = "";

                // The card takes its filter from the dialog, and Rpt_Contributions fills
                // card.sqlcontribution.dtable. An empty table yields only the header and a footer
                // of 0.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions();

                

                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byMonth printobj = null;

                printobj = new TrlDesk_PrintObj_Ctrs_byMonth(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);
                

                //Run Through All Data Tables Ordred By Month
                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // introom advances only inside the inner loop, so each pass of the outer loop
                    // starts a new month group at the first row not yet printed. GetData(introom)
                    // loads that row into the fields read next.
                    card.sqlcontribution.GetData(introom);
                    intCurrentMonth = card.sqlcontribution.ContributionDate.Data.Month;
                    Year = card.sqlcontribution.ContributionDate.Data.Year.ToString();
                    printobj = new TrlDesk_PrintObj_Ctrs_byMonth(context);
                    printobj.bodystyle = "bodybytime";
                    // The month is not zero-padded: month 3 gives a heading that starts
                    // "Month/Year: 3/".
                    printobj.TimeName = "Month/Year: " + intCurrentMonth + "/" + Year;
                    this.AddPrintObjects(printobj);

                    //Run Through All Datatables By Moth
                    while (intCurrentMonth == card.sqlcontribution.ContributionDate.Data.Month)
                    {
                        // The inner loop compares only the month, so rows form one group only
                        // while they are adjacent. Months 3, 3, 5 in that order give a group of
                        // two rows and a group of one.
                        printobj = new TrlDesk_PrintObj_Ctrs_byMonth(context);
                        printobj.bodystyle = "body";

                        //Printable Data

                        //Totals
                        decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;
                        // Each amount is added both to the month subtotal and to the report total.
                        decTotalMonth = decTotalMonth + card.sqlcontribution.Amount.Data;
                        printobj.ContributorName = card.sqlcontribution.sqlvoter.FirstName.Text + " " + card.sqlcontribution.sqlvoter.LastName.Text;
                        printobj.decAmount = (decimal)card.sqlcontribution.Amount.Data;
                        printobj.checknumber = card.sqlcontribution.CheckNumber.Text;
                        printobj.date = card.sqlcontribution.ContributionDate.Data.Date;
                        printobj.election = card.sqlelection.ElectionName.Text;
                        printobj.deposited = card.sqlcontribution.Deposited.Data;
                        this.AddPrintObjects(printobj);

                        // After advancing, the inner loop's condition re-reads the month of the
                        // newly loaded row. At the end of the table it breaks instead, and the
                        // outer for ends because introom equals the row count.
                        introom = introom + 1;
                        if (introom < card.sqlcontribution.dtable.Rows.Count)
                        {
                            card.sqlcontribution.GetData(introom);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // A total row follows every group, including the last one ended by the break.
                    // decTotalMonth is then reset so the next month starts from zero.
                    printobj = new TrlDesk_PrintObj_Ctrs_byMonth(context);
                    printobj.bodystyle = "body_total";
                    printobj.decAmount = (decimal)decTotalMonth;
                    this.AddPrintObjects(printobj);
                    decTotalMonth = 0;
                }

                // The footer carries the sum of every row's amount, which equals the sum of all
                // month totals.
                printobj = new TrlDesk_PrintObj_Ctrs_byMonth(context);
                printobj.bodystyle = "footer";
                printobj.decAmount = decTotalReport;
                this.AddPrintObjects(printobj);

            }
            finally
            {
                // Runs on the cancel return and on any exception, so the dialog is freed on every
                // path.
                dlg.FreeResources();
            }
            return false;
        }

        #endregion
    }
}
