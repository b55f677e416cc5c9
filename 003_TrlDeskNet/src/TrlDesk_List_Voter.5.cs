/*
 * Toolbar handlers on the voter list panel run bulk data-repair passes over the rows in the
 * current list: clearing placeholder birth dates, reconciling primary and alternate email slots,
 * inferring an empty gender from names, moving the alternate phone into an unparseable home phone,
 * and shifting name parts. Each pass has the same shape: confirm with the user, stop on an empty
 * list, make sure the needed columns are loaded, then walk every row with a cancellable progress
 * form, skipping rows that are not included. Changed rows are written with SqlUpdate under an
 * audit transaction that is committed at the end. The name-shift pass is the exception: it opens
 * and commits one audit transaction per changed row. Each pass ends by reporting how many rows
 * were updated.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
    {
        /// <summary>
        /// Clears the birth date of included rows whose date falls anywhere in year 2079, or is
        /// exactly 1 January 1900, and writes those rows back in one audit transaction.
        /// </summary>
        public void OnClickFixBirthDate(System.Object sender, System.EventArgs evArgs)
        {
            // eg, when a birth date had been set to 06/06/2079, this function will clear it.
            // clears the date.

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            // Stays null until BeginAuditTran opens it; it is passed by ref so the transaction
            // calls can replace the connection.
            ExtCore_SqlConn sqlconn = null;
            string sz = "";
            bool flgUpdate;
            int numUpdates = 0;

            // Two confirmations are required because the clear cannot be undone from here; Cancel
            // on either one returns before any data is loaded.
            sz = "This function will clear the birth date.  Use when birth dates had been set to 06/06/2079 or 01/01/1900.";
            if (ExtDesk_MessageBox.VerifyIntent(this, sz) == DialogResult.Cancel) return;
            sz = "Are you sure??";
            if (ExtDesk_MessageBox.VerifyIntent(this, sz) == DialogResult.Cancel) return;

            // An empty view is reported and the handler stops before the column load and progress
            // form are set up.
            if ((sqlvoter.ViewRowCount == 0))
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            };
            // The Open/Close pair brackets the EnsureSelected calls so ContactId and BirthDate are
            // loaded for every row before the loop reads them; the user can cancel that load.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return;
            // The progress bar is sized to the view count, and the database is pointed at the same
            // progress controls for the length of the pass.
            ProgressOpen(sqlvoter.ViewRowCount);
            (sqlvoter.sqldatabase).ProgressControlSet = ProgressForm.ControlSet;
            try
            {
                // One audit transaction labelled "Clear Birth Date" covers the whole pass; the
                // connection it opens is reused by every SqlUpdate below.
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Clear Birth Date");
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // Rows are read in view order, so the pass follows the list's current sort and
                    // filter.
                    sqlvoter.GetDataThruView(i);
                    if (ProgressCancel) break;
                    // Excluded rows leave through continue, so they neither update nor reach
                    // ProgressStep.
                    if (!(sqlvoter.RowIncluded)) continue;
                    flgUpdate = false;
                    // Only the year is tested here, so 15/03/2079 is cleared as well as
                    // 06/06/2079.
                    if (sqlvoter.BirthDate.Data.Year == 2079)
                    {
                        // Setting NullValue_Actual stores a database null rather than an empty
                        // date, and Modified marks the column so SqlUpdate writes it.
                        sqlvoter.BirthDate.NullValue_Actual = true;
                        sqlvoter.BirthDate.Modified = true;
                        flgUpdate = true;
                    }
                    // All three parts must match: 01/01/1900 is cleared, but 02/01/1900 is kept.
                    if ((sqlvoter.BirthDate.Data.Year == 1900) && (sqlvoter.BirthDate.Data.Month == 1) && (sqlvoter.BirthDate.Data.Day == 1))
                    {
                        sqlvoter.BirthDate.NullValue_Actual = true;
                        sqlvoter.BirthDate.Modified = true;
                        flgUpdate = true;
                    }
                    // A row matching both tests is still written and counted only once.
                    if (flgUpdate)
                    {
                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        numUpdates++;
                        // Called after each write, so a long pass can checkpoint the open
                        // transaction as updates pile up.
                        sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                    }
                    ProgressStep();
                }
                // Reached after the loop ends or is cancelled, so updates made before a cancel are
                // committed.
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                // Runs even when an update throws, so the progress form is closed and the
                // database's link to its controls is cleared.
                ProgressClose();
                (sqlvoter.sqldatabase).ProgressControlSet = null;
            }
            ExtCore_Util.DisplayResult(context, this, "Birth-date fix operation complete -- " + numUpdates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
            return;

        }
        /// <summary>
        /// Reconciles the primary and alternate email slots of each included row: promotes the
        /// alternate when the primary is blank, resets flags that belong to a blank slot, and folds
        /// a duplicate alternate into the primary, then writes changed rows in one audit
        /// transaction.
        /// </summary>
        public void OnClickFixEmailAddresses(System.Object sender, System.EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtCore_SqlConn sqlconn = null;
            string sz = "";
            int idxRow;
            bool flgUpdate;
            int numUpdates = 0;

            sz = "This function will correct various integrity issues with the primary and alternate email addresses.  Do you wish to proceed?";
            if (ExtDesk_MessageBox.VerifyIntent(this, sz) == DialogResult.Cancel) return;

            // Unlike the other passes, this one checks for a null table first and silently does
            // nothing in that case.
            if (sqlvoter != null)
            {
                if ((sqlvoter.ViewRowCount == 0))
                {
                    TrlCore_Util.DisplayEmptyVoterListError(context);
                    return;
                };
                // Every primary and alternate email column is loaded, because any of them may be
                // read or reset below.
                sqlvoter.EnsureDataPresentOpen();
                sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailBounced);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailEnabled);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedAwaitingOptInConf);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailNote);
                sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
                sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
                sqlvoter.EnsureSelected(sqlvoter.EmailBounced);
                sqlvoter.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
                sqlvoter.EnsureSelected(sqlvoter.EmailEnabled);
                sqlvoter.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
                sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
                sqlvoter.EnsureSelected(sqlvoter.EmailNote);
                sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled) return;
                // This pass counts and reads rows of the underlying data table rather than the
                // view, so it does not follow the list's sort order.
                ProgressOpen(sqlvoter.dtable.Rows.Count);
                try
                {
                    sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Fix email addresses");
                    for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
                    {
                        // GetData returns a row index; any row for which it returns a non-zero
                        // value is skipped, before any progress message or step.
                        idxRow = sqlvoter.GetData(i);
                        if (idxRow != 0) continue;
                        // The message shows the zero-based position, so the first row reads "0 of
                        // N".
                        ProgressMessage(i.ToString() + " of " + sqlvoter.dtable.Rows.Count.ToString() + " " + context.global.VoterTitlePlural);
                        if (ProgressCancel) break;
                        if (!(sqlvoter.RowIncluded)) continue;
                        flgUpdate = false;
                        // Four cases follow: both slots blank, only the alternate filled, only the
                        // primary filled, or both filled.
                        if (sqlvoter.EmailAddress.Text == "")
                        {
                            // normalize-up the alt from the primary when there's no primary
                            if (sqlvoter.AltEmailAddress.Text == "")
                            {
                                // With both addresses blank, every flag on both slots is set to
                                // false; AssignIfDifferent sets flgUpdate only when a value
                                // actually changes, so a row already clean is not written.
                                sqlvoter.EmailListFlag.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailUnsubscribed.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailBounced.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailEnabled.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailAwaitingOptInConfirmation.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailImportedAwaitingOptInConf.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailImportedDoNotMail.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.EmailReportedAsAbuse.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailListFlag.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailUnsubscribed.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailBounced.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailEnabled.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailAwaitingOptInConfirmation.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailImportedAwaitingOptInConf.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(false, ref flgUpdate);
                            }
                            else
                            {
                                // The alternate address, its note and its flags are copied into
                                // the primary slots with the _ClearSource variants, and the update
                                // is forced on because the address itself changes.
                                sqlvoter.EmailAddress.Assign_ClearSource(sqlvoter.AltEmailAddress);
                                sqlvoter.EmailNote.AssignIfDifferent_ClearSource(sqlvoter.AltEmailNote);
                                sqlvoter.EmailListFlag.AssignIfDifferent_ClearSource(sqlvoter.AltEmailListFlag);
                                sqlvoter.EmailUnsubscribed.AssignIfDifferent_ClearSource(sqlvoter.AltEmailUnsubscribed);
                                sqlvoter.EmailBounced.AssignIfDifferent_ClearSource(sqlvoter.AltEmailBounced);
                                sqlvoter.EmailEnabled.AssignIfDifferent_ClearSource(sqlvoter.AltEmailEnabled);
                                sqlvoter.EmailAwaitingOptInConfirmation.AssignIfDifferent_ClearSource(sqlvoter.AltEmailAwaitingOptInConfirmation);
                                sqlvoter.EmailImportedAwaitingOptInConf.AssignIfDifferent_ClearSource(sqlvoter.AltEmailImportedAwaitingOptInConf);
                                sqlvoter.EmailImportedDoNotMail.AssignIfDifferent_ClearSource(sqlvoter.AltEmailImportedDoNotMail);
                                flgUpdate = true;
                            }
                        }
                        else
                        {
                            // A filled primary with a blank alternate resets only the alternate
                            // flags, again raising flgUpdate only on a real change.
                            if (sqlvoter.AltEmailAddress.Text == "")
                            {
                                sqlvoter.AltEmailListFlag.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailUnsubscribed.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailBounced.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailEnabled.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailAwaitingOptInConfirmation.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailImportedAwaitingOptInConf.AssignIfDifferent(false, ref flgUpdate);
                                sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(false, ref flgUpdate);
                            }
                            else
                            {
                                if (sqlvoter.EmailAddress.Text.ToLower() == sqlvoter.AltEmailAddress.Text.ToLower())
                                {
                                    sqlvoter.AltEmailAddress.Text = "";
                                    // Each of these alternate flags that is true is carried over
                                    // to the primary before the alternate is cleared; a false
                                    // alternate flag never clears a primary flag.
                                    if (sqlvoter.AltEmailUnsubscribed.Data) sqlvoter.EmailUnsubscribed.AssignIfDifferent(true);
                                    if (sqlvoter.AltEmailBounced.Data) sqlvoter.EmailBounced.AssignIfDifferent(true);
                                    if (sqlvoter.AltEmailAwaitingOptInConfirmation.Data) sqlvoter.EmailAwaitingOptInConfirmation.AssignIfDifferent(true);
                                    if (sqlvoter.AltEmailImportedAwaitingOptInConf.Data) sqlvoter.EmailImportedAwaitingOptInConf.AssignIfDifferent(true);
                                    if (sqlvoter.AltEmailImportedDoNotMail.Data) sqlvoter.EmailImportedDoNotMail.AssignIfDifferent(true);
                                    sqlvoter.AltEmailListFlag.AssignIfDifferent(false);
                                    sqlvoter.AltEmailUnsubscribed.AssignIfDifferent(false);
                                    sqlvoter.AltEmailEnabled.AssignIfDifferent(false);
                                    sqlvoter.AltEmailAwaitingOptInConfirmation.AssignIfDifferent(false);
                                    sqlvoter.AltEmailImportedAwaitingOptInConf.AssignIfDifferent(false);
                                    sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(false);
                                    sqlvoter.AltEmailNote.AssignIfDifferent("");
                                    flgUpdate = true;
                                }
                            }
                        }
                        // fix email unsubscribe flags
                        sqlvoter.AssureSubscribedAndUnsubscribedAgree(ref flgUpdate);
                        // AssureSubscribedAndUnsubscribedAgree runs on every included row and can
                        // raise flgUpdate even when none of the four cases changed anything.
                        if (flgUpdate)
                        {
                            sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                            sqlvoter.SetData();
                            numUpdates++;
                            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                        }
                        ProgressStep();
                    }
                    // Reached after the loop ends or is cancelled, so rows fixed before a cancel
                    // are committed.
                    sqlvoter.CommitAuditTran(ref sqlconn);
                }
                finally
                {
                    // This pass never assigns ProgressControlSet, so only the form needs closing.
                    ProgressClose();
                }

                ExtCore_Util.DisplayResult(context, this, "Email addresses corrected for " + numUpdates.ToString() + " " + context.global.VoterTitlePlural);
                return;
            };

        }

        /// <summary>
        /// For each included row with a blank Sex, asks InferSex for a value from the first and
        /// middle names and writes it back when one is returned.
        /// </summary>
        public void OnClickFixGender(System.Object sender, System.EventArgs evArgs)
        {
            // attempts to infer-set gender for all voters in the current list where gender is not currently set


            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtCore_SqlConn sqlconn = null;
            string szGender;
            string sz = "";
            int numUpdates = 0;

            sz = "This function will attempt to infer and set the gender for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list for whom the gender is not currently set.  Do you wish to proceed?";
            if (ExtDesk_MessageBox.VerifyIntent(this, sz) == DialogResult.Cancel) return;

            // An empty view is reported and the handler stops before any column load or progress
            // form.
            if ((sqlvoter.ViewRowCount == 0))
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            };
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.Sex);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return;
            ProgressOpen(sqlvoter.ViewRowCount);
            (sqlvoter.sqldatabase).ProgressControlSet = ProgressForm.ControlSet;
            try
            {
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Infer and Set Gender");
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    sqlvoter.GetDataThruView(i);
                    // ProgressStep comes before the include and blank checks here, so every row
                    // advances the bar, including those skipped.
                    if (ProgressCancel) break;
                    ProgressStep();
                    if (!(sqlvoter.RowIncluded)) continue;
                    // Any existing value, whatever it is, is left alone; only a blank Sex is
                    // filled.
                    if (sqlvoter.Sex.Text != "") continue;
                    szGender = TrlCore_SqlTable_Voter.InferSex(context, sqlvoter.FirstName.Text, sqlvoter.MiddleName.Text);
                    // An empty result means no inference was made, and the row is neither written
                    // nor counted.
                    if (szGender == "") continue;
                    sqlvoter.Sex.Text = szGender;
                    // Only Sex has changed on this row, and ContactId identifies the record to
                    // update.
                    sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                    sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                    numUpdates++;
                }
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
                (sqlvoter.sqldatabase).ProgressControlSet = null;
            }
            ExtCore_Util.DisplayResult(context, this, "Infer/set gender operation complete -- " + numUpdates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
            return;

        }

        /// <summary>
        /// For each included row whose home phone cannot be parsed, moves the parsed alternate
        /// phone into the home phone and clears the alternate, writing changed rows in one audit
        /// transaction.
        /// </summary>
        public void OnClickFixHomePhone(System.Object sender, System.EventArgs evArgs)
        {
            // for all included rows
            // where no valid home phone can be extracted, replace it with the alt phone and clear the alt phone

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtCore_SqlConn sqlconn = null;
            string sz = "";
            bool flgUpdate;
            int numUpdates = 0;

            // The prompt says the phone format is corrected, but the detail routine below writes
            // only to rows whose home phone does not parse.
            sz = "This function will correct the phone format for all included " + context.global.VoterTitlePlural.ToLower() + " in the current list.";
            sz += "  Where it is impossible to extract a valid phone number, the phone field will be initialized.  Do you wish to proceed?";
            if (ExtDesk_MessageBox.VerifyIntent(this, sz) == DialogResult.Cancel) return;

            if ((sqlvoter.ViewRowCount == 0))
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            };
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return;
            ProgressOpen(sqlvoter.ViewRowCount);
            (sqlvoter.sqldatabase).ProgressControlSet = ProgressForm.ControlSet;
            try
            {
                sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Fix Home Phone Numbers");
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    sqlvoter.GetDataThruView(i);
                    if (ProgressCancel) break;
                    if (!(sqlvoter.RowIncluded)) continue;
                    flgUpdate = false;
                    // The detail routine sets flgUpdate only when it replaces the home phone, so
                    // rows with a parseable home phone are not written.
                    OnClickFixHomePhone_Detail(sqlvoter.PhoneHome, sqlvoter.PhoneAlt, ref flgUpdate);
                    if (flgUpdate)
                    {
                        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                        sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                        numUpdates++;
                    }
                    ProgressStep();
                }
                sqlvoter.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
                (sqlvoter.sqldatabase).ProgressControlSet = null;
            }
            ExtCore_Util.DisplayResult(context, this, "Home Phone fix operation complete -- " + numUpdates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
            return;
        }

        /// <summary>
        /// Takes the home phone field and the alternate phone field and changes them in place,
        /// setting flgUpdate when they change. It reads the panel's context member, since no local
        /// context is declared here.
        /// </summary>
        public void OnClickFixHomePhone_Detail(ExtCore_DescString descstr, ExtCore_DescString descstr2, ref bool flgUpdate)
        {
            // lowest-level sub-routine for normalizing out a phone number

            string sz;
            string sz2;

            // A non-empty result means the home phone parses, and the routine returns without
            // touching either field or flgUpdate.
            sz = ExtCore_Phone.GetStoredFromUnknownFormat(context, descstr.Text);
            if (sz != "") return;
            // The alternate goes through the same parser, so the home phone gets the stored
            // format; if the alternate does not parse either, the home phone becomes empty.
            sz2 = ExtCore_Phone.GetStoredFromUnknownFormat(context, descstr2.Text);
            descstr.Text = sz2;
            // The alternate is cleared whether or not it parsed, and the update is always flagged
            // on this path.
            descstr2.Text = "";
            flgUpdate = true;

        }

        /// <summary>
        /// The work is done by ActionFixName; the event arguments are not used.
        /// </summary>
        public void OnClickFixName(System.Object sender, System.EventArgs evArgs)
        {
            ActionFixName();
            return;
        }
        /// <summary>
        /// For each included row whose ContributorTypeId is 1, calls FixNameShiftForQuarevia and
        /// writes the row, in its own audit transaction, whenever that call reports a change.
        /// </summary>
        public void OnClickFixNameLastSuffixForHolding(System.Object sender, System.EventArgs evArgs)
        {
            // for all included rows

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            int numUpdates = 0;
            string sz,szAudit;
            bool flgReturn;
            ExtCore_SqlConn sqlconn = null;

            // Here the empty-list check comes before the confirmation, so the user is not asked to
            // confirm when there is nothing to process.
            if ((sqlvoter.ViewRowCount == 0))
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return;
            };
            sz = "For all included " + context.global.VoterTitlePlural.ToLower() + " in the current list, the first name will be the voter's title, middle name will become the first name, and the middle name will become blank.";
            DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, sz);
            if (dr == DialogResult.Cancel) return;
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.Title);
            sqlvoter.EnsureSelected(sqlvoter.ContributorTypeId);
            sqlvoter.EnsureDataPresentClose();
            // No ProgressControlSet is assigned in this pass, and the finally block only closes
            // the form.
            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    sqlvoter.GetDataThruView(i);
                    ProgressStep();
                    // The form's Cancel flag is read directly here instead of ProgressCancel.
                    if (ProgressForm.Cancel) break;
                    if (!(sqlvoter.RowIncluded)) continue;
                    // Rows with any other ContributorTypeId are stepped past without a message or
                    // a change.
                    if (sqlvoter.ContributorTypeId.Data == 1)
                    {
                        sz = " Fixing name shift -- " + i.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + numUpdates.ToString() + " updates occurred.";
                        ProgressMessage(sz);
                        // The return value drives the write: true means the row's name fields were
                        // changed in memory and must be saved.
                        flgReturn = sqlvoter.FixNameShiftForQuarevia();
                        if (flgReturn)
                        {
                            szAudit = "Fix " + context.global.VoterTitle + " Last Name: " + sqlvoter.GetDescription();
                            // Each changed row gets its own audit transaction keyed by table and
                            // contact id, with the row description in the label, and that
                            // transaction is committed right after the update.
                            sqlvoter.BeginAuditTran(ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, szAudit);
                            sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                            sqlvoter.SetData();
                            sqlvoter.CommitAuditTran(ref sqlconn);
                            numUpdates++;
                        }
                    }
                }
            }
            finally
            {
                ProgressClose();
            }
            // numUpdates counts rows that were actually written, not rows that were only examined.
            sz = "Split operation complete, names updated for " + numUpdates.ToString() + " " + context.global.VoterTitlePlural.ToLower() + ".";
            ExtCore_Util.DisplayResult(context, this, sz);
            return;
        }
    }
}
