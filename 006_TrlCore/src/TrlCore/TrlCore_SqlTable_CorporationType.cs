/*
 * Describes the corporation-type lookup table: an identity integer key plus a Description string
 * that DefineConstraints declares unique. Load fills it with three fixed rows whose ids are given
 * explicitly. It turns identity insert on around those inserts and back off in a finally block.
 * Each row goes through Load_Detail, which calls SqlInitialize, sets both columns and inserts the
 * row. SetTableInfo assigns the names and id 52624 before calling SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    //	("Table", "Define");
    //	("Load", "All");
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_CorporationType : TrlCore_SqlTable
    {
        /// <summary>
        /// Shared by every instance of this class and returned through StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      ("Constants", "Begin");
        public const int    _ID_CorporationTypeId = 52625;
        public const int    _ID_Description       = 52626;
        /// <summary>
        /// Codes mirror the ids as "CL" plus six digits, so 52625 gives "CL052625". The key and
        /// Description ids sit just above the table id 52624.
        /// </summary>
        public const string _CL_CorporationTypeId = "CL052625";
        public const string _CL_Description       = "CL052626";
        //	("Constants", "End");

        protected ExtCore_DescInteger _CorporationTypeId;
        protected ExtCore_DescString  _Description;

        public    TrlCore_SqlTable_CorporationType(TrlCore_Context context) : base(context)
        {}

        public    TrlCore_SqlTable_CorporationType(TrlCore_Context context, 
            bool flgSelect) : base(context, flgSelect)
        {}

        public    TrlCore_SqlTable_CorporationType(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}

        public    TrlCore_SqlTable_CorporationType(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
            base(context, sqldatabase, flgSelect)
        {}

        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        //	("Descriptors", "Begin");
        //	("Descriptors", "End");

        //	("Foreign", "Begin");
        //	("Foreign", "End");

        public override ExtCore_SqlTableStaticData StaticData
        {
            get {
                return _StaticData;
            }
        }

        //	("FactoryMethods", "Begin");

       [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger CorporationTypeId
        {
            get
            {
                // The key descriptor comes from the identity factory, yet Load_Detail writes
                // explicit values into it. That works only because Load enables identity insert
                // first.
                if (_CorporationTypeId == null) _CorporationTypeId = CreateDescInteger_Identity(_ID_CorporationTypeId,  _CL_CorporationTypeId, "CorporationTypeId"); 
                return _CorporationTypeId;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString Description
        {
            get
            {
                // 255 is the size passed for Description. The seeded texts are far shorter.
                if (_Description == null) _Description = CreateDescString(_ID_Description,  _CL_Description, "Description", 255); 
                return _Description;
            }
        }

//	("FactoryMethods", "End");

        public override void CreateDescriptors()
        {
            //	("FactoryCalls", "Begin");
            //	(_CL, "Begin");
            //	(_CL, "End");
            //	("FactoryCalls", "End");
        }

        //	("Overrides", "Begin");

        //	("Overrides", "End");

        //	("Constraints", "Begin");
        public override void DefineConstraints()
        {
            //      ("Constraints", "Begin");

            DefineConstraint_Unique(Description);

            //      ("Constraints", "End");
        }

        //	("Constraints", "End");


        //	("Virtuals", "Begin");

       [AutoUpdate] protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Public properties plus every instance field, public or not, so the protected backing
            // fields are reflected.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>
        /// The ids are inserted in the order 52628, 52627, 52629, not ascending. The three
        /// descriptions are distinct, as the unique constraint on Description requires.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Explicit key values go into an identity column, so identity insert must be on before
            // the first Load_Detail call.
            SetIdentityInsert(sqlconn, true);

            try {
                Load_Detail(sqlconn, 52628, "Financial Institution"); 
                Load_Detail(sqlconn, 52627, "Non-Profit Organization"); 
                Load_Detail(sqlconn, 52629, "Other"); 
            } finally {
                // Runs even if an insert throws, so identity insert is always switched back off on
                // this connection.
                SetIdentityInsert(sqlconn, false);
            }
        }

        /// <summary>
        /// Public, so it can be called outside Load. Such a caller must enable identity insert
        /// itself because the key is set explicitly. Passing a Description that already exists
        /// conflicts with the unique constraint.
        /// </summary>
        public    void    Load_Detail(ExtCore_SqlConn sqlconn, int intCorporationTypeId, string strDescription)
        {
            SqlInitialize();

            CorporationTypeId.Data = intCorporationTypeId;
            // The key is set through Data and the string through Text.
            Description.Text          = strDescription;

            SqlInsert(sqlconn);
        }

//	("Virtuals", "End");

//	("Build", "Begin");

       [AutoUpdate] public override void RegisterTableReferences()
        {}

        /// <summary>
        /// TableName is "TB" plus the six-digit TableId, so 52624 gives "TB052624". SqlInitialize
        /// is called after all the names are set.
        /// </summary>
        public override void SetTableInfo()
        {
            //	("SetTableInfo", "Begin");
            TableName        = "TB052624";
            TableId          = 52624;
            ViewName         = "viewCorporationType";
            DisplayName      = "Corporation Type";
            SymbolicName     = "CorporationType";
            TriggersSupplied = true;
            //	("SetTableInfo", "End");
            SqlInitialize();
        }

//	("Build", "End");

        #region Virtuals

        #endregion Virtuals

        #region Overrides
        #endregion Overrides
    }
}
