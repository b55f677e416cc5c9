/*
 * Imports one contribution line: it looks up the matching voter, then updates that voter or
 * creates a new one, and finally finds or creates the contribution and marks the import line as
 * imported. Import_Detail runs all of this inside ExtDesk_SqlRecovery.Execute and an audit
 * transaction on the voter. Each failure is recorded in one of two ways: against the log builder
 * and raw line when no import run is given, or against the import run and line when one is. The
 * election and event helpers insert a row, reload the matching global cache, and return the new id
 * from it. Import_Detail_CreateVoter copies every import column that is present onto a freshly
 * initialised voter, normalising some values, and then writes the voter, its address and its log
 * notes.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Callers that pass sqlimportline must also pass sqlimportrun, because the success path
        /// reads the run's id and updates its counters.
        /// </summary>
        public SqlResult Import_Detail(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter_Import sqlvoterimport, ExtCore_LogBuilder logbuilder, string strLine, TrlCore_SqlTable_ImportRun sqlimportrun = null, TrlCore_SqlTable_ImportLine sqlimportline = null)
        {
            int rc;
            string strMessage = "";
            int int1, int2, int3;

            // All database work happens inside this lambda. Connection, timeout and deadlock
            // exceptions are rethrown out of it to ExtDesk_SqlRecovery.Execute. Any other
            // exception is turned into an import error for this line.
            var s = ExtDesk_SqlRecovery.Execute(context, this, sqlconn, () =>
            {
                bool flgfound = false;

                try
                {
                    if (context.global.Developer)
                        Fix_Find_Strings();

                    Fix_Find_NameCityStreet();

                    // Conditional is switched on only for the Find_RC lookup and switched off
                    // again straight after it.
                    sqlvoter.Conditional = true;
                    rc = Find_RC(sqlconn);
                    sqlvoter.Conditional = false;
                    // Find_RC returns 0 when a matching voter exists. If no match is found, a new
                    // voter is created only when the Add New control's id is 0. Any other id
                    // rejects the line before a transaction is opened.
                    if (rc == 0)
                        flgfound = true;
                    else
                    {
                        if (ctlAddNew.GetId() == 0)
                            flgfound = false;
                        else
                        {
                            strMessage = "Error: could not find " + context.global.VoterTitle +
                                         " and 'Add New' is set to NO. " + context.global.VoterTitle +
                                         " not added. Contribution not added.";
                            // Without an import run, the error goes through the voter-import
                            // record and log builder together with the raw line text. With a run,
                            // it is stored against the run and line.
                            if (sqlimportrun == null)
                                CreateImportError(sqlvoterimport, logbuilder, strLine, strMessage);
                            else
                                CreateImportError(sqlconn, sqlimportrun, sqlimportline, strMessage);
                            return SqlResult.Fail;
                        }

                    }
                }
                catch (Exception e)
                {
                    if (e.IsSqlConnectionError() || e.IsSqlExecutionTimeoutError() ||
                        e.IsSqlDeadlockError()) throw;

                    strMessage = "," + e.GetMessage() + "\n," + e.StackTrace;
                    if (sqlimportrun == null)
                        CreateImportError(sqlvoterimport, logbuilder, strLine, strMessage);
                    else
                        CreateImportError(sqlconn, sqlimportrun, sqlimportline, strMessage);
                    return SqlResult.Fail;
                }

                // For an existing voter the audit transaction is opened with its table and contact
                // id. A new voter has no contact id yet, so it opens with zeros and null, and
                // those details are supplied later at commit.
                if (flgfound)
                    sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data,
                        "Imported contribution : " + sqlvoter.GetDescription());
                else
                    sqlvoter.BeginAuditTran(sqlconn, 0, 0, null);

                try
                {
                    //First we create or update this voter
                    if (flgfound)
                        Import_Detail_UpdateVoter(sqlconn, sqlvoter, sqlvoterimport);
                    else
                        Import_Detail_CreateVoter(sqlconn, sqlvoter, sqlvoterimport);

                    //Now find/create contribution
                    if (sqlvoterimport.NA_CityStateZip != null)
                    {
                        sqlvoterimport.NA_City = null;
                        sqlvoterimport.NA_State = null;
                        sqlvoterimport.NA_ZipCode = null;
                    }

                    // The text is split by position: characters 0–3 give the year, 4–5 the month
                    // and 6–7 the day, and the result goes into a new Date field. Text shorter
                    // than eight characters, non-digit text, or an impossible day throws, and the
                    // catch below handles it.
                    if (sqlvoterimport.BirthDateStringYYYYMMDD != null)
                    {
                        sqlvoterimport.Date = new ExtCore_DescDateTime(context, "Date");
                        int1 = int.Parse(sqlvoterimport.BirthDateStringYYYYMMDD.Text.Substring(0, 4));
                        int2 = int.Parse(sqlvoterimport.BirthDateStringYYYYMMDD.Text.Substring(4, 2));
                        int3 = int.Parse(sqlvoterimport.BirthDateStringYYYYMMDD.Text.Substring(6, 2));
                        sqlvoterimport.Date.Data = new DateTime(int1, int2, int3);
                    }

                    // Find_Contribution uses the voter's ContactId, which for a new voter exists
                    // only after the insert above.
                    if (Find_Contribution(sqlconn, sqlvoter.ContactId.Data))
                        Make_Contribution(sqlconn, logbuilder, strLine);
                    else
                    {
                        // The voter work in this transaction is rolled back before the duplicate
                        // error is written, and CommitTran follows that write.
                        sqlconn.RollbackTranAssumingTransactionIsStillActive();
                        strMessage = "Error creating contribution. Possible duplicate contribution?";
                        if (sqlimportrun == null)
                            CreateImportError(sqlvoterimport, logbuilder, strLine, strMessage);
                        else
                            CreateImportError(sqlconn, sqlimportrun, sqlimportline, strMessage);
                        sqlconn.CommitTran();
                        return SqlResult.Fail;
                    }

                    // The import line is marked Imported and linked to its run. ErrorText is
                    // cleared only when it holds text from an earlier attempt.
                    if (sqlimportline != null)
                    {
                        sqlimportline.ImportLineStatusId.Data =
                            (int)TrlCore_Enum_ImportLineStatus.Imported;
                        sqlimportline.ImportRunId.Data = sqlimportrun.ImportRunId.Data;
                        if (sqlimportline.ErrorText.Text != "")
                            sqlimportline.ErrorText.Text = "";
                        sqlimportline.SqlUpdate(sqlconn, sqlimportline.ImportLineId.Data);
                        // The run's modified flags are reset before the increment, so
                        // LinesImported is the change made after the reset when SqlUpdate runs.
                        sqlimportrun.ResetModifiedFlags();
                        sqlimportrun.LinesImported.Data++;
                        sqlimportrun.SqlUpdate(sqlconn, sqlimportrun.ImportRunId.Data);
                    }

                    // A new voter supplies its table id, contact id and description here, because
                    // they were not known when the audit transaction began.
                    if (flgfound)
                        sqlvoter.CommitAuditTran(sqlconn);
                    else
                        sqlvoter.CommitAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data,
                            "Inported " + context.global.VoterTitle.ToLower() + "/contribution : " +
                            context.global.VoterTitle.ToLower() + ": " + sqlvoter.GetDescription());


                    // The counter goes up only after the audit commit has returned without
                    // throwing.
                    IntCountContributionAdd++;
                }

                catch (Exception e)
                {
                    if (e.IsSqlConnectionError() || e.IsSqlExecutionTimeoutError() ||
                        e.IsSqlDeadlockError()) throw;

                    // Any other failure after the transaction began rolls back both the voter and
                    // contribution work before the error is recorded.
                    sqlconn.RollbackTran();
                    strMessage = "," + e.GetMessage() + "\n," + e.StackTrace;
                    if (sqlimportrun == null)
                        CreateImportError(sqlvoterimport, logbuilder, strLine, strMessage);
                    else
                        CreateImportError(sqlconn, sqlimportrun, sqlimportline, strMessage);
                }

                return SqlResult.Fail;
            });

            if (s == SqlResult.OK)
                return SqlResult.OK;
            return SqlResult.Fail;
        }

        /// <summary>
        /// Returns the id of the election named in the import record's ElectionName, creating the
        /// election if FindElection does not return a positive id. This reads the sqlvoterimport
        /// member, not a parameter.
        /// </summary>
        public int Import_Detail_Create_Election(ExtCore_SqlConn sqlconn)
        {
            int rc;
            TrlCore_SqlTable_Election sqlelection;


            rc = context.global.FindElection(sqlvoterimport.ElectionName.Text);
            if (rc > 0)
                return rc;

            sqlelection = new TrlCore_SqlTable_Election(context, true);
            sqlelection.SqlInitialize();
            sqlelection.ElectionName.Text = sqlvoterimport.ElectionName.Text;
            sqlelection.SqlInsert(sqlconn);
            // The election cache is reloaded with true before the second lookup, so the id
            // returned is the one for the row just inserted.
            context.global.GetElections(sqlconn, true);
            return context.global.FindElection(sqlvoterimport.ElectionName.Text);
        }

        /// <summary>
        /// Unlike the election helper, this always inserts a new event without looking for an
        /// existing one. The event is flagged as an accounting event, and its id is read back from
        /// the reloaded event cache.
        /// </summary>
        public int Import_Detail_Create_Event(ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_Event sqlevent;


            sqlevent = new TrlCore_SqlTable_Event(context, true);
            sqlevent.SqlInitialize();
            sqlevent.EventName.Text = sqlvoterimport.EventString.Text;
            sqlevent.AccountingEvent.Data = true;
            sqlevent.SqlInsert(sqlconn);
            context.global.GetEvents(sqlconn, true);
            return context.global.FindEvent(sqlvoterimport.EventString.Text);
        }

        /// <summary>
        /// The address rows are built before the voter is initialised, and a second address only
        /// when FlgSecondAddress is set. The voter address link is written only after the voter
        /// insert, once ContactId exists.
        /// </summary>
        public void Import_Detail_CreateVoter(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_Voter sqlvoter, TrlCore_SqlTable_Voter_Import sqlvoterimport)
        {
            string strWork;
            string strMessage = "";
            VoterImportAddress.Create_Address(sqlconn, false);
            if (VoterImportAddress.FlgSecondAddress)
                VoterImportAddress.Create_Address_2nd(sqlconn, false);

            sqlvoter.SqlInitialize();
            IntCountCreateVoter++;
            // Each field is copied only when its import column is present, meaning the import
            // record's field is not null. Columns that are absent keep the value given by
            // SqlInitialize.
            if (sqlvoterimport.Title != null) sqlvoter.Title.Assign_Trim_Truncate(sqlvoterimport.Title);
            if (sqlvoterimport.LastName != null) sqlvoter.LastName.Assign_Trim_Truncate(sqlvoterimport.LastName);
            if (sqlvoterimport.FirstName != null) sqlvoter.FirstName.Assign_Trim_Truncate(sqlvoterimport.FirstName);
            if (sqlvoterimport.MiddleName != null) sqlvoter.MiddleName.Assign_Trim_Truncate(sqlvoterimport.MiddleName);
            if (sqlvoterimport.Suffix != null) sqlvoter.Suffix.Assign_Trim_Truncate(sqlvoterimport.Suffix);
            if (sqlvoterimport.NickName != null) sqlvoter.NickName.Assign_Trim_Truncate(sqlvoterimport.NickName);
            VoterImportAddress.CreateVoter_Addresses_Default();
            if (sqlvoterimport.AddressEffectiveDate != null) sqlvoter.EffectiveAddressDate.Data = sqlvoterimport.AddressEffectiveDate.Data;
            if (sqlvoterimport.NationalChangeOfAddressDateStringyymmdd != null)
            {
                strWork = sqlvoterimport.NationalChangeOfAddressDateStringyymmdd.Text;
                sqlvoterimport.NationalChangeOfAddressDate = new ExtCore_DescDateTime(context, "NationalChangeOfAddressDate");
                // The text is parsed with the MMddyyyy pattern. If that parse returns a null
                // value, the newly created NationalChangeOfAddressDate field is left unset.
                ExtCore_DescDateTime dtBirthDate = ExtCore_DescDateTime.ParseDate(context, strWork, "MMddyyyy");
                if (!dtBirthDate.NullValue)
                    sqlvoterimport.NationalChangeOfAddressDate.Data = dtBirthDate.Data;
            }
            if (sqlvoterimport.Spouse != null) sqlvoter.Spouse.Assign_Trim_Truncate(sqlvoterimport.Spouse);
            if (sqlvoterimport.BirthDate != null) sqlvoter.BirthDate.Data = sqlvoterimport.BirthDate.Data;
            // Phone numbers go through GetStoredFromUnknownFormat, while their extensions are
            // copied with Assign_Trim_Truncate.
            if (sqlvoterimport.HomePhone != null) sqlvoter.PhoneHome.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.HomePhone.Text);
            if (sqlvoterimport.HomePhoneExt != null) sqlvoter.PhoneHomeExt.Assign_Trim_Truncate(sqlvoterimport.HomePhoneExt);
            if (sqlvoterimport.AltPhone != null) sqlvoter.PhoneAlt.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.AltPhone.Text);
            if (sqlvoterimport.AltPhoneExt != null) sqlvoter.PhoneAltExt.Assign_Trim_Truncate(sqlvoterimport.AltPhoneExt);
            if (sqlvoterimport.BusPhone != null) sqlvoter.PhoneBus.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.BusPhone.Text);
            if (sqlvoterimport.BusPhoneExt != null) sqlvoter.PhoneBusExt.Assign_Trim_Truncate(sqlvoterimport.BusPhoneExt);
            if (sqlvoterimport.BusFaxPhone != null) sqlvoter.PhoneBusFax.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.BusFaxPhone.Text);
            if (sqlvoterimport.BusFaxPhoneExt != null) sqlvoter.PhoneBusFaxExt.Assign_Trim_Truncate(sqlvoterimport.BusFaxPhoneExt);
            if (sqlvoterimport.CellPhone != null) sqlvoter.PhoneCell.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.CellPhone.Text);
            if (sqlvoterimport.CellPhoneExt != null) sqlvoter.PhoneCellExt.Assign_Trim_Truncate(sqlvoterimport.CellPhoneExt);
            if (sqlvoterimport.FaxPhone != null) sqlvoter.PhoneFax.Text = ExtCore_Phone.GetStoredFromUnknownFormat(context, sqlvoterimport.FaxPhone.Text);
            if (sqlvoterimport.FaxPhoneExt != null) sqlvoter.PhoneFaxExt.Assign_Trim_Truncate(sqlvoterimport.FaxPhoneExt);
            if (sqlvoterimport.Employer != null) sqlvoter.Employer.Assign_Trim_Truncate(sqlvoterimport.Employer);
            if (sqlvoterimport.EmployeeId != null) sqlvoter.EmployeeId.Assign_Trim_Truncate(sqlvoterimport.EmployeeId.Text.Trim());
            if (sqlvoterimport.EMail != null) sqlvoter.EmailAddress.Assign_Trim_Truncate(sqlvoterimport.EMail);
            if (sqlvoterimport.RegistrationDate != null) sqlvoter.RegistrationDate.Data = sqlvoterimport.RegistrationDate.Data;
            if (sqlvoterimport.SOSVoterNumber != null) sqlvoter.VoterNumber.Assign_Trim_Truncate(sqlvoterimport.SOSVoterNumber);
            if (sqlvoterimport.Occupation != null) sqlvoter.Occupation.Assign_Trim_Truncate(sqlvoterimport.Occupation);
            if (sqlvoterimport.Sex != null)
            {
                // Only the first non-blank character is kept, in upper case, and anything other
                // than M or F becomes S. For example, " female" becomes "F", "x" becomes "S", and
                // an all-blank value writes nothing.
                strWork = sqlvoterimport.Sex.Text.Trim();
                if (strWork != "")
                {
                    strWork = strWork.Substring(0, 1);
                    strWork = strWork.ToUpper();
                    if (strWork != "M" && strWork != "F") strWork = "S";
                    sqlvoter.Sex.Assign_Trim_Truncate(strWork);
                }
            }

            if (sqlvoterimport.Party != null) sqlvoter.Party.Assign_Trim_Truncate(sqlvoterimport.Party);
            // The User001–User012 fields use Assign_Truncate rather than Assign_Trim_Truncate like
            // the other text fields.
            if (sqlvoterimport.User001 != null) sqlvoter.User001.Assign_Truncate(sqlvoterimport.User001);
            if (sqlvoterimport.User002 != null) sqlvoter.User002.Assign_Truncate(sqlvoterimport.User002);
            if (sqlvoterimport.User003 != null) sqlvoter.User003.Assign_Truncate(sqlvoterimport.User003);
            if (sqlvoterimport.User004 != null) sqlvoter.User004.Assign_Truncate(sqlvoterimport.User004);
            if (sqlvoterimport.User005 != null) sqlvoter.User005.Assign_Truncate(sqlvoterimport.User005);
            if (sqlvoterimport.User006 != null) sqlvoter.User006.Assign_Truncate(sqlvoterimport.User006);
            if (sqlvoterimport.User007 != null) sqlvoter.User007.Assign_Truncate(sqlvoterimport.User007);
            if (sqlvoterimport.User008 != null) sqlvoter.User008.Assign_Truncate(sqlvoterimport.User008);
            if (sqlvoterimport.User009 != null) sqlvoter.User009.Assign_Truncate(sqlvoterimport.User009);
            if (sqlvoterimport.User010 != null) sqlvoter.User010.Assign_Truncate(sqlvoterimport.User010);
            if (sqlvoterimport.User011 != null) sqlvoter.User011.Assign_Truncate(sqlvoterimport.User011);
            if (sqlvoterimport.User012 != null) sqlvoter.User012.Assign_Truncate(sqlvoterimport.User012);
            if (sqlvoterimport.Category != null)
            {
                // LobbyistFlag is set only for the TelnenoCountyDemo source, and only when
                // Category is exactly "Lobbyist".
                if (IntSource == (int)ImportVoterSource.TelnenoCountyDemo)
                {
                    if (sqlvoterimport.Category.Text == "Lobbyist")
                        sqlvoter.LobbyistFlag.Data = true;
                }
            }
            if (sqlvoterimport.CFBRegistration != null) sqlvoter.CFBRegistration.Text = sqlvoterimport.CFBRegistration.Text;

            // For the MeltalorEvdeVia source, one log message is built from the non-empty MiscText
            // amounts. For example, "50" and "25" give "$50 + $25", and only "25" gives "$25".
            if (IntSource == (int)ImportVoterSource.MeltalorEvdeVia)
            {
                if (sqlvoterimport.MiscText1.Text != "" || sqlvoterimport.MiscText2.Text != "")
                {
                    if (sqlvoterimport.MiscText1.Text != "")
                    {
                        strWork = "$" + sqlvoterimport.MiscText1.Text;
                        if (sqlvoterimport.MiscText2.Text != "") strWork = strWork + " + $" + sqlvoterimport.MiscText2.Text;
                    }
                    else strWork = "$" + sqlvoterimport.MiscText2.Text;
                    strMessage = "- gave " + strWork + " to Meltalor EvdeVia's 2001 mayoral campaign.";
                }
            }
            // strMessage holds a single message, so a later matching source rule replaces the text
            // set by an earlier one. The JalneTix rule applies even when both MiscText values are
            // empty.
            if (IntSource == (int)ImportVoterSource.JalneTix) strMessage = "- codes from Alvora's database = " + sqlvoterimport.MiscText1.Text + ", " + sqlvoterimport.MiscText2.Text;
            if (sqlvoterimport.AmountFromOther != null)
            {
                // The AlvoraDorvoto message is written only when AmountFromOther is present and
                // non-zero.
                if (sqlvoterimport.AmountFromOther.Data != 0)
                {
                    if (IntSource == (int)ImportVoterSource.AlvoraDorvoto) strMessage = "- gave $" + sqlvoterimport.AmountFromOther.Data + " to Alvora Dorvoto's State Senate campaign.";
                }
            }

            // A non-empty email address turns on both the email-list and email-enabled flags for
            // the new voter.
            if (sqlvoter.EmailAddress.Text != "")
            {
                sqlvoter.EmailListFlag.Data = true;
                sqlvoter.EmailEnabled.Data = true;
            }

            // These values are set for every created voter: the creation time, contributor type 1,
            // the current import source, and the logged-on user as creator.
            sqlvoter.CreateDate.Data = DateTime.Now;
            sqlvoter.ContributorTypeId.Data = 1;
            sqlvoter.SourceId.Data = IntSource;
            sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
            try
            {
                sqlvoter.SqlInsert(sqlconn);
            }
            catch (Exception e)
            {
                // The create counter was incremented before the insert, so it is decremented here
                // before the exception is rethrown to Import_Detail.
                IntCountCreateVoter--;
                throw e;
            }
            VoterImportAddress.Create_VoterAddress(sqlconn);
            // The message and the log notes are written against the new ContactId. Notes that are
            // blank after trimming are skipped, but the ones that are kept are written untrimmed.
            if (strMessage != "") Import_Detail_WriteLog(sqlconn, strMessage, sqlvoter.ContactId.Data);
            if (sqlvoterimport.arraylistLogNotes != null)
            {
                foreach (ExtCore_DescString dsLogNote in sqlvoterimport.arraylistLogNotes)
                {
                    if (dsLogNote.Text.Trim() != "")
                        Import_Detail_WriteLog(sqlconn, dsLogNote.Text, sqlvoter.ContactId.Data);
                }
            }
        }
    }
}
