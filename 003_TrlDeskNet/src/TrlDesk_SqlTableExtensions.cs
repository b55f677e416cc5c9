/*
 * Binds each core table object to a desk-layer extension. The base class is built with a shared
 * TrlCore_Context and offers virtual GetInstance_ hooks, one per table type. Each override here
 * constructs the matching TrlDesk_ or TrlDesk_Int_ extension and stores it in that table's
 * TableExtension property. Every override reads the context held by the base at call time, so all
 * extensions made by one instance get that same context object. The hooks return nothing: their
 * only result is the assignment on the table passed in, and a second call on the same table
 * replaces the earlier extension with a fresh one.
 */
using FecDisclosure;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Subclass of TrlCore_SqlTableExtensions that overrides its table hooks so desk-specific
    /// extension types are installed on each table. To cover a new table, add an override whose
    /// parameter is the table type and whose body constructs the extension with the same suffix.
    /// Tables whose hooks are not overridden here get whatever the base class does.
    /// </summary>
    public class TrlDesk_SqlTableExtensions : TrlCore_SqlTableExtensions
    {
        /// <summary>
        /// Hides the inherited context member with a property of the same type, so every use of
        /// context in this class resolves here. It adds no state of its own and has only a getter,
        /// so nothing can assign a new context through it.
        /// </summary>
        public new TrlCore_Context context
        {
            get
            {
                // Reads the base member on every access instead of caching it. If the base value
                // ever changes, the next hook call passes the new object to the extension it
                // creates.
                return base.context;
            }
        }

        /// <summary>
        /// Hands the context straight to the base constructor and does nothing else. The hooks
        /// below rely on base.context being available whenever any of them runs, because each
        /// passes it on unchanged.
        /// </summary>
        public TrlDesk_SqlTableExtensions(TrlCore_Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Pattern for every hook: the extension is constructed with two arguments, the shared
        /// context and the very table being configured, then assigned back onto that table.
        /// Example: given an Account table T, the call evaluates new
        /// TrlDesk_SqlTableExtension_Account(context, T) and stores the result in T.TableExtension.
        /// Calling again on T builds a second object and overwrites the first. A null argument ends
        /// in an exception no later than the property assignment.
        /// </summary>
        public override void GetInstance_Account(TrlCore_SqlTable_Account sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Account(context, sqltable);
        }

        /// <summary>
        /// The naming is one-to-one: the suffix after TrlCore_SqlTable_ in the parameter type is
        /// the suffix of the extension created, here AccountTransfer in both places.
        /// </summary>
        public override void GetInstance_AccountTransfer(TrlCore_SqlTable_AccountTransfer sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AccountTransfer(context, sqltable);
        }

        public override void GetInstance_AccountType(TrlCore_SqlTable_AccountType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AccountType(context, sqltable);
        }

        public override void GetInstance_Address(TrlCore_SqlTable_Address sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Address(context, sqltable);
        }

        /// <summary>
        /// Neither the hook name nor the table type carries an Int_ marker, yet the extension built
        /// is the TrlDesk_Int_ variant. When looking for where ApplError behaviour lives, search
        /// under the Int_ class name rather than the plain one.
        /// </summary>
        public override void GetInstance_ApplError(TrlCore_SqlTable_ApplError sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_ApplError(context, sqltable);
        }

        public override void GetInstance_Appointment(TrlCore_SqlTable_Appointment sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Appointment(context, sqltable);
        }

        /// <summary>
        /// AriCont, AriExp, AriFiling and AriMaster are wired independently. Nothing in these hooks
        /// links them, so any relationship among these tables has to come from their extension
        /// classes or the core tables themselves.
        /// </summary>
        public override void GetInstance_AriCont(TrlCore_SqlTable_AriCont sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AriCont(context, sqltable);
        }

        public override void GetInstance_AriExp(TrlCore_SqlTable_AriExp sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AriExp(context, sqltable);
        }

        public override void GetInstance_AriFiling(TrlCore_SqlTable_AriFiling sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AriFiling(context, sqltable);
        }

        public override void GetInstance_AriMaster(TrlCore_SqlTable_AriMaster sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AriMaster(context, sqltable);
        }

        /// <summary>
        /// The three Asset hooks each create a separate extension object per table. AssetLocation
        /// and AssetNetwork therefore do not share an instance with Asset, even though all three
        /// receive the same context.
        /// </summary>
        public override void GetInstance_Asset(TrlCore_SqlTable_Asset sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Asset(context, sqltable);
        }

        public override void GetInstance_AssetLocation(TrlCore_SqlTable_AssetLocation sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AssetLocation(context, sqltable);
        }

        public override void GetInstance_AssetNetwork(TrlCore_SqlTable_AssetNetwork sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AssetNetwork(context, sqltable);
        }

        public override void GetInstance_AttendType(TrlCore_SqlTable_AttendType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_AttendType(context, sqltable);
        }

        public override void GetInstance_Blacklist(TrlCore_SqlTable_Blacklist sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Blacklist(context, sqltable);
        }

        public override void GetInstance_Candidate(TrlCore_SqlTable_Candidate sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Candidate(context, sqltable);
        }

        public override void GetInstance_City(TrlCore_SqlTable_City sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_City(context, sqltable);
        }

        /// <summary>
        /// CKEditorVersion is handled exactly like a data table: its hook neither checks nor
        /// branches on anything before constructing the extension.
        /// </summary>
        public override void GetInstance_CKEditorVersion(TrlCore_SqlTable_CKEditorVersion sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_CKEditorVersion(context, sqltable);
        }

        /// <summary>
        /// The hook does not look at the table's current TableExtension, so any extension already
        /// attached to a ClientSession table is replaced unconditionally.
        /// </summary>
        public override void GetInstance_ClientSession(TrlCore_SqlTable_ClientSession sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ClientSession(context, sqltable);
        }

        public override void GetInstance_Committee(TrlCore_SqlTable_Committee sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Committee(context, sqltable);
        }

        public override void GetInstance_CompEEMaster(TrlCore_SqlTable_CompEEMaster sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_CompEEMaster(context, sqltable);
        }

        /// <summary>
        /// The four Contribution hooks (Contribution, Allocation, Match, Refund) each map to the
        /// extension with the identical suffix. Renaming a table type means renaming both the
        /// parameter and the constructed class in its hook.
        /// </summary>
        public override void GetInstance_Contribution(TrlCore_SqlTable_Contribution sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Contribution(context, sqltable);
        }

        public override void GetInstance_ContributionAllocation(TrlCore_SqlTable_ContributionAllocation sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ContributionAllocation(context, sqltable);
        }

        public override void GetInstance_ContributionMatch(TrlCore_SqlTable_ContributionMatch sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ContributionMatch(context, sqltable);
        }

        public override void GetInstance_ContributionRefund(TrlCore_SqlTable_ContributionRefund sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ContributionRefund(context, sqltable);
        }

        public override void GetInstance_CustomColumnLabel(TrlCore_SqlTable_CustomColumnLabel sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_CustomColumnLabel(context, sqltable);
        }

        public override void GetInstance_Date(TrlCore_SqlTable_Date sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Date(context, sqltable);
        }

        /// <summary>
        /// Here the Int_ prefix appears in both the hook name and the extension class, while the
        /// table type is the plain TrlCore_SqlTable_Demo. The Int_ marker therefore belongs to the
        /// hook and its extension, not to the table type.
        /// </summary>
        public override void GetInstance_Int_Demo(TrlCore_SqlTable_Demo sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_Demo(context, sqltable);
        }

        public override void GetInstance_Int_DemoParticipant(TrlCore_SqlTable_DemoParticipant sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_DemoParticipant(context, sqltable);
        }

        /// <summary>
        /// DeployContent and DeployItem build Int_ extensions under hook names without Int_, the
        /// same mixed naming as ApplError. The hook name alone does not tell which extension family
        /// is used; the constructed class does.
        /// </summary>
        public override void GetInstance_DeployContent(TrlCore_SqlTable_DeployContent sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_DeployContent(context, sqltable);
        }

        public override void GetInstance_DeployItem(TrlCore_SqlTable_DeployItem sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_DeployItem(context, sqltable);
        }

        public override void GetInstance_Deposit(TrlCore_SqlTable_Deposit sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Deposit(context, sqltable);
        }

        /// <summary>
        /// DisclosureAccount, DisclosureContribution, DisclosureReport and DisclosureSpec each get
        /// their own extension. Each constructor receives only the table being configured, never
        /// another Disclosure table.
        /// </summary>
        public override void GetInstance_DisclosureAccount(TrlCore_SqlTable_DisclosureAccount sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_DisclosureAccount(context, sqltable);
        }

        public override void GetInstance_DisclosureContribution(TrlCore_SqlTable_DisclosureContribution sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_DisclosureContribution(context, sqltable);
        }

        public override void GetInstance_DisclosureReport(TrlCore_SqlTable_DisclosureReport sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_DisclosureReport(context, sqltable);
        }

        public override void GetInstance_DisclosureSpec(TrlCore_SqlTable_DisclosureSpec sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_DisclosureSpec(context, sqltable);
        }

        public override void GetInstance_Document(TrlCore_SqlTable_Document sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Document(context, sqltable);
        }

        /// <summary>
        /// Election and the VoterElection hook further down are separate entry points, each
        /// receiving only its own table type.
        /// </summary>
        public override void GetInstance_Election(TrlCore_SqlTable_Election sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Election(context, sqltable);
        }

        /// <summary>
        /// EmailBouncedList belongs to the Int_ family in both its hook name and its extension,
        /// matching the Demo pair.
        /// </summary>
        public override void GetInstance_Int_EmailBouncedList(TrlCore_SqlTable_EmailBouncedList sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_EmailBouncedList(context, sqltable);
        }

        /// <summary>
        /// EmailCampaign itself gets a plain extension, while its queue table in the next hook gets
        /// an Int_ one.
        /// </summary>
        public override void GetInstance_EmailCampaign(TrlCore_SqlTable_EmailCampaign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailCampaign(context, sqltable);
        }

        public override void GetInstance_Int_EmailCampaignQueue(TrlCore_SqlTable_EmailCampaignQueue sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_EmailCampaignQueue(context, sqltable);
        }

        /// <summary>
        /// The remaining Email tables (clicked and tracked links, data merge, domain, message and
        /// template) all use plain extensions with matching suffixes.
        /// </summary>
        public override void GetInstance_EmailClickedLink(TrlCore_SqlTable_EmailClickedLink sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailClickedLink(context, sqltable);
        }

        public override void GetInstance_EmailDataMerge(TrlCore_SqlTable_EmailDataMerge sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailDataMerge(context, sqltable);
        }

        public override void GetInstance_EmailDomain(TrlCore_SqlTable_EmailDomain sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailDomain(context, sqltable);
        }

        public override void GetInstance_EmailMessage(TrlCore_SqlTable_EmailMessage sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailMessage(context, sqltable);
        }

        public override void GetInstance_EmailTemplate(TrlCore_SqlTable_EmailTemplate sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailTemplate(context, sqltable);
        }

        public override void GetInstance_EmailTrackedLink(TrlCore_SqlTable_EmailTrackedLink sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EmailTrackedLink(context, sqltable);
        }

        /// <summary>
        /// ESP and EspIPAddress differ in letter case, and the extension class names copy that case
        /// exactly: TrlDesk_SqlTableExtension_ESP versus TrlDesk_SqlTableExtension_EspIPAddress.
        /// </summary>
        public override void GetInstance_ESP(TrlCore_SqlTable_ESP sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ESP(context, sqltable);
        }

        public override void GetInstance_EspIPAddress(TrlCore_SqlTable_EspIPAddress sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EspIPAddress(context, sqltable);
        }

        /// <summary>
        /// Event and its participant-type, promo, ticket and voter tables each get their own
        /// extension object. No Event extension is reused across them.
        /// </summary>
        public override void GetInstance_Event(TrlCore_SqlTable_Event sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Event(context, sqltable);
        }

        public override void GetInstance_EventParticipantType(TrlCore_SqlTable_EventParticipantType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EventParticipantType(context, sqltable);
        }

        public override void GetInstance_EventPromo(TrlCore_SqlTable_EventPromo sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EventPromo(context, sqltable);
        }

        public override void GetInstance_EventTicket(TrlCore_SqlTable_EventTicket sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EventTicket(context, sqltable);
        }

        public override void GetInstance_EventVoter(TrlCore_SqlTable_EventVoter sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_EventVoter(context, sqltable);
        }

        /// <summary>
        /// Expenditure, ExpenditureRefund and ExpenditureCategory are not in name order here. A
        /// hook's position within the class has no effect, since each override is bound by its
        /// signature.
        /// </summary>
        public override void GetInstance_Expenditure(TrlCore_SqlTable_Expenditure sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Expenditure(context, sqltable);
        }

        public override void GetInstance_ExpenditureRefund(TrlCore_SqlTable_ExpenditureRefund sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ExpenditureRefund(context, sqltable);
        }

        /// <summary>
        /// ExpenditureCategory is a different table type from StateExpenditureCategory further
        /// down, and each has its own hook and extension class.
        /// </summary>
        public override void GetInstance_ExpenditureCategory(TrlCore_SqlTable_ExpenditureCategory sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ExpenditureCategory(context, sqltable);
        }

        /// <summary>
        /// Underscores in the table name are kept as they stand, so FEC_Disclosure_Report maps to
        /// TrlDesk_SqlTableExtension_FEC_Disclosure_Report.
        /// </summary>
        public override void GetInstance_FEC_Disclosure_Report(TrlCore_SqlTable_FEC_Disclosure_Report sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_FEC_Disclosure_Report(context, sqltable);
        }

        /// <summary>
        /// FirstName, Foreign, Fund and Gender use the plain pattern and pass nothing beyond the
        /// context and the table.
        /// </summary>
        public override void GetInstance_FirstName(TrlCore_SqlTable_FirstName sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_FirstName(context, sqltable);
        }

        public override void GetInstance_Foreign(TrlCore_SqlTable_Foreign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Foreign(context, sqltable);
        }

        public override void GetInstance_Fund(TrlCore_SqlTable_Fund sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Fund(context, sqltable);
        }

        public override void GetInstance_Gender(TrlCore_SqlTable_Gender sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Gender(context, sqltable);
        }

        public override void GetInstance_Household(TrlCore_SqlTable_Household sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Household(context, sqltable);
        }

        public override void GetInstance_ImportColumnAlias(TrlCore_SqlTable_ImportColumnAlias sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportColumnAlias(context, sqltable);
        }

        /// <summary>
        /// The hook is named ImportFile, but its parameter is TrlCore_SqlTable_ImportJob and it
        /// builds the ImportJob extension. The table type, not the hook name, decides which
        /// extension is created.
        /// </summary>
        public override void GetInstance_ImportFile(TrlCore_SqlTable_ImportJob sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportJob(context, sqltable);
        }

        /// <summary>
        /// Columns follow the same split: the hook is ImportFileColumn, while the table and
        /// extension are ImportJobColumn.
        /// </summary>
        public override void GetInstance_ImportFileColumn(TrlCore_SqlTable_ImportJobColumn sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportJobColumn(context, sqltable);
        }

        /// <summary>
        /// JobQueue, JobQueueRequest, JobQueueStatus and JobQueueType all build Int_ extensions,
        /// though none of their hook names carries Int_.
        /// </summary>
        public override void GetInstance_JobQueue(TrlCore_SqlTable_JobQueue sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_JobQueue(context, sqltable);
        }

        public override void GetInstance_JobQueueRequest(TrlCore_SqlTable_JobQueueRequest sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_JobQueueRequest(context, sqltable);
        }

        public override void GetInstance_JobQueueStatus(TrlCore_SqlTable_JobQueueStatus sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_JobQueueStatus(context, sqltable);
        }

        public override void GetInstance_JobQueueType(TrlCore_SqlTable_JobQueueType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_JobQueueType(context, sqltable);
        }

        /// <summary>
        /// ImportLine, ImportMap and ImportRun sit after the JobQueue hooks rather than beside the
        /// other Import hooks. They use the plain family and match their suffixes directly.
        /// </summary>
        public override void GetInstance_ImportLine(TrlCore_SqlTable_ImportLine sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportLine(context, sqltable);
        }

        public override void GetInstance_ImportMap(TrlCore_SqlTable_ImportMap sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportMap(context, sqltable);
        }

        public override void GetInstance_ImportRun(TrlCore_SqlTable_ImportRun sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ImportRun(context, sqltable);
        }

        /// <summary>
        /// This hook takes TrlCore_SqlTable_ProductInternal and builds
        /// TrlDesk_Int_SqlTableExtension_Product. The Product hook further down takes a different
        /// parameter type and builds the plain extension, so changes to one product hook do not
        /// affect the other.
        /// </summary>
        public override void GetInstance_Int_Product(TrlCore_SqlTable_ProductInternal sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_Product(context, sqltable);
        }

        /// <summary>
        /// ProductRelease uses the Int_ form in both its hook and its extension, over a table type
        /// without Int_.
        /// </summary>
        public override void GetInstance_Int_ProductRelease(TrlCore_SqlTable_ProductRelease sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_ProductRelease(context, sqltable);
        }

        public override void GetInstance_Invoice(TrlCore_SqlTable_Invoice sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Invoice(context, sqltable);
        }

        public override void GetInstance_Jurisdiction(TrlCore_SqlTable_Jurisdiction sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Jurisdiction(context, sqltable);
        }

        /// <summary>
        /// This hook's parameter comes from the ExtCore family instead of TrlCore, yet it is wired
        /// the same way with the TrlCore context. The extension constructor therefore has to accept
        /// an ExtCore table together with that context.
        /// </summary>
        public override void GetInstance_KB_Article(ExtCore_SqlTable_KB_Article sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_KB_Article(context, sqltable);
        }

        public override void GetInstance_Language(TrlCore_SqlTable_Language sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Language(context, sqltable);
        }

        /// <summary>
        /// LawnSign and the VoterLawnSign hook further down take the same table type and construct
        /// the same extension class. Whichever of them the base calls, the table ends up with a
        /// TrlDesk_SqlTableExtension_VoterLawnSign.
        /// </summary>
        public override void GetInstance_LawnSign(TrlCore_SqlTable_VoterLawnSign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterLawnSign(context, sqltable);
        }

        /// <summary>
        /// The Legacy_ prefix is kept in both the table type and the extension name; the hook
        /// treats this table like any other.
        /// </summary>
        public override void GetInstance_Legacy_VoterNotion(TrlCore_SqlTable_Legacy_VoterNotion sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Legacy_VoterNotion(context, sqltable);
        }

        public override void GetInstance_Lender(TrlCore_SqlTable_Lender sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Lender(context, sqltable);
        }

        /// <summary>
        /// Each List table (address, assignment, disposition, header, voter) gets an extension
        /// bound only to its own table.
        /// </summary>
        public override void GetInstance_ListAddress(TrlCore_SqlTable_ListAddress sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ListAddress(context, sqltable);
        }

        public override void GetInstance_ListAssignment(TrlCore_SqlTable_ListAssignment sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ListAssignment(context, sqltable);
        }

        public override void GetInstance_ListDisposition(TrlCore_SqlTable_ListDisposition sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ListDisposition(context, sqltable);
        }

        public override void GetInstance_ListHeader(TrlCore_SqlTable_ListHeader sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ListHeader(context, sqltable);
        }

        public override void GetInstance_ListVoter(TrlCore_SqlTable_ListVoter sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ListVoter(context, sqltable);
        }

        public override void GetInstance_Loan(TrlCore_SqlTable_Loan sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Loan(context, sqltable);
        }

        public override void GetInstance_Log(TrlCore_SqlTable_Log sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Log(context, sqltable);
        }

        public override void GetInstance_LogType(TrlCore_SqlTable_LogType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_LogType(context, sqltable);
        }

        /// <summary>
        /// MediaAd, MediaAdSet, MediaCampaign and MediaPlatform each produce their own extension;
        /// none is shared between them.
        /// </summary>
        public override void GetInstance_MediaAd(TrlCore_SqlTable_MediaAd sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MediaAd(context, sqltable);
        }

        public override void GetInstance_MediaAdSet(TrlCore_SqlTable_MediaAdSet sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MediaAdSet(context, sqltable);
        }

        public override void GetInstance_MediaCampaign(TrlCore_SqlTable_MediaCampaign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MediaCampaign(context, sqltable);
        }

        public override void GetInstance_MediaPlatform(TrlCore_SqlTable_MediaPlatform sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MediaPlatform(context, sqltable);
        }

        public override void GetInstance_MemorialType(TrlCore_SqlTable_MemorialType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MemorialType(context, sqltable);
        }

        public override void GetInstance_MessageType(TrlCore_SqlTable_MessageType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MessageType(context, sqltable);
        }

        /// <summary>
        /// MetaDatabase uses the plain family, like the data tables around it.
        /// </summary>
        public override void GetInstance_MetaDatabase(TrlCore_SqlTable_MetaDatabase sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_MetaDatabase(context, sqltable);
        }

        public override void GetInstance_Nation(TrlCore_SqlTable_Nation sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Nation(context, sqltable);
        }

        public override void GetInstance_NonMonetaryType(TrlCore_SqlTable_NonMonetaryType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_NonMonetaryType(context, sqltable);
        }

        public override void GetInstance_OfficeType(TrlCore_SqlTable_OfficeType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_OfficeType(context, sqltable);
        }

        /// <summary>
        /// The Order and OrderLine extensions are created independently, one per table object.
        /// </summary>
        public override void GetInstance_Order(TrlCore_SqlTable_Order sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Order(context, sqltable);
        }

        public override void GetInstance_OrderLine(TrlCore_SqlTable_OrderLine sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_OrderLine(context, sqltable);
        }

        /// <summary>
        /// Organization has only an Int_ hook here, which builds the Int_ extension over the plain
        /// Organization table type.
        /// </summary>
        public override void GetInstance_Int_Organization(TrlCore_SqlTable_Organization sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_Organization(context, sqltable);
        }

        public override void GetInstance_Payee(TrlCore_SqlTable_Payee sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Payee(context, sqltable);
        }

        public override void GetInstance_Payer(TrlCore_SqlTable_Payer sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Payer(context, sqltable);
        }

        public override void GetInstance_PhoneNumber(TrlCore_SqlTable_PhoneNumber sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_PhoneNumber(context, sqltable);
        }

        public override void GetInstance_PledgeDetail(TrlCore_SqlTable_PledgeDetail sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_PledgeDetail(context, sqltable);
        }

        public override void GetInstance_PledgeHeader(TrlCore_SqlTable_PledgeHeader sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_PledgeHeader(context, sqltable);
        }

        public override void GetInstance_Poll(TrlCore_SqlTable_Poll sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Poll(context, sqltable);
        }

        public override void GetInstance_Precinct(TrlCore_SqlTable_Precinct sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Precinct(context, sqltable);
        }

        public override void GetInstance_Product(TrlCore_SqlTable_Product sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Product(context, sqltable);
        }

        public override void GetInstance_Project(TrlCore_SqlTable_Project sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Project(context, sqltable);
        }

        public override void GetInstance_ProjectCategory(TrlCore_SqlTable_ProjectCategory sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ProjectCategory(context, sqltable);
        }

        public override void GetInstance_Receipt(TrlCore_SqlTable_Receipt sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Receipt(context, sqltable);
        }

        public override void GetInstance_Relation(TrlCore_SqlTable_Relation sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Relation(context, sqltable);
        }

        public override void GetInstance_Reminder(TrlCore_SqlTable_Reminder sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Reminder(context, sqltable);
        }

        public override void GetInstance_ResponseType(TrlCore_SqlTable_ResponseType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ResponseType(context, sqltable);
        }

        public override void GetInstance_SalutationType(TrlCore_SqlTable_SalutationType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SalutationType(context, sqltable);
        }

        /// <summary>
        /// SearchPhrase and SearchRank are Int_ in both the hook name and the extension name.
        /// </summary>
        public override void GetInstance_Int_SearchPhrase(TrlCore_SqlTable_SearchPhrase sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_SearchPhrase(context, sqltable);
        }

        public override void GetInstance_Int_SearchRank(TrlCore_SqlTable_SearchRank sqltable)
        {
            sqltable.TableExtension = new TrlDesk_Int_SqlTableExtension_SearchRank(context, sqltable);
        }

        public override void GetInstance_SignType(TrlCore_SqlTable_SignType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SignType(context, sqltable);
        }

        public override void GetInstance_Skel(TrlCore_SqlTable_Skel sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Skel(context, sqltable);
        }

        /// <summary>
        /// SmsCampaign and SmsCampaignQueue both use plain extensions, unlike the email campaign
        /// queue above, which uses the Int_ family.
        /// </summary>
        public override void GetInstance_SmsCampaign(TrlCore_SqlTable_SmsCampaign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SmsCampaign(context, sqltable);
        }

        public override void GetInstance_SmsCampaignQueue(TrlCore_SqlTable_SmsCampaignQueue sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SmsCampaignQueue(context, sqltable);
        }

        public override void GetInstance_SocialApplication(TrlCore_SqlTable_SocialApplication sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SocialApplication(context, sqltable);
        }

        /// <summary>
        /// SoftCredit and SoftCreditType are configured separately, each with an extension named
        /// after its own table.
        /// </summary>
        public override void GetInstance_SoftCredit(TrlCore_SqlTable_SoftCredit sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SoftCredit(context, sqltable);
        }

        public override void GetInstance_SoftCreditType(TrlCore_SqlTable_SoftCreditType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SoftCreditType(context, sqltable);
        }

        public override void GetInstance_SqlBackup(TrlCore_SqlTable_SqlBackup sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SqlBackup(context, sqltable);
        }

        /// <summary>
        /// The State tables (State, StateElectionType, StateExpenditureCategory, StateOfficeType)
        /// each have their own hook, distinct from the unprefixed OfficeType and
        /// ExpenditureCategory hooks.
        /// </summary>
        public override void GetInstance_State(TrlCore_SqlTable_State sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_State(context, sqltable);
        }

        public override void GetInstance_StateElectionType(TrlCore_SqlTable_StateElectionType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_StateElectionType(context, sqltable);
        }

        public override void GetInstance_StateExpenditureCategory(TrlCore_SqlTable_StateExpenditureCategory sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_StateExpenditureCategory(context, sqltable);
        }

        public override void GetInstance_StateOfficeType(TrlCore_SqlTable_StateOfficeType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_StateOfficeType(context, sqltable);
        }

        public override void GetInstance_SyncSystem(TrlCore_SqlTable_SyncSystem sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_SyncSystem(context, sqltable);
        }

        /// <summary>
        /// Task, TaskRecurrenceCycle and TaskStatus hooks are independent, and each creates a new
        /// extension on every call.
        /// </summary>
        public override void GetInstance_Task(TrlCore_SqlTable_Task sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Task(context, sqltable);
        }

        public override void GetInstance_TaskRecurrenceCycle(TrlCore_SqlTable_TaskRecurrenceCycle sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TaskRecurrenceCycle(context, sqltable);
        }

        public override void GetInstance_TaskStatus(TrlCore_SqlTable_TaskStatus sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TaskStatus(context, sqltable);
        }

        public override void GetInstance_TimeAward(TrlCore_SqlTable_TimeAward sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TimeAward(context, sqltable);
        }

        public override void GetInstance_TimeLog(TrlCore_SqlTable_TimeLog sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TimeLog(context, sqltable);
        }

        public override void GetInstance_TimeRequirement(TrlCore_SqlTable_TimeRequirement sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TimeRequirement(context, sqltable);
        }

        public override void GetInstance_TransactionType(TrlCore_SqlTable_TransactionType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TransactionType(context, sqltable);
        }

        /// <summary>
        /// Transferee, Transferer and TransferIn are three separate table types, distinct from
        /// AccountTransfer near the top, and each gets its own extension.
        /// </summary>
        public override void GetInstance_Transferee(TrlCore_SqlTable_Transferee sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Transferee(context, sqltable);
        }

        public override void GetInstance_Transferer(TrlCore_SqlTable_Transferer sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Transferer(context, sqltable);
        }

        public override void GetInstance_TransferIn(TrlCore_SqlTable_TransferIn sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_TransferIn(context, sqltable);
        }

        public override void GetInstance_Turf(TrlCore_SqlTable_Turf sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Turf(context, sqltable);
        }

        public override void GetInstance_Tweet(TrlCore_SqlTable_Tweet sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Tweet(context, sqltable);
        }

        /// <summary>
        /// UserPrecinctRole has its own hook next to User. The Precinct table is configured
        /// separately by its own hook above.
        /// </summary>
        public override void GetInstance_User(TrlCore_SqlTable_User sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_User(context, sqltable);
        }

        public override void GetInstance_UserPrecinctRole(TrlCore_SqlTable_UserPrecinctRole sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_UserPrecinctRole(context, sqltable);
        }

        /// <summary>
        /// Venue, VenueChart and VenueSpace each get a distinct extension class and instance.
        /// </summary>
        public override void GetInstance_Venue(TrlCore_SqlTable_Venue sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Venue(context, sqltable);
        }

        public override void GetInstance_VenueChart(TrlCore_SqlTable_VenueChart sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VenueChart(context, sqltable);
        }

        public override void GetInstance_VenueSpace(TrlCore_SqlTable_VenueSpace sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VenueSpace(context, sqltable);
        }

        public override void GetInstance_VotedType(TrlCore_SqlTable_VotedType sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VotedType(context, sqltable);
        }

        /// <summary>
        /// Voter and its attribute, attribute-assignment, election and relation tables each get an
        /// extension whose suffix exactly matches the table type.
        /// </summary>
        public override void GetInstance_Voter(TrlCore_SqlTable_Voter sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Voter(context, sqltable);
        }

        public override void GetInstance_VoterAttribute(TrlCore_SqlTable_VoterAttribute sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterAttribute(context, sqltable);
        }

        public override void GetInstance_VoterAttributeAssignment(TrlCore_SqlTable_VoterAttributeAssignment sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterAttributeAssignment(context, sqltable);
        }

        public override void GetInstance_VoterElection(TrlCore_SqlTable_VoterElection sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterElection(context, sqltable);
        }

        public override void GetInstance_VoterLawnSign(TrlCore_SqlTable_VoterLawnSign sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterLawnSign(context, sqltable);
        }

        public override void GetInstance_VoterRelation(TrlCore_SqlTable_VoterRelation sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_VoterRelation(context, sqltable);
        }

        public override void GetInstance_Ward(TrlCore_SqlTable_Ward sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Ward(context, sqltable);
        }

        /// <summary>
        /// WebPage, WebPageRequest and WebPageVariant follow the plain pattern, with one extension
        /// per table.
        /// </summary>
        public override void GetInstance_WebPage(TrlCore_SqlTable_WebPage sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_WebPage(context, sqltable);
        }

        public override void GetInstance_WebPageRequest(TrlCore_SqlTable_WebPageRequest sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_WebPageRequest(context, sqltable);
        }

        public override void GetInstance_WebPageVariant(TrlCore_SqlTable_WebPageVariant sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_WebPageVariant(context, sqltable);
        }

        public override void GetInstance_Year(TrlCore_SqlTable_Year sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_Year(context, sqltable);
        }

        /// <summary>
        /// Like every other hook it returns nothing, and the table passed in is the only object it
        /// changes.
        /// </summary>
        public override void GetInstance_ZipCode(TrlCore_SqlTable_ZipCode sqltable)
        {
            sqltable.TableExtension = new TrlDesk_SqlTableExtension_ZipCode(context, sqltable);
        }
    }
}
