using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the first names with the sex and census frequencies used to guess a contact's sex.
	/// </summary>
	public class TrlDesk_List_FirstName : TrlDesk_Panel_List
	{
		TrlCore_SqlTable_FirstName sqlfirstname { get; set; }

		public TrlDesk_List_FirstName(TrlCore_Context context) : base(context)
		{
			sqlfirstname = new TrlCore_SqlTable_FirstName(context);

			EnableMenuFileInternal = true;
			ShowNewButton = false;
			if (sqlfirstname.sqldatabase.IsLicense) AllowEdit = true;
			AllowExport = context.global.AllowExport;
			LoadDataGridAtStartup = false;

			sqlfirstname.JoinSearchTables();
			sqltable = sqlfirstname;
			TreeNodeImage = ExtDesk_Icon.pricelist16;
			LaunchTitle = "First Name List";
			LaunchProgressMessage = "Preparing first name list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_FirstName(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("First Names");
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
			CreateTextBoxColumn(sqlfirstname.FirstNameId, "ID", 50);
			CreateTextBoxColumn(sqlfirstname.FirstName, "First Name", 150);
			CreateTextBoxColumn(sqlfirstname.Sex, "Sex", 40);
			CreateTextBoxColumn(sqlfirstname.CensusFrequencyAsMale, "Census Frequency as Male", 90);
			CreateTextBoxColumn(sqlfirstname.CensusFrequencyAsFemale, "Census Frequency as Female", 90);
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqlfirstname.Include);
			SelectColumn(sqlfirstname.FirstNameId);
			SelectColumn(sqlfirstname.FirstName);
			SelectColumn(sqlfirstname.Sex);
			SelectColumn(sqlfirstname.CensusFrequencyAsMale);
			SelectColumn(sqlfirstname.CensusFrequencyAsFemale);
		}
	}
}
