/*
 * Defines the import-run status lookup table for the ExtCore SQL layer: table metadata, a lazily
 * created identity key and status string, and ten fixed rows written by Load. The table is marked
 * as loaded from the license, and UpgradeContents hands its refresh to
 * UpgradeContents_FromLicense. Load calls Load_Detail once per row, and that method reuses the
 * instance's two descriptors for every insert.
 */
using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable()]
    public class TrlCore_SqlTable_ImportRunStatus : TrlCore_SqlTable
    {
        // Constructor...
        public TrlCore_SqlTable_ImportRunStatus(TrlCore_Context context) : base(context) {}

        public TrlCore_SqlTable_ImportRunStatus(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) {}

        public TrlCore_SqlTable_ImportRunStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}

        public TrlCore_SqlTable_ImportRunStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}

        #region // Table Definition

        public override void SetTableInfo()
        {
            TableName         = "TB055296";
            TableId           = 55296;
            ViewName          = "viewImportRunStatus";
            DisplayName       = "Import Run Status";
            SymbolicName      = "ImportRunStatus";
            // The enum is cast because TableBuildType takes an Int32. It is set before
            // SqlInitialize, like the rest of the metadata.
            TableBuildType    = (Int32) ExtCore_Enum_TableType.Independent_LoadedFromLicense;
            TriggersSupplied = true;

            SqlInitialize();
        }

        #endregion

        #region // Static Data (Enumerated Values)

        /// <summary>
        /// This single static object is shared by every instance of this class and returned through
        /// StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        #endregion

        #region // Fields

        /// <summary>
        /// Typed view of the base context. The cast throws InvalidCastException if base.context
        /// holds another context type.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context) base.context;

        protected ExtCore_DescInteger _ImportRunStatusId;
        public const int    _ID_ImportRunStatusId = 55294;
        public const String _CL_ImportRunStatusId = "CL055294";
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportRunStatusId
        {
            get
            {
                // The identity descriptor is created on first read, cached in the field and
                // returned unchanged after that.
                if (_ImportRunStatusId is null)
                {
                    _ImportRunStatusId = CreateDescInteger_Identity(_ID_ImportRunStatusId, _CL_ImportRunStatusId, "ImportRunStatusId");
                }
                return _ImportRunStatusId;
            }
        }

        protected ExtCore_DescString _ImportRunStatus;
        public const int    _ID_ImportRunStatus = 55295;
        public const String _CL_ImportRunStatus = "CL055295";
        [ColumnDescriptor]
        public ExtCore_DescString ImportRunStatus
        {
            get
            {
                if (_ImportRunStatus is null)
                {
                    // The status text column is created lazily with a maximum length of 255.
                    _ImportRunStatus = CreateDescString(_ID_ImportRunStatus, _CL_ImportRunStatus, "ImportRunStatus", 255);
                }

                return _ImportRunStatus;
            }
        }

        #endregion

        // Methods ... 

        public override void DefineConstraints()
        {
        }

        /// <summary>
        /// Lists all public properties plus every instance field, including the protected
        /// descriptor backing fields.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert is turned on because the rows below set the key themselves. The
            // finally block turns it off even if one of the ten inserts fails.
            SetIdentityInsert(sqlconn, true);

            try // to run SetIdentityInsert(sqlconn, false);
            {
                // The ids are explicit and are neither contiguous nor in ascending order, so rows
                // are inserted in this listed order rather than by key. Each status text appears
                // exactly once.
                Load_Detail(sqlconn,55292,"Cancelled");
                Load_Detail(sqlconn,55293,"Completed");
                Load_Detail(sqlconn,55291,"Paused");
                Load_Detail(sqlconn,55288,"Queued");
                Load_Detail(sqlconn,55289,"Releasing");
                Load_Detail(sqlconn,55290,"Running");
                Load_Detail(sqlconn,55298,"Submitting");
                Load_Detail(sqlconn,83517,"Rejected");
                Load_Detail(sqlconn,83518,"Processing");
                Load_Detail(sqlconn,83519,"Submitted");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intImportRunStatusId, String strStatus)
        {
            // Reinitialises before each row, then sets the key and the text and inserts on the
            // supplied connection.
            SqlInitialize();
            ImportRunStatusId.Data     = intImportRunStatusId;
            ImportRunStatus.Text       = strStatus;

            SqlInsert(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void UpgradeContents()
        {
            // Hands the whole upgrade to the license-based routine, which matches the build type
            // set in SetTableInfo.
            UpgradeContents_FromLicense();
        }
    }
}
