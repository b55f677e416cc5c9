namespace FecDisclosure
{
    /// <summary>
    /// FEC account types of a bank account (the AccountFecTypeId of accounts and transfers).
    /// </summary>
    public static class ClassRFC_Bank
    {
        public static class AccountType
        {
            public const int Federal = 1;
            /// <summary>
            /// Levin funds: non-federal funds that may pay a share of federal election activity.
            /// </summary>
            public const int Levin = 2;
            public const int Nonfederal = 3;
            /// <summary>
            /// An account holding both federal and non-federal funds.
            /// </summary>
            public const int Joint = 4;
        }
    }
}
