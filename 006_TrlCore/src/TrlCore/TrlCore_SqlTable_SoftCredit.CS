using ExtCore;
using System;

// DO NOT MAKE CHANGES TO THIS CODE - IT WILL BE OVER-WRITTEN

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    //************************************************************************
    //** TrlCore_SqlTable_SoftCredit Description
    //** 
    //** A physical sql database table that contains soft credit information
    //************************************************************************/
    public class TrlCore_SqlTable_SoftCredit : TrlCore_SqlTable
    {
        public override void SetTableInfo()
        {
            ApplicationModes.AddIfNeeded(43958);

            TableName = "TB046767";
            TableId = 0046767;
            ViewName = "viewSoftCredit";
            DisplayName = "Soft Credit";
            SymbolicName = "SoftCredit";
            TriggersSupplied = true;

            SqlInitialize();
        }

        static private readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        public new TrlCore_Context context { get { return base.context; } }

        public const int _ID_Amount = 053780;
        public const int _ID_ContactId = 046771;
        public const int _ID_ContributionId = 046770;
        public const int _ID_EnvelopeName = 046829;
        public const int _ID_LineCommand = 046769;
        public const int _ID_Note = 053799;
        public const int _ID_NotifyHousehold = 046806;
        public const int _ID_NotifyReasonId = 046802;
        public const int _ID_NotifyRequested = 053804;
        public const int _ID_NotifySent = 046789;
        public const int _ID_SalutationName = 046830;
        public const int _ID_SoftCreditId = 046768;
        public const int _ID_SoftCreditTypeId = 053778;

        public const String _CL_Amount = "CL" + "053780";
        public const String _CL_ContactId = "CL" + "046771";
        public const String _CL_ContributionId = "CL" + "046770";
        public const String _CL_EnvelopeName = "CL" + "046829";
        public const String _CL_LineCommand = "CL" + "046769";
        public const String _CL_Note = "CL" + "053799";
        public const String _CL_NotifyHousehold = "CL" + "046806";
        public const String _CL_NotifyReasonId = "CL" + "046802";
        public const String _CL_NotifyRequested = "CL" + "053804";
        public const String _CL_NotifySent = "CL" + "046789";
        public const String _CL_SalutationName = "CL" + "046830";
        public const String _CL_SoftCreditId = "CL" + "046768";
        public const String _CL_SoftCreditTypeId = "CL" + "053778";

        public bool PerformSqlUpdate;

        public TrlCore_SqlTable_SoftCredit(TrlCore_Context context): base(context) { }
        public TrlCore_SqlTable_SoftCredit(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_SoftCredit(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase) { }
        public TrlCore_SqlTable_SoftCredit(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) { }

        // ---------- start of join tables and search tables
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_ContributionNotifyReason sqlnotifyreason;
        public TrlCore_SqlTable_SoftCreditType sqlsoftcredittype;
        // ---------- end of join tables and search tables

        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
        // start of column descriptor section
        protected ExtCore_DescBool _NotifyHousehold;
        protected ExtCore_DescBool _NotifyRequested;
        protected ExtCore_DescBool _NotifySent;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescInteger _ContactId;
        protected ExtCore_DescInteger _ContributionId;
        protected ExtCore_DescInteger _NotifyReasonId;
        protected ExtCore_DescInteger _SoftCreditId;
        protected ExtCore_DescInteger _SoftCreditTypeId;
        protected ExtCore_DescString _EnvelopeName;
        private ExtCore_DescString _LineCommand;
        protected ExtCore_DescString _Note;
        protected ExtCore_DescString _SalutationName;

        [ColumnDescriptor]
        public ExtCore_DescBool NotifyHousehold
        { get
            {
                if (_NotifyHousehold == null)
                {
                    _NotifyHousehold = CreateDescBool(_ID_NotifyHousehold, _CL_NotifyHousehold, "NotifyHousehold");
                }
                return _NotifyHousehold;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool NotifyRequested
        {
            get
            {
                if (_NotifyRequested == null)
                {
                    _NotifyRequested = CreateDescBool(_ID_NotifyRequested, _CL_NotifyRequested, "NotifyRequested");
                }
                return _NotifyRequested;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool NotifySent
        {
            get
            {
                if (_NotifySent == null)
                {
                    _NotifySent = CreateDescBool(_ID_NotifySent, _CL_NotifySent, "NotifySent");
                }
                return _NotifySent;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            get
            {
                if (_Amount == null)
                {
                    _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
                }
                return _Amount;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ContactId
        {
            get
            {
                if (_ContactId == null)
                {
                    _ContactId = CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
                }
                return _ContactId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ContributionId
        { get
            {
                if (_ContributionId == null)
                {
                    _ContributionId = CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId");
                }
                return _ContributionId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger NotifyReasonId
        {
            get
            {
                if (_NotifyReasonId == null)
                {
                    _NotifyReasonId = CreateDescInteger(_ID_NotifyReasonId, _CL_NotifyReasonId, "NotifyReasonId");
                    _NotifyReasonId.NullAllowed = true;
                }
                return _NotifyReasonId;
            }
        }

        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger SoftCreditId
        { get
            {
                if (_SoftCreditId == null)
                {
                    _SoftCreditId = CreateDescInteger_Identity(_ID_SoftCreditId, _CL_SoftCreditId, "SoftCreditId");
                }
                return _SoftCreditId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger SoftCreditTypeId
        {
            get
            {
                if (_SoftCreditTypeId == null)
                {
                    _SoftCreditTypeId = CreateDescInteger(_ID_SoftCreditTypeId, _CL_SoftCreditTypeId, "SoftCreditTypeId");
                    _SoftCreditTypeId.NullAllowed = true;
                }
                return _SoftCreditTypeId;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString EnvelopeName
        {
            get
            {
                if (_EnvelopeName == null) _EnvelopeName = CreateDescString(_ID_EnvelopeName, _CL_EnvelopeName, "EnvelopeName", 255, GetDerivation_EnvelopeName);
                return _EnvelopeName;
            }
        }
        [VirtualColumnDescriptor]
        public override ExtCore_DescString LineCommand
        {
            get
            {
                if (_LineCommand == null)
                {
                    _LineCommand = CreateDescString(_ID_LineCommand, _CL_LineCommand, "LineCommand", 255);
                    _LineCommand.Derivation = "'Open'";
                }
                return _LineCommand;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescString Note
        {
            get
            {
                if (_Note == null)
                {
                    _Note = CreateDescString(_ID_Note, _CL_Note, "Note", 008000, true, false);
                }
                return _Note;
            }
        }
        
        [VirtualColumnDescriptor]
        public ExtCore_DescString SalutationName
        {
            get
            {
                if (_SalutationName == null) _SalutationName = CreateDescString(_ID_SalutationName, _CL_SalutationName, "SalutationName", 255, GetDerivation_SalutationName);
                return _SalutationName;
            }
        }
        //
        // end of column descriptor section
        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.@global.TableExtensions.GetInstance_SoftCredit(this);
            }
        }
        
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(ContributionId, "TB010611", "CL010562");
            DefineConstraint_Foreign(NotifyReasonId, "TB046803", "CL046805");
            DefineConstraint_Foreign(SoftCreditTypeId, "TB053769", "CL053771");

            DefineConstraint_Unique(ContributionId, ContactId);

        }
        public override void DefineIndexes()
        {
            DefineIndex(ContributionId);
            DefineIndex(ContactId);
        }
        public override void JoinSearchTables()
        {
            Join_Voter();
            Join_Contribution();
            sqlvoter.JoinOuter_DefaultDisplayAddress("TB046810");
            sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
            sqlvoter.JoinOuter_HomeAddress("TB046811");
            sqlvoter.sqladdressHome.DisplayName += " [Home]";
            sqlvoter.JoinOuter_MailingAddress("TB046812");
            sqlvoter.sqladdressMailing.DisplayName += " [Mailing]";
            sqlvoter.JoinOuter_RegistrationAddress("TB046813");
            sqlvoter.sqladdressRegistration.DisplayName += " [Registration]";
            sqlvoter.JoinOuter_WorkAddress("TB046814");
            sqlvoter.sqladdressWork.DisplayName += " [Work]";
            sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
            sqlvoter.JoinOuter_Household("TB046807");
            TrlCore_SqlTable_Voter bg = sqlcontribution.Join_Voter_AsPrimary();
            if (sqldatabase.MultipleNonAffiliatedCommittees == true)
            {
                sqlcontribution.JoinOuter_Committee();
            }
            sqlcontribution.JoinOuter_Deposit();
            sqlcontribution.JoinOuter_Election();
            sqlcontribution.JoinOuter_Event();
            sqlcontribution.JoinOuter_NonMonetaryType();
            sqlcontribution.JoinOuter_F3LBundlerID_voterid();
            sqlcontribution.JoinOuter_MemorialType();
            bg.JoinOuter_DefaultDisplayAddress("TB046815");
            bg.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
            bg.JoinOuter_HomeAddress("TB046816");
            bg.sqladdressHome.DisplayName += " [Home]";
            bg.JoinOuter_MailingAddress("TB046817");
            bg.sqladdressMailing.DisplayName += " [Mailing]";
            bg.JoinOuter_RegistrationAddress("TB046818");
            bg.sqladdressRegistration.DisplayName += " [Registration]";
            bg.JoinOuter_WorkAddress("TB046819");
            bg.sqladdressWork.DisplayName += " [Work]";
            bg.JoinOuter_Household("TB046809");
            bg.JoinOuter_StateOccupationType();
            JoinOuter_NotifyReason();
            JoinOuter_SoftCreditType();
        }
        public override void SetDefaultOrder()
        {
            SetOrder(sqlcontribution.ContributionDate, SoftCreditId);
        }
        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            // Delete rows from SoftCredit which are related to a specific row in Voter
            // by the foreign-key link SoftCredit.ContactId = Voter.ContactId
            Where(ContactId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }
        public void LoadRowsForContribution(ExtCore_SqlConn sqlconn, Int32 intContributionId)
        {
            // Load records from SoftCredit which are related to the given
            // record in Contribution by the foreign-key link
            // SoftCredit.ContributionId = Contribution.ContributionId and store
            // in this instance of SqlTable_SoftCredit.
            AltWhere(ContributionId, "=", intContributionId);
            SqlLoad(sqlconn);
        }
        public void LoadRowsForVoter(Int32 intVoterId)
        {
            // Load records from SoftCredit which are related to the given
            // record in Voter by the foreign-key link
            // SoftCredit.ContactId = Voter.ContactId and store
            // in this instance of SqlTable_SoftCredit.
            AltWhere(ContactId, "=", intVoterId);
            SqlLoad(null);
        }
        public string SelectRowsForContribution(ExtCore_SqlParm sqlparmContributionId)
        {
            // Select rows in SoftCredit which are related to a specific row in
            // Contribution by the foreign-key link
            // SoftCredit.ContributionId = Contribution.ContributionId
            Where(ContributionId, "=", sqlparmContributionId);
            SetOrder(SoftCreditId);
            SetSqlSelect();
            return strSql;
        }
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            // Select rows in SoftCredit which are related to a specific row in
            // Voter by the foreign-key link SoftCredit.ContactId = Voter.ContactId
            Where(ContactId, "=", sqlparmVoterId);
            SetOrder(SoftCreditId);
            SetSqlSelect();
            return strSql;
        }
        // This table is used to Join with TB046767 SqlTable_SoftCredit on the column CL046771 (column descriptor ContactId)
	    // referring to CL005500 in table TB005498 SqlTable_Voter with column descriptor ContactId
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ContactId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("CtrNotify_Voter")]
        [JoinTableNameAs("Voter_Notify")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            if (sqlvoter != null) throw new ExtCore_Exception("redundant join request");
            var bg = new TrlCore_SqlTable_Voter(context);
            bg.TableNameAs = "TB046788";
            sqlvoter = bg;
            Join(46794, bg, ContactId, bg.ContactId);
            return bg;
        }
        
        // This table is used to Join with TB046767 SqlTable_SoftCredit on the column CL046770 (column descriptor ContributionId)
	    // referring to CL010562 in table TB010611 SqlTable_Contribution with column descriptor ContributionId
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ContributionId", "ContributionId")]
        [JoinTableReference("sqlcontribution")]
        [JoinIdentity("CtrNotify_Contribution")]
        public TrlCore_SqlTable_Contribution Join_Contribution()
        {
            if (sqlcontribution != null) throw new ExtCore_Exception("redundant join request");
            var bg = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution = bg;
            Join(47125, bg, ContributionId, bg.ContributionId);
            return bg;
        }
        
        // This table is used to Join with TB046767 SqlTable_SoftCredit on the column CL046802 (column descriptor NotifyReasonId)
	    // referring to CL046805 in table TB046803 SqlTable_ContributionNotifyReason with column descriptor NotifyReasonId
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("NotifyReasonId", "NotifyReasonId")]
        [JoinTableReference("sqlnotifyreason")]
        [JoinIdentity("CtrNotify_NotifyReason")]
        public TrlCore_SqlTable_ContributionNotifyReason JoinOuter_NotifyReason()
        {
            if (sqlnotifyreason != null) throw new ExtCore_Exception("redundant join request");
            var bg = new TrlCore_SqlTable_ContributionNotifyReason(context);
            sqlnotifyreason = bg;
            JoinOuter(47126, bg, NotifyReasonId, bg.NotifyReasonId);
            return bg;
        }
        
        // This table is used to Join with TB046767 SqlTable_SoftCredit on the column CL053778 (column descriptor SoftCreditTypeId)
	    // referring to CL053771 in table TB053769 SqlTable_SoftCreditType with column descriptor SoftCreditTypeId
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("SoftCreditTypeId", "SoftCreditTypeId")]
        [JoinTableReference("sqlsoftcredittype")]
        [JoinIdentity("SoftCredit_SoftCreditType")]
        public TrlCore_SqlTable_SoftCreditType JoinOuter_SoftCreditType()
        {
            if (sqlsoftcredittype != null) throw new ExtCore_Exception("redundant join request");
            var bg = new TrlCore_SqlTable_SoftCreditType(context);
            sqlsoftcredittype = bg;
            JoinOuter(53783, bg, SoftCreditTypeId, bg.SoftCreditTypeId);
            return bg;
        }
        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
        // derivation start of column descriptor section
        public void EnsureSelected_MergeFields()
        {
            EnsureSelected(NotifyHousehold);
            EnsureSelected(EnvelopeName);
            EnsureSelected(SalutationName);
            // fields from table "Voter" with join name "" (primary join - no join name)
		    EnsureSelected(sqlvoter.CreateDate);
		    // fields from table "Contribution" with join name "" (primary join - no join name)
		    EnsureSelected(sqlcontribution.sqlvoter.Title);
		    EnsureSelected(sqlcontribution.sqlvoter.NickName);
		    EnsureSelected(sqlcontribution.sqlvoter.FirstName);
		    EnsureSelected(sqlcontribution.sqlvoter.MiddleName);
		    EnsureSelected(sqlcontribution.sqlvoter.LastName);
		    EnsureSelected(sqlcontribution.sqlvoter.Suffix);
		    {
		    	EnsureSelected(sqlvoter.Title);
		    	EnsureSelected(sqlvoter.NickName);
		    	EnsureSelected(sqlvoter.FirstName);
		    	EnsureSelected(sqlvoter.MiddleName);
		    	EnsureSelected(sqlvoter.LastName);
		    	EnsureSelected(sqlvoter.Suffix);
		    }
		    {
		    	// fields from table "Address" with join name "sqladdressDefaultDisplay" joined from table "Voter"
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street2);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street3);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.City);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.State);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.ZipCode);
		    	EnsureSelected(sqlvoter.sqladdressDefaultDisplay.County);
		    }
		    {
		    	// fields from table "Address" with join name "sqladdressHome" joined from table "Voter"
		    	EnsureSelected(sqlvoter.sqladdressHome.StreetCityStateZipBlock);
		    	EnsureSelected(sqlvoter.sqladdressHome.Street);
		    	EnsureSelected(sqlvoter.sqladdressHome.Street2);
		    	EnsureSelected(sqlvoter.sqladdressHome.Street3);
		    	EnsureSelected(sqlvoter.sqladdressHome.City);
		    	EnsureSelected(sqlvoter.sqladdressHome.State);
		    	EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
		    	EnsureSelected(sqlvoter.sqladdressHome.County);
		    }
		    {
		    	// fields from table "Address" with join name "sqladdressMailing" joined from table "Voter"
		    	EnsureSelected(sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
		    	EnsureSelected(sqlvoter.sqladdressMailing.Street);
		    	EnsureSelected(sqlvoter.sqladdressMailing.Street2);
		    	EnsureSelected(sqlvoter.sqladdressMailing.Street3);
		    	EnsureSelected(sqlvoter.sqladdressMailing.City);
		    	EnsureSelected(sqlvoter.sqladdressMailing.State);
		    	EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
		    	EnsureSelected(sqlvoter.sqladdressMailing.County);
		    }
		    {
		    	// fields from table "Address" with join name "sqladdressWork" joined from table "Voter"
		    	EnsureSelected(sqlvoter.sqladdressWork.StreetCityStateZipBlock);
		    	EnsureSelected(sqlvoter.sqladdressWork.Street);
		    	EnsureSelected(sqlvoter.sqladdressWork.Street2);
		    	EnsureSelected(sqlvoter.sqladdressWork.Street3);
		    	EnsureSelected(sqlvoter.sqladdressWork.City);
		    	EnsureSelected(sqlvoter.sqladdressWork.State);
		    	EnsureSelected(sqlvoter.sqladdressWork.ZipCode);
		    	EnsureSelected(sqlvoter.sqladdressWork.County);
		    }
		    EnsureSelected(sqlvoter.PhoneHome);
		    EnsureSelected(sqlvoter.EmailAddress);
		    EnsureSelected(sqlvoter.BirthDate);
		    EnsureSelected(sqlvoter.Employer);
		    EnsureSelected(sqlvoter.JobTitle);
		    EnsureSelected(sqlvoter.PhoneBus);
		    EnsureSelected(sqlvoter.User001);
		    EnsureSelected(sqlvoter.User002);
		    EnsureSelected(sqlvoter.User003);
		    EnsureSelected(sqlvoter.User004);
		    EnsureSelected(sqlvoter.User005);
		    EnsureSelected(sqlvoter.User006);
		    EnsureSelected(sqlvoter.User007);
		    EnsureSelected(sqlvoter.User008);
		    EnsureSelected(sqlvoter.User009);
		    EnsureSelected(sqlvoter.User010);
		    EnsureSelected(sqlvoter.User011);
		    EnsureSelected(sqlvoter.User012);
		    EnsureSelected(sqlvoter.UserDate1);
		    EnsureSelected(sqlvoter.UserDate2);
		    EnsureSelected(sqlvoter.UserDate3);
		    EnsureSelected(sqlvoter.UserDecimal01);
		    EnsureSelected(sqlvoter.UserDecimal02);
		    EnsureSelected(sqlvoter.UserDecimal03);
		    EnsureSelected(sqlvoter.UserDecimal04);
		    EnsureSelected_MergeFields_PrimaryContact();
		    EnsureSelected(sqlcontribution.ContributionDate);
		    EnsureSelected(sqlcontribution.Amount);
		    EnsureSelected(sqlcontribution.CommitteeId);
		    EnsureSelected(sqlcontribution.MemoText);
		    EnsureSelected(sqlcontribution.sqlnonmonetarytype.Description);
		    EnsureSelected(sqlcontribution.sqlmemorialtype.Description);
		    EnsureSelected(sqlcontribution.MemorialPerson);
        }
        public void EnsureSelected_MergeFields_PrimaryContact()
        {
            sqlvoter.sqlvoterPrimaryContact.EnsureSelected_MergeFields_PrimaryContact(this);
        }

        public string GetDerivation_EnvelopeName()
        {
            string addr = "CASE WHEN " + sqlvoter.HouseholdId.SqlColName + " IS NULL THEN " + sqlvoter.FirstName.SqlColName + " + ' ' + " + sqlvoter.LastName.SqlColName + " ELSE " + sqlvoter.sqlhousehold.EnvelopeName.SqlColName + " END";
            return "CASE WHEN " + NotifyHousehold.SqlColName + "=0 THEN " + sqlvoter.FirstName.SqlColName + " + ' ' + " + sqlvoter.LastName.SqlColName + " ELSE " + addr + " END";

        }
        
        public string GetDerivation_SalutationName()
        {
            string addr = "CASE WHEN " + sqlvoter.HouseholdId.SqlColName + " IS NULL THEN " + sqlvoter.FirstName.SqlColName + " ELSE " + sqlvoter.sqlhousehold.SalutationName.SqlColName + " END";
            return "CASE WHEN " + NotifyHousehold.SqlColName + "=0 THEN " + sqlvoter.FirstName.SqlColName + " ELSE " + addr + " END";
        }
        // derivation end
        // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields
                ( System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Public )
            );
        }

    }
}
