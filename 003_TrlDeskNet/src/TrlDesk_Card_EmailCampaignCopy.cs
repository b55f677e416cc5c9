/*
 * Shows a saved copy of an email campaign with an editable note and lets the user delete that
 * copy. The table object is joined to its email campaign, so Select loads the campaign's name and
 * its current copy id alongside the copy's own columns. PrepareControls and ActionDelete then read
 * those joined fields. Deletion runs inside an audit transaction and then signals the removal, and
 * Update_After signals edits so that other views can react.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet 
	{
	public class TrlDesk_Card_EmailCampaignCopy : TrlDesk_Panel_Card
		{
		public ExtDesk_TextBox ctlNote;
		public TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy;

	// ===============================================================

	public TrlDesk_Card_EmailCampaignCopy(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator):
		base(context, panelformCreator)
		{
		sqlemailcampaigncopy = new TrlCore_SqlTable_EmailCampaignCopy(context);

		WindowId = 52026;
		WindowPreferenceVersion = 1;
		ShowSaveButton = false;
		ShowDeleteButton = true;

		sqlemailcampaigncopy = new TrlCore_SqlTable_EmailCampaignCopy(context);
		// The join makes sqlemailcampaign's columns selectable, which Select below depends on.
		sqlemailcampaigncopy.Join_EmailCampaign();
		sqltable = sqlemailcampaigncopy;
		}

	// ===============================================================

	public override void ActionDelete()
		{
		DialogResult result;
		ExtCore_SqlConn sqlconn=null;

		String thismsg;
		String auditdesc;

		/* Verify intent. */

		thismsg = "This copy of email campaign \"" + sqlemailcampaigncopy.sqlemailcampaign.CampaignName.Text + "\"" + 
									", which was saved " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqlemailcampaigncopy.TimeCreated.Data) + ", will be deleted and cannot be recovered. " + 
									" Do you wish to proceed?";
		result = ExtDesk_MessageBox.VerifyIntent(this, thismsg);
		// Anything but OK cancels the delete.
		if (result != DialogResult.OK)
			return;

		/* Delete record. */

		auditdesc = "Email campaign copy deleted: " + 
			"campaign \"" + sqlemailcampaigncopy.sqlemailcampaign.CampaignName.Text + "\"" + 
			", saved " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqlemailcampaigncopy.TimeCreated.Data);
		// The delete and its audit description are written in one audit transaction on sqlconn.
		sqlemailcampaigncopy.BeginAuditTran(ref sqlconn, sqlemailcampaigncopy.TableId, (int) sqlemailcampaigncopy.EmailCampaignCopyId.Data, auditdesc);
		sqlemailcampaigncopy.SqlDelete(sqlconn, (int) sqlemailcampaigncopy.EmailCampaignCopyId.Data);
		sqlemailcampaigncopy.CommitAuditTran(ref sqlconn);

		/* Signal changes. */

		SignalRecordDeleted(sqlconn, sqlemailcampaigncopy, null);

		/* Return to previous form. */

		ReturnToParentForm(DialogResult.OK);
		}

	// ===============================================================

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		layout.OpenColumn();
		ctlNote = layout.CreateTextBox("Note", 300, sqlemailcampaigncopy.Note);
		layout.CloseColumn();

		AcceptButton = Button_SaveAndClose;

		// When the campaign's EmailCampaignCopyId points at this copy, the Delete button is
		// disabled, so the copy the campaign currently references cannot be removed from this
		// card.
		if (sqlemailcampaigncopy.EmailCampaignCopyId.Data == sqlemailcampaigncopy.sqlemailcampaign.EmailCampaignCopyId.Data)
			DisableDeleteButton();
		}

	// ===============================================================

	public override void Select()
		{
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.EmailCampaignCopyId);
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.EmailCampaignId);
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.Note);
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.TimeCreated);

		// These two joined columns supply the campaign name for the delete messages and the copy
		// id for the Delete button check.
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.sqlemailcampaign.CampaignName);
		sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.sqlemailcampaign.EmailCampaignCopyId);
		}

	// ===============================================================

	public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		/* Signal changes. */

		SignalRecordUpdated(sqlconn, sqlemailcampaigncopy, null);
		}

	// ===============================================================

	public override int Validate()
		{
		return 0;
		}
		}
	}
