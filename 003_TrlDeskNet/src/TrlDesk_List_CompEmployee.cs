/*
 * Lists company employee master records in a list panel with a File menu for printing and closing.
 * The constructor creates the employee SQL table and gives it to the base list as sqltable.
 * PrepareGrid builds the grid columns from that table's fields, and SetSqlSelect selects every
 * column plus Include. ActionPrint wraps the same sqltable in a data grid report, adds it to a
 * print engine and shows it in a print preview window. ActionOpenNew opens an employee card, and
 * Launch is the menu entry point.
 */
using TrlCore;

using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing.Printing;

namespace TrlDeskNet;

/// <summary>
/// This is the list panel for Company Employee.
/// This panel is prepared separately when it needs to be called upon.
/// </summary>

public class TrlDesk_List_CompEmployee : TrlDesk_Panel_List
{
  #region Properties

  /// <summary>
  /// Assigned to the base sqltable, so the print report and the grid columns both read from this
  /// one table.
  /// </summary>
  private TrlCore_SqlTable_CompEEMaster sqlcompeemaster { get; set; }

  #endregion

  #region Constructor

  public TrlDesk_List_CompEmployee(TrlCore_Context context) : base(context)
  {
    //  Controls attributes

    this.EnableMenuFile = true;
    this.ShowIncludeColumn = true;
    this.ShowNewButton = true;
    this.AllowExport = context.global.AllowExport;
    this.ShowSummary_All = true;
    
    // Normal setting
    
    this.sqlcompeemaster = new TrlCore_SqlTable_CompEEMaster(context, true);
    
    // Set after the options above and before the launch texts, so the base list and ActionPrint
    // use this table.
    this.sqltable = this.sqlcompeemaster;
    
    this.LaunchTitle = "Company Employee List";
    this.LaunchProgressMessage = "Preparing company employee list...";

  }

  #endregion

  #region Actions -- Normal

  public override void ActionOpenNew()
  {
    // This panel itself is passed to the card, where the other lists pass formContainer.
    var InternalWindow = new TrlDesk_Card_CompEmployee(base.context, this);
      InternalWindow.RecordID = 0;
      InternalWindow.Prepare();
      InternalWindow.LaunchAsMDIForm();
  }
    #endregion
    #region Actions -- Preview/Print
  public override void ActionPrint()
  {
    // The print engine becomes the preview control's document, so the preview draws whatever
    // report objects are added to it.
    ExtDesk_i_PrintEngine printengine = new ExtDesk_i_PrintEngine(base.context);

    TrlDesk_Rpts_DataGrid datagridreport = new TrlDesk_Rpts_DataGrid(base.context);
      // The report shares the panel's sqltable, so it prints the same table the grid lists.
      datagridreport.sqltable = this.sqltable;
    
    printengine.AddPrintObjects(datagridreport);
    
    ExtDesk_Card_PrintPreview PrintPreviewWindow = 
      new ExtDesk_Card_PrintPreview(this.context, this.formContainer, "Candidate List");
    
    PrintPreviewWindow.ctlPrintPreview.Document = printengine;
    // CallDialogDepending is given the preview window to show.
    this.CallDialogDepending(PrintPreviewWindow);
    }

  #endregion

  #region Static Method

  // This method reads from the ExtCore_AppTreeNode (configuration tree)
  // This is here so that the Menu links can be loaded from the browser,
  //    ignoring the ExtCore.ini file

  public static void Launch(object sender, EventArgs eventargs)
  {
    // Both casts throw InvalidCastException if the sender's context is not a TrlCore_Context or
    // the sender is not an ExtDesk_Form.
    TrlCore_Context context = (TrlCore_Context) sender.GetContext();

    TrlDesk_List_CompEmployee panel_list_employee = new TrlDesk_List_CompEmployee(context);
      panel_list_employee.formCreator = (ExtDesk_Form) sender;
      panel_list_employee.LaunchAsMDIForm(true);
  }

  #endregion

  #region Virtual methods -- Starting point

  /// <summary>
  /// Only the window title is set at panel level.
  /// </summary>
  protected override void PrepareControls
  (
    ExtDesk_Panel panel, 
    ExtDesk_Layout layout
  )
  {
    //  Panel level

    this.SetWindowTitle("Compensation Employee Data");
  }

  public override void PrepareGrid()
  {
    // Columns are cleared on DataGridUnit first, so rebuilding the grid does not duplicate them.
    this.DataGridUnit.DeleteAllColumns();

    // ID, last name and first name are link columns, while the other fields are plain text boxes.
    this.CreateLinkColumn(this.sqlcompeemaster.CompEEMasterId, "ID", 25);

    this.CreateTextBoxColumn(this.sqlcompeemaster.SSN, "SSN", 100);
    this.CreateLinkColumn(this.sqlcompeemaster.LastName, "Last Name", 120);
    this.CreateLinkColumn(this.sqlcompeemaster.FirstName, "First Name", 90);
    this.CreateTextBoxColumn(this.sqlcompeemaster.MiddleName, "Middle Name", 50);
    this.CreateTextBoxColumn(this.sqlcompeemaster.Email, "Email", 500);
    }

  #endregion

  #region Virtual methods -- Menus

  // Internal Menu can be prepared while the grid is being loaded

  public override void PrepareMenu_Edit
  (
    ExtDesk_ToolStripDropDownButton menuedit, 
    ExtDesk_ToolStripMenuItem menueditinternalsi
  )
  {
  }

  public override void PrepareMenu_File
  (
    ExtDesk_ToolStripDropDownButton menufile, 
    ExtDesk_ToolStripMenuItem menufileinternalsi
  )
  {
    // Print Preview and Print are separated from Close by a divider.
    menufile.Add("Print Preview...", OnClickPrintPreview);
    menufile.Add("Print...", OnClickPrint);
    menufile.CreateDivider();
    menufile.Add("Close", OnClickClose);
  }

  #endregion

  #region Virtual methods -- Grid

  /// <summary>
  /// Left empty because this list builds its columns in PrepareGrid.
  /// </summary>
  public override void SetHeading()
  {
  }

  public override void SetSqlSelect()
  {
    // SelectAll picks the table's columns, then Include is added on top.
    this.SelectAll();

    this.SelectColumn(this.sqlcompeemaster.Include);
  }

  #endregion

}
