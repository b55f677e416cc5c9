/*
 * Defines a SQL table of knowledge-base questions keyed by class name and seeds it with four fixed
 * rows. Each column descriptor is created on first property access and then cached in a protected
 * field. SetTableInfo sets the table's names and ties it to one registered database. Load writes
 * the seed rows through Load_Detail while identity insert is on, so each row keeps the explicit
 * KBQuestionId it is given.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_KB_ContextualMockup : TrlCore.TrlCore_SqlTable
    {
        public TrlCore.TrlCore_Context context { get {return base.context as TrlCore.TrlCore_Context; }}
        /// <summary>
        /// Static, so one instance is shared by every object of this table class rather than built
        /// per table object.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger KBId => _KBId = _KBId ?? CreateDescInteger(_ID_KBId, _CL_KBId, "KBId");
        protected ExtCore.ExtCore_DescInteger _KBId;
        [IdentityKey, ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger KBQuestionId => _KBQuestionId = _KBQuestionId ?? CreateDescInteger_Identity(_ID_KBQuestionId, _CL_KBQuestionId, "KBQuestionId");
        protected ExtCore.ExtCore_DescInteger _KBQuestionId;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger SequenceId => _SequenceId = _SequenceId ?? CreateDescInteger(_ID_SequenceId, _CL_SequenceId, "SequenceId");
        protected ExtCore.ExtCore_DescInteger _SequenceId;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ClassName => _ClassName = _ClassName ?? CreateDescString(_ID_ClassName, _CL_ClassName, "ClassName", 255);
        protected ExtCore.ExtCore_DescString _ClassName;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString Question => _Question = _Question ?? CreateDescString(_ID_Question, _CL_Question, "Question", 255);
        protected ExtCore.ExtCore_DescString _Question;
        /// <summary>
        /// Each _CL_ name is CL followed by the matching _ID_ number padded to six digits, so 49686
        /// gives CL049686.
        /// </summary>
        public const int _ID_ClassName = 49686;
        public const int _ID_KBId = 49685;
        public const int _ID_KBQuestionId = 49684;
        public const int _ID_Question = 49687;
        public const int _ID_SequenceId = 49688;
        public const string _CL_ClassName = "CL049686";
        public const string _CL_KBId = "CL049685";
        public const string _CL_KBQuestionId = "CL049684";
        public const string _CL_Question = "CL049687";
        public const string _CL_SequenceId = "CL049688";

        public TrlCore_SqlTable_KB_ContextualMockup(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_KB_ContextualMockup(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_KB_ContextualMockup(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_KB_ContextualMockup(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (arrpropertyinfo: GetType().GetProperties(), arrfieldinfo: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        public override void CreateDescriptors() { }
        public override void DefineConstraints() { }
        public override void DefineIndexes()
        {
            // Indexes ClassName, the column that every seed row below shares.
            DefineIndex(ClassName);
        }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // The finally below turns identity insert back off even if an insert throws, so the
            // connection is not left in that mode.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // The arguments run id, class, KBId, question, sequence; this first row stores
                // KBQuestionId 1, pointing at KBId 33, with SequenceId 1.
                Load_Detail(sqlconn, 1, "ExtDesk_SearchUnit", 33, "add/remove columns or edit column contents in the list?", 1);
                Load_Detail(sqlconn, 2, "ExtDesk_SearchUnit", 45, "manually merge addresses in the list?", 2);
                Load_Detail(sqlconn, 3, "ExtDesk_SearchUnit", 74, "change or clear column contents for all the rows in the list?", 3);
                Load_Detail(sqlconn, 4, "ExtDesk_SearchUnit", 94, "understand the concept of address management in Trail Blazer?", 4);
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intKBQuestionId, string strClass, int intKBId, string strQuestion, int intSequenceId)
        {
            // Runs before the columns are set for each row; SqlInsert then writes that one row
            // through the caller's connection.
            SqlInitialize();
            KBQuestionId.Data = intKBQuestionId;
            ClassName.Text = strClass;
            KBId.Data = intKBId;
            Question.Text = strQuestion;
            SequenceId.Data = intSequenceId;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = "TB049683";
            TableId = 49683;
            ViewName = "viewKBQuestionMockUp";
            DisplayName = "KB Question Mockup";
            SymbolicName = "KbQuestionMockup";
            // With this flag on, the table is tied to the databases registered next, and only one
            // is registered here.
            RegisteredDatabasesOnly = true;
            RegisterDatabase("testingdatabase_devuser");
            SkipExport = true;
            SqlInitialize();
        }
    }
}
