/*
 * Shows employees as a list of ID, last name, first name and middle name, sorted by the table's
 * order string. Either constructor binds an employee table to the base list, with or without a
 * parent form. Clear, print and refresh delegate to the base class's standard actions.
 * ActionOpenNew opens an employee card for record 0 through CallDialogDepending.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description Employee Summary
	/// </summary>
	public class TrlDesk_Int_List_Employee : TrlDesk_Panel_List 
	{	
		#region Data
	
		TrlCore_SqlTable_Employee			sqlemployee										{ get; set; }
		
		#endregion



		#region Constructor, Destructor, Init

		/// <summary>
		/// Both constructors bind the table the same way; they differ only in whether a parent form
		/// is passed to the base class.
		/// </summary>
		public TrlDesk_Int_List_Employee(TrlCore_Context	 context, ExtDesk_Form frmPar) : base(context, frmPar)
		{
			this.sqlemployee					= new TrlCore_SqlTable_Employee(context);
			this.sqltable						= this.sqlemployee;
		} // Constructor
			
		public TrlDesk_Int_List_Employee(TrlCore_Context  context) : base(context)
		{
			this.sqlemployee					= new TrlCore_SqlTable_Employee(context);
			this.sqltable						= this.sqlemployee;
		} // Constructor

		#endregion

		
		#region Buttons

		public override void ActionClear()
		{
			this.StandardClear();
		}

		public override void ActionOpenNew()
		{
			// 0 is passed as the card's record ID, with formContainer as its container.
			this.CallDialogDepending(new TrlDesk_Int_Card_Employee(context, 0, this.formContainer));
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
			this.Text								= "Employee List";
		} // PrepareControls
		#endregion



		#region List Interface Implementations 
	
		public override void SetHeading()
		{
			this.DeleteAllColumns();
			this.CreateTextBoxColumn(sqlemployee.EmployeeId,		"ID", 35);
			this.CreateLinkColumn	(sqlemployee.LastName,			"Last Name", 80);
			this.CreateTextBoxColumn(sqlemployee.FirstName,			"First Name", 80);
			this.CreateTextBoxColumn(sqlemployee.MiddleName,		"MI", 25);
		}
		
		public override void SetSqlOrder()
		{
			// Two order entries are set as one comma-separated string.
			this.sqlemployee.strOrder = "CL021670,CL021616";
		} // SetSqlOrder
		
		 
		public override void SetSqlSelect()
		{
			this.SelectClear();
			// Columns are selected by number here, not through the typed table members used in
			// SetHeading; the four numbers pair with the four heading columns.
			this.SelectColumn(21615);
			this.SelectColumn(21670);
			this.SelectColumn(21616);
			this.SelectColumn(21669);
		}
		#endregion
	}
}
