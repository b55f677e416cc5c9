/*
 * Builds a contributions-by-payment-type report. Run asks for a date range in a modal dialog,
 * loads rows with Rpt_Contributions_byPaymentType, and walks them in table order, grouping
 * adjacent rows with the same PaymentMethodId. Each contribution gets a body row, and each group
 * ends with a "bodytotal" row whose label comes from
 * TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod. The report opens with a header holding
 * the chosen dates and ends with a "reporttotal" row. In NonProfit application mode the election
 * column shows the contribution's event name instead of the election name.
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
    public partial class TrlDesk_PrintDoc_Ctrs_ByPymtType : TrlDesk_PrintDocument
    {
        #region Section: Public Constructors

        public TrlDesk_PrintDoc_Ctrs_ByPymtType(TrlCore_Context context) : base(context)
        {
            // ProcessPreferences is called once the report id and preference version are set.
            this.ReportId = 53173;
            this.ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Entry point that builds the document for the sender's context. The context is null when
        /// the sender's context is not a TrlCore_Context.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = sender.GetContext() as TrlCore_Context;
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByPymtType(context));
        }
        #endregion


        #region Section: Public Properties

        /// <summary>
        /// Exposes the base context as TrlCore_Context, which Run also uses to read
        /// context.global.ApplMode.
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
        public int intWidth = 0;
        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;

        public string bodystyle;
        public string CheckNumber;
        public string ColumnData;
        public string ContributorName;
        public string election;
        public string PaymentType;
        #endregion


        #region Section: Public Methods

        public override bool Run()
        {
            TrlDesk_Compact_Report_DateStartStop dlg = new TrlDesk_Compact_Report_DateStartStop(context, null);

            dlg.LaunchAsModalDialog();
            try
            {
                // A cancelled dialog sets Cancel and returns true with no data loaded, and a
                // completed run returns false. The dialog is freed in both cases.
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }
                // Pymt holds the current group's payment method id and Crt the id of the most
                // recently loaded row. boolType marks the first body row of a group.
                decimal decTotalPymt = 0;
                decimal decTotalReport = 0;
                int Pymt;
                int Crt;
                bool boolType = true;
                // Rpt_Contributions_byPaymentType fills card.sqlcontribution.dtable for the
                // dialog's date range.
                TrlDesk_Card_Reports_Data card = new TrlDesk_Card_Reports_Data(context, dlg);
                card.Rpt_Contributions_byPaymentType();

                // All Required Information loaded into Datatable 
                TrlDesk_PrintObj_Ctrs_byPymtType printobj = null;

                printobj = new TrlDesk_PrintObj_Ctrs_byPymtType(context);
                printobj.bodystyle = "header";
                printobj.dtBegin = dlg.DateFrom;
                printobj.dtEnd = dlg.DateTo;
                this.AddPrintObjects(printobj);

                for (int introom = 0; introom < card.sqlcontribution.dtable.Rows.Count; )
                {
                    // Each outer pass starts a group at the first unprinted row. introom advances
                    // only in the inner loop.
                    card.sqlcontribution.GetData(introom);
                    Pymt = card.sqlcontribution.PaymentMethodId.Data;
                    Crt = card.sqlcontribution.PaymentMethodId.Data;
                    boolType = true;

                    // Rows stay in the group while their payment method id equals the group's. Ids
                    // 2, 2, 5 in that order give groups of two and one.
                    while (Pymt == Crt)
                    {
                        printobj = new TrlDesk_PrintObj_Ctrs_byPymtType(context);
                        printobj.bodystyle = "body";

                        //Printable Data

                        //Totals
                        decTotalReport = decTotalReport + card.sqlcontribution.Amount.Data;
                        // Each amount goes into both the payment-type subtotal and the report
                        // total.
                        decTotalPymt = decTotalPymt + card.sqlcontribution.Amount.Data;
                        // Only the first row of a group names the payment type. An id of 0 or less
                        // prints "*Payment Method Not Found*" instead of a translation.
                        if (boolType == true)
                        {
                            if (card.sqlcontribution.PaymentMethodId.Data > 0)
                                printobj.PaymentType = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context, card.sqlcontribution.PaymentMethodId.Data);
                            else
                                printobj.PaymentType = "*Payment Method Not Found*";
                        }
                        else
                        {
                            printobj.PaymentType = "";
                        }
                        printobj.ContributorName = card.sqlvoter.FirstName.Text + " " + card.sqlvoter.LastName.Text;
                        printobj.decAmount = (decimal)card.sqlcontribution.Amount.Data;
                        printobj.CheckNumber = card.sqlcontribution.CheckNumber.Text;
                        printobj.date = card.sqlcontribution.ContributionDate.Data.Date;
                        // In NonProfit mode the column filled as election carries the event name
                        // from sqlcontribution.sqlevent.
                        if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.NonProfit)
                            printobj.election = card.sqlcontribution.sqlevent.EventName.Text;
                        else
                            printobj.election = card.sqlelection.ElectionName.Text;
                        printobj.deposited = card.sqlcontribution.Deposited.Data;
                        this.AddPrintObjects(printobj);

                        // At the last row the loop breaks before Crt is updated, and the outer for
                        // then stops because introom equals the row count.
                        introom = introom + 1;
                        if (introom < card.sqlcontribution.dtable.Rows.Count)
                        {
                            card.sqlcontribution.GetData(introom);
                        }
                        else
                        {
                            break;
                        }
                        // Crt is read from the newly loaded row so the while test can detect the
                        // change of payment method.
                        Crt = card.sqlcontribution.PaymentMethodId.Data;
                        boolType = false;
                    }
                    printobj = new TrlDesk_PrintObj_Ctrs_byPymtType(context);
                    printobj.bodystyle = "bodytotal";
                    // The total row passes Pymt to TranslatePaymentMethod directly, without the
                    // greater-than-zero test used for the group's first body row.
                    printobj.PaymentType = TrlCore_SqlTable_PaymentMethod.TranslatePaymentMethod(context, Pymt);
                    printobj.decAmount = (decimal)decTotalPymt;
                    this.AddPrintObjects(printobj);
                    // decTotalPymt is cleared so the next group's subtotal starts from zero.
                    decTotalPymt = 0;
                }

                // The report total is the sum over all rows.
                printobj = new TrlDesk_PrintObj_Ctrs_byPymtType(context);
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
