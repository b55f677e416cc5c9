/*
 * Defines the language table, made of an identity id plus a unique language name, with no seed
 * rows of its own. Each column descriptor is created on first access, linked with RegisterLink,
 * and then cached. DefineConstraints makes the name unique and SetDefaultOrder sorts by name.
 * CreateTableExtension obtains the table's extension through the global registry on the context,
 * and contents are upgraded through the license-based path.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_Language : TrlCore.TrlCore_SqlTable
    {
        /// <summary>
        /// The as cast yields null instead of throwing if the base context is not a
        /// TrlCore_Context, and CreateTableExtension dereferences this value.
        /// </summary>
        public TrlCore.TrlCore_Context context { get {return base.context as TrlCore.TrlCore_Context; }}
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
        [IdentityKey, ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger LanguageId
        {
            get
            {
                if (_LanguageId == null)
                {
                    _LanguageId = CreateDescInteger_Identity(_ID_LanguageId, _CL_LanguageId, "LanguageId");
                    _LanguageId.RegisterLink();
                }
                return _LanguageId;
            }
        }
        protected ExtCore.ExtCore_DescInteger _LanguageId;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString Language
        {
            get
            {
                if (_Language == null)
                {
                    _Language = CreateDescString(_ID_Language, _CL_Language, "Language", 255);
                    _Language.RegisterLink();
                }
                return _Language;
            }
        }
        protected ExtCore.ExtCore_DescString _Language;
        public const int _ID_Language = 46733;
        public const int _ID_LanguageId = 46732;
        public const string _CL_Language = "CL046733";
        public const string _CL_LanguageId = "CL046732";

        public TrlCore_SqlTable_Language(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_Language(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_Language(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_Language(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (arrpropertyinfo: GetType().GetProperties(), arrfieldinfo: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        public override void CreateDescriptors() { }
        public override void CreateTableExtension()
        {
            // The extension is requested only while _TableExtension is still null, by passing this
            // table to GetInstance_Language.
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_Language(this);
            }
        }
        public override void DefineConstraints()
        {
            // No two rows may share the same Language text.
            DefineConstraint_Unique(Language);
        }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetDefaultOrder()
        {
            // The default order is by Language name, with LanguageId listed after it.
            SetOrder(Language, LanguageId);
        }
        public override void SetTableInfo()
        {
            TableName = "TB046734";
            TableId = 46734;
            ViewName = "viewLanguage";
            DisplayName = "Language";
            SymbolicName = "Language";
            TriggersSupplied = true;
            TableBuildType = 45808;
            // SkipExport is set here as in the KB mockup table, while TriggersSupplied and
            // TableBuildType match the label apply-to-type table.
            SkipExport = true;
            SqlInitialize();
        }
        public override void UpgradeContents()
        {
            UpgradeContents_FromLicense();
        }
    }
}
