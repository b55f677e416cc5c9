// ***** Start of General Header
using System;
using System.Data;
using System.Reflection;
using TrlCore;

using ExtCore;


namespace TrlCore
{
    #region Class

    /// <summary>
    /// Each column below is a descriptor property that is built on first read and then cached in a
    /// protected field. The build passes the column's numeric _ID constant, its _CL column-name
    /// constant and the property name to a base-class factory. The _CL string is "CL" followed by
    /// the _ID padded to six digits, so 41966 becomes "CL041966". A new column needs a matching
    /// _ID/_CL pair and a property built the same way.
    /// </summary>
    [AutoUpdateAttribute]
    [SqlTable]
    public class TrlCore_SqlTable_EmailMessage
    : TrlCore_SqlTable
    {	
		
        /// <summary>
        /// Static, so every instance of this table class shares one ExtCore_SqlTableStaticData
        /// object; the StaticData override below hands back this same instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public object objSearchEmailMessage;

        //===========================================================================
        // Constructors
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (constructors)

        // ***** Start of Constructors section
        public TrlCore_SqlTable_EmailMessage(TrlCore_Context context)
            : base(context)
        {} 
		
        /// <summary>
        /// The constructor overloads only forward their arguments to TrlCore_SqlTable, so whether a
        /// database or the flgSelect flag is given is decided entirely by the base class.
        /// </summary>
        public TrlCore_SqlTable_EmailMessage(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {}

        public TrlCore_SqlTable_EmailMessage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {}
		 
        public TrlCore_SqlTable_EmailMessage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {}
        // ***** End of Constructors section
        #endregion

        //===========================================================================
        // Descriptors
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (default descriptors)

        // ***** Start of Descriptors section
        public new TrlCore_Context context
        {
            // Hides the base context with a TrlCore_Context-typed view. The 'as' cast yields null,
            // not an exception, if the stored context is some other ExtCore context type.
            get
            {
                return base.context as TrlCore_Context;
            }
        }

        /// <summary>
        /// Returns the shared static field rather than a per-instance object, so anything the base
        /// class stores in it is common to all EmailMessage table objects.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return _StaticData;
            }
        }

        /// <summary>
        /// The null check makes creation lazy. The first access builds the descriptor, and every
        /// later access on the same instance returns that same object, so settings made on it
        /// persist for the life of the table object.
        /// </summary>
        [ColumnDescriptorAttribute]
        public ExtCore_DescBool AddressBounced
        {
            get
            {
                if (_AddressBounced == null)
                {
                    _AddressBounced = CreateDescBool((int)_ID_AddressBounced, _CL_AddressBounced, "AddressBounced");
                }
                return _AddressBounced;
            }
        }
        protected ExtCore_DescBool _AddressBounced;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool AddressUnsubscribed
        {
            get
            {
                if (_AddressUnsubscribed == null)
                {
                    _AddressUnsubscribed = CreateDescBool((int)_ID_AddressUnsubscribed, _CL_AddressUnsubscribed, "AddressUnsubscribed");
                }
                return _AddressUnsubscribed;
            }
        }
        protected ExtCore_DescBool _AddressUnsubscribed;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool BulkMail
        {
            get
            {
                if (_BulkMail == null)
                {
                    _BulkMail = CreateDescBool((int)_ID_BulkMail, _CL_BulkMail, "BulkMail");
                }
                return _BulkMail;
            }
        }
        protected ExtCore_DescBool _BulkMail;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool FilterContent
        {
            get
            {
                if (_FilterContent == null)
                {
                    _FilterContent = CreateDescBool((int)_ID_FilterContent, _CL_FilterContent, "FilterContent");
                }
                return _FilterContent;
            }
        }
        protected ExtCore_DescBool _FilterContent;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool Opened
        {
            get
            {
                if (_Opened == null)
                {
                    _Opened = CreateDescBool((int)_ID_Opened, _CL_Opened, "Opened");
                }
                return _Opened;
            }
        }
        protected ExtCore_DescBool _Opened;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool OutboundMail
        {
            get
            {
                if (_OutboundMail == null)
                {
                    _OutboundMail = CreateDescBool((int)_ID_OutboundMail, _CL_OutboundMail, "OutboundMail");
                }
                return _OutboundMail;
            }
        }
        protected ExtCore_DescBool _OutboundMail;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool ReportedAsAbuse
        {
            get
            {
                if (_ReportedAsAbuse == null)
                {
                    _ReportedAsAbuse = CreateDescBool((int)_ID_ReportedAsAbuse, _CL_ReportedAsAbuse, "ReportedAsAbuse");
                }
                return _ReportedAsAbuse;
            }
        }
        protected ExtCore_DescBool _ReportedAsAbuse;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool RequestConfirmation
        {
            get
            {
                if (_RequestConfirmation == null)
                {
                    _RequestConfirmation = CreateDescBool((int)_ID_RequestConfirmation, _CL_RequestConfirmation, "RequestConfirmation");
                }
                return _RequestConfirmation;
            }
        }
        protected ExtCore_DescBool _RequestConfirmation;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool RequestReadReceipt
        {
            get
            {
                if (_RequestReadReceipt == null)
                {
                    _RequestReadReceipt = CreateDescBool((int)_ID_RequestReadReceipt, _CL_RequestReadReceipt, "RequestReadReceipt");
                }
                return _RequestReadReceipt;
            }
        }
        protected ExtCore_DescBool _RequestReadReceipt;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool SentByHurricane
        {
            get
            {
                if (_SentByHurricane == null)
                {
                    _SentByHurricane = CreateDescBool((int)_ID_SentByHurricane, _CL_SentByHurricane, "SentByHurricane");
                }
                return _SentByHurricane;
            }
        }
        protected ExtCore_DescBool _SentByHurricane;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool SubmittedToHurricane
        {
            get
            {
                if (_SubmittedToHurricane == null)
                {
                    _SubmittedToHurricane = CreateDescBool((int)_ID_SubmittedToHurricane, _CL_SubmittedToHurricane, "SubmittedToHurricane");
                }
                return _SubmittedToHurricane;
            }
        }
        protected ExtCore_DescBool _SubmittedToHurricane;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool Suppressed
        {
            get
            {
                if (_Suppressed == null)
                {
                    _Suppressed = CreateDescBool((int)_ID_Suppressed, _CL_Suppressed, "Suppressed");
                }
                return _Suppressed;
            }
        }
        protected ExtCore_DescBool _Suppressed;

        [ColumnDescriptorAttribute]
        public ExtCore_DescBool UnsubscribeProcessed_retired
        {
            get
            {
                if (_UnsubscribeProcessed_retired == null)
                {
                    _UnsubscribeProcessed_retired = CreateDescBool((int)_ID_UnsubscribeProcessed_retired, _CL_UnsubscribeProcessed_retired, "UnsubscribeProcessed_retired");
                    // The descriptor keeps "UnsubscribeProcessed_retired" as its property-level
                    // name but has its EntityName set to "UnsubscribeProcessed", so the two names
                    // differ for this column only.
                    _UnsubscribeProcessed_retired.EntityName = "UnsubscribeProcessed";
                }
                return _UnsubscribeProcessed_retired;
            }
        }
        protected ExtCore_DescBool _UnsubscribeProcessed_retired;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateConfirmed
        {
            get
            {
                if (_DateConfirmed == null)
                {
                    _DateConfirmed = CreateDescDateTime((int)_ID_DateConfirmed, _CL_DateConfirmed, "DateConfirmed");
                    // The DateTime descriptors all set LargeDateTime and the .NET standard format
                    // "g", which is the short date plus short time pattern of the current culture.
                    _DateConfirmed.LargeDateTime = true;
                    _DateConfirmed.DefaultDisplayFormat = "g";
                }
                return _DateConfirmed;
            }
        }
        protected ExtCore_DescDateTime _DateConfirmed;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateCreated
        {
            get
            {
                if (_DateCreated == null)
                {
                    _DateCreated = CreateDescDateTime((int)_ID_DateCreated, _CL_DateCreated, "DateCreated");
                    _DateCreated.LargeDateTime = true;
                    _DateCreated.DefaultDisplayFormat = "g";
                }
                return _DateCreated;
            }
        }
        protected ExtCore_DescDateTime _DateCreated;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateOpened
        {
            get
            {
                if (_DateOpened == null)
                {
                    _DateOpened = CreateDescDateTime((int)_ID_DateOpened, _CL_DateOpened, "DateOpened");
                    _DateOpened.LargeDateTime = true;
                    _DateOpened.DefaultDisplayFormat = "g";
                }
                return _DateOpened;
            }
        }
        protected ExtCore_DescDateTime _DateOpened;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateReportedAsAbuse
        {
            get
            {
                if (_DateReportedAsAbuse == null)
                {
                    _DateReportedAsAbuse = CreateDescDateTime((int)_ID_DateReportedAsAbuse, _CL_DateReportedAsAbuse, "DateReportedAsAbuse");
                    _DateReportedAsAbuse.LargeDateTime = true;
                    _DateReportedAsAbuse.DefaultDisplayFormat = "g";
                }
                return _DateReportedAsAbuse;
            }
        }
        protected ExtCore_DescDateTime _DateReportedAsAbuse;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateSentByHurricane
        {
            get
            {
                if (_DateSentByHurricane == null)
                {
                    _DateSentByHurricane = CreateDescDateTime((int)_ID_DateSentByHurricane, _CL_DateSentByHurricane, "DateSentByHurricane");
                    _DateSentByHurricane.LargeDateTime = true;
                    _DateSentByHurricane.DefaultDisplayFormat = "g";
                }
                return _DateSentByHurricane;
            }
        }
        protected ExtCore_DescDateTime _DateSentByHurricane;

        [ColumnDescriptorAttribute]
        public ExtCore_DescDateTime DateSubmittedToHurricane
        {
            get
            {
                if (_DateSubmittedToHurricane == null)
                {
                    _DateSubmittedToHurricane = CreateDescDateTime((int)_ID_DateSubmittedToHurricane, _CL_DateSubmittedToHurricane, "DateSubmittedToHurricane");
                    _DateSubmittedToHurricane.LargeDateTime = true;
                    _DateSubmittedToHurricane.DefaultDisplayFormat = "g";
                }
                return _DateSubmittedToHurricane;
            }
        }
        protected ExtCore_DescDateTime _DateSubmittedToHurricane;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger CampaignId
        {
            get
            {
                if (_CampaignId == null)
                {
                    _CampaignId = CreateDescInteger((int)_ID_CampaignId, _CL_CampaignId, "CampaignId");
                    _CampaignId.NullAllowed = true;
                }
                return _CampaignId;
            }
        }
        protected ExtCore_DescInteger _CampaignId;

        [VirtualColumnDescriptorAttribute]
        public ExtCore_DescInteger ClickedLinkCount
        {
            get
            {
                if (_ClickedLinkCount == null)
                {
                    // A virtual column: GetDerivation_ClickedLinkCount is passed as the handler
                    // that supplies its SQL expression instead of a stored column. IsSummable is
                    // then switched on for it.
                    _ClickedLinkCount = CreateDescInteger((int)_ID_ClickedLinkCount, _CL_ClickedLinkCount, "ClickedLinkCount", GetDerivation_ClickedLinkCount);
                    _ClickedLinkCount.IsSummable = true;
                }
                return _ClickedLinkCount;
            }
        }
        protected ExtCore_DescInteger _ClickedLinkCount;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ContributionId
        {
            get
            {
                if (_ContributionId == null)
                {
                    _ContributionId = CreateDescInteger((int)_ID_ContributionId, _CL_ContributionId, "ContributionId");
                    _ContributionId.NullAllowed = true;
                }
                return _ContributionId;
            }
        }
        protected ExtCore_DescInteger _ContributionId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger CreateVoterId
        {
            get
            {
                if (_CreateVoterId == null)
                {
                    _CreateVoterId = CreateDescInteger((int)_ID_CreateVoterId, _CL_CreateVoterId, "CreateVoterId");
                }
                return _CreateVoterId;
            }
        }
        protected ExtCore_DescInteger _CreateVoterId;

        [LicenseDatabaseOnlyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger DemoParticipantId
        {
            get
            {
                if (_DemoParticipantId == null)
                {
                    _DemoParticipantId = CreateDescInteger((int)_ID_DemoParticipantId, _CL_DemoParticipantId, "DemoParticipantId");
                    _DemoParticipantId.NullAllowed = true;
                }
                return _DemoParticipantId;
            }
        }
        protected ExtCore_DescInteger _DemoParticipantId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MailFolderId
        {
            get
            {
                if (_MailFolderId == null)
                {
                    _MailFolderId = CreateDescInteger((int)_ID_MailFolderId, _CL_MailFolderId, "MailFolderId");
                }
                return _MailFolderId;
            }
        }
        protected ExtCore_DescInteger _MailFolderId;

        [IdentityKeyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MessageId
        {
            get
            {
                if (_MessageId == null)
                {
                    // MessageId is the one descriptor built through the identity factory and
                    // marked IdentityKeyAttribute. Read, SqlDelete by id and the duplicate
                    // clean-up all key rows on it.
                    _MessageId = CreateDescInteger_Identity((int)_ID_MessageId, _CL_MessageId, "MessageId");
                    // RegisterLink is called only here, right after the identity descriptor is
                    // created, so it runs once per table instance on the first MessageId access.
                    _MessageId.RegisterLink();
                }
                return _MessageId;
            }
        }
        protected ExtCore_DescInteger _MessageId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MessageSize
        {
            get
            {
                if (_MessageSize == null)
                {
                    _MessageSize = CreateDescInteger((int)_ID_MessageSize, _CL_MessageSize, "MessageSize");
                }
                return _MessageSize;
            }
        }
        protected ExtCore_DescInteger _MessageSize;

        [LicenseDatabaseOnlyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger MessageTypeId
        {
            get
            {
                if (_MessageTypeId == null)
                {
                    _MessageTypeId = CreateDescInteger((int)_ID_MessageTypeId, _CL_MessageTypeId, "MessageTypeId");
                    _MessageTypeId.NullAllowed = true;
                }
                return _MessageTypeId;
            }
        }
        protected ExtCore_DescInteger _MessageTypeId;

        [LicenseDatabaseOnlyAttribute]
        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ParticipantVoterId
        {
            get
            {
                if (_ParticipantVoterId == null)
                {
                    _ParticipantVoterId = CreateDescInteger((int)_ID_ParticipantVoterId, _CL_ParticipantVoterId, "ParticipantVoterId");
                    _ParticipantVoterId.NullAllowed = true;
                }
                return _ParticipantVoterId;
            }
        }
        protected ExtCore_DescInteger _ParticipantVoterId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger TableSection
        {
            get
            {
                if (_TableSection == null)
                {
                    _TableSection = CreateDescInteger((int)_ID_TableSection, _CL_TableSection, "TableSection");
                    // TableSection is the only integer column whose Size is overridden, to 2.
                    _TableSection.Size = 2;
                }
                return _TableSection;
            }
        }
        protected ExtCore_DescInteger _TableSection;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger ToDomainId
        {
            get
            {
                if (_ToDomainId == null)
                {
                    _ToDomainId = CreateDescInteger((int)_ID_ToDomainId, _CL_ToDomainId, "ToDomainId");
                    _ToDomainId.NullAllowed = true;
                }
                return _ToDomainId;
            }
        }
        protected ExtCore_DescInteger _ToDomainId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescInteger VoterId
        {
            get
            {
                if (_VoterId == null)
                {
                    _VoterId = CreateDescInteger((int)_ID_VoterId, _CL_VoterId, "VoterId");
                    // The labels follow the configured title. If VoterTitle were "Member",
                    // DisplayLabel becomes "MemberId" and LabelLong becomes "Member Id". This
                    // needs context.global to be available on first access.
                    _VoterId.DisplayLabel = context.global.VoterTitle + "Id";
                    _VoterId.LabelLong = context.global.VoterTitle + " Id";
                }
                return _VoterId;
            }
        }
        protected ExtCore_DescInteger _VoterId;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString AddressBcc
        {
            get
            {
                if (_AddressBcc == null)
                {
                    _AddressBcc = CreateDescString((int)_ID_AddressBcc, _CL_AddressBcc, "AddressBcc", 8000);
                }
                return _AddressBcc;
            }
        }
        protected ExtCore_DescString _AddressBcc;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString AddressCc
        {
            get
            {
                if (_AddressCc == null)
                {
                    _AddressCc = CreateDescString((int)_ID_AddressCc, _CL_AddressCc, "AddressCc", 8000);
                }
                return _AddressCc;
            }
        }
        protected ExtCore_DescString _AddressCc;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString AddressFrom
        {
            get
            {
                if (_AddressFrom == null)
                {
                    _AddressFrom = CreateDescString((int)_ID_AddressFrom, _CL_AddressFrom, "AddressFrom", 255);
                }
                return _AddressFrom;
            }
        }
        protected ExtCore_DescString _AddressFrom;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString AddressFromName
        {
            get
            {
                if (_AddressFromName == null)
                {
                    _AddressFromName = CreateDescString((int)_ID_AddressFromName, _CL_AddressFromName, "AddressFromName", 255);
                }
                return _AddressFromName;
            }
        }
        protected ExtCore_DescString _AddressFromName;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString AddressTo
        {
            get
            {
                if (_AddressTo == null)
                {
                    _AddressTo = CreateDescString((int)_ID_AddressTo, _CL_AddressTo, "AddressTo", 255);
                }
                return _AddressTo;
            }
        }
        protected ExtCore_DescString _AddressTo;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString BodyHtml
        {
            get
            {
                if (_BodyHtml == null)
                {
                    _BodyHtml = CreateDescString((int)_ID_BodyHtml, _CL_BodyHtml, "BodyHtml", 64000000);
                    // BodyHtml's EntityName is set to "Body", so its entity name is not the
                    // property name.
                    _BodyHtml.EntityName = "Body";
                }
                return _BodyHtml;
            }
        }
        protected ExtCore_DescString _BodyHtml;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString BodyText
        {
            get
            {
                if (_BodyText == null)
                {
                    _BodyText = CreateDescString((int)_ID_BodyText, _CL_BodyText, "BodyText", 64000000);
                }
                return _BodyText;
            }
        }
        protected ExtCore_DescString _BodyText;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString OutboundMailIdentifier
        {
            get
            {
                if (_OutboundMailIdentifier == null)
                {
                    _OutboundMailIdentifier = CreateDescString((int)_ID_OutboundMailIdentifier, _CL_OutboundMailIdentifier, "OutboundMailIdentifier", 50);
                }
                return _OutboundMailIdentifier;
            }
        }
        protected ExtCore_DescString _OutboundMailIdentifier;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString Subject
        {
            get
            {
                if (_Subject == null)
                {
                    _Subject = CreateDescString((int)_ID_Subject, _CL_Subject, "Subject", 255);
                }
                return _Subject;
            }
        }
        protected ExtCore_DescString _Subject;

        [VirtualColumnDescriptorAttribute]
        public ExtCore_DescString TimeOpenedRounded15
        {
            get
            {
                if (_TimeOpenedRounded15 == null)
                {
                    // Also virtual, with a fixed size of 100; its value comes from the SQL
                    // returned by GetDerivation_TimeOpened instead of a stored column.
                    _TimeOpenedRounded15 = CreateDescString((int)_ID_TimeOpenedRounded15, _CL_TimeOpenedRounded15, "TimeOpenedRounded15", 100, GetDerivation_TimeOpened);
                }
                return _TimeOpenedRounded15;
            }
        }
        protected ExtCore_DescString _TimeOpenedRounded15;

        [ColumnDescriptorAttribute]
        public ExtCore_DescString ToDomain
        {
            get
            {
                if (_ToDomain == null)
                {
                    _ToDomain = CreateDescString((int)_ID_ToDomain, _CL_ToDomain, "ToDomain", 8000);
                }
                return _ToDomain;
            }
        }
        protected ExtCore_DescString _ToDomain;

		
        /// <summary>
        /// The numeric ids are the cast arguments of each CreateDesc call. Each one must stay
        /// paired with the _CL constant that carries the same digits.
        /// </summary>
        public const int _ID_AddressBcc = 49852;
        public const int _ID_AddressBounced = 41966;
        public const int _ID_AddressCc = 11176;
        public const int _ID_AddressFrom = 11173;
        public const int _ID_AddressFromName = 47895;
        public const int _ID_AddressTo = 11174;
        public const int _ID_AddressUnsubscribed = 41963;
        public const int _ID_BodyHtml = 11180;
        public const int _ID_BodyText = 43739;
        public const int _ID_BulkMail = 11166;
        public const int _ID_CampaignId = 11170;
        public const int _ID_ClickedLinkCount = 47785;
        public const int _ID_ContributionId = 52495;
        public const int _ID_CreateVoterId = 11158;
        public const int _ID_DateConfirmed = 46888;
        public const int _ID_DateCreated = 11159;
        public const int _ID_DateOpened = 11164;
        public const int _ID_DateReportedAsAbuse = 11162;
        public const int _ID_DateSentByHurricane = 11161;
        public const int _ID_DateSubmittedToHurricane = 11163;
        public const int _ID_DemoParticipantId = 48383;
        public const int _ID_FilterContent = 51177;
        public const int _ID_MailFolderId = 11171;
        public const int _ID_MessageId = 11160;
        public const int _ID_MessageSize = 11172;
        public const int _ID_MessageTypeId = 48381;
        public const int _ID_Opened = 44624;
        public const int _ID_OutboundMail = 11168;
        public const int _ID_OutboundMailIdentifier = 41937;
        public const int _ID_ParticipantVoterId = 48382;
        public const int _ID_ReportedAsAbuse = 11167;
        public const int _ID_RequestConfirmation = 46889;
        public const int _ID_RequestReadReceipt = 46500;
        public const int _ID_SentByHurricane = 46499;
        public const int _ID_Subject = 11178;
        public const int _ID_SubmittedToHurricane = 11165;
        public const int _ID_Suppressed = 51108;
        public const int _ID_TableSection = 11179;
        public const int _ID_TimeOpenedRounded15 = 51528;
        public const int _ID_ToDomain = 11175;
        public const int _ID_ToDomainId = 51092;
        public const int _ID_UnsubscribeProcessed_retired = 41964;
        public const int _ID_VoterId = 11169;


        // columns
        public const string _CL_AddressBcc = @"CL049852";
        /// <summary>
        /// The column-name constants are referenced both by descriptor creation and by raw SQL text
        /// elsewhere. Read uses the MessageId name and GetDerivation_TimeOpened uses the DateOpened
        /// name, so renaming one means updating those strings too.
        /// </summary>
        public const string _CL_AddressBounced = @"CL041966";
        public const string _CL_AddressCc = @"CL011176";
        public const string _CL_AddressFrom = @"CL011173";
        public const string _CL_AddressFromName = @"CL047895";
        public const string _CL_AddressTo = @"CL011174";
        public const string _CL_AddressUnsubscribed = @"CL041963";
        public const string _CL_BodyHtml = @"CL011180";
        public const string _CL_BodyText = @"CL043739";
        public const string _CL_BulkMail = @"CL011166";
        public const string _CL_CampaignId = @"CL011170";
        public const string _CL_ClickedLinkCount = @"CL047785";
        public const string _CL_ContributionId = @"CL052495";
        public const string _CL_CreateVoterId = @"CL011158";
        public const string _CL_DateConfirmed = @"CL046888";
        public const string _CL_DateCreated = @"CL011159";
        public const string _CL_DateOpened = @"CL011164";
        public const string _CL_DateReportedAsAbuse = @"CL011162";
        public const string _CL_DateSentByHurricane = @"CL011161";
        public const string _CL_DateSubmittedToHurricane = @"CL011163";
        public const string _CL_DemoParticipantId = @"CL048383";
        public const string _CL_FilterContent = @"CL051177";
        public const string _CL_MailFolderId = @"CL011171";
        public const string _CL_MessageId = @"CL011160";
        public const string _CL_MessageSize = @"CL011172";
        public const string _CL_MessageTypeId = @"CL048381";
        public const string _CL_Opened = @"CL044624";
        public const string _CL_OutboundMail = @"CL011168";
        public const string _CL_OutboundMailIdentifier = @"CL041937";
        public const string _CL_ParticipantVoterId = @"CL048382";
        public const string _CL_ReportedAsAbuse = @"CL011167";
        public const string _CL_RequestConfirmation = @"CL046889";
        public const string _CL_RequestReadReceipt = @"CL046500";
        public const string _CL_SentByHurricane = @"CL046499";
        public const string _CL_Subject = @"CL011178";
        public const string _CL_SubmittedToHurricane = @"CL011165";
        public const string _CL_Suppressed = @"CL051108";
        public const string _CL_TableSection = @"CL011179";
        public const string _CL_TimeOpenedRounded15 = @"CL051528";
        public const string _CL_ToDomain = @"CL011175";
        public const string _CL_ToDomainId = @"CL051092";
        public const string _CL_UnsubscribeProcessed_retired = @"CL041964";
        public const string _CL_VoterId = @"CL011169";

        // merge text columns
        public const string _CL_MergeText1 = @"CL053521";
        /// <summary>
        /// The four merge text column names have no _ID constant or descriptor property in this
        /// class.
        /// </summary>
        public const string _CL_MergeText2 = @"CL053522";
        public const string _CL_MergeText3 = @"CL053523";
        public const string _CL_MergeText4 = @"CL053524";
        // ***** End of Descriptors section
        #endregion

        //===========================================================================
        // Joins
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (joins)

        // ***** Start of Joins section

        [AutoUpdateAttribute]
        [JoinInnerAttribute]
        [JoinLinkageAttribute("VoterId", "ContactId")]
        [JoinTableReferenceAttribute("sqlvoter_actual")]
        [JoinIdentityAttribute("EmailMessage_Voter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        {
            // Each join may be made once per table instance. A second call throws instead of
            // adding a second join of the same table.
            if (sqlvoter_actual != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            // The joined voter table is created with this table's context and gets its own alias
            // through TableNameAs.
            sqlvoter_actual = new TrlCore_SqlTable_Voter(context);
            sqlvoter_actual.TableNameAs = "TB008485";

            // This is an inner join linking VoterId here to ContactId on the voter table, so rows
            // without a matching voter drop out of the result. The number is the join id handed to
            // the base Join method.
            Join(47144, sqlvoter_actual, VoterId, sqlvoter_actual.ContactId);

            return sqlvoter_actual;
        }
        /// <summary>
        /// Stays null until Join_Voter runs. Code that must tolerate a missing join, such as
        /// DefineGroupRelations, tests this field rather than the sqlvoter property.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter_actual;

        public TrlCore_SqlTable_Voter sqlvoter
        {
            get
            {
                // VerifyJoinEstablished is given the raw field and a table name before the joined
                // voter table is returned. Callers are expected to have called Join_Voter first.
                VerifyJoinEstablished(sqlvoter_actual, "TB005498");
                return sqlvoter_actual;
            }
        }

        /// <summary>
        /// Nothing in this class assigns it. GetInstanceForEmail reaches the primary contact
        /// through sqlvoter.sqlvoterrelationPrimaryContact instead.
        /// </summary>
        public TrlCore_SqlTable_VoterRelation sqlvoterrelationPrimaryContact;

        [AutoUpdateAttribute]
        [JoinOuterAttribute]
        [JoinLinkageAttribute("CampaignId", "EmailCampaignId")]
        [JoinTableReferenceAttribute("sqlemailcampaign")]
        [JoinIdentityAttribute("EmailMessage_EmailCampaign")]
        public TrlCore_SqlTable_EmailCampaign JoinOuter_Campaign()
        {
            // Same once-only guard as Join_Voter, applied to the campaign join.
            if (sqlemailcampaign != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);

            // This is an outer join of CampaignId to EmailCampaignId, so messages with no campaign
            // are kept, with null campaign columns. SelectRowsForVoter_ProductionOnly and
            // Where_RowsForVoter_ProductionOnly read sqlemailcampaign and so need this join made
            // beforehand.
            JoinOuter(47145, sqlemailcampaign, CampaignId, sqlemailcampaign.EmailCampaignId);

            return sqlemailcampaign;
        }
        public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;

        [AutoUpdateAttribute]
        [JoinOuterAttribute]
        [JoinLinkageAttribute("ContributionId", "ContributionId")]
        [JoinTableReferenceAttribute("sqlcontribution")]
        [JoinIdentityAttribute("EmailMessage_Contribution")]
        public TrlCore_SqlTable_Contribution JoinOuter_Contribution()
        {
            // Same once-only guard, for the contribution join.
            if (sqlcontribution != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlcontribution = new TrlCore_SqlTable_Contribution(context);

            // This is an outer join on ContributionId. GetInstanceForEmail makes it only for the
            // Contribution merge keyword set, so sqlcontribution is otherwise null.
            JoinOuter(52506, sqlcontribution, ContributionId, sqlcontribution.ContributionId);

            return sqlcontribution;
        }
        public TrlCore_SqlTable_Contribution sqlcontribution;
        // ***** End of Joins section
        #endregion

        //===========================================================================
        // Primary Key Maintenance
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (primary key maintenance)

        // ***** Start of Primary Key Maintenance


        public int Read(int intId)
        {
            // restore conditions
            strWhere = "CL011160=" + intId.ToString();

            // read the row
            Conditional = true;
            // Conditional is set just around the read so the raw MessageId filter applies to it,
            // then it is cleared. The return code from SqlRead is passed back unchanged.
            int rc = SqlRead();
            Conditional = false;

            return rc;
        }
        // ***** End of Primary Key Maintenance
        #endregion

        //===========================================================================
        // Data Maintenance
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (data maintenance)

        // ***** Start of Data Maintenance section

        public decimal CalcOpenRate(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            decimal decOpenCount;
            decimal decSentCount;

            // The numerator passes null for the descriptor and counts opened rows in the period
            // through CalcOpenCount. Except for lifetime, that period is judged by each row's
            // DateSubmittedToHurricane.
            decOpenCount = CalcOpenCount(null, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
            // The denominator uses the base-class CalcCount over DateSubmittedToHurricane, so both
            // counts work on the same loaded rows and the same period arguments.
            decSentCount = CalcCount(DateSubmittedToHurricane, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);

            // The open count is scaled by 100 before dividing, giving a percentage. For example,
            // 45 opened out of 180 submitted gives 4500 / 180 = 25. Division-by-zero handling and
            // rounding are left to ExtCore_Decimal.Divide with a final argument of 0.
            return ExtCore_Decimal.Divide(context, decOpenCount * 100, decSentCount, 0);
        }


        /// <summary>
        /// Counts opened messages among rows already in dtable; nothing here queries the database.
        /// The period is picked from intPeriodType, except that a lifetime year overrides the
        /// period type entirely.
        /// </summary>
        public int CalcOpenCount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            // special
            if (intYear == (int)ExtCore_Enum_Year.Lifetime)
            {
                // Lifetime counts every live row with a DateOpened, whether or not it was ever
                // submitted, unlike the period-based counts.
                return CalcOpenCountLifetime();
            }

            // period based
            switch ((ExtCore_Enum_PeriodType)intPeriodType)
            {
                case ExtCore_Enum_PeriodType.Year:
                    return CalcOpenCountYear(intYear);
                case ExtCore_Enum_PeriodType.Month:
                    return CalcOpenCountMonth(intYear, intMonth);
                case ExtCore_Enum_PeriodType.Quarter:
                    return CalcOpenCountQuarter(intYear, intQuarter);
                default:
                    // YearToDate is handled in the default branch. Any other period type value
                    // falls through to the exception below, which carries no message.
                    if ((ExtCore_Enum_PeriodType)intPeriodType == ExtCore_Enum_PeriodType.YearToDate)
                    {
                        return CalcOpenCountYtd(intYear);
                    }
                    break;
            }

            // bad period type
            throw new ExtCore_Exception();
        }

        /// <summary>
        /// Counts non-deleted rows whose DateOpened is not null; the value itself is discarded and
        /// only flgNull matters.
        /// </summary>
        public int CalcOpenCountLifetime()
        {
            bool flgNull;
            int intRowCount = 0;

            // The loop indexes Rows directly; for an empty table it returns 0.
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                DataRow drow = dtable.Rows[intRow];
                // Rows marked Deleted are skipped. In ADO.NET their current values can no longer
                // be read, and they should not count anyway.
                if (drow.RowState != DataRowState.Deleted)
                {
                    DateOpened.GetData(drow, out flgNull);
                    if (flgNull == false)
                    {
                        intRowCount++;
                    }
                }
            }

            return intRowCount;
        }

        /// <summary>
        /// Counts rows submitted in the given calendar month of the given year that also have a
        /// DateOpened. Rows with no submission date are never counted.
        /// </summary>
        public int CalcOpenCountMonth(int intYear, int intMonth)
        {
            int intRowCount = 0;

            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                DataRow drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted)
                {
                    bool flgNull;
                    DateTime date = DateSubmittedToHurricane.GetData(drow, out flgNull);
                    if (flgNull == false)
                    {
                        // The time of day is stripped before comparing year and month. The
                        // comparison uses only those two parts, so a submission late on the last
                        // day of a month still counts in that month.
                        date = date.Date;
                        if (date.Year == intYear && date.Month == intMonth)
                        {
                            DateOpened.GetData(drow, out flgNull);
                            if (flgNull == false)
                            {
                                intRowCount++;
                            }
                        }
                    }
                }
            }

            return intRowCount;
        }

        /// <summary>
        /// Works like CalcOpenCountMonth, but accepts any month within the quarter's inclusive
        /// month range. For example, if the helper returns 4 and 6 for intQuarter, rows submitted
        /// in months 4, 5 and 6 of intYear qualify.
        /// </summary>
        public int CalcOpenCountQuarter(int intYear, int intQuarter)
        {
            int intRowCount = 0;
            int intMonth1;
            int intMonth2;

            // find range of months
            ExtCore_DateTime.GetMonthLimitsForQuarter(context, intQuarter, out intMonth1, out intMonth2);

            // iterate over rows of datatable
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                DataRow drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted)
                {
                    bool flgNull;
                    DateTime date = DateSubmittedToHurricane.GetData(drow, out flgNull);
                    if (flgNull == false)
                    {
                        date = date.Date;
                        // Both limits are inclusive, and the year must match exactly, so a quarter
                        // never spans two years here.
                        if (date.Year == intYear && date.Month >= intMonth1 && date.Month <= intMonth2)
                        {
                            DateOpened.GetData(drow, out flgNull);
                            if (flgNull == false)
                            {
                                intRowCount++;
                            }
                        }
                    }
                }
            }

            return intRowCount;
        }

        /// <summary>
        /// Counts rows submitted anywhere in intYear that have a DateOpened. It is the same pattern
        /// as the month and quarter counts without the month test.
        /// </summary>
        public int CalcOpenCountYear(int intYear)
        {
            int intRowCount = 0;
            bool flgNull;

            // iterate over rows of datatable
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                DataRow drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted)
                {
                    DateTime date = DateSubmittedToHurricane.GetData(drow, out flgNull);
                    if (flgNull == false)
                    {
                        date = date.Date;
                        if (date.Year == intYear)
                        {
                            DateOpened.GetData(drow, out flgNull);
                            if (flgNull == false)
                            {
                                intRowCount++;
                            }
                        }
                    }
                }
            }

            return intRowCount;
        }

        public int CalcOpenCountYtd(int intYear)
        {
            // Today's local date sets the year-to-date cutoff: only its month and day are used,
            // moved into the row's year.
            DateTime dateNow = DateTime.Now.Date;
            int intRowCount = 0;
            bool flgNull;

            // iterate over rows of datatable
            for (int intRow = 0; intRow < dtable.Rows.Count; intRow++)
            {
                DataRow drow = dtable.Rows[intRow];
                if (drow.RowState != DataRowState.Deleted)
                {
                    DateTime date = DateSubmittedToHurricane.GetData(drow, out flgNull);
                    if (flgNull == false)
                    {
                        date = date.Date;
                        if (date.Year == intYear)
                        {
                            // Because date.Year already equals intYear, the cutoff is today's
                            // month and day in intYear. If today is month 5 day 10, rows submitted
                            // on or before month 5 day 10 of intYear count, and later ones in that
                            // year do not.
                            DateTime dateMyLimit = new DateTime(date.Year, dateNow.Month, dateNow.Day);
                            if (date.Date <= dateMyLimit)
                            {
                                DateOpened.GetData(drow, out flgNull);
                                if (flgNull == false)
                                {
                                    intRowCount++;
                                }
                            }
                        }
                    }
                }
            }

            return intRowCount;
        }

        /// <summary>
        /// Counts rows submitted in the period through the base CalcCount; this is the same figure
        /// CalcOpenRate uses as its denominator.
        /// </summary>
        public int CalcSentCount(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, int intYear, int intMonth, int intQuarter)
        {
            return CalcCount(DateSubmittedToHurricane, intPeriodType, dateBase, dateLimit, intYear, intMonth, intQuarter);
        }

        /// <summary>
        /// The filter is built by hand on the CampaignId column, so this deletes every row whose
        /// CampaignId equals intId, not the row with that MessageId. It overwrites any existing
        /// strWhere.
        /// </summary>
        public void DeleteID(ExtCore_SqlConn sqlconn, int intId)
        {
            strWhere = CampaignId.SqlColName + "=" + intId.ToString();
            SqlDelete(sqlconn);
        }

        /// <summary>
        /// Builds the filter through AltWhere and then deletes every matching row over the given
        /// connection. The voter and demo participant variants below work the same way.
        /// </summary>
        public void DeleteRowsForCampaign(ExtCore_SqlConn sqlconn, int intCampaignId)
        {
            AltWhere(CampaignId, "=", intCampaignId);
            SqlDelete(sqlconn);
        }

        public void DeleteRowsForDemoParticipant(ExtCore_SqlConn sqlconn, int intDemoParticipantID)
        {
            AltWhere(DemoParticipantId, "=", intDemoParticipantID);
            SqlDelete(sqlconn);
        }

        public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SqlDelete(sqlconn);
        }

        /// <summary>
        /// Uses a parameter instead of a literal id and only returns the delete SQL text from
        /// SqlDelete_Batch; the caller runs it and supplies the parameter value.
        /// </summary>
        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }

        /// <summary>
        /// Convenience overload passing no campaign. The EventContributionTotal column is then not
        /// selected at all, because that block only runs for a non-null campaign.
        /// </summary>
        public static TrlCore_SqlTable_EmailMessage GetInstanceForEmail(TrlCore_Context context, TrlCore_SqlDatabase sqldatabase, int intMergeKeywordSet)
        {
            return GetInstanceForEmail(context, sqldatabase, null, intMergeKeywordSet);
        }

        /// <summary>
        /// Supplies the SQL for the virtual ClickedLinkCount column: a correlated subquery that
        /// counts rows of another table whose column CL043242 is related to this row's MessageId.
        /// </summary>
        public string GetDerivation_ClickedLinkCount()
        {
            string strMyRelation;

            // format: 
            //      (select count(*) from tb043240 where tb011157.cl011160 = tb043240.cl043242) 

            strMyRelation = StringFromRelation(context, MessageId, "=", "CL043242", false);

            // The whole expression is wrapped in parentheses so it can be embedded as a single
            // column expression in a select list.
            return "(SELECT COUNT (*) FROM TB043240 WHERE " + strMyRelation + ")";
        }

        /// <summary>
        /// Supplies the SQL for TimeOpenedRounded15. DateOpened is rounded down to a quarter hour
        /// and returned as "hh:mm" text.
        /// </summary>
        public string GetDerivation_TimeOpened()
        {
            string strD;

            // return a derivation

            // use date-diff to round down to 15 minutes
            strD = "substring(cast(cast(dateadd(minute, datediff(minute,0, CL011164) / 15 * 15, 0) as time) as nvarchar), 1,5)";
            // The derivation text is passed to a helper together with the source location before
            // being returned; the returned string is the same strD.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strD, ExtCore_Debug.GetSourceLoc());
            return strD;
        }

        /// <summary>
        /// Both default orders put DateCreated first and MessageId second, so rows created at the
        /// same instant still come back in a stable order.
        /// </summary>
        public override void SetDefaultListOrder()
        {
            SetDateSequenceOrder(DateCreated, MessageId);
        }

        public override void SetDefaultOrder()
        {
            SetOrder(DateCreated, MessageId);
        }

        public void SetToDomain()
        {
            string[] rgDomain;
            char[] rgSplitChar = { '@' };

            // invalid address?
            rgDomain = AddressTo.Text.Split(rgSplitChar);
            if (rgDomain.Length != 2)
            {
                return;
            }

            // store it
            ToDomain.Text = rgDomain[1];
        }

        /// <summary>
        /// Filters to one campaign's rows that are not yet submitted. AltWhere starts the filter,
        /// so it replaces any earlier one, and the AND condition adds to it.
        /// </summary>
        public void Where_ActiveCount(int intId)
        {
            AltWhere(CampaignId.SqlColName, "=", intId);
            // The flag column is compared to false, so rows whose SubmittedToHurricane is true are
            // excluded.
            AltWhereAnd(SubmittedToHurricane, "=", false);
        }

        /// <summary>
        /// Sets the campaign filter and returns the resulting strWhere text, so callers can reuse
        /// the condition elsewhere.
        /// </summary>
        public string Where_RowsForCampaign(int intId)
        {
            AltWhere(CampaignId.SqlColName, "=", intId);

            return strWhere;
        }

        // linking by Id
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            // The voter id is a parameter, so the returned SQL is reusable; SetSqlSelect builds
            // strSql from the current filter.
            Where(VoterId, "=", sqlparmVoterId);
            // SetSqlSelect must run after the Where call, or strSql would not include the voter
            // filter.
            SetSqlSelect();

            return strSql;
        }

        public string SelectRowsForVoter_ProductionOnly(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            // Reads sqlemailcampaign.TestRun, so JoinOuter_Campaign must have been called on this
            // instance first; the field is null otherwise.
            WhereAnd(sqlemailcampaign.TestRun, "=", false);
            // Only rows that have a submission date are kept, on top of the non-test-run
            // condition.
            WhereAndNotNull(DateSubmittedToHurricane);
            SetSqlSelect();

            return strSql;
        }

        public string Where_RowsForVoter_ProductionOnly(int intVoterId)
        {
            string strWhere2;

            AltWhere(VoterId, "=", intVoterId);
            // The production rule is built as (campaign id is null OR TestRun = false). The null
            // case keeps messages whose outer-joined campaign row is missing, and the resulting
            // group is ANDed onto the voter filter.
            strWhere2 = StringFromNull(context, sqlemailcampaign.EmailCampaignId);
            strWhere2 = StringFromRelationOr(context, strWhere2, sqlemailcampaign.TestRun, "=", false);
            // WhereAnd appends to the filter AltWhere just set. The method returns the combined
            // strWhere rather than running a query, and it also needs the campaign join.
            WhereAnd(strWhere2);

            return strWhere;
        }

        #endregion

        //===========================================================================
        // Data Records
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (data records)

        // ***** Start of Data Records section

        public override void SetTableInfo()
        {
            // Registers the physical table name, id, view and display names. SqlInitialize runs
            // last, after these are set.
            TableName = "TB011157";
            TableId = 11157;
            ViewName = "viewEmailMessage";
            DisplayName = "Email Message";
            SymbolicName = "EmailMessage";
            TriggersSupplied = false;
            sqldatabase = this.sqldatabase;
            sqldatabase = this.sqldatabase;
            // Initialization comes after all table info is assigned; moving it earlier would
            // initialize with the old values.
            SqlInitialize();
        }
        // ***** End of Data Records section

        #endregion

        //===========================================================================
        // Load Data
        //===========================================================================

        #region TrlCore_SqlTable_EmailMessage (load)

        // ***** Start of Load section

        public override void Load(ExtCore_SqlConn sqlconn)
        {
        }
        // ***** End of Load section

        #endregion

        
        #region TrlCore_SqlTable_EmailMessage (overrides of base class methods)


        // ***** Start of Definition Overrides subsection

        public static TrlCore_SqlTable_EmailMessage GetInstanceForEmail(TrlCore_Context context, TrlCore_SqlDatabase sqldatabase, TrlCore_SqlTable_EmailCampaign sqlemailcampaign, int intMergeKeywordSet)
        {
            #region Body

            // Builds a fully joined, column-selected table ready to supply email merge data. Joins
            // are made first, columns are selected next, and CreateDataTable comes last once the
            // select list is complete.
            TrlCore_SqlTable_EmailMessage sqltable;
            // create the table instance
            sqltable = new TrlCore_SqlTable_EmailMessage(context);
            // The database is assigned before any join, so the joined tables can be checked
            // against it just below.
            sqltable.sqldatabase = sqldatabase;
            // join it
            if (intMergeKeywordSet == (int)TrlCore_Enum_MergeKeywordSet.Contribution)
            {
                // The contribution join, and the event join hanging off it, are made only for the
                // Contribution keyword set. The contribution columns are selected under the same
                // test.
                sqltable.JoinOuter_Contribution();
                // The event join is needed for sqlcontribution.sqlevent.EventName, selected
                // further down.
                sqltable.sqlcontribution.JoinOuter_Event();
            }
            // This is an inner join, so only messages whose VoterId matches a voter ContactId are
            // returned.
            sqltable.Join_Voter();
            // The joined voter table must carry a database, and the same one as this table. Either
            // failure throws before any column is selected.
            if (sqltable.sqlvoter.sqldatabase == null)
            {
                throw new ExtCore_Exception("sqldatabase of joined table is null -- may interfere with virtual column derivations, especially with wrapping dates");
            }
            if (sqltable.sqlvoter.sqldatabase != sqltable.sqldatabase)
            {
                throw new ExtCore_Exception("sqldatabase of joined table not the same as sqldatabase of root table");
            }
            // The primary contact relation is joined from the voter table and then flagged to be
            // skipped when joins are processed. Its columns are still selected below.
            sqltable.sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
            sqltable.sqlvoter.sqlvoterrelationPrimaryContact.SkipWhenProcessingJoin = true;
            // Organization is joined only for a license database, matching the OrgTypeId select
            // that is guarded the same way.
            if (sqltable.sqldatabase.IsLicense)
            {
                sqltable.sqlvoter.JoinOuter_Organization();
            }
            // This campaign join is always made here. It is distinct from the sqlemailcampaign
            // argument of this method, which is only read for its EventId.
            sqltable.JoinOuter_Campaign();
            sqltable.sqlvoter.JoinOuter_HomeAddress();
            sqltable.sqlvoter.JoinOuter_Household();
            // select the columns

            // email campaign
            sqltable.SelectColumn(sqltable.sqlemailcampaign.EmailCampaignId, true);
            // These SelectColumn calls pass true as a second argument and others do not. That
            // argument's effect is defined by the base SelectColumn.
            sqltable.SelectColumn(sqltable.sqlemailcampaign.BodyHtml, true);

            // email message
            sqltable.SelectColumn(sqltable.DateOpened, true);
            // The message's own columns follow. ParticipantVoterId is added only for license
            // databases, matching its LicenseDatabaseOnlyAttribute.
            sqltable.SelectColumn(sqltable.Opened, true);
            sqltable.SelectColumn(sqltable.BodyHtml, true);
            sqltable.SelectColumn(sqltable.BodyText, true);
            sqltable.SelectColumn(sqltable.AddressFrom, true);
            sqltable.SelectColumn(sqltable.AddressFromName, true);
            sqltable.SelectColumn(sqltable.AddressTo, true);
            sqltable.SelectColumn(sqltable.AddressCc, true);
            sqltable.SelectColumn(sqltable.AddressBcc, true);
            sqltable.SelectColumn(sqltable.DateSubmittedToHurricane, true);
            sqltable.SelectColumn(sqltable.SubmittedToHurricane, true);
            sqltable.SelectColumn(sqltable.Subject, true);
            sqltable.SelectColumn(sqltable.VoterId, true);
            if (sqltable.sqldatabase.IsLicense)
            {
                sqltable.SelectColumn(sqltable.ParticipantVoterId, true);
            }
            sqltable.SelectColumn(sqltable.ToDomain, true);
            sqltable.SelectColumn(sqltable.MessageId, true);
            sqltable.SelectColumn(sqltable.AddressBounced, true);
            sqltable.SelectColumn(sqltable.RequestConfirmation, true);
            sqltable.SelectColumn(sqltable.RequestReadReceipt, true);
            // DateCreated and CampaignId are selected without the second argument, unlike most
            // message columns around them.
            sqltable.SelectColumn(sqltable.DateCreated);
            sqltable.SelectColumn(sqltable.BulkMail, true);
            sqltable.SelectColumn(sqltable.CampaignId);
            sqltable.SelectColumn(sqltable.CreateVoterId, true);
            sqltable.SelectColumn(sqltable.OutboundMail, true);

            // contribution
            if (intMergeKeywordSet == (int)TrlCore_Enum_MergeKeywordSet.Contribution)
            {
                // The contribution columns can be selected only because of the joins made above
                // under the same keyword-set test; selecting them without those joins would reach
                // a null table.
                sqltable.SelectColumn(sqltable.sqlcontribution.ContributionId);
                sqltable.SelectColumn(sqltable.sqlcontribution.ContributionDate);
                sqltable.SelectColumn(sqltable.sqlcontribution.Amount);
                // This reaches through the contribution into its joined event, which exists only
                // because JoinOuter_Event ran earlier.
                sqltable.SelectColumn(sqltable.sqlcontribution.sqlevent.EventName);
                sqltable.SelectColumn(sqltable.sqlcontribution.RecurrenceTypeId);
                sqltable.SelectColumn(sqltable.sqlcontribution.RecurrenceType);
            }

            // voter
            sqltable.SelectColumn(sqltable.sqlvoter.ContactId);
            sqltable.SelectColumn(sqltable.sqlvoter.FirstName);
            sqltable.SelectColumn(sqltable.sqlvoter.MiddleName);
            sqltable.SelectColumn(sqltable.sqlvoter.LastName);
            sqltable.SelectColumn(sqltable.sqlvoter.NickName);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneHome);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneAlt);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneCell);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneBus);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneBusFax);
            sqltable.SelectColumn(sqltable.sqlvoter.PhoneFax);
            sqltable.SelectColumn(sqltable.sqlvoter.EmailAddress);
            sqltable.SelectColumn(sqltable.sqlvoter.EmailReportedAsAbuse);
            sqltable.SelectColumn(sqltable.sqlvoter.AltEmailAddress);
            sqltable.SelectColumn(sqltable.sqlvoter.BirthDate);
            sqltable.SelectColumn(sqltable.sqlvoter.Title);
            sqltable.SelectColumn(sqltable.sqlvoter.Suffix);
            sqltable.SelectColumn(sqltable.sqlvoter.Occupation);
            sqltable.SelectColumn(sqltable.sqlvoter.Employer);
            sqltable.SelectColumn(sqltable.sqlvoter.VoterNumber);
            sqltable.SelectColumn(sqltable.sqlvoter.User001);
            sqltable.SelectColumn(sqltable.sqlvoter.User002);
            sqltable.SelectColumn(sqltable.sqlvoter.User003);
            sqltable.SelectColumn(sqltable.sqlvoter.User004);
            sqltable.SelectColumn(sqltable.sqlvoter.User005);
            sqltable.SelectColumn(sqltable.sqlvoter.User006);
            sqltable.SelectColumn(sqltable.sqlvoter.User007);
            sqltable.SelectColumn(sqltable.sqlvoter.User008);
            sqltable.SelectColumn(sqltable.sqlvoter.User009);
            sqltable.SelectColumn(sqltable.sqlvoter.User010);
            sqltable.SelectColumn(sqltable.sqlvoter.User011);
            sqltable.SelectColumn(sqltable.sqlvoter.User012);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDecimal01);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDecimal02);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDecimal03);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDate1);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDate2);
            sqltable.SelectColumn(sqltable.sqlvoter.UserDate3);
            // Some voter columns are selected with an explicit derivation string produced by the
            // voter table, rather than relying on the column's own definition.
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionLastAmount, sqltable.sqlvoter.GetDerivation_ContributionLastAmount());
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionLastDate, sqltable.sqlvoter.GetDerivation_ContributionLastDate());
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionMax);
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionTotalYTD, sqltable.sqlvoter.GetDerivation_ContributionTotalYTD());
            sqltable.SelectColumn(sqltable.sqlvoter.MembershipDuration);
            sqltable.SelectColumn(sqltable.sqlvoter.MembershipStartDate);
            sqltable.SelectColumn(sqltable.sqlvoter.MembershipExpirationDate);
            sqltable.SelectColumn(sqltable.sqlvoter.MembershipProductDescription);
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionTotalDateRange, sqltable.sqlvoter.GetDerivation_ContributionTotalDateRange_Server());
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionTaxDeductibleDateRange, sqltable.sqlvoter.GetDer_AmountTaxDeductibleDateRange_Server());
            sqltable.SelectColumn(sqltable.sqlvoter.MonContributionsDateRange, sqltable.sqlvoter.GetDer_MonetaryContributionsDateRange_Server());
            sqltable.SelectColumn(sqltable.sqlvoter.ContributionCount);
            // The campaign argument, not the joined campaign table, decides whether
            // EventContributionTotal is selected and how. Passing null skips this column.
            if (sqlemailcampaign != null)
            {
                // An EventId of 0 clears the derivation handler and substitutes a fixed constant
                // expression, so the column is still present in the data. Without clearing the
                // handler, the fixed Derivation text might not be used.
                if (sqlemailcampaign.EventId.Data == 0)
                {
                    sqltable.sqlvoter.EventContributionTotal.Handler_GetDerivation = null;
                    sqltable.sqlvoter.EventContributionTotal.Derivation = "(-999999.99)";
                    sqltable.SelectColumn(sqltable.sqlvoter.EventContributionTotal);
                }
                else
                {
                    // With a real event, the voter column is restricted to that event id before it
                    // is selected.
                    sqltable.sqlvoter.EventContributionTotal.WhereEventID = sqlemailcampaign.EventId.Data;
                    sqltable.SelectColumn(sqltable.sqlvoter.EventContributionTotal);
                }
            }
            // The primary contact's name fields come through the relation joined above and its
            // related voter object.
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.ContactId);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.Title);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.FirstName);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.MiddleName);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.LastName);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.Suffix);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.NickName);

            // voter = address home
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street);
            // The address columns need the JoinOuter_HomeAddress join made earlier; the household
            // columns below likewise need JoinOuter_Household.
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street2);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street3);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.StreetCityStateZipBlock);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.City);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.State);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.ZipCode);
            sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.County);
            // OrgTypeId exists only when the organization join was made, so it sits behind the
            // same IsLicense test.
            if (sqltable.sqldatabase.IsLicense)
            {
                sqltable.SelectColumn(sqltable.sqlvoter.sqlorg.OrgTypeId);
            }

            // voter/household
            sqltable.SelectColumn(sqltable.sqlvoter.sqlhousehold.SalutationName);
            sqltable.SelectColumn(sqltable.sqlvoter.sqlhousehold.EnvelopeName);

            // create the datatable
            sqltable.CreateDataTable();

            // return result
            return sqltable;
            #endregion
        }

        /// <summary>
        /// Supplies the runtime type's public properties and its public and non-public instance
        /// fields, so reflection sees the descriptor properties and their protected backing fields.
        /// </summary>
        [AutoUpdateAttribute]
        protected override System.ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        /// <summary>
        /// Joins the voter table and lets it add its own search joins. Because Join_Voter is
        /// once-only, calling this after a voter join already exists throws.
        /// </summary>
        public override void JoinSearchTables()
        {
            Join_Voter();
            sqlvoter.JoinSearchTables();
        }

        /// <summary>
        /// Left empty because every descriptor is created lazily by its own property getter on
        /// first access.
        /// </summary>
        public override void CreateDescriptors()
        {
        }

        /// <summary>
        /// Asks the global table extension registry for an EmailMessage extension only while
        /// _TableExtension is still null.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_EmailMessage(this);
            }

        }

        // ***** End of Definition Overrides subsection

        public override void DefineIndexes()
        {
            // Each composite index ends with MessageId, the identity column, after the lookup
            // columns.
            DefineIndex(ToDomainId, CampaignId, MessageId);
            DefineIndex(ToDomainId, DateSubmittedToHurricane, MessageId);
            DefineIndex(VoterId, MessageId);
            DefineIndex(CreateVoterId, MessageId);
            DefineIndex(CampaignId, MessageId);
            // filtered
            string strWhere = StringFromNotNull(context, _CL_CampaignId);
            // The local strWhere hides the class's strWhere field, so building the filter text
            // here does not change the table's current filter. It limits the filtered index to
            // rows whose CampaignId is not null.
            ExtCore_SqlIndex sqlindex = DefineIndex_Filtered(strWhere,
                                                            CampaignId,
                                                            VoterId,
                                                            AddressTo);
            // The license-only columns are indexed only for license databases, matching the
            // attribute on those descriptors.
            if (sqldatabase.IsLicense)
            {
                DefineIndex(ParticipantVoterId, MessageId);
                DefineIndex(DemoParticipantId, MessageTypeId);
            }
        }

        /// <summary>
        /// Declares foreign keys from CampaignId, VoterId and CreateVoterId to other tables. The
        /// two voter-id keys resolve the target column name through GetName instead of using the
        /// literal directly.
        /// </summary>
        public override void DefineConstraints()
        {
            // campaign
            DefineConstraint_Foreign(CampaignId,
                                     "TB042304",
                                     "CL042305");
            // contact
            DefineConstraint_Foreign(VoterId,
                                     "TB005498",
                                     GetName(context, "CL005500"));
            // contact
            DefineConstraint_Foreign(CreateVoterId,
                                     "TB005498",
                                     GetName(context, "CL005500"));

            // contact
            if (sqldatabase.IsLicense)
            {
                // These three keys exist only for license databases. ParticipantVoterId's key uses
                // the literal column name, unlike the two voter keys above.
                DefineConstraint_Foreign(DemoParticipantId,
                                         "TB048215",
                                         "CL048219");
                DefineConstraint_Foreign(MessageTypeId,
                                         "TB048375",
                                         "CL048376");
                DefineConstraint_Foreign(ParticipantVoterId,
                                         "TB005498",
                                         "CL005500");
            }
        }

        public override void DefineGroupRelations()
        {
            // Without a voter join there is nothing to define, so the group relation list is left
            // untouched.
            if (sqlvoter_actual == null) return;
            sqlvoter.DefineGroupRelations();
            // Assigns the voter table's list object itself, so both tables then share one
            // GroupRelationList.
            GroupRelationList = sqlvoter.GroupRelationList;
        }
        #endregion

        #region TrlCore_SqlTable_EmailMessage (class extension)

        // ***** start of extension
        public void Correct_DeleteDuplicates(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // Removes message rows that repeat another row's CampaignId, VoterId and AddressTo,
            // clearing clicked-link references before each delete. Progress and counts are written
            // to the console.
            int indexDup = 0;
            int duplicates = 0;
            // The clean-up runs only when the database name, lowercased, equals the literal in the
            // test; for any other database it returns at once.
            if (!(sqldatabase.DatabaseNameProperty.ToLower() == "mnip")) return;
            // The first helper table loads every message that has a CampaignId, with just the
            // columns needed to find duplicates.
            TrlCore_SqlTable_EmailMessage emailmessage = new TrlCore_SqlTable_EmailMessage(context);
            emailmessage.sqldatabase = sqldatabase;
            emailmessage.SelectColumn(emailmessage.MessageId);
            emailmessage.SelectColumn(emailmessage.CampaignId);
            emailmessage.SelectColumn(emailmessage.VoterId);
            emailmessage.SelectColumn(emailmessage.AddressTo);
            emailmessage.SelectColumn(emailmessage.DateCreated);
            // Rows with a null CampaignId are excluded from the scan and are never treated as
            // duplicates.
            emailmessage.WhereNotNull(emailmessage.CampaignId);
            emailmessage.SqlLoad(sqlconn);
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - dtable.rows.count = " + emailmessage.dtable.Rows.Count);
            // The second helper is reloaded per row to hold that row's duplicates; only MessageId
            // is selected, which is enough to delete them.
            TrlCore_SqlTable_EmailMessage emailmessage_2 = new TrlCore_SqlTable_EmailMessage(context);
            emailmessage_2.sqldatabase = sqldatabase;
            emailmessage_2.SelectColumn(emailmessage_2.MessageId);
            // The third helper re-reads each outer row by MessageId, because rows loaded at the
            // start may have been deleted by an earlier iteration.
            TrlCore_SqlTable_EmailMessage emailmessageCheck = new TrlCore_SqlTable_EmailMessage(context);
            emailmessageCheck.sqldatabase = sqldatabase;
            emailmessageCheck.SelectColumn(emailmessageCheck.MessageId);
            // The clicked-link table helper; its MessageId column is cleared for links pointing at
            // a message before that message is deleted.
            TrlCore_SqlTable_EmailClickedLink link = new TrlCore_SqlTable_EmailClickedLink(context);
            link.sqldatabase = sqldatabase;
            link.SelectColumn(link.ClickedLinkId);
            link.SelectColumn(link.MessageId);
            // The update triggers on both tables are dropped before the bulk changes and recreated
            // only after the loop ends.
            link.DeleteTrigger_Update(sqlconn);
            emailmessage.DeleteTrigger_Update(sqlconn);
            // Walks the snapshot loaded above; GetData moves each row's values into emailmessage's
            // descriptors.
            for (int index = 0; index < emailmessage.dtable.Rows.Count; index++)
            {
                emailmessage.GetData(index);
                ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - " + index + "/" + emailmessage.dtable.Rows.Count);
                // The duplicate search runs only when SqlReadConditional returns 0 for this
                // MessageId.
                if (emailmessageCheck.SqlReadConditional(sqlconn, emailmessage.MessageId.Data) == 0)
                {
                    // A duplicate matches on campaign, voter and address but has a different
                    // MessageId, so the row being visited is always kept.
                    emailmessage_2.AltWhere(emailmessage_2.CampaignId, "=", emailmessage.CampaignId.Data);
                    emailmessage_2.AltWhereAnd(emailmessage_2.VoterId, "=", emailmessage.VoterId.Data);
                    emailmessage_2.AltWhereAnd(emailmessage_2.AddressTo, "=", emailmessage.AddressTo.Text);
                    emailmessage_2.AltWhereAnd(emailmessage_2.MessageId, "<>", emailmessage.MessageId.Data);
                    // Loads the duplicate set with the second argument true; when none are found
                    // the row is left alone.
                    emailmessage_2.SqlLoad(sqlconn, true);
                    if (emailmessage_2.dtable.Rows.Count != 0)
                    {
                        duplicates++;
                        ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - " + index + "/" + emailmessage.dtable.Rows.Count + "," + emailmessage.DateCreated.Data.ToString("MM/dd/yyyy") + ", " + duplicates + " dups, rows = " + emailmessage_2.dtable.Rows.Count + ", voterid = " + emailmessage.VoterId.Data + ", addr = " + emailmessage.AddressTo.Text);
                        // The unlinking and deletion of one row's duplicates are grouped between
                        // BEGIN TRAN and COMMIT TRAN sent as plain SQL on the same connection.
                        sqldatabase.ExecuteNonQuery(sqlconn, "BEGIN TRAN");
                        for (indexDup = 0; indexDup < emailmessage_2.dtable.Rows.Count; indexDup++)
                        {
                            // The link rows are counted before and after the update, and the
                            // counts are only written to the console.
                            link.AltWhere(link.MessageId, "=", emailmessage_2.MessageId.Data);
                            link.SqlLoad(sqlconn, true);
                            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - count before = " + link.dtable.Rows.Count);
                            // SqlInitialize comes before marking MessageId null, so the update
                            // sets that value; the AltWhere is then set again because the update
                            // needs its filter.
                            link.SqlInitialize();
                            link.MessageId.NullValue = true;
                            link.AltWhere(link.MessageId, "=", emailmessage_2.MessageId.Data);
                            // Sets the link rows' MessageId to null where it matches the id used
                            // in the filter.
                            link.SqlUpdate(sqlconn);
                            link.AltWhere(link.MessageId, "=", emailmessage_2.MessageId.Data);
                            link.SqlLoad(sqlconn, true);
                            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - count after = " + link.dtable.Rows.Count);
                            // GetData loads the indexed duplicate row's values, and its MessageId
                            // then selects the row to delete.
                            emailmessage_2.GetData(indexDup);
                            emailmessage_2.SqlDelete(sqlconn, emailmessage_2.MessageId.Data);
                        }
                        // Commits once per visited row that had duplicates, covering all of that
                        // row's link updates and deletes.
                        sqldatabase.ExecuteNonQuery(sqlconn, "COMMIT TRAN");
                    }
                }
            }
            // Recreating the triggers happens at the end of the run; until then, updates to both
            // tables do not fire them.
            link.CreateTrigger_Update(sqlconn);
            emailmessage.CreateTrigger_Update(sqlconn);
            ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - intDuplicates = " + duplicates);
        }

        public void Correct_UpdateDomain(ExtCore.ExtCore_SqlConn sqlconn)
        {
            string[] rgDomain;
            char[] rgSplitChar = { '@' };
            // The domain helper is used both to look up a domain by name and to insert a new one.
            TrlCore_SqlTable_EmailDomain emaildomain = new TrlCore_SqlTable_EmailDomain(context);
            emaildomain.sqldatabase = sqldatabase;
            emaildomain.SelectColumn(emaildomain.EmailDomainId);
            emaildomain.SelectColumn(emaildomain.Domain);
            emaildomain.SelectColumn(emaildomain.DateCreated);
            emaildomain.SelectColumn(emaildomain.HighVolumeDomain);
            TrlCore_SqlTable_EmailMessage emailmessage = new TrlCore_SqlTable_EmailMessage(context);
            emailmessage.sqldatabase = sqldatabase;
            emailmessage.SelectColumn(emailmessage.MessageId);
            emailmessage.SelectColumn(emailmessage.AddressTo);
            emailmessage.SelectColumn(emailmessage.ToDomain);
            emailmessage.SelectColumn(emailmessage.ToDomainId);
            // Loads every message row with only the id, address and domain columns.
            emailmessage.SqlLoad(sqlconn);
            // The message update trigger and the domain insert trigger are dropped for the
            // duration and recreated after the final commit.
            emailmessage.DeleteTrigger_Update(sqlconn);
            emaildomain.DeleteTrigger_Insert(sqlconn);
            // Taken once, so every domain inserted in this run gets the same DateCreated date.
            DateTime date = DateTime.Now;
            // The work is split into transactions opened and committed by plain SQL; the final
            // commit closes the last open one.
            sqldatabase.ExecuteNonQuery(sqlconn, "BEGIN TRAN");
            int inc = 0;
            for (int index = 0; index < emailmessage.dtable.Rows.Count; index++)
            {
                emailmessage.GetData(index);
                if (emailmessage.ToDomainId.Data != 0) continue;
                // The same exactly-one-'@' rule as SetToDomain; addresses that split into any
                // other number of parts are left unchanged and not counted.
                rgDomain = emailmessage.AddressTo.Text.Split(rgSplitChar);
                if (rgDomain.Length == 2)
                {
                    string domain = rgDomain[1];
                    emaildomain.AltWhere(emaildomain.Domain, "=", domain);
                    // A nonzero return from the conditional read leads to inserting a new domain
                    // row with the high-volume flag set from SetHighVolumeDomain.
                    if (emaildomain.SqlReadConditional(sqlconn) != 0)
                    {
                        emaildomain.SqlInitialize();
                        emaildomain.Domain.Text = domain;
                        emaildomain.SetHighVolumeDomain();
                        emaildomain.DateCreated.Data = date.Date;
                        emaildomain.SqlInsert(sqlconn);
                        // Each domain insert is committed at once and a new transaction is opened.
                        // This also commits pending message updates, but inc is not reset here.
                        sqldatabase.ExecuteNonQuery(sqlconn, "COMMIT TRAN");
                        sqldatabase.ExecuteNonQuery(sqlconn, "BEGIN TRAN");
                    }
                    emailmessage.ToDomain.AssignIfDifferent(domain);
                    // The message gets whatever EmailDomainId the domain helper holds after the
                    // read or insert, then is updated by its MessageId.
                    emailmessage.ToDomainId.Data = emaildomain.EmailDomainId.Data;
                    emailmessage.SqlUpdate(sqlconn, emailmessage.MessageId.Data);
                    inc++;
                    // Message updates are committed every 200. With 450 qualifying rows and no
                    // inserts, commits happen after 200 and 400, and the final commit covers the
                    // last 50.
                    if (inc == 200)
                    {
                        sqldatabase.ExecuteNonQuery(sqlconn, "COMMIT TRAN");
                        sqldatabase.ExecuteNonQuery(sqlconn, "BEGIN TRAN");
                        inc = 0;
                    }
                }
            }
            sqldatabase.ExecuteNonQuery(sqlconn, "COMMIT TRAN");
            emailmessage.CreateTrigger_Update(sqlconn);
            emaildomain.CreateTrigger_Insert(sqlconn);
        }

        /// <summary>
        /// This override of the base correction hook is left empty, so neither
        /// Correct_DeleteDuplicates nor Correct_UpdateDomain is reached through Correct.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        #endregion

    }
    #endregion
}
