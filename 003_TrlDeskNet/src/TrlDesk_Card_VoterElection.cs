/*
 * Edits a single voter election row in a card panel. The constructor builds the table object and
 * hands it to the base card as sqltable. PrepareControls binds the date, type, name, short name,
 * partisan flag and import code to that table's columns, and two handlers fill text boxes from
 * other controls. Deleting first counts voter history rows for the election and asks for a second
 * confirmation when any exist. It then deletes the history and the election inside one audit
 * transaction, clears related lists and returns to the parent form.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
	/// <summary>
	///	Summary description for TrlDesk_Card_VoterElection.
	/// </summary>
	public class TrlDesk_Card_VoterElection : TrlDesk_Panel_Card
	{
		#region Control Declarations

		/// <summary>
		/// These controls are kept as fields because the event handlers read and write them after
		/// PrepareControls creates them.
		/// </summary>
		private ExtDesk_ComboBox ctlElectionType;
		private ExtDesk_DateTimePicker ctlElectionDate;

		private ExtDesk_GroupBox ctlGpCtrLimits;
		private ExtDesk_GroupBox ctlGpElectionDates;

		private ExtDesk_TextBox ctlImportFormatCode;
		private ExtDesk_TextBox ctlElectionName;
		private ExtDesk_TextBox ctlShortName;

	#endregion

		#region SQL Table Objects

		/// <summary>
		/// Table object for the election row. The constructor also assigns it to the base card's
		/// sqltable, so both names refer to the same object.
		/// </summary>
		private TrlCore_SqlTable_VoterElection sqlvoterelection;

		#endregion

		#region View Card Construction

		/// <summary>
		/// TrlDesk_Card_VoterElection
		/// </summary>
		public TrlDesk_Card_VoterElection(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context, true);

			this.WindowId = 52101;
			this.WindowPreferenceVersion = 1;
			//
			this.IncludeTabControl = false;
			//
			this.ShowSaveButton = true;
			this.ShowCancelButton = true;
			// The delete button appears only when the global developer flag is set. The other
			// buttons are fixed.
			if (context.global.Developer) this.ShowDeleteButton = true;
			this.ShowPrintButton = false;
			this.ShowSaveAndCloseButton = true;
			//
			this.sqltable = sqlvoterelection;

		}

		#endregion

		#region Overrides

		/// <summary>
		/// ActionDelete
		/// </summary>
		public override void ActionDelete()
		{
			DialogResult dlgresult;
			int intCount;
			// Number of progress steps. It is 2 by default and rises to 3 when voter history
			// exists and the user agrees to delete it too.
			int intAuditSteps = 2;
			bool blnEnableProgressBar = false;
			ExtCore_SqlConn sqlconn = null;
			string strDescription;

			TrlCore_SqlTable_VoterHistory sqlvoterelectionhistory =
				new TrlCore_SqlTable_VoterHistory(context, true);

			// Prompt for initial intent

			dlgresult = MessageBox.Show("Record will be deleted.",
				"Warning",
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);

			// Only Cancel stops here, and nothing has been written yet. OK goes on to the history
			// check.
			if (dlgresult == DialogResult.Cancel) return;

			ExtCore_Console.WriteLine(context,
				ExtCore_Debug.GetSourceLoc("ActionDelete",
				"C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_VoterElection.CS", 67) +
				" election id: " + this.sqlvoterelection.VoterElectionId.Data.ToString());

			// Check Voter History Existing

			sqlvoterelectionhistory.AltWhere(sqlvoterelectionhistory.VoterElectionId, "=", 
				this.sqlvoterelection.VoterElectionId.Data);

			// Counts voter history rows matched to this election's id. The count decides the extra
			// prompt, the progress bar, whether history is deleted and the final reminder.
			intCount = sqlvoterelectionhistory.GetCount();

			if (intCount != 0)
			{
				dlgresult = ExtDesk_MessageBox.VerifyIntent_Question_YesNo(
					"Voter History present -- Do you wish to delete " +
					context.global.VoterTitle +  " records and election?");
				
				// Answering No leaves every row untouched.
				if (dlgresult == DialogResult.No) return;

				intAuditSteps++;

			}

			// Determine If Should Enable Progress Bar

			if (intAuditSteps > 2 && intCount > 1000) blnEnableProgressBar = true;
			// The bar opens only for large deletes with history. With 1500 history rows the steps
			// become 3 and the bar shows; with 500 rows, or with no history, the delete runs
			// without one.
			if (blnEnableProgressBar) NewProgressOpen(intAuditSteps);

			// Start Audit Trail

			strDescription = "Delete Election Record: Id = " +
				this.sqlvoterelection.VoterElectionId.Data.ToString() + ", Name = " +
				this.sqlvoterelection.ElectionName.Text;

			// Opens the audit transaction and sets sqlconn through ref. The history and election
			// deletes below both run on that connection and are committed together by
			// CommitAuditTran.
			this.sqlvoterelection.BeginAuditTran(ref sqlconn, 
				this.sqlvoterelection.TableId, this.sqlvoterelection.VoterElectionId.Data, strDescription);

			// Delete Election Voter History

			if (intCount != 0)
			{
				// History rows are deleted first, inside the same transaction, by this election's
				// id.
				sqlvoterelectionhistory.DeleteRowsforElection(sqlconn,
					this.sqlvoterelection.VoterElectionId.Data);

				if (blnEnableProgressBar)
					NewProgressStep("Deleting voter history from voter records. This may take awhile. Please wait...");

			}

            // Delete Election

            if (blnEnableProgressBar)
                NewProgressStep("Deleting election. Please wait...");

            sqlvoterelection.SqlDelete(sqlconn, sqlvoterelection.VoterElectionId.Data);

            sqlvoterelection.CommitAuditTran(ref sqlconn);

            if (blnEnableProgressBar)
                    NewProgressStep("Deleting other records associated with the election. Please wait...");

            // Called after the commit, and sqlconn is not passed to it.
            DeleteRowsInRelatedLists();

            if (blnEnableProgressBar) NewProgressClose();

            // The restart reminder appears only when history rows were deleted. This if governs
            // the MessageBox call across the blank line.
            if (intCount != 0)

                dlgresult = MessageBox.Show(
				"Restarting Trail Blazer Needed." +
				"\n\nAfter restarting Trail Blazer, please search for all voters and " +
				"update voter history percentage from the Edit menu (Edit - Set - " +
				"Update Voter History %).",
				"Reminder",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);


            // Closes the card with OK whether or not the reminder was shown.
            ReturnToParentForm(DialogResult.OK);

		}

		/// <summary>
		/// GetTransactionDescription
		/// </summary>
		public override string GetTransactionDescription()
		{
			string strTransactionDescription;

			// Gives "Create Voter Election" for a new record and "Update Voter Election"
			// otherwise.
			if (this.CreateNewFlag) strTransactionDescription = "Create ";
			else strTransactionDescription = "Update ";

			strTransactionDescription += "Voter Election";

			return (strTransactionDescription);

		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// OnClickCopyElectionName
		/// </summary>
		public void OnClickCopyElectionName(object sender, EventArgs eventargs)
		{
			// Copies the election name into the import code box. Modified is set so the copied
			// text is treated like an edit of the box.
			this.ctlImportFormatCode.Text = this.ctlElectionName.Text;
			this.ctlImportFormatCode.Modified = true;

		}

		/// <summary>
		/// OnLeaveGetName
		/// </summary>
		public void OnLeaveGetName(object sender, EventArgs eventargs)
		{
			string strElectionName;

			// Wait for Setup

			if (this.Initializing) return;

			// Do Combo

			if (this.ctlElectionName.Text.Trim() == "")
			{
				// Builds a name only while the name box is blank: the date in MM/dd/yyyy form, a
				// space, then the type text, such as "<date> General". Trim drops the trailing
				// space when the type text is empty. Once a name exists, later date or type
				// changes leave it alone.
				strElectionName = this.ctlElectionDate.Value.ToString("MM/dd/yyyy") +
					" " + ctlElectionType.Text;

				this.ctlElectionName.Text = strElectionName.Trim();
				this.ctlElectionName.Modified = true;

				// The import code gets the date alone, without the type.
				this.ctlImportFormatCode.Text = this.ctlElectionDate.Value.ToString("MM/dd/yyyy");
				this.ctlImportFormatCode.Modified = true;

			}

		}

		#endregion

		#region Layout

		/// <summary>
		/// PrepareControls
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{

			// Header

			if (sqlvoterelection.RecordID == 0) this.Text = "Create New Election Card";
			else this.Text = sqlvoterelection.ElectionName.Text + " (" +
					this.sqlvoterelection.RecordID.ToString() + ") Election Card";

			// Coordinate Controls

			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			// ***** Primary Section and Column *****

			layout.OpenSection();
			layout.OpenColumn();

			// Election

			this.ctlGpElectionDates = layout.OpenGroup("Election");

			ctlElectionDate = layout.CreateDateTimePicker("Election Date", 150,
					sqlvoterelection.ElectionDate);
			ctlElectionDate.ShowCheckBox = false;
			ctlElectionDate.Format = DateTimePickerFormat.Short;

			ctlElectionType = layout.CreateComboBox("Election Type", 150, 0,
				sqlvoterelection.ElectionType);
			ctlElectionType.Add("General", 2);
			ctlElectionType.Add("Primary", 1);
			ctlElectionType.Add("Runoff", 4);
			ctlElectionType.Add("Special", 3);
			ctlElectionType.Add("Convention", 5);
			ctlElectionType.Add("Other", 6);
			// Selects the item with id 2 by default, which the Add calls above give to General.
			// The ids do not follow display order.
			ctlElectionType.SetIndex_Id(2);

			this.ctlElectionName = layout.CreateTextBox("Election Name", 150,
				sqlvoterelection.ElectionName, true);
		    this.ctlShortName = layout.CreateTextBox("Short Name", 150,
				sqlvoterelection.ShortName, true);

			// Events

			ctlElectionDate.RegisterValueChanged(
				new EventHandler(OnLeaveGetName));
			// Both date changes and type changes run OnLeaveGetName. That handler returns early
			// while Initializing is set.
			ctlElectionType.RegisterSelectedIndexChanged(
				new EventHandler(OnLeaveGetName));

			layout.CloseGroup();

			layout.CloseColumn();
			layout.OpenColumn();

			// ***** Limitations Section and Column *****

			// Election Information

			ctlGpCtrLimits = layout.OpenGroup("Election...");

			layout.CreateCheckBox("Partisan", 200,
				sqlvoterelection.Partisan);

			int intLabelWidthHold = layout.intLabelWidth;
			// The label width is widened by 20 for the import code row only. It is restored from
			// intLabelWidthHold after the button is created.
			layout.intLabelWidth = layout.intLabelWidth + 20;

			ctlImportFormatCode = (ExtDesk_TextBox)layout.CreateTextBox("Import Code Format", 125,
				sqlvoterelection.ElectionCode, true);

			// Moves the layout cursor right by the widened label width plus 5 and down by 3 before
			// the button is created.
			layout.x = layout.x + layout.intLabelWidth + 5;
			layout.y = layout.y + 3;

			layout.CreateButton("Copy Election Name", 125,
				new EventHandler(OnClickCopyElectionName));

			layout.intLabelWidth = intLabelWidthHold;

			layout.CloseGroup();

			layout.CloseColumn();

			layout.CloseSection();

			// Sync Heights

			layout.SyncHeights(ctlGpElectionDates, ctlGpCtrLimits);

		}
        
		#endregion

		#region Menu Overrides

		/// <summary>
		/// Both menu overrides are empty, so this card adds no entries of its own to the Edit or
		/// File menus.
		/// </summary>
		public override void PrepareMenu_Edit(
			ExtDesk_ToolStripDropDownButton menuedit,
			ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
			ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		#endregion
	}
}
