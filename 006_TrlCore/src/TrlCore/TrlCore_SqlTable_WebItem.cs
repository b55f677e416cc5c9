/*
 * Describes a web-item table whose rows belong to a web group. WebGroupId is a foreign key to
 * column CL043682 of TB043680, the GroupId column and table named in TrlCore_SqlTable_WebGroup.
 * WebItemId is the identity key, and ItemText holds up to 64000 characters. Descriptors are made
 * on first read and cached in protected fields, and Correct is overridden with an empty body.
 */
using System;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace TrlCore {
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_WebItem : TrlCore_SqlTable {
        #region Column Descriptors

        // -- Constants
        public const int _ID_WebGroupId = 43685;
        public const int _ID_WebItemId = 43684;
        public const int _ID_ItemText = 43686;

        // -- Signatures
        public const string _CL_WebGroupId = "CL043685";
        public const string _CL_WebItemId = "CL043684";
        public const string _CL_ItemText = "CL043686";

        // -- Properties

        [ColumnDescriptor]
        public ExtCore_DescInteger WebGroupId {
            get {
                // This column is not marked NullAllowed, so every item carries a group id for the
                // foreign key to check.
                if (_WebGroupId == null) { _WebGroupId = CreateDescInteger(_ID_WebGroupId, _CL_WebGroupId, "WebGroupId"); }
                return _WebGroupId;
            }
        }
        protected ExtCore_DescInteger _WebGroupId;

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger WebItemId {
            get {
                if (_WebItemId == null) { _WebItemId = CreateDescInteger_Identity(_ID_WebItemId, _CL_WebItemId, "WebItemId"); }
                return _WebItemId;
            }
        }
        protected ExtCore_DescInteger _WebItemId;

        [ColumnDescriptor]
        public ExtCore_DescString ItemText {
            get {
                // The length limit of 64000 is far above the 255 used for short text columns
                // elsewhere, because ItemText is meant to hold the item's full body.
                if (_ItemText == null) { _ItemText = CreateDescString(_ID_ItemText, _CL_ItemText, "ItemText", 64000); }
                return _ItemText;
            }
        }
        protected ExtCore_DescString _ItemText;
        #endregion

        public new TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlCore_SqlTable_WebItem(TrlCore_Context context)
                : base(context) {

        }

        public TrlCore_SqlTable_WebItem(TrlCore_Context context, Boolean flgSelect)
                : base(context,flgSelect) {

        }

        public TrlCore_SqlTable_WebItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context,sqldatabase) {

        }

        public TrlCore_SqlTable_WebItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect) {

        }

        /// <summary>
        /// The body is empty and does not call base, so whatever the base class Correct does is
        /// skipped for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn) {
        }

        public override void CreateDescriptors() {

        }

        public override void DefineConstraints() {
            // The item's WebGroupId must match the GroupId of an existing web-group row.
            DefineConstraint_Foreign(WebGroupId, "TB043680", "CL043682");
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }
        /// <summary>
        /// The field is static, so one StaticData object is shared across all instances of this
        /// class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo() {
            // Public and non-public instance fields are both included, which brings in the
            // protected descriptor fields.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        public override void SetTableInfo() {
            TableName = "TB043681";
            TableId = 43681;
            ViewName = "viewWebItem";
            DisplayName = "Web Item";
            SymbolicName = "WebItem";
            TriggersSupplied = true;
            // This runs after the names and trigger flag are assigned.
            SqlInitialize();
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {

        }

    }

}
