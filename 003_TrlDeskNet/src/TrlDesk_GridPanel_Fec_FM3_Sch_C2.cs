/*
 * Builds Schedule C2 rows for an FEC disclosure report, one for each guarantor of each loan marked
 * as having guarantors. Create_Report runs Get_Loans and then recalculates the summary grid.
 * Get_Loans sets up a voter query with home address columns, walks FECData.sqlloan, loads the
 * guarantee rows for each qualifying loan, reads each guarantor's voter row, computes the
 * guaranteed amount and calls base.ActionNew. ActionNew_SqlTable then copies the current loan, the
 * guarantor voter and that amount into the current sqlschc2 row. sqlvoter_LoanGuarantors,
 * strFormType and decAmountGuarantor are set in Get_Loans and read afterwards, so they hold the
 * values for the current guarantor only.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;

using TrlCore;
using ExtCore;

using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>
	/// Grid panel over Schedule C2 records, with New and Delete hidden, so rows are produced by
	/// Get_Loans.
	/// </summary>
	public class TrlDesk_GridPanel_Fec_FM3_Sch_C2 : TrlDesk_GridPanel_Fec

	{

		//===== Constants
		//===== Class and Instance Variables

		private decimal decAmountGuarantor;



		private string	strFormType;
		private string	BackRefTranID;
		private string	zipcode;
		public ExtDesk_Layout layout;




		//===== Member Variables

		public TrlDesk_Card_Disclosure_Data_FEC FECData;

		public TrlDesk_Card_Disclosure_FEC	formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC formCompact;


		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore_SqlTable_FEC_ScheduleC2 sqlschc2;
        /// <summary>
        /// Stays null until Get_Loans creates it, and it holds the voter row for the guarantor
        /// being processed.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter_LoanGuarantors = null;



		// *** CONSTRUCTOR AND DESTRUCTOR ***

		public TrlDesk_GridPanel_Fec_FM3_Sch_C2(TrlCore.TrlCore_Context context) : base(context)
		{
			DeleteMessage = "No message should show up";

			this.ShowSummaryGrid    = true;
			this.ShowIncludeColumn  = true;
			this.ShowButtonNew		= false;
			this.ShowButtonDelete	= false;

			context.global.GetLogonCommittee();
		}

		//===== OVERRIDE FUNCTIONS related to Class ExtDeskGrid_Panel
		//==================================================================================== 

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
			sqlschc2.Include.Data				= true;


			// Links the row to the report row given through SpecifyAdditionalTables.
			sqlschc2.SC2_RptId.Data				= sqldisclosurereport.RecordID;  // Relation to ExtCore_SqlTable_FEC_Disclosure_Report

			sqlschc2.FormType.Text					= strFormType;

			sqlschc2.FecNumber.Text				 = context.global.sqlcommitteeMaster.FECNumber.Text;


			// Only the back reference is set here, either "SC10-LN" plus the loan id or empty when
			// no Schedule C row carries that id.
			BackRefTranID = "SC10-LN" + FECData.sqlloan.LoanId.Data.ToString();

			if(!FindBackRefTranID(BackRefTranID))
				BackRefTranID = "";

			sqlschc2.BackReferenceTransactionId.Text		= BackRefTranID;


            // Guarantor name fields come from the voter row that Get_Loans read for the current
            // guarantee.
            sqlschc2.GuarantorLastName.Text					= sqlvoter_LoanGuarantors.LastName.Text;
			sqlschc2.GuarantorFirstName.Text				    = sqlvoter_LoanGuarantors.FirstName.Text;
			sqlschc2.GuarantorMiddleName.Text				    = sqlvoter_LoanGuarantors.MiddleName.Text;
			sqlschc2.GuarantorPrefix.Text					   = sqlvoter_LoanGuarantors.Title.Text;
			sqlschc2.GuarantorSuffix.Text					   = sqlvoter_LoanGuarantors.Suffix.Text;


			sqlschc2.GuarantorStreet1.Text                      = sqlvoter_LoanGuarantors.sqladdressHome.Street.Text;
			sqlschc2.GuarantorStreet2.Text                      = sqlvoter_LoanGuarantors.sqladdressHome.Street2.Text;
			sqlschc2.GuarantorCity.Assign_Truncate(sqlvoter_LoanGuarantors.sqladdressHome.City.Text);
			sqlschc2.GuarantorState.Text		               = sqlvoter_LoanGuarantors.sqladdressHome.State.Text;


			// The zip is cut to its first five characters, so "12345-6789" becomes "12345".
			if (sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Length > 5)
				zipcode = sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Substring(0, 5);
			else
				zipcode = sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text;


			sqlschc2.GuarantorZipCode.Text				  = zipcode;
			sqlschc2.GuarantorEmployer.Text				   = sqlvoter_LoanGuarantors.Employer.Text;
			sqlschc2.GuarantorOccupation.Text			  = sqlvoter_LoanGuarantors.Occupation.Text;
			sqlschc2.GuaranteedAmount.Data				    = decAmountGuarantor;

		}

		//==================================================================================== 

        public string BuildName()
        {
            // Appends last, first, middle, title and suffix in that order, with false passed only
            // for the middle name.
            TrlDesk_Card_Disclosure_Line buildname = new TrlDesk_Card_Disclosure_Line(context);

            buildname.Append_Name(sqlvoter_LoanGuarantors.LastName.Text, true);
            buildname.Append_Name(sqlvoter_LoanGuarantors.FirstName.Text, true);
            buildname.Append_Name(sqlvoter_LoanGuarantors.MiddleName.Text, false);
            buildname.Append_Name(sqlvoter_LoanGuarantors.Title.Text, true);
            buildname.Append_Name(sqlvoter_LoanGuarantors.Suffix.Text, true);


            return (buildname.ToString());
		}


		//==================================================================================== 

		public void Create_Report()
		{
			Get_Loans();

			Datagridunit.PrepareSummaryGrid_Calculate();

		}
		//==================================================================================== 

		public bool FindBackRefTranID(string str)
		{
			// Scans all Schedule C rows without stopping and returns true if any TransactionId
			// matches.
			bool	f = false;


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


		public void Get_Loans()

		{
            // A fresh voter table is created on each call, and its selected columns are set up
            // once before the loan loop.
            sqlvoter_LoanGuarantors = new TrlCore_SqlTable_Voter(context);

            // The home address join makes the address columns below available for selection.
            sqlvoter_LoanGuarantors.JoinOuter_HomeAddress();




			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.LastName);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.FirstName);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.MiddleName);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.Title);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.Suffix);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.Employer);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.Occupation);


			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.sqladdressHome.Street);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.sqladdressHome.Street2);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.sqladdressHome.City);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.sqladdressHome.State);
			sqlvoter_LoanGuarantors.SelectColumn(sqlvoter_LoanGuarantors.sqladdressHome.ZipCode);




            if (FECData.sqlloan.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Loan Guarantors", FECData.sqlloan.dtable.Rows.Count);

				for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++)
				{

					formDisclosure.GetProgress_Current();
					FECData.sqlloan.GetData(i);


					// Only loans dated on or after the period start are used; no end-of-period
					// check is made here.
					if (FECData.sqlloan.Date.Data >= FECData.dtBeginPeriod)
					{

                        if (FECData.sqlloan.Guarantors.Data)
                        {

                            // *** FORM TYPE ***
                            strFormType = "SC2/10";

                            // Loads this loan's guarantee rows, ordered by LoanGuaranteeId, so
                            // guarantors are processed in id order.
                            FECData.sqlloanguarantee.Where_RowsForLoan(FECData.sqlloan.LoanId.Data);
                            FECData.sqlloanguarantee.SetOrder(FECData.sqlloanguarantee.LoanGuaranteeId);
                            FECData.sqlloanguarantee.SqlLoad(null, true);



                            for (int j = 0; j < FECData.sqlloanguarantee.dtable.Rows.Count; j++)
                            {
                                FECData.sqlloanguarantee.GetData(j);

                                // Reads the guarantor's voter row by VoterId into
                                // sqlvoter_LoanGuarantors for ActionNew_SqlTable to copy.
                                sqlvoter_LoanGuarantors.SqlRead(null, FECData.sqlloanguarantee.VoterId.Data);


                                GetGuarantorAmount();



                                // Creates one row per guarantee, after the voter row and amount
                                // are set.
                                base.ActionNew();
                            }
                        }
					}
				}
			}
			else
			{
			}

						
		}
		//==================================================================================== 

		public void GetGuarantorAmount()
		{

			// The amount is the period-end balance times the guarantor's share: a balance of 1000
			// and a LoanPercentage of 25 give 1000 × (0.01 × 25) = 250.
			decAmountGuarantor = FECData.sqlloan.BalanceAtPeriodEnd.Data 
				* (decimal.Parse(".01") * FECData.sqlloanguarantee.LoanPercentage.Data);

		}

		//==================================================================================== 

		override public void PrepareGrid()
		{
            PrepareGrid_Schedule_C2(sqlschc2);

        }

		override public void PreparePanel()
		{
			layout =  Layout_Ext_GridPanel;

			// Add the Panel for the defult values for new Rows added
			TrlDesk_Panel_Fec_FormText_New    new_panel_c2 = 
				new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc2.FormType, null);

			// The entry panel is bound to sqlschc2.FormType, so PrepareTable must already have set
			// sqlschc2.
			layout.CtrlsCurrent.Add(new_panel_c2);


			SetPanelWidth(250);
		}


		//==================================================================================== 
		override public void PrepareTable()
		{
			// The cast throws if the base table is not a Schedule C2 table.
			sqlschc2 = (TrlCore_SqlTable_FEC_ScheduleC2) sqltable;
		}
		//==================================================================================== 

		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport
			)
		{
			// Must be called before rows are built, since ActionNew_SqlTable reads RecordID from
			// this table.
			this.sqldisclosurereport   = sqlfecdisclosurereport;
		}



	}


}
