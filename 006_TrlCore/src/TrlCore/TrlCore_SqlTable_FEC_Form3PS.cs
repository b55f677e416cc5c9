/*
 * Describes one SQL table to the ExtCore table framework: its table name and ID, view and display
 * names, application modes, and 92 column descriptors, namely an identity key, a report ID, two
 * strings, 86 decimals and two date-times. Each column is a property that builds its descriptor on
 * first read from two constants, a numeric ID and a CL-prefixed name, and keeps returning that
 * same object afterwards. SetTableInfo and DefineConstraints pass the table-level settings and the
 * one foreign key to the base class, and GetReflectionInfo hands it this type's properties and
 * instance fields. DeleteRowsForReport builds a separate instance to delete every row tied to one
 * report ID through a given connection.
 */
using System;

using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Both attributes come from ExtCore, and AutoUpdate also marks the two members in the
    /// Autoupdate region. Apart from the shared StaticData holder, every field this class declares
    /// is a column descriptor or a constant, and all table-wide settings go into inherited members
    /// through the overrides below.
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_FEC_Form3PS : TrlCore_SqlTable
    {
        #region TrlCore_SqlTable_FEC_Form3PS
        #region Class Constructor
        /// <summary>
        /// Every constructor only forwards its arguments to the matching base constructor and
        /// builds none of the column descriptors itself. Any setup work therefore happens in the
        /// base class. This overload takes the context alone.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3PS(TrlCore_Context context) : base(context)
        {
            // Do Nothing
        }

        /// <summary>
        /// Passes the flgSelect flag to the base unchanged. DeleteRowsForReport builds its local
        /// instance through this overload, with true.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3PS(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
            // Do Nothing
        }

        /// <summary>
        /// Adds an explicit ExtCore_SqlDatabase, handed to the base as is, for callers that already
        /// hold one.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3PS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
            // Do Nothing
        }

        /// <summary>
        /// Combines the database and flgSelect arguments, and like the other three overloads it
        /// adds nothing beyond the base call.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3PS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
            // Do Nothing
        }
        #endregion

        #region Context
        /// <summary>
        /// Hides the base context with a typed view of the same object. Because it is declared with
        /// new rather than as an override, code that holds this table through a base-class
        /// reference still reaches the base property and gets the untyped value.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                // The cast returns the object held in base.context. It throws InvalidCastException
                // if that object is not a TrlCore_Context or a type derived from it.
                return (TrlCore_Context)base.context;
            }
        }
        #endregion

        #region Table Layout Information
        #region Table Fields
        /// <summary>
        /// A single instance shared by every object of this class, created when the type is first
        /// initialized. Being readonly only fixes the reference, so the field can never be pointed
        /// at a different object after that.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Returns the shared static object rather than a per-instance one, so each instance, and
        /// any base code that calls this override, sees the same StaticData object for this table
        /// type.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }

        #region Descriptor Initialization
        /// <summary>
        /// Backing field for the F3PS_089 descriptor, null until the getter first runs. Because it
        /// is protected, a subclass that assigns it before the first read would have its own object
        /// returned, and the getter would then create nothing.
        /// </summary>
        protected ExtCore_DescDateTime _F3PS_089;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F3PS_089
        {
            get
            {
                // The first read creates the descriptor and stores it, and every later read on
                // this instance skips the factory and returns the stored object. This column uses
                // ID 20707 and name CL020707.
                if (_F3PS_089 == null)
                {
                    // The date-time columns 089 and 090 are declared first in this region, yet
                    // their IDs, 20707 and 20708, are the two highest in the table. Declaration
                    // order here therefore does not follow ID order, and code that needs column
                    // order should use the constants, not the position in this file.
                    _F3PS_089 = CreateDescDateTime(_ID_F3PS_089, _CL_F3PS_089, "F3PS_089");
                }
                return _F3PS_089;
            }
        }

        /// <summary>
        /// Follows the same pattern as F3PS_089 with CreateDescDateTime. Its ID, 20708, is the last
        /// one in the table's consecutive block.
        /// </summary>
        protected ExtCore_DescDateTime _F3PS_090;
        [ColumnDescriptor]
        public ExtCore_DescDateTime F3PS_090
        {
            get
            {
                if (_F3PS_090 == null)
                {
                    _F3PS_090 = CreateDescDateTime(_ID_F3PS_090, _CL_F3PS_090, "F3PS_090");
                }
                return _F3PS_090;
            }
        }

        /// <summary>
        /// Starts the 86 decimal columns, 003 through 088. CreateDescDecimal builds each one with
        /// only the ID, the CL name and the property name, and the IDs rise by one from 20621 here
        /// to 20706 for F3PS_088.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_003;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_003
        {
            get
            {
                if (_F3PS_003 == null)
                {
                    // Reads both constants by name rather than as literals, so renumbering a
                    // column means editing only its _ID_ and _CL_ constants in the Column
                    // Information region, and this getter needs no change.
                    _F3PS_003 = CreateDescDecimal(_ID_F3PS_003, _CL_F3PS_003, "F3PS_003");
                }
                return _F3PS_003;
            }
        }

        /// <summary>
        /// Every decimal column has the same shape: a protected ExtCore_DescDecimal field, a public
        /// property marked ColumnDescriptor, and a getter that builds the descriptor once. Only the
        /// three-digit number in the names, constants and string differs.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_004;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_004
        {
            get
            {
                if (_F3PS_004 == null)
                {
                    _F3PS_004 = CreateDescDecimal(_ID_F3PS_004, _CL_F3PS_004, "F3PS_004");
                }
                return _F3PS_004;
            }
        }

        protected ExtCore_DescDecimal _F3PS_005;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_005
        {
            get
            {
                if (_F3PS_005 == null)
                {
                    _F3PS_005 = CreateDescDecimal(_ID_F3PS_005, _CL_F3PS_005, "F3PS_005");
                }
                return _F3PS_005;
            }
        }

        protected ExtCore_DescDecimal _F3PS_006;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_006
        {
            get
            {
                if (_F3PS_006 == null)
                {
                    _F3PS_006 = CreateDescDecimal(_ID_F3PS_006, _CL_F3PS_006, "F3PS_006");
                }
                return _F3PS_006;
            }
        }

        protected ExtCore_DescDecimal _F3PS_007;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_007
        {
            get
            {
                if (_F3PS_007 == null)
                {
                    _F3PS_007 = CreateDescDecimal(_ID_F3PS_007, _CL_F3PS_007, "F3PS_007");
                }
                return _F3PS_007;
            }
        }

        protected ExtCore_DescDecimal _F3PS_008;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_008
        {
            get
            {
                if (_F3PS_008 == null)
                {
                    _F3PS_008 = CreateDescDecimal(_ID_F3PS_008, _CL_F3PS_008, "F3PS_008");
                }
                return _F3PS_008;
            }
        }

        protected ExtCore_DescDecimal _F3PS_009;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_009
        {
            get
            {
                if (_F3PS_009 == null)
                {
                    _F3PS_009 = CreateDescDecimal(_ID_F3PS_009, _CL_F3PS_009, "F3PS_009");
                }
                return _F3PS_009;
            }
        }

        /// <summary>
        /// For any numbered column NNN, the ID is 20618 plus NNN. Here 20618 + 10 = 20628, which
        /// matches _ID_F3PS_010, and the same sum gives 20621 for F3PS_003 and 20706 for F3PS_088.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_010;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_010
        {
            get
            {
                if (_F3PS_010 == null)
                {
                    _F3PS_010 = CreateDescDecimal(_ID_F3PS_010, _CL_F3PS_010, "F3PS_010");
                }
                return _F3PS_010;
            }
        }

        protected ExtCore_DescDecimal _F3PS_011;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_011
        {
            get
            {
                if (_F3PS_011 == null)
                {
                    _F3PS_011 = CreateDescDecimal(_ID_F3PS_011, _CL_F3PS_011, "F3PS_011");
                }
                return _F3PS_011;
            }
        }

        protected ExtCore_DescDecimal _F3PS_012;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_012
        {
            get
            {
                if (_F3PS_012 == null)
                {
                    _F3PS_012 = CreateDescDecimal(_ID_F3PS_012, _CL_F3PS_012, "F3PS_012");
                }
                return _F3PS_012;
            }
        }

        protected ExtCore_DescDecimal _F3PS_013;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_013
        {
            get
            {
                if (_F3PS_013 == null)
                {
                    _F3PS_013 = CreateDescDecimal(_ID_F3PS_013, _CL_F3PS_013, "F3PS_013");
                }
                return _F3PS_013;
            }
        }

        protected ExtCore_DescDecimal _F3PS_014;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_014
        {
            get
            {
                if (_F3PS_014 == null)
                {
                    _F3PS_014 = CreateDescDecimal(_ID_F3PS_014, _CL_F3PS_014, "F3PS_014");
                }
                return _F3PS_014;
            }
        }

        protected ExtCore_DescDecimal _F3PS_015;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_015
        {
            get
            {
                if (_F3PS_015 == null)
                {
                    _F3PS_015 = CreateDescDecimal(_ID_F3PS_015, _CL_F3PS_015, "F3PS_015");
                }
                return _F3PS_015;
            }
        }

        /// <summary>
        /// Worked through for this column: 20618 + 16 = 20634 for the ID, and the CL name is "CL"
        /// followed by those digits padded to six, "CL020634".
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_016;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_016
        {
            get
            {
                if (_F3PS_016 == null)
                {
                    _F3PS_016 = CreateDescDecimal(_ID_F3PS_016, _CL_F3PS_016, "F3PS_016");
                }
                return _F3PS_016;
            }
        }

        protected ExtCore_DescDecimal _F3PS_017;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_017
        {
            get
            {
                if (_F3PS_017 == null)
                {
                    _F3PS_017 = CreateDescDecimal(_ID_F3PS_017, _CL_F3PS_017, "F3PS_017");
                }
                return _F3PS_017;
            }
        }

        protected ExtCore_DescDecimal _F3PS_018;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_018
        {
            get
            {
                if (_F3PS_018 == null)
                {
                    _F3PS_018 = CreateDescDecimal(_ID_F3PS_018, _CL_F3PS_018, "F3PS_018");
                }
                return _F3PS_018;
            }
        }

        protected ExtCore_DescDecimal _F3PS_019;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_019
        {
            get
            {
                if (_F3PS_019 == null)
                {
                    _F3PS_019 = CreateDescDecimal(_ID_F3PS_019, _CL_F3PS_019, "F3PS_019");
                }
                return _F3PS_019;
            }
        }

        protected ExtCore_DescDecimal _F3PS_020;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_020
        {
            get
            {
                if (_F3PS_020 == null)
                {
                    // The third argument is the property name written as a string. Every
                    // descriptor in this region follows that rule, so "F3PS_020" goes with ID
                    // 20638 and CL020638.
                    _F3PS_020 = CreateDescDecimal(_ID_F3PS_020, _CL_F3PS_020, "F3PS_020");
                }
                return _F3PS_020;
            }
        }

        protected ExtCore_DescDecimal _F3PS_021;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_021
        {
            get
            {
                if (_F3PS_021 == null)
                {
                    _F3PS_021 = CreateDescDecimal(_ID_F3PS_021, _CL_F3PS_021, "F3PS_021");
                }
                return _F3PS_021;
            }
        }

        protected ExtCore_DescDecimal _F3PS_022;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_022
        {
            get
            {
                if (_F3PS_022 == null)
                {
                    _F3PS_022 = CreateDescDecimal(_ID_F3PS_022, _CL_F3PS_022, "F3PS_022");
                }
                return _F3PS_022;
            }
        }

        protected ExtCore_DescDecimal _F3PS_023;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_023
        {
            get
            {
                if (_F3PS_023 == null)
                {
                    _F3PS_023 = CreateDescDecimal(_ID_F3PS_023, _CL_F3PS_023, "F3PS_023");
                }
                return _F3PS_023;
            }
        }

        protected ExtCore_DescDecimal _F3PS_024;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_024
        {
            get
            {
                if (_F3PS_024 == null)
                {
                    _F3PS_024 = CreateDescDecimal(_ID_F3PS_024, _CL_F3PS_024, "F3PS_024");
                }
                return _F3PS_024;
            }
        }

        protected ExtCore_DescDecimal _F3PS_025;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_025
        {
            get
            {
                if (_F3PS_025 == null)
                {
                    _F3PS_025 = CreateDescDecimal(_ID_F3PS_025, _CL_F3PS_025, "F3PS_025");
                }
                return _F3PS_025;
            }
        }

        protected ExtCore_DescDecimal _F3PS_026;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_026
        {
            get
            {
                if (_F3PS_026 == null)
                {
                    _F3PS_026 = CreateDescDecimal(_ID_F3PS_026, _CL_F3PS_026, "F3PS_026");
                }
                return _F3PS_026;
            }
        }

        protected ExtCore_DescDecimal _F3PS_027;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_027
        {
            get
            {
                if (_F3PS_027 == null)
                {
                    _F3PS_027 = CreateDescDecimal(_ID_F3PS_027, _CL_F3PS_027, "F3PS_027");
                }
                return _F3PS_027;
            }
        }

        protected ExtCore_DescDecimal _F3PS_028;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_028
        {
            get
            {
                if (_F3PS_028 == null)
                {
                    _F3PS_028 = CreateDescDecimal(_ID_F3PS_028, _CL_F3PS_028, "F3PS_028");
                }
                return _F3PS_028;
            }
        }

        protected ExtCore_DescDecimal _F3PS_029;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_029
        {
            get
            {
                if (_F3PS_029 == null)
                {
                    _F3PS_029 = CreateDescDecimal(_ID_F3PS_029, _CL_F3PS_029, "F3PS_029");
                }
                return _F3PS_029;
            }
        }

        protected ExtCore_DescDecimal _F3PS_030;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_030
        {
            get
            {
                if (_F3PS_030 == null)
                {
                    _F3PS_030 = CreateDescDecimal(_ID_F3PS_030, _CL_F3PS_030, "F3PS_030");
                }
                return _F3PS_030;
            }
        }

        protected ExtCore_DescDecimal _F3PS_031;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_031
        {
            get
            {
                if (_F3PS_031 == null)
                {
                    _F3PS_031 = CreateDescDecimal(_ID_F3PS_031, _CL_F3PS_031, "F3PS_031");
                }
                return _F3PS_031;
            }
        }

        protected ExtCore_DescDecimal _F3PS_032;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_032
        {
            get
            {
                if (_F3PS_032 == null)
                {
                    _F3PS_032 = CreateDescDecimal(_ID_F3PS_032, _CL_F3PS_032, "F3PS_032");
                }
                return _F3PS_032;
            }
        }

        protected ExtCore_DescDecimal _F3PS_033;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_033
        {
            get
            {
                if (_F3PS_033 == null)
                {
                    _F3PS_033 = CreateDescDecimal(_ID_F3PS_033, _CL_F3PS_033, "F3PS_033");
                }
                return _F3PS_033;
            }
        }

        protected ExtCore_DescDecimal _F3PS_034;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_034
        {
            get
            {
                if (_F3PS_034 == null)
                {
                    _F3PS_034 = CreateDescDecimal(_ID_F3PS_034, _CL_F3PS_034, "F3PS_034");
                }
                return _F3PS_034;
            }
        }

        protected ExtCore_DescDecimal _F3PS_035;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_035
        {
            get
            {
                if (_F3PS_035 == null)
                {
                    _F3PS_035 = CreateDescDecimal(_ID_F3PS_035, _CL_F3PS_035, "F3PS_035");
                }
                return _F3PS_035;
            }
        }

        /// <summary>
        /// Because descriptors are created on first read, an instance that never reads F3PS_036
        /// never calls CreateDescDecimal for it. Only the members that reach a getter, such as
        /// DefineConstraints and DeleteRowsForReport for F3PS_RptId, force a creation.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_036;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_036
        {
            get
            {
                if (_F3PS_036 == null)
                {
                    _F3PS_036 = CreateDescDecimal(_ID_F3PS_036, _CL_F3PS_036, "F3PS_036");
                }
                return _F3PS_036;
            }
        }

        protected ExtCore_DescDecimal _F3PS_037;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_037
        {
            get
            {
                if (_F3PS_037 == null)
                {
                    _F3PS_037 = CreateDescDecimal(_ID_F3PS_037, _CL_F3PS_037, "F3PS_037");
                }
                return _F3PS_037;
            }
        }

        protected ExtCore_DescDecimal _F3PS_038;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_038
        {
            get
            {
                if (_F3PS_038 == null)
                {
                    _F3PS_038 = CreateDescDecimal(_ID_F3PS_038, _CL_F3PS_038, "F3PS_038");
                }
                return _F3PS_038;
            }
        }

        protected ExtCore_DescDecimal _F3PS_039;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_039
        {
            get
            {
                if (_F3PS_039 == null)
                {
                    _F3PS_039 = CreateDescDecimal(_ID_F3PS_039, _CL_F3PS_039, "F3PS_039");
                }
                return _F3PS_039;
            }
        }

        protected ExtCore_DescDecimal _F3PS_040;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_040
        {
            get
            {
                if (_F3PS_040 == null)
                {
                    _F3PS_040 = CreateDescDecimal(_ID_F3PS_040, _CL_F3PS_040, "F3PS_040");
                }
                return _F3PS_040;
            }
        }

        protected ExtCore_DescDecimal _F3PS_041;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_041
        {
            get
            {
                if (_F3PS_041 == null)
                {
                    _F3PS_041 = CreateDescDecimal(_ID_F3PS_041, _CL_F3PS_041, "F3PS_041");
                }
                return _F3PS_041;
            }
        }

        protected ExtCore_DescDecimal _F3PS_042;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_042
        {
            get
            {
                if (_F3PS_042 == null)
                {
                    _F3PS_042 = CreateDescDecimal(_ID_F3PS_042, _CL_F3PS_042, "F3PS_042");
                }
                return _F3PS_042;
            }
        }

        protected ExtCore_DescDecimal _F3PS_043;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_043
        {
            get
            {
                if (_F3PS_043 == null)
                {
                    _F3PS_043 = CreateDescDecimal(_ID_F3PS_043, _CL_F3PS_043, "F3PS_043");
                }
                return _F3PS_043;
            }
        }

        protected ExtCore_DescDecimal _F3PS_044;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_044
        {
            get
            {
                if (_F3PS_044 == null)
                {
                    _F3PS_044 = CreateDescDecimal(_ID_F3PS_044, _CL_F3PS_044, "F3PS_044");
                }
                return _F3PS_044;
            }
        }

        protected ExtCore_DescDecimal _F3PS_045;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_045
        {
            get
            {
                if (_F3PS_045 == null)
                {
                    _F3PS_045 = CreateDescDecimal(_ID_F3PS_045, _CL_F3PS_045, "F3PS_045");
                }
                return _F3PS_045;
            }
        }

        /// <summary>
        /// When adding or copying a column block, change all five spots together: the field name,
        /// the property name, both constants and the string. A block that pairs, for example,
        /// _F3PS_046 with _ID_F3PS_047 would bind this property to another column's identifiers
        /// without any compile error.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_046;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_046
        {
            get
            {
                if (_F3PS_046 == null)
                {
                    _F3PS_046 = CreateDescDecimal(_ID_F3PS_046, _CL_F3PS_046, "F3PS_046");
                }
                return _F3PS_046;
            }
        }

        protected ExtCore_DescDecimal _F3PS_047;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_047
        {
            get
            {
                if (_F3PS_047 == null)
                {
                    _F3PS_047 = CreateDescDecimal(_ID_F3PS_047, _CL_F3PS_047, "F3PS_047");
                }
                return _F3PS_047;
            }
        }

        protected ExtCore_DescDecimal _F3PS_048;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_048
        {
            get
            {
                if (_F3PS_048 == null)
                {
                    _F3PS_048 = CreateDescDecimal(_ID_F3PS_048, _CL_F3PS_048, "F3PS_048");
                }
                return _F3PS_048;
            }
        }

        protected ExtCore_DescDecimal _F3PS_049;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_049
        {
            get
            {
                if (_F3PS_049 == null)
                {
                    _F3PS_049 = CreateDescDecimal(_ID_F3PS_049, _CL_F3PS_049, "F3PS_049");
                }
                return _F3PS_049;
            }
        }

        /// <summary>
        /// For F3PS_050, 20618 + 50 = 20668 gives the ID, and the CL name is "CL020668", the same
        /// digits with a leading zero after the prefix.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_050;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_050
        {
            get
            {
                if (_F3PS_050 == null)
                {
                    _F3PS_050 = CreateDescDecimal(_ID_F3PS_050, _CL_F3PS_050, "F3PS_050");
                }
                return _F3PS_050;
            }
        }

        protected ExtCore_DescDecimal _F3PS_051;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_051
        {
            get
            {
                if (_F3PS_051 == null)
                {
                    _F3PS_051 = CreateDescDecimal(_ID_F3PS_051, _CL_F3PS_051, "F3PS_051");
                }
                return _F3PS_051;
            }
        }

        protected ExtCore_DescDecimal _F3PS_052;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_052
        {
            get
            {
                if (_F3PS_052 == null)
                {
                    _F3PS_052 = CreateDescDecimal(_ID_F3PS_052, _CL_F3PS_052, "F3PS_052");
                }
                return _F3PS_052;
            }
        }

        protected ExtCore_DescDecimal _F3PS_053;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_053
        {
            get
            {
                if (_F3PS_053 == null)
                {
                    _F3PS_053 = CreateDescDecimal(_ID_F3PS_053, _CL_F3PS_053, "F3PS_053");
                }
                return _F3PS_053;
            }
        }

        protected ExtCore_DescDecimal _F3PS_054;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_054
        {
            get
            {
                if (_F3PS_054 == null)
                {
                    _F3PS_054 = CreateDescDecimal(_ID_F3PS_054, _CL_F3PS_054, "F3PS_054");
                }
                return _F3PS_054;
            }
        }

        protected ExtCore_DescDecimal _F3PS_055;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_055
        {
            get
            {
                if (_F3PS_055 == null)
                {
                    _F3PS_055 = CreateDescDecimal(_ID_F3PS_055, _CL_F3PS_055, "F3PS_055");
                }
                return _F3PS_055;
            }
        }

        protected ExtCore_DescDecimal _F3PS_056;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_056
        {
            get
            {
                if (_F3PS_056 == null)
                {
                    _F3PS_056 = CreateDescDecimal(_ID_F3PS_056, _CL_F3PS_056, "F3PS_056");
                }
                return _F3PS_056;
            }
        }

        protected ExtCore_DescDecimal _F3PS_057;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_057
        {
            get
            {
                if (_F3PS_057 == null)
                {
                    _F3PS_057 = CreateDescDecimal(_ID_F3PS_057, _CL_F3PS_057, "F3PS_057");
                }
                return _F3PS_057;
            }
        }

        protected ExtCore_DescDecimal _F3PS_058;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_058
        {
            get
            {
                if (_F3PS_058 == null)
                {
                    _F3PS_058 = CreateDescDecimal(_ID_F3PS_058, _CL_F3PS_058, "F3PS_058");
                }
                return _F3PS_058;
            }
        }

        protected ExtCore_DescDecimal _F3PS_059;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_059
        {
            get
            {
                if (_F3PS_059 == null)
                {
                    _F3PS_059 = CreateDescDecimal(_ID_F3PS_059, _CL_F3PS_059, "F3PS_059");
                }
                return _F3PS_059;
            }
        }

        protected ExtCore_DescDecimal _F3PS_060;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_060
        {
            get
            {
                if (_F3PS_060 == null)
                {
                    _F3PS_060 = CreateDescDecimal(_ID_F3PS_060, _CL_F3PS_060, "F3PS_060");
                }
                return _F3PS_060;
            }
        }

        protected ExtCore_DescDecimal _F3PS_061;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_061
        {
            get
            {
                if (_F3PS_061 == null)
                {
                    _F3PS_061 = CreateDescDecimal(_ID_F3PS_061, _CL_F3PS_061, "F3PS_061");
                }
                return _F3PS_061;
            }
        }

        protected ExtCore_DescDecimal _F3PS_062;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_062
        {
            get
            {
                if (_F3PS_062 == null)
                {
                    _F3PS_062 = CreateDescDecimal(_ID_F3PS_062, _CL_F3PS_062, "F3PS_062");
                }
                return _F3PS_062;
            }
        }

        protected ExtCore_DescDecimal _F3PS_063;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_063
        {
            get
            {
                if (_F3PS_063 == null)
                {
                    _F3PS_063 = CreateDescDecimal(_ID_F3PS_063, _CL_F3PS_063, "F3PS_063");
                }
                return _F3PS_063;
            }
        }

        protected ExtCore_DescDecimal _F3PS_064;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_064
        {
            get
            {
                if (_F3PS_064 == null)
                {
                    _F3PS_064 = CreateDescDecimal(_ID_F3PS_064, _CL_F3PS_064, "F3PS_064");
                }
                return _F3PS_064;
            }
        }

        protected ExtCore_DescDecimal _F3PS_065;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_065
        {
            get
            {
                if (_F3PS_065 == null)
                {
                    _F3PS_065 = CreateDescDecimal(_ID_F3PS_065, _CL_F3PS_065, "F3PS_065");
                }
                return _F3PS_065;
            }
        }

        protected ExtCore_DescDecimal _F3PS_066;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_066
        {
            get
            {
                if (_F3PS_066 == null)
                {
                    _F3PS_066 = CreateDescDecimal(_ID_F3PS_066, _CL_F3PS_066, "F3PS_066");
                }
                return _F3PS_066;
            }
        }

        protected ExtCore_DescDecimal _F3PS_067;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_067
        {
            get
            {
                if (_F3PS_067 == null)
                {
                    _F3PS_067 = CreateDescDecimal(_ID_F3PS_067, _CL_F3PS_067, "F3PS_067");
                }
                return _F3PS_067;
            }
        }

        protected ExtCore_DescDecimal _F3PS_068;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_068
        {
            get
            {
                if (_F3PS_068 == null)
                {
                    _F3PS_068 = CreateDescDecimal(_ID_F3PS_068, _CL_F3PS_068, "F3PS_068");
                }
                return _F3PS_068;
            }
        }

        /// <summary>
        /// Working back from an ID to a column: 20687 - 20618 = 69, so ID 20687 and CL020687 belong
        /// to F3PS_069.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_069;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_069
        {
            get
            {
                if (_F3PS_069 == null)
                {
                    _F3PS_069 = CreateDescDecimal(_ID_F3PS_069, _CL_F3PS_069, "F3PS_069");
                }
                return _F3PS_069;
            }
        }

        protected ExtCore_DescDecimal _F3PS_070;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_070
        {
            get
            {
                if (_F3PS_070 == null)
                {
                    _F3PS_070 = CreateDescDecimal(_ID_F3PS_070, _CL_F3PS_070, "F3PS_070");
                }
                return _F3PS_070;
            }
        }

        protected ExtCore_DescDecimal _F3PS_071;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_071
        {
            get
            {
                if (_F3PS_071 == null)
                {
                    _F3PS_071 = CreateDescDecimal(_ID_F3PS_071, _CL_F3PS_071, "F3PS_071");
                }
                return _F3PS_071;
            }
        }

        protected ExtCore_DescDecimal _F3PS_072;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_072
        {
            get
            {
                if (_F3PS_072 == null)
                {
                    _F3PS_072 = CreateDescDecimal(_ID_F3PS_072, _CL_F3PS_072, "F3PS_072");
                }
                return _F3PS_072;
            }
        }

        protected ExtCore_DescDecimal _F3PS_073;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_073
        {
            get
            {
                if (_F3PS_073 == null)
                {
                    _F3PS_073 = CreateDescDecimal(_ID_F3PS_073, _CL_F3PS_073, "F3PS_073");
                }
                return _F3PS_073;
            }
        }

        protected ExtCore_DescDecimal _F3PS_074;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_074
        {
            get
            {
                if (_F3PS_074 == null)
                {
                    _F3PS_074 = CreateDescDecimal(_ID_F3PS_074, _CL_F3PS_074, "F3PS_074");
                }
                return _F3PS_074;
            }
        }

        protected ExtCore_DescDecimal _F3PS_075;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_075
        {
            get
            {
                if (_F3PS_075 == null)
                {
                    _F3PS_075 = CreateDescDecimal(_ID_F3PS_075, _CL_F3PS_075, "F3PS_075");
                }
                return _F3PS_075;
            }
        }

        protected ExtCore_DescDecimal _F3PS_076;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_076
        {
            get
            {
                if (_F3PS_076 == null)
                {
                    _F3PS_076 = CreateDescDecimal(_ID_F3PS_076, _CL_F3PS_076, "F3PS_076");
                }
                return _F3PS_076;
            }
        }

        protected ExtCore_DescDecimal _F3PS_077;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_077
        {
            get
            {
                if (_F3PS_077 == null)
                {
                    _F3PS_077 = CreateDescDecimal(_ID_F3PS_077, _CL_F3PS_077, "F3PS_077");
                }
                return _F3PS_077;
            }
        }

        protected ExtCore_DescDecimal _F3PS_078;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_078
        {
            get
            {
                if (_F3PS_078 == null)
                {
                    _F3PS_078 = CreateDescDecimal(_ID_F3PS_078, _CL_F3PS_078, "F3PS_078");
                }
                return _F3PS_078;
            }
        }

        /// <summary>
        /// The ColumnDescriptor attribute on each column property is what sets these properties
        /// apart from context and StaticData among the properties that GetReflectionInfo returns.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_079;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_079
        {
            get
            {
                if (_F3PS_079 == null)
                {
                    _F3PS_079 = CreateDescDecimal(_ID_F3PS_079, _CL_F3PS_079, "F3PS_079");
                }
                return _F3PS_079;
            }
        }

        protected ExtCore_DescDecimal _F3PS_080;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_080
        {
            get
            {
                if (_F3PS_080 == null)
                {
                    _F3PS_080 = CreateDescDecimal(_ID_F3PS_080, _CL_F3PS_080, "F3PS_080");
                }
                return _F3PS_080;
            }
        }

        protected ExtCore_DescDecimal _F3PS_081;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_081
        {
            get
            {
                if (_F3PS_081 == null)
                {
                    _F3PS_081 = CreateDescDecimal(_ID_F3PS_081, _CL_F3PS_081, "F3PS_081");
                }
                return _F3PS_081;
            }
        }

        protected ExtCore_DescDecimal _F3PS_082;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_082
        {
            get
            {
                if (_F3PS_082 == null)
                {
                    _F3PS_082 = CreateDescDecimal(_ID_F3PS_082, _CL_F3PS_082, "F3PS_082");
                }
                return _F3PS_082;
            }
        }

        protected ExtCore_DescDecimal _F3PS_083;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_083
        {
            get
            {
                if (_F3PS_083 == null)
                {
                    _F3PS_083 = CreateDescDecimal(_ID_F3PS_083, _CL_F3PS_083, "F3PS_083");
                }
                return _F3PS_083;
            }
        }

        protected ExtCore_DescDecimal _F3PS_084;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_084
        {
            get
            {
                if (_F3PS_084 == null)
                {
                    _F3PS_084 = CreateDescDecimal(_ID_F3PS_084, _CL_F3PS_084, "F3PS_084");
                }
                return _F3PS_084;
            }
        }

        protected ExtCore_DescDecimal _F3PS_085;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_085
        {
            get
            {
                if (_F3PS_085 == null)
                {
                    _F3PS_085 = CreateDescDecimal(_ID_F3PS_085, _CL_F3PS_085, "F3PS_085");
                }
                return _F3PS_085;
            }
        }

        protected ExtCore_DescDecimal _F3PS_086;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_086
        {
            get
            {
                if (_F3PS_086 == null)
                {
                    _F3PS_086 = CreateDescDecimal(_ID_F3PS_086, _CL_F3PS_086, "F3PS_086");
                }
                return _F3PS_086;
            }
        }

        protected ExtCore_DescDecimal _F3PS_087;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_087
        {
            get
            {
                if (_F3PS_087 == null)
                {
                    _F3PS_087 = CreateDescDecimal(_ID_F3PS_087, _CL_F3PS_087, "F3PS_087");
                }
                return _F3PS_087;
            }
        }

        /// <summary>
        /// This is the last decimal column, mapped to ID 20706. The two higher numbers, 089 and
        /// 090, are the date-time columns declared at the top of the region.
        /// </summary>
        protected ExtCore_DescDecimal _F3PS_088;
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3PS_088
        {
            get
            {
                if (_F3PS_088 == null)
                {
                    _F3PS_088 = CreateDescDecimal(_ID_F3PS_088, _CL_F3PS_088, "F3PS_088");
                }
                return _F3PS_088;
            }
        }

        /// <summary>
        /// The identity column is the only one marked IdentityKey and the only one built with
        /// CreateDescInteger_Identity. Its ID, 20617, is one above the table ID 20616, so it is the
        /// first number in the table's block.
        /// </summary>
        protected ExtCore_DescInteger _F3PS_Identity;
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger F3PS_Identity
        {
            get
            {
                if (_F3PS_Identity == null)
                {
                    _F3PS_Identity = CreateDescInteger_Identity(_ID_F3PS_Identity, _CL_F3PS_Identity, "F3PS_Identity");
                }
                return _F3PS_Identity;
            }
        }

        /// <summary>
        /// Report ID column. Its descriptor is the one DefineConstraints links to another table and
        /// the one DeleteRowsForReport filters on.
        /// </summary>
        protected ExtCore_DescInteger _F3PS_RptId;
        [ColumnDescriptor]
        public ExtCore_DescInteger F3PS_RptId
        {
            get
            {
                if (_F3PS_RptId == null)
                {
                    // The chained assignment stores the same new descriptor both in the backing
                    // field and in the inherited descintegerOwnerKey. That second store happens
                    // only inside this null check, so descintegerOwnerKey gets this object the
                    // first time F3PS_RptId is read on an instance. DefineConstraints and
                    // DeleteRowsForReport both read it, so both trigger that store.
                    descintegerOwnerKey = _F3PS_RptId = CreateDescInteger(_ID_F3PS_RptId, _CL_F3PS_RptId, "F3PS_RptId");
                }
                return _F3PS_RptId;
            }
        }

        /// <summary>
        /// The two string columns are the only descriptors given an extra numeric argument, 4 here
        /// and 9 for F3PS_002. They are also the first numbered columns by ID, 20619 and 20620,
        /// right after the identity and report ID.
        /// </summary>
        protected ExtCore_DescString _F3PS_001;
        [ColumnDescriptor]
        public ExtCore_DescString F3PS_001
        {
            get
            {
                if (_F3PS_001 == null)
                {
                    _F3PS_001 = CreateDescString(_ID_F3PS_001, _CL_F3PS_001, "F3PS_001", 4);
                }
                return _F3PS_001;
            }
        }

        /// <summary>
        /// Built the same way as F3PS_001, with 9 as the extra argument.
        /// </summary>
        protected ExtCore_DescString _F3PS_002;
        [ColumnDescriptor]
        public ExtCore_DescString F3PS_002
        {
            get
            {
                if (_F3PS_002 == null)
                {
                    _F3PS_002 = CreateDescString(_ID_F3PS_002, _CL_F3PS_002, "F3PS_002", 9);
                }
                return _F3PS_002;
            }
        }


        #endregion
        #region Column Information
        /// <summary>
        /// Each CL constant is "CL" followed by its column's ID written with six digits, so
        /// F3PS_001, with ID 20619, uses "CL020619". Keep each CL and ID pair in step when either
        /// one changes.
        /// </summary>
        public const string _CL_F3PS_001 = "CL020619";
        public const string _CL_F3PS_002 = "CL020620";
        public const string _CL_F3PS_003 = "CL020621";
        public const string _CL_F3PS_004 = "CL020622";
        public const string _CL_F3PS_005 = "CL020623";
        public const string _CL_F3PS_006 = "CL020624";
        public const string _CL_F3PS_007 = "CL020625";
        public const string _CL_F3PS_008 = "CL020626";
        public const string _CL_F3PS_009 = "CL020627";
        public const string _CL_F3PS_010 = "CL020628";
        public const string _CL_F3PS_011 = "CL020629";
        public const string _CL_F3PS_012 = "CL020630";
        public const string _CL_F3PS_013 = "CL020631";
        public const string _CL_F3PS_014 = "CL020632";
        public const string _CL_F3PS_015 = "CL020633";
        public const string _CL_F3PS_016 = "CL020634";
        public const string _CL_F3PS_017 = "CL020635";
        public const string _CL_F3PS_018 = "CL020636";
        public const string _CL_F3PS_019 = "CL020637";
        public const string _CL_F3PS_020 = "CL020638";
        public const string _CL_F3PS_021 = "CL020639";
        public const string _CL_F3PS_022 = "CL020640";
        public const string _CL_F3PS_023 = "CL020641";
        public const string _CL_F3PS_024 = "CL020642";
        public const string _CL_F3PS_025 = "CL020643";
        public const string _CL_F3PS_026 = "CL020644";
        public const string _CL_F3PS_027 = "CL020645";
        public const string _CL_F3PS_028 = "CL020646";
        public const string _CL_F3PS_029 = "CL020647";
        public const string _CL_F3PS_030 = "CL020648";
        public const string _CL_F3PS_031 = "CL020649";
        public const string _CL_F3PS_032 = "CL020650";
        public const string _CL_F3PS_033 = "CL020651";
        public const string _CL_F3PS_034 = "CL020652";
        public const string _CL_F3PS_035 = "CL020653";
        public const string _CL_F3PS_036 = "CL020654";
        public const string _CL_F3PS_037 = "CL020655";
        public const string _CL_F3PS_038 = "CL020656";
        public const string _CL_F3PS_039 = "CL020657";
        public const string _CL_F3PS_040 = "CL020658";
        public const string _CL_F3PS_041 = "CL020659";
        public const string _CL_F3PS_042 = "CL020660";
        public const string _CL_F3PS_043 = "CL020661";
        public const string _CL_F3PS_044 = "CL020662";
        public const string _CL_F3PS_045 = "CL020663";
        public const string _CL_F3PS_046 = "CL020664";
        public const string _CL_F3PS_047 = "CL020665";
        public const string _CL_F3PS_048 = "CL020666";
        public const string _CL_F3PS_049 = "CL020667";
        public const string _CL_F3PS_050 = "CL020668";
        public const string _CL_F3PS_051 = "CL020669";
        public const string _CL_F3PS_052 = "CL020670";
        public const string _CL_F3PS_053 = "CL020671";
        public const string _CL_F3PS_054 = "CL020672";
        public const string _CL_F3PS_055 = "CL020673";
        public const string _CL_F3PS_056 = "CL020674";
        public const string _CL_F3PS_057 = "CL020675";
        public const string _CL_F3PS_058 = "CL020676";
        public const string _CL_F3PS_059 = "CL020677";
        public const string _CL_F3PS_060 = "CL020678";
        public const string _CL_F3PS_061 = "CL020679";
        public const string _CL_F3PS_062 = "CL020680";
        public const string _CL_F3PS_063 = "CL020681";
        public const string _CL_F3PS_064 = "CL020682";
        public const string _CL_F3PS_065 = "CL020683";
        public const string _CL_F3PS_066 = "CL020684";
        public const string _CL_F3PS_067 = "CL020685";
        public const string _CL_F3PS_068 = "CL020686";
        public const string _CL_F3PS_069 = "CL020687";
        public const string _CL_F3PS_070 = "CL020688";
        public const string _CL_F3PS_071 = "CL020689";
        public const string _CL_F3PS_072 = "CL020690";
        public const string _CL_F3PS_073 = "CL020691";
        public const string _CL_F3PS_074 = "CL020692";
        public const string _CL_F3PS_075 = "CL020693";
        public const string _CL_F3PS_076 = "CL020694";
        public const string _CL_F3PS_077 = "CL020695";
        public const string _CL_F3PS_078 = "CL020696";
        public const string _CL_F3PS_079 = "CL020697";
        public const string _CL_F3PS_080 = "CL020698";
        public const string _CL_F3PS_081 = "CL020699";
        public const string _CL_F3PS_082 = "CL020700";
        public const string _CL_F3PS_083 = "CL020701";
        public const string _CL_F3PS_084 = "CL020702";
        public const string _CL_F3PS_085 = "CL020703";
        public const string _CL_F3PS_086 = "CL020704";
        public const string _CL_F3PS_087 = "CL020705";
        public const string _CL_F3PS_088 = "CL020706";
        public const string _CL_F3PS_089 = "CL020707";
        public const string _CL_F3PS_090 = "CL020708";
        /// <summary>
        /// Identity and RptId take the two numbers just above the table ID, 020617 and 020618,
        /// which is why the numbered columns start at 020619.
        /// </summary>
        public const string _CL_F3PS_Identity = "CL020617";
        public const string _CL_F3PS_RptId = "CL020618";
        /// <summary>
        /// The numeric IDs mirror the CL strings one for one. As public const values they are
        /// copied into any other assembly that reads them at compile time, so an edited value
        /// reaches that code only after it is rebuilt.
        /// </summary>
        public const int _ID_F3PS_001 = 20619;
        public const int _ID_F3PS_002 = 20620;
        public const int _ID_F3PS_003 = 20621;
        public const int _ID_F3PS_004 = 20622;
        public const int _ID_F3PS_005 = 20623;
        public const int _ID_F3PS_006 = 20624;
        public const int _ID_F3PS_007 = 20625;
        public const int _ID_F3PS_008 = 20626;
        public const int _ID_F3PS_009 = 20627;
        public const int _ID_F3PS_010 = 20628;
        public const int _ID_F3PS_011 = 20629;
        public const int _ID_F3PS_012 = 20630;
        public const int _ID_F3PS_013 = 20631;
        public const int _ID_F3PS_014 = 20632;
        public const int _ID_F3PS_015 = 20633;
        public const int _ID_F3PS_016 = 20634;
        public const int _ID_F3PS_017 = 20635;
        public const int _ID_F3PS_018 = 20636;
        public const int _ID_F3PS_019 = 20637;
        public const int _ID_F3PS_020 = 20638;
        public const int _ID_F3PS_021 = 20639;
        public const int _ID_F3PS_022 = 20640;
        public const int _ID_F3PS_023 = 20641;
        public const int _ID_F3PS_024 = 20642;
        public const int _ID_F3PS_025 = 20643;
        public const int _ID_F3PS_026 = 20644;
        public const int _ID_F3PS_027 = 20645;
        public const int _ID_F3PS_028 = 20646;
        public const int _ID_F3PS_029 = 20647;
        public const int _ID_F3PS_030 = 20648;
        public const int _ID_F3PS_031 = 20649;
        public const int _ID_F3PS_032 = 20650;
        public const int _ID_F3PS_033 = 20651;
        public const int _ID_F3PS_034 = 20652;
        public const int _ID_F3PS_035 = 20653;
        public const int _ID_F3PS_036 = 20654;
        public const int _ID_F3PS_037 = 20655;
        public const int _ID_F3PS_038 = 20656;
        public const int _ID_F3PS_039 = 20657;
        public const int _ID_F3PS_040 = 20658;
        public const int _ID_F3PS_041 = 20659;
        public const int _ID_F3PS_042 = 20660;
        public const int _ID_F3PS_043 = 20661;
        public const int _ID_F3PS_044 = 20662;
        public const int _ID_F3PS_045 = 20663;
        public const int _ID_F3PS_046 = 20664;
        public const int _ID_F3PS_047 = 20665;
        public const int _ID_F3PS_048 = 20666;
        public const int _ID_F3PS_049 = 20667;
        public const int _ID_F3PS_050 = 20668;
        public const int _ID_F3PS_051 = 20669;
        public const int _ID_F3PS_052 = 20670;
        public const int _ID_F3PS_053 = 20671;
        public const int _ID_F3PS_054 = 20672;
        public const int _ID_F3PS_055 = 20673;
        public const int _ID_F3PS_056 = 20674;
        public const int _ID_F3PS_057 = 20675;
        public const int _ID_F3PS_058 = 20676;
        public const int _ID_F3PS_059 = 20677;
        public const int _ID_F3PS_060 = 20678;
        public const int _ID_F3PS_061 = 20679;
        public const int _ID_F3PS_062 = 20680;
        public const int _ID_F3PS_063 = 20681;
        public const int _ID_F3PS_064 = 20682;
        public const int _ID_F3PS_065 = 20683;
        public const int _ID_F3PS_066 = 20684;
        public const int _ID_F3PS_067 = 20685;
        public const int _ID_F3PS_068 = 20686;
        public const int _ID_F3PS_069 = 20687;
        public const int _ID_F3PS_070 = 20688;
        public const int _ID_F3PS_071 = 20689;
        public const int _ID_F3PS_072 = 20690;
        public const int _ID_F3PS_073 = 20691;
        public const int _ID_F3PS_074 = 20692;
        public const int _ID_F3PS_075 = 20693;
        public const int _ID_F3PS_076 = 20694;
        public const int _ID_F3PS_077 = 20695;
        public const int _ID_F3PS_078 = 20696;
        public const int _ID_F3PS_079 = 20697;
        public const int _ID_F3PS_080 = 20698;
        public const int _ID_F3PS_081 = 20699;
        public const int _ID_F3PS_082 = 20700;
        public const int _ID_F3PS_083 = 20701;
        public const int _ID_F3PS_084 = 20702;
        public const int _ID_F3PS_085 = 20703;
        public const int _ID_F3PS_086 = 20704;
        public const int _ID_F3PS_087 = 20705;
        public const int _ID_F3PS_088 = 20706;
        public const int _ID_F3PS_089 = 20707;
        public const int _ID_F3PS_090 = 20708;
        public const int _ID_F3PS_Identity = 20617;
        public const int _ID_F3PS_RptId = 20618;
        #endregion
        #endregion
        /// <summary>
        /// Declares the only constraint on this table: F3PS_RptId as a foreign key to column
        /// "CL010770" of table "TB010713", both written in the same TB/CL form this class uses for
        /// its own names. Reading F3PS_RptId here creates its descriptor if needed, which also sets
        /// descintegerOwnerKey.
        /// </summary>
        public override void DefineConstraints()
        {
            // Foreign Keys
            DefineConstraint_Foreign(F3PS_RptId, "TB010713", "CL010770");
        }
        #endregion

        #region Class SqlTable
        /// <summary>
        /// Deletes every row whose F3PS_RptId equals intId, running the statement through the given
        /// sqlconn. Each call builds a new local instance with flgSelect set to true and puts the
        /// filter on that instance alone. For intId 42 the condition is F3PS_RptId = 42; what
        /// happens when no row matches is left to SqlDelete.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_Form3PS sqltableLocal = new TrlCore_SqlTable_FEC_Form3PS(context, true);
            // AltWhere takes the descriptor, the operator string and the value as separate
            // arguments, not as ready SQL text. This call has to come before SqlDelete so that the
            // delete is limited to the rows of intId.
            sqltableLocal.AltWhere(sqltableLocal.F3PS_RptId, "=", intId);
            sqltableLocal.SqlDelete(sqlconn);
        }
        #endregion

        #region Autoupdate
        /// <summary>
        /// Returns this type's reflection data as a pair of arrays. GetType() gives the runtime
        /// type, so a subclass reports its own members as well. GetProperties() with no flags
        /// returns the public instance and static properties, which covers every column property,
        /// context and StaticData.
        /// </summary>
        [AutoUpdate]
        protected override ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
        {
            // The field lookup asks only for instance fields, public and non-public, so it
            // includes the protected descriptor backing fields. It leaves out the static
            // _StaticData and all the const _CL_ and _ID_ values, because Static is not among the
            // flags.
            return new ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>(GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
        }

        /// <summary>
        /// Left empty, so this hook registers no table references, even though DefineConstraints
        /// declares the RptId foreign key.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        #endregion

        #region Table Information
        /// <summary>
        /// Fills in the table-level settings kept in inherited members. TableName and TableId
        /// follow the same prefix-plus-six-digit form as the column constants: 20616 gives
        /// "TB020616", one below the identity column's 20617.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB020616";
            TableId = 20616;
            ViewName = "viewFEC_Form3PS";
            DisplayName = "FEC Form 3PS";
            SymbolicName = "FECForm3PS";
            TriggersSupplied = false;
            // Adds two numeric codes to the inherited ApplicationModes collection through
            // AddIfNeeded, before SqlInitialize runs.
            this.ApplicationModes.AddIfNeeded(43957);
            this.ApplicationModes.AddIfNeeded(44182);
            // Called last, once every table setting above has been assigned, so SqlInitialize sees
            // the finished names, IDs, trigger flag and modes.
            SqlInitialize();
        }
        #endregion
        #endregion
    }
}
