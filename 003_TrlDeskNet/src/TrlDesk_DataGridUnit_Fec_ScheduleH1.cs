/*
 * Shows the rows of a Schedule H1 SQL table in a grid whose headers are the raw field codes SH1_01
 * to SH1_33, with totals on the twelve fields SH1_03 through SH1_14. As in the other schedule
 * grids, the constructor sets display flags and calls PrepareBase. A caller must then invoke
 * PrepareGrid to bind the table, set the caption and build the columns, and SqlScheduleH1 is the
 * state both of these steps read.
 */
using System.Windows.Forms;

namespace TrlDeskNet
		{
		public class TrlDesk_DataGridUnit_Fec_ScheduleH1 : TrlDesk_DataGridUnit

				{ 
					/// <summary>
					/// Must be non-null by the time PrepareGrid runs, since SetTitle reads its
					/// dataview.
					/// </summary>
					public TrlCore.TrlCore_SqlTable_FEC_ScheduleH1 SqlScheduleH1 { get; set; }
						/// <summary>
						/// Flags are assigned ahead of PrepareBase, so they hold these values when
						/// it runs.
						/// </summary>
						public TrlDesk_DataGridUnit_Fec_ScheduleH1 (TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FEC_ScheduleH1 sqlScheduleH1) : base (context)
								{ 
									SqlScheduleH1 = sqlScheduleH1;
										AllowExport = true;
										AllowFormatSave = false;
										ShowToolStrip = true;
										ShowIncludeColumn = true;
										ShowSummary = true;
										ShowSortFilterFormatButtons = false;
										MultiSelect = true;
										PrepareBase ();
								} 
				

					public void PrepareGrid ()
					{ 
									PrepareTable ();
										// The header height is fixed at 80, with resizing disabled
										// and the minimum and maximum set equal.
										datagridview.ColumnHeadersHeight = 80;
										datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing ; 
								        MinimumColumnHeadersHeight = 80;
										MaximumColumnHeadersHeight = 80;
										SetDataSource (SqlScheduleH1);
										SetTitle ();
										// Columns are cleared first, so this sequence alone
										// defines the layout. The headers reuse field codes
										// instead of [Col=n] labels, and every data column after
										// ID and Rpt ID is 50 wide.
										DeleteAllColumns ();
										CreateIncludeColumn ();
										CreateTextBoxColumn (SqlScheduleH1.SH1_Identity, "ID", 30);
										CreateTextBoxColumn (SqlScheduleH1.SH1_RptId, "Rpt ID", 30);
										// Unlike the E and H4 grids, Freeze comes right after Rpt
										// ID, so only the include column, ID and Rpt ID come
										// before it.
										Freeze ();
										CreateTextBoxColumn (SqlScheduleH1.FormType, "SH1_01",  50);
										CreateTextBoxColumn (SqlScheduleH1.FecNumber, "SH1_02",  50);
										// SH1_03 to SH1_14 each get a Format2 column followed at
										// once by ActivateSummary_Total. Keep each pair adjacent,
										// because only their order links them.
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_03, "SH1_03", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_04, "SH1_04", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_05, "SH1_05", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_06, "SH1_06", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_07, "SH1_07", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_08, "SH1_08", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_09, "SH1_09", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_10, "SH1_10", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_11, "SH1_11", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_12, "SH1_12", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_13, "SH1_13", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_14, "SH1_14", 50);
										ActivateSummary_Total ();
										CreateTextBoxColumn (SqlScheduleH1.SH1_15, "SH1_15", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_16, "SH1_16", 50); 
										CreateTextBoxColumn (SqlScheduleH1.SH1_17, "SH1_17", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_18, "SH1_18", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_19, "SH1_19", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_20, "SH1_20",  50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_21, "SH1_21",  50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_22, "SH1_22",  50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_23, "SH1_23",  50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_24, "SH1_24", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_25, "SH1_25", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_26, "SH1_26", 50);
										// SH1_27 uses the Format2 variant but, unlike SH1_03 to
										// SH1_14, is not followed by ActivateSummary_Total.
										CreateTextBoxColumn_Format2 (SqlScheduleH1.SH1_27,  "SH1_27", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_28, "SH1_28", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_29, "SH1_29", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_30, "SH1_30", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_31, "SH1_31", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_32, "SH1_32", 50);
										CreateTextBoxColumn (SqlScheduleH1.SH1_33, "SH1_33", 50);
										// Comes after all twelve totals have been activated.
										PrepareSummaryGrid ();
										PrepareHandlers ();
								}
					
					/// <summary>
					/// Empty, but PrepareGrid still calls it first.
					/// </summary>
					public override void PrepareTable ()
					 
					{

					}

				/// <summary>
				/// Only calls the base tool strip setup.
				/// </summary>
				public override void PrepareToolStrip (ExtDeskNet.ExtDesk_ToolStrip toolstrip)
						{ 
							base.PrepareToolStrip (toolstrip);
						}
				
				public void SetTitle ()
				{ 
						// The caption shows the dataview's row count at the moment PrepareGrid
						// runs; for example, 0 rows gives "... [0 records found]".
						SetCaptionText (@"Schedule H1 - Method of Allocation [" + SqlScheduleH1.dataview.Count.ToString () + @" records found]");
				}
				}
}
