/*
 * Builds the desktop list panel for state and province records on top of a TrlCore_SqlTable_State.
 * Both constructors create the table and set the edit, New-button and export switches from the
 * license flag and the global settings. They then join the search tables and pass the table to the
 * base as sqltable. SetHeading defines the grid columns, and SetSqlSelect selects the same fields
 * in the same order with Include first. ActionOpenNew shows a blank state card as a modal dialog,
 * and the static Launch handler opens the list as an MDI form.
 */
namespace TrlDeskNet
{
	using System;

	using ExtCore;
	using ExtDeskNet;

	using TrlCore;

	public class TrlDesk_List_State : TrlDesk_Panel_List
	{
		// sql table
		private TrlCore_SqlTable_State sqlstate { get; set; }

		//------------------------------------------------------------------------------

		public TrlDesk_List_State(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
		{
			this.sqlstate = new TrlCore_SqlTable_State(context); 

			this.EnableMenuFileInternal = true; 

			// A licensed database turns on AllowEdit. Otherwise AllowEdit keeps its base value and
			// the New button is hidden.
			if (this.sqlstate.sqldatabase.IsLicense)
			{
				this.AllowEdit = true; 
			}
			else
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			// The joins are set up before the table is assigned to sqltable, so the base receives
			// it with its search joins already in place.
			this.sqlstate.JoinSearchTables(); 

			this.sqltable = this.sqlstate;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State List";
			this.LaunchProgressMessage = "Preparing state list...";

		}

		/// <summary>
		/// Overload without a creator form; it sets the same state as the one above, except that
		/// EnableMenuFileInternal keeps its base value.
		/// </summary>
		public TrlDesk_List_State(TrlCore_Context context) : base(context)
		{
			this.sqlstate = new TrlCore_SqlTable_State(context); 

			if (this.sqlstate.sqldatabase.IsLicense)
			{
				this.AllowEdit = true;
			}
			else
			{
				this.ShowNewButton = false; 
			}

			this.AllowExport = context.global.AllowExport; 

			this.sqlstate.JoinSearchTables(); 

			this.sqltable = this.sqlstate;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16; 
			this.LaunchTitle = "State List";
			this.LaunchProgressMessage = "Preparing state list...";
		}
		

	  //------------------------------------------------------------------------------

	  public override void ActionOpenNew()
		{
			TrlDesk_Card_State card = new TrlDesk_Card_State(this.context, this); 

			// The new card gets RecordID 0 before it is shown, and FreeResources is called only
			// after LaunchAsModalDialog returns.
			card.RecordID = 0; 

			card.LaunchAsModalDialog(); 
			card.FreeResources(); 
		}

		//------------------------------------------------------------------------------

		public static void Launch(object sender, EventArgs eventargs)
		{
			// The sender is used both as the context source and as the creator form, so any sender
			// that is not an ExtDesk_Form makes the cast below throw InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender); 

			ExtDesk_Panel_List list = new TrlDesk_List_State(context, (ExtDesk_Form)sender);
			list.LaunchAsMDIForm(true, null); 
		}

    //------------------------------------------------------------------------------

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("States/Provinces"); 
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		//------------------------------------------------------------------------------

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// Only developer sessions get the internal upgrade item, which is wired to the
			// inherited OnClickUpgrade.
			if (this.context.global.Developer)
			{
				menufile.Add("[Internal] Upgrade contents", this.OnClickUpgrade);
			}
		}

		//------------------------------------------------------------------------------

		public override void SetHeading()
		{
			// The columns are cleared first, so each call rebuilds the heading from empty instead
			// of appending, and Include is always the first column.
			this.DeleteAllColumns(); 
			this.CreateIncludeColumn(); 

			// In master mode ID, State Code and State Name become link columns, and otherwise all
			// four leading columns are text boxes; Nation is a text box in both cases.
			if (this.sqlstate.IsMaster)
			{
				this.CreateLinkColumn(this.sqlstate.StateId, "ID", 50);
				this.CreateTextBoxColumn(this.sqlstate.sqlnation.NationName, "Nation", 150);
				this.CreateLinkColumn(this.sqlstate.StateCode, "State Code", 50);
				this.CreateLinkColumn(this.sqlstate.StateName, "State Name", 250);
			}
			else
			{
				this.CreateTextBoxColumn(this.sqlstate.StateId, "ID", 50);
				this.CreateTextBoxColumn(this.sqlstate.sqlnation.NationName, "Nation", 150);
				this.CreateTextBoxColumn(this.sqlstate.StateCode, "State Code", 50);
				this.CreateTextBoxColumn(this.sqlstate.StateName, "State Name", 250);
			}

			// Population and the five district and member counts use the Format0 text box variant.
			this.CreateTextBoxColumn_Format0(this.sqlstate.Population, "Population", 80);

			this.CreateTextBoxColumn_Format0(this.sqlstate.CongressionalDistricts, "Congressional Districts", 50);
			this.CreateTextBoxColumn_Format0(this.sqlstate.SenateDistricts, "Senate Districts", 50);
			this.CreateTextBoxColumn_Format0(this.sqlstate.SenateMembers, "Senate Members", 50);
			this.CreateTextBoxColumn_Format0(this.sqlstate.HouseDistricts, "House Districts", 50);
			this.CreateTextBoxColumn_Format0(this.sqlstate.HouseMembers, "House Members", 50);
		}
		
		//------------------------------------------------------------------------------

		public override void SetSqlSelect()
		{
			// The select list follows the heading order: Include, ID, nation name, code and name,
			// then the six numeric fields.
			this.SelectClear(); 
			
			this.SelectColumn(this.sqlstate.Include); 
			this.SelectColumn(this.sqlstate.StateId); 
			this.SelectColumn(this.sqlstate.sqlnation.NationName); 
			this.SelectColumn(this.sqlstate.StateCode); 
			this.SelectColumn(this.sqlstate.StateName); 

			this.SelectColumn(this.sqlstate.Population); 

			this.SelectColumn(this.sqlstate.CongressionalDistricts); 
			this.SelectColumn(this.sqlstate.SenateDistricts); 
			this.SelectColumn(this.sqlstate.SenateMembers); 
			this.SelectColumn(this.sqlstate.HouseDistricts); 
			this.SelectColumn(this.sqlstate.HouseMembers); 
		}
	}
}
