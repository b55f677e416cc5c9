/*
 * Lets a contribution be marked as an incoming earmark (received through a conduit committee) or
 * an outgoing earmark (passed on to a target candidate), and keeps the card's FEC schedule panels
 * in step with that choice. PrepareControls builds both group boxes, restores a saved record's
 * state and only then wires the change handlers. An incoming earmark lives in a second
 * contribution record, sqlcontributionEarmark, which is shown as an extra Schedule A item and
 * written by Update_After as a child row of the main contribution. An outgoing earmark only sets
 * flags and a candidate id on the main contribution and adds a Schedule B item carrying the
 * candidate's payee address. pageUpdated gates saving, and initialIncomingEarmarkContributionId
 * carries the saved child row's id across commits. SetControlsEnableState is run here and on the
 * redesignation, reattribution and chargeback pages after each toggle, because data on one page
 * disables the others.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_TabPage_Contribution_Disclosure_Earmark : ExtDesk_TabPage_CardComponent
{
    /// <summary>
    /// pageUpdated gates both Update_After and Update_AfterTransactionCommitted.
    /// incomingEarmarkDeleteOccurred is set when the incoming box is unchecked, so a re-checked
    /// earmark stays editable until the next commit. The two Initialized flags make the Initialize
    /// methods run only once.
    /// </summary>
    private bool
        incomingEarmarkDeleteOccurred                                                = false,
        incomingEarmarkLogicInitialized                                              = false,
        outgoingEarmarkLogicInitialized                                              = false,
        pageUpdated                                                                  = false;
    /// <summary>
    /// Id of the saved incoming-earmark child row, or 0 when none is saved; Update_After uses it to
    /// pick a plain insert or a delete followed by an insert.
    /// </summary>
    private int
        initialIncomingEarmarkContributionId                                         = 0;
    private ExtDesk_CheckBox
        ctlEarmarkIncoming;
    public  ExtDesk_CheckBox
        ctlEarmarkOutgoing;
    private ExtDesk_ComboBox
        ctlCandidate;
    private ExtDesk_DateTimePicker
        ctlDateReceivedFromConduit;
    private GroupBox
        groupboxIncoming,
        groupboxOutgoing;
    private ExtDesk_Label
        labelConduit;
    private ExtDesk_LinkLabel
        ctlFindConduit;
    private ExtDesk_RadioButton
        ctlForwardDirectlyEarmark,
        ctlDepositEarmark;
    private ExtDesk_RichTextBox
        ctlConduit;
    /// <summary>
    /// Extra Schedule A panel for the conduit; null while the incoming earmark is unchecked.
    /// </summary>
    private TrlDesk_Panel_FecScheduleAItem
        scheduleAItemEarmark;
    /// <summary>
    /// Extra Schedule B panel for the outgoing earmark; null while the outgoing earmark is
    /// unchecked.
    /// </summary>
    private TrlDesk_Panel_FecScheduleBItem
        scheduleBItemEarmark;
    /// <summary>
    /// sqlcontribution is the main contribution and must be assigned before PrepareControls, which
    /// binds the checkboxes to its flags. sqlcontributionChild holds the rows that are searched for
    /// a saved earmark record.
    /// </summary>
    public  TrlCore_SqlTable_Contribution
        sqlcontribution,
        sqlcontributionChild;
    /// <summary>
    /// Created lazily by PrepareIncomingEarmark the first time the incoming earmark logic starts.
    /// </summary>
    private TrlCore_SqlTable_Contribution
        sqlcontributionEarmark;
    /// <summary>
    /// Recreated by every PreparePayee call, so any earlier payee data is dropped.
    /// </summary>
    private TrlCore_SqlTable_Payee
        sqlpayee;
    public  TrlCore_SqlTable_Voter
        sqlvoter;
    #region Properties
    public new   TrlCore_Context               context				{ get { return (TrlCore_Context)base.context; } }
    public       TrlDesk_Card_Contribution      cardContribution	    { get { return (TrlDesk_Card_Contribution)cardOwner; } }
    public       TrlDesk_TabPage_Contribution_Disclosure_Chargeback
                                                pageChargeback	        { get { return cardContribution.pageChargeback; } }
    public       TrlDesk_TabPage_Contribution_Disclosure_Reattribution
                                                pageReattribution	    { get { return cardContribution.pageReattribution; } }
    public       TrlDesk_TabPage_Contribution_Disclosure_Redesignation
                                                pageRedesignation	    { get { return cardContribution.pageRedesignation; } }
    #endregion

    /// <summary>
    /// Only passes the tab caption to the base; controls are built later by PrepareControls.
    /// </summary>
    public TrlDesk_TabPage_Contribution_Disclosure_Earmark (TrlCore_Context context, TrlDesk_Card_Contribution cardContribution) : base (context, cardContribution, "Earmark")
    {
    }

    /// <summary>
    /// Fills the earmark record just before it is inserted. CopySelected overwrites the whole
    /// record from the main contribution, so the conduit contact, the date and the links are set
    /// again afterwards. Id 0 marks a new row, and the flag is cleared so the child is not itself
    /// an incoming earmark. PaymentMethodId 10 together with PartnerCtrId equal to the parent id is
    /// the pair that PrepareControls_UpdateExisting searches for on reload.
    /// </summary>
    private void CompleteIncomingEarmark()
    {
        sqlcontributionEarmark.CopySelected(sqlcontribution);
        sqlcontributionEarmark.ContributionId.Data = 0;
        sqlcontributionEarmark.ContactId.Data = sqlcontributionEarmark.sqlvoter.ContactId.Data;
        // Only the date part of the picker is kept; OnValueChanged_DateReceivedFromConduit stores
        // the full value.
        sqlcontributionEarmark.ContributionDate.Data = ctlDateReceivedFromConduit.Value.Date;
        sqlcontributionEarmark.FlagEarmarkIncoming.Data = false;
        sqlcontributionEarmark.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
        sqlcontributionEarmark.PartnerCtrId.Data = sqlcontribution.ContributionId.Data;
        sqlcontributionEarmark.PaymentMethodId.Data = 10;
        sqlcontributionEarmark.MemoText.Text = "Total earmarked through conduit. PAC limit not affected.";
        sqlcontributionEarmark.DateCreatedUTC.Data = DateTime.Now.ToUniversalTime();
    }

    /// <summary>
    /// Each call creates and adds a new panel. OnCheckedChanged_IncomingEarmark removes the
    /// previous one on uncheck before a later check creates another.
    /// </summary>
    private void CreateEarmarkScheduleAItem()
    {
        scheduleAItemEarmark = new TrlDesk_Panel_FecScheduleAItem(context);
        scheduleAItemEarmark.Prepare();
        scheduleAItemEarmark.SetLabels_Conduit(sqlcontributionEarmark);
        cardContribution.fecScheduleA.AddItem(scheduleAItemEarmark);
    }

    /// <summary>
    /// sqlpayee must already exist here: PrepareControls_UpdateExisting calls ReadPayee first.
    /// </summary>
    private void CreateEarmarkScheduleBItem()
    {
        scheduleBItemEarmark = new TrlDesk_Panel_FecScheduleBItem(context);
        scheduleBItemEarmark.Prepare();
        scheduleBItemEarmark.SetLabels(sqlcontribution);
        scheduleBItemEarmark.SetLabels(sqlpayee);
        cardContribution.fecScheduleB.AddItem(scheduleBItemEarmark);
    }

    /// <summary>
    /// Throws if called twice; callers test incomingEarmarkLogicInitialized first.
    /// </summary>
    private void InitializeIncomingEarmarkLogic()
    {
            if (incomingEarmarkLogicInitialized) throw (new ExtCore_Exception());
        if (sqlcontributionEarmark == null)
            PrepareIncomingEarmark();

        incomingEarmarkLogicInitialized = true;
    }

    /// <summary>
    /// Runs once, so the candidate list is filled and the handlers are attached only once.
    /// </summary>
    private void InitializeOutgoingEarmarkLogic()
    {
            if (outgoingEarmarkLogicInitialized) throw (new ExtCore_Exception());

        LoadCandidates();
        ctlForwardDirectlyEarmark.RegisterClick(new EventHandler(OnClick_EarmarkForwardDirectly));
        ctlDepositEarmark.RegisterClick(new EventHandler(OnClick_EarmarkDeposit));
        ctlCandidate.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Candidate));
        outgoingEarmarkLogicInitialized = true;
    }

    /// <summary>
    /// An insert finishes like an update, so the id of a new earmark row is captured the same way.
    /// </summary>
    public override void Insert_AfterTransactionCommitted()
    {
        Update_AfterTransactionCommitted();
    }

    /// <summary>
    /// Read by the sibling pages to decide whether to disable themselves.
    /// </summary>
    public override bool IsDataPresent()
    {
        if (ctlEarmarkIncoming.Checked || ctlEarmarkOutgoing.Checked) return (true);
        else return (false);
    }

    /// <summary>
    /// Each combo item keeps CandidateXId as its ID and the candidate DataRow as its Tag.
    /// OnSelectedIndexChanged_Candidate reads both back, so the two must stay in step. EndUpdate
    /// sits in finally so the combo redraws even if a row fails.
    /// </summary>
    private void LoadCandidates()
    {
        var x = context.global.sqlcandidate;

        ctlCandidate.BeginUpdate();
        try
        {
            for (int i = 0; i < x.dtable.Rows.Count; ++i)
            {
                x.GetData(i);
                ctlCandidate.Add(x.LastFirstMiddleName.Text, x.CandidateXId.Data, x.drow);
            }
        }
        finally
        {
            ctlCandidate.EndUpdate();
        }
    }

    /// <summary>
    /// The incoming branch keeps refunds already taken off. Example: Amount 100 and
    /// AmountAfterRefunds 80 give refunds of 20, so a new amount of 150 sets AmountAfterRefunds to
    /// 130. Both panels exist only while their box is checked, which these tests match.
    /// </summary>
    public void OnAmountChanged (decimal decAmount)
    {
        if (ctlEarmarkIncoming.Checked)
        {
            scheduleAItemEarmark.SetAmount(decAmount);
            decimal decOldRefunds = sqlcontributionEarmark.Amount.Data - sqlcontributionEarmark.AmountAfterRefunds.Data;
            sqlcontributionEarmark.Amount.Data = decAmount;
            sqlcontributionEarmark.AmountAfterRefunds.Data = decAmount - decOldRefunds;
        }

        if (ctlEarmarkOutgoing.Checked)
        {
            scheduleBItemEarmark.SetAmount(decAmount);
        }
    }

    /// <summary>
    /// Checking starts the logic once and seeds the earmark record from the main contribution.
    /// ContactId is set to 0, so a conduit must still be found; Validate enforces this. Unchecking
    /// clears the record and removes its panel, while deleting any saved row is left to
    /// Update_After.
    /// </summary>
    private void OnCheckedChanged_IncomingEarmark (object sender, EventArgs eventargs)
    {
        if (ctlEarmarkIncoming.Checked)
        {
            if (!incomingEarmarkLogicInitialized)
                InitializeIncomingEarmarkLogic();

            sqlcontribution.FlagEarmarkIncoming.AssignIfDifferent(true);
            sqlcontributionEarmark.CopySelected(sqlcontribution);
            sqlcontributionEarmark.FlagEarmarkIncoming.Data = false;
            sqlcontributionEarmark.ContributionId.Data = 0;
            sqlcontributionEarmark.ContactId.Data = 0;
            sqlcontributionEarmark.ParentContributionId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionEarmark.MemoText.Text = "Total earmarked through conduit. PAC limit not affected.";
            sqlcontributionEarmark.PartnerCtrId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionEarmark.PaymentMethodId.Data = 10;
            // Events are suppressed because the value handler writes to scheduleAItemEarmark,
            // which is only created on the next line.
            ctlDateReceivedFromConduit.AssignWithoutFiringEvents(sqlcontribution.ContributionDate.Data);
            CreateEarmarkScheduleAItem();
        }
        else
        {
            sqlcontributionEarmark.SqlInitialize();
            sqlcontribution.FlagEarmarkIncoming.AssignIfDifferent(false);

            cardContribution.fecScheduleA.Controls.Remove (scheduleAItemEarmark);
            scheduleAItemEarmark = null;

            // Lets SetControlsEnableState reopen the date and Find controls if the box is checked
            // again before the save.
            incomingEarmarkDeleteOccurred = true;
        }

        // Runs in both branches so the conduit text and the main Schedule A labels follow the new
        // state, including the cleared record.
        RefreshEarmarkThrough();
        pageUpdated = true;

        // All four pages are re-evaluated because an earmark on this page disables the others, and
        // theirs disables this one.
        SetControlsEnableState();
        pageRedesignation.SetControlsEnableState();
        pageReattribution.SetControlsEnableState();
        pageChargeback.SetControlsEnableState();
        DrawTabItemIfNeeded();
    }

    /// <summary>
    /// Checking defaults to the deposit option without firing its click and adds a Schedule B
    /// panel. The payee table is only prepared here and is filled when a candidate is picked.
    /// Unchecking clears both options, the candidate and the flags, and removes the panel if it
    /// exists.
    /// </summary>
    private void OnCheckedChanged_OutgoingEarmark (object sender, EventArgs eventargs)
    {
        if (ctlEarmarkOutgoing.Checked)
        {
            if (!outgoingEarmarkLogicInitialized)
                InitializeOutgoingEarmarkLogic();

            sqlcontribution.EarmarkGoingOutFlag.Data = true;
            ctlDepositEarmark.AssignWithoutFiringEvents(true);
            cardContribution.fecScheduleAItem.SetLabels(sqlcontribution);
            scheduleBItemEarmark = new TrlDesk_Panel_FecScheduleBItem(context);
            scheduleBItemEarmark.Prepare();
            scheduleBItemEarmark.SetLabels(sqlcontribution);
            // Gives SetLabels an empty payee object until a candidate is chosen.
            PreparePayee();
            scheduleBItemEarmark.SetLabels(sqlpayee);
            cardContribution.fecScheduleB.AddItem(scheduleBItemEarmark);
            cardContribution.tabcontrolSchedules.Refresh();
        }
        else
        {
            ctlForwardDirectlyEarmark.AssignWithoutFiringEvents(false);
            ctlDepositEarmark.AssignWithoutFiringEvents(false);
            ctlCandidate.SetIndex_WithoutFiringEvents(-1);
            sqlcontribution.EarmarkGoingOutFlag.AssignIfDifferent(false);
            sqlcontribution.EarmarkGoingOutPassThroughFlag.AssignIfDifferent(false);
            // A candidate id of zero is stored as null, going by the method name.
            sqlcontribution.CandidateXId.AssignIfDifferent_NullIfZero(0);
            cardContribution.fecScheduleAItem.SetLabels(sqlcontribution);
            if (scheduleBItemEarmark != null)
            {
                cardContribution.fecScheduleB.Controls.Remove(scheduleBItemEarmark);
                scheduleBItemEarmark = null;
                cardContribution.tabcontrolSchedules.Refresh();
            }
        }
        pageUpdated = true;

        SetControlsEnableState();
        pageRedesignation.SetControlsEnableState();
        pageReattribution.SetControlsEnableState();
        pageChargeback.SetControlsEnableState();
        DrawTabItemIfNeeded();
    }

    /// <summary>
    /// Deposit option: clears the pass-through flag and relabels both schedules.
    /// </summary>
    private void OnClick_EarmarkDeposit (object sender, EventArgs args)
    {
        sqlcontribution.EarmarkGoingOutPassThroughFlag.AssignIfDifferent(false);
        cardContribution.fecScheduleAItem.SetLabels(sqlcontribution);
        scheduleBItemEarmark.SetLabels(sqlcontribution);
        // Payee labels are refreshed only when a payee table exists.
        if (sqlpayee != null)
            scheduleBItemEarmark.SetLabels(sqlpayee);
        cardContribution.IndicateUpdateOccurred();
    }

    /// <summary>
    /// Forward-directly option: sets the pass-through flag; otherwise the same as the deposit
    /// handler.
    /// </summary>
    private void OnClick_EarmarkForwardDirectly (object sender, EventArgs args)
    {
        sqlcontribution.EarmarkGoingOutPassThroughFlag.AssignIfDifferent(true);
        cardContribution.fecScheduleAItem.SetLabels(sqlcontribution);
        scheduleBItemEarmark.SetLabels(sqlcontribution);
        if (sqlpayee != null)
            scheduleBItemEarmark.SetLabels(sqlpayee);
        cardContribution.IndicateUpdateOccurred();
    }

    /// <summary>
    /// The dialog runs modally before the try, so FreeResources in finally also covers the early
    /// return on cancel. On OK the chosen voter and mailing address are copied into the earmark
    /// record, and its ContactId is set to the voter's.
    /// </summary>
    private void OnClicked_FindConduit (object sender, LinkLabelLinkClickedEventArgs args)
    {
        var dlg = new TrlDesk_Compact_FindVoter(context, this);
        dlg.LaunchAsModalDialog();

        try
        {
            if (dlg.DialogResult != DialogResult.OK) return;

            sqlcontributionEarmark.sqlvoter.CopySelected(dlg.sqlvoter, true, false);
            sqlcontributionEarmark.ContactId.Data = dlg.sqlvoter.ContactId.Data;

            sqlcontributionEarmark.sqlvoter.sqladdressMailing.CopySelected(dlg.sqlvoter.sqladdressMailing, true, false);

            SetConduit();
            scheduleAItemEarmark.SetLabels_Conduit(sqlcontributionEarmark);
            RefreshEarmarkThrough();
            cardContribution.IndicateUpdateOccurred();
        }
        finally
        {
            dlg.FreeResources();
        }
    }

    /// <summary>
    /// Loads the global candidate row from the item's Tag and throws if its id differs from the
    /// item ID, which means the combo and the table are out of step. The payee is looked up by the
    /// candidate id before the Schedule B labels use it.
    /// </summary>
    private void OnSelectedIndexChanged_Candidate (object sender, EventArgs args)
    {
        var sqlcandidate=context.global.sqlcandidate;
        var item=ctlCandidate.GetItem();
        sqlcandidate.GetData((DataRow)item.Tag);
        if (sqlcandidate.CandidateXId.Data != item.ID)
            throw (new ExtCore_Exception());
        sqlcontribution.CandidateXId.AssignIfDifferent(sqlcandidate.CandidateXId.Data);
        sqlcontribution.sqlcandidate.CopySelected(sqlcandidate);
        ReadPayee(sqlcandidate.CandidateXId.Data);
        cardContribution.fecScheduleAItem.SetLabels(sqlcontribution);
        scheduleBItemEarmark.SetLabels(sqlcontribution);
        scheduleBItemEarmark.SetLabels(sqlpayee);
        cardContribution.IndicateUpdateOccurred();
    }

    /// <summary>
    /// Keeps the Schedule A date fields in step with the picker, padded to two, two and four
    /// digits; month 3 shows as "03".
    /// </summary>
    private void OnValueChanged_DateReceivedFromConduit (object sender, EventArgs args)
    {
        sqlcontributionEarmark.ContributionDate.Data = ctlDateReceivedFromConduit.Value;
        scheduleAItemEarmark.ctlMonth.Text  = sqlcontributionEarmark.ContributionDate.Data.Month.ToString("00");
        scheduleAItemEarmark.ctlDay.Text    = sqlcontributionEarmark.ContributionDate.Data.Day.ToString("00");
        scheduleAItemEarmark.ctlYear.Text   = sqlcontributionEarmark.ContributionDate.Data.Year.ToString("0000");
    }

    /// <summary>
    /// Order matters: the layout is built first and goes display-only when updates are denied or
    /// the date is outside the period. A saved record is then restored, and the change handlers are
    /// registered last so the restore does not fire them.
    /// </summary>
    public void PrepareControls ()
    {
        ExtDesk_Layout lay =  OpenLayout();
        if (cardContribution.DenyUpdateAccess || cardContribution.DateOutsidePeriod)
            lay.DisplayOnly = true;
        groupboxIncoming = lay.OpenGroup();

        ctlEarmarkIncoming = lay.CreateCheckBox ("Incoming Earmark", 150, sqlcontribution.FlagEarmarkIncoming, true);
        lay.OpenColumn();
        lay.OpenIndent();
        ctlDateReceivedFromConduit = lay.CreateDateTimePicker ("Date Received From Conduit", 160, 100);
        ctlDateReceivedFromConduit.ShowCheckBox = false;
        string str;
        lay.NewHalfLine();

        labelConduit = lay.CreateLabel ("Conduit:", 80, false);
        ctlConduit = lay.CreateRichTextBox (240, 80, true);
        ctlConduit.ReadOnly = true;
        ctlConduit.BorderStyle = BorderStyle.FixedSingle;
        lay.NewLine();
        // Places the Find link 60 pixels left of and 25 pixels below the top-left of the conduit
        // box.
        lay.x = ctlConduit.Left - 60;
        lay.y = ctlConduit.Top + 25;             
        ctlFindConduit = lay.CreateLinkLabel ("Find", new LinkLabelLinkClickedEventHandler(OnClicked_FindConduit));
        lay.CloseIndent();
        lay.CloseColumn();

        lay.CloseGroup();
        groupboxOutgoing = lay.OpenGroup();

        ctlEarmarkOutgoing = lay.CreateCheckBox ("Outgoing Earmark", 150, sqlcontribution.EarmarkGoingOutFlag);
        lay.OpenIndent();

        str = "Contribution will not be deposited.  Rather, it will be forwarded directly to the target candidate committee.";
        ctlForwardDirectlyEarmark = lay.CreateRadioButton (str, 300, 40, true);

        str = "Contribution will be deposited.  Subsequently, funds will be sent from this committee's bank account to the target candidate committee.";
        ctlDepositEarmark = lay.CreateRadioButton (str, 300, 40, true);

        lay.NewHalfLine();
        ctlCandidate = lay.CreateComboBox ("Target Candidate", 175, 175);
        lay.CloseIndent();
        lay.CloseGroup();

        lay.NewLine();
        lay.y += 10;
        // Gives both group boxes the same width.
        lay.SyncWidths (groupboxIncoming, groupboxOutgoing);
        CloseLayout();

        lay.BindDisplay();

        if (cardContribution.UpdateExistingRecord)
            PrepareControls_UpdateExisting();

        ctlEarmarkIncoming.RegisterCheckedChanged (new EventHandler(OnCheckedChanged_IncomingEarmark));
        ctlEarmarkOutgoing.RegisterCheckedChanged (new EventHandler(OnCheckedChanged_OutgoingEarmark));
        ctlDateReceivedFromConduit.RegisterValueChanged (new EventHandler(OnValueChanged_DateReceivedFromConduit));
    }

    /// <summary>
    /// Restores the saved state without firing the checkbox events. The saved incoming row is the
    /// first child with payment method 10 whose PartnerCtrId equals the main contribution id. If no
    /// such row exists, the method returns here.
    /// </summary>
    private void PrepareControls_UpdateExisting()
    {
        if (sqlcontribution.FlagEarmarkIncoming.Data)
        {
            ctlEarmarkIncoming.SetCheckedWithoutFiringEvents (true);
            InitializeIncomingEarmarkLogic();

            foreach (DataRow row in sqlcontributionChild.dtable.Rows)
            {
                sqlcontributionChild.GetData (row);
                if (sqlcontributionChild.PaymentMethodId.Data == 10  &&  sqlcontributionChild.PartnerCtrId.Data == sqlcontribution.ContributionId.Data)
                {
                    initialIncomingEarmarkContributionId = sqlcontributionChild.ContributionId.Data;
                    break;
                }
            }

            if (initialIncomingEarmarkContributionId == 0) return;
            sqlcontributionEarmark.CopySelected(sqlcontributionChild);
            sqlcontributionEarmark.sqlvoter.CopySelected(sqlcontributionChild.sqlvoter);
            sqlcontributionEarmark.sqlvoter.sqladdressMailing.CopySelected(sqlcontributionChild.sqlvoter.sqladdressMailing);
            // Set directly, because the picker's value handler is not registered yet.
            ctlDateReceivedFromConduit.Value = sqlcontributionEarmark.ContributionDate.Data;
            CreateEarmarkScheduleAItem();
            RefreshEarmarkThrough();
        }

        // ReadPayee must run before CreateEarmarkScheduleBItem, which labels the panel from
        // sqlpayee. The option and candidate are then selected without firing their handlers.
        if (sqlcontribution.EarmarkGoingOutFlag.Data)
        {
            ctlEarmarkOutgoing.SetCheckedWithoutFiringEvents (true);
            InitializeOutgoingEarmarkLogic();
            ReadPayee (sqlcontribution.CandidateXId.Data);
            CreateEarmarkScheduleBItem();

            if (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
                ctlForwardDirectlyEarmark.SetCheckedWithoutFiringEvents (true);
            else
                ctlDepositEarmark.SetCheckedWithoutFiringEvents (true);
            ctlCandidate.SetIndex_WithoutFiringEvents(ctlCandidate.FindIndex_Id (sqlcontribution.CandidateXId.Data));
        }
    }

    /// <summary>
    /// Joins the voter and an outer mailing address so the record can hold the conduit's name and
    /// address, then selects the FEC columns through the card's shared helper.
    /// </summary>
    private void PrepareIncomingEarmark()
    {
        sqlcontributionEarmark = new TrlCore_SqlTable_Contribution(context);
        sqlcontributionEarmark.Join_Voter();
        sqlcontributionEarmark.sqlvoter.JoinOuter_MailingAddress();
        TrlDesk_Card_Contribution.SelectColumnsForFec (context, sqlcontributionEarmark);
    }

    /// <summary>
    /// Selects only the payee id and the address columns that the Schedule B labels show.
    /// </summary>
    private void PreparePayee()
    {
        sqlpayee = new TrlCore_SqlTable_Payee (context);

        sqlpayee.SelectColumn (sqlpayee.PayeeId);
        sqlpayee.SelectColumn (sqlpayee.Street);
        sqlpayee.SelectColumn (sqlpayee.Street2);
        sqlpayee.SelectColumn (sqlpayee.Street3);
        sqlpayee.SelectColumn (sqlpayee.City);
        sqlpayee.SelectColumn (sqlpayee.State);
        sqlpayee.SelectColumn (sqlpayee.ZipCode);
    }

    /// <summary>
    /// Finds the payee whose PayeeFilerEntityId equals the candidate id; a fresh table is prepared
    /// on each call.
    /// </summary>
    private void ReadPayee (int intCandidateId)
    {
        PreparePayee();
        sqlpayee.Where (sqlpayee.PayeeFilerEntityId, "=", intCandidateId);
        int intResult = sqlpayee.SqlReadConditional(null);
        if (intResult != 0)
        {
        }
    }

    /// <summary>
    /// Refreshes the conduit text, the main Schedule A item with the earmark record and, if shown,
    /// the conduit panel.
    /// </summary>
    private void RefreshEarmarkThrough()
    {
        SetConduit();
        cardContribution.fecScheduleAItem.SetLabels(sqlcontribution, sqlcontributionEarmark);
        if (scheduleAItemEarmark != null)
            scheduleAItemEarmark.SetLabels_Conduit (sqlcontributionEarmark);
    }

    /// <summary>
    /// ContactId 0 means no conduit is chosen, so the box is emptied; otherwise it shows the full
    /// name, a line break and the mailing address block.
    /// </summary>
    private void SetConduit()
    {
        if (sqlcontributionEarmark.sqlvoter.ContactId.Data == 0)
            ctlConduit.Text = "";
        else
        {
            ctlConduit.Text  =
                sqlcontributionEarmark.sqlvoter.GetFullNameIfSelected() +
                    "\r\n" +
                sqlcontributionEarmark.sqlvoter.sqladdressMailing.GetAddressBlockForMobile();
        }
    }

    /// <summary>
    /// The first matching rule wins. Reattribution or redesignation flags, a returned check, or
    /// data on a sibling page disable both groups. Without update rights, or outside the period,
    /// only the conduit controls of a checked incoming earmark are disabled. An existing record
    /// outside the active receipt period, or without update permission, disables both groups and
    /// stops.
    /// </summary>
    public void SetControlsEnableState()
    {
        if (  sqlcontribution.Reattributed.Data ||
              sqlcontribution.Reattribution.Data ||
              sqlcontribution.Redesignated.Data ||
              sqlcontribution.Redesignation.Data)
        {
            groupboxIncoming.Enabled = false;
            groupboxOutgoing.Enabled = false;
        }
        else
        if (sqlcontribution.ReturnedCheck.Data)
        {
            groupboxIncoming.Enabled = false;
            groupboxOutgoing.Enabled = false;
        }
        else
        if (pageRedesignation.IsDataPresent())
        {
            groupboxIncoming.Enabled = false;
            groupboxOutgoing.Enabled = false;
        }
        else
        if (pageReattribution.IsDataPresent())
        {
            groupboxIncoming.Enabled = false;
            groupboxOutgoing.Enabled = false;
        }
        else
        if (pageChargeback.IsDataPresent())
        {
            groupboxIncoming.Enabled = false;
            groupboxOutgoing.Enabled = false;
        }
        else
        if (cardContribution.DenyUpdateAccess || cardContribution.DateOutsidePeriod)
        {
            if (ctlEarmarkIncoming.Checked)
            {
                ctlConduit.Enabled = false;
                labelConduit.Enabled = false;
                ctlFindConduit.Enabled = false;
            }
        }
        else
        {
            if (cardContribution.UpdateExistingRecord)
            {
                if (context.global.sqlcommitteeLogon.IsDateWithinActiveReceiptPeriod (sqlcontribution.ContributionDate.Data)
                        &&  context.global.AllowUpdate_Contribution)
                {
                    groupboxIncoming.Enabled = true;
                    groupboxOutgoing.Enabled = true;
                }
                else
                {
                    groupboxIncoming.Enabled = false;
                    groupboxOutgoing.Enabled = false;
                    return;
                }
            }

            // Incoming and outgoing exclude each other: a checked outgoing earmark disables the
            // incoming group, and the reverse further down.
            if (ctlEarmarkOutgoing.Checked)
                groupboxIncoming.Enabled = false;
            else
            {
                groupboxIncoming.Enabled = true;

                // With no saved row, the conduit controls follow the checkbox. With a saved row,
                // the date is read-only and Find is disabled, unless the earmark was unchecked and
                // rechecked this session, since Update_After will then delete the row and insert a
                // new one.
                if (initialIncomingEarmarkContributionId == 0)
                {
                    if (ctlEarmarkIncoming.Checked)
                    {
                        ctlDateReceivedFromConduit.EnableAsUpdatable();
                        labelConduit.Enabled = true;
                        ctlConduit.Enabled = true;
                        ctlFindConduit.Enabled = true;
                    }
                    else
                    {
                        ctlDateReceivedFromConduit.Disable();
                        labelConduit.Enabled = false;
                        ctlConduit.Enabled = false;
                        ctlFindConduit.Enabled = false;
                    }
                }
                else
                {
                    if (ctlEarmarkIncoming.Checked)
                    {
                        if (incomingEarmarkDeleteOccurred)
                        {
                        ctlDateReceivedFromConduit.EnableAsUpdatable();
                            labelConduit.Enabled = true;
                            ctlConduit.Enabled = true;
                            ctlFindConduit.Enabled = true;
                        }
                        else
                        {
                            ctlDateReceivedFromConduit.EnableAsReadOnly();
                            labelConduit.Enabled = true;
                            ctlConduit.Enabled = true;
                            ctlFindConduit.Enabled = false;
                        }
                    }
                    else
                    {
                        ctlDateReceivedFromConduit.Disable();
                        labelConduit.Enabled = false;
                        ctlConduit.Enabled = false;
                        ctlFindConduit.Enabled = false;
                    }
                }
            }

            if (ctlEarmarkIncoming.Checked)
                groupboxOutgoing.Enabled = false;
            else
            {
                groupboxOutgoing.Enabled = true;

                if (ctlEarmarkOutgoing.Checked)
                {
                    ctlForwardDirectlyEarmark.Enabled = true;
                    ctlDepositEarmark.Enabled = true;
                    ctlCandidate.SetEnabled(true);
                    // While the outgoing box is checked, the incoming checkbox itself is disabled
                    // as well.
                    ctlEarmarkIncoming.Enabled = false;
                }
                else
                {
                    ctlForwardDirectlyEarmark.Enabled = false;
                    ctlDepositEarmark.Enabled = false;
                    ctlCandidate.SetEnabled (false);
                    ctlEarmarkIncoming.Enabled = true;
                }
            }

            // Overrides everything above: the outgoing group stays disabled unless
            // context.global.ApplMode is 44182.
            if (context.global.ApplMode != 44182)
                groupboxOutgoing.Enabled = false;
        }
    }

    /// <summary>
    /// Runs inside the save transaction and does nothing unless this page changed. A checked
    /// earmark is always written as a new row; an existing saved row is deleted first. An unchecked
    /// earmark with a saved row is deleted.
    /// </summary>
    public override void Update_After (ExtCore_SqlConn sqlconn)
    {
        if (!pageUpdated) return;

        if (ctlEarmarkIncoming.Checked)
        {
            if (initialIncomingEarmarkContributionId == 0)
            {
                CompleteIncomingEarmark();
                sqlcontributionEarmark.SqlInsert(sqlconn);
            }
            else
            {
                sqlcontributionEarmark.SqlDelete (sqlconn, initialIncomingEarmarkContributionId);
                CompleteIncomingEarmark();
                sqlcontributionEarmark.SqlInsert(sqlconn);
            }
        }
        else
        {
            if (initialIncomingEarmarkContributionId != 0)
                sqlcontributionEarmark.SqlDelete(sqlconn, initialIncomingEarmarkContributionId);
        }
    }

    /// <summary>
    /// Records the earmark record's ContributionId as the saved row, or 0 when unchecked. It then
    /// clears the session flags and recomputes the enable state, which makes a saved earmark
    /// read-only.
    /// </summary>
    public override void Update_AfterTransactionCommitted()
    {
        if (!pageUpdated) return;

        if (ctlEarmarkIncoming.Checked)
            initialIncomingEarmarkContributionId = sqlcontributionEarmark.ContributionId.Data;
        else
            initialIncomingEarmarkContributionId = 0;

        pageUpdated = false;
        incomingEarmarkDeleteOccurred = false;
        SetControlsEnableState();
    }

    /// <summary>
    /// Returns 1 at the first failed check, after focusing the control and showing a message, and 0
    /// when all pass. The checks are: a conduit chosen for an incoming earmark, and for an outgoing
    /// earmark an option and a candidate.
    /// </summary>
    public int Validate()
    {
        if (ctlEarmarkIncoming.Checked)
        {
            if (sqlcontributionEarmark.sqlvoter.ContactId.Data == 0)
            {
                ctlFindConduit.Focus();
                ExtDesk_MessageBox.DisplayError(this, "Please select an incoming-earmark-through conduit committee.");
                return (1);
            }
        }

        if (ctlEarmarkOutgoing.Checked)
        {
            if (!ctlForwardDirectlyEarmark.Checked  &&  !ctlDepositEarmark.Checked)
            {
                ctlEarmarkOutgoing.Focus();
                ExtDesk_MessageBox.DisplayError(this, "Please select one of the outgoing earmark options.");
                return (1);
            }

            if (ctlCandidate.SelectedIndex == -1)
            {
                ctlCandidate.Focus();
                ExtDesk_MessageBox.DisplayError(this, "Please select a candidate to which the contribution will be directed.");
                return (1);
            }
        }
        return (0);
    }
}
}
