
using ExtCore;

using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    ///<dataType tableId="51219" />

    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_CampaignSource : TrlCore_SqlTable
    {
        public new TrlCore_Context context { get { return base.context; } }

        protected ExtCore_DescInteger _CampaignSourceId;
        public const int _ID_CampaignSourceId = 51220;//int_standard; msSQL_standard

        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger CampaignSourceId
        {
            get
            {
                if (null == (object)_CampaignSourceId)
                {
                    _CampaignSourceId = CreateDescInteger_Identity(_ID_CampaignSourceId, _CL_CampaignSourceId, "CampaignSourceId");
                }
                return _CampaignSourceId;
            }
        }
        protected ExtCore_DescString _CampaignSource;
        public const int _ID_CampaignSource = 51221;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString CampaignSource
        {
            get
            {
                if (null == (object)_CampaignSource)
                {
                    _CampaignSource = CreateDescString(_ID_CampaignSource, _CL_CampaignSource, "CampaignSource", 255);
                }
                return _CampaignSource;
            }
        }

        public TrlCore_SqlTable_CampaignSource(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_CampaignSource(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_CampaignSource(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_CampaignSource(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public const string _CL_CampaignSource = "CL051221";//int_standard; msSQL_standard
        public const string _CL_CampaignSourceId = "CL051220";//int_standard; msSQL_standard
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(CampaignSource);
        }

        [AutoUpdate()]

        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert must be on for the explicit ids set in Load_Detail. The finally
            // block turns it off even if an insert throws. SQL Server allows it on for only one
            // table per session, so leaving it on would block the next table's seeding.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // Each row carries its own fixed id, so insert order does not matter. Every name
                // must be distinct because CampaignSource is unique.
                Load_Detail(sqlconn, 52494, "displayed contribution list");
                Load_Detail(sqlconn, 51222, "displayed list");
                Load_Detail(sqlconn, 51226, "draft reviewers");
                Load_Detail(sqlconn, 51224, "favorite search");
                Load_Detail(sqlconn, 51223, "full database");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intCampaignSourceId, String strSource)
        {
            SqlInitialize();
            // Writing the identity column explicitly only works while identity insert is on. That
            // makes this call valid only inside Load.
            CampaignSourceId.Data = intCampaignSourceId;
            CampaignSource.Text = strSource;
            SqlInsert(sqlconn);
        }
        [AutoUpdate()]

        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = "TB051219";
            TableId = 51219;
            ViewName = "viewCampaignSource";
            DisplayName = "Campaign Source";
            SymbolicName = "CampaignSource";
            TriggersSupplied = true;
            // The contents come from the License database, and UpgradeContents refreshes them from
            // there rather than reseeding.
            TableBuildType = (int)ExtCore_Enum_TableType.LicenseCopy_Exact;
            SkipExport = true;

            SqlInitialize();
        }

        public override void UpgradeContents()
        {
            // This refreshes the fixed rows from the License copy rather than calling Load again.
            UpgradeContents_FromLicense();
        }
    }
}
