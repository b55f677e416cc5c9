/*
 * Administrative maintenance actions for the desktop client. Almost all members are static click
 * handlers: each gets the context from sender, asks the user to confirm, loads rows into in-memory
 * table objects, then loops over them with a progress dialog. The writes happen inside
 * transactions opened with BeginTran or BeginAuditTran and closed with the matching Commit, and
 * each handler ends by reporting a count. Three fix routines throw unless context.global.Developer
 * is true, and only the two developer-mode handlers set that flag. The instance members (controls,
 * sqlfun, the host and restore fields) serve the few non-static methods, such as GetNumber,
 * LoadAppModes and OnClickTestName.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using ExtDesk = ExtDeskNet;

//=====================================================================================================
namespace TrlDeskNet
{
/// <summary>
/// Holds both instance state for a form (controls, sqlfun) and static handlers that need only the
/// context they take from the sender. An instance is needed only for the non-static methods.
/// </summary>
public class TrlDesk_Util_Administration
{
// controls

public ExtDesk.ExtDesk_Button
   ctlPostAppModeChange;

/// <summary>
/// The controls are public fields that are never created here. Whoever builds the form must assign
/// them before the instance methods that read them run.
/// </summary>
public ExtDesk.ExtDesk_Button
   ctlUnlock;
public ExtDesk.ExtDesk_Button
   ctlVoteHistory;

/// <summary>
/// LoadAppModes adds its entries to this combo box, so the box must be assigned before that call.
/// </summary>
public ExtDesk.ExtDesk_ComboBox
   ctlAppMode;

/// <summary>
/// OnClickTestName reads ctlDectoName.Text and passes it to the number speller.
/// </summary>
public ExtDesk.ExtDesk_TextBox 
   ctlappmodeText,
   ctlDectoName;


// global
public  string strAddr;
/// <summary>
/// The static GetHostIP writes only to its out parameters. These fields change only when a caller
/// passes them as those arguments.
/// </summary>
public  string strDNSHostName;
/// <summary>
/// Set by GetRestoreFile to the chosen file's name with its directory removed. It stays unchanged
/// when the user picks nothing.
/// </summary>
public  string strRestoreFileName;

// other
public string appmodeText;
/// <summary>
/// The table that GetNumber draws random rows from. It is built in the constructor, and GetNumber
/// uses whatever rows its dtable holds when called.
/// </summary>
TrlCore_SqlTable_Fun sqlfun;

public TrlCore_Context context { get; set; }

/// <summary>
/// Stores the context first, because the sqlfun table is built from it on the next step.
/// </summary>
public TrlDesk_Util_Administration (TrlCore_Context context)
{
   this.context = context; 
   sqlfun = new TrlCore_SqlTable_Fun(context, true);
}

/// <summary>
/// Refreshes the first-name table in four ordered FirstName_Utils steps and returns a summary
/// message. The message box appears only when bool1 is true, so non-interactive callers can use the
/// returned string instead.
/// </summary>
public static string LoadFirstNames (TrlCore_Context context, bool bool1)
{
   TrlCore_SqlTable_FirstName sqlfirstname_nonifp, sqlfirstname_ifp;
   ExtCore_SqlConn
      sqlconn = null;
   int
      intRecords = 0;
   
   // Step one runs against the primary database. It hands back two tables: the first is the source
   // iterated below and the second is the insert target.
   FirstName_Utils.FirstNameRefreshStepOne (context, context.global.sqldatabasePrimary, out sqlfirstname_nonifp, out sqlfirstname_ifp); // clear the table

   // The dialog's total is the source row count, so one Step per row fills it exactly.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlfirstname_nonifp.dtable.Rows.Count); // progress dlg
   formprogress.Launch ();

   try
   {
      // Step two prepares the target and connection. sqlconn is passed by ref so the later steps
      // use the connection it sets up.
      FirstName_Utils.FirstNameRefreshStepTwo (sqlfirstname_ifp, ref sqlconn); // set up for insert loop

      for (int i = 0; i < sqlfirstname_nonifp.dtable.Rows.Count; i++) // run the loop
      {
         // Each call copies one source row by index. intRecords is passed by ref so the helper
         // itself counts the records written.
         FirstName_Utils.FirstNameRefreshStepThree_loopSource (sqlfirstname_nonifp, i, sqlfirstname_ifp, ref sqlconn, ref intRecords); // insert the row

         formprogress.Step ();
      }

      // The final step is inside the try, so it runs only when every row succeeded. The dialog is
      // closed either way by the finally.
      FirstName_Utils.FirstNameRefreshStepFour_last (sqlfirstname_ifp, sqlconn); // tidy up
   }
   finally
   {
      // The finally closes the dialog even when a step throws, so no orphaned progress window is
      // left.
      formprogress.Close ();
   }

   string
      strMsg = "First Names table reloaded -- " + intRecords.ToString() + " records written.";

   // Example: a run that writes 1200 rows returns "First Names table reloaded -- 1200 records
   // written.", and shows it only if bool1 is set.
   if (bool1)
      MessageBox.Show (strMsg);

   return strMsg;
}

/// <summary>
/// Looks up the local host name and resolves it to addresses. context is not used.
/// </summary>
public static void GetHostIP (TrlCore_Context context, out string strDNSHostName, out string strAddr)
{
      strDNSHostName = Dns.GetHostName ();

      // Resolves the name just obtained, so the address list describes this machine.
      IPHostEntry MyIPHostEntry = Dns.GetHostByName (strDNSHostName);

      // Starts empty so an empty address list yields "". Otherwise the loop overwrites it on each
      // pass, leaving the last address in the list.
      strAddr = "";
      foreach (IPAddress ComIPAddress in MyIPHostEntry.AddressList)
      {
         strAddr = ComIPAddress.ToString();
      }
}

/// <summary>
/// Returns one number field from a randomly chosen sqlfun row. The field is picked by strTemp: "1"
/// to "5" select Num1 to Num5, "PB" or "6" select NumPB, and anything else gives 0.
/// </summary>
public int GetNumber(string strTemp)
{
   Random
      intRnd = new Random(),
      intRndPB = new Random();

   int
      intTemp = 0;

   // Random.Next's upper bound is exclusive, so the index drawn lies from 1 to Rows.Count - 1. The
   // loop repeats only while the drawn value is 0. Next throws if Rows.Count is below 1.
   while (intTemp == 0)
   {
       intTemp = intRnd.Next(1, sqlfun.dtable.Rows.Count);
       sqlfun.GetData(intTemp);

       System.Threading.Thread.Sleep (10);
   }

   // intTemp is reused: it held the row index and is now replaced by the chosen field of the row
   // loaded by GetData above.
   switch (strTemp)
   {
   case "1": intTemp = sqlfun.Num1.Data;   break;
   case "2": intTemp = sqlfun.Num2.Data;   break;
   case "3": intTemp = sqlfun.Num3.Data;   break;
   case "4": intTemp = sqlfun.Num4.Data;   break;
   case "5": intTemp = sqlfun.Num5.Data;   break;
   case "PB": case "6": 
	   intTemp = sqlfun.NumPB.Data;   
	   break;
   default: intTemp = 0; break;
   }

   return intTemp;
}

/// <summary>
/// Asks for a restore path and returns only its file name part. A cancelled dialog returns null
/// after prompting the user.
/// </summary>
public string GetRestoreFile()
{
   string strFileName = ExtDesk_Dialog.GetPath_Restore ();

   // A null path is treated as no selection. The field is left unchanged and callers receive null.
   if (strFileName == null)
   {
     MessageBox.Show("Please select a Trail Blazer backup to restore");
     return null;
   }

   // Path.GetFileName removes the directory. For example, a path ending in \backups\db.bak stores
   // "db.bak".
   strRestoreFileName = Path.GetFileName (strFileName);

   return strRestoreFileName;
}

/// <summary>
/// Adds four entries to ctlAppMode. Each pairs a display label with a six-character code string, in
/// the fixed order shown.
/// </summary>
public void LoadAppModes()
{
   ctlAppMode.Add ("CampaignManager 43957", "043957");
   ctlAppMode.Add ("NonProfit 43958", "043958");
   ctlAppMode.Add ("PACManager 44182", "044182");
   ctlAppMode.Add ("ProfessionalEdition 44184", "044184");
}

/// <summary>
/// Rebuilds the zip code table from a text file fetched over the web and returns a summary message.
/// flgAudit chooses between an audited transaction with checkpoints and a plain transaction.
/// </summary>
public static string LoadZipCodes_Web (TrlCore_Context context, TrlCore_SqlDatabase sqldatabase, bool flgAudit)
{
   ExtDesk_Global
      global = context.GlobalDesk();
   TrlCore_SqlTable_ZipCode
      sqlzipcode = new TrlCore_SqlTable_ZipCode (context, true);
   string
      str1,
      strMsg;
   int
      count = 0,
      count3 = 0;
   ExtCore_WebPage
      webpage;
   ExtCore_SqlConn
      sqlconn = null;

   // The table object is pointed at the database the caller passes, which need not be the primary
   // one.
   sqlzipcode.sqldatabase = sqldatabase;
   string
      [] strArray;

   webpage = new ExtCore_WebPage (context, "https://www.zipsource.example/resources/zipcodes.txt"); 

   // The dialog total is fixed at 42000 steps, not the fetched line count. Step is called once per
   // inserted line plus twice for the phase messages.
   ExtDesk_Compact_Progress
      progress = new ExtDesk_Compact_Progress (context, global.formMain, 42000);
   progress.Launch();
	ExtCore_Application.DoEvents(context);
   
   try
   {
		progress.SetText ("Retrieving zip codes from Trail Blazer web site.  This step may take a few minutes...");
		ExtCore_Application.DoEvents(context);
      // The whole page is downloaded before any database work. A failed download throws before a
      // transaction is opened, and the finally only closes the dialog.
      webpage.GetPage();

		// A cancel during the download returns "" before any transaction starts, so the existing
		// table is untouched. The finally still closes the dialog.
		if (progress.Cancel)
			return "";

      // The audited path opens with 250, the same value the distinct-value and batch zip loaders
      // pass. Inserts later call CheckpointIfLimitReached only in this mode.
      if (flgAudit)
         sqlzipcode.BeginAuditTran (250, ref sqlconn, 0, 0, "Load Zip Code Table");
      else
         sqlzipcode.BeginTran (ref sqlconn);

      progress.Step ("Deleting existing zip code records...");
	   ExtCore_Application.DoEvents(context);

      sqlzipcode.DeleteAll (sqlconn);

      progress.Step ("Loading zip code records...");
	   ExtCore_Application.DoEvents(context);

      for (int icount = 0; icount < webpage.ContentLines.Count; ++icount)
      {
         if (icount == 0)
            continue;

         ExtCore_Application.DoEvents (context);

         if (progress.Cancel)
         {
            break;
         }

         // 45205,45733,OH,Long Bottom,Meigs  (thoses are the at positions)

         str1 = webpage.ContentLines[icount] as string;

         // Lines are split on commas with ExtCore_Util.ParseDelimited.
         strArray = ExtCore_Util.ParseDelimited(context, str1, ',');

 		// Only lines with exactly seven fields are used. Any other count adds to count3, which is
 		// reported as Errors, and the line is skipped.
 		if (strArray.Length != 7)
		{
			count3++;

			continue;
		}



         sqlzipcode.SqlInitialize();
         // Fields 1 to 4 map to ZipCode, State, City and County, and fields 0, 5 and 6 are
         // ignored. Example: "a,b,c,d,e,f,g" stores ZipCode b, State c, City d, County e.
         sqlzipcode.ZipCode.Text = strArray[1];
         sqlzipcode.State.Text = strArray[2];
         sqlzipcode.City.Text = strArray [3];
         sqlzipcode.County.Text = strArray [4];

         sqlzipcode.SqlInsert (sqlconn);

         // In audit mode, CheckpointIfLimitReached is called after each insert.
         if (flgAudit)
            sqlzipcode.CheckpointIfLimitReached (ref sqlconn);

         count++;
			progress.Step ();
      }

      // The commit matches the kind of transaction opened above.
      if (flgAudit)
         sqlzipcode.CommitAuditTran (ref sqlconn);
      else
         sqlzipcode.CommitTran (ref sqlconn);
   }
   finally
   {
      progress.Close ();
   }
   // Example: 41000 inserted lines and 12 wrong-width lines give "41000 zip code records created,
   // 12 Errors".
   strMsg = count.ToString() + " zip code records created,  " + count3.ToString() + " Errors";
   return strMsg;
}



//---------------------------------------------------------------------------------------------------
public static ExtDesk_Compact_Progress NewProgressOpen 
         (TrlCore_Context context, bool flgTwoLevel, int intSize, object sender)
{
   // Opens a modeless progress window owned by the sender. The caller receives it open and must
   // close it itself. The cast needs sender to be an ExtDesk_Form or null, or it throws.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, (ExtDesk_Form) sender, 0); // progress dlg

      formprogress.ShowTwoLevels = flgTwoLevel;

   // The window is shown modeless with size 0, then ResetOverall sets its overall total to
   // intSize.
   formprogress.LaunchAsModelessDialog ();
   formprogress.ResetOverall (intSize);

   return formprogress;
}
//=====================================================================================================
//
//                  E V E N T   H A N D L E R S
//
//=====================================================================================================
//----------------------------------------------------------------------------------------------------
public static void OnClickBackup (object sender, System.EventArgs evArgs) // old 3.00 version of backup, works for all releases
{
   // Takes the context from the sender and hands it to sqlBackup4xx.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   TrlDesk_Util_Administration.sqlBackup4xx (context);
}

//----------------------------------------------------------------------------------------------------
public static void OnClickCopyLogTextToUserDecimal (object sender, System.EventArgs eventargs)
{
 // For log rows of the listed types, parses each note's text as a decimal and writes the result
 // into UserDecimal001, all in one audited transaction.
 TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   TrlCore_SqlTable_Log
      sqllog = new TrlCore_SqlTable_Log (context);
   DialogResult
      result;
   ExtCore_SqlConn
      sqlconn = null;


   // verify

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will copy decimal data from log note into the log userdecimal001 field.");

   // Any result other than Cancel, OK included, carries on.
   if (result == DialogResult.Cancel)
      return;

   // get log

   sqllog.SelectAll ();
   // AltWhere sets the first condition and each WhereOr adds an alternative, so a row matches if
   // its LogTypeId is any one of the seven listed values.
   sqllog.AltWhere (sqllog.LogTypeId, "=", 44395);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 44396);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 44397);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 44398);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 44399);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 44400);

   sqllog.WhereOr (sqllog.LogTypeId, "=", 8);

   // sqlconn is still null here, so the load runs before the transaction below is opened.
   sqllog.SqlLoad (sqlconn);

   // process

   string
      strTmp;
   decimal
      decTmp;
   bool
      flg;

   // Sized to the loaded row count, but rows skipped by the parse check never call Step, so the
   // bar can stop short of full.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqllog.dtable.Rows.Count); // progress dlg

   formprogress.Launch ();

   try
   {
      // One audited transaction covers every update, and the commit is reached only if the loop
      // finishes.
      sqllog.BeginAuditTran (100, ref sqlconn, 0, 0, "Copy Hours From Text to UserDecimal001");

      for (int i = 0; i < sqllog.dtable.Rows.Count; i++)
      {
         sqllog.GetData (i);

		Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickCopyLogTextToUserDecimal") + " spacer ");
		Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickCopyLogTextToUserDecimal") + " log id =   " + sqllog.LogId.Data);
		Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickCopyLogTextToUserDecimal") + " log text = " + sqllog.Content.Text);

         try
         {
      	   strTmp = sqllog.Content.Text.Trim ();

      	   // The note text is trimmed before parsing. ExtCore_Decimal.Parse returns the value and
      	   // reports through flg.
      	   decTmp = ExtCore_Decimal.Parse (context, strTmp, out flg);

	      // When flg comes back true, the row is left as it is. The continue also skips the
	      // progress Step below.
	      if (flg == true)
		   {
			   continue;
		   }

			   Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickCopyLogTextToUserDecimal") + " dec aftr = " + decTmp.ToString());

            sqllog.UserDecimal001.Data = (decimal) decTmp;

			   Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickCopyLogTextToUserDecimal") + " record set");

            // The update is keyed by LogId, so only the current log row changes.
            sqllog.SqlUpdate (sqlconn, sqllog.LogId.Data);
         }
         finally
         {
         }

         // Reached only for rows that were updated, which is why skipped rows leave the bar
         // behind.
         formprogress.Step ();
      }

      sqllog.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }
}

//----------------------------------------------------------------------------------------------------

public static void OnClickCreateAttributes_WriteReservedAttrFolder (TrlCore_Context context, ExtCore_SqlConn sqlconn, TrlCore_SqlTable_VoterAttribute sqlvoterattribute, string strName, int intParent, int intAttributeID)
{
   int
      intCount;

   // The conditional read of intAttributeID decides the path. A return of 0 checks the loaded
   // row's parent and stops; any other return inserts a new folder row with that explicit id.
   intCount = sqlvoterattribute.SqlReadConditional (sqlconn, intAttributeID);

   if (intCount == 0)
   {
      // When the row is found under a different parent than intParent, the code throws, so a
      // reserved id sitting elsewhere in the tree stops the caller's run.
      if (sqlvoterattribute.AttributeParentId.Data != intParent)
      {
         throw (new ExtCore_Exception ());
      }

      return;
   }

   // Identity insert is switched on only around this single insert so the explicit AttributeId can
   // be written, then switched off again.
   sqlvoterattribute.SetIdentityInsert (sqlconn, true);
   sqlvoterattribute.SqlInitialize ();
   sqlvoterattribute.AttributeId.Data = intAttributeID;
   sqlvoterattribute.AttributeParentId.Data = intParent;
   sqlvoterattribute.AttributeName.Text = strName;
   // IsFolder and SystemUse are both set, which is the only difference from WriteReservedAttribute
   // below.
   sqlvoterattribute.IsFolder.Data = true;
   sqlvoterattribute.SystemUse.Data = true;
   sqlvoterattribute.SqlInsert (sqlconn);
   sqlvoterattribute.SetIdentityInsert (sqlconn, false);
}
//----------------------------------------------------------------------------------------------------
public static void OnClickCreateAttributes_WriteReservedAttribute (TrlCore_Context context, ExtCore_SqlConn sqlconn, TrlCore_SqlTable_VoterAttribute sqlvoterattribute, string strName, int intParent, int intAttributeID)
{
   int
      intCount;

   // Same conditional read as the folder variant. Here a return of 0 simply returns, with no check
   // of the parent.
   intCount = sqlvoterattribute.SqlReadConditional (sqlconn, intAttributeID);

   if (intCount == 0)
   {
      return;
   }

   // SqlInitialize clears the buffer before the explicit id, parent and name are filled in, so
   // nothing from the read above carries into the insert.
   sqlvoterattribute.SetIdentityInsert (sqlconn, true);
   sqlvoterattribute.SqlInitialize ();
   sqlvoterattribute.AttributeId.Data = intAttributeID;
   sqlvoterattribute.AttributeParentId.Data = intParent;
   sqlvoterattribute.AttributeName.Text = strName;
   // SystemUse is set but IsFolder is not, so the row is an ordinary attribute.
   sqlvoterattribute.SystemUse.Data = true;
   sqlvoterattribute.SqlInsert (sqlconn);
   sqlvoterattribute.SetIdentityInsert (sqlconn, false);
}
//----------------------------------------------------------------------------------------------------
public static void OnClickCreateAttributesRootNode (object sender, System.EventArgs evArgs)
{
   // 1/20/19 chg'ed to no longer create this attr'

   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_VoterAttribute
      sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute (context, true);
   DialogResult
      result;
   result = ExtDesk_MessageBox.VerifyIntent ("This function will create a root attribute node and place all attribute nodes currently at the root level and place them within the newly created root attribute node.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;


   MessageBox.Show ("Root attribute created.");
}
//----------------------------------------------------------------------------------------------------
public static void OnClickCreateMissingOrganizationRecords (object sender, System.EventArgs eventargs)
{
   // For the license database only, creates an organization record for every voter whose outer
   // join to organization found no row, all inside one audited transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result;
   ExtCore_SqlConn
      sqlconn = null;
   TrlCore_SqlTable_Organization
      sqltable;
   TrlCore_SqlTable_Voter
      sqlvoter;
   int
      i,
      ctr = 0;

   // The handler works only against the license database. On any other database it shows an error
   // and returns before the confirmation prompt.
   if (context.global.sqldatabasePrimary.IsLicense == false)
   {
      ExtDesk_Util.DisplayError ("This function is designed for use with the License database only.  It cannot be used against this database.");
      return;
   }

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will create any missing organization records in the License database.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;


   sqlvoter = new TrlCore_SqlTable_Voter (context);
   // The outer join keeps voters with no organization. Those rows come back with sqlorg.OrgId
   // equal to 0, which is what the loop tests.
   sqltable = sqlvoter.JoinOuter_Organization ();
   sqlvoter.SelectColumn (sqlvoter.ContactId);
   sqlvoter.SelectColumn (sqlvoter.sqlorg.OrgId);
   sqlvoter.SelectColumn (sqlvoter.sqlorg.VoterId);
   // Only the three selected columns are loaded: the voter id, the joined OrgId, and the joined
   // VoterId.
   sqlvoter.SqlLoad ();

   // The loop never calls Step, so the dialog stays at its start while rows are processed.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlvoter.dtable.Rows.Count); 

   formprogress.Launch ();

   // The transaction is opened before the try, and its commit sits in the finally. An insert that
   // throws therefore still has the rows written before it committed.
   sqltable.BeginAuditTran (100, ref sqlconn, sqltable.TableId, 0, "Create Missing Organization Records");

   try
   {
   for (i = 0; i < sqlvoter.dtable.Rows.Count; i++)
   {
      sqlvoter.GetData (i);

      // A non-zero OrgId means the voter already has an organization and is skipped.
      if (sqlvoter.sqlorg.OrgId.Data != 0)
         continue;

      // Only VoterId is set on the organization buffer before each insert. Other fields keep
      // whatever the buffer already held.
      sqltable.VoterId.Data = sqlvoter.ContactId.Data;
      
      sqltable.SqlInsert (sqlconn);

      ctr++;
   }
   }
   finally
   {
      // Commit comes before the dialog is closed, and both run on every exit from the loop.
      sqltable.CommitAuditTran (ref sqlconn);
      formprogress.Close ();
   }

   ExtCore_Util.DisplayResult (context, "Operation complete - " + ctr.ToString () + " organization records created.");

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickCreateMissingVoterEventRecords (object sender, System.EventArgs evArgs)
{
   // Ensures each contribution and pledge tied to an event has a matching voter-event row.
   // Contributions are processed first, then pledges, in one audited transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   
   ExtCore_SqlConn
      sqlconn = null;

   TrlCore_SqlTable_Contribution
      sqlcontribution;
   TrlCore_SqlTable_PledgeHeader
      sqlpledgeheader;
   TrlCore_SqlTable_EventVoter
       sqleventvoter;

   int
      count = 0,
      count3,
      rows;
   bool
      flgBreak = false;
   string
      strMsg = "";

      strMsg = "This routine will create any missing " + context.global.VoterTitle + " event records associated with contributions and pledges.  Do you wish to proceed?";

      DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel (strMsg);

   if (result == DialogResult.Cancel)
      return;


   // voterevent

   sqleventvoter = new TrlCore_SqlTable_EventVoter (context);
   sqleventvoter.SelectColumn (sqleventvoter.ResponseTypeId);
   sqleventvoter.SelectColumn (sqleventvoter.DateCreated);
   sqleventvoter.SelectColumn (sqleventvoter.EventId);
   sqleventvoter.SelectColumn (sqleventvoter.ParticipantRoleType);
   sqleventvoter.SelectColumn (sqleventvoter.VoterEventId);
   sqleventvoter.SelectColumn (sqleventvoter.VoterId);

   // contributions

   sqlcontribution = new TrlCore_SqlTable_Contribution (context);
   sqlcontribution.SelectColumn (sqlcontribution.EventId);
   sqlcontribution.SelectColumn (sqlcontribution.ContactId);
   sqlcontribution.SelectColumn (sqlcontribution.ContributionDate);
   // Rows with EventId 0 are excluded at load time, so the loops see only records that name an
   // event.
   sqlcontribution.AltWhere (sqlcontribution.EventId, "<>", 0);
   sqlcontribution.SqlLoad ();


   // pledges

   sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader (context);
   sqlpledgeheader.SelectColumn (sqlpledgeheader.EventId);
   sqlpledgeheader.SelectColumn (sqlpledgeheader.VoterId);
   sqlpledgeheader.AltWhere (sqlpledgeheader.EventId, "<>", 0);
   sqlpledgeheader.SqlLoad ();

   // The dialog total is the two source counts added together, because the two loops each Step
   // once per row.
   count3 = sqlcontribution.dtable.Rows.Count + sqlpledgeheader.dtable.Rows.Count;

   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, count3);

   formprogress.Launch ();

   try
   {

   // One audited transaction spans both loops, with CheckpointIfLimitReached after each insert.
   sqleventvoter.BeginAuditTran (100, ref sqlconn, 0, 0, "Create missing voter event records");

   // do contributions file first

   for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
   {
      sqlcontribution.GetData (i);

      // A cancel sets flgBreak and leaves the contribution loop. The pledge loop tests Cancel
      // again on its first row, and the commit still runs, so rows inserted so far are kept.
      if (formprogress.Cancel)
      {
         flgBreak = true;
         break;
      }

      formprogress.Step ();

      // Conditional is turned on only for this lookup and off right after, so later calls on
      // sqleventvoter are unaffected.
      sqleventvoter.Conditional = true;
      rows = sqleventvoter.Read_ByVoterIdEventId (sqlconn, sqlcontribution.ContactId.Data, sqlcontribution.EventId.Data);
      sqleventvoter.Conditional = false;

      // With Conditional on, a return of 0 skips the pair. Only a non-zero return leads to an
      // insert for this voter and event.
      if (rows == 0)
         continue;

      sqleventvoter.VoterId.Data = sqlcontribution.ContactId.Data;
      sqleventvoter.EventId.Data = sqlcontribution.EventId.Data;
      sqleventvoter.ResponseTypeId.Data = 0;
      // New rows get ResponseTypeId 0 and ParticipantRoleType 5 in both loops.
      sqleventvoter.ParticipantRoleType.Data = 5;
      // Contribution-based rows take the contribution's date as their creation date.
      sqleventvoter.DateCreated.Data = sqlcontribution.ContributionDate.Data;

      sqleventvoter.SqlInsert (sqlconn);

      count++;

		sqleventvoter.CheckpointIfLimitReached (ref sqlconn);
   }

   // now pledges

   for (int i = 0; i < sqlpledgeheader.dtable.Rows.Count; i++)
   {
      sqlpledgeheader.GetData (i);

      // Same cancel handling as the contribution loop. Once flgBreak is set, the completion
      // message is replaced by the cancelled one.
      if (formprogress.Cancel)
      {
         flgBreak = true;
         break;
      }

      formprogress.Step ();

      sqleventvoter.Conditional = true;
      rows = sqleventvoter.Read_ByVoterIdEventId (sqlconn, sqlpledgeheader.VoterId.Data, sqlpledgeheader.EventId.Data);
      sqleventvoter.Conditional = false;

      if (rows == 0)
         continue;

      sqleventvoter.VoterId.Data = sqlpledgeheader.VoterId.Data;
      sqleventvoter.EventId.Data = sqlpledgeheader.EventId.Data;
      sqleventvoter.ResponseTypeId.Data = 0;
      sqleventvoter.ParticipantRoleType.Data = 5;
      // Pledge-based rows use the current time, because only EventId and VoterId are loaded from
      // the pledge header.
      sqleventvoter.DateCreated.Data = DateTime.Now;
      sqleventvoter.SqlInsert (sqlconn);

      count++;
		sqleventvoter.CheckpointIfLimitReached (ref sqlconn);
   }

   // This single commit covers the inserts from both loops.
   sqleventvoter.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }

   // Example: 40 contribution inserts and 10 pledge inserts with no cancel report "Operation
   // complete -- 50 … Event records created".
   if (flgBreak == true)
      MessageBox.Show ("Operation cancelled -- only partially performed.");
   else
      MessageBox.Show ("Operation complete -- " + count.ToString() + " " + context.global.VoterTitle + " Event records created.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickCreateSQLProcedures (object sender, System.EventArgs evArgs)
{
   // Creates the stored procedures on the primary database over one locked connection.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlDatabase
      sqldatabase = context.global.sqldatabasePrimary;
   TrlCore_SqlTable_Address
      sqladdress = new TrlCore_SqlTable_Address (context);
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will create the Trail Blazer SQL procedures.");

   if (result == DialogResult.Cancel)
      return;

   ExtCore_SqlConn
      sqlconn = null;

   try
   {
      // The lock supplies sqlconn, which every create call below shares.
      sqldatabase.LockPrimaryConnection (ref sqlconn);

      // The procedures are created in a fixed order: the database-level procedure, then the
      // address procedures, then the voter procedures.
      sqldatabase.CreateProcedure_Outlook_InsertAppointment (sqlconn);
      
      sqladdress.CreateSQLProcedures (sqlconn);
      sqlvoter.CreateSQLProcedures (sqlconn);

      // The unlock is inside the try body, not the finally, so it is reached only when every
      // create call succeeds.
      sqldatabase.UnlockPrimaryConnection (ref sqlconn);
   }
   finally
   {
   }
  

    MessageBox.Show ("Trail Blazer SQL procedures created.");

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickDeleteAristotleImportTables (object sender, System.EventArgs evArgs)
{
   // After confirmation, drops each table in the fixed list below, one table class per call.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will delete the Aristotle import tables.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   // Each table object is built with false as its second argument and passed to the Detail method,
   // which drops it.
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriAddr (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriBatch (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriBill (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriCase (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriComm (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriCommVote (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriCont (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriDossier (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriExp (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriHousehld (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriIss (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriMaster (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriNote (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriProf (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriTikl (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriVIP (context, false));
   OnClickDeleteAristotleImportTables_Detail (context, new TrlCore_SqlTable_AriVOL (context, false));
   
   ExtCore_Util.DisplayResult (context, sender, "Operation complete -- Aristotle import tables deleted.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void 
   OnClickDeleteAristotleImportTables_Detail (TrlCore_Context context, ExtCore_SqlTable sqltable)
{
   // Any exception from the drop is caught and ignored. A table that fails to drop does not stop
   // the remaining drops, and the final message is shown regardless.
   try
   {
      sqltable.SqlDrop ();
   }
   catch (Exception)
   {
   }
}
//----------------------------------------------------------------------------------------------------
public static void OnClickDeveloperActivate (object sender, System.EventArgs evArgs)
{
   // Sets the global Developer flag after confirmation. The flag gates three fix routines, which
   // throw while it is false.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function should be used by or under direction of Trail Blazer personnel only.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   // The flag lives on context.global, so it affects every later handler that reads it, not just
   // this one.
   context.global.Developer = true;

   MessageBox.Show ("Trail Blazer Developer Mode activated.");
}
//----------------------------------------------------------------------------------------------------
public static void OnClickDeveloperInactivate (object sender, System.EventArgs evArgs)
{
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function should be used by or under direction of Trail Blazer personnel only.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   // Clearing the flag makes the developer-only fix handlers throw at their first check.
   context.global.Developer = false;

   MessageBox.Show ("Trail Blazer Developer Mode inactivated.");
}
//----------------------------------------------------------------------------------------------------
public static void OnClickExecSQL (object sender, System.EventArgs evArgs)
{
   // Opens the SQL execution dialog modally after a warning. FreeResources runs only after the
   // dialog has closed.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will allow you to execute a string of SQL transactions within the context of a batch transaction.  This function should be used with extreme caution.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   ExtDesk_Panel_Form
      formprogress = new TrlDesk_Compact_ExecSQL (context, null);

   formprogress.LaunchAsModalDialog ();
   formprogress.FreeResources ();

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixAristotleMemoExpenditures (object sender, System.EventArgs evArgs)
{
   // Developer-only repair. For each non-memo expenditure with an item number, it finds memo
   // expenditures with the same item number whose unflagged amounts add up to it, then folds them
   // into that expenditure. Each group gets its own audited transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result;
   TrlCore_SqlTable_Expenditure
      sqlexpgrp = new TrlCore_SqlTable_Expenditure (context),
      sqlexpgrp_all = new TrlCore_SqlTable_Expenditure (context);
   TrlCore_SqlTable_ExpenditureRefund
      sqlexprefund = new TrlCore_SqlTable_ExpenditureRefund (context);
   TrlCore_SqlTable_Transaction
      sqltransaction = new TrlCore_SqlTable_Transaction (context);
   TrlCore_SqlTable_Invoice 
      sqlinvoice = new TrlCore_SqlTable_Invoice (context);

   // Throws before any prompt unless developer mode was switched on through
   // OnClickDeveloperActivate.
   if (context.global.Developer == false)
   {
      throw (new ExtCore_Exception ());
   }

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will fix the Aristotle memo expenditures.");

   if (result != DialogResult.OK)
      return;


   // The first set holds expenditures whose joined kind is not "memo" and whose item_no is not
   // empty. These are the target groups the outer loop walks.
   sqlexpgrp.JoinOuter_AriExp ();
   sqlexpgrp.SelectColumn (sqlexpgrp.ExpenditureId);
   sqlexpgrp.SelectColumn (sqlexpgrp.CheckNumber);
   sqlexpgrp.SelectColumn (sqlexpgrp.Amount);
   sqlexpgrp.SelectColumn (sqlexpgrp.ExpenditureDate);
   sqlexpgrp.SelectColumn (sqlexpgrp.InvoiceId);
   sqlexpgrp.SelectColumn (sqlexpgrp.sqlariexp.item_no);
   sqlexpgrp.AltWhere (sqlexpgrp.sqlariexp.kind, "<>", "memo");
   sqlexpgrp.AltWhereAnd (sqlexpgrp.sqlariexp.item_no, "<>", "");
   sqlexpgrp.SqlLoad ();


   // The second set holds the "memo" kind rows, with the flag, invoice and transaction columns
   // that the update pass needs.
   sqlexpgrp_all.JoinOuter_AriExp ();
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.ExpenditureId);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.CheckNumber);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.Amount);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.ExpenditureDate);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.FECMemoFlag);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.InvoiceId);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.TransactionId);
   sqlexpgrp_all.SelectColumn (sqlexpgrp_all.sqlariexp.item_no);
   sqlexpgrp_all.AltWhere (sqlexpgrp_all.sqlariexp.kind, "=", "memo");
   sqlexpgrp_all.AltWhereAnd (sqlexpgrp_all.sqlariexp.item_no, "<>", "");
   sqlexpgrp_all.SqlLoad ();


   // Invoice ids in the refund table mark memo rows as already reconciled. Every pass skips a memo
   // whose InvoiceId is found there.
   sqlexprefund.SelectColumn (sqlexprefund.InvoiceId);
   sqlexprefund.SqlLoad ();

   // These rebuild the invoice and transaction objects declared above before selecting the columns
   // that SqlRead fills inside the loop.
   sqlinvoice = new TrlCore_SqlTable_Invoice (context);
   sqlinvoice.SelectColumn (sqlinvoice.InvoiceId);

   sqltransaction = new TrlCore_SqlTable_Transaction (context);
   sqltransaction.SelectColumn (sqltransaction.TransactionId);
   sqltransaction.SelectColumn (sqltransaction.PaymentAmount);
   sqltransaction.SelectColumn (sqltransaction.Cleared);


   // process it

   decimal
      decAmt;
   int
      i;
   string
      strItemNo,
      strCheckNo;
   bool
      flgIdentical = true;
   ExtCore_SqlConn
      sqlconn = null;
   int
      intMod = 0;
   // Sized to the target groups, with one Step per group before any matching, so skipped groups
   // still advance the bar.
   ExtDesk_Compact_Progress
      progress = new ExtDesk_Compact_Progress (context, null, sqlexpgrp.dtable.Rows.Count);

   progress.Launch ();
   progress.SetText ("Fixing Aristotle Memo Expenditures...");

   try
   {
      for (int j = 0; j < sqlexpgrp.dtable.Rows.Count; j++) // expenditures that comprise memos
      {
         sqlexpgrp.GetData (j);

			if (progress.Cancel)
				break;

			progress.Step ();

         // Item and check numbers are trimmed once here, and every comparison below trims the
         // memo-side values the same way.
         strItemNo = sqlexpgrp.sqlariexp.item_no.Text.Trim ();
         strCheckNo = sqlexpgrp.CheckNumber.Text.Trim ();

         // A quick existence test: when no memo shares the item number, the group is skipped
         // before any summing.
         sqlexpgrp_all.FindRow (sqlexpgrp_all.sqlariexp.item_no, sqlexpgrp.sqlariexp.item_no.Text.Trim ());

         if (sqlexpgrp_all.drow == null) // mismatch on item_no
            continue;

         // The sum and flgIdentical are reset for each group. flgIdentical stays true only if the
         // same-date pass already matches.
         decAmt = 0;
         flgIdentical = true;
         
         // total amounts by check number, date

         for (i = 0; i < sqlexpgrp_all.dtable.Rows.Count; i++) // expenditures that comprise memos
         {
            sqlexpgrp_all.GetData (i);

            // Memos already flagged are left out of every pass. That flag is set below as memos
            // are folded, so a memo is used by at most one group.
            if (sqlexpgrp_all.FECMemoFlag.Data == true)
               continue;

            if (sqlexpgrp_all.sqlariexp.item_no.Text.Trim () != strItemNo)
               continue;

            // Check-number rule: a blank group check accepts only blank memo checks, and a
            // non-blank group check accepts blank or equal memo checks. Example: group "1001"
            // accepts "" and "1001" but not "1002".
            if (strCheckNo == "")
            {
               if (sqlexpgrp_all.CheckNumber.Text.Trim () != "")
                  continue;
            }
            else
            {
               if (sqlexpgrp_all.CheckNumber.Text.Trim () != "" 
                        && sqlexpgrp_all.CheckNumber.Text.Trim () != strCheckNo)  // either both blank or must both be the same
                  continue;
            }

            // The first pass also requires the memo date to equal the group date.
            if (sqlexpgrp_all.ExpenditureDate.Data != sqlexpgrp.ExpenditureDate.Data)
               continue;

            // skip if already lumped

            sqlexprefund.FindRow (sqlexprefund.InvoiceId, sqlexpgrp_all.InvoiceId.Data); // right join
            // FindRow leaves drow non-null when the memo's invoice appears among refunds, and such
            // memos are excluded from the sum.
            if (sqlexprefund.drow != null)
               continue;

            decAmt += sqlexpgrp_all.Amount.Data;
         }

         // When the same-date sum misses, a second pass repeats the match without the date test
         // and clears flgIdentical. Example: group 300, memos 100 on the same date and 200 on
         // another; pass one sums 100, pass two sums 300.
         if (decAmt != sqlexpgrp.Amount.Data) // different iff the lumped amounts were previously reconcile based on iff comparison (see right join above)
         {
            decAmt = 0;
            flgIdentical = false;

            for (i = 0; i < sqlexpgrp_all.dtable.Rows.Count; i++) // expenditures that comprise memos
            {
               sqlexpgrp_all.GetData (i);

               if (sqlexpgrp_all.FECMemoFlag.Data == true)
                  continue;

               if (sqlexpgrp_all.sqlariexp.item_no.Text.Trim () != strItemNo)
                  continue;

               if (strCheckNo == "")
               {
                  if (sqlexpgrp_all.CheckNumber.Text.Trim () != "")
                     continue;
               }
               else
               {
                  if (sqlexpgrp_all.CheckNumber.Text.Trim () != "" 
                           && sqlexpgrp_all.CheckNumber.Text.Trim () != strCheckNo) // either both blank or must both be the same
                     continue;
               }

               // already reconciled

               sqlexprefund.FindRow (sqlexprefund.InvoiceId, sqlexpgrp_all.InvoiceId.Data); // right join
               if (sqlexprefund.drow != null)
                  continue;

               decAmt += sqlexpgrp_all.Amount.Data;
            }
         }

         // Only an exact match, from either pass, proceeds. Otherwise the group is skipped and
         // nothing is written.
         if (decAmt != sqlexpgrp.Amount.Data)
            continue;

         // The audited transaction is opened per group with code 11007 and the group's
         // ExpenditureId, so each fold commits on its own.
         sqlexpgrp.BeginAuditTran (ref sqlconn, 
                  11007, sqlexpgrp.ExpenditureId.Data, "Fix Aristotle Memo Expenditure - Item Number " + sqlexpgrp.sqlariexp.item_no.Text);
         for (i = 0; i < sqlexpgrp_all.dtable.Rows.Count; i++) // expenditures that comprise memos
         {
            sqlexpgrp_all.GetData (i);

            if (sqlexpgrp_all.FECMemoFlag.Data == true)
               continue;

            if (sqlexpgrp_all.sqlariexp.item_no.Text.Trim () != strItemNo)
               continue;

            if (strCheckNo == "")
            {
               if (sqlexpgrp_all.CheckNumber.Text.Trim () != "")
                  continue;
            }
            else
            {
               if (sqlexpgrp_all.CheckNumber.Text.Trim () != "" 
                        && sqlexpgrp_all.CheckNumber.Text.Trim () != strCheckNo) // either both blank or must both be the same
                  continue;
            }

            // The update pass repeats the filters and applies the date test only when pass one
            // matched, so it touches exactly the memos that were summed.
            if (flgIdentical == true)
            {
               if (sqlexpgrp_all.ExpenditureDate.Data != sqlexpgrp.ExpenditureDate.Data)
                  continue;
            }

            // already reconciled

            sqlexprefund.FindRow (sqlexprefund.InvoiceId, sqlexpgrp_all.InvoiceId.Data); // right join
            if (sqlexprefund.drow != null)
               continue;

            // The memo's invoice is read first so its id is available for the delete after the
            // memo is moved to the group's invoice.
            sqlinvoice.SqlRead (sqlconn, sqlexpgrp_all.InvoiceId.Data);
            sqltransaction.SqlRead (sqlconn, sqlexpgrp_all.TransactionId.Data);
            // The memo's transaction gets a zero payment amount and is marked cleared.
            sqltransaction.PaymentAmount.Data = 0;
            sqltransaction.Cleared.Data = true;
            sqltransaction.SqlUpdate (sqlconn, sqlexpgrp_all.TransactionId.Data);


            // The memo is flagged and moved onto the group's invoice, and its expenditure row is
            // updated by ExpenditureId.
            sqlexpgrp_all.FECMemoFlag.Data = true;
            sqlexpgrp_all.InvoiceId.Data = sqlexpgrp.InvoiceId.Data;
            sqlexpgrp_all.SqlUpdate (sqlconn, sqlexpgrp_all.ExpenditureId.Data);
            
            // SetData writes the new values back into the in-memory row, so later groups see
            // FECMemoFlag true and skip this memo.
            sqlexpgrp_all.SetData ();
            // The memo's original invoice row is then deleted, using the id loaded by SqlRead
            // above.
            sqlinvoice.SqlDelete (sqlconn, sqlinvoice.InvoiceId.Data);
intMod++;
         }

         // Commits only this group's changes, then the outer loop moves to the next group.
         sqlexpgrp.CommitAuditTran (ref sqlconn);
      }
   }
   finally
   {
      progress.Close ();
   }

   // intMod counts memo rows changed, not groups.
   MessageBox.Show ("Operation complete - " + intMod.ToString () + " memo expenditures updated.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixAristotlePartnershipContributions (object sender, System.EventArgs evArgs)
{
   // Developer-only repair. It links contributions with PaymentMethodId 200 to a PaymentMethodId 2
   // contribution when their check number and date match and their amounts add up to it exactly.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result;
   TrlCore_SqlTable_Contribution
      sqlcontr_all = new TrlCore_SqlTable_Contribution (context),
      sqlcontr_partshp = new TrlCore_SqlTable_Contribution (context);

   decimal
      decAmt;
   int
      i,
      intMod;
   ExtCore_SqlConn
      sqlconn = null;

      // Throws before any prompt unless developer mode is active.
      if (context.global.Developer == false)
         throw (new ExtCore_Exception ());

      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will fix the Aristotle partnership memo contributions.");

      if (result != DialogResult.OK)
      return;

   sqlcontr_partshp.SelectColumn (sqlcontr_partshp.ContributionId);
   sqlcontr_partshp.SelectColumn (sqlcontr_partshp.CheckNumber);
   sqlcontr_partshp.SelectColumn (sqlcontr_partshp.Amount);
   sqlcontr_partshp.SelectColumn (sqlcontr_partshp.ContributionDate);
   // Partnership rows are those with PaymentMethodId 2 and a non-empty check number. Each becomes
   // one target in the outer loop.
   sqlcontr_partshp.AltWhere (sqlcontr_partshp.PaymentMethodId, "=", 2);
   sqlcontr_partshp.AltWhereAnd (sqlcontr_partshp.CheckNumber, "<>", "");
   sqlcontr_partshp.SqlLoad ();


   sqlcontr_all.SelectColumn (sqlcontr_all.ContributionId);
   sqlcontr_all.SelectColumn (sqlcontr_all.CheckNumber);
   sqlcontr_all.SelectColumn (sqlcontr_all.Amount);
   sqlcontr_all.SelectColumn (sqlcontr_all.ContributionDate);
   sqlcontr_all.SelectColumn (sqlcontr_all.Deposited);
   sqlcontr_all.SelectColumn (sqlcontr_all.MemoText);
   sqlcontr_all.SelectColumn (sqlcontr_all.PartnerCtrId);
   sqlcontr_all.SelectColumn (sqlcontr_all.PaymentMethodId);
   // The candidates are every PaymentMethodId 200 row, with the columns the update pass writes.
   sqlcontr_all.AltWhere (sqlcontr_all.PaymentMethodId, "=", 200);
   sqlcontr_all.SqlLoad ();

   intMod = 0;


   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlcontr_partshp.dtable.Rows.Count); // progress dlg

   formprogress.Launch ();
   formprogress.SetText ("Fixing Aristotle Partnership Memo Contributions...");

   try
   {
      for (int j = 0; j < sqlcontr_partshp.dtable.Rows.Count; j++) // memos that comprise partnership contributions
      {
         sqlcontr_partshp.GetData (j);

			if (formprogress.Cancel)
				break;

			formprogress.Step ();

         // A quick existence test by check number. If no candidate shares it, the target is
         // skipped before summing.
         sqlcontr_all.FindRow (sqlcontr_all.CheckNumber, sqlcontr_partshp.CheckNumber.Text);

         if (sqlcontr_all.drow == null)
            continue;

         decAmt = 0;
         
         for (i = 0; i < sqlcontr_all.dtable.Rows.Count; i++) // message contributions that comprise reported FEC expenditures
         {
            sqlcontr_all.GetData (i);

            // Check numbers are compared as stored, without trimming, unlike the expenditure
            // routine.
            if (sqlcontr_all.CheckNumber.Text != sqlcontr_partshp.CheckNumber.Text)
               continue;

            // Only the Date part is compared, so differing times of day on the same date still
            // match.
            if (sqlcontr_all.ContributionDate.Data.Date != sqlcontr_partshp.ContributionDate.Data.Date)
               continue;

            // Candidates already linked to a partnership (PartnerCtrId not 0) are excluded.
            if (sqlcontr_all.PartnerCtrId.Data != 0)
               continue;

            decAmt += sqlcontr_all.Amount.Data;
         }

         // Example: a 500 partnership with candidates 200 and 300 on the same check and date sums
         // to 500 and is linked. If it summed to 450, nothing is written.
         if (decAmt != sqlcontr_partshp.Amount.Data)
            continue;

         // One audited transaction per partnership, with code 10611 and the partnership's
         // ContributionId.
         sqlcontr_partshp.BeginAuditTran (ref sqlconn, 
                  10611, sqlcontr_partshp.ContributionId.Data, "Fix Aristotle Partnership Contribution - Check Number " + sqlcontr_partshp.CheckNumber.Text);

         for (i = 0; i < sqlcontr_all.dtable.Rows.Count; i++) // messaage contributions that comprise reported FEC expenditures
         {
            sqlcontr_all.GetData (i);

            if (sqlcontr_all.CheckNumber.Text != sqlcontr_partshp.CheckNumber.Text)
               continue;

            if (sqlcontr_all.ContributionDate.Data.Date != sqlcontr_partshp.ContributionDate.Data.Date)
               continue;

            if (sqlcontr_all.PartnerCtrId.Data != 0)
               continue;


            // Each matched candidate is switched to PaymentMethodId 10, pointed at the partnership
            // through PartnerCtrId, and marked deposited.
            sqlcontr_all.PaymentMethodId.Data = 10;
            sqlcontr_all.PartnerCtrId.Data = sqlcontr_partshp.ContributionId.Data;
            sqlcontr_all.Deposited.Data = true;
            // The memo text starts with the candidate's own amount formatted to two decimals by
            // ExtCore_Decimal.GetFormatted, followed by " Memo Partnership Contribution".
            sqlcontr_all.MemoText.Text = ExtCore_Decimal.GetFormatted (context, sqlcontr_all.Amount.Data, 2) + " Memo Partnership Contribution";

            sqlcontr_all.SqlUpdate (sqlconn, sqlcontr_all.ContributionId.Data);
            
            intMod++;
         }

         sqlcontr_partshp.CommitAuditTran (ref sqlconn);
      }
   }
   finally
   {
      formprogress.Close ();
   }

   MessageBox.Show ("Operation complete - " + intMod.ToString () + " contributions updated.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixContribution (object sender, System.EventArgs evArgs)
{
   // Splits a fixed decimal string into dollars and cents, cuts the cents to two digits, and shows
   // the result. No record is read or written.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   string strDollars = "";
   string strCents = "";
   // Worked value: "125.45002" splits at the point into "125" and "45002", which is cut to "45",
   // so the box shows "Answer: $125.45".
   string test = "125.45002";

   // IndexOf > 0 requires at least one digit before the point. A string starting with "." or with
   // no point leaves both parts empty.
   if (test.IndexOf (".") > 0)
   {
      strDollars = test.Substring (0, test.IndexOf ("."));
      strCents = test.Substring (test.IndexOf (".") + 1);
      // Cents longer than two characters are truncated, not rounded, so "459" becomes "45".
      if (strCents.Length > 2)
         strCents = strCents.Substring (0, 2);
   }

   // The point is always inserted, so empty parts would display as "$.".
   MessageBox.Show ("Answer: $" + strDollars + "." + strCents);
	return;

}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixContributionAndPledgeEventIds (object sender, System.EventArgs evArgs)
{
   // Makes the event id column nullable in the contribution and pledge-header tables and turns
   // stored zeros into NULL. Each table gets its own audited transaction, the contribution table
   // first.
   string
      strSql;
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   DialogResult
      result;

   result = ExtDesk_MessageBox.VerifyIntent ("This function will set the contribution and pledge event ID columns so that NULL is allowed.  Zero values will be replaced with NULL.");

   if (result != DialogResult.OK)
      return;

   TrlCore_SqlTable_PledgeHeader
      sqlpledgeheader;

   TrlCore_SqlTable_Contribution
      sqlmodel = new TrlCore_SqlTable_Contribution (context);
   
   ExtCore_SqlConn
      sqlconn = null;
      
      // The transaction is opened with the table's TableId and 0, and sqlconn is reused by the
      // pledge-header transaction after this one commits.
      sqlmodel.BeginAuditTran (ref sqlconn, sqlmodel.TableId, 0, "Fix Contribution EventIDs");

	   // The column is altered to allow NULL first, because the update below writes NULL into it.
	   strSql = "ALTER TABLE TB010611 ALTER COLUMN CL042407 int NULL";
      sqlmodel.SqlExecuteNonQuery (sqlconn, strSql);

      // The column's default value is dropped before zeros are nulled.
      sqlmodel.SqlDropDefaultValue (sqlconn, sqlmodel.EventId);
      sqlmodel.EventId.NullValue = true;
      // Marking EventId's value as null and filtering on EventId = 0 makes the bulk update set
      // NULL on every row that held 0.
      sqlmodel.AltWhere (sqlmodel.EventId, "=", 0);
      sqlmodel.SqlUpdate (sqlconn);

      sqlmodel.CommitAuditTran (ref sqlconn);

      // pledgeheader

      sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader (context);

      // The same three steps are repeated for the pledge-header table, using its own table and
      // column names.
      sqlpledgeheader.BeginAuditTran (ref sqlconn, sqlpledgeheader.TableId, 0, "Fix PledgeHeader EventIDs");

	   strSql = "ALTER TABLE TB044001 ALTER COLUMN CL044004 int NULL";
      sqlpledgeheader.SqlExecuteNonQuery (sqlconn, strSql);

      sqlpledgeheader.SqlDropDefaultValue (sqlconn, sqlpledgeheader.EventId);
      sqlpledgeheader.EventId.NullValue = true;
      sqlpledgeheader.AltWhere (sqlpledgeheader.EventId, "=", 0);
      sqlpledgeheader.SqlUpdate (sqlconn);

      sqlpledgeheader.CommitAuditTran (ref sqlconn);
	
      MessageBox.Show ("Contribution and Pledge Event IDs fixed");
	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixEmailClickedLinkTable (object sender, System.EventArgs eventargs)
{
   // Walks every clicked-link row joined to its email message. Rows whose message has VoterId 0
   // are deleted, and rows lacking a campaign get the campaign and voter copied from the message.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_EmailClickedLink
      sqlmodel = new TrlCore_SqlTable_EmailClickedLink (context);
   TrlCore_SqlTable_EmailMessage
      sqlemailmessage;
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
   int
      count;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will set the " + context.global.VoterTitle + " id in the email clicked link table.");

   if (result == DialogResult.Cancel)
      return;

   // An outer join, so links whose message row is missing still load, with the joined ids read as
   // 0.
   sqlemailmessage = sqlmodel.JoinOuter_EmailMessage ();
   sqlmodel.SelectColumn (sqlmodel.ClickedLinkId);
   sqlmodel.SelectColumn (sqlmodel.CampaignId);
   sqlmodel.SelectColumn (sqlmodel.VoterId);
   sqlmodel.SelectColumn (sqlemailmessage.CampaignId);
   sqlmodel.SelectColumn (sqlemailmessage.VoterId);
   sqlmodel.SqlLoad ();

   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlmodel.dtable.Rows.Count); // progress dlg

   formprogress.Launch ();

   try
   {
      sqlmodel.BeginAuditTran (100, ref sqlconn, 0, 0, "Fix Email Clicked-Link Table");

      count = 0;
      for (int i = 0; i < sqlmodel.dtable.Rows.Count; i++)
      {
         sqlmodel.GetData (i);

         // A message VoterId of 0 deletes the link and shows a message box for each such row. The
         // continue skips the progress Step for deleted rows.
         if (sqlemailmessage.VoterId.Data == 0)
         {
		      MessageBox.Show (ExtCore_Debug.GetSourceLoc ("OnClickFixEmailClickedLinkTable") + " campaign evidently deleted");
            sqlmodel.SqlDelete (sqlconn, sqlmodel.ClickedLinkId.Data);
            sqlmodel.CheckpointIfLimitReached (ref sqlconn);
            continue;
         }

         // Only links with CampaignId 0 are filled, and only when the message has a campaign.
         // Links already holding a campaign are left alone.
         if (sqlmodel.CampaignId.Data == 0)
         {
            if (sqlemailmessage.CampaignId.Data != 0)
            {
            sqlmodel.CampaignId.Data = sqlemailmessage.CampaignId.Data;
            sqlmodel.VoterId.Data = sqlemailmessage.VoterId.Data;

            sqlmodel.SqlUpdate (sqlconn, sqlmodel.ClickedLinkId.Data);
            sqlmodel.CheckpointIfLimitReached (ref sqlconn);
            count++;
            }
         }

			// count includes updates only; deleted rows are not counted.
			formprogress.Step ();
      }

      sqlmodel.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }

   MessageBox.Show ("Email Clicked-Link Table updated -- " + count.ToString () + " records updated.");


   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixFECFiles (object sender, System.EventArgs eventargs)
{
   // For each FEC file whose filer organization belongs to a voter with ContributorTypeId 1, finds
   // that voter's single relation with RelationKey 80 and moves the file to the related voter's
   // organization.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_FecFile
      sqlfecfile;
   TrlCore_SqlTable_VoterRelation
      sqlvoterobject;
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
   int
      count = 0;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will fix the FECFiles.  See code in Trl/Util/Administration.OnClickFixFecFiles");

   if (result == DialogResult.Cancel)
      return;


   // get fecfiles that have the individual as the filer

   sqlfecfile = new TrlCore_SqlTable_FecFile (context);
   // Inner joins from file to organization to voter supply the filer's VoterId and
   // ContributorTypeId for each file.
   sqlfecfile.Join_Organization ();
   sqlfecfile.sqlorg.Join_Voter ();
   sqlfecfile.SelectColumn (sqlfecfile.FecFileId);
   sqlfecfile.SelectColumn (sqlfecfile.OrgId);
   sqlfecfile.SelectColumn (sqlfecfile.sqlorg.VoterId);
   sqlfecfile.SelectColumn (sqlfecfile.sqlorg.sqlvoter.ContributorTypeId);
   sqlfecfile.SqlLoad ();

   // The relation query is set up once. Each iteration replaces its conditions and reloads it for
   // the current filer.
   sqlvoterobject = new TrlCore_SqlTable_VoterRelation (context);
   sqlvoterobject.Join_VoterObject ();
   sqlvoterobject.sqlvoterObject.JoinOuter_Organization ();
   sqlvoterobject.SelectColumn (sqlvoterobject.sqlvoterObject.sqlorg.OrgId);
   sqlvoterobject.SelectColumn (sqlvoterobject.sqlvoterObject.ContributorTypeId);

   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlfecfile.dtable.Rows.Count); // progress dlg


   formprogress.Launch ();

   try
   {
      sqlfecfile.BeginAuditTran (100, ref sqlconn, 0, 0, "Fix FECFiles");

      for (int i = 0; i < sqlfecfile.dtable.Rows.Count; i++)
      {
         sqlfecfile.GetData (i);

         // Only files whose filer voter has ContributorTypeId 1 are considered.
         if (sqlfecfile.sqlorg.sqlvoter.ContributorTypeId.Data != 1)
            continue;
 
         // AltWhere replaces the previous iteration's filter. The relation must have this voter as
         // subject and RelationKey 80.
         sqlvoterobject.AltWhere (sqlvoterobject.SubjectVoterKey, "=", sqlfecfile.sqlorg.VoterId.Data);
         sqlvoterobject.AltWhereAnd (sqlvoterobject.RelationKey, "=", 80);
         sqlvoterobject.SqlLoad (sqlconn, true);  

         // Exactly one matching relation is required. Zero or several leave the file unchanged.
         if (sqlvoterobject.dtable.Rows.Count != 1)
            continue;

         sqlvoterobject.GetData (0);

         // The related voter must have a different contributor type. A related voter of type 1
         // throws, which stops the run before the commit.
         if (sqlvoterobject.sqlvoterObject.ContributorTypeId.Data == 1)
            throw (new ExtCore_Exception ());
         
         // The file is re-pointed to the related voter's organization and updated by FecFileId.
         sqlfecfile.OrgId.Data = sqlvoterobject.sqlvoterObject.sqlorg.OrgId.Data;
         sqlfecfile.SqlUpdate (sqlconn, sqlfecfile.FecFileId.Data);
         
         count++;
         
		   // Step is called only for updated files, so the bar reflects changes rather than rows
		   // scanned.
		   formprogress.Step ();
      }

      sqlfecfile.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }

   MessageBox.Show ("FECFiles corrected -- " + count.ToString () + " records updated.");

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixMissingVoterToUserLink (object sender, System.EventArgs evArgs)
{
   // Developer-only repair. For each user row, it loads the voter named by the user's VoterId and
   // sets that voter's UserId when it is empty. Each voter gets its own audited transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_User
      sqluser = new TrlCore_SqlTable_User (context);
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   ExtCore_SqlConn
      sqlconn = null;

   int
      i,
      count = 0;
   string strMsg = "Web Event profile creation was missing the link from the voter record to the user record.  This function will correct the missing link.";
   DialogResult
      result;

   // Throws unless developer mode is active.
   if (context.global.Developer == false)
      throw (new ExtCore_Exception ());

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel (strMsg);

   if (result != DialogResult.OK)
      return;

   sqluser.SelectColumn (sqluser.UserId);
   sqluser.SelectColumn (sqluser.VoterId);
   sqluser.SqlLoad ();

   sqlvoter.SelectColumn (sqlvoter.ContactId);
   sqlvoter.SelectColumn (sqlvoter.UserId);
   sqlvoter.SelectColumn (sqlvoter.LastName);
   sqlvoter.SelectColumn (sqlvoter.FirstName);
   sqlvoter.SelectColumn (sqlvoter.MiddleName);


   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqluser.dtable.Rows.Count);
   formprogress.Launch ();
   formprogress.SetText ("Fixing voter-to-user links...");

   try
   {
      for (i = 0; i < sqluser.dtable.Rows.Count; i++)
      {
         sqluser.GetData (i);

         if (formprogress.Cancel)
            break;

         formprogress.Step ();

         // A null connection is passed, so the read happens outside any transaction.
         sqlvoter.SqlRead (null, sqluser.VoterId.Data);

         // A voter already pointing to this user needs no change.
         if (sqlvoter.UserId.Data == sqluser.UserId.Data)
            continue;

         // A voter pointing to a different user throws. Voters updated earlier in the loop stay
         // committed, because each has its own transaction.
         if (sqlvoter.UserId.Data != 0)
            throw (new ExtCore_Exception ());

         // The audit entry uses code 5498 and the voter's ContactId, with a description built from
         // GetDescription.
         sqlvoter.BeginAuditTran (ref sqlconn, 5498, sqlvoter.ContactId.Data, "Fix " + context.global.VoterTitle + "->User link: " + sqlvoter.GetDescription ());
         sqlvoter.UserId.Data = sqluser.UserId.Data;
         sqlvoter.SqlUpdate (sqlconn, sqlvoter.ContactId.Data);
         sqlvoter.CommitAuditTran (ref sqlconn);

         count++;
      }
   }
   finally
   {
      formprogress.Close ();
   }

   MessageBox.Show ("Operation complete - " + count.ToString () + " records updated.");
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixSession (object sender, System.EventArgs evArgs)
{
   // Repairs session rows whose UserId matches no user. It treats that id as a voter id and
   // replaces it with the voter's UserId, all in one plain transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   ExtCore_SqlConn
      sqlconn = null;
   ExtCore_SqlTable_UserSession
      sqlsession;
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   DialogResult
      result;
   int
      rows,
      i;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("Session records will be corrected to point at user records rather than " + context.global.VoterTitle + " records.");

   if (result == DialogResult.Cancel)
      return;

   sqlsession = new ExtCore_SqlTable_UserSession (context);
   sqlsession.JoinOuter_User ();
   sqlsession.SelectColumn (sqlsession.SessionKey);
   sqlsession.SelectColumn (sqlsession.UserId);
   sqlsession.SelectColumn (sqlsession.sqluser.UserId);

   sqlvoter.SelectColumn (sqlvoter.ContactId);
   sqlvoter.SelectColumn (sqlvoter.UserId);

   ExtDesk_Compact_Progress
      formprogress;

   // The plain transaction is opened before the load, so the load and every update use the same
   // connection.
   sqlsession.BeginTran (ref sqlconn);

   sqlsession.SqlLoad (sqlconn);

   formprogress = new ExtDesk_Compact_Progress (context, null, sqlsession.dtable.Rows.Count);
   formprogress.Launch ();


   try
   {
   for (i = 0; i < sqlsession.dtable.Rows.Count; i++)
   {
      formprogress.Step ();

      if (formprogress.Cancel)
      break;

      sqlsession.GetData (i);

      // A non-zero joined user id means the session already points to a real user and is skipped.
      if (sqlsession.sqluser.UserId.Data != 0)
         continue;

      // Conditional is set before the read and left on for the rest of the loop.
      sqlvoter.Conditional = true;
      rows = sqlvoter.SqlRead (sqlconn, sqlsession.UserId.Data);

      // With Conditional on, only a read returning 0 goes on to update the session; any other
      // return skips it.
      if (rows != 0)
         continue;

      // The session's UserId is replaced by the UserId of the voter whose ContactId equalled the
      // old value, and the session row is updated by SessionKey.
      sqlsession.UserId.Data = sqlvoter.UserId.Data;

      sqlsession.SqlUpdate (sqlconn, sqlsession.SessionKey.Data);
   }

   // Runs after the loop even when it was left by cancel, so updates made before the cancel are
   // committed.
   sqlsession.CommitTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }


   MessageBox.Show ("Session records updated.");

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixVoterAttributeAssignment (object sender, System.EventArgs eventargs)
{
   // First makes sure six reserved attributes exist under parent 8, then deletes voter assignments
   // attached to folder attributes that have children, one audited transaction per folder.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_VoterAttribute
      sqlattrib = new TrlCore_SqlTable_VoterAttribute (context),
      sqlattrib_voter = new TrlCore_SqlTable_VoterAttribute (context);
   TrlCore_SqlTable_VoterAttributeAssignment
      sqlassn = new TrlCore_SqlTable_VoterAttributeAssignment (context);
   int
      rows;


   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
   int
      count = 0;

   // verify user

   Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickFixVoterAttributeAssignment"));
   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("xxxx - This function will delete voter attribute assignment records attached to folder attributes.  Such records should never exist.  See code in Trl/Util/Administration.OnClickFixVoterAttributeAssignment.  Also, it will create some system predefined attributes if they don't already exist.");

   if (result == DialogResult.Cancel)
      return;

   Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickFixVoterAttributeAssignment"));

   // fetch pseudo-incorrect attributes

   sqlattrib.SelectAll ();

   sqlattrib_voter.SelectAll ();
   sqlassn.SelectAll ();


   // The reserved-attribute writes share one audited transaction, committed before the folder scan
   // starts.
   sqlattrib.BeginAuditTran (ref sqlconn, sqlattrib.TableId, 0, "Create missing system attributes");
   // 20180523 hard-coded external members
OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Website Contribution", 8, 13);
OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Website Email Signup", 8, 12);
OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Website Event Signup", 8, 14);
OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Website Signup", 8, 11);

OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Just Imported", 8, 15);
OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlattrib, "Already Present, Did Not Import", 8, 16);

sqlattrib.CommitAuditTran (ref sqlconn);

   // Clearing strWhere before the load makes sqlattrib return all attribute rows, including any
   // just inserted.
   sqlattrib.strWhere = "";
   sqlattrib.SqlLoad ();

   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlattrib.dtable.Rows.Count);

   formprogress.Launch ();
   Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickFixVoterAttributeAssignment") + " - rows.count = " + sqlattrib.dtable.Rows.Count.ToString ());

   try
   {
   for (int i2 = 0; i2 < sqlattrib.dtable.Rows.Count; i2++)
   {
      sqlattrib.GetData (i2);

      Console.WriteLine (ExtCore_Debug.GetSourceLoc ("OnClickFixVoterAttributeAssignment") + " - name = " + sqlattrib.AttributeName.Text);

      // Only folder attributes are examined.
      if (sqlattrib.IsFolder.Data == true)
      {
         // Counts the attributes whose parent is this folder, and assignments are checked only
         // when that count is non-zero.
         sqlattrib_voter.AltWhere (sqlattrib_voter.AttributeParentId, "=", sqlattrib.AttributeId.Data);
         rows = sqlattrib_voter.GetCount ();

         if (rows != 0)
         {
            // Counts assignments referencing the folder itself. The delete runs only when there is
            // at least one.
            sqlassn.AltWhere (sqlassn.AttributeId, "=", sqlattrib.AttributeId.Data);
            rows = sqlassn.GetCount ();

            if (rows != 0)
            {
               // Each folder's deletion runs in its own audited transaction, keyed by the folder's
               // AttributeId and naming it in the description.
               sqlattrib.BeginAuditTran (ref sqlconn, sqlattrib.TableId, sqlattrib.AttributeId.Data, "Delete voter attribute assignment records for attribute \"" + sqlattrib.AttributeName.Text + "\"");


               sqlassn.AltWhere (sqlassn.AttributeId, "=", sqlattrib.AttributeId.Data);
               sqlassn.SqlDelete (sqlconn);

               sqlattrib.CommitAuditTran (ref sqlconn);

               // count counts folders whose assignments were deleted, not the assignment rows
               // removed.
               count++;
            }
         }
      }

		formprogress.Step ();
   }
   }
   finally
   {
      formprogress.Close ();
   }

   ExtCore_Util.DisplayResult (context, "Operation complete -- " + count.ToString () + " attribute folders processed.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixVoterAttributes (object sender, System.EventArgs eventargs)
{
   // Ensures the reserved attributes with ids 11 to 16 and 23, and the folders 17 and 18, exist
   // under parent 8 in one audited transaction, then reloads the attribute table.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_VoterAttribute
      sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute (context);
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will ensure that all reserved voter attributes with attribute ID >= 11 have been created.");

   if (result == DialogResult.Cancel)
      return;

   // SelectAll is set so the reads inside the helpers fill every column of the shared table
   // object.
   sqlvoterattribute.SelectAll ();

   sqlvoterattribute.BeginAuditTran (ref sqlconn, sqlvoterattribute.TableId, 0, "Create missing system attributes");
   // 20180523 hard-coded external members


OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Manually Entered", 8, 23);

OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Website Contribution", 8, 13);
OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Website Email Signup", 8, 12);
OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Website Event Signup", 8, 14);
OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Website Signup", 8, 11);

OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Just Imported", 8, 15);
OnClickFixVoterAttributes_EnsurePresent (context, sqlconn, sqlvoterattribute, "Already Present, Did Not Import", 8, 16);

// Ids 17 and 18 go through the folder variant so they are created with IsFolder set.
OnClickFixVoterAttributes_EnsureFolderPresent (context, sqlconn, sqlvoterattribute, "Web Landing Page", 8, 17);
OnClickFixVoterAttributes_EnsureFolderPresent (context, sqlconn, sqlvoterattribute, "Web Referring Page", 8, 18);

   sqlvoterattribute.CommitAuditTran (ref sqlconn);
   // Clearing strWhere before SqlLoad reloads every attribute, not just the last filtered read.
   sqlvoterattribute.strWhere = "";
   sqlvoterattribute.SqlLoad ();

  ExtCore_Util.DisplayResult (context, "Operation complete -- any missing reserved voter attributes with attribute ID >= 11 were created.");
}
//----------------------------------------------------------------------------------------------------
public static void 
OnClickFixVoterAttributes_EnsureFolderPresent (TrlCore_Context context, ExtCore_SqlConn sqlconn, TrlCore_SqlTable_VoterAttribute sqlvoterattribute, string strName, int intParent, int intAttributeID)
{
   // Makes sure a reserved folder with this id exists under intParent. If the name and parent do
   // not read back, the loaded row is renamed to end in " - Legacy" before the folder writer runs.
   int
      intCount;

   // A return of 0 takes the parent check path. Any other return goes to the name lookup.
   intCount = sqlvoterattribute.SqlReadConditional (sqlconn, intAttributeID);

   // A read of 0 whose loaded parent differs from intParent throws. This mirrors the check in the
   // folder writer.
   if (intCount == 0)
   {
      if (sqlvoterattribute.AttributeParentId.Data != intParent)
      {
         throw (new ExtCore_Exception ());
      }
   }
   else
   {
      // A second conditional read by parent and name decides whether the row in the buffer is
      // renamed.
      intCount = sqlvoterattribute.ReadConditional (sqlconn, intParent, strName);

      if (intCount == 0)
      {
         // When that read returns 0, " - Legacy" is appended to the buffer's AttributeName and
         // saved under the buffer's AttributeId.
         sqlvoterattribute.AttributeName.Text += " - Legacy";
         sqlvoterattribute.SqlUpdate (sqlconn, sqlvoterattribute.AttributeId.Data);
      }

      // The folder writer then repeats its own read by id and inserts only when that read is
      // non-zero.
      TrlDesk_Util_Administration.OnClickCreateAttributes_WriteReservedAttrFolder (context, sqlconn, sqlvoterattribute, strName, intParent, intAttributeID);
   }
}

//----------------------------------------------------------------------------------------------------
public static void 
OnClickFixVoterAttributes_EnsurePresent (TrlCore_Context context, ExtCore_SqlConn sqlconn, TrlCore_SqlTable_VoterAttribute sqlvoterattribute, string strName, int intParent, int intAttributeID)
{
   // The same logic as EnsureFolderPresent, but finishing with WriteReservedAttribute, so the row
   // created is not a folder.
   int
      intCount;

   intCount = sqlvoterattribute.SqlReadConditional (sqlconn, intAttributeID);

   if (intCount == 0)
   {
      if (sqlvoterattribute.AttributeParentId.Data != intParent)
      {
         throw (new ExtCore_Exception ());
      }
   }
   else
   {
      intCount = sqlvoterattribute.ReadConditional (sqlconn, intParent, strName);

      if (intCount == 0)
      {
         sqlvoterattribute.AttributeName.Text += " - Legacy";
         sqlvoterattribute.SqlUpdate (sqlconn, sqlvoterattribute.AttributeId.Data);
      }

      TrlDesk_Util_Administration.OnClickCreateAttributes_WriteReservedAttribute (context, sqlconn, sqlvoterattribute, strName, intParent, intAttributeID);
   }
}

//----------------------------------------------------------------------------------------------------
public static void OnClickFixVoterAttributes_SeedingIssue (object sender, System.EventArgs eventargs)
{
   // Asks for confirmation, then only shows an error and returns. No table is read or written.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_VoterAttribute
      sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute (context);
   TrlCore_SqlTable_VoterAttributeAssignment
      sqlvoterattributeassn = new TrlCore_SqlTable_VoterAttributeAssignment (context);

   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent ("This routine will fix the attributing problem created when SEED was not set properly.  It was designed to fix Calnerex's database.");

   if (result == DialogResult.Cancel)
      return;

	// Shown after OK as well, so confirming has no effect beyond this message.
	ExtDesk_Util.DisplayError ("This routine had been disabled for safety reasons.  See Trl/Util/Administration.OnClickFixVoterAttributes/SeedingIssue if you need to reactivate.");
	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixVoterHistory (object sender, System.EventArgs eventargs)
{
   // Deletes voter-history rows whose joined voter has a blank VoterNumber, in one audited
   // transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_VoterHistory
      sqlvoterhistory = new TrlCore_SqlTable_VoterHistory (context);
   TrlCore_SqlTable_Voter
      sqlvoter;
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
   int
      count = 0;
   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will fix voter history.  See code in Trl/Util/Administration.OnClickFixVoterHistory");

   if (result == DialogResult.Cancel)
      return;


   // The join supplies VoterNumber, and the load is filtered to rows where it equals "".
   sqlvoter = sqlvoterhistory.Join_Voter ();
   sqlvoterhistory.SelectColumn (sqlvoterhistory.VoterHistoryId);
   sqlvoterhistory.SelectColumn (sqlvoterhistory.sqlvoter.VoterNumber);
   sqlvoterhistory.AltWhere (sqlvoter.VoterNumber, "=", "");
   sqlvoterhistory.SqlLoad ();

   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlvoterhistory.dtable.Rows.Count);

   formprogress.Launch ();

   try
   {
      sqlvoterhistory.BeginAuditTran (100, ref sqlconn, 0, 0, "Fix voter history records");

   for (int i = 0; i < sqlvoterhistory.dtable.Rows.Count; i++)
   {
      sqlvoterhistory.GetData (i);

      // The blank test is repeated on each loaded row, and only rows passing it are deleted.
      if (sqlvoter.VoterNumber.Text != "")
         continue;

      sqlvoterhistory.SqlDelete (sqlconn, sqlvoterhistory.VoterHistoryId.Data);

      count++;

      // Step and count advance only for deleted rows.
      formprogress.Step ();
   }
   sqlvoterhistory.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }

   MessageBox.Show ("Voter history corrected -- " + count.ToString () + " records updated.");

	return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickFixVoterRelationTable (object sender, System.EventArgs eventargs)
{
   // Deletes VoterRelation rows whose subject and object keys are equal. It first clears their
   // reciprocal keys, then deletes them, in one audited transaction.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   TrlCore_SqlTable_VoterRelation
      sqlvoterrelation = new TrlCore_SqlTable_VoterRelation (context);

	ExtCore_SqlConn
		sqlconn = null;
		
	DialogResult
		result;
   int
      count = 0;
   

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will fix the VoterRelation table by deleting records where subject and object " + context.global.VoterTitle + " keys are equal.");

   if (result == DialogResult.Cancel)
      return;


   sqlvoterrelation.SelectAll ();
   // The right side is a column name, so the filter compares the two key columns of the same row
   // rather than a literal value.
   sqlvoterrelation.Where (sqlvoterrelation.SubjectVoterKey, "=", sqlvoterrelation.ObjectVoterKey.SqlColName, false);
   sqlvoterrelation.SqlLoad ();

   // The total is twice the row count because each row is stepped once in each of the two passes.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, sqlvoterrelation.dtable.Rows.Count * 2);

   formprogress.Launch ();

   try
   {
      sqlvoterrelation.BeginAuditTran (ref sqlconn, 0, 0, "Fix VoterRelation Table");

      for (int i = 0; i < sqlvoterrelation.dtable.Rows.Count; i++)
      {
         sqlvoterrelation.GetData (i);

       // Guard: a loaded row whose keys differ throws, and the commit below is never reached.
       if (sqlvoterrelation.SubjectVoterKey.Data != sqlvoterrelation.ObjectVoterKey.Data)
		 throw (new ExtCore_Exception ());
    

         formprogress.Step ();

         // The first pass sets ReciprocalVoterRelationKey to NULL on every selected row before any
         // deletion starts.
         sqlvoterrelation.ReciprocalVoterRelationKey.NullValue = true;
         sqlvoterrelation.SqlUpdate (sqlconn, sqlvoterrelation.VoterRelationKey.Data);



      }

      // The second pass walks the same in-memory rows and deletes each by VoterRelationKey.
      for (int i = 0; i < sqlvoterrelation.dtable.Rows.Count; i++)
      {
         sqlvoterrelation.GetData (i);

         formprogress.Step ();

         sqlvoterrelation.SqlDelete (sqlconn, sqlvoterrelation.VoterRelationKey.Data);
         count++;
      }




      sqlvoterrelation.CommitAuditTran (ref sqlconn);
   }
   finally
   {
      formprogress.Close ();
   }

   ExtCore_Util.DisplayResult (context, sender, "VoterRelation table updated -- " + count.ToString () + " records deleted.");

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadDistinctValueTable (object sender, System.EventArgs evArgs)
{
   // Clears the distinct-value table and refills it with value counts for eight voter columns and
   // seven address columns, then refreshes the database's cached copy.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_DistinctValue
      sqldistinctvalue = new TrlCore_SqlTable_DistinctValue (context);
   TrlCore_SqlTable_Address
      sqladdress = new TrlCore_SqlTable_Address (context);
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will refresh (i.e., clear and reload) the Distinct Values table.");

   if (result == DialogResult.Cancel)
      return;

   // Sized at 13 steps, while each of the fifteen Detail calls below steps once.
   ExtDesk_Compact_Progress
      formprogress = new ExtDesk_Compact_Progress (context, null, 13); // progress dlg

   formprogress.Launch ();
   formprogress.SetText ("Refreshing Distinct Value Table...");

   try
   {
      // CreateDataTable prepares the in-memory table that CreateDataRow appends to in the Detail
      // methods. That table is what the cache refresh receives after commit.
      sqldistinctvalue.SelectAll ();
      sqldistinctvalue.CreateDataTable ();
      sqldistinctvalue.BeginAuditTran (250, ref sqlconn, 0, 0, "Refresh Distinct Value Table");

      // The audited transaction opens with 250, and existing rows are deleted inside it before any
      // insert.
      sqldistinctvalue.DeleteAll (sqlconn);

      // voter

      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.Party, formprogress);

      // strTop is "1001" for the User001 to User006 and Suffix loads only. Party is loaded before
      // it is set.
      sqlvoter.strTop = 1001.ToString () ?? "";
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User001, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User002, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User003, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User004, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User005, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.User006, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqlvoter, sqlvoter.Suffix, formprogress);

      // Cleared before the address columns, which use a separate table object.
      sqlvoter.strTop = "";


      // address

      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.City, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.County, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.LD, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.SD, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.CD, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.PrecinctName, formprogress);
      OnClickLoadDistinctValueTable_Detail (context, sqlconn, sqldistinctvalue, sqladdress, sqladdress.PrecinctCode, formprogress);

      sqldistinctvalue.CommitAuditTran (ref sqlconn);

      // Runs after the commit, using the rows gathered in sqldistinctvalue's in-memory table.
      context.global.sqldatabasePrimary.LoadCached_GetDistinctValueArrays (sqldistinctvalue); // refresh cached list
   }
   finally
   {
      formprogress.Close ();
   }

   ExtCore_Util.DisplayResult (context, "Distinct value table created.");
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadDistinctValueTable_Detail
   (TrlCore_Context context,  ExtCore_SqlConn sqlconn, TrlCore_SqlTable_DistinctValue sqldistinctvalue, TrlCore_SqlTable_Voter sqlvoter, ExtCore_DescString descstr, ExtDesk_Compact_Progress formprogress)
{
   // Reset clears the previous column's state before SqlLoadDistinct loads this column's distinct
   // values with their counts into sqlvoter.dtable.
   sqlvoter.Reset ();
   // Each loaded row carries one distinct value, placed in descstr, and its occurrence count,
   // placed in sqlvoter.Count.
   sqlvoter.SqlLoadDistinct (sqlconn, descstr, sqlvoter.Count);

   for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
   {
      sqlvoter.GetData (i);

      sqldistinctvalue.SqlInitialize ();
      // ColumnId comes from descstr, so the stored rows record which source column each value
      // belongs to.
      sqldistinctvalue.ColumnId.Data = descstr.ColumnId;
      sqldistinctvalue.ColumnValue.Text = descstr.Text;
      sqldistinctvalue.Count.Data = sqlvoter.Count.Data;
      sqldistinctvalue.SqlInsert (sqlconn);
      // CreateDataRow mirrors the insert into the in-memory table, and CheckpointIfLimitReached is
      // called after every insert.
      sqldistinctvalue.CreateDataRow ();
      sqldistinctvalue.CheckpointIfLimitReached (ref sqlconn);
   }

   // One Step per column, after all its values are written.
   formprogress.Step ();
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadDistinctValueTable_Detail
   (TrlCore_Context context,  ExtCore_SqlConn sqlconn, TrlCore_SqlTable_DistinctValue sqldistinctvalue, TrlCore_SqlTable_Address sqladdress, ExtCore_DescString descstr, ExtDesk_Compact_Progress formprogress)
{
   // The same steps as the voter overload, applied to an address column and counted with
   // sqladdress.Count.
   sqladdress.Reset ();
   sqladdress.SqlLoadDistinct (sqlconn, descstr, sqladdress.Count);

   for (int i = 0; i < sqladdress.dtable.Rows.Count; i++)
   {
      sqladdress.GetData (i);

      sqldistinctvalue.SqlInitialize ();
      sqldistinctvalue.ColumnId.Data = descstr.ColumnId;
      sqldistinctvalue.ColumnValue.Text = descstr.Text;
      sqldistinctvalue.Count.Data = sqladdress.Count.Data;
      sqldistinctvalue.SqlInsert (sqlconn);
      sqldistinctvalue.CreateDataRow ();
      sqldistinctvalue.CheckpointIfLimitReached (ref sqlconn);
   }

   formprogress.Step ();
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadFirstNames (object sender, System.EventArgs eventargs)
{
   // Confirms, then calls LoadFirstNames with bool1 true so the result appears in a message box.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   DialogResult result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will refresh (i.e., clear and reload) the First Names table.");

   if (result == DialogResult.Cancel)
      return;

   LoadFirstNames (context, true);

	return;
}
//----------------------------------------------------------------------------------------------------
public void OnClickLoadZipCodes_File (object sender, System.EventArgs eventargs)
{
// used for one-time load of ZipCode table

   TrlCore_SqlTable_ZipCode
      sqlzipcode = new TrlCore_SqlTable_ZipCode (this.context, true);
   // Loads the zip table from a chosen text file in one audited transaction. It has no try/finally
   // and no checkpoints, unlike the batch variant below.
   OpenFileDialog diog = new OpenFileDialog();
   StreamReader sr;
   FileInfo file1;
   ExtCore_SqlConn
      sqlconn = null;

   string
      str1;
   string
      [] strArray;
   int
      count = 1,
      count2 = 0,
      count3 = 0;

   // The second assignment replaces the first, so the dialog opens in the second directory.
   diog.InitialDirectory = "c:\\" ;
   diog.InitialDirectory = "e:\\inetpub\\wwwroot\\zipsource.example";
   diog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
   diog.FilterIndex = 0;
   diog.RestoreDirectory = true;

   if (diog.ShowDialog() != DialogResult.OK)
      return;

   file1 = new FileInfo (diog.FileName);

   // OpenText opens the file as UTF-8 text. The reader is closed only after the commit at the end.
   sr = file1.OpenText();

   if (sr == null)
   {
      MessageBox.Show("Unable to open file \"" + diog.FileName + "\"");
   }

   else
   {
      // The transaction opens before the delete so the clear and the reload are committed
      // together.
      sqlzipcode.BeginAuditTran (ref sqlconn, 0, 0, "Load Zip Code Table");

      // The total is fixed at 79739 steps, and only accepted lines call Step.
      ExtDesk_Compact_Progress
         formprogress = new ExtDesk_Compact_Progress (context, null, 79739);

      formprogress.Launch ();
      

      // The table is emptied, then a single placeholder row with fixed values is inserted before
      // the file rows.
      sqlzipcode.DeleteAll (sqlconn);
      sqlzipcode.SqlInitialize ();
      sqlzipcode.ZipCode.Text = "00000";
      sqlzipcode.State.Text = "ST";
      sqlzipcode.City.Text = "City";
      sqlzipcode.County.Text = "County";

      sqlzipcode.SqlInsert (sqlconn);

      count = 0;
      // count caps the loop at 5,000,000 lines, header included. It rises for every non-null line,
      // accepted or rejected.
      while (count < 5000000)
	   {
	      str1 = sr.ReadLine();

         // The first line read is discarded as a header before the null test, so even a one-line
         // file skips that line.
         if (count == 0)
         {
            count++;
            continue;
         }

         // ReadLine returns null at end of file, which ends the loop.
         if (str1 == null)
         {
            break;
         }

	      strArray = ExtCore_Util.ParseDelimited(context, str1, ',');

 		// Lines without exactly seven comma-separated fields are counted in count3 and skipped.
 		if (strArray.Length != 7)
		{
			count3++;
			count++;

			continue;
		}

        sqlzipcode.SqlInitialize ();
       // Fields 1 to 4 fill ZipCode, State, City and County, as in LoadZipCodes_Web.
       sqlzipcode.ZipCode.Text = strArray[1];
        sqlzipcode.State.Text = strArray[2];
       sqlzipcode.City.Text = strArray [3];
       sqlzipcode.County.Text = strArray [4];

        sqlzipcode.SqlInsert (sqlconn);

         count2++;
			formprogress.Step ();
         count++;
	   }

      // The dialog closes before the commit, and the commit runs only when the loop completed
      // without an exception.
      formprogress.Close ();

      sqlzipcode.CommitAuditTran (ref sqlconn);

      sr.Close();

      MessageBox.Show(count2.ToString() + " zip code records created,  " + count3.ToString() + " Errors");
   }
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadZipCodes_File_Batch (object sender, System.EventArgs eventargs)
{
// used for one-time load of ZipCode table

   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   // The same file load as OnClickLoadZipCodes_File, but with an audited transaction opened with
   // 250, a checkpoint after each insert, and the dialog closed in a finally.
   TrlCore_SqlTable_ZipCode
      sqlzipcode = new TrlCore_SqlTable_ZipCode (context, true);
   OpenFileDialog diog = new OpenFileDialog();
   StreamReader sr;
   FileInfo file1;
   ExtCore_SqlConn
      sqlconn = null;

   string
      str1;
   string
      [] strArray;
   int
      count = 1,
      count2 = 0,
      count3 = 0;

   diog.InitialDirectory = "c:\\" ;
   diog.InitialDirectory = "e:\\inetpub\\wwwroot\\zipsource.example";
   diog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
   diog.FilterIndex = 0;
   diog.RestoreDirectory = true;

   if (diog.ShowDialog() != DialogResult.OK)
      return;

   file1 = new FileInfo (diog.FileName);

   sr = file1.OpenText();

   if (sr == null)
   {
      MessageBox.Show("Unable to open file \"" + diog.FileName + "\"");
   }

   else
   {
      // The transaction is opened with 250, as in the web loader's audit mode.
      sqlzipcode.BeginAuditTran (250, ref sqlconn, 0, 0, "Load Zip Code Table");

      ExtDesk_Compact_Progress
         progress = new ExtDesk_Compact_Progress (context, null, 79739);

   progress.Launch ();

   try
   {
      // The delete, the placeholder insert and the file rows all run inside the try, so the dialog
      // closes even if one of them throws.
      sqlzipcode.DeleteAll (sqlconn);
      sqlzipcode.SqlInitialize ();
      sqlzipcode.ZipCode.Text = "00000";
      sqlzipcode.State.Text = "ST";
      sqlzipcode.City.Text = "City";
      sqlzipcode.County.Text = "County";

      sqlzipcode.SqlInsert (sqlconn);

      count = 0;
      while (count < 5000000)
	   {
	      str1 = sr.ReadLine();

         if (count == 0)
         {
            count++;
            continue;
         }

         if (str1 == null)
         {
            break;
         }

	      strArray = ExtCore_Util.ParseDelimited(context, str1, ',');

 		if (strArray.Length != 7)
		{
			count3++;
			count++;

			continue;
		}

        sqlzipcode.SqlInitialize ();
       sqlzipcode.ZipCode.Text = strArray[1];
        sqlzipcode.State.Text = strArray[2];
       sqlzipcode.City.Text = strArray [3];
       sqlzipcode.County.Text = strArray [4];

        sqlzipcode.SqlInsert (sqlconn);

       // CheckpointIfLimitReached is called after each insert.
       sqlzipcode.CheckpointIfLimitReached (ref sqlconn);

         count2++;
			progress.Step ();
         count++;
	   }
   }
   finally
   {
      progress.Close ();
   }
      // The commit follows the finally and runs only when the loop ended normally. An exception
      // skips it after the dialog has closed.
      sqlzipcode.CommitAuditTran (ref sqlconn);

      sr.Close();

      MessageBox.Show(count2.ToString() + " zip code records created,  " + count3.ToString() + " Errors");
   }
}
//----------------------------------------------------------------------------------------------------
public static void OnClickLoadZipCodes_Web (object sender, System.EventArgs evArgs)
{
   // Confirms, then runs LoadZipCodes_Web against the primary database in audit mode and shows its
   // message.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   DialogResult result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("A new zip code table will be built using data from the Trail Blazer web site.");

   if (result == DialogResult.Cancel)
      return;

   // flgAudit is true here, so the load uses an audited transaction with checkpoints.
   string strMsg = TrlDesk_Util_Administration.LoadZipCodes_Web (context, context.global.sqldatabasePrimary, true);

   ExtCore_Util.DisplayResult (context, strMsg);
}
//----------------------------------------------------------------------------------------------------
public static void OnClickOpenAppModeChange (object sender, System.EventArgs evArgs)
{
   // Opens the app-mode dialog modally and frees its resources once it closes.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlDesk_Compact_ChangeAppMode
      formmodel = new TrlDesk_Compact_ChangeAppMode (context, null);

   formmodel.LaunchAsModalDialog ();
   formmodel.FreeResources ();

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickOpenListViewOfRegistry (object sender, System.EventArgs evArgs)
{
   // Opens the registry list as an MDI form with no creator form set.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   ExtDesk_Panel_List
      panel = new TrlDesk_List_Registry (context);

   // formCreator is cleared before launching, so the panel has no owning form.
   panel.formCreator = null;
   panel.LaunchAsMDIForm (true, null);
}
//----------------------------------------------------------------------------------------------------
public static void OnClickParseBadEmails (object sender, System.EventArgs evArgs)
{
   // Builds the bounced-email processor with the context and runs it at once.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();

   TrlDesk_Util_ProcessBouncedEmail
      formmodel = new TrlDesk_Util_ProcessBouncedEmail (context);

   formmodel.Run ();

   return;
}
//----------------------------------------------------------------------------------------------------
public static void OnClickRenameColumns_Legacy_Address (object sender, System.EventArgs eventargs)
{
   // Checks that addresses have been normalized, then renames the voter table's legacy address
   // columns over a locked primary connection.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   TrlCore_SqlTable_Address
      sqladdress = new TrlCore_SqlTable_Address (context);
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will rename to legacy status the legacy address columns.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   // The lock is taken before the try, so the finally releases it on every later exit, the early
   // return included.
   sqladdress.LockPrimaryConnection (ref sqlconn);

   try
   {
      // A count of zero means normalization has not run. The message is shown and the return still
      // passes through the finally that unlocks.
      int rows = sqladdress.GetCountNet20 (sqlconn);

      if (rows == 0)  // catch it here in addtion to down in check constraint below so we can offer better error message to user
      {
         ExtDesk_Util.DisplayError ("Addresses must be normalized before retiring pre-normalization columns.");
			return;
      }

      // The rename reuses the locked connection, so it happens while the lock is held.
      sqlvoter.RenameColumns_Legacy_Address (sqlconn);
   }
   finally
   {
      // The unlock is in the finally, so an exception from the rename still releases the
      // connection.
      sqladdress.UnlockPrimaryConnection (ref sqlconn);
   }

   ExtCore_Util.DisplayResult (context, sender, "Operation complete -- Columns retired.");

	return;
}
#region Rename Columns - Derived
//----------------------------------------------------------------------------------------------------
public static void OnClickRenameColumns_Retired_Derived (object sender, System.EventArgs eventargs)
{
   // Walks every table in the global list and renames its derived columns, keeping one total
   // across all tables.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
      ExtDesk_Global glbl = context.GlobalDesk();
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;
      ExtCore_SqlTable
         sqltable;
   ExtCore_SqlDatabase 
      sqldatabase = context.global.sqldatabasePrimary;
   int
      count = 0;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will rename the incorrectly created derived columns to a retired-status name.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   // LoadTables fills context.global.TableList, which sizes the dialog and drives the loop.
   context.global.LoadTables ();

   // The progress window is owned by the main MDI parent, with one step per table.
   ExtDesk_Compact_Progress
      ctl = new ExtDesk_Compact_Progress (context, glbl.MdiParent, context.global.TableList.Count); 

   ctl.Launch ();

   try
   {
      // The nested try ensures the unlock runs before the outer finally closes the dialog,
      // whichever of them is reached by an exception.
      sqldatabase.LockPrimaryConnection (ref sqlconn);

      try
      {
         for (int i = 0; i < context.global.TableList.Count; i++)
         {
            ctl.Step ();

            sqltable = context.global.TableList [i];

            // count is passed by ref, so each table adds its renamed columns to the running total
            // shown at the end.
            sqltable.RenameDerivedColumns (sqlconn, ref count);
         }
      }
      finally
      {
         sqldatabase.UnlockPrimaryConnection (ref sqlconn);
      }
   }
   finally
   {
      ctl.Close ();
   }

   ExtCore_Util.DisplayResult (context, sender, "Operation complete -- " + count.ToString () + " columns renamed.");

   return;
}
#endregion
#region Rename Columns - User
//----------------------------------------------------------------------------------------------------
public static void OnClickRenameColumns_Retired_User (object sender, System.EventArgs eventargs)
{
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   // Renames the voter table's legacy user-profile columns while holding the primary connection
   // lock, and releases it in the finally.
   TrlCore_SqlTable_Voter
      sqlvoter = new TrlCore_SqlTable_Voter (context);
   ExtCore_SqlConn
      sqlconn = null;
   DialogResult
      result;

   result = ExtDesk_MessageBox.VerifyIntent_Warning_OKCancel ("This function will rename the legacy user-profile columns to a retired-status name.  Do you wish to proceed?");

   if (result == DialogResult.Cancel)
      return;

   sqlvoter.LockPrimaryConnection (ref sqlconn);

   try
   {
      sqlvoter.RenameColumns_Retired_User (sqlconn);
   }
   finally
   {
      sqlvoter.UnlockPrimaryConnection (ref sqlconn);
   }

   ExtCore_Util.DisplayResult (context, sender, "Operation complete -- Columns retired.");

	return;
}
#endregion
//----------------------------------------------------------------------------------------------------
public void OnClickRestore (object sender, System.EventArgs evArgs)
{
}
//----------------------------------------------------------------------------------------------------
public void OnClickTestName (object sender, System.EventArgs evArgs)
{
   // Turns the text in ctlDectoName into its spelled-out form with ExtCore_Util.GetSpellNumber and
   // shows it. It needs an instance whose control has been assigned.
   string
      str1 = ExtCore_Util.GetSpellNumber (context, ctlDectoName.Text);

   MessageBox.Show ("Number Spelled:\n\n" + str1);
}
//----------------------------------------------------------------------------------------------------
public static void OnClickUpgrade (object sender, System.EventArgs evArgs)
{
   // Opens the upgrade card modally and frees its resources once it closes.
   TrlCore_Context
      context = (TrlCore_Context)sender.GetContext ();
   ExtDesk_Card_Upgrade
      panel = new ExtDesk_Card_Upgrade (context, null);

   panel.LaunchAsModalDialog ();
   panel.FreeResources ();
}
//----------------------------------------------------------------------------------------------------
public static void sqlBackup4xx (TrlCore_Context context)
{
}
//----------------------------------------------------------------------------------------------------
public void sqlRestore4xx ()
{
}
}
}
