namespace TrlCore
{
    using System.Data.SqlClient;
    using System.Reflection;
    using ExtCore;

    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PledgeContribution : TrlCore_SqlTable
    {
        //Register table extensions so we can use member accessors
        public TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
        static private new readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        protected ExtCore_DescDecimal  _Amount = null;
        protected ExtCore_DescInteger  _ContactId = null;
        protected ExtCore_DescInteger  _ContributionId = null;
        protected ExtCore_DescInteger  _PledgeContributionId = null;
        protected ExtCore_DescInteger  _PledgeDetailId = null;
        protected ExtCore_DescInteger  _PledgeHeaderId = null;
        public const int _ID_Amount               = 45932;
        public const int _ID_ContactId            = 45938;
        public const int _ID_ContributionId       = 45930;
        public const int _ID_PledgeContributionId = 45929;
        public const int _ID_PledgeDetailId       = 45931;
        public const int _ID_PledgeHeaderId       = 45940;
        public const string _CL_Amount               = "CL045932";
        public const string _CL_ContactId            = "CL045938";
        public const string _CL_ContributionId       = "CL045930";
        public const string _CL_PledgeContributionId = "CL045929";
        public const string _CL_PledgeDetailId       = "CL045931";
        public const string _CL_PledgeHeaderId       = "CL045940";
        public TrlCore_Context context { get { return ((TrlCore_Context)(base.context)); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount
        {
            get
            {
                if (_Amount == null)
                {
                    _Amount = this.CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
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
                    _ContactId = this.CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
                }

                return _ContactId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger ContributionId
        {
            get
            {
                if (_ContributionId == null)
                {
                    _ContributionId = this.CreateDescInteger(_ID_ContributionId, _CL_ContributionId, "ContributionId");
                }

                return _ContributionId;
            }
        }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger PledgeContributionId
        {
            get
            {
                if (_PledgeContributionId == null)
                {
                    _PledgeContributionId = this.CreateDescInteger_Identity(_ID_PledgeContributionId, _CL_PledgeContributionId, "PledgeContributionId");
                }

                return _PledgeContributionId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger PledgeDetailId
        {
            get
            {
                if (_PledgeDetailId == null)
                {
                    _PledgeDetailId = this.CreateDescInteger(_ID_PledgeDetailId, _CL_PledgeDetailId, "PledgeDetailId");
                }

                return _PledgeDetailId;
            }
        }
        [ColumnDescriptor]
        public ExtCore_DescInteger PledgeHeaderId
        {
            get
            {
                if (_PledgeHeaderId == null)
                {
                    _PledgeHeaderId = this.CreateDescInteger(_ID_PledgeHeaderId, _CL_PledgeHeaderId, "PledgeHeaderId");
                }

                return _PledgeHeaderId;
            }
        }

        public TrlCore_SqlTable_PledgeContribution(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_PledgeContribution(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_PledgeContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_PledgeContribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        public override void CreateDescriptors()
        {
        }
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ContactId          , "TB005498", "CL005500");
            DefineConstraint_Foreign(ContributionId     , "TB010611", "CL010562");
            DefineConstraint_Foreign(PledgeHeaderId     , "TB044001", "CL043998");
            DefineConstraint_Foreign(PledgeDetailId     , "TB044002", "CL044006");
            DefineConstraint_Foreign(PledgeHeaderId     , PledgeDetailId, "TB044002", "CL044007", "CL044006");
        }
        public override void DefineIndexes()
        {
            DefineIndex(ContactId);
            DefineIndex(ContributionId);
            DefineIndex(PledgeHeaderId);
            DefineIndex(PledgeDetailId);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("PledgeDetailId", "PledgeDetailId")]
        [JoinTableReference("sqlpledgedetail")]
        [JoinIdentity("PledgeContribution_PledgeDetail")]
        public TrlCore_SqlTable_PledgeDetail Join_PledgeDetail()
        {
            if (sqlpledgedetail != null)
            {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_PledgeContribution.CS", nameof(Join_PledgeDetail), 159);
            }

            sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
            Join(53137, sqlpledgedetail, PledgeDetailId.SqlColName, sqlpledgedetail.PledgeDetailId.SqlColName);
            return sqlpledgedetail;
        }

        // Loader Method //
        // Find all PledgeContribution records where the Contribution Id = ContributionId.
        public void LoadRowsForContribution(ExtCore_SqlConn sqlconn, int intContributionId)
        {
            this.AltWhere(ContributionId, "=", intContributionId);
            SetOrder(PledgeContributionId);
            SqlLoad(sqlconn);
        }
        // Selector Method //
        // Find all PledgeContribution records where the Contribution Id = ContributionId.
        public string SelectRowsForContribution(ExtCore_SqlParm sqlparmContributionId)
        {
            Where(ContributionId, "=", sqlparmContributionId);
            SetOrder(PledgeContributionId);
            SetSqlSelect();

            return strSql;
        }
        // Selector Method //
        // Find all PledgeContribution records where the Contact Id = VoterId.
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(ContactId, "=", sqlparmVoterId);
            SetOrder(PledgeContributionId);
            SetSqlSelect();

            return strSql;
        }

        public override void SetTableInfo()
        {
            TableName			    = "TB045928";
            TableId                 =  45928;
            ViewName				= "viewPledgeContribution";
            DisplayName				= "PledgeContribution";
            SymbolicName			= "Pledge Contribution";
            TriggersSupplied		=  true;

            SqlInitialize();
        }
    }
}
