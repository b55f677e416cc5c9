namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_VoterPollAnswer : TrlDesk_DataGridUnit

    {

public int VoterId = 0;

public TrlCore.TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer;

public TrlDesk_DataGridUnit_VoterPollAnswer(TrlCore.TrlCore_Context context)

    : base(context)

    {

    WordWrapSetting = true;

    AllowExport = true;
    AllowFormatSave = true;

    AllowFormatDefault = true;

    ShowToolStrip = true;
    ShowIncludeColumn = true;

    ShowNewButton = false;
    ShowRefreshButton = false;
    ShowSummary = false;
    ShowSortFilterFormatButtons = true;

    MultiSelect = true;

    PrepareBase();
    }


public override void LoadData()
    {
    TrlDesk_Compact_LoadVoterPollAnswers loader;

    loader = new TrlDesk_Compact_LoadVoterPollAnswers(context, this);

    loader.VoterID = VoterId;

    loader.sqlvoterpollanswer = sqlvoterpollanswer;

    loader.LaunchAsModalDialog();

    loader.FreeResources();

    SetAutoSizeRowsAsAppropriate();
    }

public void Prepare()
    {
    Prepare_CreateTable();

    Prepare_Format(sqlvoterpollanswer);

    if (VoterId != 0)
        LoadData();

    SetTitle();

    datagridview.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;

    PrepareHandlers();
    }


public override ExtCore.ExtCore_SqlTable Prepare_CreateTable()

    {
    if (sqlvoterpollanswer != null)
        throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");

    sqlvoterpollanswer = new TrlCore.TrlCore_SqlTable_VoterPollAnswer(context);

    sqlvoterpollanswer.Join_Poll();

    sqlvoterpollanswer.Join_PollQuestion();

    sqlvoterpollanswer.Join_PollAnswer();

    sqlvoterpollanswer.Join_VoterPollQuestion();

    sqlvoterpollanswer.sqlvoterpollquestion.JoinOuter_VoterPoll();

    sqlvoterpollanswer.formOwner = formContainer;

    sqlvoterpollanswer.SetOwner(panelformOwner);

    return sqlvoterpollanswer;
    }


public override void Prepare_SystemFormat()
    {
    DeleteAllColumns();

    CreateIncludeColumn();        

    CreateTextBoxColumn(sqlvoterpollanswer.VoterPollAnswerId, context.global.VoterTitle + " Poll Answer ID", 0);

    CreateTextBoxColumn(sqlvoterpollanswer.sqlpoll.PollId, "Poll ID");
    CreateTextBoxColumn(sqlvoterpollanswer.sqlpoll.PollName, "Poll Name", 120);
    CreateTextBoxColumn_Date(sqlvoterpollanswer.sqlvoterpollquestion.sqlvoterpoll.DateEnd, "Interview Date");

    CreateTextBoxColumn(sqlvoterpollanswer.sqlpollquestion.QuestionId, "Question ID");
    ExtDeskNet.ExtDesk_DataGridViewTextBoxColumn column = 
        CreateTextBoxColumn(sqlvoterpollanswer.sqlpollquestion.Question, "Question", 200);

    Freeze();

    CreateTextBoxColumn(sqlvoterpollanswer.sqlpollanswer.AnswerId, "Answer ID");
    column = CreateTextBoxColumn(sqlvoterpollanswer.sqlpollanswer.Answer, "Answer", 200);

    column = CreateTextBoxColumn(sqlvoterpollanswer.sqlvoterpollquestion.Comment, "Comment", 200);
    }


public override void Prepare_SystemSelect()

    {
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.Include);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.AnswerId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.PollId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.QuestionId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.VoterId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.VoterPollAnswerId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.VoterPollQuestionId);

    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpoll.PollId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpoll.PollName);

    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollquestion.QuestionId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollquestion.Question);

    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollanswer.AnswerId);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlpollanswer.Answer);

    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoterpollquestion.sqlvoterpoll.DateEnd);
    sqlvoterpollanswer.SelectColumn(sqlvoterpollanswer.sqlvoterpollquestion.Comment);
    }


public override void PrepareToolStrip(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
    {
    base.PrepareToolStrip(toolstrip);
    }



        public void SetTitle()
            {
            SetCaptionText("Voter Poll Answers [" + sqlvoterpollanswer.dataview.Count.ToString() + " records found]");
            }


        } // TrlDesk_DataGridUnit_VoterPollAnswer

    }
