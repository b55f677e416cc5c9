/*
 * Builds and shows the single Form 8 debt-settlement record of an FEC disclosure report in a grid
 * panel with a summary row. GetCompactData drives the flow. It sums the cycle's receipts and
 * disbursements from the tables held by FECData into running decimal fields, stores both totals on
 * the F8 description, shows the debt-settlement dialog modally, and then calls the base ActionNew.
 * The ActionNew_SqlTable override fills a new Form 8 row from that dialog's controls and the
 * committee master record. The category sums share dtCycleStart and the running totals, so their
 * call order matters. GetDebtInvoices and GetDebtLoans separately work out outstanding debts and
 * creditor counts from the same data.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using static TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report;

namespace TrlDeskNet
{
    /// <summary>
    /// TrlDesk_GridPanel_Fec_FM8
    /// </summary>
    public class TrlDesk_GridPanel_Fec_FM8 : TrlDesk_GridPanel
    {
        public ExtDesk_Layout layout;
        /// <summary>
        /// Start of the reporting cycle, copied from formCompact by GetRLoans. GetExpenditureRefund
        /// and GetExpLoanPayments compare dates against it, so it holds a usable value only after
        /// GetRLoans has run. GetReceiptTotal calls GetRLoans before GetExpenditureRefund, and
        /// GetCompactData calls GetReceiptTotal before GetDisbursementTotal.
        /// </summary>
        DateTime dtCycleStart;

        /// <summary>
        /// Exclusive upper bound for loan dates in GetRLoans, set there from formCompact.
        /// </summary>
        DateTime dtEndPeriod;

        /// <summary>
        /// Source of every row table summed here: invoices, expenditures, loans, payments,
        /// contributions, refunds, receipts and transfers. The methods only walk the existing
        /// dtable rows, so each table must already be loaded.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC FECData;

        /// <summary>
        /// Receives progress updates and warnings while totals are summed, and handles the Save
        /// Text button created in PreparePanel. It must be set before PreparePanel or any total
        /// method runs.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;

        /// <summary>
        /// Debt-settlement dialog, created anew by each GetCompactData call.
        /// ActionNew_SqlTable_Data reads nearly every Form 8 value from its controls, so it must
        /// exist before a new row is built.
        /// </summary>
        public TrlDesk_Compact_DebtSettlement formDS_1;

        /// <summary>
        /// Supplies the amendment checkbox, the cycle start and the end-period dates. It is read by
        /// ActionNew_SqlTable, GetCompactData, GetRLoans and GetDebtInvoices.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC formCompact;

        /// <summary>
        /// Description object last passed to GetCompactData, carrying the receipt and disbursement
        /// totals.
        /// </summary>
        public TrlCore_F8Desc f8Desc;

        /// <summary>
        /// Rebuilt for every invoice in GetDebtInvoices so that it loads only that invoice's
        /// refunds.
        /// </summary>
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefundDebt;

        /// <summary>
        /// Disclosure report whose RecordID becomes the new row's F8_RptId; assigned through
        /// SpecifyAdditionalTables.
        /// </summary>
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;

        /// <summary>
        /// The panel's own table, cast in PrepareTable. Its fields are both the grid columns and
        /// the targets filled by ActionNew_SqlTable_Data.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form8 sqlform8;

        /// <summary>
        /// Loaded in full by GetExpenditures to map an invoice type id to its itemized transaction
        /// code.
        /// </summary>
        public TrlCore_SqlTable_ExpenditureType sqlexpendituretype { get; set; }

        /// <summary>
        /// Loaded in full by GetExpenditures to find the type id of each expenditure's invoice.
        /// </summary>
        public TrlCore_SqlTable_Invoice sqlinvoiceall { get; set; }

        /// <summary>
        /// Running cycle totals. Each one is reset to zero and refilled by its own Get method, and
        /// GetReceiptTotal or GetDisbursementTotal adds them up.
        /// </summary>
        decimal CycleTotalContrib = 0;

        /// <summary>
        /// Also receives loan interest from GetExpLoanPayments, which therefore must run after
        /// GetExpenditures has reset it.
        /// </summary>
        decimal CycleTotalExpenditures = 0;

        /// <summary>
        /// Loan principal paid since cycle start; the interest part of the same payments goes into
        /// CycleTotalExpenditures instead.
        /// </summary>
        decimal CycleTotalExpLoanPayment = 0;

        /// <summary>
        /// Expenditure refunds since cycle start, less returned checks; counted on the receipts
        /// side.
        /// </summary>
        decimal CycleTotalExpRefunds = 0;

        /// <summary>
        /// Contribution refunds, counted on the disbursements side.
        /// </summary>
        decimal CycleTotalrefund = 0;

        decimal CycleTotalRLoans = 0;

        decimal CycleTotalROther = 0;

        decimal CycleTotalTransferIn = 0;

        decimal CycleTotalTransferOut = 0;

        /// <summary>
        /// Last result of GetReceiptTotal.
        /// </summary>
        decimal decTotal = 0;

        /// <summary>
        /// Sum of positive invoice balances from GetDebtInvoices.
        /// </summary>
        decimal TotalInvDebt { get; set; }

        /// <summary>
        /// Sum of negative invoice balances from GetDebtInvoices, stored as a positive amount.
        /// </summary>
        decimal TotalInvOwed { get; set; }

        /// <summary>
        /// Sum of positive loan balances from GetDebtLoans.
        /// </summary>
        decimal TotalLoanDebt { get; set; }

        /// <summary>
        /// Sum of negative loan balances from GetDebtLoans, stored as a positive amount.
        /// </summary>
        decimal TotalLoanOwed { get; set; }

        ExtDesk_Button ctlSave { get; set; }

        ExtDesk_TextBox ctlTextBox1 { get; set; }

        /// <summary>
        /// Number of invoices left with a positive balance in GetDebtInvoices.
        /// </summary>
        int creditorNumberInv { get; set; }

        /// <summary>
        /// Number of loans left with a positive balance in GetDebtLoans.
        /// </summary>
        int creditorNumberLn { get; set; }

        /// <summary>
        /// F8A when formCompact's amendment box is checked, otherwise F8N; set in GetCompactData.
        /// </summary>
        string strAmendment { get; set; }

        public TrlDesk_GridPanel_Fec_FM8(TrlCore_Context context)
            : base(context)
        {
            // Both lookup tables are created once here and then reloaded in full on every
            // GetExpenditures call.
            this.sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(context, true);
            this.sqlinvoiceall = new TrlCore_SqlTable_Invoice(context, true);
            base.DeleteMessage = "No message should show up";
            base.ShowSummaryGrid = true;
            base.ShowIncludeColumn = true;
            // With New and Delete hidden, rows enter only through GetCompactData, which ends with
            // base.ActionNew.
            base.ShowButtonNew = false;
            base.ShowButtonDelete = false;
            return;
        }

        /// <summary>
        /// ActionNew_SqlTable
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            // The form type code depends only on the amendment checkbox at the moment of the call:
            // checked gives F8A, unchecked gives F8N.
            if (this.formCompact.ctlAmendment.Checked)
            {
                this.ActionNew_SqlTable_Data("F8A");
            }
            else
            {
                this.ActionNew_SqlTable_Data("F8N");
            }
        }

        /// <summary>
        /// ActionNew_SqlTable_Data
        /// </summary>
        public void ActionNew_SqlTable_Data(string strTemp)
        {
            // Characters stripped from both ends of each currency text before parsing. Trim(chars)
            // only removes them at the ends, so "$1,234.50" becomes "1,234.50". Decimal.Parse
            // accepts that as 1234.50, because its default number style allows a thousands
            // separator, culture permitting.
            string strVoters = "*;|@$,";
            sqlform8.Include.Data = true;
            /** Combine of F8_01 and F8A_01 (Form Type) */
            sqlform8.F8_RptId.Data = sqldisclosurereport.RecordID;
            sqlform8.newF8_01_oldF8_01.Text = strTemp;
            // Committee id, name and address come from the global committee master record, not
            // from the dialog.
            sqlform8.newF8_02_oldF8_02.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlform8.newF8_03_oldF8_03.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            sqlform8.newF8_04_oldF8_04.Text = context.global.sqlcommitteeMaster.Address1.Text;
            sqlform8.newF8_05_oldF8_05.Text = context.global.sqlcommitteeMaster.Address2.Text;
            sqlform8.newF8_06_oldF8_06.Text = context.global.sqlcommitteeMaster.City.Text;
            sqlform8.newF8_07_oldF8_07.Text = context.global.sqlcommitteeMaster.State.Text;
            sqlform8.newF8_08_oldF8_08.Text = context.global.sqlcommitteeMaster.ZipCode.Text;
            // Each cleaned text is written back into the dialog control. The second plain Trim
            // removes whitespace exposed by the first, so "$ 500" becomes " 500" and then "500".
            this.formDS_1.ctlEndingBalance.Text = this.formDS_1.ctlEndingBalance.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlEndingBalance.Text = this.formDS_1.ctlEndingBalance.Text.Trim();
            // The ending balance is required. Empty or non-numeric text makes Decimal.Parse throw
            // FormatException, and no later field is filled.
            sqlform8.newF8_09_oldF8_09.Data = Decimal.Parse(this.formDS_1.ctlEndingBalance.Text);
            sqlform8.newF8_10_oldF8_10.Data = this.formDS_1.ctlEndingDate.Value;
            this.formDS_1.ctlLiquidatedAssets.Text = this.formDS_1.ctlLiquidatedAssets.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlLiquidatedAssets.Text = this.formDS_1.ctlLiquidatedAssets.Text.Trim();
            // Liquidated assets is the one optional amount. When the box is empty, F8_11 is not
            // assigned and counts as 0 in the total.
            if (this.formDS_1.ctlLiquidatedAssets.Text != "")
            {
                sqlform8.newF8_11_oldF8_11.Data = Decimal.Parse(this.formDS_1.ctlLiquidatedAssets.Text);
            }
            // Total assets is the ending balance plus liquidated assets, parsed again from the
            // cleaned text. For example, 5,000.00 and 250.00 give 5250.00, and 5,000.00 with an
            // empty assets box gives 5000.00.
            sqlform8.newF8_12_oldF8_12.Data = Decimal.Parse(this.formDS_1.ctlEndingBalance.Text) + (this.formDS_1.ctlLiquidatedAssets.Text != "" ? Decimal.Parse(this.formDS_1.ctlLiquidatedAssets.Text) : 0);
            this.formDS_1.ctlReceipts.Text = this.formDS_1.ctlReceipts.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlReceipts.Text = this.formDS_1.ctlReceipts.Text.Trim();
            sqlform8.newF8_13_oldF8_13.Data = Decimal.Parse(this.formDS_1.ctlReceipts.Text);
            this.formDS_1.ctlDisbursements.Text = this.formDS_1.ctlDisbursements.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlDisbursements.Text = this.formDS_1.ctlDisbursements.Text.Trim();
            sqlform8.newF8_14_oldF8_14.Data = Decimal.Parse(this.formDS_1.ctlDisbursements.Text);
            this.formDS_1.ctlDebts.Text = this.formDS_1.ctlDebts.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlDebts.Text = this.formDS_1.ctlDebts.Text.Trim();
            sqlform8.newF8_15_oldF8_15.Data = Decimal.Parse(this.formDS_1.ctlDebts.Text);
            // Creditor counts are parsed as integers without the trimming applied to amounts, so
            // any symbol or separator in them makes Int32.Parse throw.
            sqlform8.newF8_16_oldF8_16.Data = Int32.Parse(this.formDS_1.ctlNumberOfCreditors.Text);
            sqlform8.newF8_17_oldF8_17.Data = Int32.Parse(this.formDS_1.ctlNumberOfCreditorsPartII.Text);
            this.formDS_1.ctlCreditorsOwedInPartII.Text = this.formDS_1.ctlCreditorsOwedInPartII.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlCreditorsOwedInPartII.Text = this.formDS_1.ctlCreditorsOwedInPartII.Text.Trim();
            sqlform8.newF8_18_oldF8_18.Data = Decimal.Parse(this.formDS_1.ctlCreditorsOwedInPartII.Text);
            this.formDS_1.ctlCreditorsPaidInPartII.Text = this.formDS_1.ctlCreditorsPaidInPartII.Text.Trim(strVoters.ToCharArray());
            this.formDS_1.ctlCreditorsPaidInPartII.Text = this.formDS_1.ctlCreditorsPaidInPartII.Text.Trim();
            sqlform8.newF8_19_oldF8_19.Data = Decimal.Parse(this.formDS_1.ctlCreditorsPaidInPartII.Text);
            // F8_20 is Y for every row built here.
            sqlform8.newF8_20_oldF8_20.Text = "Y";
            sqlform8.newF8_21_oldF8_21.Data = this.formDS_1.ctlTerminationDate.Value;
            // Dialog checkboxes are stored as Y or N text.
            if (this.formDS_1.ctlOtherCommittees.Checked)
                sqlform8.newF8_22_oldF8_22.Text = "Y";
            else
                sqlform8.newF8_22_oldF8_22.Text = "N";
            sqlform8.newF8_23_oldF8_23.Text = this.formDS_1.ctlCommitteeDetails.Text;
            // When funds are sufficient, the payment-plan field is set to a dash; otherwise the
            // plan text from the dialog is stored. The Part III pair below follows the same rule.
            if (this.formDS_1.ctlSufficientFunds.Checked)
            {
                sqlform8.newF8_24_oldF8_24.Text = "Y";
                sqlform8.newF8_25_oldF8_25.Text = "-";
            }
            else
            {
                sqlform8.newF8_24_oldF8_24.Text = "N";
                sqlform8.newF8_25_oldF8_25.Text = this.formDS_1.ctlPaymentPlan.Text;
            }
            if (this.formDS_1.ctlAmended.Checked)
                sqlform8.newF8_26_oldF8_26.Text = "Y";
            else
                sqlform8.newF8_26_oldF8_26.Text = "N";
            if (this.formDS_1.ctlResidualFunds.Checked)
                sqlform8.newF8_27_oldF8_27.Text = "Y";
            else
                sqlform8.newF8_27_oldF8_27.Text = "N";
            sqlform8.newF8_28_oldF8_28.Text = this.formDS_1.ctlDisbursement.Text;
            if (this.formDS_1.ctlSufficientFundsPart3.Checked)
            {
                sqlform8.newF8_29_oldF8_29.Text = "Y";
                sqlform8.newF8_30_oldF8_30.Text = "-";
            }
            else
            {
                sqlform8.newF8_29_oldF8_29.Text = "N";
                sqlform8.newF8_30_oldF8_30.Text = this.formDS_1.ctlPaymentPlanPart3.Text;
            }
            /** Combine of F8_31 and F8A_31 (Treasurer id) */
            sqlform8.newF8Unu_oldF8_31.Text = this.formDS_1.ctlTreasurerSignature.Text;
            // Treasurer name parts come from the voter row whose ContactId equals the committee
            // master's TreasurerContactId. Only the five name columns are selected.
            TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            // The contact id is appended directly into the where text.
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data; 
            sqlvoter.Conditional = true;
            // The name fields are copied from the voter row only when SqlRead returns 0. Any other
            // return value falls back to splitting the free-text TreasurerName.
            int x = sqlvoter.SqlRead(null);
            if (x == 0)
            {
                sqlform8.newF8_31_oldF8_31_derived.Text = sqlvoter.LastName.Text;
                sqlform8.newF8_32_oldF8_31_derived.Text = sqlvoter.FirstName.Text;
                sqlform8.newF8_33_oldF8_31_derived.Text = sqlvoter.MiddleName.Text;
                sqlform8.newF8_34_oldF8_31_derived.Text = sqlvoter.Title.Text;
                sqlform8.newF8_35_oldF8_31_derived.Text = sqlvoter.Suffix.Text;
            }
            else
            {
                string strLast = "";
                string strFirst = "";
                string strMiddle = "";
                string strPrefix = "";
                string strSuffix = "";
                // ExtractNameParts fills the five strings by reference. This branch stores them
                // with Assign_Truncate, while the voter branch assigns Text directly.
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
                sqlform8.newF8_31_oldF8_31_derived.Assign_Truncate(strLast);
                sqlform8.newF8_32_oldF8_31_derived.Assign_Truncate(strFirst);
                sqlform8.newF8_33_oldF8_31_derived.Assign_Truncate(strMiddle);
                // The prefix goes to F8_34, the same field that receives the voter's Title in the
                // other branch.
                sqlform8.newF8_34_oldF8_31_derived.Assign_Truncate(strPrefix);
                sqlform8.newF8_35_oldF8_31_derived.Assign_Truncate(strSuffix);
            }
        
            /** F8_36 (Date) */
            sqlform8.newF8_36_oldF8_32.Data = this.formDS_1.ctlDateSigned.Value;
        }

        /// <summary>
        /// Recomputes the summary row over the grid unit's columns.
        /// </summary>
        public void Create_Report()
        {
            this.Datagridunit.PrepareSummaryGrid_Calculate();
            return;
        }

        /// <summary>
        /// GetCompactData
        /// </summary>
        public void GetCompactData(TrlCore_F8Desc f8Desc)
        {
            // strAmendment is set from the same checkbox that ActionNew_SqlTable reads.
            if (this.formCompact.ctlAmendment.Checked)
                this.strAmendment = "F8A";
            else
                this.strAmendment = "F8N";
            this.f8Desc = f8Desc;
            // Receipts must be summed before disbursements. GetReceiptTotal sets dtCycleStart
            // through GetRLoans, and GetExpLoanPayments inside GetDisbursementTotal filters on it.
            f8Desc.decReceiptTotal = this.GetReceiptTotal();
            f8Desc.decDisbursementTotal = this.GetDisbursementTotal();
            // A new dialog replaces any earlier one, and it receives the description with both
            // totals already set.
            this.formDS_1 = new TrlDesk_Compact_DebtSettlement(this.context, this.formCompact);
            this.formDS_1.F8Desc = f8Desc;
            this.formDS_1.FormCompact = this.formCompact;
            // The dialog is modal, so execution waits here until it closes. base.ActionNew runs
            // only afterwards, so anything it triggers sees the values the user left in the dialog
            // controls.
            this.formDS_1.LaunchAsModalDialog();
            base.ActionNew();
            return;
        }

        /// <summary>
        /// Each invoice's outstanding balance is its FinalAmount, minus the sqlexpenditure2 amounts
        /// linked to it, plus its expenditure refunds dated up to the end period. A positive
        /// balance adds to TotalInvDebt and counts one creditor. A negative balance adds its
        /// absolute value to TotalInvOwed, and a zero balance counts nowhere.
        /// </summary>
        public void GetDebtInvoices()
        {
            decimal curAmount = 0;
            decimal curTotalExp = 0;
            decimal curRefund = 0;
            this.TotalInvDebt = 0;
            this.TotalInvOwed = 0;
            this.creditorNumberInv = 0;
            if (this.FECData.sqlinvoicefor.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Debt Totals", this.FECData.sqlinvoicefor.dtable.Rows.Count);

                for (int i = 0; i < this.FECData.sqlinvoicefor.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlinvoicefor.GetData(i);
                    curAmount = this.FECData.sqlinvoicefor.FinalAmount.Data;
                    curTotalExp = 0;
                    curRefund = 0;
                    // Scans every sqlexpenditure2 row for each invoice, matching by InvoiceId,
                    // with no date filter.
                    for (int j = 0; j < this.FECData.sqlexpenditure2.dtable.Rows.Count; j++)
                    {
                        this.FECData.sqlexpenditure2.GetData(j);
                        if (this.FECData.sqlexpenditure2.InvoiceId.Data == this.FECData.sqlinvoicefor.InvoiceId.Data)
                        {
                            curTotalExp += this.FECData.sqlexpenditure2.Amount.Data;
                        }
                    }

                    this.sqlexpenditurerefundDebt = new TrlCore_SqlTable_ExpenditureRefund(this.context, true);
                    // The refund query filters on one column against the end date and on another
                    // against this invoice's id. The 23:59:00 time on the end-period date keeps
                    // refunds from that last day, up to that minute.
                    this.sqlexpenditurerefundDebt.strWhere = "CL011646<=" + this.sqlexpenditurerefundDebt.WrapDate(this.formCompact.ctlEndPeriod.Value.ToString("MM/dd/yyyy") + " 23:59:00") + " AND CL011653=" + this.FECData.sqlinvoicefor.InvoiceId.Data;
                    this.sqlexpenditurerefundDebt.strOrder = "CL011646";
                    this.sqlexpenditurerefundDebt.SqlLoad(null);
                    if (this.sqlexpenditurerefundDebt.dtable.Rows.Count > 0)
                    {
                        for (int x = 0; x < this.sqlexpenditurerefundDebt.dtable.Rows.Count; x++)
                        {
                            this.sqlexpenditurerefundDebt.GetData(x);
                            curRefund += this.sqlexpenditurerefundDebt.Amount.Data;
                        }
                    }
                    // Example: FinalAmount 1000, matched expenditures 700 and refunds 50 give 350,
                    // which counts as debt and one creditor. Expenditures of 1100 with no refunds
                    // give -100, which adds 100 to TotalInvOwed.
                    curAmount = curAmount - curTotalExp + curRefund;
                    if (curAmount > 0)
                    {
                        this.TotalInvDebt += curAmount;
                        this.creditorNumberInv++;
                    }

                    if (curAmount < 0)
                    {
                        this.TotalInvOwed -= curAmount;
                    }
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// A loan's balance is its Amount minus the principal of every sqlloanpayment row with the
        /// same LoanId, with no date filter. A loan of 2000 with principal payments of 500 and 300
        /// leaves 1200, which adds to TotalLoanDebt and raises creditorNumberLn by one. Payments
        /// totalling 2100 leave -100, which adds 100 to TotalLoanOwed.
        /// </summary>
        public void GetDebtLoans()
        {
            decimal curAmount = 0;
            this.TotalLoanDebt = 0;
            this.TotalLoanOwed = 0;
            this.creditorNumberLn = 0;
            if (this.FECData.sqlloan.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Loan Debt Totals", this.FECData.sqlloan.dtable.Rows.Count);

                for (int i = 0; i < this.FECData.sqlloan.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlloan.GetData(i);
                    curAmount = this.FECData.sqlloan.Amount.Data;
                    for (int j = 0; j < this.FECData.sqlloanpayment.dtable.Rows.Count; j++)
                    {
                        this.FECData.sqlloanpayment.GetData(j);
                        if (this.FECData.sqlloanpayment.LoanId.Data == this.FECData.sqlloan.LoanId.Data)
                            curAmount -= this.FECData.sqlloanpayment.AmountPrincipal.Data;
                    }

                    if (curAmount > 0)
                    {
                        this.TotalLoanDebt += curAmount;
                        this.creditorNumberLn++;
                    }

                    if (curAmount < 0)
                        this.TotalLoanOwed -= curAmount;
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetDisbursementTotal
        /// </summary>
        public decimal GetDisbursementTotal()
        {
            // GetExpenditures must run before GetExpLoanPayments, because it resets
            // CycleTotalExpenditures to zero and GetExpLoanPayments then adds loan interest onto
            // it.
            this.GetExpenditures();
            this.GetTransfersOut();
            this.GetExpLoanPayments();
            this.GetExpCRefund();

            // Disbursements are expenditures (including loan interest) plus transfers out, loan
            // principal and contribution refunds.
            decimal field = 0;
            field += this.CycleTotalExpenditures;
            field += this.CycleTotalTransferOut;
            field += this.CycleTotalExpLoanPayment;
            field += this.CycleTotalrefund;
            return field;
        }

        public void GetExpCRefund()
        {
            // Sums every contribution refund row with no date check.
            this.CycleTotalrefund = 0;
            if (this.FECData.sqlcontributionrefund.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Contribution Refunds Total", this.FECData.sqlcontributionrefund.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlcontributionrefund.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlcontributionrefund.GetData(i);
                    this.CycleTotalrefund = this.CycleTotalrefund + this.FECData.sqlcontributionrefund.Amount.Data;
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetExpenditureRefund
        /// </summary>
        public void GetExpenditureRefund()
        {
            // Refunds dated on or after dtCycleStart add their Amount, and returned-check
            // expenditures dated on or after it add the negation of theirs. A refund of 100 and a
            // returned check of 40 give 60.
            this.CycleTotalExpRefunds = 0;
            int i;
            if (this.FECData.sqlexpenditurerefund.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Expenditure Refunds Total", this.FECData.sqlexpenditurerefund.dtable.Rows.Count);
                for (i = 0; i < this.FECData.sqlexpenditurerefund.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlexpenditurerefund.GetData(i);
                    if (this.FECData.sqlexpenditurerefund.Date.Data >= this.dtCycleStart)
                        this.CycleTotalExpRefunds += this.FECData.sqlexpenditurerefund.Amount.Data;
                }
            }

            if (this.FECData.sqlexpenditure.dtable.Rows.Count > 0)
            {
                for (i = 0; i < this.FECData.sqlexpenditure.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.SetProgress_Current("Expenditure Refunds", this.FECData.sqlexpenditure.dtable.Rows.Count);
                    this.FECData.sqlexpenditure.GetData(i);
                    // These returned-check rows are the ones GetExpenditures skips, so each
                    // expenditure counts in only one of the two totals.
                    if (this.FECData.sqlexpenditure.ReturnedCheck.Data)
                    {
                        if (this.FECData.sqlexpenditure.ExpenditureDate.Data >= this.dtCycleStart)
                            this.CycleTotalExpRefunds += Decimal.Negate(this.FECData.sqlexpenditure.Amount.Data);
                    }
                }

                return;
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetExpenditures
        /// </summary>
        public void GetExpenditures()
        {
            // Both lookup tables are reloaded on every call, before the scan.
            this.sqlinvoiceall.SqlLoad(null);
            this.sqlexpendituretype.SqlLoad(null);
            this.CycleTotalExpenditures = 0;
            if (this.FECData.sqlexpenditure.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Expenditures Total", this.FECData.sqlexpenditure.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlexpenditure.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlexpenditure.GetData(i);
                    if (!this.FECData.sqlexpenditure.ReturnedCheck.Data)
                    {
                        // The expenditure's InvoiceId gives an invoice type id, and that gives the
                        // itemized transaction code. Rows whose code is 24I are left out of the
                        // total, and no date filter applies here.
                        if (this.sqlexpendituretype.FindItemizedTransactionCode(this.sqlinvoiceall.FindTypeID(this.FECData.sqlexpenditure.InvoiceId.Data)) != "24I")
                        {
                            this.CycleTotalExpenditures += this.FECData.sqlexpenditure.Amount.Data;
                        }
                    }
                }
            }
            else
            {
                // An empty expenditure table is reported as a warning on the disclosure form, and
                // the total stays 0.
                this.formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "No Information for Form FEC 3 Expenditures");
            }

            return;
        }

        /// <summary>
        /// GetExpLoanPayments
        /// </summary>
        public void GetExpLoanPayments()
        {
            this.CycleTotalExpLoanPayment = 0;
            if (this.FECData.sqlloanpayment.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Loan Payments", this.FECData.sqlloanpayment.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlloanpayment.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlloanpayment.GetData(i);
                    // Only payments dated on or after dtCycleStart count. A payment of 100
                    // interest and 900 principal adds 100 to expenditures and 900 to loan
                    // payments.
                    if (this.FECData.sqlloanpayment.Date.Data >= this.dtCycleStart)
                    {
                        this.CycleTotalExpenditures += this.FECData.sqlloanpayment.AmountInterest.Data;
                        this.CycleTotalExpLoanPayment += this.FECData.sqlloanpayment.AmountPrincipal.Data;
                    }
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetRContribution
        /// </summary>
        public void GetRContribution()
        {
            this.CycleTotalContrib = 0;
            if (this.FECData.sqlcontribution.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Contributions Totals", this.FECData.sqlcontribution.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlcontribution.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlcontribution.GetData(i);
                    // Rows with PaymentMethodId 9 and rows flagged as exempt legal services are
                    // skipped. Every other contribution adds its Amount, with no date filter.
                    if (this.FECData.sqlcontribution.PaymentMethodId.Data == 9)
                        continue;
                    if (this.FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                    {
                        continue;
                    }
                    else
                    {
                        this.CycleTotalContrib += this.FECData.sqlcontribution.Amount.Data;
                    }
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetReceiptTotal
        /// </summary>
        public decimal GetReceiptTotal()
        {
            // GetRLoans runs before GetExpenditureRefund because it sets dtCycleStart, which the
            // refund sums compare against.
            this.GetRContribution();
            this.GetTransfersIn();
            this.GetRLoans();
            this.GetExpenditureRefund();
            this.GetROther();

            // Receipts are contributions plus transfers in, loans, expenditure refunds and other
            // receipts.
            decTotal = 0;
            decTotal += this.CycleTotalContrib;
            decTotal += this.CycleTotalTransferIn;
            decTotal += this.CycleTotalRLoans;
            decTotal += this.CycleTotalExpRefunds;
            decTotal += this.CycleTotalROther;

            return decTotal;
        }

        public void GetRLoans()
        {
            this.CycleTotalRLoans = 0;
            // The cycle bounds are refreshed from formCompact on every call; the other date checks
            // in this class depend on that.
            this.dtCycleStart = this.formCompact.dtcyclestart;
            this.dtEndPeriod = this.formCompact.dtendvalue;
            if (this.FECData.sqlloan.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Loan Total", this.FECData.sqlloan.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlloan.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlloan.GetData(i);
                    // The date range is half-open: a loan dated exactly at dtCycleStart counts,
                    // but one dated exactly at dtEndPeriod does not.
                    if (this.FECData.sqlloan.Date.Data >= this.dtCycleStart && this.FECData.sqlloan.Date.Data < this.dtEndPeriod)
                    {
                        this.CycleTotalRLoans += this.FECData.sqlloan.Amount.Data;
                    }
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetROther
        /// </summary>
        public void GetROther()
        {
            // Sums every receipt row's Amount with no date check.
            this.CycleTotalROther = 0;
            if (this.FECData.sqlreceipt.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Receipts Total", this.FECData.sqlreceipt.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqlreceipt.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqlreceipt.GetData(i);
                    this.CycleTotalROther += this.FECData.sqlreceipt.Amount.Data;
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetTransfersIn
        /// </summary>
        public void GetTransfersIn()
        {
            // Sums every transfer-in row with no date check.
            this.CycleTotalTransferIn = 0;
            if (this.FECData.sqltransferin.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Transfers In", this.FECData.sqltransferin.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqltransferin.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqltransferin.GetData(i);
                    this.CycleTotalTransferIn += this.FECData.sqltransferin.Amount.Data;
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// GetTransfersOut
        /// </summary>
        public void GetTransfersOut()
        {
            // Sums every transfer-out row with no date check.
            this.CycleTotalTransferOut = 0;
            if (this.FECData.sqltransferout.dtable.Rows.Count > 0)
            {
                this.formDisclosure.SetProgress_Current("Transfer Out Total", this.FECData.sqltransferout.dtable.Rows.Count);
                for (int i = 0; i < this.FECData.sqltransferout.dtable.Rows.Count; i++)
                {
                    this.formDisclosure.GetProgress_Current();
                    this.FECData.sqltransferout.GetData(i);
                    this.CycleTotalTransferOut += this.FECData.sqltransferout.Amount.Data;
                }
            }
            else
            {
            }

            return;
        }

        /// <summary>
        /// PrepareGrid
        /// </summary>
        public override void PrepareGrid()
        {
            // Columns appear in creation order, with the include column first.
            this.Datagridunit.CreateIncludeColumn();
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.F8_Identity, "ID", 30);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.F8_RptId, "Rpt ID", 30);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_01_oldF8_01, "Form Type", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_02_oldF8_02, "Filer Fec Committee Id", 60);
            // Freeze is called right after the identifying columns (include, ID, report id, form
            // type and committee id), before the name and address columns.
            this.Datagridunit.Freeze();
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_03_oldF8_03, "Committee Name", 100);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_04_oldF8_04, "Street 1", 120);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_05_oldF8_05, "Street 2", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_06_oldF8_06, "City", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_07_oldF8_07, "State", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_08_oldF8_08, "Zip Code", 70);
            // Each currency column created with Format2 is followed by ActivateSummary_Total. The
            // count, date and Y/N columns are not.
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_09_oldF8_09, "Cash on Hand", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_10_oldF8_10, "Ending Date", 60);
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_11_oldF8_11, "Liquidated Assets", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_12_oldF8_12, "Total Assets", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_13_oldF8_13, "Receipts - year to date", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_14_oldF8_14, "Disbursements - year to date", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_15_oldF8_15, "Total Debts", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_16_oldF8_16, "Total Creditors", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_17_oldF8_17, "Creditors in Part II", 60);
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_18_oldF8_18, "Total Debts in Part II", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlform8.newF8_19_oldF8_19, "Total to be Paid", 80);
            this.Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_20_oldF8_20, "Terminating Activities", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_21_oldF8_21, "Termination Date", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_22_oldF8_22, "Multiple Authorized Committees", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_23_oldF8_23, "Names and Ids", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_24_oldF8_24, "Sufficient Funds", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_25_oldF8_25, "Plan for obtaining funds", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_26_oldF8_26, "Previous Debt Settlement Plans", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_27_oldF8_27, "Residual Funds", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_28_oldF8_28, "Plans for Residual Funds", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_29_oldF8_29, "Sufficient Funds for Part III", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_30_oldF8_30, "Plans to obtain funds for Part III debt", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8Unu_oldF8_31, "Treasurer", 60);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_31_oldF8_31_derived, "Treasurer Last Name", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_32_oldF8_31_derived, "Treasurer First Name", 80);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_33_oldF8_31_derived, "Treasurer Middle Name", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_34_oldF8_31_derived, "Treasurer Prefix", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_35_oldF8_31_derived, "Treasurer Suffix", 50);
            this.Datagridunit.CreateTextBoxColumn(this.sqlform8.newF8_36_oldF8_32, "Date", 60);
            // Fixed panel width, independent of the total width of the columns.
            this.Datagridunit.Width = 515;
        }

        /// <summary>
        /// PreparePanel
        /// </summary>
        public override void PreparePanel()
        {
            // Positions are offsets on the shared layout cursor, so each += moves the next control
            // relative to the last one. Reordering these lines shifts every later control.
            this.layout = base.Layout_Ext_GridPanel;
            this.layout.x += 8;
            this.layout.y += 10;
            this.layout.OpenColumn();
            this.layout.y += 5;
            this.layout.OpenGroup("FEC Report Text");
            this.layout.y += 5;
            this.ctlTextBox1 = this.layout.CreateTextBox("Text id", 100, 400);
            this.layout.x += 140;
            this.layout.y += 3;
            // The click goes straight to formDisclosure, so formDisclosure must be assigned before
            // this runs.
            this.ctlSave = this.layout.CreateButton("Save Text", new EventHandler(this.formDisclosure.OnClick_SaveFORMText));
            this.layout.CloseGroup();
            this.layout.CloseColumn();

            return;
        }

        /// <summary>
        /// PrepareTable
        /// </summary>
        public override void PrepareTable()
        {
            // The base table must be a TrlCore_SqlTable_FEC_Form8, or the cast throws
            // InvalidCastException. Everything that uses sqlform8 depends on this having run.
            this.sqlform8 = (TrlCore_SqlTable_FEC_Form8)base.sqltable;
        }

        /// <summary>
        /// Must be called before a new row is built, since ActionNew_SqlTable_Data reads RecordID
        /// from this report table.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
