/*
 * Maps a product-type table onto two columns, an identity integer key and a string of up to 255
 * characters, whose descriptors are built on first access. SetTableInfo fixes the table and view
 * names, ids and flags, then calls SqlInitialize. Load seeds three rows with fixed ids by turning
 * identity insert on, inserting each row through Load_Detail, and turning it off again in a
 * finally block. The base class gets its reflection data from the public properties and the public
 * and non-public instance fields, and UpgradeContents defers to UpgradeContents_FromLicense.
 */
using System;
using ExtCore;
using System.Reflection;

namespace TrlCore {
//<summary>
//TrlCore ProductType contents
//</summary>

[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_ProductType : TrlCore_SqlTable {

// *** Table descriptors

protected ExtCore_DescInteger _ProductTypeId;
protected ExtCore_DescString _Description;

/// <summary>
/// Each _CL_ string is the matching _ID_ number padded to six digits behind "CL", for example 49186
/// gives "CL049186".
/// </summary>
public new const int _ID_Description = 49186;
public new const int _ID_ProductTypeId = 49185;

public new const string _CL_Description = "CL049186";
public new const string _CL_ProductTypeId = "CL049185";

/// <summary>
/// The explicit cast throws InvalidCastException if the base context is not a TrlCore_Context.
/// </summary>
public new TrlCore_Context context { get {
    return (TrlCore_Context) base.context;
}}

/// <summary>
/// Being static, one instance is shared by every object of this table class.
/// </summary>
private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
public override ExtCore_SqlTableStaticData StaticData { get {
    return _StaticData;
}}

[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger ProductTypeId { get {
    // The first get creates the descriptor and later gets return that same object, so values
    // written by Load_Detail stay in one descriptor.
    if (_ProductTypeId == null) _ProductTypeId = CreateDescInteger_Identity (
        _ID_ProductTypeId, _CL_ProductTypeId, "ProductTypeId");
    return _ProductTypeId;
}}

[ColumnDescriptor]
public ExtCore_DescString Description { get {
    if (_Description == null) _Description = CreateDescString (
        _ID_Description, _CL_Description, "Description", 255);
    return _Description;
}}

// *** Constructors

public TrlCore_SqlTable_ProductType (TrlCore_Context context) :
    	base (context) {
}

public TrlCore_SqlTable_ProductType (TrlCore_Context context, bool flgSelect) :
    	base (context, flgSelect) {
}

public TrlCore_SqlTable_ProductType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) :
    	base (context, sqldatabase) {
}

public TrlCore_SqlTable_ProductType (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
    	base (context, sqldatabase, flgSelect) {
}

// *** Methods

public override void CreateDescriptors() {
}

public override void DefineConstraints() {
}

[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
    return (GetType().GetProperties(), GetType().GetFields(
        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
}

public override void Load (ExtCore_SqlConn sqlconn) {
    // Identity insert lets the ids passed to Load_Detail be stored as given instead of generated;
    // the finally block switches it off even if an insert throws.
    SetIdentityInsert (sqlconn, true);
    try {
        Load_Detail (sqlconn, 52512, "Membership");
        Load_Detail (sqlconn, 49187, "Merchandise");
        Load_Detail (sqlconn, 49188, "Ticket");
    }
    finally { SetIdentityInsert (sqlconn, false); }
}

public void Load_Detail (
        ExtCore_SqlConn sqlconn,
        int intNotionTypeId,
        string strDescription) {
    // Each row follows the same order: SqlInitialize, then both columns are set, then one
    // SqlInsert.
    SqlInitialize();
    ProductTypeId.Data = intNotionTypeId;
    Description.Text = strDescription;
    SqlInsert (sqlconn);
}

[AutoUpdate]
public override void RegisterTableReferences() {
}

public override void SetTableInfo() {
    TableName = "TB049184";
    TableId = 49184;
    ViewName = "viewProductType";
    SymbolicName = "ProductType";
    DisplayName = "Product Type";
    TriggersSupplied = true;
    TableBuildType = 45808;
    SkipExport = true;
    // SqlInitialize runs after all the table settings above are assigned.
    SqlInitialize();
}

public override void UpgradeContents() {
    UpgradeContents_FromLicense();
}} }
