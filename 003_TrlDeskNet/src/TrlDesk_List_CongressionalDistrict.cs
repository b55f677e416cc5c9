/*
 * Lists congressional districts with state and nation names from joined tables. There are two
 * constructors that set up the same table and options. The first takes the creating form and is
 * the one Launch uses, and only it enables the internal File menu. The other serves calls from the
 * browser. IsMaster on the district table picks the grid layout: link columns plus a use count, or
 * plain text columns. SetSqlSelect applies the same test to UseCount. The New button is hidden
 * unless the database is named license, in any letter case.
 */
using TrlCore;

using ExtCore;

using System;

using ExtDeskNet;

namespace TrlDeskNet;

public class TrlDesk_List_CongressionalDistrict : TrlDesk_Panel_List
{
  #region Properties

  /// <summary>
  /// Assigned to the base sqltable in both constructors; SetHeading and SetSqlSelect read its
  /// IsMaster flag and joined state and nation fields.
  /// </summary>
  private TrlCore_SqlTable_CongressionalDistrict sqlcongressionaldistrict { get; set; }

  #endregion

  #region Constructor

  // This is here to display the Congressional District table
  
  public TrlDesk_List_CongressionalDistrict(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
  {
    
    // Only this constructor turns on the internal File menu, so the developer upgrade item is
    // offered when the panel is built through Launch.
    this.EnableMenuFileInternal = true;

    //  Controls attributes
    
    this.sqlcongressionaldistrict = new TrlCore_SqlTable_CongressionalDistrict(context);
    // The name is lowercased before the check, so "License" keeps the button and any other name
    // hides it. A null name throws NullReferenceException here.
    if (this.sqlcongressionaldistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
    this.AllowExport = context.global.AllowExport;
    
    // The joins bring in the state and nation tables that the grid shows through sqlstate and
    // sqlnation.
    this.sqlcongressionaldistrict.JoinSearchTables();

    // Everything from here on repeats the browser constructor below, so a change to either one has
    // to be made in both.
    this.sqltable = this.sqlcongressionaldistrict;

    this.TreeNodeImage = ExtDesk_Icon.pricelist16;
    this.LaunchTitle = "Congressional District List";
    this.LaunchProgressMessage = "Preparing congressional district list...";
    
  }
  
  // Constructor 2: call from Browser
  
  public TrlDesk_List_CongressionalDistrict(TrlCore_Context context) : base(context)
  {
    
    //  Controls attributes
    
    this.sqlcongressionaldistrict = new TrlCore_SqlTable_CongressionalDistrict(context);
    // Same database-name test as the first constructor.
    if (this.sqlcongressionaldistrict.sqldatabase.DatabaseNameProperty.ToLower() != "license") this.ShowNewButton = false;
    this.AllowExport = context.global.AllowExport;
    
    // Joins are needed here too, because SetHeading always shows the state and nation names.
    this.sqlcongressionaldistrict.JoinSearchTables();

    this.sqltable = this.sqlcongressionaldistrict;

    this.TreeNodeImage = ExtDesk_Icon.pricelist16;
    this.LaunchTitle = "Congressional District List";
    this.LaunchProgressMessage = "Preparing congressional district list...";
    
  }

  #endregion

  #region Actions -- Normal

  /// <summary>
  /// Left empty: choosing New does nothing on this list.
  /// </summary>
  public override void ActionOpenNew()
  {
  }

  #endregion

  #region Static Method

  // This method reads from the ExtCore_AppTreeNode (configuration tree)
  // This is here so that the Menu links can be loaded from the browser,
  //    ignoring the ExtCore.ini file

  public static void Launch(object sender, EventArgs eventargs)
  {
    // Throws InvalidCastException if the sender's context is not a TrlCore_Context.
    TrlCore_Context context = (TrlCore_Context) sender.GetContext();

    // The sender is passed as the creating form through the first constructor, which also enables
    // the internal File menu.
    ExtDesk_Panel_List panel_list = new TrlDesk_List_CongressionalDistrict(context, (ExtDesk_Form) sender);
      panel_list.LaunchAsMDIForm(true);
  }

  #endregion

  #region Virtual methods -- Starting point

  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    // Sets the window title shown for this panel.
    this.SetWindowTitle("Congressional Districts");
  }

  #endregion

  #region Virtual methods -- Menus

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
    // The upgrade item is added only for developers.
    if (context.global.Developer)
      menufile.Add("[Internal] Upgrade contents", OnClickUpgrade);
  }

  #endregion

  #region Virtual methods -- Grid

  public override void SetHeading()
  {
    // Clearing first keeps a repeated call from stacking duplicate columns.
    this.DeleteAllColumns();

    this.CreateIncludeColumn(); 

    // This table is accessible through browser
    
    if (this.sqlcongressionaldistrict.IsMaster)
    {
      // With IsMaster set, ID and CD are link columns and the use count is shown.
      this.CreateLinkColumn(this.sqlcongressionaldistrict.CongressionalDistrictId, "ID", 50);
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.sqlstate.sqlnation.NationName, "Nation", 150);
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.sqlstate.StateName, "State Name", 150);
      this.CreateLinkColumn(this.sqlcongressionaldistrict.CD, "CD", 50);
      this.CreateTextBoxColumn_Format0(this.sqlcongressionaldistrict.UseCount, "Use Count", 50);
    }
    
    // This table is a read-only table when called from a panel/form
    
    else
    {
      // Without IsMaster the same fields are plain text boxes and the use count is left out.
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.CongressionalDistrictId, "ID", 50);
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.sqlstate.sqlnation.NationName, "Nation", 150);
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.sqlstate.StateName, "State Name", 150);
      this.CreateTextBoxColumn(this.sqlcongressionaldistrict.CD, "CD", 50);
    }
  }

  public override void SetSqlSelect()
  {
    // Starts from an empty selection so each call builds the field list from scratch.
    this.SelectClear();

    this.SelectColumn(this.sqlcongressionaldistrict.Include);
    this.SelectColumn(this.sqlcongressionaldistrict.CongressionalDistrictId);
    this.SelectColumn(this.sqlcongressionaldistrict.CD);

    // Uses the same IsMaster test as SetHeading, so UseCount is fetched only when its column
    // exists.
    if (this.sqlcongressionaldistrict.IsMaster)
      this.SelectColumn(this.sqlcongressionaldistrict.UseCount);

    // Nation and state fields come from the tables joined in the constructor.
    this.SelectColumn(this.sqlcongressionaldistrict.sqlstate.sqlnation.NationCode);
    this.SelectColumn(this.sqlcongressionaldistrict.sqlstate.sqlnation.NationName);
    this.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateCode);
    this.SelectColumn(this.sqlcongressionaldistrict.sqlstate.StateName);

  }

  #endregion

}
