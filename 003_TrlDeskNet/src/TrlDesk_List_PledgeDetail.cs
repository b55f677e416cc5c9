/*
 * Builds an editable grid list of pledge detail records joined to their pledge header, voter and
 * pledge strength type, and offers label printing, pledge letters, Word letters and a
 * developer-only data upgrade from that grid. The constructor connects one pledge detail table,
 * its search object and the base list settings. SetSqlSelect, SetSqlWhere and SetHeading choose
 * the columns, filter the rows and lay out the grid. OnChangeAmountPaid takes a row and a paid
 * value and rewrites that row's amount, open balance, payment date and payment method. Every
 * action shares the single sqlpledgedetail instance, so each one works on the rows the grid
 * currently holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_PledgeDetail : TrlDesk_Panel_List
	{
		/// <summary>
		/// Search object taken from the pledge detail table in the constructor and also stored back
		/// into that table, so the panel and the table refer to the same instance.
		/// </summary>
		public	TrlDesk_Search_PledgeDetail	searchpledgedetail;

		TrlCore_SqlTable_Contribution sqlcontribution
						{ get; set; }

		/// <summary>
		/// Table behind the grid; the base list, the dialogs and the letter cards all receive this
		/// same object.
		/// </summary>
		public TrlCore_SqlTable_PledgeDetail sqlpledgedetail
						{ get; set; }

		public
	TrlDesk_List_PledgeDetail(
		TrlCore_Context context )
		: base(context)
	{
		this.sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
		// Joins the header, voter and strength tables before anything reads their columns;
		// SetSqlSelect and SetHeading use those joined columns.
		this.sqlpledgedetail.JoinSearchTables();
		// Link columns in SetHeading are built on the voter's ID and name columns, which is why
		// links are enabled on the joined voter table.
		this.sqlpledgedetail.sqlpledgeheader.sqlvoter.LinksEnabled = true;
		this.sqlpledgedetail.DebugOpt = false;

		this.sqlcontribution = new TrlCore_SqlTable_Contribution(context,true);

		base.ShowNewButton = false;
		base.EnableMenuFile = true;
		base.EnableMenuFileInternal = true;
		base.ShowIncludeColumn = true;
		base.LoadDataGridAtStartup = false;
		base.ShowSummary_All = true;
		base.AllowExport = context.global.AllowExport;
		base.AllowEdit = true;

		// The cast throws InvalidCastException if GetSearch returns any other search type.
		this.searchpledgedetail
				= (TrlDesk_Search_PledgeDetail)this.sqlpledgedetail.GetSearch();
		this.sqlpledgedetail.search
				= this.searchpledgedetail;

		// The base list runs its queries and grid work against this table, so this must be the
		// same object the handlers below change.
		base.sqltable = this.sqlpledgedetail;

		base.TreeNodeImage = base.globalDesk.CurrencyIcon;
		base.LaunchTitle = "Pledge Detail List";
		base.LaunchProgressMessage = "Preparing pledge detail list...";
	}

	public override void
	CreateAdditionalControlButtons()
	{
		// Only the caption changes; the button keeps the base list's close behaviour.
		Button_Close.Text = "Cancel";

		// The new button calls the event overload of OnClick_PrintLabels, which forwards to the
		// parameterless one.
		ExtDesk_Button button_label
			= base.CreateControlButton( "Label", OnClick_PrintLabels );
		button_label.SetToolTip("Create Labels- Avery Size 5160.");
		button_label.Image = ExtDesk_Icon.mail_new16;
		button_label.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		button_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	}


	public static void 
	Launch(
		object sender, 
		EventArgs eventargs )
	{
		// The sender must supply the context and must be an ExtDesk_Form, since the cast when
		// setting formCreator throws otherwise.
		TrlCore_Context context = (TrlCore_Context)(object)sender.GetContext();
		ExtDesk_Panel_List panel_list
			= new TrlDesk_List_PledgeDetail(context);
		panel_list.formCreator = (ExtDesk_Form)sender;
		panel_list.LaunchAsMDIForm(true,null);
	}

	public void
	OnChangeAmountPaid(
		int			intRow,
		int			intCol,
		decimal		decValue )
	{
		// Loads the row through the dataview, so intRow is a position in the sorted and filtered
		// view, not an index into dtable.
		sqlpledgedetail.GetDataThruView(intRow);

		//	Mark all as not-Paid?

		if (decValue == 0)
		{
			// A paid value of zero resets the row to unpaid: the date is cleared, the amount goes
			// back to the legacy original, payment method and cycle become 0, and the row is saved
			// at once.
			sqlpledgedetail.DatePaid.SetNull();

			sqlpledgedetail.Amount.Data 
					= sqlpledgedetail.OriginalAmountLegacy.Data;

			sqlpledgedetail.PaymentMethodId.Data = 0;
			sqlpledgedetail.CycleId.Data = 0;
			sqlpledgedetail.SetData();
		}

		decimal decAmountOpen;

		// Open amount is the amount minus the paid value, using the legacy amount when the amount
		// is 0. Example: amount 100, paid 40 gives 60; amount 0, legacy 50, paid 50 gives 0.
		if (sqlpledgedetail.Amount.Data != 0)
			decAmountOpen = sqlpledgedetail.Amount.Data - decValue;
		else 
			decAmountOpen = sqlpledgedetail.OriginalAmountLegacy.Data - decValue;

		sqlpledgedetail.AmountOpen.Data = decAmountOpen;
		sqlpledgedetail.AmountOpen.Modified = true;

		if (decValue != 0)
			sqlpledgedetail.DatePaid.Data = DateTime.Now;

		// Marked modified even when the paid value is zero, so the date cleared above is also
		// written.
		sqlpledgedetail.DatePaid.Modified = true;
		sqlpledgedetail.SetData();

		// For any partial or excess payment the amount is replaced by the paid value, so the open
		// amount ends at 0. Example: amount 100, paid 40 first gives open 60, then after the
		// message amount 40 and open 0.
		if (sqlpledgedetail.AmountOpen.Data != 0 && decValue != 0)
		{
			string strA = "The amount paid does not equal the pledge amount (or revised).  The revised amount will be set to the paid amount.";
			MessageBox.Show(strA);

			sqlpledgedetail.Amount.Data = decValue;

			sqlpledgedetail.AmountOpen.Data
					= sqlpledgedetail.Amount.Data - decValue;

			sqlpledgedetail.SetData();
		}

		if (decValue != 0)
		{
			// A paid row gets payment method 2, check number "0000" and the election of the
			// logged-on committee as its cycle.
			sqlpledgedetail.PaymentMethodId.Data = 2;

			sqlpledgedetail.CheckNumber.Text = "0000";

			sqlpledgedetail.CycleId.Data
					= context.global.sqlcommitteeLogon.ElectionId.Data;

			sqlpledgedetail.SetData();
		}

		// Recomputes the summary totals so the four amount columns reflect the edit.
		DataGridUnit.PrepareSummaryGrid_Calculate();
	}

	public void
	OnChangeAmountRevised(
		int		intRow,
		int		intCol,
		decimal	decValue )
	{
	}

	public void
	OnChangePledgePaymentType(
		int			intRow,
		int			intCol,
		object		objValue )
	{
		// Only writes the new value to the console with its source location; the row itself is
		// left unchanged.
		ExtCore_Console.WriteLine(context,
				ExtCore_Debug.GetSourceLoc("OnChangePledgePaymentType")
				+ " objValue=" + objValue);

	}

	public void 
	OnClick_PrintLabels(
		object		sender, 
		EventArgs	evArgs )
	{
		OnClick_PrintLabels();
	}

	public void 
	OnClick_PrintLabels()
	{
		// With no rows in the view an error message is shown and no dialog opens.
		if (sqlpledgedetail.ViewRowCount == 0)
		{
			TrlCore_Util.DisplayEmptyContributionListError(context);
		}
		else
		{
			TrlDesk_Compact_PrintPledgeLabels panel
				= new TrlDesk_Compact_PrintPledgeLabels(
						context,
						"detail",
						this);

			// The label dialog gets this panel's table, so labels come from the rows already in
			// the grid.
			panel.sqlpledgedetail		= this.sqlpledgedetail;
			panel.FrmParent				= this.formContainer;

			panel.LaunchAsModalDialog();
			// Resources are released only after the modal dialog has returned.
			panel.FreeResources();
		}
	}

	public void
	OnClick_PrintPledgeLetters(
		object		sender,
		EventArgs	evArgs )
	{
		if (sqlpledgedetail.ViewRowCount == 0)
		{
			TrlCore_Util.DisplayEmptyPledgeListError(context);
		}
		else
		{
			TrlDesk_Card_Letter panel_card
				= new TrlDesk_Card_Letter(
						context,
						this.formContainer,
						sqlpledgedetail);

			// The log text carries the view row count, e.g. 12 rows gives "Pledge Letter: 12 "
			// followed by the plural voter title.
			panel_card.StrTransactionLogDescription
					= "Pledge Letter: "
					+ sqlpledgedetail.ViewRowCount.ToString() + " "
					+ context.global.VoterTitlePlural;

			// The open, select and close calls ensure the merge-field columns are loaded; if the
			// user cancels, the letter is neither mapped nor launched.
			sqlpledgedetail.EnsureDataPresentOpen();
			sqlpledgedetail.EnsureSelected_MergeFields();
			sqlpledgedetail.EnsureDataPresentClose();

			if (sqlpledgedetail.EnsureDataPresentCancelled)
				return;

			panel_card.MapFields_PledgeDetail(sqlpledgedetail);
			panel_card.Launch(this.formContainer);

			// After the card is launched, each included row in the view is read, and a pledge
			// strength outside 1 to 4 throws ExtCore_Exception; the values 1 to 4 do nothing
			// further.
			for	(int intSub=0;
					intSub<sqlpledgedetail.dataview.Count;
					intSub++)
			{
				sqlpledgedetail.GetDataThruView(intSub);

				if (sqlpledgedetail.RowIncluded == false)
					continue;

				switch(sqlpledgedetail
								.sqlpledgeheader.PledgeStrength.Data)
				{
				case 1:
					break;

				case 2:
					break;

				case 3:
					break;
				
				case 4:
					break;
				
				default:
					throw new ExtCore_Exception();
				}
			}
		}
	}

	public void
	OnClick_UpgradePledgeData(
		object		sender,
		EventArgs	evArgs )
	{
		string		strPrompt	= "This function will upgrade the pledge data.";
		int			intErrorCount;
		int			intRowCount	= 0;

		DialogResult
		dlgResult
				= ExtDesk_MessageBox.VerifyIntent(this,strPrompt);

		// Only an OK answer continues; any other result leaves the data untouched.
		if	(dlgResult != DialogResult.OK)
			return;

		// Loads the ID, legacy amount and amount columns that the upgrade reads and writes.
		sqlpledgedetail.EnsureDataPresentOpen();
		sqlpledgedetail.EnsureSelected(sqlpledgedetail.PledgeDetailId);
		sqlpledgedetail.EnsureSelected(sqlpledgedetail.OriginalAmountLegacy);
		sqlpledgedetail.EnsureSelected(sqlpledgedetail.Amount);
		sqlpledgedetail.EnsureDataPresentClose();

		if (sqlpledgedetail.EnsureDataPresentCancelled)
			return;

		// The progress range is the dtable row count, matching the loop below.
		base.ProgressOpen(sqlpledgedetail.dtable.Rows.Count);

		ExtCore_SqlConn
		sqlconn = null;

		try
		{
			// Walks dtable by index, so rows hidden from the view are visited too; a row whose
			// read reports errors is skipped before the cancel check.
			for	(int intSub=0;
					intSub<sqlpledgedetail.dtable.Rows.Count;
					intSub++)
			{
				//
				//	Read 1 record, NOT the dataview collection
				//

				intErrorCount = sqlpledgedetail.GetData(intSub);

				if (intErrorCount != 0)
					continue;

				if (ProgressCancel)
					break;

				// The count shown is zero-based, so the first message reads "Processing 0 of" the
				// total.
				base.ProgressStep(
						"Processing " + intSub.ToString() + " of "
						+ sqlpledgedetail.dtable.Rows.Count.ToString());

				//
				//	Record is included?
				//

				if (sqlpledgedetail.RowIncluded == false)
					continue;

				//
				//	Data already upgraded?
				//

				if (sqlpledgedetail.Amount.Data != 0)
					continue;

				//
				//	Upgrade the record
				//

				sqlpledgedetail.BeginAuditTran(ref sqlconn, 0, 0,
						"Upgrade Pledge Data");

				// Only included rows whose amount is still 0 get here, so running the upgrade
				// again leaves rows with a non-zero amount alone; each row gets its own audit
				// transaction, with sqlconn starting null and passed by reference.
				sqlpledgedetail.Amount.Data
						= sqlpledgedetail.OriginalAmountLegacy.Data;

				sqlpledgedetail.SqlUpdate(
					sqlconn, 
					sqlpledgedetail.PledgeDetailId.Data);

				sqlpledgedetail.CommitAuditTran(ref sqlconn);

				//	Stats

				intRowCount ++;
			}
		}
		finally
		{
			// Progress is closed even when an update throws; in that case the completion message
			// below is not shown.
			base.ProgressClose();
		}

		MessageBox.Show(
				"Operation complete - "
				+ intRowCount.ToString() + " updated.");

	}


	public void 
	OnClick_OpenMSWordLetter(
		object		sender, 
		EventArgs	evArgs )
	{
		if (sqlpledgedetail.ViewRowCount == 0)
		{
			TrlCore_Util.DisplayEmptyPledgeListError(context);
		}
		else
		{
			TrlDesk_Compact_MSWordWriteLetter	panel_wordletter
					= new TrlDesk_Compact_MSWordWriteLetter(
						context,
						this);

			// The Word letter dialog receives both the table and the grid unit of this panel.
			panel_wordletter.sqltable		= sqlpledgedetail;
			panel_wordletter.datagridunit	= this.DataGridUnit;

			panel_wordletter.LaunchAsModalDialog();
			panel_wordletter.FreeResources();
		}
	}

	public void 
	OnClick_WriteLetter(
		object		sender, 
		EventArgs	evArgs )
	{
		if (sqlpledgedetail.ViewRowCount == 0)
		{
			TrlCore_Util.DisplayEmptyPledgeListError(context);
		}
		else
		{
			TrlDesk_Card_Letter panel_card 
				= new TrlDesk_Card_Letter(
						context,this.formContainer,sqlpledgedetail);

			panel_card.StrTransactionLogDescription
					= "Pledge Letter: "
					+ sqlpledgedetail.ViewRowCount.ToString() + " "
					+ context.global.VoterTitlePlural;

			sqlpledgedetail.EnsureDataPresentOpen();
			sqlpledgedetail.EnsureSelected_MergeFields();
			sqlpledgedetail.EnsureDataPresentClose();

			if (sqlpledgedetail.EnsureDataPresentCancelled)
				return;

			panel_card.MapFields_PledgeDetail(sqlpledgedetail);
			panel_card.Launch(this.formContainer);
		}
	}

	public void 
	OnClick_WriteMSWordLetter(
		object		sender, 
		EventArgs	evArgs )
	{
		if (sqlpledgedetail.ViewRowCount == 0)
		{
			TrlCore_Util.DisplayEmptyContributionListError(context);
		}
		else
		{
			TrlDesk_Compact_MSWordWriteLetter	panel_wordletter
					= new TrlDesk_Compact_MSWordWriteLetter(
						context,
						this);

			// Same as OnClick_OpenMSWordLetter, except that an empty view shows the contribution
			// list error.
			panel_wordletter.sqltable		= sqlpledgedetail;
			panel_wordletter.datagridunit	= this.DataGridUnit;

			panel_wordletter.LaunchAsModalDialog();
			panel_wordletter.FreeResources();
		}
	}

	public void
	OnTextChanged(
		int		intRow,
		int		intCol,
		string	strText )
	{
		// Forwards the edit unchanged to the base handler.
		base.OnTextChanged(
			intRow,
			intCol,
			strText);
	}


	protected override void
	PrepareControls(
		ExtDesk_Panel	panel,
		ExtDesk_Layout	layout )
	{
		SetWindowTitle("Pledge Detail List");
		// Editing is enabled here as well as in the constructor and in SetHeading.
		AllowEdit = true;
	}

	public override void
	PrepareMenu_Edit(
		ExtDesk_ToolStripDropDownButton	menuedit,
		ExtDesk_ToolStripMenuItem		menueditinternalsi)
	{

	}

	public override void
	PrepareMenu_File(
		ExtDesk_ToolStripDropDownButton	menufile,
		ExtDesk_ToolStripMenuItem		menufileinternalsi)
	{
		menufile.Add("Write Pledge Letter..",OnClick_WriteLetter);

		ExtDesk_ToolStripMenuItem	menuitem;

		menuitem = menufile.Add("Write Letter Using Microsoft Word..",OnClick_WriteMSWordLetter);
		// The Word letter item is still added but stays disabled when exporting is not allowed.
		if (context.global.AllowExport == false)
			menuitem.Enabled = false;

		// The upgrade item appears only for developer sessions.
		if (context.global.Developer)
		menufileinternalsi.Add("[Internal] Upgrade Pledge Data",OnClick_UpgradePledgeData);
	}

	public override void
	SetHeading()
	{
		// The grid is rebuilt from scratch each time, starting with the include column.
		DataGridUnit.AllowEdit = true;

		//	Delete some columns, add others

		DeleteAllColumns();

		CreateIncludeColumn();

		CreateTextBoxColumn(
			sqlpledgedetail.PledgeDetailId,		"ID", 50);

		CreateTextBoxColumn(
			sqlpledgedetail.PledgeHeaderId,		"Pledge ID", 5);

		CreateLinkColumn(
			sqlpledgedetail.sqlpledgeheader.sqlvoter.ContactId,
			context.global.VoterTitle+" ID",
			5);

		this.CreateLinkColumn(
			sqlpledgedetail.sqlpledgeheader.sqlvoter.LastName, 
			"Last Name", 80);

		this.CreateLinkColumn(
			sqlpledgedetail.sqlpledgeheader.sqlvoter.FirstName, 
			"First Name", 80);

		this.CreateLinkColumn(
			sqlpledgedetail.sqlpledgeheader.sqlvoter.MiddleName, 
			"Middle Name", 25);

		base.FreezeColumn();

		base.CreateTextBoxColumn(
			sqlpledgedetail.sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc,
			"Pledge Strength",75);

		this.CreateTextBoxColumn(
			sqlpledgedetail.DateDue,
			"Date Due",75);

		this.CreateTextBoxColumn_Format2(
			sqlpledgedetail.Amount,
			"Pledge Amount", 70);

		// ActivateSummary_Total is called right after each of the four amount columns.
		base.ActivateSummary_Total();	//	don't clear!

		this.CreateTextBoxColumn_Format2(
			sqlpledgedetail.AmountReceived,
			"Amount Received",70);

		base.ActivateSummary_Total();	//	don't clear!

		this.CreateTextBoxColumn_Format2(
			sqlpledgedetail.AmountWrittenOff,
			"Amount Written Off", 70);

		base.ActivateSummary_Total();	//	don't clear!

		this.CreateTextBoxColumn_Format2(
			sqlpledgedetail.AmountOpen,
			"Amount Open",
			70);

		base.ActivateSummary_Total();	//	don't clear!

		this.CreateTextBoxColumn(
			sqlpledgedetail.DatePaid,
			"Date Paid",75);

		// The event ID is shown as text through Translate_Event.
		this.CreateTextBoxColumn_TranslateInteger(
			sqlpledgedetail.sqlpledgeheader.EventId,
			"Event",
			120,
			this.Translate_Event);

		// Editing is switched on at three levels: column editing, the DataGridView and the grid
		// unit.
		this.DataGridUnit.EnableColumnEdit();
		((DataGridView)this.DataGridUnit.datagridview).ReadOnly = false;

		this.DataGridUnit.ReadOnly = false;

		// Text, bool and decimal changes in the grid go to the base list handlers.
		DataGridUnit.TextChanged
			+= new ExtCore_Delegate_TextChanged(
						base.OnTextChanged);

		DataGridUnit.BoolChanged
			+= new ExtCore_Delegate_BoolChanged(
						base.OnBoolChanged);

		DataGridUnit.DecimalChanged
			+= new ExtCore_Delegate_DecimalChanged(
						base.OnDecimalChanged);
	}

	public override void
	SetSqlSelect()
	{
		// Every column shown in SetHeading is selected, plus OriginalAmountLegacy, CycleId,
		// PaymentMethodId and CheckNumber, which OnChangeAmountPaid reads or writes.
		base.SelectClear();

		//	Always require
		base.SelectColumn(sqlpledgedetail.Include);
		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.VoterId);

		//	Unique determinate of the record
		base.SelectColumn(sqlpledgedetail.PledgeDetailId);
		base.SelectColumn(sqlpledgedetail.PledgeHeaderId);
		base.SelectColumn(sqlpledgedetail.VoterId);
		base.SelectColumn(sqlpledgedetail.OriginalAmountLegacy);

		base.SelectColumn(sqlpledgedetail.AmountReceived);
		base.SelectColumn(sqlpledgedetail.Amount);
		base.SelectColumn(sqlpledgedetail.AmountOpen);
		base.SelectColumn(sqlpledgedetail.AmountWrittenOff);
		base.SelectColumn(sqlpledgedetail.DateDue);
		base.SelectColumn(sqlpledgedetail.DatePaid);
		base.SelectColumn(sqlpledgedetail.CycleId);
		base.SelectColumn(sqlpledgedetail.PaymentMethodId);
		base.SelectColumn(sqlpledgedetail.CheckNumber);

		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc);

		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlvoter.ContactId);
		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlvoter.LastName);
		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlvoter.FirstName);
		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlvoter.MiddleName);
		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.sqlvoter.PhoneHome);

		base.SelectColumn(sqlpledgedetail.sqlpledgeheader.EventId);

	}

	public override void
	SetSqlWhere()
	{
		string		strWhere;

		TrlCore_SqlTable_User
		sqluser = context.global.sqluserLogon;

		// When search is disabled the table's existing where clause is left as it was.
		if (DisableSearch)
			return;

		strWhere = this.GetSql();

		// With a user filter, the search condition is ANDed with the voter filter on the detail's
		// VoterId column.
		if (sqluser.ApplyUserFilter.Data)
			strWhere
					= ExtCore_SqlTable.StringFromAnd(
						context,
						TrlCore_SqlTable_Voter.GetUserFilter_Static(
								context,sqlpledgedetail.VoterId.SqlColName),
						strWhere);

		sqlpledgedetail.strWhere = strWhere;
	}


	//		TRANSLATE-DELEGATES		//
	//		TRANSLATE-DELEGATES		//

	public string Translate_Event( int intId )
	{
		// IDs of zero or less give "(none)" without reading the events table.
		if (intId <= 0)
			{
				return "(none)";
			}

			TrlCore_SqlTable_Event	sqlevent
				= context.global.GetEvents();

			// Linear scan of the events table; an ID with no match also gives "(none)".
			for	(int intSub=0;
					intSub<sqlevent.dtable.Rows.Count;
					intSub++)
			{
				sqlevent.GetData(intSub);

				if (sqlevent.EventId.Data == intId)
					return sqlevent.EventName.Text;
			}

			return "(none)";
	}

	/// <summary>
	/// The empty override replaces whatever the base list does before an update.
	/// </summary>
	public override void
	Update_Before(
		ExtCore_SqlConn		sqlconn )
	{
		//	Never allow user's to update the
		//	sqlpledgeheader record

	}
	}
}
