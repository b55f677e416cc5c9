/*
 * Lists incoming transfers with their date, amount, election and deposit date, plus the transferer
 * each came from, and totals the Amount column. The constructor joins the search tables and
 * enables links on the joined transferer table. SetHeading wires every transferer column to
 * OpenExisting_Transferer, keyed on TransfererId, so clicking any of them opens that transferer's
 * card. No records are created from here: the New button is hidden and ActionOpenNew is empty.
 * Committee columns depend on global and database settings.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{    //###
    public class TrlDesk_List_TransferIn : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object held in the base sqltable, giving direct access to
        /// the joined committee, election and transferer tables.
        /// </summary>
        private TrlCore_SqlTable_TransferIn sqltransferin { get; set; }

        //********************************************************************************
        public TrlDesk_List_TransferIn(TrlCore_Context context)
            : base(context)
        {
            // The hidden New button and the empty ActionOpenNew together keep transfers from being
            // started in this list.
            ShowNewButton = false;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;

            sqltransferin = new TrlCore_SqlTable_TransferIn(context);
            sqltransferin.JoinSearchTables();
            sqltable = sqltransferin;
            // Set after JoinSearchTables, on the joined transferer table that the link columns in
            // SetHeading point at.
            sqltransferin.sqltransferer.LinksEnabled = true;

            TreeNodeImage = ExtDesk_Icon.bank_incoming16;
            LaunchTitle = "Transfer-In List";
            LaunchProgressMessage = "Preparing transfer-in list...";
        }

        //********************************************************************************
        public override void ActionOpenNew()
        {
        }

        //********************************************************************************
        //#!! generic
        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            TrlDesk_List_TransferIn vList;

            // Same cast rules as the other Launch methods; formCreator is assigned after
            // construction because this constructor takes only the context.
            context = (TrlCore_Context)sender.GetContext();

            vList = new TrlDesk_List_TransferIn(context);
            vList.formCreator = (ExtDesk_Form)sender;
            vList.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        public void OpenExisting_Transferer(Int32 intRow, Int32 intId)
        {
            ExtDesk_Panel_Card vCard;

            // Opens the transferer identified by intId, the TransfererId passed by the clicked
            // link column, as its own MDI window.
            vCard = new TrlDesk_Card_Transferer(context, this);
            vCard.RecordID = intId;

            vCard.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Transfers In");

            // Users without financial update rights also get the New button disabled.
            if (!context.global.AllowUpdate_Financial) DisableNewButton();
        }

        //********************************************************************************
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        //********************************************************************************
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        //********************************************************************************
        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateTextBoxColumn(sqltransferin.TransferInId, " Transfer In ID", 50);
            CreateTextBoxColumn_Date(sqltransferin.TransferDate, "Date");
            // The committee column appears only when ShowCommittee is set. Its data is selected in
            // SetSqlSelect only when the database has multiple internal committees.
            if (context.global.ShowCommittee)
                CreateTextBoxColumn(sqltransferin.sqlcommittee.CommitteeName, "Committee", 160);
            // Each transferer column passes TransfererId, so clicking the ID, committee name, last
            // name or first name all opens the same transferer card.
            CreateLinkColumn(sqltransferin.sqltransferer.TransfererId, "Transferer ID", 0, OpenExisting_Transferer,
                sqltransferin.sqltransferer.TransfererId);
            CreateLinkColumn(sqltransferin.sqltransferer.CommitteeName, "Transferer Committee Name", 160, OpenExisting_Transferer,
                sqltransferin.sqltransferer.TransfererId);
            CreateLinkColumn(sqltransferin.sqltransferer.LastName, "Last Name", 100, OpenExisting_Transferer,
                sqltransferin.sqltransferer.TransfererId);
            CreateLinkColumn(sqltransferin.sqltransferer.FirstName, "First Name", 100, OpenExisting_Transferer,
                sqltransferin.sqltransferer.TransfererId);
            CreateTextBoxColumn_Format2(sqltransferin.Amount, "Amount", 75);
            // Comes right after the Amount column, the one money column in this grid.
            ActivateSummary_Total();
            CreateTextBoxColumn(sqltransferin.sqlelection.ElectionId, "Election ID", 0);
            CreateTextBoxColumn(sqltransferin.sqlelection.ElectionName, "Election Name", 100);
            CreateTextBoxColumn_Date(sqltransferin.DepositDate, "Deposit Date");
        }

        //********************************************************************************
        public override void SetSqlSelect()
        {
            SelectClear();

            SelectColumn(sqltransferin.Include);
            SelectColumn(sqltransferin.TransferInId);
            SelectColumn(sqltransferin.TransferDate);
            SelectColumn(sqltransferin.CheckNumber);
            SelectColumn(sqltransferin.Amount);
            SelectColumn(sqltransferin.DepositDate);

            // The transfer's own ElectionId is selected alongside the joined election's ElectionId
            // and name; the heading shows the joined ones.
            SelectColumn(sqltransferin.ElectionId);

            // Committee columns are fetched only when the database reports multiple internal
            // committees.
            if (sqltransferin.sqldatabase.MultipleInternalCommittees)
            {
                SelectColumn(sqltransferin.sqlcommittee.CommitteeId);
                SelectColumn(sqltransferin.sqlcommittee.CommitteeName);
            }

            SelectColumn(sqltransferin.sqlelection.ElectionId);
            SelectColumn(sqltransferin.sqlelection.ElectionName);

            SelectColumn(sqltransferin.sqltransferer.CommitteeName);
            SelectColumn(sqltransferin.sqltransferer.FirstName);
            SelectColumn(sqltransferin.sqltransferer.LastName);
            // TransfererId is needed because every transferer link column hands it to
            // OpenExisting_Transferer.
            SelectColumn(sqltransferin.sqltransferer.TransfererId);

        }
    }
    //###
}
