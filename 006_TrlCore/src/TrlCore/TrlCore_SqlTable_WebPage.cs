/*
 * Describes a web-page table with an identity WebPageId, a unique and indexed WebPageName, and a
 * nullable WebPageVariantId that is outer-joined to the page-variant table for searches. It also
 * formats a page for display as "name [id]" and builds a page URL from an encoded id and an
 * escaped name. SetTableInfo limits the table to two registered database names before
 * SqlInitialize runs.
 */
using System;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace TrlCore {
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_WebPage : TrlCore_SqlTable {
        #region Column Descriptors

        // -- Constants
        public const int _ID_WebPageId = 48252;
        public const int _ID_WebPageName = 53682;
        public const int _ID_WebPageVariantId = 53689;

        // -- Signatures
        public const string _CL_WebPageId = "CL048252";
        public const string _CL_WebPageName = "CL053682";
        public const string _CL_WebPageVariantId = "CL053689";

        // -- Properties

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger WebPageId {
            get {
                // RegisterLink is called only when the descriptor is first created. WebPageName
                // does the same, but WebPageVariantId does not.
                if (_WebPageId == null) { _WebPageId = CreateDescInteger_Identity(_ID_WebPageId, _CL_WebPageId, "WebPageId"); _WebPageId.RegisterLink(); }
                return _WebPageId;
            }
        }
        protected ExtCore_DescInteger _WebPageId;

        [ColumnDescriptor]
        public ExtCore_DescInteger WebPageVariantId {
            get {
                // The column is nullable, which is why JoinOuter_WebPageVariant uses an outer
                // join: pages with no variant still come back from a search.
                if (_WebPageVariantId == null) { _WebPageVariantId = CreateDescInteger(_ID_WebPageVariantId, _CL_WebPageVariantId, "WebPageVariantId"); _WebPageVariantId.NullAllowed = true; }
                return _WebPageVariantId;
            }
        }
        protected ExtCore_DescInteger _WebPageVariantId;

        [ColumnDescriptor]
        public ExtCore_DescString WebPageName {
            get {
                if (_WebPageName == null) { _WebPageName = CreateDescString(_ID_WebPageName, _CL_WebPageName, "WebPageName", 255); _WebPageName.RegisterLink(); }
                return _WebPageName;
            }
        }
        protected ExtCore_DescString _WebPageName;
        #endregion

        public new TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlCore_SqlTable_WebPage(TrlCore_Context context)
                : base(context) {

        }

        public TrlCore_SqlTable_WebPage(TrlCore_Context context, Boolean flgSelect)
                : base(context,flgSelect) {

        }

        public TrlCore_SqlTable_WebPage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context,sqldatabase) {

        }

        public TrlCore_SqlTable_WebPage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect) {

        }

        public override void CreateDescriptors() {

        }

        public override void CreateTableExtension() {
            // Asks context.global.TableExtensions for this table's extension only while
            // _TableExtension is still null. The value the call returns is not stored here.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_WebPage(this);
        }

        public override void DefineConstraints() {
            // A page name can appear on only one row.
            DefineConstraint_Unique(WebPageName);
        }

        public override void DefineIndexes() {
            // The name is indexed as well as unique, so lookups by WebPageName have an index to
            // use.
            DefineIndex(WebPageName);
        }

        public override string GetDescription() {
            // For example, a page named "Home" with id 7 gives "Home [7]".
            return WebPageName.Text + " [" + WebPageId.Data + "]";
        }

        public string GetUrlEncrypted() {
            // Built like TrlCore_SqlTable_Document.GetDocumentUrlEncrypted: the id as a URL-safe
            // token, then the page name.
            string strEncrip = ExtCore_WebUtil.Base64UrlTokenEncode(context, ExtCore_Byte.GetBytes(context, WebPageId.Data.ToString()));
            // For example, id 7 becomes the string "7", then bytes, then a URL-safe token, and the
            // name "About Us" becomes "About%20Us", giving "page/<token>/About%20Us".
            // EscapeDataString also turns "/" into "%2F", so a name cannot add path segments.
            return "page/" + strEncrip + "/" + Uri.EscapeDataString(WebPageName.Text);
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo() {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        [JoinOuter]
        [JoinLinkage("WebPageVariantId", "WebPageVariantId")]
        [JoinTableReference("sqlwebpagevariant")]
        [JoinIdentity("WebPage_WebPageVariant")]
        [AutoUpdate]
        public TrlCore_SqlTable_WebPageVariant JoinOuter_WebPageVariant() {
            // Each instance allows this join only once. A second call, including one from
            // JoinSearchTables after a direct call, throws.
            if (sqlwebpagevariant != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlwebpagevariant = new TrlCore_SqlTable_WebPageVariant(context);
            // An outer join keeps pages whose WebPageVariantId is null or has no matching variant
            // row.
            JoinOuter(53690, sqlwebpagevariant, WebPageVariantId, sqlwebpagevariant.WebPageVariantId);
            return sqlwebpagevariant;
        }
        public TrlCore_SqlTable_WebPageVariant sqlwebpagevariant;

        public override void JoinSearchTables() {
            // The assignment repeats what JoinOuter_WebPageVariant has already stored in the
            // field.
            sqlwebpagevariant = JoinOuter_WebPageVariant();
        }

        public override void SetTableInfo() {
            TableName = "TB048251";
            TableId = 48251;
            ViewName = "viewWebPage";
            DisplayName = "Web Page";
            SymbolicName = "WebPage";
            TriggersSupplied = true;
            // The flag and both RegisterDatabase calls come before SqlInitialize, so they are in
            // place when it runs.
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            RegisterDatabase("TestingDatabase");
            SqlInitialize();
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {

        }

    }

}
