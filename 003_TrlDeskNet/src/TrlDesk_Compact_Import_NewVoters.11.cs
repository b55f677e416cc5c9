namespace TrlDeskNet {
    using System;
    using System.Text;
    using System.Windows.Forms;

    using ExtCore;
    using TrlCore;

    public class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process {
        /* ------------------------- */
        /* ---- Local variables ---- */
        ExtCore_ArrayList ArrayParty;
        /// <summary>
        /// This is the source id stamped on every voter created by this import.
        /// </summary>
        int IntCodeSource;
        TrlCore_SqlTable_Address sqladdress;
        TrlDesk_VoterImport VoterImport;

        /* -------------------- */
        /* ---- Properties ---- */
        public bool FlgBulkLoad;
        /// <summary>
        /// The imported addresses build up here across records, one line per address. It must be
        /// created before the first voter is processed.
        /// </summary>
        public StringBuilder StrEmailsImported;

        /* ------------------------ */
        /* ---- Radix Commands ---- */
        public void ImportDetail_CreateVoter(
            TrlCore_SqlTable_Voter sqlvoterxx,
            TrlCore_SqlTable_Voter_Import sqlvoter_import) {

            /* ------------------------- */
            /* ---- Local variables ---- */
            String StrName;

            String StrSex;

            ExtCore_DescDateTime DtRecordDate;

            // Standard Sql Initialization
            sqlvoterxx.SqlInitializeForImportFunction();

            // Default Household
            if (sqlvoter_import.HeadofHousehold_Str != null) {
                // Any one of the three head-of-household columns can set the flag, and none of
                // them can clear it. Only "H", 1 or true counts.
                if (sqlvoter_import.HeadofHousehold_Str.Text == "H") sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            if (sqlvoter_import.HeadofHousehold_Int != null) {
                if (sqlvoter_import.HeadofHousehold_Int.Data == 1) sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            if (sqlvoter_import.HeadofHousehold_Bool != null) {
                if (sqlvoter_import.HeadofHousehold_Bool.Data) sqlvoterxx.Legacy_Household_HeadOfHousehold.Data = true;
            }

            // Household
            if (sqlvoter_import.HouseholdRecord != null) sqlvoterxx.Legacy_Household_HouseholdRecord.Assign_Trim_Truncate(sqlvoter_import.HouseholdRecord);
            if (sqlvoter_import.AffidavitNumber != null) sqlvoterxx.AffidavitNumber.Assign_Trim_Truncate(sqlvoter_import.AffidavitNumber);
            if (sqlvoter_import.HouseholdNatRecord != null) sqlvoterxx.HouseholdNatRecord.Assign_Trim_Truncate(sqlvoter_import.HouseholdNatRecord);

            // Name
            if (sqlvoter_import.Title != null) sqlvoterxx.Title.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Title));

            // Sex is guessed from the title only when the import carries neither Sex nor SexId. An
            // unknown title stores an empty sex. Because the Sex block further down runs later, an
            // explicit Sex column always overrides this guess.
            if (sqlvoter_import.Title != null) {
                if (sqlvoter_import.Sex == null && sqlvoter_import.SexId == null) {
                    StrSex = "";
                    switch(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Title)) {
                    case "Mr": case "Mr.": StrSex = "M"; break;
                    case "Mrs": case "Mrs.": case "Ms": case "Ms.": case "Miss": StrSex = "F"; break;
                    default: StrSex = ""; break; }

                    sqlvoterxx.Sex.Assign_Trim_Truncate(StrSex); }}

            // An empty note is skipped, so it does not overwrite the voter's Notes.
            if (sqlvoter_import.VoterNote != null) {
                if (sqlvoter_import.VoterNote.Text != "") sqlvoterxx.Notes.Assign_Trim_Truncate(sqlvoter_import.VoterNote); }

            // Only the first letter is kept and upper-cased. Anything other than M or F becomes
            // "S", so "female" gives "F" and "x" gives "S". A blank or whitespace-only value
            // stores an empty string.
            if (sqlvoter_import.Sex != null) {
                StrSex = sqlvoter_import.Sex.Text.Trim();
                if (StrSex.Length < 1) { } else {
                    StrSex = StrSex.Substring(0, 1);
                    StrSex = StrSex.ToUpper();
                    if (StrSex != "M" && StrSex != "F")
                        StrSex = "S"; }
                sqlvoterxx.Sex.Assign_Trim_Truncate(StrSex); }

            if (sqlvoter_import.LastName != null) sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlvoter_import.LastName.Text));

            if (sqlvoter_import.FirstName != null) sqlvoterxx.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FirstName));

            if (sqlvoter_import.MiddleName != null) sqlvoterxx.MiddleName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.MiddleName));

            if (sqlvoter_import.Suffix != null) {
                // A suffix beginning with "-" is joined onto the last name rather than stored as a
                // suffix. For example, "Smith" and "-Jones" give "Smith-Jones". This rewrites
                // LastName with first-letter casing, replacing the SetCase_LastName result above.
                if (sqlvoter_import.Suffix.Text.StartsWith("-")) {
                    sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.LastName) + 
                                                          ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Suffix)); }
                else sqlvoterxx.Suffix.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Suffix)); }

            if (sqlvoter_import.NickName != null) sqlvoterxx.NickName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.NickName));

            if (sqlvoter_import.BirthPlace != null) sqlvoterxx.BirthPlace.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.BirthPlace));

            if (sqlvoter_import.Spouse != null) sqlvoterxx.Spouse.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.Spouse));

            if (sqlvoter_import.FamilyNotes != null) sqlvoterxx.Family.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FamilyNotes));

            if (sqlvoter_import.BirthDate != null) sqlvoterxx.BirthDate.Data = sqlvoter_import.BirthDate.Data;

            // Phone
            if (sqlvoter_import.HomePhone != null) {
                // The parser can split an extension off the number and return it in StrName. For
                // "555-1234 x12" it may return "12". That extension is used only when no separate
                // HomePhoneExt column exists; if the column exists, the line below writes it
                // instead.
                StrName = "";
                sqlvoterxx.PhoneHome.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.HomePhone.Text, out StrName);
                if (StrName != "") {
                    if (sqlvoter_import.HomePhoneExt == null)
                        sqlvoterxx.PhoneHomeExt.Assign_Trim_Truncate(StrName); }}

            if (sqlvoter_import.HomePhoneExt != null) sqlvoterxx.PhoneHomeExt.Assign_Trim_Truncate(sqlvoter_import.HomePhoneExt);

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
                // This check is made after trimming and truncation, so an address that reduces to
                // spaces is not counted.
                if (sqlvoterxx.EmailAddress.Text.Trim() != "") {
                    StrEmailsImported.AppendLine(sqlvoterxx.EmailAddress.Text.Trim() + "<br>");
                    sqlvoterxx.EmailListFlag.Data = true;
                    if (context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data) // 05.19.23
                        sqlvoterxx.EmailEnabled.Data = true;
                } }

            if (sqlvoter_import.EmailNote != null) sqlvoterxx.EmailNote.Assign_Trim_Truncate(sqlvoter_import.EmailNote);

            if (sqlvoter_import.AltEmail != null) {
                sqlvoterxx.AltEmailAddress.Assign_Trim_Truncate(sqlvoter_import.AltEmail);
                if (sqlvoterxx.AltEmailAddress.Text.Trim() != "") {
                    // The alt address follows the same rules as the main one and is tagged so the
                    // two can be told apart in the list.
                    StrEmailsImported.AppendLine(sqlvoterxx.AltEmailAddress.Text.Trim() + " (alt email)<br>");
                    sqlvoterxx.AltEmailListFlag.Data = true;
                    if (context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data) // 05.19.23
                        sqlvoterxx.AltEmailEnabled.Data = true;
                } }

            if (sqlvoter_import.AltEmailNote != null) sqlvoterxx.AltEmailNote.Assign_Trim_Truncate(sqlvoter_import.AltEmailNote);

            if (sqlvoter_import.RegistrationDate != null) sqlvoterxx.RegistrationDate.Data = sqlvoter_import.RegistrationDate.Data;

            // A user date that is present but null is skipped, leaving the voter field untouched
            // rather than cleared.
            if (sqlvoter_import.UserDate1 != null) {
                if (!sqlvoter_import.UserDate1.NullValue) sqlvoterxx.UserDate1.Data = sqlvoter_import.UserDate1.Data; }

            if (sqlvoter_import.UserDate2 != null) {
                if (!sqlvoter_import.UserDate2.NullValue) sqlvoterxx.UserDate2.Data = sqlvoter_import.UserDate2.Data;}

            if (sqlvoter_import.UserDate3 != null) {
                if (!sqlvoter_import.UserDate3.NullValue) sqlvoterxx.UserDate3.Data = sqlvoter_import.UserDate3.Data;}

            if (sqlvoter_import.UserDecimal01 != null) {
                sqlvoterxx.UserDecimal01.Data = sqlvoter_import.UserDecimal01.Data; }

            if (sqlvoter_import.UserDecimal02 != null) {
                sqlvoterxx.UserDecimal02.Data = sqlvoter_import.UserDecimal02.Data;}

            if (sqlvoter_import.UserDecimal03 != null) {
                sqlvoterxx.UserDecimal03.Data = sqlvoter_import.UserDecimal03.Data;}

           if (sqlvoter_import.UserDecimal04 != null) {
               sqlvoterxx.UserDecimal04.Data = sqlvoter_import.UserDecimal04.Data;}
            
            // ------------- National
            if (sqlvoter_import.RegistrationLastChangedDateStringyymmdd != null) {
                // The text is parsed with the pattern MMddyyyy, so "05192023" is read as May 19,
                // 2023. If parsing fails, the date object is still created but left without a
                // value. The result goes onto the import record, not the voter.
                StrName = sqlvoter_import.RegistrationLastChangedDateStringyymmdd.Text;
                sqlvoter_import.RegistrationLastChangedDate = new ExtCore_DescDateTime(context, "RegistrationLastChangedDate");
                DtRecordDate = ExtCore_DescDateTime.ParseDate(context, StrName, "MMddyyyy");
                if (DtRecordDate.NullValue) { } else sqlvoter_import.RegistrationLastChangedDate.Data = DtRecordDate.Data;
            }

            if (sqlvoter_import.SOSVoterNumber != null) sqlvoterxx.VoterNumber.Assign_Trim_Truncate(sqlvoter_import.SOSVoterNumber);
            if (sqlvoter_import.Party != null) sqlvoterxx.Party.Assign_Trim_Truncate(ImportDetail_Party(sqlvoter_import.Party.Text));
            // When present, Party1 replaces any value written from Party. An empty or single-space
            // Party1 falls back to Party2.
            if (sqlvoter_import.Party1 != null) {
                if (sqlvoter_import.Party1.Text == "" || sqlvoter_import.Party1.Text == " ")
                    sqlvoterxx.Party.Assign_Trim_Truncate(ImportDetail_Party(sqlvoter_import.Party2.Text));
                else sqlvoterxx.Party.Assign_Trim_Truncate(ImportDetail_Party(sqlvoter_import.Party1.Text)); }

            // The user fields are truncated but not trimmed, so leading and trailing spaces are
            // kept as imported.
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

            // These repeat the direct assignments made earlier for the user decimals. The
            // rating-string overrides below depend on running after both.
            if (sqlvoter_import.UserDecimal01 != null) sqlvoterxx.UserDecimal01.AssignIfDifferent(sqlvoter_import.UserDecimal01);
            if (sqlvoter_import.UserDecimal02 != null) sqlvoterxx.UserDecimal02.AssignIfDifferent(sqlvoter_import.UserDecimal02);
            if (sqlvoter_import.UserDecimal03 != null) sqlvoterxx.UserDecimal03.AssignIfDifferent(sqlvoter_import.UserDecimal03);
            if (sqlvoter_import.UserDecimal04 != null) sqlvoterxx.UserDecimal04.AssignIfDifferent(sqlvoter_import.UserDecimal04);
            // The rating strings run after the decimal copies above, so a non-blank rating string
            // wins over the decimal in the same slot. A blank or whitespace-only string leaves the
            // earlier value in place, so keep this order.
            if (sqlvoter_import.RatingString01 != null) { if (sqlvoter_import.RatingString01.Text.Trim() != "") sqlvoterxx.UserDecimal01.AssignIfDifferent(sqlvoter_import.RatingString01.Text); }
            if (sqlvoter_import.RatingString02 != null) { if (sqlvoter_import.RatingString02.Text.Trim() != "") sqlvoterxx.UserDecimal02.AssignIfDifferent(sqlvoter_import.RatingString02.Text); }
            if (sqlvoter_import.RatingString03 != null) { if (sqlvoter_import.RatingString03.Text.Trim() != "") sqlvoterxx.UserDecimal03.AssignIfDifferent(sqlvoter_import.RatingString03.Text); }
            if (sqlvoter_import.RatingString04 != null) { if (sqlvoter_import.RatingString04.Text.Trim() != "") sqlvoterxx.UserDecimal04.AssignIfDifferent(sqlvoter_import.RatingString04.Text); }

            if (sqlvoter_import.CFBRegistration != null) sqlvoterxx.CFBRegistration.Text = sqlvoter_import.CFBRegistration.Text;
            if (sqlvoter_import.JobTitle != null) sqlvoterxx.JobTitle.Assign_Trim_Truncate(sqlvoter_import.JobTitle);
            if (sqlvoter_import.WebSite != null) sqlvoterxx.WebSite.Assign_Trim_Truncate(sqlvoter_import.WebSite.Text);

            // Missing create or update dates fall back to the local time of the import.
            if (sqlvoter_import.DateAdded_Created != null) sqlvoterxx.CreateDate.Data = sqlvoter_import.DateAdded_Created.Data; else sqlvoterxx.CreateDate.Data = System.DateTime.Now;
            if (sqlvoter_import.DateLastUpdated != null) sqlvoterxx.UpdateDate.Data = sqlvoter_import.DateLastUpdated.Data; else sqlvoterxx.UpdateDate.Data = System.DateTime.Now;

            // The contributor type defaults to 1 when a last name exists and to 3 otherwise. An
            // explicit type column always replaces this default. If that column holds an unlisted
            // value, the type becomes 0.
            if (sqlvoterxx.LastName.Text != "") sqlvoterxx.ContributorTypeId.Data = 1; else sqlvoterxx.ContributorTypeId.Data = 3;
            // This must follow the last-name default above, so that an explicit type overrides it.
            if (sqlvoter_import.ContributorType_number_string != null)
                sqlvoterxx.ContributorTypeId.Data = ImportDetail_EntityType(sqlvoter_import.ContributorType_number_string.Text); 

            // In bulk load, default addresses are created only when the shared address already has
            // a nonzero id. An id of 0 skips address creation entirely. An id of 1 raises an
            // assertion first and then still creates the addresses. Outside bulk load they are
            // always created.
            if (FlgBulkLoad) {
                if (VoterImport.sqladdress.AddressId.Data != 0) { 
                    if (VoterImport.sqladdress.AddressId.Data == 1)
                        FlgAssert(@"Unknown Address-1; please email to support@helpdesk.example");
                    VoterImport.CreateVoter_Addresses_Default(); }}
            else VoterImport.CreateVoter_Addresses_Default();

            if (sqlvoter_import.AddressEffectiveDate != null) sqlvoterxx.EffectiveAddressDate.Data = sqlvoter_import.AddressEffectiveDate.Data;
            // This is parsed the same way as the registration-change date: MMddyyyy text goes into
            // a new date on the import record. An unparseable value leaves that date unset.
            if (sqlvoter_import.NationalChangeOfAddressDateStringyymmdd != null) {
                StrName = sqlvoter_import.NationalChangeOfAddressDateStringyymmdd.Text;
                sqlvoter_import.NationalChangeOfAddressDate = new ExtCore_DescDateTime(context, "NationalChangeOfAddressDate");
                DtRecordDate = ExtCore_DescDateTime.ParseDate(context, StrName, "MMddyyyy"); 
                if (DtRecordDate.NullValue) { } else sqlvoter_import.NationalChangeOfAddressDate.Data = DtRecordDate.Data; }

            // The source and creating user are stamped last, so every imported record carries them
            // no matter which columns were present.
            sqlvoterxx.SourceId.Data = IntCodeSource;
            sqlvoterxx.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
        }

        /// <summary>
        /// This path fills only names, dates, contributor type, default addresses, source and
        /// creating user. It does not call the standard import initialization that the full path
        /// runs first.
        /// </summary>
        public void ImportDetail_CreateVoter_Experimental(
            TrlCore_SqlTable_Voter sqlvoterxx,
            TrlCore_SqlTable_Voter_Import sqlvoter_import) {

            if (sqlvoter_import.LastName != null) sqlvoterxx.LastName.Assign_Trim_Truncate(ExtCore_Util.SetCase_LastName(context, sqlvoter_import.LastName.Text));

            if (sqlvoter_import.FirstName != null) sqlvoterxx.FirstName.Assign_Trim_Truncate(ExtCore_Util.SetFirstLetterToUpper(context, sqlvoter_import.FirstName));

            if (sqlvoter_import.DateAdded_Created != null) sqlvoterxx.CreateDate.Data = sqlvoter_import.DateAdded_Created.Data; else sqlvoterxx.CreateDate.Data = System.DateTime.Now;
            if (sqlvoter_import.DateLastUpdated != null) sqlvoterxx.UpdateDate.Data = sqlvoter_import.DateLastUpdated.Data; else sqlvoterxx.UpdateDate.Data = System.DateTime.Now;

            // The same contributor-type rule as the full path: 1 with a last name, 3 without, then
            // an explicit column overrides it.
            if (sqlvoterxx.LastName.Text != "") sqlvoterxx.ContributorTypeId.Data = 1; else sqlvoterxx.ContributorTypeId.Data = 3;
            if (sqlvoter_import.ContributorType_number_string != null)
                sqlvoterxx.ContributorTypeId.Data = ImportDetail_EntityType(sqlvoter_import.ContributorType_number_string.Text);

            // The same address rule as the full path: 0 skips address creation, and 1 asserts but
            // still creates.
            if (FlgBulkLoad) {
                if (VoterImport.sqladdress.AddressId.Data != 0) {
                    if (VoterImport.sqladdress.AddressId.Data == 1)
                        FlgAssert(@"Unknown Address-1; please email to support@helpdesk.example");
                    VoterImport.CreateVoter_Addresses_Default(); }}
            else VoterImport.CreateVoter_Addresses_Default();

            sqlvoterxx.SourceId.Data = IntCodeSource;
            sqlvoterxx.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
        }

        /// <summary>
        /// This maps the exact text of a known type number to that number. Anything else, including
        /// padded text such as " 1" or an empty string, returns 0.
        /// </summary>
        public int ImportDetail_EntityType(string str) {
            switch (str) {
            case "9": return 9;
            case "6": return 6;
            case "10": return 10;
            case "3": return 3;
            case "5": return 5;
            case "11": return 11;
            case "12": return 12;
            case "1": return 1;
            case "8": return 8;
            case "13": return 13;
            case "2": return 2;
            case "4": return 4;
            case "20": return 20;
            case "7": return 7;
            case "101": return 101;
            case "100": return 100;
            default: return 0; }
        }

        /// <summary>
        /// This overload always runs the interactive variant.
        /// </summary>
        public string ImportDetail_Party(string strParty) {
            return ImportDetail_Party(strParty, true); }

        /// <summary>
        /// Input is upper-cased before matching, so "democrat" and "Democrat" both give "DEM".
        /// Single letters are state-style codes and map to parties that do not always share the
        /// letter: "T" gives LIB, "M" gives REF and "X" gives "TX ".
        /// </summary>
        public string ImportDetail_Party(string strParty, bool FlgInteractive) {
            String StrName = "";
            switch (strParty.ToUpper()) {
            case "AMERICAN INDEPENDENT CONSERVATIVE": StrName = "AIC"; break;

            case "AMERICAN INDEPENDENT PARTY":
            case "AMERICAN IND PARTY":
            case "AMERICAN INDEPENDENT":
            case "E": StrName = "AIP"; break;

            case "AMERICAN PARTY": StrName = "AMP"; break;
            case "AMERICAN PEOPLE'S FREEDOM PARTY": StrName = "APF"; break;

            case "AMERICAN CHRISTIAN PARTY": StrName = "ACP"; break;

            case "CITIZENS' PARTY":
            case "CIT": StrName = "CIT"; break;

            case "COMMANDMENTS PARTY": StrName = "CMD"; break;
            case "COMMONWEALTH PARTY OF THE U.S.": StrName = "CMP"; break;

            case "COMMUNIST PARTY":
            case "COM": StrName = "COM"; break;

            case "CITIZEN'S PARTY OF NM": StrName = "CNM"; break;

            case "CONSERVATIVE PARTY":
            case "C":
            case "CRV": StrName = "CRV"; break;

            case "CONSTITUTION":
            case "CONSTITUTIONAL":
            case "CONSTITUTION PARTY":
            case "CST": StrName = "CST"; break;

            case "DEMOCRATIC/CONSERVATIVE": StrName = "D/C"; break;

            case "DEMOCRATIC PARTY":
            case "DEMOCRATIC":
            case "DEMOCRAT":
            case "DEM":
            case "D": StrName = "DEM"; break;

            case "DEMOCRATIC-FARM-LABOR":
            case "DFL": StrName = "DFL"; break;

            case "FIRST NM PARTY": StrName = "FNP"; break;
            case "FREEDOM LABOR PARTY": StrName = "FLP"; break;

            case "GREEN PARTY":
            case "NM GREEN PARTY":
            case "GREEN":
            case "GRE":
            case "G": StrName = "GRE"; break;

            case "GEORGE WALLACE PARTY": StrName = "GWP"; break;
            case "HUMAN RIGHTS PARTY": StrName = "HRP"; break;

            case "INDEPENDENT COALITION PARTY":
            case "IND COALITION PARTY": StrName = "ICP"; break;

            case "INDEPENDENT AMERICAN PARTY":
            case "INDEPENDENT AMERICAN": StrName = "IAP"; break;

            case "INDEPENDENT CONSERV. DEMOCRATIC": StrName = "ICD"; break;
            case "INDUSTRIAL GOVERNMENT PARTY": StrName = "IGD"; break;

            case "INDEPENDENT":
            case "INDEPENDENT/ DTS":
            case "INDEPENDENT PARTY OF NEW MEXI":
            case "IND":
            case "I": StrName = "IND"; break;

            case "U.S. LABOR PARTY": StrName = "LAB"; break;

            case "LIBERAL PARTY":
            case "LBL":
            case "L": StrName = "LBL"; break;

            case "LABOR PARTY": StrName = "LBR"; break;
            case "LIBERTY UNION PARTY": StrName = "LBU"; break;
            case "LESS FEDERAL TAXES": StrName = "LFT"; break;

            case "LIBERTARIAN":
            case "LIBERTARIAN PARTY":
            case "T": StrName = "LIB"; break;

            case "LA RAZA UNIDA":
            case "LA RAZA UNIDA DEL NUEVE": StrName = "LRU"; break;

            case "NM ALLIANCE PARTY": StrName = "NAP"; break;

            case "NATIONAL DEMOCRATIC PARTY": StrName = "NDP"; break;

            case "NATURAL LAW PARTY":
            case "NATURAL LAW PARTY OF NM":
            case "NATURAL LAW":
            case "NLP":
            case "W": StrName = "NLP"; break;

            case "IND NEW MEXICAN PARTY": StrName = "NMI"; break;

            case "NONE":
            case "NON-PARTISAN":
            case "N":
            case "U": StrName = "NNE"; break;

            case "OTHER":
            case "O": StrName = "OTH"; break;

            case "PEACE AND FREEDOM":
            case "PEACE & FREEDOM":
            case "PEACE & FREEDOM PARTY":
            case "P": StrName = "PAF"; break;

            case "PEOPLE'S CONSTITUTIONAL PARTY": StrName = "PCP"; break;
            case "PEACE FREEDOM PARTY": StrName = "PFD"; break;

            case "NEW PARTY OF NM": StrName = "PNM"; break;

            case "PEOPLE OVER POLITICS": StrName = "POP"; break;
            case "PROTEST, PROGRESS, DIGNITY": StrName = "PPD"; break;

            case "PEOPLE'S PARTY": StrName = "PPY"; break;
            case "PROHIBITION PARTY":
            case "PROHIBITIONIST PARTY": StrName = "PRO"; break;

            case "REFORM PARTY":
            case "REFORM PARTY OF NM":
            case "REFORM":
            case "RFM":
            case "M": StrName = "REF"; break;

            case "REPUBLICAN PARTY":
            case "REPUBLICAN":
            case "RPM":
            case "R": StrName = "REP"; break;

            case "RIGHT TO LIFE":
            case "F": StrName = "RTL"; break;

            case "RAZA UNIDA PARTY": StrName = "RUP"; break;

            case "SOCIALIST LABOR PARTY": StrName = "SLP"; break;
            case "NM SOCIALIST PARTY": StrName = "SNM"; break;
            case "SOCIALIST PARTY U.S.A.": StrName = "SUS"; break;

            case "SOCIALIST WORKERS PARTY":
            case "SWP":
            case "S": StrName = "SWP"; break;

            case "THEO-DEM": StrName = "THD"; break;

            case "TAXPAYERS WITHOUT REPRESENTATION":
            case "TWR": StrName = "TWR"; break;

            case "TAXPAYERS":
            case "NM TAXPAYER'S PARTY":
            case "X": StrName = "TX "; break;

            case "U.S. PEOPLE'S PARTY": StrName = "USP"; break;

            case "WORKING FAMILIES":
            case "WFP": StrName = "WFP"; break;

            case "WORKER'S WORLD PARTY": StrName = "WWP"; break;

            case "UNK":
            case "UNKNOWN":
            case "UNAFFILIATED":
            case "DECLINES TO STATE":
            case "DECLINED TO STATE": StrName = "UNK"; break;

            // An unmatched value is returned as given, in its original case. If it is longer than
            // three characters, it is first looked up in ArrayParty by exact, case-sensitive match
            // on String1, and the first match's String2 is returned. Values of three characters or
            // fewer are never looked up, so "xyz" stays "xyz".
            default: StrName = strParty;
                if (StrName.Length > 3) {
                    // When ArrayParty is null, a long unmatched name is returned unchanged.
                    if (ArrayParty != null)  {
                        foreach (ExtCore_Tuple str in ArrayParty) {
                            if (str.String1 == StrName) {
                                StrName = str.String2;
                                return StrName; }}}
                    }
                break; }
            return StrName; }}}
