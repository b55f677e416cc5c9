/*
 * Renders one piece of an event expense report per call: the caller sets bodyStyle and the
 * matching public fields, then calls Print, which adds text, columns, rules or a chart to the
 * print element. Nothing is computed or accumulated here. Each case only reads the fields as they
 * stand at that call, so per-row values and totals must be assigned before the case that prints
 * them. A bodyStyle that matches no case, null included, adds nothing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Expense_byEvent_Itemized : ExtDesk_i_PrintIprintable
	{
		public bool firstPayment;

		// totals used as control breaks

		public decimal decEventInvoiceTotal;

		public decimal decEventPaymentTotal;

		public decimal decInvoiceAmount;

		public decimal decInvoiceTotal;

		public decimal decPayment;

		public decimal decPaymentTotal;

		// viewing variable rows

		public ArrayList ArrayChart;

		public Bitmap ChartBmp;

		public DateTime DtBegin;

		public DateTime DtEnd;

		public DateTime DtInvoice;

		public DateTime DtPayment;

		public string bodyStyle;

		public string City;

		public string Company;

		public string Date;

		public string EventName;

		public string PayeeName;

		public string State;

		public string Street;

		public string Street2;

		public string Zip;

		public TrlDesk_PrintObj_Expense_byEvent_Itemized(TrlCore_Context context)
		{
			this.context = context;
		}

		public TrlCore_Context context { get; set; }

		public void Print(ExtDesk_i_PrintElement printelement)
		{
			switch (bodyStyle)
			{
				// The "d" format uses the current culture's short-date pattern, so the title
				// changes with locale.
				case "header":
					printelement.AddText("Event Expenses Itemized - " +
					                     DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
					printelement.AddHorizontalRule();
					break;


				case "EventHeader":
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					printelement.AddHorizontalRule();
					printelement.AddColumnText("EVENT: " + EventName, 300);
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					break;


				case "PayeeHeader":
					printelement.AddText("Payee: " + PayeeName);
					printelement.AddText("           " + Street);

					// Only the empty string skips this line. A null Street2 still adds a line,
					// because concatenating null onto the indent yields just the spaces.
					if (Street2 != "")
						printelement.AddText("           " + Street2);

					printelement.AddText("           " + City + ", " + State + " " + Zip);
					printelement.AddHorizontalRule();
					break;


				// Heading and value rows share 120-wide columns. The value row reads
				// decInvoiceAmount and DtInvoice, which must be set for the current invoice first.
				case "InvoiceHeader":
					printelement.AddColumnText("Invoice Amount", 120);
					printelement.AddColumnText("Date", 120);
					printelement.AddColumnNewRow();
					printelement.AddColumnDecimal(decInvoiceAmount, 120);
					printelement.AddColumnDate(DtInvoice, 120);
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					break;


				case "PaymentHeader":
					printelement.AddColumnText("Payment Amount", 120);
					printelement.AddColumnText("Date", 120);
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					break;


				case "PaymentBody":
					printelement.AddColumnDecimal(decPayment, 120);
					printelement.AddColumnDate(DtPayment, 120);
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					printelement.AddHorizontalRule();
					break;


				// The format "###,###,###.00" groups thousands and keeps two decimals but drops a
				// zero integer part: 1234.5 prints as 1,234.50 and 0.5 as .50. Separators come
				// from the current culture.
				case "EventFooter":
					printelement.AddColumnText("", 100);
					printelement.AddColumnText(
						"Event Invoice Total: " + decEventInvoiceTotal.ToString("###,###,###.00"), 300);
					printelement.AddColumnText(
						"Event Payment Total: " + decEventPaymentTotal.ToString("###,###,###.00"), 300);
					printelement.AddColumnNewRow();
					break;


				// This case prints decInvoiceTotal and decPaymentTotal, not the per-event totals.
				// The blank 300-wide column shifts both figures right, under their headings.
				case "footer":
					printelement.AddColumnText("", 300);
					printelement.AddColumnText("Total Invoices", 120);
					printelement.AddColumnText("Total Payments", 120);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("", 300);
					printelement.AddColumnDecimal(decInvoiceTotal, 120);
					printelement.AddColumnDecimal(decPaymentTotal, 120);
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					break;


				// All three chart cases pass the same ArrayChart, so it must be filled before any
				// of them runs.
				case "barchart":
					printelement.AddBarChart(ArrayChart);
					break;


				case "piechart":
					printelement.AddPieChart(ArrayChart);
					break;


				case "piechart3d":
					printelement.AddPieChart3D(ArrayChart);
					break;
			}
		}
	}
}
