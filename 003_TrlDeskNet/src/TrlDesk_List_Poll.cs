/*
 * Shows polls in a grid list panel inside the desktop MDI shell, with one row per poll listing its
 * dates and a count of voters in each call status. The constructor wires a poll SQL table and its
 * search object into the inherited list by assigning the table to sqltable. SetHeading and
 * SetSqlSelect both take their column objects from that same table, so the grid columns and the
 * query stay tied to one source. Launch is the static entry point: it checks polling access before
 * creating and showing the panel. ActionOpenNew opens a blank poll card linked back to this list.
 */
#region                                 USING

using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

using TrlCore;

#endregion


namespace TrlDeskNet
{
    public class TrlDesk_List_Poll : TrlDesk_Panel_List
    {
        #region                              CONSTRUCTORS

        /// <summary>
        /// Order matters here: the search object is taken from sqlpoll and assigned back to it
        /// before sqlpoll is handed to the base as sqltable, so the base receives a table that
        /// already carries its search. Loading at startup is switched off, and export follows the
        /// global AllowExport setting.
        /// </summary>
        public TrlDesk_List_Poll(TrlCore_Context context)
            : base(context)
        {
            this.sqlpoll = new TrlCore_SqlTable_Poll(context);
            this.sqlpoll.ShowProgressBarDuringLoad = true;

            this.LoadDataGridAtStartup = false;
            
            this.EnableMenuFile = true;

            this.AllowExport = context.global.AllowExport;

            this.Searchpoll = (TrlDesk_Search_Poll)this.sqlpoll.GetSearch();
            this.sqlpoll.search = this.Searchpoll;



            this.ShowSummary_All = true;


            // integrate Poll ListControl with TrlDesk_Panel_List
            this.sqltable = this.sqlpoll;

            base.TreeNodeImage = ExtDesk_Icon.telephone_16;
            base.LaunchTitle = "Poll List";
            base.LaunchProgressMessage = "Preparing poll list...";

        }

        #endregion CONSTRUCTORS

        #region                           PUBLIC PROPERTIES

        /// <summary>
        /// Search object for polls. It is the same instance that sqlpoll holds as its search,
        /// because the constructor assigns it back to the table.
        /// </summary>
        public TrlDesk_Search_Poll Searchpoll;

        #endregion PUBLIC PROPERTIES

        #region                          PRIVATE PROPERTIES

        /// <summary>
        /// Poll table behind the grid. It is also given to the base as sqltable, and it is the
        /// source of every column object used in SetHeading and SetSqlSelect.
        /// </summary>
        TrlCore_SqlTable_Poll sqlpoll { get; set; }
        #endregion PRIVATE PROPERTIES


        #region                         PUBLIC INHERITED METHODS

        #region ActionOpenNew
        /// <summary>
        /// Builds a poll card bound to the current context and to this list, sets its RecordID to 0
        /// before calling Prepare, and opens it as an MDI child.
        /// </summary>
        public override void ActionOpenNew()
        {
            ExtDesk_Panel_Card card = new TrlDesk_Card_Poll(this.context, this);

            card.RecordID = 0;

            ((ExtDesk_Panel_Card)card).Prepare();
            card.LaunchAsMDIForm(null);
        }
        #endregion ActionOpenNew

        #region ActionRefresh
        public override void ActionRefresh()
        {
            this.StandardRefresh();
        }
        #endregion ActionRefresh

        #endregion PUBLIC INHERITED METHODS

        #region                                  PUBLIC METHODS

        #region Launch
        /// <summary>
        /// Static menu handler. The context is read from the sender, and if ShowVoterPage_Poll is
        /// false the user gets a message and no panel is created. Otherwise the sender is cast to
        /// ExtDesk_Form and stored as formCreator, so a sender of any other type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public static void Launch(System.Object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            if (!context.global.ShowVoterPage_Poll)
            {
                MessageBox.Show("You do not have Polling access.  Please contact your System Administrator.");
                return;
            }

            ExtDesk_Panel_List panel = new TrlDesk_List_Poll(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true, null);
        }
        #endregion Launch

        #region PrepareControls
        /// <summary>
        /// Only sets the window title, which is worded differently from the LaunchTitle set in the
        /// constructor.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.SetWindowTitle("Poll / Survey List");
        }
        #endregion PrepareControls

        #region PrepareMenu_Edit
        /// <summary>
        /// Left empty, so this list adds nothing of its own to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        #endregion PrepareMenu_Edit

        #region PrepareMenu_File
        /// <summary>
        /// Adds Print Preview and Print entries wired to the inherited print handlers. The File
        /// menu itself is turned on by EnableMenuFile in the constructor.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, new EventHandler(this.OnClickPrintPreview));
            menufile.Add("Print...", "Print data", ExtDesk_Icon.print16, new EventHandler(this.OnClickPrint));
        }
        #endregion PrepareMenu_File

        #region SetHeading
        /// <summary>
        /// Rebuilds the columns, clearing the existing ones first. Only ID and Name are link
        /// columns, and FreezeColumn is called right after them, before the date and count columns.
        /// </summary>
        public override void SetHeading()
        {
            base.DeleteAllColumns();

            base.CreateIncludeColumn();


            base.CreateLinkColumn(this.sqlpoll.PollId, "Poll ID", 50);

            base.CreateLinkColumn(this.sqlpoll.PollName, "Name", 250);

            base.FreezeColumn();

            base.CreateTextBoxColumn_Date(sqlpoll.DateCreated, "Created");

            base.CreateTextBoxColumn_Date(sqlpoll.PollStartDate, "Started");

            base.CreateTextBoxColumn_Date(sqlpoll.PollEndDate,"Ended");

            // The header text follows the global VoterTitle, so a VoterTitle of "Member" gives
            // "Member Count". Each of the ten count columns is followed straight away by
            // ActivateSummary_Total, which pairs a total with the column just created.
            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount, context.global.VoterTitle + " Count", 60);
            base.ActivateSummary_Total();
            
            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_LeftToCall, "Left to Call", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_CallBack, "Call Back", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_Completed, "Completed", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_Dialing, "Dialing", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_ConductingPoll, "Conduct- ing Poll", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_Decline, "Declined", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_DisconnectedNumber, "Discon- nected Number", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_NoAnswer, "No Answer", 60);
            base.ActivateSummary_Total();

            base.CreateTextBoxColumn_Format0(this.sqlpoll.VoterCount_WrongNumber, "Wrong Number", 60);
            base.ActivateSummary_Total();

        }
        #endregion SetHeading

        #region SetSqlSelect
        /// <summary>
        /// Rebuilds the query column list after SelectClear. Every column shown by SetHeading is
        /// selected here, along with Include, AuthorVoterId and Memo; AuthorVoterId and Memo get no
        /// grid column.
        /// </summary>
        public override void SetSqlSelect()
        {
            base.SelectClear();

            //select columns
            base.SelectColumn(this.sqlpoll.Include);
            base.SelectColumn(this.sqlpoll.AuthorVoterId);
            base.SelectColumn(this.sqlpoll.DateCreated);
            base.SelectColumn(this.sqlpoll.Memo);
            base.SelectColumn(this.sqlpoll.PollEndDate);
            base.SelectColumn(this.sqlpoll.PollId);
            base.SelectColumn(this.sqlpoll.PollName);
            base.SelectColumn(this.sqlpoll.PollStartDate);
            base.SelectColumn(this.sqlpoll.VoterCount);
            base.SelectColumn(this.sqlpoll.VoterCount_LeftToCall);
            base.SelectColumn(this.sqlpoll.VoterCount_CallBack);
            base.SelectColumn(this.sqlpoll.VoterCount_Completed);
            base.SelectColumn(this.sqlpoll.VoterCount_ConductingPoll);
            base.SelectColumn(this.sqlpoll.VoterCount_Decline);
            base.SelectColumn(this.sqlpoll.VoterCount_Dialing);
            base.SelectColumn(this.sqlpoll.VoterCount_DisconnectedNumber);
            base.SelectColumn(this.sqlpoll.VoterCount_NoAnswer);
            base.SelectColumn(this.sqlpoll.VoterCount_WrongNumber);
        }
        #endregion SetSqlSelect

        #endregion PUBLIC METHODS
    }
}
