using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
	[AutoUpdate]
	[SqlTable]
	public partial class
	TrlCore_SqlTable_Contribution
		: TrlCore_SqlTable
	{

		/// <summary>
		/// Re-declares the base context with the FenmeDex-specific type so callers of this table get
		/// TrlCore_Context without a cast; it still returns the same object the base holds.
		/// </summary>
		public new TrlCore_Context context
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
		protected ExtCore_DescInteger _ContributionId ;

		public const int _ID_ContributionDate = 10568 ;
		public const string _CL_ContributionDate = "CL010568" ;
		protected ExtCore_DescDateTime _ContributionDate ;

		public const int _ID_ContributionDateShort = 51368 ;
		public const string _CL_ContributionDateShort = "CL051368" ;
		protected ExtCore_DescString _ContributionDateShort ;

		public const int _ID_ContributionYearMonth = 51403 ;
		public const string _CL_ContributionYearMonth = "CL051403" ;
		protected ExtCore_DescString _ContributionYearMonth ;

		public const int _ID_DepositSequence = 10561 ;
		public const string _CL_DepositSequence = "CL010561" ;
		protected ExtCore_DescInteger _DepositSequence ;

		public const int _ID_ContributionDay = 46936 ;
		public const string _CL_ContributionDay = "CL046936" ;
		protected ExtCore_DescInteger _ContributionDay ;

		public const int _ID_ContributionMonth = 46935 ;
		public const string _CL_ContributionMonth = "CL046935" ;
		protected ExtCore_DescInteger _ContributionMonth ;

		public const int _ID_ContributionYear = 46934 ;
		public const string _CL_ContributionYear = "CL046934" ;
		protected ExtCore_DescInteger _ContributionYear ;

		public const int _ID_CreditCardExpiration = 10565 ;
		public const string _CL_CreditCardExpiration = "CL010565" ;
		protected ExtCore_DescDateTime _CreditCardExpiration ;

		public const int _ID_GatewayConfirmMessage = 10564 ;
		public const string _CL_GatewayConfirmMessage = "CL010564" ;
		protected ExtCore_DescString _GatewayConfirmMessage ;

		public const int _ID_CreditCardNumber = 10566 ;
		public const string _CL_CreditCardNumber = "CL010566" ;
		protected ExtCore_DescString _CreditCardNumber ;

		public const int _ID_CreditCardType = 10567 ;
		public const string _CL_CreditCardType = "CL010567" ;
		protected ExtCore_DescString _CreditCardType ;

		public const int _ID_DepositDate = 10570 ;
		public const string _CL_DepositDate = "CL010570" ;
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
		protected ExtCore_DescBool _ExemptLegalServiceFlag ;

		public const int _ID_EarmarkGoingOutPassThroughFlag = 11193 ;
		public const string _CL_EarmarkGoingOutPassThroughFlag = "CL011193" ;
		protected ExtCore_DescBool _EarmarkGoingOutPassThroughFlag ;

		public const int _ID_FlagEarmarkIncoming = 11195 ;
		public const string _CL_FlagEarmarkIncoming = "CL011195" ;
		protected ExtCore_DescBool _FlagEarmarkIncoming ;

		public const int _ID_EarmarkGoingOutFlag = 11194 ;
		public const string _CL_EarmarkGoingOutFlag = "CL011194" ;
		[ColumnDescriptor]
		public ExtCore_DescBool	EarmarkGoingOutFlag	=> _EarmarkGoingOutFlag	??( _EarmarkGoingOutFlag= base.CreateDescBool(_ID_EarmarkGoingOutFlag,	_CL_EarmarkGoingOutFlag,"EarmarkGoingOutFlag")) ;
		protected ExtCore_DescBool _EarmarkGoingOutFlag ;

		public const int _ID_F3LBundleFlag = 11196 ;
		public const string _CL_F3LBundleFlag = "CL011196" ;
		protected ExtCore_DescBool _F3LBundleFlag ;

		public const int _ID_ImportReferenceKey = 8977 ;
		public const string _CL_ImportReferenceKey = "CL008977" ;
		protected ExtCore_DescInteger _ImportReferenceKey ;

		public const int _ID_ImportReferenceString = 11204 ;
		public const string _CL_ImportReferenceString = "CL011204" ;
		protected ExtCore_DescString _ImportReferenceString ;

		public const int _ID_IncludeInDeposit = 10574 ;
		public const string _CL_IncludeInDeposit = "CL010574" ;
		protected ExtCore_DescBool _IncludeInDeposit ;

		public const int _ID_InsufficientFundsFlag = 10575 ;
		public const string _CL_InsufficientFundsFlag = "CL010575" ;
		protected ExtCore_DescBool _InsufficientFundsFlag ;

		public const int _ID_MemoText = 10576 ;
		public const string _CL_MemoText = "CL010576" ;
		protected ExtCore_DescString _MemoText ;

		public const int _ID_NameOnCreditCard = 10577 ;
		public const string _CL_NameOnCreditCard = "CL010577" ;
		protected ExtCore_DescString _NameOnCreditCard ;

		public const int _ID_NonMonetaryDescription = 10578 ;
		public const string _CL_NonMonetaryDescription = "CL010578" ;
		protected ExtCore_DescString _NonMonetaryDescription ;

		public const int _ID_NonMonetaryItemQuantity = 11192 ;
		public const string _CL_NonMonetaryItemQuantity = "CL011192" ;
		protected ExtCore_DescDecimal _NonMonetaryItemQuantity ;

		public const int _ID_NonMonetaryRate = 51073 ;
		public const string _CL_NonMonetaryRate = "CL051073" ;
		protected ExtCore_DescDecimal _NonMonetaryRate ;

		public const int _ID_OriginalLiabilityDate = 10581 ;
		public const string _CL_OriginalLiabilityDate = "CL010581" ;
		protected ExtCore_DescDateTime _OriginalLiabilityDate ;

		public const int _ID_PCRDate = 11185 ;
		public const string _CL_PCRDate = "CL011185" ;
		protected ExtCore_DescDateTime _PCRDate ;

		public const int _ID_PCRNumber = 11201 ;
		public const string _CL_PCRNumber = "CL011201" ;
		protected ExtCore_DescString _PCRNumber ;

		public const int _ID_Reattributed = 10583 ;
		public const string _CL_Reattributed = "CL010583" ;
		protected ExtCore_DescBool _Reattributed ;

		public const int _ID_Redesignated = 10587 ;
		public const string _CL_Redesignated = "CL010587" ;
		protected ExtCore_DescBool _Redesignated ;

		public const int _ID_RedesignatedContribId = 10588 ;
		public const string _CL_RedesignatedContribId = "CL010588" ;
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
		protected ExtCore_DescBool _Reported ;

		public const int _ID_ReturnedCheck = 10592 ;
		public const string _CL_ReturnedCheck = "CL010592" ;
		protected ExtCore_DescBool _ReturnedCheck ;

		public const int _ID_ReturnedCheckContributionId = 10593 ;
		public const string _CL_ReturnedCheckContributionId = "CL010593" ;
		protected ExtCore_DescInteger _ReturnedCheckContributionId ;

		public const int _ID_ReturnedCheckTransactionId = 10594 ;
		public const string _CL_ReturnedCheckTransactionId = "CL010594" ;
		protected ExtCore_DescInteger _ReturnedCheckTransactionId ;

		public const int _ID_SupportOpposeFlag = 10596 ;
		public const string _CL_SupportOpposeFlag = "CL010596" ;
		protected ExtCore_DescBool _SupportOpposeFlag ;

		public const int _ID_ThankYouLetterSent = 11184 ;
		public const string _CL_ThankYouLetterSent = "CL011184" ;
		protected ExtCore_DescBool _ThankYouLetterSent ;

		public const int _ID_ThankYouLetterSentDate = 50587 ;
		public const string _CL_ThankYouLetterSentDate = "CL050587" ;
		protected ExtCore_DescDateTime _ThankYouLetterSentDate ;

		public const int _ID_ThankYouPhoneCallCompleted = 46337 ;
		public const string _CL_ThankYouPhoneCallCompleted = "CL046337" ;
		protected ExtCore_DescBool _ThankYouPhoneCallCompleted ;

		public const int _ID_TransferInId = 11199 ;
		public const string _CL_TransferInId = "CL011199" ;
		protected ExtCore_DescInteger _TransferInId ;

		public const int _ID_AccountFecTypeId = 11197 ;
		public const string _CL_AccountFecTypeId = "CL011197" ;
		protected ExtCore_DescInteger _AccountFecTypeId ;

		public const int _ID_AllocationCount = 46859 ;
		public const string _CL_AllocationCount = "CL046859" ;
		protected ExtCore_DescInteger _AllocationCount ;

		public const int _ID_AllocationFund = 46863 ;
		public const string _CL_AllocationFund = "CL046863" ;
		protected ExtCore_DescString _AllocationFund ;

		public const int _ID_Amount = 10557 ;
		public const string _CL_Amount = "CL010557" ;
		protected ExtCore_DescDecimal _Amount ;

		public const int _ID_AmountAfterRefunds = 10666 ;
		public const string _CL_AmountAfterRefunds = "CL010666" ;
		protected ExtCore_DescDecimal _AmountAfterRefunds ;

		public const int _ID_AmountAllocatedToFunds = 46780 ;
		public const string _CL_AmountAllocatedToFunds = "CL046780" ;
		protected ExtCore_DescDecimal _AmountAllocatedToFunds ;

		public const int _ID_AmountAppliedAgainstPledges = 45939 ;
		public const string _CL_AmountAppliedAgainstPledges = "CL045939" ;
		protected ExtCore_DescDecimal _AmountAppliedAgainstPledges ;

		public const int _ID_AmountDonorOptedGatewayFee = 53386 ;
		public const string _CL_AmountDonorOptedGatewayFee = "CL053386" ;
		protected ExtCore_DescDecimal _AmountDonorOptedGatewayFee ;

		public const int _ID_AmountTaxDeductible = 49763 ;
		public const string _CL_AmountTaxDeductible = "CL049763" ;
		protected ExtCore_DescDecimal _AmountTaxDeductible ;

		public const int _ID_AmountUnallocated = 46862 ;
		public const string _CL_AmountUnallocated = "CL046862" ;
		protected ExtCore_DescDecimal _AmountUnallocated ;

		public const int _ID_BatchCode = 11203 ;
		public const string _CL_BatchCode = "CL011203" ;
		protected ExtCore_DescString _BatchCode ;

		public const int _ID_BillToAddressId = 46159 ;
		public const string _CL_BillToAddressId = "CL046159" ;
		protected ExtCore_DescInteger _BillToAddressId ;

		public const int _ID_BrowserInformation = 50528 ;
		public const string _CL_BrowserInformation = "CL050528" ;
		protected ExtCore_DescString _BrowserInformation ;

		public const int _ID_CandidateXId = 10558 ;
		public const string _CL_CandidateXId = "CL010558" ;
		protected ExtCore_DescInteger _CandidateXId ;

		public const int _ID_CheckNumber = 10559 ;
		public const string _CL_CheckNumber = "CL010559" ;
		protected ExtCore_DescString _CheckNumber ;

		public const int _ID_CommitteeId = 10796 ;
		public const string _CL_CommitteeId = "CL010796" ;
		protected ExtCore_DescInteger _CommitteeId ;

		public const int _ID_ContactId = 10595 ;
		public const string _CL_ContactId = "CL010595" ;
		protected ExtCore_DescInteger _ContactId ;

		public const int _ID_ContributionContactTotalYTD = 50540 ;
		/// <summary>
		/// This identifier and code pair has no field or property in this file.
		/// </summary>
		public const string _CL_ContributionContactTotalYTD = "CL050540" ;

		public const int _ID_ContributionTypeId = 42313 ;
		public const string _CL_ContributionTypeId = "CL042313" ;
		protected ExtCore_DescInteger _ContributionTypeId ;

		public const int _ID_CreditCardId = 50865 ;
		public const string _CL_CreditCardId = "CL050865" ;
		protected ExtCore_DescInteger _CreditCardId ;

		public const int _ID_CtrRedesignationDate = 11187 ;
		public const string _CL_CtrRedesignationDate = "CL011187" ;
		protected ExtCore_DescDateTime _CtrRedesignationDate ;

		public const int _ID_CtrRefundDate = 11186 ;
		public const string _CL_CtrRefundDate = "CL011186" ;
		protected ExtCore_DescDateTime _CtrRefundDate ;

		public const int _ID_DateCreated = 54005 ;
		public const string _CL_DateCreated = "CL054005" ;
		protected ExtCore_DescDateTime _DateCreated ;

		public const int _ID_DateCreatedUTC = 54004 ;
		public const string _CL_DateCreatedUTC = "CL054004" ;
		protected ExtCore_DescDateTime _DateCreatedUTC ;

		public const int _ID_DepositAccountId = 10569 ;
		public const string _CL_DepositAccountId = "CL010569" ;
		protected ExtCore_DescInteger _DepositAccountId ;

		public const int _ID_DepositId = 11200 ;
		public const string _CL_DepositId = "CL011200" ;
		protected ExtCore_DescInteger _DepositId ;

		public const int _ID_Disclosure_ContributionType = 47398 ;
		public const string _CL_Disclosure_ContributionType = "CL047398" ;
		protected ExtCore_DescString _Disclosure_ContributionType ;

		public const int _ID_Disclosure_ContributorType = 47397 ;
		public const string _CL_Disclosure_ContributorType = "CL047397" ;
		protected ExtCore_DescString _Disclosure_ContributorType ;

		public const int _ID_Disclosure_CycleAggregate = 47394 ;
		public const string _CL_Disclosure_CycleAggregate = "CL047394" ;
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
		protected ExtCore_DescString _Disclosure_PaymentMethod ;

		public const int _ID_Disclosure_PeriodAggregate = 47395 ;
		public const string _CL_Disclosure_PeriodAggregate = "CL047395" ;
		protected ExtCore_DescDecimal _Disclosure_PeriodAggregate ;

		public const int _ID_Disclosure_PostElectionAggregate = 54042 ;
		public const string _CL_Disclosure_PostElectionAggregate = "CL054042" ;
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
		protected ExtCore_DescInteger _EventId ;

		public const int _ID_ExportDate = 11205 ;
		public const string _CL_ExportDate = "CL011205" ;
		protected ExtCore_DescDateTime _ExportDate ;

		public const int _ID_ExportFlag = 11206 ;
		public const string _CL_ExportFlag = "CL011206" ;
		protected ExtCore_DescBool _ExportFlag ;

		public const int _ID_F3LBundlerID_ContactId = 42409 ;
		public const string _CL_F3LBundlerID_ContactId = "CL042409" ;
		protected ExtCore_DescInteger _F3LBundlerID_ContactId ;

		public const int _ID_FECMemoFlag = 50670 ;
		public const string _CL_FECMemoFlag = "CL050670" ;
		protected ExtCore_DescBool _FECMemoFlag ;

		public const int _ID_FECRecordNumber = 11202 ;
		public const string _CL_FECRecordNumber = "CL011202" ;
		protected ExtCore_DescString _FECRecordNumber ;

		public const int _ID_ForceItemization = 49680 ;
		public const string _CL_ForceItemization = "CL049680" ;
		protected ExtCore_DescBool _ForceItemization ;

		public const int _ID_ForeignContributionId = 7731 ;
		public const string _CL_ForeignContributionId = "CL007731" ;
		protected ExtCore_DescInteger _ForeignContributionId ;

		public const int _ID_ForeignDatabaseId = 7742 ;
		public const string _CL_ForeignDatabaseId = "CL007742" ;
		protected ExtCore_DescInteger _ForeignDatabaseId ;

		public const int _ID_FriendP2PContactId = 49767 ;
		public const string _CL_FriendP2PContactId = "CL049767" ;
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
		protected ExtCore_DescString _GatewayCustomerRefString ;

		public const int _ID_GatewaySettlementDate = 48116 ;
		public const string _CL_GatewaySettlementDate = "CL048116" ;
		protected ExtCore_DescDateTime _GatewaySettlementDate ;

		public const int _ID_GatewaySubscriptionIDString = 50125 ;
		public const string _CL_GatewaySubscriptionIDString = "CL050125" ;
		protected ExtCore_DescString _GatewaySubscriptionIDString ;

		public const int _ID_GatewayTransactionRefIntegerRETIRED = 48118 ;
		public const string _CL_GatewayTransactionRefIntegerRETIRED = "CL048118" ;
		protected ExtCore_DescInteger _GatewayTransactionRefIntegerRETIRED ;

		public const int _ID_GatewayTransactionRefString = 50124 ;
		public const string _CL_GatewayTransactionRefString = "CL050124" ;
		protected ExtCore_DescString _GatewayTransactionRefString ;

		public const int _ID_Histogram_Amount = 51542 ;
		public const string _CL_Histogram_Amount = "CL051542" ;
		protected ExtCore_DescDecimal _Histogram_Amount ;

		public const int _ID_LineCommand = 46777 ;
		public const string _CL_LineCommand = "CL046777" ;
		/// <summary>
		/// The only private backing field in the class. Derived partial classes cannot reach it
		/// directly and must go through the property.
		/// </summary>
		private ExtCore_DescString _LineCommand ;

		public const int _ID_MarketNotionExtensionTotal = 48887 ;
		public const string _CL_MarketNotionExtensionTotal = "CL048887" ;
		protected ExtCore_DescDecimal _MarketNotionExtensionTotal ;

		public const int _ID_MarketNotionQtyTotal = 45348 ;
		public const string _CL_MarketNotionQtyTotal = "CL045348" ;
		protected ExtCore_DescDecimal _MarketNotionQtyTotal ;

		public const int _ID_MatchingContributionsExpected = 46778 ;
		public const string _CL_MatchingContributionsExpected = "CL046778" ;
		protected ExtCore_DescDecimal _MatchingContributionsExpected ;

		public const int _ID_MatchingContributionsReceived = 46779 ;
		public const string _CL_MatchingContributionsReceived = "CL046779" ;
		protected ExtCore_DescDecimal _MatchingContributionsReceived ;

		public const int _ID_MembershipReconciled = 54141 ;
		public const string _CL_MembershipReconciled = "CL054141" ;
		protected ExtCore_DescBool _MembershipReconciled ;

		public const int _ID_MembershipReconciledNote = 54142 ;
		public const string _CL_MembershipReconciledNote = "CL054142" ;
		protected ExtCore_DescString _MembershipReconciledNote ;

		public const int _ID_MemorialContactId = 46120 ;
		public const string _CL_MemorialContactId = "CL046120" ;
		protected ExtCore_DescInteger _MemorialContactId ;

		public const int _ID_MemorialPerson = 45561 ;
		public const string _CL_MemorialPerson = "CL045561" ;
		protected ExtCore_DescString _MemorialPerson ;

		public const int _ID_MemorialTypeId = 46119 ;
		public const string _CL_MemorialTypeId = "CL046119" ;
		protected ExtCore_DescInteger _MemorialTypeId ;

		public const int _ID_NonMonetaryRelationId = 10579 ;
		public const string _CL_NonMonetaryRelationId = "CL010579" ;
		protected ExtCore_DescInteger _NonMonetaryRelationId ;

		public const int _ID_NonMonetaryTypeId = 10580 ;
		public const string _CL_NonMonetaryTypeId = "CL010580" ;
		protected ExtCore_DescInteger _NonMonetaryTypeId ;

		public const int _ID_NotifyCount = 46860 ;
		public const string _CL_NotifyCount = "CL046860" ;
		protected ExtCore_DescInteger _NotifyCount ;

		public const int _ID_ParentContributionId = 54087 ;
		public const string _CL_ParentContributionId = "CL054087" ;
		protected ExtCore_DescInteger _ParentContributionId ;

		public const int _ID_PartnerCtrId = 11198 ;
		public const string _CL_PartnerCtrId = "CL011198" ;
		protected ExtCore_DescInteger _PartnerCtrId ;

		public const int _ID_PartnerCtrPercentage = 11189 ;
		public const string _CL_PartnerCtrPercentage = "CL011189" ;
		protected ExtCore_DescDecimal _PartnerCtrPercentage ;

		public const int _ID_PaymentMethodId = 10582 ;
		public const string _CL_PaymentMethodId = "CL010582" ;
		protected ExtCore_DescInteger _PaymentMethodId ;

		public const int _ID_PaymentMethodName = 46914 ;
		public const string _CL_PaymentMethodName = "CL046914" ;
		protected ExtCore_DescString _PaymentMethodName ;

		public const int _ID_ReattributedContribId = 10584 ;
		public const string _CL_ReattributedContribId = "CL010584" ;
		protected ExtCore_DescInteger _ReattributedContribId ;

		public const int _ID_Reattribution = 10585 ;
		public const string _CL_Reattribution = "CL010585" ;
		protected ExtCore_DescBool _Reattribution ;

		public const int _ID_ReattributionContribId = 10586 ;
		public const string _CL_ReattributionContribId = "CL010586" ;
		protected ExtCore_DescInteger _ReattributionContribId ;

		public const int _ID_ReattributionDate = 11188 ;
		public const string _CL_ReattributionDate = "CL011188" ;
		protected ExtCore_DescDateTime _ReattributionDate ;

		public const int _ID_RecurrenceType = 56333 ;
		public const string _CL_RecurrenceType = "CL056333" ;
		protected ExtCore_DescString _RecurrenceType ;

		public const int _ID_RecurrenceTypeId = 47343 ;
		public const string _CL_RecurrenceTypeId = "CL047343" ;
		protected ExtCore_DescInteger _RecurrenceTypeId ;

		public const int _ID_RecurringNumberOfPayments = 47374 ;
		public const string _CL_RecurringNumberOfPayments = "CL047374" ;
		protected ExtCore_DescInteger _RecurringNumberOfPayments ;

		public const int _ID_RedesignationContribId = 10590 ;
		public const string _CL_RedesignationContribId = "CL010590" ;
		protected ExtCore_DescInteger _RedesignationContribId ;

		public const int _ID_Refunded = 10665 ;
		public const string _CL_Refunded = "CL010665" ;
		protected ExtCore_DescDecimal _Refunded ;

		public const int _ID_RenewalPayment = 52768 ;
		public const string _CL_RenewalPayment = "CL052768" ;
		protected ExtCore_DescBool _RenewalPayment ;

		public const int _ID_ShipToAddressId = 46160 ;
		public const string _CL_ShipToAddressId = "CL046160" ;
		protected ExtCore_DescInteger _ShipToAddressId ;

		public const int _ID_ShowOnWebTicker = 47341 ;
		public const string _CL_ShowOnWebTicker = "CL047341" ;
		protected ExtCore_DescBool _ShowOnWebTicker ;

		public const int _ID_SoftCreditTotal = 53805 ;
		public const string _CL_SoftCreditTotal = "CL053805" ;
		protected ExtCore_DescDecimal _SoftCreditTotal ;

		public const int _ID_SourceContributionId = 42408 ;
		public const string _CL_SourceContributionId = "CL042408" ;
		protected ExtCore_DescInteger _SourceContributionId ;

		public const int _ID_User001 = 9238 ;
		public const string _CL_User001 = "CL009238" ;
		protected ExtCore_DescString _User001 ;

		public const int _ID_UserDecimal1 = 11191 ;
		public const string _CL_UserDecimal1 = "CL011191" ;
		protected ExtCore_DescDecimal _UserDecimal1 ;

		#endregion







		#region == sqltable associations

		/// <summary>
		/// Associated table objects for joins. They are plain public fields with no initializer, so
		/// each one is null until assigned elsewhere. The Contribution-typed fields point back to
		/// this same table type for reattribution, redesignation and returned-check links.
		/// </summary>
		public TrlCore_SqlTable_Organization sqlorg ;
		public TrlCore_SqlTable_AriCont sqlaricont ;
		public TrlCore_SqlTable_Candidate sqlcandidate ;
		public TrlCore_SqlTable_Committee sqlcommittee ;
		public TrlCore_SqlTable_Contribution sqlcontributionReattributionFrom ;
		public TrlCore_SqlTable_Contribution sqlcontributionReattributionTo ;
		public TrlCore_SqlTable_Contribution sqlcontributionRedesignationFrom ;
		public TrlCore_SqlTable_Contribution sqlcontributionRedesignationTo ;
		public TrlCore_SqlTable_Contribution sqlcontributionReturnedCheck ;
		public TrlCore_SqlTable_Deposit sqldeposit ;
		public TrlCore_SqlTable_Election sqlelection ;
		public TrlCore_SqlTable_Event sqlevent ;
		public TrlCore_SqlTable_MemorialType sqlmemorialtype ;
		public TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype ;
		public TrlCore_SqlTable_PaymentMethod sqlpaymentmethod ;
		public TrlCore_SqlTable_RecurrenceType sqlrecurrencetype ;
		public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetype ;
		public TrlCore_SqlTable_TransferIn sqltransferin ;
		public TrlCore_SqlTable_Voter sqlvoter ;
		public TrlCore_SqlTable_Voter sqlvoter_F3LBundler ;
		public TrlCore_SqlTable_Voter sqlvoterMemorial ;
		public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment ;
		public TrlCore_SqlTable_Legacy_VoterNotion sqlvotermarketingnotion ;

		#endregion
	}
}
