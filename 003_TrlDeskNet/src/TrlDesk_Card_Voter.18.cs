/*
 * Saves the tables and controls that hang off a voter card. Update_Before sets the
 * corporation-type and committee ids from their combo boxes, inserts or updates the user row for
 * existing voters, deletes queued pledge contributions and turns zero organization ids into nulls.
 * Update_After pushes the logon user's API key, mail settings and sender address into
 * context.global, then writes the dependent rows keyed by sqlvoter's ContactId or RecordID: user,
 * match, attributes, contributions, pledges, locks, organization, committee, lobbyist and batch
 * detail. It ends by setting the window caption. Update_AfterTransactionCommitted then notifies
 * the other views. CreateNewFlag picks between the insert and update paths throughout.
 */
#pragma warning disable IDE1006
namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {
#region Partial
    //=============================================================================================

    public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
    {
        //--------Update of SQL User table-------
        if (this.sqluser != null)
        {
            // Only when the edited user is the logged-on user is its API key copied into the
            // global logon user, so the running session holds the key just saved.
            if (this.context.global.sqluserLogon.UserId.Data == this.sqluser.UserId.Data)
                this.context.global.sqluserLogon.UserApiKey.Text = this.sqluser.UserApiKey.Text;
        }

        //--------Update of SQL SMTP variables in global -------
        if (this.ctlSMTP != null)
        {
            // Mail settings go into context.global only when this card's voter is the logon user's
            // voter record. Every value is read from sqluser, whatever ctlSMTP shows.
            if (this.sqlvoter.ContactId.Data == this.context.global.LogonUserIdFromVoterTable)
            {
                this.context.global.SMTPServer = this.sqluser.SMTPServer.Text;
                this.context.global.SMTPPort = this.sqluser.SMTPPort.Data;
                this.context.global.SMTPUserName = this.sqluser.SMTPUserName.Text;
                this.context.global.SMTPUserPassword = this.sqluser.SMTPUserPassword.Text;

                this.context.global.POP3Checked = this.sqluser.Pop3Checked.Data;
                this.context.global.Pop3Server = this.sqluser.Pop3Server.Text;
                this.context.global.Pop3ServerUserName = this.sqluser.Pop3ServerUserName.Text;
                this.context.global.Pop3ServerUserPassword = this.sqluser.Pop3ServerUserPassword.Text;
            }
        }


        // The global sender address falls back to the voter's own email when the user's single
        // From address is blank. For example, a From value of "  " trims to "", so
        // sqlvoter.EmailAddress is used.
        if (this.sqlvoter.ContactId.Data == this.context.global.LogonUserIdFromVoterTable)
        {
            if (this.sqluser != null)
            {
                if (this.sqluser.EmailAddress_FromSingle.Text.Trim() == "")
                    this.context.global.EmailFrom = this.sqlvoter.EmailAddress.Text;
                else
                    this.context.global.EmailFrom = this.sqluser.EmailAddress_FromSingle.Text;
            }
        }

        //------------------Update Web Credentials------------------
        if (ExtDeskNet.ExtDesk_TabPage.IsBuilt(this.TabpageLogon))
        {
            // For a new card the user row is inserted here, and only if the logon tab was built.
            // Existing cards take the matching path in Update_Before, which requires CreateNewFlag
            // to be false.
            if (this.CreateNewFlag)
            {
                // A user row is created only when at least one of the two access boxes is ticked;
                // with both clear, nothing is written.
                if (this.ctlAllowWindowsAccess.Checked || this.ctlAllowPollingAccess.Checked)
                {
                    this.sqluser.VoterId.Data = this.sqlvoter.ContactId.Data;

                    // A PollId that was touched but left at 0 is marked unmodified again, so the
                    // insert does not treat it as a changed column.
                    if (this.sqluser.PollId.Modified)
                    {
                        if (this.sqluser.PollId.Data == 0)
                            this.sqluser.PollId.Modified = false;
                    }

                    // UserName is built as "Last, First", with " Middle" added when a middle name
                    // exists. For example, Smith, Jane and Ann give "Smith, Jane Ann".
                    this.sqluser.UserName.Text = this.ctlLastName.Text + ", " + this.ctlFirstName.Text;
                    if (this.ctlMiddleName.Text != "")
                        this.sqluser.UserName.Text += " " + this.ctlMiddleName.Text;

                    // The insert must come first: the next line reads sqluser.UserId after it.
                    // That id is then stored on the voter, and the voter row is updated by its
                    // ContactId.
                    this.sqluser.SqlInsert(sqlconn);
                    this.sqlvoter.UserId.Data = this.sqluser.UserId.Data;
                    this.sqlvoter.SqlUpdate(sqlconn, this.sqlvoter.ContactId.Data);
                }
            }
        }
        //------------------Update Voter Match Table------------------
        if (ExtDeskNet.ExtDesk_TabPage.IsBuilt(this.TabpageOther))
        {
            // A VoterMatchId of 0 means no match row exists yet, so a row is inserted only if the
            // box is ticked. With the box clear, nothing happens.
            if (this.sqlvotermatch.VoterMatchId.Data == 0)    // first time for this voter
            {
                if (this.ctlMatchContributions.Checked)
                {
                    this.sqlvotermatch.VoterId.Data = this.sqlvoter.ContactId.Data;
                    this.sqlvotermatch.SqlInsert(sqlconn);
                    // After any write to the match table (insert, update or delete), the database
                    // object's sqlvotermatch reference is set to null.
                    this.sqlvoter.sqldatabase.sqlvotermatch = null;
                }
            }
            else
            {
                if (this.ctlMatchContributions.Checked)
                {
                    // An existing match row is updated only when one of its columns changed; an
                    // unchanged row costs no SQL.
                    if (this.sqlvotermatch.IsModified())
                    {
                        this.sqlvotermatch.SqlUpdate(sqlconn, this.sqlvotermatch.VoterMatchId.Data);
                        this.sqlvoter.sqldatabase.sqlvotermatch = null;
                    }
                }
                else
                {
                    // Clearing the box on a voter that already has a match row deletes that row by
                    // its id.
                    this.sqlvotermatch.SqlDelete(sqlconn, this.sqlvotermatch.VoterMatchId.Data);
                    this.sqlvoter.sqldatabase.sqlvotermatch = null;
                }
            }
        }

        //---------------Update Attribute Assignment for voter's user-------
        if (this.TreegridunitattributecardUser != null)
        {
            // Attributes for the voter's user are saved only when a user row exists. For a new
            // card this can be the row inserted above, so this step must stay after the user
            // insert.
            if (this.sqluser.UserId.Data != 0)
                this.TreegridunitattributecardUser.Update_NoOverride(sqlconn, this.sqluser.UserId.Data);
        }

        //---------------Update Attribute Assignment-------
        if (this.Treegridunitattributecard != null)
        {
            // On a new card the ManuallyEntered special processing is switched on only for this
            // one update. The finally block turns it off again even if Update_NoOverride throws.
            // If that update did not set the attribute, SetAttribute_ManuallyEntered adds it
            // afterwards.
            if (this.CreateNewFlag)
            {
                this.Treegridunitattributecard.SpecialProcessing_ManuallyEntered = true;
                try
                {
                    this.Treegridunitattributecard.Update_NoOverride(sqlconn, this.sqlvoter.RecordID);
                }
                finally
                {
                    this.Treegridunitattributecard.SpecialProcessing_ManuallyEntered = false;
                }

                if (this.Treegridunitattributecard.AttributeSet_ManuallyEntered == false)
                    SetAttribute_ManuallyEntered(sqlconn);
            }
            else
                this.Treegridunitattributecard.Update_NoOverride(sqlconn, this.sqlvoter.RecordID);
        }

        //----------------Update contributions------------------
        if (this.ctlContribution != null)
            this.ctlContribution.Update(sqlconn, this.sqlvoter.RecordID);

        //----------------Update contribution refunds------------------
        if (this.ctlContributionRefund != null)
        {
            // Refund processing runs in a fixed order: the refund rows, then their transactions,
            // then the contributions they affect.
            this.ctlContributionRefund.Update(sqlconn, this.sqlvoter.RecordID);
            this.ctlContributionRefund.UpdateTransactions(sqlconn);
            this.ctlContributionRefund.UpdateContributions(sqlconn);
        }

        //----------------Update contribution check returns------------------
        if (this.ctlContribution != null)
        {
            // This second contribution update comes after the refund steps above. The queued
            // transaction deletes in Update_After_ContributionReturnCheck run only after it.
            this.ctlContribution.Update(sqlconn, this.sqlvoter.RecordID);     // This is duplicated here because it is needed for the delete processing
            Update_After_ContributionReturnCheck(sqlconn);
        }

        //----------------Update lawn signs------------------
        if (this.ctlLawn != null)
        {
            this.ctlLawn.Update(sqlconn, this.sqlvoter.RecordID);
        }

        //----------------Update marketing notions------------------
        if (this.ctlMarketingNotion != null)
            this.ctlMarketingNotion.Update(sqlconn, this.sqlvoter.RecordID);

        //-------------Update log entries-------
        if (this.ctlLog != null)
        {
            // The log grid caption is refreshed after the save so it reflects the saved entries.
            this.ctlLog.Update(sqlconn, this.sqlvoter.RecordID);
            this.ctlLog.SetGridCaption();
        }

        //----------------Update voter histories------------------
        if (this.ctlVoterHist != null)
            this.ctlVoterHist.Update(sqlconn, this.sqlvoter.RecordID);

        //----------------Update Pledges------------------
        if (this.ctlPledges != null)
        {
            // Pledge headers are saved first. Update_After_PledgeDetails then reads each detail's
            // header row back through its tag to fill PledgeHeaderId.
            this.ctlPledges.Update(sqlconn, this.sqlvoter.RecordID);
            Update_After_PledgeDetails(sqlconn);
        }

        //---------create workflow assignment voter include row---------
        if (this.context.global.ActivateIncludeFeature)
        {
            // With the include feature on, a new card gets exactly one VoterInclude row. Only the
            // SubjectKey and ObjectKey columns are selected, and the row is created from the
            // active profile's voter id and this voter's RecordID.
            if (this.CreateNewFlag)
            {
                TrlCore.TrlCore_SqlTable_VoterInclude sqlvoterinclude = new TrlCore.TrlCore_SqlTable_VoterInclude(this.context);
                sqlvoterinclude.SelectColumn(sqlvoterinclude.SubjectKey);
                sqlvoterinclude.SelectColumn(sqlvoterinclude.ObjectKey);
                sqlvoterinclude.CreateRow(sqlconn, context.global.ActiveProfileVoterId, this.sqlvoter.RecordID);
            }
        }

        //------------lock or unlock voter record------------
        if (this.SaveCalledFromSaveAndClose)
        {
            // On save-and-close the lock is released only if this card holds one, and the id is
            // removed from the global VoterLocks list. This keeps FlgLocked and the global list in
            // step.
            if (this.FlgLocked)
            {
                TrlCore.TrlCore_SqlTable_VoterLock.UnLock(context, sqlconn, this.sqlvoter.RecordID);
                this.context.global.VoterLocks.Remove(this.sqlvoter.RecordID);
            }
        }
        else
        {
            if (this.CreateNewFlag)
            {
                // On the plain save of a new card the voter is locked. Any non-zero return aborts
                // the save with an exception before FlgLocked or VoterLocks is changed.
                int rtn = TrlCore.TrlCore_SqlTable_VoterLock.Lock(context, sqlconn, this.sqlvoter.RecordID, out string locktext);
                if (rtn != 0)
                    throw new ExtCore.ExtCore_Exception(strMessage: "Update_After");
                this.FlgLocked = true;
                this.context.global.VoterLocks.Add(this.sqlvoter.RecordID);
            }
        }

        //------------update voter address tracking if address changed-----------------
        if (this.Panelvoteraddress != null)
            this.Panelvoteraddress.Update(sqlconn, this.sqlvoter.RecordID);

        //----------------Update Organization------------------
        if (this.sqlvoter.sqldatabase.IsLicense)
        {
            // In a licensed database a new card always inserts an organization row. An existing
            // card inserts one when OrgId is 0, meaning no row yet, and otherwise updates it only
            // if modified.
            if (this.CreateNewFlag)
            {
                this.sqlorganization.VoterId.Data = this.sqlvoter.ContactId.Data;
                this.sqlorganization.SqlInsert(sqlconn);
            }
            else
            {
                if (this.sqlorganization.OrgId.Data == 0)
                {
                    this.sqlorganization.VoterId.Data = this.sqlvoter.ContactId.Data;
                    this.sqlorganization.SqlInsert(sqlconn);
                }
                else
                {
                    if (this.sqlorganization.IsModified())
                        this.sqlorganization.SqlUpdate(sqlconn, this.sqlorganization.OrgId.Data);
                }
            }
        }

        //----------------Routine to validate data-----
        if (this.context.global.Developer)
        {
            // The address integrity check runs only in developer mode and only for the one
            // database name given in the literal.
            if (this.sqlvoter.sqldatabase.DatabaseNameProperty == "Syvero")
                this.sqlvoter.VerifyAddressIntegrity(sqlconn);
        }

        //----------------Clear notes undo------------------
        if (this.ctlNotes != null)
            this.ctlNotes.richtextbox.ClearUndo();

        //----------------Add to multi committees if appropriate------------------
        if (this.context.global.MultiCommitteeMode)
        {
            // In multi-committee mode, a non-master user creating a voter also inserts a
            // VoterCommittee row linking the voter's ContactId to the logon committee. Master
            // users and existing cards get no row.
            if (!this.context.global.MultiCommitteeMasterUser)
            {
                if (this.CreateNewFlag)
                {
                    var sqlvoterCommittee = new TrlCore.TrlCore_SqlTable_VoterCommittee(this.context);
                    sqlvoterCommittee.SelectColumn(sqlvoterCommittee.VoterId);
                    sqlvoterCommittee.SelectColumn(sqlvoterCommittee.CommitteeId);
                    sqlvoterCommittee.VoterId.Data = this.sqlvoter.ContactId.Data;
                    sqlvoterCommittee.CommitteeId.Data = this.context.global.sqlcommitteeLogon.CommitteeId.Data;
                    sqlvoterCommittee.SqlInsert(sqlconn);
                }
            }
        }

        //------------copy changes to original source (sqltableCaller)-------------
        if (this.context.global.Developer)
        {
            // Changes are copied back into the caller's in-memory table only in developer mode, in
            // a licensed database, and when a caller table was passed in. flag gathers whether any
            // copied value differed, and SetData runs only when one did.
            if (this.sqlvoter.sqldatabase.IsLicense)
            {
                if (this.sqltableCaller != null)
                {
                    if (this.sqltableCaller is TrlCore.TrlCore_SqlTable_Voter)
                    {
                        // Only a Voter caller gets its organization sub-record and the lookup
                        // descriptions refreshed as well.
                        ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - processing voter record");
                        TrlCore.TrlCore_SqlTable_Voter sqlvoterSource = (TrlCore.TrlCore_SqlTable_Voter)this.sqltableCaller;
                        bool flag = false;
                        sqlvoterSource.CopySelectedIfDifferent(this.sqlvoter, false, ref flag);
                        sqlvoterSource.sqlorg.CopySelectedIfDifferent(this.sqlvoter.sqlorg, false, ref flag);

                        // Each lookup description is refreshed only if the caller selected that
                        // column. The global lookup list is loaded first, then passed with this
                        // card's id and the list's description column.
                        if (sqlvoterSource.sqlorg.sqlnextoperation.NextOperationDescription.Selected)
                        {
                            context.global.GetNextOperations(sqlconn);
                            var sqlnextoperation = context.global.sqlnextoperation;
                            sqlvoterSource.sqlorg.sqlnextoperation.NextOperationDescription.AssignIfDifferent_Indirect(this.sqlvoter.sqlorg.NextOperationId, sqlnextoperation, sqlnextoperation.NextOperationDescription, ref flag);
                        }

                        if (sqlvoterSource.sqlorg.sqlcontactfrequency.ContactFrequencyDescription.Selected)
                        {
                            context.global.GetContactFrequencies(sqlconn);
                            var sqlcontactfrequency = context.global.sqlcontactfrequency;
                            sqlvoterSource.sqlorg.sqlcontactfrequency.ContactFrequencyDescription.AssignIfDifferent_Indirect(this.sqlvoter.sqlorg.ContactFrequencyId, sqlcontactfrequency, sqlcontactfrequency.ContactFrequencyDescription, ref flag);
                        }

                        if (sqlvoterSource.sqlorg.sqlofficetype.OfficeDescription.Selected)
                        {
                            context.global.GetOfficeTypes(sqlconn);
                            var sqlofficetype = context.global.sqlofficetype;
                            sqlvoterSource.sqlorg.sqlofficetype.OfficeDescription.AssignIfDifferent_Indirect(this.sqlvoter.sqlorg.OfficeTypeId, sqlofficetype, sqlofficetype.OfficeDescription, ref flag);
                        }

                        if (sqlvoterSource.sqlorg.sqlorganizationtype.OrganizationTypeDescription.Selected)
                        {
                            context.global.GetOrganizationTypes(sqlconn);
                            var sqlorganizationtype = context.global.sqlorganizationtype;
                            sqlvoterSource.sqlorg.sqlorganizationtype.OrganizationTypeDescription.AssignIfDifferent_Indirect(this.sqlvoter.sqlorg.OrgTypeId, sqlorganizationtype, sqlorganizationtype.OrganizationTypeDescription, ref flag);
                        }

                        // If nothing differed, the caller's data row is left untouched.
                        if (flag)
                            sqlvoterSource.SetData();
                    }
                    else if (this.sqltableCaller is TrlCore.TrlCore_SqlTable_VoterRelation)
                    {
                        ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - processing voterrelation record");
                        // A VoterRelation caller has only its object voter refreshed from this
                        // card; no organization or lookup columns are touched.
                        TrlCore.TrlCore_SqlTable_VoterRelation sqlvoterrelation = (TrlCore.TrlCore_SqlTable_VoterRelation)this.sqltableCaller;
                        bool flag = false;
                        sqlvoterrelation.sqlvoterObject.CopySelectedIfDifferent(this.sqlvoter, false, ref flag);
                        if (flag)
                            sqlvoterrelation.SetData();
                    }
                }
            }

        }

        //--------synchronize lobbyist table if lobbyist control changed------------
        if (this.ctlLobbyist != null)
        {
            // The lobbyist table is synced only when the unbound checkbox changed. Ticking it
            // inserts a row for this voter and reloads the global lobbyist list.
            if (this.ctlLobbyist.IsUpdated_Unbound())
            {
                TrlCore.TrlCore_SqlTable_Lobbyist sqllobbyist = new TrlCore.TrlCore_SqlTable_Lobbyist(context);
                sqllobbyist.SelectColumn(sqllobbyist.LobbyistId);
                sqllobbyist.SelectColumn(sqllobbyist.VoterId);
                if (this.ctlLobbyist.Checked)
                {
                    sqllobbyist.VoterId.Data = this.sqlvoter.ContactId.Data;
                    sqllobbyist.SqlInsert(sqlconn);
                    this.context.global.GetLobbyist(sqlconn);
                }
                else
                {
                    // A new card that reaches the untick path throws. This stops the save rather
                    // than deleting for a voter without a stored lobbyist row.
                    if (this.CreateNewFlag)
                        throw new ExtCore.ExtCore_Exception(
                            strMessage: "Update_After");
                    // The existing lobbyist row is found by VoterId. A zero return from the read
                    // is taken as found; only then is the row deleted and the global list
                    // reloaded.
                    sqllobbyist.AltWhere(sqllobbyist.VoterId, "=", this.sqlvoter.ContactId.Data);
                    int errnum = sqllobbyist.SqlReadConditional(sqlconn, flgDeferEventProcessing: true);
                    if (errnum == 0)
                    {
                        sqllobbyist.SqlDelete(sqlconn, sqllobbyist.LobbyistId.Data);
                        this.context.global.GetLobbyist(sqlconn);
                    }
                }
            }
        }

        //----------update voter batch detail------------
        if (this.Cardvoterbatch != null)
            Update_After_CreateVoterBatchDetail(sqlconn);             // to be used if necessary when the calling window is Next Day 

        // The caption is rebuilt from the saved names. For example, Jane, Doe, RecordID 42 and
        // title "Voter" give "Jane Doe (42) Voter Card".
        this.Text = this.sqlvoter.FirstName.Text + " " + this.sqlvoter.LastName.Text + " (" + this.sqlvoter.RecordID + ") " +
            this.context.global.VoterTitle + " Card";
    }
    //--------------------------------------------------------------
    public void Update_After_ContributionReturnCheck(ExtCore.ExtCore_SqlConn sqlconn)
    {
        // Returns at once when the contribution control was never built, so callers need not check
        // it.
        if (this.ctlContribution == null)
            return;

        int xref;
        TrlCore.TrlCore_SqlTable_Transaction sqltransaction;

        // Each queued transaction id is deleted through a fresh Transaction object, walking the
        // list from the last entry to the first.
        for (int i = this.ctlContribution.TransactionsToDelete.Count - 1; i >= 0; i--)
        {
            xref = (int)this.ctlContribution.TransactionsToDelete[i];
            sqltransaction = new TrlCore.TrlCore_SqlTable_Transaction(this.context);
            sqltransaction.SqlDelete(sqlconn, xref);
        }

        // The queue is cleared after the deletes so a later save does not delete the same ids
        // again.
        this.ctlContribution.TransactionsToDelete.Clear();
    }
    //--------------------------------------------------------------
    public void Update_After_CreateVoterBatchDetail(ExtCore.ExtCore_SqlConn sqlconn)
    {
        // Works on the batch card's own detail table object, so any change here is seen by that
        // card.
        TrlCore.TrlCore_SqlTable_VoterBatchDetail sqlvoterbatchdetail = this.Cardvoterbatch.sqlvoterbatchdetail;

        // A null remembered row means this card has no batch detail yet. One is inserted with the
        // batch header id, the current time and the voter's ContactId.
        if (this.DatarowVoterBatchDetail == null)
        {
            sqlvoterbatchdetail.SqlInitialize();
            sqlvoterbatchdetail.VoterBatchHeaderId.Data = this.Cardvoterbatch.sqlvoterbatchheader.VoterBatchHeaderId.Data;
            sqlvoterbatchdetail.Date.Data = System.DateTime.Now;
            sqlvoterbatchdetail.VoterId.Data = this.sqlvoter.ContactId.Data;
            sqlvoterbatchdetail.SqlInsert(sqlconn);

            sqlvoterbatchdetail.sqlvoter.CopySelected(this.sqlvoter);
            // Only home and work have cases. Any other DefaultDisplayAddressType copies no address
            // into the display address.
            switch (this.sqlvoter.DefaultDisplayAddressType.Data)
            {
                case TrlCore.TrlCore_Enum.Contact.AddressTypeHome:
                    sqlvoterbatchdetail.sqlvoter.sqladdressDefaultDisplay.CopySelected(this.sqlvoter.sqladdressHome);
                    break;
                case TrlCore.TrlCore_Enum.Contact.AddressTypeWork:
                    sqlvoterbatchdetail.sqlvoter.sqladdressDefaultDisplay.CopySelected(this.sqlvoter.sqladdressWork);
                    break;
            }

            sqlvoterbatchdetail.Include.Data = true;
            sqlvoterbatchdetail.CreateDataRow();
            // The new data row is remembered so the next save takes the else branch instead of
            // inserting again.
            this.DatarowVoterBatchDetail = sqlvoterbatchdetail.drow;
        }
        else
        {
            // For a remembered row only its in-memory data is refreshed with the voter's current
            // fields; this branch issues no SQL.
            sqlvoterbatchdetail.GetData(this.DatarowVoterBatchDetail);
            sqlvoterbatchdetail.sqlvoter.CopySelected(this.sqlvoter);
            switch (this.sqlvoter.DefaultDisplayAddressType.Data)
            {
                case TrlCore.TrlCore_Enum.Contact.AddressTypeHome:
                    sqlvoterbatchdetail.sqlvoter.sqladdressDefaultDisplay.CopySelected(this.sqlvoter.sqladdressHome);
                    break;
                case TrlCore.TrlCore_Enum.Contact.AddressTypeWork:
                    sqlvoterbatchdetail.sqlvoter.sqladdressDefaultDisplay.CopySelected(this.sqlvoter.sqladdressWork);
                    break;
            }

            sqlvoterbatchdetail.SetData();
        }
    }
    //--------------------------------------------------------------
    public void Update_After_PledgeDetails(ExtCore.ExtCore_SqlConn sqlconn)
    {
        // Header and voter ids are filled in before the commit. NeedIdentityColumnUpdated is set
        // just before CommitUpdates.
        Update_After_PledgeDetails_SetOwnerId();
        this.sqlpledgedetail.NeedIdentityColumnUpdated = true;
        this.sqlpledgedetail.CommitUpdates(sqlconn);
    }
    //--------------------------------------------------------------
    public void Update_After_PledgeDetails_SetOwnerId()
    {
        // The current rows of both tables are saved and restored in the finally block. This way
        // the loop's GetData calls do not leave either table pointing at another row, even on an
        // exception.
        System.Data.DataRow saveIndex = this.sqlpledgedetail.drow;
        System.Data.DataRow saveIndex1 = this.sqlpledgeheader.drow;
        try
        {
            System.Data.DataRow row;
            int Found;
            for (int i = 0; i < this.sqlpledgedetail.dtable.Rows.Count; i++)
            {
                Found = this.sqlpledgedetail.GetData(i);
                // GetData(i) returning non-zero skips the row; only rows it reports as found are
                // checked.
                if (Found != 0)
                    continue;

                // A detail whose header id is 0 or negative takes the id from the header row
                // stored in its tag, plus this voter's ContactId. Details with a positive id are
                // left as they are.
                if (this.sqlpledgedetail.PledgeHeaderId.Data <= 0)
                {
                    row = (System.Data.DataRow)this.sqlpledgedetail.GetDataRowTag();
                    this.sqlpledgeheader.GetData(row);
                    this.sqlpledgedetail.PledgeHeaderId.Data = this.sqlpledgeheader.PledgeHeaderId.Data;
                    this.sqlpledgedetail.VoterId.Data = this.sqlvoter.ContactId.Data;
                    this.sqlpledgedetail.SetData();
                }
            }
        }
        finally
        {
            this.sqlpledgedetail.GetData(saveIndex);
            this.sqlpledgeheader.GetData(saveIndex1);

            // Unless the card is closing, the pledge grid reselects the restored header's row so
            // the view stays on the same pledge.
            if (this.SaveCalledFromSaveAndClose == false)
                this.ctlPledges.SelectExistingRow(0, this.sqlpledgeheader.PledgeHeaderId.Data);
        }
    }
    //--------------------------------------------------------------
    public override void Update_AfterTransactionCommitted()
    {
        // Runs after the commit and tells every view that the voter contacts table changed,
        // passing sqlvoter.
        this.globalDesk.Notify(this, TrlCore.TrlCore_Enum.Notification.NotifyToAllViews_VoterContactsTableChanged, this.sqlvoter);
    }
    //--------------------------------------------------------------
    public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
    {
        int xref;
        if (this.ctlCorporationType != null)
        {
            // SelectedIndex -1 means no corporation type is chosen, so 0 is assigned through
            // AssignIfDifferent_NullIfZero; otherwise the selected item's id is used.
            if (this.ctlCorporationType.SelectedIndex == -1)
            {
                this.sqlvoter.CorporationTypeId.AssignIfDifferent_NullIfZero(0);
            }
            else
            {
                xref = this.ctlCorporationType.GetId();
                this.sqlvoter.CorporationTypeId.AssignIfDifferent_NullIfZero(xref);
            }
        }

        //------------------Set Committee Id 0 if committee control not built----
        if (this.ctlVoterCommittee != null)
        {
            // Both -1 and index 0 count as no committee, so only index 1 and above give a real id.
            if (this.ctlVoterCommittee.SelectedIndex < 1)            // 1st index = -1
            {
                this.sqlvoter.RelatedCommitteeId.AssignIfDifferent_NullIfZero(0);
            }
            else
            {
                xref = this.ctlVoterCommittee.GetId();
                this.sqlvoter.RelatedCommitteeId.AssignIfDifferent_NullIfZero(xref);
            }
        }

        //------------------Update User Id & login name------------------
        if (ExtDeskNet.ExtDesk_TabPage.IsBuilt(this.TabpageLogon))
        {
            // Only existing cards use this path; new cards insert their user in Update_After.
            if (this.CreateNewFlag == false)
            {
                // A UserId of 0 means the voter has no user row yet. One is inserted only if the
                // logon fields were changed.
                if (this.sqluser.UserId.Data == 0)
                {
                    if (this.sqluser.IsModified())
                    {
                        this.sqluser.VoterId.Data = this.sqlvoter.ContactId.Data;

                        if (this.sqluser.PollId.Modified)
                        {
                            if (this.sqluser.PollId.Data == 0)
                                this.sqluser.PollId.Modified = false;
                        }

                        this.sqluser.UserName.Text = this.ctlLastName.Text + ", " + this.ctlFirstName.Text;
                        if (this.ctlMiddleName.Text != "")
                            this.sqluser.UserName.Text = this.sqluser.UserName.Text + " " + this.ctlMiddleName.Text;

                        // A user cannot be created without a logon id. A blank or whitespace value
                        // throws, naming the voter in the message.
                        if (this.sqluser.LogonUserId.Text.Trim() == "")
                            throw new ExtCore.ExtCore_Exception(
                                context.global.VoterTitle + " = " + this.sqlvoter.GetDescription(),
                                strMember: "Update_Before");

                        // A CommitteeId of -1 chosen in the form is stored as 0 and marked null.
                        if (this.sqluser.CommitteeId.Modified)
                        {
                            if (this.sqluser.CommitteeId.Data == -1)
                            {
                                this.sqluser.CommitteeId.Data = 0;
                                this.sqluser.CommitteeId.NullValue = true;
                            }
                        }

                        // After the insert only the new UserId is placed on sqlvoter. Unlike the
                        // new-card path in Update_After, no voter SqlUpdate is issued here.
                        this.sqluser.SqlInsert(sqlconn);
                        this.sqlvoter.UserId.Data = this.sqluser.UserId.Data;
                    }
                }
                else
                {
                    // Any change to a name control rebuilds UserName in the same "Last, First
                    // Middle" form as the insert paths.
                    if (this.ctlFirstName.Modified || this.ctlMiddleName.Modified || this.ctlLastName.Modified)
                    {
                        this.sqluser.UserName.Text = this.ctlLastName.Text + ", " + this.ctlFirstName.Text;
                        if (this.ctlMiddleName.Text != "")
                            this.sqluser.UserName.Text = this.sqluser.UserName.Text + " " + this.ctlMiddleName.Text;

                    }
                    // An existing user row is written only when modified. Here a PollId of 0 is
                    // stored as null through NullValue_Actual, rather than dropped from the write
                    // as on the insert paths.
                    if (this.sqluser.IsModified())
                    {
                        if (this.sqluser.PollId.Modified)
                        {
                            if (this.sqluser.PollId.Data == 0)
                                this.sqluser.PollId.NullValue_Actual = true;
                        }

                        if (this.sqluser.CommitteeId.Modified)
                        {
                            if (this.sqluser.CommitteeId.Data == -1)
                            {
                                this.sqluser.CommitteeId.Data = 0;
                                this.sqluser.CommitteeId.NullValue = true;
                            }
                        }

                        this.sqluser.SqlUpdate(sqlconn, this.sqluser.UserId.Data);
                    }
                }
            }
        }

        //----------------Update Pledge Contributions------------------
        Update_Before_PledgeContributions(sqlconn);

        //----------------Update Organization------------------
        if (this.sqlvoter.sqldatabase.IsLicense)
        {
            // In a licensed database each changed organization id that is 0 is marked null.
            // Unchanged columns are not touched.
            if (this.sqlorganization.DatabaseId.Modified)
            {
                if (this.sqlorganization.DatabaseId.Data == 0)
                    this.sqlorganization.DatabaseId.NullValue = true;
            }

            if (this.sqlorganization.ContactFrequencyId.Modified)
            {
                if (this.sqlorganization.ContactFrequencyId.Data == 0)
                    this.sqlorganization.ContactFrequencyId.NullValue = true;
            }

            if (this.sqlorganization.NextOperationId.Modified)
            {
                if (this.sqlorganization.NextOperationId.Data == 0)
                    this.sqlorganization.NextOperationId.NullValue = true;
            }

            if (this.sqlorganization.OrgTypeId.Modified)
            {
                if (this.sqlorganization.OrgTypeId.Data == 0)
                    this.sqlorganization.OrgTypeId.NullValue = true;
            }

        }
    }
    //--------------------------------------------------------------
    public void Update_Before_PledgeContributions(ExtCore.ExtCore_SqlConn sqlconn)
    {
        int xref;
        // Every id in DeletedList is deleted, with SqlInitialize run before each delete. An empty
        // list does nothing.
        for (int i = 0; i < this.sqlpledgecontribution.DeletedList.Count; i++)
        {
            xref = this.sqlpledgecontribution.DeletedList[i];
            this.sqlpledgecontribution.SqlInitialize();
            this.sqlpledgecontribution.SqlDelete(sqlconn, xref);
        }

        // The list is cleared so the same ids are not deleted again on a later save.
        this.sqlpledgecontribution.DeletedList.Clear();
    }
    //=============================================================================================
    #endregion
    }
}
#pragma warning restore IDE1006
