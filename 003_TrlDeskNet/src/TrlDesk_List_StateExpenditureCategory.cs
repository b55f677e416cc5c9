/*
 * Builds the list panel for state expenditure categories, each shown with the nation and state it
 * belongs to. The constructors create the category table and hide New whenever the database name,
 * lowered, is not "license". They then take the export switch from the global settings, join the
 * search tables and hand the table to the base as sqltable. SetHeading lays out six columns and
 * SetSqlSelect selects the same fields in the same order, reaching the names through sqlstate and
 * sqlnation. ActionOpenNew opens an empty category card as a modal dialog, and Launch opens the
 * list in an MDI window.
 */
namespace TrlDeskNet
{
	using System;

	using ExtCore;
	using ExtDeskNet;

	using TrlCore;

	public class TrlDesk_List_StateExpenditureCategory : TrlDesk_Panel_List
	{
		// sql table
		private TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory { get; set; }

		//------------------------------------------------------------------------------

		public TrlDesk_List_StateExpenditureCategory(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			this.sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(context); 

			this.EnableMenuFileInternal = true; 

			// Because of ToLower the match ignores case: a database named "LICENSE" keeps New
			// visible, and any other name hides it. AllowEdit is not changed in either case.
			if (this.sqlstateexpenditurecategory.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			// Search joins are prepared before the assignment below, so the base list receives a
			// table that is already joined.
			this.sqlstateexpenditurecategory.JoinSearchTables(); 

			this.sqltable = this.sqlstateexpenditurecategory;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Expenditure Category List";
			this.LaunchProgressMessage = "Preparing state expenditure category list...";
		}

		/// <summary>
		/// Context-only overload with the same settings as above, minus EnableMenuFileInternal.
		/// </summary>
		public TrlDesk_List_StateExpenditureCategory(TrlCore_Context context) : base(context)
		{
			this.sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(context); 

			if (this.sqlstateexpenditurecategory.sqldatabase.DatabaseNameProperty.ToLower() != "license")
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstateexpenditurecategory.JoinSearchTables(); 

			this.sqltable = this.sqlstateexpenditurecategory;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State Expenditure Category List";
			this.LaunchProgressMessage = "Preparing state expenditure category list...";
		}
		

	  //------------------------------------------------------------------------------

	  public override void ActionOpenNew()
		{
			TrlDesk_Card_StateExpenditureCategory card = new TrlDesk_Card_StateExpenditureCategory(this.context, this); 

			// The card is handed RecordID 0 before LaunchAsModalDialog, and its resources are
			// freed only after that call returns.
			card.RecordID = 0; 

			card.LaunchAsModalDialog(); 
			card.FreeResources(); 
		}

		//------------------------------------------------------------------------------

		public static void Launch(object sender, EventArgs eventargs)
		{
			// Both the context lookup and the creator cast use sender, so an event raised by
			// anything other than an ExtDesk_Form throws InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender); 

			ExtDesk_Panel_List list = new TrlDesk_List_StateExpenditureCategory(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null); 
		}

    //------------------------------------------------------------------------------

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("State Expenditure Categories"); 
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The upgrade entry appears only when the global Developer flag is set.
			if (this.context.global.Developer)
			{
				menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
			}
		}

		//------------------------------------------------------------------------------

		public override void SetHeading()
		{
			// Existing columns are dropped so a repeated call rebuilds the grid, with Include
			// always in front.
			this.DeleteAllColumns(); 
			this.CreateIncludeColumn(); 

			// In master mode ID and Expenditure Description are link columns, and in both modes
			// Nation, State and Expenditure Code are text boxes.
			if (this.sqlstateexpenditurecategory.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateexpenditurecategory.StateExpenditureCategoryId, "ID", 50); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateexpenditurecategory.StateExpenditureCategoryId, "ID", 50); 
			}

			this.CreateTextBoxColumn(this.sqlstateexpenditurecategory.sqlstate.sqlnation.NationName, "Nation", 150); 
			this.CreateTextBoxColumn(this.sqlstateexpenditurecategory.sqlstate.StateName, "State", 150); 

			if (this.sqlstateexpenditurecategory.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstateexpenditurecategory.Description, "Expenditure Description", 250); 
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstateexpenditurecategory.Description, "Expenditure Description", 250); 
			}

			this.CreateTextBoxColumn(this.sqlstateexpenditurecategory.ExpenditureCode, "Expenditure Code", 50); 
		}
		
		//------------------------------------------------------------------------------

		public override void SetSqlSelect()
		{
			// Select fields in heading order: Include, ID, nation name, state name, description
			// and code.
			this.SelectClear(); 
			
			this.SelectColumn(this.sqlstateexpenditurecategory.Include); 
			this.SelectColumn(this.sqlstateexpenditurecategory.StateExpenditureCategoryId); 
			this.SelectColumn(this.sqlstateexpenditurecategory.sqlstate.sqlnation.NationName); 
			this.SelectColumn(this.sqlstateexpenditurecategory.sqlstate.StateName); 
			this.SelectColumn(this.sqlstateexpenditurecategory.Description); 
			this.SelectColumn(this.sqlstateexpenditurecategory.ExpenditureCode); 
		}
	}
}
