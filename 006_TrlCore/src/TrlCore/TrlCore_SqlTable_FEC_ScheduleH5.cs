/*
 * Describes one database table to the ExtCore SQL layer. Each column is a descriptor created
 * lazily from a numeric id, a column code and a name, and SetTableInfo sets the table's names, ids
 * and application modes. DefineConstraints declares SH5_RptId as a foreign key to another table,
 * and DeleteRowsForReport filters a delete on that same column. GetReflectionInfo hands the
 * class's properties and instance fields to the base class, and all instances share one static
 * metadata object.
 */
namespace TrlCore
{
    using ExtCore;
    using System.Reflection;

    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_ScheduleH5 : TrlCore_SqlTable
    {
        /// <summary>
        /// Because this is static, every instance of this table class returns the same metadata
        /// object from StaticData.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// These backing fields stay null until the matching property is first read. The property
        /// then creates the descriptor and caches it here.
        /// </summary>
        protected ExtCore_DescDateTime _SH5_04;
        protected ExtCore_DescDecimal _SH5_05;
        protected ExtCore_DescDecimal _SH5_06;
        protected ExtCore_DescDecimal _SH5_07;
        protected ExtCore_DescDecimal _SH5_08;
        protected ExtCore_DescDecimal _SH5_09;
        protected ExtCore_DescInteger _SH5_Identity;
        protected ExtCore_DescInteger _SH5_RptId;
        protected ExtCore_DescString _SH5_01;
        protected ExtCore_DescString _SH5_02;
        protected ExtCore_DescString _SH5_03;
        protected ExtCore_DescString _SH5_10;
        protected ExtCore_DescString _SH5_11;
        /// <summary>
        /// These numeric column ids are passed to the descriptor factories. Each one has a matching
        /// column code below, made of "CL" followed by the id padded to six digits; for example,
        /// 20451 gives CL020451.
        /// </summary>
        public const int _ID_SH5_01 = 20451;
        public const int _ID_SH5_02 = 20452;
        public const int _ID_SH5_03 = 20453;
        public const int _ID_SH5_04 = 20454;
        public const int _ID_SH5_05 = 20455;
        public const int _ID_SH5_06 = 20456;
        public const int _ID_SH5_07 = 20457;
        public const int _ID_SH5_08 = 20458;
        public const int _ID_SH5_09 = 20459;
        public const int _ID_SH5_10 = 20460;
        public const int _ID_SH5_11 = 20461;
        public const int _ID_SH5_Identity = 20449;
        public const int _ID_SH5_RptId = 20450;
        public const string _CL_SH5_01 = "CL020451";
        public const string _CL_SH5_02 = "CL020452";
        public const string _CL_SH5_03 = "CL020453";
        public const string _CL_SH5_04 = "CL020454";
        public const string _CL_SH5_05 = "CL020455";
        public const string _CL_SH5_06 = "CL020456";
        public const string _CL_SH5_07 = "CL020457";
        public const string _CL_SH5_08 = "CL020458";
        public const string _CL_SH5_09 = "CL020459";
        public const string _CL_SH5_10 = "CL020460";
        public const string _CL_SH5_11 = "CL020461";
        public const string _CL_SH5_Identity = "CL020449";
        public const string _CL_SH5_RptId = "CL020450";

        /// <summary>
        /// Exposes the base context under the TrlCore_Context type for callers of this class.
        /// </summary>
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }

        /// <summary>
        /// Every column property follows the same pattern. On first read it calls a base factory
        /// with the id, column code and name, then stores the result. Later reads return that same
        /// instance.
        /// </summary>
        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime SH5_04
        {
            get
            {
                if (_SH5_04 == null) _SH5_04 = base.CreateDescDateTime (_ID_SH5_04, _CL_SH5_04, "SH5_04");
                return _SH5_04;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal SH5_05
        {
            get
            {
                if (_SH5_05 == null) _SH5_05 = base.CreateDescDecimal (_ID_SH5_05, _CL_SH5_05, "SH5_05");
                return _SH5_05;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal SH5_06
        {
            get
            {
                if (_SH5_06 == null) _SH5_06 = base.CreateDescDecimal (_ID_SH5_06, _CL_SH5_06, "SH5_06");
                return _SH5_06;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal SH5_07
        {
            get
            {
                if (_SH5_07 == null) _SH5_07 = base.CreateDescDecimal (_ID_SH5_07, _CL_SH5_07, "SH5_07");
                return _SH5_07;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal SH5_08
        {
            get
            {
                if (_SH5_08 == null) _SH5_08 = base.CreateDescDecimal (_ID_SH5_08, _CL_SH5_08, "SH5_08");
                return _SH5_08;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescDecimal SH5_09
        {
            get
            {
                if (_SH5_09 == null) _SH5_09 = base.CreateDescDecimal (_ID_SH5_09, _CL_SH5_09, "SH5_09");
                return _SH5_09;
            }
        }

        /// <summary>
        /// This column is marked as the identity key and is built with the identity-specific
        /// integer factory rather than the plain CreateDescInteger.
        /// </summary>
        [ColumnDescriptorAttribute]
        [IdentityKeyAttribute]
        public ExtCore_DescInteger SH5_Identity
        {
            get
            {
                if (_SH5_Identity == null) _SH5_Identity = base.CreateDescInteger_Identity (_ID_SH5_Identity, _CL_SH5_Identity, "SH5_Identity");
                return _SH5_Identity;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger SH5_RptId
        {
            get
            {
                // When the descriptor is first created, it is also stored in descintegerOwnerKey.
                // Later reads skip both assignments because the backing field is no longer null.
                if (_SH5_RptId == null) descintegerOwnerKey = _SH5_RptId = base.CreateDescInteger(_ID_SH5_RptId, _CL_SH5_RptId, "SH5_RptId");
                return _SH5_RptId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SH5_01
        {
            get
            {
                // String columns pass one extra trailing number to CreateDescString: 8 here, and
                // 9, 38, 1 and 20 for the other string columns.
                if (_SH5_01 == null) _SH5_01 = base.CreateDescString(_ID_SH5_01, _CL_SH5_01, "SH5_01", 8);
                return _SH5_01;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SH5_02
        {
            get
            {
                if (_SH5_02 == null) _SH5_02 = base.CreateDescString(_ID_SH5_02, _CL_SH5_02, "SH5_02", 9);
                return _SH5_02;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SH5_03
        {
            get
            {
                if (_SH5_03 == null) _SH5_03 = base.CreateDescString(_ID_SH5_03, _CL_SH5_03, "SH5_03", 38);
                return _SH5_03;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SH5_10
        {
            get
            {
                if (_SH5_10 == null) _SH5_10 = base.CreateDescString(_ID_SH5_10, _CL_SH5_10, "SH5_10", 1);
                return _SH5_10;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString SH5_11
        {
            get
            {
                if (_SH5_11 == null) _SH5_11 = base.CreateDescString(_ID_SH5_11, _CL_SH5_11, "SH5_11", 20);
                return _SH5_11;
            }
        }

        /// <summary>
        /// The constructors only forward to the base class, passing context, sqldatabase and
        /// flgSelect through unchanged.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleH5(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleH5(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleH5(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleH5(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public override void DefineConstraints()
        {
            // Reading SH5_RptId here creates its descriptor if needed, before it is registered as
            // a foreign key that references column CL010770 of table TB010713.
            base.DefineConstraint_Foreign(SH5_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Deletes the rows tied to one report id, using the connection the caller supplies. For
        /// example, intId 42 adds the condition SH5_RptId = 42, and SqlDelete then runs with that
        /// condition.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // A fresh instance is used so that the condition added by AltWhere applies only to
            // this delete.
            TrlCore_SqlTable_FEC_ScheduleH5 tabFEC_ScheduleH5 = new TrlCore_SqlTable_FEC_ScheduleH5(context, true);
            tabFEC_ScheduleH5.AltWhere(tabFEC_ScheduleH5.SH5_RptId, "=", intId);
            tabFEC_ScheduleH5.SqlDelete(sqlconn);
        }
        
        [AutoUpdate]
        protected override (PropertyInfo [],FieldInfo []) GetReflectionInfo ()
        {
            // GetProperties with no flags returns the public properties, which include the column
            // descriptors. GetFields with the Instance flag leaves out static members, so the
            // const ids, the column codes and _StaticData are not returned; the protected backing
            // fields are included.
            return (this.GetType ().GetProperties (),this.GetType ().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }
        /// <summary>
        /// Registers no references to other tables; the only link to another table is the foreign
        /// key declared in DefineConstraints.
        /// </summary>
        [AutoUpdate]        
        public override void RegisterTableReferences()
        {

        }


        public override void SetTableInfo()
        {
            // TableName and TableId use the same number, following the same pattern as the column
            // codes and ids above.
            TableName = "TB020448";
            TableId = 20448;
            ViewName = "viewFEC_ScheduleH5";
            DisplayName = "FEC Schedule H5";
            SymbolicName = "FECScheduleH5";
            TriggersSupplied = false;
            // Registers two application mode values for this table.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // SqlInitialize is called last, after every name, id and mode has been assigned.
            SqlInitialize ();
        }
    }
}
