/*
 * Extension methods on the core global object supply two shared lookups for the desk screens.
 * Payees are loaded once through a modal loading dialog into a table cached on the global object.
 * That table is reused until a caller asks for a clear. Payment methods are rebuilt on every call
 * as a fixed list of list-box items, each pairing a description with an integer id.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public static class TrlDesk_Global_Extend
	{
		// *************
		// *** Payee ***
		// *************

		public static TrlCore_SqlTable_Payee GetPayees(this TrlCore_Global global, bool flgClear)
		{
			// Dropping the cached table makes the overload below build and load a new one.
			if (flgClear)
				global.sqlpayee = null;
			return (GetPayees(global));
		}

		public static TrlCore_SqlTable_Payee GetPayees(this TrlCore_Global global)
		{
			TrlCore_Context context = (TrlCore_Context) global.context;
			// A cached table is returned as it stands and is not re-read, so later database
			// changes show only after a clear.
			if (global.sqlpayee != null)
				return (global.sqlpayee);
			global.sqlpayee = new TrlCore_SqlTable_Payee(context);
			global.sqlpayee.SelectColumn(global.sqlpayee.PayeeId);
			global.sqlpayee.SelectColumn(global.sqlpayee.CompanyName);
			global.sqlpayee.SelectColumn(global.sqlpayee.LastName);
			global.sqlpayee.SelectColumn(global.sqlpayee.FirstName);
			// Rows sort by company name, then last name, then first name.
			global.sqlpayee.SetOrder(global.sqlpayee.CompanyName, global.sqlpayee.LastName, global.sqlpayee.FirstName);
			// The cache is set before loading and the method returns only after the modal dialog
			// closes. The same table is kept and returned whatever the dialog loaded into it.
			ExtDesk_Compact_LoadTable loadtable = new ExtDesk_Compact_LoadTable (context, null);
			loadtable.Text = "Load payees";
			loadtable.sqltable = global.sqlpayee;
			loadtable.LaunchAsModalDialog();
			// Clean-up
			loadtable.FreeResources();
			return (global.sqlpayee);
		}


		// ************************
		// *** Payment Method ***
		// ************************

		public static ExtCore_ArrayList GetPaymentMethods_GetListItems(this TrlCore_Global global, bool flgRefresh)
		{
			TrlCore_Context context = (TrlCore_Context) global.context;
			ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
			// Load the payment methods.
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "ACH",						 11);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Bill Forgiven",			  5);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Cash",						  1);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Check",					  2);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Corporate Stock",			 12);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Credit Card", 				  3);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Debit Card", 				 13);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Housekeeping", 			  7);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "In-Kind (non-monetary)", 	  4);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Loan Forgiven", 			  6);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Partnership", 				 10);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "PayPal", 					 15);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Payroll Deduction", 		  8);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Transfer In", 				  9);
			global.GetPaymentMethods_GetListItems_Detail(arraylist, "Wire", 					 14);
			return (arraylist);
		}

		/// <summary>
		/// Wraps one description and id in a list-box item and appends it; a repeated description
		/// or id is not checked for.
		/// </summary>
		public static void GetPaymentMethods_GetListItems_Detail(this TrlCore_Global global, ExtCore_ArrayList arraylist, string strDescription, int intId)
		{
			TrlCore_Context context = (TrlCore_Context) global.context;
			ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem (context, strDescription, intId);
				arraylist.Add(item);
		}
	} // class
} // ns
