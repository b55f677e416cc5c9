using ExtDeskNet;
using ExtCore;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Poll : TrlDesk_Panel_Card
    {
        private ExtDesk_ComboBox ComboboxAuthor;
        private ExtDesk_ComboBox ComboboxElection;
        private ExtDesk_RadioButton ctlAnd;
        private ExtDesk_RadioButton ctlOr;
        public ExtDesk_TabPage TabpageConclusion;
        public ExtDesk_TabPage TabpageExit;
        public ExtDesk_TabPage TabpageIntro;
        public ExtDesk_TabPage TabpageQuestion;
        public ExtDesk_TabPage TabpageRespondents;
        public ExtDesk_TabPage TabpageSettings;
        public TrlDesk_DataGridUnit_VoterPoll_ForPoll Datagridunitvoterpollforpoll { get; set; }
        private TrlDesk_GridPanel_PollQuestion GridPanelPollquestion { get; set; }
        public TrlCore.TrlCore_SqlTable_Poll sqlpoll { get; set; }
        public TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer { get; set; }
        public TrlCore.TrlCore_SqlTable_PollQuestion sqlpollquestion { get; set; }

        public TrlDesk_Card_Poll(TrlCore.TrlCore_Context context, object objCreator)
            : base(context, objCreator)
        {
            //	init

            sqlpoll = new TrlCore.TrlCore_SqlTable_Poll(context, true);
            sqlpollanswer = new TrlCore.TrlCore_SqlTable_PollAnswer(context, true);
            sqlpollquestion = new TrlCore.TrlCore_SqlTable_PollQuestion(context, true);

            WindowId = 52075;
            WindowPreferenceVersion = 1;
            IncludeTabControl = true;
            ShowSaveButton = true;
            ShowCancelButton = true;
            ShowDeleteButton = false;
            ShowEditButton = true;
            ShowPrintButton = false;
            ShowSaveAndCloseButton = true;
            EnableMenuEdit = true;

            sqltable = sqlpoll;
            TreeNodeImage = ExtDesk_Icon.telephone_16;
        }

        public override void ActionApply()
        {
            //	occurs when the button on the toolbar is depressed

            StandardApply();
        }

        public override void ActionDelete()
        {
            ExtCore_SqlConn conn = null;
            DialogResult result;
            string str;
            var sqlvoterpollanswer = new TrlCore.TrlCore_SqlTable_VoterPollAnswer(context);
            var sqlvoterpollquestion = new TrlCore.TrlCore_SqlTable_VoterPollQuestion(context);
            var sqlvoterpoll = new TrlCore.TrlCore_SqlTable_VoterPoll(context);
            var sqluser = new TrlCore.TrlCore_SqlTable_User(context);

            str = "Poll " + sqlpoll.GetDescription() + " will be deleted, along with all of the " +
                  context.global.VoterTitle + " responses.  Do you wish to proceed?";
            result = ExtDesk_MessageBox.VerifyIntent(this, str);
            if (result == DialogResult.Cancel) return;

            str = "Depending upon the number of " + context.global.VoterTitlePlural +
                  " who had been polled, this process may take a few minutes.";
            result = ExtDesk_MessageBox.VerifyIntent(this, str);
            if (result == DialogResult.Cancel) return;

            str = "Delete Poll: " + sqlpoll.GetDescription();

            sqlpoll.BeginAuditTran(ref conn, 42037, sqlpoll.PollId.Data, str);

            sqlvoterpollanswer.AltWhere(sqlvoterpollanswer.PollId, "=", sqlpoll.PollId.Data);
            sqlvoterpollanswer.SqlDelete(conn);

            sqlvoterpollquestion.AltWhere(sqlvoterpollquestion.PollId, "=", sqlpoll.PollId.Data);
            sqlvoterpollquestion.SqlDelete(conn);

            sqlvoterpoll.AltWhere(sqlvoterpoll.PollId, "=", sqlpoll.PollId.Data);
            sqlvoterpoll.SqlDelete(conn);

            sqluser.SelectColumn(sqluser.PollId);
            sqluser.PollId.NullValue = true;
            sqluser.PollId.Modified = true;
            sqluser.AltWhere(sqluser.PollId, "=", sqlpoll.PollId.Data);
            sqluser.SqlUpdate(conn);

            sqlpollanswer.AltWhere(sqlpollanswer.PollId, "=", sqlpoll.PollId.Data);
            sqlpollanswer.SqlDelete(conn);

            sqlpollquestion.AltWhere(sqlpollquestion.PollId, "=", sqlpoll.PollId.Data);
            sqlpollquestion.SqlDelete(conn);

            sqlpoll.SqlDelete(conn, sqlpoll.PollId.Data);

            sqlpoll.CommitAuditTran(ref conn);

            DeleteRowsInRelatedLists();

            str = "Poll " + sqlpoll.GetDescription() + " deleted.";
            MessageBox.Show(str);

            ReturnToParentForm(DialogResult.OK);
        }

        public override void ActionEdit()
        {
            //	occurs when the button on the toolbar is depressed

            var result = MessageBox.Show(
                "Changing poll questions midstream may result in reporting errors.  Use this edit capability with extreme caution. Would you like to continue?",
                "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result != DialogResult.Yes) return;

            EnableEdit();
        }

        public override void ActionUpdate()
        {
            //	occurs when the button on the toolbar is depressed

            StandardUpdate();
        }

        public void CreatePage_Conclusion()
        {
            TabpageConclusion = CreateTabPage("Conclusion");
            var layout = TabpageConclusion.OpenLayout();

            layout.OpenGroup("Conclusion");
            layout.CreateRichTextPanel(440, 310, sqlpoll.TextConclusion);
            layout.CloseGroup();

            TabpageConclusion.CloseLayout();
        }

        public void CreatePage_Intro()
        {
            TabpageIntro = CreateTabPage("Intro");
            var layout = TabpageIntro.OpenLayout();

            layout.OpenGroup("Introduction");
            layout.CreateRichTextPanel(440, 300, sqlpoll.TextIntro);
            layout.CloseGroup();

            TabpageIntro.CloseLayout();
        }

        public void CreatePage_Questions()
        {
            TabpageQuestion = CreateTabPage("Questions");

            var panelouter = TabpageQuestion.CreatePanel();

            var panelquestion = new ExtDesk_Panel(context);
            var panelanswer = new ExtDesk_Panel(context);

            panelquestion.Height = panelouter.Height / 2;
            panelquestion.Height += 60;

            panelouter.SetupSplit_OverUnder(panelquestion, panelanswer);

            GridPanelPollquestion = new TrlDesk_GridPanel_PollQuestion(context);
            panelquestion.Controls.Add(GridPanelPollquestion);

            GridPanelPollquestion.SpecifyTable(sqlpollquestion, sqlpollquestion.PollId, sqlpoll.PollId.Data);
            GridPanelPollquestion.SpecifyParentForm(formContainer);
            GridPanelPollquestion.sqlpoll = this.sqlpoll;
            GridPanelPollquestion.PanelAnswer = panelanswer;
            GridPanelPollquestion.RegisterUpdate(OnUpdate);
            GridPanelPollquestion.SpecifySize(panelquestion.Width, panelquestion.Height);
            GridPanelPollquestion.AnchorAllSides();
            GridPanelPollquestion.BorderStyle = BorderStyle.Fixed3D;
            GridPanelPollquestion.AllowExport = context.global.AllowExport;
            GridPanelPollquestion.Launch();
        }

        public void CreatePage_Respondents()
        {
            TabpageRespondents = CreateTabPage("Respondents", 50277);
            TabpageRespondents.RegisterBuildPage(CreatePage_Respondents_BuildPage);
        }

        public void CreatePage_Respondents_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitvoterpollforpoll = new TrlDesk_DataGridUnit_VoterPoll_ForPoll(context);
            Datagridunitvoterpollforpoll.Size = tabpage.Size;
            Datagridunitvoterpollforpoll.AnchorAllSides();
            Datagridunitvoterpollforpoll.PollId = sqlpoll.PollId.Data; //	specify the type of poll
            Datagridunitvoterpollforpoll.SpecifyParentForm(formContainer);
            Datagridunitvoterpollforpoll.SpecifyOwner(this);
            Datagridunitvoterpollforpoll.PrepareGrid();
            tabpage.Controls.Add(Datagridunitvoterpollforpoll);
            Datagridunitvoterpollforpoll.PrepareAfter();
        }

        public void CreatePage_Settings()
        {
            TabpageSettings = CreateTabPage("Settings");

            var layout = TabpageSettings.OpenLayout();

            layout.OpenGroup("Household Setting");

            ctlOr = layout.CreateRadioButton("Household List", 150, 30, true);
            ctlAnd = layout.CreateRadioButton("Selected Individual Only List", 150, 30, true);

            if (sqlpoll.RecordID == 0)
            {
                ctlOr.Checked = true;
                sqlpoll.HouseholdPoll.Data = ctlOr.Checked;
                sqlpoll.HouseholdPoll.Modified = true;
            }
            else
            {
                if (sqlpoll.HouseholdPoll.Data)
                    ctlOr.Checked = true;
                else
                    ctlAnd.Checked = true;
            }

            ctlOr.RegisterCheckedChanged(OnHouseholdChanged);

            layout.CloseGroup();

            TabpageSettings.CloseLayout();

            layout.BindDisplay();
        }

        public void DisableEdit()
        {
            Panel_General.DisableEditOperations();
            TabpageIntro.DisableEditOperations();
            TabpageConclusion.DisableEditOperations();
            if (TabpageSettings != null)
                TabpageSettings.DisableEditOperations();
        }

        public void EnableEdit()
        {
            Panel_General.EnableEditOperations();
            Button_Edit.Enabled = false;
            TabpageIntro.EnableEditOperations();
            TabpageConclusion.EnableEditOperations();
            if (TabpageSettings != null)
                TabpageSettings.EnableEditOperations();

            GridPanelPollquestion.AllowEdit();
        }

        public override string GetTransactionDescription()
        {
            string str;

            if (CreateNewFlag)
                str = "Create ";
            else
                str = "Update ";

            str += "Poll";

            return str;
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            sqlpoll.DateCreated.Data = DateTime.Now;
        }

        public void OnElectionChanged(Object sender, EventArgs eventargs)
        {
            context.global.GetElectionName(ComboboxElection.GetId());
        }

        public void OnHouseholdChanged(Object sender, EventArgs eventargs)
        {
            sqlpoll.HouseholdPoll.Data = ctlOr.Checked;
            sqlpoll.HouseholdPoll.Modified = true;
            BoundControlsUpdated = true;
            BoundControlTextChanged();
        }

        public void OnUpdate()
        {
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.EventHandler_Activity = ActionActivity;

            layout.OpenSection();
            layout.OpenColumn();
            var groupboxinformation = layout.OpenGroup("Poll Information");
            layout.CreateTextBox("Poll Name", 150, sqlpoll.PollName, true);
            ComboboxAuthor = layout.CreateComboBox("Author", 150, 100, sqlpoll.AuthorVoterId);
            PrepareControls_Author();
            ComboboxElection = layout.CreateComboBox("Election", 150, 100, sqlpoll.ElectionId);
            ComboboxElection.LoadArraySkippingFirst(context.global.Elections);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Poll.CS", 379) + " - electionid = " + context.global.sqlcommitteeMaster.ElectionId.Data);
            ComboboxElection.RegisterSelectedIndexChanged(OnElectionChanged);
            layout.CreateTextBox("Poll Memo", 150, sqlpoll.Memo, true);

            ExtDesk_GroupBox groupboxgeneral;
            ExtDesk_DateTimePicker datebox;

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();

            groupboxgeneral = layout.OpenGroup("General");

            datebox = layout.CreateDateTimePicker("Date Created", 100, sqlpoll.DateCreated);
            datebox.ReadOnly = true;

            layout.CreateDateTimePicker("Date Started", 100, sqlpoll.PollStartDate);
            layout.CreateDateTimePicker("Date Ended", 100, sqlpoll.PollEndDate);

            layout.CloseGroup();

            layout.CloseColumn();
            layout.CloseSection();

            layout.SyncHeights(groupboxinformation, groupboxgeneral);

            //	pages

            CreatePage_Intro();
            CreatePage_Questions();
            CreatePage_Conclusion();

            CreatePage_Respondents();

            if (sqlpoll.RecordID == 0)
            {
                Text = "Create New Poll Card";
                EnableEdit();
            }
            else
            {
                Text = sqlpoll.PollName.Text + " Poll Card";
                DisableEdit();
            }
        }

        public void PrepareControls_Author()
        {
            var sqluser = new TrlCore.TrlCore_SqlTable_User(context);
            var sqlvoter = sqluser.Join_Voter();

            sqluser.SelectColumn(sqlvoter.FirstLastName);
            sqluser.SelectColumn(sqlvoter.ContactId);
            sqluser.AltWhere(sqluser.AllowAccessPolling, "=", true);
            sqluser.AltWhereAnd(sqluser.AllowAccessWindows, "=", true);
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SetOrder(sqlvoter.LastName, sqlvoter.FirstName, sqlvoter.MiddleName);
            sqluser.SqlLoad(null);

            ComboboxAuthor.BeginUpdate();
            try
            {
                ComboboxAuthor.Add("", 0);

                for (int i = 0; i < sqluser.dtable.Rows.Count; i++)
                {
                    sqluser.GetData(i);
                    ComboboxAuthor.Add(sqlvoter.FirstLastName.Text, sqlvoter.ContactId.Data);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls_Author", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Poll.CS", 463) + " - sqlvoter.VoterID = " + sqlvoter.ContactId.Data);
                }
            }
            finally
            {
                ComboboxAuthor.EndUpdate();
            }

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls_Author", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Poll.CS", 471) + " - logonuserID = " + context.global.LogonUserIdFromVoterTable);
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            menuedit.Add("Delete", "Delete", ExtDesk_Icon.delete_x16, OnClickDelete);
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override int Read(int intId)
        {
            sqlpoll.SelectAll();
            sqlpollquestion.SelectAll();
            sqlpollquestion.ProvideTagInDataRow = true;
            sqlpoll.CreateDataTable();
            sqlpollquestion.CreateDataTable();

            sqlpollanswer.SelectAll();
            sqlpollanswer.CreateDataTable();

            if (intId == 0)
            {
                //	creating a new poll
                sqlpoll.AuthorVoterId.Data = context.global.LogonUserIdFromVoterTable;
                sqlpoll.ElectionId.Data = context.global.sqlcommitteeMaster.ElectionId.Data;
                return 0;
            }
            else
            {
                sqlpollquestion.SetOrder(sqlpollquestion.QuestionId);
                SqlGroupOpen();
                int retvalue;
                var parm = SqlGroupAddParm_Integer(intId);
                SqlGroupRead(sqlpoll, sqlpoll.SelectID_New(parm));
                SqlGroupRead(sqlpollquestion, sqlpollquestion.SelectRowsForPoll(parm));
                SqlGroupClose();

                sqlpoll.RecordID = sqlpoll.PollId.Data;

                if (sqlpoll.PollId.Data != intId)
                    throw new ExtCore_Exception("id mismatch", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Poll.CS", "Read", 521);

                retvalue = 0;

                if (sqlpoll.dtable.Rows.Count == 0)
                {
                    MessageBox.Show("Poll number " + sqlpoll.RecordID + " not found.");
                    retvalue = 1;
                }

                return retvalue;
            }
        }

        public void ReadQuestion()
        {
            sqlpollquestion.SqlClear();
            sqlpollquestion.AltWhere(sqlpollquestion.PollId, "=", sqlpoll.PollId.Data);
            sqlpollquestion.SetOrder(sqlpollquestion.QuestionId);
            sqlpollquestion.SqlLoad(null);

            GridPanelPollquestion.Datagridunit.CaptionText = "Questions";
        }

        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            TrlDesk_GridPanel_PollAnswer panel;
            object link;

            sqlpollquestion.GenerateRowInsertList = true;
            GridPanelPollquestion.Update(sqlconn, sqlpoll.PollId.Data);
            GridPanelPollquestion.DisableEditOperations();

            for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
            {
                sqlpollquestion.GetData(i);

                link = sqlpollquestion.GetDataRowTag();
                if (link == DBNull.Value) continue;

                panel = (TrlDesk_GridPanel_PollAnswer)sqlpollquestion.GetDataRowTag();
                if (panel.sqlpollanswer.drow != null)
                {
                    panel.GetPanelData();
                    panel.sqlpollanswer.SetData();
                }

                panel.SetPollID(sqlpoll.PollId.Data);
                panel.SetBranchToQuestionID();
                if (panel.sqlpollanswer.drow != null) panel.SetPanelData();
                panel.Update(sqlconn, sqlpollquestion.QuestionId.Data);
                panel.DisallowEdit();
            }

            DisableEdit();

            Button_Edit.Enabled = true;
        }
    }
}
