using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
  /// <summary>
  /// User control presents a list of Email Templates.
  /// </summary>
  [System.ComponentModel.DesignerCategory("")]
  public class TrlDesk_List_EmailTemplate : TrlDesk_Panel_List
  {
    /// <summary>
    /// Query object backing this list; the constructor also hands it to the base class as sqltable,
    /// so both refer to the same instance.
    /// </summary>
    private TrlCore_SqlTable_EmailTemplate sqlemailtemplate { get; set; }

    public TrlDesk_List_EmailTemplate(TrlCore_Context context)
      : base(context)
    {

      #region Initialize/Customize Objects

      // Created before any of the setup below, because each later step configures this object.
      sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
      sqlemailtemplate.ShowProgressBarDuringLoad = true;
      // The grid starts empty and rows appear only when a search or refresh loads them.
      LoadDataGridAtStartup = false;
      EnableMenuFile = true;
      ShowIncludeColumn = true;
      ShowSummary_All = true;
      AllowExport = context.global.AllowExport;

      #endregion

      #region Define Objects For Persistence (loading/saving) of sqltable Properties

      // The HTML selection and the creator join must be defined before GetSearch runs, as the
      // region heading requires.
      sqlemailtemplate.SelectHtml();
      // This join supplies sqlvoterCreate, which the Created By columns in SetHeading and
      // SetSqlSelect read.
      sqlemailtemplate.Join_Voter_Create();

      #endregion

      #region Prepare Search (MUST PERFORM AFTER DEFINITIONS OF PERSISTENT OBJECTS)

      // Builds the search from the definitions above, so any later persistent definition would not
      // be part of it.
      sqlemailtemplate.search = sqlemailtemplate.GetSearch();
      
      #endregion

      #region Set Common Columns and Associations

      #region Customize Base Columns

      // Hands the query object to the base panel, whose grid, refresh and export then work through
      // it.
      sqltable = sqlemailtemplate;

      #endregion

      #endregion

      #region Set Windows Specific Actions

      TreeNodeImage = ExtDesk_Icon.sent_mail16;
      LaunchTitle = "Email Template List";
      LaunchProgressMessage = "Preparing email template list...";

      #endregion
    }


    /// <summary>
    /// Action to open a new row
    /// </summary>
    public async override void ActionOpenNew()
    {
      //Launch wizard form to get new name and other attributes of new template
      TrlDesk_Compact_EmailTemplate compactemailtemplate = new TrlDesk_Compact_EmailTemplate(context, this);
      // The wizard only creates a template here and does not update an existing one.
      compactemailtemplate.CreateNewTemplate = true;
      compactemailtemplate.AllowUpdate = false;
      compactemailtemplate.AutoGenerateTextVersion = true;
      compactemailtemplate.FilterContent = true;
      compactemailtemplate.DocumentType = 2;
      compactemailtemplate.Prepare();
      DialogResult dialogresult = compactemailtemplate.LaunchAsModalDialog();
      // A cancelled or closed wizard leaves the grid and the database untouched.
      if (dialogresult != DialogResult.OK) return;

      //Rebuild table so new template will appear in grid
      if (compactemailtemplate.sqlemailtemplate.EmailTemplateId.Data == 0) throw new ExtCore_Exception("Invalid state");
      // A template id of 0 after an OK result counts as an invalid state. Otherwise the returned
      // row is copied into a reset table and added, so the new template shows without a full
      // reload.
      sqlemailtemplate.SqlInitialize();
      sqlemailtemplate.CopySelected(compactemailtemplate.sqlemailtemplate);
      sqlemailtemplate.CreateDataRow();

      //Position on new element
      DataGridUnit.PositionRowByCurrentSqlTableRow();

      //Open the editor
      TrlDesk_Card_Email_Writer_Template cardemailwritertemplate = new TrlDesk_Card_Email_Writer_Template(context, this.formContainer);
      cardemailwritertemplate.TemplateEditingMode = true;
      // Opens the editor on the id the wizard produced, with the logged-on user's contact id and
      // address passed to Launch.
      cardemailwritertemplate.TemplateID = compactemailtemplate.sqlemailtemplate.EmailTemplateId.Data;
      // This awaits inside an async void method, so exceptions from PrepareAsync are not returned
      // to whoever called ActionOpenNew.
      await cardemailwritertemplate.PrepareAsync();
      cardemailwritertemplate.Launch(context.global.sqluserLogon.sqlvoter.ContactId.Data, context.global.sqluserLogon.sqlvoter.EmailAddress.Text);
      cardemailwritertemplate.LaunchAsMDIForm();
    }


    /// <summary>
    /// Action to refresh the grid
    /// </summary>
    public override void ActionRefresh()
    {
      StandardRefresh();
    }


    /// <summary>
    /// Launch the panel as a window inside the container form
    /// </summary>
    public static void Launch(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      TrlDesk_List_EmailTemplate forminstance;

      //Prepare object
      forminstance = new TrlDesk_List_EmailTemplate(context);
      // The sender is cast to ExtDesk_Form, so Launch must only be wired to events raised by a
      // form.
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
      SetWindowTitle("Email Templates");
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
      menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, OnClickPrintPreview);
      menufile.Add("Print...", "Immediately print data", ExtDesk_Icon.print16, OnClickPrint);
    }


    /// <summary>
    /// Set the columns into the unitilities object
    /// </summary>
    public override void SetHeading()
    {

      #region Database Columns

      DeleteAllColumns();
      CreateIncludeColumn();
      CreateLinkColumn(sqlemailtemplate.EmailTemplateId, "Template ID", 50);
      CreateLinkColumn(sqlemailtemplate.Name, "Name", 350);
      CreateTextBoxColumn_Date(sqlemailtemplate.DateCreated, "Date Created");
      // ColUserCreate is assigned twice, so it ends up holding the Created By name column.
      ColUserCreate = CreateTextBoxColumn(sqlemailtemplate.sqlvoterCreate.ContactId, "Created By ID", 5);
      ColUserCreate = CreateTextBoxColumn(sqlemailtemplate.sqlvoterCreate.LastFirstMiddleName, "Created By", 150);
      CreateTextBoxColumn(sqlemailtemplate.Subject, "Subject", 250);
      CreateTextBoxColumn_Format0(sqlemailtemplate.UseCount, "Use Count", 50);

      // Adds total summaries to the columns created so far.
      ActivateSummary_Total();

      #endregion

      #region Associated Columns

      #region  Multi-Match Column

      #endregion

      #endregion
    }


    /// <summary>
    /// Set the select statement on the sql object
    /// </summary>
    public override void SetSqlSelect()
    {
      SelectClear();
      // The selected columns must match those created in SetHeading, including the joined creator
      // fields.
      SelectColumn(sqlemailtemplate.Include);
      SelectColumn(sqlemailtemplate.EmailTemplateId);
      SelectColumn(sqlemailtemplate.Name);
      SelectColumn(sqlemailtemplate.DateCreated);
      SelectColumn(sqlemailtemplate.sqlvoterCreate.ContactId);
      SelectColumn(sqlemailtemplate.sqlvoterCreate.LastFirstMiddleName);
      SelectColumn(sqlemailtemplate.Subject);
      SelectColumn(sqlemailtemplate.UseCount);
    }


    #region Object Variables


    private ExtDesk_DataGridViewTextBoxColumn ColUserCreate;


    #endregion

  }
}
