using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_List_EmailDomain : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_EmailDomain sqlemaildomain { get; set; }

		public TrlDesk_List_EmailDomain(TrlCore_Context context) : base(context)
		{
			sqlemaildomain = new TrlCore_SqlTable_EmailDomain(context);
			sqlemaildomain.ShowProgressBarDuringLoad = true;
			LoadDataGridAtStartup = false;
			ShowNewButton = false;
			ShowIncludeColumn = true;
			ShowSummary_All = true;

			AllowExport = context.global.AllowExport;
			if(context.global.AllowUpdate_Voter) AllowEdit = true;

			sqlemaildomain.JoinSearchTables();
			sqltable = sqlemaildomain;
			sqlemaildomain.LoadDialogThreshold = int.MaxValue;
			TreeNodeImage = ExtDesk_Icon.sent_mail16;
			LaunchTitle = "Email Domains";
			LaunchProgressMessage = "Preparing email domain list...";

		}

		public static new void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context	    context	 = (TrlCore_Context) sender.GetContext();
			TrlDesk_List_EmailDomain	    form	 = new TrlDesk_List_EmailDomain(context);
			form.formCreator = (ExtDesk_Form) sender;
			form.LaunchAsMDIForm();
			form.SetTimer_UserFilter();
		}

		public void OnTimerElapse_UserFilter(object sender, EventArgs evArgs)
		{
			if(FocusTimer != null)
			{
				FocusTimer.Stop();
				FocusTimer.Dispose();
				FocusTimer = null;
			}

			TrlDesk_Compact_FormatFilter_EmailDomain	    form 	 = new(context, null);
			form.sqlemaildomain = sqlemaildomain;
			DialogResult	    result					 = form.LaunchAsModalDialog();
			try
			{
				if(result != DialogResult.OK)
				{
					StandardClose();
					return;
				}
			}
			finally
			{
				form.FreeResources();
			}

			ActionRefresh();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Email Domains");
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

			CreateTextBoxColumn(sqlemaildomain.EmailDomainId, "ID", 45);
			CreateTextBoxColumn(sqlemaildomain.Domain, "Domain", 200); FreezeColumn();

			CreateCheckBoxColumn(sqlemaildomain.HighVolumeDomain, "High Volume", 50);

			CreateTextBoxColumn_Format0(sqlemaildomain.RecipientCount, "Recipients", 60);
			ActivateSummary_Total();

		CreateTextBoxColumn_Format0(sqlemaildomain.SuppressedCount, "Sup- pressed", 60);
		ActivateSummary_Total();

		ExtDesk_DataGridViewTextBoxColumn	    s = CreateTextBoxColumn_Format0(sqlemaildomain.QueuedCount, "Sent", 55);
			ActivateSummary_Total();

			ExtDesk_DataGridViewTextBoxColumn	    t = CreateTextBoxColumn_Format0(sqlemaildomain.OpenCount, "Opened", 55);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format2(sqlemaildomain.OpenRate, "Open Rate %", 55);
			ActivateSummary_Percent(t, s);

			CreateTextBoxColumn_Format0(sqlemaildomain.BouncedCount, "Bounced", 55);
			ActivateSummary_Total();

			CreateTextBoxColumn_Format0(sqlemaildomain.AbuseCount, "Abuse Complaints", 60);
			ActivateSummary_Total();

		CreateTextBoxColumn_Format0(sqlemaildomain.ConfirmationsRequested, "Confirm- ations Requested", 60);
		ActivateSummary_Total();

		CreateTextBoxColumn_Format0(sqlemaildomain.ConfirmationsReceived, "Confirm- ations Received", 60);
		ActivateSummary_Total();
		}

		public override void SetSqlOrder()
		{
			sqlemaildomain.SetDefaultOrder();
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			SelectColumn(sqlemaildomain.Include);

			SelectColumn(sqlemaildomain.EmailDomainId);
			SelectColumn(sqlemaildomain.Domain);
			SelectColumn(sqlemaildomain.HighVolumeDomain);

			SelectColumn(sqlemaildomain.QueuedCount);
			SelectColumn(sqlemaildomain.RecipientCount);
			SelectColumn(sqlemaildomain.OpenCount);
			SelectColumn(sqlemaildomain.BouncedCount);
			SelectColumn(sqlemaildomain.AbuseCount);
			SelectColumn(sqlemaildomain.OpenRate);
			SelectColumn(sqlemaildomain.ClickCount);
			SelectColumn(sqlemaildomain.ConfirmationsRequested);
			SelectColumn(sqlemaildomain.ConfirmationsReceived);
			SelectColumn(sqlemaildomain.SuppressedCount);
		}

		public void	SetTimer_UserFilter()
		{
			FocusTimer			 = new ExtDesk_Forms_Timer(context);
			FocusTimer.TaskToStart		 = new EventHandler(OnTimerElapse_UserFilter);
			FocusTimer.StartTimer(300);
		}

		public override void UpdateVirtualColumns()
		{
			sqlemaildomain.UpdateVirtualColumns();
		}
	}
}
