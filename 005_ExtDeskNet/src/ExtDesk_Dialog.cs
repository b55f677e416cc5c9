/*
 * Static helpers that show an OpenFileDialog filtered to one file type and return the chosen path,
 * or null when the user does not confirm. The Access, CSV and DBF variants accept a starting
 * folder, where an empty string keeps the dialog's default. The DBF variant returns the folder
 * that holds the chosen .dbf file. The restore variant starts in a fixed SQL Server backup folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_Dialog : object
   {
      public static string GetPath_Access()
      {
         return GetPath_Access("");
      }

      public static string GetPath_Access(string str)
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         if (str != "")
         {
            openFileDialog.InitialDirectory = str;
         }
         openFileDialog.Filter = "Microsoft Access Databases (*.mdb)|*.mdb|All files (*.*)|*.*";
         openFileDialog.FilterIndex = 0;
         // The process's current directory is put back after the dialog closes, so browsing does
         // not change relative-path resolution elsewhere.
         openFileDialog.RestoreDirectory = true;
         if (openFileDialog.ShowDialog() != DialogResult.OK) return null;

         return openFileDialog.FileName;
      }

      public static string GetPath_CSV(string str)
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         if (str != "")
         {
            openFileDialog.InitialDirectory = str;
         }
         openFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
         openFileDialog.FilterIndex = 0;
         openFileDialog.RestoreDirectory = true;

         // *** initial folder might not exist, so try again using empty folder (default)
         try
         {
            if (openFileDialog.ShowDialog() != DialogResult.OK) return null;
         }
         catch (Exception)
         {
            // Retries once with the default folder; a second failure propagates to the caller.
            openFileDialog.InitialDirectory = "";
            if (openFileDialog.ShowDialog() != DialogResult.OK) return null;
         }

         return openFileDialog.FileName;
      }

      public static string GetPath_DBF()
      {
         return GetPath_DBF("");
      }

      public static string GetPath_DBF(string str)
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         if (str != "")
         {
            openFileDialog.InitialDirectory = str;
         }
         openFileDialog.Filter = "DBF database (select any one file) (*.dbf)|*.dbf|All files (*.*)|*.*";
         openFileDialog.FilterIndex = 0;
         openFileDialog.RestoreDirectory = true;

         // Reopens the dialog after each non-.dbf pick, until a .dbf file is chosen or the user
         // cancels.
         for (; ; )
         {
            if (openFileDialog.ShowDialog() != DialogResult.OK) return null;
            if (Path.GetExtension(openFileDialog.FileName).ToLower().ToLower() != ".dbf")
               MessageBox.Show("Please select a file with the .dbf extension.  From this file, the directory for the full .dbf database will be derived.");
            else
            {
               break;
            }
         }

         // Returns the folder, not the file, since the chosen file only identifies the database's
         // directory.
         return System.IO.Path.GetDirectoryName(openFileDialog.FileName);
      }

      public static string GetPath_Restore()
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         openFileDialog.InitialDirectory = "c:\\Program Files\\Microsoft SQL Server\\MSSQL\\BACKUP";
         openFileDialog.Filter = "Microsoft SQL Databases (*.mdf)|*.mdf|All files (*.*)|*.*";
         openFileDialog.FilterIndex = 0;
         openFileDialog.RestoreDirectory = true;
         if (openFileDialog.FileName == null)
         {
            MessageBox.Show("Please select a Contoso backup to restore");
            return null;
         }

         // Only Cancel returns null here; any other result falls through and returns the file
         // name.
         if (openFileDialog.ShowDialog() == DialogResult.Cancel) return null;

         return openFileDialog.FileName;
      }
   }
}
