/*
 * Stores which metric header a user, or the master default with UserId 0, uses by default for a
 * given metric table, and resolves that default for the logged-on user.
 * GetPersonalAndGlobalDefaultMetricConfigs scans the default records that context.global supplies
 * and picks out the master row and the personal row for one table. GetDefaultMetricConfig then
 * prefers the personal choice, falls back to the master, and returns 0 when neither exists or
 * custom configs are bypassed. A HostedInLicense flag on each row decides whether its header id is
 * read from LicenseMetricHeaderId or from MetricHeaderId.
 */
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.Json;

namespace ExtCore
{
    [Copyright("Copyright (c) SybeTro Campaign Services, Inc.  All rights reserved.")]
    [AutoUpdate()]
    [SqlTable()]
    public class ExtCore_SqlTable_MetricDefault : ExtCore_SqlTable
    {
        /// <summary>
        /// Re-exposes the base context publicly; the static methods below take a context parameter
        /// instead.
        /// </summary>
        public ExtCore_Context context => base.context;       // the database

        /// <summary>
        /// Backing fields stay null until the matching property is first read.
        /// </summary>
        protected ExtCore_DescBool _HostedInLicense;
        protected ExtCore_DescInteger _DefaultMetricId;
        protected ExtCore_DescInteger _LicenseMetricHeaderId;
        protected ExtCore_DescInteger _MetricHeaderId;
        protected ExtCore_DescInteger _MetricTableId;
        protected ExtCore_DescInteger _UserId;

        public const int _ID_DefaultMetricId = 52808;
        public const int _ID_HostedInLicense = 52876;
        public const int _ID_LicenseMetricHeaderId = 52877;
        public const int _ID_MetricHeaderId = 52809;
        public const int _ID_MetricTableId = 52810;
        public const int _ID_UserId = 52811;
        public const string _CL_DefaultMetricId = "CL052808";
        public const string _CL_HostedInLicense = "CL052876";
        public const string _CL_LicenseMetricHeaderId = "CL052877";
        public const string _CL_MetricHeaderId = "CL052809";
        public const string _CL_MetricTableId = "CL052810";
        public const string _CL_UserId = "CL052811";
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        /// <summary>
        /// Same pattern as the other column properties: built once on first read, then cached and
        /// returned.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescBool HostedInLicense
        {
            get
            {
                if (_HostedInLicense == null)
                {
                    _HostedInLicense = CreateDescBool(_ID_HostedInLicense, _CL_HostedInLicense, "HostedInLicense");
                }
                return _HostedInLicense;
            }
        }

        /// <summary>
        /// DefaultMetricId is the identity key, built with CreateDescInteger_Identity.
        /// </summary>
        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger DefaultMetricId
        {
            get
            {
                if (_DefaultMetricId == null)
                {
                    _DefaultMetricId = CreateDescInteger_Identity(_ID_DefaultMetricId, _CL_DefaultMetricId, "DefaultMetricId");
                }
                return _DefaultMetricId;
            }
        }
        /// <summary>
        /// LicenseMetricHeaderId, MetricHeaderId and UserId are marked NullAllowed when first
        /// built; MetricTableId and HostedInLicense are not.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger LicenseMetricHeaderId
        {
            get
            {
                if (_LicenseMetricHeaderId == null)
                {
                    _LicenseMetricHeaderId = CreateDescInteger(_ID_LicenseMetricHeaderId, _CL_LicenseMetricHeaderId, "LicenseMetricHeaderId");
                    // NullAllowed is applied only at creation time, since later reads return the
                    // cached descriptor.
                    _LicenseMetricHeaderId.NullAllowed = true;
                }
                return _LicenseMetricHeaderId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger MetricHeaderId
        {
            get
            {
                if (_MetricHeaderId == null)
                {
                    _MetricHeaderId = CreateDescInteger(_ID_MetricHeaderId, _CL_MetricHeaderId, "MetricHeaderId");
                    _MetricHeaderId.NullAllowed = true;
                }
                return _MetricHeaderId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger MetricTableId
        {
            get
            {
                if (_MetricTableId == null)
                {
                    _MetricTableId = CreateDescInteger(_ID_MetricTableId, _CL_MetricTableId, "MetricTableId");
                }
                return _MetricTableId;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger UserId
        {
            get
            {
                if (_UserId == null)
                {
                    _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
                    _UserId.NullAllowed = true;
                }
                return _UserId;
            }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
        protected override List<ExtCore_SqlTableReference> _TableReferenceList => __TableReferenceList;
        #region "Constructors"
        public ExtCore_SqlTable_MetricDefault(ExtCore_Context context) : base(context)
        {
        }

        public ExtCore_SqlTable_MetricDefault(ExtCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public ExtCore_SqlTable_MetricDefault(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public ExtCore_SqlTable_MetricDefault(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase,
            bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region "Public Methods"
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Allows at most one row per (MetricTableId, UserId) pair, so a table has at most one
        /// master row and one row per user. UserId and MetricHeaderId must match rows in User and
        /// MetricHeader; no foreign key is declared here for LicenseMetricHeaderId.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Unique(MetricTableId, UserId);
            DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
            DefineConstraint_Foreign(MetricHeaderId, ExtCore_TableNames.MetricHeader, "CL049984");
        }

        /// <summary>
        /// Four indexes, led by MetricTableId, MetricHeaderId or LicenseMetricHeaderId.
        /// </summary>
        public override void DefineIndexes()
        {
            DefineIndex(MetricTableId, DefaultMetricId);
            DefineIndex(MetricTableId, MetricHeaderId, UserId);
            DefineIndex(MetricHeaderId, UserId);
            DefineIndex(LicenseMetricHeaderId, UserId);
        }
        public static int GetDefaultMetricConfig(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intTableID, out bool flgHostedInLicense)
            // retrieve default metric configuration for a table. (eg, event, email campaign) defaulted for this user.
            // Act as though a default has been specified together with flgHostedInLicense.
        {
            // The flag is cleared first, so it stays false on every return path unless a default
            // is found.
            flgHostedInLicense = false;
            // When the global bypass is on, no records are read and 0 is returned.
            if (context.global.BypassCustomMetricConfigs) return 0;

            bool flgPersonalHostedInLicense;  // is the person's default HostedInLicense
            bool flgMasterHostedInLicense;    // is the master default

            int intPersonalDefaultMetricHeaderId;
            int intMasterDefaultMetricHeaderId;

            GetPersonalAndGlobalDefaultMetricConfigs(context, sqlconn, intTableID, out flgPersonalHostedInLicense, out intPersonalDefaultMetricHeaderId,
                out flgMasterHostedInLicense, out intMasterDefaultMetricHeaderId);

            // -1 is the scan's "not found" marker, and a personal default wins over the master
            // one. For table 5, a master row with HostedInLicense false and MetricHeaderId 12,
            // plus a row for the logged-on user with HostedInLicense true and
            // LicenseMetricHeaderId 30, gives 30 with the flag true. Without the personal row the
            // result is 12 with the flag false.
            if (intPersonalDefaultMetricHeaderId != -1)
            {
                flgHostedInLicense = flgPersonalHostedInLicense;
                return intPersonalDefaultMetricHeaderId;
            }

            if (intMasterDefaultMetricHeaderId != -1)
            {
                flgHostedInLicense = flgMasterHostedInLicense;
                return intMasterDefaultMetricHeaderId;
            }


            // When neither row exists, 0 is returned and flgHostedInLicense stays false.
            return 0;
        }

        public static void GetPersonalAndGlobalDefaultMetricConfigs(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intTableID, out bool flgPersonalDefaultHostedInLicense, out int intPersonalDefaultMetricHeaderId,
            out bool flgGlobalDefaultHostedInLicense, out int intGlobalDefaultMetricHeaderId)
        {
            // All four outputs are preset to false and -1, so the caller can tell a missing row
            // apart from a found one; -1, not 0, marks "none".
            flgPersonalDefaultHostedInLicense = false;
            flgGlobalDefaultHostedInLicense = false;
            intPersonalDefaultMetricHeaderId = -1;
            intGlobalDefaultMetricHeaderId = -1;

            // Rows come from context.global rather than from a query here. Each row is loaded into
            // sqlDefault's descriptors with GetData before its fields are read.
            ExtCore_SqlTable_MetricDefault sqlDefault = context.global.GetMetricDefaultRecords(sqlconn);

            for (int i = 0; i < sqlDefault.dtable.Rows.Count; i++)
            {
                sqlDefault.GetData(i);
                if (sqlDefault.MetricTableId.Data == intTableID)
                {
                    // The master and personal checks are separate ifs, so one row fills both
                    // outputs if LogonUserIdFromUserTable is 0. If several rows matched, the last
                    // one read would win.
                    if (sqlDefault.UserId.Data == 0) // this is the master default record
                    {
                        flgGlobalDefaultHostedInLicense = sqlDefault.HostedInLicense.Data;
                        // HostedInLicense chooses the source column: true reads
                        // LicenseMetricHeaderId, false reads MetricHeaderId.
                        if (flgGlobalDefaultHostedInLicense)
                        {
                            intGlobalDefaultMetricHeaderId = sqlDefault.LicenseMetricHeaderId.Data;
                        }
                        else
                        {
                            intGlobalDefaultMetricHeaderId = sqlDefault.MetricHeaderId.Data;
                        }
                    }
                    if (sqlDefault.UserId.Data == context.global.LogonUserIdFromUserTable)
                    {
                        flgPersonalDefaultHostedInLicense = sqlDefault.HostedInLicense.Data;
                        if (flgPersonalDefaultHostedInLicense)
                        {
                            intPersonalDefaultMetricHeaderId = sqlDefault.LicenseMetricHeaderId.Data;
                        }
                        else
                        {
                            intPersonalDefaultMetricHeaderId = sqlDefault.MetricHeaderId.Data;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Returns the runtime type's public properties and its public and non-public instance
        /// fields.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }
        #endregion
        /// <summary>
        /// Empty overrides, so this table registers no related tables, table references or view
        /// models.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterRelatedTables()
        {
        }

        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        [AutoUpdate()]
        public override void RegisterViewModels()
        {
        }

        /// <summary>
        /// Sets SkipExport and TriggersSupplied, assigns no SeedValue, and calls SqlInitialize
        /// after the other properties are set.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = ExtCore_TableNames.MetricDefault;
            TableId = 52807;
            ViewName = "viewDefaultMetric";
            SymbolicName = "MetricDefault";
            DisplayName = "Metric Default";
            TriggersSupplied = true;
            SkipExport = true;
            SqlInitialize();
        }
    }
}
