/*
 * Describes a web-group table whose rows can form a tree. ParentId may be null and refers back to
 * GroupId in this same table, TB043680. WebConfigId must match a row of table TB043687. Each
 * descriptor is created on first read and cached in a protected field, and SetTableInfo names the
 * table and view before calling SqlInitialize.
 */
using System;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace TrlCore {
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_WebGroup : TrlCore_SqlTable {
        #region Column Descriptors

        // -- Constants
        public const int _ID_GroupId = 43682;
        public const int _ID_Label = 43683;
        public const int _ID_ParentId = 43838;
        public const int _ID_WebConfigId = 43694;

        // -- Signatures
        public const string _CL_GroupId = "CL043682";
        public const string _CL_Label = "CL043683";
        public const string _CL_ParentId = "CL043838";
        public const string _CL_WebConfigId = "CL043694";

        // -- Properties

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger GroupId {
            get {
                if (_GroupId == null) { _GroupId = CreateDescInteger_Identity(_ID_GroupId, _CL_GroupId, "GroupId"); }
                return _GroupId;
            }
        }
        protected ExtCore_DescInteger _GroupId;

        [ColumnDescriptor]
        public ExtCore_DescInteger ParentId {
            get {
                // NullAllowed is set only when the descriptor is first made. A null ParentId
                // leaves a group without a parent row, and the self-referencing foreign key checks
                // only non-null values.
                if (_ParentId == null) { _ParentId = CreateDescInteger(_ID_ParentId, _CL_ParentId, "ParentId"); _ParentId.NullAllowed = true; }
                return _ParentId;
            }
        }
        protected ExtCore_DescInteger _ParentId;

        [ColumnDescriptor]
        public ExtCore_DescInteger WebConfigId {
            get {
                // Unlike ParentId, this column is not marked NullAllowed.
                if (_WebConfigId == null) { _WebConfigId = CreateDescInteger(_ID_WebConfigId, _CL_WebConfigId, "WebConfigId"); }
                return _WebConfigId;
            }
        }
        protected ExtCore_DescInteger _WebConfigId;

        [ColumnDescriptor]
        public ExtCore_DescString Label {
            get {
                if (_Label == null) { _Label = CreateDescString(_ID_Label, _CL_Label, "Label", 255); }
                return _Label;
            }
        }
        protected ExtCore_DescString _Label;
        #endregion

        public new TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlCore_SqlTable_WebGroup(TrlCore_Context context)
                : base(context) {

        }

        public TrlCore_SqlTable_WebGroup(TrlCore_Context context, Boolean flgSelect)
                : base(context,flgSelect) {

        }

        public TrlCore_SqlTable_WebGroup(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context,sqldatabase) {

        }

        public TrlCore_SqlTable_WebGroup(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
                : base(context, sqldatabase, flgSelect) {

        }

        public override void CreateDescriptors() {

        }

        public override void DefineConstraints() {
            // WebConfigId must match column CL043692 of table TB043687.
            DefineConstraint_Foreign(WebConfigId, "TB043687", "CL043692");
            // This is a self-reference: TB043680 is this table's own name from SetTableInfo, and
            // _CL_GroupId is its identity column. For example, a group with ParentId 2 needs a row
            // here whose GroupId is 2.
            DefineConstraint_Foreign(ParentId, "TB043680", _CL_GroupId);
        }

        public override ExtCore_SqlTableStaticData StaticData {
            get { return _StaticData; }
        }
        /// <summary>
        /// The field is static, so one StaticData object is shared by all web-group table
        /// instances.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [AutoUpdate]
        protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo() {
            // Includes non-public instance fields, so the protected descriptor fields are returned
            // along with the public properties.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        public override void SetTableInfo() {
            TableName = "TB043680";
            TableId = 43680;
            ViewName = "viewWebGroup";
            DisplayName = "Web Group";
            SymbolicName = "WebGroup";
            TriggersSupplied = true;
            // This is called last, after the table and view names and the trigger flag are set.
            SqlInitialize();
        }

        [AutoUpdate]
        public override void RegisterTableReferences() {

        }

    }

}
