/*
 * Shows the loans of one lender in a grid and keeps that grid in step with the loan cards opened
 * from it. The constructor sets the toolbar options and creates an election table. Prepare must
 * then run once: it calls PrepareTable to build the loan table with its committee and election
 * joins, then binds the grid columns to that table. ActionRefresh reloads rows through a loader
 * dialog. ActionNew and OpenExisting open a modal loan card and register OnRecordCreated,
 * OnRecordUpdated and OnRecordDeleted, so the card's changes are copied into the shared sqlloan
 * table and the totals are recomputed.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using System.Data;
using TrlCore;


namespace TrlDeskNet
   {
    /// <summary>
    /// Gets its grid, toolstrip and summary machinery from TrlDesk_DataGridUnit. New and Load only
    /// act when sqllenderowner holds a lender with a nonzero LenderId.
    /// </summary>
    public class TrlDesk_DataGridUnit_Loan : TrlDesk_DataGridUnit
       {

    private const string SourceFile = "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_Loan.CS";

        /// <summary>
        /// Handed on to each loan card this grid opens; nothing else in this class reads it.
        /// </summary>
        public TrlDesk_Card_Lender FormCardLender;

    public TrlCore_SqlTable_Lender sqllenderowner;           // Defines the parent, the lender with which we're associated

    /// <summary>
    /// Built by PrepareTable and bound as the grid's data source. It holds the rows on screen, and
    /// the record handlers copy card data into its current row.
    /// </summary>
    public TrlCore_SqlTable_Loan sqlloan;

    /// <summary>
    /// Created in the constructor; Prepare_Elections scans its loaded rows by position.
    /// </summary>
    public TrlCore_SqlTable_Election sqlelection { get; set; }

    public TrlDesk_DataGridUnit_Loan(TrlCore_Context context) : base(context)
           {
     sqlelection = new TrlCore_SqlTable_Election(context, true);
    
     
      ShowToolStrip = true;
      ShowNewButton = true;
      ShowRefreshButton = true;
      ShowSortFilterFormatButtons = true;
      ShowIncludeColumn = true;
      AllowExport = context.global.AllowExport;
      ShowSummary = true;
      MultiSelect = true;
      PrepareBase();
           }




    public override void ActionNew()            // Used when the "New" toolstrip button is pressed for this table
      {
      // A RecordID of 0 opens the card on a new loan. The card gets the GetReference_Static
      // results for the grid's loan and lender tables, and the three callbacks registered below
      // carry its saved changes back into this grid.
      TrlDesk_Card_Loan t = new TrlDesk_Card_Loan(context, panelformOwner);
      t.FormCardLender = FormCardLender;
      t.RecordID = 0;
      t.sqllenderowner = sqllenderowner;
      t.sqlloancaller = (TrlCore_SqlTable_Loan)ExtCore_SqlTable.GetReference_Static(context, sqlloan);
      t.sqllenderowner = (TrlCore_SqlTable_Lender)ExtCore_SqlTable.GetReference_Static(context, sqllenderowner);
      t.RegisterRecordDeleted(OnRecordDeleted);                 // Specify methods in this class to actiavte when an open form creates, updates, or deletes a row
      t.RegisterRecordUpdated(OnRecordUpdated);
      t.RegisterRecordCreated(OnRecordCreated);
      t.Prepare();
      t.InsertInWindowList = true;
      // The card is shown as a modal dialog, and FreeResources is called only after it closes.
      t.LaunchAsModalDialog();
      t.FreeResources();
      }

    public override void ActionRefresh()        // Used when the "Load" toolstrip button is pressed for this table
      {
      // Without a parent lender, or with LenderId 0, there is nothing to load and the grid is left
      // as it is.
      if (sqllenderowner == null || sqllenderowner.LenderId.Data == 0) return;
      // The table is cleared and its select list rebuilt before the loader dialog, given the
      // lender ID and this table, fills it.
      sqlloan.SqlClear();
      sqlloan.VerifyColumnsInSyncWithDescriptors();
      sqlloan.SelectRebuild();
      TrlDesk_Compact_LoadLoans t = new TrlDesk_Compact_LoadLoans(context, this);
      t.LenderID = sqllenderowner.LenderId.Data;
      t.sqlloan = sqlloan;
      t.LaunchAsModalDialog();
      t.FreeResources();
      // Once loading finishes, row heights and summary totals are recomputed for the new rows.
      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      }

    public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      bool AssignmentMade = false;
      // The sender must be a loan table (same TableId) but not this grid's own instance, because
      // its data is copied into sqlloan below. Either violation throws.
      if (sqltable.TableId != sqlloan.TableId) throw new ExtCore_Exception(null, SourceFile, "OnRecordCreated", 121);
      if (sqltable == sqlloan) throw new ExtCore_Exception(null, SourceFile, "OnRecordCreated", 123);
      TrlCore_SqlTable_Loan sqlloanSource = (TrlCore_SqlTable_Loan)sqltable;
      // The row buffer is initialized and then filled from the card's table. Include is forced
      // true so the new loan is checked in the include column.
      sqlloan.SqlInitialize();
      sqlloan.CopySelectedIfDifferent(sqltable, false, ref AssignmentMade);
      sqlloan.Include.Data = true;
      // The display names for the joined committee and election columns are looked up from the IDs
      // just copied, so the new row shows them.
      sqlloan.sqlcommittee.CommitteeName.Text = context.global.sqldatabasePrimary.FindCommittee(sqlloan.CommitteeId.Data);
      sqlloan.sqlelection.ElectionName.Text = context.global.GetElectionName(sqlloan.ElectionId.Data);
      sqlloan.CreateDataRow();
      // The new row is found through the grid's view by LoanId, then the grid is positioned on
      // that view index.
      int intRow = sqlloan.FindRowThruView(sqlloan.LoanId.Data);
      PositionRow(intRow);
      PrepareSummaryGrid_Refresh();
      // Listeners of this grid are notified last, and they are passed sqlloan rather than the
      // card's table.
      if(EventHandler_RecordCreated != null) EventHandler_RecordCreated(sqlconn, sqlloan, null);
      }


    public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      if (sqltable.TableId != sqlloan.TableId) throw new ExtCore_Exception(null, SourceFile, "OnRecordDeleted", 151);
      if (sqltable == sqlloan) throw new ExtCore_Exception(null, SourceFile, "OnRecordDeleted", 153);
      // Listeners are notified before the row is removed, so sqlloan still holds the deleted
      // loan's values when they run.
      if(EventHandler_RecordDeleted != null) EventHandler_RecordDeleted(sqlconn, sqlloan, null);
      // Removes whichever row is current. OpenExisting made the opened loan's row current through
      // GetDataThruView before launching the card.
      sqlloan.RemoveCurrentDataRow();
      PrepareSummaryGrid_Refresh();
      }


    public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      bool AssignmentMade = false;
      // Only the same-instance case is rejected here. The sender is then cast straight to a loan
      // table.
      if (sqltable == sqlloan) throw new ExtCore_Exception(null, SourceFile, "OnRecordUpdated", 181);
      TrlCore_SqlTable_Loan sqlloanSource = (TrlCore_SqlTable_Loan)sqltable;
      // In developer mode, the grid's balance and the card's balance are logged before the copy
      // replaces the first with the second.
      if (context.global.Developer)
        {
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnRecordUpdated", SourceFile, 190) + "sqlloan.Balance.Data = " + sqlloan.Balance.Data.ToString());
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnRecordUpdated", SourceFile, 191) + "sqlloanSource.Balance.Data = " + sqlloanSource.Balance.Data.ToString());
       }
      sqlloan.CopySelectedIfDifferent(sqltable, false, ref AssignmentMade);
      sqlloan.Include.Data = true;




      // Names are refreshed from the copied election and committee IDs with AssignIfDifferent. The
      // committee name is read from whatever row FindRow leaves current in the global committee
      // table.
      sqlloan.sqlelection.ElectionName.AssignIfDifferent(context.global.sqlelection.GetElectionName(sqlloan.ElectionId.Data));
      context.global.sqldatabasePrimary.sqlcommittees.FindRow(sqlloan.CommitteeId.Data);
      sqlloan.sqlcommittee.CommitteeName.AssignIfDifferent(context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text);
      // Writes the copied values and names back into the current grid row, then the totals are
      // refreshed.
      sqlloan.SetData();
      PrepareSummaryGrid_Refresh();
      }




    /// <summary>
    /// Called from the Loan ID link column with the clicked view row and loan ID. GetDataThruView
    /// makes that row current in sqlloan, which the update and delete handlers rely on, and the
    /// card receives that data row as CallerDataRow.
    /// </summary>
    public void OpenExisting(int intRow, int intId)
      {

      sqlloan.GetDataThruView(intRow);
      TrlDesk_Card_Loan t = new TrlDesk_Card_Loan(context, panelformOwner);
         t.FormCardLender = FormCardLender;
      t.RecordID = intId;
      t.CallerDataRow = sqlloan.drow;
      t.sqltableCaller = TrlCore_SqlTable.GetReference_Static(context, sqlloan);
      t.sqllenderowner = (TrlCore_SqlTable_Lender)ExtCore_SqlTable.GetReference_Static(context, sqllenderowner);
      t.FormCardLender = FormCardLender;
      t.RegisterRecordDeleted(OnRecordDeleted);                 // Specify methods in this class to actiavte when an open form creates, updates, or deletes a row
      t.RegisterRecordUpdated(OnRecordUpdated);
      t.RegisterRecordCreated(OnRecordCreated);
      t.InsertInWindowList = true;
      t.PublishDelete = false;
      t.LaunchAsModalDialog();

      // The row height is recalculated for word wrap only when the loan was not deleted in the
      // card.
      if(!t.DeleteOccurred)
        {
        if (WordWrapActive) ResizeRow(intRow);
        }
      t.FreeResources();
      }



      /// <summary>
      /// Must run once after construction, because PrepareTable throws if sqlloan already exists.
      /// Columns are created in display order.
      /// </summary>
      public void Prepare()
         {
         PrepareTable();
         SetDataSource(sqlloan);
         CaptionText = "Loans";
         DeleteAllColumns();
         CreateIncludeColumn();
         CreateLinkColumn(sqlloan.LoanId, "Loan ID", 50, OpenExisting);
         CreateTextBoxColumn_Date(sqlloan.Date, "Date");
         // The committee column appears only when the database reports multiple internal
         // committees.
         if(sqlloan.sqldatabase.MultipleInternalCommittees) CreateTextBoxColumn(sqlloan.sqlcommittee.CommitteeName, "Committee", 180);
         CreateTextBoxColumn_Format2(sqlloan.Amount, "Loan Amount", 80);
         // Each ActivateSummary_Total call follows a money column and adds a total for the column
         // just created.
         ActivateSummary_Total();
         Freeze();
         CreateTextBoxColumn(sqlloan.sqlelection.ElectionName, "Election", 100);
         CreateTextBoxColumn(sqlloan.Description, "Description", 95);

         CreateTextBoxColumn_Format2(sqlloan.PrincipalPaid, "Principal Paid", 80);
         ActivateSummary_Total();
         CreateTextBoxColumn_Format2(sqlloan.PrincipalForgiven, "Principal Forgiven", 80);
         ActivateSummary_Total();
         CreateTextBoxColumn_Format2(sqlloan.InterestPaid, "Interest Paid", 80);
         ActivateSummary_Total();
         CreateTextBoxColumn_Format2(sqlloan.Balance, "Balance", 80);
         ActivateSummary_Total();

         CreateCheckBoxColumn(sqlloan.Deposited, "Depos- ited", 50);
         CreateTextBoxColumn_Date(sqlloan.DepositDate, "Deposit Date");

         CreateTextBoxColumn(sqlloan.MemoText, "Memo Text", 120);
         CreateCheckBoxColumn(sqlloan.FECMemoFlag, "FEC Memo", 50);

         // The width is set after all columns exist so that it covers all of them.
         Width = GetCompletelyVisibleWidth();
         PrepareSummaryGrid();
         PrepareHandlers();

         // New is disabled without a lender or with LenderId 0, matching the guard in
         // ActionRefresh.
         if(sqllenderowner == null) toolstripbuttonNew.Enabled = false;
         else
            {
            if (sqllenderowner.LenderId.Data == 0)
               {
               toolstripbuttonNew.Enabled = false;
               }
            }
         }


      /// <summary>
      /// Returns the name of the first loaded election whose ElectionId equals intStatus, or an
      /// empty string if none match. For example, intStatus 3 returns the name of the first row
      /// whose ElectionId is 3. Each GetData call moves the current row of sqlelection.
      /// </summary>
      public string Prepare_Elections(int intStatus)
         {
         string strResult = "";

         for (int c = 0; c < sqlelection.dtable.Rows.Count; c++)
            {
            sqlelection.GetData(c);
            if (sqlelection.ElectionId.Data == intStatus)
               {
               strResult = sqlelection.ElectionName.Text;
               break;
               }
            }
         return strResult;
         }


      public void PrepareTable()
      {
      // Rejects a second call, which would replace the table the grid is bound to.
      if(sqlloan != null) throw new ExtCore_Exception("redundant Prepare Table request", SourceFile, "PrepareTable", 354);
      sqlloan= new TrlCore_SqlTable_Loan(context);

      // The outer joins supply the committee and election name columns selected at the end of this
      // method.
      sqlloan.JoinOuter_Committee();
      sqlloan.JoinOuter_Election();
      sqlloan.SelectColumn(sqlloan.Include);
      sqlloan.SelectColumn(sqlloan.Date);

      sqlloan.SelectColumn(sqlloan.DepositAccountId);
      sqlloan.SelectColumn(sqlloan.ElectionId);
      sqlloan.SelectColumn(sqlloan.CommitteeId);
      sqlloan.SelectColumn(sqlloan.AccountFecTypeId);

      sqlloan.SelectColumn(sqlloan.LoanId);
      sqlloan.SelectColumn(sqlloan.Balance);
      sqlloan.SelectColumn(sqlloan.Amount);
      sqlloan.SelectColumn(sqlloan.InterestPaid);
      sqlloan.SelectColumn(sqlloan.PrincipalForgiven);
      sqlloan.SelectColumn(sqlloan.PrincipalPaid);
      sqlloan.SelectColumn(sqlloan.Description);
      sqlloan.SelectColumn(sqlloan.Deposited);
      sqlloan.SelectColumn(sqlloan.DepositDate);
      sqlloan.SelectColumn(sqlloan.CheckNumber);
      sqlloan.SelectColumn(sqlloan.DateDue);
      sqlloan.SelectColumn(sqlloan.InterestRate);
      sqlloan.SelectColumn(sqlloan.BankLoan);
      sqlloan.SelectColumn(sqlloan.Guarantors);
      sqlloan.SelectColumn(sqlloan.MemoText);
      sqlloan.SelectColumn(sqlloan.FECMemoFlag);
      sqlloan.SelectColumn(sqlloan.sqlcommittee.CommitteeName);
      sqlloan.SelectColumn(sqlloan.sqlelection.ElectionName);
      // The data table is created after all SelectColumn calls, so every column must be selected
      // before this point.
      sqlloan.CreateDataTable();
      sqlloan.SetOwner(panelformOwner);
      }





    }
    }
