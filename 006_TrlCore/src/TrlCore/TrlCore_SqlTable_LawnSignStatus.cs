/*
 * Defines the lawn sign status lookup table, made of an identity id plus a status text, and seeds
 * it with three fixed statuses. Descriptors are built on first access and cached, and the status
 * descriptor is also given an entity name when it is created. Load inserts the rows through
 * Load_Detail with identity insert on. The default ordering is by the status text.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_LawnSignStatus : TrlCore.TrlCore_SqlTable
    {
        public TrlCore.TrlCore_Context context { get {return base.context as TrlCore.TrlCore_Context; }}
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
        [IdentityKey, ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger LawnSignStatusId => _LawnSignStatusId = _LawnSignStatusId ?? CreateDescInteger_Identity(_ID_LawnSignStatusId, _CL_LawnSignStatusId, "LawnSignStatusId");
        protected ExtCore.ExtCore_DescInteger _LawnSignStatusId;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString Status
        {
            get
            {
                // On first access the descriptor is created and given the entity name
                // StatusDescription, which differs from its column name Status. Later reads return
                // the cached descriptor unchanged.
                if (_Status == null)
                {
                    _Status = CreateDescString(_ID_Status, _CL_Status, "Status", 255);
                    _Status.EntityName = "StatusDescription";
                }
                return _Status;
            }
        }
        protected ExtCore.ExtCore_DescString _Status;
        /// <summary>
        /// Each _CL_ name pads the matching _ID_ number to six digits, so 52306 gives CL052306.
        /// </summary>
        public const int _ID_LawnSignStatusId = 52306;
        public const int _ID_Status = 52305;
        public const string _CL_LawnSignStatusId = "CL052306";
        public const string _CL_Status = "CL052305";

        public TrlCore_SqlTable_LawnSignStatus(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_LawnSignStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_LawnSignStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_LawnSignStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (arrpropertyinfo: GetType().GetProperties(), arrfieldinfo: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        public override void CreateDescriptors() { }
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert wraps only the three inserts, and the finally switches it off even
            // when one of them fails.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Rows are written in alphabetical order of status, not in id order. The ids are
                // fixed by the arguments, so Requested is still stored as 1.
                Load_Detail(sqlconn, 2, "Installed");
                Load_Detail(sqlconn, 3, "Removed");
                Load_Detail(sqlconn, 1, "Requested");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intLawnSignStatusId, string strStatus)
        {
            // SqlInitialize runs before each row's values are set, and SqlInsert then writes that
            // single row on the caller's connection.
            SqlInitialize();
            LawnSignStatusId.Data = intLawnSignStatusId;
            Status.Text = strStatus;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetDefaultOrder()
        {
            // Status text is listed first and LawnSignStatusId second, so the default order
            // follows the names Installed, Removed, Requested rather than the ids.
            SetOrder(Status, LawnSignStatusId);
        }
        public override void SetTableInfo()
        {
            TableName = "TB052304";
            TableId = 52304;
            ViewName = "viewLawnSignStatus";
            DisplayName = "Lawn Sign Status";
            SymbolicName = "LawnSignStatus";
            // Unlike the label apply-to-type and language tables, this table sets no
            // TableBuildType and has no UpgradeContents override.
            TriggersSupplied = true;
            SqlInitialize();
        }
    }
}
