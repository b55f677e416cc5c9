/*
 * Builds the list panel for state election types, each linked to a state and, through it, to a
 * nation. The constructors create the table, hide the New button unless the database name is
 * "license" in any letter case, copy the export switch, join the search tables and assign the
 * table to the base sqltable. SetHeading and SetSqlSelect describe the same six fields in the same
 * order, reading the nation and state names through the sqlstate and sqlnation sub-tables.
 * ActionOpenNew shows a blank election type card modally, and Launch opens the list as an MDI
 * form.
 */
namespace TrlDeskNet
{
	using System;

	using ExtCore; 
	using ExtDeskNet;

	using TrlCore;

	public class TrlDesk_List_StateElectionType : TrlDesk_Panel_List
	{
		// sql table
		private TrlCore_SqlTable_StateElectionType sqlstateelectiontype { get; set; }

		//------------------------------------------------------------------------------

		public TrlDesk_List_StateElectionType(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			this.sqlstateelectiontype = new TrlCore_SqlTable_StateElectionType(context); 

			this.EnableMenuFileInternal = true; 

			// The name is lowered before the comparison, so "License" or "LICENSE" also keeps the
			// New button. This check never sets AllowEdit.
			if (this.sqlstateelectiontype.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstateelectiontype.JoinSearchTables(); 

			this.sqltable = this.sqlstateelectiontype;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Election Type List";
			this.LaunchProgressMessage = "Preparing state election type list...";

		}
		
		/// <summary>
		/// Same setup as the form-creator overload, except that EnableMenuFileInternal is left
		/// untouched.
		/// </summary>
		public TrlDesk_List_StateElectionType(TrlCore_Context context) : base(context)
		{
			this.sqlstateelectiontype = new TrlCore_SqlTable_StateElectionType(context); 

			if (this.sqlstateelectiontype.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstateelectiontype.JoinSearchTables(); 

			this.sqltable = this.sqlstateelectiontype;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Election Type List";
			this.LaunchProgressMessage = "Preparing state election type list...";
		}
		

	  //------------------------------------------------------------------------------

	  public override void ActionOpenNew()
		{
			TrlDesk_Card_StateElectionType card = new TrlDesk_Card_StateElectionType(this.context, this); 

			// RecordID is set to 0 before the modal launch, and FreeResources runs once the dialog
			// returns.
			card.RecordID = 0; 

			card.LaunchAsModalDialog(); 
			card.FreeResources(); 
		}

		//------------------------------------------------------------------------------

		public static void Launch(object sender, EventArgs eventargs)
		{
			// The sender serves as the context source and as the creator form, so it must be an
			// ExtDesk_Form or the cast throws.
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender); 

			ExtDesk_Panel_List list = new TrlDesk_List_StateElectionType(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null); 
		}

    //------------------------------------------------------------------------------

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("State Election Types"); 
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// Only developer sessions get the internal upgrade entry.
			if (this.context.global.Developer)
			{
				menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
			}
		}

		//------------------------------------------------------------------------------

		public override void SetHeading()
		{
			// The heading is rebuilt from empty on each call, starting with the Include column.
			this.DeleteAllColumns(); 
			this.CreateIncludeColumn(); 

			// IsMaster chooses link or text box only for ID and Election Type Name; Nation, State
			// and Election Type Code stay text boxes.
			if (this.sqlstateelectiontype.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateelectiontype.StateElectionTypeId, "ID", 50); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateelectiontype.StateElectionTypeId, "ID", 50); 
			}

			this.CreateTextBoxColumn(this.sqlstateelectiontype.sqlstate.sqlnation.NationName, "Nation", 150); 
			this.CreateTextBoxColumn(this.sqlstateelectiontype.sqlstate.StateName, "State", 150); 

			if (this.sqlstateelectiontype.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateelectiontype.ElectionTypeName, "Election Type Name", 200); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateelectiontype.ElectionTypeName, "Election Type Name", 200); 
			}

			this.CreateTextBoxColumn(this.sqlstateelectiontype.ElectionTypeCode, "Election Type Code", 100); 
		}
		
		//------------------------------------------------------------------------------

		public override void SetSqlSelect()
		{
			// The order matches the heading: Include, ID, nation name, state name, type name and
			// type code.
			this.SelectClear(); 
			
			this.SelectColumn(this.sqlstateelectiontype.Include); 
			this.SelectColumn(this.sqlstateelectiontype.StateElectionTypeId); 
			this.SelectColumn(this.sqlstateelectiontype.sqlstate.sqlnation.NationName); 
			this.SelectColumn(this.sqlstateelectiontype.sqlstate.StateName); 
			this.SelectColumn(this.sqlstateelectiontype.ElectionTypeName); 
			this.SelectColumn(this.sqlstateelectiontype.ElectionTypeCode); 
		}
	}
}
