/*
 * Describes the columns of one table: each property returns a descriptor for one column, with
 * decimal, integer and string kinds. A descriptor is built the first time its property is read and
 * then kept in a backing field, so every later read returns that same object. Column-specific
 * settings (null allowed, entity name, hidden, summable, size, skip flags) are applied only inside
 * that first build, so they are already in place before any caller sees the descriptor. The class
 * derives from TrlCore_SqlTable and is partial, and it shares its backing fields and the
 * descintegerSalt field with the other parts of the class.
 */
namespace TrlCore
{
  #region SqlTable Committee        
   public partial class TrlCore_SqlTable_Committee:TrlCore_SqlTable
   {
      /// <summary>
      /// Built on the first read only. The EntityName set here ("PACContribLimit") differs from the
      /// column name passed to the factory, so code that looks the column up by entity name must
      /// use "PACContribLimit", not "ContributionLimitPAC". Because the name is set inside the null
      /// check, changing it later on the returned object changes it for every caller that shares
      /// this cached descriptor.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal ContributionLimitPAC { get { if (_ContributionLimitPAC==null) {_ContributionLimitPAC=CreateDescDecimal(_ID_ContributionLimitPAC,_CL_ContributionLimitPAC,"ContributionLimitPAC");_ContributionLimitPAC.EntityName="PACContribLimit";} return _ContributionLimitPAC; } } 
      /// <summary>
      /// A plain decimal descriptor: no extra argument and no setting after creation, unlike
      /// ContributionLimitPAC above and the two Recharge columns below. Every later read returns
      /// the same cached instance.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal FECContributionItemizedLevel { get { if (_FECContributionItemizedLevel==null) {_FECContributionItemizedLevel=CreateDescDecimal(_ID_FECContributionItemizedLevel,_CL_FECContributionItemizedLevel,"FECContributionItemizedLevel");} return _FECContributionItemizedLevel; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal FECExpenseItemizedLevel { get { if (_FECExpenseItemizedLevel==null) {_FECExpenseItemizedLevel=CreateDescDecimal(_ID_FECExpenseItemizedLevel,_CL_FECExpenseItemizedLevel,"FECExpenseItemizedLevel");} return _FECExpenseItemizedLevel; } } 
      /// <summary>
      /// MiscDecimal1 through MiscDecimal4 repeat the same shape, each with its own backing field
      /// and its own _ID_ and _CL_ values. A new column of this kind needs all three of those plus
      /// the matching name string, kept in step.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal MiscDecimal1 { get { if (_MiscDecimal1==null) {_MiscDecimal1=CreateDescDecimal(_ID_MiscDecimal1,_CL_MiscDecimal1,"MiscDecimal1");} return _MiscDecimal1; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal MiscDecimal2 { get { if (_MiscDecimal2==null) {_MiscDecimal2=CreateDescDecimal(_ID_MiscDecimal2,_CL_MiscDecimal2,"MiscDecimal2");} return _MiscDecimal2; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal MiscDecimal3 { get { if (_MiscDecimal3==null) {_MiscDecimal3=CreateDescDecimal(_ID_MiscDecimal3,_CL_MiscDecimal3,"MiscDecimal3");} return _MiscDecimal3; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal MiscDecimal4 { get { if (_MiscDecimal4==null) {_MiscDecimal4=CreateDescDecimal(_ID_MiscDecimal4,_CL_MiscDecimal4,"MiscDecimal4");} return _MiscDecimal4; } } 
      /// <summary>
      /// RechargeAmount and RechargeThreshold are the only decimal columns here that pass the extra
      /// argument 2 to CreateDescDecimal. Any new decimal column that must behave like them has to
      /// pass the same value.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal RechargeAmount { get { if (_RechargeAmount==null) {_RechargeAmount=CreateDescDecimal(_ID_RechargeAmount,_CL_RechargeAmount,"RechargeAmount",2);} return _RechargeAmount; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescDecimal RechargeThreshold { get { if (_RechargeThreshold==null) {_RechargeThreshold=CreateDescDecimal(_ID_RechargeThreshold,_CL_RechargeThreshold,"RechargeThreshold",2);} return _RechargeThreshold; } } 
      /// <summary>
      /// NullAllowed is switched on right after creation. Integer columns that skip this line keep
      /// whatever CreateDescInteger sets by default. Foreign-key style columns such as AccountId,
      /// the contact ids and the election links follow this pattern.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger AccountId { get { if (_AccountId==null) {_AccountId=CreateDescInteger(_ID_AccountId,_CL_AccountId,"AccountId");_AccountId.NullAllowed=true;} return _AccountId; } } 
      /// <summary>
      /// Unlike AccountId, no NullAllowed setting is made here, so this column keeps the factory
      /// default.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger AddressConformMethod { get { if (_AddressConformMethod==null) {_AddressConformMethod=CreateDescInteger(_ID_AddressConformMethod,_CL_AddressConformMethod,"AddressConformMethod");} return _AddressConformMethod; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger AsstTreasurerContactId { get { if (_AsstTreasurerContactId==null) {_AsstTreasurerContactId=CreateDescInteger(_ID_AsstTreasurerContactId,_CL_AsstTreasurerContactId,"AsstTreasurerContactId");_AsstTreasurerContactId.NullAllowed=true;} return _AsstTreasurerContactId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CandidateContactId { get { if (_CandidateContactId==null) {_CandidateContactId=CreateDescInteger(_ID_CandidateContactId,_CL_CandidateContactId,"CandidateContactId");_CandidateContactId.NullAllowed=true;} return _CandidateContactId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger ChairPersonContactId { get { if (_ChairPersonContactId==null) {_ChairPersonContactId=CreateDescInteger(_ID_ChairPersonContactId,_CL_ChairPersonContactId,"ChairPersonContactId");_ChairPersonContactId.NullAllowed=true;} return _ChairPersonContactId; } } 
      /// <summary>
      /// The IdentityKey attribute and the CreateDescInteger_Identity factory together mark this as
      /// the table's identity column. RegisterLink runs once, when this descriptor is first built.
      /// Reading other properties does not trigger it, so the registration only happens after
      /// something reads CommitteeId.
      /// </summary>
      [ExtCore.IdentityKey()]
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CommitteeId { get { if (_CommitteeId==null) {_CommitteeId=CreateDescInteger_Identity(_ID_CommitteeId,_CL_CommitteeId,"CommitteeId");_CommitteeId.RegisterLink();} return _CommitteeId; } } 
      /// <summary>
      /// CommitteeTypeId, CountryCurrencyId, CountryId, ElectionId and JurisdictionId are built
      /// without NullAllowed, unlike ElectionNextId and ElectionPrevGenId below.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CommitteeTypeId { get { if (_CommitteeTypeId==null) {_CommitteeTypeId=CreateDescInteger(_ID_CommitteeTypeId,_CL_CommitteeTypeId,"CommitteeTypeId");} return _CommitteeTypeId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CountryCurrencyId { get { if (_CountryCurrencyId==null) {_CountryCurrencyId=CreateDescInteger(_ID_CountryCurrencyId,_CL_CountryCurrencyId,"CountryCurrencyId");} return _CountryCurrencyId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CountryId { get { if (_CountryId==null) {_CountryId=CreateDescInteger(_ID_CountryId,_CL_CountryId,"CountryId");} return _CountryId; } } 
      /// <summary>
      /// Two settings are applied on creation: NullAllowed, and an EntityName of
      /// "CustodianofRecordsId", which drops the "Voter" part of the property name. Lookups by
      /// entity name must use that shorter form.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger CustodianofRecordsVoterId { get { if (_CustodianofRecordsVoterId==null) {_CustodianofRecordsVoterId=CreateDescInteger(_ID_CustodianofRecordsVoterId,_CL_CustodianofRecordsVoterId,"CustodianofRecordsVoterId");_CustodianofRecordsVoterId.NullAllowed=true; _CustodianofRecordsVoterId.EntityName="CustodianofRecordsId"; } return _CustodianofRecordsVoterId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger ElectionId { get { if (_ElectionId==null) {_ElectionId=CreateDescInteger(_ID_ElectionId,_CL_ElectionId,"ElectionId");} return _ElectionId; } } 
      /// <summary>
      /// ElectionNextId and ElectionPrevGenId allow null while ElectionId does not. A committee row
      /// therefore needs an ElectionId value, but the other two election links may be empty.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger ElectionNextId { get { if (_ElectionNextId==null) {_ElectionNextId=CreateDescInteger(_ID_ElectionNextId,_CL_ElectionNextId,"ElectionNextId");_ElectionNextId.NullAllowed=true;} return _ElectionNextId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger ElectionPrevGenId { get { if (_ElectionPrevGenId==null) {_ElectionPrevGenId=CreateDescInteger(_ID_ElectionPrevGenId,_CL_ElectionPrevGenId,"ElectionPrevGenId");_ElectionPrevGenId.NullAllowed=true;} return _ElectionPrevGenId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger EmailRouteControl { get { if (_EmailRouteControl==null) {_EmailRouteControl=CreateDescInteger(_ID_EmailRouteControl,_CL_EmailRouteControl,"EmailRouteControl");} return _EmailRouteControl; } } 
      /// <summary>
      /// Besides being cached in its own backing field, the descriptor is also stored in
      /// descintegerSalt. That field stays unassigned until this getter has run once, so code that
      /// reads descintegerSalt depends on EncryptionSalt having been read first. Hidden is set to
      /// true here and nowhere else in this class.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger EncryptionSalt { get { if (_EncryptionSalt==null) {_EncryptionSalt=CreateDescInteger(_ID_EncryptionSalt,_CL_EncryptionSalt,"EncryptionSalt");descintegerSalt=_EncryptionSalt;_EncryptionSalt.Hidden=true;} return _EncryptionSalt; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger EventId_Special { get { if (_EventId_Special==null) {_EventId_Special=CreateDescInteger(_ID_EventId_Special,_CL_EventId_Special,"EventId_Special");_EventId_Special.NullAllowed=true;} return _EventId_Special; } } 
      /// <summary>
      /// Histogram_Contribution_Amount and TableSection are the only columns here with
      /// SkipWhenCreatingSqlBuilder set to true. Any other column must stay without this flag to
      /// keep its existing SQL builder behaviour.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger Histogram_Contribution_Amount { get { if (_Histogram_Contribution_Amount==null) {_Histogram_Contribution_Amount=CreateDescInteger(_ID_Histogram_Contribution_Amount,_CL_Histogram_Contribution_Amount,"Histogram_Contribution_Amount"); _Histogram_Contribution_Amount.SkipWhenCreatingSqlBuilder=true; } return _Histogram_Contribution_Amount; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger JurisdictionId { get { if (_JurisdictionId==null) {_JurisdictionId=CreateDescInteger(_ID_JurisdictionId,_CL_JurisdictionId,"JurisdictionId");} return _JurisdictionId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MaxGalleryAudioSize { get { if (_MaxGalleryAudioSize==null) {_MaxGalleryAudioSize=CreateDescInteger(_ID_MaxGalleryAudioSize,_CL_MaxGalleryAudioSize,"MaxGalleryAudioSize");} return _MaxGalleryAudioSize; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MaxGalleryDocumentSize { get { if (_MaxGalleryDocumentSize==null) {_MaxGalleryDocumentSize=CreateDescInteger(_ID_MaxGalleryDocumentSize,_CL_MaxGalleryDocumentSize,"MaxGalleryDocumentSize");} return _MaxGalleryDocumentSize; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MaxGalleryImageSize { get { if (_MaxGalleryImageSize==null) {_MaxGalleryImageSize=CreateDescInteger(_ID_MaxGalleryImageSize,_CL_MaxGalleryImageSize,"MaxGalleryImageSize");} return _MaxGalleryImageSize; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MaxGalleryVideoSize { get { if (_MaxGalleryVideoSize==null) {_MaxGalleryVideoSize=CreateDescInteger(_ID_MaxGalleryVideoSize,_CL_MaxGalleryVideoSize,"MaxGalleryVideoSize");} return _MaxGalleryVideoSize; } } 
      /// <summary>
      /// EntityName is "MaxContactRecords", so the property name and the entity name differ here,
      /// as they do for ContributionLimitPAC.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MaxVoterRecords { get { if (_MaxVoterRecords==null) {_MaxVoterRecords=CreateDescInteger(_ID_MaxVoterRecords,_CL_MaxVoterRecords,"MaxVoterRecords");_MaxVoterRecords.EntityName="MaxContactRecords";} return _MaxVoterRecords; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger MessagesPerHour { get { if (_MessagesPerHour==null) {_MessagesPerHour=CreateDescInteger(_ID_MessagesPerHour,_CL_MessagesPerHour,"MessagesPerHour");} return _MessagesPerHour; } } 
      /// <summary>
      /// NoThankYouAttributeId and TargetedAttributeId both allow null, so either may be left empty
      /// independently of the other.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger NoThankYouAttributeId { get { if (_NoThankYouAttributeId==null) {_NoThankYouAttributeId=CreateDescInteger(_ID_NoThankYouAttributeId,_CL_NoThankYouAttributeId,"NoThankYouAttributeId");_NoThankYouAttributeId.NullAllowed=true;} return _NoThankYouAttributeId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger OfficeSought { get { if (_OfficeSought==null) {_OfficeSought=CreateDescInteger(_ID_OfficeSought,_CL_OfficeSought,"OfficeSought");} return _OfficeSought; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger PhoneNumberId { get { if (_PhoneNumberId==null) {_PhoneNumberId=CreateDescInteger(_ID_PhoneNumberId,_CL_PhoneNumberId,"PhoneNumberId");_PhoneNumberId.NullAllowed=true;} return _PhoneNumberId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger RechargeCreditCardId { get { if (_RechargeCreditCardId==null) {_RechargeCreditCardId=CreateDescInteger(_ID_RechargeCreditCardId,_CL_RechargeCreditCardId,"RechargeCreditCardId");_RechargeCreditCardId.NullAllowed=true;} return _RechargeCreditCardId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmsKeywordId { get { if (_SmsKeywordId==null) {_SmsKeywordId=CreateDescInteger(_ID_SmsKeywordId,_CL_SmsKeywordId,"SmsKeywordId");_SmsKeywordId.NullAllowed=true;} return _SmsKeywordId; } } 
      /// <summary>
      /// IsSummable is set only on SmsPending, SmsReserved and SmsUsed. A new SMS count column
      /// meant to be summed with them must set it too.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmsPending { get { if (_SmsPending==null) {_SmsPending=CreateDescInteger(_ID_SmsPending,_CL_SmsPending,"SmsPending");_SmsPending.IsSummable=true;} return _SmsPending; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmsReserved { get { if (_SmsReserved==null) {_SmsReserved=CreateDescInteger(_ID_SmsReserved,_CL_SmsReserved,"SmsReserved");_SmsReserved.IsSummable=true;} return _SmsReserved; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmsStoreId { get { if (_SmsStoreId==null) {_SmsStoreId=CreateDescInteger(_ID_SmsStoreId,_CL_SmsStoreId,"SmsStoreId");_SmsStoreId.NullAllowed=true;} return _SmsStoreId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmsUsed { get { if (_SmsUsed==null) {_SmsUsed=CreateDescInteger(_ID_SmsUsed,_CL_SmsUsed,"SmsUsed");_SmsUsed.IsSummable=true;} return _SmsUsed; } } 
      /// <summary>
      /// SmtpPort, MessagesPerHour and the MaxGallery size columns carry no settings beyond
      /// creation, so null handling comes from the factory default.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger SmtpPort { get { if (_SmtpPort==null) {_SmtpPort=CreateDescInteger(_ID_SmtpPort,_CL_SmtpPort,"SmtpPort");} return _SmtpPort; } } 
      /// <summary>
      /// Two settings are applied after creation: Size is forced to 2, and the column is skipped
      /// when creating the SQL builder. Both are set inside the null check, so they are fixed
      /// before the first caller receives the descriptor.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger TableSection { get { if (_TableSection==null) {_TableSection=CreateDescInteger(_ID_TableSection,_CL_TableSection,"TableSection");_TableSection.Size=2; _TableSection.SkipWhenCreatingSqlBuilder=true; } return _TableSection; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger TargetedAttributeId { get { if (_TargetedAttributeId==null) {_TargetedAttributeId=CreateDescInteger(_ID_TargetedAttributeId,_CL_TargetedAttributeId,"TargetedAttributeId");_TargetedAttributeId.NullAllowed=true;} return _TargetedAttributeId; } } 
      /// <summary>
      /// TimeZoneId, TreasurerContactId, PhoneNumberId and the Sms store and keyword ids allow
      /// null, so a committee can exist without any of them set.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger TimeZoneId { get { if (_TimeZoneId==null) {_TimeZoneId=CreateDescInteger(_ID_TimeZoneId,_CL_TimeZoneId,"TimeZoneId");_TimeZoneId.NullAllowed=true;} return _TimeZoneId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger TreasurerContactId { get { if (_TreasurerContactId==null) {_TreasurerContactId=CreateDescInteger(_ID_TreasurerContactId,_CL_TreasurerContactId,"TreasurerContactId");_TreasurerContactId.NullAllowed=true;} return _TreasurerContactId; } } 
      /// <summary>
      /// UnopenedMessagesDefault and UnopenedMessagesLimit are separate columns with no link in
      /// this code. Any rule relating the two values is not enforced here.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger UnopenedMessagesDefault { get { if (_UnopenedMessagesDefault==null) {_UnopenedMessagesDefault=CreateDescInteger(_ID_UnopenedMessagesDefault,_CL_UnopenedMessagesDefault,"UnopenedMessagesDefault");} return _UnopenedMessagesDefault; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescInteger UnopenedMessagesLimit { get { if (_UnopenedMessagesLimit==null) {_UnopenedMessagesLimit=CreateDescInteger(_ID_UnopenedMessagesLimit,_CL_UnopenedMessagesLimit,"UnopenedMessagesLimit");} return _UnopenedMessagesLimit; } } 
      /// <summary>
      /// String descriptors take the column name and a length, here 50, followed by true and false.
      /// That longer form is used by the address, name and address2 columns. Columns built with the
      /// length alone rely on the factory's defaults for those two settings.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString Address1 { get { if (_Address1==null) {_Address1=CreateDescString(_ID_Address1,_CL_Address1,"Address1",50,true,false);} return _Address1; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString Address2 { get { if (_Address2==null) {_Address2=CreateDescString(_ID_Address2,_CL_Address2,"Address2",50,true,false);} return _Address2; } } 
      /// <summary>
      /// The AffiliatedOrg columns use their own lengths: 34 for each address line, 30 for city, 9
      /// for id and zip, 3 for type and 2 for state. Only AffiliatedOrgName uses the longer form,
      /// with length 200.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgAddress { get { if (_AffiliatedOrgAddress==null) {_AffiliatedOrgAddress=CreateDescString(_ID_AffiliatedOrgAddress,_CL_AffiliatedOrgAddress,"AffiliatedOrgAddress",34);} return _AffiliatedOrgAddress; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgAddress2 { get { if (_AffiliatedOrgAddress2==null) {_AffiliatedOrgAddress2=CreateDescString(_ID_AffiliatedOrgAddress2,_CL_AffiliatedOrgAddress2,"AffiliatedOrgAddress2",34);} return _AffiliatedOrgAddress2; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgCity { get { if (_AffiliatedOrgCity==null) {_AffiliatedOrgCity=CreateDescString(_ID_AffiliatedOrgCity,_CL_AffiliatedOrgCity,"AffiliatedOrgCity",30);} return _AffiliatedOrgCity; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgId { get { if (_AffiliatedOrgId==null) {_AffiliatedOrgId=CreateDescString(_ID_AffiliatedOrgId,_CL_AffiliatedOrgId,"AffiliatedOrgId",9);} return _AffiliatedOrgId; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgName { get { if (_AffiliatedOrgName==null) {_AffiliatedOrgName=CreateDescString(_ID_AffiliatedOrgName,_CL_AffiliatedOrgName,"AffiliatedOrgName",200,true,false);} return _AffiliatedOrgName; } } 
      /// <summary>
      /// Length 2, the shortest string column in this class, shared with no other AffiliatedOrg
      /// field.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgState { get { if (_AffiliatedOrgState==null) {_AffiliatedOrgState=CreateDescString(_ID_AffiliatedOrgState,_CL_AffiliatedOrgState,"AffiliatedOrgState",2);} return _AffiliatedOrgState; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgType { get { if (_AffiliatedOrgType==null) {_AffiliatedOrgType=CreateDescString(_ID_AffiliatedOrgType,_CL_AffiliatedOrgType,"AffiliatedOrgType",3);} return _AffiliatedOrgType; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AffiliatedOrgZip { get { if (_AffiliatedOrgZip==null) {_AffiliatedOrgZip=CreateDescString(_ID_AffiliatedOrgZip,_CL_AffiliatedOrgZip,"AffiliatedOrgZip",9);} return _AffiliatedOrgZip; } } 
      /// <summary>
      /// AltWebSite has length 255, the longest string column in this class.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AltWebSite { get { if (_AltWebSite==null) {_AltWebSite=CreateDescString(_ID_AltWebSite,_CL_AltWebSite,"AltWebSite",255);} return _AltWebSite; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerAddress { get { if (_AsstTreasurerAddress==null) {_AsstTreasurerAddress=CreateDescString(_ID_AsstTreasurerAddress,_CL_AsstTreasurerAddress,"AsstTreasurerAddress",50,true,false);} return _AsstTreasurerAddress; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerAddress2 { get { if (_AsstTreasurerAddress2==null) {_AsstTreasurerAddress2=CreateDescString(_ID_AsstTreasurerAddress2,_CL_AsstTreasurerAddress2,"AsstTreasurerAddress2",50,true,false);} return _AsstTreasurerAddress2; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerCity { get { if (_AsstTreasurerCity==null) {_AsstTreasurerCity=CreateDescString(_ID_AsstTreasurerCity,_CL_AsstTreasurerCity,"AsstTreasurerCity",50);} return _AsstTreasurerCity; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerName { get { if (_AsstTreasurerName==null) {_AsstTreasurerName=CreateDescString(_ID_AsstTreasurerName,_CL_AsstTreasurerName,"AsstTreasurerName",50,true,false);} return _AsstTreasurerName; } } 
      /// <summary>
      /// This is the only string column here built with a second number after the length instead of
      /// the two booleans. Any other column meant to match it must pass the same pair of values.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerPhone { get { if (_AsstTreasurerPhone==null) {_AsstTreasurerPhone=CreateDescString(_ID_AsstTreasurerPhone,_CL_AsstTreasurerPhone,"AsstTreasurerPhone",50,43644);} return _AsstTreasurerPhone; } } 
      /// <summary>
      /// The AsstTreasurer city, state and zip columns all use length 50 without the booleans,
      /// while the address and name columns use the longer form.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerState { get { if (_AsstTreasurerState==null) {_AsstTreasurerState=CreateDescString(_ID_AsstTreasurerState,_CL_AsstTreasurerState,"AsstTreasurerState",50);} return _AsstTreasurerState; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString AsstTreasurerZipCode { get { if (_AsstTreasurerZipCode==null) {_AsstTreasurerZipCode=CreateDescString(_ID_AsstTreasurerZipCode,_CL_AsstTreasurerZipCode,"AsstTreasurerZipCode",50);} return _AsstTreasurerZipCode; } } 
      /// <summary>
      /// Length 9 with no further settings, the same length as AffiliatedOrgId.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString CandidateFECNumber { get { if (_CandidateFECNumber==null) {_CandidateFECNumber=CreateDescString(_ID_CandidateFECNumber,_CL_CandidateFECNumber,"CandidateFECNumber",9);} return _CandidateFECNumber; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString CandidateName { get { if (_CandidateName==null) {_CandidateName=CreateDescString(_ID_CandidateName,_CL_CandidateName,"CandidateName",50,true,false);} return _CandidateName; } } 
      /// <summary>
      /// ChairPerson address, address2 and name use length 50 with true and false, matching the
      /// AsstTreasurer columns above.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString ChairPersonAddress { get { if (_ChairPersonAddress==null) {_ChairPersonAddress=CreateDescString(_ID_ChairPersonAddress,_CL_ChairPersonAddress,"ChairPersonAddress",50,true,false);} return _ChairPersonAddress; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString ChairPersonAddress2 { get { if (_ChairPersonAddress2==null) {_ChairPersonAddress2=CreateDescString(_ID_ChairPersonAddress2,_CL_ChairPersonAddress2,"ChairPersonAddress2",50,true,false);} return _ChairPersonAddress2; } } 
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString ChairPersonCity { get { if (_ChairPersonCity==null) {_ChairPersonCity=CreateDescString(_ID_ChairPersonCity,_CL_ChairPersonCity,"ChairPersonCity",50);} return _ChairPersonCity; } } 
      /// <summary>
      /// The last column built in this part of the class. ChairPersonCity above uses the plain
      /// form, as AsstTreasurerCity does.
      /// </summary>
      [ExtCore.ColumnDescriptor()] public ExtCore.ExtCore_DescString ChairPersonName { get { if (_ChairPersonName==null) {_ChairPersonName=CreateDescString(_ID_ChairPersonName,_CL_ChairPersonName,"ChairPersonName",50,true,false);} return _ChairPersonName; } } 
   }
   #endregion  
}
