using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_List_EmailMessage : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlCore_SqlTable_EmailMessage sqlemailmessage { get; set; }

		public TrlDesk_List_EmailMessage(TrlCore_Context context) : base(context)
		{
			sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
			sqlemailmessage.ShowProgressBarDuringLoad = true;
			LoadDataGridAtStartup = false;
			EnableMenuFile = true;
			EnableMenuFileInternal = true;
			ShowNewButton = false;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			if(context.global.AllowUpdate_Voter) AllowEdit = true;

			sqlemailmessage.JoinSearchTables();

			sqlvoter = sqlemailmessage.sqlvoter;
			sqlvoter.LinksEnabled = true;
			sqltable = sqlemailmessage;
			TreeNodeImage = ExtDesk_Icon.sent_mail16;
			LaunchTitle = "Email Message List";
			LaunchProgressMessage = "Preparing email message list...";

		}

		public static new void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context	    context	 = (TrlCore_Context) sender.GetContext();
			ExtDesk_Panel_List	    form	 = new TrlDesk_List_EmailMessage(context);
			form.formCreator = (ExtDesk_Form) sender;
			form.LaunchAsMDIForm();
		}

		public void OnClick_ResetSent(object sender, EventArgs evArgs)
		{
			String message = "";
			message += "Caution, Resetting SENT messages will allow you to resend\n\n";
			message += "email to Recipient(s) of have already recieved this email.\n\n";
			message += "Click [ cancel ] to abort this process.";
			DialogResult result = MessageBox.Show(message, "WARNING!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if(result == DialogResult.Cancel) return;

			ExtCore_SqlConn	    conn		 = null;
			sqlemailmessage.BeginAuditTran(ref conn, 0, 0, ExtCore.ExtCore_Debug.GetSourceLoc());
			for(int rowindex = 0; rowindex < sqlemailmessage.dtable.Rows.Count; rowindex++)
			{
				sqlemailmessage.GetData(rowindex);
				if(sqlemailmessage.RowIncluded == false) continue;
				if(sqlemailmessage.SubmittedToHurricane.Data)
				{
					sqlemailmessage.SubmittedToHurricane.Data = false;
					sqlemailmessage.SqlUpdate(conn, sqlemailmessage.MessageId.Data);
					sqlemailmessage.SetData();
				}
			}
			sqlemailmessage.CommitAuditTran(ref conn);
		}

		public void OnClick_SetToDomain(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn	    conn		 	 = null;
			String[]			 pieces 		 = null;
			char[]				 atsign 		 = new char[] { '@' };
			String				 domain 		 = "";
			Int32				 rowindex;
			Int32				 updatecount	 = 0;
			Int32				 found;
			DateTime			 now			 = DateTime.Now;

			DialogResult	    dr = ExtDesk_MessageBox.VerifyIntent(this, "This function will set the ToDomain and ToDomainId fields for all items in current list.");
			if(dr == DialogResult.Cancel) return;

			TrlCore_SqlTable_EmailDomain sqlemaildomain = new TrlCore_SqlTable_EmailDomain(context);
			sqlemaildomain.SelectColumn(sqlemaildomain.EmailDomainId);
			sqlemaildomain.SelectColumn(sqlemaildomain.Domain);
			sqlemaildomain.SelectColumn(sqlemaildomain.DateCreated);
			sqlemaildomain.SelectColumn(sqlemaildomain.HighVolumeDomain);

			ProgressOpen(sqlemailmessage.dtable.Rows.Count);
			sqlemailmessage.BeginAuditTran(500, ref conn, 11157, 0, "Set ToDomain and ToDomainId fields");
			try
			{
				for(rowindex = 0; rowindex < sqlemailmessage.dtable.Rows.Count; rowindex++)
				{
					sqlemailmessage.GetData(rowindex);
					ProgressMessage(rowindex.ToString() + " of " + sqlemailmessage.dtable.Rows.Count.ToString() + " Messages");
					if(ProgressCancel)
					{
						break;
					}
					if(sqlemailmessage.RowIncluded == false) continue;
					if(sqlemailmessage.ToDomainId.Data != 0) continue;

					pieces		 = sqlemailmessage.AddressTo.Text.Split(atsign);
					if(pieces.Length != 2) continue;

					domain = pieces[1];				
					sqlemaildomain.AltWhere(sqlemaildomain.Domain, "=", domain);
					found = sqlemaildomain.SqlReadConditional(conn);
					if(found == 0)
					{
						sqlemaildomain.SqlInitialize();
						sqlemaildomain.Domain.Text = domain;
						sqlemaildomain.SetHighVolumeDomain();
						sqlemaildomain.DateCreated.Data		= now.Date;
						sqlemaildomain.SqlInsert(conn);
					}
					sqlemailmessage.ToDomain.AssignIfDifferent(domain);
					sqlemailmessage.ToDomainId.Data = sqlemaildomain.EmailDomainId.Data;
					sqlemailmessage.SqlUpdate(conn, sqlemailmessage.MessageId.Data);
					sqlemailmessage.CheckpointIfLimitReached(ref conn);
					updatecount++;
					ProgressStep();
				}

				sqlemailmessage.CommitAuditTran(ref conn);
			}
			finally
			{
				ProgressClose();
			}
			MessageBox.Show("Operation complete - " + updatecount.ToString() + " records updated.");
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Email Message List");
		}

		public override void PrepareGrid()
		{
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Print Preview...", "Preview data befor printing", ExtDesk_Icon.print_preview16, OnClickPrintPreview);

			menufile.Add("Print...", "Immediately print data", ExtDesk_Icon.print16, OnClickPrint);

			if(context.global.Developer)
			{
				menufile.CreateDivider();

				menufile.Add("[Internal] Reset Sent...", OnClick_ResetSent);
				menufile.Add("[Internal] Set To-Domain", OnClick_SetToDomain);
			}

		}

		public override void SetHeading()
		{
			DeleteAllColumns();

			CreateIncludeColumn();

			CreateTextBoxColumn(sqlemailmessage.MessageId, "ID", 45);

			CreateLinkColumn(sqlvoter.ContactId, (context.global.VoterTitle + " ID"), 5);
			CreateLinkColumn(sqlemailmessage.sqlvoter.LastName, "Last Name", 80);
			CreateLinkColumn(sqlemailmessage.sqlvoter.FirstName, "First Name", 80);
			CreateLinkColumn(sqlemailmessage.sqlvoter.MiddleName, "MI", 25);

			CreateCheckBoxColumn(sqlemailmessage.SubmittedToHurricane, "Sent", 45);

			CreateTextBoxColumn(sqlemailmessage.DateCreated, $"Date Created", 5);
			CreateTextBoxColumn_DateTime(sqlemailmessage.DateSubmittedToHurricane, $"Date Sent" );
			CreateTextBoxColumn_DateTime(sqlemailmessage.DateOpened, $"Opened");

			CreateTextBoxColumn(sqlemailmessage.ToDomain, $"To Domain", 5);

			CreateTextBoxColumn(sqlemailmessage.AddressTo, "To", 125);

			CreateTextBoxColumn(sqlemailmessage.AddressFrom, "From", 125);

			CreateTextBoxColumn(sqlemailmessage.Subject, "Subject", 200);

			if(context.global.Developer)
			{
				CreateCheckBoxColumn(sqlemailmessage.AddressBounced, "[Int] Bounced", 60);
				CreateCheckBoxColumn(sqlemailmessage.AddressUnsubscribed, "[Int] Unsub- scribed", 60);
				CreateCheckBoxColumn(sqlemailmessage.ReportedAsAbuse, "[Int] Abuse Complaint", 60);
			}
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			SelectColumn(sqlemailmessage.Include);

			SelectColumn(sqlemailmessage.MessageId);
			SelectColumn(sqlemailmessage.VoterId);
			SelectColumn(sqlemailmessage.SubmittedToHurricane);
			SelectColumn(sqlemailmessage.Opened);
			SelectColumn(sqlemailmessage.AddressBounced);
			SelectColumn(sqlemailmessage.AddressUnsubscribed);
			SelectColumn(sqlemailmessage.ReportedAsAbuse);
			SelectColumn(sqlemailmessage.UnsubscribeProcessed_retired);
			SelectColumn(sqlemailmessage.ToDomain);
			SelectColumn(sqlemailmessage.ToDomainId);
			SelectColumn(sqlemailmessage.AddressTo);
			SelectColumn(sqlemailmessage.AddressFrom);
			SelectColumn(sqlemailmessage.Subject);
			SelectColumn(sqlemailmessage.DateCreated);
			SelectColumn(sqlemailmessage.DateSubmittedToHurricane);
			SelectColumn(sqlemailmessage.DateOpened);
			SelectColumn(sqlemailmessage.CreateVoterId);

			SelectColumn(sqlemailmessage.sqlvoter.LastName);
			SelectColumn(sqlemailmessage.sqlvoter.FirstName);
			SelectColumn(sqlemailmessage.sqlvoter.MiddleName);
			SelectColumn(sqlemailmessage.sqlvoter.ContactId);
		}
	}
}
