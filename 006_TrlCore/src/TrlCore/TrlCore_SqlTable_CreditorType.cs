/*
 * Describes the creditor-type lookup table: an identity key, a type name and a three-character
 * code. Load seeds five rows through Load_Detail, supplying only the name and code. Unlike the
 * corporation and credit-card type tables, it neither enables identity insert nor sets
 * CreditorTypeId, and no unique constraint is defined. GetDescription labels a record by its type
 * name followed by its RecordID in brackets. SetTableInfo sets id 20978 and the names, then calls
 * SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    //	("Table", "Define");
    //	("Load", "All");
    [SqlTable, AutoUpdate]
    public class TrlCore_SqlTable_CreditorType : TrlCore_SqlTable
    {
        /// <summary>
        /// Shared static data for all instances, returned by StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        //      ("Constants", "Begin");
    public const int _ID_CreditorType = 20979;
    public const int _ID_CreditorTypeCode = 20980;
    public const int _ID_CreditorTypeId = 43309;
    /// <summary>
    /// Codes are "CL" plus the six-digit id, so 20979 gives "CL020979". The name and code ids are
    /// adjacent to the table id 20978, while the key column's id, 43309, is far from them.
    /// </summary>
    public const string _CL_CreditorType = "CL020979";
    public const string _CL_CreditorTypeCode = "CL020980";
    public const string _CL_CreditorTypeId = "CL043309";


        //	("Constants", "End");

        protected ExtCore_DescInteger _CreditorTypeId;
        /// <summary>
        /// Each backing field stays null until its property is first read.
        /// </summary>
        protected ExtCore_DescString  _CreditorType;
        protected ExtCore_DescString  _CreditorTypeCode;

        public    TrlCore_SqlTable_CreditorType(TrlCore_Context context) : base(context)
        {}

        public    TrlCore_SqlTable_CreditorType(TrlCore_Context context, 
            bool flgSelect) : base(context, flgSelect)
        {}

        public    TrlCore_SqlTable_CreditorType(TrlCore_Context context, 
            ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}

        public    TrlCore_SqlTable_CreditorType(TrlCore_Context context, 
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

       [IdentityKey, ColumnDescriptor] public ExtCore_DescInteger CreditorTypeId
        {
            get
            {
                // Created once with the identity factory. Load never assigns this key.
                if (_CreditorTypeId == null) _CreditorTypeId = CreateDescInteger_Identity(_ID_CreditorTypeId,  _CL_CreditorTypeId, "CreditorTypeId"); 
                return _CreditorTypeId;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString CreditorType
        {
            get
            {
                // The type name gets a size of 50, enough for the longest seeded name,
                // "Unincorporated Commercial Vendor".
                if (_CreditorType == null) _CreditorType = CreateDescString(_ID_CreditorType,  _CL_CreditorType, "CreditorType", 50); 
                return _CreditorType;
            }
        }

       [ColumnDescriptor] public ExtCore_DescString CreditorTypeCode
        {
            get
            {
                // The size is 3, and every seeded code (ICV, UCV, CAN, EMP, OTH) is exactly three
                // characters.
                if (_CreditorTypeCode == null) _CreditorTypeCode = CreateDescString(_ID_CreditorTypeCode,  _CL_CreditorTypeCode, "CreditorTypeCode", 3); 
                return _CreditorTypeCode;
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

        public override string GetDescription()
        {
            // For a row named "Candidate" whose RecordID is 12, this returns "Candidate [12]".
            return CreditorType.Text + " [" + RecordID + "]";
        }

        //	("Overrides", "End");

        //	("Constraints", "Begin");
        //	("Constraints", "End");


        //	("Virtuals", "Begin");

       [AutoUpdate] protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns public properties and all instance fields, public or not, so the protected
            // backing fields are included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary>
        /// Inserts five rows on the given connection. No identity insert is enabled and no key is
        /// assigned. With no unique constraint defined, calling Load twice issues the same five
        /// inserts again.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            Load_Detail(sqlconn, "Incorporated Commercial Vendor",  "ICV");
            Load_Detail(sqlconn, "Unincorporated Commercial Vendor",  "UCV");
            Load_Detail(sqlconn, "Candidate",  "CAN");
            Load_Detail(sqlconn, "Committee Employee",  "EMP");
            Load_Detail(sqlconn, "Other Individual", "OTH");
        }

        /// <summary>
        /// Calls SqlInitialize before setting the values for each row, then sets the name and code
        /// through Text and inserts. The key is never touched here.
        /// </summary>
        public    void    Load_Detail(ExtCore_SqlConn sqlconn, string strType, string strTypeCode)
        {
            SqlInitialize();

            CreditorType.Text         = strType;
            CreditorTypeCode.Text     = strTypeCode;

            SqlInsert(sqlconn);
        }

//	("Virtuals", "End");

//	("Build", "Begin");

       [AutoUpdate] public override void RegisterTableReferences()
        {}

        /// <summary>
        /// TableName is "TB" plus the six-digit TableId, so 20978 gives "TB020978". SqlInitialize
        /// runs after all the names are assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            //	("SetTableInfo", "Begin");
            TableName        = "TB020978";
            TableId          = 20978;
            ViewName         = "viewCreditorType";
            DisplayName      = "Creditor Type";
            SymbolicName     = "CreditorType";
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
