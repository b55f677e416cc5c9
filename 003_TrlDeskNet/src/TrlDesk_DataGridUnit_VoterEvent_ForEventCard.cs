/*
 * Shows the participants of one event in an editable grid with toolbar filters for response,
 * financial support, attendance and role. Prepare builds the joined event-voter table and its data
 * table, then loads rows only when EventId is set, so an unsaved event shows an empty grid. New
 * and existing rows go through a modal card dialog, and the card's values are copied straight back
 * into the current data row instead of reloading the list. Every filter change rebuilds the full
 * row filter from all four drop-downs, then refreshes the summary row and the record count in the
 * title.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
	[SuppressMessage( "Style", "IDE1006:Naming Styles", Justification = "Pattern" )]
	[SuppressMessage( "Style", "CC0021:Use nameof", Justification = "Pattern" )]
	[SuppressMessage( "CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Pattern" )]
	public class TrlDesk_DataGridUnit_VoterEvent_ForEventCard : TrlDesk_DataGridUnit
	{
		public ExtDesk_ToolStripDropDownButton ctlAttend;
		public ExtDesk_ToolStripDropDownButton ctlFinancial;
		public ExtDesk_ToolStripDropDownButton ctlResponse;
		public ExtDesk_ToolStripDropDownButton ctlRole;

		public ExtDesk_ToolStripMenuItem ctlAttendDontKnow;
		public ExtDesk_ToolStripMenuItem ctlAttendNoEntry;
		public ExtDesk_ToolStripMenuItem ctlAttendNo;
		public ExtDesk_ToolStripMenuItem ctlAttendYes;

		public ExtDesk_ToolStripMenuItem ctlContributed;

		public ExtDesk_ToolStripMenuItem ctlNeither;
		public ExtDesk_ToolStripMenuItem ctlPledged;

		public ExtDesk_ToolStripMenuItem ctlResponseMaybe;
		public ExtDesk_ToolStripMenuItem ctlResponseNo;
		public ExtDesk_ToolStripMenuItem ctlResponseNone;
		public ExtDesk_ToolStripMenuItem ctlResponseYes;
		public ExtDesk_ToolStripMenuItem ctlSetAttendance;

		/// <summary>
		/// Zero means the event has no record yet, so adding participants is refused and no rows
		/// are loaded or refreshed.
		/// </summary>
		public int EventId = 0;
		/// <summary>
		/// Stays null until Prepare_CreateTable runs, and that method throws if this is already
		/// set, so the table is built once per grid.
		/// </summary>
		public TrlCore_SqlTable_EventVoter sqlvoterevent = null;
		
		public TrlDesk_DataGridUnit_VoterEvent_ForEventCard( TrlCore_Context context ) : base( context )
		{
			// These options are set before PrepareBase so that the base setup sees them.
			AllowExport = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;
			ShowToolStrip = true;
			ShowNewButton = true;
			ShowRefreshButton = true;
			ShowIncludeColumn = true;
			ShowSummary = true;
			ShowSortFilterFormatButtons = true;
			MultiSelect = true;
			PrepareBase();
		}

		/// <summary>
		/// Adds a participant through the card dialog and then appends the new record as a row in
		/// the local data table, so the grid updates without a database reload.
		/// </summary>
		public override void ActionNew()
		{
			if( EventId == 0 )
			{
				ExtDesk_Util.DisplayError( "Please save event before adding participants." ); 
				return;
			}

			var cardVoterEventFromEvent = new TrlDesk_Card_VoterEventFromEvent( context, panelformOwner );
			cardVoterEventFromEvent.formCreator = formContainer;
			// RecordID 0 opens the card in create mode for the current event.
			cardVoterEventFromEvent.RecordID = 0;
			cardVoterEventFromEvent.EventId = EventId;
			cardVoterEventFromEvent.Prepare();
			cardVoterEventFromEvent.LaunchAsModalDialog();

			// The finally block frees the card on every path out of the try, including the early
			// return on Cancel.
			try
			{
				if( cardVoterEventFromEvent.DialogResult == DialogResult.Cancel )
				{
					// action Cancel
					return;
				}

				// A separate voter table reads the name and employer columns by VoterId, because
				// the card's record does not carry these joined columns.
				var sql = new TrlCore_SqlTable_Voter( context );
				sql.SelectColumn( sql.ContactId );
				sql.SelectColumn( sql.LastName );
				sql.SelectColumn( sql.FirstName );
				sql.SelectColumn( sql.MiddleName );
				sql.SelectColumn( sql.Employer );

				// Resets the grid table's column values before filling them, so no values from the
				// previously current row leak into the new one.
				sqlvoterevent.SqlInitialize();
				sqlvoterevent.Include.Data = true;

				sqlvoterevent.VoterEventId.Data = cardVoterEventFromEvent.sqlvoterevent.VoterEventId.Data;
				sqlvoterevent.VoterId.Data = cardVoterEventFromEvent.sqlvoterevent.VoterId.Data;
				sqlvoterevent.EventId.Data = EventId;
				sqlvoterevent.ResponseTypeId.Data = cardVoterEventFromEvent.sqlvoterevent.ResponseTypeId.Data;
				// Description columns are filled from the card's combo text so the joined columns
				// show the right labels without a reload.
				sqlvoterevent.sqlresponsetype.ResponseTypeDescription.Text = cardVoterEventFromEvent.ctlResponse.Text;
				sqlvoterevent.DateCreated.AssignIfDifferent( cardVoterEventFromEvent.sqlvoterevent.DateCreated );
				sqlvoterevent.DateResponded.AssignIfDifferent( cardVoterEventFromEvent.sqlvoterevent.DateResponded );
				sqlvoterevent.ParticipantRoleType.Data = cardVoterEventFromEvent.sqlvoterevent.ParticipantRoleType.Data;
				sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.Text = cardVoterEventFromEvent.ctlRole.Text;
				sqlvoterevent.User001.AssignIfDifferent( cardVoterEventFromEvent.sqlvoterevent.User001 );
				sqlvoterevent.User002.AssignIfDifferent( cardVoterEventFromEvent.sqlvoterevent.User002 );
				sqlvoterevent.Comment.AssignIfDifferent( cardVoterEventFromEvent.sqlvoterevent.Comment );

				sql.SqlRead( null, sqlvoterevent.VoterId.Data );
				sqlvoterevent.sqlvoter.ContactId.Data = sql.ContactId.Data;
				sqlvoterevent.sqlvoter.LastName.Text = sql.LastName.Text;
				sqlvoterevent.sqlvoter.FirstName.Text = sql.FirstName.Text;
				sqlvoterevent.sqlvoter.MiddleName.Text = sql.MiddleName.Text;
				sqlvoterevent.sqlvoter.Employer.Text = sql.Employer.Text;
				// CreateDataRow is called only after every column, including the voter columns,
				// has been assigned.
				sqlvoterevent.CreateDataRow();

				PrepareSummaryGrid_Refresh();
				SetTitle();
			}
			finally
			{
				cardVoterEventFromEvent.FreeResources();
			}
		}

		/// <summary>
		/// Unlike LoadData, this clears the table and rebuilds its select list first. The column
		/// check runs before and after the rebuild.
		/// </summary>
		public override void ActionRefresh()
		{
			if( EventId == 0 )
			{
				return;
			}

			sqlvoterevent.SqlClear();
			sqlvoterevent.VerifyColumnsInSyncWithDescriptors();
			sqlvoterevent.SelectRebuild();
			sqlvoterevent.VerifyColumnsInSyncWithDescriptors();

			var taskForm = new TrlDesk_Compact_LoadVoterEvents_ForEvent( context, this );
			taskForm.EventID = EventId;
			taskForm.sqlvoterevent = sqlvoterevent;
			taskForm.LaunchAsModalDialog();
			taskForm.FreeResources();

			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			SetTitle();
		}

		/// <summary>
		/// Returns true when every Role menu item is checked, and also when the menu is empty. It
		/// casts every drop-down item, so only menu items may be added to ctlRole.
		/// </summary>
		public bool AllRoleItemsAreChecked()
		{
			ExtDesk_ToolStripMenuItem menuitem;
			bool result = true;
			for( int row = 0; row < ctlRole.DropDownItems.Count; row++ )
			{
				menuitem = ( ExtDesk_ToolStripMenuItem ) ctlRole.DropDownItems[row];
				if( !menuitem.Checked )
				{
					result = false;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Builds one row filter by AND-ing the four categories: Response, Financial, Attendance
		/// and Role. Inside a category the checked items are OR-ed. A category whose items are all
		/// checked adds nothing.
		/// </summary>
		public void Filter()
		{
			ExtDesk_ToolStripMenuItem menuitem;

			string strFilter = "";
			string strRole = "";
			string strFinancial = "";

			// process Response
			if( ctlResponseYes.Checked && ctlResponseNo.Checked && ctlResponseMaybe.Checked && ctlResponseNone.Checked )
			{
				// all checked, no filter requried
			}
			else
			{
				if( ctlResponseYes.Checked )
				{
					// Each checked response adds its own ResponseTypeId value, and None matches 0.
					// For example, with only Yes and Maybe checked the category is ResponseTypeId
					// = 1 OR ResponseTypeId = 3.
					strRole = TrlCore_SqlTable.StringFromRelationOr( context, strRole, sqlvoterevent.ResponseTypeId.GridColName, "=", 1 );
				}

				if( ctlResponseNo.Checked )
				{
					strRole = TrlCore_SqlTable.StringFromRelationOr( context, strRole, sqlvoterevent.ResponseTypeId.GridColName, "=", 2 );
				}

				if( ctlResponseMaybe.Checked )
				{
					strRole = TrlCore_SqlTable.StringFromRelationOr( context, strRole, sqlvoterevent.ResponseTypeId.GridColName, "=", 3 );
				}

				if( ctlResponseNone.Checked )
				{
					strRole = TrlCore_SqlTable.StringFromRelationOr( context, strRole, sqlvoterevent.ResponseTypeId.GridColName, "=", 0 );
				}

				// When every response item is unchecked, the category becomes VoterId = 0 rather
				// than staying empty.
				if( strRole == "" )
				{
					strRole = TrlCore_SqlTable.StringFromRelation( context, sqlvoterevent.VoterId.GridColName, "=", 0 );
				}
			}

			// include response filter with main filter
			strFilter = TrlCore_SqlTable.StringFromAnd( context, strFilter, strRole );

			// process Financial
			if( context.global.AllowRead_Contribution )
			{
				if( ctlPledged.Checked && ctlContributed.Checked && ctlNeither.Checked )
				{
					// all checked, no filter requried
				}
				else
				{
					if( ctlPledged.Checked )
					{
						strFinancial = TrlCore_SqlTable.StringFromRelationOr( context, strFinancial, sqlvoterevent.PledgeTotal.GridColName, "<>", 0 );
					}

					if( ctlContributed.Checked )
					{
						strFinancial = TrlCore_SqlTable.StringFromRelationOr( context, strFinancial, sqlvoterevent.ContributionTotal.GridColName, "<>", 0 );
					}

					if( ctlNeither.Checked )
					{
						// Neither means both totals are zero, grouped as one term. With Pledged
						// and Neither checked the category is PledgeTotal <> 0 OR (PledgeTotal = 0
						// AND ContributionTotal = 0).
						string strNeither = TrlCore_SqlTable.StringFromRelation( context, sqlvoterevent.PledgeTotal.GridColName, "=", 0 );
						strNeither = TrlCore_SqlTable.StringFromRelationAnd( context, strNeither, sqlvoterevent.ContributionTotal.GridColName, "=", 0 );
						strFinancial = TrlCore_SqlTable.StringFromOr( context, strFinancial, strNeither );
					}

					if( strFinancial == "" )
					{
						strFinancial = TrlCore_SqlTable.StringFromRelation( context, sqlvoterevent.VoterId.GridColName, "=", 0 );
					}
				}

				// include financial filter with main filter
				strFilter = TrlCore_SqlTable.StringFromAnd( context, strFilter, strFinancial );
			}

			// process Attend
			string strTemp = "";
			// The attendance items match fixed DidTheyActuallyAttendId values, and the no-entry
			// item matches a null column.
			if( ctlAttendYes.Checked && ctlAttendNo.Checked && ctlAttendDontKnow.Checked && ctlAttendNoEntry.Checked )
			{
				// all checked, no filter requried
			}
			else
			{
				if( ctlAttendDontKnow.Checked )
				{
					strTemp = TrlCore_SqlTable.StringFromRelationOr( context, strTemp, sqlvoterevent.DidTheyActuallyAttendId.GridColName, "=", 47220 );
				}

				if( ctlAttendYes.Checked )
				{
					strTemp = TrlCore_SqlTable.StringFromRelationOr( context, strTemp, sqlvoterevent.DidTheyActuallyAttendId.GridColName, "=", 47218 );
				}

				if( ctlAttendNo.Checked )
				{
					strTemp = TrlCore_SqlTable.StringFromRelationOr( context, strTemp, sqlvoterevent.DidTheyActuallyAttendId.GridColName, "=", 47219 );
				}

				if( ctlAttendNoEntry.Checked )
				{
					strTemp = TrlCore_SqlTable.StringFromNullOr( context, strTemp, sqlvoterevent.DidTheyActuallyAttendId.GridColName );
				}
			}

			// include attend filter with main filter
			strFilter = TrlCore_SqlTable.StringFromAnd( context, strFilter, strTemp );

			// process Role
			strRole = "";
			// strRole is reset before this point because it has already held the response
			// category.
			if( AllRoleItemsAreChecked() )
			{
				// all checked, no filter requried
			}
			else
			{
				for( int row = 0; row < ctlRole.DropDownItems.Count; row++ )
				{
					menuitem = ( ExtDesk_ToolStripMenuItem ) ctlRole.DropDownItems[row];
					if( menuitem.Checked )
					{
						// Uses the ID stored on each menu item by PrepareToolStrip_Role, where
						// <not set> carries 0.
						strRole = TrlCore_SqlTable.StringFromRelationOr( context, strRole, sqlvoterevent.ParticipantRoleType.GridColName, "=", menuitem.ID );
					}
				}
			}

			// include role filter with main filter
			strFilter = TrlCore_SqlTable.StringFromAnd( context, strFilter, strRole );

			// Applies the combined string through the base Filter overload, then refreshes the
			// totals and the record count so both match the filtered rows.
			Filter( strFilter );

			PrepareSummaryGrid_Refresh();
			SetTitle();
		}

		/// <summary>
		/// Loads the event's rows through a modal progress task that fills sqlvoterevent for
		/// EventID. It assumes the data table already exists.
		/// </summary>
		public override void LoadData()
		{
			var taskForm = new TrlDesk_Compact_LoadVoterEvents_ForEvent( context, this );
			taskForm.EventID = EventId;
			taskForm.sqlvoterevent = sqlvoterevent;
			taskForm.LaunchAsModalDialog();
			taskForm.FreeResources();

			SetAutoSizeRowsAsAppropriate();
		}

		/// <summary>
		/// The four handlers share one pattern: they recompute the whole filter, show the lightning
		/// icon while any item in their menu is unchecked, and reopen the drop-down so several
		/// items can be toggled in a row.
		/// </summary>
		public void OnCheckedChanged_Attend( object sender, EventArgs eventargs )
		{
			Filter();

			if( ctlAttendYes.Checked && ctlAttendNo.Checked && ctlAttendDontKnow.Checked && ctlAttendNoEntry.Checked )
				ctlAttend.Image = null;
			else
				ctlAttend.Image = ExtDesk_Icon.lightning_bolt_16;

			ctlAttend.ShowDropDown();
		}

		public void OnCheckedChanged_Financial( object sender, EventArgs eventargs )
		{
			Filter();

			if( ctlPledged.Checked && ctlContributed.Checked && ctlNeither.Checked)
				ctlFinancial.Image = null;
			else
				ctlFinancial.Image = ExtDesk_Icon.lightning_bolt_16;

			ctlFinancial.ShowDropDown();
		}

		public void OnCheckedChanged_Response( object sender, EventArgs eventargs )
		{
			Filter();

			if( ctlResponseYes.Checked && ctlResponseNo.Checked && ctlResponseMaybe.Checked && ctlResponseNone.Checked )
				ctlResponse.Image = null;
			else
				ctlResponse.Image = ExtDesk_Icon.lightning_bolt_16;

			ctlResponse.ShowDropDown();
		}

		public void OnCheckedChanged_Role( object sender, EventArgs eventargs )
		{
			Filter();

			if( AllRoleItemsAreChecked() )
				ctlRole.Image = null;
			else
				ctlRole.Image = ExtDesk_Icon.lightning_bolt_16;

			ctlRole.ShowDropDown();
		}

		/// <summary>
		/// Opens the attendance task on the grid's table. The menu text says it acts on the
		/// included participants.
		/// </summary>
		public void OnClick_SetAttendance( object sender, EventArgs eventargs )
		{
			var taskForm = new TrlDesk_Compact_SetAttendance( context, this, sqlvoterevent );
			taskForm.LaunchAsModalDialog();
			taskForm.FreeResources();
		}

		/// <summary>
		/// Registered as the link handler for several columns, and it edits the record whose
		/// VoterEventId is intId. Changes are written into the current data row, so the clicked row
		/// must be current.
		/// </summary>
		public void OpenExisting( int intRow, int intId )
		{
			// launch card at current row position
			var cardVoterEvent = new TrlDesk_Card_VoterEventFromEvent( context, panelformOwner );
			cardVoterEvent.formCreator = formContainer;

			cardVoterEvent.RecordID = intId;
			cardVoterEvent.PublishDelete = false;
			// ReadConditionally lets the card report a missing record through InitializationError
			// instead of failing. The grid then tells the user the record was deleted after the
			// list was loaded.
			cardVoterEvent.ReadConditionally = true;
			cardVoterEvent.Prepare();

			if( cardVoterEvent.InitializationError )
			{
				ExtCore_Util.DisplayError_RecordDeletedSinceListCreated( context );
				return;
			}

			cardVoterEvent.LaunchAsModalDialog();

			try
			{
				if( cardVoterEvent.DialogResult == DialogResult.Cancel )
				{
					// action Cancel
					return;
				}

				// capture discrepancies between data table and BAM user
				if( cardVoterEvent.DeleteOccurred )
				{
					// A delete made in the card removes only the current grid row, then resizes
					// the summary grid to the new row count.
					sqlvoterevent.DeleteCurrentDataRow();
					PrepareSummaryGrid_Size();
					return;
				}

				// moves updated keys to the data table
				sqlvoterevent.ResponseTypeId.AssignIfDifferent( cardVoterEvent.ctlResponse.GetId() );
				sqlvoterevent.sqlresponsetype.ResponseTypeDescription.AssignIfDifferent( cardVoterEvent.ctlResponse.Text );
				sqlvoterevent.sqlattendtype.Description.AssignIfDifferent( cardVoterEvent.ctlDidTheyActuallyAttend.Text );

				// The role is copied only when the card has a selection. With SelectedIndex -1 the
				// row keeps its previous role and description.
				if( cardVoterEvent.ctlRole.SelectedIndex != -1 )
				{
					sqlvoterevent.ParticipantRoleType.AssignIfDifferent( cardVoterEvent.ctlRole.GetId() );
					sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.AssignIfDifferent( cardVoterEvent.ctlRole.Text );
				}
				sqlvoterevent.DateResponded.AssignIfDifferent( cardVoterEvent.sqlvoterevent.DateResponded );
				sqlvoterevent.User001.AssignIfDifferent( cardVoterEvent.sqlvoterevent.User001 );
				sqlvoterevent.User002.AssignIfDifferent( cardVoterEvent.sqlvoterevent.User002 );
				sqlvoterevent.Comment.AssignIfDifferent( cardVoterEvent.sqlvoterevent.Comment );

				// assure any system assigned values are represented on screen / form
				sqlvoterevent.SetData();

				// required to detect updates processed by the card form via the BAM user
				sqlvoterevent.GetData();
			}
			finally
			{
				cardVoterEvent.FreeResources();
			}
		}

		/// <summary>
		/// The order of steps matters: the table must exist before formatting and before
		/// CreateDataTable, and rows load only for a saved event. Title, summary and handlers are
		/// set up after loading so they see the loaded rows.
		/// </summary>
		public void Prepare()
		{
			Prepare_CreateTable();
			Prepare_Format( sqlvoterevent );

			sqlvoterevent.CreateDataTable();

			if( EventId != 0 )
				LoadData();

			SetTitle();
			PrepareSummaryGrid();
			PrepareHandlers();
		}

		public override ExtCore_SqlTable Prepare_CreateTable()
		{
			if( sqlvoterevent != null )
			{
				throw new ExtCore_Exception( "redundant Prepare Table request" );
			}

			// Inner joins to event and response type and outer joins for role, attendance, voter
			// and guest-of. Rows with no matching value in an outer-joined table are still listed.
			sqlvoterevent = new TrlCore_SqlTable_EventVoter( context );
			sqlvoterevent.Join_Event();
			sqlvoterevent.JoinOuter_EventParticipantType();
			sqlvoterevent.Join_ResponseType();
			sqlvoterevent.JoinOuter_AttendType();
			sqlvoterevent.JoinOuter_Voter();
			sqlvoterevent.JoinOuter_Voter_GuestOf();
			// The suffix tells the guest-of voter's columns apart from the participant's own voter
			// columns.
			sqlvoterevent.sqlvoterGuestOf.DisplayName += " [Guest Of]";
			sqlvoterevent.sqlvoter.JoinSearchTables();
			sqlvoterevent.sqlvoter.LinksEnabled = true;
			sqlvoterevent.sqlvoterGuestOf.LinksEnabled = true;
			sqlvoterevent.sqlattendtype.LinksEnabled = true;
			sqlvoterevent.sqlresponsetype.LinksEnabled = true;
			sqlvoterevent.sqleventparticipanttype.LinksEnabled = true;
			// Clicking any of these cells calls OpenExisting with the row's VoterEventId, so each
			// of these columns opens the same card.
			sqlvoterevent.VoterEventId.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.Comment.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.User001.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.User002.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.sqlattendtype.Description.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.sqlresponsetype.ResponseTypeDescription.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );
			sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription.RegisterLink( OpenExisting, sqlvoterevent.VoterEventId );

			sqlvoterevent.SetOwner( panelformOwner );

			return sqlvoterevent;
		}

		/// <summary>
		/// Rebuilds the default column layout. Columns that depend on permissions or settings use
		/// the same conditions as Prepare_SystemSelect, so every column shown is also selected.
		/// </summary>
		public override void Prepare_SystemFormat()
		{
			DeleteAllColumns();
			CreateIncludeColumn(); // important assure row can be included on a report

			CreateTextBoxColumn( sqlvoterevent.VoterEventId, context.global.VoterTitle + " Event ID", 5 );
			CreateLinkColumn( sqlvoterevent.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5 );
			CreateLinkColumn( sqlvoterevent.sqlvoter.LastName, "Last Name", 80 );
			CreateLinkColumn( sqlvoterevent.sqlvoter.FirstName, "First Name", 80 );
			CreateLinkColumn( sqlvoterevent.sqlvoter.MiddleName, "MI", 25 );
			// Freeze is called right after the ID and name columns.
			Freeze();
			CreateTextBoxColumn_Date( sqlvoterevent.DateCreated, "Date Created" );

			// The ID columns have width 0, while their description columns beside them carry the
			// visible text.
			CreateLinkColumn( sqlvoterevent.ResponseTypeId, "RSVP Response Id", 0 );
			CreateLinkColumn( sqlvoterevent.sqlresponsetype.ResponseTypeDescription, "RSVP Response", 60 );
			CreateTextBoxColumn_Date( sqlvoterevent.DateResponded, "Date Responded" );

			CreateTextBoxColumn_Format0( sqlvoterevent.TicketsPurchased, "Tickets Purch- ased", 50 );
			// ActivateSummary_Total follows each column that gets a total in the summary row.
			ActivateSummary_Total();
			CreateTextBoxColumn_Format0( sqlvoterevent.TicketsAssigned, "Tickets Under Name", 50 );
			ActivateSummary_Total();

			CreateLinkColumn( sqlvoterevent.DidTheyActuallyAttendId, "Did They Attend ID", 0 );
			CreateLinkColumn( sqlvoterevent.sqlattendtype.Description, "Did They Attend", 72 );

			if( context.global.AllowRead_Contribution )
			{
				CreateTextBoxColumn_Format2( sqlvoterevent.PledgeTotal, "Pledged", 65 );
				ActivateSummary_Total();
				CreateTextBoxColumn_Format2( sqlvoterevent.OpenPledgeTotal, "Open Pledges", 65 );
				ActivateSummary_Total();
				CreateTextBoxColumn_Format2( sqlvoterevent.ContributionTotal, "Contributed", 65 );
				ActivateSummary_Total();
				CreateTextBoxColumn_Format2( sqlvoterevent.OpenPledgePLUSContribution, "Open Pledges + Contributed", 65 );
				ActivateSummary_Total();
			}

			// Hours are shown only when time-log events are supported and the user may read time
			// logs.
			if( context.global.SupportTimeLogEvents )
			{
				if( context.global.AllowRead_TimeLog )
				{
					CreateTextBoxColumn_Format2( sqlvoterevent.TimeTotal, "Hours", 60 );
					ActivateSummary_Total();
				}
			}

			CreateLinkColumn( sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription, "Participant Role", 65 );
			CreateTextBoxColumn( sqlvoterevent.sqlvoter.Employer, context.globalLabel.Voter_Employer.Label, 100 );
			CreateLinkColumn( sqlvoterevent.User001, context.globalLabel.VoterEvent_User001.Label, 120 );
			CreateLinkColumn( sqlvoterevent.User002, context.globalLabel.VoterEvent_User002.Label, 10 );
			CreateLinkColumn( sqlvoterevent.Comment, "Comment", 120 );
			CreateTextBoxColumn( sqlvoterevent.sqlvoter.EmailAddress, "Email", 120 );
		}

		/// <summary>
		/// Lists the columns the grid query reads. Include comes first so each row can be marked
		/// for reports, and joined description columns are read for display.
		/// </summary>
		public override void Prepare_SystemSelect()
		{
			sqlvoterevent.SelectColumn( sqlvoterevent.Include );

			sqlvoterevent.SelectColumn( sqlvoterevent.VoterEventId );
			sqlvoterevent.SelectColumn( sqlvoterevent.VoterId );
			sqlvoterevent.SelectColumn( sqlvoterevent.EventId );

			// The financial totals are selected under the same permission that shows their columns
			// and the Financial filter.
			if( context.global.AllowRead_Contribution )
			{
				sqlvoterevent.SelectColumn( sqlvoterevent.PledgeTotal );
				sqlvoterevent.SelectColumn( sqlvoterevent.OpenPledgeTotal );
				sqlvoterevent.SelectColumn( sqlvoterevent.ContributionTotal );
				sqlvoterevent.SelectColumn( sqlvoterevent.OpenPledgePLUSContribution );
			}

			if( context.global.SupportTimeLogEvents )
			{
				if( context.global.AllowRead_TimeLog )
					sqlvoterevent.SelectColumn( sqlvoterevent.TimeTotal );
			}

			sqlvoterevent.SelectColumn( sqlvoterevent.DateCreated );
			sqlvoterevent.SelectColumn( sqlvoterevent.DateResponded );
			sqlvoterevent.SelectColumn( sqlvoterevent.DidTheyActuallyAttendId );
			sqlvoterevent.SelectColumn( sqlvoterevent.Comment );
			sqlvoterevent.SelectColumn( sqlvoterevent.GuestCount );
			sqlvoterevent.SelectColumn( sqlvoterevent.User001 );
			sqlvoterevent.SelectColumn( sqlvoterevent.User002 );
			sqlvoterevent.SelectColumn( sqlvoterevent.ParticipantRoleType );
			sqlvoterevent.SelectColumn( sqlvoterevent.ResponseTypeId );
			sqlvoterevent.SelectColumn( sqlvoterevent.TicketsAssigned );
			sqlvoterevent.SelectColumn( sqlvoterevent.TicketsPurchased );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqleventparticipanttype.ParticipantTypeDescription );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.ContactId );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.FirstName );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.LastName );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.MiddleName );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.Employer );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlvoter.EmailAddress );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlresponsetype.ResponseTypeDescription );
			sqlvoterevent.SelectColumn( sqlvoterevent.sqlattendtype.Description );
		}

		/// <summary>
		/// Adds the four filter drop-downs after the base buttons. Every filter item starts
		/// checked, so the grid opens unfiltered and Filter adds nothing until an item is cleared.
		/// </summary>
		public override void PrepareToolStrip( ExtDesk_ToolStrip toolstrip )
		{
			base.PrepareToolStrip( toolstrip );
			toolstrip.AddSeparator();

			ctlResponse = toolstrip.AddDropDownButton( "Response", "Filter by event response type." );
			ctlResponseYes = ctlResponse.Add( "Yes", OnCheckedChanged_Response );
			ctlResponseYes.CheckOnClick = true;
			ctlResponseYes.Checked = true;
			ctlResponseNo = ctlResponse.Add( "No", OnCheckedChanged_Response );
			ctlResponseNo.CheckOnClick = true;
			ctlResponseNo.Checked = true;
			ctlResponseMaybe = ctlResponse.Add( "Maybe", OnCheckedChanged_Response );
			ctlResponseMaybe.CheckOnClick = true;
			ctlResponseMaybe.Checked = true;
			ctlResponseNone = ctlResponse.Add( "<none>", OnCheckedChanged_Response );
			ctlResponseNone.CheckOnClick = true;
			ctlResponseNone.Checked = true;

			// ctlFinancial and its items are created only with contribution read permission;
			// Filter reads them only under the same check.
			if( context.global.AllowRead_Contribution )
			{
				ctlFinancial = toolstrip.AddDropDownButton( "Financial", "Filter by financial support." );
				ctlContributed = ctlFinancial.Add( "Contributed", OnCheckedChanged_Financial );
				ctlContributed.CheckOnClick = true;
				ctlContributed.Checked = true;
				ctlPledged = ctlFinancial.Add( "Pledged", OnCheckedChanged_Financial );
				ctlPledged.CheckOnClick = true;
				ctlPledged.Checked = true;
				ctlNeither = ctlFinancial.Add( "Neither", OnCheckedChanged_Financial );
				ctlNeither.CheckOnClick = true;
				ctlNeither.Checked = true;
			}

			ctlAttend = toolstrip.AddDropDownButton( "Attendance", "Filter by event attendance." );
			ctlAttendDontKnow = ctlAttend.Add( "Don't know", OnCheckedChanged_Attend );
			ctlAttendDontKnow.CheckOnClick = true;
			ctlAttendDontKnow.Checked = true;
			ctlAttendYes = ctlAttend.Add( "Yes", OnCheckedChanged_Attend );
			ctlAttendYes.CheckOnClick = true;
			ctlAttendYes.Checked = true;
			ctlAttendNo = ctlAttend.Add( "No", OnCheckedChanged_Attend );
			ctlAttendNo.CheckOnClick = true;
			ctlAttendNo.Checked = true;
			ctlAttendNoEntry = ctlAttend.Add( "<none>", OnCheckedChanged_Attend );
			ctlAttendNoEntry.CheckOnClick = true;
			ctlAttendNoEntry.Checked = true;
			// The divider and the Set attendance command sit in the Attendance drop-down.
			// AllRoleItemsAreChecked casts every item, so the Role menu must hold only menu items.
			ctlAttend.CreateDivider();
			ctlSetAttendance = ctlAttend.Add( "Set attendance...", "Set the attendance for all included event participants", ExtDesk_Icon.updatelist16, OnClick_SetAttendance );

			ctlRole = toolstrip.AddDropDownButton( "Role", "Filter by participant role." );
			PrepareToolStrip_Role(); // need to have assigned event ID prior to sql selects
		}

		/// <summary>
		/// Fills the Role menu from the shared participant-type table. Each item stores its
		/// ParticipantTypeId in ID for use in Filter.
		/// </summary>
		public void PrepareToolStrip_Role()
		{
			TrlCore_SqlTable_EventParticipantType sql = context.global.sqldatabasePrimary.sqleventparticipanttypes;
			for( int row = 0; row < sql.dtable.Rows.Count; row++ )
			{
				sql.GetData( row );
				// Rows with ID 0 are skipped here because a single <not set> item with ID 0 is
				// always added at the end.
				if( sql.ParticipantTypeId.Data == 0 ) // skip the unassigned type as this will be handled
					continue;

				var menu = ctlRole.Add( sql.ParticipantTypeDescription.Text, OnCheckedChanged_Role );
				menu.CheckOnClick = true;
				menu.Checked = true;
				menu.ID = sql.ParticipantTypeId.Data;
			}

			// add the less common value that means not set
			var menuNotSet = ctlRole.Add( "<not set>", OnCheckedChanged_Role );
			menuNotSet.CheckOnClick = true;
			menuNotSet.Checked = true;
			menuNotSet.ID = 0;
		}

		/// <summary>
		/// Uses the data view's count, so the title shows the rows left after the current filter,
		/// for example "[12 records found]".
		/// </summary>
		public void SetTitle()
		{
			SetCaptionText( context.global.VoterTitlePlural + " [" + sqlvoterevent.dataview.Count.ToString() + " records found]" );
		}
	}
}
