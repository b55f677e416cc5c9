/*
 * Describes one database table through ExtCore column descriptors: fixed integer ids and
 * "CL"-prefixed column names, retired-column markers, and a foreign-key constraint from F65_RptId.
 * Each live column is a property that builds its descriptor on first read through the base's
 * CreateDesc* helpers and caches it in a protected field. SetTableInfo supplies the table name,
 * id, view, display names and application modes, then calls SqlInitialize last.
 * DeleteRowsForReport, both SelectRowsForReport overloads and DefineConstraints all work through
 * F65_RptId. Because that getter also assigns descintegerOwnerKey, reading it is what sets that
 * base member.
 */
using System.Reflection;

namespace TrlCore {
    /// <summary>
    /// The class is tagged for the ExtCore table machinery. Its live columns are properties marked
    /// ColumnDescriptorAttribute, each built from an _ID_ constant, the matching _CL_ name and a
    /// display name.
    /// </summary>
    [ExtCore.AutoUpdateAttribute]
    [ExtCore.SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_Form65 : TrlCore_SqlTable {
        /// <summary>
        /// Backing fields stay null until the matching property getter first runs. Code that reads
        /// these fields directly, rather than through the properties, can therefore see null.
        /// </summary>
        protected ExtCore.ExtCore_DescDecimal _Amount;
        protected ExtCore.ExtCore_DescInteger _F65_Identity;
        protected ExtCore.ExtCore_DescInteger _F65_RptId;
        protected ExtCore.ExtCore_DescInteger _ContributionDate;
        protected ExtCore.ExtCore_DescInteger _NewUnused_oldF65_19;
        /// <summary>
        /// This retired integer column carries id 20181 and name "CL020181", the same values as
        /// _ID_NewUnused_oldF65_19 and _CL_NewUnused_oldF65_19. Unlike live columns, it is a plain
        /// public field with no lazy getter and no ColumnDescriptorAttribute.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(20181, "CL020181")]
        public ExtCore.ExtCore_DescInteger NewUnused_oldF65_19;

        protected ExtCore.ExtCore_DescString _FormType;
        protected ExtCore.ExtCore_DescString _FecNumber;
        protected ExtCore.ExtCore_DescString _TransactionID;
        protected ExtCore.ExtCore_DescString _EntityType;
        protected ExtCore.ExtCore_DescString _OrganizationName;
        protected ExtCore.ExtCore_DescString _LastName;
        protected ExtCore.ExtCore_DescString _FirstName;
        protected ExtCore.ExtCore_DescString _MiddleName;
        protected ExtCore.ExtCore_DescString _Prefix;
        protected ExtCore.ExtCore_DescString _Suffix;
        protected ExtCore.ExtCore_DescString _Street;
        protected ExtCore.ExtCore_DescString _Street2;
        protected ExtCore.ExtCore_DescString _City;
        protected ExtCore.ExtCore_DescString _State;
        protected ExtCore.ExtCore_DescString _ZipCode;
        protected ExtCore.ExtCore_DescString _ContributorFecID;
        protected ExtCore.ExtCore_DescString _Employer;
        protected ExtCore.ExtCore_DescString _Occupation;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_04;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_15;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_16;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_17;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_18;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_20;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_21;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_22;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_23;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_24;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_25;
        protected ExtCore.ExtCore_DescString _NewUnused_oldF65_26;

        /// <summary>
        /// Each retired string column repeats its _ID_ and _CL_ constants in the attribute, for
        /// example 20166 and "CL020166" for _04. Numbers 15 to 26 map to ids 20177 to 20188. Number
        /// 19 (20181) is the integer column declared above, so the string run skips it.
        /// </summary>
        [ExtCore.RetiredColumnDescriptorAttribute(20166, "CL020166")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_04;

        [ExtCore.RetiredColumnDescriptorAttribute(20177, "CL020177")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_15;

        [ExtCore.RetiredColumnDescriptorAttribute(20178, "CL020178")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_16;

        [ExtCore.RetiredColumnDescriptorAttribute(20179, "CL020179")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_17;

        [ExtCore.RetiredColumnDescriptorAttribute(20180, "CL020180")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_18;

        [ExtCore.RetiredColumnDescriptorAttribute(20182, "CL020182")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_20;

        [ExtCore.RetiredColumnDescriptorAttribute(20183, "CL020183")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_21;

        [ExtCore.RetiredColumnDescriptorAttribute(20184, "CL020184")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_22;

        [ExtCore.RetiredColumnDescriptorAttribute(20185, "CL020185")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_23;

        [ExtCore.RetiredColumnDescriptorAttribute(20186, "CL020186")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_24;

        [ExtCore.RetiredColumnDescriptorAttribute(20187, "CL020187")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_25;

        [ExtCore.RetiredColumnDescriptorAttribute(20188, "CL020188")]
        public ExtCore.ExtCore_DescString NewUnused_oldF65_26;



        /* BEGIN static properties */
        public const int _ID_F65_Identity = 20190;
        /// <summary>
        /// Every _ID_ value pairs with a _CL_ string made of "CL" plus the id zero-padded to six
        /// digits. For example, 20191 becomes "CL020191" and 44567 becomes "CL044567". Changing one
        /// constant without the other leaves the descriptor's id and column name out of step.
        /// </summary>
        public const int _ID_F65_RptId = 20191;
        public const int _ID_FormType = 20163;
        public const int _ID_FecNumber = 20164;
        public const int _ID_TransactionID = 20189;
        public const int _ID_EntityType = 20165;
        /// <summary>
        /// The six name columns use ids 44567 to 44572, away from the 20163–20191 run that holds
        /// the other columns and the identity and report-id keys.
        /// </summary>
        public const int _ID_OrganizationName = 44567;
        public const int _ID_LastName = 44568;
        public const int _ID_FirstName = 44569;
        public const int _ID_MiddleName = 44570;
        public const int _ID_Prefix = 44571;
        public const int _ID_Suffix = 44572;
        public const int _ID_Street = 20167;
        public const int _ID_Street2 = 20168;
        public const int _ID_City = 20169;
        public const int _ID_State = 20170;
        public const int _ID_ZipCode = 20171;
        public const int _ID_ContributorFecID = 20176;
        public const int _ID_ContributionDate = 20174;
        public const int _ID_Amount = 20175;
        public const int _ID_Employer = 20172;
        public const int _ID_Occupation = 20173;
        /// <summary>
        /// Retired ids sit between live ones. For example, 20166 lies between EntityType (20165)
        /// and Street (20167), and 20177–20188 lie between ContributorFecID (20176) and
        /// TransactionID (20189).
        /// </summary>
        public const int _ID_NewUnused_oldF65_04 = 20166;
        public const int _ID_NewUnused_oldF65_15 = 20177;
        public const int _ID_NewUnused_oldF65_16 = 20178;
        public const int _ID_NewUnused_oldF65_17 = 20179;
        public const int _ID_NewUnused_oldF65_18 = 20180;
        public const int _ID_NewUnused_oldF65_19 = 20181;
        public const int _ID_NewUnused_oldF65_20 = 20182;
        public const int _ID_NewUnused_oldF65_21 = 20183;
        public const int _ID_NewUnused_oldF65_22 = 20184;
        public const int _ID_NewUnused_oldF65_23 = 20185;
        public const int _ID_NewUnused_oldF65_24 = 20186;
        public const int _ID_NewUnused_oldF65_25 = 20187;
        public const int _ID_NewUnused_oldF65_26 = 20188;
        /// <summary>
        /// These names go to the descriptors, and SelectRowsForReport(int) also writes
        /// _CL_F65_RptId straight into the raw where-text.
        /// </summary>
        public const string _CL_F65_Identity = "CL020190";
        public const string _CL_F65_RptId = "CL020191";
        public const string _CL_FormType = "CL020163";
        public const string _CL_FecNumber = "CL020164";
        public const string _CL_TransactionID = "CL020189";
        public const string _CL_EntityType = "CL020165";
        public const string _CL_OrganizationName = "CL044567";
        public const string _CL_LastName = "CL044568";
        public const string _CL_FirstName = "CL044569";
        public const string _CL_MiddleName = "CL044570";
        public const string _CL_Prefix = "CL044571";
        public const string _CL_Suffix = "CL044572";
        public const string _CL_Street = "CL020167";
        public const string _CL_Street2 = "CL020168";
        public const string _CL_City = "CL020169";
        public const string _CL_State = "CL020170";
        public const string _CL_ZipCode = "CL020171";
        public const string _CL_ContributorFecID = "CL020176";
        public const string _CL_ContributionDate = "CL020174";
        public const string _CL_Amount = "CL020175";
        public const string _CL_Employer = "CL020172";
        public const string _CL_Occupation = "CL020173";
        public const string _CL_NewUnused_oldF65_04 = "CL020166";
        public const string _CL_NewUnused_oldF65_15 = "CL020177";
        public const string _CL_NewUnused_oldF65_16 = "CL020178";
        public const string _CL_NewUnused_oldF65_17 = "CL020179";
        public const string _CL_NewUnused_oldF65_18 = "CL020180";
        public const string _CL_NewUnused_oldF65_19 = "CL020181";
        public const string _CL_NewUnused_oldF65_20 = "CL020182";
        public const string _CL_NewUnused_oldF65_21 = "CL020183";
        public const string _CL_NewUnused_oldF65_22 = "CL020184";
        public const string _CL_NewUnused_oldF65_23 = "CL020185";
        public const string _CL_NewUnused_oldF65_24 = "CL020186";
        public const string _CL_NewUnused_oldF65_25 = "CL020187";
        public const string _CL_NewUnused_oldF65_26 = "CL020188";
        /// <summary>
        /// A single static instance serves every instance of this class, and it is separate from
        /// the one in TrlCore_SqlTable_FEC_Form7.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        /* END static properties */

        public TrlCore_Context context => base.context;
        /// <summary>
        /// Overriding StaticData hands the base that shared per-class object instead of
        /// per-instance data.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Lazy pattern used by every column property here: on the first read, the null field is
        /// filled by CreateDescDecimal with the id, column name and display name, and later reads
        /// return that same object.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDecimal Amount {
            get {
                if (_Amount == null) {
                    _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount");
                }
                return _Amount;
            }
        }

        /// <summary>
        /// IdentityKeyAttribute together with CreateDescInteger_Identity marks this as the table's
        /// identity column, distinct from the plain CreateDescInteger calls.
        /// </summary>
        [ExtCore.IdentityKeyAttribute, ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescInteger F65_Identity {
            get {
                if (_F65_Identity == null) {
                    _F65_Identity = CreateDescInteger_Identity(_ID_F65_Identity, _CL_F65_Identity, "F65_Identity");
                }
                return _F65_Identity;
            }
        }

        /// <summary>
        /// The chained assignment also stores this descriptor in the base member
        /// descintegerOwnerKey. That only happens on the first read, which DefineConstraints,
        /// DeleteRowsForReport and the parameter overload of SelectRowsForReport each trigger.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescInteger F65_RptId {
            get {
                if (_F65_RptId == null) {
                    descintegerOwnerKey = _F65_RptId = CreateDescInteger(_ID_F65_RptId, _CL_F65_RptId, "F65_RptId");
                }
                return _F65_RptId;
            }
        }

        /// <summary>
        /// ContributionDate is built as an integer descriptor, not with CreateDescDateTime.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescInteger ContributionDate {
            get {
                if (_ContributionDate == null) {
                    _ContributionDate = CreateDescInteger(_ID_ContributionDate, _CL_ContributionDate, "ContributionDate");
                }
                return _ContributionDate;
            }
        }

        /// <summary>
        /// String descriptors take a fourth, per-column integer: 8 here, 2 for State, 200 for
        /// OrganizationName.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString FormType {
            get {
                if (_FormType == null) {
                    _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8);
                }
                return _FormType;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString FecNumber {
            get {
                if (_FecNumber == null) {
                    _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9);
                }
                return _FecNumber;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString TransactionID {
            get {
                if (_TransactionID == null) {
                    _TransactionID = CreateDescString(_ID_TransactionID, _CL_TransactionID, "TransactionID", 20);
                }
                return _TransactionID;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString EntityType {
            get {
                if (_EntityType == null) {
                    _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType, "EntityType", 3);
                }
                return _EntityType;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString OrganizationName {
            get {
                if (_OrganizationName == null) {
                    // OrganizationName passes 200, the largest trailing value given to any string
                    // column in this table.
                    _OrganizationName = CreateDescString(_ID_OrganizationName, _CL_OrganizationName, "OrganizationName", 200);
                }
                return _OrganizationName;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString LastName {
            get {
                if (_LastName == null) {
                    _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 30);
                }
                return _LastName;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString FirstName {
            get {
                if (_FirstName == null) {
                    _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 20);
                }
                return _FirstName;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString MiddleName {
            get {
                if (_MiddleName == null) {
                    _MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 20);
                }
                return _MiddleName;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Prefix {
            get {
                if (_Prefix == null) {
                    _Prefix = CreateDescString(_ID_Prefix, _CL_Prefix, "Prefix", 10);
                }
                return _Prefix;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Suffix {
            get {
                if (_Suffix == null) {
                    _Suffix = CreateDescString(_ID_Suffix, _CL_Suffix, "Suffix", 10);
                }
                return _Suffix;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Street {
            get {
                if (_Street == null) {
                    _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 34);
                }
                return _Street;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Street2 {
            get {
                if (_Street2 == null) {
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34);
                }
                return _Street2;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString City {
            get {
                if (_City == null) {
                    _City = CreateDescString(_ID_City, _CL_City, "City", 30);
                }
                return _City;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString State {
            get {
                if (_State == null) {
                    _State = CreateDescString(_ID_State, _CL_State, "State", 2);
                }
                return _State;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString ZipCode {
            get {
                if (_ZipCode == null) {
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 9);
                }
                return _ZipCode;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString ContributorFecID {
            get {
                if (_ContributorFecID == null) {
                    _ContributorFecID = CreateDescString(_ID_ContributorFecID, _CL_ContributorFecID, "ContributorFecID", 9);
                }
                return _ContributorFecID;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Employer {
            get {
                if (_Employer == null) {
                    _Employer = CreateDescString(_ID_Employer, _CL_Employer, "Employer", 38);
                }
                return _Employer;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString Occupation {
            get {
                if (_Occupation == null) {
                    _Occupation = CreateDescString(_ID_Occupation, _CL_Occupation, "Occupation", 38);
                }
                return _Occupation;
            }
        }


        /// <summary>
        /// All four constructors only forward to the base. The flgSelect and sqldatabase overloads
        /// differ only in which base constructor they reach.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form65 (TrlCore_Context context) : base(context) {
        }

        public TrlCore_SqlTable_FEC_Form65 (TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }

        public TrlCore_SqlTable_FEC_Form65 (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }

        public TrlCore_SqlTable_FEC_Form65 (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }

        /// <summary>
        /// The foreign key ties F65_RptId to column "CL010770" of table "TB010713". Reading
        /// F65_RptId here also creates its descriptor and sets descintegerOwnerKey.
        /// </summary>
        public override void DefineConstraints () {
            DefineConstraint_Foreign(F65_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Deletes every row whose F65_RptId equals intId, using the caller's sqlconn rather than
        /// opening a connection of its own.
        /// </summary>
        public static void DeleteRowsForReport (TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId) {
            // A fresh instance, built with flgSelect:true, carries the filter, so no existing
            // table object's where-state is touched.
            TrlCore_SqlTable_FEC_Form65 s = new TrlCore_SqlTable_FEC_Form65(context, flgSelect:true);
            // AltWhere is used for the filter here, while the parameter overload of
            // SelectRowsForReport uses Where.
            s.AltWhere(s.F65_RptId, "=", intId);
            // SqlDelete runs after the filter is set; issued before AltWhere, it would carry no
            // F65_RptId condition.
            s.SqlDelete(sqlconn);
        }

        /// <summary>
        /// Returns the public properties and every public and non-public instance field of the
        /// runtime type. The arrays therefore cover the attributed column properties, the retired
        /// public fields and the protected backing fields.
        /// </summary>
        [ExtCore.AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo () => (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance));

        /// <summary>
        /// The body is empty, so this table registers no references of its own.
        /// </summary>
        [ExtCore.AutoUpdateAttribute]
        public override void RegisterTableReferences () {
        }

        /// <summary>
        /// Adds base.Include to the selected columns. TrlCore_SqlTable_FEC_Form7 has no such
        /// override.
        /// </summary>
        public override void SelectAdditionalColumns () {
            SelectColumn(base.Include);
        }

        /// <summary>
        /// Builds and returns the select text filtered on the report id by replacing strWhere
        /// outright, so any where-text set earlier is discarded.
        /// </summary>
        public string SelectRowsForReport (int intId) {
            // For intId 42, strWhere becomes "CL020191=42", and for -5 it becomes "CL020191=-5".
            // The id goes into the text directly rather than as a parameter.
            strWhere = $"{_CL_F65_RptId}={intId}";
            // SetSqlSelect must run after strWhere is set, because strSql is read right after it.
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// Same result as the int overload, but the id comes in as an ExtCore_SqlParm through
        /// Where. Reading F65_RptId here can also set descintegerOwnerKey.
        /// </summary>
        public string SelectRowsForReport (ExtCore.ExtCore_SqlParm sqlparmReportId) {
            Where(F65_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// Fills in the table metadata. TableName "TB020162" is "TB" plus TableId 20162 zero-padded
        /// to six digits, the same scheme the column constants use.
        /// </summary>
        public override void SetTableInfo () {
            TableName = "TB020162";
            TableId = 20162;
            ViewName = "viewFEC_Form65";
            DisplayName = "FEC Form 65";
            SymbolicName = "FECForm65";
            TriggersSupplied = false;
            // Two application-mode ids are added through AddIfNeeded.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize comes after every assignment above, so it runs with the name, id, view
            // and modes already in place.
            SqlInitialize();
        }
    }
}
