/*
 * Lists the parties that transfers go out to, drawing rows from the transferee table with every
 * column selected, and opens a transfer-out card for new entries. The constructor loads the
 * account table once. ActionOpenNew checks that table's row count, so a new transfer out can be
 * started only when at least one bank account row exists. Clear, print and refresh call the base
 * class's standard versions.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{    //###
    public class TrlDesk_List_TransferOut : TrlDesk_Panel_List
    {
        /// <summary>
        /// Loaded once in the constructor; ActionOpenNew reads only its row count.
        /// </summary>
        private TrlCore_SqlTable_Account sqlaccount { get; set; }

        private TrlCore_SqlTable_Transferee sqltransferee { get; set; }

        //********************************************************************************
        public TrlDesk_List_TransferOut(TrlCore_Context context)
            : base(context)
        {
            sqlaccount = new TrlCore_SqlTable_Account(context, true);
            sqlaccount.SqlLoad(null);

            AllowExport = context.global.AllowExport;

            sqltransferee = new TrlCore_SqlTable_Transferee(context);
            // The grid rows come from the transferee table, which this list assigns as its
            // sqltable.
            sqltable = sqltransferee;

            TreeNodeImage = ExtDesk_Icon.bank_outgoing16;
            LaunchTitle = "Transfer out List";
            LaunchProgressMessage = "Preparing transfer out list...";
        }

        //********************************************************************************
        public override void ActionClear()
        {
            StandardClear();
        }

        //********************************************************************************
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card vCard;

            // With zero account rows no card opens and the user is told to set up a bank account
            // first; one row or more is enough.
            if (sqlaccount.dtable.Rows.Count > 0)
            {
                vCard = new TrlDesk_Card_TransferOut(context, this);
                vCard.RecordID = 0;

                // Prepare runs before launch. The card opens as a non-modal MDI window, so this
                // method returns at once.
                vCard.Prepare();
                vCard.LaunchAsMDIForm();
            }
            else
            {
                MessageBox.Show("Before creating a Transfer Out a bank account must be set up.");
            }
        }

        //********************************************************************************
        public override void ActionPrint()
        {
            StandardPrint();
        }

        //********************************************************************************
        public override void ActionRefresh()
        {
            StandardRefresh();
        }

        //********************************************************************************
        //#!! generic
        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            TrlDesk_List_TransferOut vList;

            // The sender must be an ExtDesk_Form carrying a TrlCore_Context, or a cast throws
            // InvalidCastException.
            context = (TrlCore_Context)sender.GetContext();

            vList = new TrlDesk_List_TransferOut(context);
            vList.formCreator = (ExtDesk_Form)sender;
            vList.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Transfer Out");

            // Users without financial update rights get the New button disabled.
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

            CreateTextBoxColumn(sqltransferee.TransfereeId, "ID", 0);
            // Committee name is the only link column in this grid.
            CreateLinkColumn(sqltransferee.CommitteeName, "Committee Name", 150);
            CreateTextBoxColumn(sqltransferee.FirstName, "First Name", 115);
            CreateTextBoxColumn(sqltransferee.LastName, "Last Name", 115);

            CreateTextBoxColumn(sqltransferee.Street, "Street", 150);
            // The Zip header text comes from the configurable global label rather than a fixed
            // string.
            CreateTextBoxColumn(sqltransferee.ZipCode, context.globalLabel.General_Zip.Label, 80);
            CreateTextBoxColumn(sqltransferee.Phone, "Phone", 115);
        }

        //********************************************************************************
        public override void SetSqlSelect()
        {
            // Selects every column of the transferee table, so no select list has to be kept in
            // step with SetHeading.
            SelectAll();
        }
    }
    //###
}
