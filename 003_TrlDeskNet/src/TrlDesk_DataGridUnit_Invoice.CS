using System;

// finance namespaces
using ExtCore;
using ExtDeskNet;
using TrlCore;

using System.Windows.Forms;
using System.Reflection;

namespace TrlDeskNet
{
    // *********************** TrlDesk_DataGridUnit_Invoice

    public class TrlDesk_DataGridUnit_Invoice : TrlDesk_DataGridUnit
    {
        public TrlCore_SqlTable_Invoice sqlinvoice;
        public TrlCore_SqlTable_Payee sqlpayeeowner;

        public TrlDesk_DataGridUnit_Invoice
		(// arguments
		TrlCore_Context context
		) : base(context)
        {
            // set boolean controls

            AllowFormatSave = true;
            AllowFormatDefault = true;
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

        // ActionNew

        public override void ActionNew()
        {
            // create a card
            TrlDesk_Card_Invoice card = new TrlDesk_Card_Invoice(context,panelformOwner);

            // set the request to create
            card.RecordID = 0;

            // this always do 
            card.sqlpayeeowner = sqlpayeeowner;

            // for anything accepting a NEW invoice, set the caller requirements
            card.sqlinvoicecaller = (TrlCore_SqlTable_Invoice)ExtCore_SqlTable.GetReference_Static(context, sqlinvoice);

            // set reference
            card.sqlpayeeowner = (TrlCore_SqlTable_Payee)ExtCore_SqlTable.GetReference_Static(context, sqlpayeeowner);

            // store the datagridunitinvoice so we can refresh when we return
            card.Datagridunitinvoice = this;

            // re-handle the NEW working Callbacks to invoke within this instance
            card.RegisterRecordDeleted(OnRecordDeleted);
            card.RegisterRecordUpdated(OnRecordUpdated);
            card.RegisterRecordCreated(OnRecordCreated);

            // prepare
            card.Prepare();

            // related to re-opening existing, otherwise the exist/new may not be accurate
            card.InsertInWindowList = true;

            // then display it for the user
            card.LaunchAsModalDialog();

            // this card is responsible for clean-up
            card.FreeResources();
        }


        // ActionRefresh
        public override void ActionRefresh()
        {
            // if the user has not selected a payee, OR if no payees are in fact found, then skip the refresh
            // if no payee is selected, then the create new request is disabled (red toolstrip)
            if (sqlpayeeowner.PayeeId.Data == 0)
                return;

            // refresh data
            sqlinvoice.SqlClear();

            // show errors for missing because attempt to select already selected columns is a logic error
            sqlinvoice.VerifyColumnsInSyncWithDescriptors();
            sqlinvoice.SelectRebuild();
            sqlinvoice.VerifyColumnsInSyncWithDescriptors();

            // if here there is at least one payee or one expense in the database
            TrlDesk_Compact_LoadInvoices dialog = new TrlDesk_Compact_LoadInvoices(context, this);

            dialog.PayeeId = sqlpayeeowner.PayeeId.Data;

            dialog.sqlinvoice = sqlinvoice;

            dialog.LaunchAsModalDialog();


            dialog.FreeResources();

            // now reset the rows to the auto-sized height
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaptionText("Invoices [" + sqlinvoice.dtable.Rows.Count.ToString() + " records found]");
        }

        // event handlers

        // OnCreate

        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            Boolean bDiff = false;
            int intIndex;

            if (sqltable.TableId != sqlinvoice.TableId)
                throw new ExtCore_Exception();

            // this may be cause NEW conflict caller
            if (sqltable == sqlinvoice)
                throw new ExtCore_Exception();

            // cast new values
            TrlCore_SqlTable_Invoice sqlinvoiceNew = (TrlCore_SqlTable_Invoice)sqltable;

            // initialize table to zeros/blanks reset requestbits

            sqlinvoice.SqlInitialize();

            // copy new values
            sqlinvoice.CopySelectedIfDifferent(sqltable, true, false, ref bDiff);

            // set election name

            sqlinvoice.sqlelection.ElectionName.AssignIfDifferent(context.global.
                    sqlelection.GetElectionName(sqlinvoice.ElectionId.Data));

            // set event name
            context.global.GetEvents(sqlconn);

            sqlinvoice.sqlevent.EventName.AssignIfDifferent(context.global.
                   sqlevent.GetEventName(sqlinvoice.EventId.Data));

            sqlinvoice.Include.Data = true;

            // index instead of file at end
            intIndex = sqlinvoice.CreateDataRow_DateSequence();

            // position representation
            PositionRow(intIndex);

            // refresh
            PrepareSummaryGrid_Refresh();

            // set the caption
            SetCaption();

            // finally invoke next-level event handlers

            if (EventHandler_RecordCreated != null)
                EventHandler_RecordCreated(sqlconn, sqlinvoice, null);

        }

        // OnDelete

        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            if (sqltable.TableId != sqlinvoice.TableId)
                throw new ExtCore_Exception();

            // this may be cause NEW conflict caller
            if (sqltable == sqlinvoice)
                throw new ExtCore_Exception();

            // first pass thru client events
            if (EventHandler_RecordDeleted != null)
                EventHandler_RecordDeleted(sqlconn, sqlinvoice, null);

            // user view
            sqlinvoice.RemoveCurrentDataRow();

            PrepareSummaryGrid_Refresh();

            SetCaption();
        }

        // OnUpdate

        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            Boolean bDiff = false;

            // this may be cause NEW conflict caller
            if (sqltable == sqlinvoice)
                throw new ExtCore_Exception();

            // cast new values
            TrlCore_SqlTable_Invoice sqlinvoiceNew = (TrlCore_SqlTable_Invoice)sqltable;

            // copy new values but do NOT copy calculated
            // (which would have no interest to datagrid and would cause error condition)
            sqlinvoice.CopySelectedIfDifferent(sqltable, true, true, ref bDiff);

            // set election name

            sqlinvoice.sqlelection.ElectionName.AssignIfDifferent(context.global.
                    sqlelection.GetElectionName(sqlinvoice.ElectionId.Data));

            // set event name

            context.global.GetEvents(sqlconn);

            sqlinvoice.sqlevent.EventName.AssignIfDifferent(context.global.
                   sqlevent.GetEventName(sqlinvoice.EventId.Data));

            // but write calculated values to data row so as to update summary
            sqlinvoice.SetData();

            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordUpdated != null)
                EventHandler_RecordUpdated(sqlconn, sqlinvoice, null);

        }

        // OpenExisting

        public void OpenExisting(int intRow, int intId)
        {

            // do not assume that any previous control has the current row

            sqlinvoice.GetDataThruView(intRow);

            // create a card
            TrlDesk_Card_Invoice card = new TrlDesk_Card_Invoice(context,panelformOwner);

            card.RecordID = intId;

            card.CallerDataRow = sqlinvoice.drow;

            // for anything accepting a changed invoice, set the caller requirements
            card.sqltableCaller = ExtCore_SqlTable.GetReference_Static(context, sqlinvoice);

            // set reference
            card.sqlpayeeowner = (TrlCore_SqlTable_Payee)ExtCore_SqlTable.GetReference_Static(context, sqlpayeeowner);

            // register the callbacks with the card

            card.RegisterRecordDeleted(OnRecordDeleted);
            card.RegisterRecordUpdated(OnRecordUpdated);
            card.RegisterRecordCreated(OnRecordCreated);

            // related to re-opening existing, otherwise the exist/new may not be accurate
            card.InsertInWindowList = true;

            // then display it for the user
            card.LaunchAsModalDialog();

            // now resize the row appropriately - change now reflected
            if (WordWrapActive)
                ResizeRow(intRow);

            // this card is responsible for clean-up
            card.FreeResources();
        }

        //    ******************** prepare

        public void Prepare()
        {
            Prepare_CreateTable();

            // this is where major pre/post prepare operations are covered
            Prepare_Format(sqlinvoice);

            // ALSO show summary line
            PrepareSummaryGrid();

            PrepareHandlers();

            // if missing payee or zero expenses, then disable ability to create new
            // will cause the grid line to turn red
            if (sqlpayeeowner == null)
                // do not create new expense type if no payees yet
                toolstripbuttonNew.Enabled = false;
            else
            {
                // with payee, but he may still not have any
                if (sqlpayeeowner.PayeeId.Data == 0)
                    toolstripbuttonNew.Enabled = false;
            }
        }

        // prepare SQL objects

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // BUG EXT-963
            if (sqlinvoice != null)
                throw new ExtCore_Exception("redundant Prepare Table request");

            // allocate
            sqlinvoice = new TrlCore_SqlTable_Invoice(context);

            sqlinvoice.JoinOuter_Election();
            sqlinvoice.JoinOuter_Event();

            // store our datagridunit instance so we can enable/disable it at need
            sqlinvoice.datagridunitInvoice = this;

            // SET THE OWNER OF THE TABLE OBJ TO OUR FORM

            sqlinvoice.SetOwner(panelformOwner);

            return sqlinvoice;
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqlinvoice.InvoiceId,"Invoice ID",50, OpenExisting);
            CreateTextBoxColumn_Date(sqlinvoice.InvoiceDate, "Invoice Date");
            CreateTextBoxColumn_Format2(sqlinvoice.OriginalAmount,"Invoice Amount", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlinvoice.Deductions,"Deductions", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlinvoice.FinalAmount,"Adjusted Amount", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlinvoice.NonMemoExpenditures,"Payments", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlinvoice.ExpenditureRefunds,"Refunds", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlinvoice.Balance,"Open Balance", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            Freeze();

            CreateTextBoxColumn_Format2(sqlinvoice.MemoExpenditures,"Memo Amounts", 70);
            // show a summary row at the bottom
            ActivateSummary_Total();

            if (sqlpayeeowner.CreditCard.Data)
            {
                CreateTextBoxColumn_Format2(sqlinvoice.CreditCardDetailExp, "Credit Card Detail", 70);
                // show a summary row at the bottom
                ActivateSummary_Total();
            }

            CreateTextBoxColumn(sqlinvoice.sqlelection.ElectionName, "Election", 100);

            CreateTextBoxColumn(sqlinvoice.sqlevent.EventName, "Event", 100);

            CreateTextBoxColumn(sqlinvoice.Description, "Description", 200);
        }

        public override void Prepare_SystemSelect()
        {
            sqlinvoice.SelectColumn(sqlinvoice.Include);

            sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
            sqlinvoice.SelectColumn(sqlinvoice.InvoiceDate);
            sqlinvoice.SelectColumn(sqlinvoice.OriginalAmount);
            sqlinvoice.SelectColumn(sqlinvoice.Deductions);
            sqlinvoice.SelectColumn(sqlinvoice.ExpenditureRefunds);
            sqlinvoice.SelectColumn(sqlinvoice.FinalAmount);
            sqlinvoice.SelectColumn(sqlinvoice.MemoExpenditures);
            sqlinvoice.SelectColumn(sqlinvoice.CreditCardDetailExp);
            sqlinvoice.SelectColumn(sqlinvoice.NonMemoExpenditures);
            sqlinvoice.SelectColumn(sqlinvoice.Balance);
            sqlinvoice.SelectColumn(sqlinvoice.Description);
            sqlinvoice.SelectColumn(sqlinvoice.ElectionId);
            sqlinvoice.SelectColumn(sqlinvoice.sqlelection.ElectionName);
            sqlinvoice.SelectColumn(sqlinvoice.EventId);
            sqlinvoice.SelectColumn(sqlinvoice.sqlevent.EventId);
            sqlinvoice.SelectColumn(sqlinvoice.sqlevent.EventName);
        }

        // SetCaption

        public void SetCaption()
        {
            // create a caption

            SetCaptionWithCount("Invoices");
        }
    }
}
