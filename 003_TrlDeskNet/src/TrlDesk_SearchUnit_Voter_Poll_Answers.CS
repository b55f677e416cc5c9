using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Voter_Poll_Answers:TrlDesk_SearchUnit
	{
		static private int ColAnswer=3;
		static private int ColInclude=0;
		static private int ColQuestionID=4;

		public ExtDesk_ListView ctlViewQuestions;
		private ExtDesk_ComboBox ctlAnsweredAtLeast;
		private ExtDesk_Label ctlAnswersOf;
		private ExtDesk_RadioButton ctlRbAll;
		private ExtDesk_RadioButton ctlRbAtLeastOne;
		private ExtDesk_RadioButton ctlRbValue;
		
		private TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Poll_Answers(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter):base(context)
		{
			this.sqlvoter=sqlvoter;
			
			SearchPanelTypeId=17659;
			ShowZoomButton=true;
			ExplicitIncludeRequired=true;

			SetWidth(756);
		}

	    public override void Clear()
		{
	    	base.Clear();
			ctlRbAtLeastOne.Checked=true;
			ctlAnsweredAtLeast.Text="";
			
			for (int i=0;i<ctlViewQuestions.Items.Count;i++)
			{
				ExtDesk_CheckBox ctlcbInclude;
				ExtDesk_ComboBox ctlAnswer;
				
				ctlcbInclude=(ExtDesk_CheckBox)ctlViewQuestions.GetEmbeddedControl(ColInclude,i);
				ctlcbInclude.Checked=false;

				ctlAnswer=(ExtDesk_ComboBox)ctlViewQuestions.GetEmbeddedControl(ColAnswer,i);
				ctlAnswer.SelectedIndex=0;				
			}			
		}
		
	    public override ExtDesk_SearchUnit CreateNewInstance()
	    {
			var sunew = new TrlDesk_SearchUnit_Voter_Poll_Answers(this.context,this.sqlvoter);
	    	return sunew;
	    }

		public override string GetSql()
		{
			string fullsql="";
			string sanswerpart;
			string sfromanswer;
			int i;
			ExtDesk_DecimalBox intQuestionID;
			ExtDesk_CheckBox cbInclude;
			
			for (i=0;i<ctlViewQuestions.Items.Count;i++)
			{
				cbInclude=(ExtDesk_CheckBox)ctlViewQuestions.GetEmbeddedControl(ColInclude,i);
				if (cbInclude.Checked)
					break;
			}
			
			if (i==ctlViewQuestions.Items.Count)
				return "(0=1)";
			
			if (ctlRbValue.Checked)
			{
				if (ctlAnsweredAtLeast.SelectedIndex==-1)
					fullsql="(0=1)";
				else
					fullsql=GetSql_ValueofSelected();
			}
			else
			{
				ExtDesk_ComboBox ctlAnswer;
				int intAnswerID;
				int intQuestionID_;
				TrlCore_SqlTable_VoterPollAnswer select;
				
				select=new TrlCore_SqlTable_VoterPollAnswer(context);

				for (i=0;i<ctlViewQuestions.Items.Count;i++)
				{
					cbInclude=(ExtDesk_CheckBox)ctlViewQuestions.GetEmbeddedControl(ColInclude, i);
					if (!cbInclude.Checked)
						continue;
	
					intQuestionID=(ExtDesk_DecimalBox)ctlViewQuestions.GetEmbeddedControl(ColQuestionID, i);
					intQuestionID_=(int)intQuestionID.Data;
	
					//
					// Get the answer ID for this question.
					//
					
					ctlAnswer=(ExtDesk_ComboBox)ctlViewQuestions.GetEmbeddedControl(ColAnswer,i);
					intAnswerID=ctlAnswer.GetId();
	
					
					// First part is the same for all "and" conditions
					
					sanswerpart=TrlCore_SqlTable.StringFromRelation((TrlCore_Context)this.context
						,select.VoterId
						,"=",sqlvoter.ContactId);
						
					if (intAnswerID == 0)
					{
						sanswerpart=TrlCore_SqlTable.StringFromRelationAnd((TrlCore_Context)context,sanswerpart
							,select.QuestionId,"=",intQuestionID_);
						sanswerpart=TrlCore_SqlTable.StringFromNullAnd((TrlCore_Context)context,sanswerpart,select.AnswerId);
						
						sfromanswer="(EXISTS (SELECT * FROM TB042158 WHERE " + sanswerpart + "))";
					}
					else
					{
						sanswerpart=TrlCore_SqlTable.StringFromRelationAnd((TrlCore_Context)context,sanswerpart
							,select.AnswerId,"=",intAnswerID);
	
						sfromanswer="(EXISTS (SELECT * FROM TB042158 WHERE " + sanswerpart + "))";
					}
	
				    if (ctlRbAtLeastOne.Checked)
				    	fullsql=TrlCore_SqlTable.StringFromOr((TrlCore_Context)context, fullsql, sfromanswer);
				    else
					    fullsql=TrlCore_SqlTable.StringFromAnd((TrlCore_Context)context, fullsql, sfromanswer);
				}				
			}

			fullsql=GetSql_Common(fullsql);

			if (fullsql!="")
				sqlvoter.UsedInSQLWhere=true;

			return fullsql;
		}

		public string GetSql_ValueofSelected()
		{
			string fullsql="";
			string sexists;
			ExtDesk_DecimalBox intQuestionID;
			ExtDesk_CheckBox cbInclude;

			ExtDesk_ComboBox ctlAnswer;
			List<int> listanswerids;
			List<int> listquestionids;
			int intAnswerID;
			int intQuestionID_;
			int intAnsweredAtLeast;
			TrlCore_SqlTable_VoterPollAnswer select;
			
			select=new TrlCore_SqlTable_VoterPollAnswer(context);
			listanswerids=new List<int>();
			listquestionids=new List<int>();
			
			for (int i=0;i<ctlViewQuestions.Items.Count;i++)
			{
				cbInclude=(ExtDesk_CheckBox)ctlViewQuestions.GetEmbeddedControl(ColInclude, i);
				if (!cbInclude.Checked)
					continue;

				intQuestionID=(ExtDesk_DecimalBox)ctlViewQuestions.GetEmbeddedControl(ColQuestionID, i);
				intQuestionID_=(int)intQuestionID.Data;

				//
				// Get the answer ID for this question.
				//
				
				ctlAnswer=(ExtDesk_ComboBox)ctlViewQuestions.GetEmbeddedControl(ColAnswer,i);
				intAnswerID=ctlAnswer.GetId();
				if (intAnswerID == 0) // none
			    	listquestionids.Add(intQuestionID_);
			    else
				    listanswerids.Add(intAnswerID);			
			}
			
			// First part is the same for all "and" conditions
// we count _all_ conditions and check them.			
			fullsql=TrlCore_SqlTable.StringFromRelation((TrlCore_Context)this.context
				,select.VoterId
				,"=",sqlvoter.ContactId);
			
			string scondition="";
			if (listanswerids.Count!=0)
				scondition=TrlCore_SqlTable.StringFromInOr((TrlCore_Context)context,scondition,select.AnswerId,listanswerids);
			if (listquestionids.Count!=0)
			{
				string scondition2=TrlCore_SqlTable.StringFromIn((TrlCore_Context)context,select.QuestionId,listquestionids);
				scondition2=TrlCore_SqlTable.StringFromNullAnd((TrlCore_Context)context,scondition2,select.AnswerId);
				scondition=TrlCore_SqlTable.StringFromOr((TrlCore_Context)context,scondition,scondition2);
			}
			
		    fullsql=TrlCore_SqlTable.StringFromAnd((TrlCore_Context)context, fullsql, scondition);

			if (!int.TryParse(ctlAnsweredAtLeast.Text.Trim(),out intAnsweredAtLeast))
				return "(0=1)";

			sexists="(EXISTS (SELECT " + select.VoterId.SqlColName + " FROM TB042158 WHERE " + fullsql + " GROUP BY " + select.VoterId.SqlColName + " HAVING COUNT(*) >= " + intAnsweredAtLeast.ToString() + " ))";

			return sexists;
		}
		
	    public void OnCheckChanged_RbValue(object sender,EventArgs eventargs)
	    {
	    	if (ctlRbValue.Checked)
	    	{
	    		if (ctlAnsweredAtLeast.SelectedIndex==-1)
	    		{
					if (ctlAnsweredAtLeast.Items.Count!=0)
		    			ctlAnsweredAtLeast.SelectedIndex=ctlAnsweredAtLeast.Items.Count-1;   	
	    		}
	    	}
	    	else
	    		ctlAnsweredAtLeast.SelectedIndex=-1;
	    }
		
		private void OnSortViewElections(object sender, System.Windows.Forms.ColumnClickEventArgs columnclickeventargs)
		{
			switch(ctlViewQuestions.Sorting)
			{
				case SortOrder.None:
				case SortOrder.Ascending:
					ctlViewQuestions.Sorting = SortOrder.Descending;
					break;
				
				case SortOrder.Descending:
					ctlViewQuestions.Sorting = SortOrder.Ascending;
					break;
			}
		}
		
		public void OnViewQuestionsChecked(object sender,EventArgs eventargs)
		{
			int count;
			
			count=0;
			
			string oldvalue=null;
	    	if (ctlRbValue.Checked)
				oldvalue=ctlAnsweredAtLeast.Text;
			
			ctlAnsweredAtLeast.Items.Clear();
			
			for (int i=0;i<ctlViewQuestions.Items.Count;i++)
			{
				ExtDesk_CheckBox cbInclude;
				
				cbInclude=(ExtDesk_CheckBox)ctlViewQuestions.GetEmbeddedControl(ColInclude,i);
				if	(cbInclude.Checked)
				{
					count++;
					ctlAnsweredAtLeast.Add(count.ToString(),count);
				}
			}	
			
			ctlAnswersOf.Text=" of " + count.ToString() + " Questions";
			
	    	if (ctlRbValue.Checked)
	    	{
				if (ctlAnsweredAtLeast.Items.Count!=0)
				{
					ctlAnsweredAtLeast.Text=oldvalue;
	    			if (ctlAnsweredAtLeast.SelectedIndex==-1)
		    			ctlAnsweredAtLeast.SelectedIndex=ctlAnsweredAtLeast.Items.Count-1;   	
				}
			}
		}

		public override void Prepare()
	    {
			ExtDesk_Layout layout;
			
			layout=Prepare_Prolog("Poll",ExtDesk_Icon.user_properties24);

		    layout.OpenColumn();
		    ctlRbAtLeastOne=layout.CreateRadioButton("At least one",80);
		    layout.y-=4;
		    ctlRbAll=layout.CreateRadioButton("All",75);
		    layout.y-=4;
		    ctlRbValue=layout.CreateRadioButton("Answered",75,false);
		    ctlRbAtLeastOne.Checked=true;
		    layout.CloseColumn();
		    layout.OpenColumn();
		    layout.y+=42;

		    ctlAnsweredAtLeast=layout.CreateComboBox(null,45,45);
		    ctlAnswersOf=layout.CreateLabel(" of 0 Selected",100);
		    
		    layout.CloseColumn();

		    layout.OpenColumn();
			layout=Prepare_Questions(layout);
		    layout.CloseColumn();

			 ctlViewQuestions.Invalidate();
			 
			 ctlRbValue.RegisterCheckedChanged(OnCheckChanged_RbValue);
			Prepare_Epilog();
		} 
		
		public void Prepare_AddRow(string strPollName,string StrText)
		{
			ListViewItem listviewitem=new ListViewItem("");
			listviewitem.ImageIndex=0;
			listviewitem.SubItems.Add(strPollName);
			listviewitem.SubItems.Add(StrText);
			listviewitem.SubItems.Add("");

			// add to list box
			ctlViewQuestions.Items.Add(listviewitem);

			// refresh's the image list out
			ctlViewQuestions.Refresh();
		}
		
		public ExtDesk_ComboBox Prepare_Answers(TrlCore_SqlTable_PollAnswer sqlpollanswer, int intQuestionID)
		{
			ExtDesk_ComboBox cbAnswers=new ExtDesk_ComboBox(context);
			cbAnswers.Add("None", 0);
			for (int i = 0; i < sqlpollanswer.dtable.Rows.Count; ++i)
			{
				sqlpollanswer.GetData(i);
				if (sqlpollanswer.QuestionId.Data!=intQuestionID)
					continue;
				cbAnswers.Add(sqlpollanswer.Answer.Text, sqlpollanswer.AnswerId.Data);
			}
			return cbAnswers;
		}
		
		public ExtDesk_Layout Prepare_Questions(ExtDesk_Layout layout)
		{
			ImageList images=new ImageList();
			TrlCore_SqlTable_PollQuestion sqlpollquestion;
			TrlCore_SqlTable_PollAnswer sqlpollanswer;
			ExtCore_SqlGroupRead sqlgroupread=new ExtCore_SqlGroupRead(context);
			
			images.Images.Add(ExtDesk_Icon.spacer);
			images.ImageSize=new System.Drawing.Size(1, 21);
			       
			ctlViewQuestions=layout.CreateListView(500, 130);
			((System.Windows.Forms.ListView)ctlViewQuestions).SmallImageList=images;
			ctlViewQuestions.AnchorAllSides();
			((System.Windows.Forms.ListView)ctlViewQuestions).HideSelection=false;
			((System.Windows.Forms.ListView)ctlViewQuestions).AllowColumnReorder = true;
			((System.Windows.Forms.ListView)ctlViewQuestions).MultiSelect=false;
			((System.Windows.Forms.ListView)ctlViewQuestions).Name="listView1";
			((System.Windows.Forms.ListView)ctlViewQuestions).TabIndex=0;
			((System.Windows.Forms.ListView)ctlViewQuestions).View=System.Windows.Forms.View.Details;
			((System.Windows.Forms.ListView)ctlViewQuestions).Scrollable=true;
			
			ctlViewQuestions.RegisterColumnClick(OnSortViewElections);
			((System.Windows.Forms.ListView)ctlViewQuestions).CheckBoxes=false;
			((System.Windows.Forms.ListView)ctlViewQuestions).GridLines=true;
			
			ctlViewQuestions.AddHeader("Include",48);
			ctlViewQuestions.AddHeader("Poll", 135);
			ctlViewQuestions.AddHeader("Question", 200);
			ctlViewQuestions.AddHeader("Answer", 90);
			ctlViewQuestions.AddHeader("ID",0);

			sqlpollquestion=new TrlCore_SqlTable_PollQuestion(context);
			sqlpollquestion.Join_Poll();
			sqlpollquestion.SelectColumn(sqlpollquestion.QuestionId);
			sqlpollquestion.SelectColumn(sqlpollquestion.Question);
			sqlpollquestion.SelectColumn(sqlpollquestion.sqlpoll.PollName);
			sqlpollquestion.SetOrder(sqlpollquestion.PollId,sqlpollquestion.QuestionOrder);
			sqlgroupread.Read(sqlpollquestion,sqlpollquestion.SetSqlSelect());

			sqlpollanswer=new TrlCore_SqlTable_PollAnswer(context);
			sqlpollanswer.SelectColumn(sqlpollanswer.AnswerId);
			sqlpollanswer.SelectColumn(sqlpollanswer.Answer);
			sqlpollanswer.SelectColumn(sqlpollanswer.QuestionId);
			sqlpollanswer.SetOrder(sqlpollanswer.AnswerOrder);
			sqlgroupread.Read(sqlpollanswer,sqlpollanswer.SetSqlSelect());
	
			sqlgroupread.Send();

			for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; ++i)
            {
				sqlpollquestion.GetData(i);
				
				ExtDesk_DecimalBox ctlQuestionID=new ExtDesk_DecimalBox(context);
				ctlQuestionID.Data=sqlpollquestion.QuestionId.Data;
				ctlQuestionID.Enabled=false;
				
				ExtDesk_CheckBox ctlcbInclude=new ExtDesk_CheckBox(context);
				ctlcbInclude.Size=new System.Drawing.Size(17,21);
				ctlcbInclude.RegisterCheckedChanged(OnViewQuestionsChecked);
				
				ExtDesk_ComboBox cbAnswers;
				cbAnswers=Prepare_Answers(sqlpollanswer, sqlpollquestion.QuestionId.Data);
				cbAnswers.SelectedIndex=cbAnswers.FindIndex_Id(0);
				cbAnswers.DropDownStyle=ComboBoxStyle.DropDownList;
				cbAnswers.AutoSizeDropDownWidth();

				Prepare_AddRow(sqlpollquestion.sqlpoll.PollName.Text, sqlpollquestion.Question.Text);
				ctlViewQuestions.AddEmbeddedControl(ctlcbInclude,ColInclude,i);
				ctlViewQuestions.AddEmbeddedControl(cbAnswers, ColAnswer, i);
				ctlViewQuestions.AddEmbeddedControl(ctlQuestionID, ColQuestionID, i);
            }
			
			return layout;			
		}
	}
}
