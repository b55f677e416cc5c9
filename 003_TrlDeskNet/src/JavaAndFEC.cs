/*
 * Checks at startup that a Java runtime can be launched and, on first run, fills the application's
 * FEC folder with components read from the license database. EnsureJavaAndFECToolAreInstalled runs
 * "java -version", reads its standard error, and tests whether that output contains the word
 * "version". When the test fails it tells the user and returns true. When Java answers and the FEC
 * folder is missing, it opens a small progress window and a launcher log, then has a bootstrap
 * object copy the release's FEC deployment tree into that folder. LogMessage writes to both the
 * log file and the window, so textWriter and ctlLog must both be set before it is called.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  /// <summary>
  /// Holds the context used for database lookups, plus the log writer and log control that
  /// LogMessage and the bootstrap's log event share during a first-time copy.
  /// </summary>
  public class JavaAndFEC
  {
		public TrlCore_Context context { get; set; }
        // Text Writer (log file)
        public TextWriter textWriter { get; set; }

        // Control - Log 
        private ExtDesk_RichTextBox ctlLog { get; set; }

    /// <summary>
    /// Only the context is stored here; textWriter and ctlLog stay null until the FEC folder has to
    /// be created.
    /// </summary>
    public JavaAndFEC(TrlCore_Context context)
    {
      this.context = context;
    }

    /// <summary>
    /// Returns true when the caller should not go on, because Java could not be started or its
    /// output lacks "version". Returns false when Java responded, whether or not the FEC folder had
    /// to be prepared. Example: with no java on the path, Start throws Win32Exception. If the user
    /// then declines the download link, strJavaOutput is still empty, so the second message is
    /// shown and true is returned.
    /// </summary>
    public bool EnsureJavaAndFECToolAreInstalled()
		{
       string strMessage;
       bool blnConfirmNoJava = false;
       string strJavaOutput = "";
       Form frmProgressIndicator = null;
       // Get Java Version String - Is it 64 or 32 bit?
       string strJavaVersion;
       // The bitness label only feeds the user messages; it does not change which java is run.
       if (Environment.Is64BitOperatingSystem)
          strJavaVersion = "64-bit"; 
       else
          strJavaVersion = "32-bit";
       // Initialize Process
       Process processJava = new Process();
       processJava.EnableRaisingEvents = false;
       try
       {
          // Setup Process parameters
          processJava.StartInfo.FileName = "java";
          processJava.StartInfo.CreateNoWindow = true;
          processJava.StartInfo.UseShellExecute = false;
          // Get version to command line
          processJava.StartInfo.Arguments = " -version";
          // Redirect Standard Error to stream (Java reports its version there)
          processJava.StartInfo.RedirectStandardError = true;
          // Run process & read output
          processJava.Start();
          // Standard error is read line by line while the process runs, and each line gets a CRLF
          // so the text can be shown in a message box.
          while (!processJava.HasExited)
          {
             strJavaOutput = strJavaOutput + processJava.StandardError.ReadLine() + "\r\n";
          }
          // Waiting here makes sure the process has fully ended before its output is tested.
          processJava.WaitForExit();
       }
       catch (System.ComponentModel.Win32Exception)
       {
          // A Win32Exception from Start means no executable named java could be found or launched.
          blnConfirmNoJava = true;
       }
       if (blnConfirmNoJava)
       {
          strMessage = "Installation of the \"Java Runtime\" is required to continue.\nYou can download the latest " + strJavaVersion + " version from java.com.\n\n  \n\nLink to download page?";
          if (MessageBox.Show(strMessage, "Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
          {
             Process.Start("https://www.java.com/en/download/");

             // Returning here skips the output check, so the user sees only the download prompt.
             return true;

          }
       }

       // Any output containing "version" counts as a working runtime; the actual version number is
       // not compared.
       if (strJavaOutput.IndexOf("version") == -1)
       {
          MessageBox.Show("A valid installation of the \"Java Runtime\" is required to continue.\nYou can download the lastest " + strJavaVersion + " version from java.com \nJava output:\n" + strJavaOutput, "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
          return true;
       }
       else
       {

          // The FEC folder sits beside the executable. Its existence alone decides whether
          // components are prepared, so an existing folder is never refilled.
          string strFECPath = System.Windows.Forms.Application.StartupPath + @"\FEC";

          if (!Directory.Exists(strFECPath ))
          {
             frmProgressIndicator = new Form();
             frmProgressIndicator.Text = "Preparing FEC components for first-time use ...\n";
             frmProgressIndicator.StartPosition = FormStartPosition.CenterScreen;
             frmProgressIndicator.Size = new Size(600, 300);
             ctlLog = new ExtDesk_RichTextBox(context);
             ctlLog.Dock = DockStyle.Fill;
             frmProgressIndicator.Controls.Add(ctlLog);
             frmProgressIndicator.Show();
             // DoEvents lets the new window paint before the long database work blocks the UI
             // thread.
             Application.DoEvents();

             // Create Launcher Log
             string strHomePath = @"C:\Users\" + Environment.UserName + @"\AppData\Local";
             string strTrailBlazerPath = strHomePath + @"\TrailBlazer";
             string strLogPath = strTrailBlazerPath + @"\Launcher Logs";
             // The timestamp down to fractions of a second gives each run its own log file.
             // CreateText needs the Launcher Logs folder to exist already.
             textWriter = File.CreateText(strLogPath + @"\Launcher_" + DateTime.Now.ToString("yyyyMMdd_HHmmssffff") + ".log");
             // Write message
             LogMessage("Preparing FEC componenets for first-time use ...");
             try
             {
                // Bootstrap
                TrlCore_Bootstrap bootstrap = new TrlCore_Bootstrap(context);
                // Log message
                bootstrap.LogMessage += LogMessage;


                // Get Release ID if needed
                if (context.@global.ApplReleaseId == 0)
                {
                   // When no release ID is cached in the global context, it is looked up by
                   // product ID and the formatted version number. The result is stored so later
                   // calls skip this query.
                   TrlCore_SqlTable_ProductRelease releases = new TrlCore_SqlTable_ProductRelease(context, context.@global.sqldatabaseLicense);
                   releases.SelectColumn(releases.ReleaseId);
                   releases.AltWhere(releases.ProductId, "=", context.@global.ApplProductId);
                   releases.AltWhereAnd(releases.ReleaseName, "=", context.@global.ApplVersionNumber_Format_0_0_0000_000);
                   releases.SqlRead(context.@global.sqldatabaseLicense.sqlconnPrimary);
                   context.@global.ApplReleaseId = releases.ReleaseId.Data;
                }

                // Get FEC Deployment in license!
                TrlCore_SqlTable_DeployItem deployitem = new TrlCore_SqlTable_DeployItem(context, context.@global.sqldatabaseLicense);
                deployitem.SelectColumn(deployitem.DeployItemId);
                deployitem.SelectColumn(deployitem.IsFolder);
                deployitem.SelectColumn(deployitem.ParentId);
                deployitem.SelectColumn(deployitem.Name);
                deployitem.SelectColumn(deployitem.DeployContentId);
                // Finds the top-level item (no parent) named FEC for this release; its ID becomes
                // the parent filter for the next query.
                deployitem.AltWhere(deployitem.ReleaseId, "=", context.@global.ApplReleaseId);
                deployitem.WhereAndNull(deployitem.ParentId);
                deployitem.AltWhereAnd(deployitem.Name, "=", @"FEC");
                deployitem.SqlRead(context.@global.sqldatabaseLicense.sqlconnPrimary);
                int nDeployItemRootfolderId = deployitem.DeployItemId.Data;

                // Load the root deployment folder records
                deployitem.SqlClear();
                // The same table object is cleared and reused to load every direct child of the
                // FEC root, ordered by ID, so the copy walks them in a stable order.
                deployitem.AltWhere(deployitem.ParentId, "=", nDeployItemRootfolderId);
                deployitem.SetOrder(deployitem.DeployItemId);

                deployitem.SqlLoad(context.@global.sqldatabaseLicense.sqlconnPrimary);

                // Copy FEC components
                bootstrap.CopyAllFromLicense(context.@global.sqldatabaseLicense.sqlconnPrimary, deployitem, new DirectoryInfo(strFECPath), false, true);
                // Reached only if the copy did not throw.
                LogMessage("FEC components preparation completed");

             }
             finally
             {
                 // Cleanup runs even when a query or the copy throws; the exception then reaches
                 // the caller after the window closes.
                 textWriter.Close();
                
                // The five-second pause keeps the progress window on screen long enough for the
                // final messages to be read.
                System.Threading.Thread.Sleep(5000);

                frmProgressIndicator.Close();
             }

       }
       // False tells the caller that Java answered and the FEC folder either existed or was just
       // prepared.
       return false;
    }
 }

    /// <summary>
    /// Recursively copies a directory tree, overwriting existing files, and logs only directory
    /// creation to the given control. It works from its arguments alone, not from the class fields.
    /// </summary>
    public void CopyAll(DirectoryInfo source, DirectoryInfo target, ExtDesk_RichTextBox ctlLog)
    {
       ctlLog.AppendText("Creating directory \"" + target.FullName + "\" ...\n");
       // DoEvents calls between steps keep the window responsive during long copies.
       Application.DoEvents();
       Directory.CreateDirectory(target.FullName);

       // Copy each file into the new directory.
       foreach (FileInfo fi in source.GetFiles())
       {
          string strTargetFilePath = Path.Combine(target.FullName, fi.Name);
          Application.DoEvents();
          fi.CopyTo(strTargetFilePath, true);
       }

       // Copy each subdirectory using recursion.
       foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
       {
          // CreateSubdirectory returns the new target child, which the recursive call then fills.
          DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
          CopyAll(diSourceSubDir, nextTargetSubDir, ctlLog);
       }

    }

   /// <summary>
   /// Each message goes to the log file first, then to the window.
   /// </summary>
   public void LogMessage(string strMessage)
   {
       textWriter.WriteLine(strMessage);
       ctlLog.AppendText(strMessage + "\n");
   }

  }

}
