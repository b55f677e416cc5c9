/*
 * Maps SQL table "TB020876", exposed through view "viewFEC_Form94", to typed column descriptors,
 * using the same layout as the Form93 table class. Each column pairs a protected backing field, a
 * lazily built public property, a numeric id and a "CL" name. SetTableInfo assigns table metadata
 * before SqlInitialize. F94_RptId is both the foreign key to "TB010713" and the filter
 * DeleteRowsForReport uses.
 */
using System.Data.SqlClient;
using ExtCore;
using TrlCore;

namespace TrlCore
{
   [AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_FEC_Form94 : TrlCore_SqlTable
	{
		/// <summary>
		/// Casts base.context to TrlCore_Context on each read; the cast throws InvalidCastException
		/// if the stored object is another type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
		/// <summary>
		/// A class-wide object separate from the one held by the Form93 class, shared by all
		/// instances of this class.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
		public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		/// <summary>
		/// Null until the matching property is first read; grouped by type, so F94_07 comes before
		/// the string columns.
		/// </summary>
		protected ExtCore.ExtCore_DescInteger _F94_07;
		protected ExtCore.ExtCore_DescInteger _F94_Identity;
		protected ExtCore.ExtCore_DescInteger _F94_RptId;
		protected ExtCore.ExtCore_DescString _F94_01;
		protected ExtCore.ExtCore_DescString _F94_02;
		protected ExtCore.ExtCore_DescString _F94_03;
		protected ExtCore.ExtCore_DescString _F94_04;
		protected ExtCore.ExtCore_DescString _F94_05;
		protected ExtCore.ExtCore_DescString _F94_06;
		protected ExtCore.ExtCore_DescString _F94_08;
		protected ExtCore.ExtCore_DescString _F94_09;
		protected ExtCore.ExtCore_DescString _F94_10;
		protected ExtCore.ExtCore_DescString _F94_11;
		protected ExtCore.ExtCore_DescString _F94_12;
		protected ExtCore.ExtCore_DescString _F94_13;

		public TrlCore_SqlTable_FEC_Form94(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_FEC_Form94(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_FEC_Form94(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		public TrlCore_SqlTable_FEC_Form94(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

		/// <summary>
		/// The first read builds and caches the descriptor, and later reads return the cached
		/// object. Each numbered column's id is 20878 plus its number (20878 + 7 = 20885), and its
		/// "CL" name is the id padded to six digits.
		/// </summary>
		[ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger F94_07 { get {
 if (this._F94_07 == null) {
 this._F94_07=CreateDescInteger(_ID_F94_07, _CL_F94_07, "F94_07");
} return (ExtCore.ExtCore_DescInteger)this._F94_07; } } public const int _ID_F94_07=20885; public const string _CL_F94_07="CL020885";

	/// <summary>
	/// Identity id 20877 is one past the table id 20836 + 40 = 20876 and uses the _Identity
	/// factory.
	/// </summary>
	[ColumnDescriptor]
	[IdentityKey]
	public ExtCore.ExtCore_DescInteger F94_Identity { get {
 if (this._F94_Identity == null) {
 this._F94_Identity=CreateDescInteger_Identity(_ID_F94_Identity, _CL_F94_Identity, "F94_Identity");
} return (ExtCore.ExtCore_DescInteger)this._F94_Identity; } } public const int _ID_F94_Identity=20877; public const string _CL_F94_Identity="CL020877";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescInteger F94_RptId { get {
 if (this._F94_RptId == null) {
 // The chained assignment also fills the base member descintegerOwnerKey, so it is set once this
 // property has been read, as DefineConstraints and DeleteRowsForReport both do.
 this.descintegerOwnerKey = this._F94_RptId=CreateDescInteger(_ID_F94_RptId, _CL_F94_RptId, "F94_RptId");
} return (ExtCore.ExtCore_DescInteger)this._F94_RptId; } } public const int _ID_F94_RptId=20878; public const string _CL_F94_RptId="CL020878";

	/// <summary>
	/// The fourth argument is a per-column integer given only to string columns: 8 here, 38 for
	/// F94_04, 1 for F94_05 and F94_10.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_01 { get {
 if (this._F94_01 == null) {
 this._F94_01=CreateDescString(_ID_F94_01, _CL_F94_01, "F94_01", 8);
} return (ExtCore.ExtCore_DescString)this._F94_01; } } public const int _ID_F94_01=20879; public const string _CL_F94_01="CL020879";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_02 { get {
 if (this._F94_02 == null) {
 this._F94_02=CreateDescString(_ID_F94_02, _CL_F94_02, "F94_02", 9);
} return (ExtCore.ExtCore_DescString)this._F94_02; } } public const int _ID_F94_02=20880; public const string _CL_F94_02="CL020880";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_03 { get {
 if (this._F94_03 == null) {
 this._F94_03=CreateDescString(_ID_F94_03, _CL_F94_03, "F94_03", 9);
} return (ExtCore.ExtCore_DescString)this._F94_03; } } public const int _ID_F94_03=20881; public const string _CL_F94_03="CL020881";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_04 { get {
 if (this._F94_04 == null) {
 this._F94_04=CreateDescString(_ID_F94_04, _CL_F94_04, "F94_04", 38);
} return (ExtCore.ExtCore_DescString)this._F94_04; } } public const int _ID_F94_04=20882; public const string _CL_F94_04="CL020882";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_05 { get {
 if (this._F94_05 == null) {
 this._F94_05=CreateDescString(_ID_F94_05, _CL_F94_05, "F94_05", 1);
} return (ExtCore.ExtCore_DescString)this._F94_05; } } public const int _ID_F94_05=20883; public const string _CL_F94_05="CL020883";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_06 { get {
 if (this._F94_06 == null) {
 this._F94_06=CreateDescString(_ID_F94_06, _CL_F94_06, "F94_06", 2);
} return (ExtCore.ExtCore_DescString)this._F94_06; } } public const int _ID_F94_06=20884; public const string _CL_F94_06="CL020884";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_08 { get {
 if (this._F94_08 == null) {
 this._F94_08=CreateDescString(_ID_F94_08, _CL_F94_08, "F94_08", 5);
} return (ExtCore.ExtCore_DescString)this._F94_08; } } public const int _ID_F94_08=20886; public const string _CL_F94_08="CL020886";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_09 { get {
 if (this._F94_09 == null) {
 this._F94_09=CreateDescString(_ID_F94_09, _CL_F94_09, "F94_09", 20);
} return (ExtCore.ExtCore_DescString)this._F94_09; } } public const int _ID_F94_09=20887; public const string _CL_F94_09="CL020887";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_10 { get {
 if (this._F94_10 == null) {
 this._F94_10=CreateDescString(_ID_F94_10, _CL_F94_10, "F94_10", 1);
} return (ExtCore.ExtCore_DescString)this._F94_10; } } public const int _ID_F94_10=20888; public const string _CL_F94_10="CL020888";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_11 { get {
 if (this._F94_11 == null) {
 this._F94_11=CreateDescString(_ID_F94_11, _CL_F94_11, "F94_11", 20);
} return (ExtCore.ExtCore_DescString)this._F94_11; } } public const int _ID_F94_11=20889; public const string _CL_F94_11="CL020889";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_12 { get {
 if (this._F94_12 == null) {
 this._F94_12=CreateDescString(_ID_F94_12, _CL_F94_12, "F94_12", 20);
} return (ExtCore.ExtCore_DescString)this._F94_12; } } public const int _ID_F94_12=20890; public const string _CL_F94_12="CL020890";

	[ColumnDescriptor]
	public ExtCore.ExtCore_DescString F94_13 { get {
 if (this._F94_13 == null) {
 this._F94_13=CreateDescString(_ID_F94_13, _CL_F94_13, "F94_13", 8);
} return (ExtCore.ExtCore_DescString)this._F94_13; } } public const int _ID_F94_13=20891; public const string _CL_F94_13="CL020891";

		/// <summary>
		/// Same target as the Form93 table: F94_RptId references "CL010770" of "TB010713".
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign((ExtCore.ExtCore_DescObj)this.F94_RptId, "TB010713", "CL010770" );
		}

		/// <summary>
		/// Deletes the rows matching F94_RptId = intId through a fresh table object built with
		/// flgSelect true. For example, intId 7 gives the filter F94_RptId = 7. The caller's
		/// connection is passed through.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId)
		{
			TrlCore_SqlTable_FEC_Form94 tbl = new TrlCore_SqlTable_FEC_Form94(context, true);
			tbl.AltWhere(tbl.F94_RptId, "=", intId);
			tbl.SqlDelete(sqlconn);
		}

		/// <summary>
		/// Returns the public properties and all instance fields, including the protected _F94_
		/// fields; static constants are excluded.
		/// </summary>
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance));
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		
		/// <summary>
		/// TableName "TB020876" matches TableId 20876. The two application modes are the same ids
		/// the Form93 table adds, and SqlInitialize runs only after all of these are set.
		/// </summary>
		public override void SetTableInfo()
		{
			this.TableName = "TB020876";
			this.TableId = 20876;
			this.ViewName = "viewFEC_Form94";
			this.DisplayName = "FEC Form 94";
			this.SymbolicName = "FECForm94";
			this.TriggersSupplied = false;
			this.ApplicationModes.AddIfNeeded(43957);
			this.ApplicationModes.AddIfNeeded(44182);
			this.SqlInitialize();
		}
   }
}
