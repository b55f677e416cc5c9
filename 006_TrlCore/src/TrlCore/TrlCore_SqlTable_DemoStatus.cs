/*
 * Describes a lookup table of demo statuses as a TrlCore_SqlTable, with two lazily built column
 * descriptors: an identity key and a unique 255-character text. SetTableInfo supplies the table
 * metadata. Load seeds seven fixed rows. It switches identity insert on, calls Load_Detail once
 * per row so each insert carries an explicit DemoStatusId, and switches identity insert off in a
 * finally block.
 */
using System.Reflection ; // PropertyInfo, FieldInfo
using System.Data.SqlClient ;
using ExtCore;

namespace TrlCore
{
    [SqlTable] [AutoUpdate]
    public class TrlCore_SqlTable_DemoStatus : TrlCore_SqlTable
    {
        /// <summary>
        /// Static, so every DemoStatus table object shares this one instance, and the StaticData
        /// override hands it to the base class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        protected /* class */ ExtCore_DescInteger _DemoStatusId;
        /// <summary>
        /// Hides the base context with the same object cast to TrlCore_Context, so callers get the
        /// derived type without casting.
        /// </summary>
        public /* lass */ new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        public const int _ID_DemoStatus = 54033 ;
        public const int _ID_DemoStatusId = 54032 ;

        public const string _CL_DemoStatus = "CL054033" ;
        public const string _CL_DemoStatusId = "CL054032" ;

        ///////////////////////////
        // Public Data Components
        ///////////////////////////

        [IdentityKey][ColumnDescriptor] public /* lass */ ExtCore_DescInteger DemoStatusId
        {
            get
            {
                // Created on first read and cached in the field, so every later read returns the
                // same descriptor built from the ID and CL constants above.
                if (_DemoStatusId == null)
                {
                    _DemoStatusId = CreateDescInteger_Identity( _ID_DemoStatusId , _CL_DemoStatusId , nameof(DemoStatusId) ) ;
                }
                return _DemoStatusId ;
            }
        }


        protected ExtCore_DescString _DemoStatus;
        [ColumnDescriptor] public /* lass */ ExtCore_DescString DemoStatus
        {
            get
            {
                if (_DemoStatus == null)
                {
                    // 255 is the maximum text length given to the descriptor.
                    _DemoStatus = CreateDescString( _ID_DemoStatus , _CL_DemoStatus , nameof(DemoStatus) , 255 ) ;
                }
                return _DemoStatus ;
            }
        }

        public TrlCore_SqlTable_DemoStatus(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_DemoStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_DemoStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base ( context , sqldatabase ) {}
        public TrlCore_SqlTable_DemoStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base ( context , sqldatabase , flgSelect ) {}



        public override void DefineConstraints()
        {
            // Each description text may appear at most once in the table.
            DefineConstraint_Unique
            (
                DemoStatus
            ) ;
        }



        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) /* TrlCore_SqlTable */ GetReflectionInfo()
        {
            // GetType() gives the runtime type, so a subclass's members are included; private
            // fields declared in base classes are not returned by GetFields with these flags.
            return ( GetType().GetProperties() , GetType().GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) ) ;
        }


        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Enabled before any insert so the fixed ids passed to Load_Detail can be written into
            // the identity column; the finally block switches it off again even if an insert
            // throws.
            SetIdentityInsert(sqlconn, true) ;
            try
            {
                Load_Detail(sqlconn, "Cancelled", 48227 ) ;
                Load_Detail(sqlconn, "Completed", 48228 ) ;
                Load_Detail(sqlconn, "Interrupted", 48230) ;
                Load_Detail(sqlconn, "No Show", 48229) ;
                Load_Detail(sqlconn, "Scheduled", 48226 ) ;
                Load_Detail(sqlconn, "Technical Problems", 48361 ) ;
                Load_Detail(sqlconn, "Will Reschedule", 52154 ) ;
            }
            finally { SetIdentityInsert(sqlconn, false) ; }
        }


        public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intDemoStatusId)
        {
            // Called on every row before the columns are filled, because this one object is reused
            // for all seven inserts.
            SqlInitialize() ;
            DemoStatus.Text = strDescription ;
            DemoStatusId.Data = intDemoStatusId ;
            SqlInsert(sqlconn) ;
        }




        [AutoUpdate]
        public override void RegisterTableReferences() { }



        public override void SetTableInfo()
        {
            TableName = "TB054031" ;
            TableId = 54031 ;
            ViewName = "viewDemoStatus" ;
            DisplayName = "Demo Status" ;
            SymbolicName = "DemoStatus" ;
            TriggersSupplied = true ;
            RegisteredDatabasesOnly = true ;

            RegisterDatabase("License") ;
            // Runs last, after every table property and the database registration are set.
            SqlInitialize() ;
        }
    }
}
