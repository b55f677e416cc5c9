using ExtCore;
using ExtDeskNet;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3S_Sch_A : TrlDesk_GridPanel_Fec
    {
        public void Get_Contributions_Pre()
        {
            flgPreGeneral = true;

            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
                FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(FECData.sqlcontribution.CandidateXId.Data);
                strCanName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                strCanState = FECData.sqlcandidate.CandidateOfficeState.Text;
                strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;

                switch (strCanOffice)
                {
                    case "H": strCanOffice = "House"; break;
                    case "S": strCanOffice = "Senate"; break;
                    case "P": strCanOffice = "President"; break;
                    case "C": strCanOffice = "Committee"; break;
                    default: strCanOffice = ""; break;
                }
            }

            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                    if (FECData.sqlcontribution.ForceItemization.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (PreAggregateAmount > this.formCompact.FECContributionItemizedLevel)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
                    {
                        if (PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            formType = "SA11Ai";
                            EntityType = "IND";
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.Amount.Data < 0)
                    {
                        if (PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            formType = "SA11Ai";
                            EntityType = "IND";
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    break;
                case 2: // Organization
                    if (FECData.sqlcontribution.ForceItemization.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    else if (PreAggregateAmount > formCompact.FECContributionItemizedLevel)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    else if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
                    {
                        if (PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (FECData.sqlcontribution.Amount.Data < 0)
                    {
                        if (PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                    }
                    break;
                case 3:
                    if (FECData.sqlcontribution.ForceItemization.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (PreAggregateAmount > formCompact.FECContributionItemizedLevel)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data == true || FECData.sqlcontribution.Redesignated.Data == true)
                    {
                        if (PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel
                            || PreAggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                        }
                    }

                    break;
                case 6: // Candidate
                    formType = "SA11D";
                    EntityType = "CAN";
                    TranID = "SA11D-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    break;

                case 8: // PAC SA11C
                    formType = "SA11C";
                    EntityType = "PAC";
                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    break;
                
                
                case 20: // Committee SA11C
                    formType = "SA11C";
                    EntityType = "COM";
                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    break;


                case 4: // Party Committee  SA11C
                    formType = "SA11C";
                    EntityType = "CCM";
                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    Get_Contributions_ActionNew();
                    break;
                case 7: // Other Committee (SA11B)
                    // This also accounts for a type 7, not a committee SA12 transfer
                    formType = "SA11B";
                    EntityType = "CCM";
                    TranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data.ToString();
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data == true)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data, true);
                    }
                    break;
                default: formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Contributions_Pre"), "FM3S Sch_A", "Error: Contributor type ID not set. Please verify voter", FECData.sqlcontribution.sqlvoter); break;

            }
        }


        public void Get_Loans()
        {
            int intID = 0;
            AggregateAmount = 0;

            if (FECData.sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Totals", FECData.sqlloan.dtable.Rows.Count);

                for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();

                    FECData.sqlloan.GetData(i);

                    if (FECData.sqlloan.Date.Data >= dtBeginning)
                    {
                        strcity = FECData.sqlloan.sqllender.sqlzipcode.City.Text;
                        strstate = FECData.sqlloan.sqllender.sqlzipcode.State.Text;

                        if (FECData.sqlloan.FECMemoFlag.Data == true)
                        {
                        }
                        else
                        {
                            if (intID == FECData.sqlloan.LoanId.Data) AggregateAmount += FECData.sqlloan.Amount.Data;
                            else AggregateAmount = FECData.sqlloan.Amount.Data;

                            intID = FECData.sqlloan.LoanId.Data;
                        }

                        switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text)
                        {
                            case "CAN": formType = "SA13a"; TranID = "SA13a-LN" + FECData.sqlloan.LoanId.Data.ToString(); EntityType = "CAN"; break;
                            case "OTH": case "EMP": formType = "SA13b"; TranID = "SA13b-LN" + FECData.sqlloan.LoanId.Data.ToString(); EntityType = "IND"; break;
                            case "ICV": case "UCV": formType = "SA13b"; TranID = "SA13b-LN" + FECData.sqlloan.LoanId.Data.ToString(); EntityType = "ORG"; break;
                            default: formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("Get_Loans"), "FM3S Sch_A", "Error: Loan Creditor type ID not set. Please verify Loan id. " + FECData.sqlloan.LoanId.Data.ToString()); break;
                        }

                        if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                        else base.ActionNew();
                    }
                }
            }
        }


        public void Get_Offsets()
        {
            int intID = 0;
            AggregateAmount = 0;

            for (int i = 0; i < FECData.sqlexpenditurerefund.dtable.Rows.Count; i++)
            {
                FECData.sqlexpenditurerefund.GetData(i);
                EntityType = "";

                if (intID == FECData.sqlexpenditurerefund.PayeeId.Data)
                {
                    if (FECData.sqlexpenditurerefund.Date.Data <= dtElection)
                    {
                        PreAggregateAmount += FECData.sqlexpenditurerefund.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlexpenditurerefund.Date.Data > dtElection)
                    {
                        PostAggregateAmount += FECData.sqlexpenditurerefund.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }
                else
                {
                    if (FECData.sqlexpenditurerefund.Date.Data <= dtElection)
                    {
                        PreAggregateAmount = FECData.sqlexpenditurerefund.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlexpenditurerefund.Date.Data > dtElection)
                    {
                        PostAggregateAmount = FECData.sqlexpenditurerefund.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }

                intID = FECData.sqlexpenditurerefund.PayeeId.Data;

                if (FECData.sqlexpenditurerefund.Date.Data >= dtBeginning)
                {
                    if (AggregateAmount > formCompact.FECContributionItemizedLevel)
                    {
                        if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "")
                        FECData.sqlcandidate.FindCandidatebyFECID(FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.PayeeFilerId.Text);

                        switch (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
                        {
                            case "ICV": case "UCV": EntityType = "ORG"; TransactionCode = "17Y"; break;
                            case "CAN": EntityType = "CAN"; TransactionCode = "17Z"; break;
                            case "EMP": case "OTH": EntityType = "IND"; TransactionCode = "17Y"; break;
                        }

                        formType = "SA14R"; TranID = "SA14-ER" + FECData.sqlexpenditurerefund.RefundId.Data.ToString();
                        OffsetDate = FECData.sqlexpenditurerefund.Date.Data;
                        OffsetAmount = FECData.sqlexpenditurerefund.Amount.Data;
                        OffsetMemo = "Expenditure Refund";

                        strcity = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.City.Text;
                        strstate = FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.State.Text;

                        if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                        else base.ActionNew();
                    }
                }
            }

            for (int i = 0; i < FECData.sqlexpenditure.dtable.Rows.Count; i++)
            {
                FECData.sqlexpenditure.GetData(i);
                if (FECData.sqlexpenditure.ReturnedCheck.Data == false) continue;
                EntityType = "";

                if (intID == FECData.sqlexpenditure.PayeeId.Data)
                {
                    if (FECData.sqlexpenditure.ExpenditureDate.Data <= dtElection)
                    {
                        PreAggregateAmount += decimal.Negate(FECData.sqlexpenditure.Amount.Data);
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlexpenditure.ExpenditureDate.Data > dtElection)
                    {
                        PostAggregateAmount += decimal.Negate(FECData.sqlexpenditure.Amount.Data);
                        AggregateAmount = PostAggregateAmount;
                    }
                }
                else
                {
                    if (FECData.sqlexpenditure.ExpenditureDate.Data <= dtElection)
                    {
                        PreAggregateAmount = decimal.Negate(FECData.sqlexpenditure.Amount.Data);
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlexpenditure.ExpenditureDate.Data > dtElection)
                    {
                        PostAggregateAmount = decimal.Negate(FECData.sqlexpenditure.Amount.Data);
                        AggregateAmount = PostAggregateAmount;
                    }
                }

                intID = FECData.sqlexpenditure.PayeeId.Data;

                if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginning)
                {
                    if (AggregateAmount >= 200)
                    {
                        if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text != "")
                        FECData.sqlcandidate.FindCandidatebyFECID(FECData.sqlexpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text);

                        switch (FECData.sqlexpenditure.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
                        {
                            case "ICV": case "UCV": EntityType = "ORG"; TransactionCode = "17Y"; break;
                            case "CAN": EntityType = "CAN"; TransactionCode = "17Z"; break;
                            case "EMP": case "OTH": EntityType = "IND"; TransactionCode = "17Y"; break;
                        }

                        formType = "SA14E"; TranID = "SA14-ER" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();
                        OffsetDate = FECData.sqlexpenditure.ExpenditureDate.Data;
                        OffsetAmount = decimal.Negate(FECData.sqlexpenditure.Amount.Data);
                        OffsetMemo = FECData.sqlexpenditure.Description.Text;

                        strcity = FECData.sqlexpenditure.sqlinvoice.sqlpayee.City.Text;
                        strstate = FECData.sqlexpenditure.sqlinvoice.sqlpayee.State.Text;

                        if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                        else base.ActionNew();
                    }
                }
            }
        }

        public void Get_Other()
        {
            // Receipts in Sch_A
            int intID = 0;
            AggregateAmount = 0;
            formDisclosure.SetProgress_Current("Receipt Totals", FECData.sqlreceipt.dtable.Rows.Count);

            for (int i = 0; i < FECData.sqlreceipt.dtable.Rows.Count; i++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqlreceipt.GetData(i);
                EntityType = "";

                if (intID == FECData.sqlreceipt.PayerId.Data)
                {
                    if (FECData.sqlreceipt.Date.Data <= dtElection)
                    {
                        PreAggregateAmount += FECData.sqlreceipt.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlreceipt.Date.Data > dtElection)
                    {
                        PostAggregateAmount += FECData.sqlreceipt.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }
                else
                {
                    if (FECData.sqlreceipt.Date.Data <= dtElection)
                    {
                        PreAggregateAmount = FECData.sqlreceipt.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if (FECData.sqlreceipt.Date.Data > dtElection)
                    {
                        PostAggregateAmount = FECData.sqlreceipt.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }

                intID = FECData.sqlreceipt.PayerId.Data;

                if (FECData.sqlreceipt.Date.Data >= dtBeginning)
                {
                    if (AggregateAmount >= 200 || FECData.sqlreceipt.ForceDisclosureReport.Data == true)
                    {
                        formType = "SA15"; TranID = "SA15-RC" + FECData.sqlreceipt.ReceiptId.Data.ToString();
                        strcity = FECData.sqlreceipt.sqlpayer.sqlzipcode.City.Text;
                        strstate = FECData.sqlreceipt.sqlpayer.sqlzipcode.State.Text;

                        if (FECData.sqlreceipt.sqlpayer.CompanyName.Text != "")
                            EntityType = "ORG";
                        else
                            EntityType = "IND";

                        if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                        else base.ActionNew();
                    }
                }
            }
        }

        public void Get_TransfersFromOtherCommittees()
        {
            int intID = 0;

            Console.WriteLine(ExtCore_Debug.GetSourceLoc("Get_TransfersFromOtherCommittees"));
            AggregateAmount = 0;
            AggregateAmountTransferer = 0;
            int intCount;
            formDisclosure.SetProgress_Current("Transfers In", FECData.sqltransferin.dtable.Rows.Count);

            for (int i = 0; i < FECData.sqltransferin.dtable.Rows.Count; i++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqltransferin.GetData(i);
                if (FECData.sqltransferin.TransferDate.Data >= dtBeginning)
                {
                    intCount = 0;
                    if (intID == FECData.sqltransferin.sqltransferer.TransfererId.Data) AggregateAmountTransferer += FECData.sqltransferin.Amount.Data;
                    else AggregateAmountTransferer = FECData.sqltransferin.Amount.Data;

                    intID = FECData.sqltransferin.sqltransferer.TransfererId.Data;
                    TransfererName = BuildName_Transferer();

                    formType = "SA12";
                    TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString();
                    EntityType = FECData.sqltransferin.sqltransferer.sqlEntitytype.EntityTypeCode.Text;
                    TransactionCode = "18G";
                    boolTransferer = true;

                    Get_Contributions_CreateRecord();

                    DataRowView[] rows_contribs;
                    if (FECData.PerformanceMode)
                    {
                        rows_contribs = FECData.ContributionsByTransferInId.FindRows(FECData.sqltransferin.TransferInId.Data);
                        foreach (DataRowView row_contrib in rows_contribs)
                        {
                            FECData.sqlcontribution.GetData(row_contrib.Row);
                            AggregateAmount = FECData.sqlcontribution.Disclosure_CycleAggregate.Data;
                            Get_TransfersFromOtherCommittees_Detail(ref intCount);
                        }
                    }
                    else
                    {
                        LastvoterId = 0;
                        AggregateAmount = 0;
                        for (int j = 0; j < FECData.sqlcontribution.dtable.Rows.Count; j++)
                        {
                            FECData.sqlcontribution.GetData(j);
                            FindAggregate();

                            if (FECData.sqlcontribution.PaymentMethodId.Data != 9) continue;

                            if (FECData.sqlcontribution.TransferInId.Data != FECData.sqltransferin.TransferInId.Data) continue;

                            Get_TransfersFromOtherCommittees_Detail(ref intCount);
                        }
                    }
                }
            }
        }

        public void Get_TransfersFromOtherCommittees_Detail(ref int intCount)
        {
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1: case 5: EntityType = "IND"; break;
                case 6: EntityType = "CAN"; break;
                case 8: EntityType = "PAC"; break;
                case 4: case 20: EntityType = "CCM"; break;
                case 7: EntityType = "CCM"; break;
                case 2: EntityType = "ORG"; break;
                default: EntityType = "IND"; break;
            }
            intCount++;                        

            if (AggregateAmount > formCompact.FECContributionItemizedLevel || FECData.sqlcontribution.ForceItemization.Data == true)
            {
                formType = "SA12";
                TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString() + "-" + intCount.ToString();
                TransactionCode = "18G";
                boolTransferer = false;

                Get_Contributions_CreateRecord();
            }
        }

        public void Get_TransfersFromOtherCommittees_OldCode()
        {
            bool flgElection = true;
            bool flgPost = false;
            int intCount;
            int intID = 0;
            AggregateAmount = 0;
            AggregateAmountTransfererPre = 0;
            AggregateAmountTransfererPost = 0;
            formDisclosure.SetProgress_Current("Transfers In", FECData.sqltransferin.dtable.Rows.Count);

            for (int i = 0; i < FECData.sqltransferin.dtable.Rows.Count; i++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqltransferin.GetData(i);

                if (flgElection == true)
                {
                    if (FECData.sqltransferin.TransferDate.Data.Date > dtElection)
                    {
                        intID = 0;
                        flgElection = false;
                        flgPost = true;
                    }
                    else
                    {
                        if (intID == FECData.sqltransferin.sqltransferer.TransfererId.Data) AggregateAmountTransfererPre += FECData.sqltransferin.Amount.Data;
                        else AggregateAmountTransfererPre = FECData.sqltransferin.Amount.Data;
                    }
                }

                if (flgPost == true)
                {
                    if (intID == FECData.sqltransferin.sqltransferer.TransfererId.Data) AggregateAmountTransfererPost += FECData.sqltransferin.Amount.Data;
                    else AggregateAmountTransfererPost = FECData.sqltransferin.Amount.Data;
                }

                intID = FECData.sqltransferin.sqltransferer.TransfererId.Data;

                if (FECData.sqltransferin.TransferDate.Data >= dtBeginning)
                {
                    intCount = 0;

                    strcity = FECData.sqltransferin.sqltransferer.sqlZipCode.City.Text;
                    strstate = FECData.sqltransferin.sqltransferer.sqlZipCode.State.Text;

                    formType = "SA12";
                    TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString();
                    EntityType = "CCM";
                    TransactionCode = "18G";
                    boolTransferer = true;

                    if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                    else base.ActionNew();

                    LastvoterId = 0;
                    AggregateAmount = 0;
                    for (int j = 0; j < FECData.sqlcontribution.dtable.Rows.Count; j++)
                    {
                        FECData.sqlcontribution.GetData(j);
                        FindAggregate();

                        if (FECData.sqlcontribution.PaymentMethodId.Data != 9) continue;

                        if (FECData.sqlcontribution.TransferInId.Data != FECData.sqltransferin.TransferInId.Data) continue;
                        
                        switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
                        {
                            case 1: case 5: EntityType = "IND"; break;
                            case 6: EntityType = "CAN"; break;
                            case 8: EntityType = "PAC"; break;
                            case 4: case 20: EntityType = "CCM"; break;
                            case 7: EntityType = "CCM"; break;
                            case 2: EntityType = "ORG"; break;
                            default: EntityType = "IND"; break;
                        }

                        strcity = FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text;
                        strstate = FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text;

                        intCount++;

                        if (AggregateAmount > formCompact.FECContributionItemizedLevel || FECData.sqlcontribution.ForceItemization.Data == true)
                        {
                            formType = "SA12";
                            TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString() + "-" + intCount.ToString();
                            TransactionCode = "18G";
                            boolTransferer = false;

                            if (FECData.PerformanceMode == true) Get_Contributions_CreateRecord();
                            else base.ActionNew();
                        }
                    }
                }
            }
        }

        public override void PrepareGrid()
        {
            base.PrepareGrid_Schedule_A(sqlscha);
        }
        public override void PreparePanel()
        {
            layout = base.Layout_Ext_GridPanel;

            TrlDesk_Panel_Fec_FormText_New ptel = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlscha.FormType, sqlscha.TransactionId);
            layout.CtrlsCurrent.Add(ptel);
            base.SetPanelWidth(250);
        }
        public override void PrepareTable()
        {
            sqlscha = (TrlCore.TrlCore_SqlTable_FEC_ScheduleA)base.sqltable;
        }
    }
}
