/*
 * Shows the voters linked to one organization in a read-only grid and lets the user add or remove
 * those links. PrepareTable builds a query of the organization-voter table joined to voter
 * columns, and Prepare binds it to the grid and wires the drag, click and context-menu handlers.
 * Dropping a voter id on the grid reads that voter, checks for an existing link for OrgId, inserts
 * one inside an audit transaction, and then appends a matching row through CreateNewRow. The
 * Disassociate menu item deletes the link for the clicked row and removes that row from the view.
 * PrepareTable must run before CreateNewRow or the handlers, because they use the shared
 * sqlorgvoter and sqlvoter fields.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_OrgVoter : TrlDesk_DataGridUnit
	{
		//
		// attributes
		//
		public int OrgId;
		/// <summary>
		/// Holds the grid's own joined table; sqlvoter is the voter side of that join, so its
		/// columns are the grid's columns.
		/// </summary>
		public TrlCore_SqlTable_OrgVoter sqlorgvoter;
		public TrlCore_SqlTable_Voter sqlvoter;

		//
		// construction
		//
		public TrlDesk_DataGridUnit_OrgVoter(TrlCore_Context context) : base(context)
		{
			AllowExport = context.global.AllowExport;
			PrepareBase();
		}

		//
		// methods
		//
		public void CreateNewRow(TrlCore_SqlTable_OrgVoter sqlorgvoterFrom, TrlCore_SqlTable_Voter sqlvoterFrom)
		{
			// Resets the grid table's row buffer, then copies the link id and each displayed voter
			// field from the source tables. CreateDataRow then adds the row, so the new link shows
			// without re-reading the grid.
			sqlorgvoter.SqlInitialize();
			sqlorgvoter.OrgVoterId.Data = sqlorgvoterFrom.OrgVoterId.Data;
			sqlorgvoter.sqlvoter.ContactId.Data = sqlvoterFrom.ContactId.Data;

			sqlorgvoter.sqlvoter.LastName.Text = sqlvoterFrom.LastName.Text;
			sqlorgvoter.sqlvoter.FirstName.Text = sqlvoterFrom.FirstName.Text;
			sqlorgvoter.sqlvoter.MiddleName.Text = sqlvoterFrom.MiddleName.Text;
			sqlorgvoter.sqlvoter.PhoneHome.Text = sqlvoterFrom.PhoneHome.Text;
			sqlorgvoter.sqlvoter.PhoneCell.Text = sqlvoterFrom.PhoneCell.Text;
			sqlorgvoter.sqlvoter.PhoneBus.Text = sqlvoterFrom.PhoneBus.Text;
			sqlorgvoter.sqlvoter.PhoneBusExt.Text = sqlvoterFrom.PhoneBusExt.Text;
			sqlorgvoter.sqlvoter.EmailAddress.Text = sqlvoterFrom.EmailAddress.Text;
			sqlorgvoter.sqlvoter.EmailListFlag.Data = sqlvoterFrom.EmailListFlag.Data;

			sqlorgvoter.CreateDataRow();
		}

		//
		// actions
		//
		public void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
		{
			ExtDesk_ContextMenuStrip extdesk_contextmenustrip = new ExtDesk_ContextMenuStrip(context);
			DataGridViewCell datagridviewcell;
			int intX;
			int intY = datagridviewcellmenustripneededeventargs.RowIndex;

			intX = datagridviewcellmenustripneededeventargs.ColumnIndex;

			// A negative index means a header cell was clicked, so no menu is offered there.
			if (intX < 0 || intY < 0)
				return;

			datagridviewcell = datagridview[intX, intY];

			// Moves the grid's current position to the clicked cell before the menu is built.
			Position(intX, intY);

			// The row index goes to the menu item; OnRightClick_Disassociate later reads the
			// item's Tag as an int row.
			extdesk_contextmenustrip.CreateMenuItem("Disassociate", intY, new EventHandler(OnRightClick_Disassociate));

			datagridviewcellmenustripneededeventargs.ContextMenuStrip = extdesk_contextmenustrip;

			return;
		}

		public void OnClickOpen(int intId)
		{
			ExtDesk_Form extdesk_formOwner = (ExtDesk_Form)TopLevelControl;
			TrlDesk_Card_Voter trldesk_cardvoter;

			trldesk_cardvoter = new TrlDesk_Card_Voter(context, null);

			// The id comes from the ContactId key column passed to the link columns in Prepare, so
			// every link column opens the same voter card.
			trldesk_cardvoter.RecordID = intId;

			trldesk_cardvoter.LaunchAsMDIForm(true, null);

			return;
		}

		public void OnDragDrop(object sender, DragEventArgs drageventargs)
		{
			// These locals hide the fields of the same names, so the grid's table buffers stay
			// untouched until CreateNewRow copies into them.
			TrlCore_SqlTable_OrgVoter sqlorgvoter;
			TrlCore_SqlTable_Voter sqlvoter;
			ExtCore_SqlConn sqlconn = null;

			// The shared Processing flag stops a second drop from starting while one is still
			// running. The outer finally clears it, even when an early return leaves the try.
			if (context.global.Processing)
				return;

			context.global.Processing = true;

			try
			{
				int intRC;
				object o = globalDesk.DragSourceObject;

				if (o == null) return;

				// Only an int drag payload is accepted; it is taken as the voter's id.
				if (!(o is int)) return;

	      	      int intVoterId = (int) o;

				// The grid stays disabled during the database work, and the inner finally turns it
				// back on, even after an early return.
				Enabled = false;

				try
				{			 
					sqlvoter = new TrlCore_SqlTable_Voter(context);

					sqlvoter.SelectColumn(sqlvoter.ContactId);
					sqlvoter.SelectColumn(sqlvoter.LastName);
					sqlvoter.SelectColumn(sqlvoter.FirstName);
					sqlvoter.SelectColumn(sqlvoter.MiddleName);
					sqlvoter.SelectColumn(sqlvoter.PhoneHome);
					sqlvoter.SelectColumn(sqlvoter.PhoneCell);
					sqlvoter.SelectColumn(sqlvoter.PhoneBus);
					sqlvoter.SelectColumn(sqlvoter.PhoneBusExt);
					sqlvoter.SelectColumn(sqlvoter.EmailAddress);
					sqlvoter.SelectColumn(sqlvoter.EmailListFlag);

					sqlvoter.Conditional = true;

					intRC = sqlvoter.SqlRead(null, intVoterId);

					// Any nonzero return code means the voter could not be read, so nothing is
					// linked.
					if (intRC != 0) return;

					sqlorgvoter = new TrlCore_SqlTable_OrgVoter(context);

					sqlorgvoter.SelectAll();

					sqlorgvoter.Conditional = true;

					intRC = sqlorgvoter.Read(sqlconn, OrgId, intVoterId);

					// A zero return code here means a link for this OrgId and voter already
					// exists. In that case the user is told and no duplicate is inserted.
					if (intRC == 0)
					{
						MessageBox.Show(context.global.VoterTitle + " \"" + sqlvoter.GetDescription() + "\" already associated with organization.");

						return;
					}

					sqlorgvoter.BeginAuditTran(ref sqlconn, 0, 0, "Associate " + context.global.VoterTitle + " with Organization");

					sqlorgvoter.OrgId.Data = OrgId;
					sqlorgvoter.VoterId.Data = intVoterId;
					
					sqlorgvoter.SqlInsert(sqlconn);

					sqlorgvoter.CommitAuditTran(ref sqlconn);

					// This runs only after the commit, so the grid gains a row only for a link
					// that was stored.
					CreateNewRow(sqlorgvoter, sqlvoter);
	      	  	}
				finally
				{
					Enabled = true;
				}
			}
			finally
			{
				context.global.Processing = false;
			}
		}

		public void OnDragOver(object sender, DragEventArgs drageventargs)
		{
			drageventargs.Effect = DragDropEffects.Move;
		}

		public void OnRightClick_Disassociate(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn sqlconn = null;
			ExtDesk_ToolStripMenuItem _sender = (ExtDesk_ToolStripMenuItem)sender;
			int intRow = (int) _sender.Tag;

			// Loads the clicked row into the table buffer, so OrgVoterId holds that row's link id
			// for the delete below.
			sqlorgvoter.GetDataThruView(intRow);

			sqlorgvoter.BeginAuditTran(ref sqlconn, 0, 0, "Disassociate " + context.global.VoterTitle + " from Organization");

 			sqlorgvoter.SqlDelete(sqlconn, sqlorgvoter.OrgVoterId.Data);

			sqlorgvoter.CommitAuditTran(ref sqlconn);

			// The grid row is removed only after the delete is committed.
			sqlorgvoter.dataview.Delete(intRow);

			return;
		}

		public void Prepare()
		{
			PrepareTable();

			SetDataSource(sqlorgvoter);

			datatable = sqlorgvoter.dtable;

			DeleteAllColumns();

			// The count in the caption is taken once, when the grid is prepared.
			CaptionText = context.global.VoterTitlePlural + " (" + sqlorgvoter.dtable.Rows.Count.ToString() + ")";

			// Each of these three link columns passes ContactId as the id handed to OnClickOpen.
			CreateLinkColumn(sqlvoter.ContactId, "ID", 40, OnClickOpen, sqlvoter.ContactId);
			CreateLinkColumn(sqlvoter.LastName, "Last Name", 80, OnClickOpen, sqlvoter.ContactId);
			CreateLinkColumn(sqlvoter.FirstName, "First Name", 80, OnClickOpen, sqlvoter.ContactId);

			Freeze();

			CreateTextBoxColumn(sqlvoter.PhoneHome, "Home Phone", 80);
			CreateTextBoxColumn(sqlvoter.PhoneCell, "Cell Phone", 80);
			CreateTextBoxColumn(sqlvoter.PhoneBus, "Work Phone", 80);
			CreateTextBoxColumn(sqlvoter.PhoneBusExt, "Ext", 30);
			CreateLinkColumn(sqlvoter.EmailAddress, "E-Mail", 140);
				RegisterClickHandler(OnClickEmail);
			CreateCheckBoxColumn(sqlvoter.EmailListFlag, "Subscribed", 70);

			// The drop handlers are registered here, so drag-and-drop linking works only after
			// Prepare.
			datagridview.AllowDrop = true;
			RegisterDragDrop(OnDragDrop);
			RegisterDragOver(OnDragOver);

			CellContextMenuStripNeededEventHandler += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(OnCellContextMenuStripNeeded);

			ReadOnly = true;
			SyncRow = true;

			PrepareHandlers();

		}

		public void PrepareTable()
		{
			// A non-null sqlvoter means the table was already built, so preparing twice throws
			// instead of replacing the bound table.
			if (sqlvoter != null)
				throw new ExtCore_Exception("redundant Prepare Table request");

			sqlorgvoter = new TrlCore_SqlTable_OrgVoter(context);

			sqlvoter = sqlorgvoter.Join_Voter();

			sqlorgvoter.SelectColumn(sqlorgvoter.OrgVoterId);
			sqlorgvoter.SelectColumn(sqlvoter.ContactId);
			sqlorgvoter.SelectColumn(sqlvoter.LastName);
			sqlorgvoter.SelectColumn(sqlvoter.FirstName);
			sqlorgvoter.SelectColumn(sqlvoter.MiddleName);
			sqlorgvoter.SelectColumn(sqlvoter.PhoneHome);
			sqlorgvoter.SelectColumn(sqlvoter.PhoneCell);
			sqlorgvoter.SelectColumn(sqlvoter.PhoneBus);
			sqlorgvoter.SelectColumn(sqlvoter.PhoneBusExt);
			sqlorgvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlorgvoter.SelectColumn(sqlvoter.EmailListFlag);

			sqlorgvoter.CreateDataTable();

			sqlorgvoter.SetOwner(panelformOwner);

			return;
		}
	}
}
