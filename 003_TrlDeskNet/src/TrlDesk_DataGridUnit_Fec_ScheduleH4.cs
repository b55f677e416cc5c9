/*
 * Shows Schedule H4 rows, itemized disbursements split into federal and non-federal shares, in a
 * grid with a fixed 80-pixel header and 33 numbered fields. The constructor stores the table, sets
 * display flags and calls PrepareBase. PrepareGrid, which the caller must invoke afterwards, binds
 * the table, sets the caption from its row count, builds the columns in display order, then
 * prepares the summary grid and handlers. Four amount columns carry totals.
 */
using System;
using System.Windows.Forms;

namespace TrlDeskNet
		{
		public class TrlDesk_DataGridUnit_Fec_ScheduleH4 : TrlDesk_DataGridUnit
				{ 
					/// <summary>
					/// Read when PrepareGrid and SetTitle run; if it is null, SetTitle throws
					/// NullReferenceException when it reads the dataview.
					/// </summary>
					public TrlCore.TrlCore_SqlTable_FEC_ScheduleH4 SqlScheduleH4 { get; set; }
						/// <summary>
						/// Flags come before PrepareBase so they are already set when it runs; no
						/// columns are created here.
						/// </summary>
						public TrlDesk_DataGridUnit_Fec_ScheduleH4 (TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FEC_ScheduleH4 sqlScheduleH4) : base (context)
								{ 
									SqlScheduleH4 = sqlScheduleH4;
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
					/// The step order mirrors the other schedule grids: header sizing, data source,
					/// caption and column rebuild, then the summary grid and handlers, with
					/// PrepareSummaryGrid coming after all column work.
					/// </summary>
					public void PrepareGrid ()
					{ 
									PrepareTable ();
										datagridview.ColumnHeadersHeight = 80;
										datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing ; 
								        MinimumColumnHeadersHeight = 80;
										MaximumColumnHeadersHeight = 80;
										SetDataSource (SqlScheduleH4);
										SetTitle ();
										// Clearing first makes this sequence the whole layout. The
										// [Col=n] tags number the fields 1 to 33 in creation
										// order, with ID and Rpt ID unnumbered ahead of them.
										DeleteAllColumns ();
										CreateIncludeColumn ();
										CreateTextBoxColumn (SqlScheduleH4.SH4_Identity, "ID", 30);
										CreateTextBoxColumn (SqlScheduleH4.SH4_RptId, "Rpt ID", 30);
										CreateTextBoxColumn (SqlScheduleH4.FormType, "Form Type [Col=1]",  50);
										CreateTextBoxColumn (SqlScheduleH4.FecNumber, "FEC Committee ID [Col=2]",  50);
										CreateTextBoxColumn (SqlScheduleH4.TransactionId, "Tran ID [Col=3]",  90);
										// Freeze follows the first five data columns, ending at
										// Tran ID, and only its position ties it to those columns.
										Freeze ();
										CreateTextBoxColumn (SqlScheduleH4.BackReferenceTransactionId, "Back Tran ID [Col=4]",  80);
										CreateTextBoxColumn (SqlScheduleH4.BackReferenceScheduleName,  "Back Ref Schedule Name [Col=5]", 50);
										CreateTextBoxColumn (SqlScheduleH4.EntityType,  "Entity Type [Col=6]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeeOrganizationName,  "Payee Org Name [Col=7]", 100);
										CreateTextBoxColumn (SqlScheduleH4.PayeeLastName,  "Payee Last Name [Col=8]", 80);
										CreateTextBoxColumn (SqlScheduleH4.PayeeFirstName,  "Payee First Name [Col=9]", 80);
										CreateTextBoxColumn (SqlScheduleH4.PayeeMiddleName,  "Payee Middle Name [Col=10]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeePrefix,  "Payee Prefix [Col=11]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeeSuffix,  "Payee Suffix [Col=12]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeeStreet1,  "Payee Street 1 [Col=13]", 120);
										CreateTextBoxColumn (SqlScheduleH4.PayeeStreet2,  "Payee Street 2 [Col=14]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeeCity,  "Payee City [Col=15]", 80);
										CreateTextBoxColumn (SqlScheduleH4.PayeeState,  "Payee State [Col=16]", 50);
										CreateTextBoxColumn (SqlScheduleH4.PayeeZipCode, "Payee Zip Code [Col=17]", 70);
										CreateTextBoxColumn (SqlScheduleH4.AccountOrEventIdentifier,  "Account / Event ID [Col=18]", 80);
										CreateTextBoxColumn (SqlScheduleH4.ExpenditureDate,  "Expenditure Date [Col=19]", 80);
										// Amount, Federal Share, Non-Federal Share and Activity /
										// Event YTD Total each get a Format2 column followed at
										// once by ActivateSummary_Total. Keep every pair adjacent,
										// because only their order links them.
										CreateTextBoxColumn_Format2 (SqlScheduleH4.TotalExpenditure,  "Amount [Col=20]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH4.FederalShare,  "Federal Share [Col=21]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH4.NonFederalShare,  "Non-Federal Share [Col=22]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH4.ActivityExpenditureYTD,  "Activity / Event YTD Total [Col=23]", 80);
										ActivateSummary_Total ();
										CreateTextBoxColumn (SqlScheduleH4.ExpenditurePurpose,  "Expenditure Purpose Description [Col=24]", 80);
										CreateTextBoxColumn (SqlScheduleH4.CategoryCode,  "Category Code [Col=25]", 50);
										// The six activity columns are plain text columns with no
										// totals.
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsAdministrative,  "Administrative Activity Only [Col=26]", 50);
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsDirectFundraising,  "Direct Fundraising Activity [Col=27]", 50);
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsExempt,  "Exempt Activity [Col=28]", 80);
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsGenericVoterDrive,  "Generic Voter Drive Activity [Col=29]", 80);
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsDirectCandidateSupport,  "Direct Candidate Support Activity [Col=30]", 50);
										CreateTextBoxColumn (SqlScheduleH4.ActivityIsPublicCommunications,  "Public Communications Activity [Col=31]", 50);
										CreateTextBoxColumn (SqlScheduleH4.MemoCode,  "Memo Code [Col=32]", 50);
										CreateTextBoxColumn (SqlScheduleH4.MemoText,  "Memo Text [Col=33]", 50);
										// Runs after all four totals have been activated.
										PrepareSummaryGrid ();
										PrepareHandlers ();
								}
					
					/// <summary>
					/// Empty override, still called first by PrepareGrid.
					/// </summary>
					public override void PrepareTable ()
					{
					}

				/// <summary>
				/// Adds no items beyond those of the base tool strip.
				/// </summary>
				public override void PrepareToolStrip (ExtDeskNet.ExtDesk_ToolStrip toolstrip)
						{ 
							base.PrepareToolStrip (toolstrip);
						}
				
				public void SetTitle ()
				{ 
						// The caption embeds dataview.Count as it stands when PrepareGrid calls
						// this method; for example, 250 rows gives "... [250 records found]".
						// Later changes to the data do not show until this method is called again.
						SetCaptionText (@"Schedule H4 - Itemized Disbursements for Allocated Federal/Non-Federal Activity [" + SqlScheduleH4.dataview.Count.ToString () + @" records found]");
				}
				}
}
