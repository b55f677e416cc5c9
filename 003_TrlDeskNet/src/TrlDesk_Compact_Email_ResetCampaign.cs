/*
 * Lets a user force an email campaign's status to Completed (2), Document New (0) or Canceled (5)
 * after a confirmation prompt. PrepareControls shows the campaign's name and counters and builds
 * the status combo with Completed preselected. ActionProcess writes the chosen status inside one
 * audit transaction; for developers who tick the extra checkbox it also clears the bounced flag on
 * the campaign's messages in that same transaction. PrepareVoter and UpdateVoters are separate
 * helpers that set up a voter query with home address columns and assign every loaded voter to a
 * given household.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_Email_ResetCampaign: TrlDesk_Panel_Process
{
ExtDesk_CheckBox ctlProcessAll;
ExtDesk_ComboBox ctlStatus;

public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;

//===============================

	public TrlDesk_Compact_Email_ResetCampaign(TrlCore_Context context, Control controlOwner)
	:base (context, controlOwner)
	{
		WindowId = 51662;
		WindowPreferenceVersion = 1;
	}

//===========================================================================================================

public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
{
TrlCore_SqlTable_EmailMessage sqlemailmessage;

ExtCore_SqlConn sqlconn = null;

	string s;
	DialogResult result;

	s = "This routine will update all the emails for the selected campaign. Do you wish to proceed?";

  result = ExtDesk_MessageBox.VerifyIntent(this, s);
	// Only Cancel aborts; any other answer from the prompt lets the update go ahead.
	if(result == DialogResult.Cancel) return DialogResult.Abort;

//=====================

	sqlemailcampaign.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	// Each branch also sets Modified so that SqlUpdate includes Status; an id other than 2, 0 or 5
	// leaves the column untouched.
	if(ctlStatus.GetId() == 2)
	{
		sqlemailcampaign.Status.Data = 2;
		sqlemailcampaign.Status.Modified = true;
	}
	else if(ctlStatus.GetId() == 0)
	{
		sqlemailcampaign.Status.Data = 0;
		sqlemailcampaign.Status.Modified = true;
	}
	else if(ctlStatus.GetId() == 5)
	{
		sqlemailcampaign.Status.Data = 5;
		sqlemailcampaign.Status.Modified = true;
	}

	sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);
	sqlemailcampaign.SetData();

	// The Developer test also guards the checkbox read, because ctlProcessAll is created only for
	// developers and is otherwise null.
	if(context.global.Developer)
	{
	 if(ctlProcessAll.Checked)
	 {
		sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
			sqlemailmessage.SelectColumn(sqlemailmessage.MessageId);
			sqlemailmessage.SelectColumn(sqlemailmessage.CampaignId);
			sqlemailmessage.SelectColumn(sqlemailmessage.AddressBounced);
			sqlemailmessage.CreateDataTable();
			// The filter limits the update to this campaign's messages that are currently marked
			// bounced, and each of them is set to not bounced.
			sqlemailmessage.AltWhere(sqlemailmessage.CampaignId, "=", sqlemailcampaign.EmailCampaignId.Data);
			sqlemailmessage.AltWhereAnd(sqlemailmessage.AddressBounced, "=", true);
			sqlemailmessage.AddressBounced.Data = false;
			sqlemailmessage.AddressBounced.Modified = true;

		 sqlemailmessage.SqlUpdate(sqlconn);

		 ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - messages updated");
	 }
	}

	// The commit comes after both updates, so the status change and the message reset are saved in
	// one transaction.
	sqlemailcampaign.CommitAuditTran(ref sqlconn);

	ExtCore_Util.DisplayWarning(context, this, "Campaign Update complete. Status is set to: " + sqlemailcampaign.Status.Data.ToString());

	return DialogResult.OK;
	}

protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
{
	Text = "Reset Selected Email Campaign";

	layout.OpenColumn();
	{
		layout.OpenGroup("Campaign Name");
			layout.CreateLabel(sqlemailcampaign.CampaignName.Text, 250, true);
		 layout.CloseGroup();

		 layout.NewLine();

		layout.OpenGroup("Campaign Information");
			layout.CreateLabel("Created Date:   " + sqlemailcampaign.DateCreated.Data.ToString(), 250, true);
			layout.CreateLabel("Recipient(s):   " + sqlemailcampaign.DisplayRecipientCount.Data.ToString(), 250, true);
			layout.CreateLabel("Previously Sent:" + sqlemailcampaign.QueuedCount.Data.ToString(), 250, true);
			layout.CreateLabel("Opened Emails:  " + sqlemailcampaign.OpenCount.Data.ToString(), 250, true);
			layout.CreateLabel("Tracked Clicks: " + sqlemailcampaign.ClickCount.Data.ToString(), 250, true);
		 layout.CloseGroup();

		 layout.NewLine();

	 	 if(context.global.Developer)
	 			ctlProcessAll = layout.CreateCheckBox("[Internal] Unblock ALL previously bounced emails.", 280, true);
		 	// The status combo is built for every user; its ids are the same values that
		 	// ActionProcess writes into Status.
		 	ctlStatus = layout.CreateComboBox("Campaign Status", 160, 160, true);
		   ctlStatus.Add("Completed", 2);
 		   ctlStatus.Add("Document New", 0);
 		   ctlStatus.Add("Canceled", 5);
 			ctlStatus.SetIndex_Id(2);
   }
  layout.CloseColumn();
}

public void PrepareVoter(TrlCore_SqlTable_Voter sqlvoter)
{
	// The outer join to the home address lets voters without one still be returned, with the
	// address columns selected alongside the name fields.
	sqlvoter.JoinOuter_HomeAddress();
	sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
	sqlvoter.SelectColumn(sqlvoter.FirstName);
	sqlvoter.SelectColumn(sqlvoter.MiddleName);
	sqlvoter.SelectColumn(sqlvoter.LastName);
	sqlvoter.SelectColumn(sqlvoter.NickName);
	sqlvoter.SelectColumn(sqlvoter.LastFirstMiddleName);
	sqlvoter.SelectColumn(sqlvoter.FirstLastName);
	sqlvoter.SelectColumn(sqlvoter.Sex);
	sqlvoter.SelectColumn(sqlvoter.HouseholdId);
	sqlvoter.SelectColumn(sqlvoter.BirthDate);
	sqlvoter.SelectColumn(sqlvoter.ContactId);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street3);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
	sqlvoter.SelectColumn(sqlvoter.sqladdressHome.NationCode);

	sqlvoter.CreateDataTable();
}

public void UpdateVoters(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Household sqlhousehold, TrlCore_SqlTable_Voter sqlvoter)
{
	// Each loaded voter row is read in turn, given the household's id and saved by its ContactId.
	for(int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
	{
		sqlvoter.GetData(i);
		sqlvoter.HouseholdId.Data = sqlhousehold.HouseholdId.Data;
		sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
	}
}

//===========================================================================================================

	public override void VerifyParameters()
	{
	}
}
}
