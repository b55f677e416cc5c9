
using ExtCore;

using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    ///<dataType tableId="50832" />

    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_CampaignStatus : TrlCore_SqlTable
    {
        public new TrlCore_Context context { get { return base.context; } }

        protected ExtCore_DescInteger _CampaignStatusId;
        public const int _ID_CampaignStatusId = 50834;//int_standard; msSQL_standard

        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger CampaignStatusId
        {
            get
            {
                if (null == (object)_CampaignStatusId)
                {
                    _CampaignStatusId = CreateDescInteger_Identity(_ID_CampaignStatusId, _CL_CampaignStatusId, "CampaignStatusId");
                }
                return _CampaignStatusId;
            }
        }
        protected ExtCore_DescString _CampaignStatus;
        public const int _ID_CampaignStatus = 50833;//int_standard; msSQL_standard

        [ColumnDescriptor()]
        public ExtCore_DescString CampaignStatus
        {
            get
            {
                if (null == (object)_CampaignStatus)
                {
                    _CampaignStatus = CreateDescString(_ID_CampaignStatus, _CL_CampaignStatus, "CampaignStatus", 255);
                }
                return _CampaignStatus;
            }
        }

        public TrlCore_SqlTable_CampaignStatus(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_CampaignStatus(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_CampaignStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_CampaignStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public const string _CL_CampaignStatus = "CL050833";//int_standard; msSQL_standard
        public const string _CL_CampaignStatusId = "CL050834";//int_standard; msSQL_standard
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(CampaignStatus);
        }

        [AutoUpdate()]

        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert must be on for the explicit ids set in Load_Detail. The finally
            // block turns it off even if an insert throws, since SQL Server allows only one table
            // per session to have it on.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // The ids are fixed and not contiguous, so insert order is irrelevant. Changing a
                // number changes the key of that status, and every status name must be distinct
                // because CampaignStatus is unique.
                Load_Detail(sqlconn, 48143, "Cancelled");
                Load_Detail(sqlconn, 48142, "Completed");
                Load_Detail(sqlconn, 50836, "Created");
                Load_Detail(sqlconn, 50839, "Creating List");
                Load_Detail(sqlconn, 48141, "Paused");
                Load_Detail(sqlconn, 48140, "Running");
                Load_Detail(sqlconn, 50838, "Sent");
                Load_Detail(sqlconn, 48147, "Scheduled");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }

        public void Load_Detail(ExtCore_SqlConn sqlconn, Int32 intCampaignStatusId, String strStatus)
        {
            SqlInitialize();
            // Writing the identity column explicitly only works while identity insert is on. That
            // makes this call valid only inside Load.
            CampaignStatusId.Data = intCampaignStatusId;
            CampaignStatus.Text = strStatus;
            SqlInsert(sqlconn);
        }
        [AutoUpdate()]

        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            TableName = "TB050832";
            TableId = 50832;
            ViewName = "viewCampaignStatus";
            DisplayName = "Campaign Status";
            SymbolicName = "CampaignStatus";
            TriggersSupplied = true;
            // The contents come from the License database, and UpgradeContents refreshes them from
            // there.
            TableBuildType = (int)ExtCore_Enum_TableType.LicenseCopy_Exact;
            SkipExport = true;

            SqlInitialize();
        }

        public override void UpgradeContents()
        {
            // This refreshes the fixed statuses from the License copy rather than calling Load
            // again.
            UpgradeContents_FromLicense();
        }
    }
}
