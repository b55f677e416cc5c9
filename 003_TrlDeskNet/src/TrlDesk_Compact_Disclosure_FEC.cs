/*
 * Builds and drives the FEC disclosure report specification panel: PrepareControls creates a
 * General tab, an optional Form H4 tab and a Text Records tab, and fills their controls from the
 * report record exposed as SqlDisc on the shared FecData. When the report type, period dates or
 * amendment checkbox change, the handlers look up matching saved reports and copy an original,
 * last amendment or existing report's values into the controls, then recompute which controls are
 * enabled. OnSelectedDateChanged derives the period bounds and cycle start date kept in
 * dtbeginning, dtendvalue and dtcyclestart, which TotalUpCash then uses to sort amounts into
 * beginning, ending and cycle-start balances. ActionProcess validates the amendment fields, copies
 * balances and itemized levels into properties, saves an edited cycle-start balance to the user
 * registry, and opens a Form 1 or Form 99 dialog for those two report types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FecDisclosure;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>
	/// Panel subclass whose overrides are PrepareControls, ActionProcess and VerifyParameters;
	/// handlers assume PrepareControls has run, because nearly all of them read control properties
	/// that are null until the pages are built.
	/// </summary>
	public class TrlDesk_Compact_Disclosure_FEC : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Set once in the constructor; SqlDisc reads through it, and the text record group is
		/// built over the same object, so both see the same report record.
		/// </summary>
		public FecData FecData
		{
			get;
		}
		
		/// <summary>
		/// Assigned in CreatePage_TextEntries; the amendment and report-type handlers clear and
		/// rebuild its controls whenever another report's text records are loaded.
		/// </summary>
		public TrlDesk_Panel_FecTextRecordGroup FecTextRecordGroup
		{
			get;
			set;
			}

		/// <summary>
		/// Overwritten from the selected committee row in ActionProcess_Update.
		/// </summary>
		public bool FECHideMemosIfPayeeUnderItemizedLevel { get; set; } = false;
		/// <summary>
		/// Starts at 200 and is only ever lowered: ActionProcess_Update takes the committee's level
		/// when it is above zero and below the current value, so a committee level of 150 gives
		/// 150, 250 keeps 200 and 0 keeps 200.
		/// </summary>
		public decimal FECContributionItemizedLevel { get; set; } = 200;
		/// <summary>
		/// Same lowering rule as the contribution level, applied to the committee's expense level.
		/// </summary>
		public decimal FECExpenseItemizedLevel { get; set; } = 200;

		public bool boolCancel
		{
			get;
			set;
			}
		/// <summary>
		/// Running total fed only by TotalUpCash; it is never reset in this class, so each pass of
		/// accumulation adds to whatever it already holds.
		/// </summary>
		private decimal BeginBalance
		{
			get;
			set;

			}

		/// <summary>
		/// Running total fed by TotalUpCash for amounts dated before the cycle start date; like
		/// BeginBalance it is only ever added to here.
		/// </summary>
		private decimal BeginCycleBalance
		{
			get;
			set;
			}

		/// <summary>
		/// Copied from ctlBeginningCash by ActionProcess_Update; separate from the private
		/// BeginBalance that TotalUpCash accumulates.
		/// </summary>
		public decimal decBeginBalance
		{
			get;
			set;
			}

		/// <summary>
		/// Copied from ctlCycleStartBalance by ActionProcess_Update, and left unchanged when that
		/// box was never created.
		/// </summary>
		public decimal decBeginCycleBalance
		{
			get;
			set;
			}

		/// <summary>
		/// Set to zero on every ActionProcess_Update call.
		/// </summary>
		public decimal decEndBalance
		{
			get;
			set;
			}

		/// <summary>
		/// Running total fed by TotalUpCash with undeposited amounts and amounts deposited after
		/// the period end.
		/// </summary>
		private decimal EndBalance
		{
			get;
			set;

			}
		private ExtDesk_Button ctlGetBeginningCash
		{
			get;
			set;
			}
		public ExtDesk_CheckBox ctlAmendment
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlCmmtAddressChanged
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlGeneral
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlPrimary
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlRunoff
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlSpecial
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlSuppressElection
		{
			get;
			set;
			}

		public ExtDesk_CheckBox ctlOutOfStateCheckbox
		{
			get;
			set;
		}

		public ExtDesk_Label ctlPrimaryElectionLabel
		{
			get;
			set;
			}

		public ExtDesk_Label ctlGeneralElectionLabel
		{
			get;
			set;
			}

		public ExtDesk_Label ctlSpecialElectionLabel
		{
			get;
			set;
			}

		public ExtDesk_Label ctlRunoffElectionLabel
		{
			get;
			set;
			}

		public ExtDesk_ComboBox ctlCommittee
		{
			get;
			set;
			}

		public ExtDesk_ComboBox ctlElection
		{
			get;
			set;
			}

		public ExtDesk_ComboBox ctlReportType
		{
			get;
			set;
			}

		public ExtDesk_DateTimePicker ctlBeginPeriod
		{
			get;
			set;
			}

		private ExtDesk_Label ctlCoveringPeriodThrough
		{
			get;
			set;

			}

		public ExtDesk_DateTimePicker ctlEndPeriod
		{
			get;
			set;
			}

		public ExtDesk_DateTimePicker ctlSignatureDate
		{
			get;
			set;
			}

		public ExtDesk_DateTimePicker ctlOutofStateElectionDate
		{
			get;
			set;
		}

		public ExtDesk_DecimalBox ctlBeginningCash
		{
			get;
			set;
			}

		/// <summary>
		/// Stays null unless CreatePage_General builds it, which happens only when the committee
		/// combo's code is not "1"; every use checks for null first.
		/// </summary>
		public ExtDesk_DecimalBox ctlCycleStartBalance { get; set; } = null;

		public ExtDesk_DecimalBox ctlEndingCash
		{
			get;
			set;
			}

		/// <summary>
		/// Exists only when CreatePage_FormH4 ran, so callers test TabPageFormH4 for null before
		/// touching it.
		/// </summary>
		public ExtDesk_DecimalBox ctlScheduleH4AllocatedActivCycleToDateLastPer
		{
			get;
			set;
			}

		public ExtDesk_Layout layout
		{
			get;
			set;
			}

		public ExtDesk_TabControl TabControl
		{
			get;
			set;
			}

		public ExtDesk_TabPage TabPageGeneral
		{
			get;
			set;
			}

		public ExtDesk_TabPage TabPageFormH4
		{
			get;
			set;
			}

		public ExtDesk_TabPage TabPageText
		{
			get;
			set;
			}

		public ExtDesk_TextBox ctlAmendmentID
		{
			get;
			set;
		}

		public ExtDesk_TextBox ctlAmendmentNum
		{
			get;
			set;
			}

		public ExtDesk_TextBox ctlOutofStateText
		{
			get;
			set;
		}

		/// <summary>
		/// Start of the begin-period day, set by OnSelectedDateChanged and used as the lower bound
		/// in TotalUpCash.
		/// </summary>
		public DateTime dtbeginning
		{
			get;
			set;
			}

		/// <summary>
		/// Cycle start date: the selected election's cycle start when the committee code is "1",
		/// otherwise January 1st of the period end year.
		/// </summary>
		public DateTime dtcyclestart
		{
			get;
			set;
			}

		/// <summary>
		/// End of the end-period day, set by OnSelectedDateChanged; TotalUpCash treats deposits
		/// after it as not yet deposited.
		/// </summary>
		public DateTime dtendvalue
		{
			get;
			set;
			}
		/// <summary>
		/// Upper bound of the post-election window computed by FindPostStartDate, capped at the end
		/// picker's MaxDate.
		/// </summary>
		public DateTime dtPostEnd
		{
			get;
			set;
		}

		/// <summary>
		/// Lower bound of the post-election window computed by FindPostStartDate.
		/// </summary>
		public DateTime dtPostStart
		{
			get;
			set;
		}

		private ExtDesk_LinkLabel ctlLinkLabel
		{
			get;
			set;
			}

		private ExtDesk_LinkLabel ctlLinkLabel2
		{
			get;
			set;

			}
		public TrlDesk_Compact_Disclosure_FEC_F99 frmForm99
		{
			get;
			set;
			}

		public TrlDesk_Compact_Disclosure_FEC_Form1 frmForm1
		{
			get;
			set;
			}

		/// <summary>
		/// Loaded with every committee row by PrepareControls_Committee, then reread for the
		/// selected committee by ActionProcess_Update.
		/// </summary>
		public TrlCore.TrlCore_SqlTable_Committee sqlcommitteexxx { get; set; }
		/// <summary>
		/// Evaluated on each access, so it always reflects the record currently held by FecData.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc => FecData.SqlDisc;
		/// <summary>
		/// Set by OnSelectedReportTypeChange to the non-amended report matching the chosen type and
		/// dates, or null when none exists.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report SqlDiscExisting { get; set; }

		private TrlCore_SqlTable_ReportTypeFEC sqlreporttypeFEC
		{
			get;
			set;

		}

		public TrlDesk_Compact_Disclosure_FEC(TrlCore_Context context, Control controlOwner, FecData fecData)
			: base(context, controlOwner)
		{
			FecData = fecData;
			// Created here because PrepareControls_ReportTypesFEC loads it later during control
			// preparation.
			sqlreporttypeFEC = new TrlCore_SqlTable_ReportTypeFEC(context, true);

			WindowId = 51620;
			WindowPreferenceVersion = 5;


			// Loads the election list into the shared context; PrepareControls_Election and the
			// cycle start lookups read those rows later.
			context.global.GetElections();

			// Runs during construction, before any control exists, so the reminder appears before
			// the panel is shown.
			if (CheckIfCycleToDateAdjustments()) MessageBox.Show("REMINDER - There are FEC FM3 or FM3x Cycle-To-Date-Adjustments in effect.  They can be reviewed under the Disclosure menu branch.");
			}
		/// <summary>
		/// Returns Abort when amendment data or the report type is missing, or when the Form 1 or
		/// Form 99 dialog is cancelled; otherwise returns OK. ActionProcess_Update and the registry
		/// write happen before the sub-dialog opens, so their effects remain even when the dialog
		/// is cancelled.
		/// </summary>
		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			string code;
			int e;
			bool success;

			// Amendment checks run before the report type check, so an amendment with an
			// incomplete number aborts even when no report type is selected.
			if (ctlAmendment.Checked)
			{
				// The box carries the "FEC-" prefix, so a trimmed text equal to the bare prefix
				// means no report number was typed.
				if (ctlAmendmentID.Text.Trim() == "FEC-")
				{
					MessageBox.Show("Please enter the original \"FEC-######\" report number.", "Missing Original FEC Report Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return DialogResult.Abort;
				}

				// Only the returned value is tested: any text that yields 0 leads to the prompt.
				e = ExtCore_Int32.Parse(context, ctlAmendmentNum.Text, out success);
				if (e == 0)
				{
					MessageBox.Show("Please enter the amendment sequence number. For example, if this is the first amendment it would be \"Amendment Number 1\".", "Missing Amendment Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return DialogResult.Abort;
				}
			}

			bool boolExitOnCancel;
			ExtCore_SqlConn sqlconnLock;

			// With no report type selected, nothing is stored and the panel stays open.
			if (ctlReportType.SelectedIndex == -1) 	{ExtDesk_MessageBox.DisplayError("Please select a report type."); 	return DialogResult.Abort;}
			else
			{
				// Store changes
				ActionProcess_Update();
				// Read after ActionProcess_Update, whose committee lookup does not change the
				// report type selection.
				code = ctlReportType.GetCode();

				boolExitOnCancel = false;
				sqlconnLock = null;

				// The registry is written only when the box exists and its text differs from the
				// checkpoint taken when it was loaded from the same key, so an unchanged value
				// opens no audit transaction.
				if( ctlCycleStartBalance != null )
				{
					if( ctlCycleStartBalance.Checkpoint_Text != ctlCycleStartBalance.Text )
					{
						// The audit transaction wraps just the single registry write and is
						// committed right after it; sqlconnLock carries the connection between the
						// calls.
						context.global.sqldatabasePrimary.BeginAuditTran(ref sqlconnLock, 0, 0, "FEC Report - Set Registry");
						ExtCore_User.SetRegistryDecimal(context, sqlconnLock, 47817, ctlCycleStartBalance.Data);
						context.global.sqldatabasePrimary.CommitAuditTran(ref sqlconnLock);
					}
				}

				// Only F1 and F99 open another dialog; every other listed code, and any code not
				// listed, falls through to OK.
				switch (code)
				{
					// The Form 1 dialog is built, prepared and shown modally before its result is
					// read.
					case "F1":
						frmForm1 = new TrlDesk_Compact_Disclosure_FEC_Form1(context, (ExtDesk_Form)FindForm());
						frmForm1.Prepare();
						frmForm1.LaunchAsModalDialog();

						// The finally releases the dialog's resources even when the Cancel branch
						// returns Abort.
						try
						{
							if (frmForm1.DialogResult == DialogResult.Cancel) return DialogResult.Abort;
						}
						finally
						{
							frmForm1.FreeResources();
						}
						break;

					// The Form 99 dialog is prefilled from SqlDisc before it is shown; its values
					// are not read back in this method.
					case "F99":
						frmForm99 = new TrlDesk_Compact_Disclosure_FEC_F99(context, (ExtDesk_Form)FindForm());

						frmForm99.Prepare();

						// The stored form content type selects the matching entry by code; the
						// false argument is passed through as it stands.
						frmForm99.ctlMiscType.SetIndex_Code(SqlDisc.FormContentType.Text, false);
						frmForm99.ctlTextCode.Text = SqlDisc.FormContent.Text;
						frmForm99.ctlPdfAttached.Checked = SqlDisc.PdfAttachment.Data;

						frmForm99.LaunchAsModalDialog();
						try
						{
							if (frmForm99.DialogResult == DialogResult.Cancel) return DialogResult.Abort;
						}
						finally
						{
							frmForm99.FreeResources();
						}
						break;

					case "12C":
						break;
					case "12G":
						break;
					case "12P":
						break;
					case "12R":
						break;
					case "12S":
						break;
					case "30G":
						break;
					case "30R":
						break;
					case "30S":
						break;
					case "60D":
						break;
					case "M2":
						break;
					case "M3":
						break;
					case "M4":
						break;
					case "M5":
						break;
					case "M6":
						break;
					case "M7":
						break;
					case "M8":
						break;
					case "M9":
						break;
					case "M10":
						break;
					case "M11":
						break;
					case "M12":
						break;
					case "MY":
						break;
					case "Q1":
						break;
					case "Q2":
						break;
					case "Q3":
						break;
					case "YE":
						break;
					case "TER":
						break;
					case "24":
						break;
					case "48":
						break;
					case "F8":
						break;
				}
				// Reached for every selected code unless a Form 1 or Form 99 dialog was cancelled.
				return DialogResult.OK;
				}
			}

		/// <summary>
		/// Copies the cash boxes into the public balance properties and narrows the itemized levels
		/// to the selected committee's settings. ActionProcess calls it before dispatching on the
		/// report type.
		/// </summary>
		public void ActionProcess_Update()
		{
			// A zero in the box and a non-zero value both end up copied as they are; the branch
			// only matters for the null test.
			if( ctlCycleStartBalance != null )
			{
				if( ctlCycleStartBalance.Data != 0) 	decBeginCycleBalance = ctlCycleStartBalance.Data;
				else 									decBeginCycleBalance = 0;
			}

			int							e;
			bool					boolHasConfig;

			boolHasConfig = false;
			// The end balance is not derived from any control here; it is simply cleared.
			decEndBalance = 0;

			// Same copy rule as the cycle start balance: the box value, with zero kept as zero.
			if (ctlBeginningCash.Data != 0) decBeginBalance = ctlBeginningCash.Data;
			else decBeginBalance = 0;

			// An id of 0 is taken to mean no committee is selected.
			e = ctlCommittee.GetId();
			// With no committee the levels and the memo flag keep their current values, after the
			// user sees a warning.
			if( e == 0  ) 
			{
				ExtCore_Util.DisplayWarning(context, this, "Invalid Committee ID, FEC Itemized Levels will be set to default value.");
				
			}
			else
			{
				// Rereads the single committee row so the level fields below hold that committee's
				// values.
				sqlcommitteexxx.SqlRead(null, e);
				// Because the comparison is against the current property, repeated calls keep the
				// smallest level seen: with the default 200, a committee level of 150 gives 150,
				// and a later call seeing 175 still leaves 150.
				if (sqlcommitteexxx.FECContributionItemizedLevel.Data > 0 && sqlcommitteexxx.FECContributionItemizedLevel.Data < FECContributionItemizedLevel)
				{
					FECContributionItemizedLevel = sqlcommitteexxx.FECContributionItemizedLevel.Data;
				}

				if (sqlcommitteexxx.FECExpenseItemizedLevel.Data > 0 && sqlcommitteexxx.FECExpenseItemizedLevel.Data < FECExpenseItemizedLevel)
				{
					FECExpenseItemizedLevel = sqlcommitteexxx.FECExpenseItemizedLevel.Data;
				}
				// Unlike the levels, the memo flag is copied as it is, true or false.
				FECHideMemosIfPayeeUnderItemizedLevel = sqlcommitteexxx.FECHideMemosIfPayeeUndItemizedLevel.Data;
			}

			return;
		}

		/// <summary>
		/// Returns true as soon as one registry row whose Key is in the fixed id list holds a value
		/// that trims to text, parses without error and is not zero. Rows with empty, unparsable or
		/// zero values are skipped; if no row qualifies the result is false.
		/// </summary>
		public bool CheckIfCycleToDateAdjustments()
		{
			List<int>						listRegistryIds;
			int								indx;
			ExtCore_SqlTable_Registry		sqlregistry;
			int								intRegistryId;
			string							strValue;
			decimal							decValue;


			// The list has 79 ids: two consecutive runs, of 31 and 48 entries.
			listRegistryIds = new List<int>();
			// FEC Reports - This will find the FM3 Cycle-To-Date Adjustments
			listRegistryIds.Add(48150);
			listRegistryIds.Add(48151);
			listRegistryIds.Add(48152);
			listRegistryIds.Add(48153);
			listRegistryIds.Add(48154);
			listRegistryIds.Add(48155);
			listRegistryIds.Add(48156);
			listRegistryIds.Add(48157);
			listRegistryIds.Add(48158);
			listRegistryIds.Add(48159);
			listRegistryIds.Add(48160);
			listRegistryIds.Add(48161);
			listRegistryIds.Add(48162);
			listRegistryIds.Add(48163);
			listRegistryIds.Add(48164);
			listRegistryIds.Add(48165);
			listRegistryIds.Add(48166);
			listRegistryIds.Add(48167);
			listRegistryIds.Add(48168);
			listRegistryIds.Add(48169);
			listRegistryIds.Add(48170);
			listRegistryIds.Add(48171);
			listRegistryIds.Add(48172);
			listRegistryIds.Add(48173);
			listRegistryIds.Add(48174);
			listRegistryIds.Add(48175);
			listRegistryIds.Add(48176);
			listRegistryIds.Add(48177);
			listRegistryIds.Add(48178);
			listRegistryIds.Add(48179);
			listRegistryIds.Add(48180);
			// FEC Disclosure - This will find the FM3X Cycle-To-Date Adjustments
			listRegistryIds.Add(48406);
			listRegistryIds.Add(48407);
			listRegistryIds.Add(48408);
			listRegistryIds.Add(48409);
			listRegistryIds.Add(48410);
			listRegistryIds.Add(48411);
			listRegistryIds.Add(48412);
			listRegistryIds.Add(48413);
			listRegistryIds.Add(48414);
			listRegistryIds.Add(48415);
			listRegistryIds.Add(48416);
			listRegistryIds.Add(48417);
			listRegistryIds.Add(48418);
			listRegistryIds.Add(48419);
			listRegistryIds.Add(48420);
			listRegistryIds.Add(48421);
			listRegistryIds.Add(48422);
			listRegistryIds.Add(48423);
			listRegistryIds.Add(48424);
			listRegistryIds.Add(48425);
			listRegistryIds.Add(48426);
			listRegistryIds.Add(48427);
			listRegistryIds.Add(48428);
			listRegistryIds.Add(48429);
			listRegistryIds.Add(48430);
			listRegistryIds.Add(48431);
			listRegistryIds.Add(48432);
			listRegistryIds.Add(48433);
			listRegistryIds.Add(48434);
			listRegistryIds.Add(48435);
			listRegistryIds.Add(48436);
			listRegistryIds.Add(48437);
			listRegistryIds.Add(48438);
			listRegistryIds.Add(48439);
			listRegistryIds.Add(48440);
			listRegistryIds.Add(48441);
			listRegistryIds.Add(48442);
			listRegistryIds.Add(48443);
			listRegistryIds.Add(48444);
			listRegistryIds.Add(48445);
			listRegistryIds.Add(48446);
			listRegistryIds.Add(48447);
			listRegistryIds.Add(48448);
			listRegistryIds.Add(48449);
			listRegistryIds.Add(48450);
			listRegistryIds.Add(48451);
			listRegistryIds.Add(48452);
			listRegistryIds.Add(48453);



			// Loads the whole registry table ordered by RegistryId; filtering against the list
			// happens row by row below.
			sqlregistry = new ExtCore_SqlTable_Registry(context, true);
			sqlregistry.SetOrder(sqlregistry.RegistryId);
			sqlregistry.SqlLoad(null);

			// GetData copies row indx into the table's field objects, which Key and ItemValue then
			// read.
			for ( indx = 0; indx < sqlregistry.dtable.Rows.Count; indx++ )
			{
				sqlregistry.GetData(indx);
				
				// Matching is on the row's Key value, not on RegistryId; the variable holds the
				// list position, and only its -1 test is used.
				intRegistryId = listRegistryIds.IndexOf(sqlregistry.Key.Data);
				if (intRegistryId == -1) continue;
				
				// Whitespace-only values count as empty and are skipped.
				strValue = sqlregistry.ItemValue.Text.Trim();
				if (strValue.Length == 0) continue;
				// A value that fails to parse is skipped rather than stopping the search.
				decValue = ExtCore_Decimal.Parse(context, strValue, out bool boolError);
				if (boolError) continue;
				if (decValue == 0) continue;

				// One qualifying row is enough; the remaining rows are not read.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Adds the Form H4 tab with one decimal box seeded from the report record and an
		/// explanatory label; PrepareControls calls it only when DetermineIfScheduleH4WillBeNeeded
		/// is true.
		/// </summary>
		public void CreatePage_FormH4()
		{
			string					strDescription;

			strDescription = "ONLY for PAC's with Shared Federal/Non-Federal expenditures.  The amount is from your LAST report. " +
									"It's the amount located in the box labeled \"Allocated Activity or event Year-To-Date\" on the last entry of the last page of Schedule H4.";

			// Assigning TabPageFormH4 here is what the null checks elsewhere use to learn the page
			// exists.
			TabPageFormH4 = TabControl.CreateTabPage("Form H4");
			ExtDesk_Layout 		layout = TabPageFormH4.OpenLayout();

			layout.OpenSection();
				layout.OpenColumn();
					layout.x = 10;
					layout.y = 10;

					layout.OpenGroup("Schedule H4");
						// The box is seeded from SqlDisc; OnCheckAmendment and
						// OnSelectedReportTypeChange later overwrite it from other reports.
						ctlScheduleH4AllocatedActivCycleToDateLastPer = layout.CreateDecimalBox("Schedule H4 Beg Bal", 140, 100, 2, true);
						ctlScheduleH4AllocatedActivCycleToDateLastPer.Data = SqlDisc.ScheduleH4AllocatedActivCycleToDateLastPer.Data;
						layout.CreateLabel(strDescription, 400, 60);
					layout.CloseGroup();

				layout.CloseColumn();
			layout.CloseSection();

			TabPageFormH4.CloseLayout();

			return;
		}
		/// <summary>
		/// Adds the Text Records tab holding a text record group built over the same FecData, so it
		/// shows the text records of the current report record.
		/// </summary>
		public void CreatePage_TextEntries()
		{
			TabPageText = TabControl.CreateTabPage("Text Records");

			ExtDesk_Layout		layout = TabPageText.OpenLayout();

			// Created with a null owner; PrepareControls builds its controls before the group is
			// placed in the layout.
			FecTextRecordGroup = new TrlDesk_Panel_FecTextRecordGroup(context, null, FecData);
			FecTextRecordGroup.PrepareControls();

			layout.PlaceControl(FecTextRecordGroup);

			TabPageText.CloseLayout();

			return;
		}

		/// <summary>
		/// Sums one invoice column over the rows matching a fixed filter and answers true only when
		/// the sum is above 1: a total of 0.50 gives false, 1.01 gives true.
		/// </summary>
		public bool DetermineIfScheduleH4WillBeNeeded()
		{
			ExtCore_SqlConn								sqlconn		= null;
			decimal										decValue;
			TrlCore_SqlTable_Invoice					sqlinvoice;

			sqlinvoice 				= new TrlCore_SqlTable_Invoice(context);
			// The filter and the summed column are raw column names passed through as they stand.
			sqlinvoice.strWhere = "(CL010990 = 9)";
			decValue = sqlinvoice.GetSumDecimal(sqlconn, "CL010980");
			// A sum of exactly 1 gives false.
			if (decValue > 1) return true;
			return false;
		}

		/// <summary>
		/// Finds a non-amended report with the selected report type and exactly the chosen start
		/// and end dates. Returns the table positioned on its first row, or null when there are
		/// none.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report FindExistingReport()
		{
			TrlCore_SqlTable_FEC_Disclosure_Report		sqlreportlocal;

			sqlreportlocal							= new TrlCore_SqlTable_FEC_Disclosure_Report(context, true);

			sqlreportlocal.AltWhere(sqlreportlocal.ReportTypeCode	, "="	, ctlReportType.GetCode());
			sqlreportlocal.AltWhereAnd(sqlreportlocal.PeriodStartDate	, "="	, ctlBeginPeriod.Value.Date);
			sqlreportlocal.AltWhereAnd(sqlreportlocal.PeriodEndDate	, "="	, ctlEndPeriod.Value.Date);
			// Amended reports are excluded, so only an original filing can match.
			sqlreportlocal.WhereAnd(sqlreportlocal.AmendedReport, "=", false);

			// The order uses the same flag as FindLastAmendment and OnClick_GetBeginningCash; the
			// first row after ordering is the one returned.
			sqlreportlocal.SetOrder(sqlreportlocal.DisclosureReportId, 48683);
			sqlreportlocal.SqlLoad(null);
			// The comparisons use the pickers' date parts, so the times of day on the controls
			// play no part.
			if( sqlreportlocal.dtable.Rows.Count == 0 )  return null;

			sqlreportlocal.GetData(0);

			return sqlreportlocal;
		}

		/// <summary>
		/// Sets dtPostStart and dtPostEnd around the selected election date: for an election on day
		/// D the window runs from D minus 19 to D plus 20, forty days counting both ends. The time
		/// of day is dropped first.
		/// </summary>
		public void FindPostStartDate()
		{
			DateTime					dtelection;

			// Reads the election date for the id currently selected in ctlElection.
			dtelection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, ctlElection.GetId());
			dtelection = ExtCore_Util.GetDateWithTimeZero(context, dtelection);

			dtPostStart = dtelection.AddDays(-19);
			dtPostEnd = dtelection.AddDays(20);

			// Capping keeps the later assignment to ctlEndPeriod within the picker's allowed
			// range.
			if (dtPostEnd > ctlEndPeriod.MaxDate) dtPostEnd = ctlEndPeriod.MaxDate;

			return;
		}

		/// <summary>
		/// Same search as FindExistingReport, but also requires a non-empty FEC report id and
		/// accepts only a single match; no match or several matches both give null.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report FindOriginalReport()
		{
			TrlCore_SqlTable_FEC_Disclosure_Report		sqlreportlocal;


	
			sqlreportlocal							= new TrlCore_SqlTable_FEC_Disclosure_Report(context, true);

			sqlreportlocal.AltWhere(sqlreportlocal.ReportTypeCode	, "="	, ctlReportType.GetCode());
			sqlreportlocal.AltWhereAnd(sqlreportlocal.PeriodStartDate	, "="	, ctlBeginPeriod.Value.Date);
			sqlreportlocal.AltWhereAnd(sqlreportlocal.PeriodEndDate	, "="	, ctlEndPeriod.Value.Date);
			sqlreportlocal.WhereAnd(sqlreportlocal.AmendedReport, "=", false);
			// Only reports that already carry an FEC report id can be amended.
			sqlreportlocal.WhereAnd(sqlreportlocal.FecReportId		, "<>"	, "");

			sqlreportlocal.SqlLoad(null);
			// With more than one candidate original, the caller gets null and does not copy
			// anything.
			if( sqlreportlocal.dtable.Rows.Count != 1 )  return null;

			sqlreportlocal.GetData(0);

			return sqlreportlocal;
		}

		/// <summary>
		/// Finds amendments whose AmendmentID equals the given original FEC report id and returns
		/// the table positioned on the first row under the AmendmentNumber order, or null when none
		/// exist.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report FindLastAmendment(string strOriginalFecReportId)
		{
			TrlCore_SqlTable_FEC_Disclosure_Report		sqlreportlocal;

			sqlreportlocal							= new TrlCore_SqlTable_FEC_Disclosure_Report(context, true);

			sqlreportlocal.AltWhere(sqlreportlocal.AmendmentID		, "="	, strOriginalFecReportId);
			// The second argument is the same order flag used in FindExistingReport.
			sqlreportlocal.SetOrder(sqlreportlocal.AmendmentNumber, 48683);
			sqlreportlocal.SqlLoad(null);
			if( sqlreportlocal.dtable.Rows.Count == 0 )  return null;

			sqlreportlocal.GetData(0);

			return sqlreportlocal;
		}

		/// <summary>
		/// On checking, fills the amendment fields and copies values from the original report or
		/// its latest amendment; on unchecking, clears only the ID and number. The enable states
		/// are refreshed in both cases.
		/// </summary>
		public void OnCheckAmendment(object sender, EventArgs evArgs)
		{
			TrlCore_SqlTable_FEC_Disclosure_Report 	sqlreportorig;
			TrlCore_SqlTable_FEC_Disclosure_Report 	sqlreportlocal;

			if( ctlAmendment.Checked )
			{
				// When no single original exists, the checkbox stays checked and no field is
				// changed except through the enable refresh.
				sqlreportorig = FindOriginalReport();
				if( sqlreportorig != null )
				{
					ctlAmendmentID.Text = sqlreportorig.FecReportId.Text;
					sqlreportlocal = FindLastAmendment(sqlreportorig.FecReportId.Text);
					// No amendments yet: this becomes amendment 1 and the original report supplies
					// the values.
					if( sqlreportlocal == null ) 
					{
						// Amendment numbering starts at 1 and continues from the last stored
						// amendment number.
						ctlAmendmentNum.Text = "1";
						
						ctlBeginningCash.Data = sqlreportorig.BeginReportCash.Data;
						if (ctlCycleStartBalance != null) ctlCycleStartBalance.Data = sqlreportorig.CycleStartBalance.Data;
						ctlElection.SetIndex_Id(sqlreportorig.ElectionId.Data);
						// Assigned without firing events, so the out-of-state field enablement is
						// left to SetControlsEnableState at the end.
						ctlOutOfStateCheckbox.AssignWithoutFiringEvents(sqlreportorig.OutOfState.Data);
						ctlOutofStateText.Text = sqlreportorig.OutOfStateText.Text;
						ctlOutofStateElectionDate.Value = sqlreportorig.OutOfStateElectionDate.Data;
						ctlPrimary.Checked = sqlreportorig.PrimaryElection.Data;
						ctlGeneral.Checked = sqlreportorig.GeneralElection.Data;
						ctlSpecial.Checked = sqlreportorig.SpecialElection.Data;
						ctlRunoff.Checked = sqlreportorig.RunoffElection.Data;

						if (TabPageFormH4 != null) ctlScheduleH4AllocatedActivCycleToDateLastPer.Data = sqlreportorig.ScheduleH4AllocatedActivCycleToDateLastPer.Data;

						// The XML is written into SqlDisc first, because PrepareControls builds
						// the group from the shared report data.
						SqlDisc.TextRecordSet.Text = sqlreportorig.TextRecordSet.Text;
						FecTextRecordGroup.Controls.Clear();
						FecTextRecordGroup.PrepareControls();
					}
					else
					{
						// Continues from the last stored number: a last amendment numbered 2
						// yields 3.
						ctlAmendmentNum.Text = (sqlreportlocal.AmendmentNumber.Data + 1).ToString();
						ctlBeginningCash.Data = sqlreportlocal.BeginReportCash.Data;
						if (ctlCycleStartBalance != null) ctlCycleStartBalance.Data = sqlreportlocal.CycleStartBalance.Data;

						ctlElection.SetIndex_Id(sqlreportlocal.ElectionId.Data);
						ctlOutOfStateCheckbox.AssignWithoutFiringEvents(sqlreportlocal.OutOfState.Data);
						ctlOutofStateText.Text = sqlreportlocal.OutOfStateText.Text;
						ctlOutofStateElectionDate.Value = sqlreportlocal.OutOfStateElectionDate.Data;
						ctlPrimary.Checked = sqlreportlocal.PrimaryElection.Data;
						ctlGeneral.Checked = sqlreportlocal.GeneralElection.Data;
						ctlSpecial.Checked = sqlreportlocal.SpecialElection.Data;
						ctlRunoff.Checked = sqlreportlocal.RunoffElection.Data;
						if (TabPageFormH4 != null) ctlScheduleH4AllocatedActivCycleToDateLastPer.Data = sqlreportlocal.ScheduleH4AllocatedActivCycleToDateLastPer.Data;

						SqlDisc.TextRecordSet.Text = sqlreportlocal.TextRecordSet.Text;
						FecTextRecordGroup.Controls.Clear();
						FecTextRecordGroup.PrepareControls();
					}
				}
			}
			else
			{
				// Only the amendment fields are cleared; cash, election and text values copied
				// earlier stay as they are.
				ctlAmendmentID.Text = "";
				ctlAmendmentNum.Text = "";
			}

			// Runs on every path so the ID, number and out-of-state controls follow the checkbox
			// states.
			SetControlsEnableState();

			return;
		}

		/// <summary>
		/// Fills ctlBeginningCash from the closing cash of a prior report whose period ends the day
		/// before the chosen begin date, or warns when there is none: a period beginning on day D
		/// looks for a report ending on day D minus 1.
		/// </summary>
		public void OnClick_GetBeginningCash(object sender, EventArgs evArgs)
		{
			TrlCore_SqlTable_FEC_Disclosure_Report		sqlreport;


			sqlreport				= new TrlCore_SqlTable_FEC_Disclosure_Report(context);

			sqlreport.SelectColumn(sqlreport.CloseReportCash);
			// Only the closing cash column is selected, since that is all this handler reads.
			sqlreport.AltWhere(sqlreport.PeriodEndDate		, "="	, ctlBeginPeriod.Value.Date.AddDays(-1));

			// The status id is a fixed value passed through as it stands.
			sqlreport.AltWhereAnd(sqlreport.ReportStatusId	, "="	, 57773);

			// Reports with a zero closing balance are excluded, so they are never chosen as the
			// source.
			sqlreport.AltWhereAnd(sqlreport.CloseReportCash	, "<>"	, 0m);

			sqlreport.SetOrder(sqlreport.DisclosureReportId, 48683);
			// At most one row is loaded, the first under the order set above.
			sqlreport.strTop = "1";
			sqlreport.SqlLoad(null);
			if( sqlreport.dtable.Rows.Count == 0 ) 
			{
				ExtDesk_MessageBox.DisplayWarning(this, "Unable to find a filed prior report with period ending on " + ctlBeginPeriod.Value.AddDays(-1).ToString("MM/dd/yyyy"));
			}
			else
			{
				sqlreport.GetData(0);
				ctlBeginningCash.Data = sqlreport.CloseReportCash.Data;
			}

			return;
		}
		/// <summary>
		/// Puts the committee's FEC number on the clipboard, tells the user to paste it, then opens
		/// the FEC web page in the default handler.
		/// </summary>
		private void OnClick_OpenFECReporting(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			string				strFECCommitteeId;
			string				strURL;


			strFECCommitteeId = context.global.sqlcommitteeMaster.FECNumber.Text;

			// The clipboard is set before the message, so the number is ready to paste when the
			// page opens.
			Clipboard.SetText(strFECCommitteeId);

			strURL = @"http://www.fec.gov/finance/disclosure/candcmte_info.shtml";

			ExtCore_Util.DisplayInformation(context, "On the FEC site, PASTE your clipboard contents (committee ID) into the FEC's search field.");

			// Process.Start with a URL relies on the shell to pick the browser.
			Process.Start(strURL);
		}

		/// <summary>
		/// Copies the committee's FEC number to the clipboard and opens a web page with that number
		/// appended as a query string.
		/// </summary>
		private void OnClick_OpenFECReporting_Legacy(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
		{
			string				strFECCommitteeId;
			string				strURL;


			strFECCommitteeId = context.global.sqlcommitteeMaster.FECNumber.Text;

			Clipboard.SetText(strFECCommitteeId);

			// The id is escaped so spaces or symbols cannot break the query string; a null number
			// becomes an empty query.
			strURL = "http://query.nictusa.com/cgi-bin/fecimg/?" + Uri.EscapeDataString(strFECCommitteeId ?? "");

			Process.Start(strURL);

		}

		/// <summary>
		/// Opens the disclosure page of the application's compiled help file with the system HTML
		/// Help viewer.
		/// </summary>
		public void OnClickHelp(object sender, EventArgs evArgs)
		{
			string					strCommand;
			Process					process;

			process = new Process();
			process.EnableRaisingEvents = false;

			// Starts from the system folder path and strips its trailing folder name to reach the
			// viewer in the parent folder.
			strCommand = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\hh.exe";
			
			// Both spellings of the folder name are removed because the case of the returned path
			// can vary.
			strCommand = strCommand.Replace("\\system", "");
			strCommand = strCommand.Replace("\\System", "");
			strCommand = strCommand.Replace("32", "");
			process.StartInfo.FileName = strCommand;

			// The text after "::" names the page inside the help file, with the space in its
			// folder name already escaped.
			process.StartInfo.Arguments = context.global.Application.StartupPath + "\\alrolor.chm" + @"::/My%20Webs/disclosure.card.htm";
			process.StartInfo.CreateNoWindow = true;

			process.Start();
		}


		/// <summary>
		/// Shared by both period pickers' text-changed events; it just recomputes the derived
		/// dates.
		/// </summary>
		public void OnDateChanged(object sender, EventArgs evArgs)
		{
			OnSelectedDateChanged();
			return;
		}

		/// <summary>
		/// Recomputes only dtcyclestart when the election changes, with the same rule
		/// OnSelectedDateChanged uses; the period bounds are left alone.
		/// </summary>
		public void OnElectionChanged(object sender, EventArgs evArgs)
		{
			// The committee code "1" selects the election's own cycle start date; any other code
			// uses January 1st of the period end year.
			if (ctlCommittee.GetCode() == "1")
			{
				context.global.sqlelection.GetCycleStartDate_ListLoaded(ctlElection.GetId());
				dtcyclestart = context.global.sqlelection.CycleStartDate.Data;
				dtcyclestart = ExtCore_Util.GetDateWithTimeZero(context, dtcyclestart);
			}
			else dtcyclestart = DateTime.Parse("01/01/" + dtendvalue.ToString("yyyy") + " 00:00:00");
			return;
		}


		/// <summary>
		/// Derives dtbeginning and dtendvalue from the pickers and then the cycle start date;
		/// SetPeriodDates and CreatePage_General call it after moving the pickers, so TotalUpCash
		/// sees current bounds.
		/// </summary>
		public void OnSelectedDateChanged()
		{
			// The begin and end values are normalised through ExtCore_Util so the later
			// comparisons do not depend on the pickers' time of day.
			dtbeginning							=	ExtCore_Util.GetDateAtStart(context, ctlBeginPeriod.Value);
			dtendvalue							=	ExtCore_Util.GetDateAtEnd(context, ctlEndPeriod.Value);
			ExtCore_Console.WriteLine(context, "dtbeginning=" + dtbeginning.ToString() + " dtendvalue=" + dtendvalue.ToString());

			// When the code is not "1", "01/01/" plus the year parses to January 1st whether the
			// culture reads month or day first.
			if ( ctlCommittee.GetCode() == "1" ) 
			{
				context.global.sqlelection.GetCycleStartDate_ListLoaded(ctlElection.GetId());
				dtcyclestart = context.global.sqlelection.CycleStartDate.Data;
				dtcyclestart = ExtCore_Util.GetDateWithTimeZero(context, dtcyclestart);
			}
			else dtcyclestart = DateTime.Parse("01/01/" + dtendvalue.ToString("yyyy") + " 00:00:00");

			return;
		}

		/// <summary>
		/// Shows or hides the out-of-state fields, election flags, their labels and the period
		/// pickers together; TurnOnOffBasedOnReportType decides the value.
		/// </summary>
		public void TurnControlsOnOff(bool onoff)
		{
			ctlOutOfStateCheckbox.Show(onoff);
			ctlOutofStateElectionDate.Show(onoff);
			ctlOutofStateText.Show(onoff);

			ctlPrimary.Show(onoff);
			ctlSpecial.Show(onoff);
			ctlGeneral.Show(onoff);
			ctlRunoff.Show(onoff);

			ctlPrimaryElectionLabel.Show(onoff);
			ctlGeneralElectionLabel.Show(onoff);
			ctlSpecialElectionLabel.Show(onoff);
			ctlRunoffElectionLabel.Show(onoff);

			ctlBeginPeriod.Show(onoff);
			ctlCoveringPeriodThrough.Show(onoff);
			ctlEndPeriod.Show(onoff);
		}

		/// <summary>
		/// Runs in a fixed order: visibility, default period dates, original report lookup, then
		/// existing report lookup. The lookups use the dates SetPeriodDates just set, so that order
		/// must be kept.
		/// </summary>
		public void OnSelectedReportTypeChange(object sender, EventArgs evArgs)
		{
			TrlCore_SqlTable_FEC_Disclosure_Report				sqlreportFEC;

			// Visibility is set first so hidden controls are already hidden when values are
			// loaded.
			TurnOnOffBasedOnReportType();


			// Replaces the picker dates with the defaults for the new type before any report
			// search.
			SetPeriodDates();

			// An original report for this type and period turns this into an amendment, and the
			// method stops without loading an existing report.
			sqlreportFEC = FindOriginalReport();
			if( sqlreportFEC != null )
			{
				ctlAmendment.Checked = true;
				SetControlsEnableState();
				return;
			}

			// Without an original, a matching non-amended report without an FEC id can still be
			// found and its values loaded into the controls.
			SqlDiscExisting	= FindExistingReport();
			if( SqlDiscExisting != null)
			{
				ctlBeginningCash.Data = SqlDiscExisting.BeginReportCash.Data;
				if (ctlCycleStartBalance != null) ctlCycleStartBalance.Data = SqlDiscExisting.CycleStartBalance.Data;

				ctlElection.SetIndex_Id(SqlDiscExisting.ElectionId.Data);
				ctlOutOfStateCheckbox.AssignWithoutFiringEvents(SqlDiscExisting.OutOfState.Data);
				ctlOutofStateText.Text = SqlDiscExisting.OutOfStateText.Text;
				ctlOutofStateElectionDate.Value = SqlDiscExisting.OutOfStateElectionDate.Data;

				ctlPrimary.Checked = SqlDiscExisting.PrimaryElection.Data;
				ctlGeneral.Checked = SqlDiscExisting.GeneralElection.Data;
				ctlSpecial.Checked = SqlDiscExisting.SpecialElection.Data;
				ctlRunoff.Checked = SqlDiscExisting.RunoffElection.Data;

				if ( TabPageFormH4 != null ) ctlScheduleH4AllocatedActivCycleToDateLastPer.Data = SqlDiscExisting.ScheduleH4AllocatedActivCycleToDateLastPer.Data;

				FecTextRecordGroup.Controls.Clear();
				FecTextRecordGroup.PrepareControls_LoadXml(SqlDiscExisting.TextRecordSet.Text);
				SetControlsEnableState();
			}
			else
			{
				// With no matching report, ending cash is cleared and its enable state reset for
				// the new type.
				ctlEndingCash.Data = 0; SetEnableState_EndingCashBalance();
				SetControlsEnableState();
			}
		}

		/// <summary>
		/// F1, F2 and F99 hide the election and period controls; no selection or any other code
		/// shows them.
		/// </summary>
		void TurnOnOffBasedOnReportType()
		{
			string				code;

			// With no type selected, the controls are shown.
			if( ctlReportType.SelectedIndex == -1 ) 
			{
				TurnControlsOnOff(true);
				return;
			}

			code = ctlReportType.GetCode();

			// F1, F2 and F99 share one branch and return early.
			switch( code )
			{
			case "F1":
			case "F2":
			case "F99":
				TurnControlsOnOff(false);
				return;
			}

			TurnControlsOnOff(true);

		}

		/// <summary>
		/// Registered on the committee combo but does nothing.
		/// </summary>
		public void OnSwitchCommittee(object sender, EventArgs evArgs)
			{
			return;
		}

		/// <summary>
		/// Builds the tabs in order: General, then Form H4 only when needed, then Text Records;
		/// SetControlsEnableState runs last because it touches TabPageText, which exists only after
		/// CreatePage_TextEntries.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Fixed panel size with the tab control docked to fill it.
			Size = new Size(520, 570);
			TabControl = layout.CreateTabControl(500, 550);
			TabControl.Dock = DockStyle.Fill;

			CreatePage_General();

			// Decided once, here; if the page is not created, TabPageFormH4 stays null for the
			// panel's life.
			if (DetermineIfScheduleH4WillBeNeeded()) CreatePage_FormH4();

			CreatePage_TextEntries();

			SetControlsEnableState();
			return;
		}

		/// <summary>
		/// Builds the General tab's three groups under a modeless progress dialog, loading each
		/// control from SqlDisc. Handlers for the report type and election are registered after the
		/// initial values are set.
		/// </summary>
		protected void CreatePage_General()
		{
			string					strElectionFECCode;
			

			TabPageGeneral = TabControl.CreateTabPage("General");

			ExtDesk_Compact_Progress				compactprogress;

			// The progress dialog is closed in the finally, so it goes away even if building a
			// control throws.
			compactprogress = new ExtDesk_Compact_Progress(context, null, 0);
			compactprogress.StartPosition = FormStartPosition.CenterScreen;
			compactprogress.LaunchAsModelessDialog();

			try
			{
				// The overall count is 20; the Step calls below advance it one at a time.
				compactprogress.ResetOverall(20);
				compactprogress.SetText("Preparing Disclosure Report Specification Form...");
				compactprogress.Step(1);

				Text = "Disclosure Report";
				TrlCore_SqlTable_Committee		sqlcommittee;

				sqlcommittee = context.global.sqlcommitteeMaster;

				string			strFECCommitteeId;
				strFECCommitteeId = context.global.sqlcommitteeMaster.FECNumber.Text;
				int				intXoffset;
				int				intYOffsetBeforeBeginningCashLabel;
				
				ExtDesk_GroupBox group1;
				ExtDesk_GroupBox group2;
				ExtDesk_GroupBox group3;

				ExtDesk_Layout layout = TabPageGeneral.OpenLayout();
					layout.OpenSection();
					layout.OpenColumn();
					layout.x = 10;
					layout.y += 2;
						compactprogress.Step(1);
						compactprogress.Step(1);

					layout.NewLine();
					layout.x = 10;
					layout.y += 2;
					group1 = layout.OpenGroup("Report Type");
						// Committee list and selection come first, since the cycle-start box
						// further down depends on the selected committee's code.
						ctlCommittee = layout.CreateComboBox("Committee", 275);
						PrepareControls_Committee();
						// With a single committee it is selected; the stored registry text either
						// matches it and the combo is checkpointed, or becomes the checkpoint text
						// so the mismatch is visible.
						if( ctlCommittee.Items.Count == 1 ) 
						{
							ctlCommittee.SelectedIndex = 0;

							// Registry key read with an empty string as the default.
							strElectionFECCode = ExtCore_User.GetRegistry(context, 47809, "");
							if( strElectionFECCode == ctlCommittee.Text ) ctlCommittee.Checkpoint();
							else ctlCommittee.Checkpoint_Text = strElectionFECCode;
						}
						else
						{
							// With several committees the stored name is selected when present,
							// falling back to the first entry when it is not found.
							strElectionFECCode = ExtCore_User.GetRegistry(context, 47809, "");
							if( strElectionFECCode != "" )
							{
								ctlCommittee.SetIndex_Text(strElectionFECCode);
								if( ctlCommittee.SelectedIndex < 0 ) ctlCommittee.SelectedIndex = 0;
								ctlCommittee.Checkpoint();
							}
							else
							{
								ctlCommittee.Checkpoint();
								ctlCommittee.SelectedIndex = 0;
							}
						}
						bool addrchng = true;
						// Whatever the branches above chose, the selection is then set to
						// committee id 1 and the combo is made read-only.
						ctlCommittee.SetIndex_Id(1);
						ctlCommittee.ReadOnly = true;

						// The handler registered here is OnSwitchCommittee, which does nothing.
						ctlCommittee.RegisterSelectedIndexChanged(OnSwitchCommittee);
						compactprogress.Step(1);

						layout.x = 10;
						ctlReportType						= layout.CreateComboBox("FEC Report Type ", 275);
						PrepareControls_ReportTypesFEC();
						compactprogress.Step(1);
						// Only a stored report type code selects an entry, so a new report starts
						// with no type selected.
						if( SqlDisc.ReportTypeCode.Text != "" ) ctlReportType.SetIndex_Code(SqlDisc.ReportTypeCode.Text, false);
						compactprogress.Step(1);
					layout.x = 10;

// Widens the drop-down list to fit the report type names.
ctlReportType.AutoSizeDropDownWidth();

						ctlBeginPeriod = layout.CreateDateTimePicker("Covering Period", 100, false);
						ctlBeginPeriod.ShowCheckBox = false;
						ctlBeginPeriod.RegisterTextChanged(OnDateChanged);
						// A null stored start date leaves the picker at its default value.
						if( !SqlDisc.PeriodStartDate.NullValue ) ctlBeginPeriod.Value = SqlDisc.PeriodStartDate.Data;
						compactprogress.Step(1);

						ctlCoveringPeriodThrough = layout.CreateLabel(" through ", 50);

						ctlEndPeriod = layout.CreateDateTimePicker(null, 100, true);
						ctlEndPeriod.ShowCheckBox = false;
						// The end date is loaded before its change handler is registered, whereas
						// the begin picker registers first.
						if( !SqlDisc.PeriodEndDate.NullValue ) ctlEndPeriod.Value = SqlDisc.PeriodEndDate.Data;
						ctlEndPeriod.RegisterTextChanged(OnDateChanged);
						compactprogress.Step(1);

					layout.x = 10;
						ctlAmendment = layout.CreateCheckBox(null, 15);
						// Loaded before OnCheckAmendment is registered, so the stored state does
						// not trigger a lookup of the original report.
						ctlAmendment.Checked = SqlDisc.AmendedReport.Data;
						ctlAmendment.RegisterCheckedChanged(OnCheckAmendment);
						layout.CreateLabel("Is this an amendment?", 130);
						layout.NewLine();
						compactprogress.Step(1);

						layout.x = 30;
						ctlAmendmentID = layout.CreateTextBox("Amends FEC Report", 120, 100, 100, false);
						ctlAmendmentID.Text = SqlDisc.AmendmentID.Text;
						// The amendment ID box is editable only for amendments.
						if(ctlAmendment.Checked) ctlAmendmentID.Enabled = true; else ctlAmendmentID.Enabled = false;
						compactprogress.Step(1);

						layout.x += 5;
						ctlAmendmentNum = layout.CreateTextBox("Amendment Number", 115, 35, 35, false);
						ctlAmendmentNum.Text = SqlDisc.AmendmentNumber_Text.Text;
						// The number box is enabled when a stored number exists, independent of
						// the checkbox.
						if (ctlAmendmentNum.Text == "") ctlAmendmentNum.Enabled = false;
						else ctlAmendmentNum.Enabled = true;
					layout.NewLine();
					layout.x = 10;
						ctlBeginningCash = layout.CreateDecimalBox("Beginning Cash on Hand", 140, 100, 2, false);
						// Starts from the stored beginning cash; the button next to it can replace
						// it from a prior report.
						ctlBeginningCash.Data = SqlDisc.BeginReportCash.Data;
						compactprogress.Step(1);
						ctlBeginningCash.SetToolTip("This is the money available to the committee\nat the beginning of the first day of the reporting\nperiod.");

						layout.x += 5;
						// Wires OnClick_GetBeginningCash to the button.
						ctlGetBeginningCash = layout.CreateButton("Get Cash Amount", 120, OnClick_GetBeginningCash);
						layout.NewLine();
						ctlGetBeginningCash.SetToolTip("Retrieve the closing cash balance from the prior period report.");

						// The box is created only for committee codes other than "1", which is why
						// ctlCycleStartBalance may be null everywhere else.
						if( ctlCommittee.GetCode() != "1" )
						{
							layout.x = 10;
							layout.y += 5;
							ctlCycleStartBalance = layout.CreateDecimalBox("January 1st Cash Bal.", 140, 100, 2, true);
							// Loaded from the same registry key ActionProcess writes, then
							// checkpointed so ActionProcess can tell whether it was edited.
							ctlCycleStartBalance.Data = ExtCore_User.GetRegistryDecimal(context, 47817, 0);
							ctlCycleStartBalance.Checkpoint();
						}

					layout.CloseGroup();
					layout.NewLine();
					layout.x = 10;
					layout.y += 2;
						group2 = layout.OpenGroup("Election");
						
						// PrepareControls_Election fills the combo from the election list the
						// constructor loaded.
						ctlElection = layout.CreateComboBox("Current Election", 275, 100);
						PrepareControls_Election();

						ctlOutOfStateCheckbox = layout.CreateCheckBox("Out of state report", 150);
						// outofstate keeps the state text and election date enabled only while
						// this box is checked.
						ctlOutOfStateCheckbox.RegisterCheckedChanged(outofstate);

						layout.x += 20;
						ctlOutofStateText = layout.CreateTextBox("State abbrev", 35, 2, false);
						ctlOutofStateText.Enabled = false;
						// SetOutofStateToUpper forces the two-letter state text to upper case as
						// it is typed.
						ctlOutofStateText.RegisterTextChanged(SetOutofStateToUpper);

						layout.x += 25;
						ctlOutofStateElectionDate = layout.CreateDateTimePicker("Election Date", 100, true);
						ctlOutofStateElectionDate.Enabled = false;

						{
							bool	boolOutOfState;
							string	stroutofStateText;
							DateTime outofStateDate;
							
							// Stored out-of-state values are applied only when the stored flag is
							// true; otherwise the controls keep their defaults.
							boolOutOfState = SqlDisc.OutOfState.Data;
							stroutofStateText = SqlDisc.OutOfStateText.Text;
							outofStateDate = SqlDisc.OutOfStateElectionDate.Data;

							if (boolOutOfState)
							{
								ctlOutOfStateCheckbox.Checked = true;
								ctlOutofStateText.Text = stroutofStateText;
								ctlOutofStateElectionDate.Value = outofStateDate;
							}

							// Checkpoints are taken after loading, so later edits can be compared
							// against the stored values.
							ctlOutOfStateCheckbox.Checkpoint();
							ctlOutofStateText.Checkpoint();
							ctlOutofStateElectionDate.Checkpoint();
						}

						// An election id of 0 on the report falls back to the committee master's
						// election.
						if (SqlDisc.ElectionId.Data != 0) ctlElection.SetIndex_Id(SqlDisc.ElectionId.Data);
						else ctlElection.SetIndex_Id(context.global.sqlcommitteeMaster.ElectionId.Data);

						// Registered after the initial selection, so loading does not call
						// OnElectionChanged.
						ctlElection.RegisterSelectedIndexChanged(OnElectionChanged);
					compactprogress.Step(1);
					layout.x = 10;
					ctlPrimaryElectionLabel = layout.CreateLabel("Primary Election", 100);
						ctlPrimary = layout.CreateCheckBox(null, 60);
						ctlPrimary.Checked = SqlDisc.PrimaryElection.Data;
					compactprogress.Step(1);
						ctlGeneralElectionLabel = layout.CreateLabel("General Election", 100);
						ctlGeneral = layout.CreateCheckBox(null, 60, true);
						ctlGeneral.Checked = SqlDisc.GeneralElection.Data;

					layout.x = 10;
						ctlSpecialElectionLabel = layout.CreateLabel("Special Election", 100);
						ctlSpecial = layout.CreateCheckBox(null, 60);
						ctlSpecial.Checked = SqlDisc.SpecialElection.Data;
					compactprogress.Step(1);
						ctlRunoffElectionLabel = layout.CreateLabel("Runoff Election", 100);
						ctlRunoff = layout.CreateCheckBox(null, 60, true);
						ctlRunoff.Checked = SqlDisc.RunoffElection.Data;
					compactprogress.Step(1);
					layout.x = 10;

					layout.CloseGroup();
				layout.x = 10;

					group3 = layout.OpenGroup("Other");
					layout.x = 10;
					ctlCmmtAddressChanged = layout.CreateCheckBox(null, 15);
					ctlCmmtAddressChanged.Checked = SqlDisc.AddressChanged.Data;
					layout.CreateLabel("Check if Committee's Address is different than previously reported.", 380);
					layout.NewLine();

					// The layout position is saved so the controls after the hidden ending cash
					// box can take its place.
					intXoffset															= layout.x;
					intYOffsetBeforeBeginningCashLabel						= layout.y;					
					// Created for every report type; its value is loaded only for F8.
					ctlEndingCash = layout.CreateDecimalBox("Ending Cash on Hand", 155, 100, 2, true);

					// GetCode is called only when an item is selected.
					if( ctlReportType.SelectedIndex != -1 && ctlReportType.GetCode() == "F8" )
					{
						ctlEndingCash.Data						= SqlDisc.CloseReportCash.Data;
					}

					SetEnableState_EndingCashBalance();

					compactprogress.Step(1);
					bool			boolSetBottomForClipBoard = true;

					// Hidden together with its label; its Data and Enabled state are still managed
					// elsewhere.
					ctlEndingCash.Visible = false;
					ctlEndingCash.ctlLabel.Visible = false;

					// Moving back to the saved position lets the next control occupy the hidden
					// box's spot.
					layout.x												= intXoffset;
					layout.y												= intYOffsetBeforeBeginningCashLabel;

					// The suppress-election box is created only with this committee option, so
					// ctlSuppressElection may be null.
					if( context.global.sqlcommitteeMaster.FecOption_SuppressElection.Data )
					{
						ctlSuppressElection = layout.CreateCheckBox("Suppress election fields on schedule B", 300);
						ctlSuppressElection.Checked = true;
					}

					layout.x = 10;
					// The signature picker is checkpointed before it is set to the current time
					// further down.
					ctlSignatureDate = layout.CreateDateTimePicker("Signature Date", 100, true);
					ctlSignatureDate.ShowCheckBox = false;
					ctlSignatureDate.Checkpoint();
						compactprogress.Step(1);


					layout.CloseGroup();
					layout.NewLine();

				layout.CloseColumn();
				layout.CloseSection();

				TabPageGeneral.CloseLayout();

					// Group widths are synchronised only after the layout is closed.
					layout.SyncWidths(group1, group2, group3);
					// Registered last so loading the stored report type above did not run
					// OnSelectedReportTypeChange.
					ctlReportType.RegisterSelectedIndexChanged(OnSelectedReportTypeChange);
					// The signature date always starts as the current date and time, not a stored
					// value.
					ctlSignatureDate.Value = DateTime.Now;
				compactprogress.Step(1);
				// Computes the derived period and cycle dates from the pickers as loaded.
				OnSelectedDateChanged();
				// Applies the visibility rule for the loaded report type.
				TurnOnOffBasedOnReportType();
			}
			finally
			{
				// Closes the progress dialog on every path out of the try block.
				compactprogress.ReturnToParentForm(DialogResult.OK);
			}

			return;
		}

		/// <summary>
		/// Replacing Text resets the caret, so it is moved back to the end to let typing continue.
		/// </summary>
		void SetOutofStateToUpper(object sender, EventArgs e)
		{
			ctlOutofStateText.Text = ctlOutofStateText.Text.ToUpper();
			ctlOutofStateText.SelectionStart = ctlOutofStateText.Text.Length;
		}

		/// <summary>
		/// Mirrors the checkbox onto the state text and election date enable flags.
		/// </summary>
		void outofstate(object sender, EventArgs e)
		{
			ctlOutofStateText.Enabled = ctlOutOfStateCheckbox.Checked;
			ctlOutofStateElectionDate.Enabled = ctlOutOfStateCheckbox.Checked;
		}


		/// <summary>
		/// Loads every committee, with the treasurer's name columns outer-joined, into
		/// sqlcommitteexxx and adds one combo item per row. The committee type id, as text, is
		/// passed as the item's third value.
		/// </summary>
		public void PrepareControls_Committee()
		{
			sqlcommitteexxx = new TrlCore_SqlTable_Committee(context, true);
			// An outer join keeps committees that have no treasurer.
			sqlcommitteexxx.JoinOuter_Treasurer();
			sqlcommitteexxx.SelectColumn(sqlcommitteexxx.sqlvoterTreasurer.FirstName);
			sqlcommitteexxx.SelectColumn(sqlcommitteexxx.sqlvoterTreasurer.LastName);
			sqlcommitteexxx.SelectColumn(sqlcommitteexxx.sqlvoterTreasurer.MiddleName);
			sqlcommitteexxx.SelectColumn(sqlcommitteexxx.sqlvoterTreasurer.Title);
			sqlcommitteexxx.SelectColumn(sqlcommitteexxx.sqlvoterTreasurer.Suffix);
			sqlcommitteexxx.SelectAll();

			// The sort is set after SqlClear, using a raw column name.
			sqlcommitteexxx.SqlClear();
			sqlcommitteexxx.strOrder = "CL010006";

			sqlcommitteexxx.SqlLoad(null);

			// BeginUpdate and EndUpdate bracket the adds, with EndUpdate in a finally so the combo
			// is always released.
			ctlCommittee.BeginUpdate();
			try
			{
				for (int indx = 0; indx < sqlcommitteexxx.dtable.Rows.Count; indx++ )
				{
					sqlcommitteexxx.GetData(indx);
					// Display text is the committee name, the id is the CommitteeId and the last
					// argument is the type id converted to text.
					ctlCommittee.Add(sqlcommitteexxx.CommitteeName.Text, sqlcommitteexxx.CommitteeId.Data, sqlcommitteexxx.CommitteeTypeId.Data.ToString());
				}
			
			}
			finally
			{
				ctlCommittee.EndUpdate();
			}
		}

		/// <summary>
		/// Adds one combo item per election row already loaded in the shared context, using its id
		/// and FEC code.
		/// </summary>
		public void PrepareControls_Election()
		{
			int										indx;
			string									name;

			for (indx						= 0; indx < context.global.sqlelection.dtable.Rows.Count; indx++ )
			{
				context.global.sqlelection.GetData(indx);

				// An election whose cycle start year is 2079 is listed with a missing-date note
				// after its name.
				if (context.global.sqlelection.CycleStartDate.Data.Year == 2079) name = context.global.sqlelection.ElectionName.Text + " [Missing Cycle Start Date]";
				else name = context.global.sqlelection.ElectionName.Text;

				// The FEC code of the election is passed as the item's third value.
				ctlElection.Add(name, context.global.sqlelection.ElectionId.Data, context.global.sqlelection.ElectionFECCode.Text);
			}

		}

		/// <summary>
		/// Loads the FEC report types ordered by id and adds each by name and code.
		/// </summary>
		public void PrepareControls_ReportTypesFEC()
		{
			int					indx;

			sqlreporttypeFEC.SetOrder(sqlreporttypeFEC.ReportTypeFECId);
			sqlreporttypeFEC.SqlLoad(null);

			for( indx = 0; indx < sqlreporttypeFEC.dtable.Rows.Count; indx++ )
			{
				sqlreporttypeFEC.GetData(indx);

				// Appends a note to the MYE name in the table's field before the item is added, so
				// only the displayed text changes; the code stays MYE.
				if (sqlreporttypeFEC.ReportTypeCode.Text == "MYE") sqlreporttypeFEC.ReportTypeFEC.Text += " {Used by F3X (PAC) & F3P (Presidential) monthly filers}";
				ctlReportType.Add(sqlreporttypeFEC.ReportTypeFEC.Text, sqlreporttypeFEC.ReportTypeCode.Text);
			}
			return;
		}
	
		/// <summary>
		/// Sets Enabled on every editable control. A new report, with DisclosureReportId 0, and no
		/// report type enables only the type and period pickers. Any other case enables everything,
		/// with the amendment and out-of-state sub-fields following their checkboxes.
		/// </summary>
		public void SetControlsEnableState()
		{
			// New
			if (SqlDisc.DisclosureReportId.Data == 0)
			{
				// No type selected yet: amendment, cash, election, signature, button and tab
				// editing are all turned off.
				if (ctlReportType.SelectedIndex == -1)
				{
					ctlReportType.Enabled = true;
					ctlBeginPeriod.Enabled = true;
					ctlEndPeriod.Enabled = true;

					ctlAmendment.Enabled = false;
					ctlAmendmentID.Enabled = false;
					ctlAmendmentNum.Enabled = false;

					ctlBeginningCash.Enabled = false;
					if (ctlCycleStartBalance != null) ctlCycleStartBalance.Enabled = false;

					ctlElection.Enabled = false;
					ctlOutOfStateCheckbox.Enabled = false;
					ctlOutofStateText.Enabled = false;
					ctlOutofStateElectionDate.Enabled = false;
					ctlPrimary.Enabled = false;
					ctlGeneral.Enabled = false;
					ctlSpecial.Enabled = false;
					ctlRunoff.Enabled = false;

					ctlCmmtAddressChanged.Enabled = false;

					ctlSignatureDate.Enabled = false;

					// Only allow a report type to be selected at this point
					if (TabPageFormH4 != null) TabPageFormH4.DisableEditOperations();
					TabPageText.DisableEditOperations();
					ctlGetBeginningCash.Enabled = false;
				}
				else
				{
					// Type selected on a new report: the same enabling as for a saved report.
					ctlReportType.Enabled = true;
					ctlBeginPeriod.Enabled = true;
					ctlEndPeriod.Enabled = true;

					ctlAmendment.Enabled = true;
					if (ctlAmendment.Checked)
					{
						ctlAmendmentID.Enabled = true;
						ctlAmendmentNum.Enabled = true;
					}
					else
					{
						ctlAmendmentID.Enabled = false;
						ctlAmendmentNum.Enabled = false;
					}

					ctlBeginningCash.Enabled = true;
					if (ctlCycleStartBalance != null) ctlCycleStartBalance.Enabled = true;

					ctlElection.Enabled = true;
					ctlOutOfStateCheckbox.Enabled = true;
					if (ctlOutOfStateCheckbox.Checked)
					{
						ctlOutofStateText.Enabled = true;
						ctlOutofStateElectionDate.Enabled = true;
					}
					else
					{
						ctlOutofStateText.Enabled = false;
						ctlOutofStateElectionDate.Enabled = false;
					}
					ctlPrimary.Enabled = true;
					ctlGeneral.Enabled = true;
					ctlSpecial.Enabled = true;
					ctlRunoff.Enabled = true;

					ctlCmmtAddressChanged.Enabled = true;

					ctlSignatureDate.Enabled = true;

					// Set Enabled Controls
					if (TabPageFormH4 != null)	TabPageFormH4.EnableEditOperations();
					TabPageText.EnableEditOperations();
					ctlGetBeginningCash.Enabled = true;
				}
			}
			else
			{
				// A saved report keeps every control enabled whatever the type selection.
				ctlReportType.Enabled = true;
				ctlBeginPeriod.Enabled = true;
				ctlEndPeriod.Enabled = true;

				ctlAmendment.Enabled = true;
				if (ctlAmendment.Checked)
				{
					ctlAmendmentID.Enabled = true;
					ctlAmendmentNum.Enabled = true;
				}
				else
				{
					ctlAmendmentID.Enabled = false;
					ctlAmendmentNum.Enabled = false;
				}

				ctlBeginningCash.Enabled = true;
				if (ctlCycleStartBalance != null) ctlCycleStartBalance.Enabled = true;

				ctlElection.Enabled = true;
				ctlOutOfStateCheckbox.Enabled = true;
				if (ctlOutOfStateCheckbox.Checked)
				{
					ctlOutofStateText.Enabled = true;
					ctlOutofStateElectionDate.Enabled = true;
				}
				else
				{
					ctlOutofStateText.Enabled = false;
					ctlOutofStateElectionDate.Enabled = false;
				}
				ctlPrimary.Enabled = true;
				ctlGeneral.Enabled = true;
				ctlSpecial.Enabled = true;
				ctlRunoff.Enabled = true;

				ctlCmmtAddressChanged.Enabled = true;

				ctlSignatureDate.Enabled = true;

				// Set Enabled Controls
				if (TabPageFormH4 != null) TabPageFormH4.EnableEditOperations();
				TabPageText.EnableEditOperations();
				ctlGetBeginningCash.Enabled = true;
			}

			return;
		}

		/// <summary>
		/// Ending cash is editable only for report type F8; with no selection it stays disabled.
		/// </summary>
		public void SetEnableState_EndingCashBalance()
		{
			ctlEndingCash.Enabled = false;

			// The early return keeps GetCode from being called when nothing is selected.
			if( ctlReportType.SelectedIndex == -1 ) return;
			if( ctlReportType.GetCode() == "F8" ) ctlEndingCash.Enabled = true;

			return;
		}

		/// <summary>
		/// Resets both pickers to today, then sets the default period for the selected report type
		/// and recomputes the derived dates. Codes not handled below keep today for both ends.
		/// </summary>
		public void SetPeriodDates()
		{
			string					strCode;
			DateTime				date;
			DateTime				dtlast;
			string					strYear;
			string					strYearLess1;

			// The current year drives the monthly and quarterly periods; the year before drives
			// the year-end ones.
			date = DateTime.Now;

			dtlast = date;
			dtlast = dtlast.AddYears(-1);

			strYearLess1 = dtlast.Year.ToString();
			strYear	= date.Year.ToString();

			// Both pickers are reset first so a code with no rule does not keep the previous
			// type's dates.
			ctlBeginPeriod.Value = DateTime.Now;
			ctlEndPeriod.Value = DateTime.Now;

			strCode = ctlReportType.GetCode();
			switch( strCode )
			{
				case "12C":
					break;

				case "12G":
					break;

				case "12P":
					break;

				case "12R":
					break;

				case "12S":
					break;

				// 30G uses the window around the selected election from FindPostStartDate.
				case "30G":
					FindPostStartDate();
					ctlBeginPeriod.Value = dtPostStart;
					ctlEndPeriod.Value = dtPostEnd;
					break;

				case "30R":
					break;

				case "30S":
					break;

				case "60D":
					break;

				// Each monthly code Mn covers the whole month before n in the current year: M2 is
				// January and M12 is November.
				case "M2":
					ctlBeginPeriod.Value = DateTime.Parse("1/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("1/31/" + strYear);
					break;

				case "M3":
					ctlBeginPeriod.Value = DateTime.Parse("2/1/" + strYear);
					// February ends on the 29th when the current year is divisible by 4, otherwise
					// on the 28th.
					if (date.Year % 4 == 0) ctlEndPeriod.Value = DateTime.Parse("2/29/" + strYear);
					else ctlEndPeriod.Value = DateTime.Parse("2/28/" + strYear);
					break;

				case "M4":
					ctlBeginPeriod.Value = DateTime.Parse("3/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("3/31/" + strYear);
					break;

				case "M5":
					ctlBeginPeriod.Value = DateTime.Parse("4/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("4/30/" + strYear);
					break;

				case "M6":
					ctlBeginPeriod.Value = DateTime.Parse("5/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("5/31/" + strYear);
					break;

				case "M7":
					ctlBeginPeriod.Value = DateTime.Parse("6/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("6/30/" + strYear);
					break;

				case "M8":
					ctlBeginPeriod.Value = DateTime.Parse("7/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("7/31/" + strYear);
					break;

				case "M9":
					ctlBeginPeriod.Value = DateTime.Parse("8/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("8/31/" + strYear);
					break;

				case "M10":
					ctlBeginPeriod.Value = DateTime.Parse("9/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("9/30/" + strYear);
					break;

				case "M11":
					ctlBeginPeriod.Value = DateTime.Parse("10/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("10/31/" + strYear);
					break;

				case "M12":
					ctlBeginPeriod.Value = DateTime.Parse("11/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("11/30/" + strYear);
					break;

				// MY covers the first half of the current year.
				case "MY":
					ctlBeginPeriod.Value = DateTime.Parse("1/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("6/30/" + strYear);
					break;

				case "Q1":
					ctlBeginPeriod.Value = DateTime.Parse("1/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("3/31/" + strYear);
					break;

				// These five codes share the first-half-of-year period.
				case "Q2S" :
				case "QSA" :
				case "QMS" :
				case "M7S" :
				case "MSA" :
					ctlBeginPeriod.Value = DateTime.Parse("1/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("6/30/" + strYear);
					break;
				case "Q2":
					ctlBeginPeriod.Value = DateTime.Parse("4/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("6/30/" + strYear);
					break;
					
				case "Q3":
					ctlBeginPeriod.Value = DateTime.Parse("7/1/" + strYear);
					ctlEndPeriod.Value = DateTime.Parse("9/30/" + strYear);
					break;

				// These four codes cover the second half of the previous year.
				case "QYE" :
				case "QYS" :
				case "MYS" :
				case "MSY" :
					ctlBeginPeriod.Value = DateTime.Parse("7/1/" + strYearLess1);
					ctlEndPeriod.Value = DateTime.Parse("12/31/" + strYearLess1);
					break;
				// YE covers the last quarter of the previous year.
				case "YE":
					ctlBeginPeriod.Value = DateTime.Parse("10/1/" + strYearLess1);
					ctlEndPeriod.Value = DateTime.Parse("12/31/" + strYearLess1);
					break;

				case "TER":
					break;
					
				case "24":
					break;

				// 48 moves only the begin date back one day; the end date stays today.
				case "48":
					ctlBeginPeriod.Value = date.AddDays(-1);
					break;

				// F8 sets only the end date to now; the begin date was already set to now above.
				case "F8":

					ctlEndPeriod.Value = DateTime.Now;
					break;
			}

			// Runs after the pickers move, so dtbeginning, dtendvalue and dtcyclestart match the
			// new dates.
			OnSelectedDateChanged();

			return;
		}


		/// <summary>
		/// Adds one amount to the balance totals using its date, its deposit date and the period
		/// bounds from OnSelectedDateChanged. An undeposited amount, or one deposited after
		/// dtendvalue, counts toward the end balance and, if dated before dtbeginning, toward the
		/// begin balance. For example 100 dated before the period and deposited inside it adds 100
		/// to BeginBalance only.
		/// </summary>
		public void TotalUpCash(DateTime dtDate, DateTime dtDepositDate, decimal decAmountxx, bool Deposited)
		{
			// The cycle-start total takes amounts dated before the cycle start, unless they were
			// deposited before it.
			if (dtDate < dtcyclestart)
			{
				if (!Deposited) BeginCycleBalance += decAmountxx;
				else
				{
					if (dtDepositDate > dtendvalue) { if (dtDate < dtcyclestart)		BeginCycleBalance += decAmountxx; }
					else if (dtDepositDate >= dtcyclestart) { if (dtDate < dtcyclestart) BeginCycleBalance += decAmountxx; }
				}
			}

			// Undeposited amounts always count toward the end balance.
			if(!Deposited)
			{
				EndBalance += decAmountxx;
				if (dtDate < dtbeginning) BeginBalance += decAmountxx;
			} 
			else
			{
				// A deposit after the period end counts as undeposited for this report.
				if (dtDepositDate>dtendvalue) 
				{
					EndBalance += decAmountxx;
					if (dtDate < dtbeginning) BeginBalance += decAmountxx;
				} 
				else if (dtDepositDate >= dtbeginning)
				{
					// Deposited inside the period: only an amount dated before the period adds,
					// and only to the begin balance. An amount deposited before dtbeginning adds
					// to neither.
					if (dtDate < dtbeginning)	BeginBalance += decAmountxx;
				}
			}
		}

		/// <summary>
		/// Does nothing; the checks for this panel are made in ActionProcess.
		/// </summary>
		public override void VerifyParameters()
		{
			return;
		}

	}
}
