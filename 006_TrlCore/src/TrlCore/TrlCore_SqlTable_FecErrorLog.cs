/*
 * Describes the Fec missing-data log table. It has an identity key, a record id and a report id,
 * plus eight text columns for the message, the data, the table name and five miscellaneous values.
 * Descriptors are created lazily on first read. Reading FecLog_RptId for the first time also makes
 * its descriptor the table's owner key. SelectRowsForReport filters on that report id and returns
 * the generated select SQL.
 */
namespace TrlCore
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using ExtCore;

    
    

    
    
    /* TrlCore_SqlTable_FecErrorLog -- Changes will be lost after code regeneration. 
   
    
    */    
    
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FecErrorLog : TrlCore_SqlTable
    {
        // fields //
        protected ExtCore_DescInteger  _FecLog_Identity = null;
        protected ExtCore_DescInteger  _FecLog_RecordId = null;
        protected ExtCore_DescInteger  _FecLog_RptId = null;
        protected ExtCore_DescString   _FecLog_ErrData = null;
        protected ExtCore_DescString   _FecLog_ErrMisc1 = null;
        protected ExtCore_DescString   _FecLog_ErrMisc2 = null;
        protected ExtCore_DescString   _FecLog_ErrMisc3 = null;
        protected ExtCore_DescString   _FecLog_ErrMisc4 = null;
        protected ExtCore_DescString   _FecLog_ErrMisc5 = null;
        protected ExtCore_DescString   _FecLog_ErrMsg = null;
        protected ExtCore_DescString   _FecLog_TBName = null;

        // class constants //
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// The constants are listed alphabetically by column, so their order differs from the order
        /// of the backing fields.
        /// </summary>
        public const int _ID_FecLog_ErrData = 41745;
        public const string _CL_FecLog_ErrData = "CL041745";
        public const int _ID_FecLog_ErrMisc1 = 41749;
        public const string _CL_FecLog_ErrMisc1 = "CL041749";
        public const int _ID_FecLog_ErrMisc2 = 41750;
        public const string _CL_FecLog_ErrMisc2 = "CL041750";
        public const int _ID_FecLog_ErrMisc3 = 41751;
        public const string _CL_FecLog_ErrMisc3 = "CL041751";
        public const int _ID_FecLog_ErrMisc4 = 41752;
        public const string _CL_FecLog_ErrMisc4 = "CL041752";
        public const int _ID_FecLog_ErrMisc5 = 41746;
        public const string _CL_FecLog_ErrMisc5 = "CL041746";
        public const int _ID_FecLog_ErrMsg = 41744;
        public const string _CL_FecLog_ErrMsg = "CL041744";
        public const int _ID_FecLog_Identity = 41747;
        public const string _CL_FecLog_Identity = "CL041747";
        public const int _ID_FecLog_RecordId = 41743;
        public const string _CL_FecLog_RecordId = "CL041743";
        public const int _ID_FecLog_RptId = 41748;
        public const string _CL_FecLog_RptId = "CL041748";
        public const int _ID_FecLog_TBName = 41742;
        public const string _CL_FecLog_TBName = "CL041742";

        // descriptor properties //

        public TrlCore_Context context { get { return (TrlCore_Context)base.context;} }
        [IdentityKey] 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecLog_Identity  // explicitly named //
        { 
            get
            {
                if (this._FecLog_Identity == null)
                { 
                    // The identity key is built with CreateDescInteger_Identity. It is the table's
                    // only identity descriptor.
                    this._FecLog_Identity = this.CreateDescInteger_Identity(_ID_FecLog_Identity, _CL_FecLog_Identity, "FecLog_Identity");
                } 
                return this._FecLog_Identity;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecLog_RecordId  // explicitly named //
        { 
            get
            {
                if (this._FecLog_RecordId == null)
                { 
                    // The record id is a plain integer descriptor that is not tied to the identity
                    // or the owner key.
                    this._FecLog_RecordId = this.CreateDescInteger(_ID_FecLog_RecordId, _CL_FecLog_RecordId, "FecLog_RecordId");
                } 
                return this._FecLog_RecordId;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescInteger FecLog_RptId  // explicitly named //
        { 
            get
            {
                if (this._FecLog_RptId == null)
                { 
                    // The chained assignment stores the new descriptor in both the backing field
                    // and descintegerOwnerKey. This happens only on the first read, so
                    // descintegerOwnerKey is not assigned here until FecLog_RptId is accessed.
                    this.descintegerOwnerKey = this._FecLog_RptId = this.CreateDescInteger(_ID_FecLog_RptId, _CL_FecLog_RptId, "FecLog_RptId");
                } 
                return this._FecLog_RptId;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrData  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrData == null)
                { 
                    // The message, data and five misc columns all use a length of 200.
                    this._FecLog_ErrData = this.CreateDescString(_ID_FecLog_ErrData, _CL_FecLog_ErrData, "FecLog_ErrData", 200);
                } 
                return this._FecLog_ErrData;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMisc1  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMisc1 == null)
                { 
                    this._FecLog_ErrMisc1 = this.CreateDescString(_ID_FecLog_ErrMisc1, _CL_FecLog_ErrMisc1, "FecLog_ErrMisc1", 200);
                } 
                return this._FecLog_ErrMisc1;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMisc2  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMisc2 == null)
                { 
                    this._FecLog_ErrMisc2 = this.CreateDescString(_ID_FecLog_ErrMisc2, _CL_FecLog_ErrMisc2, "FecLog_ErrMisc2", 200);
                } 
                return this._FecLog_ErrMisc2;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMisc3  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMisc3 == null)
                { 
                    this._FecLog_ErrMisc3 = this.CreateDescString(_ID_FecLog_ErrMisc3, _CL_FecLog_ErrMisc3, "FecLog_ErrMisc3", 200);
                } 
                return this._FecLog_ErrMisc3;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMisc4  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMisc4 == null)
                { 
                    this._FecLog_ErrMisc4 = this.CreateDescString(_ID_FecLog_ErrMisc4, _CL_FecLog_ErrMisc4, "FecLog_ErrMisc4", 200);
                } 
                return this._FecLog_ErrMisc4;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMisc5  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMisc5 == null)
                { 
                    this._FecLog_ErrMisc5 = this.CreateDescString(_ID_FecLog_ErrMisc5, _CL_FecLog_ErrMisc5, "FecLog_ErrMisc5", 200);
                } 
                return this._FecLog_ErrMisc5;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_ErrMsg  // explicitly named //
        { 
            get
            {
                if (this._FecLog_ErrMsg == null)
                { 
                    this._FecLog_ErrMsg = this.CreateDescString(_ID_FecLog_ErrMsg, _CL_FecLog_ErrMsg, "FecLog_ErrMsg", 200);
                } 
                return this._FecLog_ErrMsg;
            }
                
        } 
        [ColumnDescriptor]
        public ExtCore_DescString FecLog_TBName  // explicitly named //
        { 
            get
            {
                if (this._FecLog_TBName == null)
                { 
                    // The table-name column is limited to 100 characters, half the length of the
                    // other text columns.
                    this._FecLog_TBName = this.CreateDescString(_ID_FecLog_TBName, _CL_FecLog_TBName, "FecLog_TBName", 100);
                } 
                return this._FecLog_TBName;
            }
                
        } 
        /// <summary>
        /// The static data is shared by every instance of this table type.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /*cend*/

        // constructors //
        public TrlCore_SqlTable_FecErrorLog(TrlCore_Context context) : base(context)
        {}
        public TrlCore_SqlTable_FecErrorLog(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {}
        public TrlCore_SqlTable_FecErrorLog(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {}
        public TrlCore_SqlTable_FecErrorLog(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {}
        public override void CreateDescriptors()
    	{
      //start
      //end
      }
    	[AutoUpdate]
        protected override (System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) GetReflectionInfo ()
        {
            // Includes the protected descriptor backing fields by asking for non-public as well as
            // public instance fields.
            return (
                Properties: this.GetType().GetProperties()
            ,    Fields: this.GetType().GetFields
                ( BindingFlags.Public 
                | BindingFlags.Instance 
                | BindingFlags.NonPublic
                )
            );
        }
    	[AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        /// <summary>
        /// Builds, but does not run, a select for one report. It adds the condition FecLog_RptId =
        /// the given parameter, has the base compose the SQL, and returns strSql. Reading
        /// FecLog_RptId here also sets the owner key if it was not set yet.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            //start
            this.Where(this.FecLog_RptId, "=", sqlparmReportId);
            // SetSqlSelect comes after Where so that the condition is part of the text stored in
            // strSql.
            this.SetSqlSelect();
            return this.strSql;
            //end 
        }
        public override void SetTableInfo()
        {
            // Points the table at TB004076 with view viewFecMissingDataLog.
            this.TableName = "TB004076";
            this.TableId = 4076; 
            this.ViewName = "viewFecMissingDataLog";
           this.DisplayName = "FEC Missing Data Log";
            this.SymbolicName = "FECMissingDataLog";
            this.TriggersSupplied = true;
            // Registers the same two application mode ids as the Fec contribution table.
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize is called after all table settings and modes are set.
            this.SqlInitialize();
            /*cstart*/
      //end
      }
    	//start
      //end
      
      /*cstart*/
          }
      /*cend*/
}
