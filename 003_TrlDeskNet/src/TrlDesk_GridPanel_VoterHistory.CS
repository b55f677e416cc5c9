using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;


namespace TrlDeskNet
{
		public class TrlDesk_GridPanel_VoterHistory : TrlDesk_GridPanel
		{
			public new TrlCore.TrlCore_SqlTable_VoterHistory sqlvoterhistory;
			public new TrlCore.TrlCore_SqlTable_VoterElection sqlvoterelection;

			public TrlCore.TrlCore_SqlTable_PartyType sqlpartytype { get; set; }

            public TrlCore.TrlCore_SqlTable_VotedType sqlvotedtype { get; set; }

            public ExtDesk_Layout Layoutxxx;

			private ExtDesk_ComboBox ctlParty;
            private ExtDesk_ComboBox ctlVoterElection;
            private ExtDesk_ComboBox ctlVoterVoted;

            public TrlDesk_Card_Voter FormCardVoter;

            public TrlDesk_GridPanel_VoterHistory(TrlCore.TrlCore_Context context)
				: base(context)
			{
				sqlpartytype = new TrlCore.TrlCore_SqlTable_PartyType(context, true);
                sqlvotedtype = new TrlCore.TrlCore_SqlTable_VotedType(context, true);

                ShowButtonDelete = false;
				ShowButtonNew = false;
            }

			public override void ActionNew_SqlTable()
			{
            }

			public override void OnClickDelete(object sender, EventArgs evArgs)
			{
				if (context.@global.Developer)
					ActionDelete();
			}

			public override void PrepareGrid()
			{
				Datagridunit.CaptionText = "Voting History";

                if (context.@global.DebugShowKeys)
					Datagridunit.CreateTextBoxColumn(sqlvoterhistory.VoterHistoryId, "ID", 50);
				else
                    Datagridunit.CreateTextBoxColumn(sqlvoterhistory.VoterHistoryId, "ID", 0);

                Datagridunit.CreateTextBoxColumn_Date(sqlvoterelection.ElectionDate, "Date");
                Datagridunit.CreateTextBoxColumn(sqlvoterhistory.sqlvoterelection.ElectionName, "Election", 150);
                Datagridunit.CreateTextBoxColumn(sqlvoterhistory.VotedTypeId, "Type", 100);
                Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_VotedType);

                Datagridunit.CreateTextBoxColumn(sqlvoterhistory.PartyId, "Party", 70);
                Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Party);
            }


            public string PrepareGrid_ElectionName(int intStatus)
			{
                String strResult = ""; 

                for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++)
                {
                    sqlvoterelection.GetData(i);

                    if (sqlvoterelection.VoterElectionId.Data == intStatus)
                    {
                        strResult = sqlvoterelection.ElectionName.Text;
                        break;
                    }
                }

                return strResult;
            }


            public string PrepareGrid_Party(int intStatus)
            {
                String strResult = "";

                if (intStatus == 0)
                    return "Not Partisan";

                for (int i = 0; i < sqlpartytype.dtable.Rows.Count; i++)
                {
                    sqlpartytype.GetData(i);

                    if (intStatus == sqlpartytype.PartyTypeId.Data)
                        return sqlpartytype.PartyType.Text;
                }

                return strResult;
            }

            public string PrepareGrid_VotedType(int intStatus)
            {
                String strResult = "Unknown Type";

                for (int i = 0; i < sqlvotedtype.dtable.Rows.Count; i++)
                {
                    sqlvotedtype.GetData(i);

                    if (sqlvotedtype.VotedTypeId.Data == intStatus)
                    {
                        strResult = sqlvotedtype.Description.Text;
                        break;
                    }
                }

                return strResult;
            }



            public override void PreparePanel()
            {
                ExtDesk_Layout Layout = Layout_Ext_GridPanel;

                Layout.y += 5;

                PanelEdit.SizeUsingOccupiedWidth();
            }


            public void PreparePanel_PartyType()
            {
                ctlParty.Add("Not Partisan", 0);

                for (int i = 0; i < sqlpartytype.dtable.Rows.Count; i++)
                {
                    sqlpartytype.GetData(i);

                    ctlParty.Add(sqlpartytype.PartyType.Text, sqlpartytype.PartyTypeId.Data);
                }
            }


            public void PreparePanel_VtrElectionId()
            {
                for (int i = 0; i < sqlvoterelection.dtable.Rows.Count; i++)
                {
                    sqlvoterelection.GetData(i);

                    ctlVoterElection.Add(sqlvoterelection.ElectionName.Text, sqlvoterelection.VoterElectionId.Data);
                }
            }


            public override void PrepareTable()
			{
				sqlvoterhistory = (TrlCore.TrlCore_SqlTable_VoterHistory)sqltable;
            }
		}
}
