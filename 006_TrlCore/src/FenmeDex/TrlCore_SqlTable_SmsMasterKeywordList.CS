namespace TrlCore;

using System.Reflection;
using ExtCore;

[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_SmsMasterKeywordList:TrlCore_SqlTable
{
public TrlCore_Context context { get { return base.context; } }
public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescBool PrimaryKeyword
{
	get
	{
		if (_PrimaryKeyword==null)
		{
			_PrimaryKeyword = base.CreateDescBool(_ID_PrimaryKeyword, _CL_PrimaryKeyword, "PrimaryKeyword");
		}

		return _PrimaryKeyword;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger OrgId
{
	get
	{
		if (_OrgId==null)
		{
			_OrgId = base.CreateDescInteger(_ID_OrgId, _CL_OrgId, "OrgId");
		}

		return _OrgId;
	}
}
[ExtCore.IdentityKeyAttribute]
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger SmsMasterKeywordListId
{
	get
	{
		if (_SmsMasterKeywordListId==null)
		{
			_SmsMasterKeywordListId = base.CreateDescInteger_Identity(_ID_SmsMasterKeywordListId, _CL_SmsMasterKeywordListId, "SmsMasterKeywordListId");
		}

		return _SmsMasterKeywordListId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescString Keyword
{
	get
	{
		if (_Keyword==null)
		{
			_Keyword = base.CreateDescString(_ID_Keyword, _CL_Keyword, "Keyword", 255);
		}

		return _Keyword;
	}
}
protected ExtCore_DescBool _PrimaryKeyword;

protected ExtCore_DescInteger _OrgId;

public const int _ID_Keyword = 50950;

public const int _ID_OrgId = 50949;

public const int _ID_PrimaryKeyword = 50958;

public const int _ID_SmsMasterKeywordListId = 50948;

protected ExtCore_DescInteger _SmsMasterKeywordListId;

protected ExtCore_DescString _Keyword;

private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

public const string _CL_Keyword = "CL050950";

public const string _CL_OrgId = "CL050949";

public const string _CL_PrimaryKeyword = "CL050958";

public const string _CL_SmsMasterKeywordListId = "CL050948";

public TrlCore_SqlTable_Organization sqlorganization;


public TrlCore_SqlTable_SmsMasterKeywordList(TrlCore_Context context):base(context)
{
}
public TrlCore_SqlTable_SmsMasterKeywordList(TrlCore_Context context, bool flgSelect):base(context, flgSelect)
{
}
public TrlCore_SqlTable_SmsMasterKeywordList(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase):base(context, sqldatabase)
{
}
public TrlCore_SqlTable_SmsMasterKeywordList(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context, sqldatabase, flgSelect)
{
}
public override void CreateDescriptors()
{
}
public override void DefineConstraints()
{
	DefineConstraint_Unique(Keyword);
	DefineConstraint_Foreign(OrgId, "TB005181", "CL004940");
}

[ExtCore.AutoUpdateAttribute]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
{
	(PropertyInfo[], FieldInfo[]) tuple = (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
	return tuple;
}

[ExtCore.AutoUpdateAttribute]
[ExtCore.JoinInnerAttribute]
[ExtCore.JoinLinkageAttribute("OrgId", "OrgId")]
[ExtCore.JoinTableReferenceAttribute("sqlorganization")]
[ExtCore.JoinIdentityAttribute("SmsMastKwdList_Organization")]
public TrlCore_SqlTable_Organization Join_Organization()
{
	if (sqlorganization!=null)
	{
		throw new ExtCore_Exception("redundant join request");
	}

	sqlorganization = new TrlCore_SqlTable_Organization(context);
	Join(50959, sqlorganization, OrgId, sqlorganization.OrgId);
	return sqlorganization;
}
public override void SetDefaultOrder()
{
	SetOrder(Keyword);
}
public override void SetTableInfo()
{
	TableName = "TB050947";
	TableId = 50947;
	ViewName = "viewSmsMasterKeywordList";
	DisplayName = "SMS Primary Keyword List";
	SymbolicName = "SMSMasterKeywordList";
	TriggersSupplied = true;
	RegisteredDatabasesOnly = true;
	RegisterDatabase("License");
	SqlInitialize();
}
}
