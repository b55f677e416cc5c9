/*
 * Copies a versioned web DLL into the web-services bin folder of every included database. It first
 * asks for confirmation and checks that the fixed source folder exists. It then makes sure the
 * name, version and, with the backup function on, type columns are selected between
 * EnsureDataPresentOpen and EnsureDataPresentClose before any row is read. Inside ProgressOpen and
 * ProgressClose it deletes each target file and copies the source over it. It keeps separate
 * counts of databases attempted and copies that succeeded.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.IO;

namespace TrlDeskNet
  {
  public partial class TrlDesk_Compact_RefreshWebDLL : TrlDesk_Panel_Process
    {
    public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
    public ExtDesk_TextBox ctlPrescribedWebDLLVersion;

    //-------
    //-------
    public TrlDesk_Compact_RefreshWebDLL(TrlCore_Context context,Control controlOwner) : base(context,controlOwner)
      {
      WindowId = 51945;
      WindowPreferenceVersion = 1;
      }

    //-------
    //-------
    public override DialogResult ActionProcess(object sender,EventArgs eventargs)
      {
      // Counts rows that reach the copy step, whether or not the copy worked.
      int n = 0;
      // Counts successful copies only, so n minus ns is the number of failed copies.
      int ns = 0;

      DialogResult dialogresult;
      dialogresult = ExtDesk_MessageBox.VerifyIntent(this,"Web DLLs will be refreshed for all checked databases in list.  Do you wish to proceed?");
      // Only a Cancel answer stops the run; any other result goes on.
      if (dialogresult == DialogResult.Cancel)
        return DialogResult.Cancel;

      if (!Directory.Exists(@"E:\inetpub\TrailBlazerDLL"))
        {
        ExtDesk_Util.DisplayError("Directory \"E:\\inetpub\\TrailBlazerDLL\" not found.  You are probably on the the sandbox VM rather than the IIS VM.");
        return DialogResult.Cancel;
        }

      // The columns must be selected inside this open/close pair, before ProgressOpen and the row
      // loop read them.
      sqlmetadatabase.EnsureDataPresentOpen();

      sqlmetadatabase.EnsureSelected(sqlmetadatabase.DatabaseName);
      // The type column is needed only when the backup-function filter below will read it.
      if (Include.BackupFunction)
        sqlmetadatabase.EnsureSelected(sqlmetadatabase.DatabaseTypeId);
      sqlmetadatabase.EnsureSelected(sqlmetadatabase.WebPrescribedDLLVersion);
      sqlmetadatabase.EnsureDataPresentClose();

      ProgressOpen(sqlmetadatabase.dtable.Rows.Count);
      try
        {
        for (int i = 0; i < sqlmetadatabase.dtable.Rows.Count; i++)
          {
          // A non-zero result skips the row before ProgressStep, so the bar does not advance for
          // it.
          int nn = sqlmetadatabase.GetData(i);
          if (nn != 0)
            continue;

          ProgressStep();
          // A cancel breaks the loop instead of returning, so the summary still shows with the
          // counts so far.
          if (ProgressCancel)
            break;

          if (!sqlmetadatabase.Include.Data)
            continue;

          if (Include.BackupFunction && sqlmetadatabase.DatabaseTypeId.Data != 1)
            continue;

          // For example, version "5" gives source file web.alrolor.dll.5 under that folder.
          string source = @"E:\inetpub\TrailBlazerDLL\web.alrolor.dll." + sqlmetadatabase.WebPrescribedDLLVersion.Text;
          // The root path is joined directly to the name, so it must end with a separator.
          // Example: root "D:\ws\" and name "Alpha" give "D:\ws\Alpha\bin\web.alrolor.dll".
          string target = context.global.WebServicesRootPath + sqlmetadatabase.DatabaseName.Text + @"\bin\web.alrolor.dll";

          try
            {
            try
              {
              // A failed delete shows an error but does not stop the copy, which overwrites
              // anyway.
              File.Delete(target);
              }
            catch (Exception ex)
              {
              ExtDesk_Util.DisplayError(ExtCore_Debug.GetSourceLoc() + "\n" + ex.GetMessage());
              }
             
            // Any exception from the copy is swallowed, leaving ns unchanged while n still counts
            // the row.
            File.Copy(source,target,true);
            ns++;
            }
          catch (Exception)
            {
            }
            
          n++;
          }
        }
      finally
        {
        // Runs on break, on normal end and on exceptions, so the progress display always closes.
        ProgressClose();
        }
        
      MessageBox.Show("Refresh complete -- " + n + " databases processed, successfuly refreshed " + ns + " DLLs");
      return DialogResult.OK;
      }

    //-------
    //-------
    protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
      {
      Text = "Refresh Web DLLs";

      layout.OpenColumn(160);
      layout.CloseColumn();
      }
    }
  }
