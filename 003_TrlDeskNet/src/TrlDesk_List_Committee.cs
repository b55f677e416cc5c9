/*
 * Shows committees in a list panel. The constructor builds a committee SQL table with its search
 * joins, hands it to the base list as sqltable and sets the panel options. SetSqlSelect chooses
 * the fields to fetch and SetHeading builds the grid columns over those same fields. Launch is the
 * menu entry point that builds the panel and opens it as an MDI child, and ActionOpenNew opens a
 * blank committee card. Developer status gates editing and the internal columns, and the SMS
 * columns need both developer status and a user id of 5, tested the same way in both grid methods.
 */
using TrlCore;

using ExtCore;

using System;
using System.Drawing.Printing;

using ExtDeskNet;

namespace TrlDeskNet;

public class TrlDesk_List_Committee : TrlDesk_Panel_List
{
  #region Properties

  /// <summary>
  /// The same object is assigned to the base sqltable, so the columns built from its fields line up
  /// with the query the base list runs.
  /// </summary>
  private TrlCore_SqlTable_Committee sqlcommittee { get; set; }

  #endregion

  #region Constructor

  public TrlDesk_List_Committee(TrlCore_Context context) : base(context)
  {
    // The title is built from the configurable committee label, so it follows the wording set in
    // the global settings.
    this.Text = context.global.GetCommitteeLabel() + " List";

    this.sqlcommittee = new TrlCore_SqlTable_Committee(context);
    // The search joins are set up before the table is handed to the base list as sqltable.
    this.sqlcommittee.JoinSearchTables();

    //  Controls attributes
    
    this.ShowIncludeColumn = true;
    this.ShowSummary_All = true;

    // Edit is allowed only for developers

    if (context.global.Developer) this.AllowEdit = true;

    // Export permission is copied from the global settings rather than decided per panel.
    this.AllowExport = context.global.AllowExport;
    
    this.sqltable = this.sqlcommittee;

    // Gives the table a reference back to this panel as its actual owner.
    this.sqlcommittee.panelformOwner_Actual = this;
    
    this.TreeNodeImage = ExtDesk_Icon.pricelist16;
    this.LaunchTitle = "Committee List";
    this.LaunchProgressMessage = "Preparing committee list...";
    
  }

  #endregion

  #region Actions -- Normal

  public override void ActionClear()
  {
    base.StandardClear();
  }

  public override void ActionOpenNew()
  {
    // The card gets RecordID 0 and is prepared before launch, so Prepare runs with no existing
    // record id.
    ExtDesk_Panel_Card InternalWindow = new TrlDesk_Card_Committee(this.context, this.formContainer);
      InternalWindow.RecordID = 0;
      InternalWindow.Prepare();
      InternalWindow.LaunchAsMDIForm();
  }

  public override void ActionPrint()
  {
    base.StandardPrint();
  }

  public override void ActionRefresh()
  {
    base.StandardRefresh();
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

    TrlDesk_List_Committee xu_committee = new TrlDesk_List_Committee(context);
      xu_committee.formCreator = (ExtDesk_Form) sender;
      xu_committee.LaunchAsMDIForm(true);
  }

  #endregion

  #region Virtual methods -- Starting point

  /// <summary>
  /// Left empty: this list adds no controls of its own.
  /// </summary>
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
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
  }

  #endregion

  #region Virtual methods -- Grid

  public override void SetHeading()
  {
    // Existing columns are removed first, so calling SetHeading again rebuilds the grid instead of
    // appending duplicate columns.
    this.DeleteAllColumns();

    this.CreateIncludeColumn();

    // ID and name are link columns, and the number is the column width, for example 400 for the
    // name.
    this.CreateLinkColumn(this.sqlcommittee.CommitteeId, "ID", 33);
    this.CreateLinkColumn(this.sqlcommittee.CommitteeName, context.global.GetCommitteeLabel() + " Name", 400);

    if (context.global.Developer)
      this.CreateTextBoxColumn(this.sqlcommittee.InternalCustomerId, "[Internal] Trail Blazer Customer ID", 85);

    this.CreateCheckBoxColumn(this.sqlcommittee.ExternalCommittee, "External", 50);

    // The SMS count columns need both conditions; a developer with any other user id sees only the
    // internal customer ID column.
    if (context.global.Developer)
      if (context.global.UserId == 5)
      {
        this.CreateTextBoxColumn_Format0(this.sqlcommittee.SmsPurchased, "[Internal] SMS Purchased", 50);
        this.CreateTextBoxColumn_Format0(this.sqlcommittee.SmsPending, "[Internal] SMS Pending", 50);
        this.CreateTextBoxColumn_Format0(this.sqlcommittee.SmsReserved, "[Internal] SMS Reserved", 50);
        this.CreateTextBoxColumn_Format0(this.sqlcommittee.SmsUsed, "[Internal] SMS Used", 50);
        this.CreateTextBoxColumn_Format0(this.sqlcommittee.SmsAvailable, "[Internal] SMS Available", 50);
      }
  }

  public override void SetSqlSelect()
  {
    // Clears earlier selections so a repeated call does not add the same fields twice.
    this.SelectClear();

    this.SelectColumn(sqlcommittee.Include);
    this.SelectColumn(this.sqlcommittee.CommitteeId);
    this.SelectColumn(this.sqlcommittee.CommitteeName);
    // InternalCustomerId is always fetched, even though its grid column is shown only to
    // developers.
    this.SelectColumn(this.sqlcommittee.InternalCustomerId);
    this.SelectColumn(this.sqlcommittee.ExpirationDate);
    this.SelectColumn(this.sqlcommittee.ExternalCommittee);

    if (context.global.Developer)
      if (context.global.UserId == 5)
      {
        // Same two conditions as in SetHeading, so each SMS grid column has a selected field
        // behind it.
        this.SelectColumn(this.sqlcommittee.SmsPurchased);
        this.SelectColumn(this.sqlcommittee.SmsPending);
        this.SelectColumn(this.sqlcommittee.SmsReserved);
        this.SelectColumn(this.sqlcommittee.SmsUsed);
        this.SelectColumn(this.sqlcommittee.SmsAvailable);
      }
  }

  #endregion

}
