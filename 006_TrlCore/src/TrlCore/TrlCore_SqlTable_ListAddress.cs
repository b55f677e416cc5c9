/*
 * Represents rows of one database table as lazily built column descriptors and builds the SQL used
 * to read and change them. Each stored column pairs an _ID_ number with a _CL_ SQL name, and three
 * virtual columns take their values from correlated COUNT subqueries that the GetDerivation
 * methods return. Join methods create related table objects and store them in public fields, which
 * the column-group selectors then read. Callers join first (JoinTableGroup or JoinSearchTables),
 * then pick a single column group, then set a where clause and load, delete or build the select
 * text.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore {
	
	/// <summary>
	///generated code object to represent db table TB048973.
	/// </summary>
	
	[AutoUpdateAttribute()]
	[SqlTable()]
	public class TrlCore_SqlTable_ListAddress : TrlCore_SqlTable {
	#region Static fields and methods

		/// <summary>
		/// Static, so every instance of this class shares one per-table data object, and the
		/// StaticData override hands that shared object to the base class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return _StaticData;
			}
		}

	#endregion
	#region Field member attributes
		/// <summary>
		/// Each descriptor field stays null until its property getter first runs, which creates it
		/// once and caches it here.
		/// </summary>
		protected ExtCore_DescDateTime _DateCanvassed;
		protected ExtCore_DescDateTime _DateServerProcessed;
		protected ExtCore_DescDecimal _LatitudeWhenSaved;
		protected ExtCore_DescDecimal _LongitudeWhenSaved;
		protected ExtCore_DescInteger _AddressId;
		protected ExtCore_DescInteger _CanvassedById;
		protected ExtCore_DescInteger _CanvassedCount;
		protected ExtCore_DescInteger _ListAddressId;
		protected ExtCore_DescInteger _ListHeaderId;
		protected ExtCore_DescInteger _NotVotedUseCount;
		protected ExtCore_DescInteger _Sequence;
		protected ExtCore_DescInteger _TransactionNumber;
		protected ExtCore_DescInteger _UseCount;
	#endregion



	#region Column ID constants

		/// <summary>
		/// Each _CL_ name is "CL" followed by the matching _ID_ value padded to six digits, so
		/// 48972 becomes "CL048972"; keep the pairs in step when adding a column.
		/// </summary>
		public const int _ID_AddressId = 48972;
		public const int _ID_CanvassedById = 51461;
		public const int _ID_CanvassedCount = 49063;
		public const int _ID_DateCanvassed = 48990;
		public const int _ID_DateServerProcessed = 53835;
		public const int _ID_LatitudeWhenSaved = 53811;
		public const int _ID_ListAddressId = 48969;
		public const int _ID_ListHeaderId = 48970;
		public const int _ID_LongitudeWhenSaved = 53812;
		public const int _ID_NotVotedUseCount = 52470;
		public const int _ID_Sequence = 48971;
		public const int _ID_TransactionNumber = 53841;
		public const int _ID_UseCount = 48978;
	#endregion

	#region SqlColNames


	#region Column SqlColName constants

		public const string _CL_AddressId = "CL048972";
		public const string _CL_CanvassedById = "CL051461";
		public const string _CL_CanvassedCount = "CL049063";
		public const string _CL_DateCanvassed = "CL048990";
		public const string _CL_DateServerProcessed = "CL053835";
		public const string _CL_LatitudeWhenSaved = "CL053811";
		public const string _CL_ListAddressId = "CL048969";
		public const string _CL_ListHeaderId = "CL048970";
		public const string _CL_LongitudeWhenSaved = "CL053812";
		public const string _CL_NotVotedUseCount = "CL052470";
		public const string _CL_Sequence = "CL048971";
		public const string _CL_TransactionNumber = "CL053841";
		public const string _CL_UseCount = "CL048978";
	#endregion
	#endregion

		/// <summary>
		/// Read by GetDerivation_NotVotedUseCount as the value compared with CL043305, so it must
		/// be set before that derivation builds its SQL; an unset field is the int default 0.
		/// </summary>
		public int VotedAttributeId;

		/// <summary>
		/// These stay null until a Join method fills them, and each Join method throws if its field
		/// is already set, so each related table is joined at most once per instance.
		/// </summary>
		public TrlCore_SqlTable_Address sqladdress;
		public TrlCore_SqlTable_ListHeader sqllistheader;
		public TrlCore_SqlTable_Voter sqlvoterCanvassedBy;


		/// <summary>
		/// Hides the base context with a typed view; the cast throws if the base holds a context
		/// that is not a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context {
			get {
				return (TrlCore_Context)base.context;
			}
		}
	// constructor
		public TrlCore_SqlTable_ListAddress(TrlCore_Context context)
			:
			base(context)
		{
		}
		/// <summary>
		/// The constructors only pass sqldatabase and flgSelect on to the base class unchanged and
		/// add no setup of their own.
		/// </summary>
		public TrlCore_SqlTable_ListAddress(TrlCore_Context context, bool flgSelect)
			:
			base(context, flgSelect)
		{
		}
		public TrlCore_SqlTable_ListAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			:
			base(context, sqldatabase)
		{
		}
		public TrlCore_SqlTable_ListAddress(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			:
			base(context, sqldatabase, flgSelect)
		{
		}
		
	#region Table extension check
		public override void CreateTableExtension() {
			// Asks the global TableExtensions only while no extension exists; this table is passed
			// in, and nothing is taken from a return value here.
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_ListAddress(this);
		}
		
	#endregion
		
	#region Descriptor Definitions
	// descriptors
		public override void CreateDescriptors() {
		}

		
	#region Column Descriptors
		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateCanvassed {
			get {
				if (_DateCanvassed == null) {
					_DateCanvassed = CreateDescDateTime(
						_ID_DateCanvassed,
						_CL_DateCanvassed,
						"DateCanvassed");
					// LargeDateTime is set only once, at creation, so every later use of the
					// cached descriptor keeps it.
					_DateCanvassed.LargeDateTime = true;
				}
				return _DateCanvassed;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime DateServerProcessed {
			get {
				if (_DateServerProcessed == null) {
					_DateServerProcessed = CreateDescDateTime(
						_ID_DateServerProcessed,
						_CL_DateServerProcessed,
						"DateServerProcessed");
					_DateServerProcessed.LargeDateTime = true;
				}
				return _DateServerProcessed;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDecimal LatitudeWhenSaved {
			get {
				if (_LatitudeWhenSaved == null) {
					_LatitudeWhenSaved = CreateDescDecimal(
						_ID_LatitudeWhenSaved,
						_CL_LatitudeWhenSaved,
						"LatitudeWhenSaved",
						8);
				}
				return _LatitudeWhenSaved;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDecimal LongitudeWhenSaved {
			get {
				if (_LongitudeWhenSaved == null) {
					_LongitudeWhenSaved = CreateDescDecimal(
						_ID_LongitudeWhenSaved,
						_CL_LongitudeWhenSaved,
						"LongitudeWhenSaved",
						8);
				}
				return _LongitudeWhenSaved;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger AddressId {
			get {
				if (_AddressId == null) {
					_AddressId = CreateDescInteger(
						_ID_AddressId,
						_CL_AddressId,
						"AddressId");
				}
				return _AddressId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger CanvassedById {
			get {
				if (_CanvassedById == null) {
					_CanvassedById = CreateDescInteger(
						_ID_CanvassedById,
						_CL_CanvassedById,
						"CanvassedById");
					// CanvassedById is the only descriptor here marked NullAllowed, which fits the
					// filtered non-null index and the outer join to the voter table that use it.
					_CanvassedById.NullAllowed = true;
					// manually entered
					_CanvassedById.EntityName = "CanvassedByContactId";
				}
				return _CanvassedById;
			}
		}

		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger CanvassedCount {
			get {
				if (_CanvassedCount == null) {
					// The delegate makes this a virtual column: its value comes from the SQL that
					// GetDerivation_CanvassedCount returns rather than from a stored column.
					_CanvassedCount = CreateDescInteger(
						_ID_CanvassedCount,
						_CL_CanvassedCount,
						"CanvassedCount",
						new ExtCore_Delegate_GetDerivation(GetDerivation_CanvassedCount));
				}
				return _CanvassedCount;
			}
		}

		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger ListAddressId {
			get {
				if (_ListAddressId == null) {
					// Built with the identity creator, which fits the IdentityKey attribute that
					// marks it as the row key.
					_ListAddressId = CreateDescInteger_Identity(
						_ID_ListAddressId,
						_CL_ListAddressId,
						"ListAddressId");
				}
				return _ListAddressId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger ListHeaderId {
			get {
				if (_ListHeaderId == null) {
					_ListHeaderId = CreateDescInteger(
						_ID_ListHeaderId,
						_CL_ListHeaderId,
						"ListHeaderId");
				}
				return _ListHeaderId;
			}
		}

		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger NotVotedUseCount {
			get {
				if (_NotVotedUseCount == null) {
					_NotVotedUseCount = CreateDescInteger(
						_ID_NotVotedUseCount,
						_CL_NotVotedUseCount,
						"NotVotedUseCount",
						new ExtCore_Delegate_GetDerivation(GetDerivation_NotVotedUseCount));
				}
				return _NotVotedUseCount;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger Sequence {
			get {
				if (_Sequence == null) {
					_Sequence = CreateDescInteger(
						_ID_Sequence,
						_CL_Sequence,
						"Sequence");
				}
				return _Sequence;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger TransactionNumber {
			get {
				if (_TransactionNumber == null) {
					_TransactionNumber = CreateDescInteger(
						_ID_TransactionNumber,
						_CL_TransactionNumber,
						"TransactionNumber");
				}
				return _TransactionNumber;
			}
		}

		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger UseCount {
			get {
				if (_UseCount == null) {
					_UseCount = CreateDescInteger(
						_ID_UseCount,
						_CL_UseCount,
						"UseCount",
						new ExtCore_Delegate_GetDerivation(GetDerivation_UseCount));
				}
				return _UseCount;
			}
		}
	#endregion
		
	#region Constraint Definitions
		// constraints
		public override void DefineConstraints() {
			// The unique constraint on ListHeaderId plus AddressId allows an address at most once
			// per list, so Where_RowsForListHeaderAddress can match no more than one row.
			DefineConstraint_Foreign(ListHeaderId, "TB048927", "CL048929");
			DefineConstraint_Foreign(AddressId, "TB044697", "CL044699");
			DefineConstraint_Foreign(CanvassedById, "TB005498", "CL005500");
			DefineConstraint_Unique(ListHeaderId, AddressId);
		}
	#endregion
		
	#region Index Definitions
		// indexes
		public override void DefineIndexes() {
			DefineIndex(AddressId, ListHeaderId);
			DefineIndex(ListHeaderId, Sequence);
			// After this non-null filtered index, a second filtered index over ListHeaderId,
			// CanvassedById and TransactionNumber is defined, covering only rows where
			// TransactionNumber <> 0.
			DefineIndex_FilteredOnNonNull(CanvassedById);
			// sqlrelop_fix

			string strFilter = StringFromRelation(context, TransactionNumber, "<>", 0);
			// sqlinbasketbrowser_fix

			DefineIndex_Filtered(strFilter, ListHeaderId, CanvassedById, TransactionNumber);
		}
	#endregion
		
	#endregion
		
	#region Method: DeleteRowsForAddress
		public void DeleteRowsForAddress(ExtCore_SqlConn sqlconn, int intAddressId) {
			// Filters on AddressId alone, so the delete removes this address from every list that
			// holds it.
			AltWhere (AddressId, "=", intAddressId);
			SqlDelete(sqlconn);
		}
	#endregion

	#region Method: GetCanvassedCountString
		public string GetCanvassedCountString(){
			// Formats the current row as "canvassed/use"; a count of 3 and a use count of 5 give
			// "3/5".
			int intCount = CanvassedCount.Data;
			int intUse = UseCount.Data;

			return intCount.ToString() + "/" + intUse.ToString();
		}
	#endregion

	#region Method: GetCanvassedCountString
		public string GetCanvassedCountString(ExtCore_DataRecord datarecord){
			// Same format as the overload above, but reads both virtual columns from the given
			// record instead of the current row.
			int intCount = CanvassedCount.GetGenericData(datarecord);
			int intUse = UseCount.GetGenericData(datarecord);

			return intCount.ToString() + "/" + intUse.ToString();
		}
	#endregion

	#region derivation source: CanvassedCount
		/// <summary>
		/// Builds a correlated subquery that counts TB048928 rows whose CL048933 equals this row's
		/// ListHeaderId, whose CL048979 equals its AddressId, and whose CL048989 is not null; the
		/// outer parentheses let it stand as a column expression.
		/// </summary>
		public string GetDerivation_CanvassedCount() {
			string strRelationToListHeaderId = StringFromRelation (context,
				ListHeaderId,
				"=",
				"CL048933",
				false);
			// sqlrelop_fix

			string strRelationWithAddress = StringFromRelationAnd (context,
				strRelationToListHeaderId ,
				AddressId,
				"=",
				"CL048979",
				false);
			// sqlfiltertobasket_fixnullallowed

			string strCanvassedExistsSqlFragment = StringFromNotNullAnd(context, strRelationWithAddress, "CL048989");

			// sqlrelop_fix

			string strSql = "(SELECT COUNT (*) FROM TB048928 WHERE "
				+ strCanvassedExistsSqlFragment
				+ ")";
			
			// Called with the finished SQL and the source location; the derivation returns strSql
			// whatever this call does.
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,  strSql, ExtCore_Debug.GetSourceLoc ());
			
			return strSql;
		}
	#endregion

	#region derivation source: NotVotedUseCount
		/// <summary>
		/// Starts from the same list and address relations as UseCount, then adds a NOT EXISTS
		/// condition against TB043304, so the count covers only matching rows without a voted
		/// entry.
		/// </summary>
		public string GetDerivation_NotVotedUseCount() {
			string strRelationToListHeaderId = StringFromRelation (context,
				ListHeaderId,
				"=",
				"CL048933",
				false);
			// sqlrelop_fix

			string strRelationWithAddress = StringFromRelationAnd (context,
				strRelationToListHeaderId ,
				AddressId,
				"=", 
				"CL048979",
				false);
			// sqlfiltertobasket_withvirtualperson




			string strSqlVoted = StringFromRelation(context, "CL043307", "=",
				"CL048934", false);

			// Narrows the inner condition with CL043305 equal to VotedAttributeId, read when this
			// method runs.
			strSqlVoted = StringFromRelationAnd(context, strSqlVoted, "CL043305", "=",
				VotedAttributeId);

			string strSqlVotedExists = StringFromExists(context, "TB043304", strSqlVoted);

			// Negating the EXISTS and then AND-ing it into the list and address relation keeps
			// those two join conditions applied in every case.
			string strSqlNotVoted = StringFromNot(context, strSqlVotedExists);

			strRelationWithAddress = StringFromAnd(context, strRelationWithAddress, strSqlNotVoted);

			string strSql ="(SELECT COUNT (*) FROM TB048928 WHERE "
				+ strRelationWithAddress
				+ ")";
			
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,  strSql, ExtCore_Debug.GetSourceLoc ());
			
			return strSql;
		}
	#endregion

	#region derivation source: UseCount
		/// <summary>
		/// Counts every TB048928 row matching the list and address; CanvassedCount and
		/// NotVotedUseCount add a further AND to this same condition, so neither can exceed
		/// UseCount.
		/// </summary>
		public string GetDerivation_UseCount() {
			string strRelationToListHeaderId = StringFromRelation (context,
				ListHeaderId,
				"=",
				"CL048933",
				false);
			// sqlrelop_fix

			string strRelationWithAddress = StringFromRelationAnd (context,
				strRelationToListHeaderId ,
				AddressId,
				"=", 
				"CL048979", 
				false);
			string strSql ="(SELECT COUNT (*) FROM TB048928 WHERE "
				+ strRelationWithAddress
				+ ")";
			
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,  strSql, ExtCore_Debug.GetSourceLoc ());
			
			return strSql;
		}
	#endregion

	#region Method: GetProcessedCount
		/// <summary>
		/// Walks the loaded rows only, with no database call, counting those whose DateCanvassed is
		/// not null; rows with RecordState 53469 are skipped, and an empty set returns 0.
		/// </summary>
		public int GetProcessedCount() //speedpoint
		{
			int intCount = 0;
			bool flgNull;
			for (int i = 0; i < RowCountGeneric; i++)
			{
				ExtCore_DataRecord dataRecord = GetDataRecordGeneric(i);
				if (dataRecord.RecordState == 53469) continue;

				// The value returned is discarded; only the null flag decides whether the row is
				// counted.
				DateCanvassed.GetGenericData(dataRecord, out flgNull);
				if (flgNull == false)
					intCount++;
			}
			return intCount;
		}
	#endregion

	#region Method: GetReflectionInfo
		[AutoUpdateAttribute()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
			// GetType() gives the runtime type, so properties and fields of a derived class are
			// included as well, with public and non-public instance fields together.
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
		}
	#endregion



	#region Method: Join_Address
		[AutoUpdateAttribute()][JoinInner()]
			[JoinLinkage ("AddressId", "AddressId")]
			[JoinTableReference ("sqladdress")]
			[JoinIdentity ("ListAddress_Address")]

		public TrlCore_SqlTable_Address Join_Address() {
			// The guard keeps a second join, inner or outer, from replacing a table object that
			// column groups may already reference.
			if (sqladdress != null)
				throw new ExtCore_Exception ("redundant join request");			
			sqladdress = new TrlCore_SqlTable_Address(context);
			// Inner join under id 48975, which JoinOuter_Address also uses with the same
			// sqladdress field, so only one of the two can run on an instance.
			Join (48975, 
				sqladdress, 
				AddressId, 
				sqladdress.AddressId); 
			return sqladdress;
		}
	#endregion

	#region Method: Join_ListHeader
		[AutoUpdateAttribute()][JoinInner()]
			[JoinLinkage ("ListHeaderId", "ListHeaderId")]
			[JoinTableReference ("sqllistheader")]
			[JoinIdentity ("ListAddress_ListHeader")]

		public TrlCore_SqlTable_ListHeader Join_ListHeader() {
			if (sqllistheader != null)
				throw new ExtCore_Exception ("redundant join request");			
			sqllistheader = new TrlCore_SqlTable_ListHeader(context);
			Join (48974, 
				sqllistheader, 
				ListHeaderId, 
				sqllistheader.ListHeaderId); 
			return sqllistheader;
		}
	#endregion

	#region Method: JoinOuter_Address
		[AutoUpdateAttribute()][JoinOuter()]
			[JoinLinkage ("AddressId", "AddressId")]
			[JoinTableReference ("sqladdress")]
			[JoinIdentity ("ListAddress_Address")]

		public TrlCore_SqlTable_Address JoinOuter_Address() {
			if (sqladdress != null)
				throw new ExtCore_Exception ("redundant join request");			
			sqladdress = new TrlCore_SqlTable_Address(context);
			// Unlike the inner join, this overload is handed the SQL column names as strings
			// rather than the descriptors.
			JoinOuter (48975, 
				sqladdress, 
				AddressId.SqlColName, 
				sqladdress.AddressId.SqlColName); 
			return sqladdress;
		}
	#endregion

	#region Method: JoinOuter_Voter_CanvassedBy
		[AutoUpdateAttribute()][JoinOuter()]
			[JoinLinkage ("CanvassedById", "ContactId")]
			[JoinTableReference ("sqlvoterCanvassedBy")]
			[JoinIdentity ("ListAddress_Voter_CanvassedBy")]
			[JoinTableNameAs("Voter_CanvassedBy")]

		public TrlCore_SqlTable_Voter JoinOuter_Voter_CanvassedBy() {
			if (sqlvoterCanvassedBy != null)
				throw new ExtCore_Exception ("redundant join request");			
			// TableNameAs is set before the join so the voter table appears in the SQL under its
			// own alias.
			sqlvoterCanvassedBy = new TrlCore_SqlTable_Voter(context);sqlvoterCanvassedBy.TableNameAs = "TB051460"; 
			JoinOuter (51462, 
				sqlvoterCanvassedBy, 
				CanvassedById, 
				sqlvoterCanvassedBy.ContactId); 
			return sqlvoterCanvassedBy;
		}
	#endregion
		
		
		
		
	#region Method: JoinSearchTables
	/// <summary>
	/// Joins list header, address and canvassing voter, then lets the first two join their own
	/// search tables; since the Join methods throw on repeat, calling this twice or after
	/// JoinTableGroup_1 throws.
	/// </summary>
	public override void JoinSearchTables(){
	Join_ListHeader();
	Join_Address();
				JoinOuter_Voter_CanvassedBy();
		// secondary join tables

	sqllistheader.JoinSearchTables();

	sqladdress.JoinSearchTables();

	}
	#endregion

	#region Method: JoinTableGroup
		public override void JoinTableGroup(int intJoinTableGroup) {
			// 131908 is the only group id handled; any other value throws an ExtCore_Exception
			// with a null message.
			switch (intJoinTableGroup) {
				case 131908:
					JoinTableGroup_1();
					break;
				default:
					throw new ExtCore_Exception ((string)null);
			} 	
			return;
		}
	#endregion
	#region Method: JoinTableGroup_1
			/// <summary>
			/// Joins Address and records the group id in TableGroupJoined, which leaves sqladdress
			/// set for column groups 1 to 3.
			/// </summary>
			public void JoinTableGroup_1() {
					Join_Address();
					TableGroupJoined = 131908;
	}
	#endregion
		

		
	#region Method: LoadRowsForListHeader
		/// <summary>
		/// Sets the list filter through AltWhere and loads at once over the given connection.
		/// </summary>
		public void LoadRowsForListHeader(ExtCore_SqlConn sqlconn, int intListHeaderID) {
			AltWhere (ListHeaderId, "=", intListHeaderID);
			SqlLoad(sqlconn);
		}
	#endregion

	#region Method: SelectColumnGroup
		public override void SelectColumnGroup(int intSelectColumnGroup) {
			// Maps each known group id to its selector, and each selector stores that same id in
			// ColumnGroupSelected; unknown ids throw with a null message.
			switch (intSelectColumnGroup) {
				case 131910:
					SelectColumnGroup_1();
					break;
				case 133790:
					SelectColumnGroup_2();
					break;
				case 134168:
					SelectColumnGroup_3();
					break;
				case 134179:
					SelectColumnGroup_4();
					break;
				default:
					throw new ExtCore_Exception ((string)null);
			} 	
			return;
		}
	#endregion
		
	#region Method: SelectColumnGroup_1
		public void SelectColumnGroup_1() {
			// A value of 0 means no group has been chosen yet, so a second group on one instance
			// raises an error before any column is added.
			if (ColumnGroupSelected != 0) 
				ThrowError_ColumnGroupAlreadySelected (ExtCore_Debug.GetSourceLoc ());
			SelectColumn(ListAddressId);
			SelectColumn(AddressId);
			SelectColumn(DateCanvassed);
			SelectColumn(Sequence);
			SelectColumn(CanvassedById);
			SelectColumn(CanvassedCount);
			SelectColumn(UseCount);
			// Reads sqladdress, so Address must already be joined or this access throws a
			// NullReferenceException.
			SelectColumn(sqladdress.AddressId);
			SelectColumn(sqladdress.Street);
			SelectColumn(sqladdress.Street2);
			SelectColumn(sqladdress.Street3);
			SelectColumn(sqladdress.City);
			SelectColumn(sqladdress.State);
			SelectColumn(sqladdress.ZipCode);
			ColumnGroupSelected = 131910;
		}
	#endregion

	#region Method: SelectColumnGroup_2
		/// <summary>
		/// Same columns as group 1 plus the split street parts and the address coordinates, and it
		/// likewise needs sqladdress joined.
		/// </summary>
		public void SelectColumnGroup_2() {
			if (ColumnGroupSelected != 0) 
				ThrowError_ColumnGroupAlreadySelected (ExtCore_Debug.GetSourceLoc ());
			SelectColumn(ListAddressId);
			SelectColumn(AddressId);
			SelectColumn(DateCanvassed);
			SelectColumn(Sequence);
			SelectColumn(CanvassedById);
			SelectColumn(CanvassedCount);
			SelectColumn(UseCount);
			SelectColumn(sqladdress.AddressId);
			SelectColumn(sqladdress.StreetName);
			SelectColumn(sqladdress.StreetNumber);
			SelectColumn(sqladdress.StreetFraction);
			SelectColumn(sqladdress.Street);
			SelectColumn(sqladdress.Street2);
			SelectColumn(sqladdress.Street3);
			SelectColumn(sqladdress.City);
			SelectColumn(sqladdress.State);
			SelectColumn(sqladdress.ZipCode);
			SelectColumn(sqladdress.Latitude);
			SelectColumn(sqladdress.Longitude);
			ColumnGroupSelected = 133790;
		}
	#endregion

	#region Method: SelectColumnGroup_3
		public void SelectColumnGroup_3() {
			if (ColumnGroupSelected != 0) 
				ThrowError_ColumnGroupAlreadySelected (ExtCore_Debug.GetSourceLoc ());
			SelectColumn(ListAddressId);
			SelectColumn(AddressId);
			SelectColumn(DateCanvassed);
			// Group 3 matches group 2 with DateServerProcessed added.
			SelectColumn(DateServerProcessed);
			SelectColumn(Sequence);
			SelectColumn(CanvassedById);
			SelectColumn(CanvassedCount);
			SelectColumn(UseCount);
			SelectColumn(sqladdress.AddressId);
			SelectColumn(sqladdress.StreetName);
			SelectColumn(sqladdress.StreetNumber);
			SelectColumn(sqladdress.StreetFraction);
			SelectColumn(sqladdress.Street);
			SelectColumn(sqladdress.Street2);
			SelectColumn(sqladdress.Street3);
			SelectColumn(sqladdress.City);
			SelectColumn(sqladdress.State);
			SelectColumn(sqladdress.ZipCode);
			SelectColumn(sqladdress.Latitude);
			SelectColumn(sqladdress.Longitude);
			ColumnGroupSelected = 134168;
		}
	#endregion

	#region Method: SelectColumnGroup_4
		public void SelectColumnGroup_4() {
			if (ColumnGroupSelected != 0) 
				ThrowError_ColumnGroupAlreadySelected (ExtCore_Debug.GetSourceLoc ());
			// Group 4 uses no sqladdress columns, so it works without any join and adds
			// TransactionNumber.
			SelectColumn(ListAddressId);
			SelectColumn(DateCanvassed);
			SelectColumn(TransactionNumber);
			SelectColumn(CanvassedById);
			SelectColumn(CanvassedCount);
			ColumnGroupSelected = 134179;
		}
	#endregion
		


	#region Method: SelectRowsForAddress
		/// <summary>
		/// Uses Where with a parameter object, unlike the int overload's AltWhere, then returns the
		/// strSql text that SetSqlSelect builds.
		/// </summary>
		public string SelectRowsForAddress(ExtCore_SqlParm sqlparmAddressId) {
			Where(AddressId, "=", sqlparmAddressId);
			SetSqlSelect(); 
			return strSql;	
		}
	#endregion
		
	#region Method: SelectRowsForCanvassedBy
		public string SelectRowsForCanvassedBy(ExtCore_SqlParm sqlparmVoterId) {
			Where(CanvassedById, "=", sqlparmVoterId);
			SetSqlSelect(); 
			return strSql;	
		}
	#endregion

	#region Method: SelectRowsForCanvassedBy
		public string SelectRowsForCanvassedBy(int intVoterId) {
			// The int overload filters through AltWhere with the literal value, then builds and
			// returns the select text the same way.
			AltWhere(CanvassedById, "=", intVoterId);
			SetSqlSelect(); 
			return strSql;	
		}
	#endregion
		
	#region Method: SetTableDescriptor
		// Table descriptor
		public override void SetTableInfo() {
			// Table, view and display names are assigned before SqlInitialize, which runs last so
			// it sees them.
			TableName = "TB048973";
			TableId = 48973;
			ViewName = "viewListAddress";
			DisplayName = "List Address";
			SymbolicName = "ListAddress";	
			TriggersSupplied = true;	
			SqlInitialize();
		}
	#endregion
		

		
	#region Method: Where_RowsForListHeaderAddress --
		/// <summary>
		/// Only sets the filter, list first and then AND address, and runs no query; the caller
		/// loads or deletes afterwards.
		/// </summary>
		public void Where_RowsForListHeaderAddress( int  intListHeaderID,  int  intAddressId) {
			AltWhere (ListHeaderId, "=", intListHeaderID);
			AltWhereAnd (AddressId, "=", intAddressId);
		}
	#endregion

	
	}
}
