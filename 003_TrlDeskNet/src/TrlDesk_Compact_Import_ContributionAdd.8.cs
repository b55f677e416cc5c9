/*
 * Fills the form's pick lists for payment type, account type and election from loaded tables, and
 * copies values from the current import row in sqlvoterimport into the contribution being created
 * and its fund allocation. The fill methods share a pattern: GetData(i) moves a table object onto
 * row i, then its field objects are read for that row. SetInHonor_MemorialOf and
 * SetReferenceBy_PaymentMethod write into sqlcontribution_create, while SetContribution_Allocation
 * looks up or inserts a fund and then inserts an allocation row on the caller's connection. The
 * file also shows the wireless warning dialog and saves its answer, resets every descriptor in
 * FieldList, and checks the form's required parameter.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;

#endregion

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
    {
        #region Classes and structs
        #endregion
        #region Constructors & Destructors
        #endregion
        #region Memory Resident Data Objects
        #endregion
        #region Sql Select Support Functions
        #endregion
        #region Form Events void PreparePanel_(){ }
        private void PrepareControls_PaymentType()
        {
            bool ok;
            int i;
            for (i = 0; i < context.global.sqlpaymentmethod.dtable.Rows.Count; i++)
            {
                // Positions the shared global payment method object on row i, so Description and
                // PaymentMethodId below hold that row's values.
                context.global.sqlpaymentmethod.GetData(i);
        
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "intID  " + i.ToString(), ExtCore_Debug.GetSourceLoc());
                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "Trl/Global.globaltrl.sqlpaymentmethod.description  " + context.global.sqlpaymentmethod.Description.Text);

                // Only methods that pass this check are offered, so the list can hold fewer
                // entries than the table has rows.
                ok = context.global.IsPaymentMethodOkayForUse(context.global.sqlpaymentmethod.PaymentMethodId.Data);
                if (ok)
                    ctlPaymentType.Add(context.global.sqlpaymentmethod.Description.Text, context.global.sqlpaymentmethod.PaymentMethodId.Data);
            }
            // Selects the first entry that was added, whatever its id.
            ctlPaymentType.SelectedIndex = 0;
        }
        #endregion
        #region Miscellaneous Supporting Functions
        #endregion
        #region Form Events: void CMD_() { }
        public void PrepareData()
        {
        }
        #endregion
        #region Panel Prepare support void PreparePanel_(){ }
        public void PreparePanel_AccountTypesFec()
        {
            ExtCore_SqlConn conn = null;

            // Loads the account FEC types afresh with a null connection object, unlike the payment
            // methods and elections, which come from tables already held in context.global.
            sqlaccounttypefec.SqlLoad(conn, true);
            for (int intI = 0; intI < sqlaccounttypefec.dtable.Rows.Count; intI++)
            {
                sqlaccounttypefec.GetData(intI);
                ctlAccountType.Add(sqlaccounttypefec.AccountFECType.Text, sqlaccounttypefec.AccountFECTypeId.Data);
            }
            ctlAccountType.SelectedIndex = 0;
        }

        public void PreparePanel_Elections()
        {
            for (int intI = 0; intI < context.global.sqlelection.dtable.Rows.Count; intI++)
            {
                context.global.sqlelection.GetData(intI);              
                ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }
            // Preselects by id the election stored on the committee logon record, not the first
            // entry in the list.
            ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
        }
        #endregion
        #region Public Functions

		public void SetContribution_Allocation(int IntContributionID, decimal decContribution, ExtCore_SqlConn sqlconn)
		{
			string strFundNameChk = null;
			decimal decAmount;
			decAmount = new decimal();
			int intFundId = 0;


			// Allocation is done only in the one application mode tested here; in any other mode
			// no fund or allocation row is touched.
			if (context.global.ApplMode == 43958)
			{
				// FundIdentification
				//--------------------
				if (sqlvoterimport.AllocationFund != null)
				{
					strFundNameChk = sqlvoterimport.AllocationFund.Text.Trim();
					// A blank fund name ends the method early, so no fund is created and no
					// allocation is written.
					if (strFundNameChk.Length < 1)
                        return;
					sqlallocfund.SelectAll();
					// Finds funds by exact name match, ordered by FundId so the lowest id wins
					// when the name is repeated.
					sqlallocfund.AltWhere(sqlallocfund.FundName, "=", strFundNameChk);
					sqlallocfund.SetOrder(sqlallocfund.FundId);
					sqlallocfund.SqlLoad(sqlconn, true);
					if (sqlallocfund.dtable.Rows.Count > 0)
					{
						int before = sqlallocfund.GetData(0);
						intFundId = sqlallocfund.FundId.Data;
					}
					else
					{
						// No fund has this name yet, so a new one is inserted and its FundId is
						// read back from the object after the insert.
						sqlallocfund.Clear();
						sqlallocfund.FundName.Text = strFundNameChk;
						sqlallocfund.SqlInsert(sqlconn);
						intFundId = sqlallocfund.FundId.Data;
					}
				}

				// Determine Amount
				//------------------
				if (sqlvoterimport.AllocationAmount != null)
					decAmount = sqlvoterimport.AllocationAmount.Data;

				// A percent overrides any fixed amount read above, but only when it is at most
				// 100. For example, a contribution of 250 with a percent of 20 gives 250 * 20 /
				// 100 = 50, while a percent of 150 is ignored and the fixed amount stays.
				if (sqlvoterimport.AllocationPercent != null)
				{
					decimal decPercent;
					decPercent = sqlvoterimport.AllocationPercent.Data;
					if (decPercent <= 100)
						decAmount = decContribution * decPercent / 100;
				}

				// Create Record if possible
				//---------------------------
				if (intFundId > 0 && decAmount > 0 && decAmount <= decContribution)
				{
					sqlcontributionallocation_create.Clear();
					sqlcontributionallocation_create.SelectAll();
					sqlcontributionallocation_create.ContributionId.Data = IntContributionID;
					sqlcontributionallocation_create.FundId.Data = intFundId;
					sqlcontributionallocation_create.Amount.Data = decAmount;
					sqlcontributionallocation_create.SqlInsert(sqlconn);
				}
			}
		}

		public void SetInHonor_MemorialOf()
		{
			string strMemorialTypeInput;
			int intMemorialTypeId = 0;

			if (sqlvoterimport.Memorial_Person != null)
				sqlcontribution_create.MemorialPerson.Text = sqlvoterimport.Memorial_Person.Text;

			if (sqlvoterimport.MemorialTypeString != null)
			{
				// Maps free text to a type by lower-cased substring. "In Honor Of" gives 1, "In
				// Memory Of" gives 2, and text matching neither leaves MemorialTypeId unchanged.
				strMemorialTypeInput = sqlvoterimport.MemorialTypeString.Text.ToLower();
				strMemorialTypeInput = strMemorialTypeInput.Trim();
				if (strMemorialTypeInput.Contains("honor"))
					sqlcontribution_create.MemorialTypeId.Data = 1;
				else if (strMemorialTypeInput.Contains("memory") || strMemorialTypeInput.Contains("memorial"))
					sqlcontribution_create.MemorialTypeId.Data = 2;
			}

			// Determine Input Type
			//----------------------
			if (sqlvoterimport.MemorialTypeIdString != null)
			{
				// The string id column is used in preference to the integer one. int.Parse throws
				// on text that is not a whole number.
				strMemorialTypeInput = sqlvoterimport.MemorialTypeIdString.Text.Trim();
				if (strMemorialTypeInput.Length >= 1)
					intMemorialTypeId = int.Parse(strMemorialTypeInput);
			}
			else if (sqlvoterimport.MemorialTypeIdInt != null)
				intMemorialTypeId = sqlvoterimport.MemorialTypeIdInt.Data;

			// A numeric id replaces the text-derived type only when it is 1 or 2. Zero, from a
			// missing or blank column, or any other value leaves the earlier result in place.
			switch (intMemorialTypeId)
			{
				case 1:
				case 2:
					sqlcontribution_create.MemorialTypeId.Data = intMemorialTypeId;
					break;
			}

		}

		public void SetReferenceBy_PaymentMethod()
		{
			// Fills the reference fields of sqlcontribution_create that belong to the chosen
			// payment method. A method with no case here leaves them untouched.
			switch (IntPaymentMethod)
			{
				case (int)TrlCore_Enum_PaymentMethod.MoneyOrderCashierCheck:
					if (sqlvoterimport.CheckNumber != null)
						sqlcontribution_create.CheckNumber.Text = sqlvoterimport.CheckNumber.Text;
					break;

				case (int)TrlCore_Enum_PaymentMethod.Check:
					if (sqlvoterimport.CheckNumber != null)
					{
						// An empty check number is stored as "N/A". Otherwise it is trimmed and
						// fitted to the target field's length.
						if (sqlvoterimport.CheckNumber.Text == "")
							sqlcontribution_create.CheckNumber.Text = "N/A";
						else
							sqlcontribution_create.CheckNumber.Assign_Trim_Truncate(sqlvoterimport.CheckNumber);
					}
					else if (sqlvoterimport.MiscText2 != null)
					{
						// Without a CheckNumber column, the two misc text columns are joined with
						// a space to form the check number. Only MiscText2 is used when MiscText1
						// is absent.
						if (sqlvoterimport.MiscText1 != null)
							sqlcontribution_create.CheckNumber.Assign_Trim_Truncate(sqlvoterimport.MiscText1.Text + " " + sqlvoterimport.MiscText2.Text);
						else
							sqlcontribution_create.CheckNumber.Assign_Trim_Truncate(sqlvoterimport.MiscText2);
					}
					break;

				case (int)TrlCore_Enum_PaymentMethod.Cash:
					// no additional data expected
					break;

				case (int)TrlCore_Enum_PaymentMethod.CreditCard:
					if (sqlvoterimport.CreditCardType != null)
						sqlcontribution_create.CreditCardType.Text = sqlvoterimport.CreditCardType.Text;
					if (sqlvoterimport.NameOnCreditCard != null)
						sqlcontribution_create.NameOnCreditCard.Text = sqlvoterimport.NameOnCreditCard.Text;

					if (sqlvoterimport.CreditCardNumber != null)
						sqlcontribution_create.CreditCardNumber.Text = sqlvoterimport.CreditCardNumber.Text;
					else if (sqlvoterimport.CheckNumber != null) // allow for exeception
					{
						// Falls back to the CheckNumber column for the card number when the import
						// has no CreditCardNumber column, with an empty value stored as "N/A".
						if (sqlvoterimport.CheckNumber.Text == "")
							sqlcontribution_create.CreditCardNumber.Text = "N/A";
						else
							sqlcontribution_create.CreditCardNumber.Assign_Trim_Truncate(sqlvoterimport.CheckNumber);
					}

					if (sqlvoterimport.CreditCardExpiration != null)
						sqlcontribution_create.CreditCardExpiration.Data =sqlvoterimport.CreditCardExpiration.Data;
					break;

				case (int)TrlCore_Enum_PaymentMethod.TransferIn:
					// The transfer source comes from the form control, not from the import row.
					sqlcontribution_create.TransferInId.Data = ctlTransferIn.GetId();
					break;

				case (int)TrlCore_Enum_PaymentMethod.NonMonetary:
					if (sqlvoterimport.NonMonetaryDescription != null)
						sqlcontribution_create.NonMonetaryDescription.Text = sqlvoterimport.NonMonetaryDescription.Text;
					break;
			}
		}

        protected void ShowWirelessWarning()
        {
            ExtCore_SqlConn conn = null;

            // Developers never see the dialog, and for them the registry setting is left as it is.
            if (context.global.Developer == false)
            {
                bool do_not_show;
                TrlDesk_Compact_Import_WirelessWarning dialog = new TrlDesk_Compact_Import_WirelessWarning(context, null);
                dialog.LaunchAsModalDialog();
                try
                {
                    // The checkbox state must be read before FreeResources releases the dialog,
                    // and the finally block frees it even if reading fails.
                    do_not_show = dialog.GetDoNotShowAgain();
                }
                finally
                {
                    dialog.FreeResources();
                }

                // The registry write runs inside an audit transaction begun and committed on the
                // same connection variable.
                context.global.sqldatabasePrimary.BeginAuditTran(ref conn, 0, 0, "Set Registry for Show Wireless Warning - Show " + context.global.VoterTitlePlural);

                context.global.SetRegistryBool(conn, context.global.LogonUserIdFromVoterTable, 50502, 0, do_not_show);

                context.global.sqldatabasePrimary.CommitAuditTran(ref conn);

                // Reloads registry settings into context so the saved choice is seen by later
                // reads.
                TrlCore_Global_Registry.GetRegistry(context);
            }
        }


        public void SqlInitialize()
		{
			ExtCore_DescObj descobj;
			ExtCore_DescString descstring;
			ExtCore_DescDecimal descdecimal;
			ExtCore_DescInteger descinteger;
			ExtCore_DescBool descbool;
			ExtCore_DescDateTime descdatetime;
			int intI;  // index of our design list

			// Resets every descriptor to a null, unmodified state with an empty or zero current
			// and original value. DateTime descriptors use their own Initialize instead.
			for (intI = 0; intI < FieldList.Count; intI++)
			{
				descobj = (ExtCore_DescObj) FieldList[intI];
			    descobj.NullValue_Actual = true;
			    descobj.Modified = false;
		
				// get the descriptor type and set appropriately
				//----------------------------------------------
				if (descobj is ExtCore_DescString)
				{
					descstring = (ExtCore_DescString) descobj;
					descstring.Text_Actual = "";
					descstring.NullValue_Actual = true;
					descstring.Original = "";
				}
				else if (descobj is ExtCore_DescBool)
				{
					descbool = (ExtCore_DescBool) descobj;
					descbool.Data_Actual = false;
					descbool.NullValue_Actual = true;
					descbool.Original = false;
				}
				else if (descobj is ExtCore_DescDecimal)
				{
					descdecimal = (ExtCore_DescDecimal) descobj;
					descdecimal.Data_Actual = 0;
					descdecimal.NullValue_Actual = true;
					descdecimal.Original = 0;
				}
				else if (descobj is ExtCore_DescInteger)
				{
					descinteger = (ExtCore_DescInteger) descobj;
					descinteger.Data_Actual = 0;
					descinteger.NullValue_Actual = true;
					descinteger.Original = 0;
				}
			    else if (descobj is ExtCore_DescDateTime)
			    {
			        descdatetime = (ExtCore_DescDateTime) descobj;
			        descdatetime.Initialize();
			    }
			    else
			        throw new ExtCore_Exception("Invalid descriptor type in ExtCore_SqlObject");
			}
		}

		#region Debug Functions
        #endregion
        #region Error Handling

		public override void VerifyParameters()
		{
			// The form cannot run without the import selection form that must be set before it
			// opens; if it is missing, processing stops through Abend_ParameterMissing.
			if (FormSelectImport == null)
				ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "formselectimport");
		}

        #endregion
        #endregion
    }
}
