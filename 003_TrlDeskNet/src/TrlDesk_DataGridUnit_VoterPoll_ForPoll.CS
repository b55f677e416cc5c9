namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_VoterPoll_ForPoll : TrlDesk_DataGridUnit

    {

public int PollId = 0;

public TrlCore.TrlCore_SqlTable_VoterPoll sqlvoterpoll;

public TrlDesk_DataGridUnit_VoterPoll_ForPoll(TrlCore.TrlCore_Context context)

    : base(context)

    {
    AllowExport = true;
    AllowFormatSave = true;

    ShowToolStrip = true;
    ShowIncludeColumn = true;

    ShowNewButton = false;
    ShowRefreshButton = true;
    ShowSummary = true;
    ShowSortFilterFormatButtons = true;

    MultiSelect = true;

    PrepareBase();
    }


public override void ActionRefresh()
    {
    if (PollId == 0)
        return;

    sqlvoterpoll.SqlClear();
    sqlvoterpoll.VerifyColumnsInSyncWithDescriptors();
    sqlvoterpoll.SelectRebuild();
    sqlvoterpoll.VerifyColumnsInSyncWithDescriptors();

    TrlDesk_Compact_LoadVoterPoll loader;

    loader = new TrlDesk_Compact_LoadVoterPoll(context, this);

    loader.PollId = PollId;

    loader.sqlvoterpoll = sqlvoterpoll;

    loader.LaunchAsModalDialog();

    loader.FreeResources();

    SetAutoSizeRowsAsAppropriate();

    PrepareSummaryGrid_Refresh();

    SetTitle();
    }


public void OnClick_Reset(object sender, System.EventArgs eventargs)
    {
    TrlDesk_Compact_ResetPollStatus reset;

    reset = new TrlDesk_Compact_ResetPollStatus(context, panelformOwner.formContainer);

    reset.sqlvoterpoll = sqlvoterpoll;

    reset.LaunchAsModalDialog();

    reset.FreeResources();
    }


public void PrepareGrid()
    {
    PrepareTable();

    SetDataSource(sqlvoterpoll);

    SetTitle();

    DeleteAllColumns();

    CreateIncludeColumn();

    CreateTextBoxColumn(sqlvoterpoll.VoterPollId, context.global.VoterTitle + " Poll ID");
    CreateLinkColumn(sqlvoterpoll.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5);

    CreateLinkColumn(sqlvoterpoll.sqlvoter.LastName, "Last Name", 80);
    CreateLinkColumn(sqlvoterpoll.sqlvoter.FirstName, "First Name", 80);
    CreateLinkColumn(sqlvoterpoll.sqlvoter.MiddleName, "MI", 19);

    Freeze();

    CreateTextBoxColumn_Date(sqlvoterpoll.CreateDate, "Date Created");

    CreateTextBoxColumn_DateTime(sqlvoterpoll.DateStart, "Date/Time Started");
    CreateTextBoxColumn_DateTime(sqlvoterpoll.DateEnd, "Date/Time Ended");

    CreateTextBoxColumn(sqlvoterpoll.sqlvoterpollstatus.VoterPollStatus, "Status", 100);
    CreateTextBoxColumn_Format0(sqlvoterpoll.ContactAttempts, "Contact Attempts", 50);

    CreateLinkColumn(sqlvoterpoll.sqlvoterInterviewer.ContactId, "Interviewer " + context.global.VoterTitle + " ID");
    CreateLinkColumn(sqlvoterpoll.sqlvoterInterviewer.LastFirstMiddleName, "Interviewer Name", 150);

    PrepareSummaryGrid();

    PrepareHandlers();
    }

public void PrepareTable()

    {
    if (sqlvoterpoll != null)
        throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");

    sqlvoterpoll = new TrlCore.TrlCore_SqlTable_VoterPoll(context);

    sqlvoterpoll.Join_Voter();
    sqlvoterpoll.JoinOuter_Voter_Interviewer();
    sqlvoterpoll.JoinOuter_PollStatus();

    sqlvoterpoll.SelectColumn(sqlvoterpoll.Include);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.VoterPollId);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.CreateDate);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.DateStart);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.DateEnd);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.StatusId);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.ContactAttempts);

    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoter.ContactId);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoter.LastName);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoter.FirstName);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoter.MiddleName);

    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoterInterviewer.ContactId);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoterInterviewer.LastFirstMiddleName);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoterpollstatus.VoterPollStatusId);
    sqlvoterpoll.SelectColumn(sqlvoterpoll.sqlvoterpollstatus.VoterPollStatus);

    sqlvoterpoll.CreateDataTable();

    sqlvoterpoll.formOwner = formContainer;

    sqlvoterpoll.SetOwner(panelformOwner);

    if (PollId == 0)
        return;

    TrlDesk_Compact_LoadVoterPoll loader;

    loader = new TrlDesk_Compact_LoadVoterPoll(context, this);

    loader.PollId = PollId;

    loader.sqlvoterpoll = sqlvoterpoll;

    loader.LaunchAsModalDialog();

    loader.FreeResources();
    }

public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
    {
    base.PrepareToolStrip(toolstrip);

    toolstrip.AddSeparator();

    toolstrip.AddButton("Reset Status", "For all included non-completed contacts, reset status to 'Left to Call'",
                         null, OnClick_Reset);
    }



public void SetTitle()
    {
    SetCaptionText("Respondents [" + sqlvoterpoll.dataview.Count.ToString() + " records found]");
    }


        } // TrlDesk_DataGridUnit_VoterPoll_ForPoll

    }
