using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Net.Mail;
using System.Diagnostics;

using TrlCore;
using ExtCore;
using ExtCore.Extension;
using ExtDeskNet;

namespace TrlDeskNet
   {
   // EMAIL - CAMPAIGN - COMPOSER
   public class TrlDesk_Card_Email_Writer_Mass : TrlDesk_Card_Email_Writer
      {
      public ExtDesk_Button ctlSchedule;
      public ExtDesk_Button ctlSkipTest;
      public ExtDesk_Button ctlSaveAndContinue;
      public bool SocialMediaSupport;
      public ExtDesk_Button ctlTest;

      const int WindowPreferenceVersion = 1;
      const int EmailWriterWindowID = 52022;

      public bool ErrCanceled = false;
      public bool TemplateTextRestored = false;
      public bool TestSkipped = false;

      int CampaignID = 0;
      public int MessagesFailedCount = 0;
      int MsgCount = 0;   // messages count processing
      int MsgTotal = 0;   // total messages to send
      ExtCore_ArrayList ArraylistTuplesxxx { get; set; }

      ExtDesk_Compact_Progress FrmProgress  { get; set; }

      ExtDesk_ToolStripButton ctlFacebook;
      ExtDesk_ToolStripButton ctlLinkedIn;
      ExtDesk_ToolStripButton ctlGooglePlus;
      ExtDesk_ToolStripButton ctlTwitter;
      ExtDesk_ToolStripButton ctlPrevious;
      ExtDesk_ToolStripButton ctlResults;
      ExtDesk_ToolStripLabel ctlCampaignName;
      ExtDesk_ToolStripMenuItem MenuitemInsertTemplate;
      ExtDesk_ToolStripMenuItem MenuitemInsertSybeTroTemplate;
      ExtDesk_ToolStripMenuItem MenuitemSave;
      ExtDesk_ToolStripMenuItem MenuitemSaveAs;

      DateTime DatetimeLast;
      DateTime DatetimeNow;

      public int ThreadCount = 0;

      TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
      TrlCore_SqlTable_EmailDataMerge sqlemaildatamerge;
      TrlCore_SqlTable_EmailMessage sqlemailmessage;

      string EmailForwardURL = "";
      string EmailUnsubscibeURL = "";

      public string HTMLTextBeforeUpdating = null;
      public string TextBeforeUpdating = null;

      // CAMPAIGN -- INIT

      public TrlDesk_Card_Email_Writer_Mass(TrlCore_Context context, ExtDesk_Form formCreator)
         : base(context, formCreator)
         {
         sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);

         WindowId = EmailWriterWindowID;
         base.WindowPreferenceVersion = TrlDesk_Card_Email_Writer_Mass.WindowPreferenceVersion;

         ShowDataMerge = false;

         TreeNodeImage = ExtDesk_Icon.mail_item16;

         } // TrlDesk_Card_Email_Writer_Mass


      // UTIL -- ACTION BUTTON

      public override async Task<int> ActionCancel()
         {
         if ( EditorActive == true )
            {
            if ( await UpdatesOccurred() == true )
               {
               DialogResult ctlDialogResult = ExtDesk_MessageBox.VerifyIntent(this, "Any updates to message content will be discarded.  Do you wish to proceed?");
               if ( ctlDialogResult == DialogResult.Cancel )
                  return 0;
               // if
               } // if
            } // if

         OnFormClosing_Cleanup();

         ReturnToParentForm(DialogResult.OK);

         return 0;

         } // ActionCancel

      public override async Task<int> ActionFilterContent()
         {
         if ( ctlFilterContent.Checked == true )
            {
            string strMessage;
            strMessage = "Content will be filtered and/or adjusted to conform with standards and supported features of the HTML email editor.  ";
            strMessage += "This may produce unexpected results, so as a precaution a copy of the content will be saved prior to this action, ";
            strMessage += "allowing you to restore content if necessary (see the 'Saved Copies' button).";
            DialogResult dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            if (dialogResult != DialogResult.OK)
               {
               ctlFilterContent.Checked = false;
               return 0;
               } // if
            ctlFilterContent.Checked = false;
            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToFilterContent);
            ctlFilterContent.Checked = true;
            await GetEditorAsync();
            } // if
         else
            {
            string strMessage;

            strMessage = "By setting content filtering off, the HTML email editor will bypass normal filtering and adjusting of content intended to standardize content and optimize the editing experience.  ";
            strMessage += "Where content has been created with a previous editor or from an external source, it may be necessary to set content filtering off in order to maintain existing formatting.";
            DialogResult dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            if (dialogResult != DialogResult.OK)
               {
               ctlFilterContent.Checked = true;
               return 0;
               } // if

            } // else

         return 0;

         } // ActionFilterContent

      public override async Task<int> ActionSave()
         {
         NewProgressOpen(10);                                                                                                                    // prepare a progress bar of N columns
         NewProgressStep("Saving email campaign...");                                                                                                            // step on progress bar
         try
            {
            if (await UpdatesOccurred() == true)
               await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.Save);
            ctlWebBrowserEditor.Modified = false;
            } // try
         catch (Exception)
            {
            throw;
            } // catch
         finally
            {
            NewProgressClose();
            } // finally

         return 0;

         } // ActionSave

      public override async Task<int> ActionSaveAndContinue()  // save and continue on to HTML settings page
         {
         string strBody = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
         if ( strBody == null ) strBody = "<BODY contentEditable=true></BODY>";

         DialogResult ctlDialogResult;

         if (HTMLTextBeforeUpdating != null)
            { 
            if (strBody != HTMLTextBeforeUpdating)
               {
               if (ctlText.Modified == false)
                  { 
                  ctlDialogResult = ExtDesk_MessageBox.VerifyIntent(this, "The text version (as well as the normal HTML version) of a message was restored during the Insert Template operation.  You have since updated the normal HTML version, but have not updated the text version.  You may want to do so before sending this message, as the text version may be inconsistent with the normal HTML version.  Press OK if you'd like to proceed with sending this message.  Press Cancel if you'd like to cancel the Send operation so that you can update the Text version.");
                  if (ctlDialogResult != DialogResult.OK)
                     return 0;
                  } // if
               } // if
            } // if

         if (await ActionSend_Check() == true)
            return 0;

         TrlDesk_Compact_Email_SendMailMaker ctlFormEmailSendMailMaker = new TrlDesk_Compact_Email_SendMailMaker(context, this);
         ctlFormEmailSendMailMaker.Prepare();

         ctlDialogResult = ctlFormEmailSendMailMaker.LaunchAsModalDialog();

         try
            {
            if (ctlDialogResult != DialogResult.OK)
               return 0;

            if (ctlFormEmailSendMailMaker.ctlSendTestNow.Checked == true)
               {
               await ActionSaveAndContinue_SendTestCampaign();
               } // if
            else if (ctlFormEmailSendMailMaker.ctlSchedule.Checked == true)
               {
               await ActionSend_Schedule((DateTime)ctlFormEmailSendMailMaker.ctlScheduleDate.Value);
               } // if
            else if (ctlFormEmailSendMailMaker.ctlSendNow.Checked == true)
               {
               await ActionSend_Server_DirectIIS();
               } // if
            else
               throw new ExtCore_Exception();

            string strShareLink;
            string strUrlEncoded;

            string strSessionId;
            strSessionId = ExtCore_WebUtils.SetEncryptedValueIdPlusTime(context, sqlemailcampaign.EmailCampaignId.Data, System.DateTime.Now);

            strShareLink = "https://www.campaignmailhost.example/" + sqlemailcampaign.sqldatabase.DatabaseNameProperty.Trim() + "/eviewer.aspx?cid=" + strSessionId;
            strUrlEncoded = System.Web.HttpUtility.UrlEncode(strShareLink);

            if (ctlFormEmailSendMailMaker.ctlCheckBoxFaceBook.Checked == true)
               {
               System.Diagnostics.Process.Start("iexplore.exe", "https://www.facebook.com/sharer/sharer.php?u=" + strUrlEncoded);
               System.Threading.Thread.Sleep(1500);
               } // FaceBook

            if (ctlFormEmailSendMailMaker.ctlCheckBoxTwitter.Checked == true)
               {
               System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://twitter.com/intent/tweet?status=" + strUrlEncoded);
               System.Threading.Thread.Sleep(1500);
               } // Twitter

            if (ctlFormEmailSendMailMaker.ctlCheckBoxLinkedIn.Checked == true)
               {
               System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://www.linkedin.com/shareArticle?url=" + strUrlEncoded);
               System.Threading.Thread.Sleep(1500);
               } // LinkedIn

            if (ctlFormEmailSendMailMaker.ctlCheckBoxGooglePlus.Checked == true)
               {
               System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://plusone.google.com/_/+1/confirm?hl=en&url=" + strUrlEncoded);
               System.Threading.Thread.Sleep(1500);
               } // Google

            } // try
         finally
            {
            ctlFormEmailSendMailMaker.FreeResources();
            } // finally

         return 0;

         } // ActionSaveAndContinue

      public async Task<int> ActionSaveAndContinue_SendTestCampaign()
         {
            // Perform a test run on this E-mail campaign
            TrlDesk_Compact_TestEmail ctlFormTestEmail = new TrlDesk_Compact_TestEmail(context, this);
            DialogResult ctlDialogResult = ctlFormTestEmail.LaunchAsModalDialog();

            int intTestCampaignID;
            try
               {
               if (ctlDialogResult != DialogResult.OK)
                  return 0; // user aborted

               // 1. create test E-mail campaign
               sqlemailcampaign.TestCount.Data += 1;

               // 2. create a child campaign for use for testing purposes
               intTestCampaignID = CreateTestCampaign(ctlFormTestEmail.sqluser);
               if (intTestCampaignID == -1)
                  return 0;
               } // try
            finally
               {
               ctlFormTestEmail.FreeResources();
               } // finally

            // create a mail send request
            TrlDesk_Compact_MailSpin ctlFormMailSpin = new TrlDesk_Compact_MailSpin(context, null);
            ctlFormMailSpin.CampaignID = intTestCampaignID;
            ctlFormMailSpin.SuccessMessage = "A test run of campaign \"" + sqlemailcampaign.CampaignName.Text + "\" has been submitted for sending -- thank you!";
            ctlFormMailSpin.LaunchAsModalDialog();

            try
               {
               if (ctlFormMailSpin.ReturnCode != 0)
                  return 0;
               } // try
            finally
               {
               ctlFormMailSpin.FreeResources();
               } // finally

         return 0;

         } // ActionSaveAndContinue_SendTestCampaign

      public override async Task<int> ActionSaveTemplateAs()
         {
         string strText = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
         if ( strText == null ) strText = "<BODY contentEditable=true></BODY>";

         if ( EditorActive == true )
            {
            int rc = await VerifyTextVersionUpdated();
            if (rc != 0)
               return 0;
            } // if

         TrlDesk_Compact_EmailTemplate ctlFormEmailTemplateSave = new TrlDesk_Compact_EmailTemplate(context, this);
         ctlFormEmailTemplateSave.SaveAs = true;
         ctlFormEmailTemplateSave.TemplateText = ctlText.Text;

         if ( EditorActive == true )
            ctlFormEmailTemplateSave.TemplateHtml = await ctlWebBrowserEditor.GetHtmlAsync();
         else
            ctlFormEmailTemplateSave.TemplateHtml = sqlemailcampaign.BodyHtml.Text;

         if ( ctlFormEmailTemplateSave.TemplateHtml == null ) ctlFormEmailTemplateSave.TemplateHtml = "<BODY contentEditable=true></BODY>";

         ctlFormEmailTemplateSave.Subject = ctlSubject.Text;
         ctlFormEmailTemplateSave.FilterContent = ctlFilterContent.Checked;
         ctlFormEmailTemplateSave.DocumentType = 2;
         ctlFormEmailTemplateSave.Prepare();
         ctlFormEmailTemplateSave.LaunchAsModalDialog();

         try
            {
            if ( ctlFormEmailTemplateSave.DialogResult == DialogResult.Cancel ) return 0; // user aborted

            HTMLTextBeforeUpdating = strText;

            MessageBox.Show("Template \"" + ctlFormEmailTemplateSave.ctlMessageName.Text + "\" created.");
            } // try
         finally
            {
            ctlFormEmailTemplateSave.FreeResources();
            } // finally

         return 0;

         } // ActionSaveTemplateAs

      public override async Task<int> ActionSend()
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         rc = await VerifyTextVersionUpdated();
         if (rc != 0)
            return 0;

         if (await ActionSend_Check() == true)
            return 0;

         TrlDesk_Compact_Email_Send compactemailsend = new TrlDesk_Compact_Email_Send(context, this);
         compactemailsend.Prepare();

         string strNote;
         if (sqlemailcampaign.ListBuilt.Data == true)
            {
            if (sqlemailcampaign.QueuedCount.Data == 0)
               strNote = "Your message will be sent to " + sqlemailcampaign.RecipientCount.Data.ToString() + " recipients.";
            else
               strNote = "Your message has already been sent to [ " + sqlemailcampaign.QueuedCount.Data.ToString() + " ] recipient(s), and will now be sent to the [ " + (sqlemailcampaign.RecipientCount.Data - sqlemailcampaign.QueuedCount.Data).ToString() + " ] remaining recipients.";
            } // if
         else
            {                         
            if (sqlemailcampaign.CampaignSourceId.Data == (int)TrlCore_Enum_CampaignSource.FullDatabase)
               strNote = "Your message will be sent to everyone in your database.";
            else if (sqlemailcampaign.CampaignSourceId.Data == (int)TrlCore_Enum_CampaignSource.FavoriteSearch)
               strNote = "Your message will be sent to the " + context.@global.VoterTitlePlural.ToLower() + " identified by the search favorite \"" + sqlemailcampaign.sqlfavoritesearch.Name.Text + "\".";
            else
               throw new ExtCore_Exception();
            } // else

         compactemailsend.ctlNote.Text = strNote;

         DialogResult dialogresult = compactemailsend.LaunchAsModalDialog();

         try
            {
            if ( dialogresult != DialogResult.OK )
               return 0; // user aborted

            if ( compactemailsend.ctlSchedule.Checked == true )
               ActionSend_Schedule((DateTime)compactemailsend.ctlScheduleDate.Value);
            else if ( compactemailsend.ctlSendNow.Checked == true )
               ActionSend_Server_DirectIIS();
            else
               throw new ExtCore_Exception();
            } // try
         finally
            {
            compactemailsend.FreeResources();
            } // finally

         return 0;

         } // ActionSend

      public async Task<bool> ActionSend_Check()
         {
         int    rc;

         bool   flgCancel = false;

         if (sqlemailcampaign.ListBuilt.Data == true)
            {
            if (sqlemailcampaign.QueuedCount.Data == sqlemailcampaign.RecipientCount.Data)
               {
               MessageBox.Show("Your campaign has already been sent to all [ " + sqlemailmessage.dtable.Rows.Count.ToString() + " ] Recipient(s).");
               return true;
               } // if
            } // if

         if ( await DataMissing() == true )
            return true;

         rc = sqlemailcampaign.SqlReadConditional(null, CampaignID);
         if (rc != 0)
            {
            ExtDesk_Util.DisplayError("E-mail campaign " + CampaignID.ToString() + " does not exist. Deletion of the campaign evidently took place after you opened the email campaign.");
            return true;
            } // if

         string strWork;
         if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Sending)
         {
            strWork = "The email campaign you're trying to send has already been queued for sending.";
            MessageBox.Show(strWork,
                         "Duplicate Queue Request", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            return true;
         } // if
         else
            if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Completed)
            {
               strWork = "The email campaign you're trying to send has already been sent.";
               MessageBox.Show(strWork,
                             "Email campaign has already been sent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
               return true;
            } // if

         return flgCancel;

         } // ActionSend_Check

      public async Task<int> ActionSend_Schedule(DateTime dateScheduled)
         {
         // Schedule send

         if (await UpdatesOccurred() == true)
            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToSchedule);

         string strUrl = "https://www.campaignmailhost.example/" + context.@global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendmail.asmx";
         ExtDesk_WebSoapClient_SendMail websoapclientsendmail = new ExtDesk_WebSoapClient_SendMail(context, strUrl);

         string strCustomerID = context.@global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
         if (strCustomerID.Trim() == "")
            throw new ExtCore_Exception();

         bool flgError = websoapclientsendmail.WebMethod_ScheduleMassEmail(strCustomerID, CampaignID, dateScheduled);

         if (flgError == true)
            {
            ExtDesk_Util.DisplayError("Error scheduling campaign " + sqlemailcampaign.GetDescription());
            return 0;
            } // if

         // update E-mail campaign as having been sent

         SqlResult sqlresult = ProcessTransaction(sqlemailcampaign.sqldatabase,
            (ExtCore_SqlConn sqlconn) =>
            {
            sqlemailcampaign.BeginAuditTran(sqlconn, sqlemailcampaign.TableId, sqlemailcampaign.EmailCampaignId.Data, "Update Email Campaign " + sqlemailcampaign.GetDescription());
            sqlemailcampaign.ResetModifiedFlags();
            sqlemailcampaign.DateScheduled.Data = dateScheduled;
            sqlemailcampaign.Status.Data = (int)TrlCore_Enum_Campaign_CampaignStatus.Scheduled;
            sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);
            sqlemailcampaign.CommitAuditTran(sqlconn);
            return SqlResult.OK;
            }
            ); // ProcessTransaction

         if (sqlresult != SqlResult.OK)
            return 0;

         DestroyEditor();
         SetControlsEnableState();

         ExtCore_Util.DisplayResult(context, "Campaign \"" + sqlemailcampaign.GetDescription() + "\" has been scheduled to send on " + dateScheduled.ToString("MM/dd/yyyy") + " at " + dateScheduled.ToString("hh:mm tt") + ".");

         return 0;

         } // ActionSend_Schedule

      public async Task<int> ActionSend_Server_DirectIIS()
         {
         // schedule send

         if (await UpdatesOccurred() == true)
            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToSend);

         TrlDesk_Compact_MailSpin compactmailspin = new TrlDesk_Compact_MailSpin(context, null);
         compactmailspin.CampaignID = CampaignID;
         compactmailspin.SuccessMessage = "Campaign \"" + sqlemailcampaign.CampaignName.Text + "\" has been submitted for sending -- thank you!";
         compactmailspin.CloseFormOnError = true;
         compactmailspin.LaunchAsModalDialog();

         try
            {
            if (compactmailspin.ReturnCode != 0)
               {
               compactmailspin.formContainer.Close();
               compactmailspin.FreeResources();

               TrlCore_SqlTable_EmailCampaign sqlemailcampaignerror = new TrlCore_SqlTable_EmailCampaign(context);
               sqlemailcampaignerror.SelectColumn(sqlemailcampaignerror.ErrorMessage);
               sqlemailcampaignerror.SqlRead(null, sqlemailcampaign.EmailCampaignId.Data);
               string strError = sqlemailcampaignerror.ErrorMessage.Text;
               if (strError == "")
                  strError = GetDefaultErrorMessage();
               ExtDesk_Util.DisplayError(strError);

               return 0;
               } // if
            sqlemailcampaign.Status.Data = (int)TrlCore_Enum_Campaign_CampaignStatus.Sending;
            DestroyEditor();
            } // try
         finally
            {
            compactmailspin.FreeResources();
            } // finally

         SetControlsEnableState();

         return 0;
         } // ActionSend_Server_DirectIIS

      public override void ActionViewList()
         {         
         switch ((TrlCore_Enum_CampaignSource)sqlemailcampaign.CampaignSourceId.Data)
            {
            case TrlCore_Enum_CampaignSource.DisplayedVoterList:
            case TrlCore_Enum_CampaignSource.DisplayedContributionList:
            case TrlCore_Enum_CampaignSource.DraftReviewers:
               // response
               string s = "This email campaign has " + sqlemailcampaign.RecipientCount.Data.ToString() + " recipients.  Please press OK if you'd like to see a detail listing of these recipients.";
               DialogResult dr = ExtDesk_MessageBox.VerifyIntent(this, s);
               if (dr != DialogResult.OK)
                  return;

               TrlDesk_List_EmailMessage ctlOpenForm = new TrlDesk_List_EmailMessage(context);
               ctlOpenForm.panelformOwner = this;
               ctlOpenForm.Prepare();

               // populate search form with voter links, so that both forms reference the same TrlCore_SqlTable_EmailMessageLink data source 

               TrlDesk_Search_EmailMessage ctlOpenFormSearch = (TrlDesk_Search_EmailMessage)ctlOpenForm.GetSearch();

               ctlOpenFormSearch.Searchunitemailmessagegeneral.ctlCampaign.UnCheckAll();
               ctlOpenFormSearch.Searchunitemailmessagegeneral.ctlCampaign.CheckId(sqlemailcampaign.EmailCampaignId.Data);

               ctlOpenFormSearch.Searchunitemailmessagegeneral.ctlCampaign.ShowSelected();
               ctlOpenFormSearch.Searchunitemailmessagegeneral.ctlCampaign.toolstripbuttonShowSelectedOnly.Checked = true;

               ctlOpenForm.LaunchAsMDIForm(null);
               ctlOpenForm.ActionRefresh();

               break;
               
            case TrlCore_Enum_CampaignSource.FullDatabase:
               s = "This email campaign will be sent to your full database, subject to the suppression criteria provided.  ";
               s += string.Format("The estimated recipient count is {0:N0}.", sqlemailcampaign.EstimatedRecipientCount.Data);
               MessageBox.Show(this, s, "Info", MessageBoxButtons.OK);
               break;

            case TrlCore_Enum_CampaignSource.FavoriteSearch:
               ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);
               sqlfavoritesearch.SelectColumn(sqlfavoritesearch.FavoriteSearchId);
               sqlfavoritesearch.SelectColumn(sqlfavoritesearch.Name);   
               sqlfavoritesearch.SqlRead(null, sqlemailcampaign.FavoriteSearchId.Data);

               s = "This email campaign will be sent to individuals included in the search favorite \"" + sqlfavoritesearch.Name.Text + "\", subject to the suppression criteria provided.  ";
               s += string.Format("The estimated recipient count is {0:N0}.", sqlemailcampaign.EstimatedRecipientCount.Data);

               MessageBox.Show(this, s, "Info", MessageBoxButtons.OK);
               break;

            case 0: // create early in the game to facilitate keyword updates etc., but that don't have recip list yet
            default:
               break;
            } // switch

         } // ActionViewList

      public override async Task<int> ActionViewSettings()
         {
         TrlDesk_Compact_Email_Settings ctlFormEmailSettings = new TrlDesk_Compact_Email_Settings(context, this);
         if (sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Completed || sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Scheduled || sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Sending)
            ctlFormEmailSettings.DisplayOnly = true;
         ctlFormEmailSettings.IsSmtpUseServerSideEmail = true;
         ctlFormEmailSettings.Prepare();

         ctlFormEmailSettings.ctlFrom.Text = SmtpFromAddress;
         ctlFormEmailSettings.ctlNameFrom.Text = SmtpSenderName;
         ctlFormEmailSettings.ctlOrganization.Text = SmtpOrganizationName;
         ctlFormEmailSettings.ctlReply.Text = SmtpReplyAddress;

         if (ctlFormEmailSettings.IsSmtpUseServerSideEmail == false)
            {
            ctlFormEmailSettings.ctlSMTPServer.Text = this.SmtpServer;
            ctlFormEmailSettings.ctlSMTPPort.Data = this.SmtpPort;
            ctlFormEmailSettings.ctlSMTPRequiresAuth.Checked = this.SmtpRequiresAuthenication;
            ctlFormEmailSettings.ctlSMTPEnableSsl.Checked = this.SmtpEnableSsl;
            ctlFormEmailSettings.SMTPCheckChanged(this.SmtpRequiresAuthenication);
            ctlFormEmailSettings.ctlSMTPUserName.Text = this.SmtpUserName;
            ctlFormEmailSettings.ctlSMTPUserPassword.Text = this.SmtpUserPassword;

            ctlFormEmailSettings.ctlPop3Checked.Checked = this.context.global.POP3Checked;
            ctlFormEmailSettings.Pop3CheckChanged(this.context.global.POP3Checked);

            ctlFormEmailSettings.ctlPop3Server.Text = this.Pop3Server;
            ctlFormEmailSettings.ctlPop3ServerUserName.Text = this.Pop3ServerUserName;
            ctlFormEmailSettings.ctlPop3ServerUserPassword.Text = this.Pop3ServerUserPassword;
            } // if

         if ((sqlemailcampaign.EventId.Data != 0))
            ctlFormEmailSettings.ctlEvent.SetIndex_Id(sqlemailcampaign.EventId.Data);

         ctlFormEmailSettings.SetEvents();

         ctlFormEmailSettings.LaunchAsModalDialog();

         try
            {
            if ( ctlFormEmailSettings.DialogResult == DialogResult.Cancel ) return 0; // user aborted

            if ( ctlFormEmailSettings.DisplayOnly == true )
               return 0;

            // sender info

            sqlemailcampaign.SenderName.Text = ctlFormEmailSettings.ctlNameFrom.Text.Trim();
            SmtpSenderName = sqlemailcampaign.SenderName.Text;

            sqlemailcampaign.SenderOrganization.Text = ctlFormEmailSettings.ctlOrganization.Text.Trim();
            SmtpOrganizationName = sqlemailcampaign.SenderOrganization.Text;

            sqlemailcampaign.AddressFrom.Text = ctlFormEmailSettings.ctlFrom.Text.Trim();
            SmtpFromAddress = sqlemailcampaign.AddressFrom.Text;

            sqlemailcampaign.AddressReply.Text = ctlFormEmailSettings.ctlReply.Text.Trim();
            SmtpReplyAddress = sqlemailcampaign.AddressReply.Text;

            // event

            sqlemailcampaign.EventId.AssignIfDifferent_NullIfZero(ctlFormEmailSettings.ctlEvent.GetId());

            // update

            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SaveAfterAdjustingSettings);
            } // try
         finally
            {
            ctlFormEmailSettings.FreeResources();
            } // finally

         return 0;

         } // ActionViewSettings

      // UTIL -- GET MERGE KEYWORD

      public void CreateMergeTable()
         {
         LoadMergeWords(sqlemailcampaign, sqlemailmessage);
         }

      // UTIL -- SUPPORT FUNCTION

      public int CreateTestCampaign(TrlCore_SqlTable_User sqluser)
         {
         int        intRow;
         TrlCore_SqlTable_Voter sqlvoter = sqluser.sqlvoter;

         // get actual email campaign

         TrlCore_SqlTable_EmailCampaign sqlemailcampaignTest = new TrlCore_SqlTable_EmailCampaign(context);
         sqlemailcampaignTest.SelectAll();

         // get actual email message

         TrlCore_SqlTable_EmailMessage sqlemailmessageTest = new TrlCore_SqlTable_EmailMessage(context);
         sqlemailmessageTest.SelectAll();

         // create test campaign 

         string strSuffix = " [Test " + sqlemailcampaign.TestCount.Data.ToString() + "]";

         SqlResult sqlResult = ProcessTransaction(sqlvoter.sqldatabase,
            (ExtCore_SqlConn sqlconn) =>
            {
            sqlemailcampaignTest.BeginAuditTran(sqlconn, 0, 0, "Create test email campaign");

            sqlemailcampaignTest.AddressFrom.Text = sqlemailcampaign.AddressFrom.Text;
            sqlemailcampaignTest.AddressReply.Text = sqlemailcampaign.AddressReply.Text;
            sqlemailcampaignTest.BodyHtml.Text = sqlemailcampaign.BodyHtml.Text;
            sqlemailcampaignTest.BodyText.Text = sqlemailcampaign.BodyText.Text;
            sqlemailcampaignTest.CampaignName.Text = (sqlemailcampaign.CampaignName.Text + strSuffix);
            sqlemailcampaignTest.CampaignSourceId.Data = sqlemailcampaign.CampaignSourceId.Data;
            sqlemailcampaignTest.MergeKeywordSet.Data = sqlemailcampaign.MergeKeywordSet.Data;
            sqlemailcampaignTest.CommitteeId.Data = sqlemailcampaign.CommitteeId.Data;
            sqlemailcampaignTest.DateCreated.Data = DateTime.Now;
            sqlemailcampaignTest.DateScheduled_Obsolete.Data = DateTime.Now.AddHours(-1);
            sqlemailcampaignTest.ForwardToFriend.Data = sqlemailcampaign.ForwardToFriend.Data;
            sqlemailcampaignTest.UnableToReadLink.Data = sqlemailcampaign.UnableToReadLink.Data;
            sqlemailcampaignTest.SenderName.Text = sqlemailcampaign.SenderName.Text;
            sqlemailcampaignTest.SenderOrganization.Text = sqlemailcampaign.SenderOrganization.Text;
            sqlemailcampaignTest.Subject.Text = sqlemailcampaign.Subject.Text + strSuffix;
            sqlemailcampaignTest.EventId.AssignIfDifferent_NullIfZero((int)sqlemailcampaign.EventId.Data);

            sqlemailcampaignTest.ProductionCampaignId.Data = sqlemailcampaign.EmailCampaignId.Data;
            sqlemailcampaignTest.TestRun.Data = true;
            sqlemailcampaignTest.CreateContactId.Data = context.@global.LogonUserIdFromVoterTable;
            sqlemailcampaignTest.CampaignSourceId.Data = (int)TrlCore_Enum_CampaignSource.DraftReviewers;
            sqlemailcampaignTest.ListBuilt.Data = true;
            sqlemailcampaignTest.SqlInsert(sqlconn);

            // create recip list

            if (context.@global.Developer == true && context.@global.UserId == 5 && sqlemailcampaignTest.sqldatabase.DatabaseNameProperty.ToLower() == "testingdatabase")
               {
               sqlemailmessageTest.SqlInitialize();
               sqlemailmessageTest.CampaignId.Data = sqlemailcampaignTest.EmailCampaignId.Data;
               sqlemailmessageTest.VoterId.Data = 204;
               sqlemailmessageTest.CreateVoterId.Data = context.@global.LogonUserIdFromVoterTable;
               sqlemailmessageTest.SetToDomain();
               sqlemailmessageTest.BulkMail.Data = true;
               sqlemailmessageTest.DateCreated.Data = DateTime.Now;
               sqlemailmessageTest.OutboundMail.Data = true;
               sqlemailmessageTest.Subject.Text = "";
               sqlemailmessageTest.AddressTo.Text = "developer@mailtest.example";
               sqlemailmessageTest.SqlInsert(sqlconn);

               sqlemailmessageTest.AddressTo.Text = "testbox1@mailtest.example";
               sqlemailmessageTest.SqlInsert(sqlconn);

               sqlemailmessageTest.AddressTo.Text = "testbox2@mailtest.example";
               sqlemailmessageTest.SqlInsert(sqlconn);

               sqlemailmessageTest.AddressTo.Text = "testbox3@mailtest.example";
               sqlemailmessageTest.SqlInsert(sqlconn);

               sqlemailmessageTest.AddressTo.Text = "testbox4@mailtest.example";
               sqlemailmessageTest.SqlInsert(sqlconn);
               } // if
            else
               {
               // test-run recip list contains all test voters
               // Use as a consistent source voter list for determining memberships or for Insert Template document merge
               // recip criteria, which will be re-determined later during an attempt to send.

               for (intRow = 0; intRow < sqluser.dtable.Rows.Count; intRow++)
                  {
                  sqluser.GetData(intRow);
                  if (!sqluser.RowIncluded)
                     continue;

                  if (sqlvoter.EmailAddress.Text == "")
                     continue;

                  sqlemailmessageTest.SqlInitialize();
                  sqlemailmessageTest.CampaignId.Data = sqlemailcampaignTest.EmailCampaignId.Data;
                  sqlemailmessageTest.VoterId.Data = sqlvoter.ContactId.Data;
                  sqlemailmessageTest.CreateVoterId.Data = context.@global.LogonUserIdFromVoterTable;
                  sqlemailmessageTest.AddressTo.Text = sqlvoter.EmailAddress.Text;
                  sqlemailmessageTest.SetToDomain();
                  sqlemailmessageTest.BulkMail.Data = true;
                  sqlemailmessageTest.DateCreated.Data = DateTime.Now;
                  sqlemailmessageTest.OutboundMail.Data = true;
                  sqlemailmessageTest.Subject.Text = "";
                  sqlemailmessageTest.SqlInsert(sqlconn);
                  } // for

               } // else

            sqlemailcampaignTest.CommitAuditTran(sqlconn);

            return SqlResult.OK;
            }
            ); // ProcessTransaction

         if (sqlResult != SqlResult.OK)
            return -1;

         return sqlemailcampaignTest.EmailCampaignId.Data;
         }

      public async Task<bool> DataMissing()
         {
         // response
         if (ctlText.Text == "")
            {
            await BuildTextEmail();
            } // if

         if (this.SmtpFromAddress.Trim() == "")
            {
            ExtDesk_Util.DisplayError("From email address required.");
            return true;
            } // if

         if (TrlCore_Util.IsEmail(context, SmtpFromAddress.Trim()) == false)
            {
            ExtDesk_Util.DisplayError("From email is invalid.");
            return true;
            } // if

         if (Subject.Trim() == "")
            {
            ExtDesk_Util.DisplayError("Please enter a subject before sending.");
            return true;
            } // if

         return false;

         } // DataMissing

      /// <summary>
      /// Destroy html editor, so that no events are recieved that would trigger processing after the card has been closed
      /// </summary>
      public void DestroyEditor()
         {
         ctlWebBrowserEditor.NavigateToString(sqlemailcampaign.BodyHtml.Text);
         EditorActive = false;
         } // DestroyEditor

      public string GetDefaultErrorMessage()
         {
         string strMessage = "An error occur while processing this campaign.  The likely problem is that a merge keyword is being used that is not valid in this context.  If the cause of the problem isn't apparent, and you'd like specific information about the error, please call the SybeTro support line.";
         return strMessage;
         } // GetDefaultErrorMessage

      public override async Task<int> GetEditorAsync()
         {
         await ctlWebBrowserEditor.GetCKEditorAsync((bool)sqlemailcampaign.FilterContent.Data);

         await SetHtmlAsync(sqlemailcampaign.BodyHtml.Text);

         HTMLTextBeforeUpdating = sqlemailcampaign.BodyHtml.Text;
         TextBeforeUpdating = sqlemailcampaign.BodyText.Text;

         EditorActive = true;
         SetControlsEnableState();

         return 0;
         }

      public override string GetHtmlForEdit()
         {
         ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + sqlemailcampaign.BodyHtml.Text);
         return sqlemailcampaign.BodyHtml.Text;
         }

      public string GetPolicyFooterHTML(string strTo)
         {
         StringBuilder strBody = new StringBuilder();

         strBody.Append("<br><br><div><font style=\"font-family : Verdana, Arial, sans-serif; font-size : 12px;\">");
         strBody.Append("<a href=\"" + this.EmailUnsubscibeURL + "?email=" + strTo + "\">To Unsubscribe, click here</a> | ");
         strBody.Append("<a href=\"https://www.campaignmailsite.example/spampolicy.aspx\">Spam Policy</a>");
         strBody.Append("<br><br>");
         strBody.Append("This email was sent to " + strTo + " by " + this.SmtpFromAddress);
         strBody.Append("<br>");
         strBody.Append(context.@global.sqlcommitteeLogon.CommitteeName.Text + " | " + context.@global.sqlcommitteeLogon.Address1.Text + " | ");
         if (context.@global.sqlcommitteeLogon.Address2.Text != "")
            strBody.Append(context.@global.sqlcommitteeLogon.Address2.Text + " | ");
         strBody.Append(context.@global.sqlcommitteeLogon.City.Text + " | ");
         strBody.Append(context.@global.sqlcommitteeLogon.State.Text + " | ");
         strBody.Append(context.@global.sqlcommitteeLogon.ZipCode.Text);
         strBody.Append("</font></div>");

         return strBody.ToString();
         } // GetPolicyFooterHTML

      public string GetSocialMediaLink()
         {
         string strSessionId = ExtCore_WebUtils.SetEncryptedValueIdPlusTime(context, sqlemailcampaign.EmailCampaignId.Data, System.DateTime.Now);
         string strShareLink = "https://www.campaignmailhost.example/" + sqlemailcampaign.sqldatabase.DatabaseNameProperty.Trim() + "/eviewer.aspx?cid=" + strSessionId;
         string strUrlEncoded = System.Web.HttpUtility.UrlEncode(strShareLink);
         return strUrlEncoded;
         }

      public override bool IsScheduledSendingOrSent()
         {
         if ( sqlemailcampaign == null ) return true;
         if ( sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Completed || sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Scheduled || sqlemailcampaign.Status.Data == (int)TrlCore_Enum_Campaign_CampaignStatus.Sending )
            return true;

         return false;

         } // IsScheduledSend

      public bool IsTestRequirementSatisfied()
         {
         if (this.TestSkipped == true)
            return true;

         if (sqlemailcampaign.TestCount.Data > 0)
            return true;

         return false;
         } // IsTestRequirementSatisfied

      public int LaunchBefore(int CampaignID)
         {
         int rc;
         ExtCore_SqlConn sqlconn = null;

         this.CampaignID = CampaignID;

            sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
            sqlemailcampaign.JoinOuter_FavoriteSearch();
            sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CommitteeId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.AutoGenerateTextVersion);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignCopyId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.SenderName);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.SenderOrganization);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.AddressFrom);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.AddressReply);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.EventId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.FavoriteSearchId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.FilterContent);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.PublicArchive);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.ForwardToFriend);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.UnableToReadLink);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.Subject);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.BodyHtml);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.BodyText);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.DateScheduled);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.DateScheduled_Obsolete);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.Status);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.RecipientCount);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.EstimatedRecipientCount);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.QueuedCount);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.TestCount);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.ListBuilt);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignSourceId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignStatusId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CreateContactId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.MergeKeywordSet);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.sqlfavoritesearch.FavoriteSearchId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.sqlfavoritesearch.Name);
            sqlemailcampaign.CreateDataTable();
            rc = sqlemailcampaign.SqlReadConditional(null, CampaignID);
            if (rc != 0)
               {
               ExtDesk_Util.DisplayError("E-mail campaign " + CampaignID.ToString() + " does not exist.  If the campaign shows on the E-mail campaign list, deletion of the campaign evidently took place after the list was created.  Press Search to refresh the list.");
               return 1;
               } // if

            LaunchBefore_Read(CampaignID);

            if (sqlemailcampaign.CampaignStatusId.Data == 0 && sqlemailcampaign.RecipientCount.Data != 0)
            { // campaign is upgrade from older style campaigns
               sqlemailcampaign.BeginAuditTran(ref sqlconn, sqlemailcampaign.TableId, sqlemailcampaign.EmailCampaignId.Data, "Upgrade email campaign: " + sqlemailcampaign.GetDescription());
               sqlemailcampaign.CampaignStatusId.Data = 50836;
               sqlemailcampaign.CampaignSourceId.Data = (int)TrlCore_Enum_CampaignSource.DisplayedVoterList;
               sqlemailcampaign.ListBuilt.Data = true;
               sqlemailcampaign.SqlUpdate(sqlconn, sqlemailcampaign.EmailCampaignId.Data);
               sqlemailcampaign.CommitAuditTran(ref sqlconn);
            } // if

         ctlCampaignName.Text = sqlemailcampaign.CampaignName.Text;

         if (sqlemailcampaign.RecipientCount.Data == 0)
            ctlMailTo.Text = string.Format(" {0:N0} Recipients (estimated)", sqlemailcampaign.EstimatedRecipientCount.Data);
         else
            ctlMailTo.Text = string.Format(" {0:N0} Recipient(s)", sqlemailcampaign.RecipientCount.Data);

         Subject = sqlemailcampaign.Subject.Text;

         SmtpSenderName = sqlemailcampaign.SenderName.Text;
         SmtpOrganizationName = sqlemailcampaign.SenderOrganization.Text;
         SmtpFromAddress = sqlemailcampaign.AddressFrom.Text;
         SmtpReplyAddress = sqlemailcampaign.AddressReply.Text;
         if (sqlemailcampaign.BodyText.Text.Trim() != "")
            {
            ctlText.Text = sqlemailcampaign.BodyText.Text;
            } // if

         if (sqlemailcampaign.BodyHtml.Text.Trim() != "")
            ctlWebBrowserEditor.NavigateToString(sqlemailcampaign.BodyHtml.Text);

         // Fill/Replace merge keywords
         this.CreateMergeTable();

         ctlAutoGenerateTextVersion.Checked = (bool)sqlemailcampaign.AutoGenerateTextVersion.Data;

         ctlFilterContent.AssignWithoutFiringEvents((bool)sqlemailcampaign.FilterContent.Data);
         ctlForwardToFriend.AssignWithoutFiringEvents((bool)sqlemailcampaign.ForwardToFriend.Data);
         ctlUnableToReadLink.AssignWithoutFiringEvents((bool)sqlemailcampaign.UnableToReadLink.Data);

         base.SetControlsEnableState();

         return 0;
         } // LaunchBefore

      public void LaunchBefore_AddFieldMap(ExtCore_SqlTable sqltable)
         {
         for (int intRow = 0; intRow < sqltable.FieldList.Count; intRow++)
            {
            ExtCore_DescObj ctlDescobjSelect = sqltable.FieldList[intRow];
            if (ctlDescobjSelect.Selected == false)
               continue;
            if (ctlDescobjSelect.Hidden)
               continue;
            MapField(ctlDescobjSelect.DisplayName, ctlDescobjSelect);
            } // for

         for (int intRow = 0; intRow < sqltable.JoinList.Count; intRow++)
            {
            ExtCore_SqlJoin ctlJoin = sqltable.JoinList[intRow];
            LaunchBefore_AddFieldMap(ctlJoin.sqltable);
            } // for
         } // LaunchBefore_AddFieldMap

      public void LaunchBefore_AddMergeData()
         {
         for (int intRow = 0; intRow < sqlemaildatamerge.dtable.Rows.Count; intRow++)
            {
            sqlemaildatamerge.GetData(intRow);
            MapField(sqlemaildatamerge.MergeItemName.Text.Trim(), sqlemaildatamerge.dstrRefId.Text, sqlemaildatamerge.MergeId.Data, sqlemailmessage.sqlvoter.ContactId);
            } // for
         } // LaunchBefore_AddMergeData

      public void LaunchBefore_Read(int intId)
         {
         bool flgServerSide = (bool)context.@global.sqlcommitteeLogon.SmtpUseServerSideEmail.Data;
         // Temporarily read all content from SQL Server (skip read-block below in which initial property values are loaded from database)
         flgServerSide = true;

         sqlemailmessage = TrlCore_SqlTable_EmailMessage.GetInstanceForEmail(context, context.@global.sqldatabasePrimary, (int)sqlemailcampaign.MergeKeywordSet.Data);
         sqlemailmessage.AltWhere(sqlemailmessage.CampaignId.SqlColName, "=", intId);
         sqlemailmessage.SetOrder(sqlemailmessage.MessageId);
         if (flgServerSide == false)
            sqlemailmessage.SqlLoad();

         sqlemailmessage.SqlInitialize();

         sqlemaildatamerge = new TrlCore_SqlTable_EmailDataMerge(context, true);
         sqlemaildatamerge.CreateDataTable();
         sqlemaildatamerge.BeginDeferEventProcessing();
         try
            {
            sqlemaildatamerge.SqlLoad(null, true);
            } // try
         finally
            {
            sqlemaildatamerge.EndDeferEventProcessing();
            } // finally
         } // LaunchBefore_Read

      public void MapDivider()
         {
         ArraylistTuplesxxx.Add(null);
         }

      public void MapField(ExtCore_DescObj descobj)
         {
         MapField(descobj.DisplayName, descobj);
         }

      public void MapField(string strKeyword, ExtCore_DescObj descobjx)
         {
         ExtCore_Tuple ctlTuple;
         ctlTuple = new ExtCore_Tuple(context, strKeyword, descobjx);
         ArraylistTuplesxxx.Add(ctlTuple);
         }

      public void MapField(string strKeyword, ExtCore_DescObj descobjx, ExtCore_DescObj descobj2x)
         {
         ExtCore_Tuple ctlTuple;
         ctlTuple = new ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);
         ArraylistTuplesxxx.Add(ctlTuple);
         }

      public void MapField(string strKeyword, ExtCore_DescObj descobjx, string strFormat)
         {
         ExtCore_Tuple ctlTuple;
         ctlTuple = new ExtCore_Tuple(context, strKeyword, descobjx, strFormat);
         ArraylistTuplesxxx.Add(ctlTuple);
         }

      public void MapField(string strKeyword, string strRefID, int intQuaryID, ExtCore_DescObj descobjx)
         {
         ExtCore_Tuple ctlTuple;
         ctlTuple = new ExtCore_Tuple(context, strKeyword, strRefID, intQuaryID, descobjx);
         ArraylistTuplesxxx.Add(ctlTuple);
         }

      public override async Task<int> OnClick_InsertTemplate(object sender, EventArgs evArgs)
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         // launch template selection form
         TrlDesk_Compact_EmailTemplate_Select ctlFormTemplateSelect = new TrlDesk_Compact_EmailTemplate_Select(context, this);
         ctlFormTemplateSelect.DocumentType = 2;
         await ctlFormTemplateSelect.PrepareAsync();
         ctlFormTemplateSelect.LaunchAsModalDialog();

         try
            {
            if ( ctlFormTemplateSelect.DialogResult == DialogResult.Cancel ) return 0; // user aborted

            // response
            string strMessage = "Imported content will replace existing content.  Would you like to proceed?";
            var html = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
            if (html != null)
               {
               DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
               if (dialogresult != DialogResult.OK)
                  return 0;
               } // if

            // auto-save so that user can return to not-yet-saved version of campaign
            if (await UpdatesOccurred() == true)
               await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToInsertTemplate);

            // import data
            await ctlWebBrowserEditor.GetCKEditorAsync(ctlFormTemplateSelect.FilterContent);

            await SetHtmlAsync(ctlFormTemplateSelect.TemplateHtml);
            
            ctlSubject.Text = ctlFormTemplateSelect.Subject;
            Subject = ctlSubject.Text;

            ctlFilterContent.AssignWithoutFiringEvents(ctlFormTemplateSelect.FilterContent);

            // presence of content in text version indicates full restore package with text and html versions
            ctlText.Text = ctlFormTemplateSelect.TemplateText;
            if (ctlText.Text != "")
               TemplateTextRestored = true;

            HTMLTextBeforeUpdating = ctlFormTemplateSelect.TemplateHtml;
            TextBeforeUpdating = ctlFormTemplateSelect.TemplateText;
            } // try
         finally
            {
            ctlFormTemplateSelect.FreeResources();
            } // finally

         return 0;

         } // OnClick_InsertTemplate

      public async Task<int> OnClick_InsertSybeTroTemplate(object sender, EventArgs evArgs)
         {
         TrlDesk_Compact_EmailTemplate ctlFormEmailTemplateSave = new TrlDesk_Compact_EmailTemplate(context, this);

         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         ctlFormEmailTemplateSave.DocumentType = 2;
         ctlFormEmailTemplateSave.GetTrailBlazerTemplates = true;

         ctlFormEmailTemplateSave.LaunchAsModalDialog();

         TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
         try
            {
            if ( ctlFormEmailTemplateSave.DialogResult == DialogResult.Cancel ) return 0; // user aborted

            sqlemailtemplate = ctlFormEmailTemplateSave.sqlemailtemplate;
            } // try
         finally
            {
            ctlFormEmailTemplateSave.FreeResources();
            } // finally

         // response
         string strMessage = "Imported template document will replace existing content.  Would you like to proceed?";
         var html = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
         if (html != null)
            {
            DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, strMessage);
            if (dialogresult == DialogResult.Cancel)
               return 0;
            } // if

         // auto-save so that user can return to not-yet-saved version of campaign
         if (await UpdatesOccurred() == true)
            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToInsertTemplate);

         // import data
         await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplate.FilterContent.Data);

         await SetHtmlAsync(sqlemailtemplate.BodyHtml.Text);

         ctlSubject.Text = sqlemailtemplate.Subject.Text;
         Subject = ctlSubject.Text;

         ctlFilterContent.AssignWithoutFiringEvents(sqlemailtemplate.FilterContent.Data);

         // presence of content in text version indicates full restore package with text and html versions
         ctlText.Text = sqlemailtemplate.BodyText.Text;

         return 0;

         } // OnClick_InsertSybeTroTemplate

      public async Task<int> OnClick_ParseAutoLinks(object sender, EventArgs evArgs)
        {
            string strHtml = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
            if (strHtml == null)
               {
               MessageBox.Show("Invalid document - No Html Found");
               return 0;
               } // if

            if ( sqlemailtrackedlink == null )
            {
            sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context, true);
            sqlemailtrackedlink.CreateDataTable();
            sqlemailtrackedlink.SqlLoad();
            } // if

            TrlCore_DocumentAutoLink ctlDocumentAutoLink = new TrlCore_DocumentAutoLink(context);
            ctlDocumentAutoLink.sqlemailtrackedlink = sqlemailtrackedlink;
            string strBody = ctlDocumentAutoLink.Process(strHtml);

            if ( ctlDocumentAutoLink.RecusiveGatwayList.Count > 0 )
            {
                string strWork = "The follow duplicate html links have been found.\nPlease fix them before continuing.";

                for ( int intIndex = 0; intIndex < ctlDocumentAutoLink.RecusiveGatwayList.Count; intIndex++ )
                {
                    strWork += "\nLink: " + (string)ctlDocumentAutoLink.RecusiveGatwayList[intIndex];
                } // for
                ExtDesk_Compact_MessageBox.Launch(context, strWork);
                return 0;
            } // if

            await ctlWebBrowserEditor.SetBodyInnerHtmlAsync(strBody);

            return 0;
         } // OnClick_ParseAutoLinks

      public async Task<int> OnClick_ParseHrefs(object sender, EventArgs evArgs)
        {
            string strHtml = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
            if ( strHtml == null )
            {
            MessageBox.Show("Invalid document - No Html Found");
            return 0;
            } // if

            TrlCore_DocumentHtml ctlDocumentHtml = new TrlCore_DocumentHtml(context);
            ctlDocumentHtml.sqldatabase = context.@global.sqldatabasePrimary;
            ctlDocumentHtml.DatabaseName = context.@global.sqldatabasePrimary.DatabaseNameProperty;

            string strWork = "";
            string strBody = ctlDocumentHtml.Process(strHtml);

            strWork = "### Discovered Link Report ###\n";
            TrlCore_DocumentLink DocumentLink;
            for (int intId = 0; intId < ctlDocumentHtml.DiscoveredLinks.Count; intId++)
            {
                DocumentLink = (TrlCore_DocumentLink)ctlDocumentHtml.DiscoveredLinks[intId];

                strWork = strWork + "Org:" + DocumentLink.LinkOriginal + "\n";
                strWork = strWork + "New:" + DocumentLink.LinkParsed + "\n";
            }//for

            strWork += "### Parsed Html Body ###\n";
            strWork += strBody;

            ExtDesk_Compact_MessageBox.Launch(context, strWork);
            return 0;
         } // OnClick_ParseHrefs

      public void OnClick_ResetSent(object sender, EventArgs evArgs)
         {
         TrlCore_SqlTable_EmailMessage sqlemailmessageundo;
         string strMessage = "";
         strMessage += "Caution, Resetting SENT messages will allow you to resend\n\n";
         strMessage += "email to Recipient(s) of have already recieved this email.\n\n";
         strMessage += "Click [ cancel ] to abort this process.";
         DialogResult dialogresult = MessageBox.Show(strMessage, "WARNING! " + sqlemailcampaign.CampaignName.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
         if (dialogresult == DialogResult.Cancel)
            return;

         SqlResult sqlresult = ProcessTransaction(sqlemailmessage.sqldatabase,
            (ExtCore_SqlConn sqlconn) =>
            {
            sqlemailmessage.BeginAuditTran(sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

            // first pass, change all SubmittedToHurricane=true to SubmittedToHurricane=false
            int intId;
            for (intId = 0; intId < sqlemailmessage.dtable.Rows.Count; intId++)
               {
               sqlemailmessage.GetData(intId);

               if (sqlemailmessage.SubmittedToHurricane.Data == true)
                  {
                  sqlemailmessageundo = new TrlCore_SqlTable_EmailMessage(context, true);

                  sqlemailmessageundo.SubmittedToHurricane.Data = false;
                  sqlemailmessageundo.SqlUpdate(sqlconn, sqlemailmessage.MessageId.Data);
                  } // if
               } // for

            // second pass, verify there are no changes present
            for (intId = 0; intId < sqlemailmessage.dtable.Rows.Count; intId++)
               {
               sqlemailmessage.GetData(intId);

               if (sqlemailmessage.SubmittedToHurricane.Data == true)
                  {
                  sqlemailmessage.SubmittedToHurricane.Data = false;
                  sqlemailmessage.SetData();
                  } // if
               } // for

            sqlemailmessage.CommitAuditTran(sqlconn);

            return SqlResult.OK;
            }
            ); // ProcessTransaction

         if (sqlresult != SqlResult.OK)
            return;

         } // OnClick_ResetSent

      public void OnClick_Results(object sender, EventArgs evArgs)
         {
         TrlDesk_List_EmailDomain ctlForm = new TrlDesk_List_EmailDomain(context);

         TrlCore_SqlTable_EmailDomain ctltableTemp = ctlForm.sqlemaildomain;

         ctltableTemp.AbuseCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.BouncedCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.ClickCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.ConfirmationsReceived.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.ConfirmationsRequested.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.OpenCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.QueuedCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.RecipientCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;
         ctltableTemp.UnsubscribedCount.WhereEmailCampaignID = sqlemailcampaign.EmailCampaignId.Data;

         ctlForm.LoadDataGridAtStartup = true;

         ctlForm.Prepare();

         ctlForm.SetWindowTitle("Results - " + sqlemailcampaign.CampaignName.Text);

         ctlForm.panelformOwner = this;

         ctlForm.formCreator = formContainer;

         ctlForm.LaunchAsMDIForm(null);
         }

      async Task<int> OnClick_SaveCampaign(object sender, EventArgs evArgs)
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         await ActionSave();
         return 0;
         } // OnClick_SaveCampaign

      public void OnClick_SavedCopies(object sender, EventArgs evArgs)
         {
            // Allow the user to choose a table item to be restored to the views

            int rc = VerifyCKEditorReady();
            if (rc != 0)
               return;

            TrlDesk_Compact_EmailCampaignCopy ctlFormCampaignEmailRestore = new TrlDesk_Compact_EmailCampaignCopy(context, this);
            ctlFormCampaignEmailRestore.sqlemailcampaign = sqlemailcampaign;
            ctlFormCampaignEmailRestore.Cardemailwritermass = this;
            ctlFormCampaignEmailRestore.LaunchAsModalDialog();

            ctlFormCampaignEmailRestore.FreeResources();
         
         } // OnClick_SavedCopies

      async Task<int> OnClick_SaveTemplate(object sender, EventArgs evArgs)
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         await ActionSaveTemplateAs();
         return 0;
         } // OnClick_SaveTemplate

      async Task<int> OnClick_Schedule(object sender, EventArgs evArgs)
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         rc = await VerifyTextVersionUpdated();
         if (rc != 0)
            return 0;

         if (await ActionSend_Check() == true)
            return 0;

         TrlDesk_Compact_Email_Send compactemailsend = new TrlDesk_Compact_Email_Send(context, this);
         compactemailsend.PrepareForScheduling = true;
         compactemailsend.Prepare();

         string strNote;
         if (sqlemailcampaign.ListBuilt.Data == true)
            if (sqlemailcampaign.QueuedCount.Data == 0)
               strNote = "Your message will be sent to " + sqlemailcampaign.RecipientCount.Data.ToString() + " recipients.";
            else
               strNote = "Your message has already been sent to [ " + sqlemailcampaign.QueuedCount.Data.ToString() + " ] recipient(s), and will now be sent to the [ " + (sqlemailcampaign.RecipientCount.Data - sqlemailcampaign.QueuedCount.Data).ToString() + " ] remaining recipients.";
         else
            {
            if (sqlemailcampaign.CampaignSourceId.Data == (int)TrlCore_Enum_CampaignSource.FullDatabase)
               strNote = "Your message will be sent to everyone in your database.";
            else if (sqlemailcampaign.CampaignSourceId.Data == (int)TrlCore_Enum_CampaignSource.FavoriteSearch)
               strNote = "Your message will be sent to the " + context.@global.VoterTitlePlural.ToLower() + " identified by the search favorite \"" + sqlemailcampaign.sqlfavoritesearch.Name.Text + "\".";
            else
               throw new ExtCore_Exception();
            } // else

         compactemailsend.ctlNote.Text = strNote;

         DialogResult dialogresult = compactemailsend.LaunchAsModalDialog();

         try
            {
            if ( dialogresult != DialogResult.OK )
               return 0; // user aborted

            if ( compactemailsend.ctlSchedule.Checked == true )
               await ActionSend_Schedule((DateTime)compactemailsend.ctlScheduleDate.Value);
            else if ( compactemailsend.ctlSendNow.Checked == true )
               await ActionSend_Server_DirectIIS();
            else
               throw new ExtCore_Exception();
            } // try
         finally
            {
            compactemailsend.FreeResources();
            } // finally

         return 0;

         } // OnClick_Schedule

      public async Task<int> OnClick_Settings(object sender, EventArgs evArgs)
         {
         await ActionViewSettings();
         return 0;
         } // OnClick_Settings

      // TOOLBAR - SHARING

      void OnClick_Share_FaceBook(object sender, EventArgs evArgs)
         {
         System.Diagnostics.Process.Start("iexplore.exe", "https://www.facebook.com/sharer/sharer.php?u=" + GetSocialMediaLink());
         System.Threading.Thread.Sleep(1500);
         } // OnClick_Share_FaceBook

      void OnClick_Share_GooglePlus(object sender, EventArgs evArgs)
         {
         System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://plusone.google.com/_/+1/confirm?hl=en&url=" + GetSocialMediaLink());
         System.Threading.Thread.Sleep(1500);
         } // OnClick_Share_GooglePlus

      void OnClick_Share_LinkedIn(object sender, EventArgs evArgs)
         {
         System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://www.linkedin.com/shareArticle?url=" + GetSocialMediaLink());
         System.Threading.Thread.Sleep(1500);
         } // OnClick_Share_LinkedIn

      void OnClick_Share_Twitter(object sender, EventArgs evArgs)
         {
         System.Diagnostics.Process.Start("iexplore.exe", "-noframemerging https://twitter.com/intent/tweet?status=" + GetSocialMediaLink());
         System.Threading.Thread.Sleep(1500);
         } // OnClick_Share_Twitter

      void OnClick_ShowLog(object sender, EventArgs evArgs)
         {
         ExtDesk_Compact_MessageBox.Launch(context, Log);
         }

      public void OnClick_SkipTest(object sender, EventArgs evArgs)
         {
         TestSkipped = true;
         SetControlsEnableState();
         } // OnClick_SkipTest

      public async Task<int> OnClick_Test(object sender, EventArgs evArgs)
         {
         int rc = VerifyCKEditorReady();
         if (rc != 0)
            return 0;

         rc = await VerifyTextVersionUpdated();
         if (rc != 0)
            return 0;

         if (await DataMissing() == true)
            return 0;

         // Perform a test run on this E-mail campaign
         TrlDesk_Compact_TestEmail ctlFormTestEmail = new TrlDesk_Compact_TestEmail(context, this);
         DialogResult ctlDialogResult = ctlFormTestEmail.LaunchAsModalDialog();

         int intTestCampaignID;

         try
            {
            if (ctlDialogResult != DialogResult.OK)
               return 0; // user aborted

            // create test E-mail campaign
            sqlemailcampaign.TestCount.Data += 1;

            if (await UpdatesOccurred() == true)
               await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToTest);

            intTestCampaignID = CreateTestCampaign(ctlFormTestEmail.sqluser);
            if (intTestCampaignID == -1)
               return 0;

            } // try
         finally
            {
            ctlFormTestEmail.FreeResources();
            } // finally

         // create a mail send request
         TrlDesk_Compact_MailSpin ctlFormMailSpin = new TrlDesk_Compact_MailSpin(context, null);
         ctlFormMailSpin.CampaignID = intTestCampaignID;
         ctlFormMailSpin.SuccessMessage = "A test run of campaign \"" + sqlemailcampaign.CampaignName.Text + "\" has been submitted for sending -- thank you!";
         ctlFormMailSpin.CloseFormOnError = true;
         ctlFormMailSpin.LaunchAsModalDialog();

         try
            {
            if (ctlFormMailSpin.ReturnCode != 0)
               {
               ctlFormMailSpin.formContainer.Close();
               ctlFormMailSpin.FreeResources();

               TrlCore_SqlTable_EmailCampaign sqlemailcampaignerror = new TrlCore_SqlTable_EmailCampaign(context);
               sqlemailcampaignerror.SelectColumn(sqlemailcampaignerror.ErrorMessage);
               sqlemailcampaignerror.SqlRead(null, intTestCampaignID);
               string strError = sqlemailcampaignerror.ErrorMessage.Text;
               if (strError == "")
                  strError = GetDefaultErrorMessage();
               ExtDesk_Util.DisplayError(strError);

               return 0;
               } // if
            } // try
         finally
            {
            ctlFormMailSpin.FreeResources();
            } // finally

         SetControlsEnableState();
         ctlWebBrowserEditor.Focus();
         ctlTest.Focus();

      return 0;

      } // OnClick_Test

      // CLOSE

      public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
         {
         // Show blank screen and accept new form open requests
         if (context.@global.ShutdownRequested_UnableToReconnect == true)
            return;

         // One at a time, please!
         if (context.@global.Processing == true)
            return;

         context.@global.Processing = true;
         try
            {
            DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "Any updates to message content will be discarded.  Do you wish to proceed?");
            if (dialogresult == DialogResult.Cancel)
               {
               formclosingeventargs.Cancel = true; // Stop page unload the user has canceled
               return;
               } // if

            // any other cleanup?
            OnFormClosing_Cleanup();

            return;
            } // try
         catch (Exception x)
            {
            if (context.@global.ShutdownRequested_UnableToReconnect == true)
               throw;
            ExtCore_Util.ProcessException_Core(context, x);
            } // catch
         finally
            {
            context.@global.Processing = false;
            } // finally
         } // OnFormClosing

      // PAGE -- PREPARE

      protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
         {
         panel.Size = new Size(800, 600);

         PrepareControls_TabControl(panel, layout);

         await PrepareControls_Tab_Html(ctltabControl, " Normal");
         await PrepareControls_Tab_Text(ctltabControl, "Text Version");

         int intSmallWorkX = 140;
         int intSmallWorkY = intSmallWorkX;

         ctlPanelHeader = layout.CreatePanel(panel.Width, intSmallWorkY);
         ctlPanelHeader.Dock = DockStyle.Top;
         PrepareControls_Panel_Header(ctlPanelHeader);

         CreateControlButton_Cancel();
         CancelButton = null;

         // Send
         ctlSend = CreateControlButton(" Send", 100, OnClick_Send);
         ctlSend.Image = ExtDesk_Icon.mail_send_receive16a;
         ctlSend.ImageAlign = ContentAlignment.MiddleLeft;
         ctlSend.TextAlign = ContentAlignment.MiddleCenter;
         ctlSend.Enabled = false;
         
         ctlSchedule = CreateAsyncControlButton("Schedule", OnClick_Schedule);

         ctlTest = CreateAsyncControlButton("Test", OnClick_Test);

         ctlSkipTest = CreateControlButton("Skip Test", OnClick_SkipTest);

         ctlFromSettings.TabStop = false;
         ctlFrom.TabIndex = 5;
         ctlTo.TabStop = false;
         ctlMailTo.TabIndex = 10;

         ctlSubject.TabIndex = 30;
         ctltabControl.TabIndex = 40;
         if (ctlSave != null)
            ctlSave.TabIndex = 50;

         if (SocialMediaSupport == false)
            {
            ctlSkipTest.TabIndex = 60;
            ctlTest.TabIndex = 70;
            ctlSend.TabIndex = 80;
            }
         else
            {
            ctlSaveAndContinue.TabIndex = 80;
            }
         Button_Cancel.TabIndex = 90;

         return 0;
         } // PrepareControlsAsync

      protected override async Task<int> PrepareControlsAsync_After()
      {
         bool flgServerSide = (bool)context.@global.sqlcommitteeLogon.SmtpUseServerSideEmail.Data;

         // Temporarily read all content from SQL Server
         flgServerSide = true;

         ctlMailTo.ReadOnly = true;
         ctlFrom.ReadOnly = true;

         EmailUnsubscibeURL = context.@global.sqlcommitteeLogon.EmailUnsubscibeURL.Text;
         EmailForwardURL = context.@global.sqlcommitteeLogon.EmailForwardURL.Text;

         if (flgServerSide == false)
         {
         if (context.@global.sqlcommitteeLogon.SmtpServer.Text.Trim() == "")
            MessageBox.Show("Your Smtp mail server settings where not configured properly.\nPlease setup your smtp server before sending.");
         } // if

         SetControlsEnableState();

         return 0;
         } // PrepareControlsAsync_After

      public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
         {
         // MENU - FILE

         PrepareToolStrip_FileEdit();
         PrepareToolStrip_Help();

         if (context.@global.Developer == true)
            {
            MenuButton_File.Add("[Internal] Reset Sent...", OnClick_ResetSent);
            MenuButton_File.Add("[Internal] Parse Hrefs...", OnClick_ParseHrefs);
            MenuButton_File.Add("[Internal] Parse AutoLinks...", OnClick_ParseAutoLinks);
            MenuButton_File.CreateDivider();
            } // if

         MenuitemInsertSybeTroTemplate = MenuButton_File.Add("Insert template...", OnClick_InsertTemplate);
         MenuButton_File.CreateDivider();
         MenuitemSave = MenuButton_File.Add("Save", OnClick_Save);
         MenuButton_File.Add("Save a copy as a template...", OnClick_SaveTemplateAs);

         // MENU - EDIT

         MenuButton_Edit.Add("Mail Settings...", OnClick_Settings);

         // OPEN FORM

         toolstrip.AddSeparator();

         ctlPrevious = toolstrip.AddButton("Saved Copies", "List all saved copies, from which you can display or restore a particular copy.", ExtDesk_Icon.sent_mail16, OnClick_SavedCopies);
         ctlResults = toolstrip.AddButton("Results", "Show results of campaign (open rates, etc.)", ExtDesk_Icon.statistics16, OnClick_Results);

         toolstrip.AddSeparator();
         ctlFacebook = toolstrip.AddButton(null, "Share this email on Facebook", ExtDesk_Icon.facebook_16, OnClick_Share_FaceBook);
         ctlLinkedIn = toolstrip.AddButton(null, "Share this email on LinkedIn", ExtDesk_Icon.linkedin_16, OnClick_Share_LinkedIn);
         ctlGooglePlus = toolstrip.AddButton(null, "Share this email on Google Plus", ExtDesk_Icon.google_plus_16, OnClick_Share_GooglePlus);
         ctlTwitter = toolstrip.AddButton(null, "Share this email on Twitter", ExtDesk_Icon.twitter_16, OnClick_Share_Twitter);

         toolstrip.AddSeparator();
         ctlCampaignName = toolstrip.AddLabel("", null);
         ctlCampaignName.SetFontBold();
         } // PrepareToolStrip

      // UTIL -- PROGRESS BAR

      public void ProgressLeft()
         {
         MsgCount++;

         DatetimeNow = DateTime.Now;
         TimeSpan TsWork = DatetimeNow - DatetimeLast;
         TimeSpan TsCalc;

         double dblSeconds = TsWork.Seconds;
         if (dblSeconds < 1)
            dblSeconds = 1;

         dblSeconds *= (MsgCount - MsgTotal);
         TsCalc = DatetimeNow - (DatetimeLast.AddSeconds(dblSeconds));

         DatetimeLast = DatetimeNow;

         int intPercent = (MsgCount * 100) / MsgTotal;

         // message
         if (MsgCount == MsgTotal)
            {
            FrmProgress.SetText("Sent " + MsgCount.ToString() + " of " + MsgTotal.ToString() + "... ( 0 Minutes 0 Seconds Left ) " + intPercent.ToString() + "% Completed, SMTP Reject " + MessagesFailedCount.ToString());
            FrmProgress.CurrentValue = FrmProgress.progressbar.Maximum;
            FrmProgress.Step();
            FrmProgress.Close();

            // log
            Log = "Sent " + MsgCount.ToString() + " of " + MsgTotal.ToString() + " Messages... " + intPercent.ToString() + "% Completed";
            Log = "Finished " + System.DateTime.Now.ToString();

            string strMessage = "Sent " + MsgCount.ToString() + " of " + MsgTotal.ToString() + " Messages... " + intPercent.ToString() + "% Completed";
            if (MessagesFailedCount > 0)
               {
               strMessage += "\n";
               strMessage += "\n" + "NOTE: There where " + MessagesFailedCount.ToString() + " Rejected email messages";
               strMessage += "\n" + "from your smtp server @ " + SmtpServer;
               strMessage += "\n" + "please click [Send] to try again.";
               } // if

            MessageBox.Show(strMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } // if
         else
            {
            if (MsgCount < MsgTotal)
               {
               FrmProgress.SetText("Sending " + MsgCount.ToString() + " of " + MsgTotal.ToString() +
                  "... ( " + TsCalc.Minutes.ToString() + " Minutes " + TsCalc.Seconds.ToString() + " Seconds Left ) " + intPercent.ToString() + "% Completed, SMTP Rejected " + MessagesFailedCount.ToString());
               FrmProgress.Step();
               }//if
            else
               {
               FrmProgress.SetText("Sending " + MsgCount.ToString() + " of " + MsgTotal.ToString() +
                  "... ( 0 Minutes 0 Seconds Left ) " + intPercent.ToString() + "% Completed, SMTP Rejected " + MessagesFailedCount.ToString());
               FrmProgress.CurrentValue = FrmProgress.progressbar.Maximum;
               FrmProgress.Step();
               }// else
            }//if

         }//function

      public async Task<int> RestoreCopy(int intEmailCampaignCopyID)
         {
         if (await UpdatesOccurred() == true)
            await SaveCampaignEmailAsync((int)TrlCore_Enum_EmailOperation.SavePriorToRestore);   // auto-save so that user can return to not-yet-saved version of campaign

         TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy = new TrlCore_SqlTable_EmailCampaignCopy(context);
         sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.EmailCampaignCopyId);
         sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.BodyHtml);
         sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.BodyText);
         sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.TimeCreated);           
         sqlemailcampaigncopy.SelectColumn(sqlemailcampaigncopy.FilterContent);
         sqlemailcampaigncopy.SqlRead(null, intEmailCampaignCopyID);

         await ctlWebBrowserEditor.GetCKEditorAsync((bool)sqlemailcampaigncopy.FilterContent.Data);

         await SetHtmlAsync(sqlemailcampaigncopy.BodyHtml.Text);

         ctlText.Text = sqlemailcampaigncopy.BodyText.Text;

         ctlFilterContent.AssignWithoutFiringEvents(sqlemailcampaigncopy.FilterContent.Data);

         // presence of content in text version indicates full restore package with text and html versions
         HTMLTextBeforeUpdating = sqlemailcampaigncopy.BodyHtml.Text;
         TextBeforeUpdating = sqlemailcampaigncopy.BodyText.Text;

         ExtCore_Util.DisplayResult(context, "This campaign has been restored from a copy saved on " + sqlemailcampaigncopy.TimeCreated.Data.ToString("D") + " at " + sqlemailcampaigncopy.TimeCreated.Data.ToString("t") + ".");

         return 0;
         } // RestoreCopy
      
      public async Task<SqlResult> SaveCampaignEmailAsync(int intEmailOperationId)
         {   // Save campaign information, and save this instance of campaign information in the copies table           
         string strHtml = null;
         if (ctlAutoGenerateTextVersion.Checked == true)
            await BuildTextEmail();
         else
            {
            if (ctlText.Text == "")
               await BuildTextEmail();
            } // else

         TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy = new TrlCore_SqlTable_EmailCampaignCopy(context);
         sqlemailcampaigncopy.SelectAll();

         if (ctlWebBrowserEditor == null)
            throw new ExtCore_Exception();

         if ( sqlemailcampaign == null )
            throw new ExtCore_Exception();

         SqlResult sqlresult = await ProcessTransactionAsync(sqlemailcampaign.sqldatabase,
            async (ExtCore_SqlConn sqlconn) =>
            {
            sqlemailcampaign.BeginAuditTran(sqlconn, sqlemailcampaign.TableId, sqlemailcampaign.EmailCampaignId.Data, "Save email campaign: " + sqlemailcampaign.GetDescription());
            sqlemailcampaign.AutoGenerateTextVersion.AssignIfDifferent(ctlAutoGenerateTextVersion.Checked);
            sqlemailcampaign.PublicArchive.AssignIfDifferent(true);
            sqlemailcampaign.SenderName.AssignIfDifferent(SmtpSenderName);
            sqlemailcampaign.SenderOrganization.AssignIfDifferent(SmtpOrganizationName);
            sqlemailcampaign.AddressFrom.AssignIfDifferent(SmtpFromAddress);
            sqlemailcampaign.AddressReply.AssignIfDifferent(SmtpReplyAddress);
            sqlemailcampaign.Subject.AssignIfDifferent(ctlSubject.Text);
            sqlemailcampaign.BodyText.AssignIfDifferent(ctlText.Text);
            sqlemailcampaign.ForwardToFriend.AssignIfDifferent(ctlForwardToFriend.Checked);
            sqlemailcampaign.UnableToReadLink.AssignIfDifferent(ctlUnableToReadLink.Checked);
            sqlemailcampaign.FilterContent.AssignIfDifferent(ctlFilterContent.Checked);
            strHtml = await ctlWebBrowserEditor.GetSourceAsync();
            strHtml = PrepareLinkTracking(sqlconn, CampaignID, strHtml);
            sqlemailcampaign.BodyHtml.Text = strHtml;

            sqlemailcampaigncopy.BodyHtml.Text = strHtml;
            sqlemailcampaigncopy.BodyHtmlLength.Data = strHtml.Length;
            sqlemailcampaigncopy.BodyText.Text = ctlText.Text;
            sqlemailcampaigncopy.BodyTextLength.Data = ctlText.Text.Length;
            sqlemailcampaigncopy.EmailCampaignId.Data = CampaignID;
            sqlemailcampaigncopy.TimeCreated.Data = DateTime.Now;
            sqlemailcampaigncopy.CreateVoterId.Data = context.@global.LogonUserIdFromVoterTable;
            sqlemailcampaigncopy.EmailOperationId.Data = intEmailOperationId;
            sqlemailcampaigncopy.FilterContent.Data = ctlFilterContent.Checked;
            sqlemailcampaigncopy.SqlInsert(sqlconn);

            sqlemailcampaign.EmailCampaignCopyId.Data = sqlemailcampaigncopy.EmailCampaignCopyId.Data;
            sqlemailcampaign.SqlUpdate(sqlconn, CampaignID);
            sqlemailcampaign.CommitAuditTran(sqlconn);

            return (SqlResult)0;
            }
            ); // ProcessTransaction

         if (sqlresult != SqlResult.OK)
            return sqlresult;

         HTMLTextBeforeUpdating = strHtml;
         TextBeforeUpdating = ctlText.Text;

         ctlWebBrowserEditor.Modified = false;
         ctlText.Modified = false;

         return (SqlResult)0;
         } // SaveCampaignEmailAsync

      public override void SetControlsEnableState()
         {
         if ( EditorActive == true )
            {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - editor active");
            ctlSubject.ReadOnly = false;

            ctlEdit.Enabled = false;
            ctlSave_ToolStripButton.Enabled = true;
            ctlInsertTemplate.Enabled = true;
            MenuitemInsertSybeTroTemplate.Enabled = true;
            MenuitemSave.Enabled = true;

            ctlAutoGenerateTextVersion.Enabled = true;

            if ( ctlAutoGenerateTextVersion.Checked == true )
               {
               ctlGenerateText.Enabled = false;
               ctlText.ReadOnly = true;
               ctlText.BackColor = ctlText.ReadOnlyBackColor;
               } // if
            else
               {
               ctlGenerateText.Enabled = true;
               ctlText.ReadOnly = false;
               ctlText.BackColor = Color.White;
               } // else

            ctlcomboMergeWords.Enabled = true;

            if ( ctlCreateLink != null ) ctlCreateLink.Enabled = true;

            ctlFilterContent.Enabled = true;
            } // if

         else
            {                  
            ctlSubject.ReadOnly = true;

            ctlEdit.Enabled = true;
            ctlSave_ToolStripButton.Enabled = false;

            ctlInsertTemplate.Enabled = false;
            MenuitemInsertSybeTroTemplate.Enabled = false;
            MenuitemSave.Enabled = false;

            ctlAutoGenerateTextVersion.Enabled = false;
            ctlGenerateText.Enabled = false;

            ctlcomboMergeWords.Enabled = false;

            if ( ctlCreateLink != null ) ctlCreateLink.Enabled = false;

            ctlFilterContent.Enabled = false;

            ctlText.ReadOnly = true;
            } // else

         if ( IsScheduledSendingOrSent() == true )
            {
            ctlEdit.Enabled = false;

            if (SocialMediaSupport == false)
               {
               ctlSkipTest.Enabled = false;
               ctlTest.Enabled = false;
               ctlSchedule.Enabled = false;
               ctlSend.Enabled = false;
               }

            ctlcomboPriority.Enabled = false;
            ctlForwardToFriend.Enabled = false;
            ctlUnableToReadLink.Enabled = false;

            if ( ctlCreateLink != null ) ctlCreateLink.Enabled = false;
            } // if

         else
            {
            if (SocialMediaSupport == false)
               {
               if (IsTestRequirementSatisfied() == true)
                  {
                  ctlSkipTest.Enabled = false;
                  ctlTest.Enabled = true;
                  ctlSchedule.Enabled = true;
                  ctlSend.Enabled = true;
                  } // if
               else
                  {
                  ctlSkipTest.Enabled = true;
                  ctlTest.Enabled = true;
                  ctlSchedule.Enabled = false;
                  ctlSend.Enabled = false;
                  } // else
               } // if

            ctlcomboPriority.Enabled = true;
            ctlForwardToFriend.Enabled = true;
            ctlUnableToReadLink.Enabled = true;
            } // else

         } // SetControlsEnableState

      public override void SetWindowTitle(string strTitle)
         {
         Text = (string)sqlemailcampaign.CampaignName.Text;
         } // SetWindowTitle

      public async Task<bool> UpdatesOccurred()
         {
         if (ctlWebBrowserEditor == null)
            throw new ExtCore_Exception();

         string strHtml = await ctlWebBrowserEditor.GetSourceAsync();
         string strHtmlStored = sqlemailcampaign.BodyHtml.Text;

         // Handle different amounts of trailing garbage on these components:
         //  1. Added newline.
         //  2. Added blank space.
         //  3. Nbsp encoding following a comma after an anchor tag href value and /a
         strHtmlStored = strHtmlStored.TrimEnd(null);

         if ( strHtml != strHtmlStored )
            {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + strHtml + "," + strHtml.Length + "\n" + sqlemailcampaign.BodyHtml.Text + "," + sqlemailcampaign.BodyHtml.Text.Length);
            return true;
            } // if

         if ( ctlText.Text.TrimEnd(null) != sqlemailcampaign.BodyText.Text.TrimEnd(null) )
            {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "\n" + ctlText.Text + "," + ctlText.Text.Length + "\n" + sqlemailcampaign.BodyText.Text + "," + sqlemailcampaign.BodyText.Text.Length);
            return true;
            } // if

         if ( ctlSubject.Text != sqlemailcampaign.Subject.Text )
            {
            return true;
            } // if

         if ( ctlFilterContent.Checked != (bool)sqlemailcampaign.FilterContent.Data )
            {
            return true;
            } // if

         if ( ctlForwardToFriend.Checked != (bool)sqlemailcampaign.ForwardToFriend.Data )
            {
            return true;
            } // if

         if ( ctlUnableToReadLink.Checked != (bool)sqlemailcampaign.UnableToReadLink.Data )
            {
            return true;
            } // if 

         return false;

         } // UpdatesOccured

      public async Task<int> VerifyTextVersionUpdated()
         {
         if (ctlAutoGenerateTextVersion.Checked == true)
            return 0;

         string strHtml = await ctlWebBrowserEditor.GetSourceAsync();
         if (strHtml != HTMLTextBeforeUpdating)
            { 
            if (ctlText.Text == TextBeforeUpdating)
               {
               DialogResult dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "You have updated the normal HTML version of this email, but have not updated the text version.  You may want to do so before sending this message, as the text version may be inconsistent with the normal HTML version.  Press OK if you'd like to proceed with sending this message.  Press Cancel if you'd like to cancel the Send operation so that you can update the Text version.");
               if (dialogresult != DialogResult.OK)
                  return 1;
               } // if
            } // if

            return 0;
         } // VerifyTextVersionUpdated
      } // TrlDesk_Card_Email_Writer_Mass
   } // namespace TrlDeskNet
