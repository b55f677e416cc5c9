/*
 * Defines the FormHdr table the same way as TrlCore_SqlTable_FEC_Form99. Each column property
 * lazily builds and caches its descriptor, GetReflectionInfo exposes the properties and instance
 * fields, and SetTableInfo assigns the table settings before calling SqlInitialize. Hdr_Identity
 * is the identity column. Hdr_RptId holds the report id that the foreign key, SelectRowsForReport
 * and DeleteRowsForReport all use. Unlike the other two tables, it has no Correct override.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_FormHdr : TrlCore_SqlTable
    {
        /// <summary>
        /// Protected instance fields that stay null until the matching property first runs. The
        /// NonPublic | Instance flags in GetReflectionInfo include them.
        /// </summary>
        protected ExtCore_DescInteger _AmendmentNumber;
        protected ExtCore_DescInteger _Hdr_Identity;
        protected ExtCore_DescInteger _Hdr_RptId;
        protected ExtCore_DescString _RecordType;
        protected ExtCore_DescString _ElectronicFilingType;
        protected ExtCore_DescString _FecVersion;
        protected ExtCore_DescString _FilingSoftware;
        protected ExtCore_DescString _FilingSoftwareVersion;
        protected ExtCore_DescString _FecReportIdOfOriginalReport;
        protected ExtCore_DescString _Hdr_006_Retired_v6_0;
        protected ExtCore_DescString _Comment;

        /// <summary>
        /// Some ids are listed out of numeric order, such as 18850 before 18849 and 18854 before
        /// 18853. Each _CL_ code is still "CL" plus its own id padded to six digits, so 18853 gives
        /// "CL018853".
        /// </summary>
        public const int _ID_RecordType = 18844;
        public const int _ID_ElectronicFilingType = 18845;
        public const int _ID_FecVersion = 18846;
        public const int _ID_FilingSoftware = 18847;
        public const int _ID_FilingSoftwareVersion = 18848;
        public const int _ID_FecReportIdOfOriginalReport = 18850;
        public const int _ID_Hdr_006_Retired_v6_0 = 18849;
        public const int _ID_AmendmentNumber = 18851;
        public const int _ID_Comment = 18852;
        public const int _ID_Hdr_Identity = 18854;
        public const int _ID_Hdr_RptId = 18853;

        public const string _CL_RecordType = "CL018844";
        public const string _CL_ElectronicFilingType = "CL018845";
        public const string _CL_FecVersion = "CL018846";
        public const string _CL_FilingSoftware = "CL018847";
        public const string _CL_FilingSoftwareVersion = "CL018848";
        public const string _CL_FecReportIdOfOriginalReport = "CL018850";
        public const string _CL_Hdr_006_Retired_v6_0 = "CL018849";
        public const string _CL_AmendmentNumber = "CL018851";
        public const string _CL_Comment = "CL018852";
        public const string _CL_Hdr_Identity = "CL018854";
        public const string _CL_Hdr_RptId = "CL018853";

        /// <summary>
        /// Typed view of the base context. Every constructor here takes a TrlCore_Context, so the
        /// cast matches what was passed in.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// One static instance is shared by all objects of this class and returned through
        /// StaticData. Because it is static, the reflection field list excludes it.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger AmendmentNumber
        {
            get
            {
                // Built as a plain integer with CreateDescInteger. Unlike Hdr_RptId, creating it
                // does not touch descintegerOwnerKey.
                if (_AmendmentNumber == null)
                    _AmendmentNumber = CreateDescInteger(_ID_AmendmentNumber, _CL_AmendmentNumber, "AmendmentNumber");
                return _AmendmentNumber;
            }
        }

        /// <summary>
        /// The identity column, and the only descriptor here created with
        /// CreateDescInteger_Identity.
        /// </summary>
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger Hdr_Identity
        {
            get
            {
                if (_Hdr_Identity == null)
                    _Hdr_Identity = CreateDescInteger_Identity(_ID_Hdr_Identity, _CL_Hdr_Identity, "Hdr_Identity");
                return _Hdr_Identity;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger Hdr_RptId
        {
            get
            {
                // The first read also assigns descintegerOwnerKey, so that base member is set only
                // after Hdr_RptId has been read. DefineConstraints, the parameter overload of
                // SelectRowsForReport and DeleteRowsForReport all read it.
                if (_Hdr_RptId == null)
                    descintegerOwnerKey = _Hdr_RptId = CreateDescInteger(_ID_Hdr_RptId, _CL_Hdr_RptId, "Hdr_RptId");
                return _Hdr_RptId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString RecordType
        {
            get
            {
                // Passes a size of 3, whereas the RecordType column of the text table passes 4.
                if (_RecordType == null)
                    _RecordType = CreateDescString(_ID_RecordType, _CL_RecordType, "RecordType", 3);
                return _RecordType;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString ElectronicFilingType
        {
            get
            {
                if (_ElectronicFilingType == null)
                    _ElectronicFilingType = CreateDescString(_ID_ElectronicFilingType, _CL_ElectronicFilingType, "ElectronicFilingType", 3);
                return _ElectronicFilingType;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FecVersion
        {
            get
            {
                if (_FecVersion == null)
                    _FecVersion = CreateDescString(_ID_FecVersion, _CL_FecVersion, "FecVersion", 4);
                return _FecVersion;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FilingSoftware
        {
            get
            {
                if (_FilingSoftware == null)
                    _FilingSoftware = CreateDescString(_ID_FilingSoftware, _CL_FilingSoftware, "FilingSoftware", 90);
                return _FilingSoftware;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FilingSoftwareVersion
        {
            get
            {
                if (_FilingSoftwareVersion == null)
                    _FilingSoftwareVersion = CreateDescString(_ID_FilingSoftwareVersion, _CL_FilingSoftwareVersion, "FilingSoftwareVersion", 36);
                return _FilingSoftwareVersion;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FecReportIdOfOriginalReport
        {
            get
            {
                if (_FecReportIdOfOriginalReport == null)
                    _FecReportIdOfOriginalReport = CreateDescString(_ID_FecReportIdOfOriginalReport, _CL_FecReportIdOfOriginalReport, "FecReportIdOfOriginalReport", 16);
                return _FecReportIdOfOriginalReport;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Hdr_006_Retired_v6_0
        {
            get
            {
                if (_Hdr_006_Retired_v6_0 == null)
                    _Hdr_006_Retired_v6_0 = CreateDescString(_ID_Hdr_006_Retired_v6_0, _CL_Hdr_006_Retired_v6_0, "Hdr_006_Retired_v6_0", 1);
                return _Hdr_006_Retired_v6_0;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Comment
        {
            get
            {
                if (_Comment == null)
                    _Comment = CreateDescString(_ID_Comment, _CL_Comment, "Comment", 200);
                return _Comment;
            }
        }

        /// <summary>
        /// Collects the public properties plus the public and non-public instance fields. Static
        /// fields and const ids are excluded because BindingFlags.Static is absent.
        /// </summary>
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
            (GetType().GetProperties(),
              GetType().GetFields(BindingFlags.NonPublic
                        | BindingFlags.Instance | BindingFlags.Public));

        /// <summary>
        /// This is an empty override, so the base registration does not run.
        /// </summary>
        [AutoUpdateAttribute]
        public override void RegisterTableReferences() {
        }

        /// <summary>
        /// These constructors only forward their arguments to the matching base constructor.
        /// </summary>
        public TrlCore_SqlTable_FEC_FormHdr(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_FEC_FormHdr(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_FormHdr(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_FormHdr(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        public string SelectRowsForReport(int intId)
        {
            // Overwrites strWhere with the column code, "=" and the id, then builds the SELECT and
            // returns strSql. For example, an intId of 7 gives "CL018853=7".
            strWhere = _CL_Hdr_RptId + "=" + intId.ToString();
            SetSqlSelect();
            return (strSql);
        }

        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            // Filters through Where with the Hdr_RptId descriptor and a parameter object, so the
            // id is not written into the text here.
            Where(Hdr_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return (strSql);
        }

        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Uses the one-argument constructor, whereas the Form99 helper passes flgSelect: true.
            // After that, the same AltWhere and SqlDelete steps run on the caller's connection.
            TrlCore_SqlTable_FEC_FormHdr sql = new TrlCore_SqlTable_FEC_FormHdr(context);
            sql.AltWhere(sql.Hdr_RptId,"=", intId);
            sql.SqlDelete(sqlconn);
        }

        public override void DefineConstraints()
        {
            // Points Hdr_RptId at the same table and column as the Form99 and FormText report-id
            // keys. The read also triggers the column's lazy creation.
            DefineConstraint_Foreign(Hdr_RptId, "TB010713", "CL010770");
        }

        public override void SetTableInfo()
        {
            // TableId 18843 padded to six digits after "TB" gives "TB018843". Keep the two values
            // in step.
            TableName = "TB018843";
            TableId = 18843;

            ViewName = "viewFEC_FormHdr";
            DisplayName = "FEC Form Hdr";
            SymbolicName = "FECFormHdr";
            TriggersSupplied = false;

            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Runs as the last step, after every setting above has been assigned.
            SqlInitialize();
        }
    }
}
