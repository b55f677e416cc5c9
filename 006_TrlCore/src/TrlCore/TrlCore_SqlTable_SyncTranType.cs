/*
 * Describes the SQL table of sync transaction types: an identity id and a 255-character
 * description, each created lazily on the first read of its property. Load seeds three fixed types
 * with explicit ids under identity insert. SetTableInfo names the table and sets its build type
 * and export flag. UpgradeContents hands content upgrades to UpgradeContents_FromLicense.
 */
using System;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;
using ExtCore;

#pragma warning disable 109    // Disable "new" keyword not required warning

namespace TrlCore {
    [AutoUpdate]                                                               // Indicates class-object has full auto update
    [SqlTable]                                                                 // Indicates that is sql-table-class in question
    public class TrlCore_SqlTable_SyncTranType  : TrlCore_SqlTable {
        public const string _CL_Description = "CL053886";
        public const string _CL_SyncTranTypeId = "CL053885";
        public const int _ID_Description = 53886;
        public const int _ID_SyncTranTypeId = 53885;
        /// <summary>
        /// Typed view of the base context; the cast throws InvalidCastException if the base holds
        /// another context type.
        /// </summary>
        new public TrlCore_Context            context         { get { return (TrlCore_Context)base.context; } }

        public override ExtCore_SqlTableStaticData  StaticData      { get { return _StaticData; } }
        /// <summary>
        /// Static, so one StaticData object is shared by every instance of this class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData  _StaticData = new ExtCore_SqlTableStaticData();

        protected ExtCore_DescInteger _SyncTranTypeId;                         // Member Variable for Property: SyncTranTypeId
        protected ExtCore_DescString  _Description;                            // Member Variable for Property: Description

        [IdentityKey][ColumnDescriptor] public ExtCore_DescInteger   SyncTranTypeId       { get {           // Sync Transaction Type Id
            // Created on the first read; unlike SyncSystemId, no RegisterLink call follows.
            if (_SyncTranTypeId == null) { _SyncTranTypeId = CreateDescInteger_Identity(_ID_SyncTranTypeId, _CL_SyncTranTypeId, "SyncTranTypeId"); }
            return _SyncTranTypeId;
        } }

        [ColumnDescriptor] public ExtCore_DescString     Description       { get {  
            if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); }
            return _Description;
        } }

        public TrlCore_SqlTable_SyncTranType(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_SyncTranType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_SyncTranType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_SyncTranType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public override void CreateDescriptors() { }

        /// <summary>
        /// No constraints are defined, so Description carries no unique rule in this table.
        /// </summary>
        public override void DefineConstraints() { }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

        public override void Load(ExtCore_SqlConn sqlconn) {
            // Identity insert lets the seeds use ids 53887 to 53889; the finally turns it off
            // again even if an insert fails.
            SetIdentityInsert(sqlconn, true);
            try {
            Load_Detail(sqlconn, 53887, "Contact Canvassed");
            Load_Detail(sqlconn, 53888, "Contact Created");
            Load_Detail(sqlconn, 53889, "Contact Updated");
            } finally { SetIdentityInsert(sqlconn, false); }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intSyncTranTypeId,string strDescription) {
            // Resets the row and inserts at once, with no SqlReadConditional check beforehand, so
            // every call issues an insert for the given id.
            SqlInitialize();
            SyncTranTypeId  .Data   = intSyncTranTypeId;
            Description     .Text   = strDescription;
            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences() { }

        public override void SetTableInfo() {
            TableName = "TB053884"; TableId = 53884; ViewName = "viewSyncTranType";
            DisplayName = "SyncTranType"; SymbolicName = "SyncTranType";

            TriggersSupplied = true;

            // SkipExport is set to true for this table, and SqlInitialize runs only after all
            // table settings are in place.
            TableBuildType = 45808;
            SkipExport = true;

            SqlInitialize();
        }

        /// <summary>
        /// Content upgrades are delegated entirely to UpgradeContents_FromLicense.
        /// </summary>
        public override void UpgradeContents() {
            this.UpgradeContents_FromLicense();
        }
    }
}
