/*
 * Describes the columns of a contribution table as descriptor properties that are built on first
 * use, and adds totals, counts and averages that walk the rows loaded in dtable. Each property
 * creates its ExtCore descriptor through the base class on first get, keeps it in a backing field
 * and returns that same instance afterwards, so settings such as NullAllowed, EntityName or labels
 * are applied once. Virtual columns get their value from a derivation delegate or a derivation
 * string rather than a stored value, and RecurrenceType turns RecurrenceTypeId into text using
 * enumRecurrenceType. The aaa_ methods call GetData for each row index and then read descriptors
 * such as ContributionDate, CommitteeId and AmountAfterRefunds, so they use whatever row state
 * that call leaves.
 */
using System;


using System.Data.SqlClient;


using ExtCore;
using TrlCore;

namespace TrlCore
{
	public partial class TrlCore_SqlTable_Contribution : TrlCore_SqlTable
	{
		/// <summary>
		/// Recurrence type ids of the RecurrenceType table (its seed rows): the "/ Recurring" rows
		/// and the plain (sustaining) rows of each frequency, and One Time Only.
		/// </summary>
		public enum enumRecurrenceType
		{
			/// <summary>
			/// The RecurrenceType switch casts these values to int, so changing one changes which
			/// RecurrenceTypeId maps to which text. Ids not listed here fall to the switch's
			/// default and give empty text.
			/// </summary>
			NonRecurring = 49225,
			RecurringWeekly = 49230,
			RecurringBiWeekly = 49227,
			RecurringMonthly = 49228,
			RecurringQuarterly = 49229,
			RecurringAnnual = 49226,
			/// <summary>
			/// Sustaining values map to text that starts with "sustaining" and Recurring values to
			/// text that starts with "recurring". NonRecurring maps to empty text, the same as an
			/// unknown id.
			/// </summary>
			SustainingWeekly = 49220,
			SustainingBiWeekly = 49221,
			SustainingMonthly = 49222,
			SustainingQuarterly = 49223,
			SustainingAnnual = 49224,
		}


		/// <summary>
		/// Every descriptor getter uses the same pattern. The backing field starts null, and the
		/// first get builds the descriptor from its id, column length and name, then caches it.
		/// Later gets return the cached instance, and settings placed inside the null check run
		/// only on that first get.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger DepositSequence
		{
			get
			{
				if (_DepositSequence == null)
				{  _DepositSequence = base.CreateDescInteger(_ID_DepositSequence,_CL_DepositSequence, "DepositSequence");  }
				return _DepositSequence;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ElectionId
		{
			get
			{
				if (_ElectionId == null)
				{  _ElectionId = base.CreateDescInteger(_ID_ElectionId,_CL_ElectionId, "ElectionId");
					// NullAllowed is set only on the newly created descriptor. Getters without
					// this line, such as DepositSequence or PaymentMethodId, keep whatever
					// CreateDescInteger gives them.
					_ElectionId.NullAllowed=true;
				}
				return _ElectionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger EventId
		{
			get
			{
				if (_EventId == null)
				{  _EventId = base.CreateDescInteger(_ID_EventId,_CL_EventId, "EventId");
					_EventId.NullAllowed=true;
				}
				return _EventId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger F3LBundlerID_ContactId
		{
			get
			{
				if (_F3LBundlerID_ContactId == null)
				{  _F3LBundlerID_ContactId = base.CreateDescInteger(_ID_F3LBundlerID_ContactId,_CL_F3LBundlerID_ContactId, "F3LBundlerID_ContactId");
					_F3LBundlerID_ContactId.NullAllowed=true;
					// Here EntityName equals the descriptor name. Several other getters set an
					// EntityName that differs from their property name, so the two cannot be
					// assumed to match.
					_F3LBundlerID_ContactId.EntityName="F3LBundlerID_ContactId";
				}
				return _F3LBundlerID_ContactId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ForeignContributionId
		{
			get
			{
				if (_ForeignContributionId == null)
				{  _ForeignContributionId = base.CreateDescInteger(_ID_ForeignContributionId,_CL_ForeignContributionId, "ForeignContributionId");
					_ForeignContributionId.NullAllowed=true;
				}
				return _ForeignContributionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ForeignDatabaseId
		{
			get
			{
				if (_ForeignDatabaseId == null)
				{  _ForeignDatabaseId = base.CreateDescInteger(_ID_ForeignDatabaseId,_CL_ForeignDatabaseId, "ForeignDatabaseId");
					_ForeignDatabaseId.NullAllowed=true;
				}
				return _ForeignDatabaseId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger FriendP2PContactId
		{
			get
			{
				if (_FriendP2PContactId == null)
				{  _FriendP2PContactId = base.CreateDescInteger(_ID_FriendP2PContactId,_CL_FriendP2PContactId, "FriendP2PContactId");
					_FriendP2PContactId.NullAllowed=true;
					// The label is built from the global VoterTitle at first get, so a title "X"
					// gives "FriendXId". Because the descriptor is cached, a later change to
					// VoterTitle is not picked up.
					_FriendP2PContactId.DisplayLabel="Friend" + base.context.global.VoterTitle + "Id";
					// Reading FriendP2PContactId here re-enters this getter. That works only
					// because the field was assigned first, so the null check fails and the cached
					// instance comes back. Moving this line above the assignment would recurse
					// without end.
					_FriendP2PContactId.LabelLong=FriendP2PContactId.DisplayLabel;
					_FriendP2PContactId.EntityName="FriendContactId";
				}
				return _FriendP2PContactId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger GatewayTransactionRefIntegerRETIRED
		{
			get
			{
				if (_GatewayTransactionRefIntegerRETIRED == null)
				{  _GatewayTransactionRefIntegerRETIRED = base.CreateDescInteger(_ID_GatewayTransactionRefIntegerRETIRED,_CL_GatewayTransactionRefIntegerRETIRED, "GatewayTransactionRefIntegerRETIRED");
					// The entity name drops the RETIRED suffix that the property name carries.
					_GatewayTransactionRefIntegerRETIRED.EntityName="GatewayTransactionRefInteger";
				}
				return _GatewayTransactionRefIntegerRETIRED;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ImportReferenceKey
		{
			get
			{
				if (_ImportReferenceKey == null)
				{  _ImportReferenceKey = base.CreateDescInteger(_ID_ImportReferenceKey,_CL_ImportReferenceKey, "ImportReferenceKey");
					_ImportReferenceKey.NullAllowed=true;
				}
				return _ImportReferenceKey;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger MemorialContactId
		{
			get
			{
				if (_MemorialContactId == null)
				{  _MemorialContactId = base.CreateDescInteger(_ID_MemorialContactId,_CL_MemorialContactId, "MemorialContactId");
					_MemorialContactId.NullAllowed=true;
				}
				return _MemorialContactId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger MemorialTypeId
		{
			get
			{
				if (_MemorialTypeId == null)
				{  _MemorialTypeId = base.CreateDescInteger(_ID_MemorialTypeId,_CL_MemorialTypeId, "MemorialTypeId");
					_MemorialTypeId.NullAllowed=true;
				}
				return _MemorialTypeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger NonMonetaryRelationId
		{
			get
			{
				if (_NonMonetaryRelationId == null)
				{  _NonMonetaryRelationId = base.CreateDescInteger(_ID_NonMonetaryRelationId,_CL_NonMonetaryRelationId, "NonMonetaryRelationId");
				}
				return _NonMonetaryRelationId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger NonMonetaryTypeId
		{
			get
			{
				if (_NonMonetaryTypeId == null)
				{  _NonMonetaryTypeId = base.CreateDescInteger(_ID_NonMonetaryTypeId,_CL_NonMonetaryTypeId, "NonMonetaryTypeId");
					_NonMonetaryTypeId.NullAllowed=true;
				}
				return _NonMonetaryTypeId;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescInteger NotifyCount
		{
			get
			{
				if (_NotifyCount == null)
				{  _NotifyCount = base.CreateDescInteger(_ID_NotifyCount,_CL_NotifyCount, "NotifyCount", new ExtCore_Delegate_GetDerivation(GetDerivation_NotifyCount));
				_NotifyCount.IsSummable=true;
				}
				return _NotifyCount;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ParentContributionId
		{
			get
			{
				if (_ParentContributionId == null)
				{  _ParentContributionId = base.CreateDescInteger(_ID_ParentContributionId,_CL_ParentContributionId, "ParentContributionId");
					_ParentContributionId.NullAllowed=true;
				}
				return _ParentContributionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger PartnerCtrId
		{
			get
			{
				if (_PartnerCtrId == null)
				{  _PartnerCtrId = base.CreateDescInteger(_ID_PartnerCtrId,_CL_PartnerCtrId, "PartnerCtrId");
					_PartnerCtrId.NullAllowed=true;
				}
				return _PartnerCtrId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger PaymentMethodId
		{
			get
			{
				if (_PaymentMethodId == null)
				{  _PaymentMethodId = base.CreateDescInteger(_ID_PaymentMethodId,_CL_PaymentMethodId, "PaymentMethodId");
				}
				return _PaymentMethodId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ReattributedContribId
		{
			get
			{
				if (_ReattributedContribId == null)
				{  _ReattributedContribId = base.CreateDescInteger(_ID_ReattributedContribId,_CL_ReattributedContribId, "ReattributedContribId");
					_ReattributedContribId.NullAllowed=true;
				}
				return _ReattributedContribId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ReattributionContribId
		{
			get
			{
				if (_ReattributionContribId == null)
				{  _ReattributionContribId = base.CreateDescInteger(_ID_ReattributionContribId,_CL_ReattributionContribId, "ReattributionContribId");
					_ReattributionContribId.NullAllowed=true;
				}
				return _ReattributionContribId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RecurrenceTypeId
		{
			get
			{
				if (_RecurrenceTypeId == null)
				{  _RecurrenceTypeId = base.CreateDescInteger(_ID_RecurrenceTypeId,_CL_RecurrenceTypeId, "RecurrenceTypeId");
					_RecurrenceTypeId.NullAllowed=true;
					// The entity name is RecurringTypeId, not the property name RecurrenceTypeId.
					_RecurrenceTypeId.EntityName="RecurringTypeId";
				}
				return _RecurrenceTypeId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RecurringNumberOfPayments
		{
			get
			{
				if (_RecurringNumberOfPayments == null)
				{  _RecurringNumberOfPayments = base.CreateDescInteger(_ID_RecurringNumberOfPayments,_CL_RecurringNumberOfPayments, "RecurringNumberOfPayments");
				}
				return _RecurringNumberOfPayments;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignatedContribId
		{
			get
			{
				if (_RedesignatedContribId == null)
				{  _RedesignatedContribId = base.CreateDescInteger(_ID_RedesignatedContribId,_CL_RedesignatedContribId, "RedesignatedContribId");
					_RedesignatedContribId.NullAllowed=true;
				}
				return _RedesignatedContribId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger RedesignationContribId
		{
			get
			{
				if (_RedesignationContribId == null)
				{  _RedesignationContribId = base.CreateDescInteger(_ID_RedesignationContribId,_CL_RedesignationContribId, "RedesignationContribId");
					_RedesignationContribId.NullAllowed=true;
				}
				return _RedesignationContribId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ReturnedCheckContributionId
		{
			get
			{
				if (_ReturnedCheckContributionId == null)
				{  _ReturnedCheckContributionId = base.CreateDescInteger(_ID_ReturnedCheckContributionId,_CL_ReturnedCheckContributionId, "ReturnedCheckContributionId");
					_ReturnedCheckContributionId.NullAllowed=true;
					// Both returned-check descriptors use shortened entity names (Contrib,
					// Transact) that differ from their property names.
					_ReturnedCheckContributionId.EntityName="ReturnedCheckContribId";
				}
				return _ReturnedCheckContributionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ReturnedCheckTransactionId
		{
			get
			{
				if (_ReturnedCheckTransactionId == null)
				{  _ReturnedCheckTransactionId = base.CreateDescInteger(_ID_ReturnedCheckTransactionId,_CL_ReturnedCheckTransactionId, "ReturnedCheckTransactionId");
					_ReturnedCheckTransactionId.NullAllowed=true;
					_ReturnedCheckTransactionId.EntityName="ReturnedCheckTransactId";
				}
				return _ReturnedCheckTransactionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger ShipToAddressId
		{
			get
			{
				if (_ShipToAddressId == null)
				{  _ShipToAddressId = base.CreateDescInteger(_ID_ShipToAddressId,_CL_ShipToAddressId, "ShipToAddressId");
					_ShipToAddressId.NullAllowed=true;
				}
				return _ShipToAddressId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger SourceContributionId
		{
			get
			{
				if (_SourceContributionId == null)
				{  _SourceContributionId = base.CreateDescInteger(_ID_SourceContributionId,_CL_SourceContributionId, "SourceContributionId");
				}
				return _SourceContributionId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger TransferInId
		{
			get
			{
				if (_TransferInId == null)
				{  _TransferInId = base.CreateDescInteger(_ID_TransferInId,_CL_TransferInId, "TransferInId");
					_TransferInId.NullAllowed=true;
				}
				return _TransferInId;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString AllocationFund
		{
			get
			{
				// A virtual string of length 255 whose value comes from the
				// GetDerivation_AllocationFund delegate instead of a stored column.
				if (_AllocationFund == null)
				{  _AllocationFund = base.CreateDescString(_ID_AllocationFund,_CL_AllocationFund, "AllocationFund",255, new ExtCore_Delegate_GetDerivation(GetDerivation_AllocationFund));
				}
				return _AllocationFund;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString BatchCode
		{
			get
			{
				if (_BatchCode == null)
				{  _BatchCode = base.CreateDescString(_ID_BatchCode,_CL_BatchCode, "BatchCode",255);
				}
				return _BatchCode;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString BrowserInformation
		{
			get
			{
				if (_BrowserInformation == null)
				{  _BrowserInformation = base.CreateDescString(_ID_BrowserInformation,_CL_BrowserInformation, "BrowserInformation",8000);
				}
				return _BrowserInformation;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString CheckNumber
		{
			get
			{
				if (_CheckNumber == null)
				{  _CheckNumber = base.CreateDescString(_ID_CheckNumber,_CL_CheckNumber, "CheckNumber",100);
				}
				return _CheckNumber;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString ContributionDateShort
		{
			get
			{
				if (_ContributionDateShort == null)
				{  _ContributionDateShort = base.CreateDescString(_ID_ContributionDateShort,_CL_ContributionDateShort, "ContributionDateShort",15, new ExtCore_Delegate_GetDerivation(GetDerivation_ContributionDateShort));
				}
				return _ContributionDateShort;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString ContributionYearMonth
		{
			get
			{
				// The delegate passed here is GetDerivation_ContribYearMonth, whose name differs
				// from the property ContributionYearMonth. The length is 7.
				if (_ContributionYearMonth == null)
				{  _ContributionYearMonth = base.CreateDescString(_ID_ContributionYearMonth,_CL_ContributionYearMonth, "ContributionYearMonth",7, new ExtCore_Delegate_GetDerivation(GetDerivation_ContribYearMonth));
				}
				return _ContributionYearMonth;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString CreditCardNumber
		{
			get
			{
				if (_CreditCardNumber == null)
				{  _CreditCardNumber = base.CreateDescString(_ID_CreditCardNumber,_CL_CreditCardNumber, "CreditCardNumber",19);
				}
				return _CreditCardNumber;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString CreditCardType
		{
			get
			{
				if (_CreditCardType == null)
				{  _CreditCardType = base.CreateDescString(_ID_CreditCardType,_CL_CreditCardType, "CreditCardType",15);
				}
				return _CreditCardType;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString Disclosure_ContributionType
		{
			get
			{
				// The three Disclosure_ virtual columns pass the literal "''" instead of a
				// delegate. This is the same quoted empty text that RecurrenceType uses as its
				// Derivation.
				if (_Disclosure_ContributionType == null)
				{  _Disclosure_ContributionType = base.CreateDescString(_ID_Disclosure_ContributionType,_CL_Disclosure_ContributionType, "Disclosure_ContributionType",255, "''");
				}
				return _Disclosure_ContributionType;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString Disclosure_ContributorType
		{
			get
			{
				if (_Disclosure_ContributorType == null)
				{  _Disclosure_ContributorType = base.CreateDescString(_ID_Disclosure_ContributorType,_CL_Disclosure_ContributorType, "Disclosure_ContributorType",255, "''");
				}
				return _Disclosure_ContributorType;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString Disclosure_PaymentMethod
		{
			get
			{
				if (_Disclosure_PaymentMethod == null)
				{  _Disclosure_PaymentMethod = base.CreateDescString(_ID_Disclosure_PaymentMethod,_CL_Disclosure_PaymentMethod, "Disclosure_PaymentMethod",255, "''");
				}
				return _Disclosure_PaymentMethod;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString EndPointIP
		{
			get
			{
				if (_EndPointIP == null)
				{  _EndPointIP = base.CreateDescString(_ID_EndPointIP,_CL_EndPointIP, "EndPointIP",255);
				}
				return _EndPointIP;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString FECRecordNumber
		{
			get
			{
				if (_FECRecordNumber == null)
				{  _FECRecordNumber = base.CreateDescString(_ID_FECRecordNumber,_CL_FECRecordNumber, "FECRecordNumber",255);
				}
				return _FECRecordNumber;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString GatewayConfirmMessage
		{
			get
			{
				if (_GatewayConfirmMessage == null)
				{  _GatewayConfirmMessage = base.CreateDescString(_ID_GatewayConfirmMessage,_CL_GatewayConfirmMessage, "GatewayConfirmMessage",255);
				}
				return _GatewayConfirmMessage;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString GatewayCustomerRefString
		{
			get
			{
				if (_GatewayCustomerRefString == null)
				{  _GatewayCustomerRefString = base.CreateDescString(_ID_GatewayCustomerRefString,_CL_GatewayCustomerRefString, "GatewayCustomerRefString",100);
				}
				return _GatewayCustomerRefString;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString GatewaySubscriptionIDString
		{
			get
			{
				if (_GatewaySubscriptionIDString == null)
				{  _GatewaySubscriptionIDString = base.CreateDescString(_ID_GatewaySubscriptionIDString,_CL_GatewaySubscriptionIDString, "GatewaySubscriptionIDString",100);
				}
				return _GatewaySubscriptionIDString;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString GatewayTransactionRefString
		{
			get
			{
				if (_GatewayTransactionRefString == null)
				{  _GatewayTransactionRefString = base.CreateDescString(_ID_GatewayTransactionRefString,_CL_GatewayTransactionRefString, "GatewayTransactionRefString",100);
				}
				return _GatewayTransactionRefString;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString ImportReferenceString
		{
			get
			{
				if (_ImportReferenceString == null)
				{  _ImportReferenceString = base.CreateDescString(_ID_ImportReferenceString,_CL_ImportReferenceString, "ImportReferenceString",255);
				}
				return _ImportReferenceString;
			}
		}

		[VirtualColumnDescriptor]
		public override ExtCore_DescString LineCommand
		{
			get
			{
				if (_LineCommand == null)
				{  _LineCommand = base.CreateDescString(_ID_LineCommand,_CL_LineCommand, "LineCommand",255);
					// This override sets a quoted literal as its Derivation, in the same quoted
					// form as the "''" derivations used elsewhere in this class.
					_LineCommand.Derivation="'Open'";
				}
				return _LineCommand;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString MembershipReconciledNote
		{
			get
			{
				if (_MembershipReconciledNote == null)
				{  _MembershipReconciledNote = base.CreateDescString(_ID_MembershipReconciledNote,_CL_MembershipReconciledNote, "MembershipReconciledNote",255);
				}
				return _MembershipReconciledNote;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString MemorialPerson
		{
			get
			{
				if (_MemorialPerson == null)
				{  _MemorialPerson = base.CreateDescString(_ID_MemorialPerson,_CL_MemorialPerson, "MemorialPerson",255, true, false);
				}
				return _MemorialPerson;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString MemoText
		{
			get
			{
				if (_MemoText == null)
				{  _MemoText = base.CreateDescString(_ID_MemoText,_CL_MemoText, "MemoText",255, true, false);
				}
				return _MemoText;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString NameOnCreditCard
		{
			get
			{
				if (_NameOnCreditCard == null)
				{  _NameOnCreditCard = base.CreateDescString(_ID_NameOnCreditCard,_CL_NameOnCreditCard, "NameOnCreditCard",255, true, false);
				}
				return _NameOnCreditCard;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString NonMonetaryDescription
		{
			get
			{
				if (_NonMonetaryDescription == null)
				{  _NonMonetaryDescription = base.CreateDescString(_ID_NonMonetaryDescription,_CL_NonMonetaryDescription, "NonMonetaryDescription",200, true, false);
				}
				return _NonMonetaryDescription;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString PaymentMethodName
		{
			get
			{
				if (_PaymentMethodName == null)
				{  _PaymentMethodName = base.CreateDescString(_ID_PaymentMethodName,_CL_PaymentMethodName, "PaymentMethodName",255, "''");
					// PaymentMethodId is registered as a selection dependency of this virtual
					// name. Reading the PaymentMethodId property here also builds that descriptor
					// if it does not exist yet.
					_PaymentMethodName.RegisterSelectionDependency(PaymentMethodId);
				}
				return _PaymentMethodName;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString PCRNumber
		{
			get
			{
				if (_PCRNumber == null)
				{  _PCRNumber = base.CreateDescString(_ID_PCRNumber,_CL_PCRNumber, "PCRNumber",255);
				}
				return _PCRNumber;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescString RecurrenceType
		{
			get
			{
				if (_RecurrenceType == null)
				{  _RecurrenceType = base.CreateDescString(_ID_RecurrenceType,_CL_RecurrenceType, "RecurrenceType",255);
					// The derivation is quoted empty text, and the text itself is computed by the
					// GetValue delegate below. That delegate reads RecurrenceTypeId, which is why
					// RecurrenceTypeId is registered as a dependency next.
					_RecurrenceType.Derivation="''";
					_RecurrenceType.RegisterSelectionDependency(RecurrenceTypeId);
					// The handler is attached inside the null check, so a newly built descriptor
					// gets one handler from this getter. It switches on the current
					// RecurrenceTypeId.Data: an id of 49228 (RecurringMonthly) yields "recurring
					// monthly", while NonRecurring and any id not in enumRecurrenceType yield
					// empty text.
					_RecurrenceType.GetValue += delegate()
					{   string strReturnValue = "";

		        switch (RecurrenceTypeId.Data)
		        {
		            case (int)enumRecurrenceType.NonRecurring: strReturnValue = ""; break;

		            case (int)enumRecurrenceType.RecurringWeekly: strReturnValue = "recurring weekly"; break;
		            case (int)enumRecurrenceType.RecurringBiWeekly: strReturnValue = "recurring biweekly"; break;
		            case (int)enumRecurrenceType.RecurringMonthly: strReturnValue = "recurring monthly"; break;
		            case (int)enumRecurrenceType.RecurringQuarterly: strReturnValue = "recurring quarterly"; break;
		            case (int)enumRecurrenceType.RecurringAnnual: strReturnValue = "recurring annual"; break;

		            case (int)enumRecurrenceType.SustainingWeekly: strReturnValue = "sustaining weekly"; break;
		            case (int)enumRecurrenceType.SustainingBiWeekly: strReturnValue = "sustaining biweekly"; break;
		            case (int)enumRecurrenceType.SustainingMonthly: strReturnValue = "sustaining monthly"; break;
		            case (int)enumRecurrenceType.SustainingQuarterly: strReturnValue = "sustaining quarterly"; break;
		            case (int)enumRecurrenceType.SustainingAnnual: strReturnValue = "sustaining annual"; break;
		            default: strReturnValue = ""; break;
		        }

						return strReturnValue;
					};
				}
				return _RecurrenceType;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString User001
		{
			get
			{
				// The label comes from globalLabel when it is set. If globalLabel is null, the ?.
				// expression yields null and null is passed as the label.
				if (_User001 == null)
				{  _User001 = base.CreateDescString(_ID_User001,_CL_User001, "User001", context.globalLabel?.Contribution_User001.Label,255, true);
				}
				return _User001;
			}
		}


		/// <summary>
		/// All four constructors pass their arguments unchanged to TrlCore_SqlTable and do nothing
		/// else. The descriptors above are still built only on first property access.
		/// </summary>
		public TrlCore_SqlTable_Contribution(TrlCore_Context context) : base(context) 
		{}
		public TrlCore_SqlTable_Contribution(TrlCore_Context context, bool flgSelect) : base(context,flgSelect)
		{ }
		public TrlCore_SqlTable_Contribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{ }
		public TrlCore_SqlTable_Contribution(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{ }

		/// <summary>
		/// The average is the lifetime total over the lifetime count, and both use the same filters
		/// before being passed to ExtCore_Decimal.Divide with 2 as the last argument. For example,
		/// a total of 300.00 over 4 rows calls Divide(context, 300.00, 4, 2). Each helper walks
		/// every row, so an average makes two passes over dtable.
		/// </summary>
		public decimal aaa_CalcAverageLifetime()
		{
		    decimal decTotal = aaa_CalcTotalLifetime();
		    int intCount = aaa_CalcCountLifetime();
		    return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
		}

		/// <summary>
		/// Pairs aaa_CalcTotalYear and aaa_CalcCountYear for the same intYear, so both sides apply
		/// the same calendar-year and committee filters.
		/// </summary>
		public decimal aaa_CalcAverageYear(int intYear)
		{
		    decimal decTotal = aaa_CalcTotalYear(intYear);
		    int intCount = aaa_CalcCountYear(intYear);
		    return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
		}

		/// <summary>
		/// Pairs aaa_CalcTotalYtd with aaa_CalcCountYtd. The count side reads today's date itself
		/// on each call.
		/// </summary>
		public decimal aaa_CalcAverageYtd(int intYear)
		{
		    decimal decTotal = aaa_CalcTotalYtd(intYear);
		    int intCount = aaa_CalcCountYtd(intYear);
		    return ExtCore_Decimal.Divide(context, decTotal, intCount, 2);
		}

		 /// <summary>
		 /// Counts each loaded row for which GetData(i) returns 0 and that passes the committee
		 /// filter; no date filter applies.
		 /// </summary>
		 public int aaa_CalcCountLifetime()
		{
		    int intReturn = 0;

		    for (int i = 0; i < dtable.Rows.Count; i++)
		    {
		        // The checks below read descriptor Data right after this call, so they see
		        // whatever state it leaves for row i. Rows where it returns anything but 0 are
		        // skipped entirely.
		        if (GetData(i) == 0)
		        {
		            // Committee filter: when CommitteeId is not selected, every row passes; when
		            // it is selected, only rows with CommitteeId.Data equal to 1 count. For
		            // example, rows with committees 1, 2 and 1 give 2 when CommitteeId is selected
		            // and 3 when it is not.
		            if (CommitteeId.Selected == false || CommitteeId.Data == 1)
		            {
		                intReturn++;
		            }
		        }
		    }

		    return intReturn;
		}

		public int aaa_CalcCountYear(int intYear)
		{
		    int intReturn = 0;

		    for (int i = 0; i < dtable.Rows.Count; i++)
		    {
		        if (GetData(i) == 0)
		        {
		            // Only the calendar year of ContributionDate is compared, so month and day
		            // play no part here.
		            if (ContributionDate.Data.Year == intYear)
		            {
		                if (CommitteeId.Selected == false || CommitteeId.Data == 1)
		                {
		                    intReturn++;
		                }
		            }
		        }
		    }

		    return intReturn;
		}

		public int aaa_CalcCountYtd(int intYear)
		{ 
		    // Today's date, without its time, is taken once per call, and rows in intYear dated
		    // after it are left out. For a past intYear every row of that year passes this test,
		    // and for a future intYear every row fails it, giving 0.
		    DateTime dteYtdThrough =  DateTime.Now.Date;
		    int intReturn = 0;

		    for (int i = 0; i < dtable.Rows.Count; i++)
		    {
		        if (GetData(i) == 0)
		        {
		            if (ContributionDate.Data.Year == intYear)
		            {
		                // Comparing Date to Date drops the time of day, so a contribution made
		                // later today still counts.
		                if (ContributionDate.Data.Date <= dteYtdThrough)
		                {
		                    if (CommitteeId.Selected == false || CommitteeId.Data == 1)
		                    {
		                        intReturn++;
		                    }
		                }
		            }
		        }
		    }

        return intReturn;
		}

		public decimal aaa_CalcTotalLifetime()
		{
		    decimal decReturn = 0;

		    for (int i = 0; i < dtable.Rows.Count; i++)
		    {
		        if (GetData(i) == 0)
		        {
		            if (CommitteeId.Selected == false || CommitteeId.Data == 1)
		            {
		                // Adds AmountAfterRefunds for rows that pass the same two filters as
		                // aaa_CalcCountLifetime. The lifetime average therefore divides a total
		                // and a count taken over the same rows.
		                decReturn = decReturn + AmountAfterRefunds.Data;
		            }
		        }
		    }

		    return decReturn;
		}

		public decimal aaa_CalcTotalYear(int intYear)
		{
		    decimal decReturn = 0;

		    for (int i = 0; i < dtable.Rows.Count; i++)
		    {
		        if (GetData(i) == 0)
		        {
		            // Uses the same calendar-year test as aaa_CalcCountYear. Keeping the two in
		            // step keeps aaa_CalcAverageYear consistent.
		            if (ContributionDate.Data.Year == intYear)
		            {
		                if (CommitteeId.Selected == false || CommitteeId.Data == 1)
		                {
		                    decReturn = decReturn + AmountAfterRefunds.Data;
		                }
		            }
		        }
		    }

		    // Returns 0 when no row passes, for example when no rows are loaded or none fall in
		    // intYear.
		    return decReturn;
		}


	} 
} 
