/*
 * Defines the FormText table the same way as the other two tables here. Each column property
 * lazily builds and caches its descriptor, SetTableInfo assigns the table settings and ends with
 * SqlInitialize, and FMTXT_RptId is the report-id column used by the foreign key and the report
 * helpers. It differs in overriding SelectAdditionalColumns to add Include to the select list, and
 * its Content column passes the largest size, 64000.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_FormText : TrlCore_SqlTable
    {
        /// <summary>
        /// Protected instance fields that stay null until the matching property first runs.
        /// GetReflectionInfo's NonPublic | Instance flags include them.
        /// </summary>
        protected ExtCore_DescInteger _FMTXT_Identity;
        protected ExtCore_DescInteger _FMTXT_RptId;
        protected ExtCore_DescString _RecordType;
        protected ExtCore_DescString _FecCommitteeID;
        protected ExtCore_DescString _TranID;
        protected ExtCore_DescString _BackRefTranID;
        protected ExtCore_DescString _BackRefFormName;
        protected ExtCore_DescString _Content;
        protected ExtCore_DescString _newUNusedd_oldFMTXT05;

        /// <summary>
        /// Most ids fall between 19001 and 19007, while FecCommitteeID and TranID use 44500 and
        /// 44501. The code mapping still holds, so 44500 gives "CL044500".
        /// </summary>
        public const int _ID_FMTXT_Identity = 19007;
        public const int _ID_FMTXT_RptId = 19006;
        public const int _ID_RecordType = 19001;
        public const int _ID_FecCommitteeID = 44500;
        public const int _ID_TranID = 44501;
        public const int _ID_BackRefTranID = 19003;
        public const int _ID_BackRefFormName = 19002;
        public const int _ID_Content = 19004;
        public const int _ID_newUNusedd_oldFMTXT05 = 19005;

        public const string _CL_FMTXT_Identity = "CL019007";
        public const string _CL_FMTXT_RptId = "CL019006";
        public const string _CL_RecordType = "CL019001";
        public const string _CL_FecCommitteeID = "CL044500";
        public const string _CL_TranID = "CL044501";
        public const string _CL_BackRefTranID = "CL019003";
        public const string _CL_BackRefFormName = "CL019002";
        public const string _CL_Content = "CL019004";
        public const string _CL_newUNusedd_oldFMTXT05 = "CL019005";

        /// <summary>
        /// Typed view of the base context. The constructors only accept TrlCore_Context, so the
        /// cast matches what was passed in.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// A single static instance per class is returned through StaticData and shared by every
        /// object. It is excluded from the reflection field list.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// The identity column, and the only descriptor in this table created with
        /// CreateDescInteger_Identity.
        /// </summary>
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger FMTXT_Identity
        {
            get
            {
                if (_FMTXT_Identity == null)
                    _FMTXT_Identity = CreateDescInteger_Identity(_ID_FMTXT_Identity, _CL_FMTXT_Identity, "FMTXT_Identity");
                return _FMTXT_Identity;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger FMTXT_RptId
        {
            get
            {
                // The first read also sets the base member descintegerOwnerKey, so that member is
                // assigned only once FMTXT_RptId has been read.
                if (_FMTXT_RptId == null)
                    descintegerOwnerKey = _FMTXT_RptId = CreateDescInteger(_ID_FMTXT_RptId, _CL_FMTXT_RptId, "FMTXT_RptId");
                return _FMTXT_RptId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString RecordType
        {
            get
            {
                if (_RecordType == null)
                    _RecordType = CreateDescString(_ID_RecordType, _CL_RecordType, "RecordType", 4);
                return _RecordType;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FecCommitteeID
        {
            get
            {
                if (_FecCommitteeID == null)
                    _FecCommitteeID = CreateDescString(_ID_FecCommitteeID, _CL_FecCommitteeID, "FecCommitteeID", 9);
                return _FecCommitteeID;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TranID
        {
            get
            {
                if (_TranID == null)
                    _TranID = CreateDescString(_ID_TranID, _CL_TranID, "TranID", 20);
                return _TranID;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString BackRefTranID
        {
            get
            {
                if (_BackRefTranID == null)
                    _BackRefTranID = CreateDescString(_ID_BackRefTranID, _CL_BackRefTranID, "BackRefTranID", 20);
                return _BackRefTranID;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString BackRefFormName
        {
            get
            {
                if (_BackRefFormName == null)
                    _BackRefFormName = CreateDescString(_ID_BackRefFormName, _CL_BackRefFormName, "BackRefFormName", 8);
                return _BackRefFormName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Content
        {
            get
            {
                // Passes 64000, which is more than three times the 20000 that the Form99 Content
                // column uses.
                if (_Content == null)
                    _Content = CreateDescString(_ID_Content, _CL_Content, "Content", 64000);
                return _Content;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString newUNusedd_oldFMTXT05
        {
            get
            {
                if (_newUNusedd_oldFMTXT05 == null)
                    _newUNusedd_oldFMTXT05 = CreateDescString(_ID_newUNusedd_oldFMTXT05, _CL_newUNusedd_oldFMTXT05, "newUNusedd_oldFMTXT05", 1);
                return _newUNusedd_oldFMTXT05;
            }
        }

        /// <summary>
        /// Returns the public properties plus the public and non-public instance fields. The static
        /// _StaticData and the const ids are left out because BindingFlags.Static is not set.
        /// </summary>
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
            (GetType().GetProperties(),
              GetType().GetFields(BindingFlags.NonPublic
                        | BindingFlags.Instance | BindingFlags.Public));

        /// <summary>
        /// This is an empty override, so the base version does not run.
        /// </summary>
        [AutoUpdateAttribute]
        public override void RegisterTableReferences() {
        }

        /// <summary>
        /// These constructors only forward context, sqldatabase and flgSelect to the matching base
        /// constructor.
        /// </summary>
        public TrlCore_SqlTable_FEC_FormText(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_FEC_FormText(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_FormText(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_FormText(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Adds the Include member to the select list through SelectColumn. Include is not declared
        /// in this class, and neither of the other two tables overrides this method.
        /// </summary>
        public override void SelectAdditionalColumns()
        {
            SelectColumn(Include);
        }

        public string SelectRowsForReport(int intId)
        {
            // Overwrites strWhere, then builds and returns strSql. For example, an intId of 15
            // produces "CL019006=15".
            strWhere = _CL_FMTXT_RptId + "=" + intId.ToString();
            SetSqlSelect();
            return (strSql);
        }

        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            // Passes the id as an ExtCore_SqlParm through Where on the FMTXT_RptId descriptor,
            // instead of concatenating it into the WHERE text.
            Where(FMTXT_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return (strSql);
        }

        /// <summary>
        /// This is an empty override, so the base Correct does not run for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Uses the one-argument constructor, then filters with AltWhere on FMTXT_RptId and
            // runs SqlDelete on the caller's connection.
            TrlCore_SqlTable_FEC_FormText sql = new TrlCore_SqlTable_FEC_FormText(context);
            sql.AltWhere(sql.FMTXT_RptId, "=", intId);
            sql.SqlDelete(sqlconn);
        }

        public override void DefineConstraints()
        {
            // Shares its target table and column with the Form99 and FormHdr report-id keys.
            DefineConstraint_Foreign(FMTXT_RptId, "TB010713", "CL010770");
        }

        public override void SetTableInfo()
        {
            // TableName is "TB" plus TableId padded to six digits, so 19000 gives "TB019000".
            TableName = "TB019000";
            TableId = 19000;

            ViewName = "viewFEC_FormText";
            DisplayName = "FEC Form Text";
            SymbolicName = "FECFormText";
            TriggersSupplied = false;

            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Runs as the last step, after the table settings above have been assigned.
            SqlInitialize();
        }
    }
}
