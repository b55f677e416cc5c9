/*
 * Builds an itemized expense report grouped by event, then payee, then invoice. Run shows a
 * start/stop date dialog and has the report data object load the expense-by-event query. It then
 * walks the invoice rows in order and adds print objects in sequence: one report header, then for
 * each event a header, a payee address header per payee, an invoice header per invoice followed by
 * its matching payments, and an event footer with invoice and payment totals. Sections print in
 * the order AddPrintObjects is called.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using DateTime = System.DateTime;

namespace TrlDeskNet;

public class TrlDesk_PrintDoc_Expense_byEvent_Itemized : TrlDesk_PrintDocument
{
	// "Public" variables: ****************************************************
	public  bool      firstPayment;
	public  decimal   decEventInvoiceTotal;
	/// <summary>
	/// Running total of payment amounts for the current event. Run resets it at each event header
	/// and copies it into that event's footer.
	/// </summary>
	public  decimal   decEventPaymentTotal;
	public  decimal   decInvoiceAmount;
	public  decimal   decInvoiceTotal;
	public  decimal   decPayment;
	public  decimal   decPaymentTotal;
	public  ArrayList ArrayChart;
	public  Bitmap    ChartBmp;
	public  string    bodyStyle;
	public  string    City;
	public  string    Company;
	public  string    Date;
	public  string    EventName;
	public  string    PayeeName;
	public  string    State;
	public  string    Street;
	public  string    Street2;
	public  string    Zip;

	public new TrlCore.TrlCore_Context context => base.context;


	public TrlDesk_PrintDoc_Expense_byEvent_Itemized(TrlCore.TrlCore_Context context)
	    : base(context)
	{
		ReportId = 53191;
		ReportPreferenceVersion = 1;
		ProcessPreferences();
	}

	public static void Launch(object sender, EventArgs eventargs)
	{
		// The sender supplies the context, and the new document is passed to the base Launch
		// overload.
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
		Launch(sender, new TrlDesk_PrintDoc_Expense_byEvent_Itemized(context));
	}

	public override bool Run()
	{
		int                                xEventId;
		int                                xPayeeId;
		TrlDesk_PrintObj_Expense_byEvent_Itemized printObj_header;
		TrlDesk_PrintObj_Expense_byEvent_Itemized printObj_EventHeader;
		TrlDesk_PrintObj_Expense_byEvent_Itemized printObj_PayeeHeader;
		TrlDesk_PrintObj_Expense_byEvent_Itemized printObj_InvoiceHeader;

		TrlDesk_Compact_Report_DateStartStop dialog = new(context, null);

		dialog.LaunchAsModalDialog();

		try
		{
			// On cancel, Cancel is set and Run returns true without loading any data. The finally
			// block still frees the dialog.
			if (dialog.DialogResult == DialogResult.Cancel)
			{
				Cancel = true;
				return true;
			}

			decimal EventTotal = 0;

			TrlDesk_Card_Reports_Data cardData = new TrlDesk_Card_Reports_Data(context, dialog);
			// The query must run before the invoice and expenditure row tables are read below.
			cardData.Rpt_Expense_byEvent();

			printObj_header               = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
			printObj_header.bodyStyle     = "header";
			printObj_header.DtBegin   = dialog.DateFrom;
			printObj_header.DtEnd     = dialog.DateTo;

			AddPrintObjects(printObj_header);

			// iRow indexes the invoice rows, and the nested loops advance it, so each invoice row
			// is consumed once. Groups are found by comparing consecutive rows, so rows must
			// arrive ordered by event and then payee, or a group prints more than once.
			int iRow = 0;
			while (iRow < cardData.Xsqlinvoice.dtable.Rows.Count)
			{
				cardData.Xsqlinvoice.GetData(iRow);

				printObj_EventHeader          = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
				printObj_EventHeader.bodyStyle = "EventHeader";
				printObj_EventHeader.EventName = cardData.sqlevent.EventName.Text;

				AddPrintObjects(printObj_EventHeader);

				// The event loop continues while the row just loaded still carries this event id.
				xEventId = cardData.sqlevent.EventId.Data;
				// Totals restart for each event. For example, invoices of 100 and 50 give an
				// EventTotal of 150.
				EventTotal = 0;
				decEventPaymentTotal = 0;

				//********** EVENT EXPENDITURES ********** ///

				while (xEventId == cardData.sqlevent.EventId.Data)
				{
				printObj_PayeeHeader           = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
				printObj_PayeeHeader.bodyStyle = "PayeeHeader";

				// A non-blank company name names the payee. Otherwise the first and last names are
				// joined with a space.
				if (cardData.sqlpayee.CompanyName.Text.Trim() != "")
	{
				printObj_PayeeHeader.PayeeName = cardData.sqlpayee.CompanyName.Text.Trim();
	}
	else
	{
				printObj_PayeeHeader.PayeeName = cardData.sqlpayee.FirstName.Text.Trim() + " " + cardData.sqlpayee.LastName.Text.Trim();
	}

	printObj_PayeeHeader.Street = cardData.sqlpayee.Street.Text.Trim();
	printObj_PayeeHeader.Street2 = cardData.sqlpayee.Street2.Text.Trim();

				// A known zip code supplies city and state from the zip table. An unknown one
				// prints with empty city and state and the payee's own trimmed zip.
				if (cardData.sqlzipcode.IfFound(cardData.sqlpayee.ZipCode.Text.Trim()))
	{
		cardData.sqlzipcode.Read(cardData.sqlpayee.ZipCode.Text.Trim());
		printObj_PayeeHeader.City = cardData.sqlzipcode.City.Text;
		printObj_PayeeHeader.State = cardData.sqlzipcode.State.Text;
		printObj_PayeeHeader.Zip = cardData.sqlzipcode.ZipCode.Text;
	}
	else
	{
		printObj_PayeeHeader.City = "";
		printObj_PayeeHeader.State = "";
		printObj_PayeeHeader.Zip = cardData.sqlpayee.ZipCode.Text.Trim();
	}

				AddPrintObjects(printObj_PayeeHeader);

				xPayeeId = cardData.Xsqlinvoice.PayeeId.Data;

				while (xPayeeId == cardData.Xsqlinvoice.PayeeId.Data)
				{
				// Reset for each invoice, so the PaymentHeader line prints only before the
				// invoice's first matching payment and not at all when it has none.
				firstPayment = true;

				printObj_InvoiceHeader          = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
				printObj_InvoiceHeader.bodyStyle = "InvoiceHeader";
				printObj_InvoiceHeader.decInvoiceAmount   = cardData.Xsqlinvoice.FinalAmount.Data;
				printObj_InvoiceHeader.DtInvoice = cardData.Xsqlinvoice.InvoiceDate.Data;

				AddPrintObjects(printObj_InvoiceHeader);

				EventTotal += cardData.Xsqlinvoice.FinalAmount.Data;

				// Every expenditure row is scanned for each invoice, and only rows whose InvoiceId
				// equals the current invoice's are printed.
				for (int iRowTemp = 0; iRowTemp < cardData.sqlexpenditure.dtable.Rows.Count; iRowTemp++)
				{

					cardData.sqlexpenditure.GetData(iRowTemp);

					if (cardData.sqlexpenditure.InvoiceId.Data == cardData.Xsqlinvoice.InvoiceId.Data)
					{

					if (firstPayment)
					{

					printObj_InvoiceHeader = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
					printObj_InvoiceHeader.bodyStyle = "PaymentHeader";
					AddPrintObjects(printObj_InvoiceHeader);

					}

					printObj_InvoiceHeader = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
					printObj_InvoiceHeader.bodyStyle = "PaymentBody";
					printObj_InvoiceHeader.decPayment   = cardData.sqlexpenditure.Amount.Data;
					printObj_InvoiceHeader.DtPayment = cardData.sqlexpenditure.ExpenditureDate.Data;

					AddPrintObjects(printObj_InvoiceHeader);

					// Payments are summed across all invoices of the event, separately from the
					// invoice amounts in EventTotal.
					decEventPaymentTotal += cardData.sqlexpenditure.Amount.Data;

					firstPayment = false;

					}

												}

				// Advance to the next invoice. At the last row the payee loop breaks, and the
				// check after it also leaves the event loop, so the footer is still added and the
				// outer loop then ends.
				iRow++;
				if (iRow < cardData.Xsqlinvoice.dtable.Rows.Count)
					cardData.Xsqlinvoice.GetData(iRow);
				else
					break;

				}

				if (iRow >= cardData.Xsqlinvoice.dtable.Rows.Count)
					break;
				}

				// The footer carries both totals, which can differ, for example invoices of 150
				// against payments of 120.
				printObj_EventHeader = new TrlDesk_PrintObj_Expense_byEvent_Itemized(context);
				printObj_EventHeader.bodyStyle   = "EventFooter";
				printObj_EventHeader.decEventInvoiceTotal    = EventTotal;
				printObj_EventHeader.decEventPaymentTotal    = decEventPaymentTotal;

				AddPrintObjects(printObj_EventHeader);

			}
		}
		finally
		{
			dialog.FreeResources();
		}

		return false;
	}
}
