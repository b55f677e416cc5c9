using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the elections; a link or the New button opens the election card.
	/// </summary>
	public class TrlDesk_List_Election : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_Election sqlelection { get; set; }

		public TrlDesk_List_Election(TrlCore_Context context) : base(context)
		{
			sqlelection = new TrlCore_SqlTable_Election(context);

			ShowIncludeColumn = true;
			AllowEdit = true;
			AllowExport = context.global.AllowExport;

			sqlelection.JoinSearchTables();
			sqltable = sqlelection;

			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = context.global.GetElectionLabel() + " List";
			LaunchProgressMessage = "Preparing " + context.global.GetElectionLabel().ToLower() + " list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_Election(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		public override void ActionOpenNew()
		{
			TrlDesk_Card_Election panelcard = new TrlDesk_Card_Election(context, this);
			panelcard.RecordID = 0;
			panelcard.Prepare();
			panelcard.LaunchAsModalDialog();
			panelcard.FreeResources();
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle(context.global.GetElectionLabel() + " List");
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
			CreateLinkColumn(sqlelection.ElectionId, "ID", 50);
			CreateLinkColumn(sqlelection.ElectionName, context.global.GetElectionLabel() + " Name", 200);
			CreateTextBoxColumn_Date(sqlelection.ElectionDate, context.global.GetElectionLabel() + " Date");
			CreateTextBoxColumn_Date(sqlelection.CycleStartDate, "Cycle Start Date");
			CreateTextBoxColumn(sqlelection.ElectionFECCode, "FEC Code", 60);
			CreateCheckBoxColumn(sqlelection.DefaultFlag, "Default", 50);
			CreateCheckBoxColumn(sqlelection.PollWatchActive, "Poll Watch Active", 60);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlelection.Include);
			SelectColumn(sqlelection.ElectionId);
			SelectColumn(sqlelection.ElectionName);
			SelectColumn(sqlelection.ElectionDate);
			SelectColumn(sqlelection.CycleStartDate);
			SelectColumn(sqlelection.ElectionFECCode);
			SelectColumn(sqlelection.DefaultFlag);
			SelectColumn(sqlelection.PollWatchActive);
		}
	}
}
