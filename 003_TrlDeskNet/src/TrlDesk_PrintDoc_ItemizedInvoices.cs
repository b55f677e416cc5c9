/*
 * Prints an itemized invoice report for a user-chosen date range. Run loads the report tables
 * through Rpt_InvoiceItemized and adds a header object. It then walks the invoice rows in groups
 * of consecutive rows that share a PayeeId. Each payee gets a name-and-address object, then one
 * detail pair per invoice followed by the payments whose InvoiceId matches, and finally a subtotal
 * footer. A closing footer carries grand totals for invoices, payments and balance. Each section
 * is a separate print object whose bodyStyle selects how it is drawn.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_ItemizedInvoices : TrlDesk_PrintDocument
	{
		public string account;
		public string bodyStyle;
		public string category;
		public string Checknumber;
		public string Company;
		public string CompanyName;
		public string description;
		public string election;

		public string InvoiceId;
		public string Payee;
		public string payeeCityStZip;
		public string payeeName;
		public string payeeStreet;
		public string payeeStreet2;
		public bool boolPaid;
		public decimal decAmount;
		public decimal decBalance;
		public decimal decInvoiceTotal;
		public decimal decPaymentTotal;
		public decimal decBalanceTotal;
		public Bitmap ChartBmp;
		/// <summary>
		/// Used only by FindCityStateZip to turn a payee zip into a city and state line.
		/// </summary>
		public TrlCore_SqlTable_ZipCode sqlZipCode;

		public new TrlCore_Context context => base.context;

		//--------------------------------
		//Constructors
		//--------------------------------
		public TrlDesk_PrintDoc_ItemizedInvoices(TrlCore_Context context)
			: base(context)
		{
			sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);

            //setup preference information
            ReportId = 53198;
            ReportPreferenceVersion = 1;

			//setup preference information
			ProcessPreferences();
		}

		/// <summary>
		/// Returns "" for an empty zip without querying. Otherwise it reads the zip table, and when
		/// Read returns 0 it builds "City, State Zip" from the loaded fields, e.g. "Denver, CO
		/// 80202". Any other return value gives "".
		/// </summary>
		public string FindCityStateZip(string strZip)
		{
			int rows;

			if (strZip == "")
				return "";

			// Conditional is switched on only for this one Read and then switched back off.
			sqlZipCode.Conditional = true;
			rows = sqlZipCode.Read(strZip);
			sqlZipCode.Conditional = false;

			if (rows == 0)
				return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + " " + strZip;
			else
				return "";
		}

        /// <summary>
        /// Gets the context from the sender, builds a new report document and hands both to the
        /// two-argument Launch.
        /// </summary>
        static public void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            Launch(sender, new TrlDesk_PrintDoc_ItemizedInvoices(context));
        }

        //-------------------
        // run the document
        //-------------------
        public override bool Run()
        {
            //--------------------------
            // Dates for the report
            //--------------------------
            TrlDesk_Compact_Report_DateStartStop FormDates = new TrlDesk_Compact_Report_DateStartStop(context, null);
            // The date dialog is modal, so the data load below runs only after the user closes it.
            FormDates.LaunchAsModalDialog();

            // The try block makes sure the date dialog's resources are freed on cancel, on success
            // or if an exception occurs.
            try
            {
                //--------------------------
                // Go and populate the data tables
                //--------------------------
                if (FormDates.DialogResult == DialogResult.Cancel)
                {
                    Cancel = true;
                    return true;
                }

                // deccontrol and decpaycontrol accumulate grand totals across all payees.
                // propertyTotal and paymentcontrol are per-payee totals, reset at the start of
                // each group.
                decimal deccontrol = 0;
                decimal decpaycontrol = 0;
                decimal propertyTotal = 0;
                decimal paymentcontrol = 0;

                TrlDesk_Card_Reports_Data undo = new TrlDesk_Card_Reports_Data(context, FormDates);
                undo.Rpt_InvoiceItemized();

                TrlDesk_PrintObj_ItemizedInvoices PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                PrintObj.bodyStyle = "header";
                // The header object carries the chosen date range.
                PrintObj.dtBegin = FormDates.DateFrom;
                PrintObj.dtEnd = FormDates.DateTo;
                AddPrintObjects(PrintObj);

                int rowIndex = 0;
                int exprowIndex;
                // The loop has no increment of its own; viewindex advances inside the inner while,
                // so each pass of this loop starts at the next payee group.
                for (int viewindex = 0; viewindex < undo.Xsqlinvoice.dtable.Rows.Count;)
                {
                    undo.Xsqlinvoice.GetData(viewindex);

                    PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                    PrintObj.bodyStyle = "body";

                    // Prints the company name when it is present; otherwise prints first and last
                    // name.
                    if (undo.sqlpayee.CompanyName.Text != "")
                        PrintObj.payeeName = undo.sqlpayee.CompanyName.Text;
                    else
                        PrintObj.payeeName = undo.sqlpayee.FirstName.Text + " " + undo.sqlpayee.LastName.Text;
                    PrintObj.payeeStreet = undo.sqlpayee.Street.Text;
                    PrintObj.payeeStreet2 = undo.sqlpayee.Street2.Text;
                    PrintObj.payeeCityStZip = FindCityStateZip(undo.sqlpayee.ZipCode.Text);
                    AddPrintObjects(PrintObj);

                    // rowIndex holds the group's PayeeId, not a row index; the while below
                    // compares each newly loaded invoice against it.
                    rowIndex = undo.Xsqlinvoice.PayeeId.Data;
                    // exprowIndex is reset only once per payee. Within a payee the payment scan
                    // resumes where the previous invoice stopped, so both invoices and
                    // expenditures must be in ascending InvoiceId order.
                    exprowIndex = 0;

                    propertyTotal = 0;
                    paymentcontrol = 0;
                    // Example with PayeeIds 5, 5, 7: rows 0 and 1 print under payee 5, loading row
                    // 2 ends the while, and the outer loop begins the next group at row 2.
                    while (rowIndex == undo.Xsqlinvoice.PayeeId.Data)
                    {
                        deccontrol += undo.Xsqlinvoice.FinalAmount.Data;
                        propertyTotal += undo.Xsqlinvoice.FinalAmount.Data;

                        PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                        PrintObj.bodyStyle = "body2";
                        PrintObj.InvoiceId = undo.Xsqlinvoice.InvoiceId.Data.ToString();
                        PrintObj.Date = undo.Xsqlinvoice.InvoiceDate.Data;
                        PrintObj.decAmount = undo.Xsqlinvoice.FinalAmount.Data;
                        PrintObj.decBalance = undo.Xsqlinvoice.Balance.Data;
                        PrintObj.description = undo.Xsqlinvoice.Memo.Text;
                        PrintObj.category = undo.sqlexpensecategory.ExpenditureCategoryDescription.Text;
                        PrintObj.election = undo.sqlelection.ElectionName.Text;
                        PrintObj.boolPaid = undo.Xsqlinvoice.Paid.Data;
                        AddPrintObjects(PrintObj);

                        PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                        // A "body3" object carries no data and separates the invoice line from its
                        // payment lines.
                        PrintObj.bodyStyle = "body3";
                        AddPrintObjects(PrintObj);

                        // Example with invoices 10 and 12 and expenditure InvoiceIds 9, 10, 10,
                        // 12, 13: for invoice 10, row 0 is skipped, rows 1 and 2 print, and row 3
                        // stops the scan with exprowIndex 3. Invoice 12 then prints row 3 and
                        // stops at row 4.
                        for (; exprowIndex < undo.sqlexpenditure.dtable.Rows.Count; exprowIndex++)
                        {
                            undo.sqlexpenditure.GetData(exprowIndex);
                            if (undo.Xsqlinvoice.InvoiceId.Data == undo.sqlexpenditure.InvoiceId.Data)
                            {
                                PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);

                                PrintObj.bodyStyle = "body4";
                                PrintObj.InvoiceId = undo.Xsqlinvoice.InvoiceId.Data.ToString();
                                PrintObj.Date = undo.sqlexpenditure.ExpenditureDate.Data;
                                PrintObj.decAmount = undo.sqlexpenditure.Amount.Data;
                                PrintObj.account = undo.sqlaccount.BankName.Text;
                                PrintObj.Checknumber = undo.sqlexpenditure.CheckNumber.Text;
                                PrintObj.description = undo.sqlexpenditure.Memo.Text;
                                decpaycontrol += undo.sqlexpenditure.Amount.Data;
                                paymentcontrol += undo.sqlexpenditure.Amount.Data;
                                AddPrintObjects(PrintObj);
                            }
                            else if (undo.Xsqlinvoice.InvoiceId.Data < undo.sqlexpenditure.InvoiceId.Data)
                            {
                                // A payment for a later invoice ends the scan without advancing,
                                // so that row is checked again for the next invoice.
                                break;
                            }
                            else if (undo.Xsqlinvoice.InvoiceId.Data > undo.sqlexpenditure.InvoiceId.Data)
                            {
                                continue;
                            }
                        }

                        // Moves to the next invoice. At the end of the table the break leaves the
                        // while, the payee footer is still added, and then the for condition ends
                        // the outer loop.
                        viewindex++;

                        if (viewindex < undo.Xsqlinvoice.dtable.Rows.Count)
                            undo.Xsqlinvoice.GetData(viewindex);
                        else
                            break;
                    }
                    PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                    PrintObj.bodyStyle = "bodyfooter";
                    PrintObj.decInvoiceTotal = propertyTotal;
                    PrintObj.decPaymentTotal = paymentcontrol;
                    // The payee balance is invoiced minus paid. For example, 500 invoiced and 300
                    // paid gives 200.
                    PrintObj.decBalance = propertyTotal - paymentcontrol;
                    AddPrintObjects(PrintObj);

                }
                PrintObj = new TrlDesk_PrintObj_ItemizedInvoices(context);
                PrintObj.bodyStyle = "footer";
                PrintObj.decInvoiceTotal = deccontrol;
                PrintObj.decPaymentTotal = decpaycontrol;
                // The grand balance uses the same rule over all payees, e.g. 1200 invoiced minus
                // 900 paid gives 300.
                PrintObj.decBalance = deccontrol - decpaycontrol;
                AddPrintObjects(PrintObj);
            }
            finally
            {
                FormDates.FreeResources();
            }

            // Run returns true only on cancel; false means the document is ready to print.
            return false;
        }
    }
}
