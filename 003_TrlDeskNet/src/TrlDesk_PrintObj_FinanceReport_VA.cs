/*
 * Lays out a finance report made of a cover page of input values, section headers, schedule rows
 * and footers, adding one piece per Print call as chosen by bodystyle. The caller fills the string
 * fields column01 to column05, and for the report footer the three uncleared amounts, before each
 * call. Widths come from the private intWidthCol fields, though some cases use fixed numbers
 * instead. decimal.MinValue marks "no value": PrintDecimal turns it into a blank column, and the
 * uncleared fields start at it so that unset amounts print blank.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_FinanceReport_VA : ExtDesk_i_PrintIprintable
	{
		public string bodystyle;

		public decimal UnclearedDepAmt = decimal.MinValue;

		public decimal UnclearedPayAmt = decimal.MinValue;

		public decimal UnclearedTotal = decimal.MinValue;

		public string CheckNumber;

		public string column01;

		public string column02;

		public string column03;

		public string column04;

		public string column05;

		public string coverpageelement;

		private int intWidthCol01 = 250;

		private int intWidthCol02 = 225;

		private int intWidthCol03 = 100;

		private int intWidthCol04 = 100;

		private int intWidthCol05 = 100;

		/// <summary>
		/// Columns 06 to 08 are each 1 wide and only appear in the report footer. Col06 enters the
		/// padding sums, and col07 and col08 are the widths given to the two amount slots.
		/// </summary>
		private int intWidthCol06 = 1;

		private int intWidthCol07 = 1;

		private int intWidthCol08 = 1;

		public TrlDesk_PrintObj_FinanceReport_VA(TrlCore_Context context)
		{
			this.context = context;
		}

		public TrlCore_Context context { get; set; }


		/// <summary>
		/// This returns true when decimal.Parse accepts the text under the current culture, as with
		/// "123.45" or "-7". It returns false on any exception the parse throws, such as for null,
		/// for text like "n/a", or for a value outside the decimal range.
		/// </summary>
		public static bool isNumericDecimal(TrlCore_Context context, string strWork)
		{
			try
			{
				decimal decWork = decimal.Parse(strWork);
			}
			catch (Exception ex)
			{
				return false;
			}

			return true;
		}


		public void Print(ExtDesk_i_PrintElement printelement)
		{
			// A bodystyle with no matching case, null included, adds nothing. No case clears the
			// column fields, so values from the previous call remain until the caller overwrites
			// them.
			switch (bodystyle)
			{
				case "coverpage":
					printelement.AddBlankLine();
					printelement.Font(ExtDesk_Font.Arial_12pt_Bold);
					printelement.AddText("Report Input Values");
					printelement.AddBlankLine();
					break;

				// This case uses a fixed 500 width for the label instead of intWidthCol01 (250),
				// and selects a 10pt font on every element.
				case "coverpageelement":
					printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
					printelement.AddColumnText(column01, 500);
					printelement.AddColumnText(column02, intWidthCol02);
					printelement.AddColumnNewRow();
					break;

				case "horizline":
					printelement.AddHorizontalRule();
					printelement.AddColumnNewRow();
					break;

				case "report header":
					printelement.AddColumnNewRow();
					printelement.Font(ExtDesk_Font.Arial_12pt_Bold);
					printelement.AddText(column02);
					printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
					printelement.AddHorizontalRule();
					printelement.AddColumnNewRow();
					break;


				case "loanpayments":
					printelement.AddHorizontalRule();
					printelement.AddColumnNewRow();
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddText("Payments");
					printelement.AddColumnNewRow();
					break;

				case "section header a":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column02, intWidthCol01);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Contributor", intWidthCol01);
					printelement.AddColumnText("Employment", intWidthCol02);
					printelement.AddColumnText("Date", intWidthCol03);
					printelement.AddColumnText("Amount", intWidthCol04);
					printelement.AddColumnText("Aggregate", intWidthCol05);
					printelement.AddColumnNewRow();
					break;


				case "section header e":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column02, intWidthCol01);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Lender", intWidthCol01);
					printelement.AddColumnText("Date", intWidthCol03);
					// The loan amount headings are 10 wider than the base widths (110 each),
					// matching the +10 used by the "schedulee" rows.
					printelement.AddColumnText("Orig Loan Amt", intWidthCol04 + 10);
					printelement.AddColumnText("Loan Balance", intWidthCol05 + 10);
					printelement.AddColumnNewRow();
					break;

				case "section header e2":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column02, intWidthCol01);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Lender", intWidthCol01);
					printelement.AddColumnText("Date", intWidthCol03);
					printelement.AddColumnText("Loan Pmt", intWidthCol04 + 10);
					printelement.AddColumnNewRow();
					break;

				case "section header f":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column02, intWidthCol01);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Creditor", intWidthCol01);
					printelement.AddColumnText("Date", intWidthCol03);
					printelement.AddColumnText("Amount", intWidthCol04);
					printelement.AddColumnText("Purpose", 300);
					printelement.AddColumnNewRow();
					break;

				// Schedules G and H print fixed titles and ignore column02. Their row cases use
				// the same first-column widths: 400 for G and 500 for H.
				case "section header g":
					printelement.Font(ExtDesk_Font.Arial_11pt_Bold);
					printelement.AddColumnText("Schedule G Statement of Funds", 400);
					printelement.AddColumnText("# of Contrib", 100);
					printelement.AddColumnText("    Amount", 100);
					printelement.AddColumnText("", 100);
					printelement.AddColumnNewRow();
					printelement.AddColumnNewRow();
					break;


				case "section header h":
					printelement.Font(ExtDesk_Font.Arial_11pt_Bold);
					printelement.AddColumnText("Schedule H Summary of Receipts and Disbursements", 500);
					printelement.AddColumnText("", 100);
					printelement.AddColumnText("", 100);
					printelement.AddColumnText("", 100);
					printelement.AddColumnNewRow();
					break;

				case "section header c":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column02, intWidthCol01);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Vendor", intWidthCol01);
					printelement.AddColumnText("Description", intWidthCol02);
					printelement.AddColumnText("Date", intWidthCol03);
					printelement.AddColumnText("Amount", intWidthCol04);
					printelement.AddColumnNewRow();
					break;


				case "schedulea":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, intWidthCol01);
					printelement.AddColumnText(column02, intWidthCol02);
					printelement.AddColumnText(column03, intWidthCol03);
					printelement.AddColumnText(column04, intWidthCol04);
					printelement.AddColumnText(column05, intWidthCol05);
					printelement.AddColumnNewRow();

					break;

				case "schedulec":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, intWidthCol01);
					printelement.AddColumnText(column02, intWidthCol02);
					printelement.AddColumnText(column03, intWidthCol03);
					printelement.AddColumnText(column04, intWidthCol04);
					printelement.AddColumnNewRow();
					break;

				case "schedulee":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, intWidthCol01);
					// The expression evaluates to 1 (225 - 224), so column02 takes a 1-wide
					// column. That puts column03 at offset 251, next to the "Date" heading that
					// "section header e" places after its 250-wide lender column.
					printelement.AddColumnText(column02, intWidthCol02 - (intWidthCol02 - 1));
					printelement.AddColumnText(column03, intWidthCol03);
					printelement.AddColumnText(column04, intWidthCol04 + 10);
					printelement.AddColumnText(column05, intWidthCol05 + 10);
					printelement.AddColumnNewRow();
					break;

				case "schedulef":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, intWidthCol01);
					printelement.AddColumnText(column02, 100);
					printelement.AddColumnText(column03, intWidthCol03);
					printelement.AddColumnText(column04, 400);
					printelement.AddColumnNewRow();
					break;


				case "scheduleg":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, 400);

					// Each column is parsed twice, once to test it and once to print it. Text that
					// parses is printed through PrintDecimal as a decimal, and any other text is
					// printed unchanged.
					if (isNumericDecimal(context, column02))
						PrintDecimal(decimal.Parse(column02), 100, printelement);
					else
						printelement.AddColumnText(column02, 100);

					if (isNumericDecimal(context, column03))
						PrintDecimal(decimal.Parse(column03), intWidthCol03, printelement);
					else
						printelement.AddColumnText(column03, intWidthCol03);

					if (isNumericDecimal(context, column04))
						PrintDecimal(decimal.Parse(column04), intWidthCol04, printelement);
					else
						printelement.AddColumnText(column04, intWidthCol04);

					printelement.AddColumnNewRow();
					printelement.AddColumnNewRow();
					break;

				case "scheduleh":
					printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
					printelement.AddColumnText(column01, 500);

					if (isNumericDecimal(context, column02))
						PrintDecimal(decimal.Parse(column02), 100, printelement);
					else
						printelement.AddColumnText(column02, 100);

					if (isNumericDecimal(context, column03))
						PrintDecimal(decimal.Parse(column03), intWidthCol03, printelement);
					else
						printelement.AddColumnText(column03, intWidthCol03);

					if (isNumericDecimal(context, column04))
						PrintDecimal(decimal.Parse(column04), intWidthCol04, printelement);
					else
						printelement.AddColumnText(column04, intWidthCol04);

					printelement.AddColumnNewRow();
					printelement.AddColumnNewRow();

					break;

				case "body":
					printelement.AddColumnNewRow();
					break;

				// The total in column02 lands in the fourth slot, after blanks of 225 and 100.
				// That places it under the "Amount" heading of section headers a and c.
				case "section footer":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column01, intWidthCol01);
					printelement.AddColumnText("", intWidthCol02);
					printelement.AddColumnText("", intWidthCol03);
					printelement.AddColumnText(column02, intWidthCol04);
					printelement.AddColumnNewRow();
					break;

				case "section footer e":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText(column01, intWidthCol01 + 100);
					printelement.AddColumnText(column02, intWidthCol03);
					printelement.AddColumnNewRow();
					break;


				// The first row is a 101-wide label, then 1 + 100 + 250 + 100 - 100 - 1 + 30 = 380
				// of padding, then the payment and deposit amounts in 1-wide slots. The "Ending
				// Balance" row uses 100 and 381, so both rows reach 481 before their amounts.
				case "report footer":
					printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
					printelement.AddColumnText("Total Uncleared Transactions", intWidthCol04 + intWidthCol06);
					printelement.AddColumnText("", intWidthCol06 + intWidthCol05 + intWidthCol01 +
					                               intWidthCol03 - intWidthCol04 - intWidthCol06 + 30);

					PrintDecimal(UnclearedPayAmt, intWidthCol08, printelement);
					PrintDecimal(UnclearedDepAmt, intWidthCol07, printelement);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Ending Balance", intWidthCol04);
					printelement.AddColumnText("", intWidthCol06 + intWidthCol05 + intWidthCol01 +
					                               intWidthCol03 - intWidthCol04 + 30);

					// A negative total prints as its magnitude in the first slot, with the second
					// slot blank; for example, -50 prints as 50. Zero, positive and unset totals
					// go in the second slot, where MinValue still prints blank. The negation is
					// written back to UnclearedTotal, so a later call sees a positive value and
					// uses the second slot.
					if (UnclearedTotal < 0 && UnclearedTotal != decimal.MinValue)
					{
						UnclearedTotal = decimal.Negate(UnclearedTotal);
						PrintDecimal(UnclearedTotal, intWidthCol08, printelement);
						PrintDecimal(decimal.MinValue, intWidthCol07, printelement);
					}
					else
					{
						PrintDecimal(decimal.MinValue, intWidthCol08, printelement);
						PrintDecimal(UnclearedTotal, intWidthCol07, printelement);
					}

					printelement.AddColumnNewRow();
					break;

				case "new line":
					printelement.AddColumnNewRow();
					break;

				case "new page":
					printelement.AddNewPage();
					break;
			}
		}

		/// <summary>
		/// Keeps the sentinel rule in one place. A MinValue amount becomes an empty column of the
		/// same width, so the columns stay aligned whether a value exists or not.
		/// </summary>
		private void PrintDecimal(decimal dec1, int intWidth, ExtDesk_i_PrintElement printelement)
		{
			if (dec1 == decimal.MinValue)
				printelement.AddColumnText("", intWidth);
			else
				printelement.AddColumnDecimal(dec1, intWidth);
		}
	}
}
