using System.Reflection;

using static ExtCore.ExtCore_SqlTable;

using ExtCore;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_ContributionMatch : TrlCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescDecimal _AmountExpected;
        protected ExtCore_DescDecimal _AmountReceived;
        protected ExtCore_DescInteger _ContributionMatchId;
        protected ExtCore_DescInteger _MatchContactId;
        protected ExtCore_DescInteger _MatchContributionID_NotUsed;
        protected ExtCore_DescInteger _PrimaryContactId;
        protected ExtCore_DescInteger _PrimaryContributionId;
        private ExtCore_DescString _LineCommand;

        public const int _ID_AmountExpected = 46755;
        public const int _ID_AmountReceived = 46754;
        public const int _ID_ContributionMatchId = 46751;
        public const int _ID_LineCommand = 46760;
        public const int _ID_MatchContactId = 46757;
        public const int _ID_MatchContributionID_NotUsed = 46753;
        public const int _ID_PrimaryContactId = 46756;
        public const int _ID_PrimaryContributionId = 46752;
        public const string _CL_AmountExpected = "CL046755";
        public const string _CL_AmountReceived = "CL046754";
        public const string _CL_ContributionMatchId = "CL046751";
        public const string _CL_LineCommand = "CL046760";
        public const string _CL_MatchContactId = "CL046757";
        public const string _CL_MatchContributionID_NotUsed = "CL046753";
        public const string _CL_PrimaryContactId = "CL046756";
        public const string _CL_PrimaryContributionId = "CL046752";

        public TrlCore_SqlTable_Contribution sqlcontributionPrimary;
        public TrlCore_SqlTable_Voter sqlvoterMatch;
        public TrlCore_SqlTable_Voter sqlvoterPrimary;

        public new TrlCore_Context context => (TrlCore_Context)base.context;
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal AmountExpected
        {
            get
            {
                if (_AmountExpected == null)
                {
                    _AmountExpected = CreateDescDecimal(_ID_AmountExpected, _CL_AmountExpected, "AmountExpected", 2);
                }
                return _AmountExpected;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal AmountReceived
        {
            get
            {
                if (_AmountReceived == null)
                {
                    _AmountReceived = CreateDescDecimal(_ID_AmountReceived, _CL_AmountReceived, "AmountReceived", 2, true);
                }
                return _AmountReceived;
            }
        }

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ContributionMatchId
        {
            get
            {
                if (_ContributionMatchId == null)
                {
                    _ContributionMatchId = CreateDescInteger_Identity(_ID_ContributionMatchId, _CL_ContributionMatchId, "ContributionMatchId");
                }
                return _ContributionMatchId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MatchContactId
        {
            get
            {
                if (_MatchContactId == null)
                {
                    _MatchContactId = CreateDescInteger(_ID_MatchContactId, _CL_MatchContactId, "MatchContactId");
                }
                return _MatchContactId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MatchContributionID_NotUsed
        {
            get
            {
                if (_MatchContributionID_NotUsed == null)
                {
                    _MatchContributionID_NotUsed = CreateDescInteger(_ID_MatchContributionID_NotUsed, _CL_MatchContributionID_NotUsed, "MatchContributionID_NotUsed");
                    _MatchContributionID_NotUsed.NullAllowed = true;
                    _MatchContributionID_NotUsed.EntityName = "MatchContributionId";
                }
                return _MatchContributionID_NotUsed;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger PrimaryContactId
        {
            get
            {
                if (_PrimaryContactId == null)
                {
                    _PrimaryContactId = CreateDescInteger(_ID_PrimaryContactId, _CL_PrimaryContactId, "PrimaryContactId");
                }
                return _PrimaryContactId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger PrimaryContributionId
        {
            get
            {
                if (_PrimaryContributionId == null)
                {
                    _PrimaryContributionId = CreateDescInteger(_ID_PrimaryContributionId, _CL_PrimaryContributionId, "PrimaryContributionId");
                }
                return _PrimaryContributionId;
            }
        }

        [VirtualColumnDescriptorAttribute]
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


        public TrlCore_SqlTable_ContributionMatch(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_ContributionMatch(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_ContributionMatch(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_ContributionMatch(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_ContributionMatch(this);
            }
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(PrimaryContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(MatchContactId, "TB005498", "CL005500");
            DefineConstraint_Foreign(PrimaryContributionId, "TB010611", "CL010562");
            DefineConstraint_Foreign(MatchContributionID_NotUsed, "TB010611", "CL010562");
        }

        public override void DefineIndexes()
        {
            DefineIndex(PrimaryContributionId);
            DefineIndex(MatchContributionID_NotUsed);
            DefineIndex(PrimaryContactId);
            DefineIndex(MatchContactId);
            var strWhere = StringFromNotNull(context, PrimaryContributionId);
            strWhere = StringFromNotNullAnd(context, strWhere, MatchContributionID_NotUsed);
            DefineIndex_Filtered(strWhere, PrimaryContributionId, MatchContributionID_NotUsed).UniqueValues = true;
        }

        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("PrimaryContributionId", "ContributionId")]
        [JoinTableReferenceAttribute("sqlcontributionPrimary")]
        [JoinIdentityAttribute("CtrMatch_ContributionPrimary")]
        [JoinTableNameAsAttribute("Contribution_Primary")]
        public TrlCore_SqlTable_Contribution Join_ContributionPrimary()
        {
            if (sqlcontributionPrimary != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlcontributionPrimary = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionPrimary.TableNameAs = "TB046790";
            Join(47124, sqlcontributionPrimary, PrimaryContributionId, sqlcontributionPrimary.ContributionId);
            return sqlcontributionPrimary;
        }

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("MatchContactId", "ContactId")]
        [JoinTableReferenceAttribute("sqlvoterMatch")]
        [JoinIdentityAttribute("CtrMatch_VoterSecondary")]
        [JoinTableNameAsAttribute("Voter_Match")]
        public TrlCore_SqlTable_Voter Join_VoterMatch()
        {
            if (sqlvoterMatch != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoterMatch = new TrlCore_SqlTable_Voter(context);
            sqlvoterMatch.TableNameAs = "TB046826";
            Join(46792, sqlvoterMatch, MatchContactId, sqlvoterMatch.ContactId);
            return sqlvoterMatch;
        }

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("PrimaryContactId", "ContactId")]
        [JoinTableReferenceAttribute("sqlvoterPrimary")]
        [JoinIdentityAttribute("CtrMatch_VoterSecondary")]
        [JoinTableNameAsAttribute("Voter_Primary")]
        public TrlCore_SqlTable_Voter Join_VoterPrimary()
        {
            if (sqlvoterPrimary != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoterPrimary = new TrlCore_SqlTable_Voter(context);
            sqlvoterPrimary.TableNameAs = "TB008485";
            Join(46792, sqlvoterPrimary, PrimaryContactId, sqlvoterPrimary.ContactId);
            return sqlvoterPrimary;
        }

        public override void JoinSearchTables()
        {
            Join_VoterMatch();
            Join_ContributionPrimary();
            sqlvoterMatch.JoinOuter_DefaultDisplayAddress("TB046820");
            sqlvoterMatch.sqladdressDefaultDisplay.DisplayName = sqlvoterMatch.sqladdressDefaultDisplay.DisplayName + " [DefaultDisplay]";
            sqlvoterMatch.JoinOuter_HomeAddress("TB046821");
            sqlvoterMatch.sqladdressHome.DisplayName = sqlvoterMatch.sqladdressHome.DisplayName + " [Home]";
            sqlvoterMatch.JoinOuter_MailingAddress("TB046822");
            sqlvoterMatch.sqladdressMailing.DisplayName = sqlvoterMatch.sqladdressMailing.DisplayName + " [Mailing]";
            sqlvoterMatch.JoinOuter_RegistrationAddress("TB046823");
            sqlvoterMatch.sqladdressRegistration.DisplayName = sqlvoterMatch.sqladdressRegistration.DisplayName + " [Registration]";
            sqlvoterMatch.JoinOuter_WorkAddress("TB046824");
            sqlvoterMatch.sqladdressWork.DisplayName = sqlvoterMatch.sqladdressWork.DisplayName + " [Work]";
            sqlvoterMatch.JoinOuter_Household("TB046825");
            TrlCore_SqlTable_Voter sqlvoterContr = sqlcontributionPrimary.Join_Voter_AsPrimary();
            if (sqldatabase.MultipleNonAffiliatedCommittees)
            {
                sqlcontributionPrimary.JoinOuter_Committee();
            }
            sqlcontributionPrimary.JoinOuter_Deposit();
            sqlcontributionPrimary.JoinOuter_Election();
            sqlcontributionPrimary.JoinOuter_Event();
            sqlcontributionPrimary.JoinOuter_NonMonetaryType();
            sqlcontributionPrimary.JoinOuter_F3LBundlerID_voterid();
            sqlcontributionPrimary.JoinOuter_MemorialType();
            sqlvoterContr.JoinOuter_DefaultDisplayAddress("TB046815");
            sqlvoterContr.sqladdressDefaultDisplay.DisplayName = sqlvoterContr.sqladdressDefaultDisplay.DisplayName + " [DefaultDisplay]";
            sqlvoterContr.JoinOuter_HomeAddress("TB046816");
            sqlvoterContr.sqladdressHome.DisplayName = sqlvoterContr.sqladdressHome.DisplayName + " [Home]";
            sqlvoterContr.JoinOuter_MailingAddress("TB046817");
            sqlvoterContr.sqladdressMailing.DisplayName = sqlvoterContr.sqladdressMailing.DisplayName + " [Mailing]";
            sqlvoterContr.JoinOuter_RegistrationAddress("TB046818");
            sqlvoterContr.sqladdressRegistration.DisplayName = sqlvoterContr.sqladdressRegistration.DisplayName + " [Registration]";
            sqlvoterContr.JoinOuter_WorkAddress("TB046819");
            sqlvoterContr.sqladdressWork.DisplayName = sqlvoterContr.sqladdressWork.DisplayName + " [Work]";
            sqlvoterContr.JoinOuter_Household("TB046809");
            sqlvoterContr.JoinOuter_StateOccupationType();
        }
        public void LoadRowsForPrimaryContribution(ExtCore_SqlConn sqlconn, int intContributionId)
        {
            AltWhere(PrimaryContributionId, "=", intContributionId);
            SetOrder(ContributionMatchId);
            SqlLoad(sqlconn);
        }
        public string SelectRowsForContribution(ExtCore_SqlParm sqlparmContributionId)
        {
            Where(PrimaryContributionId, "=", sqlparmContributionId);
            WhereOr(MatchContributionID_NotUsed, "=", sqlparmContributionId);
            SetOrder(ContributionMatchId);
            SetSqlSelect();
            return strSql;
        }
        public string SelectRowsForMatchVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(MatchContactId, "=", sqlparmVoterId);
            SetOrder(ContributionMatchId);
            SetSqlSelect();
            return strSql;
        }
        public string SelectRowsForPrimaryVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(PrimaryContactId, "=", sqlparmVoterId);
            SetOrder(ContributionMatchId);
            SetSqlSelect();
            return strSql;
        }

        public override void SetDefaultOrder()
        {
            SetOrder(sqlcontributionPrimary.ContributionDate, ContributionMatchId);
        }

        public override void SetTableInfo()
        {
            TableName = "TB046750";
            TableId = 46750;
            ViewName = "viewContributionMatch";
            DisplayName = "Contribution Match";
            SymbolicName = "ContributionMatch";
            TriggersSupplied = true;
            ApplicationModes.AddIfNeeded(43958);
            SqlInitialize();
        }
    }
}
