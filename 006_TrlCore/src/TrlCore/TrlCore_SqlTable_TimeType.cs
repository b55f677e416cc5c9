/*
 * Maps the SQL table of time types, a lookup list in which each row pairs an identity id with a
 * unique description, and seeds it with five fixed rows. Load switches identity insert on and
 * calls Load_Detail once per row to set an explicit id and text and insert it. It then switches
 * identity insert off again in a finally block. GetDescription and SetDefaultOrder present and
 * sort rows by description, with the id after it.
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
    public class TrlCore_SqlTable_TimeType : TrlCore_SqlTable
    	{
    	/// <summary>
    	/// One metadata object per class, shared by every instance through StaticData.
    	/// </summary>
    	private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    	public const Int32 _ID_Description = 49546;
    	public const Int32 _ID_TimeTypeId = 49545;

    	public const String _CL_Description = "CL049546";
    	public const String _CL_TimeTypeId = "CL049545";

    	/// <summary>
    	/// Descriptor caches, each null until its property is first read.
    	/// </summary>
    	protected ExtCore_DescInteger _TimeTypeId;
    	protected ExtCore_DescString _Description;


    #region Construction

    public TrlCore_SqlTable_TimeType(TrlCore_Context context): base(context)
        {
        return;
        }

    public TrlCore_SqlTable_TimeType(TrlCore_Context context, Boolean flgSelect): base(context, flgSelect)
        {
        return;
        }

    public TrlCore_SqlTable_TimeType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
        {
        return;
        }

    public TrlCore_SqlTable_TimeType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect): base(context, sqldatabase, flgSelect)
        {
        return;
        }

    #endregion

    public new TrlCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    
    #region Descriptors

    [ColumnDescriptor]
    public ExtCore_DescString Description
        {
        get
            {
            if (_Description == null) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
            return _Description;
            }
        }

    [ColumnDescriptor][IdentityKey]
    public ExtCore_DescInteger TimeTypeId
        {
        get
            {
            // Created on the first read as the identity-key descriptor and cached after that.
            if (_TimeTypeId == null) _TimeTypeId = CreateDescInteger_Identity(_ID_TimeTypeId, _CL_TimeTypeId, "TimeTypeId");
            return _TimeTypeId;
            }
        }

    #endregion

    #region SQL Initialization

    public override void CreateDescriptors ()
        {
        return;
        }

    public override void DefineConstraints ()
        {
        // The unique constraint rejects duplicate descriptions; the five seeded descriptions in
        // Load are all distinct.
        DefineConstraint_Unique(Description);
        }

    public override String GetDescription ()
        {
        // Combines the text and the id; for example, a row with id 49551 and text Vacation reads
        // "Vacation [49551]".
        return Description.Text + " [" + TimeTypeId.Data.ToString() + "]";
        }

    [ExtCore.AutoUpdateAttribute()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (Properties: this.GetType().GetProperties(), Fields: this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));

    /// <summary>
    /// Identity insert stays on for all five inserts so that the explicit ids are stored, and the
    /// finally block switches it off even when an insert throws partway.
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
        {
        SetIdentityInsert(sqlconn, true);
        try
            {
            Load_Detail(sqlconn,49549,"Worked");
            Load_Detail(sqlconn,49550,"Holiday");
            Load_Detail(sqlconn,49551,"Vacation");
            Load_Detail(sqlconn,49552,"Personal");
            Load_Detail(sqlconn,49553,"Other");
            }
        finally {SetIdentityInsert(sqlconn, false);}
        }
    public void Load_Detail(ExtCore_SqlConn sqlconn,Int32 intTypeId,String strDescription)
        { 
        // Each row starts from a freshly initialized record before its id and description are set;
        // callers need identity insert on, as Load arranges, because the id is given explicitly.
        SqlInitialize();
        TimeTypeId.Data = intTypeId;
        Description.Text = strDescription;
        SqlInsert(sqlconn);
        }
    [ExtCore.AutoUpdateAttribute()]
    public override void RegisterTableReferences()
        {
        }

    public override void SetDefaultOrder ()
        {
        // Sorts by description first, with TimeTypeId as the second sort key.
        SetOrder(Description,TimeTypeId);
        }

    public override void SetTableInfo()
        {
        TableName = "TB049537";
        TableId = 49537;
        ViewName = "viewTimeType";
        DisplayName = "TimeType";
        SymbolicName = "Time Type";
        TriggersSupplied = true;
		// SqlInitialize runs after the names and ids are assigned.
		SqlInitialize();
        }

    #endregion
    }
   }
