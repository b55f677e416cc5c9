/*
 * Exports the voter rows in sqlvoter's grid view to a tab-delimited text file, taking the mailing
 * address, with its carrier route and delivery point fields, where the home-address export takes
 * the home address. Launch stops on an empty table, asks for a path and registers the needed
 * columns inside the EnsureDataPresentOpen/Close bracket. It then opens the shared Writer, calls
 * WriteGrid and closes the file. WriteGrid writes a header line, then loads each view row into
 * sqlvoter's field objects before WriteRow formats and writes that row. The constructor stores the
 * context; sqlvoter is assigned by the caller before Launch.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{    
    public class TrlDesk_Export_VoterList_TabDelimited_Mail
    {
        /// <summary>
        /// Opened by Launch and written to by WriteGrid and WriteRow with no null check, so it must
        /// be assigned before WriteGrid is called.
        /// </summary>
        public TextWriter Writer;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_Context context { get; set; }


        public TrlDesk_Export_VoterList_TabDelimited_Mail(TrlCore_Context context)
        {
            this.context = context;
        }

        public void Launch()
        {
            int result = 0;
            string path = "";

            // Emptiness is judged by the underlying table's row count, while WriteGrid writes by
            // the view's count; the message uses the voter title in lower case.
            if (sqlvoter.dtable.Rows.Count == 0)
            {
                MessageBox.Show("No " + context.global.VoterTitlePlural.ToLower() + " selected to export");
                return;
            }


            SaveFileDialog dlg = new SaveFileDialog();
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = "C:\\Work";

            ExtDesk_FileDialogFilter filterstuff = new ExtDesk_FileDialogFilter();
            filterstuff.AddFilterItem(
                "text files (*.txt)",
                "*.txt*",
                ".txt");
            filterstuff.SetFilterIndex();
            filterstuff.AddFilterItem(
                "All files (*.*)",
                "*.*",
                null);
            dlg.SetDialogFilter(filterstuff);

            DialogResult dr = dlg.ShowDialog();

            // Cancel or close of the dialog ends the export with no message.
            if (dr != DialogResult.OK)
                return;

            (result, path) = dlg.GetValidatedPath();

            // Any nonzero result from GetValidatedPath ends the export silently; path is only used
            // when result is 0.
            if (result != 0)
                return;

            // Each field that WriteRow reads is registered between EnsureDataPresentOpen and
            // EnsureDataPresentClose, in the order WriteRow writes them.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.Title);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.NickName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.State);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
            // The carrier route and delivery point are registered here because WriteRow writes
            // them right after the mailing ZIP code.
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.MailCarrierRoute);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressMailing.MailDeliveryPoint);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);


            sqlvoter.EnsureDataPresentClose();

            // The cancelled flag is only checked after Close, so the whole bracket runs first; on
            // cancel no file is created.
            if (sqlvoter.EnsureDataPresentCancelled)
                return;

            FileInfo filename = new FileInfo(path);

            try
            {
                // CreateText creates the file or overwrites an existing one; if it throws, a
                // message is shown and the export ends before anything is written.
                Writer = filename.CreateText();
            }
            catch (Exception ex)
            {
                MessageBox.Show("File Error - Retry");
                return;
            }

            WriteGrid();

            Writer.Close();

            // The count shown comes from the grid control's dataview, not from a tally of lines
            // written by the loop.
            MessageBox.Show(sqlvoter.GridControl.dataview.Count.ToString() + " records exported to file \"" + path + "\".");
        }

        public void WriteGrid()
        {
            string s = "";

            // Every header name, the last included, is followed by a tab, so the line ends with a
            // trailing tab, as each data line does.
            s += "VoterNumber\t";
            s += "Title\t";
            s += "FirstName\t";
            s += "MiddleName\t";
            s += "LastName\t";
            s += "Suffix\t";
            s += "NickName\t";
            s += "MailStreet\t";
            s += "MailStreet2\t";
            s += "MailStreet3\t";
            s += "MailCity\t";
            s += "MailState\t";
            s += "MailZipCode\t";
            s += "MailCART\t";
            s += "MailCOA\t";
            s += "MailDPT\t";
            s += "MailDSF\t";
            s += "MailLOO\t";
            s += "MailLOT\t";
            s += "MailZip4\t";
            s += "FIPS\t";
            s += "Street\t";
            s += "Street2\t";
            s += "Street3\t";
            s += "City\t";
            s += "State\t";
            s += "ZipCode\t";
            s += "E-Mail\t";
            s += "HomePhone\t";
            s += "AltPhone\t";
            s += "CellPhone\t";
            s += "WorkPhone\t";


            s += "BirthDate\t";
            s += "Age\t";



            Writer.WriteLine(s);



            // WriteRow reads sqlvoter's fields with no row index, so GetDataThruView(i) must load
            // row i before each call; DoEvents runs once per row, before the load.
            for (int i = 0; i < sqlvoter.ViewRowCount; i++)
            {
                ExtCore_Application.DoEvents(context);


                sqlvoter.GetDataThruView(i);

                WriteRow();
            }

        }

        private void WriteRow()
        {
            string s;
            TimeSpan t;
            int age = 0;

            // A birth date that formats as 12/31/9999 leaves age at 0. Otherwise birth date minus
            // now is negated to get elapsed time, and whole days are divided by 365 using integer
            // division: 10,000 days gives 27, and a birth date 400 days ahead gives -1.
            if (sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy") != "12/31/9999")
            {
                t = sqlvoter.BirthDate.Data.Subtract(DateTime.Now);

                t = t.Negate();

                age = t.Days / 365;

            }


            s = "";

            // Each value passes through ExtCore_String.GetLiteralDouble with the context before
            // its tab is appended, so every column, including the age, is handled the same way.
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.VoterNumber.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.Title.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.FirstName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.MiddleName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.LastName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.Suffix.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.NickName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.Street.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.Street2.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.Street3.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.City.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.State.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.ZipCode.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.MailCarrierRoute.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressMailing.MailDeliveryPoint.Text)) + "\t";

            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.EmailAddress.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneHome.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneAlt.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneCell.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneBus.Text)) + "\t";
            // The birth date is written as MM/dd/yyyy even when it is 12/31/9999, followed by the
            // age computed above as integer text.
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy"))) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, age.ToString())) + "\t";


            Writer.WriteLine(s);
        }
    }
}
