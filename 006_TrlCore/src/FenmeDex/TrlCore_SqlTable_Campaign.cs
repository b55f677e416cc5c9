using ExtCore;

using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    ///<dataType tableId="50807" />

    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_Campaign : TrlCore_SqlTable
    {
        protected ExtCore_DescDateTime _DateCreated;
        public const int _ID_DateCreated = 50812;
        [ColumnDescriptor()]
        public ExtCore_DescDateTime DateCreated
        {
            get {
                if (null == (object)_DateCreated)
                {
                    _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
                }
                return _DateCreated;
            }
        }

        protected ExtCore_DescInteger _CampaignId;
        public const int _ID_CampaignId = 50808;
        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger CampaignId
        {
            get
            {
                if (null == (object)_CampaignId)
                {
                    _CampaignId = CreateDescInteger_Identity(_ID_CampaignId, _CL_CampaignId, "CampaignId");
                }
                return _CampaignId;
            }
        }

        protected ExtCore_DescInteger _CommitteeId;
        public const int _ID_CommitteeId = 50816;
        [ColumnDescriptor()]
        public ExtCore_DescInteger CommitteeId
        {
            get
            {
                if (null == (object)_CommitteeId)
                {
                    _CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
                }
                return _CommitteeId;
            }
        }

        protected ExtCore_DescString _CampaignName;
        public const int _ID_CampaignName = 50811;
        [ColumnDescriptor()]
        public ExtCore_DescString CampaignName
        {
            get
            {
                if (null == (object)_CampaignName)
                {
                    _CampaignName = CreateDescString(_ID_CampaignName, _CL_CampaignName, "CampaignName", 255);
                }
                return _CampaignName;
            }
        }

        protected ExtCore_DescInteger _CreateVoterId;
        public const int _ID_CreateVoterId = 50817;
        [ColumnDescriptor()]
        public ExtCore_DescInteger CreateVoterId
        {
            get
            {
                if (null == (object)_CreateVoterId)
                {
                    _CreateVoterId = CreateDescInteger(_ID_CreateVoterId, _CL_CreateVoterId, "CreateVoterId");
                    // The column keeps the name CreateVoterId, but its entity name is
                    // CreateContactId. Code that looks the column up by entity must use the
                    // latter.
                    _CreateVoterId.EntityName = "CreateContactId";
                }
                return _CreateVoterId;
            }
        }

        protected ExtCore_DescInteger _EmailCampaignId;
        public const int _ID_EmailCampaignId = 50809;
        [ColumnDescriptor()]
        public ExtCore_DescInteger EmailCampaignId
        {
            get
            {
                if (null == (object)_EmailCampaignId)
                {
                    _EmailCampaignId = CreateDescInteger(_ID_EmailCampaignId, _CL_EmailCampaignId, "EmailCampaignId");
                    // Nullable, so a campaign can exist without an email campaign. The foreign key
                    // below then has nothing to match.
                    _EmailCampaignId.NullAllowed = true;
                }
                return _EmailCampaignId;
            }
        }

        protected ExtCore_DescInteger _SmsCampaignId;
        public const int _ID_SmsCampaignId = 50810;
        [ColumnDescriptor()]
        public ExtCore_DescInteger SmsCampaignId
        {
            get
            {
                if (null == (object)_SmsCampaignId)
                {
                    _SmsCampaignId = CreateDescInteger(_ID_SmsCampaignId, _CL_SmsCampaignId, "SmsCampaignId");
                    // Nullable like EmailCampaignId, so a campaign may have neither.
                    _SmsCampaignId.NullAllowed = true;
                }
                return _SmsCampaignId;
            }
        }
        /// <summary>
        /// Hides the inherited member so callers get the context typed as TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

        public TrlCore_SqlTable_Campaign(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_Campaign(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Campaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Campaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        public const string _CL_DateCreated = "CL050812";
        public const string _CL_CampaignId = "CL050808";
        public const string _CL_CommitteeId = "CL050816";
        public const string _CL_CampaignName = "CL050811";
        public const string _CL_CreateVoterId = "CL050817";
        public const string _CL_EmailCampaignId = "CL050809";
        public const string _CL_SmsCampaignId = "CL050810";
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        {
            // Foreign keys name the target by table and column code, not by class. CommitteeId and
            // CreateVoterId are not nullable, so every campaign must point at an existing
            // committee and contact row.
            DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
            DefineConstraint_Foreign(CreateVoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(EmailCampaignId, "TB042304", "CL042305");
        }

        [AutoUpdate()]

        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        [AutoUpdate()]

        public override void RegisterTableReferences()
        {
        }

        public override void SetTableInfo()
        {
            // This must agree with TableId: 50807 gives "TB050807". The column codes follow the
            // same pattern, so 50808 gives "CL050808".
            TableName = "TB050807";
            TableId = 50807;
            ViewName = "viewCampaign";
            DisplayName = "Campaign";
            SymbolicName = "Campaign";
            // There is no Load override, so this table starts empty.
            TriggersSupplied = true;

            SqlInitialize();
        }
    }
}
