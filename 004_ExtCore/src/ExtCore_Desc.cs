namespace ExtCore
{
    /// <summary>
    /// Column ids (ExtCore_DescObj.ColumnId) the contact merge tests descriptors against.
    /// </summary>
    public static class ExtCore_Desc
    {
        public static class Id
        {
            // columns of the contact table
            public const int AltEmailBounced = 5522;
            public const int AltEmailEnabled = 46317;
            public const int AltEmailListFlag = 9908;
            public const int AltEmailUnsubscribed = 10149;
            public const int BirthDate = 5528;
            public const int ContactId = 5500;
            public const int EmailEnabled = 46318;
            public const int EmailListFlag = 9902;
            public const int EmailUnsubscribed = 43123;
            public const int FirstName = 5506;
            public const int HouseholdId = 8443;
            public const int PhoneNumber = 5514;            // home phone
            public const int UserId = 43359;
            public const int VoterEmailAddress = 9873;      // email address

            // column of the address table
            public const int ZipCode = 44709;

            // Columns the tables of this program do not have: no descriptor carries these ids, so
            // the tests against them never match.
            public const int AltEmailBounced2 = -1;
            public const int AltEmailBounced2Reason = -2;
            public const int ColumnList_IfContributor = -3;
            public const int ColumnList_IfMajorDonor = -4;
            public const int ColumnList_IfVolunteer = -5;
            public const int CommitteePrimaryId = -6;
            public const int CommitteeSecondaryId = -7;
            public const int ConfidentialAddressFlag = -8;
            public const int EmailBounced2 = -9;
            public const int EmailBounced2Reason = -10;
            public const int LockDateTime = -11;
            public const int LockedBy = -12;
            public const int MiddleInformalName = -13;
            public const int OfficeFax = -14;
            public const int OfficeLandLine = -15;
            public const int OfficePhone = -16;
            public const int TimeLogAllId = -17;
            public const int TimeLogSpecialEventsId = -18;
            public const int TimeLogVotingId = -19;
            public const int VoterFax2Ext = -20;
            public const int VoterFaxExt = -21;
            public const int VoterPhoneAlt2Ext = -22;
            public const int VoterPhoneAltExt = -23;
        }
    }
}
