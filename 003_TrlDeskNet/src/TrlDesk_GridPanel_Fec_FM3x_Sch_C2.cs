/*
 * Builds Schedule C2 loan guarantor rows for an FEC disclosure report. Create_Report runs
 * Get_Loans, which walks each loan dated on or after the period start that has guarantors. For
 * each one it loads the guarantee rows, reads each guarantor's voter record with home address and
 * computes the guaranteed amount. It then calls the inherited ActionNew, and ActionNew_SqlTable
 * copies that shared state into the new schedule row. DataFEC, formDisclosure and the disclosure
 * report (via SpecifyAdditionalTables) must be set, and PrepareTable run, before Create_Report,
 * because both paths dereference them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;


namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM3x_Sch_C2 : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Guaranteed amount for the current guarantee row, set by GetGuarantorAmount and read by
        /// ActionNew_SqlTable.
        /// </summary>
        private decimal decAmountGuarantor;
        public ExtDesk_Layout layout;
        private string strBackRefTranID;
        /// <summary>
        /// Set to "SC2/10" in Get_Loans before rows are created for a loan with guarantors.
        /// </summary>
        private string strformType;
        private string zipcode;

        public TrlDesk_Card_Disclosure_Data_FEC DataFEC;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;

        public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore.TrlCore_SqlTable_FEC_ScheduleC2 sqlschc2;

        public TrlCore.TrlCore_SqlTable_Voter sqlvoter_LoanGuarantors;

        /// <summary>
        /// Rows come from Get_Loans rather than user entry, so the New and Delete buttons are
        /// hidden while the summary grid and include column are shown.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3x_Sch_C2(TrlCore.TrlCore_Context context)
            : base(context)
        {
            ShowButtonNew = false;
            ShowButtonDelete = false;
            ShowSummaryGrid = true;
            ShowIncludeColumn = true;
        }

        #region Action

        /// <summary>
        /// Returns 0 without opening any editor.
        /// </summary>
        public override int ActionNew_Edit()
        {
            int intResults = 0;

            return intResults;
        }

        public override void ActionNew_Panel()
        {

        }

        /// <summary>
        /// Fills the new Schedule C2 row from state left by Get_Loans: the current loan, the
        /// guarantor voter record, the form type and the computed amount.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            sqlschc2.Include.Data = true;
            sqlschc2.SC2_RptId.Data = sqldisclosurereport.RecordID;
            sqlschc2.FormType.Text = strformType;
            sqlschc2.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // For LoanId 42 this gives "SC10-LN42". It is kept only if a Schedule C row with that
            // TransactionId exists; otherwise the back reference is blank.
            strBackRefTranID = "SC10-LN" + DataFEC.sqlloan.LoanId.Data;
            if (!FindBackRefTranID(strBackRefTranID))
                strBackRefTranID = "";

            sqlschc2.BackReferenceTransactionId.Text = strBackRefTranID;


            sqlschc2.GuarantorLastName.Text = sqlvoter_LoanGuarantors.LastName.Text;
            sqlschc2.GuarantorFirstName.Text = sqlvoter_LoanGuarantors.FirstName.Text;
            sqlschc2.GuarantorMiddleName.Text = sqlvoter_LoanGuarantors.MiddleName.Text;
            sqlschc2.GuarantorPrefix.Text = sqlvoter_LoanGuarantors.Title.Text;
            sqlschc2.GuarantorSuffix.Text = sqlvoter_LoanGuarantors.Suffix.Text;

            sqlschc2.GuarantorStreet1.Text = sqlvoter_LoanGuarantors.sqladdressHome.Street.Text;
            sqlschc2.GuarantorStreet2.Text = sqlvoter_LoanGuarantors.sqladdressHome.Street2.Text;
            sqlschc2.GuarantorCity.Assign_Truncate(sqlvoter_LoanGuarantors.sqladdressHome.City.Text);
            sqlschc2.GuarantorState.Text = sqlvoter_LoanGuarantors.sqladdressHome.State.Text;
            // A nine-digit code such as "12345-6789" becomes "12345". Codes of five characters or
            // fewer are kept as they are.
            if (sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                zipcode = sqlvoter_LoanGuarantors.sqladdressHome.ZipCode.Text;

            sqlschc2.GuarantorZipCode.Text = zipcode;

            sqlschc2.GuarantorEmployer.Text = sqlvoter_LoanGuarantors.Employer.Text;
            sqlschc2.GuarantorOccupation.Text = sqlvoter_LoanGuarantors.Occupation.Text;


            sqlschc2.GuaranteedAmount.Data = decAmountGuarantor;
        }

        /// <summary>
        /// Joins the current guarantor's name parts in last, first, middle, prefix, suffix order.
        /// The middle name gets false as the second argument; every other part gets true.
        /// </summary>
        public string BuildName()
        {
            TrlDesk_Card_Disclosure_Line strCredName = new TrlDesk_Card_Disclosure_Line(context);

            strCredName.Append_Name(sqlvoter_LoanGuarantors.LastName.Text, true);
            strCredName.Append_Name(sqlvoter_LoanGuarantors.FirstName.Text, true);
            strCredName.Append_Name(sqlvoter_LoanGuarantors.MiddleName.Text, false);
            strCredName.Append_Name(sqlvoter_LoanGuarantors.Title.Text, true);
            strCredName.Append_Name(sqlvoter_LoanGuarantors.Suffix.Text, true);

            return (strCredName.ToString());
        }

        /// <summary>
        /// Rows are added first so that the summary calculation includes them.
        /// </summary>
        public void Create_Report()
        {
            Get_Loans();
            Datagridunit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Scans every row without stopping at a match, calling GetData on each one. The table is
        /// left on its last row, and an empty table returns false.
        /// </summary>
        public bool FindBackRefTranID(string str)
        {
            bool blnFound = false;

            for (int intIndex = 0; intIndex < formDisclosure.sqlschc.dtable.Rows.Count; intIndex++)
            {
                formDisclosure.sqlschc.GetData(intIndex);
                if (formDisclosure.sqlschc.TransactionId.Text == str)
                {
                    blnFound = true;
                }
            }

            return blnFound;
        }

        public void Get_Loans()
        {
            // Gets a fresh voter table on each run, joined to the home address and limited to the
            // name, work and address columns that ActionNew_SqlTable copies.
            sqlvoter_LoanGuarantors = new TrlCore.TrlCore_SqlTable_Voter(context);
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

            if (DataFEC.sqlloan.dtable.Rows.Count > 0)
            {
                // Progress is sized by the total loan count, including loans skipped below.
                formDisclosure.SetProgress_Current("Loan Guarantors", DataFEC.sqlloan.dtable.Rows.Count);
                for (int intIndex = 0; intIndex < DataFEC.sqlloan.dtable.Rows.Count; intIndex++)
                {
                    formDisclosure.GetProgress_Current();
                    DataFEC.sqlloan.GetData(intIndex);
                    // Loans dated before the reporting period start produce no rows.
                    if (DataFEC.sqlloan.Date.Data >= DataFEC.dtBeginPeriod)
                    {
                        if (DataFEC.sqlloan.Guarantors.Data)
                        {
                            strformType = "SC2/10";
                            // Loads only this loan's guarantees, ordered by LoanGuaranteeId, so
                            // rows are created in that order.
                            DataFEC.sqlloanguarantee.Where_RowsForLoan(DataFEC.sqlloan.LoanId.Data);
                            DataFEC.sqlloanguarantee.SetOrder(DataFEC.sqlloanguarantee.LoanGuaranteeId);
                            DataFEC.sqlloanguarantee.SqlLoad(null, true);
                            for (int index = 0; index < DataFEC.sqlloanguarantee.dtable.Rows.Count; index++)
                            {
                                DataFEC.sqlloanguarantee.GetData(index);
                                // Loads the guarantor into the shared voter table before the
                                // amount and the new row use it.
                                sqlvoter_LoanGuarantors.SqlRead(null, DataFEC.sqlloanguarantee.VoterId.Data) ;
                                GetGuarantorAmount();

                                ActionNew();
                            }
                        }
                    }
                }
            }
        }

        public void GetGuarantorAmount()
        {
            // Example: a period-end balance of 10,000 with LoanPercentage 25 gives 10,000 × (0.01
            // × 25) = 2,500.
            decAmountGuarantor = DataFEC.sqlloan.BalanceAtPeriodEnd.Data * (decimal.Parse(".01") * DataFEC.sqlloanguarantee.LoanPercentage.Data);
        }

        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_C2(sqlschc2);
        }

        public override void PreparePanel()
        {
            // Adds a form-text panel bound to the row's FormType column and sets the panel width
            // to 250.
            layout = this.Layout_Ext_GridPanel;

            TrlDesk_Panel_Fec_FormText_New panel_FormText = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc2.FormType,null );
            layout.CtrlsCurrent.Add(panel_FormText);


            SetPanelWidth(250);
        }

        public override void PrepareTable()
        {
            // The cast throws InvalidCastException if the base table is not a Schedule C2 table.
            sqlschc2 = (TrlCore_SqlTable_FEC_ScheduleC2)sqltable;
        }

        /// <summary>
        /// ActionNew_SqlTable reads RecordID from this report, so it must be set before rows are
        /// created.
        /// </summary>
        public void SpecifyAdditionalTables( TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport )
        {
            sqldisclosurereport = sqlfecdisclosurereport;
        }
        #endregion
    }

}
