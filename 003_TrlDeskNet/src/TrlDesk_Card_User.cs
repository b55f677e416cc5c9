/*
 * Edits a user record on a card panel: account fields on the main panel, mail settings, attribute
 * assignments and create/update dates on tab pages. The constructor binds the card to a user table
 * joined to the voter table. Read prepares the column lists and loads the user and its attribute
 * assignments in one grouped read. PrepareControls then binds each control to a column of that
 * table. Apply and update validate through ErrorsFound before the standard base routines run.
 * Update_After writes the attribute grid in the same connection, keyed by the RecordID that Read
 * set. Delete refuses while logon sessions exist for the user.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card window for one user row; sqltable points at sqluser, so the base card's standard apply,
	/// update and delete routines act on that table.
	/// </summary>
	public class TrlDesk_Card_User : TrlDesk_Panel_Card
	{
		/// <summary>
		/// The SMTP fields are kept in fields because ActionApply reads their Modified flags. All
		/// of them stay null until CreatePage_Access runs.
		/// </summary>
		public ExtDesk_IntegerBox ctlSMTPPort;
		/// <summary>
		/// Holds the user's attribute assignment rows. It is shared by Read, which fills it, and
		/// the attribute grid, which displays and saves it.
		/// </summary>
		ExtCore_SqlTable_UserAttributeAssignment sqluserattributeassignment;
		ExtDesk_TabPage TabpageAccess;
		ExtDesk_TabPage TabpageAttribute;
		ExtDesk_TabPage TabpageControl;
		ExtDesk_TabPage TabpageSettings;
		public ExtDesk_TextBox ctlName;
		public ExtDesk_TextBox ctlPassword;
		public ExtDesk_TextBox ctlPopServer;
		public ExtDesk_TextBox ctlPopServerPassword;
		public ExtDesk_TextBox ctlSMTP;
		public ExtDesk_TextBox ctlSMTPUserName;
		public ExtDesk_TextBox ctlSMTPUserPassword;
		public ExtDesk_TextBox ctlUser;
		/// <summary>
		/// Created in CreatePage_Attributes. Update_After calls it, so it must exist before any
		/// save.
		/// </summary>
		ExtDesk_TreeGridUnit_Attribute_Card Treegridviewattribute;
		TrlCore_SqlTable_User sqluser;

        //------------------------------------------------------------------------
        // Initialization
        //------------------------------------------------------------------------

        public TrlDesk_Card_User(TrlCore_Context context,object objCreator) : base(context,objCreator)
        {
			sqluserattributeassignment = new ExtCore_SqlTable_UserAttributeAssignment(context);
			sqluser = new TrlCore_SqlTable_User(context);
            WindowId = 52097;
            WindowPreferenceVersion = 1;
			IncludeTabControl = true;
			// The voter join must happen before Read_Prepare_User, which selects sqlvoter columns
			// through it.
			sqluser.Join_Voter();
			sqltable = sqluser;
			TreeNodeImage = ExtDesk_Icon.table16;
        }

        //------------------------------------------------------------------------
        // ActionApply
        //------------------------------------------------------------------------

        public override void ActionApply()
		{
			// A UserId of 0 marks a record not yet saved, so only new rows get a CreateDate. An
			// existing row instead goes on to the SMTP branch.
			if (sqluser.UserId.Data == 0) sqluser.CreateDate.Data = DateTime.Now; else
			{
				// ctlSMTP is null if the Access page was never built; the null check keeps the
				// global settings untouched in that case.
				if (ctlSMTP != null)
				{
					// Only when the card shows the logged-on user's own record are its changed
					// mail fields copied into the session's global SMTP settings. For example, a
					// changed port on user 5 while user 5 is logged on updates
					// context.global.SMTPPort.
					if (sqluser.UserId.Data == context.global.LogonUserIdFromVoterTable)
					{
						if (ctlSMTP.Modified) context.global.SMTPServer = ctlSMTP.Text;
						if (ctlSMTPPort.Modified) context.global.SMTPPort = ctlSMTPPort.Data;
						if (ctlSMTPUserName.Modified) context.global.SMTPUserName = ctlSMTPUserName.Text;
						if (ctlSMTPUserPassword.Modified) context.global.SMTPUserPassword = ctlSMTPUserPassword.Text;
					}
				}
			}

			// Runs for both new and existing records, after any global SMTP changes.
			StandardApply();
		}

		//------------------------------------------------------------------------
		// ActionDelete
		//------------------------------------------------------------------------

		public override void ActionDelete()
		{
			System.Windows.Forms.DialogResult dr;
			int intCount;
			ExtCore_SqlConn sqlconn = null;
			string strDescription;
			ExtCore_SqlTable_UserSession sqlusersession = new ExtCore_SqlTable_UserSession(context);

			// Button2 (Cancel) is the default, so pressing Enter does not delete.
			dr = MessageBox.Show("Record will be deleted.","Warning",MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button2);
			if (dr == DialogResult.Cancel) return;
			strDescription = "Delete User Record: Id = " + sqluser.UserId.Data.ToString() + ", Name = " + sqluser.UserName.Text;
			// The audit transaction opens sqlconn, so the session count and the delete both run on
			// the same connection.
			sqluser.BeginAuditTran(ref sqlconn,sqluser.TableId,sqluser.UserId.Data,strDescription);
			sqlusersession.AltWhere(sqlusersession.UserId,"=",sqluser.UserId.Data);
			// Counts UserSession rows for this user; any open session blocks the delete.
			intCount = sqlusersession.GetCount(sqlconn);
			if (intCount != 0)
			{
				// The transaction is rolled back before the error is shown, so no audit record is
				// kept for a refused delete.
				sqluser.RollbackTran(sqlconn);
				ExtDesk_Util.DisplayError(this,"Logon sessions present -- cannot delete user record.");
			}
			else
			{
				sqluser.SqlDelete(sqlconn,sqluser.UserId.Data);
				sqluser.CommitAuditTran(ref sqlconn,0,0,null);
				ExtCore_Util.DisplayResult(context,this,"User " + sqluser.GetDescription() + " deleted.");
				// Closes the card with OK only after the commit succeeded.
				ReturnToParentForm(DialogResult.OK);
			}
		}

        //------------------------------------------------------------------------
        // ActionUpdate
        //------------------------------------------------------------------------

        public override void ActionUpdate()
        {
			bool flagError;

			// Shows its own message box, so a failed check needs no further message here.
			flagError = ErrorsFound();
			if (flagError) return;

            StandardUpdate();
        }

        //------------------------------------------------------------------------
        // CreatePage_Access
        //------------------------------------------------------------------------

        public void CreatePage_Access()
        {
            // Mail settings tab. Every text box is bound to a sqluser column, so edits reach the
            // table through the binding.
            TabpageAccess = CreateTabPage("Access");
            ExtDesk_Layout layout = TabpageAccess.OpenLayout();
            layout.OpenColumn();
				layout.OpenGroup("Mail Settings");
					layout.CreateLabel("Outgoing Mail Server (SMTP)",170);
					ctlSMTP = layout.CreateTextBox(null, 150, sqluser.SMTPServer, true);
					// CreateIntegerBox draws its own label at layout.intLabelWidth. The width is
					// set to 170 to line up with the separate labels, then put back so later rows
					// keep the layout's original width.
					int intLabelWidth = layout.intLabelWidth;
					layout.intLabelWidth = 170;
					ctlSMTPPort = layout.CreateIntegerBox("SMTP Port", 150, sqluser.SMTPPort);
					layout.intLabelWidth = intLabelWidth;
					layout.y += 3;
					layout.CreateCheckBox("SMTP Login Required", 300, sqluser.SMTPNetworkCredentialRequired, true);
					layout.y += 3;
					layout.CreateLabel("SMTP UserName", 170);
					ctlSMTPUserName = layout.CreateTextBox(null, 150, sqluser.SMTPUserName, true);
					layout.CreateLabel("SMTP Password", 170);
					ctlSMTPUserPassword = layout.CreateTextBox(null, 150, sqluser.SMTPUserPassword, true);
					ctlSMTPUserPassword.PasswordChar = '*';
					ctlSMTPUserPassword.SetContextMenuStrip(ctlSMTPUserPassword.CreateContextMenuStrip());
					layout.CreateLabel("Incoming Mail Server (POP3)",170);
					ctlPopServer = layout.CreateTextBox(null, 150, sqluser.Pop3Server, true);
					layout.CreateLabel("POP3 UserName", 170);
					// The POP3 user name box is not kept in a field; its value reaches sqluser
					// only through the binding.
					layout.CreateTextBox(null, 150, sqluser.Pop3ServerUserName, true);
					layout.CreateLabel("POP Password", 170);
					ctlPopServerPassword = layout.CreateTextBox(null, 150, sqluser.Pop3ServerUserPassword, true);
					ctlPopServerPassword.PasswordChar = '*';
					ctlPopServerPassword.SetContextMenuStrip(ctlPopServerPassword.CreateContextMenuStrip());
					layout.NewLine();
					layout.CreateCheckBox("Authenticate using POP3 to send (SMTP) outgoing mail.", 310, sqluser.Pop3Checked, true);
				layout.CloseGroup();
            layout.CloseColumn();
            TabpageAccess.CloseLayout();
        }

        //------------------------------------------------------------------------
        // CreatePage_Attributes
        //------------------------------------------------------------------------

        public void CreatePage_Attributes()
        {
			ExtCore_SqlTable_UserAttribute sqluserattribute;

			sqluserattribute = context.global.GetUserAttributes();
            TabpageAttribute = CreateTabPage("Attributes");
			Treegridviewattribute = new ExtDesk_TreeGridUnit_Attribute_Card(context);
			TabpageAttribute.PlaceControl(Treegridviewattribute);
			Treegridviewattribute.SpecifyAttributeTable(sqluserattribute);
			Treegridviewattribute.SpecifyAttributeAssignmentTable(sqluserattributeassignment);
			// Grid edits call OnUpdate, which marks the card as changed even though no bound text
			// box changed.
			Treegridviewattribute.RegisterUpdate(new ExtCore_Delegate_NoParms(OnUpdate));
			Treegridviewattribute.ColumnWidth_Tree = 325;
			Treegridviewattribute.ColumnWidth_Value = 325;
			Treegridviewattribute.Heading_Include = "Allow";
			Treegridviewattribute.Heading_Value = "Note";
			// With this off, the user can change assignments ("Allow" and "Note") but not the
			// attribute definitions from the global list.
			Treegridviewattribute.AllowAttributeUpdates = false;
			// Prepare is called last, after the tables, widths and headings it uses have been set.
			Treegridviewattribute.Prepare();
        }

        //------------------------------------------------------------------------
        // CreatePage_Control
        //------------------------------------------------------------------------

        public void CreatePage_Control()
        {
            ExtDesk_TabPage tabpageControl;
            ExtDesk_Layout layout;
            ExtDesk_GroupBox grpbox;
            ExtDesk_TextBox txtbox;

            tabpageControl = CreateTabPage("Control");
            TabpageControl = tabpageControl;
            layout = tabpageControl.OpenLayout();
            layout.OpenColumn();
            grpbox = layout.OpenGroup();
            // Both dates are read-only. CreateDate is set in ActionApply for new records.
            txtbox = layout.CreateTextBox("Create Date", 100, sqluser.CreateDate, true);
            txtbox.ReadOnly = true;
            txtbox = layout.CreateTextBox("Update Date", 100, sqluser.UpdateDate, true);
            txtbox.ReadOnly = true;
            layout.CloseGroup();
            layout.CloseColumn();
            tabpageControl.CloseLayout();
        }

        //------------------------------------------------------------------------
        // CreatePage_Settings
        //------------------------------------------------------------------------

        public void CreatePage_Settings()
        {
            // Builds a Settings tab with one empty column.
            TabpageSettings = CreateTabPage("Settings");
            ExtDesk_Layout layout = TabpageSettings.OpenLayout();
            layout.OpenColumn();
            layout.CloseColumn();
            TabpageSettings.CloseLayout();
        }

        //------------------------------------------------------------------------
        // ErrorsFound
        //------------------------------------------------------------------------

        public override bool ErrorsFound()
        {
			TrlCore_SqlTable_User sqluserAvail;
			int intCount;

			sqluserAvail = (TrlCore_SqlTable_User)context.global.sqluserTemplate.GetInstance();		// so we don't modify the global object fields
			sqluserAvail.SelectColumn(sqluserAvail.UserId);
			// The checks run in order and stop at the first failure, which is reported by a
			// message box and a true result.
			if (ctlUser.Text == "")
			{
				MessageBox.Show("Logon User ID required");
				return true;
			}

			// Create new user checks to see if logon id already is in use by another user

			if (sqluser.UserId.Data == 0)
			{
				sqluserAvail.SelectColumn(sqluserAvail.UserName);
				sqluserAvail.Conditional = true;
				intCount = sqluserAvail.Read_ByLogonUserId(null, ctlUser.Text);
				if (intCount == 0)
				{
					MessageBox.Show("Logon User ID " + ctlUser.QuotedText + " already in use, by user " + sqluserAvail.UserName.QuotedText + ".");
					return true;
				}
			}

			if (ctlName.Text == "")
			{
				MessageBox.Show("Name required");
				return true;
			}

			return false;
        }

		//------------------------------------------------------------------------
		// GetTransactionDescription
		//------------------------------------------------------------------------

		public override string GetTransactionDescription()
		{
			string strDescription;

			// Gives "Create User: ..." or "Update User: ..." plus the user's description,
			// depending on CreateNewFlag.
			if (CreateNewFlag) strDescription = "Create ";
			else strDescription = "Update ";
			strDescription += "User: ";
			strDescription += sqluser.GetDescription();
			return strDescription;
		}
        //------------------------------------------------------------------------
        // OnUpdate
        //------------------------------------------------------------------------

        public void OnUpdate()
        {
            // Lets the save buttons turn on when only the attribute grid changed.
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }

        //------------------------------------------------------------------------
        // PrepareControls
        //------------------------------------------------------------------------

        protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
        {
			layout.OpenColumn();
				ExtDesk_GroupBox groupbox = layout.OpenGroup();
					ctlUser = layout.CreateTextBox("User ID", 220, sqluser.LogonUserId, true);
					ctlName = layout.CreateTextBox("Name", 220, sqluser.UserName, true);
					ctlPassword = layout.CreateTextBox("Password", 220, sqluser.LogonPassword, true);
					ctlPassword.PasswordChar = '*';
					ctlPassword.SetContextMenuStrip(ctlPassword.CreateContextMenuStrip());
				layout.CloseGroup();
			layout.CloseColumn();
			layout.OpenColumn();
				groupbox = layout.OpenGroup();
				layout.CreateLabel("Note: Your Notification and Auto-Responder Email Address", 320, true);
				layout.y += 3;
				layout.CreateTextBox("Email Address", 220, sqluser.EmailAddress_AutoResponder, true);
			layout.CloseGroup();
			layout.CloseColumn();
            // The tab pages need the columns that Read already prepared. The order of these three
            // calls sets the tab order.
            CreatePage_Control();
            CreatePage_Access();
            CreatePage_Attributes();
		}

		//------------------------------------------------------------------------
		// Read
		//------------------------------------------------------------------------

		public override int Read(int intUserId)
		{
			ExtCore_SqlParm sqlparm;
			int intResult;

			// Column lists and empty tables are set up before the early return, so a new record
			// (id 0) still gets bound tables with no query run.
			Read_Prepare_User();
			Read_Prepare_UserAttributeAssignment();
			if (intUserId == 0) return 0;
			SqlGroupOpen();
			// One integer parameter is shared by both reads in the group.
			sqlparm = SqlGroupAddParm_Integer(intUserId);
			SqlGroupRead(sqluser,sqluser.SelectID_New(sqlparm));
			SqlGroupRead(sqluserattributeassignment,sqluserattributeassignment.SelectRowsForUser(sqlparm));
			SqlGroupClose();
			// RecordID keeps the loaded id; Update_After uses it as the owner key when saving
			// attribute assignments.
			sqluser.RecordID = sqluser.UserId.Data;
			intResult = 0;
			// An id with no matching row shows a message and returns 1. For example, Read(17)
			// returns 1 if user 17 is absent; otherwise it returns 0.
			if (sqluser.dtable.Rows.Count == 0)
			{
				MessageBox.Show("Userr number " + intUserId.ToString() + " not found.");
				intResult = 1;
			}
			return intResult;
		}

		//------------------------------------------------------------------------
		// Read_Prepare_User
		//------------------------------------------------------------------------

		public void Read_Prepare_User()
		{
			sqluser.SelectColumn(sqluser.UserId);
			sqluser.SelectColumn(sqluser.EncryptionSalt);
			sqluser.SelectColumn(sqluser.LogonPassword);
			sqluser.SelectColumn(sqluser.LogonUserId);
			sqluser.SelectColumn(sqluser.UserName);
			sqluser.SelectColumn(sqluser.CreateDate);
			sqluser.SelectColumn(sqluser.UpdateDate);
			sqluser.SelectColumn(sqluser.EmailAddress_AutoResponder);
			sqluser.SelectColumn(sqluser.Pop3Checked);
			sqluser.SelectColumn(sqluser.Pop3InboxId);
			sqluser.SelectColumn(sqluser.Pop3Server);
			sqluser.SelectColumn(sqluser.Pop3ServerUserName);
			sqluser.SelectColumn(sqluser.Pop3ServerUserPassword);
			sqluser.SelectColumn(sqluser.SMTPNetworkCredentialRequired);
			sqluser.SelectColumn(sqluser.SMTPServer);
			sqluser.SelectColumn(sqluser.SMTPPort);
			sqluser.SelectColumn(sqluser.SMTPUserName);
			sqluser.SelectColumn(sqluser.SMTPUserPassword);
			// These voter columns come from the join made in the constructor.
			sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
			sqluser.SelectColumn(sqluser.sqlvoter.LastName);
			sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
			sqluser.SelectColumn(sqluser.sqlvoter.MiddleName);
			sqluser.CreateDataTable();
		}

		//------------------------------------------------------------------------
		// Read_Prepare_UserAttributeAssignment
		//------------------------------------------------------------------------

		public void Read_Prepare_UserAttributeAssignment()
		{
			sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeAssignmentKey);
			sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeKey);
			sqluserattributeassignment.SelectColumn(sqluserattributeassignment.Text);
			sqluserattributeassignment.SelectColumn(sqluserattributeassignment.UserKey);
			sqluserattributeassignment.SelectColumn(sqluserattributeassignment.DateTimeSet);
			sqluserattributeassignment.CreateDataTable();
		}

		//------------------------------------------------------------------------
		// Update_After
		//------------------------------------------------------------------------

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			// Runs within the save's connection, so the attribute assignments are written in the
			// same transaction as the user row.
			Treegridviewattribute.Update_NoOverride(sqlconn,sqluser.RecordID);
		}

        //------------------------------------------------------------------------
        // Update_Before
        //------------------------------------------------------------------------

        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
        }

        //------------------------------------------------------------------------
        // Validate
        //------------------------------------------------------------------------

        public override int Validate()
        {
			// Maps the ErrorsFound result to an int: 1 if a check failed, 0 if all passed.
			if (ErrorsFound()) return 1;
			return 0;
        }
    }
}
