/*
 * Prints an invoice listing for a date range: a titled header with column headings, one "body" row
 * per invoice and a totals footer, each chosen by bodyStyle on a Print call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Invoices : ExtDesk_i_PrintIprintable
	{
		public bool newHeader;

		// totals used as control breaks

		public decimal decAmount;

		public decimal decBalance;

		public Bitmap newBmp;

		public DateTime DtBegin;

		public DateTime DtEnd;

		public string bodyStyle;

		public string Company;

		public string CompanyName;

		public string Date;

		public string Memo;

		public TrlDesk_PrintObj_Invoices(TrlCore_Context context)
		{
			this.context = context;
		}

		public TrlCore_Context context { get; set; }

		public void Print(ExtDesk_i_PrintElement printelement)
		{
			switch (bodyStyle)
			{
				// The headings end without a new row. The AddColumnNewRow that opens "body" and
				// "footer" closes the heading row.
				case "header":
					printelement.AddText("Invoices by Time Report - " +
					                     DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
					printelement.AddHorizontalRule();
					printelement.AddColumnText("Amount", 100);
					printelement.AddColumnText("Balance", 100);
					printelement.AddColumnText("Date", 100);
					printelement.AddColumnText("Payee Name", 200);
					printelement.AddColumnText("Memo", 100);
					break;

				case "body":
					printelement.AddColumnNewRow();
					printelement.AddColumnDecimal(decAmount, 100);
					printelement.AddColumnDecimal(decBalance, 100);
					// Date is a preformatted string here, so it is printed as text rather than
					// through AddColumnDate.
					printelement.AddColumnText(Date, 100);
					printelement.AddColumnText(CompanyName, 200);
					printelement.AddColumnText(Memo, 150);
					break;

				// The footer reprints decAmount and decBalance, so the caller must replace the
				// last invoice's values with the totals before this case.
				case "footer":
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Total Amount", 100);
					printelement.AddColumnText("Total Balance", 100);
					printelement.AddColumnNewRow();
					printelement.AddColumnDecimal(decAmount, 100);
					printelement.AddColumnDecimal(decBalance, 100);
					break;
			}
		}
	}
}
