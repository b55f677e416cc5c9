/*
 * Exposes each column of the committee table as a lazily built descriptor object; stored columns
 * are ExtCore_DescString instances and virtual columns are bool, date-time or decimal descriptors
 * whose values come from GetDer_* derivation delegates. Every getter follows one shape: if its
 * backing field is null it calls a Create* factory of the base class with the column's _ID_ and
 * _CL_ values and its name, applies any extra settings to the new object, stores it, and returns
 * the field. Later reads return that same cached instance, so per-column settings run once per
 * table object and the order of first reads does not matter. The ColumnDescriptor and
 * VirtualColumnDescriptor attributes separate stored columns from derived ones.
 */
using ExtCore;
namespace TrlCore;

/// <summary>
/// A Political Party Committee, Personal Committee, Officeholder Committee, Smitter Committee, Other Committee or Registered Nonparty Organization that has or should have registered with the appropriate jurisdiction.  Realize that one Organization may be registered as many different types of committees at various jurisdictions.  In addition, one committee may file for more than one jurisdiction.
/// </summary>
public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
{
  /// <summary>
  /// Built only on first read and then reused. Besides the name and the 50 it passes 43644 as a
  /// trailing argument, the same value given to CommitteePhone, CustodianOfRecordsPhone, Phone and
  /// TreasurerPhone but not to Fax, so a new phone-like column should copy whichever of these it is
  /// meant to match.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString ChairPersonPhone { get { if (_ChairPersonPhone == null) _ChairPersonPhone = CreateDescString(_ID_ChairPersonPhone, _CL_ChairPersonPhone, "ChairPersonPhone", 50, 43644); return _ChairPersonPhone; } }
  /// <summary>
  /// Same shape as the other chairperson columns but with no trailing argument after the 50, unlike
  /// ChairPersonPhone.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString ChairPersonState { get { if (_ChairPersonState == null) _ChairPersonState = CreateDescString(_ID_ChairPersonState, _CL_ChairPersonState, "ChairPersonState", 50); return _ChairPersonState; } }
  [ColumnDescriptor()]
  public ExtCore_DescString ChairPersonZipCode { get { if (_ChairPersonZipCode == null) _ChairPersonZipCode = CreateDescString(_ID_ChairPersonZipCode, _CL_ChairPersonZipCode, "ChairPersonZipCode", 50); return _ChairPersonZipCode; } }
  /// <summary>
  /// Plain stored text column: one factory call with the ID, CL value, name and 50, and nothing set
  /// afterward.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString City { get { if (_City == null) _City = CreateDescString(_ID_City, _CL_City, "City", 50); return _City; } }
  /// <summary>
  /// RegisterLink is called inside the braces, right after the descriptor is created and before it
  /// is cached, so it runs exactly once per table object however often the property is read. Moving
  /// it outside the null check would call it on every read. The trailing true, false pair matches
  /// the custodian, family, spouse, treasurer name and address columns.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString CommitteeName { get { if (_CommitteeName == null) { _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 255, true, false); _CommitteeName.RegisterLink(); } return _CommitteeName; } }
  /// <summary>
  /// Passes 20 where ChairPersonPhone passes 50, while sharing the same trailing 43644; the two
  /// phone columns differ only in that number.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString CommitteePhone { get { if (_CommitteePhone == null) _CommitteePhone = CreateDescString(_ID_CommitteePhone, _CL_CommitteePhone, "CommitteePhone", 20, 43644); return _CommitteePhone; } }
  /// <summary>
  /// Passes 1 as the fourth argument, as FecFilingFrequency and PartyCommitteeTypeCode also do.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString CommitteeTypeCode { get { if (_CommitteeTypeCode == null) _CommitteeTypeCode = CreateDescString(_ID_CommitteeTypeCode, _CL_CommitteeTypeCode, "CommitteeTypeCode", 1); return _CommitteeTypeCode; } }
  /// <summary>
  /// Uses the five-argument form ending in true, false; the address, name, family and spouse
  /// columns pass this pair, while city, state and zip columns here use the shorter form with no
  /// flags.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsAddress { get { if (_CustodianOfRecordsAddress == null) _CustodianOfRecordsAddress = CreateDescString(_ID_CustodianOfRecordsAddress, _CL_CustodianOfRecordsAddress, "CustodianOfRecordsAddress", 50, true, false); return _CustodianOfRecordsAddress; } }
  /// <summary>
  /// Second address line, built exactly like CustodianOfRecordsAddress including the true, false
  /// pair.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsAddress2 { get { if (_CustodianOfRecordsAddress2 == null) _CustodianOfRecordsAddress2 = CreateDescString(_ID_CustodianOfRecordsAddress2, _CL_CustodianOfRecordsAddress2, "CustodianOfRecordsAddress2", 50, true, false); return _CustodianOfRecordsAddress2; } }
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsCity { get { if (_CustodianOfRecordsCity == null) _CustodianOfRecordsCity = CreateDescString(_ID_CustodianOfRecordsCity, _CL_CustodianOfRecordsCity, "CustodianOfRecordsCity", 50); return _CustodianOfRecordsCity; } }
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsName { get { if (_CustodianOfRecordsName == null) _CustodianOfRecordsName = CreateDescString(_ID_CustodianOfRecordsName, _CL_CustodianOfRecordsName, "CustodianOfRecordsName", 50, true, false); return _CustodianOfRecordsName; } }
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsPhone { get { if (_CustodianOfRecordsPhone == null) _CustodianOfRecordsPhone = CreateDescString(_ID_CustodianOfRecordsPhone, _CL_CustodianOfRecordsPhone, "CustodianOfRecordsPhone", 50, 43644); return _CustodianOfRecordsPhone; } }
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsState { get { if (_CustodianOfRecordsState == null) _CustodianOfRecordsState = CreateDescString(_ID_CustodianOfRecordsState, _CL_CustodianOfRecordsState, "CustodianOfRecordsState", 50); return _CustodianOfRecordsState; } }
  [ColumnDescriptor()]
  public ExtCore_DescString CustodianOfRecordsZipCode { get { if (_CustodianOfRecordsZipCode == null) _CustodianOfRecordsZipCode = CreateDescString(_ID_CustodianOfRecordsZipCode, _CL_CustodianOfRecordsZipCode, "CustodianOfRecordsZipCode", 50); return _CustodianOfRecordsZipCode; } }
  /// <summary>
  /// Stored through the same plain CreateDescString call as ordinary text, with 200 as the number
  /// and no further settings on the new descriptor.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString ElectronicFilingPassword { get { if (_ElectronicFilingPassword == null) _ElectronicFilingPassword = CreateDescString(_ID_ElectronicFilingPassword, _CL_ElectronicFilingPassword, "ElectronicFilingPassword", 200); return _ElectronicFilingPassword; } }
  [ColumnDescriptor()]
  public ExtCore_DescString ElectronicFilingSecurityCode { get { if (_ElectronicFilingSecurityCode == null) _ElectronicFilingSecurityCode = CreateDescString(_ID_ElectronicFilingSecurityCode, _CL_ElectronicFilingSecurityCode, "ElectronicFilingSecurityCode", 200); return _ElectronicFilingSecurityCode; } }
  [ColumnDescriptor()]
  public ExtCore_DescString ElectronicFilingUserId { get { if (_ElectronicFilingUserId == null) _ElectronicFilingUserId = CreateDescString(_ID_ElectronicFilingUserId, _CL_ElectronicFilingUserId, "ElectronicFilingUserId", 200); return _ElectronicFilingUserId; } }
  [ColumnDescriptor()]
  public ExtCore_DescString EMail { get { if (_EMail == null) _EMail = CreateDescString(_ID_EMail, _CL_EMail, "EMail", 255); return _EMail; } }
  [ColumnDescriptor()]
  public ExtCore_DescString EmailForwardURL { get { if (_EmailForwardURL == null) _EmailForwardURL = CreateDescString(_ID_EmailForwardURL, _CL_EmailForwardURL, "EmailForwardURL", 255); return _EmailForwardURL; } }
  [ColumnDescriptor()]
  public ExtCore_DescString EmailUnsubscibeURL { get { if (_EmailUnsubscibeURL == null) _EmailUnsubscibeURL = CreateDescString(_ID_EmailUnsubscibeURL, _CL_EmailUnsubscibeURL, "EmailUnsubscibeURL", 255); return _EmailUnsubscibeURL; } }
  /// <summary>
  /// Five-argument form with true, false, matching Spouse further down.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString Family { get { if (_Family == null) _Family = CreateDescString(_ID_Family, _CL_Family, "Family", 50, true, false); return _Family; } }
  /// <summary>
  /// Passes 20 with no trailing 43644, unlike the phone columns that share its 20.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString Fax { get { if (_Fax == null) _Fax = CreateDescString(_ID_Fax, _CL_Fax, "Fax", 20); return _Fax; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FecFilingFrequency { get { if (_FecFilingFrequency == null) _FecFilingFrequency = CreateDescString(_ID_FecFilingFrequency, _CL_FecFilingFrequency, "FecFilingFrequency", 1); return _FecFilingFrequency; } }
  /// <summary>
  /// Passes 11, a value used by no other column in this class.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString FECNumber { get { if (_FECNumber == null) _FECNumber = CreateDescString(_ID_FECNumber, _CL_FECNumber, "FECNumber", 11); return _FECNumber; } }
  /// <summary>
  /// Filter columns pass a single trailing true after 255; FilterPrecinctName alone passes true,
  /// true.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString FilterCD { get { if (_FilterCD == null) _FilterCD = CreateDescString(_ID_FilterCD, _CL_FilterCD, "FilterCD", 255, true); return _FilterCD; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterCity { get { if (_FilterCity == null) _FilterCity = CreateDescString(_ID_FilterCity, _CL_FilterCity, "FilterCity", 255, true); return _FilterCity; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterCounty { get { if (_FilterCounty == null) _FilterCounty = CreateDescString(_ID_FilterCounty, _CL_FilterCounty, "FilterCounty", 255, true); return _FilterCounty; } }
  /// <summary>
  /// Same single-true form as the other Filter columns.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString FilterLD { get { if (_FilterLD == null) _FilterLD = CreateDescString(_ID_FilterLD, _CL_FilterLD, "FilterLD", 255, true); return _FilterLD; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterPrecinctCode { get { if (_FilterPrecinctCode == null) _FilterPrecinctCode = CreateDescString(_ID_FilterPrecinctCode, _CL_FilterPrecinctCode, "FilterPrecinctCode", 255, true); return _FilterPrecinctCode; } }
  /// <summary>
  /// The only Filter column whose factory call ends in true, true rather than a lone true.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString FilterPrecinctName { get { if (_FilterPrecinctName == null) _FilterPrecinctName = CreateDescString(_ID_FilterPrecinctName, _CL_FilterPrecinctName, "FilterPrecinctName", 255, true, true); return _FilterPrecinctName; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterSD { get { if (_FilterSD == null) _FilterSD = CreateDescString(_ID_FilterSD, _CL_FilterSD, "FilterSD", 255, true); return _FilterSD; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterState { get { if (_FilterState == null) _FilterState = CreateDescString(_ID_FilterState, _CL_FilterState, "FilterState", 255, true); return _FilterState; } }
  [ColumnDescriptor()]
  public ExtCore_DescString FilterWard { get { if (_FilterWard == null) _FilterWard = CreateDescString(_ID_FilterWard, _CL_FilterWard, "FilterWard", 255, true); return _FilterWard; } }
  /// <summary>
  /// Plain text column with 255 and no extra settings.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString InternalCustomerId { get { if (_InternalCustomerId == null) _InternalCustomerId = CreateDescString(_ID_InternalCustomerId, _CL_InternalCustomerId, "InternalCustomerId", 255); return _InternalCustomerId; } }
  /// <summary>
  /// Passes 4, unlike the other Jurisdiction columns, which pass 50, 6 or 10.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionCD { get { if (_JurisdictionCD == null) _JurisdictionCD = CreateDescString(_ID_JurisdictionCD, _CL_JurisdictionCD, "JurisdictionCD", 4); return _JurisdictionCD; } }
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionCity { get { if (_JurisdictionCity == null) _JurisdictionCity = CreateDescString(_ID_JurisdictionCity, _CL_JurisdictionCity, "JurisdictionCity", 50); return _JurisdictionCity; } }
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionCounty { get { if (_JurisdictionCounty == null) _JurisdictionCounty = CreateDescString(_ID_JurisdictionCounty, _CL_JurisdictionCounty, "JurisdictionCounty", 50); return _JurisdictionCounty; } }
  /// <summary>
  /// After creation EntityName is set to "JurisdictionLD", which differs from the column name
  /// passed to the factory. Because the assignment sits inside the null check, it happens once,
  /// before the descriptor is first returned, so no caller ever sees the descriptor with the
  /// default entity name.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionLocalDistrict { get { if (_JurisdictionLocalDistrict == null) { _JurisdictionLocalDistrict = CreateDescString(_ID_JurisdictionLocalDistrict, _CL_JurisdictionLocalDistrict, "JurisdictionLocalDistrict", 6); _JurisdictionLocalDistrict.EntityName = "JurisdictionLD"; } return _JurisdictionLocalDistrict; } }
  /// <summary>
  /// Passes 10 where the other jurisdiction place-name columns pass 50.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionState { get { if (_JurisdictionState == null) _JurisdictionState = CreateDescString(_ID_JurisdictionState, _CL_JurisdictionState, "JurisdictionState", 10); return _JurisdictionState; } }
  [ColumnDescriptor()]
  public ExtCore_DescString JurisdictionWard { get { if (_JurisdictionWard == null) _JurisdictionWard = CreateDescString(_ID_JurisdictionWard, _CL_JurisdictionWard, "JurisdictionWard", 50); return _JurisdictionWard; } }
  /// <summary>
  /// Passes 2, the smallest value next to the 1 used by the type-code columns.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString NationCode { get { if (_NationCode == null) _NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 2); return _NationCode; } }
  /// <summary>
  /// Passes 64000, far above the 255 used elsewhere in this class.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString Notes { get { if (_Notes == null) _Notes = CreateDescString(_ID_Notes, _CL_Notes, "Notes", 64000); return _Notes; } }
  /// <summary>
  /// Column name "NotUSEDPRH" with EntityName overridden to "NOTUsed" once at creation, following
  /// the same pattern as JurisdictionLocalDistrict.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString NotUSEDPRH { get { if (_NotUSEDPRH == null) { _NotUSEDPRH = CreateDescString(_ID_NotUSEDPRH, _CL_NotUSEDPRH, "NotUSEDPRH", 10); _NotUSEDPRH.EntityName = "NOTUsed"; } return _NotUSEDPRH; } }
  /// <summary>
  /// Passes 200, as the ElectronicFiling columns and SmtpUserName do.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString OrganizationType { get { if (_OrganizationType == null) _OrganizationType = CreateDescString(_ID_OrganizationType, _CL_OrganizationType, "OrganizationType", 200); return _OrganizationType; } }
  /// <summary>
  /// Both party-committee level and party-type codes pass 3, while PartyCommitteeTypeCode passes 1.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString PartyCommitteeLevelTypeCode { get { if (_PartyCommitteeLevelTypeCode == null) _PartyCommitteeLevelTypeCode = CreateDescString(_ID_PartyCommitteeLevelTypeCode, _CL_PartyCommitteeLevelTypeCode, "PartyCommitteeLevelTypeCode", 3); return _PartyCommitteeLevelTypeCode; } }
  [ColumnDescriptor()]
  public ExtCore_DescString PartyCommitteePartyTypeCode { get { if (_PartyCommitteePartyTypeCode == null) _PartyCommitteePartyTypeCode = CreateDescString(_ID_PartyCommitteePartyTypeCode, _CL_PartyCommitteePartyTypeCode, "PartyCommitteePartyTypeCode", 3); return _PartyCommitteePartyTypeCode; } }
  [ColumnDescriptor()]
  public ExtCore_DescString PartyCommitteeTypeCode { get { if (_PartyCommitteeTypeCode == null) _PartyCommitteeTypeCode = CreateDescString(_ID_PartyCommitteeTypeCode, _CL_PartyCommitteeTypeCode, "PartyCommitteeTypeCode", 1); return _PartyCommitteeTypeCode; } }
  /// <summary>
  /// Passes 20 and the trailing 43644, the same pair as CommitteePhone.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString Phone { get { if (_Phone == null) _Phone = CreateDescString(_ID_Phone, _CL_Phone, "Phone", 20, 43644); return _Phone; } }
  [ColumnDescriptor()]
  public ExtCore_DescString PopServer { get { if (_PopServer == null) _PopServer = CreateDescString(_ID_PopServer, _CL_PopServer, "PopServer", 255); return _PopServer; } }
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpFromAddress { get { if (_SmtpFromAddress == null) _SmtpFromAddress = CreateDescString(_ID_SmtpFromAddress, _CL_SmtpFromAddress, "SmtpFromAddress", 255); return _SmtpFromAddress; } }
  /// <summary>
  /// The only Smtp column passing the true, false pair; the other Smtp columns use the shorter
  /// form.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpOrganizationName { get { if (_SmtpOrganizationName == null) _SmtpOrganizationName = CreateDescString(_ID_SmtpOrganizationName, _CL_SmtpOrganizationName, "SmtpOrganizationName", 255, true, false); return _SmtpOrganizationName; } }
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpReplyAddress { get { if (_SmtpReplyAddress == null) _SmtpReplyAddress = CreateDescString(_ID_SmtpReplyAddress, _CL_SmtpReplyAddress, "SmtpReplyAddress", 255); return _SmtpReplyAddress; } }
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpSenderName { get { if (_SmtpSenderName == null) _SmtpSenderName = CreateDescString(_ID_SmtpSenderName, _CL_SmtpSenderName, "SmtpSenderName", 255); return _SmtpSenderName; } }
  /// <summary>
  /// EntityName is set to "SMTPServer", an all-capitals prefix that differs from the "SmtpServer"
  /// name given to the factory; the setting runs once inside the null branch.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpServer { get { if (_SmtpServer == null) { _SmtpServer = CreateDescString(_ID_SmtpServer, _CL_SmtpServer, "SmtpServer", 255); _SmtpServer.EntityName = "SMTPServer"; } return _SmtpServer; } }
  /// <summary>
  /// Combines the true, false flags with an EntityName override to "SMTPUserName"; both take effect
  /// in the same creation step before the first return.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpUserName { get { if (_SmtpUserName == null) { _SmtpUserName = CreateDescString(_ID_SmtpUserName, _CL_SmtpUserName, "SmtpUserName", 200, true, false); _SmtpUserName.EntityName = "SMTPUserName"; } return _SmtpUserName; } }
  /// <summary>
  /// Same EntityName override pattern, giving "SMTPUserPassword", with no flag pair.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString SmtpUserPassword { get { if (_SmtpUserPassword == null) { _SmtpUserPassword = CreateDescString(_ID_SmtpUserPassword, _CL_SmtpUserPassword, "SmtpUserPassword", 200); _SmtpUserPassword.EntityName = "SMTPUserPassword"; } return _SmtpUserPassword; } }
  [ColumnDescriptor()]
  public ExtCore_DescString Spouse { get { if (_Spouse == null) _Spouse = CreateDescString(_ID_Spouse, _CL_Spouse, "Spouse", 50, true, false); return _Spouse; } }
  [ColumnDescriptor()]
  public ExtCore_DescString State { get { if (_State == null) _State = CreateDescString(_ID_State, _CL_State, "State", 50); return _State; } }
  /// <summary>
  /// Passes 255, unlike FECNumber, which passes 11.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString StateCommitteeNumber { get { if (_StateCommitteeNumber == null) _StateCommitteeNumber = CreateDescString(_ID_StateCommitteeNumber, _CL_StateCommitteeNumber, "StateCommitteeNumber", 255); return _StateCommitteeNumber; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerAddress { get { if (_TreasurerAddress == null) _TreasurerAddress = CreateDescString(_ID_TreasurerAddress, _CL_TreasurerAddress, "TreasurerAddress", 50, true, false); return _TreasurerAddress; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerAddress2 { get { if (_TreasurerAddress2 == null) _TreasurerAddress2 = CreateDescString(_ID_TreasurerAddress2, _CL_TreasurerAddress2, "TreasurerAddress2", 50, true, false); return _TreasurerAddress2; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerCity { get { if (_TreasurerCity == null) _TreasurerCity = CreateDescString(_ID_TreasurerCity, _CL_TreasurerCity, "TreasurerCity", 50); return _TreasurerCity; } }
  /// <summary>
  /// Passes 255 with true, false, while the other treasurer address columns pass 50.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerName { get { if (_TreasurerName == null) _TreasurerName = CreateDescString(_ID_TreasurerName, _CL_TreasurerName, "TreasurerName", 255, true, false); return _TreasurerName; } }
  /// <summary>
  /// Carries the trailing 43644 like the other phone columns.
  /// </summary>
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerPhone { get { if (_TreasurerPhone == null) _TreasurerPhone = CreateDescString(_ID_TreasurerPhone, _CL_TreasurerPhone, "TreasurerPhone", 50, 43644); return _TreasurerPhone; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerState { get { if (_TreasurerState == null) _TreasurerState = CreateDescString(_ID_TreasurerState, _CL_TreasurerState, "TreasurerState", 50); return _TreasurerState; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TreasurerZipCode { get { if (_TreasurerZipCode == null) _TreasurerZipCode = CreateDescString(_ID_TreasurerZipCode, _CL_TreasurerZipCode, "TreasurerZipCode", 50); return _TreasurerZipCode; } }
  [ColumnDescriptor()]
  public ExtCore_DescString TwilioAccountSid
  {
    // Expanded form of the same lazy getter, so that two extra steps can run on the new descriptor
    // before it is exposed.
    get
    {
      // A null field means this is the first read on this table object; after this branch the
      // field is never null again.
      if (_TwilioAccountSid == null)
      {
        // The factory call comes first because the next two lines act on the object it returns.
        _TwilioAccountSid = CreateDescString(_ID_TwilioAccountSid, _CL_TwilioAccountSid, "TwilioAccountSid", 255);
        // PrepareForEncryption runs only once, right after creation, and before the descriptor is
        // returned, so every reader gets a descriptor on which it has already been called.
        _TwilioAccountSid.PrepareForEncryption();
        // The EntityName assignment "TwilioAccountSId", which differs from the column name only in
        // the letter case of its last letter, also happens only in this first-read branch.
        _TwilioAccountSid.EntityName = "TwilioAccountSId";
      }
      // Returns the cached instance on every read, including the first.
      return _TwilioAccountSid;
    }
  }
  [ColumnDescriptor()]
  public ExtCore_DescString TwilioAuthToken
  {
    get
    {
      // Same first-read check as TwilioAccountSid; the two differ only in that this column keeps
      // its default entity name.
      if (_TwilioAuthToken == null)
      {
        // Created with 255, like TwilioAccountSid.
        _TwilioAuthToken = CreateDescString(_ID_TwilioAuthToken, _CL_TwilioAuthToken, "TwilioAuthToken", 255);
        // Called once, before the token descriptor is cached, and in the same spot as for
        // TwilioAccountSid.
        _TwilioAuthToken.PrepareForEncryption();
      }
      // Every later read skips creation and returns this same prepared object.
      return _TwilioAuthToken;
    }
  }
  [ColumnDescriptor()]
  public ExtCore_DescString WebSite { get { if (_WebSite == null) _WebSite = CreateDescString(_ID_WebSite, _CL_WebSite, "WebSite", 255); return _WebSite; } }
  [ColumnDescriptor()]
  public ExtCore_DescString ZipCode { get { if (_ZipCode == null) _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 10); return _ZipCode; } }
  /// <summary>
  /// Virtual bool column: instead of a size it gets a GetDerivation delegate wrapping
  /// GetDer_SmsStoreActive, so its value comes from that method rather than from a stored field of
  /// this class.
  /// </summary>
  [VirtualColumnDescriptor()]
  public ExtCore_DescBool SmsStoreActive { get { if (_SmsStoreActive == null) _SmsStoreActive = CreateDescBool(_ID_SmsStoreActive, _CL_SmsStoreActive, "SmsStoreActive", new ExtCore_Delegate_GetDerivation(GetDer_SmsStoreActive)); return _SmsStoreActive; } }
  /// <summary>
  /// Derived through GetDer_TwilioAccountDefined, using the same plain GetDerivation delegate type
  /// as SmsStoreActive.
  /// </summary>
  [VirtualColumnDescriptor()]
  public ExtCore_DescBool TwilioAccountDefined { get { if (_TwilioAccountDefined == null) _TwilioAccountDefined = CreateDescBool(_ID_TwilioAccountDefined, _CL_TwilioAccountDefined, "TwilioAccountDefined", new ExtCore_Delegate_GetDerivation(GetDer_TwilioAccountDefined)); return _TwilioAccountDefined; } }
  /// <summary>
  /// Virtual date-time column built by CreateDescDateTime around GetDer_FirstCycleStartDate,
  /// through the same plain delegate type as the bool columns.
  /// </summary>
  [VirtualColumnDescriptor()]
  public ExtCore_DescDateTime FirstCycleStartDate { get { if (_FirstCycleStartDate == null) _FirstCycleStartDate = CreateDescDateTime(_ID_FirstCycleStartDate, _CL_FirstCycleStartDate, "FirstCycleStartDate", new ExtCore_Delegate_GetDerivation(GetDer_FirstCycleStartDate)); return _FirstCycleStartDate; } }
  /// <summary>
  /// Decimal virtual columns take the number 2 after the name and a GetDerivationAdditional
  /// delegate, a different delegate type from the bool and date-time ones. Three flags are set once
  /// at creation, before the first return: SecurityRequired_Contribution, SupportsUserFilter and
  /// IsSummable.
  /// </summary>
  [VirtualColumnDescriptor()]
  public ExtCore_DescDecimal AverageContribution { get { if (_AverageContribution == null) { _AverageContribution = CreateDescDecimal(_ID_AverageContribution, _CL_AverageContribution, "AverageContribution", 2, new ExtCore_Delegate_GetDerivationAdditional(GetDer_AverageContribution)); _AverageContribution.SecurityRequired_Contribution = true; _AverageContribution.SupportsUserFilter = true; _AverageContribution.IsSummable = true; } return _AverageContribution; } }
  /// <summary>
  /// Sets SecurityRequired_Contribution and SupportsUserFilter like AverageContribution, but leaves
  /// IsSummable unset at creation.
  /// </summary>
  [VirtualColumnDescriptor()]
  public ExtCore_DescDecimal ContributionTotal { get { if (_ContributionTotal == null) { _ContributionTotal = CreateDescDecimal(_ID_ContributionTotal, _CL_ContributionTotal, "ContributionTotal", 2, new ExtCore_Delegate_GetDerivationAdditional(GetDer_ContributionTotal)); _ContributionTotal.SecurityRequired_Contribution = true; _ContributionTotal.SupportsUserFilter = true; } return _ContributionTotal; } }

  /// <summary>
  /// Carries LicenseDatabaseOnly alongside VirtualColumnDescriptor and passes a trailing true after
  /// its GetDerivationAdditional delegate. Unlike the other two decimal columns, it sets no
  /// security or filter flags after creation.
  /// </summary>
  [LicenseDatabaseOnly, VirtualColumnDescriptor()]
  public ExtCore_DescDecimal ContributionTotal_CampaignManager { get { if (_ContributionTotal_CampaignManager == null) _ContributionTotal_CampaignManager = CreateDescDecimal(_ID_ContributionTotal_CampaignManager, _CL_ContributionTotal_CampaignManager, "ContributionTotal_CampaignManager", 2, new ExtCore_Delegate_GetDerivationAdditional(GetDer_ContributionTotal_CampaignManager), true); return _ContributionTotal_CampaignManager; } }
}
