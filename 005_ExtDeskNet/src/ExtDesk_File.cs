/*
 * Copies a user-chosen text file to a new file beside it. The first line is copied as is, and
 * every later line goes to ExtCore_File.Process_AdHoc_WeltaTra_QuotesWithinField, which writes
 * records and counts written and skipped ones. A modeless progress form advances one step per 1024
 * characters read and is checked for cancel before each line. On finish or cancel the counts are
 * shown through ExtCore_Util.DisplayResult.
 */
namespace ExtDeskNet
{
    using System;
    using System.Windows.Forms;

    public static class ExtDesk_File
    {
        public static void Process_AdHoc(ExtCore.ExtCore_Context context)
        {
            int intLinesRead = 0;
            int intRecordsSkipped = 0;
            int intRecordsWritten = 0;
            int intRecKB = 0;
            string strFieldString = null;
            string strInputLine;
            string strInputPath;
            string strOutputPath;
            System.IO.StreamReader streamInput;
            System.IO.TextWriter streamOutput;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
   		    // Cancelling the file dialog ends the method with no output.
   		    if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            System.IO.FileInfo systemfileinfoInput = new System.IO.FileInfo(openFileDialog.FileName);
            streamInput = systemfileinfoInput.OpenText();
		    try
            {
                strInputPath = systemfileinfoInput.FullName;
                // Extension keeps its leading dot and ChangeExtension adds another, so data.csv
                // becomes data._Output..csv in the same folder.
                strOutputPath = System.IO.Path.ChangeExtension(strInputPath, "_Output." + systemfileinfoInput.Extension);
                System.IO.FileInfo systemfileinfoOutput = new System.IO.FileInfo(strOutputPath);

                try
                {
                    // If the output can't be created the error is shown and the method returns;
                    // the outer finally still closes the input.
                    streamOutput = systemfileinfoOutput.CreateText();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to open output file \"" + strOutputPath + "\" - error = \n" + ex);
                    return;
                }

                ExtDesk_Compact_Progress frmProgress = new ExtDesk_Compact_Progress(context, null, 0);
                frmProgress.LaunchAsModelessDialog();
                try
                {
                    intLinesRead = 0;
                    // The progress total is the input size in whole KB, so a file under 1024 bytes
                    // gives a total of zero.
                    frmProgress.ResetOverall((int)(systemfileinfoInput.Length / 1024));

                    while (true)
                    {
                        if (frmProgress.Cancel)
                        {
                            ExtCore.ExtCore_Util.DisplayResult(context, "Operation cancelled before completion -- File \"" + strOutputPath + "\" created with " + intRecordsWritten +
                                " records.  " + intRecordsSkipped + " records were skipped.");
                            return;
                        }

                        strInputLine = streamInput.ReadLine();
                        if (strInputLine == null)
                        {
                            break;
                        }
                        intLinesRead++;

                        // Counts characters rather than bytes, plus two per line. Whole 1024
                        // blocks become steps and the remainder carries over, so a 1500-character
                        // line steps once and leaves 478.
                        intRecKB += strInputLine.Length + 2;   // + for CR + LF
                        while (intRecKB >= 1024)
                        {
                            frmProgress.Step(1);
                            intRecKB -= 1024;
                        }

                        if (intLinesRead == 1)   // first line is header line
                        {
                            streamOutput.WriteLine(strInputLine);
                            intRecordsWritten++;
                        }
                        else
                        {
                            // strFieldString is passed by ref, so it can hold a pending record
                            // between calls; the helper updates both counters.
                            ExtCore.ExtCore_File.Process_AdHoc_WeltaTra_QuotesWithinField(context, strInputLine, ref strFieldString, streamOutput,
                                ref intRecordsWritten, ref intRecordsSkipped);
                        }
                    }
                    // Flushes a record still pending after the last line; the cancel path returns
                    // before this point, so a pending record is not written then.
                    if (strFieldString != null)
                    {
                        streamOutput.WriteLine(strFieldString);
                        intRecordsWritten++;
                    }
                }
                finally
                {
                    // Runs on normal end, cancel and exceptions alike, closing the progress form
                    // and output before the outer finally closes the input.
                    frmProgress.formContainer.Close();
                    streamOutput.Close();
                }
            }
            finally
            {
                streamInput.Close();
            }
            
            ExtCore.ExtCore_Util.DisplayResult(context, "File \"" + strOutputPath + "\" created with " + intRecordsWritten +
                " records.  " + intRecordsSkipped + " records were skipped.");
        }
    }
}
