using ExtCore;
using System.Data.SqlClient;

namespace FenmeDex
{
	[AutoUpdate]
	[SqlTable]
	public partial class
	FenmeDex_SqlTable_Contribution
		: FenmeDex_SqlTable
	{

		/// <summary>
		/// Re-declares the base context with the FenmeDex-specific type so callers of this table get
		/// FenmeDex_Context without a cast; it still returns the same object the base holds.
		/// </summary>
		public new FenmeDex_Context context
			=> base.context;

		/// <summary>
		/// Returns the shared _StaticData, so every instance of this table reports the same static
		/// data.
		/// </summary>
		public override
		ExtCore_SqlTableStaticData
		StaticData
		=> _StaticData
		;

		#region == main

		// Legacy columns

		public const int _ID_Legacy_ContributionNoteId = 10563 ;
		/// <summary>
		/// Each column pairs a numeric identifier with a code string: "CL" followed by the
		/// identifier zero-padded to six digits, e.g. 10563 becomes "CL010563". Changing one
		/// without the other breaks the pairing every column here follows.
		/// </summary>
		public const string _CL_Legacy_ContributionNoteId = "CL010563" ;
		 /// <summary>
		 /// Retired columns keep their identifier and code in the attribute but have no public
		 /// accessor and are never passed to a Create call. Their identifiers stay reserved, so new
		 /// columns must not reuse them.
		 /// </summary>
		 [RetiredColumnDescriptor( _ID_Legacy_ContributionNoteId, _CL_Legacy_ContributionNoteId) ]
		protected ExtCore_DescInteger
		Legacy_ContributionNoteId
		;

		public const int _ID_Legacy_PledgeHeaderId = 44278 ;
		public const string _CL_Legacy_PledgeHeaderId = "CL044278" ;
		 [RetiredColumnDescriptor( _ID_Legacy_PledgeHeaderId, _CL_Legacy_PledgeHeaderId) ]
		protected ExtCore_DescInteger
		Legacy_PledgeHeaderId
		;

		public const int _ID_Legacy_PledgeDetailId = 44277 ;
		public const string _CL_Legacy_PledgeDetailId = "CL044277" ;
		 [RetiredColumnDescriptor( _ID_Legacy_PledgeDetailId, _CL_Legacy_PledgeDetailId) ]
		protected ExtCore_DescInteger
		Legacy_PledgeDetailId
		;

		public const int _ID_Legacy_TableSection = 10798 ;
		public const string _CL_Legacy_TableSection = "CL010798" ;
		 [RetiredColumnDescriptor( _ID_Legacy_TableSection, _CL_Legacy_TableSection) ]
		protected ExtCore_DescInteger
		Legacy_TableSection
		;

		public const int _ID_Legacy_TransactionId = 10597 ;
		public const string _CL_Legacy_TransactionId = "CL010597" ;
		 [RetiredColumnDescriptor( _ID_Legacy_TransactionId, _CL_Legacy_TransactionId) ]
		protected ExtCore_DescInteger
		Legacy_TransactionId
		;

		public const int _ID_Legacy_ConduitContributionFlag = 10560 ;
		public const string _CL_Legacy_ConduitContributionFlag = "CL010560" ;
		 [RetiredColumnDescriptor( _ID_Legacy_ConduitContributionFlag, _CL_Legacy_ConduitContributionFlag) ]
		protected ExtCore_DescBool
		Legacy_ConduitContributionFlag
		;

		public const int _ID_Legacy_MiscDecimal2 = 11190 ;
		public const string _CL_Legacy_MiscDecimal2 = "CL011190" ;
		 [RetiredColumnDescriptor( _ID_Legacy_MiscDecimal2, _CL_Legacy_MiscDecimal2) ]
		protected ExtCore_DescDecimal
		Legacy_MiscDecimal2
		;

		public const int _ID_Legacy_DisclosureReportId = 10768 ;
		public const string _CL_Legacy_DisclosureReportId = "CL010768" ;
		 [RetiredColumnDescriptor( _ID_Legacy_DisclosureReportId, _CL_Legacy_DisclosureReportId) ]
		protected ExtCore_DescInteger
		Legacy_DisclosureReportId
		;
#endregion


		#region == descriptors

		/// <summary>
		/// From here each column follows one pattern: the public property creates its descriptor
		/// through the base factory on first read, caches it in the protected field, and returns
		/// the cached one after that. The third argument is the column name, and it normally
		/// matches the property name.
		/// </summary>
		public const int _ID_ContributionId = 10562 ;
		public const string _CL_ContributionId = "CL010562" ;
		/// <summary>
		/// ColumnDescriptor marks a stored column. VirtualColumnDescriptor, used further down,
		/// marks one whose value comes from the SQL expression passed as the last Create argument.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger	ContributionId		=> _ContributionId		??( _ContributionId		= base.CreateDescInteger(_ID_ContributionId,		_CL_ContributionId,		"ContributionId")) ;
		protected ExtCore_DescInteger _ContributionId ;

		public const int _ID_ContributionDate = 10568 ;
		public const string _CL_ContributionDate = "CL010568" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	ContributionDate	=> _ContributionDate	??( _ContributionDate	= base.CreateDescDateTime(_ID_ContributionDate,	_CL_ContributionDate,	"ContributionDate")) ;
		protected ExtCore_DescDateTime _ContributionDate ;

		public const int _ID_ContributionDateShort = 51368 ;
		public const string _CL_ContributionDateShort = "CL051368" ;
		/// <summary>
		/// This virtual column passes no expression, unlike its neighbours, so its value is not
		/// defined here.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescString	ContributionDateShort=> _ContributionDateShort??( _ContributionDateShort= base.CreateDescString(_ID_ContributionDateShort,_CL_ContributionDateShort,"ContributionDateShort")) ;
		protected ExtCore_DescString _ContributionDateShort ;

		public const int _ID_ContributionYearMonth = 51403 ;
		public const string _CL_ContributionYearMonth = "CL051403" ;
		/// <summary>
		/// Derived by calling dbo.DayMonthYear on ContributionDate with 'MonthYear'. Renaming
		/// ContributionDate means updating this SQL text by hand, because the compiler does not
		/// check it.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescString	ContributionYearMonth=> _ContributionYearMonth??( _ContributionYearMonth= base.CreateDescString(_ID_ContributionYearMonth,_CL_ContributionYearMonth,"ContributionYearMonth","dbo.DayMonthYear(ContributionDate, 'MonthYear','')")) ;
		protected ExtCore_DescString _ContributionYearMonth ;

		public const int _ID_DepositSequence = 10561 ;
		public const string _CL_DepositSequence = "CL010561" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	DepositSequence		=> _DepositSequence		??( _DepositSequence	= base.CreateDescInteger(_ID_DepositSequence,		_CL_DepositSequence,	"DepositSequence")) ;
		protected ExtCore_DescInteger _DepositSequence ;

		public const int _ID_ContributionDay = 46936 ;
		public const string _CL_ContributionDay = "CL046936" ;
		/// <summary>
		/// The DAY, MONTH and YEAR columns qualify ContributionDate with the full table name
		/// dbo.FenmeDex_Contribution. The expression depends on that table name as well as the column
		/// name. For a ContributionDate of 2020-03-15 they yield 15, 3 and 2020.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	ContributionDay		=> _ContributionDay		??( _ContributionDay	= base.CreateDescInteger(_ID_ContributionDay,		_CL_ContributionDay,	"ContributionDay",	"DAY(dbo.FenmeDex_Contribution.ContributionDate)")) ;
		protected ExtCore_DescInteger _ContributionDay ;

		public const int _ID_ContributionMonth = 46935 ;
		public const string _CL_ContributionMonth = "CL046935" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	ContributionMonth	=> _ContributionMonth	??( _ContributionMonth	= base.CreateDescInteger(_ID_ContributionMonth,		_CL_ContributionMonth,	"ContributionMonth","MONTH(dbo.FenmeDex_Contribution.ContributionDate)")) ;
		protected ExtCore_DescInteger _ContributionMonth ;

		public const int _ID_ContributionYear = 46934 ;
		public const string _CL_ContributionYear = "CL046934" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger	ContributionYear	=> _ContributionYear	??( _ContributionYear	= base.CreateDescInteger(_ID_ContributionYear,		_CL_ContributionYear,	"ContributionYear",	"YEAR(dbo.FenmeDex_Contribution.ContributionDate)")) ;
		protected ExtCore_DescInteger _ContributionYear ;

		public const int _ID_CreditCardExpiration = 10565 ;
		public const string _CL_CreditCardExpiration = "CL010565" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	CreditCardExpiration=> _CreditCardExpiration??( _CreditCardExpiration= base.CreateDescDateTime(_ID_CreditCardExpiration,_CL_CreditCardExpiration,"CreditCardExpiration")) ;
		protected ExtCore_DescDateTime _CreditCardExpiration ;

		public const int _ID_GatewayConfirmMessage = 10564 ;
		public const string _CL_GatewayConfirmMessage = "CL010564" ;
		[ColumnDescriptor]
		public ExtCore_DescString	GatewayConfirmMessage=> _GatewayConfirmMessage??( _GatewayConfirmMessage= base.CreateDescString(_ID_GatewayConfirmMessage,_CL_GatewayConfirmMessage,"GatewayConfirmMessage")) ;
		protected ExtCore_DescString _GatewayConfirmMessage ;

		public const int _ID_CreditCardNumber = 10566 ;
		public const string _CL_CreditCardNumber = "CL010566" ;
		[ColumnDescriptor]
		public ExtCore_DescString	CreditCardNumber	=> _CreditCardNumber	??( _CreditCardNumber	= base.CreateDescString(_ID_CreditCardNumber,		_CL_CreditCardNumber,	"CreditCardNumber")) ;
		protected ExtCore_DescString _CreditCardNumber ;

		public const int _ID_CreditCardType = 10567 ;
		public const string _CL_CreditCardType = "CL010567" ;
		[ColumnDescriptor]
		public ExtCore_DescString	CreditCardType		=> _CreditCardType		??( _CreditCardType		= base.CreateDescString(_ID_CreditCardType,			_CL_CreditCardType,		"CreditCardType")) ;
		protected ExtCore_DescString _CreditCardType ;

		public const int _ID_DepositDate = 10570 ;
		public const string _CL_DepositDate = "CL010570" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	DepositDate			=> _DepositDate		??( _DepositDate		= base.CreateDescDateTime(_ID_DepositDate,			_CL_DepositDate,		"DepositDate")) ;
		protected ExtCore_DescDateTime _DepositDate ;

		public const int _ID_Deposited = 10571 ;
		public const string _CL_Deposited = "CL010571" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Deposited				=> _Deposited		??( _Deposited		  	= base.CreateDescBool(_ID_Deposited,			_CL_Deposited,			"Deposited")) ;
		protected ExtCore_DescBool _Deposited ;

		public const int _ID_Anonymous = 51476 ;
		public const string _CL_Anonymous = "CL051476" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Anonymous			=> _Anonymous		??( _Anonymous		  	= base.CreateDescBool(_ID_Anonymous,			_CL_Anonymous,			"Anonymous")) ;
		protected ExtCore_DescBool _Anonymous ;

		public const int _ID_ElectionId = 10572 ;
		public const string _CL_ElectionId = "CL010572" ;
		/// <summary>
		/// ElectionId has an identifier, a code and a backing field but no public property or
		/// attribute, so nothing in this file creates its descriptor.
		/// </summary>
		protected ExtCore_DescInteger _ElectionId ;

		public const int _ID_ExemptLegalServiceFlag = 10573 ;
		public const string _CL_ExemptLegalServiceFlag = "CL010573" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ExemptLegalServiceFlag=> _ExemptLegalServiceFlag??( _ExemptLegalServiceFlag= base.CreateDescBool(_ID_ExemptLegalServiceFlag,_CL_ExemptLegalServiceFlag,"ExemptLegalServiceFlag")) ;
		protected ExtCore_DescBool _ExemptLegalServiceFlag ;

		public const int _ID_EarmarkGoingOutPassThroughFlag = 11193 ;
		public const string _CL_EarmarkGoingOutPassThroughFlag = "CL011193" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	EarmarkGoingOutPassThroughFlag=> _EarmarkGoingOutPassThroughFlag??( _EarmarkGoingOutPassThroughFlag= base.CreateDescBool(_ID_EarmarkGoingOutPassThroughFlag,_CL_EarmarkGoingOutPassThroughFlag,"EarmarkGoingOutPassThroughFlag")) ;
		protected ExtCore_DescBool _EarmarkGoingOutPassThroughFlag ;

		public const int _ID_FlagEarmarkIncoming = 11195 ;
		public const string _CL_FlagEarmarkIncoming = "CL011195" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	FlagEarmarkIncoming	=> _FlagEarmarkIncoming	??( _FlagEarmarkIncoming= base.CreateDescBool(_ID_FlagEarmarkIncoming,	_CL_FlagEarmarkIncoming,"FlagEarmarkIncoming")) ;
		protected ExtCore_DescBool _FlagEarmarkIncoming ;

		public const int _ID_EarmarkGoingOutFlag = 11194 ;
		public const string _CL_EarmarkGoingOutFlag = "CL011194" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	EarmarkGoingOutFlag	=> _EarmarkGoingOutFlag	??( _EarmarkGoingOutFlag= base.CreateDescBool(_ID_EarmarkGoingOutFlag,	_CL_EarmarkGoingOutFlag,"EarmarkGoingOutFlag")) ;
		protected ExtCore_DescBool _EarmarkGoingOutFlag ;

		public const int _ID_F3LBundleFlag = 11196 ;
		public const string _CL_F3LBundleFlag = "CL011196" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	F3LBundleFlag		=> _F3LBundleFlag		??( _F3LBundleFlag		= base.CreateDescBool(_ID_F3LBundleFlag,			_CL_F3LBundleFlag,		"F3LBundleFlag")) ;
		protected ExtCore_DescBool _F3LBundleFlag ;

		public const int _ID_ImportReferenceKey = 8977 ;
		public const string _CL_ImportReferenceKey = "CL008977" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ImportReferenceKey	=> _ImportReferenceKey	??( _ImportReferenceKey	= base.CreateDescInteger(_ID_ImportReferenceKey,	_CL_ImportReferenceKey,	"ImportReferenceKey")) ;
		protected ExtCore_DescInteger _ImportReferenceKey ;

		public const int _ID_ImportReferenceString = 11204 ;
		public const string _CL_ImportReferenceString = "CL011204" ;
		[ColumnDescriptor]
		public ExtCore_DescString	ImportReferenceString=> _ImportReferenceString??( _ImportReferenceString= base.CreateDescString(_ID_ImportReferenceString,_CL_ImportReferenceString,"ImportReferenceString")) ;
		protected ExtCore_DescString _ImportReferenceString ;

		public const int _ID_IncludeInDeposit = 10574 ;
		public const string _CL_IncludeInDeposit = "CL010574" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	IncludeInDeposit	=> _IncludeInDeposit	??( _IncludeInDeposit	= base.CreateDescBool(_ID_IncludeInDeposit,			_CL_IncludeInDeposit,	"IncludeInDeposit")) ;
		protected ExtCore_DescBool _IncludeInDeposit ;

		public const int _ID_InsufficientFundsFlag = 10575 ;
		public const string _CL_InsufficientFundsFlag = "CL010575" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	InsufficientFundsFlag=> _InsufficientFundsFlag??( _InsufficientFundsFlag= base.CreateDescBool(_ID_InsufficientFundsFlag,_CL_InsufficientFundsFlag,"InsufficientFundsFlag")) ;
		protected ExtCore_DescBool _InsufficientFundsFlag ;

		public const int _ID_MemoText = 10576 ;
		public const string _CL_MemoText = "CL010576" ;
		[ColumnDescriptor]
		public ExtCore_DescString	MemoText			=> _MemoText		??( _MemoText			= base.CreateDescString(_ID_MemoText,				_CL_MemoText,			"MemoText")) ;
		protected ExtCore_DescString _MemoText ;

		public const int _ID_NameOnCreditCard = 10577 ;
		public const string _CL_NameOnCreditCard = "CL010577" ;
		[ColumnDescriptor]
		public ExtCore_DescString	NameOnCreditCard	=> _NameOnCreditCard	??( _NameOnCreditCard	= base.CreateDescString(_ID_NameOnCreditCard,		_CL_NameOnCreditCard,	"NameOnCreditCard")) ;
		protected ExtCore_DescString _NameOnCreditCard ;

		public const int _ID_NonMonetaryDescription = 10578 ;
		public const string _CL_NonMonetaryDescription = "CL010578" ;
		[ColumnDescriptor]
		public ExtCore_DescString	NonMonetaryDescription=>_NonMonetaryDescription	??( _NonMonetaryDescription=base.CreateDescString(_ID_NonMonetaryDescription,	_CL_NonMonetaryDescription,		"NonMonetaryDescription")) ;
		protected ExtCore_DescString _NonMonetaryDescription ;

		public const int _ID_NonMonetaryItemQuantity = 11192 ;
		public const string _CL_NonMonetaryItemQuantity = "CL011192" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	NonMonetaryItemQuantity=> _NonMonetaryItemQuantity??( _NonMonetaryItemQuantity= base.CreateDescDecimal(_ID_NonMonetaryItemQuantity,_CL_NonMonetaryItemQuantity,"NonMonetaryItemQuantity")) ;
		protected ExtCore_DescDecimal _NonMonetaryItemQuantity ;

		public const int _ID_NonMonetaryRate = 51073 ;
		public const string _CL_NonMonetaryRate = "CL051073" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	NonMonetaryRate		=> _NonMonetaryRate		??( _NonMonetaryRate	= base.CreateDescDecimal(_ID_NonMonetaryRate,		_CL_NonMonetaryRate,	"NonMonetaryRate")) ;
		protected ExtCore_DescDecimal _NonMonetaryRate ;

		public const int _ID_OriginalLiabilityDate = 10581 ;
		public const string _CL_OriginalLiabilityDate = "CL010581" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	OriginalLiabilityDate=> _OriginalLiabilityDate??( _OriginalLiabilityDate= base.CreateDescDateTime(_ID_OriginalLiabilityDate,_CL_OriginalLiabilityDate,"OriginalLiabilityDate")) ;
		protected ExtCore_DescDateTime _OriginalLiabilityDate ;

		public const int _ID_PCRDate = 11185 ;
		public const string _CL_PCRDate = "CL011185" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	PCRDate				=> _PCRDate				??( _PCRDate			= base.CreateDescDateTime(_ID_PCRDate,				_CL_PCRDate,			"PCRDate")) ;
		protected ExtCore_DescDateTime _PCRDate ;

		public const int _ID_PCRNumber = 11201 ;
		public const string _CL_PCRNumber = "CL011201" ;
		[ColumnDescriptor]
		public ExtCore_DescString	PCRNumber			=> _PCRNumber			??( _PCRNumber			= base.CreateDescString(_ID_PCRNumber,				_CL_PCRNumber,			"PCRNumber")) ;
		protected ExtCore_DescString _PCRNumber ;

		public const int _ID_Reattributed = 10583 ;
		public const string _CL_Reattributed = "CL010583" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Reattributed		=> _Reattributed		??( _Reattributed		= base.CreateDescBool(_ID_Reattributed,				_CL_Reattributed,		"Reattributed")) ;
		protected ExtCore_DescBool _Reattributed ;

		public const int _ID_Redesignated = 10587 ;
		public const string _CL_Redesignated = "CL010587" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Redesignated		=> _Redesignated		??( _Redesignated		= base.CreateDescBool(_ID_Redesignated,				_CL_Redesignated,		"Redesignated")) ;
		protected ExtCore_DescBool _Redesignated ;

		public const int _ID_RedesignatedContribId = 10588 ;
		public const string _CL_RedesignatedContribId = "CL010588" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	RedesignatedContribId=> _RedesignatedContribId??( _RedesignatedContribId= base.CreateDescInteger(_ID_RedesignatedContribId,_CL_RedesignatedContribId,"RedesignatedContribId")) ;
		protected ExtCore_DescInteger _RedesignatedContribId ;

		public const int _ID_Redesignation = 10589 ;
		public const string _CL_Redesignation = "CL010589" ;
		/// <summary>
		/// Redesignation, like ElectionId, declares only its constants and field; it has no
		/// accessor here.
		/// </summary>
		protected ExtCore_DescBool _Redesignation ;

		public const int _ID_Reported = 10591 ;
		public const string _CL_Reported = "CL010591" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Reported			=> _Reported			??( _Reported			= base.CreateDescBool(_ID_Reported,					_CL_Reported,			"Reported")) ;
		protected ExtCore_DescBool _Reported ;

		public const int _ID_ReturnedCheck = 10592 ;
		public const string _CL_ReturnedCheck = "CL010592" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ReturnedCheck		=> _ReturnedCheck		??( _ReturnedCheck		= base.CreateDescBool(_ID_ReturnedCheck,			_CL_ReturnedCheck,		"ReturnedCheck")) ;
		protected ExtCore_DescBool _ReturnedCheck ;

		public const int _ID_ReturnedCheckContributionId = 10593 ;
		public const string _CL_ReturnedCheckContributionId = "CL010593" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ReturnedCheckContributionId=>_ReturnedCheckContributionId??( _ReturnedCheckContributionId=base.CreateDescInteger(_ID_ReturnedCheckContributionId,_CL_ReturnedCheckContributionId,"ReturnedCheckContributionId")) ;
		protected ExtCore_DescInteger _ReturnedCheckContributionId ;

		public const int _ID_ReturnedCheckTransactionId = 10594 ;
		public const string _CL_ReturnedCheckTransactionId = "CL010594" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ReturnedCheckTransactionId=>_ReturnedCheckTransactionId??( _ReturnedCheckTransactionId=base.CreateDescInteger(_ID_ReturnedCheckTransactionId,_CL_ReturnedCheckTransactionId,"ReturnedCheckTransactionId")) ;
		protected ExtCore_DescInteger _ReturnedCheckTransactionId ;

		public const int _ID_SupportOpposeFlag = 10596 ;
		public const string _CL_SupportOpposeFlag = "CL010596" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	SupportOpposeFlag	=> _SupportOpposeFlag	??( _SupportOpposeFlag	= base.CreateDescBool(_ID_SupportOpposeFlag,		_CL_SupportOpposeFlag,	"SupportOpposeFlag")) ;
		protected ExtCore_DescBool _SupportOpposeFlag ;

		public const int _ID_ThankYouLetterSent = 11184 ;
		public const string _CL_ThankYouLetterSent = "CL011184" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ThankYouLetterSent	=> _ThankYouLetterSent	??( _ThankYouLetterSent	= base.CreateDescBool(_ID_ThankYouLetterSent,		_CL_ThankYouLetterSent,	"ThankYouLetterSent")) ;
		protected ExtCore_DescBool _ThankYouLetterSent ;

		public const int _ID_ThankYouLetterSentDate = 50587 ;
		public const string _CL_ThankYouLetterSentDate = "CL050587" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	ThankYouLetterSentDate=> _ThankYouLetterSentDate??( _ThankYouLetterSentDate= base.CreateDescDateTime(_ID_ThankYouLetterSentDate,_CL_ThankYouLetterSentDate,"ThankYouLetterSentDate")) ;
		protected ExtCore_DescDateTime _ThankYouLetterSentDate ;

		public const int _ID_ThankYouPhoneCallCompleted = 46337 ;
		public const string _CL_ThankYouPhoneCallCompleted = "CL046337" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ThankYouPhoneCallCompleted=> _ThankYouPhoneCallCompleted??( _ThankYouPhoneCallCompleted= base.CreateDescBool(_ID_ThankYouPhoneCallCompleted,_CL_ThankYouPhoneCallCompleted,"ThankYouPhoneCallCompleted")) ;
		protected ExtCore_DescBool _ThankYouPhoneCallCompleted ;

		public const int _ID_TransferInId = 11199 ;
		public const string _CL_TransferInId = "CL011199" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	TransferInId		=> _TransferInId		??( _TransferInId		= base.CreateDescInteger(_ID_TransferInId,			_CL_TransferInId,		"TransferInId")) ;
		protected ExtCore_DescInteger _TransferInId ;

		public const int _ID_AccountFecTypeId = 11197 ;
		public const string _CL_AccountFecTypeId = "CL011197" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	AccountFecTypeId	=> _AccountFecTypeId	??( _AccountFecTypeId	= base.CreateDescInteger(_ID_AccountFecTypeId,		_CL_AccountFecTypeId,	"AccountFecTypeId")) ;
		protected ExtCore_DescInteger _AccountFecTypeId ;

		public const int _ID_AllocationCount = 46859 ;
		public const string _CL_AllocationCount = "CL046859" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	AllocationCount		=> _AllocationCount		??( _AllocationCount	= base.CreateDescInteger(_ID_AllocationCount,		_CL_AllocationCount,	"AllocationCount")) ;
		protected ExtCore_DescInteger _AllocationCount ;

		public const int _ID_AllocationFund = 46863 ;
		public const string _CL_AllocationFund = "CL046863" ;
		[ColumnDescriptor]
		public ExtCore_DescString	AllocationFund		=> _AllocationFund		??( _AllocationFund		= base.CreateDescString(_ID_AllocationFund,			_CL_AllocationFund,		"AllocationFund")) ;
		protected ExtCore_DescString _AllocationFund ;

		public const int _ID_Amount = 10557 ;
		public const string _CL_Amount = "CL010557" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	Amount				=> _Amount				??( _Amount				= base.CreateDescDecimal(_ID_Amount,				_CL_Amount,				"Amount")) ;
		protected ExtCore_DescDecimal _Amount ;

		public const int _ID_AmountAfterRefunds = 10666 ;
		public const string _CL_AmountAfterRefunds = "CL010666" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountAfterRefunds	=> _AmountAfterRefunds	??( _AmountAfterRefunds	= base.CreateDescDecimal(_ID_AmountAfterRefunds,	_CL_AmountAfterRefunds,	"AmountAfterRefunds")) ;
		protected ExtCore_DescDecimal _AmountAfterRefunds ;

		public const int _ID_AmountAllocatedToFunds = 46780 ;
		public const string _CL_AmountAllocatedToFunds = "CL046780" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountAllocatedToFunds=> _AmountAllocatedToFunds??( _AmountAllocatedToFunds= base.CreateDescDecimal(_ID_AmountAllocatedToFunds,_CL_AmountAllocatedToFunds,"AmountAllocatedToFunds")) ;
		protected ExtCore_DescDecimal _AmountAllocatedToFunds ;

		public const int _ID_AmountAppliedAgainstPledges = 45939 ;
		public const string _CL_AmountAppliedAgainstPledges = "CL045939" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountAppliedAgainstPledges=>_AmountAppliedAgainstPledges??( _AmountAppliedAgainstPledges=base.CreateDescDecimal(_ID_AmountAppliedAgainstPledges,_CL_AmountAppliedAgainstPledges,"AmountAppliedAgainstPledges")) ;
		protected ExtCore_DescDecimal _AmountAppliedAgainstPledges ;

		public const int _ID_AmountDonorOptedGatewayFee = 53386 ;
		public const string _CL_AmountDonorOptedGatewayFee = "CL053386" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountDonorOptedGatewayFee=>_AmountDonorOptedGatewayFee??( _AmountDonorOptedGatewayFee=base.CreateDescDecimal(_ID_AmountDonorOptedGatewayFee,_CL_AmountDonorOptedGatewayFee,"AmountDonorOptedGatewayFee")) ;
		protected ExtCore_DescDecimal _AmountDonorOptedGatewayFee ;

		public const int _ID_AmountTaxDeductible = 49763 ;
		public const string _CL_AmountTaxDeductible = "CL049763" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountTaxDeductible	=> _AmountTaxDeductible	??( _AmountTaxDeductible= base.CreateDescDecimal(_ID_AmountTaxDeductible,	_CL_AmountTaxDeductible,"AmountTaxDeductible")) ;
		protected ExtCore_DescDecimal _AmountTaxDeductible ;

		public const int _ID_AmountUnallocated = 46862 ;
		public const string _CL_AmountUnallocated = "CL046862" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	AmountUnallocated	=> _AmountUnallocated	??( _AmountUnallocated	= base.CreateDescDecimal(_ID_AmountUnallocated,		_CL_AmountUnallocated,	"AmountUnallocated")) ;
		protected ExtCore_DescDecimal _AmountUnallocated ;

		public const int _ID_BatchCode = 11203 ;
		public const string _CL_BatchCode = "CL011203" ;
		[ColumnDescriptor]
		public ExtCore_DescString	BatchCode			=> _BatchCode			??( _BatchCode			= base.CreateDescString(_ID_BatchCode,				_CL_BatchCode,			"BatchCode")) ;
		protected ExtCore_DescString _BatchCode ;

		public const int _ID_BillToAddressId = 46159 ;
		public const string _CL_BillToAddressId = "CL046159" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	BillToAddressId		=> _BillToAddressId		??( _BillToAddressId	= base.CreateDescInteger(_ID_BillToAddressId,		_CL_BillToAddressId,	"BillToAddressId")) ;
		protected ExtCore_DescInteger _BillToAddressId ;

		public const int _ID_BrowserInformation = 50528 ;
		public const string _CL_BrowserInformation = "CL050528" ;
		[ColumnDescriptor]
		public ExtCore_DescString	BrowserInformation	=> _BrowserInformation	??( _BrowserInformation	= base.CreateDescString(_ID_BrowserInformation,		_CL_BrowserInformation,	"BrowserInformation")) ;
		protected ExtCore_DescString _BrowserInformation ;

		public const int _ID_CandidateXId = 10558 ;
		public const string _CL_CandidateXId = "CL010558" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	CandidateXId		=> _CandidateXId		??( _CandidateXId		= base.CreateDescInteger(_ID_CandidateXId,			_CL_CandidateXId,		"CandidateXId")) ;
		protected ExtCore_DescInteger _CandidateXId ;

		public const int _ID_CheckNumber = 10559 ;
		public const string _CL_CheckNumber = "CL010559" ;
		[ColumnDescriptor]
		public ExtCore_DescString	CheckNumber			=> _CheckNumber			??( _CheckNumber		= base.CreateDescString(_ID_CheckNumber,			_CL_CheckNumber,		"CheckNumber")) ;
		protected ExtCore_DescString _CheckNumber ;

		public const int _ID_CommitteeId = 10796 ;
		public const string _CL_CommitteeId = "CL010796" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	CommitteeId			=> _CommitteeId			??( _CommitteeId		= base.CreateDescInteger(_ID_CommitteeId,			_CL_CommitteeId,		"CommitteeId")) ;
		protected ExtCore_DescInteger _CommitteeId ;

		public const int _ID_ContactId = 10595 ;
		public const string _CL_ContactId = "CL010595" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ContactId			=> _ContactId			??( _ContactId			= base.CreateDescInteger(_ID_ContactId,				_CL_ContactId,			"ContactId")) ;
		protected ExtCore_DescInteger _ContactId ;

		public const int _ID_ContributionContactTotalYTD = 50540 ;
		/// <summary>
		/// This identifier and code pair has no field or property in this file.
		/// </summary>
		public const string _CL_ContributionContactTotalYTD = "CL050540" ;

		public const int _ID_ContributionTypeId = 42313 ;
		public const string _CL_ContributionTypeId = "CL042313" ;
		/// <summary>
		/// The property and the column name are AccountContributionTypeId, while the constants and
		/// the field use ContributionTypeId. Search for both spellings when renaming.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger	AccountContributionTypeId	=> _ContributionTypeId??( _ContributionTypeId= base.CreateDescInteger(_ID_ContributionTypeId,_CL_ContributionTypeId,"AccountContributionTypeId")) ;
		protected ExtCore_DescInteger _ContributionTypeId ;

		public const int _ID_CreditCardId = 50865 ;
		public const string _CL_CreditCardId = "CL050865" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	CreditCardId		=> _CreditCardId		??( _CreditCardId		= base.CreateDescInteger(_ID_CreditCardId,			_CL_CreditCardId,		"CreditCardId")) ;
		protected ExtCore_DescInteger _CreditCardId ;

		public const int _ID_CtrRedesignationDate = 11187 ;
		public const string _CL_CtrRedesignationDate = "CL011187" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	CtrRedesignationDate=> _CtrRedesignationDate??( _CtrRedesignationDate= base.CreateDescDateTime(_ID_CtrRedesignationDate,_CL_CtrRedesignationDate,"CtrRedesignationDate")) ;
		protected ExtCore_DescDateTime _CtrRedesignationDate ;

		public const int _ID_CtrRefundDate = 11186 ;
		public const string _CL_CtrRefundDate = "CL011186" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	CtrRefundDate		=> _CtrRefundDate		??( _CtrRefundDate		= base.CreateDescDateTime(_ID_CtrRefundDate,		_CL_CtrRefundDate,		"CtrRefundDate")) ;
		protected ExtCore_DescDateTime _CtrRefundDate ;

		public const int _ID_DateCreated = 54005 ;
		public const string _CL_DateCreated = "CL054005" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	DateCreated			=> _DateCreated			??( _DateCreated		= base.CreateDescDateTime(_ID_DateCreated,			_CL_DateCreated,		"DateCreated")) ;
		protected ExtCore_DescDateTime _DateCreated ;

		public const int _ID_DateCreatedUTC = 54004 ;
		public const string _CL_DateCreatedUTC = "CL054004" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	DateCreatedUTC		=> _DateCreatedUTC		??( _DateCreatedUTC		= base.CreateDescDateTime(_ID_DateCreatedUTC,		_CL_DateCreatedUTC,		"DateCreatedUTC")) ;
		protected ExtCore_DescDateTime _DateCreatedUTC ;

		public const int _ID_DepositAccountId = 10569 ;
		public const string _CL_DepositAccountId = "CL010569" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	DepositAccountId	=> _DepositAccountId	??( _DepositAccountId	= base.CreateDescInteger(_ID_DepositAccountId,		_CL_DepositAccountId,	"DepositAccountId")) ;
		protected ExtCore_DescInteger _DepositAccountId ;

		public const int _ID_DepositId = 11200 ;
		public const string _CL_DepositId = "CL011200" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	DepositId			=> _DepositId			??( _DepositId			= base.CreateDescInteger(_ID_DepositId,				_CL_DepositId,			"DepositId")) ;
		protected ExtCore_DescInteger _DepositId ;

		public const int _ID_Disclosure_ContributionType = 47398 ;
		public const string _CL_Disclosure_ContributionType = "CL047398" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescString	Disclosure_ContributionType=>_Disclosure_ContributionType??( _Disclosure_ContributionType=base.CreateDescString(_ID_Disclosure_ContributionType,_CL_Disclosure_ContributionType,"Disclosure_ContributionType","''")) ;
		protected ExtCore_DescString _Disclosure_ContributionType ;

		public const int _ID_Disclosure_ContributorType = 47397 ;
		public const string _CL_Disclosure_ContributorType = "CL047397" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescString	Disclosure_ContributorType=>_Disclosure_ContributorType??( _Disclosure_ContributorType=base.CreateDescString(_ID_Disclosure_ContributorType,_CL_Disclosure_ContributorType,"Disclosure_ContributorType","''")) ;
		protected ExtCore_DescString _Disclosure_ContributorType ;

		public const int _ID_Disclosure_CycleAggregate = 47394 ;
		public const string _CL_Disclosure_CycleAggregate = "CL047394" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	Disclosure_CycleAggregate=>_Disclosure_CycleAggregate??( _Disclosure_CycleAggregate=base.CreateDescDecimal(_ID_Disclosure_CycleAggregate,_CL_Disclosure_CycleAggregate,"Disclosure_CycleAggregate","0")) ;
		protected ExtCore_DescDecimal _Disclosure_CycleAggregate ;

		public const int _ID_Disclosure_Itemized = 47396 ;
		public const string _CL_Disclosure_Itemized = "CL047396" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescBool	Disclosure_Itemized	=> _Disclosure_Itemized	??( _Disclosure_Itemized= base.CreateDescBool(_ID_Disclosure_Itemized,	_CL_Disclosure_Itemized,"Disclosure_Itemized","0")) ;
		protected ExtCore_DescBool _Disclosure_Itemized ;

		public const int _ID_Disclosure_Organization = 47401 ;
		public const string _CL_Disclosure_Organization = "CL047401" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescBool	Disclosure_Organization=>_Disclosure_Organization??( _Disclosure_Organization=base.CreateDescBool(_ID_Disclosure_Organization,_CL_Disclosure_Organization,"Disclosure_Organization","0")) ;
		protected ExtCore_DescBool _Disclosure_Organization ;

		public const int _ID_Disclosure_PaymentMethod = 47399 ;
		public const string _CL_Disclosure_PaymentMethod = "CL047399" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescString	Disclosure_PaymentMethod=>_Disclosure_PaymentMethod??( _Disclosure_PaymentMethod=base.CreateDescString(_ID_Disclosure_PaymentMethod,_CL_Disclosure_PaymentMethod,"Disclosure_PaymentMethod","''")) ;
		protected ExtCore_DescString _Disclosure_PaymentMethod ;

		public const int _ID_Disclosure_PeriodAggregate = 47395 ;
		public const string _CL_Disclosure_PeriodAggregate = "CL047395" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	Disclosure_PeriodAggregate=>_Disclosure_PeriodAggregate??( _Disclosure_PeriodAggregate=base.CreateDescDecimal(_ID_Disclosure_PeriodAggregate,_CL_Disclosure_PeriodAggregate,"Disclosure_PeriodAggregate","0")) ;
		protected ExtCore_DescDecimal _Disclosure_PeriodAggregate ;

		public const int _ID_Disclosure_PostElectionAggregate = 54042 ;
		public const string _CL_Disclosure_PostElectionAggregate = "CL054042" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	Disclosure_PostElectionAggregate=>_Disclosure_PostElectionAggregate??( _Disclosure_PostElectionAggregate=base.CreateDescDecimal(_ID_Disclosure_PostElectionAggregate,_CL_Disclosure_PostElectionAggregate,"Disclosure_PostElectionAggregate","0")) ;
		protected ExtCore_DescDecimal _Disclosure_PostElectionAggregate ;

		public const int _ID_Disclosure_Submitted = 47400 ;
		public const string _CL_Disclosure_Submitted = "CL047400" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescBool	Disclosure_Submitted=> _Disclosure_Submitted??( _Disclosure_Submitted = base.CreateDescBool(_ID_Disclosure_Submitted,_CL_Disclosure_Submitted,"Disclosure_Submitted","0")) ;
		protected ExtCore_DescBool _Disclosure_Submitted ;

		public const int _ID_EndPointIP = 8466 ;
		public const string _CL_EndPointIP = "CL008466" ;
		/// <summary>
		/// EndPointIP, like ElectionId, has constants and a field but no accessor.
		/// </summary>
		protected ExtCore_DescString _EndPointIP ;

		public const int _ID_EventId = 42407 ;
		public const string _CL_EventId = "CL042407" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	EventId				=> _EventId				??( _EventId			= base.CreateDescInteger(_ID_EventId,				_CL_EventId,			"EventId")) ;
		protected ExtCore_DescInteger _EventId ;

		public const int _ID_ExportDate = 11205 ;
		public const string _CL_ExportDate = "CL011205" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	ExportDate			=> _ExportDate			??( _ExportDate			= base.CreateDescDateTime(_ID_ExportDate,			_CL_ExportDate,			"ExportDate")) ;
		protected ExtCore_DescDateTime _ExportDate ;

		public const int _ID_ExportFlag = 11206 ;
		public const string _CL_ExportFlag = "CL011206" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ExportFlag			=> _ExportFlag			??( _ExportFlag			= base.CreateDescBool(_ID_ExportFlag,				_CL_ExportFlag,			"ExportFlag")) ;
		protected ExtCore_DescBool _ExportFlag ;

		public const int _ID_F3LBundlerID_ContactId = 42409 ;
		public const string _CL_F3LBundlerID_ContactId = "CL042409" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	F3LBundlerID_ContactId=>_F3LBundlerID_ContactId??( _F3LBundlerID_ContactId=base.CreateDescInteger(_ID_F3LBundlerID_ContactId,_CL_F3LBundlerID_ContactId,"F3LBundlerID_ContactId")) ;
		protected ExtCore_DescInteger _F3LBundlerID_ContactId ;

		public const int _ID_FECMemoFlag = 50670 ;
		public const string _CL_FECMemoFlag = "CL050670" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	FECMemoFlag			=> _FECMemoFlag			??( _FECMemoFlag		= base.CreateDescBool(_ID_FECMemoFlag,				_CL_FECMemoFlag,		"FECMemoFlag")) ;
		protected ExtCore_DescBool _FECMemoFlag ;

		public const int _ID_FECRecordNumber = 11202 ;
		public const string _CL_FECRecordNumber = "CL011202" ;
		[ColumnDescriptor]
		public ExtCore_DescString	FECRecordNumber		=> _FECRecordNumber		??( _FECRecordNumber	= base.CreateDescString(_ID_FECRecordNumber,		_CL_FECRecordNumber,	"FECRecordNumber")) ;
		protected ExtCore_DescString _FECRecordNumber ;

		public const int _ID_ForceItemization = 49680 ;
		public const string _CL_ForceItemization = "CL049680" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ForceItemization	=> _ForceItemization	??( _ForceItemization	= base.CreateDescBool(_ID_ForceItemization,			_CL_ForceItemization,	"ForceItemization")) ;
		protected ExtCore_DescBool _ForceItemization ;

		public const int _ID_ForeignContributionId = 7731 ;
		public const string _CL_ForeignContributionId = "CL007731" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ForeignContributionId=> _ForeignContributionId??( _ForeignContributionId= base.CreateDescInteger(_ID_ForeignContributionId,_CL_ForeignContributionId,"ForeignContributionId")) ;
		protected ExtCore_DescInteger _ForeignContributionId ;

		public const int _ID_ForeignDatabaseId = 7742 ;
		public const string _CL_ForeignDatabaseId = "CL007742" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ForeignDatabaseId	=> _ForeignDatabaseId	??( _ForeignDatabaseId	= base.CreateDescInteger(_ID_ForeignDatabaseId,		_CL_ForeignDatabaseId,	"ForeignDatabaseId")) ;
		protected ExtCore_DescInteger _ForeignDatabaseId ;

		public const int _ID_FriendP2PContactId = 49767 ;
		public const string _CL_FriendP2PContactId = "CL049767" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	FriendP2PContactId	=> _FriendP2PContactId	??( _FriendP2PContactId	= base.CreateDescInteger(_ID_FriendP2PContactId,	_CL_FriendP2PContactId,	"FriendP2PContactId")) ;
		protected ExtCore_DescInteger _FriendP2PContactId ;

		public const int _ID_GatewayCustomerRefInteger = 48117 ;
		public const string _CL_GatewayCustomerRefInteger = "CL048117" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	GatewayCustomerRefInteger
		{
			get
			{
				if (_GatewayCustomerRefInteger == null)
				{
					_GatewayCustomerRefInteger= base.CreateDescInteger(_ID_GatewayCustomerRefInteger,_CL_GatewayCustomerRefInteger,"GatewayCustomerRefInteger");
					// Marks the integer descriptor as a big number. Reverting to the one-line form
					// would drop this flag.
					_GatewayCustomerRefInteger.IsBigNum= true;
				}
				return _GatewayCustomerRefInteger;
			}
		}
		protected ExtCore_DescInteger _GatewayCustomerRefInteger ;

		public const int _ID_GatewayCustomerRefString = 53440 ;
		public const string _CL_GatewayCustomerRefString = "CL053440" ;
		[ColumnDescriptor]
		public ExtCore_DescString	GatewayCustomerRefString=>_GatewayCustomerRefString??( _GatewayCustomerRefString=base.CreateDescString(_ID_GatewayCustomerRefString,_CL_GatewayCustomerRefString,"GatewayCustomerRefString")) ;
		protected ExtCore_DescString _GatewayCustomerRefString ;

		public const int _ID_GatewaySettlementDate = 48116 ;
		public const string _CL_GatewaySettlementDate = "CL048116" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	GatewaySettlementDate=> _GatewaySettlementDate??( _GatewaySettlementDate= base.CreateDescDateTime(_ID_GatewaySettlementDate,_CL_GatewaySettlementDate,"GatewaySettlementDate")) ;
		protected ExtCore_DescDateTime _GatewaySettlementDate ;

		public const int _ID_GatewaySubscriptionIDString = 50125 ;
		public const string _CL_GatewaySubscriptionIDString = "CL050125" ;
		[ColumnDescriptor]
		public ExtCore_DescString	GatewaySubscriptionIDString=>_GatewaySubscriptionIDString??( _GatewaySubscriptionIDString=base.CreateDescString(_ID_GatewaySubscriptionIDString,_CL_GatewaySubscriptionIDString,"GatewaySubscriptionIDString")) ;
		protected ExtCore_DescString _GatewaySubscriptionIDString ;

		public const int _ID_GatewayTransactionRefIntegerRETIRED = 48118 ;
		public const string _CL_GatewayTransactionRefIntegerRETIRED = "CL048118" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	GatewayTransactionRefIntegerRETIRED
		{
			get
			{
				if (_GatewayTransactionRefIntegerRETIRED == null)
				{
					_GatewayTransactionRefIntegerRETIRED=base.CreateDescInteger(_ID_GatewayTransactionRefIntegerRETIRED,_CL_GatewayTransactionRefIntegerRETIRED,"GatewayTransactionRefIntegerRETIRED");
					_GatewayTransactionRefIntegerRETIRED.IsBigNum= true;
				}
				return _GatewayTransactionRefIntegerRETIRED;
			}
		}
		protected ExtCore_DescInteger _GatewayTransactionRefIntegerRETIRED ;

		public const int _ID_GatewayTransactionRefString = 50124 ;
		public const string _CL_GatewayTransactionRefString = "CL050124" ;
		[ColumnDescriptor]
		public ExtCore_DescString	GatewayTransactionRefString=>_GatewayTransactionRefString??( _GatewayTransactionRefString=base.CreateDescString(_ID_GatewayTransactionRefString,_CL_GatewayTransactionRefString,"GatewayTransactionRefString")) ;
		protected ExtCore_DescString _GatewayTransactionRefString ;

		public const int _ID_Histogram_Amount = 51542 ;
		public const string _CL_Histogram_Amount = "CL051542" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal	Histogram_Amount		=> _Histogram_Amount		??( _Histogram_Amount	= base.CreateDescDecimal(_ID_Histogram_Amount,	_CL_Histogram_Amount,"Histogram_Amount")) ;
		protected ExtCore_DescDecimal _Histogram_Amount ;

		public const int _ID_LineCommand = 46777 ;
		public const string _CL_LineCommand = "CL046777" ;
		[ColumnDescriptor]
		public ExtCore_DescString	LineCommand		=> _LineCommand		??( _LineCommand		= base.CreateDescString(_ID_LineCommand,			_CL_LineCommand,		"LineCommand")) ;
		/// <summary>
		/// The only private backing field in the class. Derived partial classes cannot reach it
		/// directly and must go through the property.
		/// </summary>
		private ExtCore_DescString _LineCommand ;

		public const int _ID_MarketNotionExtensionTotal = 48887 ;
		public const string _CL_MarketNotionExtensionTotal = "CL048887" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	MarketNotionExtensionTotal=>_MarketNotionExtensionTotal??( _MarketNotionExtensionTotal=base.CreateDescDecimal(_ID_MarketNotionExtensionTotal,_CL_MarketNotionExtensionTotal,"MarketNotionExtensionTotal")) ;
		protected ExtCore_DescDecimal _MarketNotionExtensionTotal ;

		public const int _ID_MarketNotionQtyTotal = 45348 ;
		public const string _CL_MarketNotionQtyTotal = "CL045348" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	MarketNotionQtyTotal=> _MarketNotionQtyTotal??( _MarketNotionQtyTotal= base.CreateDescDecimal(_ID_MarketNotionQtyTotal,_CL_MarketNotionQtyTotal,"MarketNotionQtyTotal")) ;
		protected ExtCore_DescDecimal _MarketNotionQtyTotal ;

		public const int _ID_MatchingContributionsExpected = 46778 ;
		public const string _CL_MatchingContributionsExpected = "CL046778" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	MatchingContributionsExpected=>_MatchingContributionsExpected??( _MatchingContributionsExpected=base.CreateDescDecimal(_ID_MatchingContributionsExpected,_CL_MatchingContributionsExpected,"MatchingContributionsExpected")) ;
		protected ExtCore_DescDecimal _MatchingContributionsExpected ;

		public const int _ID_MatchingContributionsReceived = 46779 ;
		public const string _CL_MatchingContributionsReceived = "CL046779" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	MatchingContributionsReceived=>_MatchingContributionsReceived??( _MatchingContributionsReceived=base.CreateDescDecimal(_ID_MatchingContributionsReceived,_CL_MatchingContributionsReceived,"MatchingContributionsReceived")) ;
		protected ExtCore_DescDecimal _MatchingContributionsReceived ;

		public const int _ID_MembershipReconciled = 54141 ;
		public const string _CL_MembershipReconciled = "CL054141" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	MembershipReconciled=> _MembershipReconciled??( _MembershipReconciled = base.CreateDescBool(_ID_MembershipReconciled,_CL_MembershipReconciled,"MembershipReconciled")) ;
		protected ExtCore_DescBool _MembershipReconciled ;

		public const int _ID_MembershipReconciledNote = 54142 ;
		public const string _CL_MembershipReconciledNote = "CL054142" ;
		[ColumnDescriptor]
		public ExtCore_DescString	MembershipReconciledNote=>_MembershipReconciledNote??( _MembershipReconciledNote= base.CreateDescString(_ID_MembershipReconciledNote,_CL_MembershipReconciledNote,"MembershipReconciledNote")) ;
		protected ExtCore_DescString _MembershipReconciledNote ;

		public const int _ID_MemorialContactId = 46120 ;
		public const string _CL_MemorialContactId = "CL046120" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	MemorialContactId	=> _MemorialContactId	??( _MemorialContactId	= base.CreateDescInteger(_ID_MemorialContactId,		_CL_MemorialContactId,	"MemorialContactId")) ;
		protected ExtCore_DescInteger _MemorialContactId ;

		public const int _ID_MemorialPerson = 45561 ;
		public const string _CL_MemorialPerson = "CL045561" ;
		[ColumnDescriptor]
		public ExtCore_DescString	MemorialPerson		=> _MemorialPerson		??( _MemorialPerson		= base.CreateDescString(_ID_MemorialPerson,			_CL_MemorialPerson,		"MemorialPerson")) ;
		protected ExtCore_DescString _MemorialPerson ;

		public const int _ID_MemorialTypeId = 46119 ;
		public const string _CL_MemorialTypeId = "CL046119" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	MemorialTypeId		=> _MemorialTypeId		??( _MemorialTypeId		= base.CreateDescInteger(_ID_MemorialTypeId,		_CL_MemorialTypeId,		"MemorialTypeId")) ;
		protected ExtCore_DescInteger _MemorialTypeId ;

		public const int _ID_NonMonetaryRelationId = 10579 ;
		public const string _CL_NonMonetaryRelationId = "CL010579" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	NonMonetaryRelationId=> _NonMonetaryRelationId??( _NonMonetaryRelationId= base.CreateDescInteger(_ID_NonMonetaryRelationId,_CL_NonMonetaryRelationId,"NonMonetaryRelationId")) ;
		protected ExtCore_DescInteger _NonMonetaryRelationId ;

		public const int _ID_NonMonetaryTypeId = 10580 ;
		public const string _CL_NonMonetaryTypeId = "CL010580" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	NonMonetaryTypeId	=> _NonMonetaryTypeId	??( _NonMonetaryTypeId	= base.CreateDescInteger(_ID_NonMonetaryTypeId,		_CL_NonMonetaryTypeId,	"NonMonetaryTypeId")) ;
		protected ExtCore_DescInteger _NonMonetaryTypeId ;

		public const int _ID_NotifyCount = 46860 ;
		public const string _CL_NotifyCount = "CL046860" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	NotifyCount			=> _NotifyCount			??( _NotifyCount		= base.CreateDescInteger(_ID_NotifyCount,			_CL_NotifyCount,		"NotifyCount")) ;
		protected ExtCore_DescInteger _NotifyCount ;

		public const int _ID_ParentContributionId = 54087 ;
		public const string _CL_ParentContributionId = "CL054087" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ParentContributionId=> _ParentContributionId??( _ParentContributionId= base.CreateDescInteger(_ID_ParentContributionId,_CL_ParentContributionId,"ParentContributionId")) ;
		protected ExtCore_DescInteger _ParentContributionId ;

		public const int _ID_PartnerCtrId = 11198 ;
		public const string _CL_PartnerCtrId = "CL011198" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	PartnerCtrId		=> _PartnerCtrId		??( _PartnerCtrId		= base.CreateDescInteger(_ID_PartnerCtrId,			_CL_PartnerCtrId,		"PartnerCtrId")) ;
		protected ExtCore_DescInteger _PartnerCtrId ;

		public const int _ID_PartnerCtrPercentage = 11189 ;
		public const string _CL_PartnerCtrPercentage = "CL011189" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	PartnerCtrPercentage=> _PartnerCtrPercentage??( _PartnerCtrPercentage= base.CreateDescDecimal(_ID_PartnerCtrPercentage,_CL_PartnerCtrPercentage,"PartnerCtrPercentage")) ;
		protected ExtCore_DescDecimal _PartnerCtrPercentage ;

		public const int _ID_PaymentMethodId = 10582 ;
		public const string _CL_PaymentMethodId = "CL010582" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	PaymentMethodId		=> _PaymentMethodId		??( _PaymentMethodId	= base.CreateDescInteger(_ID_PaymentMethodId,		_CL_PaymentMethodId,	"PaymentMethodId")) ;
		protected ExtCore_DescInteger _PaymentMethodId ;

		public const int _ID_PaymentMethodName = 46914 ;
		public const string _CL_PaymentMethodName = "CL046914" ;
		[ColumnDescriptor]
		public ExtCore_DescString	PaymentMethodName	=> _PaymentMethodName	??( _PaymentMethodName	= base.CreateDescString(_ID_PaymentMethodName,		_CL_PaymentMethodName,	"PaymentMethodName")) ;
		protected ExtCore_DescString _PaymentMethodName ;

		public const int _ID_ReattributedContribId = 10584 ;
		public const string _CL_ReattributedContribId = "CL010584" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ReattributedContribId=>_ReattributedContribId??( _ReattributedContribId=base.CreateDescInteger(_ID_ReattributedContribId,_CL_ReattributedContribId,"ReattributedContribId")) ;
		protected ExtCore_DescInteger _ReattributedContribId ;

		public const int _ID_Reattribution = 10585 ;
		public const string _CL_Reattribution = "CL010585" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	Reattribution		=> _Reattribution		??( _Reattribution		= base.CreateDescBool(_ID_Reattribution,			_CL_Reattribution,		"Reattribution")) ;
		protected ExtCore_DescBool _Reattribution ;

		public const int _ID_ReattributionContribId = 10586 ;
		public const string _CL_ReattributionContribId = "CL010586" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ReattributionContribId=>_ReattributionContribId??( _ReattributionContribId=base.CreateDescInteger(_ID_ReattributionContribId,_CL_ReattributionContribId,"ReattributionContribId")) ;
		protected ExtCore_DescInteger _ReattributionContribId ;

		public const int _ID_ReattributionDate = 11188 ;
		public const string _CL_ReattributionDate = "CL011188" ;
		[ColumnDescriptor]
		public ExtCore_DescDateTime	ReattributionDate	=> _ReattributionDate	??( _ReattributionDate	= base.CreateDescDateTime(_ID_ReattributionDate,	_CL_ReattributionDate,	"ReattributionDate")) ;
		protected ExtCore_DescDateTime _ReattributionDate ;

		public const int _ID_RecurrenceType = 56333 ;
		public const string _CL_RecurrenceType = "CL056333" ;
		[VirtualColumnDescriptor]
		public ExtCore_DescString	RecurrenceType=> _RecurrenceType??( _RecurrenceType= base.CreateDescString(_ID_RecurrenceType,_CL_RecurrenceType,"RecurrenceType")) ;
		protected ExtCore_DescString _RecurrenceType ;

		public const int _ID_RecurrenceTypeId = 47343 ;
		public const string _CL_RecurrenceTypeId = "CL047343" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	RecurrenceTypeId	=> _RecurrenceTypeId	??( _RecurrenceTypeId	= base.CreateDescInteger(_ID_RecurrenceTypeId,		_CL_RecurrenceTypeId,	"RecurrenceTypeId")) ;
		protected ExtCore_DescInteger _RecurrenceTypeId ;

		public const int _ID_RecurringNumberOfPayments = 47374 ;
		public const string _CL_RecurringNumberOfPayments = "CL047374" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	RecurringNumberOfPayments=>_RecurringNumberOfPayments??( _RecurringNumberOfPayments=base.CreateDescInteger(_ID_RecurringNumberOfPayments,_CL_RecurringNumberOfPayments,"RecurringNumberOfPayments")) ;
		protected ExtCore_DescInteger _RecurringNumberOfPayments ;

		public const int _ID_RedesignationContribId = 10590 ;
		public const string _CL_RedesignationContribId = "CL010590" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	RedesignationContribId=>_RedesignationContribId??( _RedesignationContribId=base.CreateDescInteger(_ID_RedesignationContribId,_CL_RedesignationContribId,"RedesignationContribId")) ;
		protected ExtCore_DescInteger _RedesignationContribId ;

		public const int _ID_Refunded = 10665 ;
		public const string _CL_Refunded = "CL010665" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	Refunded			=> _Refunded			??( _Refunded			= base.CreateDescDecimal(_ID_Refunded,				_CL_Refunded,			"Refunded")) ;
		protected ExtCore_DescDecimal _Refunded ;

		public const int _ID_RenewalPayment = 52768 ;
		public const string _CL_RenewalPayment = "CL052768" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	RenewalPayment	=> _RenewalPayment??( _RenewalPayment = base.CreateDescBool(_ID_RenewalPayment,_CL_RenewalPayment,"RenewalPayment")) ;
		protected ExtCore_DescBool _RenewalPayment ;

		public const int _ID_ShipToAddressId = 46160 ;
		public const string _CL_ShipToAddressId = "CL046160" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	ShipToAddressId		=> _ShipToAddressId		??( _ShipToAddressId	= base.CreateDescInteger(_ID_ShipToAddressId,		_CL_ShipToAddressId,	"ShipToAddressId")) ;
		protected ExtCore_DescInteger _ShipToAddressId ;

		public const int _ID_ShowOnWebTicker = 47341 ;
		public const string _CL_ShowOnWebTicker = "CL047341" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	ShowOnWebTicker		=> _ShowOnWebTicker		??( _ShowOnWebTicker	= base.CreateDescBool(_ID_ShowOnWebTicker,			_CL_ShowOnWebTicker,	"ShowOnWebTicker")) ;
		protected ExtCore_DescBool _ShowOnWebTicker ;

		public const int _ID_SoftCreditTotal = 53805 ;
		public const string _CL_SoftCreditTotal = "CL053805" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	SoftCreditTotal		=> _SoftCreditTotal		??( _SoftCreditTotal	= base.CreateDescDecimal(_ID_SoftCreditTotal,		_CL_SoftCreditTotal,	"SoftCreditTotal")) ;
		protected ExtCore_DescDecimal _SoftCreditTotal ;

		public const int _ID_SourceContributionId = 42408 ;
		public const string _CL_SourceContributionId = "CL042408" ;
		[ColumnDescriptor]
		public ExtCore_DescInteger	SourceContributionId=>_SourceContributionId??( _SourceContributionId=base.CreateDescInteger(_ID_SourceContributionId,_CL_SourceContributionId,"SourceContributionId")) ;
		protected ExtCore_DescInteger _SourceContributionId ;

		public const int _ID_User001 = 9238 ;
		public const string _CL_User001 = "CL009238" ;
		[ColumnDescriptor]
		public ExtCore_DescString	User001				=> _User001				??( _User001			= base.CreateDescString(_ID_User001,				_CL_User001,			"User001")) ;
		protected ExtCore_DescString _User001 ;

		public const int _ID_UserDecimal1 = 11191 ;
		public const string _CL_UserDecimal1 = "CL011191" ;
		[ColumnDescriptor]
		public ExtCore_DescDecimal	UserDecimal1		=> _UserDecimal1		??( _UserDecimal1		= base.CreateDescDecimal(_ID_UserDecimal1,			_CL_UserDecimal1,		"UserDecimal1")) ;
		protected ExtCore_DescDecimal _UserDecimal1 ;

		#endregion







		#region == sqltable associations

		/// <summary>
		/// Associated table objects for joins. They are plain public fields with no initializer, so
		/// each one is null until assigned elsewhere. The Contribution-typed fields point back to
		/// this same table type for reattribution, redesignation and returned-check links.
		/// </summary>
		public FenmeDex_SqlTable_Organization sqlorg ;
		public FenmeDex_SqlTable_AriCont sqlaricont ;
		public FenmeDex_SqlTable_Candidate sqlcandidate ;
		public FenmeDex_SqlTable_Committee sqlcommittee ;
		public FenmeDex_SqlTable_Contribution sqlcontributionReattributionFrom ;
		public FenmeDex_SqlTable_Contribution sqlcontributionReattributionTo ;
		public FenmeDex_SqlTable_Contribution sqlcontributionRedesignationFrom ;
		public FenmeDex_SqlTable_Contribution sqlcontributionRedesignationTo ;
		public FenmeDex_SqlTable_Contribution sqlcontributionReturnedCheck ;
		public FenmeDex_SqlTable_Deposit sqldeposit ;
		public FenmeDex_SqlTable_Election sqlelection ;
		public FenmeDex_SqlTable_Event sqlevent ;
		public FenmeDex_SqlTable_MemorialType sqlmemorialtype ;
		public FenmeDex_SqlTable_NonMonetaryType sqlnonmonetarytype ;
		public FenmeDex_SqlTable_PaymentMethod sqlpaymentmethod ;
		public FenmeDex_SqlTable_RecurrenceType sqlrecurrencetype ;
		public FenmeDex_SqlTable_EventRecurrenceType sqleventrecurrencetype ;
		public FenmeDex_SqlTable_TransferIn sqltransferin ;
		public FenmeDex_SqlTable_Voter sqlvoter ;
		public FenmeDex_SqlTable_Voter sqlvoter_F3LBundler ;
		public FenmeDex_SqlTable_Voter sqlvoterMemorial ;
		public FenmeDex_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment ;
		public FenmeDex_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion ;

		#endregion
	}
}
