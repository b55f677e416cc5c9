/*
 * Holds one independent on/off flag per named page. Every flag starts true, so a freshly
 * constructed instance shows every page until a caller clears flags. The class has only public
 * auto-properties: no constructor logic, validation or methods.
 */
namespace TrlCore
{
    /// <summary>
    /// If an instance is filled by a deserializer that sets properties by name, any flag absent
    /// from the input keeps its true default.
    /// </summary>
    public class ContactCardPreference
    {
        /// <summary>
        /// The order of these properties carries no meaning in this class; each is read and written
        /// on its own.
        /// </summary>
        public bool ShowAddressNewPage { get; set; } = true;
        /// <summary>
        /// ShowAdminPage and the ShowAdmin...Page flags that follow are separate values. Clearing
        /// ShowAdminPage does not change them here, so any parent-child rule must be applied by the
        /// code that reads them.
        /// </summary>
        public bool ShowAdminPage { get; set; } = true;
        public bool ShowAdminAccessPage { get; set; } = true;
        public bool ShowAdminActivityRowPage { get; set; } = true;
        public bool ShowAdminActivityTranPage { get; set; } = true;
        public bool ShowAdminControlPage { get; set; } = true;
        public bool ShowAdminFilterPage { get; set; } = true;
        public bool ShowAdminLogonPage { get; set; } = true;
        public bool ShowAdminSettingsPage { get; set; } = true;
        public bool ShowAttachmentPage { get; set; } = true;
        public bool ShowAttachmentDocumentPage { get; set; } = true;
        public bool ShowAttachmentImagePage { get; set; } = true;
        public bool ShowAttributesPage { get; set; } = true;
        public bool ShowContributeInnerPage { get; set; } = true;
        public bool ShowContributeOuterPage { get; set; } = true;
        public bool ShowDashboardPage { get; set; } = true;
        public bool ShowDemoPage { get; set; } = true;
        public bool ShowDocumentPage { get; set; } = true;
        public bool ShowEventPage { get; set; } = true;
        public bool ShowFinancialPage { get; set; } = true;
        public bool ShowFinancialContributionPage { get; set; } = true;
        public bool ShowFinancialRefundPage { get; set; } = true;
        /// <summary>
        /// The same holds for ShowGeneralPage and its ShowGeneral...Page flags: nothing here links
        /// them.
        /// </summary>
        public bool ShowGeneralPage { get; set; } = true;
        public bool ShowGeneralAddressPage { get; set; } = true;
        public bool ShowGeneralContactPage { get; set; } = true;
        public bool ShowGeneralMembershipPage { get; set; } = true;
        public bool ShowGeneralNamePage { get; set; } = true;
        public bool ShowGeneralOtherPage { get; set; } = true;
        public bool ShowGeneralPriorPage { get; set; } = true;
        public bool ShowGeneralProfilePage { get; set; } = true;
        public bool ShowGeneralUserPage { get; set; } = true;
        public bool ShowGeneralWorkPage { get; set; } = true;
        /// <summary>
        /// ShowGroupsPage likewise has no effect on the ShowGroups...Page flags below it.
        /// </summary>
        public bool ShowGroupsPage { get; set; } = true;
        public bool ShowGroupsEthnicityPage { get; set; } = true;
        public bool ShowGroupsGroupPage { get; set; } = true;
        public bool ShowGroupsIssuePage { get; set; } = true;
        public bool ShowGroupsNotPage { get; set; } = true;
        public bool ShowGroupsPartyRolePage { get; set; } = true;
        public bool ShowGroupsRolePage { get; set; } = true;
        public bool ShowGroupsSourcePage { get; set; } = true;
        public bool ShowGroupsSupportPage { get; set; } = true;
        public bool ShowGroupsVolunteerPage { get; set; } = true;
        public bool ShowHouseholdPage { get; set; } = true;
        public bool ShowHouseholdVotersPage { get; set; } = true;
        public bool ShowImagePage { get; set; } = true;
        public bool ShowImageOldPage { get; set; } = true;
        public bool ShowLawnPage { get; set; } = true;
        /// <summary>
        /// ShowLicensePage and the many ShowLicense...Page flags are likewise independent booleans,
        /// each defaulting to true.
        /// </summary>
        public bool ShowLicensePage { get; set; } = true;
        public bool ShowLicenseAddressPage { get; set; } = true;
        public bool ShowLicenseAttributePage { get; set; } = true;
        public bool ShowLicenseClickedLinkPage { get; set; } = true;
        public bool ShowLicenseClientSessionPage { get; set; } = true;
        public bool ShowLicenseClientUserPage { get; set; } = true;
        public bool ShowLicenseContactPage { get; set; } = true;
        public bool ShowLicenseContributePage { get; set; } = true;
        public bool ShowLicenseDemoPage { get; set; } = true;
        public bool ShowLicenseEmailLogPage { get; set; } = true;
        public bool ShowLicenseFECFilingPage { get; set; } = true;
        public bool ShowLicenseLogPage { get; set; } = true;
        public bool ShowLicenseModulePage { get; set; } = true;
        public bool ShowLicenseNotePage { get; set; } = true;
        public bool ShowLicensePledgePage { get; set; } = true;
        public bool ShowLicenseQuotationPage { get; set; } = true;
        public bool ShowLicenseUserPage { get; set; } = true;
        public bool ShowLicenseYearEndDataPage { get; set; } = true;
        /// <summary>
        /// The Logs, Time, SoftCredit and Sales groups follow the same pattern: a group flag plus
        /// sub-page flags with no enforced relation.
        /// </summary>
        public bool ShowLogsPage { get; set; } = true;
        public bool ShowLogsClickedLinkPage { get; set; } = true;
        public bool ShowLogsEmailPage { get; set; } = true;
        public bool ShowLogsHoursPage { get; set; } = true;
        public bool ShowLogsLogPage { get; set; } = true;
        public bool ShowLogsNotesPage { get; set; } = true;
        public bool ShowMapPage { get; set; } = true;
        public bool ShowPledgeHeaderPage { get; set; } = true;
        public bool ShowPollPage { get; set; } = true;
        public bool ShowQuotationPage { get; set; } = true;
        public bool ShowRelationPage { get; set; } = true;
        public bool ShowRelationOrigPage { get; set; } = true;
        public bool ShowSalesPage { get; set; } = true;
        public bool ShowSalesNotionLegacyPage { get; set; } = true;
        public bool ShowSalesOrderPage { get; set; } = true;
        public bool ShowSalesOrderLinePage { get; set; } = true;
        public bool ShowSalesTicketPage { get; set; } = true;
        public bool ShowSoftCreditPage { get; set; } = true;
        public bool ShowSoftCreditHouseholdPage { get; set; } = true;
        public bool ShowSoftCreditMatchPage { get; set; } = true;
        public bool ShowSoftCreditSoftCreditPage { get; set; } = true;
        public bool ShowTimePage { get; set; } = true;
        public bool ShowTimeDatePage { get; set; } = true;
        public bool ShowTimeLogPage { get; set; } = true;
        public bool ShowTimeMonthPage { get; set; } = true;
        public bool ShowTimeWeekPage { get; set; } = true;
        public bool ShowVoteHistoryPage { get; set; } = true;

    }
}
