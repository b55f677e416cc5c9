/*
 * Prints an event expense summary: a titled header with headings, one "body" row per event and a
 * totals footer, each chosen by bodyStyle on a Print call. Print only reads the public fields as
 * they stand at each call.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Expense_byEvent_One : ExtDesk_i_PrintIprintable
	{
		public bool newHeader;

		// totals used as control breaks

		public decimal decInvoiceTotal;

		public decimal decPaymentTotal;

		public int intChoice; // which control-break report 0=all, 1=selected

		public ArrayList ArrayChart;

		public Bitmap ChartBmp;

		public string bodyStyle;

		public string Company;

		public string CompanyName;

		public string Date;

		public string EventName;

		public TrlDesk_PrintObj_Expense_byEvent_One(TrlCore_Context context)
		{
			this.context = context;
		}

		public TrlCore_Context context { get; set; }

		public void Print(ExtDesk_i_PrintElement printelement)
		{
			switch (bodyStyle)
			{
				case "header":
					// An intChoice of 0 gives the all-events title. Any other value uses
					// EventName, which must be set before the header when one event is chosen.
					if (intChoice == 0)
						printelement.AddText("Event Expense Totals - All Events");
					else
						printelement.AddText(EventName + " Expense Totals");

					printelement.AddHorizontalRule();
					// The headings are added without ending the row. The AddColumnNewRow that
					// opens "body" and "footer" closes that row.
					printelement.AddColumnText("Event", 300);
					printelement.AddColumnText("Invoice Total", 120);
					printelement.AddColumnText("Payment Total", 120);
					break;


				case "body":
					printelement.AddColumnNewRow();
					printelement.AddColumnText(EventName, 300);
					printelement.AddColumnDecimal(decInvoiceTotal, 120);
					printelement.AddColumnDecimal(decPaymentTotal, 120);
					break;


				// The footer reads the same decInvoiceTotal and decPaymentTotal that "body" prints
				// per event, so they must hold the grand totals when this case runs.
				case "footer":
					printelement.AddColumnNewRow();
					printelement.AddColumnText("", 300);
					printelement.AddColumnText("Total Invoices", 120);
					printelement.AddColumnText("Total Payments", 120);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("", 300);
					printelement.AddColumnDecimal(decInvoiceTotal, 120);
					printelement.AddColumnDecimal(decPaymentTotal, 120);
					break;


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
