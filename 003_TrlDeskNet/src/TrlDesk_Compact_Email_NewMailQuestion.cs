/*
 * Builds the "Create a New E-Mail Campaign" panel and turns its settings into an email campaign
 * record, sometimes with a prepared recipient list. ActionProcess first checks the name. For the
 * everyone and search-favorite options it inserts a bare campaign row. For the current voter list,
 * or for a contribution list when one is set, it walks the list twice. The first pass fills an
 * in-memory message table so the recipients can be counted and confirmed. The second pass, inside
 * an audit transaction, inserts the campaign and sends address records to a stored procedure in
 * batches of 100. The per-row methods share SbEmailList, RecordsThisBlock, sqlemailmessage and the
 * counters, so they are only meant to run from those loops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{   
   //===================================================================================
   public class TrlDesk_Compact_Email_NewMailQuestion : TrlDesk_Panel_Process
   {
      public ExtDesk_CheckBox ctlDetails;
      public ExtDesk_CheckBox ctlNotSubscribed;
      public ExtDesk_CheckBox ctlRemoveDuplicates;
      public ExtDesk_CheckBox ctlSubscribed;
      /// <summary>
      /// Each item's id is a FavoriteSearchId, loaded by PrepareControls_Favorites. The combo stays
      /// disabled until the search-favorite radio button is clicked.
      /// </summary>
      public ExtDesk_ComboBox ctlFavorite;
      /// <summary>
      /// Only created when the master committee has SuppressInactiveEmail set. It is filled with 0
      /// through UnopenedMessagesLimit, each item's id equal to its number, so GetId() and
      /// int.Parse(Text) yield the same threshold.
      /// </summary>
      public ExtDesk_ComboBox ctlSuppressThreshold;
      /// <summary>
      /// Read-only estimate shown to the user. For non-list campaigns it is also stored as
      /// EstimatedRecipientCount.
      /// </summary>
      public ExtDesk_IntegerBox ctlRecipientCount;
      /// <summary>
      /// Each item's Tag holds the EmailCampaignId, which OnClickDelete casts back to int.
      /// </summary>
      public ExtDesk_ListView ctlCampaigns;
      public ExtDesk_RadioButton ctlSendToCurrentList;
      public ExtDesk_RadioButton ctlSendToEveryone;
      public ExtDesk_RadioButton ctlSendToFavorite;
      public ExtDesk_RadioButton ctlBypassSend;
      public ExtDesk_RadioButton ctlRequestConfirmation;
      public ExtDesk_RadioButton ctlSendAlternate;
      public ExtDesk_RadioButton ctlSendBoth;
      public ExtDesk_RadioButton ctlSendFirstAvailable;
      public ExtDesk_RadioButton ctlSendPrimary;
      public ExtDesk_TextBox ctlCampaignName;
      /// <summary>
      /// Comma-joined address records waiting for the next CreateEmailAddressRecord call. It is
      /// cleared after every call, even one that throws.
      /// </summary>
      public StringBuilder SbEmailList;
      /// <summary>
      /// When non-null, the panel works in contribution mode: ActionProcess routes to
      /// ActionProcess_Contribution and PrepareControls locks the send options.
      /// </summary>
      public TrlCore_SqlTable_Contribution sqlcontribution;
      public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
      public TrlCore_SqlTable_EmailMessage sqlemailmessage;
      /// <summary>
      /// The current list. With no contribution table and this null, the "current list" option is
      /// disabled. In contribution mode it must be the same object as sqlcontribution.sqlvoter.
      /// </summary>
      public TrlCore_SqlTable_Voter sqlvoter;
      /// <summary>
      /// Incremented by ActionProcess_Detail_CreateAddress for each address flagged to request
      /// confirmation. Reset before the write pass.
      /// </summary>
      private int IntConfirmationRequests = 0;
      private int IntDuplicateCount = 0;
      /// <summary>
      /// Counts addresses blanked by the inactive-email filter in ActionProcess_Detail. Reset
      /// before the write pass so it reflects only that pass.
      /// </summary>
      private int IntSuppressed = 0;
      /// <summary>
      /// Number of records currently in SbEmailList. Reaching 100 triggers a stored-procedure call
      /// and a checkpoint, then it resets to 0.
      /// </summary>
      public int RecordsThisBlock = 0;

      public TrlDesk_Compact_Email_NewMailQuestion(TrlCore.TrlCore_Context context, System.Windows.Forms.Control controlOwner) : base(context, controlOwner)
      {
         // sqlemailcampaign is shared by the duplicate-name lookup, the insert, and the final
         // status update in ActionProcess.
         sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);

         WindowId = 51657;
         WindowPreferenceVersion = 1;

         // These columns take part in the name lookup, SqlInsert and SqlUpdate. A campaign field
         // set in ActionProcess but not selected here may not reach the database.
         sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CommitteeId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.DateCreated);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.AutoGenerateTextVersion);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.BodyHtml);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.AddressFrom);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.AddressReply);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignSourceId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.MergeKeywordSet);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignStatusId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.CreateContactId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.EstimatedRecipientCount);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.SenderName);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.SenderOrganization);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.SendToOption);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.ExcludeConfirmOption);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.ExcludeConfirmThreshold);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.FavoriteSearchId);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.RemoveDuplicates);
         sqlemailcampaign.SelectColumn(sqlemailcampaign.ListBuilt);
      }
      public override DialogResult ActionProcess(object sender, EventArgs evArgs)
      {
         ExtCore_SqlConn sqlconn = null;
         string strName;
         int intRowCount;
         int intEmailCampaignId;
         int intMaxMessagesSinceLastOpen = 0;
         string strTargetClause = "";
         int i;
         ExtDesk_Compact_Progress progress;
         TrlCore_SqlTable_Committee sqlcommiteemaster = context.global.sqlcommitteeMaster;

         // Only trailing whitespace is removed. A name that is all spaces becomes empty and is
         // rejected below.
         strName = ctlCampaignName.Text.TrimEnd();

         if (strName == "")
         {
            MessageBox.Show("Please enter campaign name.");
            ctlCampaignName.Focus();
            return DialogResult.Abort;
         }

         //- See if a email campaign with the same name already exists ---------------------
         sqlemailcampaign.SqlInitialize();
         // Lookup by campaign name. The code treats a zero return as "a campaign with this name
         // was found", which is why zero aborts.
         intRowCount = sqlemailcampaign.ReadConditional(null, strName);

         if (intRowCount == 0)
         {
            MessageBox.Show("A e-mail campaign named \"" + strName + "\" already exists.  Please choose another name.");
            ctlCampaignName.Focus();
            return DialogResult.Abort;
         }
                           
         // Everyone-in-database and search-favorite campaigns get only a campaign row here. No
         // message list is built and ListBuilt is left unset.
         if (!ctlSendToCurrentList.Checked)
         {
            // Validate shows its own error and returns 1. Any non-zero result stops before a
            // transaction is opened.
            intRowCount = Validate();
            if (intRowCount != 0) return DialogResult.Abort;

            // The insert and its audit entry go through sqlconn, which this call opens and
            // CommitAuditTran closes.
            sqlemailcampaign.BeginAuditTran(100, ref sqlconn, 0, 0, null);

            sqlemailcampaign.SqlInitialize();
            // The sender identity (from, reply, name, organization) is copied from the logged-on
            // committee's SMTP settings.
            sqlemailcampaign.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
            sqlemailcampaign.CampaignName.Text = strName;
            sqlemailcampaign.DateCreated.Data = DateTime.Now;
            sqlemailcampaign.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
            sqlemailcampaign.AddressFrom.Text = context.global.sqlcommitteeLogon.SmtpFromAddress.Text;
            sqlemailcampaign.AddressReply.Text = context.global.sqlcommitteeLogon.SmtpReplyAddress.Text;
            sqlemailcampaign.SenderName.Text = context.global.sqlcommitteeLogon.SmtpSenderName.Text;
            sqlemailcampaign.SenderOrganization.Text = context.global.sqlcommitteeLogon.SmtpOrganizationName.Text;
            sqlemailcampaign.AutoGenerateTextVersion.Data = true;
            sqlemailcampaign.BodyHtml.Text = "<body></body>";
            sqlemailcampaign.RemoveDuplicates.Data = ctlRemoveDuplicates.Checked;

            // The campaign source code depends on which radio button is set. A favorite campaign
            // also records the chosen FavoriteSearchId.
            if (ctlSendToFavorite.Checked)
            {
               sqlemailcampaign.CampaignSourceId.Data = 51224;
               sqlemailcampaign.FavoriteSearchId.Data = ctlFavorite.GetId();
            }
            else if (ctlSendToEveryone.Checked)
               sqlemailcampaign.CampaignSourceId.Data = 51223;
            else
               throw new ExtCore_Exception(null);

            if (ctlSendPrimary.Checked)
               sqlemailcampaign.SendToOption.Data = 51201;
            else if (ctlSendAlternate.Checked)
               sqlemailcampaign.SendToOption.Data = 51202;
            else if (ctlSendFirstAvailable.Checked)
               sqlemailcampaign.SendToOption.Data = 51203;
            else if (ctlSendBoth.Checked)
               sqlemailcampaign.SendToOption.Data = 51204;
            else
               throw new ExtCore_Exception(null);

            // int.Parse throws if the threshold combo text is not an integer.
            sqlemailcampaign.ExcludeConfirmThreshold.Data = int.Parse(ctlSuppressThreshold.Text);

            if (ctlBypassSend.Checked)
               sqlemailcampaign.ExcludeConfirmOption.Data = 51205;
            else if (ctlRequestConfirmation.Checked)
               sqlemailcampaign.ExcludeConfirmOption.Data = 51206;
            else
               throw new ExtCore_Exception(null);

            // The shown estimate is stored as-is. With the favorite option and nothing selected,
            // SetRecipientCount would have made it 0, but Validate blocks that case.
            sqlemailcampaign.EstimatedRecipientCount.Data = ctlRecipientCount.Data;
            sqlemailcampaign.CampaignStatusId.Data = 50836;

            sqlemailcampaign.SqlInsert(sqlconn);

            // Commits the insert with an audit description built from the new record's
            // EmailCampaignId and description.
            sqlemailcampaign.CommitAuditTran(ref sqlconn, sqlemailcampaign.TableId, sqlemailcampaign.EmailCampaignId.Data, "Create email campaign: " + sqlemailcampaign.GetDescription());

            return DialogResult.OK;
         }
         else if (sqlcontribution != null)
         {
            // Contribution mode takes a separate path that reads addresses through the
            // contribution rows.
            return ActionProcess_Contribution(strName);
         }

         //- Prepare the SQL table based on -regarding ---------------------------
         sqlvoter.EnsureDataPresentOpen();
         sqlvoter.EnsureSelected(sqlvoter.Include);
         sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
         sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
         sqlvoter.EnsureSelected(sqlvoter.EmailBounced);
         sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
         sqlvoter.EnsureSelected(sqlvoter.EmailEnabled);
         sqlvoter.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
         sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
         sqlvoter.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
         sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailBounced);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailEnabled);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedAwaitingOptInConf);
         sqlvoter.EnsureSelected(sqlvoter.UnopenedMessageCountSinceLastOpen);
         sqlvoter.EnsureSelected(sqlvoter.EmailBypassOpenFilter);
         sqlvoter.EnsureDataPresentClose();

         // The user can cancel while the missing columns are being loaded. Nothing has been
         // written yet.
         if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;

         //- Prepare the SQL table based on creating new mail -----------------------
         sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
         sqlemailmessage.SelectColumn(sqlemailmessage.CreateVoterId);
         sqlemailmessage.SelectColumn(sqlemailmessage.VoterId);
         sqlemailmessage.SelectColumn(sqlemailmessage.AddressTo);
         sqlemailmessage.SelectColumn(sqlemailmessage.ToDomain);
         sqlemailmessage.SelectColumn(sqlemailmessage.BulkMail);
         sqlemailmessage.SelectColumn(sqlemailmessage.DateCreated);
         sqlemailmessage.SelectColumn(sqlemailmessage.OutboundMail);
         sqlemailmessage.SelectColumn(sqlemailmessage.RequestConfirmation);
         sqlemailmessage.SelectColumn(sqlemailmessage.RequestReadReceipt);
         sqlemailmessage.SelectColumn(sqlemailmessage.SubmittedToHurricane);
         sqlemailmessage.SelectColumn(sqlemailmessage.Subject);
         sqlemailmessage.SelectColumn(sqlemailmessage.CampaignId);

         sqlemailmessage.CreateDataTable();

         // The sort column name depends on context.UseQ. The view must be sorted on AddressTo so
         // that FindRows(strEmail) in ActionProcess_Detail_CreateAddress matches on the address.
         if (context.UseQ == true)
            strTargetClause = sqlemailmessage.AddressTo.SqlGridColName;
         else
            strTargetClause = sqlemailmessage.AddressTo.SqlColName;

         sqlemailmessage.dataview = new DataView(sqlemailmessage.dtable, "", strTargetClause, DataViewRowState.CurrentRows);

         // When the committee does not suppress inactive email, the threshold stays 0. The
         // suppression branches that use it are then skipped anyway.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
            intMaxMessagesSinceLastOpen = ctlSuppressThreshold.GetId();

         SbEmailList = new StringBuilder(16000);

         //- Loop through the -regarding list -------------------------------------

         progress = ProgressOpen(sqlvoter.ViewRowCount);

         try
         {
            for (i = 0; i < sqlvoter.ViewRowCount; i++)
            {

               // The return inside try still runs the finally block, so the progress window is
               // closed on cancel.
               if (progress.Cancel)
               {
                  sqlemailcampaign.SqlInitialize(); //- Do not delete inserted campaign otherwise
                  return DialogResult.Cancel;
               }

               // The progress bar advances 100 at i = 0, 100, 200 and so on. For 250 rows the text
               // reads "0 of 250", "100 of 250", "200 of 250".
               if (i % 100 == 0)
               {
                  progress.Step(100);
                  progress.SetText(i.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " records processed");
               }

               sqlvoter.GetDataThruView(i);

               // Rows excluded from the list, and contacts reported as abuse, are skipped before
               // any address is considered.
               if (!sqlvoter.RowIncluded) continue;
               if (sqlvoter.EmailReportedAsAbuse.Data) continue;

               // A null connection, campaign 0 and flgVerifyIntentStep = true mean only in-memory
               // rows are made; no stored procedure is called.
               ActionProcess_Detail(null, 0, true, intMaxMessagesSinceLastOpen, true);

            }

         }

         finally
         {
            ProgressClose();
         }


         // All addresses were filtered out, so no campaign is created and nothing was written.
         if (sqlemailmessage.dtable.Rows.Count == 0)
         {
            ExtCore_Util.DisplayWarning(context, "No recipient e-mail addresses met the specified conditions.  Campaign \"" + strName + "\" not created.");
            return DialogResult.Abort;
         }

         // Anything other than OK from the confirmation aborts before the transaction starts.
         if (ExtDesk_MessageBox.VerifyIntent(this, "Campaign \"" + strName + "\" will have a target list of " + sqlemailmessage.dtable.Rows.Count.ToString() + " recipients.  Do you wish to proceed?") != DialogResult.OK)
         {
            return DialogResult.Abort;
         }

         //============================== =============================================
         // Begin database changes
         //============================== =============================================

         sqlemailmessage.SqlClear();

         // The suppression and confirmation counters are reset so the write pass does not add to
         // the dry-pass totals.
         IntSuppressed = 0;
         IntConfirmationRequests = 0;

         // One audit transaction covers the campaign insert, every address batch and the final
         // status update.
         sqlvoter.BeginAuditTran(100, ref sqlconn, 0, 0, "Prepare E-Mails for campaign \"" + strName + "\"");

         sqlemailcampaign.SqlInitialize();
         sqlemailcampaign.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
         sqlemailcampaign.CampaignName.Text = strName;
         sqlemailcampaign.DateCreated.Data = DateTime.Now;
         sqlemailcampaign.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
         // Source code used for campaigns built from the current voter list.
         sqlemailcampaign.CampaignSourceId.Data = 51222;
         sqlemailcampaign.AddressFrom.Text = context.global.sqlcommitteeLogon.SmtpFromAddress.Text;
         sqlemailcampaign.AddressReply.Text = context.global.sqlcommitteeLogon.SmtpReplyAddress.Text;
         sqlemailcampaign.SenderName.Text = context.global.sqlcommitteeLogon.SmtpSenderName.Text;
         sqlemailcampaign.SenderOrganization.Text = context.global.sqlcommitteeLogon.SmtpOrganizationName.Text;
         sqlemailcampaign.AutoGenerateTextVersion.Data = true;
         sqlemailcampaign.BodyHtml.Text = "<body></body>";

         sqlemailcampaign.RemoveDuplicates.Data = ctlRemoveDuplicates.Checked;

         if (ctlSendPrimary.Checked)
            sqlemailcampaign.SendToOption.Data = 51201;
         else if (ctlSendAlternate.Checked)
            sqlemailcampaign.SendToOption.Data = 51202;
         else if (ctlSendFirstAvailable.Checked)
            sqlemailcampaign.SendToOption.Data = 51203;
         else if (ctlSendBoth.Checked)
            sqlemailcampaign.SendToOption.Data = 51204;
         else
            throw new ExtCore_Exception(null);

         sqlemailcampaign.ExcludeConfirmThreshold.Data = int.Parse(ctlSuppressThreshold.Text);

         if (ctlBypassSend.Checked)
            sqlemailcampaign.ExcludeConfirmOption.Data = 51205;
         else if (ctlRequestConfirmation.Checked)
            sqlemailcampaign.ExcludeConfirmOption.Data = 51206;
         else
            throw new ExtCore_Exception(null);

         // The campaign is inserted with this interim status. It is switched to the final status
         // only after every address batch has been written.
         sqlemailcampaign.CampaignStatusId.Data = 50839;

         sqlemailcampaign.SqlInsert(sqlconn);
         // The new id is captured after SqlInsert and passed to every CreateEmailAddressRecord
         // call.
         intEmailCampaignId = sqlemailcampaign.EmailCampaignId.Data;


         //- Write table to the database ------------------------------------

         progress = ProgressOpen(sqlvoter.ViewRowCount);

         try
         {
            // Second, write pass. It repeats the dry pass's filters so the records written match
            // the confirmed count, and it sends batches of 100 through sqlconn.
            for (i = 0; i < sqlvoter.ViewRowCount; i++)
            {
               if (progress.Cancel)
               {
                  // Cancelling here rolls back the whole transaction, including the campaign
                  // insert and any batches already sent.
                  sqlvoter.RollbackTran(ref sqlconn);
                  sqlemailcampaign.SqlInitialize(); //- Do not delete inserted campaign otherwise
                  return DialogResult.Cancel;
               }

               if (i % 100 == 0)
               {
                  progress.Step(100);
                  progress.SetText(i.ToString() + " of " + sqlvoter.ViewRowCount.ToString() + " records processed");
               }

               sqlvoter.GetDataThruView(i);

               if (!sqlvoter.RowIncluded) continue;
               if (sqlvoter.EmailReportedAsAbuse.Data) continue;

               ActionProcess_Detail(sqlconn, intEmailCampaignId, true, intMaxMessagesSinceLastOpen, false);
            }

            // Sends the last partial batch. For 250 written addresses, two full batches of 100 go
            // out inside the loop and this call sends the final 50.
            if (RecordsThisBlock != 0)
            {
               try
               {
                  TrlCore_SqlProc_CreateEmailAddressRecord.Call(context, sqlconn, intEmailCampaignId, SbEmailList.ToString());
               }
               finally
               {
                  SbEmailList.Clear();
                  RecordsThisBlock = 0;
               }
            }

            progress.SetText("Updating database...");
         }
         finally
         {
            ProgressClose();
         }

         // Final status, with ListBuilt set, is written by SqlUpdate in the same transaction as
         // the address records.
         sqlemailcampaign.CampaignStatusId.Data = 50836;
         sqlemailcampaign.ListBuilt.Data = true;

         sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);

         // Committing here makes the campaign and its address list visible together. A failure
         // before this leaves neither in place.
         sqlvoter.CommitAuditTran(ref sqlconn);

         return DialogResult.OK;

      }
      /// <summary>
      /// Contribution counterpart of the current-list path in ActionProcess. It runs the same dry
      /// pass, confirmation, and write pass with batches, but iterates contribution rows and always
      /// uses the primary address if present, else the alternate.
      /// </summary>
      public DialogResult ActionProcess_Contribution(string strName)
      {
         int i;
         ExtDesk_Compact_Progress progress;
         ExtCore_SqlConn sqlconn = null;
         int intEmailCampaignId;
         string strTargetClause;

         // The loops read email fields through sqlvoter after positioning sqlcontribution. That
         // only works when both refer to the same voter table object, so any mismatch is refused.
         if (sqlvoter != sqlcontribution.sqlvoter) throw new ExtCore_Exception(null);

         // Voter email columns are ensured through the contribution table so they are loaded
         // alongside each contribution row.
         sqlcontribution.EnsureDataPresentOpen();
         sqlcontribution.EnsureSelected(sqlcontribution.Include);
         sqlcontribution.EnsureSelected(sqlcontribution.ContributionId);
         sqlcontribution.EnsureSelected(sqlcontribution.ContactId);
         sqlcontribution.EnsureSelected(sqlcontribution.Amount);
         sqlcontribution.EnsureSelected(sqlcontribution.ContributionDate);

         sqlcontribution.EnsureSelected(sqlvoter.EmailAddress);
         sqlcontribution.EnsureSelected(sqlvoter.EmailListFlag);
         sqlcontribution.EnsureSelected(sqlvoter.EmailBounced);
         sqlcontribution.EnsureSelected(sqlvoter.EmailUnsubscribed);
         sqlcontribution.EnsureSelected(sqlvoter.EmailEnabled);
         sqlcontribution.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
         sqlcontribution.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
         sqlcontribution.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
         sqlcontribution.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailAddress);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailListFlag);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailBounced);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailEnabled);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
         sqlcontribution.EnsureSelected(sqlvoter.AltEmailImportedAwaitingOptInConf);
         sqlcontribution.EnsureSelected(sqlvoter.UnopenedMessageCountSinceLastOpen);
         sqlcontribution.EnsureSelected(sqlvoter.EmailBypassOpenFilter);

         sqlcontribution.EnsureDataPresentClose();

         if (sqlcontribution.EnsureDataPresentCancelled) return DialogResult.Cancel;

         //- Prepare the SQL table based on creating new mail -----------------------
         sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
         sqlemailmessage.SelectColumn(sqlemailmessage.CreateVoterId);
         sqlemailmessage.SelectColumn(sqlemailmessage.VoterId);
         sqlemailmessage.SelectColumn(sqlemailmessage.AddressTo);
         sqlemailmessage.SelectColumn(sqlemailmessage.ToDomain);
         sqlemailmessage.SelectColumn(sqlemailmessage.BulkMail);
         sqlemailmessage.SelectColumn(sqlemailmessage.DateCreated);
         sqlemailmessage.SelectColumn(sqlemailmessage.OutboundMail);
         sqlemailmessage.SelectColumn(sqlemailmessage.RequestConfirmation);
         sqlemailmessage.SelectColumn(sqlemailmessage.RequestReadReceipt);
         sqlemailmessage.SelectColumn(sqlemailmessage.SubmittedToHurricane);
         sqlemailmessage.SelectColumn(sqlemailmessage.Subject);
         sqlemailmessage.SelectColumn(sqlemailmessage.CampaignId);

         sqlemailmessage.CreateDataTable();

         if (context.UseQ == true)
            strTargetClause = sqlemailmessage.AddressTo.SqlGridColName;
         else
            strTargetClause = sqlemailmessage.AddressTo.SqlColName;

         sqlemailmessage.dataview = new DataView(sqlemailmessage.dtable, "", strTargetClause, DataViewRowState.CurrentRows);

         // Shared batch buffer, reset to a new builder for this run.
         SbEmailList = new StringBuilder(16000);

         //- Loop through the contribution list -------------------------------------

         progress = ProgressOpen(sqlcontribution.ViewRowCount);

         try
         {
            // Dry pass over contribution rows: no connection, campaign 0, rows only.
            for (i = 0; i < sqlcontribution.ViewRowCount; i++)
            {

               if (progress.Cancel)
               {
                  sqlemailcampaign.SqlInitialize(); //- Do not delete inserted campaign otherwise
                  return DialogResult.Cancel;
               }

               if (i % 100 == 0)
               {
                  progress.Step(100);
                  progress.SetText(i.ToString() + " of " + sqlcontribution.ViewRowCount.ToString() + " records processed");
               }

               sqlcontribution.GetDataThruView(i);

               if (!sqlcontribution.RowIncluded) continue;
               // sqlvoter holds the contact joined to the current contribution row, as guaranteed
               // by the identity check above.
               if (sqlvoter.EmailReportedAsAbuse.Data) continue;

               // ActionProcess_Contribution_Detail only adds in-memory rows when
               // flgVerifyIntentStep is true.
               ActionProcess_Contribution_Detail(null, 0, true);

            }

         }

         finally
         {
            ProgressClose();
         }

         if (sqlemailmessage.dtable.Rows.Count == 0)
         {
            ExtCore_Util.DisplayWarning(context, "No recipient e-mail addresses met the specified conditions.  Campaign \"" + strName + "\" not created.");
            return DialogResult.Abort;
         }

         // The count shown counts one row per address created, so a contact with several
         // contributions can appear once per contribution.
         if (ExtDesk_MessageBox.VerifyIntent(this, "Campaign \"" + strName + "\" will have a target list of " + sqlemailmessage.dtable.Rows.Count.ToString() + " recipients.  Do you wish to proceed?") !=
             DialogResult.OK)
         {
            return DialogResult.Abort;
         }

         //============================== =============================================
         // Begin database changes
         //============================== =============================================

         sqlemailmessage.SqlClear();

         IntSuppressed = 0;
         IntConfirmationRequests = 0;

         // The audit transaction is opened on the contribution table and later committed or rolled
         // back through it.
         sqlcontribution.BeginAuditTran(100, ref sqlconn, 0, 0,
                                   "Prepare E-Mails for campaign \"" + strName + "\"");

         sqlemailcampaign.SqlInitialize();
         sqlemailcampaign.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
         sqlemailcampaign.CampaignName.Text = strName;
         sqlemailcampaign.DateCreated.Data = DateTime.Now;
         sqlemailcampaign.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
         // Contribution campaigns get their own source code and a merge keyword set. The
         // exclude/confirm threshold and option are not set here, matching the disabled controls.
         sqlemailcampaign.CampaignSourceId.Data = 52494;
         sqlemailcampaign.MergeKeywordSet.Data = 52510;
         sqlemailcampaign.AddressFrom.Text = context.global.sqlcommitteeLogon.SmtpFromAddress.Text;
         sqlemailcampaign.AddressReply.Text = context.global.sqlcommitteeLogon.SmtpReplyAddress.Text;
         sqlemailcampaign.SenderName.Text = context.global.sqlcommitteeLogon.SmtpSenderName.Text;
         sqlemailcampaign.SenderOrganization.Text = context.global.sqlcommitteeLogon.SmtpOrganizationName.Text;
         sqlemailcampaign.AutoGenerateTextVersion.Data = true;
         sqlemailcampaign.BodyHtml.Text = "<body></body>";

         sqlemailcampaign.RemoveDuplicates.Data = ctlRemoveDuplicates.Checked;

         // PrepareControls forces "first available" in contribution mode, so normally the
         // SendFirstAvailable branch applies.
         if (ctlSendPrimary.Checked)
            sqlemailcampaign.SendToOption.Data = 51201;
         else if (ctlSendAlternate.Checked)
            sqlemailcampaign.SendToOption.Data = 51202;
         else if (ctlSendFirstAvailable.Checked)
            sqlemailcampaign.SendToOption.Data = 51203;
         else if (ctlSendBoth.Checked)
            sqlemailcampaign.SendToOption.Data = 51204;
         else
            throw new ExtCore_Exception(null);

         // Same interim-then-final status sequence as the current-list path.
         sqlemailcampaign.CampaignStatusId.Data = 50839;

         sqlemailcampaign.SqlInsert(sqlconn);
         intEmailCampaignId = sqlemailcampaign.EmailCampaignId.Data;


         //- Write table to the database ------------------------------------

         progress = ProgressOpen(sqlcontribution.ViewRowCount);

         try
         {
            for (i = 0; i < sqlcontribution.ViewRowCount; i++)
            {

               if (progress.Cancel)
               {
                  // Rolling back undoes the campaign insert and all batches sent so far.
                  sqlcontribution.RollbackTran(ref sqlconn);
                  sqlemailcampaign.SqlInitialize(); //- Do not delete inserted campaign otherwise
                  return DialogResult.Cancel;
               }

               if (i % 100 == 0)
               {
                  progress.Step(100);
                  progress.SetText(i.ToString() + " of " + sqlcontribution.ViewRowCount.ToString() + " records processed");
               }

               sqlcontribution.GetDataThruView(i);

               if (!sqlcontribution.RowIncluded) continue;
               if (sqlvoter.EmailReportedAsAbuse.Data) continue;

               // Write pass: each address record is appended to SbEmailList and flushed every 100.
               ActionProcess_Contribution_Detail(sqlconn, intEmailCampaignId, false);
            }

            // Flushes the last partial batch, for example the final 30 of 230 records.
            if (RecordsThisBlock != 0)
            {
               try
               {
                  TrlCore_SqlProc_CreateEmailAddressRecord.Call(context, sqlconn, intEmailCampaignId, SbEmailList.ToString());
               }
               finally
               {
                  SbEmailList.Clear();
                  RecordsThisBlock = 0;
               }
            }

            progress.SetText("Updating database...");

         }
         finally
         {
            ProgressClose();
         }


         sqlemailcampaign.CampaignStatusId.Data = 50836;
         sqlemailcampaign.ListBuilt.Data = true;

         sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);

         sqlcontribution.CommitAuditTran(ref sqlconn);

         return DialogResult.OK;

      }
      /// <summary>
      /// Picks the contact's subscribed primary address, or the alternate only when no primary
      /// exists, and hands each non-empty one to ActionProcess_Contribution_Detail_CreateAddress
      /// with the contact and contribution ids. There is no suppression filter or duplicate removal
      /// in this path.
      /// </summary>
      public void ActionProcess_Contribution_Detail
      (
         ExtCore_SqlConn sqlconn,
         int intCampaignId,
         bool flgVerifyIntentStep)
      {
         string strEmail = "";
         string strEmail2 = "";

         strEmail = sqlvoter.GetSubscribedEmail_Primary();
         strEmail = strEmail.Trim();
         strEmail2 = sqlvoter.GetSubscribedEmail_Alternate();
         strEmail2 = strEmail2.Trim();

         // Primary wins: the alternate is dropped whenever a primary address is present, so at
         // most one address is created per contribution row.
         if (strEmail != "")
            strEmail2 = "";


         if (strEmail != "")
            ActionProcess_Contribution_Detail_CreateAddress(sqlconn, intCampaignId, strEmail,
                                                            sqlcontribution.ContactId.Data,
                                                            sqlcontribution.ContributionId.Data,
                                                            flgVerifyIntentStep);

         if (strEmail2 != "")
            ActionProcess_Contribution_Detail_CreateAddress(sqlconn, intCampaignId, strEmail2,
                                                            sqlcontribution.ContactId.Data,
                                                            sqlcontribution.ContributionId.Data,
                                                            flgVerifyIntentStep);

      }
      /// <summary>
      /// Adds an in-memory message row for a valid address. Outside the dry pass, it also queues a
      /// "contactId:contributionId-00-address" record and sends the queue every 100 records.
      /// </summary>
      public void ActionProcess_Contribution_Detail_CreateAddress
      (
         ExtCore_SqlConn sqlconn,
         int intCampaignId,
         string strEmail,
         int intVoterId,
         int intContributionId,
         bool flgVerifyIntentStep)
      {
         strEmail = strEmail.Trim();

         // Strings that ExtCore_Util.IsEmail rejects are silently skipped and not counted.
         if (!ExtCore_Util.IsEmail(context, strEmail)) return;

         //- Got to here, so prepare to create new message -----------------------------------


         sqlemailmessage.SqlInitialize();
         sqlemailmessage.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
         sqlemailmessage.AddressTo.Text = strEmail;
         sqlemailmessage.SetToDomain();
         sqlemailmessage.BulkMail.Data = true;
         sqlemailmessage.DateCreated.Data = DateTime.Now;
         sqlemailmessage.OutboundMail.Data = true;
         sqlemailmessage.SubmittedToHurricane.Data = false;
         sqlemailmessage.Subject.Text = "";
         sqlemailmessage.CampaignId.Data = intCampaignId;
         // Unlike the voter path, this always creates a data row, and VoterId is not set on it.
         sqlemailmessage.CreateDataRow();

         // During the dry pass the row is the only output. No batch string is built.
         if (flgVerifyIntentStep) return;

         String strEmailString;

         strEmailString = intVoterId.ToString();
         strEmailString += ":";
         strEmailString += intContributionId.ToString();
         strEmailString += "-";
         strEmailString += "0";
         strEmailString += "0";
         strEmailString += "-";

         // Commas separate records and dashes separate fields in the batch string, so both are
         // replaced by tokens inside the address.
         strEmail = strEmail.Replace(",", "[$comma$]");
         strEmail = strEmail.Replace("-", "[$dash$]");

         strEmailString += strEmail;

         if (SbEmailList.Length != 0) SbEmailList.Append(",");
         SbEmailList.Append(strEmailString);
         RecordsThisBlock++;

         // Full batch: the string is sent and the buffer cleared even if the call throws, then the
         // connection is checkpointed.
         if (RecordsThisBlock == 100)
         {
            try
            {
               TrlCore_SqlProc_CreateEmailAddressRecord.Call(context, sqlconn, intCampaignId,
                                                             SbEmailList.ToString());
            }
            finally
            {
               SbEmailList.Clear();
               RecordsThisBlock = 0;
            }

            // Checkpoint takes sqlconn by ref, so the connection used for later batches can differ
            // after this call.
            sqlemailmessage.Checkpoint(ref sqlconn);
         }



      }
      /// <summary>
      /// Chooses which of a voter's subscribed addresses to use. It applies the inactive-email
      /// bypass filter, then the primary/alternate option, and passes each surviving address to
      /// ActionProcess_Detail_CreateAddress.
      /// </summary>
      public void ActionProcess_Detail
      (
         ExtCore_SqlConn sqlconn,
         int intCampaignId,
         bool FlgDuplicates,
         int intMaxMessagesSinceLastOpen,
         bool flgVerifyIntentStep)
      {
         string strEmail = "";
         string strEmail2 = "";
         TrlCore_SqlTable_Committee sqlcommiteemaster = context.global.sqlcommitteeMaster;

         strEmail = sqlvoter.GetSubscribedEmail_Primary();
         strEmail = strEmail.Trim();

         // Bypass filter applies only when the committee suppresses inactive email, the contact
         // has not bypassed the open filter, and Bypass is chosen. Example: threshold 3 and 5
         // unopened messages since the last open blanks the address and adds 1 to IntSuppressed.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
         {
            if (sqlvoter.EmailBypassOpenFilter.Data == false)
            {
               if (ctlBypassSend.Checked)
               {
                  if (strEmail != "")
                  {
                     if (sqlvoter.UnopenedMessageCountSinceLastOpen.Data >= intMaxMessagesSinceLastOpen)
                     {
                        strEmail = "";
                        IntSuppressed++;
                     }
                  }
               }
            }
         }

         strEmail2 = sqlvoter.GetSubscribedEmail_Alternate();
         strEmail2 = strEmail2.Trim();

         // The same unopened count is compared again, so if the primary was suppressed the
         // alternate is too. The same voter can add 2 to IntSuppressed.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
         {
            if (sqlvoter.EmailBypassOpenFilter.Data == false)
            {
               if (ctlBypassSend.Checked)
               {
                  if (strEmail2 != "")
                  {
                     if (sqlvoter.UnopenedMessageCountSinceLastOpen.Data >= intMaxMessagesSinceLastOpen)
                     {
                        strEmail2 = "";
                        IntSuppressed++;
                     }
                  }
               }
            }
         }

         // First available: the alternate is used only when the primary is empty, including when
         // the primary was suppressed above (which here also empties the alternate).
         if (ctlSendFirstAvailable.Checked)
         {
            if (strEmail != "")
               strEmail2 = "";
         }

         // For Primary only and Alternate only, the other address is dropped. With Both, neither
         // is dropped and up to two messages are created.
         if (ctlSendPrimary.Checked)
            strEmail2 = "";

         if (ctlSendAlternate.Checked)
            strEmail = "";

         if (strEmail != "")
            ActionProcess_Detail_CreateAddress(sqlconn, intCampaignId, strEmail,
                                               sqlvoter.UnopenedMessageCountSinceLastOpen, sqlvoter.ContactId.Data
                                              ,FlgDuplicates, intMaxMessagesSinceLastOpen
                                              ,flgVerifyIntentStep);

         if (strEmail2 != "")
            ActionProcess_Detail_CreateAddress(sqlconn, intCampaignId, strEmail2,
                                               sqlvoter.UnopenedMessageCountSinceLastOpen, sqlvoter.ContactId.Data
                                              ,FlgDuplicates, intMaxMessagesSinceLastOpen
                                              ,flgVerifyIntentStep);

      }
      /// <summary>
      /// Validates the address, optionally skips duplicates, and fills a message row. The row
      /// carries either a confirmation request or a read-receipt flag. Outside the dry pass it
      /// queues a "voterId-NN-address" record and flushes the queue every 100.
      /// </summary>
      public void ActionProcess_Detail_CreateAddress
      (
         ExtCore_SqlConn sqlconn,
         int intCampaignId,
         string strEmail,
         ExtCore_DescInteger descintMessagesSinceLastOpen,
         int intVoterId,
         bool FlgDuplicates,
         int intMaxMessagesSinceLastOpen,
         bool flgVerifyIntentStep)
      {
         DataRowView[] dataRows;
         bool flgRequestConfirmation = false;
         TrlCore_SqlTable_Committee sqlcommiteemaster = context.global.sqlcommitteeMaster;

         strEmail = strEmail.Trim();

         // Strings that ExtCore_Util.IsEmail rejects are skipped without being counted anywhere.
         if (!ExtCore_Util.IsEmail(context, strEmail)) return;

         //- See if this address is a duplicate -------------------------------------

         if (ctlRemoveDuplicates.Checked)
         {
            // FindRows works on the view sorted by AddressTo, so this finds earlier rows with the
            // same address. It depends on those rows having been created via CreateDataRow below.
            dataRows = sqlemailmessage.dataview.FindRows(strEmail);

            if (dataRows.Length != 0)
            {
               // Duplicates are counted and dropped. The first occurrence of an address keeps the
               // message.
               IntDuplicateCount++;
               return;
            }
         }

         //- Got to here, so prepare to create new message -----------------------------------

         sqlemailmessage.SqlInitialize();
         sqlemailmessage.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
         sqlemailmessage.VoterId.Data = intVoterId;
         sqlemailmessage.AddressTo.Text = strEmail;
         sqlemailmessage.SetToDomain();
         sqlemailmessage.BulkMail.Data = true;
         sqlemailmessage.DateCreated.Data = DateTime.Now;
         sqlemailmessage.OutboundMail.Data = true;
         sqlemailmessage.SubmittedToHurricane.Data = false;
         sqlemailmessage.Subject.Text = "";
         sqlemailmessage.CampaignId.Data = intCampaignId;

         // Confirmation is requested under the same conditions as bypassing, except Request
         // confirmation is the chosen option. Example: threshold 3 and 3 unopened messages gives a
         // request, since the test is >=.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
         {
            if (!sqlvoter.EmailBypassOpenFilter.Data)
            {
               if (ctlRequestConfirmation.Checked)
               {
                  if (descintMessagesSinceLastOpen.Data >= intMaxMessagesSinceLastOpen)
                     flgRequestConfirmation = true;
               }

            }
         }

         // When no confirmation is requested, a read receipt is asked for once more than 10
         // messages are unopened. Example: with UnopenedMessagesLimit 8, a count of 6 passes the
         // second test because 6 > 5.
         if (flgRequestConfirmation)
         {
            sqlemailmessage.RequestConfirmation.Data = true;
            IntConfirmationRequests++;
         }
         else
         {
            if (descintMessagesSinceLastOpen.Data > 10)
               sqlemailmessage.RequestReadReceipt.Data = true;
            else
            {
               if (descintMessagesSinceLastOpen.Data > sqlcommiteemaster.UnopenedMessagesLimit.Data - 3)
                  sqlemailmessage.RequestReadReceipt.Data = true;
            }
         }

         // Both callers pass true here, so every accepted address becomes a row in the table the
         // duplicate check searches.
         if (FlgDuplicates)
            sqlemailmessage.CreateDataRow();

         // Dry pass ends here, leaving only the in-memory row that feeds the recipient count.
         if (flgVerifyIntentStep) return;

         String strEmailString;

         strEmailString = intVoterId.ToString();
         strEmailString += "-";
         if (sqlemailmessage.RequestConfirmation.Data)
            strEmailString += "1";
         else
            strEmailString += "0";

         if (sqlemailmessage.RequestConfirmation.Data)
            strEmailString += "1";
         else
            strEmailString += "0";

         strEmailString += "-";

         // Tokens replace commas and dashes in the address because those characters delimit
         // records and fields in the batch string.
         strEmail = strEmail.Replace(",", "[$comma$]");
         strEmail = strEmail.Replace("-", "[$dash$]");

         strEmailString += strEmail;

         if (SbEmailList.Length != 0) SbEmailList.Append(",");
         SbEmailList.Append(strEmailString);
         RecordsThisBlock++;

         // At 100 queued records, the batch is sent and cleared in a finally block, then the
         // connection is checkpointed before the next record.
         if (RecordsThisBlock == 100)
         {
            try
            {
               TrlCore_SqlProc_CreateEmailAddressRecord.Call(context, sqlconn, intCampaignId,
                                                             SbEmailList.ToString());
            }
            finally
            {
               SbEmailList.Clear();
               RecordsThisBlock = 0;
            }

            sqlemailmessage.Checkpoint(ref sqlconn);
         }

      }
      /// <summary>
      /// Contribution mode takes priority over the voter list. Having neither table is an error.
      /// </summary>
      public int GetRecipientCount_List()
      {
         if (sqlcontribution != null) return GetRecipientCount_List_Contribution();
         if (sqlvoter != null) return GetRecipientCount_List_Voter();
         throw new ExtCore_Exception(null);
      }
      /// <summary>
      /// Counts included contribution rows whose joined contact has at least one mailable address.
      /// Each row counts once even if both of its addresses qualify.
      /// </summary>
      public int GetRecipientCount_List_Contribution()
      {
         int intCount = 0;
         int i;

         sqlcontribution.EnsureDataPresentOpen();
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailAddress);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailAwaitingOptInConfirmation);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailBounced);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailEnabled);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailImportedAwaitingOptInConf);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailImportedDoNotMail);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailListFlag);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.AltEmailUnsubscribed);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailAddress);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailAwaitingOptInConfirmation);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailBounced);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailBypassOpenFilter);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailEnabled);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailImportedAwaitingOptInConf);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailImportedDoNotMail);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailListFlag);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailReportedAsAbuse);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.EmailUnsubscribed);
         sqlcontribution.EnsureSelected(sqlcontribution.sqlvoter.UnopenedMessageCountSinceLastOpen);
         sqlcontribution.EnsureDataPresentClose();

         // This local shadows the sqlvoter field so the eligibility check reads the voter table
         // attached to the contributions.
         TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;

         for (i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
         {
            // A non-zero GetData result is treated as a failed read, and that row is left out of
            // the count.
            if (sqlcontribution.GetData(i) != 0) continue;

            if (!sqlcontribution.RowIncluded) continue;

            if (GetRecipientCount_List_IsVoterEmailable(sqlvoter)) intCount++;
         }


         return intCount;
      }
      /// <summary>
      /// Same count as the contribution version, but over every row of the current voter table.
      /// </summary>
      public int GetRecipientCount_List_Voter()
      {
         int intCount = 0;
         int i;

         sqlvoter.EnsureDataPresentOpen();
         sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailBounced);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailEnabled);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedAwaitingOptInConf);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
         sqlvoter.EnsureSelected(sqlvoter.AltEmailUnsubscribed);
         sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
         sqlvoter.EnsureSelected(sqlvoter.EmailAwaitingOptInConfirmation);
         sqlvoter.EnsureSelected(sqlvoter.EmailBounced);
         sqlvoter.EnsureSelected(sqlvoter.EmailBypassOpenFilter);
         sqlvoter.EnsureSelected(sqlvoter.EmailEnabled);
         sqlvoter.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
         sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
         sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
         sqlvoter.EnsureSelected(sqlvoter.EmailReportedAsAbuse);
         sqlvoter.EnsureSelected(sqlvoter.EmailUnsubscribed);
         sqlvoter.EnsureSelected(sqlvoter.UnopenedMessageCountSinceLastOpen);
         sqlvoter.EnsureDataPresentClose();

         for (i = 0; i < sqlvoter.dtable.Rows.Count; i++)
         {
            if (sqlvoter.GetData(i) != 0) continue;
            if (!sqlvoter.RowIncluded) continue;
            if (GetRecipientCount_List_IsVoterEmailable(sqlvoter)) intCount++;
         }

         return intCount;
      }

      /// <summary>
      /// A contact qualifies when either address is present, on the list, enabled, and not
      /// unsubscribed, bounced, awaiting opt-in, imported as do-not-mail, or reported as abuse.
      /// With Bypass chosen, an unopened count at or above the threshold excludes the contact.
      /// </summary>
      public Boolean GetRecipientCount_List_IsVoterEmailable(TrlCore_SqlTable_Voter sqlvoter)
      {
         if ((sqlvoter.EmailAddress.Text != "" && sqlvoter.EmailListFlag.Data && !sqlvoter.EmailUnsubscribed.Data
              && !sqlvoter.EmailAwaitingOptInConfirmation.Data && !sqlvoter.EmailBounced.Data
              && sqlvoter.EmailEnabled.Data && !sqlvoter.EmailImportedAwaitingOptInConf.Data
              && !sqlvoter.EmailImportedDoNotMail.Data && !sqlvoter.EmailReportedAsAbuse.Data)
             || (sqlvoter.AltEmailAddress.Text != "" && sqlvoter.AltEmailListFlag.Data && !sqlvoter.AltEmailUnsubscribed.Data
              && !sqlvoter.AltEmailAwaitingOptInConfirmation.Data && !sqlvoter.AltEmailBounced.Data
              && sqlvoter.AltEmailEnabled.Data && !sqlvoter.AltEmailImportedAwaitingOptInConf.Data
              && !sqlvoter.AltEmailImportedDoNotMail.Data && !sqlvoter.EmailReportedAsAbuse.Data))
         {
            if (ctlBypassSend.Checked)
            {
               if (sqlvoter.UnopenedMessageCountSinceLastOpen.Data >= ctlSuppressThreshold.GetId()) return false;
            }

            return true;
         }

         return false;
      }
      /// <summary>
      /// Returns the threshold only when Bypass is chosen and 0 otherwise. The value is passed to
      /// GetEmailRecipientCount for the database-wide estimates.
      /// </summary>
      public int GetSuppressionThreshold()
      {
         int intThreshold = 0;

         if (ctlBypassSend.Checked)
            intThreshold = ctlSuppressThreshold.GetId();

         return intThreshold;
      }
      /// <summary>
      /// Details view shows the name and Created columns; List view shows only names.
      /// </summary>
      public void OnCheckChanged_Details(object sender, EventArgs evArgs)
      {
         if (ctlDetails.Checked)
            ctlCampaigns.View = View.Details;
         else
            ctlCampaigns.View = View.List;
      }
      /// <summary>
      /// Pairs the subscribed and not-subscribed boxes through EnsureOneOfTwoChecked.
      /// </summary>
      public void OnChecked_NotSubscribed(object sender, EventArgs evArgs)
      {
         ctlNotSubscribed.EnsureOneOfTwoChecked(ctlSubscribed);
      }
      public void OnChecked_Subscribed(object sender, EventArgs evArgs)
      {
         ctlSubscribed.EnsureOneOfTwoChecked(ctlNotSubscribed);
      }
      /// <summary>
      /// The favorite combo is cleared and disabled for non-favorite sources before the estimate is
      /// recomputed.
      /// </summary>
      protected void OnClick_SendToCurrentList(object sender, EventArgs evArgs)
      {
         ctlFavorite.SelectedIndex = -1;
         ctlFavorite.Enabled = false;
         SetRecipientCount();
      }
      protected void OnClick_SendToEveryone(object sender, EventArgs evArgs)
      {
         ctlFavorite.SelectedIndex = -1;
         ctlFavorite.Enabled = false;
         SetRecipientCount();
      }
      /// <summary>
      /// Until a favorite is picked, SetRecipientCount shows 0.
      /// </summary>
      protected void OnClick_SendToFavorite(object sender, EventArgs evArgs)
      {
         ctlFavorite.Enabled = true;
         SetRecipientCount();
      }
      //-------------------------------------------------------------------------
      public void OnClickDelete(object sender, EventArgs evArgs)
      {
         // Removes the selected campaign after confirmation. A production campaign cannot be
         // removed once its Status is 2, and its test campaigns are removed first, all in one
         // audit transaction.
         TrlCore_SqlTable_EmailCampaign sqlcampaign = new TrlCore_SqlTable_EmailCampaign(context);
         TrlCore_SqlTable_EmailCampaign sqlchildcampaign = new TrlCore_SqlTable_EmailCampaign(context);
         ListViewItem listviewitem;
         ExtCore_SqlConn sqlconn = null;
         int i;
         int intId;
         int rowcount;

         listviewitem = ctlCampaigns.GetItem();
         if (listviewitem == null) return;

         DialogResult dressult;
         string strWhat;

         // The Tag was set to the EmailCampaignId in PrepareControls_Campaigns_Detail.
         intId = (int)listviewitem.Tag;

         // Read the campaign to delete

         sqlcampaign.SelectColumn(sqlcampaign.EmailCampaignId);
         sqlcampaign.SelectColumn(sqlcampaign.Status);
         sqlcampaign.SelectColumn(sqlcampaign.TestRun);

         // As with the name lookup, a non-zero return is treated as "not found", meaning the
         // campaign no longer exists.
         rowcount = sqlcampaign.SqlReadConditional(null, intId);
         if (rowcount != 0)
         {
            ExtDesk_Util.DisplayError("E-Mail campaign \"" + listviewitem.Text + "\" appears to have already been deleted.");
            return;
         }

         // See if the campaign might be too far along to delete -----

         if (!sqlcampaign.TestRun.Data)
         {
            // Only production campaigns are blocked by Status 2. Test runs can always be deleted.
            if (sqlcampaign.Status.Data == 2)
            {
               ExtDesk_Util.DisplayError("E-Mail campaign \"" + listviewitem.Text + "\" has already been sent and therefore cannot be deleted.");
               return;
            }
         }


         //- Request verification of intent ---------------

         dressult = ExtDesk_MessageBox.VerifyIntent(this, "E-Mail campaign \"" + listviewitem.Text + "\" will be deleted.  Do you wish to proceed?");
         // Only Cancel stops the delete; any other result from VerifyIntent proceeds.
         if (dressult == DialogResult.Cancel) return;

         strWhat = "Delete E-Mail Campaign: " + listviewitem.Text + " [" + intId.ToString() + "]";
         
         //- Delete resident table --------------------------------

         sqlcampaign.BeginAuditTran(ref sqlconn, 42304, intId, strWhat);

         // Test campaigns point to their production campaign through ProductionCampaignId. They
         // are loaded and deleted inside the same transaction before the parent.
         if (!sqlcampaign.TestRun.Data)
         {
            //- Read all test campaigns ----------------------

            sqlchildcampaign = new TrlCore_SqlTable_EmailCampaign(context);
            sqlchildcampaign.SelectColumn(sqlchildcampaign.EmailCampaignId);
            sqlchildcampaign.AltWhere(sqlchildcampaign.ProductionCampaignId, "=", intId);

            sqlchildcampaign.SqlLoad(sqlconn);

            //- Delete all test campaigns first ---------------

            for (i = 0; i < sqlchildcampaign.dtable.Rows.Count; i++)
            {
               sqlchildcampaign.GetData(i);
               sqlchildcampaign.DeleteIncludingSubsidiaryTables(sqlconn);
            }
         }

         // DeleteIncludingSubsidiaryTables also removes the campaign's dependent rows, within the
         // open transaction.
         sqlcampaign.DeleteIncludingSubsidiaryTables(sqlconn);

         //- Close --------------------

         sqlcampaign.CommitAuditTran(ref sqlconn);

         // The list item is removed only after the commit has returned.
         ctlCampaigns.Items.Remove(listviewitem);
      }
      void OnClickKBOpenFilter(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
      {
         string strPage = "https://www.kb-help.example/kb/?action=view&kb=127&cat=1";

         // Process.Start hands the help page address to the shell's default handler.
         Process.Start(strPage);

      }
      //-------------------------------------------------------------------------
      public void OnClickRename(object sender, EventArgs evArgs)
      {
         ListViewItem listviewitem;
         TrlDesk_Compact_Email_Rename dialog;

         listviewitem = ctlCampaigns.GetItem();
         if (listviewitem == null) return;

         // The rename dialog receives the list item itself so it can work on the selected
         // campaign, and its resources are freed after the modal call returns.
         dialog = new TrlDesk_Compact_Email_Rename(context, this);
         dialog.ListViewItem = listviewitem;
         dialog.LaunchAsModalDialog();

         dialog.FreeResources();
      }
      public void OnSelectedIndexChanged_Campaign(object sender, EventArgs eventargs)
      {
         if (ctlCampaigns.SelectedItems.Count == 0) return;

         ListViewItem listviewitem = ctlCampaigns.SelectedItems[0];

         ListViewItem.ListViewSubItem subItem = listviewitem.SubItems[0];

         // Copies the chosen campaign's name into the name box. Submitting it unchanged fails the
         // duplicate-name check in ActionProcess.
         ctlCampaignName.Text = subItem.Text;
      }
      public void OnSelectedIndexChanged_Favorite(object sender, EventArgs eventargs)
      {
         SetRecipientCount();
      }

      public void OnSelectedIndexChanged_Threshold(object sender, EventArgs eventargs)
      {
         SetRecipientCount();
      }
      public void OnVisibleChanged(object sender, EventArgs evArgs)
      {
         // Scrolls the campaign list so its last item is visible.
         if (ctlCampaigns.Items.Count != 0)
            ctlCampaigns.EnsureVisible(ctlCampaigns.Items.Count - 1);
      }
      //-------------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         ExtDesk_GroupBox groupBox, groupBox2;
         ExtDesk_GroupPanel groupPanel;
         TrlCore_SqlTable_Committee sqlcommiteemaster = context.global.sqlcommitteeMaster;
         ImageList imageList = new ImageList();
         int i;
         int intHeight;
         ExtDesk_LinkLabel linkLabel = null;

         // The master committee is refreshed first because its SuppressInactiveEmail, limit, and
         // default settings decide which controls are built below.
         context.global.RefreshMasterCommittee(null);

         this.Text = " Create a New E-Mail Campaign";

         // This frame

         groupPanel = layout.OpenGroupPanel("E-Mail Campaign", ExtDesk_Icon.mail_folder24, 580, 220);

         layout.y += 5;
         ctlCampaignName = layout.CreateTextBox("Name", 60, 450, 255);
         ctlCampaignName.AnchorAllButBottom();

         layout.y += 5;

         // Campaign list: single selection, full-row, sortable. Its items are filled by
         // PrepareControls_Campaigns before the selection handler is registered.
         ctlCampaigns = layout.CreateListView(515, 140);
         ctlCampaigns.AnchorAllSides();
         ctlCampaigns.FullRowSelect = true;
         ctlCampaigns.HideSelection = false;
         ctlCampaigns.AllowColumnReorder = true;
         ctlCampaigns.MultiSelect = false;


         ctlCampaigns.Name = "listviewCampaigns";
         ctlCampaigns.TabIndex = 0;
         ctlCampaigns.View = View.List;
         ctlCampaigns.Scrollable = true;
         ctlCampaigns.PrepareSorting();
         ctlCampaigns.GridLines = true;

         ctlCampaigns.AddHeader("Campaign Name", 400);
         ctlCampaigns.AddHeader("Created", 80);

         imageList.Images.Add(ExtDesk_Icon.mail_folder16);
         ctlCampaigns.SmallImageList = imageList;

         PrepareControls_Campaigns();

         ctlCampaigns.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Campaign);

         layout.NewLine();

         ctlDetails = layout.CreateCheckBox("Details");
         ctlDetails.AnchorBottomLeft();
         ctlDetails.Checked = true;
         // The view is set directly because the Details handler is registered only after Checked
         // is set to true.
         ctlCampaigns.View = View.Details;
         ctlDetails.RegisterCheckedChanged(OnCheckChanged_Details);

         layout.CloseGroupPanel();
         groupPanel.HeaderOnly = true;
         groupPanel.AnchorAllSides();

         // Send to Group

         groupPanel = layout.OpenGroupPanel("Send To", ExtDesk_Icon.mail_server24, 625, 175);

         layout.y += 5;

         layout.OpenSection();
         layout.OpenColumn();

         groupBox = layout.OpenGroup(context.global.VoterTitlePlural);

         // The three "Send To" radio buttons are mutually exclusive. Which one is checked drives
         // ActionProcess, Validate and SetRecipientCount.
         ctlSendToCurrentList = layout.CreateRadioButton("Everyone included in current list", 250);

         layout.y -= 4;
         ctlSendToEveryone = layout.CreateRadioButton("Everyone in database", 250);

         layout.y -= 4;
         ctlSendToFavorite = layout.CreateRadioButton("Everyone in search favorite:", 250);

         layout.x += 20;
         ctlFavorite = layout.CreateComboBox(null, 250, 255);

         layout.CloseGroup();
         layout.CloseColumn();
         layout.OpenColumn();

         groupBox2 = layout.OpenGroup("Email Addresses");

         ctlSendPrimary = layout.CreateRadioButton("Primary email", 250, true);

         layout.y -= 5;
         ctlSendAlternate = layout.CreateRadioButton("Alternate email", 250, true);

         layout.y -= 5;
         ctlSendFirstAvailable = layout.CreateRadioButton("Primary email if available, otherwise alternate", 250, true);

         layout.y -= 5;
         ctlSendBoth = layout.CreateRadioButton("Both primary and alternate email addresses", 250, true);
         // Both primary and alternate is the default address option.
         ctlSendBoth.Checked = true;

         layout.CloseGroup();
         layout.CloseColumn();
         layout.CloseSection();

         layout.OpenSection();

         layout.CreateLabel("Your email will be sent to approximately ", 205);

         ctlRecipientCount = layout.CreateIntegerBox(null, 60, false);
         ctlRecipientCount.ReadOnly = true;
         layout.CreateLabel("recipients.", 100);

         layout.CloseSection();

         layout.CloseGroupPanel();
         groupPanel.HeaderOnly = true;
         groupPanel.AnchorAllButTop();

         // Aligns the two group boxes so the section lines up.
         layout.SyncHeights(groupBox, groupBox2);

         PrepareControls_Favorites();

         // Exclude/Confirm

         intHeight = 80;
         // The exclude/confirm panel is taller only when the inactive-email controls are added.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
            intHeight = 185;

         groupPanel = layout.OpenGroupPanel("Exclude/Confirm", ExtDesk_Icon.news_item24, 580, intHeight);

         layout.y += 5;

         // ctlSuppressThreshold, ctlBypassSend, ctlRequestConfirmation and the help link exist
         // only inside this branch.
         if (sqlcommiteemaster.SuppressInactiveEmail.Data)
         {
            layout.y += 2;
            layout.CreateLabel("For those addresses to which", 152, false);
            ctlSuppressThreshold = layout.CreateComboBox(null, 50, 3, false);
            ctlSuppressThreshold.Top -= 4;
            layout.x += 4;
            layout.CreateLabel(" or more messages have been sent since the ", 250, true);

            layout.y -= 5;
            layout.CreateLabel("last registered open:", 140, true);

            layout.y += 2;
            layout.x += 30;
            ctlBypassSend = layout.CreateRadioButton("Bypass sending the e-mail message.", 200);

            layout.y -= 9;
            layout.x += 30;
            ctlRequestConfirmation =
               layout.CreateRadioButton(
                  "Send the e-mail message, but include a request for confirmation of interest in continuing to receive e-mail.  (Further e-mail will await a response to this request.)",
                  460);
            ctlRequestConfirmation.Height += 20;
            // Request confirmation cannot be chosen unless the committee's confirmation feature is
            // active.
            if (!sqlcommiteemaster.EmailConfirmationFeatureActive.Data) ctlRequestConfirmation.Enabled = false;

            layout.y += 20;

            layout.x += 30;

            linkLabel = layout.CreateLinkLabel("Click here for a detailed explanation of this feature.", 300,
                                               OnClickKBOpenFilter);

            layout.NewLine();

            // Inclusive loop: a limit of 8 produces the 9 choices 0 through 8.
            for (i = 0; i <= sqlcommiteemaster.UnopenedMessagesLimit.Data; i++)
            {
               ctlSuppressThreshold.Add(i.ToString(), i);
            }

            // Preselects the smaller of the committee default and the limit, so a default above
            // the limit falls back to the limit.
            ctlSuppressThreshold.SetIndex_Id(
               ExtCore_Int32.GetMinimum(context, sqlcommiteemaster.UnopenedMessagesDefault.Data,
                                        sqlcommiteemaster.UnopenedMessagesLimit.Data));
            ctlBypassSend.Checked = true;
         }

         layout.NewHalfLine();
         ctlRemoveDuplicates = layout.CreateCheckBox("Remove Duplicates (not recommended for personalized emails)", 375,
                                                     true);
         // Duplicate removal starts enabled. Contribution mode later turns it off and disables it.
         ctlRemoveDuplicates.Checked = true;

         layout.CloseGroupPanel();
         groupPanel.HeaderOnly = true;
         groupPanel.AnchorAllButTop();

         PrepareControls_ContextMenu();

         layout.Initializing = false;

         ctlCampaignName.TabIndex = 0;

         // Voter mode: "current list" is available only when a voter table is present, and is
         // preselected only when that table has rows.
         if (sqlcontribution == null)
         {
            if (sqlvoter == null)
               ctlSendToCurrentList.Enabled = false;
            else
            {
               if (sqlvoter.dtable.Rows.Count != 0)
                  ctlSendToCurrentList.Checked = true;

               ctlSendToCurrentList.RegisterClick(OnClick_SendToCurrentList);
               ctlRecipientCount.Data = GetRecipientCount_List();
            }

            ctlSendToEveryone.RegisterClick(OnClick_SendToEveryone);
            ctlSendToFavorite.RegisterClick(OnClick_SendToFavorite);
         }
         else
         {
            // Contribution mode fixes the options the contribution path assumes: current list,
            // first available address, no suppression, and no duplicate removal.
            ctlSendToCurrentList.Checked = true;
            ctlSendToCurrentList.Enabled = false;
            ctlSendToEveryone.Enabled = false;
            ctlSendToFavorite.Enabled = false;

            ctlSendFirstAvailable.Checked = true;
            ctlSendPrimary.Enabled = false;
            ctlSendAlternate.Enabled = false;
            ctlSendFirstAvailable.Enabled = false;
            ctlSendBoth.Enabled = false;

            if (sqlcommiteemaster.SuppressInactiveEmail.Data)
            {
               ctlSuppressThreshold.Text = "";
               ctlSuppressThreshold.Enabled = false;
               ctlBypassSend.Checked = false;
               ctlBypassSend.Enabled = false;
               ctlRequestConfirmation.Checked = false;
               ctlRequestConfirmation.Enabled = false;
               linkLabel.Enabled = false;
            }

            ctlRemoveDuplicates.Checked = false;
            ctlRemoveDuplicates.Enabled = false;

            // The estimate here comes from GetRecipientCount_List_Contribution.
            ctlRecipientCount.Data = GetRecipientCount_List();

         }

         // Registered last so the initial selections made above do not trigger SetRecipientCount.
         ctlFavorite.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Favorite);
         ctlSuppressThreshold.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Threshold);
      }
      /// <summary>
      /// Loads the committee's non-test campaigns into the list. When the user's CommitteeId is
      /// null, campaigns of every committee are shown.
      /// </summary>
      public void PrepareControls_Campaigns()
      {
         TrlCore_SqlTable_EmailCampaign sqlEmailCampaign = new TrlCore_SqlTable_EmailCampaign(context);

         sqlEmailCampaign.SelectColumn(sqlEmailCampaign.EmailCampaignId);
         sqlEmailCampaign.SelectColumn(sqlEmailCampaign.CampaignName);
         sqlEmailCampaign.SelectColumn(sqlEmailCampaign.DateCreated);

         sqlEmailCampaign.strOrder = "CL042306";
         sqlEmailCampaign.AltWhere(sqlEmailCampaign.TestRun, "=", false);

         if (!context.global.sqluserLogon.CommitteeId.NullValue)
            sqlEmailCampaign.AltWhereAnd(sqlEmailCampaign.CommitteeId, "=", context.global.sqluserLogon.CommitteeId.Data);

         sqlEmailCampaign.SqlLoad(null);

         string strDate;

         for (int i = 0; i < sqlEmailCampaign.dtable.Rows.Count; i++)
         {
            sqlEmailCampaign.GetData(i);
            strDate = sqlEmailCampaign.DateCreated.Text;

            PrepareControls_Campaigns_Detail(sqlEmailCampaign.CampaignName.Text, strDate,
                                             sqlEmailCampaign.EmailCampaignId.Data);
         }
      }
      public void PrepareControls_Campaigns_Detail(string strText, string strDate, int intId)
      {
         // ImageIndex 0 is the mail folder icon, and the second column shows the created date
         // text.
         ListViewItem anitem = new ListViewItem("");
         anitem.ImageIndex = 0;
         anitem.Text = strText;
         anitem.SubItems.Add(strDate);

         anitem.Tag = intId;

         ctlCampaigns.Items.Add(anitem);
         ctlCampaigns.Refresh();
      }
      public void PrepareControls_ContextMenu()
      {
         ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
         ImageList imagelist = new ImageList();

         ctlCampaigns.SetContextMenuStrip(contextmenustrip);

         // Image order matters: menu item 0 (Delete) and 1 (Rename) pick their icons by these
         // indexes.
         imagelist.Images.Add(ExtDesk_Icon.delete_x16);
         imagelist.Images.Add(ExtDesk_Icon.mail_folder16);

         contextmenustrip.ImageList = imagelist;

         contextmenustrip.CreateMenuItem(0, "Delete", null, OnClickDelete);
         contextmenustrip.CreateMenuItem(1, "Rename", null, OnClickRename);
      }
      public void PrepareControls_Favorites()
      {
         int intRow;
         ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);

         sqlfavoritesearch.SelectColumn(sqlfavoritesearch.FavoriteSearchId);
         sqlfavoritesearch.SelectColumn(sqlfavoritesearch.Name);
         sqlfavoritesearch.SetOrder(sqlfavoritesearch.Name, sqlfavoritesearch.FavoriteSearchId);

         // Only favorites whose SearchTableId matches this value are offered, ordered by name and
         // then id.
         sqlfavoritesearch.AltWhere(sqlfavoritesearch.SearchTableId, "=", 5498);
         sqlfavoritesearch.SqlLoad(null);

         for (intRow = 0; intRow < sqlfavoritesearch.dtable.Rows.Count; intRow++)
         {
            sqlfavoritesearch.GetData(intRow);
            ctlFavorite.Add(sqlfavoritesearch.Name.Text, sqlfavoritesearch.FavoriteSearchId.Data);
         }
         
         ctlFavorite.AutoSizeDropDownWidth();
         // Disabled until OnClick_SendToFavorite enables it.
         ctlFavorite.Enabled = false;
      }
      /// <summary>
      /// Recomputes the shown estimate from whichever "Send To" option is checked. It throws when
      /// none is checked.
      /// </summary>
      public void SetRecipientCount()
      {
         if (ctlSendToCurrentList.Checked)
            ctlRecipientCount.Data = GetRecipientCount_List();
         else if (ctlSendToEveryone.Checked)
            ctlRecipientCount.Data = TrlCore_SqlTable_Voter.GetEmailRecipientCount(context, 0,
                                                                                   GetSuppressionThreshold());
         else if (ctlSendToFavorite.Checked)
         {
            // SelectedIndex -1 means no favorite is chosen, so the estimate is 0 rather than a
            // database count.
            if (ctlFavorite.SelectedIndex == -1) ctlRecipientCount.Data = 0;
            else
               ctlRecipientCount.Data = TrlCore_SqlTable_Voter.GetEmailRecipientCount(context, ctlFavorite.GetId(),
                                                                                      GetSuppressionThreshold());
         }
         else throw new ExtCore_Exception(null);
      }

      /// <summary>
      /// Returns 1 after showing an error, or 0 when a "Send To" option is set and, for favorites,
      /// a favorite is chosen.
      /// </summary>
      public int Validate()
      {
         if (!ctlSendToCurrentList.Checked && !ctlSendToEveryone.Checked && !ctlSendToFavorite.Checked)
         {
            ExtDesk_Util.DisplayError("Please select one of the \"Send to\" options.");
            return 1;
         }

         if (ctlSendToFavorite.Checked)
         {
            if (ctlFavorite.SelectedIndex == -1)
            {
               ExtDesk_Util.DisplayError("Please select a search favorite.");
               return 1;
            }
         }

         return 0;
      }
      /// <summary>
      /// No parameter checks are needed; the override is deliberately empty.
      /// </summary>
      public override void VerifyParameters()
      {
      }
   }
   
}
