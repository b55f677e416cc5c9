/*
 * Describes the SQL table TB043256, shown through the view viewCurrentTransaction, which has three
 * columns: an identity long key, a long that must reference a row of the update-transaction table,
 * and a processor id string of at most 255 characters that must be unique. Each column descriptor
 * is built the first time its property is read and is then cached in a protected field.
 * DefineConstraints and the base class reach the columns only through those properties.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore {
	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable] public class TrlCore_SqlTable_CurrentTran :
			TrlCore_SqlTable {

		// define fields and properties
		public TrlCore_Context context { get { return base.context; } }
		/// <summary>
		/// Returns one static instance that all instances of this class share, not per-object data.
		/// </summary>
		public override ExtCore.ExtCore_SqlTableStaticData? StaticData { 
				get { return _StaticData; } }

		#region CurrentTranKey
		/// <summary>
		/// Starts null and is filled on the first read of CurrentTranKey; the identity variant of
		/// the factory marks this column as the generated key.
		/// </summary>
		protected ExtCore.ExtCore_DescLong _CurrentTranKey;
		public const int _ID_CurrentTranKey = 43257;
		public const string _CL_CurrentTranKey = "CL043257";
		[ColumnDescriptor][IdentityKey] public
				ExtCore.ExtCore_DescLong CurrentTranKey {
			get {
				if (_CurrentTranKey == null) {
					_CurrentTranKey = CreateDescLong_Identity(
						_ID_CurrentTranKey, _CL_CurrentTranKey, "CurrentTranKey");
				}
				return _CurrentTranKey; } }
		#endregion

		#region UpdateTransactionKey
		protected ExtCore.ExtCore_DescLong _UpdateTransactionKey;
		public const int _ID_UpdateTransactionKey = 43258;
		public const string _CL_UpdateTransactionKey = "CL043258";
		[ColumnDescriptor] public ExtCore.ExtCore_DescLong UpdateTransactionKey {
			get {
				if (_UpdateTransactionKey == null) {
					_UpdateTransactionKey = CreateDescLong(
						_ID_UpdateTransactionKey, _CL_UpdateTransactionKey, "UpdateTransactionKey");
				}
				return _UpdateTransactionKey; } }
		#endregion

		#region ProcessorId
		protected ExtCore.ExtCore_DescString _ProcessorId;
		public const int _ID_ProcessorId = 43259;
		public const string _CL_ProcessorId = "CL043259";
		/// <summary>
		/// The 255 passed to CreateDescString is the column's length limit; DefineConstraints also
		/// makes this value unique across rows.
		/// </summary>
		[ColumnDescriptor] public ExtCore.ExtCore_DescString ProcessorId {
			get {
				if (_ProcessorId == null) {
					_ProcessorId = CreateDescString(
						_ID_ProcessorId, _CL_ProcessorId, "ProcessorId", 255);
				}
				return _ProcessorId; } }
		#endregion


		// constructors
		public TrlCore_SqlTable_CurrentTran(
				TrlCore_Context context) : base(context) {
		}
		public TrlCore_SqlTable_CurrentTran(
				TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
		}
		public TrlCore_SqlTable_CurrentTran(
				TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) 
						: base(context, sqldatabase) {
		}
		public TrlCore_SqlTable_CurrentTran(
				TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) 
						: base(context, sqldatabase, flgSelect) {
		}


		/// <summary>
		/// Left empty because each column property creates its own descriptor on first access.
		/// </summary>
		public override void CreateDescriptors() { }

		// define constraints
		public override void DefineConstraints() {
			// The "CL043154" argument names the referenced column in the UpdateTransaction table.
			DefineConstraint_Foreign(UpdateTransactionKey, 
				ExtCore.ExtCore_TableNames.UpdateTransaction, 
				"CL043154");
			DefineConstraint_Unique(ProcessorId); }

		// set static info
		public override void SetTableInfo() {
			TableName = "TB043256";
			TableId = 43256;
			ViewName = "viewCurrentTransaction";
			DisplayName = "Current Transaction";
			SymbolicName = "CurrentTransaction";
			// Marks the table to be left out of exports.
			SkipExport = true;

			// mandatory call
			SqlInitialize();
		}

		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		// Auto Update Begin
		[ExtCore.AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
			// GetType() reflects the runtime type, so a subclass's members are included, and the
			// field flags cover both non-public and public instance fields, which takes in the
			// protected backing fields.
			return (this.GetType().GetProperties(),
					this.GetType().GetFields(BindingFlags.Instance |
							BindingFlags.NonPublic | BindingFlags.Public));
		}
		// Auto Update End

		// Auto Update Begin
		[ExtCore.AutoUpdate]
		public override void RegisterTableReferences() {
		}
		// Auto Update End
	}
}
