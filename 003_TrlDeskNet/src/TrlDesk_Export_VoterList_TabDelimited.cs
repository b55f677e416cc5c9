/*
 * Exports the voter rows in sqlvoter's grid view to a tab-delimited text file chosen by the user,
 * writing each voter's home address. Launch runs the steps in order: it stops on an empty table,
 * asks for a path, registers every column the rows need inside an EnsureDataPresentOpen/Close
 * bracket, opens the shared Writer, then calls WriteGrid and closes the file. WriteGrid writes one
 * header line. It then loads each view row into sqlvoter's field objects and calls WriteRow, which
 * reads those fields and writes one line. Both sqlvoter and context must be assigned by the caller
 * before Launch runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{    
    public class TrlDesk_Export_VoterList_TabDelimited
    {
        /// <summary>
        /// Opened in Launch and used by WriteGrid and WriteRow with no null check, so WriteGrid can
        /// only run after a Writer has been assigned.
        /// </summary>
        public TextWriter Writer;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_Context context { get; set; }


        public TrlDesk_Export_VoterList_TabDelimited()
        {

        }

        public void Launch()
        {
            int result = 0;
            string path = "";

            // This checks the underlying table's row count, while WriteGrid writes rows by the
            // view's count; an empty table ends here with a message that uses the voter title in
            // lower case.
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

            // Cancelling or closing the dialog ends the export without any message.
            if (dr != DialogResult.OK)
                return;

            (result, path) = dlg.GetValidatedPath();

            // Any nonzero result from GetValidatedPath ends the export silently; path is used only
            // when result is 0.
            if (result != 0)
                return;

            // Each field that WriteRow reads is listed between EnsureDataPresentOpen and
            // EnsureDataPresentClose, in the same order as the output columns.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.VoterNumber);
            sqlvoter.EnsureSelected(sqlvoter.Title);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.NickName);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
            sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
            sqlvoter.EnsureSelected(sqlvoter.PhoneBus);
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);


            sqlvoter.EnsureDataPresentClose();

            // The cancelled flag is read only after Close, so the whole bracket runs before the
            // export can stop; on cancel no file is created.
            if (sqlvoter.EnsureDataPresentCancelled)
                return;

            FileInfo filename = new FileInfo(path);

            try
            {
                // CreateText creates the file or overwrites an existing one; if it throws, a
                // message is shown and nothing is written.
                Writer = filename.CreateText();
            }
            catch (Exception ex)
            {
                MessageBox.Show("File Error - Retry");
                return;
            }

            WriteGrid();

            Writer.Close();

            // The reported count comes from the grid control's dataview, not from a tally of lines
            // the loop wrote.
            MessageBox.Show(sqlvoter.GridControl.dataview.Count.ToString() + " records exported to file \"" + path + "\".");
        }

        public void WriteGrid()
        {
            string s = "";

            // Every name, the last included, is followed by a tab, so the header ends with a
            // trailing tab like each data line; these 20 names match, in order, the 20 values
            // WriteRow writes.
            s += "VoterNumber\t" ;
            s += "Title\t";
            s += "FirstName\t";
            s += "MiddleName\t";
            s += "LastName\t";
            s += "Suffix\t";
            s += "NickName\t";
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



            // WriteRow reads sqlvoter's fields with no row index, so it relies on
            // GetDataThruView(i) being called for the current row just before it; DoEvents runs
            // once per row, before that load.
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
            // now is negated to give elapsed time, and whole days are divided by 365 with integer
            // division: 10,000 days gives 27, and a birth date 400 days ahead gives -1.
            if (sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy") != "12/31/9999")
            {
                t = sqlvoter.BirthDate.Data.Subtract(DateTime.Now);

                t = t.Negate();

                age = t.Days / 365;               
            }



            s = "";

            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.VoterNumber.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.Title.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.FirstName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.MiddleName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.LastName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.Suffix.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.NickName.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street2.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.Street3.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.City.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.State.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.ZipCode.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.EmailAddress.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneHome.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneAlt.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneCell.Text)) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneBus.Text)) + "\t";
            // The birth date is written in MM/dd/yyyy form even when it is 12/31/9999, and age is
            // written as the integer computed above.
            s = s + (ExtCore_String.GetLiteralDouble(context, sqlvoter.BirthDate.Data.ToString("MM/dd/yyyy"))) + "\t";
            s = s + (ExtCore_String.GetLiteralDouble(context, age.ToString())) + "\t";

            Writer.WriteLine(s);
        }
    }
}
