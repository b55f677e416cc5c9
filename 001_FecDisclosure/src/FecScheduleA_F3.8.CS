using System;
using System.Data;
using System.Text;

namespace FecDisclosure
{
    //This is the TrailBlazer class to store FecScheduleA_F3 data and then create JSON data for the FecReport.
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        //This processes partnership contribution records and creates records for export in JSON format.
        public void Get_Contributions_Partnership(int intId)
        {
            //Prepare the SQL table if it does not exist yet.
            if (sqlcontribution_Partnership == null)
            {
                PrepareTable_PartnershipContributions();
            }

            sqlcontribution_Partnership.SqlClear();

            foreach (DataRowView rowView in FecReport.ContributionsByPartnerCtrId.FindRows(intId))
            {
                DataRow CommitteeRow = rowView.Row;

                //Only process unlinked partners.
                if (SqlContribution.CommitteeId.GetData(CommitteeRow) <= 1)
                {

                    sqlcontribution_Partnership.sqlvoter.ContactId.CopyData(SqlContribution.sqlvoter.ContactId, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.ContributorTypeId.CopyData(SqlContribution.sqlvoter.ContributorTypeId, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.Employer.CopyText(SqlContribution.sqlvoter.Employer, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.Occupation.CopyText(SqlContribution.sqlvoter.Occupation, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.FirstName.CopyText(SqlContribution.sqlvoter.FirstName, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.LastName.CopyText(SqlContribution.sqlvoter.LastName, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.Suffix.CopyText(SqlContribution.sqlvoter.Suffix, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.Title.CopyText(SqlContribution.sqlvoter.Title, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.EntityFilerId.CopyText(SqlContribution.sqlvoter.EntityFilerId, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.CandidateXid.CopyData(SqlContribution.sqlvoter.CandidateXid, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.MiddleName.CopyText(SqlContribution.sqlvoter.MiddleName, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street2, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3.CopyText(SqlContribution.sqlvoter.sqladdressHome.Street3, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.CopyText(SqlContribution.sqlvoter.sqladdressHome.City, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.CopyText(SqlContribution.sqlvoter.sqladdressHome.State, CommitteeRow);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.CopyText(SqlContribution.sqlvoter.sqladdressHome.ZipCode, CommitteeRow);

                    sqlcontribution_Partnership.Amount.CopyData(SqlContribution.Amount, CommitteeRow);
                    sqlcontribution_Partnership.AmountAfterRefunds.CopyData(SqlContribution.AmountAfterRefunds, CommitteeRow);
                    sqlcontribution_Partnership.CandidateXId.CopyData(SqlContribution.CandidateXId, CommitteeRow);
                    sqlcontribution_Partnership.CheckNumber.CopyText(SqlContribution.CheckNumber, CommitteeRow);
                    sqlcontribution_Partnership.CommitteeId.CopyData(SqlContribution.CommitteeId, CommitteeRow);
                    sqlcontribution_Partnership.ContributionDate.CopyData(SqlContribution.ContributionDate, CommitteeRow);
                    sqlcontribution_Partnership.ContributionId.CopyData(SqlContribution.ContributionId, CommitteeRow);
                    sqlcontribution_Partnership.ElectionId.CopyData(SqlContribution.ElectionId, CommitteeRow);
                    sqlcontribution_Partnership.ForceItemization.CopyData(SqlContribution.ForceItemization, CommitteeRow);
                    sqlcontribution_Partnership.MemoText.CopyText(SqlContribution.MemoText, CommitteeRow);
                    sqlcontribution_Partnership.NonMonetaryDescription.CopyText(SqlContribution.NonMonetaryDescription, CommitteeRow);
                    sqlcontribution_Partnership.PartnerCtrId.CopyData(SqlContribution.PartnerCtrId, CommitteeRow);
                    sqlcontribution_Partnership.PartnerCtrPercentage.CopyData(SqlContribution.PartnerCtrPercentage, CommitteeRow);
                    sqlcontribution_Partnership.PaymentMethodId.CopyData(SqlContribution.PaymentMethodId, CommitteeRow);
                    sqlcontribution_Partnership.ContactId.CopyData(SqlContribution.ContactId, CommitteeRow);
                    sqlcontribution_Partnership.Reattributed.CopyData(SqlContribution.Reattributed, CommitteeRow);
                    sqlcontribution_Partnership.Redesignated.CopyData(SqlContribution.Redesignated, CommitteeRow);
                    sqlcontribution_Partnership.sqlelection.ElectionFECCode.CopyText(SqlContribution.sqlelection.ElectionFECCode, CommitteeRow);
                    sqlcontribution_Partnership.sqlelection.ElectionName.CopyText(SqlContribution.sqlelection.ElectionName, CommitteeRow);
                    sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.CopyData(SqlContribution.sqlelection.IsRecountCycleFund, CommitteeRow);
                    sqlcontribution_Partnership.CreateDataRow();
                }
            }

            formTypex = "PARTNERSHIP";
            if (sqlcontribution_Partnership.dtable.Rows.Count > 0)
            {
                for (int i = 0; i < sqlcontribution_Partnership.dtable.Rows.Count; i++)
                {
                    sqlcontribution_Partnership.GetData(i);
                    EntityType = "";

                    //Only perform the totaling is not in performance mode
                    if (!FecReport.PerformanceMode)
                    {
                        FindAggregate_Partnership();
                    }

                    if (sqlcontribution_Partnership.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                    {
                        {
                            // Most of these entities will comply with the following requirements:
                            // entity_type_code of “ind”, “org”, “can”, “pac”, “com”, or “pty.”
                            // entity_type_code of “ind”, “org”, or “can” for aggregate totals for
                            // receipts not over $200;

                            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
                            {
                                case 1:
                                case 5:  //Individual (Except Candidate)
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "IND";
                                    TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;


                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        if (AggregateAmount_Partnership > SqlDisc.FECContributionItemizedLevel.Data ||
                                             sqlcontribution_Partnership.ForceItemization.Data)
                                        {
                                            Get_Contributions_CreateRecord();
                                        }


                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 3:   //Business/Other
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "ORG";
                                    TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }  //Since there is no itemization level for an organization.
                                    break;

                                case 6:  //Candidate
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "CAN";
                                    TranID = "SA11D-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 8:  //PAC
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "PAC";
                                    TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 20:  //Committee
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "COM";
                                    TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 4:  //Campaign Committee
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "CCM";
                                    TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 7:  //Party/PAC
                                    formTypex = "PARTNERSHIP";
                                    EntityType = "CCM";
                                    TranID = "SA11B-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();
                                    {
                                        //Store the last value to return.
                                        var existingAggregatePartnership = AggregateAmount_Partnership;

                                        AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);
                                        Get_Contributions_CreateRecord();

                                        //Put it back!
                                        AggregateAmount_Partnership = existingAggregatePartnership;
                                    }
                                    break;

                                case 2:
                                default:
                                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Contributions_Partnership"), formTypex, "Error: Contributor type ID not set. Please verify voter.", sqlcontribution_Partnership.sqlvoter);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        //This collects expenditures that used credit cards to add to the itemized list as this commiittee is paying for it.
        public void Get_Expenditures()
        {
            // Get_Expenditures
            int intLastExpenditureId = 0;
            int intLastContactId = 0;
            int count = 1;
            AggregateAmount = 0;
            AggregateAmountExpenditure = 0;

            FecReport.SetProgress_Current("Expenditures", SqlExpenditure.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditure.dtable.Rows.Count; i++)
            {
                AggregateAmountForThisExpenditure = 0;

                FecReport.GetProgress_Current();
                SqlExpenditure.GetData(i);

                if (!SqlExpenditure.FECMemoFlag.Data || !SqlExpenditure.PreventScheduleAItemization.Data)
                {
                    if (SqlExpenditure.FECMemoFlag.Data && SqlExpenditure.sqlinvoice.FinalAmount.Data == SqlExpenditure.sqlinvoice.BalanceAtPeriodEnd.Data)
                    {
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            FindAggregate_Expenditure(ref intLastExpenditureId);

                            AggregateAmountForThisExpenditure = AggregateAmountExpenditure;

                            LastvoterId = 0;
                            AggregateAmount = 0;
                            int intFoundDate = -1;
                            int intFoundDateOnLastPayment = -1;
                            var boolOver200 = false;

                            if (AggregateAmountExpenditure > SqlDisc.FECContributionItemizedLevel.Data)
                            {
                                boolOver200 = true;
                            }

                            if (SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId.Data == 6)
                            {  //Payee is a candidate
                                boolOver200 = true;
                            }

                            // Run the payments to find out what is going on.
                            if (SqlContribution.dtable.Rows.Count > 0)
                            {
                                for (int ir = 0; ir < SqlContribution.dtable.Rows.Count; ir++)
                                {
                                    SqlContribution.GetData(ir);
                                    if (SqlExpenditure.sqlinvoice.sqlpayee.VoterId.Data == SqlContribution.ContactId.Data)
                                    {
                                        FindAggregate();

                                        if (SqlContribution.ContributionDate.Data.Date <= SqlExpenditure.ExpenditureDate.Data)
                                        {
                                            AggregateAmountForThisExpenditure = AggregateAmount + AggregateAmountExpenditure;
                                            if (SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId.Data == 6)
                                            {
                                                boolOver200 = true;
                                            }
                                            if (AggregateAmountForThisExpenditure > SqlDisc.FECContributionItemizedLevel.Data)
                                            {
                                                boolOver200 = true;
                                            }
                                        }

                                        var intTempRow = FindTheRow(SqlContribution.ContactId.Data, SqlContribution.ContributionId.Data);
                                        if (intTempRow != -1)
                                        {
                                            if (SqlContribution.ContributionDate.Data.Date > SqlExpenditure.ExpenditureDate.Data)
                                            {
                                                if (boolOver200)
                                                {
                                                    SqlScheduleA.AggregateAmount.Data += SqlExpenditure.Amount.Data;
                                                }

                                                if (intFoundDate == -1)
                                                {
                                                    intFoundDate = intTempRow;
                                                }
                                            }
                                            else
                                            {
                                                intFoundDateOnLastPayment = intTempRow;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                AggregateAmountForThisExpenditure = AggregateAmountExpenditure;
                                if (AggregateAmountForThisExpenditure > SqlDisc.FECContributionItemizedLevel.Data)
                                {
                                    boolOver200 = true;
                                }
                            }


                            if (boolOver200)
                            {
                                formTypex = "UNPAIDREIMBURSMENT";

                                TranID = "SA11Ai-EX" + SqlExpenditure.ExpenditureId.Data.ToString();

                                if (intFoundDate == -1 && intFoundDateOnLastPayment == -1)
                                {
                                    var intRow = FindTheRow(SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName.Text,
                                          SqlExpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName.Text);

                                    GenerateSwitch();
                                    SqlScheduleA.CreateDataRow(intRow);
                                }
                                else if (intFoundDate > -1)
                                {
                                    GenerateSwitch();
                                    SqlScheduleA.CreateDataRow(intFoundDate);
                                }
                                else
                                {
                                    if (intLastContactId == intFoundDateOnLastPayment)
                                    {
                                        count++;
                                    }
                                    else
                                    {
                                        count = 1;
                                        intLastContactId = intFoundDateOnLastPayment;
                                    }

                                    GenerateSwitch();
                                    SqlScheduleA.CreateDataRow(intFoundDateOnLastPayment + count);
                                }
                            }
                        }
                    }
                }
            }
        }

        //This collects loans to others to add to the itemized list as this commiittee is paying for it.
        public void Get_Loans()
        {
            // Get_Loans
            int intLastId = 0;

            AggregateAmount = 0;

            if (SqlLoan.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Loan Totals", SqlLoan.dtable.Rows.Count);
                for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
                {
                    FecReport.GetProgress_Current();
                    SqlLoan.GetData(i);

                    if (SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        if (SqlLoan.Date.Data <= SqlDisc.PeriodEndDate.Data)
                        {
                            strCity = SqlLoan.sqllender.sqlzipcode.City.Text;
                            strState = SqlLoan.sqllender.sqlzipcode.State.Text;

                            if (!SqlLoan.FECMemoFlag.Data)
                            {
                                if (intLastId == SqlLoan.LoanId.Data)
                                {
                                    AggregateAmount = AggregateAmount + SqlLoan.Amount.Data;
                                }
                                else
                                {
                                    AggregateAmount = SqlLoan.Amount.Data;
                                }

                                intLastId = SqlLoan.LoanId.Data;
                            }

                            var creditorTypeCode = SqlLoan.sqllender.CreditorTypeCode.Text;
                            switch (creditorTypeCode)
                            {
                                case "CAN":
                                    formTypex = "SA13a";
                                    //Loan received by the candidae from committee
                                    TranID = "SA13a-LN" + SqlLoan.LoanId.Data.ToString();
                                    EntityType = "CAN";
                                    break;

                                case "OTH":
                                case "EMP":
                                    formTypex = "SA13b";
                                    //Loans received from individuals.
                                    TranID = "SA13b-LN" + SqlLoan.LoanId.Data.ToString();
                                    EntityType = "IND"; //Also employees of creditors.
                                    break;

                                case "ICV":
                                case "UCV":
                                    formTypex = "SA13b";
                                    //Loans received from organizations, other committees, parties, or political action committees
                                    TranID = "SA13b-LN" + SqlLoan.LoanId.Data.ToString();
                                    EntityType = "ORG";
                                    break;

                                default:
                                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Loans"), formTypex, "Error: Loan Creditor type ID not set\nPlease verify Loan id. " + SqlLoan.LoanId.Data.ToString(), SqlLoan.sqllender);
                                    break;
                            }

                            Get_Contributions_CreateRecord();
                        }
                    }
                }
            }
        }

        //This collects refunds to add to the itemized list as this commiittee is paying for it.
        public void Get_Offsets()
        {
            // Get_Offsets
            int intLastId = 0;

            AggregateAmount = 0;

            FecReport.SetProgress_Current("Expenditure Refund", SqlExpenditureRefund.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditureRefund.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlExpenditureRefund.GetData(i);

                EntityType = "";
                creditCardMemoStringBuilder.Clear();
                if (intLastId == SqlExpenditureRefund.PayeeId.Data)
                {
                    AggregateAmount = AggregateAmount + SqlExpenditureRefund.Amount.Data;
                }
                else
                {
                    AggregateAmount = SqlExpenditureRefund.Amount.Data;
                }

                intLastId = SqlExpenditureRefund.PayeeId.Data;

                if (SqlExpenditureRefund.CreditCardRefundExpenditure.Data)
                {
                    creditCardMemoStringBuilder = new StringBuilder("MEMO: Credit Card Refund");
                }

                if (SqlExpenditureRefund.Date.Data >= SqlDisc.PeriodStartDate.Data &&
                   AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                {
                    formTypex = "SA14";

                    if (SqlExpenditureRefund.sqlinvoice.CandidateXId.Data > 0)
                    {
                        if (SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(SqlExpenditureRefund.sqlinvoice.CandidateXId.Data) == 0)
                        {
                            FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Offsets"), formTypex,
                                "Candidate ID not correct for Invoice number " + SqlExpenditureRefund.InvoiceId.Data.ToString());
                        }
                    }

                    var e2 = SqlExpenditureRefund.sqlinvoice.sqlpayee.EntityTypeCode.Text;
                    switch (e2)
                    {
                        case "CAN":
                            EntityType = "CAN";
                            TransactionCode = "17Z";
                            break;
                        case "CCM":
                            EntityType = "CCM";
                            TransactionCode = "17Z";
                            break;
                        case "COM":
                            EntityType = "COM";
                            TransactionCode = "17Z";
                            break;
                        case "IND":
                            EntityType = "IND";
                            TransactionCode = "17Y";
                            break;
                        case "ORG":
                            EntityType = "ORG";
                            TransactionCode = "17Y";
                            break;
                        case "PAC":
                            EntityType = "PAC";
                            TransactionCode = "17Z";
                            break;
                        case "PTY":
                            EntityType = "PTY";
                            TransactionCode = "17Z";
                            break;
                    }

                    TranID = "SA14-ER" + SqlExpenditureRefund.RefundId.Data.ToString();

                    //This is required.

                    if (SqlExpenditureRefund.sqlinvoice.sqlpayee.Street.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Offsets"), formTypex, "Missing required payee's (Street Line 1)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                    }
                    if (SqlExpenditureRefund.sqlinvoice.sqlpayee.City.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Offsets"), formTypex, "Missing required payee's (City)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                    }
                    if (SqlExpenditureRefund.sqlinvoice.sqlpayee.State.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Offsets"), formTypex, "Missing required payee's (State)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                    }
                    if (SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Trim() == "")
                    {
                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("Get_Offsets"), formTypex, "Missing required payee's (Zipcode)", SqlExpenditureRefund.sqlinvoice.sqlpayee);
                    }

                    Get_Contributions_CreateRecord();
                }
            }
        }

        //This collects refunds to add to the itemized list as this commiittee is paying for it.
        public void Get_Other()
        {
            // Get_Other
            int intLastId = 0;

            AggregateAmount = 0;

            FecReport.SetProgress_Current("Receipts", SqlReceipt.dtable.Rows.Count);
            for (int i = 0; i < SqlReceipt.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlReceipt.GetData(i);

                EntityType = "";
                if (intLastId == SqlReceipt.PayerId.Data)
                {
                    AggregateAmount = AggregateAmount + SqlReceipt.Amount.Data;
                }
                else
                {
                    AggregateAmount = SqlReceipt.Amount.Data;
                }

                intLastId = SqlReceipt.PayerId.Data;

                // * not over $200 and certain allocated federal and non-federal shares, and activity that
                // * exceeds $200.
                // *
                // * For purpose of the electronic filing format, the "entity_type_code" is a
                // * three-character field, as follows:
                // *
                // * CAN, COM, IND, ORG, OTH, PAC, and PTY.
                // *
                // * Most of these entities will comply with the following requirements:
                // * - "entity_type_code" of "ind", "org", "can", "pac", "com", or "pty",
                // *
                // * - "entity_type_code" of "ind", "org", or "can" for aggregate totals for
                // *    receipts not over $200;

                if (SqlReceipt.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || SqlReceipt.ForceDisclosureReport.Data)
                    {
                        if (SqlReceipt.ReceiptTypeId.Data == 4)
                        {
                            //SectionAdministrativeRefundsOtherReceipts
                            formTypex = "SA14";
                            TranID = "SA14-RC" + SqlReceipt.ReceiptId.Data.ToString();
                        }
                        else
                        {
                            //Other
                            formTypex = "SA15";
                            TranID = "SA15-RC" + SqlReceipt.ReceiptId.Data.ToString();
                        }

                        strCity = SqlReceipt.sqlpayer.sqlzipcode.City.Text;
                        strState = SqlReceipt.sqlpayer.sqlzipcode.State.Text;

                        if (SqlReceipt.sqlpayer.CompanyName.Text != "")
                        {
                            EntityType = "ORG";
                        }
                        else
                        {
                            EntityType = "IND";
                        }

                        Get_Contributions_CreateRecord();
                    }
                }
            }
        }

        //This processes TransfersFromOtherCommittees in SA12.
        public void Get_TransfersFromOtherCommittees()
        {
            // Get_TransfersFromOtherCommittees
            int intLastId = 0;

            Console.WriteLine(ExtCore.ExtCore_Debug.GetSourceLoc("Get_TransfersFromOtherCommittees"));

            AggregateAmount = 0;
            AggregateAmountTransferer = 0;

            int newXferLevel = 0;

            FecReport.SetProgress_Current("Transfers In", SqlTransferIn.dtable.Rows.Count);
            for (int i = 0; i < SqlTransferIn.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlTransferIn.GetData(i);

                var datet_valid_after_start_date = SqlTransferIn.TransferDate.Data >= SqlDisc.PeriodStartDate.Data;
                if (datet_valid_after_start_date)
                {
                    newXferLevel = 0;
                    if (intLastId == SqlTransferIn.sqltransferer.TransfererId.Data)
                    {
                        AggregateAmountTransferer = AggregateAmountTransferer + SqlTransferIn.Amount.Data;
                    }
                    else
                    {
                        AggregateAmountTransferer = SqlTransferIn.Amount.Data;
                    }

                    intLastId = SqlTransferIn.sqltransferer.TransfererId.Data;
                    TransfererName = BuildName_Transferer();

                    //We get multiple records per Transferer. So we need to generate a new ID.
                    formTypex = "SA12";
                    TranID = "SA12-TI" + SqlTransferIn.TransferInId.Data.ToString();
                    EntityType = SqlTransferIn.sqltransferer.sqlEntitytype.EntityTypeCode.Text;
                    TransactionCode = "18G";
                    boolTransferer = true;
                    Get_Contributions_CreateRecord();

                    //We need to get the contributions that are associated with this Transfer in.
                    var ccontributions = FecReport.ContributionsByTransferInId.FindRows(SqlTransferIn.TransferInId.Data);
                    //We need to sum up the individual transfers after refunds. So we can do this test that only counts the individual donors the above assignment of transfer committee.
                    foreach (var row_ in ccontributions)
                    {
                        SqlContribution.GetData(row_.Row);
                        AggregateAmount = SqlContribution.Disclosure_CycleAggregate.Data;
                        Get_TransfersFromOtherCommittees_Detail(ref newXferLevel);
                    }
                }
            }
        }

        // Again, the logic is as follows: If the itemization level has been met for this period, all contributions made by that donor should be
        // itemized in this period's report, even if a (portion of the) contribution itself does not exceed the itemization threshold.
        // If the itemization level has not been met for this period, all contributions from the donor should be itemized in a future period, once the itemization level is met.

        // When we go back and forth on itemization we need to regenerate backup the itemization levels.
        // "Please looks at Transfers out."

        // We need to find any "voiding" that may imply a voided Donation is to be removed.

        public void Get_TransfersFromOtherCommittees_Detail(ref int intCount)
        {
            // Gets data for any contributions given to an XferIn that are over the itemized amount.
            var e = SqlContribution.sqlvoter.ContributorTypeId.Data;

            //If we are sending them to each other, make sure that entity type is correct.
            switch (e)
            {
                case 1:
                case 5:  //Individual (Except Candidate)
                    EntityType = "IND";
                    break;

                case 6:  //Candidate
                    EntityType = "CAN";
                    break;

                case 8:  //PAC
                    EntityType = "PAC";
                    break;

                case 4:   //Campaign Committee
                case 20:  //Committee
                    EntityType = "CCM";
                    break;

                case 7:  //Party/PAC
                    EntityType = "CCM";
                    break;

                case 2:  //Business/Other
                    EntityType = "ORG";
                    break;

                default:
                    EntityType = "IND";
                    break;
            }

            intCount = intCount + 1;

            //If the donor has exceeded the itemization threshold, list this contribution.
            //Finding the AggregateAmount has been done before this is called by GroupTransfersfromOtherCommittees.
            //We could set the Schedule_AData AggregateAmount = in SqlContribution.Disclosure_CycleAggregate.Data;
            if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data ||
                 SqlContribution.ForceItemization.Data)
            {
                formTypex = "SA12";
                TranID = "SA12-TI" + SqlTransferIn.TransferInId.Data.ToString() + "-" + intCount.ToString();
                        // We should just consider the current value after refunds. For efficiency we might have broken.
                        // We need to create AmountAfterRefunds because person might get $300 only $20 is itemized on transfer.
                        TransactionCode = "18G";
                        boolTransferer = false;
                Get_Contributions_CreateRecord();
            }
        }
    }
}
