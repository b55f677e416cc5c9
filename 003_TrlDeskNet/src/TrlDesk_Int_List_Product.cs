/*
 * Shows internal products as a list of ID and name, sorted by the table's order string. Either
 * constructor binds a ProductInternal table to the base list, with or without an owner form.
 * Clear, print and refresh use the base class's standard actions. ActionOpenNew opens a product
 * card as an MDI form.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description ProductInternal Summary
	/// </summary>
	public class TrlDesk_Int_List_Product : TrlDesk_Panel_List 
	{	
		#region Data
	
		TrlCore_SqlTable_ProductInternal		sqlproduct										{ get; set; }
		
		#endregion



		#region Constructor, Destructor, Init

		public TrlDesk_Int_List_Product(TrlCore_Context	 context, ExtDesk_Form objOwner) : base(context, objOwner)
		{
			this.sqlproduct						= new TrlCore_SqlTable_ProductInternal(context);
			this.sqltable						= this.sqlproduct;
		} // Constructor
			
		public TrlDesk_Int_List_Product(TrlCore_Context  context) : base(context)
		{
			this.sqlproduct						= new TrlCore_SqlTable_ProductInternal(context);
			this.sqltable						= this.sqlproduct;
		} // Constructor

		#endregion

		
		#region Buttons

		public override void ActionClear()
		{
			this.StandardClear();
		}

		public override void ActionOpenNew()
		{
			TrlDesk_Int_Card_Product				frmNew;


			// The card opens as a non-modal MDI form, so this method returns at once and does not
			// free the card.
			frmNew								= new TrlDesk_Int_Card_Product(context, this);
			frmNew.LaunchAsMDIForm();
		}

		public override void ActionPrint()
		{
			this.StandardPrint();
		}
		public override void ActionRefresh()
		{
			this.StandardRefresh();
		}

		#endregion

		

		#region Controls - Abstract Methods Implementation

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.Text								= "Products List";
		} // PrepareControls
		#endregion



		#region List Interface Implementations 
	
		public override void SetHeading()
		{
			this.DeleteAllColumns();
			this.CreateTextBoxColumn(sqlproduct.ProductId,		"ID", 35);
			// Only Name is a link column; ID is plain text.
			this.CreateLinkColumn	(sqlproduct.Name,			"Name", 190);
		}
		
		public override void SetSqlOrder()
		{
			this.sqlproduct.strOrder			= "CL021527";
		} // SetSqlOrder
		
		 
		public override void SetSqlSelect()
		{
			this.SelectClear();
			// Columns are selected by number, two of them for the two heading columns.
			this.SelectColumn(21526);
			this.SelectColumn(21527);
		}
		#endregion
	}
}
