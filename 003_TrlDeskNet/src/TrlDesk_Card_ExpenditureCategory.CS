using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;
namespace TrlDeskNet
{
	public class TrlDesk_Card_ExpenditureCategory : TrlDesk_Panel_Card
	{
		ExtDesk_ComboBox ctlFecCategoryDescription;
		ExtDesk_ComboBox ctlStateCategoryDescription;
		ExtDesk_DecimalBox ctlInvoiceCount; 
		ExtDesk_TextBox ctlDescription;
		ExtDesk_TextBox ctlFecCodeDescription;
		ExtDesk_TextBox ctlState;
		ExtDesk_TextBox ctlStateCategoryCode;
		ExtDesk_TextBox ctlStateCategoryOld;
		
		TrlCore_SqlTable_ExpenditureCategory sqlexpenditurecategory;
		TrlCore_SqlTable_ExpenditureCategoryFEC sqlexpenditurecategoryfec;
		
		public TrlDesk_Card_ExpenditureCategory(TrlCore_Context context, object objCreator) 
		: base(context, objCreator)
		{
			sqlexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
			sqlexpenditurecategoryfec = new TrlCore_SqlTable_ExpenditureCategoryFEC(context, true);
			WindowId                  = 52036;
			WindowPreferenceVersion   = 1;
			//-----------------------------------------------------------------------------
			IncludeTabControl = false;
			ShowSaveButton 		= true;
			ShowCancelButton    = true;
			ShowSaveAndCloseButton   = true;
			EnableMenuEdit = true;
			//-----------------------------------------------------------------------------
			sqlexpenditurecategory.SelectAllIncludingVirtual();
			sqltable = sqlexpenditurecategory;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionDelete()
		{
			if (sqlexpenditurecategory.InvoiceCount.Data > 0)
			{
				ExtCore_Util.DisplayInformation(context, "Expenditure Category is in use, can not delete.");
			}
			else StandardDelete();
		}
		//=============================================================================
		//
		//=============================================================================
		public override String GetTransactionDescription()
		{
			string ret;
			if (CreateNewFlag == true) ret = "Create ";
			else ret = "Update ";
			ret = ret + "Expenditure Category ";
			return ret;
		}
		//=============================================================================
		//
		//=============================================================================
		public void OnSelectedIndexChanged_FecCategoryDescription(object sender, EventArgs eventargs)
		{
			ctlFecCodeDescription.Text = ctlFecCategoryDescription.GetCode();
			ctlFecCodeDescription.Modified = true;
			sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text = ctlFecCategoryDescription.Text;
			sqlexpenditurecategory.FECExpenditureCategoryId.Data = ctlFecCategoryDescription.GetId();
			if (ctlDescription.Text == "")
			{
				ctlDescription.Text = ctlFecCategoryDescription.Text;
				ctlDescription.Modified = true;
			}
		}
		//=============================================================================
		//
		//=============================================================================
		public void OnSelectedIndexChanged_StateCategoryDescription(object sender, EventArgs eventargs)
		{
			ExtDesk_ListBoxItem comboitem = ctlStateCategoryDescription.GetItem();
			if (comboitem == null) throw new ExtCore_Exception(null);
			ctlStateCategoryCode.Text = comboitem.Code;
		}
		//=============================================================================
		//
		//=============================================================================
		protected override void PrepareControls(ExtDesk_Panel panel,
											    ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			//-----------------------------------------------------------------------------
			layout.OpenGroup("Expense Category");
			ctlDescription          = layout.CreateTextBox("Description", 250,sqlexpenditurecategory.ExpenditureCategoryDescription, true);
			ctlFecCategoryDescription = layout.CreateComboBox("Fec Category", 250);
			ctlFecCodeDescription     = layout.CreateInfoBox("Fec Code", 250, sqlexpenditurecategory.ExpenditureCategoryFECCode);
			ctlFecCodeDescription.ReadOnly = true;
			ctlState                         = layout.CreateInfoBox("State", 250, 255);
			ctlStateCategoryDescription      = layout.CreateComboBox("State Category", 250, 255, sqlexpenditurecategory.StateExpenditureCategoryId);
			ctlStateCategoryCode             = layout.CreateInfoBox("State Code", 250, 255);
			ctlInvoiceCount = layout.CreateDecimalBox("# ofInvoices", 200, 0);
			ctlInvoiceCount.Data = sqlexpenditurecategory.InvoiceCount.Data;
			ctlInvoiceCount.ReadOnly = true;
			layout.CloseGroup();
			//-----------------------------------------------------------------------------
			PrepareControls_FecCode();
			PrepareControls_State();
			//-----------------------------------------------------------------------------
			ctlFecCategoryDescription.RegisterSelectedIndexChanged(OnSelectedIndexChanged_FecCategoryDescription);
			ctlStateCategoryDescription.RegisterSelectedIndexChanged(OnSelectedIndexChanged_StateCategoryDescription);
			//-----------------------------------------------------------------------------
			if (sqlexpenditurecategory.ExpenditureCategoryId.Data == 0) Text = "Create New Expenditure Category Card";
															  else Text = sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text + " Expenditure Category Card";
		}
		//=============================================================================
		//
		//=============================================================================
		public void PrepareControls_FecCode()
		{
			sqlexpenditurecategoryfec.SqlLoad(null, true);
			for (int irow = 0; irow < sqlexpenditurecategoryfec.dtable.Rows.Count; irow++)
			{
				sqlexpenditurecategoryfec.GetData(irow);
				ctlFecCategoryDescription.Add(sqlexpenditurecategoryfec.FecExpenditureCategoryDescript.Text, sqlexpenditurecategoryfec.FecExpenditureCategoryId.Data,sqlexpenditurecategoryfec.FecExpenditureCategoryCode.Text);
			}
			ctlFecCategoryDescription.SetIndex_Code(sqlexpenditurecategory.ExpenditureCategoryFECCode.Text, false);
		}
		//=============================================================================
		//
		//=============================================================================
		public void PrepareControls_State()
		{
			TrlCore_SqlTable_State sqlstate = context.global.sqlstate;
			//-----------------------------------------------------------------------------
			// Attempt to read the state table for this state
			//-----------------------------------------------------------------------------
			sqlstate.FindRow(sqlstate.StateCode, context.global.sqlcommitteeLogon.JurisdictionState.Text);
			if (sqlstate.drow == null) return;
			//-----------------------------------------------------------------------------
			// Now, prepare the state category combo
			//-----------------------------------------------------------------------------
			TrlCore_SqlTable_StateExpenditureCategory sqlstateexpenditurecategory = new TrlCore_SqlTable_StateExpenditureCategory(context);
			sqlstateexpenditurecategory.SelectAll();
			sqlstateexpenditurecategory.SetOrder(sqlstateexpenditurecategory.Description);
			sqlstateexpenditurecategory.SqlLoad();
			ctlState.Text = sqlstate.StateName.Text;
			for (int irow = 0; irow < sqlstateexpenditurecategory.dtable.Rows.Count; irow++)
			{
				sqlstateexpenditurecategory.GetData(irow);
				if (sqlstateexpenditurecategory.StateId.Data == sqlstate.StateId.Data) 
				{
					//  We do not exclude inactive ones (someone might want to convert an old value to something else)
					ctlStateCategoryDescription.Add(sqlstateexpenditurecategory.Description.Text, 
												 	sqlstateexpenditurecategory.StateExpenditureCategoryId.Data, 
												 	sqlstateexpenditurecategory.ExpenditureCode.Text);
				}	
			}
		}
		//=============================================================================
		//
		//=============================================================================
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, 
														ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			if (sqlexpenditurecategory.ExpenditureCategoryId.Data != 0) menuedit.Add("Delete",        OnClickDelete);
		}
		//=============================================================================
		//
		//=============================================================================
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, 
											              ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
		//=============================================================================
		//
		//=============================================================================
		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		}

		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
	}
}
