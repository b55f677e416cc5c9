/*
 * Maps one SQL table, "TB020836" with view "viewFEC_Form93", to typed column descriptors for the
 * TrlCore_SqlTable base class. Each column has a protected backing field, a lazily built public
 * property and a pair of constants: a numeric id and a "CL" name. SetTableInfo assigns the table
 * names, id and application modes, then calls SqlInitialize. DefineConstraints links F93_RptId to
 * another table, and DeleteRowsForReport uses the same descriptor to build a filtered delete.
 * GetReflectionInfo returns the property and field lists the base class asks for.
 */
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
   [AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_FEC_Form93 : TrlCore_SqlTable
	{
		/// <summary>
		/// Hides the base context with a typed view: each read casts base.context to
		/// TrlCore_Context, so callers get TrlCore members without casting. The cast throws
		/// InvalidCastException if the stored object is another type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
		/// <summary>
		/// Created once when the class is initialized and shared by every instance of this table
		/// class. Because it is declared here, FEC_Form94 and other table classes each hold a
		/// separate object of their own.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
		public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		/// <summary>
		/// Backing fields are grouped by descriptor type (date-time, decimal, integer, string), not
		/// by column number. Each stays null until its property is first read. They are protected
		/// instance fields, so GetReflectionInfo includes them.
		/// </summary>
		protected ExtCore.ExtCore_DescDateTime _F93_14;
		protected ExtCore.ExtCore_DescDateTime _F93_37;
		protected ExtCore.ExtCore_DescDecimal _F93_15;
		protected ExtCore.ExtCore_DescInteger _F93_21;
		protected ExtCore.ExtCore_DescInteger _F93_Identity;
		protected ExtCore.ExtCore_DescInteger _F93_RptId;
		protected ExtCore.ExtCore_DescString _F93_01;
		protected ExtCore.ExtCore_DescString _F93_02;
		protected ExtCore.ExtCore_DescString _F93_03;
		protected ExtCore.ExtCore_DescString _F93_04;
		protected ExtCore.ExtCore_DescString _F93_05;
		protected ExtCore.ExtCore_DescString _F93_06;
		protected ExtCore.ExtCore_DescString _F93_07;
		protected ExtCore.ExtCore_DescString _F93_08;
		protected ExtCore.ExtCore_DescString _F93_09;
		protected ExtCore.ExtCore_DescString _F93_10;
		protected ExtCore.ExtCore_DescString _F93_11;
		protected ExtCore.ExtCore_DescString _F93_12;
		protected ExtCore.ExtCore_DescString _F93_13;
		protected ExtCore.ExtCore_DescString _F93_16;
		protected ExtCore.ExtCore_DescString _F93_17;
		protected ExtCore.ExtCore_DescString _F93_18;
		protected ExtCore.ExtCore_DescString _F93_19;
		protected ExtCore.ExtCore_DescString _F93_20;
		protected ExtCore.ExtCore_DescString _F93_22;
		protected ExtCore.ExtCore_DescString _F93_23;
		protected ExtCore.ExtCore_DescString _F93_24;
		protected ExtCore.ExtCore_DescString _F93_25;
		protected ExtCore.ExtCore_DescString _F93_26;
		protected ExtCore.ExtCore_DescString _F93_27;
		protected ExtCore.ExtCore_DescString _F93_28;
		protected ExtCore.ExtCore_DescString _F93_29;
		protected ExtCore.ExtCore_DescString _F93_30;
		protected ExtCore.ExtCore_DescString _F93_31;
		protected ExtCore.ExtCore_DescString _F93_32;
		protected ExtCore.ExtCore_DescString _F93_33;
		protected ExtCore.ExtCore_DescString _F93_34;
		protected ExtCore.ExtCore_DescString _F93_35;
		protected ExtCore.ExtCore_DescString _F93_36;

		/// <summary>
		/// All four constructors forward context, plus an optional ExtCore_SqlDatabase and
		/// flgSelect, to the matching base constructor and add no work of their own.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form93(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_FEC_Form93(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_FEC_Form93(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		public TrlCore_SqlTable_FEC_Form93(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

		/// <summary>
		/// On the first read, CreateDescDateTime gets the id 20852, the name "CL020852" and the
		/// property name, and the result is cached in _F93_14. Later reads return that same object.
		/// Every column below follows this pattern. The "CL" name is the id padded to six digits,
		/// and each numbered column's id is 20838 plus its number (20838 + 14 = 20852).
		/// </summary>
		[ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime F93_14 { get {
 if (this._F93_14 == null) {
 this._F93_14=CreateDescDateTime(_ID_F93_14, _CL_F93_14, "F93_14");
} return (ExtCore.ExtCore_DescDateTime)this._F93_14; } } public const int _ID_F93_14=20852; public const string _CL_F93_14="CL020852";

	/// <summary>
	/// Highest-numbered column, id 20838 + 37 = 20875. It is declared second because declarations
	/// are grouped by type.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore.ExtCore_DescDateTime F93_37 { get {
 if (this._F93_37 == null) {
 this._F93_37=CreateDescDateTime(_ID_F93_37, _CL_F93_37, "F93_37");
} return (ExtCore.ExtCore_DescDateTime)this._F93_37; } } public const int _ID_F93_37=20875; public const string _CL_F93_37="CL020875";

	/// <summary>
	/// The only decimal column. Like the date-time and integer factories, CreateDescDecimal takes
	/// no fourth argument.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore.ExtCore_DescDecimal F93_15 { get {
 if (this._F93_15 == null) {
 this._F93_15=CreateDescDecimal(_ID_F93_15, _CL_F93_15, "F93_15");
} return (ExtCore.ExtCore_DescDecimal)this._F93_15; } } public const int _ID_F93_15=20853; public const string _CL_F93_15="CL020853";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger F93_21 { get {
 if (this._F93_21 == null) {
 this._F93_21=CreateDescInteger(_ID_F93_21, _CL_F93_21, "F93_21");
} return (ExtCore.ExtCore_DescInteger)this._F93_21; } } public const int _ID_F93_21=20859; public const string _CL_F93_21="CL020859";

	/// <summary>
	/// The [IdentityKey] column is built with CreateDescInteger_Identity instead of
	/// CreateDescInteger. Its id 20837 is one past the table id 20836 and sits outside the 20838 +
	/// n numbering.
	/// </summary>
	[ColumnDescriptor]
	[IdentityKey]
	public ExtCore.ExtCore_DescInteger F93_Identity { get {
 if (this._F93_Identity == null) {
 this._F93_Identity=CreateDescInteger_Identity(_ID_F93_Identity, _CL_F93_Identity, "F93_Identity");
} return (ExtCore.ExtCore_DescInteger)this._F93_Identity; } } public const int _ID_F93_Identity=20837; public const string _CL_F93_Identity="CL020837";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger F93_RptId { get {
 if (this._F93_RptId == null) {
 // The chained assignment also stores the new descriptor in the base member descintegerOwnerKey.
 // That member is therefore set only after F93_RptId has been read once; DefineConstraints and
 // DeleteRowsForReport both read it.
 this.descintegerOwnerKey = this._F93_RptId=CreateDescInteger(_ID_F93_RptId, _CL_F93_RptId, "F93_RptId");
} return (ExtCore.ExtCore_DescInteger)this._F93_RptId; } } public const int _ID_F93_RptId=20838; public const string _CL_F93_RptId="CL020838";

	/// <summary>
	/// String columns pass a per-column integer as the fourth argument to CreateDescString. Here it
	/// is 8; it is 90 for F93_04 and F93_22, 100 for F93_29, and 1 for F93_19, F93_28, F93_30 and
	/// F93_35.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_01 { get {
 if (this._F93_01 == null) {
 this._F93_01=CreateDescString(_ID_F93_01, _CL_F93_01, "F93_01", 8);
} return (ExtCore.ExtCore_DescString)this._F93_01; } } public const int _ID_F93_01=20839; public const string _CL_F93_01="CL020839";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_02 { get {
 if (this._F93_02 == null) {
 this._F93_02=CreateDescString(_ID_F93_02, _CL_F93_02, "F93_02", 9);
} return (ExtCore.ExtCore_DescString)this._F93_02; } } public const int _ID_F93_02=20840; public const string _CL_F93_02="CL020840";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_03 { get {
 if (this._F93_03 == null) {
 this._F93_03=CreateDescString(_ID_F93_03, _CL_F93_03, "F93_03", 3);
} return (ExtCore.ExtCore_DescString)this._F93_03; } } public const int _ID_F93_03=20841; public const string _CL_F93_03="CL020841";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_04 { get {
 if (this._F93_04 == null) {
 this._F93_04=CreateDescString(_ID_F93_04, _CL_F93_04, "F93_04", 90);
} return (ExtCore.ExtCore_DescString)this._F93_04; } } public const int _ID_F93_04=20842; public const string _CL_F93_04="CL020842";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_05 { get {
 if (this._F93_05 == null) {
 this._F93_05=CreateDescString(_ID_F93_05, _CL_F93_05, "F93_05", 34);
} return (ExtCore.ExtCore_DescString)this._F93_05; } } public const int _ID_F93_05=20843; public const string _CL_F93_05="CL020843";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_06 { get {
 if (this._F93_06 == null) {
 this._F93_06=CreateDescString(_ID_F93_06, _CL_F93_06, "F93_06", 34);
} return (ExtCore.ExtCore_DescString)this._F93_06; } } public const int _ID_F93_06=20844; public const string _CL_F93_06="CL020844";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_07 { get {
 if (this._F93_07 == null) {
 this._F93_07=CreateDescString(_ID_F93_07, _CL_F93_07, "F93_07", 18);
} return (ExtCore.ExtCore_DescString)this._F93_07; } } public const int _ID_F93_07=20845; public const string _CL_F93_07="CL020845";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_08 { get {
 if (this._F93_08 == null) {
 this._F93_08=CreateDescString(_ID_F93_08, _CL_F93_08, "F93_08", 2);
} return (ExtCore.ExtCore_DescString)this._F93_08; } } public const int _ID_F93_08=20846; public const string _CL_F93_08="CL020846";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_09 { get {
 if (this._F93_09 == null) {
 this._F93_09=CreateDescString(_ID_F93_09, _CL_F93_09, "F93_09", 9);
} return (ExtCore.ExtCore_DescString)this._F93_09; } } public const int _ID_F93_09=20847; public const string _CL_F93_09="CL020847";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_10 { get {
 if (this._F93_10 == null) {
 this._F93_10=CreateDescString(_ID_F93_10, _CL_F93_10, "F93_10", 3);
} return (ExtCore.ExtCore_DescString)this._F93_10; } } public const int _ID_F93_10=20848; public const string _CL_F93_10="CL020848";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_11 { get {
 if (this._F93_11 == null) {
 this._F93_11=CreateDescString(_ID_F93_11, _CL_F93_11, "F93_11", 40);
} return (ExtCore.ExtCore_DescString)this._F93_11; } } public const int _ID_F93_11=20849; public const string _CL_F93_11="CL020849";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_12 { get {
 if (this._F93_12 == null) {
 this._F93_12=CreateDescString(_ID_F93_12, _CL_F93_12, "F93_12", 5);
} return (ExtCore.ExtCore_DescString)this._F93_12; } } public const int _ID_F93_12=20850; public const string _CL_F93_12="CL020850";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_13 { get {
 if (this._F93_13 == null) {
 this._F93_13=CreateDescString(_ID_F93_13, _CL_F93_13, "F93_13", 20);
} return (ExtCore.ExtCore_DescString)this._F93_13; } } public const int _ID_F93_13=20851; public const string _CL_F93_13="CL020851";

	/// <summary>
	/// Numbers jump from 13 to 16 because F93_14 and F93_15 are declared with the date-time and
	/// decimal groups. For the same reason, F93_21 is missing from this string run.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_16 { get {
 if (this._F93_16 == null) {
 this._F93_16=CreateDescString(_ID_F93_16, _CL_F93_16, "F93_16", 9);
} return (ExtCore.ExtCore_DescString)this._F93_16; } } public const int _ID_F93_16=20854; public const string _CL_F93_16="CL020854";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_17 { get {
 if (this._F93_17 == null) {
 this._F93_17=CreateDescString(_ID_F93_17, _CL_F93_17, "F93_17", 9);
} return (ExtCore.ExtCore_DescString)this._F93_17; } } public const int _ID_F93_17=20855; public const string _CL_F93_17="CL020855";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_18 { get {
 if (this._F93_18 == null) {
 this._F93_18=CreateDescString(_ID_F93_18, _CL_F93_18, "F93_18", 38);
} return (ExtCore.ExtCore_DescString)this._F93_18; } } public const int _ID_F93_18=20856; public const string _CL_F93_18="CL020856";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_19 { get {
 if (this._F93_19 == null) {
 this._F93_19=CreateDescString(_ID_F93_19, _CL_F93_19, "F93_19", 1);
} return (ExtCore.ExtCore_DescString)this._F93_19; } } public const int _ID_F93_19=20857; public const string _CL_F93_19="CL020857";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_20 { get {
 if (this._F93_20 == null) {
 this._F93_20=CreateDescString(_ID_F93_20, _CL_F93_20, "F93_20", 2);
} return (ExtCore.ExtCore_DescString)this._F93_20; } } public const int _ID_F93_20=20858; public const string _CL_F93_20="CL020858";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_22 { get {
 if (this._F93_22 == null) {
 this._F93_22=CreateDescString(_ID_F93_22, _CL_F93_22, "F93_22", 90);
} return (ExtCore.ExtCore_DescString)this._F93_22; } } public const int _ID_F93_22=20860; public const string _CL_F93_22="CL020860";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_23 { get {
 if (this._F93_23 == null) {
 this._F93_23=CreateDescString(_ID_F93_23, _CL_F93_23, "F93_23", 34);
} return (ExtCore.ExtCore_DescString)this._F93_23; } } public const int _ID_F93_23=20861; public const string _CL_F93_23="CL020861";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_24 { get {
 if (this._F93_24 == null) {
 this._F93_24=CreateDescString(_ID_F93_24, _CL_F93_24, "F93_24", 34);
} return (ExtCore.ExtCore_DescString)this._F93_24; } } public const int _ID_F93_24=20862; public const string _CL_F93_24="CL020862";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_25 { get {
 if (this._F93_25 == null) {
 this._F93_25=CreateDescString(_ID_F93_25, _CL_F93_25, "F93_25", 18);
} return (ExtCore.ExtCore_DescString)this._F93_25; } } public const int _ID_F93_25=20863; public const string _CL_F93_25="CL020863";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_26 { get {
 if (this._F93_26 == null) {
 this._F93_26=CreateDescString(_ID_F93_26, _CL_F93_26, "F93_26", 2);
} return (ExtCore.ExtCore_DescString)this._F93_26; } } public const int _ID_F93_26=20864; public const string _CL_F93_26="CL020864";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_27 { get {
 if (this._F93_27 == null) {
 this._F93_27=CreateDescString(_ID_F93_27, _CL_F93_27, "F93_27", 9);
} return (ExtCore.ExtCore_DescString)this._F93_27; } } public const int _ID_F93_27=20865; public const string _CL_F93_27="CL020865";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_28 { get {
 if (this._F93_28 == null) {
 this._F93_28=CreateDescString(_ID_F93_28, _CL_F93_28, "F93_28", 1);
} return (ExtCore.ExtCore_DescString)this._F93_28; } } public const int _ID_F93_28=20866; public const string _CL_F93_28="CL020866";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_29 { get {
 if (this._F93_29 == null) {
 this._F93_29=CreateDescString(_ID_F93_29, _CL_F93_29, "F93_29", 100);
} return (ExtCore.ExtCore_DescString)this._F93_29; } } public const int _ID_F93_29=20867; public const string _CL_F93_29="CL020867";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_30 { get {
 if (this._F93_30 == null) {
 this._F93_30=CreateDescString(_ID_F93_30, _CL_F93_30, "F93_30", 1);
} return (ExtCore.ExtCore_DescString)this._F93_30; } } public const int _ID_F93_30=20868; public const string _CL_F93_30="CL020868";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_31 { get {
 if (this._F93_31 == null) {
 this._F93_31=CreateDescString(_ID_F93_31, _CL_F93_31, "F93_31", 20);
} return (ExtCore.ExtCore_DescString)this._F93_31; } } public const int _ID_F93_31=20869; public const string _CL_F93_31="CL020869";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_32 { get {
 if (this._F93_32 == null) {
 this._F93_32=CreateDescString(_ID_F93_32, _CL_F93_32, "F93_32", 20);
} return (ExtCore.ExtCore_DescString)this._F93_32; } } public const int _ID_F93_32=20870; public const string _CL_F93_32="CL020870";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_33 { get {
 if (this._F93_33 == null) {
 this._F93_33=CreateDescString(_ID_F93_33, _CL_F93_33, "F93_33", 8);
} return (ExtCore.ExtCore_DescString)this._F93_33; } } public const int _ID_F93_33=20871; public const string _CL_F93_33="CL020871";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_34 { get {
 if (this._F93_34 == null) {
 this._F93_34=CreateDescString(_ID_F93_34, _CL_F93_34, "F93_34", 9);
} return (ExtCore.ExtCore_DescString)this._F93_34; } } public const int _ID_F93_34=20872; public const string _CL_F93_34="CL020872";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_35 { get {
 if (this._F93_35 == null) {
 this._F93_35=CreateDescString(_ID_F93_35, _CL_F93_35, "F93_35", 1);
} return (ExtCore.ExtCore_DescString)this._F93_35; } } public const int _ID_F93_35=20873; public const string _CL_F93_35="CL020873";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F93_36 { get {
 if (this._F93_36 == null) {
 this._F93_36=CreateDescString(_ID_F93_36, _CL_F93_36, "F93_36", 3);
} return (ExtCore.ExtCore_DescString)this._F93_36; } } public const int _ID_F93_36=20874; public const string _CL_F93_36="CL020874";

		/// <summary>
		/// The only constraint: F93_RptId is a foreign key to column "CL010770" of table
		/// "TB010713". Reading the property here builds the descriptor if needed, which also sets
		/// descintegerOwnerKey.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign((ExtCore.ExtCore_DescObj)this.F93_RptId, "TB010713", "CL010770" );
		}

		/// <summary>
		/// Builds a fresh table object with flgSelect true, adds the single condition F93_RptId =
		/// intId through AltWhere, and runs SqlDelete on the caller's connection. For example,
		/// intId 42 targets the rows whose F93_RptId is 42. The connection is passed through
		/// unchanged and stays with the caller.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId)
		{
			TrlCore_SqlTable_FEC_Form93 tbl = new TrlCore_SqlTable_FEC_Form93(context, true);
			tbl.AltWhere(tbl.F93_RptId, "=", intId);
			tbl.SqlDelete(sqlconn);
		}

		/// <summary>
		/// GetProperties() with no flags returns the public properties, including the
		/// [ColumnDescriptor] ones. The GetFields flags return public and non-public instance
		/// fields, such as the _F93_ backing fields. The _ID_ and _CL_ constants and _StaticData
		/// are static, so the Instance flag excludes them.
		/// </summary>
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance));
		}

		/// <summary>
		/// Registers no table references; the link to "TB010713" is declared only in
		/// DefineConstraints.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		
		/// <summary>
		/// TableName is "TB" plus TableId 20836 padded to six digits. SqlInitialize is called last,
		/// so the names, id, trigger flag and both application modes are already assigned when it
		/// runs.
		/// </summary>
		public override void SetTableInfo()
		{
			this.TableName = "TB020836";
			this.TableId = 20836;
			this.ViewName = "viewFEC_Form93";
			this.DisplayName = "FEC Form 93";
			this.SymbolicName = "FECForm93";
			this.TriggersSupplied = false;
			this.ApplicationModes.AddIfNeeded(43957);
			this.ApplicationModes.AddIfNeeded(44182);
			this.SqlInitialize();
		}
   }
}
