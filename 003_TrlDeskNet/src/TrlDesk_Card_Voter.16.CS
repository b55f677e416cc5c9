using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
        /*=======================================================================================
        *
        *      Class    TrlDesk_Card_Voter
        *               
        *      Desc     GUI class for editing a Card of Voter (Contact) data
        *               This card is part of a card container to allow many cards to be opened
        *               
        *      Usage    The constructor for the controls is called when the form
        *               is instantiated.  However the initialization functions for each control
        *               as well as retrieval of data is done in the PrepareAsyn method and also
        *               the bind data functions.
        *
        *========================================================================================*/
public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card {
        /*=======================================================================================
        *      Function    Read_Prepare_VoterDocument
        *      Desc        Prepares the voter document attachments table and its columns
        *
        *========================================================================================*/
        public void Read_Prepare_VoterDocument() {
                /* Document Attachments */
                sqlvoterdocument = new TrlCore_SqlTable_VoterDocument(context);
                sqlvoterdocument.JoinOuter_Document();

                sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.DocumentReferenceId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.OwnerId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.Name);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.ParentDocumentReferenceId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.IsFolder);

                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DocumentId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DocumentCategoryId);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DateCreatedUTC);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DateImportedUTC);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DateLastAccessedUTC);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.DocumentSize);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.Image32x32);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.ImageWidth);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.ImageHeight);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.PublishOnWeb);
                sqlvoterdocument.SelectColumn(sqlvoterdocument.sqldocument.Name);
                sqlvoterdocument.CreateDataTable();
        }

        public void Read_PrimaryContact() {
                sqlvoterrelationPrimaryContact.Where(sqlvoterrelationPrimaryContact.SubjectVoterKey, "=",
                        sqlvoter.ContactId.Data);

                sqlvoterrelationPrimaryContact.WhereAnd(sqlvoterrelationPrimaryContact.PrimaryContact, "=", true);
                sqlvoterrelationPrimaryContact.SqlReadConditional(null);
        }

        /// <summary>
        ///     Loop through all pledge details and get the associated pledge header row and
        ///     place it as the tag of the pledge detail
        /// </summary>
        public void Read_Prolog_PledgeDetails() {
                for (var intCounterp = 0;
                     intCounterp < sqlpledgedetail.dtable.Rows.Count;
                     intCounterp++) {
                        sqlpledgedetail.GetData(intCounterp);
                        sqlpledgeheader.FindRow(sqlpledgedetail.PledgeHeaderId.Data);

                        if (sqlpledgeheader.drow == null) throw new ExtCore_Exception();
                        sqlpledgedetail.SetDataRowTag(sqlpledgeheader.drow);
                }

                sqlpledgedetail.dtable.AcceptChanges();
        }

        /*=======================================================================================
        *      Function    ResetAfterCommit
        *      Desc        Resets the attribute grids after the record has been committed
        *
        *========================================================================================*/
        public override void ResetAfterCommit() {
                if (TreegridunitattributecardUser != null) {
                        if (sqluser.UserId.Data != 0) TreegridunitattributecardUser.Reset();
                }

                if (TabpageAttribute != null) Treegridunitattributecard.Reset();
        }


        public void ResetAttributes() {
                ResetAttributes(TreeviewAttributes.Nodes);
        }

        public void ResetAttributes(TreeNodeCollection treenodecollection) {
                var treenodeTemp = default(ExtDesk_TreeNode);

                for (var intCounter = 0;
                     intCounter < treenodecollection.Count;
                     intCounter++) {
                        treenodeTemp = (ExtDesk_TreeNode)treenodecollection[intCounter];
                        treenodeTemp.OriginalCheckedValue = treenodeTemp.Checked;

                        if (treenodeTemp.Nodes.Count != 0) ResetAttributes(treenodeTemp.Nodes);
                }
        }

        /// <summary>
        ///     Sends an email message.
        /// </summary>
        /// <param name="strEmailAddress">
        ///     Email address of voter
        /// </param>
        public async System.Threading.Tasks.Task<int> SendEmail(string strEmailAddress) {
                var panelCompact = default(ExtDesk_Compact_WebView2RunTimeMessage);
                var strAddressBcc = "";
                var flgUseRelationEmail = true;

                /*--------------------------------------------------*
                 *  Check to see if browser feature enabled; if not, then
                 *   inform user how to enable as this requires admin privileges
                 *
                 *  see Method 3.  https://docs.microsoft.com/en-us/microsoft-edge/webview2/concepts/distribution
                 *--------------------------------------------------*/
                if (context.@global.WebView2FailedInitialization) {
                        /*--------------------------------------------------*
                         *   Create a panel for displaying messages
                         *--------------------------------------------------*/
                        panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(
                                context, this);

                        /*--------------------------------------------------*
                         *   Launch and end function
                         *--------------------------------------------------*/
                        panelCompact.LaunchAsModalDialog();
                        return 0;
                }

                /*--------------------------------------------------*
                 *   Get the bcc and forward email address codes
                 *--------------------------------------------------*/
                strAddressBcc = context.@global.sqluserLogon.GetBccAndFwdEmailAddressCodes(true);

                /*--------------------------------------------------*
                 *   Don't open the email box twice
                 *--------------------------------------------------*/
                if (Cardemailwritersingle != null) {
                        ExtCore_Util.DisplayError(context,
                                "An email message form is already open.  Please complete or close this form before attempting to open another email message form.");
                        return 0;
                }

                /*--------------------------------------------------*
                 *   If we are using TrailBlazer to send the email, we must
                 *     check the committee's settings for smtp server
                 *--------------------------------------------------*/
                if (!context.@global.sqlcommitteeLogon.SmtpUseServerSideEmail.Data && context.@global
                            .sqlcommitteeLogon.SmtpServer.Text == "") {
                        ExtDesk_Util.DisplayError(
                                "E-Mail Settings in Committee record must be configured before e-mails can be sent.  Please contact technical support.");
                        return 0;
                }

                /*--------------------------------------------------*
                 *   Relation email only applies in internal marketing mode
                 *--------------------------------------------------*/
                if (IsInternalMarketingMode == false) flgUseRelationEmail = false;

                /*--------------------------------------------------*
                 *   We need to determine if we editing a relation or voter
                 *--------------------------------------------------*/
                if (CreateNewFlag) flgUseRelationEmail = false;

                flgUseRelationEmail = false;
                if (flgUseRelationEmail) {
                        await OnClick_Email_Relation();
                        return 0;
                }

                /*--------------------------------------------------*
                 *   Ensure we have an email address for voter
                 *--------------------------------------------------*/
                if (strEmailAddress == "") {
                        ExtDesk_Util.DisplayError(
                                "No email address has been set in the Contact information.  Please enter one before continuing.");
                        return 0;
                }

                if (!TrlCore_Util.IsEmail(context, strEmailAddress)) {
                        ExtDesk_Util.DisplayError("Email Address of [" + strEmailAddress + "] is not valid.\n" +
                                                  "Please correct before continuing.");
                        return 0;
                }

                /*--------------------------------------------------*
                 *   If we are using Email Client, then simply show the mail
                 *     client configured to send the message
                 *--------------------------------------------------*/
                if (context.@global.SendTranEmailThruTB == false) {
                        ExtDesk_LinkLabel.OnClick_MailTo_Static(context, strEmailAddress, strAddressBcc);
                        return 0;
                }

                /*--------------------------------------------------*
                 *   Create the email writer card
                 *--------------------------------------------------*/
                Cardemailwritersingle = new TrlDesk_Card_Email_Writer_Single(context, formContainer);

                /*--------------------------------------------------*
                 *   Set display location of the form on the screen
                 *--------------------------------------------------*/
                Cardemailwritersingle.Cardvoter = this;
                await Cardemailwritersingle.PrepareAsync();
                Cardemailwritersingle.SetStartLocationToCenterScreen();

                /*--------------------------------------------------*
                 *   Load data and display the form
                 *--------------------------------------------------*/
                Cardemailwritersingle.Launch(sqlvoter.ContactId.Data, strEmailAddress);
                if (IsInternalMarketingMode)
                        Cardemailwritersingle.Delegateemailsent = new ExtCore_Delegate_EmailSent(OnEmailSent);

                Cardemailwritersingle.LaunchAsModelessDialog(formContainer,
                        OnClosed_EmailForm);
                return 0;
        }

        /// <summary>
        ///     Query the voter default address and set the address label.
        /// </summary>
        public void SetAddressLabel() {
                int intLineCount;
                string strStreet;


                if (context.@global.IsInternalMarketingMode) return;
                sqlvoteraddress.FindDefaultDisplay();

                if (sqlvoteraddress.drow == null) {
                        /*--------------------------------------------------*
                         *   No default display address available
                         *--------------------------------------------------*/
                        if (sqlvoteraddress.dtable.Rows.Count == 0) 
                          LinkLabelAddress.Text = "<no address>";
                        else LinkLabelAddress.Text = "<no address flagged as default display>";

                        DatarowDefaultVoterAddress = null;
                } else {
                        DatarowDefaultVoterAddress = sqlvoteraddress.drow;
                        LinkLabelAddress.Text = "";

                        /*--------------------------------------------------*
                         *   Display the default address
                         *--------------------------------------------------*/
                        intLineCount = 3;

                        strStreet = "";
                        strStreet = sqlvoteraddress.sqladdress.Street.Text + "\r\n";

                        if (sqlvoteraddress.sqladdress.Street2.Text.Trim() != "")
                                strStreet = strStreet + sqlvoteraddress.sqladdress.Street2.Text + "\r\n";

                        if (sqlvoteraddress.sqladdress.Street3.Text.Trim() != "") {
                                strStreet = strStreet + sqlvoteraddress.sqladdress.Street3.Text + "\r\n";
                                intLineCount++;
                        }

                        strStreet = strStreet + sqlvoteraddress.sqladdress.City.Text + ", ";
                        strStreet = strStreet + sqlvoteraddress.sqladdress.State.Text + " " + sqlvoteraddress.sqladdress.ZipCode.Text;

                        LinkLabelAddress.Text = strStreet;

                        if (intLineCount <= 3)
                                LinkLabelAddress.Size = PanelAddress.Size;
                        else
                                LinkLabelAddress.Size = new Size(PanelAddress.Width - 20, PanelAddress.Height + 15);
                }
        }

        public void SetAddressLabelsOld() {
        }

        /// <summary>
        ///     Used to set the attribute using the ManuallyEntered void        
        /// </summary>
        public void SetAttribute_ManuallyEntered(ExtCore_SqlConn sqlconn) {
                var sqlvoterattribute = new TrlCore_SqlTable_VoterAttributeAssignment(context);

                sqlvoterattribute.SelectColumn(sqlvoterattribute.AttributeId);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.DateTimeSet);
                sqlvoterattribute.SelectColumn(sqlvoterattribute.ContactId);
                sqlvoterattribute.AttributeId.Data  = 23;
                sqlvoterattribute.DateTimeSet.Data = DateTime.Now;
                sqlvoterattribute.ContactId.Data = sqlvoter.ContactId.Data;
                sqlvoterattribute.SqlInsert(sqlconn);
        }

        /// <summary>
        ///     This function ensures that no controls overlap by readjusting positions.
        /// </summary>
        public void SetContactInfo() {
                /*--------------------------------------------------*
                 *   If the voter type is individual
                 *--------------------------------------------------*/
                if (context.@global.IsInternalMarketingMode) return;

                if (IsIndividual()) {
                        ctlPrimaryContactName.Text = "";
                        ctlPrimaryContactName.Visible = false;

                        /*--------------------------------------------------*
                         *   Reset the Y postions for the email address label and
                         *   for the phone panel
                         *--------------------------------------------------*/
                        PictureboxEmailStatus.Left = ctlPrimaryContactName.Left;
                        LinkLabelEmailAddress.Left = ctlPrimaryContactName.Left + 19;
                        PanelPhone.Left = ctlPrimaryContactName.Left;

                        PictureboxEmailStatus.Top = YPrimaryContactName;
                        LinkLabelEmailAddress.Top = YPrimaryContactName;
                        PanelPhone.Top = YLinkLabelEmailAddress;
                } else {
                        /*--------------------------------------------------*
                         *   If this is not an individual, load the primary contact
                         *--------------------------------------------------*/
                        if (sqlvoterPrimaryContact == null) Read_Prepare_PrimaryContact();

                        ctlPrimaryContactName.Visible = true;
                        ctlPrimaryContactName.Top = YPrimaryContactName;

                        PictureboxEmailStatus.Left = ctlPrimaryContactName.Left + 15;
                        LinkLabelEmailAddress.Left = ctlPrimaryContactName.Left + 15 + 19;
                        PanelPhone.Left = ctlPrimaryContactName.Left + 15;

                        PictureboxEmailStatus.Top = YLinkLabelEmailAddress;
                        LinkLabelEmailAddress.Top = YLinkLabelEmailAddress;
                        PanelPhone.Top = YPanelPhone;

                        /*--------------------------------------------------*
                         *   Set Text
                         *--------------------------------------------------*/
                        if (sqlvoterPrimaryContact.ContactId.Data == 0) {
                                ctlPrimaryContactName.Text = "<primary contact not set>";
                                ctlPrimaryContactName.SetFontRegular();
                        } else {
                                ctlPrimaryContactName.Text = sqlvoterPrimaryContact.GetFirstLastWithNick();
                                ctlPrimaryContactName.SetFontBold10();
                        }
                }

                /*--------------------------------------------------*
                 *   Set whether email address is there and with style
                 *--------------------------------------------------*/
                SetEmailAddressLabel();

                /*--------------------------------------------------*
                 *   Phone information now
                 *--------------------------------------------------*/
                SetPhoneLabel();
        }

        /*=======================================================================================
        *      Function    SetDefaultImage
        *      Desc        Sets the default image to the grid panel that handles the voter
        *                    image
        *                     
        *      Arguments   int intImageKey
        *
        *========================================================================================*/
        public void SetDefaultImage(int intImageKey) {
                if (intImageKey == sqlvoter.VoterImageKey.Data) return;

                if (intImageKey == 0) {
                        sqlvoter.VoterImageKey.NullValue = true;
                        PanelAddressOld.ctlPictureBox.ImageExt = null;
                } else {
                        sqlvoter.VoterImageKey.Data = intImageKey;
                        PanelAddressOld.ctlPictureBox.ImageExt = ExtDesk_Image.ResizeByFixedSize(context,
                                ExtDesk_DescImage_Extend.GetImage(GridPanelVoterImage.sqlvoterimage.Image),
                                75, 85, false, false, Color.White);
                }

                BoundControlsUpdated = true;
                SetControlButtonsEnableState();
        }

        /*=======================================================================================
        *      Function    SetDeserializedData
        *      Desc        Sets the Card Voter globals to the metric panels that were serialized
        *                  The Pallette and sqlvoter are set for dashboards inserted as part
        *                  of card voter
        *      Arguments   object objvalue
        *
        *========================================================================================*/
        public void SetDeserializedData(object objValue) {
                var deskpanelDashBoard = default(TrlDesk_Panel_ContactDash);
                var panelControl = default(TrlDesk_Compact_ContactContribution);
                var panelEmailStatistics = default(TrlDesk_Compact_ContactEmail);

                if (objValue is ExtDesk_Panel_MetricAlt) {
                        if (objValue is TrlDesk_Compact_ContactContribution) {
                                panelControl = (TrlDesk_Compact_ContactContribution)objValue;
                                panelControl.Panelpallette = Panelpallette;
                                panelControl.sqlvoter = sqlvoter;
                        } else if (objValue is TrlDesk_Compact_ContactEmail) {
                                panelEmailStatistics = (TrlDesk_Compact_ContactEmail)objValue;
                                panelEmailStatistics.Panelpallette = Panelpallette;
                                panelEmailStatistics.sqlvoter = sqlvoter;
                        } else
                                ExtCore_Debug.TraceObject(context,
                                        ExtCore_Debug.GetSourceLoc(),
                                        objValue);
                } else if (objValue is TrlDesk_Panel_ContactDash) {
                        deskpanelDashBoard = (TrlDesk_Panel_ContactDash)objValue;
                        deskpanelDashBoard.Panelpallette = Panelpallette;
                        deskpanelDashBoard.sqlvoter = sqlvoter;
                } else {
                        ExtCore_Debug.TraceObject(context,
                                ExtCore_Debug.GetSourceLoc(),
                                objValue);
                }
        }

        /// <summary>
        ///     Sets the email address label and the email status image
        /// </summary>
        public void SetEmailAddressLabel() {
                if (context.@global.IsInternalMarketingMode) return;
                var strEmailAddress = GetEmailAddress(out var imageEmailStatus);

                if (strEmailAddress == null) strEmailAddress = "<no email address>";
                LinkLabelEmailAddress.Text = strEmailAddress;
                PictureboxEmailStatus.Image = imageEmailStatus;
        }

        /*=======================================================================================
        *      Function    SetEmailFlagsEnableStatus
        *
        *      Usage       Puts into modal all the logic to ensure that email flags
        *                    are set properly
        *
        *========================================================================================*/
        public void SetEmailFlagsEnableStatus() {
                if (ReadOnlyFlag) {
                        ctlEMailEnabled.Enabled = false;
                        ctlEMailListFlag.Enabled = false;
                        ctlEMailUnsubscribed.Enabled = false;
                        ctlEMailBounced.Enabled = false;
                        ctlEMailAwaitingOptInConfirmation.Enabled = false;
                        ctlAltEmailEnabled.Enabled = false;
                        ctlAltEmailListFlag.Enabled = false;
                        ctlAltEmailUnsubscribed.Enabled = false;
                        ctlAltEmailBounced.Enabled = false;
                        ctlAltEMailAwaitingOptInConfirmation.Enabled = false;
                } else {
                        /*--------------------------------------------------*
                         *   If allow to send is checked then allow list flags
                         *   and status flags to be set
                         *--------------------------------------------------*/
                        if (ctlEMailEnabled.Checked) {
                                ctlEMailListFlag.Enabled = true;
                                ctlEMailUnsubscribed.Enabled = true;
                                ctlEMailBounced.Enabled = true;
                                ctlEMailAwaitingOptInConfirmation.Enabled = true;
                        } else {
                                ctlEMailListFlag.Enabled = false;
                                ctlEMailUnsubscribed.Enabled = false;
                                ctlEMailBounced.Enabled = false;
                                ctlEMailAwaitingOptInConfirmation.Enabled = false;
                        }

                        /*--------------------------------------------------*
                         *   Same logic for the alt email flags
                         *--------------------------------------------------*/
                        if (ctlAltEmailEnabled.Checked) {
                                ctlAltEmailListFlag.Enabled = true;
                                ctlAltEmailUnsubscribed.Enabled = true;
                                ctlAltEmailBounced.Enabled = true;
                                ctlAltEMailAwaitingOptInConfirmation.Enabled = true;
                        } else {
                                ctlAltEmailListFlag.Enabled = false;
                                ctlAltEmailUnsubscribed.Enabled = false;
                                ctlAltEmailBounced.Enabled = false;
                                ctlAltEMailAwaitingOptInConfirmation.Enabled = false;
                        }

                        /*--------------------------------------------------*
                         *   If abuser is set, go ahead and disable all email capabilities
                         *   and make readonly
                         *--------------------------------------------------*/
                        if (ctlEmailReportedAsAbuse.Checked) {
                                ctlEMailEnabled.Enabled = false;
                                ctlEMailListFlag.Enabled = false;
                                ctlEMailUnsubscribed.Enabled = false;
                                ctlEMailBounced.Enabled = false;
                                ctlEMailAwaitingOptInConfirmation.Enabled = false;
                                ctlAltEmailEnabled.Enabled = false;
                                ctlAltEmailListFlag.Enabled = false;
                                ctlAltEmailUnsubscribed.Enabled = false;
                                ctlAltEmailBounced.Enabled = false;
                                ctlAltEMailAwaitingOptInConfirmation.Enabled = false;

                                ctlEMail.ReadOnly = true;
                                ctlEMailNote.ReadOnly = true;
                                ctlAltEMail.ReadOnly = true;
                                ctlAltEMailNote.ReadOnly = true;
                        }
                }
        }
}
}
