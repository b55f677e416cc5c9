using System;
using ExtCore;

namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase 
    {
        #region public Method: Is2ndBlank ------------------------------------------
        /// <summary>
        /// Sets FlgSecondBlank to true only when every secondary-address field is empty, and it
        /// never sets it to false. The caller must reset the flag beforehand, or a true value from
        /// an earlier record carries over. The first non-empty field returns at once and leaves the
        /// flag unchanged, so reordering the checks does not change the result.
        /// </summary>
        public void Is2ndBlank(ref Boolean FlgSecondBlank)
        {
            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_AddressTypeString))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_AptBuilder1))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_StreetBuilder3))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_StreetBuilder4))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_ZipCode))
            {
                // A secondary zip that is exactly "0" counts as blank, so a zeroed numeric zip
                // does not make the address non-blank. Other zero forms such as "00000" are not
                // caught here and do end the check.
                if (importrecord.NA2_ZipCode.Text != "0")
                {
                    return;
                }
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_Zip4))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_AptBuilder2))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_City))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_County))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_CountyCode))
            {
                return;
            }
                
            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_CityStateZip))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_HouseNumBuilder1))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_HouseNumBuilder2))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_HouseNumBuilder3))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_State))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_Street))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_Street2))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_Street3))
            {
                return;
            }

            if (!ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_StreetBuilder1))
            {
                return;
            }

            // This is the last field checked, so the flag is set only when every earlier check
            // fell through. If you add a secondary-address field, check it before this point, or
            // it will not affect the result.
            if (ExtCore_DescString.IsNullorEmpty(context, importrecord.NA2_StreetBuilder2))
            {
                FlgSecondBlank = true;
            }

            return;
        }
        #endregion

        /// <summary>
        /// Sets flgSecondEqual to true only when the secondary address matches the primary one
        /// field by field, ignoring case. Like Is2ndBlank, it never clears the flag, so the caller
        /// must start it at false.
        /// </summary>
        public void Is2ndEqual(ref Boolean flgSecondEqual)
        {
            // The second street line is compared only when both the primary and secondary second
            // lines are mapped for import. Otherwise city, state, street and zip decide equality
            // alone, so two addresses that differ only in their second line compare as equal.
            if (importrecord.NA_Address2.MappedForImport == true && importrecord.NA2_Street2.MappedForImport == true)
            {
                if (ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_City, importrecord.NA2_City)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_State, importrecord.NA2_State)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_Address, importrecord.NA2_Street)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_Address2, importrecord.NA2_Street2)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_ZipCode, importrecord.NA2_ZipCode))
                {
                    flgSecondEqual = true;
                }
            }
            else if (importrecord.NA_Address2 == null && importrecord.NA2_Street2 == null)
            {
                if (ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_City, importrecord.NA2_City)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_State, importrecord.NA2_State)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_Address, importrecord.NA2_Street)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_ZipCode, importrecord.NA2_ZipCode))
                {
                    flgSecondEqual = true;
                }
            }
            else
            {
                if (ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_City, importrecord.NA2_City)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_State, importrecord.NA2_State)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_Address, importrecord.NA2_Street)
                    && ExtCore_DescString.IsEqualNotCaseSensitive(context, importrecord.NA_ZipCode, importrecord.NA2_ZipCode))
                {
                    flgSecondEqual = true;
                }
            }

            return;
        }

        /// <summary>
        /// Builds the voter query that loads existing contacts for the import. Without a merge it
        /// loads every column. With a merge it loads only the columns that the mapped import fields
        /// can read or overwrite, plus a fixed set that every merged row needs.
        /// </summary>
        public void ActionProcess_PrepareVoter()
        {
            // A new table object is created on every call, so columns or joins chosen by an
            // earlier call do not carry over.
            sqlvoter = new TrlCore_SqlTable_Voter(context);

            // The outer join to the home address is added before any columns are chosen, so the
            // address columns selected below can come from it. The join is outer, so contacts
            // without a home address are still returned.
            if (this.AddressProcessingRequired == true)
            {
                this.sqlvoter.JoinOuter_HomeAddress();
            }

            // Without a merge during import, every column is loaded and none of the mapping-based
            // selection below applies.
            if (sqlimportrun.MergeDuringImport.Data == false)
            {
                sqlvoter.SelectAll();
                return;
            }

            // These keys, the audit columns, notes, contributor type and source are loaded for
            // every merge, whatever is mapped.
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.CreateContactId);
            sqlvoter.SelectColumn(sqlvoter.UpdateContactId);
            sqlvoter.SelectColumn(sqlvoter.CreateDate);

            if (Include.EnhancedImportAddressMerge == true)
            {
                // The delete date is loaded only when the enhanced address merge option is on.
                sqlvoter.SelectColumn(sqlvoter.DeleteDate);
            }

            sqlvoter.SelectColumn(sqlvoter.UpdateDate);
            sqlvoter.SelectColumn(sqlvoter.Notes);
            sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
            sqlvoter.SelectColumn(sqlvoter.SourceId);

            // The address-role ids are loaded only when address processing is on. This matches the
            // home-address join above.
            if (this.AddressProcessingRequired == true)
            {
                sqlvoter.SelectColumn(sqlvoter.DefaultDisplayAddressType);
                sqlvoter.SelectColumn(sqlvoter.AddressDefaultDisplayId);
                sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
                sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
                sqlvoter.SelectColumn(sqlvoter.AddressMainWorkId);
                sqlvoter.SelectColumn(sqlvoter.AddressRegistrationId);
            }

            // The voter number column is loaded for both the SOS voter number and the affidavit
            // number mappings below.
            if (importrecord.SOSVoterNumber.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            }

            if (importrecord.AffidavitNumber.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            }

            if (importrecord.Title.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Title);
            }

            // A mapped suffix also loads the last name column.
            if (importrecord.Suffix.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Suffix);
                sqlvoter.EnsureSelected(sqlvoter.LastName);
            }

            if (importrecord.FirstName.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
            }

            if (importrecord.NickName.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.NickName);
            }

            if (importrecord.MiddleName.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            }

            // The last name is loaded for every merge, whether or not any name field is mapped.
            sqlvoter.EnsureSelected(sqlvoter.LastName);

            // A combined full-name field can set any of the name parts, so all five part columns
            // are loaded together.
            if (importrecord.FullName.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.LastName);
                sqlvoter.EnsureSelected(sqlvoter.Title);
                sqlvoter.EnsureSelected(sqlvoter.Suffix);
            }

            if (importrecord.NameLastFirstandMiddle.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.LastName);
            }

            if (importrecord.NameLastFirstandMiddleSuffix.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.LastName);
                sqlvoter.EnsureSelected(sqlvoter.Suffix);
            }

            if (importrecord.NameFirstandMiddle.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            }

            if (importrecord.NameLastandSuffix.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.LastName);
                sqlvoter.EnsureSelected(sqlvoter.Suffix);
            }

            if (importrecord.NameFirstandMiddleandNick.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.FirstName);
                sqlvoter.EnsureSelected(sqlvoter.MiddleName);
                sqlvoter.EnsureSelected(sqlvoter.NickName);
            }

            if (importrecord.FamilyNotes.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Family);
            }

            // The sex column is loaded when either sex or title is mapped.
            if (importrecord.Sex.MappedForImport == true || importrecord.Title.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Sex);
            }

            if (importrecord.Party.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Party);
            }

            if (importrecord.AddressEffectiveDate.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.EffectiveAddressDate);
            }

            if (importrecord.HouseholdRecord.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Legacy_Household_HouseholdRecord);
            }

            if (importrecord.HouseholdNatRecord.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.HouseholdNatRecord);
            }

            if (importrecord.HeadofHousehold_Str.MappedForImport == true
                ||importrecord.HeadofHousehold_Int.MappedForImport == true
                ||importrecord.HeadofHousehold_Bool.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Legacy_Household_HeadOfHousehold);
            }

            // A mapped home phone loads the home and alternate numbers together with their
            // extensions. The separate alternate-phone mappings further down then add nothing new
            // when this block has already run.
            if (importrecord.HomePhone.MappedForImport == true
                || importrecord.PhoneBuilder1.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
                sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
                sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
                sqlvoter.EnsureSelected(sqlvoter.PhoneAltExt);
            }

            if (importrecord.HomePhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneHomeExt);
            }

            if (importrecord.AltPhone.MappedForImport == true
                || importrecord.AltPhoneBuilder1.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            }

            if (importrecord.AltPhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneAltExt);
            }

            if (importrecord.AltPhone2.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2);
            }

            if (importrecord.AltPhoneExt2.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneAlt2Ext);
            }

            if (importrecord.BusPhone.MappedForImport == true
                || importrecord.BusPhoneBuilder1.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
            }

            if (importrecord.BusPhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBusExt);
            }

            if (importrecord.BusPhone2.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirect);
            }

            if (importrecord.BusPhone2Ext.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBusDirectExt);
            }

            if (importrecord.BusFaxPhone.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBusFax);
            }

            if (importrecord.BusFaxPhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneBusFaxExt);
            }

            if (importrecord.CellPhone.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
            }

            if (importrecord.CellPhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneCellExt);
            }

            if (importrecord.FaxPhone.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneFax);
            }

            if (importrecord.FaxPhoneExt.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PhoneFaxExt);
            }

            if (importrecord.Employer.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Employer);
            }

            if (importrecord.Occupation.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Occupation);
            }

            if (importrecord.JobTitle.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.JobTitle);
            }

            // Either email mapping loads both addresses and both list flags, so primary and
            // alternate email are always read as a set.
            if (importrecord.EMail.MappedForImport == true
                || importrecord.AltEmail.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);

                // The enabled flags are loaded only when the committee-wide setting turns on email
                // addresses during import.
                if (context.global.sqlcommitteeMaster.EnableEmailAddressesDuringImport.Data == true)
                {
                    sqlvoter.EnsureSelected(sqlvoter.EmailEnabled);
                    sqlvoter.EnsureSelected(sqlvoter.AltEmailEnabled);
                }
            }

            if (importrecord.EmailNote.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.EmailNote);
            }

            if (importrecord.AltEmailNote.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.AltEmailNote);
            }

            if (importrecord.User001.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User001);
            }

            if (importrecord.User002.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User002);
            }

            if (importrecord.User003.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User003);
            }

            if (importrecord.User004.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User004);
            }

            if (importrecord.User005.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User005);
            }

            if (importrecord.User006.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User006);
            }

            if (importrecord.User007.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User007);
            }

            if (importrecord.User008.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User008);
            }

            if (importrecord.User009.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User009);
            }

            if (importrecord.User010.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User010);
            }

            if (importrecord.User011.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User011);
            }

            if (importrecord.User012.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.User012);
            }

            if (importrecord.PollAssistance.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.PollAssistance);
            }

            if (importrecord.VoterHistoryImport_VV.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.VoterHistoryImport_VV);
            }

            // A rating string maps onto the same decimal column as its numbered user decimal. For
            // example, RatingString02 loads UserDecimal02.
            if (importrecord.UserDecimal01.MappedForImport == true
                || importrecord.RatingString01.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal01);
            }

            if (importrecord.UserDecimal02.MappedForImport == true
                || importrecord.RatingString02.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal02);
            }

            if (importrecord.UserDecimal03.MappedForImport == true
                || importrecord.RatingString03.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal03);
            }

            if (importrecord.UserDecimal04.MappedForImport == true
                || importrecord.RatingString04.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal04);
            }

            if (importrecord.RegistrationDate.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);
            }

            if (importrecord.UserDate1.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDate1);
            }

            if (importrecord.UserDate2.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDate2);
            }

            if (importrecord.UserDate3.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDate3);
            }

            // These four checks load the same columns as the combined decimal-or-rating checks
            // above.
            if (importrecord.RatingString01.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal01);
            }

            if (importrecord.RatingString02.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal02);
            }

            if (importrecord.RatingString03.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal03);
            }

            if (importrecord.RatingString04.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.UserDecimal04);
            }

            // A mapped category loads the lobbyist flag column.
            if (importrecord.Category.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.LobbyistFlag);
            }

            if (importrecord.CFBRegistration.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.CFBRegistration);
            }

            if (importrecord.EmployeeId.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.EmployeeId);
            }

            if (importrecord.WebSite.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.WebSite);
            }

            if (importrecord.BirthDate.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            }

            if (importrecord.BirthPlace.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.BirthPlace);
            }

            // The contributor type is already loaded for every merge, so this mapping adds no new
            // column.
            if (importrecord.ContributorType_number_string.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
            }

            if (importrecord.Spouse.MappedForImport == true)
            {
                sqlvoter.EnsureSelected(sqlvoter.Spouse);
            }
        }

        #region private Method: Maintenance ----------------------------------------
        /// <summary>
        /// Removes an attribute prefix, matched without regard to case, and returns the rest of the
        /// original text. For example, "Attr_Color" returns "Color". Text without one of the four
        /// prefixes is returned as given. A null argument throws on ToLower.
        /// </summary>
        private string RemoveAttributePrefix(string strTarget)
        {
            String strWorking = strTarget.ToLower();
            if (strWorking.StartsWith("attr_") == true ||
                strWorking.StartsWith("attrf_") == true ||
                strWorking.StartsWith("attrd_") == true ||
                strWorking.StartsWith("attrv_") == true)
            {
                // Cuts at the first underscore of the original string. The prefix match guarantees
                // one exists, so "attrd_a_b" returns "a_b".
                strTarget = strTarget.Substring(strTarget.IndexOf("_") + 1);
            }

            return strTarget;
        }
        /// <summary>
        /// Removes one pair of enclosing square brackets. For example, "[Name]" returns "Name". The
        /// argument must hold at least one character, because Substring(0, 1) throws on an empty
        /// string.
        /// </summary>
        private string RemoveBeginEndBrackets(string strTarget)
        {
            String strReturn = strTarget;
            String strBeginChar = strTarget.Substring(0, 1);
            String strEndChar = strTarget.Substring(strTarget.Length - 1, 1);
            // Both ends must be brackets. A single "[" or text with only one bracket is returned
            // unchanged, and "[]" returns an empty string.
            if (strBeginChar == "[" && strEndChar == "]")
            {
                strReturn = strTarget.Substring(0, strTarget.Length - 1);
                strReturn = strReturn.Substring(1);
            }

            return strReturn;
        }
        #endregion
    }
}
