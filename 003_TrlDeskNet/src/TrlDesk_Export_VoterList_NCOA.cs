/*
 * Writes the voters in the current view to a user-chosen text file as comma-separated lines: a
 * header, then one line per voter. Each line holds ContactId, a joined name, a joined street
 * address, city, state, zip and home phone. The caller must set context and sqlvoter before
 * calling Launch, because the constructor sets neither. Launch checks for rows, asks for a path,
 * makes sure the needed voter columns are loaded and opens the file; WriteGrid then walks the view
 * while WriteRow formats each voter.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_Export_VoterList_NCOA {
        public TrlCore_Context context { get; set; }
        public TextWriter Writer;
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_Export_VoterList_NCOA() {
        }

        // ====================

        public void Launch() {
            // An empty table stops the export before any dialog is shown.
            if (sqlvoter.dtable.Rows.Count == 0) {
                _ = MessageBox.Show("No " + context.global.VoterTitlePlural.ToLower() + " selected to export");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog {
                RestoreDirectory = true,
                InitialDirectory = @"C:\Work"
            };
            ExtDesk_FileDialogFilter filter = new ExtDesk_FileDialogFilter();
            filter.AddFilterItem("text files (*.txt)", "*.txt*", ".txt");
            // SetFilterIndex is called after the text item is added and before the All files item.
            filter.SetFilterIndex();
            filter.AddFilterItem("All files (*.*)", "*.*", null);
            saveFileDialog.SetDialogFilter(filter);
            DialogResult dialogRes = saveFileDialog.ShowDialog();
            if (dialogRes != DialogResult.OK)
                return;

            (int response, string virtualOsPath) = saveFileDialog.GetValidatedPath();
            // Any nonzero response from GetValidatedPath ends the export without writing anything.
            if (response != 0)
                return;

            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.FirstName);
            sqlvoter.EnsureSelected(sqlvoter.MiddleName);
            sqlvoter.EnsureSelected(sqlvoter.LastName);
            sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
            sqlvoter.EnsureSelected(sqlvoter.Suffix);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
            sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.EnsureDataPresentClose();
            // If loading the columns was cancelled, the method returns before the file is created.
            if (sqlvoter.EnsureDataPresentCancelled)
                return;

            FileInfo fileLog = new FileInfo(virtualOsPath);
            // Only file creation is guarded; a failure here shows a message and returns.
            try {
                Writer = fileLog.CreateText();
            } catch (Exception) {
                _ = MessageBox.Show("File Error - Retry");
                return;
            }

            WriteGrid();
            Writer.Close();
            // The reported count comes from the grid's dataview, while the rows written come from
            // ViewRowCount.
            _ = MessageBox.Show(sqlvoter.GridControl.dataview.Count.ToString() + " records exported to file \"" + virtualOsPath + "\".");
        }
        public void WriteGrid() {
            string s = "";
            // The header names seven fields, matching the seven values WriteRow appends.
            s += "VoterID,";
            s += "Name,";
            s += "Address,";
            s += "City,";
            s += "State,";
            s += "ZipCode,";
            s += "HomePhone";
            Writer.WriteLine(s);
            int vrc = sqlvoter.ViewRowCount;
            for (int viewindex = 0; viewindex < vrc; viewindex++) {
                ExtCore_Application.DoEvents(context);
                sqlvoter.GetDataThruView(viewindex);
                WriteRow();
            }
        }
        private void WriteRow() {
            string s = "";
            s += sqlvoter.ContactId.Data.ToString() + ",";
            string sname = sqlvoter.FirstName.Text;
            // An empty middle name or suffix is left out along with its space; for example, Ann,
            // empty, Lee, Jr gives "Ann Lee Jr".
            if (sqlvoter.MiddleName.Text != "")
                sname += " " + sqlvoter.MiddleName.Text;
            sname += " " + sqlvoter.LastName.Text;
            if (sqlvoter.Suffix.Text != "")
                sname += " " + sqlvoter.Suffix.Text;
            s += ExtCore_String.GetLiteralDouble(context, sname) + ",";
            // A non-empty Street2 or Street3 is appended after a comma and space, so "1 Main" and
            // "Apt 2" become "1 Main, Apt 2". Each text value then passes through
            // GetLiteralDouble, while ContactId is written as is.
            string saddress = sqlvoter.sqladdressHome.Street.Text;
            if (sqlvoter.sqladdressHome.Street2.Text != "")
                saddress += ", " + sqlvoter.sqladdressHome.Street2.Text;
            if (sqlvoter.sqladdressHome.Street3.Text != "")
                saddress += ", " + sqlvoter.sqladdressHome.Street3.Text;
            s += ExtCore_String.GetLiteralDouble(context, saddress) + ",";
            s += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.City.Text) + ",";
            s += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.State.Text) + ",";
            s += ExtCore_String.GetLiteralDouble(context, sqlvoter.sqladdressHome.ZipCode.Text) + ",";
            s += ExtCore_String.GetLiteralDouble(context, sqlvoter.PhoneHome.Text);
            Writer.WriteLine(s);
        }
    }
}
