using System;
using ExtCore;

namespace TrlCore
{
    [AutoUpdate()]
    [SqlTable()]
    public class TrlCore_SqlTable_FEC_ScheduleI : TrlCore_SqlTable
    {
        /// <summary>
        /// A single instance is shared by every instance of this table class, and StaticData always
        /// returns it.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        protected ExtCore_DescDateTime _SI_05;
        protected ExtCore_DescDateTime _SI_06;
        protected ExtCore_DescDecimal _SI_07;
        protected ExtCore_DescDecimal _SI_08;
        protected ExtCore_DescDecimal _SI_09;
        protected ExtCore_DescDecimal _SI_10;
        protected ExtCore_DescDecimal _SI_11;
        protected ExtCore_DescDecimal _SI_12;
        protected ExtCore_DescDecimal _SI_13;
        protected ExtCore_DescDecimal _SI_14;
        protected ExtCore_DescDecimal _SI_15;
        protected ExtCore_DescDecimal _SI_16;
        protected ExtCore_DescDecimal _SI_17;
        protected ExtCore_DescDecimal _SI_18;
        protected ExtCore_DescDecimal _SI_19;
        protected ExtCore_DescDecimal _SI_20;
        protected ExtCore_DescDecimal _SI_21;
        protected ExtCore_DescDecimal _SI_22;
        protected ExtCore_DescDecimal _SI_23;
        protected ExtCore_DescDecimal _SI_24;
        protected ExtCore_DescDecimal _SI_25;
        protected ExtCore_DescDecimal _SI_26;
        protected ExtCore_DescDecimal _SI_27;
        protected ExtCore_DescDecimal _SI_28;
        protected ExtCore_DescInteger _SI_Identity;
        protected ExtCore_DescInteger _SI_RptId;
        protected ExtCore_DescString _SI_01;
        protected ExtCore_DescString _SI_02;
        protected ExtCore_DescString _SI_03;
        protected ExtCore_DescString _SI_04;
        protected ExtCore_DescString _SI_29;
        protected ExtCore_DescString _SI_30;
        protected ExtCore_DescString _SI_31;

        public const int _ID_SI_01 = 20414;
        public const int _ID_SI_02 = 20415;
        public const int _ID_SI_03 = 20416;
        public const int _ID_SI_04 = 20417;
        public const int _ID_SI_05 = 20418;
        public const int _ID_SI_06 = 20419;
        public const int _ID_SI_07 = 20420;
        public const int _ID_SI_08 = 20421;
        public const int _ID_SI_09 = 20422;
        public const int _ID_SI_10 = 20423;
        public const int _ID_SI_11 = 20424;
        public const int _ID_SI_12 = 20425;
        public const int _ID_SI_13 = 20426;
        public const int _ID_SI_14 = 20427;
        public const int _ID_SI_15 = 20428;
        public const int _ID_SI_16 = 20429;
        public const int _ID_SI_17 = 20430;
        public const int _ID_SI_18 = 20431;
        public const int _ID_SI_19 = 20432;
        public const int _ID_SI_20 = 20433;
        public const int _ID_SI_21 = 20434;
        public const int _ID_SI_22 = 20435;
        public const int _ID_SI_23 = 20436;
        public const int _ID_SI_24 = 20437;
        public const int _ID_SI_25 = 20438;
        public const int _ID_SI_26 = 20439;
        public const int _ID_SI_27 = 20440;
        public const int _ID_SI_28 = 20441;
        public const int _ID_SI_29 = 20442;
        public const int _ID_SI_30 = 20443;
        public const int _ID_SI_31 = 20444;
        /// <summary>
        /// The identity and report-link columns take the two ids just after the table id 20411, and
        /// SI_01 through SI_31 continue from 20414 in order. The ids therefore follow column
        /// numbering, not the order of the field declarations.
        /// </summary>
        public const int _ID_SI_Identity = 20412;
        public const int _ID_SI_RptId = 20413;

        /// <summary>
        /// Each column name is "CL" plus its column id padded to six digits, so 20414 becomes
        /// "CL020414". Changing an id without its name, or the reverse, breaks that pairing.
        /// </summary>
        public const string _CL_SI_01 = "CL020414";
        public const string _CL_SI_02 = "CL020415";
        public const string _CL_SI_03 = "CL020416";
        public const string _CL_SI_04 = "CL020417";
        public const string _CL_SI_05 = "CL020418";
        public const string _CL_SI_06 = "CL020419";
        public const string _CL_SI_07 = "CL020420";
        public const string _CL_SI_08 = "CL020421";
        public const string _CL_SI_09 = "CL020422";
        public const string _CL_SI_10 = "CL020423";
        public const string _CL_SI_11 = "CL020424";
        public const string _CL_SI_12 = "CL020425";
        public const string _CL_SI_13 = "CL020426";
        public const string _CL_SI_14 = "CL020427";
        public const string _CL_SI_15 = "CL020428";
        public const string _CL_SI_16 = "CL020429";
        public const string _CL_SI_17 = "CL020430";
        public const string _CL_SI_18 = "CL020431";
        public const string _CL_SI_19 = "CL020432";
        public const string _CL_SI_20 = "CL020433";
        public const string _CL_SI_21 = "CL020434";
        public const string _CL_SI_22 = "CL020435";
        public const string _CL_SI_23 = "CL020436";
        public const string _CL_SI_24 = "CL020437";
        public const string _CL_SI_25 = "CL020438";
        public const string _CL_SI_26 = "CL020439";
        public const string _CL_SI_27 = "CL020440";
        public const string _CL_SI_28 = "CL020441";
        public const string _CL_SI_29 = "CL020442";
        public const string _CL_SI_30 = "CL020443";
        public const string _CL_SI_31 = "CL020444";
        public const string _CL_SI_Identity = "CL020412";
        public const string _CL_SI_RptId = "CL020413";

        /// <summary>
        /// Hides the base member so callers get the context as TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return base.context; } }

        public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime SI_05 
        {
            get
            {
                // Each column descriptor is created on the first read of its property and then
                // reused by that table instance. Read the property rather than the backing field,
                // which stays null until then.
                if (_SI_05 == null) { _SI_05 = CreateDescDateTime(_ID_SI_05, _CL_SI_05, "SI_05"); }
                return (_SI_05);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDateTime SI_06 
        {
            get
            {
                if (_SI_06 == null) { _SI_06 = CreateDescDateTime(_ID_SI_06, _CL_SI_06, "SI_06"); }
                return (_SI_06);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_07 
        {
            get
            {
                if (_SI_07 == null) { _SI_07 = CreateDescDecimal(_ID_SI_07, _CL_SI_07, "SI_07"); }
                return (_SI_07);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_08 
        {
            get
            {
                if (_SI_08 == null) { _SI_08 = CreateDescDecimal(_ID_SI_08, _CL_SI_08, "SI_08"); }
                return (_SI_08);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_09 
        {
            get
            {
                if (_SI_09 == null) { _SI_09 = CreateDescDecimal(_ID_SI_09, _CL_SI_09, "SI_09"); }
                return (_SI_09);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_10 
        {
            get
            {
                if (_SI_10 == null) { _SI_10 = CreateDescDecimal(_ID_SI_10, _CL_SI_10, "SI_10"); }
                return (_SI_10);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_11 
        {
            get
            {
                if (_SI_11 == null) { _SI_11 = CreateDescDecimal(_ID_SI_11, _CL_SI_11, "SI_11"); }
                return (_SI_11);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_12 
        {
            get
            {
                if (_SI_12 == null) { _SI_12 = CreateDescDecimal(_ID_SI_12, _CL_SI_12, "SI_12"); }
                return (_SI_12);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_13 
        {
            get
            {
                if (_SI_13 == null) { _SI_13 = CreateDescDecimal(_ID_SI_13, _CL_SI_13, "SI_13"); }
                return (_SI_13);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_14 
        {
            get
            {
                if (_SI_14 == null) { _SI_14 = CreateDescDecimal(_ID_SI_14, _CL_SI_14, "SI_14"); }
                return (_SI_14);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_15 
        {
            get
            {
                if (_SI_15 == null) { _SI_15 = CreateDescDecimal(_ID_SI_15, _CL_SI_15, "SI_15"); }
                return (_SI_15);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_16 
        {
            get
            {
                if (_SI_16 == null) { _SI_16 = CreateDescDecimal(_ID_SI_16, _CL_SI_16, "SI_16"); }
                return (_SI_16);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_17 
        {
            get
            {
                if (_SI_17 == null) { _SI_17 = CreateDescDecimal(_ID_SI_17, _CL_SI_17, "SI_17"); }
                return (_SI_17);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_18 
        {
            get
            {
                if (_SI_18 == null) { _SI_18 = CreateDescDecimal(_ID_SI_18, _CL_SI_18, "SI_18"); }
                return (_SI_18);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_19 
        {
            get
            {
                if (_SI_19 == null) { _SI_19 = CreateDescDecimal(_ID_SI_19, _CL_SI_19, "SI_19"); }
                return (_SI_19);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_20 
        {
            get
            {
                if (_SI_20 == null) { _SI_20 = CreateDescDecimal(_ID_SI_20, _CL_SI_20, "SI_20"); }
                return (_SI_20);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_21 
        {
            get
            {
                if (_SI_21 == null) { _SI_21 = CreateDescDecimal(_ID_SI_21, _CL_SI_21, "SI_21"); }
                return (_SI_21);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_22 
        {
            get
            {
                if (_SI_22 == null) { _SI_22 = CreateDescDecimal(_ID_SI_22, _CL_SI_22, "SI_22"); }
                return (_SI_22);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_23 
        {
            get
            {
                if (_SI_23 == null) { _SI_23 = CreateDescDecimal(_ID_SI_23, _CL_SI_23, "SI_23"); }
                return (_SI_23);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_24 
        {
            get
            {
                if (_SI_24 == null) { _SI_24 = CreateDescDecimal(_ID_SI_24, _CL_SI_24, "SI_24"); }
                return (_SI_24);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_25 
        {
            get
            {
                if (_SI_25 == null) { _SI_25 = CreateDescDecimal(_ID_SI_25, _CL_SI_25, "SI_25"); }
                return (_SI_25);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_26 
        {
            get
            {
                if (_SI_26 == null) { _SI_26 = CreateDescDecimal(_ID_SI_26, _CL_SI_26, "SI_26"); }
                return (_SI_26);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_27 
        {
            get
            {
                if (_SI_27 == null) { _SI_27 = CreateDescDecimal(_ID_SI_27, _CL_SI_27, "SI_27"); }
                return (_SI_27);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescDecimal SI_28 
        {
            get
            {
                if (_SI_28 == null) { _SI_28 = CreateDescDecimal(_ID_SI_28, _CL_SI_28, "SI_28"); }
                return (_SI_28);
            }
        }

        [ColumnDescriptor()]
        [IdentityKey()]
        public ExtCore_DescInteger SI_Identity 
        {
            get
            {
                // The identity column is built through the identity-specific factory, matching the
                // IdentityKey attribute above.
                if (_SI_Identity == null) { _SI_Identity = CreateDescInteger_Identity(_ID_SI_Identity, _CL_SI_Identity, "SI_Identity"); }
                return (_SI_Identity);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescInteger SI_RptId 
        {
            get
            {
                // The owner key is assigned only here, on the first read of SI_RptId. Code that
                // depends on descintegerOwnerKey must read SI_RptId first, as DefineConstraints
                // and DeleteRowsForReport do.
                if (_SI_RptId == null) { _SI_RptId = CreateDescInteger(_ID_SI_RptId, _CL_SI_RptId, "SI_RptId"); 
                    descintegerOwnerKey = _SI_RptId;
                    }
                return (_SI_RptId);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_01 
        {
            get
            {
                // The last argument is the declared length of the text column. The lengths differ
                // per column: 8, 9, 16, 90, 32, 20 and 9.
                if (_SI_01 == null) { _SI_01 = CreateDescString(_ID_SI_01, _CL_SI_01, "SI_01", 8); }
                return (_SI_01);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_02 
        {
            get
            {
                if (_SI_02 == null) { _SI_02 = CreateDescString(_ID_SI_02, _CL_SI_02, "SI_02", 9); }
                return (_SI_02);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_03 
        {
            get
            {
                if (_SI_03 == null) { _SI_03 = CreateDescString(_ID_SI_03, _CL_SI_03, "SI_03", 16); }
                return (_SI_03);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_04 
        {
            get
            {
                if (_SI_04 == null) { _SI_04 = CreateDescString(_ID_SI_04, _CL_SI_04, "SI_04", 90); }
                return (_SI_04);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_29 
        {
            get
            {
                if (_SI_29 == null) { _SI_29 = CreateDescString(_ID_SI_29, _CL_SI_29, "SI_29", 32); }
                return (_SI_29);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_30 
        {
            get
            {
                if (_SI_30 == null) { _SI_30 = CreateDescString(_ID_SI_30, _CL_SI_30, "SI_30", 20); }
                return (_SI_30);
            }
        }

        [ColumnDescriptor()]
        public ExtCore_DescString SI_31 
        {
            get
            {
                if (_SI_31 == null) { _SI_31 = CreateDescString(_ID_SI_31, _CL_SI_31, "SI_31", 9); }
                return (_SI_31);
            }
        }

        /// <summary>
        /// These constructors only pass their arguments to the base class. None of them sets up
        /// columns; that happens when each property is read.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleI(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleI(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleI(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleI(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public override void DefineConstraints()
        {
            // Links SI_RptId to column CL010770 of table TB010713, the owning report. By the
            // naming rule these are table 10713 and column 10770.
            DefineConstraint_Foreign(SI_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Deletes every row whose SI_RptId equals intId, using the caller's connection instead of
        /// opening one. If no row carries that report id, nothing matches the filter.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_ScheduleI sql = new TrlCore_SqlTable_FEC_ScheduleI(context, true);
            // This filter is the only condition set on this instance, so it alone decides which
            // rows the delete covers.
            sql.AltWhere(sql.SI_RptId, "=", intId);
            sql.SqlDelete(sqlconn);
        }

        [AutoUpdate()]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            // GetType() returns the runtime type, so a derived class reports its own members too.
            // The field flags include NonPublic so the protected backing fields are found. They
            // omit Static, so _StaticData is left out.
            return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
        }

        [AutoUpdate()]
        public override void RegisterTableReferences() { }
        
        public override void SetTableInfo()
        {
            // Table names follow the same rule as column names: TableId 20411 gives "TB020411".
            TableName = "TB020411";
            TableId = 20411;
            ViewName = "viewFEC_ScheduleI";
            DisplayName = "FEC Schedule I";
            SymbolicName = "FECScheduleI";
            TriggersSupplied = false;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize comes last, so it runs with the table name, id, view and display names
            // already set.
            SqlInitialize();
        }
    }
}
