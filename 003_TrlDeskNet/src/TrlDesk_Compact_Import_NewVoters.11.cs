/*
 * Copies one parsed import row into a voter record, field by field, and starts address creation
 * for it. ImportDetail_CreateVoter first resets the target record. It then maps household flags,
 * name parts, phones, employment, email, dates, party, user fields and ratings, changing case and
 * trimming or truncating text as it goes. A column object that is null in the import is skipped,
 * so that target field keeps whatever initialization left in it. Later steps read values set by
 * earlier ones, so the order matters, and both methods read or write panel state such as
 * StrEmailsImported, FlgBulkLoad, VoterImport, ArrayParty and IntCodeSource.
 */
namespace TrlDeskNet {
    using System;
    using System.Text;
    using System.Windows.Forms;

    using ExtCore;
    using TrlCore;

    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process {
        /* ------------------------ */
        /* ---- Radix Commands ---- */
        public void ImportDetail_CreateVoter(
            TrlCore_SqlTable_Voter sqlvoterxx,
            TrlCore_SqlTable_Voter_Import sqlvoter_import) {

            /* ------------------------- */
            /* ---- Local variables ---- */
            String StrName;

            // Holds either the sex derived from Title or the one normalised from the Sex column;
            // each path fills it before it is assigned.
            String StrSex;

            // Receives the result of parsing a date string with the MMddyyyy pattern; it is reused
            // for both date columns further down.
            ExtCore_DescDateTime DtRecordDate;

            // Standard Sql Initialization
            sqlvoterxx.SqlInitializeForImportFunction();

            // Default Household
            if (sqlvoter_import.HeadofHousehold_Str != null) {
                // The head-of-household column may come as text, integer or boolean, and each form
                // is checked. Any one of them can set the flag to true, but none of them ever sets
                // it false. For example, text "h" does not match, because the comparison is
                // case-sensitive.
                if (sqlvoter_import.HeadofHousehold_Str.Text == "H") sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            // Only the exact value 1 counts as head of household; 0, 2 or any other number leaves
            // the flag as it was.
            if (sqlvoter_import.HeadofHousehold_Int != null) {
                if (sqlvoter_import.HeadofHousehold_Int.Data == 1) sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            if (sqlvoter_import.HeadofHousehold_Bool != null) {
                if (sqlvoter_import.HeadofHousehold_Bool.Data) sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            // Household
            if (sqlvoter_import.HouseholdRecord != null) sqlvoterxx.Legacy_Household_HouseholdRecord.Assign_Trim_Truncate(sqlvoter_import.HouseholdRecord);
            // These three text fields are copied without any case change, unlike the name fields
            // below.
            if (sqlvoter_import.AffidavitNumber != null) sqlvoterxx.AffidavitNumber.Assign_Trim_Truncate(sqlvoter_import.AffidavitNumber);
            if (sqlvoter_import.HouseholdNatRecord != null) sqlvoterxx.HouseholdNatRecord.Assign_Trim_Truncate(sqlvoter_import.HouseholdNatRecord);

            // Name
            if (sqlvoter_import.Title != null) sqlvoterxx.Title.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Title));

            // Sex is inferred from the title only when the import has neither a Sex nor a SexId
            // column, so an explicit column always wins. For example, Title "Mrs." gives "F", "Mr"
            // gives "M", and "Dr" falls to the default and stores an empty string.
            if (sqlvoter_import.Title != null) {
                if (sqlvoter_import.Sex == null && sqlvoter_import.SexId == null) {
                    StrSex = "";
                    // The switch compares the title after SetFirstLetterToUpper, so only the
                    // listed spellings, as they come back from that call, match a case.
                    switch(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Title)) {
                    case "Mr": case "Mr.": StrSex = "M"; break;
                    case "Mrs": case "Mrs.": case "Ms": case "Ms.": case "Miss": StrSex = "F"; break;
                    default: StrSex = ""; break; }

                    sqlvoterxx.Sex.Assign_Trim_Truncate(StrSex); }}

            if (sqlvoter_import.VoterNote != null) {
                // A note that is present but empty is skipped, so it never overwrites Notes with a
                // blank value.
                if (sqlvoter_import.VoterNote.Text != "") sqlvoterxx.Notes.Assign_Trim_Truncate(sqlvoter_import.VoterNote); }

            if (sqlvoter_import.Sex != null) {
                // Keeps only the first character of the trimmed value, in upper case. For example,
                // " female " becomes "F" and "male" becomes "M". Any other non-empty value, such
                // as "x" or "U", becomes "S", while an all-blank value stays empty and is stored
                // as "".
                StrSex = sqlvoter_import.Sex.Text.Trim();
                if (StrSex.Length < 1) { } else {
                    StrSex = StrSex.Substring(0, 1);
                    StrSex = StrSex.ToUpper();
                    if (StrSex != "M" && StrSex != "F")
                        StrSex = "S"; }
                sqlvoterxx.Sex.Assign_Trim_Truncate(StrSex); }

            // The last name goes through SetCase_LastName, a different casing routine from the one
            // used for the other name parts.
            if (sqlvoter_import.LastName != null) sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlvoter_import.LastName.Text));

            if (sqlvoter_import.FirstName != null) sqlvoterxx.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FirstName));

            if (sqlvoter_import.MiddleName != null) sqlvoterxx.MiddleName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.MiddleName));

            if (sqlvoter_import.Suffix != null) {
                if (sqlvoter_import.Suffix.Text.StartsWith("-")) {
                    // A suffix starting with "-" is treated as part of a hyphenated surname. It is
                    // appended to the imported last name and overwrites the LastName set above;
                    // for example, LastName "Smith" with Suffix "-Jones" gives a last name of
                    // "Smith" followed by "-Jones", and Suffix is left unset. This path uses
                    // SetFirstLetterToUpper, not SetCase_LastName.
                    sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.LastName) + 
                                                          ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Suffix)); }
                else sqlvoterxx.Suffix.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Suffix)); }

            if (sqlvoter_import.NickName != null) sqlvoterxx.NickName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.NickName));

            if (sqlvoter_import.BirthPlace != null) sqlvoterxx.BirthPlace.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.BirthPlace));

            if (sqlvoter_import.Spouse != null) sqlvoterxx.Spouse.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Spouse));

            if (sqlvoter_import.FamilyNotes != null) sqlvoterxx.Family.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FamilyNotes));

            // Birth date is copied as is, with no null-value check, unlike the user dates further
            // down.
            if (sqlvoter_import.BirthDate != null) sqlvoterxx.BirthDate.Data = sqlvoter_import.BirthDate.Data;

            // Phone
            if (sqlvoter_import.HomePhone != null) {
                StrName = "";
                // Only the home phone uses the overload that splits out an extension, which it
                // returns in StrName. That extension is stored only when the import has no
                // HomePhoneExt column, because the explicit column is assigned right after and
                // would replace it.
                sqlvoterxx.PhoneHome.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.HomePhone.Text, out StrName);
                if (StrName != "") {
                    if (sqlvoter_import.HomePhoneExt == null)
                        sqlvoterxx.PhoneHomeExt.Assign_Trim_Truncate(StrName); }}

            if (sqlvoter_import.HomePhoneExt != null) sqlvoterxx.PhoneHomeExt.Assign_Trim_Truncate(sqlvoter_import.HomePhoneExt);

            // The remaining phone numbers are normalised the same way, but without extension
            // splitting; each extension comes only from its own column.
            if (sqlvoter_import.AltPhone != null) sqlvoterxx.PhoneAlt.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone.Text);
            if (sqlvoter_import.AltPhoneExt != null) sqlvoterxx.PhoneAltExt.Assign_Trim_Truncate(sqlvoter_import.AltPhoneExt);

            if (sqlvoter_import.BusPhone != null) sqlvoterxx.PhoneBus.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone.Text);
            if (sqlvoter_import.BusPhoneExt != null) sqlvoterxx.PhoneBusExt.Assign_Trim_Truncate(sqlvoter_import.BusPhoneExt);

            if (sqlvoter_import.BusPhone2 != null) sqlvoterxx.PhoneBusDirect.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone2.Text);
            if (sqlvoter_import.BusPhone2Ext != null) sqlvoterxx.PhoneBusDirectExt.Assign_Trim_Truncate(sqlvoter_import.BusPhone2Ext);

            if (sqlvoter_import.AltPhone2 != null) sqlvoterxx.PhoneAlt2.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone2.Text);
            if (sqlvoter_import.AltPhoneExt2 != null) sqlvoterxx.PhoneAlt2Ext.Assign_Trim_Truncate(sqlvoter_import.AltPhoneExt2);

            if (sqlvoter_import.BusFaxPhone != null) sqlvoterxx.PhoneBusFax.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusFaxPhone.Text);
            if (sqlvoter_import.BusFaxPhoneExt != null) sqlvoterxx.PhoneBusFaxExt.Assign_Trim_Truncate(sqlvoter_import.BusFaxPhoneExt);

            if (sqlvoter_import.CellPhone != null) sqlvoterxx.PhoneCell.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.CellPhone.Text);
            if (sqlvoter_import.CellPhoneExt != null) sqlvoterxx.PhoneCellExt.Assign_Trim_Truncate(sqlvoter_import.CellPhoneExt);

            if (sqlvoter_import.FaxPhone != null) sqlvoterxx.PhoneFax.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.FaxPhone.Text);
            if (sqlvoter_import.FaxPhoneExt != null) sqlvoterxx.PhoneFaxExt.Assign_Trim_Truncate(sqlvoter_import.FaxPhoneExt);

            // ------------- Employments
            if (sqlvoter_import.Employer != null) sqlvoterxx.Employer.Assign_Trim_Truncate(sqlvoter_import.Employer);
            if (sqlvoter_import.Occupation != null) sqlvoterxx.Occupation.Assign_Trim_Truncate(sqlvoter_import.Occupation);
            if (sqlvoter_import.EmployeeId != null) sqlvoterxx.EmployeeId.Assign_Trim_Truncate(sqlvoter_import.EmployeeId.Text);

            // ------------- Email
            if (sqlvoter_import.EMail != null) {
                sqlvoterxx.EmailAddress.Assign_Trim_Truncate(sqlvoter_import.EMail);
                if (sqlvoterxx.EmailAddress.Text.Trim() != "") {
                    // Each non-blank address is added to the shared StrEmailsImported buffer with
                    // a "<br>" suffix, so the buffer grows across every row imported by this panel
                    // instance. The list flag is always set, but the enabled flag follows the
                    // committee's EnableEmailAddressesDuringImport setting.
                    StrEmailsImported.AppendLine(sqlvoterxx.EmailAddress.Text.Trim() + "<br>");
                    sqlvoterxx.EmailListFlag.Data = true;
                    if (context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data) // 05.19.23
                        sqlvoterxx.EmailEnabled.Data = true;
                } }

            if (sqlvoter_import.EmailNote != null) sqlvoterxx.EmailNote.Assign_Trim_Truncate(sqlvoter_import.EmailNote);

            if (sqlvoter_import.AltEmail != null) {
                sqlvoterxx.AltEmailAddress.Assign_Trim_Truncate(sqlvoter_import.AltEmail);
                if (sqlvoterxx.AltEmailAddress.Text.Trim() != "") {
                    // Alternate addresses go into the same buffer, tagged " (alt email)", and
                    // follow the same flag rules as the main address.
                    StrEmailsImported.AppendLine(sqlvoterxx.AltEmailAddress.Text.Trim() + " (alt email)<br>");
                    sqlvoterxx.AltEmailListFlag.Data = true;
                    if (context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data) // 05.19.23
                        sqlvoterxx.AltEmailEnabled.Data = true;
                } }

            if (sqlvoter_import.AltEmailNote != null) sqlvoterxx.AltEmailNote.Assign_Trim_Truncate(sqlvoter_import.AltEmailNote);

            if (sqlvoter_import.RegistrationDate != null) sqlvoterxx.RegistrationDate.Data = sqlvoter_import.RegistrationDate.Data;

            if (sqlvoter_import.UserDate1 != null) {
                // Dates marked NullValue are skipped, so an empty cell in the file never clears a
                // user date.
                if (!sqlvoter_import.UserDate1.NullValue) sqlvoterxx.UserDate1.Data = sqlvoter_import.UserDate1.Data; }

            if (sqlvoter_import.UserDate2 != null) {
                if (!sqlvoter_import.UserDate2.NullValue) sqlvoterxx.UserDate2.Data = sqlvoter_import.UserDate2.Data;}

            if (sqlvoter_import.UserDate3 != null) {
                if (!sqlvoter_import.UserDate3.NullValue) sqlvoterxx.UserDate3.Data = sqlvoter_import.UserDate3.Data;}

            if (sqlvoter_import.UserDecimal01 != null) {
                // Decimals are copied whether or not they hold a value; they are assigned a second
                // time by AssignIfDifferent further down.
                sqlvoterxx.UserDecimal01.Data = sqlvoter_import.UserDecimal01.Data; }

            if (sqlvoter_import.UserDecimal02 != null) {
                sqlvoterxx.UserDecimal02.Data = sqlvoter_import.UserDecimal02.Data;}

            if (sqlvoter_import.UserDecimal03 != null) {
                sqlvoterxx.UserDecimal03.Data = sqlvoter_import.UserDecimal03.Data;}

           if (sqlvoter_import.UserDecimal04 != null) {
               sqlvoterxx.UserDecimal04.Data = sqlvoter_import.UserDecimal04.Data;}
            
            // ------------- National
            if (sqlvoter_import.RegistrationLastChangedDateStringyymmdd != null) {
                // The text is parsed with the MMddyyyy pattern, and the result is stored on the
                // import object in a newly created field, not on the voter. If parsing yields
                // NullValue, the new field is left unset.
                StrName = sqlvoter_import.RegistrationLastChangedDateStringyymmdd.Text;
                sqlvoter_import.RegistrationLastChangedDate = new ExtCore_DescDateTime(context, "RegistrationLastChangedDate");
                DtRecordDate = ExtCore_DescDateTime.ParseDate(context, StrName, "MMddyyyy");
                if (DtRecordDate.NullValue) { } else sqlvoter_import.RegistrationLastChangedDate.Data = DtRecordDate.Data;
            }

            // The state voter number is stored in the record's VoterNumber field.
            if (sqlvoter_import.SOSVoterNumber != null) sqlvoterxx.VoterNumber.Assign_Trim_Truncate(sqlvoter_import.SOSVoterNumber);
            // Party text is mapped through ArrayParty by ImportDetail_Party. A Party1 column, when
            // present, runs after Party and replaces its result.
            if (sqlvoter_import.Party != null) sqlvoterxx.Party.Assign_Trim_Truncate(TrlCore_VoterImport.ImportDetail_Party(ArrayParty, sqlvoter_import.Party.Text, true));
            if (sqlvoter_import.Party1 != null) {
                // An empty or single-space Party1 falls back to Party2, which is read without its
                // own null check.
                if (sqlvoter_import.Party1.Text == "" || sqlvoter_import.Party1.Text == " ")
                    sqlvoterxx.Party.Assign_Trim_Truncate(TrlCore_VoterImport.ImportDetail_Party(ArrayParty, sqlvoter_import.Party2.Text, true));
                else sqlvoterxx.Party.Assign_Trim_Truncate(TrlCore_VoterImport.ImportDetail_Party(ArrayParty, sqlvoter_import.Party1.Text, true)); }

            // The user text fields use Assign_Truncate instead of the Assign_Trim_Truncate used
            // almost everywhere else.
            if (sqlvoter_import.User001 != null) sqlvoterxx.User001.Assign_Truncate(sqlvoter_import.User001);
            if (sqlvoter_import.User002 != null) sqlvoterxx.User002.Assign_Truncate(sqlvoter_import.User002);
            if (sqlvoter_import.User003 != null) sqlvoterxx.User003.Assign_Truncate(sqlvoter_import.User003);
            if (sqlvoter_import.User004 != null) sqlvoterxx.User004.Assign_Truncate(sqlvoter_import.User004);
            if (sqlvoter_import.User005 != null) sqlvoterxx.User005.Assign_Truncate(sqlvoter_import.User005);
            if (sqlvoter_import.User006 != null) sqlvoterxx.User006.Assign_Truncate(sqlvoter_import.User006);
            if (sqlvoter_import.User007 != null) sqlvoterxx.User007.Assign_Truncate(sqlvoter_import.User007);
            if (sqlvoter_import.User008 != null) sqlvoterxx.User008.Assign_Truncate(sqlvoter_import.User008);
            if (sqlvoter_import.User009 != null) sqlvoterxx.User009.Assign_Truncate(sqlvoter_import.User009);
            if (sqlvoter_import.User010 != null) sqlvoterxx.User010.Assign_Truncate(sqlvoter_import.User010);
            if (sqlvoter_import.User011 != null) sqlvoterxx.User011.Assign_Truncate(sqlvoter_import.User011);
            if (sqlvoter_import.User012 != null) sqlvoterxx.User012.Assign_Truncate(sqlvoter_import.User012);
       
            if (sqlvoter_import.PollAssistance != null) sqlvoterxx.PollAssistance.Assign_Trim_Truncate(sqlvoter_import.PollAssistance);
  
            if (sqlvoter_import.VoterHistoryImport_VV != null) sqlvoterxx.VoterHistoryImport_VV.Assign_Trim_Truncate(sqlvoter_import.VoterHistoryImport_VV);

            if (sqlvoter_import.UserDecimal01 != null) sqlvoterxx.UserDecimal01.AssignIfDifferent(sqlvoter_import.UserDecimal01);
            if (sqlvoter_import.UserDecimal02 != null) sqlvoterxx.UserDecimal02.AssignIfDifferent(sqlvoter_import.UserDecimal02);
            if (sqlvoter_import.UserDecimal03 != null) sqlvoterxx.UserDecimal03.AssignIfDifferent(sqlvoter_import.UserDecimal03);
            if (sqlvoter_import.UserDecimal04 != null) sqlvoterxx.UserDecimal04.AssignIfDifferent(sqlvoter_import.UserDecimal04);
            // The rating strings run after the decimal assignments, so a non-blank rating string
            // overrides the decimal column for the same slot; blank strings leave the decimal as
            // it was.
            if (sqlvoter_import.RatingString01 != null) { if (sqlvoter_import.RatingString01.Text.Trim() != "") sqlvoterxx.UserDecimal01.AssignIfDifferent(sqlvoter_import.RatingString01.Text); }
            if (sqlvoter_import.RatingString02 != null) { if (sqlvoter_import.RatingString02.Text.Trim() != "") sqlvoterxx.UserDecimal02.AssignIfDifferent(sqlvoter_import.RatingString02.Text); }
            if (sqlvoter_import.RatingString03 != null) { if (sqlvoter_import.RatingString03.Text.Trim() != "") sqlvoterxx.UserDecimal03.AssignIfDifferent(sqlvoter_import.RatingString03.Text); }
            if (sqlvoter_import.RatingString04 != null) { if (sqlvoter_import.RatingString04.Text.Trim() != "") sqlvoterxx.UserDecimal04.AssignIfDifferent(sqlvoter_import.RatingString04.Text); }

            // CFBRegistration text is copied directly, with no trimming or truncation call.
            if (sqlvoter_import.CFBRegistration != null) sqlvoterxx.CFBRegistration.Text = sqlvoter_import.CFBRegistration.Text;
            if (sqlvoter_import.JobTitle != null) sqlvoterxx.JobTitle.Assign_Trim_Truncate(sqlvoter_import.JobTitle);
            if (sqlvoter_import.WebSite != null) sqlvoterxx.WebSite.Assign_Trim_Truncate(sqlvoter_import.WebSite.Text);

            // When the file has no created or updated column, the current local time is used.
            if (sqlvoter_import.DateAdded_Created != null) sqlvoterxx.CreateDate.Data = sqlvoter_import.DateAdded_Created.Data; else sqlvoterxx.CreateDate.Data = System.DateTime.Now;
            if (sqlvoter_import.DateLastUpdated != null) sqlvoterxx.UpdateDate.Data = sqlvoter_import.DateLastUpdated.Data; else sqlvoterxx.UpdateDate.Data = System.DateTime.Now;

            // This must follow every step that writes LastName, including the hyphenated-suffix
            // step. The type is 1 when a last name exists and 3 otherwise, and an explicit
            // ContributorType column then replaces either value.
            if (sqlvoterxx.LastName.Text != "") sqlvoterxx.ContributorTypeId.Data = 1; else sqlvoterxx.ContributorTypeId.Data = 3;
            if (sqlvoter_import.ContributorType_number_string != null)
                sqlvoterxx.ContributorTypeId.Data = TrlCore_VoterImport.ImportDetail_EntityType(sqlvoter_import.ContributorType_number_string.Text); 

            // In bulk load, addresses are created only when VoterImport.sqladdress has a nonzero
            // AddressId; zero skips creation for this row. AddressId 1 raises a debug-build
            // assertion first and then still creates the addresses. Outside bulk load, addresses
            // are always created.
            if (FlgBulkLoad) {
                if (VoterImport.sqladdress.AddressId.Data != 0) { 
                    if (VoterImport.sqladdress.AddressId.Data == 1)
                        System.Diagnostics.Debug.Assert(false, @"Unknown Address-1; please email to support@helpdesk.example");
                    VoterImport.CreateVoter_Addresses_Default(); }}
            else VoterImport.CreateVoter_Addresses_Default();

            if (sqlvoter_import.AddressEffectiveDate != null) sqlvoterxx.EffectiveAddressDate.Data = sqlvoter_import.AddressEffectiveDate.Data;
            // Parsed the same way as the registration change date, and likewise stored on the
            // import object.
            if (sqlvoter_import.NationalChangeOfAddressDateStringyymmdd != null) {
                StrName = sqlvoter_import.NationalChangeOfAddressDateStringyymmdd.Text;
                sqlvoter_import.NationalChangeOfAddressDate = new ExtCore_DescDateTime(context, "NationalChangeOfAddressDate");
                DtRecordDate = ExtCore_DescDateTime.ParseDate(context, StrName, "MMddyyyy"); 
                if (DtRecordDate.NullValue) { } else sqlvoter_import.NationalChangeOfAddressDate.Data = DtRecordDate.Data; }

            // Every created voter is stamped with the panel's source code and the id of the
            // logged-on user.
            sqlvoterxx.SourceId.Data = IntCodeSource;
            sqlvoterxx.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
        }

        /// <summary>
        /// Runs a reduced subset of ImportDetail_CreateVoter: first and last name, created and
        /// updated dates, contributor type, addresses, source and creator. It does not call
        /// SqlInitializeForImportFunction, so any other fields keep whatever the caller left on
        /// sqlvoterxx.
        /// </summary>
        public void ImportDetail_CreateVoter_Experimental(
            TrlCore_SqlTable_Voter sqlvoterxx,
            TrlCore_SqlTable_Voter_Import sqlvoter_import) {

            if (sqlvoter_import.LastName != null) sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlvoter_import.LastName.Text));

            if (sqlvoter_import.FirstName != null) sqlvoterxx.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FirstName));

            if (sqlvoter_import.DateAdded_Created != null) sqlvoterxx.CreateDate.Data = sqlvoter_import.DateAdded_Created.Data; else sqlvoterxx.CreateDate.Data = System.DateTime.Now;
            if (sqlvoter_import.DateLastUpdated != null) sqlvoterxx.UpdateDate.Data = sqlvoter_import.DateLastUpdated.Data; else sqlvoterxx.UpdateDate.Data = System.DateTime.Now;

            // Reads the LastName assigned just above. Because there is no suffix handling here, a
            // hyphenated suffix never affects the result.
            if (sqlvoterxx.LastName.Text != "") sqlvoterxx.ContributorTypeId.Data = 1; else sqlvoterxx.ContributorTypeId.Data = 3;
            if (sqlvoter_import.ContributorType_number_string != null)
                sqlvoterxx.ContributorTypeId.Data = TrlCore_VoterImport.ImportDetail_EntityType(sqlvoter_import.ContributorType_number_string.Text);

            // Uses the same address rules as the full method: in bulk load, AddressId 0 skips
            // creation and 1 asserts in debug builds.
            if (FlgBulkLoad) {
                if (VoterImport.sqladdress.AddressId.Data != 0) {
                    if (VoterImport.sqladdress.AddressId.Data == 1)
                        System.Diagnostics.Debug.Assert(false, @"Unknown Address-1; please email to support@helpdesk.example");
                    VoterImport.CreateVoter_Addresses_Default(); }}
            else VoterImport.CreateVoter_Addresses_Default();

            sqlvoterxx.SourceId.Data = IntCodeSource;
            sqlvoterxx.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
        }
        }}
