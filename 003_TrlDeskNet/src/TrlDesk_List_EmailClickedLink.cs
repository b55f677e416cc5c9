/*
 * Lists recorded clicks on tracked email links, one row per click, alongside the campaign, the
 * tracked link and the contact who clicked. The clicked-link table is joined to its search tables,
 * and the panel keeps references to the joined tracked-link and voter tables so columns can be
 * selected and shown from them. Only the grid's select list and headings are customised, and both
 * menu hooks add nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_EmailClickedLink : TrlDesk_Panel_List
	{
		/// <summary>
		/// Editing is allowed only when voter updates are permitted. The tracked-link and voter
		/// fields are read from the clicked-link table after JoinSearchTables, so they point at its
		/// joined tables. LinksEnabled is set on the joined campaign and voter tables to support
		/// their link columns.
		/// </summary>
		public TrlDesk_List_EmailClickedLink(TrlCore_Context context)
			: base(context)
		{
			this.ShowNewButton = false;
			this.ShowIncludeColumn = true;
			this.AllowExport = context.global.AllowExport;
			if (this.context.global.AllowUpdate_Voter)
				this.AllowEdit = true;
			this.ShowSummary_All = true;

			this.sqlemailclickedlink = new TrlCore_SqlTable_EmailClickedLink(context);
			this.sqlemailclickedlink.JoinSearchTables();
			this.sqlemailtrackedlink = this.sqlemailclickedlink.sqlemailtrackedlink;
			this.sqlvoter = this.sqlemailclickedlink.sqlvoter;
			this.sqlemailclickedlink.sqlemailcampaign.LinksEnabled = true;
			this.sqlvoter.LinksEnabled = true;
			this.Text = "Clicked Links";
			this.LoadDataGridAtStartup = false;
			this.sqltable = this.sqlemailclickedlink;
			this.TreeNodeImage = ExtDesk_Icon.statistics16;
			this.LaunchTitle = "Email Clicked Link List";
			this.LaunchProgressMessage = "Preparing email clicked link list...";
		}
		#region Launch

		public static void Launch(object sender, System.EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			TrlDesk_List_EmailClickedLink panel = new TrlDesk_List_EmailClickedLink(context);

			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true);
		}

		#endregion

		#region Set Functions

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("E-mail Clicked Links");
		}
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, 
			ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
		/// <summary>
		/// ClickedLinkId and the click date stay frozen on the left. The contact ID caption is
		/// built from the configured VoterTitle.
		/// </summary>
		public override void SetHeading()
		{
			this.DeleteAllColumns();
			this.CreateIncludeColumn();
			this.CreateTextBoxColumn(sqlemailclickedlink.ClickedLinkId, "Clicked Link Id", 65);
			this.CreateTextBoxColumn_DateTime(sqlemailclickedlink.ClickedDate, "Date/Time");
			this.FreezeColumn();
			this.CreateLinkColumn(sqlemailclickedlink.CampaignId, "Camp- aign Id", 50);
			this.CreateLinkColumn(sqlemailclickedlink.sqlemailcampaign.CampaignName, "Campaign", 200);
			this.CreateLinkColumn(sqlemailtrackedlink.LinkId, "Link Id", 50);
			this.CreateLinkColumn(sqlemailtrackedlink.Description, "Link Description", 200);
			this.CreateLinkColumn(sqlemailtrackedlink.RedirectURL, "Redirect URL", 200);
			this.CreateLinkColumn(sqlvoter.ContactId, this.context.global.VoterTitle + " Id", 60);
			this.CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
			this.CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
			this.CreateLinkColumn(sqlvoter.MiddleName, "MI", 25);
			this.CreateTextBoxColumn(sqlvoter.EmailAddress, "Email Address", 150);
		}
		/// <summary>
		/// MessageId is selected but has no grid column in SetHeading.
		/// </summary>
		public override void SetSqlSelect()
		{
			this.SelectClear();
			this.SelectColumn(this.sqlemailclickedlink.Include);
			this.SelectColumn(this.sqlemailclickedlink.ClickedLinkId);
			this.SelectColumn(this.sqlemailclickedlink.CampaignId);
			this.SelectColumn(this.sqlemailclickedlink.ClickedDate);
			this.SelectColumn(this.sqlemailclickedlink.MessageId);
			this.SelectColumn(this.sqlvoter.ContactId);
			this.SelectColumn(this.sqlvoter.LastName);
			this.SelectColumn(this.sqlvoter.FirstName);
			this.SelectColumn(this.sqlvoter.MiddleName);
			this.SelectColumn(this.sqlvoter.EmailAddress);
			this.SelectColumn(this.sqlemailtrackedlink.LinkId);
			this.SelectColumn(this.sqlemailtrackedlink.Description); 
			this.SelectColumn(this.sqlemailtrackedlink.RedirectURL); 
			this.SelectColumn(this.sqlemailclickedlink.sqlemailcampaign.CampaignName);
		}

		#endregion

		#region Private Data Elements

		TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink { get; set; }
		/// <summary>
		/// These hold the joined tables of sqlemailclickedlink, not separate queries.
		/// </summary>
		TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;
		TrlCore_SqlTable_Voter sqlvoter;

		#endregion
	}
}
