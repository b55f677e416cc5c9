/*
 * Defines a lookup table of label apply-to types, made of an identity id and a description, and
 * seeds it with seven fixed rows. Descriptors are built on first access and cached, and
 * GetDescription exposes the description text. Load inserts the rows through Load_Detail with
 * identity insert on. UpgradeContents defers to the license-based upgrade.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate, SqlTable]
    public class TrlCore_SqlTable_LabelApplyToType : TrlCore.TrlCore_SqlTable
    {
        public TrlCore.TrlCore_Context context { get {return base.context as TrlCore.TrlCore_Context; }}
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
        [IdentityKey, ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ApplyToTypeId => _ApplyToTypeId = _ApplyToTypeId ?? CreateDescInteger_Identity(_ID_ApplyToTypeId, _CL_ApplyToTypeId, "ApplyToTypeId");
        protected ExtCore.ExtCore_DescInteger _ApplyToTypeId;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString ApplyToTypeDesc => _ApplyToTypeDesc = _ApplyToTypeDesc ?? CreateDescString(_ID_ApplyToTypeDesc, _CL_ApplyToTypeDesc, "ApplyToTypeDesc", 255, true);
        protected ExtCore.ExtCore_DescString _ApplyToTypeDesc;
        public const int _ID_ApplyToTypeDesc = 47054;
        public const int _ID_ApplyToTypeId = 47053;
        public const string _CL_ApplyToTypeDesc = "CL047054";
        public const string _CL_ApplyToTypeId = "CL047053";

        public TrlCore_SqlTable_LabelApplyToType(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_LabelApplyToType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_LabelApplyToType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_LabelApplyToType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Returns the description column's text for the row currently held in the descriptors.
        /// </summary>
        public override string GetDescription()
        {
            return ApplyToTypeDesc.Text;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (arrpropertyinfo: GetType().GetProperties(), arrfieldinfo: GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));

        public override void Load(ExtCore_SqlConn sqlconn)
        {
            // Identity insert stays on only for the inserts inside try, and the finally switches
            // it off even when one of them fails.
            SetIdentityInsert(sqlconn, true);
            try
            {
                // The ids are explicit and not contiguous: 5 to 8 are unused, and 10 is inserted
                // before 9. Each id is passed in directly, so insert order does not change the ids
                // stored.
                Load_Detail(sqlconn, 1, "Contact");
                Load_Detail(sqlconn, 2, "Address");
                Load_Detail(sqlconn, 3, "Event");
                Load_Detail(sqlconn, 4, "Financial");
                Load_Detail(sqlconn, 10, "Payee");
                Load_Detail(sqlconn, 9, "Contact Event");
                Load_Detail(sqlconn, 11, "Contribution");
            }
            finally
            {
                SetIdentityInsert(sqlconn, false);
            }
        }
        public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription)
        {
            // Each call starts with SqlInitialize, sets both columns, and then SqlInsert writes
            // one row on the caller's connection.
            SqlInitialize();
            ApplyToTypeId.Data = intTypeId;
            ApplyToTypeDesc.Text = strDescription;
            SqlInsert(sqlconn);
        }
        [AutoUpdate]
        public override void RegisterTableReferences() { }
        public override void SetTableInfo()
        {
            TableName = "TB047052";
            TableId = 47052;
            ViewName = "viewLabelApplyToType";
            DisplayName = "Label Apply To Type";
            SymbolicName = "LabelApplyToType";
            TriggersSupplied = true;
            // The same TableBuildType value is set in the Language table.
            TableBuildType = 45808;
            SqlInitialize();
        }
        public override void UpgradeContents()
        {
            // Delegates entirely to UpgradeContents_FromLicense; nothing specific to this table
            // runs here.
            UpgradeContents_FromLicense();
        }
    }
}
