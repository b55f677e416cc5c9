using System.Reflection;

using static ExtCore.ExtCore_SqlTable;

using ExtCore;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_ContributionAllocation : TrlCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescInteger _ContributionAllocationId;
        protected ExtCore_DescInteger _ContributionId;
        protected ExtCore_DescInteger _FundId;
        private ExtCore_DescString _LineCommand;

        public const int _ID_Amount = 46749;
        public const int _ID_ContributionAllocationId = 46746;
        public const int _ID_ContributionId = 46747;
        public const int _ID_FundId = 46748;
        public const int _ID_LineCommand = 46759;
        public const string _CL_Amount = "CL046749";
        public const string _CL_ContributionAllocationId = "CL046746";
        public const string _CL_ContributionId = "CL046747";
        public const string _CL_FundId = "CL046748";
        public const string _CL_LineCommand = "CL046759";

        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Fund sqlfund;

        public new TrlCore_Context context => (TrlCore_Context)base.context;
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        [ColumnDescriptorAttribute]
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

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ContributionAllocationId
        {
            get
            {
                if (_ContributionAllocationId == null)
                {
                    _ContributionAllocationId = CreateDescInteger_Identity(_ID_ContributionAllocationId, _CL_ContributionAllocationId, "ContributionAllocationId");
                }
                return _ContributionAllocationId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ContributionId
        {
            get
            {
                if (_ContributionId == null)
                {
                    _ContributionId = CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId");
                }
                return _ContributionId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger FundId
        {
            get
            {
                if (_FundId == null)
                {
                    _FundId = CreateDescInteger(_ID_FundId, _CL_FundId, "FundId");
                }
                return _FundId;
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


        public TrlCore_SqlTable_ContributionAllocation(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_ContributionAllocation(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_ContributionAllocation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_ContributionAllocation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_ContributionAllocation(this);
            }
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ContributionId, "TB010611", "CL010562");
            DefineConstraint_Foreign(FundId, "TB046742", "CL046744");
        }

        public override void DefineIndexes()
        {
            DefineIndex(ContributionId);
            DefineIndex(FundId);
        }

        public override string GetDescription()
        {
            return "" + " [" + ContributionId.Data.ToString() + "]";
        }

        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("ContributionId", "ContributionId")]
        [JoinTableReferenceAttribute("sqlcontribution")]
        [JoinIdentityAttribute("ContributionAllocation_Contribution")]
        public TrlCore_SqlTable_Contribution Join_Contribution()
        {
            if (sqlcontribution != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            Join(47122, sqlcontribution, ContributionId, sqlcontribution.ContributionId);
            return sqlcontribution;
        }

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("FundId", "FundId")]
        [JoinTableReferenceAttribute("sqlfund")]
        [JoinIdentityAttribute("ContributionAllocation_Fund")]
        public TrlCore_SqlTable_Fund Join_Fund()
        {
            if (sqlfund != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlfund = new TrlCore_SqlTable_Fund(context);
            Join(47123, sqlfund, FundId, sqlfund.FundId);
            return sqlfund;
        }

        public override void JoinSearchTables()
        {
            Join_Contribution();
            Join_Fund();
            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.Join_Voter_AsPrimary();
            if (sqldatabase.MultipleNonAffiliatedCommittees)
            {
                sqlcontribution.JoinOuter_Committee();
            }
            sqlcontribution.JoinOuter_Deposit();
            sqlcontribution.JoinOuter_Election();
            sqlcontribution.JoinOuter_Event();
            sqlcontribution.JoinOuter_NonMonetaryType();
            sqlcontribution.JoinOuter_F3LBundlerID_voterid();
            sqlcontribution.JoinOuter_MemorialType();
            sqlcontribution.JoinOuter_PaymentMethod();
            sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlvoter.sqladdressDefaultDisplay.DisplayName = sqlvoter.sqladdressDefaultDisplay.DisplayName + " [DefaultDisplay]";
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.sqladdressHome.DisplayName = sqlvoter.sqladdressHome.DisplayName + " [Home]";
            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.sqladdressMailing.DisplayName = sqlvoter.sqladdressMailing.DisplayName + " [Mailing]";
            sqlvoter.JoinOuter_RegistrationAddress();
            sqlvoter.sqladdressRegistration.DisplayName = sqlvoter.sqladdressRegistration.DisplayName + " [Registration]";
            sqlvoter.JoinOuter_WorkAddress();
            sqlvoter.sqladdressWork.DisplayName = sqlvoter.sqladdressWork.DisplayName + " [Work]";
            sqlvoter.JoinOuter_Household();
            sqlvoter.JoinOuter_StateOccupationType();
        }
        public void LoadRowsForContribution(ExtCore_SqlConn sqlconn, int intContributionId)
        {
            AltWhere(ContributionId, "=", intContributionId);
            SetOrder(ContributionAllocationId);
            SqlLoad(sqlconn);
        }

        public void LoadRowsForVoterWithinDateRange(int intVoterId)
        {
            System.DateTime dtStart = context.global.sqlcommitteeLogon.Date_Special_Start.Data;
            System.DateTime dtEnd = context.global.sqlcommitteeLogon.Date_Special_End.Data;
            SqlClear();
            AltWhere(sqlcontribution.sqlvoter.ContactId, "=", intVoterId);
            AltWhereDateRangeAnd(sqlcontribution.ContributionDate, dtStart, dtEnd);
            SetOrder
            (
                sqlcontribution.ContributionDate
            );
            SqlLoad();
        }

        public int Read_ByContributionID(ExtCore_SqlConn sqlconn, int intContributionId)
        {
            AltWhere(ContributionId, "=", intContributionId);
            return SqlRead(sqlconn);
        }

        public int Read_ByContributionIDFundID(ExtCore_SqlConn sqlconn, int intContributionId, int intFundID)
        {
            AltWhere(ContributionId, "=", intContributionId);
            AltWhereAnd(FundId, "=", intFundID);
            return SqlRead(sqlconn);
        }

        public string SelectRowsForContribution(ExtCore_SqlParm sqlparmContributionId)
        {
            Where(ContributionId, "=", sqlparmContributionId);
            SetOrder(ContributionAllocationId);
            SetSqlSelect();
            return strSql;
        }

        public override void SetDefaultOrder()
        {
            SetOrder(
                sqlcontribution.ContributionDate, 
                ContributionAllocationId
            );
        }

        public override void SetTableInfo()
        {
            TableName = "TB046743";
            TableId = 46743;
            ViewName = "viewContributionAllocation";
            DisplayName = "Contribution Allocation";
            SymbolicName = "ContributionAllocation";
            TriggersSupplied = true;
            ApplicationModes.AddIfNeeded(43958);
            SqlInitialize();
        }
    }
}
