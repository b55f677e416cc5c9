/*
 * Builds a contributions-by-month report that also shows each contribution's payment method. Run
 * asks for a date range in a modal dialog, loads contributions with Rpt_Contributions, and turns
 * the rows into TrlDesk_PrintObj_Ctrs_byMonth_PymtType print objects in table order. The output
 * has a header, then a month heading, detail rows and a month total for each run of adjacent rows
 * with the same month, and then a footer with the report total. The payment method id of each row
 * is turned into display text with TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod.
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
    public partial class TrlDesk_PrintDoc_Ctrs_ByMonth_PymtType : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors

        public TrlDesk_PrintDoc_Ctrs_ByMonth_PymtType(TrlCore_Context context) : base(context)
        {
            // ProcessPreferences is called only after this report's id and preference version are
            // set.
            this.ReportId = 53169;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Static handler that builds the document for the sender's context. The context is null
        /// when the sender's context is not a TrlCore_Context.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByMonth_PymtType(context));
        }
        #endregion

        #region Section: Public Properties

        /// <summary>
        /// Gives Run the base context as a TrlCore_Context for the dialog, the card and the print
        /// objects.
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
        public string contributionType;
        public string ContributorName;
        public string election;
        public string TimeName;
        #endregion

        #region Section: Public Methods

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop dlg = new TrlDesk_Compact_Report_DateStartStop(context, null);

            dlg.LaunchAsModalDialog();

            try
            {

                // Cancelling the dialog sets Cancel and returns true without loading data.
                // Otherwise Run falls through to return false once all print objects are added.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                decimal decTotalMonth = 0;
                decimal decTotalReport = 0;
                int intCurrentMonth = 0;
                string Year = "";


                // Rpt_Contributions fills card.sqlcontribution.dtable using the range chosen in
                // the dialog. With no rows, the report has just a header and a footer total of 0.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions();


                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byMonth_PymtType printobj = null;

                printobj = new TrlDesk_PrintObj_Ctrs_byMonth_PymtType(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);


                //Run Through All Data Tables Ordred By Month
                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // The outer for has no increment step: introom moves forward only in the inner
                    // loop. Each pass therefore opens a month group at the first unprinted row.
                    card.sqlcontribution.GetData(introom);
                    intCurrentMonth = card.sqlcontribution.ContributionDate.Data.Month;
                    Year = card.sqlcontribution.ContributionDate.Data.Year.ToString();
                    printobj = new TrlDesk_PrintObj_Ctrs_byMonth_PymtType(context);
                    printobj.bodystyle = "bodybytime";
                    // The heading combines the unpadded month number and the year, for example
                    // "Month/Year: 7/" followed by the year digits.
                    printobj.TimeName = "Month/Year: " + intCurrentMonth + "/" + Year;
                    this.AddPrintObjects(printobj);

                    //Run Through All Datatables By Moth
                    while (intCurrentMonth == card.sqlcontribution.ContributionDate.Data.Month)
                    {
                        // One detail row per contribution while the loaded row's month equals
                        // intCurrentMonth. Only the month is compared, so matching months are
                        // grouped only when their rows are adjacent.
                        printobj = new TrlDesk_PrintObj_Ctrs_byMonth_PymtType(context);
                        printobj.bodystyle = "body";

                        //Printable Data

                        //Totals
                        decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;
                        // The running month and report totals both grow by the row amount before
                        // it is printed.
                        decTotalMonth = decTotalMonth + card.sqlcontribution.Amount.Data;
                        printobj.ContributorName = card.sqlcontribution.sqlvoter.FirstName.Text + " " + card.sqlcontribution.sqlvoter.LastName.Text;
                        printobj.decAmount = (decimal)card.sqlcontribution.Amount.Data;
                        printobj.checknumber = card.sqlcontribution.CheckNumber.Text;
                        printobj.date = card.sqlcontribution.ContributionDate.Data.Date;
                        printobj.election = card.sqlelection.ElectionName.Text;
                        // The payment method id is converted to text for every detail row, with no
                        // check of its value here.
                        printobj.contributionType = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context,card.sqlcontribution.PaymentMethodId.Data);
                        printobj.deposited = card.sqlcontribution.Deposited.Data;
                        this.AddPrintObjects(printobj);


                        // The next row is loaded before the while condition is re-tested. At the
                        // last row the loop breaks, and the outer loop then stops because introom
                        // reaches the row count.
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
                    // The month total is written after each group, the final one included, and
                    // decTotalMonth is cleared for the next group.
                    printobj = new TrlDesk_PrintObj_Ctrs_byMonth_PymtType(context);
                    printobj.bodystyle = "body_total";
                    printobj.decAmount = (decimal)decTotalMonth;
                    this.AddPrintObjects(printobj);
                    decTotalMonth = 0;
                }

                // The footer amount is the sum over all rows.
                printobj = new TrlDesk_PrintObj_Ctrs_byMonth_PymtType(context);
                printobj.bodystyle = "footer";
                printobj.decAmount = decTotalReport;
                this.AddPrintObjects(printobj);

            }
            finally
            {
                // Frees the dialog whether Run returns early, completes, or throws.
                dlg.FreeResources();
            }
            return false;
        }

        #endregion
    }
}
