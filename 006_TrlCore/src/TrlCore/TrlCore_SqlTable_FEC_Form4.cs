/*
 * Describes one database table to the ExtCore/TrlCore table layer: its table name, view name and
 * display name, 82 columns, one foreign key and one helper that deletes rows. Each column has an
 * integer ID constant, a matching "CL" code string and a property that builds its typed descriptor
 * on first read and caches it in a protected field. The base class gets these members through
 * GetReflectionInfo and calls DefineConstraints and SetTableInfo on this class; those two methods
 * supply the constraint and the table details. Every instance shares the static _StaticData
 * object. Reading F4_RptId also sets the inherited descintegerOwnerKey, so that column doubles as
 * the owner key that links rows to a report.
 */
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
#pragma warning disable 1591
    /// <summary>
    /// No column descriptor exists until its property is first read, so building an instance costs
    /// little, and code that touches only one or two columns builds only those descriptors.
    /// </summary>
    [ExtCore.AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form4 : TrlCore_SqlTable
    {
        /// <summary>
        /// Column IDs run one after another, from 19985 for F4_001 up to 20064 for F4_080, so
        /// column nnn has ID 19984 + nnn. For example, F4_016 is 19984 + 16 = 20000. Each ID is
        /// used only as the first argument of the matching property's factory call, so moving or
        /// adding a column means changing the ID, the code string and the property together.
        /// </summary>
        public const int _ID_F4_001 = 19985;
        public const int _ID_F4_002 = 19986;
        public const int _ID_F4_003 = 19987;
        public const int _ID_F4_004 = 19988;
        public const int _ID_F4_005 = 19989;
        public const int _ID_F4_006 = 19990;
        public const int _ID_F4_007 = 19991;
        public const int _ID_F4_008 = 19992;
        public const int _ID_F4_009 = 19993;
        public const int _ID_F4_010 = 19994;
        public const int _ID_F4_011 = 19995;
        public const int _ID_F4_012 = 19996;
        public const int _ID_F4_013 = 19997;
        public const int _ID_F4_014 = 19998;
        public const int _ID_F4_015 = 19999;
        public const int _ID_F4_016 = 20000;
        public const int _ID_F4_017 = 20001;
        public const int _ID_F4_018 = 20002;
        public const int _ID_F4_019 = 20003;
        public const int _ID_F4_020 = 20004;
        public const int _ID_F4_021 = 20005;
        public const int _ID_F4_022 = 20006;
        public const int _ID_F4_023 = 20007;
        public const int _ID_F4_024 = 20008;
        public const int _ID_F4_025 = 20009;
        public const int _ID_F4_026 = 20010;
        public const int _ID_F4_027 = 20011;
        public const int _ID_F4_028 = 20012;
        public const int _ID_F4_029 = 20013;
        public const int _ID_F4_030 = 20014;
        public const int _ID_F4_031 = 20015;
        public const int _ID_F4_032 = 20016;
        public const int _ID_F4_033 = 20017;
        public const int _ID_F4_034 = 20018;
        public const int _ID_F4_035 = 20019;
        public const int _ID_F4_036 = 20020;
        public const int _ID_F4_037 = 20021;
        public const int _ID_F4_038 = 20022;
        public const int _ID_F4_039 = 20023;
        public const int _ID_F4_040 = 20024;
        public const int _ID_F4_041 = 20025;
        public const int _ID_F4_042 = 20026;
        public const int _ID_F4_043 = 20027;
        public const int _ID_F4_044 = 20028;
        public const int _ID_F4_045 = 20029;
        public const int _ID_F4_046 = 20030;
        public const int _ID_F4_047 = 20031;
        public const int _ID_F4_048 = 20032;
        public const int _ID_F4_049 = 20033;
        public const int _ID_F4_050 = 20034;
        public const int _ID_F4_051 = 20035;
        public const int _ID_F4_052 = 20036;
        public const int _ID_F4_053 = 20037;
        public const int _ID_F4_054 = 20038;
        public const int _ID_F4_055 = 20039;
        public const int _ID_F4_056 = 20040;
        public const int _ID_F4_057 = 20041;
        public const int _ID_F4_058 = 20042;
        public const int _ID_F4_059 = 20043;
        public const int _ID_F4_060 = 20044;
        public const int _ID_F4_061 = 20045;
        public const int _ID_F4_062 = 20046;
        public const int _ID_F4_063 = 20047;
        public const int _ID_F4_064 = 20048;
        public const int _ID_F4_065 = 20049;
        public const int _ID_F4_066 = 20050;
        public const int _ID_F4_067 = 20051;
        public const int _ID_F4_068 = 20052;
        public const int _ID_F4_069 = 20053;
        public const int _ID_F4_070 = 20054;
        public const int _ID_F4_071 = 20055;
        public const int _ID_F4_072 = 20056;
        public const int _ID_F4_073 = 20057;
        public const int _ID_F4_074 = 20058;
        public const int _ID_F4_075 = 20059;
        public const int _ID_F4_076 = 20060;
        public const int _ID_F4_077 = 20061;
        public const int _ID_F4_078 = 20062;
        public const int _ID_F4_079 = 20063;
        public const int _ID_F4_080 = 20064;
        /// <summary>
        /// The identity and report-key IDs sit just below the numbered columns, at 19983 and 19984,
        /// directly above the table ID 19982 that SetTableInfo assigns.
        /// </summary>
        public const int _ID_F4_Identity = 19983;
        public const int _ID_F4_RptId = 19984;

        /// <summary>
        /// Each column code is "CL" followed by the column's ID padded to six digits with leading
        /// zeros: 19985 gives "CL019985" and 20000 gives "CL020000". The factory calls pass the
        /// code together with the ID, so an edit that breaks this pairing would hand one column's
        /// ID to another column's code.
        /// </summary>
        public const string _CL_F4_001 = "CL019985";
        public const string _CL_F4_002 = "CL019986";
        public const string _CL_F4_003 = "CL019987";
        public const string _CL_F4_004 = "CL019988";
        public const string _CL_F4_005 = "CL019989";
        public const string _CL_F4_006 = "CL019990";
        public const string _CL_F4_007 = "CL019991";
        public const string _CL_F4_008 = "CL019992";
        public const string _CL_F4_009 = "CL019993";
        public const string _CL_F4_010 = "CL019994";
        public const string _CL_F4_011 = "CL019995";
        public const string _CL_F4_012 = "CL019996";
        public const string _CL_F4_013 = "CL019997";
        public const string _CL_F4_014 = "CL019998";
        public const string _CL_F4_015 = "CL019999";
        public const string _CL_F4_016 = "CL020000";
        public const string _CL_F4_017 = "CL020001";
        public const string _CL_F4_018 = "CL020002";
        public const string _CL_F4_019 = "CL020003";
        public const string _CL_F4_020 = "CL020004";
        public const string _CL_F4_021 = "CL020005";
        public const string _CL_F4_022 = "CL020006";
        public const string _CL_F4_023 = "CL020007";
        public const string _CL_F4_024 = "CL020008";
        public const string _CL_F4_025 = "CL020009";
        public const string _CL_F4_026 = "CL020010";
        public const string _CL_F4_027 = "CL020011";
        public const string _CL_F4_028 = "CL020012";
        public const string _CL_F4_029 = "CL020013";
        public const string _CL_F4_030 = "CL020014";
        public const string _CL_F4_031 = "CL020015";
        public const string _CL_F4_032 = "CL020016";
        public const string _CL_F4_033 = "CL020017";
        public const string _CL_F4_034 = "CL020018";
        public const string _CL_F4_035 = "CL020019";
        public const string _CL_F4_036 = "CL020020";
        public const string _CL_F4_037 = "CL020021";
        public const string _CL_F4_038 = "CL020022";
        public const string _CL_F4_039 = "CL020023";
        public const string _CL_F4_040 = "CL020024";
        public const string _CL_F4_041 = "CL020025";
        public const string _CL_F4_042 = "CL020026";
        public const string _CL_F4_043 = "CL020027";
        public const string _CL_F4_044 = "CL020028";
        public const string _CL_F4_045 = "CL020029";
        public const string _CL_F4_046 = "CL020030";
        public const string _CL_F4_047 = "CL020031";
        public const string _CL_F4_048 = "CL020032";
        public const string _CL_F4_049 = "CL020033";
        public const string _CL_F4_050 = "CL020034";
        public const string _CL_F4_051 = "CL020035";
        public const string _CL_F4_052 = "CL020036";
        public const string _CL_F4_053 = "CL020037";
        public const string _CL_F4_054 = "CL020038";
        public const string _CL_F4_055 = "CL020039";
        public const string _CL_F4_056 = "CL020040";
        public const string _CL_F4_057 = "CL020041";
        public const string _CL_F4_058 = "CL020042";
        public const string _CL_F4_059 = "CL020043";
        public const string _CL_F4_060 = "CL020044";
        public const string _CL_F4_061 = "CL020045";
        public const string _CL_F4_062 = "CL020046";
        public const string _CL_F4_063 = "CL020047";
        public const string _CL_F4_064 = "CL020048";
        public const string _CL_F4_065 = "CL020049";
        public const string _CL_F4_066 = "CL020050";
        public const string _CL_F4_067 = "CL020051";
        public const string _CL_F4_068 = "CL020052";
        public const string _CL_F4_069 = "CL020053";
        public const string _CL_F4_070 = "CL020054";
        public const string _CL_F4_071 = "CL020055";
        public const string _CL_F4_072 = "CL020056";
        public const string _CL_F4_073 = "CL020057";
        public const string _CL_F4_074 = "CL020058";
        public const string _CL_F4_075 = "CL020059";
        public const string _CL_F4_076 = "CL020060";
        public const string _CL_F4_077 = "CL020061";
        public const string _CL_F4_078 = "CL020062";
        public const string _CL_F4_079 = "CL020063";
        public const string _CL_F4_080 = "CL020064";
        /// <summary>
        /// The identity and report-key codes follow the same rule. "CL010770", used in
        /// DefineConstraints, is a different code that is not declared in this class.
        /// </summary>
        public const string _CL_F4_Identity = "CL019983";
        public const string _CL_F4_RptId = "CL019984";

        /// <summary>
        /// Hides the inherited context member with the same name and returns the very same object,
        /// typed as TrlCore_Context, so callers of this table need no cast.
        /// </summary>
        public new
        TrlCore_Context
        context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Returns the one static object held in _StaticData rather than creating a new one for
        /// each instance, so anything the base layer keeps there is shared by every Form4 table
        /// object and outlives any single instance.
        /// </summary>
        public override
        ExtCore_SqlTableStaticData
        StaticData
        {
            get { return _StaticData; }
        }

        /// <summary>
        /// The date-time columns are F4_012, F4_013 and F4_080. The properties are grouped by
        /// descriptor type, not by column number, so the numbering jumps from group to group down
        /// the file.
        /// </summary>
        protected ExtCore_DescDateTime _F4_012;
        /// <summary>
        /// Every one of the 82 column properties in this class carries [ColumnDescriptor],
        /// including the identity and report-key columns, and each ID constant above has exactly
        /// one property.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime
        F4_012
        {
            get
            {
                // On the first read the backing field is null, so CreateDescDateTime builds the
                // descriptor from the ID, the code and the property name, and the result is
                // stored. Later reads skip the call and return the same object, so code that
                // compares descriptors by reference sees a single instance per table object.
                if (_F4_012 == null) { _F4_012 = CreateDescDateTime(_ID_F4_012, _CL_F4_012, "F4_012"); }
                return _F4_012;
            }
        }

        protected ExtCore_DescDateTime _F4_013;
        [ColumnDescriptor]
        public ExtCore_DescDateTime
        F4_013
        {
            get
            {
                // All three arguments must belong to F4_013. Reusing F4_012's ID or code here
                // would make two properties describe the same column.
                if (_F4_013 == null) { _F4_013 = CreateDescDateTime(_ID_F4_013, _CL_F4_013, "F4_013"); }
                return _F4_013;
            }
        }

        protected ExtCore_DescDateTime _F4_080;
        [ColumnDescriptor]
        public ExtCore_DescDateTime
        F4_080
        {
            get
            {
                // F4_080, the highest-numbered column (ID 20064), is a date, while its neighbours
                // F4_078 and F4_079 are decimal and string.
                if (_F4_080 == null) { _F4_080 = CreateDescDateTime(_ID_F4_080, _CL_F4_080, "F4_080"); }
                return _F4_080;
            }
        }

        /// <summary>
        /// Decimal columns cover F4_014 through F4_078, 64 columns in all. F4_056 is the one
        /// exception: it is declared as an integer in the group further down.
        /// </summary>
        protected ExtCore_DescDecimal _F4_014;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_014
        {
            get
            {
                // CreateDescDecimal takes only the ID, code and name. Unlike CreateDescString, it
                // gets no per-column number, so every decimal column here is created with the same
                // arguments apart from its identity.
                if (_F4_014 == null) { _F4_014 = CreateDescDecimal(_ID_F4_014, _CL_F4_014, "F4_014"); }
                return _F4_014;
            }
        }

        protected ExtCore_DescDecimal _F4_015;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_015
        {
            get
            {
                if (_F4_015 == null) { _F4_015 = CreateDescDecimal(_ID_F4_015, _CL_F4_015, "F4_015"); }
                return _F4_015;
            }
        }

        protected ExtCore_DescDecimal _F4_016;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_016
        {
            get
            {
                if (_F4_016 == null) { _F4_016 = CreateDescDecimal(_ID_F4_016, _CL_F4_016, "F4_016"); }
                return _F4_016;
            }
        }

        protected ExtCore_DescDecimal _F4_017;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_017
        {
            get
            {
                if (_F4_017 == null) { _F4_017 = CreateDescDecimal(_ID_F4_017, _CL_F4_017, "F4_017"); }
                return _F4_017;
            }
        }

        protected ExtCore_DescDecimal _F4_018;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_018
        {
            get
            {
                if (_F4_018 == null) { _F4_018 = CreateDescDecimal(_ID_F4_018, _CL_F4_018, "F4_018"); }
                return _F4_018;
            }
        }

        protected ExtCore_DescDecimal _F4_019;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_019
        {
            get
            {
                if (_F4_019 == null) { _F4_019 = CreateDescDecimal(_ID_F4_019, _CL_F4_019, "F4_019"); }
                return _F4_019;
            }
        }

        protected ExtCore_DescDecimal _F4_020;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_020
        {
            get
            {
                // F4_020 uses ID 20004 and code "CL020004", which fits the 19984 + nnn rule that
                // holds for every numbered column.
                if (_F4_020 == null) { _F4_020 = CreateDescDecimal(_ID_F4_020, _CL_F4_020, "F4_020"); }
                return _F4_020;
            }
        }

        protected ExtCore_DescDecimal _F4_021;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_021
        {
            get
            {
                if (_F4_021 == null) { _F4_021 = CreateDescDecimal(_ID_F4_021, _CL_F4_021, "F4_021"); }
                return _F4_021;
            }
        }

        protected ExtCore_DescDecimal _F4_022;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_022
        {
            get
            {
                if (_F4_022 == null) { _F4_022 = CreateDescDecimal(_ID_F4_022, _CL_F4_022, "F4_022"); }
                return _F4_022;
            }
        }

        protected ExtCore_DescDecimal _F4_023;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_023
        {
            get
            {
                if (_F4_023 == null) { _F4_023 = CreateDescDecimal(_ID_F4_023, _CL_F4_023, "F4_023"); }
                return _F4_023;
            }
        }

        protected ExtCore_DescDecimal _F4_024;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_024
        {
            get
            {
                if (_F4_024 == null) { _F4_024 = CreateDescDecimal(_ID_F4_024, _CL_F4_024, "F4_024"); }
                return _F4_024;
            }
        }

        protected ExtCore_DescDecimal _F4_025;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_025
        {
            get
            {
                if (_F4_025 == null) { _F4_025 = CreateDescDecimal(_ID_F4_025, _CL_F4_025, "F4_025"); }
                return _F4_025;
            }
        }

        protected ExtCore_DescDecimal _F4_026;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_026
        {
            get
            {
                if (_F4_026 == null) { _F4_026 = CreateDescDecimal(_ID_F4_026, _CL_F4_026, "F4_026"); }
                return _F4_026;
            }
        }

        protected ExtCore_DescDecimal _F4_027;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_027
        {
            get
            {
                if (_F4_027 == null) { _F4_027 = CreateDescDecimal(_ID_F4_027, _CL_F4_027, "F4_027"); }
                return _F4_027;
            }
        }

        protected ExtCore_DescDecimal _F4_028;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_028
        {
            get
            {
                if (_F4_028 == null) { _F4_028 = CreateDescDecimal(_ID_F4_028, _CL_F4_028, "F4_028"); }
                return _F4_028;
            }
        }

        protected ExtCore_DescDecimal _F4_029;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_029
        {
            get
            {
                if (_F4_029 == null) { _F4_029 = CreateDescDecimal(_ID_F4_029, _CL_F4_029, "F4_029"); }
                return _F4_029;
            }
        }

        protected ExtCore_DescDecimal _F4_030;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_030
        {
            get
            {
                // F4_030 works the same way: the first read creates and caches the descriptor, and
                // every later read returns the cached one.
                if (_F4_030 == null) { _F4_030 = CreateDescDecimal(_ID_F4_030, _CL_F4_030, "F4_030"); }
                return _F4_030;
            }
        }

        protected ExtCore_DescDecimal _F4_031;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_031
        {
            get
            {
                if (_F4_031 == null) { _F4_031 = CreateDescDecimal(_ID_F4_031, _CL_F4_031, "F4_031"); }
                return _F4_031;
            }
        }

        protected ExtCore_DescDecimal _F4_032;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_032
        {
            get
            {
                if (_F4_032 == null) { _F4_032 = CreateDescDecimal(_ID_F4_032, _CL_F4_032, "F4_032"); }
                return _F4_032;
            }
        }

        protected ExtCore_DescDecimal _F4_033;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_033
        {
            get
            {
                if (_F4_033 == null) { _F4_033 = CreateDescDecimal(_ID_F4_033, _CL_F4_033, "F4_033"); }
                return _F4_033;
            }
        }

        protected ExtCore_DescDecimal _F4_034;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_034
        {
            get
            {
                if (_F4_034 == null) { _F4_034 = CreateDescDecimal(_ID_F4_034, _CL_F4_034, "F4_034"); }
                return _F4_034;
            }
        }

        protected ExtCore_DescDecimal _F4_035;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_035
        {
            get
            {
                if (_F4_035 == null) { _F4_035 = CreateDescDecimal(_ID_F4_035, _CL_F4_035, "F4_035"); }
                return _F4_035;
            }
        }

        protected ExtCore_DescDecimal _F4_036;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_036
        {
            get
            {
                if (_F4_036 == null) { _F4_036 = CreateDescDecimal(_ID_F4_036, _CL_F4_036, "F4_036"); }
                return _F4_036;
            }
        }

        protected ExtCore_DescDecimal _F4_037;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_037
        {
            get
            {
                if (_F4_037 == null) { _F4_037 = CreateDescDecimal(_ID_F4_037, _CL_F4_037, "F4_037"); }
                return _F4_037;
            }
        }

        protected ExtCore_DescDecimal _F4_038;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_038
        {
            get
            {
                if (_F4_038 == null) { _F4_038 = CreateDescDecimal(_ID_F4_038, _CL_F4_038, "F4_038"); }
                return _F4_038;
            }
        }

        protected ExtCore_DescDecimal _F4_039;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_039
        {
            get
            {
                if (_F4_039 == null) { _F4_039 = CreateDescDecimal(_ID_F4_039, _CL_F4_039, "F4_039"); }
                return _F4_039;
            }
        }

        protected ExtCore_DescDecimal _F4_040;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_040
        {
            get
            {
                // F4_040 (ID 20024): the backing field stays null until this getter runs, so code
                // that reads _F4_040 directly before then sees null instead of a descriptor.
                if (_F4_040 == null) { _F4_040 = CreateDescDecimal(_ID_F4_040, _CL_F4_040, "F4_040"); }
                return _F4_040;
            }
        }

        protected ExtCore_DescDecimal _F4_041;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_041
        {
            get
            {
                if (_F4_041 == null) { _F4_041 = CreateDescDecimal(_ID_F4_041, _CL_F4_041, "F4_041"); }
                return _F4_041;
            }
        }

        protected ExtCore_DescDecimal _F4_042;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_042
        {
            get
            {
                if (_F4_042 == null) { _F4_042 = CreateDescDecimal(_ID_F4_042, _CL_F4_042, "F4_042"); }
                return _F4_042;
            }
        }

        protected ExtCore_DescDecimal _F4_043;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_043
        {
            get
            {
                if (_F4_043 == null) { _F4_043 = CreateDescDecimal(_ID_F4_043, _CL_F4_043, "F4_043"); }
                return _F4_043;
            }
        }

        protected ExtCore_DescDecimal _F4_044;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_044
        {
            get
            {
                if (_F4_044 == null) { _F4_044 = CreateDescDecimal(_ID_F4_044, _CL_F4_044, "F4_044"); }
                return _F4_044;
            }
        }

        protected ExtCore_DescDecimal _F4_045;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_045
        {
            get
            {
                if (_F4_045 == null) { _F4_045 = CreateDescDecimal(_ID_F4_045, _CL_F4_045, "F4_045"); }
                return _F4_045;
            }
        }

        protected ExtCore_DescDecimal _F4_046;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_046
        {
            get
            {
                if (_F4_046 == null) { _F4_046 = CreateDescDecimal(_ID_F4_046, _CL_F4_046, "F4_046"); }
                return _F4_046;
            }
        }

        protected ExtCore_DescDecimal _F4_047;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_047
        {
            get
            {
                if (_F4_047 == null) { _F4_047 = CreateDescDecimal(_ID_F4_047, _CL_F4_047, "F4_047"); }
                return _F4_047;
            }
        }

        protected ExtCore_DescDecimal _F4_048;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_048
        {
            get
            {
                if (_F4_048 == null) { _F4_048 = CreateDescDecimal(_ID_F4_048, _CL_F4_048, "F4_048"); }
                return _F4_048;
            }
        }

        protected ExtCore_DescDecimal _F4_049;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_049
        {
            get
            {
                if (_F4_049 == null) { _F4_049 = CreateDescDecimal(_ID_F4_049, _CL_F4_049, "F4_049"); }
                return _F4_049;
            }
        }

        protected ExtCore_DescDecimal _F4_050;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_050
        {
            get
            {
                if (_F4_050 == null) { _F4_050 = CreateDescDecimal(_ID_F4_050, _CL_F4_050, "F4_050"); }
                return _F4_050;
            }
        }

        protected ExtCore_DescDecimal _F4_051;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_051
        {
            get
            {
                if (_F4_051 == null) { _F4_051 = CreateDescDecimal(_ID_F4_051, _CL_F4_051, "F4_051"); }
                return _F4_051;
            }
        }

        protected ExtCore_DescDecimal _F4_052;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_052
        {
            get
            {
                if (_F4_052 == null) { _F4_052 = CreateDescDecimal(_ID_F4_052, _CL_F4_052, "F4_052"); }
                return _F4_052;
            }
        }

        protected ExtCore_DescDecimal _F4_053;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_053
        {
            get
            {
                if (_F4_053 == null) { _F4_053 = CreateDescDecimal(_ID_F4_053, _CL_F4_053, "F4_053"); }
                return _F4_053;
            }
        }

        protected ExtCore_DescDecimal _F4_054;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_054
        {
            get
            {
                if (_F4_054 == null) { _F4_054 = CreateDescDecimal(_ID_F4_054, _CL_F4_054, "F4_054"); }
                return _F4_054;
            }
        }

        protected ExtCore_DescDecimal _F4_055;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_055
        {
            get
            {
                // F4_055 is followed in this group by F4_057. Column 56 exists, but because it is
                // an integer it is declared with the integer properties.
                if (_F4_055 == null) { _F4_055 = CreateDescDecimal(_ID_F4_055, _CL_F4_055, "F4_055"); }
                return _F4_055;
            }
        }

        protected ExtCore_DescDecimal _F4_057;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_057
        {
            get
            {
                // F4_057 (ID 20041) resumes the decimal run, which continues without gaps up to
                // F4_078.
                if (_F4_057 == null) { _F4_057 = CreateDescDecimal(_ID_F4_057, _CL_F4_057, "F4_057"); }
                return _F4_057;
            }
        }

        protected ExtCore_DescDecimal _F4_058;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_058
        {
            get
            {
                if (_F4_058 == null) { _F4_058 = CreateDescDecimal(_ID_F4_058, _CL_F4_058, "F4_058"); }
                return _F4_058;
            }
        }

        protected ExtCore_DescDecimal _F4_059;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_059
        {
            get
            {
                if (_F4_059 == null) { _F4_059 = CreateDescDecimal(_ID_F4_059, _CL_F4_059, "F4_059"); }
                return _F4_059;
            }
        }

        protected ExtCore_DescDecimal _F4_060;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_060
        {
            get
            {
                if (_F4_060 == null) { _F4_060 = CreateDescDecimal(_ID_F4_060, _CL_F4_060, "F4_060"); }
                return _F4_060;
            }
        }

        protected ExtCore_DescDecimal _F4_061;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_061
        {
            get
            {
                if (_F4_061 == null) { _F4_061 = CreateDescDecimal(_ID_F4_061, _CL_F4_061, "F4_061"); }
                return _F4_061;
            }
        }

        protected ExtCore_DescDecimal _F4_062;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_062
        {
            get
            {
                if (_F4_062 == null) { _F4_062 = CreateDescDecimal(_ID_F4_062, _CL_F4_062, "F4_062"); }
                return _F4_062;
            }
        }

        protected ExtCore_DescDecimal _F4_063;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_063
        {
            get
            {
                if (_F4_063 == null) { _F4_063 = CreateDescDecimal(_ID_F4_063, _CL_F4_063, "F4_063"); }
                return _F4_063;
            }
        }

        protected ExtCore_DescDecimal _F4_064;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_064
        {
            get
            {
                if (_F4_064 == null) { _F4_064 = CreateDescDecimal(_ID_F4_064, _CL_F4_064, "F4_064"); }
                return _F4_064;
            }
        }

        protected ExtCore_DescDecimal _F4_065;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_065
        {
            get
            {
                if (_F4_065 == null) { _F4_065 = CreateDescDecimal(_ID_F4_065, _CL_F4_065, "F4_065"); }
                return _F4_065;
            }
        }

        protected ExtCore_DescDecimal _F4_066;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_066
        {
            get
            {
                if (_F4_066 == null) { _F4_066 = CreateDescDecimal(_ID_F4_066, _CL_F4_066, "F4_066"); }
                return _F4_066;
            }
        }

        protected ExtCore_DescDecimal _F4_067;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_067
        {
            get
            {
                // F4_067 follows the same lazy pattern, keyed by ID 20051 and code "CL020051".
                if (_F4_067 == null) { _F4_067 = CreateDescDecimal(_ID_F4_067, _CL_F4_067, "F4_067"); }
                return _F4_067;
            }
        }

        protected ExtCore_DescDecimal _F4_068;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_068
        {
            get
            {
                if (_F4_068 == null) { _F4_068 = CreateDescDecimal(_ID_F4_068, _CL_F4_068, "F4_068"); }
                return _F4_068;
            }
        }

        protected ExtCore_DescDecimal _F4_069;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_069
        {
            get
            {
                if (_F4_069 == null) { _F4_069 = CreateDescDecimal(_ID_F4_069, _CL_F4_069, "F4_069"); }
                return _F4_069;
            }
        }

        protected ExtCore_DescDecimal _F4_070;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_070
        {
            get
            {
                if (_F4_070 == null) { _F4_070 = CreateDescDecimal(_ID_F4_070, _CL_F4_070, "F4_070"); }
                return _F4_070;
            }
        }

        protected ExtCore_DescDecimal _F4_071;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_071
        {
            get
            {
                if (_F4_071 == null) { _F4_071 = CreateDescDecimal(_ID_F4_071, _CL_F4_071, "F4_071"); }
                return _F4_071;
            }
        }

        protected ExtCore_DescDecimal _F4_072;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_072
        {
            get
            {
                if (_F4_072 == null) { _F4_072 = CreateDescDecimal(_ID_F4_072, _CL_F4_072, "F4_072"); }
                return _F4_072;
            }
        }

        protected ExtCore_DescDecimal _F4_073;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_073
        {
            get
            {
                if (_F4_073 == null) { _F4_073 = CreateDescDecimal(_ID_F4_073, _CL_F4_073, "F4_073"); }
                return _F4_073;
            }
        }

        protected ExtCore_DescDecimal _F4_074;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_074
        {
            get
            {
                if (_F4_074 == null) { _F4_074 = CreateDescDecimal(_ID_F4_074, _CL_F4_074, "F4_074"); }
                return _F4_074;
            }
        }

        protected ExtCore_DescDecimal _F4_075;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_075
        {
            get
            {
                if (_F4_075 == null) { _F4_075 = CreateDescDecimal(_ID_F4_075, _CL_F4_075, "F4_075"); }
                return _F4_075;
            }
        }

        protected ExtCore_DescDecimal _F4_076;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_076
        {
            get
            {
                if (_F4_076 == null) { _F4_076 = CreateDescDecimal(_ID_F4_076, _CL_F4_076, "F4_076"); }
                return _F4_076;
            }
        }

        protected ExtCore_DescDecimal _F4_077;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_077
        {
            get
            {
                if (_F4_077 == null) { _F4_077 = CreateDescDecimal(_ID_F4_077, _CL_F4_077, "F4_077"); }
                return _F4_077;
            }
        }

        protected ExtCore_DescDecimal _F4_078;
        [ColumnDescriptor]
        public ExtCore_DescDecimal
        F4_078
        {
            get
            {
                // F4_078 is the last decimal column; its ID is 20062 = 19984 + 78.
                if (_F4_078 == null) { _F4_078 = CreateDescDecimal(_ID_F4_078, _CL_F4_078, "F4_078"); }
                return _F4_078;
            }
        }

        /// <summary>
        /// F4_056 is the only numbered column built with CreateDescInteger. Its ID, 20040, still
        /// follows the shared numbering, even though its neighbours are decimals.
        /// </summary>
        protected ExtCore_DescInteger _F4_056;
        [ColumnDescriptor]
        public ExtCore_DescInteger
        F4_056
        {
            get
            {
                if (_F4_056 == null) { _F4_056 = CreateDescInteger(_ID_F4_056, _CL_F4_056, "F4_056"); }
                return _F4_056;
            }
        }

        protected ExtCore_DescInteger _F4_Identity;
        /// <summary>
        /// [IdentityKey] appears only on this property, and F4_Identity is the only column built
        /// with CreateDescInteger_Identity instead of CreateDescInteger.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger
        F4_Identity
        {
            get
            {
                // The identity descriptor is built with the same ID, code and name arguments as
                // the other integer columns; only the factory method differs.
                if (_F4_Identity == null) { _F4_Identity = CreateDescInteger_Identity(_ID_F4_Identity, _CL_F4_Identity, "F4_Identity"); }
                return _F4_Identity;
            }
        }

        protected ExtCore_DescInteger _F4_RptId;
        /// <summary>
        /// Holds the key of the report row that this row belongs to. DefineConstraints declares it
        /// as a foreign key, and DeleteRowsForReport filters on it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger
        F4_RptId
        {
            get
            {
                // The chained assignment stores the one new descriptor in both _F4_RptId and the
                // inherited descintegerOwnerKey, so the two always refer to the same object. This
                // happens only on the first read; descintegerOwnerKey stays unset until F4_RptId
                // has been read once, either by a caller or by DefineConstraints.
                if (_F4_RptId == null)
                    { descintegerOwnerKey = _F4_RptId = CreateDescInteger(_ID_F4_RptId, _CL_F4_RptId, "F4_RptId"); }
                return _F4_RptId;
            }
        }

        /// <summary>
        /// String columns are F4_001 through F4_011 plus F4_079. They are the only columns whose
        /// factory call takes a fourth, per-column integer argument.
        /// </summary>
        protected ExtCore_DescString _F4_001;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_001
        {
            get
            {
                // The fourth argument to CreateDescString changes from column to column: 4 here, 9
                // for F4_002, 90 for F4_003 and 1 for F4_009. Keep it matched to the column when
                // editing.
                if (_F4_001 == null) { _F4_001 = CreateDescString(_ID_F4_001, _CL_F4_001, "F4_001", 4); }
                return _F4_001;
            }
        }

        protected ExtCore_DescString _F4_002;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_002
        {
            get
            {
                if (_F4_002 == null) { _F4_002 = CreateDescString(_ID_F4_002, _CL_F4_002, "F4_002", 9); }
                return _F4_002;
            }
        }

        protected ExtCore_DescString _F4_003;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_003
        {
            get
            {
                // F4_003 passes 90, the largest value among the string columns.
                if (_F4_003 == null) { _F4_003 = CreateDescString(_ID_F4_003, _CL_F4_003, "F4_003", 90); }
                return _F4_003;
            }
        }

        protected ExtCore_DescString _F4_004;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_004
        {
            get
            {
                // F4_004 and F4_005 both pass 34. They are separate columns, with IDs 19988 and
                // 19989.
                if (_F4_004 == null) { _F4_004 = CreateDescString(_ID_F4_004, _CL_F4_004, "F4_004", 34); }
                return _F4_004;
            }
        }

        protected ExtCore_DescString _F4_005;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_005
        {
            get
            {
                if (_F4_005 == null) { _F4_005 = CreateDescString(_ID_F4_005, _CL_F4_005, "F4_005", 34); }
                return _F4_005;
            }
        }

        protected ExtCore_DescString _F4_006;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_006
        {
            get
            {
                if (_F4_006 == null) { _F4_006 = CreateDescString(_ID_F4_006, _CL_F4_006, "F4_006", 18); }
                return _F4_006;
            }
        }

        protected ExtCore_DescString _F4_007;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_007
        {
            get
            {
                // F4_007 passes 2, and F4_009 below passes 1, the two smallest values among the
                // string columns.
                if (_F4_007 == null) { _F4_007 = CreateDescString(_ID_F4_007, _CL_F4_007, "F4_007", 2); }
                return _F4_007;
            }
        }

        protected ExtCore_DescString _F4_008;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_008
        {
            get
            {
                if (_F4_008 == null) { _F4_008 = CreateDescString(_ID_F4_008, _CL_F4_008, "F4_008", 9); }
                return _F4_008;
            }
        }

        protected ExtCore_DescString _F4_009;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_009
        {
            get
            {
                if (_F4_009 == null) { _F4_009 = CreateDescString(_ID_F4_009, _CL_F4_009, "F4_009", 1); }
                return _F4_009;
            }
        }

        protected ExtCore_DescString _F4_010;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_010
        {
            get
            {
                // F4_010 passes 40, and F4_079 near the end passes 38; apart from F4_003, these
                // are the largest values.
                if (_F4_010 == null) { _F4_010 = CreateDescString(_ID_F4_010, _CL_F4_010, "F4_010", 40); }
                return _F4_010;
            }
        }

        protected ExtCore_DescString _F4_011;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_011
        {
            get
            {
                if (_F4_011 == null) { _F4_011 = CreateDescString(_ID_F4_011, _CL_F4_011, "F4_011", 3); }
                return _F4_011;
            }
        }

        protected ExtCore_DescString _F4_079;
        [ColumnDescriptor]
        public ExtCore_DescString
        F4_079
        {
            get
            {
                // F4_079 is the only string column outside the 001 to 011 run, which is why it
                // sits at the end of the string group.
                if (_F4_079 == null) { _F4_079 = CreateDescString(_ID_F4_079, _CL_F4_079, "F4_079", 38); }
                return _F4_079;
            }
        }

        /// <summary>
        /// All four constructors only forward to the base class; this class adds no construction
        /// logic of its own. Column descriptors are still built lazily afterwards.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form4(TrlCore_Context context) : base(context) { }
        /// <summary>
        /// The flgSelect overload is the one DeleteRowsForReport uses, passing true.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form4(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        /// <summary>
        /// These overloads also take an ExtCore_SqlDatabase and forward it to the base class
        /// together with the context.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form4(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_Form4(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }


        /// <summary>
        /// Declares the table's only constraint: a foreign key from F4_RptId to the column coded
        /// "CL010770" of table "TB010713".
        /// </summary>
        public override void DefineConstraints()
        {
            // Passing F4_RptId reads the property, which creates its descriptor and sets
            // descintegerOwnerKey if neither exists yet. So after this method runs the owner key
            // is set, even if nothing read F4_RptId before.
            base.DefineConstraint_Foreign(F4_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Removes every row that belongs to one report. The method builds a fresh table object,
        /// limits it to F4_RptId equal to intId and runs the delete on the connection the caller
        /// supplies. For example, intId 7 deletes all rows whose F4_RptId is 7 and leaves rows of
        /// every other report alone. The caller owns sqlconn; this method neither opens nor closes
        /// it.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Builds a new instance for each call, so the where clause added below cannot leak
            // into any other table object.
            var sql = new TrlCore_SqlTable_FEC_Form4(context, true);
            // Without this filter, SqlDelete would run with no condition from this method. The
            // operator is passed as the string "=" and intId as the value to compare against.
            sql.AltWhere(sql.F4_RptId, "=", intId);
            // The delete runs through the connection passed in, so it is part of whatever work the
            // caller is doing on that connection.
            sql.SqlDelete(sqlconn);
        }

        /// <summary>
        /// Gives the base class the members it inspects. GetType() returns the runtime type, so a
        /// subclass's members are included too. GetProperties() with no flags returns public
        /// properties, which covers every column property.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field call asks for instance fields only, both public and non-public, so it
            // returns the protected backing fields such as _F4_001. It leaves out the const ID and
            // code fields and the static _StaticData, because those are static, and it also leaves
            // out private fields declared in base classes.
            return (
                GetType().GetProperties(),
                GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                );
        }



        /// <summary>
        /// No table references are registered; this table's only link to another table is the
        /// foreign key declared in DefineConstraints.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Fills in the table's identity and metadata, then calls SqlInitialize last so that it
        /// runs only after every value above has been assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            // TableName "TB019982" is "TB" followed by TableId 19982 padded to six digits, the
            // same padding rule the column codes use.
            TableName = "TB019982";
            TableId = 19982;
            ViewName = "viewFEC_Form4";
            DisplayName = "FEC Form 4";
            SymbolicName = "FECForm4";
            // TriggersSupplied is set to false here; nothing else in this class reads or changes
            // it.
            TriggersSupplied = false;
            // Two application modes are added with AddIfNeeded; the numbers are used as given and
            // are not defined in this class.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);


            // Called after TableName, TableId, ViewName, DisplayName, SymbolicName,
            // TriggersSupplied and the application modes have been set, so whatever SqlInitialize
            // reads sees their final values.
            SqlInitialize();
        }

        /// <summary>
        /// Static readonly, so it is created once when the class is first used and shared by every
        /// instance through the StaticData property. GetReflectionInfo's instance-only field query
        /// never returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    }
#pragma warning restore 1591
} // End namespace TrlCore
