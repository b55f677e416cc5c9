/*
 * Describes one import table to the ExtCore SQL layer: its table, view, import and display names,
 * nine column descriptors, a passive foreign link from idnumber, and an index over idnumber and
 * keyid. Each column property builds its descriptor lazily from a pair of number and code
 * constants. The identity column ImportRecordId is also copied into the base class's member of the
 * same name, so base code and this class share one descriptor. SelectRowsForMaster uses idnumber
 * and that shared descriptor to build a select for one idnumber, ordered by import record.
 */
using ExtCore;
using System;

namespace TrlCore
{
    /// <summary>
    /// Defines SQL table 'Aristotle VIP'
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AriVIP : TrlCore_SqlTable_AriImport
    {
        /// <summary>
        /// Passes straight through to base.context and returns it as a TrlCore_Context.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
        /// <summary>
        /// One static-data object per table class, shared by every AriVIP instance; the override
        /// below returns it rather than any per-instance copy.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData => _StaticData;
        #region Column descriptors
        /// <summary>
        /// Declared with new to hide the base field of the same name; the ImportRecordId property
        /// fills this field and then copies it into the base member.
        /// </summary>
        protected new ExtCore_DescInteger _ImportRecordId; // TB008736:8776
        protected ExtCore_DescDateTime _vip_date; // TB008736:8868
        protected ExtCore_DescDateTime _vip_time; // TB008736:8876
        protected ExtCore_DescDecimal _keyid; // TB008736:8854
        protected ExtCore_DescInteger _idnumber; // TB008736:8855
        protected ExtCore_DescString _vip_code; // TB008736:8877
        protected ExtCore_DescString _vip_email; // TB008736:8879
        protected ExtCore_DescString _vip_name; // TB008736:8878
        protected ExtCore_DescString _vip_phone; // TB008736:8923

        /// <summary>
        /// Column numbers. Each pairs with the _CL_ code of the same column, which is "CL" plus the
        /// number padded to six digits, so 8776 becomes "CL008776".
        /// </summary>
        public const int _ID_ImportRecordId = 8776; // TB008736:8776
        public const int _ID_vip_date = 8868; // TB008736:8868
        public const int _ID_vip_time = 8876; // TB008736:8876
        public const int _ID_keyid = 8854; // TB008736:8854
        public const int _ID_idnumber = 8855; // TB008736:8855
        public const int _ID_vip_code = 8877; // TB008736:8877
        public const int _ID_vip_email = 8879; // TB008736:8879
        public const int _ID_vip_name = 8878; // TB008736:8878
        public const int _ID_vip_phone = 8923; // TB008736:8923

        public const string _CL_ImportRecordId = "CL008776"; 
        public const string _CL_vip_date = "CL008868"; 
        public const string _CL_vip_time = "CL008876"; 
        public const string _CL_keyid = "CL008854"; 
        public const string _CL_idnumber = "CL008855"; 
        public const string _CL_vip_code = "CL008877"; 
        public const string _CL_vip_email = "CL008879"; 
        public const string _CL_vip_name = "CL008878"; 
        public const string _CL_vip_phone = "CL008923"; 

        /// <summary>
        /// TB008736:8868: 'vip_date'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime vip_date
        {
            // On the first read the descriptor is built from its number, code and column name and
            // then cached, so later reads return the same instance; the other column properties
            // follow this pattern.
            get
            {
                if (_vip_date == null)
                    _vip_date =
                        CreateDescDateTime(_ID_vip_date, _CL_vip_date, "vip_date");
                return _vip_date;
            }
        }
        /// <summary>
        /// TB008736:8876: 'vip_time'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime vip_time
        {
            get
            {
                if (_vip_time == null)
                    _vip_time =
                        CreateDescDateTime(_ID_vip_time, _CL_vip_time, "vip_time");
                return _vip_time;
            }
        }
        /// <summary>
        /// TB008736:8854: 'keyid'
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
        /// TB008736:8855: 'idnumber'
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
        /// TB008736:8776: 'ImportRecordId'
        /// </summary>
        [ColumnDescriptor]
        public new ExtCore_DescInteger ImportRecordId
        {
            get
            {
                if (_ImportRecordId == null)
                {
                    // This is the only column of this table created as an identity.
                    _ImportRecordId =
                        CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
                    // Runs only on the first read, when the field was still null, and hands the
                    // same descriptor to base-class code that works with ImportRecordId.
                    base.ImportRecordId = _ImportRecordId;
                }
                return _ImportRecordId;
            }
        }
        /// <summary>
        /// TB008736:8877: 'vip_code'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString vip_code
        {
            get
            {
                // All four string columns of this table are declared with length 255.
                if (_vip_code == null)
                    _vip_code =
                        CreateDescString(_ID_vip_code, _CL_vip_code, "vip_code", 255);
                return _vip_code;
            }
        }
        /// <summary>
        /// TB008736:8879: 'vip_email'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString vip_email
        {
            get
            {
                if (_vip_email == null)
                    _vip_email =
                        CreateDescString(_ID_vip_email, _CL_vip_email, "vip_email", 255);
                return _vip_email;
            }
        }
        /// <summary>
        /// TB008736:8878: 'vip_name'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString vip_name
        {
            get
            {
                if (_vip_name == null)
                    _vip_name =
                        CreateDescString(_ID_vip_name, _CL_vip_name, "vip_name", 255);
                return _vip_name;
            }
        }
        /// <summary>
        /// TB008736:8923: 'vip_phone'
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString vip_phone
        {
            get
            {
                if (_vip_phone == null)
                    _vip_phone =
                        CreateDescString(_ID_vip_phone, _CL_vip_phone, "vip_phone", 255);
                return _vip_phone;
            }
        }
        #endregion
        #region Constructors

        public TrlCore_SqlTable_AriVIP(TrlCore_Context context) : base(context)
        { }
        public TrlCore_SqlTable_AriVIP(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        { }
        public TrlCore_SqlTable_AriVIP(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        { }
        public TrlCore_SqlTable_AriVIP(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        { }
        #endregion
        #region Virtual methods
        /// <summary>
        /// Builds nothing up front, because each descriptor is made by its own property on first
        /// read.
        /// </summary>
        public override void CreateDescriptors()
        {
            return;
        }
        public override void DefineConstraints()
        {
            // Declares idnumber as a passive foreign link to column "CL008925" of table
            // "TB008650". Reading idnumber here creates its descriptor if it does not exist yet.
            base.DefinePassiveConstraint_Foreign(idnumber,
                "TB008650", "CL008925");
            return;
        }
        public override void DefineIndexes()
        {
            // Declares a single index with idnumber as the first key and keyid as the second.
            base.DefineIndex(idnumber, keyid);

            return;
        }
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() returns public properties only, while the field lookup also takes
            // non-public fields, so the protected descriptor fields are included. Asking for
            // Instance without Static leaves out _StaticData and the const members.
            return (GetType().GetProperties(), GetType().GetFields
               (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }
        public override bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            // The switch has only a default branch, so every descriptor is reported present
            // whatever VendorVersion holds.
            switch (VendorVersion)
            {
                default:
                    return true;
            }
        }
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            // Registers no references for this table.
            return;
        }
        public String SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)

        {
            // The filter idnumber = parameter and the order are set before SetSqlSelect, and the
            // statement text is then read from strSql.
            Where(idnumber, "=", sqlparmIdNumber);
            // base.ImportRecordId holds this class's identity descriptor only after the
            // ImportRecordId getter has run, because that getter is what assigns it.
            SetOrder(base.ImportRecordId);
            SetSqlSelect();

            return strSql;
        }
        public override void SetTableInfo()
        {
            // The base setup runs first, so the names assigned below replace any it sets.
            // TableName "TB008736" is TableId 8736 padded to six digits.
            base.SetTableInfo();
            TableName = "TB008736";
            TableId = 8736;
            ViewName = "viewAriVIP";
            ImportName = "VIPfile";
            DisplayName = "Aristotle VIP";
            SymbolicName = "AriVIP";
        }
        #endregion
    }
}
