/*
 * Lets the user pick an import source, lists its tables, reads its column headings, and fills and
 * cleans imported contribution fields. Import dispatches on the chosen file type to an
 * Import_DataType_* method, which sets sqldatabase_source and fills ctlTable. A GetColumnNames*
 * variant matching the source then fills ColumnNameList and builds the mapping controls through
 * CreateColumnControl_New. For each delimited data line, Import_Delimited_FindDESC uses each
 * value's position to find its heading and routes the value into sqlvoterimport through
 * Import_Delimited_SetDESC. Fix_Find_NameCityStreet and Fix_Find_Strings then derive split name,
 * zip and address fields and clean string values. ColumnNameList and the ListBoxName controls must
 * be built from the heading row before any data line is parsed, because both are indexed by value
 * position.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_ContributionAdd : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Derives fields from combined source columns, running each step only when its source
        /// column was mapped (non-null). The order matters: the zip step appends to the NA_ZipCode
        /// made by the city/state/zip step, street name and number feed NA_Address, and casing runs
        /// last so it applies to whichever name step set the names.
        /// </summary>
        public void Fix_Find_NameCityStreet()
        {
            string StrCity = "";
            string StrState = "";
            string StrZipCode = "";
            string StrZipCodePlus4 = "";

            // City/State/Zip
            if (sqlvoterimport.NA_CityStateZip != null)
            { 
                // ExtractCityStateZip fills the three locals by ref. The three fields are then
                // created anew, replacing any earlier objects, with lengths 50, 2 and 10.
                ExtCore_Util.ExtractCityStateZip(context, sqlvoterimport.NA_CityStateZip.Text, ref StrCity, ref StrState, ref StrZipCode);
                sqlvoterimport.NA_City = new ExtCore_DescString(context, 11042, "City", "NA_City", 50);
                sqlvoterimport.NA_State = new ExtCore_DescString(context, 11048, "State", "NA_State", 2);
                sqlvoterimport.NA_ZipCode = new ExtCore_DescString(context, 11049, "ZipCode", "NA_ZipCode", 10);
                sqlvoterimport.NA_City.Text = StrCity;
                sqlvoterimport.NA_State.Text = StrState;
                sqlvoterimport.NA_ZipCode.Text = StrZipCode;
            }

            // ZipCodePlus4
            if (sqlvoterimport.NA_ZipCodePlus4 != null)
            {
                // The plus-4 part is trimmed, and an empty value leaves NA_ZipCode unchanged.
                StrZipCodePlus4 = sqlvoterimport.NA_ZipCodePlus4.Text.Trim();
                if (StrZipCodePlus4.Length > 0)
                {
                    // These three checks run in sequence, so short values are left-padded with
                    // zeros to four digits: "7" becomes "07", then "007", then "0007", and "123"
                    // becomes "0123". Values of four or more characters are not changed.
                    if (StrZipCodePlus4.Length == 1)
                        StrZipCodePlus4 = "0" + StrZipCodePlus4;
                    if (StrZipCodePlus4.Length == 2)
                        StrZipCodePlus4 = "0" + StrZipCodePlus4;
                    if (StrZipCodePlus4.Length == 3)
                        StrZipCodePlus4 = "0" + StrZipCodePlus4;
                    // With "12345" already in the field and "123" as the plus-4 part, the text
                    // becomes "12345-0123". That is exactly the 10-character length given to
                    // NA_ZipCode above.
                    sqlvoterimport.NA_ZipCode.Text += "-" + StrZipCodePlus4;
                }
            }

            // Name?
            string StrTitle = "";
            // The name locals start empty, so any part the extractors leave unset is assigned as
            // an empty string.
            string StrFirstName = "";
            string StrMiddleName = "";
            string StrLastName = "";
            string StrSuffix = "";
            // A full-name column is split into title, first, middle, last and suffix. New field
            // objects are created for all five, with lengths 20 and 50 as shown.
            if (sqlvoterimport.FullName != null)
            {
                ExtCore_Util.ExtractNameParts(
                    context
                    , sqlvoterimport.FullName.Text
                    , ref StrTitle
                    , ref StrFirstName
                    , ref StrMiddleName
                    , ref StrLastName
                    , ref StrSuffix
                    );

                sqlvoterimport.Title = new ExtCore_DescString(context, 11270, "Title", "Title", 20);
                sqlvoterimport.FirstName = new ExtCore_DescString(context, 11044, "FirstName", "FirstName", 50);
                sqlvoterimport.MiddleName = new ExtCore_DescString(context, 11046, "MiddleName", "MiddleName", 50);
                sqlvoterimport.LastName = new ExtCore_DescString(context, 11045, "LastName", "LastName", 50);
                sqlvoterimport.Suffix = new ExtCore_DescString(context, 11271, "Suffix", "Suffix", 20);
                sqlvoterimport.Title.Assign_Trim_Truncate(StrTitle);
                sqlvoterimport.FirstName.Assign_Trim_Truncate(StrFirstName);
                sqlvoterimport.MiddleName.Assign_Trim_Truncate(StrMiddleName);
                sqlvoterimport.LastName.Assign_Trim_Truncate(StrLastName);
                sqlvoterimport.Suffix.Assign_Trim_Truncate(StrSuffix);
            }
            // When both name columns are mapped, this block runs second and replaces FirstName,
            // MiddleName, LastName and Suffix, so the last-first column wins. Title is not
            // recreated here, so it keeps the value from the full name.
            if (sqlvoterimport.NameLastFirstandMiddleSuffix != null)
            { 
                ExtCore_Util.ExtractNameParts_LastFirstMiddleSuffix(
                    context
                    , sqlvoterimport.NameLastFirstandMiddleSuffix.Text
                    , ref StrLastName
                    , ref StrFirstName
                    , ref StrMiddleName
                    , ref StrSuffix
                    );

                sqlvoterimport.FirstName = new ExtCore_DescString(context, 11044, "FirstName", "FirstName", 50);
                sqlvoterimport.MiddleName = new ExtCore_DescString(context, 11046, "MiddleName", "MiddleName", 50);
                sqlvoterimport.LastName = new ExtCore_DescString(context, 11045, "LastName", "LastName", 50);
                sqlvoterimport.Suffix = new ExtCore_DescString(context, 11271, "Suffix", "Suffix", 20);
                sqlvoterimport.FirstName.Assign_Trim_Truncate(StrFirstName);
                sqlvoterimport.MiddleName.Assign_Trim_Truncate(StrMiddleName);
                sqlvoterimport.LastName.Assign_Trim_Truncate(StrLastName);
                sqlvoterimport.Suffix.Assign_Trim_Truncate(StrSuffix);
            }

            // Street and number?
            if (sqlvoterimport.NA_StreetBuilder1 != null)
            {
                // The street name is joined from up to four parts without checking for empty text.
                // For "N", "Main", "St", "Apt" the result is "N" + " Main " + "St " + "Apt" = "N
                // Main St Apt". Without part 4 it ends in a trailing space: "N Main St ".
                string StrStreet = "";

                sqlvoterimport.NA_StreetName = new ExtCore_DescString(context
                    , "StreetName"
                    , 50
                    );
                StrStreet = "";
                StrStreet += sqlvoterimport.NA_StreetBuilder1.Text;
                if (sqlvoterimport.NA_StreetBuilder2 != null)
                    StrStreet += " " + sqlvoterimport.NA_StreetBuilder2.Text + " ";
                if (sqlvoterimport.NA_StreetBuilder3 != null)
                    StrStreet += sqlvoterimport.NA_StreetBuilder3.Text + " ";
                if (sqlvoterimport.NA_StreetBuilder4 != null)
                    StrStreet += sqlvoterimport.NA_StreetBuilder4.Text;
                sqlvoterimport.NA_StreetName.Text = StrStreet;
            }
            // The house number is joined from up to three parts, skipping parts with empty text.
            // Parts 2 and 3 are wrapped in spaces, so "12", "B" and "" give "12 B ". Part 1 is
            // compared to "" but not checked for null.
            if (sqlvoterimport.NA_HouseNumBuilder1 != null)
            {
                sqlvoterimport.NA_StreetNumber = new ExtCore_DescString(context
                    , "StreetNumber"
                    , 50
                    );
                string StrNumber = "";
                if (sqlvoterimport.NA_HouseNumBuilder1.Text != "")
                    StrNumber += sqlvoterimport.NA_HouseNumBuilder1.Text;
                if (sqlvoterimport.NA_HouseNumBuilder2 != null)
                {
                    if (sqlvoterimport.NA_HouseNumBuilder2.Text != "")
                        StrNumber += " " + sqlvoterimport.NA_HouseNumBuilder2.Text + " ";
                }
                if (sqlvoterimport.NA_HouseNumBuilder3 != null)
                {
                    if (sqlvoterimport.NA_HouseNumBuilder3.Text != "")
                        StrNumber += " " + sqlvoterimport.NA_HouseNumBuilder3.Text + " ";
                }
                sqlvoterimport.NA_StreetNumber.Text = StrNumber;
            }
            // NA_Address is built whenever NA_StreetNumber exists, whether this method made it or
            // it was set before. An existing NA_Address object is kept and only its text is
            // replaced with number, a space, and NA_StreetName's text.
            if (sqlvoterimport.NA_StreetNumber != null)
            {
                if(sqlvoterimport.NA_Address == null)
                    sqlvoterimport.NA_Address = new ExtCore_DescString(context, 11041, "Address", "NA_Address", 50);
                sqlvoterimport.NA_Address.Text = sqlvoterimport.NA_StreetNumber.Text + " " + sqlvoterimport.NA_StreetName.Text;
            }

            // SetCase?
            if (sqlvoterimport.LastName != null)
                sqlvoterimport.LastName.Text 
                    = ExtCore_Util.SetCase_LastName(context
                    , sqlvoterimport.LastName.Text.Trim()
                    );
            // The names are trimmed before casing. Last names go through SetCase_LastName just
            // above, and first and middle names have their first letter raised by
            // SetFirstLetterToUpper.
            if (sqlvoterimport.FirstName != null)
                sqlvoterimport.FirstName.Text 
                    = ExtCore_Util.SetFirstLetterToUpper(context
                    , sqlvoterimport.FirstName.Text.Trim()
                    );
            if (sqlvoterimport.MiddleName != null)
                sqlvoterimport.MiddleName.Text 
                    = ExtCore_Util.SetFirstLetterToUpper(context
                    , sqlvoterimport.MiddleName.Text.Trim()
                    );

        } // Fix_Find_NameCityStreet()

        /// <summary>
        /// Walks every field in FieldList and changes only string fields. Each non-empty one gets
        /// its Text passed through TrlCore_Util.StripInvalidChar_ISO8859_1 and reassigned with
        /// Assign_Truncate.
        /// </summary>
        public void Fix_Find_Strings()
        {
            ExtCore_DescObj descobj;
            ExtCore_DescString descstr;

            for (int tabi = 0; tabi < sqlvoterimport.FieldList.Count; tabi++)
            {
                descobj = (ExtCore_DescObj)sqlvoterimport.FieldList[tabi];
                if (!(descobj is ExtCore_DescString))
                    continue;
                descstr = (ExtCore_DescString)descobj;
                // The empty test reads Text_Actual, but the value cleaned below is read from Text.
                if (descstr.Text_Actual.Length == 0)
                    continue;
                descstr.Assign_Truncate(
                    TrlCore_Util.StripInvalidChar_ISO8859_1(context, descstr.Text)
                    );
            } // next tabi...

        } // Fix_Find_Strings()

        /// <summary>
        /// Reads column names for an Access source from the OLE DB Columns schema. StrTable must
        /// already hold the table name, which GetTableName sets.
        /// </summary>
        public void GetColumnNames()
        {
            int i = 0;


            // MS Access Column names
            sqldatabase_source.GetOleConn().Open();
            // OLE DB Columns schema restrictions are ordered catalog, schema, table, so only the
            // table slot is set here.
            Objects = new Object[] { null, null, StrTable };
            TempTable = sqldatabase_source.GetOleConn().GetOleDbSchemaTable(OleDbSchemaGuid.Columns, Objects);
            // The schema rows are already in TempTable, so the connection can be closed before
            // they are read.
            sqldatabase_source.GetOleConn().Close();
            // The list is cleared so repeated calls do not add the headings twice.
            ColumnNameList.Clear();

            // Each schema row describes one column. The inner loop finds the COLUMN_NAME cell,
            // adding one name per row.
            foreach (DataRow myRow in TempTable.Rows)
            {
                foreach (DataColumn myCol in TempTable.Columns)
                {
                    if (myCol.ColumnName == "COLUMN_NAME")
                    {
                        ColumnNameList.Add((string)myRow[myCol]);
                        i++;
                    }
                }
            }
            CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
        } // GetColumnNames()

        /// <summary>
        /// Reads only the first line of the chosen CSV file as the heading row. Returns true only
        /// when the dialog was confirmed, the file has a first line, and the headings were parsed.
        /// </summary>
        public bool GetColumnNames_CSV()
        {
            DialogResult tabdlg;
            bool tabImportOK = false;
            StreamReader intstream;
            FileInfo tabfileinfo;
            string tabs_inp;
            string tabs_fullname;
            bool OHSQuit = false;

            tabs_fullname = FormSelectImport.ctlFileSource.Text;
            tabfileinfo = new FileInfo(tabs_fullname);
            (tabdlg, intstream) = ExtDesk_StreamReader.GetInstanceForImport(
                context, this, tabfileinfo);
            // A cancelled dialog returns before the try block, so the finally block does not run
            // for it.
            if (tabdlg != DialogResult.OK)
                return false;
            tabImportOK = true;

            int lines_read_tab = 0;
            try
            {
                // A null first line means the file has no lines at all. The early return still
                // passes through the finally block, which closes the stream.
                tabs_inp = intstream.ReadLine();
                if (tabs_inp == null)
                {
                    OHSQuit = true;
                    MessageBox.Show("File \"" + tabs_fullname + "\" contains no data.");
                    return false;
                }
                lines_read_tab++;
                // ColumnNameList is replaced by a new list rather than cleared.
                ColumnNameList = Import_Delimited_HeadingRow(tabs_inp);
                if (ColumnNameList == null)
                {
                    OHSQuit = true;
                    return false;
                }
                CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            }
            finally
            {
                intstream.Close();
            }

            if (OHSQuit)
                return false;
            return tabImportOK;
        } // GetColumnNames_CSV()

        /// <summary>
        /// Gets column names for a SQL Server table by reading the schema of a one-row result. The
        /// name is bracket-quoted with any "]" doubled, so "a]b" gives "[a]]b]" and a null StrTable
        /// gives "[]".
        /// </summary>
        public void GetColumnNamesSQL_General()
        {
            string tabSelect = "SELECT TOP 1 * FROM [" + (StrTable ?? "").Replace("]", "]]") + "]";
            ExtCore_SqlConnection tabsqlconn =
                (ExtCore_SqlConnection)sqldatabase_source.OpenConnection(
                    SqlConnectionType.Dynamic,
                    SqlConnectionUsage.Interactive, 
                    false,
                    null,
                    false);
            try
            {
                // Only the column names of the filled table are used, so TOP 1 keeps the fetched
                // data to at most one row.
                SqlDataAdapter tabsqladapt = new SqlDataAdapter(
                    tabSelect, tabsqlconn.sqlconnectionNative);
                DataSet tabsqlds = new DataSet();
                tabsqladapt.Fill(tabsqlds, StrTable);
                DataTable dt = tabsqlds.Tables[0];

                // Get Column names
                ColumnNameList.Clear();
                foreach (DataColumn dc in dt.Columns)
                {
                    ColumnNameList.Add(dc.ColumnName);
                }
                CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            }
            finally
            {
                // The connection is closed in finally, so a failing query or Fill still releases
                // it.
                tabsqlconn.Close();
            }
        } // GetColumnNamesSQL_General()

        /// <summary>
        /// Gets headings from a stored import job. The item ids in ctlTable are import job ids,
        /// added by Import_DataType_TBImportFile. Returns false with a message when nothing is
        /// selected or no header line is found.
        /// </summary>
        public bool GetColumnNames_TBImportFile()
        {
            string tabImportLineText;
            int this_ImportJobId;
            int tabRc;

            if (ctlTable.SelectedIndex == -1)
            {
                ExtDesk_MessageBox.DisplayError(this, "Please select an import table");
                ctlTable.Focus();
                return false;
            }

            // GetId returns the id stored with the selected item, here the job's ImportJobId.
            this_ImportJobId = ctlTable.GetId();
            TrlCore_SqlTable_ImportJob sqlimportjob;
            sqlimportjob = new TrlCore_SqlTable_ImportJob(context);
            sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
            // Loads the job row for the selected id.
            sqlimportjob.SqlRead(null, this_ImportJobId);

            // Read the first line, that contains delimited Column headings
            TrlCore_SqlTable_ImportLine sqlimportline;
            sqlimportline = new TrlCore_SqlTable_ImportLine(context);
            sqlimportline.SelectColumn(sqlimportline.ImportLineId);
            sqlimportline.SelectColumn(sqlimportline.ImportLineStatusId);
            sqlimportline.SelectColumn(sqlimportline.LineNumber);
            sqlimportline.SelectColumn(sqlimportline.LineText);
            sqlimportline.SelectColumn(sqlimportline.ErrorText);
            // The header is looked up as the line with the selected job id, line number 1 and
            // Header status.
            sqlimportline.SetOrder(sqlimportline.ImportLineId);
            sqlimportline.AltWhere(sqlimportline.ImportJobId, "=", this_ImportJobId);
            sqlimportline.AltWhereAnd(sqlimportline.LineNumber, "=", 1);
            sqlimportline.WhereAnd(
                sqlimportline.ImportLineStatusId, "=", (int)TrlCore_Enum_ImportLineStatus.Header);
            tabRc = sqlimportline.SqlReadConditional(null);
            // Any nonzero return code is treated as no header line found.
            if (tabRc != 0)
            {
                MessageBox.Show("File \"" + sqlimportjob.FileName.Text + "\" contains no data.");
                return false;
            }

            tabImportLineText = sqlimportline.LineText.Text;
            ColumnNameList = Import_Delimited_HeadingRow(tabImportLineText);
            if (ColumnNameList == null)
                return false;
            CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
            return true;
        } // GetColumnNames_TBImportFile()

        /// <summary>
        /// Lists the tables of an Access source into ctlTable and selects the first one. The
        /// restriction array fills the OLE DB Tables schema's type slot with "TABLE" so that only
        /// tables are listed. Each name gets its running index, 0, 1, 2 and so on, as its id.
        /// </summary>
        public void GetTableName()
        {
            int i = 0;
            string s = "";

            Objects = new Object[] { null, null, null, "TABLE" };
            sqldatabase_source.OpenConnectionOLE();
            TempTable = sqldatabase_source.GetOleConn().GetOleDbSchemaTable(OleDbSchemaGuid.Tables, Objects);
            sqldatabase_source.GetOleConn().Close();

            foreach (DataRow myRow in TempTable.Rows)
            {
                foreach (DataColumn myCol in TempTable.Columns)
                {
                    if (myCol.ColumnName == "TABLE_NAME")
                    {
                        s = (string)myRow[myCol];
                        ctlTable.Add(s, i);
                        i++;
                    }
                }
            }

            // Selecting index 0 on an empty list raises an exception, which is taken to mean the
            // database has no tables.
            try
            {
                ctlTable.SelectedIndex = 0;
            }
            catch (Exception)
            {
                MessageBox.Show("Your database contains no tables.");
            }
            // StrTable takes the selected name so that GetColumnNames can use it as its schema
            // restriction.
            StrTable = ctlTable.Text;
        } // GetTableName()

        /// <summary>
        /// The parameter shadows the field of the same name. A separate TrlDesk_SqlDatabase is
        /// built on the same data source and database name so the table list can be read through
        /// OLE DB.
        /// </summary>
        public void GetTableNameSQL_General(ExtCore_SqlDatabase sqldatabase_source)
        {
            TrlCore_SqlDatabase tabsqldatabase
                = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, sqldatabase_source.DataSource, sqldatabase_source.DatabaseNameProperty);
            int i = 0;
            string ValueYouWantToExport = "";
            Object[] tabobj;

            tabsqldatabase.OpenConnectionOLE();
            tabobj = new Object[] { null, null, null, "TABLE" };
            DataTable tabdtable = tabsqldatabase.GetOleConn().GetOleDbSchemaTable(OleDbSchemaGuid.Tables, tabobj);
            tabsqldatabase.GetOleConn().Close();
            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so the list redraws even if
                // reading the rows throws.
                ctlTable.BeginUpdate();
                foreach (DataRow myRow in tabdtable.Rows)
                {
                    foreach (DataColumn myCol in tabdtable.Columns)
                    {
                        if (myCol.ColumnName == "TABLE_NAME")
                        {
                            ValueYouWantToExport = (string)myRow[myCol];
                            // SQL table names are added without an id, unlike the Access list, and
                            // nothing is selected here.
                            ctlTable.Add(ValueYouWantToExport);
                            i++;
                        }
                    }
                }
            }
            finally
            {
                ctlTable.EndUpdate();
            }
            // No column names are read here, so the controls are rebuilt from ColumnNameList as it
            // currently stands.
            CreateColumnControl_New(ColumnNameList, ColumnNameList.Count);
        }


        /// <summary>
        /// Checks IsValid first, then dispatches on the id of the chosen file type. Ids 10 and 11
        /// share the SQL Server path. Excel and XML only show a message, and an unknown id shows
        /// the support number from the global context.
        /// </summary>
        public void Import()
        {
            int tabi;

            if (!IsValid())
                return;

            tabi = FormSelectImport.ctlImportFileType.GetId();
            switch (tabi)
            {
                case SqlCodes._IMPORTFILETYPE_ACCESS_1:
                    Import_DataType_Access();
                    break;
                case SqlCodes._IMPORTFILETYPE_CSV_2:
                    Import_DataType_CSV();
                    break;
                case SqlCodes._IMPORTFILETYPE_EXCEL_3:
                    MessageBox.Show("Excel not supported");
                    break;
                case SqlCodes._IMPORTFILETYPE_XML_4:
                    MessageBox.Show("Xml not supported");
                    break;
                case SqlCodes._IMPORTFILETYPE_SQLGENERAL_10:
                case SqlCodes._IMPORTFILETYPE_SQLTREASURERCH_11:
                    Import_DataType_SQLGeneral();
                    break;
                case SqlCodes._IMPORTFILETYPE_TBIMPORTFILE_13:
                    Import_DataType_TBImportFile();
                    break;
                default:
                    MessageBox.Show("Import Type Unknown, or error in program call Trail Blazer Support " + ((ExtCore_Global)context.global).SupportPhoneNumber);
                    break;
            }

        }

        /// <summary>
        /// A null source text opens a path dialog, and a null path from it ends the import.
        /// </summary>
        public void Import_DataType_Access()
        {
            if (FormSelectImport.ctlFileSource.Text == null)
                StrPath = ExtDesk_Dialog.GetPath_Access();
            else
                StrPath = FormSelectImport.ctlFileSource.Text;
            if (StrPath == null)
                return;

            // The Access file path is passed as both the data source and the database name, then
            // its tables are listed.
            sqldatabase_source = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Access, StrPath, StrPath);
            GetTableName();
        } // Import_DataType_Access()

        /// <summary>
        /// A CSV source has no tables, so the file path itself becomes the one list entry, with id
        /// 1, and is selected. The file is not read here; its headings come later from
        /// GetColumnNames_CSV.
        /// </summary>
        public void Import_DataType_CSV()
        {
            string tabs = FormSelectImport.ctlFileSource.Text;
            ctlTable.Add(tabs, 1);
            if (ctlTable.Items.Count != 0)
                ctlTable.SelectedIndex = 0;

            sqldatabase_source = new ExtCore_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_Other, tabs, tabs);
        } // Import_DataType_CSV()

        /// <summary>
        /// The server comes from the source text and the database from ctlDBName. The
        /// logon-credentials delegate is registered before GetTableNameSQL_General opens any
        /// connection.
        /// </summary>
        public void Import_DataType_SQLGeneral()
        {
            sqldatabase_source = new ExtCore_SqlDatabase(context
                , ExtCore_SqlTypes.SqlTypes_SqlServer
                , FormSelectImport.ctlFileSource.Text
                , FormSelectImport.ctlDBName.Text
                );
            sqldatabase_source.RegisterGetLogonCredentials(
                new ExtCore_Delegate_GetLogonCredentials(TrlCore_SqlDatabase.GetLogonCredentials_Static_Old)
                );
            GetTableNameSQL_General(sqldatabase_source); // Grab tables
        }
        /// <summary>
        /// Lists every stored import job, ordered by ImportJobId, with the job id as each item's
        /// id.
        /// </summary>
        public void Import_DataType_TBImportFile()
        {
            TrlCore_SqlTable_ImportJob sqlimportjob;
            sqlimportjob = new TrlCore_SqlTable_ImportJob(context);

            sqlimportjob.SelectColumn(sqlimportjob.ImportJobId);
            sqlimportjob.SelectColumn(sqlimportjob.FileName);
            sqlimportjob.SelectColumn(sqlimportjob.FileDate);
            sqlimportjob.SelectColumn(sqlimportjob.LinesInFile);
            sqlimportjob.SetOrder(sqlimportjob.ImportJobId);
            sqlimportjob.SqlLoad(null);

            // Display the list
            try
            {
                ctlTable.BeginUpdate();
                for (int tabi = 0; tabi < sqlimportjob.dtable.Rows.Count; tabi++)
                {
                    // GetData loads row tabi into the job's field objects before they are read
                    // below.
                    sqlimportjob.GetData(tabi);
                    // With FileName "donors.csv" and LinesInFile 120, the item reads "donors.csv
                    // (" plus the date as its ToString gives it, then ", 120 lines)".
                    string ss = string.Format("{0} ({1}, {2} lines)",
                        sqlimportjob.FileName.Text,
                        sqlimportjob.FileDate.Data.ToString(),
                        sqlimportjob.LinesInFile.Data);
                    ctlTable.Add(ss, sqlimportjob.ImportJobId.Data);
                }
            }
            finally
            {
                ctlTable.EndUpdate();
            }
        }

        /// <summary>
        /// Splits one comma-delimited data line and stores each value in the field mapped to the
        /// heading at the same position. The line must have no more values than ColumnNameList has
        /// headings. Returns the reasons for rejecting the line, joined with ". ", or an empty
        /// string when nothing was rejected.
        /// </summary>
        public string Import_Delimited_FindDESC(string strLine)
        {
            bool bflag;
            bool bIgnore = false;
            decimal decimalX;
            string s1;
            string ReasonWhy = "";
            string[] as1;
            string tabColumn;
            string expnt;
            ExtDesk_ComboBox tabcb;
            ExtCore_DescObj descobj;

            as1 = ExtCore_Util.ParseDelimited(context, strLine, ',', false);
            for (int i = 0; i < as1.Length; i++)
            {
                expnt = as1[i];
                tabColumn = (string)ColumnNameList[i];
                descobj = sqlvoterimport.FindColumnByDisplayName(tabColumn);
                // A heading that matches no field by display name is sent to every attribute, log
                // note, campaign and party entry whose display name matches it, ignoring case.
                // Only the attribute and log-note lists are checked for null, so the campaign and
                // party lists must exist.
                if (descobj == null)
                {
                    // Push all extra fields from the Import Line into a superset of Log Note and Attribute
                    if (sqlvoterimport.arraylistAttribute != null)
                        foreach (ExtCore_DescObj obj_attribute in sqlvoterimport.arraylistAttribute)
                        {
                            if (obj_attribute.DisplayName.ToLower() == tabColumn.ToLower())
                            {
                                Import_Delimited_SetDESC(obj_attribute, expnt);
                            }
                        }

                    if (sqlvoterimport.arraylistLogNotes != null)
                        foreach (ExtCore_DescObj obj_logNote in sqlvoterimport.arraylistLogNotes)
                        {
                            if (obj_logNote.DisplayName.ToLower() == tabColumn.ToLower())
                            {
                                Import_Delimited_SetDESC(obj_logNote, expnt);
                            }
                        }

                    foreach (ExtCore_DescObj obj_attribute in sqlvoterimport.arraylistCampaign)
                    {
                        if (obj_attribute.DisplayName.ToLower() == tabColumn.ToLower())
                        {
                            Import_Delimited_SetDESC(obj_attribute, expnt);
                        }
                    }
                    foreach (ExtCore_DescObj obj_attribute in sqlvoterimport.arraylistParty)
                    {
                        if (obj_attribute.DisplayName.ToLower() == tabColumn.ToLower())
                        {
                            Import_Delimited_SetDESC(obj_attribute, expnt);
                        }
                    }
                }
                else
                {
                    tabColumn = tabColumn.Trim();
                    // The text of the mapping combo box at the same position is lowercased and
                    // used to name the column in the rejection reason.
                    tabcb = (ExtDesk_ComboBox)ListBoxName[i];
                    s1 = tabcb.Text.Trim();
                    s1 = s1.ToLower();

                    if (descobj is ExtCore_DescDecimal)
                    {
                        // For numeric fields, "$" is removed and the value trimmed before the
                        // parse test, so "$25.00" becomes "25.00". The cleaned string, not the
                        // parsed number, is what gets assigned. A true bflag marks a failed parse.
                        expnt = expnt.Replace("$", "");
                        expnt = expnt.Trim();
                        decimalX = ExtCore_Decimal.Parse(context, expnt, out bflag);
                        if (bflag)
                        {
                            if (ReasonWhy.Length > 0)
                                ReasonWhy += ". ";
                            ReasonWhy = ReasonWhy + s1 + " mapped to column has a value that cannot be converted to a decimal field. This line was not imported.";
                            bIgnore = true;
                        }
                    }
                    if (descobj is ExtCore_DescInteger)
                    {
                        expnt = expnt.Replace("$", "");
                        expnt = expnt.Trim();
                        int n = ExtCore_Int32.Parse(context, expnt, out bflag);
                        if (bflag)
                        {
                            if (ReasonWhy.Length > 0)
                                ReasonWhy += ". ";
                            ReasonWhy = ReasonWhy + s1 + " mapped to column has a value that cannot be converted to a whole number. This line was not imported.";
                            bIgnore = true;
                        }
                    }
                    // Once a value fails, bIgnore stays true for the rest of the line. Later
                    // mapped fields are skipped, but earlier fields and the attribute and log-note
                    // matches have already been assigned.
                    if (!bIgnore)
                        Import_Delimited_SetDESC(descobj, expnt);
                }
            }

            return ReasonWhy;
        }

        /// <summary>
        /// Splits the heading row with the same ParseDelimited settings as the data lines, so each
        /// heading keeps the position of its values.
        /// </summary>
        public ExtCore_ArrayList Import_Delimited_HeadingRow(string strLine)
        {
            string[] as1;
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);

            as1 = ExtCore_Util.ParseDelimited(context, strLine, ',', false);
            string _;
            for (int i = 0; i < as1.Length; i++)
            {
                _ = as1[i];
                arraylist.Add(_);
            }

            return arraylist;
        }

        /// <summary>
        /// Assigns a text value by the field's type. An empty string becomes "0" for decimal and
        /// integer fields, while string, date and bool fields get the text as it is. Returns false,
        /// assigning nothing, for any other field type.
        /// </summary>
        public bool Import_Delimited_SetDESC(ExtCore_DescObj descobj, string strValue)
        {
            ExtCore_DescString descstr;
            ExtCore_DescDateTime descdate;
            ExtCore_DescDecimal descdecimal;
            ExtCore_DescInteger descint;
            ExtCore_DescBool descbool;
            bool rbflag;

            if (descobj is ExtCore_DescString)
            {
                descstr = (ExtCore_DescString)descobj;
                descstr.AssignIfDifferent(strValue);
                rbflag = true;
            }
            else if (descobj is ExtCore_DescDateTime)
            {
                descdate = (ExtCore_DescDateTime)descobj;
                descdate.AssignIfDifferent(strValue);
                rbflag = true;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                descdecimal = (ExtCore_DescDecimal)descobj;
                if (strValue == "")
                    strValue = "0";
                descdecimal.AssignIfDifferent(strValue);
                rbflag = true;
            }
            else if (descobj is ExtCore_DescInteger)
            {
                descint = (ExtCore_DescInteger)descobj;
                if (strValue == "")
                    strValue = "0";
                descint.AssignIfDifferent(strValue);
                rbflag = true;
            }
            else if (descobj is ExtCore_DescBool)
            {
                descbool = (ExtCore_DescBool)descobj;
                descbool.AssignIfDifferent(strValue);
                rbflag = true;
            }
            else rbflag = false;
            return rbflag;
        }

        // Import file type ids as the file type list holds them; each name ends in its id.
        private static class SqlCodes
        {
            public const int _IMPORTFILETYPE_ACCESS_1 = 1;
            public const int _IMPORTFILETYPE_CSV_2 = 2;
            public const int _IMPORTFILETYPE_EXCEL_3 = 3;
            public const int _IMPORTFILETYPE_XML_4 = 4;
            /// <summary>
            /// Ids 10 and 11 both lead to Import_DataType_SQLGeneral in Import.
            /// </summary>
            public const int _IMPORTFILETYPE_SQLGENERAL_10 = 10;
            public const int _IMPORTFILETYPE_SQLTREASURERCH_11 = 11;
            public const int _IMPORTFILETYPE_TBIMPORTFILE_13 = 13;
        }
    }
}
