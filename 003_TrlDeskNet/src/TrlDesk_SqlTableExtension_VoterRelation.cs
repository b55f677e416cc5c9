/*
 * Desktop extension for the voter relation table. It gives a relation search, registers the
 * relation key as a link, and opens an existing relation in a modal card. After an OK close it
 * brings the owning voter card's primary contact into line with the result. That can mean clearing
 * the primary contact after a delete, or copying the edited values back into the grid row. It can
 * also mean moving the primary contact to the edited relation or clearing it there. The card's
 * resources are freed in a finally block.
 */
namespace TrlDeskNet
{
    using ExtCore;
    using ExtDeskNet;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_SqlTableExtension_VoterRelation : ExtCore_SqlTableExtension
    {
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlDesk_SqlTableExtension_VoterRelation(TrlCore_Context context, TrlCore_SqlTable_VoterRelation sqlvoterrelation) : base(context, sqlvoterrelation)
        {
            this.RegisterLinks();
        }

        public TrlCore_SqlTable_VoterRelation sqlvoterrelation
        {
            get
            {
                return (TrlCore_SqlTable_VoterRelation)this.sqltable;
            }
        }

        /// <summary>
        /// The search object is tied to this table instance through its sqlvoterrelation field.
        /// </summary>
        public override object GetSearch()
        {
            TrlDesk_Search_VoterRelation search = new TrlDesk_Search_VoterRelation(this.context);
            search.sqlvoterrelation = this.sqlvoterrelation;
            return search;
        }

        public override void OpenExisting(int intRow, int intId)
        {
            // This stays null unless the table's owner form is a voter card. In that case every
            // primary contact update below is skipped.
            TrlDesk_Card_Voter panelformOwner = null;
            // A separate table object reads only the key column for intId, ignoring events, so the
            // existence check leaves the grid's table untouched.
            TrlCore_SqlTable_VoterRelation voterrelationExisting = new TrlCore_SqlTable_VoterRelation(this.context);
            voterrelationExisting.SelectColumn(voterrelationExisting.VoterRelationKey);
            int ExistsConditional = voterrelationExisting.SqlReadConditionalIgnoringEvents(null, intId);
            // A nonzero return is treated as the record being gone. An error is shown and no card
            // opens.
            if (ExistsConditional != 0)
            {
                ExtCore_Util.DisplayError(this.context, "The relationship record no longer exists, probably because it was deleted through the other contact's record.");
            }
            else
            {
                ExtCore_SqlTable table = this.sqlvoterrelation.FindRootSqlTable();
                // The root table is loaded at the clicked row so that its drow and SetData work on
                // that row.
                table.GetDataThruView(intRow);
                TrlDesk_Card_VoterRelation card = new TrlDesk_Card_VoterRelation(this.context, table.panelformOwner_Actual);
                card.RecordID = intId;
                // The caller's row and table are passed only when this relation table is itself
                // the root. For a nested table the card gets just the RecordID.
                if (table == this.sqlvoterrelation)
                {
                    card.CallerDataRow = table.drow;
                    card.sqltableCaller = ExtCore_SqlTable.GetReference_Static((ExtCore_Context)this.context, table);
                }
                card.PublishDelete = false;
                DialogResult dialogResult = card.LaunchAsModalDialog();
                // The try/finally frees the card whether the dialog was cancelled, succeeded, or
                // threw while the grid or owner was being updated.
                try
                {
                    // Any result other than OK leaves the grid and the owner card unchanged.
                    if (dialogResult == DialogResult.OK)
                    {
                        if (this.sqlvoterrelation.panelformOwner != null && (this.sqlvoterrelation.panelformOwner is TrlDesk_Card_Voter))
                        {
                            panelformOwner = (TrlDesk_Card_Voter)this.sqlvoterrelation.panelformOwner;
                        }
                        if (card.DeleteOccurred)
                        {
                            // Example: the owner's primary contact key is 42 and relation 42 was
                            // deleted. The key is set to 0, the flag is cleared, the contact id
                            // and names are blanked, and the contact display is refreshed.
                            if ((panelformOwner != null) && (panelformOwner.sqlvoterrelationPrimaryContact != null) && (panelformOwner.sqlvoterrelationPrimaryContact.VoterRelationKey.Data == intId))
                            {
                                panelformOwner.sqlvoterrelationPrimaryContact.VoterRelationKey.Data = 0;
                                panelformOwner.sqlvoterrelationPrimaryContact.PrimaryContact.Data = false;
                                panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.ContactId.Data = 0;
                                panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.FirstName.Text = "";
                                panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.LastName.Text = "";
                                panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.NickName.Text = "";
                                panelformOwner.SetContactInfo();
                            }
                            // The deleted row is removed from the grid, and the summary grid is
                            // resized and recalculated to match.
                            table.DeleteCurrentDataRow();
                            table.GridControl.PrepareSummaryGrid_Size();
                            table.GridControl.PrepareSummaryGrid_Calculate();
                        }
                        else
                        {
                            // The edited values are copied back from the card's table into this
                            // table.
                            this.sqlvoterrelation.CopySelected(card.sqlvoterrelation, true, false);
                            if (this.sqlvoterrelation.sqlrelation != null)
                            {
                                // The relation's description comes from the cached relations list
                                // by the id chosen in the card. If that id is not found, the
                                // method throws.
                                TrlCore_SqlTable_Relation relation = this.sqlvoterrelation.sqlrelation.sqldatabase.LoadCached_GetRelations();
                                relation.FindRow(card.ctlRelation.GetId());
                                if (relation.drow == null)
                                {
                                    throw new ExtCore_Exception((string)null);
                                }
                                this.sqlvoterrelation.sqlrelation.Description.AssignIfDifferent(relation.Description.Text);
                            }
                            table.SetData();
                            if ((panelformOwner != null) && (panelformOwner.sqlvoterrelationPrimaryContact != null))
                            {
                                // The edited relation was the primary contact. If its
                                // PrimaryContact flag is now cleared, the owner's primary contact
                                // is reset and its contact object is reinitialised.
                                if (panelformOwner.sqlvoterrelationPrimaryContact.VoterRelationKey.Data == intId)
                                {
                                    if (!this.sqlvoterrelation.PrimaryContact.Data)
                                    {
                                        panelformOwner.sqlvoterrelationPrimaryContact.VoterRelationKey.Data = 0;
                                        panelformOwner.sqlvoterrelationPrimaryContact.PrimaryContact.Data = false;
                                        panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.SqlInitialize();
                                        panelformOwner.SetContactInfo();
                                    }
                                }
                                else if (this.sqlvoterrelation.PrimaryContact.Data)
                                {
                                    TrlCore_SqlTable_Voter voterSelected = new TrlCore_SqlTable_Voter(this.context);
                                    voterSelected.SelectColumn(voterSelected.ContactId);
                                    voterSelected.SelectColumn(voterSelected.FirstName);
                                    voterSelected.SelectColumn(voterSelected.LastName);
                                    voterSelected.SelectColumn(voterSelected.NickName);
                                    voterSelected.SelectColumn(voterSelected.EmailAddress);
                                    voterSelected.SelectColumn(voterSelected.AltEmailAddress);
                                    voterSelected.SelectColumn(voterSelected.EmailBounced);
                                    voterSelected.SelectColumn(voterSelected.EmailEnabled);
                                    voterSelected.SelectColumn(voterSelected.EmailImportedAwaitingOptInConf);
                                    voterSelected.SelectColumn(voterSelected.EmailImportedDoNotMail);
                                    voterSelected.SelectColumn(voterSelected.EmailListFlag);
                                    voterSelected.SelectColumn(voterSelected.EmailUnsubscribed);
                                    voterSelected.SelectColumn(voterSelected.AltEmailBounced);
                                    voterSelected.SelectColumn(voterSelected.AltEmailEnabled);
                                    voterSelected.SelectColumn(voterSelected.AltEmailImportedAwaitingOptInConf);
                                    voterSelected.SelectColumn(voterSelected.AltEmailImportedDoNotMail);
                                    voterSelected.SelectColumn(voterSelected.AltEmailListFlag);
                                    voterSelected.SelectColumn(voterSelected.AltEmailUnsubscribed);
                                    voterSelected.SelectColumn(voterSelected.EmailReportedAsAbuse);
                                    voterSelected.SelectColumn(voterSelected.PhoneHome);
                                    voterSelected.SelectColumn(voterSelected.PhoneAlt);
                                    voterSelected.SelectColumn(voterSelected.PhoneAlt2);
                                    voterSelected.SelectColumn(voterSelected.PhoneCell);
                                    voterSelected.SelectColumn(voterSelected.PhoneBus);
                                    voterSelected.SelectColumn(voterSelected.PhoneBusDirect);
                                    voterSelected.SelectColumn(voterSelected.PhoneHomeExt);
                                    voterSelected.SelectColumn(voterSelected.PhoneAltExt);
                                    voterSelected.SelectColumn(voterSelected.PhoneAlt2Ext);
                                    voterSelected.SelectColumn(voterSelected.PhoneCellExt);
                                    voterSelected.SelectColumn(voterSelected.PhoneBusExt);
                                    voterSelected.SelectColumn(voterSelected.PhoneBusDirectExt);
                                    voterSelected.SqlRead(null, this.sqlvoterrelation.sqlvoterObject.ContactId.Data);
                                    panelformOwner.sqlvoterrelationPrimaryContact.VoterRelationKey.Data = intId;
                                    panelformOwner.sqlvoterrelationPrimaryContact.PrimaryContact.Data = true;
                                    panelformOwner.sqlvoterrelationPrimaryContact.sqlvoterObject.CopySelected(voterSelected, true, false);
                                    panelformOwner.SetContactInfo();
                                }
                            }
                            // With word wrap on, the edited row is resized because its new text
                            // may need a different height.
                            if (this.sqlvoterrelation.GridControl.WordWrapActive)
                            {
                                this.sqlvoterrelation.GridControl.ResizeRow(intRow);
                            }
                        }
                    }
                }
                finally
                {
                    card.FreeResources();
                }
            }
        }

        public override void RegisterLinks()
        {
            // The constructor calls this, so the relation key link is registered as soon as the
            // extension exists.
            this.sqlvoterrelation.VoterRelationKey.RegisterLink();
        }
    }
}
