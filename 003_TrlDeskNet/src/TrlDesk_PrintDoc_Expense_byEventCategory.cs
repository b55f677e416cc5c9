/*
 * Prints expenses for a date range as a nested listing: event category, then payee, then each
 * invoice with its payments. Invoice rows are walked once with a single index j. Consecutive rows
 * with the same event CategoryId form a category section, and within it consecutive rows with the
 * same PayeeId form a payee block, so the query's row order decides the sections. Each section
 * opens with an EventHeader and closes with an EventFooter holding its invoice and payment totals.
 * Payments are found by scanning all expenditure rows for the invoice id.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Expense_byEventCategory : TrlDesk_PrintDocument
    {
        //Internal to class
        public bool firstPayment = true;
        public decimal decEventInvoiceTotal = 0;
        /// <summary>
        /// Payment total of the current category section. It is reset at each section start and
        /// printed in that section's EventFooter.
        /// </summary>
        public decimal decEventPaymentTotal = 0;
        public decimal decInvoiceAmount = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPayment = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        // Data To be Printed
        public string bodyStyle = "";
        public string CategoryName = "";
        public string City = "";
        public string Company = "";
        public string Date = "";
        public string PayeeName = "";
        public string State = "";
        public string Street = "";
        public string Street2 = "";
        public string Zip = "";

        public new TrlCore_Context context
        {
            get { return base.context; }
        }

        public TrlDesk_PrintDoc_Expense_byEventCategory(TrlCore_Context context)
            : base(context)
        {
            // Set before ProcessPreferences so that call runs with this report's id and version.
            ReportId = 53193;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        //Entry point of class
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDocument.Launch(sender, new TrlDesk_PrintDoc_Expense_byEventCategory(context));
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
                    // Cancelling sets the Cancel flag and returns true before any print object is
                    // queued.
                    Cancel = true;
                    return true;
                }
                // This local hides the decInvoiceTotal field. It is the current section's invoice
                // total, reset at each section start.
                decimal decInvoiceTotal;
                decInvoiceTotal = 0;
                Int32 id;

                TrlDesk_Card_Reports_Data sqldata = new TrlDesk_Card_Reports_Data(context, FormPeriod);

                //sql to read all qualifing data
                sqldata.Rpt_Expense_byEventCategory();

                // First print object tells printer to start a new Report
                TrlDesk_PrintObj_Expense_byEventCategory xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                xDrawingObject.bodyStyle = "header";
                xDrawingObject.DtBegin = FormPeriod.DateFrom;
                xDrawingObject.DtEnd = FormPeriod.DateTo;
                AddPrintObjects(xDrawingObject);

                Int32 eventCategoryId = 0;
                // Each iteration prints one category section. j is advanced only by the innermost
                // invoice loop.
                for (Int32 j = 0; j < sqldata.Xsqlinvoice.dtable.Rows.Count; )
                {
                    sqldata.Xsqlinvoice.GetData(j);
                    xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                    xDrawingObject.bodyStyle = "EventHeader";
                    // A return of 0 takes the name just read into sqleventcategory; any other
                    // return prints "None".
                    Int32 leventcategory = sqldata.sqleventcategory.SqlReadConditional(null, sqldata.sqlevent.CategoryId.Data);
                    if (leventcategory == 0)
                        xDrawingObject.CategoryName = sqldata.sqleventcategory.Name.Text;
                    else
                        xDrawingObject.CategoryName = "None";
                    AddPrintObjects(xDrawingObject);


                    eventCategoryId = sqldata.sqlevent.CategoryId.Data;
                    decInvoiceTotal = 0;
                    decEventPaymentTotal = 0;
                    for (; ; )
                    {
                        // Ends the section when the loaded row has another category. The first
                        // check always passes because eventCategoryId was just read from the same
                        // row.
                        if (eventCategoryId != sqldata.sqlevent.CategoryId.Data)
                            break;
                        xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                        xDrawingObject.bodyStyle = "PayeeHeader";
                        // Uses the trimmed company name when it is not blank; otherwise uses first
                        // and last name joined by a space.
                        if (sqldata.sqlpayee.CompanyName.Text.Trim() != "")
                            xDrawingObject.PayeeName = sqldata.sqlpayee.CompanyName.Text.Trim();
                        else
                            xDrawingObject.PayeeName = sqldata.sqlpayee.FirstName.Text.Trim() + " " + sqldata.sqlpayee.LastName.Text.Trim();
                        xDrawingObject.Street = sqldata.sqlpayee.Street.Text.Trim();
                        xDrawingObject.Street2 = sqldata.sqlpayee.Street2.Text.Trim();

                        // When the payee's trimmed zip code is found, city, state and zip come
                        // from the zip table. Otherwise city and state are blank and the payee's
                        // own zip is printed.
                        if (sqldata.sqlzipcode.IfFound(sqldata.sqlpayee.ZipCode.Text.Trim()))
                        {
                            sqldata.sqlzipcode.Read(sqldata.sqlpayee.ZipCode.Text.Trim());
                            xDrawingObject.City = sqldata.sqlzipcode.City.Text;
                            xDrawingObject.State = sqldata.sqlzipcode.State.Text;
                            xDrawingObject.Zip = sqldata.sqlzipcode.ZipCode.Text;
                        }
                        else
                        {
                            xDrawingObject.City = "";
                            xDrawingObject.State = "";
                            xDrawingObject.Zip = sqldata.sqlpayee.ZipCode.Text.Trim();
                        }
                        AddPrintObjects(xDrawingObject);
                        id = sqldata.Xsqlinvoice.PayeeId.Data;
                        for (; ; )
                        {
                            // Stops only when the payee id changes or the rows run out; a category
                            // change is caught back in the payee loop.
                            if (id != sqldata.Xsqlinvoice.PayeeId.Data)
                                break;
                            firstPayment = true;
                            xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                            xDrawingObject.bodyStyle = "InvoiceHeader";
                            xDrawingObject.decInvoiceAmount = sqldata.Xsqlinvoice.FinalAmount.Data;
                            xDrawingObject.DtInvoice = sqldata.Xsqlinvoice.InvoiceDate.Data;
                            AddPrintObjects(xDrawingObject);
                            decInvoiceTotal += sqldata.Xsqlinvoice.FinalAmount.Data;
                            // Every expenditure row is checked against the current invoice id, so
                            // payments print under their invoice whatever their order.
                            for (int p = 0; p < sqldata.sqlexpenditure.dtable.Rows.Count; p++)
                            {
                                sqldata.sqlexpenditure.GetData(p);
                                if (sqldata.sqlexpenditure.InvoiceId.Data ==
                                    sqldata.Xsqlinvoice.InvoiceId.Data)
                                {
                                    if (firstPayment)
                                    {
                                        xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                                        xDrawingObject.bodyStyle = "PaymentHeader";
                                        AddPrintObjects(xDrawingObject);
                                    }
                                    xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                                    xDrawingObject.bodyStyle = "PaymentBody";
                                    xDrawingObject.decPayment = sqldata.sqlexpenditure.Amount.Data;
                                    xDrawingObject.DtPayment = sqldata.sqlexpenditure.ExpenditureDate.Data;
                                    AddPrintObjects(xDrawingObject);
                                    decEventPaymentTotal += sqldata.sqlexpenditure.Amount.Data;
                                    firstPayment = false;
                                }
                            }
                            // Moves to the next invoice row, or leaves the invoice loop once the
                            // last row is consumed.
                            j++;
                            if (j < sqldata.Xsqlinvoice.dtable.Rows.Count)
                                sqldata.Xsqlinvoice.GetData(j);
                            else
                                break;
                        }
                        // Once the last invoice row is consumed, the payee loop ends too. The
                        // section footer is printed, and the outer for condition then ends the
                        // listing.
                        if (j >= sqldata.Xsqlinvoice.dtable.Rows.Count)
                            break;
                    }
                    // Example: rows (category 3, payee 10, 100), (3, 10, 40), (3, 12, 60), (5, 10,
                    // 20) print a category 3 section with payee blocks 10 and 12 and an invoice
                    // total of 200, then a category 5 section totalling 20.
                    xDrawingObject = new TrlDesk_PrintObj_Expense_byEventCategory(context);
                    xDrawingObject.bodyStyle = "EventFooter";
                    xDrawingObject.decEventInvoiceTotal = decInvoiceTotal;
                    xDrawingObject.decEventPaymentTotal = decEventPaymentTotal;
                    AddPrintObjects(xDrawingObject);
                }
            }
            finally
            {
                FormPeriod.FreeResources();
            }
            return false;
        }
    }
}
