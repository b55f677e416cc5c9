/*
 * Defines the account type list panel, a plain list of type IDs and names with an Include checkbox
 * column. Clear, print and refresh go to the base list's standard handlers. New types are entered
 * in a modal card that is freed once it closes.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description for TrlDesk_List_AccountType.
	/// </summary>
	public class TrlDesk_List_AccountType : TrlDesk_Panel_List
	{
		// Table
		private TrlCore_SqlTable_AccountType sqlaccounttype { get; set; }

		//------------------------------------------------------------------------------
		public TrlDesk_List_AccountType(TrlCore_Context context): base(context)
		{
			//..... SqlTable Setup .....
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;


			//..... Table .....
			sqlaccounttype = new TrlCore_SqlTable_AccountType(context);
			sqltable = sqlaccounttype;
			// Setting the owner to this panel lets windows opened from its rows return here.
			sqlaccounttype.panelformOwner_Actual = this;

			//..... Tree Node Image .....
			TreeNodeImage = ExtDesk_Icon.pricelist16;

			//..... Parameters .....
			LaunchTitle = "Account Type List";
			LaunchProgressMessage = "Preparing account type list...";

		}
		//------------------------------------------------------------------------------
		public override void ActionClear()
		{
			StandardClear();
		}
		//------------------------------------------------------------------------------
		public override void ActionOpenNew()
		{
			// ID zero opens a blank card. The card is modal, so this method returns only after it
			// closes, and then frees it.
			ExtDesk_Panel_Card panelItem = new TrlDesk_Card_AccountType(context, this);
			panelItem.RecordID = 0;
			panelItem.Prepare();
			panelItem.LaunchAsModalDialog();
			panelItem.FreeResources();
		}
		//------------------------------------------------------------------------------
		public override void ActionPrint()
		{
			StandardPrint();
		}
		//------------------------------------------------------------------------------
		public override void ActionRefresh()
		{
			StandardRefresh();
		}
		//------------------------------------------------------------------------------
		public static void Launch(Object sender, EventArgs eventargs)
		{
         //..... Launch List .....
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         // The sender must be an ExtDesk_Form; it supplies the context and becomes the creator of
         // the list window.
         TrlDesk_List_AccountType panel = new TrlDesk_List_AccountType(context);
         panel.formCreator = (ExtDesk_Form)sender;
         panel.LaunchAsMDIForm(true);
      }
      //------------------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Title
			SetWindowTitle("Account Types");	
		}
		//------------------------------------------------------------------------------
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		//------------------------------------------------------------------------------
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
	
		//------------------------------------------------------------------------------
		public override void SetHeading()
		{
			// Delete all columns
			DeleteAllColumns();
			// Create Include column
			CreateIncludeColumn();
			// Create the rest of the columns
			CreateLinkColumn  (sqlaccounttype.AccountTypeId		, "ID", 40);
			
			// Both the ID and the name are rendered as link columns.
			CreateLinkColumn  (sqlaccounttype.AccountType			, "Account Type", 200);
		}

		//------------------------------------------------------------------------------
		public override void SetSqlSelect()
		{
			// Selection starts empty. The name is selected before the ID, although the grid shows
			// the ID first.
			SelectClear();
			SelectColumn(sqlaccounttype.Include);
			SelectColumn(sqlaccounttype.AccountType);
			SelectColumn(sqlaccounttype.AccountTypeId);
		}
	}
}
