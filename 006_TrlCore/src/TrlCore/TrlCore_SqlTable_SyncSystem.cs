/*
 * Describes the sync-system SQL table to the ExtCore table framework. Each column is a descriptor
 * object that is built lazily the first time its property is read, and that same first read
 * applies the column's flags: hidden, nullable, prepared for encryption or linked. SetTableInfo
 * names the table and view. DefineConstraints reads Description and SessionKey to add a unique
 * constraint and a foreign key to UserSession. Load seeds two fixed rows with explicit identity
 * values. Any code that reads a column property, including the constraint and load methods,
 * creates that descriptor, which is why CreateDescriptors can stay empty.
 */
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;
using ExtCore;

#pragma warning disable 109    // Disable "new" keyword not required warning

namespace TrlCore {
    [AutoUpdate]                                                               // Indicates class-object has full auto update
    [SqlTable]                                                                 // Indicates that is sql-table-class in question
    public class TrlCore_SqlTable_SyncSystem    : TrlCore_SqlTable {
        /// <summary>
        /// Each column has a string code here and an integer id below, and the column's getter
        /// passes both to its Create call, so adding or renumbering a column means changing both
        /// constants.
        /// </summary>
        public const string _CL_AccessToken = "CL056433";
        public const string _CL_Activated = "CL053881";
        public const string _CL_ApiKey = "CL053880";
        public const string _CL_Description = "CL053878";
        public const string _CL_EncryptionSalt = "CL056434";
        public const string _CL_JsonData = "CL054090";
        public const string _CL_LicenseApplicationId = "CL054089";
        public const string _CL_SessionKey = "CL056435";
        public const string _CL_SyncSystemId = "CL053877";
        public const int _ID_AccessToken = 56433;
        public const int _ID_Activated = 53881;
        public const int _ID_ApiKey = 53880;
        public const int _ID_Description = 53878;
        public const int _ID_EncryptionSalt = 56434;
        public const int _ID_JsonData = 54090;
        public const int _ID_LicenseApplicationId = 54089;
        public const int _ID_SessionKey = 56435;
        public const int _ID_SyncSystemId = 53877;
        /// <summary>
        /// Hides the base context with a typed one; the cast throws InvalidCastException if the
        /// base holds a context of any other type.
        /// </summary>
        new public TrlCore_Context            context         { get { return (TrlCore_Context)base.context; } }

        public override ExtCore_SqlTableStaticData  StaticData      { get { return _StaticData; } }
        /// <summary>
        /// Static, so one StaticData object is shared by every instance of this table class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData  _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Each field stays null until its property is first read, and the getter then creates and
        /// stores it.
        /// </summary>
        protected ExtCore_DescBool     _Activated;                              // Member Variable for Property: Activated
        protected ExtCore_DescInteger  _EncryptionSalt;                         // Member Variable for Property: EncryptionSalt
        protected ExtCore_DescInteger  _LicenseApplicationId;                   // Member Variable for Property: LicenseApplicationId
        protected ExtCore_DescInteger  _SyncSystemId;                           // Member Variable for Property: SyncSystemId
        protected ExtCore_DescLong     _SessionKey;                             // Member Variable for Property: SessionKey
        protected ExtCore_DescString   _AccessToken;                              // Member Variable for Property: AccessToken
        protected ExtCore_DescString   _ApiKey;                                 // Member Variable for Property: ApiKey
        protected ExtCore_DescString   _Description;                            // Member Variable for Property: Description
        protected ExtCore_DescString   _JsonData;                               // Member Variable for Property: JsonData

        [ColumnDescriptor] public ExtCore_DescBool    Activated           {
            get {
                if (_Activated == null) { _Activated = CreateDescBool(_ID_Activated, _CL_Activated, "Activated"); }
                return _Activated;
            }
        }

        [ColumnDescriptor] public ExtCore_DescInteger   EncryptionSalt      { get {
            if (_EncryptionSalt == null) { _EncryptionSalt = CreateDescInteger(_ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
            // The new descriptor is also stored in descintegerSalt and marked hidden; both steps
            // sit inside the null check, so they run once per instance.
            this.descintegerSalt = _EncryptionSalt;
            _EncryptionSalt.Hidden = true;
            }
            return _EncryptionSalt;
        } }

        [IdentityKey][ColumnDescriptor] public ExtCore_DescInteger   SyncSystemId        { get {           // Sync System ID
            if (_SyncSystemId == null) {
                // Identity column, filled from the explicit ids given in Load; RegisterLink is
                // called once, right after creation.
                _SyncSystemId = CreateDescInteger_Identity(_ID_SyncSystemId, _CL_SyncSystemId, "SyncSystemId");
                _SyncSystemId.RegisterLink(); }
            return _SyncSystemId;
        } }

        [ColumnDescriptor] public ExtCore_DescInteger   LicenseApplicationId { get {          // License Application Id
            if (_LicenseApplicationId == null) { _LicenseApplicationId = CreateDescInteger(_ID_LicenseApplicationId, _CL_LicenseApplicationId, "LicenseApplicationId"); }
            return _LicenseApplicationId;
        } }

        [ColumnDescriptor] public ExtCore_DescLong      SessionKey          { get {           // Session Key (Optional)
            if (_SessionKey == null) {
                _SessionKey = CreateDescLong(_ID_SessionKey, _CL_SessionKey, "SessionKey");
            // Marked nullable, so a row may have no session key even though DefineConstraints adds
            // a foreign key on this column.
            _SessionKey.NullAllowed = true;
            }
            return _SessionKey;
        } }

        [ColumnDescriptor] public ExtCore_DescString     AccessToken       { get {             
                    // Same 64000000 size as JsonData; PrepareForEncryption is applied once at
                    // creation, before any value is set through the descriptor.
                    if (_AccessToken == null) { _AccessToken = CreateDescString(_ID_AccessToken, _CL_AccessToken, "AccessToken", 64000000); _AccessToken.PrepareForEncryption(); }
            return _AccessToken;
        } }

        [ColumnDescriptor] public ExtCore_DescString     ApiKey            { get {  
            if (_ApiKey == null) { _ApiKey = CreateDescString(_ID_ApiKey, _CL_ApiKey, "ApiKey", 255); }
            return _ApiKey;
        } }

        [ColumnDescriptor] public ExtCore_DescString     Description       { get {  
        if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
            // Also declared unique in DefineConstraints, so each seeded description text must
            // differ.
            _Description.RegisterLink();
            }
            return _Description;
        } }

        [ColumnDescriptor] public ExtCore_DescString     JsonData          { get {  
            if (_JsonData == null) { _JsonData = CreateDescString(_ID_JsonData, _CL_JsonData, "JsonData", 64000000); }
            return _JsonData;
        } }

        public TrlCore_SqlTable_SyncSystem(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_SyncSystem(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_SyncSystem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_SyncSystem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Correct and CreateDescriptors do nothing here, because the property getters create each
        /// descriptor on demand.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn) { }

        public override void CreateDescriptors() { }

        public override void CreateTableExtension() {
            // Asks the global TableExtensions for a SyncSystem instance only while _TableExtension
            // is still null.
            if (_TableExtension == null) { context.global.TableExtensions.GetInstance_SyncSystem(this); }
        }

        public override void DefineConstraints() {
            // Reading Description and SessionKey here creates their descriptors if they do not
            // exist yet.
            DefineConstraint_Unique(                 Description);
            DefineConstraint_Foreign(SessionKey, ExtCore_TableNames.UserSession, "CL043150");
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() { return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

        public override void Load(ExtCore_SqlConn sqlconn) {
            // Identity insert is switched on so the rows get the fixed ids below, and the finally
            // switches it off again even if an insert throws.
            SetIdentityInsert(sqlconn, true);
            try {
            Load_Detail(sqlconn, 54088, "DonorSearch");
            Load_Detail(sqlconn, 53879, "Republican National Committee (RNC)");
            } finally { SetIdentityInsert(sqlconn, false); }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intSyncSystemId,string strDescription) {
            SqlInitialize();
            // SqlInitialize resets the row before each seed; if SqlReadConditional returns 0 for
            // this id, the method returns without inserting.
            if (SqlReadConditional(sqlconn, intSyncSystemId) == 0) { return; }
            SyncSystemId    .Data   = intSyncSystemId;
            Description     .Text = strDescription;
            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences() { }

        public override void SetTableInfo() {
            // SqlInitialize runs last, after the table name, id and view have been set.
            TableName = "TB053876"; TableId = 53876; ViewName = "viewSyncSystem";
            DisplayName = "SyncSystem"; SymbolicName = "SyncSystem";

            TriggersSupplied = true;

            SqlInitialize();
        }
    }
}
