/*
 * Defines the pick-list table of import job statuses, with fixed ids and names. Load writes the
 * thirteen rows one by one through Load_Detail, with identity insert switched on so that the given
 * ids are kept. The finally block switches identity insert off again even when an insert fails.
 * UpgradeContents takes the contents from the license instead.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    // ================================================================================
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ImportJobStatus : TrlCore_SqlTable
    {
        // ------------------------------------------------------------
        // static data
        // ------------------------------------------------------------
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        // ------------------------------------------------------------
        // columns
        // ------------------------------------------------------------
        // instance variables
        protected ExtCore_DescInteger _ImportJobStatusId;
        /// <summary>
        /// As in the other tables, each _CL_ code is "CL" plus the matching _ID_ value padded to
        /// six digits.
        /// </summary>
        protected ExtCore_DescString _ImportJobStatus;
        public const int _ID_ImportJobStatus = 51309;
        public const int _ID_ImportJobStatusId = 51310;
        public const string _CL_ImportJobStatus = "CL051309";
        public const string _CL_ImportJobStatusId = "CL051310";


        // ------------------------------------------------------------
        // allow access to the context within the class without explicit casting
        public new TrlCore_Context context { get { return base.context; } }


        // ------------------------------------------------------------
        // accessors
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }


        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportJobStatusId
        {
            get 
            {
                if (_ImportJobStatusId == null)
                {
                    // An identity key, so Load must switch identity insert on to write the fixed
                    // status ids.
                    _ImportJobStatusId = CreateDescInteger_Identity(_ID_ImportJobStatusId, _CL_ImportJobStatusId, "ImportJobStatusId");
                }
                return _ImportJobStatusId;
            }
        }


        [ColumnDescriptor]
        public ExtCore_DescString ImportJobStatus
        {
            get
            {
                if (_ImportJobStatus == null)
                {
                    // Status names are stored with a length of 255.
                    _ImportJobStatus = CreateDescString(_ID_ImportJobStatus, _CL_ImportJobStatus, "ImportJobStatus", 255);
                }
                return _ImportJobStatus;
            }
        }


        // ============================================================
        // constructors
        // ============================================================
        public TrlCore_SqlTable_ImportJobStatus(TrlCore_Context context) : base(context)
        {
        }


        public TrlCore_SqlTable_ImportJobStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }


        public TrlCore_SqlTable_ImportJobStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }


        public TrlCore_SqlTable_ImportJobStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }


        // ------------------------------------------------------------
        // sqltable methods
        // ------------------------------------------------------------
        // ------------------------------------------------------------
        public override void DefineConstraints()
        {
        }


        // ------------------------------------------------------------
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Returns public properties and all instance fields, both public and non-public.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }


        // ------------------------------------------------------------
        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Needed before Load_Detail can write explicit values into the identity column.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Each call inserts one row with the given id and name; ids run in two blocks from
                // 51313 and 55310, plus 83520 and 83521.
                Load_Detail(sqlconn, 51313, "Uploading");
                Load_Detail(sqlconn, 51314, "Uploaded");
                Load_Detail(sqlconn, 51315, "Processing");
                Load_Detail(sqlconn, 51316, "Processed");

                Load_Detail(sqlconn, 55310, "Cancelled");
                Load_Detail(sqlconn, 55311, "Completed");
                Load_Detail(sqlconn, 55312, "Paused");
                Load_Detail(sqlconn, 55313, "Queued");
                Load_Detail(sqlconn, 55314, "Releasing");
                Load_Detail(sqlconn, 55315, "Running");
                Load_Detail(sqlconn, 55316, "Submitting");
                Load_Detail(sqlconn, 83520, "Translating");
                Load_Detail(sqlconn, 83521, "Aborted");
            }
            finally
            {
                // Runs even when an insert throws, so identity insert is never left switched on.
                SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intImportFileStatusId, string strStatus)
        {
            // Resets the row before filling it, so no value from the previous status carries over.
            SqlInitialize();
            ImportJobStatusId.Data = intImportFileStatusId;
            ImportJobStatus.Text = strStatus;
            SqlInsert(sqlconn);
        }


        // ------------------------------------------------------------
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }


        // ------------------------------------------------------------
        public override 
        void SetTableInfo()
        {
            TableName = "TB051308";
            TableId = 51308;
            ViewName = "viewImportJobStatus";
            DisplayName = "Import Job Status";
            SymbolicName = "ImportJobStatus";
            // The code is explained by the comment beside it; together with UpgradeContents, the
            // contents come from the license.
            TableBuildType = 45808;     // 7.sqltable;pickList;basedOnLicense
            // Unlike the import job column table, this one declares its triggers as supplied.
            TriggersSupplied = true;
            SqlInitialize();
        }


        // ------------------------------------------------------------
        public override void UpgradeContents()
        {
            // Contents are refreshed from the license rather than by calling Load again.
            UpgradeContents_FromLicense();
        }
        // ------------------------------------------------------------
    }
}
