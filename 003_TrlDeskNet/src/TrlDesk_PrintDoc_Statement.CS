#region Using directives

using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
#endregion
namespace TrlDeskNet
{
    public class TrlDesk_PrintDoc_Statement : TrlDesk_PrintDocument
    {
        // Hold on to values
        public bool newHeader;
        public decimal contributions;
        public decimal contributionsTtl;
        public decimal ctrRefunds;
        public decimal ctrRefundsTtl;
        public decimal expenditures;
        public decimal expendituresTtl;
        public decimal expRefunds;
        public decimal expRefundsTtl;
        public decimal lnPayments;
        public decimal lnPaymentsTtl;
        public decimal loans;
        public decimal loansTtl;
        public decimal Receipts;
        public decimal ReceiptsTtl;        
        public decimal TransfersIn;
        public decimal TransfersInTtl;
        public decimal TransfersOut;
        public decimal TransfersOutTtl;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodyStyle;
        public string day;
        public string month;
        public  TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }
        public TrlDesk_PrintDoc_Statement(TrlCore_Context context) 
            : base(context)
        {
            this.ReportId = 53220;
            this.ReportPreferenceVersion = 1;

            ProcessPreferences();
        }
        public static void Launch(object sender, System.EventArgs eventargs)
        {

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_PrintDoc_Statement printdocument = new TrlDesk_PrintDoc_Statement(context);
 
            TrlDesk_PrintDocument.Launch(sender, printdocument);
        }
        // Run() is called when the user selects the Print or Run toolstrip button.
        public override bool Run()
        {
            // First run a date-entry card
            TrlDesk_Compact_Report_DateStartStop cardentry1; // Date begin and range
            cardentry1 = new TrlDesk_Compact_Report_DateStartStop(context, null);
            cardentry1.LaunchAsModalDialog();

            try
            {
                // If the operator cancelled, return true to cancel this report and close
                if (cardentry1.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.Cancel = true;
                    return true;
                }

                TrlDesk_Card_Reports_Data card;
                decimal cont = 0m;
                decimal ctrrefund = 0m;
                decimal exp = 0m;
                decimal exprefund = 0m;
                decimal lnpayment = 0m;
                decimal loan = 0m;
                decimal receipt = 0m;
                decimal transferin = 0m;
                decimal transferout = 0m;
                decimal decSpacer;
                decimal decTemp2;
                decimal decTemp3;
                decimal decBeginningBalanceAmt = 0m;
                ExtCore_SqlConn sqlconn = null;      // Default sqlconnection to be used by the sql objects.
                card = new TrlDesk_Card_Reports_Data(context, cardentry1);
                TrlCore_SqlTable_Transaction sqltransaction = new TrlCore_SqlTable_Transaction(context);
                int index;
                TrlCore_SqlTable_ExpenditureCategory sqlexpcat = new TrlCore_SqlTable_ExpenditureCategory(context);
                TrlDesk_PrintObj_Statement printobjheader;
                card.Rpt_Statement();

                DateTime dateend = DateTime.Parse(cardentry1.DateTo.ToString("d"));
                dateend = dateend.AddDays(1);
                DateTime datebegin = DateTime.Parse(cardentry1.DateFrom.ToString("d"));
                printobjheader = new TrlDesk_PrintObj_Statement(context);
                printobjheader.bodyStyle = "header";
                printobjheader.dtBegin = cardentry1.DateFrom;
                printobjheader.dtEnd = cardentry1.DateTo;
                base.AddPrintObjects(printobjheader);

                //================================================================================================
                //    Compute Starting Balance
                //    Compute Starting Balance
                //================================================================================================

                //==============================citds
                cont = 0;
                card.sqlcontribution.strWhere = "CL010568<'" + datebegin.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere += " AND (CL050670=0)";
                cont = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "contributionsTtl  |" + cont.ToString(), ExtCore_Debug.GetSourceLoc());
                card.sqlcontribution.strWhere = "CL010568<'" + datebegin.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=4)";
                decSpacer = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decSpacer *= -1;
                card.sqlcontribution.strWhere = "CL010568<'" + datebegin.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=9)";
                decTemp2 = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decTemp2 *= -1;
                card.sqlcontribution.strWhere = "CL010568<'" + datebegin.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=10)";
                decTemp3 = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decTemp3 *= -1;
                
                ((TrlCore_SqlTable_ContributionRefund)card.sqlcontributionrefund).strWhere = "CL010602<'" + datebegin.ToString("d") + "'";
                ctrrefund = ((TrlCore_SqlTable_ContributionRefund)card.sqlcontributionrefund).GetSumDecimal(sqlconn, "CL010598");
                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere = "CL011011<'" + datebegin.ToString("d") + "'";
                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere += " AND CL007848 <> 1";
                
                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere = ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere + " AND (TB011331.CL01135 =TB011007.CL011018 AND CL01135  <> 4)";
                exp = ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).GetSumDecimal(sqlconn, "CL011008");

                ((TrlCore_SqlTable_ExpenditureRefund)card.sqlexpenditurerefund).strWhere = "CL011646<'" + datebegin.ToString("d") + "'";
                exprefund = ((TrlCore_SqlTable_ExpenditureRefund)card.sqlexpenditurerefund).GetSumDecimal(sqlconn, "CL011644");
                ((TrlCore_SqlTable_Loan)card.sqlloan).strWhere = "CL011613<'" + datebegin.ToString("d") + "'";
                loan = ((TrlCore_SqlTable_Loan)card.sqlloan).GetSumDecimal(sqlconn, "CL011609");
                ((TrlCore_SqlTable_LoanPayment)card.sqlloanpayment).strWhere = "CL011680<'" + datebegin.ToString("d") + "'";
                lnpayment = ((TrlCore_SqlTable_LoanPayment)card.sqlloanpayment).GetSumDecimal(sqlconn, "CL011678");
                ((TrlCore_SqlTable_Receipt)card.sqlreceipt).strWhere = "CL011512<'" + datebegin.ToString("d") + "'";
                receipt = ((TrlCore_SqlTable_Receipt)card.sqlreceipt).GetSumDecimal(sqlconn, "CL011510");
                ((TrlCore_SqlTable_TransferIn)card.sqltransferin).strWhere = "CL011550<'" + datebegin.ToString("d") + "'";
                transferin = ((TrlCore_SqlTable_TransferIn)card.sqltransferin).GetSumDecimal(sqlconn, "CL011548");
                ((TrlCore_SqlTable_TransferOut)card.sqltransferout).strWhere = "CL011573<'" + datebegin.ToString("d") + "'";
                transferout = ((TrlCore_SqlTable_TransferOut)card.sqltransferout).GetSumDecimal(sqlconn, "CL011571");
                decimal decTotalSourcesofCash = cont + decSpacer + decTemp2 + decTemp3 + exprefund + loan + receipt + transferin;
                decimal decTotalUsesofCash = ctrrefund + exp + lnpayment + transferout;
                decimal decNetCashFromOperations = decTotalSourcesofCash - decTotalUsesofCash;
                sqltransaction.strWhere = "(CL011374='Starting Balance')";
                decBeginningBalanceAmt = ((TrlCore_SqlTable_Transaction)sqltransaction).GetSumDecimal(sqlconn, "CL011373");
                decBeginningBalanceAmt = decBeginningBalanceAmt + decNetCashFromOperations;

                //================================================================================================
                //    Compute Scenario
                //    Compute Scenario
                //================================================================================================
                //==============citds
                cont = 0;
                card.sqlcontribution.strWhere = "CL010568>='" + datebegin.ToString("d") + "' AND " + "CL010568<'" + dateend.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere += " AND (CL050670=0)";
                cont = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                
                card.sqlcontribution.strWhere = "CL010568>='" + datebegin.ToString("d") + "' AND " + "CL010568<'" + dateend.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=4)";
                decSpacer = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decSpacer *= -1;
                card.sqlcontribution.strWhere = "CL010568>='" + datebegin.ToString("d") + "' AND " + "CL010568<'" + dateend.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=9)";
                decTemp2 = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decTemp2 *= -1;
                card.sqlcontribution.strWhere = "CL010568>='" + datebegin.ToString("d") + "' AND " + "CL010568<'" + dateend.ToString("d") + "'";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010796=" + context.global.sqlcommitteeLogon.CommitteeId.Data + ")";
                card.sqlcontribution.strWhere = card.sqlcontribution.strWhere + " AND (CL010582=10)";
                decTemp3 = ((TrlCore_SqlTable_Contribution)card.sqlcontribution).GetSumDecimal(sqlconn, "CL010557");
                decTemp3 *= -1;
                ((TrlCore_SqlTable_ContributionRefund)card.sqlcontributionrefund).strWhere = "CL010602>='" + datebegin.ToString("d") + "' AND " + "CL010602<'" + dateend.ToString("d") + "'";
                ctrrefund = ((TrlCore_SqlTable_ContributionRefund)card.sqlcontributionrefund).GetSumDecimal(sqlconn, "CL010598");
                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere = "CL011011>='" + datebegin.ToString("d") + "' AND " + "CL011011<'" + dateend.ToString("d") + "'";
                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere += " AND CL007848 <> 1";

                ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere = ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).strWhere + " AND (TB011331.CL01135 =TB011007.CL011018 AND CL01135  <> 4)";
                exp = ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).GetSumDecimal(sqlconn, "CL011008");
                ((TrlCore_SqlTable_ExpenditureRefund)card.sqlexpenditurerefund).strWhere = "CL011646>='" + datebegin.ToString("d") + "' AND " + "CL011646<'" + dateend.ToString("d") + "'";
                exprefund = ((TrlCore_SqlTable_ExpenditureRefund)card.sqlexpenditurerefund).GetSumDecimal(sqlconn, "CL011644");
                ((TrlCore_SqlTable_Loan)card.sqlloan).strWhere = "CL011613>='" + datebegin.ToString("d") + "' AND " + "CL011613<'" + dateend.ToString("d") + "'";
                loan = ((TrlCore_SqlTable_Loan)card.sqlloan).GetSumDecimal(sqlconn, "CL011609");
                ((TrlCore_SqlTable_LoanPayment)card.sqlloanpayment).strWhere = "CL011680>='" + datebegin.ToString("d") + "' AND " + "CL011680<'" + dateend.ToString("d") + "'";
                lnpayment = ((TrlCore_SqlTable_LoanPayment)card.sqlloanpayment).GetSumDecimal(sqlconn, "CL011678");
                ((TrlCore_SqlTable_Receipt)card.sqlreceipt).strWhere = "CL011512>='" + datebegin.ToString("d") + "' AND " + "CL011512<'" + dateend.ToString("d") + "'";
                receipt = ((TrlCore_SqlTable_Receipt)card.sqlreceipt).GetSumDecimal(sqlconn, "CL011510");
                ((TrlCore_SqlTable_TransferIn)card.sqltransferin).strWhere = "CL011550>='" + datebegin.ToString("d") + "' AND " + "CL011550<'" + dateend.ToString("d") + "'";
                transferin = ((TrlCore_SqlTable_TransferIn)card.sqltransferin).GetSumDecimal(sqlconn, "CL011548");
                ((TrlCore_SqlTable_TransferOut)card.sqltransferout).strWhere = "CL011573>='" + datebegin.ToString("d") + "' AND " + "CL011573<'" + dateend.ToString("d") + "'";
                transferout = ((TrlCore_SqlTable_TransferOut)card.sqltransferout).GetSumDecimal(sqlconn, "CL011571");

                decTotalSourcesofCash = cont + decSpacer + decTemp2 + decTemp3 + exprefund + loan + receipt + transferin;
                decTotalUsesofCash = ctrrefund + exp + lnpayment + transferout;
                decimal decTotalDifferenceDollars = decTotalSourcesofCash - decTotalUsesofCash;
                decimal decTotalRollOverDollars = decBeginningBalanceAmt + decTotalDifferenceDollars;

                printobjheader = new TrlDesk_PrintObj_Statement(context);
                printobjheader.bodyStyle = "body3";
                printobjheader.month = ":: End ::";
                printobjheader.decBeginningBalance = decBeginningBalanceAmt;
                printobjheader.contributionsTtl = cont;
                printobjheader.contributionsInKindTtl = decSpacer;
                printobjheader.contributionsTransferInTtl = decTemp2;
                printobjheader.contributionsPartnerTtl = decTemp3;
                printobjheader.ctrRefundsTtl = ctrrefund;
                printobjheader.expendituresTtl = exp;
                printobjheader.expRefundsTtl = exprefund;
                printobjheader.loansTtl = loan;
                printobjheader.lnPaymentsTtl = lnpayment;
                printobjheader.ReceiptsTtl = receipt;
                printobjheader.TransfersInTtl = transferin;
                printobjheader.TransfersOutTtl = transferout;
                printobjheader.totalsourcesofcash = decTotalSourcesofCash;
                printobjheader.totalusesofcash = decTotalUsesofCash;
                printobjheader.netcashfromoperations = decTotalDifferenceDollars;
                printobjheader.decEndingBalance = decTotalRollOverDollars;
                base.AddPrintObjects(printobjheader);

                //==============================expense breakdown
                sqlexpcat.SelectAll();
                sqlexpcat.SetOrder(sqlexpcat.ExpenditureCategoryDescription);
                sqlexpcat.SqlLoad(sqlconn);
                card.sqlexpenditure.Join_Invoice();
                printobjheader = new TrlDesk_PrintObj_Statement(context);
                printobjheader.bodyStyle = "expensebreakdown";
                base.AddPrintObjects(printobjheader);
                decimal decBkdTtl = 0;

                for (index = 0; (index < sqlexpcat.dtable.Rows.Count); index++)
                {
                    sqlexpcat.GetData(index);
                    card.sqlexpenditure.strWhere = "CL011011>='" + datebegin.ToString("d") + "' AND " + "CL011011<'" + dateend.ToString("d") + "'";
                    card.sqlexpenditure.strWhere += " AND CL007848 <> 1";
                    card.sqlexpenditure.strWhere = card.sqlexpenditure.strWhere + " AND (CL010991=" + sqlexpcat.ExpenditureCategoryId.Data + ")";
                    card.sqlexpenditure.strWhere = card.sqlexpenditure.strWhere + " AND (TB011331.CL01135 =TB011007.CL011018 AND CL01135  <> 4)";
                    exp = ((TrlCore_SqlTable_Expenditure)card.sqlexpenditure).GetSumDecimal(sqlconn, "CL011008");

                    if (exp != 0)
                    {
                        decBkdTtl += exp;
                        printobjheader = new TrlDesk_PrintObj_Statement(context);
                        printobjheader.bodyStyle = "body4";
                        printobjheader.expenditureCategoryDescription = sqlexpcat.ExpenditureCategoryDescription.Text;
                        printobjheader.expenditures = exp;
                        base.AddPrintObjects(printobjheader);
                    }
                }
                printobjheader = new TrlDesk_PrintObj_Statement(context);
                printobjheader.bodyStyle = "expensebreakdownfooter";
                printobjheader.expendituresTtl = decBkdTtl;
                base.AddPrintObjects(printobjheader);
            }
            finally
            {
                cardentry1.FreeResources();    // Close sql connections
            }
            return (false);
        }
    }
}
