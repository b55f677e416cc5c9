/*
 * Imports voter lines with support for bulk loading: it checks that combined name and address
 * columns are not mapped alongside the columns they would fill, groups mapped attribute columns
 * into attribute builders, and writes the first address of each line. Create_Address fills the
 * shared sqladdress record from importrecord, then either reuses an id found in an in-memory
 * address cache or inserts the address. In bulk-load mode the calls bracket the import.
 * BulkLoad_BeforeImport loads the cache, records the highest address id and drops triggers and
 * indexes. Create_Address then inserts with explicit, incremented ids. BulkLoad_AfterImport
 * recreates the triggers and indexes. State passes between these methods through properties such
 * as importrecord, sqlimportrun, sqladdressCache, LastAddressID, FirstAddressBlank and
 * UpdateAddress1ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
    {
    public partial class TrlCore_VoterImport: TrlCore_ImportBase
        {

        #region EVENT HANDLERS
        public EventHandler<ImportRunEventArgs> RunStarted;
        public EventHandler<ImportRunEventArgs> RunCancelled;
        public EventHandler<ImportRunEventArgs> RunCompleted;
        public EventHandler<ImportRunEventArgs> RunRestarted;
        public EventHandler<ImportLineEventArgs> LineProcessed;
        #endregion

        #region PROPERTIES
        ExtCore_ArrayList ArrayParty
            {get; set;}

        /// <summary>
        /// These three read straight through to importrecord, so importrecord must be assigned
        /// before any of them is read; if it is null, the getter throws NullReferenceException.
        /// </summary>
        public List<ExtCore_DescObj> EligibleColumnDescriptors
            {
            get { return importrecord.EligibleColumnDescriptors; }
            }
        public List<ExtCore_DescObj> MappedColumnDescriptors
            {
            get { return importrecord.MappedColumnDescriptors; }
            }

        public List<TrlCore_AttributeBuilder> listAttributeBuilders
            {
            get { return importrecord.listAttributeBuilders; }
            }

        /// <summary>
        /// Holds the values and mapping flags of the source columns for the current line.
        /// CheckMappingConflicts, CreateAttributeBuilders and Create_Address all read it, and
        /// Create_Address also rewrites some of its text in place (the address type string and the
        /// CD value).
        /// </summary>
        public TrlCore_ImportRecord importrecord
            {get; set;}

        public TrlCore_SqlTable_ImportColumn sqlimportcolumn
            {get; set;}
        public TrlCore_SqlTable_ImportJob sqlimportjob
            {get; set;}
        public TrlCore_SqlTable_ImportJobColumn sqlimportjobcolumn
            {get; set;}
        /// <summary>
        /// Run settings: Create_Address reads BulkLoadMode to choose between the
        /// cache-and-explicit-id path and SqlInsertIfNotFound, and reads Addr1_AddressType as the
        /// default address type.
        /// </summary>
        public TrlCore_SqlTable_ImportRun sqlimportrun
            {get; set;}
        public TrlCore_SqlTable_JobQueue sqljobqueue
            {get; set;}

        TrlCore_SqlTable_Address sqladdress2
            {get; set;}
        /// <summary>
        /// One address record reused by every Create_Address call; it is reinitialized and refilled
        /// each time, and after a cache hit or a bulk insert its AddressId holds the id chosen for
        /// the line.
        /// </summary>
        TrlCore_SqlTable_Address sqladdress
            {get; set;}
        /// <summary>
        /// When Create_Address runs for an existing voter and the new address equals the one in
        /// sqlvoteraddressUpdate, this record's AddressId is copied into UpdateAddress1ID.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdressUpdate
            {get; set;}
        /// <summary>
        /// Created only in BulkLoad_BeforeImport: an in-memory load of the Address table with a
        /// DataView sorted on the address fields, which Create_Address searches and extends in
        /// bulk-load mode.
        /// </summary>
        TrlCore_SqlTable_Address sqladdressCache
            {get; set;}
        TrlCore_SqlTable_Log sqllog
            {get; set;}
        public TrlCore_SqlTable_Voter sqlvoter
            {get; set;}
        TrlCore_SqlTable_VoterAddress sqlvoteraddress
            {get; set;}
        public TrlCore_SqlTable_VoterAddress sqlvoteraddressUpdate
            {get; set;}
        public TrlCore_SqlTable_VoterAttribute sqlvoterattribute
            {get; set;}
        public TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment
            {get; set;}
        public TrlCore_SqlTable_VoterCommittee sqlvotercommittee
            {get; set;}
        #endregion



        #region DATA MEMBERS
        /// <summary>
        /// When false, CheckMappingConflicts skips its address checks, so a file may then map
        /// NA_CityStateZip together with NA_City without an error.
        /// </summary>
        public bool AddressProcessingRequired
            {get; set;}
        public bool MailAddress3Created
            {get; set;} = false;
        public bool FlgSecondAddress
            {get; set;}
        /// <summary>
        /// Starts true. Create_Address sets it false on entry and back to true when the line has no
        /// address fields, so after each call it tells whether the first address was blank.
        /// </summary>
        public bool FirstAddressBlank
            {get; set;} = true;
        public bool Restarting
            {get; set;} = false;
        public bool ShutdownRequested 
            {get; set; } = false;
        public int ImportJobId
            {get;set;}

        public int VoterCreateCount
            {get; set;}
        public int VoterUpdateCount
            {get; set;}
        /// <summary>
        /// Zero means no match. Create_Address resets it to 0 on every call and sets it only when
        /// an existing voter's current address equals the new one.
        /// </summary>
        public int UpdateAddress1ID
            {get; set;}
        public int UpdateAddress2ID
            {get; set;}
        /// <summary>
        /// Highest Address id known to the run: it is seeded in BulkLoad_BeforeImport from the
        /// cache and raised by one for each bulk insert. For example, a maximum of 1200 gives the
        /// next new address 1201, then 1202.
        /// </summary>
        public int LastAddressID
            {get; set;}
        private int ElectionId
            {get; set;}
        private int ElectionIdAlt
            {get; set;}
        public string ErrorMessage
            {get; set;} = "";
        public string DefaultCountyValue
            {get; set;}
        public System.Text.StringBuilder EmailAddressesImported
            { get; set; } = new System.Text.StringBuilder();


        public string Addr1IDVarName
            {get; set;} = "@addr1CL044699";
        public string Addr2IDVarName
            {get; set;} = "@addr2CL044699";
        #endregion



        #region CONSTRUCTORS
        /// <summary>
        /// Only some table objects are created here. sqlvoter, sqlvoterattribute, sqladdressUpdate,
        /// sqlvoteraddressUpdate, importrecord, sqlimportrun and the other public properties are
        /// left for the caller to assign, and the methods below dereference several of them.
        /// </summary>
        public TrlCore_VoterImport(TrlCore_Context context, int intImportJobId): base (context) 
            {
            ImportJobId = intImportJobId;

            sqladdress2 = new TrlCore_SqlTable_Address(context, true);
            sqladdress = new TrlCore_SqlTable_Address(context, true);
            sqllog = new TrlCore_SqlTable_Log(context, true);
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context, true);
            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context, true);
            sqlvotercommittee = new TrlCore_SqlTable_VoterCommittee(context);
            }
        #endregion



        #region METHODS
        #region BulkLoad methods
        /// <summary>
        /// Reverses BulkLoad_BeforeImport once the rows are in. On the locked primary connection it
        /// recreates the triggers, and then the indexes, of the same six tables that were stripped.
        /// The finally block unlocks the connection and closes the progress window even if a create
        /// throws; the unlock is skipped while sqlcon is still null.
        /// </summary>
        public void BulkLoad_AfterImport()
            {
            ExtCore_SqlConn sqlcon = null;
            // sqlvoter must already be assigned, because its database supplies the primary
            // connection used for all six tables.
            ExtCore_SqlDatabase sqldb = sqlvoter.sqldatabase;

            ProgressOpen(9);
            try
                {
                //  Lock the database...
                ProgressMessage("Connecting to database...");
                // LockPrimaryConnection fills sqlcon, and all trigger and index work below runs on
                // that single connection.
                sqldb.LockPrimaryConnection(ref sqlcon);

                //  Recreate triggers...
                ProgressMessage("Creating triggers previously deleted...");
                sqlvoter.CreateTriggers(sqlcon);
                sqladdress.CreateTriggers(sqlcon);
                sqlvoteraddress.CreateTriggers(sqlcon);
                sqlvoterattribute.CreateTriggers(sqlcon);
                sqlvoterattributeassignment.CreateTriggers(sqlcon);
                sqllog.CreateTriggers(sqlcon);

                //  Create indexes...
                ProgressMessage("Creating indexes previously deleted...");
                // Each index rebuild advances the progress display by one step, six in all.
                sqlvoter.CreateIndexes(sqlcon, false);
                ProgressStep();
                sqladdress.CreateIndexes(sqlcon, false);
                ProgressStep();
                sqlvoteraddress.CreateIndexes(sqlcon, false);
                ProgressStep();
                sqlvoterattribute.CreateIndexes(sqlcon, false);
                ProgressStep();
                sqlvoterattributeassignment.CreateIndexes(sqlcon, false);
                ProgressStep();
                sqllog.CreateIndexes(sqlcon, false);
                ProgressStep();
                }

            finally
                {
                //  Close connection and close the form...
                if (sqlcon != null)
                    {
                    sqldb.UnlockPrimaryConnection(ref sqlcon);
                    }

                ProgressClose();
                }
            }

        /// <summary>
        /// Prepares a bulk load. It loads the Address table into memory as a lookup cache and
        /// records the highest AddressId. It switches five table objects to table-level locking and
        /// drops the triggers and indexes of the six tables that BulkLoad_AfterImport later
        /// restores. Create_Address in bulk-load mode depends on sqladdressCache and LastAddressID,
        /// which are set only here, so this method must run before the first line is imported.
        /// </summary>
        public void BulkLoad_BeforeImport()
            {
            ExtCore_SqlConn sqlcon = null;
            ExtCore_SqlDatabase sqldb = sqlvoter.sqldatabase;

            //  Setup and execute a load of the Address table into memory...
            sqladdressCache = new TrlCore_SqlTable_Address(context);
            // Only the id and the fields that Create_Address compares, or copies into the cache,
            // are loaded.
            sqladdressCache.SelectColumn(sqladdressCache.AddressId);
            sqladdressCache.SelectColumn(sqladdressCache.NationCode);
            sqladdressCache.SelectColumn(sqladdressCache.State);
            sqladdressCache.SelectColumn(sqladdressCache.City);
            sqladdressCache.SelectColumn(sqladdressCache.Street);
            sqladdressCache.SelectColumn(sqladdressCache.Street2);
            sqladdressCache.SelectColumn(sqladdressCache.Street3);
            sqladdressCache.SelectColumn(sqladdressCache.ZipCode);
            sqladdressCache.ShowProgressBarDuringLoad = true;

            sqladdressCache.SqlLoad();

            //  Next, build the sort order used to look up addresses in the cache...
            string strSortTemp;
            // In this branch the sort keys list State, City, Street, Street2, Street3 and ZipCode
            // in that order. DataView.Find matches key values by position, and Create_Address
            // builds its key array in this same order.
            if (context.UseQ)
                {
                //  ...taken from the grid column names...
                strSortTemp = sqladdressCache.State.GridColName 
                    + "," 
                    + sqladdressCache.City.GridColName 
                    + ","
                    + sqladdressCache.Street.GridColName 
                    + "," 
                    + sqladdressCache.Street2.GridColName
                    + "," 
                    + sqladdressCache.Street3.GridColName
                    + "," 
                    + sqladdressCache.ZipCode.GridColName;
                }
            else
                {
                //  ...or from the fixed column names
                strSortTemp = "CL044706,CL044700,CL044707,CL044708,CL044701,CL044709";
                }

            // Writes the chosen sort expression to the console together with the source location.
            ExtCore_Console.WriteLine
                (context, ExtCore_Debug.GetSourceLoc() + " " + strSortTemp);

            //  Build an index out of the "Address" table contents (which were loaded
            //  into memory
            sqladdressCache.dataview = sqladdressCache.CreateDataView("", strSortTemp);

            //  Determine last address id ...will use this and increment by one for
            //  each address inserted during the bulk load
            LastAddressID = sqladdressCache.GetMax(null, sqladdressCache.AddressId);

            // Five table objects switch to table-level locking for the load; sqlvoterattribute and
            // sqllog keep their current setting.
            sqlvoteraddress.LockAtTableLevel = true;
            sqlvoter.LockAtTableLevel = true;
            sqladdress.LockAtTableLevel = true;
            sqladdress2.LockAtTableLevel = true;
            sqlvoterattributeassignment.LockAtTableLevel = true;

            //  Lock the database...
            sqldb.LockPrimaryConnection(ref sqlcon);

            //  Drop all triggers and indexes on the tables being loaded...
            sqlvoter.DeleteTriggersAndIndexes(sqlcon);
            // BulkLoad_AfterImport handles the same six tables. A table added to this list needs
            // matching CreateTriggers and CreateIndexes calls there.
            sqladdress.DeleteTriggersAndIndexes(sqlcon);
            sqlvoteraddress.DeleteTriggersAndIndexes(sqlcon);
            sqlvoterattribute.DeleteTriggersAndIndexes(sqlcon);
            sqlvoterattributeassignment.DeleteTriggersAndIndexes(sqlcon);
            sqllog.DeleteTriggersAndIndexes(sqlcon);

            sqldb.UnlockPrimaryConnection(ref sqlcon);
            }
        #endregion

        #region CheckMappingConflicts method
        /// <summary>
        /// Throws when a combined column and any of the columns it would fill are both mapped. The
        /// first conflicting test, in the order below, supplies the message; for example, FullName
        /// mapped together with FirstName throws the "FullName" error. With no conflict the method
        /// returns without changing anything.
        /// </summary>
        public void CheckMappingConflicts()
            {
            if (importrecord.NameFirstandMiddle.MappedForImport)
                {
                if (importrecord.FirstName.MappedForImport
                    || importrecord.MiddleName.MappedForImport)
                    {
                    throw new Exception("Mapping conflict -- see \"NameFirstAndMiddle\" column.");
                    }
                }

            if (importrecord.NameLastandSuffix.MappedForImport)
                {
                if (importrecord.LastName.MappedForImport
                    || importrecord.Suffix.MappedForImport)
                    {
                    throw new Exception("Mapping conflict -- see \"NameLastAndSuffix\" column.");
                    }
                }

            // One column can take part in several tests. FirstName is checked against
            // NameFirstandMiddle above and again here, so the first failing test decides which
            // message the caller sees.
            if (importrecord.NameFirstandMiddleandNick.MappedForImport)
                {
                if (importrecord.FirstName.MappedForImport
                        || importrecord.MiddleName.MappedForImport
                        || importrecord.NickName.MappedForImport)
                    {
                    throw new Exception("Mapping conflict -- see \"NameFirstandMiddleandNick\" column.");
                    }
                }

            if (importrecord.FullName.MappedForImport)
                {
                if (importrecord.Title.MappedForImport
                    || importrecord.FirstName.MappedForImport
                    || importrecord.MiddleName.MappedForImport
                    || importrecord.LastName.MappedForImport
                    || importrecord.Suffix.MappedForImport)
                    {
                    throw new Exception("Mapping conflict -- see \"FullName\" column.");
                    }
                }

            if (importrecord.NameLastFirstandMiddleSuffix.MappedForImport)
                {
                if (
                    importrecord.FirstName.MappedForImport
                    || importrecord.MiddleName.MappedForImport
                    || importrecord.LastName.MappedForImport
                    || importrecord.Suffix.MappedForImport)
                    {
                    throw new Exception("Mapping conflict -- see \"NameLastFirstandMiddleSuffix\" column.");
                    }
                }

            // The second address uses its own NA2_ columns and is checked separately from the
            // first, with the same rule.
            if (AddressProcessingRequired)
                {
                if (importrecord.NA_CityStateZip.MappedForImport)
                    {
                    if (
                        importrecord.NA_City.MappedForImport
                        || importrecord.NA_State.MappedForImport
                        || importrecord.NA_ZipCode.MappedForImport)
                        {
                        throw new Exception("Mapping conflict -- see \"Addr1 CityStateZip\" column.");
                        }
                    }

                if (importrecord.NA2_CityStateZip.MappedForImport)
                    {
                    if (
                        importrecord.NA2_City.MappedForImport
                        || importrecord.NA2_State.MappedForImport
                        || importrecord.NA2_ZipCode.MappedForImport)
                        {
                        throw new Exception("Mapping conflict -- see \"Addr2 CityStateZip\" column.");
                        }
                    }
                }
            }
        #endregion

        #region CreateAttributeBuilders method
        /// <summary>
        /// The current builder takes each folder, name, date or value column unless the slot it
        /// would fill is already mapped. A folder or name column also starts over when a slot that
        /// follows it in the order folder, name, value is already mapped; in either case
        /// GetNewAttributeBuilder supplies the builder to use.
        /// </summary>
        public void CreateAttributeBuilders()
            {
            //  This call constructs the attribute builders in a loop which
            //  builds for each column located and mapped within the source
            //  input file the Attribute Folder, Attribute Name, Date and Value
            //  descriptors used later when constructing the attribute details
            //  using a single data line from the source file.
            int col = 0;

            // col counts every mapped descriptor, attribute or not, so FolderColumnNumber and
            // NameColumnNumber are positions in the whole mapped list. Date and value columns
            // record only their heading.
            foreach (ExtCore_DescObj descobj in MappedColumnDescriptors)
                {
                // A folder column moves on when the current builder already has a folder, name or
                // value. For example, with folder, name, value, folder, name, value the second
                // folder finds the first builder's folder mapped, so the last three columns fill a
                // second builder.
                if (descobj.ColumnId == 54206)
                    {
                    TrlCore_AttributeBuilder attBuilder = GetLastAttributeBuilder();
                    if (attBuilder.descstrAttributeFolderName.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    if (attBuilder.descstrAttributeName.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    if (attBuilder.descstrValue.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    // The descriptor is stored in the builder's slot, so setting its flag here is
                    // what the slot checks test when later columns arrive.
                    descobj.MappedForImport = true;
                    attBuilder.descstrAttributeFolderName = (ExtCore_DescString)descobj;
                    attBuilder.FolderColumnNumber = col;
                    attBuilder.FolderColumnHeading = descobj.ImportColumnHeading;
                    }
                else if (descobj.ColumnId == 54207)
                    {
                    TrlCore_AttributeBuilder attBuilder = GetLastAttributeBuilder();
                    if (attBuilder.descstrAttributeName.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    if (attBuilder.descstrValue.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    descobj.MappedForImport = true;
                    attBuilder.descstrAttributeName = (ExtCore_DescString)descobj;
                    attBuilder.NameColumnNumber = col;
                    attBuilder.NameColumnHeading = descobj.ImportColumnHeading;
                    }
                else if (descobj.ColumnId == 54208)
                    {
                    TrlCore_AttributeBuilder attBuilder = GetLastAttributeBuilder();
                    if (attBuilder.descDate.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    descobj.MappedForImport = true;
                    attBuilder.descDate = (ExtCore_DescDateTime)descobj;
                    attBuilder.DateColumnHeading = descobj.ImportColumnHeading;
                    }
                else if (descobj.ColumnId == 54209)
                    {
                    TrlCore_AttributeBuilder attBuilder = GetLastAttributeBuilder();
                    if (attBuilder.descstrValue.MappedForImport)
                        {
                        attBuilder = GetNewAttributeBuilder();
                        }
                    descobj.MappedForImport = true;
                    attBuilder.descstrValue = (ExtCore_DescString)descobj;
                    attBuilder.ValueColumnHeading = descobj.ImportColumnHeading;
                    }

                //  increment the file column number
                col++;
                }
            }
        #endregion

        #region Create_Address method
        /// <summary>
        /// Builds the first address of the current line into sqladdress and settles its AddressId.
        /// In bulk-load mode, a line whose state, city, street lines and zip match a cached address
        /// reuses that id and returns before the type and district fields are filled. Otherwise
        /// every mapped field is set and the address is inserted, with an explicit incremented id
        /// in bulk mode or through SqlInsertIfNotFound otherwise. flgExists marks an existing voter
        /// and enables the UpdateAddress1ID match.
        /// </summary>
        public void Create_Address(

            ExtCore_SqlConn sqlconn,
            bool flgExists)
            {
            // Holds the Find key values, in the order of the cache's sort columns: State, City,
            // Street, Street2, Street3, ZipCode.
            object[] objs = new Object[6];

            // Both flags are reset on every call, so no value from the previous line survives,
            // including on the early returns below.
            FirstAddressBlank = false;
            UpdateAddress1ID = 0;   // not set by default

            //  next, set ALL of the Address properties...
            sqladdress.SqlInitialize();
            // Inserts made through sqladdress go to the voter table's database.
            sqladdress.sqldatabase = sqlvoter.sqldatabase;

            // The six fields used in the cache lookup are assigned only when the line has data for
            // them (HasImportData); the type, district and user fields further down only need to
            // be mapped.
            if (importrecord.NA_Address.HasImportData)
                {
                // Street is capitalized and truncated first. ExtractStreetParts then splits the
                // stored Street.Text into name, number and fraction, so the parts reflect the
                // truncated value.
                sqladdress.Street.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_Address));
                ExtCore_Util.ExtractStreetParts(
                    context,
                    sqladdress.Street.Text,
                    sqladdress.StreetName,
                    sqladdress.StreetNumber,
                    sqladdress.StreetFraction);
                }
            if (importrecord.NA_Address2.HasImportData)
                {
                sqladdress.Street2.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_Address2));
                }
            if (importrecord.NA_Address3.HasImportData)
                {
                sqladdress.Street3.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_Address3));
                }
            if (importrecord.NA_City.HasImportData)
                {
                sqladdress.City.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_City));
                }
            if (importrecord.NA_State.HasImportData)
                {
                sqladdress.State.Assign_Truncate(importrecord.NA_State);
                }
            // Nation falls back to the logged-on committee's NationCode both when no nation data
            // is present and when the data is empty. A supplied code is upper-cased, so "us"
            // becomes "US".
            if (importrecord.NA_Nation.HasImportData)
                {
                if (importrecord.NA_Nation.Text != "")
                    {
                    sqladdress.NationCode.Assign_Truncate(importrecord.NA_Nation.Text.ToUpper());
                    }
                else
                    {
                    sqladdress.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;
                    }
                }
            else
                {
                sqladdress.NationCode.Text = context.global.sqlcommitteeLogon.NationCode.Text;
                }
            if (importrecord.NA_ZipCode.HasImportData)
                {
                sqladdress.ZipCode.Assign_Truncate(importrecord.NA_ZipCode);
                }


            //  Now see if we can avoid an add, by locating in the cached table of addresses
            if(sqlimportrun.BulkLoadMode.Data)
                {
                // In bulk mode, a line with no address fields returns at once with
                // FirstAddressBlank true, before the type, district and insert steps. When fields
                // are present, the cache is searched first.
                if(sqladdress.IsAddressFieldsPresent())
                    {
                    objs[0] = sqladdress.State.Text;
                    objs[1] = sqladdress.City.Text;
                    objs[2] = sqladdress.Street.Text;
                    objs[3] = sqladdress.Street2.Text;
                    objs[4] = sqladdress.Street3.Text;
                    objs[5] = sqladdress.ZipCode.Text;

                    //  see if this address exists in the bulk load cached table...
                    int pos = sqladdressCache.dataview.Find(objs);
                    // Find returns -1 when nothing matches. On a hit the cached id is used and
                    // nothing is inserted, so this line's type, district and user fields are not
                    // written and UpdateAddress1ID stays 0.
                    if(pos != -1)
                        {
                        //  get the data into the sql record location....
                        sqladdressCache.GetDataThruView(pos);

                        //  ...and use the address id from the cache...
                        sqladdress.AddressId.Data = sqladdressCache.AddressId.Data;

                        //  ...and return...
                        return;
                        }
                    }
                else
                    {
                    FirstAddressBlank = true;
                    return;
                    }
                }


            //  This code runs outside bulk load mode, or in bulk load mode when
            //  the address could not be located in the cache.

            //  Address type id
            //  ...may come in from the form as a string
            if (importrecord.NA_AddressTypeString.MappedForImport)
                {
                // The text is trimmed and lower-cased in place on importrecord before matching, so
                // " Work " matches "work" and gives 2. Any other text, including an empty string,
                // gives 1.
                importrecord.NA_AddressTypeString.Text = importrecord.NA_AddressTypeString.Text.Trim();
                importrecord.NA_AddressTypeString.Text = importrecord.NA_AddressTypeString.Text.ToLower();
                switch (importrecord.NA_AddressTypeString.Text)
                    {
                    case "mail box":
                    case "3":
                        sqladdress.AddressTypeId.Data = 3;
                        break;

                    case "business":
                    case "work":
                    case "2":
                        sqladdress.AddressTypeId.Data = 2;
                        break;

                    case "vacation":
                    case "home":
                    case "1":
                        sqladdress.AddressTypeId.Data = 1;
                        break;

                    default:
                        sqladdress.AddressTypeId.Data = 1;
                        break;
                    }
                }
            else
                {
                //  ...or use the default from the import run
                sqladdress.AddressTypeId.Data = sqlimportrun.Addr1_AddressType.Data;

                // A run default of 4 is not stored as is. It becomes 1 when sqlvoter.LastName is
                // non-blank and 2 otherwise, so a blank last name gives 2; the result depends on
                // what sqlvoter holds when Create_Address is called.
                if (sqladdress.AddressTypeId.Data == 4)
                    {
                    if (!String.IsNullOrWhiteSpace(sqlvoter.LastName.Text))
                        {
                        sqladdress.AddressTypeId.Data = 1;
                        }
                    else
                        {
                        sqladdress.AddressTypeId.Data = 2;
                        }
                    }
                }

            //  ...and old mail info
            if (importrecord.NA_CART_oldMail.MappedForImport)
                {
                sqladdress.MailCarrierRoute.Assign_Truncate(importrecord.NA_CART_oldMail);
                }
            //  ...and auxiliary info
            if (importrecord.NA_CD.MappedForImport)
                {
                // A leading "CN" triggers Replace, which removes every "CN" in the text: "CN12"
                // becomes "12", and "CNCN1" becomes "1". The changed text is written back to
                // importrecord.
                if (importrecord.NA_CD.Text.StartsWith("CN")) importrecord.NA_CD.Text = importrecord.NA_CD.Text.Replace("CN", "");
                sqladdress.CD.Assign_Truncate(importrecord.NA_CD);
                }
            if (importrecord.NA_CityCouncilDistrict.MappedForImport)
                {
                sqladdress.CityCouncilDistrict.Assign_Truncate(importrecord.NA_CityCouncilDistrict);
                }
            if (importrecord.NA_COA_oldMail.MappedForImport)
                {
                sqladdress.COA.Assign_Truncate(importrecord.NA_COA_oldMail);
                }
            if (importrecord.NA_Commissioner_PoliceJuryDistrict.MappedForImport)
                {
                sqladdress.Commissioner_PoliceJuryDistrict.Assign_Truncate(importrecord.NA_Commissioner_PoliceJuryDistrict);
                }
            if (importrecord.NA_County.MappedForImport)
                {
                sqladdress.County.Assign_Truncate(ExtCore_Util.SetFirstLetterToUpper(context,importrecord.NA_County));
                }
            if (importrecord.NA_CountyCode.MappedForImport)
                {
                sqladdress.CountyCode.Assign_Truncate(importrecord.NA_CountyCode);
                }
            if (importrecord.NA_DPT_oldMail.MappedForImport)
                {
                sqladdress.MailDeliveryPoint.Assign_Truncate(importrecord.NA_DPT_oldMail);
                }
            if (importrecord.NA_DSF_oldMail.MappedForImport)
                {
                sqladdress.DSF.Assign_Truncate(importrecord.NA_DSF_oldMail);
                }
            if (importrecord.NA_FIPS.MappedForImport)
                {
                sqladdress.FIPS.Assign_Truncate(importrecord.NA_FIPS);
                }
            if (importrecord.NA_Hospital.MappedForImport)
                {
                sqladdress.HospitalDistrict.Assign_Truncate(importrecord.NA_Hospital);
                }
            if (importrecord.NA_Judicial_AppealsCourtDistrict.MappedForImport)
                {
                sqladdress.Judicial_AppealsCourtDistrict.Assign_Truncate(importrecord.NA_Judicial_AppealsCourtDistrict);
                }
            if (importrecord.NA_Judicial_DistrictCourtDistrict.MappedForImport)
                {
                sqladdress.Judicial_DistrictCourtDistrict.Assign_Truncate(importrecord.NA_Judicial_DistrictCourtDistrict);
                }
            if (importrecord.NA_Judicial_JusticeofPeaceDistrict.MappedForImport)
                {
                sqladdress.Judicial_JusticeofPeaceDistrict.Assign_Truncate(importrecord.NA_Judicial_JusticeofPeaceDistrict);
                }
            if (importrecord.NA_Judicial_SupremeCourtDistrict.MappedForImport)
                {
                sqladdress.Judicial_SupremeCourtDistrict.Assign_Truncate(importrecord.NA_Judicial_SupremeCourtDistrict);
                }
            if (importrecord.NA_Latitude.MappedForImport)
                {
                sqladdress.Latitude.AssignIfDifferent(importrecord.NA_Latitude);
                }
            if (importrecord.NA_LD.MappedForImport)
                {
                sqladdress.LD.Assign_Truncate(importrecord.NA_LD);
                }
            if (importrecord.NA_Longitude.MappedForImport)
                {
                sqladdress.Longitude.AssignIfDifferent(importrecord.NA_Longitude);
                }
            if (importrecord.NA_LOO_oldMail.MappedForImport)
                {
                sqladdress.LOO.Assign_Truncate(importrecord.NA_LOO_oldMail);
                }
            if (importrecord.NA_LOT_oldMail.MappedForImport)
                {
                sqladdress.LOT.Assign_Truncate(importrecord.NA_LOT_oldMail);
                }
            if (importrecord.NA_MCDName.MappedForImport)
                {
                sqladdress.McdName.Assign_Truncate(importrecord.NA_MCDName);
                }
            if (importrecord.NA_MCDstatecode.MappedForImport)
                {
                sqladdress.StateMcdCode.Assign_Truncate(importrecord.NA_MCDstatecode);
                }
            if (importrecord.NA_Park.MappedForImport)
                {
                sqladdress.ParkDistrict.Assign_Truncate(importrecord.NA_Park);
                }
            if (importrecord.NA_PrecinctCode.MappedForImport)
                {
                sqladdress.PrecinctCode.Assign_Truncate(importrecord.NA_PrecinctCode);
                }
            if (importrecord.NA_PrecinctName.MappedForImport)
                {
                sqladdress.PrecinctName.Assign_Truncate(importrecord.NA_PrecinctName);
                }
            if (importrecord.NA_PublicServiceComm.MappedForImport)
                {
                sqladdress.PublicServiceComm.Assign_Truncate(importrecord.NA_PublicServiceComm);
                }
            if (importrecord.NA_SchoolDistrict.MappedForImport)
                {
                sqladdress.SchoolDistrict.Assign_Truncate(importrecord.NA_SchoolDistrict);
                }
            if (importrecord.NA_SchoolSubDistrict.MappedForImport)
                {
                sqladdress.SchoolSub_BoardDistrict.Assign_Truncate(importrecord.NA_SchoolSubDistrict);
                }
            if (importrecord.NA_SD.MappedForImport)
                {
                sqladdress.SD.Assign_Truncate(importrecord.NA_SD);
                }
            if (importrecord.NA_SoilWater.MappedForImport)
                {
                sqladdress.SoilWaterDistrict.Assign_Truncate(importrecord.NA_SoilWater);
                }
            if (importrecord.NA_StateBoard_BESE.MappedForImport)
                {
                sqladdress.StateBoard_BESE.Assign_Truncate(importrecord.NA_StateBoard_BESE);
                }
            if (importrecord.NA_VoterWardCode.MappedForImport)
                {
                sqladdress.VoterWardCode.Assign_Truncate(importrecord.NA_VoterWardCode);
                }
            if (importrecord.NA_User01.MappedForImport)
                {
                sqladdress.User01.Assign_Truncate(importrecord.NA_User01);
                }
            if (importrecord.NA_User02.MappedForImport)
                {
                sqladdress.User02.Assign_Truncate(importrecord.NA_User02);
                }
            if (importrecord.NA_User03.MappedForImport)
                {
                sqladdress.User03.Assign_Truncate(importrecord.NA_User03);
                }
            if (importrecord.NA_User04.MappedForImport)
                {
                sqladdress.User04.Assign_Truncate(importrecord.NA_User04);
                }
            if (importrecord.NA_User05.MappedForImport)
                {
                sqladdress.User05.Assign_Truncate(importrecord.NA_User05);
                }
            if (importrecord.NA_User06.MappedForImport)
                {
                sqladdress.User06.Assign_Truncate(importrecord.NA_User06);
                }
            if (importrecord.NA_User07.MappedForImport)
                {
                sqladdress.User07.Assign_Truncate(importrecord.NA_User07);
                }
            if (importrecord.NA_User08.MappedForImport)
                {
                sqladdress.User08.Assign_Truncate(importrecord.NA_User08);
                }
            if (importrecord.NA_User09.MappedForImport)
                {
                sqladdress.User09.Assign_Truncate(importrecord.NA_User09);
                }
            if (importrecord.NA_User10.MappedForImport)
                {
                sqladdress.User10.Assign_Truncate(importrecord.NA_User10);
                }

            //  if this is an update to a voter, see if we can store this address for use
            //  in updating applicable voter-address records...
            if (flgExists
                && sqlvoteraddressUpdate.IsAddressEqual(
                    sqladdress.State.Text.Trim(),
                    sqladdress.City.Text.Trim(),
                    sqladdress.Street.Text.Trim(),
                    sqladdress.Street2.Text.Trim(),
                    sqladdress.Street3.Text.Trim(),
                    sqladdress.ZipCode.Text.Trim(),
                    sqladdress.NationCode.Text.Trim()
                    )
                )
                {
                // Reached only for an existing voter whose address in sqlvoteraddressUpdate equals
                // the trimmed new state, city, streets, zip and nation. Unlike the cache lookup,
                // this comparison includes NationCode. The id is taken from sqladdressUpdate.
                UpdateAddress1ID = sqladdressUpdate.AddressId.Data;
                }

            ///////////////////////////////////////////////////////////////////////////
            //////////////   A D D R E S S   ////////////////////////////////////////////
            //  If there is an address, insert if it doesn't exist in the database...
            if (sqladdress.IsAddressFieldsPresent())
                {
                FirstAddressBlank = false;

                //  Either...
                if (sqlimportrun.BulkLoadMode.Data)
                    {
                    //  insert 1 - fast...increment the last id and insert it explicitly...
                    LastAddressID = LastAddressID + 1;
                    // The bulk insert picks the next id itself: with LastAddressID at 1200, this
                    // address gets 1201. Identity insert is enabled only around this insert and
                    // switched off in finally even if the insert throws.
                    sqladdress.AddressId.Data = LastAddressID;

                    //  allow an explicit value for the identity column...
                    sqladdress.SetIdentityInsert(sqlconn,true);

                    //  ...do the actual insert...
                    try { sqladdress.SqlInsert(sqlconn); }
                    finally { sqladdress.SetIdentityInsert(sqlconn,false); }

                    //  ...store the address in the sql table cache...
                    sqladdressCache.SqlInitialize();
                    // The new address is added to the in-memory cache with trimmed values for the
                    // same six fields that the Find lookup searches on, plus the id and
                    // NationCode.
                    sqladdressCache.AddressId.Data = sqladdress.AddressId.Data;
                    sqladdressCache.NationCode.Text = sqladdress.NationCode.Text.Trim();
                    sqladdressCache.State.Text = sqladdress.State.Text.Trim();
                    sqladdressCache.City.Text = sqladdress.City.Text.Trim();
                    sqladdressCache.Street.Text = sqladdress.Street.Text.Trim();
                    sqladdressCache.Street2.Text = sqladdress.Street2.Text.Trim();
                    sqladdressCache.Street3.Text = sqladdress.Street3.Text.Trim();
                    sqladdressCache.ZipCode.Text = sqladdress.ZipCode.Text.Trim();

                    //  ...then create a row from this data...
                    sqladdressCache.CreateDataRow();
                    }
                else
                    {
                    //  ...or insert 2 - slower..
                    sqladdress.SqlInsertIfNotFound(sqlconn, true);
                    }
                }
            else
                {
                // No address fields on this line, so nothing is inserted and the flag tells the
                // caller that the first address was blank.
                FirstAddressBlank = true;
                }
            }
        #endregion
        #endregion
        }
    }
