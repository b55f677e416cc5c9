/*
 * Adds actions to the voter list panel. It can show the list on the dashboard, and it can open a
 * second list against a state's database, prefilled with the current row's address or name. It can
 * widen a loaded list with other people at the same home address or in the same household. It also
 * handles checkbox edits and cell context menus, starts or opens email campaigns, and exports the
 * loaded data to XML. The two "same" actions follow one order: read the current row, log on to the
 * state database if needed, launch a child list, fill its search unit, then refresh. The two
 * widening actions walk the rows loaded so far, gather distinct ids in pages of at most 100 along
 * with the contact ids already shown, and pass each page to a block method that sets the filter
 * and calls SqlLoad.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;


using ExtCore;
using ExtDeskNet;
using TrlCore;

using System.Drawing;



using System.Threading.Tasks;



namespace TrlDeskNet
{
  public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
  {
    /// <summary>
    /// Static event handler that takes its context from the sender. It refuses to run when no
    /// default pallette exists, so a dashboard must already be open. It then builds a
    /// dashboard-hosted panel, prepares it, sizes it to 620 by 200, and wraps it in a collapse
    /// container titled with the plural voter title.
    /// </summary>
    static public void Launch_Dashboard(Object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Global globaldasktop = context.GlobalDesk();
      if (globaldasktop.DefaultPallette == null)
      {
        ExtDesk_Util.DisplayError("Please open a dashboard and then retry this operation.");
        return;
      }
      TrlDesk_List_Voter panellist = new TrlDesk_List_Voter(context);
      panellist.DashboardHosting = true;

      panellist.Prepare();

      panellist.Size = new System.Drawing.Size(
          620
        , 200
        );

      // The container is stored on the panel first, because the header, placement and context menu
      // calls below all go through this stored reference.
      panellist.PanelCollapseContainer = panellist.GetCollapseContainer();

      panellist.PanelCollapseContainer.HeaderText = context.@global.VoterTitlePlural;

      panellist.PanelCollapseContainer.PlaceOnDefaultPallette();

      panellist.PanelCollapseContainer.SetupContextMenu();
    }

    /// <summary>
    /// Opens a new voter list on the given state's database with the current row's city, street and
    /// second street line in its address search, then runs that search.
    /// </summary>
    public void ListAllWithSameAddress_TB_State(string strState)
    {
      // The open and close calls bracket the column requests so that the fields read later are
      // present. If the user cancels during that step, the method stops before anything else
      // happens.
      sqlvoter.EnsureDataPresentOpen();
      // The same flag chooses the address set again when the child's search fields are filled, so
      // the columns requested here are the ones copied later.
      if (UseDefaultDisplayAddress)
      {
        sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.City);
        sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street);
        sqlvoter.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street2);
      }
      else
      {
        sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
        sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
        sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
      }
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled)
        return;

      // Copies the values of the grid's current row, looked up through the view, into the sqlvoter
      // fields that are read further down.
      sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);

      TrlCore_SqlDatabase sqldatabase = context.global.GetStateDatabase(strState);

      ExtDesk_Form desktop = globalDesk.MdiParent;

      // When the state database is not yet logged on, a foreign logon record is built with the
      // name "Trail Blazer " plus the state and the guest user, and the user sees a modal logon
      // dialog.
      if (!sqldatabase.LoggedOn)
      {
      
        TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context, true);

        sqlforeign.Name.Text = "Trail Blazer " + strState;
        sqlforeign.User.Text = "Trail Blazer Guest";
        sqlforeign.Password.Text = "********";

        TrlDesk_Compact_LogonForeign panel_core = new TrlDesk_Compact_LogonForeign(context, this);
        panel_core.sqldatabase = sqldatabase;
        panel_core.sqlforeign = sqlforeign;
        panel_core.LaunchAsModalDialog();

        // LaunchAsModalDialog returns only after the dialog closes, so DialogResult is final here.
        // The finally block frees the dialog whether the method returns on Cancel or goes on.
        try
        {
          DialogResult diaResult = panel_core.DialogResult;
          if (diaResult == DialogResult.Cancel)
            return;
        }
        finally
        {
          panel_core.FreeResources();
        }
      }

      // The child gets this panel's container as its creator and the same Format. It is launched
      // before its search unit is touched, and its database is fetched again by state.
      TrlDesk_List_Voter panel_core_child = new TrlDesk_List_Voter(context);

      panel_core_child.formCreator = formContainer;

      panel_core_child.sqldatabase = context.@global.GetStateDatabase(strState);

      panel_core_child.Format = Format;

      panel_core_child.LaunchAsMDIForm();

      TrlDesk_SearchUnit_Voter_Address sua = panel_core_child._SearchVoter.Searchunitaddress;

      // Makes sure the child's address search controls exist before their Text is written.
      sua.Prepare_IfNeeded();

      if (UseDefaultDisplayAddress)
      {
        // The city goes into the combo box when the search unit has one; otherwise it goes into
        // the plain text control.
        if (sua.CbCity == null)
          sua.ctlCity.Text = sqlvoter.sqladdressDefaultDisplay.City.Text; 
        else
          sua.CbCity.Text = sqlvoter.sqladdressDefaultDisplay.City.Text;
        sua.ctlAddress.Text = sqlvoter.sqladdressDefaultDisplay.Street.Text;
        sua.ctlAddress2.Text = sqlvoter.sqladdressDefaultDisplay.Street2.Text;
      }
      else
      {
        if (sua.CbCity == null)
          sua.ctlCity.Text = sqlvoter.sqladdressHome.City.Text;
        else
          sua.CbCity.Text = sqlvoter.sqladdressHome.City.Text;
        sua.ctlAddress.Text = sqlvoter.sqladdressHome.Street.Text;
        sua.ctlAddress2.Text = sqlvoter.sqladdressHome.Street2.Text;
      }

      // Runs the child's search with the fields just filled.
      panel_core_child.ActionRefresh();
    }

    /// <summary>
    /// Opens a new voter list on the given state's database that searches for the current row's
    /// last name and every known form of its first name.
    /// </summary>
    public void ListAllWithSameName_TB_State(string strState)
    {
      sqlvoter.EnsureDataPresentOpen();
      // Only the last and first name columns are needed. If the user cancels the column load, the
      // method returns before any logon or new window.
      sqlvoter.EnsureSelected(sqlvoter.LastName);
      sqlvoter.EnsureSelected(sqlvoter.FirstName);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled)
        return;

      sqlvoter.GetDataThruView(DataGridUnit.CurrentRowIndex);

      TrlCore_SqlDatabase sqldatabase = context.global.GetStateDatabase(strState);


      ExtDesk_Form desktop = globalDesk.MdiParent;

      // Same logon path as the address variant: build a guest foreign record, show the modal
      // dialog, return on Cancel, and free the dialog either way.
      if (!sqldatabase.LoggedOn)
      {
        TrlCore_SqlTable_Foreign sqlforeign = new TrlCore_SqlTable_Foreign(context, true);

        sqlforeign.Name.Text = "Trail Blazer " + strState;
        sqlforeign.User.Text = "Trail Blazer Guest";
        sqlforeign.Password.Text = "********";

        TrlDesk_Compact_LogonForeign panel_core = new TrlDesk_Compact_LogonForeign(context, this);
        panel_core.sqldatabase = sqldatabase;
        panel_core.sqlforeign = sqlforeign;
        panel_core.LaunchAsModalDialog();

        try
        {
          DialogResult diaResult = panel_core.DialogResult;
          if (diaResult == DialogResult.Cancel)
            return;
        }
        finally
        {
          panel_core.FreeResources();
        }
      }

      TrlDesk_List_Voter panel_core_child = new TrlDesk_List_Voter(context);

      panel_core_child.formCreator = formContainer;

      panel_core_child.sqldatabase = context.@global.GetStateDatabase(strState);
      panel_core_child.Format = Format;

      panel_core_child.LaunchAsMDIForm();

      TrlDesk_SearchUnit_Voter_General_Name sugn = panel_core_child._SearchVoter.SearchunitName;

      sugn.Prepare_IfNeeded();

      // As with the city, the last name goes to the combo box when present, otherwise to the text
      // control.
      if (sugn.CbLastName == null)
        sugn.ctlLastName.Text = sqlvoter.LastName.Text; 
      else
        sugn.CbLastName.Text = sqlvoter.LastName.Text;

      // Builds a comma list of the first name, then its nicknames, then first names that have it
      // as a nickname. For example, "Robert" with nicknames "Bob" and "Rob" and no reverse matches
      // gives "Robert,Bob,Rob". Duplicates between the two lists are not removed, and if both are
      // empty only the first name remains.
      string strAllNames = sqlvoter.FirstName.Text;

      ArrayList arraylistNicknames = context.@global.GetNickNamesForFirstName(sqlvoter.FirstName.Text);
      for (int ii = 0; ii < arraylistNicknames.Count; ii++)
      {
        strAllNames += "," + (string)arraylistNicknames[ii];
      }

      arraylistNicknames = context.@global.GetFirstNamesForNickName(sqlvoter.FirstName.Text);
      for (int ii = 0; ii < arraylistNicknames.Count; ii++)
      {
        strAllNames += "," + (string)arraylistNicknames[ii];
      }

      if (sugn.CbFirstName == null)
        sugn.ctlFirstName.Text = strAllNames; 
      else
        sugn.CbFirstName.Text = strAllNames;

      panel_core_child.ActionRefresh();
    }

    /// <summary>
    /// The parameter bounds the walk, so only rows present before widening are visited. Rows added
    /// by the block loads inside the loop are never walked themselves.
    /// </summary>
    public void LoadOtherAtHomeAddress(int intRowsLoadedBeforeIncludingOther)
    {
      int ii;
      int intStatus, jj;

      // arraylistAddresses holds every distinct id seen, for de-duplication across pages. The page
      // list holds at most 100 ids for the next block. arraylistVoters holds the contact ids of
      // loaded rows at those page addresses.
      ExtCore_ArrayList arraylistAddresses = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistAddressesPage = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistVoters = new ExtCore_ArrayList(context);

      DataView dataviewAddress;

      // The view is created with the address id column, using the grid column name when UseQ is
      // set, and FindRows below searches it by that id.
      if (context.UseQ)
        dataviewAddress = sqlvoter.CreateDataView("", sqlvoter.AddressMainHomeId.SqlGridColName);
      else
        dataviewAddress = sqlvoter.CreateDataView("", sqlvoter.AddressMainHomeId.SqlColName);

      // The load's own progress bar is turned off while this dialog is shown; the finally block
      // turns it back on.
      sqlvoter.ShowProgressBarDuringLoad = false;

      ExtDesk_Compact_Progress progress = ProgressOpen(sqlvoter.dtable.Rows.Count);
      progress.SetText("Including other at same home address...");
      // Lets the progress dialog paint its text before the loop starts.
      ExtCore_Application.DoEvents(context);

      try
      {
        for (ii = 0; ii < intRowsLoadedBeforeIncludingOther; ii++)
        {
          // Each row steps the bar before the cancel check. A cancel breaks the loop, keeps any
          // full pages already loaded, and after the finally skips the final partial page.
          progress.Step();
          if (progress.Cancel)
          {
            break;
          }

          // Rows whose GetData status is not zero are skipped.
          intStatus = sqlvoter.GetData(ii);
          if (intStatus != 0)
            continue;

          // An id of zero is skipped, so it is never placed in the IN list.
          if (sqlvoter.AddressMainHomeId.Data == 0)
            continue;

          // Skips an address whose id was already handled, even when it came from an earlier page.
          if (arraylistAddresses.IndexOf(sqlvoter.AddressMainHomeId.Data) != -1)
            continue;

          arraylistAddresses.Add(sqlvoter.AddressMainHomeId.Data);

          // Isolate the addresses in blocks to be returned by the additional qualification.
          arraylistAddressesPage.Add(sqlvoter.AddressMainHomeId.Data);

          // The current row itself carries this id, so at least one row must match. Finding none
          // means the view and the table disagree, which throws.
          DataRowView[] sortedrows = dataviewAddress.FindRows(sqlvoter.AddressMainHomeId.Data);
          if (sortedrows.Length < 1)
            throw new ExtCore_Exception();

          // Every loaded row at this address adds its contact id. So each page entry contributes
          // at least one id, and the NOT IN list built by the block is never empty.
          for (jj = 0; jj < sortedrows.Length; jj++)
          {
            DataRowView datarowview = sortedrows[jj];
            DataRow datarow = datarowview.Row;
            arraylistVoters.Add(sqlvoter.ContactId.GetDataForSpecifiedRow(datarow));
          }

          // One hundred is SQL limit
          if (arraylistAddressesPage.Count == 100)
          {
            // Retrieve the additional addresses with filter as is pertains to the defaul address qualifer.
            LoadOtherAtHomeAddress_Block(
                arraylistAddressesPage
              , arraylistVoters
              );
            // Runs after a block of exactly 100 ids has been loaded. Only the page lists are
            // cleared; arraylistAddresses keeps all ids. For 250 distinct addresses, blocks of 100
            // and 100 load here and the last 50 load after the loop.
            arraylistAddressesPage.Clear();
            arraylistVoters.Clear();
          }
        }
      }
      finally
      {
        ProgressClose();
        sqlvoter.ShowProgressBarDuringLoad = true;
      }
      if (progress.Cancel)
        return;

      // Loads the remaining partial page. The block returns at once when it is empty, for example
      // after exactly 200 ids.
      LoadOtherAtHomeAddress_Block(
          arraylistAddressesPage
        , arraylistVoters
        );
    }

    /// <summary>
    /// Turns a page of address ids into a filter for people at those addresses who are not already
    /// loaded, then loads them.
    /// </summary>
    public void LoadOtherAtHomeAddress_Block(
        ExtCore_ArrayList arraylistAddresses
      , ExtCore_ArrayList arraylistVoters
      )
    {
      if (arraylistAddresses.Count == 0)
        return;

      // Builds a parenthesised id list; for ids 12 and 34 it gives "(12,34)".
      StringBuilder stringbufferOr = new StringBuilder();
      stringbufferOr.Append("(");
      for (int ii = 0; ii < arraylistAddresses.Count; ii++)
      {
        if (ii != 0)
          stringbufferOr.Append(",");
        int intAddressId = (int)arraylistAddresses[ii];
        stringbufferOr.Append(intAddressId.ToString());

      }
      stringbufferOr.Append(")");

      // Three conditions on the subquery rows: CL044741 in the page's ids, CL044790 related to 1
      // by "=", and a relation built from ContactId, "=" and CL044743.
      string strWhereAtAddress = "CL044741 IN " + stringbufferOr.ToString();
      string strWhereTenant = ExtCore_SqlTable.StringFromRelation(context, "CL044790", "=", 1);
      string strWhereNotTheVoter = ExtCore_SqlTable.StringFromRelation(
          context
        , sqlvoter.ContactId
        , "="
        , "CL044743"
        , false
        );

      // The three conditions are joined with StringFromAnd and wrapped in an EXISTS over TB044698.
      // They are then assigned to strWhere outright, so each block starts from a fresh filter
      // rather than one left by the previous block.
      string strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhereAtAddress, strWhereTenant);
      strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strWhereNotTheVoter);

      // Additional qualify the voter selection.
      sqlvoter.strWhere = "(EXISTS (SELECT * FROM TB044698 WHERE " + strWhere + "))";

      // Logs the filter before the exclusion is added; the second log shows the final form.
      ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc()
        + " - strWhere = " + sqlvoter.strWhere
        );

      // The same builder is reused for the contact id list, and setting Length to zero empties it
      // first.
      stringbufferOr.Length = 0;
      stringbufferOr.Append("(");

      for (int ii = 0; ii < arraylistVoters.Count; ii++)
      {
        if (ii != 0)
          stringbufferOr.Append(",");
        int intVoterKey = (int)arraylistVoters[ii];
        stringbufferOr.Append(intVoterKey.ToString());
      }
      // The closing parenthesis completes the id list that is passed to WhereAnd as a NOT IN
      // condition on ContactId. This keeps voters who are already loaded from being fetched again.
      stringbufferOr.Append(")");

      // Remove the already loaded voters.
      sqlvoter.WhereAnd(
          sqlvoter.ContactId
        , " NOT IN "
        , stringbufferOr.ToString()
        , false
        );

      // Logs the complete filter that the following SqlLoad uses.
      ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc()
        + " - strWhere = " + sqlvoter.strWhere
        );

      // Load
      sqlvoter.SqlLoad();
    }

    /// <summary>
    /// Same walk as the home address version, keyed on HouseholdId, with pages of at most 100 and
    /// cancel ending the walk early.
    /// </summary>
    public void LoadOtherHouseholdMembers(int intRowsLoadedBeforeIncludingOther)
    {
      int ii;
      int intStatus, jj;

      ExtCore_ArrayList arraylistHouseholds = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistHouseholdsPage = new ExtCore_ArrayList(context);
      ExtCore_ArrayList arraylistVoters = new ExtCore_ArrayList(context);

      DataView dataviewHousehold;

      // The view is created with the household id column so that FindRows below can find all
      // loaded rows in a household.
      if (context.UseQ)
        dataviewHousehold = sqlvoter.CreateDataView("", sqlvoter.HouseholdId.SqlGridColName);
      else
        dataviewHousehold = sqlvoter.CreateDataView("", sqlvoter.HouseholdId.SqlColName);

      sqlvoter.ShowProgressBarDuringLoad = false;

      ExtDesk_Compact_Progress progress = ProgressOpen(sqlvoter.dtable.Rows.Count);
      progress.SetText("Including other household members...");
      ExtCore_Application.DoEvents(context);

      try
      {
        for (ii = 0; ii < intRowsLoadedBeforeIncludingOther; ii++)
        {
          progress.Step();
          if (progress.Cancel)
          {
            break;
          }

          intStatus = sqlvoter.GetData(ii);
          if (intStatus != 0)
            continue;

          // A household id of zero is not a household and is kept out of the IN list.
          if (sqlvoter.HouseholdId.Data == 0)
            continue;

          if (arraylistHouseholds.IndexOf(sqlvoter.HouseholdId.Data) != -1)
            continue;

          arraylistHouseholds.Add(sqlvoter.HouseholdId.Data);

          // Isolate the householdes in blocks to be returned by the additional qualification.
          arraylistHouseholdsPage.Add(sqlvoter.HouseholdId.Data);

          // At least the current row must match its own household; an empty result throws.
          DataRowView[] sortedrows = dataviewHousehold.FindRows(sqlvoter.HouseholdId.Data);
          if (sortedrows.Length < 1)
            throw new ExtCore_Exception();

          for (jj = 0; jj < sortedrows.Length; jj++)
          {
            DataRowView datarowview = sortedrows[jj];
            DataRow datarow = datarowview.Row;
            arraylistVoters.Add(sqlvoter.ContactId.GetDataForSpecifiedRow(datarow));
          }

          // One hundred is SQL limit
          if (arraylistHouseholdsPage.Count == 100)
          {
            // Retrieve the additional householdes with filter as is pertains to the defaul household qualifer.
            LoadOtherHouseholdMembers_Block(
                arraylistHouseholdsPage
              , arraylistVoters
              );
            // After a full page of 100 is loaded, the page and contact lists restart empty, while
            // arraylistHouseholds still blocks repeats.
            arraylistHouseholdsPage.Clear();
            arraylistVoters.Clear();
          }
        }
      }
      finally
      {
        ProgressClose();
        sqlvoter.ShowProgressBarDuringLoad = true;
      }
      if (progress.Cancel)
        return;

      // Loads the last partial page of households; an empty page makes the block return without
      // loading.
      LoadOtherHouseholdMembers_Block(
          arraylistHouseholdsPage
        , arraylistVoters
        );
    }

    /// <summary>
    /// Loads the members of a page of households, excluding contacts already loaded.
    /// </summary>
    public void LoadOtherHouseholdMembers_Block(
        ExtCore_ArrayList arraylistHouseholds
      , ExtCore_ArrayList arraylistVoters
      )
    {
      if (arraylistHouseholds.Count == 0)
        return;

      StringBuilder stringbufferOr = new StringBuilder();

      stringbufferOr.Append("(");

      for (int ii = 0; ii < arraylistHouseholds.Count; ii++)
      {
        if (ii != 0)
          stringbufferOr.Append(",");
        int intAddressId = (int)arraylistHouseholds[ii];
        stringbufferOr.Append(intAddressId.ToString());
      }
      stringbufferOr.Append(")");

      // Unlike the address block, no subquery is needed: HouseholdId itself must be in the list.
      // Where is called here, and WhereAnd below adds the exclusion.
      sqlvoter.Where(sqlvoter.HouseholdId, " IN ", stringbufferOr.ToString(), false);

      ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc()
        + " - strWhere = " + sqlvoter.strWhere
        );

      // The builder is emptied and reused for the contact ids. That list has at least one entry
      // for each household in the page.
      stringbufferOr.Length = 0;
      stringbufferOr.Append("(");

      for (int ii = 0; ii < arraylistVoters.Count; ii++)
      {
        if (ii != 0)
          stringbufferOr.Append(",");
        int intVoterKey = (int)arraylistVoters[ii];
        stringbufferOr.Append(intVoterKey.ToString());
      }
      // Completes the contact id list that WhereAnd uses to keep already loaded voters out of this
      // load.
      stringbufferOr.Append(")");

      // Remove the already loaded voters.
      sqlvoter.WhereAnd(
          sqlvoter.ContactId
        , " NOT IN "
        , stringbufferOr.ToString()
        , false
        );

      // Logs the final filter just before the load runs.
      ExtCore_Console.WriteLine(context,
          ExtCore_Debug.GetSourceLoc()
        + " - strWhere = " + sqlvoter.strWhere
        );

      // Load
      sqlvoter.SqlLoad();
    }

    /// <summary>
    /// Any checkbox cell change enables the Apply and Update buttons and marks the session as
    /// updated, whatever its row, column or value.
    /// </summary>
    public void OnBoolChanged(
        int intRow,
        int intCol,
        Boolean flgValue)
    {
      // Draft commands
      ButtonApply.Enabled = true;
      ButtonUpdate.Enabled = true;

      SessionUpdated = true;
    }



    /// <summary>
    /// Builds a new context menu for each request. It first moves the grid position to the clicked
    /// cell, so the cell handed to ContextMenu_Part1 and the grid's position are the same. The menu
    /// is then returned through the event args.
    /// </summary>
    public void OnCellContextMenuStripNeeded(
        object sender,
        DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
    {
      ExtDesk_ContextMenuStrip contextmenustripNew;

      contextmenustripNew = new ExtDesk_ContextMenuStrip(context);

      int intRowIndex, intColIndex;
      DataGridViewCell dataGridViewCell;
      intRowIndex = datagridviewcellmenustripneededeventargs.RowIndex;
      intColIndex = datagridviewcellmenustripneededeventargs.ColumnIndex;
      dataGridViewCell = DataGridUnit.datagridview[intColIndex, intRowIndex];
      DataGridUnit.Position(intColIndex, intRowIndex);

      ContextMenu_Part1(contextmenustripNew, dataGridViewCell);

      datagridviewcellmenustripneededeventargs.ContextMenuStrip = contextmenustripNew;
    }


    //Code to open new campaign:
    public async Task<int> OnClick_Email_CampaignNew(object sender, EventArgs evArgs)
    {
      // Every path returns 0. The checks run in this order: WebView2 failed to start, the
      // committee's address, city, state or zip is blank after trimming, then the view is empty.
      if (context.@global.WebView2FailedInitialization)
      {
        ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, null);
        panelCompact.LaunchAsModalDialog();
        return 0;
      }

      //do validation to see basic committee info is entered
      if (context.global.sqlcommitteeLogon.Address1.Text.Trim() == "" ||
          context.global.sqlcommitteeLogon.City.Text.Trim() == "" ||
          context.global.sqlcommitteeLogon.State.Text.Trim() == "" ||
          context.global.sqlcommitteeLogon.ZipCode.Text.Trim() == "")
      {
        ExtDesk_MessageBox.DisplayError(this, "Your oganization's address is required before sending a mass email.");
        return 0;
      }

      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
        return 0;
      }


      //get their committee signature information
      context.global.GetLogonCommittee();

      // Committee data is reloaded just above, so the SMTP values copied below come from the
      // refreshed logon committee.
      TrlDesk_Compact_Email_NewMailQuestion compactemailNewQuestion = new TrlDesk_Compact_Email_NewMailQuestion(context, this);
      compactemailNewQuestion.sqlvoter = sqlvoter;

      compactemailNewQuestion.LaunchAsModalDialog();
      // The question dialog is freed only in finally, after its campaign id has been read. A
      // Cancel, or an exception from either await, still frees it.
      try
      {
        DialogResult dialogResult = compactemailNewQuestion.DialogResult;
        if (dialogResult == DialogResult.Cancel)
          return 0;

        TrlDesk_Card_Email_Writer_Mass cardemailwritermass = new TrlDesk_Card_Email_Writer_Mass(context, formContainer);

        cardemailwritermass.EnableEditor = true;

        //store variables, etc.
        await cardemailwritermass.PrepareAsync();
        // The writer is prepared before it is launched against the new campaign's id, and the
        // editor is fetched before the window opens.
        cardemailwritermass.LaunchBefore(compactemailNewQuestion.sqlemailcampaign.EmailCampaignId.Data);
        cardemailwritermass.SetWindowTitle(null);
        cardemailwritermass.SmtpFromAddress = context.@global.sqlcommitteeLogon.SmtpFromAddress.Text;
        cardemailwritermass.SmtpReplyAddress = context.@global.sqlcommitteeLogon.SmtpReplyAddress.Text;
        cardemailwritermass.SmtpSenderName = context.@global.sqlcommitteeLogon.SmtpSenderName.Text;
        cardemailwritermass.SmtpOrganizationName = context.@global.sqlcommitteeLogon.SmtpOrganizationName.Text;
        cardemailwritermass.SmtpServer = context.@global.sqlcommitteeLogon.SmtpServer.Text;
        cardemailwritermass.SmtpPort = context.@global.sqlcommitteeLogon.SmtpPort.Data;
        cardemailwritermass.SmtpRequiresAuthenication = context.@global.sqlcommitteeLogon.SmtpRequiresAuthentication.Data;
        cardemailwritermass.SmtpEnableSsl = context.@global.sqlcommitteeLogon.SmtpEnableSsl.Data;
        cardemailwritermass.SmtpUserName = context.@global.sqlcommitteeLogon.SmtpUserName.Text;
        cardemailwritermass.SmtpUserPassword = context.@global.sqlcommitteeLogon.SmtpUserPassword.Text;

        await cardemailwritermass.GetEditorAsync();
        cardemailwritermass.LaunchAsMDIForm();
      }
      finally
      {
        compactemailNewQuestion.FreeResources();
      }

      return 0;
    }

    /// <summary>
    /// Opens the email campaign list as an MDI child, with this panel's container as its creator.
    /// </summary>
    public void OnClick_Email_CampaignOpen(object sender, EventArgs evArgs)
    {
      TrlDesk_List_EmailCampaign panellist = new TrlDesk_List_EmailCampaign(context);
      panellist.formCreator = formContainer;
      panellist.LaunchAsMDIForm();
    }

    public void OnClick_Export_Column_Select(object sender, EventArgs evArgs)
    {
    }

    public void OnClick_ExportXml(object sender, EventArgs evArgs)
    {
      if (sqlvoter.dataview.Count == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
        return;
      }
    }

    public void OnClick_ExportXMLFromGrid(object sender, EventArgs evArgs)
    {

      ExtCore_XmlDocument xmldocument = new ExtCore_XmlDocument(context);
      // The XML comes from the table's whole DataSet, so it holds the loaded rows whatever filter
      // or sort the view has.
      xmldocument.LoadXml(sqlvoter.dtable.DataSet.GetXml());

      SaveFileDialog savefiledialog = new SaveFileDialog();
      savefiledialog.RestoreDirectory = true;

      // Three file type choices are offered: xml, text and all files.
      ExtDesk_FileDialogFilter filter = new ExtDesk_FileDialogFilter();
      filter.AddFilterItem(
          "xml files (*.xml)", "*.xml*", ".xml"
          );
      filter.SetFilterIndex();

      filter.AddFilterItem(
          "text files (*.txt)", "*.txt*", ".txt"
          );
      filter.AddFilterItem(
          "All files (*.*)", "*.*", null
          );
      savefiledialog.SetDialogFilter(filter);

      DialogResult dialogresult = savefiledialog.ShowDialog();

      if (dialogresult != DialogResult.OK)
        return;

      (int intRetCode, string strPath) returnSaveFileDialog = savefiledialog.GetValidatedPath();

      // GetValidatedPath returns a code and a path; any code other than zero ends the export
      // without writing.
      int intResult = returnSaveFileDialog.intRetCode;
      string strPath = returnSaveFileDialog.strPath;

      if (intResult != 0)
        return;

      FileInfo fileinfo = new FileInfo(strPath);

      // Writes the loaded document with indented formatting, then flushes and closes the writer.
      ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, strPath, null);
      writer.Formatting = Formatting.Indented;
      xmldocument.WriteTo(writer);
      writer.Flush();
      writer.Close();
    }
  }
}
