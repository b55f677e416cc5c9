/*
 * Sets up the voter-table query object and chooses which of its columns it fetches. Each call
 * creates a fresh table wrapper bound to the panel's context and may add an outer join to the home
 * address. It then either selects every column or, when the merge checkbox is checked, selects a
 * fixed set of bookkeeping columns plus each voter column whose matching field on sqlvoterimport
 * is non-null. sqlvoterimport must therefore already be set before a merge-mode call. The
 * configured query is left in the sqlvoter field, and nothing is returned.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Reads four inputs: FlgAddressProcessingRequired, ctlMerge.Checked, the fields of
        /// sqlvoterimport and the global committee master's email setting. It replaces sqlvoter
        /// outright, so running it again starts from an empty selection instead of adding to the
        /// previous one.
        /// </summary>
        public void ActionProcess_PrepareVoter()
        {
            // The wrapper is created before any join or column selection, because everything below
            // configures this new instance.
            this.sqlvoter = new TrlCore_SqlTable_Voter(this.context);


            // The same flag guards the six address reference columns in the merge branch. The join
            // and those columns are therefore either both present or both absent.
            if (this.FlgAddressProcessingRequired) this.sqlvoter.JoinOuter_HomeAddress();


            // Without merge the query fetches all columns, and none of the import-field checks
            // below are made.
            if (!this.ctlMerge.Checked)
            {
                this.sqlvoter.SelectAll();
            }
            else
            {
                // In merge mode these eight columns are always selected, whatever the import
                // fields hold: the contact id, creator and updater ids, both dates, notes,
                // contributor type and source.
                this.sqlvoter.SelectColumn(this.sqlvoter.ContactId);
                this.sqlvoter.SelectColumn(this.sqlvoter.CreateContactId);
                this.sqlvoter.SelectColumn(this.sqlvoter.UpdateContactId);
                this.sqlvoter.SelectColumn(this.sqlvoter.CreateDate);
                this.sqlvoter.SelectColumn(this.sqlvoter.UpdateDate);
                this.sqlvoter.SelectColumn(this.sqlvoter.Notes);
                this.sqlvoter.SelectColumn(this.sqlvoter.ContributorTypeId);
                this.sqlvoter.SelectColumn(this.sqlvoter.SourceId);

                // The voter's address reference ids are fetched only when address processing is
                // on. This matches the join added above.
                if (this.FlgAddressProcessingRequired)
                {
                    this.sqlvoter.SelectColumn(this.sqlvoter.DefaultDisplayAddressType);
                    this.sqlvoter.SelectColumn(this.sqlvoter.AddressDefaultDisplayId);
                    this.sqlvoter.SelectColumn(this.sqlvoter.AddressMailingId);
                    this.sqlvoter.SelectColumn(this.sqlvoter.AddressMainHomeId);
                    this.sqlvoter.SelectColumn(this.sqlvoter.AddressMainWorkId);
                    this.sqlvoter.SelectColumn(this.sqlvoter.AddressRegistrationId);
                }

                // Either voter-number source fills the same VoterNumber column. Several columns
                // are passed to EnsureSelected more than once in this branch (LastName up to five
                // times), so a repeated call for an already selected column has to be acceptable.
                if (this.sqlvoterimport.SOSVoterNumber != null) this.sqlvoter.EnsureSelected(this.sqlvoter.VoterNumber);
                if (this.sqlvoterimport.AffidavitNumber != null) this.sqlvoter.EnsureSelected(this.sqlvoter.VoterNumber);
                if (this.sqlvoterimport.Title != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Title);
                // A suffix field also pulls in LastName, so a merge that sets Suffix still has the
                // last name on the existing row.
                if (this.sqlvoterimport.Suffix != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.Suffix);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
                }
                if (this.sqlvoterimport.FirstName != null) this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                if (this.sqlvoterimport.NickName != null) this.sqlvoter.EnsureSelected(this.sqlvoter.NickName);
                if (this.sqlvoterimport.MiddleName != null) this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                // LastName is selected in every merge, even when no import name field is set.
                this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);

                // Each combined name field pulls in every voter name part it can cover. For
                // example, a non-null FullName selects First, Middle, Last, Title and Suffix,
                // while NameLastandSuffix selects only Last and Suffix.
                if ((this.sqlvoterimport.FullName) != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.Title);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.Suffix);
                }
                if (this.sqlvoterimport.NameLastFirstandMiddle != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
                }
                if (this.sqlvoterimport.NameLastFirstandMiddleSuffix != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.Suffix);
                }
                if (this.sqlvoterimport.NameFirstandMiddle != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                }
                if (this.sqlvoterimport.NameLastandSuffix != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.LastName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.Suffix);
                }
                if (this.sqlvoterimport.NameFirstandMiddleandNick != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.FirstName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.MiddleName);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.NickName);
                }

                // Import FamilyNotes is matched to the voter's Family column, not a column of the
                // same name.
                if (this.sqlvoterimport.FamilyNotes != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Family);
                // A Title field selects Sex as well as the Title column selected earlier. The
                // merge can then see the existing Sex value whenever a title is imported.
                if (this.sqlvoterimport.Sex != null || this.sqlvoterimport.Title != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Sex);
                // Either of the two party fields maps to the single Party column.
                if (this.sqlvoterimport.Party != null || this.sqlvoterimport.Party1 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Party);
                if (this.sqlvoterimport.AddressEffectiveDate != null) this.sqlvoter.EnsureSelected(this.sqlvoter.EffectiveAddressDate);
                if (this.sqlvoterimport.HouseholdRecord != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Legacy_Household_HouseholdRecord);
                if (this.sqlvoterimport.HouseholdNatRecord != null) this.sqlvoter.EnsureSelected(this.sqlvoter.HouseholdNatRecord);
                // Head of household can arrive as a string, an int or a bool. Any one of them
                // selects the single Legacy_Household_HeadOfHousehold column.
                if (this.sqlvoterimport.HeadofHousehold_Str != null || this.sqlvoterimport.HeadofHousehold_Int != null || this.sqlvoterimport.HeadofHousehold_Bool != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Legacy_Household_HeadOfHousehold);
                // A home phone or PhoneBuilder1 value selects four columns, home and alternate
                // numbers each with their extension. The existing alternate slot is therefore
                // fetched whenever a home number is imported.
                if (this.sqlvoterimport.HomePhone != null || this.sqlvoterimport.PhoneBuilder1 != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneHome);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneHomeExt);

                    this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAlt);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAltExt);
                }
                // An extension imported without a home number selects only the extension column.
                if (this.sqlvoterimport.HomePhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneHomeExt);

                // An alternate number, given directly or through AltPhoneBuilder1, selects
                // PhoneAlt. It may already be selected by the home-phone block above.
                if (this.sqlvoterimport.AltPhone != null || this.sqlvoterimport.AltPhoneBuilder1 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAlt);
                if (this.sqlvoterimport.AltPhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAltExt);

                if (this.sqlvoterimport.AltPhone2 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAlt2);
                if (this.sqlvoterimport.AltPhoneExt2 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneAlt2Ext);

                if (this.sqlvoterimport.BusPhone != null || this.sqlvoterimport.BusPhoneBuilder1 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBus);
                if (this.sqlvoterimport.BusPhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBusExt);

                // The second business phone maps to the PhoneBusDirect columns, not to PhoneBus.
                if (this.sqlvoterimport.BusPhone2 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBusDirect);
                if (this.sqlvoterimport.BusPhone2Ext != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBusDirectExt);

                if (this.sqlvoterimport.BusFaxPhone != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBusFax);
                if (this.sqlvoterimport.BusFaxPhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneBusFaxExt);

                if (this.sqlvoterimport.CellPhone != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneCell);
                if (this.sqlvoterimport.CellPhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneCellExt);

                if (this.sqlvoterimport.FaxPhone != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneFax);
                if (this.sqlvoterimport.FaxPhoneExt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PhoneFaxExt);

                if (this.sqlvoterimport.Employer != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Employer);
                if (this.sqlvoterimport.Occupation != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Occupation);
                if (this.sqlvoterimport.JobTitle != null) this.sqlvoter.EnsureSelected(this.sqlvoter.JobTitle);

                // Either email field selects both address columns and both list flags. Importing
                // only AltEmail still fetches the primary address, and importing only EMail still
                // fetches the alternate one.
                if (this.sqlvoterimport.EMail != null || this.sqlvoterimport.AltEmail != null)
                {
                    this.sqlvoter.EnsureSelected(this.sqlvoter.EmailAddress);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.EmailListFlag);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.AltEmailAddress);
                    this.sqlvoter.EnsureSelected(this.sqlvoter.AltEmailListFlag);

                    // The two enabled flags are added only when the committee master's
                    // EnableEmailAddressesDuringImport data compares equal to true. Otherwise they
                    // stay out of the merge selection.
                    if (this.context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data == true)
                    {
                        this.sqlvoter.EnsureSelected(this.sqlvoter.EmailEnabled);
                        this.sqlvoter.EnsureSelected(this.sqlvoter.AltEmailEnabled);
                    }
                }

                // Email notes are checked separately from the addresses, so a note alone selects
                // only its own column.
                if (this.sqlvoterimport.EmailNote != null) this.sqlvoter.EnsureSelected(this.sqlvoter.EmailNote);
                if (this.sqlvoterimport.AltEmailNote != null) this.sqlvoter.EnsureSelected(this.sqlvoter.AltEmailNote);

                // User001 through User012 each map one-to-one to the voter column of the same
                // name.
                if (this.sqlvoterimport.User001 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User001);
                if (this.sqlvoterimport.User002 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User002);
                if (this.sqlvoterimport.User003 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User003);
                if (this.sqlvoterimport.User004 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User004);
                if (this.sqlvoterimport.User005 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User005);
                if (this.sqlvoterimport.User006 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User006);
                if (this.sqlvoterimport.User007 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User007);
                if (this.sqlvoterimport.User008 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User008);
                if (this.sqlvoterimport.User009 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User009);
                if (this.sqlvoterimport.User010 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User010);
                if (this.sqlvoterimport.User011 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User011);
                if (this.sqlvoterimport.User012 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.User012);
                if (this.sqlvoterimport.PollAssistance != null) this.sqlvoter.EnsureSelected(this.sqlvoter.PollAssistance);
                // VoterHistoryImport_VV is fetched under the same name whenever the import side
                // has it.
                if (this.sqlvoterimport.VoterHistoryImport_VV != null) this.sqlvoter.EnsureSelected(this.sqlvoter.VoterHistoryImport_VV);
                
                // Each of the four UserDecimal columns is selected when either its numeric import
                // field or the matching RatingString field is present. For example, RatingString03
                // alone selects UserDecimal03.
                if (this.sqlvoterimport.UserDecimal01 != null || this.sqlvoterimport.RatingString01 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal01);
                if (this.sqlvoterimport.UserDecimal02 != null || this.sqlvoterimport.RatingString02 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal02);
                if (this.sqlvoterimport.UserDecimal03 != null || this.sqlvoterimport.RatingString03 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal03);
                if (this.sqlvoterimport.UserDecimal04 != null || this.sqlvoterimport.RatingString04 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal04);
                // Registration date can come as a date or as a string in any of three layouts. Any
                // of the four selects the single RegistrationDate column.
                if (this.sqlvoterimport.RegistrationDate != null || this.sqlvoterimport.RegDateStringYYYYMMDD != null || this.sqlvoterimport.RegDateStringYYMMDD != null || this.sqlvoterimport.RegDateStringMMDDYYYY != null) this.sqlvoter.EnsureSelected(this.sqlvoter.RegistrationDate);
                // Each of the three user dates accepts a date or a string form, and either one
                // selects the same UserDateN column.
                if (this.sqlvoterimport.UserDate1 != null || this.sqlvoterimport.UserDate1String != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDate1);
                if (this.sqlvoterimport.UserDate2 != null || this.sqlvoterimport.UserDate2String != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDate2);
                if (this.sqlvoterimport.UserDate3 != null || this.sqlvoterimport.UserDate3String != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDate3);

                // The RatingString fields are mapped to their UserDecimal columns here as well as
                // in the combined checks above.
                if (this.sqlvoterimport.RatingString01 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal01);
                if (this.sqlvoterimport.RatingString02 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal02);
                if (this.sqlvoterimport.RatingString03 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal03);
                if (this.sqlvoterimport.RatingString04 != null) this.sqlvoter.EnsureSelected(this.sqlvoter.UserDecimal04);

                // The import Category field is matched to the voter's LobbyistFlag column.
                if (this.sqlvoterimport.Category != null) this.sqlvoter.EnsureSelected(this.sqlvoter.LobbyistFlag);
                if (this.sqlvoterimport.CFBRegistration != null) this.sqlvoter.EnsureSelected(this.sqlvoter.CFBRegistration);
                if (this.sqlvoterimport.EmployeeId != null) this.sqlvoter.EnsureSelected(this.sqlvoter.EmployeeId);
                if (this.sqlvoterimport.WebSite != null) this.sqlvoter.EnsureSelected(this.sqlvoter.WebSite);
                // Birth date has six import forms (a date, four string layouts and an int year).
                // Any one of them selects BirthDate.
                if (this.sqlvoterimport.BirthDate != null || this.sqlvoterimport.BirthDateStringYYMMDD != null || this.sqlvoterimport.BirthDateStringMMDDYYYY != null || this.sqlvoterimport.BirthDateStringYYYYMMDD != null || this.sqlvoterimport.BirthDateStringYYYY != null || this.sqlvoterimport.BirthDateYearInt != null) this.sqlvoter.EnsureSelected(this.sqlvoter.BirthDate);
                if (this.sqlvoterimport.BirthPlace != null) this.sqlvoter.EnsureSelected(this.sqlvoter.BirthPlace);
                // This column is already selected unconditionally at the top of the merge branch,
                // so this call selects nothing new.
                if (this.sqlvoterimport.ContributorType_number_string != null) this.sqlvoter.EnsureSelected(this.sqlvoter.ContributorTypeId);
                // Spouse is the last mapped field, and after it the query is left as configured in
                // sqlvoter.
                if (this.sqlvoterimport.Spouse != null) this.sqlvoter.EnsureSelected(this.sqlvoter.Spouse);
            }
        }
    }
}
