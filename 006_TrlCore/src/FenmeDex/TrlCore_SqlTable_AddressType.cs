namespace TrlCore
{
	using System;
	using ExtCore;
	using System.Data.SqlClient;

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_AddressType : TrlCore_SqlTable
	{
		#region ID properties
		public new TrlCore_Context context { get { return base.context; } }
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
		#endregion
		#region Field descriptors variables
		protected ExtCore_DescInteger _AddressTypeId;
		protected ExtCore_DescString _AddressTypeDesc;
		#endregion
		#region Field descriptors IDs - NOT statics!
		public const int _ID_AddressTypeDesc = 44745;
		public const int _ID_AddressTypeId = 44746;
		#endregion
		#region Field descriptors names - NOT statics
		/// <summary>
		/// Column names are "CL" plus the six-digit zero-padded field ID, so 44745 gives
		/// "CL044745". The table name follows the same pattern with TableId 44744.
		/// </summary>
		public const string _CL_AddressTypeDesc = "CL044745";
		public const string _CL_AddressTypeId = "CL044746";
		#endregion
		#region Field descriptors Getters and Setters - with object identities!
		[IdentityKey, ColumnDescriptor]
		public ExtCore_DescInteger AddressTypeId {
			get {
				if (_AddressTypeId == null) {
					_AddressTypeId = CreateDescInteger_Identity(_ID_AddressTypeId, _CL_AddressTypeId, "AddressTypeId");
				}
				return _AddressTypeId;
			}
		}
		[ColumnDescriptor]
		public ExtCore_DescString AddressTypeDesc {
			get {
				if (_AddressTypeDesc == null) {
					_AddressTypeDesc = CreateDescString(_ID_AddressTypeDesc, _CL_AddressTypeDesc, "AddressTypeDesc", 255, true);
				}
				return _AddressTypeDesc;
			}
		}
		#endregion
		#region constructors
		public TrlCore_SqlTable_AddressType(TrlCore_Context context) : base(context)  { }
		public TrlCore_SqlTable_AddressType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_AddressType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)  : base(context, sqldatabase) {}
		public TrlCore_SqlTable_AddressType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)  : base(context, sqldatabase, flgSelect)  { } 
		#endregion

		public override void CreateDescriptors() { }
		public override string GetDescription()
		{
			// A description of "Commercial" with RecordID 2 gives "Commercial [2]".
			return AddressTypeDesc.Text + " [" + RecordID.ToString() + "]";            
		}

		#region AutoUpdate
		[AutoUpdate]
		protected override ( 
			System.Reflection.PropertyInfo[],  
			System.Reflection.FieldInfo[]
		) GetReflectionInfo() {
				return (
					base.GetType().GetProperties(), 
					base.GetType().GetFields(System.Reflection.BindingFlags.Public | 
												System.Reflection.BindingFlags.NonPublic | 
												System.Reflection.BindingFlags.Instance)
					);
			}

		#endregion
		#region Load
		/// <summary>
		/// Ids 1 to 3 are written explicitly into the identity column, so identity insert must be
		/// on before the inserts. The finally turns it back off even when an insert throws.
		/// </summary>
		public override void Load(ExtCore_SqlConn sqlconn) {
			SetIdentityInsert(sqlconn, true);
			try {
				Load_Detail(sqlconn, 0x00000001, "Residential");
				Load_Detail(sqlconn, 0x00000002, "Commercial");
				Load_Detail(sqlconn, 0x00000003, "Other");
			}
			finally {
				SetIdentityInsert(sqlconn, false);
			}
		}
		/// <summary>
		/// Sets AddressTypeId explicitly, so it only works while identity insert is on, as Load
		/// arranges.
		/// </summary>
		public void Load_Detail(ExtCore_SqlConn sqlconn, int intTypeId, string strDescription) {
			// Reinitialize first so each row is built from a freshly initialized record.
			SqlInitialize();
			AddressTypeId.Data = intTypeId;
			AddressTypeDesc.Text = strDescription;
			SqlInsert(sqlconn);
		}
		#endregion

		#region AutoUpdate
		[AutoUpdate]
		public override void RegisterTableReferences() { }
		#endregion
		
		public override void SetTableInfo()  {
			TableName = "TB044744";
			TableId = 44744;
			ViewName = "viewAddressType";
			SymbolicName = "AddressType";
			DisplayName  = "Address Type";
			TriggersSupplied = true;
			SqlInitialize();
		}

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
	}
}
