/*
 * Shows the rows of one SqlTable that belong to an owner record in a WinForms grid, with an edit
 * panel and a tool strip beside or below it, and runs the new, delete, move, import, refresh and
 * save cycle for those rows. A caller sets the table and owner through SpecifyTable and then calls
 * TakeControl or TakeControlAsync, which builds the layout and calls virtual Prepare hooks so a
 * subclass can supply columns, panel controls and extra buttons. The current row is shared state:
 * sqltable.drow and its descriptors hold it, SetPanelData copies it into the edit panel and
 * records CurrentRowId and CurrentDataRow, and GetPanelData followed by sqltable.SetData writes
 * panel edits back before the selection moves. New rows get negative temporary identities from
 * NextRowId. Update stamps the owner key on every row, runs the per-row hooks and commits the
 * table through the supplied connection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
  /// <summary>
  /// Grid-plus-edit-panel control whose virtual methods (Prepare*, ActionNew_*, CreateRow_Before,
  /// UpdateRow_Before, Validate and others) are the points a subclass overrides; most defaults do
  /// nothing or return 0.
  /// </summary>
  public class ExtDesk_GridPanel : ExtDesk_Panel
  {
		// ------- fields ------

		public ExtDesk_Form_Print_DataGridUnit FormprintDATAGRIDUNIT;

    //
    // Variables from TableGridPanel

    public bool CreatingRow { get; set; }
    /// <summary>
    /// Assigned by reference when TakeControl lays out the panel; if it is still null afterwards,
    /// no tool strip buttons are created.
    /// </summary>
    public ExtDesk_ToolStrip ctlToolStrip;
    public ExtDesk_ToolStripButton ctlToolCopy { get; set; }
    public ExtDesk_ToolStripButton ctlToolDelete { get; set; }
    public ExtDesk_ToolStripCheckBox ctlToolDeleteVerify { get; set; }
    public ExtDesk_ToolStripButton ctlToolExport { get; set; }
    public ExtDesk_ToolStripButton ctlToolExtract { get; set; }
    public ExtDesk_ToolStripButton ctlToolImport { get; set; }
    public ExtDesk_ToolStripButton ctlToolNew { get; set; }
    public ExtDesk_ToolStripButton ctlToolPrint { get; set; }
    public ExtDesk_ToolStripButton ctlToolRefresh { get; set; }
    /// <summary>
    /// Set together with CurrentRowId by SetPanelData_Prolog, so both describe the row last shown
    /// in the edit panel; EnsureCorrectPosition and OnSorted use them to find that row again.
    /// </summary>
    public DataRow CurrentDataRow { get; set; }
    public int CurrentRowId { get; set; }
    public bool Debug { get; set; }
    public string DeleteMessage { get; set; }
    /// <summary>
    /// Integer descriptor in sqltable that receives OwnerKey on every new or imported row and in
    /// SetOwnerId; it must not be the identity descriptor, or TakeControl throws.
    /// </summary>
    public ExtCore_DescInteger DescintegerOwnerKey { get; set; }
    /// <summary>
    /// Optional; when null, new rows get no owner type value.
    /// </summary>
    public ExtCore_DescInteger DescintegerOwnerType { get; set; }
    /// <summary>
    /// Created by reference inside TakeControl, so any member that touches it fails if called
    /// before TakeControl.
    /// </summary>
    public ExtDesk_DataGridUnit Datagridunit;
    public bool DesignAsPanel { get; set; }
    public bool DisableEditOperationsAfterUpdate { get; set; }
    public bool DisplayOnly { get; set; }
    /// <summary>
    /// When true, the New button acts as a toggle: after a row is created its text becomes "OK",
    /// and the next click only saves the row and restores "New".
    /// </summary>
    public bool DualUseForNewButton { get; set; }
    public bool DualUseForNewButton_CreatingRow { get; set; }
    public EventHandler EventHandler_Activity { get; set; }
    public bool Initializing { get; set; }
    /// <summary>
    /// Set once the first row has been chosen and shown; SetInitialPosition does nothing while it
    /// is true, and SelectExistingRow ignores grid selections while it is false.
    /// </summary>
    public bool InitialPositionSet { get; set; }
    /// <summary>
    /// Chooses the insert position ActionNew passes to CreateDataRow: 0 when true, -1 otherwise.
    /// </summary>
    public bool InsertNewRowsAtTop { get; set; }
    public int Intx { get; set; }
    /// <summary>
    /// Running vertical offset used by CreateButton_Retired to stack buttons; each new button
    /// advances it.
    /// </summary>
    public int Inty { get; set; }
    public ExtDesk_Layout Layout_Ext_GridPanel { get; set; }
    public ExtDesk_ToolStripMenuItem MenuitemPropertiesStrip { get; set; }
    public object Obj { get; set; }
    /// <summary>
    /// Picks the older of two initial-positioning paths TakeControl uses when the table and grid
    /// row counts differ.
    /// </summary>
    public bool OldInitializationLogicUsedInPolling { get; set; }
    /// <summary>
    /// 0 means no owner has been set yet; SetOwnerId accepts a key only while this is 0, and Update
    /// then demands that every later key match.
    /// </summary>
    public int OwnerKey { get; set; }
    public string OwnerName { get; set; }
    public int OwnerType { get; set; }
    /// <summary>
    /// Edit panel created by reference in TakeControl; it is enabled, disabled and filled as the
    /// current row changes.
    /// </summary>
    public ExtDesk_Panel PanelEdit;
    public ExtDesk_Panel PanelForm { get; set; }
    public ExtDesk_Panel PanelMain { get; set; }
    /// <summary>
    /// When true, the initial position is the last grid row; TakeControl also sets SyncRow on the
    /// grid in that case.
    /// </summary>
    public bool PositionLastRow { get; set; }
    public int PrepareAfter_InitialRowNumber { get; set; }
    /// <summary>
    /// Only when this is true does PrepareAfter move to PrepareAfter_InitialRowNumber.
    /// </summary>
    public bool PrepareAfter_InitialRowNumberSet { get; set; }
    /// <summary>
    /// Set after the first OnActivated_User run so later activations don't reposition the grid.
    /// </summary>
    public bool ProcessedOnActivated { get; set; }
    public bool ReverseDocking { get; set; }
    public bool ShowButtonCopy { get; set; }
    public bool ShowButtonExtract { get; set; }
    public bool ShowButtonImport { get; set; }
    public bool ShowButtonRefresh { get; set; }
    public bool ShowIncludeColumn { get; set; }
    public bool ShowSummaryGrid { get; set; }
    public bool ShowToolStrip { get; set; }
    public bool SkipDeleteVerification { get; set; }
    public ExtCore_SqlTable sqltable { get; set; }
    /// <summary>
    /// Multicast callback raised after rows are added, deleted or moved; RegisterUpdate adds
    /// handlers to it.
    /// </summary>
    public ExtCore_Delegate_NoParms UpdateEvent { get; set; }

    public bool AllowExport { get; set; } = true;
    /// <summary>
    /// Cast to ExtDesk_Enum_GridPanel_Format in TakeControl; only the OverUnder and SideBySide
    /// members are handled, and any other value throws "Invalid format".
    /// </summary>
    public int Format { get; set; } = 199707;
    /// <summary>
    /// Temporary identity for the next new row, decremented after each use: the first new row gets
    /// -1, the second -2, and so on, so rows created before saving never share an identity.
    /// </summary>
    public int NextRowId { get; set; } = -1;
    /// <summary>
    /// List of identities for ActionDelete_Array; that method takes a parameter with the same name,
    /// so inside it the parameter is used, not this property.
    /// </summary>
    public ArrayList SqlArrayToDelete { get; set; } = new ArrayList();
    public bool ShowButtonDelete { get; set; } = true;
    public bool ShowButtonExport { get; set; } = true;
    public bool ShowButtonNew { get; set; } = true;
    public bool ShowButtonPrint { get; set; } = true;

    //
    // Methods from TableGridPanel

    public ExtDesk_GridPanel(ExtCore_Context context) : base(context)
    {
      // Gives ctlToolNew a value before any tool strip exists, so DualUseForNewButton code can set
      // its Text; CreateToolStripButtons replaces it when ShowButtonNew is true.
      ctlToolNew = new ExtDesk_ToolStripButton(context);

      // Created here but only added to Controls and docked when TakeControl runs.
      PanelMain = new ExtDesk_Panel(context);

      // Adds the internal context menu only when the global Developer flag is set.
      SetupContextMenu();
    }

    //

    public virtual void ActionCopy()
    {
      // Default shows a notice with the source location; a subclass that shows the Copy button
      // needs to override this.
      MessageBox.Show(ExtCore_Debug.GetSourceLoc()

        + " - ActionCopy method should be overridden, but is not."
        );
    }

    //

    public virtual void ActionDelete()
    {
      // Default delete is StandardDelete, which asks for confirmation, deletes the current row and
      // selects a neighbour.
      StandardDelete();
    }

    // Used by RecordTableEven, RecordTable

    public void ActionDelete_Array
      (
      ExtCore_SqlConn sqlconn,
      ExtCore_SqlTable sqltableParm,
      ArrayList SqlArrayToDelete
      )
    {
      // Deletes every listed identity from the in-memory table and then through SQL, one at a
      // time, using the given connection and table.
      if (SqlArrayToDelete.Count > 0)
      {
        // Each element is unboxed to int, so the list must hold only ints or the cast throws.
        foreach (int id in SqlArrayToDelete)
        {
          sqltableParm.DeleteDataRow(id);
          sqltableParm.SqlDelete(sqlconn, id);
        }
      }

      // Emptied after processing, so calling again with the same list deletes nothing.
      SqlArrayToDelete.Clear();
    }

    //

    public virtual void ActionExtract()
    {
    }

    //

    public virtual void ActionImport()
    {
      // Reads a text file line by line and turns each line into a new row, following the same
      // setup as ActionNew; ActionImport_Detail fills the row's fields from the line.
      OpenFileDialog openFileDialog1 = new OpenFileDialog();

      StreamReader sr;

      int intCount = 0;

      openFileDialog1.InitialDirectory = "c:\\BIMEDIT\\DEVELOP\\EDU";
      openFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
      // FilterIndex is 1-based, so 2 preselects the "All files" entry.
      openFileDialog1.FilterIndex = 2;
      // RestoreDirectory sets the process current directory back to what it was once the dialog
      // closes.
      openFileDialog1.RestoreDirectory = true;

      if (openFileDialog1.ShowDialog() != DialogResult.OK)
      {
        // Cancelling the dialog imports nothing and shows no message.
        return;
      }

      FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
      sr = fileInfo.OpenText();
      if (sr == null)
      {
        MessageBox.Show
          (
          "Unable to open file \"" + openFileDialog1.FileName + "\""
          );
        return;
      }

      string str;

      // Each CreateDataRow moves sqltable.drow, so the current row is saved here and restored
      // after the loop.
      DataRow drowHold = sqltable.drow;

      // Example: a three-line file with NextRowId at -1 creates rows -1, -2 and -3, leaves
      // NextRowId at -4 and reports "3 records imported."
      for (; ; )
      {
        str = sr.ReadLine();
        if (str == null)
        {
          break;
        }

        // CreatingRow stays true while each row is built so SelectExistingRow ignores any grid
        // selection events it causes.
        CreatingRow = true;
        sqltable.SqlInitialize();
        sqltable.descintegerIdentity.Data = NextRowId;
        NextRowId--;
        if (DescintegerOwnerType != null)
        {
          DescintegerOwnerType.Data = OwnerType;
        }
        // DescintegerOwnerKey is used without a null check here, so SpecifyTable must have been
        // called before importing.
        DescintegerOwnerKey.Data = OwnerKey;
        // Runs after SqlInitialize and the identity and owner assignments, so an override sees a
        // fresh row and can overwrite any field.
        ActionImport_Detail(str);
        sqltable.CreateDataRow();
        CreatingRow = false;
        intCount++;
      }

      // Restores the pre-import current row; GetData reloads the descriptors from it, so the edit
      // panel's row is unchanged by the import.
      sqltable.drow = drowHold;
      if (sqltable.drow != null)
      {
        sqltable.GetData();
      }

      sr.Close();

      MessageBox.Show(intCount.ToString() + " records imported.");
    }

    //

    public virtual void ActionImport_Detail(string strLine)
    {
    }

    //

    public virtual void ActionNew()
    {
      // Turns the InsertNewRowsAtTop flag into the position argument for the overload below.
      int intRowInsert = 0;

      if (InsertNewRowsAtTop)
      {
        intRowInsert = 0;
      }
      else
      {
        intRowInsert = -1;
      }
      ActionNew(intRowInsert);
    }

    //

    public virtual void ActionNew(int intRowInsert)
    {
      // When newest entries are not shown first, the grid moves to its last row before anything
      // else happens.
      if (context.global.ShowMostRecentDateFirst == false)
      {
        Datagridunit.PositionLastRow();
      }

      // A nonzero result from ActionNew_Edit cancels the new row before anything is saved or
      // created.
      if (ActionNew_Edit() != 0)
      {
        return;
      }

      // Saves the row being left: a nonzero Validate result aborts the whole action, otherwise
      // panel edits are copied into the descriptors and the row.
      if (sqltable.drow != null)
      {
        if (Validate() != 0)
          return;
        GetPanelData();
        sqltable.SetData();
      }

      // In the "OK" state a click ends here, after the current row was saved above, and the button
      // goes back to "New" without creating a row.
      if (DualUseForNewButton)
      {
        if (DualUseForNewButton_CreatingRow)
        {
          DualUseForNewButton_CreatingRow = false;
          ctlToolNew.Text = "New";
          return;
        }
      }

      // Builds the new row: descriptors are cleared, a temporary negative identity is taken from
      // NextRowId, owner type and owner key are set, and CreateDataRow adds the row at
      // intRowInsert.
      CreatingRow = true;
      sqltable.SqlInitialize();
      sqltable.descintegerIdentity.Data = NextRowId;
      NextRowId--; // helps when it needs to be updated multiple times
      if (DescintegerOwnerType != null)
      {
        DescintegerOwnerType.Data = OwnerType;
      }
      DescintegerOwnerKey.Data = OwnerKey;
      sqltable.CreateDataRow(intRowInsert);

      {
        // Looks up the new row's position in the view by its temporary identity so the grid can be
        // moved onto it.
        int intRow = sqltable.FindRowThruView(sqltable.descintegerIdentity.Data);
          // find the new row

        if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.Poll)
        {
          // Polling mode.  Trouble positioning to inserted rows at the
          // bottom.  Could probably be made to work if a call is made to
          // PositionDown, but easier just to return to the beginning.

          if (Datagridunit.datagridview.Rows.Count > 0)
            Datagridunit.PositionRow(intRow);
        }
        else
        {
          // non-polling mode
          Datagridunit.PositionRow(intRow);
        }
      }

      // Runs after the row exists and is selected; any descriptor values the override sets are
      // written to the row by the SetData that follows.
      ActionNew_SqlTable();

      sqltable.SetData();
      SetPanelData();
      // The edit panel may have been disabled when the table was empty, so it is enabled again for
      // the new row.
      PanelEdit.Enabled = true;
      PanelEdit.EnableEditOperations();
      SetPanelEnableState();
      if (ctlToolDelete != null)
      {
        ctlToolDelete.Enabled = true;
      }

      ActionNew_Panel();
      // Cleared only after the panel is filled and enabled, so selection events raised during
      // setup don't save or switch rows.
      CreatingRow = false;
      if (ShowSummaryGrid)
      {
        Datagridunit.PrepareSummaryGrid_Size();
      }
      if (UpdateEvent != null)
      {
        UpdateEvent();
      }

      SetPanelFocus();
      SetGridCaption();

      // Puts the New button into its "OK" state so the next click saves this row instead of
      // creating another.
      if (DualUseForNewButton)
      {
        DualUseForNewButton_CreatingRow = true;
        ctlToolNew.Text = "OK";
      }
    }

    //

    public virtual int ActionNew_Edit()
    {
      // Nonzero blocks ActionNew; the default always allows it.
      return 0;
    }

    //

    public virtual void ActionNew_Panel()
    {
    }

    //

    public virtual void ActionNew_SqlTable()
    {
    }

    //

    public void ActionNewDelete(int intId)
    {
      // Deletes the current row using ActiveRowCount to decide what to select afterwards; an empty
      // table leaves everything unchanged.
      if (sqltable.dtable.Rows.Count == 0)
      {
        return;
      }

      // Reads the identity from the grid's current row, then checks that the descriptor and the
      // DataRow agree with it, throwing on any mismatch.
      intId = (int)Datagridunit.GetCellValue(
        sqltable.descintegerIdentity.SqlGridColName,
        this.Datagridunit.CurrentRowIndex);

      if (sqltable.descintegerIdentity.Data != intId)
      {
        throw new ExtCore_Exception(
          "grid out of sync with SqlTable");
      }

      if (context.UseQ)
      {
        // With UseQ the DataRow column is looked up by its grid column name, otherwise by the
        // descriptor name.
        if ((int)sqltable.drow[sqltable.descintegerIdentity.SqlGridColName]
          != intId)
          throw new ExtCore_Exception(
            "grid out of sync with DataRow");
      }
      else
      {
        if ((int)sqltable.drow[sqltable.descintegerIdentity.Name] != intId)
          throw new ExtCore_Exception(
            "grid out of sync with DataRow");
      }

      // Only rows that were not just added go into DeletedList; ADO.NET removes an Added row from
      // the table outright when Delete is called.
      if (sqltable.drow.RowState != DataRowState.Added)
      {
        sqltable.DeletedList.Add(intId);
      }
      sqltable.drow.Delete();
      // ActiveRowCount is kept by hand, so each delete must decrement it for the empty-table test
      // below to hold.
      sqltable.dtable.ActiveRowCount--;
      Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
      if (UpdateEvent != null)
      {
        UpdateEvent();
      }

      // With no rows left, the descriptors are cleared, no row is current, and editing and the
      // Delete button are disabled.
      if (sqltable.dtable.ActiveRowCount == 0)
      {
        sqltable.SqlInitialize();
        sqltable.drow = null;
        SetPanelData();
        PanelEdit.Enabled = false;
        ctlToolDelete.Enabled = false;
      }
      else
      {
        // make the next row in the list the currently select row

        if (Datagridunit.CurrentRowIndex >= sqltable.dtable.ActiveRowCount)
        {
          Datagridunit.PositionLastRow();
        }

        intId = (int)Datagridunit.GetCellValue(
          sqltable.descintegerIdentity.SqlGridColName,
          Datagridunit.CurrentRowIndex);
        // Makes the row now under the cursor the current sqltable row.
        sqltable.FindRow( intId );

        Datagridunit.Focus();
      }
    }

    //

    public virtual void ActionPrint()
    {
      // The grid's top-level control is cast to ExtDesk_Form, so the panel must be hosted in one
      // when printing.
      FormprintDATAGRIDUNIT =
        new ExtDesk_Form_Print_DataGridUnit(
          context,
          (ExtDesk_Form) Datagridunit.TopLevelControl,
          Datagridunit
            );
    }

    //

    public virtual void ActionRefresh()
    {
      StandardRefresh();
    }

    //

    public void CheckForUpdates()
    {
      // Logs each Added or Modified row to the console in developer mode and changes nothing; in
      // other modes it returns at once.
      if (context.global.Developer == false)
      {
        return;
      }

      for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
      {
        DataRow row = sqltable.dtable.Rows[ i ];
        
        if (row.RowState == DataRowState.Added)
        {
          ExtCore_Console.WriteLine(
            context,
            ExtCore_Debug.GetSourceLoc()

            + " - .Added"
            );
        }
        else
          if (row.RowState == DataRowState.Modified)
          {
            ExtCore_Console.WriteLine
              (
              context,
              ExtCore_Debug.GetSourceLoc()

              + " - .modified"
              );
          }
      }
    }

    //

    public void Clear()
    {
      // Resets the owner so a later SetOwnerId or Update can set a new one, then empties the table
      // and refreshes the summary grid and the panel.
      OwnerKey = 0;
      sqltable.Clear();
      Datagridunit.PrepareSummaryGrid_Refresh();
      SetPanelData();
      PanelEdit.DisableEditOperations();
    }

    //

    public ExtDesk_Button CreateButton_Retired
      (
      string strLabel,
      EventHandler eventhandler
      )
    {
      // Same as the overload below with no extra width or height.
      return CreateButton_Retired(strLabel, 0, 0, eventhandler);
    }

    //

    public ExtDesk_Button CreateButton_Retired
      (
      string strLabel,
      int intExtraWidth,
      int intExtraHeight,
      EventHandler eventhandler
      )
    {
      // Stacks buttons vertically at the right of PanelMain: each button goes 5 pixels below the
      // previous one and Inty moves past it. Example: Inty 0 and a button height of 23 give Top 5
      // and Inty 28, so the next button's Top is 33.
      ExtDesk_Button button = new ExtDesk_Button(context);

      if (intExtraWidth != 0)
      {
        button.Width = button.Width + intExtraWidth;
      }

      if (intExtraHeight != 0)
      {
        button.Height = button.Height + intExtraHeight;
      }

      Inty = Inty + 5;

      button.Text = strLabel;
      button.Top = Inty;
      button.Left = PanelMain.Left + PanelMain.Width + 10;
      button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      Inty = Inty + button.Height;
      Controls.Add(button);
      button.RegisterClick(eventhandler);

      return button;
    }

    //

    public override ExtDesk_ContextMenuStrip CreateContextMenuStrip()
    {
      // Developer-only items for properties and a dump; outside developer mode the strip is
      // returned empty.
      ExtDesk_ContextMenuStrip
        contextmenustrip = new ExtDesk_ContextMenuStrip(context);

      if (context.global.Developer)
      {
        MenuitemPropertiesStrip =
          contextmenustrip.CreateMenuItem(
            "[Internal] GridPanel Properties...",
            null,
            new EventHandler(OnClickProperties)
            );
        MenuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;
        contextmenustrip.CreateDivider();
        contextmenustrip.CreateMenuItem(
          "[Internal] Dump", null,
          new EventHandler(OnClickDump)
          );
      }

      return contextmenustrip;
    }

    //

    public virtual void CreateRow_Before
      (ExtCore_SqlConn sqlconn, int intOwnerKey)
    {
    }

    //

    public ExtDesk_ToolStripButton CreateToolButton(
      string strLabel,
      string strMessage,
      Image image,
      EventHandler eventhandler)
    {
      // Requires ctlToolStrip, which exists only after TakeControl has laid out the panel.
      return ctlToolStrip.AddButton(
        strLabel, strMessage, image, eventhandler);
    }

    //

    public ExtDesk_ToolStripSeparator CreateToolSeparator()
    {
      return ctlToolStrip.AddSeparator();
    }

    //

    public void CreateToolStripButtons()
    {
      // Adds the built-in buttons in groups (include/exclude, new/delete, copy/import/extract,
      // export/print/refresh), with blnGotOne marking that a group produced a button so a
      // separator is placed after it.
      bool blnGotOne = false;

      if (ShowIncludeColumn)
      {
        if (blnGotOne)
        {
          this.ctlToolStrip.AddSeparator();
          blnGotOne = false;
        }

        ctlToolStrip.AddButton(
          "Include", "Include Rows in Subsequent Processing",
          ExtDesk_Icon.tick_all_16,
          this.Datagridunit.OnClickInclude
          );

        ctlToolStrip.AddButton(
          "Exclude", "Exclude Rows in Subsequent Processing",
          ExtDesk_Icon.tick_all_16,
          this.Datagridunit.OnClickExclude
          );

        blnGotOne = true;
      }

      if (ShowButtonNew)
      {
        ctlToolNew = ctlToolStrip.AddButton(
          "New", "Click [New] to add item.",
          ExtDesk_Icon.field_insertb16,
          this.OnClickNew
          );
        // With DisplayOnly the New button is shown but disabled.
        if (DisplayOnly)
        {
          ctlToolNew.Enabled = false;
        }
        blnGotOne = true;
      }

      if (ShowButtonDelete)
      {
        ctlToolDelete = ctlToolStrip.AddButton(
          "Delete", "Click [Delete] to remove item.",
          ExtDesk_Icon.field_drop16,
          OnClickDelete
          );
        // The delete-verification check box exists only in the Trace application; it starts
        // checked, and StandardDelete skips the prompt when it is unchecked.
        if (context.global.ApplID == (int)ExtCore_Enum_ApplId.Appl_Trace)
        {
          ctlToolDeleteVerify = ctlToolStrip.AddCheckBox(
            "Verify Delete", 100);
          ctlToolDeleteVerify.Checked = true;
          if (DisplayOnly)
          {
            ctlToolDeleteVerify.CheckBox.Enabled = false;
          }
        }
        if (DisplayOnly)
        {
          ctlToolDelete.Enabled = false;
        }
        // Delete starts disabled when the table has no rows.
        if (sqltable.dtable.Rows.Count == 0)
        {
          ctlToolDelete.Enabled = false;
        }
        blnGotOne = true;
      }

      if (blnGotOne)
      {
        this.ctlToolStrip.AddSeparator();
        blnGotOne = false;
      }

      if (ShowButtonCopy)
      {
        ctlToolCopy = ctlToolStrip.AddButton(
          "Copy", "Copy...",
          ExtDesk_Icon.import16,
          this.OnClickCopy
        );

        blnGotOne = true;
      }

      if (ShowButtonImport)
      {
        ctlToolImport = ctlToolStrip.AddButton(
          "Import", "Import...",
          ExtDesk_Icon.import16,
          this.OnClickImport
          );

        blnGotOne = true;
      }

      if (ShowButtonExtract)
      {
        ctlToolExtract = ctlToolStrip.AddButton(
          "Extract", "Extract...",
          ExtDesk_Icon.import16,
          this.OnClickExtract
          );

        blnGotOne = true;
      }

      if (blnGotOne)
      {
        this.ctlToolStrip.AddSeparator();
        blnGotOne = false;
      }

      if (ShowButtonExport)
      {
        ctlToolExport = ctlToolStrip.AddButton(
          "Export", "Export...",
          ExtDesk_Icon.export16,
          this.Datagridunit.OnClickExport
          );
        // Export is shown but disabled when AllowExport is false.
        if (AllowExport == false)
        {
          ctlToolExport.Enabled = false;
        }
        blnGotOne = true;
      }

      if (ShowButtonPrint)
      {
        ctlToolPrint = ctlToolStrip.AddButton(
          "Print", "Print...",
          ExtDesk_Icon.print16,
          this.Datagridunit.OnClickPrint
          );

        blnGotOne = true;
      }

      if (ShowButtonRefresh)
      {
        ctlToolRefresh = ctlToolStrip.AddButton(
          "Refresh", "Reload the list from the database.",
          ExtDesk_Icon.refresh_square16,
          this.OnClickRefresh
          );

        blnGotOne = true;
      }

      // Runs last, so custom buttons appear after the built-in ones.
      CreateToolStripButtons_User();
    }

    //

    public virtual void CreateToolStripButtons_User()
    {
    }

    //

    public virtual void Delete_After()
    {
    }

    //// Used by RecordThread table

    public virtual void Delete_Before()
    {
    }

    //

    public void DisableUpdateOperations()
    {
      // Null checks are needed because the Delete button exists only if ShowButtonDelete was true
      // when the tool strip was built.
      if (ctlToolNew != null)
      {
        ctlToolNew.Enabled = false;
      }

      if (ctlToolDelete != null)
      {
        ctlToolDelete.Enabled = false;
      }

      PanelEdit.Enabled = false;

      DisableUpdateOperations_User();
    }

    //

    public virtual void DisableUpdateOperations_User()
    {
    }

    //

    protected override void Dispose(bool disposing)
    {
      // Returns early when the control is already disposed, so repeated Dispose calls don't reach
      // the base class again.
      if (IsDisposed == true)
      {
        return;
      }

      base.Dispose(disposing);
    }

    //

    public void EnableUpdateOperations()
    {
      if (ctlToolNew != null)
      {
        ctlToolNew.Enabled = true;
      }

      if (ctlToolDelete != null)
      {
        // Delete is enabled only while the view shows at least one row.
        if (sqltable.ViewRowCount != 0)
        {
          ctlToolDelete.Enabled = true;
        }
      }

      PanelEdit.Enabled = true;

      EnableUpdateOperations_User();
    }

    //

    public virtual void EnableUpdateOperations_User()
    {
    }
    
    //

    public void EnsureCorrectPosition()
    {
      // Puts the table back on the row last shown in the panel if something moved sqltable.drow,
      // then throws if the identity still differs from CurrentRowId.
      if (sqltable.drow != CurrentDataRow)
      {
        sqltable.GetData(CurrentDataRow);
      }

      if (sqltable.descintegerIdentity.Data != CurrentRowId)
      {
        throw new ExtCore_Exception((string) null);
          // Should not happen
      }
    }

    //

    public virtual void GetPanelData()
    {
      // Called before every sqltable.SetData in this class, so edits made in the panel reach the
      // row.
      Layout_Ext_GridPanel.BindUpdate();
    }

    //

    public virtual bool IsCurrentRowComplete()
    {
      // Because the default is false, OnClickMoveUp and OnClickMoveDown move nothing unless a
      // subclass overrides this.
      return false;
    }

    //

    public override bool IsDataPresent()
    {
      // True when sqltable reports at least one included row.
      if (sqltable.GetIncludedCount() != 0)
      {
        return true;
      }
      return false;
    }

    //

    public virtual void Launch()
    {
      TakeControl();
    }

    //

    public virtual async Task<int> LaunchAsync()
    {
      // Async form of Launch: runs TakeControlAsync and returns its result, which is always 0.
      return await TakeControlAsync();
    }

    //

    public virtual void OnActivated_User(object sender, EventArgs evArgs)
    {
      // Runs only on the first activation: it clears InitialPositionSet so SetInitialPosition
      // chooses the row again, then refreshes enable state and the summary grid size.
      if (ProcessedOnActivated)
      {
        return;
      }

      // Had an issue where would position to last entry after same GridPanel
      // was displayed modelessly.

      InitialPositionSet = false;

      SetInitialPosition();
      SetPanelEnableState_System();
      Datagridunit.PrepareSummaryGrid_Size();
      ProcessedOnActivated = true;
    }

    //

    public virtual void OnClickCopy(object sender, EventArgs evArgs)
    {
      // Every OnClick handler with a try block follows this pattern: an exception is passed to
      // ProcessException_Core, except that it is rethrown when the global
      // shutdown-on-reconnect-failure flag is set.
      try
      {
        ActionCopy();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public virtual void OnClickDelete(object sender, EventArgs evArgs)
    {
      try
      {
        // Errors from delete are handled as described for OnClickCopy.
        ActionDelete();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public virtual void OnClickExtract(object sender, EventArgs evArgs)
    {
      try
      {
        // Same exception handling as OnClickCopy.
        ActionExtract();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public virtual void OnClickImport(object sender, EventArgs evArgs)
    {
      try
      {
        // Import errors, including file errors, go through the same handling as OnClickCopy.
        ActionImport();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public void OnClickMoveDown(object sender, EventArgs eventargs)
    {
      // Moves the current row's contents one place down; needs at least two rows and the cursor
      // not on the last one.
      if (Datagridunit.Rows.Count < 2)
      {
        return;
      }

      if (Datagridunit.CurrentRowIndex == (Datagridunit.Rows.Count - 1))
      {
        return;
      }

      // Saves panel edits first, because the swap below works on the DataRow values.
      GetPanelData();
      sqltable.SetData();
      DataRow rowHold1 = sqltable.drow;

      // After moving down, sqltable.drow is taken as the lower row; if that row is not complete
      // the grid goes back up and nothing is swapped.
      Datagridunit.PositionDown();

      if (IsCurrentRowComplete() == false)
      {
        // All rows have risers, even for tables that don't have them.
        // They'll say Starter, First Riser, or Second Riser.
        // Those without them will all say Starter.

        Datagridunit.PositionUp();
        // Restore.
        return;
      }

      DataRow rowHold2 = sqltable.drow;

      // Exchanges every value but the identity, so each identity stays at its grid position while
      // the data moves. Example: A with id 5 above B with id 6 ends with id 6 holding A's values,
      // and that row is shown.
      sqltable.SwapAllButIdentity(rowHold1, rowHold2);

      sqltable.GetData(rowHold2);
      SetPanelData();
      UpdateEvent();
    }

    //

    public void OnClickMoveUp(object sender, EventArgs eventargs)
    {
      // Mirror of OnClickMoveDown, except completeness is checked on the starting row before
      // moving.
      if (Datagridunit.Rows.Count < 2)
      {
        return;
      }

      if (Datagridunit.CurrentRowIndex <= 0)
      {
        return;
      }

      if (IsCurrentRowComplete() == false)
      {
        return;
      }

      GetPanelData();
      sqltable.SetData();
      DataRow rowHold1 = sqltable.drow;

      // After PositionUp, sqltable.drow is taken as the row above, the one to swap with.
      Datagridunit.PositionUp();

      DataRow rowHold2 = sqltable.drow;

      sqltable.SwapAllButIdentity(rowHold1, rowHold2);

      sqltable.GetData(rowHold2);
      SetPanelData();
      UpdateEvent();
    }

    //

    public virtual void OnClickNew(object sender, EventArgs evArgs)
    {
      try
      {
        // New-row errors are handled as in OnClickCopy.
        ActionNew();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public virtual void OnClickPrint(object sender, EventArgs evArgs)
    {
      try
      {
        // Print errors are handled as in OnClickCopy.
        ActionPrint();
      }
      catch (Exception e)
      {
        if (context.global.ShutdownRequested_UnableToReconnect == true)
        {
          throw;
        }
        ExtCore_Util.ProcessException_Core(context, e);
      }
    }

    //

    public virtual void OnClickRefresh(object sender, EventArgs evArgs)
    {
      // Unlike the other click handlers, exceptions from refresh are not caught here.
      ActionRefresh();
    }

    // Registered as an event handler for GridPanel objects, but now need
    // one registered via DataGridUnit.RegisterSorted for DataGridUnit objects.
    // Need to handle both.

    public void OnSorted(object sender, EventArgs eventargs)
    {
      // After a sort, finds the row last shown in the panel (CurrentRowId) at its new view
      // position and moves the grid there; if it is no longer in the view, row 0 is used. Example:
      // the row moves from index 4 to 1, so the grid goes to row 1.
      if (sqltable.dataview.Count == 0)
      {
        return;
      }

      //

      ExtCore_Console.WriteLine(
        context,
        ExtCore_Debug.GetSourceLoc() + " CurrentRowId = " + CurrentRowId.ToString()
        );

      int intRow = sqltable.FindRowThruView(CurrentRowId);

      ExtCore_Console.WriteLine(
        context,
        ExtCore_Debug.GetSourceLoc() + " introw = " + intRow.ToString()
        );

      if (intRow == - 1)
      {
        intRow = 0;
      }

      Datagridunit.PositionRow(intRow);
      SetPanelData();
    }

    //

    public void PageDown()
    {
      // Moves one row down unless the cursor is already on the last row.
      if (Datagridunit.CurrentRowIndex + 1 == Datagridunit.Rows.Count)
      {
        return;
      }

      Datagridunit.PositionDown();
    }

    //

    public void PageUp()
    {
      // Moves one row up unless the cursor is already on the first row.
      if (Datagridunit.CurrentRowIndex <= 0)
      {
        return;
      }

      Datagridunit.PositionUp();
    }

    //

    public virtual void PrepareAfter()
    {
      // Moves the grid and the table to PrepareAfter_InitialRowNumber and shows it, but only when
      // the caller set that number.
      if (PrepareAfter_InitialRowNumberSet)
      {
        Datagridunit.PositionRow(PrepareAfter_InitialRowNumber);
        sqltable.GetData(PrepareAfter_InitialRowNumber);
        SetPanelData();
      }
    }

    //

    public void PrepareAfterLaunch()
    {
      Datagridunit.PrepareSummaryGrid_Size();
    }

    //

    public static void PrepareAfterLaunch_Static(
      ExtDesk_GridPanel gridpanel)
    {
      // Null-safe wrapper, so a caller holding no panel can still call it.
      if (gridpanel != null)
      {
        gridpanel.PrepareAfterLaunch();
      }
    }

    //

    public virtual void PrepareFinal()
    {
    }

    //

    public virtual void PrepareGrid()
    {
      // Default warns that no columns will appear; subclasses define the grid columns by
      // overriding it.
      MessageBox.Show(
        "Method SetupDataGrid was not overridden -- no columns will display");
    }

    //

    public virtual void PreparePanel()
    {
      MessageBox.Show(
        "Method PreparePanel was not overridden -- no data will display");
    }

    //

    public virtual async Task<int> PreparePanelAsync()
    {
      MessageBox.Show(
        "Method PreparePanel was not overridden -- no data will display");

      // Awaits an already-finished task so the method body contains an await; it always returns 0.
      await Task.Delay(0);
      return 0;
    }

    //

    public virtual void PrepareSubsidiary()
    {
    }

    //

    public virtual void PrepareTable()
    {
    }

    //

    public virtual void PrepareToolStrip(
      ExtDesk_ToolStrip toolstrip)
    {
    }

    //

    public void RegisterUpdate(ExtCore_Delegate_NoParms delegatenoparms)
    {
      // Adds the delegate to the multicast UpdateEvent, so several listeners can register.
      UpdateEvent += delegatenoparms;
    }

    //

    public void SelectExistingRow(int intRow, int intId)
    {
      // Handler for the grid's SelectExisting event: it saves the row being left and loads the row
      // with identity intId. It does nothing before the initial position is set or while a row is
      // being created.
      if (!InitialPositionSet)
      {
        return;
      }

      if (CreatingRow)
      {
        return;
      }

      // A nonzero Validate result keeps the current row selected in the table; deleted rows are
      // not saved back.
      if (sqltable.drow != null)
      {
        if (Validate() != 0)
          return;
        if (sqltable.drow.RowState != DataRowState.Deleted)
        {
          GetPanelData();
          sqltable.SetData();
          if (ShowSummaryGrid)
          {
            Datagridunit.PrepareSummaryGrid_Calculate();
          }
        }
      }

      // Leaving a row during the "OK" state cancels that state and restores the New caption.
      if (DualUseForNewButton)
      {
        DualUseForNewButton_CreatingRow = false;
        ctlToolNew.Text = "New";
      }

      // If no row has that identity, the method returns with the panel unchanged.
      sqltable.FindRow(intId);
      if (sqltable.drow == null)
      {
        return;
      }
      SetPanelData();
      SetPanelEnableState_System();
    }

    //

    public virtual void SetButtonIcons()
    {
    }

    //

    public virtual void SetGridCaption()
    {
    }

    //

    public virtual void SetInitialFilter()
    {
    }

    //

    public void SetInitialPosition()
    {
      // Chooses the first row to show, only once per InitialPositionSet cycle: the last grid row
      // when PositionLastRow is set, otherwise row 0. If moving to the last row throws, it falls
      // back to row 0.
      if (InitialPositionSet)
      {
        return;
      }

      if (Datagridunit.datagridview.RowCount != 0)
      {
        if (PositionLastRow)
        {
          try
          {
            Datagridunit.PositionLastRow();
            Datagridunit.RowNumber = Datagridunit.datagridview.RowCount - 1;
            sqltable.GetDataThruView(Datagridunit.RowNumber);
          }
          catch (Exception)
          {
            Datagridunit.RowNumber = 0;
            sqltable.GetDataThruView(0);
          }
        }
        else
        {
          Datagridunit.PositionRow(0);
          Datagridunit.RowNumber = 0;
          sqltable.GetDataThruView(0);
        }
      }
      // Runs even when the grid is empty, so the panel always reflects the current descriptors.
      SetPanelData();
      InitialPositionSet = true;
    }

    //

    public void SetOwnerId(int intOwnerKey)
    {
      // Sets the owner once: it throws if an owner is already set or the key is below 1, then
      // writes the key into every row of the table and restores the current row.
      if (OwnerKey != 0)
      {
        throw new ExtCore_Exception(
          "Owner ID already set.");
      }

      if (intOwnerKey < 1)
      {
        throw new ExtCore_Exception(
          "Invalid intOwnerId = " + intOwnerKey.ToString());
      }

      // Each row is loaded into the descriptors in turn to stamp the key, so the current row is
      // held here and reloaded afterwards.
      DataRow rowHold = sqltable.drow;

      for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
      {
        sqltable.drow = sqltable.dtable.Rows[ i ];
        sqltable.GetData();
        DescintegerOwnerKey.Data = intOwnerKey;
        sqltable.SetData();
      }

      sqltable.drow = rowHold;
      sqltable.GetData();
      OwnerKey = intOwnerKey;
    }

    //

    public virtual void SetPanelData()
    {
      // Prolog and epilog in one call; overrides can place control changes between the two.
      SetPanelData_Prolog();
      SetPanelData_Epilog(); // just turns off flag
    }

    // Do this before additional manipulation

    public void SetPanelData_Epilog()
    {
      Layout_Ext_GridPanel.Initializing = false;
    }

    // Do this before manipulating the controls

    public void SetPanelData_Prolog()
    {
      // Marks the layout as initializing while BindDisplay fills the controls from the
      // descriptors, then records which row is shown.
      Layout_Ext_GridPanel.Initializing = true;
      Layout_Ext_GridPanel.BindDisplay();

      CurrentRowId = sqltable.descintegerIdentity.Data;
      CurrentDataRow = sqltable.drow;
      // Followed by a call to SetPanelData_Epilog
    }

    //

    public virtual void SetPanelEnableState()
    {
    }

    //

    public void SetPanelEnableState_System()
    {
      // In DisplayOnly mode editing is disabled and the SetPanelEnableState override is skipped.
      if (DisplayOnly == true)
      {
        PanelEdit.DisableEditOperations();
        return;
      }
      
      SetPanelEnableState();
    }

    //

    public virtual void SetPanelFocus()
    {
      // Focuses the first text, rich text, check, combo or list box found in the edit panel; if
      // there is none, the panel itself gets focus.
      Control ctl = SetPanelFocus(PanelEdit.Controls);
      if (ctl == null)
      {
        PanelEdit.Focus();
      }
      else
      {
        ctl.Focus();
      }
    }

    //

    public Control SetPanelFocus(Control.ControlCollection controlcollection)
    {
      // Depth-first search in Controls order: a matching control is returned before its children
      // or later siblings are checked, and null means no match anywhere below.
      foreach (Control control in controlcollection)
      {
        if (
          control is ExtDesk_TextBox

          || control is ExtDesk_RichTextBox

          // By default, TextBox and RichTextBox don't have TabStop set to true,
          // which means focus can't be set to them.

          || control is ExtDesk_CheckBox
          || control is ExtDesk_ComboBox
          || control is ExtDesk_ListBox
          )
        {
          return control;
        }

        if (control.Controls != null)
        {
          Control retval = SetPanelFocus(control.Controls);
          if (retval != null)
          {
            return retval;
          }
        }
      }

      return null;
    }

    //

    public void SetPanelWidth(int intWidth)
    {
      // A width of 0 means fit to content: the occupied width plus 10, so 300 becomes 310.
      if (intWidth == 0)
      {
        intWidth = PanelEdit.WidthOccupied + 10;
      }
      PanelEdit.Width = intWidth;
    }

    //

    public void SetSize(int intWidth, int intHeight)
    {
      // Leaves a 5-pixel margin at the top and bottom of PanelMain: a height of 400 gives Top 5
      // and Height 390. The left margin applies only when a border is shown.
      Width = intWidth;
      Height = intHeight;

      PanelMain.Top = 5;
      PanelMain.Height = Height - 10;

      if (BorderStyle != BorderStyle.None)
      {
        PanelMain.Left = 5;
      }
    }

    //

    public void SetupContextMenu()
    {
      // Builds the context menu only in developer mode; otherwise none is attached.
      if (context.global.Developer)
      {
        this.SetContextMenuStrip(CreateContextMenuStrip());
      }
    }

    //

    public void SpecifyPanelForm(ExtDesk_Panel panel)
    {
      // Must be called before TakeControl, which passes PanelForm and DesignAsPanel to the layout
      // it creates.
      PanelForm = panel;
      DesignAsPanel = true;
    }

    //

    public void SpecifySize(int intWidth, int intHeight)
    {
      // Sets only this control's size; unlike SetSize, PanelMain is left alone.
      Width = intWidth;
      Height = intHeight;
    }

    //

    public void SpecifyTable(
      ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
    {
      // Base overload the others chain to: sqltable must already be set and the owner key
      // descriptor must belong to it, otherwise it throws.
      if (sqltable == null)
      {
        throw new ExtCore_Exception(
          "SqlTable must be specified before specifying Owner.");
      }

      if (DescintegerOwnerKey.OwnerTable != sqltable)
      {
        throw new ExtCore_Exception(
          "Owner key integer descriptor not within SqlTable " + sqltable.TableName);
      }

      this.DescintegerOwnerKey = DescintegerOwnerKey;
      OwnerKey = intOwnerKey;
    }

    //

    public void SpecifyTable(
      ExtCore_DescInteger DescintegerOwnerType, int intOwnerType,
      ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
    {
      // The owner type descriptor may be null; if given, it must belong to sqltable as well.
      SpecifyTable(DescintegerOwnerKey, intOwnerKey);

      if (DescintegerOwnerType != null)
      {
        if (DescintegerOwnerType.OwnerTable != sqltable)
        {
          throw new ExtCore_Exception(
            "Owner type integer descriptor not within SqlTable " + sqltable.TableName);
        }
      }

      this.DescintegerOwnerType = DescintegerOwnerType;
      OwnerType = intOwnerType;
    }

    //

    public void SpecifyTable(
      ExtCore_SqlTable sqltable2,
      ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
    {
      // Adopts sqltable2 when no table is set yet; passing the same table again is allowed, but a
      // different one throws.
      if (sqltable == null)
      {
        sqltable = sqltable2;
      }
      else
        if (sqltable2 != sqltable)
        {
          throw new ExtCore_Exception(
            "SqlTable different than one already specified."
            + " parm=" + sqltable2.TableName
            + " this=" + sqltable.TableName);
        }

      SpecifyTable(DescintegerOwnerKey, intOwnerKey);
    }

    //

    public void SpecifyTable(
      ExtCore_SqlTable sqltable,
      ExtCore_DescInteger DescintegerOwnerType, int intOwnerType,
      ExtCore_DescInteger DescintegerOwnerKey, int intOwnerKey)
    {
      // Here the parameter hides the property, so this.sqltable is the stored table and sqltable
      // is the argument.
      if (this.sqltable == null)
      {
        this.sqltable = sqltable;
      }
      else
        if (sqltable != this.sqltable)
        {
          throw new ExtCore_Exception(
            "SqlTable different than one already specified."
            + " parm=" + sqltable.TableName
            + " this=" + this.sqltable.TableName);
        }

      SpecifyTable(DescintegerOwnerType, intOwnerType,
        DescintegerOwnerKey, intOwnerKey);
    }

    //

    public void StandardDelete()
    {
      // Deletes the grid's current row after optional confirmation, checks that grid, descriptors
      // and DataRow agree, then selects a neighbour or clears the panel. An empty table returns at
      // once.
      if (sqltable.dtable.Rows.Count == 0)
      {
        return;
      }

      // The prompt shows unless SkipDeleteVerification is set or the verify check box exists and
      // is unchecked; Cancel leaves everything unchanged.
      if (SkipDeleteVerification == false)
      {
        // Whether to display the VerifyDelete message or not is determined
        // by this logic.  Eventually, there may be a global flag to overide
        // everything.

        bool blnDisplayVerifyDelete = true;

        if (
          ctlToolDeleteVerify != null

          && ctlToolDeleteVerify.Checked == false
          )
        {
          blnDisplayVerifyDelete = false;
        }

        if (blnDisplayVerifyDelete)
        {
          if (ExtDesk_MessageBox.VerifyIntent(
              this, DeleteMessage) == DialogResult.Cancel)
          {
            return;
          }
        }
      }

      // The identity under the grid cursor must match both the identity descriptor and the
      // DataRow, otherwise an exception reports the mismatch.
      int intId = (int) Datagridunit.GetCellValue(
        sqltable.descintegerIdentity.SqlGridColName,
          Datagridunit.CurrentRowIndex);

      if (sqltable.descintegerIdentity.Data != intId)
      {
        throw new ExtCore_Exception(
          "grid out of sync with SqlTable descintegerIdentity="
            + sqltable.descintegerIdentity.Data.ToString()

            + " intId=" + intId.ToString());
      }

      if (context.UseQ)
      {
        if ((int) sqltable.drow[sqltable.descintegerIdentity.SqlGridColName]
          != intId)
          throw new ExtCore_Exception(
            "grid out of sync with DataRow CurrentRowIndex="
              + Datagridunit.CurrentRowIndex.ToString());
      }
      else
      {
        if ((int) sqltable.drow[sqltable.descintegerIdentity.Name] != intId)
          throw new ExtCore_Exception(
            "grid out of sync with DataRow CurrentRowIndex="
              + Datagridunit.CurrentRowIndex.ToString());
      }

      // Runs after the consistency checks and before the row is removed, so overrides still see
      // the row's data.
      Delete_Before();

      // Only rows that are not newly added are recorded for deletion in the database.
      if (sqltable.drow.RowState != DataRowState.Added)
      {
        intId = (int) Datagridunit.GetCellValue(
          sqltable.descintegerIdentity.SqlGridColName,
          Datagridunit.CurrentRowIndex);

        sqltable.DeletedList.Add(intId);
      }

      // Grid current-cell events are ignored while the row is removed, and the finally block turns
      // them back on even if Delete throws.
      Datagridunit.IgnoreCurrentCellChangedEvent = true;

      try
      {
        sqltable.drow.Delete();      
        sqltable.dtable.ActiveRowCount--;
      }
      finally
      {
        Datagridunit.IgnoreCurrentCellChangedEvent = false;
      }

      // Resizes the grid to its fully visible width, since removing a row can change it.
      Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
      if (UpdateEvent != null)
      {
        UpdateEvent();
      }

      if (ShowSummaryGrid)
      {
        Datagridunit.PrepareSummaryGrid_Calculate();
      }

      // With no grid rows left, the table has no current row and editing and the Delete button are
      // disabled; Delete_After still runs.
      if (Datagridunit.Rows.Count == 0)
      {
        sqltable.SqlInitialize();
        sqltable.drow = null;
        Delete_After();
        SetPanelData();
        PanelEdit.Enabled = false;
        ctlToolDelete.Enabled = false;
        SetGridCaption();
      }
      else
      {
        // Make the next row in the list the currently select row

        if (Datagridunit.CurrentRowIndex >= Datagridunit.Rows.Count)
        {
          Datagridunit.PositionLastRow();
        }

        intId = (int) Datagridunit.GetCellValue(
          sqltable.descintegerIdentity.SqlGridColName,
          Datagridunit.CurrentRowIndex);
        sqltable.FindRow(intId);

        Datagridunit.Focus();

        // Delete_After runs once the new current row is found, before the panel is refreshed.
        Delete_After();
        SetPanelData();
        SetGridCaption();
      }
    }

    //

    public void StandardRefresh()
    {
      // Reloads the table from the database and then moves the grid to the last row.
      sqltable.SqlLoad(null, true);

      Datagridunit.PositionLastRow();
    }

    //

    public void SyncWithTable()
    {
      // Loads the table's last DataRow (table order, not view order) and moves the grid to its
      // last row; an empty table does nothing.
      if (sqltable.dtable.Rows.Count == 0)
      {
        return;
      }

      DataRow row
        = sqltable.dtable.Rows[ sqltable.dtable.Rows.Count - 1 ];
      sqltable.GetData(row);
      Datagridunit.PositionLastRow();
      Datagridunit.PrepareSummaryGrid_Size();
      SetGridCaption();
      SetPanelData();
    }

    //

    public void TakeControl()
    {
      // Builds the whole panel in a fixed order: owner key check, PrepareTable, grid and edit
      // panel layout, tool strip, data source, filter, columns, layout object, PreparePanel and
      // the other hooks, grid handlers, initial row and colours. Later steps rely on objects
      // created by earlier ones.
      if (DescintegerOwnerKey == sqltable.descintegerIdentity)
      {
        throw new ExtCore_Exception(
          "descintegerOwnerKey set incorrectly.  Should never be an identity key descriptor.  Rather, it should be integer descriptor in the current table that corresponds to the identity key of the owner table."
          );
      }

      PrepareTable();

      Initializing = true;

      // Uses the top-level form as the container when none was given; it must be an ExtDesk_Form
      // or the cast throws.
      if (formContainer == null)
      {
        formContainer = (ExtDesk_Form) TopLevelControl;
      }

      PanelMain.Text = "ExtDesk_GridPanel.PANELMain";
      PanelMain.Left = 0;
      PanelMain.Width = Width;
      PanelMain.Dock = DockStyle.Fill;
      Controls.Add(PanelMain);

      // The chosen format fills Datagridunit, PanelEdit and ctlToolStrip through ref parameters;
      // nothing below works until this has run.
      switch ((ExtDesk_Enum_GridPanel_Format)Format)
      {
        case ExtDesk_Enum_GridPanel_Format.OverUnder:
          PanelMain.SetupDatagridUnit_Over_PanelToolStrip(ref Datagridunit,
            ref PanelEdit, ref ctlToolStrip, ShowSummaryGrid, AllowExport);
          break;

        case ExtDesk_Enum_GridPanel_Format.SideBySide:
          PanelMain.SetupDatagridUnit_SideBySide_PanelToolStrip(ref Datagridunit,
            ref PanelEdit, ref ctlToolStrip, ShowSummaryGrid, AllowExport,
              ReverseDocking);
          break;

        default:
          throw new ExtCore_Exception("Invalid format");
      }

      Datagridunit.WordWrapSetting = false;
      Datagridunit.Text = "ExtDesk_GridPanel.DATAGRIDUNIT";

      PanelEdit.Text = "ExtDesk_GridPanel.PANELEdit";
      // Buttons are built only if the chosen layout produced a tool strip.
      if (ctlToolStrip != null)
      {
        CreateToolStripButtons();
      }

      PanelEdit.BorderStyle = BorderStyle.Fixed3D;
      Datagridunit.SetDataSource(sqltable);

      SetInitialFilter();

      Datagridunit.CaptionText = sqltable.DisplayName;

      // The grid view starts read-only; the Trace application and the include column make the grid
      // unit editable.
      Datagridunit.datagridview.ReadOnly = true;

      if (context.global.ApplID == (int)ExtCore_Enum_ApplId.Appl_Trace)
      {
        Datagridunit.ReadOnly = false;
      }

      if (ShowIncludeColumn)
      {
        Datagridunit.ReadOnly = false;
      }

      if (PositionLastRow)
      {
        Datagridunit.SyncRow = true;
      }

      Datagridunit.DeleteAllColumns();
      // Should always be done in case previosuly used to display a different
      // table

      PrepareGrid();
      // if clear whole Datagridunit here, even intColModeCell lost

      Datagridunit.SetSortMode(DataGridViewColumnSortMode.Programmatic);

      // Row count is taken before PreparePanel so editing can be disabled for a table that started
      // empty.
      int intRowCount = sqltable.dtable.Rows.Count;

      //

      Layout_Ext_GridPanel = new ExtDesk_Layout(
        context,
        formContainer,
        PanelEdit);

      Layout_Ext_GridPanel.DesignAsPanel = DesignAsPanel;
      Layout_Ext_GridPanel.panelLayout = PanelForm;
      Layout_Ext_GridPanel.sqltable = sqltable;

      // If sort order changed, these get lost

      PrepareToolStrip(ctlToolStrip);

      PreparePanel();

      if (intRowCount == 0)
      {
        PanelEdit.DisableEditOperations();
      }

      if (ctlToolStrip != null)
      {
        ctlToolStrip.Enabled = true;
      }

      PrepareSubsidiary();

      if (ShowSummaryGrid)
      {
        Datagridunit.PrepareSummaryGrid();
      }

      PrepareFinal();

      // Subscribed only after the prepare hooks, so grid selection changes during setup never
      // reach SelectExistingRow.
      Datagridunit.SelectExisting += SelectExistingRow;

      Datagridunit.PrepareHandlers();

      // Both initialising flags are cleared before the first row is chosen, so the SetPanelData
      // calls below run with normal state.
      Layout_Ext_GridPanel.Initializing = false;

      Initializing = false;

      //

      if (!PositionLastRow)
      {
        if (sqltable.dtable.Rows.Count != Datagridunit.datagridview.Rows.Count)
        {
          // Projections and Single Entry tables.

          if (OldInitializationLogicUsedInPolling)
          {
            // Older path: shows view row 0 if the table has rows; with an empty table
            // InitialPositionSet stays false.
            if (sqltable.dtable.Rows.Count != 0)
            {
              sqltable.GetDataThruView(0);
              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all initialization later.
              // So must repeat here.
            }
          }
          else
          {
            // Newer and better approach that should handle both
            // Polling and Non-polling cases.

            if (Datagridunit.datagridview.Rows.Count == 0)
            {
              // Need anopther test here, if cannot see existing entries.
              // Handles showing a new one.  That's why if is necessary.

              // So not set with any blank entry.

              sqltable.SqlInitialize();
              // No visible rows: descriptors are reset and no row is current, so the panel shows
              // empty values and CurrentRowId is 0.
              sqltable.drow = (DataRow) null;
              CurrentDataRow = null;
              CurrentRowId = 0;
              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all persistent initialization
              // later.  So must repeat.
            }
            else
            {
              sqltable.GetDataThruView(0);

              // This sets sqltable.drow, which means that one row
              // has already been selected, even if the form is not
              // displayed.  Saftey check of ReSetInitialPosition
              // should protect us in this case.

              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all persistent initialization later.
              // So must repeat.
            }
          }
        }
        else
        {
          // Rarely used tables containing saved coordinates.

          SetInitialPosition();
        }
      }

      //

      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.Poll)
      {
        // In poll mode the edit panel takes the desktop background colour, otherwise the system
        // control colour.
        PanelEdit.BackColor = globalDesk.BackColor;
      }
      else
      {
        // Must reenable, because it gets disabled when the grid is loaded
        // above, but the panel is loaded later.
        PanelEdit.BackColor = SystemColors.Control;
      }

      // Applies DisplayOnly or the subclass enable rules once the row is in place.
      SetPanelEnableState_System();

      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.Poll)
      {
        BorderStyle = BorderStyle.None;
      }

      // Registered last, so sorting during setup does not call OnSorted.
      Datagridunit.RegisterSorted(OnSorted);
    }

    //

    public async Task<int> TakeControlAsync()
    {
      // Same steps as TakeControl except that PreparePanelAsync is awaited; any change to one
      // method needs to be made in the other.
      if (DescintegerOwnerKey == sqltable.descintegerIdentity)
      {
        throw new ExtCore_Exception(
          "descintegerOwnerKey set incorrectly.  Should never be an identity key descriptor.  Rather, it should be integer descriptor in the current table that corresponds to the identity key of the owner table."
          );
      }

      PrepareTable();

      Initializing = true;

      if (formContainer == null)
      {
        formContainer = (ExtDesk_Form) TopLevelControl;
      }

      PanelMain.Text = "ExtDesk_GridPanel.PANELMain";
      PanelMain.Left = 0;
      PanelMain.Width = Width;
      PanelMain.Dock = DockStyle.Fill;
      Controls.Add(PanelMain);

      switch ((ExtDesk_Enum_GridPanel_Format) Format)
      {
        case ExtDesk_Enum_GridPanel_Format.OverUnder:
          PanelMain.SetupDatagridUnit_Over_PanelToolStrip(ref Datagridunit,
            ref PanelEdit, ref ctlToolStrip, ShowSummaryGrid, AllowExport);
          break;

        case ExtDesk_Enum_GridPanel_Format.SideBySide:
          PanelMain.SetupDatagridUnit_SideBySide_PanelToolStrip(ref Datagridunit,
              ref PanelEdit, ref ctlToolStrip, ShowSummaryGrid, AllowExport,
              ReverseDocking);
          break;

        default:
          throw new ExtCore_Exception("Invalid format");
      }

      Datagridunit.WordWrapSetting = false;
      Datagridunit.Text = "ExtDesk_GridPanel.DATAGRIDUNIT";

      PanelEdit.Text = "ExtDesk_GridPanel.PANELEdit";
      if (ctlToolStrip != null)
      {
        CreateToolStripButtons();
      }

      PanelEdit.BorderStyle = BorderStyle.Fixed3D;
      Datagridunit.SetDataSource(sqltable);

      SetInitialFilter();

      Datagridunit.CaptionText = sqltable.DisplayName;

      Datagridunit.datagridview.ReadOnly = true;

      if (context.global.ApplID == (int)ExtCore_Enum_ApplId.Appl_Trace)
      {
        Datagridunit.ReadOnly = false;
      }

      if (ShowIncludeColumn)
      {
        Datagridunit.ReadOnly = false;
      }

      if (PositionLastRow)
      {
        Datagridunit.SyncRow = true;
      }

      Datagridunit.DeleteAllColumns();
      // Should always be done in case previosuly used to display a different
      // table

      PrepareGrid();
      // if clear whole Datagridunit here, even intColModeCell lost

      Datagridunit.SetSortMode(DataGridViewColumnSortMode.Programmatic);

      int intRowCount = sqltable.dtable.Rows.Count;

      //

      Layout_Ext_GridPanel = new ExtDesk_Layout(
        context,
        formContainer,
        PanelEdit);

      Layout_Ext_GridPanel.DesignAsPanel = DesignAsPanel;
      Layout_Ext_GridPanel.panelLayout = PanelForm;
      Layout_Ext_GridPanel.sqltable = sqltable;

      // If sort order changed, these get lost

      PrepareToolStrip(ctlToolStrip);

      // The only await; everything before it runs synchronously, and everything after it continues
      // where the await resumes.
      await PreparePanelAsync();

      if (intRowCount == 0)
      {
        PanelEdit.DisableEditOperations();
      }

      if (ctlToolStrip != null)
      {
        ctlToolStrip.Enabled = true;
      }

      PrepareSubsidiary();

      if (ShowSummaryGrid)
      {
        Datagridunit.PrepareSummaryGrid();
      }

      PrepareFinal();

      Datagridunit.SelectExisting += SelectExistingRow;

      Datagridunit.PrepareHandlers();

      Layout_Ext_GridPanel.Initializing = false;

      Initializing = false;

      //

      if (!PositionLastRow)
      {
        // Same initial-row choice as in TakeControl.
        if (sqltable.dtable.Rows.Count != Datagridunit.datagridview.Rows.Count)
        {
          // Projections and Single Entry tables.

          if (OldInitializationLogicUsedInPolling)
          {
            if (sqltable.dtable.Rows.Count != 0)
            {
              sqltable.GetDataThruView(0);
              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all initialization later.
              // So must repeat here.
            }
          }
          else
          {
            // Newer and better approach that should handle both
            // Polling and Non-polling cases.

            if (Datagridunit.datagridview.Rows.Count == 0)
            {
              // Need anopther test here, if cannot see existing entries.
              // Handles showing a new one.  That's why if is necessary.

              // So not set with any blank entry.

              sqltable.SqlInitialize();
              sqltable.drow = (DataRow) null;
              CurrentDataRow = null;
              CurrentRowId = 0;
              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all persistent initialization
              // later.  So must repeat.
            }
            else
            {
              sqltable.GetDataThruView(0);

              // This sets sqltable.drow, which means that one row
              // has already been selected, even if the form is not
              // displayed.  Saftey check of ReSetInitialPosition
              // should protect us in this case.

              SetPanelData();
              InitialPositionSet = true;
              // ProcessedOnActivated will prevent all persistent initialization later.
              // So must repeat.
            }
          }
        }
        else
        {
          // Rarely used tables containing saved coordinates.

          SetInitialPosition();
        }
      }

      //

      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.Poll)
      {
        PanelEdit.BackColor = globalDesk.BackColor;
      }
      else
      {
        // Must reenable, because it gets disabled when the grid is loaded
        // above, but the panel is loaded later.
        PanelEdit.BackColor = SystemColors.Control;
      }

      SetPanelEnableState_System();

      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.Poll)
      {
        BorderStyle = BorderStyle.None;
      }

      Datagridunit.RegisterSorted(OnSorted);

      // Always 0; failures are reported by exceptions.
      return 0;
    }

    //

    public virtual void Trace_User()
    {
    }

    //

    public void Update(ExtCore_SqlConn sqlconn, int intOwnerKey)
    {
      // Saves the table: the Update_Before hook, then the current row is saved, the owner key is
      // settled, per-row hooks run, the table is committed, and Update_After runs last.
      Update_Before(sqlconn, intOwnerKey);

      if (sqltable.drow != null)
      {
        // A current row that is already deleted cannot be saved, so the update throws.
        if (sqltable.drow.RowState == DataRowState.Deleted)
        {
          throw new ExtCore_Exception("Attempting to process a deleted row.");
        }

        GetPanelData();
        // Modified flags are reset right after the panel values are read, before they are written
        // to the row.
        Layout_Ext_GridPanel.ResetModifiedFlags();

        sqltable.SetData();

        if (ShowSummaryGrid)
        {
          Datagridunit.PrepareSummaryGrid_Calculate();
        }
      }

      // The first update sets the owner through SetOwnerId, which writes the key into every row; 0
      // throws here. Later updates must pass the same key. Example: OwnerKey 0 and key 42 stamp
      // all rows with 42, and a later Update with 43 throws.
      if (OwnerKey == 0)
      {
        if (intOwnerKey == 0)
        {
          throw new ExtCore_Exception(
            "intOwnerId = 0, should have a positive value.");
        }
        SetOwnerId(intOwnerKey);
      }
      else
        if (intOwnerKey != OwnerKey)
        {
          throw new ExtCore_Exception(
            "OwnerId's don't match.  intOwnerId=" + intOwnerKey.ToString()
              + ", OwnerId=" + OwnerKey.ToString());
        }

      DataRow rowHold = sqltable.drow;

      int intRow;
      // Every row not marked deleted is loaded into the descriptors; Added rows get
      // CreateRow_Before and all others, unchanged ones included, get UpdateRow_Before.
      for (intRow = 0; intRow < (sqltable.dtable.Rows.Count); intRow++)
      {
        sqltable.drow = sqltable.dtable.Rows[ intRow ];

        if (sqltable.drow.RowState != DataRowState.Deleted)
        {
          sqltable.GetData();
          if (sqltable.drow.RowState == DataRowState.Added)
          {
            CreateRow_Before(sqlconn, intOwnerKey);
          }
          else
          {
            UpdateRow_Before(sqlconn, intOwnerKey);
          }
        }
      }

      // Reloads the current row after the loop, since the loop left the last row loaded.
      sqltable.drow = rowHold;
      sqltable.GetData();

      sqltable.NeedIdentityColumnUpdated = true;

      // Grid current-cell events are ignored while the commit runs and re-enabled in finally even
      // if the commit throws.
      Datagridunit.IgnoreCurrentCellChangedEvent = true;
      try
      {
        sqltable.CommitUpdates(sqlconn);
      }
      finally
      {
        Datagridunit.IgnoreCurrentCellChangedEvent = false;
      }

      if (DisableEditOperationsAfterUpdate)
      {
        PanelEdit.DisableEditOperations();
      }

      // A completed save ends the "OK" state of a dual-use New button.
      if (DualUseForNewButton)
      {
        DualUseForNewButton_CreatingRow = false;
        ctlToolNew.Text = "New";
      }

      Update_After(sqlconn, intOwnerKey);
    }

    /// <summary>
    /// Called after all of the CreateRow_Before and UpdateRow_Before have been run.
    /// </summary>
    /// <param name="sqlconn"></param>
    /// <param name="intOwnerKey"></param>
    public virtual void Update_After(ExtCore_SqlConn sqlconn, int intOwnerKey)
    {
    }

    /// <summary>
    /// Called after TransactionCompleted is invoked. Currently used just with
    /// with GlobalSettings when the program mode changes. Implementations which use
    /// this may need to be updateed if used in other places.
    /// </summary>
    public virtual void Update_AfterTransactionCompleted()
    {
    }

    /// <summary>
    /// First step of Update, before the current row's panel data is saved.
    /// </summary>
    public virtual void Update_Before(ExtCore_SqlConn sqlconn, int intOwnerKey)
    {
    }

    /// <summary>
    /// Called once per non-deleted row that is not newly added, with that row loaded into the
    /// descriptors.
    /// </summary>
    public virtual void UpdateRow_Before(
      ExtCore_SqlConn sqlconn, int intOwnerKey)
    {
    }

    //

    public virtual int Validate()
    {
      // Nonzero means the current row is not valid: ActionNew stops, and SelectExistingRow keeps
      // the current row in the table.
      return 0;
    }

    //

    public virtual int ValidateUpdate()
    {
      return 0;
    }
  }
}
