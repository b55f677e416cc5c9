/*
 * Lists the voted-type records (titled "Voting Method Types") in an MDI list window, with an
 * include column, the ID, the description and the code. There is one constructor, and it does not
 * set `LoadDataGridAtStartup` or `ShowNewButton`, so those keep whatever values the base class
 * gives them. New opens a `TrlDesk_Card_VoterElectionTypes` card as a modal dialog, in the order
 * prepare, show, then free. The Edit and File menu overrides are empty, and `SetSqlSelect` clears
 * the select list, selects all columns and then adds the include flag.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_VotedType : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the object also held in the base `sqltable`.
        /// </summary>
        private TrlCore_SqlTable_VotedType sqlvotedtype { get; set; }

        // ====================================================================
        #region CONSTRUCTORS
        // ====================================================================

        public TrlDesk_List_VotedType(TrlCore_Context context)
            : base(context)
        {
            // The export setting is read from the global setting when the list is built.
            AllowExport = context.global.AllowExport;

            sqlvotedtype = new TrlCore_SqlTable_VotedType(context);
            sqltable = sqlvotedtype;

            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle           = "Voter History Type List";
            LaunchProgressMessage = "Preparing voter history type list...";
        }

        #endregion CONSTRUCTORS

        // ====================================================================
        #region EVENT HANDLERS
        // ====================================================================

        public override void ActionOpenNew()
        {
            // Record ID zero is what this list passes to the card for the New action.
            ExtDesk_Panel_Card Card = new TrlDesk_Card_VoterElectionTypes(context, this);
            Card.RecordID = 0;
            // `Prepare` runs before the dialog is shown, and `FreeResources` runs only after the
            // blocking modal call returns.
            Card.Prepare();
            Card.LaunchAsModalDialog();
            Card.FreeResources();
        }

        public override void ActionRefresh()
        {
            // Refresh uses the base class's standard refresh with no changes.
            StandardRefresh();
        }

        #endregion EVENT HANDLERS

        // ====================================================================
        #region METHODS
        // ====================================================================

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context Context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List list = new TrlDesk_List_VotedType(Context);
            // The creator form is set after construction, and the sender must be an `ExtDesk_Form`
            // for the cast to succeed.
            list.formCreator = (ExtDesk_Form)sender;
            list.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Voting Method Types");
        }

        /// <summary>
        /// Empty override: no entries are added to the Edit menu here.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        /// <summary>
        /// Empty override: no entries are added to the File menu here.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            // The include column pairs with the `Include` field, which `SetSqlSelect` adds after
            // selecting all columns.
            CreateIncludeColumn();

            CreateLinkColumn(sqlvotedtype.VotedTypeId, "ID", 30);
            CreateLinkColumn(sqlvotedtype.Description, "Voting Method Type Name", 450);
            CreateTextBoxColumn(sqlvotedtype.Code, "Type Code", 65);
        }

        public override void SetSqlSelect()
        {
            // `SelectAll` covers the table's columns, and `Include` is then added by name, which
            // keeps the select list in step with `CreateIncludeColumn`.
            SelectClear();
            SelectAll();
            SelectColumn(sqlvotedtype.Include);
        }

        #endregion METHODS
    }
}
