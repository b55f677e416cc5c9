using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet 
	{
	/// <summary>
	/// Record card for one saved copy of an email template; only the note is editable, and the copy
	/// can be deleted.
	/// </summary>
	public class TrlDesk_Card_EmailTemplateCopy : TrlDesk_Panel_Card
		{
		public ExtDesk_TextBox ctlNote;
		public TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopy;

	// ===============================================================

	public TrlDesk_Card_EmailTemplateCopy(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator):
		base(context, panelformCreator)
		{
		WindowId = 52027;
		WindowPreferenceVersion = 1;
		ShowSaveButton = false;
		ShowDeleteButton = true;

		sqlemailtemplatecopy = new TrlCore_SqlTable_EmailTemplateCopy(context);
		sqlemailtemplatecopy.Join_EmailTemplate();
		sqltable = sqlemailtemplatecopy;
		}

	// ===============================================================

	public override void ActionDelete()
		{
		DialogResult result;
		ExtCore_SqlConn sqlconn=null;

		String thismsg;
		String auditdesc;

		/* Verify intent. */

		thismsg = "This copy of email template \"" + sqlemailtemplatecopy.sqlemailtemplate.Name.Text + "\"" + 
									", which was saved " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqlemailtemplatecopy.TimeCreated.Data) + ", will be deleted and cannot be recovered. " + 
									" Do you wish to proceed?";
		result = ExtDesk_MessageBox.VerifyIntent(this, thismsg);
		if (result != DialogResult.OK)
			return;

		/* Delete record. */

		auditdesc = "Email template copy deleted: " + 
			"template \"" + sqlemailtemplatecopy.sqlemailtemplate.Name.Text + "\"" + 
			", saved " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqlemailtemplatecopy.TimeCreated.Data);
		sqlemailtemplatecopy.BeginAuditTran(ref sqlconn, sqlemailtemplatecopy.TableId, (int) sqlemailtemplatecopy.EmailTemplateCopyId.Data, auditdesc);
		sqlemailtemplatecopy.SqlDelete(sqlconn, (int) sqlemailtemplatecopy.EmailTemplateCopyId.Data);
		sqlemailtemplatecopy.CommitAuditTran(ref sqlconn);

		/* Signal changes. */

		SignalRecordDeleted(sqlconn, sqlemailtemplatecopy, null);

		/* Return to previous form. */

		ReturnToParentForm(DialogResult.OK);
		}

	// ===============================================================

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		layout.OpenColumn();
		ctlNote = layout.CreateTextBox("Note", 300, sqlemailtemplatecopy.Note);
		layout.CloseColumn();

		AcceptButton = Button_SaveAndClose;

		// The copy that the template currently points to cannot be deleted here.
		if (sqlemailtemplatecopy.EmailTemplateCopyId.Data == sqlemailtemplatecopy.sqlemailtemplate.EmailTemplateCopyId.Data)
			DisableDeleteButton();
		}

	// ===============================================================

	public override void Select()
		{
		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.EmailTemplateCopyId);
		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.EmailTemplateId);
		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.Note);
		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.TimeCreated);

		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.sqlemailtemplate.Name);
		sqlemailtemplatecopy.SelectColumn(sqlemailtemplatecopy.sqlemailtemplate.EmailTemplateCopyId);
		}

	// ===============================================================

	public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		/* Signal changes. */

		SignalRecordUpdated(sqlconn, sqlemailtemplatecopy, null);
		}

	// ===============================================================

	public override int Validate()
		{
		return 0;
		}
		}
	}
