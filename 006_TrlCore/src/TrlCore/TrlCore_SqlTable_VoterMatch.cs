/*
 * Describes a table that links rows to a voter through VoterId, with two decimal columns,
 * MatchPercentage and MatchMaximum, a WebEnabled flag and an identity key. Column descriptors are
 * created on first access and cached. SetTableInfo names the table and its view and then
 * initializes the SQL state. SelectRowsForVoter and DeleteRowsForVoter_Batch filter VoterId on a
 * SQL parameter and return statement text rather than a result. Join_Voter attaches the voter
 * table once, and its attributes record the same inner-join linkage the method builds.
 */
namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_VoterMatch
        : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields for the column descriptors; each is null until its property is first
        /// read.
        /// </summary>
        protected ExtCore.ExtCore_DescBool _WebEnabled;
        protected ExtCore.ExtCore_DescDecimal _MatchMaximum;
        protected ExtCore.ExtCore_DescDecimal _MatchPercentage;
        protected ExtCore.ExtCore_DescInteger _VoterId;
        protected ExtCore.ExtCore_DescInteger _VoterMatchId;

        /// <summary>
        /// Each _ID_ value is the number inside its matching _CL_ code, and the pair is passed
        /// together when a descriptor is created.
        /// </summary>
        public const int _ID_MatchMaximum = 53760;
        public const int _ID_MatchPercentage = 46764;
        public const int _ID_VoterId = 46763;
        public const int _ID_VoterMatchId = 46762;
        public const int _ID_WebEnabled = 53759;

        public const string _CL_MatchMaximum = "CL053760";
        public const string _CL_MatchPercentage = "CL046764";
        public const string _CL_VoterId = "CL046763";
        public const string _CL_VoterMatchId = "CL046762";
        public const string _CL_WebEnabled = "CL053759";

        /// <summary>
        /// Assigned only by Join_Voter; it stays null until that join runs.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlCore_Context context
        {
            get { return ((TrlCore_Context)base.context); }
        }

        /// <summary>
        /// Returns one static instance shared by every VoterMatch table object.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData
        {
            get { return (_StaticData); }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescBool WebEnabled
        {
            get
            {
                // Built once and cached, so every later read returns the same descriptor.
                if (_WebEnabled == null)
                {
                    _WebEnabled = CreateDescBool(_ID_WebEnabled, _CL_WebEnabled, "WebEnabled", true);
                }
                return (_WebEnabled);
            }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal MatchMaximum
        {
            get
            {
                if (_MatchMaximum == null)
                {
                    _MatchMaximum = CreateDescDecimal(_ID_MatchMaximum, _CL_MatchMaximum, "MatchMaximum", 2);
                }
                return (_MatchMaximum);
            }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal MatchPercentage
        {
            get
            {
                if (_MatchPercentage == null)
                {
                    _MatchPercentage = CreateDescDecimal(_ID_MatchPercentage, _CL_MatchPercentage, "MatchPercentage", 0);
                }
                return (_MatchPercentage);
            }
        }

        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null)
                {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
                }
                return (_VoterId);
            }
        }

        [ExtCore.IdentityKey]
        [ExtCore.ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger VoterMatchId
        {
            get
            {
                if (_VoterMatchId == null)
                {
                    // Identity key of the table.
                    _VoterMatchId = CreateDescInteger_Identity(_ID_VoterMatchId, _CL_VoterMatchId, "VoterMatchId");
                }
                return (_VoterMatchId);
            }
        }

        public TrlCore_SqlTable_VoterMatch(TrlCore_Context context)
            : base(context) { }
        public TrlCore_SqlTable_VoterMatch(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect) { }
        public TrlCore_SqlTable_VoterMatch(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
            : base(context, (sqldatabase)) { }
        public TrlCore_SqlTable_VoterMatch(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, (sqldatabase), flgSelect) { }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            // Only VoterId is constrained, and unlike the lock table there is no unique
            // constraint, so one voter may have several rows.
            DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
        }

        public override void DefineIndexes()
        {
            // Non-unique index on the foreign key column that both statement builders below filter
            // on.
            DefineIndex(VoterId);
        }

        public string DeleteRowsForVoter_Batch(ExtCore.ExtCore_SqlParm sqlparmVoterId)
        {
            // Removes every row for the parameter's voter and returns the delete statement as
            // text.
            this.Where(VoterId, "=", sqlparmVoterId);
            return (SqlDelete_Batch());
        }

        [ExtCore.AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Returns all public properties together with public and non-public instance fields of
            // the runtime type.
            return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
        }

        [ExtCore.AutoUpdate]
        [ExtCore.JoinInner]
        [ExtCore.JoinLinkage("VoterId", "ContactId")]
        [ExtCore.JoinTableReference("sqlvoter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            // A second call on the same object throws rather than adding another join.
            if (sqlvoter != null)
            {
                throw (new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterMatch.CS", "Join_Voter", 141));
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // Unlike the lock table's joins, this join passes no alias and no join id, and links
            // VoterId to the voter's ContactId.
            Join(sqlvoter, VoterId, sqlvoter.ContactId);
            return (sqlvoter);
        }

        public string SelectRowsForVoter(ExtCore.ExtCore_SqlParm sqlparmVoterId)
        {
            // Sets the filter, builds the SELECT and returns the generated text held in strSql.
            this.Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return (strSql);
        }

        public override void SetTableInfo()
        {
            TableName = "TB046761";
            EntityClassName = "ContactMatchEntity";
            TableId = 46761;
            ViewName = "viewContactMatch";
            SymbolicName = "ContactMatch";
            DisplayName = "Contact Match";
            // Unlike the lock table, this table sets TriggersSupplied to true.
            TriggersSupplied = true;

            // SqlInitialize runs last, after the table identity has been set.
            SqlInitialize();
        }

        /// <summary>
        /// One static instance for this table class, returned by StaticData.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
    }
}
