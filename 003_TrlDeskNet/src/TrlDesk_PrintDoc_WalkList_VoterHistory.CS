using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_WalkList_VoterHistory:TrlDesk_PrintDocument
	{
		public TrlCore_Context context
		{
			get {return base.context as TrlCore_Context;}
		}

		public bool BreakPageOnStreetChange;

		ExtCore_ArrayList StreetGroupArray;

	 	TrlDesk_Compact_PrintVoterHistory compactprintvoterhistory;

		public TrlCore_SqlTable_Voter sqlvoter;
		public TrlCore_SqlTable_VoterElection sqlvoterelection;
		public TrlCore_SqlTable_VoterHistory sqlvoterhistory;

		public TrlDesk_PrintDoc_WalkList_VoterHistory(TrlCore_Context context):base(context)
		{
			sqlvoterelection = new TrlCore_SqlTable_VoterElection(context);
			sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context);

			ReportId = 53242;
			ReportPreferenceVersion = 1;
			ProcessPreferences();
		}

		string strElections = "";

		public string AddElectionTitle()
		{
 		 	string line = "|";

			//---------------------------------
		 	sqlvoterelection.SelectColumn(sqlvoterelection.ElectionDate);
		 	sqlvoterelection.SelectColumn(sqlvoterelection.ElectionType);
		 	sqlvoterelection.SelectColumn(sqlvoterelection.VoterElectionId);
		 	
		 	sqlvoterelection.SqlLoad();
			//---------------------------------
			string electiontype;

		 	int intCount = compactprintvoterhistory.ctlElectionListBox.Items.Count;
		 	for(int i = intCount - 1; i >=0 ; i--)
		 	{
		 		ExtDesk_ListBoxItem selecteditem = (ExtDesk_ListBoxItem)compactprintvoterhistory.ctlElectionListBox.Items[i];
		 		if(!selecteditem.Checked) continue;

		 		int intElectionId = selecteditem.ID;
		 		for(int j = 0; j < sqlvoterelection.dtable.Rows.Count; j++)
		 		{
		 			sqlvoterelection.GetData(j);

		 			if(intElectionId == sqlvoterelection.VoterElectionId.Data)
		 			{

		 				electiontype= sqlvoterelection.ElectionDate.Data.Year.ToString();
		 				electiontype = electiontype.Substring(2, 2);
		 				switch(sqlvoterelection.ElectionType.Data)
		 				{
		 					case((int)TrlCore_Enum_ElectionType.General):
		 						line = line + "G" + electiontype;
		 						break;
		
		 					case((int)TrlCore_Enum_ElectionType.Primary):
		 						line = line + "P" + electiontype;
		 						break;

		 					case((int)TrlCore_Enum_ElectionType.Runoff):
		 						line = line + "R" + electiontype;
		 						break;
		
		 					case((int)TrlCore_Enum_ElectionType.Special):
		 						line = line + "S" + electiontype;
		 						break;

		 					case((int)TrlCore_Enum_ElectionType.Convention):
		 						line = line + "C" + electiontype;
		 						break;

		 					case((int)TrlCore_Enum_ElectionType.Other):
		 						line = line + "O" + electiontype;
		 						break;

		 					default:
		 						line += "---";
		 						break;
		 				}
		 				line += "|";
		 				
		 				Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - strline = \"" + line + "\"");
		 				break;
		 			}
		 		}
		 	}
			return(line);
		}
		public string AddVoterHistory()
		{		 	
			string line = "|";
		 	//---------------------------------

		 	DataRowView[] arrRows = sqlvoterhistory.dataview.FindRows(sqlvoter.ContactId.Data);

		 	DataRowView row;
		 	//---------------------------------
		 	int intCount = compactprintvoterhistory.ctlElectionListBox.Items.Count;
		 	for(int i = intCount - 1; i >=0 ; i--)
		 	{
		 		ExtDesk_ListBoxItem selecteditem = (ExtDesk_ListBoxItem)compactprintvoterhistory.ctlElectionListBox.Items[i];
		 		if(!selecteditem.Checked) continue;
		 		int intElectionId = selecteditem.ID;

		 		int j;
		 		for(j = 0; j < arrRows.Length; j++)
		 		{
		 			row = arrRows[j];

					sqlvoterhistory.GetData(row); //update the client record.

 					if(sqlvoterhistory.VoterId.Data != sqlvoter.ContactId.Data)
 						throw new ExtCore_Exception();

		 			if(intElectionId == sqlvoterhistory.VoterElectionId.Data)
		 				break;
		 		}
		 		if(j == arrRows.Length)
		 		{
		 			line += "** |";
		 			continue;
		 		}
		 		
		 		line += this.AddVoterHistory_Party(sqlvoterhistory.PartyId.Data);
		 	}

			return(line);
		}

		public string AddVoterHistory_Party(int intStatus)
		{
			string st = "";

			if(intStatus == 0) return("V  |");

			for(int i = 0; i < context.global.sqlpartytype.dtable.Rows.Count; i++)
			{
				context.global.sqlpartytype.GetData(i);

				if(intStatus == context.global.sqlpartytype.PartyTypeId.Data)
				{
					return(context.global.sqlpartytype.PartyTypeCode.Text + "|");
				}
			}
			return(st);
		}

		public string GetWhere_Election()
		{
			string line;
			int intCount = 0;
			//---------------------------------
			line = sqlvoterhistory.VoterElectionId.SqlColName + " IN (";
		 	for(int i = 0; i < compactprintvoterhistory.ctlElectionListBox.Items.Count; i++)
		 	{
		 		ExtDesk_ListBoxItem selecteditem = (ExtDesk_ListBoxItem)compactprintvoterhistory.ctlElectionListBox.Items[i];
		 		if(!selecteditem.Checked) continue;

				if(!line.EndsWith("(")) line += ",";
				line += selecteditem.ID ;
				intCount++;
		 	}
		 	if(intCount == 0)
				line += "999999";
		 	line += ")";
		 	return(line);
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_PrintDoc_WalkList_VoterHistory printdoc = new TrlDesk_PrintDoc_WalkList_VoterHistory(context);
			printdoc.IsReport = true;

			printdoc.isStaticHeader = false;

			printdoc.Title = "Voter History Walking List";

			TrlDesk_List_Voter list = (TrlDesk_List_Voter)sender;
			printdoc.frmParent = list.formContainer;
			printdoc.sqlvoter = list.sqlvoter;

			printdoc.DefaultPageSettings.Landscape = true; //should be landscape

			if(printdoc.Run()) return;

			//Preview

			ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(context, printdoc.frmParent, "");
			preview.ctlPrintPreview.Document = printdoc;

			printdoc.frmParent.CallDialogDepending(preview);
		}

		public bool Run()
		{
			string strPrevCounty = "";
			string strPrevCity = "";
			string strPrevPrecinctCode = "";

			PrintFont = ExtDesk_Font.LucidaConsole_8pt_Regular;

			compactprintvoterhistory = new TrlDesk_Compact_PrintVoterHistory(context, frmParent);
			compactprintvoterhistory.LaunchAsModalDialog();

			if(compactprintvoterhistory.DialogResult == DialogResult.Cancel) return(true);

			BreakPageOnStreetChange = compactprintvoterhistory.ctlNewPageOnStreetChange.Checked;


			if(Run_GetVoterData()) return(true);

			//---

			sqlvoterhistory.Join_VoterElection();
			sqlvoterhistory.SelectColumn(sqlvoterhistory.VoterId);
			sqlvoterhistory.SelectColumn(sqlvoterhistory.PartyId);
			sqlvoterhistory.SelectColumn(sqlvoterhistory.VoterElectionId);

			string strWhere = this.GetWhere_Election();

			bool result = sqlvoterhistory.LoadRowsForVoters(null, sqlvoter, strWhere);
			if(!result) return(true);

			string strSort = sqlvoterhistory.VoterId.SqlGridColName;
			sqlvoterhistory.dataview = sqlvoterhistory.CreateDataView("", strSort);



			//---

			TrlDesk_PrintObj_VoterHistoryList printobj = new TrlDesk_PrintObj_VoterHistoryList(context);

			strElections = AddElectionTitle();
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - strElections = " + strElections);
		

			//---

	   		ExtDesk_Compact_Progress form = new ExtDesk_Compact_Progress(context, frmParent, StreetGroupArray.Count);
			form.Launch();

		 	try
		 	{
			 	for(int i= 0; i < StreetGroupArray.Count ; i ++)
				{
		 			form.Step();
					form.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");

			   		if(form.Cancel) break;

			 		TrlCore_StreetGroup streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];

		 			if(BreakPageOnStreetChange)
		 			{
		                printobj = new TrlDesk_PrintObj_VoterHistoryList(context);
						printobj.bodystyle = "staticheader";
		           		printobj.strElections = strElections;
			 			printobj.strCity =  streetgroup.City;
		 				printobj.strCounty =streetgroup.County;
		 				printobj.strPrecinct =streetgroup.PrecinctCode;


		            	AddPrintObjects(printobj);
		 			}
	 			else
			 		{

		 				if( strPrevCounty !=  streetgroup.County
		 				 || strPrevCity != streetgroup.City	
		 				 || strPrevPrecinctCode !=streetgroup.PrecinctCode
		 				)
		 				{
		                    printobj = new TrlDesk_PrintObj_VoterHistoryList(context);

		 					printobj.bodystyle = "newline";
							AddPrintObjects(printobj);

		                    printobj = new TrlDesk_PrintObj_VoterHistoryList(context);
		 					printobj.bodystyle = "staticheader";
		            		printobj.strElections = strElections;
			 				strPrevCity = printobj.strCity =  streetgroup.City;
		 					strPrevCounty = printobj.strCounty =streetgroup.County;
		 					strPrevPrecinctCode = printobj.strPrecinct =streetgroup.PrecinctCode;
		 					AddPrintObjects(printobj);
		 				}
			 		}

			 		Run_PrintStreetGroup(streetgroup, strElections);


		 			if(BreakPageOnStreetChange)
		 			{
			 			if(i + 1 < StreetGroupArray.Count)
		 				{
	                    	printobj = new TrlDesk_PrintObj_VoterHistoryList(context);

		 					printobj.bodystyle = "pagebreak";
							AddPrintObjects(printobj);
						}
					}

				}
		 	}
		 	finally
		 	{
		 		form.Close();
		 	}
			return(false);
		}

		public bool Run_GetVoterData()
		{
			sqlvoter.EnsureDataPresentOpen();

			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.AddressId);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.County);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.City);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.PrecinctCode);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.PrecinctName);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.StreetName);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.StreetNumber);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.StreetFraction);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.IsStreetOdd);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.BlockNumber);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street2);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street3);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.ZipCode);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.ZipCode5);
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.State);
			sqlvoter.EnsureSelected ( sqlvoter.BirthDate);
			sqlvoter.EnsureSelected ( sqlvoter.User001);
			sqlvoter.EnsureSelected ( sqlvoter.VoteHistoryPercent);
			sqlvoter.EnsureSelected ( sqlvoter.Party);
			sqlvoter.EnsureDataPresentClose();
			if(sqlvoter.EnsureDataPresentCancelled) return(true);

		 	sqlvoter.EnsureViewPresent();

		 	StreetGroupArray = sqlvoter.Household_GetStreetGroups(true, true);

		 	return(false);

		}

		public void Run_PrintHouseholdGroup(TrlCore_HouseholdGroup householdgroup)
		{
		 	for(int i= 0; i < householdgroup.Voters.Count ; i ++)
		 	{
		 		DataRow row = (DataRow)householdgroup.Voters[i];
			 	sqlvoter.GetData(row);

				Run_PrintVoter(i, householdgroup.Voters.Count);
			}

		}

		public void Run_PrintStreetGroup(TrlCore_StreetGroup streetgroup, string strElections)
		{
		 	TrlCore_HouseholdGroup householdgroup;
            TrlDesk_PrintObj_VoterHistoryList printobj = new TrlDesk_PrintObj_VoterHistoryList(context);

		 	for(int i= 0; i < streetgroup.Households.Count ; i ++)
		 	{
		 		householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[i];
		 		Run_PrintHouseholdGroup(householdgroup);
			}

		}

		public void Run_PrintVoter(int intIndex, int intMax)
		{
			string age = "";
			string street = "";


            TrlDesk_PrintObj_VoterHistoryList printobj = new TrlDesk_PrintObj_VoterHistoryList(context);
			//---
			printobj.bodystyle = "body";
	
			street = sqlvoter.sqladdressHome.Street.Text.Trim();
		 	if(sqlvoter.sqladdressHome.Street2.Text.Trim() != "")
		 		street = street + " " + sqlvoter.sqladdressHome.Street2.Text.Trim();

		 	TimeSpan age2 = sqlvoter.BirthDate.Data.Subtract(DateTime.Now);
			age2 = age2.Negate();
			int intAge =  age2.Days / 365;
			if(intAge > 0)
				age = intAge.ToString();
		 	else
	 			age = "";

			//---

		 	printobj.strName = sqlvoter.LastName.Text + ", " + sqlvoter.FirstName.Text;
		 	printobj.strStreet = street ;
		 	printobj.strVtrHist = this.AddVoterHistory();
		 	printobj.strAge = age;
			printobj.strUser1 = sqlvoter.VoteHistoryPercent.Data.ToString();
		 	printobj.strParty = sqlvoter.Party.Text;

		 	if(intIndex + 1 == intMax)
		 		printobj.addRule = true;
		 	else
		 		printobj.addRule = false;

            AddPrintObjects(printobj);
		}
	}
}
