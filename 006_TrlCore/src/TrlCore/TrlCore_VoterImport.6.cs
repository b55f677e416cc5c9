/*
 * Merges one imported voter row into an existing voter row, and resolves the attribute rows that
 * the import's attribute columns point at. ImportDetail_UpdateVoter walks the import record field
 * by field and assigns values onto the loaded voter table object. It then issues a single
 * SqlUpdate only when something changed, stamping the updating user and date first. The phone and
 * user-field methods apply the same per-field merge from an import-table row, and phone overwrites
 * are appended to a log string the caller holds. The address date check reads the class's
 * importrecord and sqlvoter fields rather than parameters and returns a 0, 1 or 2 code.
 * Import_PrepareAttributeBuilders fills each builder's folder and attribute ids through the shared
 * sqlvoterattribute object, inserting any attribute rows that are missing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

using ExtCore;


namespace TrlCore
{
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {


        //**************************** Import Detail Methods **********************************
        public void ImportDetail_UpdateVoter(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_ImportRecord importrecord) //new 2021-04-05
        {

            // Merges importrecord into sqlvoter in place. Two gates recur: a MappedForImport field
            // is copied whenever its column was mapped, so an empty or null import value can
            // overwrite stored data, while a HasNonEmptyImportData field is skipped when the
            // import cell is blank, keeping the stored value. The voter number is taken only when
            // the stored one is empty, so this method never replaces an existing number. Nothing
            // is written until the IsModified check at the end, which issues one SqlUpdate.
            if (importrecord.SOSVoterNumber.MappedForImport  && sqlvoter.VoterNumber.Text == "")
            {
                sqlvoter.VoterNumber.AssignIfDifferent(importrecord.SOSVoterNumber);
            }


            // Gated on mapping alone, so a mapped affidavit column is assigned even when its cell
            // is blank.
            if (importrecord.AffidavitNumber.MappedForImport)
            {
                sqlvoter.AffidavitNumber.AssignIfDifferent(importrecord.AffidavitNumber);
            }


            // Title and the other HasNonEmptyImportData fields below keep the stored value
            // whenever the import cell is blank.
            if (importrecord.Title.HasNonEmptyImportData)
            {
                sqlvoter.Title.AssignIfDifferent(importrecord.Title.Text);
            }

            // The case adjustment writes back into importrecord.FirstName itself, so the record
            // keeps the adjusted text after this method returns. It runs only when the name is not
            // already mixed case, so mixed-case input is stored as entered.
            if (importrecord.FirstName.HasNonEmptyImportData)
            {
                if (!importrecord.FirstName.IsMixedCase())
                    {
                    importrecord.FirstName.SetFirstLetterToUpper();
                }
                sqlvoter.FirstName.AssignIfDifferent(importrecord.FirstName.Text);
            }

            if (importrecord.NickName.HasNonEmptyImportData)
            {
                sqlvoter.NickName.AssignIfDifferent(importrecord.NickName.Text);
            }


            // Middle name follows the same rule as first name, including the in-place change to
            // importrecord.MiddleName.
            if (importrecord.MiddleName.HasNonEmptyImportData)
            {
                if (!importrecord.MiddleName.IsMixedCase())
                    {
                    importrecord.MiddleName.SetFirstLetterToUpper();
                }
                sqlvoter.MiddleName.AssignIfDifferent(importrecord.MiddleName.Text);
            }

            // Unlike first and middle name, SetCase_LastName is applied when IsMixedCase returns
            // true; otherwise the last name is stored exactly as imported.
            if (importrecord.LastName.HasNonEmptyImportData)
            {
                if (importrecord.LastName.IsMixedCase())
                    {
                    importrecord.LastName.Text = ExtCore.ExtCore_Util.SetCase_LastName(context, importrecord.LastName.Text);
                }
                sqlvoter.LastName.AssignIfDifferent(importrecord.LastName.Text);
            }

            if (importrecord.Suffix.HasNonEmptyImportData)
            {
                sqlvoter.Suffix.AssignIfDifferent(importrecord.Suffix.Text);
            }

            // Family notes go through the utility's first-letter routine and are stored in the
            // Family column; the rewritten text stays on importrecord.FamilyNotes.
            if (importrecord.FamilyNotes.HasNonEmptyImportData)
            {
                if (!importrecord.FamilyNotes.IsMixedCase())
                    {
                    importrecord.FamilyNotes.Text = ExtCore_Util.SetFirstLetterToUpper(context, importrecord.FamilyNotes.Text);
                }
                sqlvoter.Family.AssignIfDifferent(importrecord.FamilyNotes);
            }

            // Sex is reduced to a single-letter code: trim, keep the first character, upper-case
            // it, and map anything other than M or F to S. Example: " female" trims to "female",
            // keeps "f" and becomes "F"; "Unknown" keeps "U", which becomes "S".
            if (importrecord.Sex.HasNonEmptyImportData)
            {
                string datastrChar = importrecord.Sex.Text.Trim();
                datastrChar = datastrChar.Substring(0, 1);  //max one character
                datastrChar = datastrChar.ToUpper();

                if (datastrChar != "M" && datastrChar != "F") datastrChar = "S";

                sqlvoter.Sex.AssignIfDifferent_Truncate(datastrChar);
            }

            // The raw party text is translated by ImportDetail_Party before assignment, so the
            // stored value is that method's result, not the import text.
            if (importrecord.Party.HasNonEmptyImportData)
            {
                sqlvoter.Party.AssignIfDifferent(ImportDetail_Party(importrecord.Party.Text));
            }

            // Called with neither of this method's parameters, between the personal fields and the
            // household fields.
            UpdateVoter_Addresses_Default();

            // Set through Data directly rather than AssignIfDifferent whenever the column is
            // mapped, so the import's Data is copied as it is.
            if (importrecord.AddressEffectiveDate.MappedForImport)
            {
                sqlvoter.EffectiveAddressDate.Data = importrecord.AddressEffectiveDate.Data;
            }

            if (importrecord.HouseholdRecord.HasNonEmptyImportData)
            {
                sqlvoter.Legacy_Household_HouseholdRecord.AssignIfDifferent(importrecord.HouseholdRecord);
            }

            if (importrecord.HouseholdNatRecord.HasNonEmptyImportData)
            {
                sqlvoter.HouseholdNatRecord.AssignIfDifferent(importrecord.HouseholdNatRecord);
            }

            // The phone, email and user-field helpers work on the same sqlvoter before the
            // IsModified check, so whatever they change on it is in place for the single update
            // below.
            ImportDetail_UpdatePhoneNumbers(sqlconn, sqlvoter, importrecord);

            if (importrecord.Employer.HasNonEmptyImportData)
            {
                sqlvoter.Employer.AssignIfDifferent(importrecord.Employer);
            }

            if (importrecord.Occupation.HasNonEmptyImportData)
            {
                sqlvoter.Occupation.AssignIfDifferent(importrecord.Occupation);
            }

            if (importrecord.JobTitle.HasNonEmptyImportData)
            {
                sqlvoter.JobTitle.AssignIfDifferent(importrecord.JobTitle);
            }

            ImportDetail_UpdateEmailAddresses(sqlconn, sqlvoter, importrecord);

            ImportDetail_UpdateUserFields(sqlconn, sqlvoter, importrecord); //new 2021-04-05

            if (importrecord.PollAssistance.HasNonEmptyImportData)
            {
                sqlvoter.PollAssistance.AssignIfDifferent(importrecord.PollAssistance);
            }

            if (importrecord.VoterHistoryImport_VV.HasNonEmptyImportData)
            {
                sqlvoter.VoterHistoryImport_VV.AssignIfDifferent(importrecord.VoterHistoryImport_VV);
            }

            // Mapping alone gates the registration date, so a mapped column with no value can
            // replace a stored date.
            if (importrecord.RegistrationDate.MappedForImport)
            {
                sqlvoter.RegistrationDate.AssignIfDifferent(importrecord.RegistrationDate);
            }

            // CFB registration is filled only when the stored value is empty and is set through
            // Text directly; once a voter has one, this method leaves it alone.
            if (importrecord.CFBRegistration.HasNonEmptyImportData && sqlvoter.CFBRegistration.Text == "")
            {
                sqlvoter.CFBRegistration.Text = importrecord.CFBRegistration.Text;
            }

            if (importrecord.EmployeeId.HasNonEmptyImportData)
            {
                sqlvoter.EmployeeId.AssignIfDifferent(importrecord.EmployeeId.Text);
            }

            if (importrecord.WebSite.HasNonEmptyImportData)
            {
                sqlvoter.WebSite.AssignIfDifferent(importrecord.WebSite.Text);
            }

            // Birth date cases: both null does nothing; a null import against a stored date clears
            // the stored date and marks Modified explicitly through the ExtCore_DescObj cast,
            // since the null is set on NullValue rather than through an assign call; a non-null
            // import date goes through AssignIfDifferent whether or not the stored date is null.
            if (importrecord.BirthDate.MappedForImport)
            {
                if (sqlvoter.BirthDate.NullValue == false || importrecord.BirthDate.NullValue == false)
                {
                    if (importrecord.BirthDate.NullValue == true)
                    {
                        sqlvoter.BirthDate.NullValue = true;
                        ((ExtCore_DescObj)sqlvoter.BirthDate).Modified = true;
                    }
                    else
                    {
                        sqlvoter.BirthDate.AssignIfDifferent(importrecord.BirthDate.Data);
                    }
                }
            }

            // The contributor type text is turned into an id by ImportDetail_EntityType and set
            // through Data whenever the column is mapped.
            if (importrecord.ContributorType_number_string.MappedForImport)
            {
                sqlvoter.ContributorTypeId.Data = ImportDetail_EntityType(importrecord.ContributorType_number_string.Text);
            }

            // Create and update dates from the file replace the stored ones when mapped. The
            // update date is set again below only when DateLastUpdated is not mapped.
            if (importrecord.DateAdded_Created.MappedForImport)
            {
                sqlvoter.CreateDate.AssignIfDifferent(importrecord.DateAdded_Created.Data);
            }

            if (importrecord.DateLastUpdated.MappedForImport)
            {
                sqlvoter.UpdateDate.AssignIfDifferent(importrecord.DateLastUpdated.Data);
            }

            // The stamps are applied only after a real change, so an import row that matches the
            // stored voter gets no update from this method. UpdateContactId comes from the global
            // logon user id. The stamps are assigned before SqlUpdate so they go out in the same
            // write, which is keyed by the voter's ContactId.
            if (sqlvoter.IsModified())
            {
                sqlvoter.UpdateContactId.AssignIfDifferent(context.global.LogonUserIdFromVoterTable);

                //insure the last updated column is upadated on import.
                if (!importrecord.DateLastUpdated.MappedForImport)
                {
                    // Today's date without a time part; a mapped DateLastUpdated was already
                    // applied above and is kept.
                    sqlvoter.UpdateDate.AssignIfDifferent(DateTime.Now.Date);
                }

                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
            }
        }


      
        /// <summary>
        /// Compares the stored and imported address effective dates, read from the class fields
        /// importrecord and sqlvoter, and returns a code. It returns 1 when the import has no date
        /// object, when both dates are null, or when only the import date is null and the stored
        /// date is earlier than now. It returns 2 when only the stored date is null or the import
        /// date is later, and 0 otherwise. Example: a stored date ten days before a non-null import
        /// date gives 2.
        /// </summary>
        public int ImportDetail_UpdateVoter_Address_CheckDate()
        {
            int returnvalue = 0;

            // A missing date object returns 1 at once, before NullValue is read on it.
            if (importrecord.AddressEffectiveDate == null)
            {
                return 1;
            }

            //already set to null
            if (sqlvoter.EffectiveAddressDate.NullValue && importrecord.AddressEffectiveDate.NullValue)
            {
                returnvalue = 1;
            }
            //this means there is an inconsistancy.
            else if (sqlvoter.EffectiveAddressDate.NullValue || importrecord.AddressEffectiveDate.NullValue)
            {
                //set to a date 
                if (importrecord.AddressEffectiveDate.NullValue)
                {
                    // Only the import date is null here, so the stored date is compared with the
                    // current date and time: a past stored date gives 1, a present or future one
                    // gives 0.
                    if (sqlvoter.EffectiveAddressDate.Data < DateTime.Now)
                    {
                        returnvalue = 1;
                    }
                    else
                    {
                        returnvalue = 0;
                    }
                }
                //just fix inconsistancy
                if (sqlvoter.EffectiveAddressDate.NullValue)
                {
                    // Reached only when exactly one side is null, so this block and the
                    // import-null block above never both match.
                    returnvalue = 2;
                }
            }
            //both are valid now compare dates 
            //import is newer set as new primary address information
            else if (sqlvoter.EffectiveAddressDate.Data < importrecord.AddressEffectiveDate.Data)
            {
                // Both dates are present: a strictly later import date gives 2, while an equal or
                // earlier one falls to the else branch and returns 0.
                returnvalue = 2;
            }
            //date in voter file is newer
            else
            {
                return 0;
            }

            return returnvalue;
        }




        /// <summary>
        /// Merges the phone columns of an import-table row into sqlvoter, normalizing each number
        /// with ExtCore_Phone.GetStoredFromUnknownFormat. A number column is used only when it is
        /// mapped and not blank after trimming, while an extension column only needs to be mapped,
        /// so a blank extension replaces the stored one. Each non-empty stored value that is
        /// replaced is appended to StrLogLine as a new line with its field label and the current
        /// date in the culture's short date format.
        /// </summary>
        public void ImportDetail_UpdateVoter_Phones(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter_Import sqlvoter_import, ref TrlCore_SqlTable_Voter sqlvoter, ref string StrLogLine)
        {
            string datastr = null;

            if (sqlvoter_import.HomePhone.MappedForImport && sqlvoter_import.HomePhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.HomePhone.Text);
                // Home phone has three outcomes: fill an empty slot, leave a stored number equal
                // to the normalized import number untouched, or replace a different number.
                if (sqlvoter.PhoneHome.Text == "")
                {
                    sqlvoter.PhoneHome.Text = datastr;
                    //We are changing home numbers so remove the home extension if any
                    if (sqlvoter.PhoneHomeExt.Text != "")
                    {
                        StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + DateTime.Now.ToString("d");
                        sqlvoter.PhoneHomeExt.Text = "";
                    }
                }
                else if (sqlvoter.PhoneHome.Text != datastr)
                {
                    //move the home phone to the alt arg 
                    if (sqlvoter.PhoneAlt.Text == "" && sqlvoter_import.AltPhone.MappedForImport)
                    {
                        StrLogLine = StrLogLine + "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + "Moved to Alt Phone Changed on " + DateTime.Now.ToString("d");
                        sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
                        sqlvoter.PhoneHome.Text = datastr;
                        //We are changing home numbers so move the home extension if any
                        if (sqlvoter.PhoneHomeExt.Text != "")
                        {
                            sqlvoter.PhoneAltExt.Text = sqlvoter.PhoneHomeExt.Text;
                            sqlvoter.PhoneHomeExt.Text = "";
                        }
                    }
                    else
                    {
                        StrLogLine = StrLogLine + "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + " Changed on " + DateTime.Now.ToString("d");
                        sqlvoter.PhoneHome.Text = datastr;
                        //We are changing home numbers so remove the home extension if any
                        if (sqlvoter.PhoneHomeExt.Text != "")
                        {
                            StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + DateTime.Now.ToString("d");
                            sqlvoter.PhoneHomeExt.Text = "";
                        }
                    }
                }
            }

            // Runs after the home number step, so a mapped home extension overrides the clearing
            // or moving done above, and a mapped blank extension empties it.
            if (sqlvoter_import.HomePhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneHomeExt.Text == "")
                {
                    sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
                }
            }

            // The remaining number columns share one pattern: fill the slot when the stored value
            // is empty, otherwise log the old value and overwrite it. There is no equality check
            // here, so a matching stored number is still logged and rewritten.
            if (sqlvoter_import.AltPhone.MappedForImport && sqlvoter_import.AltPhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone.Text);
                if (sqlvoter.PhoneAlt.Text == "")
                {
                    sqlvoter.PhoneAlt.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers Alt=" + sqlvoter.PhoneAlt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneAlt.Text = datastr;
                }
            }

            // Extensions follow the same fill or log-and-overwrite pattern as the numbers, but
            // they are copied without normalization or trimming.
            if (sqlvoter_import.AltPhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneAltExt.Text == "")
                {
                    sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers AltPhoneExt=" + sqlvoter.PhoneAltExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
                }
            }

            if (sqlvoter_import.AltPhone2.MappedForImport && sqlvoter_import.AltPhone2.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.AltPhone2.Text);
                if (sqlvoter.PhoneAlt2.Text == "")
                {
                    sqlvoter.PhoneAlt2.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers Alt 2=" + sqlvoter.PhoneAlt2.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneAlt2.Text = datastr;
                }
            }

            if (sqlvoter_import.AltPhoneExt2.MappedForImport)
            {
                if (sqlvoter.PhoneAlt2Ext.Text == "")
                {
                    sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers AltPhone2Ext=" + sqlvoter.PhoneAlt2Ext.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
                }
            }

            if (sqlvoter_import.BusPhone.MappedForImport && sqlvoter_import.BusPhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone.Text);
                if (sqlvoter.PhoneBus.Text == "")
                {
                    sqlvoter.PhoneBus.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers Bus=" + sqlvoter.PhoneBus.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBus.Text = datastr;
                }
            }

            if (sqlvoter_import.BusPhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneBusExt.Text == "")
                {
                    sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers BusPhoneExt=" + sqlvoter.PhoneBusExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
                }
            }

            // BusPhone2 and its extension feed the PhoneBusDirect columns, and their log lines use
            // the Bus Direct label.
            if (sqlvoter_import.BusPhone2.MappedForImport && sqlvoter_import.BusPhone2.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusPhone2.Text);
                if (sqlvoter.PhoneBusDirect.Text == "")
                {
                    sqlvoter.PhoneBusDirect.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers Bus Direct=" + sqlvoter.PhoneBusDirect.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusDirect.Text = datastr;
                }
            }

            if (sqlvoter_import.BusPhone2Ext.MappedForImport)
            {
                if (sqlvoter.PhoneBusDirectExt.Text == "")
                {
                    sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers Bus Phone Direct Ext=" + sqlvoter.PhoneBusDirectExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
                }
            }

            // BusFaxPhone goes to PhoneBusFax, separate from the FaxPhone column handled last,
            // which fills PhoneFax.
            if (sqlvoter_import.BusFaxPhone.MappedForImport && sqlvoter_import.BusFaxPhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.BusFaxPhone.Text);
                if (sqlvoter.PhoneBusFax.Text == "")
                {
                    sqlvoter.PhoneBusFax.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers BusFaxPhone=" + sqlvoter.PhoneBusFax.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusFax.Text = datastr;
                }
            }

            if (sqlvoter_import.BusFaxPhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneBusFaxExt.Text == "")
                {
                    sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers BusFaxPhoneExt=" + sqlvoter.PhoneBusFaxExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
                }
            }

            if (sqlvoter_import.CellPhone.MappedForImport && sqlvoter_import.CellPhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.CellPhone.Text);
                if (sqlvoter.PhoneCell.Text == "")
                {
                    sqlvoter.PhoneCell.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers CellPhone=" + sqlvoter.PhoneCell.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneCell.Text = datastr;
                }
            }

            if (sqlvoter_import.CellPhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneCellExt.Text == "")
                {
                    sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers CellPhoneExt=" + sqlvoter.PhoneCellExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
                }
            }

            if (sqlvoter_import.FaxPhone.MappedForImport && sqlvoter_import.FaxPhone.Text.Trim() != "")
            {
                datastr = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoter_import.FaxPhone.Text);
                if (sqlvoter.PhoneFax.Text == "")
                {
                    sqlvoter.PhoneFax.Text = datastr;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers FaxPhone=" + sqlvoter.PhoneFax.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneFax.Text = datastr;
                }
            }

            if (sqlvoter_import.FaxPhoneExt.MappedForImport)
            {
                if (sqlvoter.PhoneFaxExt.Text == "")
                {
                    sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
                }
                else
                {
                    StrLogLine = StrLogLine + "\nOld Phone Numbers FaxPhoneExt=" + sqlvoter.PhoneFaxExt.Text + " Changed on " + DateTime.Now.ToString("d");
                    sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
                }
            }
        }
















        /// <summary>
        /// For each builder in importrecord.listAttributeBuilders, finds the attribute row named by
        /// its mapped column heading and stores that row's id on the builder, inserting the row
        /// when it does not exist. The first mapped of folder name, attribute name and value
        /// decides the branch, and a builder with none of them mapped throws. Every lookup and
        /// insert goes through the shared sqlvoterattribute object, whose current row supplies
        /// IsFolder and AttributeId, and every row is sought and created under parent id 1.
        /// </summary>
        public void Import_PrepareAttributeBuilders(ExtCore_SqlConn sqlconn)
        {
            string foldername, attributename;
            foreach (TrlCore_AttributeBuilder attributebuilder in importrecord.listAttributeBuilders)
            {
                if (attributebuilder.descstrAttributeFolderName.MappedForImport)
                {
                    // The name comes from the import column heading, not from cell data: trailing
                    // spaces are trimmed, the outer brackets are removed, then
                    // RemoveAttributePrefix is applied. Example: the heading "[Region]  " becomes
                    // "Region" before the prefix step.
                    foldername = attributebuilder.descstrAttributeFolderName.ImportColumnHeading.TrimEnd();
                    foldername = RemoveBeginEndBrackets(foldername);  //strip of beginning and ending brackets if any '[' or '], used for display
                    foldername = RemoveAttributePrefix(foldername);

                    // When no row with this name sits under parent 1, a folder row is inserted
                    // with parent 1 and IsFolder set true.
                    sqlvoterattribute.FindRowUsingViewKeys(1, foldername); //this is the parent for the discrete attribute
                    if (sqlvoterattribute.drow == null)
                    {
                        sqlvoterattribute.SqlInitialize();
                        sqlvoterattribute.AttributeParentId.Data = 1;
                        sqlvoterattribute.AttributeName.Assign_Truncate(foldername);
                        sqlvoterattribute.IsFolder.Data = true;
                        sqlvoterattribute.SqlInsert(sqlconn);
                        sqlvoterattribute.CreateDataRow();
                    }
                    // A non-folder row with the same name already exists, so the name with "
                    // [Folder]" appended is looked up or created instead; if that row is also not
                    // a folder, an ExtCore_Exception stops the import. Example: an existing item
                    // named Region makes the folder Region [Folder].
                    if (sqlvoterattribute.IsFolder.Data == false)
                    {
                        // possible attribute item folder use up to 25 chars.
                        foldername += " [Folder]";  // 9 - 50 
                        sqlvoterattribute.FindRowUsingViewKeys(1, foldername); //this is the parent for the discrete attribute
                        if (sqlvoterattribute.drow == null)
                        {
                            sqlvoterattribute.SqlInitialize();
                            sqlvoterattribute.AttributeParentId.Data = 1;
                            sqlvoterattribute.AttributeName.Assign_Truncate(foldername);
                            sqlvoterattribute.IsFolder.Data = true;
                            sqlvoterattribute.SqlInsert(sqlconn);
                            sqlvoterattribute.CreateDataRow();
                        }
                        if (sqlvoterattribute.IsFolder.Data == false)
                        {
                            throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_VoterImport.CS", "Import_PrepareAttributeBuilders", 6431);
                        }
                    }
                    // FolderAttributeID takes the id of the resolved folder row; AttributeID is
                    // not set in this branch.
                    attributebuilder.FolderAttributeID = sqlvoterattribute.AttributeId.Data;  //known through local variables, could just copy them here
                }
                else if (attributebuilder.descstrAttributeName.MappedForImport)
                {
                    // Resolves a folder exactly as the folder-name branch does, but from the
                    // attribute-name column's heading.
                    foldername = attributebuilder.descstrAttributeName.ImportColumnHeading.TrimEnd();
                    foldername = RemoveBeginEndBrackets(foldername);  //strip of beginning and ending brackets if any '[' or '], used for display
                    foldername = RemoveAttributePrefix(foldername);

                    sqlvoterattribute.FindRowUsingViewKeys(1, foldername); //this is the parent for the discrete attribute
                    if (sqlvoterattribute.drow == null)
                    {
                        sqlvoterattribute.SqlInitialize();
                        sqlvoterattribute.AttributeParentId.Data = 1;
                        sqlvoterattribute.AttributeName.Assign_Truncate(foldername);
                        sqlvoterattribute.IsFolder.Data = true;
                        sqlvoterattribute.SqlInsert(sqlconn);
                        sqlvoterattribute.CreateDataRow();
                    }
                    if (sqlvoterattribute.IsFolder.Data == false)
                    {
                        // possible attribute item folder use up to 25 chars.
                        foldername += " [Folder]";  // 9 - 50 
                        sqlvoterattribute.FindRowUsingViewKeys(1, foldername); //this is the parent for the discrete attribute
                        if (sqlvoterattribute.drow == null)
                        {
                            sqlvoterattribute.SqlInitialize();
                            sqlvoterattribute.AttributeParentId.Data = 1;
                            sqlvoterattribute.AttributeName.Assign_Truncate(foldername);
                            sqlvoterattribute.IsFolder.Data = true;
                            sqlvoterattribute.SqlInsert(sqlconn);
                            sqlvoterattribute.CreateDataRow();
                        }
                        if (sqlvoterattribute.IsFolder.Data == false)
                        {
                            throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_VoterImport.CS", "Import_PrepareAttributeBuilders", 6466);
                        }
                    }
                    attributebuilder.FolderAttributeID = sqlvoterattribute.AttributeId.Data;  //known through local variables, could just copy them here
                }
                else if (attributebuilder.descstrValue.MappedForImport)          //could be known here
                {
                    // A value column becomes a non-folder item under parent 1, named by its
                    // cleaned heading. When that name matches an existing folder, " [Item]" is
                    // appended as the counterpart of the " [Folder]" rule, and a folder under that
                    // name as well throws.
                    attributename = attributebuilder.descstrValue.ImportColumnHeading.TrimEnd();
                    attributename = RemoveBeginEndBrackets(attributename);  //strip of beginning and ending brackets if any '[' or '], used for display
                    attributename = RemoveAttributePrefix(attributename);

                    sqlvoterattribute.FindRowUsingViewKeys(1, attributename);
                    if (sqlvoterattribute.drow == null)
                    {
                        sqlvoterattribute.SqlInitialize();
                        sqlvoterattribute.AttributeParentId.Data = 1;
                        sqlvoterattribute.AttributeName.Assign_Truncate(attributename);
                        sqlvoterattribute.IsFolder.Data = false;
                        sqlvoterattribute.SqlInsert(sqlconn);
                        sqlvoterattribute.CreateDataRow();
                    }
                    if (sqlvoterattribute.IsFolder.Data == true)
                    {
                        attributename += " [Item]";
                        sqlvoterattribute.FindRowUsingViewKeys(1, attributename);
                        if (sqlvoterattribute.drow == null)
                        {
                            sqlvoterattribute.SqlInitialize();
                            sqlvoterattribute.AttributeParentId.Data = 1;
                            sqlvoterattribute.AttributeName.Assign_Truncate(attributename);
                            sqlvoterattribute.IsFolder.Data = false;
                            sqlvoterattribute.SqlInsert(sqlconn);
                            sqlvoterattribute.CreateDataRow();
                        }
                        if (sqlvoterattribute.IsFolder.Data == true)
                        {
                            throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_VoterImport.CS", "Import_PrepareAttributeBuilders", 6501);
                        }
                    }
                    // Value items sit directly under parent 1, so the folder id is 1 and
                    // AttributeID is the id of the item row.
                    attributebuilder.FolderAttributeID = 1;
                    attributebuilder.AttributeID = sqlvoterattribute.AttributeId.Data;
                }
                else
                {
                    // Reached when a builder maps none of the three columns; the loop stops there,
                    // and builders already resolved and rows already inserted stay as they are.
                    throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\Other\TrlCore_VoterImport.CS", "Import_PrepareAttributeBuilders", 6507);
                }
            }
        }



        /// <summary>
        /// Copies the twelve text user fields, four decimal user fields and three user dates from
        /// an import-table row onto sqlvoter with AssignIfDifferent. Each one is gated only by
        /// MappedForImport, so a mapped empty column is copied over the stored value, unlike the
        /// non-empty checks used for most fields in ImportDetail_UpdateVoter.
        /// </summary>
        public void ImportDetail_UpdateVoter_UserFields(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter_Import sqlvoter_import, ref TrlCore_SqlTable_Voter sqlvoter, ref string StrLogLine)
        {
            if (sqlvoter_import.User001.MappedForImport)
            {
                sqlvoter.User001.AssignIfDifferent(sqlvoter_import.User001);
            }

            if (sqlvoter_import.User002.MappedForImport)
            {
                sqlvoter.User002.AssignIfDifferent(sqlvoter_import.User002);
            }

            if (sqlvoter_import.User003.MappedForImport)
            {
                sqlvoter.User003.AssignIfDifferent(sqlvoter_import.User003);
            }

            if (sqlvoter_import.User004.MappedForImport)
            {
                sqlvoter.User004.AssignIfDifferent(sqlvoter_import.User004);
            }

            if (sqlvoter_import.User005.MappedForImport)
            {
                sqlvoter.User005.AssignIfDifferent(sqlvoter_import.User005);
            }

            if (sqlvoter_import.User006.MappedForImport)
            {
                sqlvoter.User006.AssignIfDifferent(sqlvoter_import.User006);
            }

            if (sqlvoter_import.User007.MappedForImport)
            {
                sqlvoter.User007.AssignIfDifferent(sqlvoter_import.User007);
            }

            if (sqlvoter_import.User008.MappedForImport)
            {
                sqlvoter.User008.AssignIfDifferent(sqlvoter_import.User008);
            }

            if (sqlvoter_import.User009.MappedForImport)
            {
                sqlvoter.User009.AssignIfDifferent(sqlvoter_import.User009);
            }

            if (sqlvoter_import.User010.MappedForImport)
            {
                sqlvoter.User010.AssignIfDifferent(sqlvoter_import.User010);
            }

            if (sqlvoter_import.User011.MappedForImport)
            {
                sqlvoter.User011.AssignIfDifferent(sqlvoter_import.User011);
            }

            if (sqlvoter_import.User012.MappedForImport)
            {
                sqlvoter.User012.AssignIfDifferent(sqlvoter_import.User012);
            }

            if (sqlvoter_import.UserDecimal01.MappedForImport)
            {
                sqlvoter.UserDecimal01.AssignIfDifferent(sqlvoter_import.UserDecimal01);
            }

            if (sqlvoter_import.UserDecimal02.MappedForImport)
            {
                sqlvoter.UserDecimal02.AssignIfDifferent(sqlvoter_import.UserDecimal02);
            }

            if (sqlvoter_import.UserDecimal03.MappedForImport)
            {
                sqlvoter.UserDecimal03.AssignIfDifferent(sqlvoter_import.UserDecimal03);
            }

            if (sqlvoter_import.UserDecimal04.MappedForImport)
            {
                sqlvoter.UserDecimal04.AssignIfDifferent(sqlvoter_import.UserDecimal04);
            }

            if (sqlvoter_import.UserDate1.MappedForImport)
            {
                sqlvoter.UserDate1.AssignIfDifferent(sqlvoter_import.UserDate1);
            }

            if (sqlvoter_import.UserDate2.MappedForImport)
            {
                sqlvoter.UserDate2.AssignIfDifferent(sqlvoter_import.UserDate2);
            }

            if (sqlvoter_import.UserDate3.MappedForImport)
            {
                sqlvoter.UserDate3.AssignIfDifferent(sqlvoter_import.UserDate3);
            }
        }



    }
}
