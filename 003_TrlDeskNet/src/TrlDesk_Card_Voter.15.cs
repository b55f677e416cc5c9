/*
 * Builds the column list for the voter card's query and then creates its data table. The voter
 * table object gets record-count descriptors and, for a license database, an outer-joined
 * organization. It also gets four address tables (home, work, mailing, registration), an
 * outer-joined household, a fixed set of voter columns and count columns picked by which card
 * pages are shown. License databases add the organization's own columns. The page flags and global
 * module flags are read only here, so their values at call time decide which count columns enter
 * the query. CreateDataTable runs last, after every selection.
 */
using System.Net.Http;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
	{
		/// <summary>
		/// Runs as one straight sequence with no early exit, so every branch below only adds
		/// columns. sqlorganization is assigned only when IsLicense is true, and it is read only
		/// inside the later IsLicense block, so it is never read when the join was skipped.
		/// </summary>
		public void Read_Prepare_Voter()
		{
			// Record counts
			sqlvoter.CreateRecordCountDescriptors();

			// Join in the organization for the license database
			if (sqlvoter.sqldatabase.IsLicense) sqlorganization = sqlvoter.JoinOuter_Organization();

			// Address lookup tables
			sqladdressHome = new TrlCore.TrlCore_SqlTable_Address(context);
			// The home address selects the widest set, adding districts (CD, SD, LD), county,
			// precinct, ward, split street parts and nation code to the seven basic address
			// columns. The work, mailing and registration tables below select only those seven
			// basic columns.
			sqladdressHome.SelectColumn(sqladdressHome.City);
			sqladdressHome.SelectColumn(sqladdressHome.State);
			sqladdressHome.SelectColumn(sqladdressHome.Street);
			sqladdressHome.SelectColumn(sqladdressHome.Street2);
			sqladdressHome.SelectColumn(sqladdressHome.Street3);
			sqladdressHome.SelectColumn(sqladdressHome.ZipCode);
			sqladdressHome.SelectColumn(sqladdressHome.ZipCode5);
			sqladdressHome.SelectColumn(sqladdressHome.CD);
			sqladdressHome.SelectColumn(sqladdressHome.County);
			sqladdressHome.SelectColumn(sqladdressHome.SD);
			sqladdressHome.SelectColumn(sqladdressHome.LD);
			sqladdressHome.SelectColumn(sqladdressHome.PrecinctCode);
			sqladdressHome.SelectColumn(sqladdressHome.PrecinctName);
			sqladdressHome.SelectColumn(sqladdressHome.VoterWardCode);
			sqladdressHome.SelectColumn(sqladdressHome.StreetName);
			sqladdressHome.SelectColumn(sqladdressHome.StreetNumber);
			sqladdressHome.SelectColumn(sqladdressHome.StreetFraction);
			sqladdressHome.SelectColumn(sqladdressHome.NationCode);

			// Each address table is handed to sqlvoter right after its columns are chosen; the
			// matching id columns (AddressMainHomeId and the others) are selected on the voter
			// further down.
			sqlvoter.sqladdressHome = sqladdressHome;

			// Same seven columns as the mailing and registration tables: city, state, three street
			// lines and both zip forms.
			sqladdressWork = new TrlCore.TrlCore_SqlTable_Address(context);
			sqladdressWork.SelectColumn(sqladdressWork.City);
			sqladdressWork.SelectColumn(sqladdressWork.State);
			sqladdressWork.SelectColumn(sqladdressWork.Street);
			sqladdressWork.SelectColumn(sqladdressWork.Street2);
			sqladdressWork.SelectColumn(sqladdressWork.Street3);
			sqladdressWork.SelectColumn(sqladdressWork.ZipCode);
			sqladdressWork.SelectColumn(sqladdressWork.ZipCode5);

			sqlvoter.sqladdressWork = sqladdressWork;

			// Mailing address, linked through AddressMailingId selected below.
			sqladdressMailing = new TrlCore.TrlCore_SqlTable_Address(context);
			sqladdressMailing.SelectColumn(sqladdressMailing.City);
			sqladdressMailing.SelectColumn(sqladdressMailing.State);
			sqladdressMailing.SelectColumn(sqladdressMailing.Street);
			sqladdressMailing.SelectColumn(sqladdressMailing.Street2);
			sqladdressMailing.SelectColumn(sqladdressMailing.Street3);
			sqladdressMailing.SelectColumn(sqladdressMailing.ZipCode);
			sqladdressMailing.SelectColumn(sqladdressMailing.ZipCode5);

			sqlvoter.sqladdressMailing = sqladdressMailing;

			// Registration address, linked through AddressRegistrationId selected below.
			sqladdressRegistration = new TrlCore.TrlCore_SqlTable_Address(context);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.City);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.State);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.Street);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.Street2);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.Street3);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.ZipCode);
			sqladdressRegistration.SelectColumn(sqladdressRegistration.ZipCode5);

			sqlvoter.sqladdressRegistration = sqladdressRegistration;

			// Common to all pages
			sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
			// Along with AddressDefaultDisplayId, records which address the card shows by default,
			// so both are needed even when only one address page is visible.
			sqlvoter.SelectColumn(sqlvoter.DefaultDisplayAddressType);
			sqlvoter.SelectColumn(sqlvoter.AddressDefaultDisplayId);
			sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
			sqlvoter.SelectColumn(sqlvoter.AddressRegistrationId);
			sqlvoter.SelectColumn(sqlvoter.AddressMainWorkId);
			sqlvoter.SelectColumn(sqlvoter.HouseholdId);
			// Called before any sqlvoter.sqlhousehold column is referenced; the four household
			// columns below depend on this join being in place.
			sqlvoter.JoinOuter_Household();
				// HouseholdId is selected from both the voter and the household side, so the
				// voter's link value and the joined row's key are both present in the result.
				sqlvoter.SelectColumn(sqlvoter.sqlhousehold.HouseholdId);
				sqlvoter.SelectColumn(sqlvoter.sqlhousehold.PrimaryVoterId);
				sqlvoter.SelectColumn(sqlvoter.sqlhousehold.SecondaryVoterId);
				sqlvoter.SelectColumn(sqlvoter.sqlhousehold.UseCount);

			// From here to the record-count section, every column is selected no matter which
			// pages are shown.
			sqlvoter.SelectColumn(sqlvoter.EffectiveAddressDate);
			sqlvoter.SelectColumn(sqlvoter.AffidavitNumber);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);
			sqlvoter.SelectColumn(sqlvoter.AltEmailAwaitingOptInConfirmation);
			sqlvoter.SelectColumn(sqlvoter.AltEmailListFlag);
			sqlvoter.SelectColumn(sqlvoter.AltEmailUnsubscribed);
			sqlvoter.SelectColumn(sqlvoter.AltEmailBounced);
			sqlvoter.SelectColumn(sqlvoter.AltEmailNote);
			sqlvoter.SelectColumn(sqlvoter.AltEmailEnabled);
			sqlvoter.SelectColumn(sqlvoter.AltEmailImportedDoNotMail);
			sqlvoter.SelectColumn(sqlvoter.AltEmailImportedAwaitingOptInConf);
			sqlvoter.SelectColumn(sqlvoter.PhoneAlt);
			sqlvoter.SelectColumn(sqlvoter.PhoneAltExt);
			sqlvoter.SelectColumn(sqlvoter.BirthDate);
			sqlvoter.SelectColumn(sqlvoter.BirthPlace);
			sqlvoter.SelectColumn(sqlvoter.DeleteDate);
			sqlvoter.SelectColumn(sqlvoter.PhoneBusFax);
			sqlvoter.SelectColumn(sqlvoter.PhoneBusFaxExt);
			sqlvoter.SelectColumn(sqlvoter.PhoneBus);
			sqlvoter.SelectColumn(sqlvoter.PhoneBusExt);
			sqlvoter.SelectColumn(sqlvoter.BusWebSite);
			sqlvoter.SelectColumn(sqlvoter.CandidateXid);
			sqlvoter.SelectColumn(sqlvoter.PhoneCell);
			sqlvoter.SelectColumn(sqlvoter.PhoneCellExt);
			sqlvoter.SelectColumn(sqlvoter.CFBRegistration);
			sqlvoter.SelectColumn(sqlvoter.ConduitFlag);
			sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
			sqlvoter.SelectColumn(sqlvoter.CorporationTypeId);
			sqlvoter.SelectColumn(sqlvoter.CreateDate);
			sqlvoter.SelectColumn(sqlvoter.CreateContactId);
			sqlvoter.SelectColumn(sqlvoter.EmailAddress);
			sqlvoter.SelectColumn(sqlvoter.EmailAwaitingOptInConfirmation);
			sqlvoter.SelectColumn(sqlvoter.EmailBypassOpenFilter);
			sqlvoter.SelectColumn(sqlvoter.EmailListFlag);
			sqlvoter.SelectColumn(sqlvoter.EmailUnsubscribed);
			sqlvoter.SelectColumn(sqlvoter.EmailBounced);
			sqlvoter.SelectColumn(sqlvoter.EmailEnabled);
			sqlvoter.SelectColumn(sqlvoter.EmailImportedDoNotMail);
			sqlvoter.SelectColumn(sqlvoter.EmailImportedAwaitingOptInConf);
			sqlvoter.SelectColumn(sqlvoter.EmailNote);
			sqlvoter.SelectColumn(sqlvoter.EmployeeId);
			sqlvoter.SelectColumn(sqlvoter.Employer);
			sqlvoter.SelectColumn(sqlvoter.EntityFilerId);
			sqlvoter.SelectColumn(sqlvoter.Family);
			sqlvoter.SelectColumn(sqlvoter.FamilyId);
			sqlvoter.SelectColumn(sqlvoter.FamilySize);
			sqlvoter.SelectColumn(sqlvoter.PhoneFax);
			sqlvoter.SelectColumn(sqlvoter.PhoneFaxExt);
			sqlvoter.SelectColumn(sqlvoter.FirstName);
			sqlvoter.SelectColumn(sqlvoter.GroupNote);
			sqlvoter.SelectColumn(sqlvoter.Legacy_Household_HeadOfHousehold);
			sqlvoter.SelectColumn(sqlvoter.PhoneHome);
			sqlvoter.SelectColumn(sqlvoter.PhoneHomeExt);
			sqlvoter.SelectColumn(sqlvoter.HouseholdNatRecord);
			sqlvoter.SelectColumn(sqlvoter.Legacy_Household_HouseholdRecord);
			sqlvoter.SelectColumn(sqlvoter.ImportData);
			sqlvoter.SelectColumn(sqlvoter.ImportDate);
			sqlvoter.SelectColumn(sqlvoter.IssueNote);
			sqlvoter.SelectColumn(sqlvoter.JobTitle);
			sqlvoter.SelectColumn(sqlvoter.LastName);
			sqlvoter.SelectColumn(sqlvoter.LobbyistFlag);
			sqlvoter.SelectColumn(sqlvoter.PriorLastName);
			sqlvoter.SelectColumn(sqlvoter.MiddleName);
			sqlvoter.SelectColumn(sqlvoter.NickName);
			sqlvoter.SelectColumn(sqlvoter.Notes);
			sqlvoter.SelectColumn(sqlvoter.MembershipExpirationDate);
			sqlvoter.SelectColumn(sqlvoter.MembershipProductDescription);
			sqlvoter.SelectColumn(sqlvoter.MembershipSinceDate);
			sqlvoter.SelectColumn(sqlvoter.Occupation);
			sqlvoter.SelectColumn(sqlvoter.PayrollFrequency);
			sqlvoter.SelectColumn(sqlvoter.StateOccupationTypeId);
			sqlvoter.SelectColumn(sqlvoter.Party);
			sqlvoter.SelectColumn(sqlvoter.PartyNote);
			sqlvoter.SelectColumn(sqlvoter.EmailReportedAsAbuse);
			sqlvoter.SelectColumn(sqlvoter.Profile);
			sqlvoter.SelectColumn(sqlvoter.RelatedCommitteeId);
			sqlvoter.SelectColumn(sqlvoter.RegistrationDate);
			sqlvoter.SelectColumn(sqlvoter.RoleNote);
			sqlvoter.SelectColumn(sqlvoter.Sex);
			sqlvoter.SelectColumn(sqlvoter.SmsListFlag);
			sqlvoter.SelectColumn(sqlvoter.SmsUnsubscribedFlag);
			sqlvoter.SelectColumn(sqlvoter.SmsBouncedFlag);
			sqlvoter.SelectColumn(sqlvoter.SourceId);
			sqlvoter.SelectColumn(sqlvoter.Spouse);
			sqlvoter.SelectColumn(sqlvoter.SSNumber);
			sqlvoter.SelectColumn(sqlvoter.Suffix);
			sqlvoter.SelectColumn(sqlvoter.SupportNote);
			sqlvoter.SelectColumn(sqlvoter.Title);
			sqlvoter.SelectColumn(sqlvoter.PhoneAlt2);
			sqlvoter.SelectColumn(sqlvoter.PhoneAlt2Ext);
			sqlvoter.SelectColumn(sqlvoter.PhoneBusDirect);
			sqlvoter.SelectColumn(sqlvoter.PhoneBusDirectExt);
			sqlvoter.SelectColumn(sqlvoter.UpdateDate);
			sqlvoter.SelectColumn(sqlvoter.UpdateContactId);
			sqlvoter.SelectColumn(sqlvoter.UserId);
			// User001 to User012, UserDate1 to UserDate3 and UserDecimal01 to UserDecimal03 are
			// selected together as one set.
			sqlvoter.SelectColumn(sqlvoter.User001);
			sqlvoter.SelectColumn(sqlvoter.User002);
			sqlvoter.SelectColumn(sqlvoter.User003);
			sqlvoter.SelectColumn(sqlvoter.User004);
			sqlvoter.SelectColumn(sqlvoter.User005);
			sqlvoter.SelectColumn(sqlvoter.User006);
			sqlvoter.SelectColumn(sqlvoter.User007);
			sqlvoter.SelectColumn(sqlvoter.User008);
			sqlvoter.SelectColumn(sqlvoter.User009);
			sqlvoter.SelectColumn(sqlvoter.User010);
			sqlvoter.SelectColumn(sqlvoter.VolunteerNote);
			sqlvoter.SelectColumn(sqlvoter.VoteHistory);
			sqlvoter.SelectColumn(sqlvoter.User011);
			sqlvoter.SelectColumn(sqlvoter.User012);
			sqlvoter.SelectColumn(sqlvoter.UserDate1);
			sqlvoter.SelectColumn(sqlvoter.UserDate2);
			sqlvoter.SelectColumn(sqlvoter.UserDate3);
			sqlvoter.SelectColumn(sqlvoter.UserDecimal01);
			sqlvoter.SelectColumn(sqlvoter.UserDecimal02);
			sqlvoter.SelectColumn(sqlvoter.UserDecimal03);
			sqlvoter.SelectColumn(sqlvoter.VoteHistoryPercent);
			sqlvoter.SelectColumn(sqlvoter.ContactId);
			sqlvoter.SelectColumn(sqlvoter.VoterImageKey);
			sqlvoter.SelectColumn(sqlvoter.DocumentId);
			sqlvoter.SelectColumn(sqlvoter.VoterNumber);
			sqlvoter.SelectColumn(sqlvoter.WebSite);
			// Last of the unconditional voter columns; everything after this depends on page
			// flags, module flags or the database type.
			sqlvoter.SelectColumn(sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
			// Each count column is added only when its page is visible. For example, with
			// ShowPage_Event false and ShowPage_Poll true, RecordCount_PollAnswer is in the query
			// and RecordCount_VoterEvent is not.
			if (ShowPage_Other)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_VoterMatch);

			if (ShowPage_Event)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_VoterEvent);

			if (ShowPage_Poll)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_PollAnswer);

			if (ShowPage_Relation)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_RelationAsObject);

			if (ShowPage_LawnSign)
				sqlvoter.SelectColumn(sqlvoter.LawnSignCount);

			// The Sales page needs four counts at once: orders, order lines, event tickets and
			// marketing notions.
			if (ShowPage_Sales)
			{
				sqlvoter.SelectColumn(sqlvoter.RecordCount_Order);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_OrderLine);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_EventTicket);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_MarketingNotion);
			}

			// Both counts here are gated twice, by the page flag and by a global module flag. With
			// the Contribution page shown but neither module active, this block adds no column.
			if (ShowPage_Contribution)
			{
				// The count of other household contributions is only meaningful when household
				// management is active.
				if (context.@global.HouseholdManagementModuleActive)
					sqlvoter.SelectColumn(sqlvoter.RecordCount_OtherHouseholdContr);
				if (context.@global.SupportSoftCredits)
					sqlvoter.SelectColumn(sqlvoter.RecordCount_SoftCredit);
			}

			if (ShowPage_Time)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_TimeLog);

			if (ShowPage_VoteHistory)
				sqlvoter.SelectColumn(sqlvoter.RecordCount_VoterHistory);

			// Used by the Log page
			if (ShowPage_Log)
			{
				// The Log page always gets log and email message counts; the clicked-link count
				// also needs the email campaign module.
				sqlvoter.SelectColumn(sqlvoter.RecordCount_Log);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_EmailMessage);
				if (context.@global.EmailCampaignModuleActive)
					sqlvoter.SelectColumn(sqlvoter.RecordCount_EmailClickedLink);
			}

			// License databases get client session, demo and quotation counts on the voter
			// whatever the page flags. Two more counts, FEC files and year-end history, come
			// through sqlvoter.sqlorg.
			if (sqlvoter.sqldatabase.IsLicense)
			{
				sqlvoter.SelectColumn(sqlvoter.RecordCount_ClientSession);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_Demo);
				sqlvoter.SelectColumn(sqlvoter.RecordCount_Quotation);
				// These two counts are read through sqlvoter.sqlorg, not through the
				// sqlorganization field set at the top of the method.
				sqlvoter.SelectColumn(sqlvoter.sqlorg.RecordCount_FecFile);
				sqlvoter.SelectColumn(sqlvoter.sqlorg.RecordCount_YearEndHistory);
			}

			// The dashboard reuses counts that the Log and Relation blocks may already have
			// selected above, so it calls EnsureSelected rather than SelectColumn. LogLastDate has
			// no other selection in this method.
			if (ShowPage_Dashboard)
			{
				sqlvoter.EnsureSelected(sqlvoter.RecordCount_Log);
				sqlvoter.EnsureSelected(sqlvoter.LogLastDate);
				sqlvoter.EnsureSelected(sqlvoter.RecordCount_RelationAsObject);
			}

			// The small photo comes from the document table on sqlvoter and is selected for every
			// voter, whatever the database type or page flags.
			sqlvoter.SelectColumn(sqlvoter.sqldocument.SmallPhoto);

			// Repeats the IsLicense test from the top of the method, so sqlorganization is read
			// only when JoinOuter_Organization assigned it.
			if (sqlvoter.sqldatabase.IsLicense)
			{
				sqlvoter.SelectColumn(sqlorganization.Candidate);
				sqlvoter.SelectColumn(sqlorganization.CandidateFECNumber);
				sqlvoter.SelectColumn(sqlorganization.CandidateName);
				sqlvoter.SelectColumn(sqlorganization.CandidateOffice);
				sqlvoter.SelectColumn(sqlorganization.CandidateState);
				sqlvoter.SelectColumn(sqlorganization.CD);
				sqlvoter.SelectColumn(sqlorganization.ConnectedOrgName);
				sqlvoter.SelectColumn(sqlorganization.ContactFrequencyId);
				sqlvoter.SelectColumn(sqlorganization.Contact);
				sqlvoter.SelectColumn(sqlorganization.Contact2);
				// Actual and contracted record counts are selected next to the date the actual
				// count was retrieved.
				sqlvoter.SelectColumn(sqlorganization.ActualRecordCount);
				sqlvoter.SelectColumn(sqlorganization.DateRecordCountRetrieved);
				sqlvoter.SelectColumn(sqlorganization.ContractedRecordCount);
				sqlvoter.SelectColumn(sqlorganization.County);
				sqlvoter.SelectColumn(sqlorganization.DatabaseId);
				sqlvoter.SelectColumn(sqlorganization.DatabaseIsContained);
				sqlvoter.SelectColumn(sqlorganization.DateOrganized);
				sqlvoter.SelectColumn(sqlorganization.DateLicenseStart);
				sqlvoter.SelectColumn(sqlorganization.DateLicenseEnd);
				sqlvoter.SelectColumn(sqlorganization.DateDatabaseEnd);
				sqlvoter.SelectColumn(sqlorganization.DateFirstRenewal);
				sqlvoter.SelectColumn(sqlorganization.DateNextOperation);
				sqlvoter.SelectColumn(sqlorganization.ExemptFromSalesTax);
				sqlvoter.SelectColumn(sqlorganization.F1Loaded);
				sqlvoter.SelectColumn(sqlorganization.FECDesignation);
				sqlvoter.SelectColumn(sqlorganization.FECNumber);
				sqlvoter.SelectColumn(sqlorganization.FECTypeDesignation);
				sqlvoter.SelectColumn(sqlorganization.FilingSoftwareUsed);
				sqlvoter.SelectColumn(sqlorganization.FilingStatusId);
				sqlvoter.SelectColumn(sqlorganization.FileFrequency);
				sqlvoter.SelectColumn(sqlorganization.Group);
				sqlvoter.SelectColumn(sqlorganization.InterestGroupCategory);
				sqlvoter.SelectColumn(sqlorganization.JurisdictionId);
				// One flag column per licensed module, each selected without a condition inside
				// the license block.
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Banking);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Calendar);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Canvassing);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Dashboard);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Disbursements);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_DonationManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_EmailCampaign);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_EventManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_FecFiling);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Financial);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_FinancialReports);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_FullCRM);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Future);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Gallery);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_HouseholdManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_IQ);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_LawnSign);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_LogManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_MetricDisplays);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_PledgeManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Polling);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_ProductSales);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Receipts);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_RelationshipManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Reminders);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_SharedDatabases);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_SoftCredits);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_SqlSearch);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_StateFiling);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_StateVoterList);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_TaskManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_Texting);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_TimeManagement);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_VenueCharting);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_VoteHistory);
				sqlvoter.SelectColumn(sqlorganization.ModuleActive_WebsiteComponents);
				// Next operation id and note go with DateNextOperation selected above.
				sqlvoter.SelectColumn(sqlorganization.NextOperationId);
				sqlvoter.SelectColumn(sqlorganization.NextOperationNote);
				sqlvoter.SelectColumn(sqlorganization.SD);
				sqlvoter.SelectColumn(sqlorganization.LD);
				sqlvoter.SelectColumn(sqlorganization.LicenseCount);
				sqlvoter.SelectColumn(sqlorganization.OfficeTypeId);
				sqlvoter.SelectColumn(sqlorganization.OrgId);
				sqlvoter.SelectColumn(sqlorganization.OrgTypeId);
				sqlvoter.SelectColumn(sqlorganization.Party);
				sqlvoter.SelectColumn(sqlorganization.ProductInUse);
				sqlvoter.SelectColumn(sqlorganization.RecordCount_ClientSession);
				sqlvoter.SelectColumn(sqlorganization.ReferredBy);
				sqlvoter.SelectColumn(sqlorganization.SalesTaxRate);
				sqlvoter.SelectColumn(sqlorganization.SoftwareId);
				sqlvoter.SelectColumn(sqlorganization.Status);
				sqlvoter.SelectColumn(sqlorganization.VersionId);
				sqlvoter.SelectColumn(sqlorganization.VoterId);
				sqlvoter.SelectColumn(sqlorganization.YearEndLoaded);
			}

			// Must stay last: the data table is created only after the full column list for the
			// voter, addresses, household, document and organization has been set up.
			sqlvoter.CreateDataTable();
		}
	}
}
