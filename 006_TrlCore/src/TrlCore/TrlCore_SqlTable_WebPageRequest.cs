/*
 * Describes a table with one row per web page request, keyed by WebPageRequestId. Each row holds a
 * request time, the page and page variant, an optional referrer, an IP address of up to 255
 * characters and a raw URL of up to 64000. Foreign keys tie the page to the web-page table, the
 * page-and-variant pair to TB053683, and the referrer to TB053702. For searches, JoinSearchTables
 * inner-joins the page and variant and outer-joins the referrer, storing each joined table in a
 * public field.
 */
using System;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace TrlCore {
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_WebPageRequest : TrlCore_SqlTable {
        #region Column Descriptors

        // -- Constants
        public const int _ID_IPAddress = 53701;
        public const int _ID_RawUrl = 53708;
        public const int _ID_RequestTime = 53699;
        public const int _ID_WebPageId = 53696;
        public const int _ID_WebPageRequestId = 53695;
        public const int _ID_WebPageVariantId = 53697;
        public const int _ID_WebReferrerId = 53706;

        // -- Signatures
        public const string _CL_IPAddress = "CL053701";
        public const string _CL_RawUrl = "CL053708";
        public const string _CL_RequestTime = "CL053699";
        public const string _CL_WebPageId = "CL053696";
        public const string _CL_WebPageRequestId = "CL053695";
        public const string _CL_WebPageVariantId = "CL053697";
        public const string _CL_WebReferrerId = "CL053706";

        // -- Properties

        [ColumnDescriptor]
        public ExtCore_DescDateTime RequestTime {
            get {
                // LargeDateTime is set only when the descriptor is first created, together with
                // the descriptor itself.
                if (_RequestTime == null) { _RequestTime = CreateDescDateTime(_ID_RequestTime, _CL_RequestTime, "RequestTime"); _RequestTime.LargeDateTime = true; }
                return _RequestTime;
            }
        }
        protected ExtCore_DescDateTime _RequestTime;

        [ColumnDescriptor]
        public ExtCore_DescInteger WebPageId {
            get {
                if (_WebPageId == null) { _WebPageId = CreateDescInteger(_ID_WebPageId, _CL_WebPageId, "WebPageId"); }
                return _WebPageId;
            }
        }
        protected ExtCore_DescInteger _WebPageId;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger WebPageRequestId {
            get {
                if (_WebPageRequestId == null) { _WebPageRequestId = CreateDescInteger_Identity(_ID_WebPageRequestId, _CL_WebPageRequestId, "WebPageRequestId"); }
                return _WebPageRequestId;
            }
        }
        protected ExtCore_DescInteger _WebPageRequestId;

        [ColumnDescriptor]
        public ExtCore_DescInteger WebPageVariantId {
            get {
                // Unlike WebPageVariantId in the web-page table, this column is not marked
                // NullAllowed, so each request row carries a variant id for the inner join to
                // match.
                if (_WebPageVariantId == null) { _WebPageVariantId = CreateDescInteger(_ID_WebPageVariantId, _CL_WebPageVariantId, "WebPageVariantId"); }
                return _WebPageVariantId;
            }
        }
        protected ExtCore_DescInteger _WebPageVariantId;

        [ColumnDescriptor]
        public ExtCore_DescInteger WebReferrerId {
            get {
                // This is the only nullable column here, and it is why the referrer join is outer
                // rather than inner.
                if (_WebReferrerId == null) { _WebReferrerId = CreateDescInteger(_ID_WebReferrerId, _CL_WebReferrerId, "WebReferrerId"); _WebReferrerId.NullAllowed = true; }
                return _WebReferrerId;
            }
        }
        protected ExtCore_DescInteger _WebReferrerId;

        [ColumnDescriptor]
        public ExtCore_DescString IPAddress {
            get {
                if (_IPAddress == null) { _IPAddress = CreateDescString(_ID_IPAddress, _CL_IPAddress, "IPAddress", 255); }
                return _IPAddress;
            }
        }
        protected ExtCore_DescString _IPAddress;

        [ColumnDescriptor]
        public ExtCore_DescString RawUrl {
            get {
                if (_RawUrl == null) { _RawUrl = CreateDescString(_ID_RawUrl, _CL_RawUrl, "RawUrl", 64000); }
                return _RawUrl;
            }
        }
        protected ExtCore_DescString _RawUrl;
        #endregion

        public new TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlCore_SqlTable_WebPageRequest(TrlCore_Context context)
                : base(context) {

        }

        public TrlCore_SqlTable_WebPageRequest(TrlCore_Context context, Boolean flgSelect)
                : base(context,flgSelect) {

        }

        public TrlCore_SqlTable_WebPageRequest(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context,sqldatabase) {

        }

        public TrlCore_SqlTable_WebPageRequest(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect) {

        }

        public override void CreateDescriptors() {

        }

        public override void CreateTableExtension() {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_WebPageRequest(this);
        }

        public override void DefineConstraints() {
            // WebPageId must exist as CL048252 in TB048251, which are the WebPageId column and
            // table named in TrlCore_SqlTable_WebPage.
            DefineConstraint_Foreign(WebPageId, "TB048251", "CL048252");
            // This is a composite key: the WebPageId and WebPageVariantId pair must match CL053685
            // and CL053684 together on one row of TB053683, not each id on its own.
            DefineConstraint_Foreign(WebPageId, WebPageVariantId, "TB053683", "CL053685", "CL053684");
            // Because WebReferrerId is nullable, a request without a referrer passes this
            // constraint.
            DefineConstraint_Foreign(WebReferrerId, "TB053702", "CL053703");
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo() {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        [JoinInner]
        [JoinLinkage("WebPageId", "WebPageId")]
        [JoinTableReference("sqlwebpage")]
        [JoinIdentity("WebPageRequest_WebPage")]
        [AutoUpdate]
        public TrlCore_SqlTable_WebPage Join_WebPage() {
            // The join is allowed once per instance. Calling it again, or calling JoinSearchTables
            // after it, throws.
            if (sqlwebpage != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlwebpage = new TrlCore_SqlTable_WebPage(context);
            // As an inner join, it drops request rows whose WebPageId has no matching page row.
            Join(53700, sqlwebpage, WebPageId, sqlwebpage.WebPageId);
            return sqlwebpage;
        }
        public TrlCore_SqlTable_WebPage sqlwebpage;

        [JoinInner]
        [JoinLinkage("WebPageVariantId", "WebPageVariantId")]
        [JoinTableReference("sqlwebpagevariant")]
        [JoinIdentity("WebPageRequest_WebPageVariant")]
        [AutoUpdate]
        public TrlCore_SqlTable_WebPageVariant Join_WebPageVariant() {
            if (sqlwebpagevariant != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlwebpagevariant = new TrlCore_SqlTable_WebPageVariant(context);
            // This is also an inner join, so a search returns only requests whose variant row is
            // found.
            Join(53709, sqlwebpagevariant, WebPageVariantId, sqlwebpagevariant.WebPageVariantId);
            return sqlwebpagevariant;
        }
        public TrlCore_SqlTable_WebPageVariant sqlwebpagevariant;

        [JoinOuter]
        [JoinLinkage("WebReferrerId", "WebReferrerId")]
        [JoinTableReference("sqlwebreferrer")]
        [JoinIdentity("WebPageRequest_WebReferrer")]
        [AutoUpdate]
        public TrlCore_SqlTable_WebReferrer JoinOuter_WebReferrer() {
            if (sqlwebreferrer != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlwebreferrer = new TrlCore_SqlTable_WebReferrer(context);
            // The outer join keeps requests whose WebReferrerId is null and leaves the referrer
            // columns empty for them.
            JoinOuter(53707, sqlwebreferrer, WebReferrerId, sqlwebreferrer.WebReferrerId);
            return sqlwebreferrer;
        }
        public TrlCore_SqlTable_WebReferrer sqlwebreferrer;

        /// <summary>
        /// Runs the three joins in order. Because each join method throws when its field is already
        /// set, calling any of them on this instance beforehand makes this method throw.
        /// </summary>
        public override void JoinSearchTables() {
            Join_WebPage();
            Join_WebPageVariant();
            JoinOuter_WebReferrer();
        }

        public override void SetTableInfo() {
            TableName = "TB053694";
            TableId = 53694;
            ViewName = "viewWebPageRequest";
            DisplayName = "Web Page Request";
            SymbolicName = "WebPageHit";
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            RegisterDatabase("TestingDatabase");
            // This is called last, after the names, flags and both registered database names are
            // set.
            SqlInitialize();
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {

        }

    }

}
