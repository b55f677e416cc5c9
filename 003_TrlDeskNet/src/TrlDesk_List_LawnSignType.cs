/*
 * Shows lawn sign types in a grid panel built on a sign type SQL table, and adds each newly
 * created sign type to that grid without a full reload. The constructor creates the table object
 * and hands it to the base as sqltable. SetSqlSelect picks the fetched columns, and SetHeading
 * builds the grid columns over those same column objects. ActionOpenNew opens a modal sign type
 * card for a new record and registers OnRecordCreated, which copies the saved record into the
 * list's table, appends a row and moves the grid to it. Launch is the static entry point that
 * opens the panel as an MDI child.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_LawnSignType : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed handle to the same object stored in the base sqltable, so code here can reach sign
        /// type columns such as SignTypeId without casting.
        /// </summary>
        private TrlCore.TrlCore_SqlTable_SignType sqlsigntype { get; set; }

        public TrlDesk_List_LawnSignType(
            TrlCore.TrlCore_Context context)
            : base(context)
        {
            ShowNewButton = true;

            AllowExport = context.@global.AllowExport;
            sqlsigntype = new TrlCore.TrlCore_SqlTable_SignType(context);
            sqltable = sqlsigntype;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Sign Type List";
            LaunchProgressMessage = "Preparing sign type list...";
        }

        public override void ActionOpenNew()
        {
            // The card is disposed when the using block ends, after LaunchAsModalDialog has
            // returned.
            using (TrlDesk_Card_SignType card = new TrlDesk_Card_SignType(context, this))
            {
                card.RecordID = 0;
                card.RegisterRecordCreated(OnRecordCreated);
                card.LaunchAsModalDialog();
            }
        }

        public override void ActionRefresh()
        {
            StandardRefresh();
        }

        public static void Launch(
            object sender,
            EventArgs eventargs)
        {
            // sender is typed object, so GetContext must be an extension method; its result is
            // cast to the application context.
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();

            TrlDesk_List_LawnSignType panel = new TrlDesk_List_LawnSignType(context);

            // sender must be an ExtDesk_Form, or this cast throws InvalidCastException.
            panel.formCreator = (ExtDeskNet.ExtDesk_Form)sender;

            panel.LaunchAsMDIForm(true);
        }

        /// <summary>
        /// Receives the table of the record the card created. For example, if the new sign type has
        /// ID 12, CopySelectedIfDifferent puts 12 into SignTypeId.Data, CreateDataRow adds the row,
        /// and FindRowThruView(12) returns its position in the grid view for PositionRow.
        /// </summary>
        public void OnRecordCreated(
            ExtCore.ExtCore_SqlConn sqlconn,
            ExtCore.ExtCore_SqlTable sqltable,
            ExtCore.ExtCore_SqlTable sqltableAddedParm)
        {
            bool changesMade = false;

            sqlsigntype.SqlInitialize();
            sqlsigntype.CopySelectedIfDifferent(sqltable, false, ref changesMade);
            // Include is set before CreateDataRow, so the new row is created with Include true.
            sqlsigntype.Include.Data = true;
            sqlsigntype.CreateDataRow();

            var rowPosition = sqlsigntype.FindRowThruView(sqlsigntype.SignTypeId.Data);
            DataGridUnit.PositionRow(rowPosition);

            DataGridUnit.PrepareSummaryGrid_Refresh();
        }

        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("Sign Types");
        }

        public override void PrepareMenu_Edit(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            SetWindowTitle("Lawn Sign Types");

            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlsigntype.SignTypeId, "ID", 030);
            CreateLinkColumn(sqlsigntype.Description, "Name", 200);
            CreateTextBoxColumn(sqlsigntype.Code, "Code", 095);
            // Height is shown before Width here, although SetSqlSelect fetches Width first; grid
            // order follows these calls.
            CreateTextBoxColumn_Format0(sqlsigntype.Height, "Height", 050);
            CreateTextBoxColumn_Format0(sqlsigntype.Width, "Width", 050);
            CreateCheckBoxColumn(sqlsigntype.WebEnabled, "Web Enable", 050);
            CreateTextBoxColumn_Format0(sqlsigntype.WebSequence, "Web Sequence", 050);
            CreateTextBoxColumn(sqlsigntype.WebLabel, "Web Description", 200);
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            // Each column that SetHeading shows is selected here, including Include, which backs
            // the include column.
            SelectColumn(sqlsigntype.Include);

            SelectColumn(sqlsigntype.SignTypeId);
            SelectColumn(sqlsigntype.Code);
            SelectColumn(sqlsigntype.Description);
            SelectColumn(sqlsigntype.Width);
            SelectColumn(sqlsigntype.Height);
            SelectColumn(sqlsigntype.WebEnabled);
            SelectColumn(sqlsigntype.WebLabel);
            SelectColumn(sqlsigntype.WebSequence);
        }
    }
}
