#region Header
/*
TrlDesk_Compact_RebuildDatabase.cs - A panel which allows the user to rebuild an existing database
*/
#endregion
using System;
using System.Windows.Forms;
using System.Web;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;


namespace TrlDeskNet
{
    /// <summary>
    /// Rebuilds a "_copy" work database. It drops and recreates the voter-related tables, then
    /// copies from the original database the voters that pass GetVoterWhere, with their addresses,
    /// voter addresses and logs. Finally it restores constraints, indexes and triggers.
    /// </summary>
    public class TrlDesk_Compact_RebuildDatabase : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Filled by LoadTableDeletionList with table objects. The drop, create, index and trigger
        /// steps each walk it in list order.
        /// </summary>
        private ExtCore_ArrayList TableDeletions;
        /// <summary>
        /// Attribute ids typed by the user. A box holding 0 adds no exclusion in GetVoterWhere.
        /// </summary>
        public ExtDesk_IntegerBox ctlSkipAttribute1;
        public ExtDesk_IntegerBox ctlSkipAttribute2;
        public ExtDesk_IntegerBox ctlSkipAttribute3;

        public TrlDesk_Compact_RebuildDatabase(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            // The deletion list starts empty and is filled only when ActionProcess runs.
            TableDeletions = new ExtCore_ArrayList(context);
            WindowId = 51821;
            WindowPreferenceVersion = 1;
        }

        /// <summary>
        /// Runs the whole rebuild. It returns Cancel if the primary database name does not end in
        /// "_copy", if either confirmation is declined, or if the user cancels during a load. It
        /// returns OK after every step has finished.
        /// </summary>
        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            TrlCore_SqlDatabase sqldatabaseReader;
            ExtCore_SqlConn sqlconn = null;

            string strSource = context.global.sqldatabasePrimary.DatabaseNameProperty;
            // Lowercasing makes the "_copy" test case-insensitive, so "Voters_COPY" passes as well
            // as "voters_copy".
            strSource = strSource.ToLower();
            if (strSource.EndsWith("_copy") == false)
            {
                ExtDesk_Util.DisplayError("Operation can only be performed against a copy of the original database.");
                return DialogResult.Cancel;
            }

            sqldatabaseReader = new TrlDesk_SqlDatabase(context);
            // Pop with "_copy" on the lowercased name gives the source database name. The reader
            // built next opens that database on the SQL Server at DBSource, and rows flow from it
            // into the copy.
            string strPrimaryName = ExtCore_String.Pop(context, strSource, "_copy");
            sqldatabaseReader = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, context.global.DBSource, 0, strPrimaryName);

            string strQuestion = "This routine will delete the voter table and a number of related tables, and then reload active records from the original client database.  Do you wish to proceed?";
            // There are two separate confirmations. Any answer other than OK on either one cancels
            // before anything is changed.
            DialogResult e = ExtDesk_MessageBox.VerifyIntent(this, strQuestion);
            if (e != DialogResult.OK)
            {
                return DialogResult.Cancel;
            }
            strQuestion = "You should proceed here only if a full backup has been taken.  Do you wish to proceed?";
            e = ExtDesk_MessageBox.VerifyIntent(this, strQuestion);
            if (e != DialogResult.OK)
            {
                return DialogResult.Cancel;
            }

            // The name is checked again, this time by throwing, just before the first destructive
            // step.
            if (strSource.EndsWith("_copy") == false)
                throw new ExtCore_Exception("This function can only be performed on database work copy", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_RebuildDatabase.CS", "ActionProcess", 66);

            // The structural phase runs in one transaction on the copy. Constraints are removed
            // first because SQL Server will not drop a table still referenced by a foreign key;
            // then the listed tables are dropped and recreated empty.
            context.global.sqldatabasePrimary.BeginTran(ref sqlconn);    
            // LoadTables fills TableList, which DeleteConstraints and CreateConstraints walk, so
            // it must run before them.
            context.global.LoadTables();
            LoadTableDeletionList();
            Label_Overall.Text = "Deleting constraints...";
            DeleteConstraints(sqlconn);
            Label_Overall.Text = "Deleting tables...";
            DeleteTables(sqlconn);
            Label_Overall.Text = "Creating tables...";
            CreateTables(sqlconn);
            context.global.sqldatabasePrimary.CommitTran(ref sqlconn);

            // Data is copied outside that transaction, each table in its own writer transaction,
            // while constraints are absent. If the user cancels, rows already written stay
            // committed and the method returns without restoring constraints, indexes or triggers.
            LoadData_Voters(sqldatabaseReader);
            if (CancelFlag) return DialogResult.Cancel;
            LoadData_Addresses(sqldatabaseReader);
            if (CancelFlag) return DialogResult.Cancel;
            LoadData_VoterAddresses(sqldatabaseReader);
            if (CancelFlag) return DialogResult.Cancel;
            LoadData_Log(sqldatabaseReader);
            if (CancelFlag) return DialogResult.Cancel;

            // A second transaction restores structure on the loaded tables: constraints over all
            // of TableList, and indexes and triggers only over the six rebuilt tables.
            context.global.sqldatabasePrimary.BeginTran(ref sqlconn);
            CreateConstraints(sqlconn);
            CreateIndexes(sqlconn);
            CreateTriggers(sqlconn);
            context.global.sqldatabasePrimary.CommitTran(ref sqlconn);

            ExtCore_Util.DisplayResult(context, this, "Operation complete -- database reloaded.");
            return DialogResult.OK;
        }

        /// <summary>
        /// Recreates constraints for tables in TableList, skipping tables created manually, tables
        /// in a license database and tables limited to registered databases. Unique constraints are
        /// made for all eligible tables first, then foreign and check constraints in a second pass,
        /// so a foreign key is added only after the key it references exists.
        /// </summary>
        public void CreateConstraints(ExtCore_SqlConn sqlconn)
        {
            // create manually tables, licensed databases are excluded
            int i = 0;
            ExtCore_SqlTable sqltable;
            while (i < context.global.TableList.Count)
            {
                sqltable = context.global.TableList[i];
                if (sqltable.CreateManually)
                {
                    // skip
                }
                else if (sqltable.sqldatabase.IsLicense == true)
                {
                    // skip
                }
                else if (sqltable.RegisteredDatabasesOnly == true)
                {
                    // skip
                }
                else
                {
                    // Throws if this table's own database is not a "_copy", which stops the batch
                    // before this table is touched.
                    VerifyThisIsWorkDatabase(sqltable);
                    sqltable.CreateConstraints_Unique(sqlconn, false);
                }
                i++;
            }
            i = 0;
            while (i < context.global.TableList.Count)
            {
                sqltable = context.global.TableList[i];
                if (sqltable.CreateManually)
                {
                    // skip
                }
                else if (sqltable.sqldatabase.IsLicense == true)
                {
                    // skip
                }
                else if (sqltable.RegisteredDatabasesOnly == true)
                {
                    // skip
                }
                else
                {
                    VerifyThisIsWorkDatabase(sqltable);
                    sqltable.CreateConstraints_Foreign(sqlconn, false);
                    sqltable.CreateConstraints_Check(sqlconn, false);
                }
                i++;
            }
        }

        /// <summary>
        /// Only the rebuilt tables get indexes here, since DeleteTables dropped only those tables.
        /// </summary>
        public void CreateIndexes(ExtCore_SqlConn sqlconn)
        {
            for (int i = 0; i < TableDeletions.Count; i++)
            {
                ExtCore_SqlTable sqltable = (ExtCore_SqlTable)TableDeletions[i];
                VerifyThisIsWorkDatabase(sqltable);
                sqltable.CreateIndexes(sqlconn, false);
            }
        }
        
        /// <summary>
        /// Each table creates itself from its own definition through SqlCreate, in list order,
        /// inside the caller's transaction.
        /// </summary>
        public void CreateTables(ExtCore_SqlConn sqlconn)
        {
            for (int i = 0; i < TableDeletions.Count; i++)
            {
                ExtCore_SqlTable sqltable = (ExtCore_SqlTable)TableDeletions[i];
                VerifyThisIsWorkDatabase(sqltable);
                sqltable.SqlCreate(sqlconn);
            }
        }

        /// <summary>
        /// Triggers are created only for tables whose TriggersSupplied is true.
        /// </summary>
        public void CreateTriggers(ExtCore_SqlConn sqlconn)
        {
            for (int i = 0; i < TableDeletions.Count; i++)
            {
                ExtCore_SqlTable sqltable = (ExtCore_SqlTable)TableDeletions[i];
                VerifyThisIsWorkDatabase(sqltable);
                if (sqltable.TriggersSupplied == true)
                    sqltable.CreateTriggers(sqlconn);
            }
        }

        /// <summary>
        /// Drops constraints for the same table set, with the same three exclusions, that
        /// CreateConstraints later restores. A table skipped here is also skipped there.
        /// </summary>
        public void DeleteConstraints(ExtCore_SqlConn sqlconn)
        {
            // create manually tables, licensed databases are excluded
            int i = 0;
            while (i < context.global.TableList.Count)
            {
                ExtCore_SqlTable sqltable = context.global.TableList[i];
                if (sqltable.CreateManually)
                {
                    // skip
                }
                else if (sqltable.sqldatabase.IsLicense == true)
                {
                    // skip
                }
                else if (sqltable.RegisteredDatabasesOnly == true)
                {
                    // skip
                }
                else
                {
                    VerifyThisIsWorkDatabase(sqltable);
                    sqltable.DeleteConstraints(sqlconn);
                }
                i++;
            }
        }

        public void DeleteTables(ExtCore_SqlConn sqlconn)
        {
            // removed obsolete tables, ignore exceptions
            string strSql;
            // This extra table is dropped with any exception swallowed, so a database without it
            // still proceeds.
            try
            {
                strSql = "DROP TABLE TB043256";
                context.global.sqldatabasePrimary.ExecuteNonQuery(sqlconn, strSql);
            }
            catch (Exception) { }

            // The rebuilt tables are dropped inside the caller's transaction, each after its
            // database name has been checked.
            for (int i = 0; i < TableDeletions.Count; i++)
            {
                ExtCore_SqlTable sqltable = (ExtCore_SqlTable)TableDeletions[i];
                VerifyThisIsWorkDatabase(sqltable);
                sqltable.SqlDrop(sqlconn);
            }
        }

        /// <summary>
        /// Builds the SQL filter that decides which voters are copied. It is written against the
        /// columns of the given voter object, so it works both on the voter table itself and on a
        /// voter joined into another query. A voter qualifies if any of these holds: ContactId is
        /// 1, UserId is not null, either email is non-empty, a non-skipped attribute assignment
        /// exists, a contribution exists, or a log row with OwnerType 6022 exists for the contact
        /// with CreateId not 1.
        /// </summary>
        public string GetVoterWhere(TrlCore_SqlTable_Voter sqlvoter)
        {
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            TrlCore_SqlTable_VoterAttributeAssignment sqlvotesr = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            TrlCore_SqlTable_Log sqllog = new TrlCore_SqlTable_Log(context);
            string str = "";

            // Each StringFrom...Or call ORs one condition onto str. Because str starts empty, the
            // first call begins the expression.
            str = ExtCore_SqlTable.StringFromRelationOr(context, str, sqlvoter.ContactId, "=", 1);
            str = ExtCore_SqlTable.StringFromNotNullOr(context, str, sqlvoter.UserId);
            str = ExtCore_SqlTable.StringFromRelationOr(context, str, sqlvoter.EmailAddress, "<>", "", true);
            str = ExtCore_SqlTable.StringFromRelationOr(context, str, sqlvoter.AltEmailAddress, "<>", "", true);

            string strJoin = sqlvotesr.Where(sqlvotesr.ContactId, "=", sqlvoter.ContactId);
            // A box left at 0 adds nothing. For example, Skip Attr 1 = 12 with the other boxes at
            // 0 means only assignments with AttributeId 12 are excluded from the check.
            if (ctlSkipAttribute1.Data != 0)
                strJoin = sqlvotesr.WhereAnd(sqlvotesr.AttributeId, "<>", ctlSkipAttribute1.Data);
            if (ctlSkipAttribute2.Data != 0)
                strJoin = sqlvotesr.WhereAnd(sqlvotesr.AttributeId, "<>", ctlSkipAttribute2.Data);
            if (ctlSkipAttribute3.Data != 0)
                strJoin = sqlvotesr.WhereAnd(sqlvotesr.AttributeId, "<>", ctlSkipAttribute3.Data);

            // The attribute, contribution and log checks are EXISTS subqueries correlated on the
            // contact, so a single matching row is enough.
            string str2 = sqlvotesr.WhereExists(strJoin);
            str = ExtCore_SqlTable.StringFromOr(context, str, str2);

            strJoin = sqlcontribution.Where(sqlcontribution.ContactId, "=", sqlvoter.ContactId);
            str2 = sqlcontribution.WhereExists(strJoin);
            str = ExtCore_SqlTable.StringFromOr(context, str, str2);

            strJoin = sqllog.Where(sqllog.OwnerType, "=", 6022);
            strJoin = sqllog.WhereAnd(sqllog.OwnerId, "=", sqlvoter.ContactId);
            strJoin = sqllog.WhereAnd(sqllog.CreateId, "<>", 1);
            str2 = sqllog.WhereExists(strJoin);
            str = ExtCore_SqlTable.StringFromOr(context, str, str2);

            return str;
        }


        /// <summary>
        /// Opens the panel as a modal dialog owned by the sender, which must be an ExtDesk_Form.
        /// Resources are freed only after the dialog closes.
        /// </summary>
        public static void Launch(Object sender, EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Compact_RebuildDatabase panel = new TrlDesk_Compact_RebuildDatabase(context, (ExtDesk_Form)sender);
            panel.LaunchAsModalDialog();
            panel.FreeResources();
        }

        /// <summary>
        /// Copies addresses linked to at least one qualifying voter. The reader is pointed at the
        /// source database, while the writer keeps its default database.
        /// </summary>
        public void LoadData_Addresses(TrlCore_SqlDatabase sqldatabaseReader)
        {
            TrlCore_SqlTable_Address sqlAddressReader = new TrlCore_SqlTable_Address(context);
            sqlAddressReader.sqldatabase = sqldatabaseReader;
            sqlAddressReader.SelectAll();

            TrlCore_SqlTable_Address sqlAddressWriter = new TrlCore_SqlTable_Address(context);
            sqlAddressWriter.SelectAll();

            TrlCore_SqlTable_VoterAddress sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.sqldatabase = sqldatabaseReader;
            sqlvoteraddress.Join_Voter();

            ExtCore_SqlConn sqlconnReader = null;
            ExtCore_SqlConn sqlconnWriter = null;

            // Limit Addresses to those belonging to voter being copied
            int cnt = 0;
            // The voter filter is built on the voter joined to voter-address, ANDed with an
            // AddressId match, and wrapped in EXISTS. The result means the address has some
            // voter-address row whose voter qualifies.
            string whereTemp = GetVoterWhere(sqlvoteraddress.sqlvoter);
            whereTemp = ExtCore_SqlTable.StringFromRelationAnd(context, whereTemp, sqlvoteraddress.AddressId, "=", sqlAddressReader.AddressId);
            sqlAddressReader.strWhere = sqlvoteraddress.WhereExists(whereTemp);

            // Reading uses this connection, and the writer opens its own through BeginTran, so
            // reading and inserting run side by side on two connections.
            sqlconnReader = sqlAddressReader.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            try
            {
                ((ExtDesk_Label)Label_Overall).Text = "Loading address records...";
                // Lets the form repaint the label before the count query runs.
                ExtCore_Application.DoEvents(context);

                // Count records
                int count = sqlAddressReader.GetCountNet20(sqlconnReader, out sqlAddressReader.SPID);
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Maximum = count;
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Value = 0;
                // The count uses the same filter and sets the progress maximum, so the label
                // reads, for example, "3 of 250 address records processed".
                ExtCore_Application.DoEvents(context);

                // Prepare to read
                ((ExtDesk_Label)Label_Phase).Text = "Opening database reader...";
                ExtCore_Application.DoEvents(context);

                // Start
                sqlAddressReader.strWith = "NOLOCK";
                sqlAddressReader.OpenReader(sqlconnReader);
                try
                {
                    sqlAddressWriter.BeginTran(100, ref sqlconnWriter);
                    // Identity insert lets rows keep their original key values, so ids stored in
                    // other copied tables still match. It is switched off in the finally block
                    // even if an insert throws.
                    sqlAddressWriter.SetIdentityInsert(sqlconnWriter, true);
                    try
                    {
                        while (sqlAddressReader.ReadNext())
                        {
                            // On cancel, rows inserted so far are committed before returning. The
                            // reader and connection are still closed by the outer finally blocks.
                            if (CancelFlag)
                            {
                                sqlAddressWriter.CommitTran(ref sqlconnWriter);
                                return;
                            }
                            cnt++;
                            ((ExtDesk_Label)Label_Phase).Text = cnt.ToString() + " of " + count + " address records processed";
                            ((ExtDesk_ProgressBar)ProgressBar_Phase).PerformStep();
                            // For each row, the writer is cleared, the selected columns are copied
                            // from the reader, and the row is inserted.
                            sqlAddressWriter.SqlInitialize();
                            sqlAddressWriter.CopySelected(sqlAddressReader);
                            sqlAddressWriter.SqlInsert(sqlconnWriter);
                        }
                    }
                    finally
                    {
                        sqlAddressWriter.SetIdentityInsert(sqlconnWriter, false);
                    }
                    // The commit happens only after identity insert has been switched off.
                    sqlAddressWriter.CommitTran(ref sqlconnWriter);
                }
                finally
                {
                    sqlAddressReader.CloseReader(sqlconnReader);
                }
            }
            finally
            {
                // The reader connection is closed on every exit path, including exceptions and
                // cancel.
                sqlconnReader.Close();
            }
        }

        /// <summary>
        /// Copies log rows whose outer-joined voter passes GetVoterWhere. It follows the same
        /// count, read, insert and commit steps as LoadData_Addresses.
        /// </summary>
        public void LoadData_Log(TrlCore_SqlDatabase sqldatabaseReader)
        {
            TrlCore_SqlTable_Log sqllogReader = new TrlCore_SqlTable_Log(context);
            sqllogReader.sqldatabase = sqldatabaseReader;
            sqllogReader.JoinOuter_Voter();
            sqllogReader.SelectAll();

            TrlCore_SqlTable_Log sqllogWriter = new TrlCore_SqlTable_Log(context);
            sqllogWriter.SelectAll();

            ExtCore_SqlConn sqlconnReader = null;
            ExtCore_SqlConn sqlconnWriter = null;

            // Copy selected logs
            int cnt = 0;
            // The filter refers to the columns of the voter joined into the log query.
            sqllogReader.strWhere = GetVoterWhere(sqllogReader.sqlvoter);

            sqlconnReader = sqllogReader.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            try
            {
                ((ExtDesk_Label)Label_Overall).Text = "Loading log records...";

                // Count records
                int count = sqllogReader.GetCountNet20(sqlconnReader, out sqllogReader.SPID);
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Maximum = count;
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Value = 0;
                ExtCore_Application.DoEvents(context);

                // Read
                ((ExtDesk_Label)Label_Phase).Text = "Opening database reader...";
                ExtCore_Application.DoEvents(context);

                // Start
                sqllogReader.strWith = "NOLOCK";
                sqllogReader.OpenReader(sqlconnReader);
                try
                {
                    sqllogWriter.BeginTran(100, ref sqlconnWriter);
                    sqllogWriter.SetIdentityInsert(sqlconnWriter, true);
                    try
                    {
                        while (sqllogReader.ReadNext())
                        {
                            if (CancelFlag)
                            {
                                sqllogWriter.CommitTran(ref sqlconnWriter);
                                return;
                            }
                            cnt++;
                            ((ExtDesk_Label)Label_Phase).Text = cnt.ToString() + " of " + count.ToString() + " log records processed";
                            ((ExtDesk_ProgressBar)ProgressBar_Phase).PerformStep();
                            sqllogWriter.SqlInitialize();
                            sqllogWriter.CopySelected(sqllogReader);
                            sqllogWriter.SqlInsert(sqlconnWriter);
                        }
                    }
                    finally
                    {
                        sqllogWriter.SetIdentityInsert(sqlconnWriter, false);
                    }
                    sqllogWriter.CommitTran(ref sqlconnWriter);
                }
                finally
                {
                    sqllogReader.CloseReader(sqlconnReader);
                }
            }
            finally
            {
                sqlconnReader.Close();
            }
        }

        /// <summary>
        /// Copies voter-address rows whose joined voter qualifies, with the same steps as the other
        /// loads.
        /// </summary>
        public void LoadData_VoterAddresses(TrlCore_SqlDatabase sqldatabaseReader)
        {
            TrlCore_SqlTable_VoterAddress sqlvaReader = new TrlCore_SqlTable_VoterAddress(context);
            sqlvaReader.sqldatabase = sqldatabaseReader;
            sqlvaReader.Join_Voter();
            sqlvaReader.SelectAll();

            TrlCore_SqlTable_VoterAddress sqlvaWriter = new TrlCore_SqlTable_VoterAddress(context);
            sqlvaWriter.SelectAll();

            ExtCore_SqlConn sqlconnReader = null;
            ExtCore_SqlConn sqlconnWriter = null;

            // Copy selected voter addresses
            int cnt = 0;
            // The filter is built on the voter joined by Join_Voter, not on a separate voter
            // table.
            sqlvaReader.strWhere = GetVoterWhere(sqlvaReader.sqlvoter);
            sqlconnReader = sqlvaReader.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            try
            {
                ((ExtDesk_Label)Label_Overall).Text = "Loading voter address records...";

                // Count records
                int count = sqlvaReader.GetCountNet20(sqlconnReader, out sqlvaReader.SPID);
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Maximum = count;
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Value = 0;
                ExtCore_Application.DoEvents(context);

                // Read
                ((ExtDesk_Label)Label_Phase).Text = "Opening database reader...";
                ExtCore_Application.DoEvents(context);

                // Start
                sqlvaReader.strWith = "NOLOCK";
                sqlvaReader.OpenReader(sqlconnReader);
                try
                {
                    sqlvaWriter.BeginTran(100, ref sqlconnWriter);
                    sqlvaWriter.SetIdentityInsert(sqlconnWriter, true);
                    try
                    {
                        while (sqlvaReader.ReadNext())
                        {
                            if (CancelFlag)
                            {
                                sqlvaWriter.CommitTran(ref sqlconnWriter);
                                return;
                            }
                            cnt++;
                            ((ExtDesk_Label)Label_Phase).Text = cnt.ToString() + " of " + count.ToString() + " voter address records processed";
                            ((ExtDesk_ProgressBar)ProgressBar_Phase).PerformStep();
                            sqlvaWriter.SqlInitialize();
                            sqlvaWriter.CopySelected(sqlvaReader);
                            sqlvaWriter.SqlInsert(sqlconnWriter);
                        }
                    }
                    finally
                    {
                        sqlvaWriter.SetIdentityInsert(sqlconnWriter, false);
                    }
                    sqlvaWriter.CommitTran(ref sqlconnWriter);
                }
                finally
                {
                    sqlvaReader.CloseReader(sqlconnReader);
                }
            }
            finally
            {
                sqlconnReader.Close();
            }
        }

        /// <summary>
        /// Copies qualifying voters from the source into the recreated voter table, keeping their
        /// ids through identity insert.
        /// </summary>
        public void LoadData_Voters(TrlCore_SqlDatabase sqldatabaseReader)
        {
            TrlCore_SqlTable_Voter sqlvoterRetrieve = new TrlCore_SqlTable_Voter(context);
            sqlvoterRetrieve.sqldatabase = sqldatabaseReader;
            sqlvoterRetrieve.SelectAll();

            TrlCore_SqlTable_Voter sqlvoterUpdate = new TrlCore_SqlTable_Voter(context);
            sqlvoterUpdate.SelectAll();

            ExtCore_SqlConn sqlconnRetrieve = null;
            ExtCore_SqlConn sqlconnUpdate = null;

            // Copy selected voters
            int cnt = 0;
            // Here the filter is built on the reader's own voter columns.
            sqlvoterRetrieve.strWhere = GetVoterWhere(sqlvoterRetrieve);

            sqlconnRetrieve = sqlvoterRetrieve.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false);
            try
            {
                ((ExtDesk_Label)Label_Overall).Text = "Loading voters...";

                // Count records
                int count = sqlvoterRetrieve.GetCountNet20(sqlconnRetrieve, out sqlvoterRetrieve.SPID);
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Maximum = count;
                ((ExtDesk_ProgressBar)ProgressBar_Phase).Value = 0;
                ExtCore_Application.DoEvents(context);

                // Read
                ((ExtDesk_Label)Label_Phase).Text = "Opening database reader...";
                ExtCore_Application.DoEvents(context);

                // Start
                sqlvoterRetrieve.strWith = "NOLOCK";
                sqlvoterRetrieve.OpenReader(sqlconnRetrieve);
                try
                {
                    sqlvoterUpdate.BeginTran(100, ref sqlconnUpdate);
                    sqlvoterUpdate.SetIdentityInsert(sqlconnUpdate, true);
                    try
                    {
                        while (sqlvoterRetrieve.ReadNext())
                        {
                            if (CancelFlag)
                            {
                                sqlvoterUpdate.CommitTran(ref sqlconnUpdate);
                                return;
                            }
                            cnt++;
                            ((ExtDesk_Label)Label_Phase).Text = cnt.ToString() + " of " + count.ToString() + " voters processed";
                            ((ExtDesk_ProgressBar)ProgressBar_Phase).PerformStep();
                            sqlvoterUpdate.SqlInitialize();
                            sqlvoterUpdate.CopySelected(sqlvoterRetrieve);
                            // A non-null HouseholdId is passed through AssignNullIfZero before the
                            // insert. A null HouseholdId is left as it is.
                            if (sqlvoterUpdate.HouseholdId.NullValue == false)
                                sqlvoterUpdate.HouseholdId.AssignNullIfZero(0);
                            sqlvoterUpdate.SqlInsert(sqlconnUpdate);
                        }
                    }
                    finally
                    {
                        sqlvoterUpdate.SetIdentityInsert(sqlconnUpdate, false);
                    }
                    sqlvoterUpdate.CommitTran(ref sqlconnUpdate);
                }
                finally
                {
                    sqlvoterRetrieve.CloseReader(sqlconnRetrieve);
                }
            }
            finally
            {
                sqlconnRetrieve.Close();
            }
        }

        /// <summary>
        /// Adds the six rebuilt tables. Their order here is the order used for dropping, creating,
        /// indexing and triggers. VoterHistory and Household are dropped and recreated, but no load
        /// step in this class fills them.
        /// </summary>
        public void LoadTableDeletionList()
        {
            TableDeletions.Add(new TrlCore_SqlTable_Address(context));
            TableDeletions.Add(new TrlCore_SqlTable_VoterAddress(context));
            TableDeletions.Add(new TrlCore_SqlTable_VoterHistory(context));
            TableDeletions.Add(new TrlCore_SqlTable_Household(context));
            TableDeletions.Add(new TrlCore_SqlTable_Voter(context));
            TableDeletions.Add(new TrlCore_SqlTable_Log(context));
        }

        /// <summary>
        /// Three integer boxes of width 60 in one column supply the attribute ids that
        /// GetVoterWhere excludes. Both progress bars are enabled for the overall step and the
        /// per-table count.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Rebuild Database";
            layout.OpenColumn();
            ctlSkipAttribute1 = layout.CreateIntegerBox("Skip Attr 1",60);
            ctlSkipAttribute2 = layout.CreateIntegerBox("Skip Attr 2", 60);
            ctlSkipAttribute3 = layout.CreateIntegerBox("Skip Attr 3", 60);
            layout.CloseColumn();

            IncludeProgressBar = true;
            IncludePhaseProgressBar = true;
        }

        /// <summary>
        /// Performs no parameter checks, so any value in the boxes is accepted.
        /// </summary>
        public override void VerifyParameters()
        {
        }

        /// <summary>
        /// Writes the table's database name to the console, then throws unless that name,
        /// lowercased, ends with "_copy". Each drop, create, index, trigger and constraint step
        /// calls this for every table before acting on it.
        /// </summary>
        public void VerifyThisIsWorkDatabase(ExtCore_SqlTable sqltable)
        {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("VerifyThisIsWorkDatabase", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_RebuildDatabase.CS", 650) + " - name = " + sqltable.sqldatabase.DatabaseNameProperty);
            string strSource = sqltable.sqldatabase.DatabaseNameProperty.ToLower();
            if (strSource.EndsWith("_copy") == false)
                throw new ExtCore_Exception("This function can only be performed on database work copy", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_RebuildDatabase.CS", "VerifyThisIsWorkDatabase", 655);
        }
    }
}
