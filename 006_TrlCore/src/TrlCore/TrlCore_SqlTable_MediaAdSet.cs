/*
 * Describes one database table of ad sets: an identity key, a campaign id and a name up to 255
 * characters. Each column descriptor is created on first read of its property and cached in a
 * protected field. The overrides add the table's identity, a foreign key to the campaign table, a
 * default sort order and a filtered select. MediaCampaignId points at the table and key column
 * that TrlCore_SqlTable_MediaCampaign declares.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_MediaAdSet : TrlCore_SqlTable
    {
        #region Descriptors
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger MediaAdSetId
        {
            get
            {
                // The null check means the descriptor is built only on first access and reused
                // afterwards by this instance, so any override that reads the property creates it.
                if (_MediaAdSetId == null)
                {
                    _MediaAdSetId = CreateDescInteger_Identity(_ID_MediaAdSetId, _CL_MediaAdSetId, "MediaAdSetId");
                    _MediaAdSetId.RegisterLink();
                }
                return _MediaAdSetId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescInteger MediaCampaignId
        {
            get
            {
                // This is the column the foreign key in DefineConstraints and the filter in
                // SelectRowsForMediaCampaign both use.
                if (_MediaCampaignId == null)
                    _MediaCampaignId = CreateDescInteger(_ID_MediaCampaignId, _CL_MediaCampaignId, "MediaCampaignId");
                return _MediaCampaignId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString AdSetName
        {
            get
            {
                if (_AdSetName == null)
                {
                    // The last argument, 255, sets the length of the name column.
                    _AdSetName = CreateDescString(_ID_AdSetName, _CL_AdSetName, "AdSetName", 255);
                    _AdSetName.RegisterLink();
                }
                return _AdSetName;
            }
        }
        #endregion

        #region Conts
        /// <summary>
        /// Each _CL_ name is "CL" plus its _ID_ number padded to six digits, for example 53725
        /// becomes "CL053725".
        /// </summary>
        public const int _ID_AdSetName = 53725;
        public const int _ID_MediaAdSetId = 53724;
        public const int _ID_MediaCampaignId = 53728;
        public const string _CL_AdSetName = "CL053725";
        public const string _CL_MediaAdSetId = "CL053724";
        public const string _CL_MediaCampaignId = "CL053728";
        #endregion

        #region Constructors
        public TrlCore_SqlTable_MediaAdSet(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_MediaAdSet(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_MediaAdSet(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {

        }
        public TrlCore_SqlTable_MediaAdSet(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region Properties
        public new TrlCore_Context context
        {
            // Hides the base context with a typed one; the cast throws InvalidCastException if the
            // base context is not a TrlCore_Context.
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }
        #endregion

        #region Members
        protected ExtCore_DescInteger _MediaAdSetId;
        protected ExtCore_DescInteger _MediaCampaignId;
        protected ExtCore_DescString _AdSetName;
        /// <summary>
        /// Static, so every instance of this class shares one StaticData object.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        #endregion

        #region Functions
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // An extension is requested only while _TableExtension is still null.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_MediaAdSet(this);
        }
        public override void DefineConstraints()
        {
            // "TB053719" and "CL053722" are the TableName and MediaCampaignId column that
            // TrlCore_SqlTable_MediaCampaign declares.
            DefineConstraint_Foreign(MediaCampaignId, "TB053719", "CL053722");
        }
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() returns public properties, and the field flags take public and
            // non-public instance fields, so the static _StaticData and the constants are left
            // out.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }
        public string SelectRowsForMediaCampaign(ExtCore_SqlParm sqlparmMediaCampaignId)
        {
            // Adds an equality condition on the campaign column bound to the given parameter, then
            // builds the select and returns the strSql it leaves.
            Where(MediaCampaignId, "=", sqlparmMediaCampaignId);
            SetSqlSelect();
            return strSql;
        }
        public override void SetDefaultOrder()
        {
            // Rows sort by name, and the identity key breaks ties between equal names.
            SetOrder(AdSetName, MediaAdSetId);
        }
        public override void SetTableInfo()
        {
            // Like the column codes, the name is "TB" plus TableId padded to six digits;
            // SqlInitialize runs only after every setting here is in place.
            TableName = "TB053720";
            TableId = 53720;
            ViewName = "viewMediaAdSet";
            DisplayName = "Media Ad Set";
            SymbolicName = "MediaAdSet";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
        #endregion
    }
}
