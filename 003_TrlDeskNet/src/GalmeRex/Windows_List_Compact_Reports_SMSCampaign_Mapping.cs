/*
 * Four dialog panels: one picks and saves the initial word wrap mode for lists, one shows an
 * editor test page in a web browser control, and two pick recipients for a test e-mail or text
 * message. The two test panels work the same way. PrepareControls first calls PrepareData, which
 * builds and loads a user query joined to voter rows, and then binds a grid with an include check
 * box to that query. Validate refuses to continue until at least one row is included.
 */
#region FileReference

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

#region CompactNamespace

namespace TrlDeskNet
{
    #region TrlDesk_Compact_SpecifyWordWrapDefault

    /// <summary>
    /// Panel that lets the user choose whether lists start with word wrap on or off, and applies
    /// that choice to the session and the registry.
    /// </summary>
    public class TrlDesk_Compact_SpecifyWordWrapDefault : TrlDesk_Panel_Process
    {
        #region Control

        public ExtDesk_RadioButton ctlWordWrapOn;
        public ExtDesk_RadioButton ctlWordWrapOff;
        /// <summary>
        /// Declared but never assigned or read in this class.
        /// </summary>
        public ExtDesk_RichTextBox ctlMessage;

        public TrlDesk_Compact_SpecifyWordWrapDefault
            (
            TrlCore_Context context,
            Control         controlOwner
            )
            : base(
            context,
            controlOwner
            )
        {
            WindowId = 52916;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Copies the checked radio button into context.global.WordWrapSetting, so the current
        /// session uses the new mode at once. It then writes the same value to the registry under
        /// key 52915 so the mode is kept for later sessions. It always returns OK.
        /// </summary>
        public override DialogResult ActionProcess
            (
            Object    sender,
            EventArgs eventargs
            )
        {
            // Both buttons sit in one group, so when "Set on" is not checked, "Set off" is, and
            // the setting becomes false.
            if (ctlWordWrapOn.Checked)
                context.global.WordWrapSetting = true;
            else
                context.global.WordWrapSetting = false;
            ExtCore_User.SetRegistryBool
                (
                context,
                52915,
                context.global.WordWrapSetting
                );
            return DialogResult.OK;
        }

        /// <summary>
        /// Handler for both radio buttons: any change of selection turns the process button on. It
        /// stays on even if the user switches back to the value that was loaded.
        /// </summary>
        public void OnCheckedChanged
            (
            Object    sender,
            EventArgs evArgs
            )
        {
            EnableProcessButton();
        }

        protected override void PrepareControls
            (
            ExtDesk_Panel  panel,
            ExtDesk_Layout layout
            )
        {
            base.Text = "Specify Initial Word Wrap Mode";
            // The group holds both radio buttons, so checking one clears the other.
            layout.OpenColumn();
            layout.OpenGroup("Initial word wrap mode for lists");
            ctlWordWrapOff = layout.CreateRadioButton(
                "Set off",
                180,
                false,
                true
                );
            ctlWordWrapOn = layout.CreateRadioButton(
                "Set on",
                180,
                false,
                true
                );
            layout.CloseGroup();
            layout.CloseColumn();
            // The saved setting is copied into the buttons before the handlers are registered
            // below. Setting Checked here therefore does not run OnCheckedChanged, and the process
            // button stays off until the user changes the choice.
            if (context.global.WordWrapSetting)
                ctlWordWrapOn.Checked = true;
            else
                ctlWordWrapOff.Checked = true;
            // Must come after the initial Checked assignment and before RegisterCheckedChanged, so
            // the dialog opens with nothing to apply.
            DisableProcessButton();
            ctlWordWrapOn.RegisterCheckedChanged(OnCheckedChanged);
            ctlWordWrapOff.RegisterCheckedChanged(OnCheckedChanged);
        }

        /// <summary>
        /// Nothing to check here, because PrepareControls always leaves one of the two buttons
        /// selected.
        /// </summary>
        public override void VerifyParameters()
        {
        }
        #endregion

    }
    #endregion

    #region TrlDesk_Compact_TestCKEditor

    /// <summary>
    /// Info panel that hosts a web browser editor control and loads a fixed test page into it.
    /// </summary>
    public class TrlDesk_Compact_TestCKEditor : TrlDesk_Panel_Info
    {
        public TrlDesk_Compact_TestCKEditor
            (
            TrlCore_Context context,
            Control         controlOwner
            )
            : base(
            context,
            controlOwner
            )
        {
            WindowId = 51874;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Async so that the editor's InitializeAsync can be awaited. Sizing, placing and
        /// navigating happen only after that initialization has finished. The returned 0 carries no
        /// other meaning here.
        /// </summary>
        protected override async Task<int> PrepareControlsAsync
            (
            ExtDesk_Panel  panel,
            ExtDesk_Layout layout
            )
        {
            base.Text = "Test CKEditor";

            ExtDesk_WebBrowserEditor webbrowsereditor = new ExtDesk_WebBrowserEditor(context);
            await webbrowsereditor.InitializeAsync();
            webbrowsereditor.Size = new Size(800, 600);
            layout.PlaceControl(webbrowsereditor);
            webbrowsereditor.Navigate("https://www.campaignsoft.example/testingdatabase/ckeditortest/test.html");

            return 0;
        }

        /// <summary>
        /// This panel has no input to check, so it always accepts.
        /// </summary>
        protected override DialogResult Validate
            (
            Object    sender,
            EventArgs evArgs
            )
        {
            return DialogResult.OK;
        }
    }
    #endregion

    #region TrlDesk_Compact_TestEmail

    /// <summary>
    /// Panel that lists users who can receive a test e-mail, lets the operator include or exclude
    /// each one, and requires at least one to be included.
    /// </summary>
    public class TrlDesk_Compact_TestEmail : TrlDesk_Panel_Info
    {
        #region Control

        /// <summary>
        /// Grid bound to sqluser, with one include check box per row.
        /// </summary>
        public ExtDesk_DataGridUnit ctlUsers;
        public ExtDesk_Label ctlNote;
        #endregion

        #region Variable

        /// <summary>
        /// sqlvoter is the voter table joined in by sqluser.Join_Voter. Its columns are selected
        /// into sqluser's result and shown as grid columns.
        /// </summary>
        public TrlCore_SqlTable_User  sqluser;
        public TrlCore_SqlTable_Voter sqlvoter;
        #endregion

        public TrlDesk_Compact_TestEmail
            (
            TrlCore_Context context,
            Control         controlOwner
            )
            : base(
            context,
            controlOwner
            )
        {
            WindowId = 51875;
            WindowPreferenceVersion = 2;
        }

        protected override void PrepareControls
            (
            ExtDesk_Panel  panel,
            ExtDesk_Layout layout
            )
        {
            // Resizing is allowed, and the grid is anchored on all sides below, so the grid grows
            // with the window.
            SupportsResizing = true;
            base.Text = "Test E-Mail Campaign";

            // Must run before the grid is configured, because SetDataSource and every
            // CreateTextBoxColumn call below use sqluser and sqlvoter.
            PrepareData();

            layout.OpenSection();
            string msg = "The included individuals below will receive a test e-mail message.  Do you wish to proceed?";
            ctlNote = layout.CreateLabel(msg, 360, 40);
            ctlNote.SetFontBold();
            layout.CloseSection();

            layout.OpenSection();
            ctlUsers = layout.CreateDataGridUnit(420, 240);
            layout.CloseSection();

            ctlUsers.AnchorAllSides();
            ctlUsers.ShowToolStrip = true;
            ctlUsers.ShowIncludeColumn = true;
            ctlUsers.ShowPivotButton = false;
            // PrepareBase runs before the data source is set. DeleteAllColumns then clears any
            // columns created automatically, so that only the columns listed here are shown, in
            // this order.
            ctlUsers.PrepareBase();
            ctlUsers.SetCaptionText("Recipients to Receive Test Message");
            ctlUsers.ReadOnly = false;
            ctlUsers.SetDataSource(sqluser);
            ctlUsers.DeleteAllColumns();
            ctlUsers.CreateIncludeColumn();
            ctlUsers.CreateTextBoxColumn(
                sqlvoter.ContactId,
                context.global.VoterTitle + " ID",
                1
                );
            ctlUsers.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 80);
            ctlUsers.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 80);
            ctlUsers.CreateTextBoxColumn(sqlvoter.MiddleName, "MI", 30);
            ctlUsers.CreateTextBoxColumn(sqlvoter.EmailAddress, "E-mail Address", 160);
            // These developer-only columns match the columns that PrepareData selects under the
            // same flag. The two blocks must change together, or the grid would refer to a column
            // the query never loaded.
            if (context.global.Developer)
            {
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailListFlag, "[int] List Flag", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailUnsubscribed, "[int] Unsubscribed", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailEnabled, "[int] Enabled", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailReportedAsAbuse, "[int] Reported As Abuse", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailAwaitingOptInConfirmation, "[int] Awaiting Opt-In Confirmation", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailImportedAwaitingOptInConf, "[int] Imported Awaiting Opt-In Confirmation", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailImportedDoNotMail, "[int] Imported Do Not Mail", 65);
                ctlUsers.CreateCheckBoxColumn(sqlvoter.EmailBounced, "[int] Bounced", 65);
            }
            ctlUsers.PrepareHandlers();
        }

        /// <summary>
        /// Builds the query in three steps: choose the columns and create the empty table, build
        /// the WHERE clause, then load the rows. The WHERE clause is set only after
        /// CreateDataTable, so the table's shape depends only on the selected columns.
        /// </summary>
        public void PrepareData()
            // Prepare data for control
        {
            sqluser = new TrlCore_SqlTable_User(context);
            sqlvoter = sqluser.Join_Voter();
            // The Include column backs the grid's include check boxes and the count read in
            // Validate.
            sqluser.SelectColumn(sqluser.Include);
            sqluser.SelectColumn(sqluser.UserId);

            sqluser.SelectColumn(sqlvoter.ContactId);
            sqluser.SelectColumn(sqlvoter.LastName);
            sqluser.SelectColumn(sqlvoter.FirstName);
            sqluser.SelectColumn(sqlvoter.MiddleName);
            sqluser.SelectColumn(sqlvoter.EmailAddress);
            if (context.global.Developer)
            {
                sqluser.SelectColumn(sqlvoter.EmailListFlag);
                sqluser.SelectColumn(sqlvoter.EmailUnsubscribed);
                sqluser.SelectColumn(sqlvoter.EmailEnabled);
                sqluser.SelectColumn(sqlvoter.EmailReportedAsAbuse);
                sqluser.SelectColumn(sqlvoter.EmailAwaitingOptInConfirmation);
                sqluser.SelectColumn(sqlvoter.EmailImportedAwaitingOptInConf);
                sqluser.SelectColumn(sqlvoter.EmailImportedDoNotMail);
                sqluser.SelectColumn(sqlvoter.EmailBounced);
            }
            sqluser.CreateDataTable();

            string str;
            // Starts the subquery condition from sqluser.UserId. Each later StringFromRelationAnd
            // call takes the string built so far and adds one more relation to it.
            str = ExtCore_SqlTable.StringFromRelation(
                context,
                sqluser.UserId,
                "=",
                "CL009169",
                false
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                "CL009170",
                "=",
                9208
                );
            // Keeps only voters who are on the e-mail list and enabled (flags equal 1) and have
            // none of the blocking states: unsubscribed, reported as abuse, awaiting opt-in,
            // imported as awaiting opt-in or do-not-mail, or bounced (each flag equals 0).
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailListFlag,
                "=",
                1
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailUnsubscribed,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailEnabled,
                "=",
                1
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailReportedAsAbuse,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailAwaitingOptInConfirmation,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailImportedAwaitingOptInConf,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailImportedDoNotMail,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.EmailBounced,
                "=",
                0
                );
            // The whole chain becomes an EXISTS test over the user attribute assignment table, and
            // this assignment replaces any earlier strWhere.
            sqluser.strWhere = ExtCore_SqlTable.StringFromExists(
                context,
                ExtCore_TableNames.UserAttributeAssignment,
                str
                );

            // Also requires AllowAccessWindows to equal 1 on the user row itself, outside the
            // EXISTS test.
            sqluser.strWhere = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                sqluser.strWhere,
                sqluser.AllowAccessWindows,
                "=",
                1
                );

            // Excludes users whose joined voter row has a DeleteDate set.
            sqluser.WhereAndNull(
                sqluser.sqlvoter.DeleteDate);

            // Fills the table created above with the matching users. If none match, the grid is
            // empty, and Validate will refuse to proceed.
            sqluser.SqlLoad(null);
        }

        protected override DialogResult Validate
            (
            Object    sender,
            EventArgs evArgs
            )
        {
            // Counts rows whose include box is checked. When the count is zero, the error is shown
            // and Abort is returned instead of OK.
            if (sqluser.GetIncludedCount() == 0)
            {
                ExtDesk_Util.DisplayError("At least one individual must be included to receive a test e-mail message.");
                return DialogResult.Abort;
            }
            else
                return DialogResult.OK;
        }
    }
    #endregion

    #region TrlDesk_Compact_TestSms

    /// <summary>
    /// Text message version of the test e-mail panel. It shows the cell phone column instead of the
    /// e-mail address, filters on SMS flags, and has no developer-only columns.
    /// </summary>
    public class TrlDesk_Compact_TestSms : TrlDesk_Panel_Info
    {
        #region Control

        public ExtDesk_DataGridUnit ctlUsers;
        public ExtDesk_Label ctlNote;
        #endregion

        #region Variable

        public TrlCore_SqlTable_User  sqluser;
        public TrlCore_SqlTable_Voter sqlvoter;
        #endregion

        public TrlDesk_Compact_TestSms
            (
            TrlCore_Context context,
            Control         controlOwner
            )
            : base(
            context,
            controlOwner
            )
        {
            WindowId = 51876;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls
            (
            ExtDesk_Panel  panel,
            ExtDesk_Layout layout
            )
        {
            base.Text = "Test Text Campaign";

            // As in the e-mail panel, the query must exist before the grid is bound to it and
            // given columns.
            PrepareData();

            layout.OpenSection();
            string msg = "The included individuals below will receive a test text message.  Do you wish to proceed?";
            ctlNote = layout.CreateLabel(msg, 360, 40);
            ctlNote.SetFontBold();
            layout.CloseSection();

            layout.OpenSection();
            ctlUsers = layout.CreateDataGridUnit(420, 240);
            layout.CloseSection();

            ctlUsers.ShowToolStrip = true;
            ctlUsers.ShowIncludeColumn = true;
            ctlUsers.ShowPivotButton = false;
            ctlUsers.PrepareBase();
            ctlUsers.SetCaptionText("Recipients to Receive Test Message");
            ctlUsers.ReadOnly = false;
            ctlUsers.SetDataSource(sqluser);
            ctlUsers.DeleteAllColumns();
            // The include column comes first, and the visible columns must match the columns
            // selected in PrepareData.
            ctlUsers.CreateIncludeColumn();
            ctlUsers.CreateTextBoxColumn(
                sqlvoter.ContactId,
                context.global.VoterTitle + " ID",
                1
                );
            ctlUsers.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 80);
            ctlUsers.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 80);
            ctlUsers.CreateTextBoxColumn(sqlvoter.MiddleName, "MI", 30);
            ctlUsers.CreateTextBoxColumn(sqlvoter.PhoneCell, "Phone Number", 120);
            ctlUsers.PrepareHandlers();
        }

        public void PrepareData()
            // Prepare data for control
        {
            sqluser = new TrlCore_SqlTable_User(context);
            sqlvoter = sqluser.Join_Voter();
            // Include backs the check boxes and GetIncludedCount. UserId is selected but gets no
            // grid column.
            sqluser.SelectColumn(sqluser.Include);
            sqluser.SelectColumn(sqluser.UserId);

            sqluser.SelectColumn(sqlvoter.ContactId);
            sqluser.SelectColumn(sqlvoter.LastName);
            sqluser.SelectColumn(sqlvoter.FirstName);
            sqluser.SelectColumn(sqlvoter.MiddleName);
            sqluser.SelectColumn(sqlvoter.PhoneCell);

            sqluser.CreateDataTable();

            string str;
            // Starts the subquery condition from sqluser.UserId. The calls that follow add
            // relations to this string one at a time.
            str = ExtCore_SqlTable.StringFromRelation(
                context,
                sqluser.UserId,
                "=",
                "CL009169",
                false
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                "CL009170",
                "=",
                50828
                );
            // The voter must be on the SMS list and be neither unsubscribed nor bounced.
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.SmsListFlag,
                "=",
                1
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.SmsUnsubscribedFlag,
                "=",
                0
                );
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.SmsBouncedFlag,
                "=",
                0
                );
            // Leaves out voters whose cell phone value is an empty string.
            str = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                str,
                sqlvoter.PhoneCell,
                "<>",
                ""
                );
            // Wraps the chain in an EXISTS test over the user attribute assignment table,
            // replacing any previous strWhere. The access flag and the delete date check are then
            // added outside that test.
            sqluser.strWhere = ExtCore_SqlTable.StringFromExists(
                context,
                ExtCore_TableNames.UserAttributeAssignment,
                str
                );

            sqluser.strWhere = ExtCore_SqlTable.StringFromRelationAnd(
                context,
                sqluser.strWhere,
                sqluser.AllowAccessWindows,
                "=",
                1
                );

            sqluser.WhereAndNull(
                sqluser.sqlvoter.DeleteDate);

            // Runs the query and fills the table that the grid is already bound to.
            sqluser.SqlLoad(null);
        }

        protected override DialogResult Validate
            (
            Object    sender,
            EventArgs evArgs
            )
        {
            // The operator must leave at least one row included. Otherwise an error is shown and
            // Abort is returned.
            if (sqluser.GetIncludedCount() == 0)
            {
                ExtDesk_Util.DisplayError("At least one individual must be included to receive a test text message.");
                return DialogResult.Abort;
            }

            return DialogResult.OK;
        }
    }
    #endregion
}
#endregion
