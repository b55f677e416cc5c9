using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List of the address records, searched with the address search; a link opens the address
	/// card.
	/// </summary>
	public class TrlDesk_List_Address : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_Address sqladdress { get; set; }

		TrlDesk_Search_Address Searchaddress;

		public TrlDesk_List_Address(TrlCore_Context context) : base(context)
		{
			sqladdress = new TrlCore_SqlTable_Address(context);
			sqladdress.JoinSearchTables();

			ShowNewButton = false;
			EnableMenuFile = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			LoadDataGridAtStartup = false;
			ShowSummary_All = true;

			Searchaddress = (TrlDesk_Search_Address)sqladdress.GetSearch();
			sqladdress.search = Searchaddress;
			sqltable = sqladdress;

			TreeNodeImage = ExtDesk_Icon.home_purple16;
			LaunchTitle = "Address List";
			LaunchProgressMessage = "Preparing address list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_List form = new TrlDesk_List_Address(context);
			form.formCreator = (ExtDesk_Form)sender;
			form.LaunchAsMDIForm(true, null);
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle("Addresses");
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
			CreateLinkColumn(sqladdress.AddressId, "ID", 60);
			CreateLinkColumn(sqladdress.Street, "Street", 200);
			CreateTextBoxColumn(sqladdress.Street2, "Street 2", 120);
			CreateTextBoxColumn(sqladdress.City, "City", 120);
			CreateTextBoxColumn(sqladdress.State, "State", 40);
			CreateTextBoxColumn(sqladdress.ZipCode, "Zip Code", 80);
			CreateTextBoxColumn(sqladdress.County, "County", 100);
			CreateTextBoxColumn(sqladdress.PrecinctCode, "Precinct", 80);
			CreateCheckBoxColumn(sqladdress.ValidAddress, "Valid", 40);
			CreateTextBoxColumn_Format0(sqladdress.UseCount, "Use Count", 60);
			ActivateSummary_Total();
		}

		public override void SetSqlSelect()
		{
			SelectClear();
			SelectColumn(sqladdress.Include);
			SelectColumn(sqladdress.AddressId);
			SelectColumn(sqladdress.Street);
			SelectColumn(sqladdress.Street2);
			SelectColumn(sqladdress.City);
			SelectColumn(sqladdress.State);
			SelectColumn(sqladdress.ZipCode);
			SelectColumn(sqladdress.County);
			SelectColumn(sqladdress.PrecinctCode);
			SelectColumn(sqladdress.ValidAddress);
			SelectColumn(sqladdress.UseCount);
		}
	}
}
