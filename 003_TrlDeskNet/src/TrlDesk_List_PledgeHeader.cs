/*
 * Shows pledge header rows in an editable grid, joined with voter, pledge-strength and
 * default-address data, and offers file-menu and button actions that work on the rows currently in
 * the view. The constructor builds the pledge-header SQL table, attaches its search object and
 * hands the table to the base list, whose SetSqlSelect, SetSqlWhere and SetHeading overrides
 * define the fetched columns, the filter and the grid layout. The bulk actions walk the view by
 * index, load each row with GetDataThruView, skip rows for which RowIncluded is false, and write
 * each change in its own audit transaction before pushing values back with SetData. The letter and
 * label actions stop on an empty view, then pass the same table to a modal dialog or a letter
 * writer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{


	public class TrlDesk_List_PledgeHeader : TrlDesk_Panel_List
	{

		/// <summary>
		/// Search object taken from the table's GetSearch; the constructor also stores it on
		/// sqlpledgeheader.search, so the panel and the table share one instance.
		/// </summary>
		TrlDesk_Search_PledgeHeader Searchpledgeheader;

		// SQL --------------------------------------------------------------------

		public TrlCore_SqlTable_PledgeHeader sqlpledgeheader { get; set; }

		// INITIALIZATION ---------------------------------------------------------

		public TrlDesk_List_PledgeHeader(TrlCore_Context context) : base(context)
		{
			// sqltable
			sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
			// Runs before the search object is requested and before the select and heading code
			// use the voter, strength-type and address columns reached through this table.
			sqlpledgeheader.JoinSearchTables();
			// Pairs with the CreateLinkColumn calls in SetHeading, which put the voter ID and name
			// columns in the grid as link columns.
			sqlpledgeheader.sqlvoter.LinksEnabled = true;

			// parms
			ShowNewButton = false; // disable insert options
			EnableMenuFile = true; // allow file options
			EnableMenuFileInternal = true;
			ShowIncludeColumn = true;

			// The grid starts empty when the panel opens rather than loading pledges straight
			// away.
			LoadDataGridAtStartup = false;
			ShowSummary_All = true;

			AllowEdit = true;

			// The same global flag also disables the Word letter menu item in PrepareMenu_File.
			AllowExport = context.global.AllowExport;

			// search
			Searchpledgeheader = (TrlDesk_Search_PledgeHeader)sqlpledgeheader.GetSearch();
			sqlpledgeheader.search = Searchpledgeheader;

			// setup base class
			this.sqltable = sqlpledgeheader;

			TreeNodeImage = globalDesk.CurrencyIcon;

			LaunchTitle = "Pledge Header List";
			LaunchProgressMessage = "Preparing pledge header list...";

		} // Initialization

		/// <summary>
		/// Relabels the standard close button as Cancel and adds a Label button that runs
		/// OnClick_PrintLabels.
		/// </summary>
		public override void CreateAdditionalControlButtons()
		{
			Button_Close.Text = "Cancel";

			ExtDesk_Button button;

			button = CreateControlButton("Label", OnClick_PrintLabels);
			button.SetToolTip("Create Labels- Avery Size 5160.");
			button.Image         = ExtDesk_Icon.mail_new16;
			button.ImageAlign    = ContentAlignment.MiddleLeft;
			button.TextAlign     = ContentAlignment.MiddleCenter;

		} // CreateAdditionalControlButtons

		/// <summary>
		/// Static menu handler: sender must be an ExtDesk_Form whose context is a TrlCore_Context,
		/// or the casts throw; that form becomes the new panel's creator before it opens as an MDI
		/// child.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List panel = new TrlDesk_List_PledgeHeader(context);
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true, null);
		} // Launch


		// ON CHANGE --------------------------------------------------------------

		public void OnChange_PledgeConfirmationSent(int intRow, int intCol, bool flgValue)
		{

		} // OnChange_PledgeConfirmationSent


		// ON CLICK ---------------------------------------------------------------

		public void OnClick_OpenMSWordLetter(object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_MSWordWriteLetter frmPrompt;

			// Guard: with no rows in the view, the user gets an error message and no dialog opens.
			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyPledgeListError(context);
				return;
			}

			// The dialog gets both the table and the grid unit so it can work from the current
			// list; its resources are freed once the modal call returns.
			frmPrompt           = new TrlDesk_Compact_MSWordWriteLetter(context, this);
			frmPrompt.sqltable  = sqlpledgeheader;
			frmPrompt.datagridunit = DataGridUnit;
			frmPrompt.LaunchAsModalDialog();
			frmPrompt.FreeResources();

		} // OnClick_OpenMSWordLetter

		/// <summary>
		/// Event-handler form; it forwards to the parameterless overload so labels can also be
		/// printed from code.
		/// </summary>
		public void OnClick_PrintLabels(object sender, EventArgs evArgs)
		{
			OnClick_PrintLabels();

		} // OnClick_PrintLabels
		public void OnClick_PrintLabels()
		{
			TrlDesk_Compact_PrintPledgeLabels compact;

			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			// The "header" argument and this panel are passed to the label dialog along with the
			// pledge table and the parent container form.
			compact = new TrlDesk_Compact_PrintPledgeLabels(context,"header", this);
			compact.sqlpledgeheader = sqlpledgeheader;
			compact.FrmParent = formContainer;
			compact.LaunchAsModalDialog();
			compact.FreeResources();

		} // OnClick_PrintLabels

		public void OnClick_PrintPledgeLetters(Object sender, EventArgs evArgs)
		{
			TrlDesk_Card_Letter docwriter;
			int intIndex;

			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyPledgeListError(context);
				return;
			}

			docwriter = new TrlDesk_Card_Letter(context,formContainer, sqlpledgeheader);
			docwriter.StrTransactionLogDescription = "Print Pledge Letter: " + sqlpledgeheader.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;
			// The open/ensure/close sequence loads any merge-field columns missing from the view;
			// if the user cancels that load, no letter is produced.
			sqlpledgeheader.EnsureDataPresentOpen();
			sqlpledgeheader.EnsureSelected_MergeFields();

			sqlpledgeheader.EnsureDataPresentClose();
			if (sqlpledgeheader.EnsureDataPresentCancelled)
				return;

			docwriter.MapFields_PledgeHeader(sqlpledgeheader);
			// Every row is offered to RowOKToProcess, which accepts all rows of this table.
			docwriter.RowOKToProcess += new ExtCore_Delegate_RowOKToProcess(RowOKToProcess);

			docwriter.Launch(formContainer);

			// After the writer is launched, this pass over the view throws ExtCore_Exception if an
			// included row has a pledge strength outside the four enum members; valid values fall
			// through with no action.
			for (intIndex = 0; intIndex < sqlpledgeheader.dataview.Count; intIndex++)
			{
				sqlpledgeheader.GetDataThruView(intIndex);
				if (!sqlpledgeheader.RowIncluded) continue;

				switch (sqlpledgeheader.PledgeStrength.Data)
				{
					case (int)TrlCore_Enum_PledgeStrength.OpenBid:
						break;
					case (int)TrlCore_Enum_PledgeStrength.Soft:
						break;
					case (int)TrlCore_Enum_PledgeStrength.Firm:
						break;
					case (int)TrlCore_Enum_PledgeStrength.Guarnatee:
						break;
					default:
						throw new ExtCore_Exception();
				} // switch
			} // for intIndex

		} // OnClick_PrintPledgeLetters

		public void OnClick_SetConfirmationSent(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconnAudit = null;
			string strMessage;
			int    numberrowsupdated;
			DialogResult dlgReturn;
			int intIndex;

			strMessage = "This will set the confirmation-sent flag for all pledge records in current list.";

			numberrowsupdated = 0;

			// The user must confirm with OK; any other answer leaves every record untouched.
			dlgReturn = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
			if (dlgReturn != DialogResult.OK)
				return;

			// Makes sure the name columns and the confirmation flag are in the view before the
			// loop reads them; a cancelled load returns before any update.
			sqlpledgeheader.EnsureDataPresentOpen();
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.FirstName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.MiddleName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.LastName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.PledgeConfirmationSent);
			sqlpledgeheader.EnsureDataPresentClose();
			if (sqlpledgeheader.EnsureDataPresentCancelled) return;

			// The progress display is sized to the full view count and is closed in the finally
			// block even if an update throws.
			ProgressOpen(sqlpledgeheader.ViewRowCount);
			try
			{

				for (intIndex = 0; intIndex < sqlpledgeheader.ViewRowCount; intIndex++)
				{
					sqlpledgeheader.GetDataThruView(intIndex);
					if (!sqlpledgeheader.RowIncluded) continue;

					// Rows already flagged are skipped, so the final count covers only rows
					// changed; e.g. 10 rows with 3 not included and 2 already sent reports 5
					// updated.
					if (sqlpledgeheader.PledgeConfirmationSent.Data == true) continue; // if already sent skip

					// Each row gets its own audit transaction; sqlconnAudit starts null and is
					// passed by reference so Begin and Commit share the same connection.
					sqlpledgeheader.BeginAuditTran(ref sqlconnAudit, sqlpledgeheader.TableId, sqlpledgeheader.PledgeHeaderId.Data, "Set confirmation-sent flag: " + sqlpledgeheader.GetDescription());

					sqlpledgeheader.PledgeConfirmationSent.Data = true;
					sqlpledgeheader.SqlUpdate(sqlconnAudit, sqlpledgeheader.PledgeHeaderId.Data);

					sqlpledgeheader.CommitAuditTran(ref sqlconnAudit);
					// SetData copies the new flag into the view row, and AcceptChanges marks that
					// DataRow unchanged because the database already holds the value.
					sqlpledgeheader.SetData();
					sqlpledgeheader.drow.AcceptChanges();

					numberrowsupdated++;
				} // for intIndex
			} finally {
				ProgressClose();
			} // try-finally


			ExtCore_Util.DisplayResult((ExtCore_Context)context, this, "Operation complete - " + numberrowsupdated.ToString() +
			                   " updated.");

		} // OnClick_SetConfirmationSent

		public void OnClick_SetEvent(object sender, EventArgs evArgs)
		{

			ExtCore_SqlConn sqlconn;
			int intEventId;
			TrlDesk_Compact_Contribution_EventChange compact;
			TrlCore_SqlTable_EventVoter sqlvoterevent;
			int intNumberRowsUpdated;
			int intRow;
			SqlResult sqlResult;
			int rc;

			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

            // The event picker is modal; returning on Cancel inside the try still frees the dialog
            // in the finally block.
            compact = new TrlDesk_Compact_Contribution_EventChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult == DialogResult.Cancel) return;
				// An ID of 0 is treated below as clearing the event: the column is set to null and
				// no event-voter link is made.
				intEventId = compact.ctlEvent.GetId();
			} finally {
				compact.FreeResources();
			}
			
			// Loads the name columns and EventId before the loop compares and updates them; a
			// cancelled load ends the action.
			sqlpledgeheader.EnsureDataPresentOpen();
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.FirstName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.MiddleName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.sqlvoter.LastName);
			sqlpledgeheader.EnsureSelected(sqlpledgeheader.EventId);
			sqlpledgeheader.EnsureDataPresentClose();
			if (sqlpledgeheader.EnsureDataPresentCancelled) return;

			// sqlvoterevent
			sqlvoterevent = new TrlCore_SqlTable_EventVoter(context);
			// Columns selected on the event-voter table ahead of the per-row read and insert.
			sqlvoterevent.SelectColumn(sqlvoterevent.ResponseTypeId);
			sqlvoterevent.SelectColumn(sqlvoterevent.DateCreated);
			sqlvoterevent.SelectColumn(sqlvoterevent.EventId);
			sqlvoterevent.SelectColumn(sqlvoterevent.ParticipantRoleType);
			sqlvoterevent.SelectColumn(sqlvoterevent.VoterEventId);
			sqlvoterevent.SelectColumn(sqlvoterevent.VoterId);

			// A null connection ends the action before any progress display or update.
			sqlconn = OpenBulkConnection(sqlpledgeheader.sqldatabase, "Update events assigned to pledges");
			if (sqlconn == null) return;

			try
			{

				ProgressOpen(sqlpledgeheader.ViewRowCount);
				try
				{
					intNumberRowsUpdated = 0;
					for (intRow = 0; intRow < sqlpledgeheader.ViewRowCount; intRow++)
					{
						sqlpledgeheader.GetDataThruView(intRow);
						if (!sqlpledgeheader.RowIncluded) continue;

						// Pledges already on the chosen event are skipped and not counted.
						if (sqlpledgeheader.EventId.Data == intEventId) continue;

						// The delegate holds one row's whole audit transaction; if the recovery
						// helper returns Cancel, the method returns at once, the finally blocks
						// close progress and the connection, and no result message is shown.
						sqlResult = ExtDesk_SqlRecovery.Execute((ExtCore_Context)context, this, sqlconn, delegate ()
						{
							sqlpledgeheader.BeginAuditTran(sqlconn, sqlpledgeheader.TableId, sqlpledgeheader.PledgeHeaderId.Data, "Set Event: " + sqlpledgeheader.GetDescription());

							// Event ID 0 writes a null EventId instead of the number 0.
							if (intEventId == 0)
								sqlpledgeheader.EventId.NullValue = true;
							else
								sqlpledgeheader.EventId.Data = intEventId;

							sqlpledgeheader.SqlUpdate(sqlconn, sqlpledgeheader.PledgeHeaderId.Data);

							// When an event is set, the voter is linked to it if no link exists:
							// Conditional is on only around the read, and a nonzero return code
							// leads to inserting a link with a Yes response, the Other role and
							// the pledge date as creation date.
							if (intEventId != 0)
							{
								sqlvoterevent.Conditional = true;
								rc = sqlvoterevent.Read_ByVoterIdEventId(sqlconn, sqlpledgeheader.VoterId.Data, sqlpledgeheader.EventId.Data);
								sqlvoterevent.Conditional = false;
								if (rc != 0)
								{
									sqlvoterevent.SqlInitialize();
									sqlvoterevent.VoterId.Data              = sqlpledgeheader.VoterId.Data;
									sqlvoterevent.EventId.Data              = sqlpledgeheader.EventId.Data;
									sqlvoterevent.ResponseTypeId.Data       = (int)TrlCore_Enum_ResponseType.Yes;
									sqlvoterevent.ParticipantRoleType.Data  = (int)TrlCore_Enum_EventParticipantType.Other;
									sqlvoterevent.DateCreated.Data          = sqlpledgeheader.PledgeDate.Data;
									sqlvoterevent.SqlInsert(sqlconn);
								}
							} // if

							sqlpledgeheader.CommitAuditTran(sqlconn);

							return SqlResult.OK;
						} // delegate
						);
						if (sqlResult == SqlResult.Cancel) return;

						// Copies the updated values back into the view row so the grid shows the
						// new event.
						sqlpledgeheader.SetData();

						intNumberRowsUpdated++;
					} // for intRow
				} finally {
					ProgressClose();
				} // progress try-finally
			} finally {
				// The bulk connection is closed on every path out of the loop, including a cancel
				// or an exception.
				sqlconn.Close();
			} // sql-conn try-finally

			ExtCore_Util.DisplayResult((ExtCore_Context)context, this, "Operation complete - " + intNumberRowsUpdated.ToString() +
			                                                   " updated.");
		} // OnClick_SetEvent

		/// <summary>
		/// Same preparation as OnClick_PrintPledgeLetters: empty-view guard, merge fields loaded,
		/// all rows accepted, then the writer is launched.
		/// </summary>
		public void OnClick_WriteConfirmationLetter(Object sender, EventArgs evArgs)
		{
			TrlDesk_Card_Letter docwriter;

			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyPledgeListError(context);
				return;
			}

			docwriter = new TrlDesk_Card_Letter(context,formContainer, sqlpledgeheader);
			docwriter.StrTransactionLogDescription = "Print Confirmation Pledge Letter: " + sqlpledgeheader.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;
			sqlpledgeheader.EnsureDataPresentOpen();
			sqlpledgeheader.EnsureSelected_MergeFields();
			sqlpledgeheader.EnsureDataPresentClose();
			if (sqlpledgeheader.EnsureDataPresentCancelled)
				return;

			docwriter.MapFields_PledgeHeader(sqlpledgeheader);
			docwriter.RowOKToProcess += new ExtCore_Delegate_RowOKToProcess(RowOKToProcess);
			docwriter.Launch(formContainer);
			
		} // OnClick_WriteConfirmationLetter

		/// <summary>
		/// Opens the Word letter dialog over the current list; PrepareMenu_File disables this item
		/// when export is not allowed.
		/// </summary>
		public void OnClick_WriteMSWordLetter(object sender, EventArgs evArgs)
		{
			TrlDesk_Compact_MSWordWriteLetter frmPrompt;

			if (sqlpledgeheader.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			frmPrompt           = new TrlDesk_Compact_MSWordWriteLetter(context, this);
			frmPrompt.sqltable  = sqlpledgeheader;
			frmPrompt.datagridunit = DataGridUnit;
			frmPrompt.LaunchAsModalDialog();
			frmPrompt.FreeResources();

		} // OnClick_WriteMSWordLetter


		// PREPARE CONTROLS SUBROUTINES -------------------------------------------


		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Sets the window title and sets AllowEdit to true again, as the constructor did.
			SetWindowTitle("Pledge Header List");
			AllowEdit = true;
		}


		

		// PREPARE MENU SUBROUTINES -----------------------------------------------

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton  menuedit, ExtDesk_ToolStripMenuItem  menueditinternalsi)
		{

		} // PrepareMenu_Edit

		/// <summary>
		/// Builds the File menu; the Update Event item appears only when the global mass-update
		/// setting is on.
		/// </summary>
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton  menufile, ExtDesk_ToolStripMenuItem  menufileinternalsi)
		{


			menufile.Add("Write Pledge Confirmation Letter...", OnClick_WriteConfirmationLetter);
			ExtDesk_ToolStripMenuItem menuitem;
			menuitem = menufile.Add("Write Letter Using Microsoft Word...", OnClick_WriteMSWordLetter);
			if (!context.global.AllowExport)
				menuitem.Enabled = false;
			menufile.Add("Set Confirmation Sent", OnClick_SetConfirmationSent);

			if (context.global.AllowMassUpdate)
			{
				menufile.Add("Update Event...", OnClick_SetEvent);
			}

		} // PrepareMenu_File


		// MISC SUBROUTINES -------------------------------------------------------

		public bool RowOKToProcess(ExtCore_SqlTable sqltable)
		{
			// Letter-writer callback: any table other than sqlpledgeheader throws, and every
			// pledge row is accepted.
			if (sqltable != sqlpledgeheader) throw new ExtCore_Exception();

			return true;
		}

		// SET HEADING ------------------------------------------------------------

		public override void SetHeading()
		{
			// Clears any existing columns first, so calling this again rebuilds the grid instead
			// of adding duplicates.
			DeleteAllColumns();

			CreateIncludeColumn();
			CreateTextBoxColumn(sqlpledgeheader.PledgeHeaderId, "ID", 50);
			CreateLinkColumn(sqlpledgeheader.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5);
			CreateLinkColumn(sqlpledgeheader.sqlvoter.LastName, "Last Name", 95);
			CreateLinkColumn(sqlpledgeheader.sqlvoter.FirstName, "First Name", 95);
			CreateLinkColumn(sqlpledgeheader.sqlvoter.MiddleName, "Middle Name", 19);

			// Columns created before this point (include, ID and voter name columns) stay visible
			// while scrolling sideways.
			FreezeColumn();

			CreateTextBoxColumn(sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc, "Pledge Strength", 75);
			CreateTextBoxColumn_Date(sqlpledgeheader.PledgeDate, "Pledge Date");
			CreateTextBoxColumn_Format2(sqlpledgeheader.Amount, "Pledge Amount", 70);
			// Each ActivateSummary_Total call follows one of the four amount columns, so totals
			// appear for pledged, received, written-off and open amounts.
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlpledgeheader.AmountReceived, "Amount Received", 70);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlpledgeheader.AmountWrittenOff, "Amount Written Off", 70);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlpledgeheader.AmountOpen, "Amount Open", 70);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format0(sqlpledgeheader.NumberScheduledPayments, "Number Scheduled Payments", 70);
			CreateTextBoxColumn_Date(sqlpledgeheader.FirstScheduledPaymentDate, "First Due Date");
			CreateTextBoxColumn_Date(sqlpledgeheader.LastScheduledPaymentDate, "Last Due Date");

			CreateTextBoxColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street, "Street", 120);
			CreateTextBoxColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street2, "Street 2", 80);
			CreateTextBoxColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.City, "City", 80);
			CreateTextBoxColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.State, context.globalLabel.General_State.Label, 35);
			CreateTextBoxColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.ZipCode, context.globalLabel.General_Zip.Label, 70);

			ExtDesk_DataGridViewPhoneColumn columnphonehome;
			columnphonehome = CreatePhoneColumn(sqlpledgeheader.sqlvoter.PhoneHome, "Home Phone", 100);
			// Home phone is the one column here explicitly made writable.
			columnphonehome.ReadOnly = false;

			CreateCheckBoxColumn(sqlpledgeheader.PledgeConfirmationSent, "Pledge Confirm- ation Sent", 50);

			// The handler registered for checkbox changes is OnChange_PledgeConfirmationSent.
			DataGridUnit.RegisterBoolChanged(OnChange_PledgeConfirmationSent);

			// The grid is made writable and the text, bool and decimal change events are routed to
			// the base-class handlers.
			DataGridUnit.ReadOnly                     = false;
			DataGridUnit.TextChanged                  += OnTextChanged;
			DataGridUnit.BoolChanged                  += OnBoolChanged;
			DataGridUnit.DecimalChanged               += OnDecimalChanged;
		} // SetHeading

		// SET SQL SELECT ---------------------------------------------------------

		public override void SetSqlSelect()
		{
			// Some selected columns have no grid column: VoterId feeds the user filter and the
			// event-link logic, and EventId is compared in OnClick_SetEvent.
			SelectClear();

			SelectColumn(sqlpledgeheader.Include);
			SelectColumn(sqlpledgeheader.VoterId);
			SelectColumn(sqlpledgeheader.PledgeHeaderId);
			SelectColumn(sqlpledgeheader.Amount);
			SelectColumn(sqlpledgeheader.AmountReceived);
			SelectColumn(sqlpledgeheader.AmountWrittenOff);
			SelectColumn(sqlpledgeheader.AmountOpen);
			SelectColumn(sqlpledgeheader.PledgeDate);
			SelectColumn(sqlpledgeheader.NumberScheduledPayments);
			SelectColumn(sqlpledgeheader.FirstScheduledPaymentDate);
			SelectColumn(sqlpledgeheader.LastScheduledPaymentDate);
			SelectColumn(sqlpledgeheader.EventId);
			SelectColumn(sqlpledgeheader.PledgeConfirmationSent);
			SelectColumn(sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc);
			SelectColumn(sqlpledgeheader.sqlvoter.ContactId);
			SelectColumn(sqlpledgeheader.sqlvoter.LastName);
			SelectColumn(sqlpledgeheader.sqlvoter.FirstName);
			SelectColumn(sqlpledgeheader.sqlvoter.MiddleName);
			SelectColumn(sqlpledgeheader.sqlvoter.PhoneHome);
			SelectColumn(sqlpledgeheader.sqlvoter.Employer);
			SelectColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street);
			SelectColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.Street2);
			SelectColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.City);
			SelectColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.State);
			SelectColumn(sqlpledgeheader.sqlvoter.sqladdressDefaultDisplay.ZipCode);

		} // SetSqlSelect

		// SET SQL WHERE ----------------------------------------------------------

		public override void SetSqlWhere()
		{
			// Builds the WHERE clause from the search and stores it on sqlpledgeheader.
			string strWhere;
			TrlCore_SqlTable_User sqluserLogon;

			sqluserLogon = context.global.sqluserLogon;

			// With search disabled, the table's existing strWhere is left unchanged.
			if (DisableSearch)
				return;

			strWhere = GetSql();
			// When the logged-on user has ApplyUserFilter set, the voter filter keyed on the
			// pledge's VoterId column is ANDed with the search condition.
			if (sqluserLogon.ApplyUserFilter.Data)
				strWhere = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlpledgeheader.VoterId.SqlColName), strWhere);
			sqlpledgeheader.strWhere = strWhere;
		} // SetSqlWhere
	} // TrlDesk_List_PledgeHeader







}
