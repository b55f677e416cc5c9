/*
 * Maps a project table onto an identity integer key and a description of up to 255 characters.
 * Each descriptor is created and passed to RegisterLink on its first access only. Beyond the basic
 * table setup it requests a table extension from context.global.TableExtensions and adds a unique
 * constraint on Description. It also sets a default order of Description then ProjectId and builds
 * a display text such as "Alpha [7]". Load seeds two rows only when the database is the license
 * database, and it leaves ProjectId unset so the identity column assigns the ids.
 */
using ExtCore;
using System.Reflection;

namespace TrlCore {
//<summary>
//TrlCore Project contents
//</summary>

[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_Project : TrlCore_SqlTable {

// *** Table descriptors

protected ExtCore_DescInteger _ProjectId;
protected ExtCore_DescString _Description;

public new const int _ID_Description = 49555;
public new const int _ID_ProjectId = 49556;

public new const string _CL_Description = "CL049555";
public new const string _CL_ProjectId = "CL049556";

/// <summary>
/// The explicit cast throws InvalidCastException if the base context is not a TrlCore_Context.
/// </summary>
public new TrlCore_Context context { get {
    return (TrlCore_Context) base.context;
}}

private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
public override ExtCore_SqlTableStaticData StaticData { get {
    return _StaticData;
}}

[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger ProjectId { get {
    if (_ProjectId == null) {
        _ProjectId = CreateDescInteger_Identity (
            _ID_ProjectId, _CL_ProjectId, "ProjectId");
        // RegisterLink runs once per descriptor, because later gets return the cached object
        // without reaching this line.
        _ProjectId.RegisterLink();
    }
    return _ProjectId;
}}

[ColumnDescriptor]
public ExtCore_DescString Description { get {
    if (_Description == null) {
        _Description = CreateDescString (
            _ID_Description, _CL_Description, "Description", 255);
        _Description.RegisterLink();
    }
    return _Description;
}}

// *** Constructors

public TrlCore_SqlTable_Project (TrlCore_Context context) :
    	base (context) {
}

public TrlCore_SqlTable_Project (TrlCore_Context context, bool flgSelect) :
    	base (context, flgSelect) {
}

public TrlCore_SqlTable_Project (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
    	base (context, sqldatabase) {
}

public TrlCore_SqlTable_Project (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
    	base (context, sqldatabase, flgSelect) {
}

// *** Methods

public override void CreateDescriptors() {
}

public override void CreateTableExtension() {
    // The null check means an extension that is already set is not requested again.
    if (_TableExtension == null) {
        context.global.TableExtensions.GetInstance_Project (this);
    }
}

public override void DefineConstraints() {
    // Description must be unique, so inserting a second row with the same text would break this
    // constraint.
    DefineConstraint_Unique (Description);
}

public override string GetDescription() {
    // For Description "Alpha" with ProjectId 7, this returns "Alpha [7]".
    return Description.Text + " [" + ProjectId.Data.ToString() + "]";
}

[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
    return (GetType().GetProperties(), GetType().GetFields(
        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
}

public override void Load (ExtCore_SqlConn sqlconn) {
    // On any database other than the license database, Load inserts nothing and the table stays
    // empty.
    if (sqldatabase.IsLicense) {
        Load_Detail (sqlconn, "Trail Blazer");
        Load_Detail (sqlconn, "Northfield Vents");
    }
}

public void Load_Detail (ExtCore_SqlConn sqlconn, string strDescription) {
    SqlInitialize();
    Description.Text = strDescription;
    SqlInsert (sqlconn);
}

[AutoUpdate]
public override void RegisterTableReferences() {
}

public override void SetDefaultOrder() {
    // ProjectId only decides the order of rows whose Description is equal.
    SetOrder (Description, ProjectId);
}

public override void SetTableInfo() {
    TableName = "TB049554";
    TableId = 49554;
    ViewName = "viewProject";
    DisplayName = "Project";
    SymbolicName = "Project";
    TriggersSupplied = true;
    SqlInitialize();
}} }
