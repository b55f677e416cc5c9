using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
  /// <summary>
  /// User control presents a list of Email Tracked Links.
  /// </summary>
  [System.ComponentModel.DesignerCategory("")]
  public class TrlDesk_List_EmailTrackedLink : TrlDesk_Panel_List
  {
    /// <summary>
    /// Query object for this list, also set as the base panel's sqltable.
    /// </summary>
    private TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink { get; set; }

    public TrlDesk_List_EmailTrackedLink(TrlCore_Context context) : base(context)
    {

      #region Initialize/Customize Objects

      // Rows can be edited directly in the grid.
      AllowEdit = true;
      // The grid starts empty until a search or refresh fills it.
      LoadDataGridAtStartup = false;
      ShowIncludeColumn = true;
      AllowExport = context.global.AllowExport;
      ShowSummary_All = true;
      this.Text = "Email Tracked Links";

      sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);

      #endregion

      #region Prepare Search (MUST PERFORM AFTER DEFINITIONS OF PERSISTENT OBJECTS)

      // The result of GetSearch is not stored in search here, unlike the template list.
      sqlemailtrackedlink.GetSearch();

      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      sqltable = sqlemailtrackedlink;
      
      #endregion

      #endregion
      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.insert_hyperlink16;
      LaunchTitle = "Email Tracked Link List";
      LaunchProgressMessage = "Preparing email tracked link list...";

      #endregion
    }


    /// <summary>
    /// Action to open a new row
    /// </summary>
    public override void ActionOpenNew()
    {
      //Launch the card
      TrlDesk_Card_Email_Links forminstance = new TrlDesk_Card_Email_Links(context, this);
      // A record id of 0 opens the card for a new link instead of an existing one.
      forminstance.RecordID = 0;
      forminstance.Prepare();
      forminstance.LaunchAsMDIForm();
    }


    /// <summary>
    /// Launch the panel as a window inside the container form
    /// </summary>
    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Panel_List forminstance;

      //Prepare object
      forminstance = new TrlDesk_List_EmailTrackedLink(context);
      // The sender is cast to ExtDesk_Form, so Launch must be raised from a form.
      forminstance.formCreator = (ExtDesk_Form)sender;
      forminstance.LaunchAsMDIForm(true);
    }


    /// <summary>
    /// Callback to prepare the non-database-aware controls on the Panel
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="layout"></param>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      SetWindowTitle("E-mail Tracked Links");
    }


    /// <summary>
    /// Callback to prepare the 'Edit' drop down button
    /// </summary>
    /// <param name="menuedit"></param>
    /// <param name="menueditinternalsi"></param>
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }


    /// <summary>
    /// Callback to prepare the 'File' drop down button
    /// </summary>
    /// <param name="menufile"></param>
    /// <param name="menufileinternalsi"></param>
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }


    /// <summary>
    /// Set the columns into the unitilities object
    /// </summary>
    public override void SetHeading()
    {

      #region Database Columns

      DeleteAllColumns();
      CreateIncludeColumn();
      CreateLinkColumn(sqlemailtrackedlink.LinkId, "Tracked Link Id", 65);
      CreateLinkColumn(sqlemailtrackedlink.Description, "Page Description", 350);
      // Freezes the columns created so far, so the id and description stay visible while scrolling
      // right.
      DataGridUnit.Freeze();
      CreateTextBoxColumn(sqlemailtrackedlink.RedirectURL, "Redirect URL", 350);
      CreateCheckBoxColumn(sqlemailtrackedlink.AppendQueryString, "Append Query String", 50);
      CreateTextBoxColumn_Format0(sqlemailtrackedlink.ClickCount, "Click Count", 60);

      // Added before the date column, so the totals cover the click counts and not the dates.
      ActivateSummary_Total();

      CreateTextBoxColumn_Date(sqlemailtrackedlink.DateCreated, "Date Created");

      #endregion
    }


    /// <summary>
    /// Set the select statement on the sql object
    /// </summary>
    public override void SetSqlSelect()
    {

      #region Define Select And Join Statements

      // Every column used in SetHeading must be selected here, or its cells have no data.
      SelectClear();
      SelectColumn(sqlemailtrackedlink.Include);
      SelectColumn(sqlemailtrackedlink.LinkId);
      SelectColumn(sqlemailtrackedlink.Description);
      SelectColumn(sqlemailtrackedlink.RedirectURL);
      SelectColumn(sqlemailtrackedlink.AppendQueryString);
      SelectColumn(sqlemailtrackedlink.ClickCount);
      SelectColumn(sqlemailtrackedlink.DateCreated);

      #endregion
    }

  }
}
