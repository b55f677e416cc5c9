/*
 * Builds four email audience lists from the contact table and writes each to a CSV file under
 * DirectoryName, one address per line. ActionProcess runs the four builders in a fixed order and
 * stops at the first result that is not OK, which CreateFile returns when the user cancels. Each
 * builder loads contacts with ContributorTypeId 1 and at least one non-empty email, further
 * limited by correlated EXISTS subqueries. The two "All" lists accept a matching organisation
 * relation or a matching attribute assignment. The two "Client" lists accept only a relation whose
 * organisation has a licence end date bounded by a cutoff. CreateFile then turns the loaded rows
 * into the file and reports how many addresses it wrote.
 */
namespace TrlDeskNet
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;
	using static ExtDeskNet.ExtDesk_Control_ExtensionMethods;

	//TrlDesk_Compact_CreateAudienceFiles
	public class TrlDesk_Compact_CreateAudienceFiles : TrlDesk_Panel_Process
	{//TrlDesk_Compact_CreateAudienceFiles
		/// <summary>
		/// Every file is written into this folder under a fixed name; FileInfo.CreateText
		/// overwrites an existing file and throws if the folder does not exist.
		/// </summary>
		public static string DirectoryName = @"C:\EXPORT\DEVELOP\DEVUSER";
		public TrlDesk_Compact_CreateAudienceFiles(TrlCore_Context context, Control controlOwner)
			: base(context: context, controlOwner: controlOwner)
		{ //TrlDesk_Compact_CreateAudienceFiles
			this.WindowId = 52365;
			this.WindowPreferenceVersion = 1;
		}//TrlDesk_Compact_CreateAudienceFiles

		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
		{ //ActionProcess
			DialogResult result;

			this.ProgressBar_Overall.Maximum = 5;

			// The order here is the order files are written; if one file is cancelled, the later
			// files are not written at all.
			result = ActionProcess_Facebook_All_NP();
			if (result != DialogResult.OK) return result;

			result = ActionProcess_Facebook_All_Poli();
			if (result != DialogResult.OK) return result;

			result = ActionProcess_Facebook_Client_NP();
			if (result != DialogResult.OK) return result;

			result = ActionProcess_Facebook_Client_Poli();
			if (result != DialogResult.OK) return result;
			
			// Only reached when all four files were written without a cancel.
			ExtCore_Util.DisplayResult(context, this, "Operation complete -- audience files created");

			return DialogResult.OK;
		} //ActionProcess

		public DialogResult ActionProcess_Facebook_All_NP()
			{ //ActionProcess_Facebook_All_NP
			DialogResult result;
			string strFileName;
			string strWhere, strWhereVoter;
			string strFrac;


			strFileName = "Audience_Facebook_NonProfit.csv";

			//Create the Where clause
			strWhere = "";

			// A new voter table is used for each list, so each file's query and loaded rows are
			// independent.
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);

			//Very important to make sure contributor overrides apply
			strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoter.ContributorTypeId, "=", 1);

			//Only download email addresses
			strWhereVoter = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.EmailAddress, "<>", "", true);
			// A contact qualifies when either address is non-empty; CreateFile later writes each
			// non-empty address separately.
			strWhereVoter = ExtCore_SqlTable.StringFromRelationOr(context, strWhereVoter, sqlvoter.AltEmailAddress, "<>", "", true);
			// Combined with the contributor test, this gives ContributorTypeId = 1 AND (email
			// non-empty OR alt email non-empty).
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhereVoter);

			strFrac = "";
			//type relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_All_NP_Relation(sqlvoter));

			//activist code individual category or relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_All_NP_Attribute(sqlvoter));
			// strFrac ORs the relation EXISTS with the attribute EXISTS, so a contact matching
			// either subquery is kept; that whole group is then ANDed onto the email filter.
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strFrac);

			// The WHERE text must be set before SqlLoad, which loads the matching rows that
			// CreateFile then reads from dtable.
			sqlvoter.strWhere = strWhere;
			sqlvoter.SqlLoad();

			result = CreateFile(strFileName, sqlvoter);

			return result;

		} //ActionProcess_Facebook_All_NP

		public string ActionProcess_Facebook_All_NP_Attribute(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_All_NP_Attribute
			string strWhereAttribute, strWhereMain, strWhere2;
			List<int> intlist;

			// This fresh attribute table object only supplies column references and its table text
			// for the subquery.
			var sqlvao = new TrlCore_SqlTable_VoterAttributeAssignment(context: context);

			intlist = new List<int>();
			intlist.Add(11264);
			intlist.Add(11267);
			intlist.Add(10283);
			intlist.Add(10236);
			intlist.Add(10276);   //C14 JPS candidate
			intlist.Add(10273);   //political committee (i.e. PACs and Pollers) candidate
			intlist.Add(11141);
			intlist.Add(10281);   //precinct chair
			intlist.Add(10430);   //restaurant
			intlist.Add(11284);   //nonprofits facility code

			// Correlates the subquery with the outer contact row, so EXISTS is tested separately
			// for each contact.
			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvao.ContactId, "=", sqlvoter.ContactId);
			// Adds AttributeId IN the list above; holding any one listed attribute is enough.
			strWhereMain = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvao.AttributeId, intlist);

			strWhere2 = "SELECT * FROM " + sqlvao.SetSqlSelect_Table() + " WHERE " + strWhereMain;

			// Wrapped in parentheses so it combines as a single term in the OR the caller builds.
			strWhereAttribute = "(EXISTS (" + strWhere2 + "))";

			return strWhereAttribute;
			}  //ActionProcess_Facebook_All_NP_Attribute

		public string ActionProcess_Facebook_All_NP_Relation(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_All_NP_Relation
			string strWhereType, strWhereMain, strWhere;
			string strWhereRelation;
			List<int> intlist;

			//relations to nonprofits
			var sqlvor = new TrlCore_SqlTable_VoterRelation(context: context);
			
			// The relation's object contact is joined and its organisation outer-joined, so the
			// organisation's OrgTypeId can be tested inside the subquery.
			sqlvor.Join_VoterObject("TB050459");
			sqlvor.sqlvoterObject.JoinOuter_Organization();

			// SubjectVoterKey is matched to the outer ContactId, so only relations where the
			// loaded contact is the subject count.
			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvor.SubjectVoterKey, "=", sqlvoter.ContactId);

			intlist = new List<int>();

			//association
			intlist.Add(47839);

			//nonprecial org
			intlist.Add(47782);

			//Nonprofits
			intlist.Add(47776);

			// Keeps only relations whose organisation type is one of the three listed ids.
			strWhereRelation = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvor.sqlvoterObject.sqlorg.OrgTypeId, intlist);

			//All piece together in exists clause
			strWhere = "SELECT * FROM " + sqlvor.SetSqlSelect_Table() + " WHERE " + strWhereRelation;

			strWhereType = "(EXISTS (" + strWhere + "))";

			return strWhereType;
			} //ActionProcess_Facebook_All_NP_Relation

		/// <summary>
		/// Same shape as the non-profit list; only the file name and the id lists inside the two
		/// subquery builders differ.
		/// </summary>
		public DialogResult ActionProcess_Facebook_All_Poli()
			{ //ActionProcess_Facebook_All_Poli
			DialogResult result;
			string strFileName;
			string strWhere, strWhereVoter;
			string strFrac;


			strFileName = "Audience_Facebook_Political.csv";

			//Create the Where clause
			strWhere = "";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);

			//Very important to make sure contributor overrides apply
			strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoter.ContributorTypeId, "=", 1);

			//Only download email addresses
			strWhereVoter = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.EmailAddress, "<>", "", true);
			strWhereVoter = ExtCore_SqlTable.StringFromRelationOr(context, strWhereVoter, sqlvoter.AltEmailAddress, "<>", "", true);
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhereVoter);

			strFrac = "";

			//type relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_All_Poli_Relation(sqlvoter));

			//activist code individual category or relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_All_Poli_Attribute(sqlvoter));
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strFrac);

			sqlvoter.strWhere = strWhere;
			sqlvoter.SqlLoad();

			result = CreateFile(strFileName, sqlvoter);

			return result;

		} //ActionProcess_Facebook_All_Poli

		/// <summary>
		/// Same correlated EXISTS as the non-profit attribute test, but with its own attribute id
		/// list.
		/// </summary>
		public string ActionProcess_Facebook_All_Poli_Attribute(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_All_Poli_Attribute
			string strWhereAttribute, strWhere2, strWhereMain;
			List<int> intlist;

			var sqlvao = new TrlCore_SqlTable_VoterAttributeAssignment(context: context);
			
			intlist = new List<int>();

			intlist.Add(11263);

			intlist.Add(11267);

			//candidate for political party
			intlist.Add(10285);

			intlist.Add(10226);

			intlist.Add(10225);

			intlist.Add(10573);

			intlist.Add(10255);

			intlist.Add(10282);

			intlist.Add(10284);

			intlist.Add(10271);

			//polmail marketing facility
			intlist.Add(11285);

			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvao.ContactId, "=", sqlvoter.ContactId);

			strWhereMain = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvao.AttributeId, intlist);

			strWhere2 = "SELECT * FROM " + sqlvao.SetSqlSelect_Table() + " WHERE " + strWhereMain;

			strWhereAttribute = "(EXISTS (" + strWhere2 + "))";

			return strWhereAttribute;
			}  //ActionProcess_Facebook_All_Poli_Attribute

		/// <summary>
		/// Same joins and correlation as the non-profit relation test; only the five organisation
		/// type ids differ.
		/// </summary>
		public string ActionProcess_Facebook_All_Poli_Relation(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_All_Poli_Relation
			string strWhereType, strWhereMain, strWhere;
			string strWhereRelation;
			List<int> intlist;

			//relations to political organizations
			var sqlvor = new TrlCore_SqlTable_VoterRelation(context: context);
			
			sqlvor.Join_VoterObject("TB050459");
			sqlvor.sqlvoterObject.JoinOuter_Organization();

			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvor.SubjectVoterKey, "=", sqlvoter.ContactId);

			intlist = new List<int>();

			//campaign
			intlist.Add(47779);

			//political committee
			intlist.Add(47838);

			//political party
			intlist.Add(47777);

			//local political party
			intlist.Add(47781);

			//state political party
			intlist.Add(47780);

			strWhereRelation = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvor.sqlvoterObject.sqlorg.OrgTypeId, intlist);

			//All piece together in exists clause
			strWhere = "SELECT * FROM " + sqlvor.SetSqlSelect_Table() + " WHERE " + strWhereRelation;

			strWhereType = "(EXISTS (" + strWhere + "))";

			return strWhereType;
			} //ActionProcess_Facebook_All_Poli_Relation

		/// <summary>
		/// Client lists drop the attribute test, so strFrac holds only the relation subquery, which
		/// also carries the licence date conditions.
		/// </summary>
		public DialogResult ActionProcess_Facebook_Client_NP()
			{ //ActionProcess_Facebook_Client_NP
			DialogResult result;
			string strFileName;
			string strWhere, strWhereVoter;
			string strFrac;

			strFileName = "Audience_Facebook_Client_NonProfit.csv";

			//Create the Where clause
			strWhere = "";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);

			//Very important to make sure contributor overrides apply
			strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoter.ContributorTypeId, "=", 1);

			//Only download email addresses
			strWhereVoter = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.EmailAddress, "<>", "", true);
			strWhereVoter = ExtCore_SqlTable.StringFromRelationOr(context, strWhereVoter, sqlvoter.AltEmailAddress, "<>", "", true);
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhereVoter);

			strFrac = "";

			//type relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_Client_NP_Relation(sqlvoter));
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strFrac);

			sqlvoter.strWhere = strWhere;
			sqlvoter.SqlLoad();

			result = CreateFile(strFileName, sqlvoter);

			return result;

		} //ActionProcess_Facebook_Client_NP

		public string ActionProcess_Facebook_Client_NP_Relation(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_Client_NP_Relation
			string strWhereType, strWhereMain, strWhere;
			string strWhereRelation;
			List<int> intlist;

			DateTime DateLicenseEnd;

			//relations to nonprofits
			var sqlvor = new TrlCore_SqlTable_VoterRelation(context: context);
			
			sqlvor.Join_VoterObject("TB050459");
			sqlvor.sqlvoterObject.JoinOuter_Organization();

			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvor.SubjectVoterKey, "=", sqlvoter.ContactId);

			intlist = new List<int>();

			//association
			intlist.Add(47839);

			//nonprecial org
			intlist.Add(47782);

			//Nonprofits
			intlist.Add(47776);

			strWhereRelation = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvor.sqlvoterObject.sqlorg.OrgTypeId, intlist);

			//All non-nulls
			strWhereRelation = ExtCore_SqlTable.StringFromNotNullAnd(context, strWhereRelation, sqlvor.sqlvoterObject.sqlorg.DateLicenseEnd);

			// The cutoff is one month before now; AddMonths clamps the day, so a run on the 31st
			// maps to the last day of a shorter previous month.
			DateLicenseEnd = DateTime.Now.AddMonths(-1);

			// Adds a condition on DateLicenseEnd that starts from the cutoff computed above.
			strWhereRelation = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhereRelation, sqlvor.sqlvoterObject.sqlorg.DateLicenseEnd, DateLicenseEnd);

			//All piece together in exists clause
			strWhere = "SELECT * FROM " + sqlvor.SetSqlSelect_Table() + " WHERE " + strWhereRelation;

			strWhereType = "(EXISTS (" + strWhere + "))";

			return strWhereType;
			} //ActionProcess_Facebook_Client_NP_Relation

		/// <summary>
		/// Same as the non-profit client list, except for the political organisation types and the
		/// longer date window in its relation builder.
		/// </summary>
		public DialogResult ActionProcess_Facebook_Client_Poli()
			{ //ActionProcess_Facebook_Client_Poli
			DialogResult result;
			string strFileName;
			string strWhere, strWhereVoter;
			string strFrac;

			strFileName = "Audience_Facebook_Client_Political.csv";

			//Create the Where clause
			strWhere = "";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);

			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);

			//Very important to make sure contributor overrides apply
			strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoter.ContributorTypeId, "=", 1);

			//Only download email addresses
			strWhereVoter = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.EmailAddress, "<>", "", true);
			strWhereVoter = ExtCore_SqlTable.StringFromRelationOr(context, strWhereVoter, sqlvoter.AltEmailAddress, "<>", "", true);
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhereVoter);

			strFrac = "";

			//type relation organization
			strFrac = ExtCore_SqlTable.StringFromOr(context, strFrac, ActionProcess_Facebook_Client_Poli_Relation(sqlvoter));
			strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strFrac);

			sqlvoter.strWhere = strWhere;
			sqlvoter.SqlLoad();

			result = CreateFile(strFileName, sqlvoter);

			return result;

		} //ActionProcess_Facebook_Client_Poli

		public string ActionProcess_Facebook_Client_Poli_Relation(TrlCore_SqlTable_Voter sqlvoter)
			{ //ActionProcess_Facebook_Client_Poli_Relation
			string strWhereType, strWhereMain, strWhere;
			string strWhereRelation;
			List<int> intlist;

			DateTime DateLicenseEnd;

			//relations to political organizations
			var sqlvor = new TrlCore_SqlTable_VoterRelation(context: context);
			
			sqlvor.Join_VoterObject("TB050459");
			sqlvor.sqlvoterObject.JoinOuter_Organization();

			strWhereMain = ExtCore_SqlTable.StringFromRelation(context, sqlvor.SubjectVoterKey, "=", sqlvoter.ContactId);

			intlist = new List<int>();

			//campaign
			intlist.Add(47779);

			//political committee
			intlist.Add(47838);

			//political party
			intlist.Add(47777);

			//local political party
			intlist.Add(47781);

			//state political party
			intlist.Add(47780);

			strWhereRelation = ExtCore_SqlTable.StringFromInAnd(context, strWhereMain, sqlvor.sqlvoterObject.sqlorg.OrgTypeId, intlist);

			//All non-nulls
			strWhereRelation = ExtCore_SqlTable.StringFromNotNullAnd(context, strWhereRelation, sqlvor.sqlvoterObject.sqlorg.DateLicenseEnd);

			// Political clients use a two-year cutoff instead of one month; AddYears maps a leap
			// day to the 28th.
			DateLicenseEnd = DateTime.Now.AddYears(-2);

			strWhereRelation = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhereRelation, sqlvor.sqlvoterObject.sqlorg.DateLicenseEnd, DateLicenseEnd);

			//All piece together in exists clause
			strWhere = "SELECT * FROM " + sqlvor.SetSqlSelect_Table() + " WHERE " + strWhereRelation;

			strWhereType = "(EXISTS (" + strWhere + "))";

			return strWhereType;
			} //ActionProcess_Facebook_Client_Poli_Relation

		public DialogResult CreateFile(string strFileName, TrlCore_SqlTable_Voter sqlvoter)
			{ //CreateFile
			int int_frac;
			int int_il;
			var int_addrows = 0;

			// The path is the folder, a backslash and the file name.
			string strFile = DirectoryName + @"\" + strFileName;

			//Create a FileInfo
			FileInfo file1 = new FileInfo(strFile);
			//Create a File for Writing
			StreamWriter file1Writer = file1.CreateText();
			string strMessage = "Creating file \"" + strFile + "\" ...";
			this.SetTextPhase(strMessage);
			// The phase bar spans all loaded rows, but only rows that GetData accepts advance it,
			// so it can stop short of full.
			this.ProgressBar_Phase.Maximum = sqlvoter.dtable.Rows.Count;

			try
			{ //try

				for (int_il = 0; int_il < sqlvoter.dtable.Rows.Count; int_il++)
				{ //for
					// GetData loads row int_il into the column fields; a non-zero return skips the
					// row before the cancel check and the progress step.
					int_frac = sqlvoter.GetData(int_il);
					if (int_frac != 0) continue;
					// On cancel the loop stops, the file keeps the lines already written, and the
					// method returns Cancel after the writer is closed.
					if (CancelFlag) break;
					this.ProgressBar_Phase.PerformStep();
					// Both addresses are written when present, so one contact can add two lines;
					// for example, rows with both, only alt and only main email give four lines
					// and int_addrows of 4.
					if (sqlvoter.EmailAddress.Text != "")
					{
						file1Writer.WriteLine(sqlvoter.EmailAddress.Text);
						int_addrows++;
					}
					if (sqlvoter.AltEmailAddress.Text != "")
					{
						file1Writer.WriteLine(sqlvoter.AltEmailAddress.Text);
						int_addrows++;
					}
				} //for
			} //try

			finally
			{ //finally
			  //Close the file
				file1Writer.Close();
			} //finally



			// Cancel is passed up to ActionProcess, which then skips the remaining files.
			if (CancelFlag) return DialogResult.Cancel;

			// The count is of lines written, not of contacts.
			strMessage = "File \"" + strFile + "\" created; contains " + int_addrows.ToString() + " email addresses.";
			this.AppendOverallText(strMessage);

			return DialogResult.OK;


		} //CreateFile

		/// <summary>
		/// Static entry point for an event handler: the context comes from the sender, the dialog
		/// has no owner control, and its resources are freed once the modal dialog closes.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
			{ //Launch
			TrlCore_Context context;
			context = (TrlCore_Context)sender.GetContext();
			var dialog = new TrlDesk_Compact_CreateAudienceFiles(context, null);
			dialog.LaunchAsModalDialog();
			dialog.FreeResources();
			} //Launch




		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{ //PrepareControls
			//Set the ctlHeader heights to 40
			this.OverallLabelHeight = 40;
			this.PhaseLabelHeight = 40;

			this.Text = "Create Marketing Audience Files";
			ExtDesk_RichTextBox rich_listreports;

			layout.OpenSection();
			layout.OpenColumn();
			rich_listreports = layout.CreateRichTextBox(380, 80, true);
			rich_listreports.SetFontBold();
			rich_listreports.Text = "Marketing audience files will be created for upload to Facebook, etc.";
			rich_listreports.Text = rich_listreports.Text + "Do you wish to proceed?";
			layout.CloseColumn();
			layout.CloseSection();

			// Turns on the overall and phase progress bars that CreateFile drives through
			// SetTextPhase and ProgressBar_Phase.
			this.IncludeProgressBar = true;
			this.IncludePhaseProgressBar = true;
			this.ProgressBarWidth = 360;

		}//PrepareControls









	} //class TrlDesk_Compact_CreateAudienceFiles
}
