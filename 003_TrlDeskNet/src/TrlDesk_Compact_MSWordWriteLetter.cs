/*
 * Runs a mail-merge helper dialog. The user picks a new or an existing .docx document, and the
 * code can write a comma-separated data file beside it and can then open the document. The data
 * rows come from one of two places: the visible grid in datagridunit, or, when
 * ExplicitlySpecifyKeywords is true, sqltable read through listDescriptors. PrepareKeywords fills
 * listDescriptors through the MapField overloads, choosing the keywords by the table's runtime
 * type. ExplicitlySpecifyKeywords, sqltable and datagridunit must be set before the controls are
 * prepared, because PrepareControls builds the layout and the keyword list from them.
 * ActionProcess then joins the checkbox choices, the file dialogs, the saved folder preference and
 * both writers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using Syncfusion.DocIO.DLS;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_MSWordWriteLetter : TrlDesk_Panel_Process
    {
        /// <summary>
        /// These are the two action checkboxes, and both start checked in PrepareControls.
        /// ActionProcess refuses to run when both are cleared.
        /// </summary>
        public ExtDesk_CheckBox ctlCreateMergeFile;
        public ExtDesk_CheckBox ctlOpenDocument;
        /// <summary>
        /// This list is created only when ExplicitlySpecifyKeywords is true, so it is null
        /// otherwise, and every use of it is guarded by that flag.
        /// </summary>
        public ExtDesk_CheckedListPanel ctlKeywords;
        /// <summary>
        /// These choose the document branch in ActionProcess: a checked ctlOpenNew creates a new
        /// file, and anything else opens an existing one. ActionProcess reads them even when
        /// ctlOpenDocument is cleared and they are disabled, because the merge file name is derived
        /// from the chosen document.
        /// </summary>
        public ExtDesk_RadioButton ctlOpenNew;
        public ExtDesk_RadioButton ctlOpenExisting;

        /// <summary>
        /// This table is the source for the keyword-driven export, and it also supplies the
        /// DisplayName used in the grid export's comment, so both paths need it.
        /// </summary>
        public TrlCore_SqlTable sqltable;
        /// <summary>
        /// This is the grid whose display columns and rows are exported when
        /// ExplicitlySpecifyKeywords is false.
        /// </summary>
        public ExtDesk_DataGridUnit datagridunit;
        /// <summary>
        /// The flag is read in PrepareControls, PrepareControls_After and ActionProcess, so it
        /// should hold one value from before the controls are prepared through to the export.
        /// </summary>
        public bool ExplicitlySpecifyKeywords = false;
        /// <summary>
        /// These are ordered keyword mappings: their order sets both the CSV column order and the
        /// numbering in ctlKeywords. Nothing here clears the list, so every MapField call appends
        /// to it.
        /// </summary>
        public List<ExtCore_MergeKeyword> listDescriptors = new List<ExtCore_MergeKeyword>();

        public const string HelpUrl = "https://www.helpdesk.example/kb/?action=view&kb=1389&cat=0&qq=mail";

        public TrlDesk_Compact_MSWordWriteLetter(TrlCore_Context context, Control controlOwner)
            :
            base(context, controlOwner)
        {
            WindowId = 54101;
            WindowPreferenceVersion = 1;
            AutoAccept = true;
            AutoCancel = true;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public override DialogResult ActionProcess(object sender, EventArgs eventargs)
        {
            int rc;
            string strFile;

            // This check comes first, so no file dialog appears when there is nothing to do.
            if ((!ctlCreateMergeFile.Checked)
            && (!ctlOpenDocument.Checked)
            )
            {
                ExtDesk_MessageBox.DisplayError(this, "Please select at least one of the action steps.");
                return DialogResult.Abort;
            }

            // Both dialogs start in the last folder the user chose, or in the user's Personal
            // folder when no preference is stored yet.
            string strFolder = ExtCore_User.GetRegistry(context, 54102, Environment.GetFolderPath(Environment.SpecialFolder.Personal));

            if (ctlOpenNew.Checked)
            {
                // A save dialog is used for a new document so that the user can name a file that
                // does not exist yet.
                SaveFileDialog openfile = new SaveFileDialog();

                openfile.InitialDirectory = strFolder;
                openfile.RestoreDirectory = true;

                ExtDesk_FileDialogFilter filter = new ExtDesk_FileDialogFilter();

                filter.AddFilterItem("doc files (*.docx)",    "*.docx",  ".docx");
                filter.SetFilterIndex();
                filter.AddFilterItem("All files (*.*)",    "*.*",  null);

                openfile.SetDialogFilter(filter);

                if (openfile.ShowDialog() != DialogResult.OK) return DialogResult.Abort;

                WordDocument worddoc;

                // EnsureMinimal gives the empty DocIO document the minimal section and paragraph
                // it needs before saving. The new document is then saved to the chosen path, so
                // the rest of the method handles new and existing documents the same way.
                worddoc = new WordDocument();
                worddoc.EnsureMinimal();

                (rc, strFile) = openfile.GetValidatedPath();
                // A non-zero code from GetValidatedPath means the chosen path was not accepted,
                // and the run stops before anything is written.
                if (rc != 0) return DialogResult.Abort;

                try
                {
                    // Save replaces any file already at this path. If it throws, the run is
                    // aborted after the message names the two likely causes.
                    worddoc.Save(strFile);
                }
                catch (Exception eException)
                {
                    ExtDesk_MessageBox.DisplayError
                     (this,
                     "Unable to create word document \"" + strFile + "\".  Possible reasons: \r\n\r\n" +
                     "- the document \"" + strFile + "\" exists and is open by another process.\r\n\r\n" +
                     "- you are attempting to create the document in a folder where you do not have read/write privileges."
                     );

                    return DialogResult.Abort;
                }
            }
            else
            {
                // An existing document is opened through a filter that lists .docx first. The
                // extension is still checked afterwards, because the user can pick any file
                // through the all-files entry.
                OpenFileDialog openfile = new OpenFileDialog();
                openfile.InitialDirectory = strFolder;
                openfile.Filter = "doc files (*.docx)|*.docx|All files (*.*)|*.*";
                openfile.FilterIndex = 0;

                if (openfile.ShowDialog() != DialogResult.OK) return DialogResult.Abort;

                strFile = openfile.FileName;

                // The comparison is exact on ".docx", because the merge file name below is built
                // by trimming that suffix.
                if (Path.GetExtension(strFile) != ".docx")
                {
                    ExtDesk_MessageBox.DisplayError(this, "Operation designed for Word document files with .docx extension");
                    return DialogResult.Abort;
                }
            }

            // The folder preference is written only when the chosen folder differs from the stored
            // one. The next run's dialogs start there.
            string strFolderSelected = Path.GetDirectoryName(strFile);
            if (strFolderSelected != strFolder) ExtCore_User.SetRegistry(context, 54102, strFolderSelected);

            // The merge data file sits next to the document with the same base name; for example,
            // C:\Letters\Thanks.docx gives C:\Letters\Thanks.csv. It is computed even when no
            // merge file is written, because both hint messages quote it.
            string strMergeFile = strFile.TrimTrailingString(".docx") + ".csv";

            if (ctlCreateMergeFile.Checked)
            {
                // For the keyword export, each mapped descriptor is passed to EnsureSelected
                // between EnsureDataPresentOpen and EnsureDataPresentClose. A cancel reported by
                // EnsureDataPresentCancelled aborts before the old merge file is touched.
                if (ExplicitlySpecifyKeywords)
                {
                    sqltable.EnsureDataPresentOpen();

                    for (int i = 0; i < listDescriptors.Count; i++)
                    {
                        ExtCore_MergeKeyword keyword = listDescriptors[i];

                        sqltable.EnsureSelected(keyword.Descriptor);
                    }

                    sqltable.EnsureDataPresentClose();

                    if (sqltable.EnsureDataPresentCancelled) return DialogResult.Abort;
                }

                StreamWriter outputfilestream = null;

                try
                {
                    try
                    {
                        // Any previous merge file is deleted and recreated, so its contents are
                        // replaced rather than appended. If another process holds the file, Delete
                        // or CreateText throws and the catch below reports it.
                        if (File.Exists(strMergeFile)) File.Delete(strMergeFile);

                        FileInfo fileinfoOutputFile = new FileInfo(strMergeFile);
                        outputfilestream = fileinfoOutputFile.CreateText();

                        // Uses the writer that matches the layout PrepareControls built from the
                        // same flag.
                        if (ExplicitlySpecifyKeywords)
                            ActionProcess_WriteMergeFile_FromDataTable(outputfilestream);
                        else
                            ActionProcess_WriteMergeFile_FromDataGrid(outputfilestream);

                        // After a successful close the reference is cleared, so the finally block
                        // does not close the stream again. If an exception is thrown, the finally
                        // closes the half-written stream.
                        outputfilestream.Flush();
                        outputfilestream.Close();
                        outputfilestream = null;
                    }
                    catch (Exception e)
                    {
                        // Returning from inside the catch still runs the outer finally, so the
                        // stream is released before Abort is returned.
                        ExtDesk_MessageBox.DisplayError(this, "Error attempting to create new merge data file \"" + strMergeFile + "\" - may already be opened by another process.");
                        return DialogResult.Abort;
                    }
                }
                finally
                {
                    if (outputfilestream != null) outputfilestream.Close();
                }
            }

            // When only the merge file was requested, the run ends here with OK.
            if (!ctlOpenDocument.Checked) return DialogResult.OK;

            // A machine name starting with "appserver", in any case, is treated as a remote
            // session. The user is told to open the document themselves, and nothing is launched.
            if (Environment.MachineName.StartsWith("appserver", StringComparison.OrdinalIgnoreCase))
            {
                string strHint = "Trail Blazer is running as a remote session on the Trail Blazer application server rather than running on your local computer, so we are unable to automatically start Microsoft Word to open your document.  You will need to initiate the opening of the Word document yourself from your local computer desktop." +
                "\r\n\r\n" +
                "If this is occurring the first time for this particular document, you will then need to specify \"" + strMergeFile + "\" as your data source through the MS Word Mailings / Select Recipients menu option.  Microsoft Word will then save the data source setting for future use." +
                "\r\n\r\n" +
                "On subsequent openings of the document, you will see a cryptic message of the form \"SELECT * FROM ...\", to which you can simply click the 'Yes' button.";

                ExtDesk_MessageBox.DisplayInfoWithHelp(context, this, strHint, HelpUrl, 350, 200);
            }
            else
            {
                string strHint = "Trail Blazer will now start Microsoft Word in order to open your document." +
                "\r\n\r\n" +
                "If this is occurring the first time for this particular document, you will then need to specify \"" + strMergeFile + "\" as your data source through the MS Word Mailings / Select Recipients menu option.  Microsoft Word will then save the data source setting for future use." +
                "\r\n\r\n" +
                "On subsequent openings of the document, you will see a cryptic message of the form \"SELECT * FROM ...\", to which you can simply click the 'Yes' button.";

                ExtDesk_MessageBox.DisplayInfoWithHelp(context, this, strHint, HelpUrl, 350, 160);

                // Opens the document by passing its path to Process.Start.
                Process.Start(strFile);
            }

            return DialogResult.OK;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void ActionProcess_WriteMergeFile_FromDataGrid(StreamWriter writer)
        {
            StringBuilder stringbuilder;
            int intRow;

            int intModulus = 100;

            // Progress advances once every intModulus (100) rows, so the window gets Rows.Count /
            // 100 + 1 steps. For example, 250 rows gives 3 steps, with Step called after rows 100
            // and 200.
            ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(context, this, datagridunit.Rows.Count / intModulus + 1);
            progress.Launch();

            progress.SetText("Creating file...");

            try
            {
                // The header and every row use the same column array, so the header names and the
                // row values stay aligned.
                DataGridViewColumn[] datagridviewcolumns = datagridunit.GetDisplayColumns(false);

                DataGridViewColumn datagridviewcolumn;

                string strColumnHeads = "";

                for (int i = 0; i < datagridviewcolumns.Length; i++)
                {
                    datagridviewcolumn = datagridviewcolumns[i];
                    // Each display column is expected to carry an ExtDesk_DataGridViewColumnExt in
                    // its Tag. A MergeKeyword set there replaces the header text as the CSV column
                    // name.
                    ExtDesk_DataGridViewColumnExt datagridviewcolumnExt = (ExtDesk_DataGridViewColumnExt)datagridviewcolumn.Tag;

                    if (strColumnHeads.Length != 0) strColumnHeads += ",";
                    string strHeader = datagridviewcolumn.HeaderText;
                    if (datagridviewcolumnExt.MergeKeyword != null) strHeader = datagridviewcolumnExt.MergeKeyword;
                    strColumnHeads += ExtCore_String.GetLiteralDouble(context, strHeader);
                }

                writer.WriteLine(strColumnHeads);

                // One builder is shared by all rows and cleared by the detail method, so no row
                // allocates a builder of its own.
                stringbuilder = new StringBuilder(16000);

                int intCount = 0;

                for (intRow = 0; intRow < datagridunit.Rows.Count; intRow++)
                {
                    // Cancelling stops before the next row is written. The rows already written
                    // stay in the file, which ActionProcess then closes.
                    if (progress.Cancel)
                    {
                        break;
                    }

                    ActionProcess_WriteMergeFile_FromDataGrid_Detail(writer, intRow, stringbuilder, datagridviewcolumns);

                    intCount++;
                    if ((intCount % intModulus) == 0)
                    {
                        string strPrompt = "Exporting grid contents, " + intCount.ToString() + " of " + datagridunit.Rows.Count + " written.";
                        progress.Step(strPrompt);
                    }
                }
            }
            finally
            {
                // The progress window is closed even when writing a row throws, so the exception
                // reaches ActionProcess's catch without leaving the window open.
                progress.Close();
            }

            string strComment = string.Format("{0} merge file created -- record count: {1}", sqltable.DisplayName, datagridunit.Rows.Count);

            // The comment names the table's display name and the grid's full row count.
            SqlResult rc = CreateCommentTransaction(strComment);
            if (rc != SqlResult.OK) return;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void ActionProcess_WriteMergeFile_FromDataGrid_Detail(StreamWriter writer, int intRow, StringBuilder stringbuilder, DataGridViewColumn[] datagridviewcolumns)
        {
            // Clears the caller's shared builder; the comma test below relies on it starting
            // empty.
            stringbuilder.Length = 0;

            DataGridViewColumn column;

            // The row must be an ExtDesk_DataGridViewRow, or the cast throws.
            ExtDesk_DataGridViewRow datagridviewrow = (ExtDesk_DataGridViewRow)this.datagridunit.datagridview.Rows[intRow];

            for (int i = 0; i < datagridviewcolumns.Length; i++)
            {
                column = datagridviewcolumns[i];

                if (stringbuilder.Length != 0) stringbuilder.Append(",");

                DataGridViewCell datagridviewcell = datagridviewrow.Cells[column.Index];
                object value = datagridviewcell.Value;

                ExtDesk_DataGridViewColumn.AppendExportValue(context, stringbuilder, column, value);
            }

            writer.WriteLine(stringbuilder.ToString());
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void ActionProcess_WriteMergeFile_FromDataTable(StreamWriter writer)
        {
            StringBuilder stringbuilder = new StringBuilder(4096);

            string strLine;

            for (int i = 0; i < listDescriptors.Count; i++)
            {
                ExtCore_MergeKeyword keyword = listDescriptors[i];

                if (stringbuilder.Length != 0) stringbuilder.Append(",");

                String strMergeKeyword = keyword.Keyword;
                // Keywords go into the header exactly as written, while the values below are
                // requested with applyquotes and applynullifempty set.
                stringbuilder.Append(strMergeKeyword);
            }

            strLine = stringbuilder.ToString();

            writer.WriteLine(strLine);

            for (int intRow = 0; intRow < sqltable.dtable.Rows.Count; intRow++)
            {
                // GetMergeValue takes no row argument, so it relies on GetData having positioned
                // the table on intRow. Rows where GetData returns a non-zero code, or where
                // RowIncluded is false, are skipped.
                int rc = sqltable.GetData(intRow);
                if (rc != 0) continue;

                if (!sqltable.RowIncluded) continue;

                stringbuilder.Length = 0;

                for (int i = 0; i < listDescriptors.Count; i++)
                {
                    ExtCore_MergeKeyword keyword = listDescriptors[i];

                    if (stringbuilder.Length != 0) stringbuilder.Append(",");
                    string strValue = keyword.Descriptor.GetMergeValue(keyword.Format, applyquotes: true, applynullifempty: true);

                    stringbuilder.Append(strValue);
                }

                strLine = stringbuilder.ToString();

                writer.WriteLine(strLine);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MapField(String strKeyword, ExtCore_DescObj descobj)
        {
            ExtCore_MergeKeyword keyword = new ExtCore_MergeKeyword(strKeyword, descobj);
            listDescriptors.Add(keyword);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MapField(String strKeyword, ExtCore_DescObj descobj, ExtCore_DescObj descobj2)
        {
            ExtCore_MergeKeyword keyword = new ExtCore_MergeKeyword(strKeyword, descobj);
            keyword.Descriptor2 = descobj2;

            listDescriptors.Add(keyword);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MapField(String strKeyword, ExtCore_DescObj descobj, String strFormat)
        {
            ExtCore_MergeKeyword keyword = new ExtCore_MergeKeyword(strKeyword, descobj, strFormat);
            listDescriptors.Add(keyword);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void OnCheckedChanged(object objSender, EventArgs args)
        {
            SetControlsEnableState();
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public override void PrepareAfterLaunch()
        {
            base.PrepareAfterLaunch();
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Write Letter Using MS Word";
            SupportsResizing = true;

            layout.OpenColumn();

            ctlCreateMergeFile = layout.CreateCheckBox("Create merge data file (using document name, but with a .csv extension)", 320, 40);

            if (ExplicitlySpecifyKeywords)
            {
                layout.y += 10;

                layout.OpenIndent();
                ctlKeywords = layout.CreateCheckedListPanel("Merge Keywords", 300, 140, true);
                layout.CloseIndent();
                layout.y += 10;
            }

            ctlOpenDocument = layout.CreateCheckBox("Open Microsoft Word document", 250);
            layout.OpenIndent();
            ctlOpenNew = layout.CreateRadioButton("Open new document", 250);
            ctlOpenExisting = layout.CreateRadioButton("Open existing document", 250);
            layout.CloseIndent();

            layout.NewLine();
            layout.NewLine();

            ExtDesk_LinkLabel ctlShowHelp = layout.CreateLinkLabel("For additional guidance...", 200, HelpUrl);
            ctlShowHelp.RegisterLinkClicked(ctlShowHelp.OnClickHttp);

            layout.CloseColumn();

            // By default both steps are selected and the existing-document branch is chosen.
            ctlCreateMergeFile.Checked = true;
            ctlOpenDocument.Checked = true;

            ctlOpenExisting.Checked = true;

            // When the keyword list is present it takes the extra height on resize, so the
            // controls below it are anchored bottom-left to stay under it.
            if (ExplicitlySpecifyKeywords)
            {
                ctlKeywords.AnchorAllSides();

                ctlOpenDocument.AnchorBottomLeft();
                ctlOpenNew.AnchorBottomLeft();
                ctlOpenExisting.AnchorBottomLeft();

                PrepareKeywords();
            }

            // The click handlers are attached only after the initial Checked values are set, so
            // the enable state is applied here directly, once.
            SetControlsEnableState();

            ctlCreateMergeFile.RegisterClick(OnCheckedChanged);
            ctlOpenDocument.RegisterClick(OnCheckedChanged);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public override void PrepareControls_After()
        {
            if (ExplicitlySpecifyKeywords)
            {
                ctlKeywords.PrepareAfter();
                ctlKeywords.ShowAll();
            }
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void PrepareKeywords()
        {
            if (sqltable is TrlCore_SqlTable_Voter)
                MergeKeywords_Contact();

            else if (sqltable is TrlCore_SqlTable_Contribution)
                MergeKeywords_Contribution();

            else if (sqltable is TrlCore_SqlTable_PledgeDetail)
                MergeKeywords_PledgeDetail();

            else if (sqltable is TrlCore_SqlTable_PledgeHeader)
                MergeKeywords_PledgeHeader();

            else if (sqltable is TrlCore_SqlTable_SoftCredit)
                MergeKeywords_SoftCredit();

            else
                throw new NotSupportedException();

            // Entries are numbered from 1 in list order; for example, the third keyword gets
            // number 3.
            int intNumber = 1;

            for (int i = 0; i < listDescriptors.Count; i++)
            {
                ExtCore_MergeKeyword keyword = listDescriptors[i];

                ctlKeywords.AddFull(keyword.Keyword, intNumber++, keyword.Descriptor, true);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact()
        {
            TrlCore_SqlTable_Voter sqlvoter = sqltable as TrlCore_SqlTable_Voter;

            MergeKeywords_Contact_Name(sqlvoter);
            MergeKeywords_Contact_PrimaryContact(sqlvoter);
            MergeKeywords_Contact_Address(sqlvoter);
            MergeKeywords_Contact_Contact(sqlvoter);
            MergeKeywords_Contact_User(sqlvoter);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact_Address(TrlCore_SqlTable_Voter sqlvoter)
        {
            // Each address group maps the same eight parts under its own prefix. The PostalCode
            // keywords read the ZipCode descriptor, and Address Block reads the combined street,
            // city, state and zip descriptor.
            MapField("Default Display Street", sqlvoter.sqladdressDefaultDisplay.Street);
            MapField("Default Display Street2", sqlvoter.sqladdressDefaultDisplay.Street2);
            MapField("Default Display Street3", sqlvoter.sqladdressDefaultDisplay.Street3);
            MapField("Default Display City", sqlvoter.sqladdressDefaultDisplay.City);
            MapField("Default Display State", sqlvoter.sqladdressDefaultDisplay.State);
            MapField("Default Display PostalCode", sqlvoter.sqladdressDefaultDisplay.ZipCode);
            MapField("Default Display Address Block", sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock);
            MapField("Default Display County", sqlvoter.sqladdressDefaultDisplay.County);

            MapField("Home Street", sqlvoter.sqladdressHome.Street);
            MapField("Home Street2", sqlvoter.sqladdressHome.Street2);
            MapField("Home Street3", sqlvoter.sqladdressHome.Street3);
            MapField("Home City", sqlvoter.sqladdressHome.City);
            MapField("Home State", sqlvoter.sqladdressHome.State);
            MapField("Home PostalCode", sqlvoter.sqladdressHome.ZipCode);
            MapField("Home Address Block", sqlvoter.sqladdressHome.StreetCityStateZipBlock);
            MapField("Home County", sqlvoter.sqladdressHome.County);

            MapField("Mail Street", sqlvoter.sqladdressMailing.Street);
            MapField("Mail Street2", sqlvoter.sqladdressMailing.Street2);
            MapField("Mail Street3", sqlvoter.sqladdressMailing.Street3);
            MapField("Mail City", sqlvoter.sqladdressMailing.City);
            MapField("Mail State", sqlvoter.sqladdressMailing.State);
            MapField("Mail PostalCode", sqlvoter.sqladdressMailing.ZipCode);
            MapField("Mail Address Block", sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
            MapField("Mail County", sqlvoter.sqladdressMailing.County);

            MapField("Work Street", sqlvoter.sqladdressWork.Street);
            MapField("Work Street2", sqlvoter.sqladdressWork.Street2);
            MapField("Work Street3", sqlvoter.sqladdressWork.Street3);
            MapField("Work City", sqlvoter.sqladdressWork.City);
            MapField("Work State", sqlvoter.sqladdressWork.State);
            MapField("Work PostalCode", sqlvoter.sqladdressWork.ZipCode);
            MapField("Work Address Block", sqlvoter.sqladdressWork.StreetCityStateZipBlock);
            MapField("Work County", sqlvoter.sqladdressWork.County);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact_Contact(TrlCore_SqlTable_Voter sqlvoter)
        {
            MapField("CellPhone", sqlvoter.PhoneCell);
            MapField("HomePhone", sqlvoter.PhoneHome);
            MapField("WorkPhone", sqlvoter.PhoneBus);
            MapField("Email", sqlvoter.EmailAddress);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact_Name(TrlCore_SqlTable_Voter sqlvoter)
        {
            // Both "FirstName" and "FirstName / OrganizationName" map to the same descriptor, so
            // those two columns carry identical values.
            MapField("Title", sqlvoter.Title);
            MapField("FirstName", sqlvoter.FirstName);
            MapField("FirstName / OrganizationName", sqlvoter.FirstName);
            MapField("MiddleName", sqlvoter.MiddleName);
            MapField("LastName", sqlvoter.LastName);
            MapField("Suffix", sqlvoter.Suffix);
            MapField("NickName", sqlvoter.NickName);
            // Uses the two-descriptor overload, with NickName as the Descriptor and FirstName in
            // Descriptor2.
            MapField("NickName or FirstName", sqlvoter.NickName, sqlvoter.FirstName);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact_PrimaryContact(TrlCore_SqlTable_Voter sqlvoter)
        {
            // These are the same name keywords, prefixed "PrimaryContact:" and read through
            // sqlvoter.sqlvoterPrimaryContact.
            MapField("PrimaryContact:Title", sqlvoter.sqlvoterPrimaryContact.Title);
            MapField("PrimaryContact:FirstName", sqlvoter.sqlvoterPrimaryContact.FirstName);
            MapField("PrimaryContact:MiddleName", sqlvoter.sqlvoterPrimaryContact.MiddleName);
            MapField("PrimaryContact:LastName", sqlvoter.sqlvoterPrimaryContact.LastName);
            MapField("PrimaryContact:Suffix", sqlvoter.sqlvoterPrimaryContact.Suffix);
            MapField("PrimaryContact:NickName", sqlvoter.sqlvoterPrimaryContact.NickName);
            MapField("PrimaryContact:NickName or FirstName", sqlvoter.sqlvoterPrimaryContact.NickName, sqlvoter.sqlvoterPrimaryContact.FirstName);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void MergeKeywords_Contact_User(TrlCore_SqlTable_Voter sqlvoter)
        {
            // Some keyword names differ from the descriptor names: UserDate01 reads UserDate1, and
            // UserAmount01 to UserAmount03 read UserDecimal01 to UserDecimal03.
            MapField("User001", sqlvoter.User001);
            MapField("User002", sqlvoter.User002);
            MapField("User003", sqlvoter.User003);
            MapField("User004", sqlvoter.User004);
            MapField("User005", sqlvoter.User005);
            MapField("User006", sqlvoter.User006);
            MapField("User007", sqlvoter.User007);
            MapField("User008", sqlvoter.User008);
            MapField("User009", sqlvoter.User009);
            MapField("User010", sqlvoter.User010);
            MapField("User011", sqlvoter.User011);
            MapField("User012", sqlvoter.User012);
            MapField("UserDate01", sqlvoter.UserDate1);
            MapField("UserDate02", sqlvoter.UserDate2);
            MapField("UserDate03", sqlvoter.UserDate3);
            MapField("UserAmount01", sqlvoter.UserDecimal01);
            MapField("UserAmount02", sqlvoter.UserDecimal02);
            MapField("UserAmount03", sqlvoter.UserDecimal03);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void MergeKeywords_Contribution()
        {
            TrlCore_SqlTable_Contribution sqlcontribution = sqltable as TrlCore_SqlTable_Contribution;

            TrlCore_SqlTable_Voter sqlvoter = sqlcontribution.sqlvoter;

            MapField("ContributionDate", sqlcontribution.ContributionDate, "d");
            MapField("Amount", sqlcontribution.Amount);

            MergeKeywords_Contact_Contact(sqlcontribution.sqlvoter);
            MergeKeywords_Contact_Address(sqlcontribution.sqlvoter);
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void MergeKeywords_PledgeDetail()
        {
            TrlCore_SqlTable_PledgeDetail sqlpledgedetail = sqltable as TrlCore_SqlTable_PledgeDetail;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void MergeKeywords_PledgeHeader()
        {
            TrlCore_SqlTable_PledgeHeader sqlpledgeheader = sqltable as TrlCore_SqlTable_PledgeHeader;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public void MergeKeywords_SoftCredit()
        {
            TrlCore_SqlTable_SoftCredit sqlsoftcredit = sqltable as TrlCore_SqlTable_SoftCredit;
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        public void SetControlsEnableState()
        {
            // The radio buttons follow ctlOpenDocument. Disabling them does not change which one
            // is checked, and ActionProcess still reads that choice.
            if (ctlOpenDocument.Checked)
            {
                ctlOpenNew.Enabled = true;
                ctlOpenExisting.Enabled = true;
            }
            else
            {
                ctlOpenNew.Enabled = false;
                ctlOpenExisting.Enabled = false;
            }
        }

        ////////////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////////////
        ///
        public override void VerifyParameters()
        {
        }
    }
}
