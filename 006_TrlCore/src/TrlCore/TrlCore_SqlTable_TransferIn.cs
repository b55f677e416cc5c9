namespace TrlCore
	{
	using System.Reflection;
	using ExtCore;


	////////////////////////////////////////////////////////////////////////////////
	//										                                                        //
	//     TrlCore_SqlTable_TransferIn				                                  //
	//                                                                              //
	////////////////////////////////////////////////////////////////////////////////
	// Transfers received from another committee (the transferer). Like receipts, they are
	// deposited, can bounce (returned check) and can be redesignated to another election.
	//

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_TransferIn : TrlCore_SqlTable
		{
		/// <summary>
		/// Narrows the base context to TrlCore_Context. Every constructor here takes a
		/// TrlCore_Context, so the cast holds for contexts passed in through them.
		/// </summary>
		public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }
		protected ExtCore_DescBool _Deposited;
		protected ExtCore_DescBool _IncludeInDeposit;
		protected ExtCore_DescBool _InsufficientFundsFlag;
		protected ExtCore_DescBool _Redesignated;
		protected ExtCore_DescBool _Redesignation;
		protected ExtCore_DescBool _Reported;
		protected ExtCore_DescBool _ReturnedCheck;
		protected ExtCore_DescDateTime _DepositDate;
		protected ExtCore_DescDateTime _TransferDate;
		protected ExtCore_DescDecimal _Amount;
		protected ExtCore_DescInteger _AccountFecTypeId;
		protected ExtCore_DescInteger _CommitteeId;
		protected ExtCore_DescInteger _DepositAccountId;
		protected ExtCore_DescInteger _DepositId;
		protected ExtCore_DescInteger _DepositSequence;
		protected ExtCore_DescInteger _ElectionId;
		protected ExtCore_DescInteger _EventId;
		protected ExtCore_DescInteger _RedesignatedTransferInId;
		protected ExtCore_DescInteger _RedesignationTransferInId;
		protected ExtCore_DescInteger _RetCkTransId;
		protected ExtCore_DescInteger _ReturnedCheckTransferInId;
		protected ExtCore_DescInteger _TransactionId;
		protected ExtCore_DescInteger _TransferInId;
		protected ExtCore_DescInteger _TransferTypeId;
		protected ExtCore_DescInteger _TransfererId;
		protected ExtCore_DescString _CheckNumber;
		protected ExtCore_DescString _Memo;
		protected ExtCore_DescString _RefundNote;

		public const int _ID_AccountFecTypeId = 57902;
		public const int _ID_Amount = 11548;
		public const int _ID_CheckNumber = 11549;
		public const int _ID_CommitteeId = 57903;
		public const int _ID_DepositAccountId = 11551;
		public const int _ID_DepositDate = 11552;
		public const int _ID_DepositId = 57904;
		public const int _ID_DepositSequence = 57905;
		public const int _ID_Deposited = 11553;
		public const int _ID_ElectionId = 11554;
		public const int _ID_EventId = 57906;
		public const int _ID_IncludeInDeposit = 11555;
		public const int _ID_InsufficientFundsFlag = 11556;
		public const int _ID_Memo = 11557;
		public const int _ID_Redesignated = 11558;
		public const int _ID_RedesignatedTransferInId = 11559;
		public const int _ID_Redesignation = 11560;
		public const int _ID_RedesignationTransferInId = 11561;
		public const int _ID_RefundNote = 11562;
		public const int _ID_Reported = 11563;
		public const int _ID_RetCkTransId = 57907;
		public const int _ID_ReturnedCheck = 11564;
		public const int _ID_ReturnedCheckTransferInId = 11565;
		public const int _ID_TransactionId = 11566;
		public const int _ID_TransferDate = 11550;
		public const int _ID_TransferInId = 11568;
		public const int _ID_TransferTypeId = 11569;
		public const int _ID_TransfererId = 11567;

		public const string _CL_AccountFecTypeId = "CL057902";
		public const string _CL_Amount = "CL011548";
		public const string _CL_CheckNumber = "CL011549";
		public const string _CL_CommitteeId = "CL057903";
		public const string _CL_DepositAccountId = "CL011551";
		public const string _CL_DepositDate = "CL011552";
		public const string _CL_DepositId = "CL057904";
		public const string _CL_DepositSequence = "CL057905";
		public const string _CL_Deposited = "CL011553";
		public const string _CL_ElectionId = "CL011554";
		public const string _CL_EventId = "CL057906";
		public const string _CL_IncludeInDeposit = "CL011555";
		public const string _CL_InsufficientFundsFlag = "CL011556";
		public const string _CL_Memo = "CL011557";
		public const string _CL_Redesignated = "CL011558";
		public const string _CL_RedesignatedTransferInId = "CL011559";
		public const string _CL_Redesignation = "CL011560";
		public const string _CL_RedesignationTransferInId = "CL011561";
		public const string _CL_RefundNote = "CL011562";
		public const string _CL_Reported = "CL011563";
		public const string _CL_RetCkTransId = "CL057907";
		public const string _CL_ReturnedCheck = "CL011564";
		public const string _CL_ReturnedCheckTransferInId = "CL011565";
		public const string _CL_TransactionId = "CL011566";
		public const string _CL_TransferDate = "CL011550";
		public const string _CL_TransferInId = "CL011568";
		public const string _CL_TransferTypeId = "CL011569";
		public const string _CL_TransfererId = "CL011567";


		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

		//
		////////////////////////////////////////////////////////////////////////////////
		// SQL fields
		////////////////////////////////////////////////////////////////////////////////
		[ColumnDescriptor]
		public ExtCore_DescBool Deposited {
			get {
				if (_Deposited == null)
					_Deposited = base.CreateDescBool(_ID_Deposited, _CL_Deposited, "Deposited");
				return (_Deposited);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool IncludeInDeposit {
			get {
				if (_IncludeInDeposit == null)
					_IncludeInDeposit = base.CreateDescBool(_ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit");
				return (_IncludeInDeposit);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool InsufficientFundsFlag {
			get {
				if (_InsufficientFundsFlag == null)
					_InsufficientFundsFlag = base.CreateDescBool(_ID_InsufficientFundsFlag, _CL_InsufficientFundsFlag, "InsufficientFundsFlag");
				return (_InsufficientFundsFlag);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool Redesignated {
			get {
				if (_Redesignated == null)
					_Redesignated = base.CreateDescBool(_ID_Redesignated, _CL_Redesignated, "Redesignated");
				return (_Redesignated);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool Redesignation {
			get {
				if (_Redesignation == null)
					_Redesignation = base.CreateDescBool(_ID_Redesignation, _CL_Redesignation, "Redesignation");
				return (_Redesignation);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool Reported {
			get {
				if (_Reported == null)
					_Reported = base.CreateDescBool(_ID_Reported, _CL_Reported, "Reported");
				return (_Reported);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescBool ReturnedCheck {
			get {
				if (_ReturnedCheck == null)
					_ReturnedCheck = base.CreateDescBool(_ID_ReturnedCheck, _CL_ReturnedCheck, "ReturnedCheck");
				return (_ReturnedCheck);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescDateTime DepositDate {
			get {
				if (_DepositDate == null)
					{
					_DepositDate = base.CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate");
					_DepositDate.NullAllowed = true;
					}
				return (_DepositDate);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescDateTime TransferDate {
			get {
				if (_TransferDate == null)
					_TransferDate = base.CreateDescDateTime(_ID_TransferDate, _CL_TransferDate, "TransferDate");
				return (_TransferDate);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescDecimal Amount {
			get {
				if (_Amount == null)
					_Amount = base.CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount");
				return (_Amount);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger AccountFecTypeId {
			get {
				if (_AccountFecTypeId == null)
					_AccountFecTypeId = base.CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId");
				return (_AccountFecTypeId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger CommitteeId {
			get {
				if (_CommitteeId == null)
					_CommitteeId = base.CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
				return (_CommitteeId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger DepositAccountId {
			get {
				if (_DepositAccountId == null)
					{
					_DepositAccountId = base.CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId");
					_DepositAccountId.NullAllowed = true;
					}
				return (_DepositAccountId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger DepositId {
			get {
				if (_DepositId == null)
					{
					_DepositId = base.CreateDescInteger(_ID_DepositId, _CL_DepositId, "DepositId");
					_DepositId.NullAllowed = true;
					}
				return (_DepositId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger DepositSequence {
			get {
				if (_DepositSequence == null)
					_DepositSequence = base.CreateDescInteger(_ID_DepositSequence, _CL_DepositSequence, "DepositSequence");
				return (_DepositSequence);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger ElectionId {
			get {
				if (_ElectionId == null)
					_ElectionId = base.CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId");
				return (_ElectionId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger EventId {
			get {
				if (_EventId == null)
					_EventId = base.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
				return (_EventId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignatedTransferInId {
			get {
				if (_RedesignatedTransferInId == null)
					_RedesignatedTransferInId = base.CreateDescInteger(_ID_RedesignatedTransferInId, _CL_RedesignatedTransferInId, "RedesignatedTransferInId");
				return (_RedesignatedTransferInId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignationTransferInId {
			get {
				if (_RedesignationTransferInId == null)
					_RedesignationTransferInId = base.CreateDescInteger(_ID_RedesignationTransferInId, _CL_RedesignationTransferInId, "RedesignationTransferInId");
				return (_RedesignationTransferInId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger RetCkTransId {
			get {
				if (_RetCkTransId == null)
					_RetCkTransId = base.CreateDescInteger(_ID_RetCkTransId, _CL_RetCkTransId, "RetCkTransId");
				return (_RetCkTransId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger ReturnedCheckTransferInId {
			get {
				if (_ReturnedCheckTransferInId == null)
					_ReturnedCheckTransferInId = base.CreateDescInteger(_ID_ReturnedCheckTransferInId, _CL_ReturnedCheckTransferInId, "ReturnedCheckTransferInId");
				return (_ReturnedCheckTransferInId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger TransactionId {
			get {
				if (_TransactionId == null)
					{
					_TransactionId = base.CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId");
					_TransactionId.NullAllowed = true;
					}
				return (_TransactionId);
				}
			}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger TransferInId {
			get {
				if (_TransferInId == null)
					_TransferInId = base.CreateDescInteger_Identity(_ID_TransferInId, _CL_TransferInId, "TransferInId");
				return (_TransferInId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger TransferTypeId {
			get {
				if (_TransferTypeId == null)
					_TransferTypeId = base.CreateDescInteger(_ID_TransferTypeId, _CL_TransferTypeId, "TransferTypeId");
				return (_TransferTypeId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger TransfererId {
			get {
				if (_TransfererId == null)
					_TransfererId = base.CreateDescInteger(_ID_TransfererId, _CL_TransfererId, "TransfererId");
				return (_TransfererId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescString CheckNumber {
			get {
				if (_CheckNumber == null)
					_CheckNumber = base.CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7);
				return (_CheckNumber);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescString Memo {
			get {
				if (_Memo == null)
					_Memo = base.CreateDescString(_ID_Memo, _CL_Memo, "Memo", 255);
				return (_Memo);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescString RefundNote {
			get {
				if (_RefundNote == null)
					_RefundNote = base.CreateDescString(_ID_RefundNote, _CL_RefundNote, "RefundNote", 255);
				return (_RefundNote);
				}
			}



		/// <summary>
		/// Set by the Join methods below, and null until that join is requested.
		/// </summary>
		public TrlCore_SqlTable_Committee sqlcommittee;
		public TrlCore_SqlTable_Election sqlelection;
		public TrlCore_SqlTable_Transferer sqltransferer;

		public TrlCore_SqlTable_TransferIn(TrlCore_Context context) : base(context)
			{
			}
		public TrlCore_SqlTable_TransferIn(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}
		public TrlCore_SqlTable_TransferIn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
			{
			}
		public TrlCore_SqlTable_TransferIn(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
			{
			}

		/// <summary>
		/// Left empty because each column descriptor is created lazily by its property.
		/// </summary>
		public override void CreateDescriptors()
			{
			}

		public override void CreateTableExtension()
			{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_TransferIn(this);
			}

		public override void DefineConstraints()
			{
			DefineConstraint_Foreign(TransfererId, "TB011534", "CL011541");
			DefineConstraint_Foreign(TransferTypeId, "TB011582", "CL011584");
			DefineConstraint_Foreign(AccountFecTypeId, "TB021303", "CL021305");
			DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
			DefineConstraint_Foreign(DepositId, "TB011298", "CL011300");
			DefinePassiveConstraint_Foreign(ElectionId, "TB010656", "CL010653");
			DefinePassiveConstraint_Foreign(EventId, "TB011277", "CL011279");
			DefinePassiveConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
			}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));

		//
		////////////////////////////////////////////////////////////////////////////////
		// Join tables
		////////////////////////////////////////////////////////////////////////////////
		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("CommitteeId", "CommitteeId")]
		[JoinTableReference("sqlcommittee")]
		public TrlCore_SqlTable_Committee JoinOuter_Committee()
			{
			if (sqlcommittee != null)
				throw new ExtCore_Exception("redundant join request");
			sqlcommittee = new TrlCore_SqlTable_Committee(context);
			base.JoinOuter(sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
			return (sqlcommittee);
			}
		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("ElectionId", "ElectionId")]
		[JoinTableReference("sqlelection")]
		public TrlCore_SqlTable_Election JoinOuter_Election()
			{
			if (sqlelection != null)
				throw new ExtCore_Exception("redundant join request");
			sqlelection = new TrlCore_SqlTable_Election(context);
			base.JoinOuter(sqlelection, ElectionId, sqlelection.ElectionId);
			return (sqlelection);
			}
		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("TransfererId", "TransfererId")]
		[JoinTableReference("sqltransferer")]
		public TrlCore_SqlTable_Transferer JoinOuter_Transferer()
			{
			if (sqltransferer != null)
				throw new ExtCore_Exception("redundant join request");
			sqltransferer = new TrlCore_SqlTable_Transferer(context);
			base.JoinOuter(sqltransferer, TransfererId, sqltransferer.TransfererId);
			return (sqltransferer);
			}

		/// <summary>
		/// The committee, election and transferer columns of the transfer-in list.
		/// </summary>
		public override void JoinSearchTables()
			{
			JoinOuter_Committee();
			JoinOuter_Election();
			JoinOuter_Transferer();
			}

		//
		////////////////////////////////////////////////////////////////////////////////
		// SQL statements
		////////////////////////////////////////////////////////////////////////////////
		public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmDepositId)
			{
			base.Where(DepositId, "=", sqlparmDepositId);
			base.SetSqlSelect();
			return (strSql);
			}

		/// <summary>
		/// Rows not yet deposited for the committee (committee 1 also takes CommitteeId below 1),
		/// plus, for a nonzero deposit id, the rows already in that deposit.
		/// </summary>
		public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmCommitteeId, ExtCore_SqlParm sqlparmDepositId)
			{
			base.WhereNull(DepositId);
			base.WhereAnd(Deposited, "=", false);
			if (sqlparmCommitteeId.DataInteger == 1)
				base.WhereAnd(CommitteeId, "<=", 1);
			else
				base.WhereAnd(CommitteeId, "=", sqlparmCommitteeId);
			if (sqlparmDepositId.DataInteger != 0)
				base.WhereOr(DepositId, "=", sqlparmDepositId);
			base.SetSqlSelect();
			return (strSql);
			}

		public string SelectRowsForTransferer(ExtCore_SqlParm sqlparmTransfererId)
			{
			base.Where(TransfererId, "=", sqlparmTransfererId);
			base.SetOrder(TransferInId);
			base.SetSqlSelect();
			return (strSql);
			}

		public override void SetDefaultListOrder()
			{
			base.SetDateSequenceOrder(TransferDate, TransferInId);
			}

		public override void SetDefaultOrder()
			{
			base.SetOrder(TransferDate, TransferInId);
			}

		//
		////////////////////////////////////////////////////////////////////////////////
		// Table description
		////////////////////////////////////////////////////////////////////////////////
		public override void SetTableInfo()
			{
			TableName = "TB011547";
			TableId = 11547;
			ViewName = "viewTransferIn";
			DisplayName = "Transfer In";
			SymbolicName = "TransferIn";
			TriggersSupplied = true;
			base.SqlInitialize();
			}


		} // end of class
	}
