/*
 * Shows a list of payee locks, joined to each payee and to the voter logon holding the lock, and
 * lets the user remove them. The constructor wires the lock table and its two joins into the base
 * list as `sqltable`, and `SetSqlSelect` and `SetHeading` then read the joined `sqlpayee` and
 * `sqlvoterLogon` fields. A removal comes in one of two ways. A row's context menu stores the lock
 * ID in the item's `Tag`, which `OnClickUnlock` reads back. The File menu's Unlock runs
 * `OnClickUnlockAll` over every checked row. Both paths verify, delete and commit inside a
 * transaction, then drop the grid's data row.
 */
using System;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
  public class TrlDesk_List_PayeeLock : TrlDesk_Panel_List
  {
    #region Private properties
    /// <summary>
    /// Shared cursor over the lock rows; the unlock handlers move it with `FindRow` or `GetData`,
    /// then read the current row's fields.
    /// </summary>
    private TrlCore.TrlCore_SqlTable_PayeeLock sqlpayeelock { get; set; }

    #endregion
    #region Constructors
    public TrlDesk_List_PayeeLock(TrlCore_Context context) : base(context)
    {

      this.EnableMenuFile = true;
      // No `ActionOpenNew` is defined here, so the New button is hidden.
      this.ShowNewButton = false;
      this.LoadDataGridAtStartup = true;

      this.AllowExport = context.global.AllowExport;

      // SQL table
      this.sqlpayeelock = new TrlCore.TrlCore_SqlTable_PayeeLock(context);
      // These joins populate `sqlpayee` and `sqlvoterLogon`, whose fields the select list and the
      // heading both use.
      sqlpayeelock.Join_Payee();
      sqlpayeelock.Join_Voter_Logon();
      this.sqltable = (ExtCore_SqlTable)sqlpayeelock;
      // List properties
      this.TreeNodeImage = ExtDesk_Icon.key_16;
      this.LaunchTitle = "Payee Lock List";
      this.LaunchProgressMessage = "Preparing payee lock list...";
    }
    #endregion
    #region Class methods

    public override void ActionClear()
    {
      this.StandardClear();
    }

    /// <summary>
    /// Opens the payee card for the given record ID as an MDI child.
    /// </summary>
    public void ActionOpenExisting_Payee(int intId)
    {
      TrlDesk_Card_Payee panel = new TrlDesk_Card_Payee(context, this);

      panel.RecordID = intId;
      // Launch
      panel.LaunchAsMDIForm(true);
    }

    public override void ActionRefresh()
    {
      this.StandardRefresh();
    }

    public static void Launch(System.Object sender, System.EventArgs eventargs)
    {

      // The sender is cast to `ExtDesk_Form` and also supplies the context, so it must be a desk
      // form.
      TrlDesk_List_PayeeLock panel = new TrlDesk_List_PayeeLock((TrlCore_Context)sender.GetContext());

      panel.formCreator = (ExtDesk_Form)sender;
      panel.LaunchAsMDIForm(true);
    }


    public void OnClickUnlock(Object sender, System.EventArgs evArgs)
    {
      ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;

      // The lock ID placed in `Tag` by `OnRowContextMenuStripNeeded`.
      int recordid = (int)menuitem.Tag;
      int intresult;
      String payeedescription;
      ExtCore_SqlConn sqlconn = null;

      // Find selected item
      sqlpayeelock.FindRow(recordid);
      // A lock that is no longer in the loaded table ends the handler silently, with no message.
      if (sqlpayeelock.drow == null)
        return;
      // The description is read before the delete so the final message can still name the payee.
      payeedescription = sqlpayeelock.sqlpayee.GetDescription();
      // Proceed with the delete
      sqlpayeelock.BeginTran(ref sqlconn);
      // Verify record was not already deleted
      intresult = TrlCore_SqlTable_PayeeLock.VerifyRecordPresent_Static(context, sqlconn, sqlpayeelock.PayeeLockId.Data);
      // Delete the row
      if (intresult == 0)
        sqlpayeelock.SqlDelete(sqlconn, sqlpayeelock.PayeeLockId.Data);

      // The commit runs whether or not the delete ran, and the grid row is removed either way.
      sqlpayeelock.CommitTran(ref sqlconn);
      // Delete the data row
      sqlpayeelock.DeleteCurrentDataRow();
      // Disply result
      ExtCore_Util.DisplayResult(context, this, "Payee " + payeedescription + " unlocked.");
    }

    public void OnClickUnlockAll(Object sender, System.EventArgs evArgs)
    {
      int intdeleted = 0;
      String progressmessage;
      DialogResult response;
      int intresult;
      ExtCore_SqlConn sqlconn = null;

      // Confirm intent
      response = ExtDesk_MessageBox.VerifyIntent(this, "All checked payees will be unlocked.  Do you wish to proceed?");
      // Only Cancel stops the batch; any other dialog result goes ahead.
      if (response == System.Windows.Forms.DialogResult.Cancel)
        return;

      this.ProgressOpen(sqlpayeelock.dtable.Rows.Count);
      try
      {
        // The loop walks backwards. If `DeleteCurrentDataRow` removes rows from `dtable`, the rows
        // still to visit sit below the removed one and keep their index. For example, with 3 rows,
        // deleting index 2 leaves indexes 1 and 0 unchanged.
        for (int i = sqlpayeelock.dtable.Rows.Count - 1; i >= 0; i--)
        {
          intresult = sqlpayeelock.GetData(i);
          // A row whose `GetData` result is not 0 is skipped without a progress step.
          if (intresult == 0)
          {
            ProgressStep();
            ExtCore_Application.DoEvents(context);

            // Cancel is checked after each step, so rows already unlocked stay unlocked.
            if (this.ProgressCancel)
            {
              break;
            }

            if (sqlpayeelock.RowIncluded)
            {
              progressmessage = "Unlocking payee " + sqlpayeelock.sqlpayee.GetDescription();
              this.ProgressMessage(progressmessage);
              // Proceed with the delete
              sqlpayeelock.BeginTran(ref sqlconn);
              // Verify record was not already deleted
              intresult = TrlCore_SqlTable_PayeeLock.VerifyRecordPresent_Static(context, sqlconn, sqlpayeelock.PayeeLockId.Data);
              // Delete the row
              if (intresult == 0)
                sqlpayeelock.SqlDelete(sqlconn, sqlpayeelock.PayeeLockId.Data);
              sqlpayeelock.CommitTran(ref sqlconn);
              // Delete the data row
              sqlpayeelock.DeleteCurrentDataRow();
              // Counts every checked row handled, including one whose SQL delete was skipped
              // because the check did not return 0.
              intdeleted++;
            }
          }
        }
      }
      finally
      {
        // Runs even if a delete throws, so the progress display never stays open.
        this.ProgressClose();
      }
      ExtCore_Util.DisplayResult(context, this, intdeleted.ToString() + " payee(s) unlocked.");
    }

    public void OnRowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs datagridviewrowmenustripneededeventargs)
    {
      ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);
      ExtDesk_ToolStripMenuItem menuitem;
      int rowindex = datagridviewrowmenustripneededeventargs.RowIndex;
      int recordid;

      // The same ID field is looked up by its grid column name when `UseQ` is set, otherwise by
      // its SQL column name; the cell must hold an int.
      if (context.UseQ)
        recordid = (int)DataGridUnit.GetCellValue(((ExtCore_DescObj)sqlpayeelock.PayeeLockId).SqlGridColName, rowindex);
      else
        recordid = (int)DataGridUnit.GetCellValue(((ExtCore_DescObj)sqlpayeelock.PayeeLockId).SqlColName, rowindex);

      menuitem = contextmenustrip.CreateMenuItem("Unlock", recordid, OnClickUnlock);
      // `OnClickUnlock` reads the record ID back from `Tag`.
      menuitem.Tag = recordid;

      // Link the context menu strip to the datagridview
      datagridviewrowmenustripneededeventargs.ContextMenuStrip = contextmenustrip;
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      this.SetWindowTitle("Payee Lock List");
    }

    public override void PrepareGrid()
    {
      // Hooks up the per-row context menu that offers single-row Unlock.
      this.DataGridUnit.RegisterRowContextMenuStripNeeded(OnRowContextMenuStripNeeded);
    }

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
      // The File-menu Unlock acts on all rows whose include box is checked.
      menufile.Add("Unlock", new System.EventHandler(this.OnClickUnlockAll));
    }


    public override void SetHeading()
    {
      // The include checkbox column feeds `RowIncluded` in `OnClickUnlockAll`.
      this.CreateIncludeColumn();
      this.CreateTextBoxColumn(sqlpayeelock.PayeeLockId, "ID", 60);
      this.CreateLinkColumn(sqlpayeelock.sqlpayee.PayeeId, "Payee Id", 50);
      this.CreateLinkColumn(sqlpayeelock.sqlpayee.CompanyName, "Company Name", 150);
      this.CreateLinkColumn(sqlpayeelock.sqlpayee.LastName, "Last Name", 100);
      this.CreateLinkColumn(sqlpayeelock.sqlpayee.FirstName, "First Name", 100);
      this.CreateLinkColumn(sqlpayeelock.sqlvoterLogon.ContactId, "Owner Id", 60);
      // The column title takes its voter wording from the global `VoterTitle` setting.
      this.CreateLinkColumn(sqlpayeelock.sqlvoterLogon.LastFirstMiddleName, "Owner " + this.context.global.VoterTitle + " (holding lock)", 150);
      this.CreateTextBoxColumn_DateTime_HHMM(sqlpayeelock.DateLocked, "Date/Time Locked");
    }

    public override void SetSqlSelect()
    {
      SelectClear();

      // `Include` backs the checkbox column. `PayeeId` is selected but not shown, alongside the
      // joined payee's own ID.
      this.SelectColumn(this.sqlpayeelock.Include);
      this.SelectColumn(this.sqlpayeelock.PayeeLockId);
      this.SelectColumn(this.sqlpayeelock.PayeeId);
      this.SelectColumn(this.sqlpayeelock.DateLocked);
      this.SelectColumn(this.sqlpayeelock.sqlpayee.PayeeId);
      this.SelectColumn(this.sqlpayeelock.sqlpayee.CompanyName);
      this.SelectColumn(this.sqlpayeelock.sqlpayee.LastName);
      this.SelectColumn(this.sqlpayeelock.sqlpayee.FirstName);
      this.SelectColumn(this.sqlpayeelock.sqlvoterLogon.ContactId);
      this.SelectColumn(this.sqlpayeelock.sqlvoterLogon.LastFirstMiddleName);
    }


    #endregion
  }
}
