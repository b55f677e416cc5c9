/*
 * Runs bulk edits on the rows of the current voter list and writes the changes back to the
 * database. Five handlers turn e-mail related flags on or off, and one copies the employer name
 * into an empty first name. Each of these follows the same path. It asks for confirmation when
 * PromptOnDestructiveListModeOp is set, rejects an empty list, and names the columns it needs
 * between EnsureDataPresentOpen and EnsureDataPresentClose. It then walks the rows inside an audit
 * transaction, sends one SqlUpdate per changed included row keyed by ContactId, commits, and
 * reports how many rows changed. The two remaining handlers open compact modal forms on the same
 * grid and free them afterwards.
 */
using System; 
using System.Data; 
using System.Windows.Forms;
using ExtCore; 
using ExtDeskNet; 
using TrlCore; 

namespace TrlDeskNet // generated 5/22/2019 8:53:36 PM      
{
public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
{

// -----------------------------------------------------------------------------
#region userfunctions
// -----------------------------------------------------------------------------

public void OnClickSetEmailFlag(Object sender, EventArgs evArgs)
{
// Reset for each row and set only when a flag really changes, so rows that are already correct are
// never written.
bool changed;
// Counts rows written, not rows visited, and this count is what the summary message reports.
int cnt=0;
// VoterTitlePlural is lowercased for the sentence, and the prompt is only shown when
// PromptOnDestructiveListModeOp is true.
string prompt ="This function will set the e-mail subscription flag "+
               "for for all included "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list with e-mail addresses." +
               "  Do you wish to proceed?";
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  // Only Cancel aborts, before any data is loaded or any transaction is opened; any other dialog
  // result carries on.
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
// This check runs after the prompt, so a user can confirm and then still get the empty-list error.
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
// The columns named between Open and Close are the four the loop reads or writes; the Close call
// must come before the cancel check below.
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.EmailListFlag);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailListFlag);
sqlvoter.EnsureDataPresentClose(); 
// Returns before the progress display and the audit transaction are opened, so nothing needs
// closing on this path.
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.ViewRowCount);      
// The finally block closes the progress display on a normal end, on a cancel break or on an
// exception; an exception skips the commit.
try
  {
  // Starts as null and goes by ref into BeginAuditTran, which can assign it; the same variable
  // then reaches SqlUpdate, CheckpointIfLimitReached and CommitAuditTran.
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set E-Mail Subscription Flag"); // trlsql
  // j is a position in the view, so rows are visited in the order of the current list.
  for (int j=0; j < sqlvoter.ViewRowCount; ++j)
    {
    // Loads view row j into the sqlvoter fields. Its result is not checked here, unlike the
    // GetData calls in the handlers further down.
    sqlvoter.GetDataThruView(j);   // note: we need to get the ids for the
                       // update statement
    ProgressMessage(j+" of "+
                    sqlvoter.ViewRowCount+" "+
                    context.global.VoterTitlePlural);
    // Breaking leaves the loop but still reaches CommitAuditTran, so rows already updated before
    // the cancel stay committed.
    if (ProgressCancel) break;
    // The continue also skips ProgressStep, so the bar only reaches ViewRowCount when every row is
    // included.
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the processing routine ------------
    changed = false;
    // Each address is tested on its own. For example, an empty primary address with a filled alt
    // address turns on only AltEmailListFlag.
    if (sqlvoter.EmailAddress.Text != "")
      {
      // Only a false-to-true change counts. If both addresses are present, the primary flag is
      // already true and the alt flag is false, the row gets one update and cnt goes up by 1.
      if (sqlvoter.EmailListFlag.Data == false)
        {
        sqlvoter.EmailListFlag.Data = true;
        changed = true;
        }
      }
    if (sqlvoter.AltEmailAddress.Text != "")
      {
      if (sqlvoter.AltEmailListFlag.Data == false)
        {
       sqlvoter.AltEmailListFlag.Data = true;
       changed = true;
       }
     }
    // A row is written once even when both flags changed, so cnt counts rows, not flags.
    if (changed)
      {
      // ContactId, loaded by GetDataThruView, is the key for the update.
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      // Called only after a write, with the connection by ref so that it can be replaced for the
      // rows that follow.
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  // Reached both at the normal end of the loop and after a cancel break.
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "E-Mail Subscription flag set on for "+
  cnt+" "+context.global.VoterTitlePlural);
} // end func

// -----------------------------------------------------------------------------
// -----------------------------------------------------------------------------
public void OnClickSetEmailImportedAwaitingOptInFalse(Object sender, EventArgs evArgs)
{
bool changed;
int cnt=0;
string prompt ="This function will set the e-mail "+
               "(and alt e-mail) imported awaiting opt-in confirmation flag "+
               "to false for all "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list with e-mail addresses." +
               "  Do you wish to proceed?";
// Holds the return value of GetData; a non-zero value skips the row.
int rc;
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAwaitingOptInConfirmation);
sqlvoter.EnsureDataPresentClose(); 
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.dtable.Rows.Count);      
try
  {
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set e-mail awaiting opt-in confirmation flag = false"); // trlsql
  // This loop runs over the rows of dtable through GetData, while the empty check above uses
  // ViewRowCount of the view.
  for (int j=0; j < sqlvoter.dtable.Rows.Count; ++j)
    {
    // A non-zero rc skips the progress message, the cancel check and ProgressStep for that row.
    rc  = sqlvoter.GetData(j);  if (rc != 0) continue;       
    ProgressMessage(j+" of "+
                    sqlvoter.dtable.Rows.Count+" "+
                    context.global.VoterTitlePlural);
    if (ProgressCancel) break;
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the main processing routine ------------
    changed = false;
    // changed goes by ref into both AssignIfDifferent calls, and whatever it holds afterwards
    // decides whether the row is written.
    if (sqlvoter.EmailAddress.Text != "")
       sqlvoter.EmailImportedAwaitingOptInConf.AssignIfDifferent(false, ref changed);
    if (sqlvoter.AltEmailAddress.Text != "")
       sqlvoter.AltEmailImportedAwaitingOptInConf.AssignIfDifferent(false, ref changed);
    // One update per row, however many of the two flags were assigned.
    if (changed)
      {
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  // Also commits the rows written before a cancel break.
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "E-Mail imported awaiting opt-in-confirmation flag "+
  "set to false for "+
  cnt+" "+context.global.VoterTitlePlural);
} // end func

// -----------------------------------------------------------------------------
// -----------------------------------------------------------------------------
public void OnClickSetEmailImportedAwaitingOptInTrue(Object sender, EventArgs evArgs)
{
bool changed;
int cnt=0;
string prompt ="This function will set the e-mail "+
               "(and alt e-mail) imported awaiting opt-in confirmation flag "+
               "to true for all "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list with e-mail addresses." +
               "  Do you wish to proceed?";
// Holds the return value of GetData; a non-zero value skips the row without a progress step.
int rc;
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.EmailImportedAwaitingOptInConf);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedAwaitingOptInConf);
sqlvoter.EnsureDataPresentClose(); 
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.dtable.Rows.Count);      
try
  {
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set e-mail awaiting opt-in confirmation flag = true"); // trlsql
  // Iterates dtable rows by index rather than view positions, so RowIncluded below is what filters
  // the rows.
  for (int j=0; j < sqlvoter.dtable.Rows.Count; ++j)
    {
    rc  = sqlvoter.GetData(j);  if (rc != 0) continue;       
    ProgressMessage(j+" of "+
                    sqlvoter.dtable.Rows.Count+" "+
                    context.global.VoterTitlePlural);
    if (ProgressCancel) break;
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the main processing routine ------------
    changed = false;
    // Only rows with a non-empty primary address take part for the primary flag; the alt flag
    // depends only on AltEmailAddress.
    if (sqlvoter.EmailAddress.Text != "")
       sqlvoter.EmailImportedAwaitingOptInConf.AssignIfDifferent(true, ref changed);
    if (sqlvoter.AltEmailAddress.Text != "")
       sqlvoter.AltEmailImportedAwaitingOptInConf.AssignIfDifferent(true, ref changed);
    // changed is set through the by-ref AssignIfDifferent calls above, so a row whose flags
    // already hold true is not written or counted.
    if (changed)
      {
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "E-Mail imported awaiting opt-in-confirmation flag "+
  "set to true for "+
  cnt+" "+context.global.VoterTitlePlural);
} // end func

// -----------------------------------------------------------------------------
// -----------------------------------------------------------------------------
public void OnClickSetEmailImportedDoNotMailFalse(Object sender, EventArgs evArgs)
{
bool changed;
int cnt=0;
string prompt ="This function will set the e-mail "+
               "(and alt e-mail) imported do-not-mail flag "+
               "to false for all "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list with e-mail addresses." +
               "  Do you wish to proceed?";
// Holds the return value of GetData; a non-zero value skips the row.
int rc;
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
sqlvoter.EnsureDataPresentClose(); 
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.dtable.Rows.Count);      
try
  {
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set e-mail imported do-not-mail flag = false"); // trlsql
  // Runs over dtable rows; the progress total passed to ProgressOpen uses the same count.
  for (int j=0; j < sqlvoter.dtable.Rows.Count; ++j)
    {
    rc  = sqlvoter.GetData(j);  if (rc != 0) continue;       
    ProgressMessage(j+" of "+
                    sqlvoter.dtable.Rows.Count+" "+
                    context.global.VoterTitlePlural);
    if (ProgressCancel) break;
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the main processing routine ------------
    changed = false;
    // Each flag is cleared only for an address that is present. A row with both addresses empty is
    // never written, even if its flags are set.
    if (sqlvoter.EmailAddress.Text != "")
       sqlvoter.EmailImportedDoNotMail.AssignIfDifferent(false, ref changed);
    if (sqlvoter.AltEmailAddress.Text != "")
       sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(false, ref changed);
    // Writes a row at most once and counts it once in cnt.
    if (changed)
      {
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "E-Mail imported do-not-mail flag "+
  "set to false for "+
  cnt+" "+context.global.VoterTitlePlural);
} // end func

// -----------------------------------------------------------------------------
// -----------------------------------------------------------------------------
public void OnClickSetEmailImportedDoNotMailTrue(Object sender, EventArgs evArgs)
{
bool changed;
int cnt=0;
string prompt ="This function will set the e-mail "+
               "(and alt e-mail) imported do-not-mail flag "+
               "to true for all "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list with e-mail addresses." +
               "  Do you wish to proceed?";
// Holds the return value of GetData; a non-zero value skips the row.
int rc;
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.EmailImportedDoNotMail);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailImportedDoNotMail);
sqlvoter.EnsureDataPresentClose(); 
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.dtable.Rows.Count);      
try
  {
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set e-mail enabled flag = true"); // trlsql
  // Runs over dtable rows by index; each row is loaded by GetData before any field is read.
  for (int j=0; j < sqlvoter.dtable.Rows.Count; ++j)
    {
    rc  = sqlvoter.GetData(j);  if (rc != 0) continue;       
    ProgressMessage(j+" of "+
                    sqlvoter.dtable.Rows.Count+" "+
                    context.global.VoterTitlePlural);
    if (ProgressCancel) break;
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the main processing routine ------------
    changed = false;
    // Each flag is set only for an address that is present. For example, a row with only an alt
    // address gets AltEmailImportedDoNotMail set and the primary flag left as it is.
    if (sqlvoter.EmailAddress.Text != "")
       sqlvoter.EmailImportedDoNotMail.AssignIfDifferent(true, ref changed);
    if (sqlvoter.AltEmailAddress.Text != "")
       sqlvoter.AltEmailImportedDoNotMail.AssignIfDifferent(true, ref changed);
    // A row is written and counted only if at least one AssignIfDifferent call reported a change.
    if (changed)
      {
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  // Rows written before a cancel break are committed as well.
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "E-Mail imported do-not-mail flag "+
  "set to true for "+
  cnt+" "+context.global.VoterTitlePlural);
} // end func





// -----------------------------------------------------------------------------
public void OnClickSetEvent(Object sender, EventArgs evArgs)
{

// gen2.6 <-- demandwc,ifnowc 
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 

// gen2.6 <-- fname
TrlDesk_Compact_SetEventSignups f = 
           new TrlDesk_Compact_SetEventSignups(context,formContainer,DataGridUnit);
// gen2.6 <-- multitab
f.LaunchAsModalDialog();

// Runs once LaunchAsModalDialog has returned, releasing the form built above on the same context,
// container and grid.
f.FreeResources();

} // end func



// -----------------------------------------------------------------------------
public void OnClickSetFields(Object sender, EventArgs evArgs)
{

// gen2.6 <-- demandwc,ifnowc 
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 

// gen2.6 <-- fname
TrlDesk_Compact_SetVoterFields f = 
           new TrlDesk_Compact_SetVoterFields(context,formContainer,DataGridUnit);
// gen2.6 <-- multitab
f.LaunchAsModalDialog();

// Runs once LaunchAsModalDialog has returned, releasing the form built above.
f.FreeResources();

} // end func

// -----------------------------------------------------------------------------
public void OnClickSetFirstNameToEmployer(Object sender, EventArgs evArgs)
{
// Set only when the first name is filled in from the employer, which decides whether the row is
// written.
bool changed;
// Counts the rows whose first name was set, and this count feeds the summary.
int cnt=0;
string prompt ="This function will set "+
               "the *first name* to the *employer name* "+
               "for all "+
               context.global.VoterTitlePlural.ToLower()+
               " in the current list.  "+
               "It's intended for non-individuals (ie, corporations, etc).  "+
               "Do you wish to proceed?";
// 1. check for possible dataview empty, and send msg
//------------------------------------------------------------
if (context.global.PromptOnDestructiveListModeOp)
  {
  DialogResult drx = ExtDesk_MessageBox.VerifyIntent(this,prompt);
  if (drx == DialogResult.Cancel) return;
  }
// As in the other handlers, the empty check comes after the optional prompt.
if (sqlvoter.ViewRowCount == 0) { TrlCore_Util.DisplayEmptyVoterListError(context); return; } 
// Only FirstName and Employer are requested, because they are the only fields the loop reads or
// writes.
sqlvoter.EnsureDataPresentOpen(); 
sqlvoter.EnsureSelected(sqlvoter.FirstName);
sqlvoter.EnsureSelected(sqlvoter.Employer);
sqlvoter.EnsureDataPresentClose(); 
// Returns before the progress display or a transaction exists.
if (sqlvoter.EnsureDataPresentCancelled) return;
// 2. main processing
//------------------------------------------------------------
ProgressOpen(sqlvoter.ViewRowCount);      
try
  {
  ExtCore_SqlConn sqlconn = null;
  sqlvoter.BeginAuditTran(100,ref sqlconn,0,0,"Set FirstName = Employer"); // trlsql
  // Walks the view by position, like the e-mail flag handler at the top of the file.
  for (int j=0; j < sqlvoter.ViewRowCount; ++j)
    {
    // Its result is not checked; the row is then filtered by ProgressCancel and RowIncluded.
    sqlvoter.GetDataThruView(j);   // note: we need to get the ids for the
                       // update statement
    ProgressMessage(j+" of "+
                    sqlvoter.ViewRowCount+" "+
                    context.global.VoterTitlePlural);
    if (ProgressCancel) break;
    // Excluded rows also skip ProgressStep.
    if (!sqlvoter.RowIncluded) continue;
// --------- this is the processing routine ------------
    changed = false;
    // A row with no employer name is left unchanged.
    if (sqlvoter.Employer.Text != "")
      {
      // Only an empty first name is replaced. With Employer "X", a FirstName of "" becomes "X",
      // while a FirstName of "Y" is kept, not written and not counted.
      if (sqlvoter.FirstName.Text == "")
        {
        sqlvoter.FirstName.Text = sqlvoter.Employer.Text;
        changed = true;
        }
      }
    // At most one update per row, keyed by ContactId.
    if (changed)
      {
      sqlvoter.SqlUpdate(sqlconn,(long)sqlvoter.ContactId.Data);
      sqlvoter.CheckpointIfLimitReached(ref sqlconn);
      ++cnt;
      }
//-------------------
    ProgressStep();
    } // end for loop
  // Commits the rows updated so far, including after a cancel break.
  sqlvoter.CommitAuditTran(ref sqlconn); // trlsql
  } // end try
 finally
  {
  // Runs whether the loop ends normally, breaks on cancel or throws.
  ProgressClose();       
  }
 
// 3. show summary completion info
//------------------------------------------------------------
ExtCore_Util.DisplayResult(context,this,
  "The *first name* was set to the *employer name* for "+
  cnt+" "+context.global.VoterTitlePlural.ToLower());
} // end func

#endregion
} // end objdef
} // end ns
