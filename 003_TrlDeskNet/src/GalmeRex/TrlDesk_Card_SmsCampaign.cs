using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Card_SmsCampaign : TrlDesk_Panel_Card
  {
    // Public data members
    //
    public ExtDesk_Button ctlSave;
    public ExtDesk_Button ctlSend;
    public ExtDesk_Button ctlSchedule;
    public ExtDesk_Button ctlTest;
    public ExtDesk_TextBox ctlCampaignName;
    public ExtDesk_TextBox ctlMessageBody;
    public ExtDesk_TextBox ctlMessageTrailer;
    public ExtDesk_RadioButton ctlSendToCurrentList;
    public ExtDesk_RadioButton ctlSendToEveryone;
    public ExtDesk_RadioButton ctlSendToFavorite;
    public ExtDesk_ComboBox ctlFavorite;
    public ExtDesk_GroupBox GroupboxMessage;

    // Other public data members
    //
    public TrlCore_SqlTable_Campaign sqlcampaign;
    public TrlCore_SqlTable_SmsCampaign sqlsmscampaign;
    public TrlCore_SqlTable_SmsCampaign sqlsmscampaigncaller;
    public TrlCore_SqlTable_Voter sqlvoter;
    public int CreditsNeeded;
    public int RecordsThisBlock;
    public StringBuilder SbList;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="objCreator"></param>
    public TrlDesk_Card_SmsCampaign(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      // Initialize this object
      //
      WindowId = 52083;
      WindowPreferenceVersion = 1;
      //
      ShowDeleteButton = true;

      // Create tables
      //
      sqlsmscampaign = new TrlCore_SqlTable_SmsCampaign(context);
      sqltable = sqlsmscampaign;
      //
      return;
    }

    /// <summary>
    /// Perform actual database delete action.
    /// </summary>
    public override void ActionDelete()
    {
      // Check that campaign has been sent
      //
      TrlCore_SqlTable_SmsCampaign sql = new TrlCore_SqlTable_SmsCampaign(context);
      sql.SelectColumn(sql.SmsCampaignId);
      sql.SelectColumn(sql.CampaignStatusId);
      sql.SelectColumn(sql.SentCount);
      sql.SelectColumn(sql.TestCount);
      //
      sql.SqlRead(null, sqlsmscampaign.SmsCampaignId.Data);
      //
      if (sql.CampaignStatusId.Data != 50836) ExtDesk_Util.DisplayError("Text campaign can only be deleted when its status is \"Created\".");
      else if (sql.SentCount.Data != 0) ExtDesk_Util.DisplayError("Text campaign cannot be deleted because some text messages have already been sent.");
      else if (sql.TestCount.Data != 0) ExtDesk_Util.DisplayError("Text campaign cannot be deleted -- " + sql.TestCount.Data.ToString() + " test campaigns refer to this campaign.");
      else
      {
        // Delete campaign
        //
        base.ActionDelete();
      }
      //
      return;
    }

    /// <summary>
    /// Create a campaign record for an SMS campaign.
    /// </summary>
    public void CreateCampaign()
    {
      return;
    }

    /// <summary>
    /// Create text messages.
    /// </summary>
    public void CreateMessages(ExtCore_SqlConn sqlconn)
    {
      SbList = new StringBuilder(4096);
      RecordsThisBlock = 0;

      // The progress bar is sized by every view row, including rows that are skipped later, so it
      // can finish early or stop partway when cancelled.
      NewProgressOpen(sqlvoter.ViewRowCount);
      NewProgressMessage("Processing...");
      try
      {
        for (int r = 0; r < sqlvoter.ViewRowCount; r++)
        {
          NewProgressStep();
          // Cancelling stops reading rows, but the partial block is still written below, so the
          // campaign keeps the messages created up to that point.
          if (NewProgressCancel) break;

          sqlvoter.GetDataThruView(r);
          if (!sqlvoter.RowIncluded) continue;

          // Send text to all voters with filled-in phone number and who have opted to be included in text campaigns
          // and who are not unsubscribed and are not known to have not bounced
          //
          if (sqlvoter.PhoneCell.Text == "") continue;
          if (!sqlvoter.SmsListFlag.Data) continue;
          if (sqlvoter.SmsUnsubscribedFlag.Data) continue;
          if (sqlvoter.SmsBouncedFlag.Data) continue;

          // Create the message record
          //
          CreateMessages_Detail(sqlconn);
        }

        // If records remain in the block save them now
        //
        if (RecordsThisBlock != 0)
        {
          try
          {
            // Create a record in the database
            //
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sbList = " + SbList.ToString());
            // This writes the last partial block, which holds 1 to 99 entries, because
            // CreateMessages_Detail only flushes when a block reaches 100.
            TrlCore_SqlProc_CreateSmsMessageRecord.Call(context, sqlconn, sqlsmscampaign.SmsCampaignId.Data, SbList.ToString());
          }
          finally
          {
            // The buffer and counter are cleared even if the stored procedure throws, so a retry
            // does not send the same entries twice in one block.
            SbList.Clear();
            RecordsThisBlock = 0;
          }
        }
      }
      finally
      {
        NewProgressClose();
      }
      return;
    }

    /// <summary>
    /// Create text messages.
    /// </summary>
    public void CreateMessages_Detail(ExtCore_SqlConn sqlconn)
    {
      // Save details to buffer
      //
      string data = sqlvoter.ContactId.Data.ToString() + "-" + ExtCore_Phone.GetTwilioFormat(context, sqlvoter.PhoneCell.Text);
      //
      if (SbList.Length != 0) SbList.Append(",");
      SbList.Append(data);
      RecordsThisBlock++;

      // If buffer is full write the block  
      //
      if (RecordsThisBlock == 100)
      {
        try
        {
          // Create a record in the database
          //
          TrlCore_SqlProc_CreateSmsMessageRecord.Call(context, sqlconn, sqlsmscampaign.SmsCampaignId.Data, SbList.ToString());
        }
        finally
        {
          // The buffer is reset before the checkpoint, so the next block starts empty whether or
          // not the call succeeded.
          SbList.Clear();
          RecordsThisBlock = 0;
        }
        // The checkpoint only runs after a full block, so up to 99 pending entries are still in
        // the buffer at that moment.
        sqlsmscampaign.Checkpoint(ref sqlconn);
      }
      //
      return;
    }

    /// <summary>
    /// Create test campaign.
    /// </summary>
    /// <param name="sqluser"></param>
    /// <returns></returns>
    public int CreateTestCampaign(TrlCore_SqlTable_User sqluser)
    {
      TrlCore_SqlTable_Committee co;
      TrlCore_SqlTable_SmsCampaign ca;
      TrlCore_SqlTable_SmsMessage me;
      //
      ExtCore_SqlConn sqlconn = (ExtCore_SqlConn)null;
      string n;
      int nn = 0;

      // Get user count
      //
      for (int r = 0; r < sqluser.dtable.Rows.Count; r++)
      {
        sqluser.GetData(r);
        if (!sqluser.RowIncluded) continue;
        nn++;
      }

      // Create table objects
      //
      ca = new TrlCore_SqlTable_SmsCampaign(context);
      ca.SelectAll();
      me = new TrlCore_SqlTable_SmsMessage(context);
      me.SelectAll();

      // Open transaction
      //
      ca.BeginAuditTran(ref sqlconn, 0, 0, "Create test text campaign");

      // Update source campaign
      //
      sqlsmscampaign.TestCount.Data++;
      sqlsmscampaign.SqlUpdate(sqlconn, sqlsmscampaign.SmsCampaignId.Data);
      // Clearing the modified flags stops a later StandardApply from writing TestCount again.
      sqlsmscampaign.ResetModifiedFlags();

      // Create test campaign
      //
      n = " [Test " + sqlsmscampaign.TestCount.Data.ToString() + "]";
      //
      ca.CampaignName.Text = ctlCampaignName.Text + n;
      ca.CommitteeId.Data = sqlsmscampaign.CommitteeId.Data;
      ca.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
      ca.DateCreated.Data = DateTime.Now;
      ca.MessageBody.Text = ctlMessageBody.Text;
      ca.TestRun.Data = true;
      ca.ProductionSmsCampaignId.Data = sqlsmscampaign.SmsCampaignId.Data;
      // The test campaign is marked as already having its list, because its message rows are
      // inserted directly below.
      ca.ListBuilt.Data = true; //  for ease of deletion
      // This is the same status that ActionDelete requires before a campaign can be deleted.
      ca.CampaignStatusId.Data = 50836;
      //
      ca.SqlInsert(sqlconn);

      // Create message records for test campaign
      //
      for (int r = 0; r < sqluser.dtable.Rows.Count; r++)
      {
        sqluser.GetData(r);
        if (!sqluser.RowIncluded) continue;

        // Create message
        //
        me.SqlInitialize();
        me.SmsCampaignId.Data = ca.SmsCampaignId.Data;
        me.CommitteeId.Data = ca.CommitteeId.Data;
        me.VoterId.Data = sqluser.sqlvoter.ContactId.Data;
        me.CreateVoterId.Data = ca.CreateVoterId.Data;
        me.TargetPhoneNumber.Text = ExtCore_Phone.GetTwilioFormat(context, sqluser.sqlvoter.PhoneCell.Text);
        me.DateCreated.Data = DateTime.Now;
        //
        me.SqlInsert(sqlconn);
      }

      // Update committee record
      //
      co = new TrlCore_SqlTable_Committee(context);
      // This increments the pending count by the number of included users counted above, not by
      // the number of rows in the table.
      co.SqlIncrementColumn(sqlconn, context.global.sqlcommitteeLogon.CommitteeId.Data, co.SmsPending, nn);

      // Close transaction
      //
      ca.CommitAuditTran(ref sqlconn);
      //
      return ca.SmsCampaignId.Data;
    }

    /// <summary>
    /// Delete all sms message records yet to be sent.
    /// </summary>
    /// <param name="sqlconn"></param>
    public override void Delete_Before(ExtCore_SqlConn sqlconn)
    {
      TrlCore_SqlTable_SmsMessage sqlsmsmessage = new TrlCore_SqlTable_SmsMessage(context);
      sqlsmsmessage.AltWhere(sqlsmsmessage.SmsCampaignId, "=", sqlsmscampaign.SmsCampaignId.Data);
      // Only unsent messages are removed, meaning rows whose DateSent is null.
      sqlsmsmessage.WhereAndNull(sqlsmsmessage.DateSent);
      sqlsmsmessage.SqlDelete(sqlconn);
    }

    /// <summary>
    /// Ensure that qualifying data in currently selected view is read in.
    /// Returns true if operation aborted, false if successful.
    /// </summary>
    /// <returns></returns>
    public bool EnsureDataPresent()
    {
      // The recipient loops read ContactId, PhoneCell and the three Sms flags, so all of them must
      // be loaded into the current view first.
      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.ContactId);
      sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
      sqlvoter.EnsureSelected(sqlvoter.SmsListFlag);
      sqlvoter.EnsureSelected(sqlvoter.SmsUnsubscribedFlag);
      sqlvoter.EnsureSelected(sqlvoter.SmsBouncedFlag);
      sqlvoter.EnsureDataPresentClose();
      //
      return sqlvoter.EnsureDataPresentCancelled;
    }

    /// <summary>
    /// Get length of message body plus trailer.
    /// </summary>
    /// <returns></returns>
    public int GetMessageLength()
    {
      // The 2 counts the separator between body and trailer, so a 150-character body with the
      // 20-character default trailer gives 172, which Validate rejects because it is over 160.
      int n = ctlMessageBody.Text.Length + 2 + ctlMessageTrailer.Text.Length;
      return n;
    }

    /// <summary>
    /// Create message records AFTER campaign has been created upon the server.
    /// </summary>
    public override void Insert_After(ExtCore_SqlConn sqlconn)
    {
      // Message rows are built from the on-screen list only here, after the insert, so the new
      // SmsCampaignId is available. Everyone and favorite campaigns get no rows at this point.
      if (ctlSendToCurrentList.Checked) CreateMessages(sqlconn);
    }

    /// <summary>
    /// Initialize data fields.
    /// </summary>
    /// <param name="sqlconn"></param>
    public override void Insert_Before(ExtCore_SqlConn sqlconn)
    {
      // committee master record has now been read
      //
      int cid = context.global.sqlcommitteeLogon.CommitteeId.Data;

      // Increment row in "Committee" database
      //
      TrlCore_SqlTable_Committee sql = new TrlCore_SqlTable_Committee(context);
      //
      sql.SqlIncrementColumn(sqlconn, cid, sql.SmsReserved, CreditsNeeded);

      // Set SmsCampaign data fields
      //
      sqlsmscampaign.CommitteeId.Data = cid;
      sqlsmscampaign.CreateVoterId.Data = context.global.LogonUserIdFromVoterTable;
      sqlsmscampaign.DateCreated.Data = DateTime.Now;
      sqlsmscampaign.CampaignStatusId.Data = 50836;
      sqlsmscampaign.CreditsReserved.Data = CreditsNeeded;

      // Let SQL server know if we built a list of everyone at this point
      //
      if (ctlSendToCurrentList.Checked) sqlsmscampaign.ListBuilt.Data = true;
    }

    /// <summary>
    /// Save mass text campaign without sending it.
    /// </summary>
    protected void OnClick_Save(object sender, EventArgs evArgs)
    {
      // Ensure that qualifying data in currently selected view is present
      //
      if (ctlSendToCurrentList.Checked)
      {
        // Data is loaded before Validate, because Validate_Credits counts credits from the current
        // list rows.
        bool fcancel = EnsureDataPresent();
        if (fcancel) return;
      }

      // Perform validation
      //
      int rc = Validate();
      if (rc != 0) return;

      // Save and return
      //
      StandardApply();
    }

    /// <summary>
    /// Send mass text campaign to server.
    /// </summary>
    protected void OnClick_Send(object sender, EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconn = null;

      // If we are sending a list of all voters, ensure we have the data we need present
      //
      if (sqlvoter != null)
      {
        if (ctlSendToCurrentList.Checked)
        {
          sqlvoter.EnsureDataPresentOpen();
          sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
          sqlvoter.EnsureSelected(sqlvoter.SmsListFlag);
          sqlvoter.EnsureSelected(sqlvoter.SmsUnsubscribedFlag);
          sqlvoter.EnsureSelected(sqlvoter.SmsBouncedFlag);
          sqlvoter.EnsureDataPresentClose();
          if (sqlvoter.EnsureDataPresentCancelled) return;
        }
      }

      // Perform validation on source campaign
      //
      int rc = Validate();
      if (rc != 0) return;

      // Open send dialog
      //
      TrlDesk_Compact_SendSms sendsms = new TrlDesk_Compact_SendSms(context, this);
      sendsms.Prepare();

      // Set dialog box text
      //
      string s = null;
      if (ctlSendToCurrentList.Checked)
      {
        // RecipientCount and SentCount come from the columns selected in Select. The remaining
        // count is their difference, so 500 recipients with 120 sent gives 380.
        if (sqlsmscampaign.SentCount.Data == 0) s = "Your message will be sent to " + sqlsmscampaign.RecipientCount.Data.ToString() + " recipients.";
        else s = "Your message has already been sent to [ " + sqlsmscampaign.SentCount.Data.ToString() + " ] recipient(s), and will now be sent to the [ " + (sqlsmscampaign.RecipientCount.Data - sqlsmscampaign.SentCount.Data).ToString() + " ] remaining recipients.";
      }
      else if (ctlSendToEveryone.Checked)
      {
        if (sqlsmscampaign.ListBuilt.Data) s = "Your message has already been sent to [ " + sqlsmscampaign.SentCount.Data.ToString() + " ] recipient(s), and will now be sent to the [ " + (sqlsmscampaign.RecipientCount.Data - sqlsmscampaign.SentCount.Data).ToString() + " ] remaining recipients.";
        else s = "Your message will be sent to everyone in your database";
      }
      else if (ctlSendToFavorite.Checked)
      {
        if (sqlsmscampaign.ListBuilt.Data) s = "Your message has already been sent to [ " + sqlsmscampaign.SentCount.Data.ToString() + " ] recipient(s), and will now be sent to the [ " + (sqlsmscampaign.RecipientCount.Data - sqlsmscampaign.SentCount.Data).ToString() + " ] remaining recipients.";
        else s = "Your message will be sent to all " + context.global.VoterTitlePlural.ToLower() + " found using the \"" + ctlFavorite.Text + "\" search favorite.";
      }
      else throw new ExtCore_Exception();
      //
      sendsms.ctlNote.Text = s;

      // Launch dialog
      //
      DialogResult result = sendsms.LaunchAsModalDialog();
      // Cancelling the dialog leaves the campaign unsaved, because StandardApply runs only after
      // OK.
      if (result != DialogResult.OK) return;

      // If we need to ensure some data is present in case we make a list for this campaign, ensure it's here
      //
      if (sqlvoter != null)
      {
        if (ctlSendToCurrentList.Checked)
        {
          bool fcancel = EnsureDataPresent();
          if (fcancel) return;
        }
      }

      // Apply edits to server
      //
      StandardApply();

      // Ask server to send and process campaign
      //
      string customerid = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
      // The service address is built from the primary database name, so each database has its own
      // endpoint.
      string url = "https://www.sms-service.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendsms.asmx";
      //
      ExtDesk_WebSoapClient_SendSms webclientsendsms = new ExtDesk_WebSoapClient_SendSms(context, url);
      if (sendsms.ctlSendNow.Checked)
      {
        bool flagError = webclientsendsms.WebMethod_SendSmsMass(customerid, sqlsmscampaign.SmsCampaignId.Data);
        if (flagError)
        {
          ExtDesk_Util.DisplayError(this, "There was a problem sending your SMS text campaign -- please contact SybeTro.");
          return;
        }
        //
        string msg = "Text campaign submitted for sending.";
        ExtCore_Util.DisplayResult(context, this, msg);
      }
      else if (sendsms.ctlSchedule.Checked)
      {
        bool flagError = webclientsendsms.WebMethod_ScheduleMassSms(customerid, sqlsmscampaign.SmsCampaignId.Data, sendsms.ctlScheduleDate.Value);
        if (flagError)
        {
          ExtDesk_Util.DisplayError(this, "There was a problem scheduling your SMS text campaign -- please contact SybeTro.");
          return;
        }
        //
        sqlsmscampaign.BeginAuditTran(ref sqlconn, 50691, sqlsmscampaign.SmsCampaignId.Data, "Update SMS Campaign: " + sqlsmscampaign.GetDescription());
        // Flags are cleared so that only the schedule date and status below are written by this
        // update.
        sqlsmscampaign.ResetModifiedFlags();
        sqlsmscampaign.DateScheduled.Data = sendsms.ctlScheduleDate.Value;
        sqlsmscampaign.CampaignStatusId.Data = 48147;
        sqlsmscampaign.SqlUpdate(sqlconn, sqlsmscampaign.SmsCampaignId.Data);
        sqlsmscampaign.CommitAuditTran(ref sqlconn);
        //
        if (sqlsmscampaigncaller != null)
        {
          sqlsmscampaigncaller.DateScheduled.Data = sqlsmscampaign.DateScheduled.Data;
          sqlsmscampaigncaller.CampaignStatusId.Data = sqlsmscampaign.CampaignStatusId.Data;
          sqlsmscampaigncaller.sqlcampaignstatus.CampaignStatus.Text = "Scheduled";
          sqlsmscampaigncaller.SetData();
        }
        //
        string msg = "Text campaign scheduled for sending.";
        ExtCore_Util.DisplayResult(context, this, msg);
      }
      else throw new ExtCore_Exception();
 
      // Exit dialog box
      //
      ReturnToParentForm(DialogResult.OK);
      return;
    }

    /// <summary>
    /// User clicked on "Send to current list" radio button.
    /// </summary>
    protected void OnClick_SendToCurrentList(object sender, EventArgs evArgs)
    {
      // Clearing the favorite selection makes the combo value -1, and Update_Before turns that
      // into null.
      ctlFavorite.SelectedIndex = -1;
      ctlFavorite.Enabled = false;
      return;
    }

    /// <summary>
    /// User clicked on "Send to all voters" radio button.
    /// </summary>
    protected void OnClick_SendToEveryone(object sender, EventArgs evArgs)
    {
      ctlFavorite.SelectedIndex = -1;
      ctlFavorite.Enabled = false;
      return;
    }

    /// <summary>
    /// User clicked on "Send to favorite" radio button.
    /// </summary>
    protected void OnClick_SendToFavorite(object sender, EventArgs evArgs)
    {
      ctlFavorite.Enabled = true;
      return;
    }

    /// <summary>
    /// User wants to create a test campaign.
    /// </summary>
    protected void OnClick_Test(object sender, EventArgs evArgs)
    {
      bool flagError;
      int smscampaignid;

      // Perform validation on source campaign
      //
      int rc = Validate();
      if (rc != 0) return;

      // Apply changes immediately
      //
      StandardApply();

      // Open select user dialog
      //
      string msg;
      DialogResult result;
      //
      TrlDesk_Compact_TestSms dialog = new TrlDesk_Compact_TestSms(context, this);
      result = dialog.LaunchAsModalDialog();
      try
      {
        if (result != DialogResult.OK) return;

        // Create test campaign
        //
        smscampaignid = CreateTestCampaign(dialog.sqluser);
      }
      finally
      {
        // The user dialog is freed on every path, including when it is cancelled, but only after
        // its user table has been used.
        dialog.FreeResources();
      }

      // Send test campaign
      //
      string customerid = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
      string url = "https://www.sms-service.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/soap/sendsms.asmx";
      //
      ExtDesk_WebSoapClient_SendSms webclientsendsms = new ExtDesk_WebSoapClient_SendSms(context, url);
      flagError = webclientsendsms.WebMethod_SendSmsMass(customerid, smscampaignid);
      //
      if (flagError)
      {
        ExtDesk_Util.DisplayError(this, "There was a problem sending your SMS text test -- please contact SybeTro.");
        return;
      }
      //
      msg = "Test text messages have been sent.";
      ExtCore_Util.DisplayResult(context, this, msg);
      return;
    }

    /// <summary>
    /// Handler for control change events.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evArgs"></param>
    protected void OnTextChanged_Message(object sender, EventArgs evArgs)
    {
      SetTextLengthInfo();
      return;
    }

    /// <summary>
    /// Prepare Panel_Card buttons.
    /// </summary>
    public override void PrepareControlButtons()
    {
      CreateControlButton_Cancel();
      ctlSave = CreateControlButton("Save", OnClick_Save);
      ctlSend = CreateControlButton("Send", ExtDesk_Icon.post16, OnClick_Send);
      ctlTest = CreateControlButton("Test", (Bitmap)null, OnClick_Test);
      //
      if (AutoCancel) CancelButton = Button_Cancel;
    }

    /// <summary>
    /// Create controls.
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="layout"></param>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // Set heading
      //
      Text = "Send Text Message";

      // Initialize local fields
      //
      if (CreateNewFlag) sqlsmscampaign.MessageTrailer.Text = "Reply STOP to cancel";

      // Open section
      //
      layout.OpenSection();

      // --- column 1 ---
      //
      layout.OpenColumn();

      // Upper left hand side
      //
      ExtDesk_GroupBox gb3 = layout.OpenGroup();
      ctlCampaignName = layout.CreateTextBox("Campaign name", 240, sqlsmscampaign.CampaignName, true);
      layout.CloseGroup();

      // Recipient list
      //
      ExtDesk_GroupBox gb1 = layout.OpenGroup("Send to");
      ctlSendToCurrentList = layout.CreateRadioButton("Everyone included in current list", 250);
      // Pulling the cursor up 4 pixels tightens the spacing between the stacked radio buttons.
      layout.y -= 4;
      ctlSendToEveryone = layout.CreateRadioButton("Everyone in database", 250);
      layout.y -= 4;
      ctlSendToFavorite = layout.CreateRadioButton("Everyone in search favorite:", 250);
      layout.x += 20;
      ctlFavorite = layout.CreateComboBox(null, 320, 255, sqlsmscampaign.FavoriteSearchId);
      layout.CloseGroup();
      layout.NewLine();

      // Message text
      //
      GroupboxMessage = layout.OpenGroup("Message");
      //
      ctlMessageBody = new ExtDesk_TextBox(context);
      ctlMessageBody.Width = 340;
      ctlMessageBody.Multiline = true;
      ctlMessageBody.Height = 80;
      ctlMessageBody.WordWrap = true;
      ctlMessageBody.dobj = sqlsmscampaign.MessageBody;
      sqlsmscampaign.MessageBody.Bind();
      layout.PlaceControl(ctlMessageBody);
      layout.NewLine();
      //
      ctlMessageTrailer = new ExtDesk_TextBox(context);
      ctlMessageTrailer.Width = 340;
      ctlMessageTrailer.Multiline = true;
      ctlMessageTrailer.Height = 40;
      ctlMessageTrailer.WordWrap = true;
      ctlMessageTrailer.dobj = sqlsmscampaign.MessageTrailer;
      sqlsmscampaign.MessageTrailer.Bind();
      layout.PlaceControl(ctlMessageTrailer);
      layout.CloseGroup();

      // Close column
      //
      layout.CloseColumn();

      // Close section
      //
      layout.CloseSection();

      // Fix up group widths
      //
      layout.SyncWidths(gb3, gb1, GroupboxMessage);

      // Fill in favorites
      //
      PrepareFavorites();

      // Set radio button if we are modifying an existing record
      //
      if (!CreateNewFlag)
      {
        // Set send to list radio button depending upon whether list has been built yet or not
        // 
        if (sqlsmscampaign.ListBuilt.Data)
        {
          // Once a list is built, the recipients are fixed, so the other options are locked.
          ctlSendToCurrentList.Checked = true;
          ctlSendToEveryone.Enabled = false;
          ctlSendToFavorite.Enabled = false;
        }
        else
        {
          // A favorite id of 0 means no favorite was saved, which is how Update_Before stores an
          // empty selection.
          if (sqlsmscampaign.FavoriteSearchId.Data == 0) ctlSendToEveryone.Checked = true;
          else ctlSendToFavorite.Checked = true;
        }
      }

      // If returning recipients from a callers' voter set, check the send to current list radio button
      //
      if (sqlvoter == null) ctlSendToCurrentList.Enabled = false;
      else
      {
        // If the caller passed in rows, the current list is chosen by default, even over the
        // option set from the saved record.
        if (sqlvoter.dtable.Rows.Count != 0) ctlSendToCurrentList.Checked = true;
        ctlSendToCurrentList.RegisterClick(OnClick_SendToCurrentList);
      }

      // If campaign is in progress, allow board member to look at it, but disable his ability to change it
      //
      if (!CreateNewFlag)
      {
        // Test campaigns, and any campaign whose status is not the created status, open read-only.
        if (sqlsmscampaign.TestRun.Data || sqlsmscampaign.CampaignStatusId.Data != 50836)
        {
          ctlTest.Enabled = false;
          ctlSend.Enabled = false;
          ctlSave.Enabled = false;
          gb3.Enabled = false;
          gb1.Enabled = false;
          GroupboxMessage.Enabled = false;
          DisableDeleteButton();
        }
      }

      // Register event handlers
      //
      ctlSendToEveryone.RegisterClick(OnClick_SendToEveryone);
      ctlSendToFavorite.RegisterClick(OnClick_SendToFavorite);

      // Return
      //
      return;
    }

    /// <summary>
    /// Prepare controls after they have been bound.
    /// </summary>
    protected override void PrepareControlsAfterBind()
    {
      // Update message length
      //
      SetTextLengthInfo();

      // Add eventhandler for monitoring length of text
      //
      ctlMessageBody.RegisterTextChanged(OnTextChanged_Message);
      ctlMessageTrailer.RegisterTextChanged(OnTextChanged_Message);
      //
      return;
    }

    /// <summary>
    /// Prepare favorite search combobox.
    /// </summary>
    public void PrepareFavorites()
    {
      ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);
      sqlfavoritesearch.SelectColumn(sqlfavoritesearch.FavoriteSearchId);
      sqlfavoritesearch.SelectColumn(sqlfavoritesearch.Name);
      sqlfavoritesearch.SetOrder(sqlfavoritesearch.Name, sqlfavoritesearch.FavoriteSearchId);
      // Only favorites for this search table are listed, ordered by name and then by id, so
      // duplicate names keep a stable order.
      sqlfavoritesearch.AltWhere(sqlfavoritesearch.SearchTableId, "=", 5498);
      sqlfavoritesearch.SqlLoad(null);
      //
      for (int r = 0; r < sqlfavoritesearch.dtable.Rows.Count; r++)
      {
        sqlfavoritesearch.GetData(r);
        ctlFavorite.Add(sqlfavoritesearch.Name.Text, sqlfavoritesearch.FavoriteSearchId.Data);
      }
      //
      ctlFavorite.AutoSizeDropDownWidth();
      // The favorite list stays disabled until the favorite option is clicked.
      ctlFavorite.Enabled = false;
    }

    /// <summary>
    /// Select data fields.
    /// </summary>
    public override void Select()
    {
      sqlsmscampaign.SelectAll();
      // RecipientCount and SentCount are selected explicitly because OnClick_Send reads them for
      // its dialog text.
      sqlsmscampaign.SelectColumn(sqlsmscampaign.RecipientCount);
      sqlsmscampaign.SelectColumn(sqlsmscampaign.SentCount);
    }

    /// <summary>
    /// Set text of length of message body plus trailer.
    /// </summary>
    public void SetTextLengthInfo()
    {
      int n = GetMessageLength();
      // The limit shown here is the same 160 that Validate enforces.
      GroupboxMessage.Text = "Message [length=" + n.ToString() + " of 160 maximum]";
    }

    /// <summary>
    /// Update campaign record BEFORE campaign is created on the server.
    /// </summary>
    /// <param name="sqlconn"></param>
    public override void Update_Before(ExtCore_SqlConn sqlconn)
    {
      // Because the text/value pairs on this control include texts or -1, watch out!
      //
      if (sqlsmscampaign.FavoriteSearchId.Data == -1)
      {
        sqlsmscampaign.FavoriteSearchId.Data = 0;
        sqlsmscampaign.FavoriteSearchId.NullValue = true;
      }
      //
      return;
    }

    /// <summary>
    /// Validate submission.
    /// </summary>
    public override int Validate()
    {
      // Check that the customer id has been activated
      //
      string customerid = context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
      // A blank customer id blocks every save, send and test, because each of them runs Validate
      // first.
      if (customerid == "")
      {
        ExtDesk_Util.DisplayError(this, "Before submitting your text campaign, you must call SybeTro support to activate your Customer Id.");
        return 1;
      }

      // Ensure that campaign name was entered
      //      
      if (ctlCampaignName.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError("Please enter a campaign name.");
        return 1;
      }

      // Ensure that view list was selected
      //
      if (!(ctlSendToCurrentList.Checked || ctlSendToEveryone.Checked || ctlSendToFavorite.Checked))
      {
        ExtDesk_Util.DisplayError("Please select one of the \"Send to\" options.");
        return 1;
      }
      //
      if (ctlSendToFavorite.Checked)
      {
        if (ctlFavorite.SelectedIndex == -1)
        {
          ExtDesk_Util.DisplayError("Please select a search favorite.");
          return 1;
        }
      }

      // Ensure message was entered
      //
      if (ctlMessageBody.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError("Please enter your message text.");
        return 1;
      }
      //
      if (ctlMessageTrailer.Text.Trim() == "")
      {
        ExtDesk_Util.DisplayError("Please enter your message trailer.  The trailer should always indicate how the recipient can unsubscribe.  The default text is \"Reply STOP to cancel\"");
        return 1;
      }
      //
      if (ctlMessageTrailer.Text.IndexOf("STOP") == -1)
      {
        ExtDesk_Util.DisplayError("The message trailer must contain the string \"STOP\" in capital letters.  The default text is \"Reply STOP to cancel\"");
        return 1;
      }

      // Ensure message is within maximum length
      //
      int n = GetMessageLength();
      if (n > 160)
      {
        ExtDesk_Util.DisplayError("The message length of " + n.ToString() + " exceeds the maximum allowed length of 160.  Please shorten your message.");
        return 1;
      }

      // If not licensed, ensure enough credits are available
      //
      if (!sqlsmscampaign.sqldatabase.IsLicense)
      {
        int rc = Validate_Credits();
        if (rc != 0) return rc;
      }

      // Return
      //
      return 0;
    }

    /// <summary>
    /// Ensure proper number of credits are available.  Prompt for an increase in credits if there are not.
    /// </summary>
    /// <returns></returns>
    public int Validate_Credits()
    {
      // The check loops after a successful purchase, so it re-reads the balance and recounts the
      // recipients before it passes.
      while (true)
      {
        // Read committee master record
        //
        TrlCore_SqlTable_Committee commasterq = new TrlCore_SqlTable_Committee(context);
        commasterq.SelectColumn(commasterq.CommitteeId);
        commasterq.SelectColumn(commasterq.ServiceBalance);
        commasterq.SelectColumn(commasterq.SmsAvailable);
        commasterq.SelectColumn(commasterq.ApplyCommitteeFilter);
        commasterq.SelectColumn(commasterq.FilterCD);
        commasterq.SelectColumn(commasterq.FilterCity);
        commasterq.SelectColumn(commasterq.FilterCounty);
        commasterq.SelectColumn(commasterq.FilterLD);
        commasterq.SelectColumn(commasterq.FilterPrecinctCode);
        commasterq.SelectColumn(commasterq.FilterPrecinctName);
        commasterq.SelectColumn(commasterq.FilterSD);
        commasterq.SelectColumn(commasterq.FilterState);
        commasterq.SelectColumn(commasterq.FilterWard);
        //
        commasterq.SqlRead(null, context.global.sqlcommitteeLogon.CommitteeId.Data);

        // Determine how many text messages we need to send
        //
        CreditsNeeded = 0;
        // For the current list, credits are counted in memory with the same filters that
        // CreateMessages uses, so the reserved count matches the messages created.
        if (ctlSendToCurrentList.Checked)
        {
          for (int r = 0; r < sqlvoter.ViewRowCount; r++)
          {
            sqlvoter.GetDataThruView(r);
            if (!sqlvoter.RowIncluded) continue;

            // Send text to all voters with filled-in phone number and who have opted to be included in text campaigns
            // and who are not unsubscribed and are not known to have not bounced
            //
            if (sqlvoter.PhoneCell.Text == "") continue;
            if (!sqlvoter.SmsListFlag.Data) continue;
            if (sqlvoter.SmsUnsubscribedFlag.Data) continue;
            if (sqlvoter.SmsBouncedFlag.Data) continue;

            // Count records for this user
            //
            CreditsNeeded++;
          }
        }
        else if (ctlSendToEveryone.Checked || ctlSendToFavorite.Checked)
        {
          // Create qualified voter table object
          //
          TrlCore_SqlTable_Voter sqlvoterview = new TrlCore_SqlTable_Voter(context);
          sqlvoterview.TableNameAs = "TB008485";
          //
          sqlvoterview.JoinSearchTables();

          // Apply voter filter from committee
          //
          string s;
          if (commasterq.ApplyCommitteeFilter.Data)
          {
            s = commasterq.GetFilterSql();
            if (s != "") sqlvoterview.WhereAnd(s);
          }

          // Read caller record
          //
          TrlCore_SqlTable_Voter svoter = new TrlCore_SqlTable_Voter(context);
          svoter.JoinOuter_User();
          svoter.sqluser.JoinOuter_FavoriteSearch();
          //
          svoter.SelectColumn(svoter.sqluser.ApplyUserFilter);
          svoter.SelectColumn(svoter.sqluser.FilterCD);
          svoter.SelectColumn(svoter.sqluser.FilterCity);
          svoter.SelectColumn(svoter.sqluser.FilterCounty);
          svoter.SelectColumn(svoter.sqluser.FilterFavoriteSearchId);
          svoter.SelectColumn(svoter.sqluser.FilterLD);
          svoter.SelectColumn(svoter.sqluser.FilterPrecinctCode);
          svoter.SelectColumn(svoter.sqluser.FilterPrecinctName);
          svoter.SelectColumn(svoter.sqluser.FilterSD);
          svoter.SelectColumn(svoter.sqluser.FilterState);
          svoter.SelectColumn(svoter.sqluser.FilterWard);
          svoter.SelectColumn(svoter.sqluser.VoterId);
          //
          svoter.SqlRead(null, context.global.LogonUserIdFromVoterTable);

          // Apply voter filter from caller
          //
          if (svoter.sqluser.ApplyUserFilter.Data)
          {
            s = svoter.sqluser.GetFilterSql(sqlvoter.ContactId.SqlColName);
            if (s != "") sqlvoterview.WhereAnd(s);
          }

          // Select favorite
          //
          if (ctlSendToFavorite.Checked)
          {
            ExtCore_SqlTable_FavoriteSearch sqlfavoritesearch = new ExtCore_SqlTable_FavoriteSearch(context);
            sqlfavoritesearch.SelectColumn(sqlfavoritesearch.FavoriteSearchId);
            sqlfavoritesearch.SelectColumn(sqlfavoritesearch.SQL);
            sqlfavoritesearch.SqlRead(null, ctlFavorite.GetId());
            // The favorite's stored SQL text is added to the query as it is.
            sqlvoterview.WhereAnd(sqlfavoritesearch.SQL.Text);
          }

          // Get record count
          //
          // Send text to all voters with filled-in phone number and who have opted to be included in text campaigns
          // and who are not unsubscribed and are not known to have not bounced
          //
          sqlvoterview.WhereAnd(sqlvoterview.PhoneCell, "<>", "");
          sqlvoterview.WhereAnd(sqlvoterview.SmsListFlag, "=", true);
          sqlvoterview.WhereAnd(sqlvoterview.SmsUnsubscribedFlag, "=", false);
          sqlvoterview.WhereAnd(sqlvoterview.SmsBouncedFlag, "=", false);
          CreditsNeeded = sqlvoterview.GetCount(null, sqlvoterview.strWhere);
        }
        else throw new ExtCore_Exception();

        // Prompt for additional credits if need be
        //
        if (CreditsNeeded > commasterq.SmsAvailable.Data)
        {
          DialogResult dr = ExtDesk_MessageBox.VerifyIntent_Question_YesNo("Insufficient text credits are available to perform operation.  Credits needed = " + CreditsNeeded.ToString() + ", Credits available = " + commasterq.SmsAvailable.Data.ToString() + ".  Would you like to purchase text credits at this time?");
          if (dr == DialogResult.Yes)
          {
            TrlDesk_Compact_CommitteeSMSPurchase smspurchase = new TrlDesk_Compact_CommitteeSMSPurchase(context, globalDesk.formMain);
            smspurchase.sqlcommittee = commasterq;
            //
            dr = smspurchase.LaunchAsModalDialog();
            // Cancelling the purchase fails validation, while a completed purchase repeats the
            // check.
            if (dr != DialogResult.OK) return 1;
            continue;
          }
          return 1;
        }
        break;
      }
      //
      return 0;
    }
  }
}
