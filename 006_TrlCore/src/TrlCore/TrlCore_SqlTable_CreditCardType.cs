/*
 * Describes the credit-card-type lookup table: an identity integer key and a Description string
 * that DefineConstraints declares unique. Load inserts four fixed rows with explicit ids, enabling
 * identity insert for the duration and disabling it in a finally block. Load_Detail handles one
 * row at a time: it calls SqlInitialize, sets the key and text, then calls SqlInsert. Columns are
 * lazily created descriptors, and SetTableInfo sets id 50847 and the names before calling
 * SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    //	("Table", "Define");
    //	("Load", "All");
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_CreditCardType : TrlCore_SqlTable
    {
        /// <summary>
        /// One static-data object for the class, shared by every instance via StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      ("Constants", "Begin");
        public const int    _ID_CreditCardTypeId = 50850;
        public const int    _ID_Description      = 50849;
        /// <summary>
        /// Each code is "CL" plus the six-digit id, so 50850 gives "CL050850". Note that
        /// Description (50849) is numbered below the key (50850).
        /// </summary>
        public const string _CL_CreditCardTypeId = "CL050850";
        public const string _CL_Description      = "CL050849";
        //	("Constants", "End");

        protected ExtCore_DescInteger _CreditCardTypeId;
        protected ExtCore_DescString  _Description;

        public    TrlCore_SqlTable_CreditCardType(TrlCore_Context context) : base(context)
        {}

        public    TrlCore_SqlTable_CreditCardType(TrlCore_Context context, 
            bool flgSelect) : base(context, flgSelect)
        {}

        public    TrlCore_SqlTable_CreditCardType(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}

        public    TrlCore_SqlTable_CreditCardType(TrlCore_Context context, 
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

       [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger CreditCardTypeId
        {
            get
            {
                // Built once with the identity factory. Load still supplies explicit ids, so
                // identity insert has to be on when rows are seeded.
                if (_CreditCardTypeId == null) _CreditCardTypeId = CreateDescInteger_Identity(_ID_CreditCardTypeId,  _CL_CreditCardTypeId, "CreditCardTypeId"); 
                return _CreditCardTypeId;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString Description
        {
            get
            {
                // Description gets a size of 255. DefineConstraints makes it unique.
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
            // Reflection covers the public properties and all instance fields, public or not,
            // including the protected descriptor fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>
        /// Seeds ids 50843 to 50846 in ascending order, one per card name. All four names differ,
        /// satisfying the unique Description constraint.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert is needed because Load_Detail assigns CreditCardTypeId explicitly.
            SetIdentityInsert(sqlconn, true);

            try {
                Load_Detail(sqlconn, 50843, "Visa"); 
                Load_Detail(sqlconn, 50844, "Mastercard"); 
                Load_Detail(sqlconn, 50845, "American Express"); 
                Load_Detail(sqlconn, 50846, "Discover"); 
            } finally {
                // Always executed, even after a failed insert, so the connection does not stay in
                // identity-insert mode.
                SetIdentityInsert(sqlconn, false);
            }
        }

        /// <summary>
        /// Public helper for one row. A caller outside Load must turn identity insert on first, and
        /// the description must not repeat an existing one.
        /// </summary>
        public    void    Load_Detail(ExtCore_SqlConn sqlconn, int intCreditCardTypeId, string strDescription)
        {
            SqlInitialize();

            // The key is written with Data and the description with Text, as in the
            // corporation-type table.
            CreditCardTypeId.Data = intCreditCardTypeId;
            Description.Text          = strDescription;

            SqlInsert(sqlconn);
        }

//	("Virtuals", "End");

//	("Build", "Begin");

       [AutoUpdate] public override void RegisterTableReferences()
        {}

        /// <summary>
        /// TableName is "TB" plus the six-digit id, so 50847 gives "TB050847". The ids of this
        /// table's columns, 50849 and 50850, follow right after it.
        /// </summary>
        public override void SetTableInfo()
        {
            //	("SetTableInfo", "Begin");
            TableName        = "TB050847";
            TableId          = 50847;
            ViewName         = "viewCreditCardType";
            DisplayName      = "Credit Card Type";
            SymbolicName     = "CreditCardType";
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
