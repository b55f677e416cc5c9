/*
 * Shows the rows of a Schedule E SQL table in a grid with a fixed-height header, one text column
 * per field and totals on two amount columns. The constructor stores the table, sets display flags
 * and calls PrepareBase, but builds no columns. A caller must then invoke PrepareGrid, which binds
 * the table, sets the caption from its row count and creates the columns in display order. The
 * SqlScheduleE property is the state that both PrepareGrid and SetTitle read.
 */
using System;
using System.Windows.Forms;

namespace TrlDeskNet
		{
		public class TrlDesk_DataGridUnit_Fec_ScheduleE : TrlDesk_DataGridUnit
				{ 
					/// <summary>
					/// PrepareGrid and SetTitle read this when they run, not when the constructor
					/// runs. If it is null when PrepareGrid runs, PrepareGrid fails at the latest
					/// in SetTitle, which reads its dataview.
					/// </summary>
					public TrlCore.TrlCore_SqlTable_FEC_ScheduleE SqlScheduleE { get; set; }
						/// <summary>
						/// Every display flag is assigned before PrepareBase is called, so the
						/// flags already hold these values when it runs; no columns exist until
						/// PrepareGrid.
						/// </summary>
						public TrlDesk_DataGridUnit_Fec_ScheduleE (TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FEC_ScheduleE sqlScheduleE) : base (context)
								{ 
									SqlScheduleE = sqlScheduleE;
										AllowExport = true;
										AllowFormatSave = false;
										ShowToolStrip = true;
										ShowIncludeColumn = true;
										ShowSummary = true;
										ShowSortFilterFormatButtons = false;
										MultiSelect = true;
										PrepareBase ();
								} 
				

					/// <summary>
					/// Order matters here: the header height is fixed before columns are built,
					/// SetTitle needs the bound table's dataview, and PrepareSummaryGrid comes only
					/// after every column and total has been created.
					/// </summary>
					public void PrepareGrid ()
					{ 
									PrepareTable ();
										// DisableResizing holds the header at exactly 80 pixels
										// instead of letting it size itself. The matching minimum
										// and maximum pin the same height, which gives the long
										// [Col=n] labels room.
										datagridview.ColumnHeadersHeight = 80;
										datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing ; 
								        MinimumColumnHeadersHeight = 80;
										MaximumColumnHeadersHeight = 80;
										SetDataSource (SqlScheduleE);
										SetTitle ();
										// Columns are cleared before any Create call, so the
										// sequence below is the whole layout each time PrepareGrid
										// runs. The [Col=n] tags number the fields 1 to 44 in
										// creation order, and the third argument is a width, from
										// 30 to 120 here.
										DeleteAllColumns ();
										CreateIncludeColumn ();
										CreateTextBoxColumn (SqlScheduleE.SE_Identity, "ID", 30);
										CreateTextBoxColumn (SqlScheduleE.SE_RptId, "Rpt ID", 30);
										CreateTextBoxColumn (SqlScheduleE.FormType, "Form Type [Col=1]",  50);
										CreateTextBoxColumn (SqlScheduleE.FecNumber, "Fec Cmte Id [Col=2]",  50);
										CreateTextBoxColumn (SqlScheduleE.TransactionId, "Tran Id [Col=3]",  90);
										// Freeze sits after the first five data columns (ID
										// through Tran Id), and its place in the sequence marks
										// that boundary. Moving it changes which columns come
										// before it.
										Freeze ();
										CreateTextBoxColumn (SqlScheduleE.BackReferenceTransactionId, "Back Reference Tran Id [Col=4]",  90);
										CreateTextBoxColumn (SqlScheduleE.BackReferenceScheduleName,  "Back Reference Sched Name [Col=5]", 50);
										CreateTextBoxColumn (SqlScheduleE.EntityType,  "Entity Type [Col=6]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeOrganizationName,  "Organization Name [Col=7]", 100);
										CreateTextBoxColumn (SqlScheduleE.PayeeLastName,  "Last Name [Col=8]", 80);
										CreateTextBoxColumn (SqlScheduleE.PayeeFirstName,  "First Name [Col=9]", 80);
										CreateTextBoxColumn (SqlScheduleE.PayeeMiddleName,  "Middle Name [Col=10]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeePrefix,  "Prefix [Col=11]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeSuffix,  "Suffix [Col=12]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeStreet1,  "Street 1 [Col=13]", 120);
										CreateTextBoxColumn (SqlScheduleE.PayeeStreet2,  "Street 2 [Col=14]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeCity,  "City [Col=15]", 80);
										CreateTextBoxColumn (SqlScheduleE.PayeeState,  "State [Col=16]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeZipCode, "Zip Code [Col=17]", 70);
										CreateTextBoxColumn (SqlScheduleE.ElectionCode,  "Item Elect CD [Col=18]", 50);
										CreateTextBoxColumn (SqlScheduleE.ElectionOtherDescription,  "Item Elect Other [Col=19]", 50);
										CreateTextBoxColumn (SqlScheduleE.DisseminationDate,  "Dissemination Date [Col=20]", 60);
										// Amount columns use the Format2 variant. Each
										// ActivateSummary_Total call sits directly after the
										// column it pairs with, and only the order links them, so
										// keep the two calls adjacent; here Amount and Calendar
										// YTD get totals.
										CreateTextBoxColumn_Format2 (SqlScheduleE.ExpenditureAmount,  "Amount [Col=21]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn (SqlScheduleE.DisbursementDate,  "Disbursement Date [Col=22]", 60);
										CreateTextBoxColumn_Format2 (SqlScheduleE.CalendarYtdExpenditures,  "Calendar YTD - Office Sought [Col=23]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn (SqlScheduleE.ExpenditurePurpose,  "Transaction Description [Col=24]", 100);
										CreateTextBoxColumn (SqlScheduleE.CategoryCode,  "Category Code [Col=25]", 50);
										CreateTextBoxColumn (SqlScheduleE.PayeeCommitteeFecNumber, "Committee Number [Col=26]", 50);
										CreateTextBoxColumn (SqlScheduleE.SupportOposeCode,  "Support/Oppose [Col=27]", 50);
										CreateTextBoxColumn (SqlScheduleE.CandidateFecNumber,  "S/O Candidate ID [Col=28]", 60);
										CreateTextBoxColumn (SqlScheduleE.CandidateLastName,  "S/O Candidate Last Name [Col=29]", 80);
										CreateTextBoxColumn (SqlScheduleE.CandidateFirstName,  "S/O Candidate First Name [Col=30]", 80);
										CreateTextBoxColumn (SqlScheduleE.CandidateMiddleName,  "S/O Candidate Middle Name [Col=31]", 50);
										CreateTextBoxColumn (SqlScheduleE.CandidatePrefix,  "S/O Candidate Prefix [Col=32]", 50);
										CreateTextBoxColumn (SqlScheduleE.CandidateSuffix,  "S/O Candidate Suffix [Col=33]", 50);
										CreateTextBoxColumn (SqlScheduleE.CandidateOffice,  "S/O Candidate Office [Col=34]", 60);
										CreateTextBoxColumn (SqlScheduleE.CandidateDistrict,  "S/O Candidate District [Col=35]", 60);
										CreateTextBoxColumn (SqlScheduleE.CandidateState,  "S/O Candidate State [Col=36]", 60);
										CreateTextBoxColumn (SqlScheduleE.CompletingLastName,  "Completing Last Name [Col=37]", 80);
										CreateTextBoxColumn (SqlScheduleE.CompletingFirstName,  "Completing First Name [Col=38]", 80);
										CreateTextBoxColumn (SqlScheduleE.CompletingMiddleName,  "Completing Middle Name [Col=39]", 50);
										CreateTextBoxColumn (SqlScheduleE.CompletingPrefix,  "Completing Prefix [Col=40]", 50);
										CreateTextBoxColumn (SqlScheduleE.CompletingSuffix,  "Completing Suffix [Col=41]", 50);
										CreateTextBoxColumn (SqlScheduleE.DateSigned,  "Date (Signed) [Col=42]", 60); 
										CreateTextBoxColumn (SqlScheduleE.MemoCode,  "Memo Code [Col=43]", 50);
										CreateTextBoxColumn (SqlScheduleE.MemoText,  "Memo Text [Col=44]", 100);
										// Runs once all columns exist, including the two with
										// totals.
										PrepareSummaryGrid ();
										PrepareHandlers ();
								}
					
					/// <summary>
					/// Empty override. PrepareGrid still calls it first, so per-table setup added
					/// here would run before the header and data source are set.
					/// </summary>
					public override void PrepareTable ()
					{
					}

				/// <summary>
				/// Adds nothing to the base tool strip.
				/// </summary>
				public override void PrepareToolStrip (ExtDeskNet.ExtDesk_ToolStrip toolstrip)
						{ 
							base.PrepareToolStrip (toolstrip);
						}
				
				/// <summary>
				/// The caption embeds the current row count of the table's dataview; for example,
				/// 12 rows gives "... [12 records found]". It is set only when PrepareGrid calls
				/// this method, so it does not follow later changes to the data unless called
				/// again.
				/// </summary>
				public void SetTitle ()
				{ 
						SetCaptionText (@"Schedule E - Itemized Independent Expenditures [" + SqlScheduleE.dataview.Count.ToString () + @" records found]");
				}
				}
}
