/*
 * Prints one summary line per event with that event's invoice and payment totals. Run shows a
 * choice dialog labelled Event, has the report data object load the one-or-all event query, and
 * adds a header holding the chosen id and text. It then walks invoice rows grouped by consecutive
 * event id. For each group it sums payments from the expenditure rows and invoice amounts from the
 * invoice rows, then adds a body line. A footer carries the grand totals.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using DateTime = System.DateTime;

namespace TrlDeskNet;

public class TrlDesk_PrintDoc_Expense_byEvent_One : TrlDesk_PrintDocument
{

	// "Public" variables: ****************************************************
	public  bool      newHeader;
	public  decimal   decInvoiceTotal;
	public  decimal   decPaymentTotal;
	public  int       intChoice;
	public  ArrayList ArrayChart;
	public  Bitmap    ChartBmp;
	public  string    bodyStyle;
	public  string    Company;
	public  string    CompanyName;
	public  string    Date;
	public  string    EventName;

	public new TrlCore.TrlCore_Context context => base.context;


	public TrlDesk_PrintDoc_Expense_byEvent_One(TrlCore.TrlCore_Context context)
			: base(context)
	{
		ReportId = 53192;
		ReportPreferenceVersion = 1;
		ProcessPreferences();
	}

	public static void Launch(object sender, EventArgs eventargs)
	{
		TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
		Launch(sender, new TrlDesk_PrintDoc_Expense_byEvent_One(context));
	}

	public override bool Run()
	{
		int       xEventId;
		decimal   EventInvoiceTotal, EventPaymentTotal, InvoiceTotal, PaymentTotal;
		string    xEventName = "";
		TrlDesk_PrintObj_Expense_byEvent_One prntObj;


		TrlDesk_Compact_Report_Choice dialog = new(context, null, "Event");

		dialog.LaunchAsModalDialog();

		try
		{
			// On cancel, Run sets Cancel and returns true. The finally block still frees the
			// dialog.
			if (dialog.DialogResult == DialogResult.Cancel)
			{
				Cancel = true;
				return true;
			}

			// Grand totals accumulate across every event for the footer.
			InvoiceTotal = 0;
			PaymentTotal = 0;

			TrlDesk_Card_Reports_Data cardData = new TrlDesk_Card_Reports_Data(context, dialog);
			cardData.Rpt_Expense_byEvent_OneOrAll();

			prntObj = new TrlDesk_PrintObj_Expense_byEvent_One(context);
			prntObj.bodyStyle     = "header";
			prntObj.intChoice     = dialog.ctlChoices.GetId();
			prntObj.EventName = dialog.ctlChoices.Text;

			AddPrintObjects(prntObj);

			int iRow = 0;
			while (iRow < cardData.Xsqlinvoice.dtable.Rows.Count)
			{
				cardData.Xsqlinvoice.GetData(iRow);

				// Payments are summed first by scanning all expenditure rows. A row counts when
				// sqlevent2's event id, as it stands after that expenditure row is loaded, equals
				// the current event id.
				xEventId = cardData.sqlevent.EventId.Data;
				EventInvoiceTotal = 0;
				EventPaymentTotal = 0;

				for (int iRowTemp = 0; iRowTemp < cardData.sqlexpenditure.dtable.Rows.Count; iRowTemp++)
				{

					cardData.sqlexpenditure.GetData(iRowTemp);

					if (xEventId == cardData.sqlevent2.EventId.Data)
					{
						EventPaymentTotal += cardData.sqlexpenditure.Amount.Data;
						PaymentTotal += cardData.sqlexpenditure.Amount.Data;
					}

				}


				// Consecutive invoice rows with the same event id are summed. For example, 200 and
				// 75 give an EventInvoiceTotal of 275, and the name kept is the one read from the
				// group's last row.
				while (xEventId == cardData.sqlevent.EventId.Data)
				{
				if (xEventId == cardData.sqlevent.EventId.Data)
					{
						EventInvoiceTotal += cardData.Xsqlinvoice.FinalAmount.Data;
						InvoiceTotal += cardData.Xsqlinvoice.FinalAmount.Data;
						xEventName = cardData.sqlevent.EventName.Text;
					}

				// At the last row the loop breaks with iRow equal to the row count, which also
				// ends the outer loop.
				iRow++;
				if (iRow < cardData.Xsqlinvoice.dtable.Rows.Count)
					cardData.Xsqlinvoice.GetData(iRow);
				else
					break;
				}

				prntObj = new TrlDesk_PrintObj_Expense_byEvent_One(context);
				prntObj.bodyStyle   = "body";
				prntObj.EventName   = xEventName;
				prntObj.decInvoiceTotal   = EventInvoiceTotal;
				prntObj.decPaymentTotal   = EventPaymentTotal;

				AddPrintObjects(prntObj);

			}

			// The footer receives the grand totals, which equal the sums of all body lines.
			prntObj = new TrlDesk_PrintObj_Expense_byEvent_One(context);
			prntObj.bodyStyle   = "footer";
			prntObj.decInvoiceTotal   = InvoiceTotal;
			prntObj.decPaymentTotal   = PaymentTotal;

			AddPrintObjects(prntObj);


		}
		finally
		{
			dialog.FreeResources();
		}

		return false;
	}
}
