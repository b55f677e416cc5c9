/*
 * Adds operations to the voter list panel that act on the rows loaded into the shared sqlvoter
 * object. The editing handlers ask the user to confirm, stop with an error when the list is empty,
 * and use the EnsureDataPresentOpen / EnsureSelected / EnsureDataPresentClose bracket to load the
 * columns they read. They then walk the rows under the base progress form, skip rows that are not
 * included, and write changed rows with SqlUpdate inside audit transactions on a connection passed
 * by ref. Each loop closes the progress form in a finally block, so it closes even when an update
 * throws. The remaining handlers open compact dialogs and hand them the same sqlvoter.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using TrlCore;

namespace TrlDeskNet
{
  public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
  {
        #region Clear Email Flag

        /// <summary>
        /// Clears the primary and alternate e-mail list flags on every included row. All writes go
        /// through one audit transaction opened before the loop and committed after it. Only the
        /// flags are tested, so a row is changed whether or not it has an address.
        /// </summary>
        public void OnClickClearEmailFlag(object sender, EventArgs evArgs)
        {
            // The context comes from the clicked sender and supplies the voter title words used in
            // every message below.
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtCore_SqlConn sqlconn = null;
            int intcleared = 0;

            string strMessage = "This function will clear the e-mail subscription flag for for all included " + trlcorecontext.global.VoterTitlePlural.ToLower() + " in the current list with e-mail addresses.  Do you wish to proceed?";
            // Here the user confirms before the empty-list check, so an empty list shows the
            // prompt first and then the error.
            DialogResult DR = ExtDesk_MessageBox.VerifyIntent((object)this, strMessage);
            if (DR == DialogResult.Cancel)
                return;

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                // The bracket makes sure the four e-mail columns are loaded before the loop reads
                // them. If the user cancels it, EnsureDataPresentCancelled is set and the handler
                // returns before any transaction is opened.
                sqlvoter.EnsureDataPresentOpen();
                sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;

                // The progress maximum is the full view count, but ProgressStep is reached only by
                // included rows, so excluded rows do not advance the bar.
                base.ProgressOpen(sqlvoter.ViewRowCount);
                try
                {
                    // The zeros take the place of the table and record ids that the per-row
                    // transactions in OnClickClearFields pass. A cancel breaks the loop but still
                    // reaches the commit, which keeps rows already updated. An exception skips the
                    // commit and goes straight to the finally block.
                    sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, "Clear E-Mail Subscription Flag");

                    for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                    {
                        // Loads the i-th row in view order into the field objects, so the Data
                        // values tested below belong to that row.
                        sqlvoter.GetDataThruView(i);
                        // The index is zero-based, so the first row shows as "0 of 250" when 250
                        // rows are in view.
                        base.ProgressMessage(i + " of " + sqlvoter.ViewRowCount + " " + trlcorecontext.global.VoterTitlePlural);
                        if (base.ProgressCancel)
                            break;
                        if (sqlvoter.RowIncluded == false) continue;
                       

                        // flgModified keeps SqlUpdate off rows whose flags are both already false,
                        // so intcleared counts rows, not flags. For example, a row with the
                        // primary flag true and the alternate false is written once and counted
                        // once.
                        bool flgModified = false;
                        if (sqlvoter.EmailListFlag.Data == true)
                        {
                            sqlvoter.EmailListFlag.Data = false;
                            flgModified = true;
                        }
                        if (sqlvoter.AltEmailListFlag.Data == true)
                        {
                            sqlvoter.AltEmailListFlag.Data = false;
                            flgModified = true;
                        }

                        if (flgModified)
                        {
                            // The update is keyed by the row's ContactId and uses the
                            // transaction's connection, so it becomes part of the single commit.
                            sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                            intcleared++;
                        }
                        base.ProgressStep();
                    }
                    sqlvoter.CommitAuditTran(ref sqlconn);
                }
                finally
                {
                    base.ProgressClose();
                }
                ExtCore_Util.DisplayResult((ExtCore_Context)trlcorecontext, (object)this, "E-Mail Subscription flag cleared for " + intcleared.ToString() + " " + trlcorecontext.global.VoterTitlePlural.ToLower());
            }
        }
        #endregion
        #region Clear Fields
        /// <summary>
        /// Developer-only routine, guarded by two confirmations. It loads a long set of columns and
        /// sets BirthDate to null on each included row. Each row that IsModified reports as changed
        /// is written in its own audit transaction, which records the table id and contact id.
        /// </summary>
        public void OnClickClearFields(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
            int intUpdates = 0;


            // Unlike the e-mail handlers, this one checks for an empty list before the developer
            // check and before any prompt.
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                string strMessage;
                DialogResult Response;
                ExtCore_SqlConn sqlconn = null;
                if (!trlcorecontext.global.Developer)
                {
                    ExtDesk_Util.DisplayError(this, "Routine only available while in developer mode");
                }
                else
                {
                    strMessage = "This routine is to be used by or under the direction of SybeTro staff only.  Various fields will be cleared.  Do you wish to proceed?";
                    Response = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
                    if (Response == DialogResult.Cancel)
                        return;
                    strMessage = "Are you absolutely sure?";
                    Response = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
                    if (Response == DialogResult.Cancel)
                        return;
                    // Loads every listed column before the loop; of these, only BirthDate is
                    // changed below.
                    this.sqlvoter.EnsureDataPresentOpen();
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.ContactId);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.EmailAddress);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.EmailListFlag);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.EmailNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.AltEmailAddress);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.AltEmailListFlag);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.AltEmailNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.AltEmailNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User001);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User002);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User003);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User004);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User005);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User006);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User007);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User008);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User009);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.User010);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusFax);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusFaxExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBus);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneCell);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneCellExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneFax);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneFaxExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Notes);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.AltEmailNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusFax);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusFaxExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBus);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PhoneBusExt);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.BusWebSite);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.EmailNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Employer);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Family);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.GroupNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.ImportData);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.IssueNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Notes);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Occupation);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Party);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.PartyNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.Profile);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.RoleNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.SupportNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.VolunteerNote);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.VoterNumber);
                    this.sqlvoter.EnsureSelected((ExtCore_DescObj)this.sqlvoter.BirthDate);
                    this.sqlvoter.EnsureDataPresentClose();
                    if (this.sqlvoter.EnsureDataPresentCancelled)
                        return;
                    // There is no shared transaction here; sqlconn is opened and committed once
                    // per updated row inside the loop.
                    base.ProgressOpen(this.sqlvoter.ViewRowCount);
                    try
                    {
                        for (int index = 0; index < this.sqlvoter.ViewRowCount; ++index)
                        {
                            sqlvoter.GetDataThruView(index);
                            // Here ProgressStep runs before the cancel check and for every row,
                            // included or not, so the bar follows the whole view. Cancel is read
                            // from the progress form itself.
                            base.ProgressStep();
                            if (((ExtDesk_Compact_Progress)base.ProgressForm).Cancel)
                                break;
                            // Produces, for example, "Clearing fields -- 10 voters processed, 3
                            // updates occurred." The index is zero-based and the count covers rows
                            // written so far.
                            strMessage = "Clearing fields -- " + (object)index + " " + trlcorecontext.global.VoterTitlePlural.ToLower() + " processed, " + (object)intUpdates + " updates occurred.";
                            base.ProgressMessage(strMessage);
                            if (sqlvoter.RowIncluded == false) continue;

                            // After the field is nulled, IsModified decides whether the row is
                            // written at all, and intUpdates counts only written rows.
                            sqlvoter.BirthDate.SetNull();
                            
                            if (sqlvoter.IsModified())
                            {
                                string oppmessage = "Clearing Fields for " + trlcorecontext.global.VoterTitle + ": " + this.sqlvoter.GetDescription();
                                // The transaction carries the table id, the contact id and the
                                // row's description. Because each row commits on its own, a cancel
                                // or exception keeps the rows already done.
                                this.sqlvoter.BeginAuditTran(ref sqlconn, this.sqlvoter.TableId, this.sqlvoter.ContactId.Data, oppmessage);
                                this.sqlvoter.SqlUpdate(sqlconn, this.sqlvoter.ContactId.Data);
                                this.sqlvoter.SetData();
                                this.sqlvoter.CommitAuditTran(ref sqlconn);
                                ++intUpdates;
                            }
                        }
                    }
                    finally
                    {
                        base.ProgressClose();
                    }
                    strMessage = "Clear fields operation complete, " + intUpdates.ToString() + " " + trlcorecontext.global.VoterTitlePlural.ToLower() + " updated.";
                    ExtCore_Util.DisplayResult((ExtCore_Context)trlcorecontext, (object)this, strMessage);
                }
            }
        }
        #endregion
        #region Clear Unsubscribe Flag
        /// <summary>
        /// Turns off the primary and alternate unsubscribe flags on included rows, but only where
        /// the matching address text is not empty. All writes go through one audit transaction,
        /// with a checkpoint check after each update.
        /// </summary>
        public void OnClickClearUnsubscribeFlag(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtCore_SqlConn sqlconn = null;
            int intcleared = 0;

            string strMessage = "This function will clear the e-mail unsubscribe flag for for all included " + trlcorecontext.global.VoterTitlePlural.ToLower() + " in the current list with e-mail addresses.  Do you wish to proceed?";
            DialogResult DR = ExtDesk_MessageBox.VerifyIntent((object)this, strMessage);
            if (DR == DialogResult.Cancel)
                return;

            // As in the list-flag handler, confirmation comes first and the empty-list error
            // second.
            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                sqlvoter.EnsureDataPresentOpen();
                sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
                sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;

                base.ProgressOpen(sqlvoter.ViewRowCount);
                try
                {
                    // This overload takes an extra leading argument, 100 here. Each SqlUpdate is
                    // followed by CheckpointIfLimitReached, which receives sqlconn by ref and so
                    // can change the connection later updates use.
                    sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Set E-Mail Subscription Flag");

                    for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                    {
                        sqlvoter.GetDataThruView(i);
                        base.ProgressMessage(i + " of " + sqlvoter.ViewRowCount + " " + trlcorecontext.global.VoterTitlePlural);
                        if (base.ProgressCancel)
                            break;
                        if (sqlvoter.RowIncluded == false) continue;


                        bool flgModified = false;
                        // The address guard means a row with an empty EmailAddress keeps
                        // EmailUnsubscribed true even if it is set. The alternate pair is tested
                        // on its own, so one row can have just one of its flags cleared.
                        if (sqlvoter.EmailAddress.Text != "")
                        {
                            if (sqlvoter.EmailUnsubscribed.Data == true)
                            {
                                sqlvoter.EmailUnsubscribed.Data = false;
                                flgModified = true;
                            }
                        }
                        if (sqlvoter.AltEmailAddress.Text != "")
                        {
                            if (sqlvoter.AltEmailUnsubscribed.Data == true)
                            {
                                sqlvoter.AltEmailUnsubscribed.Data = false;
                                flgModified = true;
                            }
                        }

                        // A row is written and counted once even when both flags change.
                        if (flgModified)
                        {
                            sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                            intcleared++;
                        }
                        base.ProgressStep();
                    }
                    sqlvoter.CommitAuditTran(ref sqlconn);
                }
                finally
                {
                    base.ProgressClose();
                }
                

                ExtCore_Util.DisplayResult((ExtCore_Context)trlcorecontext, (object)this, "E-Mail unsubscribe flag set off for " + intcleared.ToString() + " " + trlcorecontext.global.VoterTitlePlural);
            }
        }
        #endregion

        #region  Convert Birth Year to Birthday
        /// <summary>
        /// Fills empty birth dates from User001 on included rows, guarded by two confirmations. For
        /// each row whose BirthDate is null and whose User001 text is not empty, it parses January
        /// 1 of that year into BirthDate. Writes go through one audit transaction with checkpoint
        /// checks.
        /// </summary>
        public void OnClickConvertBirthYeartoBday(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtCore_SqlConn sqlconn = null;

            int intConverted = 0;

            string strMessage = "";

            strMessage = "This function will convert User001 to 1/1/yyyy Birthday.";
            DialogResult DR = ExtDesk_MessageBox.VerifyIntent((object)this, strMessage);
            if (DR == DialogResult.Cancel)
                return;

            strMessage = "Are you sure??";
            DR = ExtDesk_MessageBox.VerifyIntent((object)this, strMessage);
            if (DR == DialogResult.Cancel)
                return;



            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                 // ContactId is loaded with the date columns because SqlUpdate keys the write on
                 // it.
                 sqlvoter.EnsureDataPresentOpen();
                sqlvoter.EnsureSelected(sqlvoter.ContactId);
                sqlvoter.EnsureSelected(sqlvoter.BirthDate);
                sqlvoter.EnsureSelected(sqlvoter.BirthYear);
                sqlvoter.EnsureSelected(sqlvoter.User001);
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;

                base.ProgressOpen(sqlvoter.ViewRowCount);
                // The database object gets the progress form's controls for the length of the
                // loop. The finally block sets the property back to null after the form is closed,
                // so the database no longer refers to those controls.
                sqlvoter.sqldatabase.ProgressControlSet = base.ProgressForm.ControlSet;
                try
                {
                    // The leading 50 is this overload's extra argument, paired with the
                    // CheckpointIfLimitReached calls inside the loop.
                    sqlvoter.BeginAuditTran(50, ref sqlconn, 0, 0, "Convert Birthyear to Birthday");

                    for (int i=0; i <sqlvoter.ViewRowCount; i++) 
                    {
                        sqlvoter.GetDataThruView(i);
                        if(base.ProgressCancel)
                            break;
                        if (sqlvoter.RowIncluded == false) continue;

                        // Only rows whose BirthDate is actually null are considered, so existing
                        // dates are never overwritten. ProgressStep sits inside this branch, so
                        // only these rows advance the bar.
                        if (sqlvoter.BirthDate.NullValue_Actual == true)
                        {
                            bool flgModified = false;
                            
                            if (sqlvoter.User001.Text != "")
                            {
                                // For example, User001 "1975" becomes "1/1/1975" and parses to
                                // January 1, 1975. Day and month are both 1, so the result is the
                                // same whether the culture reads month or day first. Text that
                                // DateTime.Parse cannot read throws, which skips the commit and
                                // goes to the finally block.
                                strMessage = "1/1/" + sqlvoter.User001.Text;
                                sqlvoter.BirthDate.Data = DateTime.Parse(strMessage);
                                sqlvoter.BirthDate.Modified = true;
                                flgModified = true;
                            }

                            if (flgModified)
                            {
                                sqlvoter.SqlUpdate(sqlconn, sqlvoter.ContactId.Data);
                                sqlvoter.CheckpointIfLimitReached(ref sqlconn);
                                intConverted++;
                            }
                            base.ProgressStep();
                        }
                    }
                    sqlvoter.CommitAuditTran(ref sqlconn);
                }
                finally
                {
                    base.ProgressClose();
                    sqlvoter.sqldatabase.ProgressControlSet = null;
                }
                ExtCore_Util.DisplayResult(trlcorecontext, this, "Birth-date fix operation complete -- " + intConverted.ToString() + " " + trlcorecontext.global.VoterTitlePlural.ToLower() + " updated.");
            }

        }
        #endregion

        #region Create Campaign Manager Relationships

       
        
        /// <summary>
        /// Walks the rows of the loaded data table and, for each included row with no
        /// campaign-manager name, creates a relationship record for the row's ContactId. Each
        /// record is created in its own audit transaction, and the created count is reported.
        /// </summary>
        public void OnClickCreateCampaignManagerRelationships(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
            ExtCore_SqlConn sqlconn = null;
            int i;
            int intCreated = 0;

            string strMessage = "This function will create any missing campaign manager relationships for all committees in the current list.  Do you wish to proceed?";
            DialogResult DR = ExtDesk_MessageBox.VerifyIntent((object)this, strMessage);
            if (DR == DialogResult.Cancel)
                return;

            // One timestamp is taken before the loop, so every relationship created in this run
            // carries the same date.
            DateTime dtRelationshipDate = DateTime.Now;


            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                sqlvoter.EnsureDataPresentOpen();
                // The columns loaded are the related campaign-manager record's names, which the
                // existence test below reads.
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationCampaignManager.sqlvoterObject.LastName);
                sqlvoter.EnsureSelected(sqlvoter.sqlvoterrelationCampaignManager.sqlvoterObject.FirstName);
                sqlvoter.EnsureDataPresentClose();
                if (sqlvoter.EnsureDataPresentCancelled)
                    return;
                
                // This loop is sized and indexed by dtable.Rows rather than the view, and it uses
                // GetData instead of GetDataThruView.
                base.ProgressOpen(sqlvoter.dtable.Rows.Count);
                try
                {

                    for(i=0; i < sqlvoter.dtable.Rows.Count; i++) {
                         // A non-zero result skips the row before the progress message, the cancel
                         // check and ProgressStep, so such rows do not advance the bar.
                         int iResult = sqlvoter.GetData(i);
                         if (iResult != 0)
                             continue;
                    
                        base.ProgressMessage(i + " of " + sqlvoter.dtable.Rows.Count + " " + trlcorecontext.global.VoterTitlePlural);
                        if (base.ProgressCancel)
                            break;
                        if (sqlvoter.RowIncluded == false) continue;

                        // Check if campaign manager relationship record exists
                        if (sqlvoter.sqlvoterrelationCampaignManager.sqlvoterObject.LastName.Text == "" && sqlvoter.sqlvoterrelationCampaignManager.sqlvoterObject.FirstName.Text == "")
                        {

                            sqlvoter.BeginAuditTran(ref sqlconn, 0, 0, "Create campaign manager relationship record");
                            // Creates the record through the static helper on the connection of
                            // the transaction just opened, using the run's date and this row's
                            // ContactId. The remaining arguments are fixed values.
                            TrlCore_SqlTable_VoterRelation.CreateRelationship(trlcorecontext, sqlconn, dtRelationshipDate, sqlvoter.ContactId.Data, 34352, 83, 82); 
                            sqlvoter.CommitAuditTran(ref sqlconn);
                            intCreated++;
                        }
                        base.ProgressStep();
                    }
                }
                finally
                {
                    base.ProgressClose();
                }
                // intCreated counts only the rows that got a new relationship; rows that already
                // had a manager name are stepped but not counted.
                ExtCore_Util.DisplayResult(trlcorecontext, this, "Campaign manager relationship records created for " + intCreated.ToString() + " committees.");
            }
        }
        #endregion

        #region Create Canvassing List
        /// <summary>
        /// Opens the canvassing-list dialog modally on the current sqlvoter. FreeResources runs
        /// after the dialog returns.
        /// </summary>
        public void OnClickCreateCanvassingList(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                TrlDesk_Compact_CreateCanvassingList tcccl = new TrlDesk_Compact_CreateCanvassingList(trlcorecontext, this);
                tcccl.sqlvoter = sqlvoter;
                tcccl.LaunchAsModalDialog();
                tcccl.FreeResources();
            }
        }
        #endregion

        #region Create Lawn Sign Records
        /// <summary>
        /// Opens the lawn-sign dialog modally on the current sqlvoter. It has the same empty-list
        /// guard and the same release after return as the canvassing handler.
        /// </summary>
        public void OnClickCreateLawnSignRecords(object sender, EventArgs evArgs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                TrlDesk_Compact_CreateLawnSignRecords tccspp = new TrlDesk_Compact_CreateLawnSignRecords(trlcorecontext, this);
                tccspp.sqlvoter = sqlvoter;
                tccspp.LaunchAsModalDialog();
                tccspp.FreeResources();
            }
        }
        #endregion

        #region Create or Enable  Map Functionality (Desktop only)
        /// <summary>
        /// Has no empty-list check. The dialog is built on formContainer rather than this panel,
        /// and it receives the panel's search object as well as sqlvoter.
        /// </summary>
        public void OnClickCreateOrEnableMap(object sender, EventArgs eventargs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);


            TrlDesk_Compact_MappingCreateOrEnable tcmce = new TrlDesk_Compact_MappingCreateOrEnable(trlcorecontext, this.formContainer);
            tcmce.SearchVoter = this._SearchVoter;
            tcmce.sqlvoter = sqlvoter;
            // The grid's layout is suspended before the modal dialog is shown.
            this.DataGridUnit.datagridview.SuspendLayout();
            tcmce.LaunchAsModalDialog();
        }
        #endregion

        #region Precinct / Election Cross-Reference Report
        /// <summary>
        /// Builds the precinct/election cross-reference report, but only when every row the current
        /// search matches is loaded into the view.
        /// </summary>
        public void OnClickCreatePrecinctElectionReport(object sender, EventArgs eventargs)
        {
            TrlCore_Context trlcorecontext = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
     

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(trlcorecontext);
            }
            else
            {
                // Make sure we loaded the entire  list
                int intTableCount = sqlvoter.GetCount(null, sqlvoter.strWhere);
                // GetCount reruns the count with the list's strWhere. For example, if the search
                // matches 5000 rows but 1000 are loaded, the counts differ and the error explains
                // that all rows must be loaded first.
                if (sqlvoter.ViewRowCount != intTableCount)
                {
                    string strmessage = "This operation applies to " + trlcorecontext.global.VoterTitlePlural + " in current list, but the search count doesn't match.  ";
                    strmessage = strmessage + "You must load all " + trlcorecontext.global.VoterTitlePlural + " to which you want this operation to apply.";
                    ExtDesk_MessageBox.DisplayError(strmessage);
                }
                else
                {
                    TrlDesk_Compact_Report_Precinct_Election tcmce = new TrlDesk_Compact_Report_Precinct_Election(trlcorecontext, this);
                    tcmce.sqlvoter = sqlvoter;
                    // Prepare builds the report data before the dialog is shown. The dialog is
                    // launched and its resources released only when FlgCompletedBuild is true.
                    tcmce.Prepare();
                    if (tcmce.FlgCompletedBuild == true)
                    {
                        tcmce.LaunchAsModalDialog();
                        tcmce.FreeResources();
                    }
                }
            }
        }
        #endregion

    }
}
