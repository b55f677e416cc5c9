/*
 * Describes the campaign table: an identity key, the id of its media platform, a campaign name and
 * a tracking value, each up to 255 characters where text. The property getters build each
 * descriptor on first read and cache it in a protected field. The overrides give the table's
 * identity, a foreign key to the platform table, a default order and a select filtered by
 * platform. TrlCore_SqlTable_MediaAdSet refers to this table's name and key column, and this table
 * in turn points at TrlCore_SqlTable_MediaPlatform.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_MediaCampaign : TrlCore_SqlTable
    {
        #region Descriptors
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger MediaCampaignId
        {
            get
            {
                // Built once per instance; later reads return the cached descriptor.
                if (_MediaCampaignId == null)
                {
                    _MediaCampaignId = CreateDescInteger_Identity(_ID_MediaCampaignId, _CL_MediaCampaignId, "MediaCampaignId");
                    _MediaCampaignId.RegisterLink();
                }
                return _MediaCampaignId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescInteger MediaPlatformId
        {
            get
            {
                // The platform column is the target of both the foreign key and the
                // SelectRowsForMediaPlatform filter.
                if (_MediaPlatformId == null)
                    _MediaPlatformId = CreateDescInteger(_ID_MediaPlatformId, _CL_MediaPlatformId, "MediaPlatformId");
                return _MediaPlatformId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString CampaignName
        {
            get
            {
                if (_CampaignName == null)
                {
                    _CampaignName = CreateDescString(_ID_CampaignName, _CL_CampaignName, "CampaignName", 255);
                    _CampaignName.RegisterLink();
                }
                return _CampaignName;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString TrackingCampaign
        {
            get
            {
                // TrackingCampaign is built the same way as the other text columns, with length
                // 255.
                if (_TrackingCampaign == null)
                    _TrackingCampaign = CreateDescString(_ID_TrackingCampaign, _CL_TrackingCampaign, "TrackingCampaign", 255);
                return _TrackingCampaign;
            }
        }
        #endregion

        #region Conts
        /// <summary>
        /// Each _CL_ string is "CL" plus the matching _ID_ padded to six digits, for example 53739
        /// becomes "CL053739".
        /// </summary>
        public const int _ID_CampaignName = 53723;
        public const int _ID_MediaCampaignId = 53722;
        public const int _ID_MediaPlatformId = 53729;
        public const int _ID_TrackingCampaign = 53739;
        public const string _CL_CampaignName = "CL053723";
        public const string _CL_MediaCampaignId = "CL053722";
        public const string _CL_MediaPlatformId = "CL053729";
        public const string _CL_TrackingCampaign = "CL053739";
        #endregion

        #region Constructors
        public TrlCore_SqlTable_MediaCampaign(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_MediaCampaign(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_MediaCampaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {

        }
        public TrlCore_SqlTable_MediaCampaign(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region Properties
        public new TrlCore_Context context
        {
            // The cast throws InvalidCastException if the base context is some other type.
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }
        #endregion

        #region Members
        protected ExtCore_DescInteger _MediaCampaignId;
        protected ExtCore_DescInteger _MediaPlatformId;
        protected ExtCore_DescString _CampaignName;
        protected ExtCore_DescString _TrackingCampaign;
        /// <summary>
        /// One static StaticData object, shared by every instance of this class.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        #endregion

        #region Functions
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // An extension is fetched only while _TableExtension is null.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_MediaCampaign(this);
        }
        public override void DefineConstraints()
        {
            // "TB053712" and "CL053714" match the TableName and MediaPlatformId column of
            // TrlCore_SqlTable_MediaPlatform.
            DefineConstraint_Foreign(MediaPlatformId, "TB053712", "CL053714");
        }
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Public properties and all instance fields, public or not; static fields such as
            // _StaticData and the constants are not included.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }
        public string SelectRowsForMediaPlatform(ExtCore_SqlParm sqlparmMediaPlatformId)
        {
            // Filters on platform id equal to the parameter, then builds the select and returns
            // the resulting strSql.
            Where(MediaPlatformId, "=", sqlparmMediaPlatformId);
            SetSqlSelect();
            return strSql;
        }
        public override void SetDefaultOrder()
        {
            // Sorts by campaign name first; campaigns with the same name are then ordered by
            // platform id, not by their own key.
            SetOrder(CampaignName, MediaPlatformId);
        }
        public override void SetTableInfo()
        {
            // TableName is "TB" plus TableId padded to six digits; the table is tied to the
            // "License" database before SqlInitialize runs last.
            TableName = "TB053719";
            TableId = 53719;
            ViewName = "viewMediaCampaign";
            DisplayName = "Media Campaign";
            SymbolicName = "MediaCampaign";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
        #endregion
    }
}
