using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_DataGridUnit_Expenditure : TrlDesk_DataGridUnit
    {
    public TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure;
    public TrlCore.TrlCore_SqlTable_Payee sqlpayeeowner;

    public TrlDesk_DataGridUnit_Expenditure(TrlCore_Context context) : base(context)
      {
      this.AllowFormatSave = true;
      this.AllowFormatDefault = true;
      this.ShowToolStrip = true;
      this.ShowNewButton = false;
      this.ShowRefreshButton = true;
      this.ShowSortFilterFormatButtons = true;
      this.ShowIncludeColumn = true;
      this.AllowExport = context.global.AllowExport;

      ShowSummary = true;
      MultiSelect = true;

      PrepareBase();
      }

    public override void ActionRefresh()
      {
      sqlexpenditure.SqlClear();

      ExtDesk_Compact_LoadTable loadform = new ExtDesk_Compact_LoadTable(context, null);
      loadform.Text = "Load expenditures";
      loadform.sqltable = sqlexpenditure;

      sqlexpenditure.AltWhere(sqlexpenditure.sqlinvoice.PayeeId, @"=", sqlpayeeowner.PayeeId.Data);
      sqlexpenditure.SetOrder(sqlexpenditure.ExpenditureDate, sqlexpenditure.ExpenditureId);
      loadform.LaunchAsModalDialog();
      loadform.FreeResources();

      SetAutoSizeRowsAsAppropriate();
      PrepareSummaryGrid_Refresh();
      SetCaptionText(@"Payments [" + sqlexpenditure.dtable.Rows.Count + @" records found]");
      }

    public void OnRecordDeleted(ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_SqlTable sqltableAddedParm)
      {
      if (sqltable.TableId != sqlexpenditure.TableId)
        throw new ExtCore_Exception();

      if (sqltable==sqlexpenditure)
        throw new ExtCore_Exception();

      if (EventHandler_RecordDeleted!=null)
        EventHandler_RecordDeleted(sqlconn, sqlexpenditure, null);

      sqlexpenditure.RemoveCurrentDataRow();
      PrepareSummaryGrid_Refresh();
      }

    public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_SqlTable sqltableAddedParm)
      {
      bool include = false;
      if (sqltable==sqlexpenditure)
        throw new ExtCore_Exception();

      TrlCore_SqlTable_Expenditure sqlexpenditurenew = (TrlCore_SqlTable_Expenditure)sqltable;

      sqlexpenditure.CopySelectedIfDifferent(sqltable, true, ref include);
      sqlexpenditure.SetData();
      PrepareSummaryGrid_Refresh();

      if (EventHandler_RecordUpdated!=null)
        EventHandler_RecordUpdated(sqlconn, sqlexpenditure, null);
      }

    public void OpenExisting(int intRow, int intId)
      {
      TrlDesk_Card_InvoicePayment cardcontentexpenditure = new TrlDesk_Card_InvoicePayment(context, panelformOwner);
      cardcontentexpenditure.RecordID = intId;
      cardcontentexpenditure.sqlpayeeowner = this.sqlpayeeowner;
      cardcontentexpenditure.sqlinvoiceowner = this.sqlexpenditure.sqlinvoice;
      cardcontentexpenditure.LaunchAsModalDialog();
      cardcontentexpenditure.FreeResources();
      }

    public void Prepare()
      {
      Prepare_CreateTable();
      Prepare_Format(sqlexpenditure);
      PrepareSummaryGrid();
      PrepareHandlers();
      }
    
    public override ExtCore_SqlTable Prepare_CreateTable()
      {
      if (sqlexpenditure!=null)
        throw new ExtCore_Exception(@"redundant Prepare Table request");

      sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
      sqlexpenditure.Join_Account();
      sqlexpenditure.Join_MemoPayee();
      sqlexpenditure.JoinOuter_PaymentMethod();
      sqlexpenditure.Join_Invoice();
      sqlexpenditure.sqlinvoice.JoinOuter_Election();
      sqlexpenditure.sqlinvoice.JoinOuter_Event();
      sqlexpenditure.SetOwner(panelformOwner);
      return sqlexpenditure;
      }
    
    public override void Prepare_SystemFormat()
      {
      DeleteAllColumns();
      CreateIncludeColumn();
      CreateLinkColumn(sqlexpenditure.ExpenditureId, @"Payment ID", 50, new ExtCore_Delegate_OpenExisting(OpenExisting));
      CreateTextBoxColumn_Date(sqlexpenditure.ExpenditureDate, @"Payment Date");

      CreateTextBoxColumn_Format2(sqlexpenditure.NonMemoAmount, @"Payment Amount", 70);
      ActivateSummary_Total();

      CreateTextBoxColumn(sqlexpenditure.sqlpaymentmethod.Description, @"Payment Method", 65);
      CreateTextBoxColumn(sqlexpenditure.CheckNumber, @"Check Number", 60);
      CreateCheckBoxColumn(sqlexpenditure.FECMemoFlag, @"FEC Memo", 50);

      CreateTextBoxColumn_Format2(sqlexpenditure.MemoAmount, @"Memo Amount", 70);
      ActivateSummary_Total();

      Freeze();

      CreateTextBoxColumn(sqlexpenditure.Description, @"Description", 200);
      CreateTextBoxColumn(sqlexpenditure.FECMemoPayee, @"Memo Payee Name", 200);
      }
    
    public override void Prepare_SystemSelect()
      {
      sqlexpenditure.SelectColumn(sqlexpenditure.Include);
      sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureId);
      sqlexpenditure.SelectColumn(sqlexpenditure.ExpenditureDate);
      sqlexpenditure.SelectColumn(sqlexpenditure.Amount);
      sqlexpenditure.SelectColumn(sqlexpenditure.CashAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.ChargeAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.MemoAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.NonMemoAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.PaymentMethodTypeId);
      sqlexpenditure.SelectColumn(sqlexpenditure.CheckNumber);
      sqlexpenditure.SelectColumn(sqlexpenditure.Description);
      sqlexpenditure.SelectColumn(sqlexpenditure.InvoiceId);
      sqlexpenditure.SelectColumn(sqlexpenditure.PayeeId);
      sqlexpenditure.SelectColumn(sqlexpenditure.FECMemoFlag);
      sqlexpenditure.SelectColumn(sqlexpenditure.FECMemoPayee);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.InvoiceId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.InvoiceDate);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.OriginalAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureRefunds);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.FinalAmount);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.MemoExpenditures);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.CashExpenditures);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Balance);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Description);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ElectionId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlelection.ElectionName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.EventId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.Paid);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.PayeeId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.ReturnedCheck);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlevent.EventId);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlinvoice.sqlevent.EventName);
      sqlexpenditure.SelectColumn(sqlexpenditure.sqlpaymentmethod.Description);
      }

    public void SetCaption()
      {
      SetCaptionWithCount(@"Expenditures");
      }
    }
  }
