using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the state filing specifications; a link opens the specification card. New records
	/// are entered only in the license database, where the table is kept.
	/// </summary>
	public class TrlDesk_List_DisclosureSpec : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_DisclosureSpec sqldisclosurespec { get; set; }

		public TrlDesk_List_DisclosureSpec(TrlCore_Context context) : base(context)
		{
			sqldisclosurespec = new TrlCore_SqlTable_DisclosureSpec(context);

			EnableMenuFileInternal = true;
			if (sqldisclosurespec.sqldatabase.IsLicense)
				AllowEdit = true;
			else
				ShowNewButton = false;
			AllowExport = context.global.AllowExport;

			sqldisclosurespec.JoinSearchTables();
			sqltable = sqldisclosurespec;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "Disclosure Specification List";
			LaunchProgressMessage = "Preparing disclosure specification list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_DisclosureSpec(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		public override void ActionOpenNew()
		{
			TrlDesk_Card_DisclosureSpec panelcard = new TrlDesk_Card_DisclosureSpec(context, this);
			panelcard.RecordID = 0;
			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Disclosure Specifications");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			if (context.global.Developer)
			{
				menufileinternalsi.Add("[Internal] Upgrade contents", OnClickUpgrade);
			}
		}

		public override void SetHeading()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqldisclosurespec.DisclosureSpecId, "ID", 40);
			CreateLinkColumn(sqldisclosurespec.Description, "Description", 250);
			CreateTextBoxColumn(sqldisclosurespec.Format, "Format", 50);
			CreateTextBoxColumn(sqldisclosurespec.SubmissionType, "Submission Type", 60);
			CreateTextBoxColumn_Format2(sqldisclosurespec.ContributionItemizationTh, "Contribution Itemization Threshold", 90);
			CreateTextBoxColumn_Format2(sqldisclosurespec.ExpenditureItemizationTh, "Expenditure Itemization Threshold", 90);
			CreateTextBoxColumn_Format2(sqldisclosurespec.EmployerRequiredThreshold, "Employer Required Threshold", 90);
			CreateCheckBoxColumn(sqldisclosurespec.EmployerAddressNeeded, "Employer Address Needed", 60);
			CreateCheckBoxColumn(sqldisclosurespec.UseDepositDate, "Use Deposit Date", 60);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqldisclosurespec.Include);
			SelectColumn(sqldisclosurespec.DisclosureSpecId);
			SelectColumn(sqldisclosurespec.Description);
			SelectColumn(sqldisclosurespec.Format);
			SelectColumn(sqldisclosurespec.SubmissionType);
			SelectColumn(sqldisclosurespec.ContributionItemizationTh);
			SelectColumn(sqldisclosurespec.ExpenditureItemizationTh);
			SelectColumn(sqldisclosurespec.EmployerRequiredThreshold);
			SelectColumn(sqldisclosurespec.EmployerAddressNeeded);
			SelectColumn(sqldisclosurespec.UseDepositDate);
		}
	}
}
