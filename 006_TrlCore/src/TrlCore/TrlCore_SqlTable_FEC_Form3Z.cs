/*
 * Describes one SQL table for the framework's table layer and keeps the means to delete its rows
 * by report. The table has 38 columns: 29 decimal, 4 integer and 5 string, plus an integer
 * identity key and a report id that has a foreign-key constraint. Each column has a numeric id, a
 * matching "CL0"-prefixed column code and a descriptor object, which its property builds on first
 * read and then caches in a protected field. The base class reaches these descriptors through the
 * reflection data returned by GetReflectionInfo. SetTableInfo supplies the table's names, id and
 * application modes before calling SqlInitialize. Every instance shares one static metadata
 * object.
 */
using ExtCore;


namespace TrlCore
    {
    [AutoUpdate]
    [SqlTable]

    public class TrlCore_SqlTable_FEC_Form3Z :  TrlCore_SqlTable 
		{
        /// <summary>
        /// Decimal column descriptors for F3Z_08 through F3Z_36, 29 columns in all; each stays null
        /// until its property is first read.
        /// </summary>
        protected ExtCore_DescDecimal _F3Z_08;
        protected ExtCore_DescDecimal _F3Z_09;
        protected ExtCore_DescDecimal _F3Z_10;
        protected ExtCore_DescDecimal _F3Z_11;
        protected ExtCore_DescDecimal _F3Z_12;
        protected ExtCore_DescDecimal _F3Z_13;
        protected ExtCore_DescDecimal _F3Z_14;
        protected ExtCore_DescDecimal _F3Z_15;
        protected ExtCore_DescDecimal _F3Z_16;
        protected ExtCore_DescDecimal _F3Z_17;
        protected ExtCore_DescDecimal _F3Z_18;
        protected ExtCore_DescDecimal _F3Z_19;
        protected ExtCore_DescDecimal _F3Z_20;
        protected ExtCore_DescDecimal _F3Z_21;
        protected ExtCore_DescDecimal _F3Z_22;
        protected ExtCore_DescDecimal _F3Z_23;
        protected ExtCore_DescDecimal _F3Z_24;
        protected ExtCore_DescDecimal _F3Z_25;
        protected ExtCore_DescDecimal _F3Z_26;
        protected ExtCore_DescDecimal _F3Z_27;
        protected ExtCore_DescDecimal _F3Z_28;
        protected ExtCore_DescDecimal _F3Z_29;
        protected ExtCore_DescDecimal _F3Z_30;
        protected ExtCore_DescDecimal _F3Z_31;
        protected ExtCore_DescDecimal _F3Z_32;
        protected ExtCore_DescDecimal _F3Z_33;
        protected ExtCore_DescDecimal _F3Z_34;
        protected ExtCore_DescDecimal _F3Z_35;
        protected ExtCore_DescDecimal _F3Z_36;
        /// <summary>
        /// Integer descriptors, including the identity key and the report id that links rows to a
        /// parent report.
        /// </summary>
        protected ExtCore_DescInteger _F3Z_04;
        protected ExtCore_DescInteger _F3Z_05;
        protected ExtCore_DescInteger _F3Z_Identity;
        protected ExtCore_DescInteger _F3Z_RptId;
        /// <summary>
        /// String descriptors; the numbering skips 04 and 05, which are integers above, so the
        /// types of the 01–07 columns alternate.
        /// </summary>
        protected ExtCore_DescString _F3Z_01;
        protected ExtCore_DescString _F3Z_02;
        protected ExtCore_DescString _F3Z_03;
        protected ExtCore_DescString _F3Z_06;
        protected ExtCore_DescString _F3Z_07;

        /// <summary>
        /// Column ids run in order from 19530 for F3Z_01 to 19567 for F3Z_RptId, one above the
        /// table id 19529 set in SetTableInfo; a new column would need the next free id and a
        /// matching code.
        /// </summary>
        public const int _ID_F3Z_01 = 19530;
        public const int _ID_F3Z_02 = 19531;
        public const int _ID_F3Z_03 = 19532;
        public const int _ID_F3Z_04 = 19533;
        public const int _ID_F3Z_05 = 19534;
        public const int _ID_F3Z_06 = 19535;
        public const int _ID_F3Z_07 = 19536;
        public const int _ID_F3Z_08 = 19537;
        public const int _ID_F3Z_09 = 19538;
        public const int _ID_F3Z_10 = 19539;
        public const int _ID_F3Z_11 = 19540;
        public const int _ID_F3Z_12 = 19541;
        public const int _ID_F3Z_13 = 19542;
        public const int _ID_F3Z_14 = 19543;
        public const int _ID_F3Z_15 = 19544;
        public const int _ID_F3Z_16 = 19545;
        public const int _ID_F3Z_17 = 19546;
        public const int _ID_F3Z_18 = 19547;
        public const int _ID_F3Z_19 = 19548;
        public const int _ID_F3Z_20 = 19549;
        public const int _ID_F3Z_21 = 19550;
        public const int _ID_F3Z_22 = 19551;
        public const int _ID_F3Z_23 = 19552;
        public const int _ID_F3Z_24 = 19553;
        public const int _ID_F3Z_25 = 19554;
        public const int _ID_F3Z_26 = 19555;
        public const int _ID_F3Z_27 = 19556;
        public const int _ID_F3Z_28 = 19557;
        public const int _ID_F3Z_29 = 19558;
        public const int _ID_F3Z_30 = 19559;
        public const int _ID_F3Z_31 = 19560;
        public const int _ID_F3Z_32 = 19561;
        public const int _ID_F3Z_33 = 19562;
        public const int _ID_F3Z_34 = 19563;
        public const int _ID_F3Z_35 = 19564;
        public const int _ID_F3Z_36 = 19565;
        public const int _ID_F3Z_Identity = 19566;
        public const int _ID_F3Z_RptId = 19567;
        /// <summary>
        /// Each column code is "CL0" followed by the column's id, so _CL_F3Z_01 "CL019530" matches
        /// _ID_F3Z_01 19530; keep the two in step when changing either.
        /// </summary>
        public const string _CL_F3Z_01 = "CL019530";
        public const string _CL_F3Z_02 = "CL019531";
        public const string _CL_F3Z_03 = "CL019532";
        public const string _CL_F3Z_04 = "CL019533";
        public const string _CL_F3Z_05 = "CL019534";
        public const string _CL_F3Z_06 = "CL019535";
        public const string _CL_F3Z_07 = "CL019536";
        public const string _CL_F3Z_08 = "CL019537";
        public const string _CL_F3Z_09 = "CL019538";
        public const string _CL_F3Z_10 = "CL019539";
        public const string _CL_F3Z_11 = "CL019540";
        public const string _CL_F3Z_12 = "CL019541";
        public const string _CL_F3Z_13 = "CL019542";
        public const string _CL_F3Z_14 = "CL019543";
        public const string _CL_F3Z_15 = "CL019544";
        public const string _CL_F3Z_16 = "CL019545";
        public const string _CL_F3Z_17 = "CL019546";
        public const string _CL_F3Z_18 = "CL019547";
        public const string _CL_F3Z_19 = "CL019548";
        public const string _CL_F3Z_20 = "CL019549";
        public const string _CL_F3Z_21 = "CL019550";
        public const string _CL_F3Z_22 = "CL019551";
        public const string _CL_F3Z_23 = "CL019552";
        public const string _CL_F3Z_24 = "CL019553";
        public const string _CL_F3Z_25 = "CL019554";
        public const string _CL_F3Z_26 = "CL019555";
        public const string _CL_F3Z_27 = "CL019556";
        public const string _CL_F3Z_28 = "CL019557";
        public const string _CL_F3Z_29 = "CL019558";
        public const string _CL_F3Z_30 = "CL019559";
        public const string _CL_F3Z_31 = "CL019560";
        public const string _CL_F3Z_32 = "CL019561";
        public const string _CL_F3Z_33 = "CL019562";
        public const string _CL_F3Z_34 = "CL019563";
        public const string _CL_F3Z_35 = "CL019564";
        public const string _CL_F3Z_36 = "CL019565";
        public const string _CL_F3Z_Identity = "CL019566";
        public const string _CL_F3Z_RptId = "CL019567";
        /// <summary>
        /// Hides the base context with a typed view, so callers get TrlCore_Context members without
        /// casting.
        /// </summary>
        public TrlCore_Context context
            {
            get
                {
                // This is a direct cast, so it throws if the base holds a context of another type.
                return (TrlCore_Context) base.context;
                }
            }

        /// <summary>
        /// Returns the single static instance declared at the end of the class, so every object of
        /// this table shares the same metadata.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        /// <summary>
        /// Each column property follows one pattern: on first get it creates the descriptor from
        /// the column's id, code and name, stores it in the backing field, and returns that same
        /// object on later reads.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_08
        {
            get
            {
                // The null check makes creation lazy; two reads return the same descriptor, not
                // two copies, so state set on one is seen by the other.
                if (_F3Z_08 == null)
                    {
                    _F3Z_08 = CreateDescDecimal (_ID_F3Z_08, _CL_F3Z_08, "F3Z_08");
                    }

                return _F3Z_08;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_09
        {
            get
            {
                if (_F3Z_09 == null)
                    {
                    _F3Z_09 = CreateDescDecimal (_ID_F3Z_09, _CL_F3Z_09, "F3Z_09");
                    }

                return _F3Z_09;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_10
        {
            get
            {
                if (_F3Z_10 == null)
                    {
                    _F3Z_10 = CreateDescDecimal (_ID_F3Z_10, _CL_F3Z_10, "F3Z_10");
                    }

                return _F3Z_10;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_11
        {
            get
            {
                if (_F3Z_11 == null)
                    {
                    _F3Z_11 = CreateDescDecimal (_ID_F3Z_11, _CL_F3Z_11, "F3Z_11");
                    }

                return _F3Z_11;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_12
        {
            get
            {
                if (_F3Z_12 == null)
                    {
                    _F3Z_12 = CreateDescDecimal (_ID_F3Z_12, _CL_F3Z_12, "F3Z_12");
                    }

                return _F3Z_12;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_13
        {
            get
            {
                if (_F3Z_13 == null)
                    {
                    _F3Z_13 = CreateDescDecimal (_ID_F3Z_13, _CL_F3Z_13, "F3Z_13");
                    }

                return _F3Z_13;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_14
        {
            get
            {
                if (_F3Z_14 == null)
                    {
                    _F3Z_14 = CreateDescDecimal (_ID_F3Z_14, _CL_F3Z_14, "F3Z_14");
                    }

                return _F3Z_14;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_15
        {
            get
            {
                if (_F3Z_15 == null)
                    {
                    // Same lazy pattern; only the id, code and name string differ from the
                    // neighbouring decimal columns, so a copy-edited property must change all
                    // three together.
                    _F3Z_15 = CreateDescDecimal (_ID_F3Z_15, _CL_F3Z_15, "F3Z_15");
                    }

                return _F3Z_15;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_16
        {
            get
            {
                if (_F3Z_16 == null)
                    {
                    _F3Z_16 = CreateDescDecimal (_ID_F3Z_16, _CL_F3Z_16, "F3Z_16");
                    }

                return _F3Z_16;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_17
        {
            get
            {
                if (_F3Z_17 == null)
                    {
                    _F3Z_17 = CreateDescDecimal (_ID_F3Z_17, _CL_F3Z_17, "F3Z_17");
                    }

                return _F3Z_17;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_18
        {
            get
            {
                if (_F3Z_18 == null)
                    {
                    _F3Z_18 = CreateDescDecimal (_ID_F3Z_18, _CL_F3Z_18, "F3Z_18");
                    }

                return _F3Z_18;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_19
        {
            get
            {
                if (_F3Z_19 == null)
                    {
                    _F3Z_19 = CreateDescDecimal (_ID_F3Z_19, _CL_F3Z_19, "F3Z_19");
                    }

                return _F3Z_19;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_20
        {
            get
            {
                if (_F3Z_20 == null)
                    {
                    _F3Z_20 = CreateDescDecimal (_ID_F3Z_20, _CL_F3Z_20, "F3Z_20");
                    }

                return _F3Z_20;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_21
        {
            get
            {
                if (_F3Z_21 == null)
                    {
                    _F3Z_21 = CreateDescDecimal (_ID_F3Z_21, _CL_F3Z_21, "F3Z_21");
                    }

                return _F3Z_21;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_22
        {
            get
            {
                if (_F3Z_22 == null)
                    {
                    _F3Z_22 = CreateDescDecimal (_ID_F3Z_22, _CL_F3Z_22, "F3Z_22");
                    }

                return _F3Z_22;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_23
        {
            get
            {
                // The name string passed here must match the property name for the pattern to stay
                // consistent with the other columns.
                if (_F3Z_23 == null)
                    {
                    _F3Z_23 = CreateDescDecimal (_ID_F3Z_23, _CL_F3Z_23, "F3Z_23");
                    }

                return _F3Z_23;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_24
        {
            get
            {
                if (_F3Z_24 == null)
                    {
                    _F3Z_24 = CreateDescDecimal (_ID_F3Z_24, _CL_F3Z_24, "F3Z_24");
                    }

                return _F3Z_24;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_25
        {
            get
            {
                if (_F3Z_25 == null)
                    {
                    _F3Z_25 = CreateDescDecimal (_ID_F3Z_25, _CL_F3Z_25, "F3Z_25");
                    }

                return _F3Z_25;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_26
        {
            get
            {
                if (_F3Z_26 == null)
                    {
                    _F3Z_26 = CreateDescDecimal (_ID_F3Z_26, _CL_F3Z_26, "F3Z_26");
                    }

                return _F3Z_26;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_27
        {
            get
            {
                if (_F3Z_27 == null)
                    {
                    _F3Z_27 = CreateDescDecimal (_ID_F3Z_27, _CL_F3Z_27, "F3Z_27");
                    }

                return _F3Z_27;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_28
        {
            get
            {
                if (_F3Z_28 == null)
                    {
                    _F3Z_28 = CreateDescDecimal (_ID_F3Z_28, _CL_F3Z_28, "F3Z_28");
                    }

                return _F3Z_28;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_29
        {
            get
            {
                if (_F3Z_29 == null)
                    {
                    _F3Z_29 = CreateDescDecimal (_ID_F3Z_29, _CL_F3Z_29, "F3Z_29");
                    }

                return _F3Z_29;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_30
        {
            get
            {
                if (_F3Z_30 == null)
                    {
                    // Decimal columns past 30 follow the same create-once rule; none of them take
                    // a size argument, unlike the string columns below.
                    _F3Z_30 = CreateDescDecimal (_ID_F3Z_30, _CL_F3Z_30, "F3Z_30");
                    }

                return _F3Z_30;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_31
        {
            get
            {
                if (_F3Z_31 == null)
                    {
                    _F3Z_31 = CreateDescDecimal (_ID_F3Z_31, _CL_F3Z_31, "F3Z_31");
                    }

                return _F3Z_31;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_32
        {
            get
            {
                if (_F3Z_32 == null)
                    {
                    _F3Z_32 = CreateDescDecimal (_ID_F3Z_32, _CL_F3Z_32, "F3Z_32");
                    }

                return _F3Z_32;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_33
        {
            get
            {
                if (_F3Z_33 == null)
                    {
                    _F3Z_33 = CreateDescDecimal (_ID_F3Z_33, _CL_F3Z_33, "F3Z_33");
                    }

                return _F3Z_33;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_34
        {
            get
            {
                if (_F3Z_34 == null)
                    {
                    _F3Z_34 = CreateDescDecimal (_ID_F3Z_34, _CL_F3Z_34, "F3Z_34");
                    }

                return _F3Z_34;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_35
        {
            get
            {
                if (_F3Z_35 == null)
                    {
                    _F3Z_35 = CreateDescDecimal (_ID_F3Z_35, _CL_F3Z_35, "F3Z_35");
                    }

                return _F3Z_35;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal F3Z_36
        {
            get
            {
                if (_F3Z_36 == null)
                    {
                    // Last of the decimal columns; F3Z_36 uses the highest decimal id, 19565.
                    _F3Z_36 = CreateDescDecimal (_ID_F3Z_36, _CL_F3Z_36, "F3Z_36");
                    }

                return _F3Z_36;
            }
        }

        /// <summary>
        /// Integer columns use CreateDescInteger in place of the decimal factory, but the caching
        /// rule is the same.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger F3Z_04
        {
            get
            {
                if (_F3Z_04 == null)
                    {
                    _F3Z_04 = CreateDescInteger (_ID_F3Z_04, _CL_F3Z_04, "F3Z_04");
                    }

                return _F3Z_04;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger F3Z_05
        {
            get
            {
                if (_F3Z_05 == null)
                    {
                    _F3Z_05 = CreateDescInteger (_ID_F3Z_05, _CL_F3Z_05, "F3Z_05");
                    }

                return _F3Z_05;
            }
        }

        /// <summary>
        /// The identity column is marked as the key and built with a separate factory,
        /// CreateDescInteger_Identity, not the plain integer one.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger F3Z_Identity
        {
            get
            {
                if (_F3Z_Identity == null)
                    {
                    // Built only on first read like the others; the identity id 19566 comes after
                    // all the numbered columns.
                    _F3Z_Identity = CreateDescInteger_Identity (_ID_F3Z_Identity, _CL_F3Z_Identity, "F3Z_Identity");
                    }

                return _F3Z_Identity;
            }
        }

        /// <summary>
        /// Report id column, which DefineConstraints and DeleteRowsForReport both use.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger F3Z_RptId
        {
            get
            {
                if (_F3Z_RptId == null)
                    {
                    // The chained assignment also stores the new descriptor in the base member
                    // descintegerOwnerKey, so that member is only set once this property has been
                    // read at least once on the instance.
                    descintegerOwnerKey = _F3Z_RptId = CreateDescInteger (_ID_F3Z_RptId, _CL_F3Z_RptId, "F3Z_RptId");
                    }

                return _F3Z_RptId;
            }
        }

        /// <summary>
        /// String columns pass one more argument to CreateDescString; here it is 4, while the other
        /// string columns pass 9 or 90.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString F3Z_01
        {
            get
            {
                if (_F3Z_01 == null)
                    {
                    _F3Z_01 = CreateDescString (_ID_F3Z_01, _CL_F3Z_01, "F3Z_01", 4);
                    }

                return _F3Z_01;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString F3Z_02
        {
            get
            {
                if (_F3Z_02 == null)
                    {
                    // Passes 9, the same value F3Z_06 passes.
                    _F3Z_02 = CreateDescString (_ID_F3Z_02, _CL_F3Z_02, "F3Z_02", 9);
                    }

                return _F3Z_02;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString F3Z_03
        {
            get
            {
                if (_F3Z_03 == null)
                    {
                    // Passes 90, the same value F3Z_07 passes.
                    _F3Z_03 = CreateDescString (_ID_F3Z_03, _CL_F3Z_03, "F3Z_03", 90);
                    }

                return _F3Z_03;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString F3Z_06
        {
            get
            {
                if (_F3Z_06 == null)
                    {
                    _F3Z_06 = CreateDescString (_ID_F3Z_06, _CL_F3Z_06, "F3Z_06", 9);
                    }

                return _F3Z_06;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString F3Z_07
        {
            get
            {
                if (_F3Z_07 == null)
                    {
                    _F3Z_07 = CreateDescString (_ID_F3Z_07, _CL_F3Z_07, "F3Z_07", 90);
                    }

                return _F3Z_07;
            }
        }


        /// <summary>
        /// The four constructors only forward their arguments to the base; the overloads differ in
        /// whether a database object and the flgSelect flag are supplied.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3Z (TrlCore_Context context) : base (context) { }
        public TrlCore_SqlTable_FEC_Form3Z (TrlCore_Context context, bool flgSelect) : base (context, flgSelect) { }
        public TrlCore_SqlTable_FEC_Form3Z (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_Form3Z (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect) { }


        /// <summary>
        /// Declares a foreign key from the report id column to a column in another table, using the
        /// table and column codes given as strings.
        /// </summary>
        public override void DefineConstraints()
            {
            // Reading F3Z_RptId here creates the descriptor if needed, which also sets
            // descintegerOwnerKey as a side effect.
            DefineConstraint_Foreign (F3Z_RptId,
                                "TB010713", "CL010770");
            }

        /// <summary>
        /// Deletes every row in this table whose report id equals intId, using the caller's
        /// connection, so the delete runs in whatever scope that connection is in.
        /// </summary>
        public static void DeleteRowsForReport (TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
			{
			// A fresh table object is built just for this delete, so no filter already set on
			// another instance carries over.
			TrlCore_SqlTable_FEC_Form3Z sqltable = new TrlCore_SqlTable_FEC_Form3Z (context);
			// Adds the filter F3Z_RptId = intId; for intId 42, the delete is limited to rows with
			// report id 42.
			sqltable.AltWhere (sqltable.F3Z_RptId, "=", intId);
			// Runs the delete with the filter above; without the AltWhere call the delete would
			// not be limited to one report.
			sqltable.SqlDelete (sqlconn);
			}

        /// <summary>
        /// Supplies the member lists the base class reads, taken from the runtime type so a
        /// subclass's members would also be included.
        /// </summary>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
            {
            // GetProperties() with no flags returns public properties, which include the
            // descriptor properties. The field flags include instance members only, so the
            // protected backing fields are listed but the static _StaticData and the const id and
            // code fields are not.
            return (GetType().GetProperties(), GetType().GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
            }

        /// <summary>
        /// Overrides the base method with an empty body, so this table registers no references of
        /// its own here.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
            {
            }

        /// <summary>
        /// Sets this table's identity and the application modes it belongs to, then initializes it.
        /// </summary>
        public override void SetTableInfo()
			{
			// TableName follows the same pattern as the column codes: "TB0" and then the TableId
			// 19529.
			TableName = "TB019529"; TableId = 19529; 
			// The view name, display name and symbolic name are separate readable names for the
			// coded table "TB019529".
			ViewName = "viewFEC_Form3Z";
			DisplayName = "FEC Form 3Z"; 
			SymbolicName = "FECForm3Z"; 
			// Set to false for this table, so the table takes no triggers from this setting.
			TriggersSupplied = false;

			// Adds two application mode ids, 43957 and 44182, through AddIfNeeded.
			ApplicationModes.AddIfNeeded (43957);
                ApplicationModes.AddIfNeeded (44182);

            // Called after every value above is set, so the initialization that follows can use
            // this table's names, id and modes.
            SqlInitialize();

        }

        /// <summary>
        /// One static instance is created when the class is initialized and returned by StaticData
        /// to all instances.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData (); 
		}
	}
