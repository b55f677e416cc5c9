using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Desk - General - Print - Call Book
	/// </summary>
	public class TrlDesk_Compact_Print_CallBook : TrlDesk_Panel_Process
	{
		#region Members

		int IntPanelHeight = 260;
		int IntPanelWidth = 450;
		public TrlCore_SqlTable_Relation sqlrelation { get; set; }
		public TrlCore_SqlTable_VoterAttribute sqlvoterattribute { get; set; }
		public ExtDesk_CheckBox ctlLogNote_MostRecentFirst;
		public ExtDesk_CheckBox ctlLogNote_Private;
		public ExtDesk_CheckBox ctlPrintContribution;
		public ExtDesk_CheckBox ctlPrintContributionSummary;
		public ExtDesk_CheckBox ctlPrintElection;
		public ExtDesk_CheckBox ctlPrintHousehold;
		public ExtDesk_CheckBox ctlPrintLawnSign;
		public ExtDesk_CheckBox ctlPrintNote;
		public ExtDesk_CheckBox ctlPrintParty;
		public ExtDesk_CheckBox ctlPrintProfile1;
		public ExtDesk_CheckBox ctlPrintProfile2;
		public ExtDesk_CheckBox ctlPrintSupport;
		public ExtDesk_CheckBox ctlPrintUserDate01;
		public ExtDesk_CheckBox ctlPrintUserDate02;
		public ExtDesk_CheckBox ctlPrintUserDate03;
		public ExtDesk_CheckBox ctlPrintUserDec01;
		public ExtDesk_CheckBox ctlPrintUserDec02;
		public ExtDesk_CheckBox ctlPrintUserDec03;
		public ExtDesk_CheckBox ctlPrintUserStr01;
		public ExtDesk_CheckBox ctlPrintUserStr02;
		public ExtDesk_CheckBox ctlPrintUserStr03;
		public ExtDesk_CheckBox ctlPrintUserStr04;
		public ExtDesk_CheckBox ctlPrintUserStr05;
		public ExtDesk_CheckBox ctlPrintUserStr06;
		public ExtDesk_CheckBox ctlPrintUserStr07;
		public ExtDesk_CheckBox ctlPrintUserStr08;
		public ExtDesk_CheckBox ctlPrintUserStr09;
		public ExtDesk_CheckBox ctlPrintUserStr10;
		public ExtDesk_CheckBox ctlPrintUserStr11;
		public ExtDesk_CheckBox ctlPrintUserStr12;
		public ExtDesk_CheckedListPanel ctlListPanelEthnicity;
		public ExtDesk_CheckedListPanel ctlListPanelGroup;
		public ExtDesk_CheckedListPanel ctlListPanelIssue;
		public ExtDesk_CheckedListPanel ctlListPanelNot;
		public ExtDesk_CheckedListPanel ctlListPanelParty;
		public ExtDesk_CheckedListPanel ctlListPanelRelation;
		public ExtDesk_CheckedListPanel ctlListPanelRole;
		public ExtDesk_CheckedListPanel ctlListPanelSource;
		public ExtDesk_CheckedListPanel ctlListPanelSupport;
		public ExtDesk_CheckedListPanel ctlListPanelVolunteer;
		public ExtDesk_CheckedListPanel ctlLogNote_Type;
		public ExtDesk_GroupBox GroupboxRelation;
		public ExtCore_SqlTable_Registry sqlregistry;
		public ExtDesk_TextBox ctlPrintUserLabel_NumDate;
		public ExtDesk_TextBox ctlPrintUserLabel_Str;
		public ExtDesk_TextBox ctlTextboxPrintLabel_Footer;
		public ExtDesk_TextBox ctlTitle;
		public ExtDesk_TreeGridUnit_Attribute_Print Treegridunitattributeprint;
		public TrlCore_SqlTable_LogType sqllogtype;
		TrlCore_SqlTable_Voter sqlvoter;

		#endregion

		#region Constructors

		public TrlDesk_Compact_Print_CallBook(TrlCore_Context context, Control controlOwner, TrlCore_SqlTable_Voter sqlvoter)
			: base(context, controlOwner)
		{
			sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);
			sqllogtype = new TrlCore_SqlTable_LogType(context, context.global.sqldatabasePrimary, true);
			sqlrelation = context.global.sqldatabasePrimary.sqlrelation;
			sqlvoterattribute = context.global.sqldatabasePrimary.sqlvoterattribute.GetReference();
			WindowId = 51797;
			WindowPreferenceVersion = 1;
			this.sqlvoter = sqlvoter;
		}

		#endregion

		#region Main Methods

		public override DialogResult ActionProcess(object sender, EventArgs evArgs)
		{
			ExtCore_Console.WriteLine(context, "actionprocess");
			ProgressOpen(33);
			ProgressMessage("Preparing...");
			ProgressStep();
			ctlListPanelRelation.SetUserRegistryBool(45369);
			ProgressStep();
			ctlPrintProfile1.SetUserRegistryBool(45296);
			ProgressStep();
			ctlPrintProfile2.SetUserRegistryBool(45297);
			ProgressStep();
			ctlLogNote_Type.SetUserRegistryBool(45303);
			ProgressStep();
			Treegridunitattributeprint.SetUserRegistryBool();
			ctlPrintUserLabel_Str.SetUserRegistry(45366);
			ProgressStep();
			ctlTextboxPrintLabel_Footer.SetUserRegistry(45511);
			ProgressStep();
			ctlPrintUserLabel_NumDate.SetUserRegistry(45367);
			ProgressStep();
			ctlPrintElection.SetUserRegistryBool(45295);
			ProgressStep();
			ctlPrintContribution.SetUserRegistryBool(45294);
			ProgressStep();
			ctlLogNote_MostRecentFirst.SetUserRegistryBool(50642);
			ProgressStep();
			ctlPrintContributionSummary.SetUserRegistryBool(45347);
			ProgressStep();
			ctlPrintHousehold.SetUserRegistryBool(45413);
			ProgressStep();
			ctlPrintLawnSign.SetUserRegistryBool(45298);
			ProgressStep();
			ctlPrintUserStr01.SetUserRegistryBool(45329);
			ProgressStep();
			ctlPrintUserStr02.SetUserRegistryBool(45330);
			ProgressStep();
			ctlPrintUserStr03.SetUserRegistryBool(45331);
			ProgressStep();
			ctlPrintUserStr04.SetUserRegistryBool(45332);
			ProgressStep();
			ctlPrintUserStr05.SetUserRegistryBool(45333);
			ProgressStep();
			ctlPrintUserStr06.SetUserRegistryBool(45334);
			ProgressStep();
			ctlPrintUserStr07.SetUserRegistryBool(45335);
			ProgressStep();
			ctlPrintUserStr08.SetUserRegistryBool(45336);
			ProgressStep();
			ctlPrintUserStr09.SetUserRegistryBool(45337);
			ProgressStep();
			ctlPrintUserStr10.SetUserRegistryBool(45338);
			ProgressStep();
			ctlPrintUserStr11.SetUserRegistryBool(45339);
			ProgressStep();
			ctlPrintUserStr12.SetUserRegistryBool(45340);
			ProgressStep();
			ctlPrintUserDec01.SetUserRegistryBool(45344);
			ProgressStep();
			ctlPrintUserDec02.SetUserRegistryBool(45345);
			ProgressStep();
			ctlPrintUserDec03.SetUserRegistryBool(45346);
			ProgressStep();
			ctlPrintUserDate01.SetUserRegistryBool(45341);
			ProgressStep();
			ctlPrintUserDate02.SetUserRegistryBool(45342);
			ProgressStep();
			ctlPrintUserDate03.SetUserRegistryBool(45343);
			ProgressStep();
			ProgressClose();
			return DialogResult.OK;
		}

		#endregion

		#region Control Preparation

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			TrlCore_Global_Registry.GetRegistry(context, null);
			Text = "Contact Sheet Options";
			var tabcontrol = new ExtDesk_TabControl(context);
			tabcontrol.AnchorAllSides();
			layout.PlaceControl(tabcontrol);
			PrepareControls_Body(tabcontrol);
			PrepareControls_Body_User(tabcontrol);
			PrepareControls_Body_User2(tabcontrol);
			PrepareControls_Log(tabcontrol);
			PrepareControls_Relationship(tabcontrol);
			PrepareControls_Attribute_Attribute(tabcontrol);
			tabcontrol.SizeToContent();
		}

		public void PrepareControls_Attribute_Attribute(ExtDesk_TabControl tabcontrol)
		{
			var sqlVoterAttributeAssignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlVoterAttributeAssignment.sqldatabase = sqlvoter.sqldatabase;
			var tabpage = tabcontrol.CreateTabPage("Attribute");
			Treegridunitattributeprint = new ExtDesk_TreeGridUnit_Attribute_Print(context);
			tabpage.PlaceControl(Treegridunitattributeprint);
			if (context.global.sqldatabasePrimary.sqlvoterattribute.dataview == null) throw new ExtCore_Exception(null);
			if (sqlvoterattribute.dataview == null) throw new ExtCore_Exception(null);
			Treegridunitattributeprint.SpecifyAttributeTable(sqlvoterattribute);
			Treegridunitattributeprint.SpecifyAttributeAssignmentTable(sqlVoterAttributeAssignment);
			Treegridunitattributeprint.ColumnWidth_Tree = 380;
			Treegridunitattributeprint.ColumnWidth_Value = 190;
			Treegridunitattributeprint.Heading_Tree = "Attribute";
			Treegridunitattributeprint.Heading_Include = "Yes";
			Treegridunitattributeprint.UseCondensedFormat = true;
			Treegridunitattributeprint.RegistryKeyID = 48129;
			Treegridunitattributeprint.Prepare();
			Treegridunitattributeprint.PrepareAfter();
			Treegridunitattributeprint.MaximumSize = new Size(800, 1000);
			Treegridunitattributeprint.Width = 800;
		}

		public void PrepareControls_Body(ExtDesk_TabControl tabcontrol)
		{
			var tabpageProfile = tabcontrol.CreateTabPage("General");
			var panellayoutProfile = tabpageProfile.OpenLayout();
			var groupPanel = panellayoutProfile.OpenGroupPanel("Report Details", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);
			panellayoutProfile.OpenColumn();
			ctlPrintElection = panellayoutProfile.CreateCheckBox("Elections", 125);
			ctlPrintElection.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45295, false);
			ctlPrintElection.Checkpoint();
			ctlPrintContribution = panellayoutProfile.CreateCheckBox("Contribution - Detail", 225);
			ctlPrintContribution.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45294, false);
			ctlPrintContribution.Checkpoint();
			ctlPrintContributionSummary = panellayoutProfile.CreateCheckBox("Contribution - Summary", 225);
			ctlPrintContributionSummary.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45347, false);
			ctlPrintContributionSummary.Checkpoint();
			ctlPrintProfile1 = panellayoutProfile.CreateCheckBox("Profile - Age,Party.County,Vote %", 225);
			ctlPrintProfile1.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45296, true);
			ctlPrintProfile1.Checkpoint();
			ctlPrintProfile2 = panellayoutProfile.CreateCheckBox("Profile - Political Boundry", 225);
			ctlPrintProfile2.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45297, true);
			ctlPrintProfile2.Checkpoint();
			ctlTextboxPrintLabel_Footer = panellayoutProfile.CreateTextBox("Label Footer", 125, 125, 125);
			ctlTextboxPrintLabel_Footer.Text = ExtCore_User.GetRegistryFromCache(context, 45511, "");
			ctlTextboxPrintLabel_Footer.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.OpenColumn();
			ctlPrintNote = panellayoutProfile.CreateCheckBox("Notes", 125);
			ctlPrintNote.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45299, true);
			ctlPrintNote.Checkpoint();
			ctlPrintLawnSign = panellayoutProfile.CreateCheckBox("LawnSigns", 125);
			ctlPrintLawnSign.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45298, false);
			if (context.global.ApplMode == 43958)
			{
				ctlPrintLawnSign.Checked = false;
				ctlPrintLawnSign.Enabled = false;
			}
			ctlPrintLawnSign.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
		}

		public void PrepareControls_Body_User(ExtDesk_TabControl tabcontrol)
		{
			var tabpage = tabcontrol.CreateTabPage("User Text");
			var panellayoutProfile = tabpage.OpenLayout();
			var groupPanel = panellayoutProfile.OpenGroupPanel("Text User Fields to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);
			ctlPrintUserLabel_Str = panellayoutProfile.CreateTextBox("Label Text User Fields", 125, 125, 125);
			ctlPrintUserLabel_Str.Text = ExtCore_User.GetRegistryFromCache(context, 45366, "Text User Fields");
			ctlPrintUserLabel_Str.Checkpoint();
			panellayoutProfile.OpenColumn();
			ctlPrintUserStr01 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField01.Label, 125);
			ctlPrintUserStr01.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45329, false);
			ctlPrintUserStr01.Checkpoint();
			ctlPrintUserStr03 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField03.Label, 125);
			ctlPrintUserStr03.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45331, false);
			ctlPrintUserStr03.Checkpoint();
			ctlPrintUserStr05 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField05.Label, 125);
			ctlPrintUserStr05.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45333, false);
			ctlPrintUserStr05.Checkpoint();
			ctlPrintUserStr07 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField07.Label, 125);
			ctlPrintUserStr07.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45335, false);
			ctlPrintUserStr07.Checkpoint();
			ctlPrintUserStr09 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField09.Label, 125);
			ctlPrintUserStr09.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45337, false);
			ctlPrintUserStr09.Checkpoint();
			ctlPrintUserStr11 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField11.Label, 125);
			ctlPrintUserStr11.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45339, false);
			ctlPrintUserStr11.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.OpenColumn();
			ctlPrintUserStr02 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField02.Label, 125);
			ctlPrintUserStr02.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45330, false);
			ctlPrintUserStr02.Checkpoint();
			ctlPrintUserStr04 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField04.Label, 125);
			ctlPrintUserStr04.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45332, false);
			ctlPrintUserStr04.Checkpoint();
			ctlPrintUserStr06 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField06.Label, 125);
			ctlPrintUserStr06.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45334, false);
			ctlPrintUserStr06.Checkpoint();
			ctlPrintUserStr08 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField08.Label, 125);
			ctlPrintUserStr08.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45336, false);
			ctlPrintUserStr08.Checkpoint();
			ctlPrintUserStr10 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField10.Label, 125);
			ctlPrintUserStr10.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45338, false);
			ctlPrintUserStr10.Checkpoint();
			ctlPrintUserStr12 = panellayoutProfile.CreateCheckBox(context.globalLabel.Voter_UserField12.Label, 125);
			ctlPrintUserStr12.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45340, false);
			ctlPrintUserStr12.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
		}

		public void PrepareControls_Body_User2(ExtDesk_TabControl tabcontrol)
		{
			var tabpage = tabcontrol.CreateTabPage("User Num/Date");
			var panellayoutProfile = tabpage.OpenLayout();
			var groupPanel = panellayoutProfile.OpenGroupPanel("Num/Date User Fields to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);
			ctlPrintUserLabel_NumDate = panellayoutProfile.CreateTextBox("Num/Date User Fields", 125, 125, 125);
			ctlPrintUserLabel_NumDate.Text = ExtCore_User.GetRegistryFromCache(context, 45367, "Num/Date User Fields");
			ctlPrintUserLabel_NumDate.Checkpoint();
			panellayoutProfile.OpenColumn();
			ctlPrintUserDate01 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserFieldDate1.Label, 125);
			ctlPrintUserDate01.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45341, false);
			ctlPrintUserDate01.Checkpoint();
			ctlPrintUserDate03 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserFieldDate3.Label, 125);
			ctlPrintUserDate03.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45343, false);
			ctlPrintUserDate03.Checkpoint();
			ctlPrintUserDec01 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserDecimal01.Label, 125);
			ctlPrintUserDec01.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45344, false);
			ctlPrintUserDec01.Checkpoint();
			ctlPrintUserDec03 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserDecimal03.Label, 125);
			ctlPrintUserDec03.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45346, false);
			ctlPrintUserDec03.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.OpenColumn();
			ctlPrintUserDate02 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserFieldDate2.Label, 125);
			ctlPrintUserDate02.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45342, false);
			ctlPrintUserDate02.Checkpoint();
			ctlPrintUserDec02 = panellayoutProfile.CreateCheckBox(context.globalLabel.General_UserDecimal02.Label, 125);
			ctlPrintUserDec02.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45345, false);
			ctlPrintUserDec02.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
		}

		public void PrepareControls_Log(ExtDesk_TabControl tabcontrol)
		{
			var tabpageProfile = tabcontrol.CreateTabPage("Logs");
			var panellayoutProfile = tabpageProfile.OpenLayout();
			var groupPanel = panellayoutProfile.OpenGroupPanel("Log Notes to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);
			panellayoutProfile.OpenColumn();
			sqllogtype.SqlLoad(null);
			ctlLogNote_Type = panellayoutProfile.CreateCheckedListPanel(350, 200, true);
			for (int intI = 0; intI < sqllogtype.dtable.Rows.Count; intI++)
			{
				sqllogtype.GetData(intI);
				ctlLogNote_Type.AddFull(sqllogtype.LogTypeName.Text, sqllogtype.LogTypeKeyId.Data, ExtCore_User.GetRegistryFromCacheBool(context, 45303, sqllogtype.LogTypeKeyId.Data, true));
			}
			ctlLogNote_Type.ShowAll();
			ctlLogNote_Type.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
			ctlLogNote_Private = panellayoutProfile.CreateCheckBox("Block log types with private flag", 225);
			ctlLogNote_Private.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45304, true);
			ctlLogNote_Private.Checkpoint();
			ctlLogNote_MostRecentFirst = panellayoutProfile.CreateCheckBox("Print most recent notes first", 225);
			ctlLogNote_MostRecentFirst.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 50642, false);
			ctlLogNote_MostRecentFirst.Checkpoint();
			ctlLogNote_Type.PrepareAfter();
		}

		public void PrepareControls_Relationship(ExtDesk_TabControl tabcontrol)
		{
			var tabpageProfile = tabcontrol.CreateTabPage("Include Other " + context.global.VoterTitlePlural);
			var panellayoutProfile = tabpageProfile.OpenLayout();
			var groupPanel = panellayoutProfile.OpenGroupPanel("Household " + context.global.VoterTitlePlural + " to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight / 5);
			panellayoutProfile.OpenColumn();
			ctlPrintHousehold = panellayoutProfile.CreateCheckBox("Include Household members", 200);
			ctlPrintHousehold.Checked = ExtCore_User.GetRegistryFromCacheBool(context, 45413, false);
			ctlPrintHousehold.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
			groupPanel = panellayoutProfile.OpenGroupPanel("Other " + context.global.VoterTitlePlural + " to Print", ExtDesk_Icon.properties24, IntPanelWidth, IntPanelHeight);
			sqlregistry.SetOrder(sqlregistry.RegistryId);
			sqlregistry.SqlClear();
			sqlregistry.LoadRowsForUserAndKey(null, context.global.LogonUserIdFromVoterTable, 45369);
			panellayoutProfile.OpenColumn();
			ctlListPanelRelation = panellayoutProfile.CreateCheckedListPanel(350, 200);
			for (int intI = 0; intI < sqlrelation.dtable.Rows.Count; intI++)
			{
				sqlrelation.GetData(intI);
				sqlregistry.FindRow(sqlregistry.SubKey, sqlrelation.RelationKey.Data);
				if (sqlregistry.drow == null) ctlListPanelRelation.AddFull(sqlrelation.FullDescription.Text, sqlrelation.RelationKey.Data, false);
				else ctlListPanelRelation.AddFull(sqlrelation.FullDescription.Text, sqlrelation.RelationKey.Data, bool.Parse(sqlregistry.ItemValue.Text));
			}
			ctlListPanelRelation.ShowAll();
			ctlListPanelRelation.Checkpoint();
			panellayoutProfile.CloseColumn();
			panellayoutProfile.CloseGroupPanel();
			ctlListPanelRelation.PrepareAfter();
		}

		public override void VerifyParameters()
		{
		}

		#endregion
	}
}
