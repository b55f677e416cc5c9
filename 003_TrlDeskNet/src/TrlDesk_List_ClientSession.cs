/*
 * A desktop list window for client session records. The constructor builds a client session table
 * joined to its search tables, and PrepareData hands that table and its search to the base list
 * through sqltable. SetSqlSelect chooses the columns to load, and SetHeading lays them out in the
 * grid with totals and per-operation quotients. The File menu offers Link Contacts, where
 * OnClickLinkContacts walks the included rows inside one audit transaction. It ties each session
 * to a matched or newly created contact, plus a relationship record and an attribute assignment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  /// <summary>
  /// A list panel whose rows come from sqlclientsession and whose File menu can rewrite contact
  /// links on those rows.
  /// </summary>
  public class TrlDesk_List_ClientSession : TrlDesk_Panel_List
    {
    /// <summary>
    /// The table behind the grid; OnClickLinkContacts also uses it as a cursor, loading one view
    /// row at a time into its columns and its joined sub-tables (sqlorganization, sqlvoter and the
    /// others).
    /// </summary>
    public TrlCore_SqlTable_ClientSession sqlclientsession;
    /// <summary>
    /// Filled in PrepareData from the table's GetSearch and also stored on the table's search
    /// field.
    /// </summary>
    public TrlDesk_Search_ClientSession Searchclientsession;


    /***** Constructor *****/
    public TrlDesk_List_ClientSession (TrlCore_Context context)
      :base (context)
      {
      this.sqlclientsession = new TrlCore_SqlTable_ClientSession (context);
      // Called once here, before SetSqlSelect and SetHeading refer to columns of the joined
      // sub-tables.
      this.sqlclientsession.JoinSearchTables ();

      this.EnableMenuFile = true;
      this.ShowSummary_All = true;
      this.ShowIncludeColumn = true;
      // PrepareData also assigns ShowNewButton, setting it to false.
      this.ShowNewButton = true;
      
      this.TreeNodeImage = ExtDesk_Icon.file_server16;
      this.LaunchTitle = "License Session";
      this.LaunchProgressMessage = "License Session...";
      }

    /***** Display the form *****/
    public static void Launch (object sender, EventArgs eventargs)
      {
      // Sender is cast twice, here for its context and below to ExtDesk_Form, so Launch must be
      // raised by a form; any other sender throws InvalidCastException.
      TrlCore_Context context = (TrlCore_Context) sender.GetContext ();
      ExtDesk_Panel_List searchwindow = new TrlDesk_List_ClientSession
        (context);
      searchwindow.formCreator = (ExtDesk_Form) sender;
      searchwindow.LaunchAsMDIForm (true);
      }


    public void OnClickDelete (object sender, EventArgs evArgs)
      {
      // Only shows a message; no records are touched. PrepareMenu_File adds the menu item that
      // reaches this handler only for one user id.
      ExtCore_Util.DisplayResult (context, "This routine deletes client session records -- it is currently in a disabled state for safety reasons.  It should be invoked only by Morgan.");

      } /* OnClickDelete */



    /***** Create contact records for all client sessions which 
    do not have them *****/
    public void OnClickLinkContacts (object sender, 
      EventArgs evArgs)
      {
      string emailaddress;
      // Set only when a session has no email address, and read only in that same row's matching
      // and insert steps.
      string emailnote = "";
      int count = 0;
      // Counts sessions whose contact was matched, or that were already linked and got a new
      // relationship or attribute row; each session is counted at most once.
      int updatecount = 0;
      // Counts contacts inserted by this run; these are not also added to updatecount.
      int linkcount = 0;
      DialogResult result;
      int attrid;
      TrlCore_SqlTable_VoterAttributeAssignment sqlattridgrp;
      TrlCore_SqlTable_VoterRelation sqlvoterrelation;
      TrlCore_SqlTable_Voter sqlvotermatch;
      // Taken once, so every assignment, relationship and contact created in one run carries the
      // same timestamp.
      DateTime now = DateTime.Now;
      int rc;
      int op;
      // Connection handle passed by ref to BeginAuditTran, CheckpointIfLimitReached and
      // CommitAuditTran, which may replace it; every read and write in the loop goes through it.
      ExtCore_SqlConn allowdetected = null;

      // Nothing loaded: report and stop before asking for confirmation or opening a transaction.
      if (this.sqlclientsession.ViewRowCount == 0)
        {
        TrlCore_Util.DisplayEmptyClientSessionListError (this.context);
        return;
        }

      // Included rows only, the same rows the loop processes, so the confirmation count and the
      // progress bar maximum agree with the ProgressStep calls.
      count = this.sqlclientsession.IncludedCount;
      result = ExtDesk_MessageBox.VerifyIntent
        (this, count.ToString () + " client session " +
        "records will be processed for contact linkage.  " +
        "Do you wish to proceed?");
      // Any answer other than OK leaves before tables are built or the transaction begins.
      if (result != DialogResult.OK)
        return;

      /* Activate the table for the match key. */
      sqlvotermatch = new TrlCore_SqlTable_Voter (
        this.context);
      // Every column selected here is read from a match or written when a new contact is inserted
      // further down; CreateDataTable follows the selections.
      sqlvotermatch.SelectColumn (
        sqlvotermatch.ContactId);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.LastName);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.FirstName);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.MiddleName);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.ContributorTypeId);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailAddress);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailNote);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailListFlag);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailEnabled);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailUnsubscribed);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.EmailReportedAsAbuse);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.AltEmailAddress);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.AltEmailListFlag);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.AltEmailEnabled);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.AltEmailUnsubscribed);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.PhoneCell);
      sqlvotermatch.SelectColumn (
        sqlvotermatch.CreateDate);
      sqlvotermatch.CreateDataTable ();

      // Only used to test whether a relationship row already exists, by loading with a filter and
      // checking dtable.Rows.Count.
      sqlvoterrelation = new TrlCore_SqlTable_VoterRelation (this.context);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.DateCreated);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.DateEnded);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.DateStarted);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.ObjectVoterKey);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.ReciprocalVoterRelationKey);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.RelationKey);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.SubjectVoterKey);
          sqlvoterrelation.SelectColumn (
            sqlvoterrelation.VoterRelationKey);
          sqlvoterrelation.CreateDataTable ();

      /* Qualify the table for attribute assignments. */
      sqlattridgrp = new TrlCore_SqlTable_VoterAttributeAssignment (
        this.context);
          // Reused for every row; a nonzero result from ReadConditional is the case in which the
          // code inserts a new assignment.
          sqlattridgrp.SelectColumn (
            sqlattridgrp.ContactId);
          sqlattridgrp.SelectColumn (
            sqlattridgrp.AttributeId);
          sqlattridgrp.SelectColumn (
            sqlattridgrp.DateTimeSet);
          sqlattridgrp.SelectColumn (
            sqlattridgrp.ContactAttributeAssignId);
          sqlattridgrp.CreateDataTable ();

      // Sized to the included count computed above.
      this.ProgressOpen (count);
      this.sqlclientsession.BeginAuditTran (250, 
        ref allowdetected,
        0, 0, "Link Contacts");

      // The finally closes the progress window whether the loop ends, breaks or throws;
      // CommitAuditTran sits inside the try, so an exception skips the commit.
      try
        {
      // Walks every view row and filters on RowIncluded inside, so excluded rows cost only a data
      // load.
      for (rc = 0;  rc < this.sqlclientsession.ViewRowCount;  rc++)
        {
        // The row is loaded before the cancel check, so the break leaves the current row
        // unprocessed.
        this.sqlclientsession.GetDataThruView (rc);
        // A cancel only breaks the loop; CommitAuditTran still runs afterwards, so rows handled
        // before the cancel are committed.
        if (this.ProgressCancel)
          break;
        if (this.sqlclientsession.RowIncluded == false)
          continue;
        this.ProgressStep ();

        // Lets the window process pending messages between rows, which is how a cancel click can
        // reach the next ProgressCancel check.
        ExtCore_Application.DoEvents (this.context);

        /* Skip FEC License users because we will take their 
        entire contact info from their organization attributes. */
        if (sqlclientsession.LicenseUserId.Data != 0)
          continue;

        // Trimmed so that an address of only spaces counts as empty and sends the row to
        // name-based matching.
        emailaddress = sqlclientsession.EmailAddress.Text.Trim ();
        
        // Picks the attribute to assign from the organization's type. For example, type 47782
        // gives 11284, and any type not listed gives 11285.
        switch (sqlclientsession.sqlorganization.OrgTypeId.Data)
          { 
          case 47776:             /* Client */
          case 47782:             /* Cust Supt Rep */
          case 47839:             /* Dev User */
            attrid = 11284;
            break;

          default:
            attrid = 11285;
            break;
          }

        // Session already points at a contact: only make sure its attribute and relationship
        // exist, then continue, skipping matching and the checkpoint at the loop's end.
        if (sqlclientsession.ContactId.Data != 0)
          {
          // A session contact equal to the organization's own contact would relate a contact to
          // itself, so the row is logged and skipped with no attribute added either.
          if (sqlclientsession.ContactId.Data ==
            sqlclientsession.sqlorganization.VoterId.Data)
            {
            ExtCore_Console.WriteLine (context,
              ExtCore_Debug.GetSourceLoc 
                (nameof (OnClickLinkContacts), "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_List\\TrlDesk_List_ClientSession.CS", 261) +
              " - contact ids are the same -- cannot create " +
              "relationship record.  clientsessionid = " +
              sqlclientsession.ClientSessionId.Data.ToString ());
            continue;  // ignore
            }

          // Records whether either the attribute or the relationship was inserted, so the session
          // adds one to updatecount even when both were.
          bool recordadded2 = false;

          op = sqlattridgrp.ReadConditional (allowdetected,
            sqlclientsession.ContactId.Data, attrid);
          if (op != 0)
            {
            sqlattridgrp.SqlInitialize ();
            sqlattridgrp.ContactId.Data =  
              sqlclientsession.ContactId.Data;
            sqlattridgrp.DateTimeSet.Data = now;
            sqlattridgrp.AttributeId.Data = attrid;
            sqlattridgrp.SqlInsert (allowdetected);
            
            recordadded2 = true;
            }

          /** Verify or create the relationship record **/
          sqlvoterrelation.AltWhere (sqlvoterrelation.SubjectVoterKey,
            "=",
            sqlclientsession.ContactId.Data);
          sqlvoterrelation.AltWhereAnd (
            sqlvoterrelation.ObjectVoterKey,
            "=",
            sqlclientsession.sqlorganization.VoterId.Data);
          sqlvoterrelation.AltWhereAnd (
            sqlvoterrelation.RelationKey,
            "=",
            20054);
          sqlvoterrelation.SqlLoad (allowdetected, true);
          if (sqlvoterrelation.dtable.Rows.Count == 0)
            {
            TrlCore_SqlTable_VoterRelation.CreateRelationship
             (this.context, allowdetected, now,
             sqlclientsession.ContactId.Data,
             this.sqlclientsession.sqlorganization.VoterId.Data,
             20054, 20053);
            recordadded2 = true;
            }


          // For example, attribute present but relationship missing gives one update and a
          // checkpoint check; both present gives neither.
          if (recordadded2)
            {
            updatecount++;
            sqlclientsession.CheckpointIfLimitReached (
              ref allowdetected);
            }
          continue;
          }

        /** Try to match by email address **/
        sqlvotermatch.SqlClear ();
        // With no email, the match uses the full name plus a note built from the database name.
        // For a database named Sales the note is <database:Sales>, the same text stored on a
        // contact created below, so a later run can find it.
        if (emailaddress == "") 
          {
          emailnote = "<database:" +
            sqlclientsession.sqlorganization.sqlmetadatabase.
            DatabaseName.Text + ">" ;

          sqlvotermatch.AltWhere (sqlvotermatch.LastName, "=",
            sqlclientsession.LastName.Text);
          sqlvotermatch.AltWhereAnd (sqlvotermatch.FirstName, "=",
            sqlclientsession.FirstName.Text);
          sqlvotermatch.AltWhereAnd (sqlvotermatch.MiddleName, "=",
            sqlclientsession.MiddleName.Text);
          sqlvotermatch.AltWhereAnd (
            sqlvotermatch.EmailNote, "=", emailnote);
          // Excludes the organization's own contact, and the next condition keeps only individual
          // contributors, in both branches.
          sqlvotermatch.AltWhereAnd 
            (sqlvotermatch.ContactId, "<>", 
            sqlclientsession.sqlorganization.VoterId.Data);
          sqlvotermatch.WhereAnd (
            sqlvotermatch.ContributorTypeId, "=",
            (int) TrlCore_Enum_ContributorType.Individual);
          }
        else
          {
          // Matches the address against either the primary or the alternate email column.
          sqlvotermatch.AltWhere (sqlvotermatch.EmailAddress, "=", 
            emailaddress);
          sqlvotermatch.AltWhereOr (
            sqlvotermatch.AltEmailAddress, "=", emailaddress);
          sqlvotermatch.AltWhereAnd 
            (sqlvotermatch.ContactId, "<>", 
            sqlclientsession.sqlorganization.VoterId.Data);
          sqlvotermatch.WhereAnd (
            sqlvotermatch.ContributorTypeId, "=",
            (int) TrlCore_Enum_ContributorType.Individual);
          }

        sqlvotermatch.SqlLoad (allowdetected);

        // Exactly one match: load it into the columns used below.
        if (sqlvotermatch.dtable.Rows.Count == 1)
          sqlvotermatch.GetData (0);

        // Several matches: take the first whose first and last names equal the session's exactly
        // (case-sensitive ==). If none do, op ends equal to the row count. For example, three
        // matches with no name match leave op at 3, and row 0 is loaded.
        if (sqlvotermatch.dtable.Rows.Count > 1)
          {
          for (op = 0;  op < sqlvotermatch.dtable.Rows.Count;  op++)
            {
            sqlvotermatch.GetData (op);
             
            if (sqlvotermatch.FirstName.Text ==
              sqlclientsession.FirstName.Text &&
              sqlvotermatch.LastName.Text ==
              sqlclientsession.LastName.Text)
              break;
            }

          /* If there's no strong match, use the first record. */
          if (op == sqlvotermatch.dtable.Rows.Count)
            sqlvotermatch.GetData (0);
          }

        /* Update the client session and add an attribute assignment 
        if the voter is already present. */
        if (sqlvotermatch.dtable.Rows.Count >= 1)
          {
          // ClientSessionId is the key for the update, so that column must be in the select list.
          sqlclientsession.ContactId.Data = 
            sqlvotermatch.ContactId.Data;
          this.sqlclientsession.SqlUpdate (
            allowdetected,
            sqlclientsession.ClientSessionId.Data);
          updatecount++;

          /* Take info from the match. */
          sqlclientsession.sqlvoter.ContactId.Data =
            sqlvotermatch.ContactId.Data;
          sqlclientsession.sqlvoter.LastName.Text  =
            sqlvotermatch.LastName.Text;
          sqlclientsession.sqlvoter.FirstName.Text =
            sqlvotermatch.FirstName.Text;
          sqlclientsession.sqlvoter.MiddleName.Text =
            sqlvotermatch.MiddleName.Text;
          sqlclientsession.sqlvoter.EmailAddress.Text =
            sqlvotermatch.EmailAddress.Text;
          sqlclientsession.sqlvoter.PhoneCell.Text =
            sqlvotermatch.PhoneCell.Text;
          sqlclientsession.SetData ();

          /** Verify or create the relationship record **/
          sqlvoterrelation.AltWhere (sqlvoterrelation.SubjectVoterKey, "=",
            sqlvotermatch.ContactId.Data);
          sqlvoterrelation.AltWhereAnd (sqlvoterrelation.ObjectVoterKey, "=",
              sqlclientsession.sqlorganization.VoterId.Data);
          sqlvoterrelation.AltWhereAnd (sqlvoterrelation.RelationKey, "=",
            20054);
          sqlvoterrelation.SqlLoad (allowdetected, true);
          if (sqlvoterrelation.dtable.Rows.Count == 0)
            TrlCore_SqlTable_VoterRelation.CreateRelationship
            (this.context, allowdetected, now,
              sqlvotermatch.ContactId.Data,
              this.sqlclientsession.sqlorganization.VoterId.Data,
              20054, 20053);

          /* Load the attribute assignment record so that
          the tip can be seen by users. */
          op = sqlattridgrp.ReadConditional (allowdetected,
            sqlvotermatch.ContactId.Data, attrid);
          if (op != 0)
            {
            sqlattridgrp.SqlInitialize ();
            sqlattridgrp.ContactId.Data = 
              sqlvotermatch.ContactId.Data;
            sqlattridgrp.DateTimeSet.Data = now;
            sqlattridgrp.AttributeId.Data = attrid;
            sqlattridgrp.SqlInsert (allowdetected);
            }
          }
        else
          {
          /** Create Voter Records */

          sqlvotermatch.SqlInitialize ();
          // New contacts are always individual contributors, so a later run's matching, which
          // filters on that type, can find them.
          sqlvotermatch.ContributorTypeId.Data = 
            (int) TrlCore_Enum_ContributorType.Individual;
          sqlvotermatch.LastName.AssignIfDifferent 
            (sqlclientsession.LastName);
          sqlvotermatch.FirstName.AssignIfDifferent 
            (sqlclientsession.FirstName);
          sqlvotermatch.MiddleName.AssignIfDifferent 
            (sqlclientsession.MiddleName);
          // A new contact gets either the database note or the email address with its enabled and
          // list flags set, matching the branch used to search for it.
          if (emailaddress == "")
            sqlvotermatch.EmailNote.Text = emailnote;
          else
            {
            sqlvotermatch.EmailAddress.Text = emailaddress;
            sqlvotermatch.EmailEnabled.Data = true;
            sqlvotermatch.EmailListFlag.Data = true;
            }
          sqlvotermatch.PhoneCell.AssignIfDifferent 
            (sqlclientsession.PhoneCell);
          sqlvotermatch.CreateDate.Data = now;
          // The new contact's id is read from sqlvotermatch.ContactId right after this insert and
          // written to the session, so the insert must leave that id in the column.
          sqlvotermatch.SqlInsert (allowdetected);

          /* Take info from the match. */
          sqlclientsession.ContactId.Data = 
            sqlvotermatch.ContactId.Data;
          this.sqlclientsession.SqlUpdate (
            allowdetected,
            sqlclientsession.ClientSessionId.Data);
          // Unlike the match branch, no email address is copied into sqlvoter here.
          sqlclientsession.sqlvoter.ContactId.Data =
            sqlvotermatch.ContactId.Data;
          sqlclientsession.sqlvoter.LastName.Text  =
            sqlvotermatch.LastName.Text;
          sqlclientsession.sqlvoter.FirstName.Text =
            sqlvotermatch.FirstName.Text;
          sqlclientsession.sqlvoter.MiddleName.Text =
            sqlvotermatch.MiddleName.Text;
          sqlclientsession.sqlvoter.PhoneCell.Text =
            sqlvotermatch.PhoneCell.Text;
          sqlclientsession.SetData ();

          /* Create the relationship record. */
          TrlCore_SqlTable_VoterRelation.CreateRelationship
            (this.context, allowdetected, now,
            sqlvotermatch.ContactId.Data,
            sqlclientsession.sqlorganization.VoterId.Data,
            20054, 20053);

          /* Create the attribute assignment record. */
          sqlattridgrp.SqlInitialize ();
          sqlattridgrp.ContactId.Data = 
            sqlvotermatch.ContactId.Data;
          sqlattridgrp.DateTimeSet.Data = now;
          sqlattridgrp.AttributeId.Data = attrid;
          sqlattridgrp.SqlInsert (allowdetected);
          linkcount++;
          }

        // Reached by every matched or created row; already-linked rows reach a checkpoint only
        // when they inserted something.
        sqlclientsession.CheckpointIfLimitReached
          (ref allowdetected);
        }

      // Commits whatever the loop wrote, including after a cancel.
      this.sqlclientsession.CommitAuditTran (ref allowdetected);
      }

      finally
        {
        this.ProgressClose ();
        }
      
      // For example, three already-linked rows with inserts, four matches and three creations
      // report 7 contacts updated and 3 contacts created.
      ExtCore_Util.DisplayResult (context, this,
        "Operation completed -- " + ExtCore_Int32.GetFormatted (context, updatecount) +
        " contacts updated, " + ExtCore_Int32.GetFormatted (context, linkcount) +
        " contacts created.");

      } /* OnClickLinkContacts */


    /***** Create the title and any menus, toolbar buttons,
      status buttons, status pane blocks *****/
    protected override void PrepareControls (ExtDesk_Panel panel, 
      ExtDesk_Layout layout)
      {
      // Only the window title is set here.
      this.SetWindowTitle ("Client Sessions") ;
      }
      
       
    /***** Prepare the data set to be displayed *****/
    public override void PrepareData ()
      {
      this.sqlclientsession.ShowProgressBarDuringLoad = true;
      // The grid is not filled when the window opens.
      this.LoadDataGridAtStartup = false;
      this.ShowNewButton = false;
      // The cast throws if GetSearch returns a search of a different type.
      this.Searchclientsession = (TrlDesk_Search_ClientSession)
        this.sqlclientsession.GetSearch ();
      
      this.sqlclientsession.search = this.Searchclientsession;
      // The base list works through sqltable, so this assignment is what ties the grid to the
      // client session table.
      this.sqltable = this.sqlclientsession;
      }


    /***** Create the menu-File dropdown list *****/
    public override void PrepareMenu_File
      (ExtDesk_ToolStripDropDownButton menufile, 
      ExtDesk_ToolStripMenuItem menufileinternalsi)
      {
      /* This operation is only allowed for the FEC License User. */
      if (this.context.global.UserId == 5)
        menufile.Add ("Delete", 
          new EventHandler (OnClickDelete));

      // Link Contacts is added for every user; only Delete depends on the user id check above.
      menufile.Add ("Link Contacts", 
        new EventHandler (OnClickLinkContacts));
        
      } /* PrepareMenu_File */



    /***** Redirect contributors *****/
    public string RedirectEmailAddress (string strEmailAddress)
      {
      // Lower-cases only for comparison, so mixed-case input still hits a case. Unmatched input is
      // returned unchanged, not lower-cased, and a null argument throws NullReferenceException.
      switch (strEmailAddress.ToLower ())
        {
          case "alpha@agency.example":
          case "beta@agency.example":
            return ("gamma@agency.example");

          case "treasurer@campaign-one.example":
          case "treasurer@campaign-two.example":
            return ("redirect.example");
          }
      return (strEmailAddress);
      }
          

    /***** Create the list column headings *****/
    public override void SetHeading ()
      {
      // Clears existing columns so that a repeated call rebuilds the grid instead of appending
      // duplicates.
      this.DeleteAllColumns ();

      // The include column comes first so rows can be ticked in or out; OnClickLinkContacts skips
      // rows that are not included.
      this.CreateIncludeColumn ();
      this.CreateTextBoxColumn (this.sqlclientsession.ClientSessionId,
        "ID", 60);

      // The organization's name is shown from the first-name column of the organization's joined
      // contact.
      this.CreateLinkColumn (this.sqlclientsession.sqlorganization.
        sqlvoter.FirstName,
        "Organization", 200);

      this.CreateLinkColumn (sqlclientsession.sqlorganization.sqlmetadatabase.DatabaseName,
        "Database", 120);

      this.CreateTextBoxColumn 
        (this.sqlclientsession.ClientSessionKey, 
        "Client Session ID", 60);

      // Called after the ID, organization, database and session key columns, the four created so
      // far.
      this.FreezeColumn ();

      /* FEC License user info */
      ExtDesk_DataGridViewTextBoxColumn column1;
      // column1 and column2 keep the operation and wait-time columns of each block so that
      // ActivateSummary_Quotient can name them; both are reassigned for the second block.
      ExtDesk_DataGridViewTextBoxColumn column2;
      // Created with a width of 0.
      this.CreateLinkColumn (
        this.sqlclientsession.sqlvoter.ContactId, 
        "Lic Contact ID", 0);
      this.CreateLinkColumn (
        this.sqlclientsession.sqlvoter.LastName, 
        "Lic Last Name", 80);
      this.CreateLinkColumn (
        this.sqlclientsession.sqlvoter.FirstName, 
        "Lic First Name", 80);
      this.CreateLinkColumn (
        this.sqlclientsession.sqlvoter.MiddleName, 
        "Lic MI", 25);


      // Stored session type numbers are shown through
      // ExtCore_SqlTable_UserSession.TranslateSessionType.
      this.CreateTextBoxColumn_TranslateInteger
        (this.sqlclientsession.SessionType,
        "Session Type", 100,
        new ExtCore_Delegate_TranslateInteger
        (ExtCore_SqlTable_UserSession.TranslateSessionType));

      this.CreateTextBoxColumn
        (this.sqlclientsession.sqlapplication.ApplicationName,
        "Application", 145);
      this.CreateTextBoxColumn
        (this.sqlclientsession.sqlplatform.Description,
        "Platform", 95);

      this.CreateTextBoxColumn
        (this.sqlclientsession.ApplVersion,
        "Appl Version", 90);
      this.CreateTextBoxColumn
        (this.sqlclientsession.ClientApplVersion,
        "Client-side Appl Version", 90);

      this.CreateTextBoxColumn_DateTime
        (this.sqlclientsession.LoginTime,
        "Login Time");

      this.CreateTextBoxColumn_DateTime
        (this.sqlclientsession.LastCheckpointTime,
        "Last Checkpoint Time");

      this.CreateTextBoxColumn_Format0
        (this.sqlclientsession.CheckpointTransactionCount,
        "Checkpoint Trans- actions", 60);
      // Each ActivateSummary call sits right after the column it belongs to.
      this.ActivateSummary_Total ();

      column1 = this.CreateTextBoxColumn_Format0
        (this.sqlclientsession.CheckpointSQLOperCount,
        "Checkpoint SQL Operations", 60);
      this.ActivateSummary_Total ();

      column2 = this.CreateTextBoxColumn_Format2
        (this.sqlclientsession.CheckpointSQLWaitTime,
        "Checkpoint SQL Wait Time", 80);
      this.ActivateSummary_Total ();

      this.CreateTextBoxColumn_Format2
        (this.sqlclientsession.CheckpointSQLWaitTimePerOp,
        "Checkpoint SQL Wait Time Per Operation", 80);
      // Wait time is passed first and operation count second, matching the per-operation heading.
      // Totals of 12.50 and 50 would give 0.25 if the first is divided by the second.
      this.ActivateSummary_Quotient (column2, column1);

      this.CreateTextBoxColumn_Format0
        (this.sqlclientsession.OpenSessionCount,
        "Open Windows", 60);
      
      this.CreateTextBoxColumn_DateTime
        (this.sqlclientsession.LogoutTime,
        "Logout Time");

      this.CreateTextBoxColumn_Format0
        (this.sqlclientsession.TransactionCount,
        "Trans- actions", 60);
      this.ActivateSummary_Total ();

      column1 = this.CreateTextBoxColumn_Format0
        (this.sqlclientsession.SQLOperCount,
        "SQL Operations", 60);
      this.ActivateSummary_Total ();

      column2 = this.CreateTextBoxColumn_Format2
        (this.sqlclientsession.SQLWaitTime,
        "SQL Wait Time", 80);
      this.ActivateSummary_Total ();

      this.CreateTextBoxColumn_Format2
        (this.sqlclientsession.SQLWaitTimePerOperation,
        "SQL Wait Time Per Operation", 80);
      // Same pairing as the checkpoint block, using the reassigned column1 and column2.
      this.ActivateSummary_Quotient (column2, column1);
        
      this.CreateTextBoxColumn
        (this.sqlclientsession.sqlvoter.EmailAddress,
        "Lic Email Address", 120);
      this.CreateTextBoxColumn
        (this.sqlclientsession.sqlvoter.PhoneCell,
        "Lic Cell Phone", 80);

      this.CreateTextBoxColumn (
        this.sqlclientsession.LastName, 
        "Last Name", 80);
      this.CreateTextBoxColumn (
        this.sqlclientsession.FirstName, 
        "First Name", 80);
      this.CreateTextBoxColumn (
        this.sqlclientsession.MiddleName, 
        "MI", 25);
      this.CreateTextBoxColumn
        (this.sqlclientsession.EmailAddress,
        "Email Address", 120);
      this.CreateTextBoxColumn
        (this.sqlclientsession.PhoneCell,
        "Cell Phone", 80);

      this.CreateTextBoxColumn
        (this.sqlclientsession.ClientLogonId,
        "Logon ID", 80);
      this.CreateTextBoxColumn
        (this.sqlclientsession.ClientUserId,
        "User ID", 60);
      // The same field OnClickLinkContacts tests to skip rows.
      this.CreateTextBoxColumn
        (this.sqlclientsession.LicenseUserId,
        "Lic User ID", 60);
      this.CreateTextBoxColumn
        (this.sqlclientsession.sqluser.LogonUserId,
        "Lic Logon User ID", 80);

      this.CreateTextBoxColumn
        (this.sqlclientsession.IPAddress,
        "IP Address", 80);
      this.CreateTextBoxColumn
        (this.sqlclientsession.IPPort,
        "IP Port", 40);

      this.CreateTextBoxColumn (
        this.sqlclientsession.OSFrameworkVersion,
        "OS Framework Version", 80);
      this.CreateTextBoxColumn (
        this.sqlclientsession.OSMonitorCount,
        "OS Monitor Count", 50);
      this.CreateTextBoxColumn (
        this.sqlclientsession.OSPrimaryMonitorSize,
        "OS Monitor Size", 80);
      this.CreateTextBoxColumn (
        this.sqlclientsession.OSUserName,
        "OS User Name", 80);
      this.CreateTextBoxColumn (
        this.sqlclientsession.OSVersion,
        "OS Version", 200);
      } /* SetHeading */


    /***** Lay out the columns to be selected *****/
    public override void SetSqlSelect ()
      {
      // Starts from an empty select list so that only the columns below are loaded.
      this.SelectClear () ;
      
      // Selected for the include column created in SetHeading.
      this.SelectColumn ( 
        this.sqlclientsession.Include) ;

      this.SelectColumn ( 
        this.sqlclientsession.ApplVersion) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientApplVersion) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientId) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientLogonId) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientSessionId) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientSessionKey) ;
      this.SelectColumn ( 
        this.sqlclientsession.ClientUserId) ;
      // OnClickLinkContacts reads this column and then overwrites it; EmailAddress, the name
      // columns and LicenseUserId below are also read there.
      this.SelectColumn ( 
        this.sqlclientsession.ContactId) ;
      this.SelectColumn ( 
        this.sqlclientsession.EmailAddress) ;
      this.SelectColumn ( 
        this.sqlclientsession.FirstName) ;
      this.SelectColumn ( 
        this.sqlclientsession.IPAddress) ;
      this.SelectColumn ( 
        this.sqlclientsession.IPPort) ;
      this.SelectColumn ( 
        this.sqlclientsession.LastName) ;
      this.SelectColumn ( 
        this.sqlclientsession.LicenseUserId) ;

      this.SelectColumn (this.sqlclientsession.LastCheckpointTime);
      this.SelectColumn ( 
        this.sqlclientsession.LoginTime) ;
      this.SelectColumn ( 
        this.sqlclientsession.LogoutTime) ;
      this.SelectColumn ( 
        this.sqlclientsession.MiddleName) ;
      this.SelectColumn ( 
        this.sqlclientsession.OSFrameworkVersion) ;
      this.SelectColumn ( 
        this.sqlclientsession.OSMonitorCount) ;
      this.SelectColumn ( 
        this.sqlclientsession.OSPrimaryMonitorSize) ;
      this.SelectColumn ( 
        this.sqlclientsession.OSUserName) ;
      this.SelectColumn ( 
        this.sqlclientsession.OSVersion) ;
      this.SelectColumn ( 
        this.sqlclientsession.PhoneCell) ;
      this.SelectColumn ( 
        this.sqlclientsession.TransactionCount) ;
      this.SelectColumn ( 
        this.sqlclientsession.CheckpointTransactionCount);
      this.SelectColumn ( 
        this.sqlclientsession.SessionType) ;
      this.SelectColumn ( 
        this.sqlclientsession.SQLOperCount) ;
      this.SelectColumn ( 
        this.sqlclientsession.SQLWaitTime) ;
      this.SelectColumn ( 
        this.sqlclientsession.SQLWaitTimePerOperation);
      this.SelectColumn ( 
        this.sqlclientsession.CheckpointSQLOperCount);
      this.SelectColumn ( 
        this.sqlclientsession.CheckpointSQLWaitTime);
      this.SelectColumn ( 
        this.sqlclientsession.CheckpointSQLWaitTimePerOp);
      this.SelectColumn ( 
        this.sqlclientsession.OpenSessionCount);

      // The organization's contact id and type drive the self-link check, the relationship object
      // and the attribute choice in OnClickLinkContacts.
      this.SelectColumn (this.sqlclientsession.sqlorganization.OrgId);
      this.SelectColumn (this.sqlclientsession.sqlorganization.VoterId);
      this.SelectColumn (this.sqlclientsession.sqlorganization.OrgTypeId);

      this.SelectColumn (this.sqlclientsession.sqlorganization.sqlmetadatabase.DatabaseId);
      // Shown in the Database column and also used to build the email note for rows without an
      // address.
      this.SelectColumn (this.sqlclientsession.sqlorganization.sqlmetadatabase.DatabaseName);

      this.SelectColumn (this.sqlclientsession.sqlorganization.sqlvoter.ContactId);
      this.SelectColumn (this.sqlclientsession.sqlorganization.sqlvoter.FirstName);

      this.SelectColumn (this.sqlclientsession.sqlapplication.ApplicationName);
      this.SelectColumn (this.sqlclientsession.sqlplatform.Description);

      /* Fields of FEC License users */
      this.SelectColumn (this.sqlclientsession.sqluser.LogonUserId);

      // These sqlvoter columns are the ones OnClickLinkContacts overwrites before calling SetData.
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.ContactId);
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.LastName);
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.FirstName);
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.MiddleName);
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.EmailAddress);
      this.SelectColumn (
        this.sqlclientsession.sqlvoter.PhoneCell);
      } /* SetSqlSelect */


    /***** Update virtual columns of the current row *****/
    public override void UpdateVirtualColumns ()
      {
      // Passes the work to the table, which owns the virtual columns.
      this.sqlclientsession.UpdateVirtualColumns ();
      } /* UpdateVirtualColumns */


    } /* TrlDesk_List_ClientSession */
  } /* namespace */
