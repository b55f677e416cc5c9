/*
 * Defines the expenditure-type lookup table, which has four lazily created column descriptors, a
 * fixed seed list written by Load, and lookup helpers that scan the loaded rows by
 * ExpenditureTypeId. Each Find method makes sure rows are present, then walks them with GetData,
 * which brings one row's values into the descriptors before the id is compared. The descriptors
 * are shared by the whole instance, so after a lookup they hold the matched row, or the last row
 * scanned if nothing matched. Load writes explicit values into the identity column, so it turns
 * identity insert on around its inserts.
 */
namespace TrlCore
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using ExtCore;

    
    

    
    
    /* TrlCore_SqlTable_ExpenditureType -- Changes will be lost after code regeneration. 
   
    
    */    
    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ExpenditureType : TrlCore_SqlTable
    {
        // fields //
        protected ExtCore_DescInteger  _ExpenditureTypeCodeId = null;
        /// <summary>
        /// This is the identity key column. Its descriptor is built with
        /// CreateDescInteger_Identity, while ExpenditureTypeCodeId uses the plain
        /// CreateDescInteger.
        /// </summary>
        protected ExtCore_DescInteger  _ExpenditureTypeId     = null;
        protected ExtCore_DescString   _ExpenditureType       = null;
        protected ExtCore_DescString   _ItemizedTransactionCode = null;

        // class constants //
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Each column has a numeric id and a label constant, and its property passes both to the
        /// Create* call that builds the descriptor.
        /// </summary>
        public const int _ID_ExpenditureType = 11037;
        public const string _CL_ExpenditureType = "CL011037";
        public const int _ID_ExpenditureTypeCodeId = 21499;
        public const string _CL_ExpenditureTypeCodeId = "CL021499";
        public const int _ID_ExpenditureTypeId = 11038;
        public const string _CL_ExpenditureTypeId = "CL011038";
        public const int _ID_ItemizedTransactionCode = 11039;
        public const string _CL_ItemizedTransactionCode = "CL011039";

        // descriptor properties //

        public TrlCore_Context context { get { return (TrlCore_Context)base.context;} }
        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureTypeCodeId  // explicitly named //
        { 
            get
            {
                // The descriptor is created on first read and cached in the backing field. Later
                // reads return the same object, whose value changes as rows are loaded into it.
                if (this._ExpenditureTypeCodeId == null)
                { 
                    this._ExpenditureTypeCodeId = this.CreateDescInteger(_ID_ExpenditureTypeCodeId, _CL_ExpenditureTypeCodeId, "ExpenditureTypeCodeId");
                } 
                return this._ExpenditureTypeCodeId;
            }
                
        } 
        [IdentityKey] 
        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureTypeId  // explicitly named //
        { 
            get
            {
                if (this._ExpenditureTypeId == null)
                { 
                    // Only this column gets an identity descriptor, which matches the IdentityKey
                    // attribute above.
                    this._ExpenditureTypeId = this.CreateDescInteger_Identity(_ID_ExpenditureTypeId, _CL_ExpenditureTypeId, "ExpenditureTypeId");
                } 
                return this._ExpenditureTypeId;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString ExpenditureType  // explicitly named //
        { 
            get
            {
                if (this._ExpenditureType == null)
                { 
                    // The name column is built with a length of 75.
                    this._ExpenditureType = this.CreateDescString(_ID_ExpenditureType, _CL_ExpenditureType, "ExpenditureType", 75);
                } 
                return this._ExpenditureType;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString ItemizedTransactionCode  // explicitly named //
        { 
            get
            {
                if (this._ItemizedTransactionCode == null)
                { 
                    // The length of 3 matches the three-character codes that Load seeds, such as
                    // "EXP", "24K" and "CVN".
                    this._ItemizedTransactionCode = this.CreateDescString(_ID_ItemizedTransactionCode, _CL_ItemizedTransactionCode, "ItemizedTransactionCode", 3);
                } 
                return this._ItemizedTransactionCode;
            }
                
        } 
        /// <summary>
        /// The static data lives in a static field, so every instance of this table type shares it.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /*cend*/

        // constructors //
        public TrlCore_SqlTable_ExpenditureType(TrlCore_Context context) : base(context)
        {}
        public TrlCore_SqlTable_ExpenditureType(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {}
        public TrlCore_SqlTable_ExpenditureType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}
        public TrlCore_SqlTable_ExpenditureType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {}
        public override void CreateDescriptors()
    	{
      //start
      //end
      }

        /// <summary>
        /// Loads the table rows through the base SqlLoad, passing null. The first two Find methods
        /// call this only when no rows are present.
        /// </summary>
        public void ExpenditureLoad()
        {
            base.SqlLoad(null);
        }
        public string FindExpenditureType (int intId)
        {
            // Rows are loaded only when the row set is empty, so rows already in memory are
            // reused. If the database table itself is empty, every call loads again.
            if (this.dtable.Rows.Count <= 0)
            {
                this.ExpenditureLoad();
            }
            for (int s = 0; s < this.dtable.Rows.Count; s++)
            {
                // GetData(s) brings row s into the descriptors, so the comparison below reads that
                // row's id.
                this.GetData(s);
                if (this.ExpenditureTypeId.Data == intId)
                {
                    return this.ExpenditureType.Text;
                } 
            }
            // If no row matches, the result is an empty string.
            return "";
        }
        /// <summary>
        /// Uses the same scan as FindExpenditureType but returns the code id, with 0 meaning no
        /// match. For id 12 it returns 12, because Load seeds the code id equal to the id.
        /// </summary>
        public int FindExpenditureTypeCodeId (int intId)
        {
            if (this.dtable.Rows.Count <= 0)
            {
                this.ExpenditureLoad();
            }
            for (int s = 0; s < this.dtable.Rows.Count; s++)
            {
                this.GetData(s);
                if (this.ExpenditureTypeId.Data == intId)
                {
                    return this.ExpenditureTypeCodeId.Data;
                } 
            }
            return 0;
        }
        public string FindItemizedTransactionCode (int intId)
        {
            string s = "";
            // Unlike the two methods above, this one clears and reloads the rows on every call. It
            // always sees the current table contents, at the cost of one load per call.
            this.SqlClear();
            this.SqlLoad(null);
            for (int i = 0; i < this.dtable.Rows.Count; i++)
            {
                this.GetData(i);
                if (this.ExpenditureTypeId.Data == intId)
                {
                    s = this.ItemizedTransactionCode.Text;
                    // Stops at the first match. If nothing matches, s keeps its empty default.
                    break;
                }
            }
            return s;
        }
    	[AutoUpdate]
        protected override (System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) GetReflectionInfo ()
        {
            return (
                Properties: this.GetType().GetProperties()
            ,    Fields: this.GetType().GetFields
                ( BindingFlags.Public 
                | BindingFlags.Instance 
                | BindingFlags.NonPublic
                )
            );
        }
        /// <summary>
        /// Seeds fifteen fixed rows with ids 1 to 15. Identity insert is switched on first so the
        /// explicit ids are accepted, and the finally block switches it off again even if an insert
        /// throws.
        /// </summary>
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            this.SetIdentityInsert(sqlconn, true);
            try
            {
                this.Load_Detail(sqlconn, "Regular Committee Operating Expense", "EXP",  1);
                this.Load_Detail(sqlconn, "Contribution to Federal Candidate/Committee", "24K",  2);
                this.Load_Detail(sqlconn, "In-Kind Contribution to Fed Candidate/Committee", "24Z",  3);
                this.Load_Detail(sqlconn, "Contribution to Non-Federal Candidate/Committee", "24U",  4);
                this.Load_Detail(sqlconn, "In-Kind Contribution to Non-Federal Candidate/Committee", "24U",  5);
                this.Load_Detail(sqlconn, "Independent Expenditure Supporting Candidate", "24E",  6);
                this.Load_Detail(sqlconn, "Independent Expenditure Opposing Candidate", "24A",  7);
                this.Load_Detail(sqlconn, "Coordinated Expenditure for Federal Candidate", "24C",  8);
                this.Load_Detail(sqlconn, "Shared Federal/Non-Federal Activity", "SFN",  9);
                this.Load_Detail(sqlconn, "Communication Cost by Corp. Supporting Candidate", "24F",  10);
                this.Load_Detail(sqlconn, "Communication Cost by Corp. Opposing Candidate", "24N",  11);
                this.Load_Detail(sqlconn, "Convention Expenditure", "CVN",  12);
                this.Load_Detail(sqlconn, "Earmarked Intermediary Out", "24I",  13);
                this.Load_Detail(sqlconn, "Earmarked Intermediary Treasury Out", "24T",  14);
                this.Load_Detail(sqlconn, "Federal Election Activity", "FEA",  15);
            }
            finally
            {
                this.SetIdentityInsert(sqlconn, false);
            }
        }
        /// <summary>
        /// Writes one seed row. ExpenditureTypeCodeId gets the same value as the id, so the
        /// "Convention Expenditure" row becomes id 12, code id 12, code "CVN".
        /// </summary>
        public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, string strCode, int intId)
        {
            // SqlInitialize is called before the values are assigned, so each insert begins from
            // an initialized row state instead of the previous row's values.
            this.SqlInitialize();
            this.ExpenditureTypeId.Data = intId;
            this.ExpenditureType.Text = strName;
            this.ItemizedTransactionCode.Text = strCode;
            this.ExpenditureTypeCodeId.Data = intId;
            this.SqlInsert(sqlconn);
        }
    	[AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        public override void SetTableInfo()
        {
            // Binds the descriptors to table TB011053 and view viewExpenditureType. SqlInitialize
            // is called only after all table settings are in place.
            this.TableName = "TB011053";
            this.TableId = 11053; 
            this.ViewName = "viewExpenditureType";
           this.DisplayName = "Expenditure Type";
            this.SymbolicName = "ExpenditureType";
            this.TriggersSupplied = true;
            this.TableBuildType = 45808;
            this.SqlInitialize();
      }
        /// <summary>
        /// Contents are brought up to date from the license source through
        /// UpgradeContents_FromLicense.
        /// </summary>
        public override void UpgradeContents()
        { 
             //start
            this.UpgradeContents_FromLicense();
            //end 
        }
    	//start
      //end
      
      /*cstart*/
          }
      /*cend*/
}
