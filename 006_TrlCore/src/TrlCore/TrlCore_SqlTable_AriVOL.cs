/*
 * Describes a six-column import table to the ExtCore SQL layer, together with its table, view,
 * import and display names. Column descriptors are created lazily by their properties. The
 * identity column ImportRecordId is pushed into the hidden base member on creation, so base code
 * sees the same object. A passive foreign link on idnumber and one index over idnumber and keyid
 * are declared. SelectRowsForMaster builds a select that filters on one idnumber and orders by
 * import record.
 */
using ExtCore;
using System;

namespace TrlCore
{
    /// <summary>
    /// Defines SQL table 'Aristotle VOL'
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AriVOL : TrlCore_SqlTable_AriImport
    {
        /// <summary>
        /// Returns base.context typed as TrlCore_Context.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// Static, so every AriVOL instance shares this one object, which StaticData returns.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        #region Column descriptors
        /// <summary>
        /// Hides the base field with new; the ImportRecordId getter fills it and copies it to the
        /// base member.
        /// </summary>
        protected new ExtCore_DescInteger _ImportRecordId; // TB008652:8693
        protected ExtCore_DescDateTime _vol_date; // TB008652:8880
        protected ExtCore_DescDateTime _vol_time; // TB008652:8924
        protected ExtCore_DescDecimal _keyid; // TB008652:8921
        protected ExtCore_DescInteger _idnumber; // TB008652:8922
        protected ExtCore_DescString _vol_code; // TB008652:8881

        /// <summary>
        /// Each number pairs with a "CL" code padded to six digits, for example 8693 and
        /// "CL008693".
        /// </summary>
        public const int _ID_ImportRecordId = 8693; // TB008652:8693
        public const int _ID_vol_date = 8880; // TB008652:8880
        public const int _ID_vol_time = 8924; // TB008652:8924
        public const int _ID_keyid = 8921; // TB008652:8921
        public const int _ID_idnumber = 8922; // TB008652:8922
        public const int _ID_vol_code = 8881; // TB008652:8881

        public const string _CL_ImportRecordId = "CL008693"; 
        public const string _CL_vol_date = "CL008880"; 
        public const string _CL_vol_time = "CL008924"; 
        public const string _CL_keyid = "CL008921"; 
        public const string _CL_idnumber = "CL008922"; 
        public const string _CL_vol_code = "CL008881"; 

        /// <summary>
        /// TB008652:8880: 'vol_date'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime vol_date
        {
            // Creates the descriptor on first read and returns the cached one afterwards, as every
            // column property here does.
            get
            {
                if (_vol_date == null)
                    _vol_date =
                        CreateDescDateTime(_ID_vol_date, _CL_vol_date, "vol_date");
                return _vol_date;
            }
        }
        /// <summary>
        /// TB008652:8924: 'vol_time'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime vol_time
        {
            get
            {
                if (_vol_time == null)
                    _vol_time =
                        CreateDescDateTime(_ID_vol_time, _CL_vol_time, "vol_time");
                return _vol_time;
            }
        }
        /// <summary>
        /// TB008652:8921: 'keyid'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal keyid
        {
            get
            {
                if (_keyid == null)
                    _keyid =
                        CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid");
                return _keyid;
            }
        }
        /// <summary>
        /// TB008652:8922: 'idnumber'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger idnumber
        {
            get
            {
                if (_idnumber == null)
                    _idnumber =
                        CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber");
                return _idnumber;
            }
        }
        /// <summary>
        /// TB008652:8693: 'ImportRecordId'
        /// </summary>
        [ColumnDescriptor]
        public new ExtCore_DescInteger ImportRecordId
        {
            get
            {
                if (_ImportRecordId == null)
                {
                    _ImportRecordId =
                        CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
                    // Done once at creation, so base-class code reading ImportRecordId gets the
                    // identity descriptor built here.
                    base.ImportRecordId = _ImportRecordId;
                }
                return _ImportRecordId;
            }
        }
        /// <summary>
        /// TB008652:8881: 'vol_code'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString vol_code
        {
            get
            {
                // vol_code is the only string column and is declared with length 255.
                if (_vol_code == null)
                    _vol_code =
                        CreateDescString(_ID_vol_code, _CL_vol_code, "vol_code", 255);
                return _vol_code;
            }
        }
        #endregion
        #region Constructors

        public TrlCore_SqlTable_AriVOL(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_AriVOL(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        { }
        public TrlCore_SqlTable_AriVOL(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_AriVOL(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        { }
        #endregion
        #region Virtual methods
        /// <summary>
        /// Left empty because the properties build their descriptors on demand.
        /// </summary>
        public override void CreateDescriptors()
        {
            return;
        }
        public override void DefineConstraints()
        {
            // Passive foreign link from idnumber to column "CL008925" of table "TB008650".
            base.DefinePassiveConstraint_Foreign(idnumber,
                "TB008650", "CL008925");
            return;
        }
        public override void DefineIndexes()
        {
            // One index keyed first on idnumber, then on keyid.
            base.DefineIndex(idnumber, keyid);

            return;
        }
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // Collects public properties plus public and non-public instance fields, so protected
            // descriptor fields are included while static and const members are not.
            return (GetType().GetProperties(), GetType().GetFields
               (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }
        public override bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            // With only a default case, the result is true for every descriptor and vendor
            // version.
            switch (VendorVersion)
            {
                default:
                    return true;
            }
        }
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            // No table references are registered.
            return;
        }
        public String SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)

        {
            // Filter, then order, then SetSqlSelect; the built statement is read back from strSql.
            Where(idnumber, "=", sqlparmIdNumber);
            // Holds this class's descriptor once the ImportRecordId getter has assigned it.
            SetOrder(base.ImportRecordId);
            SetSqlSelect();

            return strSql;
        }
        public override void SetTableInfo()
        {
            // The base setup runs first so these names override it. "TB008652" is TableId 8652
            // padded to six digits.
            base.SetTableInfo();
            TableName = "TB008652";
            TableId = 8652;
            ViewName = "viewAriVOL";
            ImportName = "VOLfile";
            DisplayName = "Aristotle VOL";
            SymbolicName = "AriVOL";
        }
        #endregion
    }
}
