/*
 * Builds the list panel for state occupation types, each listed with its nation and state. Both
 * constructors create the occupation type table and hide the New button unless the database name,
 * lowered, equals "license". They then set export from the global settings, join the search tables
 * and assign the table to sqltable in the base. SetHeading and SetSqlSelect cover the same six
 * fields in the same order. Launch creates the list from a form event and opens it as an MDI form.
 */
namespace TrlDeskNet
{
	using System;

	using ExtCore;
	using ExtDeskNet;

	using TrlCore;

	public class TrlDesk_List_StateOccupationType : TrlDesk_Panel_List
	{
		// sql table
		private TrlCore_SqlTable_StateOccupationType sqlstateoccupationtype { get; set; }

		//------------------------------------------------------------------------------

		public TrlDesk_List_StateOccupationType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			this.sqlstateoccupationtype = new TrlCore_SqlTable_StateOccupationType(context); 

			this.EnableMenuFileInternal = true; 

			// The lowered comparison means any letter case of "license" keeps New visible. No
			// other outcome changes AllowEdit.
			if (this.sqlstateoccupationtype.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			// The joins are added before sqltable is assigned, so the base sees the joined table.
			this.sqlstateoccupationtype.JoinSearchTables(); 

			this.sqltable = this.sqlstateoccupationtype;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Occupation Type List";
			this.LaunchProgressMessage = "Preparing state occupation type list...";
		}
		
		/// <summary>
		/// Overload without a creator form; everything matches the one above except
		/// EnableMenuFileInternal.
		/// </summary>
		public TrlDesk_List_StateOccupationType(TrlCore_Context context) : base(context)
		{
			this.sqlstateoccupationtype = new TrlCore_SqlTable_StateOccupationType(context); 

			if (this.sqlstateoccupationtype.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstateoccupationtype.JoinSearchTables(); 

			this.sqltable = this.sqlstateoccupationtype;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Occupation Type List";
			this.LaunchProgressMessage = "Preparing state occupation type list...";
		}
		
    //------------------------------------------------------------------------------

    public static void Launch(object sender, EventArgs eventargs)
    {
      // The sender provides the context and is cast to the creator form, so it must be an
      // ExtDesk_Form or the cast throws.
      TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);

			ExtDesk_Panel_List list = new TrlDesk_List_StateOccupationType(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null); 
		}

    //------------------------------------------------------------------------------

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.SetWindowTitle("State Occupation Types");
    }
    
    //------------------------------------------------------------------------------

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
    }
    //------------------------------------------------------------------------------

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The upgrade entry is offered only to developer sessions.
			if (this.context.global.Developer)
			{
				menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
			}
		}

		//------------------------------------------------------------------------------

		public override void SetHeading()
		{
			// Clearing first makes each call rebuild the grid from scratch, with Include always as
			// the first column.
			this.DeleteAllColumns(); 
			this.CreateIncludeColumn(); 

			// Link columns are used for ID and Occupation Description only in master mode, while
			// Nation, State and Occupation Code are always text boxes.
			if (this.sqlstateoccupationtype.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateoccupationtype.StateOccupationTypeId, "ID", 50); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateoccupationtype.StateOccupationTypeId, "ID", 50); 
			}

			this.CreateTextBoxColumn(this.sqlstateoccupationtype.sqlstate.sqlnation.NationName, "Nation", 150); 
			this.CreateTextBoxColumn(this.sqlstateoccupationtype.sqlstate.StateName, "State", 150); 

			if (this.sqlstateoccupationtype.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateoccupationtype.Description, "Occupation Description", 250); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateoccupationtype.Description, "Occupation Description", 250); 
			}

			this.CreateTextBoxColumn(this.sqlstateoccupationtype.OccupationCode, "Occupation Code", 50);
		}
		
		//------------------------------------------------------------------------------

		public override void SetSqlSelect()
		{
			// The field order matches the heading: Include, ID, nation name, state name,
			// description and code.
			this.SelectClear(); 
			
			this.SelectColumn(this.sqlstateoccupationtype.Include); 
			this.SelectColumn(this.sqlstateoccupationtype.StateOccupationTypeId); 

			this.SelectColumn(this.sqlstateoccupationtype.sqlstate.sqlnation.NationName); 
			this.SelectColumn(this.sqlstateoccupationtype.sqlstate.StateName); 
			this.SelectColumn(this.sqlstateoccupationtype.Description); 
			this.SelectColumn(this.sqlstateoccupationtype.OccupationCode);
		}
	}
}
