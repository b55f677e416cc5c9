using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;
namespace TrlDeskNet
{
	public class TrlDesk_Card_Fund : TrlDesk_Panel_Card
	{
		//=============================================================================
		// GUI Components
		//=============================================================================
		public ExtDesk_TextBox ctlFundName;
		//=============================================================================
		// Data 
		//=============================================================================
		public TrlCore_SqlTable_Fund 			sqlfund;
		//=============================================================================
		//
		//=============================================================================
		public TrlDesk_Card_Fund(TrlCore_Context context, 
									 Object objCreator)
		: base(context, objCreator)
		{	
			sqlfund = new TrlCore_SqlTable_Fund(context);
			WindowId                  = 52037;     // Edit Funds Card
			WindowPreferenceVersion   = 1;
			//-----------------------------------------------------------------------------
			ShowSaveButton           = false;
			ShowDeleteButton         = true;
			//-----------------------------------------------------------------------------
			base.sqltable = sqlfund;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionApply()
		{
			StandardApply();

			sqlfund.sqldatabase.sqlfund.SqlLoad(null, true);
            context.global.GetFunds(true);
		}
		//=============================================================================
		//
		//=============================================================================
		public override void ActionDelete()
		{
            var sqlFundAllocation = new TrlCore_SqlTable_ContributionAllocation(context);
            sqlFundAllocation.SelectColumn(sqlFundAllocation.ContributionAllocationId);
            sqlFundAllocation.AltWhere(sqlFundAllocation.FundId, "=", sqlfund.FundId.Data);
            var cntFundAllocation = sqlFundAllocation.GetCount();
            
            if (cntFundAllocation != 0)
            {
                ExtDesk_Util.DisplayError("Contributions have been allocated to this fund -- the fund cannot be deleted");
            }
            else
            {
                StandardDelete();
            }
		}
		//=============================================================================
		//
		//=============================================================================
		public static void Launch(Object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
			ExtDesk_Panel_Card card = new TrlDesk_Card_Fund(context,null);
			card.RecordID = 1;
			card.LaunchAsMDIForm(true);
		}
		//=============================================================================
		//
		//=============================================================================
		protected override void PrepareControls(ExtDesk_Panel panel,
											    ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();

			ctlFundName = layout.CreateTextBox("Fund Name", 300, sqlfund.FundName, true);
			layout.CreateCheckBox("Show on donation page", 250, sqlfund.WebEnabled);
			layout.CreateCheckBox("Active", 250, sqlfund.ShowInDropdowns);
			layout.CreateCheckBox("Amounts attributed to this fund are considered non-tax deductible for the donor", 425, sqlfund.NonTaxDeductible);

			layout.CloseColumn();
		}
		//=============================================================================
		//
		//=============================================================================
		public override int Validate()
		{
			int valid;
			TrlCore_SqlTable_Fund sqlfund = new TrlCore_SqlTable_Fund(context);
			sqlfund.SelectColumn(sqlfund.FundId);
			if (ctlFundName.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError(this,"Please enter a fund name.");
				return 1;
			}
			if (CreateNewFlag==true)
			{
				sqlfund.AltWhere(sqlfund.FundName, "=", ctlFundName.Text);
				valid = sqlfund.SqlReadConditional(null);
				if (valid == 0)
				{
					ExtDesk_Util.DisplayError(this,"Fund \"" + ctlFundName.Text + "\" already exists.");
					return 1;
				}
			}
			else
			{
				if (ctlFundName.Modified == true)
				{
					if (ctlFundName.Text.ToLower() != this.sqlfund.FundName.Text.ToLower())
					{
						sqlfund.AltWhere(sqlfund.FundName, "=", ctlFundName.Text);
						valid = sqlfund.SqlReadConditional(null);
						if (valid == 0)
						{
							ExtDesk_Util.DisplayError(this,"Fund \"" + ctlFundName.Text + "\" already exists.");
							return 1;
						}
					}
				}
			}
			return 0;
		}
		//=============================================================================
		//
		//=============================================================================
		public override void VerifyParameters()
		{
		}
		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################
	}
}
