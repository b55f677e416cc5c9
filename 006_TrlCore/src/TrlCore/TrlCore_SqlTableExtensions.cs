/*
 * Provides one overridable hook per table object type, and every hook throws
 * ExtCore_Exception_MissingOverride until a derived class replaces it. A caller holds a reference
 * of this base type and calls the hook that matches its table object. Virtual dispatch then runs
 * the subclass override if one exists, or this class's throwing body if none does. No hook returns
 * a value, so an override can only work by changing the table object it receives or state
 * reachable through the context field. The constructor is the only place here that sets context,
 * so it runs before any hook can read it.
 */
using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// The class is not abstract, so it can be created directly, but an instance of this exact
	/// class throws on every hook. Because the only constructor declared takes a context, the
	/// compiler generates no parameterless constructor, and every derived class must chain to
	/// base(context). A subclass overrides only the hooks it supports and leaves the rest throwing.
	/// </summary>
	public class TrlCore_SqlTableExtensions
	{
    /// <summary>
    /// Shared state for every override; the base hooks never read it. It is public and writable, so
    /// code outside the class can swap it after construction, and an override sees whatever value
    /// it holds at call time. Nothing here checks it for null, so an override that dereferences a
    /// null context would throw NullReferenceException instead of doing its work.
    /// </summary>
    public TrlCore_Context context;
		/// <summary>
		/// The sqltable argument is never read in this body, so passing null still ends in the
		/// MissingOverride exception rather than a NullReferenceException. The exception gets null
		/// as its first argument and this method's own name as its second. That string is the only
		/// thing in the thrown error that identifies which hook was left unimplemented.
		/// </summary>
		public virtual void GetInstance_Account(TrlCore_SqlTable_Account sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Account"); }
		/// <summary>
		/// Each hook is independent of the others. For example, a subclass that overrides only
		/// GetInstance_Account and GetInstance_AccountTransfer serves those two calls. A call to
		/// GetInstance_AccountType on that same instance still reaches the base body and throws
		/// with "GetInstance_AccountType". Supporting a table therefore means overriding its
		/// specific hook, not a neighbouring one.
		/// </summary>
		public virtual void GetInstance_AccountTransfer(TrlCore_SqlTable_AccountTransfer sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AccountTransfer"); }
		public virtual void GetInstance_AccountType(TrlCore_SqlTable_AccountType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AccountType"); }
		public virtual void GetInstance_Address(TrlCore_SqlTable_Address sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Address"); }
		/// <summary>
		/// Although the name starts with GetInstance, the return type is void. A caller that wants
		/// the outcome reads it from the same ApplError table object it passed in, or from state
		/// the override changed through context; no value comes back from the call itself.
		/// </summary>
		public virtual void GetInstance_ApplError(TrlCore_SqlTable_ApplError sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ApplError"); }
		public virtual void GetInstance_Appointment(TrlCore_SqlTable_Appointment sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Appointment"); }
		public virtual void GetInstance_AriCont(TrlCore_SqlTable_AriCont sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AriCont"); }
		public virtual void GetInstance_AriExp(TrlCore_SqlTable_AriExp sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AriExp"); }
		public virtual void GetInstance_AriFiling(TrlCore_SqlTable_AriFiling sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AriFiling"); }
		public virtual void GetInstance_AriMaster(TrlCore_SqlTable_AriMaster sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AriMaster"); }
		public virtual void GetInstance_Asset(TrlCore_SqlTable_Asset sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Asset"); }
		public virtual void GetInstance_AssetLocation(TrlCore_SqlTable_AssetLocation sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AssetLocation"); }
		public virtual void GetInstance_AssetNetwork(TrlCore_SqlTable_AssetNetwork sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AssetNetwork"); }
		public virtual void GetInstance_AttendType(TrlCore_SqlTable_AttendType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_AttendType"); }
		public virtual void GetInstance_Blacklist(TrlCore_SqlTable_Blacklist sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Blacklist"); }
		/// <summary>
		/// An override that calls base.GetInstance_Candidate, or the base version of any other
		/// hook, lands on the throw. Overrides must therefore replace this body completely rather
		/// than extend it.
		/// </summary>
		public virtual void GetInstance_Candidate(TrlCore_SqlTable_Candidate sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Candidate"); }
		public virtual void GetInstance_City(TrlCore_SqlTable_City sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_City"); }
		public virtual void GetInstance_CKEditorVersion(TrlCore_SqlTable_CKEditorVersion sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_CKEditorVersion"); }
		public virtual void GetInstance_ClientProductFeature(TrlCore_SqlTable_ClientProductFeature sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ClientProductFeature"); }
		public virtual void GetInstance_ClientSession(TrlCore_SqlTable_ClientSession sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ClientSession"); }
		public virtual void GetInstance_Committee(TrlCore_SqlTable_Committee sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Committee"); }
		public virtual void GetInstance_CompEEMaster(TrlCore_SqlTable_CompEEMaster sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_CompEEMaster"); }
		public virtual void GetInstance_Contribution(TrlCore_SqlTable_Contribution sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Contribution"); }
		public virtual void GetInstance_ContributionAllocation(TrlCore_SqlTable_ContributionAllocation sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ContributionAllocation"); }
		public virtual void GetInstance_ContributionMatch(TrlCore_SqlTable_ContributionMatch sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ContributionMatch"); }
		public virtual void GetInstance_ContributionRefund(TrlCore_SqlTable_ContributionRefund sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ContributionRefund"); }
		public virtual void GetInstance_CustomColumnLabel(TrlCore_SqlTable_CustomColumnLabel sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_CustomColumnLabel"); }
		public virtual void GetInstance_Date(TrlCore_SqlTable_Date sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Date"); }
		public virtual void GetInstance_DeployItem(TrlCore_SqlTable_DeployItem sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DeployItem"); }
		public virtual void GetInstance_DeployContent(TrlCore_SqlTable_DeployContent sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DeployContent"); }
		public virtual void GetInstance_Deposit(TrlCore_SqlTable_Deposit sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Deposit"); }
		public virtual void GetInstance_DisclosureAccount(TrlCore_SqlTable_DisclosureAccount sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DisclosureAccount"); }
		public virtual void GetInstance_DisclosureContribution(TrlCore_SqlTable_DisclosureContribution sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DisclosureContribution"); }
		public virtual void GetInstance_DisclosureReport(TrlCore_SqlTable_DisclosureReport sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DisclosureReport"); }
		public virtual void GetInstance_DisclosureSpec(TrlCore_SqlTable_DisclosureSpec sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_DisclosureSpec"); }
		/// <summary>
		/// This class offers no way to ask whether a given hook has been overridden. A caller that
		/// wants to treat an unsupported table as optional has to catch
		/// ExtCore_Exception_MissingOverride around the call. Otherwise the exception propagates to
		/// its own caller.
		/// </summary>
		public virtual void GetInstance_Document(TrlCore_SqlTable_Document sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Document"); }
		public virtual void GetInstance_Election(TrlCore_SqlTable_Election sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Election"); }
		public virtual void GetInstance_EmailCampaign(TrlCore_SqlTable_EmailCampaign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailCampaign"); }
		public virtual void GetInstance_EmailClickedLink(TrlCore_SqlTable_EmailClickedLink sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailClickedLink"); }
		public virtual void GetInstance_EmailDataMerge(TrlCore_SqlTable_EmailDataMerge sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailDataMerge"); }
		public virtual void GetInstance_EmailDomain(TrlCore_SqlTable_EmailDomain sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailDomain"); }
		public virtual void GetInstance_EmailMessage(TrlCore_SqlTable_EmailMessage sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailMessage"); }
		public virtual void GetInstance_EmailTemplate(TrlCore_SqlTable_EmailTemplate sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailTemplate"); }
		public virtual void GetInstance_EmailTrackedLink(TrlCore_SqlTable_EmailTrackedLink sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EmailTrackedLink"); }
		public virtual void GetInstance_ESP(TrlCore_SqlTable_ESP sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ESP"); }
		public virtual void GetInstance_EspIPAddress(TrlCore_SqlTable_EspIPAddress sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EspIPAddress"); }
		public virtual void GetInstance_Event(TrlCore_SqlTable_Event sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Event"); }
		public virtual void GetInstance_EventParticipantType(TrlCore_SqlTable_EventParticipantType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EventParticipantType"); }
		public virtual void GetInstance_EventPromo(TrlCore_SqlTable_EventPromo sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EventPromo"); }
		public virtual void GetInstance_EventTicket(TrlCore_SqlTable_EventTicket sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EventTicket"); }
		public virtual void GetInstance_EventVoter(TrlCore_SqlTable_EventVoter sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_EventVoter"); }
		public virtual void GetInstance_Expenditure(TrlCore_SqlTable_Expenditure sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Expenditure"); }
		public virtual void GetInstance_ExpenditureCategory(TrlCore_SqlTable_ExpenditureCategory sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ExpenditureCategory"); }
		public virtual void GetInstance_ExpenditureRefund(TrlCore_SqlTable_ExpenditureRefund sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ExpenditureRefund"); }
		public virtual void GetInstance_FEC_Disclosure_Report(TrlCore_SqlTable_FEC_Disclosure_Report sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_FEC_Disclosure_Report"); }
		/// <summary>
		/// A derived class must use the override keyword for this hook to take effect. A method
		/// declared with new, or with no modifier, only hides this one. Calls made through a
		/// TrlCore_SqlTableExtensions reference would then still reach the throwing base body, even
		/// though the subclass appears to define GetInstance_FirstName.
		/// </summary>
		public virtual void GetInstance_FirstName(TrlCore_SqlTable_FirstName sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_FirstName"); }
		public virtual void GetInstance_Foreign(TrlCore_SqlTable_Foreign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Foreign"); }
		public virtual void GetInstance_Fund(TrlCore_SqlTable_Fund sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Fund"); }
		public virtual void GetInstance_Gender(TrlCore_SqlTable_Gender sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Gender"); }
		public virtual void GetInstance_Household(TrlCore_SqlTable_Household sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Household"); }
		public virtual void GetInstance_ImportColumnAlias(TrlCore_SqlTable_ImportColumnAlias sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportColumnAlias"); }
		/// <summary>
		/// The method is named for ImportFile, but it accepts TrlCore_SqlTable_ImportJob. An
		/// override must use exactly this method name with this parameter type. When the hook is
		/// missing, the exception text says GetInstance_ImportFile, so tracing an ImportJob failure
		/// back to its hook means searching for this name, not for the table type.
		/// </summary>
		public virtual void GetInstance_ImportFile(TrlCore_SqlTable_ImportJob sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportFile"); }
		/// <summary>
		/// The same naming split applies here: the hook is named ImportFileColumn, while the
		/// parameter is TrlCore_SqlTable_ImportJobColumn. An override must match both exactly. A
		/// missing override is reported under the ImportFileColumn name.
		/// </summary>
		public virtual void GetInstance_ImportFileColumn(TrlCore_SqlTable_ImportJobColumn sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportFileColumn"); }
		public virtual void GetInstance_ImportLine(TrlCore_SqlTable_ImportLine sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportLine"); }
		public virtual void GetInstance_ImportMap(TrlCore_SqlTable_ImportMap sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportMap"); }
		public virtual void GetInstance_ImportRun(TrlCore_SqlTable_ImportRun sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportRun"); }
		public virtual void GetInstance_ImportRunRequest(TrlCore_SqlTable_ImportRunRequest sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ImportRunRequest"); }
		/// <summary>
		/// Hooks with the Int_ prefix, here and in the following lines, take table types whose
		/// names lack that prefix, such as TrlCore_SqlTable_Demo. An override has to match the
		/// prefixed method name; declaring GetInstance_Demo in a subclass would be a new, unrelated
		/// method that no base-typed caller reaches.
		/// </summary>
		public virtual void GetInstance_Int_Demo(TrlCore_SqlTable_Demo sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_Demo"); }
		public virtual void GetInstance_Int_DemoParticipant(TrlCore_SqlTable_DemoParticipant sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_DemoParticipant"); }
		public virtual void GetInstance_Int_EmailBouncedList(TrlCore_SqlTable_EmailBouncedList sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_EmailBouncedList"); }
		public virtual void GetInstance_Int_EmailCampaignQueue(TrlCore_SqlTable_EmailCampaignQueue sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_EmailCampaignQueue"); }
		/// <summary>
		/// The JobQueue hooks carry no Int_ prefix, unlike the Int_ hooks just above and just below
		/// them. An override for these four must use the unprefixed names exactly as written.
		/// </summary>
		public virtual void GetInstance_JobQueue(TrlCore_SqlTable_JobQueue sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_JobQueue"); }
		public virtual void GetInstance_JobQueueRequest(TrlCore_SqlTable_JobQueueRequest sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_JobQueueRequest"); }
		public virtual void GetInstance_JobQueueStatus(TrlCore_SqlTable_JobQueueStatus sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_JobQueueStatus"); }
		public virtual void GetInstance_JobQueueType(TrlCore_SqlTable_JobQueueType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_JobQueueType"); }
		/// <summary>
		/// The Int_ naming resumes here. The parameter is TrlCore_SqlTable_Organization, and the
		/// hook a subclass overrides for it is GetInstance_Int_Organization.
		/// </summary>
		public virtual void GetInstance_Int_Organization(TrlCore_SqlTable_Organization sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_Organization"); }
		/// <summary>
		/// This Int_Product hook takes TrlCore_SqlTable_ProductInternal, while GetInstance_Product
		/// further down takes TrlCore_SqlTable_Product. Because the types and names both differ,
		/// overriding one does not cover the other. Each product table needs its own override.
		/// </summary>
		public virtual void GetInstance_Int_Product(TrlCore_SqlTable_ProductInternal sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_Product"); }
		public virtual void GetInstance_Int_ProductFeature(TrlCore_SqlTable_ProductFeature sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_ProductFeature"); }
		public virtual void GetInstance_Int_ProductRelease(TrlCore_SqlTable_ProductRelease sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_ProductRelease"); }
		public virtual void GetInstance_Int_SearchPhrase(TrlCore_SqlTable_SearchPhrase sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_SearchPhrase"); }
		public virtual void GetInstance_Int_SearchRank(TrlCore_SqlTable_SearchRank sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Int_SearchRank"); }
		public virtual void GetInstance_Invoice(TrlCore_SqlTable_Invoice sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Invoice"); }
		public virtual void GetInstance_Jurisdiction(TrlCore_SqlTable_Jurisdiction sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Jurisdiction"); }
		/// <summary>
		/// This is the only hook whose parameter type carries the ExtCore_ prefix instead of
		/// TrlCore_. An override must declare that same ExtCore_SqlTable_KB_Article type, since
		/// override signatures must match the base parameter types exactly.
		/// </summary>
		public virtual void GetInstance_KB_Article(ExtCore_SqlTable_KB_Article sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_KB_Article"); }
		public virtual void GetInstance_Language(TrlCore_SqlTable_Language sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Language"); }
		/// <summary>
		/// This hook and GetInstance_VoterLawnSign both accept TrlCore_SqlTable_VoterLawnSign. They
		/// coexist only because their names differ. A subclass that overrides one leaves the other
		/// throwing, so a caller using the other name with the same table object still gets the
		/// MissingOverride exception.
		/// </summary>
		public virtual void GetInstance_LawnSign(TrlCore_SqlTable_VoterLawnSign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_LawnSign"); }
		/// <summary>
		/// The Legacy_ part of the name is part of the signature an override must match exactly. A
		/// missing override is reported under "GetInstance_Legacy_VoterNotion".
		/// </summary>
		public virtual void GetInstance_Legacy_VoterNotion(TrlCore_SqlTable_Legacy_VoterNotion sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Legacy_VoterNotion"); }
		public virtual void GetInstance_Lender(TrlCore_SqlTable_Lender sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Lender"); }
		public virtual void GetInstance_ListAddress(TrlCore_SqlTable_ListAddress sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ListAddress"); }
		public virtual void GetInstance_ListAssignment(TrlCore_SqlTable_ListAssignment sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ListAssignment"); }
		public virtual void GetInstance_ListDisposition(TrlCore_SqlTable_ListDisposition sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ListDisposition"); }
		public virtual void GetInstance_ListHeader(TrlCore_SqlTable_ListHeader sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ListHeader"); }
		public virtual void GetInstance_ListVoter(TrlCore_SqlTable_ListVoter sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ListVoter"); }
		public virtual void GetInstance_Loan(TrlCore_SqlTable_Loan sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Loan"); }
		public virtual void GetInstance_Log(TrlCore_SqlTable_Log sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Log"); }
		public virtual void GetInstance_LogType(TrlCore_SqlTable_LogType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_LogType"); }
		public virtual void GetInstance_MediaAd(TrlCore_SqlTable_MediaAd sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MediaAd"); }
		public virtual void GetInstance_MediaAdSet(TrlCore_SqlTable_MediaAdSet sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MediaAdSet"); }
		public virtual void GetInstance_MediaCampaign(TrlCore_SqlTable_MediaCampaign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MediaCampaign"); }
		public virtual void GetInstance_MediaPlatform(TrlCore_SqlTable_MediaPlatform sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MediaPlatform"); }
		public virtual void GetInstance_MemorialType(TrlCore_SqlTable_MemorialType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MemorialType"); }
		public virtual void GetInstance_MessageType(TrlCore_SqlTable_MessageType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MessageType"); }
		public virtual void GetInstance_MetaDatabase(TrlCore_SqlTable_MetaDatabase sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetaDatabase"); }
		public virtual void GetInstance_MetaDatabaseStatus(TrlCore_SqlTable_MetaDatabaseStatus sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetaDatabaseStatus"); }
		public virtual void GetInstance_Nation(TrlCore_SqlTable_Nation sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Nation"); }
		public virtual void GetInstance_NonMonetaryType(TrlCore_SqlTable_NonMonetaryType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_NonMonetaryType"); }
		public virtual void GetInstance_OfficeType(TrlCore_SqlTable_OfficeType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_OfficeType"); }
		public virtual void GetInstance_Order(TrlCore_SqlTable_Order sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Order"); }
		public virtual void GetInstance_OrderLine(TrlCore_SqlTable_OrderLine sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_OrderLine"); }
		public virtual void GetInstance_Payee(TrlCore_SqlTable_Payee sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Payee"); }
		public virtual void GetInstance_Payer(TrlCore_SqlTable_Payer sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Payer"); }
		public virtual void GetInstance_PhoneNumber(TrlCore_SqlTable_PhoneNumber sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_PhoneNumber"); }
		public virtual void GetInstance_PledgeDetail(TrlCore_SqlTable_PledgeDetail sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_PledgeDetail"); }
		public virtual void GetInstance_PledgeHeader(TrlCore_SqlTable_PledgeHeader sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_PledgeHeader"); }
		public virtual void GetInstance_Poll(TrlCore_SqlTable_Poll sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Poll"); }
		public virtual void GetInstance_Precinct(TrlCore_SqlTable_Precinct sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Precinct"); }
		/// <summary>
		/// This is the hook for TrlCore_SqlTable_Product. It is separate from
		/// GetInstance_Int_Product, which takes the ProductInternal type.
		/// </summary>
		public virtual void GetInstance_Product(TrlCore_SqlTable_Product sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Product"); }
		public virtual void GetInstance_Project(TrlCore_SqlTable_Project sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Project"); }
		public virtual void GetInstance_ProjectCategory(TrlCore_SqlTable_ProjectCategory sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ProjectCategory"); }
		public virtual void GetInstance_Receipt(TrlCore_SqlTable_Receipt sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Receipt"); }
		public virtual void GetInstance_Relation(TrlCore_SqlTable_Relation sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Relation"); }
		public virtual void GetInstance_Reminder(TrlCore_SqlTable_Reminder sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Reminder"); }
		public virtual void GetInstance_ResponseType(TrlCore_SqlTable_ResponseType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ResponseType"); }
		public virtual void GetInstance_SalutationType(TrlCore_SqlTable_SalutationType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SalutationType"); }
		public virtual void GetInstance_SignType(TrlCore_SqlTable_SignType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SignType"); }
		public virtual void GetInstance_Skel(TrlCore_SqlTable_Skel sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Skel"); }
		public virtual void GetInstance_SmsCampaign(TrlCore_SqlTable_SmsCampaign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SmsCampaign"); }
		public virtual void GetInstance_SmsCampaignQueue(TrlCore_SqlTable_SmsCampaignQueue sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SmsCampaignQueue"); }
		public virtual void GetInstance_SocialApplication(TrlCore_SqlTable_SocialApplication sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SocialApplication"); }
		public virtual void GetInstance_SoftCredit(TrlCore_SqlTable_SoftCredit sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SoftCredit"); }
		public virtual void GetInstance_SoftCreditType(TrlCore_SqlTable_SoftCreditType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SoftCreditType"); }
		/// <summary>
		/// Like every hook here, this body has no side effects before it throws. A caller that
		/// catches the exception can retry or fall back without having to undo any partial work on
		/// the SqlBackup table object.
		/// </summary>
		public virtual void GetInstance_SqlBackup(TrlCore_SqlTable_SqlBackup sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SqlBackup"); }
		public virtual void GetInstance_State(TrlCore_SqlTable_State sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_State"); }
		public virtual void GetInstance_StateElectionType(TrlCore_SqlTable_StateElectionType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_StateElectionType"); }
		public virtual void GetInstance_StateExpenditureCategory(TrlCore_SqlTable_StateExpenditureCategory sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_StateExpenditureCategory"); }
		public virtual void GetInstance_StateOfficeType(TrlCore_SqlTable_StateOfficeType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_StateOfficeType"); }
		public virtual void GetInstance_SyncSystem(TrlCore_SqlTable_SyncSystem sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_SyncSystem"); }
		public virtual void GetInstance_Task(TrlCore_SqlTable_Task sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Task"); }
		public virtual void GetInstance_TaskRecurrenceCycle(TrlCore_SqlTable_TaskRecurrenceCycle sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TaskRecurrenceCycle"); }
		public virtual void GetInstance_TaskStatus(TrlCore_SqlTable_TaskStatus sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TaskStatus"); }
		public virtual void GetInstance_TimeAward(TrlCore_SqlTable_TimeAward sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TimeAward"); }
		public virtual void GetInstance_TimeLog(TrlCore_SqlTable_TimeLog sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TimeLog"); }
		public virtual void GetInstance_TimeRequirement(TrlCore_SqlTable_TimeRequirement sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TimeRequirement"); }
		public virtual void GetInstance_TransactionType(TrlCore_SqlTable_TransactionType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TransactionType"); }
		public virtual void GetInstance_Transferee(TrlCore_SqlTable_Transferee sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Transferee"); }
		public virtual void GetInstance_Transferer(TrlCore_SqlTable_Transferer sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Transferer"); }
		public virtual void GetInstance_TransferIn(TrlCore_SqlTable_TransferIn sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TransferIn"); }
		public virtual void GetInstance_Turf(TrlCore_SqlTable_Turf sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Turf"); }
		public virtual void GetInstance_Tweet(TrlCore_SqlTable_Tweet sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Tweet"); }
		/// <summary>
		/// An override here receives the User table object by reference. Changes the override makes
		/// to that object's members are therefore visible to the caller once the call returns,
		/// which is the only result channel these void hooks have.
		/// </summary>
		public virtual void GetInstance_User(TrlCore_SqlTable_User sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_User"); }
		public virtual void GetInstance_UserPrecinctRole(TrlCore_SqlTable_UserPrecinctRole sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UserPrecinctRole"); }
		public virtual void GetInstance_Venue(TrlCore_SqlTable_Venue sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Venue"); }
		public virtual void GetInstance_VenueChart(TrlCore_SqlTable_VenueChart sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VenueChart"); }
		public virtual void GetInstance_VenueSpace(TrlCore_SqlTable_VenueSpace sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VenueSpace"); }
		public virtual void GetInstance_VotedType(TrlCore_SqlTable_VotedType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VotedType"); }
		/// <summary>
		/// Changing the parameter type of any hook, this Voter one included, breaks every subclass
		/// override of it at compile time. Overrides must match the base signature exactly. The
		/// exception string is not tied to the signature at all, so it would not flag the change.
		/// </summary>
		public virtual void GetInstance_Voter(TrlCore_SqlTable_Voter sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Voter"); }
		public virtual void GetInstance_VoterAttribute(TrlCore_SqlTable_VoterAttribute sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VoterAttribute"); }
		public virtual void GetInstance_VoterAttributeAssignment(TrlCore_SqlTable_VoterAttributeAssignment sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VoterAttributeAssignment"); }
		public virtual void GetInstance_VoterElection(TrlCore_SqlTable_VoterElection sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VoterElection"); }
		/// <summary>
		/// Second hook that accepts TrlCore_SqlTable_VoterLawnSign, alongside GetInstance_LawnSign
		/// above. Each name is a separate virtual slot, so a subclass that wants both call paths to
		/// work must override both.
		/// </summary>
		public virtual void GetInstance_VoterLawnSign(TrlCore_SqlTable_VoterLawnSign sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VoterLawnSign"); }
		public virtual void GetInstance_VoterRelation(TrlCore_SqlTable_VoterRelation sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_VoterRelation"); }
		public virtual void GetInstance_Ward(TrlCore_SqlTable_Ward sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Ward"); }
		public virtual void GetInstance_WebPage(TrlCore_SqlTable_WebPage sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_WebPage"); }
		public virtual void GetInstance_WebPageRequest(TrlCore_SqlTable_WebPageRequest sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_WebPageRequest"); }
		public virtual void GetInstance_WebPageVariant(TrlCore_SqlTable_WebPageVariant sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_WebPageVariant"); }
		/// <summary>
		/// Renaming a hook makes the compiler reject every subclass override that still uses the
		/// old name, because override needs a matching virtual member. The string passed to the
		/// exception is a plain literal, though, so it must be edited by hand to keep naming the
		/// right hook.
		/// </summary>
		public virtual void GetInstance_Year(TrlCore_SqlTable_Year sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Year"); }
		/// <summary>
		/// A new hook should follow the same shape: public virtual void, one table parameter, and a
		/// throw of ExtCore_Exception_MissingOverride with its own method name as the second
		/// argument. A line copied from a neighbour without updating that string would report the
		/// wrong hook when the override is missing.
		/// </summary>
		public virtual void GetInstance_ZipCode(TrlCore_SqlTable_ZipCode sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ZipCode"); }
    /// <summary>
    /// The constructor only stores the reference and does no other setup or validation. A derived
    /// class passes its context through base(context). Because the base hooks never read context, a
    /// null value here only shows up when an override uses it.
    /// </summary>
    public TrlCore_SqlTableExtensions(TrlCore_Context context) {this.context=context;}
	}
}
