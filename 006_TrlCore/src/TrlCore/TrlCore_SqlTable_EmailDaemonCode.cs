/*
 * Maps a table of daemon code strings per email domain. Each row holds a domain id, a code of up
 * to ten characters, an action value, a creation time and two long descriptions. Column
 * descriptors are built lazily by their properties and cached in protected fields. Load seeds a
 * fixed list of codes for domain 1 by calling Load_Detail once per code, and Load_Detail inserts
 * one row from the current descriptor values. AddDaemonCodeIfNeeded looks through the rows already
 * held in dtable before it inserts, and the unique constraint on domain and code allows each code
 * only once per domain.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_EmailDaemonCode : TrlCore_SqlTable
{
  protected ExtCore_DescDateTime _DateCreated;
  protected ExtCore_DescInteger _ActionToDoId;
  protected ExtCore_DescInteger _DaemonCodeId;
  protected ExtCore_DescInteger _DomainId;
  /// <summary>
  /// Descriptor caches that stay null until the matching column property is first read.
  /// </summary>
  protected ExtCore_DescString _DaemonCodes;
  protected ExtCore_DescString _DescriptionFull;
  protected ExtCore_DescString _DescriptionShort;

  public const int _ID_ActionToDoId = 45876;
  public const int _ID_DaemonCodeId = 45878;
  public const int _ID_DaemonCodes = 45877;
  public const int _ID_DateCreated = 45879;
  public const int _ID_DescriptionFull = 45880;
  public const int _ID_DescriptionShort = 45887;
  public const int _ID_DomainId = 45881;

  public const string _CL_ActionToDoId = "CL045876";
  public const string _CL_DaemonCodeId = "CL045878";
  public const string _CL_DaemonCodes = "CL045877";
  public const string _CL_DateCreated = "CL045879";
  public const string _CL_DescriptionFull = "CL045880";
  public const string _CL_DescriptionShort = "CL045887";
  public const string _CL_DomainId = "CL045881";

  /// <summary>
  /// Set only by Join_Domain; a non-null value makes a repeat call of Join_Domain throw.
  /// </summary>
  public TrlCore_SqlTable_EmailDomainInternal                      sqlemaildomain;

public new TrlCore_Context context
  { get { return (TrlCore_Context)base.context; } }

public override ExtCore_SqlTableStaticData StaticData	{ get { return _StaticData; } }
private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


[ColumnDescriptor]
public ExtCore_DescDateTime DateCreated
	{
	get
    {
		if (_DateCreated == null)
          {_DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
          }

		return _DateCreated;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger ActionToDoId
	{
	get
    {
		if (_ActionToDoId == null)
          {_ActionToDoId = CreateDescInteger(_ID_ActionToDoId, _CL_ActionToDoId, "ActionToDoId");
          }

		return _ActionToDoId;
		}
	}

[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger DaemonCodeId
	{
	get
    {
		if (_DaemonCodeId == null)
          {_DaemonCodeId = CreateDescInteger_Identity(_ID_DaemonCodeId, _CL_DaemonCodeId, "DaemonCodeId");
           // The identity DaemonCodeId and DaemonCodes both call RegisterLink when their
           // descriptor is first built.
           _DaemonCodeId.RegisterLink();
          }

		return _DaemonCodeId;
		}
	}

[ColumnDescriptor]
public ExtCore_DescInteger DomainId
	{
	get
    {
		if (_DomainId == null)
          {_DomainId = CreateDescInteger(_ID_DomainId, _CL_DomainId, "DomainId");
          }

		return _DomainId;
		}
	}

[ColumnDescriptor]
public ExtCore_DescString DaemonCodes
	{
	get
    {
		if (_DaemonCodes == null)
          {_DaemonCodes = CreateDescString(_ID_DaemonCodes, _CL_DaemonCodes, "DaemonCodes", 10, true);
           _DaemonCodes.RegisterLink();
          }

		return _DaemonCodes;
		}
	}

[ColumnDescriptor]
public ExtCore_DescString DescriptionFull
	{
	get
    {
		if (_DescriptionFull == null)
          {_DescriptionFull = CreateDescString(_ID_DescriptionFull, _CL_DescriptionFull, "DescriptionFull", 64000, true);
          }

		return _DescriptionFull;
		}
	}

[ColumnDescriptor]
public ExtCore_DescString DescriptionShort
	{
	get
    {
		if (_DescriptionShort == null)
          {_DescriptionShort = CreateDescString(_ID_DescriptionShort, _CL_DescriptionShort, "DescriptionShort", 64000, true);
          }

		return _DescriptionShort;
		}
	}

// ------------

public TrlCore_SqlTable_EmailDaemonCode(TrlCore_Context context)
             : base(context)
	{}

public TrlCore_SqlTable_EmailDaemonCode(TrlCore_Context context, bool flgSelect)
             : base(context, flgSelect)
	{}

public TrlCore_SqlTable_EmailDaemonCode(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
             : base(context, sqldatabase)
	{}

public TrlCore_SqlTable_EmailDaemonCode(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
             : base(context, sqldatabase, flgSelect)
	{}

/// <summary>
/// Walks the rows already in dtable, loading each into the descriptors with GetData, and returns
/// DomainId.Data at the first row whose DaemonCodes text equals strCode by exact, case-sensitive
/// comparison. If no row matches, it inserts the code for intId with action value 0 through
/// Load_Detail, which sets DomainId.Data to intId, and then calls CreateDataRow. Rows not loaded
/// into dtable are not checked, and the unique constraint on domain and code still applies to the
/// insert.
/// </summary>
public int AddDaemonCodeIfNeeded(ExtCore_SqlConn sqlconn, int intId, string strCode)
	{
	for (int Ndx1 = 0; Ndx1 < dtable.Rows.Count; Ndx1++)
          {GetData(Ndx1);
           if (DaemonCodes.Text == strCode)
           	return DomainId.Data;
          }

	Load_Detail(sqlconn, intId, strCode, 0);
	CreateDataRow();

	return DomainId.Data;
	}

public override void Correct(ExtCore_SqlConn sqlconn)
	{
	}

public override void CreateDescriptors()
	{
	}

public override void DefineConstraints()
	{
	// One row per code within a domain: the pair DomainId and DaemonCodes must be unique, and
	// DomainId must refer to a row in the referenced domain table.
	DefineConstraint_Unique(DomainId, DaemonCodes);
	DefineConstraint_Foreign(DomainId, "TB045771", "CL045884");
	}

public override void DefineIndexes()
	{
	}

public override string GetDescription()
	{
	// For code "5.2.0" and RecordID 7 this returns "5.2.0 [7]".
	return DaemonCodes.Text + " [" + RecordID.ToString() + "]";
	}

[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
	{
	return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
	}

[AutoUpdate]
[JoinInner]
[JoinLinkage("DomainId", "DomainId")]
[JoinTableReference("sqlemaildomain")]
public TrlCore_SqlTable_EmailDomainInternal Join_Domain()
	{
	if (sqlemaildomain != null)
     	throw new ExtCore_Exception("redundant join request", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailDaemonCode.CS", "Join_Domain", 229);
	sqlemaildomain = new TrlCore_SqlTable_EmailDomainInternal(context);
	// Passes the SQL column names of the two DomainId columns rather than the descriptors
	// themselves.
	Join(sqlemaildomain, DomainId.SqlColName, sqlemaildomain.DomainId.SqlColName);
	return sqlemaildomain;
	}

public override void Load(ExtCore_SqlConn sqlconn)
	{
	// Seeds 34 rows, all for domain 1, each with one code string and an action value of 0, 1 or 2.
	// The code strings must stay distinct because of the unique constraint on domain and code.
	Load_Detail(sqlconn, 1, "", 0);
	Load_Detail(sqlconn, 1, "4.0.0", 0);
	Load_Detail(sqlconn, 1, "4.1.1", 1);
	Load_Detail(sqlconn, 1, "4.1.7", 0);
	Load_Detail(sqlconn, 1, "4.1.8", 0);
	Load_Detail(sqlconn, 1, "4.2.0", 0);
	Load_Detail(sqlconn, 1, "4.2.1", 0);
	Load_Detail(sqlconn, 1, "4.2.2", 0);
	Load_Detail(sqlconn, 1, "4.3.0", 0);
	Load_Detail(sqlconn, 1, "4.3.2", 0);
	Load_Detail(sqlconn, 1, "4.3.5", 0);
	Load_Detail(sqlconn, 1, "4.4.7", 0);
	Load_Detail(sqlconn, 1, "4.7.1", 0);
	Load_Detail(sqlconn, 1, "5.0.0", 1);
	Load_Detail(sqlconn, 1, "5.1.0", 0);
	Load_Detail(sqlconn, 1, "5.1.1", 1);
	Load_Detail(sqlconn, 1, "5.1.2", 1);
	Load_Detail(sqlconn, 1, "5.1.3", 1);
	Load_Detail(sqlconn, 1, "5.1.6", 0);
	Load_Detail(sqlconn, 1, "5.1.8", 0);
	Load_Detail(sqlconn, 1, "5.2.0", 2);
	Load_Detail(sqlconn, 1, "5.2.1", 1);
	Load_Detail(sqlconn, 1, "5.2.2", 0);
	Load_Detail(sqlconn, 1, "5.3.0", 1);
	Load_Detail(sqlconn, 1, "5.3.2", 0);
	Load_Detail(sqlconn, 1, "5.3.5", 0);
	Load_Detail(sqlconn, 1, "5.4.0", 0);
	Load_Detail(sqlconn, 1, "5.4.1", 0);
	Load_Detail(sqlconn, 1, "5.5.0", 0);
	Load_Detail(sqlconn, 1, "5.5.4", 0);
	Load_Detail(sqlconn, 1, "5.6.0", 2);
	Load_Detail(sqlconn, 1, "5.7.0", 0);
	Load_Detail(sqlconn, 1, "5.7.1", 0);
	Load_Detail(sqlconn, 1, "5.7.3", 0);
	}

public void Load_Detail(ExtCore_SqlConn sqlconn, int intId, string strCode, int intValue)
	{
	// Called before the values are set, once for each row inserted.
	SqlInitialize();

	// Local time of the insert, not UTC.
	DateCreated.Data = DateTime.Now;
	ActionToDoId.Data = intValue;
	DomainId.Data = intId;
	DaemonCodes.Text = strCode;
	// Runs one insert per call with the four values set above; DaemonCodeId, the identity column,
	// is not set here.
	SqlInsert(sqlconn);
	}

/// <summary>
/// Builds a parameterised select for one domain's rows and returns the SQL text without running it.
/// </summary>
public string SelectRowsForDomain(ExtCore_SqlParm sqlparmDomainId)
	{
	Where(DomainId, "=", sqlparmDomainId);
	SetSqlSelect();

	return strSql;
	}

public override void SetTableInfo()
	{
	TableName = "TB045772";
	TableId = 45772;
	ViewName = "viewEmailDaemonCode";
	DisplayName = "Email Daemon Code";
	SymbolicName = "EmailDaemonCode";
	TriggersSupplied = true;
	// Marks the table as limited to registered databases, and the next line registers "License" as
	// the only one.
	RegisteredDatabasesOnly = true;
	RegisterDatabase("License");

	// Runs last, after all the table settings above have been assigned.
	SqlInitialize();
	}

// ------------
} // class TrlCore_SqlTable_EmailDaemonCode
} // namespace TrlCore
