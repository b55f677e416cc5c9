/*
 * Describes the SQL table that records each voter's poll questions, with start and end times and a
 * comment, and gives typed helpers to filter, read, load, delete and join its rows. SetTableInfo
 * fixes the table's names and display text, while DefineConstraints and DefineIndexes declare its
 * keys over descriptor properties that are created and cached on first access. Helpers set a
 * filter through AltWhere or Where and then call one Sql... method. One inner join reaches the
 * poll question table and one outer join reaches the voter poll table, each allowed once per
 * instance.
 */
#region Using Directives

using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

#endregion

namespace TrlCore
    {
    #region TrlCore_SqlTable_VoterPollQuestion

    [SqlTable, AutoUpdate]
	public class TrlCore_SqlTable_VoterPollQuestion : TrlCore_SqlTable
        {
#region Database Fields

        /// <summary>
        /// Each _CL_ code is "CL" followed by the matching _ID_ padded to six digits, so 50275
        /// gives "CL050275".
        /// </summary>
        public const int _ID_Comment = 43112;
        public const int _ID_PollId = 41836;
        public const int _ID_QuestionId = 43106;
        public const int _ID_TableSection = 43107;
        public const int _ID_TimeBegin = 43121;
        public const int _ID_TimeEnd = 43122;
        public const int _ID_VoterId = 43108;
        public const int _ID_VoterPollId = 50275;
        public const int _ID_VoterPollQuestionId = 43109;

        public const string _CL_Comment = "CL043112";
        public const string _CL_PollId = "CL041836";
        public const string _CL_QuestionId = "CL043106";
        public const string _CL_TableSection = "CL043107";
        public const string _CL_TimeBegin = "CL043121";
        public const string _CL_TimeEnd = "CL043122";
        public const string _CL_VoterId = "CL043108";
        public const string _CL_VoterPollId = "CL050275";
        public const string _CL_VoterPollQuestionId = "CL043109";

        protected ExtCore_DescDateTime _TimeBegin;
        protected ExtCore_DescDateTime _TimeEnd;
        protected ExtCore_DescInteger _PollId;
        protected ExtCore_DescInteger _QuestionId;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescInteger _VoterPollId;
        protected ExtCore_DescInteger _VoterPollQuestionId;
        protected ExtCore_DescString _Comment;

        #endregion

        #region Custom Members

        /// <summary>
        /// Typed view of the base context. The as cast yields null for any other context type, and
        /// all VoterTitle labels read through it.
        /// </summary>
        public TrlCore_Context context => base.context as TrlCore_Context;

        #endregion Custom Members

        #region Construction

        //=========================
        //      TrlCore_SqlTable_VoterPollQuestion
        //=========================

        public TrlCore_SqlTable_VoterPollQuestion(TrlCore_Context context) : base(context)
            {
			}

		//=========================
		//      TrlCore_SqlTable_VoterPollQuestion
		//=========================

		public TrlCore_SqlTable_VoterPollQuestion(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
            {
            }

        //=========================
        //      TrlCore_SqlTable_VoterPollQuestion
        //=========================

        public TrlCore_SqlTable_VoterPollQuestion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
            {
            }

        //=========================
        //      TrlCore_SqlTable_VoterPollQuestion
        //=========================

        public TrlCore_SqlTable_VoterPollQuestion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
            {
            }

        #endregion
        #region Virtuals

        public override ExtCore_SqlTableStaticData StaticData
            {
            get
                {
                // Returns the single static instance shared by every object of this table class.
                return _StaticData;
                }
            }

        public override void SetTableInfo()
            {
            // Table name "TB041834" and TableId 41834 share a number. That name is also the one
            // the answer table uses for its foreign key. DisplayName follows VoterTitle, so
            // "Member" gives "Member Poll Question", and SqlInitialize runs once all settings are
            // made.
            TableName = _TN_VoterPollQuestion;
            EntityClassName = _entityClassName;
            TableId = _TI_VoterPollQuestion;
            ViewName = _viewName;
            SymbolicName = "ContactPollQuestion";
            DisplayName = context.global.VoterTitle + " Poll Question";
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
        /// Correct is overridden with an empty body, so this table does nothing when the framework
        /// calls it.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
            {
            }

        public override void DefineConstraints()
            {
            // Three links are declared as ordinary foreign keys. The voter column name is resolved
            // through GetName with the context.
            DefineConstraint_Foreign(VoterId, "TB005498", GetName(context, "CL005500"));

            DefineConstraint_Foreign(PollId, "TB042037", "CL041977");
            
            DefineConstraint_Foreign(QuestionId, "TB042041", "CL042070");

            // VoterPollId uses the passive foreign-key call, unlike the other three. It is also
            // the column that JoinOuter_VoterPoll links on.
            DefinePassiveConstraint_Foreign(VoterPollId, "TB042133", "CL042092");

            }

        public override void DefineIndexes()
            {
            // Two composite indexes, one led by QuestionId and one led by VoterId, each ending in
            // the identity key. The per-voter helpers filter on VoterId.
            DefineIndex(QuestionId, VoterPollQuestionId);
            DefineIndex(VoterId, VoterPollQuestionId);
            }

        #endregion

        #region Descriptors

        [ColumnDescriptor]
        public ExtCore_DescDateTime TimeBegin
            {
            get
                {
                // Lazy creation: the first get builds the descriptor and marks it as a large
                // date-time that allows null. These settings are applied once, and later gets
                // return the cached instance.
                if (_TimeBegin == null)
                    {
                    _TimeBegin = CreateDescDateTime(_ID_TimeBegin, _CL_TimeBegin, _N_TimeBegin);
                    _TimeBegin.LargeDateTime = true;
                    _TimeBegin.NullAllowed = true;
                    }
                return _TimeBegin;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescDateTime TimeEnd
            {
            get
                {
                if (_TimeEnd == null)
                    {
                    _TimeEnd = CreateDescDateTime(_ID_TimeEnd, _CL_TimeEnd, _N_TimeEnd);
                    _TimeEnd.LargeDateTime = true;
                    _TimeEnd.NullAllowed = true;
                    }
                return _TimeEnd;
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
                    // Size 2 is applied only when the descriptor is first created.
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
                    // Short and long labels differ by a space: a VoterTitle of "Member" gives
                    // "MemberId" and "Member Id".
                    _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
                    _VoterId.LabelLong = context.global.VoterTitle + " Id";;
                    }
                return _VoterId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescInteger VoterPollId
            {
            get
                {
                if (_VoterPollId == null)
                    {
                    _VoterPollId = CreateDescInteger(_ID_VoterPollId, _CL_VoterPollId, _N_VoterPollId);
                    // Labels follow the same pattern as VoterId, giving "MemberPollId" and "Member
                    // Poll Id" when VoterTitle is "Member".
                    _VoterPollId.DisplayLabel = context.global.VoterTitle + "PollId";
                    _VoterPollId.LabelLong = context.global.VoterTitle + " Poll Id";;
                    }
                return _VoterPollId;
                }
            }


        /// <summary>
        /// Identity key of this table. It is built through CreateDescInteger_Identity and is the
        /// column the answer table's VoterPollQuestionId refers to.
        /// </summary>
        [ColumnDescriptor, IdentityKey]
        public ExtCore_DescInteger VoterPollQuestionId
            {
            get
                {
                if (_VoterPollQuestionId == null)
                    _VoterPollQuestionId = CreateDescInteger_Identity(_ID_VoterPollQuestionId, _CL_VoterPollQuestionId, _N_VoterPollQuestionId);
                return _VoterPollQuestionId;
                }
            }


        [ColumnDescriptor]
        public ExtCore_DescString Comment
            {
            get
                {
                if (_Comment == null)
                    {
                    // Unlike the answer table's 255-character comment, this one is created with
                    // length 64000 and two extra flags, and it is then marked nullable.
                    _Comment = CreateDescString(_ID_Comment, _CL_Comment, _N_Comment, 64000, true, false);
                    _Comment.NullAllowed = true;
                }
                return _Comment;
                }
            }

        #endregion
        #region Support Methods

        //=========================
        // DeleteRowsForVoter
        //=========================

        public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
            {
            // Deletes, through the given connection, every row whose VoterId equals the literal
            // value.
            AltWhere(VoterId, "=", intVoterId);
            SqlDelete(sqlconn);
            }

        //=========================
        // DeleteRowsForVoter_Batch
        //=========================

        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
            {
            // Parameterized variant that returns the delete SQL text from SqlDelete_Batch instead
            // of running it.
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
            // Public properties plus public and non-public instance fields are reported, so the
            // protected descriptors and the two join fields are included. Static members are left
            // out because BindingFlags.Static is not passed.
            return
                (
                this.GetType().GetProperties(),
                this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                );
            }

        //=========================
        // Join_PollQuestion
        //=========================

        public TrlCore_SqlTable_PollQuestion sqlpollquestion = null;

        [AutoUpdate, JoinInner, JoinIdentity(_JI_VoterPollQuestion_PollQuestion), JoinTableReference(nameof(sqlpollquestion)), JoinLinkage(nameof(QuestionId), nameof(TrlCore_SqlTable_PollQuestion.QuestionId))]
        public TrlCore_SqlTable_PollQuestion Join_PollQuestion()
            {
            // Throws on a repeat call, so the join is added at most once per table object.
            if (sqlpollquestion != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollQuestion.CS", "Join_PollQuestion");
                }

            sqlpollquestion = new TrlCore_SqlTable_PollQuestion(context);
            // Links the two QuestionId columns by their SqlColName strings and returns the joined
            // table stored in sqlpollquestion.
            Join(52392, sqlpollquestion, QuestionId.SqlColName, sqlpollquestion.QuestionId.SqlColName);
            return sqlpollquestion;
            }

        //=========================
        // JoinOuter_VoterPoll
        //=========================

        public TrlCore_SqlTable_VoterPoll sqlvoterpoll = null;

        /// <summary>
        /// The only outer join in this class: the attribute is JoinOuter and the body calls
        /// JoinOuter. It links VoterPollId to the voter poll table's key.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinIdentity(_JI_VoterPollQuestion_VoterPoll), JoinTableReference(nameof(sqlvoterpoll)), JoinLinkage(nameof(VoterPollId), nameof(TrlCore_SqlTable_VoterPoll.VoterPollId))]
        public TrlCore_SqlTable_VoterPoll JoinOuter_VoterPoll()
            {
            if (sqlvoterpoll != null)
                {
                throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterPollQuestion.CS", "JoinOuter_VoterPoll");
                }

            sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context);
            // Passes the VoterPollId descriptors themselves, not their column-name strings,
            // together with the joined table.
            JoinOuter(50276, sqlvoterpoll, VoterPollId, sqlvoterpoll.VoterPollId);
            return sqlvoterpoll;
            }


        //=========================
        // LoadRowsForVoter
        //=========================

        public void LoadRowsForVoter(int intVoterId)
            {
            // Sets the voter filter through AltWhere and loads the matching rows through SqlLoad,
            // with no connection argument.
            AltWhere(VoterId, "=", intVoterId);
            SqlLoad();
            }


        //=========================
        // Read
        //=========================

        public int Read(int intVtrId, int intQuestionID)
            {
            int s = 0;

            // Filters on voter and question together before SqlRead.
            AltWhere(VoterId, "=", intVtrId);
            AltWhereAnd(QuestionId, "=", intQuestionID);
            SqlRead(null);

            return s;
            }


        //=========================
        // SelectRowsForVoter
        //=========================

        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
            {
            // Binds the voter parameter, builds the select with SetSqlSelect and returns the
            // resulting strSql text. The same parameter can be given to DeleteRowsForVoter_Batch.
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
            }

        #endregion

        #region Static Definitions

        //================================
        //          Static Definitions
        //================================

        const string _TN_VoterPollQuestion = "TB041834";
        /// <summary>
        /// The _N_ names match the descriptor property names, and the two _JI_ strings are the
        /// identities named in the join attributes.
        /// </summary>
        const string _entityClassName = "ContactPollQuestionEntity";
        const int _TI_VoterPollQuestion = 41834;
        const string _viewName = "viewContactPollQuestion";
        const string _N_Comment = "Comment";
        const string _N_PollId = "PollId";
        const string _N_QuestionId = "QuestionId";
        const string _N_TableSection = "TableSection";
        const string _N_TimeBegin = "TimeBegin";
        const string _N_TimeEnd = "TimeEnd";
        const string _N_VoterId = "VoterId";
        const string _N_VoterPollId = "VoterPollId";
        const string _N_VoterPollQuestionId = "VoterPollQuestionId";
        const string _JI_VoterPollQuestion_PollQuestion = "VoterPollQuestion_PollQuestion";
        const string _JI_VoterPollQuestion_VoterPoll = "VoterPollQuestion_VoterPoll";
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        #endregion
        }

    #endregion
    }
