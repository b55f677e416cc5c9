/*
 * Describes the contributor-type SQL table: one identity integer key and two string columns. Each
 * column is a descriptor that its property getter creates on first read and then keeps in a
 * protected field. SetTableInfo assigns the table's names and numeric id, then calls SqlInitialize
 * once they are all set. All instances share one static ExtCore_SqlTableStaticData object,
 * returned by StaticData. No Load override is defined, so this class inserts no rows of its own.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    //	("Table", "Define");
    //	("Load", "All");
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_ContributorType : TrlCore_SqlTable
    {
        /// <summary>
        /// Created once for the class and shared by every instance; the StaticData override returns
        /// this object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      ("Constants", "Begin");
        public const int    _ID_ContributorCode   = 11403;
        public const int    _ID_ContributorType   = 11404;
        public const int    _ID_ContributorTypeId = 11405;
        /// <summary>
        /// Each _CL_ code is "CL" followed by the matching _ID_ value padded to six digits, so
        /// 11403 becomes "CL011403". Keep each pair in step if an id changes.
        /// </summary>
        public const string _CL_ContributorCode   = "CL011403";
        public const string _CL_ContributorType   = "CL011404";
        public const string _CL_ContributorTypeId = "CL011405";
        //	("Constants", "End");

        protected ExtCore_DescInteger _ContributorTypeId;
        protected ExtCore_DescString  _ContributorCode;
        protected ExtCore_DescString  _ContributorType;

        public    TrlCore_SqlTable_ContributorType(TrlCore_Context context) : base(context)
        {}

        public TrlCore_SqlTable_ContributorType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {}

        public    TrlCore_SqlTable_ContributorType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
            base(context, sqldatabase)
        {}

        public    TrlCore_SqlTable_ContributorType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
            base(context, sqldatabase, flgSelect)
        {}

        /// <summary>
        /// Hides the base context behind a typed view. The cast throws InvalidCastException if
        /// base.context holds some other context type.
        /// </summary>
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

       [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger ContributorTypeId
        {
            get
            {
                // The descriptor is built only on the first get, using the identity factory. Every
                // later read returns the same object, so settings made on it last for the life of
                // this instance.
                if (_ContributorTypeId == null) _ContributorTypeId = CreateDescInteger_Identity(_ID_ContributorTypeId,  _CL_ContributorTypeId, "ContributorTypeId"); 
                return _ContributorTypeId;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString ContributorCode
        {
            get
            {
                // The number passed last is the per-column size given to CreateDescString: 4 here
                // and 50 for ContributorType.
                if (_ContributorCode == null) _ContributorCode = CreateDescString(_ID_ContributorCode,  _CL_ContributorCode, "ContributorCode", 4); 
                return _ContributorCode;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString ContributorType
        {
            get
            {
                if (_ContributorType == null) _ContributorType = CreateDescString(_ID_ContributorType,  _CL_ContributorType, "ContributorType", 50); 
                return _ContributorType;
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
        //	("Constraints", "End");


        //	("Virtuals", "Begin");

       [AutoUpdate] protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() with no flags returns public properties only. The field scan asks
            // for every instance field, public or not, so the protected descriptor backing fields
            // are included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

//	("Virtuals", "End");

//	("Build", "Begin");

       [AutoUpdate] public override void RegisterTableReferences()
        {}

        /// <summary>
        /// TableName is "TB" plus the six-digit TableId, so 11402 gives "TB011402". SqlInitialize
        /// runs last, after every name and the id have been assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            //	("SetTableInfo", "Begin");
            TableName        = "TB011402";
            TableId          = 11402;
            ViewName         = "viewContributorType";
            DisplayName      = "Contributor Type";
            SymbolicName     = "ContributorType";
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
