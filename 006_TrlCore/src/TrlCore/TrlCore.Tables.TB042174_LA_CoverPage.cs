/*
 * Describes one SQL table, TB042174, as a typed class for the ExtCore table layer: 42 columns,
 * each with a numeric id, a "CL"-prefixed column name and a lazily built descriptor. Every
 * descriptor getter calls a Create* factory on the base class with its id, column name and
 * property name, then keeps the result in a protected field. SetTableInfo supplies the table's own
 * id, names and application modes, then calls SqlInitialize. SelectID builds a SELECT filtered on
 * one integer column by setting strWhere, calling SetSqlSelect and returning strSql.
 * GetReflectionInfo gives the base class the property and field lists of the runtime type.
 */
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using ExtCore;

namespace TrlCore
{
    #region TrlCore_SqlTable_LA_COVERPAGE

    /// <summary>
    /// Each column appears three times: a backing field, an _ID_ and _CL_ constant pair, and a
    /// [ColumnDescriptor] property. Adding a column means keeping all three in step, with the same
    /// suffix and the same numbering.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_LA_COVERPAGE : TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the base context with a typed view, so callers in this class get a TrlCore_Context
        /// without casting. The cast works as long as base.context holds a TrlCore_Context, which
        /// each constructor below passes in. A null base value comes back as null.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        /// <summary>
        /// Static, so one ExtCore_SqlTableStaticData object belongs to this class and is shared by
        /// every instance of it. The readonly field is set once, when the type is initialised.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        /// <summary>
        /// Returns the same shared object on every call and for every instance. Anything the base
        /// class stores through it is seen by all LA_COVERPAGE instances.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }

        /// <summary>
        /// Backing fields for the descriptors stay null until the matching property is first read.
        /// They are grouped by descriptor type (DateTime, Integer, String), not by column number.
        /// They are protected instance fields declared here, so GetReflectionInfo's field list
        /// includes them.
        /// </summary>
        protected ExtCore_DescDateTime _CoverPage_007;
        protected ExtCore_DescDateTime _CoverPage_014;
        protected ExtCore_DescDateTime _CoverPage_015;
        protected ExtCore_DescDateTime _CoverPage_016;
        protected ExtCore_DescDateTime _CoverPage_017;
        protected ExtCore_DescDateTime _CoverPage_033;
        /// <summary>
        /// CoverPage_032 is the one numbered column held as an integer. The other integers are the
        /// identity and RptId columns.
        /// </summary>
        protected ExtCore_DescInteger _CoverPage_032;
        protected ExtCore_DescInteger _CoverPage_Identity;
        protected ExtCore_DescInteger _CoverPage_RptId;
        protected ExtCore_DescString _CoverPage_001;
        protected ExtCore_DescString _CoverPage_002;
        protected ExtCore_DescString _CoverPage_003;
        protected ExtCore_DescString _CoverPage_004;
        protected ExtCore_DescString _CoverPage_005;
        protected ExtCore_DescString _CoverPage_006;
        protected ExtCore_DescString _CoverPage_008;
        protected ExtCore_DescString _CoverPage_009;
        protected ExtCore_DescString _CoverPage_010;
        protected ExtCore_DescString _CoverPage_011;
        protected ExtCore_DescString _CoverPage_012;
        protected ExtCore_DescString _CoverPage_013;
        protected ExtCore_DescString _CoverPage_018;
        protected ExtCore_DescString _CoverPage_019;
        protected ExtCore_DescString _CoverPage_020;
        protected ExtCore_DescString _CoverPage_021;
        protected ExtCore_DescString _CoverPage_022;
        protected ExtCore_DescString _CoverPage_023;
        protected ExtCore_DescString _CoverPage_024;
        protected ExtCore_DescString _CoverPage_025;
        protected ExtCore_DescString _CoverPage_026;
        protected ExtCore_DescString _CoverPage_027;
        protected ExtCore_DescString _CoverPage_028;
        protected ExtCore_DescString _CoverPage_029;
        protected ExtCore_DescString _CoverPage_030;
        protected ExtCore_DescString _CoverPage_031;
        protected ExtCore_DescString _CoverPage_034;
        protected ExtCore_DescString _CoverPage_035;
        protected ExtCore_DescString _CoverPage_036;
        protected ExtCore_DescString _CoverPage_037;
        protected ExtCore_DescString _CoverPage_038;
        protected ExtCore_DescString _CoverPage_039;
        protected ExtCore_DescString _CoverPage_040;

        /// <summary>
        /// The column ids run in one block from 42175 to 42216, one per column, 42 in all. Numbered
        /// columns 001 to 040 take TableId plus their number (007 is 42174 + 7 = 42181), then
        /// Identity takes 42215 and RptId 42216. Each is declared "new" to hide a base member of
        /// the same name.
        /// </summary>
        public new const int _ID_CoverPage_001 = 42175;
        public new const int _ID_CoverPage_002 = 42176;
        public new const int _ID_CoverPage_003 = 42177;
        public new const int _ID_CoverPage_004 = 42178;
        public new const int _ID_CoverPage_005 = 42179;
        public new const int _ID_CoverPage_006 = 42180;
        public new const int _ID_CoverPage_007 = 42181;
        public new const int _ID_CoverPage_008 = 42182;
        public new const int _ID_CoverPage_009 = 42183;
        public new const int _ID_CoverPage_010 = 42184;
        public new const int _ID_CoverPage_011 = 42185;
        public new const int _ID_CoverPage_012 = 42186;
        public new const int _ID_CoverPage_013 = 42187;
        public new const int _ID_CoverPage_014 = 42188;
        public new const int _ID_CoverPage_015 = 42189;
        public new const int _ID_CoverPage_016 = 42190;
        public new const int _ID_CoverPage_017 = 42191;
        public new const int _ID_CoverPage_018 = 42192;
        public new const int _ID_CoverPage_019 = 42193;
        public new const int _ID_CoverPage_020 = 42194;
        public new const int _ID_CoverPage_021 = 42195;
        public new const int _ID_CoverPage_022 = 42196;
        public new const int _ID_CoverPage_023 = 42197;
        public new const int _ID_CoverPage_024 = 42198;
        public new const int _ID_CoverPage_025 = 42199;
        public new const int _ID_CoverPage_026 = 42200;
        public new const int _ID_CoverPage_027 = 42201;
        public new const int _ID_CoverPage_028 = 42202;
        public new const int _ID_CoverPage_029 = 42203;
        public new const int _ID_CoverPage_030 = 42204;
        public new const int _ID_CoverPage_031 = 42205;
        public new const int _ID_CoverPage_032 = 42206;
        public new const int _ID_CoverPage_033 = 42207;
        public new const int _ID_CoverPage_034 = 42208;
        public new const int _ID_CoverPage_035 = 42209;
        public new const int _ID_CoverPage_036 = 42210;
        public new const int _ID_CoverPage_037 = 42211;
        public new const int _ID_CoverPage_038 = 42212;
        public new const int _ID_CoverPage_039 = 42213;
        public new const int _ID_CoverPage_040 = 42214;
        /// <summary>
        /// Identity and RptId continue the sequence after column 040, not within it. A new numbered
        /// column must therefore take an id after 42216 rather than 42215.
        /// </summary>
        public new const int _ID_CoverPage_Identity = 42215;
        public new const int _ID_CoverPage_RptId = 42216;

        /// <summary>
        /// Each column name is "CL" followed by its id padded to six digits. For example, 42175
        /// becomes "CL042175", matching TableName "TB042174" built the same way from 42174. These
        /// are the names that appear in SQL text, such as the WHERE clause SelectID writes.
        /// </summary>
        public new const string _CL_CoverPage_001 = "CL042175";
        public new const string _CL_CoverPage_002 = "CL042176";
        public new const string _CL_CoverPage_003 = "CL042177";
        public new const string _CL_CoverPage_004 = "CL042178";
        public new const string _CL_CoverPage_005 = "CL042179";
        public new const string _CL_CoverPage_006 = "CL042180";
        public new const string _CL_CoverPage_007 = "CL042181";
        public new const string _CL_CoverPage_008 = "CL042182";
        public new const string _CL_CoverPage_009 = "CL042183";
        public new const string _CL_CoverPage_010 = "CL042184";
        public new const string _CL_CoverPage_011 = "CL042185";
        public new const string _CL_CoverPage_012 = "CL042186";
        public new const string _CL_CoverPage_013 = "CL042187";
        public new const string _CL_CoverPage_014 = "CL042188";
        public new const string _CL_CoverPage_015 = "CL042189";
        public new const string _CL_CoverPage_016 = "CL042190";
        public new const string _CL_CoverPage_017 = "CL042191";
        public new const string _CL_CoverPage_018 = "CL042192";
        public new const string _CL_CoverPage_019 = "CL042193";
        public new const string _CL_CoverPage_020 = "CL042194";
        public new const string _CL_CoverPage_021 = "CL042195";
        public new const string _CL_CoverPage_022 = "CL042196";
        public new const string _CL_CoverPage_023 = "CL042197";
        public new const string _CL_CoverPage_024 = "CL042198";
        public new const string _CL_CoverPage_025 = "CL042199";
        public new const string _CL_CoverPage_026 = "CL042200";
        public new const string _CL_CoverPage_027 = "CL042201";
        public new const string _CL_CoverPage_028 = "CL042202";
        public new const string _CL_CoverPage_029 = "CL042203";
        public new const string _CL_CoverPage_030 = "CL042204";
        public new const string _CL_CoverPage_031 = "CL042205";
        public new const string _CL_CoverPage_032 = "CL042206";
        public new const string _CL_CoverPage_033 = "CL042207";
        public new const string _CL_CoverPage_034 = "CL042208";
        public new const string _CL_CoverPage_035 = "CL042209";
        public new const string _CL_CoverPage_036 = "CL042210";
        public new const string _CL_CoverPage_037 = "CL042211";
        public new const string _CL_CoverPage_038 = "CL042212";
        public new const string _CL_CoverPage_039 = "CL042213";
        public new const string _CL_CoverPage_040 = "CL042214";
        public new const string _CL_CoverPage_Identity = "CL042215";
        public new const string _CL_CoverPage_RptId = "CL042216";


        #region Column Descriptor Objects

        /// <summary>
        /// Each descriptor property follows the same pattern: build on first read from the id, the
        /// column name and the property name, then return the cached instance. The third argument
        /// repeats the property's own name, so renaming a property means changing that string too.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_007
        {
            get
            {
                // The null check is the only guard. Once set, the field is never replaced here, so
                // every later read returns the first instance created.
                if (_CoverPage_007 == null) _CoverPage_007 = base.CreateDescDateTime(_ID_CoverPage_007, _CL_CoverPage_007, "CoverPage_007");
                return _CoverPage_007;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_014
        {
            get
            {
                if (_CoverPage_014 == null) _CoverPage_014 = base.CreateDescDateTime(_ID_CoverPage_014, _CL_CoverPage_014, "CoverPage_014");
                return _CoverPage_014;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_015
        {
            get
            {
                if (_CoverPage_015 == null) _CoverPage_015 = base.CreateDescDateTime(_ID_CoverPage_015, _CL_CoverPage_015, "CoverPage_015");
                return _CoverPage_015;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_016
        {
            get
            {
                if (_CoverPage_016 == null) _CoverPage_016 = base.CreateDescDateTime(_ID_CoverPage_016, _CL_CoverPage_016, "CoverPage_016");
                return _CoverPage_016;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_017
        {
            get
            {
                if (_CoverPage_017 == null) _CoverPage_017 = base.CreateDescDateTime(_ID_CoverPage_017, _CL_CoverPage_017, "CoverPage_017");
                return _CoverPage_017;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime CoverPage_033
        {
            get
            {
                if (_CoverPage_033 == null) _CoverPage_033 = base.CreateDescDateTime(_ID_CoverPage_033, _CL_CoverPage_033, "CoverPage_033");
                return _CoverPage_033;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CoverPage_032
        {
            get
            {
                // Integer columns use CreateDescInteger, which takes no trailing numeric argument,
                // unlike the string factory.
                if (_CoverPage_032 == null) _CoverPage_032 = base.CreateDescInteger(_ID_CoverPage_032, _CL_CoverPage_032, "CoverPage_032");
                return _CoverPage_032;
            }
        }

        /// <summary>
        /// The only column marked [IdentityKey], and the only one built through
        /// CreateDescInteger_Identity rather than the plain integer factory.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger CoverPage_Identity
        {
            get
            {
                if (_CoverPage_Identity == null) _CoverPage_Identity = base.CreateDescInteger_Identity(_ID_CoverPage_Identity, _CL_CoverPage_Identity, "CoverPage_Identity");
                return _CoverPage_Identity;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger CoverPage_RptId
        {
            get
            {
                // RptId is a plain integer descriptor. Its column name, CL042216, is the one
                // SelectID filters on.
                if (_CoverPage_RptId == null) _CoverPage_RptId = base.CreateDescInteger(_ID_CoverPage_RptId, _CL_CoverPage_RptId, "CoverPage_RptId");
                return _CoverPage_RptId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_001
        {
            get
            {
                // String descriptors take one more numeric argument after the name, 3 here. It
                // differs by column, from 1 up to 90 for CoverPage_005, so it should be copied
                // with care when columns are added.
                if (_CoverPage_001 == null) _CoverPage_001 = base.CreateDescString(_ID_CoverPage_001, _CL_CoverPage_001, "CoverPage_001", 3);
                return _CoverPage_001;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_002
        {
            get
            {
                if (_CoverPage_002 == null) _CoverPage_002 = base.CreateDescString(_ID_CoverPage_002, _CL_CoverPage_002, "CoverPage_002", 4);
                return _CoverPage_002;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_003
        {
            get
            {
                if (_CoverPage_003 == null) _CoverPage_003 = base.CreateDescString(_ID_CoverPage_003, _CL_CoverPage_003, "CoverPage_003", 12);
                return _CoverPage_003;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_004
        {
            get
            {
                if (_CoverPage_004 == null) _CoverPage_004 = base.CreateDescString(_ID_CoverPage_004, _CL_CoverPage_004, "CoverPage_004", 3);
                return _CoverPage_004;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_005
        {
            get
            {
                if (_CoverPage_005 == null) _CoverPage_005 = base.CreateDescString(_ID_CoverPage_005, _CL_CoverPage_005, "CoverPage_005", 90);
                return _CoverPage_005;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_006
        {
            get
            {
                // Several string columns take 1 as their numeric argument (006, 018 to 024, 028,
                // 030 and 031). Apart from their ids and names, their getters are identical.
                if (_CoverPage_006 == null) _CoverPage_006 = base.CreateDescString(_ID_CoverPage_006, _CL_CoverPage_006, "CoverPage_006", 1);
                return _CoverPage_006;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_008
        {
            get
            {
                if (_CoverPage_008 == null) _CoverPage_008 = base.CreateDescString(_ID_CoverPage_008, _CL_CoverPage_008, "CoverPage_008", 4);
                return _CoverPage_008;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_009
        {
            get
            {
                if (_CoverPage_009 == null) _CoverPage_009 = base.CreateDescString(_ID_CoverPage_009, _CL_CoverPage_009, "CoverPage_009", 45);
                return _CoverPage_009;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_010
        {
            get
            {
                if (_CoverPage_010 == null) _CoverPage_010 = base.CreateDescString(_ID_CoverPage_010, _CL_CoverPage_010, "CoverPage_010", 45);
                return _CoverPage_010;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_011
        {
            get
            {
                if (_CoverPage_011 == null) _CoverPage_011 = base.CreateDescString(_ID_CoverPage_011, _CL_CoverPage_011, "CoverPage_011", 30);
                return _CoverPage_011;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_012
        {
            get
            {
                if (_CoverPage_012 == null) _CoverPage_012 = base.CreateDescString(_ID_CoverPage_012, _CL_CoverPage_012, "CoverPage_012", 2);
                return _CoverPage_012;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_013
        {
            get
            {
                if (_CoverPage_013 == null) _CoverPage_013 = base.CreateDescString(_ID_CoverPage_013, _CL_CoverPage_013, "CoverPage_013", 10);
                return _CoverPage_013;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_018
        {
            get
            {
                if (_CoverPage_018 == null) _CoverPage_018 = base.CreateDescString(_ID_CoverPage_018, _CL_CoverPage_018, "CoverPage_018", 1);
                return _CoverPage_018;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_019
        {
            get
            {
                if (_CoverPage_019 == null) _CoverPage_019 = base.CreateDescString(_ID_CoverPage_019, _CL_CoverPage_019, "CoverPage_019", 1);
                return _CoverPage_019;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_020
        {
            get
            {
                if (_CoverPage_020 == null) _CoverPage_020 = base.CreateDescString(_ID_CoverPage_020, _CL_CoverPage_020, "CoverPage_020", 1);
                return _CoverPage_020;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_021
        {
            get
            {
                if (_CoverPage_021 == null) _CoverPage_021 = base.CreateDescString(_ID_CoverPage_021, _CL_CoverPage_021, "CoverPage_021", 1);
                return _CoverPage_021;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_022
        {
            get
            {
                if (_CoverPage_022 == null) _CoverPage_022 = base.CreateDescString(_ID_CoverPage_022, _CL_CoverPage_022, "CoverPage_022", 1);
                return _CoverPage_022;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_023
        {
            get
            {
                if (_CoverPage_023 == null) _CoverPage_023 = base.CreateDescString(_ID_CoverPage_023, _CL_CoverPage_023, "CoverPage_023", 1);
                return _CoverPage_023;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_024
        {
            get
            {
                if (_CoverPage_024 == null) _CoverPage_024 = base.CreateDescString(_ID_CoverPage_024, _CL_CoverPage_024, "CoverPage_024", 1);
                return _CoverPage_024;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_025
        {
            get
            {
                // Columns 025, 026 and 029 share the value 40. Column 027 has 20.
                if (_CoverPage_025 == null) _CoverPage_025 = base.CreateDescString(_ID_CoverPage_025, _CL_CoverPage_025, "CoverPage_025", 40);
                return _CoverPage_025;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_026
        {
            get
            {
                if (_CoverPage_026 == null) _CoverPage_026 = base.CreateDescString(_ID_CoverPage_026, _CL_CoverPage_026, "CoverPage_026", 40);
                return _CoverPage_026;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_027
        {
            get
            {
                if (_CoverPage_027 == null) _CoverPage_027 = base.CreateDescString(_ID_CoverPage_027, _CL_CoverPage_027, "CoverPage_027", 20);
                return _CoverPage_027;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_028
        {
            get
            {
                if (_CoverPage_028 == null) _CoverPage_028 = base.CreateDescString(_ID_CoverPage_028, _CL_CoverPage_028, "CoverPage_028", 1);
                return _CoverPage_028;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_029
        {
            get
            {
                if (_CoverPage_029 == null) _CoverPage_029 = base.CreateDescString(_ID_CoverPage_029, _CL_CoverPage_029, "CoverPage_029", 40);
                return _CoverPage_029;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_030
        {
            get
            {
                if (_CoverPage_030 == null) _CoverPage_030 = base.CreateDescString(_ID_CoverPage_030, _CL_CoverPage_030, "CoverPage_030", 1);
                return _CoverPage_030;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_031
        {
            get
            {
                if (_CoverPage_031 == null) _CoverPage_031 = base.CreateDescString(_ID_CoverPage_031, _CL_CoverPage_031, "CoverPage_031", 1);
                return _CoverPage_031;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_034
        {
            get
            {
                if (_CoverPage_034 == null) _CoverPage_034 = base.CreateDescString(_ID_CoverPage_034, _CL_CoverPage_034, "CoverPage_034", 45);
                return _CoverPage_034;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_035
        {
            get
            {
                if (_CoverPage_035 == null) _CoverPage_035 = base.CreateDescString(_ID_CoverPage_035, _CL_CoverPage_035, "CoverPage_035", 30);
                return _CoverPage_035;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_036
        {
            get
            {
                if (_CoverPage_036 == null) _CoverPage_036 = base.CreateDescString(_ID_CoverPage_036, _CL_CoverPage_036, "CoverPage_036", 45);
                return _CoverPage_036;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_037
        {
            get
            {
                if (_CoverPage_037 == null) _CoverPage_037 = base.CreateDescString(_ID_CoverPage_037, _CL_CoverPage_037, "CoverPage_037", 30);
                return _CoverPage_037;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_038
        {
            get
            {
                if (_CoverPage_038 == null) _CoverPage_038 = base.CreateDescString(_ID_CoverPage_038, _CL_CoverPage_038, "CoverPage_038", 30);
                return _CoverPage_038;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_039
        {
            get
            {
                if (_CoverPage_039 == null) _CoverPage_039 = base.CreateDescString(_ID_CoverPage_039, _CL_CoverPage_039, "CoverPage_039", 2);
                return _CoverPage_039;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CoverPage_040
        {
            get
            {
                // The last column getter. CoverPage_040 takes id 42214, the final numbered id
                // before Identity and RptId.
                if (_CoverPage_040 == null) _CoverPage_040 = base.CreateDescString(_ID_CoverPage_040, _CL_CoverPage_040, "CoverPage_040", 45);
                return _CoverPage_040;
            }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// All four constructors forward their arguments to the base unchanged. They differ only in
        /// whether a specific ExtCore_SqlDatabase and a flgSelect flag are supplied.
        /// </summary>
        public TrlCore_SqlTable_LA_COVERPAGE(TrlCore_Context context) : base(context) {}
        public TrlCore_SqlTable_LA_COVERPAGE(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {}
        public TrlCore_SqlTable_LA_COVERPAGE(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
        public TrlCore_SqlTable_LA_COVERPAGE(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {}

        #endregion

        /// <summary>
        /// Builds no descriptors itself. Creation is handed to SelectAll on the base class, and
        /// whatever descriptors that call leaves in place come from there rather than from the lazy
        /// getters above.
        /// </summary>
        public override void CreateDescriptors()
        {
            SelectAll();
        }

        /// <summary>
        /// Gives the base class the members of the runtime type, so a subclass of this table
        /// contributes its own members too.
        /// </summary>
        [AutoUpdate()]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetProperties() with no flags returns public properties only, including the
            // [ColumnDescriptor] ones. The field call asks for public and non-public instance
            // fields, so it includes the protected backing fields. Static members are excluded, so
            // the const ids and names and _StaticData are left out.
            return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// An empty override, so this table registers no references to other tables.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Returns the generated SQL text and also leaves it in strSql and the filter in strWhere,
        /// which are fields on the base. A later query on the same object starts from that state.
        /// For intId = 5 the filter is "CL042216=5", which compares against the RptId column.
        /// </summary>
        public string SelectID(int intId)
        {
            // Builds the filter by concatenating the integer, with no quoting, so a negative id
            // gives text such as "CL042216=-5".
            strWhere = "CL042216=" + intId.ToString();
            // Must run after strWhere is assigned, because SetSqlSelect reads it to build strSql.
            // Returning strSql before this call would give the text of an earlier query.
            SetSqlSelect();
            return strSql;
        }

        #region Class Core Methods - Defaults, Trace, SetTableInfo
        // ***************************************************************************
        // Procedure:	SetTableInfo
        //				Class specific table information
        //
        // ***************************************************************************
        public override void SetTableInfo()
        {
            // TableName and TableId come from the same number, 42174, and ViewName, DisplayName
            // and SymbolicName are other labels for this one table. Changing one without the
            // others breaks the pairing with the column ids and names above.
            this.TableName = "TB042174";
            this.TableId = 42174;
            this.ViewName = "LA_CoverPage";
            this.DisplayName = "LA Cover Page";
            this.SymbolicName = "LACoverPage";
            this.TriggersSupplied = true;
            // Adds the two application modes this table belongs to, going through AddIfNeeded
            // rather than a plain add.
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);
            // Runs last, after every table property and mode above has been assigned, so
            // SqlInitialize works from the completed table information.
            SqlInitialize();
        }	// End of SetTableInfo Method
        #endregion
    }	// End class - TrlCore_SqlTable_LA_COVERPAGE

    #endregion


}
