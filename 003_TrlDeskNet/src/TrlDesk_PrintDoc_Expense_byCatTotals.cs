/*
 * Prints invoice and payment totals per expense category for a chosen date range, then a
 * grand-total footer and a bar chart. Invoice rows are grouped into runs of consecutive rows with
 * the same ExpenditureCategoryId. For each run the code sums the invoices' final amounts, scans
 * all expenditure rows for payments in that category, and queues a body line. It also feeds the
 * run's invoice sum to the charts. The bar chart is filled while the body lines are built and is
 * queued as the last print object.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Expense_byCatTotals : TrlDesk_PrintDocument
    {
        //Internal to class
        public bool newHeader = true;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        public ExtDesk_i_Draw_3DBarChart Barchart = null;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        // Data To be Printed
        public string bodyStyle = "";
        public string Company = "";
        public string CompanyName = "";
        public string Date = "";
        public string ExpenseCategory = "";

        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Expense_byCatTotals(TrlCore_Context context)
            : base(context)
        {
            // Set before ProcessPreferences so that call runs with this report's id and version.
            ReportId = 53189;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        //Entry point of class
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Expense_byCatTotals(context));
        }

        //Present the User Interface to the User
        //Retrieve and organize Data
        //Add Print Objects
        override public Boolean Run()
        {
            TrlDesk_Compact_Report_DateStartStop FormPeriod = new TrlDesk_Compact_Report_DateStartStop(context, null);

            FormPeriod.LaunchAsModalDialog();

            try
            {
                // Check the User Response
                if (FormPeriod.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // A cancelled dialog returns true with the Cancel flag set; no print object is
                    // queued.
                    Cancel = true;
                    return true;
                }
                decimal decInvoice;
                decInvoice = 0;
                decimal decPayment;
                decPayment = 0;
                // These locals hide the decInvoiceTotal and decPaymentTotal fields, so the footer
                // totals start at zero on each call.
                decimal decInvoiceTotal;
                decInvoiceTotal = 0;
                decimal decPaymentTotal;
                decPaymentTotal = 0;

                // Holds the category description of the current run. It is set on the run's first
                // row, since the while condition always holds there.
                string tmpStr = "";
                TrlDesk_Card_Reports_Data sqldata = new TrlDesk_Card_Reports_Data(context, FormPeriod);

                //sql to read all qualifing data
                sqldata.Rpt_Expense_byCategoryTotals();

                // First print object tells printer to start a new Report
                TrlDesk_PrintObj_Expense_byCatTotals xDrawingObject = new TrlDesk_PrintObj_Expense_byCatTotals(context);
                xDrawingObject.bodyStyle = "header";
                // The header carries the date range chosen in the dialog.
                xDrawingObject.DtBegin = FormPeriod.DateFrom;
                xDrawingObject.DtEnd = FormPeriod.DateTo;
                AddPrintObjects(xDrawingObject);

                // A 400 by 400 bar chart. Each category run adds one bar in the loop below, and
                // the chart object itself is handed to the final print object.
                ExtDesk_i_Draw_3DBarChart barChart = new ExtDesk_i_Draw_3DBarChart(context);
                barChart.ChartTitle = "Expense by Category Totals";
                barChart.intWidth = 400;
                barChart.intHeight = 400;

                ExtDesk_i_Draw_PieChart pieChart = new ExtDesk_i_Draw_PieChart(context);
                Int32 id = 0;
                // j advances only inside the while loop, at least once per iteration, because id
                // was just read from the loaded row.
                for (Int32 j = 0; j < sqldata.Xsqlinvoice.dtable.Rows.Count; )
                {
                    sqldata.Xsqlinvoice.GetData(j);
                    id = sqldata.Xsqlinvoice.ExpenditureCategoryId.Data;
                    decInvoice = 0;
                    decPayment = 0;
                    // Payments come from a scan of all expenditure rows matched on sqlinvoiceexp's
                    // category id, so expenditure rows need not be grouped.
                    for (Int32 i = 0; i < sqldata.sqlexpenditure.dtable.Rows.Count; i++)
                    {
                        sqldata.sqlexpenditure.GetData(i);
                        if (id == sqldata.sqlinvoiceexp.ExpenditureCategoryId.Data)
                        {
                            decPayment += sqldata.sqlexpenditure.Amount.Data;
                            decPaymentTotal += sqldata.sqlexpenditure.Amount.Data;
                        }
                    }

                    // Example: invoice rows in categories 2, 2, 5 with amounts 80, 20 and 45 give
                    // a line and a bar of 100 for category 2, then 45 for category 5. At
                    // Rows.Count the loop breaks after adding the last amount.
                    while (id == sqldata.Xsqlinvoice.ExpenditureCategoryId.Data)
                    {
                        if (sqldata.Xsqlinvoice.ExpenditureCategoryId.Data == id)
                        {
                            decInvoice += sqldata.Xsqlinvoice.FinalAmount.Data;
                            decInvoiceTotal += sqldata.Xsqlinvoice.FinalAmount.Data;
                            tmpStr = sqldata.sqlexpensecategory.ExpenditureCategoryDescription.Text;
                        }
                        j++;
                        if (j < sqldata.Xsqlinvoice.dtable.Rows.Count)
                            sqldata.Xsqlinvoice.GetData(j);
                        else
                            break;
                    }
                    xDrawingObject = new TrlDesk_PrintObj_Expense_byCatTotals(context);
                    xDrawingObject.bodyStyle = "body";
                    // Both charts receive the category's invoice sum, not its payments.
                    pieChart.Add(tmpStr, decInvoice);
                    barChart.Add(tmpStr, decInvoice);
                    xDrawingObject.ExpenseCategory = tmpStr;
                    xDrawingObject.decInvoiceTotal = decInvoice;
                    xDrawingObject.decPaymentTotal = decPayment;
                    AddPrintObjects(xDrawingObject);
                }
                // The footer prints the grand invoice and payment totals summed across all runs.
                xDrawingObject = new TrlDesk_PrintObj_Expense_byCatTotals(context);
                xDrawingObject.bodyStyle = "footer";
                xDrawingObject.decInvoiceTotal = decInvoiceTotal;
                xDrawingObject.decPaymentTotal = decPaymentTotal;
                AddPrintObjects(xDrawingObject);

                xDrawingObject = new TrlDesk_PrintObj_Expense_byCatTotals(context);
                // Queued after the footer, so the bar chart prints after the totals.
                xDrawingObject.bodyStyle = "barchart";
                xDrawingObject.Barchart = barChart;
                AddPrintObjects(xDrawingObject);
            }
            finally
            {
                // Runs on every exit from the try block, including the cancel return.
                FormPeriod.FreeResources();
            }
            return false;
        }

    }
}
