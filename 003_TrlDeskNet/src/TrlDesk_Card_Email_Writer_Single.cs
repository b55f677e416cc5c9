/*
 * Implements a single-recipient email composer built on TrlDesk_Card_Email_Writer. A Launch
 * overload seeds one recipient row and loads merge data. PrepareControlsAsync and
 * PrepareControlsAsync_After then build the tabs, header and editor and preload the user's
 * signature template. ActionSend validates the message, saves it with its domain and attachments
 * in one audit transaction, and asks a SOAP send service to deliver it by message id;
 * ActionSend_ClientSide instead sends the saved record over SMTP. Recipients sit in one shared
 * table that the recipient dialogs edit in place, and sqlemailmessageload carries the saved
 * message from the save step to either send path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using static ExtCore.ExtCore_Util;
using static ExtDeskNet.ExtDesk_MessageBox;

namespace TrlDeskNet {
    public class TrlDesk_Card_Email_Writer_Single : TrlDesk_Card_Email_Writer {
        /// <summary>
        /// Callback raised after a successful send with the To list, the CC list, the subject and
        /// the plain-text body. In ActionSend, Cardvoter.ActionApply runs only when this is set.
        /// </summary>
        public ExtCore_Delegate_EmailSent Delegateemailsent;
        public int TemplateID;


        public ExtDesk_ToolStripMenuItem MenuitemInsertTemplate;
        /// <summary>
        /// Card that supplies the recipient's name fields to the two Launch overloads that take no
        /// voter object. PrepareControlsAsync_After makes it the owner of the editor, and
        /// ActionSend applies it after notifying Delegateemailsent. It must be assigned before
        /// Launch and before the form prepares.
        /// </summary>
        public TrlDesk_Card_Voter Cardvoter;
        /// <summary>
        /// Attachment grid built in PrepareControls_Tab_Attachments; its table becomes
        /// sqlemailmessageattachment.
        /// </summary>
        TrlDesk_DataGridUnit_EmailMessageAttachment ctlAttachment;
        /// <summary>
        /// Recipient table shared by reference with the CC and list dialogs, so their edits land
        /// here directly. GetRecipientString_To, _Cc and _Bcc build the address strings from it for
        /// display and for the saved message.
        /// </summary>
        TrlCore_SqlTable_EmailRecipient sqlemailrecipient;
        TrlCore_SqlTable_EmailDataMerge sqlemaildatamerge;
        /// <summary>
        /// Created in the constructor and replaced by each Launch_Read. CreateMergeTable passes it
        /// to LoadMergeWords, and GetHtmlUnsubscribeURL takes the database name from it.
        /// </summary>
        TrlCore_SqlTable_EmailMessage sqlemailmessage;
        /// <summary>
        /// Created lazily by ActionSend_SaveEmailMessage and then reused. After a save it holds the
        /// stored message, which ActionSend and ActionSend_ClientSide read back for addresses, body
        /// and id.
        /// </summary>
        TrlCore_SqlTable_EmailMessage sqlemailmessageload;
        /// <summary>
        /// Bound to the attachment grid's table. It stays null when the attachments tab is not
        /// built, and ActionSend_SaveEmailMessage_Attachments then does nothing.
        /// </summary>
        TrlCore_SqlTable_EmailMessageAttachment sqlemailmessageattachment;
        /// <summary>
        /// Holds the signature template loaded in PrepareControlsAsync_After. In template-editing
        /// mode ActionCancel compares the current controls against its Name, Subject and BodyText.
        /// </summary>
        TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
        /// <summary>
        /// Baseline HTML that ActionCancel compares with the editor's current HTML to decide
        /// whether anything changed.
        /// </summary>
        string HtmlBeforeEditing {
            get;
            set;
        }
        /// <summary>
        /// Set by ActionSend once the message is sent, so that OnFormClosing returns without asking
        /// whether to discard changes.
        /// </summary>
        bool SkipMessageUpdateWarning = false;
        /// <summary>
        /// Participant voter for internal marketing mode. A value of 0 means none was given, and
        /// the save then records VoterID as the participant.
        /// </summary>
        int ParticipantVoterID = 0;
        int VoterID = 0;


        /// <summary>
        /// Builds the email message table first, then sets the writer options the base form reads
        /// while preparing. ShowCC enables CC and BCC in the save, and AllowAttachments adds the
        /// attachments tab.
        /// </summary>
        public TrlDesk_Card_Email_Writer_Single(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator) {
            sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);

            this.WindowId = 52023;
            this.WindowPreferenceVersion = 1;
            Text = "Create email";
            AllowAttachments = true;
            ShowCC = true;
            ShowDataMerge = false;
            EnableEditor = true;

            // Called exactly once here. CreateEmailRecipientTable throws if the table already
            // exists, so any later call would fail.
            CreateEmailRecipientTable();
        }
        /// <summary>
        /// Asks before discarding edits and closes the form only when the user agrees. In every
        /// case it returns 0, so a Cancel answer simply leaves the form open.
        /// </summary>
        public override async Task<int> ActionCancel() {
            string strMessage = "Any updates to message content will be discarded.  Do you wish to proceed?";
            DialogResult dialogresult;

            if (this.TemplateEditingMode) {
                // A template whose EmailTemplateId is 0 has no saved state to compare with, so the
                // prompt is always shown.
                if (sqlemailtemplate.EmailTemplateId.Data == 0) {
                    dialogresult = VerifyIntent(this, strMessage);
                    if (dialogresult == DialogResult.Cancel) return 0;

                } else {
                    // For a saved template the prompt appears only if the name, subject, plain
                    // text or HTML differs from the stored or baseline values.
                    bool flgUpdated = false;

                    if (this.ctlTemplateName.Text != sqlemailtemplate.Name.Text) flgUpdated = true;
                    if (this.ctlSubject.Text != sqlemailtemplate.Subject.Text) flgUpdated = true;
                    if (this.ctlText.Text != sqlemailtemplate.BodyText.Text) flgUpdated = true;

                    // The HTML has to be fetched asynchronously from the browser editor, so it is
                    // compared after the synchronous text checks.
                    string strHtml = await this.ctlWebBrowserEditor.GetHtmlAsync();
                    if (strHtml != HtmlBeforeEditing) flgUpdated = true;

                    if (flgUpdated) {
                        dialogresult = VerifyIntent(this, strMessage);
                        if (dialogresult == DialogResult.Cancel) return 0;
                    }
                }

            } else {
                dialogresult = VerifyIntent(this, strMessage);
                if (dialogresult == DialogResult.Cancel) return 0;
            }

            this.OnFormClosing_Cleanup();
            this.ReturnToParentForm(DialogResult.OK);
            return 0;
        }
        /// <summary>
        /// Opens the recipient dialog on the shared recipient table with a CC default type, then
        /// refreshes both the CC and the To boxes, because the dialog may change either list.
        /// </summary>
        public override void ActionCC() {
            TrlDesk_Compact_Email_Recipient compactemailrecpient;
            compactemailrecpient = new TrlDesk_Compact_Email_Recipient(context, this);
            compactemailrecpient.sqlemailrecipient = sqlemailrecipient;
            compactemailrecpient.DefaultRecipientType = 49854;
            compactemailrecpient.SubjectVoterId = VoterID;
            compactemailrecpient.ParticipantVoterId = ParticipantVoterID;
            // Prepare runs before the dialog is placed and shown, so the dialog already sees the
            // shared table and the voter ids.
            compactemailrecpient.Prepare();
            compactemailrecpient.SetStartLocationToCursorPosition();
            DialogResult dialogresult = compactemailrecpient.LaunchAsModalDialog();
            try {
                if (dialogresult != DialogResult.OK) return;

                string strRecipientCC = sqlemailrecipient.GetRecipientString_Cc();
                // Display strings longer than 252 characters are cut with ExtCore_String.Truncate
                // and marked with "...". A list of exactly 252 characters is left as is, because
                // the test is strictly greater than.
                if (strRecipientCC.Length > 252) {
                    strRecipientCC = ExtCore_String.Truncate(context, strRecipientCC, 252);
                    strRecipientCC += "...";
                }
                this.ctlMailCC.Text = strRecipientCC;

                string strRecipientTo = sqlemailrecipient.GetRecipientString_To();
                if (strRecipientTo.Length > 252) {
                    strRecipientTo = ExtCore_String.Truncate(context, strRecipientTo, 252);
                    strRecipientTo += "...";
                }
                this.ctlMailTo.Text = strRecipientTo;
            } finally {
                // Runs on every path after the dialog closes, including the early return when the
                // result is not OK.
                compactemailrecpient.FreeResources();
            }
        }
        /// <summary>
        /// Copies the editor's HTML source, the text version, the subject and the filter setting
        /// into a save-as template dialog. It confirms creation unless the dialog was cancelled.
        /// </summary>
        public override async Task<int> ActionSaveTemplateAs() {
            TrlDesk_Compact_EmailTemplate compactemailtemplatesave =
                new TrlDesk_Compact_EmailTemplate(context, this);

            // The full source is taken here, not just the body's inner HTML, so the template keeps
            // the whole document.
            string strHtml = await ctlWebBrowserEditor.GetSourceAsync();

            compactemailtemplatesave.SaveAs = true;
            compactemailtemplatesave.TemplateText = ctlText.Text;
            compactemailtemplatesave.TemplateHtml = strHtml;
            compactemailtemplatesave.Subject = ctlSubject.Text;
            compactemailtemplatesave.FilterContent = ctlFilterContent.Checked;
            compactemailtemplatesave.DocumentType = 2;

            compactemailtemplatesave.Prepare();
            compactemailtemplatesave.LaunchAsModalDialog();
            try {
                if (compactemailtemplatesave.DialogResult == DialogResult.Cancel) return 0;

                MessageBox.Show("Template \"" + compactemailtemplatesave.ctlMessageName.Text + "\" created.");
            } finally {
                compactemailtemplatesave.FreeResources();
            }
            return 0;
        }
        /// <summary>
        /// Send pipeline: editor ready, subject non-empty, body present, text version available,
        /// message saved, then handed to the send service by id. Each failed check shows a message
        /// and returns 0 with the form still open.
        /// </summary>
        public override async Task<int> ActionSend() {
            string CustomerID = "";

            // A nonzero result from VerifyCKEditorReady stops the send silently; the check itself
            // handles what the user sees.
            int rc = this.VerifyCKEditorReady();
            if (rc != 0) return 0;

            if (ctlSubject.Text == "") {
                ExtDesk_Util.DisplayError("Please enter a subject line.");
                ctlSubject.Focus();
                return 0;
            }

            string strText = await ctlWebBrowserEditor.GetBodyInnerHtmlAsync();
            if (strText == null) {
                ExtDesk_Util.DisplayError("Please type a message before sending.");
                return 0;
            }


            // The text version is rebuilt when auto-generate is checked. It is also rebuilt when
            // the text box is empty, so the saved message never goes out with blank plain text
            // from this path.
            if (ctlAutoGenerateTextVersion.Checked)
                await this.BuildTextEmail();
            else {
                if (this.ctlText.Text == "")
                    await this.BuildTextEmail();
            }


            // Saves the message, its recipients, domain and attachments, and returns the new
            // message id that the service call below uses.
            int intMessageId = await this.ActionSend_SaveEmailMessage();


            string strUrl;
            strUrl = "https://www.mailhost.example/";
            // The service path contains the trimmed primary database name, so each database
            // reaches its own endpoint.
            strUrl += context.global.sqldatabasePrimary.DatabaseNameProperty.Trim();
            strUrl += "/soap/sendmail.asmx";

            ExtDesk_WebSoapClient_SendMail websoapclientsendmail =
                new ExtDesk_WebSoapClient_SendMail(context, strUrl);

            CustomerID = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
            if (CustomerID == "") {
                MessageBox.Show("Before sending your email your must call SybeTro support to activate your Customer Id.");
                return 0;
            }

            // WebMethod_SendMailSingle returns true on failure, so a true result stops before any
            // success notification.
            bool flgError = websoapclientsendmail.WebMethod_SendMailSingle(CustomerID, intMessageId);
            if (flgError) {
                MessageBox.Show("There was a problem sending your message, please contact SybeTro.");
                return 0;
            }

            if (this.Delegateemailsent != null) {
                var arraylistTo = new ExtCore_ArrayList(context);
                var arraylistCC = new ExtCore_ArrayList(context);
                string strEmailAddress;
                // Addresses are split on commas and semicolons and trimmed, so "A; B,C" gives "A",
                // "B" and "C". They are read from the saved record, not from the display boxes,
                // which may have been truncated.
                string[] strTokens = sqlemailmessageload.AddressTo.Text.Split(",;".ToCharArray());
                for (int intIndex = 0; intIndex < strTokens.Length; intIndex++) {
                    strEmailAddress = strTokens[intIndex];
                    strEmailAddress = strEmailAddress.Trim();
                    arraylistTo.Add(strEmailAddress);
                }

                // CC is split only when the saved record has CC text, so the CC list can be empty.
                if (sqlemailmessageload.AddressCc.Text != "") {
                    strTokens = sqlemailmessageload.AddressCc.Text.Split(",;".ToCharArray());
                    for (int intIndex = 0; intIndex < strTokens.Length; intIndex++) {
                        strEmailAddress = strTokens[intIndex];
                        strEmailAddress = strEmailAddress.Trim();
                        arraylistCC.Add(strEmailAddress);
                    }
                }
                this.Delegateemailsent.Invoke(
                    arraylistTo, 
                    arraylistCC,
                    ctlSubject.Text,
                    ctlText.Text);

                Cardvoter.ActionApply();
            }

            MessageBox.Show("Your message was sent.");
            this.OnFormClosing_Cleanup();
            // Set after cleanup and before returning to the parent, so OnFormClosing skips the
            // discard prompt for a message that was already sent.
            SkipMessageUpdateWarning = true;
            this.ReturnToParentForm(DialogResult.OK);
            return 0;
        }
        /// <summary>
        /// Sends the message already stored in sqlemailmessageload straight through SMTP, then
        /// marks it as submitted. ActionSend_SaveEmailMessage must have run first, because every
        /// value here comes from that record.
        /// </summary>
        public void ActionSend_ClientSide() {
            string strEmail;
            string[] strRecipients;

            ExtCore_ArrayList arraylistTo = new ExtCore_ArrayList(context);
            ExtCore_ArrayList arraylistCC = new ExtCore_ArrayList(context);
            ExtCore_SqlConn sqlconn = null;


            // This local variable hides the field of the same name, so the attachment grid's table
            // is left untouched. It loads the stored attachment names and content for this
            // message, ordered by their link id.
            TrlCore_SqlTable_EmailMessageAttachment sqlemailmessageattachment = new TrlCore_SqlTable_EmailMessageAttachment(context);
            TrlCore_SqlTable_EmailAttachment sqlemailattachment = sqlemailmessageattachment.Join_EmailAttachment();
            sqlemailmessageattachment.SelectColumn(sqlemailattachment.AttachmentName);
            sqlemailmessageattachment.SelectColumn(sqlemailattachment.Content);
            sqlemailmessageattachment.AltWhere(sqlemailmessageattachment.MessageId, "=", sqlemailmessageload.MessageId.Data);
            sqlemailmessageattachment.SetOrder(sqlemailmessageattachment.EmailMessageAttachmentId);
            sqlemailmessageattachment.SqlLoad(null);


            // The footer image URL contains the database name and the message id, so each sent
            // message refers to its own image path.
            string strLogoURL;
            strLogoURL = "https://www.mailhost.example/";
            strLogoURL += sqlemailmessageload.sqldatabase.DatabaseNameProperty;
            strLogoURL += "/gateway/";
            strLogoURL += sqlemailmessageload.MessageId.Data.ToString();
            strLogoURL += ".jpg";

            string strFooter;
            string strPoweredBySybeTro;
            strFooter = "<img name=\"SybeTro Msg Footer\" alt=\"Powered by SybeTro\" border=\"0\" src=\"";
            strFooter += strLogoURL + "\">";

            strPoweredBySybeTro = "\n<br>\n<br><center><div><a href=\"https://www.product.example?source=customer_email\">";
            strPoweredBySybeTro += strFooter;
            strPoweredBySybeTro += "</a></div></center>";

            // The stored body HTML is wrapped in BODY tags with the footer appended after a
            // newline.
            string strBodyHtml = "<BODY>";
            strBodyHtml += sqlemailmessageload.BodyHtml.Text;
            strBodyHtml += "\n" + strPoweredBySybeTro;
            strBodyHtml += "</BODY>";

            // Every "«msgid»" placeholder in the body becomes the numeric message id.
            strBodyHtml = strBodyHtml.Replace("«msgid»", sqlemailmessageload.MessageId.Data.ToString());


            // The sender address comes from the saved record and the display name from the global
            // EmailName.
            MailAddress from = new MailAddress(sqlemailmessageload.AddressFrom.Text.Trim(), context.global.EmailName);
            ExtCore_MailMessage message = new ExtCore_MailMessage(context);

            message.From = from;

            strRecipients = sqlemailmessageload.AddressTo.Text.Split(",;".ToCharArray());
            // The first To address is kept as the sample used for the unsubscribe header below.
            string strEmailSampleTo = null;
            if (strRecipients.Length == 0) {
                ExtDesk_Util.DisplayError("Please provide an email address to which this message is to be sent.");
                return;
            }

            for (int intIndex = 0; intIndex < strRecipients.Length; intIndex++) {
                strEmail = strRecipients[intIndex];
                strEmail = strEmail.Trim();

                // Each trimmed token is parsed by MailAddress and also recorded for the
                // Delegateemailsent callback.
                MailAddress messageToAddress = new MailAddress(strEmail);
                message.To.Add(messageToAddress);

                arraylistTo.Add(strEmail);

                if (intIndex == 0)
                    strEmailSampleTo = strEmail;
            }

            if (sqlemailmessageload.AddressCc.Text != "") {
                strRecipients = sqlemailmessageload.AddressCc.Text.Split(",;".ToCharArray());
                for (int intIndex = 0; intIndex < strRecipients.Length; intIndex++) {
                    strEmail = strRecipients[intIndex];
                    strEmail = strEmail.Trim();

                    MailAddress messageCcAddress = new MailAddress(strEmail);
                    message.CC.Add(messageCcAddress);

                    arraylistCC.Add(strEmail);
                }
            }

            // The message carries both a plain-text and an HTML view, each encoded in UTF-8.
            message.IsBodyHtml = true;
            message.Subject = sqlemailmessageload.Subject.Text.Trim();

            AlternateView plainView;
            AlternateView avHtml;

            plainView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(sqlemailmessageload.BodyText.Text, Encoding.UTF8, "text/plain");
            message.AlternateViews.Add(plainView);

            avHtml = System.Net.Mail.AlternateView.CreateAlternateViewFromString(strBodyHtml, Encoding.UTF8, "text/html");
            message.AlternateViews.Add(avHtml);

            // The List-Unsubscribe header offers a mailto entry prefixed with REMOVE- and a URL
            // that carries an encrypted copy of the first To address.
            string strURL = this.GetHtmlUnsubscribeURL(strEmailSampleTo);
            message.Headers.Add("List-Unsubscribe", "<mailto:REMOVE-" + strEmailSampleTo + ">, <" + strURL + ">");

            // Attachments are built from the stored content bytes, not from the original files,
            // under their stored names.
            for (int intRow = 0; intRow < sqlemailmessageattachment.dtable.Rows.Count; intRow++) {
                sqlemailmessageattachment.GetData(intRow);
                MemoryStream mstream = new MemoryStream(sqlemailattachment.Content.Data_Actual);
                Attachment attachment = new Attachment(mstream, sqlemailattachment.AttachmentName.Text);
                message.Attachments.Add(attachment);
            }



            // Credentials and host come from the logged-on user's record, and SSL is always on.
            SmtpClient client = new SmtpClient();
            client.UseDefaultCredentials = false;
            client.Credentials = new System.Net.NetworkCredential(
                context.global.sqluserLogon.Pop3ServerUserName.Text, 
                context.global.sqluserLogon.Pop3ServerUserPassword.Text);
            client.Host = context.global.sqluserLogon.SMTPServer.Text;
            client.EnableSsl = true;
            client.Send(message);


            // After the SMTP send, an audit transaction sets the submitted flag and its timestamp
            // on the stored row.
            string strComment = "Submitted e-mail to SMTP server";
            sqlemailmessageload.BeginAuditTran(ref sqlconn, 11157, sqlemailmessageload.MessageId.Data, strComment);

            sqlemailmessageload.SubmittedToHurricane.Data = true;
            sqlemailmessageload.DateSubmittedToHurricane.Data = DateTime.Now;
            sqlemailmessageload.SqlUpdate(sqlconn, sqlemailmessageload.MessageId.Data);

            sqlemailmessageload.CommitAuditTran(ref sqlconn);

            if (this.Delegateemailsent != null)
                this.Delegateemailsent.Invoke(
                    arraylistTo, 
                    arraylistCC,
                    ctlSubject.Text,
                    ctlText.Text);

            // Unlike ActionSend, this path does not set SkipMessageUpdateWarning before returning
            // to the parent form.
            base.ReturnToParentForm(DialogResult.OK);
        }
        /// <summary>
        /// Writes the composed message to a new message row and returns its id. Everything runs
        /// inside one audit transaction: creating the recipient domain if needed, inserting the
        /// message, linking attachments, then committing. The HTML is read from the editor before
        /// the transaction opens.
        /// </summary>
        public async Task<int> ActionSend_SaveEmailMessage() {
            string strHtml = await ctlWebBrowserEditor.GetSourceAsync();

            ExtCore_SqlConn sqlconn = null;
            // The column set is built only on the first call; later calls reuse the same table
            // object and its data table.
            if (sqlemailmessageload == null) {
                sqlemailmessageload = new TrlCore_SqlTable_EmailMessage(context);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.MessageId);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.CreateVoterId);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.VoterId);
                // ParticipantVoterId is selected only in internal marketing mode, matching the
                // assignment further down.
                if (context.global.IsInternalMarketingMode) sqlemailmessageload.SelectColumn(sqlemailmessageload.ParticipantVoterId);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.AddressFrom);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.AddressFromName);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.AddressTo);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.AddressCc);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.AddressBcc);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.BulkMail);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.DateCreated);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.DateSubmittedToHurricane);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.ToDomain);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.ToDomainId);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.OutboundMail);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.SubmittedToHurricane);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.Subject);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.BodyHtml);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.BodyText);
                sqlemailmessageload.SelectColumn(sqlemailmessageload.CampaignId);
                sqlemailmessageload.CreateDataTable();
            }

            TrlCore_SqlTable_EmailDomain sqlemaildomain = new TrlCore_SqlTable_EmailDomain(context);
            sqlemaildomain.SelectColumn(sqlemaildomain.EmailDomainId);
            sqlemaildomain.SelectColumn(sqlemaildomain.Domain);
            sqlemaildomain.SelectColumn(sqlemaildomain.DateCreated);

            sqlemailmessageload.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc("ActionSend_SaveEmailMessage", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",492));

            // SqlInitialize clears the previous values, so every field below is written fresh for
            // the new row.
            sqlemailmessageload.SqlInitialize();
            sqlemailmessageload.BodyHtml.Text = strHtml;
            sqlemailmessageload.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
            sqlemailmessageload.VoterId.Data = this.VoterID;
            if (context.global.IsInternalMarketingMode) {
                // With no participant given, the subject voter also becomes the participant. For
                // example, VoterID 17 with ParticipantVoterID 0 stores 17.
                if (ParticipantVoterID == 0)
                    sqlemailmessageload.ParticipantVoterId.Data = VoterID;
                else
                    sqlemailmessageload.ParticipantVoterId.Data = ParticipantVoterID;
            }


            sqlemailmessageload.AddressFrom.Text = context.global.EmailFrom;
            sqlemailmessageload.AddressFromName.Text = context.global.EmailName;
            // Only the To list is written here. CC and BCC follow further down and only when
            // ShowCC is set.
            sqlemailmessageload.AddressTo.Text = sqlemailrecipient.GetRecipientString_To();


            sqlemailmessageload.SetToDomain();
            if (sqlemailmessageload.ToDomain.Text == "")
                throw new ExtCore_Exception(
                    null,
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    "ActionSend_SaveEmailMessage",
                    513);

            sqlemaildomain.AltWhere(sqlemaildomain.Domain, "=", sqlemailmessageload.ToDomain.Text);
            int rc = sqlemaildomain.SqlReadConditional(sqlconn);
            if (rc != 0) {
                sqlemaildomain.SqlInitialize();
                sqlemaildomain.Domain.Text = sqlemailmessageload.ToDomain.Text;
                sqlemaildomain.DateCreated.Data = DateTime.Now.Date;
                sqlemaildomain.SqlInsert(sqlconn);
            }
            sqlemailmessageload.ToDomainId.Data = sqlemaildomain.EmailDomainId.Data;


            if (this.ShowCC) {
                string strEmailAddress;
                strEmailAddress = sqlemailrecipient.GetRecipientString_Cc();
                // Empty CC or BCC strings are skipped, so those columns keep the values set by
                // SqlInitialize.
                if (strEmailAddress != "") {
                    sqlemailmessageload.AddressCc.Text = strEmailAddress;
                }

                strEmailAddress = sqlemailrecipient.GetRecipientString_Bcc();
                if (strEmailAddress != "") {
                    sqlemailmessageload.AddressBcc.Text = strEmailAddress;
                }
            }

            sqlemailmessageload.BulkMail.Data = false;
            sqlemailmessageload.DateCreated.Data = DateTime.Now;
            sqlemailmessageload.OutboundMail.Data = true;
            sqlemailmessageload.SubmittedToHurricane.Data = false;
            // The Subject property is saved, not ctlSubject directly. OnClick_InsertTemplate
            // copies the box into that property.
            sqlemailmessageload.Subject.Text = Subject;
            sqlemailmessageload.BodyText.Text = ctlText.Text;
            sqlemailmessageload.SqlInsert(sqlconn);


            // Attachments share the open connection, so they commit or fail together with the
            // message.
            ActionSend_SaveEmailMessage_Attachments(sqlconn);

            sqlemailmessageload.CommitAuditTran(ref sqlconn);

            // The identity is read after commit and stored with Modified cleared, so the field is
            // not treated as a pending change.
            sqlemailmessageload.MessageId.Data = (int)sqlemailmessageload.GetIdentity(sqlconn);
            sqlemailmessageload.MessageId.Modified = false;


            return sqlemailmessageload.MessageId.Data;
        }
        /// <summary>
        /// Links each included grid attachment to the current message. The attachment content is
        /// stored once per key, made of the attachment name plus its date in
        /// year-month-day.hours:minutes:seconds:milliseconds form. An existing row with that key is
        /// reused and a new one is inserted otherwise.
        /// </summary>
        public void ActionSend_SaveEmailMessage_Attachments(ExtCore_SqlConn sqlconn) {
            if (this.sqlemailmessageattachment == null) return;

            TrlCore_SqlTable_EmailAttachment sqlemailattachmentWhere;
            sqlemailattachmentWhere = new TrlCore_SqlTable_EmailAttachment(context);
            sqlemailattachmentWhere.SelectColumn(sqlemailattachmentWhere.EmailAttachmentId);

            TrlCore_SqlTable_EmailAttachment sqlemailattachment;
            sqlemailattachment = new TrlCore_SqlTable_EmailAttachment(context);
            sqlemailattachment.SelectColumn(sqlemailattachment.AttachmentDate);
            sqlemailattachment.SelectColumn(sqlemailattachment.AttachmentName);
            sqlemailattachment.SelectColumn(sqlemailattachment.AttachmentSize);
            sqlemailattachment.SelectColumn(sqlemailattachment.Content);
            sqlemailattachment.SelectColumn(sqlemailattachment.DateCreated);
            sqlemailattachment.SelectColumn(sqlemailattachment.EmailAttachmentId);
            sqlemailattachment.SelectColumn(sqlemailattachment.Name);


            for (int intRow = 0; intRow < this.sqlemailmessageattachment.dtable.Rows.Count; intRow++) {
                sqlemailmessageattachment.GetData(intRow);
                // Rows the grid marks as not included are skipped entirely.
                if (!sqlemailmessageattachment.RowIncluded) continue;

                string strName = sqlemailmessageattachment.sqlemailattachment.AttachmentName.Text;
                strName += ".";
                strName += sqlemailmessageattachment.sqlemailattachment.AttachmentDate.Data.ToString("yyyy-MM-dd.HH:mm:ss:fff");

                sqlemailattachmentWhere.AltWhere(sqlemailattachmentWhere.Name, "=", strName);
                // When the key is found, sqlemailattachmentWhere already holds the existing id,
                // and the link below uses it.
                int rc = sqlemailattachmentWhere.SqlReadConditional(sqlconn);
                if (rc != 0) {
                    sqlemailattachment.SqlInitialize();

                    sqlemailattachment.AttachmentDate.Data = sqlemailmessageattachment.sqlemailattachment.AttachmentDate.Data;
                    sqlemailattachment.AttachmentName.Text = sqlemailmessageattachment.sqlemailattachment.AttachmentName.Text;
                    sqlemailattachment.AttachmentSize.Data = sqlemailmessageattachment.sqlemailattachment.AttachmentSize.Data;
                    sqlemailattachment.DateCreated.Data = DateTime.Now;
                    sqlemailattachment.Name.Text = strName;


                    // Content is read from the local file path kept in the grid row and stored in
                    // the new attachment row.
                    FileStream fileStream = File.OpenRead(sqlemailmessageattachment.FileName.Text);
                    if (fileStream == null)
                        throw new ExtCore_Exception(
                            null,
                            "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                            "ActionSend_SaveEmailMessage_Attachments",
                            605);

                    byte[] b = new byte[fileStream.Length];
                    fileStream.Read(b, 0, (int)fileStream.Length);
                    fileStream.Close();
                    sqlemailattachment.Content.Data = b;

                    sqlemailattachment.SqlInsert(sqlconn);

                    // The id of the newly inserted row is copied into the lookup table, so the
                    // link below uses the same variable in both cases.
                    sqlemailattachmentWhere.EmailAttachmentId.Data = sqlemailattachment.EmailAttachmentId.Data;
                }

                sqlemailmessageattachment.EmailAttachmentId.Data = sqlemailattachmentWhere.EmailAttachmentId.Data;
                sqlemailmessageattachment.MessageId.Data = sqlemailmessageload.MessageId.Data;
                sqlemailmessageattachment.SqlInsert(sqlconn);
            }
        }


        /// <summary>
        /// Same flow as ActionCC, except that the dialog opens with a different default recipient
        /// type.
        /// </summary>
        public override void ActionViewList() {
            TrlDesk_Compact_Email_Recipient compactemailrecpient;
            compactemailrecpient = new TrlDesk_Compact_Email_Recipient(context, this);
            compactemailrecpient.sqlemailrecipient = sqlemailrecipient;
            compactemailrecpient.DefaultRecipientType = 49853;
            compactemailrecpient.SubjectVoterId = VoterID;
            compactemailrecpient.ParticipantVoterId = ParticipantVoterID;
            compactemailrecpient.Prepare();
            compactemailrecpient.SetStartLocationToCursorPosition();
            DialogResult dialogresult = compactemailrecpient.LaunchAsModalDialog();
            try {
                if (dialogresult != DialogResult.OK) return;

                string strRecipientCC = sqlemailrecipient.GetRecipientString_Cc();
                if (strRecipientCC.Length > 252) {
                    strRecipientCC = ExtCore_String.Truncate(context, strRecipientCC, 252);
                    strRecipientCC += "...";
                }
                this.ctlMailCC.Text = strRecipientCC;

                string strRecipientTo = sqlemailrecipient.GetRecipientString_To();
                if (strRecipientTo.Length > 252) {
                    strRecipientTo = ExtCore_String.Truncate(context, strRecipientTo, 252);
                    strRecipientTo += "...";
                }
                this.ctlMailTo.Text = strRecipientTo;

            } finally {
                compactemailrecpient.FreeResources();
            }
        }
        /// <summary>
        /// Only informs the user. The zero delay gives the async method an await.
        /// </summary>
        public override async Task<int> ActionViewSettings() {
            MessageBox.Show("All settings are configured on the sending server.\nCall SybeTro For support.");

            await Task.Delay(0);

            return 0;
        }

        /// <summary>
        /// Builds the shared recipient table with all recipient columns plus the voter's contact id
        /// and three name parts. A second call throws instead of replacing a table that dialogs may
        /// already hold.
        /// </summary>
        public void CreateEmailRecipientTable() {
            if (sqlemailrecipient != null)
                throw new ExtCore_Exception(
                    null,
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    "CreateEmailRecipientTable",
                    674);

            sqlemailrecipient = new TrlCore_SqlTable_EmailRecipient(context);

            sqlemailrecipient.Join_Voter();
            sqlemailrecipient.SelectAll();

            sqlemailrecipient.SelectColumn(sqlemailrecipient.sqlvoter.ContactId);
            sqlemailrecipient.SelectColumn(sqlemailrecipient.sqlvoter.LastName);
            sqlemailrecipient.SelectColumn(sqlemailrecipient.sqlvoter.FirstName);
            sqlemailrecipient.SelectColumn(sqlemailrecipient.sqlvoter.MiddleName);

            sqlemailrecipient.CreateDataTable();
            // The data view is created with empty arguments once the table exists.
            sqlemailrecipient.CreateDataView("", "");

        }
        /// <summary>
        /// Must run after Launch_Read, because that method replaces sqlemailmessage, which is the
        /// table LoadMergeWords receives.
        /// </summary>
        public void CreateMergeTable() {
            LoadMergeWords(null, sqlemailmessage);
        }
        public override async Task<int> GetEditorAsync() {
            return 0;
        }
        /// <summary>
        /// Builds the unsubscribe link from the database name and an eid parameter. The parameter
        /// is the address encrypted by GetEncrypted with argument 16 and then written as a hex
        /// string by GetHexStringFromByteArray.
        /// </summary>
        public string GetHtmlUnsubscribeURL(string strEmail) {
            string strHexString;
            string strUnsubscribeURL =
                "https://www.mailhost.example/" +
                sqlemailmessage.sqldatabase.DatabaseNameProperty +
                "/Unsubscribe.aspx";

            strHexString = GetHexStringFromByteArray(context, GetEncrypted(context, strEmail, 16));

            return strUnsubscribeURL + "?eid=" + strHexString;
        }
        /// <summary>
        /// This writer never reports a scheduled or already sent state.
        /// </summary>
        public override bool IsScheduledSendingOrSent() {
            return false;
        }
        /// <summary>
        /// Entry point for a single recipient. It stores the voter id, shows the address, and adds
        /// one To row whose name fields come from Cardvoter. It then rebuilds the message table and
        /// loads the merge words, so Cardvoter must already be set.
        /// </summary>
        public void Launch(int intVoterId, string strAddressTo) {

            VoterID = intVoterId;
            ctlMailTo.Text = strAddressTo;

            sqlemailrecipient.SqlInitialize();
            sqlemailrecipient.SendTo.Data = true;
            sqlemailrecipient.VoterId.Data = intVoterId;
            sqlemailrecipient.EmailAddress.Text = strAddressTo;
            sqlemailrecipient.sqlvoter.ContactId.Data = intVoterId;
            sqlemailrecipient.sqlvoter.LastName.Text = Cardvoter.sqlvoter.LastName.Text;
            sqlemailrecipient.sqlvoter.FirstName.Text = Cardvoter.sqlvoter.FirstName.Text;
            sqlemailrecipient.sqlvoter.MiddleName.Text = Cardvoter.sqlvoter.MiddleName.Text;
            // CreateDataRow appends the values set since SqlInitialize as a new row.
            // GetRecipientString_To later reads it back.
            sqlemailrecipient.CreateDataRow();


            Launch_Read(intVoterId);

            CreateMergeTable();
        }
        /// <summary>
        /// Forwards to the two-argument overload.
        /// </summary>
        public void Launch(int intVoterId, string strAddressTo, string strAddressCc) {
            Launch(intVoterId, strAddressTo);
        }
        /// <summary>
        /// Internal marketing variant. It throws outside that mode and also records the
        /// participant, which the save and the template placeholders use.
        /// </summary>
        public void Launch(int intVoterId, int intParticipantID, string strAddressTo, string strAddressCc) {
            if (!context.global.IsInternalMarketingMode)
                throw new ExtCore_Exception(
                    null,
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    "Launch",
                    743);

            VoterID = intVoterId;
            ParticipantVoterID = intParticipantID;
            ctlMailTo.Text = strAddressTo;

            sqlemailrecipient.SqlInitialize();
            sqlemailrecipient.SendTo.Data = true;
            sqlemailrecipient.VoterId.Data = intVoterId;
            sqlemailrecipient.EmailAddress.Text = strAddressTo;
            sqlemailrecipient.sqlvoter.ContactId.Data = intVoterId;
            sqlemailrecipient.sqlvoter.LastName.Text = Cardvoter.sqlvoter.LastName.Text;
            sqlemailrecipient.sqlvoter.FirstName.Text = Cardvoter.sqlvoter.FirstName.Text;
            sqlemailrecipient.sqlvoter.MiddleName.Text = Cardvoter.sqlvoter.MiddleName.Text;
            sqlemailrecipient.CreateDataRow();

            Launch_Read(intVoterId, intParticipantID);

            CreateMergeTable();
        }
        /// <summary>
        /// Like the participant overload, but the contact id and names come from the supplied voter
        /// object instead of Cardvoter.
        /// </summary>
        public void Launch(int intVoterId, int intParticipantID, TrlCore_SqlTable_Voter sqlvoterObject, string strAddressTo, string strAddressCc) {
            if (!context.global.IsInternalMarketingMode)
                throw new ExtCore_Exception(
                    null,
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    "Launch",
                    768);

            VoterID = intVoterId;
            ParticipantVoterID = intParticipantID;
            ctlMailTo.Text = strAddressTo;

            sqlemailrecipient.SqlInitialize();
            sqlemailrecipient.SendTo.Data = true;
            sqlemailrecipient.VoterId.Data = intVoterId;
            sqlemailrecipient.EmailAddress.Text = strAddressTo;
            sqlemailrecipient.sqlvoter.ContactId.Data = sqlvoterObject.ContactId.Data;
            sqlemailrecipient.sqlvoter.LastName.Text = sqlvoterObject.LastName.Text;
            sqlemailrecipient.sqlvoter.FirstName.Text = sqlvoterObject.FirstName.Text;
            sqlemailrecipient.sqlvoter.MiddleName.Text = sqlvoterObject.MiddleName.Text;
            sqlemailrecipient.CreateDataRow();

            Launch_Read(intVoterId, intParticipantID);

            CreateMergeTable();
        }
        /// <summary>
        /// Maps each loaded merge definition, by trimmed item name, reference id and merge id, onto
        /// the contact id column of the message's joined voter.
        /// </summary>
        public void Launch_AddMergeData() {
            for (int intRow = 0; intRow < sqlemaildatamerge.dtable.Rows.Count; intRow++) {
                sqlemaildatamerge.GetData(intRow);

                MapField(
                    sqlemaildatamerge.MergeItemName.Text.Trim(),
                    sqlemaildatamerge.dstrRefId.Text,
                    sqlemaildatamerge.MergeId.Data,
                    sqlemailmessage.sqlvoter.ContactId);
            }
        }
        
        /// <summary>
        /// Recreates sqlemailmessage with joins to the voter, the primary contact relation and the
        /// home address, selecting message fields and voter fields for merging. It then loads the
        /// data-merge definitions. Columns passed with true are the message keys and core fields.
        /// </summary>
        public void Launch_Read(int intId) {
            sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.Join_Voter();
            sqlemailmessage.sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
            sqlemailmessage.sqlvoter.JoinOuter_HomeAddress();

            sqlemailmessage.SelectColumn(sqlemailmessage.BodyHtml, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressFrom, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressFromName, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressTo, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.SubmittedToHurricane, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.Subject, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.VoterId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.ToDomain, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.MessageId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContactId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionLastAmount);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionLastDate);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionMax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.FirstName);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.MiddleName);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.LastName);

            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street2);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street3);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.City);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.State);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.ZipCode);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.County);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneHome);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneAlt);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneCell);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneBus);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneBusFax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneFax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.EmailAddress);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.AltEmailAddress);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.BirthDate);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Title);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Suffix);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Occupation);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Employer);

            sqlemailmessage.CreateDataTable();

            // Merge definitions are loaded fresh on every call, replacing any earlier set.
            sqlemaildatamerge = new TrlCore_SqlTable_EmailDataMerge(this.context, true);
            sqlemaildatamerge.CreateDataTable();
            sqlemaildatamerge.SqlLoad(null, true);
        }
        /// <summary>
        /// Internal marketing variant of Launch_Read. It throws outside that mode, selects
        /// ParticipantVoterId, and skips the primary contact join.
        /// </summary>
        public void Launch_Read(int intId, int intParticipantID) {
            if (!context.global.IsInternalMarketingMode)
                throw new ExtCore_Exception(
                    null,
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    "Launch_Read",
                    857);


            sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context);
            sqlemailmessage.Join_Voter();
            sqlemailmessage.sqlvoter.JoinOuter_HomeAddress();

            sqlemailmessage.SelectColumn(sqlemailmessage.BodyHtml, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressFrom, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressFromName, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.AddressTo, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.SubmittedToHurricane, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.Subject, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.VoterId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.ParticipantVoterId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.ToDomain, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.MessageId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContactId, true);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionLastAmount);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionLastDate);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.ContributionMax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.FirstName);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.MiddleName);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.LastName);

            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street2);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.Street3);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.City);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.State);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.ZipCode);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.sqladdressHome.County);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneHome);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneAlt);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneCell);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneBus);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneBusFax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.PhoneFax);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.EmailAddress);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.AltEmailAddress);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.BirthDate);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Title);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Suffix);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Occupation);
            sqlemailmessage.SelectColumn(sqlemailmessage.sqlvoter.Employer);

            sqlemailmessage.CreateDataTable();

            sqlemaildatamerge = new TrlCore_SqlTable_EmailDataMerge(this.context, true);
            sqlemaildatamerge.CreateDataTable();
            sqlemaildatamerge.SqlLoad(null, true);
        }

        /// <summary>
        /// Replaces the editor content with a chosen template. In internal marketing mode it first
        /// fills the "[product]" and "[firstname]" placeholders, then syncs the filter mode, HTML,
        /// text and subject.
        /// </summary>
        public override async Task<int> OnClick_InsertTemplate(object sender, EventArgs evArgs) {
            int rc = this.VerifyCKEditorReady();
            if (rc != 0) return 0;

            TrlDesk_Compact_EmailTemplate_Select fmTemplateSelect = new TrlDesk_Compact_EmailTemplate_Select(context, this);
            fmTemplateSelect.DocumentType = 2;

            await fmTemplateSelect.PrepareAsync();
            fmTemplateSelect.LaunchAsModalDialog();
            try {
                if (fmTemplateSelect.DialogResult == DialogResult.Cancel) return 0;

                string strHtml = fmTemplateSelect.TemplateHtml;
                if (context.global.IsInternalMarketingMode) {
                    TrlCore_SqlTable_Voter sqlvoterOrganization = new TrlCore_SqlTable_Voter(context);
                    sqlvoterOrganization.JoinOuter_Organization();
                    sqlvoterOrganization.SelectColumn(sqlvoterOrganization.sqlorg.OrgTypeId);

                    // "[product]" is replaced only when the voter's organization row is read
                    // successfully; otherwise the placeholder stays.
                    rc = sqlvoterOrganization.SqlReadConditional(null, VoterID);
                    if (rc == 0)
                        strHtml = strHtml.Replace("[product]", sqlvoterOrganization.sqlorg.GetProductDescription());

                    TrlCore_SqlTable_Voter sqlvoterParticipant = new TrlCore_SqlTable_Voter(context);
                    sqlvoterParticipant.SelectColumn(sqlvoterParticipant.FirstName);

                    // "[firstname]" uses the participant's first name, not the subject voter's,
                    // and is also skipped when the read fails.
                    rc = sqlvoterParticipant.SqlReadConditional(null, ParticipantVoterID);
                    if (rc == 0)
                        strHtml = strHtml.Replace("[firstname]", sqlvoterParticipant.FirstName.Text);
                }

                // The editor is recreated in the template's filter mode before the HTML is set, so
                // the content loads under the matching filtering.
                if (fmTemplateSelect.FilterContent != ctlWebBrowserEditor.FilterContent) {
                    await ctlWebBrowserEditor.GetCKEditorAsync(
                        fmTemplateSelect.FilterContent);
                    ctlFilterContent.Checked = fmTemplateSelect.FilterContent;
                }

                await SetHtmlAsync(strHtml);

                ctlText.Text = fmTemplateSelect.TemplateText;
                ctlSubject.Text = fmTemplateSelect.Subject;

                Subject = ctlSubject.Text;
                // The checkbox is set without firing its events. On the branch above it was
                // already set with events when the filter changed.
                ctlFilterContent.AssignWithoutFiringEvents(fmTemplateSelect.FilterContent);
            } finally {
                fmTemplateSelect.FreeResources();
            }
            return 0;
        }
        /// <summary>
        /// Saves the current message as the user's signature template. It updates the linked
        /// template if it exists; otherwise it creates one, links it to the user, and caches the
        /// result globally for later writers.
        /// </summary>
        public async Task<int> OnClickSaveSignature(object sender, EventArgs evArgs) {
            TrlCore_SqlTable_User sqluserLogon = context.global.sqluserLogon;
            ExtCore_SqlConn sqlconn = null;

            int rc = this.VerifyCKEditorReady();
            if (rc != 0) return 0;

            DialogResult dialogresult = VerifyIntent(
                this,
                "The contents of this email message will be saved as your signature template, and be used as the initial content for new messages.  Do you wish to proceed?");
            if (dialogresult != DialogResult.OK) return 0;

            TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.MessageType);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyHtml);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyText);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.CreateVoterId);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.DateCreated);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.Name);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.Subject);
            sqlemailtemplate.SelectColumn(sqlemailtemplate.FilterContent);

            // A stored id whose row no longer exists is reset to 0, which sends control into the
            // create branch below.
            if (sqluserLogon.SignatureEmailTemplateId.Data != 0) {
                rc = sqlemailtemplate.SqlReadConditional(sqlconn, sqluserLogon.SignatureEmailTemplateId.Data);
                if (rc == 0) {
                    sqlemailtemplate.BeginAuditTran(ref sqlconn, 11062, sqluserLogon.SignatureEmailTemplateId.Data, "Update email signature template");
                    sqlemailtemplate.Subject.Text = ctlSubject.Text;
                    sqlemailtemplate.FilterContent.AssignIfDifferent(ctlFilterContent.Checked);

                    string strHtml = await ctlWebBrowserEditor.GetSourceAsync();
                    // When the editor returns null, a minimal editable body is saved instead, so
                    // the template always has HTML.
                    if (strHtml == null) strHtml = "<BODY contentEditable=true></BODY>";

                    sqlemailtemplate.BodyHtml.Text = strHtml;
                    sqlemailtemplate.BodyText.Text = ctlText.Text;
                    sqlemailtemplate.SqlUpdate(sqlconn, sqlemailtemplate.EmailTemplateId.Data);
                    sqlemailtemplate.CommitAuditTran(ref sqlconn);
                } else
                    sqluserLogon.SignatureEmailTemplateId.Data = 0;
            }
            if (sqluserLogon.SignatureEmailTemplateId.Data == 0) {
                sqlemailtemplate.BeginAuditTran(ref sqlconn, 0, 0, null);
                // New signatures are named "Signature - " followed by the user's last and first
                // names.
                sqlemailtemplate.Name.Text = "Signature - " + sqluserLogon.sqlvoter.LastName.Text + ", " + sqluserLogon.sqlvoter.FirstName.Text;

                sqlemailtemplate.Subject.Text = ctlSubject.Text;
                sqlemailtemplate.FilterContent.AssignIfDifferent(ctlFilterContent.Checked);

                sqlemailtemplate.DateCreated.Data = DateTime.Now;
                sqlemailtemplate.MessageType.Data = 2;

                string strHtml = await ctlWebBrowserEditor.GetSourceAsync();
                if (strHtml == null) strHtml = "<BODY contentEditable=true></BODY>";

                sqlemailtemplate.BodyHtml.Text = strHtml;
                sqlemailtemplate.BodyText.Text = ctlText.Text;
                sqlemailtemplate.CreateVoterId.Data = sqluserLogon.VoterId.Data;
                sqlemailtemplate.SqlInsert(sqlconn);

                sqluserLogon.SignatureEmailTemplateId.Data = sqlemailtemplate.EmailTemplateId.Data;
                // The new template id is written to the user row inside the same transaction. The
                // audit entry is recorded at commit with the new id.
                sqluserLogon.SqlUpdate(sqlconn, sqluserLogon.UserId.Data);
                sqlemailtemplate.CommitAuditTran(
                    ref sqlconn,
                    11062,
                    sqluserLogon.SignatureEmailTemplateId.Data,
                    "Create email signature template");
            }

            // Caching here lets PrepareControlsAsync_After skip reading the template for later
            // messages, because it reads only while the cached HTML is null.
            context.global.SignatureEmailTemplateHtml = sqlemailtemplate.BodyHtml.Text;
            context.global.SignatureEmailTemplateText = sqlemailtemplate.BodyText.Text;

            ExtCore_Util.DisplayResult(
                context,
                "The current message content has been saved as your current signature template.");
            return 0;
        }


        /// <summary>
        /// Menu handler. It checks that the editor is ready before delegating to
        /// ActionSaveTemplateAs.
        /// </summary>
        async Task<int> OnClickSaveTemplate(object sender, EventArgs evArgs) {
            int rc = this.VerifyCKEditorReady();
            if (rc != 0) return 0;

            await ActionSaveTemplateAs();
            return 0;
        }
        /// <summary>
        /// Prompts before closing unless a reconnect shutdown is in progress, the message was sent,
        /// or another operation holds the global Processing flag. Cancel keeps the form open.
        /// </summary>
        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs) {
            if (context.global.ShutdownRequested_UnableToReconnect) return;

            if (SkipMessageUpdateWarning) return;
            if (context.global.Processing) return;
            // The flag blocks nested processing while the modal prompt is up, and the finally
            // block always releases it.
            context.global.Processing = true;

            try {
                DialogResult dialogresult = VerifyIntent(this, "Any updates to message content will be discarded.  Do you wish to proceed?");
                if (dialogresult == DialogResult.Cancel) {
                    formclosingeventargs.Cancel = true;
                    return;
                }
                this.OnFormClosing_Cleanup();

            } catch (Exception exception) {
                // Exceptions are rethrown only during a reconnect shutdown; otherwise they go to
                // ProcessException_Core.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ProcessException_Core(context, exception);
            } finally {
                context.global.Processing = false;
            }
        }

        /// <summary>
        /// Window preferences are restored before the 800 by 600 panel size and the tabs are built.
        /// The attachments tab exists only when AllowAttachments is set, which the constructor
        /// does.
        /// </summary>
        protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout) {
            int intPanelHeaderHeight;

            this.SupportsResizing = true;

            await this.RestoreWindowPreferencesAsync();

            panel.Size = new System.Drawing.Size(800, 600);

            PrepareControls_TabControl(panel, layout);
            await PrepareControls_Tab_Html(ctltabControl, " Normal");
            await PrepareControls_Tab_Text(ctltabControl, "Text Version");
            if (AllowAttachments)
                PrepareControls_Tab_Attachments(ctltabControl, "Attachments");


            // Header height is 135 + 27 + 4 = 166 pixels, docked to the top.
            intPanelHeaderHeight = 135;
            intPanelHeaderHeight += 27;
            intPanelHeaderHeight += 4;
            ctlPanelHeader = layout.CreatePanel(panel.Width, intPanelHeaderHeight);
            ctlPanelHeader.Dock = DockStyle.Top;
            PrepareControls_Panel_Header(ctlPanelHeader);


            CreateControlButton_Cancel();
            // With no CancelButton assigned, the Escape key does not trigger the cancel action.
            this.CancelButton = null;
            ctlSend = CreateControlButton(" Send", 100, OnClick_Send);
            ctlSend.Image = ExtDesk_Icon.mail_send_receive16a;
            ctlSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ctlFromSettings.TabStop = false;
            // Tab indexes step by 5 or 10 from From to Cancel, which leaves gaps between them.
            ctlFrom.TabIndex = 5;
            ctlTo.TabStop = false;
            ctlMailTo.TabIndex = 10;
            ctlCC.TabStop = false;
            ctlMailCC.TabIndex = 20;
            ctlSubject.TabIndex = 30;
            ctltabControl.TabIndex = 40;
            ctlSend.TabIndex = 80;
            Button_Cancel.TabIndex = 90;

            return 0;
        }
        /// <summary>
        /// Runs after the controls exist. It locks the address boxes, fills the SMTP identity from
        /// global settings, and opens the editor either empty or with the user's signature
        /// template.
        /// </summary>
        protected override async Task<int> PrepareControlsAsync_After() {
            context.global.GetLogonCommittee();

            // To and CC are read-only, so recipients change only through the dialogs, which edit
            // the shared table.
            this.ctlMailTo.ReadOnly = true;
            this.ctlMailCC.ReadOnly = true;

            // The From display has the form 'Name' <address>.
            this.SmtpFromAddress = "'" + context.global.EmailName + "' <" + context.global.EmailFrom + ">";
            this.ctlFrom.ReadOnly = true;
            this.SmtpReplyAddress = context.global.EmailReply;
            this.SmtpSenderName = context.global.EmailOrganization;
            this.SmtpOrganizationName = context.global.EmailOrganization;


            if (sqlemailtemplate == null) {
                sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyHtml);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.BodyText);
                sqlemailtemplate.SelectColumn(sqlemailtemplate.FilterContent);
            }

            int rc;
            // The signature is read only when no HTML is cached globally and the user has a
            // template id. A successful read fills all four cached values.
            if (context.global.SignatureEmailTemplateHtml == null) {
                if (!context.global.sqluserLogon.SignatureEmailTemplateId.NullValue) {
                    rc = sqlemailtemplate.SqlRead(null, context.global.sqluserLogon.SignatureEmailTemplateId.Data);
                    if (rc == 0) {
                        context.global.SignatureEmailTemplateId = sqlemailtemplate.EmailTemplateId.Data;
                        context.global.SignatureEmailTemplateHtml = sqlemailtemplate.BodyHtml.Text;
                        context.global.SignatureEmailTemplateText = sqlemailtemplate.BodyText.Text;
                        context.global.SignatureEmailTemplateFilterContent = sqlemailtemplate.FilterContent.Data;
                    }
                }
            }

            ctlWebBrowserEditor.PanelformOwner = Cardvoter;

            // With no signature id, the editor opens with filtering on and no content.
            if (context.global.SignatureEmailTemplateId == 0) {
                await ctlWebBrowserEditor.GetCKEditorAsync(true);
                EditorActive = true;
                ctlFilterContent.Checked = true;
            } else {

                // The template is read again only when the loaded row does not match the cached
                // id. A failed read shows an error but still opens the editor with the table's
                // current values.
                if (sqlemailtemplate.EmailTemplateId.Data != context.global.SignatureEmailTemplateId) {
                    rc = sqlemailtemplate.SqlRead(null, context.global.SignatureEmailTemplateId);
                    if (rc != 0) ExtDesk_Util.DisplayError("Template ID " + context.global.SignatureEmailTemplateId + " not found.");
                }

                await ctlWebBrowserEditor.GetCKEditorAsync(sqlemailtemplate.FilterContent.Data);
                EditorActive = true;
                ctlFilterContent.Checked = sqlemailtemplate.FilterContent.Data;
                await SetHtmlAsync(sqlemailtemplate.BodyHtml.Text);
            }

            SetControlsEnableState();

            return 0;
        }
        /// <summary>
        /// The grid is inset by 5 pixels on each side, so 10 is taken from the page width and
        /// height, and it is anchored to all sides to resize with the page.
        /// </summary>
        public override void PrepareControls_Tab_Attachments(ExtDesk_TabControl tabcontrol, string strPage) {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage(strPage);
            ExtDesk_Layout layout = tabpage.OpenLayout();
            ctlAttachment = new TrlDesk_DataGridUnit_EmailMessageAttachment(context);
            layout.x += 5;
            layout.y += 5;
            ctlAttachment.Width = tabpage.Width - 10;
            ctlAttachment.Height = tabpage.Height - 10;
            layout.PlaceControl(ctlAttachment);
            ctlAttachment.AnchorAllSides();

            ctlAttachment.Prepare();
            // Binding the grid's table here is what later lets the save step see the attachments.
            sqlemailmessageattachment = this.ctlAttachment.sqlemailmessageattachment;
        }
        /// <summary>
        /// Adds Edit, Save, the template buttons and a priority box. Index 1 selects "Normal", the
        /// second item added.
        /// </summary>
        public override void PrepareControls_ToolStripFile_Detail() {
            ctlEdit = ctlToolStripFile.AddButton("Edit", "Enter edit mode so that the message contents can be updated.", ExtDesk_Icon.edit16, OnClick_Edit);
            ctlSave_ToolStripButton = ctlToolStripFile.AddButton("Save", "Save the message", ExtDesk_Icon.save16, OnClick_Save);
            ctlToolStripFile.AddSeparator();
            ctlInsertTemplate = ctlToolStripFile.AddButton("Insert Template", "Replace the current message contents with the contents of a previously created template.", ExtDesk_Icon.insert_doc16, this.OnClick_InsertTemplate);
            ctlToolStripFile.AddButton("Save Template", "Save the current message as a template.", ExtDesk_Icon.save16, OnClick_SaveTemplateAs);
            ctlToolStripFile.AddSeparator();

            ctlToolStripFile.AddLabel("Priority", null);
            ctlcomboPriority = ctlToolStripFile.AddComboBox();
            ctlcomboPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            ctlcomboPriority.DropDownWidth += 15;
            ctlcomboPriority.AutoSize = false;
            ctlcomboPriority.Size = new System.Drawing.Size(60, ctlcomboPriority.Height);

            ctlcomboPriority.Add("Low", TrlCore_Constants.EMAIL_MESSAGE_PRIORITY_LOW);
            ctlcomboPriority.Add("Normal", TrlCore_Constants.EMAIL_MESSAGE_PRIORITY_NORMAL);
            ctlcomboPriority.Add("High", TrlCore_Constants.EMAIL_MESSAGE_PRIORITY_HIGH);
            ctlcomboPriority.Add("None", TrlCore_Constants.EMAIL_MESSAGE_PRIORITY_NONE);
            ctlcomboPriority.SelectedIndex = 1;

        }
        /// <summary>
        /// MenuitemInsertTemplate is assigned here, and SetControlsEnableState uses it, so this
        /// must run before that method.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip) {
            this.PrepareToolStrip_FileEdit();
            this.PrepareToolStrip_Help();
            this.MenuitemInsertTemplate = this.MenuButton_File.Add("Insert template...", this.OnClick_InsertTemplate);
            this.MenuButton_File.CreateDivider();
            this.MenuButton_File.Add("Save as a template...", OnClickSaveTemplate);
            this.MenuButton_File.Add("Save as your signature", OnClickSaveSignature);
        }

        /// <summary>
        /// Edit and Save are always disabled and Send and priority always enabled. The editor state
        /// decides whether the subject, templates, text version, merge words and link button can be
        /// used.
        /// </summary>
        public override void SetControlsEnableState() {
            this.ctlEdit.Enabled = false;
            this.ctlSave_ToolStripButton.Enabled = false;

            if (this.EditorActive) {
                ExtCore_Console.WriteLine(context,
                    ExtCore_Debug.GetSourceLoc("SetControlsEnableState",
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    1304)
                    + " - editor active");
                ctlSubject.ReadOnly = false;
                ctlInsertTemplate.Enabled = true;
                MenuitemInsertTemplate.Enabled = true;
                ctlAutoGenerateTextVersion.Enabled = true;
                // With auto-generate checked, the text box is read-only and Generate is disabled.
                // Otherwise both are editable and the box is white.
                if (ctlAutoGenerateTextVersion.Checked) {
                    ctlGenerateText.Enabled = false;
                    ctlText.ReadOnly = true;
                    ctlText.BackColor = ctlText.ReadOnlyBackColor;
                } else {
                    ctlGenerateText.Enabled = true;
                    ctlText.ReadOnly = false;
                    ctlText.BackColor = System.Drawing.Color.White;
                }

                ctlcomboMergeWords.Enabled = true;
                if (ctlCreateLink != null) ctlCreateLink.Enabled = true;

            } else {
                ExtCore_Console.WriteLine(context,
                    ExtCore_Debug.GetSourceLoc("SetControlsEnableState",
                    "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Email_Writer_Single.CS",
                    1327)
                    + " - editor not active");
                ctlSubject.ReadOnly = true;
                ctlInsertTemplate.Enabled = false;
                MenuitemInsertTemplate.Enabled = false;
                ctlAutoGenerateTextVersion.Enabled = false;
                ctlGenerateText.Enabled = false;
                ctlText.ReadOnly = true;

                ctlcomboMergeWords.Enabled = false;
                if (ctlCreateLink != null) ctlCreateLink.Enabled = false;

            }

            // The filter checkbox is always disabled here; the filter mode changes only through
            // templates and editor setup.
            ctlFilterContent.Enabled = false;
            this.ctlSend.Enabled = true;
            this.ctlcomboPriority.Enabled = true;
        }
    }
}
