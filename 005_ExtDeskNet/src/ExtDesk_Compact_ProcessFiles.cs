/*
 * Sorts outgoing mail files by their content. Every file in a fixed pickup folder is counted, the
 * user confirms the count, then each file is scanned line by line for two marker strings. A file
 * containing either marker is moved into the matching queue folder, and files with neither stay
 * where they are. The progress bar steps once per file, and DoEvents keeps the window responsive.
 * Open, read and move failures are swallowed, leaving that file unmoved.
 */
using ExtCore;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ExtDeskNet
{
   public class ExtDesk_Compact_ProcessFiles : ExtDesk_Panel_Process
   {
      private ExtDesk_RichTextBox ctlMessage;




      public ExtDesk_Compact_ProcessFiles(ExtCore.ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
         WindowId = 51936;
         WindowPreferenceVersion = 1;
      }

      public override DialogResult ActionProcess(Object sender, EventArgs eventargs)
      {
         int intCount = 0;

         String Indir = @"C:\inetpub\mailroot\pickup";

         FileInfo[] Files = null;

         DirectoryInfo diInput = new DirectoryInfo(Indir);
         Files = diInput.GetFiles("*");


         // Cancelling here returns before any file is opened or moved.
         if (ExtDesk_MessageBox.VerifyIntent(this, "This routine will process " + Files.Length.ToString() + " files.  Do you wish to proceed?") != DialogResult.OK)
         {
            return DialogResult.Cancel;
         }


         // One PerformStep per file follows, so the maximum equals the file count.
         ProgressBar_Overall.Maximum = Files.Length;

         foreach (FileInfo FileInfo in Files)
         {

            ProcessFile(FileInfo);

            intCount++;
            ProgressBar_Overall.PerformStep();

            // Lets the UI repaint and handle input between files.
            ExtCore_Application.DoEvents(context);
         }

        // intCount counts files visited, including those left unmoved.
        ExtCore_Util.DisplayResult(context, this , "Operation complete -- " + intCount.ToString() + " files processed.");

         return DialogResult.OK;
      }




      //..................................................................................
      // Launch

      public static void Launch(Object sender, EventArgs evArgs)
      {
         // The context comes from the sender, and the form has no owner control.
         ExtDesk_Compact_ProcessFiles form = new ExtDesk_Compact_ProcessFiles(sender.GetContext(), null);

         form.LaunchAsModalDialog();
         form.FreeResources();
      }

      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
         base.Text = "Process Files";

         layout.OpenSection();
         layout.OpenColumn();
         ctlMessage = layout.CreateRichTextBox(300, 50, true);
         layout.CloseColumn();
         layout.CloseSection();
         ctlMessage.ReadOnly = true;
         ctlMessage.Text = "This function will move e-mails created by the Dana Whitfield and Carl Ostrander campaigns to seperate Queue folders.  Press OK to proceed.";

         IncludeProgressBar = true;
         ProgressBarWidth = 420;
      }

      //..................................................................................
      //  ProcessFile

      public void ProcessFile(FileInfo fileinfo)
      {
         String Str, NewStr;
         StreamReader streamreader;


         try
         {
            streamreader = fileinfo.OpenText();
         }
         catch (Exception)
         {
            // A file that cannot be opened is skipped silently.
            return;
         }

         try
         {
            while ((Str = streamreader.ReadLine()) != null)
            {
               // Lowercasing makes the marker match case-insensitive.
               Str = Str.ToLower();

               if (Str.IndexOf("danawhitfield") !=  -1)
               {
                  // The reader is closed before MoveTo, since an open reader keeps the file in
                  // use.
                  streamreader.Close();
                  NewStr = @"C:\inetpub\mailroot\pickup_danawhitfield\" + fileinfo.Name;

                  try
                  {
                     // A failed move is ignored, and the file stays in the pickup folder.
                     fileinfo.MoveTo(NewStr);
                  }
                  catch(Exception)
                  {
                  }

                  // The first marker found decides the folder. Because this test runs first on
                  // each line, a line containing both markers goes here.
                  return;
               }

               if (Str.IndexOf("ostranderforcongress") != -1)
               {
                  streamreader.Close();

                  NewStr = @"C:\inetpub\mailroot\pickup_carlostrander\" + fileinfo.Name;

                  try
                  {
                     fileinfo.MoveTo(NewStr);
                  }
                  catch (Exception)
                  {
                  }

                  return;
               }
            }

            // Reached when no line matched, so the file is left in place.
            streamreader.Close();
         }
         catch (Exception)
         {
            // On a read error the file is closed and left unmoved.
            streamreader.Close();
            return;
         }
      }
   }
}
