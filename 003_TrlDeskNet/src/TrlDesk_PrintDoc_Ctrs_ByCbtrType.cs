/*
 * Builds a printed report of the contributions in a date range the user picks, grouped into four
 * contributor-type sections, each with a subtotal, and ending with a grand total. Run shows a
 * start/stop date dialog and has TrlDesk_Card_Reports_Data load the contribution rows. It then
 * walks those rows with one shared index i and appends print objects through AddPrintObjects in
 * order: a header, body rows, a bodytotal after each section and a reporttotal at the end. The
 * bodystyle string on each print object marks which kind of line it is. The section blocks always
 * run in the same order, so sections depend on row order: a type that shows up again after a later
 * section starts a new section with its own subtotal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_Ctrs_ByCbtrType: TrlDesk_PrintDocument
	{
		public bool deposited;
		/// <summary>
		/// Reset to false at the start of each outer pass and set true by any section block that
		/// takes a row. If it is still false afterwards, the current row matched no section.
		/// </summary>
		public bool pymtTypeExists;
		public decimal decAmount;
		public decimal decAmountTotal;
		public int intWidth;
		public DateTime date;
		public DateTime dtBegin;
		public DateTime dtEnd;
		public string bodystyle;
		public string CheckNumber;
		public string ColumnData;
		public string ContributorName;
		public string ContributorType;
		public string election;

		/// <summary>
		/// Hides the base member with new, so callers get the base context as a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return base.context; }
		}

		/// <summary>
		/// ReportId and ReportPreferenceVersion are set before ProcessPreferences is called, so
		/// both already hold these values when it runs.
		/// </summary>
		public TrlDesk_PrintDoc_Ctrs_ByCbtrType(TrlCore_Context context) : base(context)
		{
			ReportId = 53157;

			ReportPreferenceVersion = 1;

			ProcessPreferences();
		}

		/// <summary>
		/// Event-handler entry point. It takes the context from the sender, casts it to
		/// TrlCore_Context and passes a new report document to the base Launch overload.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			var context = (TrlCore_Context)sender.GetContext();
			Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByCbtrType(context));
		}

		/// <summary>
		/// Returns true with Cancel set if the user cancels the date dialog. Returns false once all
		/// print objects have been added.
		/// </summary>
		public override bool Run()
		{
			var Date_StartStop = new TrlDesk_Compact_Report_DateStartStop(context, null);

			// The dialog is modal. After it closes, its DateFrom and DateTo bound both the data
			// load and the header.
			Date_StartStop.LaunchAsModalDialog();

			try
			{
				if (Date_StartStop.DialogResult == DialogResult.Cancel)
				{
					Cancel = true;
					return true;
				}
				
				// VoterTotal is the running subtotal of the current section and is reset after
				// each bodytotal. TotalAmount adds up every printed amount for the final
				// reporttotal.
				decimal VoterTotal = 0;
				decimal TotalAmount = 0;
				DateTime date;

				var LIST_Contributions = new TrlDesk_Card_Reports_Data(context, Date_StartStop);

				// Fills sqlcontribution.dtable. The loop below calls GetData(i) before it reads a
				// row's amount, check number, date, election, deposit flag and voter fields.
				LIST_Contributions.Rpt_Contributions_byContributorType();

				// The header object carries only the date range.
				var PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

				PrintListObject.bodystyle = "header";
				PrintListObject.dtBegin = Date_StartStop.DateFrom;
				PrintListObject.dtEnd = Date_StartStop.DateTo;

				AddPrintObjects(PrintListObject);

				date = Date_StartStop.DateFrom;

				// The for header never moves i. Each section block advances it for every row it
				// prints, and the unmatched branch advances it by one, so every pass moves
				// forward. With no rows the loop is skipped, and only the header and a zero grand
				// total are printed.
				for (int i = 0; i < LIST_Contributions.sqlcontribution.dtable.Rows.Count;)
				{
					LIST_Contributions.sqlcontribution.GetData(i);

					int CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;

					pymtTypeExists = false;

					// Loop for PAC reporting
					bool blPacIndicator = true;

					// Type ids 8, 4 and 7 are printed together under the PAC label. The if around
					// the while means the subtotal line is written only when at least one such row
					// is present.
					if ((CT_Id == 8)||(CT_Id == 4)||(CT_Id == 7))
					{
						while ((CT_Id == 8)||(CT_Id == 4)||(CT_Id == 7))
						{
							pymtTypeExists = true;

							PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

							PrintListObject.bodystyle = "body";

							VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;

							TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;

							// Only the first row of a section shows the type label. The flag turns
							// false after that row, so later rows print an empty type.
							if (blPacIndicator)
								PrintListObject.ContributorType = "PAC";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
									+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
							PrintListObject.decAmount = LIST_Contributions.sqlcontribution.Amount.Data;
							PrintListObject.CheckNumber = LIST_Contributions.sqlcontribution.CheckNumber.Text;
							PrintListObject.date = LIST_Contributions.sqlcontribution.ContributionDate.Data;
							PrintListObject.election = LIST_Contributions.sqlelection.GetElectionName( LIST_Contributions.sqlcontribution.ElectionId.Data);
							PrintListObject.deposited = LIST_Contributions.sqlcontribution.Deposited.Data;

							AddPrintObjects(PrintListObject);

							// Steps past the printed row and loads the next one, so the while test
							// sees its type. At the end of the table the inner loop exits, and the
							// section is still totalled below.
							i++;

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;
							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							blPacIndicator = false;
						}

						// Subtotal line for the section just finished, carrying VoterTotal in
						// decAmount.
						PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "PAC";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						// Ends the scan as soon as the table has been used up.
						if (i >= LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							break;
					}

					// Loop for Individual reporting
					bool blIndIndicator = true;

					// Type ids 6, 5 and 1 form the Individual section. This block tests the CT_Id
					// left by the PAC block, so rows already sorted by section pass from one
					// section to the next in a single outer pass. Example: types 8, 8, 6 give two
					// PAC rows, a PAC subtotal, one Individual row and an Individual subtotal, and
					// the loop ends with i at 3.
					if ((CT_Id == 6)||(CT_Id == 5)||(CT_Id == 1))
					{
						while ((CT_Id == 6)||(CT_Id == 5)||(CT_Id == 1))
						{

							pymtTypeExists = true;

							PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

							PrintListObject.bodystyle = "body";

							VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;

							TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;

							if (blIndIndicator)
								PrintListObject.ContributorType = "Individual";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
							PrintListObject.decAmount = LIST_Contributions.sqlcontribution.Amount.Data;
							PrintListObject.CheckNumber = LIST_Contributions.sqlcontribution.CheckNumber.Text;
							PrintListObject.date = LIST_Contributions.sqlcontribution.ContributionDate.Data;
							PrintListObject.election = LIST_Contributions.sqlelection.GetElectionName(LIST_Contributions.sqlcontribution.ElectionId.Data);
							PrintListObject.deposited = LIST_Contributions.sqlcontribution.Deposited.Data;

							AddPrintObjects(PrintListObject);

							i++;

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							blIndIndicator = false;

						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Individual";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						if (i >= LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							break;
					}

					// Loop for Partnerships reporting
					bool blPartIndicator = true;

					// Type ids 3 and 2 are printed under the Partnership label, following the same
					// steps as the sections above.
					if (CT_Id == 3 || CT_Id == 2)
					{
						while ((CT_Id == 3)||(CT_Id == 2))
						{
							pymtTypeExists = true;

							PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

							PrintListObject.bodystyle = "body";

							VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;

							TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;

							if (blPartIndicator)
								PrintListObject.ContributorType = "Partnership";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
							PrintListObject.decAmount = LIST_Contributions.sqlcontribution.Amount.Data;
							PrintListObject.CheckNumber = LIST_Contributions.sqlcontribution.CheckNumber.Text;
							PrintListObject.date = LIST_Contributions.sqlcontribution.ContributionDate.Data;
							PrintListObject.election = LIST_Contributions.sqlelection.GetElectionName(LIST_Contributions.sqlcontribution.ElectionId.Data);
							PrintListObject.deposited = LIST_Contributions.sqlcontribution.Deposited.Data;

							AddPrintObjects(PrintListObject);

							i++;

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							blPartIndicator = false;

						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Corporation";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						if (i >= LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							break;
					}
					// AND NOW .....Foundations

					blPartIndicator = true;

					// blPartIndicator was set back to true just above, so the first row of type id
					// 11 gets the Foundation label.
					if (CT_Id == 11)
					{
						while (CT_Id == 11)
						{

							pymtTypeExists = true;

							PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

							PrintListObject.bodystyle = "body";

							VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;

							TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;

							if (blPartIndicator)
								PrintListObject.ContributorType = "Foundation";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
							PrintListObject.decAmount = LIST_Contributions.sqlcontribution.Amount.Data;
							PrintListObject.CheckNumber = LIST_Contributions.sqlcontribution.CheckNumber.Text;
							PrintListObject.date = LIST_Contributions.sqlcontribution.ContributionDate.Data;
							PrintListObject.election = LIST_Contributions.sqlelection.GetElectionName(LIST_Contributions.sqlcontribution.ElectionId.Data);
							PrintListObject.deposited = LIST_Contributions.sqlcontribution.Deposited.Data;

							AddPrintObjects(PrintListObject);

							i++;

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							blPartIndicator = false;

						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Foundation";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						if (i >= LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							break;
					}


					// A row whose type matched no section is skipped by moving i forward. A
					// message box names its ContactId, and the next pass goes on with the
					// following row.
					if (!pymtTypeExists)
					{
						i++;

						MessageBox.Show("No contributor type set for " + context.global.VoterTitle + " with Id of " + LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data);
					}

				}

				// The closing reporttotal object carries the sum of every printed contribution in
				// decAmountTotal, not decAmount.
				PrintListObject = new TrlDesk_PrintObj_Ctrs_byCbtrType(context);

				PrintListObject.bodystyle = "reporttotal";
				PrintListObject.decAmountTotal = TotalAmount;

				AddPrintObjects(PrintListObject);

				return false;

			}
			finally
			{
				// Runs on every exit from the try, including the cancel return and any exception,
				// and frees the date dialog's resources.
				Date_StartStop.FreeResources();
			}
		}
	}
}
