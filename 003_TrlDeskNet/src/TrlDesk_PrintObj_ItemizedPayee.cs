/*
 * Prints invoices with their payments under each payee address, one section per Print call chosen
 * by bodyStyle. The dated header comes first, then "body" for the address, "body2" for invoice
 * headings plus one invoice row, "body3" for payment headings, "body4" for each payment and
 * "footer" for totals. Date, decAmount and description serve both invoice and payment rows, so the
 * caller overwrites them before each call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_ItemizedPayee : ExtDesk_i_PrintIprintable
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

		public TrlDesk_PrintObj_ItemizedPayee(TrlCore_Context context)
		{
			this.context = context;
			// The zip-code table object is built once at construction, from the same context.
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

					// Only the empty string skips the second street line. Any other value is added
					// as text.
					if (payeeStreet2 != "")
						printelement.AddText(payeeStreet2);

					printelement.AddText(payeeCityStZip);
					break;


				// The headings repeat with each invoice row, so every invoice prints under its own
				// labels.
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


				// The blank 75-wide first column sets payment rows under the "Payments:" label of
				// "body3".
				case "body4":
					printelement.AddColumnText("", 75);
					printelement.AddColumnDate(Date, 80);
					printelement.AddColumnDecimal(decAmount, 75);
					printelement.AddColumnText(Checknumber, 75);
					printelement.AddColumnText(account, 150);
					printelement.AddColumnText(description, 150);
					printelement.AddColumnNewRow();
					break;


				// The footer has no rule, only a new row, labels and figures. The Balance column
				// prints decBalance, and the payment total takes 110 under a 120-wide heading.
				case "footer":
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Total Invoices", 100);
					printelement.AddColumnText("Total Payments", 120);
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
