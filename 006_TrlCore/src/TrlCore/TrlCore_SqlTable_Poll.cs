/*
 * Describes a SQL table of polls to the ExtCore table layer. Each column is a descriptor object
 * that its property builds on first read and caches in a protected field, keyed by a numeric id
 * and a CL column name. Virtual count columns instead give CreateDescInteger a derivation method
 * that returns a COUNT subquery over TB042133, tied to this row's PollId. For every count except
 * VoterCount, that subquery is also limited to one StatusId value. The overrides give the base
 * class table names, foreign keys, default ordering and reflection data, and SetTableInfo ends by
 * calling SqlInitialize.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Derives from TrlCore_SqlTable and, through the StaticData override, keeps one
    /// ExtCore_SqlTableStaticData object shared by every instance.
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_Poll : TrlCore_SqlTable
    {
        #region -----Descriptor Definitions-----
        /// <summary>
        /// Each column follows the same three-member pattern: a public numeric id, a protected
        /// backing field that stays null until the property is first read, and a _CL_ name. The
        /// _CL_ name is "CL" plus the id padded to six digits, so 42031 gives "CL042031".
        /// </summary>
        public const int _ID_HouseholdPoll = 42031;
        protected ExtCore_DescBool _HouseholdPoll;
        public const string _CL_HouseholdPoll = "CL042031";
        [ColumnDescriptor]
        public ExtCore_DescBool HouseholdPoll
        {
            get
            {
                // The null check means the descriptor is created once per instance. Later reads
                // return that same object, so settings applied right after creation stay in place.
                if (_HouseholdPoll == null)
                {
                    _HouseholdPoll = CreateDescBool(_ID_HouseholdPoll, _CL_HouseholdPoll, "HouseholdPoll");
                }
                return _HouseholdPoll;
            }
        }
        public const int _ID_ThankYouLetterSent = 42033;
        protected ExtCore_DescBool _ThankYouLetterSent;
        public const string _CL_ThankYouLetterSent = "CL042033";
        [ColumnDescriptor]
        public ExtCore_DescBool ThankYouLetterSent
        {
            get
            {
                if (_ThankYouLetterSent == null)
                {
                    _ThankYouLetterSent = CreateDescBool(_ID_ThankYouLetterSent, _CL_ThankYouLetterSent, "ThankYouLetterSent");
                }
                return _ThankYouLetterSent;
            }
        }
        public const int _ID_DateCreated = 41992;
        protected ExtCore_DescDateTime _DateCreated;
        public const string _CL_DateCreated = "CL041992";
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (_DateCreated == null)
                {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                    // EntityName is set to "CreateDate", which differs from the "DateCreated" name
                    // passed to CreateDescDateTime. Because it sits inside the null check, it is
                    // applied only on the first read.
                    _DateCreated.EntityName = "CreateDate";
                }
                return _DateCreated;
            }
        }
        public const int _ID_PollEndDate = 42012;
        protected ExtCore_DescDateTime _PollEndDate;
        public const string _CL_PollEndDate = "CL042012";
        [ColumnDescriptor]
        public ExtCore_DescDateTime PollEndDate
        {
            get
            {
                if (_PollEndDate == null)
                {
                    _PollEndDate = CreateDescDateTime(_ID_PollEndDate, _CL_PollEndDate, "PollEndDate");
                }
                return _PollEndDate;
            }
        }
        public const int _ID_PollStartDate = 41998;
        protected ExtCore_DescDateTime _PollStartDate;
        public const string _CL_PollStartDate = "CL041998";
        [ColumnDescriptor]
        public ExtCore_DescDateTime PollStartDate
        {
            get
            {
                if (_PollStartDate == null)
                {
                    _PollStartDate = CreateDescDateTime(_ID_PollStartDate, _CL_PollStartDate, "PollStartDate");
                }
                return _PollStartDate;
            }
        }
        public const int _ID_PartnerPollPercentage = 42014;
        protected ExtCore_DescDecimal _PartnerPollPercentage;
        public const string _CL_PartnerPollPercentage = "CL042014";
        [ColumnDescriptor]
        public ExtCore_DescDecimal PartnerPollPercentage
        {
            get
            {
                if (_PartnerPollPercentage == null)
                {
                    // The trailing 4 is an extra argument passed to CreateDescDecimal. This is the
                    // only decimal column in the table.
                    _PartnerPollPercentage = CreateDescDecimal(_ID_PartnerPollPercentage, _CL_PartnerPollPercentage, "PartnerPollPercentage", 4);
                }
                return _PartnerPollPercentage;
            }
        }
        public const int _ID_AuthorVoterId = 42035;
        protected ExtCore_DescInteger _AuthorVoterId;
        public const string _CL_AuthorVoterId = "CL042035";
        [ColumnDescriptor]
        public ExtCore_DescInteger AuthorVoterId
        {
            get
            {
                if (_AuthorVoterId == null)
                {
                    // DefineConstraints reads this property, so the descriptor may first be
                    // created there rather than by ordinary column access.
                    _AuthorVoterId = CreateDescInteger(_ID_AuthorVoterId, _CL_AuthorVoterId, "AuthorVoterId");
                }
                return _AuthorVoterId;
            }
        }
        public const int _ID_CommitteeId = 41973;
        protected ExtCore_DescInteger _CommitteeId;
        public const string _CL_CommitteeId = "CL041973";
        [ColumnDescriptor]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (_CommitteeId == null)
                {
                    _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
                }
                return _CommitteeId;
            }
        }
        public const int _ID_ElectionId = 41990;
        protected ExtCore_DescInteger _ElectionId;
        public const string _CL_ElectionId = "CL041990";
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId
        {
            get
            {
                if (_ElectionId == null)
                {
                    _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId");
                    // ElectionId is the only descriptor in this table given NullAllowed. It is
                    // also the second column linked in DefineConstraints.
                    _ElectionId.NullAllowed = true;
                }
                return _ElectionId;
            }
        }
        public const int _ID_PollId = 41977;
        protected ExtCore_DescInteger _PollId;
        public const string _CL_PollId = "CL041977";
        /// <summary>
        /// PollId is the one column marked IdentityKey and the only one built with
        /// CreateDescInteger_Identity. Every derivation, FindPoll, GetDescription and both default
        /// orders read it.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger PollId
        {
            get
            {
                if (_PollId == null)
                {
                    _PollId = CreateDescInteger_Identity(_ID_PollId, _CL_PollId, "PollId");
                }
                return _PollId;
            }
        }
        public const int _ID_PollTypeId = 41968;
        protected ExtCore_DescInteger _PollTypeId;
        public const string _CL_PollTypeId = "CL041968";
        [ColumnDescriptor]
        public ExtCore_DescInteger PollTypeId
        {
            get
            {
                if (_PollTypeId == null)
                {
                    _PollTypeId = CreateDescInteger(_ID_PollTypeId, _CL_PollTypeId, "PollTypeId");
                }
                return _PollTypeId;
            }
        }
        public const int _ID_TableSection = 42032;
        protected ExtCore_DescInteger _TableSection;
        public const string _CL_TableSection = "CL042032";
        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection
        {
            get
            {
                if (_TableSection == null)
                {
                    _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection");
                    // Size 2 is set after creation and, like the other post-creation settings,
                    // only once, inside the null check.
                    _TableSection.Size = 2;
                }
                return _TableSection;
            }
        }
        public const int _ID_VoterCount = 48919;
        protected ExtCore_DescInteger _VoterCount;
        public const string _CL_VoterCount = "CL048919";
        /// <summary>
        /// Virtual columns pass a derivation method rather than only a name. The method group is
        /// handed over as a delegate, and this getter does not run it.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount
        {
            get
            {
                if (_VoterCount == null)
                {
                    _VoterCount = CreateDescInteger(_ID_VoterCount, _CL_VoterCount, "VoterCount", GetDerivation_VoterCount);
                    // IsSummable is set on every virtual count column in this table.
                    _VoterCount.IsSummable = true;

                }
                return _VoterCount;
            }
        }
        public const int _ID_VoterCount_CallBack = 49157;
        protected ExtCore_DescInteger _VoterCount_CallBack;
        public const string _CL_VoterCount_CallBack = "CL049157";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_CallBack
        {
            get
            {
                if (_VoterCount_CallBack == null)
                {
                    _VoterCount_CallBack = CreateDescInteger(_ID_VoterCount_CallBack, _CL_VoterCount_CallBack, "VoterCount_CallBack", GetDerivation_VoterCount_CallBack);
                    _VoterCount_CallBack.IsSummable = true;

                }
                return _VoterCount_CallBack;
            }
        }
        public const int _ID_VoterCount_Completed = 49152;
        protected ExtCore_DescInteger _VoterCount_Completed;
        public const string _CL_VoterCount_Completed = "CL049152";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_Completed
        {
            get
            {
                if (_VoterCount_Completed == null)
                {
                    _VoterCount_Completed = CreateDescInteger(_ID_VoterCount_Completed, _CL_VoterCount_Completed, "VoterCount_Completed", GetDerivation_VoterCount_Completed);
                    _VoterCount_Completed.IsSummable = true;

                }
                return _VoterCount_Completed;
            }
        }
        public const int _ID_VoterCount_ConductingPoll = 50255;
        protected ExtCore_DescInteger _VoterCount_ConductingPoll;
        public const string _CL_VoterCount_ConductingPoll = "CL050255";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_ConductingPoll
        {
            get
            {
                if (_VoterCount_ConductingPoll == null)
                {
                    // Same pattern as the other counts; only the derivation method passed differs.
                    _VoterCount_ConductingPoll = CreateDescInteger(_ID_VoterCount_ConductingPoll, _CL_VoterCount_ConductingPoll, "VoterCount_ConductingPoll", GetDerivation_VoterCount_ConductingPoll);
                    _VoterCount_ConductingPoll.IsSummable = true;

                }
                return _VoterCount_ConductingPoll;
            }
        }
        public const int _ID_VoterCount_Decline = 49153;
        protected ExtCore_DescInteger _VoterCount_Decline;
        public const string _CL_VoterCount_Decline = "CL049153";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_Decline
        {
            get
            {
                if (_VoterCount_Decline == null)
                {
                    _VoterCount_Decline = CreateDescInteger(_ID_VoterCount_Decline, _CL_VoterCount_Decline, "VoterCount_Decline", GetDerivation_VoterCount_Decline);
                    _VoterCount_Decline.IsSummable = true;

                }
                return _VoterCount_Decline;
            }
        }
        public const int _ID_VoterCount_Dialing = 50256;
        protected ExtCore_DescInteger _VoterCount_Dialing;
        public const string _CL_VoterCount_Dialing = "CL050256";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_Dialing
        {
            get
            {
                if (_VoterCount_Dialing == null)
                {
                    _VoterCount_Dialing = CreateDescInteger(_ID_VoterCount_Dialing, _CL_VoterCount_Dialing, "VoterCount_Dialing", GetDerivation_VoterCount_Dialing);
                    _VoterCount_Dialing.IsSummable = true;

                }
                return _VoterCount_Dialing;
            }
        }
        public const int _ID_VoterCount_DisconnectedNumber = 49154;
        protected ExtCore_DescInteger _VoterCount_DisconnectedNumber;
        public const string _CL_VoterCount_DisconnectedNumber = "CL049154";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_DisconnectedNumber
        {
            get
            {
                if (_VoterCount_DisconnectedNumber == null)
                {
                    _VoterCount_DisconnectedNumber = CreateDescInteger(_ID_VoterCount_DisconnectedNumber, _CL_VoterCount_DisconnectedNumber, "VoterCount_DisconnectedNumber", GetDerivation_VoterCount_DisconnectedNumber);
                    _VoterCount_DisconnectedNumber.IsSummable = true;

                }
                return _VoterCount_DisconnectedNumber;
            }
        }
        public const int _ID_VoterCount_LeftToCall = 49158;
        protected ExtCore_DescInteger _VoterCount_LeftToCall;
        public const string _CL_VoterCount_LeftToCall = "CL049158";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_LeftToCall
        {
            get
            {
                if (_VoterCount_LeftToCall == null)
                {
                    // Uses GetDerivation_VoterCount_LeftToCall, which filters on its own StatusId
                    // literal like its siblings.
                    _VoterCount_LeftToCall = CreateDescInteger(_ID_VoterCount_LeftToCall, _CL_VoterCount_LeftToCall, "VoterCount_LeftToCall", GetDerivation_VoterCount_LeftToCall);
                    _VoterCount_LeftToCall.IsSummable = true;

                }
                return _VoterCount_LeftToCall;
            }
        }
        public const int _ID_VoterCount_NoAnswer = 49155;
        protected ExtCore_DescInteger _VoterCount_NoAnswer;
        public const string _CL_VoterCount_NoAnswer = "CL049155";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_NoAnswer
        {
            get
            {
                if (_VoterCount_NoAnswer == null)
                {
                    _VoterCount_NoAnswer = CreateDescInteger(_ID_VoterCount_NoAnswer, _CL_VoterCount_NoAnswer, "VoterCount_NoAnswer", GetDerivation_VoterCount_NoAnswer);
                    _VoterCount_NoAnswer.IsSummable = true;

                }
                return _VoterCount_NoAnswer;
            }
        }
        public const int _ID_VoterCount_WrongNumber = 49156;
        protected ExtCore_DescInteger _VoterCount_WrongNumber;
        public const string _CL_VoterCount_WrongNumber = "CL049156";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger VoterCount_WrongNumber
        {
            get
            {
                if (_VoterCount_WrongNumber == null)
                {
                    _VoterCount_WrongNumber = CreateDescInteger(_ID_VoterCount_WrongNumber, _CL_VoterCount_WrongNumber, "VoterCount_WrongNumber", GetDerivation_VoterCount_WrongNumber);
                    _VoterCount_WrongNumber.IsSummable = true;

                }
                return _VoterCount_WrongNumber;
            }
        }
        public const int _ID_Memo = 41996;
        protected ExtCore_DescString _Memo;
        public const string _CL_Memo = "CL041996";
        [ColumnDescriptor]
        public ExtCore_DescString Memo
        {
            get
            {
                if (_Memo == null)
                {
                    // Memo and PollName pass a length plus two flags, while TextConclusion and
                    // TextIntro pass only a length of 64000.
                    _Memo = CreateDescString(_ID_Memo, _CL_Memo, "Memo", 255, true, false);
                }
                return _Memo;
            }
        }
        public const int _ID_PollName = 41972;
        protected ExtCore_DescString _PollName;
        public const string _CL_PollName = "CL041972";
        [ColumnDescriptor]
        public ExtCore_DescString PollName
        {
            get
            {
                if (_PollName == null)
                {
                    _PollName = CreateDescString(_ID_PollName, _CL_PollName, "PollName", 150, true, false);
                }
                return _PollName;
            }
        }
        public const int _ID_TextConclusion = 41987;
        protected ExtCore_DescString _TextConclusion;
        public const string _CL_TextConclusion = "CL041987";
        [ColumnDescriptor]
        public ExtCore_DescString TextConclusion
        {
            get
            {
                if (_TextConclusion == null)
                {
                    _TextConclusion = CreateDescString(_ID_TextConclusion, _CL_TextConclusion, "TextConclusion", 64000);
                }
                return _TextConclusion;
            }
        }
        public const int _ID_TextIntro = 41986;
        protected ExtCore_DescString _TextIntro;
        public const string _CL_TextIntro = "CL041986";
        [ColumnDescriptor]
        public ExtCore_DescString TextIntro
        {
            get
            {
                if (_TextIntro == null)
                {
                    _TextIntro = CreateDescString(_ID_TextIntro, _CL_TextIntro, "TextIntro", 64000);
                }
                return _TextIntro;
            }
        }
        #endregion

        #region -----Constructors-----
        /// <summary>
        /// All four constructors forward their arguments unchanged to the base. The overloads
        /// differ only in whether an ExtCore_SqlDatabase and a flgSelect flag are supplied.
        /// </summary>
        public TrlCore_SqlTable_Poll(TrlCore_Context context)
           : base(context)
        {

        }
        public TrlCore_SqlTable_Poll(TrlCore_Context context, bool flgSelect)
           : base(context, flgSelect)
        {

        }
        public TrlCore_SqlTable_Poll(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
           : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_Poll(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
           : base(context, sqldatabase, flgSelect)
        { }
        #endregion

        #region -----Overrides-----
        /// <summary>
        /// Left empty, so this table adds no work of its own at this step.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {

        }
        /// <summary>
        /// Left empty because each descriptor is built lazily by its own property getter instead.
        /// </summary>
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // The guard skips the call once _TableExtension is set, so repeated calls do not
            // request another instance.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Poll(this);
            }
        }

        public override void DefineConstraints()
        {
            // Each call reads the descriptor property, creating it if needed, and links it to a
            // column of another table named by its TB and CL codes.
            DefineConstraint_Foreign(AuthorVoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
        }
        #endregion

        #region -----Methods-----


        /// <summary>
        /// Scans the loaded rows from the top, calling GetData for each row index and stopping at
        /// the first row whose PollId equals intPollID. Nothing is returned. With no match, the
        /// loop ends after GetData was called for the final row; with zero rows, GetData is never
        /// called.
        /// </summary>
        public void FindPoll(Int32 intPollID)
        {
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                GetData(intRow);
                if (PollId.Data == intPollID)
                {
                    break;
                }

            }
        }
        /// <summary>
        /// Builds a subquery string counting TB042133 rows whose poll column matches this table's
        /// PollId column. With no status filter, it counts every matching row regardless of status.
        /// </summary>
        public string GetDerivation_VoterCount()
        {
            string s;
            string rel;
            // When UseQ is set, the relation is built from a new VoterPoll table's PollId
            // descriptor. Otherwise it is built from the raw column names _CL_PollId and
            // "CL042076".
            if (context.UseQ)
            {
                TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
                rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            }
            else
            {
                rel = ExtCore_SqlTable.StringFromRelation(context, _CL_PollId, "=", "CL042076", false);
            }
            // The outer parentheses let the string stand as a scalar expression inside an
            // enclosing SELECT. A poll with no matching rows yields 0, since COUNT(*) over no rows
            // is 0.
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            // The finished string and the caller's source location go to
            // SQLDerivationStringToTextFile_MarkOnly before being returned. Every derivation in
            // this class does the same.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        /// <summary>
        /// Same subquery shape as GetDerivation_VoterCount, but always built from VoterPoll
        /// descriptors whatever UseQ is. It is narrowed by StringFromRelationAnd to rows whose
        /// StatusId equals 43117. The other status counts below differ only in that literal.
        /// </summary>
        public string GetDerivation_VoterCount_CallBack()
        {
            string s;
            string rel;
            // A fresh VoterPoll table object is created on every call and is used here only for
            // its PollId and StatusId descriptors.
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            // StringFromRelationAnd takes the PollId relation built above as its input, so the
            // status condition extends that relation rather than replacing it.
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43117);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_Completed()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            // Same construction as the callback count, with 43115 as the StatusId literal.
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43115);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_ConductingPoll()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43114);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_Decline()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43116);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_Dialing()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43113);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_DisconnectedNumber()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 44406);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_LeftToCall()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            // Same construction with 50281. Since each count is tied to one status, rows whose
            // status matches none of these literals appear in VoterCount only.
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 50281);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_NoAnswer()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 43118);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        public string GetDerivation_VoterCount_WrongNumber()
        {
            string s;
            string rel;
            TrlCore_SqlTable_VoterPoll voterpoll = new TrlCore_SqlTable_VoterPoll(context);
            rel = ExtCore_SqlTable.StringFromRelation(context, voterpoll.PollId, "=", PollId.SqlColName, false);
            rel = ExtCore_SqlTable.StringFromRelationAnd(context, rel, voterpoll.StatusId, "=", 44405);
            s = "(SELECT COUNT (*) FROM TB042133 WHERE " + rel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
            return s;
        }
        /// <summary>
        /// This function gets and returns a string description of the contents of this table object
        /// </summary>
        /// <returns>This function returns a description of the objects contents as a string</returns>
        public string GetDescription()
        {
            // For example, PollName text "Spring" with PollId 7 gives "Spring [7]".
            return PollName.Text + " [" + PollId.Data.ToString() + "]";
        }
        public TrlCore_SqlTable_Poll GetReference()
        {
            // Each call raises ReferenceCount by one and returns this same instance.
            ReferenceCount++;
            return this;
        }
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
         {
            // GetProperties() with no flags returns public properties. The fields call adds
            // non-public fields but only instance ones, so the static _StaticData is not included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        public override void SetDefaultListOrder()
        {
            // Orders by DateCreated with PollId as the second key, so rows sharing a creation time
            // still get a fixed order. SetDefaultOrder below uses the same two keys through
            // SetOrder.
            SetDateSequenceOrder(DateCreated, PollId);
        }
        public override void SetDefaultOrder()
        {
            SetOrder(DateCreated, PollId);
        }
        public override void SetTableInfo()
        {
            // TableName and TableId carry the same number, 42037. SqlInitialize is called last,
            // after every name and flag above has been assigned.
            TableName = "TB042037";
            TableId = 42037;
            ViewName = "viewPoll";
            DisplayName = "Poll";
            SymbolicName = "Poll";
            TriggersSupplied = true;
            SqlInitialize();
        }
        #endregion

        #region ----- Derivation Definitions ----
        #endregion

        #region -----Fields-----
        /// <summary>
        /// Being static, one instance is shared by every TrlCore_SqlTable_Poll object; the
        /// StaticData property returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public int IntPollId;
        #endregion

        #region -----Properties-----
        /// <summary>
        /// Hides the base context with a typed view. The cast throws InvalidCastException if the
        /// base holds a context of any other type.
        /// </summary>
        new public TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return TrlCore_SqlTable_Poll._StaticData;
            }
        }

        #endregion

    }
}
