/*
 * Describes a second table the same way: integer ids, "CL" column names, lazily built descriptors
 * and a foreign key from F7_RptId to the same target column as Form65. Columns are numbered F7_01
 * to F7_18 plus an identity and a report-id column, and they use string, decimal and date-time
 * descriptors. SetTableInfo fills in metadata and ends with SqlInitialize. DeleteRowsForReport
 * removes the rows for one report id. Unlike Form65, it has no retired columns, no
 * SelectRowsForReport overloads and no SelectAdditionalColumns override.
 */
using System.Reflection;

namespace TrlCore {
    [ExtCore.AutoUpdateAttribute]
    [ExtCore.SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_Form7 : TrlCore_SqlTable {
        /// <summary>
        /// Backing fields are null until the matching getter runs. Four columns use date-time
        /// descriptors and F7_15 uses a decimal one.
        /// </summary>
        protected ExtCore.ExtCore_DescDateTime _F7_11;
        protected ExtCore.ExtCore_DescDateTime _F7_13;
        protected ExtCore.ExtCore_DescDateTime _F7_14;
        protected ExtCore.ExtCore_DescDateTime _F7_17;
        protected ExtCore.ExtCore_DescDecimal _F7_15;
        protected ExtCore.ExtCore_DescInteger _F7_Identity;
        protected ExtCore.ExtCore_DescInteger _F7_RptId;
        protected ExtCore.ExtCore_DescString _F7_01;
        protected ExtCore.ExtCore_DescString _F7_02;
        protected ExtCore.ExtCore_DescString _F7_03;
        protected ExtCore.ExtCore_DescString _F7_04;
        protected ExtCore.ExtCore_DescString _F7_05;
        protected ExtCore.ExtCore_DescString _F7_06;
        protected ExtCore.ExtCore_DescString _F7_07;
        protected ExtCore.ExtCore_DescString _F7_08;
        protected ExtCore.ExtCore_DescString _F7_09;
        protected ExtCore.ExtCore_DescString _F7_10;
        protected ExtCore.ExtCore_DescString _F7_12;
        protected ExtCore.ExtCore_DescString _F7_16;
        protected ExtCore.ExtCore_DescString _F7_18;


        /* BEGIN static properties */
        public const int _ID_F7_01 = 20195;
        /// <summary>
        /// Column ids follow F7_nn = 20194 + nn, so F7_01 is 20195 and F7_18 is 20212. Identity
        /// (20193) and RptId (20194) come just before that run, and all of them follow TableId
        /// 20192.
        /// </summary>
        public const int _ID_F7_02 = 20196;
        public const int _ID_F7_03 = 20197;
        public const int _ID_F7_04 = 20198;
        public const int _ID_F7_05 = 20199;
        public const int _ID_F7_06 = 20200;
        public const int _ID_F7_07 = 20201;
        public const int _ID_F7_08 = 20202;
        public const int _ID_F7_09 = 20203;
        public const int _ID_F7_10 = 20204;
        public const int _ID_F7_11 = 20205;
        public const int _ID_F7_12 = 20206;
        public const int _ID_F7_13 = 20207;
        public const int _ID_F7_14 = 20208;
        public const int _ID_F7_15 = 20209;
        public const int _ID_F7_16 = 20210;
        public const int _ID_F7_17 = 20211;
        public const int _ID_F7_18 = 20212;
        public const int _ID_F7_Identity = 20193;
        public const int _ID_F7_RptId = 20194;
        /// <summary>
        /// Each name is "CL" plus the id zero-padded to six digits, for example 20209 becomes
        /// "CL020209", so each pair must change together.
        /// </summary>
        public const string _CL_F7_01 = "CL020195";
        public const string _CL_F7_02 = "CL020196";
        public const string _CL_F7_03 = "CL020197";
        public const string _CL_F7_04 = "CL020198";
        public const string _CL_F7_05 = "CL020199";
        public const string _CL_F7_06 = "CL020200";
        public const string _CL_F7_07 = "CL020201";
        public const string _CL_F7_08 = "CL020202";
        public const string _CL_F7_09 = "CL020203";
        public const string _CL_F7_10 = "CL020204";
        public const string _CL_F7_11 = "CL020205";
        public const string _CL_F7_12 = "CL020206";
        public const string _CL_F7_13 = "CL020207";
        public const string _CL_F7_14 = "CL020208";
        public const string _CL_F7_15 = "CL020209";
        public const string _CL_F7_16 = "CL020210";
        public const string _CL_F7_17 = "CL020211";
        public const string _CL_F7_18 = "CL020212";
        public const string _CL_F7_Identity = "CL020193";
        public const string _CL_F7_RptId = "CL020194";
        /// <summary>
        /// A single static instance is shared by every Form7 object, separate from Form65's.
        /// </summary>
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
        /* END static properties */

        public TrlCore_Context context => base.context;
        /// <summary>
        /// Gives the base that shared per-class object through the StaticData override.
        /// </summary>
        public override ExtCore.ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// On the first read, the null field is filled by CreateDescDateTime and cached, and later
        /// reads return that same object.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDateTime F7_11 {
            get {
                if (_F7_11 == null) {
                    _F7_11 = CreateDescDateTime(_ID_F7_11, _CL_F7_11, "F7_11");
                }
                return _F7_11;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDateTime F7_13 {
            get {
                if (_F7_13 == null) {
                    _F7_13 = CreateDescDateTime(_ID_F7_13, _CL_F7_13, "F7_13");
                }
                return _F7_13;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDateTime F7_14 {
            get {
                if (_F7_14 == null) {
                    _F7_14 = CreateDescDateTime(_ID_F7_14, _CL_F7_14, "F7_14");
                }
                return _F7_14;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDateTime F7_17 {
            get {
                if (_F7_17 == null) {
                    _F7_17 = CreateDescDateTime(_ID_F7_17, _CL_F7_17, "F7_17");
                }
                return _F7_17;
            }
        }

        /// <summary>
        /// F7_15 is the table's only decimal column, built the same lazy way.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescDecimal F7_15 {
            get {
                if (_F7_15 == null) {
                    _F7_15 = CreateDescDecimal(_ID_F7_15, _CL_F7_15, "F7_15");
                }
                return _F7_15;
            }
        }

        /// <summary>
        /// The identity column is created with CreateDescInteger_Identity and tagged
        /// IdentityKeyAttribute.
        /// </summary>
        [ExtCore.IdentityKeyAttribute, ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescInteger F7_Identity {
            get {
                if (_F7_Identity == null) {
                    _F7_Identity = CreateDescInteger_Identity(_ID_F7_Identity, _CL_F7_Identity, "F7_Identity");
                }
                return _F7_Identity;
            }
        }

        /// <summary>
        /// The first read also assigns descintegerOwnerKey. DefineConstraints and
        /// DeleteRowsForReport both read this property, which triggers that assignment.
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescInteger F7_RptId {
            get {
                if (_F7_RptId == null) {
                    descintegerOwnerKey = _F7_RptId = CreateDescInteger(_ID_F7_RptId, _CL_F7_RptId, "F7_RptId");
                }
                return _F7_RptId;
            }
        }

        /// <summary>
        /// String columns pass a per-column trailing integer to CreateDescString, ranging here from
        /// 1 (F7_09) to 90 (F7_03).
        /// </summary>
        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_01 {
            get {
                if (_F7_01 == null) {
                    _F7_01 = CreateDescString(_ID_F7_01, _CL_F7_01, "F7_01", 8);
                }
                return _F7_01;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_02 {
            get {
                if (_F7_02 == null) {
                    _F7_02 = CreateDescString(_ID_F7_02, _CL_F7_02, "F7_02", 9);
                }
                return _F7_02;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_03 {
            get {
                if (_F7_03 == null) {
                    _F7_03 = CreateDescString(_ID_F7_03, _CL_F7_03, "F7_03", 90);
                }
                return _F7_03;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_04 {
            get {
                if (_F7_04 == null) {
                    _F7_04 = CreateDescString(_ID_F7_04, _CL_F7_04, "F7_04", 34);
                }
                return _F7_04;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_05 {
            get {
                if (_F7_05 == null) {
                    _F7_05 = CreateDescString(_ID_F7_05, _CL_F7_05, "F7_05", 34);
                }
                return _F7_05;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_06 {
            get {
                if (_F7_06 == null) {
                    _F7_06 = CreateDescString(_ID_F7_06, _CL_F7_06, "F7_06", 18);
                }
                return _F7_06;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_07 {
            get {
                if (_F7_07 == null) {
                    _F7_07 = CreateDescString(_ID_F7_07, _CL_F7_07, "F7_07", 2);
                }
                return _F7_07;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_08 {
            get {
                if (_F7_08 == null) {
                    _F7_08 = CreateDescString(_ID_F7_08, _CL_F7_08, "F7_08", 9);
                }
                return _F7_08;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_09 {
            get {
                if (_F7_09 == null) {
                    _F7_09 = CreateDescString(_ID_F7_09, _CL_F7_09, "F7_09", 1);
                }
                return _F7_09;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_10 {
            get {
                if (_F7_10 == null) {
                    _F7_10 = CreateDescString(_ID_F7_10, _CL_F7_10, "F7_10", 3);
                }
                return _F7_10;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_12 {
            get {
                if (_F7_12 == null) {
                    _F7_12 = CreateDescString(_ID_F7_12, _CL_F7_12, "F7_12", 2);
                }
                return _F7_12;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_16 {
            get {
                if (_F7_16 == null) {
                    _F7_16 = CreateDescString(_ID_F7_16, _CL_F7_16, "F7_16", 38);
                }
                return _F7_16;
            }
        }

        [ExtCore.ColumnDescriptorAttribute]
        public ExtCore.ExtCore_DescString F7_18 {
            get {
                if (_F7_18 == null) {
                    _F7_18 = CreateDescString(_ID_F7_18, _CL_F7_18, "F7_18", 20);
                }
                return _F7_18;
            }
        }


        /// <summary>
        /// The constructors add nothing and only choose a base constructor by the presence of
        /// sqldatabase and flgSelect.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form7 (TrlCore_Context context) : base(context) {
        }

        public TrlCore_SqlTable_FEC_Form7 (TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
        }

        public TrlCore_SqlTable_FEC_Form7 (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
        }

        public TrlCore_SqlTable_FEC_Form7 (TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
        }

        /// <summary>
        /// Uses the same target table and column as Form65's constraint, "TB010713" and "CL010770".
        /// </summary>
        public override void DefineConstraints () {
            DefineConstraint_Foreign(F7_RptId, "TB010713", "CL010770");
        }

        /// <summary>
        /// Deletes all rows with F7_RptId equal to intId, on the caller's connection. A throwaway
        /// instance holds the filter, and AltWhere must precede SqlDelete.
        /// </summary>
        public static void DeleteRowsForReport (TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId) {
            TrlCore_SqlTable_FEC_Form7 s = new TrlCore_SqlTable_FEC_Form7(context, flgSelect:true);
            s.AltWhere(s.F7_RptId, "=", intId);
            s.SqlDelete(sqlconn);
        }

        /// <summary>
        /// Returns public properties plus public and non-public instance fields. With no retired
        /// columns here, the fields come from the backing fields and whatever the base exposes.
        /// </summary>
        [ExtCore.AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo () => (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance));

        /// <summary>
        /// Empty, so no table references are registered.
        /// </summary>
        [ExtCore.AutoUpdateAttribute]
        public override void RegisterTableReferences () {
        }

        /// <summary>
        /// TableName "TB020192" matches TableId 20192 padded to six digits. The same two
        /// application modes as Form65 are added, and SqlInitialize runs last, after all metadata
        /// is set.
        /// </summary>
        public override void SetTableInfo () {
            TableName = "TB020192";
            TableId = 20192;
            ViewName = "viewFEC_Form7";
            DisplayName = "FEC Form 7";
            SymbolicName = "FECForm7";
            TriggersSupplied = false;
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            SqlInitialize();
        }
    }
}
