/*
 * Lists the transferers that incoming transfers come from, with name, address and phone columns
 * from the transferer table and every column selected. New entries open a transferer card as an
 * MDI window after Prepare. Users without financial update rights get the New button disabled.
 * Clear, print and refresh use the base class's standard handlers. The transfer-in list opens this
 * same transferer card from its link columns.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{    //###
    public class TrlDesk_List_Transferer : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object held in the base sqltable.
        /// </summary>
        private TrlCore_SqlTable_Transferer sqltransferer { get; set; }

        //********************************************************************************
        public TrlDesk_List_Transferer(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.global.AllowExport;

            // No JoinSearchTables call is made, and every column in SetHeading comes from the
            // transferer table itself.
            sqltransferer = new TrlCore_SqlTable_Transferer(context);
            sqltable = sqltransferer;

            TreeNodeImage = ExtDesk_Icon.bank_incoming16;
            LaunchTitle = "Transfer In List";
            LaunchProgressMessage = "Preparing transfer in list...";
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

            vCard = new TrlDesk_Card_Transferer(context, this);
            // RecordID 0 marks the new entry. Prepare runs before the MDI launch, which returns
            // immediately without waiting for the card to close.
            vCard.RecordID = 0;

            vCard.Prepare();
            vCard.LaunchAsMDIForm();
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
            TrlDesk_List_Transferer vList;

            // The sender must be an ExtDesk_Form carrying a TrlCore_Context, or a cast throws
            // InvalidCastException.
            context = (TrlCore_Context)sender.GetContext();

            vList = new TrlDesk_List_Transferer(context);
            vList.formCreator = (ExtDesk_Form)sender;
            vList.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Transferers");

            // Without financial update rights the New button is disabled, the same check used in
            // the transfer lists.
            if (!context.global.AllowUpdate_Financial) {
                DisableNewButton();
            }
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

            // ID and committee name are link columns created without a handler argument, unlike
            // the transfer-in list's transferer links.
            CreateLinkColumn(sqltransferer.TransfererId, "ID", 50);
            CreateLinkColumn(sqltransferer.CommitteeName, "Committee Name", 150);
            CreateTextBoxColumn(sqltransferer.FirstName, "First Name", 115);
            CreateTextBoxColumn(sqltransferer.LastName, "Last Name", 115);

            CreateTextBoxColumn(sqltransferer.Street, "Street", 120);
            CreateTextBoxColumn(sqltransferer.Street2, "Street 2", 120);
            CreateTextBoxColumn(sqltransferer.City, "City", 90);
            // The State and Zip headers come from configurable global labels.
            CreateTextBoxColumn(sqltransferer.State, context.globalLabel.General_State.Label, 40);
            CreateTextBoxColumn(sqltransferer.ZipCode, context.globalLabel.General_Zip.Label, 70);
            CreateTextBoxColumn(sqltransferer.Phone, "Phone", 115);
        }

        //********************************************************************************
        public override void SetSqlSelect()
        {
            // Selects every transferer column, which covers all the fields SetHeading shows.
            SelectAll();
        }
    }
    //###
}
