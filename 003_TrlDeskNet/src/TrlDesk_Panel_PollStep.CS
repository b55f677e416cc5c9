using System;

namespace TrlDeskNet;

public class TrlDesk_Panel_PollStep : TrlDesk_Panel
{
   public bool Asked;

   private bool UncheckingRestOfAnswers;

   private ExtCore.ExtCore_ArrayList ArraylistAnswers;

   private ExtDeskNet.ExtDesk_RichTextBox RichtextboxComment;

   private ExtDeskNet.ExtDesk_RichTextBox Richtextboxquestion;

   public int ThisQuestionRowNumber;

   private DateTime TimeBeginQuestion;

   private DateTime TimeEndQuestion;

   public bool Answered = false;

   public TrlCore.TrlCore_SqlTable_Poll sqlpoll;

   public TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer;

   public TrlCore.TrlCore_SqlTable_PollQuestion sqlpollquestion;

   public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

   public TrlCore.TrlCore_SqlTable_VoterPoll sqlvoterpoll;

   public TrlCore.TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer;

   public TrlCore.TrlCore_SqlTable_VoterPollQuestion sqlvoterpollquestion;

   public int NextQuestionRowNumber = -2;

   public int PreviousQuestionRowNumber = -2;

   public TrlDesk_Panel_PollStep(TrlCore.TrlCore_Context context)
      : base(context)
   {
      ArraylistAnswers = new(context);
      sqlvoterpollanswer = new(context, true);
      sqlvoterpollquestion = new(context, true);
   }

   public void OnCheckAnswer(object sender, EventArgs evArgs)
   {
      ExtDeskNet.ExtDesk_CheckBox checkbox;
      ExtDeskNet.ExtDesk_CheckBox checkboxSender;
      if (UncheckingRestOfAnswers)
      {
         return;
      }
      if (((ExtDeskNet.ExtDesk_CheckBox)sender).Checked)
      {
         Answered = true;
         if (sqlpollquestion.QuestionTypeId.Data == 1)
         {
            UncheckRestOfAnswers((ExtDeskNet.ExtDesk_CheckBox)sender);
         }
         checkboxSender = (ExtDeskNet.ExtDesk_CheckBox)sender;
         int i;
         for (i = 0; i < ArraylistAnswers.Count; i++)
         {
            ExtCore.ExtCore_Tuple tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
            checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
            if (checkbox == checkboxSender)
            {
               int answer_id = (int)tuple.Object1;
               sqlpollanswer.GetData(answer_id);
               break;
            }
         }

         if (i == ArraylistAnswers.Count)
         {
            throw new ExtCore.ExtCore_Exception();
         }
      }
      else
      {
         if (sqlpollquestion.QuestionTypeId.Data == 1)
         {
            Answered = false;
         }
         else
         {
            SetAnsweredQuestionFlag((ExtDeskNet.ExtDesk_CheckBox)sender);
         }
         sqlpollanswer.SqlInitialize();
         sqlpollanswer.drow = null;
      }
   }

   public void Prepare()
   {
      ExtDeskNet.ExtDesk_Layout layout = OpenLayout();
      Richtextboxquestion = layout.CreateRichTextBox(Width, 100, anchorall: true);
      Richtextboxquestion.Text = sqlpollquestion.Question.Text;
      Richtextboxquestion.ReadOnly = true;
      layout.NewLine();

      for (int row = 0; row < sqlpollanswer.dtable.Rows.Count; row++)
      {
         sqlpollanswer.GetData(row);
         if (sqlpollanswer.QuestionId.Data != sqlpollquestion.QuestionId.Data)
         {
            continue;
         }
         ExtDeskNet.ExtDesk_CheckBox checkbox = layout.CreateCheckBox(sqlpollanswer.Answer.Text, 500, anchorall: true);
         layout.y -= 4;
         checkbox.RegisterCheckedChanged(OnCheckAnswer);
         ExtCore.ExtCore_Tuple tuple = new(context, row, checkbox);
         ArraylistAnswers.Add(tuple);
      }

      layout.y += 4;
      RichtextboxComment = layout.CreateRichTextBox(Width, 60, anchorall: true);

      CloseLayout();
   }

   public void Reset()
   {
      ExtDeskNet.ExtDesk_CheckBox checkbox;
      ExtCore.ExtCore_Tuple tuple;
      int answer_id;

      for (int i = 0; i < ArraylistAnswers.Count; i++)
      {
         tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
         answer_id = (int)tuple.Object1;
         checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
         if (checkbox.Checked)
         {
            checkbox.Checked = false;
         }
      }

      RichtextboxComment.Text = "";
      NextQuestionRowNumber = -2;
      PreviousQuestionRowNumber = -2;
      Asked = false;
      Answered = false;
   }

   public void SetAnsweredQuestionFlag(ExtDeskNet.ExtDesk_CheckBox checkbox)
   {
      Answered = false;
      ExtCore.ExtCore_Tuple tuple;
      ExtDeskNet.ExtDesk_CheckBox current_checkbox;

      for (int i = 0; i < ArraylistAnswers.Count; i++)
      {
         tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
         current_checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
         if (current_checkbox.Checked)
         {
            Answered = true;
         }
      }
   }

   public void SetPrevious()
   {
      Answered = false;
      ExtCore.ExtCore_Tuple tuple;
      ExtDeskNet.ExtDesk_CheckBox current_checkbox;
      int answer_id;

      for (int i = 0; i < ArraylistAnswers.Count; i++)
      {
         tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
         current_checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
         if (current_checkbox.Checked)
         {
            Answered = true;
            answer_id = (int)tuple.Object1;
            sqlpollanswer.GetData(answer_id);
            return;
         }
      }
   }

   public void SetTimeBegin(DateTime datetime)
   {
      TimeBeginQuestion = datetime;
      Asked = true;
   }

   public void SetTimeEnd(DateTime datetime)
   {
      TimeEndQuestion = datetime;
   }

   public void UncheckRestOfAnswers(ExtDeskNet.ExtDesk_CheckBox checkboxChecked)
   {
      ExtDeskNet.ExtDesk_CheckBox checkbox;
      ExtCore.ExtCore_Tuple tuple;

      UncheckingRestOfAnswers = true;
      try
      {
         for (int i = 0; i < ArraylistAnswers.Count; i++)
         {
            tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
            checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
            if (checkbox == checkboxChecked)
            {
               continue;
            }
            if (checkbox.Checked)
            {
               checkbox.Checked = false;
            }
         }
      }
      finally
      {
         UncheckingRestOfAnswers = false;
      }
   }

   public void Update(ExtCore.ExtCore_SqlConn sqlconn)
   {
      ExtDeskNet.ExtDesk_CheckBox checkbox;
      ExtCore.ExtCore_Tuple tuple;

      if (sqlpollquestion.RowNumber != ThisQuestionRowNumber)
      {
         throw new ExtCore.ExtCore_Exception();
      }
      sqlvoterpollquestion.SqlInitialize();
      sqlvoterpollquestion.PollId.Data = sqlpoll.PollId.Data;
      sqlvoterpollquestion.QuestionId.Data = sqlpollquestion.QuestionId.Data;
      sqlvoterpollquestion.VoterId.Data = sqlvoter.ContactId.Data;
      sqlvoterpollquestion.TimeBegin.Data = TimeBeginQuestion;
      sqlvoterpollquestion.TimeEnd.Data = TimeEndQuestion;
      sqlvoterpollquestion.VoterPollId.Data = sqlvoterpoll.VoterPollId.Data;
      if (RichtextboxComment.Text != "")
      {
         sqlvoterpollquestion.Comment.Text = RichtextboxComment.Text;
      }
      sqlvoterpollquestion.SqlInsert(sqlconn);
      sqlvoterpollquestion.VoterPollQuestionId.Data = (int)sqlvoterpollquestion.GetIdentity(sqlconn);

      for (int i = 0; i < ArraylistAnswers.Count; i++)
      {
         tuple = (ExtCore.ExtCore_Tuple)ArraylistAnswers[i];
         int answer_id = (int)tuple.Object1;
         checkbox = (ExtDeskNet.ExtDesk_CheckBox)tuple.Object2;
         if (!checkbox.Checked)
         {
            continue;
         }
         sqlpollanswer.GetData(answer_id);

         sqlvoterpollanswer.SqlInitialize();
         sqlvoterpollanswer.AnswerId.Data = sqlpollanswer.AnswerId.Data;
         sqlvoterpollanswer.PollId.Data = sqlpoll.PollId.Data;
         sqlvoterpollanswer.QuestionId.Data = sqlpollquestion.QuestionId.Data;
         sqlvoterpollanswer.VoterId.Data = sqlvoter.ContactId.Data;
         sqlvoterpollanswer.VoterPollQuestionId.Data = sqlvoterpollquestion.VoterPollQuestionId.Data;
         sqlvoterpollanswer.SqlInsert(sqlconn);

         sqlpollanswer.SqlIncrementColumn(sqlconn, sqlpollanswer.AnswerId.Data, sqlpollanswer.ChosenCount);
      }
      sqlpollquestion.SqlIncrementColumn(sqlconn, sqlpollquestion.QuestionId.Data, sqlpollquestion.AnsweredCount);
   }
}
