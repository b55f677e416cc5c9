namespace ExtCore
{
    /// <summary>
    /// Menu ids the credit card classes name. The billing frequencies and card brands are the
    /// values of ExtCore_Enum_CreditCardFreq (an "F" suffix is the sustaining, open-ended form);
    /// the payment method is the "Credit Card" row of the payment method table.
    /// </summary>
    public static class MenuIds
    {
        public const int kintIdGeneralNone = 0;
        public const int kintCreditCardsPaymentMethodCreditCard = 3;

        public const int kintCreditCardTypeAmEx = (int)ExtCore_Enum_CreditCardFreq.AmericanExpress;
        public const int kintCreditCardTypeDiscover = (int)ExtCore_Enum_CreditCardFreq.Discover;
        public const int kintCreditCardTypeMasterCard = (int)ExtCore_Enum_CreditCardFreq.Mastercard;
        public const int kintCreditCardTypeVisa = (int)ExtCore_Enum_CreditCardFreq.Visa;

        public const int kintFrequencyTypeOneTime = (int)ExtCore_Enum_CreditCardFreq.OneTime;
        public const int kintFrequencyTypeWeekly = (int)ExtCore_Enum_CreditCardFreq.Weekly;
        public const int kintFrequencyTypeBiWeekly = (int)ExtCore_Enum_CreditCardFreq.BiWeekly;
        public const int kintFrequencyTypeMonthly = (int)ExtCore_Enum_CreditCardFreq.Monthly;
        public const int kintFrequencyTypeQuarterly = (int)ExtCore_Enum_CreditCardFreq.Quarterly;
        public const int kintFrequencyTypeAnnually = (int)ExtCore_Enum_CreditCardFreq.Annual;
        public const int kintFrequencyTypeWeeklyF = (int)ExtCore_Enum_CreditCardFreq.Weekly_Sustaining;
        public const int kintFrequencyTypeBiWeeklyF = (int)ExtCore_Enum_CreditCardFreq.BiWeekly_Sustaining;
        public const int kintFrequencyTypeMonthlyF = (int)ExtCore_Enum_CreditCardFreq.Monthly_Sustaining;
        public const int kintFrequencyTypeQuarterlyF = (int)ExtCore_Enum_CreditCardFreq.Quarterly_Sustaining;
        public const int kintFrequencyTypeAnnuallyF = (int)ExtCore_Enum_CreditCardFreq.Annual_Sustaining;
    }
}
