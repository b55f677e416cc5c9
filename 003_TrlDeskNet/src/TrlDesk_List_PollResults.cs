/*
 * Lists poll results in a grid built on the voter-poll table, showing the poll, the voter's name,
 * a question and an answer ID. The constructor builds the poll, question, answer and voter-poll
 * tables, sets up their joins, and hands the voter-poll table to the base as sqltable. The search
 * object is still taken from the poll table. SetHeading and SetSqlSelect reach the poll, voter,
 * question and answer columns through members nested inside the voter-poll table. Launch applies
 * the same polling access check as the poll list before showing the panel.
 */
#region                                 USING

using System;
using System.Drawing.Design;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

using TrlCore;

#endregion


namespace TrlDeskNet
{
    public class TrlDesk_List_PollResults : TrlDesk_Panel_List
    {
        #region                              CONSTRUCTORS

        /// <summary>
        /// Unlike the plain poll list, sqlpoll is created here with an extra true argument. The
        /// search setup mirrors the poll list and binds the search object to sqlpoll.
        /// </summary>
        public TrlDesk_List_PollResults(TrlCore_Context context)
            : base(context)
        {
            this.sqlpoll = new TrlCore_SqlTable_Poll(context, true);
            this.sqlpollquestion = new TrlCore_SqlTable_PollQuestion(context);
            this.sqlpollanswers = new TrlCore_SqlTable_PollAnswer(context);
            this.sqlvoterpollanswer = new TrlCore_SqlTable_VoterPollAnswer(context);
            this.sqlvoterpollquestion = new TrlCore_SqlTable_VoterPollQuestion(context);



            this.sqlpoll.ShowProgressBarDuringLoad = true;

            this.LoadDataGridAtStartup = false;

            this.EnableMenuFile = true;

            this.AllowExport = context.global.AllowExport;

            this.Searchpoll = (TrlDesk_Search_Poll)this.sqlpoll.GetSearch();
            this.sqlpoll.search = this.Searchpoll;

            // The joins run before sqlvoterpoll becomes sqltable. Join_PollQuestion is called on
            // sqlvoterpoll.sqlvoterpollquestion only after Join_VoterPollQuestion has been called
            // on the parent, which is the chain the Question column is read through.
            this.sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context);

            this.sqlvoterpoll.Join_Poll();
            this.sqlvoterpoll.Join_VoterPollQuestion();
            this.sqlvoterpoll.Join_Voter();
            this.sqlvoterpollquestion.JoinOuter_VoterPoll();
            this.sqlvoterpollanswer.Join_Voter();
            this.sqlvoterpollanswer.Join_VoterPollQuestion();
            this.sqlvoterpoll.sqlvoterpollquestion.Join_PollQuestion();


            this.ShowSummary_All = true;


            // integrate Poll ListControl with TrlDesk_Panel_List
            this.sqltable = this.sqlvoterpoll;

            base.TreeNodeImage = ExtDesk_Icon.telephone_16;
            base.LaunchTitle = "Poll Results";
            base.LaunchProgressMessage = "Preparing poll results list...";

        }
        #endregion CONSTRUCTORS

        #region                           PUBLIC PROPERTIES

        /// <summary>
        /// Search object taken from the poll table, not from the voter-poll table the grid is built
        /// on.
        /// </summary>
        public TrlDesk_Search_Poll Searchpoll { get; set; }

        #endregion PUBLIC PROPERTIES

        #region                          PRIVATE PROPERTIES

        TrlCore_SqlTable_Poll sqlpoll { get; set; }
        TrlCore_SqlTable_PollQuestion sqlpollquestion { get; set; }
        TrlCore_SqlTable_PollAnswer sqlpollanswers { get; set; }
        /// <summary>
        /// Table behind the grid. Its nested sqlpoll, sqlvoter, sqlvoterpollquestion and
        /// sqlvoterpollanswer members supply every column used in SetHeading and SetSqlSelect.
        /// </summary>
        TrlCore_SqlTable_VoterPoll sqlvoterpoll { get; set; }
        TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer { get; set; }
        TrlCore_SqlTable_VoterPollQuestion sqlvoterpollquestion { get; set; }
        #endregion PRIVATE PROPERTIES


        #region                         PUBLIC INHERITED METHODS

        #region ActionOpenNew
        /// <summary>
        /// Opens the same blank poll card as the poll list, with RecordID 0 set before Prepare,
        /// rather than opening a results record.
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
        /// Same entry flow as the poll list: denied users get a message and no panel, and the
        /// sender must be an ExtDesk_Form for the formCreator cast to succeed.
        /// </summary>
        public static void Launch(System.Object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            if (!context.global.ShowVoterPage_Poll)
            {
                MessageBox.Show("You do not have Polling access.  Please contact your System Administrator.");
                return;
            }

            ExtDesk_Panel_List panel = new TrlDesk_List_PollResults(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true, null);
        }
        #endregion Launch

        #region PrepareControls
        /// <summary>
        /// Only sets the window title, which matches LaunchTitle.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.SetWindowTitle("Poll Results");
        }
        #endregion PrepareControls

        #region PrepareMenu_Edit
        /// <summary>
        /// Left empty, so no Edit menu items of its own are added.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        #endregion PrepareMenu_Edit

        #region PrepareMenu_File
        /// <summary>
        /// Same print entries as the poll list, wired to the inherited handlers.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, new EventHandler(this.OnClickPrintPreview));
            menufile.Add("Print...", "Print data", ExtDesk_Icon.print16, new EventHandler(this.OnClickPrint));
        }
        #endregion PrepareMenu_File

        #region SetHeading
        /// <summary>
        /// Clears the columns and rebuilds them. Only Poll ID is a link column; the name, voter,
        /// question and answer fields are plain text. FreezeColumn follows First Name, after the
        /// four poll and voter columns.
        /// </summary>
        public override void SetHeading()
        {
            base.DeleteAllColumns();

            base.CreateIncludeColumn();


            base.CreateLinkColumn(this.sqlvoterpoll.PollId, "Poll ID", 50);

            base.CreateTextBoxColumn(this.sqlvoterpoll.sqlpoll.PollName, "Name", 250);

            base.CreateTextBoxColumn(this.sqlvoterpoll.sqlvoter.LastName, "Last Name", 75);

            base.CreateTextBoxColumn(this.sqlvoterpoll.sqlvoter.FirstName, "First Name", 50);

            base.FreezeColumn();

            base.CreateTextBoxColumn(sqlvoterpoll.sqlvoterpollquestion.QuestionId, "Question ID", 50);

            base.CreateTextBoxColumn(sqlvoterpoll.sqlvoterpollquestion.sqlpollquestion.Question, "Question", 250);

            base.CreateTextBoxColumn(this.sqlvoterpoll.sqlvoterpollanswer.AnswerId, "Answer ID", 50);

            

        }
        #endregion SetHeading

        #region SetSqlSelect
        /// <summary>
        /// Selects Include and DateStart in addition to the seven columns shown by SetHeading.
        /// DateStart gets no grid column.
        /// </summary>
        public override void SetSqlSelect()
        {
            base.SelectClear();

            //select columns
            base.SelectColumn(this.sqlvoterpoll.Include);
            base.SelectColumn(this.sqlvoterpoll.DateStart);
            base.SelectColumn(this.sqlvoterpoll.PollId);
            base.SelectColumn(this.sqlvoterpoll.sqlpoll.PollName);
            base.SelectColumn(this.sqlvoterpoll.sqlvoter.LastName);
            base.SelectColumn(this.sqlvoterpoll.sqlvoter.FirstName);
            base.SelectColumn(this.sqlvoterpoll.sqlvoterpollquestion.QuestionId);
            base.SelectColumn(this.sqlvoterpoll.sqlvoterpollquestion.sqlpollquestion.Question);
            base.SelectColumn(this.sqlvoterpoll.sqlvoterpollanswer.AnswerId);
        }
        #endregion SetSqlSelect

        #endregion PUBLIC METHODS
    }
}
