/*
 * Describes one SQL table as a set of column descriptors plus table settings, built on the
 * TrlCore_SqlTable base. Each public column property builds its descriptor on first read from a
 * numeric id, a column code, a name and, for strings, a size, and then returns that cached object.
 * GetReflectionInfo hands the base these properties and fields by reflection. SetTableInfo assigns
 * the table name, id, view, names and application modes and ends with SqlInitialize.
 * DefineConstraints ties ReportId to another table, and the report helpers filter on that column
 * to build a SELECT string or delete the rows for one report id.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    [AutoUpdateAttribute]
    [SqlTableAttribute]
    public class TrlCore_SqlTable_FEC_Form99 : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields for the column descriptors. Each stays null until its property is first
        /// read. They are protected instance fields, so GetReflectionInfo's NonPublic | Instance
        /// lookup includes them.
        /// </summary>
        protected ExtCore_DescDateTime _DateSigned;
        protected ExtCore_DescInteger _IdentityKey;
        protected ExtCore_DescInteger _ReportId;
        protected ExtCore_DescString _FormType;
        protected ExtCore_DescString _FilerCommitteeId;
        protected ExtCore_DescString _CommitteeName;
        protected ExtCore_DescString _Street1;
        protected ExtCore_DescString _Street2;
        protected ExtCore_DescString _City;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _ZipCode;
        protected ExtCore_DescString _TreasurerLastName;
        protected ExtCore_DescString _F99_009_Retired_v6_0;
        protected ExtCore_DescString _TreasurerFirstName;
        protected ExtCore_DescString _TreasurerMiddleName;
        protected ExtCore_DescString _TreasurerPrefix;
        protected ExtCore_DescString _TreasurerSuffix;
        protected ExtCore_DescString _TextCode;
        protected ExtCore_DescString _Content;
        protected ExtCore_DescString _FilingFrequency;
        protected ExtCore_DescString _PdfAttachment;

        /// <summary>
        /// Numeric column ids. Each _CL_ code below is "CL" followed by the same id padded to six
        /// digits, so 20327 gives "CL020327". When adding a column, keep the id and the code in
        /// step, and match the pairs by name because the two lists are not in the same order.
        /// </summary>
        public const int _ID_FormType = 20327;
        public const int _ID_CommitteeName = 20329;
        public const int _ID_FilerCommitteeId = 20328;
        public const int _ID_Street1 = 20330;
        public const int _ID_Street2 = 20331;
        public const int _ID_City = 20332;
        public const int _ID_State = 20333;
        public const int _ID_ZipCode = 20334;
        public const int _ID_TreasurerLastName = 44506;
        public const int _ID_F99_009_Retired_v6_0 = 20335;
        public const int _ID_TreasurerFirstName = 44507;
        public const int _ID_TreasurerMiddleName = 44508;
        public const int _ID_TreasurerPrefix = 44509;
        public const int _ID_TreasurerSuffix = 44510;
        public const int _ID_DateSigned = 20336;
        public const int _ID_TextCode = 20337;
        public const int _ID_Content = 41933;
        public const int _ID_FilingFrequency = 57727;
        public const int _ID_PdfAttachment = 57728;
        public const int _ID_IdentityKey = 20325;
        public const int _ID_ReportId = 20326;

        /// <summary>
        /// Column codes. SelectRowsForReport(int) splices _CL_ReportId directly into the WHERE
        /// text, so this is the name the SQL sees for that column.
        /// </summary>
        public const string _CL_FormType = "CL020327";
        public const string _CL_FilerCommitteeId = "CL020328";
        public const string _CL_CommitteeName = "CL020329";
        public const string _CL_Street1 = "CL020330";
        public const string _CL_Street2 = "CL020331";
        public const string _CL_City = "CL020332";
        public const string _CL_State = "CL020333";
        /// <summary>
        /// The ZipCode getter refers to this constant by its exact name _CL_ZipCpde, so renaming it
        /// means changing that getter as well.
        /// </summary>
        public const string _CL_ZipCpde = "CL020334";
        public const string _CL_TreasurerLastName = "CL044506";
        public const string _CL_F99_009_Retired_v6_0 = "CL020335";
        public const string _CL_TreasurerFirstName = "CL044507";
        public const string _CL_TreasurerMiddleName = "CL044508";
        public const string _CL_TreasurerPrefix = "CL044509";
        public const string _CL_TreasurerSuffix = "CL044510";
        public const string _CL_DateSigned = "CL020336";
        public const string _CL_TextCode = "CL020337";
        public const string _CL_Content = "CL041933";
        public const string _CL_FilingFrequency = "CL057727";
        public const string _CL_PdfAttachment = "CL057728";
        public const string _CL_IdentityKey = "CL020325";
        public const string _CL_ReportId = "CL020326";

        /// <summary>
        /// Hides the base context behind a typed view. Each constructor here passes a
        /// TrlCore_Context to the base, so the cast matches what was supplied.
        /// </summary>
        public new TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        /// <summary>
        /// Static, so there is one instance per class, shared by every TrlCore_SqlTable_FEC_Form99
        /// object and exposed through StaticData. GetReflectionInfo leaves it out because it does
        /// not ask for static fields.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateSigned
        {
            // This is the lazy pattern that every column property here uses. The first read
            // creates the descriptor from its id, code and name, and later reads return the same
            // object.
            get
            {
                if (_DateSigned == null)
                    _DateSigned = CreateDescDateTime(_ID_DateSigned, _CL_DateSigned, "DateSigned");
                return _DateSigned;
            }
        }

        /// <summary>
        /// The only column in this table that is marked with IdentityKeyAttribute and built with
        /// CreateDescInteger_Identity instead of CreateDescInteger.
        /// </summary>
        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger IdentityKey
        {
            get
            {
                if (_IdentityKey == null)
                    _IdentityKey = CreateDescInteger_Identity(_ID_IdentityKey, _CL_IdentityKey, "IdentityKey");
                return _IdentityKey;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ReportId
        {
            get
            {
                // Besides caching the descriptor, the first read also stores it in the base member
                // descintegerOwnerKey. That member is therefore set only after something reads
                // ReportId. DefineConstraints, the SelectRowsForReport(ExtCore_SqlParm) overload
                // and DeleteRowsForReport all read it, but SelectRowsForReport(int) uses only the
                // column code.
                if (_ReportId == null)
                    descintegerOwnerKey = _ReportId = CreateDescInteger(_ID_ReportId, _CL_ReportId, "ReportId");
                return _ReportId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FormType
        {
            get
            {
                // The last argument to CreateDescString is the size passed for the string column.
                // It is 3 here and ranges from 1 for FilingFrequency and PdfAttachment up to 20000
                // for Content.
                if (_FormType == null)
                    _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 3);
                return _FormType;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FilerCommitteeId
        {
            get
            {
                if (_FilerCommitteeId == null)
                    _FilerCommitteeId = CreateDescString(_ID_FilerCommitteeId, _CL_FilerCommitteeId, "FilerCommitteeId", 9);
                return _FilerCommitteeId;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString CommitteeName
        {
            get
            {
                if (_CommitteeName == null)
                    _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200);
                return _CommitteeName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Street1
        {
            get
            {
                if (_Street1 == null)
                    _Street1 = CreateDescString(_ID_Street1, _CL_Street1, "Street1", 34);
                return _Street1;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Street2
        {
            get
            {
                if (_Street2 == null)
                    _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34);
                return _Street2;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString City
        {
            get
            {
                if (_City == null)
                    _City = CreateDescString(_ID_City, _CL_City, "City", 30);
                return _City;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString State
        {
            get
            {
                if (_State == null)
                    _State = CreateDescString(_ID_State, _CL_State, "State", 2);
                return _State;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString ZipCode
        {
            get
            {
                if (_ZipCode == null)
                    _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCpde, "ZipCode", 9);
                return _ZipCode;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TreasurerLastName
        {
            get
            {
                if (_TreasurerLastName == null)
                    _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30);
                return _TreasurerLastName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString F99_009_Retired_v6_0
        {
            get
            {
                if (_F99_009_Retired_v6_0 == null)
                    _F99_009_Retired_v6_0 = CreateDescString(_ID_F99_009_Retired_v6_0, _CL_F99_009_Retired_v6_0, "F99_009_Retired_v6_0", 38);
                return _F99_009_Retired_v6_0;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TreasurerFirstName
        {
            get
            {
                if (_TreasurerFirstName == null)
                    _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20);
                return _TreasurerFirstName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TreasurerMiddleName
        {
            get
            {
                if (_TreasurerMiddleName == null)
                    _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20);
                return _TreasurerMiddleName;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TreasurerPrefix
        {
            get
            {
                if (_TreasurerPrefix == null)
                    _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10);
                return _TreasurerPrefix;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TreasurerSuffix
        {
            get
            {
                if (_TreasurerSuffix == null)
                    _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10);
                return _TreasurerSuffix;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString TextCode
        {
            get
            {
                if (_TextCode == null)
                    _TextCode = CreateDescString(_ID_TextCode, _CL_TextCode, "TextCode", 3);
                return _TextCode;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString FilingFrequency
        {
            get
            {
                if (_FilingFrequency == null)
                    _FilingFrequency = CreateDescString(_ID_FilingFrequency, _CL_FilingFrequency, "FilingFrequency", 1);
                return _FilingFrequency;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString PdfAttachment
        {
            get
            {
                if (_PdfAttachment == null)
                    _PdfAttachment = CreateDescString(_ID_PdfAttachment, _CL_PdfAttachment, "PdfAttachment", 1);
                return _PdfAttachment;
            }
        }

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Content
        {
            get
            {
                // Content passes 20000, the largest size of any string column in this table.
                if (_Content == null)
                    _Content = CreateDescString(_ID_Content, _CL_Content, "Content", 20000);
                return _Content;
            }
        }

        /// <summary>
        /// Returns all public properties, since GetProperties() with no flags yields public
        /// members, along with every public or non-public instance field. Static members such as
        /// _StaticData and the const _ID_ and _CL_ values are left out because BindingFlags.Static
        /// is not set.
        /// </summary>
        [AutoUpdateAttribute]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
            (GetType().GetProperties(),
              GetType().GetFields(BindingFlags.NonPublic
                        | BindingFlags.Instance | BindingFlags.Public));

        /// <summary>
        /// This is an empty override, so the base version does not run and this table registers no
        /// references of its own.
        /// </summary>
        [AutoUpdateAttribute]
        public override void RegisterTableReferences() {
        }

        /// <summary>
        /// Each of the four constructors forwards to the matching base constructor. The context,
        /// sqldatabase and flgSelect arguments pass through unchanged, and the constructor does no
        /// work of its own.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form99(TrlCore_Context context) : base(context)
        {
        }

        public TrlCore_SqlTable_FEC_Form99(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_Form99(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_Form99(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Assigns strWhere directly from the column code and the id, which overwrites whatever
        /// strWhere held before. It then builds the SELECT and returns strSql. For example, an
        /// intId of 42 gives the WHERE text "CL020326=42".
        /// </summary>
        public string SelectRowsForReport(int intId)
        {
            strWhere = _CL_ReportId + "=" + intId.ToString();
            SetSqlSelect();
            return (strSql);
        }

        /// <summary>
        /// Applies the filter through Where, using the ReportId descriptor and a SQL parameter
        /// instead of splicing the value into the text. It then builds the SELECT and returns
        /// strSql in the same way as the int overload.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            Where(ReportId, "=", sqlparmReportId);
            SetSqlSelect();
            return (strSql);
        }

        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Builds a separate table object with flgSelect: true, unlike the delete helpers of
            // the header and text tables, which use the one-argument constructor. The filter goes
            // through AltWhere on ReportId, and SqlDelete then runs on the caller's connection.
            TrlCore_SqlTable_FEC_Form99 sql = new TrlCore_SqlTable_FEC_Form99(
                                                            context, flgSelect: true);
            sql.AltWhere(sql.ReportId, "=", intId);
            sql.SqlDelete(sqlconn);
        }

        /// <summary>
        /// This is an empty override, so the base Correct does not run for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        /// <summary>
        /// Reading ReportId here also triggers its lazy creation and sets descintegerOwnerKey. The
        /// header and text tables point their own report-id columns at the same table and column.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(ReportId, "TB010713", "CL010770");
        }

        public override void SetTableInfo()
        {
            // TableName is "TB" plus TableId padded to six digits, so 20324 gives "TB020324". This
            // follows the same scheme as the column codes, so change the two together.
            TableName = "TB020324";
            TableId = 20324;

            ViewName = "viewFEC_Form99";
            DisplayName = "FEC Form 99";
            SymbolicName = "FECForm99";
            TriggersSupplied = false;

            // The header and text tables register the same two modes.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Runs as the last step, after every table setting above has been assigned.
            SqlInitialize();
        }
    }
}
