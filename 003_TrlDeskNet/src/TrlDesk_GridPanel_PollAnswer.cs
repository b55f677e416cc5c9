/*
 * Drives the answer grid and edit panel for one poll question, binding each control to a column of
 * the answer table and keeping the branch and conclude options consistent with the question's
 * type. The grid framework calls the overrides: PrepareTable casts the table, PrepareGrid and
 * PreparePanel build the columns and controls, and SetPanelData and GetPanelData move a row
 * between table and controls. FlgAllowEdit, toggled by AllowEdit and DisallowEdit, gates which
 * controls SetEnableState may unlock. SetPollID and SetBranchToQuestionID walk every live row and
 * then restore the table's current row, so a caller's position survives them.
 */
#region Using directives
using System;
using System.Windows.Forms;
using ExtDeskNet;
using ExtCore;
using TrailBlazer;
using System.Data;
using TrlCore;
#endregion

namespace TrlDeskNet
{
    /// <summary>
    /// The two Processing flags stop the branch and conclude checkbox handlers from re-entering
    /// each other when one clears the other's checkbox.
    /// </summary>
    public class TrlDesk_GridPanel_PollAnswer : TrlDesk_GridPanel
    {
        private bool ProcessingBranch;
        private bool ProcessingConclude;
        ExtDesk_Layout Layout { get; set; }
        public TrlCore_SqlTable_PollAnswer sqlpollanswer { get; set; }
        public TrlCore_SqlTable_PollQuestion sqlpollquestion { get; set; }
        public ExtDesk_CheckBox CheckboxBranch;
        public ExtDesk_CheckBox CheckboxConclude;
        public ExtDesk_ComboBox ComboboxBranch;
        public ExtDesk_ComboBox ComboboxType;
        public ExtDesk_IntegerBox IntegerboxSequence;
        public ExtDesk_TextBox TextboxAnswer;
        public ExtDesk_TextBox TextboxID;
        /// <summary>
        /// Starts true so that the DisallowEdit call at the end of PreparePanel is not skipped by
        /// its own guard.
        /// </summary>
        public bool FlgAllowEdit = true;
        public int Intpollid;
        public TrlDesk_GridPanel_PollAnswer(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "Answer will be deleted.";
        }
        /// <summary>
        /// Marks every live answer for deletion: each row's AnswerId goes onto DeletedList and
        /// ActiveRowCount drops by one per row, so both stay in step with the rows actually
        /// deleted.
        /// </summary>
        public void ActionDeleteAll()
        {
            DataRow drow;
            for (int i = 0; i < sqlpollanswer.dtable.Rows.Count; i++)
            {
                drow = sqlpollanswer.dtable.Rows[i];
                // Rows already deleted are skipped so their ids are not listed or counted twice.
                if (drow.RowState == DataRowState.Deleted) continue;
                sqlpollanswer.GetData(drow);
                sqlpollanswer.DeletedList.Add(sqlpollanswer.AnswerId.Data);
                sqlpollanswer.drow.Delete();
                sqlpollanswer.dtable.ActiveRowCount--;
            }
        }
        /// <summary>
        /// A new answer is placed after the highest existing sequence, for example 300 when the
        /// largest is 250.
        /// </summary>
        public override void ActionNew_Panel()
        {
            IntegerboxSequence.Data = GetSequence();
            IntegerboxSequence.Modified = true;
        }
        /// <summary>
        /// New answers inherit the poll and question of the question row currently loaded.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            sqlpollanswer.PollId.Data = sqlpollquestion.PollId.Data;
            sqlpollanswer.QuestionId.Data = sqlpollquestion.QuestionId.Data;
        }
        /// <summary>
        /// Returns at once if editing is already allowed. Otherwise it re-enables the panel, then
        /// narrows it again: the ID stays read-only, question type 2 cannot conclude or branch, and
        /// the branch target is editable only while branching is checked.
        /// </summary>
        public void AllowEdit()
        {
            if (FlgAllowEdit) return;
            PanelEdit.EnableEditOperations();
            TextboxID.ReadOnly = true;
            if (sqlpollquestion.QuestionTypeId.Data == 2)
            {
                CheckboxConclude.Enabled = false;
                CheckboxBranch.Enabled = false;
            }
            if (CheckboxBranch.Checked) ComboboxBranch.ReadOnly = false; else ComboboxBranch.ReadOnly = true;
            // An answer that has been chosen at least once cannot be deleted.
            if (sqlpollanswer.ChosenCount.Data == 0) ctlToolDelete.Enabled = true; else ctlToolDelete.Enabled = false;
            ctlToolNew.Enabled = true;
            FlgAllowEdit = true;
        }
        /// <summary>
        /// Locks the panel and the New and Delete tools; the guard means a second call does
        /// nothing.
        /// </summary>
        public void DisallowEdit()
        {
            if (!FlgAllowEdit) return;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - textboxanswer.readonlysettingsbeforedisable bef = " + TextboxAnswer.ReadOnlySettingBeforeDisableEdit);
            PanelEdit.DisableEditOperations();
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - textboxanswer.readonlysettingsbeforedisable bef = " + TextboxAnswer.ReadOnlySettingBeforeDisableEdit);
            ctlToolNew.Enabled = false;
            ctlToolDelete.Enabled = false;
            FlgAllowEdit = false;
        }
        /// <summary>
        /// After the controls are written back, an unchecked branch box clears any stored target to
        /// 0 and marks it null, so a stale target is not kept.
        /// </summary>
        public override void GetPanelData()
        {
            Layout.BindUpdate();
            if (!CheckboxBranch.Checked)
            {
                if (!sqlpollanswer.BranchtoQuestionId.NullValue_Actual)
                {
                    sqlpollanswer.BranchtoQuestionId.Data = 0;
                    sqlpollanswer.BranchtoQuestionId.NullValue_Actual = true;
                }
            }
        }
        /// <summary>
        /// Finds the largest AnswerOrder among live rows, skipping nulls, rounds it down to a
        /// multiple of 100 and adds 100. With orders 100 and 250: 250 becomes 200, giving 300. With
        /// no rows or only nulls the result is 100.
        /// </summary>
        public int GetSequence()
        {
            DataRow drow;
            object objdata;
            int intdata;

            int uppersequence = 0;

            for (int i = 0; i < sqlpollanswer.dtable.Rows.Count; i++)
            {
                drow = sqlpollanswer.dtable.Rows[i];
                if (drow.RowState == DataRowState.Deleted) continue;
                // With UseQ the column is found through the field's grid column name; otherwise a
                // fixed column name is used.
                if (context.UseQ) objdata = drow[sqlpollanswer.AnswerOrder.GridColName];
                else objdata = drow["CL042148"];
                if (objdata == DBNull.Value) continue;
                intdata = (int)objdata;
                if (intdata > uppersequence) uppersequence = intdata;
            }
            uppersequence /= 100;
            uppersequence *= 100;
            int iSeq = uppersequence + 100;
            return iSeq;
        }
        /// <summary>
        /// Rebuilds the branch list from the question table, one "id - question" item per live
        /// question, for example "7 - text" with value 7.
        /// </summary>
        public void LoadBranch()
        {
            ComboboxBranch.Items.Clear();
            DataRow drow;
            int iID;
            string sQuestion;
            string sComboboxItem;
            for (int i = 0; i < sqlpollquestion.dtable.Rows.Count; i++)
            {
                drow = sqlpollquestion.dtable.Rows[i];
                if (drow.RowState == DataRowState.Deleted) continue;
                iID = sqlpollquestion.QuestionId.GetDataForSpecifiedRow(drow);
                // The question currently loaded is left out, so an answer cannot branch to its own
                // question.
                if (iID == sqlpollquestion.QuestionId.Data) continue;
                if (context.UseQ)
                {
                    iID = (int)drow[sqlpollquestion.QuestionId.GridColName];
                    sQuestion = (string)drow[sqlpollquestion.Question.GridColName];
                }
                else
                {
                    iID = (int)drow["CL042070"];
                    sQuestion = (string)drow["CL042069"];
                }
                sComboboxItem = iID.ToString() + " - " + sQuestion;
                ComboboxBranch.Add(sComboboxItem, iID);
            }
        }
        /// <summary>
        /// Handles a change of the branch checkbox. The panel is first saved to the table so that
        /// no edit is lost when the controls are refreshed.
        /// </summary>
        public void OnClickBranch(object sender, EventArgs evArgs)
        {
            if (ProcessingConclude) return;
            ProcessingBranch = true;
            try
            {
                GetPanelData();
                sqlpollanswer.SetData();
                if (CheckboxBranch.Checked)
                {
                    // Clearing Conclude fires OnClickConclude, which returns at once because
                    // ProcessingBranch is set; branching and concluding stay mutually exclusive.
                    if (CheckboxConclude.Checked) CheckboxConclude.Checked = false;
                    if (FlgAllowEdit) ComboboxBranch.ReadOnly = false;
                    LoadBranch();
                    // A target of 0 means none chosen, shown as no selection.
                    if (sqlpollanswer.BranchtoQuestionId.Data == 0) ComboboxBranch.SelectedIndex = -1;
                    else ComboboxBranch.SetIndex_Id(sqlpollanswer.BranchtoQuestionId.Data);
                }
                else
                {
                    ComboboxBranch.SetIndex_Id(0);
                    ComboboxBranch.ReadOnly = true;
                }
                SetEnableState();
            }
            finally { ProcessingBranch = false; }
        }
        /// <summary>
        /// Mirror of OnClickBranch: choosing or clearing Conclude unchecks branching and empties
        /// its list, and ProcessingConclude makes the resulting branch event return early.
        /// </summary>
        public void OnClickConclude(object sender, EventArgs evArgs)
        {
            if (ProcessingBranch) return;
            ProcessingConclude = true;
            try
            {
                GetPanelData();
                sqlpollanswer.SetData();
                if (CheckboxBranch.Checked)
                {
                    CheckboxBranch.Checked = false;
                    ComboboxBranch.Items.Clear();
                    ComboboxBranch.ReadOnly = true;
                }
                SetEnableState();
            }
            finally { ProcessingConclude = false; }
        }
        /// <summary>
        /// Errors are passed to the shared exception handler unless the application is shutting
        /// down after failing to reconnect, in which case they propagate.
        /// </summary>
        public override void OnClickDelete(object sender, EventArgs evArgs)
        {
            try
            {
                ActionDelete();
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }
        public override void OnClickNew(object sender, EventArgs evArgs)
        {
            try
            {
                ActionNew();
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, e);
            }
        }
        /// <summary>
        /// Only the ID column is frozen, and sorting is turned off so the grid keeps the table's
        /// row order.
        /// </summary>
        public override void PrepareGrid()
        {
            Datagridunit.CaptionText = "Answers";
            Datagridunit.CreateTextBoxColumn(sqlpollanswer.AnswerId, "ID", 30);
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn_Format(sqlpollanswer.AnswerOrder, "Sequ- ence", 40, "N0");
            Datagridunit.CreateTextBoxColumn_Format(sqlpollanswer.ChosenCount, "Chosen", 45, "N0");
            Datagridunit.CreateTextBoxColumn(sqlpollanswer.Answer, "Answer", 600);
            Datagridunit.SetSortMode(DataGridViewColumnSortMode.NotSortable);
        }
        /// <summary>
        /// Builds the edit panel column by column. Label widths are narrowed for the ID and
        /// Sequence boxes and then restored, so later groups use the layout's default width.
        /// </summary>
        public override void PreparePanel()
        {
            Layout = Layout_Ext_GridPanel;
            Layout.x += 5;
            Layout.OpenColumn();
            Layout.y += 4;
            int oldlabelwidth = Layout.intLabelWidth;
            Layout.intLabelWidth = 20;
            TextboxID = Layout.CreateInfoBox("ID", 60, sqlpollanswer.AnswerId, false);
            Layout.x += 10;
            Layout.intLabelWidth = 60;
            IntegerboxSequence = Layout.CreateIntegerBox("Sequence", 60, sqlpollanswer.AnswerOrder);
            Layout.intLabelWidth = oldlabelwidth;
            Layout.OpenGroup("Answer");
            TextboxAnswer = Layout.CreateTextBox(null, 280, sqlpollanswer.Answer, true);
            Layout.CloseGroup();
            Layout.OpenGroup("If Chosen");
            CheckboxConclude = Layout.CreateCheckBox("Conclude Survey", 120, sqlpollanswer.ConcludeSurvey, false);
            // These handlers run on every checked change, including changes made in code by the
            // other handler.
            CheckboxConclude.RegisterCheckedChanged(OnClickConclude);
            CheckboxBranch = Layout.CreateCheckBox("Branch to Question", 120, sqlpollanswer.BranchingAnswer);
            CheckboxBranch.RegisterCheckedChanged(OnClickBranch);
            ComboboxBranch = Layout.CreateComboBox(null, 280, 280, sqlpollanswer.BranchtoQuestionId);
            LoadBranch();
            // The branch target can be picked only when the answer is a branching one.
            if (!sqlpollanswer.BranchingAnswer.Data) ComboboxBranch.ReadOnly = true;
            Layout.CloseGroup();
            Layout.CloseColumn();
            Layout.BindDisplay();
            PanelEdit.Width = 310;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - textboxanswer.readonly bef = " + TextboxAnswer.ReadOnly);
            // The panel starts locked; AllowEdit must be called before anything can be edited.
            DisallowEdit();
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - textboxanswer.readonly aft = " + TextboxAnswer.ReadOnly);
        }
        public override void PrepareTable()
        {
            sqlpollanswer = (TrlCore_SqlTable_PollAnswer)sqltable;
        }
        /// <summary>
        /// Does nothing while editing is locked. With no type selected every field is locked. Type
        /// 1 unlocks everything, type 2 unlocks only the text and sequence, and any other id
        /// throws.
        /// </summary>
        public void SetEnableState()
        {
            if (FlgAllowEdit)
            {
                if (ComboboxType.SelectedIndex == -1)
                {
                    TextboxAnswer.ReadOnly = true;
                    IntegerboxSequence.ReadOnly = true;
                    CheckboxConclude.Enabled = false;
                    CheckboxBranch.Enabled = false;
                    ComboboxBranch.ReadOnly = true;
                }
                else
                {
                    switch (ComboboxType.GetId())
                    {
                        case 1:
                            TextboxAnswer.ReadOnly = false;
                            IntegerboxSequence.ReadOnly = false;
                            CheckboxConclude.Enabled = true;
                            CheckboxBranch.Enabled = true;
                            if (CheckboxBranch.Checked) ComboboxBranch.ReadOnly = false; else ComboboxBranch.ReadOnly = true;
                            break;
                        case 2:
                            TextboxAnswer.ReadOnly = false;
                            IntegerboxSequence.ReadOnly = false;
                            CheckboxConclude.Enabled = false;
                            CheckboxBranch.Enabled = false;
                            ComboboxBranch.ReadOnly = true;
                            break;

                        default:
                            throw new ExtCore_Exception();
                    }
                }
            }
        }
        public override void SetGridCaption()
        {
            Datagridunit.SetCaptionText("Answers");
        }
        /// <summary>
        /// Loads the current row into the controls. When rows exist, a current AnswerId of 0 is
        /// treated as an error both before and after the branch list is rebuilt.
        /// </summary>
        public override void SetPanelData()
        {
            if (sqlpollanswer.dtable.Rows.Count > 0)
            {
                if (sqlpollanswer.AnswerId.Data == 0) throw new ExtCore_Exception();
            }
            LoadBranch();
            if (sqlpollanswer.dtable.Rows.Count > 0)
            {
                if (sqlpollanswer.AnswerId.Data == 0) throw new ExtCore_Exception();
            }
            base.SetPanelData_Prolog();
            if (sqlpollanswer.dtable.Rows.Count > 0)
            {
                if (FlgAllowEdit)
                {
                    // Delete is enabled only for an editable answer that nobody has chosen.
                    if (sqlpollanswer.ChosenCount.Data == 0) ctlToolDelete.Enabled = true; else ctlToolDelete.Enabled = false;
                }
            }
            SetEnableState();
            base.SetPanelData_Epilog();
        }
        public override void SetPanelFocus()
        {
            TextboxAnswer.Focus();
        }
        /// <summary>
        /// Assigns the given poll id to every live answer that has a different one and saves it.
        /// The current row is saved first and reloaded at the end.
        /// </summary>
        public void SetPollID(int Intpollid)
        {
            DataRow drow;
            drow = sqlpollanswer.drow;
            for (int i = 0; i < sqlpollanswer.dtable.Rows.Count; i++)
            {
                sqlpollanswer.GetData(i);
                if (sqlpollanswer.IsDeleted()) continue;
                if (sqlpollanswer.PollId.Data == Intpollid) continue;
                sqlpollanswer.PollId.Data = Intpollid;
                sqlpollanswer.SetData();
            }
            sqlpollanswer.drow = drow;
            sqlpollanswer.GetData(drow);
        }

        /// <summary>
        /// Runs once the questions are committed. Every live answer must belong to OwnerKey, or it
        /// throws. A negative branch target is a pre-commit question id, which is replaced with the
        /// matching PostCommitId from the question table's RowInserts; a missing match throws.
        /// </summary>
        public void SetBranchToQuestionID()
        {
            DataRow drow;
            drow = sqlpollanswer.drow;
            for (int i = 0; i < sqlpollanswer.dtable.Rows.Count; i++)
            {
                sqlpollanswer.GetData(i);
                if (sqlpollanswer.IsDeleted()) continue;
                if (sqlpollanswer.QuestionId.Data != OwnerKey) throw new ExtCore_Exception();
                if (sqlpollanswer.BranchtoQuestionId.Data < 0)
                {
                    ExtCore_DataRowInsert rowinsert = sqlpollquestion.RowInserts.Find(x => x.PreCommitId == sqlpollanswer.BranchtoQuestionId.Data);
                    if (rowinsert == null) throw new ExtCore_Exception();
                    sqlpollanswer.BranchtoQuestionId.Data = rowinsert.PostCommitId;
                    sqlpollanswer.SetData();
                }
            }
            // Restores the row that was current before the loop moved through the table.
            sqlpollanswer.drow = drow;
            sqlpollanswer.GetData(drow);
        }
    }
}
