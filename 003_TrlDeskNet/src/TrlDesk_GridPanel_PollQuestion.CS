using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// ***************************************************************************
	// ***************************************************************************
	public class TrlDesk_GridPanel_PollQuestion : TrlDesk_GridPanel
	{
		private ExtDesk_ComboBox ComboboxType;
		public TrlCore.TrlCore_SqlTable_PollQuestion sqlpollquestion { get; set; }
		private ExtDesk_IntegerBox IntegerboxSequence;
		private ExtDesk_Layout Layout;
		public TrlDesk_GridPanel_PollAnswer GridPanelPollAnswer { get; set; }
		public ExtDesk_Panel PanelAnswer;
		private ExtDeskNet.ExtDesk_RichTextPanel ctlQuestion;
		public TrlCore.TrlCore_SqlTable_Poll sqlpoll { get; set; }
		private ExtDesk_TextBox TextboxID;
		public bool FlgAllowEdit = false;
		// ***********************************************************************
		public TrlDesk_GridPanel_PollQuestion(TrlCore.TrlCore_Context context)
			: base(context)
		{
			base.OldInitializationLogicUsedInPolling = true;
			this.DeleteMessage = "Question will be deleted.";
			this.DisableEditOperationsAfterUpdate = true;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionDelete()
		{
			// ***********************************************************************
			// ***********************************************************************
			int iid = sqlpollquestion.QuestionId.Data;
			int i, j;
			DataRow currentRow = sqlpollquestion.drow;

			try
			{
				for (i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
				{
					sqlpollquestion.GetData(i);
					if (sqlpollquestion.QuestionId.Data == iid)
						continue;
					TrlDesk_GridPanel_PollAnswer GridPanelPollAnswer = (TrlDesk_GridPanel_PollAnswer)sqlpollquestion.GetDataRowTag();
					TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer = GridPanelPollAnswer.sqlpollanswer;
					for (j = 0; j < sqlpollanswer.dtable.Rows.Count; j++)
					{
						sqlpollanswer.GetData(j);
						if (sqlpollanswer.BranchtoQuestionId.Data == iid)
						{
							string str = "This question cannot be deleted -- the answer \"";
							str += ExtCore.ExtCore_String.TruncateWithEllipsis(this.context, sqlpollanswer.Answer.Text, 60);
							str += "\" to question \"";
							str += ExtCore.ExtCore_String.TruncateWithEllipsis(this.context, sqlpollquestion.Question.Text, 60);
							str += "\" branches to the question you want to delete.";
							ExtDeskNet.ExtDesk_Util.DisplayError(this, str);
							return;
						}
					}
				}
			}
			finally
			{
				sqlpollquestion.GetData(currentRow);
			}

			// ***********************************************************************
			// ***********************************************************************
			StandardDelete();
			// ***********************************************************************
			// ***********************************************************************
			if (base.sqltable.dtable.Rows.Count > 0)
				ctlToolDelete.Enabled = false;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionNew_Panel()
		{
			IntegerboxSequence.Data = GetSequence();
			IntegerboxSequence.Modified = true;
			this.ComboboxType.SelectedIndex = 0;
			this.GetPanelData();
			sqlpollquestion.SetData();
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void ActionNew_SqlTable()
		{
			// ***********************************************************************
			// ***********************************************************************
			if (this.UpdateEvent != null)
				this.UpdateEvent();

			if (this.GridPanelPollAnswer != null)
				this.PanelAnswer.Controls.Clear();

			this.GridPanelPollAnswer = new TrlDesk_GridPanel_PollAnswer(context);
			this.GridPanelPollAnswer.Text = "gridpanelpollanswer";
			this.GridPanelPollAnswer.formContainer = this.formContainer;
			this.GridPanelPollAnswer.SpecifySize(PanelAnswer.Width, PanelAnswer.Height);
			this.GridPanelPollAnswer.ComboboxType = this.ComboboxType;
			this.GridPanelPollAnswer.AnchorAllSides();

			TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer = new TrlCore.TrlCore_SqlTable_PollAnswer(context);
			sqlpollanswer.SelectAll();
			sqlpollanswer.CreateDataTable();

			this.GridPanelPollAnswer.SpecifyTable(sqlpollanswer, sqlpollanswer.QuestionId, 0);
			this.GridPanelPollAnswer.SpecifyParentForm(this.formContainer);
			this.GridPanelPollAnswer.Intpollid = sqlpollquestion.PollId.Data;
			this.GridPanelPollAnswer.sqlpollquestion = sqlpollquestion;
			this.GridPanelPollAnswer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GridPanelPollAnswer.Launch();
			this.GridPanelPollAnswer.UpdateEvent = this.UpdateEvent;

			sqlpollquestion.SetDataRowTag(this.GridPanelPollAnswer);
			this.GridPanelPollAnswer.AllowEdit();
		}
		// ***********************************************************************
		// ***********************************************************************
		public void AllowEdit()
		{
			PanelEdit.EnableEditOperations();
			this.TextboxID.ReadOnly = true;

			ctlToolStrip.Enabled = true;
			if (sqlpollquestion.AnsweredCount.Data == 0)
				ctlToolDelete.Enabled = true;
			else
				ctlToolDelete.Enabled = false;

			ctlToolNew.Enabled = true;
			object obj;
			TrlDesk_GridPanel_PollAnswer GridPanelPollAnswer;
			for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
			{
				obj = sqlpollquestion.GetDataRowTag(i);
				if ((obj == DBNull.Value))
					continue;
				GridPanelPollAnswer = (TrlDesk_GridPanel_PollAnswer)obj;
				GridPanelPollAnswer.AllowEdit();
			}
			this.FlgAllowEdit = true;

		}
		// ***********************************************************************
		// ***********************************************************************
		public override void Delete_After()
		{
			// ***********************************************************************
			// ***********************************************************************
			if (sqlpollquestion.drow == null)
				return;
			if (sqlpollquestion.drow.RowState == DataRowState.Deleted)
				throw new ExtCore.ExtCore_Exception("looking at deleted row.");

			GridPanelPollAnswer = GetPollAnswer();
			PanelAnswer.Controls.Add(GridPanelPollAnswer);
			GridPanelPollAnswer.SetInitialPosition();
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void Delete_Before()
		{
			// ***********************************************************************
			// ***********************************************************************
			GridPanelPollAnswer.ActionDeleteAll();
			// ***********************************************************************
			// ***********************************************************************
			this.PanelAnswer.Controls.Remove(GridPanelPollAnswer);
			this.GridPanelPollAnswer = null;

		}
		// ***********************************************************************
		// ***********************************************************************
		public void DisallowEdit()
		{
			PanelEdit.DisableEditOperations();
			ctlToolNew.Enabled = false;
			ctlToolDelete.Enabled = false;
			this.FlgAllowEdit = false;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void GetPanelData()
		{
			Layout_Ext_GridPanel.BindUpdate();
		}
		// ***********************************************************************
		// ***********************************************************************
		public TrlDesk_GridPanel_PollAnswer GetPollAnswer()
		{
			// ***********************************************************************
			// ***********************************************************************
			Object obj = sqlpollquestion.GetDataRowTag();
			TrlDesk_GridPanel_PollAnswer GridPanelPollAnswer;

			if (obj == DBNull.Value)
			{
				GridPanelPollAnswer = GetPollAnswer_Create();
				sqlpollquestion.SetDataRowTag(GridPanelPollAnswer);
			}
			else
				GridPanelPollAnswer = (TrlDesk_GridPanel_PollAnswer)obj;
			return GridPanelPollAnswer;
		}
		// ***********************************************************************
		// ***********************************************************************
		public TrlDesk_GridPanel_PollAnswer GetPollAnswer_Create()
		{
			// ***********************************************************************
			// ***********************************************************************
			TrlDesk_GridPanel_PollAnswer GridPanelPollAnswer;
			TrlCore.TrlCore_SqlTable_PollAnswer sqlpollanswer = new TrlCore.TrlCore_SqlTable_PollAnswer(context);
			sqlpollanswer.SelectAll();
			sqlpollanswer.CreateDataTable();

			bool firsttime = false;

			GridPanelPollAnswer = new TrlDesk_GridPanel_PollAnswer(context);
			firsttime = true;
			GridPanelPollAnswer.Text = "gridpanelpollanswer";
			GridPanelPollAnswer.formContainer = this.formContainer;
			GridPanelPollAnswer.SpecifySize(PanelAnswer.Width, PanelAnswer.Height);
			GridPanelPollAnswer.AnchorAllSides();
			GridPanelPollAnswer.SpecifyTable(sqlpollanswer, sqlpollanswer.QuestionId, sqlpollquestion.QuestionId.Data);
			GridPanelPollAnswer.Intpollid = sqlpollquestion.PollId.Data;
			GridPanelPollAnswer.sqlpollquestion = sqlpollquestion;
			GridPanelPollAnswer.ComboboxType = this.ComboboxType;
			GridPanelPollAnswer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			GridPanelPollAnswer.AllowExport = context.@global.AllowExport;
			GridPanelPollAnswer.Launch();
			GridPanelPollAnswer.UpdateEvent = this.UpdateEvent;
			// ***********************************************************************
			// We do not look at answers - unless it is the first time.
			// ***********************************************************************
			if (firsttime)
			{
				sqlpollanswer.LoadRowsForQuestion(null, sqlpollquestion.QuestionId.Data);
				if (sqlpollanswer.dtable.Rows.Count != 0)
					sqlpollanswer.GetData(0);
				GridPanelPollAnswer.SetGridCaption();
			}
			return GridPanelPollAnswer;
		}
		// ***********************************************************************
		// ***********************************************************************
		public void GetPollAnswers()
		{
			for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
			{
				sqlpollquestion.GetData(i);
				GetPollAnswer();
			}
		}
		// ***********************************************************************
		// ***********************************************************************
		public int GetSequence()
		{
			DataRow datarow;
			Object obj;
			int iid = 0;
			int j;
			int intsequence;

			for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
			{
				datarow = ((System.Data.DataTable)sqlpollquestion.dtable).Rows[i];
				if (datarow.RowState == DataRowState.Deleted)
					continue;
				if (this.context.UseQ)
					obj = datarow[sqlpollquestion.QuestionOrder.GridColName];
				else
					obj = datarow["CL042063"];
				if (obj == DBNull.Value)
					continue;
				j = (int)obj;
				if (j > iid)
					iid = j;
			}
			iid /= 100;
			iid *= 100;
			intsequence = iid + 100;
			return intsequence;
		}
		// ***********************************************************************
		// ***********************************************************************
		public void OnClickEdit(Object sender, EventArgs evArgs)
		{
			// ***********************************************************************
			// ***********************************************************************
			DialogResult res = MessageBox.Show(
				"Changing Poll Question may result in reporting errors.\nUse this edit capability with extreme caution. \nWould you like to continue?", 
				"Warning", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2);

			switch (res)
			{
				case DialogResult.Yes:
					break;
				default:
					return;
			}

			res = MessageBox.Show(
				"If you have already started the poll you may not want to do this. \nWould you like to continue?", 
				"Warning", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning, 
				MessageBoxDefaultButton.Button2);

			switch (res)
			{
				case DialogResult.Yes:
					break;
				default:
					return;
			}

			PanelEdit.EnableEditOperations();
			this.TextboxID.ReadOnly = true;

			ctlToolDelete.Enabled = true;
		}
		// ***********************************************************************
		// ***********************************************************************
		public void OnLeave_Control(Object sender, EventArgs evArgs)
		{
			GetPanelData();
			sqlpollquestion.SetData();
		}
		// ***********************************************************************
		// ***********************************************************************
		public void OnSelectedIndexChanged_Type(Object sender, EventArgs evArgs)
		{
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PrepareGrid()
		{
			Datagridunit.CaptionText = "Questions";
			Datagridunit.CreateTextBoxColumn(sqlpollquestion.QuestionId, "ID", 30);
			Datagridunit.Freeze();
			Datagridunit.CreateTextBoxColumn_Format(sqlpollquestion.QuestionOrder, "Sequ- ence", 40, "N0");
			Datagridunit.CreateTextBoxColumn_Format(sqlpollquestion.AnsweredCount, "Answer -ed", 45, "N0");

			ExtDeskNet.ExtDesk_DataGridViewTextBoxColumn dgvtxtbc = Datagridunit.CreateTextBoxColumn(sqlpollquestion.Question, "Question", 600);
			dgvtxtbc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			Datagridunit.datagridview.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			Datagridunit.SetSortMode(DataGridViewColumnSortMode.NotSortable);
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PreparePanel()
		{
			// ***********************************************************************
			// Start with the parent panel.
			// ***********************************************************************
			Layout = Layout_Ext_GridPanel;
			Layout.x += 5;
			Layout.OpenColumn();

			// ***********************************************************************

			Layout.y += 4;
			int intLabelWidth = Layout.intLabelWidth;
			Layout.intLabelWidth = 20;
			TextboxID = Layout.CreateInfoBox("ID", 60, sqlpollquestion.QuestionId, false);
			Layout.x += 10;
			Layout.intLabelWidth = 60;
			IntegerboxSequence = Layout.CreateIntegerBox("Sequence",
				60,
				sqlpollquestion.QuestionOrder);
			Layout.intLabelWidth = intLabelWidth;
			IntegerboxSequence.RegisterLeave(new EventHandler(OnLeave_Control));

			// ***********************************************************************
			// ***********************************************************************
			Layout.OpenGroup("Question");
			ctlQuestion = Layout.CreateRichTextPanel(280, 105, sqlpollquestion.Question);
			ctlQuestion.RegisterLeave(new EventHandler(OnLeave_Control));
			Layout.CloseGroup();
			ComboboxType = Layout.CreateComboBox("Question Type", 120, 200, sqlpollquestion.QuestionTypeId);
			ComboboxType.Add("Choose One", 1);
			ComboboxType.Add("Choose Multiple", 2);
			ComboboxType.RegisterLeave(new EventHandler(OnLeave_Control));
			Layout.CloseColumn();


			Layout.BindDisplay();

			// ***********************************************************************
			// ***********************************************************************
			DisallowEdit();
			ComboboxType.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Type));
			PanelEdit.Width = 310;
			// ***********************************************************************
			// ***********************************************************************
			GetPollAnswers();
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PrepareSubsidiary()
		{
			for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
			{
				sqlpollquestion.GetData(i);
				GetPollAnswer();
			}
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void PrepareTable()
		{
			sqlpollquestion = (TrlCore.TrlCore_SqlTable_PollQuestion)base.sqltable;
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void SetPanelData()
		{
			SetPanelData_Prolog();
			if (sqlpollquestion.dtable.Rows.Count > 0)
			{
				if (this.FlgAllowEdit == true)
				{
					ctlToolNew.Enabled = true;
					if (sqlpollquestion.AnsweredCount.Data == 0)
						ctlToolDelete.Enabled = true;
					else
						ctlToolDelete.Enabled = false;
				}
				else
				{
					ctlToolNew.Enabled = false;
					ctlToolDelete.Enabled = false;
				}

				if (this.GridPanelPollAnswer != null)
					this.PanelAnswer.Controls.Clear();

				ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc());
				GridPanelPollAnswer = GetPollAnswer();

				GridPanelPollAnswer.SetSize(PanelAnswer.Width, PanelAnswer.Height);
				PanelAnswer.Controls.Add(GridPanelPollAnswer);
				ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc());
				if (GridPanelPollAnswer.InitialPositionSet)
					GridPanelPollAnswer.SetPanelData();
				else
					GridPanelPollAnswer.SetInitialPosition();
			}
			SetPanelData_Epilog();
		}
		// ***********************************************************************
		// ***********************************************************************
		public override void SetPanelFocus()
		{
			ctlQuestion.Focus();
		}
	}
}
