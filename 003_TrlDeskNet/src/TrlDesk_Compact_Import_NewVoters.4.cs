/*
 * Creates an asynchronous CSV import job by counting the file's lines, writing a job header row,
 * uploading each data line as its own row linked to that job, and then marking the job complete.
 * The import file is read through the StreamReaderCSV field, which is consumed by counting,
 * reopened, and then read again by the upload. A second routine resolves the attribute builders in
 * sqlvoterimport to attribute rows under parent id 1. It creates a missing row and adds a "
 * [Folder]" or " [Item]" suffix when the name is already used by the other kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows.Forms;



using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
  public partial class TrlDesk_Compact_Import_NewVoters: TrlDesk_Panel_Process
  {
    /// <summary>
    /// Returns Abort when the file type is not CSV, the reopen fails or no connection opens. It
    /// returns Cancel when a recovery-wrapped SQL step does not yield OK, and passes through a
    /// non-OK result from the line upload. The nested finally blocks close the connection and the
    /// progress window on every one of these returns.
    /// </summary>
    public DialogResult ActionProcess_PrepareAsyncImport()
    {
      TrlCore_SqlTable_ImportJob sqlimportfile;
      int IntVoters;
      DialogResult rc;

      ExtCore_Util.DisplayInformation(context, $"{ExtCore_Debug.GetSourceLoc()} - preparing for async import");

      // The check comes before the progress window or any connection is opened, so this return has
      // nothing to clean up.
      if(FormSelectImport.ctlImportFileType.GetId() != 2) // CSV
      {
        ExtDesk_Util.DisplayError("Currently, async import is supported only for CSV files.");
        return DialogResult.Abort;
      }

      try
      {
        // Every later return and exception in this method passes through the outer finally, which
        // closes this progress window.
        NewProgressOpen(1000, 150, 120, true);
        NewProgressStep(10);

        try
        {
          NewProgressMessage("Counting lines in source file...");
          // Counting reads the reader to its end, and the finally closes it even if counting
          // throws. That is why the file is reopened next: the upload must start again from the
          // first line.
          IntVoters = ActionProcess_CSV_GetFileCount(FileInfoCSV, StreamReaderCSV);
        }
        finally
        {
          StreamReaderCSV.Close();
        }

        (rc, StreamReaderCSV) = FileInfoCSV.OpenTextForImport(context, this);
        // The tuple assignment replaces the StreamReaderCSV field, and UploadLines reads from that
        // new reader.
        if(rc != DialogResult.OK) return DialogResult.Abort;

        ExtCore_Util.DisplayInformation(context, $"{ExtCore_Debug.GetSourceLoc()} - voter count = {IntVoters}");

        // This one table object is used for the header insert, as the source of ImportJobId for
        // every line row, and as the target of the final update.
        sqlimportfile = new TrlCore_SqlTable_ImportJob(context);
        sqlimportfile.SelectAll();

        ExtCore_SqlConn sqlconn = OpenBulkConnection(context.global.sqldatabasePrimary, "Upload import data");
        if(sqlconn == null) return DialogResult.Abort;
        try
        {
          //==================================================
          // Create import file header row.

          SqlResult sqlResult;
          // The lambda opens and commits its own transaction. Any result other than OK becomes
          // Cancel, and the inner finally still closes the connection.
          sqlResult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
            () =>
            {
              sqlimportfile.BeginTran(sqlconn);

              // UploadLines also uses this count as the progress total.
              sqlimportfile.LinesInFile.Data = IntVoters;
              sqlimportfile.FileName.Text = FileInfoCSV.Name;
              sqlimportfile.FileSize.Data = FileInfoCSV.Length;
              sqlimportfile.FileDate.Data = FileInfoCSV.LastWriteTime;
              sqlimportfile.DateUploadStarted.Data = DateTime.Now;

              // The status id written at completion differs from this one, so a job whose upload
              // stops early keeps this status and has no completion date.
              sqlimportfile.ImportJobStatusId.Data = 51313;
              sqlimportfile.SourceAttributeId.Data = FormSelectImport.ctlSource.GetId();
              sqlimportfile.ImportTypeId.Data = 48691;

              sqlimportfile.UploadContactId.Data = context.global.LogonUserIdFromVoterTable;

              sqlimportfile.SqlInsert(sqlconn);
              sqlimportfile.CommitTran(sqlconn);
              return SqlResult.OK;
            });
          if(sqlResult != SqlResult.OK) return DialogResult.Cancel;
          sqlimportfile.ResetModifiedFlags();

          //===========================================================
          // Upload rows as lines of the import job

          rc = ActionProcess_PrepareAsyncImport_UploadLines(sqlconn, sqlimportfile);
          // A cancelled or failed upload returns here, so the completion update never runs.
          if(rc != DialogResult.OK) return rc;

          //==================================================
          // Job database work done: Set Job to complete.

          sqlResult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
            () =>
            {
              sqlimportfile.ResetModifiedFlags();
              sqlimportfile.BeginTran(sqlconn);

              sqlimportfile.DateUploadCompleted.Data = DateTime.Now;
              sqlimportfile.ImportJobStatusId.Data = 51314;
              // The update is keyed by the ImportJobId held in the object since the header insert.
              sqlimportfile.SqlUpdate(sqlconn, sqlimportfile.ImportJobId.Data);

              sqlimportfile.CommitTran(sqlconn);
              return SqlResult.OK;
            });
          if(sqlResult != SqlResult.OK) return DialogResult.Cancel;
        }
        finally
        {
          sqlconn.Close();
        }
      }
      finally
      {
        NewProgressClose();
      }
      return DialogResult.OK;
    }



    /// <summary>
    /// Reads from the reader's current position. It discards the first line as the header, collects
    /// the remaining lines and inserts each one as an ImportLine row carrying the job's
    /// ImportJobId, checking for cancellation before each line is kept.
    /// </summary>
    public DialogResult ActionProcess_PrepareAsyncImport_UploadLines(ExtCore_SqlConn sqlconn, TrlCore_SqlTable_ImportJob sqlimportfile)
    {
      string strLine;
      int intLineNumber;
      List<string> listLines;
      int intLinesPerUpload = 100;

      TrlCore_SqlTable_ImportLine sqlimportline = new TrlCore_SqlTable_ImportLine(context);
      sqlimportline.SelectAll();

      //==================================================
      // Read Header record

      strLine = StreamReaderCSV.ReadLine();
      // A file with no header line throws instead of returning a DialogResult. The caller's
      // finally blocks still close the connection and the progress window.
      if(strLine == null) throw new ExtCore_Exception();

      //=====================================
      // Reset status bar


      intLineNumber = 0;
      // The progress total comes from LinesInFile, which was set on the job header row.
      NewProgressReset(sqlimportfile.LinesInFile.Data);
      NewProgressMessage("Uploading records...");

      listLines = new List<string>();
      for(;;)
      {
        strLine = StreamReaderCSV.ReadLine();
        if(strLine == null) break;

        // Cancellation is checked once per line read. Rows already committed in earlier
        // transactions remain in the database.
        if(NewProgressCancel)
        {
          ExtCore_Util.DisplayInformation(context, "Uploading of records cancelled.");
          return DialogResult.Cancel;
        }

        listLines.Add(strLine);

        // Once the list holds intLinesPerUpload (100) or more lines, the list's contents are
        // inserted in a single transaction on sqlconn.
        if(listLines.Count >= intLinesPerUpload)
        {
          SqlResult sqlResult;
          sqlResult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
            () =>
            {
              sqlimportline.ResetModifiedFlags();
              sqlimportline.BeginTran(sqlconn);

              foreach(string strline in listLines)
              {
                // SqlInitialize runs before each line, so every insert starts from fresh row
                // values with only the job id and the line text set.
                sqlimportline.SqlInitialize();
                sqlimportline.ImportJobId.Data = sqlimportfile.ImportJobId.Data;
                sqlimportline.LineText.Text = strline;

                sqlimportline.SqlInsert(sqlconn);
              }

              sqlimportline.CommitTran(sqlconn);
              return SqlResult.OK;
            });
          // A failed batch returns Cancel, and earlier committed batches are left in place.
          if(sqlResult != SqlResult.OK) return DialogResult.Cancel;
        }

        NewProgressStep(intLinesPerUpload);
      }

      // Upload remaining dirty records.

      if(listLines.Count > 0)
      {
        // Runs after end of file whenever the list still holds lines, using the same per-line
        // insert as the loop.
        SqlResult sqlResult;
        sqlResult = ExtDesk_SqlRecovery.Execute(context, this, sqlconn,
          () =>
          {
            sqlimportline.ResetModifiedFlags();
            sqlimportline.BeginTran(sqlconn);

            foreach(string strline in listLines)
            {
              sqlimportline.SqlInitialize();
              sqlimportline.ImportJobId.Data = sqlimportfile.ImportJobId.Data;
              sqlimportline.LineText.Text = strline;

              sqlimportline.SqlInsert(sqlconn);
            }

            sqlimportline.CommitTran(sqlconn);
            return SqlResult.OK;
          });
        if(sqlResult != SqlResult.OK) return DialogResult.Cancel;
      }
      return DialogResult.OK;
    }


    /// <summary>
    /// Each builder must carry a folder name, an attribute name or a value descriptor, checked in
    /// that order; a builder with none of them throws. The resulting AttributeId is written back
    /// onto the builder. Because each lookup and insert works through the shared sqlvoterattribute
    /// object, the IsFolder and AttributeId read after a branch refer to the row found or created
    /// last.
    /// </summary>
    public void ActionProcess_PrepareAttributeBuilders(ExtCore_SqlConn sqlconn)
    {
      string s;

      foreach(TrlCore_AttributeBuilder EntryAttributeBuilder in (ArrayList)sqlvoterimport.arraylistAttributeBuilders)
      {
        if(EntryAttributeBuilder.descstrAttributeFolderName != null)
        {
          // TrimEnd with a null array trims trailing whitespace. The bracket and prefix removal
          // follow, so the lookup uses the cleaned name.
          s = EntryAttributeBuilder.descstrAttributeFolderName.Name.TrimEnd((char[])null);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (original) strAttributeFolderName = {s}");
          s = RemoveBeginEndBrackets(s);
          s = RemoveAttributePrefix(s);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (modified) strAttributeFolderName = {s}");

          // The lookup is by parent id 1 and name, and a null drow means no match. In that case a
          // folder row is inserted, and CreateDataRow follows so the IsFolder check and
          // AttributeId read that come next have a row to refer to.
          sqlvoterattribute.FindRowUsingViewKeys(1, s);
          if(sqlvoterattribute.drow == null)
          {
            sqlvoterattribute.SqlInitialize();
            sqlvoterattribute.AttributeParentId.Data = 1;
            sqlvoterattribute.AttributeName.Assign_Truncate(s);
            sqlvoterattribute.IsFolder.Data = true;
            sqlvoterattribute.SqlInsert(sqlconn);
            sqlvoterattribute.CreateDataRow();
          }

          // If the name belongs to an existing item, a folder with a suffixed name is used
          // instead. For example, "Precinct" becomes "Precinct [Folder]".
          if(sqlvoterattribute.IsFolder.Data == false)
          {
            s = $"{s} [Folder]";

            sqlvoterattribute.FindRowUsingViewKeys(1, s);
            if(sqlvoterattribute.drow == null)
            {
              sqlvoterattribute.SqlInitialize();
              sqlvoterattribute.AttributeParentId.Data = 1;
              sqlvoterattribute.AttributeName.Assign_Truncate(s);
              sqlvoterattribute.IsFolder.Data = true;
              sqlvoterattribute.SqlInsert(sqlconn);
              sqlvoterattribute.CreateDataRow();
            }

            // If even the suffixed name belongs to an item, no folder can be resolved and the
            // method throws.
            if(sqlvoterattribute.IsFolder.Data == false) throw new ExtCore_Exception();
          }


          EntryAttributeBuilder.FolderAttributeID = sqlvoterattribute.AttributeId.Data;
        }
        else if(EntryAttributeBuilder.descstrAttributeName != null)
        {
          // Handled the same way as the folder-name branch, and its result is also stored in
          // FolderAttributeID.
          s = EntryAttributeBuilder.descstrAttributeName.Name.TrimEnd((char[])null);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (original) strAttributeFolderName = {s}");
          s = RemoveBeginEndBrackets(s);
          s = RemoveAttributePrefix(s);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (modified) strAttributeFolderName = {s}");

          sqlvoterattribute.FindRowUsingViewKeys(1, s);
          if(sqlvoterattribute.drow == null)
          {
            sqlvoterattribute.SqlInitialize();
            sqlvoterattribute.AttributeParentId.Data = 1;
            sqlvoterattribute.AttributeName.Assign_Truncate(s);
            sqlvoterattribute.IsFolder.Data = true;
            sqlvoterattribute.SqlInsert(sqlconn);
            sqlvoterattribute.CreateDataRow();
          }

          if(sqlvoterattribute.IsFolder.Data == false)
          {
            s = $"{s} [Folder]";

            sqlvoterattribute.FindRowUsingViewKeys(1, s);
            if(sqlvoterattribute.drow == null)
            {
              sqlvoterattribute.SqlInitialize();
              sqlvoterattribute.AttributeParentId.Data = 1;
              sqlvoterattribute.AttributeName.Assign_Truncate(s);
              sqlvoterattribute.IsFolder.Data = true;
              sqlvoterattribute.SqlInsert(sqlconn);
              sqlvoterattribute.CreateDataRow();
            }

            if(sqlvoterattribute.IsFolder.Data == false) throw new ExtCore_Exception();
          }

          EntryAttributeBuilder.FolderAttributeID = sqlvoterattribute.AttributeId.Data;
        }
        else if(EntryAttributeBuilder.descstrValue != null)
        {
          s = EntryAttributeBuilder.descstrValue.Name.TrimEnd((char[])null);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (original) strAttributeName = {s}");
          s = RemoveBeginEndBrackets(s);
          // Here the prefix is removed only when context.global.Developer is true, unlike the two
          // folder branches.
          if(context.global.Developer) s = RemoveAttributePrefix(s);
          ExtCore_Console.WriteLine(context, $"{ExtCore_Debug.GetSourceLoc()} - (modified) strAttributeName = {s}");

          sqlvoterattribute.FindRowUsingViewKeys(1, s);
          if(sqlvoterattribute.drow == null)
          {
            sqlvoterattribute.SqlInitialize();
            sqlvoterattribute.AttributeParentId.Data = 1;
            sqlvoterattribute.AttributeName.Assign_Truncate(s);
            // Unlike the folder branches, IsFolder is left unset on the new row.
            sqlvoterattribute.SqlInsert(sqlconn);
            sqlvoterattribute.CreateDataRow();
          }

          // When the name conflicts with a folder name, the item is renamed with an " [Item]" suffix.

          if(sqlvoterattribute.IsFolder.Data == true)
          {
            s = $"{s} [Item]";

            sqlvoterattribute.FindRowUsingViewKeys(1, s);
            if(sqlvoterattribute.drow == null)
            {
              sqlvoterattribute.SqlInitialize();
              sqlvoterattribute.AttributeParentId.Data = 1;
              sqlvoterattribute.AttributeName.Assign_Truncate(s);
              sqlvoterattribute.SqlInsert(sqlconn);
              sqlvoterattribute.CreateDataRow();
            }

            // Throws when the suffixed name is also a folder.
            if(sqlvoterattribute.IsFolder.Data == true) throw new ExtCore_Exception();
          }

          // Value builders receive their id in AttributeID, while the other two branches fill
          // FolderAttributeID.
          EntryAttributeBuilder.AttributeID = sqlvoterattribute.AttributeId.Data;
        }
        else throw new ExtCore_Exception();
      }
    }
  }
}
