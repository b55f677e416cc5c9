/*
 * Runs a telephone poll session: it loads one poll's questions and answers, repeatedly claims the
 * next respondent for this interviewer, shows that person's address and phone numbers, and walks
 * the interviewer through one panel per question. Each row of the question table carries a
 * TrlDesk_Panel_PollStep as its row tag, and every panel shares the form's table objects, so
 * moving the question row with GetData changes what each panel reads. Panels are linked by row
 * number in both directions, with -1 leading back to the intro and -2 marking a route to the
 * conclusion, and SwitchPanel swaps which panel sits inside panelDialog. Each call-outcome button
 * writes a status, an attempt count and an end time to the respondent's voter-poll row inside an
 * audit transaction, then calls GetNextRespondent. PrepareControls builds its panels from the poll
 * and question rows that GetPollData loads in the constructor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet {

/// <summary>
/// Poll-card form for one interviewer and one poll; the tables below hold the session state that
/// the navigation methods and the question panels share.
/// </summary>
public class TrlDesk_Form_RunPoll : TrlDesk_Panel_Form {
	/// <summary>
	/// Counts respondents loaded successfully by GetNextRespondent; it is incremented only at the
	/// end of a successful load.
	/// </summary>
	private int intInterviews=0;
	/// <summary>
	/// Row number of the question most recently left by Next, or -1 when Next was pressed from the
	/// intro; Back from the conclusion returns to this row.
	/// </summary>
	private int intLastQuestion=0;
	/// <summary>
	/// Current recursion depth of ResetQuestionPanels(int), compared against the question row count
	/// to stop a cyclic chain of links.
	/// </summary>
	private int ResetNestingDepth=0;
	
	private ExtDesk_ToolStripButton ctlCompleteCall;
	private ExtDesk_ToolStripButton ctlCallBack;
	private ExtDesk_ToolStripButton ctlDecline;
	private ExtDesk_ToolStripButton ctlGetNextRespondent;
	private ExtDesk_ToolStripButton ctlNextQuestion;
	private ExtDesk_ToolStripButton ctlNoAnswer;
	private ExtDesk_ToolStripButton ctlPreviousQuestion;
	private ExtDesk_ToolStripButton ctlDisconnectedNumber;
	private ExtDesk_ToolStripButton ctlVoiceMail;
	private ExtDesk_ToolStripButton ctlWrongNumber;

	/// <summary>
	/// Progress window created anew for each GetNextRespondent and closed in its finally block.
	/// </summary>
	private ExtDesk_Compact_Progress frmProgress;

	private ExtDesk_ListBox ctlRespondent;

	private ExtDesk_Panel panelConclusion;
	private ExtDesk_Panel panelCurrent;
	/// <summary>
	/// Fixed host panel; SwitchPanel places exactly one of the intro, conclusion or question panels
	/// inside it at a time.
	/// </summary>
	private ExtDesk_Panel panelDialog;
	private ExtDesk_Panel panelIntro;

	private ExtDesk_PhoneBox ctlPhone;
	private ExtDesk_TextBox ctlCity;
	private ExtDesk_TextBox ctlState;
	private ExtDesk_TextBox ctlStreet;
	private ExtDesk_TextBox ctlStreet2;
	private ExtDesk_TextBox ctlStreet3;
	private ExtDesk_TextBox ctlZipCode;
	private ExtDesk_RichTextBox ctlPhone_All;

	private ExtDesk_ToolStripPanel toolstrippanelDialog;
	private ExtDesk_ToolStripPanel toolstrippanelHeader;
	private ExtDesk_ToolStrip toolstripDialog;
	private ExtDesk_ToolStrip toolstripHeader;

	/// <summary>
	/// Passed in by OnClickLaunch as the logged-on user's VoterId and written into
	/// InterviewerVoterId when a respondent is claimed.
	/// </summary>
	private int InterviewerId;
	private int PollId;
	private TrlCore_SqlTable_Poll sqlpoll;
	private TrlCore_SqlTable_PollAnswer sqlpollanswer;
	private TrlCore_SqlTable_PollQuestion sqlpollquestion;
	/// <summary>
	/// Obtained from the voter-poll join, so its fields reflect whichever voter-poll row is current
	/// rather than being read on their own.
	/// </summary>
	private TrlCore_SqlTable_Voter sqlvoter;
	private TrlCore_SqlTable_VoterPoll sqlvoterpoll;


public TrlDesk_Form_RunPoll(TrlCore_Context context, object objOwner, int intInterviewer, int intPollID) : base(context, objOwner) {
	this.sqlpoll=new TrlCore_SqlTable_Poll(context, true);
	this.sqlpollanswer=new TrlCore_SqlTable_PollAnswer(context, true);
	this.sqlpollquestion=new TrlCore_SqlTable_PollQuestion(context);

	InterviewerId=intInterviewer;
	PollId=intPollID;
	this.Text=" - Poll Card";

	this.sqlvoterpoll=new TrlCore_SqlTable_VoterPoll(context);
	// The voter table is joined to the voter-poll table and the home address is outer-joined to
	// the voter, so a respondent without a home address still comes back, with empty address
	// fields.
	this.sqlvoter=sqlvoterpoll.Join_Voter();
	this.sqlvoter.JoinOuter_HomeAddress();

	// Columns from all three joined tables are selected through sqlvoterpoll, so one read of the
	// voter-poll table fills the voter and address fields as well.
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.ContactAttempts);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.CreateDate);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.DateEnd);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.DateStart);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.HouseholdId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.InterviewerVoterId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.PollId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.Sequence);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.StatusId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.VoterId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoterpoll.VoterPollId);

	this.sqlvoterpoll.SelectColumn(this.sqlvoter.ContactId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.FirstName);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.LastName);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneHome);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneCell);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneAlt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneAlt2);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneAlt2Ext);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneAltExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBus);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBusDirect);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBusDirectExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBusExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBusFax);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneBusFaxExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneFax);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneFaxExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.PhoneHomeExt);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.AddressMainHomeId);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.Street);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.Street2);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.Street3);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.City);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.State);
	this.sqlvoterpoll.SelectColumn(this.sqlvoter.sqladdressHome.ZipCode);




	// A poll id of 0 means no poll was assigned; NoPollSet returns to the parent form with OK
	// instead of loading questions.
	if (PollId!=0) {
		GetPollData(InterviewerId, PollId);
	} else {
		NoPollSet();
	}

	this.TreeNodeImage=ExtDesk_Icon.telephone_16;
}


/// <summary>
/// Refuses to close while a call is in progress, and otherwise rewrites the loaded voter-poll row
/// before the standard cancel runs.
/// </summary>
public override async Task<int> ActionCancel() {
	ExtCore_SqlConn sqlconn=null;

	// Complete is enabled only while the conclusion panel is shown, and Back is enabled while a
	// question is shown, so either one means the call is still open; returning 0 without
	// StandardCancel keeps the form open.
	if (this.ctlCompleteCall.Enabled) {
		MessageBox.Show("Please click complete call before closing");
		return 0;
	}
	if (this.ctlPreviousQuestion.Enabled) {
		MessageBox.Show("Please complete call, even if answers are blank, before closing");
		return 0;
	}

	// A VoterPollId of 0 means no respondent is loaded, for example after the list ran out, and
	// then nothing is written.
	if (this.sqlvoterpoll.VoterPollId.Data!=0) {
		this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());
		// Status 50281 is written and both dates are cleared, so the row no longer carries this
		// session's start time.
		this.sqlvoterpoll.StatusId.Data=50281;
		this.sqlvoterpoll.DateStart.SetNull();
		this.sqlvoterpoll.DateEnd.SetNull();
		this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);
		this.sqlvoterpoll.CommitAuditTran(ref sqlconn);
	}

	this.StandardCancel();
	return 0;
}


/// <summary>
/// Called when a panel's forward link is about to change; it clears the answers on the route the
/// panel used to lead to, so abandoned questions are not saved later. Example: row 2 once led to
/// row 5 and now branches to row 7, so ResetQuestionPanels(5) resets row 5 and every row chained
/// after it, and then row 7 is reloaded.
/// </summary>
public void CheckNext(int intNextQrow, int intOldNextQrow) {
	// A negative old link means the panel had no recorded route, or its route led to the
	// conclusion, so there are no question panels to clear.
	if (intOldNextQrow<0) return;
	if (intNextQrow==intOldNextQrow) return;
	this.ResetQuestionPanels(intOldNextQrow);
	// ResetQuestionPanels moves the current question row while it walks the chain, so the new
	// target row is loaded again; a target of -2 (the conclusion) needs no row.
	if (intNextQrow>=0) this.sqlpollquestion.GetData(intNextQrow);
}


public void ClosePoll() {
	ExtCore_Util.DisplayResult(context, "There are no more calls to be made at this time.  The polling form will close.");
}


/// <summary>
/// Claims and shows the next respondent; returns 1 when the list is empty and 0 after a respondent
/// has been loaded and the question panels cleared.
/// </summary>
public int GetNextRespondent() {
	ExtCore_SqlConn sqlconn=null;

	this.Initializing=true;
    
	// The transaction starts before the respondent is loaded, so the load and the status update
	// below commit together, or are rolled back together when no row comes back.
	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	// Cancel stays disabled while the load runs and is re-enabled even when the load throws.
	this.Button_Cancel.Enabled=false;
	try {
		this.sqlvoterpoll.LoadNextRespondent(sqlconn, this.PollId, this.InterviewerId);
	} finally {
		this.Button_Cancel.Enabled=true;
	}
    
	// Nine progress steps are announced; the Step calls below advance the bar.
	this.frmProgress=new ExtDesk_Compact_Progress(context, this, 9);
	this.frmProgress.Launch();
	try {
		this.frmProgress.Step("Loading Next Call Record");

		// No row was returned, so the transaction is rolled back, the voter fields are cleared,
		// the outcome buttons are hidden and Get Next Contact is shown. Back and Complete are
		// disabled, which lets ActionCancel close the form.
		if (this.sqlvoterpoll.dtable.Rows.Count<1) {
			this.sqlvoterpoll.RollbackTran(ref sqlconn);
			// The message differs depending on whether the form has a container, because the
			// container case offers the Get Next Contact button.
			if (this.formContainer==null)
				ExtCore_Util.DisplayInformation(this.context, "You've reached the end of the list assigned to this poll.  If additional individuals get assigned to this poll, you can then start the polling operation again.");
			else
				ExtCore_Util.DisplayInformation(this.context, "You've reached the end of the list assigned to this poll.  If additional individuals get assigned to this poll, you can continue by pressing 'Get Next Contact'.  Otherwise, you can close this operation by pressing the 'Close' button.");
			this.sqlvoter.SqlInitialize();
			this.ctlNoAnswer.Visible=false;
			this.ctlDisconnectedNumber.Visible=false;
			this.ctlWrongNumber.Visible=false;
			this.ctlGetNextRespondent.Visible=true;
			this.ctlCompleteCall.Enabled=false;
			this.ctlPreviousQuestion.Enabled=false;
			return 1;
		}

		// Marks the row as taken by this interviewer, with a start time and status 43113, before
		// it is committed.
		this.sqlvoterpoll.InterviewerVoterId.Data=this.InterviewerId;
		this.sqlvoterpoll.DateStart.Data=DateTime.Now;
		this.sqlvoterpoll.StatusId.Data=43113;
		this.frmProgress.Step();
		this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

		this.frmProgress.Step("Finding "+context.global.VoterTitle+" Information");

		this.frmProgress.Step("Committing Data");
		this.sqlvoterpoll.CommitAuditTran(ref sqlconn);
		// Modified flags are cleared after the commit, so later updates start from the values just
		// saved.
		this.sqlvoterpoll.ResetModifiedFlags();
		
		this.frmProgress.Step("Preparing Respondent List");
		this.PrepareControls_Respondent();
		
		this.frmProgress.Step();
		// No timestamp is recorded when switching to the intro, because the intro is not a
		// question panel.
		this.SwitchPanel(panelIntro, false);
		
		this.ctlNoAnswer.Enabled=true;
		this.ctlDisconnectedNumber.Enabled=true;
		this.ctlWrongNumber.Enabled=true;
		this.ctlCallBack.Enabled=true;
		this.ctlVoiceMail.Enabled=true;
		this.ctlDecline.Enabled=true;
		this.ctlPreviousQuestion.Enabled=false;
		this.ctlNextQuestion.Enabled=true;
		this.ctlCompleteCall.Enabled=false;
		// No question has been left yet for this respondent, so a Back from the conclusion has no
		// stored row until Next runs.
		this.intLastQuestion=-1;
		
		this.frmProgress.Step();
		// Clears every question panel, so answers from the previous respondent do not carry over
		// to this one.
		this.ResetQuestionPanels();
		
		// Initializing is set back to false only on this successful path.
		this.Initializing=false;
		this.intInterviews++;
	} finally {
		this.frmProgress.Close();
	}

	return 0;
}


/// <summary>
/// Loads the poll record, all its questions and all its answers; the intId argument is not used
/// here.
/// </summary>
public void GetPollData(int intId, int PollId) {
	ExtCore_SqlConn sqlconn=null;
	this.sqlpoll.SqlRead(sqlconn, PollId);
	// Set before the rows are loaded; PrepareQuestionPanels and the navigation methods store and
	// read one panel per question row through the row tag.
	this.sqlpollquestion.ProvideTagInDataRow=true;
	this.sqlpollquestion.SelectAll();
	this.sqlpollquestion.LoadRowsForPoll(sqlconn, PollId);
	this.sqlpollanswer.LoadRowsForPoll(sqlconn, PollId);
}


/// <summary>
/// Builds an empty panel the size of panelDialog and anchored to all sides, so panelDialog must
/// already exist when this is called.
/// </summary>
public ExtDesk_Panel MakePanel() {
	ExtDesk_Panel panel=new ExtDesk_Panel(context);
	panel.Width=this.panelDialog.Width;
	panel.Height=this.panelDialog.Height;
	panel.AnchorAllSides();
	return panel;
}


public void NoPollSet() {
    ReturnToParentForm(DialogResult.OK);
}


/// <summary>
/// Each outcome handler follows the same pattern: set a status code, add one to ContactAttempts,
/// stamp DateEnd, update the row by VoterPollId, commit, then load the next respondent. This one
/// writes 43117.
/// </summary>
public void OnClickCallBack(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.StatusId.Data=43117;
	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// Saves the call outcome and the answers to every question panel marked Asked in a single
/// transaction, then loads the next respondent.
/// </summary>
public void OnClickComplete(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;
	TrlDesk_Panel_PollStep step;

	this.Button_Cancel.Enabled=false;

	try {
		this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

		// Status 43115 is written along with the attempt count and end time, in the same
		// transaction as the answers below.
		this.sqlvoterpoll.StatusId.Data=43115;
		this.sqlvoterpoll.ContactAttempts.Data++;
		this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
		this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

		// GetData moves the shared question row, so each panel's Update runs while its own row is
		// current; the loop leaves the last row current. Panels that were not asked, such as
		// questions skipped by a branch, are not written.
		for (int x=0; x<this.sqlpollquestion.dtable.Rows.Count; x++) {
			this.sqlpollquestion.GetData(x);
			step=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
			if (step.Asked) step.Update(sqlconn);
		}

		this.sqlvoterpoll.CommitAuditTran(ref sqlconn);
	} finally {
		// Cancel is re-enabled in finally, so a failed save still leaves the form closable.
		this.Button_Cancel.Enabled=true;
	}

	GetNextRespondent();
}


/// <summary>
/// Outcome handler writing status 43116; see OnClickCallBack for the shared pattern.
/// </summary>
public void OnClickDecline(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.StatusId.Data=43116;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// Outcome handler writing status 44406.
/// </summary>
public void OnClickDisconnectedNumber(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.StatusId.Data=44406;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// Restores the outcome buttons and hides Get Next Contact only when a respondent was actually
/// loaded (return code 0); on 1 the end-of-list layout stays in place.
/// </summary>
public void OnClickGetNextRespondent(Object sender, EventArgs evArgs) {
	int intRc=GetNextRespondent();
	if (intRc==0) {
		this.ctlNoAnswer.Visible=true;
		this.ctlDisconnectedNumber.Visible=true;
		this.ctlWrongNumber.Visible=true;
		this.ctlGetNextRespondent.Visible=false;
	}
}


/// <summary>
/// Static entry point that needs polling access, reads the logged-on user's assigned poll and opens
/// the form with the user's VoterId as the interviewer id.
/// </summary>
public static void OnClickLaunch(Object sender, EventArgs eventargs) {
	TrlCore_Context context=(TrlCore_Context)sender.GetContext();

	if (!context.global.ShowVoterPage_Poll) {
		MessageBox.Show("You do not have Polling access.  Please contact your system Administrator.");
		return;
	}

	TrlCore_SqlTable_User sqlu=new TrlCore_SqlTable_User(context);
	sqlu.SelectColumn(sqlu.PollId);
	sqlu.SelectColumn(sqlu.VoterId);
	sqlu.SelectColumn(sqlu.LoadPollThreshold);
	sqlu.SelectColumn(sqlu.DatePollThresholdReached);
	sqlu.Read_ByVoterId(null, context.global.LogonUserIdFromVoterTable);

	// A PollId of 0 on the user row means no poll is assigned, so no form is created.
	if (sqlu.PollId.Data==0) {
		MessageBox.Show("There are no Polls currently active.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		return;
	}

	TrlDesk_Form_RunPoll formRunPoll=new TrlDesk_Form_RunPoll(context, null, sqlu.VoterId.Data, sqlu.PollId.Data);
	// PrepareControls sets InitializationError when its first GetNextRespondent finds no
	// respondent; the form is not launched in that case.
	if (formRunPoll.InitializationError) return;

	formRunPoll.LaunchAsMDIForm(null);
}


/// <summary>
/// From the intro it opens the first question, or goes straight to the conclusion when the poll has
/// no questions. From a question it relies on the question row still being positioned on the
/// current panel's row, and dispatches on QuestionTypeId: 2 goes to the multiple-choice path and
/// every other value to the single-answer path.
/// </summary>
public void OnClickNextQuestion(Object sender, EventArgs evArgs) {
	if (this.panelCurrent==this.panelIntro) {
		if (this.sqlpollquestion.dtable.Rows.Count==0) {
			this.SwitchPanel(this.panelConclusion, true);
			this.ctlPreviousQuestion.Enabled=true;
			this.ctlNextQuestion.Enabled=false;
			this.ctlCompleteCall.Enabled=true;
		} else {
			this.sqlpollquestion.GetData(0);
			TrlDesk_Panel_PollStep panel=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
			// -1 is the link that OnClickPreviousQuestion treats as a return to the intro.
			panel.PreviousQuestionRowNumber=-1;
			this.SwitchPanel(panel, true);
			this.ctlPreviousQuestion.Enabled=true;
			this.ctlNextQuestion.Enabled=true;
			this.ctlCompleteCall.Enabled=false;
		}
	} else {
		if (this.sqlpollquestion.QuestionTypeId.Data==2)
			OnClickNextQuestion_Multiple();
		else
			OnClickNextQuestion_Single();
	}

	// After any Next click the call-outcome buttons are disabled; they come back only when Back
	// reaches the intro or a new respondent is loaded.
	this.ctlNoAnswer.Enabled=false;
	this.ctlDisconnectedNumber.Enabled=false;
	this.ctlWrongNumber.Enabled=false;
	this.ctlCallBack.Enabled=false;
	this.ctlVoiceMail.Enabled=false;
	this.ctlDecline.Enabled=false;
}


/// <summary>
/// Multiple-choice questions do not branch, so they move either to the next row or to the
/// conclusion.
/// </summary>
public void OnClickNextQuestion_Multiple() {
	if (this.panelCurrent==this.panelIntro)
		this.intLastQuestion=-1;
	else
		this.intLastQuestion=this.sqlpollquestion.RowNumber;

	TrlDesk_Panel_PollStep panelStep=(TrlDesk_Panel_PollStep)this.panelCurrent;

	// At least one checked item is required; the panel stays where it is otherwise.
	if (!panelStep.Answered) {
		ExtDesk_Util.DisplayError(this, "Please check at least one item before proceeding to next question.");
		return;
	}

	// On the last question the route now leads to the conclusion, so any question chain this panel
	// used to lead to is cleared and the link is set to -2.
	if (this.sqlpollquestion.IsLastRow()) {
		this.CheckNext(-2, panelStep.NextQuestionRowNumber);
		panelStep.NextQuestionRowNumber=-2;
		this.SwitchPanel(this.panelConclusion, true);
		this.ctlPreviousQuestion.Enabled=true;
		this.ctlNextQuestion.Enabled=false;
		this.ctlCompleteCall.Enabled=true;
		return;
	}

	this.sqlpollquestion.GetData(this.sqlpollquestion.RowNumber+1);
	TrlDesk_Panel_PollStep panel=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();

	// Clears the old route when it differs, then links both ways: the current panel points forward
	// to the new row, and the new panel points back to the current one.
	CheckNext(this.sqlpollquestion.RowNumber, panelStep.NextQuestionRowNumber);
	panelStep.NextQuestionRowNumber=this.sqlpollquestion.RowNumber;
	panel.PreviousQuestionRowNumber=panelStep.ThisQuestionRowNumber;
	this.SwitchPanel(panel, true);
	this.ctlPreviousQuestion.Enabled=true;
	this.ctlNextQuestion.Enabled=true;
	this.ctlCompleteCall.Enabled=false;
}


/// <summary>
/// Single-answer questions can end the survey or jump to another question based on the chosen
/// answer; those checks come before plain advance to the next row.
/// </summary>
public void OnClickNextQuestion_Single() {
	if (this.panelCurrent==this.panelIntro)
		this.intLastQuestion=-1;
	else
		this.intLastQuestion=this.sqlpollquestion.RowNumber;

	TrlDesk_Panel_PollStep panelStep=(TrlDesk_Panel_PollStep)this.panelCurrent;

	if (!panelStep.Answered) {
		ExtDesk_Util.DisplayError(this, "The question must be answered before proceeding to next question.");
		return;
	}

	// The answer flags read below come from sqlpollanswer's current row, which is read after
	// panelStep.SetPrevious() has run.
	panelStep.SetPrevious();

	// An answer flagged ConcludeSurvey goes straight to the conclusion even when more questions
	// follow.
	if (this.sqlpollanswer.ConcludeSurvey.Data) {
		this.CheckNext(-2, panelStep.NextQuestionRowNumber);
		panelStep.NextQuestionRowNumber=-2;
		this.SwitchPanel(this.panelConclusion, true);
		this.ctlPreviousQuestion.Enabled=true;
		this.ctlNextQuestion.Enabled=false;
		this.ctlCompleteCall.Enabled=true;
		return;
	}

	// A branching answer jumps to the row of BranchtoQuestionId. Example: an answer on row 1 that
	// branches to the question on row 4 links 1 forward to 4 and 4 back to 1, so rows 2 and 3 are
	// skipped and Back from 4 returns to 1.
	if (this.sqlpollanswer.BranchingAnswer.Data) {
		this.sqlpollquestion.FindRow(this.sqlpollanswer.BranchtoQuestionId.Data);
		// The row number is synced after FindRow, because RowNumber is read immediately afterwards
		// for the links.
		this.sqlpollquestion.SetRowNumber();
		TrlDesk_Panel_PollStep panel=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
		CheckNext(this.sqlpollquestion.RowNumber, panelStep.NextQuestionRowNumber);
		panelStep.NextQuestionRowNumber=this.sqlpollquestion.RowNumber;
		panel.PreviousQuestionRowNumber=panelStep.ThisQuestionRowNumber;
		this.SwitchPanel(panel, true);

		this.ctlPreviousQuestion.Enabled=true;
		this.ctlNextQuestion.Enabled=true;
		this.ctlCompleteCall.Enabled=false;
		return;
	}

	if (this.sqlpollquestion.IsLastRow()) {
		this.CheckNext(-2, panelStep.NextQuestionRowNumber);
		panelStep.NextQuestionRowNumber=-2;
		this.SwitchPanel(this.panelConclusion, true);
		this.ctlPreviousQuestion.Enabled=true;
		this.ctlNextQuestion.Enabled=false;
		this.ctlCompleteCall.Enabled=true;
		return;
	} else {
		this.sqlpollquestion.GetData(this.sqlpollquestion.RowNumber+1);
		TrlDesk_Panel_PollStep panel=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
		CheckNext(this.sqlpollquestion.RowNumber, panelStep.NextQuestionRowNumber);
		panelStep.NextQuestionRowNumber=this.sqlpollquestion.RowNumber;
		panel.PreviousQuestionRowNumber=panelStep.ThisQuestionRowNumber;
		this.SwitchPanel(panel, true);
		this.ctlPreviousQuestion.Enabled=true;
		this.ctlNextQuestion.Enabled=true;
		this.ctlCompleteCall.Enabled=false;
		return;
	}
}


public void OnClickNoAnswer(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.StatusId.Data=43118;
	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// Back follows the current panel's stored backward link instead of stepping one row up, so it
/// retraces the branches that were actually taken.
/// </summary>
public void OnClickPreviousQuestion(Object sender, EventArgs evArgs) {
	if (this.panelCurrent is TrlDesk_Panel_PollStep) {
		// This local panelCurrent hides the field of the same name; this.panelCurrent is still the
		// panel being shown.
		TrlDesk_Panel_PollStep panelCurrent=(TrlDesk_Panel_PollStep)this.panelCurrent;

		if (panelCurrent.PreviousQuestionRowNumber>=0) {
			this.sqlpollquestion.GetData(panelCurrent.PreviousQuestionRowNumber);
			panelCurrent=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
			panelCurrent.SetPrevious();
			// Going back does not pass a timestamp flag to SwitchPanel, so question timing is
			// recorded only on forward moves.
			this.SwitchPanel(panelCurrent, false);
			this.ctlPreviousQuestion.Enabled=true;
			this.ctlNextQuestion.Enabled=true;
			this.ctlCompleteCall.Enabled=false;
		} else if (panelCurrent.PreviousQuestionRowNumber==-1) {
			this.SwitchPanel(this.panelIntro, false);
			this.ctlPreviousQuestion.Enabled=false;
			this.ctlNextQuestion.Enabled=true;
			this.ctlCompleteCall.Enabled=false;
			this.ctlNoAnswer.Enabled=true;
			this.ctlDisconnectedNumber.Enabled=true;
			this.ctlWrongNumber.Enabled=true;
			this.ctlCallBack.Enabled=true;
			this.ctlVoiceMail.Enabled=true;
			this.ctlDecline.Enabled=true;
		}
	} else if (this.panelCurrent==this.panelConclusion) {
		if (this.sqlpollquestion.dtable.Rows.Count==0) {
			this.SwitchPanel(this.panelIntro, false);
			this.ctlPreviousQuestion.Enabled=true;
			this.ctlNextQuestion.Enabled=false;
			this.ctlCompleteCall.Enabled=true;
		} else {
			// From the conclusion, the return target is intLastQuestion, the row most recently
			// left by Next.
			this.sqlpollquestion.GetData(this.intLastQuestion);
			TrlDesk_Panel_PollStep panelCurrent=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
			panelCurrent.SetPrevious();
			this.SwitchPanel(panelCurrent, false);
			this.ctlPreviousQuestion.Enabled=true;
			this.ctlNextQuestion.Enabled=true;
			this.ctlCompleteCall.Enabled=false;
		}
	}
}


/// <summary>
/// Outcome handler writing status 50288.
/// </summary>
public void OnClickVoiceMail(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.StatusId.Data=50288;
	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// Outcome handler writing status 44405.
/// </summary>
public void OnClickWrongNumber(Object sender, EventArgs evArgs) {
	ExtCore_SqlConn sqlconn=null;

	this.sqlvoterpoll.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

	this.sqlvoterpoll.ContactAttempts.Data++;
	this.sqlvoterpoll.StatusId.Data=44405;
	this.sqlvoterpoll.DateEnd.Data=DateTime.Now;
	this.sqlvoterpoll.SqlUpdate(sqlconn, this.sqlvoterpoll.VoterPollId.Data);

	this.sqlvoterpoll.CommitAuditTran(ref sqlconn);

	GetNextRespondent();
}


/// <summary>
/// The list id is used as the voter-poll row index; PrepareControls_Respondent adds a single entry
/// with id 0.
/// </summary>
public void OnSelectedIndexChanged_Respondent(Object sender, EventArgs eventargs) {
	SetVoterData(this.ctlRespondent.GetId());
}


/// <summary>
/// Builds the contact and dialog areas, then the intro, conclusion and question panels, and finally
/// loads the first respondent. panelDialog has to exist before the panel builders run, because they
/// size their panels from it.
/// </summary>
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
    // The window title comes from the poll record read by GetPollData in the constructor.
    this.Text=this.sqlpoll.PollName.Text;
	layout.OpenColumn();

	ExtDesk_GroupBox group=layout.OpenGroup("Contact");

	this.toolstrippanelHeader=layout.CreateToolStripPanel("toolstrippanelHeader", 420);
	this.toolstripHeader=toolstrippanelHeader.AddToolStrip();
	this.toolstripHeader.GripStyle=ToolStripGripStyle.Hidden;
	
	this.ctlNoAnswer=this.toolstripHeader.AddButton("No Answer",
		"Phone not answered",
		ExtDesk_Icon.straight_face_16,
		OnClickNoAnswer);
		
	this.ctlDisconnectedNumber=this.toolstripHeader.AddButton("Disconnected",
		"Phone number was disconnected",
		ExtDesk_Icon.disconnect16,
		OnClickDisconnectedNumber);

	this.ctlWrongNumber=this.toolstripHeader.AddButton("Wrong Number",
		"This was a wrong phone number",
		ExtDesk_Icon.cross_16,
		OnClickWrongNumber);
		
	this.ctlGetNextRespondent=this.toolstripHeader.AddButton("Get Next Contact",
		"Read the next contact record.",
		ExtDesk_Icon.contact16a,
		OnClickGetNextRespondent);
		
	// Get Next Contact stays hidden until GetNextRespondent reaches the end of the list.
	this.ctlGetNextRespondent.Visible=false;
	
	layout.NewLine();
	layout.y+=5;
	
	layout.CreateLabel("Name", layout.intLabelWidth, false);
	this.ctlRespondent=layout.CreateListBox(240, 60);
	this.ctlRespondent.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Respondent);
	
	layout.NewLine();
	this.ctlStreet=layout.CreateTextBox("Address", 240, 255);
	this.ctlStreet2=layout.CreateTextBox("", 240, 255);
	this.ctlStreet3=layout.CreateTextBox("", 240, 255);
	this.ctlCity=layout.CreateTextBox("City/State/Zip", 140, 255, false);
	this.ctlState=layout.CreateTextBox(null, 30, 255, false);
	this.ctlZipCode=layout.CreateTextBox(null, 68, 255);
	this.ctlPhone=layout.CreatePhoneBox("Phone", 100);

	layout.x+=103;
	this.ctlPhone_All=layout.CreateRichTextBox(240, 90, true);

	// The address and phone fields are display-only; SetVoterData fills them.
	ctlStreet.ReadOnly=true;
	ctlStreet2.ReadOnly=true;
	ctlStreet3.ReadOnly=true;
	ctlCity.ReadOnly=true;
	ctlState.ReadOnly=true;
	ctlZipCode.ReadOnly=true;
	ctlPhone.ReadOnly=true;
	
	layout.CloseGroup();
	layout.NewLine();

	var group2=layout.OpenGroup("Dialog");

	this.toolstrippanelDialog=layout.CreateToolStripPanel("toolstrippanelDialog", 420);
	this.toolstripDialog=toolstrippanelDialog.AddToolStrip();
	this.toolstripDialog.GripStyle=ToolStripGripStyle.Hidden;
	
	this.ctlPreviousQuestion=this.toolstripDialog.AddButton("Back",
		"Return to the previous question.",
		ExtDesk_Icon.arrowleft_green16,
		OnClickPreviousQuestion);
		
	this.ctlNextQuestion=this.toolstripDialog.AddButton("Next",
		"Advance to the next question",
		ExtDesk_Icon.arrowright_green16,
		OnClickNextQuestion);

	toolstripDialog.AddSeparator();

	this.ctlCompleteCall=this.toolstripDialog.AddButton("Complete",
		"Interview has been completed.  Update the database and advance to the next record.",
		ExtDesk_Icon.save16,
		OnClickComplete);

	toolstripDialog.AddSeparator();

	this.ctlCallBack=this.toolstripDialog.AddButton("Call Back",
		"Try calling back another time.",
		ExtDesk_Icon.redo_square16,
		OnClickCallBack);

	toolstripDialog.AddSeparator();

	this.ctlVoiceMail=this.toolstripDialog.AddButton("Voice Mail",
		"Left voice mail",
		ExtDesk_Icon.sent_mail16,
		OnClickVoiceMail);

	toolstripDialog.AddSeparator();

    this.ctlDecline=this.toolstripDialog.AddButton("Declined",
		"The individual did not want to do the interview.",
		ExtDesk_Icon.unhappy_face_16,
		OnClickDecline);

	layout.NewLine();
	layout.y+=5;
    
	this.panelDialog=layout.CreatePanel(440, 280);
    
	layout.CloseGroup();

	layout.CloseColumn();

	layout.SyncWidths(group, group2);

	this.PreparePanelIntro();
	this.PreparePanelConclusion();
	this.SwitchPanel(this.panelIntro, false);

	this.BindDisplay();
	
	this.PrepareQuestionPanels();

	this.Button_Cancel=this.CreateControlButton_Close();

	// The first respondent is loaded while the form is being built; a return of 1 (no respondent)
	// marks the form as failed to initialize, which OnClickLaunch checks.
	int iRc=this.GetNextRespondent();
	if (iRc!=0) this.InitializationError=true;
}


/// <summary>
/// Shows the loaded respondent as a single list entry whose id 0 is the voter-poll row index used
/// by SetVoterData.
/// </summary>
public void PrepareControls_Respondent() {
	this.ctlRespondent.Clear();
	this.ctlRespondent.Add(this.sqlvoterpoll.sqlvoter.FirstName.Text+" "+this.sqlvoterpoll.sqlvoter.LastName.Text, 0);
	this.ctlRespondent.SetIndex(0);
}


public void PreparePanelConclusion() {
	panelConclusion=MakePanel();
	ExtDesk_Layout Layout=panelConclusion.OpenLayout();
	Layout.OpenColumn();
	
	// The conclusion text is shown read-only and fills the dialog area.
	ExtDesk_RichTextBox txtNotes=Layout.CreateRichTextBox(panelDialog.Width, panelDialog.Height, this.sqlpoll.TextConclusion);
	txtNotes.ReadOnly=true;
	
	Layout.CloseColumn();
}


public void PreparePanelIntro() {
	panelIntro=MakePanel();
	ExtDesk_Layout Layout=panelIntro.OpenLayout();
	Layout.OpenColumn();
	
	// The intro text is shown read-only and fills the dialog area.
	var txtNotes=Layout.CreateRichTextBox(panelDialog.Width, panelDialog.Height, this.sqlpoll.TextIntro);
	txtNotes.ReadOnly=true;
	
	Layout.CloseColumn();
}


/// <summary>
/// Creates one step panel per question row, sized to the dialog area and sharing the form's table
/// objects, then stores it as that row's tag. ThisQuestionRowNumber is the row index the navigation
/// links refer to. The loop leaves the last question row current.
/// </summary>
public void PrepareQuestionPanels() {
	TrlDesk_Panel_PollStep pollStep;

	for (int x=0; x<this.sqlpollquestion.dtable.Rows.Count; x++) {
		this.sqlpollquestion.GetData(x);
		pollStep=new TrlDesk_Panel_PollStep(context);
		pollStep.Size=panelDialog.Size;
		pollStep.sqlpoll=this.sqlpoll;
		pollStep.sqlpollanswer=this.sqlpollanswer;
		pollStep.sqlpollquestion=this.sqlpollquestion;
		pollStep.sqlvoter=this.sqlvoter;
		pollStep.sqlvoterpoll=this.sqlvoterpoll;
		pollStep.ThisQuestionRowNumber=x;
		pollStep.Prepare();
		this.sqlpollquestion.SetDataRowTag(pollStep);
	}
}


/// <summary>
/// Clears every question panel; used when a new respondent is loaded.
/// </summary>
public void ResetQuestionPanels() {
	TrlDesk_Panel_PollStep pollStep;

	for (int x=0; x<this.sqlpollquestion.dtable.Rows.Count; x++) {
		this.sqlpollquestion.GetData(x);
		pollStep=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
		pollStep.Reset();
	}
}


/// <summary>
/// Resets the panel at intOldNextQrow and, recursively, every panel reached through its
/// NextQuestionRowNumber links, deepest first. A link cycle would recurse without end, so depth
/// above the row count throws: with 3 rows and links 0 to 1 to 0, the fourth call fails. The
/// finally block restores the depth even when an exception is thrown.
/// </summary>
public void ResetQuestionPanels(int intOldNextQrow) {
	this.ResetNestingDepth++;

	if (this.ResetNestingDepth>this.sqlpollquestion.dtable.Rows.Count)
		throw new ExtCore_Exception("Reset-nesting-depth limit exceeded");

	try {
		// Negative rows, -2 for the conclusion or -1 for no link, end the chain.
		if (intOldNextQrow<0) return;

		this.sqlpollquestion.GetData(intOldNextQrow);
		TrlDesk_Panel_PollStep pollStep=(TrlDesk_Panel_PollStep)this.sqlpollquestion.GetDataRowTag();
		if (pollStep.NextQuestionRowNumber>=0)
			ResetQuestionPanels(pollStep.NextQuestionRowNumber);
		pollStep.Reset();
	} finally {
		this.ResetNestingDepth--;
	}
}


public void SetVoterData(int intRow) {
	this.sqlvoterpoll.GetData(intRow);
	SetVoterData();
}


/// <summary>
/// Fills the address boxes from the joined home address and builds one line per non-empty phone
/// number, with the extension appended after a space. Example: a home number of 111 with no other
/// numbers gives "Home:\t\t111\r\n". The final Alternate 2 line gets no trailing line break.
/// </summary>
public void SetVoterData() {
	this.ctlStreet.Text=this.sqlvoter.sqladdressHome.Street.Text;
	ctlStreet2.Text=this.sqlvoter.sqladdressHome.Street2.Text;
	ctlStreet3.Text=this.sqlvoter.sqladdressHome.Street3.Text;
	this.ctlCity.Text=this.sqlvoter.sqladdressHome.City.Text;
	this.ctlState.Text=this.sqlvoter.sqladdressHome.State.Text;
	this.ctlZipCode.Text=this.sqlvoter.sqladdressHome.ZipCode.Text;
	this.ctlPhone.Text=this.sqlvoter.PhoneHome.Text;

	this.ctlPhone_All.Text="";
	if (this.sqlvoter.PhoneHome.Text!="") {
		ctlPhone_All.Text+="Home:\t\t"+this.sqlvoter.PhoneHome.Text;
		ctlPhone_All.Text+="\r\n";
	}
	if (this.sqlvoter.PhoneCell.Text!="") {
		ctlPhone_All.Text+="Cell:\t\t"+this.sqlvoter.PhoneCell.Text;
		ctlPhone_All.Text+="\r\n";
	}
	if (this.sqlvoter.PhoneBus.Text!="") {
		ctlPhone_All.Text+="Work:\t\t"+this.sqlvoter.PhoneBus.Text+" "+this.sqlvoter.PhoneBusExt.Text;
		ctlPhone_All.Text+="\r\n";
	}
	if (this.sqlvoter.PhoneBusDirect.Text!="") {
		ctlPhone_All.Text+="Work Direct:\t"+this.sqlvoter.PhoneBusDirect.Text+" "+this.sqlvoter.PhoneBusDirectExt.Text;
		ctlPhone_All.Text+="\r\n";
	}
	if (this.sqlvoter.PhoneAlt.Text!="") {
		ctlPhone_All.Text+="Alternate:\t\t"+this.sqlvoter.PhoneAlt.Text+" "+this.sqlvoter.PhoneAltExt.Text;
		ctlPhone_All.Text+="\r\n";
	}
	if (this.sqlvoter.PhoneAlt2.Text!="") {
		ctlPhone_All.Text+="Alternate 2:\t"+this.sqlvoter.PhoneAlt2.Text+" "+this.sqlvoter.PhoneAlt2Ext.Text;
	}
}


/// <summary>
/// Shows the given panel inside panelDialog. With flgTimeStamp set, the outgoing question panel's
/// end time and the incoming question panel's begin time come from the same moment. Asking for the
/// panel already shown does nothing, and no timestamps are recorded in that case.
/// </summary>
public void SwitchPanel(ExtDesk_Panel panel, bool flgTimeStamp) {
	DateTime timenow=DateTime.Now;

	if (panel==this.panelCurrent) return;

	if (flgTimeStamp) {
		TrlDesk_Panel_PollStep pollStep;
		if (this.panelCurrent is TrlDesk_Panel_PollStep) {
			pollStep=(TrlDesk_Panel_PollStep)this.panelCurrent;
			pollStep.SetTimeEnd(timenow);
		}
		if (panel is TrlDesk_Panel_PollStep) {
			pollStep=(TrlDesk_Panel_PollStep)panel;
			pollStep.SetTimeBegin(timenow);
		}
	}
    
	// The previous panel is removed before the new one is added, so panelDialog never holds more
	// than one of these panels at a time.
	if (this.panelCurrent!=null)
		this.panelDialog.Controls.Remove(this.panelCurrent);

	this.panelDialog.Controls.Add(panel);

	this.panelCurrent=panel;
}


}
}
