using System.Collections.Generic;
using System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Linq;

namespace TrlDeskNet
{
public class TrlDesk_SearchUnit_Voter_General_Links : TrlDesk_SearchUnit
{
	///////////////////////////////////////////////////////////////////////
	// This field is used to hold the data passed on initialization      //
	///////////////////////////////////////////////////////////////////////
	public	List<string>		ListCampaigns;
	public	List<string>		ListLinks;

	public	bool					EnabledStatus = false;

	///////////////////////////////////////////////////////////////////////
	// This section contains a declaration of the controls that are      //
	// independent of the attribute.                                     //
	///////////////////////////////////////////////////////////////////////

	private		ExtDesk_CheckBox				ctlNotOpened;

	private		ExtDesk_CheckBox				ctlOpened;

	public	ExtDesk_CheckedListPanel		ctlCampaign;

	public	ExtDesk_CheckedListPanel		ctlLink;

	private		ExtDesk_Label					LabelOf;

	private		ExtDesk_Label					LabelTo;

	private		ExtDesk_NumericUpDown			ctlIn;

	private		ExtDesk_NumericUpDown			ctlTo;

	private		ExtDesk_RadioButton				ctlAll;

	private		ExtDesk_RadioButton				ctlAtLeast;

	private		ExtDesk_RadioButton				ctlPrecisely;

	private		ExtDesk_RadioButton				ctlRange;

	public	ExtCore_Delegate_NoParms	UpdateEnableStatus;

	public	TrlCore_SqlDatabase				sqldatabasetrl;



	public	TrlCore_SqlTable_Voter				sqlvoter;

	///////////////////////////////////////////////////////////////////////
	// This section contains the object initialization method.           //
	///////////////////////////////////////////////////////////////////////
	public TrlDesk_SearchUnit_Voter_General_Links(
		TrlCore_Context context,
		TrlCore_SqlTable_Voter sqlvoter
	) : base(context)
	{
		this.sqldatabasetrl = sqlvoter.sqldatabase;

		this.sqlvoter = sqlvoter;

		SearchPanelTypeId = 17646;
		ExplicitIncludeRequired = true;
		SetWidth(966);

		ListCampaigns	= sqldatabasetrl.EmailCampaigns;
		ListLinks		= sqldatabasetrl.EmailLinks;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the Build_Campaign method.                             //
	///////////////////////////////////////////////////////////////////////
	public void Build_Campaign()
	{
		TrlCore_SqlTable_EmailCampaign		sqlemailcampaign = sqldatabasetrl.sqlemailcampaign;

		string			display;
		for (int index = 0; index < sqlemailcampaign.dtable.Rows.Count; index++)
		{
			sqlemailcampaign.GetData(index);

			if (sqlemailcampaign.TestRun.Data)
			{
				continue;
			}

			display = "[" + sqlemailcampaign.DateCreated.Data.ToString("yyyy/MM/dd") + "] " + sqlemailcampaign.CampaignName.Text;
			ctlCampaign.AddFull(display, sqlemailcampaign.EmailCampaignId.Data, true);
		}
	}

	public void Build_Link()
	{
		string			value;
		for (int index= 0; index < ListLinks.Count; index++)
		{
			value = ListLinks[index];
			if (value == null)
				continue;
				
			ctlLink.AddFull(value, index, false);
		}
	}

	///////////////////////////////////////////////////////////////////////
	// This method is used to clear the values of searchpanel window     //
	///////////////////////////////////////////////////////////////////////
	public override void Clear()
	{
		base.Clear();
	}

	///////////////////////////////////////////////////////////////////////
	// This method is used to create a new instance of the object.       //
	///////////////////////////////////////////////////////////////////////
	public override ExtDesk_SearchUnit CreateNewInstance()
	{
		TrlDesk_SearchUnit_Voter_General_Links
						searchunit;

		searchunit = new TrlDesk_SearchUnit_Voter_General_Links(context, sqlvoter);
		searchunit.UpdateEnableStatus = UpdateEnableStatus;

		return searchunit;
	}

	public void Disable()
	{
		ctlNot.Enabled				= false;
		ctlPrecisely.Enabled					= false;
		ctlAtLeast.Enabled				= false;
		ctlRange.Enabled						= false;
		ctlAll.Enabled					= false;
		ctlIn.Enabled					= false;
		ctlTo.Enabled					= false;
		  LabelTo.Enabled				= false;
		UpdateEnableStatus?.Invoke();
	}

	public void Enable()
	{
		ctlNot.Enabled				= true;
		ctlPrecisely.Enabled					= true;
		ctlAtLeast.Enabled				= true;
		ctlRange.Enabled						= true;
		ctlAll.Enabled					= true;

		if (ctlPrecisely.Checked)
		{
			  ctlIn.Enabled				= true;
			  ctlTo.Enabled				= false;
			LabelTo.Enabled				= false;
		}
		else if (ctlAtLeast.Checked)
		{
			  ctlIn.Enabled				= true;
			  ctlTo.Enabled				= false;
			LabelTo.Enabled				= false;
		}
		else if (ctlRange.Checked)
		{
			  ctlIn.Enabled				= true;
			  ctlTo.Enabled				= true;
			LabelTo.Enabled				= true;
		}
		else if (ctlAll.Checked)
		{
			  ctlIn.Enabled				= true;
			  ctlTo.Enabled				= false;
			LabelTo.Enabled				= false;
		}
		else
		{
			throw new ExtCore_Exception((string)null);
		}
		UpdateEnableStatus?.Invoke();
	}


	///////////////////////////////////////////////////////////////////////
	// This method is used to return the list of sql clauses that        //
	// correspond to this panel.                                         //
	///////////////////////////////////////////////////////////////////////
	public override string GetSql(
	)
	{
		string			all_selected;
		all_selected = "";

		if (this.ctlCampaign.CheckCount == 0 && this.ctlLink.CheckCount == 0 && ctlOpened.Checked == false && ctlNotOpened.Checked == false)
		{
			return "";
		}

		string			SqlSubqueryTB011157;
		SqlSubqueryTB011157 = ExtCore_SqlTable.StringFromRelation(this.context, "CL011169", "=", this.sqlvoter.ContactId);
		if (this.ctlCampaign.CheckCount != 0){
			SqlSubqueryTB011157 = ExtCore_SqlTable.StringFromAnd(this.context, SqlSubqueryTB011157, this.ctlCampaign.GetSql("CL011170"));
		}

		string		selected;
		if (this.ctlLink.CheckCount != 0)
		{
			selected = "";
			if (this.ctlPrecisely.Checked){
				selected = this.GetSql_Precisely();
			}
			else if (this.ctlAtLeast.Checked){
				selected = this.GetSql_AtLeast();
			}
			else if (this.ctlRange.Checked){
				selected = this.GetSql_Range();
			}
			else if (this.ctlAll.Checked){
				selected = this.GetSql_All();
			}
			else{
				throw new ExtCore_Exception((string)null);
			}
			SqlSubqueryTB011157 = ExtCore_SqlTable.StringFromAnd(this.context, SqlSubqueryTB011157, selected);
		}

		if (ctlOpened.Checked)
		{
			if (ctlNotOpened.Checked)
			{
				// Nothing to do here. No filtering needed because we
				// want every e-mail-- opened or not
			}
			else
			{
				SqlSubqueryTB011157 = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlSubqueryTB011157, "CL044624", "=", 1);
			}
		}
		else
		{
			if (ctlNotOpened.Checked)
			{
				SqlSubqueryTB011157 = ExtCore_SqlTable.StringFromRelationAnd(this.context, SqlSubqueryTB011157, "CL044624", "=", 0);
			}
			else
			{
				// Nothing to do here. No filtering needed because we
				// want every e-mail-- opened or not
			}
		}

		string SqlTable_EmailRecipient = "(EXISTS (SELECT * FROM TB011157 WHERE " + SqlSubqueryTB011157 + "))";

		all_selected = ExtCore_SqlTable.StringFromAnd(this.context, all_selected, SqlTable_EmailRecipient);

		all_selected = base.GetSql_Common(all_selected);
		if (all_selected != ""){
			sqlvoter.UsedInSQLWhere = true;
		}

		return all_selected;

	}

	public string GetSql_All()
	{
		string				all_sql;
		all_sql  = "(" + GetSql_SelectCount() + " = " + ctlLink.CheckCount;
		all_sql += ")";

		return all_sql;
	}

	public string GetSql_AtLeast()
	{
		string				all_sql;
		all_sql  = "(" + GetSql_SelectCount() + " >= " + ctlIn.Text;
		all_sql += ")";

		return all_sql;
	}

	public string GetSql_Precisely()
	{
		string				all_sql;
		all_sql  = "(" + GetSql_SelectCount() + " = " + ctlIn.Text;
		all_sql += ")";

		return all_sql;
	}

	public string GetSql_Range()
	{
		string				all_sql;

		all_sql = "(" + GetSql_SelectCount() + " BETWEEN " + ctlIn.Text + " AND " + ctlTo.Text;
		all_sql += ")"; 

		return all_sql;
	}

	public string GetSql_SelectCount(
	)
	{

		string ModuleOutput = "";
		string    TempClause = "";
		string columncollection = "";
		ModuleOutput = ExtCore_SqlTable.StringFromRelation(this.context, "CL043740", "=", this.sqlvoter.descintegerIdentity.SqlColName, false);

		if (ctlCampaign.CheckCount != 0 && ctlCampaign.CheckCount != ctlCampaign.FullList.Count)
		{
			columncollection = "CL043749 IN (";
			for (int index= 0; index < ctlCampaign.FullList.Count; index++)
			{
				ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem) ctlCampaign.FullList[index];
				if (!item.Checked) {
					continue;
				}

				if (!columncollection.EndsWith("(")) {
					columncollection += ",";
				}
				columncollection += item.ID;
			}
			columncollection += ")";
			ModuleOutput = ExtCore_SqlTable.StringFromAnd(this.context, ModuleOutput, columncollection);
		}
		 columncollection = "CL043243 IN (";
		for (int index= 0; index < ctlLink.FullList.Count; index++)
		{
			ExtDesk_ListBoxItem item = (ExtDesk_ListBoxItem) ctlLink.FullList[index];
			if (!item.Checked) {
				continue;
			}

			if (!columncollection.EndsWith("(")) {
				columncollection += ",";
			}
			columncollection += item.ID;
		}
		columncollection += ")";
		ModuleOutput = ExtCore_SqlTable.StringFromAnd(this.context, ModuleOutput, columncollection);
		TempClause = "(SELECT COUNT (*) FROM TB043240 WHERE ";
		TempClause += ModuleOutput;
		TempClause += ")";
		return TempClause;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnCheckCountChanged method.             //
	///////////////////////////////////////////////////////////////////////
	public void OnCheckCountChanged(
		object			sender,
		EventArgs		eventargs
	)
	{
		if (ctlLink.CheckCount == 0)
		{
			if (EnabledStatus)
			{
				Disable();
				EnabledStatus = false;
			}
			ctlIn.Maximum 	= 0;
			ctlTo.Maximum 	= 0;
		}
		else
		{
			ctlIn.Maximum = ctlLink.CheckCount;
			ctlTo.Maximum = ctlLink.CheckCount;

			if (!EnabledStatus)
			{
				ctlIn.Value	= 1;
				if (ctlRange.Checked){
					ctlTo.Value = 1;
				}
				Enable();
				EnabledStatus = true;
			}
		}
		SetOfLabel();
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnClickAll method.                      //
	///////////////////////////////////////////////////////////////////////
	public void OnClickAll(
		object			sender,
		EventArgs		eventargs
	)
	{
		ctlIn.Value		= ctlLink.CheckCount;
		  ctlIn.Enabled				= false;
		ctlTo.Value					= 0;
		  ctlTo.Enabled				= false;
		LabelTo.Enabled				= false;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnClickAtLeast method.                  //
	///////////////////////////////////////////////////////////////////////
	public void OnClickAtLeast(
		object			sender,
		EventArgs		eventargs
	)
	{
		  ctlIn.Enabled				= true;
		ctlTo.Value					= 0;
		  ctlTo.Enabled				= false;
		LabelTo.Enabled				= false;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnClickPrecisely method.                //
	///////////////////////////////////////////////////////////////////////
	public void OnClickPrecisely(
		object			sender,
		EventArgs		eventargs
	)
	{
		  ctlIn.Enabled				= true;
		ctlTo.Value					= 0;
		  ctlTo.Enabled				= false;
		LabelTo.Enabled				= false;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnClickRange method.                    //
	///////////////////////////////////////////////////////////////////////
	public void OnClickRange(
		object			sender,
		EventArgs		eventargs
	)
	{
		  ctlIn.Enabled				= true;
		if (ctlTo.Value < ctlIn.Value){
			ctlTo.Value = ctlIn.Value;
		}
		  ctlTo.Enabled				= true;
		LabelTo.Enabled				= true;
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnValueChanged_In method.               //
	///////////////////////////////////////////////////////////////////////
	public void OnValueChanged_In(
		object			sender,
		EventArgs		eventargs
	)
	{
		if (ctlTo.Text == ""){
			ctlTo.Text = "0";
		}

		if (ctlRange.Checked)
		{
			if (ctlTo.Value < ctlIn.Value){
				ctlTo.Value = ctlIn.Value;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////
	// This section contains the OnValueChanged_To method.               //
	///////////////////////////////////////////////////////////////////////
	public void OnValueChanged_To(
		object			sender,
		EventArgs		eventargs
	)
	{
		if (ctlTo.Text == ""){
			ctlTo.Text = "0";
		}

		if (ctlRange.Checked)
		{
			if (ctlIn.Value > ctlTo.Value){
				ctlIn.Value = ctlTo.Value;
			}
		}
	}

	///////////////////////////////////////////////////////////////////////
	// This method is to create the actual layout of controls            //
	///////////////////////////////////////////////////////////////////////

	/////////////////////////////////////////////////////  
	// This section contains the Prepare Method        //
	/////////////////////////////////////////////////////
	public override void Prepare()
	{
		ExtDesk_Layout
					layout;

		layout = base.Prepare_Prolog("Email Links", ExtDesk_Icon.mail_find24);

		layout.OpenColumn();
		ctlCampaign = layout.CreateCheckedListPanel_Or("E-mail Campaigns", 360, 130, true);
		ctlCampaign.Sorted = true;
		Build_Campaign();
		layout.CloseColumn();

		layout.OpenColumn();
		layout.y += 35;
		  ctlPrecisely = layout.CreateRadioButton("In precisely", 75, 16, false, true);
		  ctlPrecisely									.RegisterClick(OnClickPrecisely);
		  ctlAtLeast = layout.CreateRadioButton("In at least", 75, 16, false, true);
		  ctlAtLeast									.RegisterClick(OnClickAtLeast);
		  ctlRange = layout.CreateRadioButton("In range", 75, 16, false, true);
		  ctlRange										.RegisterClick(OnClickRange);
		  ctlAll = layout.CreateRadioButton("In all", 75, 16, false, true);
		  ctlAll											.RegisterClick(OnClickAll);
		layout.CloseColumn();

		layout.OpenColumn();
		layout.y += 35;

		layout.y += 24;

		ctlIn = layout.CreateNumericUpDown(null, 45, false);
		  ctlIn.ReadOnly = true;
		  ctlIn.Minimum	= 0;
		  ctlIn.Maximum	= 0;
		  ctlIn												.RegisterValueChanged(OnValueChanged_In);
		LabelTo = layout.CreateLabel("to", 14, false);

		ctlTo = layout.CreateNumericUpDown(null, 45, true);
		  ctlTo.ReadOnly = true;
		  ctlTo.Minimum	= 0;
		  ctlTo.Maximum	= 0;
		  ctlTo												.RegisterValueChanged(OnValueChanged_To);

		LabelOf = layout.CreateLabel("", 104, true);
		this.SetOfLabel();
		layout.CloseColumn();

		layout.OpenColumn(200);
		ctlLink = layout.CreateCheckedListPanel("Tracked Links", null, 220, 130, true);
		ctlLink.Sorted = true;
		Build_Link();
		layout.CloseColumn();

		layout.OpenColumn();
		ctlOpened = layout.CreateCheckBox("Opened", 100, true, true);
		layout.y -= 5;

		ctlNotOpened = layout.CreateCheckBox("Not Opened", 100, true, true);
		layout.CloseColumn();

		ctlAtLeast.Checked = true;

		ctlCampaign.RegisterCheckedCountChanged(OnCheckCountChanged);
		ctlLink.RegisterCheckedCountChanged(OnCheckCountChanged);

		base.Prepare_Epilog();
		ctlCampaign.AnchorAllButRight();
		ctlLink.AnchorAllSides();
	}

	///////////////////////////////////////////////////////////////////////
	//	This method is to setup controls after its window has been       //
	//  displayed.                                                       //
	///////////////////////////////////////////////////////////////////////
	public override void Prepare_After(
	)
	{
		ctlCampaign.PrepareAfter();
		ctlLink.PrepareAfter();

		OnCheckCountChanged(null, null);
	}

	public override void Refresh()
	{
		ctlCampaign.RefreshFromList(ListCampaigns);
		ctlLink.RefreshFromList(ListLinks);
	}

	public void SetOfLabel()
	{
		if (ctlLink == null) {
			return;
		}
		LabelOf.Text = "  of " + ctlLink.CheckCount + " selected";
	}
	///////////////////////////////////////////////////////////////////////
}
}
