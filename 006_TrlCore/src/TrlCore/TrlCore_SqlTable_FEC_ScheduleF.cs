/*
 * Describes one SQL table as a set of typed column descriptors, each built lazily on first read by
 * a getter that calls a base-class factory with the column's numeric id, its physical column name,
 * a symbolic name and, for strings, a size. SetTableInfo fills in the table's physical name, id,
 * view name, display name and application modes, then calls SqlInitialize. DefineConstraints adds
 * a foreign key on SF_RptId. DeleteRowsForReport builds a fresh instance, filters it on SF_RptId
 * and issues a delete over the caller's connection. Static table data is one object shared by all
 * instances, while descriptors are held per instance.
 */
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;


// This is a generated file.

namespace TrlCore
{
[ExtCore.AutoUpdateAttribute()]
[ExtCore.SqlTableAttribute()]
public class TrlCore_SqlTable_FEC_ScheduleF
    :
    TrlCore_SqlTable
{

/// <summary>
/// Each descriptor field stays null until its matching property getter runs. Code inside this class
/// should read the property rather than the field, or it may see null.
/// </summary>
protected ExtCore.ExtCore_DescBool _SF_03;

protected ExtCore.ExtCore_DescBool _SF_42;

protected ExtCore.ExtCore_DescDecimal _SF_20;

protected ExtCore.ExtCore_DescDecimal _SF_23;

protected ExtCore.ExtCore_DescInteger _SF_22;

/// <summary>
/// Backing field for the identity column. Unlike the other integer columns, it is created through
/// CreateDescInteger_Identity.
/// </summary>
protected ExtCore.ExtCore_DescInteger _SF_Identity;

/// <summary>
/// Backing field for the column that DefineConstraints ties to another table and that
/// DeleteRowsForReport filters on.
/// </summary>
protected ExtCore.ExtCore_DescInteger _SF_RptId;

protected ExtCore.ExtCore_DescString _SF_01;

protected ExtCore.ExtCore_DescString _SF_02;

protected ExtCore.ExtCore_DescString _SF_04;

protected ExtCore.ExtCore_DescString _SF_05;

protected ExtCore.ExtCore_DescString _SF_06;

protected ExtCore.ExtCore_DescString _SF_07;

protected ExtCore.ExtCore_DescString _SF_08;

protected ExtCore.ExtCore_DescString _SF_09;

protected ExtCore.ExtCore_DescString _SF_10;

protected ExtCore.ExtCore_DescString _SF_11;

protected ExtCore.ExtCore_DescString _SF_12;

protected ExtCore.ExtCore_DescString _SF_13;

protected ExtCore.ExtCore_DescString _SF_14;

protected ExtCore.ExtCore_DescString _SF_15;

protected ExtCore.ExtCore_DescString _SF_16;

protected ExtCore.ExtCore_DescString _SF_17;

protected ExtCore.ExtCore_DescString _SF_18;

protected ExtCore.ExtCore_DescString _SF_19;

protected ExtCore.ExtCore_DescString _SF_21;

protected ExtCore.ExtCore_DescString _SF_24;

protected ExtCore.ExtCore_DescString _SF_25;

protected ExtCore.ExtCore_DescString _SF_26;

protected ExtCore.ExtCore_DescString _SF_27;

protected ExtCore.ExtCore_DescString _SF_28;

protected ExtCore.ExtCore_DescString _SF_29;

protected ExtCore.ExtCore_DescString _SF_30;

protected ExtCore.ExtCore_DescString _SF_31;

protected ExtCore.ExtCore_DescString _SF_32;

protected ExtCore.ExtCore_DescString _SF_33;

protected ExtCore.ExtCore_DescString _SF_34;

protected ExtCore.ExtCore_DescString _SF_35;

protected ExtCore.ExtCore_DescString _SF_36;

protected ExtCore.ExtCore_DescString _SF_37;

protected ExtCore.ExtCore_DescString _SF_38;

protected ExtCore.ExtCore_DescString _SF_39;

protected ExtCore.ExtCore_DescString _SF_40;

protected ExtCore.ExtCore_DescString _SF_41;

protected ExtCore.ExtCore_DescString _SF_43;

protected ExtCore.ExtCore_DescString _SF_44;

/// <summary>
/// Column ids run in a single sequence from 19256 to 19301, starting one above the table id 19255
/// set in SetTableInfo. Each id is passed to its descriptor factory as the first argument.
/// </summary>
public const int _ID_SF_01 = 19256;

public const int _ID_SF_02 = 19257;

public const int _ID_SF_03 = 19258;

public const int _ID_SF_04 = 19259;

public const int _ID_SF_05 = 19260;

public const int _ID_SF_06 = 19261;

public const int _ID_SF_07 = 19262;

public const int _ID_SF_08 = 19263;

public const int _ID_SF_09 = 19264;

public const int _ID_SF_10 = 19265;

public const int _ID_SF_11 = 19266;

public const int _ID_SF_12 = 19267;

public const int _ID_SF_13 = 19268;

public const int _ID_SF_14 = 19269;

public const int _ID_SF_15 = 19270;

public const int _ID_SF_16 = 19271;

public const int _ID_SF_17 = 19272;

public const int _ID_SF_18 = 19273;

public const int _ID_SF_19 = 19274;

public const int _ID_SF_20 = 19275;

public const int _ID_SF_21 = 19276;

public const int _ID_SF_22 = 19277;

public const int _ID_SF_23 = 19278;

public const int _ID_SF_24 = 19279;

public const int _ID_SF_25 = 19280;

public const int _ID_SF_26 = 19281;

public const int _ID_SF_27 = 19282;

public const int _ID_SF_28 = 19283;

public const int _ID_SF_29 = 19284;

public const int _ID_SF_30 = 19285;

public const int _ID_SF_31 = 19286;

public const int _ID_SF_32 = 19287;

public const int _ID_SF_33 = 19288;

public const int _ID_SF_34 = 19289;

public const int _ID_SF_35 = 19290;

public const int _ID_SF_36 = 19291;

public const int _ID_SF_37 = 19292;

public const int _ID_SF_38 = 19293;

public const int _ID_SF_39 = 19294;

public const int _ID_SF_40 = 19295;

public const int _ID_SF_41 = 19296;

public const int _ID_SF_42 = 19297;

public const int _ID_SF_43 = 19298;

public const int _ID_SF_44 = 19299;

public const int _ID_SF_Identity = 19300;

public const int _ID_SF_RptId = 19301;

/// <summary>
/// Each physical column name is "CL0" followed by the digits of the matching id constant. For
/// example, _ID_SF_01 = 19256 pairs with "CL019256". Both values are passed together to the
/// factory.
/// </summary>
public const string _CL_SF_01 = "CL019256";

public const string _CL_SF_02 = "CL019257";

public const string _CL_SF_03 = "CL019258";

public const string _CL_SF_04 = "CL019259";

public const string _CL_SF_05 = "CL019260";

public const string _CL_SF_06 = "CL019261";

public const string _CL_SF_07 = "CL019262";

public const string _CL_SF_08 = "CL019263";

public const string _CL_SF_09 = "CL019264";

public const string _CL_SF_10 = "CL019265";

public const string _CL_SF_11 = "CL019266";

public const string _CL_SF_12 = "CL019267";

public const string _CL_SF_13 = "CL019268";

public const string _CL_SF_14 = "CL019269";

public const string _CL_SF_15 = "CL019270";

public const string _CL_SF_16 = "CL019271";

public const string _CL_SF_17 = "CL019272";

public const string _CL_SF_18 = "CL019273";

public const string _CL_SF_19 = "CL019274";

public const string _CL_SF_20 = "CL019275";

public const string _CL_SF_21 = "CL019276";

public const string _CL_SF_22 = "CL019277";

public const string _CL_SF_23 = "CL019278";

public const string _CL_SF_24 = "CL019279";

public const string _CL_SF_25 = "CL019280";

public const string _CL_SF_26 = "CL019281";

public const string _CL_SF_27 = "CL019282";

public const string _CL_SF_28 = "CL019283";

public const string _CL_SF_29 = "CL019284";

public const string _CL_SF_30 = "CL019285";

public const string _CL_SF_31 = "CL019286";

public const string _CL_SF_32 = "CL019287";

public const string _CL_SF_33 = "CL019288";

public const string _CL_SF_34 = "CL019289";

public const string _CL_SF_35 = "CL019290";

public const string _CL_SF_36 = "CL019291";

public const string _CL_SF_37 = "CL019292";

public const string _CL_SF_38 = "CL019293";

public const string _CL_SF_39 = "CL019294";

public const string _CL_SF_40 = "CL019295";

public const string _CL_SF_41 = "CL019296";

public const string _CL_SF_42 = "CL019297";

public const string _CL_SF_43 = "CL019298";

public const string _CL_SF_44 = "CL019299";

public const string _CL_SF_Identity = "CL019300";

public const string _CL_SF_RptId = "CL019301";

/// <summary>
/// Casts the base class's context to TrlCore_Context. All four constructors pass that type to the
/// base. If any other type were stored there, reading this property would throw
/// InvalidCastException.
/// </summary>
public TrlCore_Context context
{
get {
return (TrlCore_Context)(base.context);
}
}

/// <summary>
/// Returns the single static instance, so every object of this class reads and writes the same
/// static table data.
/// </summary>
public override ExtCore.ExtCore_SqlTableStaticData StaticData
{
get {
return _StaticData;
}
}

/// <summary>
/// Static and readonly: it is created once per type and never replaced, but its contents can still
/// change through its own members.
/// </summary>
private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescBool SF_03
{
// On the first read this creates the descriptor and stores it. Later reads return that same
// object, so every use of SF_03 on one instance shares a single descriptor.
get {
if ((_SF_03 == null))
	_SF_03 = CreateDescBool(_ID_SF_03, _CL_SF_03, "SF_03");
return _SF_03;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescBool SF_42
{
get {
if ((_SF_42 == null))
	_SF_42 = CreateDescBool(_ID_SF_42, _CL_SF_42, "SF_42");
return _SF_42;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescDecimal SF_20
{
get {
if ((_SF_20 == null))
	_SF_20 = CreateDescDecimal(_ID_SF_20, _CL_SF_20, "SF_20");
return _SF_20;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescDecimal SF_23
{
get {
if ((_SF_23 == null))
	_SF_23 = CreateDescDecimal(_ID_SF_23, _CL_SF_23, "SF_23");
return _SF_23;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescInteger SF_22
{
get {
if ((_SF_22 == null))
	_SF_22 = CreateDescInteger(_ID_SF_22, _CL_SF_22, "SF_22");
return _SF_22;
}
}

/// <summary>
/// Marked with IdentityKeyAttribute and built by the identity variant of the integer factory, which
/// sets it apart from SF_22 and SF_RptId.
/// </summary>
[ExtCore.IdentityKeyAttribute()]
[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescInteger SF_Identity
{
get {
if ((_SF_Identity == null))
	_SF_Identity = CreateDescInteger_Identity(_ID_SF_Identity, _CL_SF_Identity, "SF_Identity");
return _SF_Identity;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescInteger SF_RptId
{
get {
// The chained assignment stores the new descriptor both in _SF_RptId and in the base member
// descintegerOwnerKey. As a result, that member is set only once this getter has been read on the
// instance. DefineConstraints and DeleteRowsForReport both read it.
if ((_SF_RptId == null))
	descintegerOwnerKey = _SF_RptId = CreateDescInteger(_ID_SF_RptId, _CL_SF_RptId, "SF_RptId");
return _SF_RptId;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_01
{
get {
// The fourth argument is a size specific to each string column. Across this class it ranges from 1
// (SF_27, SF_36, SF_38) to 100 (SF_39). This column passes 8.
if ((_SF_01 == null))
	_SF_01 = CreateDescString(_ID_SF_01, _CL_SF_01, "SF_01", 8);
return _SF_01;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_02
{
get {
if ((_SF_02 == null))
	_SF_02 = CreateDescString(_ID_SF_02, _CL_SF_02, "SF_02", 9);
return _SF_02;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_04
{
get {
if ((_SF_04 == null))
	_SF_04 = CreateDescString(_ID_SF_04, _CL_SF_04, "SF_04", 9);
return _SF_04;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_05
{
get {
if ((_SF_05 == null))
	_SF_05 = CreateDescString(_ID_SF_05, _CL_SF_05, "SF_05", 90);
return _SF_05;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_06
{
get {
if ((_SF_06 == null))
	_SF_06 = CreateDescString(_ID_SF_06, _CL_SF_06, "SF_06", 9);
return _SF_06;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_07
{
get {
if ((_SF_07 == null))
	_SF_07 = CreateDescString(_ID_SF_07, _CL_SF_07, "SF_07", 90);
return _SF_07;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_08
{
get {
if ((_SF_08 == null))
	_SF_08 = CreateDescString(_ID_SF_08, _CL_SF_08, "SF_08", 34);
return _SF_08;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_09
{
get {
if ((_SF_09 == null))
	_SF_09 = CreateDescString(_ID_SF_09, _CL_SF_09, "SF_09", 34);
return _SF_09;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_10
{
get {
if ((_SF_10 == null))
	_SF_10 = CreateDescString(_ID_SF_10, _CL_SF_10, "SF_10", 18);
return _SF_10;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_11
{
get {
if ((_SF_11 == null))
	_SF_11 = CreateDescString(_ID_SF_11, _CL_SF_11, "SF_11", 2);
return _SF_11;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_12
{
get {
if ((_SF_12 == null))
	_SF_12 = CreateDescString(_ID_SF_12, _CL_SF_12, "SF_12", 9);
return _SF_12;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_13
{
get {
if ((_SF_13 == null))
	_SF_13 = CreateDescString(_ID_SF_13, _CL_SF_13, "SF_13", 3);
return _SF_13;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_14
{
get {
if ((_SF_14 == null))
	_SF_14 = CreateDescString(_ID_SF_14, _CL_SF_14, "SF_14", 90);
return _SF_14;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_15
{
get {
if ((_SF_15 == null))
	_SF_15 = CreateDescString(_ID_SF_15, _CL_SF_15, "SF_15", 34);
return _SF_15;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_16
{
get {
if ((_SF_16 == null))
	_SF_16 = CreateDescString(_ID_SF_16, _CL_SF_16, "SF_16", 34);
return _SF_16;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_17
{
get {
if ((_SF_17 == null))
	_SF_17 = CreateDescString(_ID_SF_17, _CL_SF_17, "SF_17", 18);
return _SF_17;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_18
{
get {
if ((_SF_18 == null))
	_SF_18 = CreateDescString(_ID_SF_18, _CL_SF_18, "SF_18", 2);
return _SF_18;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_19
{
get {
if ((_SF_19 == null))
	_SF_19 = CreateDescString(_ID_SF_19, _CL_SF_19, "SF_19", 9);
return _SF_19;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_21
{
get {
if ((_SF_21 == null))
	_SF_21 = CreateDescString(_ID_SF_21, _CL_SF_21, "SF_21", 40);
return _SF_21;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_24
{
get {
if ((_SF_24 == null))
	_SF_24 = CreateDescString(_ID_SF_24, _CL_SF_24, "SF_24", 9);
return _SF_24;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_25
{
get {
if ((_SF_25 == null))
	_SF_25 = CreateDescString(_ID_SF_25, _CL_SF_25, "SF_25", 9);
return _SF_25;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_26
{
get {
if ((_SF_26 == null))
	_SF_26 = CreateDescString(_ID_SF_26, _CL_SF_26, "SF_26", 38);
return _SF_26;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_27
{
get {
if ((_SF_27 == null))
	_SF_27 = CreateDescString(_ID_SF_27, _CL_SF_27, "SF_27", 1);
return _SF_27;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_28
{
get {
if ((_SF_28 == null))
	_SF_28 = CreateDescString(_ID_SF_28, _CL_SF_28, "SF_28", 2);
return _SF_28;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_29
{
get {
if ((_SF_29 == null))
	_SF_29 = CreateDescString(_ID_SF_29, _CL_SF_29, "SF_29", 2);
return _SF_29;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_30
{
get {
if ((_SF_30 == null))
	_SF_30 = CreateDescString(_ID_SF_30, _CL_SF_30, "SF_30", 90);
return _SF_30;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_31
{
get {
if ((_SF_31 == null))
	_SF_31 = CreateDescString(_ID_SF_31, _CL_SF_31, "SF_31", 34);
return _SF_31;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_32
{
get {
if ((_SF_32 == null))
	_SF_32 = CreateDescString(_ID_SF_32, _CL_SF_32, "SF_32", 34);
return _SF_32;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_33
{
get {
if ((_SF_33 == null))
	_SF_33 = CreateDescString(_ID_SF_33, _CL_SF_33, "SF_33", 18);
return _SF_33;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_34
{
get {
if ((_SF_34 == null))
	_SF_34 = CreateDescString(_ID_SF_34, _CL_SF_34, "SF_34", 2);
return _SF_34;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_35
{
get {
if ((_SF_35 == null))
	_SF_35 = CreateDescString(_ID_SF_35, _CL_SF_35, "SF_35", 9);
return _SF_35;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_36
{
get {
if ((_SF_36 == null))
	_SF_36 = CreateDescString(_ID_SF_36, _CL_SF_36, "SF_36", 1);
return _SF_36;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_37
{
get {
if ((_SF_37 == null))
	_SF_37 = CreateDescString(_ID_SF_37, _CL_SF_37, "SF_37", 20);
return _SF_37;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_38
{
get {
if ((_SF_38 == null))
	_SF_38 = CreateDescString(_ID_SF_38, _CL_SF_38, "SF_38", 1);
return _SF_38;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_39
{
get {
if ((_SF_39 == null))
	_SF_39 = CreateDescString(_ID_SF_39, _CL_SF_39, "SF_39", 100);
return _SF_39;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_40
{
get {
if ((_SF_40 == null))
	_SF_40 = CreateDescString(_ID_SF_40, _CL_SF_40, "SF_40", 20);
return _SF_40;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_41
{
get {
if ((_SF_41 == null))
	_SF_41 = CreateDescString(_ID_SF_41, _CL_SF_41, "SF_41", 8);
return _SF_41;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_43
{
get {
if ((_SF_43 == null))
	_SF_43 = CreateDescString(_ID_SF_43, _CL_SF_43, "SF_43", 3);
return _SF_43;
}
}

[ExtCore.ColumnDescriptorAttribute()]
public ExtCore.ExtCore_DescString SF_44
{
get {
if ((_SF_44 == null))
	_SF_44 = CreateDescString(_ID_SF_44, _CL_SF_44, "SF_44", 3);
return _SF_44;
}
}

/// <summary>
/// Each constructor forwards its arguments unchanged to the matching TrlCore_SqlTable constructor.
/// The flgSelect flag and the sqldatabase argument are handled entirely by the base.
/// </summary>
public TrlCore_SqlTable_FEC_ScheduleF(TrlCore_Context context) : 
        base(context)
{}

/// <summary>
/// Same as the context-only form, plus flgSelect, which is passed straight through.
/// </summary>
public TrlCore_SqlTable_FEC_ScheduleF(TrlCore_Context context, bool flgSelect) : 
        base(context, flgSelect)
{}

/// <summary>
/// Takes an explicit ExtCore_SqlDatabase instead of leaving its choice to the base.
/// </summary>
public TrlCore_SqlTable_FEC_ScheduleF(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : 
        base(context, sqldatabase)
{}

public TrlCore_SqlTable_FEC_ScheduleF(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
        base(context, sqldatabase, flgSelect)
{}

/// <summary>
/// Declares the table's only constraint in this class: a foreign key from SF_RptId to column
/// "CL010770" of table "TB010713". Reading SF_RptId here creates that descriptor if it is still
/// null, which also sets descintegerOwnerKey.
/// </summary>
public override void DefineConstraints()
{
DefineConstraint_Foreign(SF_RptId, "TB010713", "CL010770");
}//End of method

/// <summary>
/// Deletes every row whose SF_RptId equals intId. For example, intId = 42 adds the condition
/// SF_RptId = 42 and then runs the delete on sqlconn. The connection comes from the caller and is
/// not opened or closed here. A new table object is built for each call, so no filter carries over
/// from an earlier call.
/// </summary>
public static void DeleteRowsForReport(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId)
{
// Uses the context-only constructor, so the base decides the database and select mode.
TrlCore_SqlTable_FEC_ScheduleF table = new TrlCore_SqlTable_FEC_ScheduleF(context);
// Adds the equality filter before SqlDelete runs. Without the AltWhere call, the delete would not
// be limited to one report id.
table.AltWhere(table.SF_RptId, "=", intId);
table.SqlDelete(sqlconn);
}

[ExtCore.AutoUpdateAttribute()]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
{
// GetProperties() with no flags returns the runtime type's public properties, both instance and
// static, which includes every column descriptor property. The GetFields flags return public and
// non-public instance fields, so the protected descriptor fields are included. The const id and
// name constants are not included, because const fields are static and the Static flag is not set.
return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.Public));;
}

[ExtCore.AutoUpdateAttribute()]
public override void RegisterTableReferences()
{}

/// <summary>
/// Fills in the table's identity and naming properties and then initializes SQL support.
/// SqlInitialize comes after every assignment, so anything it reads from these properties is
/// already set.
/// </summary>
public override void SetTableInfo()
{
// Follows the same pattern as the column names: "TB0" followed by the digits of TableId. If one
// changes, the other should change to match.
TableName = "TB019255";
TableId = 19255;
// The view name, display name and symbolic name are separate strings, each with its own spelling.
// None of them is derived from the others.
ViewName = "viewFEC_ScheduleF";
DisplayName = "FEC Schedule F";
SymbolicName = "FECScheduleF";
// Set to false for this table. Any other code that checks TriggersSupplied will read this value.
TriggersSupplied = false;
// Adds two application mode ids. AddIfNeeded is used instead of a plain add, which leaves it to
// that method to handle an id that is already present.
ApplicationModes.AddIfNeeded(43957);
ApplicationModes.AddIfNeeded(44182);
SqlInitialize();
}

}//End of class
}//End of namespace
