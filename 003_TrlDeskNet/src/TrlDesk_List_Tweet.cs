/*
 * Lists tweets newest first by TweetId. Each row shows who created and approved the tweet, its
 * created, approved, scheduled and sent dates, and its text. The table is joined to its search
 * tables, so the creator and approver names come from two separate voter joins, sqlvoterCreated
 * and sqlvoterApproved. New tweets open in a modal card.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{    //###
    public class TrlDesk_List_Tweet : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object held in the base sqltable, exposing both joined voter
        /// tables.
        /// </summary>
        private TrlCore_SqlTable_Tweet sqltweet { get; set; }

        //********************************************************************************
        public TrlDesk_List_Tweet(TrlCore_Context context)
            : base(context)
        {
            // ShowIncludeColumn is set here, and SetHeading also creates the include column fed by
            // Include in SetSqlSelect.
            ShowIncludeColumn = true;
            ShowSummary_All = true;

            AllowExport = context.global.AllowExport;

            sqltweet = new TrlCore_SqlTable_Tweet(context);
            // The join provides sqlvoterCreated and sqlvoterApproved, whose names appear in the
            // heading and select list.
            sqltweet.JoinSearchTables();
            sqltable = sqltweet;

            TreeNodeImage = ExtDesk_Icon.bank_incoming16;
            LaunchTitle = "Tweet List";
            LaunchProgressMessage = "Preparing tweet list...";
        }

        //********************************************************************************
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card vCard;

            vCard = new TrlDesk_Card_Tweet(context, this);
            // Opened with RecordID 0 after Prepare; LaunchAsModalDialog returns only once the card
            // closes.
            vCard.RecordID = 0;

            vCard.Prepare();
            vCard.LaunchAsModalDialog();
        }

        //********************************************************************************
        //#!! generic
        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            TrlDesk_List_Tweet vList;

            // The sender must be an ExtDesk_Form carrying a TrlCore_Context, or a cast throws
            // InvalidCastException.
            context = (TrlCore_Context)sender.GetContext();

            vList = new TrlDesk_List_Tweet(context);
            vList.formCreator = (ExtDesk_Form)sender;
            vList.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Tweet List");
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

            CreateLinkColumn(sqltweet.TweetId, "ID", 35);
            CreateTextBoxColumn_Date(sqltweet.DateCreated, "Date Created");
            // The creator and approver names come from two different joined voter tables, so one
            // tweet can show two different people.
            CreateTextBoxColumn(sqltweet.sqlvoterCreated.LastFirstMiddleName, "Created By", 120);
            CreateTextBoxColumn_Date(sqltweet.DateApproved, "Date Approved");
            CreateTextBoxColumn(sqltweet.sqlvoterApproved.LastFirstMiddleName, "Approved By", 120);
            CreateTextBoxColumn_Date(sqltweet.DateScheduled, "Date Scheduled");
            CreateTextBoxColumn_Date(sqltweet.DateSent, "Date Sent");
            // The content column is 900 wide, far wider than any other column in this grid.
            CreateTextBoxColumn(sqltweet.Content, "Tweet Content", 900);
        }

        //********************************************************************************
        public override void SetSqlOrder()
        {
            // Descending TweetId order means that, with IDs 3, 7 and 12, the row with ID 12 is
            // listed first.
            sqltweet.TweetId.SortDescending = true;
            sqltweet.SetOrder(sqltweet.TweetId);
        }

        //********************************************************************************
        public override void SetSqlSelect()
        {
            // Only the names are selected from the two voter joins, not the voter IDs behind them.
            SelectClear();

            SelectColumn(sqltweet.Include);
            SelectColumn(sqltweet.TweetId);
            SelectColumn(sqltweet.DateCreated);
            SelectColumn(sqltweet.DateApproved);
            SelectColumn(sqltweet.DateScheduled);
            SelectColumn(sqltweet.DateSent);
            SelectColumn(sqltweet.Content);
            SelectColumn(sqltweet.sqlvoterCreated.LastFirstMiddleName);
            SelectColumn(sqltweet.sqlvoterApproved.LastFirstMiddleName);
        }
    }
    //###
}
