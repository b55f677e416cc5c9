/*
 * Describes one SQL table of per-voter poll answers to the ExtCore framework and supplies typed
 * helpers for loading, reading, inserting, deleting and joining its rows. SetTableInfo fixes the
 * table name, id, view and display text, and DefineConstraints and DefineIndexes declare foreign
 * keys and an index over the descriptor properties. Each column is a descriptor built on first
 * access and then cached, so any method that touches a column creates it as a side effect. Query
 * helpers set a filter through AltWhere or Where and then call one Sql... method that acts on that
 * filter. Each Join_ method attaches one related table a single time per instance and keeps it in
 * a public field.
 */
#region Using Directives

using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

#endregion

namespace TrlCore
    {
    #region TrlCore_SqlTable_VoterPollAnswer

    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_VoterPollAnswer : TrlCore_SqlTable
        {
        #region Database Fields

        /// <summary>
        /// The _ID_ numbers pair with the _CL_ column codes below: each code is "CL" followed by
        /// the ID padded to six digits, so 42160 gives "CL042160". The descriptor properties pass
        /// each pair, plus the matching _N_ name, to the Create... factories.
        /// </summary>
        public const int _ID_AnswerId = 42160;
        public const int _ID_Comment = 43111;
        public const int _ID_PollId = 42162;
        public const int _ID_QuestionId = 42163;
        public const int _ID_TableSection = 42161;
        public const int _ID_VoterId = 42159;
        public const int _ID_VoterPollAnswerId = 41828;
        public const int _ID_VoterPollQuestionId = 43110;

        public const string _CL_AnswerId = "CL042160";
        public const string _CL_Comment = "CL043111";
        public const string _CL_PollId = "CL042162";
        public const string _CL_QuestionId = "CL042163";
        public const string _CL_TableSection = "CL042161";
        public const string _CL_VoterId = "CL042159";
        public const string _CL_VoterPollAnswerId = "CL041828";
        public const string _CL_VoterPollQuestionId = "CL043110";

        /// <summary>
        /// These backing fields stay null until the matching descriptor property is first read.
        /// Because they are protected instance fields, GetReflectionInfo reports them along with
        /// the public join fields.
        /// </summary>
        protected ExtCore_DescInteger _AnswerId;
        protected ExtCore_DescInteger _PollId;
        protected ExtCore_DescInteger _QuestionId;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescInteger _VoterPollAnswerId;
        protected ExtCore_DescInteger _VoterPollQuestionId;
        protected ExtCore_DescString _Comment;

        #endregion

        #region Custom Members

        /// <summary>
        /// Hides the base context with a typed view. The as cast yields null when the base context
        /// is not a TrlCore_Context, and every VoterTitle lookup in this class goes through this
        /// property.
        /// </summary>
        public TrlCore_Context context => base.context as TrlCore_Context;

        #endregion Custom Members

        #region Construction

        //=========================
        //      TrlCore_SqlTable_VoterPollAnswer
        //=========================

        public TrlCore_SqlTable_VoterPollAnswer(TrlCore_Context context) : base(context)
            {
            }

        //=========================
        //      TrlCore_SqlTable_VoterPollAnswer
        //=========================

        public TrlCore_SqlTable_VoterPollAnswer(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
            {
            }

        //=========================
        //      TrlCore_SqlTable_VoterPollAnswer
        //=========================

        public TrlCore_SqlTable_VoterPollAnswer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
            {
            }

        //=========================
        //      TrlCore_SqlTable_VoterPollAnswer
        //=========================

        public TrlCore_SqlTable_VoterPollAnswer(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
            {
            }

        #endregion
        #region Virtuals

        /// <summary>
        /// _StaticData is static readonly, so every instance of this table returns the same shared
        /// object.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
            {
            get
                {
                return _StaticData;
                }
            }

        /// <summary>
        /// Copies the static definitions into the base table settings: table name "TB042158" and
        /// TableId 42158 carry the same number. DisplayName depends on the context, so a VoterTitle
        /// of "Member" gives "Member Poll Answer". SqlInitialize runs last, after every name is
        /// assigned.
        /// </summary>
        public override void SetTableInfo()
            {
            TableName = _TN_VoterPollAnswer;
            EntityClassName = _entityClassName;
            TableId = _TI_VoterPollAnswer;
            ViewName = _viewName;
            SymbolicName = "ContactPollAnswer";
            DisplayName = context.global.VoterTitle + " Poll Answer";
            TriggersSupplied = true;
            SqlInitialize();
            }

        //=========================
        //      CreateDescriptors
        //=========================
        //
        // Create table descriptors.
        //
        // Descriptors define the characteristics of contained SqlTable fields.

        public override void CreateDescriptors()
            {
            }

        /// <summary>
        /// Declares one foreign key per link column. The voter column name is resolved at run time
        /// through GetName with the context. The question link takes its column name from the other
        /// class's constant, and "TB041834" equals that class's table name, so the two definitions
        /// stay matched.
        /// </summary>
        public override void DefineConstraints()
            {
            DefineConstraint_Foreign(VoterId, "TB005498", GetName(context, "CL005500"));

            DefineConstraint_Foreign(PollId, "TB042037", "CL041977");

            DefineConstraint_Foreign(AnswerId, "TB042157", "CL042135");

            DefineConstraint_Foreign(QuestionId, "TB042041", "CL042070");

            DefineConstraint_Foreign(VoterPollQuestionId, "TB041834", GetName(context, TrlCore_SqlTable_VoterPollQuestion._CL_VoterPollQuestionId));

            }

        public override void DefineIndexes()
            {
            // Composite index with VoterId first and the identity key second. VoterId is the same
            // column the per-voter load, read, delete and select helpers filter on.
            DefineIndex(VoterId, VoterPollAnswerId);
            }

        #endregion

        #region Descriptors

        /// <summary>
        /// Each descriptor property uses the same lazy pattern: the first get builds the descriptor
        /// from its id, column code and name, and later gets return that cached instance.
        /// DefineConstraints, DefineIndexes and the Join_ methods read these properties, so calling
        /// them creates the descriptors too.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger AnswerId
            {
            get
                {
                if (_AnswerId == null)
                    _AnswerId = CreateDescInteger(_ID_AnswerId, _CL_AnswerId, _N_AnswerId);
                return _AnswerId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger PollId
            {
            get
                {
                if (_PollId == null)
                    _PollId = CreateDescInteger(_ID_PollId, _CL_PollId, _N_PollId);
                return _PollId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger QuestionId
            {
            get
                {
                if (_QuestionId == null)
                    _QuestionId = CreateDescInteger(_ID_QuestionId, _CL_QuestionId, _N_QuestionId);
                return _QuestionId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
            {
            get
                {
                if (_TableSection == null)
                    {
                    _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, _N_TableSection);
                    // Size is set only inside the creation branch, so it is applied once, when the
                    // descriptor is first built.
                    _TableSection.Size = 2;
                    }
                return _TableSection;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId
            {
            get
                {
                if (_VoterId == null)
                    {
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, _N_VoterId);
                    // The short label has no space and the long label does: a VoterTitle of
                    // "Member" gives "MemberId" and "Member Id".
                    _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
                    _VoterId.LabelLong = context.global.VoterTitle + " Id";
                    }
                return _VoterId;
                }
            }


        /// <summary>
        /// IdentityKey marks this as the row key. It is built through CreateDescInteger_Identity,
        /// unlike the other integer columns, and it is the second column of the index.
        /// </summary>
        [ColumnDescriptor, IdentityKey]
        public ExtCore_DescInteger VoterPollAnswerId
            {
            get
                {
                if (_VoterPollAnswerId == null)
                    _VoterPollAnswerId = CreateDescInteger_Identity(_ID_VoterPollAnswerId, _CL_VoterPollAnswerId, _N_VoterPollAnswerId);
                return _VoterPollAnswerId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger VoterPollQuestionId
            {
            get
                {
                if (_VoterPollQuestionId == null)
                    _VoterPollQuestionId = CreateDescInteger(_ID_VoterPollQuestionId, _CL_VoterPollQuestionId, _N_VoterPollQuestionId);
                return _VoterPollQuestionId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescString Comment
            {
            get
                {
                if (_Comment == null)
                    _Comment = CreateDescString(_ID_Comment, _CL_Comment, _N_Comment, 255);
                return _Comment;
                }
            }

        #endregion
        #region Support Methods

        //=========================
        // CreateRow
        //=========================

        public void CreateRow(ExtCore_SqlConn sqlconn,int intVoterId, int intQuestionID, int intPollID)
            {
            // SqlInitialize runs before the three assignments, so whatever it sets cannot
            // overwrite the values passed in.
            SqlInitialize();

            VoterId.Data = intVoterId;
            QuestionId.Data = intQuestionID;
            PollId.Data = intPollID;

            // Only VoterId, QuestionId and PollId are assigned before the insert. The identity
            // column VoterPollAnswerId and the other columns are left as they are.
            SqlInsert(sqlconn);
            }

        //=========================
        // DeleteRowsForVoter
        //=========================

        public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
            {
            // Filters on a literal voter id through AltWhere and then runs the delete on the given
            // connection. It removes every row whose VoterId matches.
            AltWhere(VoterId, "=", intVoterId);
            SqlDelete(sqlconn);
            }

        //=========================
        // DeleteRowsForVoter_Batch
        //=========================

        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
            {
            // Batch form of the delete: it binds a parameter through Where instead of a literal,
            // and it returns the SQL text from SqlDelete_Batch rather than running it on a
            // connection.
            Where(VoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
            }

        //==============================
        //      GetReflectionInfo
        //------------------------------
        //
        // Describe the class members to the framework for auto update generation.
        //
        // This implementation uses GetProperties and GetFields to accomplish introspection.

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
            {
            // GetProperties() with no flags returns only public members, so the descriptor
            // properties and context are included. The field lookup covers public and non-public
            // instance fields, so the protected backing fields and the sql* join fields are
            // reported. Static members such as _StaticData and the constants are excluded because
            // BindingFlags.Static is absent.
            return
                (
                this.GetType().GetProperties(),
                this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                );
            }

        //=========================
        // Join_Poll
        //=========================

        public TrlCore_SqlTable_Poll sqlpoll = null;

        /// <summary>
        /// Each Join_ method follows one shape. The attributes restate the link in declarative
        /// form: the join identity string, the field that holds the joined table, and the column
        /// pair that links them.
        /// </summary>
        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollAnswer_Poll), JoinTableReference(nameof(sqlpoll)), JoinLinkage(nameof(PollId), nameof(TrlCore_SqlTable_Poll.PollId))]
        public TrlCore_SqlTable_Poll Join_Poll()
            {
            // A second call on the same instance throws, because the field is already set. Each
            // join can therefore be requested once per table object.
            if (sqlpoll != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollAnswer.CS", "Join_Poll");
                }

            sqlpoll = new TrlCore_SqlTable_Poll(context);
            // This call passes the two PollId descriptors directly. Join_PollAnswer,
            // Join_PollQuestion and Join_Voter pass the descriptors' SqlColName strings instead.
            Join(50269, sqlpoll, PollId, sqlpoll.PollId);
            // Returns the joined table so the caller can work with its columns through the same
            // object stored in sqlpoll.
            return sqlpoll;
            }



        //=========================
        // Join_PollAnswer
        //=========================

        public TrlCore_SqlTable_PollAnswer sqlpollanswer = null;

        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollAnswer_PollAnswer), JoinTableReference(nameof(sqlpollanswer)), JoinLinkage(nameof(AnswerId), nameof(TrlCore_SqlTable_PollAnswer.AnswerId))]
        public TrlCore_SqlTable_PollAnswer Join_PollAnswer()
            {
            if (sqlpollanswer != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollAnswer.CS", "Join_PollAnswer");
                }

            sqlpollanswer = new TrlCore_SqlTable_PollAnswer(context);
            Join(50271, sqlpollanswer, AnswerId.SqlColName, sqlpollanswer.AnswerId.SqlColName);
            return sqlpollanswer;
            }



        //=========================
        // Join_PollQuestion
        //=========================

        public TrlCore_SqlTable_PollQuestion sqlpollquestion = null;

        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollAnswer_PollQuestion), JoinTableReference(nameof(sqlpollquestion)), JoinLinkage(nameof(QuestionId), nameof(TrlCore_SqlTable_PollQuestion.QuestionId))]
        public TrlCore_SqlTable_PollQuestion Join_PollQuestion()
            {
            if (sqlpollquestion != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollAnswer.CS", "Join_PollQuestion");
                }

            sqlpollquestion = new TrlCore_SqlTable_PollQuestion(context);
            Join(50270, sqlpollquestion, QuestionId.SqlColName, sqlpollquestion.QuestionId.SqlColName);
            return sqlpollquestion;
            }



        //=========================
        // Join_Voter
        //=========================

        public TrlCore_SqlTable_Voter sqlvoter = null;

        /// <summary>
        /// VoterId links to the voter table's ContactId column, not to a column named VoterId.
        /// </summary>
        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollAnswer_Voter), JoinTableReference(nameof(sqlvoter)), JoinLinkage(nameof(VoterId), nameof(TrlCore_SqlTable_Voter.ContactId))]
        public TrlCore_SqlTable_Voter Join_Voter()
            {
            if (sqlvoter != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollAnswer.CS", "Join_Voter");
                }

            sqlvoter = new TrlCore_SqlTable_Voter(context);
            Join(50272, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
            }

        public TrlCore_SqlTable_VoterPoll sqlvoterpoll = null;

        //=========================
        // Join_VoterPollQuestion
        //=========================

        public TrlCore_SqlTable_VoterPollQuestion sqlvoterpollquestion = null;

        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollAnswer_VoterPollQuestion), JoinTableReference(nameof(sqlvoterpollquestion)), JoinLinkage(nameof(VoterPollQuestionId), nameof(TrlCore_SqlTable_VoterPollQuestion.VoterPollQuestionId))]
        public TrlCore_SqlTable_VoterPollQuestion Join_VoterPollQuestion()
            {
            if (sqlvoterpollquestion != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollAnswer.CS", "Join_VoterPollQuestion");
                }

            sqlvoterpollquestion = new TrlCore_SqlTable_VoterPollQuestion(context);
            // Links this table's VoterPollQuestionId to the identity key of
            // TrlCore_SqlTable_VoterPollQuestion, the same column used by the foreign key in
            // DefineConstraints.
            Join(50274, sqlvoterpollquestion, VoterPollQuestionId, sqlvoterpollquestion.VoterPollQuestionId);
            return sqlvoterpollquestion;
            }


        //=========================
        // LoadRowsForVoter
        //=========================

        public void LoadRowsForVoter(int intVoterId)
            {
            // Unlike the delete and read helpers, this takes no connection and hands the voter
            // filter straight to SqlLoad.
            AltWhere(VoterId, "=", intVoterId);
            SqlLoad();
            }

        //=========================
        // Read
        //=========================

        public int Read(ExtCore_SqlConn sqlconn,int intVtrId, int intQuestionID)
            {
            int s = 0;

            // Filters on both voter and question, then reads through the given connection.
            AltWhere(VoterId, "=", intVtrId);
            AltWhereAnd(QuestionId, "=", intQuestionID);
            SqlRead(sqlconn);

            return s;
            }

        //=========================
        // Read
        //=========================

        public int Read(ExtCore_SqlConn sqlconn,int intVtrId, bool flgValue, int intAnswerID)
            {
            // Filters on voter and answer, and returns the value SqlReadConditional gives back for
            // that filter.
            AltWhere(VoterId, "=", intVtrId);
            AltWhereAnd(AnswerId, "=", intAnswerID);
            return SqlReadConditional(sqlconn);
            }


        //=========================
        // SelectRowsForVoter
        //=========================

        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
            {
            // Builds a parameterized select for one voter and returns the strSql that SetSqlSelect
            // fills. A parameter passed here can also be given to DeleteRowsForVoter_Batch.
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
            }

        #endregion

        #region Static Definitions

        //================================
        //          Static Definitions
        //================================

        const string _TN_VoterPollAnswer = "TB042158";
        /// <summary>
        /// The _N_ names are identical to the descriptor property names, and the _JI_ strings are
        /// the identities used in the JoinIdentity attributes.
        /// </summary>
        const string _entityClassName = "ContactPollAnswerEntity";
        const int _TI_VoterPollAnswer = 42158;
        const string _viewName = "viewContactPollAnswer";
        const string _N_AnswerId = "AnswerId";
        const string _N_Comment = "Comment";
        const string _N_PollId = "PollId";
        const string _N_QuestionId = "QuestionId";
        const string _N_TableSection = "TableSection";
        const string _N_VoterId = "VoterId";
        const string _N_VoterPollAnswerId = "VoterPollAnswerId";
        const string _N_VoterPollQuestionId = "VoterPollQuestionId";
        const string _JI_VoterPollAnswer_Poll = "VoterPollAnswer_Poll";
        const string _JI_VoterPollAnswer_PollAnswer = "VoterPollAnswer_PollAnswer";
        const string _JI_VoterPollAnswer_PollQuestion = "VoterPollAnswer_PollQuestion";
        const string _JI_VoterPollAnswer_Voter = "VoterPollAnswer_Voter";
        const string _JI_VoterPollAnswer_VoterPollQuestion = "VoterPollAnswer_VoterPollQuestion";
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #endregion
        }

    #endregion
    }
