/*
 * Maps the Aristotle address import table onto ExtCore column descriptors, adding address and
 * contact columns to the import base class. Each descriptor is created on first read and cached.
 * The identity column ImportRecordId is also handed to the base class's member when it is first
 * built. DefineConstraints and DefineIndexes tie each row to another table through idnumber.
 * SelectRowsForMaster builds the SQL that reads one idnumber's rows in ImportRecordId order.
 * SetTableInfo runs the base setup first and then sets this table's stored, view, import and
 * display names.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Reflection;
#pragma warning disable 1591

namespace TrlCore
{
    [ExtCore.AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_AriAddr : TrlCore_SqlTable_AriImport
    {
        /// <summary>
        /// Hides the base context with the TrlCore type; the cast throws InvalidCastException if
        /// the base holds a context of any other type.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// Static, so all AriAddr objects share one instance, separate from the ones declared by
        /// the other table classes.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Each column field starts null and its getter builds the descriptor once and then returns
        /// it; congress and keyid are decimals created without the extra argument that AriBatch
        /// passes for its amounts.
        /// </summary>
        protected ExtCore_DescDecimal _congress=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal congress
        {
            get
            {
                if (_congress == null)
                { _congress = CreateDescDecimal(_ID_congress, _CL_congress, "congress"); }
                return _congress;
            }
        }

        protected ExtCore_DescDecimal _keyid=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescDecimal keyid
        {
            get
            {
                if (_keyid == null)
                { _keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid"); }
                return _keyid;
            }
        }

        /// <summary>
        /// idnumber is the link column: it is the source of the passive foreign constraint, the
        /// first index column and the filter in SelectRowsForMaster.
        /// </summary>
        protected ExtCore_DescInteger _idnumber=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger idnumber
        {
            get
            {
                if (_idnumber == null)
                { _idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber"); }
                return _idnumber;
            }
        }

        protected ExtCore_DescInteger _ImportRecordId=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescInteger ImportRecordId
        {
            get
            {
                if (_ImportRecordId == null)
                { base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"); }
                return _ImportRecordId;
            }
        }

        protected ExtCore_DescString _add1=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString add1
        {
            get
            {
                // Every string column in this table passes 255 as the last argument.
                if (_add1 == null)
                { _add1 = CreateDescString(_ID_add1, _CL_add1, "add1", 255); }
                return _add1;
            }
        }

        protected ExtCore_DescString _add2=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString add2
        {
            get
            {
                if (_add2 == null)
                { _add2 = CreateDescString(_ID_add2, _CL_add2, "add2", 255); }
                return _add2;
            }
        }

        protected ExtCore_DescString _add3=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString add3
        {
            get
            {
                if (_add3 == null)
                { _add3 = CreateDescString(_ID_add3, _CL_add3, "add3", 255); }
                return _add3;
            }
        }

        protected ExtCore_DescString _carrt=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString carrt
        {
            get
            {
                if (_carrt == null)
                { _carrt = CreateDescString(_ID_carrt, _CL_carrt, "carrt", 255); }
                return _carrt;
            }
        }

        protected ExtCore_DescString _city=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString city
        {
            get
            {
                if (_city == null)
                { _city = CreateDescString(_ID_city, _CL_city, "city", 255); }
                return _city;
            }
        }

        protected ExtCore_DescString _contact=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString contact
        {
            get
            {
                if (_contact == null)
                { _contact = CreateDescString(_ID_contact, _CL_contact, "contact", 255); }
                return _contact;
            }
        }

        protected ExtCore_DescString _county=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString county
        {
            get
            {
                if (_county == null)
                { _county = CreateDescString(_ID_county, _CL_county, "county", 255); }
                return _county;
            }
        }

        protected ExtCore_DescString _salutation=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString salutation
        {
            get
            {
                if (_salutation == null)
                { _salutation = CreateDescString(_ID_salutation, _CL_salutation, "salutation", 255); }
                return _salutation;
            }
        }

        protected ExtCore_DescString _state=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString state
        {
            get
            {
                if (_state == null)
                { _state = CreateDescString(_ID_state, _CL_state, "state", 255); }
                return _state;
            }
        }

        protected ExtCore_DescString _type=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString type
        {
            get
            {
                if (_type == null)
                { _type = CreateDescString(_ID_type, _CL_type, "type", 255); }
                return _type;
            }
        }

        protected ExtCore_DescString _zip=null;
        [ColumnDescriptor]
        public ExtCore.ExtCore_DescString zip
        {
            get
            {
                if (_zip == null)
                { _zip = CreateDescString(_ID_zip, _CL_zip, "zip", 255); }
                return _zip;
            }
        }

        /// <summary>
        /// IDs are not in column order; for example add1 is 8590 and add2 is 8552, and each one is
        /// paired with a CL code below.
        /// </summary>
        public const int _ID_add1 = 8590;
        public const int _ID_add2 = 8552;
        public const int _ID_add3 = 8591;
        public const int _ID_carrt = 8539;
        public const int _ID_city = 8553;
        public const int _ID_congress = 8541;
        public const int _ID_contact = 8538;
        public const int _ID_county = 8540;
        public const int _ID_idnumber = 8589;
        public const int _ID_ImportRecordId = 8629;
        public const int _ID_keyid = 8551;
        public const int _ID_salutation = 8547;
        public const int _ID_state = 8592;
        public const int _ID_type = 8555;
        public const int _ID_zip = 8554;

        /// <summary>
        /// Each code is CL plus the column ID padded to six digits, so 8590 gives CL008590.
        /// </summary>
        public const string _CL_add1 = "CL008590";
        public const string _CL_add2 = "CL008552";
        public const string _CL_add3 = "CL008591";
        public const string _CL_carrt = "CL008539";
        public const string _CL_city = "CL008553";
        public const string _CL_congress = "CL008541";
        public const string _CL_contact = "CL008538";
        public const string _CL_county = "CL008540";
        public const string _CL_idnumber = "CL008589";
        public const string _CL_ImportRecordId = "CL008629";
        public const string _CL_keyid = "CL008551";
        public const string _CL_salutation = "CL008547";
        public const string _CL_state = "CL008592";
        public const string _CL_type = "CL008555";
        public const string _CL_zip = "CL008554";

        /// <summary>
        /// The constructors only pass their arguments on to the import base class.
        /// </summary>
        public TrlCore_SqlTable_AriAddr(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_AriAddr(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_AriAddr(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_AriAddr(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public override void CreateDescriptors()
        {
        }

        public override void DefineConstraints()
        { 
            // Links idnumber to column CL008925 of table TB008650, using the same TB and CL naming
            // as this table's own names and codes.
            DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
        }

        public override void DefineIndexes()
        {
            // A single index over idnumber and then keyid, so lookups that filter on idnumber, as
            // SelectRowsForMaster does, can use its leading column.
            DefineIndex(idnumber, keyid);
        }

        [ExtCore.AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // base.GetType() returns the runtime type, so the reflected properties and fields,
            // including non-public instance fields, are those of the actual class.
            return (base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        public override bool IsColumnPresent(ExtCore_DescObj descobj)
        {
            // Every branch returns true, whether VendorVersion is 9022, 9062 or any other value,
            // so every descobj counts as present.
            switch (VendorVersion)
            {
                case 9022:
                return true;

                case 9062:
                return true;

                default:
                return true;
            }
        }

        [ExtCore.AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)
        {
            // Adds the condition idnumber = parameter, so the caller supplies the idnumber value
            // through sqlparmIdNumber.
            Where(idnumber, "=", sqlparmIdNumber);
            SetOrder(base.ImportRecordId);
            // Builds the SELECT text into strSql, and the method returns that text rather than
            // running it.
            SetSqlSelect();
            return strSql;
        }

        public override void SetTableInfo()
        {
            // Called first, so for any property that both set, the values assigned below are the
            // ones that remain.
            base.SetTableInfo();
            TableName = "TB008619";
            TableId = 8619;
            ViewName = "viewAriAddr";
            // ImportName gives the import source name for this table, addrfile, which is kept
            // apart from the stored table name TB008619.
            ImportName = "addrfile";
            DisplayName = "Aristotle Address";
            SymbolicName="AriAddr";
        }
    }
}
