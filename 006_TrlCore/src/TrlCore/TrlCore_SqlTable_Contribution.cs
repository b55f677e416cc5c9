/*
 * Defines the contribution table's column descriptors as lazily created properties, each built by
 * a factory inherited from TrlCore_SqlTable and cached in a backing field. Stored columns carry
 * ColumnDescriptor; computed ones carry VirtualColumnDescriptor and pass a GetDerivation_ method,
 * or for the disclosure aggregates a fixed "0.00" string, in its place. Several getters also set
 * shared fields (descdatetimeProcess, descdecimalAmount, descintegerCommitteeId), so those fields
 * stay unset until the matching property has been read once. Settings read from context.global at
 * creation, such as Developer and VoterTitle, are fixed for the cached descriptor's lifetime.
 */
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable
	{
		#region Column Descriptors
		/// <summary>
		/// Each getter builds its descriptor from the ID and CL backing values plus the column name
		/// on the first read, stores it, and returns that same instance on every later read. Code
		/// that compares descriptors by reference can therefore rely on getting one object per
		/// table instance.
		/// </summary>
		[ColumnDescriptor()] public ExtCore_DescBool EarmarkGoingOutPassThroughFlag { get {
			if(_EarmarkGoingOutPassThroughFlag == null) {
				_EarmarkGoingOutPassThroughFlag = CreateDescBool(_ID_EarmarkGoingOutPassThroughFlag, _CL_EarmarkGoingOutPassThroughFlag, "EarmarkGoingOutPassThroughFlag");
			}
			return _EarmarkGoingOutPassThroughFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ExemptLegalServiceFlag { get {
			if(_ExemptLegalServiceFlag == null) {
				_ExemptLegalServiceFlag = CreateDescBool(_ID_ExemptLegalServiceFlag, _CL_ExemptLegalServiceFlag, "ExemptLegalServiceFlag");
			}
			return _ExemptLegalServiceFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ExportFlag { get {
			if(_ExportFlag == null) {
				_ExportFlag = CreateDescBool(_ID_ExportFlag, _CL_ExportFlag, "ExportFlag");
			}
			return _ExportFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool F3LBundleFlag { get {
			if(_F3LBundleFlag == null) {
				_F3LBundleFlag = CreateDescBool(_ID_F3LBundleFlag, _CL_F3LBundleFlag, "F3LBundleFlag");
			}
			return _F3LBundleFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool FECMemoFlag { get {
			if(_FECMemoFlag == null) {
				_FECMemoFlag = CreateDescBool(_ID_FECMemoFlag, _CL_FECMemoFlag, "FECMemoFlag");
			}
			return _FECMemoFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool FlagEarmarkIncoming { get {
			if(_FlagEarmarkIncoming == null) {
				_FlagEarmarkIncoming = CreateDescBool(_ID_FlagEarmarkIncoming, _CL_FlagEarmarkIncoming, "FlagEarmarkIncoming");
			}
			return _FlagEarmarkIncoming;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ForceItemization { get {
			if(_ForceItemization == null) {
				// Unlike most flags here, this call passes an extra true to CreateDescBool.
				// RenewalPayment, ShowOnWebTicker, ThankYouLetterSent and
				// ThankYouPhoneCallCompleted do the same; what that argument changes is decided
				// inside the factory.
				_ForceItemization = CreateDescBool(_ID_ForceItemization, _CL_ForceItemization, "ForceItemization", true);
			}
			return _ForceItemization;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool IncludeInDeposit { get {
			if(_IncludeInDeposit == null) {
				_IncludeInDeposit = CreateDescBool(_ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit");
			}
			return _IncludeInDeposit;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool InsufficientFundsFlag { get {
			if(_InsufficientFundsFlag == null) {
				_InsufficientFundsFlag = CreateDescBool(_ID_InsufficientFundsFlag, _CL_InsufficientFundsFlag, "InsufficientFundsFlag");
			}
			return _InsufficientFundsFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool MembershipReconciled { get {
			if(_MembershipReconciled == null) {
				_MembershipReconciled = CreateDescBool(_ID_MembershipReconciled, _CL_MembershipReconciled, "MembershipReconciled");
			}
			return _MembershipReconciled;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool Reattributed { get {
			if(_Reattributed == null) {
				_Reattributed = CreateDescBool(_ID_Reattributed, _CL_Reattributed, "Reattributed");
			}
			return _Reattributed;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool Reattribution { get {
			if(_Reattribution == null) {
				_Reattribution = CreateDescBool(_ID_Reattribution, _CL_Reattribution, "Reattribution");
			}
			return _Reattribution;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool Redesignated { get {
			if(_Redesignated == null) {
				_Redesignated = CreateDescBool(_ID_Redesignated, _CL_Redesignated, "Redesignated");
			}
			return _Redesignated;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool Redesignation { get {
			if(_Redesignation == null) {
				_Redesignation = CreateDescBool(_ID_Redesignation, _CL_Redesignation, "Redesignation");
			}
			return _Redesignation;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool RenewalPayment { get {
			if(_RenewalPayment == null) {
				_RenewalPayment = CreateDescBool(_ID_RenewalPayment, _CL_RenewalPayment, "RenewalPayment", true);
			}
			return _RenewalPayment;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool Reported { get {
			if(_Reported == null) {
				_Reported = CreateDescBool(_ID_Reported, _CL_Reported, "Reported");
			}
			return _Reported;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ReturnedCheck { get {
			if(_ReturnedCheck == null) {
				_ReturnedCheck = CreateDescBool(_ID_ReturnedCheck, _CL_ReturnedCheck, "ReturnedCheck");
			}
			return _ReturnedCheck;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ShowOnWebTicker { get {
			if(_ShowOnWebTicker == null) {
				_ShowOnWebTicker = CreateDescBool(_ID_ShowOnWebTicker, _CL_ShowOnWebTicker, "ShowOnWebTicker", true);
			}
			return _ShowOnWebTicker;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool SupportOpposeFlag { get {
			if(_SupportOpposeFlag == null) {
				_SupportOpposeFlag = CreateDescBool(_ID_SupportOpposeFlag, _CL_SupportOpposeFlag, "SupportOpposeFlag");
			}
			return _SupportOpposeFlag;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ThankYouLetterSent { get {
			if(_ThankYouLetterSent == null) {
				_ThankYouLetterSent = CreateDescBool(_ID_ThankYouLetterSent, _CL_ThankYouLetterSent, "ThankYouLetterSent", true);
			}
			return _ThankYouLetterSent;
		}}
		[ColumnDescriptor()] public ExtCore_DescBool ThankYouPhoneCallCompleted { get {
			if(_ThankYouPhoneCallCompleted == null) {
				_ThankYouPhoneCallCompleted = CreateDescBool(_ID_ThankYouPhoneCallCompleted, _CL_ThankYouPhoneCallCompleted, "ThankYouPhoneCallCompleted", true);
			}
			return _ThankYouPhoneCallCompleted;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime ContributionDate { get {
			if(_ContributionDate == null) {
				// The descriptor is assigned to the backing field before its settings are applied,
				// so a re-entrant read of ContributionDate during the following steps gets this
				// object rather than building a second one.
				_ContributionDate = CreateDescDateTime(_ID_ContributionDate, _CL_ContributionDate, "ContributionDate");
				// Besides creating the column, reading this property publishes it as
				// descdatetimeProcess. Anything that reads descdatetimeProcess before
				// ContributionDate has been accessed on this instance sees the field's earlier
				// value.
				descdatetimeProcess = _ContributionDate;
				_ContributionDate.LargeDateTime = true;
				// "g" is the .NET general short date and time pattern, so developers also see the
				// time of day. Because the check runs only at creation, switching the Developer
				// setting afterward leaves an already-built descriptor unchanged.
				if(context.global.Developer) { _ContributionDate.DefaultDisplayFormat = "g"; }
			}
			return _ContributionDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime CreditCardExpiration { get {
			if(_CreditCardExpiration == null) {
				_CreditCardExpiration = CreateDescDateTime(_ID_CreditCardExpiration, _CL_CreditCardExpiration, "CreditCardExpiration");
			}
			return _CreditCardExpiration;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime CtrRedesignationDate { get {
			if(_CtrRedesignationDate == null) {
				_CtrRedesignationDate = CreateDescDateTime(_ID_CtrRedesignationDate, _CL_CtrRedesignationDate, "CtrRedesignationDate");
			}
			return _CtrRedesignationDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime CtrRefundDate { get {
			if(_CtrRefundDate == null) {
				_CtrRefundDate = CreateDescDateTime(_ID_CtrRefundDate, _CL_CtrRefundDate, "CtrRefundDate");
			}
			return _CtrRefundDate;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDateTime DateCreated { get {
			if(_DateCreated == null) {
				// The value is computed by GetDerivation_DateCreated rather than read as a stored
				// column, which is why the property is marked VirtualColumnDescriptor.
				_DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated", GetDerivation_DateCreated);
				_DateCreated.LargeDateTime = true;
				// Registering DateCreatedUTC as a selection dependency reads that property, so
				// creating DateCreated also creates DateCreatedUTC. The dependency is registered
				// because DateCreatedUTC is a real column while DateCreated is not.
				_DateCreated.RegisterSelectionDependency(DateCreatedUTC);
				// Unlike ContributionDate, this always uses "g" whatever the Developer setting is.
				_DateCreated.DefaultDisplayFormat = "g";
			}
			return _DateCreated;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime DateCreatedUTC { get {
			if(_DateCreatedUTC == null) {
				_DateCreatedUTC = CreateDescDateTime(_ID_DateCreatedUTC, _CL_DateCreatedUTC, "DateCreatedUTC");
				_DateCreatedUTC.LargeDateTime = true;
				// Marks the stored value as UTC, which DateCreated relies on when it derives its
				// own value from this column.
				_DateCreatedUTC.IsUtc = true;
				// The default is the SQL Server expression GETUTCDATE() as a string, so the
				// database stamps the creation time rather than the application's clock.
				_DateCreatedUTC.DefaultValue = "GETUTCDATE()";
				_DateCreatedUTC.DefaultDisplayFormat = "g";
				// EntityName is set to empty here; ReattributionDate below shows the other case,
				// where EntityName is given a name that differs from the column name.
				_DateCreatedUTC.EntityName = "";
				// Combined with the database default above, setting SkipWhenCreatingSqlBuilder
				// keeps this column out of the SQL builder, so rows can be written without the
				// application supplying a creation time.
				_DateCreatedUTC.SkipWhenCreatingSqlBuilder = true;
			}
			return _DateCreatedUTC;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime DepositDate { get {
			if(_DepositDate == null) {
				_DepositDate = CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate");
			}
			return _DepositDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime ExportDate { get {
			if(_ExportDate == null) {
				_ExportDate = CreateDescDateTime(_ID_ExportDate, _CL_ExportDate, "ExportDate");
			}
			return _ExportDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime GatewaySettlementDate { get {
			if(_GatewaySettlementDate == null) {
				_GatewaySettlementDate = CreateDescDateTime(_ID_GatewaySettlementDate, _CL_GatewaySettlementDate, "GatewaySettlementDate");
			}
			return _GatewaySettlementDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime OriginalLiabilityDate { get {
			if(_OriginalLiabilityDate == null) {
				_OriginalLiabilityDate = CreateDescDateTime(_ID_OriginalLiabilityDate, _CL_OriginalLiabilityDate, "OriginalLiabilityDate");
			}
			return _OriginalLiabilityDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime PCRDate { get {
			if(_PCRDate == null) {
				_PCRDate = CreateDescDateTime(_ID_PCRDate, _CL_PCRDate, "PCRDate");
			}
			return _PCRDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime ReattributionDate { get {
			if(_ReattributionDate == null) {
				_ReattributionDate = CreateDescDateTime(_ID_ReattributionDate, _CL_ReattributionDate, "ReattributionDate");
				// The entity name "ReattributeDate" differs from the column name
				// "ReattributionDate". Code that maps by entity name must use the shorter
				// spelling.
				_ReattributionDate.EntityName = "ReattributeDate";
			}
			return _ReattributionDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDateTime ThankYouLetterSentDate { get {
			if(_ThankYouLetterSentDate == null) {
				_ThankYouLetterSentDate = CreateDescDateTime(_ID_ThankYouLetterSentDate, _CL_ThankYouLetterSentDate, "ThankYouLetterSentDate");
			}
			return _ThankYouLetterSentDate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal Amount { get {
			if(_Amount == null) {
				// Money columns here pass 2 as the numeric argument; Histogram_Amount passes 0 and
				// PartnerCtrPercentage passes 4, so check the factory before matching one of them
				// to another.
				_Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);
			}
			return _Amount;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal AmountAfterRefunds { get {
			if(_AmountAfterRefunds == null) {
				// The Developer check picks between two factory calls that differ only by a
				// trailing true. The choice is made once, when the descriptor is first built.
				if(context.global.Developer) {
					_AmountAfterRefunds = CreateDescDecimal(_ID_AmountAfterRefunds, _CL_AmountAfterRefunds, "AmountAfterRefunds", 2, true);
				} else {
					_AmountAfterRefunds = CreateDescDecimal(_ID_AmountAfterRefunds, _CL_AmountAfterRefunds, "AmountAfterRefunds", 2);
				}
				// This getter, not the Amount getter, sets descdecimalAmount, so the shared amount
				// field refers to AmountAfterRefunds once this property has been read.
				descdecimalAmount = _AmountAfterRefunds;
			}
			return _AmountAfterRefunds;
		}}
		/// <summary>
		/// Derived columns such as this one take a GetDerivation_ method as their last argument
		/// instead of reading a stored value. AmountAppliedAgainstPledges, AmountUnallocated and
		/// the MarketNotion, Matching and SoftCredit totals follow the same form.
		/// </summary>
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal AmountAllocatedToFunds { get {
			if(_AmountAllocatedToFunds == null) {
				_AmountAllocatedToFunds = CreateDescDecimal(_ID_AmountAllocatedToFunds, _CL_AmountAllocatedToFunds, "AmountAllocatedToFunds", 2, GetDerivation_AmountAllocatedToFunds);
			}
			return _AmountAllocatedToFunds;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal AmountAppliedAgainstPledges { get {
			if(_AmountAppliedAgainstPledges == null) {
				_AmountAppliedAgainstPledges = CreateDescDecimal(_ID_AmountAppliedAgainstPledges, _CL_AmountAppliedAgainstPledges, "AmountAppliedAgainstPledges", 2, GetDerivation_AmountAppliedAgainstPledges);
			}
			return _AmountAppliedAgainstPledges;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal AmountDonorOptedGatewayFee { get {
			if(_AmountDonorOptedGatewayFee == null) {
				_AmountDonorOptedGatewayFee = CreateDescDecimal(_ID_AmountDonorOptedGatewayFee, _CL_AmountDonorOptedGatewayFee, "AmountDonorOptedGatewayFee", 2);
			}
			return _AmountDonorOptedGatewayFee;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal AmountTaxDeductible { get {
			if(_AmountTaxDeductible == null) {
				// This is the only descriptor here built with a second string,
				// "Amount/TaxDeductible", before the numeric argument, along with a trailing true.
				// Its EntityName is then set to "TaxDeductible", which differs from the column
				// name.
				_AmountTaxDeductible = CreateDescDecimal(_ID_AmountTaxDeductible, _CL_AmountTaxDeductible, "AmountTaxDeductible", "Amount/TaxDeductible", 2, true);
				_AmountTaxDeductible.EntityName = "TaxDeductible";
			}
			return _AmountTaxDeductible;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal AmountUnallocated { get {
			if(_AmountUnallocated == null) {
				_AmountUnallocated = CreateDescDecimal(_ID_AmountUnallocated, _CL_AmountUnallocated, "AmountUnallocated", 2, GetDerivation_AmountUnallocated);
			}
			return _AmountUnallocated;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal Disclosure_CycleAggregate { get {
			if(_Disclosure_CycleAggregate == null) {
				// The three disclosure aggregates pass the literal "0.00" where other virtual
				// columns pass a derivation method, so the table itself does not compute them.
				_Disclosure_CycleAggregate = CreateDescDecimal(_ID_Disclosure_CycleAggregate, _CL_Disclosure_CycleAggregate, "Disclosure_CycleAggregate", 2, "0.00");
			}
			return _Disclosure_CycleAggregate;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal Disclosure_PeriodAggregate { get {
			if(_Disclosure_PeriodAggregate == null) {
				_Disclosure_PeriodAggregate = CreateDescDecimal(_ID_Disclosure_PeriodAggregate, _CL_Disclosure_PeriodAggregate, "Disclosure_PeriodAggregate", 2, "0.00");
			}
			return _Disclosure_PeriodAggregate;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal Disclosure_PostElectionAggregate { get {
			if(_Disclosure_PostElectionAggregate == null) {
				_Disclosure_PostElectionAggregate = CreateDescDecimal(_ID_Disclosure_PostElectionAggregate, _CL_Disclosure_PostElectionAggregate, "Disclosure_PostElectionAggregate", 2, "0.00");
			}
			return _Disclosure_PostElectionAggregate;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal Histogram_Amount { get {
			if(_Histogram_Amount == null) {
				// Histogram_Amount passes 0 as the numeric argument, unlike the 2 used by the
				// other amount columns.
				_Histogram_Amount = CreateDescDecimal(_ID_Histogram_Amount, _CL_Histogram_Amount, "Histogram_Amount", 0, GetDerivation_Histogram_Amount);
			}
			return _Histogram_Amount;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal MarketNotionExtensionTotal { get {
			if(_MarketNotionExtensionTotal == null) {
				_MarketNotionExtensionTotal = CreateDescDecimal(_ID_MarketNotionExtensionTotal, _CL_MarketNotionExtensionTotal, "MarketNotionExtensionTotal", 2, GetDerivation_MarketNotionExtensionTotal);
			}
			return _MarketNotionExtensionTotal;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal MarketNotionQtyTotal { get {
			if(_MarketNotionQtyTotal == null) {
				_MarketNotionQtyTotal = CreateDescDecimal(_ID_MarketNotionQtyTotal, _CL_MarketNotionQtyTotal, "MarketNotionQtyTotal", 2, GetDerivation_MarketNotionQtyTotal);
			}
			return _MarketNotionQtyTotal;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal MatchingContributionsExpected { get {
			if(_MatchingContributionsExpected == null) {
				_MatchingContributionsExpected = CreateDescDecimal(_ID_MatchingContributionsExpected, _CL_MatchingContributionsExpected, "MatchingContributionsExpected", 2, GetDerivation_MatchingContributionsExpected);
			}
			return _MatchingContributionsExpected;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal MatchingContributionsReceived { get {
			if(_MatchingContributionsReceived == null) {
				_MatchingContributionsReceived = CreateDescDecimal(_ID_MatchingContributionsReceived, _CL_MatchingContributionsReceived, "MatchingContributionsReceived", 2, GetDerivation_MatchingContributionsReceived);
			}
			return _MatchingContributionsReceived;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal NonMonetaryItemQuantity { get {
			if(_NonMonetaryItemQuantity == null) {
				// No numeric argument is passed here, so the factory's own default applies to the
				// quantity, unlike every other decimal in this table.
				_NonMonetaryItemQuantity = CreateDescDecimal(_ID_NonMonetaryItemQuantity, _CL_NonMonetaryItemQuantity, "NonMonetaryItemQuantity");
			}
			return _NonMonetaryItemQuantity;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal NonMonetaryRate { get {
			if(_NonMonetaryRate == null) {
				_NonMonetaryRate = CreateDescDecimal(_ID_NonMonetaryRate, _CL_NonMonetaryRate, "NonMonetaryRate", 2, GetDerivation_NonMonetaryRate);
			}
			return _NonMonetaryRate;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal PartnerCtrPercentage { get {
			if(_PartnerCtrPercentage == null) {
				// PartnerCtrPercentage passes 4 as the numeric argument, compared with 2 for the
				// currency columns.
				_PartnerCtrPercentage = CreateDescDecimal(_ID_PartnerCtrPercentage, _CL_PartnerCtrPercentage, "PartnerCtrPercentage", 4);
			}
			return _PartnerCtrPercentage;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal Refunded { get {
			if(_Refunded == null) {
				// Same Developer switch as AmountAfterRefunds: the trailing true is passed only
				// for developers, and the first read decides which form is cached. Refunded sets
				// no shared field, unlike AmountAfterRefunds.
				if(context.global.Developer) {
					_Refunded = CreateDescDecimal(_ID_Refunded, _CL_Refunded, "Refunded", 2, true);
				} else {
					_Refunded = CreateDescDecimal(_ID_Refunded, _CL_Refunded, "Refunded", 2);
				}
			}
			return _Refunded;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescDecimal SoftCreditTotal { get {
			if(_SoftCreditTotal == null) {
				_SoftCreditTotal = CreateDescDecimal(_ID_SoftCreditTotal, _CL_SoftCreditTotal, "SoftCreditTotal", 2, GetDerivation_SoftCreditTotal);
			}
			return _SoftCreditTotal;
		}}
		[ColumnDescriptor()] public ExtCore_DescDecimal UserDecimal1 { get {
			if(_UserDecimal1 == null) {
				// The label comes from context.globalLabel through a null-conditional access, so
				// if globalLabel is null the factory gets a null label.
				_UserDecimal1 = CreateDescDecimal(_ID_UserDecimal1, _CL_UserDecimal1, "UserDecimal1", context.globalLabel?.Contribution_User_Dec1.Label);
			}
			return _UserDecimal1;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger AccountFecTypeId { get {
			if(_AccountFecTypeId == null) {
				_AccountFecTypeId = CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId");
			}
			return _AccountFecTypeId;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescInteger AllocationCount { get {
			if(_AllocationCount == null) {
				_AllocationCount = CreateDescInteger(_ID_AllocationCount, _CL_AllocationCount, "AllocationCount", GetDerivation_AllocationCount);
				// Marking the derived count as summable lets it be totalled like the amount
				// columns even though it is an integer.
				_AllocationCount.IsSummable = true;
			}
			return _AllocationCount;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger BillToAddressId { get {
			if(_BillToAddressId == null) {
				_BillToAddressId = CreateDescInteger(_ID_BillToAddressId, _CL_BillToAddressId, "BillToAddressId");
				// BillToAddressId, CandidateXId, CreditCardId, DepositAccountId and DepositId all
				// set NullAllowed, so rows may leave these references empty. ContactId,
				// CommitteeId and ContributionTypeId do not set it.
				_BillToAddressId.NullAllowed = true;
			}
			return _BillToAddressId;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger CandidateXId { get {
			if(_CandidateXId == null) {
				_CandidateXId = CreateDescInteger(_ID_CandidateXId, _CL_CandidateXId, "CandidateXId");
				_CandidateXId.NullAllowed = true;
			}
			return _CandidateXId;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger CommitteeId { get {
			if(_CommitteeId == null) {
				// CommitteeId passes a trailing true to CreateDescInteger, and reading it
				// publishes the descriptor as descintegerCommitteeId, just as ContributionDate
				// publishes descdatetimeProcess.
				_CommitteeId = CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId", true);
				descintegerCommitteeId = _CommitteeId;
			}
			return _CommitteeId;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger ContactId { get {
			if(_ContactId == null) {
				_ContactId = CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");
				// The labels follow the configured voter title: with a title of "Donor" the short
				// label becomes "DonorId" and the long label "Donor Id". The title is read only
				// once, when the descriptor is first built.
				_ContactId.DisplayLabel = context.global.VoterTitle + "Id";
				_ContactId.LabelLong = context.global.VoterTitle + " Id";
			}
			return _ContactId;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescInteger ContributionDay { get {
			if(_ContributionDay == null) {
				// Day, month and year are virtual integers computed by separate
				// GetDerivation_Contrib methods rather than stored.
				_ContributionDay = CreateDescInteger(_ID_ContributionDay, _CL_ContributionDay, "ContributionDay", GetDerivation_ContribDay);
			}
			return _ContributionDay;
		}}
		/// <summary>
		/// IdentityKey marks ContributionId as the row key, and it is built through
		/// CreateDescInteger_Identity rather than the plain integer factory used by every other
		/// integer here.
		/// </summary>
		[IdentityKey()]
		[ColumnDescriptor()] public ExtCore_DescInteger ContributionId { get {
			if(_ContributionId == null) {
				_ContributionId = CreateDescInteger_Identity(_ID_ContributionId, _CL_ContributionId, "ContributionId");
			}
			return _ContributionId;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescInteger ContributionMonth { get {
			if(_ContributionMonth == null) {
				_ContributionMonth = CreateDescInteger(_ID_ContributionMonth, _CL_ContributionMonth, "ContributionMonth", GetDerivation_ContribMonth);
			}
			return _ContributionMonth;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger ContributionTypeId { get {
			if(_ContributionTypeId == null) {
				_ContributionTypeId = CreateDescInteger(_ID_ContributionTypeId, _CL_ContributionTypeId, "ContributionTypeId");
			}
			return _ContributionTypeId;
		}}
		[VirtualColumnDescriptor()] public ExtCore_DescInteger ContributionYear { get {
			if(_ContributionYear == null) {
				_ContributionYear = CreateDescInteger(_ID_ContributionYear, _CL_ContributionYear, "ContributionYear", GetDerivation_ContribYear);
			}
			return _ContributionYear;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger CreditCardId { get {
			if(_CreditCardId == null) {
				_CreditCardId = CreateDescInteger(_ID_CreditCardId, _CL_CreditCardId, "CreditCardId");
				_CreditCardId.NullAllowed = true;
			}
			return _CreditCardId;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger DepositAccountId { get {
			if(_DepositAccountId == null) {
				_DepositAccountId = CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId");
				_DepositAccountId.NullAllowed = true;
			}
			return _DepositAccountId;
		}}
		[ColumnDescriptor()] public ExtCore_DescInteger DepositId { get {
			if(_DepositId == null) {
				_DepositId = CreateDescInteger(_ID_DepositId, _CL_DepositId, "DepositId");
				_DepositId.NullAllowed = true;
			}
			return _DepositId;
		}}
		#endregion // Column Descriptors
	}
} // TrlCore
