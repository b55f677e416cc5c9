/*
 * Lists disclosure reports with their committee, election, report type and the original report an
 * amendment points to. The user can create a new report, refresh the list, and delete a report
 * from either the file menu or a right-click menu. The constructor builds the joined table and
 * assigns it as sqltable. SetSqlSelect and SetHeading choose and lay out its columns, and a
 * registered handler turns the numeric validation level into a status word. Deleting is offered
 * only when the master committee's state text is not one of a few codes, checked separately in
 * PrepareMenu_File and ContextMenu_Part2; both menu paths end in OnClickDelete, which reads the
 * report ID from the grid's current row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_List_DisclosureReport:TrlDesk_Panel_List
  {

            //**************************************************************
            // Declarations
            //**************************************************************
            private TrlCore_SqlTable_DisclosureReport sqldisclosurereport { get; set; }

            //**************************************************************
            //    Constructor 
            //**************************************************************
            public TrlDesk_List_DisclosureReport(TrlCore_Context context)
                : base(context)
            {
            EnableMenuFile = true;
            AllowExport = context.global.AllowExport;
            // The table is assigned to sqltable before the joins are added, but it is the same
            // object, so the joins below still apply to the base list's queries.
            sqldisclosurereport = new TrlCore_SqlTable_DisclosureReport(context);
            sqltable = sqldisclosurereport;
            // These joins supply sqlelection, sqlcommittee, the nested sqldisclosurereport and
            // sqldisclosurereporttype that SetSqlSelect and SetHeading reference.
            sqldisclosurereport.Join_Election();
            sqldisclosurereport.Join_Committee();
            sqldisclosurereport.JoinOuter_DisclosureReport();
            sqldisclosurereport.JoinOuter_DisclosureReportType();

            TreeNodeImage = ExtDesk_Icon.balance16;
            LaunchTitle = "Disclosure Report List";
            LaunchProgressMessage = "Preparing disclosure report list...";
            }
            //**************************************************************
            //    Launch
            //**************************************************************
            public static void Launch(object sender, EventArgs eventargs)
            {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_DisclosureReport newform;
            newform = new TrlDesk_List_DisclosureReport(context);

            // return information
            newform.formCreator = (ExtDesk_Form)sender;

            // launch new form
            newform.LaunchAsMDIForm(true);

            }
            //**************************************************************
            //    Action
            //**************************************************************
            public override void ActionOpenNew()
            {
            TrlDesk_Card_Disclosure newform;

            // The report table builds the card from the master committee's state text; a null
            // result means there is no card to open, and nothing happens.
            newform = sqldisclosurereport.GetCardDisclosure(context.global.sqlcommitteeMaster.State.Text);
            if (newform == null) return;

            newform.LaunchAsMDIForm();
            }
            public override void ActionRefresh()
            {
            StandardRefresh();
            }
            //**************************************************************
            // Context Menu
            //**************************************************************
            public void ContextMenu_Part1(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell)
            {
            // The row index comes from the right-clicked cell. GetDataThruView loads that row's
            // fields, so DisclosureReportId holds the clicked report's ID before the menu is
            // built.
            int intRow = datagridviewcell.RowIndex;

            sqldisclosurereport.GetDataThruView(intRow);

            ContextMenu_Part2(contextmenustrip, datagridviewcell, intRow, sqldisclosurereport.DisclosureReportId.Data);
            }
            public void ContextMenu_Part2(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell, int intRow, int intId)
            {

            System.Windows.Forms.ImageList MyImageList = new System.Windows.Forms.ImageList();
            MyImageList.Images.Add(ExtDesk_Icon.import16);
            contextmenustrip.ImageList = MyImageList;  // must be set before createmenuitems

            // Delete Report is left out for state text PA, NC, N.C. and N.C; any other text,
            // including "PA.", gets the item followed by a divider.
            switch (context.global.sqlcommitteeMaster.State.Text)
            {
                case "PA":
                case "NC":
                case "N.C.":
                case "N.C":
                    break;
                default:
                    // intId is passed to the menu item, but OnClickDelete reads the ID from the
                    // grid's current row instead, which is why the right-click handler moves the
                    // grid position before building this menu.
                    contextmenustrip.CreateMenuItem("Delete Report", intId, OnClickDelete);
                    contextmenustrip.CreateDivider();
                    break;
                    
            }

            }
            //**************************************************************
            // Grid RightClick
            //**************************************************************
            public void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
            {
            ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            DataGridViewCell datagridviewcell;
            int intRow;
            int intCol;

            intRow = datagridviewcellmenustripneededeventargs.RowIndex;
            intCol = datagridviewcellmenustripneededeventargs.ColumnIndex;

            datagridviewcell = DataGridUnit.datagridview[intCol, intRow];

            // Moves the grid to the clicked cell before the menu is built, so that a Delete chosen
            // from this menu acts on the clicked row and not on a previously selected one.
            DataGridUnit.Position(intCol, intRow);

            ContextMenu_Part1(contextmenustrip, datagridviewcell);

            // A new menu is built and attached to the event args on every right-click, so its
            // items always match the clicked row.
            datagridviewcellmenustripneededeventargs.ContextMenuStrip = contextmenustrip;
            }

            //**************************************************************
            // Menu 
            //**************************************************************
            protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            SetWindowTitle(" Disclosure Report");
            }
            public override void PrepareGrid()
            {
            // Right-click handling is hooked up when the grid is prepared; without this line
            // OnCellContextMenuStripNeeded never runs, and deleting is possible only from the file
            // menu.
            PrepareGrid_RightClick();
            }
            public void PrepareGrid_RightClick()
            {
            DataGridUnit.CellContextMenuStripNeededEventHandler += OnCellContextMenuStripNeeded;
            }

            //**************************************************************
            //    Setup grid
            //**************************************************************
            public override void SetHeading()
            {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqldisclosurereport.DisclosureReportId, "ID", 30);
            CreateTextBoxColumn_Date(sqldisclosurereport.DateCreated, "Date Created");
            CreateTextBoxColumn(sqldisclosurereport.sqlcommittee.CommitteeName, "Committee Name", 150);
            CreateTextBoxColumn(sqldisclosurereport.sqldisclosurereporttype.ReportTypeName, "Report Type", 100);
            CreateTextBoxColumn(sqldisclosurereport.sqlelection.ElectionName, "Election", 100);
            CreateTextBoxColumn_Date(sqldisclosurereport.PeriodStartDate, "Period From");
            CreateTextBoxColumn_Date(sqldisclosurereport.PeriodEndDate, "Period To");
            CreateTextBoxColumn_Date(sqldisclosurereport.DateDue, "Date Due");

            // ErrorLevel goes through the date column helper, but the integer translator
            // registered on the next line turns its stored number into a status word using
            // SetHeading_ErrorLevel.
            CreateTextBoxColumn_Date(sqldisclosurereport.ErrorLevel, "Validation");
            DataGridUnit.RegisterTranslateIntegerHandler(SetHeading_ErrorLevel);
            CreateTextBoxColumn_Date(sqldisclosurereport.DateFiled, "Date Filed");
            CreateTextBoxColumn_Format0(sqldisclosurereport.AmendmentCount, "Number of Amend- ments", 50);
            CreateCheckBoxColumn(sqldisclosurereport.AmendedReport, "Amend -ment", 45);
            CreateTextBoxColumn(sqldisclosurereport.AmendmentNumber, "Amend -ment #", 40);
            // The Original ID and Original Date Created columns come from the nested report table
            // that the constructor's outer join adds.
            CreateLinkColumn(sqldisclosurereport.sqldisclosurereport.DisclosureReportId, "Original ID", 50);
            CreateTextBoxColumn_Date(sqldisclosurereport.sqldisclosurereport.DateCreated, "Original Date Created");
            }
            /// <summary>
            /// Maps the stored validation level to text: 0 Passed, 1 Not Tested, 4 Warning(s), 8
            /// Error(s), 12 and 16 Failed, 32 Generating, 64 Fec File Created. Any other number,
            /// for example 2 or 5, gives "Unknown".
            /// </summary>
            public string SetHeading_ErrorLevel(int intStatus)
            {
            string strRes = "";
            switch (intStatus)
            {
                case 0:
                    strRes = "Passed";
                    break;
                case 1:
                    strRes = "Not Tested";
                    break;
                case 4:
                    strRes = "Warning(s)";
                    break;
                case 8:
                    strRes = "Error(s)";
                    break;
                case 12:
                case 16:
                    strRes = "Failed";
                    break;
                case 32:
                    strRes = "Generating";
                    break;
                case 64:
                    strRes = "Fec File Created";
                    break;
                default:
                    strRes = "Unknown";
                    break;
            }
            return strRes;
            }
            //**************************************************************
            // Select Statement 
            //**************************************************************

                        public override void SetSqlSelect()
                        {
                        // Starts from an empty selection each time this is called, before the
                        // columns are added again.
                        SelectClear();
                        SelectColumn(sqldisclosurereport.Include);
                        SelectColumn(sqldisclosurereport.DisclosureReportId);
                        SelectColumn(sqldisclosurereport.DateCreated);
                        SelectColumn(sqldisclosurereport.DateDue);
                        SelectColumn(sqldisclosurereport.PeriodStartDate);
                        SelectColumn(sqldisclosurereport.PeriodEndDate);
                        SelectColumn(sqldisclosurereport.ErrorLevel);
                        SelectColumn(sqldisclosurereport.AmendedReport);
                        SelectColumn(sqldisclosurereport.AmendmentNumber);
                        SelectColumn(sqldisclosurereport.AmendmentCount);
                        SelectColumn(sqldisclosurereport.DateFiled);

                        // The cash balances and the Misc flag, integer and string columns are
                        // loaded into the table even though SetHeading creates no grid column for
                        // them.
                        SelectColumn(sqldisclosurereport.BeginCycleCash);
                        SelectColumn(sqldisclosurereport.BeginPeriodCash);
                        SelectColumn(sqldisclosurereport.MiscFlg1);
                        SelectColumn(sqldisclosurereport.MiscFlg2);
                        SelectColumn(sqldisclosurereport.MiscFlg3);
                        SelectColumn(sqldisclosurereport.MiscInt1);
                        SelectColumn(sqldisclosurereport.MiscInt2);
                        SelectColumn(sqldisclosurereport.MiscInt3);
                        SelectColumn(sqldisclosurereport.MiscStr1);
                        SelectColumn(sqldisclosurereport.MiscStr2);
                        SelectColumn(sqldisclosurereport.MiscStr3);

                        // Committee and election IDs and the committee's state are selected
                        // alongside the names the grid shows.
                        SelectColumn(sqldisclosurereport.sqlcommittee.CommitteeId);
                        SelectColumn(sqldisclosurereport.sqlcommittee.CommitteeName);
                        SelectColumn(sqldisclosurereport.sqlcommittee.State);

                        SelectColumn(sqldisclosurereport.sqlelection.ElectionId);
                        SelectColumn(sqldisclosurereport.sqlelection.ElectionName);
                        // NOTE: TAKES FIRST AMENDED REPORT!!!!
                        SelectColumn(sqldisclosurereport.sqldisclosurereport.DisclosureReportId);
                        SelectColumn(sqldisclosurereport.sqldisclosurereport.DateCreated);
                        // NOTE: END OF FIRST AMENDED REPORT
                        SelectColumn(sqldisclosurereport.sqldisclosurereporttype.DisclosureReportTypeId);
                        SelectColumn(sqldisclosurereport.sqldisclosurereporttype.ReportTypeName);
                        
                        }
            //**************************************************************
            // Build menu pieces
            //**************************************************************
            public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
            {

            }
            public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
            {
            // State text PA, PA., NC, N.C. and N.C gets no delete item in the file menu; this list
            // has one more code ("PA.") than the switch in ContextMenu_Part2.
            switch (context.global.sqlcommitteeMaster.State.Text)
            {
                case "PA":
                case "PA.":
                case "NC":
                case "N.C.":
                case "N.C":
                    break;
                default:
                    menufile.Add("Delete Selected Report...", "Delete selected report", ExtDesk_Icon.delete_x16, new System.EventHandler(OnClickDelete));
                    menufile.CreateDivider();
                    break;

            }
            menufile.Add("Close", "Close this window", ExtDesk_Icon.close_window_16, OnClickClose);
            }
            //*****************************************************************                     
            // General Routines     
            //*****************************************************************                     
            public void OnClickDelete(object sender,EventArgs eventargs)
            {
            // selected row and data
            // ----------------------
            sqldisclosurereport.FindRow(
              (int)DataGridUnit.GetCellValue(
                sqldisclosurereport.DisclosureReportId.SqlGridColName,
                DataGridUnit.CurrentCell.RowIndex
              )
            );
            // The ID is read from the current row's ID cell, cast to int and passed to FindRow.
            // DisclosureReportId.Data then holds that report, and this one value is used in both
            // messages and in the delete call.
            int varint_reportid = sqldisclosurereport.DisclosureReportId.Data;
            // The filter is saved here and restored after the delete, so StandardRefresh reloads
            // with the same filter whatever the audit and delete calls leave in strWhere.
            string strwheresave = sqldisclosurereport.strWhere;
            // The connection starts as null. BeginAuditTran receives it by ref, and the same
            // connection is passed to SqlDelete and CommitAuditTran, so the delete runs inside
            // that audit transaction.
            ExtCore_SqlConn tmpsqlconncustom = null;

            // user intent
            // -----------
            DialogResult dialogresult;
            dialogresult = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel(
              "The report with ID: " + varint_reportid.ToString() + " will be deleted.\nOnce Deleted, this report can not be recovered."
            );
            // Cancel returns before anything is changed; only OK goes on to the delete.
            if (dialogresult == DialogResult.Cancel) return;

            // delete report
            // -------------
            sqldisclosurereport.BeginAuditTran(ref tmpsqlconncustom, 0, 0);
            sqldisclosurereport.SqlDelete(tmpsqlconncustom, varint_reportid);
            sqldisclosurereport.CommitAuditTran(ref tmpsqlconncustom);

            // reload and display
            // -------------------
            sqldisclosurereport.strWhere = strwheresave;
            // The list is reloaded so the deleted report is gone from the grid before the
            // completion message appears.
            StandardRefresh();
            MessageBox.Show(
              "Deleting report ID: " + varint_reportid.ToString() + " completed."
            );
            }

  }
}
