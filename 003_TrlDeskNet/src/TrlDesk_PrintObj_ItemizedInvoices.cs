/*
 * Prints invoices and their payments grouped by payee, one section per Print call chosen by
 * bodyStyle. The cases fit a nesting under the dated header: a payee address block ("body"),
 * invoice headings plus one invoice row ("body2"), payment headings ("body3"), payment rows
 * ("body4"), payee totals ("bodyfooter") and report totals ("footer"). Invoice and payment rows
 * share fields such as Date, decAmount and description, so the caller must set them before every
 * call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_ItemizedInvoices : ExtDesk_i_PrintIprintable
	{
		// totals used as control breaks

		public bool boolPaid;

		public decimal decAmount;

		public decimal decBalance;

		public decimal decBalanceTotal;

		public decimal decInvoiceTotal;

		public decimal decPaymentTotal;

		// invoice and payments viewing

		public Bitmap ChartBmp;

		public DateTime Date;

		public DateTime dtBegin;

		public DateTime dtEnd;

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

		public TrlCore_SqlTable_ZipCode sqlZipCode;

		public TrlDesk_PrintObj_ItemizedInvoices(TrlCore_Context context)
		{
			this.context = context;
			// The zip-code table object is built once per print object, from the same context, at
			// construction.
			sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
		}

		public TrlCore_Context context { get; set; }

		public void Print(ExtDesk_i_PrintElement printelement)
		{
			switch (bodyStyle)
			{
				case "header":
					printelement.AddText("Invoice and Payments Itemized -  " +
					                     dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule();
					break;


				case "body":
					printelement.AddHorizontalRuleHeight(5);
					printelement.AddText(payeeName);
					printelement.AddText(payeeStreet);

					// Only an empty string skips the second street line. Any other value,
					// whitespace included, is added as text.
					if (payeeStreet2 != "")
						printelement.AddText(payeeStreet2);

					printelement.AddText(payeeCityStZip);
					break;


				// The headings are repeated with every invoice, so each invoice row carries its
				// own labels.
				case "body2":
					printelement.AddHorizontalRule();
					printelement.AddHorizontalRule();
					printelement.AddColumnText("Invoice ID", 75);
					printelement.AddColumnText("Date", 80);
					printelement.AddColumnText("Amount", 75);
					printelement.AddColumnText("Balance", 75);
					printelement.AddColumnText("Description", 150);
					printelement.AddColumnText("Category", 150);
					printelement.AddColumnText("Election", 100);
					printelement.AddColumnText("Paid", 40);
					printelement.AddColumnNewRow();
					printelement.AddColumnText(InvoiceId, 75);
					printelement.AddColumnDate(Date, 80);
					printelement.AddColumnDecimal(decAmount, 75);
					printelement.AddColumnDecimal(decBalance, 75);
					printelement.AddColumnText(description, 150);
					printelement.AddColumnText(category, 150);
					printelement.AddColumnText(election, 100);
					printelement.AddColumnBool(boolPaid, 40);
					printelement.AddColumnNewRow();
					break;


				case "body3":
					printelement.AddHorizontalRule();
					printelement.AddColumnText("Payments:", 75);
					printelement.AddColumnText("Date", 80);
					printelement.AddColumnText("Amount", 75);
					printelement.AddColumnText("Check #", 75);
					printelement.AddColumnText("Account", 150);
					printelement.AddColumnText("Description", 150);
					printelement.AddColumnNewRow();
					break;


				// The first 75-wide column is left blank so that payment rows sit under the
				// "Payments:" label of "body3". Date, decAmount and description are the fields
				// "body2" printed for the invoice, so they must hold payment values by now.
				case "body4":
					printelement.AddColumnText("", 75);
					printelement.AddColumnDate(Date, 80);
					printelement.AddColumnDecimal(decAmount, 75);
					printelement.AddColumnText(Checknumber, 75);
					printelement.AddColumnText(account, 150);
					printelement.AddColumnText(description, 150);
					printelement.AddColumnNewRow();
					break;


				// The values use widths 100, 110 and 100 under headings of 100, 120 and 100.
				// Balance is decBalance, the same field "body2" prints per invoice.
				case "bodyfooter":
					printelement.AddHorizontalRule();
					printelement.AddColumnText("Total Invoices", 100);
					printelement.AddColumnText("Total Payments", 120);
					printelement.AddColumnText("Balance", 100);
					printelement.AddColumnNewRow();
					printelement.AddColumnDecimal(decInvoiceTotal, 100);
					printelement.AddColumnDecimal(decPaymentTotal, 110);
					printelement.AddColumnDecimal(decBalance, 100);
					printelement.AddColumnNewRow();
					break;


				// Unlike "bodyfooter", this case opens with a new row and uses report-level
				// labels. It reads whatever totals the fields hold at this call.
				case "footer":
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					printelement.AddColumnText("Invoice Report Total", 120);
					printelement.AddColumnText("Total Report Payments", 130);
					printelement.AddColumnText("Balance", 100);
					printelement.AddColumnNewRow();
					printelement.AddColumnDecimal(decInvoiceTotal, 100);
					printelement.AddColumnDecimal(decPaymentTotal, 110);
					printelement.AddColumnDecimal(decBalance, 100);
					break;
			}
		}
	}
}
