/*
 * Repairs, for each included voter, the agreement between the voter row's five address pointers
 * (main home, main work, mailing, registration, default display) and the per-address flags on that
 * voter's address links. ActionProcess makes sure the pointer columns are loaded, asks for
 * confirmation, opens one audited transaction and walks the voter view, calling
 * ActionProcess_Detail for each included row. The detail step clears and reloads the shared
 * sqlvoteraddress table for the current voter. It fixes two known bad patterns on the first link,
 * then makes flags follow pointers, or fills empty pointers from flags. Link rows and the voter
 * row are written only when a value actually changed.
 */
using System.Data;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet {
  /// <summary>
  /// Process panel with no input controls; all of the work happens in ActionProcess and
  /// ActionProcess_Detail.
  /// </summary>
  public class TrlDesk_Compact_FixVoterAddressFlags : TrlDesk_Panel_Process {
    /// <summary>
    /// Voter table whose view rows drive the run; it is read here but never created in this class,
    /// so it must be set before ActionProcess runs.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;
    /// <summary>
    /// Address-link table built once per run in ActionProcess, then cleared and reloaded for each
    /// voter by ActionProcess_Detail.
    /// </summary>
    public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

    public TrlDesk_Compact_FixVoterAddressFlags(TrlCore_Context context, Control controlOwner) : base(context, controlOwner) {
      this.WindowId = (int)TrlCore_Enum_CompactWin.FixVoterAddressFlags;        // Must be set
      this.WindowPreferenceVersion = 1;  // Must be set
    }

    // ************************************************************************
    // =========================================================== Action Process
    // ************************************************************************
    public override DialogResult ActionProcess(object sender, System.EventArgs evArgs) {
      int intRecord;
      int intRecordsProcessed = 0;
      int intRecordsUpdated = 0;
      ExtCore_SqlConn sqlconn = null;
      bool flgUpdated;

      // Makes sure the five address pointer columns and VoterNumber are loaded for the voter rows,
      // since ActionProcess_Detail reads all of them; VoterNumber decides whether a registration
      // address is allowed.
      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.AddressDefaultDisplayId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMailingId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
      sqlvoter.EnsureSelected(sqlvoter.AddressMainWorkId);
      sqlvoter.EnsureSelected(sqlvoter.AddressRegistrationId);
      sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
      sqlvoter.EnsureDataPresentClose();
      // If the user cancelled the data load, stop before any prompt or write.
      if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;
      DialogResult dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
      // Declining the confirmation returns Abort, which is distinct from the Cancel returned when
      // the data load was cancelled.
      if (dlgrslt == DialogResult.Cancel) return DialogResult.Abort;

      // The column set is fixed once here; ActionProcess_Detail only clears and reloads rows,
      // reusing this shape for every voter.
      sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
      sqlvoteraddress.CreateDataTable();

      ProgressOpen(sqlvoter.ViewRowCount);
      try {
        string strAuditName = "Fix " + context.global.VoterTitle + " Address Flags";
        // Opens one audit transaction for the whole run with a limit argument of 100, tagged with
        // the voter table id and the current voter's ContactId; sqlconn is filled by reference and
        // passed to every later read and write.
        sqlvoter.BeginAuditTran(100, ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, strAuditName);
        for (intRecord = 0; intRecord < sqlvoter.ViewRowCount; intRecord++) {
          // A cancel from the progress form ends the loop, but the commit below still runs, so
          // voters already fixed are kept.
          if (ProgressForm.Cancel) break;
          sqlvoter.GetDataThruView(intRecord);

          // Counted before the inclusion check, so the processed total in the final message covers
          // every view row visited, not only included ones.
          intRecordsProcessed++;
          if (!sqlvoter.RowIncluded) continue;
          // intRecord is zero-based, so the first row shows as 0 of N.
          ProgressStep("Processing " + (intRecord).ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " rows, " + intRecordsUpdated.ToString() + " rows updated.");
          ActionProcess_Detail(sqlconn, out flgUpdated);                                                                        // Perform process
          if (flgUpdated) {
            intRecordsUpdated++;
            // A checkpoint is only considered after a voter actually changed.
            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
          }
        }
        // Reached after a normal finish or a cancel; an exception skips it and goes straight to
        // the finally block.
        sqlvoter.CommitAuditTran(ref sqlconn);
      }
      finally {
        // Closes the progress form even if processing throws.
        ProgressClose();
      }
      ExtCore_Util.DisplayResult(context, intRecordsProcessed.ToString() + " " + context.global.VoterTitlePlural.ToLower() +  " processed, " + intRecordsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");
      return DialogResult.OK;
    }

    /// <summary>
    /// Reconciles the voter currently loaded into sqlvoter with its address links; flgUpdated comes
    /// back true if a link row or the voter row was written. The per-kind flags record whether some
    /// non-former link matched or supplied each pointer, and pointers left unmatched are nulled at
    /// the end.
    /// </summary>
    public void ActionProcess_Detail(ExtCore_SqlConn sqlconn, out bool flgUpdated) {
      int intRow;
      bool flgChanged;
      bool flgVoterChanged = false;
      bool flgRegistration = false;
      bool flgMainWork = false;
      bool flgMainHome = false;
      bool flgMailing = false;
      bool flgDefaultDisplay = false;
      TrlCore_SqlTable_VoterAddress sqlvoteraddress2 = new TrlCore_SqlTable_VoterAddress(context);

      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.AddressId);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_DefaultDisplay);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_Former);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_Mailing);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_MainHome);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_MainWork);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_OtherHome);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_OtherWork);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.Flag_Registration);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.ContactAddressId);
      sqlvoteraddress2.SelectColumn(sqlvoteraddress2.ContactId);

      // Reset first so a voter with nothing to change reports false.
      flgUpdated = false;
      // Drops the previous voter's rows from the shared table before loading this one.
      sqlvoteraddress.SqlClear();

      // Local switch set to true, so the ordering is always applied; the row-0 checks below rely
      // on it putting a default-display link first, then the lowest ContactAddressId.
      bool flgSortForProcessing = true;
      if (flgSortForProcessing) 
        sqlvoteraddress.SetOrder(sqlvoteraddress.Flag_DefaultDisplay, ExtCore_SortOrder.Descending, sqlvoteraddress.ContactAddressId, ExtCore_SortOrder.Ascending);

      // Loads every link of this voter, former ones included; those are skipped in the loop but
      // still counted in Rows.Count.
      sqlvoteraddress.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
      for (intRow = 0; intRow < sqlvoteraddress.dtable.Rows.Count; intRow++) {
        sqlvoteraddress.GetData(intRow);
        // Former addresses keep their flags and never satisfy a pointer, so a pointer aimed only
        // at a former address gets nulled at the end.
        if (sqlvoteraddress.Flag_Former.Data) continue;                                                                              // Skip former addresses
        flgChanged = false;

        // First pattern: the first link is flagged main work, mailing and default display but not
        // main home or registration, while the voter has no main work and mailing, display and
        // registration all equal a nonzero main home id. The main home id moves to main work, and
        // main home and registration are nulled. Example: home 7, mailing 7, display 7,
        // registration 7, work 0 become work 7, home and registration null, mailing and display 7.
        if (intRow == 0) {
          if (sqlvoteraddress.Flag_MainWork.Data 
            && sqlvoteraddress.Flag_Mailing.Data
            && sqlvoteraddress.Flag_DefaultDisplay.Data
            && !sqlvoteraddress.Flag_MainHome.Data
            && !sqlvoteraddress.Flag_Registration.Data) {
            if (sqlvoter.AddressMainHomeId.Data != 0
              && sqlvoter.AddressMainWorkId.Data == 0
              && sqlvoter.AddressMailingId.Data == sqlvoter.AddressMainHomeId.Data
              && sqlvoter.AddressDefaultDisplayId.Data == sqlvoter.AddressMainHomeId.Data
              && sqlvoter.AddressRegistrationId.Data == sqlvoter.AddressMainHomeId.Data
            ) {
              sqlvoter.AddressMainWorkId.Data = sqlvoter.AddressMainHomeId.Data;
              sqlvoter.AddressMainHomeId.AssignNullIfZero(0);
              sqlvoter.AddressRegistrationId.AssignNullIfZero(0);
              flgVoterChanged = true;
              flgMainWork = true;
            }
          }
        }

        // Second pattern, only for a voter with exactly one link: it is flagged other home alone,
        // the voter has no main work, and mailing, display and registration equal a main home id
        // that is not this link. The link becomes main home, mailing, display and registration,
        // and all four pointers take its AddressId; e.g. pointers all 0 and a single other-home
        // link 12 give pointers all 12.
        if (intRow == 0 && sqlvoteraddress.dtable.Rows.Count == 1) {
          if (sqlvoteraddress.Flag_OtherHome.Data
            && !sqlvoteraddress.Flag_MainHome.Data
            && !sqlvoteraddress.Flag_MainWork.Data
            && !sqlvoteraddress.Flag_OtherWork.Data
            && !sqlvoteraddress.Flag_Mailing.Data
            && !sqlvoteraddress.Flag_DefaultDisplay.Data
            && !sqlvoteraddress.Flag_Registration.Data) {
            if (sqlvoter.AddressMainHomeId.Data != sqlvoteraddress.AddressId.Data
              && sqlvoter.AddressMainWorkId.Data == 0
              && sqlvoter.AddressMailingId.Data == sqlvoter.AddressMainHomeId.Data
              && sqlvoter.AddressDefaultDisplayId.Data == sqlvoter.AddressMainHomeId.Data
              && sqlvoter.AddressRegistrationId.Data == sqlvoter.AddressMainHomeId.Data
            ) {
              sqlvoteraddress.Flag_MainHome.AssignIfDifferent(true, ref flgChanged);
              sqlvoteraddress.Flag_OtherHome.AssignIfDifferent(false, ref flgChanged);
              sqlvoteraddress.Flag_Mailing.AssignIfDifferent(true, ref flgChanged);
              sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(true, ref flgChanged);
              sqlvoteraddress.Flag_Registration.AssignIfDifferent(true, ref flgChanged);

              sqlvoter.AddressMainHomeId.Data = sqlvoteraddress.AddressId.Data;
              sqlvoter.AddressMailingId.Data = sqlvoteraddress.AddressId.Data;
              sqlvoter.AddressDefaultDisplayId.Data = sqlvoteraddress.AddressId.Data;
              sqlvoter.AddressRegistrationId.Data = sqlvoteraddress.AddressId.Data;

              flgVoterChanged = true;
              flgMainHome = true;
            }
          }
        }

        // ******************
        // Main Home
        // ******************
        if (sqlvoter.AddressMainHomeId.Data == 0) {
          // Each kind below follows one rule: an empty pointer is filled from the first non-former
          // link carrying that flag, and a set pointer forces the flag true on its link and false
          // on all others. Once filled, the pointer is nonzero for later rows, so their flags for
          // that kind get cleared; the supplying link is not marked changed because its flag is
          // already true.
          if (sqlvoteraddress.Flag_MainHome.Data) {
            sqlvoter.AddressMainHomeId.Data = sqlvoteraddress.AddressId.Data;
            flgVoterChanged = true;
            flgMainHome = true;
          }
        }
        else {
          // With the pointer set, only the pointed-to link counts as found for the cleanup after
          // the loop.
          if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressMainHomeId.Data)
            { sqlvoteraddress.Flag_MainHome.AssignIfDifferent(true, ref flgChanged); flgMainHome = true; }
          else sqlvoteraddress.Flag_MainHome.AssignIfDifferent(false, ref flgChanged);
        }

        // ******************
        // Main Work
        // ******************
        if (sqlvoter.AddressMainWorkId.Data == 0) {
          if (sqlvoteraddress.Flag_MainWork.Data) {
            sqlvoter.AddressMainWorkId.Data = sqlvoteraddress.AddressId.Data;
            flgVoterChanged = true;
            flgMainWork = true;
          }
        }
        else {
          if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressMainWorkId.Data)
            { sqlvoteraddress.Flag_MainWork.AssignIfDifferent(true, ref flgChanged); flgMainWork = true; }
          else sqlvoteraddress.Flag_MainWork.AssignIfDifferent(false, ref flgChanged);
        }

        // ******************
        // Mailing
        // ******************
        if (sqlvoter.AddressMailingId.Data == 0) {
          if (sqlvoteraddress.Flag_Mailing.Data) {
            sqlvoter.AddressMailingId.Data = sqlvoteraddress.AddressId.Data;
            flgVoterChanged = true;
            flgMailing = true;
          }
        }
        else {
          if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressMailingId.Data)
            { sqlvoteraddress.Flag_Mailing.AssignIfDifferent(true, ref flgChanged); flgMailing = true; }
          else sqlvoteraddress.Flag_Mailing.AssignIfDifferent(false, ref flgChanged);
        }

        // ******************
        // Registration
        // ******************
        if (sqlvoter.AddressRegistrationId.Data == 0) {
          // Registration needs a VoterNumber; with an empty number, a registration flag on a link
          // is cleared instead of filling the pointer.
          if (sqlvoteraddress.Flag_Registration.Data) {
            if (sqlvoter.VoterNumber.Text == "") sqlvoteraddress.Flag_Registration.AssignIfDifferent(false, ref flgChanged);
            else {
              sqlvoter.AddressRegistrationId.Data = sqlvoteraddress.AddressId.Data;
              flgVoterChanged = true;
              flgRegistration = true;
            }
          }
        }
        else {
          if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressRegistrationId.Data) {
            // With a set pointer and no VoterNumber, the pointer is kept only while the matching
            // link still carries the flag; otherwise the pointer is nulled here, and the flag is
            // never forced true.
            if (sqlvoter.VoterNumber.Text == "") {
              if (sqlvoteraddress.Flag_Registration.Data) flgRegistration = true;
              else sqlvoter.AddressRegistrationId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);
            }
            else {
              // With a VoterNumber, the matching link is forced to registration.
              sqlvoteraddress.Flag_Registration.AssignIfDifferent(true, ref flgChanged);
              flgRegistration = true;
            }
          }
          else sqlvoteraddress.Flag_Registration.AssignIfDifferent(false, ref flgChanged);
        }

        // ******************
        // Default Display
        // ******************
        if (sqlvoter.AddressDefaultDisplayId.Data == 0) {
          // Because of the sort order, a flagged default-display link is row 0, so it is the one
          // adopted when this pointer is empty.
          if (sqlvoteraddress.Flag_DefaultDisplay.Data) {
            sqlvoter.AddressDefaultDisplayId.Data = sqlvoteraddress.AddressId.Data;
            flgVoterChanged = true;
            flgDefaultDisplay = true;
          }
        }
        else {
          if (sqlvoteraddress.AddressId.Data == sqlvoter.AddressDefaultDisplayId.Data)
            { sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(true, ref flgChanged); flgDefaultDisplay = true; }
          else sqlvoteraddress.Flag_DefaultDisplay.AssignIfDifferent(false, ref flgChanged);
        }

        // Each changed link is written at once, keyed by ContactAddressId, and marks the voter as
        // updated even if the voter row itself stays unchanged.
        if (flgChanged) {
          sqlvoteraddress.SqlUpdate(sqlconn, sqlvoteraddress.ContactAddressId.Data);
          flgUpdated = true;
        }
      }

      // Any pointer that no non-former link matched or supplied is nulled, marking the voter
      // changed only if it was not already empty. Example: a main work pointer 9 with active links
      // 3 and 5 only becomes null; a voter with no active links gets all five nulled.
      if (!flgMainHome) sqlvoter.AddressMainHomeId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);
      if (!flgMainWork) sqlvoter.AddressMainWorkId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);
      if (!flgMailing) sqlvoter.AddressMailingId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);
      if (!flgRegistration) sqlvoter.AddressRegistrationId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);
      if (!flgDefaultDisplay) sqlvoter.AddressDefaultDisplayId.AssignIfDifferent_NullIfZero(0, ref flgVoterChanged);

      // The voter row is written once, after all links are handled, keyed by ContactId.
      if (flgVoterChanged) {
        sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
        flgUpdated = true;
      }
    }

    /// <summary>
    /// The panel shows only an empty 160-wide column; there are no options to set before
    /// ActionProcess.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
      PrepareData();
      SupportsResizing = true;

      layout.OpenColumn(160);
      // ***********************
      // ***   Column Close  ***
      // ***********************
      layout.CloseColumn();

    }

    public void PrepareData() {
    }
  }
}
