namespace TrlDeskNet
{
    using System;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    /// <summary>
    /// The type and method codes the shared disclosure steps ask every state card for, in the
    /// North Carolina codes this card writes (see ActionGenerate_Receipt and the expenditure lines).
    /// </summary>
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        /// <summary>
        /// Same mapping as the receipt lines: methods 3 and 9 are credit card, unknown methods cash.
        /// </summary>
        public override string GetContributionPaymentMethod()
        {
            switch (sqlcontributionxx.PaymentMethodId.Data)
            {
                case 1: return strPaymentCode_Cash;
                case 2: return strPaymentCode_Check;
                case 3:
                case 9: return strPaymentCode_CreditCard;
                case 4: return strPaymentCode_InKind;
                case 8: return strPaymentCode_Draft;
                default: return strPaymentCode_Cash;
            }
        }

        /// <summary>
        /// In-kind contributions carry the in-kind code; all others are general receipts.
        /// </summary>
        public override string GetContributionType()
        {
            if (sqlcontributionxx.PaymentMethodId.Data == 4) return strPaymentCode_InKind;
            return "GEN";
        }

        /// <summary>
        /// Individuals, committees and other organizations, as for payees.
        /// </summary>
        public override string GetContributorType()
        {
            if (IsContributorACommittee(sqlcontributionxx.sqlvoter)) return "COM";
            if (IsContributorAnOrganization(sqlcontributionxx.sqlvoter)) return "ORG";
            return strReceiptsSourceExplanation_Individual;
        }

        /// <summary>
        /// Expenditure types 3 and 5 are gifts in kind; every other expenditure is an operating
        /// expense.
        /// </summary>
        public override string GetExpenditureDisbursementType()
        {
            switch (sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data)
            {
                case 3:
                case 5:
                    return strExpenditureTypeCode_NonMonetaryGift;
                default:
                    return strExpenditureTypeCode_OperatingExpense;
            }
        }

        /// <summary>
        /// Refunds point at the payment row of their invoice, in the payment id form of this card.
        /// </summary>
        public override string GetExpenditureIDForRefund()
        {
            return strIdPrefix_Payment_Refund + sqlexpenditurerefundxx.InvoiceId.Data.ToString();
        }

        /// <summary>
        /// Row ids of the report lines: the kind's prefix followed by the record id, for example
        /// "VTR1234". A negative id (a line with no record behind it) gives the prefix alone.
        /// </summary>
        public string GenerateRowID(string strPrefix, int intId)
        {
            if (intId < 0) return strPrefix;
            return strPrefix + intId.ToString();
        }

        /// <summary>
        /// Row codes name an object of the report, such as a bank account: the row id joined to
        /// the object's name by the object delimiter, for example "AC12|First Bank". Codes are at
        /// most 20 characters, so a long name is cut.
        /// </summary>
        public string GenerateRowCode(string strPrefix, int intId, string strName)
        {
            string strCode = GenerateRowID(strPrefix, intId);
            if (strName != null && strName.Trim() != "") strCode += strAccountObjectDelimiter + strName.Trim();
            if (strCode.Length > 20) strCode = strCode.Substring(0, 20);
            return strCode;
        }

        public override string GetExpenditurePaymentType()
        {
            if (sqlexpenditure.CreditCardExpenditure.Data) return strPaymentCode_CreditCard;
            return strPaymentCode_Check;
        }
    }
}
