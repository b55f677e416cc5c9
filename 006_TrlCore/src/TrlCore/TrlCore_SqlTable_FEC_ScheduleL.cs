/*
 * Maps one SQL table's columns for the TrlCore data layer. Each column has a protected descriptor
 * field, a numeric id constant, a matching "CL" code string and a public property. The property
 * builds the descriptor from those constants on its first read and returns the same object
 * afterwards. SetTableInfo sets the table's names, id and application modes, then calls
 * SqlInitialize, and DefineConstraints ties SL_RptId to a column of another table.
 * DeleteRowsForReport is the one operation beyond the column map: it deletes rows whose SL_RptId
 * equals a given id. Reading SL_RptId for the first time also stores its descriptor in
 * descintegerOwnerKey.
 */
using System;
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
{
    /// <summary>
    /// The table has 43 columns: SL_01 to SL_04, SL_40 and SL_41 are strings, SL_05 and SL_06 are
    /// dates, SL_07 to SL_39 are 33 decimals, and SL_Identity and SL_RptId are integers.
    /// </summary>
    [AutoUpdate()]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_ScheduleL : TrlCore_SqlTable
    {
        /// <summary>
        /// Every descriptor field is null until its property is first read. Code in this class that
        /// reads a field directly, rather than through its property, can therefore see null.
        /// </summary>
        protected ExtCore_DescDateTime _SL_05;
        protected ExtCore_DescDateTime _SL_06;
        protected ExtCore_DescDecimal _SL_07;
        protected ExtCore_DescDecimal _SL_08;
        protected ExtCore_DescDecimal _SL_09;
        protected ExtCore_DescDecimal _SL_10;
        protected ExtCore_DescDecimal _SL_11;
        protected ExtCore_DescDecimal _SL_12;
        protected ExtCore_DescDecimal _SL_13;
        protected ExtCore_DescDecimal _SL_14;
        protected ExtCore_DescDecimal _SL_15;
        protected ExtCore_DescDecimal _SL_16;
        protected ExtCore_DescDecimal _SL_17;
        protected ExtCore_DescDecimal _SL_18;
        protected ExtCore_DescDecimal _SL_19;
        protected ExtCore_DescDecimal _SL_20;
        protected ExtCore_DescDecimal _SL_21;
        protected ExtCore_DescDecimal _SL_22;
        protected ExtCore_DescDecimal _SL_23;
        protected ExtCore_DescDecimal _SL_24;
        protected ExtCore_DescDecimal _SL_25;
        protected ExtCore_DescDecimal _SL_26;
        protected ExtCore_DescDecimal _SL_27;
        protected ExtCore_DescDecimal _SL_28;
        protected ExtCore_DescDecimal _SL_29;
        protected ExtCore_DescDecimal _SL_30;
        protected ExtCore_DescDecimal _SL_31;
        protected ExtCore_DescDecimal _SL_32;
        protected ExtCore_DescDecimal _SL_33;
        protected ExtCore_DescDecimal _SL_34;
        protected ExtCore_DescDecimal _SL_35;
        protected ExtCore_DescDecimal _SL_36;
        protected ExtCore_DescDecimal _SL_37;
        protected ExtCore_DescDecimal _SL_38;
        protected ExtCore_DescDecimal _SL_39;
        /// <summary>
        /// Of the two integer columns, _SL_Identity is built as the identity column. _SL_RptId is
        /// the column used by the foreign constraint and by DeleteRowsForReport.
        /// </summary>
        protected ExtCore_DescInteger _SL_Identity;
        protected ExtCore_DescInteger _SL_RptId;
        /// <summary>
        /// The six string columns each pass their own size argument when they are created, so the
        /// fields are grouped by type rather than by column number.
        /// </summary>
        protected ExtCore_DescString _SL_01;
        protected ExtCore_DescString _SL_02;
        protected ExtCore_DescString _SL_03;
        protected ExtCore_DescString _SL_04;
        protected ExtCore_DescString _SL_40;
        protected ExtCore_DescString _SL_41;

        /// <summary>
        /// Hides the base property so callers get a TrlCore_Context without a cast of their own.
        /// The cast throws InvalidCastException if base.context holds any other type.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        /// <summary>
        /// Each _ID_ constant pairs with a _CL_ code made of "CL" and the id padded to six digits,
        /// so 20509 becomes "CL020509". SL_01 to SL_41 use the consecutive ids 20509 to 20549.
        /// SL_Identity and SL_RptId take 20507 and 20508, just after the table id 20506.
        /// </summary>
        public const int _ID_SL_01 = 20509;
        public const int _ID_SL_02 = 20510;
        public const int _ID_SL_03 = 20511;
        public const int _ID_SL_04 = 20512;
        public const int _ID_SL_05 = 20513;
        public const int _ID_SL_06 = 20514;
        public const int _ID_SL_07 = 20515;
        public const int _ID_SL_08 = 20516;
        public const int _ID_SL_09 = 20517;
        public const int _ID_SL_10 = 20518;
        public const int _ID_SL_11 = 20519;
        public const int _ID_SL_12 = 20520;
        public const int _ID_SL_13 = 20521;
        public const int _ID_SL_14 = 20522;
        public const int _ID_SL_15 = 20523;
        public const int _ID_SL_16 = 20524;
        public const int _ID_SL_17 = 20525;
        public const int _ID_SL_18 = 20526;
        public const int _ID_SL_19 = 20527;
        public const int _ID_SL_20 = 20528;
        public const int _ID_SL_21 = 20529;
        public const int _ID_SL_22 = 20530;
        public const int _ID_SL_23 = 20531;
        public const int _ID_SL_24 = 20532;
        public const int _ID_SL_25 = 20533;
        public const int _ID_SL_26 = 20534;
        public const int _ID_SL_27 = 20535;
        public const int _ID_SL_28 = 20536;
        public const int _ID_SL_29 = 20537;
        public const int _ID_SL_30 = 20538;
        public const int _ID_SL_31 = 20539;
        public const int _ID_SL_32 = 20540;
        public const int _ID_SL_33 = 20541;
        public const int _ID_SL_34 = 20542;
        public const int _ID_SL_35 = 20543;
        public const int _ID_SL_36 = 20544;
        public const int _ID_SL_37 = 20545;
        public const int _ID_SL_38 = 20546;
        public const int _ID_SL_39 = 20547;
        public const int _ID_SL_40 = 20548;
        public const int _ID_SL_41 = 20549;
        /// <summary>
        /// The two key columns use the lowest ids, even though they are declared after SL_41 here.
        /// </summary>
        public const int _ID_SL_Identity = 20507;
        public const int _ID_SL_RptId = 20508;
        /// <summary>
        /// Each getter passes a column's _CL_ code together with its _ID_ value, so a changed id
        /// needs its code changed to the same digits.
        /// </summary>
        public const string _CL_SL_01 = "CL020509";
        public const string _CL_SL_02 = "CL020510";
        public const string _CL_SL_03 = "CL020511";
        public const string _CL_SL_04 = "CL020512";
        public const string _CL_SL_05 = "CL020513";
        public const string _CL_SL_06 = "CL020514";
        public const string _CL_SL_07 = "CL020515";
        public const string _CL_SL_08 = "CL020516";
        public const string _CL_SL_09 = "CL020517";
        public const string _CL_SL_10 = "CL020518";
        public const string _CL_SL_11 = "CL020519";
        public const string _CL_SL_12 = "CL020520";
        public const string _CL_SL_13 = "CL020521";
        public const string _CL_SL_14 = "CL020522";
        public const string _CL_SL_15 = "CL020523";
        public const string _CL_SL_16 = "CL020524";
        public const string _CL_SL_17 = "CL020525";
        public const string _CL_SL_18 = "CL020526";
        public const string _CL_SL_19 = "CL020527";
        public const string _CL_SL_20 = "CL020528";
        public const string _CL_SL_21 = "CL020529";
        public const string _CL_SL_22 = "CL020530";
        public const string _CL_SL_23 = "CL020531";
        public const string _CL_SL_24 = "CL020532";
        public const string _CL_SL_25 = "CL020533";
        public const string _CL_SL_26 = "CL020534";
        public const string _CL_SL_27 = "CL020535";
        public const string _CL_SL_28 = "CL020536";
        public const string _CL_SL_29 = "CL020537";
        public const string _CL_SL_30 = "CL020538";
        public const string _CL_SL_31 = "CL020539";
        public const string _CL_SL_32 = "CL020540";
        public const string _CL_SL_33 = "CL020541";
        public const string _CL_SL_34 = "CL020542";
        public const string _CL_SL_35 = "CL020543";
        public const string _CL_SL_36 = "CL020544";
        public const string _CL_SL_37 = "CL020545";
        public const string _CL_SL_38 = "CL020546";
        public const string _CL_SL_39 = "CL020547";
        public const string _CL_SL_40 = "CL020548";
        public const string _CL_SL_41 = "CL020549";
        public const string _CL_SL_Identity = "CL020507";
        public const string _CL_SL_RptId = "CL020508";

        /// <summary>
        /// Static, so a single instance is shared by every TrlCore_SqlTable_FEC_ScheduleL object,
        /// not one per row object. The override hands each instance that shared object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        /// <summary>
        /// The first read calls CreateDescDateTime with 20513, "CL020513" and "SL_05" and keeps the
        /// result. Every later read on the same instance returns that stored descriptor instead of
        /// building another.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDateTime SL_05
        {
            get
            {
                if (_SL_05 == null)
                {
                    _SL_05 = CreateDescDateTime(_ID_SL_05, _CL_SL_05, "SL_05");
                }
                return _SL_05;
            }
        }

        /// <summary>
        /// The second and last date column, which follows the same lazy pattern with id 20514.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDateTime SL_06
        {
            get
            {
                if (_SL_06 == null)
                {
                    _SL_06 = CreateDescDateTime(_ID_SL_06, _CL_SL_06, "SL_06");
                }
                return _SL_06;
            }
        }

        /// <summary>
        /// The first decimal column. SL_08 through SL_39 repeat this getter exactly, changing only
        /// the id, the code and the name passed to CreateDescDecimal.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_07
        {
            get
            {
                if (_SL_07 == null)
                {
                    _SL_07 = CreateDescDecimal(_ID_SL_07, _CL_SL_07, "SL_07");
                }
                return _SL_07;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_08
        {
            get
            {
                if (_SL_08 == null)
                {
                    _SL_08 = CreateDescDecimal(_ID_SL_08, _CL_SL_08, "SL_08");
                }
                return _SL_08;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_09
        {
            get
            {
                if (_SL_09 == null)
                {
                    _SL_09 = CreateDescDecimal(_ID_SL_09, _CL_SL_09, "SL_09");
                }
                return _SL_09;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_10
        {
            get
            {
                if (_SL_10 == null)
                {
                    _SL_10 = CreateDescDecimal(_ID_SL_10, _CL_SL_10, "SL_10");
                }
                return _SL_10;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_11
        {
            get
            {
                if (_SL_11 == null)
                {
                    _SL_11 = CreateDescDecimal(_ID_SL_11, _CL_SL_11, "SL_11");
                }
                return _SL_11;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_12
        {
            get
            {
                if (_SL_12 == null)
                {
                    _SL_12 = CreateDescDecimal(_ID_SL_12, _CL_SL_12, "SL_12");
                }
                return _SL_12;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_13
        {
            get
            {
                if (_SL_13 == null)
                {
                    _SL_13 = CreateDescDecimal(_ID_SL_13, _CL_SL_13, "SL_13");
                }
                return _SL_13;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_14
        {
            get
            {
                if (_SL_14 == null)
                {
                    _SL_14 = CreateDescDecimal(_ID_SL_14, _CL_SL_14, "SL_14");
                }
                return _SL_14;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_15
        {
            get
            {
                if (_SL_15 == null)
                {
                    _SL_15 = CreateDescDecimal(_ID_SL_15, _CL_SL_15, "SL_15");
                }
                return _SL_15;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_16
        {
            get
            {
                if (_SL_16 == null)
                {
                    _SL_16 = CreateDescDecimal(_ID_SL_16, _CL_SL_16, "SL_16");
                }
                return _SL_16;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_17
        {
            get
            {
                if (_SL_17 == null)
                {
                    _SL_17 = CreateDescDecimal(_ID_SL_17, _CL_SL_17, "SL_17");
                }
                return _SL_17;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_18
        {
            get
            {
                if (_SL_18 == null)
                {
                    _SL_18 = CreateDescDecimal(_ID_SL_18, _CL_SL_18, "SL_18");
                }
                return _SL_18;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_19
        {
            get
            {
                if (_SL_19 == null)
                {
                    _SL_19 = CreateDescDecimal(_ID_SL_19, _CL_SL_19, "SL_19");
                }
                return _SL_19;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_20
        {
            get
            {
                if (_SL_20 == null)
                {
                    _SL_20 = CreateDescDecimal(_ID_SL_20, _CL_SL_20, "SL_20");
                }
                return _SL_20;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_21
        {
            get
            {
                if (_SL_21 == null)
                {
                    _SL_21 = CreateDescDecimal(_ID_SL_21, _CL_SL_21, "SL_21");
                }
                return _SL_21;
            }
        }

        /// <summary>
        /// For example, the getter for SL_22 passes 20530 and "CL020530". A typo in any one of
        /// these copied getters pairs a property with another column's constants.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_22
        {
            get
            {
                if (_SL_22 == null)
                {
                    _SL_22 = CreateDescDecimal(_ID_SL_22, _CL_SL_22, "SL_22");
                }
                return _SL_22;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_23
        {
            get
            {
                if (_SL_23 == null)
                {
                    _SL_23 = CreateDescDecimal(_ID_SL_23, _CL_SL_23, "SL_23");
                }
                return _SL_23;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_24
        {
            get
            {
                if (_SL_24 == null)
                {
                    _SL_24 = CreateDescDecimal(_ID_SL_24, _CL_SL_24, "SL_24");
                }
                return _SL_24;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_25
        {
            get
            {
                if (_SL_25 == null)
                {
                    _SL_25 = CreateDescDecimal(_ID_SL_25, _CL_SL_25, "SL_25");
                }
                return _SL_25;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_26
        {
            get
            {
                if (_SL_26 == null)
                {
                    _SL_26 = CreateDescDecimal(_ID_SL_26, _CL_SL_26, "SL_26");
                }
                return _SL_26;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_27
        {
            get
            {
                if (_SL_27 == null)
                {
                    _SL_27 = CreateDescDecimal(_ID_SL_27, _CL_SL_27, "SL_27");
                }
                return _SL_27;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_28
        {
            get
            {
                if (_SL_28 == null)
                {
                    _SL_28 = CreateDescDecimal(_ID_SL_28, _CL_SL_28, "SL_28");
                }
                return _SL_28;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_29
        {
            get
            {
                if (_SL_29 == null)
                {
                    _SL_29 = CreateDescDecimal(_ID_SL_29, _CL_SL_29, "SL_29");
                }
                return _SL_29;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_30
        {
            get
            {
                if (_SL_30 == null)
                {
                    _SL_30 = CreateDescDecimal(_ID_SL_30, _CL_SL_30, "SL_30");
                }
                return _SL_30;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_31
        {
            get
            {
                if (_SL_31 == null)
                {
                    _SL_31 = CreateDescDecimal(_ID_SL_31, _CL_SL_31, "SL_31");
                }
                return _SL_31;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_32
        {
            get
            {
                if (_SL_32 == null)
                {
                    _SL_32 = CreateDescDecimal(_ID_SL_32, _CL_SL_32, "SL_32");
                }
                return _SL_32;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_33
        {
            get
            {
                if (_SL_33 == null)
                {
                    _SL_33 = CreateDescDecimal(_ID_SL_33, _CL_SL_33, "SL_33");
                }
                return _SL_33;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_34
        {
            get
            {
                if (_SL_34 == null)
                {
                    _SL_34 = CreateDescDecimal(_ID_SL_34, _CL_SL_34, "SL_34");
                }
                return _SL_34;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_35
        {
            get
            {
                if (_SL_35 == null)
                {
                    _SL_35 = CreateDescDecimal(_ID_SL_35, _CL_SL_35, "SL_35");
                }
                return _SL_35;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_36
        {
            get
            {
                if (_SL_36 == null)
                {
                    _SL_36 = CreateDescDecimal(_ID_SL_36, _CL_SL_36, "SL_36");
                }
                return _SL_36;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_37
        {
            get
            {
                if (_SL_37 == null)
                {
                    _SL_37 = CreateDescDecimal(_ID_SL_37, _CL_SL_37, "SL_37");
                }
                return _SL_37;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_38
        {
            get
            {
                if (_SL_38 == null)
                {
                    _SL_38 = CreateDescDecimal(_ID_SL_38, _CL_SL_38, "SL_38");
                }
                return _SL_38;
            }
        }

        /// <summary>
        /// The last of the 33 decimal columns. SL_40 and SL_41, next in numbering, are strings and
        /// are declared after the integer columns.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescDecimal SL_39
        {
            get
            {
                if (_SL_39 == null)
                {
                    _SL_39 = CreateDescDecimal(_ID_SL_39, _CL_SL_39, "SL_39");
                }
                return _SL_39;
            }
        }

        /// <summary>
        /// The only property marked IdentityKey, and the only one built with
        /// CreateDescInteger_Identity rather than CreateDescInteger.
        /// </summary>
        [IdentityKey()]
        [ColumnDescriptor()]
        public ExtCore_DescInteger SL_Identity
        {
            get
            {
                if (_SL_Identity == null)
                {
                    _SL_Identity = CreateDescInteger_Identity(_ID_SL_Identity, _CL_SL_Identity, "SL_Identity");
                }
                return _SL_Identity;
            }
        }

        /// <summary>
        /// This getter, unlike the others, has a side effect on a base member.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescInteger SL_RptId
        {
            get
            {
                if (_SL_RptId == null)
                {
                    // The chained assignment puts the new descriptor both in _SL_RptId and in
                    // descintegerOwnerKey, and it runs only on the first read. If nothing reads
                    // SL_RptId, this class never sets descintegerOwnerKey. DefineConstraints and
                    // DeleteRowsForReport both read it, so either one triggers it.
                    descintegerOwnerKey = _SL_RptId = CreateDescInteger(_ID_SL_RptId, _CL_SL_RptId, "SL_RptId");
                }
                return _SL_RptId;
            }
        }

        /// <summary>
        /// The string getters add a fourth argument to CreateDescString. Here it is 8; SL_02 and
        /// SL_04 pass 9, SL_03 passes 90, SL_40 passes 1 and SL_41 passes 20.
        /// </summary>
        [ColumnDescriptor()]
        public ExtCore_DescString SL_01
        {
            get
            {
                if (_SL_01 == null)
                {
                    _SL_01 = CreateDescString(_ID_SL_01, _CL_SL_01, "SL_01", 8);
                }
                return _SL_01;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SL_02
        {
            get
            {
                if (_SL_02 == null)
                {
                    _SL_02 = CreateDescString(_ID_SL_02, _CL_SL_02, "SL_02", 9);
                }
                return _SL_02;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SL_03
        {
            get
            {
                if (_SL_03 == null)
                {
                    // Passes 90, the largest size argument among this table's string columns.
                    _SL_03 = CreateDescString(_ID_SL_03, _CL_SL_03, "SL_03", 90);
                }
                return _SL_03;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SL_04
        {
            get
            {
                if (_SL_04 == null)
                {
                    _SL_04 = CreateDescString(_ID_SL_04, _CL_SL_04, "SL_04", 9);
                }
                return _SL_04;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SL_40
        {
            get
            {
                if (_SL_40 == null)
                {
                    // Passes 1, the smallest size argument of any string column here.
                    _SL_40 = CreateDescString(_ID_SL_40, _CL_SL_40, "SL_40", 1);
                }
                return _SL_40;
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SL_41
        {
            get
            {
                if (_SL_41 == null)
                {
                    // The last column in numbering (id 20549). It follows the same lazy pattern
                    // with a size argument of 20.
                    _SL_41 = CreateDescString(_ID_SL_41, _CL_SL_41, "SL_41", 20);
                }
                return _SL_41;
            }
        }

        /// <summary>
        /// All four constructors only forward their arguments to the matching base constructor and
        /// add no setup of their own. DeleteRowsForReport uses the (context, flgSelect) form with
        /// true.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleL(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_FEC_ScheduleL(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_FEC_ScheduleL(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_ScheduleL(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Declares the table's only constraint. Reading SL_RptId here creates the descriptor and
        /// sets descintegerOwnerKey if no earlier read has done so.
        /// </summary>
        public override void DefineConstraints()
        {
            // SL_RptId is linked to column "CL010770" of table "TB010713". Both are passed in the
            // same TB/CL code form that this class uses for its own names.
            DefineConstraint_Foreign(SL_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// A static helper that needs no existing instance. It builds a throwaway table object just
        /// to carry the filter, then deletes through the caller's connection, so the work joins
        /// whatever sqlconn is already doing.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Built with flgSelect set to true, the same flag the base receives from this
            // overload. No columns are set; only the filter below is applied.
            TrlCore_SqlTable_FEC_ScheduleL s = new TrlCore_SqlTable_FEC_ScheduleL(context, true);

            // Filters on SL_RptId equal to intId. With intId = 42, the delete below targets rows
            // whose SL_RptId is 42.
            s.AltWhere(s.SL_RptId, "=", intId);
            // Runs the delete on the given sqlconn, so the filter from the previous line must be
            // set first or the delete has no condition from this method.
            s.SqlDelete(sqlconn);
        }
        /// <summary>
        /// Returns the public properties and all instance fields of the runtime type. This includes
        /// the protected descriptor fields but not the const and static members, which are static
        /// and excluded by BindingFlags.Instance.
        /// </summary>
        [AutoUpdate()]
        protected override  ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            // Using GetType() rather than a fixed type means a subclass instance reports its own
            // members as well.
            return (this.GetType().GetProperties(), (this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
        }

        /// <summary>
        /// Left empty: this table registers no references.
        /// </summary>
        [AutoUpdate()]
        public override void RegisterTableReferences()
        {
        }

        /// <summary>
        /// Fills in identity and naming for the table. The later SqlInitialize call sees these
        /// values already set.
        /// </summary>
        public override void SetTableInfo()
        {
            // The table name follows the same pattern as column codes: "TB" and TableId padded to
            // six digits, so 20506 gives "TB020506". The two must stay in step.
            TableName = "TB020506";
            TableId = 20506;
            // A separate view name from the coded table name; DisplayName and SymbolicName give
            // readable forms.
            ViewName = "viewFEC_ScheduleL";

            DisplayName = "FEC Schedule L";
            SymbolicName = "FECScheduleL";


            // Set to false here, whereas the filing status table sets TriggersSupplied to true.
            TriggersSupplied = false;

            // AddIfNeeded keeps each mode listed once even if SetTableInfo runs again. The table
            // belongs to both application modes, campaign manager and PAC manager.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Called last, after every name, id and mode above has been assigned.
            SqlInitialize();

        }
    } // Table



}
