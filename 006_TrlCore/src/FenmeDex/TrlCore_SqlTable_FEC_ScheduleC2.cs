using ExtCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TrlCore
{
    /// <summary> Represents the table FEC_ScheduleC2.  </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_ScheduleC2 : TrlCore_SqlTable
    {
        #region Fields

        protected ExtCore_DescDecimal _GuaranteedAmount;
        protected ExtCore_DescInteger _SC2_Identity;
        protected ExtCore_DescInteger _SC2_RptId;

        protected ExtCore_DescString _FormType;
        protected ExtCore_DescString _FecNumber;
        protected ExtCore_DescString _TransactionId;
        protected ExtCore_DescString _BackReferenceTransactionId;
        protected ExtCore_DescString _GuarantorCommitteeFecId;
        protected ExtCore_DescString _GuarantorEntity;
        protected ExtCore_DescString _GuarantorLastName;
        protected ExtCore_DescString _GuarantorFirstName;
        protected ExtCore_DescString _GuarantorMiddleName;
        protected ExtCore_DescString _GuarantorOrganizationName;
        protected ExtCore_DescString _GuarantorPrefix;
        protected ExtCore_DescString _GuarantorSuffix;
        protected ExtCore_DescString _GuarantorStreet1;
        protected ExtCore_DescString _GuarantorStreet2;
        protected ExtCore_DescString _GuarantorCity;
        protected ExtCore_DescString _GuarantorState;
        protected ExtCore_DescString _GuarantorZipCode;
        protected ExtCore_DescString _GuarantorEmployer;
        protected ExtCore_DescString _GuarantorOccupation;

        /// <summary>
        /// The attribute's ID and link name equal _ID_newUNUsed_oldSC2004 and
        /// _CL_newUNUsed_oldSC2004, and the next one equals the newUNused_oldSC2013 pair. Change
        /// each pair together.
        /// </summary>
        [RetiredColumnDescriptor(44499, "CL044499")]
        readonly ExtCore_DescString newUNUsed_oldSC2004;
        [RetiredColumnDescriptor(21034, "CL021034")]
        readonly ExtCore_DescString newUNused_oldSC2013;

        #endregion Fields

        #region Column IDs

        /// <summary>
        /// Each link name is "CL" plus the column ID padded to six digits, e.g. 19167 gives
        /// "CL019167". The link names below must stay in step with these IDs.
        /// </summary>
        public const int _ID_GuarantorCommitteeFecId = 57726;
        public const int _ID_GuarantorEntity = 57724;
        public const int _ID_FormType = 19154;
        public const int _ID_FecNumber = 19155;
        public const int _ID_TransactionId = 44511;
        public const int _ID_BackReferenceTransactionId = 19156;
        public const int _ID_GuarantorLastName = 19157;
        public const int _ID_GuarantorFirstName = 44486;
        public const int _ID_GuarantorMiddleName = 44487;
        public const int _ID_GuarantorPrefix = 44488;
        public const int _ID_GuarantorSuffix = 44489;
        public const int _ID_GuarantorStreet1 = 19158;
        public const int _ID_GuarantorStreet2 = 19159;
        public const int _ID_GuarantorCity = 19160;
        public const int _ID_GuarantorState = 19161;
        public const int _ID_GuarantorZipCode = 19162;
        public const int _ID_GuarantorEmployer = 19163;
        public const int _ID_GuarantorOccupation = 19164;
        public const int _ID_GuarantorOrganizationName = 57725;
        public const int _ID_GuaranteedAmount = 19165;
        public const int _ID_newUNUsed_oldSC2004 = 44499;
        public const int _ID_newUNused_oldSC2013 = 21034;
        public const int _ID_SC2_Identity = 19166;
        public const int _ID_SC2_RptId = 19167;

        #endregion Column IDs

        #region Column Link Names

        // Non-Owned column link names. 
        /// <summary> Column link name for <see cref="FormType"/> </summary>
        public const string _CL_FormType = "CL019154";
        /// <summary> Column link name for <see cref="FecNumber"/> </summary>
        public const string _CL_FecNumber = "CL019155";
        /// <summary> Column link name for <see cref="TransactionId"/> </summary>
        public const string _CL_TransactionId = "CL044511";
        /// <summary> Column link name for <see cref="BackReferenceTransactionId"/> </summary>
        public const string _CL_BackReferenceTransactionId = "CL019156";
        /// <summary> Column link name for <see cref="GuarantorCommitteeFecId"/> </summary>
        public const string _CL_GuarantorCommitteeFecId = "CL057726";
        /// <summary> Column link name for <see cref="GuarantorEntity"/> </summary>
        public const string _CL_GuarantorEntity = "CL057724";
        /// <summary> Column link name for <see cref="GuarantorLastName"/> </summary>
        public const string _CL_GuarantorLastName = "CL019157";
        /// <summary> Column link name for <see cref="GuarantorFirstName"/> </summary>
        public const string _CL_GuarantorFirstName = "CL044486";
        /// <summary> Column link name for <see cref="GuarantorMiddleName"/> </summary>
        public const string _CL_GuarantorMiddleName = "CL044487";
        /// <summary> Column link name for <see cref="GuarantorOrganizationName"/> </summary>
        public const string _CL_GuarantorOrganizationName = "CL057725";
        /// <summary> Column link name for <see cref="GuarantorPrefix"/> </summary>
        public const string _CL_GuarantorPrefix = "CL044488";
        /// <summary> Column link name for <see cref="GuarantorSuffix"/> </summary>
        public const string _CL_GuarantorSuffix = "CL044489";
        /// <summary> Column link name for <see cref="GuarantorStreet1"/> </summary>
        public const string _CL_GuarantorStreet1 = "CL019158";
        /// <summary> Column link name for <see cref="GuarantorStreet2"/> </summary>
        public const string _CL_GuarantorStreet2 = "CL019159";
        /// <summary> Column link name for <see cref="GuarantorCity"/> </summary>
        public const string _CL_GuarantorCity = "CL019160";
        /// <summary> Column link name for <see cref="GuarantorState"/> </summary>
        public const string _CL_GuarantorState = "CL019161";
        /// <summary> Column link name for <see cref="GuarantorZipCode"/> </summary>
        public const string _CL_GuarantorZipCode = "CL019162";
        /// <summary> Column link name for <see cref="GuarantorEmployer"/> </summary>
        public const string _CL_GuarantorEmployer = "CL019163";
        /// <summary> Column link name for <see cref="GuarantorOccupation"/> </summary>
        public const string _CL_GuarantorOccupation = "CL019164";
        /// <summary> Column link name for <see cref="GuaranteedAmount"/> </summary>
        public const string _CL_GuaranteedAmount = "CL019165";
        /// <summary> Column link name for <see cref="newUNUsed_oldSC2004"/> </summary>
        public const string _CL_newUNUsed_oldSC2004 = "CL044499";
        /// <summary> Column link name for <see cref="newUNused_oldSC2013"/> </summary>
        public const string _CL_newUNused_oldSC2013 = "CL021034";
        /// <summary> Column link name for <see cref="SC2_Identity"/> </summary>
        public const string _CL_SC2_Identity = "CL019166";

        /// <summary> Column link name for <see cref="SC2_RptId"/> </summary>
        public const string _CL_SC2_RptId = "CL019167";
        #endregion Column Link Names

        #region Specific table code

        ///<summary> Returns a reference to the application specific context type and space. </summary>
        public new TrlCore_Context context { get { return base.context as TrlCore_Context; } }

        // ---------

        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary> 
        /// Gets a reference to the static data shared by all instances of this class. 
        /// This static data is initialized during the static constructor.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            // Every instance returns the same static object, so data stored there is shared by all
            // tables of this class.
            get { return _StaticData; }
        }

        // ------------ Specifc Column Descriptions ----------------
        /// <summary> A simple (non-calculated) column descriptor for GuaranteedAmount </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal GuaranteedAmount
        {
            // The descriptor is created on first access and cached per instance. Later reads
            // return the same object.
            get { if (_GuaranteedAmount == null) { _GuaranteedAmount = CreateDescDecimal(_ID_GuaranteedAmount, _CL_GuaranteedAmount, "GuaranteedAmount"); } return _GuaranteedAmount; }
        }

        /// <summary> The table's primary key column descriptor</summary>
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger SC2_Identity
        {
            // The only column built through the identity factory, and the one marked IdentityKey,
            // so it is the primary key.
            get { if (_SC2_Identity == null) { _SC2_Identity = CreateDescInteger_Identity(_ID_SC2_Identity, _CL_SC2_Identity, "SC2_Identity"); } return _SC2_Identity; }
        }

        /// <summary> A simple (non-calculated) column descriptor for SC2_RptId </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SC2_RptId
        {
            // Besides caching the descriptor, this also stores it in descintegerOwnerKey, making
            // the report ID column this table's owner key. That assignment happens only on the
            // first access of this property, so descintegerOwnerKey stays unset until something
            // reads SC2_RptId.
            get { if (_SC2_RptId == null) { descintegerOwnerKey = _SC2_RptId = CreateDescInteger(_ID_SC2_RptId, _CL_SC2_RptId, "SC2_RptId"); } return _SC2_RptId; }
        }

        /// <summary> A simple (non-calculated) column descriptor for FormType </summary>
        [ColumnDescriptor]
        public ExtCore_DescString FormType
        {
            // The trailing number passed to CreateDescString differs per column, e.g. 2 for
            // GuarantorState and 200 for GuarantorOrganizationName. Keep it in step with the
            // stored column.
            get { if (_FormType == null) { _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8); } return _FormType; }
        }

        /// <summary> A simple (non-calculated) column descriptor for FecNumber </summary>
        [ColumnDescriptor]
        public ExtCore_DescString FecNumber
        {
            get { if (_FecNumber == null) { _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9); } return _FecNumber; }
        }

        /// <summary> A simple (non-calculated) column descriptor for TransactionId </summary>
        [ColumnDescriptor]
        public ExtCore_DescString TransactionId
        {
            get { if (_TransactionId == null) { _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId, "TransactionId", 20); } return _TransactionId; }
        }

        /// <summary> A simple (non-calculated) column descriptor for BackReferenceTransactionId </summary>
        [ColumnDescriptor]
        public ExtCore_DescString BackReferenceTransactionId
        {
            get { if (_BackReferenceTransactionId == null) { _BackReferenceTransactionId = CreateDescString(_ID_BackReferenceTransactionId, _CL_BackReferenceTransactionId, "BackReferenceTransactionId", 20); } return _BackReferenceTransactionId; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorCommitteeFecId </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorCommitteeFecId
        {
            get { if (_GuarantorCommitteeFecId == null) { _GuarantorCommitteeFecId = CreateDescString(_ID_GuarantorCommitteeFecId, _CL_GuarantorCommitteeFecId, "GuarantorCommitteeFecId", 9); } return _GuarantorCommitteeFecId; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorEntity </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorEntity
        {
            get { if (_GuarantorEntity == null) { _GuarantorEntity = CreateDescString(_ID_GuarantorEntity, _CL_GuarantorEntity, "GuarantorEntity", 3); } return _GuarantorEntity; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorLastName </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorLastName
        {
            get { if (_GuarantorLastName == null) { _GuarantorLastName = CreateDescString(_ID_GuarantorLastName, _CL_GuarantorLastName, "GuarantorLastName", 30); } return _GuarantorLastName; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorFirstName </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorFirstName
        {
            get { if (_GuarantorFirstName == null) { _GuarantorFirstName = CreateDescString(_ID_GuarantorFirstName, _CL_GuarantorFirstName, "GuarantorFirstName", 20); } return _GuarantorFirstName; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorMiddleName </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorMiddleName
        {
            get { if (_GuarantorMiddleName == null) { _GuarantorMiddleName = CreateDescString(_ID_GuarantorMiddleName, _CL_GuarantorMiddleName, "GuarantorMiddleName", 20); } return _GuarantorMiddleName; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorOrganizationName </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorOrganizationName
        {
            get { if (_GuarantorOrganizationName == null) { _GuarantorOrganizationName = CreateDescString(_ID_GuarantorOrganizationName, _CL_GuarantorOrganizationName, "GuarantorOrganizationName", 200); } return _GuarantorOrganizationName; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorPrefix </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorPrefix
        {
            get { if (_GuarantorPrefix == null) { _GuarantorPrefix = CreateDescString(_ID_GuarantorPrefix, _CL_GuarantorPrefix, "GuarantorPrefix", 10); } return _GuarantorPrefix; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorSuffix </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorSuffix
        {
            get { if (_GuarantorSuffix == null) { _GuarantorSuffix = CreateDescString(_ID_GuarantorSuffix, _CL_GuarantorSuffix, "GuarantorSuffix", 10); } return _GuarantorSuffix; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorStreet1 </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorStreet1
        {
            get { if (_GuarantorStreet1 == null) { _GuarantorStreet1 = CreateDescString(_ID_GuarantorStreet1, _CL_GuarantorStreet1, "GuarantorStreet1", 34); } return _GuarantorStreet1; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorStreet2 </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorStreet2
        {
            get { if (_GuarantorStreet2 == null) { _GuarantorStreet2 = CreateDescString(_ID_GuarantorStreet2, _CL_GuarantorStreet2, "GuarantorStreet2", 34); } return _GuarantorStreet2; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorCity </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorCity
        {
            get { if (_GuarantorCity == null) { _GuarantorCity = CreateDescString(_ID_GuarantorCity, _CL_GuarantorCity, "GuarantorCity", 30); } return _GuarantorCity; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorState </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorState
        {
            get { if (_GuarantorState == null) { _GuarantorState = CreateDescString(_ID_GuarantorState, _CL_GuarantorState, "GuarantorState", 2); } return _GuarantorState; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorZipCode </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorZipCode
        {
            get { if (_GuarantorZipCode == null) { _GuarantorZipCode = CreateDescString(_ID_GuarantorZipCode, _CL_GuarantorZipCode, "GuarantorZipCode", 9); } return _GuarantorZipCode; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorEmployer </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorEmployer
        {
            get { if (_GuarantorEmployer == null) { _GuarantorEmployer = CreateDescString(_ID_GuarantorEmployer, _CL_GuarantorEmployer, "GuarantorEmployer", 38); } return _GuarantorEmployer; }
        }

        /// <summary> A simple (non-calculated) column descriptor for GuarantorOccupation </summary>
        [ColumnDescriptor]
        public ExtCore_DescString GuarantorOccupation
        {
            get { if (_GuarantorOccupation == null) { _GuarantorOccupation = CreateDescString(_ID_GuarantorOccupation, _CL_GuarantorOccupation, "GuarantorOccupation", 38); } return _GuarantorOccupation; }
        }

        /// <summary> 
        /// Constructor which instantiates an instance of this table with no selected columns or rows.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC2(TrlCore_Context context) : base(context) { }
        /// <summary> 
        /// Constructor which instantiates an instance of this table and chooses if [Select] is to be run.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC2(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        /// <summary> 
        /// Constructor which instantiates an instance of this table and link it to and existing database connection.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        /// <summary> 
        /// Constructor which instantiates an instance of this table, links it to and existing database connection, and chooses if [Select] is to be run.
        /// <par/> See constructors in: <see cref="ExtCore_SqlTable.ExtCore_SqlTable(ExtCore_SqlDatabase, bool)"/> and <see cref="ExtCore_SqlTable.SqlOptionalSelect(bool)"/>.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary> A function that overrides the base function and defines all the constraints unique to this table  
        /// such as foreign key constraints and unique key combination constraints.</summary>
        public override void DefineConstraints()
        {
            // Ties SC2_RptId to column CL010770 of table TB010713, so each row must point at an
            // existing parent row there. DeleteRowsForReport removes the child rows for one
            // report.
            DefineConstraint_Foreign(SC2_RptId, "TB010713", "CL010770");
        }

        /// <summary>  Delete Rows that reference the specified Report Id. </summary>
        /// <param name="sqlconn"> An open SqlConn object to perform the delete.  </param>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            // A fresh instance built with only the context, so no select runs before the delete.
            TrlCore_SqlTable_FEC_ScheduleC2 tableScheduleC2 = new TrlCore_SqlTable_FEC_ScheduleC2(context);
            // Limits the delete to rows whose SC2_RptId equals intId. When no row matches, no rows
            // are removed.
            tableScheduleC2.AltWhere(tableScheduleC2.SC2_RptId, "=", intId);
            // Runs on the caller's connection, which must already be open.
            tableScheduleC2.SqlDelete(sqlconn);
        }

        /// <summary> Finds table info from current table. </summary>
        /// <returns>A tuple containing the properties and the fields of the current table type </returns>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            System.Type type = this.GetType();
            // GetType gives the runtime type, so members of a derived class are included.
            // GetProperties() returns only public properties. The field flags add the protected
            // backing fields and the private readonly retired descriptors. Static fields,
            // including _StaticData and the constants, are left out because only Instance is
            // requested.
            return (type.GetProperties(), type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
        }

        /// <summary> A function that registers all Table References owned by THIS Table
        /// within the static List of Table Reference owned by the Context.</summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            // This table owns no table references, so nothing is registered.
            return;
        }

        /// <summary> Select ADDITIONAL Columns from the specified data table. </summary>
        public override void SelectAdditionalColumns()
        {
            SelectColumn(Include);
        }

        /// <summary> Selects Rows for the given Report Id. </summary>
        public string SelectRowsForReport(int intId)
        {
            // Replaces any earlier where text with a literal condition on the report ID column.
            // For intId 42 this gives "CL019167=42", and for -5 it gives "CL019167=-5". The
            // literal repeats _CL_SC2_RptId, so it must be changed if that constant changes.
            strWhere = "CL019167" + "=" + intId.ToString();
            // strSql is built from the where condition set just above, so the condition must be in
            // place before this call.
            SetSqlSelect();
            return strSql;
        }

        /// <summary> Selects Rows for the given Report Id. </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            // Same filter as the integer overload, but the value goes in as a SQL parameter rather
            // than being written into the text.
            Where(SC2_RptId, "=", sqlparmReportId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary> Define the table info. </summary>
        public override void SetTableInfo()
        {
            // The table name follows the same pattern as the link names: "TB" plus TableId padded
            // to six digits, 19153 giving "TB019153".
            TableName = "TB019153";
            TableId = 19153;
            ViewName = "viewFEC_ScheduleC2";
            DisplayName = "FEC Schedule C2";
            SymbolicName = "FECScheduleC2";
            TriggersSupplied = false;
            // AddIfNeeded keeps each mode from being added twice when this method runs again.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // Called last, so the names, ID and modes above are already assigned when it runs.
            SqlInitialize();
        }
        #endregion  // Specific table code
    }
}
