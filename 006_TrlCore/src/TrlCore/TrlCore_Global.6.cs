/*
 * Fills context.global.TableList with SQL table objects, once per global context. LoadTables
 * returns at once if that list already exists; otherwise it creates an empty list, builds one
 * table object per call from the shared context, hands each to context.global.LoadTable, and
 * finally sorts TableList. One table gets a constraint callback registered before it is handed
 * over. Four tables are loaded only when ExtCore.Include.BackupFunction is true. The only state
 * this code reads or sets is on context.global, so once TableList is set there, later calls change
 * nothing.
 */
using System.Collections.Generic;
using ExtCore;
using TrlCore;
namespace TrlCore
{
  public partial class TrlCore_Global : ExtCore.ExtCore_Global
  {
    /// <summary>
    /// Overrides the ExtCore_Global hook without calling base.LoadTables, so this call hands
    /// LoadTable only the tables listed below.
    /// </summary>
    public override void LoadTables()
    {
      // A non-null TableList counts as already loaded, even if it is empty. A second call returns
      // here without constructing any table, so repeated calls cost only this check. The check
      // reads context.global rather than a field of this object, so it reflects whatever that
      // shared global already holds, whichever caller set it.
      if (context.global.TableList != null)
      {
        return;
      }

      // The list is created before the first LoadTable call, so it exists throughout the loads. As
      // a result, an exception from any constructor or LoadTable call below leaves TableList
      // non-null. A later call then stops at the guard without loading the remaining tables.
      context.global.TableList = new List<ExtCore_SqlTable>();      
      // Each call builds a fresh table object from the same context and passes it straight to
      // LoadTable; this method keeps no reference to it. A call's place in this sequence decides
      // only when its constructor and LoadTable run. The final order of TableList comes from the
      // Sort at the end, not from this sequence.
      context.global.LoadTable(new TrlCore_SqlTable_Address(context));
      context.global.LoadTable(new TrlCore_SqlTable_AddressType(context));
      context.global.LoadTable(new TrlCore_SqlTable_AuctionBid(context));
      context.global.LoadTable(new TrlCore_SqlTable_AuctionItem(context));
      context.global.LoadTable(new TrlCore_SqlTable_Blacklist(context));
      context.global.LoadTable(new TrlCore_SqlTable_Committee(context));
      context.global.LoadTable(new TrlCore_SqlTable_Contribution(context));
      context.global.LoadTable(new TrlCore_SqlTable_ContributionAllocation(context));
      context.global.LoadTable(new TrlCore_SqlTable_ContributionMatch(context));
      // Types from the ExtCore namespace are mixed in with the TrlCore ones and go through the
      // same LoadTable call. Their prefix makes no difference to how they are loaded here.
      context.global.LoadTable(new ExtCore_SqlTable_DeveloperApplication(context));
      context.global.LoadTable(new TrlCore_SqlTable_SoftCredit(context));
      context.global.LoadTable(new TrlCore_SqlTable_ContributionRefund(context));
      context.global.LoadTable(new TrlCore_SqlTable_Voter(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAddress(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAttributeAssignment(context));
      context.global.LoadTable(new TrlCore_SqlTable_Legacy_VoterNotion(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAccessLog(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAccessType(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterCommittee(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventVoter(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventTicket(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterHistory(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterImage(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterInclude(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterLawnSign(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterLock(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterMatch(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterPoll(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterPollAnswer(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterPollQuestion(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterPollStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterRelation(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterUser(context));
      context.global.LoadTable(new TrlCore_SqlTable_Account(context));
      context.global.LoadTable(new TrlCore_SqlTable_AccountTransfer(context));
      context.global.LoadTable(new TrlCore_SqlTable_AccountType(context));
      context.global.LoadTable(new TrlCore_SqlTable_AccountTypeFEC(context));
      context.global.LoadTable(new TrlCore_SqlTable_Activity(context));
      context.global.LoadTable(new TrlCore_SqlTable_Appointment(context));
      context.global.LoadTable(new TrlCore_SqlTable_AppointmentCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriFiling(context));
      context.global.LoadTable(new TrlCore_SqlTable_AttendType(context));
      context.global.LoadTable(new TrlCore_SqlTable_City(context));
      context.global.LoadTable(new TrlCore_SqlTable_DeployContent(context));
      context.global.LoadTable(new TrlCore_SqlTable_DeployItem(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAttribute(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterAttributeProfile(context));
      context.global.LoadTable(new TrlCore_SqlTable_Candidate(context));
      context.global.LoadTable(new ExtCore_SqlTable_ClientAddress(context));
      context.global.LoadTable(new TrlCore_SqlTable_Product(context));
      context.global.LoadTable(new TrlCore_SqlTable_ProductType(context));
      context.global.LoadTable(new TrlCore_SqlTable_CampaignSource(context));
      context.global.LoadTable(new TrlCore_SqlTable_CKEditor(context));
      context.global.LoadTable(new TrlCore_SqlTable_CKEditorVersion(context));
      context.global.LoadTable(new TrlCore_SqlTable_CommitteeRelated(context));
      context.global.LoadTable(new TrlCore_SqlTable_CommitteeType(context));
      context.global.LoadTable(new TrlCore_SqlTable_CommunicationClass(context));
      context.global.LoadTable(new TrlCore_SqlTable_CongressionalDistrict(context));
      context.global.LoadTable(new TrlCore_SqlTable_CommunicationType(context));
      context.global.LoadTable(new TrlCore_SqlTable_CorporationType(context));
      context.global.LoadTable(new ExtCore_SqlTable_ConnectionAudit(context));
      context.global.LoadTable(new TrlCore_SqlTable_DataSource(context));
      context.global.LoadTable(new TrlCore_SqlTable_DonorSearchData(context));
      context.global.LoadTable(new TrlCore_SqlTable_DurationUnit(context));
      context.global.LoadTable(new TrlCore_SqlTable_PaymentMethod(context));
      context.global.LoadTable(new TrlCore_SqlTable_PaymentMethodType(context));
      context.global.LoadTable(new TrlCore_SqlTable_PledgeContribution(context));
      context.global.LoadTable(new TrlCore_SqlTable_PledgeDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_RecurrenceType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceCreditCard(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceInvoice(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceInvoiceLine(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceItem(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceItemPrice(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServicePayment(context));
      context.global.LoadTable(new TrlCore_SqlTable_ServiceTransaction(context));
      context.global.LoadTable(new TrlCore_SqlTable_CreditCardType(context));
      context.global.LoadTable(new TrlCore_SqlTable_CreditorType(context));
      context.global.LoadTable(new TrlCore_SqlTable_CustomColumnLabel(context));
      context.global.LoadTable(new TrlCore_SqlTable_LabelApplyToType(context));      
      context.global.LoadTable(new ExtCore_SqlTable_FormatDefault(context));
      context.global.LoadTable(new ExtCore_SqlTable_WindowPreference(context));
      context.global.LoadTable(new TrlCore_SqlTable_DemoProduct(context));
      context.global.LoadTable(new TrlCore_SqlTable_DemoStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_Deposit(context));
      context.global.LoadTable(new TrlCore_SqlTable_DepositType(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureContribution(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureContributionRefund(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureExpenditure(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureExpenditureRefund(context));      
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureReport(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureReportType(context));
      context.global.LoadTable(new TrlCore_SqlTable_DisclosureSpec(context));
      context.global.LoadTable(new TrlCore_SqlTable_DistinctValue(context));
      context.global.LoadTable(new TrlCore_SqlTable_Election(context));
      context.global.LoadTable(new TrlCore_SqlTable_ElectionDayWorker(context));
      context.global.LoadTable(new TrlCore_SqlTable_ElectionType(context));      
      context.global.LoadTable(new TrlCore_SqlTable_EmailAttachment(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailMessageAttachment(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailMessageDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailCampaign(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailCampaignCopy(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailCampaignDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailCampaignLink(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailClickedLink(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailDataMerge(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailDomain(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailImageUrl(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailLinkUrl(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailOperation(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTrackedLink(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailMessage(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTemplate(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTemplateAttribute(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTemplateAttributeAssignmnt(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTemplateCopy(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailTemplateDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_EntityType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ESP(context));
      context.global.LoadTable(new TrlCore_SqlTable_EspIPAddress(context));
      context.global.LoadTable(new TrlCore_SqlTable_Venue(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueSpace(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueChart(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueFloor(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueRow(context));      
      context.global.LoadTable(new TrlCore_SqlTable_VenueRowType(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueSeat(context));      
      context.global.LoadTable(new TrlCore_SqlTable_VenuePriceLevel(context));
      context.global.LoadTable(new TrlCore_SqlTable_VenueSection(context));      
      context.global.LoadTable(new TrlCore_SqlTable_Event(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventProduct(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventParticipantType(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventPromo(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventRecurrenceType(context));
      context.global.LoadTable(new TrlCore_SqlTable_EventSeatStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_Expenditure(context));
      context.global.LoadTable(new TrlCore_SqlTable_ExpenditureRefund(context));
      context.global.LoadTable(new TrlCore_SqlTable_ExpenditureMemoType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ExpenditureType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ExpenditureCategory(context));      
      context.global.LoadTable(new TrlCore_SqlTable_ExpenditureCategoryFEC(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportColumnAlias(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Disclosure_Report(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form1(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form10(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form105(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form11(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form12(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form1M(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form1S(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form2(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form2S(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form24(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3L(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3P(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3P31(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3PS(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3S(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3X(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form3Z(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form4(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form5(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form56(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form57(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form6(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form65(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form7(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form76(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form8(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form8II(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form8III(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form9(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form91(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form92(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form93(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form94(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_Form99(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_FormHdr(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_FormText(context));
      context.global.LoadTable(new TrlCore_SqlTable_FecErrorLog(context));
      context.global.LoadTable(new TrlCore_SqlTable_FecMessage(context));
      context.global.LoadTable(new TrlCore_SqlTable_FECOfficeType(context));
      context.global.LoadTable(new TrlCore_SqlTable_FirstName(context));
      context.global.LoadTable(new TrlCore_SqlTable_Foreign(context));
      // Unlike the others, this table is held in a local because it needs a call on the instance
      // before it is handed over.
      ExtCore_SqlTable_FormatDetail tempFormatDetail = new ExtCore_SqlTable_FormatDetail(context);
      // Registers DefineConstraints_FormatDetail as the table's application-specific constraint
      // callback. Doing this before LoadTable means the table already carries the callback when
      // LoadTable receives it. If the registration were moved after LoadTable, whatever LoadTable
      // does with the table would run without the callback.
      tempFormatDetail.RegisterDefineApplicationSpecificConstraints(DefineConstraints_FormatDetail);
      // Same LoadTable path as every other table; only the preparation above differs.
      context.global.LoadTable(tempFormatDetail);
      context.global.LoadTable(new ExtCore_SqlTable_FormatHeader(context));
      context.global.LoadTable(new TrlCore_SqlTable_Fund(context));
      context.global.LoadTable(new TrlCore_SqlTable_GalleryDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_Gender(context));
      context.global.LoadTable(new TrlCore_SqlTable_Household(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportDateFormat(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportJob(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportJobColumn(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportJobStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportHeader(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportDetail(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportLine(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportLineStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportMap(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportMessage(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportRun(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportRunRequest(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportRunStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Inbound_EmailAttachment(context));
      context.global.LoadTable(new TrlCore_SqlTable_Inbound_EmailFolder(context));
      context.global.LoadTable(new TrlCore_SqlTable_ImportColumn(context));
      context.global.LoadTable(new TrlCore_SqlTable_Invoice(context));
      context.global.LoadTable(new TrlCore_SqlTable_InvoiceDeduction(context));
      context.global.LoadTable(new TrlCore_SqlTable_Jurisdiction(context));
      context.global.LoadTable(new TrlCore_SqlTable_JurisdictionType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Lender(context));
      context.global.LoadTable(new TrlCore_SqlTable_Language(context));
      context.global.LoadTable(new TrlCore_SqlTable_Loan(context));
      context.global.LoadTable(new TrlCore_SqlTable_LoanGuarantee(context));
      context.global.LoadTable(new TrlCore_SqlTable_LoanOut(context));
      context.global.LoadTable(new TrlCore_SqlTable_LoanPayment(context));
      context.global.LoadTable(new TrlCore_SqlTable_LoanReceipt(context));
      context.global.LoadTable(new TrlCore_SqlTable_Lobbyist(context));
      context.global.LoadTable(new TrlCore_SqlTable_Log(context));
      context.global.LoadTable(new TrlCore_SqlTable_MasterConfig(context));
      context.global.LoadTable(new TrlCore_SqlTable_MemorialType(context));
      context.global.LoadTable(new TrlCore_SqlTable_MergeReference(context));
      context.global.LoadTable(new ExtCore_SqlTable_MetricDefault(context));
      context.global.LoadTable(new ExtCore_SqlTable_MetricHeader(context));      
      context.global.LoadTable(new ExtCore_SqlTable_MetricColumn(context));      
      context.global.LoadTable(new ExtCore_SqlTable_MetricPeriodGroup(context));
      context.global.LoadTable(new TrlCore_SqlTable_NonMonetaryType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Nation(context));
      context.global.LoadTable(new TrlCore_SqlTable_Office(context));
      context.global.LoadTable(new TrlCore_SqlTable_OfficeType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Order(context));
      context.global.LoadTable(new TrlCore_SqlTable_OrderLine(context));
      context.global.LoadTable(new TrlCore_SqlTable_OrderStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_ContributionNotifyReason(context));
      context.global.LoadTable(new TrlCore_SqlTable_PartyType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Payee(context));
      context.global.LoadTable(new TrlCore_SqlTable_PayeeLock(context));
      context.global.LoadTable(new TrlCore_SqlTable_Payer(context));
      context.global.LoadTable(new ExtCore_SqlTable_PaymentType(context));
      context.global.LoadTable(new TrlCore_SqlTable_PledgeHeader(context));
      context.global.LoadTable(new TrlCore_SqlTable_PledgeDetail(context));
      context.global.LoadTable(new TrlCore_SqlTable_PledgeStrengthType(context));      
      context.global.LoadTable(new TrlCore_SqlTable_PhoneNumber(context));
      context.global.LoadTable(new TrlCore_SqlTable_PhoneNumberPool(context));
      context.global.LoadTable(new TrlCore_SqlTable_Poll(context));
      context.global.LoadTable(new TrlCore_SqlTable_PollAnswer(context));      
      context.global.LoadTable(new TrlCore_SqlTable_PollQuestion(context));
      context.global.LoadTable(new TrlCore_SqlTable_Precinct(context));
      context.global.LoadTable(new TrlCore_SqlTable_UserPrecinctRole(context));
      context.global.LoadTable(new TrlCore_SqlTable_Receipt(context));
      context.global.LoadTable(new TrlCore_SqlTable_ReceiptType(context));
      context.global.LoadTable(new ExtCore_SqlTable_Registry(context));
      context.global.LoadTable(new TrlCore_SqlTable_Relation(context));
      context.global.LoadTable(new TrlCore_SqlTable_ReportTypeFEC(context));
      context.global.LoadTable(new TrlCore_SqlTable_SqlColumn(context));
      context.global.LoadTable(new TrlCore_SqlTable_SqlTable(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleA(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleB(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleC(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleC1(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleC2(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleD(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleE(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleF(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH1(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH2(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH3(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH4(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH5(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleH6(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleI(context));
      context.global.LoadTable(new TrlCore_SqlTable_FEC_ScheduleL(context));      
      context.global.LoadTable(new ExtCore_SqlTable_FavoriteSearch(context));
      context.global.LoadTable(new ExtCore_SqlTable_UserSession(context));
      context.global.LoadTable(new ExtCore_SqlTable_UserSessionToken(context));
      context.global.LoadTable(new ExtCore_SqlTable_UserSessionType(context));
      context.global.LoadTable(new TrlCore_SqlTable_LawnSignStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_SignType(context));
      context.global.LoadTable(new TrlCore_SqlTable_State(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateCounty(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateElectionType(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateHouseDistrict(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateOfficeType(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateExpenditureCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateOccupationType(context));
      context.global.LoadTable(new TrlCore_SqlTable_StateSenateDistrict(context));      
      context.global.LoadTable(new TrlCore_SqlTable_SyncQueue(context));
      context.global.LoadTable(new TrlCore_SqlTable_SyncSystem(context));
      context.global.LoadTable(new TrlCore_SqlTable_SyncTranType(context));
      context.global.LoadTable(new ExtCore_SqlTable_TimeZone(context));
      context.global.LoadTable(new TrlCore_SqlTable_Transaction(context));
      context.global.LoadTable(new TrlCore_SqlTable_TransactionType(context));
      context.global.LoadTable(new TrlCore_SqlTable_TransferIn(context));
      context.global.LoadTable(new TrlCore_SqlTable_TransferOut(context));
      context.global.LoadTable(new TrlCore_SqlTable_TransferType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Transferee(context));
      context.global.LoadTable(new TrlCore_SqlTable_Transferer(context));
      context.global.LoadTable(new ExtCore_SqlTable_UpdateDetail(context));
      context.global.LoadTable(new ExtCore_SqlTable_UpdateHeader(context));
      context.global.LoadTable(new ExtCore_SqlTable_UpdateTransaction(context));      
      context.global.LoadTable(new TrlCore_SqlTable_User(context));
      context.global.LoadTable(new TrlCore_SqlTable_UserAttribute(context));
      context.global.LoadTable(new ExtCore_SqlTable_UserAttributeAssignment(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterElection(context));
      context.global.LoadTable(new TrlCore_SqlTable_VotedType(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterTransaction1(context));
      context.global.LoadTable(new TrlCore_SqlTable_SalutationType(context));
      context.global.LoadTable(new TrlCore_SqlTable_WhenAvailable(context));
      context.global.LoadTable(new TrlCore_SqlTable_ZipCode(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebConfig(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebGroup(context));
      context.global.LoadTable(new ExtCore_SqlTable_CreditCardProvider(context));
      context.global.LoadTable(new TrlCore_SqlTable_DonationType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Resource(context));
      context.global.LoadTable(new TrlCore_SqlTable_Reminder(context));
      context.global.LoadTable(new TrlCore_SqlTable_ReminderMethod(context));
      context.global.LoadTable(new TrlCore_SqlTable_ReminderAction(context));
      context.global.LoadTable(new TrlCore_SqlTable_LogType(context));
      context.global.LoadTable(new TrlCore_SqlTable_DonationPage(context));
      context.global.LoadTable(new TrlCore_SqlTable_Document(context));
      context.global.LoadTable(new TrlCore_SqlTable_DocumentCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_DocumentSubCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_DocumentExtension(context));
      context.global.LoadTable(new TrlCore_SqlTable_Goal(context));
      context.global.LoadTable(new TrlCore_SqlTable_GoalDetail(context));
      context.global.LoadTable(new TrlCore_SqlTable_ResponseType(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterBatchHeader(context));
      context.global.LoadTable(new TrlCore_SqlTable_VoterBatchDetail(context));
      context.global.LoadTable(new TrlCore_SqlTable_CommitteeRelationship(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListAssignee(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListAssigneeGroup(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListAssignment(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListVoter(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListDisposition(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListDispositionType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListHeader(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_ListAddress(context));
      context.global.LoadTable(new TrlCore_SqlTable_Campaign(context));      
      context.global.LoadTable(new TrlCore_SqlTable_SmsCampaign(context));      
      context.global.LoadTable(new TrlCore_SqlTable_CampaignStatus(context));
      context.global.LoadTable(new ExtCore_SqlTable_ReportPreference(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsCredit(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsKeyword(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsMasterKeywordList(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsMessage(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsPhoneUsage(context));
      context.global.LoadTable(new TrlCore_SqlTable_SoftCreditType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Turf(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriAddr(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriBatch(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriBill(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriCase(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriComm(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriCommVote(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriCont(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriDossier(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriExp(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriHousehld(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriIss(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriMaster(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriNote(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriProf(context));
      context.global.LoadTable(new TrlCore_SqlTable_AriTikl(context));      
      context.global.LoadTable(new TrlCore_SqlTable_AriVIP(context));      
      context.global.LoadTable(new TrlCore_SqlTable_AriVOL(context));      
      context.global.LoadTable(new ExtCore_SqlTable_Dashboard(context));      
      context.global.LoadTable(new TrlCore_SqlTable_Fun(context));      
      context.global.LoadTable(new TrlCore_SqlTable_KB_ContextualMockup(context));      
      context.global.LoadTable(new TrlCore_SqlTable_Control(context));
      context.global.LoadTable(new TrlCore_SqlTable_Demo(context));
      context.global.LoadTable(new TrlCore_SqlTable_DemoParticipant(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailBouncedList(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailDaemonCode(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailDomainInternal(context));
      context.global.LoadTable(new TrlCore_SqlTable_EmailCampaignQueue(context));
      context.global.LoadTable(new TrlCore_SqlTable_IQ_MapBoundaries(context));
      context.global.LoadTable(new ExtCore_SqlTable_Platform(context));
      context.global.LoadTable(new TrlCore_SqlTable_ClientSession(context));
      context.global.LoadTable(new ExtCore_SqlTable_ApplicationSecurityType(context));
      context.global.LoadTable(new ExtCore_SqlTable_Application(context));
      context.global.LoadTable(new TrlCore_SqlTable_MediaPlatform(context));
      context.global.LoadTable(new TrlCore_SqlTable_MediaCampaign(context));
      context.global.LoadTable(new TrlCore_SqlTable_MediaAdSet(context));
      context.global.LoadTable(new TrlCore_SqlTable_MediaAd(context));
      context.global.LoadTable(new TrlCore_SqlTable_SocialSite(context));
      context.global.LoadTable(new TrlCore_SqlTable_SocialApplication(context));
      context.global.LoadTable(new TrlCore_SqlTable_SocialApplicationInfo(context));
      context.global.LoadTable(new TrlCore_SqlTable_SocialReference(context));
      context.global.LoadTable(new TrlCore_SqlTable_SocialUser(context));
      // This is the only constructor in the method given a second argument. The value true is
      // passed through as it stands, and nothing here reads it back.
      context.global.LoadTable(new ExtCore_SqlTable_KB_Article(context, true));
      context.global.LoadTable(new ExtCore_SqlTable_KB_Category(context));
      context.global.LoadTable(new ExtCore_SqlTable_KB_ArticleCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_MetaDatabaseStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_MetaDatabase(context));
      context.global.LoadTable(new TrlCore_SqlTable_OrgVoter(context));
      context.global.LoadTable(new TrlCore_SqlTable_ApplError(context));
      context.global.LoadTable(new TrlCore_SqlTable_ProjectCategory(context));
      context.global.LoadTable(new TrlCore_SqlTable_ContactFrequency(context));    
      context.global.LoadTable(new TrlCore_SqlTable_Employee(context));
      context.global.LoadTable(new TrlCore_SqlTable_Asset(context));
      context.global.LoadTable(new TrlCore_SqlTable_AssetLocation(context));
      context.global.LoadTable(new TrlCore_SqlTable_AssetNetwork(context));
      context.global.LoadTable(new TrlCore_SqlTable_AssetType(context));
      context.global.LoadTable(new TrlCore_SqlTable_FecCompetitorSoftware(context));
      context.global.LoadTable(new TrlCore_SqlTable_FecFile(context));
      context.global.LoadTable(new TrlCore_SqlTable_FecFormat(context));
      context.global.LoadTable(new TrlCore_SqlTable_FilingStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_JobQueue(context));
      context.global.LoadTable(new TrlCore_SqlTable_JobQueueRequest(context));
      context.global.LoadTable(new TrlCore_SqlTable_JobQueueStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_JobQueueType(context));
      context.global.LoadTable(new TrlCore_SqlTable_MessageType(context));
      context.global.LoadTable(new TrlCore_SqlTable_NextOperation(context));
      context.global.LoadTable(new TrlCore_SqlTable_Notify(context));
      context.global.LoadTable(new TrlCore_SqlTable_NotifyType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Organization(context));
      context.global.LoadTable(new TrlCore_SqlTable_OrganizationType(context));
      context.global.LoadTable(new TrlCore_SqlTable_ProductInternal(context));
      context.global.LoadTable(new TrlCore_SqlTable_ProductFECVersion(context));
      context.global.LoadTable(new TrlCore_SqlTable_Project(context));
      context.global.LoadTable(new TrlCore_SqlTable_ProductRelease(context));
      context.global.LoadTable(new TrlCore_SqlTable_Quotation(context));
      context.global.LoadTable(new TrlCore_SqlTable_SearchPhrase(context));
      context.global.LoadTable(new TrlCore_SqlTable_SearchRank(context));
      context.global.LoadTable(new TrlCore_SqlTable_SmsCampaignQueue(context));
      // ExtCore.Include.BackupFunction is read once, at this point. When it is false, the four
      // tables in this block are never constructed or passed to LoadTable, so the run makes four
      // fewer LoadTable calls than with the flag true. Because the guard above stops later calls,
      // changing the flag after the first call on a given global neither adds nor removes these
      // tables.
      if (ExtCore.Include.BackupFunction)
      {
        // A table added inside this block is loaded only on runs where the backup flag is true.
        context.global.LoadTable(new TrlCore_SqlTable_SqlBackup(context));
        context.global.LoadTable(new TrlCore_SqlTable_SqlBackupSchedule(context));
        context.global.LoadTable(new TrlCore_SqlTable_SqlBackupType(context));
        context.global.LoadTable(new TrlCore_SqlTable_DatabaseType(context));
      }
      // Loading resumes unconditionally after the block, so these tables reach LoadTable whatever
      // the backup flag says.
      context.global.LoadTable(new TrlCore_SqlTable_Year(context));
      context.global.LoadTable(new TrlCore_SqlTable_Week(context));
      context.global.LoadTable(new TrlCore_SqlTable_Month(context));
      context.global.LoadTable(new TrlCore_SqlTable_Date(context));
      context.global.LoadTable(new TrlCore_SqlTable_Task(context));
      context.global.LoadTable(new TrlCore_SqlTable_TaskDocument(context));
      context.global.LoadTable(new TrlCore_SqlTable_TaskRecurrenceCycle(context));
      context.global.LoadTable(new TrlCore_SqlTable_TaskStatus(context));
      context.global.LoadTable(new TrlCore_SqlTable_TimeAward(context));
      context.global.LoadTable(new TrlCore_SqlTable_TimeLog(context));
      context.global.LoadTable(new TrlCore_SqlTable_TimeRequirement(context));
      context.global.LoadTable(new TrlCore_SqlTable_TimeType(context));
      context.global.LoadTable(new TrlCore_SqlTable_Tweet(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebPage(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebPageRequest(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebPageVariant(context));
      context.global.LoadTable(new TrlCore_SqlTable_WebReferrer(context));
      context.global.LoadTable(new TrlCore_SqlTable_VersionInUse(context));
      context.global.LoadTable(new TrlCore_SqlTable_Ward(context));
      context.global.LoadTable(new TrlCore_SqlTable_YearEndHistory(context));
      context.global.LoadTable(new TrlCore_SqlTable_VirtualError(context));   
      // New tables belong above the Sort, like this one, so they are ordered with the rest.
      // Anything put into TableList after the Sort is left wherever it lands.
      context.global.LoadTable(new TrlCore_SqlTable_FecReportStatus(context));

      // List<T>.Sort() with no argument uses Comparer<ExtCore_SqlTable>.Default. The element type
      // must therefore implement IComparable<T> or IComparable, or this call throws
      // InvalidOperationException. The sort is not stable: tables that compare equal may end up in
      // any relative order, not necessarily the order of the calls above.
      context.global.TableList.Sort();

    }

  }

}
