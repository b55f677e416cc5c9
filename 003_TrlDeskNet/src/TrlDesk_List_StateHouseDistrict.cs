/*
 * Builds the list panel for state house districts, showing each district with its state and
 * nation. The constructors create the district table and hide New unless the lowered database name
 * is "license". They then copy the export switch, join the search tables and assign the table to
 * the base sqltable. SetHeading shows ID, nation, state and district. SetSqlSelect orders its
 * fields differently and also selects the nation and state codes, which have no heading column.
 * Launch opens the list as an MDI form from a menu event.
 */
namespace TrlDeskNet
{
	using System;

	using ExtCore;
	using ExtDeskNet;

	using TrlCore;

	public class TrlDesk_List_StateHouseDistrict : TrlDesk_Panel_List
	{
		// sql table
		private TrlCore_SqlTable_StateHouseDistrict sqlstatehousedistrict { get; set; }

		//------------------------------------------------------------------------------

		public TrlDesk_List_StateHouseDistrict(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			this.sqlstatehousedistrict = new TrlCore_SqlTable_StateHouseDistrict(context); 

			this.EnableMenuFileInternal = true; 

			// With ToLower, "License" in any case keeps the New button; every other database name
			// hides it, and AllowEdit is left at its base value.
			if (this.sqlstatehousedistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			// The joins are set up first, so sqltable is assigned an already joined table.
			this.sqlstatehousedistrict.JoinSearchTables(); 

			this.sqltable = this.sqlstatehousedistrict;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State House District List";
			this.LaunchProgressMessage = "Preparing state house district list...";
		}

		/// <summary>
		/// Matches the form-creator overload, except that EnableMenuFileInternal is not set.
		/// </summary>
		public TrlDesk_List_StateHouseDistrict(TrlCore_Context context) : base(context)
		{
			this.sqlstatehousedistrict = new TrlCore_SqlTable_StateHouseDistrict(context); 

			if (this.sqlstatehousedistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstatehousedistrict.JoinSearchTables(); 

			this.sqltable = this.sqlstatehousedistrict;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State House District List";
			this.LaunchProgressMessage = "Preparing state house district list...";
		}
		
	  //------------------------------------------------------------------------------

	  public override void ActionOpenNew()
		{
		}

    //------------------------------------------------------------------------------

    public static void Launch(object sender, EventArgs eventargs)
    {
      // The sender is cast to ExtDesk_Form below and also supplies the context, so a non-form
      // sender throws InvalidCastException.
      TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);

			ExtDesk_Panel_List list = new TrlDesk_List_StateHouseDistrict(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null); 
		}

    //------------------------------------------------------------------------------

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.SetWindowTitle("State House Districts");
    }
    
    //------------------------------------------------------------------------------

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
    }
    //------------------------------------------------------------------------------

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The internal upgrade item is added only for developer sessions.
			if (this.context.global.Developer)
			{
				menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
			}
		}

		//------------------------------------------------------------------------------

		public override void SetHeading()
		{
			// Each call clears the columns and starts again with the Include column.
			this.DeleteAllColumns(); 
			this.CreateIncludeColumn(); 

			// Master mode makes ID and State House District link columns, while Nation and State
			// Name are text boxes either way.
			if (this.sqlstatehousedistrict.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstatehousedistrict.HouseDistrictId, "ID", 50);
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.sqlstate.sqlnation.NationName, "Nation", 150);
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.sqlstate.StateName, "State Name", 150);
				this.CreateLinkColumn(this.sqlstatehousedistrict.HouseDistrict, "State House District", 50);
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.HouseDistrictId, "ID", 50);
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.sqlstate.sqlnation.NationName, "Nation", 150);
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.sqlstate.StateName, "State Name", 150);
				this.CreateTextBoxColumn(this.sqlstatehousedistrict.HouseDistrict, "State House District", 50);
			}
		}
		
		//------------------------------------------------------------------------------

		public override void SetSqlSelect()
		{
			// Unlike the heading, the selection puts HouseDistrict right after the ID, and the
			// joined fields follow.
			this.SelectClear(); 

			this.SelectColumn(this.sqlstatehousedistrict.Include);
			this.SelectColumn(this.sqlstatehousedistrict.HouseDistrictId);
			this.SelectColumn(this.sqlstatehousedistrict.HouseDistrict);

			// NationCode and StateCode are selected although SetHeading creates no column for
			// them.
			this.SelectColumn(this.sqlstatehousedistrict.sqlstate.sqlnation.NationCode);
			this.SelectColumn(this.sqlstatehousedistrict.sqlstate.sqlnation.NationName);
			this.SelectColumn(this.sqlstatehousedistrict.sqlstate.StateCode);
			this.SelectColumn(this.sqlstatehousedistrict.sqlstate.StateName);
		}
	}
}
