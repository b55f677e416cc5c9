/*
 * Builds the tabs of a disclosure report card: a report details form bound to sqldisclosurereport,
 * and grids that list contributions, expenditure refunds and expenditures. The two group builders
 * each create a nested tab control and pass each child page to its own grid builder. Each grid
 * builder creates an ExtDesk_DataGridUnit, binds it to one of the card's SQL objects and defines
 * its columns in display order. The details form creates its controls first, then loads lookup
 * lists and defaults, and attaches change handlers last. Every builder is virtual, and two empty
 * hooks are left for state-specific additions.
 */
#region Using directives

using ExtCore;
using ExtDeskNet;
using TrlCore;
using System;
using System.Windows.Forms;

#endregion

namespace TrlDeskNet
{
	public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
	{
		/// <summary>
		/// Builds the contributions grid on the given page and keeps it in ctlContributions.
		/// Contributor names appear twice: once as link columns read through the joined sqlvoter
		/// record, and once as the row's own as-filed copies at width 1. The as-filed text
		/// therefore stays in the grid while taking almost no room. The spec flags read below
		/// decide, at the moment this runs, which optional columns the grid has.
		/// </summary>
		protected virtual void CreateTabPage_Contributions(ExtDesk_TabPage tabpage)
		{
			// The context is cast to ExtCore_Context because that is the type the grid constructor
			// takes.
			ctlContributions    = new ExtDesk_DataGridUnit((ExtCore_Context)context);

			tabpage.PlaceControl((Control)ctlContributions);
			#region extdatagrid_setup 

			// The Show flags are set before PrepareBase. All three grid builders here follow the
			// same sequence: flags, PrepareBase, SetDataSource, caption, include column, columns,
			// and PrepareSummaryGrid and PrepareHandlers last. New columns belong inside that
			// sequence.
			ctlContributions.ShowToolStrip                     = true;
			ctlContributions.ShowSummary                       = true;
			ctlContributions.ShowSummary_Total                 = true;
			ctlContributions.ShowIncludeColumn                 = true;
			ctlContributions.ShowSortFilterFormatButtons       = true;

			ctlContributions.PrepareBase();
			// Every column call below passes a field of this same object, so the grid is bound to
			// it before any column is defined.
			ctlContributions.SetDataSource(this.sqldisclosurecontributionxx);

			ctlContributions.SetCaptionText("Contributions");
			ctlContributions.CreateIncludeColumn();

			// A width of 1 keeps the internal disclosure ID in the grid but nearly collapsed; the
			// contribution ID beside it is shown at 40.
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.DisclosureContributionId         ,"Disc Contri- bution ID"                    ,1);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.ContributionId         ,"Contri- bution ID"                    ,40);
			ctlContributions.CreateTextBoxColumn_Date(sqldisclosurecontributionxx.ContributionDate         ,"Date"                      );
			// The header is built from context.global.VoterTitle, so it follows the configured
			// title; for example, a VoterTitle of "Donor" gives "Donor ID".
			ctlContributions.CreateLinkColumn(sqldisclosurecontributionxx.sqlvoter.ContactId,context.global.VoterTitle + " ID"   ,  5);
			ctlContributions.CreateLinkColumn(sqldisclosurecontributionxx.sqlvoter.LastName, "Last Name"   ,  80);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.LastName         ,"Last Name (as filed)"                    ,1);
			ctlContributions.CreateLinkColumn(sqldisclosurecontributionxx.sqlvoter.FirstName, "First Name"   ,  80);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.FirstName         ,"First Name (as filed)"                    ,1);
			ctlContributions.CreateLinkColumn(sqldisclosurecontributionxx.sqlvoter.MiddleName, "MI"   ,  19);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.MiddleName         ,"MI (as filed)"                    ,1);

			// Freeze splits the column list: the include, ID, date and name columns created above
			// come before it, and the rest come after. Moving a column across this call changes
			// which group it falls in.
			ctlContributions.Freeze();


			#region Continued Setup

			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EntityFilerId         ,"Entity Filer ID"                    ,80);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.Street         ,"Address"                    ,120);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.Street2         ,"Address Line 2"                    ,1);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.City         ,"City"                                ,80);
			// State and zip headers come from context.globalLabel rather than literals, so they
			// show the configured label text.
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.State         ,this.context.globalLabel.General_State.Label,35);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.ZipCode         ,this.context.globalLabel.General_Zip.Label ,70);
			ctlContributions.CreateCheckBoxColumn(sqldisclosurecontributionxx.IsOrganization         ,"Organ- ization"                       ,40);
			ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.Amount,"Amount"                                    ,75);
			// ActivateSummary_Total takes no column argument. Its place directly after the Amount
			// column is what ties it to Amount, so keep the two calls together.
			ctlContributions.ActivateSummary_Total();
			ctlContributions.CreateCheckBoxColumn(sqldisclosurecontributionxx.MonetaryContribution         ,"Mone- tary Contr"                       ,40);
			ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodAggregateRunning,"Period Running Aggregate Amount"                                    ,75);
			ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleAggregateRunning,"Cycle Running Aggregate Amount"                                    ,75);
			ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodAggregateFull,"Period Full Aggregate Amount"                                    ,75);
			ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleAggregateFull,"Cycle Full Aggregate Amount"                                    ,75);
			// When the spec asks for a breakout, eight more amount columns follow the four
			// combined aggregates: period and cycle, running and full, each for monetary and
			// non-monetary sums. With the flag off, the grid has only the four combined aggregate
			// columns.
			if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
			{
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodMonAggregateRunning,"Period Monetary Running Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleMonAggregateRunning,"Cycle Monetary Running Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodMonAggregateFull,"Period Monetary Full Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleMonAggregateFull,"Cycle Monetary Full Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodNonMonAggregateRunning,"Period Non- Monetary Running Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleNonMonAggregateRunning,"Cycle Non- Monetary Running Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.PeriodNonMonAggregateFull,"Period Non- Monetary Full Aggregate Amount"                                    ,75);
				ctlContributions.CreateTextBoxColumn_Format2(sqldisclosurecontributionxx.CycleNonMonAggregateFull,"Cycle Non- Monetary Full Aggregate Amount"                                    ,75);
			}
			ctlContributions.CreateCheckBoxColumn(sqldisclosurecontributionxx.Itemized         ,"Item- ized"                    ,40);
			ctlContributions.CreateCheckBoxColumn(sqldisclosurecontributionxx.Submitted         ,"Sub- mitted"                    ,40);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.Employer         ,"Employer"                    ,160);
			// The five employer address columns appear only when EmployerAddressNeeded is set. The
			// Employer name column above and the Occupation columns below are always created.
			if (sqldisclosurespec.EmployerAddressNeeded.Data)
			{
				ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EmployerStreet         ,"Employer Address"                    ,120);
				ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EmployerStreet2         ,"Employer Address Line 2"                    ,1);
				ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EmployerCity         ,"Employer City"                                ,80);
				// The configured labels get an "Employer " prefix; a state label of "State", for
				// example, yields "Employer State".
				ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EmployerState         ,"Employer " + context.globalLabel.General_State.Label,35);
				ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.EmployerZipCode         ,"Employer " + context.globalLabel.General_Zip.Label ,70);
			}
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.Occupation         ,"Occupation"                    ,160);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.OccupationCode         ,"Occup- ation Code"                    ,40);
			ctlContributions.CreateTextBoxColumn_Date(sqldisclosurecontributionxx.DepositDate         ,"Deposit Date"                      );
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.ElectionId         ,"Election ID"                    ,5);
			// The election name is read through the joined sqlelection record, while the Election
			// ID column above uses the row's own ElectionId.
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.sqlelection.ElectionName,"Election Name"                    ,100);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.ContributorType,"Contributor Type"   ,  60);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.ContributionType,"Contribution Type"   ,  60);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.PaymentMethod,"Payment Method"   ,  60);
			ctlContributions.CreateTextBoxColumn(sqldisclosurecontributionxx.MemoText         ,"Memo Text"                    ,80);
			// These two calls run once every column exists, including the conditional ones, which
			// closes the setup sequence described at the top of the grid.
			ctlContributions.PrepareSummaryGrid();
			ctlContributions.PrepareHandlers();
			#endregion
			#endregion
		}

		/// <summary>
		/// Builds the expenditure refunds grid in ctlExpenditureRefunds from
		/// sqldisclosureexpenditurerefund. Its layout matches the expenditures grid with three
		/// differences: the Payee ID link reads the row's own PayeeId rather than going through
		/// sqlpayee, and there are no within-period, within-cycle or election columns.
		/// </summary>
		protected virtual void CreateTabPage_ExpenditureRefunds(ExtDesk_TabPage tabpage)
		{
			ctlExpenditureRefunds    = new ExtDesk_DataGridUnit((ExtCore_Context)context);

			tabpage.PlaceControl((Control)ctlExpenditureRefunds);
			#region extdatagrid_setup 

			ctlExpenditureRefunds.ShowToolStrip                     = true;
			ctlExpenditureRefunds.ShowSummary                       = true;
			ctlExpenditureRefunds.ShowSummary_Total                 = true;
			ctlExpenditureRefunds.ShowIncludeColumn                 = true;
			ctlExpenditureRefunds.ShowSortFilterFormatButtons       = true;

			ctlExpenditureRefunds.PrepareBase();
			ctlExpenditureRefunds.SetDataSource(this.sqldisclosureexpenditurerefund);

			ctlExpenditureRefunds.SetCaptionText("Expenditures");
			ctlExpenditureRefunds.CreateIncludeColumn();

			// The width-1 internal ID is followed by the visible refund ID at 50, the same pattern
			// the contributions grid uses.
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.DisclosureExpenditureRefundId         ,"Disc Expend- iture Refund ID"                    ,1);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.ExpenditureRefundId         ,"Expend- iture Refund ID"                    ,50);
			ctlExpenditureRefunds.CreateTextBoxColumn_Date(sqldisclosureexpenditurerefund.Date         ,"Date"                      );
			ctlExpenditureRefunds.CreateLinkColumn(sqldisclosureexpenditurerefund.PayeeId,"Payee ID"   ,  5);
			// Company, last and first names each appear as a link through sqlpayee and as a 1-wide
			// as-filed copy from the row, as in the contributions grid.
			ctlExpenditureRefunds.CreateLinkColumn(sqldisclosureexpenditurerefund.sqlpayee.CompanyName, "Company Name"   ,  80);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.CompanyName         ,"Company Name (as filed)"                    ,1);
			ctlExpenditureRefunds.CreateLinkColumn(sqldisclosureexpenditurerefund.sqlpayee.LastName, "Last Name"   ,  80);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.LastName         ,"Last Name (as filed)"                    ,1);
			ctlExpenditureRefunds.CreateLinkColumn(sqldisclosureexpenditurerefund.sqlpayee.FirstName, "First Name"   ,  80);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.FirstName         ,"First Name (as filed)"                    ,1);

			ctlExpenditureRefunds.Freeze();


			#region Continued Setup

			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.Street         ,"Address"                    ,120);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.Street2         ,"Address Line 2"                    ,1);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.City         ,"City"                                ,80);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.State         ,this.context.globalLabel.General_State.Label,35);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.ZipCode         ,this.context.globalLabel.General_Zip.Label ,70);
			ctlExpenditureRefunds.CreateCheckBoxColumn(sqldisclosureexpenditurerefund.IsOrganization         ,"Organ- ization"                       ,40);
			ctlExpenditureRefunds.CreateTextBoxColumn_Format2(sqldisclosureexpenditurerefund.Amount,"Amount"                                    ,75);
			// This call stays directly after the Amount column for the same reason as in the
			// contributions grid.
			ctlExpenditureRefunds.ActivateSummary_Total();
			// Only two aggregate columns are shown, cycle before period. Unlike contributions, no
			// spec flag adds a monetary breakout here.
			ctlExpenditureRefunds.CreateTextBoxColumn_Format2(sqldisclosureexpenditurerefund.CycleAggregate,"Cycle Aggregate Amount"                                    ,75);
			ctlExpenditureRefunds.CreateTextBoxColumn_Format2(sqldisclosureexpenditurerefund.PeriodAggregate,"Period Aggregate Amount"                                    ,75);
			ctlExpenditureRefunds.CreateCheckBoxColumn(sqldisclosureexpenditurerefund.Itemized         ,"Item- ized"                    ,40);
			ctlExpenditureRefunds.CreateCheckBoxColumn(sqldisclosureexpenditurerefund.Submitted         ,"Sub- mitted"                    ,40);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.PayeeType,"Payee Type"   ,  60);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.DisbursementType,"Disbursement Type"   ,  60);
			ctlExpenditureRefunds.CreateTextBoxColumn(sqldisclosureexpenditurerefund.PaymentType,"Payment Type"   ,  60);
			ctlExpenditureRefunds.PrepareSummaryGrid();
			ctlExpenditureRefunds.PrepareHandlers();
			#endregion
			#endregion
		}

		/// <summary>
		/// Builds the expenditures grid in ctlExpenditures from sqldisclosureexpenditurexx. It adds
		/// WithinPeriod and WithinCycle check columns ahead of the payee columns. It reads Payee ID
		/// through sqlpayee and both election columns through sqlelection.
		/// </summary>
		protected virtual void CreateTabPage_Expenditures(ExtDesk_TabPage tabpage)
		{
			ctlExpenditures    = new ExtDesk_DataGridUnit((ExtCore_Context)context);

			tabpage.PlaceControl((Control)ctlExpenditures);
			#region extdatagrid_setup 

			ctlExpenditures.ShowToolStrip                     = true;
			ctlExpenditures.ShowSummary                       = true;
			ctlExpenditures.ShowSummary_Total                 = true;
			ctlExpenditures.ShowIncludeColumn                 = true;
			ctlExpenditures.ShowSortFilterFormatButtons       = true;

			ctlExpenditures.PrepareBase();
			ctlExpenditures.SetDataSource(this.sqldisclosureexpenditurexx);

			ctlExpenditures.SetCaptionText("Expenditures");
			ctlExpenditures.CreateIncludeColumn();

			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.DisclosureExpenditureId         ,"Disc Expend- iture ID"                    ,1);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.ExpenditureId         ,"Expend- iture ID"                    ,50);
			ctlExpenditures.CreateTextBoxColumn_Date(sqldisclosureexpenditurexx.ExpenditureDate         ,"Date"                      );
			// These two check columns are created before Freeze, so they fall in the first group
			// with the IDs and names.
			ctlExpenditures.CreateCheckBoxColumn(sqldisclosureexpenditurexx.WithinPeriod,"Within Period"		,40);
			ctlExpenditures.CreateCheckBoxColumn(sqldisclosureexpenditurexx.WithinCycle, "Within Cycle"		,40);
			ctlExpenditures.CreateLinkColumn(sqldisclosureexpenditurexx.sqlpayee.PayeeId,"Payee ID"   ,  5);
			ctlExpenditures.CreateLinkColumn(sqldisclosureexpenditurexx.sqlpayee.CompanyName, "Company Name"   ,  80);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.CompanyName         ,"Company Name (as filed)"                    ,1);
			ctlExpenditures.CreateLinkColumn(sqldisclosureexpenditurexx.sqlpayee.LastName, "Last Name"   ,  80);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.LastName         ,"Last Name (as filed)"                    ,1);
			ctlExpenditures.CreateLinkColumn(sqldisclosureexpenditurexx.sqlpayee.FirstName, "First Name"   ,  80);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.FirstName         ,"First Name (as filed)"                    ,1);

			ctlExpenditures.Freeze();


			#region Continued Setup

			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.Street         ,"Address"                    ,120);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.Street2         ,"Address Line 2"                    ,1);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.City         ,"City"                                ,80);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.State         ,this.context.globalLabel.General_State.Label,35);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.ZipCode         ,this.context.globalLabel.General_Zip.Label ,70);
			ctlExpenditures.CreateCheckBoxColumn(sqldisclosureexpenditurexx.IsOrganization         ,"Organ- ization"                       ,40);
			ctlExpenditures.CreateTextBoxColumn_Format2(sqldisclosureexpenditurexx.Amount,"Amount"                                    ,75);
			// This call is kept right after Amount so the total applies to that column.
			ctlExpenditures.ActivateSummary_Total();
			ctlExpenditures.CreateTextBoxColumn_Format2(sqldisclosureexpenditurexx.CycleAggregate,"Cycle Aggregate Amount"                                    ,75);
			ctlExpenditures.CreateTextBoxColumn_Format2(sqldisclosureexpenditurexx.PeriodAggregate,"Period Aggregate Amount"                                    ,75);
			ctlExpenditures.CreateCheckBoxColumn(sqldisclosureexpenditurexx.Itemized         ,"Item- ized"                    ,40);
			ctlExpenditures.CreateCheckBoxColumn(sqldisclosureexpenditurexx.Submitted         ,"Sub- mitted"                    ,40);
			// Both election columns come through the joined sqlelection, whereas the contributions
			// grid takes the ID from the row itself.
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.sqlelection.ElectionId         ,"Election ID"                    ,5);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.sqlelection.ElectionName,"Election Name"                    ,100);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.PayeeType,"Payee Type"   ,  60);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.DisbursementType,"Disbursement Type"   ,  60);
			ctlExpenditures.CreateTextBoxColumn(sqldisclosureexpenditurexx.PaymentType,"Payment Type"   ,  60);
			ctlExpenditures.PrepareSummaryGrid();
			ctlExpenditures.PrepareHandlers();
			#endregion
			#endregion
		}

		/// <summary>
		/// Fills the page with a nested tab control holding an Expenditures page and a Contribution
		/// Refunds page, in that order. Each page is handed to a virtual builder, so subclass
		/// overrides of those builders run from here. The tab control and both pages are kept in
		/// fields.
		/// </summary>
		protected virtual void CreateTabPage_ExpendituresGroup(ExtDesk_TabPage tabpage)
		{
			tabcontrolExpenditures = new ExtDesk_TabControl((ExtCore_Context)context);
			tabpage.PlaceControl(tabcontrolExpenditures);

			tabpageExpenditures = tabcontrolExpenditures.CreateTabPage("Expenditures");
				this.CreateTabPage_Expenditures(tabpageExpenditures);

			// The tab order follows creation order, so swapping these two blocks swaps the tabs.
			tabpageContributionRefunds = tabcontrolExpenditures.CreateTabPage("Contribution Refunds");
				this.CreateTabPage_ContributionRefunds(tabpageContributionRefunds);
		}

		/// <summary>
		/// Lays out the report details in one column of two group boxes bound to
		/// sqldisclosurereport fields. The first box holds the committee and amendment controls;
		/// the second holds report type, election cycle and dates. The state hook is added after
		/// the second box. Lookup lists and defaults are loaded after layout, and change handlers
		/// are attached last.
		/// </summary>
		protected virtual void CreateTabPage_Parameters(ExtDesk_Layout layout)
		{
			this.Text = "Report Details";

			// The label width of the passed layout grows by 20, and the layout object keeps that
			// change after this method returns.
			layout.intLabelWidth += 20;

			layout.OpenColumn();
			groupbox1 = layout.OpenGroup();
				ctlCommittee      = layout.CreateComboBox    ("Committee"                    ,200,255, sqldisclosurereport.CommitteeId    );
				// The committee is shown but not editable here; for a new report its value is set
				// below from sqlcommitteeMaster.
				ctlCommittee.Enabled = false;

				// When Mode is 48865, the amendment controls are not created by this method. That
				// is why the handler registration at the end checks ctlAmend and ctlOriginalReport
				// for null.
				if (Mode ==     48865)
				{
				}
				else
				{
					ctlAmend          = layout.CreateCheckBox    ("Amend a previously filed report" ,250, sqldisclosurereport.AmendedReport ,true);
					ctlOriginalReport = layout.CreateComboBox    ("Original Report",200,255, sqldisclosurereport.OriginalDisclosureReportId    );
					ctlAmendmentNumber = layout.CreateIntegerBox    ("Amendment #"                  , 80, sqldisclosurereport.AmendmentNumber    );
					// The amendment number is displayed only; the user cannot type it.
					ctlAmendmentNumber.ReadOnly = true;
				}
				layout.NewLine();
			layout.CloseGroup();

			groupbox2 = layout.OpenGroup();
				// ShowReportType controls both whether ctlReportType is created here and whether
				// its handler is registered at the end. The two checks must agree, or the
				// registration would use a control this method never created.
				if (this.ShowReportType)
				{
					ctlReportType     = layout.CreateComboBox    ("Report Type"                  ,200,255, sqldisclosurereport.ReportTypeId    );
					ctlReportType.AutoSizeDropDownWidth();
				}
				ctlElectionCycle  = layout.CreateComboBox    ("Election Cycle"                  ,200,255, sqldisclosurereport.ElectionId    );
				ctlElectionCycle.AutoSizeDropDownWidth();
				layout.NewLine();
				// Period From passes false as its last argument, while Period Through and the
				// later pickers pass true. Both range pickers hide their check box.
				ctlDateBegin      = layout.CreateDateTimePicker    ("Period From"                ,100, sqldisclosurereport.PeriodStartDate       , false);
				ctlDateBegin.ShowCheckBox=false;
				layout.NewLine();
				ctlDateEnd        = layout.CreateDateTimePicker    ("Period Through"             ,100, sqldisclosurereport.PeriodEndDate       , true);
				ctlDateEnd.ShowCheckBox=false;
				// Steps the begin date back one month at a time until it is strictly earlier than
				// the end date, using the values the pickers hold when they are created. Equal
				// values take one step. A begin date about 45 days after the end takes two steps:
				// the first leaves it about 15 days after, the second about 15 days before. The
				// defaults assigned further down are not checked again by this loop.
				while (ctlDateEnd.Value <= ctlDateBegin.Value )
				{
					ctlDateBegin.Value = ctlDateBegin.Value.AddMonths(-1);
				}
				// The same Mode test controls the due and filed date pickers; they exist only
				// outside that mode.
				if (Mode ==     48865)
				{
				}
				else
				{
					ctlDateDue        = layout.CreateDateTimePicker    ("Date Due"                   ,100, sqldisclosurereport.DateDue         , true);
					ctlDateFiled      = layout.CreateDateTimePicker    ("Date Filed"                 ,100, sqldisclosurereport.DateFiled       , true);
				}
			layout.CloseGroup();



			// The hook runs after the second group box closes but while the column is still open,
			// and it receives that group box, so overrides can place controls in the same column.
			this.CreateTabPage_Parameters_State(layout,groupbox2);


			layout.CloseColumn();
			// Matches the widths of the two group boxes after both, and anything the hook added,
			// have been laid out.
			layout.SyncWidths(groupbox1,groupbox2);



			// The order matters here. The committee list loads first, then a new report takes its
			// committee from sqlcommitteeMaster, and only then is the original report list loaded
			// for that committee ID. Swapping these steps would load original reports for the
			// earlier committee value.
			this.LoadCommitteeControl();
			if (this.CreateNewFlag) this.sqldisclosurereport.CommitteeId.Data = context.global.sqlcommitteeMaster.CommitteeId.Data;
			this.LoadOriginalReportControl(this.sqldisclosurereport.CommitteeId.Data);
			// The election cycle list is loaded before a new report receives its ElectionId, the
			// same pattern used for committee and report type.
			this.LoadElectionCycleControl();
			if (this.CreateNewFlag) this.sqldisclosurereport.ElectionId.Data = context.global.sqlcommitteeMaster.ElectionId.Data;



			this.LoadReportTypeControl();
			// In Mode 48865, when the logon committee's state text is "CO", ReportTypeId is set to
			// 47799 for both new and existing reports. Otherwise only a new report gets a type,
			// from GetSqlRegistryInt with key 48863 and -1 passed; existing reports keep their
			// stored type.
			if (Mode == 48865 && context.global.sqlcommitteeLogon.State.Text == "CO") sqldisclosurereport.ReportTypeId.Data = 47799;
			else
			{
				if (this.CreateNewFlag) sqldisclosurereport.ReportTypeId.Data = ((ExtCore_Global)this.context.global).GetSqlRegistryInt((ExtCore_SqlConn)null, 48863, -1);
			}

			if (this.CreateNewFlag)
			{
				// A new report takes its start date from key 46411 with DateTime.Now passed. The
				// end date uses key 46412 with the Period From picker's current value passed,
				// which the loop above may already have moved back.
				this.sqldisclosurereport.PeriodStartDate.Data = ((ExtCore_Global)this.context.global).GetSqlRegistryDateTime((ExtCore_SqlConn)null, 46411, DateTime.Now);
				this.sqldisclosurereport.PeriodEndDate.Data = ((ExtCore_Global)this.context.global).GetSqlRegistryDateTime((ExtCore_SqlConn)null, 46412, this.ctlDateBegin.Value);
			}



			// Handlers are attached only after every default above is written, so those
			// assignments do not reach these handlers through these registrations. The null checks
			// cover the controls that Mode 48865 leaves uncreated.
			if (this.ctlAmend != null) this.ctlAmend.RegisterCheckedChanged     (new EventHandler(OnCheckedChanged_Amend));
			this.ctlCommittee.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Committee));
			if (this.ctlOriginalReport != null) this.ctlOriginalReport.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_OriginalReport));
			if (this.ShowReportType)
			  this.ctlReportType.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_ReportType));
		}
		/// <summary>
		/// Does nothing by default. CreateTabPage_Parameters calls it with its layout and the
		/// second group box while the column is still open; unlike the other builders here, it is
		/// public.
		/// </summary>
		public virtual void CreateTabPage_Parameters_State(ExtDesk_Layout layout, ExtDesk_GroupBox groupboxOption)
		{
		}
		/// <summary>
		/// Fills the page with a nested tab control holding Contributions and then Expenditure
		/// Refunds, mirroring the expenditures group. Each page goes to its virtual grid builder.
		/// </summary>
		protected virtual void CreateTabPage_Receipts(ExtDesk_TabPage tabpage)
		{
			tabcontrolReceipts = new ExtDesk_TabControl((ExtCore_Context)context);
			tabpage.PlaceControl(tabcontrolReceipts);

			tabpageContributions = tabcontrolReceipts.CreateTabPage("Contributions");
				this.CreateTabPage_Contributions(tabpageContributions);

			tabpageExpenditureRefunds = tabcontrolReceipts.CreateTabPage("Expenditure Refunds");
				this.CreateTabPage_ExpenditureRefunds(tabpageExpenditureRefunds);
		}
		/// <summary>
		/// Does nothing unless a subclass overrides it.
		/// </summary>
		protected virtual void CreateTabPage_StateSpecific()
		{
		}
	}
}
