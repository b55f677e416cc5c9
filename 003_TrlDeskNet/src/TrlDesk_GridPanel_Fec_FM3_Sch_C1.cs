/*
 * Builds Schedule C1 rows for an FEC disclosure report, one for each new loan that passes the
 * filters in Get_Loans. Create_Report runs Get_Loans and then recalculates the summary grid.
 * Get_Loans walks Data.sqlloan, sets the per-loan fields formType, strCity, strState, strName and
 * EntityType, and calls base.ActionNew. ActionNew_SqlTable fills the current sqlschc1 row from
 * those fields, the current loan and lender row, a matching bank account and the committee
 * treasurer. sqlschc1 is assigned only in PrepareTable and sqldisclosurereport only in
 * SpecifyAdditionalTables, so both must have run before any row is built.
 */
#define TRAP_ERROR

using System;
using System.Diagnostics;


using System.Windows.Forms;

using System.Data;
using System.Data.SqlTypes;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>
	/// Grid panel over Schedule C1 records, with the New and Delete buttons hidden, so rows are
	/// produced by Get_Loans.
	/// </summary>
	public class TrlDesk_GridPanel_Fec_FM3_Sch_C1 : TrlDesk_GridPanel_Fec
	{

		//===== Constants
		//===== Class Variables

		public ExtDesk_Layout		layout;

		/// <summary>
		/// Transaction id of the matching Schedule C record, formed as "SC10-LN" plus the loan id,
		/// or empty when FindBackReferenceID finds no such record; it is rebuilt for each row.
		/// </summary>
		private string				BackRefTranID;
		/// <summary>
		/// Get_Loans sets this field and the name, city and state fields below for each loan, and
		/// ActionNew_SqlTable reads them.
		/// </summary>
		private string				formType;
		private string				strCity;
        private string              strName;
        private string				strState;
		/// <summary>
		/// Scratch value for a zip cut to five characters, reused for both the lender and the
		/// account address.
		/// </summary>
		private string				zipcode;


		//===== Members
		private	string		EntityType { get; set; }

		/// <summary>
		/// Source data for the run: loan rows with their lender, bank accounts, and the period
		/// bounds dtBeginPeriod and dtEndingPeriod.
		/// </summary>
		public TrlDesk_Card_Disclosure_Data_FEC Data;

		/// <summary>
		/// Owner form; it receives warnings and progress, and its sqlschc table is searched for
		/// back-reference ids.
		/// </summary>
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC formCompact;

		/// <summary>
		/// Report row whose RecordID each new C1 row stores in SC1_RptId.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore_SqlTable_FEC_ScheduleC1 sqlschc1;
        public TrlCore_SqlTable_Voter sqlVoter;


		// *** CONSTRUCTOR AND DESTRUCTOR ***

		public TrlDesk_GridPanel_Fec_FM3_Sch_C1(TrlCore.TrlCore_Context context) : base(context)
		{
			DeleteMessage = "No message should show up";

			// The include column and summary grid are shown, and user-driven New and Delete are
			// turned off.
			this.ShowSummaryGrid    = true;
			this.ShowIncludeColumn  = true;
			this.ShowButtonNew		= false;
			this.ShowButtonDelete	= false;

			// Later code reads context.global.sqlcommitteeMaster for the FEC number, office sought
			// and treasurer.
			context.global.GetLogonCommittee();
		}



		//===== OVERRIDE FUNCTIONS related to Class ExtDeskGrid_Panel

		override public int ActionNew_Edit()
		{
			int intReturn = 0;

			return intReturn;
		}

		//==================================================================================== 

		override public void ActionNew_Panel()
		{
		}

		//==================================================================================== 

		override public void ActionNew_SqlTable()
		{
			// Save Defaults to SqlTableRow
			//-----------------------------

			sqlschc1.Include.Data	= true;

			// Relations we have to make
			//--------------------------

			sqlschc1.SC1_RptId.Data = sqldisclosurereport.RecordID;  // Relation to ExtCore_SqlTable_FEC_Disclosure_Report

			sqlschc1.FormType.Text		= formType;
			sqlschc1.FecNumber.Text		= context.global.sqlcommitteeMaster.FECNumber.Text;


            // An empty committee FEC number does not stop the row; it only adds a warning to the
            // disclosure form.
            if (sqlschc1.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
                    formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            // For example, loan id 42 gives "SC10-LN42".
            BackRefTranID = "SC10-LN" + Data.sqlloan.LoanId.Data.ToString();

			// If no Schedule C row has that TransactionId, the back reference is cleared, and the
			// transaction id below becomes just "-001".
			if (!FindBackReferenceID(BackRefTranID))
			{
				BackRefTranID = "";
			}


			sqlschc1.TransactionId.Text				    = BackRefTranID + "-001";
			sqlschc1.BackReferenceTransactionId.Text	= BackRefTranID;
			// Lender name, city and state come from the fields Get_Loans set for this loan, while
			// street lines are read directly from the lender row.
			sqlschc1.LenderOrganizationName.Assign_Truncate(strName);
			sqlschc1.LenderStreet1.Text                 = Data.sqlloan.sqllender.Street.Text;
			sqlschc1.LenderStreet2.Text                 = Data.sqlloan.sqllender.Street2.Text;
			sqlschc1.LenderCity.Assign_Truncate(strCity);
			sqlschc1.LenderState.Text					= strState;


			// Only the first five characters are kept, so "12345-6789" becomes "12345"; shorter
			// text is copied as is.
			if (Data.sqlloan.sqllender.ZipCode.Text.Length > 5)
				zipcode = Data.sqlloan.sqllender.ZipCode.Text.Substring(0, 5);
			else
				zipcode = Data.sqlloan.sqllender.ZipCode.Text;


			sqlschc1.LenderZipCode.Text				   = zipcode;
			sqlschc1.LoanAmount.Data				   = Data.sqlloan.Amount.Data;
			// The interest rate is stored as the text form of the loan's number.
			sqlschc1.LoanInterestRatePercent.Text	   = Data.sqlloan.InterestRate.Data.ToString();

			// Dates go into integer columns as the eight digits of year, month and day, built with
			// the "yyyyMMdd" format and int.Parse.
			if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
				sqlschc1.LoanIncurredDate.Data		   = int.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
		

			if (Data.sqlloan.DateDue.Data.ToString("yyyyMMdd") != "")
				sqlschc1.LoanDueDate.Text			   = Data.sqlloan.DateDue.Data.ToString("yyyyMMdd");


			if(Data.sqlloan.Restructured.Data)
				sqlschc1.LoanRestructured.Text			= "Y";
			else
				sqlschc1.LoanRestructured.Text			= "N";


			// The original loan date is the same loan date used for the incurred date.
			if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
				sqlschc1.DateOfOriginalLoan.Data		= int.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
		

			// Whether or not the loan is a line of credit, this draw and the total balance are
			// both set to zero.
			if (Data.sqlloan.LineOfCredit.Data)
			{
                sqlschc1.CreditAmountThisDraw.Data       = decimal.Parse("0.00");
				sqlschc1.TotalBalance.Data               = decimal.Parse("0.00");
            }
            else
			{
				sqlschc1.CreditAmountThisDraw.Data      = decimal.Parse("0.00");
				sqlschc1.TotalBalance.Data              = decimal.Parse("0.00");
			}



			if (Data.sqlloan.Guarantors.Data)
				sqlschc1.OthersLiable.Text				= "Y";
			else
				sqlschc1.OthersLiable.Text				= "N";


			// Collateral description, value and perfected-interest flag are written only when
			// traditional collateral exists; otherwise only "N" is set.
			if (Data.sqlloan.LoanCollateralTraditional.Data)
			{
				sqlschc1.CollateralProvided.Text		= "Y";
				sqlschc1.CollateralDescription.Text		= Data.sqlloan.LoanCollateralTraditionalDescr.Text;
				sqlschc1.CollateralValue.Data			= Data.sqlloan.LoanCollateralTraditionalValue.Data;

				if (Data.sqlloan.LoanCollateralPerfectedInterest.Data)
					sqlschc1.PerfectedInterest.Text     = "Y";
				else
					sqlschc1.PerfectedInterest.Text		= "N";

			}
			else sqlschc1.CollateralProvided.Text      = "N";


			int	intReturn;

			// For a pledge of future receipts, the account named by LoanCollateralAccountId
			// supplies the account details below.
			if (Data.sqlloan.LoanCollateralFutureReceipts.Data)
			{
				sqlschc1.FutureIncome.Text					= "Y";
				sqlschc1.FutureIncomeDescription.Text       = Data.sqlloan.LoanCollateralFutureReceiptsDescr.Text;
				sqlschc1.EstimatedValue.Data                = Data.sqlloan.LoanCollateralFutureReceiptsValue.Data;

				// FindBankAccount leaves Data.sqlaccount positioned on the matching row, which the
				// account fields below read; a result of 0 means no match and throws, so no row is
				// finished.
				intReturn = FindBankAccount(Data.sqlloan.LoanCollateralAccountId.Data);
				if (intReturn == 0)
					throw new ExtCore_Exception("Resource Mismatch");
					
			
				if (Data.sqlaccount.StartingBalanceDate.Data.ToString("yyyyMMdd") != "")
					sqlschc1.DateAccountEstablished.Data	= int.Parse(Data.sqlaccount.StartingBalanceDate.Data.ToString("yyyyMMdd"));

                sqlschc1.AccountName.Assign_Truncate(Data.sqlaccount.BankName.Text);
                sqlschc1.AccountStreet1.Text				= Data.sqlaccount.AccountStreet.Text;


				if (Data.sqlaccount.AccountZipCode.Text.Length > 5)
					zipcode = Data.sqlaccount.AccountZipCode.Text.Substring(0, 5);
				else
					zipcode = Data.sqlaccount.AccountZipCode.Text;
	

                // Account city and state come from the account's zip-code lookup row, not from the
                // account row itself.
                sqlschc1.AccountCity.Assign_Truncate(Data.sqlaccount.sqlzipcode_Account.City.Text);
                sqlschc1.AccountState.Text					= Data.sqlaccount.sqlzipcode_Account.State.Text;
				sqlschc1.AccountZipCode.Text				= zipcode;


				// The presidential authorization date is written only when the committee's
				// OfficeSought value is 10526.
				if (context.global.sqlcommitteeMaster.OfficeSought.Data == 10526)
				{
					if (Data.sqlaccount.PresidentialAuthDate.Data.ToString("yyyyMMdd") != "")
						sqlschc1.AccountAuthorizationDate.Data	= int.Parse(Data.sqlaccount.PresidentialAuthDate.Data.ToString("yyyyMMdd"));
				}

			}
			else sqlschc1.FutureIncome.Text				= "N";

			sqlschc1.BasisOfLoanDescription.Text			= Data.sqlloan.Description.Text;



			// Looks up the treasurer's name parts in the voter table by the committee's
			// TreasurerContactId.
			TrlCore_SqlTable_Voter s = new TrlCore_SqlTable_Voter(context);
            s.SelectColumn(s.FirstName);
            s.SelectColumn(s.LastName);
            s.SelectColumn(s.MiddleName);
            s.SelectColumn(s.Title);
            s.SelectColumn(s.Suffix);


			// The where clause is the contact id column compared with the treasurer id as an
			// integer literal.
			s.strWhere = s.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
			s.Conditional = true;

			intReturn = s.SqlRead(null);



			// A SqlRead result of 0 is taken as the treasurer found, and the same name fills both
			// the treasurer and the authorized signer, titled "Treasurer".
			if (intReturn == 0)
			{
					sqlschc1.TreasurerLastName.Text                     = s.LastName.Text;
					if (sqlschc1.TreasurerLastName.Text == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
							formType, "Missing Required Last Name.", s);


                    sqlschc1.TreasurerFirstName.Text                    = s.FirstName.Text;
					if (sqlschc1.TreasurerFirstName.Text == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
							formType, "Missing Required First Name.", s);

					sqlschc1.TreasurerMiddleName.Text                   = s.MiddleName.Text;
					sqlschc1.TreasurerPrefix.Text                       = s.Title.Text;
					sqlschc1.TreasurerSuffix.Text                       = s.Suffix.Text;


					sqlschc1.AuthorizedLastName.Text                    = s.LastName.Text;
					sqlschc1.AuthorizedFirstName.Text                   = s.FirstName.Text;
					sqlschc1.AuthorizedMiddleName.Text                  = s.MiddleName.Text;
					sqlschc1.AuthorizedPrefix.Text                      = s.Title.Text;
					sqlschc1.AuthorizedSuffix.Text                      = s.Suffix.Text;
					sqlschc1.AuthorizedTitle.Text                       = "Treasurer";

			}
			else
			{
				// Otherwise the name parts are split out of the committee's TreasurerName text,
				// and each missing last or first name adds a warning.
				string			prefix = "",
								first	= "", 
								middle	= "", 
								last		= "", 
								Suffix	= "";


				// ExtractNameParts returns its results through the five ref strings, which start
				// empty.
				ExtCore_Util.ExtractNameParts(context,
					context.global.sqlcommitteeMaster.TreasurerName.Text, ref prefix, ref first, ref middle, ref last, ref Suffix);


				sqlschc1.TreasurerLastName.Assign_Truncate(last);
				if (sqlschc1.TreasurerLastName.Text == "")
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
						formType, "Missing Required Treasure Last Name.", context.global.sqlcommitteeMaster);


                sqlschc1.TreasurerFirstName.Assign_Truncate(first);
				if (sqlschc1.TreasurerFirstName.Text == "")
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
						formType, "Missing Required Treasure First Name.", context.global.sqlcommitteeMaster);

				sqlschc1.TreasurerMiddleName.Assign_Truncate(middle);
				sqlschc1.TreasurerPrefix.Assign_Truncate(prefix);
				sqlschc1.TreasurerSuffix.Assign_Truncate(Suffix);



				sqlschc1.AuthorizedLastName.Assign_Truncate(last);
				if (sqlschc1.AuthorizedLastName.Text == "")
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
						formType, "Missing Required Authorized Last Name.", context.global.sqlcommitteeMaster);


                sqlschc1.AuthorizedFirstName.Assign_Truncate(first);
				if (sqlschc1.AuthorizedFirstName.Text == "")
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
						formType, "Missing Required Authorized First Name.", context.global.sqlcommitteeMaster);


				sqlschc1.AuthorizedMiddleName.Assign_Truncate(middle);
				sqlschc1.AuthorizedPrefix.Assign_Truncate(prefix);
				sqlschc1.AuthorizedSuffix.Assign_Truncate(Suffix);
				sqlschc1.AuthorizedTitle.Text                     = "Treasurer";
			}


			// Both signature dates are set to the loan date.
			if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
				sqlschc1.DateSignedByTreasurer.Data	   = int.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
			if (Data.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
				sqlschc1.DateSignedByAuthorized.Data   = int.Parse(Data.sqlloan.Date.Data.ToString("yyyyMMdd"));
		}

		//==================================================================================== 

		public void Create_Report()
		{
			// Rows must be created before the summary grid totals are calculated.
			Get_Loans();


			Datagridunit.PrepareSummaryGrid_Calculate();

		}
		//==================================================================================== 

		public bool FindBackReferenceID(string str)
		{
			bool	f = false;


			// Scans every row without stopping at a match, so sqlschc is left on its last row; it
			// returns true if any TransactionId equals str.
			for (int i = 0; i < formDisclosure.sqlschc.dtable.Rows.Count; i++)
			{
				formDisclosure.sqlschc.GetData(i);

				if (formDisclosure.sqlschc.TransactionId.Text == str)
				{
					f = true;
				}

			}
		
			return f;

		}
		//==================================================================================== 

		public int FindBankAccount(int intId)
		{

			// Returns the id at the first match, leaving Data.sqlaccount on that row for the
			// caller; it returns 0 when no row matches.
			for (int i = 0; i < Data.sqlaccount.dtable.Rows.Count; i++)
			{
				Data.sqlaccount.GetData(i);

				if (intId == Data.sqlaccount.AccountId.Data)
				{
					return Data.sqlaccount.AccountId.Data;
				}
			}

			return 0;
		}
		//==================================================================================== 

		public void Get_Loans()
		{
			// Progress is set to the loan count, then advanced once for each loan.
			if (Data.sqlloan.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("New Loans", Data.sqlloan.dtable.Rows.Count);

				for (int i = 0; i < Data.sqlloan.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					Data.sqlloan.GetData(i);



					// Non-bank loans from candidates and loans with the memo flag are skipped; the
					// rest are kept only when the loan date falls inside the period, both ends
					// included.
					if (Data.sqlloan.sqllender.CreditorTypeCode.Text == "CAN" && Data.sqlloan.BankLoan.Data == false)
					{
						// =>do not report non-bank loans to candidates.
					}
					else if (Data.sqlloan.FECMemoFlag.Data)
					{
						// do not report balance related to the previous amount
					}
					else if (Data.sqlloan.Date.Data >= Data.dtBeginPeriod	
						&& Data.sqlloan.Date.Data <= Data.dtEndingPeriod)
					{
                        // *** FORM TYPE ***
                        formType = "SC1/10";



						// CITY - STATE
						strCity = Data.sqlloan.sqllender.sqlzipcode.City.Text;
						strState 	= Data.sqlloan.sqllender.sqlzipcode.State.Text;



						// *** NAME OF ENTITY THAT IS MAKING A LOAN ***
						switch (Data.sqlloan.sqllender.CreditorTypeCode.Text)
						{
							case "CAN": 
								EntityType = "CAN";
								strName		  = Data.sqlloan.sqllender.FirstName.Text + " " 
									+ Data.sqlloan.sqllender.LastName.Text;

                                break;

                            // Committee lenders use the company name, falling back to first plus
                            // last name when the company name is empty.
                            case "ICV":
                            case "UCV":
                                EntityType = "ORG";
                                strName     = Data.sqlloan.sqllender.CompanyName.Text;

                                if (strName.Length < 1)
                                    strName = Data.sqlloan.sqllender.FirstName.Text + " "
                                   + Data.sqlloan.sqllender.LastName.Text;

                                break;


                            // Individual lenders use first plus last name, with the company name
                            // as the fallback.
                            case "OTH":
							case "EMP": 
								EntityType = "IND";
								strName		= Data.sqlloan.sqllender.FirstName.Text + " " 
									+ Data.sqlloan.sqllender.LastName.Text;

								if (strName.Length < 1)
									strName = Data.sqlloan.sqllender.CompanyName.Text;

                                break;




                            // An unknown creditor type only adds a warning; the row is still
                            // created below.
                            default:
                                // *** Notification of Error Message
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),
                                    formType, "Error: Creditor Type Code not set. Please verify lender", Data.sqlloan.sqllender);
                                break;

                        }


                        // Called once for each loan that passes the filters, after the per-loan
                        // fields are set.
                        base.ActionNew();
					}
				}
			}
			else
			{
			}
		}

		//==================================================================================== 

		override public void PrepareGrid()
		{
            PrepareGrid_Schedule_C1(sqlschc1);

		}

		override public void PreparePanel()
		{
			layout =  Layout_Ext_GridPanel;

			// Add the Panel for the defult values for new Rows added
			TrlDesk_Panel_Fec_FormText_New new_panel_c1 = 
				new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc1.FormType, null);

			// The entry panel is bound to sqlschc1.FormType, so PrepareTable must already have set
			// sqlschc1.
			layout.CtrlsCurrent.Add(new_panel_c1);


			SetPanelWidth(250);

		}

		//==================================================================================== 

		override public void PrepareTable()
		{
			// The cast throws if the base table is not a Schedule C1 table.
			sqlschc1 = (TrlCore_SqlTable_FEC_ScheduleC1) sqltable;

		}

		//==================================================================================== 

		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
			// Must be called before rows are built, since ActionNew_SqlTable reads RecordID from
			// this table.
			this.sqldisclosurereport   = sqlfecdisclosurereport;
		}

		//==================================================================================== 


	}


}
