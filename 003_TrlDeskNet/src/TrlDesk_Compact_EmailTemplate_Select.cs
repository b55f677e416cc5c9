/*
 * Shows a dialog where the user picks an email body to insert. The body can come from three
 * sources: predefined templates read from the license database, saved templates read from the
 * primary database, or past email campaigns. Three toolbar buttons act as a one-of-three choice of
 * source. Each source's list query runs once into a cached table field. Selecting a row reads its
 * full body into a shared detail table and shows it in an optional browser preview pane. Insert
 * copies the subject, HTML, text and filter flag into public properties and returns OK. Cancel and
 * insert both store the window layout and selection, and ApplyPreferencesAsync later restores them
 * onto the controls built by PrepareToolStrip and PrepareControlsAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;

using TrlCore;
using TrlDeskNet;
using System.Drawing.Drawing2D;
using System.Net.Http;
using System.Text.Json;
using System.Windows.Forms.DataVisualization.Charting;

namespace TrlDeskNet
{
  /// <summary>
  /// A panel form for choosing an email template or campaign. After it returns OK, the caller reads
  /// Subject, TemplateHtml, TemplateText and FilterContent.
  /// </summary>
  public class TrlDesk_Compact_EmailTemplate_Select:TrlDesk_Panel_Form
  {
    /// <summary>
    /// An output value. OnClickInsert copies it from the FilterContent column of the chosen
    /// template or campaign row.
    /// </summary>
    public bool FilterContent {get; set;} = false;
    /// <summary>
    /// The message type used to filter the predefined and saved lists, where rows with this type or
    /// with type 0 are listed. OnClickDelete also consults it: any value other than 1 makes the
    /// delete clear and remove template copy rows first.
    /// </summary>
    public int DocumentType {get; set;} = 2;

    public ExtDesk_CheckBox ctlDetails {get; set;} = null;
    public ExtDesk_CheckBox ctlMyTemplatesOnly {get; set;} = null;
    public ExtDesk_ListView ctlTemplateList {get; set;} = null;
    public ExtDesk_SplitContainer SplitContainer {get; set;} = null;
    public ExtDesk_ToolStripButton ToolStripButtonCampaign {get; set;} = null;
    public ExtDesk_ToolStripButton ToolStripButtonPredefined {get; set;} = null;
    public ExtDesk_ToolStripButton ToolStripButtonPreview {get; set;} = null;
    public ExtDesk_ToolStripButton ToolStripButtonSaved {get; set;} = null;
    public ExtDesk_ToolStripDropDownButton ToolStripDropDownButtonOther {get; set;} = null;
    public ExtDesk_ToolStripMenuItem ctlDisplay {get; set;}
    public ExtDesk_ToolStripMenuItem ctlDelete {get; set;}
    public ExtDesk_ToolStripMenuItem ctlRename {get; set;}
    public ExtDesk_WebBrowser WebBrowser {get; set;} = null;
    public ColumnHeader ColumnHeaderName {get; set;}
    public ColumnHeader ColumnHeaderSubject {get; set;}
    public ColumnHeader ColumnHeaderCreateDate {get; set;}
    /// <summary>
    /// An output value. OnClickInsert sets it from the chosen row's Subject column.
    /// </summary>
    public string Subject {get; set;} = "";
    /// <summary>
    /// Holds the HTML body of the most recently selected row, not only the inserted one.
    /// OnClickPreview loads this into a newly created browser, and it stays null until a row is
    /// read.
    /// </summary>
    public string TemplateHtml {get; set;}
    /// <summary>
    /// The plain-text body, kept in step with TemplateHtml by both the selection handler and
    /// OnClickInsert.
    /// </summary>
    public string TemplateText {get; set;}
    /// <summary>
    /// Set only by the constructor for two database names. When true, LoadList_Saved sorts the
    /// saved list by its Created column, newest first.
    /// </summary>
    public bool ClientPreference_SortByDateDescending {get; set;} = false;

    /// <summary>
    /// The campaign list query. It is built and loaded the first time LoadList_Campaign runs, and
    /// later calls rebuild the list from the rows already held here.
    /// </summary>
    public TrlCore_SqlTable_EmailCampaign sqlemailcampaign {get; set;} = null;
    /// <summary>
    /// A single-row campaign reader with body columns. It is created on first use by the selection,
    /// display or insert handlers and shared among them.
    /// </summary>
    public TrlCore_SqlTable_EmailCampaign sqlemailcampaignfull {get; set;} = null;
    public TrlCore_SqlTable_EmailTemplate sqlemailtemplate {get; set;} = null;
    /// <summary>
    /// A single-row template reader with body columns, shared by the predefined and saved sources.
    /// Because those sources live in different databases, each user of this field discards it when
    /// its sqldatabase does not match the current source.
    /// </summary>
    public TrlCore_SqlTable_EmailTemplate sqlemailtemplatefull {get; set;} = null;
    /// <summary>
    /// The predefined list query against the license database. It is loaded once and reused by
    /// LoadList_Predefined.
    /// </summary>
    public TrlCore_SqlTable_EmailTemplate sqlemailtemplatepredefined {get; set;} = null;
    /// <summary>
    /// The saved list query against the primary database. It is loaded once, and later
    /// LoadList_Saved calls, including those from the My Templates Only checkbox, reapply only the
    /// in-memory filter.
    /// </summary>
    public TrlCore_SqlTable_EmailTemplate sqlemailtemplatesaved {get; set;} = null;

    public TrlDesk_Compact_EmailTemplate_Select(TrlCore_Context context,Control controlOwner)
     :base(context,controlOwner)
    {
      // The window id and the preference version identify this dialog's stored window preferences
      // for the base class.
      WindowId = 53075;
      WindowPreferenceVersion = 3;

      // A date-descending sort for the saved list is switched on only when the primary database
      // name matches one of these cases. For any other name the flag stays false.
      switch (context.global.sqldatabasePrimary.DatabaseName)
      {
      case "BralaTro":
      case "testingdatabase":
        ClientPreference_SortByDateDescending = true;
        break;
      }

      ShowToolStrip = true;
      SupportsResizing = true;

      return; 
    }

    /// <summary>
    /// Runs when the dialog is cancelled. The layout and selection are still stored, so the next
    /// open restores them even though nothing was inserted.
    /// </summary>
    public override async Task<int> ActionCancel()
    {
      //////////////////////////////////////////////////////////////////
      // TrlDesk_Compact_EmailTemplate_Select.ActionCancel():
      // 
      // Save the preferences of this dialog, then cancel.
      //////////////////////////////////////////////////////////////////

      SavePreferences();
      StandardCancel();
      return 0;
    }

    /// <summary>
    /// Pushes the stored preference values onto controls that already exist: column widths,
    /// splitter, source button, selection, preview and view mode. It uses the toolbar buttons from
    /// PrepareToolStrip and the controls from PrepareControlsAsync, so it must run after both, as
    /// PrepareControlsAsync and OnClickRestorePreferences do.
    /// </summary>
    public async Task<int> ApplyPreferencesAsync()
    {
      ///////////////////////////////////////////////////
      // Set the column widths:
      ///////////////////////////////////////////////////

      ColumnHeaderName.Width = ColumnWidth1;
      ColumnHeaderSubject.Width = ColumnWidth2;
      ColumnHeaderCreateDate.Width = ColumnWidth3;

      ///////////////////////////////////////////////////
      // Set the divider between the left and bottom
      // panes
      ///////////////////////////////////////////////////

      SplitContainer.SplitterDistance = SplitterDistance;

      // The stored content type selects the source. The code 53085, which SavePreferences stores
      // for the Saved button, checks Saved and loads the saved list. 0 or any code not listed
      // falls back to the predefined source.
      switch (ContentType)
      {
      case 53084: 
        ToolStripButtonPredefined.Checked = true;
        ToolStripButtonSaved.Checked = false;
        ToolStripButtonCampaign.Checked = false;
        LoadList_Predefined();
        break;

      case 53085: 
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonSaved.Checked = true;
        ToolStripButtonCampaign.Checked = false;
        LoadList_Saved();
        break;

      case 53086: 
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonSaved.Checked = false;
        ToolStripButtonCampaign.Checked = true;
        LoadList_Campaign();
        break;

      default:
        ToolStripButtonPredefined.Checked = true;
        ToolStripButtonSaved.Checked = false;
        ToolStripButtonCampaign.Checked = false;
        LoadList_Predefined();
        break;
      }

      // Restores the stored selection by Tag id. If the id is not in the freshly loaded list, for
      // example because it was deleted or filtered out, ObjectId is reset to 0 so SavePreferences
      // does not keep comparing against a missing row.
      if (ObjectId != 0)
      {
        ListViewItem listviewitem = ctlTemplateList.FindItemById(ObjectId);
        if (listviewitem == null)
          ObjectId = 0;

        else
        {
          listviewitem.Selected = true;
          // The detail load is called directly because, during PrepareControlsAsync, the
          // SelectedIndexChanged handler is registered only after this method returns. Setting
          // Selected alone would leave the preview and TemplateHtml unloaded.
          await OnSelectedIndexChanged_Detail(); } 
      }

      ToolStripButtonPreview.Checked = PreviewVisible;
      // Calling the click handler with null arguments applies the stored preview state. It creates
      // the browser if needed and collapses or expands the preview pane.
      await OnClickPreview(null,null);

      // A stored view type of 53097 is the value SavePreferences writes when Details is checked.
      // Any other value gives list view.
      if (ViewType == 53097)
        ctlDetails.Checked = true;

      else
        ctlDetails.Checked = false;

      // Called by hand because setting Checked here may run before the handler is registered, and
      // the view mode must still match the checkbox.
      OnCheckedChanged_Details(null,null);

      return 0;
    }

    /// <summary>
    /// Fills the list with email campaigns, leaving out test runs. The database query runs only on
    /// the first call, and every call clears and rebuilds the list items from the cached rows.
    /// </summary>
    public void LoadList_Campaign()
    {
      if (sqlemailcampaign == null) 
      {
        sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
        sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
        sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
        sqlemailcampaign.SelectColumn(sqlemailcampaign.Subject);
        sqlemailcampaign.SelectColumn(sqlemailcampaign.DateCreated);
        sqlemailcampaign.SelectColumn(sqlemailcampaign.CreateContactId);

        // The sort order follows the global ShowMostRecentDateFirst setting, with the campaign id
        // as a tie-breaker after the creation date.
        if (context.global.ShowMostRecentDateFirst) 
          sqlemailcampaign.SetOrder(sqlemailcampaign.DateCreated,48683,sqlemailcampaign.EmailCampaignId,48683); 

        else
          sqlemailcampaign.SetOrder(sqlemailcampaign.DateCreated,sqlemailcampaign.EmailCampaignId);

        sqlemailcampaign.AltWhere(sqlemailcampaign.TestRun,"=",false);
        sqlemailcampaign.SqlLoad();
      }

      //////////////////////////////////////////////
      // Load into the list control:
      //////////////////////////////////////////////
  
      ctlTemplateList.BeginUpdate();

      try
      {
        ctlTemplateList.Items.Clear();

        for (int I = 0;I < sqlemailcampaign.dtable.Rows.Count;I++)
        {
          sqlemailcampaign.GetData(I);

          //////////////////////////////////////////////////
          // String the date down to the day only:
          //////////////////////////////////////////////////

          string strDateCreated = sqlemailcampaign.DateCreated.Data.ToString("yyyy/MM/dd"); 

          // Type 53079 makes LoadList_Detail use image index 3, the mail item icon, and the
          // campaign id is stored as the item Tag.
          LoadList_Detail(53079,sqlemailcampaign.CampaignName.Text,sqlemailcampaign.Subject.Text,strDateCreated,sqlemailcampaign.EmailCampaignId.Data);
        }
      }

      finally {ctlTemplateList.EndUpdate();}

      return;
    }

    /// <summary>
    /// Adds one row to the list. The image index comes from intType, matching the image order set
    /// in PrepareControlsAsync: 2 gives 0 (html), 1 gives 1 (rtf), 53079 gives 3 (mail item), and
    /// any other value gives 2 (template). The id goes into Tag, which the selection, display,
    /// insert, delete and preference code all cast back to int.
    /// </summary>
    public void LoadList_Detail(int intType,string strText,string strSubject,string strDate,int intId)
    {
      ListViewItem listviewitemDisplay = new ListViewItem("");

      if (intType == 2)
        listviewitemDisplay.ImageIndex = 0;

      else if (intType == 1)
        listviewitemDisplay.ImageIndex = 1;

      else if (intType == 53079)
        listviewitemDisplay.ImageIndex = 3;

      else if (intType == 53080)
        listviewitemDisplay.ImageIndex = 2;

      else
        listviewitemDisplay.ImageIndex = 2;

      listviewitemDisplay.Text = strText;
      // The subject and date subitems must stay in this order to match the Name, Subject and
      // Created headers. The date sort in LoadList_Saved depends on Created being column 2.
      listviewitemDisplay.SubItems.Add(strSubject);
      listviewitemDisplay.SubItems.Add(strDate);
      listviewitemDisplay.Tag = intId;

      ctlTemplateList.Items.Add(listviewitemDisplay);

      return; 
    }

    ///////////////////////////////////////////////////////////////////////
    // TrlDesk_Compact_EmailTemplate_Select.LoadList_Predefined():
    //
    // Load the list of predefined templates.  The template name and text
    // content are read from the license database.
    ///////////////////////////////////////////////////////////////////////

    public void LoadList_Predefined()
    {
      if (sqlemailtemplatepredefined == null) 
      {
        sqlemailtemplatepredefined = new TrlCore_SqlTable_EmailTemplate(context);
        // Predefined templates are read from the license database instead of the primary one that
        // the table uses by default.
        sqlemailtemplatepredefined.sqldatabase = context.global.sqldatabaseLicense;

        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.EmailTemplateId);
        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.Name);
        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.Subject);
        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.DateCreated);
        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.MessageType);
        sqlemailtemplatepredefined.SelectColumn(sqlemailtemplatepredefined.CreateVoterId);

        sqlemailtemplatepredefined.SetOrder(sqlemailtemplatepredefined.Name,sqlemailtemplatepredefined.EmailTemplateId);

        ///////////////////////////////////////////////////////////////////////
        // Apply the filter based on the email template type, such as mail
        // merge document versus email versus other communication.
        ///////////////////////////////////////////////////////////////////////

        sqlemailtemplatepredefined.AltWhere(sqlemailtemplatepredefined.MessageType,"=",DocumentType);
        // Together with the line above, this accepts rows whose type equals DocumentType or is 0.
        // With DocumentType 2, for example, types 2 and 0 are listed and type 1 is not.
        sqlemailtemplatepredefined.AltWhereOr(sqlemailtemplatepredefined.MessageType,"=",0);

        //////////////////////////////////////////////////
        // Ignore the email templates which have been
        // marked as "private":
        //////////////////////////////////////////////////

        sqlemailtemplatepredefined.WhereAnd(sqlemailtemplatepredefined.PublishForClientUse,"=",true);

        sqlemailtemplatepredefined.SqlLoad();
      }

      //////////////////////////////////////////////
      // Load into the list control:
      //////////////////////////////////////////////
  
      ctlTemplateList.BeginUpdate();

      try
      {
        ctlTemplateList.Items.Clear();

        for (int I = 0;I < sqlemailtemplatepredefined.dtable.Rows.Count;I++)
        {
          sqlemailtemplatepredefined.GetData(I);

          //////////////////////////////////////////////////
          // String the date down to the day only:
          //////////////////////////////////////////////////

          string strDateCreated = sqlemailtemplatepredefined.DateCreated.Data.ToString("yyyy/MM/dd"); 

          // Predefined templates always use type 2, which shows the html icon.
          LoadList_Detail(2,sqlemailtemplatepredefined.Name.Text,sqlemailtemplatepredefined.Subject.Text,strDateCreated,sqlemailtemplatepredefined.EmailTemplateId.Data);
        }
      }

      finally {ctlTemplateList.EndUpdate();}

      return;
    }

    /// <summary>
    /// Fills the list with saved templates from the primary database, filtered by DocumentType like
    /// the predefined list but without the publish filter. The query runs once, and the owner
    /// filter and optional date sort are reapplied on every call.
    /// </summary>
    public void LoadList_Saved()
    {
      if (sqlemailtemplatesaved == null) 
      {
        sqlemailtemplatesaved = new TrlCore_SqlTable_EmailTemplate(context);

        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.EmailTemplateId);
        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.Name);
        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.Subject);
        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.DateCreated);
        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.MessageType);
        sqlemailtemplatesaved.SelectColumn(sqlemailtemplatesaved.CreateVoterId);
        sqlemailtemplatesaved.SetOrder(sqlemailtemplatesaved.Name,sqlemailtemplatesaved.EmailTemplateId);

        ///////////////////////////////////////////////////////////////////////
        // Apply the filter based on the email template type, such as mail
        // merge document versus email versus other communication.
        ///////////////////////////////////////////////////////////////////////

        sqlemailtemplatesaved.AltWhere(sqlemailtemplatesaved.MessageType,"=",DocumentType);
        sqlemailtemplatesaved.AltWhereOr(sqlemailtemplatesaved.MessageType,"=",0);

        sqlemailtemplatesaved.SqlLoad();
      }

      //////////////////////////////////////////////
      // Load into the list control:
      //////////////////////////////////////////////

      ctlTemplateList.BeginUpdate();

      try
      {
        ctlTemplateList.Items.Clear();

        for (int I = 0;I < sqlemailtemplatesaved.dtable.Rows.Count;I++)
        {
          sqlemailtemplatesaved.GetData(I);

          //////////////////////////////////////////////////
          // Check for the "Create Voter = Current User" if 
          // User has checked to see only them.
          //////////////////////////////////////////////////

          if (context.global.IsInternalMarketingMode && ctlMyTemplatesOnly.Checked && sqlemailtemplatesaved.CreateVoterId.Data != context.global.sqluserLogon.sqlvoter.ContactId.Data) 
            continue;

          //////////////////////////////////////////////////
          // String the date down to the day only:
          //////////////////////////////////////////////////

          string strDateCreated = sqlemailtemplatesaved.DateCreated.Data.ToString("yyyy/MM/dd"); 

          LoadList_Detail(2,sqlemailtemplatesaved.Name.Text,sqlemailtemplatesaved.Subject.Text,strDateCreated,sqlemailtemplatesaved.EmailTemplateId.Data);

        }///End of for the number of email templates to consider

        // The date sort is applied after all items are added, inside the same BeginUpdate block,
        // so the list repaints once.
        if (ClientPreference_SortByDateDescending)
        {
          ///////////////////////////////////////////////////
          // Activate the Sorter in the ListView and sort
          // the list by date, most recent first:
          ///////////////////////////////////////////////////

          ctlTemplateList.Sorter = new ExtDesk_ListView_ColumnSorter(2);
          ctlTemplateList.Sorter.Order = System.Windows.Forms.SortOrder.Descending;
          ctlTemplateList.ListViewItemSorter = ctlTemplateList.Sorter;
          ctlTemplateList.CurrentSortColumn = 2;

          ctlTemplateList.Sorting = System.Windows.Forms.SortOrder.Descending;

          ctlTemplateList.Sort();

        } 

        else
          ctlTemplateList.Sorting = System.Windows.Forms.SortOrder.Ascending;

      } finally {ctlTemplateList.EndUpdate();}

      return;
    }

    /// <summary>
    /// When the form is activated, the selected row, if there is one, is scrolled into view.
    /// </summary>
    public override void OnActivated_User(object sender,EventArgs eventargs)
    {
      if (ctlTemplateList.SelectedItems.Count == 0)
        return;

      ListViewItem listviewitem = ctlTemplateList.SelectedItems[0];
      listviewitem.EnsureVisible();
    }

    /// <summary>
    /// Details view shows the Name, Subject and Created columns, while List view shows names only.
    /// Turning Details on also sets ascending sorting, replacing any descending order set by
    /// LoadList_Saved.
    /// </summary>
    public void OnCheckedChanged_Details(object sender,EventArgs evArgs)
    {
      if (ctlDetails.Checked)
      {
        ctlTemplateList.View = View.Details;
        ctlTemplateList.Sorting = SortOrder.Ascending;
      } 

      else
        ctlTemplateList.View = View.List;
    }

    /// <summary>
    /// Registered only in internal marketing mode, and the checkbox is enabled only while the Saved
    /// source is active. It rebuilds the saved list from the cached rows so the owner filter takes
    /// effect without a new query, and the list is hidden during the rebuild.
    /// </summary>
    public void OnCheckedChanged_MyTemplatesOnly(object sender,EventArgs evArgs)
    {
      ctlTemplateList.Hide();
      ctlTemplateList.Items.Clear();

      LoadList_Saved();

      ctlTemplateList.Show();

      return; 
    }

    ///////////////////////////////////////////////////////////////////////
    // TrlDesk_Compact_EmailTemplate_Select.OnClickDelete():
    //
    // Delete the template selected in the list:
    ///////////////////////////////////////////////////////////////////////

    public async Task<int> OnClickDelete(object sender,EventArgs evArgs)
    {
      ExtCore_SqlConn sqlconn = null;

      // Only saved templates can be deleted. SetControlsEnableState disables the Delete menu item
      // for other sources, so reaching this line in another mode counts as an error.
      if (!ToolStripButtonSaved.Checked)
        throw new ExtCore_Exception();

      ListViewItem listviewitem = ctlTemplateList.GetItem();
      if (listviewitem == null) 
        return 0; 

      int intEmailTemplateID = (int) listviewitem.Tag;

      TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
      sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
      sqlemailtemplate.SelectColumn(sqlemailtemplate.UseCount);
      // A nonzero return code means no row was read for this id, which the message reports as not
      // found.
      int rc = sqlemailtemplate.SqlRead(null,intEmailTemplateID); 

      if (rc != 0)
      {
        ExtDesk_Util.DisplayError("Template " + intEmailTemplateID.ToString() + " not found.");
        return 0; 
      }

      // Any nonzero UseCount blocks the delete, as the message explains.
      if (sqlemailtemplate.UseCount.Data != 0)
      {
        ExtDesk_Util.DisplayError("Unable to delete template \"" +  listviewitem.Text + "\" -- it is in use as a template for one of the web form auto-responders.  See System Manager / Settings / Web Site Configuration.");
        return 0;
      }

      DialogResult dlgresult = ExtDesk_MessageBox.VerifyIntent(this,"Template \"" + listviewitem.Text + "\" will be deleted.  Do you wish to proceed?");
      if (dlgresult == DialogResult.Cancel)     
        return 0;

      intEmailTemplateID = (int) listviewitem.Tag;
      string strDescription = "Delete Template: " + listviewitem.Text + " [" + intEmailTemplateID.ToString() + "]";

      // The audit transaction opens sqlconn, which is passed by reference. The update and deletes
      // below use the same connection until CommitAuditTran.
      sqlemailtemplate.BeginAuditTran(ref sqlconn,11062,intEmailTemplateID,strDescription);

      ///////////////////////////////////////////////////////////
      // Clear the copy reference and delete the template
      // copies:
      ///////////////////////////////////////////////////////////

      if (DocumentType != 1)
      {
        TrlCore_SqlTable_EmailTemplateCopy sqlemailtemplatecopy = new TrlCore_SqlTable_EmailTemplateCopy(context);

        sqlemailtemplate.EmailTemplateCopyId.NullValue = true;

        sqlemailtemplate.SqlUpdate(sqlconn,intEmailTemplateID);

        sqlemailtemplatecopy.AltWhere(sqlemailtemplatecopy.EmailTemplateId,"=",intEmailTemplateID);
        sqlemailtemplatecopy.SqlDelete(sqlconn); 
      }

      // The template row itself is deleted last, after its copies.
      sqlemailtemplate.SqlDelete(sqlconn,intEmailTemplateID);

      sqlemailtemplate.CommitAuditTran(ref sqlconn);

      //////////////////////////////////////////////
      // Remove from the list control:
      //////////////////////////////////////////////
  
      ctlTemplateList.Items.Remove(listviewitem);

      // The preview is blanked because it may still be showing the deleted template.
      if (WebBrowser != null)
        await WebBrowser.NavigateToStringAsync_EmptyBody();

      return 0;
    }

    /// <summary>
    /// Opens the selected template or campaign body in a separate, resizable browser window. The
    /// body is read fresh by id, and the window stays open independently of this dialog's
    /// selection.
    /// </summary>
    public async Task<int> OnClickDisplay(object sender,EventArgs evArgs)
    {
      ListViewItem listviewitem = ctlTemplateList.GetItem();
      if (listviewitem == null) 
        return 0; 

      int rc;
      string strHtml;

      if (ToolStripButtonPredefined.Checked || ToolStripButtonSaved.Checked)
      {
        int intTemplateID = (int) listviewitem.Tag;

        // The cached detail table is dropped when its database does not match the source. For
        // example, after a predefined template is previewed its sqldatabase is the license
        // database, so choosing Saved, which compares against sqldatabasePrimary, rebuilds the
        // table.
        if (sqlemailtemplatefull != null)
        {
          if (ToolStripButtonPredefined.Checked)
          {
            if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabaseLicense)
              sqlemailtemplatefull = null;
          }

          else
          {
            if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabasePrimary)
              sqlemailtemplatefull = null;
          }
        }

        if (sqlemailtemplatefull == null)
        {
          sqlemailtemplatefull = new TrlCore_SqlTable_EmailTemplate(context);

          // Only the predefined source overrides the database. A new table otherwise keeps its
          // default, which the saved branch of the check above expects to be sqldatabasePrimary.
          if (ToolStripButtonPredefined.Checked)
            sqlemailtemplatefull.sqldatabase = context.global.sqldatabaseLicense;

          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.EmailTemplateId);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyHtml);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyText);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.FilterContent);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.Subject);
        } 

        // A nonzero return means the id no longer exists, for example because the row was deleted
        // after the list was loaded.
        rc = sqlemailtemplatefull.SqlReadConditional(null,intTemplateID);

        if (rc != 0)
        {
          ExtDesk_Util.DisplayError("Email template \"" +  listviewitem.Text + " [ " + intTemplateID.ToString() + " ]\" not found -- appears to have been deleted");
          return 0; 
        }

        strHtml = sqlemailtemplatefull.BodyHtml.Text;
      }

      else if (ToolStripButtonCampaign.Checked)
      {
        int intEmailCampaignID = (int) listviewitem.Tag;

        if (sqlemailcampaignfull == null) 
        {
          sqlemailcampaignfull = new TrlCore_SqlTable_EmailCampaign(context);

          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.EmailCampaignId);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyHtml);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyText);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.FilterContent);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.Subject);
        }

        rc = sqlemailcampaignfull.SqlReadConditional(null,intEmailCampaignID);

        if (rc != 0)
        {
          ExtDesk_Util.DisplayError("Email campaign \"" +  listviewitem.Text + " [ " + intEmailCampaignID.ToString() + " ]\" not found -- appears to have been deleted");
          return 0; 
        }

        strHtml = sqlemailcampaignfull.BodyHtml.Text;
      }

      else
        throw new ExtCore_Exception();

      ///////////////////////////////////////////////////
      // Launch the web browser window.  It will be
      // visible until the browser is closed:
      ///////////////////////////////////////////////////

      ExtDesk_WebBrowserPanel webbrowserpanel_form = new ExtDesk_WebBrowserPanel(context);
  
      // The window opens at 800 by 600. PrepareAsync must finish before GetForm returns the
      // hosting form.
      webbrowserpanel_form.Size = new System.Drawing.Size(800,600);

      await webbrowserpanel_form.PrepareAsync();

      ExtDesk_Form form = webbrowserpanel_form.GetForm();

      form.MinimizeBox = false;
      form.MaximizeBox = true;
      form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      // Setting the owner keeps the preview window above this dialog. Because Show is modeless,
      // this method returns while the window stays open.
      form.Owner = (Form) this.formContainer;
      form.ShowInTaskbar = false;
      form.Show();

      // Navigation happens after Show, once the browser is prepared and visible.
      await webbrowserpanel_form.ctlBrowser.NavigateToStringAsync(strHtml);

      return 0;
    }

    ///////////////////////////////////////////////////////////////////////
    // TrlDesk_Compact_EmailTemplate_Select.OnClickInsert():
    // 
    // Return the current selection to the caller:
    ///////////////////////////////////////////////////////////////////////

    public void OnClickInsert(object sender,EventArgs evArgs)
    {
      // The predefined and saved sources share sqlemailtemplatefull and the same database check
      // used by the selection handler.
      if (ToolStripButtonPredefined.Checked || ToolStripButtonSaved.Checked)
      {
        if (ctlTemplateList.SelectedItems.Count == 0)
          ExtDesk_Util.DisplayError("Please select a template to insert.");  

        else 
        {
          ListViewItem listviewitem = ctlTemplateList.GetItem();

          if (listviewitem == null)
            throw new ExtCore_Exception();

          int intTemplateID = (int) listviewitem.Tag;

          if (sqlemailtemplatefull != null)
          {
            if (ToolStripButtonPredefined.Checked)
            {
              if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabaseLicense)
                sqlemailtemplatefull = null;
            }

            else
            {
              if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabasePrimary)
                sqlemailtemplatefull = null;
            }
          }

          if (sqlemailtemplatefull == null)
          {
            sqlemailtemplatefull = new TrlCore_SqlTable_EmailTemplate(context);
            
            if (ToolStripButtonPredefined.Checked)
              sqlemailtemplatefull.sqldatabase = context.global.sqldatabaseLicense;

            sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.EmailTemplateId);
            sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyHtml);
            sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyText);
            sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.FilterContent);

            sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.Subject);
          }

          // The read is skipped when the cached row already has this id. For example, selecting id
          // 17 runs the selection handler, which reads row 17, so Insert finds
          // EmailTemplateId.Data equal to 17 and reuses that row without a query.
          if (sqlemailtemplatefull.EmailTemplateId.Data != intTemplateID)
          {
            int intRc = sqlemailtemplatefull.SqlReadConditional(null,intTemplateID);

            if (intRc != 0)
            {
              MessageBox.Show("Email template \"" +  listviewitem.Text + " [" + intTemplateID.ToString() + " ]\" not found.");
              return;
            }
          }

          // These four public properties are what the caller reads after the dialog returns OK.
          FilterContent = sqlemailtemplatefull.FilterContent.Data;
          Subject = sqlemailtemplatefull.Subject.Text;
          TemplateHtml = sqlemailtemplatefull.BodyHtml.Text;
          TemplateText = sqlemailtemplatefull.BodyText.Text;

          // Preferences are stored before returning, so the next open reselects this source and
          // id.
          SavePreferences();

          ReturnToParentForm(DialogResult.OK);
        }
      }

      else if (ToolStripButtonCampaign.Checked)
      {
        if (ctlTemplateList.SelectedItems.Count == 0)
          ExtDesk_Util.DisplayError("Please select a former email campaign to insert.");  

        else 
        {
          ListViewItem listviewitem = ctlTemplateList.GetItem();

          if (listviewitem == null)
            throw new ExtCore_Exception();

          int intEmailCampaignID = (int) listviewitem.Tag;

          if (sqlemailcampaignfull == null) 
          {
            sqlemailcampaignfull = new TrlCore_SqlTable_EmailCampaign(context);

            sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.EmailCampaignId);
            sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyHtml);
            sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyText);
            sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.FilterContent);
            sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.Subject);
          }

          // The campaign path uses the same reuse-if-same-id rule as the template path above,
          // based on sqlemailcampaignfull.
          if (sqlemailcampaignfull.EmailCampaignId.Data != intEmailCampaignID)
          {
            int intRc = sqlemailcampaignfull.SqlReadConditional(null,intEmailCampaignID);

            if (intRc != 0)
            {
              MessageBox.Show("Email campaign\"" +  listviewitem.Text + " [" + intEmailCampaignID.ToString() + " ]\" not found.");
              return;
            }
          }

          FilterContent = sqlemailcampaignfull.FilterContent.Data;
          Subject = sqlemailcampaignfull.Subject.Text;
          TemplateHtml = sqlemailcampaignfull.BodyHtml.Text;
          TemplateText = sqlemailcampaignfull.BodyText.Text;

          SavePreferences();

          ReturnToParentForm(DialogResult.OK);
        }
      }

      else
        throw new ExtCore_Exception();

      return;
    }

    /// <summary>
    /// Shows or hides the preview pane to match the Preview button. The browser is created and
    /// initialized the first time the pane is shown and then loaded with the current TemplateHtml,
    /// or with an empty body while TemplateHtml is null. Hiding the pane only collapses it and
    /// keeps the browser.
    /// </summary>
    public async Task<int> OnClickPreview(object sender,EventArgs evArgs)
    {
      if (ToolStripButtonPreview.Checked)
      {
        if (WebBrowser == null)
        {
          WebBrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);

          ////////////////////////////////////////////////////////
          // The browser API needs to be initialized when the
          // control is created or before navigation:
          ////////////////////////////////////////////////////////

          await WebBrowser.InitializeAsync();

          WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
          // The browser fills the right-hand split panel next to the list.
          SplitContainer.Panel2.Controls.Add(WebBrowser);

          if (TemplateHtml == null)
            await WebBrowser.NavigateToStringAsync_EmptyBody();

          else
            await WebBrowser.NavigateToStringAsync(TemplateHtml);

        }

        // The pane is expanded whether the browser was just created or already existed.
        SplitContainer.Panel2Collapsed = false;
      } 

      else
        SplitContainer.Panel2Collapsed = true;

      return 0;
    }

    /// <summary>
    /// Opens the rename dialog for the selected saved template as a modal dialog. The dialog
    /// receives the ListViewItem itself, and its resources are released once it closes.
    /// </summary>
    public void OnClickRename(object sender,EventArgs evArgs)
    {
      // Like delete, rename is only valid for saved templates. Its menu item is disabled for the
      // other sources.
      if (!ToolStripButtonSaved.Checked)
        throw new ExtCore_Exception();

      ListViewItem listviewitem = ctlTemplateList.GetItem();
      if (listviewitem == null) 
        return; 

      TrlDesk_Compact_EmailTemplate_Rename ctrlform = new TrlDesk_Compact_EmailTemplate_Rename(context,this);
      ctrlform.ListViewItem = listviewitem;

      ctrlform.LaunchAsModalDialog();
      ctrlform.FreeResources();

      return; 
    }

    /// <summary>
    /// After confirmation, resets the stored preferences to defaults and reapplies them, which
    /// reloads the list, clears the selection and restores the preview and view settings.
    /// </summary>
    public async Task<int> OnClickRestorePreferences(object sender,EventArgs evArgs)
    {
      DialogResult result = ExtDesk_MessageBox.VerifyIntent(this,"Preferences, such as whether the preview pane is visible, will be restored to system defaults.  Do you wish to proceed?");

      if (result != DialogResult.OK) 
        return 0; 

      await SetDefaultPreferencesAsync();
      await ApplyPreferencesAsync();

      return 0; 
    }

    /// <summary>
    /// Empties the list and refreshes the enabled state without loading any source.
    /// </summary>
    public void OnClickType_Blank(object sender,EventArgs evArgs)
    {
      ctlTemplateList.Items.Clear();
      SetControlsEnableState();
      return;
    }

    /// <summary>
    /// With CheckOnClick, the button's Checked state has already been toggled when this runs. If
    /// the button is now checked, the other two are cleared and the stale preview is blanked. If it
    /// was already checked and the click unchecked it, it is checked again so one source always
    /// stays selected. Either way the campaign list is reloaded.
    /// </summary>
    public async Task<int> OnClickType_Campaign(object sender,EventArgs evArgs)
    {
      if (ToolStripButtonCampaign.Checked)
      {
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonSaved.Checked = false;

        if (WebBrowser != null)
          await WebBrowser.NavigateToStringAsync_EmptyBody();

      } 
      
      else ToolStripButtonCampaign.Checked = true;

      ctlTemplateList.Items.Clear();
      LoadList_Campaign();
      SetControlsEnableState();

      return 0; 
    }

    /// <summary>
    /// Handles the Predefined button the same way as the campaign handler: it enforces the
    /// one-of-three choice, blanks the preview on a switch and reloads the predefined list.
    /// </summary>
    public async Task<int> OnClickType_Predefined(object sender,EventArgs evArgs)
    {
      if (ToolStripButtonPredefined.Checked)
      {
        ToolStripButtonSaved.Checked = false;
        ToolStripButtonCampaign.Checked = false; 
        
        if (WebBrowser != null)
          await WebBrowser.NavigateToStringAsync_EmptyBody();
      } 
      
      else
        ToolStripButtonPredefined.Checked = true;

      ctlTemplateList.Items.Clear();
      LoadList_Predefined();
      SetControlsEnableState();

      return 0; 
    }

    /// <summary>
    /// Handles the Saved button the same way as the other source handlers, then reloads the saved
    /// list. SetControlsEnableState then enables Delete, Rename and the owner filter.
    /// </summary>
    public async Task<int> OnClickType_Saved(object sender,EventArgs evArgs)
    {
      if (ToolStripButtonSaved.Checked)
      {
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonCampaign.Checked = false;

        if (WebBrowser != null)
          await WebBrowser.NavigateToStringAsync_EmptyBody();
      } 
      
      else
        ToolStripButtonSaved.Checked = true;

      ctlTemplateList.Items.Clear();
      LoadList_Saved();

      SetControlsEnableState();

      return 0; 
    }

    /// <summary>
    /// Double-clicking a row works the same as the Insert button.
    /// </summary>
    public void OnDoubleClick(object sender,EventArgs evArgs)
    {
      OnClickInsert(sender,evArgs);
    }

    public async Task<int> OnSelectedIndexChanged(object sender,EventArgs eventargs)  
    {
      await OnSelectedIndexChanged_Detail(); 
      return 0; 
    }

    /// <summary>
    /// Reads the full body of the selected row from the active source into TemplateHtml and
    /// TemplateText, and shows the HTML in the preview if a browser exists. It does nothing while
    /// Initializing is set or when no row is selected.
    /// </summary>
    public async Task<int> OnSelectedIndexChanged_Detail()  
    {
      if (Initializing)
        return 0;

      if (ctlTemplateList.SelectedItems.Count == 0)
        return 0;

      ListViewItem listviewitem = ctlTemplateList.SelectedItems[0];         

      int rc;

      if (ToolStripButtonPredefined.Checked || ToolStripButtonSaved.Checked)
      {
        int intTemplateID = (int) listviewitem.Tag;

        // This uses the same rule as in OnClickDisplay: the cached table is discarded when its
        // database does not match the active source.
        if (sqlemailtemplatefull != null)
        {
          if (ToolStripButtonPredefined.Checked)
          {
            if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabaseLicense)
              sqlemailtemplatefull = null;
          }

          else
          {
            if (sqlemailtemplatefull.sqldatabase != context.global.sqldatabasePrimary)
              sqlemailtemplatefull = null;
          }
        }

        if (sqlemailtemplatefull == null)
        {
          sqlemailtemplatefull = new TrlCore_SqlTable_EmailTemplate(context);
          
          if (ToolStripButtonPredefined.Checked)
            sqlemailtemplatefull.sqldatabase = context.global.sqldatabaseLicense;

          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.EmailTemplateId);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyHtml);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.BodyText);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.FilterContent);
          sqlemailtemplatefull.SelectColumn(sqlemailtemplatefull.Subject);
        }

        // The read always runs here, which loads the id that OnClickInsert later compares against
        // to skip a second read.
        rc = sqlemailtemplatefull.SqlReadConditional(null,intTemplateID);

        if (rc != 0)
        {
          ExtDesk_Util.DisplayError("Email template \"" +  listviewitem.Text + " [ " + intTemplateID.ToString() + " ]\" not found -- appears to have been deleted");
          return 0; 
        }

        TemplateHtml = sqlemailtemplatefull.BodyHtml.Text;
        TemplateText = sqlemailtemplatefull.BodyText.Text;

        if (WebBrowser != null) 
          await WebBrowser.NavigateToStringAsync(TemplateHtml); 
      }

      else if (ToolStripButtonCampaign.Checked)
      {
        int intEmailCampaignID = (int) listviewitem.Tag;

        if (sqlemailcampaignfull == null) 
        {
          sqlemailcampaignfull = new TrlCore_SqlTable_EmailCampaign(context);

          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.EmailCampaignId);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyHtml);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.BodyText);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.FilterContent);
          sqlemailcampaignfull.SelectColumn(sqlemailcampaignfull.Subject);
        }

        rc = sqlemailcampaignfull.SqlReadConditional(null,intEmailCampaignID);

        if (rc != 0)
        {
          ExtDesk_Util.DisplayError("Email campaign \"" +  listviewitem.Text + " [ " + intEmailCampaignID.ToString() + " ]\" not found -- appears to have been deleted");
          return 0; 
        }

        TemplateHtml = sqlemailcampaignfull.BodyHtml.Text;
        TemplateText = sqlemailcampaignfull.BodyText.Text;

        if (WebBrowser != null) 
          await WebBrowser.NavigateToStringAsync(TemplateHtml); 
      }

      else
      {
        // With no source checked, the bodies are cleared and the browser is given an empty string.
        TemplateHtml = null;
        TemplateText = null;

        if (WebBrowser != null) 
          await WebBrowser.NavigateToStringAsync(""); 
      }

      return 0; 

    }  ///End of function OnSelectedIndexChanged_Detail

    /// <summary>
    /// Builds the dialog's controls in a fixed order. It restores stored preferences, builds the
    /// split container, list and optional browser, adds the checkboxes, headers and icons, and then
    /// applies the preferences. Event handlers are registered only after ApplyPreferencesAsync, so
    /// restoring state does not trigger them. The context menu is created before
    /// SetControlsEnableState, which sets its Delete and Rename items.
    /// </summary>
    protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel,ExtDesk_Layout layout)
    {
      SupportsResizing = true;
      await RestoreWindowPreferencesAsync();

      ImageList imagelist = new ImageList();

      Text = "Insert Template"; 

      ///////////////////////////////////////////////////
      // When no content type has been stored yet,
      // set the default preferences:
      ///////////////////////////////////////////////////

      if (ContentType == 0)
      {
        // A ContentType of 0 means no preferences were stored, because SavePreferences and
        // SetDefaultPreferencesAsync always write a nonzero code.
        ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc() + " - def default preferences");
        await SetDefaultPreferencesAsync(); 
      }

      /////////////////////////////////////////////
      // Left column - list
      /////////////////////////////////////////////

      layout.OpenColumn();
      layout.NewHalfLine();

      SplitContainer = new ExtDesk_SplitContainer(context);
      // The split container is placed at 1000 by 450 and anchored on all sides, so it grows with
      // the dialog. The list is in Panel1 and the preview in Panel2.
      layout.PlaceControl(SplitContainer,1000,450);
      SplitContainer.AnchorAllSides();
      SplitContainer.Orientation = System.Windows.Forms.Orientation.Vertical;

      SplitContainer.SplitterWidth = 4;  
      SplitContainer.Panel1MinSize = 100;
      SplitContainer.Panel2MinSize = 100;

      // With Panel1 fixed, resizing the dialog changes only the preview side, and the list keeps
      // its width.
      SplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;

      layout.y += 5;

      ctlTemplateList = new ExtDesk_ListView(context);
      ctlTemplateList.Dock = System.Windows.Forms.DockStyle.Fill;
      SplitContainer.Panel1.Controls.Add(ctlTemplateList);

      // The browser is created here only if the stored preferences show the preview. Otherwise
      // OnClickPreview creates it when the user first turns preview on.
      if (PreviewVisible)
      {
        WebBrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);

        ////////////////////////////////////////////////////////
        // The browser API needs to be initialized when the
        // control is created or before navigation:
        ////////////////////////////////////////////////////////

        await WebBrowser.InitializeAsync();

        WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        SplitContainer.Panel2.Controls.Add(WebBrowser);

        // Placeholder text shown until a row is selected.
        await WebBrowser.NavigateToStringAsync("Please make selection");
      }

      ctlTemplateList.Width = 600;

      layout.NewLine();

      ctlDetails = layout.CreateCheckBox("Details",false);
      ctlDetails.AnchorBottomLeft();

      // The My Templates Only checkbox exists only in internal marketing mode. Elsewhere
      // ctlMyTemplatesOnly stays null, and every user of it checks for that.
      if (context.global.IsInternalMarketingMode)
      {
        layout.x += 100;
        ctlMyTemplatesOnly = layout.CreateCheckBox("[Internal] My Templates Only",200);

        // For the two user ids listed here, the checkbox starts checked. All other users start
        // with it cleared.
        switch (context.global.UserId)
        {
        case 43697:
        case 48883:
          ctlMyTemplatesOnly.Checked = true;
          break;
        }

        ctlMyTemplatesOnly.AnchorBottomLeft();
        ctlMyTemplatesOnly.RegisterCheckedChanged(OnCheckedChanged_MyTemplatesOnly);
      }

      layout.NewLine();

      layout.CloseColumn();

      ctlTemplateList.FullRowSelect = true ;
      ctlTemplateList.HideSelection = false;
      ctlTemplateList.AllowColumnReorder = false;
      ctlTemplateList.MultiSelect = false;
      ctlTemplateList.Name = "listviewTemplateSave";
      ctlTemplateList.TabIndex = 0;
      ctlTemplateList.View = System.Windows.Forms.View.List;
      ctlTemplateList.Scrollable = true;
      ctlTemplateList.GridLines = true;

      // This initial descending sort is replaced by the saved-list loader and by the Details
      // checkbox handler.
      ctlTemplateList.Sorting = System.Windows.Forms.SortOrder.Descending;

      // The header widths come from the stored preferences. The column order Name, Subject,
      // Created must match the subitems added by LoadList_Detail.
      ColumnHeaderName = ctlTemplateList.AddHeader("Name",ColumnWidth1);
      ColumnHeaderSubject = ctlTemplateList.AddHeader("Subject",ColumnWidth2);
      ColumnHeaderCreateDate = ctlTemplateList.AddHeader("Created",ColumnWidth3);

      // The order these images are added fixes the indexes used by LoadList_Detail: 0 html, 1 rtf,
      // 2 template, 3 mail item.
      imagelist.Images.Add(ExtDesk_Icon.html16);
      imagelist.Images.Add(ExtDesk_Icon.rtf16);
      imagelist.Images.Add(ExtDesk_Icon.template16); 
      imagelist.Images.Add(ExtDesk_Icon.mail_item16); 

      ctlTemplateList.SmallImageList = imagelist;
      // This runs after the list, headers, split container and ctlDetails exist, because
      // ApplyPreferencesAsync writes to all of them.
      await ApplyPreferencesAsync();

      ctlDetails.RegisterCheckedChanged(OnCheckedChanged_Details);

      ctlTemplateList.PrepareSorting();

      ctlTemplateList.RegisterDoubleClick(OnDoubleClick);
      ctlTemplateList.RegisterSelectedIndexChanged(OnSelectedIndexChanged);

      CreateControlButton_Cancel();
      // Insert becomes the accept button, so pressing Enter runs OnClickInsert.
      AcceptButton = CreateControlButton("Insert",OnClickInsert);

      PrepareControls_ContextMenu();

      SetControlsEnableState();

      return 0;
    }

    /// <summary>
    /// Builds the list's context menu with Display, Delete and Rename. Each item's first argument
    /// is an index into this menu's own image list: 2 views, 0 delete, 1 mail folder.
    /// </summary>
    public void PrepareControls_ContextMenu()
    {
      ExtDesk_ContextMenuStrip contextmenu = new ExtDesk_ContextMenuStrip(context);
      ImageList imagelist = new ImageList();

      ctlTemplateList.SetContextMenuStrip(contextmenu);

      imagelist.Images.Add(ExtDesk_Icon.delete_x16);
      imagelist.Images.Add(ExtDesk_Icon.mail_folder16);
      imagelist.Images.Add(ExtDesk_Icon.views16);
       
      contextmenu.ImageList = imagelist;

      ctlDisplay = contextmenu.CreateMenuItem(2,"Display",null,OnClickDisplay);
      contextmenu.CreateDivider();

      ctlDelete = contextmenu.CreateMenuItem(0,"Delete",null,OnClickDelete);
      ctlRename = contextmenu.CreateMenuItem(1,"Rename...",null,OnClickRename);
    }

    /// <summary>
    /// Adds the three source buttons, the Preview toggle and an Other drop-down for restoring
    /// preferences. The initial Checked values here are provisional, because ApplyPreferencesAsync
    /// later sets the source and preview buttons from the stored preferences.
    /// </summary>
    public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
    {
      ToolStripButtonPredefined = toolstrip.AddButton("Predefined templates","List Trail Blazer - provided email templates",ExtDesk_Icon.html16,OnClickType_Predefined);
      ToolStripButtonPredefined.CheckOnClick = true;
      ToolStripButtonPredefined.Checked = false;

      ToolStripButtonSaved = toolstrip.AddButton("Saved templates","List saved email templates",ExtDesk_Icon.html16,OnClickType_Saved);
      ToolStripButtonSaved.CheckOnClick = true;
      ToolStripButtonSaved.Checked = true;

      ToolStripButtonCampaign = toolstrip.AddButton("Email campaigns","List email campaigns",ExtDesk_Icon.mail_item16,OnClickType_Campaign);
      ToolStripButtonCampaign.CheckOnClick = true;
      ToolStripButtonCampaign.Checked = false;

      toolstrip.AddSeparator();

      // Preview uses the async button variant because OnClickPreview awaits browser creation and
      // navigation.
      ToolStripButtonPreview = toolstrip.AddAsyncButton("Preview","Show template/campaign preview",ExtDesk_Icon.web_download16,OnClickPreview);
      ToolStripButtonPreview.CheckOnClick = true;
      ToolStripButtonPreview.Checked = true;

      toolstrip.AddSeparator();
      ToolStripDropDownButtonOther = toolstrip.AddDropDownButton("Other","Other menu options");
      ToolStripDropDownButtonOther.Add("Restore prefererences","Restore preferences (such as whether the preview is displayed) to system defaults",null,OnClickRestorePreferences);
      return;
    }

    /// <summary>
    /// Converts the current control state into stored preference values and marks a save as needed
    /// only if something changed. For example, reopening and cancelling without touching anything
    /// makes every comparison equal, so the method returns without setting PreferenceSaveNeeded.
    /// </summary>
    public void SavePreferences()
    {
      int intContentType;

      // The source code is 53084 for Predefined, 53085 for Saved and 53086 for Campaign.
      // ApplyPreferencesAsync maps these same values back to buttons, and when no button is
      // checked the Predefined code is stored.
      if (ToolStripButtonPredefined.Checked)
        intContentType = 53084;

      else if (ToolStripButtonSaved.Checked)
        intContentType = 53085;

      else if (ToolStripButtonCampaign.Checked)
        intContentType = 53086;

      else
        intContentType = 53084;

      int intObjectId;

      // With no selection, 0 is stored, and ApplyPreferencesAsync skips reselection for that
      // value.
      if (ctlTemplateList.SelectedItems.Count == 0)
        intObjectId = 0;

      else
      {
        ListViewItem listviewitem = ctlTemplateList.SelectedItems[0];         
        intObjectId = (int) listviewitem.Tag;
      }

      int intViewType;

      if (ctlDetails.Checked)
        intViewType = 53097;

      else
        intViewType = 53096;

      if (intContentType == ContentType && intObjectId == ObjectId && PreviewVisible == ToolStripButtonPreview.Checked && ViewType == intViewType && 
        SplitterDistance == SplitContainer.SplitterDistance && ColumnWidth1 == ColumnHeaderName.Width && ColumnWidth2 == ColumnHeaderSubject.Width && ColumnWidth3 == ColumnHeaderCreateDate.Width)
        return; 

      ContentType = intContentType;
      ObjectId = intObjectId;
      PreviewVisible = ToolStripButtonPreview.Checked;
      ViewType = intViewType;
      SplitterDistance = SplitContainer.SplitterDistance;
      ColumnWidth1 = ColumnHeaderName.Width;
      ColumnWidth2 = ColumnHeaderSubject.Width;
      ColumnWidth3 = ColumnHeaderCreateDate.Width;

      PreferenceSaveNeeded = true;
      return;
    }

    /// <summary>
    /// Enforces the one-of-three source choice and enables the source-specific controls. Delete,
    /// Rename and the owner filter are enabled only for saved templates. If no button is checked,
    /// nothing is changed. It must run after PrepareControls_ContextMenu because it sets ctlDelete
    /// and ctlRename.
    /// </summary>
    public void SetControlsEnableState()
    {
      ///////////////////////////////////////////////////////////
      // Note at this stage the state of the predefined button is
      // already set at this point:
      ///////////////////////////////////////////////////////////

      if (ToolStripButtonPredefined.Checked)
      {
        ToolStripButtonSaved.Checked = false;
        ToolStripButtonCampaign.Checked = false;

        if (ctlMyTemplatesOnly != null)
          ctlMyTemplatesOnly.Enabled = false;

        ctlDelete.Enabled = false;
        ctlRename.Enabled = false;
      }

      else if (ToolStripButtonSaved.Checked)
      {
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonCampaign.Checked = false;

        if (ctlMyTemplatesOnly != null)
          ctlMyTemplatesOnly.Enabled = true;

        ctlDelete.Enabled = true;
        ctlRename.Enabled = true;
      } 

      else if (ToolStripButtonCampaign.Checked)
      {
        ToolStripButtonPredefined.Checked = false;
        ToolStripButtonSaved.Checked = false;

        if (ctlMyTemplatesOnly != null)
          ctlMyTemplatesOnly.Enabled = false;

        ctlDelete.Enabled = false;
        ctlRename.Enabled = false;
      }

      return;
    }

    ///////////////////////////////////////////////////////////////////////
    // TrlDesk_Compact_EmailTemplate_Select.SetDefaultPreferencesAsync():
    //
    // Set preferences to system-provided defaults.
    ///////////////////////////////////////////////////////////////////////

    public override async Task<int> SetDefaultPreferencesAsync()
    {
      TrlCore_SqlTable_EmailTemplate sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);

      sqlemailtemplate.SelectColumn(sqlemailtemplate.EmailTemplateId);
      sqlemailtemplate.Where(sqlemailtemplate.MessageType,"=",2);
      sqlemailtemplate.SqlLoad();

      if (sqlemailtemplate.dtable.Rows.Count == 0) 
        ContentType = 53084;

      else
        ContentType = 53085;

      ObjectId = 0;

      if (WebBrowser != null)
        await WebBrowser.NavigateToStringAsync_EmptyBody();

      SplitterDistance = 600;

      ColumnWidth1 = 240;
      ColumnWidth2 = 240;
      ColumnWidth3 = 80;

      ViewType = 53097;
      PreviewVisible = true;

      PreferenceSaveNeeded = true;

      return 0;
    }

  	/// <summary>
  	/// This dialog takes no parameters that need checking.
  	/// </summary>
  	public override void VerifyParameters()
  	{
      return;
    }

  } ///End of class TrlDesk_Compact_EmailTemplate_Select

}  ///End of namespace TrlDeskNet
