/*
 * Shows deposit tickets in a grid, joined to their bank account and committee, and lets the user
 * open a new deposit card, print the grid, or run two developer-only consistency exports. The
 * constructor builds the joined deposit table and hands it to the base list as sqltable. The
 * SetSqlSelect and SetHeading overrides pick and lay out columns from that same object, and
 * ActionPrint prints from it too. A separate account table is loaded once at construction. Its
 * only use here is to check that at least one bank account exists before a new deposit card can be
 * opened.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>
  /// List panel over deposit records; it keeps two tables, a joined deposit table for the grid and
  /// an account table for the new-deposit check.
  /// </summary>
  public class TrlDesk_List_Deposit:TrlDesk_Panel_List
  {
            //**************************************************************
            // data members
            //**************************************************************

            //**************************************************************
            //    Construcor
            //**************************************************************
            private TrlCore_SqlTable_Account sqlaccount { get; set; }
            /// <summary>
            /// Joined deposit table that is also assigned to the base sqltable; SetSqlSelect,
            /// SetHeading and ActionPrint all go through this one object, so its joins must be in
            /// place before those columns are referenced.
            /// </summary>
            private TrlCore_SqlTable_Deposit sqldeposit { get; set; }
            public TrlDesk_List_Deposit(TrlCore_Context context)
                : base(context)
            {
            // Loaded only here and never reloaded in this class, so the account count checked in
            // ActionOpenNew reflects the accounts that existed when the list was opened.
            sqlaccount = new TrlCore_SqlTable_Account(context, true);
            sqlaccount.SqlLoad();
            EnableMenuFile = true;
            EnableMenuFileInternal = true;
            ShowIncludeColumn = true;
            ShowNewButton = true;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            sqldeposit = new TrlCore_SqlTable_Deposit(context);
            // These joins are what make sqldeposit.sqlaccount and sqldeposit.sqlcommittee
            // available to SetSqlSelect and SetHeading.
            sqldeposit.JoinOuter_Account();
            sqldeposit.JoinOuter_Committee();
            sqltable = sqldeposit;
            // Set on the joined account table, whose AccountName is later created as a link column
            // in SetHeading.
            sqldeposit.sqlaccount.LinksEnabled = true;

            TreeNodeImage = ExtDesk_Icon.bank_incoming16;
            LaunchTitle = "Deposit List";
            LaunchProgressMessage = "Preparing deposit list...";

            }
            //**************************************************************
            //    Launch
            //**************************************************************
            public static void Launch(object sender, EventArgs eventargs)
            {
            // sender must be an ExtDesk_Form: it supplies the context and becomes formCreator, and
            // the cast below throws InvalidCastException for any other sender type.
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_Deposit newform = new TrlDesk_List_Deposit(context);

            // return information
            newform.formCreator = (ExtDesk_Form)sender;
            newform.LaunchAsMDIForm(true);
            }
            //**************************************************************
            //    Action
            //**************************************************************
            public override void ActionOpenNew()
            {
            // The logon committee is fetched again before its AccountId is read; an AccountId of 0
            // means no default bank account, and no card is opened.
            context.global.GetLogonCommittee();
            if (context.global.sqlcommitteeLogon.AccountId.Data == 0)
            {
                MessageBox.Show("No default Bank Account has been set up in Committee.");
            }
            else
            {
                // Second guard, checked only after the committee has an account: if the account
                // table loaded at construction has no rows, the card is not opened either.
                if (!(sqlaccount.dtable.Rows.Count > 0))
                {
                    MessageBox.Show("Before creating a deposit ticket a bank account must be set up.");
                }
                else
                {
                    ExtDesk_Panel_Card newform = new TrlDesk_Card_Deposit(context, formContainer);
                    // RecordID 0 is what this list passes when opening the card for a new deposit.
                    newform.RecordID = 0;
                    newform.LaunchAsMDIForm();
                }

            }
            
            }
            public override void ActionPrint()
            {
            // Prints the grid's own table: the data grid report is bound to sqltable, which is the
            // joined deposit table, and is then shown in a preview card through
            // CallDialogDepending.
            ExtDesk_i_PrintEngine printengine = new ExtDesk_i_PrintEngine(context);
            TrlDesk_Rpts_DataGrid rpt;
            rpt = new TrlDesk_Rpts_DataGrid(context);
            rpt.sqltable = sqltable;
            printengine.AddPrintObjects(rpt);
            var card = new ExtDesk_Card_PrintPreview(context, formContainer, "Deposit List");
            card.ctlPrintPreview.Document = printengine;
            CallDialogDepending(card);
            }
            //**************************************************************
            //    Prepare a panel
            //**************************************************************
            protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            SetWindowTitle("Deposits List");
            }
            //**************************************************************
            //    Setup grid
            //**************************************************************
            public override void SetHeading()
            {
            // Columns are rebuilt from scratch on each call, so the order of the calls below is
            // the display order.
            DataGridUnit.DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqldeposit.DepositId, "ID", 40);
            CreateTextBoxColumn_Date(sqldeposit.DepositDate, "Date");
            // The committee column is added only when committees are shown, and its heading comes
            // from the configured committee label.
            if (context.global.ShowCommittee) CreateTextBoxColumn(sqldeposit.sqlcommittee.CommitteeName, context.global.GetCommitteeLabel(), 180);
            CreateTextBoxColumn_Format2(sqldeposit.Amount, "Amount", 80);
            // Each ActivateSummary_Total call sits right after an amount column: Amount here, then
            // the two contribution totals further down.
            ActivateSummary_Total();
            // FreezeColumn is called after Amount, so ID, Date, the optional committee column and
            // Amount all come before this point.
            FreezeColumn();
            CreateCheckBoxColumn(sqldeposit.Deposited, "Depos- ited", 45);
            CreateTextBoxColumn(sqldeposit.TransactionId, " Tran ID", 0);
            CreateTextBoxColumn(sqldeposit.sqlaccount.BankName, "Deposit Bank", 140);
            CreateLinkColumn(sqldeposit.sqlaccount.AccountName, "Deposit Account", 140);
            CreateTextBoxColumn_Format2(sqldeposit.ContributionTotalCreditCard, "Total Credit Card Contributions", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqldeposit.ContributionTotalOther, "Total Other Contributions", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn(sqldeposit.Comment, "Comment", 240);
            }
            //**************************************************************
            // Select Statement 
            //**************************************************************
            public override void SetSqlSelect()
            {
            // Selects every column SetHeading displays plus both AccountId values; the account and
            // committee columns exist only because of the joins set up in the constructor.
            SelectColumn(sqldeposit.Include);
            SelectColumn(sqldeposit.DepositId);
            SelectColumn(sqldeposit.DepositDate);
            SelectColumn(sqldeposit.Amount);
            SelectColumn(sqldeposit.Deposited);
            SelectColumn(sqldeposit.TransactionId);
            SelectColumn(sqldeposit.AccountId);
            SelectColumn(sqldeposit.ContributionTotalCreditCard);
            SelectColumn(sqldeposit.ContributionTotalOther);
            SelectColumn(sqldeposit.Comment);
            SelectColumn(sqldeposit.sqlaccount.AccountId);
            SelectColumn(sqldeposit.sqlaccount.BankName);
            SelectColumn(sqldeposit.sqlaccount.AccountName);
            SelectColumn(sqldeposit.sqlcommittee.CommitteeName);
            }
            //**************************************************************
            // Build menu pieces
            //**************************************************************
            public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
            {
            }
            public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
            {

            menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, OnClickPrintPreview);
            menufile.Add("Print...", "Print this data", ExtDesk_Icon.print16, OnClickPrint);
            menufile.CreateDivider();
            menufile.Add("Close", "Close this window", ExtDesk_Icon.close_window_16, OnClickClose);

            // The two consistency exports are added only for developers, under the internal file
            // submenu.
            if (context.global.Developer)
                {
                    menufileinternalsi.CreateDivider();
                    menufileinternalsi.Add("[Internal]Check Deposit and Transaction", OnClickDepositTransaction);
                    menufileinternalsi.Add("[Internal]Check Deposit in Sync", OnClickDepositContribution);
                }


            }
            //*****************************************************************                     
            // General Routines     
            //*****************************************************************                     
            public void OnClickDepositContribution(object sender, EventArgs evArgs)
            {

            // The header is written together with the first row, so strData stays empty only when
            // no deposit rows load; that empty case is the only one that shows the "Not out of
            // sync" message.
            String strData = "";
            bool First = true;
            decimal decTotalInKind;

            TrlDesk_Export_Utilities export = new TrlDesk_Export_Utilities(context);

            // A fresh local table shadows the sqldeposit field, so the transaction join and column
            // selection here are separate from the grid's own table.
            TrlCore_SqlTable_Deposit sqldeposit = new TrlCore_SqlTable_Deposit(context); // Need this
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context); // Need this
            sqldeposit.JoinOuter_Transaction();

            sqldeposit.SelectColumn(sqldeposit.sqltransaction.DepositAmount);
            sqldeposit.SelectColumn(sqldeposit.Amount);
            sqldeposit.SelectColumn(sqldeposit.DepositId);
            sqldeposit.SelectColumn(sqldeposit.TransactionId);
            sqldeposit.SqlLoad();
            for (int count = 0; count < sqldeposit.dtable.Rows.Count; count++) // There are no records when value = 0
            {
                if (First)
                {
                    strData += "Deposit ID";
                    strData += ",Transaction ID";
                    strData += ",Deposit Amount";
                    strData += ",Transaction Amount";
                    strData += ",Contribution Total Amount";
                    strData += ",Dep/Trans Sync";
                    strData += ",Dep/Contrb Sync";
                    strData += "\n";
                    First = false;
                }
                sqldeposit.GetData(count);

                strData += sqldeposit.DepositId.Data.ToString();
                strData += "," + sqldeposit.TransactionId.Data.ToString();
                strData += "," + sqldeposit.Amount.Data.ToString();
                strData += "," + sqldeposit.sqltransaction.DepositAmount.Data.ToString();
                // One sum query per deposit: the contribution filter is replaced on each pass with
                // that deposit's ID, and the Amount column is totalled for it.
                sqlcontribution.strWhere = sqlcontribution.DepositId.SqlColName + " = " + sqldeposit.DepositId.Data.ToString();
                decTotalInKind = sqlcontribution.GetSumDecimal(null, sqlcontribution.Amount.SqlColName);
                strData += "," + decTotalInKind.ToString();
                // Each row ends with two flags, deposit against transaction and deposit against
                // contribution total. Example: a deposit of 500 with a transaction of 500 and
                // contributions summing to 450 writes ",true,false". Every deposit is written,
                // whether or not it matches.
                if (sqldeposit.Amount.Data != sqldeposit.sqltransaction.DepositAmount.Data) strData += ",false";
                else strData += ",true";
                if (sqldeposit.Amount.Data != decTotalInKind) strData += ",false";
                else strData += ",true";
                strData += "\n";
            }
            // Launch5 receives the whole CSV text, header row included.
            if (strData != "") export.Launch5(strData);
            else MessageBox.Show("Not out of sync");
            }
            /// <summary>
            /// Same export pattern as OnClickDepositContribution, but it compares only the deposit
            /// amount with its transaction's deposit amount and writes a single Sync column per
            /// row.
            /// </summary>
            public void OnClickDepositTransaction(object sender, EventArgs evArgs)
            {

            String strData = "";
            bool First = true;

            TrlDesk_Export_Utilities export = new TrlDesk_Export_Utilities(context);

            TrlCore_SqlTable_Deposit sqldeposit = new TrlCore_SqlTable_Deposit(context); // Need this
            sqldeposit.JoinOuter_Transaction();

            sqldeposit.SelectColumn(sqldeposit.sqltransaction.DepositAmount);
            sqldeposit.SelectColumn(sqldeposit.Amount);
            sqldeposit.SelectColumn(sqldeposit.DepositId);
            sqldeposit.SelectColumn(sqldeposit.TransactionId);
            sqldeposit.SqlLoad();
            for (int count = 0; count < sqldeposit.dtable.Rows.Count; count++) // There are no records when value = 0
            {
                if (First)
                {
                    strData += "Deposit ID";
                    strData += ",Transaction ID";
                    strData += ",Deposit Amount";
                    strData += ",Transaction Amount";
                    strData += ",Sync";
                    strData += "\n";
                    First = false;
                }
                sqldeposit.GetData(count);

                strData += sqldeposit.DepositId.Data.ToString();
                strData += "," + sqldeposit.TransactionId.Data.ToString();
                strData += "," + sqldeposit.Amount.Data.ToString();
                strData += "," + sqldeposit.sqltransaction.DepositAmount.Data.ToString();
                // Example: a deposit of 250 against a transaction amount of 240 writes ",false";
                // equal amounts write ",true".
                if (sqldeposit.Amount.Data != sqldeposit.sqltransaction.DepositAmount.Data) strData += ",false";
                else strData += ",true";
                strData += "\n";
            }
            if (strData != "") export.Launch5(strData);
            else MessageBox.Show("Not out of sync");
            }


  }
}
