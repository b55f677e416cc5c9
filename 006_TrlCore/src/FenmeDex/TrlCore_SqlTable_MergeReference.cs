using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{	/// <summary>
	/// Note: this table is used for "voter" merges because it is not feasible to update the voter
	/// table and all dependent tables as a transaction within the automatic merge process, because
	/// it's too slow. Instead, as each voter merge is requested, a record is written to this table
	/// with the detection matrix number that was used and the current (i.e., replacement) Id. Then,
	/// when any table which is voter-dependent is accessed, this table is scanned to see if the
	/// original Id is replaced by a current Id, so that it will be replaced prior to reading from
	/// the dependent table. The process is triggered when a row is inserted into this table,
	/// sending a signal intended for the voter-dependent tables that a merge is pending and that
	/// the row can be found by converting the original Id to the current Id. If the voter-dependent
	/// table is updated such that the original voter Id is replaced, this table is removed. After
	/// all dependent tables have been replaced/removed, the associated original Id is removed from
	/// the voter table.
	/// </summary>
    [ExtCore.AutoUpdate]
    [ExtCore.SqlTable]
    public class TrlCore_SqlTable_MergeReference : TrlCore_SqlTable
    {
        public const int _ID_CurrentVoterId = 48393;
        public const int _ID_MergeReferenceId = 48391;
        public const int _ID_OriginalVoterId = 48392;
        public const string _CL_CurrentVoterId = "CL048393";
        public const string _CL_MergeReferenceId = "CL048391";
        public const string _CL_OriginalVoterId = "CL048392";
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        // Static StaticData variable:
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        //Constructors / Destructors

        public TrlCore_SqlTable_MergeReference(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_MergeReference(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_MergeReference(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_MergeReference(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }


        // Describe the table's fields/columns:
        protected ExtCore_DescInteger _CurrentVoterId, _MergeReferenceId, _OriginalVoterId;

        [ColumnDescriptor]
        public ExtCore_DescInteger CurrentVoterId
        {
            get
            {
                if (_CurrentVoterId is null)
                {
                    _CurrentVoterId = CreateDescInteger(_ID_CurrentVoterId, _CL_CurrentVoterId, "CurrentVoterId");
                    // Built from the configured voter title on first access, with no space before
                    // "Id". For example, a title of "Voter" gives "Current VoterId".
                    _CurrentVoterId.DisplayLabel = "Current " + context.global.VoterTitle + "Id";
                    // Reading through the property does not recurse, because the backing field is
                    // already assigned at this point.
                    _CurrentVoterId.LabelLong = CurrentVoterId.DisplayLabel;
                }
                return _CurrentVoterId;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger MergeReferenceId { get { if (_MergeReferenceId is null) { _MergeReferenceId = CreateDescInteger_Identity(_ID_MergeReferenceId, _CL_MergeReferenceId, "MergeReferenceId"); }; return _MergeReferenceId; } }

        [ColumnDescriptor]
        public ExtCore_DescInteger OriginalVoterId
        {
            get
            {
                if (_OriginalVoterId is null)
                {
                    _OriginalVoterId = CreateDescInteger(_ID_OriginalVoterId, _CL_OriginalVoterId, "OriginalVoterId");
                    _OriginalVoterId.DisplayLabel = "Original " + context.global.VoterTitle + "Id";
                    _OriginalVoterId.LabelLong = OriginalVoterId.DisplayLabel;
                }
                return _OriginalVoterId;
            }
        }

        #region Table constraints / indexes

        public override void DefineConstraints()
        {
            // Each original voter can be redirected at most once, so resolving an original id
            // yields a single current id.
            DefineConstraint_Unique(OriginalVoterId);
            DefineConstraint_Unique(OriginalVoterId, CurrentVoterId);
            // Only the replacement must exist in the voter table. The original has no foreign key
            // because its voter row is deleted once all dependent tables have been updated.
            DefineConstraint_Foreign(CurrentVoterId, "TB005498", "CL005500");
        }

        #endregion

        #region Table index

        public override void DefineIndexes()
        {
            // Leading with CurrentVoterId serves the lookups and deletes by current voter below.
            DefineIndex(CurrentVoterId, OriginalVoterId);
        }

        #endregion

        #region Descriptor list / SetExternal

        public override void CreateDescriptors()
        {
        }

        #endregion

        #region Load

        #endregion

        #region Triggers

        #endregion

        #region Views

        #endregion

        #region SP Call

        #endregion

        #region Correct

        #endregion

        #region Access methods

        /// <summary>
        /// Only builds and returns the SELECT text. The caller supplies the parameter value and
        /// runs the statement.
        /// </summary>
        public string SelectRowsForCurrentVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(CurrentVoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// Returns the DELETE as batch text for the caller to run with other statements, rather
        /// than executing it here.
        /// </summary>
        public string DeleteRowsForCurrentVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(CurrentVoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }

        public override void SetTableInfo()
        {
            TableName = "TB048390";
            TableId = 48390;
            ViewName = "viewMergeReference";
            SymbolicName = "MergeReference";
            DisplayName = "Merge Reference";
            TriggersSupplied = true;
            // These rows are kept out of export.
            SkipExport = true;
            SqlInitialize();
        }

        [ExtCore.AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        [ExtCore.AutoUpdate]
		public override void RegisterTableReferences()
        {
        }
        #endregion
    }
}
