using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace ExtCore
{
[AutoUpdate]
#region class ExtCore_SqlTable_FormatDefault
[Copyright("Copyright (c) Sample Vendor, Inc.  All rights reserved.")]
[SqlTable]
public class ExtCore_SqlTable_FormatDefault
	: ExtCore_SqlTable

	{
    protected ExtCore_DescInteger _DefaultFormatId;
    protected ExtCore_DescInteger _FormatHeaderId;
    protected ExtCore_DescInteger _FormatTableId;
    protected ExtCore_DescInteger _LocationId;
    protected ExtCore_DescInteger _UserId;
    public ExtCore_Context context { get { return base.context; }}
    
    public const int _ID_DefaultFormatId = 51484;
    public const int _ID_FormatHeaderId = 51483;
    public const int _ID_FormatTableId = 51482;
    public const int _ID_LocationId = 51488;
    public const int _ID_UserId = 51481;
    
    public const string _CL_DefaultFormatId = "CL051484";
    public const string _CL_FormatHeaderId = "CL051483";
    public const string _CL_FormatTableId = "CL051482";
    public const string _CL_LocationId = "CL051488";
    public const string _CL_UserId = "CL051481";
    
    /// <summary>
    /// Static member variable to point to static data for this derived class.
    /// </summary>		
	private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();		
    public override ExtCore_SqlTableStaticData StaticData
	{
		get
		{
			return _StaticData;
		}
	}

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger DefaultFormatId
    {
        get {
            if (_DefaultFormatId == null)
            {
                _DefaultFormatId = CreateDescInteger_Identity(_ID_DefaultFormatId, _CL_DefaultFormatId, "DefaultFormatId");
                
            }
            return _DefaultFormatId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger FormatHeaderId
    {
        get {
            if (_FormatHeaderId == null)
            {
                _FormatHeaderId = CreateDescInteger(_ID_FormatHeaderId, _CL_FormatHeaderId, "FormatHeaderId");
                // FormatHeaderId and UserId accept null. The other integer columns do not set
                // NullAllowed.
                _FormatHeaderId.NullAllowed = true;
            }
            return _FormatHeaderId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger FormatTableId
    {
        get {
            if (_FormatTableId == null)
            {
                _FormatTableId = CreateDescInteger(_ID_FormatTableId, _CL_FormatTableId, "FormatTableId");
                
            }
            return _FormatTableId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger LocationId
    {
        get {
            if (_LocationId == null)
            {
                _LocationId = CreateDescInteger(_ID_LocationId, _CL_LocationId, "LocationId");
                
            }
            return _LocationId;
        }
    }
    
    [ColumnDescriptor]
    public ExtCore_DescInteger UserId
    {
        get {
            if (_UserId == null)
            {
                _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
                _UserId.NullAllowed = true;
            }
            return _UserId;
        }
    }

    /// <summary>
    /// Internal member variable to contain TableReferences for this object.
    /// </summary>
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
    protected override List<ExtCore_SqlTableReference> _TableReferenceList { get { return __TableReferenceList; } }

    public ExtCore_SqlTable_FormatDefault(ExtCore_Context context)
		: base ( context)
		{
		}
		
	public ExtCore_SqlTable_FormatDefault(ExtCore_Context context, bool flgSelect)
		: base(context, flgSelect)
		{
		}
		
	public ExtCore_SqlTable_FormatDefault(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
		: base (context, sqldatabase)
		{
		}

	public ExtCore_SqlTable_FormatDefault(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect)
		{
		}

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
    
    [AutoUpdate]
    public override void RegisterRelatedTables()
        {
        }
        
	[AutoUpdate]
    public override void RegisterTableReferences()
        {
        }
        
	[AutoUpdate]
    public override void RegisterViewModels()
        {
        }
        
    public override void SetTableInfo()
		{
        TableName = ExtCore_TableNames.FormatDefault;
        TableId = 51480;
        ViewName = "viewDefaultFormat";
        SymbolicName = "FormatDefault";
        DisplayName = "Format Default";

        TriggersSupplied = true;
        SkipExport = true;

        SqlInitialize();
        }

    /// <summary>
    /// This method is intended to be overridden as required by the derived class.
    /// It should not be necessary to directly create descriptors in application code.
    /// </summary>
	public override void CreateDescriptors()
		{
		}

    /// <summary>
    /// This method is intended to be overridden as required by the derived class.
    /// Description constraints are usually defined locally on a per class basis,
    /// but this method supports defining constraints on any class anywhere, primarily
    /// to support constraints that span multiple classes.
    /// </summary>
	public override void DefineConstraints()
		{
        // At most one default per table, location and user. UserId allows null, and both the
        // per-user rows and the global row share this key.
        DefineConstraint_Unique(FormatTableId, LocationId, UserId);
        DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
        DefineConstraint_Foreign(FormatHeaderId, ExtCore_TableNames.FormatHeader, "CL043621");
		}

    public override void DefineIndexes()
        {
        DefineIndex(FormatTableId, LocationId, DefaultFormatId);
        DefineIndex(FormatTableId, LocationId, FormatHeaderId, UserId);
        DefineIndex(FormatHeaderId, UserId);
        }

    /// <summary>
    /// Get the default format id to use when none is provided.
    /// 1) If the user has a personal default for the table/location, return that one.
    /// 2) Else If the table/location has a global default, return that one.
    /// 3) Else return 0.
    /// </summary>
    public static int GetDefaultFormat(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intTableID, int intLocationId)
        {
        // With custom formats bypassed, 0 is returned without reading any default rows.
        if (context.global.BypassCustomFormats == true)
            {
            return 0;
            }

        int intPersonalDefaultFormatId;
        int intGlobalDefaultFormatId;
        ExtCore_SqlTable_FormatDefault.GetPersonalAndGlobalDefaultFormats(context, sqlconn, intTableID, intLocationId, out intPersonalDefaultFormatId, out intGlobalDefaultFormatId);

        // A personal default wins over the global one. For example, global 12 with personal 30
        // gives 30; global 12 alone gives 12; neither gives 0. A stored FormatHeaderId of 0 is
        // also returned as 0.
        if (intPersonalDefaultFormatId != -1)
            {
            return intPersonalDefaultFormatId;
            }
        else if (intGlobalDefaultFormatId != -1)
            {
            return intGlobalDefaultFormatId;
            }
        return 0;
        }
    
    /// <summary>
    /// Return company default for the given table/location, plus
    /// personal for the given table/location (if any).  -1 indicates none.
    /// 0 indicates no default - the system picks the format to use.
    /// </summary>
    public static void GetPersonalAndGlobalDefaultFormats(ExtCore_Context context, ExtCore_SqlConn sqlconn,
        int intTableID, int intLocationId,
        out int intPersonalDefaultFormatId,
        out int intGlobalDefaultFormatId)
        {
        // The outputs start at -1 so that "no row" can be told apart from a row storing 0.
        intPersonalDefaultFormatId = -1;
        intGlobalDefaultFormatId = -1;
        
        // Every row from GetFormatDefaultRecords is scanned in turn. GetData(i) makes row i
        // current before the descriptors' Data values are read.
        ExtCore_SqlTable_FormatDefault sqltable = context.global.GetFormatDefaultRecords(sqlconn);
        for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
            sqltable.GetData(i);
            if (sqltable.FormatTableId.Data == intTableID
                && sqltable.LocationId.Data == intLocationId)
                {
                // A row whose UserId reads 0 counts as the table/location's global default.
                if (sqltable.UserId.Data == 0)
                    {
                    intGlobalDefaultFormatId = sqltable.FormatHeaderId.Data;
                    }
                // This check does not depend on the one above. If two rows match, the later one
                // wins.
                if (sqltable.UserId.Data == context.global.LogonUserIdFromUserTable)
                    {
                    intPersonalDefaultFormatId = sqltable.FormatHeaderId.Data;
                    }
                }
            }
        }
}
#endregion
}
