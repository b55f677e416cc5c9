/*
 * Describes the media platform table: an identity key and a platform name of up to 255 characters
 * that the table declares unique. Descriptors are created on first read of their properties and
 * cached in protected fields. The overrides give the table's identity, the unique constraint and
 * the default order. TrlCore_SqlTable_MediaCampaign holds a foreign key to this table's name and
 * key column.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_MediaPlatform : TrlCore_SqlTable
    {
        #region Descriptors
        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger MediaPlatformId
        {
            get
            {
                // The null check builds the descriptor once per instance and returns the same
                // object afterwards.
                if (_MediaPlatformId == null)
                {
                    _MediaPlatformId = CreateDescInteger_Identity(_ID_MediaPlatformId, _CL_MediaPlatformId, "MediaPlatformId");
                    _MediaPlatformId.RegisterLink();
                }
                return _MediaPlatformId;
            }
        }
        [ColumnDescriptor()]
        public ExtCore_DescString PlatformName
        {
            get
            {
                if (_PlatformName == null)
                {
                    _PlatformName = CreateDescString(_ID_PlatformName, _CL_PlatformName, "PlatformName", 255);
                    _PlatformName.RegisterLink();
                }
                return _PlatformName;
            }
        }
        #endregion

        #region Conts
        /// <summary>
        /// _CL_ values are "CL" plus the _ID_ padded to six digits, for example 53713 becomes
        /// "CL053713".
        /// </summary>
        public const int _ID_MediaPlatformId = 53714;
        public const int _ID_PlatformName = 53713;
        public const string _CL_MediaPlatformId = "CL053714";
        public const string _CL_PlatformName = "CL053713";
        #endregion

        #region Constructors
        public TrlCore_SqlTable_MediaPlatform(TrlCore_Context context) : base(context)
        {
        }
        public TrlCore_SqlTable_MediaPlatform(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }
        public TrlCore_SqlTable_MediaPlatform(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {

        }
        public TrlCore_SqlTable_MediaPlatform(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }
        #endregion

        #region Properties
        public new TrlCore_Context context
        {
            // Typed view of the base context; the cast throws InvalidCastException if the base
            // context is another type.
            get { return (TrlCore_Context)base.context; }
        }
        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }
        #endregion

        #region Members
        protected ExtCore_DescInteger _MediaPlatformId;
        protected ExtCore_DescString _PlatformName;
        /// <summary>
        /// Static, so every platform table instance shares it.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        #endregion

        #region Functions
        public override void CreateDescriptors()
        {
        }
        public override void CreateTableExtension()
        {
            // Asks for an extension only while none is set.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_MediaPlatform(this);
        }
        public override void DefineConstraints()
        {
            // Declares platform names unique, so two rows cannot share a name.
            DefineConstraint_Unique(PlatformName);
        }
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // Public properties plus public and non-public instance fields; static fields and
            // constants are not returned.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }
        public override void SetDefaultOrder()
        {
            // Sorts by name, with the key as tie-breaker.
            SetOrder(PlatformName, MediaPlatformId);
        }
        public override void SetTableInfo()
        {
            // "TB053712" is the table name that the campaign table's foreign key uses;
            // SqlInitialize comes after every setting.
            TableName = "TB053712";
            TableId = 53712;
            ViewName = "viewMediaPlatform";
            DisplayName = "Media Platform";
            SymbolicName = "MediaPlatform";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }
        #endregion
    }
}
