/*
 * Shows user records in an MDI list window, with each user's linked voter name beside it. The
 * constructor creates one user table object and stores it both in `sqluser` and in the base
 * `sqltable`. `PrepareData` turns on startup loading, the progress bar and the New button, joins
 * the voter table and attaches the search, then assigns `sqltable` again. `SetHeading` and
 * `SetSqlSelect` name the same seven fields in the same order, the three user fields first and
 * then the four voter fields. The File menu has print and close entries, plus a "Fix Users" entry
 * that is added only when the internal submenu is present.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_User : TrlDesk_Panel_List
    {
        private ExtDesk_Search_User Searchuser { get; set; }
        /// <summary>
        /// Typed reference to the same object the base class holds in `sqltable`, so user-specific
        /// columns and the voter join can be reached without casting.
        /// </summary>
        private TrlCore_SqlTable_User sqluser { get; set; }

        public TrlDesk_List_User(TrlCore_Context context)
            : base(context)
        {
            sqluser = new TrlCore_SqlTable_User(context);
            // The base list works through `sqltable`, so it must point at this same instance.
            sqltable = sqluser;
            EnableMenuFile = true;
            TreeNodeImage = ExtDesk_Icon.table16;
            LaunchTitle           = "User List";
            LaunchProgressMessage = "Preparing user list...";
        }

        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card Card = new TrlDesk_Card_User(context, this);
            // Record ID zero is what this list passes to the card for the New action.
            Card.RecordID = 0;
            Card.LaunchAsMDIForm();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            // The cast throws if the sender's context is not a `TrlCore_Context`.
            TrlCore_Context Context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_User List = new TrlDesk_List_User(Context);
            // The sender must be an `ExtDesk_Form`, or this cast throws before the window opens.
            List.formCreator = (ExtDesk_Form)sender;
            List.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("User List");
        }

        public void OnClick_FixUsers(object sender, EventArgs eventargs)
        {
            // The dialog receives this same `sqluser` instance rather than a fresh table.
            ExtDesk_Panel_Form compact = new TrlDesk_Compact_FixUsers(context, this, sqluser);
            compact.LaunchAsModalDialog();
            // Runs only after the modal dialog closes, because `LaunchAsModalDialog` blocks until
            // then.
            compact.FreeResources();
        }

        public override void PrepareData()
        {
            sqluser.ShowProgressBarDuringLoad = true;
            this.LoadDataGridAtStartup = true;
            this.ShowNewButton = true;

            // The `sqlvoter` fields used by `SetHeading` and `SetSqlSelect` belong to this joined
            // voter table.
            sqluser.Join_Voter();

            // The value from `GetSearch` is cast to `ExtDesk_Search_User`, so any other search
            // type throws here.
            sqluser.search = (object)((ExtDesk_Search_User)sqluser.GetSearch());
            sqltable = sqluser;
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Print Preview...", OnClickPrintPreview);
            menufile.Add("Print...", OnClickPrint);
            menufile.CreateDivider();
            menufile.Add("Close", OnClickClose);

            // The internal submenu may be null, and in that case "Fix Users" is not offered.
            if (menufileinternalsi != null)
            {
                menufileinternalsi.Add("Fix Users (Ad Hoc)", OnClick_FixUsers);
            }
        }

        public override void SetHeading()
        {
            // Clears existing columns first, so the grid is built only from the columns below.
            DeleteAllColumns();
            CreateLinkColumn(sqluser.UserId, "User Id", 60);
            CreateLinkColumn(sqluser.LogonUserId, "Logon User ID", 100);
            CreateTextBoxColumn(sqluser.UserName, "Name", 300);

            CreateLinkColumn(sqluser.sqlvoter.ContactId, "Voter ID", 50);
            CreateLinkColumn(sqluser.sqlvoter.LastName, "Last Name", 100);
            CreateLinkColumn(sqluser.sqlvoter.FirstName, "First Name", 100);
            CreateLinkColumn(sqluser.sqlvoter.MiddleName, "Middle Name", 50);
        }

        public override void SetSqlSelect()
        {
            // Clears any earlier select list, so only these seven fields are selected.
            SelectClear();
            SelectColumn(sqluser.UserId);
            SelectColumn(sqluser.LogonUserId);
            SelectColumn(sqluser.UserName);

            SelectColumn(sqluser.sqlvoter.ContactId);
            SelectColumn(sqluser.sqlvoter.LastName);
            SelectColumn(sqluser.sqlvoter.FirstName);
            SelectColumn(sqluser.sqlvoter.MiddleName);
        }
    }
}
