using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Card bound to a single contribution row; nearly every control created here is tied to a
    /// column of sqlcontribution through the layout helpers, so edits land directly in that table's
    /// current row.
    /// </summary>
    public class TrlDesk_Card_Contribution : TrlDesk_Panel_Card
    {
        /// <summary>
        /// False when the global contribution-update right is off. For an existing record it is
        /// also false once the stored ContributionDate falls outside the logon committee's active
        /// receipt period; a new record skips that test because CreatePage_General moves a new
        /// record's date into the period.
        /// </summary>
        public override bool AllowUpdateAccess
        {
            get
            {
                if (!context.global.AllowUpdate_Contribution) return false;

                if (UpdateExistingRecord)
                {
                    if (!context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(sqlcontribution.ContributionDate.Data)) return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The schedule panels live inside fecPreview, so this accessor throws a
        /// NullReferenceException until CreatePage_Disclosure_BuildPage has created fecPreview;
        /// PrepareControls builds that page only in disclosure mode.
        /// </summary>
        public TrlDesk_Panel_FecScheduleA fecScheduleA
        {
            get
            {
                return fecPreview.fecScheduleA;
            }
        }

        /// <summary>
        /// Same dependency on fecPreview as fecScheduleA.
        /// </summary>
        public TrlDesk_Panel_FecScheduleB fecScheduleB
        {
            get
            {
                return fecPreview.fecScheduleB;
            }
        }

        /// <summary>
        /// Disclosure action buttons; SetDisclosureButtonState checks each one for null before
        /// toggling it, so the enable logic works whether or not they were created.
        /// </summary>
        private ExtDesk_Button ctlButtonRedesignation { get; set; }
        private ExtDesk_Button ctlButtonReAttribution { get; set; }
        private ExtDesk_Button ctlButtonReturnedCheck { get; set; }

        private ExtDesk_CheckBox ctlAnonymous { get; set; }
        private ExtDesk_CheckBox ctlF3LBundlerFlag { get; set; }
        private ExtDesk_CheckBox ctlNonMonExempt { get; set; }
        private ExtDesk_CheckBox ctlThankYouCall { get; set; }
        private ExtDesk_CheckBox ctlThankYouSent { get; set; }
        private ExtDesk_CheckBox ctlFECMemo { get; set; }
        private ExtDesk_CheckBox ctlForceItemization { get; set; }
        private ExtDesk_CheckBox ctlMembershipReconciled { get; set; }

        private ExtDesk_ComboBox ctlAccountTypesFec { get; set; }
        public ExtDesk_ComboBox ctlCommittee { get; set; }
        private ExtDesk_ComboBox ctlContributionType { get; set; }
        public ExtDesk_ComboBox ctlElection { get; set; }
        public ExtDesk_ComboBox ctlEvent { get; set; }
        private ExtDesk_ComboBox ctlExpense { get; set; }
        private ExtDesk_ComboBox ctlF3LBundler { get; set; }
        public ExtDesk_ComboBox ctlMemorialType { get; set; }
        public ExtDesk_ComboBox ctlPaymentMethod { get; set; }
        private ExtDesk_ComboBox ctlRecurringFrequency { get; set; }
        private ExtDesk_ComboBox ctlTransferInId { get; set; }

        private ExtDesk_DateTimePicker ctlDateCreated { get; set; }
        private ExtDesk_DateTimePicker ctlDateCreatedUTC { get; set; }
        private ExtDesk_DateTimePicker ctlDateReceived { get; set; }
        private ExtDesk_DateTimePicker ctlExtraDateTimeforCA { get; set; }
        private ExtDesk_DateTimePicker ctlThankyouDate { get; set; }

        /// <summary>
        /// Bound to sqlcontribution.Amount; OnChange_Amount, OnLeave_Amount, ProcessAmount,
        /// ErrorsFound and the limit total all start from its value.
        /// </summary>
        public ExtDesk_DecimalBox ctlAmount { get; set; }
        public ExtDesk_DecimalBox ctlAmount_TaxDeductible { get; set; }
        /// <summary>
        /// Read-only header copy of the amount with no bound column; ProcessAmount and
        /// PrepareControlsAfterBind keep it equal to ctlAmount.
        /// </summary>
        public ExtDesk_DecimalBox ctlAmount_Display { get; set; }
        /// <summary>
        /// Header net amount bound to AmountAfterRefunds; it is also handed to the allocation,
        /// match, refund and soft-credit grids so they can read or update it.
        /// </summary>
        public ExtDesk_DecimalBox ctlAmountAfterRefunds { get; set; }
        private ExtDesk_DecimalBox ctlDecimal1 { get; set; }
        private ExtDesk_DecimalBox ctlNonMonetaryDecimal { get; set; }
        /// <summary>
        /// Header refunds total bound to sqlcontribution.Refunded and passed to the refund grid;
        /// ProcessAmount subtracts it from the amount to get the net.
        /// </summary>
        public ExtDesk_DecimalBox ctlRefunds { get; set; }

        /// <summary>
        /// Group box holding the payment-method-specific fields; SetByPaymentMethod hides all its
        /// children, repositions the ones it needs and shows them.
        /// </summary>
        public ExtDesk_GroupBox groupboxTypeSpecific { get; set; }

        private ExtDesk_IntegerBox ctlRecurringNumberOfPayments { get; set; }

        public ExtDesk_Label ctlAddress { get; set; }
        public ExtDesk_Label ctlName { get; set; }

        /// <summary>
        /// Labels around the payment-count box; they are shown together with it only for recurrence
        /// ids outside the range NonRecurring to NonRecurring + 5.
        /// </summary>
        public ExtDesk_Label ctlRecurringPrefix { get; set; }
        public ExtDesk_Label ctlRecurringSuffix { get; set; }

        public ExtDesk_TabPage pageControl { get; set; }
        public ExtDesk_TabPage pageDisclosure { get; set; }
        public ExtDesk_TabPage pageDisclosureGeneral { get; set; }
        public ExtDesk_TabPage pageFund { get; set; }
        public ExtDesk_TabPage pageGeneral { get; set; }
        public ExtDesk_TabPage pageGateway { get; set; }
        public ExtDesk_TabPage pageMatch { get; set; }
        public ExtDesk_TabPage pageMemorial { get; set; }
        public ExtDesk_TabPage pageNotify { get; set; }
        public ExtDesk_TabPage pageOther { get; set; }
        public ExtDesk_TabPage pageRefund { get; set; }
        public ExtDesk_TabPage pageSoftCredit { get; set; }

        /// <summary>
        /// Hosts the FEC schedule panels; in the offset form layout it sits beside the disclosure
        /// tabs, otherwise it is wrapped in pageFecPreview as its own tab.
        /// </summary>
        public TrlDesk_Panel_Contribution_Disclosure_FecPreview fecPreview { get; set; }
        /// <summary>
        /// Schedule A item for this contribution; fecScheduleATransferIn is a second item that is
        /// added above it only while the payment method is TransferIn.
        /// </summary>
        public TrlDesk_Panel_FecScheduleAItem fecScheduleAItem { get; set; }
        public TrlDesk_Panel_FecScheduleAItem fecScheduleATransferIn { get; set; }

        public TrlDesk_TabPage_Contribution_Disclosure_Partners pagePartners { get; set; }
        public TrlDesk_TabPage_Contribution_Disclosure_Earmark pageEarmark { get; set; }
        public TrlDesk_TabPage_Contribution_Disclosure_FecPreview pageFecPreview { get; set; }
        public TrlDesk_TabPage_Contribution_Disclosure_Reattribution pageReattribution { get; set; }
        public TrlDesk_TabPage_Contribution_Disclosure_Redesignation pageRedesignation { get; set; }
        public TrlDesk_TabPage_Contribution_Disclosure_Chargeback pageChargeback { get; set; }
        public ExtDesk_TabControl tabcontrolDisclosure { get; set; }
        /// <summary>
        /// Also delegates to fecPreview, with the same creation dependency as the schedule
        /// accessors.
        /// </summary>
        public ExtDesk_TabControl tabcontrolSchedules
        {
            get
            {
                return fecPreview.tabcontrolSchedules;
            }
        }

        public ExtDesk_TextBox ctlBatchCode { get; set; }
        private ExtDesk_TextBox ctlCheckNumber { get; set; }
        private ExtDesk_TextBox ctlCreditName { get; set; }
        private ExtDesk_TextBox ctlCreditType { get; set; }
        private ExtDesk_TextBox ctlCustomerReference { get; set; }
        private ExtDesk_TextBox ctlDepositDate { get; set; }
        private ExtDesk_TextBox ctlMemo { get; set; }
        public ExtDesk_TextBox ctlMemorialPerson { get; set; }
        private ExtDesk_TextBox ctlNonMonDescription { get; set; }
        private ExtDesk_TextBox ctlPCRDate { get; set; }
        private ExtDesk_TextBox ctlPCRNumber { get; set; }
        private ExtDesk_TextBox ctlUser001 { get; set; }

        public ExtDesk_ToolStripButton ctlButtonPartnerCtr { get; set; }

        /// <summary>
        /// Backing value for a new contribution created from a sales order;
        /// PrepareControlsAfterBind copies it into both amount controls and both amount columns.
        /// </summary>
        public decimal OrderAmount
        {
            get => mi;
            set => mi = value;
        }
        /// <summary>
        /// Each dialog is created per click, kept in its field while open, and has FreeResources
        /// called after the modal dialog returns.
        /// </summary>
        public TrlDesk_Compact_CtrReturnedCheckNewLogic compactReturnedCheck { get; set; }
        public TrlDesk_Compact_CtrRedesignationNewLogic compactRedesignation { get; set; }
        public TrlDesk_Compact_CtrReattributionNewLogic compactReattribution { get; set; }

        /// <summary>
        /// Grids created by the lazy page builders; each stays null until its tab is built, which
        /// is why Update_After checks them before committing.
        /// </summary>
        public TrlDesk_DataGridUnit_ContributionAllocate gridContributionAllocate { get; set; }
        public TrlDesk_DataGridUnit_ContributionMatch gridContributionMatch { get; set; }
        public TrlDesk_DataGridUnit_ContributionRefund gridContributionRefund { get; set; }
        public TrlDesk_DataGridUnit_ContributionSoftCredit gridContributionSoftCredit { get; set; }

        /// <summary>
        /// sqladdress is the voter's default display address join; the header address label reads
        /// from it.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress { get; set; }
        public TrlCore_SqlTable_Address sqladdressHome { get; set; }
        public TrlCore_SqlTable_Address sqladdressMailing { get; set; }
        /// <summary>
        /// sqlcontribution is the bound row; sqlcontributionChild holds rows whose parent is this
        /// contribution and exists only in disclosure mode; sqlcontributionOwner is loaded by
        /// CheckContributionLimits_GetTotal when it is still null and is refreshed after a save in
        /// disclosure mode.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
        public TrlCore_SqlTable_Contribution sqlcontributionChild { get; set; }
        public TrlCore_SqlTable_Contribution sqlcontributionEarmark { get; set; }
        public TrlCore_SqlTable_Contribution sqlcontributionOwner { get; set; }
        public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation { get; set; }
        public TrlCore_SqlTable_ContributionMatch sqlcontributionmatch { get; set; }
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund { get; set; }
        private ExtCore_SqlTable_CreditCardProvider sqlcreditcardprovider { get; set; }
        public TrlCore_SqlTable_PledgeContribution sqlpledgecontribution { get; set; }
        public TrlCore_SqlTable_PledgeDetail sqlpledgedetail { get; set; }
        public TrlCore_SqlTable_PledgeHeader sqlpledgeheader { get; set; }
        public TrlCore_SqlTable_SoftCredit sqlsoftcredit { get; set; }
        /// <summary>
        /// sqlvoter is the voter joined to the contribution; sqlvoterOwner is a separate table that
        /// supplies the contributor type and contact id for the limit check.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter { get; set; }
        public TrlCore_SqlTable_Voter sqlvoterOwner { get; set; }

        /// <summary>
        /// When true, PrepareToolStrip_User adds a button that opens the voter search in
        /// OnClick_Find.
        /// </summary>
        public bool AllowVoterSelection { get; set; } = false;
        /// <summary>
        /// Copied in the constructor from the master setting; lets ActionRedesignation skip its
        /// deposited-only rule and lets SetEnableState_Disclosure enable the disclosure buttons for
        /// non-monetary and transfer-in contributions.
        /// </summary>
        public bool FlgAllowNonMonRedesigReattrib { get; set; } = false;
        public bool CalledFromContributionList { get; set; } = false;
        /// <summary>
        /// When true, a new record takes OrderAmount, the amount becomes read-only, the limit check
        /// returns without checking, and ActionDelete signals the deletion after reopening the
        /// linked order.
        /// </summary>
        public bool CalledFromSalesOrder { get; set; } = false;
        /// <summary>
        /// Set after ActionApply has run StandardApply.
        /// </summary>
        public bool ContributionUpdated { get; set; } = false;
        /// <summary>
        /// Set once ActionDelete has committed, before the card returns to its parent.
        /// </summary>
        public bool DeleteRequested { get; set; } = false;
        /// <summary>
        /// Read-only switch: set in the constructor when the global update right is off and
        /// recomputed per record by SetReadOnlyPolitical after Read; page builders, grids and
        /// SetByPaymentMethod consult it.
        /// </summary>
        public bool DenyUpdateAccess { get; set; } = false;
        /// <summary>
        /// Set by PrepareControls when an existing record's date lies outside the active receipt
        /// period; it makes the pages display-only and makes SetEnableState_Disclosure return
        /// without re-enabling anything.
        /// </summary>
        public bool DateOutsidePeriod { get; set; } = false;
        /// <summary>
        /// Set only by IfStatePCR, so that method must run before CreatePage_General for the PCR
        /// fields to be created.
        /// </summary>
        private bool ShowPCRFields { get; set; } = false;

        /// <summary>
        /// Opener references: after a returned check is added the new row goes to cardVoter's grid
        /// if set, otherwise to listContribution; both are passed to the redesignation and
        /// reattribution dialogs with the same precedence.
        /// </summary>
        public TrlDesk_Card_Voter cardVoter { get; set; } = null;
        public TrlDesk_List_Contribution listContribution { get; set; } = null;

        private decimal mi = default;

        /// <summary>
        /// Builds every table object and its column list; rows are loaded later by Read. Each table
        /// receives the passed database, and CreateDataTable is called only after that table's
        /// column selection is complete.
        /// </summary>
        public TrlDesk_Card_Contribution(TrlCore_Context context, object objOwner, ExtCore_SqlDatabase sqldatabase, ExtDesk_ProgressBar ctlProgressBar, ExtDesk_Label ctlProgressLabel) : base(context, objOwner)
        {
            WindowId = 51987;
            WindowPreferenceVersion = 2;

            // In disclosure mode the window keeps its size preferences and gets a File menu, whose
            // save-preferences item is added by PrepareMenu_File.
            if (context.global.DisclosureMode) PreserveWindowPreferencesForModelessDialogs = true;

            // Locks the card before any record is read; SetReadOnlyPolitical may lock it later for
            // a particular record as well.
            if (!context.global.AllowUpdate_Contribution) DenyUpdateAccess = true;

            if (context.global.DisclosureMode) EnableMenuFile = true;

            ShowLogonLabel = false;

            IncludeTabControl = true;
            ShowDeleteButton = true;

            sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution.SetDatabase(sqldatabase);
            sqlcontribution.TableNameAs = "TB046790";

            // Join_Voter returns the joined voter table, and the three address joins hang off it,
            // so voter and address columns come back in the same query as the contribution.
            sqlvoter = sqlcontribution.Join_Voter();
            sqladdress = sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqladdressHome = sqlvoter.JoinOuter_HomeAddress();
            sqladdressMailing = sqlvoter.JoinOuter_MailingAddress();

            // These joins create sqlcandidate, sqltransferin and its transferer, which the
            // disclosure column block further down dereferences, so they must come first.
            if (context.global.DisclosureMode)
            {
                sqlcontribution.JoinOuter_Candidate();
                sqlcontribution.JoinOuter_TransferIn();
                sqlcontribution.sqltransferin.JoinOuter_Transferer();
            }

            // Registers the contribution table as the card's main table for the base card's read
            // and save handling.
            sqltable = sqlcontribution;

            // Refund rows are read alongside the contribution in Read; CreatePage_Refund_BuildPage
            // later swaps this field for the refund grid's own table.
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context);
            sqlcontributionrefund.SetDatabase(sqldatabase);

            // Contribution columns shown or edited on the pages; every control bound later to one
            // of these columns needs it selected here.
            sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAllocatedToFunds);
            sqlcontribution.SelectColumn(sqlcontribution.AmountTaxDeductible);
            sqlcontribution.SelectColumn(sqlcontribution.Anonymous);
            sqlcontribution.SelectColumn(sqlcontribution.BatchCode);
            sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardExpiration);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardNumber);
            sqlcontribution.SelectColumn(sqlcontribution.CreditCardType);
            sqlcontribution.SelectColumn(sqlcontribution.DateCreated);
            sqlcontribution.SelectColumn(sqlcontribution.DateCreatedUTC);
            sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
            sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
            sqlcontribution.SelectColumn(sqlcontribution.Deposited);
            sqlcontribution.SelectColumn(sqlcontribution.DepositId);
            sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
            sqlcontribution.SelectColumn(sqlcontribution.EventId);
            sqlcontribution.SelectColumn(sqlcontribution.ExemptLegalServiceFlag);
            sqlcontribution.SelectColumn(sqlcontribution.ExportDate);
            sqlcontribution.SelectColumn(sqlcontribution.ExportFlag);
            sqlcontribution.SelectColumn(sqlcontribution.MatchingContributionsExpected);
            sqlcontribution.SelectColumn(sqlcontribution.MembershipReconciled);
            sqlcontribution.SelectColumn(sqlcontribution.MemoText);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialPerson);
            sqlcontribution.SelectColumn(sqlcontribution.MemorialTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.NameOnCreditCard);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
            sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryRelationId);
            sqlcontribution.SelectColumn(sqlcontribution.OriginalLiabilityDate);
            sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
            sqlcontribution.SelectColumn(sqlcontribution.PCRNumber);
            sqlcontribution.SelectColumn(sqlcontribution.PCRDate);
            sqlcontribution.SelectColumn(sqlcontribution.RecurrenceTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.RecurringNumberOfPayments);
            sqlcontribution.SelectColumn(sqlcontribution.Refunded);
            sqlcontribution.SelectColumn(sqlcontribution.ThankYouLetterSent);
            sqlcontribution.SelectColumn(sqlcontribution.ThankYouLetterSentDate);
            sqlcontribution.SelectColumn(sqlcontribution.ThankYouPhoneCallCompleted);
            sqlcontribution.SelectColumn(sqlcontribution.TransferInId);

            // Contact and user-defined columns used by ActionApply and the Other tab.
            sqlcontribution.SelectColumn(sqlcontribution.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.User001);
            sqlcontribution.SelectColumn(sqlcontribution.UserDecimal1);

            // Gateway columns shown on the Gateway tab; the subscription id also changes the
            // delete warning text.
            sqlcontribution.SelectColumn(sqlcontribution.GatewayConfirmMessage);
            sqlcontribution.SelectColumn(sqlcontribution.GatewayTransactionRefIntegerRETIRED);
            sqlcontribution.SelectColumn(sqlcontribution.GatewayTransactionRefString);
            sqlcontribution.SelectColumn(sqlcontribution.GatewaySubscriptionIDString);
            sqlcontribution.SelectColumn(sqlcontribution.GatewayCustomerRefInteger);
            sqlcontribution.SelectColumn(sqlcontribution.GatewayCustomerRefString);
            sqlcontribution.SelectColumn(sqlcontribution.GatewaySettlementDate);

            // Feeds the Developer-only rich text box on the Gateway tab.
            sqlcontribution.SelectColumn(sqlcontribution.BrowserInformation);

            /* FEC related sqlcontribution columns*/
            sqlcontribution.SelectColumn(sqlcontribution.CandidateXId);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.SelectColumn(sqlcontribution.EarmarkGoingOutPassThroughFlag);
            sqlcontribution.SelectColumn(sqlcontribution.FlagEarmarkIncoming);
            sqlcontribution.SelectColumn(sqlcontribution.FECMemoFlag);
            sqlcontribution.SelectColumn(sqlcontribution.FECRecordNumber);
            sqlcontribution.SelectColumn(sqlcontribution.ForceItemization);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundleFlag);
            sqlcontribution.SelectColumn(sqlcontribution.F3LBundlerID_ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.InsufficientFundsFlag);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrId);
            sqlcontribution.SelectColumn(sqlcontribution.PartnerCtrPercentage);
            sqlcontribution.SelectColumn(sqlcontribution.Reattributed);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reattribution);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionContribId);
            sqlcontribution.SelectColumn(sqlcontribution.ReattributionDate);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignated);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignatedContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Redesignation);
            sqlcontribution.SelectColumn(sqlcontribution.RedesignationContribId);
            sqlcontribution.SelectColumn(sqlcontribution.Reported);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckContributionId);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheckTransactionId);
            sqlcontribution.SelectColumn(sqlcontribution.SupportOpposeFlag);

            // Voter and address columns feed the header name and address labels and the
            // contributor type used for the Partners tab decision.
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.ContributorTypeId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressDefaultDisplay.ZipCode);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressHome.Street2);

            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.AddressId);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street2);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.Street3);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.City);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.State);
            sqlcontribution.SelectColumn(sqlcontribution.sqlvoter.sqladdressMailing.ZipCode);

            // SelectColumnsForFec adds columns the general list lacks, such as employer,
            // occupation, refund date, IncludeInDeposit and ParentContributionId; then the
            // candidate and transfer-in columns are selected for the schedule panels.
            if (context.global.DisclosureMode)
            {
                SelectColumnsForFec(context, sqlcontribution);

                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateXId);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateFilerId);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateLocalDistrict);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateOfficeDistrict);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateOfficeState);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CandidateOfficeTypeCode);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.CommitteeName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.FirstName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.LastFirstMiddleName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.LastName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.MiddleName);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.Suffix);
                sqlcontribution.SelectColumn(sqlcontribution.sqlcandidate.Title);

                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.TransferInId);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.TransferDate);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.Amount);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.ElectionId);

                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.CommitteeName);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.LastName);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.FirstName);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.Street);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.Street2);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.City);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.State);
                sqlcontribution.SelectColumn(sqlcontribution.sqltransferin.sqltransferer.ZipCode);
            }

            // Called after every column has been selected, so the data table is built from the
            // complete list.
            sqlcontribution.CreateDataTable();

            // Minimal refund columns for Read; the refund grid later supplies its own table.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionRefundId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Date);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Amount);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.OriginalAmount);

            sqlcontributionrefund.CreateDataTable();

            // The child table exists only in disclosure mode; its uses in Read, ActionDelete and
            // the disclosure pages are all reached only under the same mode, so it stays null
            // otherwise.
            if (context.global.DisclosureMode)
            {
                sqlcontributionChild = new TrlCore_SqlTable_Contribution(context, sqldatabase);
                sqlcontributionChild.Join_Voter();
                sqlcontributionChild.sqlvoter.JoinOuter_MailingAddress();

                SelectColumnsForFec(context, sqlcontributionChild);

                sqlcontributionChild.CreateDataTable();
            }

            // Allocation and match tables are built by the grids' static helpers so they have the
            // shape those grids expect; Read fills them before the tabs are built, which lets
            // IsDataPresent_Allocate and IsDataPresent_Match answer while the pages are unbuilt.
            sqlcontributionallocation = TrlDesk_DataGridUnit_ContributionAllocate.Prepare_CreateTable_Static(context);
            sqlcontributionallocation.SetDatabase(sqldatabase);
            TrlDesk_DataGridUnit_ContributionAllocate.Prepare_SystemSelect_Static(context, sqlcontributionallocation);
            sqlcontributionallocation.CreateDataTable();

            sqlcontributionmatch = TrlDesk_DataGridUnit_ContributionMatch.Prepare_CreateTable_Static(context);
            sqlcontributionmatch.SetDatabase(sqldatabase);
            TrlDesk_DataGridUnit_ContributionMatch.Prepare_SystemSelect_Static(context, sqlcontributionmatch);
            sqlcontributionmatch.CreateDataTable();

            // Without soft-credit support sqlsoftcredit stays null, and Read,
            // CreatePage_SoftCredit and Update_After are all gated on the same setting.
            if (context.global.SupportSoftCredits)
            {
                sqlsoftcredit = TrlDesk_DataGridUnit_ContributionSoftCredit.Prepare_CreateTable_Static(context);
                sqlsoftcredit.SetDatabase(sqldatabase);
                TrlDesk_DataGridUnit_ContributionSoftCredit.Prepare_SystemSelect_Static(context, sqlsoftcredit);
                sqlsoftcredit.CreateDataTable();
            }

            TreeNodeImage = ExtDesk_Icon.cash_16;

            // The master setting is copied once here; a later change to it does not reach a card
            // that is already open.
            if (context.global.sqlmaster.AllowNonMonRedesigReattrib.Data)
                FlgAllowNonMonRedesigReattrib = true;
        }

        /// <summary>
        /// Saves the card: a new record first takes its contact and, under ApplMode.Judicial, its
        /// FEC type; then the header amounts are recomputed, StandardApply writes, and
        /// ContributionUpdated is raised.
        /// </summary>
        public override void ActionApply()
        {
            if (CreateNewFlag)
            {
                // New records take their contact from sqlvoter, which OnClick_Find may have
                // replaced with the voter chosen in the search.
                sqlcontribution.ContactId.Data = sqlvoter.ContactId.Data;

                // Under ApplMode.Judicial the FEC type comes from the logon committee's account
                // row.
                if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
                {
                    TrlCore_SqlTable_Account sqlaccount = context.global.sqlaccount;

                    // When that account row is not found, FecTypeId.E is used instead.
                    sqlaccount.FindRow(context.global.sqlcommitteeLogon.AccountId.Data);
                    if (sqlaccount.drow == null)
                        sqlcontribution.AccountFecTypeId.Data = TrlCore_Enum.FecTypeId.E;
                    else
                        sqlcontribution.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
                }
            }

            // Recomputes the display and net amounts before StandardApply writes, so the saved
            // AmountAfterRefunds matches the current amount and refunds.
            ProcessAmount();

            StandardApply();

            ContributionUpdated = true;
        }

        /// <summary>
        /// Deletes the contribution and its dependents. Guard clauses run first and return without
        /// changes; the dependent rows are then read in one group, the user confirms, and all
        /// writes share one audit transaction that ends in CommitAuditTran.
        /// </summary>
        public override void ActionDelete()
        {
            int intSqlRowStatus;
            string strErr, strCmd, strWhere, strSet;
            DialogResult dlgrslt;
            ExtCore_SqlConn sqlconn = null;
            TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;
            TrlCore_SqlTable_ContributionMatch sqlcontributionmatch;
            TrlCore_SqlTable_SoftCredit sqlsoftcredit;
            TrlCore_SqlTable_Order sqlorder;
            TrlCore_SqlTable_PledgeContribution sqlpledgecontribution;
            TrlCore_SqlTable_SoftCredit sqlSoftCreditLocal = null;
            ExtCore_SqlParmList parmlist;

            // A null or zero id means the record was never saved, so there is nothing in the
            // database to delete.
            if (sqlcontribution.ContributionId.NullValue || sqlcontribution.ContributionId.Data == 0)
            {
                strErr = "This contribution has not been saved yet, so it cannot be deleted.";
                ExtDesk_Util.DisplayError(strErr);
                return;
            }

            // Deposited contributions are refused; the message points the user to editing the
            // deposit first.
            if (sqlcontribution.Deposited.Data)
            {
                strErr =
                    "This contribution has been deposited, so it cannot be deleted.  If you need to delete this contribution, you must first \"undeposit\" it.  " +
                    "This is done by editing the deposit record.  See the Deposits menu item under Financial/Banking in the main menu.";
                ExtDesk_Util.DisplayError(strErr);
                return;
            }

            // Any child row loaded by Read (reattribution, redesignation, returned check) blocks
            // the delete until those are removed and saved.
            if (context.global.DisclosureMode)
            {
                if (sqlcontributionChild.dtable.Rows.Count != 0)
                {
                    strErr = "This contribution has associated contribution records.  Please delete any reattribution, redesignation, or returned check entries, save, and then reattempt " +
                        "the deletion of this contribution record.";
                    ExtDesk_Util.DisplayError(strErr);
                    return;
                }
            }

            // These locals shadow the card's fields of the same names, so the delete reads its own
            // fresh rows and leaves the tables bound to the grids untouched.
            sqlpledgecontribution = new TrlCore_SqlTable_PledgeContribution(context);
            sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeContributionId);
            sqlpledgecontribution.SelectColumn(sqlpledgecontribution.PledgeDetailId);
            sqlpledgecontribution.SelectColumn(sqlpledgecontribution.Amount);

            sqlcontributionallocation = new TrlCore_SqlTable_ContributionAllocation(context);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.ContributionAllocationId);

            sqlcontributionmatch = new TrlCore_SqlTable_ContributionMatch(context);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.MatchContributionID_NotUsed);

            sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
            sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditId);

            sqlorder = new TrlCore_SqlTable_Order(context);
            sqlorder.SelectColumn(sqlorder.OrderId);
            sqlorder.SelectColumn(sqlorder.ContributionId);
            sqlorder.SelectColumn(sqlorder.Amount);
            sqlorder.SelectColumn(sqlorder.AmountPaid);
            sqlorder.SelectColumn(sqlorder.AmountOpen);

            // Created only with soft-credit support, so its read and delete below are gated on the
            // same setting.
            if (context.global.SupportSoftCredits)
            {
                sqlSoftCreditLocal = new TrlCore_SqlTable_SoftCredit(context);
                sqlSoftCreditLocal.SelectColumn(sqlSoftCreditLocal.SoftCreditId);
            }

            TrlCore_SqlTable_Legacy_VoterNotion sqlvotenotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);
            sqlvotenotion.SelectColumn(sqlvotenotion.VoterNotionId);

            SqlGroupOpen();

            // One integer parameter carrying the contribution id is shared by every select in the
            // group.
            ExtCore_SqlParm parm = SqlGroupAddParm_Integer(sqlcontribution.ContributionId.Data);
            SqlGroupRead(sqlpledgecontribution, sqlpledgecontribution.SelectRowsForContribution(parm));
            SqlGroupRead(sqlcontributionallocation, sqlcontributionallocation.SelectRowsForContribution(parm));
            SqlGroupRead(sqlcontributionmatch, sqlcontributionmatch.SelectRowsForContribution(parm));
            SqlGroupRead(sqlsoftcredit, sqlsoftcredit.SelectRowsForContribution(parm));
            SqlGroupRead(sqlorder, sqlorder.SelectRowsForContribution(parm));
            if (context.global.SupportSoftCredits) SqlGroupRead(sqlSoftCreditLocal, sqlSoftCreditLocal.SelectRowsForContribution(parm));
            SqlGroupRead(sqlvotenotion, sqlvotenotion.SelectRowsForContribution(parm));
            SqlGroupClose();

            // No linked order: a plain OK/Cancel warning with Cancel as the default button,
            // reworded for recurring subscriptions when GatewaySubscriptionIDString is non-empty.
            // One order: a separate intent check, since the order will show as unpaid. More than
            // one: an exception, so such a contribution cannot be deleted here.
            if (sqlorder.dtable.Rows.Count == 0)
            {
                strErr = "This contribution will be deleted.  Do you wish to proceed?";
                if (!string.IsNullOrEmpty(sqlcontribution.GatewaySubscriptionIDString.Text))
                    strErr = "This contribution part of a recurring subscription, deleting it may interrupt future updates.  Do you wish to proceed?";
                dlgrslt = MessageBox.Show(strErr, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dlgrslt == DialogResult.Cancel) return;
            }
            else if (sqlorder.dtable.Rows.Count == 1)
            {
                dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, "This contribution is associated with a sales order.  Deleting this record will cause the sales order to show as unpaid.  Do you wish to proceed?");
                if (dlgrslt != DialogResult.OK) return;
            }
            else throw new ExtCore_Exception();

            // Everything from here to CommitAuditTran uses sqlconn, so the order reset, dependent
            // deletes, pledge updates and contribution delete commit together under one audit
            // entry that carries the contribution's description.
            sqlcontribution.BeginAuditTran(ref sqlconn, sqlcontribution.TableId, sqlcontribution.ContributionId.Data,
                "Delete Contribution: " + sqlcontribution.GetDescription());

            // Reopens the linked order: its contribution link is cleared, AmountPaid becomes 0 and
            // AmountOpen is set back to the full Amount. Example: an order for 150 with 150 paid
            // and 0 open ends with 0 paid and 150 open.
            if (sqlorder.dtable.Rows.Count != 0)
            {
                sqlorder.GetData(0);
                sqlorder.ContributionId.AssignNullIfZero(0);
                sqlorder.AmountPaid.Data = 0M;
                sqlorder.AmountOpen.Data = sqlorder.Amount.Data;
                sqlorder.SqlUpdate(sqlconn, sqlorder.OrderId.Data);
                // When this card was opened from the sales order, subscribers are told about the
                // deletion within the same transaction.
                if (CalledFromSalesOrder)
                {
                    SignalRecordDeleted(sqlconn, sqlcontribution, null);
                }
            }

            // The delete condition is set with AltWhere on ContributionId rather than taken from
            // the rows read, which only decide whether a delete is issued.
            if (sqlcontributionallocation.dtable.Rows.Count != 0)
            {
                sqlcontributionallocation.AltWhere(sqlcontributionallocation.ContributionId, "=", sqlcontribution.ContributionId.Data);
                sqlcontributionallocation.SqlDelete(sqlconn);
            }

            // Match rows where this contribution is the primary are deleted; rows that reference
            // it in MatchContributionID_NotUsed are kept but get that column set to null.
            if (sqlcontributionmatch.dtable.Rows.Count != 0)
            {
                sqlcontributionmatch.AltWhere(sqlcontributionmatch.PrimaryContributionId, "=", sqlcontribution.ContributionId.Data);
                sqlcontributionmatch.SqlDelete(sqlconn);

                sqlcontributionmatch.AltWhere(sqlcontributionmatch.MatchContributionID_NotUsed, "=", sqlcontribution.ContributionId.Data);
                // Both flags are set so the update writes a null into the column for the rows
                // matched by the AltWhere condition.
                sqlcontributionmatch.MatchContributionID_NotUsed.NullValue = true;
                sqlcontributionmatch.MatchContributionID_NotUsed.Modified = true;
                sqlcontributionmatch.SqlUpdate(sqlconn);
            }

            if (sqlsoftcredit.dtable.Rows.Count != 0)
            {
                sqlsoftcredit.AltWhere(sqlsoftcredit.ContributionId, "=", sqlcontribution.ContributionId.Data);
                sqlsoftcredit.SqlDelete(sqlconn);
            }

            if (context.global.SupportSoftCredits)
            {
                if (sqlSoftCreditLocal.dtable.Rows.Count != 0)
                {
                    sqlSoftCreditLocal.AltWhere(sqlSoftCreditLocal.ContributionId, "=", sqlcontribution.ContributionId.Data);
                    sqlSoftCreditLocal.SqlDelete(sqlconn);
                }
            }

            // Legacy voter-notion rows tied to this contribution are removed as well.
            if (sqlvotenotion.dtable.Rows.Count != 0)
            {
                sqlvotenotion.AltWhere(sqlvotenotion.ContributionId, "=", sqlcontribution.ContributionId.Data);
                sqlvotenotion.SqlDelete(sqlconn);
            }

            // Each pledge link is undone separately: rows whose GetData status is non-zero are
            // skipped; for the rest, the link's amount is subtracted from a column of another
            // table's row matched by the pledge detail id, then the link row is deleted. Example:
            // a link of 50 lowers that column by 50.
            for (int i = 0; i < sqlpledgecontribution.dtable.Rows.Count; i++)
            {
                intSqlRowStatus = sqlpledgecontribution.GetData(i);
                if (intSqlRowStatus != 0) continue;

                parmlist = new ExtCore_SqlParmList(context);
                ExtCore_SqlParm intPledgeDetailId = parmlist.AddParm_Integer(sqlpledgecontribution.PledgeDetailId.Data);
                ExtCore_SqlParm decAmount = parmlist.AddParm_Decimal(sqlpledgecontribution.Amount.Data);

                // The WHERE text is built from a column name and the parameter name, so the id and
                // amount travel as parameters instead of being formatted into the command text.
                strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL044006", "=", intPledgeDetailId.ParmName, false);
                strSet = "CL046023=CL046023-" + decAmount.ParmName;

                strCmd = "UPDATE TB044002 SET " + strSet + " WHERE " + strWhere;
                sqlcontribution.SqlExecuteNonQuery(sqlconn, strCmd, parmlist);
                sqlpledgecontribution.SqlDelete(sqlconn, sqlpledgecontribution.PledgeContributionId.Data);
            }

            // The contribution row goes last, after every dependent row has been handled.
            sqlcontribution.SqlDelete(sqlconn, sqlcontribution.ContributionId.Data);

            sqlcontribution.CommitAuditTran(ref sqlconn);

            // Set before the parent is notified, so callers can tell a delete from a save.
            DeleteRequested = true;

            // In disclosure mode, deletion subscribers are signalled when there are any; otherwise
            // the row is removed directly from sqlcontributionOwner when that table is present.
            if (context.global.DisclosureMode)
            {
                if (GetSubscriberCount_RecordDeleted() != 0) SignalRecordDeleted(sqlconn, sqlcontribution, null);
                else
                    if (sqlcontributionOwner != null)
                        sqlcontributionOwner.DeleteDataRowAlternate(sqlcontribution.ContributionId.Data);
            }

            ReturnToParentForm(DialogResult.OK);
        }

        /// <summary>
        /// Preconditions: a loaded row, a deposited contribution unless
        /// FlgAllowNonMonRedesigReattrib is on, and no returned-check row pointing at this
        /// contribution. Each failure shows a message and returns.
        /// </summary>
        public void ActionRedesignation()
        {
            if (sqlcontribution.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Contribution created to redesignate");
                return;
            }

            if (!sqlcontribution.Deposited.Data && FlgAllowNonMonRedesigReattrib == false)
            {
                MessageBox.Show("Only deposited contributions can be redesignated");
                return;
            }

            if (HasReturnedCheck(sqlcontribution.ContributionId.Data))
            {
                MessageBox.Show("This contribution has a returned check against it and can not be redesignated");
                return;
            }

            // The dialog works on the card's own sqlcontribution and receives the voter card if
            // set, else the contribution list.
            compactRedesignation = new TrlDesk_Compact_CtrRedesignationNewLogic(context, formContainer);
            compactRedesignation.sqlcontribution = sqlcontribution;
            if (cardVoter != null) compactRedesignation.FormCardVoterContributionSource = cardVoter;
            else if (listContribution != null) compactRedesignation.FormListContribution = listContribution;

            compactRedesignation.LaunchAsModalDialog();

            // Resources are freed whatever the dialog's result.
            compactRedesignation.FreeResources();
        }

        /// <summary>
        /// Warns when the total for this voter, committee and election exceeds the limit for the
        /// contributor's category on context.global.sqlelection. It returns true only after a
        /// warning has been shown; ApplMode.Judicial, ApplMode.Financial and sales-order cards
        /// return false without checking. Example: an individual limit of 2900 against a total of
        /// 3000 shows the warning and returns true.
        /// </summary>
        public bool CheckContributionLimits()
        {
            bool blnContinue = false;
            decimal c;

            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) return false; // Judicial
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Financial) return false; // Financial

            if (CalledFromSalesOrder) return false;

            c = CheckContributionLimits_GetTotal();

            var strMessage = new System.Text.StringBuilder();
            string ElecName = context.global.sqlelection.GetElectionName(ctlElection.GetId());
            // The contributor type comes from sqlvoterOwner; cases 102 and 13 have no limit, and
            // any type id not listed throws.
            switch (sqlvoterOwner.ContributorTypeId.Data)
            {
                case 102: break;
                // Types 1 and 5 share the individual limit.
                case 1:
                case 5:
                    if (c > context.global.sqlelection.LimitCtrTypeIndividual.Data)
                    {
                        strMessage.Append("Individual's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypeIndividual.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        System.Windows.Forms.MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The flag is set only after the dialog; nothing in this method blocks the
                        // save.
                        blnContinue = true;
                        break;
                    }
                    break;
                case 6:
                    if (c > context.global.sqlelection.LimitCtrTypeCandidate.Data)
                    {
                        strMessage.Append("Candidate's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypeCandidate.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 8:
                    if (c > context.global.sqlelection.LimitCtrTypeMCPC.Data)
                    {
                        strMessage.Append("MCPC's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypeMCPC.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 20:
                    if (c > context.global.sqlelection.LimitCtrTypePolCmmt_NonFederal.Data)
                    {
                        strMessage.Append("Non Federal Political Committee's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypePolCmmt_NonFederal.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 4:
                    if (c > context.global.sqlelection.LimitCtrTypePolCmmt_Federal.Data)
                    {
                        strMessage.Append("Federal Political Committee's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypePolCmmt_Federal.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 7:
                    if (c > context.global.sqlelection.LimitCtrTypeRegPPC.Data)
                    {
                        strMessage.Append("RegPPC's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypeRegPPC.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 3:
                    if (c > context.global.sqlelection.LimitCtrTypeCorporation.Data)
                    {
                        strMessage.Append("Corporation's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypeCorporation.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                        break;
                    }

                    break;
                case 2:
                    if (c > context.global.sqlelection.LimitCtrTypePartnership.Data)
                    {
                        strMessage.Append("Partnership's contributions may\n" +
                                          "not exceed " + context.global.sqlelection.LimitCtrTypePartnership.Data.ToString("C") + "\n" +
                                          "Per \"" + context.global.sqlelection.ElectionName.Text + " Election\" Limit.\n\n" +
                                          "Contribution Totals:\n");
                        strMessage.Append("This Election " + c.ToString("C"));
                        MessageBox.Show(strMessage.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        blnContinue = true;
                    }

                    break;
                case 13:
                    break; // Committee
                default:
                    throw new ExtCore_Exception("\n missing sqlvoter.ContributorTypeId.Data=" + sqlvoter.ContributorTypeId.Data.ToString());
            }
            return blnContinue;
        }

        /// <summary>
        /// Sums Amount minus Refunded over the owner's contributions that match the selected
        /// election and the committee, where the committee is the logon committee unless a
        /// committee combo exists. For this record the on-screen amount stands in. Example: a new
        /// record of 300 plus another row of 1000 with 200 refunded gives 1100; editing a row
        /// stored at 500 that now shows 700, beside the same other row, gives 700 + 800 = 1500.
        /// </summary>
        public decimal CheckContributionLimits_GetTotal()
        {
            decimal decTemp;

            decTemp = 0;
            int tempElectionId = ctlElection.GetId();
            int tempCommitteeId = context.global.sqlcommitteeLogon.CommitteeId.Data;
            if (ctlCommittee != null) tempCommitteeId = ctlCommittee.GetId();
            // Loaded once for sqlvoterOwner's contact and then kept, so later calls reuse the same
            // rows instead of reading again.
            if (sqlcontributionOwner == null)
            {
                sqlcontributionOwner = new TrlCore_SqlTable_Contribution(context);
                sqlcontributionOwner.SelectColumn(sqlcontributionOwner.ContributionId);
                sqlcontributionOwner.SelectColumn(sqlcontributionOwner.CommitteeId);
                sqlcontributionOwner.SelectColumn(sqlcontributionOwner.ElectionId);
                sqlcontributionOwner.SelectColumn(sqlcontributionOwner.Amount);
                sqlcontributionOwner.SelectColumn(sqlcontributionOwner.Refunded);
                sqlcontributionOwner.LoadRowsForVoter(sqlvoterOwner.ContactId.Data);
            }

            // For a new record the on-screen amount is counted up front, since that record has no
            // row in the owner list yet.
            if (CreateNewFlag) decTemp = ctlAmount.Data;
            for (int i = 0; i < sqlcontributionOwner.dtable.Rows.Count; i++)
            {
                DataRow drow = sqlcontributionOwner.dtable.Rows[i];
                // Rows deleted in memory are left out of the total.
                if (drow.RowState == DataRowState.Deleted) continue;
                if (sqlcontributionOwner.CommitteeId.GetData(drow) != tempCommitteeId) continue;
                if (sqlcontributionOwner.ElectionId.GetData(drow) != tempElectionId) continue;
                // For an existing record its own row contributes the on-screen amount in place of
                // the stored amount, and that row's refunds are not subtracted.
                if (!CreateNewFlag) if (sqlcontributionOwner.ContributionId.GetData(drow) == sqlcontribution.ContributionId.Data)
                    {
                        decTemp = decTemp + ctlAmount.Data;
                        continue;
                    }

                decTemp = decTemp + sqlcontributionOwner.Amount.GetData(drow) - sqlcontributionOwner.Refunded.GetData(drow);
            }
            return decTemp;
        }

        /// <summary>
        /// Built immediately rather than through a build callback, so fecPreview and its schedule
        /// items exist before OnChange_Amount or the payment-type handler use them.
        /// </summary>
        public void CreatePage_Disclosure()
        {
            pageDisclosure = CreateTabPage("Disclosure");
            CreatePage_Disclosure_BuildPage(pageDisclosure);
        }

        /// <summary>
        /// Builds the nested disclosure tab control and fecPreview. In the offset form layout the
        /// tab control is 400 wide with fecPreview to its right; otherwise it is 820 wide and
        /// fecPreview appears later as its own tab.
        /// </summary>
        public void CreatePage_Disclosure_BuildPage(ExtDesk_TabPage tabpage)
        {
            tabcontrolDisclosure = new ExtDesk_TabControl(context);
            tabcontrolDisclosure.Location = new Point(10, 5);
            tabcontrolDisclosure.DataPresentSupport = true;
            tabpage.PlaceControl(tabcontrolDisclosure);

            if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Offset)
                tabcontrolDisclosure.Width = 400;
            else
                tabcontrolDisclosure.Width = 820;
            tabcontrolDisclosure.Height = tabpage.Height - 5;
            tabcontrolDisclosure.AnchorAllButRight();

            fecPreview = new TrlDesk_Panel_Contribution_Disclosure_FecPreview(context, this);
            // fecPreview must be prepared here, before the schedule accessors are used further
            // down.
            fecPreview.Prepare();

            if (globalDesk.FormTypeToUseForContributionCard == ExtDesk_Enum_FormType.Offset)
            {
                fecPreview.Location = new Point(tabcontrolDisclosure.Right + 10, 5);
                fecPreview.Height = tabpage.Height - 5;
                fecPreview.AnchorAllButRight();

                tabpage.PlaceControl(fecPreview);
            }

            pageDisclosureGeneral = tabcontrolDisclosure.CreateTabPage("General");

            ExtDesk_Layout Layout = pageDisclosureGeneral.OpenLayout();
            // Read-only when the global right is off or the date is outside the period;
            // DenyUpdateAccess alone does not make this layout read-only.
            if (!context.global.AllowUpdate_Contribution || DateOutsidePeriod) Layout.DisplayOnly = true;
            Layout.y += 5;
            Layout.intLabelWidth = 90;
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;
            Layout.OpenColumn();

            Layout.OpenGroup("Disclosure Information");

            ctlAccountTypesFec = Layout.CreateComboBox("FEC Type", 250, -1, sqlcontribution.AccountFecTypeId);
            Load_AccountTypesFec();

            // && binds tighter than ||, so the category combo appears when the jurisdiction state
            // is blank and the committee state is LA, or when the jurisdiction state is LA.
            if (context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "" &&
                context.global.sqlcommitteeLogon.State.Text.Trim() == "LA" ||
                context.global.sqlcommitteeLogon.JurisdictionState.Text.Trim() == "LA")
            {
                Layout.CreateLabel("Category", 90);
                ctlContributionType =
                Layout.CreateComboBox(null, 175, -1, sqlcontribution.ContributionTypeId);
                ctlContributionType.Add("Campaign Paraphernalia", (int)TrlCore_Enum_ContributionType.CampaignParaphernalia);
                ctlContributionType.Add("Ticket Sale", (int)TrlCore_Enum_ContributionType.TicketSale);
                ctlContributionType.Add("Normal", (int)TrlCore_Enum_ContributionType.Normal);
                ctlContributionType.DropDownWidth += 30;
            }

            // Toggling the flag calls SetF3LBundleComboBoxState, which unlocks the bundler combo
            // or resets it to (none).
            ctlF3LBundlerFlag = Layout.CreateCheckBox("F3L Bundle", 93, sqlcontribution.F3LBundleFlag, false);
            ctlF3LBundlerFlag.CheckedChanged += OnCheck_F3LBundle_Flag;
            ctlF3LBundler = Layout.CreateComboBox(null, 250, -1, sqlcontribution.F3LBundlerID_ContactId, true);

            // Fills the bundler combo created just above; that method does nothing when the combo
            // is null.
            CreatePage_General_Lobbyist();

            ctlFECMemo = Layout.CreateCheckBox("FEC Memo", 90, sqlcontribution.FECMemoFlag, true);
            ctlForceItemization = Layout.CreateCheckBox("Force Itemization", 140, sqlcontribution.ForceItemization, true);
            // Only committees whose state is CA get the extra date bound to OriginalLiabilityDate.
            if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
            {
                ctlExtraDateTimeforCA = Layout.CreateDateTimePicker("Date Other for CA", 120, sqlcontribution.OriginalLiabilityDate, false);
            }
            Layout.y = Layout.y + 20;

            Layout.CloseGroup();
            Layout.OpenColumn();

            pageDisclosureGeneral.CloseLayout();
            Layout.BindDisplay();

            // The schedule A panel works on the same contribution and child tables as the card.
            fecScheduleA.sqlcontribution = sqlcontribution;
            fecScheduleA.sqlcontributionChild = sqlcontributionChild;

            // The item's labels are set from the current row here; OnSelectedIndexChanged_Type and
            // the transfer-in handler refresh them later.
            fecScheduleAItem = new TrlDesk_Panel_FecScheduleAItem(context);
            fecScheduleAItem.Prepare();
            fecScheduleAItem.SetLabels(sqlcontribution);
            fecScheduleA.AddItem(fecScheduleAItem);

            // Partnership contributors get only the partners tab; everyone else gets the earmark,
            // redesignation, reattribution and chargeback tabs unless the payment method is
            // Interest.
            if (sqlcontribution.sqlvoter.ContributorTypeId.Data == (int)TrlCore_Enum_ContributorType.Partnership)
            {
                pagePartners = new TrlDesk_TabPage_Contribution_Disclosure_Partners(context, this);
                pagePartners.sqlcontribution = sqlcontribution;
                pagePartners.sqlvoter = sqlvoter;
                tabcontrolDisclosure.TabPages.Add(pagePartners);
                pagePartners.PrepareControls();
            }
            else
            {
                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.Interest)
                {

                }
                else
                {
                    pageEarmark = new TrlDesk_TabPage_Contribution_Disclosure_Earmark(context, this);
                    pageEarmark.sqlcontribution = sqlcontribution;
                    pageEarmark.sqlcontributionChild = sqlcontributionChild;
                    pageEarmark.sqlvoter = sqlvoter;
                    pageEarmark.PrepareControls();
                    tabcontrolDisclosure.TabPages.Add(pageEarmark);

                    pageRedesignation = new TrlDesk_TabPage_Contribution_Disclosure_Redesignation(context, this);
                    pageRedesignation.sqlcontribution = sqlcontribution;
                    pageRedesignation.sqlcontributionChild = sqlcontributionChild;
                    pageRedesignation.PrepareControls();
                    tabcontrolDisclosure.TabPages.Add(pageRedesignation);

                    pageReattribution = new TrlDesk_TabPage_Contribution_Disclosure_Reattribution(context, this);
                    pageReattribution.sqlcontribution = sqlcontribution;
                    pageReattribution.sqlcontributionChild = sqlcontributionChild;
                    pageReattribution.PrepareControls();
                    tabcontrolDisclosure.TabPages.Add(pageReattribution);

                    pageChargeback = new TrlDesk_TabPage_Contribution_Disclosure_Chargeback(context, this);
                    pageChargeback.sqlcontribution = sqlcontribution;
                    pageChargeback.sqlcontributionChild = sqlcontributionChild;
                    pageChargeback.sqlvoter = sqlvoter;
                    pageChargeback.PrepareControls();
                    tabcontrolDisclosure.TabPages.Add(pageChargeback);

                    // Enable states are set once all four tabs are prepared.
                    pageEarmark.SetControlsEnableState();
                    pageRedesignation.SetControlsEnableState();
                    pageReattribution.SetControlsEnableState();
                    pageChargeback.SetControlsEnableState();
                }

                // The preview tab is added only in the non-offset layout and only on this
                // non-partnership branch; in the offset layout fecPreview is already on the page.
                if (globalDesk.FormTypeToUseForContributionCard != ExtDesk_Enum_FormType.Offset)
                {
                    pageFecPreview = new TrlDesk_TabPage_Contribution_Disclosure_FecPreview(context, this);
                    pageFecPreview.fecPreview = this.fecPreview;
                    pageFecPreview.PrepareControls();
                    tabcontrolDisclosure.TabPages.Add(pageFecPreview);
                }
            }
            SetEnableState_Disclosure();
        }

        /// <summary>
        /// Creates the tab and registers callbacks instead of building it; until the page is built,
        /// IsDataPresent_Allocate answers from sqlcontributionallocation as filled by Read.
        /// </summary>
        public void CreatePage_Fund()
        {
            pageFund = CreateTabPage("Allocate");

            pageFund.RegisterIsDataPresent(IsDataPresent_Allocate);
            pageFund.RegisterBuildPage(CreatePage_Fund_BuildPage);
        }

        /// <summary>
        /// Hands the grid the shared tables and the net-amount control, prepares it with the card's
        /// read-only state, then adopts the grid's allocation table so later checks and commits use
        /// the grid's rows.
        /// </summary>
        public void CreatePage_Fund_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridContributionAllocate = new TrlDesk_DataGridUnit_ContributionAllocate(context);
            gridContributionAllocate.sqlcontributionallocation = sqlcontributionallocation;
            gridContributionAllocate.SystemFormatLoadCompleted = true;
            gridContributionAllocate.sqlcontribution = sqlcontribution;
            gridContributionAllocate.ctlAmountAfterRefunds = ctlAmountAfterRefunds;

            gridContributionAllocate.Size = new Size(TabControl.Width - 10, TabControl.Height - 30);

            gridContributionAllocate.PrepareBase();
            gridContributionAllocate.LocationId = (int)ExtCore_Enum_Window.Data_Allocation;
            gridContributionAllocate.Prepare();
            gridContributionAllocate.InheritReadOnlyState(DenyUpdateAccess);
            sqlcontributionallocation = gridContributionAllocate.sqlcontributionallocation;

            // Same flag that the match and soft-credit builders set on their adopted tables.
            sqlcontributionallocation.NeedIdentityColumnUpdated = true;

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;

            Layout.OpenColumn();

            Layout.PlaceControl(gridContributionAllocate);
            gridContributionAllocate.PrepareAfter();
            gridContributionAllocate.AnchorAllSides();
            gridContributionAllocate.RegisterUpdateOccurred(UpdateOccurred_Allocate);

            Layout.CloseColumn();

            tabpage.CloseLayout();
            Layout.BindDisplay();
            // Edit operations are disabled after layout, so the controls just placed are covered.
            if (DenyUpdateAccess) tabpage.DisableEditOperations();

            SetEnableState_Disclosure();
        }

        public void CreatePage_Gateway()
        {
            pageGateway = CreateTabPage("Gateway");
            pageGateway.RegisterIsDataPresent(IsDataPresent_Gateway);
            pageGateway.RegisterBuildPage(CreatePage_Gateway_BuildPage);
        }

        /// <summary>
        /// Reads the credit card provider row with key 1; its ProviderTypeId picks the subscription
        /// label for type 3 and adds two customer-reference fields for type 4.
        /// </summary>
        public void CreatePage_Gateway_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_DateTimePicker ctlDate;

            sqlcreditcardprovider = new ExtCore_SqlTable_CreditCardProvider(context);
            sqlcreditcardprovider.SelectColumn(sqlcreditcardprovider.ProviderTypeId);
            sqlcreditcardprovider.CreateDataTable();
            sqlcreditcardprovider.SqlRead(null, 1);

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            if (!context.global.AllowUpdate_Contribution) Layout.DisplayOnly = true;
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;
            Layout.y += 5;
            Layout.OpenColumn(140);
            Layout.OpenGroup("Payment Gateway Information");
            // Both branches bind the same GatewaySubscriptionIDString column; only the label
            // differs.
            if (sqlcreditcardprovider.ProviderTypeId.Data == 3)
                Layout.CreateTextBox("Profile Id (Paypal)", 195, sqlcontribution.GatewaySubscriptionIDString, true);
            else
                Layout.CreateTextBox("Subscription Id", 195, sqlcontribution.GatewaySubscriptionIDString, true);
            Layout.CreateTextBox("Transaction Reference", 195, sqlcontribution.GatewayTransactionRefString, true);
            Layout.CreateTextBox("Confirmation Message", 195, sqlcontribution.GatewayConfirmMessage, true);
            if (sqlcreditcardprovider.ProviderTypeId.Data == 4)
            {
                ctlCustomerReference = Layout.CreateTextBox("Customer Reference Int", 110, sqlcontribution.GatewayCustomerRefInteger, true);
                Layout.CreateTextBox("Reference String", 110, sqlcontribution.GatewayCustomerRefString);
                Layout.CreateLabel("(Vanco Only)", 80, true);
            }
            // The settlement date can be edited only in Developer sessions; others see it
            // read-only.
            ctlDate = Layout.CreateDateTimePicker("Settlement Date", 110, sqlcontribution.GatewaySettlementDate, true);
            ctlDate.ShowCheckBox = true;
            if (!context.global.Developer) ctlDate.ReadOnly = true;
            if (context.global.Developer) Layout.CreateLabel("Note: Never Manually Settle Transaction Dates.", 300, true);
            Layout.y += 3;
            // Developer sessions also see the stored browser information in a rich text box.
            if (context.global.Developer)
            {
                Layout.CreateLabel("Capabilities Report", 150);
                Layout.NewLine();
                Layout.CreateRichTextBox(350, 145, sqlcontribution.BrowserInformation);
            }
            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.BindDisplay();
        }

        /// <summary>
        /// Builds the General tab directly. For a new record the recurrence is set to NonRecurring
        /// first, so Load_Frequency keeps that option even if it is disabled.
        /// </summary>
        public void CreatePage_General()
        {
            if (CreateNewFlag) sqlcontribution.RecurrenceTypeId.Data = (int)TrlCore_SqlTable_Contribution.enumRecurrenceType.NonRecurring;

            pageGeneral = CreateTabPage("General");
            int i;
            ExtDesk_GroupBox grpbox1, grpbox2, grpbox3;
            string strLabel;

            ExtDesk_Layout Layout = pageGeneral.OpenLayout();
            // Display-only when update is denied, the date is outside the period, the global right
            // is off, or an existing record is already deposited; some controls are reopened
            // further down.
            if (DenyUpdateAccess || DateOutsidePeriod) Layout.DisplayOnly = true;
            Layout.intLabelWidth += 15;
            if (!context.global.AllowUpdate_Contribution) Layout.DisplayOnly = true;
            if (!CreateNewFlag)
            {
                if (sqlcontribution.Deposited.Data) Layout.DisplayOnly = true;
            }
            Layout.y += 5;
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = pageGeneral.OnActivatePage;

            Layout.OpenSection();
            Layout.OpenColumn(100);
            grpbox1 = Layout.OpenGroup();
            // The committee combo exists only for databases with several non-affiliated
            // committees; otherwise ctlCommittee stays null and the limit total uses the logon
            // committee.
            if (context.global.sqldatabasePrimary.MultipleNonAffiliatedCommittees)
            {
                ctlCommittee = Layout.CreateComboBox("Committee", 250, -1, sqlcontribution.CommitteeId);
                CreatePage_General_Committee();
                ctlCommittee.AutoSizeDropDownWidth();
            }
            ctlEvent = Layout.CreateComboBox("Event", 250, -1, sqlcontribution.EventId);
            Load_Events();
            // Subscribed after Load_Events has set the initial selection, so that selection does
            // not run the handler.
            ctlEvent.SelectedIndexChanged += OnSelectedIndexChanged_Event;
            ctlEvent.AutoSizeDropDownWidth();
            strLabel = context.global.GetElectionLabel();
            ctlElection = Layout.CreateComboBox(strLabel, 250, -1, sqlcontribution.ElectionId);

            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.CloseSection();

            Layout.OpenSection();
            Layout.OpenColumn();
            grpbox2 = Layout.OpenGroup();

            Layout.OpenSection(false, false);
            Layout.OpenColumn(100);
            ctlDateReceived = Layout.CreateDateTimePicker("Date Received", 130, sqlcontribution.ContributionDate);
            // A new record's date is moved into the active receipt period: a date before the base
            // date becomes the base date and one after the limit date becomes the limit date; a
            // date inside the period is left alone.
            if (CreateNewFlag)
            {
                if (!context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(sqlcontribution.ContributionDate.Data.Date))
                {
                    if (sqlcontribution.ContributionDate.Data.Date < context.global.sqlcommitteeLogon.ReceiptPeriodBaseDate.Data.Date)
                        sqlcontribution.ContributionDate.Data = context.global.sqlcommitteeLogon.ReceiptPeriodBaseDate.Data.Date;

                    if (sqlcontribution.ContributionDate.Data.Date > context.global.sqlcommitteeLogon.ReceiptPeriodLimitDate.Data.Date)
                        sqlcontribution.ContributionDate.Data = context.global.sqlcommitteeLogon.ReceiptPeriodLimitDate.Data.Date;
                }
            }
            ctlDateReceived.ShowCheckBox = false;
            // Bounds the picker to the receipt period after the clamp, so the starting value lies
            // inside the bounds.
            SetDateBoundsForReceiptPeriod(ctlDateReceived, sqlcontribution.ContributionDate.Data);
            ctlPaymentMethod = Layout.CreateComboBox("Type", 130, -1, sqlcontribution.PaymentMethodId);
            // The payment-count box and its labels start hidden; OnSelectedIndexChanged_Frequency
            // and PrepareControlsAfterBind show them for recurrence ids beyond the first six.
            ctlRecurringFrequency = Layout.CreateComboBox("Recurrence", 130, -1, sqlcontribution.RecurrenceTypeId, false);
            Load_Frequency();
            ctlRecurringFrequency.AutoSizeDropDownWidth();
            ctlRecurringPrefix = Layout.CreateLabel(" for", 25);
            ctlRecurringPrefix.Visible = false;
            ctlRecurringNumberOfPayments = Layout.CreateIntegerBox(null, 35, sqlcontribution.RecurringNumberOfPayments, false);
            ctlRecurringNumberOfPayments.HideControl();
            ctlRecurringSuffix = Layout.CreateLabel(" period(s)", 55);
            ctlRecurringSuffix.Visible = false;
            Layout.NewLine();
            ctlCheckNumber = Layout.CreateTextBox("Check Number", 250, sqlcontribution.CheckNumber);
            ctlAmount = Layout.CreateDecimalBox("Amount", 80, sqlcontribution.Amount, false);
            // A deposited amount is read-only, which also makes ProcessAmount return without
            // recomputing the header amounts.
            if (sqlcontribution.Deposited.Data) ctlAmount.ReadOnly = true;
            ctlAmount.AllowNegative = true;
            // Under ApplMode.Judicial a tax-deductible amount is added, which OnChange_Amount
            // keeps equal to the amount.
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
            {
                ctlAmount_TaxDeductible = Layout.CreateDecimalBox("Tax Deduct Amt", 75, sqlcontribution.AmountTaxDeductible);
                ctlAmount_TaxDeductible.AllowNegative = true;
            }
            Layout.CloseColumn();
            Layout.CloseSection(false, false);

            Layout.OpenSection(false, false);
            Layout.OpenColumn(100);
            ctlMemo = Layout.CreateTextBox("Memo", 250, sqlcontribution.MemoText);
            Layout.CloseColumn();
            Layout.CloseSection(false, false);

            Layout.OpenSection(false, false);
            // PCR fields are created only if ShowPCRFields was set beforehand; otherwise these
            // controls stay null.
            if (ShowPCRFields)
            {
                ctlPCRNumber = Layout.CreateTextBox("PCR Number", 70, sqlcontribution.PCRNumber);
                ctlPCRDate = Layout.CreateTextBox("PCR Date", 70, sqlcontribution.PCRDate);
            }

            Layout.CloseSection(false, false);

            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.CloseSection();

            Layout.OpenSection();
            Layout.OpenColumn();

            // The third group gathers every payment-method-specific control; all are created here
            // and SetByPaymentMethod decides which are visible.
            grpbox3 = Layout.OpenGroup();
            groupboxTypeSpecific = grpbox3;

            Layout.OpenColumn(100);
            ctlNonMonDescription = Layout.CreateTextBox("Description", 250, sqlcontribution.NonMonetaryDescription);
            Layout.CreateLabel("", false);
            ctlNonMonExempt = Layout.CreateCheckBox("Exempt Legal or Accounting", 165, sqlcontribution.ExemptLegalServiceFlag);
            // The same NonMonetaryTypeId binding under two labels, chosen by ApplMode.Judicial.
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
                ctlExpense = Layout.CreateComboBox("InKind Type", 250, -1, null, sqlcontribution.NonMonetaryTypeId);
            else
                ctlExpense = Layout.CreateComboBox("Expense Code", 250, -1, null, sqlcontribution.NonMonetaryTypeId);
            ctlExpense.Sorted = true;
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
            {
                // Quantity box under ApplMode.Judicial; editing it recomputes the amount in
                // OnChange_NonMonetaryQty.
                ctlNonMonetaryDecimal = Layout.CreateDecimalBox_SmartLabel(context.globalLabel.ContributionNonMonetaryDecimal, 150, sqlcontribution.NonMonetaryItemQuantity, 2);
                ctlNonMonetaryDecimal.RegisterTextChanged(OnChange_NonMonetaryQty);
            }
            ctlCreditType = Layout.CreateTextBox("Credit Card Type", 250, sqlcontribution.CreditCardType);
            ctlCreditName = Layout.CreateTextBox("Name on Card", 250, sqlcontribution.NameOnCreditCard);
            ctlTransferInId = Layout.CreateComboBox("Transfer In", 250, 200, sqlcontribution.TransferInId);
            Load_TransferIn();
            Layout.CloseColumn();
            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.CloseSection();

            // Size the groups based on the larger group. Done this way to handle the input of any grp at load and runtime.
            Layout.SyncWidths(grpbox1, grpbox2, grpbox3);

            // An empty election list stops the card with an exception before the election combo is
            // filled.
            if (!(context.global.sqlelection.dtable.Rows.Count > 0)) throw new ExtCore_Exception("- No Elections must have Elections.");
            for (i = 0; i < context.global.sqlelection.dtable.Rows.Count; i++)
            {
                context.global.sqlelection.GetData(i);
                ctlElection.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }
            Load_NonMonetary_Types();
            ctlElection.AutoSizeDropDownWidth();
            // With update rights and an in-period date, check number and memo are reopened; for a
            // deposited existing record the event, election and date received are reopened as
            // well, overriding the display-only layout.
            if (context.global.AllowUpdate_Contribution && !DateOutsidePeriod)
            {
                ctlCheckNumber.ReadOnly = false;
                ctlMemo.ReadOnly = false;
                if (!CreateNewFlag)
                {
                    if (sqlcontribution.Deposited.Data)
                    {
                        ctlEvent.Enabled = true;
                        ctlElection.Enabled = true;
                        ctlDateReceived.ReadOnly = false;
                    }
                }
            }
            // Handlers are attached only after the combos and pickers are filled.
            ctlDateReceived.ValueChanged += OnChange_DateReceived;
            ctlRecurringFrequency.SelectedIndexChanged += OnSelectedIndexChanged_Frequency;
            ctlAmount.RegisterTextChanged(OnChange_Amount);
            if (context.global.DisclosureMode) ctlTransferInId.SelectedIndexChanged += OnSelectedIndexChanged_TransferIn;
        }

        /// <summary>
        /// Adds one item per committee, name as text and id as value, between BeginUpdate and
        /// EndUpdate, with EndUpdate in a finally so it runs even if a row fails.
        /// </summary>
        public void CreatePage_General_Committee()
        {
            ctlCommittee.BeginUpdate();
            try
            {
                for (int i = 0; i < context.global.sqldatabasePrimary.sqlcommittees.dtable.Rows.Count; i++)
                {
                    context.global.sqldatabasePrimary.sqlcommittees.GetData(i);
                    ctlCommittee.Add(context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text, context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data);
                }
            }
            finally { ctlCommittee.EndUpdate(); }
        }

        public void CreatePage_Control()
        {
            pageControl = CreateTabPage("Control");
            pageControl.RegisterIsDataPresent(IsDataPresent_Control);
            pageControl.RegisterBuildPage(CreatePage_Control_BuildPage);
        }

        /// <summary>
        /// Read-only audit page. IsUtc is cleared on DateCreatedUTC before its picker is created,
        /// and Read has already replaced DateCreated with the local-time form of DateCreatedUTC.
        /// </summary>
        public void CreatePage_Control_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout Layout = tabpage.OpenLayout();

            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = pageGeneral.OnActivatePage;
            Layout.y += 5;
            Layout.OpenColumn(120);
            ctlDateCreated = Layout.CreateDateTimePicker_Time("Date Created", 200, sqlcontribution.DateCreated);
            sqlcontribution.DateCreatedUTC.IsUtc = false;
            ctlDateCreatedUTC = Layout.CreateDateTimePicker_Time("Date Created (UTC)", 200, sqlcontribution.DateCreatedUTC);
            if (context.global.Developer)
            {
                ctlMembershipReconciled = Layout.CreateCheckBox("[Internal] Membership reconciliation -- missing membership order created if appropriate", 500, sqlcontribution.MembershipReconciled);
            }
            Layout.CloseColumn();
            tabpage.CloseLayout();
            Layout.BindDisplay();

            // Disables editing for every control on the page; the membership checkbox is
            // re-enabled afterwards for Developer sessions, so this order matters.
            tabpage.DisableEditOperations();

            if (context.global.Developer) ctlMembershipReconciled.Enabled = true;
        }

        /// <summary>
        /// Fills the bundler combo with (none) as id 0, then each lobbyist's full name with its
        /// voter id, and selects (none); Update_Before turns a modified 0 into null.
        /// </summary>
        public void CreatePage_General_Lobbyist()
        {
            if (ctlF3LBundler != null)
            {
                TrlCore_SqlTable_Lobbyist sqllobbyist = context.global.sqllobbyist;

                ctlF3LBundler.BeginUpdate();
                try
                {
                    ctlF3LBundler.Add("(none)", 0);
                    for (var i = 0; i < sqllobbyist.dtable.Rows.Count; i++)
                    {
                        sqllobbyist.GetData(i);
                        ctlF3LBundler.Add(sqllobbyist.sqlvoter.GetFullName(),
                            sqllobbyist.VoterId.Data);
                    }
                }
                finally { ctlF3LBundler.EndUpdate(); }
                ctlF3LBundler.SelectedIndex = 0;
            }
        }

        public void CreatePage_Match()
        {
            pageMatch = CreateTabPage("Match");
            pageMatch.RegisterIsDataPresent(IsDataPresent_Match);
            pageMatch.RegisterBuildPage(CreatePage_Match_BuildPage);
        }

        /// <summary>
        /// Same adoption pattern as the allocation grid, but this grid loads its own rows here.
        /// </summary>
        public void CreatePage_Match_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridContributionMatch = new TrlDesk_DataGridUnit_ContributionMatch(context);
            gridContributionMatch.sqlcontributionmatch = sqlcontributionmatch;
            gridContributionMatch.sqlcontribution = sqlcontribution;
            gridContributionMatch.ctlAmountAfterRefunds = ctlAmountAfterRefunds;
            gridContributionMatch.Size = new Size(TabControl.Width - 10, TabControl.Height - 30);
            gridContributionMatch.PrepareBase();
            gridContributionMatch.LocationId = (int)ExtCore_Enum_Window.Data_Match;
            gridContributionMatch.Prepare();
            gridContributionMatch.InheritReadOnlyState(DenyUpdateAccess);
            sqlcontributionmatch = gridContributionMatch.sqlcontributionmatch;

            // After LoadData the adopted table holds the grid's rows, which IsDataPresent_Match
            // then counts.
            gridContributionMatch.LoadData();

            sqlcontributionmatch.NeedIdentityColumnUpdated = true;

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;

            Layout.OpenColumn();

            Layout.PlaceControl(gridContributionMatch);
            gridContributionMatch.PrepareAfter();
            gridContributionMatch.AnchorAllSides();
            gridContributionMatch.RegisterUpdateOccurred(UpdateOccurred_Match);

            Layout.CloseColumn();

            tabpage.CloseLayout();
            Layout.BindDisplay();

            SetEnableState_Disclosure();

            if (DenyUpdateAccess) tabpage.DisableEditOperations();
        }

        public void CreatePage_Memorial()
        {
            pageMemorial = CreateTabPage("Memory/Honor");
            pageMemorial.RegisterIsDataPresent(IsDataPresent_Memorial);
            pageMemorial.RegisterBuildPage(CreatePage_Memorial_BuildPage);
        }

        /// <summary>
        /// Memorial types start with a blank entry of id 0, which Update_Before stores as null.
        /// </summary>
        public void CreatePage_Memorial_BuildPage(ExtDesk_TabPage tabpage)
        {
            int i;

            TrlCore_SqlTable_MemorialType sqlmemorialtype = sqlcontribution.sqldatabase.sqlmemorialtype;

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;
            Layout.y += 5;
            Layout.OpenColumn();
            Layout.OpenGroup("Memorial/Honorarium Information");
            Layout.CreateLabel("This contribution was given ", 145, false);
            ctlMemorialType = Layout.CreateComboBox(null, 120, 255, sqlcontribution.MemorialTypeId, false);
            Layout.CreateLabel(" :", true);
            Layout.NewHalfLine();
            Layout.x += 40;
            ctlMemorialPerson = Layout.CreateTextBox(null, 300, sqlcontribution.MemorialPerson, true, 60);
            ctlMemorialPerson.Multiline = true;
            ctlMemorialPerson.WordWrap = true;
            Layout.CloseGroup();
            Layout.OpenColumn();
            tabpage.CloseLayout();

            ctlMemorialType.Add("", 0);
            for (i = 0; i < sqlmemorialtype.dtable.Rows.Count; i++)
            {
                sqlmemorialtype.GetData(i);
                ctlMemorialType.Add(sqlmemorialtype.Description.Text, sqlmemorialtype.MemorialTypeId.Data);
            }
            Layout.BindDisplay();
            SetEnableState_Disclosure();
            ctlMemorialType.SelectedIndexChanged += OnSelectedIndexChanged_MemorialType;
            // While the multiline person box has focus the form's AcceptButton is cleared, so
            // Enter stays in the text instead of triggering Save and Close; leaving the box
            // restores it.
            ctlMemorialPerson.RegisterEnter(OnEnter_MemorialPerson);
            ctlMemorialPerson.RegisterLeave(OnLeave_MemorialPerson);

            if (DenyUpdateAccess) tabpage.DisableEditOperations();
        }

        public void CreatePage_Other()
        {
            pageOther = CreateTabPage("Other");
            CreatePage_Other_BuildPage(pageOther);
        }

        /// <summary>
        /// Other tab, built immediately; its fields are display-only when update is denied or the
        /// date is outside the period.
        /// </summary>
        public void CreatePage_Other_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;
            if (DenyUpdateAccess || DateOutsidePeriod) Layout.DisplayOnly = true;
            Layout.y += 5;
            Layout.OpenColumn();
            Layout.OpenGroup();
            ctlAnonymous = Layout.CreateCheckBox("Anonymous", 120, sqlcontribution.Anonymous);

            // Thank you letter and thank you phone call may be un-checked by everyone.
            {
                // The layout's display-only state is saved, forced off for the thank-you fields
                // and then restored, so the fields after them still follow it.
                bool sav = Layout.DisplayOnly;
                Layout.DisplayOnly = false;
                ctlThankYouSent = Layout.CreateCheckBox("Thank You Sent", 120, sqlcontribution.ThankYouLetterSent, false);
                ctlThankyouDate = Layout.CreateDateTimePicker("Date Thanked", 120, sqlcontribution.ThankYouLetterSentDate);
                Layout.y -= 5;
                ctlThankYouCall = Layout.CreateCheckBox("Thank You Called", 120, sqlcontribution.ThankYouPhoneCallCompleted);
                Layout.DisplayOnly = sav;
            }

            ctlBatchCode = Layout.CreateTextBox("Batch Code", 250, sqlcontribution.BatchCode);
            // Deposit date is shown read-only here; SetByPaymentMethod and OnChange_DateReceived
            // set it for non-monetary contributions.
            ctlDepositDate = Layout.CreateTextBox("Date deposited", 70, sqlcontribution.DepositDate);
            ctlDepositDate.ReadOnly = true;
            ctlUser001 = Layout.CreateTextBox_SmartLabel(context.globalLabel.Contribution_User001, 250, sqlcontribution.User001);
            ctlDecimal1 = Layout.CreateDecimalBox_SmartLabel(context.globalLabel.Contribution_User_Dec1, 100, sqlcontribution.UserDecimal1, 2);
            Layout.CloseGroup();
            Layout.OpenColumn();
            tabpage.CloseLayout();
            Layout.BindDisplay();

            SetEnableState_Disclosure();
        }

        public void CreatePage_Refund()
        {
            pageRefund = CreateTabPage("Refund");
            pageRefund.RegisterIsDataPresent(IsDataPresent_Refund);
            pageRefund.RegisterBuildPage(CreatePage_Refund_BuildPage);
        }

        /// <summary>
        /// The refund grid gets the header refunds and net controls so it can update them, and the
        /// card adopts the grid's refund table, so IsDataPresent_Refund counts the grid's rows from
        /// then on.
        /// </summary>
        public void CreatePage_Refund_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridContributionRefund = new TrlDesk_DataGridUnit_ContributionRefund(context);
            gridContributionRefund.sqlcontribution = sqlcontribution;
            gridContributionRefund.sqlvoter = sqlvoter;
            gridContributionRefund.ctlRefunds = ctlRefunds;
            gridContributionRefund.ctlAmountAfterRefunds = ctlAmountAfterRefunds;
            gridContributionRefund.Size = new Size(TabControl.Width - 10, TabControl.Height - 30);
            gridContributionRefund.PrepareBase();
            gridContributionRefund.LocationId = (int)ExtCore_Enum_Window.Data_Refund;
            gridContributionRefund.Prepare();
            gridContributionRefund.InheritReadOnlyState(DenyUpdateAccess);
            sqlcontributionrefund = gridContributionRefund.sqlcontributionrefund;
            gridContributionRefund.LoadData();

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;

            Layout.OpenColumn();
            Layout.PlaceControl(gridContributionRefund);
            gridContributionRefund.PrepareAfter();
            gridContributionRefund.AnchorAllSides();
            gridContributionRefund.RegisterUpdateOccurred(UpdateOccurred);
            Layout.CloseColumn();
            tabpage.CloseLayout();
            Layout.BindDisplay();

            // Refund editing is also disabled for new records and for contributions not yet
            // deposited, on top of DenyUpdateAccess.
            bool dpo = DenyUpdateAccess;
            if (CreateNewFlag)
                dpo = true;
            else
            {
                if (!sqlcontribution.Deposited.Data)
                    dpo = true;
            }
            if (dpo) tabpage.DisableEditOperations();
        }

        public void CreatePage_SoftCredit()
        {
            pageSoftCredit = CreateTabPage("Soft Credit");
            pageSoftCredit.RegisterIsDataPresent(IsDataPresent_SoftCredit);
            pageSoftCredit.RegisterBuildPage(CreatePage_SoftCredit_BuildPage);
        }

        /// <summary>
        /// Same adoption pattern; afterwards sqlsoftcredit refers to the grid's table.
        /// </summary>
        public void CreatePage_SoftCredit_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridContributionSoftCredit = new TrlDesk_DataGridUnit_ContributionSoftCredit(context);
            gridContributionSoftCredit.sqlsoftcredit = sqlsoftcredit;
            gridContributionSoftCredit.sqlcontribution = sqlcontribution;
            gridContributionSoftCredit.ctlAmountAfterRefunds = ctlAmountAfterRefunds;
            gridContributionSoftCredit.Size = new Size(TabControl.Width - 10, TabControl.Height - 30);
            gridContributionSoftCredit.PrepareBase();
            gridContributionSoftCredit.LocationId = (int)ExtCore_Enum_Window.Data_SoftCredit;
            gridContributionSoftCredit.Prepare();
            gridContributionSoftCredit.InheritReadOnlyState(DenyUpdateAccess);
            sqlsoftcredit = gridContributionSoftCredit.sqlsoftcredit;
            gridContributionSoftCredit.LoadData();
            sqlsoftcredit.NeedIdentityColumnUpdated = true;

            ExtDesk_Layout Layout = tabpage.OpenLayout();
            Layout.EventHandler_Activity = ActionActivity;
            Layout.EventHandler_ActivatePage = tabpage.OnActivatePage;

            Layout.OpenColumn();
            Layout.PlaceControl(gridContributionSoftCredit);
            gridContributionSoftCredit.PrepareAfter();
            gridContributionSoftCredit.AnchorAllSides();
            gridContributionSoftCredit.RegisterUpdateOccurred(UpdateOccurred_SoftCredit);
            Layout.CloseColumn();

            tabpage.CloseLayout();
            Layout.BindDisplay();
            SetEnableState_Disclosure();
            // Tab redraw happens through UpdateOccurred_SoftCredit when the grid reports a change.
            if (DenyUpdateAccess) tabpage.DisableEditOperations();
        }

        /// <summary>
        /// Acts only in Developer sessions and skips every page not created yet; the refund,
        /// soft-credit and control pages are not touched.
        /// </summary>
        public void DisableTabs()
        {
            if (!context.global.Developer) return;
            if (pageDisclosure != null) pageDisclosure.DisableEditOperations();
            if (pageFund != null) pageFund.DisableEditOperations();
            if (pageGeneral != null) pageGeneral.DisableEditOperations();
            if (pageGateway != null) pageGateway.DisableEditOperations();
            if (pageMatch != null) pageMatch.DisableEditOperations();
            if (pageMemorial != null) pageMemorial.DisableEditOperations();
            if (pageNotify != null) pageNotify.DisableEditOperations();
            if (pageOther != null) pageOther.DisableEditOperations();
        }

        /// <summary>
        /// A zero amount prompts the user with Cancel as the default; choosing Cancel switches to
        /// the General tab and focuses the amount box.
        /// </summary>
        public override bool ErrorsFound()
        {
            DialogResult dlgrslt;

            if (ctlAmount.Data == 0)
            {
                dlgrslt = MessageBox.Show("Amount is zero. Please enter a positive contribution amount.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dlgrslt == DialogResult.Cancel)
                {
                    TabControl.SelectedTab = pageGeneral;
                    ctlAmount.Focus();
                    return false;
                }
            }
            return false;
        }

        public bool HasPartners()
        {
            return false;
        }

        /// <summary>
        /// Looks up a row for this contribution id among sqlpledgecontribution's loaded rows.
        /// </summary>
        public bool HasPledge()
        {
            sqlpledgecontribution.FindRow(sqlpledgecontribution.ContributionId, sqlcontribution.ContributionId.Data);
            if (sqlpledgecontribution.drow == null) return false;
            return true;
        }

        /// <summary>
        /// Counts refund rows in the database for this id rather than in the loaded table, so
        /// unsaved grid edits are not counted.
        /// </summary>
        public bool HasRefunds()
        {
            TrlCore_SqlTable_ContributionRefund sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionRefundId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionId);
            sqlcontributionrefund.AltWhere(sqlcontributionrefund.ContributionId, "=", sqlcontribution.ContributionId.Data);
            int count = sqlcontributionrefund.GetCount();
            if (count != 0) return true;
            return false;
        }

        /// <summary>
        /// True when any stored contribution has ReturnedCheckContributionId equal to intId; the
        /// local table shadows the card's field.
        /// </summary>
        public bool HasReturnedCheck(int intId)
        {
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution.SelectColumn(sqlcontribution.ReturnedCheck);
            sqlcontribution.AltWhere(sqlcontribution.ReturnedCheckContributionId, "=", intId);
            if (sqlcontribution.GetCount() > 0) return true;
            return false;
        }

        /// <summary>
        /// Sets ShowPCRFields when the logon committee's OfficeSought is one of the listed ids and
        /// its trimmed, upper-cased state is MN; it does not clear the flag otherwise.
        /// </summary>
        public void IfStatePCR()
        {
            // Refreshes the logon committee before its state and office are read.
            context.global.GetLogonCommittee();

            string strTemp;

            strTemp = context.global.sqlcommitteeLogon.State.Text;
            strTemp = strTemp.Trim();
            strTemp = strTemp.ToUpper();
            switch (context.global.sqlcommitteeLogon.OfficeSought.Data)
            {
                // Minnesota Constitutional Office  - PCR
                case 10520:  // Governor 
                case 10523:  // Lieutenant Governor 
                case 10524:  // Secretary of State 
                case 10530:  // Minnesota Supreme Court Chief Justice 
                case 10531:  // Minnesota Supreme Court Associate Justice
                case 10532:  // Court of Appeals Chief Judge
                case 10533:  // Court of Appeals Associate Judge
                case 10536:  // State Auditor 
                case 11468:  // Secretary of the District Court 
                case 11470:  // County Attorney 
                case 11471:  // New Hope Mayor
                case 11472:  // New Hope District Court Judge
                case 11473:  // New Hope District Court Judge
                case 43311:  // Associate Justice, Supreme Court
                case 44114:  // Chief Justice, Supreme Court
                    if (strTemp == "MN") ShowPCRFields = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the earmark and partners tabs take part in inserts, each before the base handler.
        /// </summary>
        public override void Insert_After(ExtCore_SqlConn sqlconn)
        {
            if (pageEarmark != null)
                pageEarmark.Insert_After(sqlconn);
            if (pagePartners != null)
                pagePartners.Insert_After(sqlconn);

            base.Insert_After(sqlconn);
        }

        /// <summary>
        /// In disclosure mode the owner table's current row becomes the caller row before the base
        /// after-commit work runs.
        /// </summary>
        public override void Insert_AfterTransactionCommitted()
        {
            if (context.global.DisclosureMode)
            {
                if (sqlcontributionOwner != null)
                    base.CallerDataRow = sqlcontributionOwner.drow;
            }

            if (pageEarmark != null)
                pageEarmark.Insert_AfterTransactionCommitted();

            if (pagePartners != null)
                pagePartners.Insert_AfterTransactionCommitted();

            base.Insert_AfterTransactionCommitted();
        }

        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            if (pageEarmark != null)
                pageEarmark.Insert_Before(sqlconn);
            if (pagePartners != null)
                pagePartners.Insert_Before(sqlconn);

            base.Insert_Before(sqlconn);
        }

        public bool IsDataPresent_Allocate()
        {
            if (sqlcontributionallocation.dtable.ActiveRowCount != 0)
                return true;
            return false;
        }

        /// <summary>
        /// The Control tab counts as having data once DateCreated holds a value.
        /// </summary>
        public bool IsDataPresent_Control()
        {
            if (!sqlcontribution.DateCreated.NullValue)
                return true;
            return false;
        }

        /// <summary>
        /// A customer reference showing "0" is blanked without marking the field modified so it
        /// does not count as data, and the finally block puts "0" back even if the check throws.
        /// </summary>
        public bool IsDataPresent_Gateway()
        {
            bool flg;
            bool blnSafety_CleanupCustomerRef = false;

            try
            {
                if (ctlCustomerReference != null)
                {
                    if (ctlCustomerReference.Text == "0")
                    {
                        ctlCustomerReference.AssignWithoutSettingModifiedFlag("");
                        blnSafety_CleanupCustomerRef = true;
                    }
                }
                flg = ExtDesk_Control_Util.IsDataPresent(pageGateway.Controls);
            }
            finally
            {
                if (ctlCustomerReference != null)
                {
                    if (blnSafety_CleanupCustomerRef) ctlCustomerReference.AssignWithoutSettingModifiedFlag("0");
                }
            }

            return flg;
        }

        public bool IsDataPresent_Match()
        {
            if (sqlcontributionmatch.dtable.ActiveRowCount != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Before the page is built, checks the bound MemorialTypeId and MemorialPerson columns;
        /// afterwards, the page's controls.
        /// </summary>
        public bool IsDataPresent_Memorial()
        {
            bool blnTemp;

            if (pageMemorial.PageBuilt)
            {
                blnTemp = ExtDesk_Control_Util.IsDataPresent(pageMemorial.Controls);
            }
            else
            {
                ExtCore_ArrayList arrcolumn = new ExtCore_ArrayList(context);
                arrcolumn.Add(sqlcontribution.MemorialTypeId);
                arrcolumn.Add(sqlcontribution.MemorialPerson);

                blnTemp = sqlcontribution.IsDataPresent(arrcolumn);
            }

            return blnTemp;
        }

        public bool IsDataPresent_Refund()
        {
            if (sqlcontributionrefund.dtable.ActiveRowCount != 0)
                return true;
            return false;
        }

        public bool IsDataPresent_SoftCredit()
        {
            if (sqlsoftcredit.dtable.ActiveRowCount != 0)
                return true;

            return false;
        }

        public void Load_AccountTypesFec()
        {
            int i;
            for (i = 0; i < context.global.sqlaccounttypefec.dtable.Rows.Count; i++)
            {
                context.global.sqlaccounttypefec.GetData(i);
                ctlAccountTypesFec.
                    Add(context.global.sqlaccounttypefec.AccountFECType.Text, context.global.sqlaccounttypefec.AccountFECTypeId.Data);

            }
        }

        /// <summary>
        /// Adds (none) as 0 and (refresh list) as -1, then each event that is an accounting event
        /// and not hidden; the contribution's current event is added regardless of those flags so
        /// it can still be displayed.
        /// </summary>
        public void Load_Events()
        {
            ctlEvent.BeginUpdate();
            try
            {
                ctlEvent.Add("(none)", 0);
                ctlEvent.Add("(refresh list)", -1);

                // Called here without an argument; OnSelectedIndexChanged_Event calls
                // GetEvents(true) before reloading.
                context.global.GetEvents();
                for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
                {
                    context.global.sqlevent.GetData(i);
                    if (sqlcontribution.EventId.Data == context.global.sqlevent.EventId.Data)
                        ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
                    else
                        if (context.global.sqlevent.AccountingEvent.Data && !context.global.sqlevent.Hide.Data)
                        ctlEvent.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
                }
            }
            finally { ctlEvent.EndUpdate(); }
            ctlEvent.SelectedIndex = 0;
        }

        /// <summary>
        /// Disabled recurrence types are skipped unless they equal the contribution's current type.
        /// </summary>
        public void Load_Frequency()
        {
            TrlCore_SqlTable_RecurrenceType sqlrecurrencetype = context.global.sqlrecurrencetype;

            for (int i = 0; i < sqlrecurrencetype.dtable.Rows.Count; i++)
            {
                sqlrecurrencetype.GetData(i);
                if (sqlrecurrencetype.RecurrenceTypeId.Data != sqlcontribution.RecurrenceTypeId.Data && sqlrecurrencetype.Enabled.Data == false) continue;
                ctlRecurringFrequency.Add(sqlrecurrencetype.DescriptionDefault.Text, sqlrecurrencetype.RecurrenceTypeId.Data);
            }
        }

        /// <summary>
        /// Adds every non-monetary type; ctlExpense is sorted, so display order follows the text.
        /// </summary>
        public void Load_NonMonetary_Types()
        {
            int i;

            TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype = sqlcontribution.sqldatabase.sqlnonmonetarytype;

            for (i = 0; i < sqlnonmonetarytype.dtable.Rows.Count; i++)
            {
                sqlnonmonetarytype.GetData(i);
                ctlExpense.Add(sqlnonmonetarytype.Description.Text, sqlnonmonetarytype.NonMonetaryTypeId.Data);
            }
        }

        /// <summary>
        /// Labels each transfer-in with the transferer's committee name, or first and last name
        /// when that is empty, plus the amount in currency format. Example: no committee name,
        /// first name A, last name B and amount 250 give "A B $250.00" under a US culture.
        /// </summary>
        public void Load_TransferIn()
        {
            string strTransfererName = "";

            for (int i = 0; i < context.global.sqltransferin.dtable.Rows.Count; i++)
            {
                context.global.sqltransferin.GetData(i);
                context.global.sqltransferer.FindTransferer(context.global.sqltransferin.TransfererId.Data);
                if (context.global.sqltransferer.CommitteeName.Text != "") strTransfererName = context.global.sqltransferer.CommitteeName.Text;
                else strTransfererName =
                        context.global.sqltransferer.FirstName.Text + " " + context.global.sqltransferer.LastName.Text;
                ctlTransferInId.Add(strTransfererName + " " + context.global.sqltransferin.Amount.Data.ToString("c"),
                    context.global.sqltransferin.TransferInId.Data);
            }
        }

        public override void OnActivated_User(object sender, EventArgs eventargs)
        {
            ctlDateReceived.Focus();
        }


        /// <summary>
        /// Keeps derived values in step with the amount. In disclosure mode the existing refund
        /// difference is carried over: amount 100 with net 80 implies 20 refunded, so a new amount
        /// of 150 gives net 130. The disclosure tabs that exist are then told the new amount.
        /// </summary>
        public void OnChange_Amount(object sender, EventArgs eventargs)
        {
            // Under ApplMode.Judicial the tax-deductible amount follows the amount.
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
                ctlAmount_TaxDeductible.Assign(ctlAmount.Data);

            if (context.global.DisclosureMode)
            {
                if (fecScheduleA != null)
                {
                    fecScheduleAItem.SetAmount(ctlAmount.Data);

                    // update Amount after refunds
                    decimal refund;

                    refund = sqlcontribution.Amount.Data - sqlcontribution.AmountAfterRefunds.Data;
                    sqlcontribution.Amount.Data = ctlAmount.Data;
                    sqlcontribution.AmountAfterRefunds.Data = sqlcontribution.Amount.Data - refund;
                }
                if (pageChargeback != null) pageChargeback.OnAmountChanged(ctlAmount.Data);
                if (pageEarmark != null) pageEarmark.OnAmountChanged(ctlAmount.Data);
                if (pageReattribution != null) pageReattribution.OnAmountChanged(ctlAmount.Data);
                if (pageRedesignation != null) pageRedesignation.OnAmountChanged(ctlAmount.Data);
                if (pagePartners != null) pagePartners.OnAmountChanged(ctlAmount.Data);
            }
        }

        /// <summary>
        /// For non-monetary contributions the deposit date follows the date received; other types
        /// return early. On an existing record SetData writes the value into the current data row.
        /// </summary>
        public void OnChange_DateReceived(object sender, EventArgs eventargs)
        {
            int intTemp;

            intTemp = ctlPaymentMethod.GetId();
            if (intTemp != (int)TrlCore_Enum_PaymentMethod.NonMonetary) return;

            sqlcontribution.DepositDate.Data = ctlDateReceived.Value;
            if (UpdateExistingRecord) sqlcontribution.SetData();
        }

        /// <summary>
        /// Under ApplMode.Judicial only: amount = value per unit of the selected type × quantity,
        /// and the net amount follows. Example: 40 per unit × 2.5 = 100. No selection does nothing;
        /// an id missing from the type table throws.
        /// </summary>
        public void OnChange_NonMonetaryQty(object sender, EventArgs eventargs)
        {
            int intId;
            TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype = sqlcontribution.sqldatabase.sqlnonmonetarytype;

            if (ctlExpense.SelectedIndex == -1) return;

            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
            {
                intId = ctlExpense.GetId();
                sqlnonmonetarytype.FindRow(intId);
                if (sqlnonmonetarytype.drow == null) throw new ExtCore_Exception();

                ctlAmount.Assign(sqlnonmonetarytype.ValuePerUnitOfMeasure.Data * ctlNonMonetaryDecimal.Data);
                ctlAmountAfterRefunds.Assign(ctlAmount.Data);
            }
        }

        public void OnCheck_F3LBundle_Flag(object sender, EventArgs eventargs)
        {
            SetF3LBundleComboBoxState();
        }

        /// <summary>
        /// Opens the voter search, prefilled with a name for an existing record. On OK the card's
        /// sqlvoter is replaced and the header labels refreshed, so ActionApply copies that voter's
        /// contact id into a new contribution; FreeResources runs in the finally, including on
        /// Cancel.
        /// </summary>
        public void OnClick_Find(object sender, EventArgs eventargs)
        {
            TrlDesk_Compact_FindVoter formFind;

            formFind = new TrlDesk_Compact_FindVoter(context, this);

            if (!CreateNewFlag)
            {
                formFind.StrFirstName = sqlsoftcredit.sqlvoter.FirstName.Text;
                formFind.StrLastName = sqlsoftcredit.sqlvoter.LastName.Text;
            }

            formFind.LaunchAsModalDialog();

            try
            {
                if (formFind.DialogResult == DialogResult.Cancel) return;

                sqlvoter = formFind.sqlvoter;
                ctlName.Text = sqlvoter.GetFullName();
                ctlAddress.Text = sqlvoter.sqladdressHome.GetDescription_AddressBlock();
            }
            finally
            {
                formFind.FreeResources();
            }
        }

        /// <summary>
        /// Same checks as ActionRedesignation, except that the deposited-only rule has no
        /// FlgAllowNonMonRedesigReattrib exception here.
        /// </summary>
        public void OnClick_Reattribute(object sender, EventArgs evArgs)
        {
            if (sqlcontribution.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Contribution created to reattributed");
                return;
            }

            if (!sqlcontribution.Deposited.Data)
            {
                MessageBox.Show("Only deposited contributions can be reattributed");
                return;
            }

            if (HasReturnedCheck(sqlcontribution.ContributionId.Data))
            {
                MessageBox.Show("This contribution has a returned check against it and can not be reattributed");
                return;
            }

            compactReattribution = new TrlDesk_Compact_CtrReattributionNewLogic(context, formContainer);
            compactReattribution.sqlcontribution = sqlcontribution;
            if (cardVoter != null) compactReattribution.FormCardVoterContributionSource = cardVoter;
            else if (listContribution != null) compactReattribution.FormListContribution = listContribution;

            compactReattribution.LaunchAsModalDialog();

            compactReattribution.FreeResources();
        }

        /// <summary>
        /// Exceptions from the redesignation go to the common handler, except during a shutdown
        /// after a failed reconnect, where they are rethrown.
        /// </summary>
        public void OnClick_Redesignate(object sender, EventArgs evArgs)
        {
            try
            {
                ActionRedesignation();
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        /// <summary>
        /// Needs a loaded, deposited row with no returned check against it yet; the dialog may then
        /// add a returned-check contribution.
        /// </summary>
        public void OnClick_ReturnedCheck(object sender, EventArgs evArgs)
        {
            if (sqlcontribution.dtable.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No Contribution created to return");
                return;
            }

            if (!sqlcontribution.Deposited.Data)
            {
                MessageBox.Show("Only deposited contributions can be returned");
                return;
            }

            if (HasReturnedCheck(sqlcontribution.ContributionId.Data))
            {
                MessageBox.Show("This contribution already has a returned check against it and can not be returned again");
                return;
            }

            compactReturnedCheck = new TrlDesk_Compact_CtrReturnedCheckNewLogic(context, this);
            compactReturnedCheck.sqlcontribution = sqlcontribution;

            compactReturnedCheck.LaunchAsModalDialog();

            // Console trace of the dialog's result and of which opener is present.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - formCompactReturnedCheckNewLogic.flgRecordAdded = " + compactReturnedCheck.FlgRecordAdded.ToString());
            if (listContribution != null) ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " ctr list not null");
            else ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " ctr list --IS-- null");

            // The new row goes to the voter card's grid when present, otherwise to the
            // contribution list, and only when the dialog reports that a record was added.
            if (cardVoter != null && compactReturnedCheck.FlgRecordAdded) cardVoter.Datagridunitcontribution.AddRowFromMemory(compactReturnedCheck.sqlcontributionnew);
            else if (listContribution != null && compactReturnedCheck.FlgRecordAdded) listContribution.AddRowFromMemory(compactReturnedCheck.sqlcontributionnew, sqlvoter, ctlCommittee.GetText());

            compactReturnedCheck.FreeResources();
        }

        public void OnEnter_MemorialPerson(object sender, EventArgs eventargs)
        {
            formContainer.AcceptButton = null;
        }

        public void OnLeave_Amount(object sender, EventArgs eventargs)
        {
            ProcessAmount();

            if (CheckContributionLimits())
            {
            }
        }

        public void OnLeave_MemorialPerson(object sender, EventArgs eventargs)
        {
            formContainer.AcceptButton = Button_SaveAndClose;
        }

        /// <summary>
        /// Only the card's own contribution table is accepted; any other table throws before the
        /// creation is signalled.
        /// </summary>
        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable)
        {
            if (sqltable != sqlcontribution) throw new ExtCore_Exception();

            SignalRecordCreated(sqlconn, sqlcontribution, null);
        }

        /// <summary>
        /// Choosing (refresh list), id -1, clears the combo, reloads events with GetEvents(true),
        /// refills it, selects (none) and tells the user; a cleared selection is ignored.
        /// </summary>
        public void OnSelectedIndexChanged_Event(object sender, EventArgs evArgs)
        {
            if (ctlEvent.SelectedIndex == -1) return;
            if (ctlEvent.GetId() == -1)
            {
                ctlEvent.Items.Clear();
                context.global.GetEvents(true);
                Load_Events();
                ctlEvent.SelectedIndex = 0;
                MessageBox.Show("The events list has been refreshed.");
            }
        }

        /// <summary>
        /// Ids from NonRecurring to NonRecurring + 5 hide the payment count and its labels; any
        /// other id shows them. PrepareControlsAfterBind applies the same rule to the bound value.
        /// </summary>
        public void OnSelectedIndexChanged_Frequency(object sender, EventArgs evArgs)
        {
            int intFreq;

            intFreq = ctlRecurringFrequency.GetId();
            if (intFreq >= (int)TrlCore_SqlTable_Contribution.enumRecurrenceType.NonRecurring && intFreq <= (int)TrlCore_SqlTable_Contribution.enumRecurrenceType.NonRecurring + 5)
            {
                ctlRecurringNumberOfPayments.HideControl();
                ctlRecurringPrefix.Visible = false;
                ctlRecurringSuffix.Visible = false;
            }
            else
            {
                ctlRecurringNumberOfPayments.ShowControl();
                ctlRecurringPrefix.Visible = true;
                ctlRecurringSuffix.Visible = true;
            }
        }

        /// <summary>
        /// Clears the memorial person text when the selected id is -1.
        /// </summary>
        public void OnSelectedIndexChanged_MemorialType(object sender, EventArgs evArgs)
        {
            int intTemp;

            intTemp = ctlMemorialType.GetId();
            if (intTemp == -1) ctlMemorialPerson.ModifyText("");
        }

        /// <summary>
        /// Disclosure mode only: stores the chosen id, reads that transfer-in row with its
        /// transferer, copies the selected columns into the joined tables on sqlcontribution, and
        /// relabels both schedule items; fecScheduleATransferIn is created by the payment-type
        /// logic when the method is TransferIn.
        /// </summary>
        public void OnSelectedIndexChanged_TransferIn(object sender, EventArgs eventargs)
        {
            if (context.global.DisclosureMode)
            {
                sqlcontribution.TransferInId.Data = ctlTransferInId.GetId();

                TrlCore_SqlTable_TransferIn sqltransferin = new TrlCore_SqlTable_TransferIn(context);
                sqltransferin.JoinOuter_Transferer();
                sqltransferin.SelectColumn(sqltransferin.TransferInId);
                sqltransferin.SelectColumn(sqltransferin.TransferDate);
                sqltransferin.SelectColumn(sqltransferin.Amount);
                sqltransferin.SelectColumn(sqltransferin.ElectionId);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.CommitteeName);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.LastName);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.FirstName);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street2);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.City);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.State);
                sqltransferin.SelectColumn(sqltransferin.sqltransferer.ZipCode);

                sqltransferin.SqlRead(null, sqlcontribution.TransferInId.Data);

                sqlcontribution.sqltransferin.CopySelected(sqltransferin, true);
                sqlcontribution.sqltransferin.sqltransferer.CopySelected(sqltransferin.sqltransferer, true);

                fecScheduleAItem.SetLabels(sqlcontribution);
                fecScheduleATransferIn.SetLabels(sqlcontribution.sqltransferin);
            }
        }

        /// <summary>
        /// Re-lays out the type-specific fields, then in disclosure mode keeps the schedule panels
        /// in step with the payment method.
        /// </summary>
        public void OnSelectedIndexChanged_Type(object sender, EventArgs eventargs)
        {
            SetByPaymentMethod();

            if (context.global.DisclosureMode)
            {
                sqlcontribution.PaymentMethodId.Data = ctlPaymentMethod.GetId();

                // Switching to TransferIn creates a transfer-in schedule item, adds it to schedule
                // A and moves the contribution item just below it.
                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.TransferIn)
                {
                    fecScheduleATransferIn = new TrlDesk_Panel_FecScheduleAItem(context);
                    fecScheduleATransferIn.Prepare();
                    fecScheduleATransferIn.SetLabels(sqlcontribution.sqltransferin);

                    fecScheduleA.Controls.Add(fecScheduleATransferIn);
                    fecScheduleAItem.Top = fecScheduleATransferIn.Bottom + 5;
                }
                else
                {
                    // Leaving TransferIn with a stored transfer id nulls the id, clears the combo
                    // without firing its handler, resets the joined transfer-in and transferer
                    // tables, and removes the extra item after moving the contribution item back
                    // to the top.
                    if (sqlcontribution.TransferInId.Data != 0)
                    {
                        sqlcontribution.TransferInId.NullValue = true;
                        ctlTransferInId.SetIndex_Id_WithoutFiringEvents(-1);
                        sqlcontribution.sqltransferin.SqlInitialize();
                        sqlcontribution.sqltransferin.sqltransferer.SqlInitialize();

                        fecScheduleAItem.Top = 0;
                        fecScheduleA.Controls.Remove(fecScheduleATransferIn);
                    }
                }
                fecScheduleAItem.SetLabels(sqlcontribution);
            }
        }

        /// <summary>
        /// Builds the header and all tabs in a fixed order; the later steps depend on controls and
        /// flags set by the earlier ones.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {
            AutoAccept = true;
            AcceptButton = Button_SaveAndClose;

            // The receipt-period check runs first because DateOutsidePeriod must be set before the
            // page builders read it.
            if (!CreateNewFlag)
            {
                if (!context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod(sqlcontribution.ContributionDate.Data))
                {
                    Layout.DisplayOnly = true;
                    DateOutsidePeriod = true;
                    DisableDeleteButton();
                }
            }

            SetSizeAbsolute(840, 560);

            SupportsResizing = true;
            Panel_General.Height = 110;
            Text = "Contribution";

            Layout.EventHandler_Activity = ActionActivity;

            Layout.OpenSection();
            Layout.OpenColumn();
            ExtDesk_GroupBox grp1 = Layout.OpenGroup(); // initialized to bring scope outside brackets
            // Name and address labels fill the first header group; the amount summary fills the
            // second.
            ctlName = Layout.CreateLabel("", 200, true);
            ctlName.SetFontBold();
            Layout.x += 10;
            ctlAddress = Layout.CreateLabel("", 190, 50);
            Layout.NewLine();
            Layout.CloseGroup();
            Layout.CloseColumn();

            Layout.OpenColumn(90);
            ExtDesk_GroupBox grp2 = Layout.OpenGroup();
            ctlAmount_Display = Layout.CreateDecimalBox("Amount", 80, 2);
            ctlAmount_Display.TextAlign = HorizontalAlignment.Right;
            ctlAmount_Display.ReadOnly = true;
            // Bold font shared by the net amount and its label.
            Font bold = new Font(ctlAmount_Display.Font, FontStyle.Bold);
            ctlRefunds = Layout.CreateDecimalBox("   Less Refunds", 80, sqlcontribution.Refunded);
            ctlRefunds.TextAlign = HorizontalAlignment.Right;
            ctlRefunds.ReadOnly = true;
            ctlAmountAfterRefunds = Layout.CreateDecimalBox("   Net Amount", 80, sqlcontribution.AmountAfterRefunds);
            ctlAmountAfterRefunds.TextAlign = HorizontalAlignment.Right;
            ctlAmountAfterRefunds.ReadOnly = true;
            ctlAmountAfterRefunds.Font = bold;
            ctlAmountAfterRefunds.ctlLabel.Font = bold;

            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.CloseSection();

            // Pulls the next section up by the section pad and gives both header groups the same
            // height.
            Layout.y -= Layout.intSectionPad;
            Layout.SyncHeights(grp1, grp2);

            ctlName.Text = sqlcontribution.sqlvoter.GetFullName();
            ctlAddress.Text = sqladdress.GetDescription_AddressBlock();

            // Denied or out-of-period cards disable the header panel and the delete button.
            if (DenyUpdateAccess || DateOutsidePeriod)
            {
                panel.DisableEditOperations();
                DisableDeleteButton();
            }

            // Lets tabs show whether they hold data through the IsDataPresent callbacks registered
            // by the lazy builders.
            TabControl.DataPresentSupport = true;

            // General and Refund are always created; then Disclosure in disclosure mode, otherwise
            // the allocation, match and memorial tabs under ApplMode.Judicial; soft credits when
            // supported; then Other, Gateway and Control.
            CreatePage_General();
            CreatePage_Refund();

            if (context.global.DisclosureMode) CreatePage_Disclosure();
            else if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
            {
                CreatePage_Fund();
                CreatePage_Match();
                CreatePage_Memorial();
            }

            if (context.global.SupportSoftCredits)
                CreatePage_SoftCredit();

            CreatePage_Other();

            CreatePage_Gateway();
            CreatePage_Control();

            // Must follow CreatePage_General, which creates ctlPaymentMethod.
            PrepareControls_PaymentMethod();

            if (context.global.DisclosureMode)
            {
                // An existing transfer-in contribution gets its schedule item here, matching what
                // OnSelectedIndexChanged_Type does on a later change.
                if (UpdateExistingRecord)
                {
                    if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.TransferIn)
                    {
                        fecScheduleATransferIn = new TrlDesk_Panel_FecScheduleAItem(context);
                        fecScheduleATransferIn.Prepare();
                        fecScheduleATransferIn.SetLabels(sqlcontribution.sqltransferin);

                        fecScheduleA.Controls.Add(fecScheduleATransferIn);
                        fecScheduleAItem.Top = fecScheduleATransferIn.Bottom + 5;
                    }
                }
            }

            // The amount-leave and payment-type handlers are attached after the payment list is
            // filled and its first item selected.
            ctlAmount.RegisterLeave(OnLeave_Amount);
            ctlPaymentMethod.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Type);

            SetEnableState_Disclosure();

            SetWindowTitle();
        }

        /// <summary>
        /// Fills ctlPaymentMethod with the methods context.global.IsPaymentMethodOkayForUse allows,
        /// in table order.
        /// </summary>
        private void PrepareControls_PaymentMethod()
        {
            bool blnAdd;
            for (int i = 0; i < context.global.sqlpaymentmethod.dtable.Rows.Count; i++)
            {
                context.global.sqlpaymentmethod.GetData(i);

                blnAdd = context.global.IsPaymentMethodOkayForUse(context.global.sqlpaymentmethod.PaymentMethodId.Data);
                if (blnAdd) ctlPaymentMethod.Add(context.global.sqlpaymentmethod.Description.Text, context.global.sqlpaymentmethod.PaymentMethodId.Data);
            }

            // One more memo method is offered only when the contribution's database is the primary
            // one and the logon committee's conversion flag is set.
            if (sqlcontribution.sqldatabase == context.global.sqldatabasePrimary)
            {
                if (context.global.sqlcommitteeLogon.AristotleConversion.Data) ctlPaymentMethod.Add("Aristotle Memo", (int)TrlCore_Enum_PaymentMethod.AristotleMemo);
            }
            // Selects the first method; binding then sets the record's own value, after which
            // PrepareControlsAfterBind applies the layout for it.
            ctlPaymentMethod.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs after binding, when the combos hold the record's values: applies the payment-method
        /// layout and the recurrence visibility rule, handles sales-order cards and syncs the
        /// display amount.
        /// </summary>
        protected override void PrepareControlsAfterBind()
        {
            SetByPaymentMethod();

            if (ctlRecurringFrequency.SelectedIndex > -1)
            {
                int intFreq;
                intFreq = ctlRecurringFrequency.GetId();
                if (intFreq >= (int)TrlCore_SqlTable_Contribution.enumRecurrenceType.NonRecurring && intFreq <= (int)TrlCore_SqlTable_Contribution.enumRecurrenceType.NonRecurring + 5)
                {
                    ctlRecurringNumberOfPayments.HideControl();
                    ctlRecurringPrefix.Visible = false;
                    ctlRecurringSuffix.Visible = false;
                }
                else
                {
                    ctlRecurringNumberOfPayments.ShowControl();
                    ctlRecurringPrefix.Visible = true;
                    ctlRecurringSuffix.Visible = true;
                }
            }

            // A new contribution from a sales order takes OrderAmount in both amount controls and
            // both columns and is marked as changed; the amount is locked for every sales-order
            // card.
            if (CalledFromSalesOrder)
            {
                if (CreateNewFlag)
                {
                    ctlAmount.Data = OrderAmount;
                    ctlAmountAfterRefunds.Data = OrderAmount;
                    sqlcontribution.Amount.Data = OrderAmount;
                    sqlcontribution.AmountAfterRefunds.Data = OrderAmount;
                    IndicateUpdateOccurred();
                }
                ctlAmount.ReadOnly = true;
            }

            // Runs even when the amount is read-only, so the header display matches a locked
            // amount too.
            ctlAmount_Display.Data = ctlAmount.Data;
        }

        /// <summary>
        /// Prepares a table for an incoming earmark contribution with the voter join and a fixed
        /// set of id, amount, memo, committee, date, election and payment columns.
        /// </summary>
        public void PrepareIncomingEarmark()
        {
            sqlcontributionEarmark = new TrlCore_SqlTable_Contribution(context);
            sqlcontributionEarmark.Join_Voter();

            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.ContributionId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.PartnerCtrId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.sqlvoter.ContactId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.sqlvoter.LastName);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.sqlvoter.FirstName);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.sqlvoter.MiddleName);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.ContactId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.AccountFecTypeId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.Amount);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.AmountAfterRefunds);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.FECMemoFlag);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.MemoText);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.CommitteeId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.ContributionDate);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.ElectionId);
            sqlcontributionEarmark.SelectColumn(sqlcontributionEarmark.PaymentMethodId);
        }

        /// <summary>
        /// The window-preferences item appears only in disclosure mode, matching the preference
        /// setting in the constructor.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            if (context.global.DisclosureMode)
                menufile.Add("Save window size and location preferences", "Save windows size and location preferences for restoration when window is next opened.", null, OnClickSaveWindowPreferences);
        }

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {
            if (AllowVoterSelection)
            {
                toolstrip.AddSeparator();
                toolstrip.AddButton("Select " + context.global.VoterTitle,
                    "Select the " + context.global.VoterTitle.ToLower() + " associated with this contribution.",
                    null,
                    OnClick_Find);
            }
        }

        /// <summary>
        /// Makes the header display equal the amount and the net equal amount minus refunds,
        /// assigning only on a change. Example: amount 200 and refunds 50 give a net of 150. A
        /// read-only amount, such as a deposited or sales-order one, leaves both untouched.
        /// </summary>
        public void ProcessAmount()
        {
            decimal temp;

            if (ctlAmount.ReadOnly) return;

            if (ctlAmount_Display.Data != ctlAmount.Data) ctlAmount_Display.Assign(ctlAmount.Data);
            temp = ctlAmount.Data - ctlRefunds.Data;
            if (ctlAmountAfterRefunds.Data != temp) ctlAmountAfterRefunds.Assign(temp);
        }

        /// <summary>
        /// A new record reads nothing and refreshes the period settings. Otherwise the
        /// contribution, refunds, child rows in disclosure mode, allocations, matches and soft
        /// credits are read in one group with a shared id parameter. Returns 1 with an error
        /// message when no contribution row came back, 0 otherwise.
        /// </summary>
        public override int Read(int intContributionId)
        {
            if (CreateNewFlag)
            {
                RefreshPeriodSettings();
                return 0;
            }

            SqlGroupOpen();
            int intSqlReturn;
            ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intContributionId);
            SqlGroupRead(sqlcontribution, sqlcontribution.SelectID_New(parm));
            SqlGroupRead(sqlcontributionrefund, sqlcontributionrefund.SelectRowsForContribution(parm));

            if (context.global.DisclosureMode)
                SqlGroupRead(sqlcontributionChild, sqlcontributionChild.SelectRowsForParent(parm));

            SqlGroupRead(sqlcontributionallocation, sqlcontributionallocation.SelectRowsForContribution(parm));
            SqlGroupRead(sqlcontributionmatch, sqlcontributionmatch.SelectRowsForContribution(parm));

            if (context.global.SupportSoftCredits)
                SqlGroupRead(sqlsoftcredit, sqlsoftcredit.SelectRowsForContribution(parm));

            SqlGroupClose();

            sqlcontribution.RecordID = sqlcontribution.ContributionId.Data;

            intSqlReturn = 0;
            if (sqlcontribution.dtable.Rows.Count == 0)
            {
                ExtDesk_Util.DisplayError("Contribution number " + intContributionId + " not found.");
                intSqlReturn = 1;
            }

            // Runs after the read because the lock depends on the loaded redesignation,
            // reattribution, returned-check and payment fields.
            SetReadOnlyPolitical();

            // DateCreated on the Control tab is replaced by the UTC creation time converted to
            // local time whenever the UTC value is present.
            if (!sqlcontribution.DateCreatedUTC.NullValue) sqlcontribution.DateCreated.Data = sqlcontribution.DateCreatedUTC.Data.ToLocalTime();

            return intSqlReturn;
        }

        /// <summary>
        /// Used by the constructor for both the main and the child table, so both carry the same
        /// FEC column set; static so it needs no card instance.
        /// </summary>
        public static void SelectColumnsForFec(TrlCore_Context context, TrlCore_SqlTable_Contribution sqlcontribution)
        {
            sqlcontribution.EnsureSelected(sqlcontribution.AccountFecTypeId);
            sqlcontribution.EnsureSelected(sqlcontribution.Amount);
            sqlcontribution.EnsureSelected(sqlcontribution.AmountAfterRefunds);
            sqlcontribution.EnsureSelected(sqlcontribution.CheckNumber);
            sqlcontribution.EnsureSelected(sqlcontribution.CommitteeId);
            sqlcontribution.EnsureSelected(sqlcontribution.ContactId);
            sqlcontribution.EnsureSelected(sqlcontribution.ContributionDate);
            sqlcontribution.EnsureSelected(sqlcontribution.ContributionId);
            sqlcontribution.EnsureSelected(sqlcontribution.CtrRefundDate);
            sqlcontribution.EnsureSelected(sqlcontribution.DateCreatedUTC);
            sqlcontribution.EnsureSelected(sqlcontribution.DepositAccountId);
            sqlcontribution.EnsureSelected(sqlcontribution.DepositDate);
            sqlcontribution.EnsureSelected(sqlcontribution.Deposited);
            sqlcontribution.EnsureSelected(sqlcontribution.EarmarkGoingOutFlag);
            sqlcontribution.EnsureSelected(sqlcontribution.ElectionId);
            sqlcontribution.EnsureSelected(sqlcontribution.FECMemoFlag);
            sqlcontribution.EnsureSelected(sqlcontribution.FlagEarmarkIncoming);
            sqlcontribution.EnsureSelected(sqlcontribution.IncludeInDeposit);
            sqlcontribution.EnsureSelected(sqlcontribution.MemoText);
            sqlcontribution.EnsureSelected(sqlcontribution.ParentContributionId);
            sqlcontribution.EnsureSelected(sqlcontribution.PartnerCtrId);
            sqlcontribution.EnsureSelected(sqlcontribution.PaymentMethodId);
            sqlcontribution.EnsureSelected(sqlcontribution.Reattributed);
            sqlcontribution.EnsureSelected(sqlcontribution.ReattributedContribId);
            sqlcontribution.EnsureSelected(sqlcontribution.Reattribution);
            sqlcontribution.EnsureSelected(sqlcontribution.ReattributionContribId);
            sqlcontribution.EnsureSelected(sqlcontribution.ReattributionDate);
            sqlcontribution.EnsureSelected(sqlcontribution.Redesignated);
            sqlcontribution.EnsureSelected(sqlcontribution.RedesignatedContribId);
            sqlcontribution.EnsureSelected(sqlcontribution.Redesignation);
            sqlcontribution.EnsureSelected(sqlcontribution.RedesignationContribId);
            sqlcontribution.EnsureSelected(sqlcontribution.ReturnedCheck);
            sqlcontribution.EnsureSelected(sqlcontribution.ReturnedCheckContributionId);
            sqlcontribution.EnsureSelected(sqlcontribution.ReturnedCheckTransactionId);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.ContactId);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.LastName);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.FirstName);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.MiddleName);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.Employer);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.Occupation);

            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.AddressId);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street2);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.Street3);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.City);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.State);
            sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.sqladdressMailing.ZipCode);
        }

        /// <summary>
        /// Relabels and locks fields for the selected payment method and rearranges the
        /// type-specific group. Locks change only when updates are allowed and the date is in
        /// period; otherwise the earlier display-only state stands. No selection does nothing, and
        /// method ids not listed leave the fields as they were.
        /// </summary>
        public void SetByPaymentMethod()
        {
            int intTemp;

            if (ctlPaymentMethod.SelectedIndex == -1) return;

            intTemp = ctlPaymentMethod.GetId();
            switch (intTemp)
            {
                case (int)TrlCore_Enum_PaymentMethod.MoneyOrderCashierCheck:
                case (int)TrlCore_Enum_PaymentMethod.Cash:
                    // Cash and money-order receipts reuse the check-number field under another
                    // label.
                    ctlCheckNumber.ctlLabel.Text = "Receipt Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = false;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Check:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = false;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                // Credit card: check number locked, card type and name shown stacked in the group.
                case (int)TrlCore_Enum_PaymentMethod.CreditCard:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = true;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.HideAllChildren();
                    groupboxTypeSpecific.PositionVerticalOpen();
                    groupboxTypeSpecific.PositionVertical_TextBox(ctlCreditType);
                    groupboxTypeSpecific.PositionVertical_TextBox(ctlCreditName);
                    groupboxTypeSpecific.PositionVerticalClose();
                    ctlCreditType.ShowControl();
                    ctlCreditName.ShowControl();
                    groupboxTypeSpecific.Visible = true;
                    break;
                // Non-monetary: check number and memo locked; description, exempt flag, expense
                // code and, under ApplMode.Judicial, quantity are shown; the deposit date is set
                // to the date received, as OnChange_DateReceived does on later changes.
                case (int)TrlCore_Enum_PaymentMethod.NonMonetary:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = true;
                        ctlMemo.ReadOnly = true;
                    }
                    groupboxTypeSpecific.HideAllChildren();
                    groupboxTypeSpecific.PositionVerticalOpen();
                    groupboxTypeSpecific.PositionVertical_TextBox(ctlNonMonDescription);
                    groupboxTypeSpecific.PositionVertical(ctlNonMonExempt);
                    groupboxTypeSpecific.PositionVertical_ComboBox(ctlExpense);
                    if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
                        groupboxTypeSpecific.PositionVertical_TextBox(ctlNonMonetaryDecimal);
                    groupboxTypeSpecific.PositionVerticalClose();
                    ctlNonMonDescription.ShowControl();
                    ctlNonMonExempt.Visible = true;
                    ctlExpense.ShowControl();
                    if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) // Judicial
                        ctlNonMonetaryDecimal.ShowControl();
                    groupboxTypeSpecific.Visible = true;
                    sqlcontribution.DepositDate.Data = ctlDateReceived.Value;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Prepaid:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = true;
                        ctlMemo.ReadOnly = true;
                    }
                    groupboxTypeSpecific.HideAllChildren();
                    groupboxTypeSpecific.PositionVerticalOpen();
                    groupboxTypeSpecific.PositionVertical_TextBox(ctlNonMonDescription);
                    groupboxTypeSpecific.PositionVerticalClose();
                    ctlNonMonDescription.ShowControl();
                    groupboxTypeSpecific.Visible = true;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Investment:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = true;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Other:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = true;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Refund:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = false;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                // Transfer-in shows only the transfer combo in the group.
                case (int)TrlCore_Enum_PaymentMethod.TransferIn:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = false;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.HideAllChildren();
                    groupboxTypeSpecific.PositionVerticalOpen();
                    groupboxTypeSpecific.PositionVertical_ComboBox(ctlTransferInId);
                    groupboxTypeSpecific.PositionVerticalClose();
                    ctlTransferInId.ShowControl();
                    groupboxTypeSpecific.Visible = true;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.Interest:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlCheckNumber.ReadOnly = false;
                        ctlMemo.ReadOnly = false;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
                case (int)TrlCore_Enum_PaymentMethod.AristotleMemo:
                    ctlCheckNumber.ctlLabel.Text = "Check Number";
                    if (!DenyUpdateAccess && !DateOutsidePeriod)
                    {
                        ctlMemo.ReadOnly = false;
                        ctlCheckNumber.ReadOnly = true;
                    }
                    groupboxTypeSpecific.Visible = false;
                    break;
            }

            // Developer sessions: the bundler combo is editable only when the flag is checked,
            // update is allowed and the contribution is not deposited.
            if (context.global.Developer)
            {
                if (ctlF3LBundlerFlag != null)
                {
                    if (ctlF3LBundlerFlag.Checked)
                    {
                        if (!DenyUpdateAccess) ctlF3LBundler.ReadOnly = false;
                        if (sqlcontribution.Deposited.Data) ctlF3LBundler.ReadOnly = true;
                    }
                    else ctlF3LBundler.ReadOnly = true;
                }
            }
        }

        public void SetDisclosureButtonState(bool flg)
        {
            if (ctlButtonRedesignation != null) ctlButtonRedesignation.Enabled = flg;
            if (ctlButtonReAttribution != null) ctlButtonReAttribution.Enabled = flg;
            if (ctlButtonReturnedCheck != null) ctlButtonReturnedCheck.Enabled = flg;
        }

        /// <summary>
        /// Sets the disclosure buttons and the delete button from the record's state, returning at
        /// once when the global right is off or the date is out of period. For the logon
        /// committee's contributions the checks run in sequence, and later ones override earlier
        /// ones.
        /// </summary>
        public void SetEnableState_Disclosure()
        {
            if (!context.global.AllowUpdate_Contribution) return;
            if (DateOutsidePeriod) return;

            if (!context.global.AllowUpdate_Contribution)
            {
                DisableDeleteButton();
                SetDisclosureButtonState(false);
            }
            else
            if (sqlcontribution.CommitteeId.Data != 0 && sqlcontribution.CommitteeId.Data != context.global.sqlcommitteeLogon.CommitteeId.Data)
            {
                // A non-zero CommitteeId other than the logon committee's loses the buttons and
                // delete; without flgCanEditCommitteeContribs its tabs are also disabled. A
                // CommitteeId of 0 takes the logon-committee branch.
                SetDisclosureButtonState(false);
                DisableDeleteButton();
                if (!context.global.sqlcommitteeLogon.flgCanEditCommitteeContribs.Data) // Readonly
                {
                    DisableTabs();
                }
                else { } // Editable
            }
            else
            {
                // True when any of the four redesignation or reattribution flags, or
                // ReturnedCheck, is set. Each matching flag then applies its own state in turn;
                // with Redesignation and ReturnedCheck both set, for example, the buttons end
                // disabled and delete ends enabled.
                if (!(!sqlcontribution.Redesignation.Data && !sqlcontribution.Redesignated.Data && !sqlcontribution.Reattributed.Data && !sqlcontribution.Reattribution.Data) ||
                    sqlcontribution.ReturnedCheck.Data)
                {
                    if (sqlcontribution.Redesignation.Data)
                    {
                        SetDisclosureButtonState(true);
                        DisableDeleteButton();
                    }

                    if (sqlcontribution.Redesignated.Data)
                    {
                        SetDisclosureButtonState(false);
                        DisableDeleteButton();
                    }

                    if (sqlcontribution.Reattribution.Data)
                    {
                        SetDisclosureButtonState(true);
                        DisableDeleteButton();
                    }

                    if (sqlcontribution.Reattributed.Data)
                    {
                        SetDisclosureButtonState(false);
                        DisableDeleteButton();
                    }

                    if (sqlcontribution.ReturnedCheck.Data)
                    {
                        SetDisclosureButtonState(false);
                        StripButton_Delete.Enabled = true;
                    }
                }
                else
                {
                    // Plain contributions: deposited ones get the buttons and lose delete;
                    // undeposited ones lose the buttons and keep delete.
                    if (sqlcontribution.Deposited.Data)
                    {
                        SetDisclosureButtonState(true);
                        DisableDeleteButton();
                    }
                    else
                    {
                        SetDisclosureButtonState(false);
                        StripButton_Delete.Enabled = true;
                    }
                }

                // Interest contributions lose the buttons and delete whatever the earlier result.
                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.Interest)
                {
                    SetDisclosureButtonState(false);
                    DisableDeleteButton();
                }

                if (ctlF3LBundlerFlag != null) SetF3LBundleComboBoxState();

                // FEC memo and force itemization checkboxes are enabled for deposited
                // contributions.
                if (sqlcontribution.Deposited.Data)
                {
                    if (ctlForceItemization != null) ctlForceItemization.Enabled = true;
                    if (ctlFECMemo != null) ctlFECMemo.Enabled = true;
                }

                // With FlgAllowNonMonRedesigReattrib, non-monetary and transfer-in contributions
                // get the buttons and delete back, overriding the deposit-based result above.
                if ((sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary || sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.TransferIn) && FlgAllowNonMonRedesigReattrib)
                {
                    SetDisclosureButtonState(true);
                    StripButton_Delete.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Unchecking resets the combo to id 0, (none), which Update_Before saves as null.
        /// </summary>
        private void SetF3LBundleComboBoxState()
        {
            if (ctlF3LBundlerFlag.Checked) ctlF3LBundler.ReadOnly = false;
            else
            {
                ctlF3LBundler.ReadOnly = true;
                ctlF3LBundler.SetIndex_Id(0);
            }
        }

        /// <summary>
        /// Applies only in ApplMode.Campaign and ApplMode.COC2. Without the global right the card
        /// is locked; otherwise the flags are applied in order, so Redesignated, Reattributed or
        /// ReturnedCheck lock the card even after Redesignation or Reattribution unlocked it, and
        /// an unlocked Interest contribution is then locked.
        /// </summary>
        public void SetReadOnlyPolitical()
        {
            if (context.global.ApplMode != TrlCore_Enum.ApplMode.Campaign &&
                context.global.ApplMode != TrlCore_Enum.ApplMode.COC2) return;

            if (!context.global.AllowUpdate_Contribution)
            {
                DenyUpdateAccess = true;
            }
            else
            {
                if (!(sqlcontribution.Redesignation.Data == false && sqlcontribution.Redesignated.Data == false && sqlcontribution.Reattributed.Data == false && sqlcontribution.Reattribution.Data == false)
                    || sqlcontribution.ReturnedCheck.Data == true)
                {
                    if (sqlcontribution.Redesignation.Data) DenyUpdateAccess = false;
                    if (sqlcontribution.Reattribution.Data) DenyUpdateAccess = false;
                    if (sqlcontribution.Redesignated.Data) DenyUpdateAccess = true;
                    if (sqlcontribution.Reattributed.Data) DenyUpdateAccess = true;
                    if (sqlcontribution.ReturnedCheck.Data) DenyUpdateAccess = true;
                }

                if (DenyUpdateAccess) return;

                if (sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.Interest) DenyUpdateAccess = true;
            }
        }

        /// <summary>
        /// No title change under ApplMode.Judicial; an existing record's title shows its date in
        /// short format and the amount formatted to two decimal places.
        /// </summary>
        public void SetWindowTitle()
        {
            if (context.global.ApplMode == TrlCore_Enum.ApplMode.Judicial) return; // Judicial

            if (CreateNewFlag)
                base.SetWindowTitle("Create New Contribution");
            else
                base.SetWindowTitle(sqlcontribution.ContributionDate.Data.ToString("d") + " $"
                    + ExtCore_Decimal.GetFormatted(context, sqlcontribution.Amount.Data, 2) + " Contribution");
        }

        public override void SpecifyInitialFocus()
        {
            Control_Select = ctlDateReceived;
        }

        /// <summary>
        /// Runs inside the save transaction. Each built grid commits through sqlconn, with
        /// allocations, matches and soft credits backfilled first for a new record; then an event
        /// link is ensured, the disclosure tabs run their hooks, and the base handler runs last.
        /// </summary>
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            if (gridContributionAllocate != null)
            {
                if (CreateNewFlag) gridContributionAllocate.Backfill();
                gridContributionAllocate.CommitUpdates(sqlconn);
            }

            if (gridContributionRefund != null) gridContributionRefund.CommitUpdates(sqlconn);

            if (gridContributionMatch != null)
            {
                if (CreateNewFlag) gridContributionMatch.Backfill();
                gridContributionMatch.CommitUpdates(sqlconn);
            }

            if (context.global.SupportSoftCredits)
            {
                if (gridContributionSoftCredit != null)
                {
                    if (CreateNewFlag) gridContributionSoftCredit.Backfill();
                    gridContributionSoftCredit.CommitUpdates(sqlconn);
                }
            }

            // When an event is set the voter is linked to it: an existing event-voter row is
            // looked up, and if the read returns non-zero a row is inserted with no response, the
            // Other role and the current local time.
            if (sqlcontribution.EventId.Data != 0)
            {
                TrlCore_SqlTable_EventVoter sqleventvoter = new TrlCore_SqlTable_EventVoter(context);
                sqleventvoter.SelectColumn(sqleventvoter.ResponseTypeId);
                sqleventvoter.SelectColumn(sqleventvoter.DateCreated);
                sqleventvoter.SelectColumn(sqleventvoter.EventId);
                sqleventvoter.SelectColumn(sqleventvoter.ParticipantRoleType);
                sqleventvoter.SelectColumn(sqleventvoter.VoterEventId);
                sqleventvoter.SelectColumn(sqleventvoter.VoterId);
                sqleventvoter.Conditional = true;
                int intSqlReturn = sqleventvoter.Read_ByVoterIdEventId(sqlconn, sqlcontribution.ContactId.Data, sqlcontribution.EventId.Data);
                if (intSqlReturn != 0)
                {
                    sqleventvoter.VoterId.Data = sqlcontribution.ContactId.Data;
                    sqleventvoter.EventId.Data = sqlcontribution.EventId.Data;
                    sqleventvoter.ResponseTypeId.Data = (int)TrlCore_Enum_ResponseType.None;
                    sqleventvoter.ParticipantRoleType.Data = (int)TrlCore_Enum_EventParticipantType.Other;
                    sqleventvoter.DateCreated.Data = DateTime.Now;
                    sqleventvoter.SqlInsert(sqlconn);
                }
            }

            if (pageEarmark != null)
                pageEarmark.Update_After(sqlconn);
            if (pagePartners != null)
                pagePartners.Update_After(sqlconn);
            if (pageRedesignation != null)
                pageRedesignation.Update_After(sqlconn);
            if (pageReattribution != null)
                pageReattribution.Update_After(sqlconn);
            if (pageChargeback != null)
                pageChargeback.Update_After(sqlconn);
            base.Update_After(sqlconn);
        }

        /// <summary>
        /// In disclosure mode the caller's row is reloaded and checked against RecordID, throwing
        /// on a mismatch, then refreshed from the saved contribution; election and payment-method
        /// columns that the owner selects are set from the combos' ids and texts before SetData
        /// writes them into the row.
        /// </summary>
        public override void Update_AfterTransactionCommitted()
        {
            sqlcontribution.ResetModifiedFlags(); // Needed because Update is universal in some cases like allocation adding new data updates the whole page
            if (context.global.DisclosureMode)
            {
                sqltableCaller.GetData(CallerDataRow);
                // The owner's current row must be the record just saved; anything else stops here
                // with an exception.
                if (!(sqlcontributionOwner.ContributionId.Data == RecordID)) throw new ExtCore_Exception();
                sqlcontributionOwner.CopySelected(sqlcontribution, true);
                if (sqlcontributionOwner.sqlelection != null)
                {
                    if (sqlcontributionOwner.sqlelection.ElectionId.Selected) sqlcontributionOwner.ElectionId.Data = ctlElection.GetId();
                    if (sqlcontributionOwner.sqlelection.ElectionName.Selected) sqlcontributionOwner.sqlelection.ElectionName.Text = ctlElection.Text;
                }
                if (sqlcontributionOwner.sqlpaymentmethod != null)
                {
                    if (sqlcontributionOwner.sqlpaymentmethod.PaymentMethodId.Selected) sqlcontributionOwner.sqlpaymentmethod.PaymentMethodId.Data = ctlPaymentMethod.GetId();
                    if (sqlcontributionOwner.sqlpaymentmethod.Description.Selected) sqlcontributionOwner.sqlpaymentmethod.Description.Text = ctlPaymentMethod.Text;
                }
                sqlcontributionOwner.SetData();
                if (pageEarmark != null)
                    pageEarmark.Update_AfterTransactionCommitted();
                if (pagePartners != null)
                    pagePartners.Update_AfterTransactionCommitted();
                if (pageRedesignation != null)
                    pageRedesignation.Update_AfterTransactionCommitted();
                if (pageReattribution != null)
                    pageReattribution.Update_AfterTransactionCommitted();
                if (pageChargeback != null)
                    pageChargeback.Update_AfterTransactionCommitted();
            }
            base.Update_AfterTransactionCommitted();

            if (context.global.DisclosureMode)
            {
                // After the base handler, a new record's RecordID becomes its saved
                // ContributionId.
                if (CreateNewFlag)
                {
                    RecordID = sqlcontribution.ContributionId.Data;
                }
            }
        }

        /// <summary>
        /// Runs before the save. Zero ids from the bundler, memorial and event combos become nulls,
        /// while a column that is already null is left as it is; then the disclosure tabs run their
        /// hooks, then the base handler.
        /// </summary>
        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
            if (context.global.DisclosureMode)
            {
                if (!CreateNewFlag)
                {
                    // An existing record in disclosure mode loads the caller's row first when a
                    // caller table is present.
                    if (sqltableCaller != null) sqltableCaller.GetData(CallerDataRow);
                }
            }

            if (sqlcontribution.F3LBundlerID_ContactId.Modified)
            {
                // Only a modified bundler id of 0 is nulled.
                if (sqlcontribution.F3LBundlerID_ContactId.Data == 0) sqlcontribution.F3LBundlerID_ContactId.NullValue = true;
            }

            if (ctlMemorialType != null)
            {
                if (ctlMemorialType.SelectedIndex != -1)
                {
                    if (ctlMemorialType.GetId() == 0)
                    {
                        if (!sqlcontribution.MemorialTypeId.NullValue)
                        {
                            sqlcontribution.MemorialTypeId.Data = 0;
                            sqlcontribution.MemorialTypeId.NullValue = true;
                        }
                    }
                }
            }

            if (ctlEvent.SelectedIndex != -1)
            {
                if (ctlEvent.GetId() == 0)
                {
                    if (!sqlcontribution.EventId.NullValue)
                    {
                        sqlcontribution.EventId.Data = 0;
                        sqlcontribution.EventId.NullValue = true;
                    }
                }
            }

            if (pageEarmark != null)
                pageEarmark.Update_Before(sqlconn);
            if (pagePartners != null)
                pagePartners.Update_Before(sqlconn);
            if (pageRedesignation != null)
                pageRedesignation.Update_Before(sqlconn);
            if (pageReattribution != null)
                pageReattribution.Update_Before(sqlconn);
            if (pageChargeback != null)
                pageChargeback.Update_Before(sqlconn);
            base.Update_Before(sqlconn);
        }

        /// <summary>
        /// Marks the bound controls as changed and refreshes the control buttons; the per-grid
        /// variants below also redraw their tab so its data indicator updates.
        /// </summary>
        public void UpdateOccurred()
        {
            BoundControlsUpdated = true;
            SetControlButtonsEnableState();
        }

        public void UpdateOccurred_Allocate()
        {
            UpdateOccurred();
            pageFund.DrawTabItemIfNeeded();
        }

        public void UpdateOccurred_Match()
        {
            UpdateOccurred();
            pageMatch.DrawTabItemIfNeeded();
        }

        public void UpdateOccurred_Notify()
        {
            UpdateOccurred();
            pageNotify.DrawTabItemIfNeeded();
        }

        public void UpdateOccurred_SoftCredit()
        {
            UpdateOccurred();
            pageSoftCredit.DrawTabItemIfNeeded();
        }

        public override void VerifyParameters()
        {

        }

        /// <summary>
        /// Returns 1 when no payment method is selected or a changed date received fails
        /// validation, focusing that control; otherwise the disclosure tabs validate in order and
        /// the first non-zero result is returned.
        /// </summary>
        public override int Validate()
        {
            int intReturn;

            if (ctlPaymentMethod.SelectedIndex == -1)
            {
                ExtDesk_MessageBox.DisplayError("Please select a contribution type.");
                ctlPaymentMethod.Focus();
                return 1;
            }

            // The date is validated only when the picker was modified, so an unchanged stored date
            // is not checked again.
            if (ctlDateReceived.Modified)
            {
                intReturn = TrlDesk_Validator.ValidateReceiptDate(context, this, ctlDateReceived);
                if (intReturn != 0)
                {
                    ctlDateReceived.Focus();
                    return 1;
                }
            }

            if (pageEarmark != null)
            {
                intReturn = pageEarmark.Validate();
                if (intReturn != 0) return intReturn;
            }

            if (pageRedesignation != null)
            {
                intReturn = pageRedesignation.Validate();
                if (intReturn != 0) return intReturn;
            }

            if (pageReattribution != null)
            {
                intReturn = pageReattribution.Validate();
                if (intReturn != 0) return intReturn;
            }

            if (pageChargeback != null)
            {
                intReturn = pageChargeback.Validate();
                if (intReturn != 0) return intReturn;
            }

            return 0;
        }
    } // end class
} // end namespace
