using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Collections.Generic;

using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_VoterPoll : TrlDesk_GridPanel
	{

		
		public new TrlCore.TrlCore_SqlTable_Poll sqlpoll;
        public TrlCore.TrlCore_SqlTable_VoterPoll sqlvoterpoll;
        public new TrlCore.TrlCore_SqlTable_Voter sqlvoter;

        public TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer { get; set; }
        public TrlCore.TrlCore_SqlTable_PollQuestion sqlpollquestion { get; set; }
        public TrlCore.TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer { get; set; }

        private new ExtDesk_DataGridUnit Datagridunit { get; set; }

        private ExtDesk_TextBox ctlDescription { get; set; }
        private ExtDesk_TextBox ctlMemo { get; set; }
        private ExtDesk_TextBox ctlName { get; set; }

        public ExtDesk_Layout Layout;

		private ExtDesk_CheckBox ctlThankYouSent;
        public ExtDesk_ComboBox ctlElection;
		private ExtDesk_DateTimePicker ctlDatePollTaken;

		private ExtDesk_Panel  PanelCurrent;
		private int	ChildPanelTop;

		public TrlDesk_Card_Voter FormCardVoter;
		public ArrayList PollList = new ArrayList();    

		public TrlDesk_GridPanel_VoterPoll(TrlCore.TrlCore_Context context)
			: base(context)
		{
			sqlpollanswer  = new TrlCore.TrlCore_SqlTable_PollAnswer(context, true);
            sqlpollquestion = new TrlCore.TrlCore_SqlTable_PollQuestion(context, true);
			sqlvoterpollanswer = new TrlCore.TrlCore_SqlTable_VoterPollAnswer(context, true);

			DeleteMessage = "Poll will be deleted.";
		}


		public override void ActionNew_Panel()
		{
		}

        public override void ActionNew_SqlTable()
        {
        }

        public void DisableControls()
		{
			ctlDescription.ReadOnly = true;
			ctlElection.ReadOnly    = true;
			ctlThankYouSent.Enabled    = false;
			ctlDatePollTaken.ReadOnly  = true;
			ctlMemo.ReadOnly             = true;

        }

        public void EnableControls()
		{
			ctlDescription.ReadOnly = false;
			ctlElection.ReadOnly    = false;
           ctlThankYouSent.Enabled    = true;
            ctlDatePollTaken.ReadOnly  = false;
        }

        public override void GetPanelData()
		{
            Layout.BindUpdate();

        }

        public virtual void OnClickDelete(object sender, EventArgs evArgs)
        {
            try
            {
                ActionDelete();
            }
            catch (Exception e)
            {
                if (context.@global.ShutdownRequested_UnableToReconnect)
                    throw;

                ExtCore.ExtCore_Util.ProcessException_Core(context, e);
            }
        }


        public void OnElectionChanged(object sender, EventArgs eventargs)
		{
			 context.@global.GetElectionName(ctlElection.GetId());
		}

        public override void PrepareGrid()
        {
            Datagridunit = base.Datagridunit;

        }

        public override void PreparePanel()
		{
			var form = (ExtDeskNet.ExtDesk_Form)base.TopLevelControl;

			Layout = Layout_Ext_GridPanel;

           if (!context.@global.AllowUpdate_Contribution)
               Layout.DisplayOnly = true;


            Layout.OpenSection();
			Layout.OpenColumn(90);

			ctlName        = Layout.CreateTextBox(null, 175, sqlpoll.PollName, true);
			ctlMemo        = Layout.CreateTextBox(null, 175, sqlpoll.Memo, true);
			ctlElection    = Layout.CreateComboBox("Election", 120, 0, null, sqlpoll.ElectionId, false);
			ctlElection.LoadArraySkippingFirst(context.@global.Elections);
            ctlElection.RegisterSelectedIndexChanged(OnElectionChanged);
            Layout.x += 20;
           ctlThankYouSent = Layout.CreateCheckBox("Thank You Sent", 120, sqlvoterpoll.ThankYouLetterSent);
            Layout.x += 20;
			ctlDatePollTaken = Layout.CreateDateTimePicker("Date Received", 120, sqlvoterpoll.DateStart);
            ctlDatePollTaken.ShowCheckBox = false;

         Layout.CloseColumn();
			Layout.CloseSection();
			ChildPanelTop = Layout.y;

			PreparePanel_Layout_QuestionandAnswer(form);
        }


        public void PreparePanel_Layout_QuestionandAnswer(ExtDesk_Form form)
        {
            PollList.Clear();

            for (int k=0; k < sqlvoterpoll.dtable.Rows.Count; k++)
            {
                var panel = new ExtDeskNet.ExtDesk_Panel(context);

                sqlvoterpoll.GetData(k);

                var Layout = new ExtDesk_Layout(context, form, panel);

                Layout.OpenSection();
                Layout.OpenColumn(90);

                sqlpollquestion.Clear();

                sqlpollquestion.LoadRowsForPoll(null, sqlvoterpoll.PollId.Data);

                for (int y=0; y < sqlpollquestion.dtable.Rows.Count; y++)
                {
                    sqlpollquestion.GetData(y);

                    Layout.CreateRichTextBox(150, 50, "Question:" + (k + 1));

                    sqlpollanswer.Clear();
                    sqlpollanswer.LoadRowsForQuestion(null, sqlpollquestion.QuestionId.Data);

                    for (int k2 =0 ; k2 < sqlpollanswer.dtable.Rows.Count; k2++)
                    {
                        sqlpollanswer.GetData(k2);
                        
                        var checkbox = Layout.CreateCheckBox(sqlpollanswer.Answer.Text, false);

                        if (sqlvoterpollanswer.Read(null, sqlvoterpoll.VoterId.Data, true, sqlpollanswer.AnswerId.Data) == 0)
                            checkbox.Checked = true;
                        else
                            checkbox.Checked = true;
                    }
                }

                Layout.CloseColumn();
                Layout.CloseSection();

                panel.Height = Layout.y;

                Layout.Initializing = false;

                PollList.Add(form);
            }
        }


        public override void PrepareTable()
		{
			sqlvoterpoll = (TrlCore.TrlCore_SqlTable_VoterPoll)sqltable;
		}


		public void SetByPoll()
		{
		}


		public void SetPanelbyPoll(ExtDesk_Panel panel)
		{
			if (PanelCurrent == panel)
				return;

			if (PanelCurrent != null)
				PanelEdit.Controls.Remove(PanelCurrent);

			panel.Left = 0;
			panel.Top = ChildPanelTop;

			panel.Width = PanelEdit.Width;
			panel.Width -= 12;

			PanelEdit.Controls.Add(panel);
			PanelCurrent = panel;
        }




        public override void SetPanelData()
		{
			SetPanelData_Prolog();

			SetByPoll();

			if (Layout.DisplayOnly)
			{
				ctlToolDelete.Enabled     = false;

				ctlDatePollTaken.ReadOnly    = true;
				ctlThankYouSent.Enabled      = false;
            }

			SetPanelData_Epilog();
        }
	}
}
