using ExtCore;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace TrlCore
{
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_UserPrecinctRole : TrlCore_SqlTable
    {
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        #region Columns
        protected ExtCore_DescBool _PollWatcher;
        public const Int32 _ID_PollWatcher = 57831;
        public const String _CL_PollWatcher = "CL057831";
        protected ExtCore_DescInteger _PrecinctId;
        protected ExtCore_DescInteger _UserPrecinctRoleId;
        protected ExtCore_DescInteger _UserId;
        public const Int32 _ID_PrecinctId = 57825;
        public const Int32 _ID_UserId = 57826;
        public const Int32 _ID_UserPrecinctRoleId = 57827;
        public const String _CL_PrecinctId = "CL057825";
        public const String _CL_UserId = "CL057826";
        public const String _CL_UserPrecinctRoleId = "CL057827";

        [ColumnDescriptor]
        public ExtCore_DescBool PollWatcher { get { if (_PollWatcher == null) { _PollWatcher = CreateDescBool(_ID_PollWatcher, _CL_PollWatcher, "PollWatcher"); }; return _PollWatcher; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger PrecinctId { get { if (_PrecinctId == null) { _PrecinctId = CreateDescInteger(_ID_PrecinctId, _CL_PrecinctId, "PrecinctId"); }; return _PrecinctId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger UserId { get { if (_UserId == null) { _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId"); }; return _UserId; } }
        [ColumnDescriptor]
        [IdentityKey]
        public ExtCore_DescInteger UserPrecinctRoleId { get { if (_UserPrecinctRoleId == null) { _UserPrecinctRoleId = CreateDescInteger_Identity(_ID_UserPrecinctRoleId, _CL_UserPrecinctRoleId, "UserPrecinctRoleId"); }; return _UserPrecinctRoleId; } }
        #endregion
        #region Constructors
        public TrlCore_SqlTable_UserPrecinctRole(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_UserPrecinctRole(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_UserPrecinctRole(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_UserPrecinctRole(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        #endregion
        #region Special
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// create the table extension for inherited capabilities
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_UserPrecinctRole(this);
            return;
        }
        /// <summary>
        /// define constraints imposed on the table
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(this.PrecinctId, "TB046656", "CL046647");
            DefineConstraint_Foreign(this.UserId, ExtCore_TableNames.User, ExtCore_SqlTable.GetName(context, "CL011072"));
            DefineConstraint_Unique(this.UserId, this.PrecinctId);
            return;
        }
        /// <summary>
        /// define Indexes imposed on the table
        /// </summary>
        public override void DefineIndexes()
        {
            DefineIndex(this.PrecinctId, this.UserId);
            return;
        }

        /// <summary>
        /// get an instance of this table
        /// </summary>
        public override ExtCore_SqlTable GetInstance()
        {
            TrlCore_SqlTable_UserPrecinctRole sqltable = new TrlCore_SqlTable_UserPrecinctRole(context) { sqldatabase = sqldatabase };
            sqltable.SelectColumnsUsingModel(this, true);
            return sqltable;
        }
        /// <summary>
        /// get property references and fieldinfo references for all columns
        /// </summary>
        /// <returns>a value tuple of the propertyinfo and fieldinfo arrays</returns>
        [AutoUpdate]
        protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
        {
            return (
                this.GetType().GetProperties(),
                this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            );
        }
        /// <summary>
        /// join to the Precinct table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        public TrlCore_SqlTable_Precinct Join_Precinct()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqlprecinct != null) throw new ExtCore_Exception("redundant join request");
            sqlprecinct = new TrlCore_SqlTable_Precinct(context);
            string strJoinCondition = StringFromRelation(context, this.PrecinctId, "=", sqlprecinct.PrecinctId);
            base.Join(57829, sqlprecinct, strJoinCondition);
            return sqlprecinct;
        }
        public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }
        /// <summary>
        /// jointablegroup function supports special joins to connect
        /// sql tables which have multiple possible connections
        /// </summary>
        /// <param name="intJoinTableGroup">which joingroup to join</param>
        public override void JoinTableGroup(Int32 intJoinTableGroup)
        {
            if (intJoinTableGroup == 1) { JoinTableGroup_1(); return; }
            throw new ExtCore_Exception();
        }
        /// <summary>
        /// join group 1 joins the UserPrecinctRole table to the dependent tables.
        /// It allows drilldown through all dependent tables
        /// </summary>
        public void JoinTableGroup_1()
        {
            Join_Precinct();
            this.TableGroupJoined = 1;
        }
        /// <summary>
        /// join to the User table
        /// </summary>
        /// <returns>a reference to the joined sqltable</returns>
        /// <exception cref="ExtCore_Exception">thrown if there has already been a regular join specified</exception>
        public TrlCore_SqlTable_User Join_User()
        {
            // we cannot allow multiple joins on the same table, because setting an AS for the table would cause an invalid select
            if (sqluser != null) throw new ExtCore_Exception("redundant join request");
            sqluser = new TrlCore_SqlTable_User(context);
            string strJoinCondition = StringFromRelation(context, "CL011072", "=", _CL_UserId, false);
            base.Join(57830, sqluser, strJoinCondition);
            return sqluser;
        }
        public TrlCore_SqlTable_User sqluser { get; set; }
        /// <summary>
        /// load rows for specified user
        /// </summary>
        /// <exception cref="ExtCore_Exception_SqlError">thrown if sql error encountered</exception>
        public void LoadRowsForUser(ExtCore_SqlConn sqlconn, Int32 intUserId)
        {
            AltWhere(this.UserId, "=", intUserId);
            SqlLoad(sqlconn);
        }
        /// <summary>
        /// load rows for specified user asynchronously
        /// </summary>
        /// <exception cref="ExtCore_Exception_SqlError">thrown if sql error encountered</exception>
        public async Task<Int32> LoadRowsForUserAsync(ExtCore_SqlConn sqlconn, Int32 intUserId)
        {
            AltWhere(this.UserId, "=", intUserId);
            await SqlLoad_Async(sqlconn);
            return 0;
        }
        /// <summary>
        /// read conditionally, retrieve one row if it exists, given UserId,PrecinctId
        /// </summary>
        public Int32 ReadConditional(ExtCore_SqlConn sqlconn, Int32 intUserId, Int32 intPrecinctId)
        {
           AltWhere(this.UserId, "=", intUserId);
           AltWhereAnd(this.PrecinctId, "=", intPrecinctId);
           return SqlReadConditional(sqlconn);
        }
        /// <summary>
        /// RegisterTableReferences initializes references between inter-dependent
        /// class instances which would otherwise result in circular instance references.
        /// 
        /// Table references are needed if data (e.g., a foreign key column) in one
        /// table requires a reference to an instance of a related table in order to
        /// accomplish an operation.
        /// </summary>
        [AutoUpdate]
        public override void RegisterTableReferences()
        {
            return;
        }
        /// <summary>
        /// select a columngroup (subset of columns) 
        /// </summary>
        /// <param name="intSelectColumnGroup">group number to select</param>
        public override void SelectColumnGroup(Int32 intSelectColumnGroup)
        {
            if (intSelectColumnGroup == 1) { SelectColumnGroup_1(); return; }
            throw new ExtCore_Exception();
        }
        /// <summary>
        /// select all the columns in this table
        /// </summary>
        public void SelectColumnGroup_1()
        {
            if (ColumnGroupSelected != 0) { ThrowError_ColumnGroupAlreadySelected($"{ExtCore_Debug.GetSourceLoc()}"); }
            SelectColumn(this.UserPrecinctRoleId);
            SelectColumn(this.PrecinctId);
            SelectColumn(this.UserId);
            SelectColumn(this.PollWatcher);
            this.ColumnGroupSelected = 1;
        }
        /// <summary>
        /// generate a suitable SQL string to load rows for UserId
        /// </summary>
        /// <param name="sqlparmUserId">a Sql parm representing UserId</param>
        /// <returns>SQL string to execute</returns>
        public string SelectRowsForUser(ExtCore_SqlParm sqlparmUserId)
        {
            Where(this.UserId, "=", sqlparmUserId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// SetTableInfo aggregates all the semantic information about this table
        /// to drive behaviors
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB057828";
            TableId = 57828;
            ViewName = "viewUserPrecinctRole";
            SymbolicName = "UserPrecinctRole";
            DisplayName = "User Precinct Role";
            TriggersSupplied = true;
            SqlInitialize();
        }
        #endregion
        #region Class specific
        #endregion
    }
}
