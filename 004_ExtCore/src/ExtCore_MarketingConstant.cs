namespace ExtCore
{
    /// <summary>
    /// The payment frequencies a gateway client switches on, under the names it uses. The values are those of
    /// ExtCore_Enum_CreditCardFreq, which callers put in FrequencyTypeId: each period once as a single gift and once
    /// as a sustaining gift.
    /// </summary>
    public static class ExtCore_MarketingConstant
    {
        public enum FrequencyType
        {
            Weekly = ExtCore_Enum_CreditCardFreq.Weekly,
            EveryWeek = ExtCore_Enum_CreditCardFreq.Weekly_Sustaining,
            Biweekly = ExtCore_Enum_CreditCardFreq.BiWeekly,
            Semiweekly = ExtCore_Enum_CreditCardFreq.BiWeekly_Sustaining,
            Monthly = ExtCore_Enum_CreditCardFreq.Monthly,
            EveryMonth = ExtCore_Enum_CreditCardFreq.Monthly_Sustaining,
            Quarterly = ExtCore_Enum_CreditCardFreq.Quarterly,
            EveryQuarter = ExtCore_Enum_CreditCardFreq.Quarterly_Sustaining,
            Yearly = ExtCore_Enum_CreditCardFreq.Annual,
            Annually = ExtCore_Enum_CreditCardFreq.Annual_Sustaining,
            Semimonthly = ExtCore_Enum_CreditCardFreq.SemiMonthly,
            TwiceMonthly = ExtCore_Enum_CreditCardFreq.SemiMonthly_Sustaining,
            OneTime = ExtCore_Enum_CreditCardFreq.OneTime,
        }
    }
}
