/*
 * Shows the guarantors of one loan in a grid tied to a loan card, and keeps it in step with the
 * guarantee cards opened from it. Prepare creates the guarantee table joined to voters, passes it
 * to Prepare_Format, then sets the caption, summary grid and handlers. Prepare_SystemSelect and
 * Prepare_SystemFormat override base hooks that list the selected columns and build the grid
 * columns. ActionNew and OpenExisting stop while the owning loan card has unsaved changes.
 * Otherwise they open a modal guarantee card whose callbacks copy data into the shared
 * sqlloanguarantor table and refresh totals.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
   {
    public class TrlDesk_DataGridUnit_LoanGuarantor : TrlDesk_DataGridUnit
       {

    private const string SourceFile = "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_LoanGuarantor.CS";

    public TrlDesk_Card_Loan_Guarantee_NewLogic CardLoanGuarantors;

    /// <summary>
    /// The owning loan card. New and OpenExisting check it for unsaved changes, and the create and
    /// update handlers read the guarantor names from it.
    /// </summary>
    public TrlDesk_Card_Loan CardLoan;


    public TrlCore_SqlTable_Loan sqlloanowner;           // Defines the parent, the loan with which we're associated

    public TrlCore_SqlTable_Lender sqllenderowner;           // This may be used by underlying forms which maintain the chosen ancestors

    /// <summary>
    /// Created once by Prepare_CreateTable and shared with the loader dialog and the record
    /// handlers.
    /// </summary>
    public TrlCore_SqlTable_LoanGuarantee sqlloanguarantor;
 

    public TrlDesk_DataGridUnit_LoanGuarantor(TrlCore_Context context) : base(context)
           {
      ShowToolStrip = true;
      ShowNewButton = true;
      ShowRefreshButton = true;
      ShowSortFilterFormatButtons = true;
      ShowIncludeColumn = true;
      AllowExport = context.global.AllowExport;
      ShowSummary = true;
      AllowFormatSave = true;
      AllowFormatDefault = true;
      MultiSelect = true;
      PrepareBase();
           }




    public override void ActionNew()            // Used when the "New" toolstrip button is pressed for this table
      {
      // A guarantee needs a saved loan, so pending edits on the loan card stop the action with a
      // message.
      if (CardLoan.IsUpdated())
         {
         ExtDesk_Util.DisplayError(this, "Please save this loan before creating a guarantor.");
         return;
         }
      // A RecordID of 0 requests a new guarantee. The card is built with the loan card, and the
      // three callbacks bring its saved changes back into this grid.
      TrlDesk_Card_Loan_Guarantee_NewLogic t = new TrlDesk_Card_Loan_Guarantee_NewLogic(context, CardLoan);
      t.RecordID = 0;
      t.sqlloanowner = sqlloanowner;
      t.RegisterRecordCreated(OnRecordCreated);
      t.RegisterRecordUpdated(OnRecordUpdated);
      t.RegisterRecordDeleted(OnRecordDeleted);
      t.Prepare();
      t.LaunchAsModalDialog();
      t.FreeResources();
      }

    public override void ActionRefresh()        // Used when the "Load" toolstrip button is pressed for this table
      {
      // LoanId 0 means the parent loan has no ID yet, so nothing is loaded.
      if (sqlloanowner.LoanId.Data == 0) return;
      sqlloanguarantor.SqlClear();
      sqlloanguarantor.VerifyColumnsInSyncWithDescriptors();
      sqlloanguarantor.SelectRebuild();
      TrlDesk_Compact_LoadLoanGuarantors t = new TrlDesk_Compact_LoadLoanGuarantors(context, this);
      t.LoanID = sqlloanowner.LoanId.Data;
      t.sqlloanguarantors = sqlloanguarantor;
      t.LaunchAsModalDialog();
      t.FreeResources();
      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      // The caption is set again after loading so the count it shows reflects the new rows.
      SetCaptionWithCount("Loan Guarantors");
      }

    public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      bool AssignmentMade = false;
      // Only the grid's own instance is rejected. Any other table is copied into the freshly
      // initialized row buffer.
      if (sqltable == sqlloanguarantor) throw new ExtCore_Exception(null, SourceFile, "OnRecordCreated", 97);
      sqlloanguarantor.SqlInitialize();

      sqlloanguarantor.CopySelectedIfDifferent(sqltable, false, ref AssignmentMade);
      // The voter names shown in the row come from the loan card's guarantor name fields, not from
      // the copied table.
      sqlloanguarantor.sqlvoter.FirstName.Text = CardLoan.StrLoanGuarantorFirstName;
      sqlloanguarantor.sqlvoter.LastName.Text = CardLoan.StrLoanGuarantorLastName;
      sqlloanguarantor.Include.Data = true;
      sqlloanguarantor.CreateDataRow();
      // The new row is found through the view by LoanGuaranteeId, then the grid is positioned on
      // it.
      int intRow = sqlloanguarantor.FindRowThruView(sqlloanguarantor.LoanGuaranteeId.Data);
      PositionRow(intRow);
      PrepareSummaryGrid_Refresh();
      if (EventHandler_RecordCreated != null) EventHandler_RecordCreated(sqlconn, sqlloanguarantor, null);
      }


    public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      if (sqltable == sqlloanguarantor) throw new ExtCore_Exception(null, SourceFile, "OnRecordDeleted", 121);
      // Removes the current row of sqlloanguarantor and refreshes totals before notifying
      // listeners.
      sqlloanguarantor.RemoveCurrentDataRow();
      PrepareSummaryGrid_Refresh();
      if (EventHandler_RecordDeleted != null) EventHandler_RecordDeleted(sqlconn, sqlloanguarantor, null);
      }


    public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
      {
      bool AssignmentMade = false;
      if (sqltable == sqlloanguarantor) throw new ExtCore_Exception(null, SourceFile, "OnRecordUpdated", 135);

      // Here the copy passes true as its second argument, where the create handler passes false.
      sqlloanguarantor.CopySelectedIfDifferent(sqltable, true, ref AssignmentMade);
      sqlloanguarantor.sqlvoter.FirstName.Text = CardLoan.StrLoanGuarantorFirstName;
      sqlloanguarantor.sqlvoter.LastName.Text = CardLoan.StrLoanGuarantorLastName;
      // Stores the copied values and the card's names into the current grid row before the totals
      // are refreshed.
      sqlloanguarantor.SetData();


      PrepareSummaryGrid_Refresh();
      if (EventHandler_RecordUpdated != null) EventHandler_RecordUpdated(sqlconn, sqlloanguarantor, null);
      }




    /// <summary>
    /// Called from the ID link column. It reopens a guarantee by its ID under the same unsaved-loan
    /// check as ActionNew.
    /// </summary>
    public void OpenExisting(int intRow, int intId)
      {
      if (CardLoan.IsUpdated())
         {
         ExtDesk_Util.DisplayError(this, "Please save this loan before creating a guarantor.");
         return;
         }
      TrlDesk_Card_Loan_Guarantee_NewLogic t = new TrlDesk_Card_Loan_Guarantee_NewLogic(context, CardLoan);
      t.RecordID = intId;
      t.sqlloanowner = sqlloanowner;
      t.RegisterRecordCreated(OnRecordCreated);
      t.RegisterRecordUpdated(OnRecordUpdated);
      t.RegisterRecordDeleted(OnRecordDeleted);
      t.Prepare();
      t.LaunchAsModalDialog();
      t.FreeResources();
      }




   /// <summary>
   /// Must run once, because Prepare_CreateTable throws when the table already exists.
   /// </summary>
   public void Prepare()
      {
      Prepare_CreateTable();
      Prepare_Format(sqlloanguarantor);
      SetCaptionWithCount("Loan Guarantors");
      PrepareSummaryGrid();
      PrepareHandlers();
      }


   public override ExtCore_SqlTable Prepare_CreateTable()
      {
      if (sqlloanguarantor !=  null) throw new ExtCore_Exception("redundant Prepare Table request", SourceFile, "Prepare_CreateTable", 191);
      sqlloanguarantor = new TrlCore_SqlTable_LoanGuarantee(context);

      // The voter join supplies the first and last name columns used in the select list and the
      // grid.
      sqlloanguarantor.Join_Voter();
      sqlloanguarantor.SetOwner(panelformOwner);

      return sqlloanguarantor;
      }

   public override void Prepare_SystemFormat()
      {
        DeleteAllColumns();

         CreateIncludeColumn();
         // The ID link reopens a guarantee through OpenExisting. Each money column below is
         // followed by ActivateSummary_Total, which adds a total for it.
         CreateLinkColumn(sqlloanguarantor.LoanGuaranteeId, "ID", 75, OpenExisting);
         // The column title is built from the global VoterTitle setting.
         CreateTextBoxColumn(sqlloanguarantor.VoterId, context.global.VoterTitle + " ID", 75);
         CreateTextBoxColumn(sqlloanguarantor.sqlvoter.FirstName, "First Name", 150);
         CreateTextBoxColumn(sqlloanguarantor.sqlvoter.LastName, "Last Name", 150);
         CreateTextBoxColumn_Format2(sqlloanguarantor.Amount, "Amount", 90);
         ActivateSummary_Total();
         CreateTextBoxColumn_Format2(sqlloanguarantor.LoanPercentage, "% of Loan", 90);
         ActivateSummary_Total();
       }


   public override void Prepare_SystemSelect()
      {

      sqlloanguarantor.SelectColumn(sqlloanguarantor.Include);
        
      // LoanId is selected for the table but is not shown as a grid column.
      sqlloanguarantor.SelectColumn(sqlloanguarantor.LoanId);

      sqlloanguarantor.SelectColumn(sqlloanguarantor.LoanGuaranteeId);
      sqlloanguarantor.SelectColumn(sqlloanguarantor.VoterId);
      sqlloanguarantor.SelectColumn(sqlloanguarantor.Amount);
      sqlloanguarantor.SelectColumn(sqlloanguarantor.LoanPercentage);
      sqlloanguarantor.SelectColumn(sqlloanguarantor.sqlvoter.FirstName);
      sqlloanguarantor.SelectColumn(sqlloanguarantor.sqlvoter.LastName);
      }

}
}
