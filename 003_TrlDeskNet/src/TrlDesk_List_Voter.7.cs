/*
 * Handles voter list actions: an NCOA phone update that moves the home phone into the alternate
 * and the alternate into the second alternate while building a log text; a two-pass CSV import
 * that first checks every row against the stored voter id and names, then writes the changed
 * columns with one audited update per voter; adding voters to the active profile, in bulk or
 * through a grid checkbox; and static launchers that open the list form with a default, custom or
 * foreign-database format. The import methods share sqlvoterx and the column list built from the
 * heading row, so the heading must be parsed before any row is checked or applied. A progress form
 * opened for the import must be closed on every exit path.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;

namespace TrlDeskNet
{
  public partial class TrlDesk_List_Voter: TrlDesk_Panel_List
  {
    /// <summary>
    /// Rotates the phone fields of sqlvoter in memory only; nothing is written to the database
    /// here. Each prior value is appended to strLogLine_Phone before it is overwritten, so the
    /// caller keeps a record of it. The return value is the local str, which stays empty on every
    /// path.
    /// </summary>
    public string OnClickImportNCOA_Phone(
       TrlCore_SqlTable_Voter sqlvoter,
       TrlCore_SqlTable_VoterAddress sqlvoteraddress,
       TrlCore_SqlTable_NCOA sqlncoa,
       ref string strLogLine_Phone,
       ref bool flgUpdateAddress
    )
     {
   
        string str = "";
        // The NCOA phone is normalized first, so the test below compares the stored form of the
        // number, not the raw NCOA text.
        string strPhoneNewFormat = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlncoa.Phone.Text);

        // A blank normalized phone goes to the else branch, which only demotes an existing home
        // phone and sets no new one.
        if (strPhoneNewFormat.Trim() != "")
        {  // have new phone number

          if (strPhoneNewFormat != sqlvoter.PhoneHome.Text)
          {   // phone number has changed
            
            // Move current alternate phone to second alt (if there is something to move)
            if (sqlvoter.PhoneAlt.Text != "")
            {  // save content of alternate phone
                // The log lines are built before the fields are shifted below; reversing the order
                // would log the new values instead of the old ones.
                strLogLine_Phone = strLogLine_Phone +
                  "Prior Alt Phone Number was " + sqlvoter.PhoneAlt.Text + "\n" +
                  "Prior Alt Phone Ext was " + sqlvoter.PhoneAltExt.Text + "\n" +
                  "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
  
                // and if second alt already exists, also log it (it will be replaced)
                if (sqlvoter.PhoneAlt2.Text != "")
                    strLogLine_Phone = strLogLine_Phone +
                      "Prior Alt Phone 2 Number was " + sqlvoter.PhoneAlt2.Text + "\n" +
                      "Prior Alt Phone 2 Ext was " + sqlvoter.PhoneAlt2Ext.Text + "\n" +
                      "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
          
                // overwrite second alt with data from first alternate
                sqlvoter.PhoneAlt2.Text = sqlvoter.PhoneAlt.Text;
                // The alternate moves to the second alternate before the home phone moves to the
                // alternate, so no number is lost except the old second alternate, which survives
                // only in the log. Example: home A, alt B, alt2 C becomes home new, alt A, alt2 B,
                // with C logged.
                sqlvoter.PhoneAlt2Ext.Text = "Moved from Alt, on NCOA update";
            }
    
            // Move current phone number to alternate (if there is something to move)
            if (sqlvoter.PhoneHome.Text != "")
            {
                // Skipped when the home phone is empty, so an empty home never overwrites the
                // alternate.
                strLogLine_Phone = strLogLine_Phone +
                  "Prior Phone Number was " + sqlvoter.PhoneHome.Text + "\n" +
                  "Prior Home Ext was " + sqlvoter.PhoneHomeExt.Text + "\n" +
                  "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
        
                sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
                sqlvoter.PhoneAltExt.Text = "Original #. Considered suspect";
                
                // Clear Home Phone
                sqlvoter.PhoneHome.Text = "";
                sqlvoter.PhoneHomeExt.Text = "";
            }
             
            // Set Phone Number from NCOA (if there is one)
            strPhoneNewFormat = sqlncoa.Phone.Text;
            // Reads the raw NCOA text again and normalizes it again before storing; the extension
            // field records the NCOA DNC flag rather than a real extension.
            if (strPhoneNewFormat != null)
            {
              if (strPhoneNewFormat.Trim() != "")   // we have a new phone number from NCOA
              {
                   strPhoneNewFormat = ExtCore_Phone.GetStoredFromUnknownFormat(context,sqlncoa.Phone.Text);
                   sqlvoter.PhoneHome.Text = strPhoneNewFormat;
                   sqlvoter.PhoneHomeExt.Text = "DNC Code = " + sqlncoa.Dnc_flg.Text;
              }
            }

          }

          else  // phone number has not changed
          {
            // An unchanged number keeps the home phone but replaces whatever extension text it had
            // with the DNC flag.
            sqlvoter.PhoneHomeExt.Text = "DNC Code = " + sqlncoa.Dnc_flg.Text;
          }
                 
        }

        else      // no phone number on new address
        {  

          // Without an NCOA phone the rotation runs only when a home phone exists, leaving home
          // blank afterwards; if home is already empty, nothing changes, even when the alternates
          // hold values.
          if (sqlvoter.PhoneHome.Text != "")
          {   
            
            // Move current alternate phone to second alt (if there is something to move)
            if (sqlvoter.PhoneAlt.Text != "")
            {  // save content of alternate phone
                strLogLine_Phone = strLogLine_Phone +
                  "Prior Alt Phone Number was " + sqlvoter.PhoneAlt.Text + "\n" +
                  "Prior Alt Phone Ext was " + sqlvoter.PhoneAltExt.Text + "\n" +
                  "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
  
                // and if second alt already exists, also log it (it will be replaced)
                if (sqlvoter.PhoneAlt2.Text != "")
                    strLogLine_Phone = strLogLine_Phone +
                      "Prior Alt Phone 2 Number was " + sqlvoter.PhoneAlt2.Text + "\n" +
                      "Prior Alt Phone 2 Ext was " + sqlvoter.PhoneAlt2Ext.Text + "\n" +
                      "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
           
                // overwrite second alt with data from first alternate
                sqlvoter.PhoneAlt2.Text = sqlvoter.PhoneAlt.Text;
                sqlvoter.PhoneAlt2Ext.Text = "Moved from Alt, on NCOA update";
            }
            
            // Move current phone number to alternate (if there is something to move)

            strLogLine_Phone = strLogLine_Phone +
              "Prior Phone Number was " + sqlvoter.PhoneHome.Text + "\n" +
              "Prior Home Ext was " + sqlvoter.PhoneHomeExt.Text + "\n" +
              "MelissaData NCOA Changed on " + DateTime.Now.ToString("d") + "\n";
    
            // The guard above ensures the home phone is non-empty here, so no inner check is
            // needed before moving it.
            sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
            sqlvoter.PhoneAltExt.Text = "Original #. Considered suspect";
            
            // Clear Home Phone
            sqlvoter.PhoneHome.Text = "";
            sqlvoter.PhoneHomeExt.Text = "";
          }
        }
        
         return str;
     }




    /// <summary>
    /// Reads the file twice. Pass one checks every data row (the id exists and the three names
    /// match) and stops at the first bad row without writing anything. Pass two rereads the file
    /// and updates each changed voter in its own audited transaction. A cancel during pass two
    /// leaves the rows already committed in place.
    /// </summary>
    public void OnClickImportUpdatedVoterData(
      object sender,
      EventArgs evArgs
    )
    {
  
      OpenFileDialog dlgFilename = new OpenFileDialog();
      StreamReader strReader;
      FileInfo fileinfoStream;
      TrlCore_SqlTable_Voter sqlvoterx;
      int intRow, intRowImport;
      string strLine;
      string strTitle;
      ExtCore_ArrayList arraylistColumns;
      bool flgExit = false;
      string strDir, strMsg, strFile;
      // Starts null and is passed by ref to each audit transaction in pass two.
      ExtCore_SqlConn sqlconn = null;
      bool flgUpdate;

      strMsg = context.global.VoterTitlePlural + 
        " will be updated using data from a CSV text file.  Do you wish to proceed?";
      
      DialogResult dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMsg);
      if (dialogResult == DialogResult.Cancel) return;
      
      // The last import directory is read from a user registry key, defaulting to the current
      // directory, and saved back to the same key below.
      dlgFilename.InitialDirectory = ExtCore_User.GetRegistry(context,43748,Directory.GetCurrentDirectory());
      dlgFilename.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
      // FilterIndex is 1-based, so 2 preselects the all-files filter.
      dlgFilename.FilterIndex = 2;
 
      if (dlgFilename.ShowDialog() != DialogResult.OK)  return;
      
      strFile = dlgFilename.FileName;
      strDir = System.IO.Path.GetDirectoryName(strFile); 
 
      // The directory is written back only when the user picked a different one.
      if (dlgFilename.InitialDirectory != strDir)
        ExtCore_User.SetRegistry(context,43748,strDir);
      
      fileinfoStream = new FileInfo(dlgFilename.FileName);
      try
      {
        // An open failure shows the message and returns before any progress form is opened, so
        // nothing needs closing.
        strReader = fileinfoStream.OpenText();
      }
      catch (Exception e)
      {
        ExtDesk_Util.DisplayError(this,"Unable to open file \"" +
          dlgFilename.FileName + "\", error = " + e.GetMessage());
        return;
      }

      sqlvoterx = new TrlCore_SqlTable_Voter(context);
      
      // These four key columns are always read; the heading row adds the other columns it names.
      sqlvoterx.SelectColumn(sqlvoterx.ContactId);
      sqlvoterx.SelectColumn(sqlvoterx.FirstName);
      sqlvoterx.SelectColumn(sqlvoterx.MiddleName);
      sqlvoterx.SelectColumn(sqlvoterx.LastName);
      
      // Progress is measured in bytes: each line steps by its length plus 2 for the line break,
      // e.g. a 17-character line steps 19.
      ProgressOpen((int)fileinfoStream.Length);
      
      intRow = 0;
      
      try
      {
        
        strLine = strReader.ReadLine();
        
        if (strLine is null)
        {
          // flgExit makes the finally block close the progress form before the return completes.
          flgExit = true;
          ExtDesk_Util.DisplayError(
            this,"File \"" + dlgFilename.FileName + "\" contains no data.");
          return;
        }
        
        intRow++;
        
        // Returns null after it has already shown its own message, so no further message is shown
        // here.
        arraylistColumns = OnClickImportUpdatedVoterData_HeadingRow(strLine, sqlvoterx);
        
        if (arraylistColumns is null)
        {  
          flgExit = true;
          return;
        }

        // Built only after the heading has selected its extra columns, so the data table holds
        // them all.
        sqlvoterx.CreateDataTable();
    
        ProgressStep(strLine.Length + 2);
        ProgressMessage("Validating...");

        while (true)
        {
          strLine = strReader.ReadLine();
          
          if (strLine is null) break;

          intRow++;

          ProgressStep(strLine.Length + 2);

          if (ProgressForm.Cancel)
          {
            flgExit = true;
            return;
          }

          // Returns true on the first bad row, which ends the whole import with nothing written.
          flgExit = OnClickImportUpdatedVoterData_Edit(
            intRow,strLine,
            arraylistColumns,sqlvoterx
          );
          
          if (flgExit) return;  // had errors
          
        }
      }

      finally
      {
        // The reader is closed on every path, including the returns above. Progress is closed only
        // on an exit; on success it stays open and is reset for pass two.
        strReader.Close();
        if (flgExit)  ProgressClose();  // if not flagExit, will reset and close later.
      }
      
      if (flgExit) return; // had errors

      // Re-open file for next phase

      strReader = fileinfoStream.OpenText();
      // The second pass reuses the same progress form, reset to the file length.
      ProgressReset((int)fileinfoStream.Length);
      
      intRowImport = 0;

      try
      {

        // First row was checked above; no need to recheck.
        strLine = strReader.ReadLine();

        // The heading was checked in pass one; a missing line here means the file changed between
        // the passes.
        if (strLine is null)
          throw new ExtCore_Exception();

        ProgressStep(strLine.Length + 2);

        while (true)
        {
          strLine = strReader.ReadLine();
          
          if (strLine is null)  break;


          ProgressStep(strLine.Length + 2);
          
          // A cancel here keeps the updates already committed, and the final count reports only
          // those.
          if (ProgressForm.Cancel)  break;

          ProgressMessage("Updating...");

          // Loads the voter again and assigns each imported value; flgUpdate tells whether this
          // row needs a database write.
          OnClickImportUpdatedVoterData_UpdateDetail(strLine, arraylistColumns, sqlvoterx, out flgUpdate);
          
          if (flgUpdate)
          {
            strTitle = "Update "  + context.global.VoterTitle + " with import data: " + sqlvoterx.GetDescription();
            // Each changed voter gets its own transaction: begin with an audit title, update by
            // contact id, then commit, so one row's failure does not undo earlier rows.
            sqlvoterx.BeginAuditTran(ref sqlconn, sqlvoterx.TableId, sqlvoterx.ContactId.Data, strTitle);
            sqlvoterx.SqlUpdate(sqlconn, sqlvoterx.ContactId.Data);
            sqlvoterx.SetData();
            sqlvoterx.CommitAuditTran(ref sqlconn);
            // Counts only rows that actually had changes, not every line read.
            intRowImport++;
          }

        }
      }
      finally
      {
        strReader.Close();
        ProgressClose();
      }
      
      strMsg = "Import operation complete, " + intRowImport.ToString() + " " +
               context.global.VoterTitlePlural.ToLower() + " updated.";
      
      ExtCore_Util.DisplayResult(context,this,strMsg);

    }
    
    /// <summary>
    /// Builds the message from the display names on sqlvoter, in the order the heading check below
    /// expects.
    /// </summary>
    public void OnClickImportUpdatedVoterData_DisplayFormatErr()
    {
      string strMsg = "";
      
      strMsg += "Incorrect format -- ";
      strMsg += "Five (5) or more columns must be present, with the first four columns as follows: ";
      strMsg += sqlvoter.ContactId.DisplayName + ",";
      strMsg += sqlvoter.LastName.DisplayName + ",";
      strMsg += sqlvoter.FirstName.DisplayName + ",";
      strMsg += sqlvoter.MiddleName.DisplayName;
      
      ExtCore_Util.DisplayResult(context,this,strMsg);
    }
    
    /// <summary>
    /// Returns true after showing a message when the id is not found or any name differs, and false
    /// when the row matches. The first field must parse as an integer id.
    /// </summary>
    public bool OnClickImportUpdatedVoterData_Edit(
        int intRow,
        string strLine,
        ExtCore_ArrayList arraylistColumns,
        TrlCore_SqlTable_Voter sqlvoterx
      )
    {
      string [] arrayColumns;
      int rc, intContactId;
      
      arrayColumns = ExtCore_Util.ParseDelimited(context,strLine,',',false);
      
      string str = arrayColumns[0];
      
      intContactId = Int32.Parse(str);
      
      // A nonzero rc is treated as not found; on success the voter's names are loaded into
      // sqlvoterx for the checks below.
      rc = sqlvoterx.SqlReadConditional(null,intContactId);
      
      if (rc != 0)
      {
       ExtDesk_Util.DisplayError(
         this,
         "[Line " + intRow.ToString() + "] " + context.global.VoterTitle + " id " + intContactId.ToString() + " not found."
       );
       return true;
      }
      
      // String != is an exact, case-sensitive comparison, so "smith" against a stored "Smith" is
      // rejected.
      if (sqlvoterx.LastName.Text != arrayColumns[1])
      {
       ExtDesk_Util.DisplayError(
         this,
         "[Line " + intRow.ToString() + "] " + context.global.VoterTitle + " " + intContactId.ToString() + " - last name does not match.  " +
         "Last name from line = \"" + arrayColumns[1] + 
         ", last name from " + context.global.VoterTitle.ToLower() + " = \"" +
         sqlvoterx.LastName.Text + "\"."
       );
        return true;
      }
      
      if (sqlvoterx.FirstName.Text != arrayColumns[2])
      {
       ExtDesk_Util.DisplayError(
         this,
         "[Line " + intRow.ToString() + "] " + context.global.VoterTitle + " " + intContactId.ToString() + " - first name does not match.  " +
         "First name from line = \"" + arrayColumns[2] + 
         ", first name from " + context.global.VoterTitle.ToLower() + " = \"" +
         sqlvoterx.FirstName.Text + "\"."
       );
        return true;
      }

      if (sqlvoterx.MiddleName.Text != arrayColumns[3])
      {
       ExtDesk_Util.DisplayError(
         this,
         "[Line " + intRow.ToString() + "] " + context.global.VoterTitle + " " + intContactId.ToString() + " - middle name does not match.  " +
         "Middle name from line = \"" + arrayColumns[3] + 
         ", middle name from " + context.global.VoterTitle.ToLower() + " = \"" +
         sqlvoterx.MiddleName.Text + "\"."
       );
        return true;
      }


      return false; // no errors
      
    }
    
    /// <summary>
    /// Checks the heading and returns a column list aligned with the CSV positions: four nulls for
    /// the key columns, then one column object per extra heading. Each extra column is also
    /// selected into sqlvoterx. Example: a heading of the four key names plus one extra name yields
    /// five entries with only the fifth set. It returns null after showing a message on any
    /// failure.
    /// </summary>
    public ExtCore_ArrayList OnClickImportUpdatedVoterData_HeadingRow(
        string strLine,
        TrlCore_SqlTable_Voter sqlvoterx
      )
    {
      
      ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
      ExtCore_DescObj column;
      string [] arrayColumns;
      
      arrayColumns = ExtCore_Util.
        ParseDelimited(context,strLine,',',false);
      
      // Check for expected format.  Five columns required, with certain one as specified.
      
      if (arrayColumns.Length < 5)
      {
        // At least one column beyond the four keys is required, since otherwise there would be
        // nothing to update.
        OnClickImportUpdatedVoterData_DisplayFormatErr();
        return null;
      }
        
      if 
      (
        arrayColumns[0] != sqlvoterx.ContactId.DisplayName ||
        arrayColumns[1] != sqlvoterx.LastName.DisplayName ||
        arrayColumns[2] != sqlvoterx.FirstName.DisplayName ||
        arrayColumns[3] != sqlvoterx.MiddleName.DisplayName
      )
      {
        OnClickImportUpdatedVoterData_DisplayFormatErr();
        return null;
      }
      
      // The placeholders keep list index i equal to CSV field index i, which UpdateDetail relies
      // on when it starts at 4.
      arraylist.Add(null); 
      arraylist.Add(null); 
      arraylist.Add(null); 
      arraylist.Add(null); 
      
      for (int i = 4; i < arrayColumns.Length; i++)
      {
        string strName = arrayColumns[i];
        // Looks up the heading by display name; a single unknown heading stops the whole import.
        column = sqlvoterx.FindColumnByDisplayName(strName);
        
        if (column is null)
        {
          
          ExtDesk_Util.DisplayError(this,
            "Column \"" + strName + "\" is unknown."
          );
          
          return null;
        }
        
        sqlvoterx.SelectColumn(column);
        arraylist.Add(column);
      }
      
      return arraylist;
      
    }
    
    /// <summary>
    /// Repeats the pass-one checks and throws ExtCore_Exception if the voter is gone or its names
    /// no longer match. It then assigns each extra column from the line and raises flgUpdate
    /// through AssignIfDifferent.
    /// </summary>
    public void OnClickImportUpdatedVoterData_UpdateDetail(
        string strLine,
        ExtCore_ArrayList arraylistColumns,
        TrlCore_SqlTable_Voter sqlvoterx,
        out bool flgUpdate
      )
    {
      string [] arrayColumns;
      int rc, intContactId;
      
      arrayColumns = ExtCore_Util.ParseDelimited(context,strLine,',',false);
      
      string str = arrayColumns[0];
      
      intContactId = Int32.Parse(str);
      
      rc = sqlvoterx.SqlReadConditional(null,intContactId);
      
      if (rc != 0)
      {
        throw (new ExtCore_Exception());
      }
      
      if (
        sqlvoterx.LastName.Text != arrayColumns[1] ||
        sqlvoterx.FirstName.Text != arrayColumns[2] ||
        sqlvoterx.MiddleName.Text != arrayColumns[3]
      ) throw (new ExtCore_Exception());
      
      // Read all columns, using column objects provided,
      // and apply changes, if any.
      
      flgUpdate = false;
      
      
      // Loops by the heading's column count; a row with fewer fields passes empty strings for its
      // trailing columns.
      for (int i = 4; i < arraylistColumns.Count; i++)
      {
        if (i < arrayColumns.Length) str = arrayColumns[i]; 
        else str = "";
        
        ExtCore_DescObj column = (ExtCore_DescObj)arraylistColumns[i];
        
        // Only string columns are assigned; columns of other types named in the heading are
        // selected but not set here.
        if (column is ExtCore_DescString)
        {
          
          ExtCore_DescString strcolumn = (ExtCore_DescString)column;
          switch (strcolumn.SubType)
          {
            
            case (int)ExtCore_Enum_DescSubType.Phone:
            {
              // Phone columns are normalized to stored form, so equal numbers written in another
              // format do not count as changes.
              str = ExtCore_Phone.GetStoredFromUnknownFormat(context,str);
              break;
            }
            default:
            {
              // The empty masked phone pattern is treated as blank in non-phone string columns.
              if (str == "(   )    -") str = "";
              break;
            }
          }

          strcolumn.AssignIfDifferent(str,ref flgUpdate);
          
        }
      }

    }
    
    
    #region Include
    
    /// <summary>
    /// Marks every included row in the current view as part of the active profile, all under one
    /// audit transaction.
    /// </summary>
    public void OnClickInclude(object sender, EventArgs evArgs)
    {
      // An empty view shows the shared empty-list error instead of an empty confirmation.
      if (sqlvoter.ViewRowCount == 0)
      {
        TrlCore_Util.DisplayEmptyVoterListError(context);
        return;
      }
      
      TrlCore_SqlTable_VoterInclude sqlvoterinclude = new TrlCore_SqlTable_VoterInclude(context);
      ExtCore_SqlConn sqlconn = null;

      int intRow, intCount=0;
      
      string strMsg = "This function will ensure that all " + context.global.VoterTitlePlural.ToLower() +
        " in list are included in active profile.";
      
      DialogResult dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMsg);      
      if (dialogResult == DialogResult.Cancel) return;
      
      sqlvoterinclude.SelectColumn(sqlvoterinclude.SubjectKey);
      sqlvoterinclude.SelectColumn(sqlvoterinclude.ObjectKey);
      
      ProgressOpen(sqlvoter.ViewRowCount);
      
      try
      {
        sqlvoter.BeginAuditTran(ref sqlconn,0,0,"Include " + context.global.VoterTitlePlural);
        for (intRow = 0; intRow < sqlvoter.ViewRowCount; intRow++)
        {
          sqlvoter.GetDataThruView(intRow);

          ProgressStep();

          // Skips rows not included in the view and voters already in the profile, so the include
          // rows created here are not duplicated.
          if (!sqlvoter.RowIncluded) continue;
          if (sqlvoter.IncludeFlag.Data) continue;  // already in profile

          // Only the in-memory flag is set; the membership itself is the new include row keyed by
          // the active profile id and contact id.
          sqlvoter.IncludeFlag.Data = true; // Faster this way, avoids update
          sqlvoterinclude.CreateRow(sqlconn,context.global.ActiveProfileVoterId,sqlvoter.ContactId.Data);
          intCount++;
        }
        // One commit covers every row created; if CreateRow throws, the commit is skipped and the
        // finally still closes the progress form.
        sqlvoter.CommitAuditTran(ref sqlconn);
      }
      
      finally
      {
        ProgressClose();
      }
    
      ExtCore_Util.DisplayResult(
        context,
        this,
        intCount + " " + context.global.VoterTitlePlural.ToLower() + 
        " included in current profile."
      );
        
    }
    
    
    /// <summary>
    /// Handles the include checkbox in the grid. Checking creates the profile include row;
    /// unchecking asks for confirmation and then deletes it. An audit transaction is opened only
    /// when AuditTransactions is on; otherwise sqlconn stays null when passed to the row calls.
    /// </summary>
    public void OnClickIncludeExclude(
        int intRow,
        int intCol,
        bool flgChecked
      )
    {
      
      TrlCore_SqlTable_VoterInclude sqlvoterinclude = new TrlCore_SqlTable_VoterInclude(context);
      int intContactId;
      string strMsg, strMsgInfo, strMsgAudit;
      
      DialogResult dialogResult;
      
      ExtCore_SqlConn sqlconn = null;
      
      sqlvoterinclude.SelectColumn(sqlvoterinclude.SubjectKey);
      sqlvoterinclude.SelectColumn(sqlvoterinclude.ObjectKey);
      
      // Loads the clicked row before its contact id and names are read.
      sqlvoter.GetDataThruView(intRow); // assign so we can update

      intContactId = sqlvoter.ContactId.Data;
      
      // Builds "First Middle Last", leaving out the middle name when it is empty, e.g. "Ann Lee".
      strMsgInfo = sqlvoter.FirstName.Text;
      if (sqlvoter.MiddleName.Text != "") strMsgInfo += " " + sqlvoter.MiddleName.Text;
      strMsgInfo += " " + sqlvoter.LastName.Text;
      
      if (flgChecked)
      {
        if (context.global.AuditTransactions)
        {
          strMsgAudit = 
            "Include " + context.global.VoterTitle + ": " + sqlvoter.GetDescription();
          sqlvoterinclude.BeginAuditTran(ref sqlconn,sqlvoterinclude.TableId,intContactId,strMsgAudit);
        }

        try
        {
          sqlvoterinclude.CreateRow(sqlconn,context.global.ActiveProfileVoterId,intContactId);
        }
        catch (ExtCore_OurSqlException)
        {
          // Only ExtCore_OurSqlException is caught here, and rolled back when a transaction was
          // begun; other exceptions propagate.
          if (context.global.AuditTransactions) sqlvoterinclude.RollbackTran(ref sqlconn);
          return;
        }
        
        if (context.global.AuditTransactions) sqlvoterinclude.CommitAuditTran(ref sqlconn);
      }
      
      else
      {
        strMsg = context.global.VoterTitle + 
          " will be excluded from active profile, and will therefore only be visible when in Show All mode.";
        
        dialogResult = ExtDesk_MessageBox.VerifyIntent(this, strMsg);
      
        if (dialogResult == DialogResult.Cancel) 
        {
          // Puts the checkmark back, because the grid has already shown the uncheck the user just
          // cancelled.
          DataGridUnit.SetCellValue(intCol,intRow,true);   // reset checkbox, because user cancelled the uncheck
          return;
        }
        
        if (context.global.AuditTransactions)
        {
          strMsgAudit = 
          "Exclude " + context.global.VoterTitle + ": Id = " + intContactId.ToString() +
            ", Name = " + strMsgInfo;
          sqlvoterinclude.BeginAuditTran(ref sqlconn,sqlvoterinclude.TableId,intContactId,strMsgAudit);
        }
       
        try
        {
          sqlvoterinclude.DeleteRow(sqlconn,context.global.ActiveProfileVoterId,intContactId);
        }
        catch (Exception)
        {
          // Unlike the create path, every exception from the delete is caught and ends the handler
          // quietly.
          if (context.global.AuditTransactions) sqlvoterinclude.RollbackTran(ref sqlconn);
          return;
        }
        
        if (context.global.AuditTransactions) sqlvoterinclude.CommitAuditTran(ref sqlconn);
        
      }
    }
    
    /// <summary>
    /// Creates the include-other panel once and reuses it on later clicks. After the modal dialog
    /// closes, the panel is detached from its host form and only the form is disposed. The toolbar
    /// icon then shows whether the panel's filter is active.
    /// </summary>
    public void OnClickIncludeOther(object sender, EventArgs evArgs)
    {
      if (Compactincludeother is null)
      {
        Compactincludeother = new TrlDesk_Compact_IncludeOther(context,this);
        Compactincludeother.sqlvoter = sqlvoter;
      }

      Compactincludeother.LaunchAsModalDialog();
      
      ExtDesk_Form frm = Compactincludeother.formContainer;
      // The links are cleared before Dispose so the reused panel is no longer a child of the form
      // and is not disposed with it.
      Compactincludeother.Parent = null;
      Compactincludeother.formContainer = null;
      frm.panelform = null;
      frm.Dispose();
      
      if (Compactincludeother.IsActive())
        this.ctlIncludeOther.Image = ExtDesk_Icon.lightning_bolt_16;
      else
        this.ctlIncludeOther.Image = ExtDesk_Icon.user_add16;      

    }

   
    public void OnClickIncludeStateChanged(object sender, EventArgs evArgs)
    {
    }
      
    #endregion

      
    /// <summary>
    /// Uses the stored default format when one exists, opening under the main form. Otherwise it
    /// opens format 1 under the sender, which must be an ExtDesk_Form. In the default case a second
    /// instance is built and only that one is launched.
    /// </summary>
    public static void OnClickLaunch_Basic(object sender, EventArgs eventargs)
    {
      TrlCore_Context context = (TrlCore_Context)sender.GetContext();
      ExtDesk_Global globaldesk = context.GlobalDesk();
      
      TrlDesk_List_Voter formvoter = new TrlDesk_List_Voter(context);
      
      int intFormatHeaderId = ExtCore_SqlTable_FormatDefault.GetDefaultFormat(context, null, (int)TrlCore_TableIds.Voter, 0);
      
      if (intFormatHeaderId != 0)
      {
        formvoter = new TrlDesk_List_Voter(context);
        formvoter.formCreator = globaldesk.formMain;
        formvoter.FormatHeaderId = intFormatHeaderId;
        formvoter.LaunchAsMDIForm();
        return;      
      }
            
      // The cast through object requires the sender to be an ExtDesk_Form at run time.
      formvoter.formCreator = (ExtDesk_Form)(Object)sender;
      formvoter.Format = 1;      
      formvoter.LaunchAsMDIForm();
      return;
    }

    /// <summary>
    /// The tree node's TagAlternate holds the format header id. If that header no longer exists,
    /// the node is removed after a message. The new form's parent is the tree's form when it is an
    /// ExtDesk_Form, otherwise the main form.
    /// </summary>
    public static void OnClickLaunch_Custom(
      ExtDesk_TreeNode treenode
    )
    {
      TrlCore_Context context = (TrlCore_Context)treenode.context;
      ExtDesk_Global globaldesk = context.GlobalDesk();

      ExtDesk_Form frmParent;
      object obj;
      
      int intFormat;
      TrlDesk_List_Voter formvoter;
      ExtCore_SqlTable_FormatHeader sqltableFmtHeader;
      int rc;

      obj = treenode.TreeView.FindForm();
      
      if (obj is ExtDesk_Form) frmParent = (ExtDesk_Form)treenode.TreeView.FindForm();
      else frmParent = globaldesk.formMain;

      intFormat = (int)treenode.TagAlternate;
      
      sqltableFmtHeader = new ExtCore_SqlTable_FormatHeader(context);
      sqltableFmtHeader.SelectColumn(sqltableFmtHeader.FormatHeaderId);

      // A nonzero rc means the format header row was not found.
      rc = sqltableFmtHeader.SqlReadConditional(null,intFormat);
      if (rc != 0)
      {
        ExtDesk_Util.DisplayError("Format \"" + treenode.Text + "\" does not exist.  It evidently was deleted " +
          "since your last startup.  After pressing OK, this format will be removed from your application " +
          "menu.");
        treenode.Remove();
        return;
      }
      
      formvoter = new TrlDesk_List_Voter(context);
      formvoter.formCreator = frmParent;
      formvoter.FormatHeaderId = intFormat;
      formvoter.LaunchAsMDIForm();

    }
    
    /// <summary>
    /// Same existence check as OnClickLaunch_Custom, but keyed by an id alone; with no tree node to
    /// remove, it just returns after the message.
    /// </summary>
    public static void OnClickLaunch_Custom_Format(
      TrlCore_Context context,
      ExtDesk_Form frmParent,
      int intFormat)
    {
      
      int rc;
      ExtCore_SqlTable_FormatHeader sqltableFmtHeader = new ExtCore_SqlTable_FormatHeader(context);
      sqltableFmtHeader.SelectColumn(sqltableFmtHeader.FormatHeaderId);

      rc = sqltableFmtHeader.SqlReadConditional(null,intFormat);
      if (rc != 0)
      {
        ExtDesk_Util.DisplayError("Format with ID " + intFormat.ToString() + 
          " does not exist.  It evidently was deleted " +
          "since your last startup.  After pressing OK, this format will be removed from your application " +
          "menu.");
        return;
      }
      
      TrlDesk_List_Voter formvoter = new TrlDesk_List_Voter(context);
      formvoter.formCreator = frmParent;
      formvoter.FormatHeaderId = intFormat;
      formvoter.LaunchAsMDIForm();

    }
    
    /// <summary>
    /// The node's TagAlternate holds a row of the shared foreign list; GetData loads it into
    /// sqlforeign, whose row tag yields the database object. If that database is not logged on, a
    /// modal logon runs first; a cancel returns without opening the list, and FreeResources runs on
    /// both paths.
    /// </summary>
    public static void OnClickLaunch_Foreign(ExtDesk_TreeNode treenode)
    {
      TrlCore_Context context = (TrlCore_Context)treenode.context;
      TrlDesk_List_Voter formvoter;
      TrlCore_SqlDatabase sqldatabase;
      ExtDesk_Form frmParent;
      TrlDesk_Compact_LogonForeign Compactlogonforeign;
      
      DataRow rowCurrent;

      TrlCore_SqlTable_Foreign sqlforeign = context.global.sqlforeign;
      rowCurrent = (DataRow)treenode.TagAlternate;
      
      sqlforeign.GetData(rowCurrent);
      sqldatabase = (TrlCore_SqlDatabase)sqlforeign.GetDataRowTag();
  
      frmParent = (ExtDesk_Form)treenode.TreeView.FindForm();
      
      if (!sqldatabase.LoggedOn)
      {
        Compactlogonforeign = new TrlDesk_Compact_LogonForeign(context,frmParent);
        Compactlogonforeign.sqldatabase = sqldatabase;
        // The database is marked hosted before the logon dialog uses it.
        Compactlogonforeign.sqldatabase.IsHosted = true;
        Compactlogonforeign.sqlforeign = sqlforeign;
        
        Compactlogonforeign.LaunchAsModalDialog();
        
        try 
        {
          if (Compactlogonforeign.DialogResult == DialogResult.Cancel) return;
          
        }
        finally
        {    
          Compactlogonforeign.FreeResources();
        }
      
      }
      
      formvoter = new TrlDesk_List_Voter(context);
      formvoter.formCreator = frmParent;
      formvoter.sqldatabase = sqldatabase;
      formvoter.Format = 1;
      // With the include feature on, a foreign list opens in Show All mode, so voters outside the
      // active profile stay visible.
      if (context.global.ActivateIncludeFeature) formvoter.ShowAll = true;
      formvoter.LaunchAsMDIForm();
      
    }

  }  
}
