/*
 * Shared static helpers for the desktop layer. The DisplayError overloads show error message boxes
 * and choose the owner window from the argument's type, and the SQL and empty-list helpers build
 * their text and route it through these overloads. Three file utilities use the (object sender,
 * EventArgs) signature so they can be attached as event handlers. Each gets its context from the
 * sender, asks for a file with OpenFileDialog, asks more questions in message boxes, and streams
 * lines to new text files. The remaining helpers round a ratio and can write it to a textbox, or
 * check the machine name and return 0 to allow or 1 to refuse.
 */
using ExtCore;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace ExtDeskNet {

    // ── class ExtDesk_Util ─────────────────────────────────────────────────────────────
    public class ExtDesk_Util {
        // ── method DisplayEmptyListError ───────────────────────────────────────────────
        public static void DisplayEmptyListError(object objContext) {
            // The two halves are joined with a double space after the first sentence, and the text
            // is shown as a single error.
            string strMessage = "This operation applies to records in current list, but the list is empty.  ";
            strMessage = strMessage + "First select the records to which you want this operation to apply.";
            // objContext has static type object, so this binds to the object overload, which
            // decides at run time whether an owner window can be used.
            DisplayError(objContext, strMessage);
        }


        // ── method DisplayError ────────────────────────────────────────────────────────
        public static void DisplayError(string strMessage) {
            // This overload has no owner window, so the box is not parented to any form.
            MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }

        public static void DisplayError(ExtDesk_Panel panelOwner, string strMessage) {
            // The panel's formContainer is used as the owner, so the box is parented to the form
            // that hosts the panel.
            MessageBox.Show(panelOwner.formContainer, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }

        public static void DisplayError(Control controlOwner, string strMessage) {
            // The owner is the control's top-level form rather than the control itself.
            MessageBox.Show(controlOwner.TopLevelControl, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }

        public static void DisplayError(object objOwner, string strMessage) {
            // If owner is an ExtDeskNet control then use the control overload, otherwise
            // use no owner (because TopLevelControl is non-null for the no-owner overload
            // but it provides invalid results if the owner is a TrailBlazer context object,
            // which we need to support)
            if (objOwner is ExtDesk_Control) {
                // The cast is needed so the call binds to the Control overload; passing objOwner
                // unchanged would call this object overload again.
                DisplayError((Control)objOwner, strMessage);
                return; }
            MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }


        // ── method DisplayOurSQLError ──────────────────────────────────────────────────
        public static void DisplayOurSQLError(object objContext, ExtCore.ExtCore_OurSqlException oursqlexception, string strMessage) {
            // The server text is appended to the caller's message, so "Save failed" becomes "Save
            // failed - SQL Server error = " followed by whatever GetMessage returns.
            strMessage = strMessage + " - SQL Server error = " + oursqlexception.GetMessage();
            DisplayError(objContext, strMessage);
        }


        // ── method DisplaySQLError ─────────────────────────────────────────────────────
        public static void DisplaySQLError(object objContext, SqlException sqlexception, string strMessage) {
            // This builds the same text as DisplayOurSQLError, but takes a SqlClient exception.
            strMessage = strMessage + " - SQL Server error = " + sqlexception.GetMessage();
            DisplayError(objContext, strMessage);
        }

        #region ConvertToComma
        /// <summary>
        /// Copies a chosen text file line by line into a file beside it, with every ASCII 28
        /// separator replaced by a comma.
        /// </summary>
        public static void FileconvertASCII28toComma(object sender, EventArgs eventargs)
        {
            ExtCore.ExtCore_Context context = sender.GetContext();

            string input = null;
            StreamReader reader = null;
            TextWriter tw = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            FileInfo f = new FileInfo(openFileDialog.FileName);
            // The source is opened for reading before the confirmation prompt, so it is already
            // open when the user answers.
            reader = f.OpenText();

            // Only Cancel stops the conversion; both Yes and No go on to write the output.
            if (MessageBox.Show("Do you wish to convert an ASCII 28 .fec file to .csv?", "Notice",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                return;

            // String.Replace changes every ".fec" in the full path, not just the extension; if the
            // name contains no ".fec", the target path is the same as the source path.
            FileInfo f2 = new FileInfo(openFileDialog.FileName.Replace(".fec", ".csv"));

            try
            {
                tw = f2.CreateText();
            }
            catch (Exception)
            {
                // If the target file cannot be created, the user sees a retry message and nothing
                // is written.
                ExtCore_Util.DisplayError(context, "File Error - Retry");
                return;
            }
            while (true)
            {
                input = reader.ReadLine();
                if (input == null)
                    break;

                // Each character 28 on the line becomes a comma; lines without one are copied
                // unchanged.
                input = input.Replace("\x001c", ",");
                tw.WriteLine(input);
            }
            // Closing the writer flushes the buffered output to disk.
            tw.Close();
        }
        #endregion ConvertToComma


        // ── method GetPercent_TextBox ──────────────────────────────────────────────────
        // Calculate the percent and (if a textbox is sent) output the percent in the viewer
        public static decimal GetPercent_TextBox(ExtCore_Context context, decimal decNumerator, decimal decDenominator, int intDecPos, ExtDesk_TextBox textbox) {
            // A zero denominator yields 0 instead of throwing DivideByZeroException.
            decimal decpercent = 0;
            if (decDenominator != 0)
                decpercent = (decNumerator/decDenominator) * 100;
            // decimal.Round uses banker's rounding, so 1/3 with 2 places gives 33.33, and 12.5
            // with 0 places gives 12, not 13. A negative intDecPos throws
            // ArgumentOutOfRangeException.
            decpercent = decimal.Round(decpercent, intDecPos);
            // The rounded value is returned whether or not a textbox is given; the textbox only
            // receives its formatted text.
            if (textbox != null)
                textbox.Text = ExtCore_Decimal.GetFormatted(context, decpercent, intDecPos);
            return decpercent;
        }


        // ── method GetQuotient_TextBox ─────────────────────────────────────────────────
        // Calculate the quotient and (if a textbox is sent) output the quotient in the viewer
        public static decimal GetQuotient_TextBox(ExtCore_Context context, decimal decNumerator, decimal decDenominator, int intDecPos, ExtDesk_TextBox textbox) {
            // As in GetPercent_TextBox, a zero denominator returns 0, but this quotient is not
            // scaled by 100.
            decimal decQuotient = 0;
            if (decDenominator != 0)
                decQuotient = (decNumerator/decDenominator);
            // For example, 10/4 with 0 places is 2.5, which rounds to even and gives 2.
            decQuotient = decimal.Round(decQuotient, intDecPos);
            if (textbox != null)
                textbox.Text = ExtCore_Decimal.GetFormatted(context, decQuotient, intDecPos);
            return decQuotient;
        }


        #region FileSplit
        /// <summary>
        /// Splits a chosen text file into numbered files of a chosen row count, optionally
        /// repeating the header line and adding a timestamp to the names.
        /// </summary>
        public static void SplitFile(object sender, EventArgs eventargs) {

            ExtCore.ExtCore_Context context = sender.GetContext();

            bool skipheader = false;
            ExtDesk_Compact_NumberofRecordsQuestion dialog = null;
            int intRows = 0;
            int intfilenumber = 1;
            // This is the default rows per file, used when the user answers No to the first
            // prompt.
            int iFileSplit = 100000;
            StreamReader streader;
            TextWriter tw;
            FileInfo f;
            DateTime dttimenow;
            string input = null;
            string header = null;


            string strTimeStamp = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            DialogResult message;

            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            FileInfo f5 = new FileInfo(openFileDialog.FileName);
            streader = f5.OpenText();

            message = MessageBox.Show("Do you wish to change the split default? - currently set to " + iFileSplit.ToString() + ".", "Notice #1 of 3",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            if (message == DialogResult.Cancel)
                return;

            if (message == DialogResult.Yes)
            {
                dialog = new ExtDesk_Compact_NumberofRecordsQuestion(context, null, "Split File at how many records?", "How many records to put in each file?");
                // The dialog is modal, so its result and data can be read once this call returns.
                dialog.LaunchAsModalDialog();

                try
                {
                    // Stop here if the dialog was cancelled or closed with the X in the upper right corner
                    if (dialog.DialogResult == DialogResult.Cancel)
                        return;

                    // The entered value replaces the default. A value of 0 would make the modulo
                    // test below throw DivideByZeroException.
                    iFileSplit = (int)dialog.ctlskip.Data;
                }
                finally
                {
                    // The finally block frees the dialog's resources on every exit, including the
                    // early return on Cancel.
                    dialog.FreeResources();
                }
            }


            message = MessageBox.Show("Do you wish to have the header line " +
                                      "inserted into the second and successive split files? ", "Notice #2 of 3",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // Despite its name, skipheader set to true means the header is written into each new
            // file after the first.
            if (message == DialogResult.Yes)
                skipheader = true;
            else
                skipheader = false;

            message = MessageBox.Show("Do you wish to include the beginning date & time in the split filenames? \n" +
                                      "Doing so will prevent your split files from being overwritten by a different process or overwriting a different process' files.",
                                          "Notice #3 of 3",
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (message == DialogResult.Yes)
            {
                dttimenow = DateTime.Now;
                // The hh specifier gives the 12-hour clock hour, and the leading underscore
                // separates the stamp from "split".
                strTimeStamp = dttimenow.ToString("_yyyyMMdd_hhmmss");
            }

            else
                strTimeStamp = "";

            f = new FileInfo(@"c:\Temp\SplitFolder\split" + strTimeStamp + "_1.txt");
            try
            {
                tw = f.CreateText();
            }
            catch (Exception ex)
            {
                ExtCore_Util.DisplayError(context, "File Error - Retry\n" + ex);
                return;
            }
            while (true)
            {
                input = streader.ReadLine();
                // Only the first line read is kept as the header; it is still written to the first
                // file as ordinary data.
                if (intRows == 0)
                    header = input;
                if (input == null)
                    break;

                intRows = intRows + 1;
                // The switch happens before the current line is written. With 3 rows per file,
                // rows 1 and 2 go to file 1 and row 3 starts file 2, so file 1 gets one row fewer
                // than the later files.
                if (intRows % iFileSplit == 0)
                {
                    tw.Close();
                    intfilenumber = intfilenumber + 1;

                    f = new FileInfo(@"c:\Temp\SplitFolder\split" + strTimeStamp + "_" + intfilenumber.ToString() + ".txt");
                    try
                    {
                        tw = f.CreateText();
                    }
                    catch (Exception)
                    {
                        ExtCore_Util.DisplayError(context, "File Error - Retry");
                        return;
                    }
                    // At this point intfilenumber is always at least 2, so the header is written
                    // only when skipheader is true.
                    if (intfilenumber == 1 || (intfilenumber > 1 & skipheader))
                        tw.WriteLine(header);
                }
                tw.WriteLine(input);
            }
            tw.Close();
            // The reported count is the number of files created, including the first.
            ExtCore_Util.DisplayInformation(context, "File was split into " + intfilenumber.ToString() + " files.");
        }
        #endregion SpitFile


        #region Split File into 2 - 1 with Good Data and the other with the mismatch data
        /// <summary>
        /// Copies the header line into two output files, then sends each later line to the good
        /// file if its field count matches the header's and to the bad file if it does not.
        /// </summary>
        public static void SplitToTwofiles(object sender, EventArgs eventargs)
        {
            ExtCore.ExtCore_Context context = sender.GetContext();

            int rowindex = 0;
            int headerrows = 0;

            StreamReader r5;
            TextWriter tw;
            TextWriter tw2;
            FileInfo f;
            string input = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            FileInfo f5 = new FileInfo(openFileDialog.FileName);
            r5 = f5.OpenText();

            f = new FileInfo(@"D:\Temp\SplitGoodBadFolder\GoodFile.txt");
            FileInfo f2 = new FileInfo(@"D:\Temp\SplitGoodBadFolder\BadFile.txt");
            try
            {
                tw = f.CreateText();
                tw2 = f2.CreateText();
            }
            catch (Exception)
            {
                ExtCore_Util.DisplayError(context, "File Error - Retry");
                return;
            }
            while (true)
            {
                input = r5.ReadLine();

                if (rowindex == 0)
                {
                    // The header's comma-separated count becomes the reference that every later
                    // row is compared with.
                    headerrows = ExtCore_Util.SplitToTwofiles_ParseDelimited(context, input, ',');
                    tw.WriteLine(input);
                    tw2.WriteLine(input);
                    rowindex = rowindex + 1;
                    // The header pass skips the null check and the counting below, so rowindex is
                    // 1 when the first data row is read.
                    continue;
                }
                if (input == null)
                    break;

                rowindex = rowindex + 1;
                // A progress line is written to the console every 100 rows so long runs show
                // activity.
                if (rowindex % 100 == 0)
                    System.Console.WriteLine("Row:" + rowindex.ToString());

                // A row goes to the good file only when its count equals the header's exactly; a
                // row with more or fewer fields goes to the bad file.
                if (ExtCore_Util.SplitToTwofiles_ParseDelimited(context, input, ',') == headerrows)
                    tw.WriteLine(input);
                else
                    tw2.WriteLine(input);
            }
            tw.Close();
            tw2.Close();
            // The message names only the good file, although the bad file is written to the same
            // folder.
            ExtCore_Util.DisplayResult(context, "Good and Bad Files Created" + "\nD:\\Temp\\SplitGoodBadFolder\\GoodFile.txt");
        }
        #endregion Split File into 2


        // ── method VerifyRunningOnIISxxServer ──────────────────────────────────────────
        public static int VerifyRunningOnIISxxServer(Control controlOwner) {
            // This check is case-sensitive, unlike the two staging checks, which upper-case the
            // name first.
            string strComputerName = Environment.MachineName;                               // This has the actual server name
            if (strComputerName.StartsWith("IIS"))
                return 0;
            string strMessage = "This operation can only be invoked from one of ";
            strMessage = strMessage + "the IISxx servers.";
            MessageBox.Show(controlOwner.TopLevelControl, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Callers treat 0 as allowed and 1 as refused, with the refusal message already shown.
            return 1;
        }


        // ── method VerifyRunningOnStagingServer ────────────────────────────────────────
        public static int VerifyRunningOnStagingServer(Control controlOwner) {
            // This check reads SystemInformation.ComputerName and upper-cases it, so "staging01"
            // also passes.
            if (SystemInformation.ComputerName.ToUpper().StartsWith("STAGING"))
                return 0;
            ExtDesk_MessageBox.DisplayError(controlOwner,
                                            "The database creation utility cannot run on the computer " + SystemInformation.ComputerName +
                                            " -- it must be run on one of the STAGINGxx servers.");
            // The refusal message includes the current computer name so the user can see where the
            // check failed.
            return 1;
        }


        // ── method VerifyRunningOnStagingOrIISxxServer ─────────────────────────────────
        public static int VerifyRunningOnStagingOrIISxxServer(Control controlOwner) {
            string strComputerName = Environment.MachineName;                               // This has the actual server name
            // Either prefix passes after upper-casing; any other name shows the message and
            // returns 1.
            if (strComputerName.ToUpper().StartsWith("STAGING") || strComputerName.ToUpper().StartsWith("IIS"))
                return 0;
            string strMessage = "This operation can only be invoked from one of ";
            strMessage = strMessage + "the STAGINGxx or IISxx servers.";
            MessageBox.Show(controlOwner.TopLevelControl, strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return 1;
        }
    }
}
