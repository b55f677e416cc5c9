/*
 * Runs a voter import from a mapped source table, and makes sure the attribute folder and item
 * rows that the import's attribute builders need exist. ActionProcess rebuilds sqlvoterimport on
 * each run and verifies the attribute builders. It checks that the street and house-number
 * mappings come in pairs, asks address questions in a modal dialog, and prepares a fresh
 * TrlDesk_VoterImport with the shared tables and flags. It then sends the work to the CSV,
 * TB-import or other routine chosen by the launching dialog's file-type id. The attribute-builder
 * methods read sqlvoterimport, so ActionProcess must have built it first. They also use
 * sqlvoterattribute and a caller-supplied connection, and the constructor leaves sqlvoterattribute
 * and sqlvoter unset.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Compared with FormSelectImport.ctlImportFileType.GetId() to pick the import routine; any
        /// id other than these two goes to ActionProcess_Other.
        /// </summary>
        const int FileTypeCSV = 2;
        const int FileTypeTBImport = 13;
        /// <summary>
        /// In merge mode, when City is not mapped, only this precision id lets the import go ahead
        /// instead of asking for City.
        /// </summary>
        const int PrecisionAddress = 3;
        ExtCore_ArrayList ArrayParty;
        /// <summary>
        /// ColumnNameList and ListBoxName are passed, with sqldatabase_source and StrTable, into
        /// each new TrlCore_SqlTable_Voter_Import built by ActionProcess.
        /// </summary>
        public ExtCore_ArrayList ColumnNameList;
        public ExtCore_ArrayList FieldList;
        public ExtCore_ArrayList ListBoxName;
        public ExtDesk_Button ctlMatchFields, ctlPatch, ctlPreCheck;
        public ExtDesk_CheckBox ctlBulkLoad, ctlDistinct, ctlError, ctlLogUpdate, ctlMerge, ctlONLYupdate, ctlPerformanceTestMode, UseColumnNameinLogArray;
        public ExtDesk_ComboBox ctlPrecision, ctlTable;
        public ExtDesk_DecimalBox ctlErrorPercent;
        public ExtDesk_IntegerBox ctlRecordsToSkip;
        ExtDesk_ListView ctlViews;
        public ExtDesk_RichTextBox ctlMergeNote;
        public ExtDesk_RichTextPanel ctlWhere;
        public ExtCore_SqlDatabase sqldatabase_source;
        public ExtDesk_TabControl TabControl;
        public ExtDesk_TabPage TabPage_Error, TabPage_General, TabPage_Options, TabPage_Performance, TabPage_Source;
        public ExtDesk_TextBox ctlOrder;
        int IntCodeSource;
        public int IntCountCreateVoter, IntCountUpdateVoter, IntSourceAttributeID, IntFileType ;
        DialogResult DlgResultClass;
        public FileInfo FileInfoCSV;
        public StreamReader StreamReaderCSV;
        public string StrPathDB, StrSource, StrTable;
        TrlDesk_Compact_Import_AddressQuestions CompactAddressQuestions;
        TrlDesk_Compact_Import_MainLoadDialog FormSelectImport;
        public TrlDesk_Export_Utilities Export;
        /// <summary>
        /// Both address tables are handed to VoterImport only when address processing is required.
        /// </summary>
        TrlCore_SqlTable_Address sqladdress2;
        TrlCore_SqlTable_Address sqladdress;
        TrlCore_SqlTable_Log sqllog;
        public TrlCore_SqlTable_Voter_Import sqlvoterimport;
        public TrlCore_SqlTable_Voter sqlvoter;
        TrlCore_SqlTable_VoterAddress sqlvoteraddress;
        public TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment;
        public TrlCore_SqlTable_VoterCommittee sqlvotercommittee;
        decimal DecContributionLimit { get; set; }
        private int IntElectionId { get; set; }
        private int IntElectionIdAlt { get; set; }
        private int IntSourceID { get; set; }
        /// <summary>
        /// Read right after SetAddressProcessingRequired in ActionProcess; it decides whether the
        /// address pairing checks, the address dialog and the address tables are used at all.
        /// </summary>
        public bool FlgAddressProcessingRequired = false;
        /// <summary>
        /// Reset to false at the start of each dispatch decision, so a value left from an earlier
        /// run never carries over.
        /// </summary>
        public bool FlgBulkLoad = false;
        bool FlgConsoleOn = false;
        public bool FlgMailAddress3Created = false;
        protected bool FlgPreImportError = false;
        protected bool FlgPreImportWarning = false;
        public int LastVoterID = 0;
        ImageList Imagelist = new ImageList();
        string StrDefaultCountyValue = "";
        /// <summary>
        /// Its value at the time VoterImport is configured is copied to VoterImport.StrLogLine,
        /// after CreateColumnMappingLogNote and ActionProcess_PrepareVoter have run.
        /// </summary>
        string StrLogLine = "";
        string StrNotInstalled = "";
        public StringBuilder StrEmailsImported = new StringBuilder();
        TrlDesk_VoterImport VoterImport;

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // ==================================================================================================
        ///<Summary>******************** TrlDesk_Compact_Import_NewVoters \ New **************************** </Summary>
        public TrlDesk_Compact_Import_NewVoters(TrlCore_Context context, Control controlOwner, TrlDesk_Compact_Import_MainLoadDialog FormSelectImport) : base(context, controlOwner)
        {
            // The lists and table wrappers are created once per panel; ActionProcess reuses them
            // across runs, and sqlvoterimport and VoterImport are the ones rebuilt each time.
            ColumnNameList = new ExtCore_ArrayList(context);
            FieldList = new ExtCore_ArrayList(context);
            ListBoxName = new ExtCore_ArrayList(context);
            Export = new TrlDesk_Export_Utilities(context);
            sqladdress2 = new TrlCore_SqlTable_Address(context, true);
            sqladdress = new TrlCore_SqlTable_Address(context, true);
            sqllog = new TrlCore_SqlTable_Log(context, true);
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context, true);
            sqlvotercommittee = new TrlCore_SqlTable_VoterCommittee(context);
            // Sets the base panel's window identity and preference version; the values are used as
            // given.
            WindowId = 51707;
            WindowPreferenceVersion = 1;
            // Any exception from clearing the console is swallowed, so a console problem cannot
            // stop the panel from being built; the clear itself happens only for developers.
            if (FlgConsoleOn)
                try
                {
                    if (context.global.Developer) ExtCore_Console.Clear(context);
                }
                catch (Exception) { }
            // The launching dialog is kept because ActionProcess reads its file-type selector to
            // choose the import routine.
            this.FormSelectImport = FormSelectImport;
            // Selects only the VoterId and CommitteeId columns on the committee table wrapper.
            sqlvotercommittee.SelectColumn(sqlvotercommittee.VoterId);
            sqlvotercommittee.SelectColumn(sqlvotercommittee.CommitteeId);
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        // ==================================================================================================
        ///<Summary>******************** TrlDesk_Compact_Import_NewVoters \ ActionProcess **************************** </Summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            // Rebuilt on every run from the current source database, table and column lists, so
            // mapping changes made between runs take effect; the attribute-builder methods iterate
            // this object's arraylistAttributeBuilders.
            sqlvoterimport = new TrlCore_SqlTable_Voter_Import(context, sqldatabase_source, StrTable, ColumnNameList, ListBoxName);
            //========== .
            DialogResult verifyResult = ActionProcess_VerifyAttributeBuilders();
            // Any result other than OK ends the run at once and is passed back unchanged.
            if (verifyResult != DialogResult.OK) return verifyResult;
            //========== .
            bool flgSecondAddress = false;
            // flgSecondAddress goes by ref so the method can set it; its value later goes to both
            // the address dialog and VoterImport.
            SetAddressProcessingRequired(ref flgSecondAddress);
            if (FlgAddressProcessingRequired)
            {
                // The street part and the number part must be mapped together, and either member
                // of each pair is enough: for example, StreetName mapped with neither
                // HouseNumBuilder1 nor StreetNumber shows the first message and aborts.
                if (sqlvoterimport.NA_StreetBuilder1 != null || sqlvoterimport.NA_StreetName != null)
                {
                    if (sqlvoterimport.NA_HouseNumBuilder1 == null && sqlvoterimport.NA_StreetNumber == null)
                    {
                        MessageBox.Show("House Number Builder or Street Number not set, required when Street Builder or Street Name set.");
                        return DialogResult.Abort;
                    }

                }
                if (sqlvoterimport.NA_HouseNumBuilder1 != null || sqlvoterimport.NA_StreetNumber != null)
                {
                    if (sqlvoterimport.NA_StreetBuilder1 == null && sqlvoterimport.NA_StreetName == null)
                    {
                        MessageBox.Show("Street Builder or Street Name not set, required when House Number Builder or Street Number set.");
                        return DialogResult.Abort;
                    }
                }
                // The dialog shares this import table and the second-address flag; Cancel
                // re-enables the process button and aborts, any other result continues, and the
                // dialog object itself is later handed to VoterImport.
                CompactAddressQuestions = new TrlDesk_Compact_Import_AddressQuestions(context, this);
                CompactAddressQuestions.sqlvoterimport = sqlvoterimport;
                CompactAddressQuestions.FlgSecondAddress = flgSecondAddress;
                CompactAddressQuestions.LaunchAsModalDialog();
                if (CompactAddressQuestions.DialogResult == DialogResult.Cancel)
                {
                    EnableProcessButton();
                    return DialogResult.Abort;
                }
            }
            //========== .
            CreateColumnMappingLogNote();
            //========== .
            ActionProcess_PrepareVoter();
            //========== .
            VoterImport = new TrlDesk_VoterImport(context);
            // VoterImport is created fresh for each run and receives the shared objects by
            // assignment, so it works on the same import, voter and address tables this panel
            // holds.
            VoterImport.FlgAddressProcessingRequired = FlgAddressProcessingRequired;
            VoterImport.sqlvoterimport = sqlvoterimport;
            VoterImport.sqlvoter = sqlvoter;
            VoterImport.StrLogLine = StrLogLine;
            //---------- .
            if (FlgAddressProcessingRequired)
            {
                VoterImport.CompactAddressQuestions = CompactAddressQuestions;
                VoterImport.FlgSecondAddress = flgSecondAddress;
                VoterImport.sqladdress = sqladdress;
                VoterImport.sqladdress2 = sqladdress2;
                // Called after the assignments above, so the helper already holds both address
                // tables, the dialog and the flag when it runs.
                VoterImport.GetTheTwoUpdateTables_New();
            }
            //========== .
            FlgBulkLoad = false;
            // Bulk load is used only when all three hold: developer mode, merge unchecked, and
            // bulk load checked; a developer with merge checked gets false even if bulk load is
            // ticked.
            if (context.global.Developer)
            {
                if (!ctlMerge.Checked)
                {
                    if (ctlBulkLoad.Checked) FlgBulkLoad = true;
                }
            }
            //========== .
            int fieldtype = FormSelectImport.ctlImportFileType.GetId();
            int intPrecision;
            // A missing precision control counts as precision 0, which in merge mode takes the
            // first branch below with no column checks.
            if (ctlPrecision != null) intPrecision = ctlPrecision.GetId(); else intPrecision = 0;
            // Without merge, the import always goes ahead. With merge, precision 0 goes ahead;
            // otherwise a mapped City needs either FullName or both FirstName and LastName, and an
            // unmapped City is accepted only at PrecisionAddress. For example, merge on, precision
            // 1, City and FirstName mapped, LastName unmapped shows "Be sure that Last Name is
            // set" and returns Abort.
            if (!ctlMerge.Checked)
                switch (fieldtype)
                {
                    // Each branch runs the chosen routine, re-enables the process button and
                    // returns OK; the same three-way choice repeats in each accepted path below.
                    case FileTypeCSV:
                        ActionProcess_CSV();
                        EnableProcessButton();
                        return DialogResult.OK;
                    case FileTypeTBImport:
                        ActionProcess_TBImportFile();
                        EnableProcessButton();
                        return DialogResult.OK;
                    default:
                        ActionProcess_Other();
                        EnableProcessButton();
                        return DialogResult.OK;
                }
            else
            {
                // Precision 0 skips the City and name checks completely.
                if (intPrecision == 0)
                {
                    switch (fieldtype)
                    {
                        case FileTypeCSV:
                            ActionProcess_CSV();
                            EnableProcessButton();
                            return DialogResult.OK;
                        case FileTypeTBImport:
                            ActionProcess_TBImportFile();
                            EnableProcessButton();
                            return DialogResult.OK;
                        default:
                            ActionProcess_Other();
                            EnableProcessButton();
                            return DialogResult.OK;
                    }
                }
                if (sqlvoterimport.NA_City != null)
                {
                    if (sqlvoterimport.FullName != null)
                    {
                        switch (fieldtype)
                        {
                            case FileTypeCSV:
                                ActionProcess_CSV();
                                EnableProcessButton();
                                return DialogResult.OK;
                            case FileTypeTBImport:
                                ActionProcess_TBImportFile();
                                EnableProcessButton();
                                return DialogResult.OK;
                            default:
                                ActionProcess_Other();
                                EnableProcessButton();
                                return DialogResult.OK;
                        }

                    }
                    else
                    {
                        if (sqlvoterimport.FirstName != null)
                        {
                            if (sqlvoterimport.LastName != null)
                            {
                                switch (fieldtype)
                                {
                                    case FileTypeCSV:
                                        ActionProcess_CSV();
                                        EnableProcessButton();
                                        return DialogResult.OK;
                                    case FileTypeTBImport:
                                        ActionProcess_TBImportFile();
                                        EnableProcessButton();
                                        return DialogResult.OK;
                                    default:
                                        ActionProcess_Other();
                                        EnableProcessButton();
                                        return DialogResult.OK;
                                }
                            }
                            else
                                MessageBox.Show("Be sure that Last Name is set");
                        }
                        else
                            MessageBox.Show("Be sure that First Name is set");
                    }
                }
                else
                {
                    // With City unmapped, a precision other than PrecisionAddress shows the City
                    // message and falls through to Abort.
                    if(intPrecision != PrecisionAddress)
                        MessageBox.Show("Be sure that City is set");
                    else
                    {
                        // Writes a trace line with the source location to the developer console
                        // before sending the work on, only on the City-less PrecisionAddress path.
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("ActionProcess", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", 363) + " 1");
                        switch (fieldtype)
                        {
                            case FileTypeCSV:
                                ActionProcess_CSV();
                                EnableProcessButton();
                                return DialogResult.OK;
                            case FileTypeTBImport:
                                ActionProcess_TBImportFile();
                                EnableProcessButton();
                                return DialogResult.OK;
                            default:
                                ActionProcess_Other();
                                EnableProcessButton();
                                return DialogResult.OK;
                        }
                    }
                }
                // Reached only after one of the City, First Name or Last Name messages has been
                // shown.
                return DialogResult.Abort;
            }
        }
        /// <summary>
        /// Each builder is handled by the first field that is set: a folder name goes to the nested
        /// path, an attribute name alone goes to the basic path, and a value alone needs no
        /// attribute row and is skipped. A builder with none of the three throws, which stops the
        /// loop and leaves the rest of the builders unprocessed. Inserts go through the connection
        /// passed in.
        /// </summary>
        public void ActionProcess_CreateAttributeBuilder(ExtCore_SqlConn sqlconn)
        {
            foreach (TrlCore_AttributeBuilder attributebuilder in sqlvoterimport.arraylistAttributeBuilders)
            {
                if (attributebuilder.descstrAttributeFolderName != null)
                {
                    ActionProcess_CreateAttributeBuilder_Nested(sqlconn, attributebuilder);
                    continue;
                }
                if (attributebuilder.descstrAttributeName != null)
                {
                    ActionProcess_CreateAttributeBuilder_Basic(sqlconn, attributebuilder);
                    continue;
                }
                if(attributebuilder.descstrValue != null) continue;
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder", 404);
            }
        }
        /// <summary>
        /// Makes sure an item named after the builder exists directly under FolderAttributeID. A
        /// name that is empty after TrimEnd does nothing, and a zero folder id throws. If the row
        /// found or inserted is a folder, the item is sought or created as "&lt;name&gt; [Attribute
        /// Item]" under the same parent, and the method throws if that row is also a folder.
        /// Example: "Volunteer " trims to "Volunteer"; if a folder by that name exists, the item
        /// "Volunteer [Attribute Item]" is used instead.
        /// </summary>
        public void ActionProcess_CreateAttributeBuilder_Basic(ExtCore_SqlConn sqlconn, TrlCore_AttributeBuilder attributebuilder)
        {
            string name = attributebuilder.descstrAttributeName.Text.TrimEnd();
            if(name == "") return;
            if (attributebuilder.FolderAttributeID == 0) throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder_Basic", 420);
            // The lookup key is the pair (parent id, name), so the same name under a different
            // parent is a separate row.
            sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, name);
            if (sqlvoterattribute.drow == null)
            {
                sqlvoterattribute.SqlInitialize();
                sqlvoterattribute.AttributeParentId.Data = attributebuilder.FolderAttributeID;
                sqlvoterattribute.AttributeName.Text = name;
                sqlvoterattribute.SqlInsert(sqlconn);
                sqlvoterattribute.CreateDataRow();
            }
            // This reads whichever row was just found or inserted; the insert above does not set
            // IsFolder itself.
            if (sqlvoterattribute.IsFolder.Data)
            {
                name += " [Attribute Item]";
                sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, name);
                if (sqlvoterattribute.drow == null)
                {
                    sqlvoterattribute.SqlInitialize();
                    sqlvoterattribute.AttributeParentId.Data = attributebuilder.FolderAttributeID;
                    sqlvoterattribute.AttributeName.Text = name;
                    sqlvoterattribute.SqlInsert(sqlconn);
                    sqlvoterattribute.CreateDataRow();
                }
                // A folder still holding the suffixed name leaves no usable item name, so
                // processing stops with an exception.
                if (sqlvoterattribute.IsFolder.Data) throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder_Basic", 446);
            }
        }
        /// <summary>
        /// Makes a two-level path: a folder under FolderAttributeID, then an item under that
        /// folder. Both texts are trimmed before use, and an empty folder or an empty name returns
        /// without any change. Example: folder "Events" and name "Gala" make sure "Events" exists
        /// as a folder under FolderAttributeID, then make sure "Gala" exists under the id of
        /// Events.
        /// </summary>
        public void ActionProcess_CreateAttributeBuilder_Nested(ExtCore_SqlConn sqlconn, TrlCore_AttributeBuilder attributebuilder)
        {
            string folder = attributebuilder.descstrAttributeFolderName.Text.TrimEnd();
            string name = attributebuilder.descstrAttributeName.Text.TrimEnd();
            if(folder == "") return;
            if(name == "") return;
            if (attributebuilder.FolderAttributeID == 0)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder_Nested", 465);
            }
            sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, folder);
            if (sqlvoterattribute.drow == null)
            {
                sqlvoterattribute.SqlInitialize();
                sqlvoterattribute.AttributeParentId.Data = attributebuilder.FolderAttributeID;
                sqlvoterattribute.AttributeName.Text = folder;
                // Folders inserted here are marked IsFolder, unlike the item inserts.
                sqlvoterattribute.IsFolder.Data = true;
                sqlvoterattribute.SqlInsert(sqlconn);
                sqlvoterattribute.CreateDataRow();
            }
            // If the name is already taken by a non-folder row under this parent, the folder is
            // sought or created as "<folder> [Attribute Folder]" instead, and the method throws if
            // that row is not a folder either.
            if (!sqlvoterattribute.IsFolder.Data)
            {
                folder += " [Attribute Folder]";
                sqlvoterattribute.FindRowUsingViewKeys(attributebuilder.FolderAttributeID, folder);
                if (sqlvoterattribute.drow == null)
                {
                    sqlvoterattribute.SqlInitialize();
                    sqlvoterattribute.AttributeParentId.Data = attributebuilder.FolderAttributeID;
                    sqlvoterattribute.AttributeName.Text = folder;
                    sqlvoterattribute.IsFolder.Data = true;
                    sqlvoterattribute.SqlInsert(sqlconn);
                    sqlvoterattribute.CreateDataRow();
                }
                if (!sqlvoterattribute.IsFolder.Data)
                {
                    throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder_Nested", 493);
                }
            }
            // The id of the folder row just found or inserted must be taken now, because the next
            // lookup replaces the current row.
            int FolderIdParent = sqlvoterattribute.AttributeId.Data;
            sqlvoterattribute.FindRowUsingViewKeys(FolderIdParent, name);
            if (sqlvoterattribute.drow == null)
            {
                sqlvoterattribute.SqlInitialize();
                sqlvoterattribute.AttributeParentId.Data = FolderIdParent;
                sqlvoterattribute.AttributeName.Text = name;
                sqlvoterattribute.SqlInsert(sqlconn);
                sqlvoterattribute.CreateDataRow();
            }
            // This follows the same item rule as the basic path, now under the resolved folder: a
            // folder holding the item's name makes the code use the " [Attribute Item]" suffix,
            // and the method throws if that row is still a folder.
            if (sqlvoterattribute.IsFolder.Data)
            {
                name += " [Attribute Item]";
                sqlvoterattribute.FindRowUsingViewKeys(FolderIdParent, name);
                if (sqlvoterattribute.drow == null)
                {
                    sqlvoterattribute.SqlInitialize();
                    sqlvoterattribute.AttributeParentId.Data = FolderIdParent;
                    sqlvoterattribute.AttributeName.Text = name;
                    sqlvoterattribute.SqlInsert(sqlconn);
                    sqlvoterattribute.CreateDataRow();
                }
                if (sqlvoterattribute.IsFolder.Data) throw new ExtCore_Exception(null, "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_NewVoters.CS", "ActionProcess_CreateAttributeBuilder_Nested", 522);
            }
        }
    }
}
