using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card for one tracked link used in emails: its description, the address it redirects to and
	/// whether the recipient's query string is appended. The use and click counts are shown only.
	/// </summary>
	public class TrlDesk_Card_Email_Links : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlAppendQueryString;
		public ExtDesk_TextBox ctlDescription;
		public ExtDesk_TextBox ctlRedirectURL;
		public ExtDesk_TextBox ctlHostDomain;
		public ExtDesk_IntegerBox ctlUseCount;
		public ExtDesk_IntegerBox ctlClickCount;

		public TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;

		public TrlDesk_Card_Email_Links(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			WindowId = 52012;
			WindowPreferenceVersion = 1;
			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowSaveAndCloseButton = true;

			sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
			sqlemailtrackedlink.SelectAll();
			sqlemailtrackedlink.CreateDataTable();

			sqltable = sqlemailtrackedlink;
			TreeNodeImage = ExtDesk_Icon.insert_hyperlink16;
		}

		public override string GetTransactionDescription()
		{
			string strDescription = CreateNewFlag ? "Create " : "Update ";
			strDescription += "Tracked Link";
			return strDescription;
		}

		public void OnClick_TestLink(object sender, EventArgs evArgs)
		{
			sqlemailtrackedlink.RedirectURL.Text = ctlRedirectURL.Text;
			sqlemailtrackedlink.OpenExisting_RedirectUrl(0, sqlemailtrackedlink.LinkId.Data);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;

			layout.OpenColumn();
			layout.OpenGroup("Tracked Link");
			ctlDescription = layout.CreateTextBox("Description", 400, sqlemailtrackedlink.Description, true);
			ctlRedirectURL = layout.CreateTextBox("Redirect URL", 400, sqlemailtrackedlink.RedirectURL, true);
			ctlHostDomain = layout.CreateTextBox("Host Domain", 250, sqlemailtrackedlink.HostDomain, true);
			ctlAppendQueryString = layout.CreateCheckBox("Append query string to the redirect URL", 300, sqlemailtrackedlink.AppendQueryString);
			layout.CreateButton("Test Link", 100, new EventHandler(OnClick_TestLink));
			layout.CloseGroup();

			layout.OpenGroup("Statistics");
			ctlUseCount = layout.CreateIntegerBox("Times Used", 80, sqlemailtrackedlink.UseCount);
			ctlClickCount = layout.CreateIntegerBox("Clicks", 80, sqlemailtrackedlink.ClickCount);
			layout.CloseGroup();
			layout.CloseColumn();

			// The counts are derived from the messages and clicks and cannot be edited.
			ctlUseCount.ReadOnly = true;
			ctlClickCount.ReadOnly = true;
			ctlHostDomain.ReadOnly = true;

			if (sqlemailtrackedlink.RecordID == 0) Text = "Create New Tracked Link";
			else Text = "[" + sqlemailtrackedlink.LinkId.Data.ToString() + "] Tracked Link";
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SpecifyInitialFocus()
		{
			Control_Select = ctlDescription;
		}

		public override void Update_BeforeBindUpdate()
		{
			// The host domain is kept in step with the redirect address.
			Uri uri;
			if (Uri.TryCreate(ctlRedirectURL.Text.Trim(), UriKind.Absolute, out uri)) ctlHostDomain.Text = uri.Host;
		}

		public override int Validate()
		{
			if (ctlDescription.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this, "Please enter a description for the link.");
				ctlDescription.Focus();
				return 1;
			}
			if (ctlRedirectURL.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this, "Please enter the address the link redirects to.");
				ctlRedirectURL.Focus();
				return 1;
			}
			return 0;
		}
	}
}
