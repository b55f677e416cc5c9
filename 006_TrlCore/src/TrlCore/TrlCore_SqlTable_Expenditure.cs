////////////////////////////////////////////////////////
//
//	Machine generated code!
//	All your changes will be gone next time we generate
//
////////////////////////////////////////////////////////


#pragma warning disable 1591	// warning CS1591: Missing XML comment for publicly
				// visible type or member
///
/// Project: GA_TrailBlazer
/// Namespaces: TrlCore
///
using ExtCore;

namespace TrlCore {
	/// <summary>
	/// Describes the expenditure table to the ExtCore table framework: each column has a numeric
	/// ID, a matching column name and a descriptor that is built on first use, and virtual columns
	/// carry SQL text instead of stored data. The framework overrides near the end do the setup:
	/// SetTableInfo names the table, and DefineConstraints, DefineIndexes and DefineJoinOptions
	/// declare keys, indexes and links. The Join methods attach related tables into the sqlX
	/// fields, which act as shared state. Each Join fills one field and refuses a second call, and
	/// the amount and payee derivations read those fields, so the account and memo payee joins must
	/// exist before those derivations run. The Load and Select methods filter by invoice, payee,
	/// account or transaction, and either load rows or return the SQL text.
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_Expenditure: TrlCore_SqlTable {
		/// <summary>
		/// Numeric column IDs. Each _CL_ constant below is "CL" followed by the six-digit,
		/// zero-padded form of the ID with the same suffix, for example 11008 and "CL011008" or
		/// 7848 and "CL007848". Changing one of a pair without the other leaves them out of step.
		/// </summary>
		public const int _ID_Amount = 11008;
		public const int _ID_Amount_Derived = 45717;
		public const int _ID_CashAmount = 51071;
		public const int _ID_ChargeAmount = 51443;
		public const int _ID_CheckNumber = 11009;
		public const int _ID_ContributionToOtherCandidatesFlag = 11010;
		public const int _ID_CreditCardExpenditure = 16246;
		public const int _ID_CreditCardExpenditureInvoiceId = 16248;
		public const int _ID_CreditCardPaymentExpenditure = 16245;
		public const int _ID_CreditCardTransactionId = 43226;
		public const int _ID_Description = 11012;
		public const int _ID_Disclosure_CycleAggregate = 47404;
		public const int _ID_Disclosure_DisbursementType = 47402;
		public const int _ID_Disclosure_Itemized = 47405;
		public const int _ID_Disclosure_Organization = 47408;
		public const int _ID_Disclosure_PayeeType = 47403;
		public const int _ID_Disclosure_PaymentType = 47409;
		public const int _ID_Disclosure_PeriodAggregate = 47406;
		public const int _ID_Disclosure_Submitted = 47407;
		public const int _ID_Disclosure_WithinCycle = 47427;
		public const int _ID_Disclosure_WithinPeriod = 47426;
		public const int _ID_ElectionId = 16242;
		public const int _ID_ExpenditureDate = 11011;
		public const int _ID_ExpenditureDateDay = 50320;
		public const int _ID_ExpenditureDateMonth = 50321;
		public const int _ID_ExpenditureDateYear = 50322;
		public const int _ID_ExpenditureId = 11013;
		public const int _ID_FECMemoFlag = 7848;
		public const int _ID_FECMemoPayee = 50314;
		public const int _ID_ForceItemization = 52383;
		public const int _ID_ImportReferenceKey = 8999;
		public const int _ID_InvoiceId = 11015;
		public const int _ID_Memo = 11016;
		public const int _ID_Memo_UNPAIDREIMBURSMENT = 48233;
		public const int _ID_MemoAmount = 51070;
		public const int _ID_MemoTypeId = 45869;
		public const int _ID_MiscDateTime1 = 16249;
		public const int _ID_MiscDateTime2 = 16250;
		public const int _ID_MiscInt1 = 16247;
		public const int _ID_MiscString2 = 16244;
		public const int _ID_ModifiedCountInternal = 50295;
		public const int _ID_NonMemoAmount = 51444;
		public const int _ID_Paid = 11017;
		public const int _ID_PayeeId = 11028;
		public const int _ID_PaymentAccountId = 11018;
		public const int _ID_PaymentMethodTypeId = 11014;
		public const int _ID_PreventItemization = 52765;
		public const int _ID_PreventScheduleAItemization = 52929;
		public const int _ID_Redesignated = 11019;
		public const int _ID_RedesignatedExpId = 11020;
		public const int _ID_Redesignation = 11021;
		public const int _ID_RedesignationExpId = 11022;
		public const int _ID_Reported = 11023;
		public const int _ID_ReturnedCheck = 11024;
		public const int _ID_ReturnedCheckExpId = 11025;
		public const int _ID_ReturnedCheckTransactionId = 11026;
		public const int _ID_TransactionId = 11027;
		public const int _ID_UserString01 = 16243;

		/// <summary>
		/// These are the physical column names placed into SQL text. GetDerivation_Day,
		/// GetDerivation_Month and GetDerivation_Year hard-code "CL011011", which is
		/// _CL_ExpenditureDate, so renaming that column means editing those three strings as well.
		/// </summary>
		public const string _CL_Amount = "CL011008";
		public const string _CL_Amount_Derived = "CL045717";
		public const string _CL_CashAmount = "CL051071";
		public const string _CL_ChargeAmount = "CL051443";
		public const string _CL_CheckNumber = "CL011009";
		public const string _CL_ContributionToOtherCandidatesFlag = "CL011010";
		public const string _CL_CreditCardExpenditure = "CL016246";
		public const string _CL_CreditCardExpenditureInvoiceId = "CL016248";
		public const string _CL_CreditCardPaymentExpenditure = "CL016245";
		public const string _CL_CreditCardTransactionId = "CL043226";
		public const string _CL_Description = "CL011012";
		public const string _CL_Disclosure_CycleAggregate = "CL047404";
		public const string _CL_Disclosure_DisbursementType = "CL047402";
		public const string _CL_Disclosure_Itemized = "CL047405";
		public const string _CL_Disclosure_Organization = "CL047408";
		public const string _CL_Disclosure_PayeeType = "CL047403";
		public const string _CL_Disclosure_PaymentType = "CL047409";
		public const string _CL_Disclosure_PeriodAggregate = "CL047406";
		public const string _CL_Disclosure_Submitted = "CL047407";
		public const string _CL_Disclosure_WithinCycle = "CL047427";
		public const string _CL_Disclosure_WithinPeriod = "CL047426";
		public const string _CL_ElectionId = "CL016242";
		public const string _CL_ExpenditureDate = "CL011011";
		public const string _CL_ExpenditureDateDay = "CL050320";
		public const string _CL_ExpenditureDateMonth = "CL050321";
		public const string _CL_ExpenditureDateYear = "CL050322";
		public const string _CL_ExpenditureId = "CL011013";
		public const string _CL_FECMemoFlag = "CL007848";
		public const string _CL_FECMemoPayee = "CL050314";
		public const string _CL_ForceItemization = "CL052383";
		public const string _CL_ImportReferenceKey = "CL008999";
		public const string _CL_InvoiceId = "CL011015";
		public const string _CL_Memo = "CL011016";
		public const string _CL_Memo_UNPAIDREIMBURSMENT = "CL048233";
		public const string _CL_MemoAmount = "CL051070";
		public const string _CL_MemoTypeId = "CL045869";
		public const string _CL_MiscDateTime1 = "CL016249";
		public const string _CL_MiscDateTime2 = "CL016250";
		public const string _CL_MiscInt1 = "CL016247";
		public const string _CL_MiscString2 = "CL016244";
		public const string _CL_ModifiedCountInternal = "CL050295";
		public const string _CL_NonMemoAmount = "CL051444";
		public const string _CL_Paid = "CL011017";
		public const string _CL_PayeeId = "CL011028";
		public const string _CL_PaymentAccountId = "CL011018";
		public const string _CL_PaymentMethodTypeId = "CL011014";
		public const string _CL_PreventItemization = "CL052765";
		public const string _CL_PreventScheduleAItemization = "CL052929";
		public const string _CL_Redesignated = "CL011019";
		public const string _CL_RedesignatedExpId = "CL011020";
		public const string _CL_Redesignation = "CL011021";
		public const string _CL_RedesignationExpId = "CL011022";
		public const string _CL_Reported = "CL011023";
		public const string _CL_ReturnedCheck = "CL011024";
		public const string _CL_ReturnedCheckExpId = "CL011025";
		public const string _CL_ReturnedCheckTransactionId = "CL011026";
		public const string _CL_TransactionId = "CL011027";
		public const string _CL_UserString01 = "CL016243";

		/// <summary>
		/// These are the related tables attached by the Join methods. Each one stays null until its
		/// Join runs, and that Join throws if the field is already set. The CashAmount,
		/// ChargeAmount, MemoAmount and NonMemoAmount derivations read sqlAccount, and the
		/// FECMemoPayee derivation reads sqlpayeeMemo, so those fields must be set before the
		/// delegates are called or the derivation throws NullReferenceException.
		/// </summary>
		public TrlCore_SqlTable_Account	sqlAccount		;
		public TrlCore_SqlTable_AriExp	sqlariexp		;
		public TrlCore_SqlTable_Election	sqlelection		;
		public TrlCore_SqlTable_ExpenditureCategory	sqlexpenditurecategory		;
		public TrlCore_SqlTable_ExpenditureType	sqlexpendituretype		;
		public TrlCore_SqlTable_Invoice	sqlinvoice		;
		public TrlCore_SqlTable_Payee	sqlpayeeMemo		;
		public TrlCore_SqlTable_PaymentMethodType	sqlpaymentmethod		;
		public TrlCore_SqlTable_Transaction	sqltransaction		;
		public TrlCore_SqlTable_TransactionType	sqltransactiontype		;

		/// <summary>
		/// Casts the base context to TrlCore_Context so that members such as global can be reached.
		/// Every constructor here takes a TrlCore_Context.
		/// </summary>
		public TrlCore_Context context {
			get {
				return (TrlCore_Context) base.context;
			}
		}
		/// <summary>
		/// Because the field is static, one object is shared by every expenditure table instance,
		/// and the StaticData override returns it.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
		 	get {
				return TrlCore_SqlTable_Expenditure._StaticData;
			}
		}
		/// <summary>
		/// Backing fields for the boolean descriptors. Each one is null until its property is first
		/// read.
		/// </summary>
		protected ExtCore_DescBool _ContributionToOtherCandidatesFlag;
		protected ExtCore_DescBool _CreditCardExpenditure;
		protected ExtCore_DescBool _CreditCardPaymentExpenditure;
		protected ExtCore_DescBool _Disclosure_Itemized;
		protected ExtCore_DescBool _Disclosure_Organization;
		protected ExtCore_DescBool _Disclosure_Submitted;
		protected ExtCore_DescBool _Disclosure_WithinCycle;
		protected ExtCore_DescBool _Disclosure_WithinPeriod;
		protected ExtCore_DescBool _FECMemoFlag;
		protected ExtCore_DescBool _ForceItemization;
		protected ExtCore_DescBool _Paid;
		protected ExtCore_DescBool _PreventItemization;
		protected ExtCore_DescBool _PreventScheduleAItemization;
		protected ExtCore_DescBool _Redesignated;
		protected ExtCore_DescBool _Redesignation;
		protected ExtCore_DescBool _Reported;
		protected ExtCore_DescBool _ReturnedCheck;
		
		/// <summary>
		/// Every descriptor property follows this pattern. The first read builds the descriptor
		/// from its ID, column name and display name and stores it in the backing field, and every
		/// later read returns that same object.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescBool ContributionToOtherCandidatesFlag {
			get {
				if (_ContributionToOtherCandidatesFlag == null)
					_ContributionToOtherCandidatesFlag = CreateDescBool(_ID_ContributionToOtherCandidatesFlag, _CL_ContributionToOtherCandidatesFlag, "ContributionToOtherCandidatesFlag");
				return _ContributionToOtherCandidatesFlag;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool CreditCardExpenditure {
			get {
				if (_CreditCardExpenditure == null)
					_CreditCardExpenditure = CreateDescBool(_ID_CreditCardExpenditure, _CL_CreditCardExpenditure, "CreditCardExpenditure");
				return _CreditCardExpenditure;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool CreditCardPaymentExpenditure {
			get {
				if (_CreditCardPaymentExpenditure == null)
					_CreditCardPaymentExpenditure = CreateDescBool(_ID_CreditCardPaymentExpenditure, _CL_CreditCardPaymentExpenditure, "CreditCardPaymentExpenditure");
				return _CreditCardPaymentExpenditure;
			}
		}
		
		/// <summary>
		/// Unlike the stored flags, this virtual column is built with the literal SQL text "0", in
		/// the same form as the Derivation strings set on Amount_Derived and ModifiedCountInternal.
		/// The other four Disclosure flags use the same literal.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescBool Disclosure_Itemized {
			get {
				if (_Disclosure_Itemized == null)
					_Disclosure_Itemized = CreateDescBool(_ID_Disclosure_Itemized, _CL_Disclosure_Itemized, "Disclosure_Itemized", "0");
				return _Disclosure_Itemized;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescBool Disclosure_Organization {
			get {
				if (_Disclosure_Organization == null)
					_Disclosure_Organization = CreateDescBool(_ID_Disclosure_Organization, _CL_Disclosure_Organization, "Disclosure_Organization", "0");
				return _Disclosure_Organization;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescBool Disclosure_Submitted {
			get {
				if (_Disclosure_Submitted == null)
					_Disclosure_Submitted = CreateDescBool(_ID_Disclosure_Submitted, _CL_Disclosure_Submitted, "Disclosure_Submitted", "0");
				return _Disclosure_Submitted;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescBool Disclosure_WithinCycle {
			get {
				if (_Disclosure_WithinCycle == null)
					_Disclosure_WithinCycle = CreateDescBool(_ID_Disclosure_WithinCycle, _CL_Disclosure_WithinCycle, "Disclosure_WithinCycle", "0");
				return _Disclosure_WithinCycle;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescBool Disclosure_WithinPeriod {
			get {
				if (_Disclosure_WithinPeriod == null)
					_Disclosure_WithinPeriod = CreateDescBool(_ID_Disclosure_WithinPeriod, _CL_Disclosure_WithinPeriod, "Disclosure_WithinPeriod", "0");
				return _Disclosure_WithinPeriod;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool FECMemoFlag {
			get {
				if (_FECMemoFlag == null)
					_FECMemoFlag = CreateDescBool(_ID_FECMemoFlag, _CL_FECMemoFlag, "FECMemoFlag");
				return _FECMemoFlag;
			}
		}
		
		/// <summary>
		/// ForceItemization, PreventItemization and PreventScheduleAItemization pass an extra true
		/// to CreateDescBool, which the other stored flags do not.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescBool ForceItemization {
			get {
				if (_ForceItemization == null)
					_ForceItemization = CreateDescBool(_ID_ForceItemization, _CL_ForceItemization, "ForceItemization", true);
				return _ForceItemization;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool Paid {
			get {
				if (_Paid == null)
					_Paid = CreateDescBool(_ID_Paid, _CL_Paid, "Paid");
				return _Paid;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool PreventItemization {
			get {
				if (_PreventItemization == null)
					_PreventItemization = CreateDescBool(_ID_PreventItemization, _CL_PreventItemization, "PreventItemization", true);
				return _PreventItemization;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool PreventScheduleAItemization {
			get {
				if (_PreventScheduleAItemization == null)
					_PreventScheduleAItemization = CreateDescBool(_ID_PreventScheduleAItemization, _CL_PreventScheduleAItemization, "PreventScheduleAItemization", true);
				return _PreventScheduleAItemization;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool Redesignated {
			get {
				if (_Redesignated == null)
					_Redesignated = CreateDescBool(_ID_Redesignated, _CL_Redesignated, "Redesignated");
				return _Redesignated;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool Redesignation {
			get {
				if (_Redesignation == null)
					_Redesignation = CreateDescBool(_ID_Redesignation, _CL_Redesignation, "Redesignation");
				return _Redesignation;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool Reported {
			get {
				if (_Reported == null)
					_Reported = CreateDescBool(_ID_Reported, _CL_Reported, "Reported");
				return _Reported;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescBool ReturnedCheck {
			get {
				if (_ReturnedCheck == null)
					_ReturnedCheck = CreateDescBool(_ID_ReturnedCheck, _CL_ReturnedCheck, "ReturnedCheck");
				return _ReturnedCheck;
			}
		}
		
		/// <summary>
		/// Backing fields for the date-time descriptors, each built on first read.
		/// </summary>
		protected ExtCore_DescDateTime _ExpenditureDate;
		protected ExtCore_DescDateTime _MiscDateTime1;
		protected ExtCore_DescDateTime _MiscDateTime2;
		
		/// <summary>
		/// The ExpenditureDate column ("CL011011") is the source of ExpenditureDateDay,
		/// ExpenditureDateMonth and ExpenditureDateYear. It is also the first key of
		/// SetDefaultOrder, SetDefaultListOrder and SelectRowsforInvoice.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime ExpenditureDate {
			get {
				if (_ExpenditureDate == null)
					_ExpenditureDate = CreateDescDateTime(_ID_ExpenditureDate, _CL_ExpenditureDate, "ExpenditureDate");
				return _ExpenditureDate;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescDateTime MiscDateTime1 {
			get {
				if (_MiscDateTime1 == null)
					_MiscDateTime1 = CreateDescDateTime(_ID_MiscDateTime1, _CL_MiscDateTime1, "MiscDateTime1");
				return _MiscDateTime1;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescDateTime MiscDateTime2 {
			get {
				if (_MiscDateTime2 == null)
					_MiscDateTime2 = CreateDescDateTime(_ID_MiscDateTime2, _CL_MiscDateTime2, "MiscDateTime2");
				return _MiscDateTime2;
			}
		}
		
		/// <summary>
		/// Backing fields for the decimal descriptors. Every decimal here uses 2 decimal positions.
		/// </summary>
		protected ExtCore_DescDecimal _Amount;
		protected ExtCore_DescDecimal _Amount_Derived;
		protected ExtCore_DescDecimal _CashAmount;
		protected ExtCore_DescDecimal _ChargeAmount;
		protected ExtCore_DescDecimal _Disclosure_CycleAggregate;
		protected ExtCore_DescDecimal _Disclosure_PeriodAggregate;
		protected ExtCore_DescDecimal _MemoAmount;
		protected ExtCore_DescDecimal _NonMemoAmount;
		
		/// <summary>
		/// This is the stored amount. CashAmount, ChargeAmount, MemoAmount and NonMemoAmount each
		/// return either this value or 0.00, depending on FECMemoFlag and the joined account type.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDecimal Amount {
			get {
				if (_Amount == null)
					_Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
				return _Amount;
			}
		}
		
		/// <summary>
		/// Derivation and DecimalPositions are assigned only inside the null check. They are
		/// therefore applied once, when the descriptor is first built, and are not reapplied on
		/// later reads.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal Amount_Derived {
			get {
				if (_Amount_Derived == null) {
					_Amount_Derived = CreateDescDecimal(_ID_Amount_Derived, _CL_Amount_Derived, "Amount_Derived");
					_Amount_Derived.Derivation = "0.00";
					_Amount_Derived.DecimalPositions = 2;
				}
				return _Amount_Derived;
			}
		}
		
		/// <summary>
		/// The delegate is stored when the descriptor is built but is only called later. The SQL it
		/// returns reads sqlAccount, so Join_Account must have run before then.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal CashAmount {
			get {
				if (_CashAmount == null)
					_CashAmount = CreateDescDecimal(_ID_CashAmount, _CL_CashAmount, "CashAmount", 2, new ExtCore_Delegate_GetDerivation(GetDerivation_CashAmount));
				return _CashAmount;
			}
		}
		
		/// <summary>
		/// Charge share of Amount, built by GetDerivation_ChargeAmount. Like CashAmount, it depends
		/// on sqlAccount being joined.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal ChargeAmount {
			get {
				if (_ChargeAmount == null)
					_ChargeAmount = CreateDescDecimal(_ID_ChargeAmount, _CL_ChargeAmount, "ChargeAmount", 2, new ExtCore_Delegate_GetDerivation(GetDerivation_ChargeAmount));
				return _ChargeAmount;
			}
		}
		
		/// <summary>
		/// The two aggregate columns are built with the constant "0.00" and 2 decimal places, so
		/// they yield zero unless something else replaces that expression.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal Disclosure_CycleAggregate {
			get {
				if (_Disclosure_CycleAggregate == null)
					_Disclosure_CycleAggregate = CreateDescDecimal(_ID_Disclosure_CycleAggregate, _CL_Disclosure_CycleAggregate, "Disclosure_CycleAggregate", 2, "0.00");
				return _Disclosure_CycleAggregate;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal Disclosure_PeriodAggregate {
			get {
				if (_Disclosure_PeriodAggregate == null)
					_Disclosure_PeriodAggregate = CreateDescDecimal(_ID_Disclosure_PeriodAggregate, _CL_Disclosure_PeriodAggregate, "Disclosure_PeriodAggregate", 2, "0.00");
				return _Disclosure_PeriodAggregate;
			}
		}
		
		/// <summary>
		/// The memo share of Amount comes from GetDerivation_MemoAmount. It is the counterpart of
		/// CashAmount for rows whose FECMemoFlag is 1.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal MemoAmount {
			get {
				if (_MemoAmount == null)
					_MemoAmount = CreateDescDecimal(_ID_MemoAmount, _CL_MemoAmount, "MemoAmount", 2, new ExtCore_Delegate_GetDerivation(GetDerivation_MemoAmount));
				return _MemoAmount;
			}
		}
		
		/// <summary>
		/// Built by GetDerivation_NonMemoAmount. It equals CashAmount plus ChargeAmount whenever
		/// the account type is not null.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescDecimal NonMemoAmount {
			get {
				if (_NonMemoAmount == null)
					_NonMemoAmount = CreateDescDecimal(_ID_NonMemoAmount, _CL_NonMemoAmount, "NonMemoAmount", 2, new ExtCore_Delegate_GetDerivation(GetDerivation_NonMemoAmount));
				return _NonMemoAmount;
			}
		}
		
		/// <summary>
		/// Backing fields for the integer descriptors.
		/// </summary>
		protected ExtCore_DescInteger _CreditCardExpenditureInvoiceId;
		protected ExtCore_DescInteger _CreditCardTransactionId;
		protected ExtCore_DescInteger _ElectionId;
		protected ExtCore_DescInteger _ExpenditureDateDay;
		protected ExtCore_DescInteger _ExpenditureDateMonth;
		protected ExtCore_DescInteger _ExpenditureDateYear;
		protected ExtCore_DescInteger _ExpenditureId;
		protected ExtCore_DescInteger _ImportReferenceKey;
		protected ExtCore_DescInteger _InvoiceId;
		protected ExtCore_DescInteger _MemoTypeId;
		protected ExtCore_DescInteger _MiscInt1;
		protected ExtCore_DescInteger _ModifiedCountInternal;
		protected ExtCore_DescInteger _PayeeId;
		protected ExtCore_DescInteger _PaymentAccountId;
		protected ExtCore_DescInteger _PaymentMethodTypeId;
		protected ExtCore_DescInteger _RedesignatedExpId;
		protected ExtCore_DescInteger _RedesignationExpId;
		protected ExtCore_DescInteger _ReturnedCheckExpId;
		protected ExtCore_DescInteger _ReturnedCheckTransactionId;
		protected ExtCore_DescInteger _TransactionId;
		
		[ColumnDescriptor]
		public ExtCore_DescInteger CreditCardExpenditureInvoiceId {
			get {
				if (_CreditCardExpenditureInvoiceId == null)
					_CreditCardExpenditureInvoiceId = CreateDescInteger(_ID_CreditCardExpenditureInvoiceId, _CL_CreditCardExpenditureInvoiceId, "CreditCardExpenditureInvoiceId");
				return _CreditCardExpenditureInvoiceId;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger CreditCardTransactionId {
			get {
				if (_CreditCardTransactionId == null)
					_CreditCardTransactionId = CreateDescInteger(_ID_CreditCardTransactionId, _CL_CreditCardTransactionId, "CreditCardTransactionId");
				return _CreditCardTransactionId;
			}
		}
		
		/// <summary>
		/// ElectionId is the only integer built with an extra true. It has a foreign key to another
		/// table and is the link for JoinOuter_Election.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ElectionId {
			get {
				if (_ElectionId == null)
					_ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId", true);
				return _ElectionId;
			}
		}
		
		/// <summary>
		/// Day, month and year are computed in SQL by wrapping the ExpenditureDate column in Day(),
		/// Month() and Year(). They have no storage of their own.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger ExpenditureDateDay {
			get {
				if (_ExpenditureDateDay == null)
					_ExpenditureDateDay = CreateDescInteger(_ID_ExpenditureDateDay, _CL_ExpenditureDateDay, "ExpenditureDateDay", new ExtCore_Delegate_GetDerivation(GetDerivation_Day));
				return _ExpenditureDateDay;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger ExpenditureDateMonth {
			get {
				if (_ExpenditureDateMonth == null)
					_ExpenditureDateMonth = CreateDescInteger(_ID_ExpenditureDateMonth, _CL_ExpenditureDateMonth, "ExpenditureDateMonth", new ExtCore_Delegate_GetDerivation(GetDerivation_Month));
				return _ExpenditureDateMonth;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger ExpenditureDateYear {
			get {
				if (_ExpenditureDateYear == null)
					_ExpenditureDateYear = CreateDescInteger(_ID_ExpenditureDateYear, _CL_ExpenditureDateYear, "ExpenditureDateYear", new ExtCore_Delegate_GetDerivation(GetDerivation_Year));
				return _ExpenditureDateYear;
			}
		}
		
		/// <summary>
		/// ExpenditureId is built by CreateDescInteger_Identity and marked [IdentityKey]. Load and
		/// Select order by it, and three foreign keys in this table point back to it.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger ExpenditureId {
			get {
				if (_ExpenditureId == null)
					_ExpenditureId = CreateDescInteger_Identity(_ID_ExpenditureId, _CL_ExpenditureId, "ExpenditureId");
				return _ExpenditureId;
			}
		}
		
		/// <summary>
		/// NullAllowed and the Developer-only AllowEdit are decided on the first read. If
		/// context.global.Developer changes afterwards, the cached descriptor keeps its earlier
		/// setting.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ImportReferenceKey {
			get {
				if (_ImportReferenceKey == null) {
					_ImportReferenceKey = CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey");
					_ImportReferenceKey.NullAllowed = true;
					if (context.global.Developer) {
						_ImportReferenceKey.AllowEdit = true;
					}
				}
				return _ImportReferenceKey;
			}
		}
		
		/// <summary>
		/// Only developers may edit this column, and the choice is fixed on first read. InvoiceId
		/// is the filter for every Load and Select method keyed by invoice and has its own index in
		/// DefineIndexes.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger InvoiceId {
			get {
				if (_InvoiceId == null){
					_InvoiceId = CreateDescInteger(_ID_InvoiceId, _CL_InvoiceId, "InvoiceId");
					if (context.global.Developer) {
						_InvoiceId.AllowEdit = true;
					}
				}
				return _InvoiceId;
			}
		}
		
		/// <summary>
		/// This column allows null. DefineConstraints gives it a foreign key.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger MemoTypeId {
			get {
				if (_MemoTypeId == null){
					_MemoTypeId = CreateDescInteger(_ID_MemoTypeId, _CL_MemoTypeId, "MemoTypeId");
					_MemoTypeId.NullAllowed = true;
				}
				return _MemoTypeId;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger MiscInt1 {
			get {
				if (_MiscInt1 == null)
					_MiscInt1 = CreateDescInteger(_ID_MiscInt1, _CL_MiscInt1, "MiscInt1");
				return _MiscInt1;
			}
		}
		
		/// <summary>
		/// The constant Derivation "0" is set once, when the descriptor is created, so this virtual
		/// column reads as 0.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescInteger ModifiedCountInternal {
			get {
				if (_ModifiedCountInternal == null) {
					_ModifiedCountInternal = CreateDescInteger(_ID_ModifiedCountInternal, _CL_ModifiedCountInternal, "ModifiedCountInternal");
					_ModifiedCountInternal.Derivation = "0";
				}
				return _ModifiedCountInternal;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger PayeeId {
			get {
				if (_PayeeId == null)
					_PayeeId = CreateDescInteger(_ID_PayeeId, _CL_PayeeId, "PayeeId");
				return _PayeeId;
			}
		}
		
		/// <summary>
		/// PaymentAccountId links to the account table through Join_Account, and that join is what
		/// the amount derivations depend on. Its edit permission follows the same Developer rule as
		/// InvoiceId.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger PaymentAccountId {
			get {
				if (_PaymentAccountId == null) {
					_PaymentAccountId = CreateDescInteger(_ID_PaymentAccountId, _CL_PaymentAccountId, "PaymentAccountId");
					if (context.global.Developer) {
						_PaymentAccountId.AllowEdit = true;
					}
				}
				return _PaymentAccountId;
			}
		}
		
		/// <summary>
		/// PaymentMethodTypeId is the link column for two joins: Join_TransactionType matches it to
		/// TransactionTypeId, and JoinOuter_PaymentMethod matches it to PaymentMethodTypeId.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger PaymentMethodTypeId {
			get {
				if (_PaymentMethodTypeId == null)
					_PaymentMethodTypeId = CreateDescInteger(_ID_PaymentMethodTypeId, _CL_PaymentMethodTypeId, "PaymentMethodTypeId");
				return _PaymentMethodTypeId;
			}
		}
		
		/// <summary>
		/// RedesignatedExpId and RedesignationExpId point back to ExpenditureId in this same table.
		/// DefineConstraints registers them only as passive foreign keys.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignatedExpId {
			get {
				if (_RedesignatedExpId == null)
					_RedesignatedExpId = CreateDescInteger(_ID_RedesignatedExpId, _CL_RedesignatedExpId, "RedesignatedExpId");
				return _RedesignatedExpId;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignationExpId {
			get {
				if (_RedesignationExpId == null)
					_RedesignationExpId = CreateDescInteger(_ID_RedesignationExpId, _CL_RedesignationExpId, "RedesignationExpId");
				return _RedesignationExpId;
			}
		}
		
		/// <summary>
		/// A nullable reference to another row of this same table. DefineConstraints gives it a
		/// normal foreign key to ExpenditureId.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger ReturnedCheckExpId {
			get {
				if (_ReturnedCheckExpId == null){
					_ReturnedCheckExpId = CreateDescInteger(_ID_ReturnedCheckExpId, _CL_ReturnedCheckExpId, "ReturnedCheckExpId");
					_ReturnedCheckExpId.NullAllowed = true;
				}
				return _ReturnedCheckExpId;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger ReturnedCheckTransactionId {
			get {
				if (_ReturnedCheckTransactionId == null){
					_ReturnedCheckTransactionId = CreateDescInteger(_ID_ReturnedCheckTransactionId, _CL_ReturnedCheckTransactionId, "ReturnedCheckTransactionId");
					_ReturnedCheckTransactionId.NullAllowed = true;
				}
				return _ReturnedCheckTransactionId;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescInteger TransactionId {
			get {
				if (_TransactionId == null)
					_TransactionId = CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId");
				return _TransactionId;
			}
		}
		
		/// <summary>
		/// Backing fields for the string descriptors. The number passed to each builder is the
		/// column length.
		/// </summary>
		protected ExtCore_DescString _CheckNumber;
		protected ExtCore_DescString _Description;
		protected ExtCore_DescString _Disclosure_DisbursementType;
		protected ExtCore_DescString _Disclosure_PayeeType;
		protected ExtCore_DescString _Disclosure_PaymentType;
		protected ExtCore_DescString _FECMemoPayee;
		protected ExtCore_DescString _Memo;
		protected ExtCore_DescString _Memo_UNPAIDREIMBURSMENT;
		protected ExtCore_DescString _MiscString2;
		protected ExtCore_DescString _UserString01;
		
		/// <summary>
		/// CheckNumber holds up to 50 characters and passes one extra true to CreateDescString.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CheckNumber {
			get {
				if (_CheckNumber == null)
					_CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 50, true);
				return _CheckNumber;
			}
		}
		
		/// <summary>
		/// Description holds up to 75 characters. GetFECMemoText reads it first, and
		/// SelectRowsforBankFee matches it exactly.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString Description {
			get {
				if (_Description == null)
					_Description = CreateDescString(_ID_Description, _CL_Description, "Description", 75, true, true);
				return _Description;
			}
		}
		
		/// <summary>
		/// "''" is the SQL empty-string literal. It is used as the constant text for the three
		/// Disclosure string columns.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescString Disclosure_DisbursementType {
			get {
				if (_Disclosure_DisbursementType == null)
					_Disclosure_DisbursementType = CreateDescString(_ID_Disclosure_DisbursementType, _CL_Disclosure_DisbursementType, "Disclosure_DisbursementType", 255, "''");
				return _Disclosure_DisbursementType;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescString Disclosure_PayeeType {
			get {
				if (_Disclosure_PayeeType == null)
					_Disclosure_PayeeType = CreateDescString(_ID_Disclosure_PayeeType, _CL_Disclosure_PayeeType, "Disclosure_PayeeType", 255, "''");
				return _Disclosure_PayeeType;
			}
		}
		
		[VirtualColumnDescriptor()]
		public ExtCore_DescString Disclosure_PaymentType {
			get {
				if (_Disclosure_PaymentType == null)
					_Disclosure_PaymentType = CreateDescString(_ID_Disclosure_PaymentType, _CL_Disclosure_PaymentType, "Disclosure_PaymentType", 255, "''");
				return _Disclosure_PaymentType;
			}
		}
		
		/// <summary>
		/// This value is built in SQL by GetDerivation_FecMemoPayee, so it needs Join_MemoPayee to
		/// have set sqlpayeeMemo.
		/// </summary>
		[VirtualColumnDescriptor()]
		public ExtCore_DescString FECMemoPayee {
			get {
				if (_FECMemoPayee == null)
					_FECMemoPayee = CreateDescString(_ID_FECMemoPayee, _CL_FECMemoPayee, "FECMemoPayee", 255, new ExtCore_Delegate_GetDerivation(GetDerivation_FecMemoPayee));
				return _FECMemoPayee;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescString Memo {
			get {
				if (_Memo == null)
					_Memo = CreateDescString(_ID_Memo, _CL_Memo, "Memo", 50, true, false);
				return _Memo;
			}
		}
		
		/// <summary>
		/// EntityName is set to "MemoUNPAIDREIMBURSMENT", which has no underscore, so it differs
		/// from the descriptor name passed to CreateDescString.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString Memo_UNPAIDREIMBURSMENT {
			get {
				if (_Memo_UNPAIDREIMBURSMENT == null){
					_Memo_UNPAIDREIMBURSMENT = CreateDescString(_ID_Memo_UNPAIDREIMBURSMENT, _CL_Memo_UNPAIDREIMBURSMENT, "Memo_UNPAIDREIMBURSMENT", 50);
					_Memo_UNPAIDREIMBURSMENT.EntityName = "MemoUNPAIDREIMBURSMENT";
				}
				return _Memo_UNPAIDREIMBURSMENT;
			}
		}
		
		[ColumnDescriptor]
		public ExtCore_DescString MiscString2 {
			get {
				if (_MiscString2 == null)
					_MiscString2 = CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 255);
				return _MiscString2;
			}
		}
		
		/// <summary>
		/// UserString01 is declared with a length of 64000, far larger than the other string
		/// columns.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString UserString01 {
			get {
				if (_UserString01 == null)
					_UserString01 = CreateDescString(_ID_UserString01, _CL_UserString01, "UserString01", 64000);
				return _UserString01;
			}
		}
		
		/// <summary>
		/// All four constructors pass their arguments straight to the base class and add no setup
		/// of their own.
		/// </summary>
		public TrlCore_SqlTable_Expenditure(TrlCore_Context context): base(context) {
		}
		
		public TrlCore_SqlTable_Expenditure(TrlCore_Context context, bool flgSelect): base(context, flgSelect) {
		}
		
		public TrlCore_SqlTable_Expenditure(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase) {
		}
		
		public TrlCore_SqlTable_Expenditure(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect) {
		}
		
		/// <summary>
		/// Empty override: this table makes no corrections of its own.
		/// </summary>
		public override void Correct(ExtCore_SqlConn sqlconn)
		{
		}
		
		/// <summary>
		/// Left empty because each descriptor is built on demand by its property getter.
		/// </summary>
		public override void CreateDescriptors() {
		#pragma warning restore 1591
		}
		
		public override void CreateTableExtension() {
			#pragma warning restore 1591
			// Requests the table extension only while _TableExtension is still null, so repeated
			// calls do not request it again.
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_Expenditure(this);
		}
		
		public override void DefineConstraints() {
			#pragma warning restore 1591
			// Normal foreign keys. Each ties one column of this table to a target table name and
			// column name.
			DefineConstraint_Foreign(this.InvoiceId, "TB010978", "CL010993");
			DefineConstraint_Foreign(this.ElectionId, "TB010656", "CL010653");
			// For PayeeId, the target column name comes from ExtCore_SqlTable.GetName instead of a
			// literal.
			DefineConstraint_Foreign(this.PayeeId, "TB010966", ExtCore_SqlTable.GetName(context, "CL010972"));
			DefineConstraint_Foreign(this.TransactionId, "TB011368", "CL011378");
			DefineConstraint_Foreign(this.PaymentAccountId, "TB011331", "CL01135 ");
			// CreditCardExpenditureInvoiceId references the same target as InvoiceId, and
			// CreditCardTransactionId and ReturnedCheckTransactionId reference the same target as
			// TransactionId.
			DefineConstraint_Foreign(this.CreditCardExpenditureInvoiceId, "TB010978", "CL010993");
			DefineConstraint_Foreign(this.CreditCardTransactionId, "TB011368", "CL011378");
			DefineConstraint_Foreign(this.MemoTypeId, "TB045872", "CL045874");
			// "TB011007" is this table's own name, as set in SetTableInfo, so this is a
			// self-reference to ExpenditureId.
			DefineConstraint_Foreign(this.ReturnedCheckExpId, "TB011007", _CL_ExpenditureId);
			DefineConstraint_Foreign(this.ReturnedCheckTransactionId, "TB011368", "CL011378");
			// The Aristotle constraint is added only when a committee logon exists and its
			// AristotleConversion flag is true.
			if (context.global.sqlcommitteeLogon != null) {
				if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1) {
					throw new ExtCore_Exception();
				}
				if (context.global.sqlcommitteeLogon.AristotleConversion.Data == true) {
					DefineConstraints_Aristotle();
				}
			}
			// Passive foreign keys are registered after all the normal ones, for the payment
			// method and the two redesignation links.
			DefinePassiveConstraint_Foreign(this.PaymentMethodTypeId, "TB051439", "CL051440");
			DefinePassiveConstraint_Foreign(this.RedesignatedExpId, "TB011007", _CL_ExpenditureId);
			DefinePassiveConstraint_Foreign(this.RedesignationExpId, "TB011007", _CL_ExpenditureId);
		}
		
		public void DefineConstraints_Aristotle() {
			#pragma warning restore 1591
			// Adds a single foreign key from ImportReferenceKey. JoinOuter_AriExp outer-joins on
			// this same column.
			DefineConstraint_Foreign(this.ImportReferenceKey, "TB008733", "CL008685");
		}
		
		public override void DefineIndexes() {
			#pragma warning restore 1591
			// Indexes the two invoice-id columns. InvoiceId is the column the Load and Select
			// invoice filters use.
			DefineIndex(this.InvoiceId);
			DefineIndex(this.CreditCardExpenditureInvoiceId);
		}
		
		public override void DefineJoinOptions() {
			#pragma warning restore 1591
			// Each entry passes five numbers. Some use this table's own ID constants (InvoiceId,
			// PayeeId, PaymentAccountId, ElectionId, PaymentMethodTypeId) as the fourth value, and
			// the others use literal IDs.
			DefineJoinOption(10978, 0, 52741, _ID_InvoiceId, 10993);
			DefineJoinOption(10966, 0, 52741, _ID_PayeeId, 10972);
			DefineJoinOption(11053, 0, 52741, 10990, 11038);
			DefineJoinOption(11054, 0, 52741, 10991, 11036);
			DefineJoinOption(11331, 0, 52741, _ID_PaymentAccountId, 11335);
			DefineJoinOption(10656, 0, 52742, _ID_ElectionId, 10653);
			DefineJoinOption(45787, 0, 52742, 52748, 45790);
			DefineJoinOption(51519, 0, 52742, _ID_PaymentMethodTypeId, 51521);
			DefineJoinOption(17485, 0, 52742, 52747, 17488);
		}
		
		public string GetDerivation_CashAmount() {
			#pragma warning restore 1591
			// Worked example with Amount 125.00 on an account that is not a credit card: flag 0
			// gives CashAmount 125.00 and flag 1 gives 0.00. With a credit-card account,
			// CashAmount is always 0.00. The enum value is converted to an int and then to text,
			// so it enters the SQL as a number.
			string s = "(CASE WHEN " + FECMemoFlag.SqlColName + " = 0 AND " + sqlAccount.AccountTypeId.SqlColName + "<> " + ((int)TrlCore_Enum_AccountType.CreditCard).ToString() + " THEN " + Amount.SqlColName + " ELSE 0.00 END)";
			return s;
		}
		
		public string GetDerivation_ChargeAmount() {
			#pragma warning restore 1591
			// Depends only on the account type. For a credit-card account, an Amount of 125.00
			// gives ChargeAmount 125.00 whatever FECMemoFlag is, and any other account type gives
			// 0.00.
			string s = "(CASE WHEN " + sqlAccount.AccountTypeId.SqlColName + " = " + ((int)TrlCore_Enum_AccountType.CreditCard).ToString() + " THEN " + Amount.SqlColName + " ELSE 0.00 END)";
			return s;
		}
		
		public string GetDerivation_Day() {
			#pragma warning restore 1591
			// Day, Month and Year compute from the raw column name "CL011011" rather than from
			// ExpenditureDate.SqlColName, unlike the other derivations.
			string s = "(Day(CL011011))";
			return s;
		}
		
		public string GetDerivation_FecMemoPayee() {
			#pragma warning restore 1591
			// With FECMemoFlag 1, the result is LastName, a space, FirstName, a space, then
			// CompanyName, with only leading spaces removed. For example, empty names and
			// CompanyName "Print Shop" give "  Print Shop", which LTRIM turns into "Print Shop".
			// Any other flag gives ''.
			string s = "(CASE " + FECMemoFlag.SqlColName + " WHEN 1 THEN (SELECT LTRIM(" + sqlpayeeMemo.LastName.SqlColName + "+' '+" + sqlpayeeMemo.FirstName.SqlColName + "+' '+" + sqlpayeeMemo.CompanyName.SqlColName + ")) ELSE '' END)";
			TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
			return s;
		}
		
		public string GetDerivation_MemoAmount() {
			#pragma warning restore 1591
			// This is the mirror of CashAmount. With an Amount of 125.00 on an account that is not
			// a credit card, flag 1 gives MemoAmount 125.00 and flag 0 gives 0.00. When the
			// account type is not null, CashAmount, MemoAmount and ChargeAmount always add up to
			// Amount.
			string s = "(CASE WHEN " + FECMemoFlag.SqlColName + " = 1 AND " + sqlAccount.AccountTypeId.SqlColName + "<> " + ((int)TrlCore_Enum_AccountType.CreditCard).ToString() + " THEN " + Amount.SqlColName + " ELSE 0.00 END)";
			return s;
		}
		
		public string GetDerivation_Month() {
			#pragma warning restore 1591
			// Month number of the ExpenditureDate column, computed in SQL.
			string s = "(Month(CL011011))";
			return s;
		}
		
		public string GetDerivation_NonMemoAmount() {
			#pragma warning restore 1591
			// The OR makes this CashAmount plus ChargeAmount. A flag of 0 on any account, or any
			// flag on a credit-card account, gives the full Amount. A memo row on an account that
			// is not a credit card gives 0.00. If AccountTypeId is NULL, a flag of 0 still yields
			// Amount.
			string s = "(CASE WHEN " + FECMemoFlag.SqlColName + " = 0 OR " + sqlAccount.AccountTypeId.SqlColName + "= " + ((int)TrlCore_Enum_AccountType.CreditCard).ToString() + " THEN " + Amount.SqlColName + " ELSE 0.00 END)";
			return s;
		}
		
		public string GetDerivation_Year() {
			#pragma warning restore 1591
			// Year of the ExpenditureDate column, computed in SQL.
			string s = "(Year(CL011011))";
			return s;
		}
		
		public string GetFECMemoText() {
			#pragma warning restore 1591
			// Prefers Description and falls back to Memo only when Description is exactly empty.
			// For example, Description "" with Memo "Refund" returns "Refund", and Description
			// "Rent" returns "Rent".
			string s = "";
			if (Description.Text == "") {
				s = Memo.Text;
			}
			else {
				s = Description.Text;
			}
			return s;
		}
		
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo () {
			// Returns every public property of the runtime type and its instance fields, both
			// public and non-public. This includes the protected descriptor fields and the sqlX
			// join fields.
			return (this.GetType().GetProperties(), this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
		}
		
		/// <summary>
		/// Each Join method builds a new related table on the shared context, stores it in its
		/// field and registers the join with a fixed ID. Calling a Join a second time throws
		/// "redundant join request" instead of replacing the table.
		/// </summary>
		[AutoUpdate]
		[JoinInner()]
		[JoinLinkage("PaymentAccountId", "AccountId")]
		[JoinTableReference("sqlAccount")]
		[JoinIdentity("Expenditure_Account")]
		public TrlCore_SqlTable_Account Join_Account() {
			if (sqlAccount != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlAccount = new TrlCore_SqlTable_Account(context);
			Join(47146, this.sqlAccount, this.PaymentAccountId.SqlColName, this.sqlAccount.AccountId.SqlColName);
			return sqlAccount;
		}
		
		[JoinInner()]
		[JoinLinkage("_CL_ExpenditureCategoryId", "_CL_ExpenditureCategoryId")]
		[JoinTableReference("sqlexpenditurecategory")]
		[JoinIdentity("Expenditure_ExpenditureCategory")]
		public TrlCore_SqlTable_ExpenditureCategory Join_ExpenditureCategory() {
			// This join requires Join_Invoice to have run first. It links on the literal column
			// names "CL010991" and "CL011036".
			if (sqlinvoice == null) {
				throw new ExtCore_Exception("join request must have invoice join first");
			}
			if (sqlexpenditurecategory != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlexpenditurecategory = new TrlCore_SqlTable_ExpenditureCategory(context);
			Join(47147, this.sqlexpenditurecategory, "CL010991", "CL011036");
			return sqlexpenditurecategory;
		}
		
		[JoinInner()]
		public TrlCore_SqlTable_ExpenditureType Join_ExpenditureType() {
			// Links through the joined invoice's ExpenditureTypeId, so sqlinvoice must already be
			// set or the method throws.
			if (sqlinvoice == null) {
				throw new ExtCore_Exception("join request must have invoice join first");
			}
			if (sqlexpendituretype != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(context);
			Join(47148, this.sqlexpendituretype, this.sqlinvoice.ExpenditureTypeId, this.sqlexpendituretype.ExpenditureTypeId);
			return sqlexpendituretype;
		}
		
		[JoinInner()]
		[JoinLinkage("InvoiceId", "_CL_InvoiceId")]
		[JoinTableReference("sqlinvoice")]
		[JoinIdentity("Expenditure_Invoice")]
		public TrlCore_SqlTable_Invoice Join_Invoice() {
			// Joins InvoiceId to the invoice table's "CL010993" column, the same target as the
			// InvoiceId foreign key.
			if (sqlinvoice != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlinvoice = new TrlCore_SqlTable_Invoice(context);
			Join(47149, this.sqlinvoice, this.InvoiceId.SqlColName, "CL010993");
			return sqlinvoice;
		}
		
		public TrlCore_SqlTable_Payee Join_MemoPayee(string strName) {
			// The payee table is given the alias strName before it is joined on PayeeId. The
			// FECMemoPayee derivation reads its name columns through sqlpayeeMemo.
			if (sqlpayeeMemo != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlpayeeMemo = new TrlCore_SqlTable_Payee(context);
			sqlpayeeMemo.TableNameAs = strName;
			Join(47150, this.sqlpayeeMemo, this.PayeeId.SqlColName, this.sqlpayeeMemo.PayeeId.SqlColName);
			return sqlpayeeMemo;
		}
		
		public TrlCore_SqlTable_Payee Join_MemoPayee() {
			// Convenience overload that uses "TB048239" as the alias.
			return Join_MemoPayee("TB048239");
		}
		
		[AutoUpdate]
		[JoinInner()]
		[JoinLinkage("TransactionId", "TransactionId")]
		[JoinTableReference("sqltransaction")]
		[JoinIdentity("Expenditure_Transaction")]
		public TrlCore_SqlTable_Transaction Join_Transaction() {
			// Inner join from TransactionId to the transaction table's TransactionId. It is marked
			// [AutoUpdate], like Join_Account.
			if (sqltransaction != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqltransaction = new TrlCore_SqlTable_Transaction(context);
			Join(48612, this.sqltransaction, this.TransactionId, this.sqltransaction.TransactionId);
			return sqltransaction;
		}
		
		[JoinInner()]
		[JoinLinkage("PaymentMethodTypeId", "TransactionTypeId")]
		[JoinTableReference("sqltransactiontype")]
		[JoinIdentity("Expenditure_TransactionType")]
		public TrlCore_SqlTable_TransactionType Join_TransactionType() {
			// Links PaymentMethodTypeId to TransactionTypeId. JoinOuter_PaymentMethod uses the
			// same source column with a different target.
			if (sqltransactiontype != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqltransactiontype = new TrlCore_SqlTable_TransactionType(context);
			Join(48922, this.sqltransactiontype, this.PaymentMethodTypeId, this.sqltransactiontype.TransactionTypeId);
			return sqltransactiontype;
		}
		
		[JoinOuter()]
		[JoinLinkage("ImportReferenceKey", "ImportRecordId")]
		[JoinTableReference("sqlariexp")]
		[JoinIdentity("Expenditure_AriExp")]
		public TrlCore_SqlTable_AriExp JoinOuter_AriExp() {
			// This is an outer join, so expenditure rows without a matching ImportRecordId are
			// kept. JoinSearchTables calls it only under Aristotle conversion on the primary
			// database.
			if (sqlariexp != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlariexp = new TrlCore_SqlTable_AriExp(context);
			JoinOuter(47151, this.sqlariexp, this.ImportReferenceKey, this.sqlariexp.ImportRecordId);
			return sqlariexp;
		}
		
		[AutoUpdate]
		[JoinOuter()]
		[JoinLinkage("ElectionId", "ElectionId")]
		[JoinTableReference("sqlelection")]
		[JoinIdentity("Expenditure_Election")]
		public TrlCore_SqlTable_Election JoinOuter_Election() {
			// An outer join keeps expenditures that have no election.
			if (sqlelection != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlelection = new TrlCore_SqlTable_Election(context);
			JoinOuter(50312, this.sqlelection, this.ElectionId, this.sqlelection.ElectionId);
			return sqlelection;
		}
		
		[AutoUpdate]
		[JoinOuter()]
		[JoinLinkage("PaymentMethodTypeId", "PaymentMethodTypeId")]
		[JoinTableReference("sqlpaymentmethod")]
		[JoinIdentity("Expenditure_PaymentMethod")]
		public TrlCore_SqlTable_PaymentMethodType JoinOuter_PaymentMethod() {
			// An outer join keeps expenditures whose payment method has no match.
			if (sqlpaymentmethod != null) {
				throw new ExtCore_Exception("redundant join request");
			}
			sqlpaymentmethod = new TrlCore_SqlTable_PaymentMethodType(context);
			JoinOuter(51442, this.sqlpaymentmethod, this.PaymentMethodTypeId, this.sqlpaymentmethod.PaymentMethodTypeId);
			return sqlpaymentmethod;
		}
		
		public override void JoinSearchTables() {
			// The order matters. Join_Invoice must run before the sqlinvoice calls and
			// Join_MemoPayee before sqlpayeeMemo.JoinOuter_ZipCode, because those lines use the
			// fields the earlier joins set. Calling this method twice throws at the first repeated
			// Join.
			Join_Account();
			JoinOuter_Election();
			Join_Invoice();
			// These four joins are made on the invoice table itself, not through this class's
			// Join_ExpenditureCategory and Join_ExpenditureType.
			sqlinvoice.JoinOuter_Candidate();
			sqlinvoice.Join_ExpenditureCategory();
			sqlinvoice.Join_ExpenditureType();
			sqlinvoice.JoinOuter_Event();
			JoinOuter_PaymentMethod();
			Join_MemoPayee();
			sqlpayeeMemo.JoinOuter_ZipCode();
			Join_Transaction();
			// The && operator short-circuits, so sqlcommitteeLogon is read only when this table
			// uses the primary database.
			if (sqldatabase == context.global.sqldatabasePrimary && context.global.sqlcommitteeLogon.AristotleConversion.Data == true) {
				JoinOuter_AriExp();
				sqlpayeeMemo.JoinOuter_AriMaster();
			}
		}
		
		public void LoadRowsForInvoice(ExtCore_SqlConn sqlconn, int intInvoiceId) {
			// Filters on one invoice and orders by ExpenditureId before loading through sqlconn.
			// The filter and order must be set before SqlLoad runs.
			this.AltWhere(this.InvoiceId, "=", intInvoiceId);
			this.SetOrder(this.ExpenditureId);
			this.SqlLoad(sqlconn);
		}
		
		public void LoadRowsForInvoice_EthicMemo(ExtCore_SqlConn sqlconn, int intInvoiceId) {
			this.AltWhere(this.InvoiceId, "=", intInvoiceId);
			// Keeps only memo rows (FECMemoFlag true) of the invoice. LoadRowsForInvoice_Payments
			// below keeps the false rows.
			this.AltWhereAnd(this.FECMemoFlag, "=", true);
			this.SetOrder(this.ExpenditureId);
			this.SqlLoad(sqlconn);
		}
		
		public void LoadRowsForInvoice_Payments(ExtCore_SqlConn sqlconn, int intInvoiceId) {
			this.AltWhere(this.InvoiceId, "=", intInvoiceId);
			// Non-memo rows of the invoice. Together with the memo variant it covers every row
			// whose flag is set.
			this.AltWhereAnd(this.FECMemoFlag, "=", false);
			this.SetOrder(this.ExpenditureId);
			this.SqlLoad(sqlconn);
		}
		
		public void LoadRowsforPayee_EthicMemo(ExtCore_SqlConn sqlconn, int intPayeeID) {
			// Filters by payee instead of invoice. The order is set by assigning strOrder directly
			// rather than through SetOrder.
			this.AltWhere(this.PayeeId, "=", intPayeeID);
			this.AltWhereAnd(this.FECMemoFlag, "=", true);
			this.strOrder = this.ExpenditureId.SqlColName;
			this.SqlLoad(sqlconn);
		}
		
		public void LoadRowsForTransaction(ExtCore_SqlConn sqlconn, int intTransactionKey) {
			// Sets no order, so the rows for the transaction come back in whatever order the base
			// load gives.
			this.AltWhere(this.TransactionId, "=", intTransactionKey);
			this.SqlLoad(sqlconn);
		}
		
		public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm) {
			// The notifying table must have this table's TableId but must be another instance.
			// Otherwise ExtCore_Exception is thrown before anything changes.
			if (sqltable.TableId != this.TableId) {
				throw new ExtCore_Exception();
			}
			if (sqltable == this) {
				throw new ExtCore_Exception();
			}
			// After the guards pass, the current data row is removed, and any bound grid's summary
			// is refreshed.
			this.RemoveCurrentDataRow();
			if (this.GridControl != null) {
				this.GridControl.PrepareSummaryGrid_Refresh();
			}
		}
		
		public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm) {
			bool flgErrorReserved = false;
			// A notification from this same instance is rejected. The cast below throws
			// InvalidCastException if the sender is not an expenditure table.
			if (sqltable == this) {
				throw new ExtCore_Exception();
			}
			TrlCore_SqlTable_Expenditure sqlupdatedtable = (TrlCore_SqlTable_Expenditure) sqltable;
			// Copies the other table's changed values into this one, then calls SetData and
			// refreshes the grid summary if a grid is attached.
			this.CopySelectedIfDifferent(sqltable, true, ref flgErrorReserved);
			this.SetData();
			if (this.GridControl != null) {
				this.GridControl.PrepareSummaryGrid_Refresh();
			}
		}
		
		public string SelectRowsforBankFee(ExtCore_SqlParm sqlparmAccountId) {
			// Builds the SQL without running it. It matches the account parameter and an exact
			// Description of "Bank Service Charge", then returns strSql.
			this.Where(this.PaymentAccountId, "=", sqlparmAccountId);
			this.WhereAnd(this.Description, "=", "Bank Service Charge");
			this.SetSqlSelect();
			return this.strSql;
		}
		
		public string SelectRowsforInvoice(ExtCore_SqlParm sqlparmInvoiceId) {
			this.Where(this.InvoiceId, "=", sqlparmInvoiceId);
			// Returns SQL for one invoice's rows, ordered by date and then ExpenditureId through
			// SetDateSequenceOrder. The same helper is used by SetDefaultListOrder.
			this.SetDateSequenceOrder(this.ExpenditureDate, this.ExpenditureId);
			this.SetSqlSelect();
			return this.strSql;
		}
		
		public string SelectRowsforInvoice_EthicMemo(ExtCore_SqlParm sqlparmInvoiceId) {
			this.Where(this.InvoiceId, "=", sqlparmInvoiceId);
			// Same shape as the payments variant below, but keeps only memo rows and orders by
			// ExpenditureId alone.
			this.WhereAnd(this.FECMemoFlag, "=", true);
			this.strOrder = this.ExpenditureId.SqlColName;
			this.SetSqlSelect();
			return this.strSql;
		}
		
		public string SelectRowsforInvoice_Payments(ExtCore_SqlParm sqlparmInvoiceId) {
			this.Where(this.InvoiceId, "=", sqlparmInvoiceId);
			// Keeps only rows whose FECMemoFlag is false and returns the SQL text without loading
			// anything.
			this.WhereAnd(this.FECMemoFlag, "=", false);
			this.strOrder = this.ExpenditureId.SqlColName;
			this.SetSqlSelect();
			return this.strSql;
		}
		
		public override void SetDefaultListOrder() {
			#pragma warning restore 1591
			// List views order by date and then id through SetDateSequenceOrder. SetDefaultOrder
			// below uses plain SetOrder with the same two columns.
			this.SetDateSequenceOrder(this.ExpenditureDate, this.ExpenditureId);
		}
		
		public override void SetDefaultOrder() {
			#pragma warning restore 1591
			// Default order: ExpenditureDate, then ExpenditureId.
			this.SetOrder(this.ExpenditureDate, this.ExpenditureId);
		}
		
		public override void SetTableInfo() {
			#pragma warning restore 1591
			// The table name, the id 11007 and the view name are fixed here. SqlInitialize is
			// called last, after every property has been assigned.
			TableName = "TB011007";
			TableId = 11007;
			ViewName = "viewExpenditure";
			DisplayName = "Expenditure";
			SymbolicName = "Expenditure";
			TriggersSupplied = true;
			SqlInitialize();
		}
	}
}
