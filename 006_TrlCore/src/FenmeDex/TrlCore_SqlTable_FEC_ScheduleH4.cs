using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// One row of FEC Schedule H4, tied to its report through SH4_RptId. Every column has an
    /// integer id constant and a column-name constant built from it.
    /// </summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_FEC_ScheduleH4 : TrlCore_SqlTable
    {
        // *** Instance variables (1 per column) ***

        protected ExtCore_DescDecimal _TotalExpenditure;
        protected ExtCore_DescDecimal _FederalShare;
        protected ExtCore_DescDecimal _NonFederalShare;
        protected ExtCore_DescDecimal _ActivityExpenditureYTD;
        protected ExtCore_DescInteger _ExpenditureDate;
        protected ExtCore_DescInteger _SH4_Identity;
        protected ExtCore_DescInteger _SH4_RptId;
        protected ExtCore_DescString _FormType;
        protected ExtCore_DescString _FecNumber;
        protected ExtCore_DescString _TransactionId;
        protected ExtCore_DescString _BackReferenceTransactionId;
        protected ExtCore_DescString _BackReferenceScheduleName;
        protected ExtCore_DescString _EntityType;
        protected ExtCore_DescString _PayeeOrganizationName;
        protected ExtCore_DescString _PayeeLastName;
        protected ExtCore_DescString _PayeeFirstName;
        protected ExtCore_DescString _PayeeMiddleName;
        protected ExtCore_DescString _PayeePrefix;
        protected ExtCore_DescString _PayeeSuffix;
        protected ExtCore_DescString _PayeeStreet1;
        protected ExtCore_DescString _PayeeStreet2;
        protected ExtCore_DescString _PayeeCity;
        protected ExtCore_DescString _PayeeState;
        protected ExtCore_DescString _PayeeZipCode;
        protected ExtCore_DescString _AccountOrEventIdentifier;
        protected ExtCore_DescString _ExpenditurePurpose;
        protected ExtCore_DescString _CategoryCode;
        protected ExtCore_DescString _ActivityIsAdministrative;
        protected ExtCore_DescString _ActivityIsDirectFundraising;
        protected ExtCore_DescString _ActivityIsExempt;
        protected ExtCore_DescString _ActivityIsGenericVoterDrive;
        protected ExtCore_DescString _ActivityIsDirectCandidateSupport;
        protected ExtCore_DescString _ActivityIsPublicCommunications;
        protected ExtCore_DescString _MemoCode;
        protected ExtCore_DescString _MemoText;

        // Pseudocolumns

        [RetiredColumnDescriptor(20379, "CL020379")]
        private readonly ExtCore_DescString SH4_xx_Was11_tobedeleted;
        [RetiredColumnDescriptor(20383, "CL020383")]
        private readonly ExtCore_DescBool SH4_xx_Was15_tobedeleted;
        [RetiredColumnDescriptor(20384, "CL020384")]
        private readonly ExtCore_DescBool SH4_xx_Was16_tobedeleted;
        [RetiredColumnDescriptor(20385, "CL020385")]
        private readonly ExtCore_DescBool SH4_xx_Was17_tobedeleted;
        [RetiredColumnDescriptor(20386, "CL020386")]
        private readonly ExtCore_DescBool SH4_xx_Was18_tobedeleted;

        // *** Special static data for this class ***

        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        // *** Class constants (1 per column) ***

        public const int _ID_FormType = 20369;
        public const int _ID_FecNumber = 20370;
        public const int _ID_TransactionId = 20371;
        public const int _ID_BackReferenceTransactionId = 20372;
        public const int _ID_BackReferenceScheduleName = 20373;
        public const int _ID_EntityType = 20374;
        public const int _ID_PayeeOrganizationName = 20375;
        public const int _ID_PayeeLastName = 20376;
        public const int _ID_PayeeFirstName = 20377;
        public const int _ID_PayeeMiddleName = 20378;
        public const int _ID_PayeePrefix = 20388;
        public const int _ID_PayeeSuffix = 20389;
        public const int _ID_PayeeStreet1 = 20390;
        public const int _ID_PayeeStreet2 = 20391;
        public const int _ID_PayeeCity = 20403;
        public const int _ID_PayeeState = 20404;
        public const int _ID_PayeeZipCode = 20405;
        public const int _ID_AccountOrEventIdentifier = 20406;
        public const int _ID_ExpenditureDate = 20394;
        public const int _ID_TotalExpenditure = 20380;
        public const int _ID_FederalShare = 20381;
        public const int _ID_NonFederalShare = 20382;
        public const int _ID_ActivityExpenditureYTD = 20387;
        public const int _ID_ExpenditurePurpose = 20392;
        public const int _ID_CategoryCode = 20393;
        public const int _ID_ActivityIsAdministrative = 20402;
        public const int _ID_ActivityIsDirectFundraising = 20395;
        public const int _ID_ActivityIsExempt = 20396;
        public const int _ID_ActivityIsGenericVoterDrive = 20397;
        public const int _ID_ActivityIsDirectCandidateSupport = 20398;
        public const int _ID_ActivityIsPublicCommunications = 20399;
        public const int _ID_MemoCode = 20400;
        public const int _ID_MemoText = 20401;
        public const int _ID_SH4_Identity = 20367;
        public const int _ID_SH4_RptId = 20368;
        public const int _ID_SH4_xx_Was11_tobedeleted = 20379;
        public const int _ID_SH4_xx_Was15_tobedeleted = 20383;
        public const int _ID_SH4_xx_Was16_tobedeleted = 20384;
        public const int _ID_SH4_xx_Was17_tobedeleted = 20385;
        public const int _ID_SH4_xx_Was18_tobedeleted = 20386;

        /// <summary>
        /// Each column name is "CL0" followed by the six-digit id. For example, _ID_FormType 20369
        /// gives "CL020369". An _ID constant and its _CL constant have to change together.
        /// </summary>
        public const string _CL_FormType = "CL020369";
        /// <summary>
        /// Column name for FecNumber (id 20370). The FecNumber getter passes this constant.
        /// </summary>
        public const string _CL_SH4_02 = "CL020370";
        public const string _CL_TransactionId = "CL020371";
        public const string _CL_BackReferenceTransactionId = "CL020372";
        public const string _CL_BackReferenceScheduleName = "CL020373";
        public const string _CL_EntityType = "CL020374";
        public const string _CL_PayeeOrganizationName = "CL020375";
        public const string _CL_PayeeLastName = "CL020376";
        public const string _CL_PayeeFirstName = "CL020377";
        public const string _CL_PayeeMiddleName = "CL020378";
        public const string _CL_PayeePrefix = "CL020388";
        public const string _CL_PayeeSuffix = "CL020389";
        public const string _CL_PayeeStreet1 = "CL020390";
        public const string _CL_PayeeStreet2 = "CL020391";
        public const string _CL_PayeeCity = "CL020403";
        public const string _CL_PayeeState = "CL020404";
        public const string _CL_PayeeZipCode = "CL020405";
        public const string _CL_AccountOrEventIdentifier = "CL020406";
        public const string _CL_ExpenditureDate = "CL020394";
        public const string _CL_TotalExpenditure = "CL020380";
        public const string _CL_FederalShare = "CL020381";
        public const string _CL_NonFederalShare = "CL020382";
        public const string _CL_ActivityExpenditureYTD = "CL020387";
        public const string _CL_ExpenditurePurpose = "CL020392";
        public const string _CL_CategoryCode = "CL020393";
        public const string _CL_ActivityIsAdministrative = "CL020402";
        public const string _CL_ActivityIsDirectFundraising = "CL020395";
        public const string _CL_ActivityIsExempt = "CL020396";
        public const string _CL_ActivityIsGenericVoterDrive = "CL020397";
        public const string _CL_ActivityIsDirectCandidateSupport = "CL020398";
        public const string _CL_ActivityIsPublicCommunications = "CL020399";
        public const string _CL_MemoCode = "CL020400";
        public const string _CL_MemoText = "CL020401";
        public const string _CL_SH4_Identity = "CL020367";
        public const string _CL_SH4_RptId = "CL020368";
        public const string _CL_SH4_xx_Was11_tobedeleted = "CL020379";
        public const string _CL_SH4_xx_Was15_tobedeleted = "CL020383";
        public const string _CL_SH4_xx_Was16_tobedeleted = "CL020384";
        public const string _CL_SH4_xx_Was17_tobedeleted = "CL020385";
        public const string _CL_SH4_xx_Was18_tobedeleted = "CL020386";

        // *** Special property overrides for this class ***

        public new TrlCore_Context context
        {
            // Hides the base property so callers get the context typed as TrlCore_Context.
            get { return base.context; }
        }

        public override ExtCore_SqlTableStaticData StaticData
        {
            get { return _StaticData; }
        }

        // *** Public auto property overrides for this class (1 per column) ***

        [ColumnDescriptor]
        public ExtCore_DescDecimal TotalExpenditure
        {
            // Each column descriptor is created on first read and cached in its backing field, so
            // later reads return the same object.
            get {
                if (_TotalExpenditure == null)
                    _TotalExpenditure = CreateDescDecimal(_ID_TotalExpenditure, _CL_TotalExpenditure, "TotalExpenditure", 2);
                return _TotalExpenditure;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal FederalShare
        {
            get {
                if (_FederalShare == null)
                    _FederalShare = CreateDescDecimal(_ID_FederalShare, _CL_FederalShare, "FederalShare", 2);
                return _FederalShare;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal NonFederalShare
        {
            get {
                if (_NonFederalShare == null)
                    _NonFederalShare = CreateDescDecimal(_ID_NonFederalShare, _CL_NonFederalShare, "NonFederalShare", 2);
                return _NonFederalShare;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDecimal ActivityExpenditureYTD
        {
            get {
                if (_ActivityExpenditureYTD == null)
                    _ActivityExpenditureYTD = CreateDescDecimal(_ID_ActivityExpenditureYTD, _CL_ActivityExpenditureYTD, "ActivityExpenditureYTD", 2);
                return _ActivityExpenditureYTD;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureDate
        {
            get {
                // The expenditure date is held in an integer column, not a date type.
                if (_ExpenditureDate == null)
                    _ExpenditureDate = CreateDescInteger(_ID_ExpenditureDate, _CL_ExpenditureDate, "ExpenditureDate");
                return _ExpenditureDate;
            }
        }

        /// <summary>
        /// This is the table's identity key. SH4_RptId, not this column, links a row to its report.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger SH4_Identity
        {
            get {
                if (_SH4_Identity == null)
                    _SH4_Identity = CreateDescInteger_Identity(_ID_SH4_Identity, _CL_SH4_Identity, "SH4_Identity");
                return _SH4_Identity;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger SH4_RptId
        {
            get {
                if (_SH4_RptId == null)
                    descintegerOwnerKey = _SH4_RptId = CreateDescInteger(_ID_SH4_RptId, _CL_SH4_RptId, "SH4_RptId");
                return _SH4_RptId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FormType
        {
            get {
                if (_FormType == null)
                    _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8);
                return _FormType;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FecNumber
        {
            get {
                if (_FecNumber == null)
                    _FecNumber = CreateDescString(_ID_FecNumber, _CL_SH4_02, "FecNumber", 9);
                return _FecNumber;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString TransactionId
        {
            get {
                if (_TransactionId == null)
                    _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId, "TransactionId", 20);
                return _TransactionId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString BackReferenceTransactionId
        {
            get {
                if (_BackReferenceTransactionId == null)
                    _BackReferenceTransactionId = CreateDescString(_ID_BackReferenceTransactionId, _CL_BackReferenceTransactionId, "BackReferenceTransactionId", 20);
                return _BackReferenceTransactionId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString BackReferenceScheduleName
        {
            get {
                if (_BackReferenceScheduleName == null)
                    _BackReferenceScheduleName = CreateDescString(_ID_BackReferenceScheduleName, _CL_BackReferenceScheduleName, "BackReferenceScheduleName", 8);
                return _BackReferenceScheduleName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString EntityType
        {
            get {
                if (_EntityType == null)
                    _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType, "EntityType", 3);
                return _EntityType;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeOrganizationName
        {
            get {
                if (_PayeeOrganizationName == null)
                    _PayeeOrganizationName = CreateDescString(_ID_PayeeOrganizationName, _CL_PayeeOrganizationName, "PayeeOrganizationName", 200);
                return _PayeeOrganizationName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeLastName
        {
            get {
                if (_PayeeLastName == null)
                    _PayeeLastName = CreateDescString(_ID_PayeeLastName, _CL_PayeeLastName, "PayeeLastName", 30);
                return _PayeeLastName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeFirstName
        {
            get {
                if (_PayeeFirstName == null)
                    _PayeeFirstName = CreateDescString(_ID_PayeeFirstName, _CL_PayeeFirstName, "PayeeFirstName", 20);
                return _PayeeFirstName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeMiddleName
        {
            get {
                if (_PayeeMiddleName == null)
                    _PayeeMiddleName = CreateDescString(_ID_PayeeMiddleName, _CL_PayeeMiddleName, "PayeeMiddleName", 20);
                return _PayeeMiddleName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeePrefix
        {
            get {
                if (_PayeePrefix == null)
                    _PayeePrefix = CreateDescString(_ID_PayeePrefix, _CL_PayeePrefix, "PayeePrefix", 10);
                return _PayeePrefix;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeSuffix
        {
            get {
                if (_PayeeSuffix == null)
                    _PayeeSuffix = CreateDescString(_ID_PayeeSuffix, _CL_PayeeSuffix, "PayeeSuffix", 10);
                return _PayeeSuffix;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeStreet1
        {
            get {
                if (_PayeeStreet1 == null)
                    _PayeeStreet1 = CreateDescString(_ID_PayeeStreet1, _CL_PayeeStreet1, "PayeeStreet1", 34);
                return _PayeeStreet1;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeStreet2
        {
            get {
                if (_PayeeStreet2 == null)
                    _PayeeStreet2 = CreateDescString(_ID_PayeeStreet2, _CL_PayeeStreet2, "PayeeStreet2", 34);
                return _PayeeStreet2;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeCity
        {
            get {
                if (_PayeeCity == null)
                    _PayeeCity = CreateDescString(_ID_PayeeCity, _CL_PayeeCity, "PayeeCity", 30);
                return _PayeeCity;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeState
        {
            get {
                if (_PayeeState == null)
                    _PayeeState = CreateDescString(_ID_PayeeState, _CL_PayeeState, "PayeeState", 2);
                return _PayeeState;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString PayeeZipCode
        {
            get {
                if (_PayeeZipCode == null)
                    _PayeeZipCode = CreateDescString(_ID_PayeeZipCode, _CL_PayeeZipCode, "PayeeZipCode", 9);
                return _PayeeZipCode;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString AccountOrEventIdentifier
        {
            get {
                if (_AccountOrEventIdentifier == null)
                    _AccountOrEventIdentifier = CreateDescString(_ID_AccountOrEventIdentifier, _CL_AccountOrEventIdentifier, "AccountOrEventIdentifier", 90);
                return _AccountOrEventIdentifier;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ExpenditurePurpose
        {
            get {
                if (_ExpenditurePurpose == null)
                    _ExpenditurePurpose = CreateDescString(_ID_ExpenditurePurpose, _CL_ExpenditurePurpose, "ExpenditurePurpose", 100);
                return _ExpenditurePurpose;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CategoryCode
        {
            get {
                if (_CategoryCode == null)
                    _CategoryCode = CreateDescString(_ID_CategoryCode, _CL_CategoryCode, "CategoryCode", 3);
                return _CategoryCode;
            }
        }

        /// <summary>
        /// The activity flags and MemoCode are ExtCore_DescString columns of size 1, while the
        /// retired columns were ExtCore_DescBool.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsAdministrative
        {
            get {
                if (_ActivityIsAdministrative == null)
                    _ActivityIsAdministrative = CreateDescString(_ID_ActivityIsAdministrative, _CL_ActivityIsAdministrative, "ActivityIsAdministrative", 1);
                return _ActivityIsAdministrative;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsDirectFundraising
        {
            get {
                if (_ActivityIsDirectFundraising == null)
                    _ActivityIsDirectFundraising = CreateDescString(_ID_ActivityIsDirectFundraising, _CL_ActivityIsDirectFundraising, "ActivityIsDirectFundraising", 1);
                return _ActivityIsDirectFundraising;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsExempt
        {
            get {
                if (_ActivityIsExempt == null)
                    _ActivityIsExempt = CreateDescString(_ID_ActivityIsExempt, _CL_ActivityIsExempt, "ActivityIsExempt", 1);
                return _ActivityIsExempt;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsGenericVoterDrive
        {
            get {
                if (_ActivityIsGenericVoterDrive == null)
                    _ActivityIsGenericVoterDrive = CreateDescString(_ID_ActivityIsGenericVoterDrive, _CL_ActivityIsGenericVoterDrive, "ActivityIsGenericVoterDrive", 1);
                return _ActivityIsGenericVoterDrive;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsDirectCandidateSupport
        {
            get {
                if (_ActivityIsDirectCandidateSupport == null)
                    _ActivityIsDirectCandidateSupport = CreateDescString(_ID_ActivityIsDirectCandidateSupport, _CL_ActivityIsDirectCandidateSupport, "ActivityIsDirectCandidateSupport", 1);
                return _ActivityIsDirectCandidateSupport;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ActivityIsPublicCommunications
        {
            get {
                if (_ActivityIsPublicCommunications == null)
                    _ActivityIsPublicCommunications = CreateDescString(_ID_ActivityIsPublicCommunications, _CL_ActivityIsPublicCommunications, "ActivityIsPublicCommunications", 1);
                return _ActivityIsPublicCommunications;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString MemoCode
        {
            get {
                if (_MemoCode == null)
                    _MemoCode = CreateDescString(_ID_MemoCode, _CL_MemoCode, "MemoCode", 1);
                return _MemoCode;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString MemoText
        {
            get {
                if (_MemoText == null)
                    _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 100);
                return _MemoText;
            }
        }

        // *** Constructors ***

        public TrlCore_SqlTable_FEC_ScheduleH4(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// flgSelect is passed to the base unchanged. DeleteRowsForReport uses this constructor
        /// with true.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleH4(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleH4(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_FEC_ScheduleH4(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        // *** Public overrides inherited from ExtCore_SqlTable ***

        public override void DefineConstraints()
        {
            // Declares SH4_RptId as a foreign key to column CL010770 of table TB010713, which ties
            // each row here to a row there.
            DefineConstraint_Foreign(SH4_RptId, "TB010713", "CL010770");
        }

        // *** Public static methods for this class ***

        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // Each call uses a fresh table object, so no filter from another instance reaches the
            // delete.
            TrlCore_SqlTable_FEC_ScheduleH4 sqltable = new TrlCore_SqlTable_FEC_ScheduleH4(context, true);

            // Filtering on the report id makes the delete cover every row of this schedule for
            // report intId. A report with no rows here matches nothing.
            sqltable.AltWhere(sqltable.SH4_RptId, "=", intId);
            sqltable.SqlDelete(sqlconn);
        }

        // *** Public auto methods overridden for this class ***

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // The field flags include NonPublic, so the private retired descriptors and the
            // protected backing fields come back along with public ones. GetProperties() without
            // flags yields public properties only.
            return (this.GetType().GetProperties(),
                this.GetType().GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }
        public override void SelectAdditionalColumns()
        {
            SelectColumn(Include);
        }

        // *** Public virtual and instance methods for this class ***

        public string SelectRowsForReport(int intId)
        {
            // The literal "CL020368" is the same column name as _CL_SH4_RptId, so renaming that
            // constant won't change this string. Assigning strWhere replaces any earlier value
            // instead of adding to it. For example, intId 42 gives "CL020368=42".
            strWhere = "CL020368=" + intId.ToString();
            // SetSqlSelect rebuilds strSql from the filter just set, and this method returns that
            // text.
            SetSqlSelect();
            return strSql;
        }

        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            // This overload filters on SH4_RptId through Where with a parameter, while the int
            // overload writes strWhere text directly.
            Where(SH4_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return strSql;
        }

        // *** Public auto methods overridden for this class ***

        public override void SetTableInfo()
        {
            // The table name uses the same pattern as the column names: "TB0" followed by TableId
            // 20366.
            TableName = "TB020366";
            TableId = 20366;
            ViewName = "viewFEC_ScheduleH4";
            DisplayName = "FEC Schedule H4";
            SymbolicName = "FECScheduleH4";
            TriggersSupplied = false;

            // The table is registered for both report parsing and operational mode.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);

            // Called after the names, id and application modes are set, so they are in place when
            // it runs.
            SqlInitialize();
        }
    }
}
