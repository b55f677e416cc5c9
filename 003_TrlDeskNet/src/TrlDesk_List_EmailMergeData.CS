using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_List_EmailMergeData : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_EmailDataMerge sqlemaildatamerge { get; set; }

		public TrlDesk_List_EmailMergeData(TrlCore_Context context) : base(context)
		{
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;

			Text = "Email merge data";
			sqlemaildatamerge = new TrlCore_SqlTable_EmailDataMerge(context);
			sqltable = sqlemaildatamerge;

			TreeNodeImage = ExtDesk_Icon.sent_mail16;
			LaunchTitle = "Email Merge Data List";
			LaunchProgressMessage = "Preparing email merge data list...";
		}

		public override void ActionClear()
		{
			StandardClear();
		}

		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card	    form 	 = new TrlDesk_Card_Email_MergeData(context, this);
			form.RecordID	= 0;
			form.Prepare();
			form.LaunchAsMDIForm();
		}

		public override void ActionPrint()
		{
			StandardPrint();
		}

		public override void ActionRefresh()
		{
			StandardRefresh();
		}

		public static new void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context	    context	 = (TrlCore_Context) sender.GetContext();
			TrlDesk_List_EmailMergeData	    form	 = new TrlDesk_List_EmailMergeData(context);
			form.formCreator = (ExtDesk_Form) sender;
			form.LaunchAsMDIForm();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Email Merge Data");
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

			CreateTextBoxColumn(sqlemaildatamerge.MergeId, "MergeId    ", 70);
			CreateLinkColumn(sqlemaildatamerge.MergeItemName, "Item Name", 350);
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			SelectColumn(sqlemaildatamerge.Include);

			SelectColumn(sqlemaildatamerge.MergeId);
			SelectColumn(sqlemaildatamerge.MergeItemName);
		}
	}
}
