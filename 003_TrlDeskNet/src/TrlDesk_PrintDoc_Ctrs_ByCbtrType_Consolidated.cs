/*
 * Builds the consolidated version of the contributions-by-contributor-type report. Each run of
 * consecutive rows for one contributor becomes a single line showing their summed amount and the
 * number of contributions. Run asks for a date range and loads the rows through
 * TrlDesk_Card_Reports_Data. It then walks the rows with one shared index i through four section
 * blocks in a fixed order (PAC, Individual, Partnership, Foundation), and each block emits body
 * lines and a bodytotal. The instance fields VoterId, ContributorName and numberOfContributions
 * hold the state of the contributor being merged between the inner and outer loops. A header comes
 * before all lines and a reporttotal after them.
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
	public class TrlDesk_PrintDoc_Ctrs_ByCbtrType_Consolidated : TrlDesk_PrintDocument
	{
		public bool deposited;
		public bool pymtTypeExists;
		public decimal decAmount;
		public decimal decAmountTotal;
		public decimal decVoterTotal;
		public int intWidth;
		/// <summary>
		/// Merge key for the current run. It is read from the voter record's ContactId at the start
		/// of each outer pass and again after each body line.
		/// </summary>
		public int VoterId;
		public DateTime date;
		public DateTime dtBegin;
		public DateTime dtEnd;
		public string bodystyle;
		public string CheckNumber;
		public string ColumnData;
		/// <summary>
		/// Overwritten by every merged row, so the printed name is the one from the last row of the
		/// run.
		/// </summary>
		public string ContributorName;
		public string ContributorType;
		public string election;
		/// <summary>
		/// Counts the rows merged into the current line. It is set to zero only after that line has
		/// been added.
		/// </summary>
		public int numberOfContributions = 0;

		/// <summary>
		/// Hides the base member with new, so callers get the base context as a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return base.context; }
		}

		/// <summary>
		/// ReportId and ReportPreferenceVersion are assigned before ProcessPreferences is called,
		/// so they are already set when it runs.
		/// </summary>
		public TrlDesk_PrintDoc_Ctrs_ByCbtrType_Consolidated(TrlCore_Context context) : base(context)
		{
			ReportId = 53158;

			ReportPreferenceVersion = 1;

			ProcessPreferences();
		}

		/// <summary>
		/// Event-handler entry point. It casts the sender's context and passes a new consolidated
		/// document to the base Launch overload.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			var context = (TrlCore_Context)sender.GetContext();
			Launch(sender, new TrlDesk_PrintDoc_Ctrs_ByCbtrType_Consolidated(context));
		}

		/// <summary>
		/// Returns true with Cancel set if the date dialog is cancelled, otherwise false after the
		/// report objects have been added.
		/// </summary>
		public override bool Run()
		{
			var Date_StartStop = new TrlDesk_Compact_Report_DateStartStop(context, null);

			Date_StartStop.LaunchAsModalDialog();

			try
			{
				if (Date_StartStop.DialogResult == DialogResult.Cancel)
				{
					Cancel = true;
					return true;
				}
				
				// decConsolidated holds the amount for the contributor being merged, VoterTotal
				// the section subtotal and TotalAmount the grand total. Each merged row's Amount
				// is added to all three.
				decimal VoterTotal = 0;
				decimal TotalAmount = 0;
				decimal decConsolidated = 0;
				DateTime date;

				var LIST_Contributions = new TrlDesk_Card_Reports_Data(context, Date_StartStop);

				// Loads the rows into sqlcontribution.dtable. With no rows the loop below is
				// skipped, and only the header and a zero reporttotal are printed.
				LIST_Contributions.Rpt_Contributions_byContributorType();

				var PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

				PrintListObject.bodystyle = "header";
				PrintListObject.dtBegin = Date_StartStop.DateFrom;
				PrintListObject.dtEnd = Date_StartStop.DateTo;

				AddPrintObjects(PrintListObject);

				date = Date_StartStop.DateFrom;

				// The for header never moves i. Only the merge loops and the unmatched branch
				// advance it.
				for (int i = 0; i < LIST_Contributions.sqlcontribution.dtable.Rows.Count;)
				{
					LIST_Contributions.sqlcontribution.GetData(i);

					int CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;

					// Sets the merge key from the first row of this pass.
					VoterId = LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data;

					pymtTypeExists = false;

					// Loop for PAC reporting
					bool blPacIndicator = true;

					// Type ids 8, 4 and 7 are merged under the PAC label. The if lets the subtotal
					// print only when such a row is present.
					if ((CT_Id == 8) || (CT_Id == 4) || (CT_Id == 7))
					{
						while ((CT_Id == 8) || (CT_Id == 4) || (CT_Id == 7))
						{
							pymtTypeExists = true;

							// Merges rows while the contribution row's ContactId equals VoterId.
							// Only neighbouring rows merge, so one contributor split by another
							// prints on two lines. Example: PAC rows with ContactIds 10, 10, 12
							// give a line for 10 with both amounts and a count of 2, then a line
							// for 12 with a count of 1, then a PAC subtotal of all three.
							while (VoterId == LIST_Contributions.sqlcontribution.ContactId.Data)
							{
								decConsolidated += LIST_Contributions.sqlcontribution.Amount.Data;
								TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;
								VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;
								ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
								numberOfContributions++;
								i++;
								// If the table runs out, merging stops with i equal to the row
								// count. The line is still written below before the section loop
								// exits.
								if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
									LIST_Contributions.sqlcontribution.GetData(i);
								else
									break;
							}

							// One body line for each merged run. The type label appears only on
							// the section's first line.
							PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);
							PrintListObject.bodystyle = "body";
							if (blPacIndicator)
								PrintListObject.ContributorType = "PAC";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = ContributorName;
							PrintListObject.decAmount = decConsolidated;
							PrintListObject.numberOfContributions = numberOfContributions;

							AddPrintObjects(PrintListObject);

							// Reloads row i, the first row not merged, to read its type and
							// contributor id for the next tests. It leaves the section loop when
							// no row is left.
							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;
							// need to get voter ID to perform subtotal test
							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							VoterId = LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data;
							blPacIndicator = false;
							// Clears the per-contributor amount and count only after the line has
							// been added, so the next run starts from zero.
							decConsolidated = 0;
							numberOfContributions = 0;

						}

						// Subtotal line carrying the section's VoterTotal.
						PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "PAC";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						// Reloads the current row and refreshes CT_Id, so the following blocks
						// test the next unprocessed row. It ends the scan when no row is left.
						if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							LIST_Contributions.sqlcontribution.GetData(i);
						else
							break;

						CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
					}

					// Loop for Individual reporting
					bool blIndIndicator = true;

					if ((CT_Id == 6) || (CT_Id == 5) || (CT_Id == 1))
					{
						while ((CT_Id == 6) || (CT_Id == 5) || (CT_Id == 1))
						{

							// Same merge steps as the PAC section, applied to type ids 6, 5 and 1
							// under the Individual label.
							pymtTypeExists = true;

							while (VoterId == LIST_Contributions.sqlcontribution.ContactId.Data)
							{
								decConsolidated += LIST_Contributions.sqlcontribution.Amount.Data;
								TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;
								VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;
								ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
								numberOfContributions++;
								i++;
								if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
									LIST_Contributions.sqlcontribution.GetData(i);
								else
									break;
							}
							PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);
							PrintListObject.bodystyle = "body";
							if (blIndIndicator)
								PrintListObject.ContributorType = "Individual";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = ContributorName;
							PrintListObject.decAmount = decConsolidated;
							PrintListObject.numberOfContributions = numberOfContributions;

							AddPrintObjects(PrintListObject);

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							// need to get voter ID to perform subtotal test
							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							VoterId = LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data;
							blIndIndicator = false;
							decConsolidated = 0;
							numberOfContributions = 0;

						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Individual";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						// This block ends the scan without a reload. CT_Id and VoterId already
						// hold row i's values, set inside the loop.
						if (i >= LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							break;
					}

					// Loop for Partnerships reporting
					bool blPartIndicator = true;

					// Type ids 3 and 2 are merged under the Partnership label.
					if (CT_Id == 3 || CT_Id == 2)
					{
						while ((CT_Id == 3) || (CT_Id == 2))
						{
							pymtTypeExists = true;

							while (VoterId == LIST_Contributions.sqlcontribution.ContactId.Data)
							{
								decConsolidated += LIST_Contributions.sqlcontribution.Amount.Data;
								TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;
								VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;
								ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
								numberOfContributions++;
								i++;
								if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
									LIST_Contributions.sqlcontribution.GetData(i);
								else
									break;
							}
							PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);
							PrintListObject.bodystyle = "body";
							if (blPartIndicator)
								PrintListObject.ContributorType = "Partnership";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = ContributorName;
							PrintListObject.decAmount = decConsolidated;
							PrintListObject.numberOfContributions = numberOfContributions;

							AddPrintObjects(PrintListObject);

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							// need to get voter ID to perform subtotal test
							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							VoterId = LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data;
							blPartIndicator = false;
							decConsolidated = 0;
							numberOfContributions = 0;

						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Corporation";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							LIST_Contributions.sqlcontribution.GetData(i);
						else
							break;

						CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
					}
					// AND NOW .....Foundations

					blPartIndicator = true;

					// blPartIndicator was set back to true just above, so the first merged line of
					// type id 11 gets the Foundation label.
					if (CT_Id == 11)
					{
						while (CT_Id == 11)
						{

							pymtTypeExists = true;

							while (VoterId == LIST_Contributions.sqlcontribution.ContactId.Data)
							{
								decConsolidated += LIST_Contributions.sqlcontribution.Amount.Data;
								TotalAmount += LIST_Contributions.sqlcontribution.Amount.Data;
								VoterTotal += LIST_Contributions.sqlcontribution.Amount.Data;
								ContributorName = LIST_Contributions.sqlcontribution.sqlvoter.FirstName.Text + " "
								+ LIST_Contributions.sqlcontribution.sqlvoter.LastName.Text;
								numberOfContributions++;
								i++;
								if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
									LIST_Contributions.sqlcontribution.GetData(i);
								else
									break;
							}
							PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);
							PrintListObject.bodystyle = "body";
							if (blPartIndicator)
								PrintListObject.ContributorType = "Foundation";
							else
								PrintListObject.ContributorType = "";
							PrintListObject.ContributorName = ContributorName;
							PrintListObject.decAmount = decConsolidated;
							PrintListObject.numberOfContributions = numberOfContributions;

							AddPrintObjects(PrintListObject);

							if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
								LIST_Contributions.sqlcontribution.GetData(i);
							else
								break;

							// need to get voter ID to perform subtotal test
							CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
							VoterId = LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data;
							blPartIndicator = false;
							decConsolidated = 0;
							numberOfContributions = 0;
						}

						PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

						PrintListObject.bodystyle = "bodytotal";
						PrintListObject.ContributorType = "Foundation";
						PrintListObject.decAmount = VoterTotal;

						AddPrintObjects(PrintListObject);


						VoterTotal = 0;

						if (i < LIST_Contributions.sqlcontribution.dtable.Rows.Count)
							LIST_Contributions.sqlcontribution.GetData(i);
						else
							break;

						CT_Id = LIST_Contributions.sqlcontribution.sqlvoter.ContributorTypeId.Data;
					}


					// A row with no matching section is skipped by moving i forward, and a message
					// box names its ContactId.
					if (!pymtTypeExists)
					{
						i++;

						MessageBox.Show("No contributor type set for " + context.global.VoterTitle + " with Id of " + LIST_Contributions.sqlcontribution.sqlvoter.ContactId.Data);
					}

				}

				// The grand total goes in decAmountTotal on a reporttotal object.
				PrintListObject = new TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(context);

				PrintListObject.bodystyle = "reporttotal";
				PrintListObject.decAmountTotal = TotalAmount;

				AddPrintObjects(PrintListObject);

				return false;

			}
			finally
			{
				// Frees the date dialog's resources on every exit from the try, including the
				// cancel return.
				Date_StartStop.FreeResources();
			}
		}
	}
}
