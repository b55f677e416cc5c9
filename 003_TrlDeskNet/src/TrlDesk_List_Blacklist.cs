/*
 * Shows blocklist records in a grid: IP addresses, first and last attack dates and databases,
 * cause, attack counts, and the last attacked person's name and email. Both constructors bind a
 * TrlCore_SqlTable_Blacklist to the base class's sqltable. The overridden SetSqlSelect picks which
 * fields are fetched, and SetHeading lays out the grid columns. Launch opens the panel as an MDI
 * form from a form sender, and ActionOpenNew opens an empty blocklist card as a modal dialog.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_Blacklist : TrlDesk_Panel_List
	{
		/// <summary>
		/// Typed reference to the same object assigned to sqltable, so column members can be
		/// reached without casting.
		/// </summary>
		TrlCore_SqlTable_Blacklist sqlblacklist { get; set; }

		public TrlDesk_List_Blacklist(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			// Only this constructor sets ShowSummary_Total; the other constructor leaves it at the
			// base class value.
			ShowSummary_Total = true;
			AllowExport = context.global.AllowExport;

			sqlblacklist = new TrlCore_SqlTable_Blacklist(context);
			sqltable = sqlblacklist;
			TreeNodeImage = ExtDesk_Icon.stop16;

			LaunchTitle = "Blocklisted IP Addresses";
			LaunchProgressMessage = "Preparing blocklisted IP address list...";
		}

		public TrlDesk_List_Blacklist(TrlCore_Context context) : base(context)
		{
			AllowExport = context.global.AllowExport;

			sqlblacklist = new TrlCore_SqlTable_Blacklist(context);
			sqltable = sqlblacklist;
			TreeNodeImage = ExtDesk_Icon.stop16;

			LaunchTitle = "Blocklisted IP Addresses";
			LaunchProgressMessage = "Preparing blocklisted IP address list...";
		}

		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card panelcard = new TrlDesk_Card_Blacklist(context, this);
			// Record ID 0 asks the card for a new entry instead of loading an existing record.
			panelcard.RecordID = 0;
			panelcard.LaunchAsModalDialog();
			// LaunchAsModalDialog returns only after the dialog closes, so resources are released
			// once the user is done.
			panelcard.FreeResources();
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			// The sender must be an ExtDesk_Form for the cast below; it supplies both the context
			// and the creator form.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List list = new TrlDesk_List_Blacklist(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Blocklisted IP Addresses");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SetHeading()
		{
			DeleteAllColumns();

			CreateIncludeColumn();
			CreateLinkColumn(sqlblacklist.BlackListId, "Record ID", 50);
			CreateLinkColumn(sqlblacklist.IPAddress, "IP Address", 120);
			CreateTextBoxColumn_Date(sqlblacklist.DateFirstAttacked, "Date Initial Attack");
			CreateTextBoxColumn(sqlblacklist.DatabaseFirstAttacked, "Database Initially Attacked", 200);
			CreateTextBoxColumn_Date(sqlblacklist.DateLastAttacked, "Date Last Attack");
			CreateTextBoxColumn(sqlblacklist.DatabaseLastAttacked, "Database Last Attacked", 200);
			CreateTextBoxColumn(sqlblacklist.BlackListCause, "Cause", 60);
			CreateTextBoxColumn_Format0(sqlblacklist.AttackCount, "Number Attacks", 60);
			// Each ActivateSummary_Total call follows the count column it totals, first Number
			// Attacks and then Number Attacks Last Attack Date.
			ActivateSummary_Total();

			CreateTextBoxColumn_Format0(sqlblacklist.AttackCountLastAttackDate, "Number Attacks Last Attack Date", 60);
			ActivateSummary_Total();

			CreateTextBoxColumn(sqlblacklist.LastAttacked_EmailAddress, "Last Attacked Email Address", 120);
			CreateTextBoxColumn(sqlblacklist.LastAttacked_LastName, "Last Attacked Last Name", 100);
			CreateTextBoxColumn(sqlblacklist.LastAttacked_FirstName, "Last Attacked First Name", 100);
		}

		public override void SetSqlSelect()
		{
			// Clearing first keeps repeated calls from piling the same fields into the select list
			// again.
			SelectClear();
			SelectColumn(sqlblacklist.Include);
			SelectColumn(sqlblacklist.BlackListId);
			SelectColumn(sqlblacklist.AttackCount);
			SelectColumn(sqlblacklist.AttackCountLastAttackDate);
			SelectColumn(sqlblacklist.BlackListCause);
			SelectColumn(sqlblacklist.IPAddress);
			SelectColumn(sqlblacklist.DateFirstAttacked);
			SelectColumn(sqlblacklist.DateLastAttacked);
			SelectColumn(sqlblacklist.DatabaseFirstAttacked);
			SelectColumn(sqlblacklist.DatabaseLastAttacked);
			SelectColumn(sqlblacklist.LastAttacked_FirstName);
			SelectColumn(sqlblacklist.LastAttacked_LastName);
			SelectColumn(sqlblacklist.LastAttacked_EmailAddress);
		}

		public override void UpgradeCache()
		{
		}
	}
}
