/*
 * Implements a base list window for metadatabase records. The window shows one grid row per
 * database and hangs many maintenance actions off a File menu, a tool strip and a cell context
 * menu. The host calls the overrides to build the SELECT column list, the grid headings and the
 * caption, and UpdateVirtualColumns then fills extra per-row values by connecting to each eligible
 * database. Nearly every member reads the shared sqlmetadatabase property, so it must be assigned
 * before PrepareData runs. Most action handlers hand that same table object to a modal dialog
 * panel, and some handlers also build output directly from its rows.
 */
namespace TrlDeskNet
{
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Text;
  using ExtCore;
  using ExtDeskNet;
  using TrlCore;
  using System.Windows.Forms;
  #region Development Data-> Generation Log
  // Development Data -> Generation Log

  // Generation Log
  // - Template version          : 3.0.558.44001
  // - Template name             : List_MasterTable_ProgressCancel.cst
  // - File name                 : TrlDesk_Int_List_MetaDatabase_Base.cs
  // - Last generation timestamp : 4/19/2023 11:06:09 AM
  // - Signature                 : C3C4ACCDC4B01E0278E757D8FCF908C9

  #endregion

  /// <summary>
  /// This class implements the list session interface elements for the "metadatabase" table.
  /// </summary>
  /// <remarks>
  /// If you would like to add additional behavior, do it in the derived class. If and when the generator runs again, 
  /// it will replace this file but leave the derived class alone.
  /// </remarks>
  public abstract class TrlDesk_Int_List_MetaDatabase_Base: TrlDesk_Panel_List
  {
    #region Select Command
    // Select Command

    /// <summary>
    /// Get and set the active SQL meta table object for the list.
    /// </summary>
    public TrlCore.TrlCore_SqlTable_MetaDatabase sqlmetadatabase
    {
      // Shared by every handler and adjunct in this class, and PrepareData also stores it in the
      // base sqltable. A null value fails at the first access in PrepareData, so it must be
      // assigned first.
      get;
      set;
    }
    #endregion

    #region Construction and Destruction
    // Construction and Destruction

    /// <summary>
    /// Construct an instance on the user list session interface for the  table.
    /// </summary>
    public TrlDesk_Int_List_MetaDatabase_Base(TrlCore.TrlCore_Context context)
    //----------------------------------------------------------------------
    : base(context)
    {
      // Default screen settings
      //////////////////////////
      this.ShowIncludeColumn = true;
      // These flags are set after the base constructor has run, so they override whatever defaults
      // the base class assigned.
      this.ShowSummary_All   = true;
      this.EnableMenuFile = true;

      // Launch in list mode behavior
      ///////////////////////////////
      this.LaunchTitle = "Metadatabase List";
      // These two strings are only stored here. The base class reads them when it launches the
      // window in list mode.
      this.LaunchProgressMessage = "Preparing metadatabase list...";
    }
    #endregion

    #region ActionOpenNew
    // ActionOpenNew

    /// <summary>
    /// Implement the Open New action by launching an edit list in a modal dialog form.
    /// </summary>
    public override void ActionOpenNew()
    //----------------------------------------------------------------------
    {
      // Use the edit page class to create a window with controls and associated logic
      /////////////////////////////////////////////////////////////////////////////////
      ExtDesk_Panel_Card panel = new TrlDesk_Card_MetaDatabase(this.context, this.formContainer);
      // A RecordID of zero means the card starts without an existing record id, which is how the
      // Open New action begins a blank entry.
      panel.RecordID = 0;
      // This uses LaunchAsMDIForm rather than the LaunchAsModalDialog call that the menu handlers
      // below use.
      panel.LaunchAsMDIForm();
    }
    #endregion

    #region Context Menu Handlers List
    // Context Menu Handlers List

    /// <summary>
    /// OnClick handler for build-an-application menu choice.
    /// </summary>
    public void OnClick_BuildIISApplication(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Activate the questions dialog
      ////////////////////////////////
      DialogResult result;
      TrlDesk_Compact_CreateIISApplications panel;
      TrlDesk_Compact_CreateIISApplicationQuestions panelquestions;

      // The questions dialog runs first. If the user does not confirm with OK, no table columns
      // are loaded and no process panel is created.
      panelquestions = new TrlDesk_Compact_CreateIISApplicationQuestions(this.context, this.formContainer);
      result = panelquestions.LaunchAsModalDialog();
      // The questions panel's resources are freed here, but the same object is still handed to the
      // process panel below.
      panelquestions.FreeResources();
      if (result != DialogResult.OK)
        return;

      // Preload needed sql table columns
      ///////////////////////////////////
      sqlmetadatabase.EnsureDataPresentOpen();
      // These calls, bracketed by the open and close calls around them, make sure the DatabaseName
      // and WebPrescribedDLLVersion columns hold data before the table is passed on. SetSqlSelect
      // already selects both columns, but this keeps the action working whatever the current
      // selection is.
      sqlmetadatabase.EnsureSelected(sqlmetadatabase.DatabaseName);
      sqlmetadatabase.EnsureSelected(sqlmetadatabase.WebPrescribedDLLVersion);
      sqlmetadatabase.EnsureDataPresentClose();

      
      // Activate the process dialog
      //////////////////////////////
      panel = new TrlDesk_Compact_CreateIISApplications(this.context, this.formContainer);
      // The process panel is told to bypass database validation, and it receives both the answered
      // questions panel and the shared table before it is launched.
      panel.BypassDatabaseValidation = true;
      panel.Formquestions = panelquestions;
      panel.sqlmetadatabase = sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for check integrity menu choice.
    /// </summary>
    public void OnClick_CheckIntegrity(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // This follows the same pattern as most handlers below: build a compact panel on this
      // window's context and form container, share the current table so the panel works on the
      // listed rows, show it modally, then free its resources once it closes.
      ExtDesk_Compact_CheckIntegrity panel = new ExtDesk_Compact_CheckIntegrity(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for correct menu choice.
    /// </summary>
    public void OnClick_Correct(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Correct database data...".
      TrlDesk_Compact_Correct panel = new TrlDesk_Compact_Correct(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for create failover commands.
    /// </summary>
    public void OnClick_CreateFailoverCommands(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Preset local variables
      /////////////////////////
      System.Int32 i;
      // This sets the spacing of the optional pause lines that the loop below inserts into the
      // script.
      System.Int32 count = 10; // Number of commands between waits
      
      // Make sure the list is not empty 
      //////////////////////////////////
      if (sqlmetadatabase.dtable.Rows.Count == 0)
        ExtDesk_Util.DisplayError("The database list is empty -- please search for the databases you wish to failover");

      // Create the failover commands
      ///////////////////////////////
      else
        {
          // The script starts with "use master" and a blank line. If rows exist but none is both
          // included and mirrored, only this header is saved and copied.
          System.Text.StringBuilder stringbuilder = new System.Text.StringBuilder();
          stringbuilder.AppendLine("use master");
          stringbuilder.AppendLine("");
          for (i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
          {
            // GetData(i) loads row i into the column objects, so the Include, Mirrored and
            // DatabaseName reads below refer to that row.
            sqlmetadatabase.GetData(i);
            // Rows whose include checkbox is cleared in the grid are skipped entirely, and so are
            // rows whose Mirrored flag is false.
            if (!sqlmetadatabase.Include.Data)
              continue;
            if (sqlmetadatabase.Mirrored.Data)
            {
              // The database name text is concatenated straight into the command. A row named
              // Sales yields "alter database Sales set partner failover" followed by "go".
              stringbuilder.AppendLine("alter database "+sqlmetadatabase.DatabaseName.Text+" set partner failover");
              stringbuilder.AppendLine("go");
              // The pause test uses the row index, not a count of emitted commands. Index 0 fails
              // the second test (0 >= 9 is false), while indexes 10, 20, 30 and so on pass, but
              // only when that particular row is included and mirrored.
              if (i % count == 0 && i >= count-1)
                {
                stringbuilder.AppendLine("waitfor delay '00:05' -- pause every 10th database");
                }
            }
          }

          // Finally, save the command to a file, copy command to the clipboard
          /////////////////////////////////////////////////////////////////////
          OnClick_CreateFailoverCommands_SaveFile(stringbuilder.ToString());
          // The same script text goes to both the file and the clipboard. The save method returns
          // quietly on cancel, and this clipboard copy and the result message still follow it.
          System.Windows.Forms.Clipboard.SetText(stringbuilder.ToString());

          // Display finished message
          ///////////////////////////
          ExtCore_Util.DisplayResult(this.context, "The SQL failover commands have been saved to a file and copied to your clipboard.");
        }
    }
    /// <summary>
    /// Shows a Save As dialog rooted in the user's Personal folder and writes strWork as a single
    /// text file. The method is public and is called only by the failover handler above.
    /// </summary>
    public void OnClick_CreateFailoverCommands_SaveFile(string strWork)
    //----------------------------------------------------------
    {
      // Ensure the directory is present
      ///////////////////////////////////
      string strFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      // The folder is created when it is missing, so the dialog's InitialDirectory points to a
      // folder that exists.
      if (!Directory.Exists(strFolder))
        Directory.CreateDirectory(strFolder);

      // Navigate to the file
      ///////////////////////
      TextWriter textwriter;
      SaveFileDialog savefiledialog = new SaveFileDialog();
      savefiledialog.Title = "Save Failover script - Save As";
      savefiledialog.RestoreDirectory = true;
      savefiledialog.InitialDirectory = strFolder;
      // The default name is "sqlfailover" followed by the current month, day and two-digit year,
      // with no time part.
      savefiledialog.FileName = "sqlfailover" + System.DateTime.Now.ToString("MMddyy");
      ExtDesk_FileDialogFilter filterpspp = new ExtDesk_FileDialogFilter();
      filterpspp.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
      // SetFilterIndex is called after the text filter is added and before the all-files filter,
      // which appears to make the text filter the preselected choice.
      filterpspp.SetFilterIndex();

      // Add the rest of the filters
      //////////////////////////////
      filterpspp.AddFilterItem("All files (*.*)", "*.*", null);
      savefiledialog.SetDialogFilter(filterpspp);
      // Cancelling or closing the dialog returns without writing anything.
      DialogResult result = savefiledialog.ShowDialog();
      if (result != DialogResult.OK)
        return;

      // Ensure folder exists and save the output file
      ////////////////////////////////////////////////
      (int status, string path) = savefiledialog.GetValidatedPath();
      if (status != 0)
        return;

      // Write the file
      /////////////////
      FileInfo fileinfo = new FileInfo(path);
      // CreateText overwrites an existing file at the path, and WriteLine appends one line break
      // after the whole script.
      textwriter = fileinfo.CreateText();
      textwriter.WriteLine(strWork);
      textwriter.Close();
    }

    /// <summary>
    /// OnClick handler for create SQL user.
    /// </summary>
    public void OnClick_CreateSQLUser(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Create SQL user...".
      TrlDesk_Compact_CreateSqlUser panel = new TrlDesk_Compact_CreateSqlUser(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for credit card backfill 
    /// </summary>
    public void OnClick_CreditCardBackfill(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Credit card backfill...".
      TrlDesk_Compact_CreditCardBackfill panel = new TrlDesk_Compact_CreditCardBackfill(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for delete constraints.
    /// </summary>
    public void OnClick_DeleteConstraints(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // The File menu only adds this entry when the signed-in user id equals 5.
      TrlDesk_Compact_DeleteConstraints panel = new TrlDesk_Compact_DeleteConstraints(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for delete extra tables.
    /// </summary>
    public void OnClick_DeleteExtraTables(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Delete extra tables...", which every user sees.
      TrlDesk_Compact_DeleteExtraTables panel = new TrlDesk_Compact_DeleteExtraTables(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for delete traggers.
    /// </summary>
    public void OnClick_DeleteTriggers(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Delete triggers...".
      TrlDesk_Compact_DeleteTriggers panel = new TrlDesk_Compact_DeleteTriggers(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for force sql backup 
    /// </summary>
    public void OnClick_ForceSqlBackup(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Like the delete-constraints entry, this one is added to the File menu only for user id 5.
      TrlDesk_Compact_ForceSqlBackup panel = new TrlDesk_Compact_ForceSqlBackup(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for grant special permissions.
    /// </summary>
    public void OnClick_GrantSpecialPermissions(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Grant special permissions...".
      TrlDesk_Compact_GrantSpecialPermissions panel = new TrlDesk_Compact_GrantSpecialPermissions(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh constraints.
    /// </summary>
    public void OnClick_RefreshConstraints(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Refresh constraints...".
      TrlDesk_Compact_RefreshConstraints panel = new TrlDesk_Compact_RefreshConstraints(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh C# procs.
    /// </summary>
    public void OnClick_RefreshCshProcs(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Verify that we are running on an acceptable server
      /////////////////////////////////////////////////////
      System.Int32 result = ExtDesk_Util.VerifyRunningOnStagingOrIISxxServer(this);
      // Any nonzero result from the server check ends the handler before a panel is created. This
      // is the only panel handler with a check of this kind.
      if (result != 0)
        return;

      // Activate dialog panel
      ////////////////////////
      TrlDesk_Compact_RefreshCshProcs panel = new TrlDesk_Compact_RefreshCshProcs(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh indexes.
    /// </summary>
    public void OnClick_RefreshIndexes(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Refresh indexes...".
      TrlDesk_Compact_RefreshIndexes panel = new TrlDesk_Compact_RefreshIndexes(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh SQL procs.
    /// </summary>
    public void OnClick_RefreshSQLProcs(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Refresh SQL procs...".
      TrlDesk_Compact_RefreshSQLProcs panel = new TrlDesk_Compact_RefreshSQLProcs(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh triggers.
    /// </summary>
    public void OnClick_RefreshTriggers(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Refresh triggers...".
      TrlDesk_Compact_RefreshTriggers panel = new TrlDesk_Compact_RefreshTriggers(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh types.
    /// </summary>
    public void OnClick_RefreshTypes(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Refresh types...".
      TrlDesk_Compact_RefreshTypes panel = new TrlDesk_Compact_RefreshTypes(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for refresh web DLL.
    /// </summary>
    public void OnClick_RefreshWebDLL(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // No menu or tool strip entry in this class points to this handler, so any caller has to be
      // wired up elsewhere.
      TrlDesk_Compact_RefreshWebDLL panel = new TrlDesk_Compact_RefreshWebDLL(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for rename derived columns.
    /// </summary>
    public void OnClick_RenameColumns_Derived(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Rename derived columns...".
      TrlDesk_Compact_RenameDerivedColumns panel = new TrlDesk_Compact_RenameDerivedColumns(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set database containment.
    /// </summary>
    public void OnClick_SetDatabaseContainment(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Set database containment...".
      TrlDesk_Compact_SetDatabaseContainment panel = new TrlDesk_Compact_SetDatabaseContainment(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set database level.
    /// </summary>
    public void OnClick_SetDatabaseLevel(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Added to the File menu only for user id 5.
      TrlDesk_Compact_SetDatabaseLevel panel = new TrlDesk_Compact_SetDatabaseLevel(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set minimum application level menu choice.
    /// </summary>
    public void OnClick_SetMinApplLevel(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the "Application Level" tool strip button rather than from the File menu.
      TrlDesk_Compact_SetMinApplLevel panel = new TrlDesk_Compact_SetMinApplLevel(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set permitted domains.
    /// </summary>
    public void OnClick_SetPermittedDomains(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "SetPermittedDomains...".
      TrlDesk_Compact_SetPermittedDomains panel = new TrlDesk_Compact_SetPermittedDomains(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set TB RDP Desktop exe version menu choice.
    /// </summary>
    public void OnClick_SetRdpTBDesktopVersion(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the "RDP TB Desktop Version" tool strip button.
      TrlDesk_Compact_SetRdpTBDesktopVersion panel = new TrlDesk_Compact_SetRdpTBDesktopVersion(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set admin user password menu choice.
    /// </summary>
    public void OnClick_SetUSerAdminPassword(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Set TB Admin user password...".
      TrlDesk_Compact_SetUserAdminPassword panel = new TrlDesk_Compact_SetUserAdminPassword(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set password.
    /// </summary>
    public void OnClick_SetPassword(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Set SQL password...".
      TrlDesk_Compact_SetPassword panel = new TrlDesk_Compact_SetPassword(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for set prescribed web DLL version menu choice.
    /// </summary>
    public void OnClick_SetPrescribedWebDLLVersion(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // No menu or tool strip entry in this class points to this handler.
      TrlDesk_Compact_SetPrescribedWebDLL panel = new TrlDesk_Compact_SetPrescribedWebDLL(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for upgrade databases.
    /// </summary>
    public void OnClick_Upgrade(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the "Upgrade" tool strip button.
      TrlDesk_Compact_Upgrade panel = new TrlDesk_Compact_Upgrade(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for verify replica.
    /// </summary>
    public void OnClick_VerifyReplica(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Verify SQL replica...".
      TrlDesk_Compact_VerifyReplica panel = new TrlDesk_Compact_VerifyReplica(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for verify web services menu choice.
    /// </summary>
    public void OnClick_VerifyWebServices(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Reached from the File menu entry "Verify web services...".
      TrlDesk_Compact_VerifyWebServices panel = new TrlDesk_Compact_VerifyWebServices(this.context, this.formContainer);
      panel.sqlmetadatabase = this.sqlmetadatabase;
      panel.LaunchAsModalDialog();
      panel.FreeResources();
    }

    /// <summary>
    /// OnClick handler for whitelist sql plugin.
    /// </summary>
    public void OnClick_WhiteListSqlPluginAssembly(System.Object sender, System.EventArgs evArgs)
    //----------------------------------------------------------------------
    {
      // Unlike the handlers above, this one opens no panel and does not use the shared table. It
      // passes only the context to a static call.
      TrlDesk_SqlDatabase.WhitelistSqlPluginAssembly(this.context);
    }

    /// <summary>
    /// OnClick handler for the grid permitted_domains.
    /// </summary>
    public void OnLinkClicked_PermittedDomains(String strValue)
    //----------------------------------------------------------------------
    {
      // Use default .NET browser for now...
      //////////////////////////////////////
      System.Diagnostics.Process.Start(strValue);
    }

    /// <summary>
    /// Prepare the window, menu, and data controls with adjuncts.
    /// </summary>
    protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
    //----------------------------------------------------------------------
    {
      // Default behavior
      ///////////////////
      this.SetWindowTitle("Database List");
    }
    #endregion

    #region Grid Control Adjuncts
    // Grid Control Adjuncts

    /// <summary>
    /// Prepare the DataGridView instance.
    /// </summary>
    public override void PrepareGrid()
    //----------------------------------------------------------------------
    {
      // Register grid control context menu handlers
      //////////////////////////////////////////////
      this.DataGridUnit.RegisterCellContextMenuStripNeeded(this.OnCellContextMenuStripNeeded);
    }

    /// <summary>
    /// Builds a new context menu strip on each right-click. Developers also get a grid properties
    /// item, and every user gets a copy-cell item that carries the clicked cell in its Tag.
    /// </summary>
    void
    OnCellContextMenuStripNeeded(
      System.Object sender,
      System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs
    )
    //-------------------------------------------------------
    { 
      // A fresh strip is built for each request, so the menu items never build up over repeated
      // right-clicks.
      ExtDesk_ContextMenuStrip strip = new ExtDesk_ContextMenuStrip(this.context);

      // Internal development features
      ////////////////////////////////
      if (this.context.global.Developer)
      {
        // This item exists only when the global Developer flag is set, and it calls the grid's own
        // properties handler.
        ExtDesk_ToolStripMenuItem menuitem6 = strip.CreateMenuItem("[Internal] DataGridView Properties...", null, new System.EventHandler(this.DataGridUnit.datagridview.OnControlProperties));
        menuitem6.Image = ExtDesk_Icon.properties16;
      }

      // Copy the text of the cell to the clipboard
      /////////////////////////////////////////////
      int rowIndex = datagridviewcellmenustripneededeventargs.RowIndex;
      // Both indexes come from the event, so the cell used here is the one under the mouse, not
      // the current selection.
      int colIndex = datagridviewcellmenustripneededeventargs.ColumnIndex;
      var cell = this.DataGridUnit.datagridview[colIndex, rowIndex];
      // Position takes a row offset within the visible area, so the absolute row index is reduced
      // by the first displayed row. Row 25 with row 20 at the top gives an offset of 5.
      this.DataGridUnit.Position(cell.ColumnIndex, cell.RowIndex - this.DataGridUnit.datagridview.FirstDisplayedScrollingRowIndex);
      // The cell object is stored as the menu item's tag, and GetCellValue casts it back from the
      // sender's Tag.
      ExtDesk_ToolStripMenuItem menuitem5 = strip.CreateMenuItem("Copy Cell Value to Clipboard", cell, new System.EventHandler(this.GetCellValue));
      // Assigning the strip to the event args is what makes the grid show it for this cell.
      datagridviewcellmenustripneededeventargs.ContextMenuStrip = strip;
    }

    /// <summary>
    /// OnClick handler for get cell value menu choice.
    /// </summary>
    public void GetCellValue(System.Object sender, System.EventArgs evArgs)
    //-------------------------------------------------------
    {
      // A null cell value becomes a null string through ?., and StringBuilder treats that as
      // empty. The whitespace test below therefore catches null, empty and blank cells alike.
      StringBuilder work = new StringBuilder(((DataGridViewCell)((ExtDesk_ToolStripMenuItem)sender).Tag).Value?.ToString());
      // Clipboard.SetText throws on null or empty text, so the method stops here with a message
      // instead.
      if (string.IsNullOrWhiteSpace(work.ToString()))
      {
        ExtCore_Util.DisplayResult(this.context, "Nothing copied to clipboard Text value for cell was null or white space");
        return;
      }
      Clipboard.SetText(work.ToString());

      return;
    }
    #endregion

    #region Data Session Adjuncts
    // Data Session Adjuncts

    /// <summary>
    /// Prepare the virtual table instance including table selection table formatting options.
    /// </summary>
    public override void PrepareData()
    //----------------------------------------------------------------------
    {
      // Accessibility
      ////////////////
      this.LoadDataGridAtStartup_AutoSetLogic = false;
      // The grid is not filled when the window opens, and the automatic logic that would decide
      // otherwise is switched off. Rows appear only after a search is run.
      this.LoadDataGridAtStartup = false;

      // Default one-time-only behavior
      /////////////////////////////////
      sqlmetadatabase.ShowProgressBarDuringLoad = true;
      // These settings are applied once, when the data is prepared. Editing is allowed and the New
      // button is shown, and Open New then goes to ActionOpenNew.
      this.AllowEdit = true;
      this.ShowNewButton = true;
      // The search object returned by GetSearch is cast to the metadatabase search type. A search
      // of any other type would throw an InvalidCastException here.
      sqlmetadatabase.search = (TrlDesk_Search_MetaDatabase)sqlmetadatabase.GetSearch();
      // Storing the table in the base sqltable lets the generic list machinery load, page and
      // print the same object that the handlers in this class use.
      this.sqltable   = sqlmetadatabase;
    }
    #endregion
    
    #region Menu Control Adjuncts
    // Menu Control Adjuncts

    /// <summary>
    /// Prepare the File menu on the menu bar.
    /// </summary>
    public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternal)
    //----------------------------------------------------------------------
    {
      // Action menu choices
      //////////////////////
      menufile.Add("Create failover commands...", this.OnClick_CreateFailoverCommands);
      // The order of the calls here sets the menu order, and each CreateDivider starts a new
      // visual group.
      menufile.Add("Credit card backfill...", this.OnClick_CreditCardBackfill);
      menufile.Add("Verify SQL replica...", this.OnClick_VerifyReplica);
      menufile.Add("Verify web services...", this.OnClick_VerifyWebServices);
      menufile.CreateDivider();
      menufile.Add("Refresh constraints...", this.OnClick_RefreshConstraints);
      menufile.Add("Refresh indexes...", this.OnClick_RefreshIndexes);
      menufile.Add("Refresh C# procs...", this.OnClick_RefreshCshProcs);
      menufile.Add("Refresh SQL procs...", this.OnClick_RefreshSQLProcs);
      menufile.Add("Refresh triggers...", this.OnClick_RefreshTriggers);
      menufile.Add("Refresh types...", this.OnClick_RefreshTypes);
      menufile.Add("Whitelist Sql Plugin Assembly (holds C# procs)", this.OnClick_WhiteListSqlPluginAssembly);
      menufile.CreateDivider();
      // Entries with a user-id test appear only for user id 5. All other entries are added for
      // every user.
      menufile.Add("Delete extra tables...", this.OnClick_DeleteExtraTables);
      if (context.global.UserId == 5)
        menufile.Add("[Alex] Delete constraints...", this.OnClick_DeleteConstraints);
      menufile.Add("Delete triggers...", this.OnClick_DeleteTriggers);
      menufile.Add("Rename derived columns...", this.OnClick_RenameColumns_Derived);
      menufile.Add("Correct database data...", this.OnClick_Correct);
      menufile.CreateDivider();

      // Admin level only actions
      ///////////////////////////
      if (context.global.UserId == 5)
        menufile.Add("[Alex] Force SQL backup...", this.OnClick_ForceSqlBackup);
      // The containment entry is always added, while the neighbouring backup and level entries
      // depend on the user id.
      menufile.Add("Set database containment...", this.OnClick_SetDatabaseContainment);
      if (context.global.UserId == 5)
        menufile.Add("[Alex] Set database level...", this.OnClick_SetDatabaseLevel);
      menufile.Add("Create SQL user...", this.OnClick_CreateSQLUser);
      menufile.Add("Grant special permissions...", this.OnClick_GrantSpecialPermissions);
      menufile.Add("SetPermittedDomains...", this.OnClick_SetPermittedDomains);
      menufile.Add("Set SQL password...", this.OnClick_SetPassword);
      menufile.Add("Set TB Admin user password...", this.OnClick_SetUSerAdminPassword);
      // The divider separates the database actions from the print and close entries, which use
      // base-class handlers.
      menufile.CreateDivider();

      // Standard selection choices
      /////////////////////////////
      menufile.Add("Print preview...", this.OnClickPrintPreview);
      menufile.Add("Print...", this.OnClickPrint);
      menufile.CreateDivider();
      // Close is added last, so it always sits at the bottom of the menu.
      menufile.Add("Close", this.OnClickClose);
    }
    #endregion

    #region ToolStrip Control Adjuncts
    // ToolStrip Control Adjuncts

    /// <summary>
    /// Prepare the user ToolStrip instance.
    /// </summary>
    public override void PrepareToolStrip_User(ExtDeskNet.ExtDesk_ToolStrip toolstrip)
    //----------------------------------------------------------------------
    {
      // All four buttons use the same database icon, so only their captions and tooltips tell them
      // apart.
      toolstrip.AddButton("Upgrade", "Upgrade databases to current level", ExtDesk_Icon.databases16, this.OnClick_Upgrade);
      toolstrip.AddButton("Application Level", "Set minimum application level allowed", ExtDesk_Icon.databases16, this.OnClick_SetMinApplLevel);
      toolstrip.AddSeparator();
      // Each AddButton call takes the caption, the tooltip text, an icon and the click handler, in
      // that order.
      toolstrip.AddButton("Build Web Application", "Build a new client \"application\" for webportal.example ", ExtDesk_Icon.databases16, this.OnClick_BuildIISApplication);
      toolstrip.AddButton("RDP TB Desktop Version", "Set TB Desktop version used in RDP environment", ExtDesk_Icon.databases16, this.OnClick_SetRdpTBDesktopVersion);
    }
    #endregion
    
    #region Grid Process Session Adjuncts
    // Grid Process Session Adjuncts

    /// <summary>
    /// Set the data grid caption with any needed notations.
    /// </summary>
    public override void SetGridCaption()
    //----------------------------------------------------------------------
    {
      // Add the number of records to the caption
      ///////////////////////////////////////////
      if (sqlmetadatabase.dtable == null)
        return;
      // A null data table means no search has run yet, and the method returns above without
      // touching the existing caption.
      string work = "Databases [ ";
      // With 12 rows the caption reads "Databases [ 12 records found ]". The count covers every
      // loaded row, not only the rows marked for inclusion.
      work += sqlmetadatabase.dtable.Rows.Count.ToString() + " records found ]";
      this.DataGridUnit.CaptionText = work;
    }

    /// <summary>
    /// Format the column headings on the data grid.
    /// </summary>
    public override void SetHeading()
    //----------------------------------------------------------------------
    {
      // Remove existing members
      //////////////////////////
      this.DeleteAllColumns();
      // The heading is rebuilt from scratch on each call, and the include checkbox column always
      // comes first.
      this.CreateIncludeColumn();
      // The ID column, the database name and the two client columns are created as link columns,
      // while most other columns are plain text boxes.
      this.CreateLinkColumn(sqlmetadatabase.DatabaseId, "ID", 60);
      // Each column guarded by BackupFunction here has a matching guarded SELECT in SetSqlSelect,
      // so headings and selected data stay in step.
      if (Include.BackupFunction)
      {
        this.CreateTextBoxColumn(sqlmetadatabase.DatabaseTypeId, "Type Id", 40);
        this.CreateTextBoxColumn(sqlmetadatabase.sqldatabasetype.Description, "Type", 80);
      }
      this.CreateLinkColumn(sqlmetadatabase.DatabaseName, "Database Name", 150);
      // Called straight after the Database Name column, so the columns up to and including the
      // name are the ones affected by the freeze.
      this.FreezeColumn();
      this.CreateTextBoxColumn(sqlmetadatabase.StatusId, "Status ID", 40);
      this.CreateTextBoxColumn(sqlmetadatabase.sqlmetadatabasestatus.StatusDescription, "Status", 60);
      // These columns come through the organization and voter joins that SetSqlSelect selects.
      // Without those selects the columns would show no data.
      this.CreateLinkColumn(sqlmetadatabase.sqlorganization.sqlvoter.ContactId, "Client Id", 60);
      this.CreateLinkColumn(sqlmetadatabase.sqlorganization.sqlvoter.FirstName, "Client", 200);
      this.CreateTextBoxColumn_Date(sqlmetadatabase.sqlorganization.DateLicenseStart, "License Start"); 
      this.CreateTextBoxColumn_Date(sqlmetadatabase.sqlorganization.DateLicenseEnd, "License End");
      this.CreateTextBoxColumn_Date(sqlmetadatabase.sqlorganization.DateDatabaseEnd, "Logon End");
      if (Include.BackupFunction)
      {
        this.CreateTextBoxColumn(sqlmetadatabase.SqlBackupScheduleId, "Backup Schedule Id", 40);
        this.CreateTextBoxColumn(sqlmetadatabase.sqlbackupschedule.Description, "Backup Schedule", 80);
        this.CreateTextBoxColumn_Date(sqlmetadatabase.sqlbackupLastFull.DateUsedInPathName, "Last Full Backup");
        this.CreateTextBoxColumn_Date(sqlmetadatabase.sqlbackupLastDifferential.DateUsedInPathName, "Last Differential Backup");
        this.CreateCheckBoxColumn(sqlmetadatabase.ForceFullBackup, "Force Full Backup", 50);
        this.CreateCheckBoxColumn(sqlmetadatabase.ForceDifferentialBackup, "Force Differential Backup", 50);
      }
      // These columns are always created, whatever the BackupFunction flag says.
      this.CreateTextBoxColumn(sqlmetadatabase.Level, "Database Level", 100);
      this.CreateTextBoxColumn(sqlmetadatabase.MinimumApplLevelAllowed, "Min Appl Level Allowed", 100);
      this.CreateTextBoxColumn_DateTime(sqlmetadatabase.LastLoginDateTime, "Last Login Date");
      this.CreateTextBoxColumn(sqlmetadatabase.LastLoginUser, "Last Login User", 150);
      this.CreateTextBoxColumn(sqlmetadatabase.LastLoginApplVersion, "Last Login Appl Version", 84);
      this.CreateCheckBoxColumn(sqlmetadatabase.WebServicesEnabled, "Web Services Enabled", 50);
      // This is called right after the Web Services Enabled checkbox column is created, and before
      // any later columns exist.
      this.RegisterBoolChanged();
      this.CreateTextBoxColumn(sqlmetadatabase.WebPrescribedDLLVersion, "Prescribed Web DLL Version", 84);
      this.CreateTextBoxColumn(sqlmetadatabase.WebDLLVersion, "Deployed Web DLL Version", 84);
      this.CreateTextBoxColumn(sqlmetadatabase.RdpExeVersion, "RDP TB Desktop Version", 84);
      this.CreateTextBoxColumn(sqlmetadatabase.CustomerType, "Customer Type", 60);
      this.CreateCheckBoxColumn(sqlmetadatabase.ExcludeWhenCombining, "Exclude Fm Combines", 64);
      this.CreateTextBoxColumn(sqlmetadatabase.FromEmailAddress, "From Email Address", 150);
      // The machine name is upper-cased before it is compared with a fixed list of host names, so
      // the match ignores case.
      switch (System.Environment.MachineName.ToUpper())
      {
        case "TBS01":
        case "TBS02":
        case "TBS03":
        case "TBS04":
        case "TBS05":
        case "TBS06":
        case "TBS07":
        case "IIS01":
        case "IIS02":
        case "IIS03":
        case "IIS04":
        case "IIS05":
        case "IIS06":
        case "MSSQL01":
        case "MSSQL02":
        case "SESSIONHOST":
        case "HURRICANE01":
        case "STAGING1":
        case "STAGING01":
        case "STAGING02":
        case "TBDOCS":
        case "DEVELOPER":
          // On the listed hosts Permitted Domains is plain text, and no link-click handler is
          // registered.
          this.CreateTextBoxColumn(sqlmetadatabase.PermittedDomains, "Permitted Domains", 220);
          break;
        default:
          // On any other machine the column is a link column, and OnLinkClicked_PermittedDomains
          // is registered to open the clicked value.
          this.CreateLinkColumn(sqlmetadatabase.PermittedDomains, "Permitted Domains", 220);
          this.DataGridUnit.RegisterOpenExisting(this.OnLinkClicked_PermittedDomains);
          break;
      }
      // The Processing Result column is always last and is the widest one, at 300.
      this.CreateTextBoxColumn(sqlmetadatabase.ErrorMessage, "Processing Result", 300);
    }
    
    /// <summary>
    /// Format the SELECT command for the data session.
    /// </summary>
    public override void SetSqlSelect()
    //----------------------------------------------------------------------
    {
      // Remove existing members
      //////////////////////////
      this.SelectClear();
      // The Include column is selected first. The failover script reads its value for each row to
      // decide whether that row is used.
      this.SelectColumn(sqlmetadatabase.Include);
      this.SelectColumn(sqlmetadatabase.DatabaseId);
      // This keeps the DatabaseTypeId select in step with the guarded heading column and with the
      // backup-type check in UpdateVirtualColumns.
      if (Include.BackupFunction)
        this.SelectColumn(sqlmetadatabase.DatabaseTypeId);
      this.SelectColumn(sqlmetadatabase.DatabaseName);
      // EncryptionSalt, AccessKey and Location are selected but never shown as columns. Location
      // is read by UpdateVirtualColumns, and the other two are not read anywhere in this class.
      this.SelectColumn(sqlmetadatabase.EncryptionSalt);
      this.SelectColumn(sqlmetadatabase.AccessKey);
      this.SelectColumn(sqlmetadatabase.Location);
      this.SelectColumn(sqlmetadatabase.Level);
      this.SelectColumn(sqlmetadatabase.LastLoginDateTime);
      this.SelectColumn(sqlmetadatabase.LastLoginUser);
      this.SelectColumn(sqlmetadatabase.LastLoginApplVersion);
      this.SelectColumn(sqlmetadatabase.MinimumApplLevelAllowed);
      this.SelectColumn(sqlmetadatabase.RdpExeVersion);
      this.SelectColumn(sqlmetadatabase.WebDLLVersion);
      this.SelectColumn(sqlmetadatabase.WebServicesEnabled);
      this.SelectColumn(sqlmetadatabase.WebPrescribedDLLVersion);
      this.SelectColumn(sqlmetadatabase.CustomerType);
      this.SelectColumn(sqlmetadatabase.ExcludeWhenCombining);
      this.SelectColumn(sqlmetadatabase.StatusId);
      // Mirrored is selected without a grid column because the failover command builder reads it
      // for each row.
      this.SelectColumn(sqlmetadatabase.Mirrored);
      this.SelectColumn(sqlmetadatabase.FromEmailAddress);
      this.SelectColumn(sqlmetadatabase.PermittedDomains);
      this.SelectColumn(sqlmetadatabase.ErrorMessage);
      // Selecting these columns from the joined organization and voter tables brings in the joins
      // behind the license and client columns.
      this.SelectColumn(sqlmetadatabase.sqlorganization.DateLicenseStart);
      this.SelectColumn(sqlmetadatabase.sqlorganization.DateLicenseEnd);
      this.SelectColumn(sqlmetadatabase.sqlorganization.DateDatabaseEnd);
      this.SelectColumn(sqlmetadatabase.sqlorganization.sqlvoter.ContactId);
      this.SelectColumn(sqlmetadatabase.sqlorganization.sqlvoter.FirstName);
      // This block must stay in step with the two BackupFunction blocks in SetHeading, which show
      // these same backup columns.
      if (Include.BackupFunction)
      {
        this.SelectColumn(sqlmetadatabase.sqldatabasetype.Description);
        this.SelectColumn(sqlmetadatabase.ForceDifferentialBackup);
        this.SelectColumn(sqlmetadatabase.ForceFullBackup);
        this.SelectColumn(sqlmetadatabase.SqlBackupScheduleId);
        this.SelectColumn(sqlmetadatabase.sqlbackupschedule.Description);
        this.SelectColumn(sqlmetadatabase.sqlbackupLastDifferential.DateUsedInPathName);
        this.SelectColumn(sqlmetadatabase.sqlbackupLastFull.DateUsedInPathName);
      }
      // The status description is always selected, and the Status column in SetHeading shows it.
      this.SelectColumn(sqlmetadatabase.sqlmetadatabasestatus.StatusDescription);
    }

    /// <summary>
    /// Update values in columns that are not bound to data source.
    /// </summary>
    public override void UpdateVirtualColumns()
    //----------------------------------------------------------------------
    {
      // Initialize
      /////////////
      string message;
      // A session table is built and the user join and two columns are set up, but none of it is
      // read again in this method.
      ExtCore_SqlTable_UserSession session;

      // User session sql table
      /////////////////////////
      session = new ExtCore_SqlTable_UserSession(context);
      session.JoinOuter_User();
      session.SelectColumn(session.LoginTime);
      session.SelectColumn(session.sqluser.UserName);

      // Retrieve the virtual data for each row of data...
      ////////////////////////////////////////////////////
      this.ProgressOpen(sqlmetadatabase.dtable.Rows.Count);
      // The finally block closes the progress dialog on normal completion, on a cancel break and
      // on any exception. The catch block only rethrows.
      try
      {
      // The loop walks every loaded row. Rows that fail the checks below keep the values they were
      // loaded with.
      for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
      {
        // Update the progress dialog eacn cycle
        ////////////////////////////////////////
        sqlmetadatabase.GetData(i);
        // The progress step runs before the skip checks, so skipped rows still move the bar and
        // the bar ends at the row count given to ProgressOpen.
        this.ProgressStep();
        // A cancel leaves the rows already processed updated and the remaining rows untouched.
        if (this.ProgressCancel)
          break;

        // Dont access unless proper for the data
        /////////////////////////////////////////
        if (sqlmetadatabase.Location.Text == "")
          continue;
        // Rows with an empty Location, or with any StatusId other than 47100, are skipped without
        // opening a connection.
        if (sqlmetadatabase.StatusId.Data != 47100)
          continue;
        // When the BackupFunction flag is set, only rows with DatabaseTypeId 1 are processed. When
        // it is clear, the type is not checked.
        if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
          continue;

        // Process the database
        ///////////////////////
        message = "Retrieving information for database \"" + sqlmetadatabase.DatabaseName.Text + "\"...";
        this.ProgressMessage(message);
        // A null result from GetDatabase skips the row, and SetData is not called for that row.
        ExtCore_SqlDatabase sqldatabase = sqlmetadatabase.GetDatabase();
        if (sqldatabase == null)
          continue;

        // Update the data ....
        UpdateVirtualColumns_Detail(sqldatabase);
        // SetData writes the values gathered for row i back into that row of the data table.
        sqlmetadatabase.SetData();
      }
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        // ProgressClose sits in the finally block, so the progress dialog always closes.
        this.ProgressClose();
      }
    }

    /// <summary>
    /// Retrieve virtual data for the column.
    /// </summary>
    public virtual void UpdateVirtualColumns_Detail(ExtCore_SqlDatabase sqldatabase)
    //----------------------------------------------------------------------
    {
      // Call retrieval methods
      /////////////////////////
      sqlmetadatabase.GetInfoFromRegistry(sqldatabase);
      // The calls from GetInfoFromRegistry down to GetOtherInfo run for every processed database,
      // whatever columns are selected.
      sqlmetadatabase.GetLastLogin(sqldatabase);
      sqlmetadatabase.GetTableCounts(sqldatabase);
      sqlmetadatabase.GetEmailInfo(sqldatabase);
      sqlmetadatabase.GetMasterFlags(sqldatabase);
      sqlmetadatabase.GetOtherInfo(sqldatabase);
      // From here down, each optional query runs only when at least one column it fills is
      // selected, so the cost of a refresh grows with the number of selected columns.
      if (sqlmetadatabase.AttributeErrorCount.Selected)
        sqlmetadatabase.GetDataErrors(sqldatabase);
      if (sqlmetadatabase.TransactionCount.Selected)
        sqlmetadatabase.GetMirrorCounts(sqldatabase);
      // Any one of these eight selected column flags is enough to trigger the full column error
      // check.
      if (sqlmetadatabase.Error_ActiveColumnMissing.Selected
        || sqlmetadatabase.Error_DerivedColumnFound.Selected
        || sqlmetadatabase.Error_ExtraColumnFound.Selected
        || sqlmetadatabase.Error_LegacyColumnFound.Selected
        || sqlmetadatabase.Error_LegacyColumnMissing.Selected
        || sqlmetadatabase.Error_RetiredColumnFound.Selected
        || sqlmetadatabase.RetiredColumnFound.Selected
        || sqlmetadatabase.Error_MixedCaseColumnName.Selected
        )
        sqlmetadatabase.GetColumnErrors(sqldatabase);
      // The constraint, index and table checks each run when either their "extra" column or their
      // "missing" column is selected.
      if (sqlmetadatabase.Error_ExtraConstraintFound.Selected
        || sqlmetadatabase.Error_ConstraintMissing.Selected)
        sqlmetadatabase.GetConstraintErrors(sqldatabase);
      if (sqlmetadatabase.Error_ExtraIndexFound.Selected
        || sqlmetadatabase.Error_IndexMissing.Selected)
        sqlmetadatabase.GetIndexErrors(sqldatabase);
      if (sqlmetadatabase.Error_ExtraTableFound.Selected
        || sqlmetadatabase.Error_TableMissing.Selected)
        sqlmetadatabase.GetTableErrors(sqldatabase);
      if (sqlmetadatabase.Error_TriggerMissing.Selected)
        sqlmetadatabase.GetTriggerError(sqldatabase);
      // The web services, credit card and large database queries each depend on one selected
      // column.
      if (sqlmetadatabase.WebServicesDirectoryPresent.Selected)
        sqlmetadatabase.GetWebServicesInfo(sqldatabase);
      if (sqlmetadatabase.CreditCardProvider.Selected)
        sqlmetadatabase.GetCreditCardInfo(sqldatabase);
      if (sqlmetadatabase.LargeDatabaseOptimization.Selected)
        sqlmetadatabase.GetLargeDatabaseOptimization(sqldatabase);

      // Retrieve the ad hoc values
      sqlmetadatabase.GetAdHocValues(sqldatabase);

      // Close the open connection
      ////////////////////////////
      sqldatabase.sqlconnPrimary.Close();
      // The primary connection is closed and then cleared, so this database object cannot reuse
      // it. UpdateVirtualColumns asks GetDatabase for a new object for each row.
      sqldatabase.sqlconnPrimary = null;
    }
    #endregion
    }
}
