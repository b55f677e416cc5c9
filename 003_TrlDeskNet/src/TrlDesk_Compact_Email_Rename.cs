/*
 * Lets the user rename an email campaign shown as an item in a list view, whose Tag holds the
 * campaign id as an Int32 and whose Text holds the current name. PrepareControls fills both the
 * read-only current box and the editable new box from that item, so ListViewItem must be set, as
 * VerifyParameters demands. OnClickRename checks the new name, writes it to the campaign row
 * inside an audit transaction, and copies it back to the item so that the owner's list shows the
 * change.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_Email_Rename : TrlDesk_Panel_Form
{
public ExtDesk_TextBox ctlCampaignNameCurrent;
public ExtDesk_TextBox ctlCampaignNameNew;

public ListViewItem ListViewItem;

//===============================

	public TrlDesk_Compact_Email_Rename(TrlCore_Context context, Control controlOwner): base (context, controlOwner)
	{
		WindowId = 51660;
		WindowPreferenceVersion = 1;
	}

//===========================================================================================================

	public	void	OnClickRename(Object sender, EventArgs eventargs)
	{
	TrlCore_SqlTable_EmailCampaign sqlemailcampaign;

	ExtCore_SqlConn sqlconn = null;

	String s;
	
	//-----------------------

		String newname = ctlCampaignNameNew.Text.TrimEnd();

		if(newname == "")
		{
			MessageBox.Show("Please enter new name.");
			ctlCampaignNameNew.Focus();
			return;
		}

		// An exact match with the current name closes the dialog with OK and does not touch the
		// database.
		if(newname == ctlCampaignNameCurrent.Text)	// No change
		{
			ReturnToParentForm(DialogResult.OK);
			ctlCampaignNameNew.Focus();
			return;
		}

//-----------------------

		sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
		sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);

		// A change of letter case only, such as 'Spring' to 'spring', skips the name lookup but is
		// still saved below.
		if(newname.ToLower() != ctlCampaignNameCurrent.Text.ToLower())	// only if name has changed
		{
			Int32 count = sqlemailcampaign.ReadConditional(null, newname);
			if(count == 0)
			{
				MessageBox.Show("A campaign named \"" + newname + "\" already exists.  Please choose another name.");
				return;
			}
		}


//-----------------------

		Int32 campaignid = (Int32) ListViewItem.Tag;

		s = "Rename E-Mail Campaign: " + ListViewItem.Text + " -> " + ctlCampaignNameNew.Text;
		// The connection variable starts null and is passed by ref to BeginAuditTran, then used by
		// the update and by CommitAuditTran, so the rename is recorded with its audit text.
		sqlemailcampaign.BeginAuditTran(ref sqlconn, 6472, campaignid, s);

		sqlemailcampaign.CampaignName.Text = ctlCampaignNameNew.Text;
		sqlemailcampaign.SqlUpdate(sqlconn, campaignid);

		sqlemailcampaign.CommitAuditTran(ref sqlconn);

		ListViewItem.Text = ctlCampaignNameNew.Text;

		ReturnToParentForm(DialogResult.OK);
	}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Rename E-Mail Campaign";

		layout.OpenColumn();
		{
			layout.y += 15;

			ExtDesk_GroupPanel groupvoter = layout.OpenGroupPanel("Campaign Name",
					ExtDesk_Icon.mail_folder24, 380, 80);
			layout.y += 5;

			ctlCampaignNameCurrent = layout.CreateInfoBox("Current", 60, 250, 255);
			ctlCampaignNameCurrent.Text = ListViewItem.Text;

			layout.y += 5;

			ctlCampaignNameNew = layout.CreateTextBox("New", 60, 250, 255);
			ctlCampaignNameNew.Text = ListViewItem.Text;

			layout.CloseGroupPanel();

			groupvoter.HeaderOnly = true;
		}
		layout.CloseColumn();
		CreateControlButton_Cancel();
		AcceptButton = CreateControlButton("    Rename", ExtDesk_Icon.post16, OnClickRename);

		// The tab order puts the editable box first, so typing starts in the new name.
		ctlCampaignNameNew.TabIndex = 0;
		ctlCampaignNameCurrent.TabIndex = 1;
	}

	public override void VerifyParameters()
	{
		if(ListViewItem == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(),"listviewitem");
	}
}
}
