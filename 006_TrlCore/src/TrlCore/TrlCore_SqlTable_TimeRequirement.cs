/*
 * Maps the SQL table of time requirements onto column descriptors that are built lazily. Each row
 * ties a voter id to a date, a start and end date and a decimal hour count. SetTableInfo names the
 * table and view and then calls SqlInitialize. DefineConstraints, DefineIndexes and
 * CreateTableExtension supply the schema details that the base class asks for. Join_Voter attaches
 * a Voter table to search queries through JoinSearchTables and keeps it in sqlvoter, while all
 * instances share one static metadata object returned by StaticData.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
   {
    ///<summary>
    ///Represents a TrlCore SQL Database Table.
    ///</summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_TimeRequirement : TrlCore_SqlTable
    	{
    	/// <summary>
    	/// Created once per class and returned by StaticData, so every instance of this table
    	/// shares the same metadata object.
    	/// </summary>
    	private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    	/// <summary>
    	/// Numeric column ids, each paired with the column name constant below that holds the same
    	/// number zero-padded, as 49724 and CL049724.
    	/// </summary>
    	public const Int32 _ID_CreateDate = 49724;
    	public const Int32 _ID_Date = 49725;
    	public const Int32 _ID_EndDate = 49726;
    	public const Int32 _ID_Hours = 49727;
    	public const Int32 _ID_StartDate = 49728;
    	public const Int32 _ID_TimeRequirementId = 49729;
    	public const Int32 _ID_VoterId = 49730;

    	public const String _CL_CreateDate = "CL049724";
    	public const String _CL_Date = "CL049725";
    	public const String _CL_EndDate = "CL049726";
    	public const String _CL_Hours = "CL049727";
    	public const String _CL_StartDate = "CL049728";
    	public const String _CL_TimeRequirementId = "CL049729";
    	public const String _CL_VoterId = "CL049730";

    	/// <summary>
    	/// Descriptor caches, each null until its matching property is first read.
    	/// </summary>
    	protected ExtCore_DescDateTime _CreateDate;
    	protected ExtCore_DescDateTime _Date;
    	protected ExtCore_DescDateTime _EndDate;
    	protected ExtCore_DescDecimal _Hours;
    	protected ExtCore_DescDateTime _StartDate;
    	protected ExtCore_DescInteger _TimeRequirementId;
    	protected ExtCore_DescInteger _VoterId;


    /// <summary>
    /// Set by Join_Voter; a non-null value means the voter join has already been added to this
    /// instance.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;

    #region Construction

    public TrlCore_SqlTable_TimeRequirement(TrlCore_Context context): base(context)
        {
        return;
        }

    public TrlCore_SqlTable_TimeRequirement(TrlCore_Context context, Boolean flgSelect): base(context, flgSelect)
        {
        return;
        }

    public TrlCore_SqlTable_TimeRequirement(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
        {
        return;
        }

    public TrlCore_SqlTable_TimeRequirement(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect): base(context, sqldatabase, flgSelect)
        {
        return;
        }

    #endregion

    public new TrlCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    
    #region Descriptors

    [ColumnDescriptor]
    public ExtCore_DescDateTime CreateDate
        {
        get
            {
            // Built on the first read and cached, so repeated reads return the same descriptor
            // object.
            if (_CreateDate == null) _CreateDate = CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
            return _CreateDate;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime Date
        {
        get
            {
            if (_Date == null) _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date");
            return _Date;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime EndDate
        {
        get
            {
            if (_EndDate == null) _EndDate = CreateDescDateTime(_ID_EndDate, _CL_EndDate, "EndDate");
            return _EndDate;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDecimal Hours
        {
        get
            {
            if (_Hours == null) _Hours = CreateDescDecimal(_ID_Hours, _CL_Hours, "Hours", 2);
            return _Hours;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime StartDate
        {
        get
            {
            if (_StartDate == null) _StartDate = CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate");
            return _StartDate;
            }
        }

    [ColumnDescriptor][IdentityKey]
    public ExtCore_DescInteger TimeRequirementId
        {
        get
            {
            // Only this key column uses the identity variant of the integer descriptor, matching
            // its IdentityKey attribute.
            if (_TimeRequirementId == null) _TimeRequirementId = CreateDescInteger_Identity(_ID_TimeRequirementId, _CL_TimeRequirementId, "TimeRequirementId");
            return _TimeRequirementId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger VoterId
        {
        get
            {
            if (_VoterId == null) _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
            return _VoterId;
            }
        }

    #endregion

    #region SQL Initialization

    public override void CreateDescriptors ()
        {
        return;
        }

    public override void CreateTableExtension ()
        {
        // Requests an extension from the context's global TableExtensions registry only while
        // _TableExtension is still null.
        if (_TableExtension == null) context.global.TableExtensions.GetInstance_TimeRequirement(this);
        }

    public override void DefineConstraints ()
        {
        // VoterId and Date each reference a column in another table, so each value must already
        // exist there.
        DefineConstraint_Foreign(VoterId,"TB005498","CL005500");
        DefineConstraint_Foreign(Date  ,"TB049568","CL049573");
        }

    public override void DefineIndexes()
        {
        // Every index ends with TimeRequirementId, so rows that share the leading columns are
        // ordered by identity inside the index.
        DefineIndex(Date       ,TimeRequirementId);
        DefineIndex(VoterId  ,StartDate,TimeRequirementId);
        DefineIndex(VoterId  ,EndDate,TimeRequirementId);
        DefineIndex(StartDate    ,TimeRequirementId);
        DefineIndex(EndDate      ,TimeRequirementId);
        }

    /// <summary>
    /// Returns this runtime type's public properties and its public and non-public instance fields;
    /// these binding flags leave out static fields such as _StaticData and the constants.
    /// </summary>
    [ExtCore.AutoUpdateAttribute()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (Properties: this.GetType().GetProperties(), Fields: this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));


    [AutoUpdate()][JoinIdentity("TimeLog_Voter")][JoinInner()][JoinLinkage("VoterId","ContactId")][JoinTableReference("sqlvoter")]
    public TrlCore_SqlTable_Voter Join_Voter ()
        {
        // Only one voter join is allowed per instance, so a second call throws, including a call
        // made after JoinSearchTables.
        if (sqlvoter != null) throw new ExtCore_Exception("redundant join request");
        sqlvoter = new TrlCore_SqlTable_Voter(context);
        // Links this table's VoterId to the voter table's ContactId, the same pair that the
        // JoinLinkage attribute names.
        Join(49547,sqlvoter,VoterId,sqlvoter.ContactId);
        return sqlvoter;
        }
    /// <summary>
    /// Search queries always take the inner voter join, so a second explicit Join_Voter call on the
    /// same instance throws.
    /// </summary>
    public override void JoinSearchTables ()
        {
        Join_Voter();
        }

    public override void SetTableInfo()
        {
        TableName = "TB049723";
        TableId = 49723;
        ViewName = "viewTimeRequirement";
        DisplayName = "Time Requirement";
        SymbolicName = "TimeRequirement";
        TriggersSupplied = true;
		// SqlInitialize runs only after the table name, id and view name have been assigned.
		SqlInitialize();
        }

    #endregion
    }
   }
