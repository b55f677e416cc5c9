/*
 * Prints a reconciliation of one account for the TrlDesk_Card_Account that launched it. Run shows
 * the account's current balance as a starting line, then lists uncleared payments and uncleared
 * deposits. Both lists are queried on the same transaction table through GetSql_DetailLines and
 * ordered by date. Each section and the report close with totals read from the card's controls
 * rather than summed from the lines. Launch must set cardAccount before Run, because both Run and
 * GetSql_DetailLines read it.
 */
using System;
using TrlCore;
using System.Data;
using ExtDeskNet;
using ExtCore;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Reconcile : TrlDesk_PrintDocument
    {
        public string  bodystyle, election;
        /// <summary>
        /// Set only by Launch, from the sender.
        /// </summary>
        TrlDesk_Card_Account cardAccount;
        /// <summary>
        /// One transaction table serves both queries; Run clears it between them.
        /// </summary>
        TrlCore_SqlTable_Transaction sqltransaction;


        public TrlCore.TrlCore_Context context
        {
            get { return base.context; }
        }
        public TrlDesk_PrintDoc_Reconcile(TrlCore_Context context)
            : base(context)
        {

            sqltransaction = new TrlCore_SqlTable_Transaction(context);

            ReportId = 53218;
            ReportPreferenceVersion = 1;
            ProcessPreferences();
        }

        /// <summary>
        /// Adds conditions for this account's transactions that are neither cleared nor voided and
        /// whose memo does not start with "MEMO:" or "Starting Bal". It then narrows to non-zero
        /// deposits when flg1 is true, or non-zero payments when it is false. Only the string from
        /// the last call is returned; Run discards it and loads sqltransaction right after calling
        /// this.
        /// </summary>
        public string GetSql_DetailLines(bool flg1)
        {
            string strRet = "";

            strRet = sqltransaction.AltWhere(sqltransaction.AccountId, "=", cardAccount.sqlaccount.AccountId.Data);
            strRet = sqltransaction.AltWhereAnd(sqltransaction.Cleared, "=", false);
            strRet = sqltransaction.AltWhereAnd(sqltransaction.Voided, "=", false);
            strRet = sqltransaction.AltWhereAnd(sqltransaction.Memo, " not like ", "MEMO:%");
            strRet = sqltransaction.AltWhereAnd(sqltransaction.Memo, " not like ", "Starting Bal%");

            if (flg1)
            {
               strRet = sqltransaction.AltWhereAnd(sqltransaction.DepositAmount, "<>", System.Decimal.Zero);
            }
            else
            {
                strRet = sqltransaction.AltWhereAnd(sqltransaction.PaymentAmount, "<>", System.Decimal.Zero);
            }
            return strRet;

        }

        /// <summary>
        /// The sender is cast to TrlDesk_Card_Account, so launching from any other sender throws
        /// InvalidCastException.
        /// </summary>
        new public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Reconcile docObj = new TrlDesk_PrintDoc_Reconcile(context);

            docObj.cardAccount = (TrlDesk_Card_Account)sender;

            TrlDesk_PrintDocument.Launch(sender, docObj);
        }
        public override bool Run()
        {
            TrlDesk_PrintObj_Reconcile printObj;
            // decimal.MinValue is what this method puts in the amount column that does not apply
            // to a line; the starting balance fills only one of the two.
            decimal dec1, decUnclearedPay=decimal.MinValue, decUnclearedDep=decimal.MinValue;

            try
            {


                //-------Filter for all non cleared transactions----------
                sqltransaction.JoinOuter_TransactionType();
                // The joined transaction type column is ensured in the selection so each detail
                // line can print it.
                sqltransaction.SelectAll();
                sqltransaction.EnsureSelected(sqltransaction.sqlTransactionType.TransactionType);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                // The report header carries the account name in SectionType.
                printObj.SectionType = cardAccount.sqlaccount.AccountName.Text;
                printObj.bodystyle = "report header";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "section header";
                printObj.SectionType = "Starting Balance (per Trail Blazer - book)";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                printObj.bodystyle = "body";
                // The sign of the current balance picks the column: -125.50 puts 125.50 in the
                // payments column, while 300 or 0 goes into the deposits column unchanged.
                dec1 = cardAccount.ctlCurrentBalance.Data;
                if (dec1 < 0)
                {
                    decUnclearedPay = decimal.Negate(dec1);
                }
                else
                {
                    decUnclearedDep = dec1;
                }

                printObj.Name = "Starting Balance (per Trail Blazer - book)";
                printObj.UnclearedDepAmt = decUnclearedDep;
                printObj.UnclearedPayAmt = decUnclearedPay;
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "new line";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "section header";
                printObj.SectionType = "Uncleared Payments/Debits";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                AddPrintObjects(printObj);

                // Payments first: non-zero payment amounts that are neither cleared nor voided,
                // ordered by date.
                GetSql_DetailLines(false);
                sqltransaction.SetOrder(sqltransaction.Date);
                sqltransaction.SqlLoad();

                for (int i = 0; i < sqltransaction.dtable.Rows.Count; i++)
                {
                    sqltransaction.GetData(i);

                    printObj = new TrlDesk_PrintObj_Reconcile(context);
                    printObj.Clear();
                    printObj.bodystyle = "body";
                    // An empty payee falls back to the memo text.
                    if(sqltransaction.Payee.Text == "")
                     printObj.Name = sqltransaction.Memo.Text;
                    else
                    printObj.Name = sqltransaction.Payee.Text;
                    printObj.CheckNumber = sqltransaction.CheckNumber.Text;
                    printObj.UnclearedPayAmt = sqltransaction.PaymentAmount.Data;
                    printObj.UnclearedDepAmt = decimal.MinValue;
                    // In this custom format "/" is replaced by the current culture's date
                    // separator.
                    printObj.TransactionDate = sqltransaction.Date.Data.ToString("MM/dd/yyyy");
                    printObj.TransactionType = sqltransaction.sqlTransactionType.TransactionType.Text;
                    AddPrintObjects(printObj);
                }

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                printObj.bodystyle = "section footer";
                printObj.SectionType = "Uncleared Payments/Debits";
                // The section total comes from the card's uncleared checks figure, not from the
                // lines above, so the two agree only if that figure matches the query.
                printObj.UnclearedPayAmt = cardAccount.ctlUnclearedChecks.Data;
                AddPrintObjects(printObj);


                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "new line";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "section header";
                printObj.SectionType = "Uncleared Deposits/Credits";
                AddPrintObjects(printObj);

                // Cleared before the deposit query is built on the same object that held the
                // payment query.
                sqltransaction.Clear();
                GetSql_DetailLines(true);
                sqltransaction.SetOrder(sqltransaction.Date);
                sqltransaction.SqlLoad();

                for (int i = 0; i < sqltransaction.dtable.Rows.Count; i++)
                {
                    sqltransaction.GetData(i);
                    printObj = new TrlDesk_PrintObj_Reconcile(context);
                    printObj.Clear();
                    printObj.bodystyle = "body";
                    if (sqltransaction.Payee.Text == "")
                        printObj.Name = sqltransaction.Memo.Text;
                    else
                        printObj.Name = sqltransaction.Payee.Text;
                    printObj.CheckNumber = sqltransaction.CheckNumber.Text;
                    printObj.UnclearedDepAmt = sqltransaction.DepositAmount.Data;
                    printObj.UnclearedPayAmt = decimal.MinValue;
                    printObj.TransactionDate = sqltransaction.Date.Data.ToString("MM/dd/yyyy");
                    printObj.TransactionType = sqltransaction.sqlTransactionType.TransactionType.Text;

                    AddPrintObjects(printObj);
                }

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                printObj.bodystyle = "section footer";
                printObj.SectionType = "Uncleared Deposits/Credits";
                // The deposit section total is likewise taken from the card.
                printObj.UnclearedDepAmt = cardAccount.ctlUnclearedDeposits.Data;
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.bodystyle = "new line";
                AddPrintObjects(printObj);

                printObj = new TrlDesk_PrintObj_Reconcile(context);
                printObj.Clear();
                printObj.bodystyle = "report footer";
                printObj.UnclearedPayAmt = cardAccount.ctlUnclearedChecks.Data;
                printObj.UnclearedDepAmt = cardAccount.ctlUnclearedDeposits.Data;
                // The closing line sets both uncleared totals beside the card's cleared balance.
                printObj.UnclearedTotal = cardAccount.ctlClearedBalance.Data;
                AddPrintObjects(printObj);

                
            }
            finally
            {
            }

            // No path in Run sets Cancel; it returns false once every section is added.
            return false;
        }

    }
}
