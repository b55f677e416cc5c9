/*
 * Extension methods let an ExtCore_SqlDatabase run SQL through OLE DB, keeping one shared
 * connection in the database object's oleconn field. Both query methods first call
 * OpenConnectionOLE, which delegates to OpenConnectionOLE_Desktop. That method creates the
 * connection on first use from a string built for the database type, then opens it, offering an
 * Abort/Retry/Ignore dialog on a SqlException. Commands run as plain text, and the connection
 * stays open after each command until CloseConnectionOLE is called. In developer mode each open
 * logs the connection string with its password keys removed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ExtCore;

namespace ExtDeskNet
{
    public static class ExtDesk_SqlDatabaseExtensionMethods
    {


        /// <summary>
        /// Closes the shared OLE DB connection; a SQL Server database is rejected with an
        /// ExtCore_Exception before the connection is touched. The object stays in oleconn, so a
        /// later OpenConnectionOLE reopens it with the same connection string instead of creating a
        /// new one.
        /// </summary>
        public static void CloseConnectionOLE(this ExtCore_SqlDatabase sqldatabase)
        {
            if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                throw new ExtCore_Exception();
            }
            sqldatabase.GetOleConn().Close();
        }


        /// <summary>
        /// Opens the shared connection if needed, runs strSQL as plain text and returns the
        /// affected row count from OleDbCommand.ExecuteNonQuery. The command is not disposed and
        /// the connection is left open for later calls.
        /// </summary>
        public static int ExecuteNonQueryOLE(this ExtCore_SqlDatabase sqldatabase, String strSQL)
        {
            if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                throw new ExtCore_Exception();
            }
            // Opening first is required, since executing a command on a closed OleDbConnection
            // throws InvalidOperationException.
            sqldatabase.OpenConnectionOLE();
            OleDbCommand cmd = new OleDbCommand(strSQL, sqldatabase.GetOleConn());
            cmd.CommandType = System.Data.CommandType.Text;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Same flow as ExecuteNonQueryOLE, but returns the first column of the first row, or null
        /// when the result has no rows.
        /// </summary>
        public static object ExecuteScalarOLE(this ExtCore_SqlDatabase sqldatabase, String strSQL)
        {
            if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                throw new ExtCore_Exception();
            }

            sqldatabase.OpenConnectionOLE();
            OleDbCommand cmd = new OleDbCommand(strSQL, sqldatabase.GetOleConn());
            cmd.CommandType = System.Data.CommandType.Text;
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Casts the oleconn field to OleDbConnection; a null field yields null, and an object of
        /// another type throws InvalidCastException here.
        /// </summary>
        public static OleDbConnection GetOleConn(this ExtCore_SqlDatabase sqldatabase)
        {
            return (OleDbConnection)(sqldatabase.oleconn);
        }

        /// <summary>
        /// Builds the OLE DB connection string by concatenating fragments from the
        /// GetSqlConnectionString_ helpers, chosen by sqltype. For SQL Server the credentials from
        /// GetLogonCredentials_IfElse are added only when the login name is not the empty string.
        /// The Access, Access 2007 and DBF types use only a provider plus the DataSource value, and
        /// an unmatched type throws ExtCore_Exception.
        /// </summary>
        public static String GetOleConnectionString(this ExtCore_SqlDatabase sqldatabase)
        {

            String strConnection = "";

            String loginname;
            String password;
            sqldatabase.GetLogonCredentials_IfElse(out loginname, out password);

            if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                strConnection = "";

                strConnection += sqldatabase.GetSqlConnectionString_ProviderSQLOLEDB();

                // An empty login name leaves out both user and password, so this branch then adds
                // no credentials to the string.
                if (loginname != "")
                {
                    strConnection += sqldatabase.GetSqlConnectionString_User(loginname);
                    strConnection += sqldatabase.GetSqlConnectionString_Password(password);
                }

                // The server goes through GetDataSourceWithPort, while the file-based branches
                // below pass DataSource unchanged.
                strConnection += sqldatabase.GetSqlConnectionString_DataSource(sqldatabase.GetDataSourceWithPort());
                strConnection += sqldatabase.GetSqlConnectionString_InitialCatalog(sqldatabase.DatabaseNameProperty);
                // The value 30 is passed to the timeout fragment; the two fragments after it
                // switch off enlisting and pooling.
                strConnection += sqldatabase.GetSqlConnectionString_ConnectionTimeout(30);
                
                strConnection += sqldatabase.GetSqlConnectionString_EnlistFalse();
                strConnection += sqldatabase.GetSqlConnectionString_PoolingFalse();
                                                
            }
            else if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_Access)
            {

                String name = sqldatabase.DataSource;
                strConnection = sqldatabase.GetSqlConnectionString_ProviderMicrosoftJet() + sqldatabase.GetSqlConnectionString_DataSource(name);
            }
            else if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_Access2007)
            {
                String name = sqldatabase.DataSource;
                strConnection = sqldatabase.GetSqlConnectionString_ProviderMicrosoftACEOLEDB() + sqldatabase.GetSqlConnectionString_DataSource(name);

            }
            else if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_DBF)
            {
                String name = sqldatabase.DataSource;
                strConnection = sqldatabase.GetSqlConnectionString_ProviderVfpoledb() + sqldatabase.GetSqlConnectionString_DataSource(name);

            }
            else if (sqldatabase.sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                String name = sqldatabase.GetDataSourceWithPort();

                strConnection = sqldatabase.GetSqlConnectionString_ProviderSQLOLEDB() +
                                sqldatabase.GetSqlConnectionString_IntegratedSecuritySSPI() +
                                sqldatabase.GetSqlConnectionString_PersistSecurityInfoFalse() +
                                sqldatabase.GetSqlConnectionString_DataSource(name) +
                                sqldatabase.GetSqlConnectionString_InitialCatalog(sqldatabase.DatabaseNameProperty.Trim());

            }
            else
            {
                // Unknown database types fail here rather than returning an empty connection
                // string.
                throw new ExtCore_Exception();
            }
            
            return strConnection;

        }

        /// <summary>
        /// Parses the connection string with OleDbConnectionStringBuilder and drops the Password
        /// and Pwd keys, so the developer log omits them; removing an absent key does nothing. The
        /// rebuilt string can differ from the input in key order or quoting.
        /// </summary>
        private static String GetLogSafeConnectionString(String connectionString)
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder(connectionString);
            builder.Remove("Password");
            builder.Remove("Pwd");
            return builder.ConnectionString;
        }

        /// <summary>
        /// Sets ReadOnlyOpt to true, then lets OpenConnectionOLE_Desktop create and open the
        /// connection with its retry dialog. The steps after that call run the create, log and open
        /// sequence again; when the connection is already open, only the developer log runs. A
        /// non-SqlException from this second open is rethrown as an ExtCore_Exception naming the
        /// database and data source.
        /// </summary>
        public static void OpenConnectionOLE(this ExtCore_SqlDatabase sqldatabase)
        {

            ExtCore_Context context = sqldatabase.context;
            sqldatabase.ReadOnlyOpt = true;

            sqldatabase.OpenConnectionOLE_Desktop();
            
            if (sqldatabase.oleconn == null)
            {
                sqldatabase.oleconn = new OleDbConnection();
                sqldatabase.GetOleConn().ConnectionString = sqldatabase.GetOleConnectionString();
            }


            // In developer mode the source location and the password-free connection string are
            // written to the console on each call.
            if (context.@global.Developer == true)
            {
                String s;
                s = ExtCore_Debug.GetSourceLoc();
                s += " strConn:" + GetLogSafeConnectionString(sqldatabase.GetOleConn().ConnectionString);
                ExtCore_Console.WriteLine(context, s);
            }

            try
            {
                // Open is only called on a connection that is not open, because opening an already
                // open OleDbConnection throws InvalidOperationException.
                if (sqldatabase.GetOleConn().State != System.Data.ConnectionState.Open)
                {
                    sqldatabase.GetOleConn().Open();
                }
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                String msg = "";
                msg = "";
                msg += "Database Connection Error\n\n";
                msg += "Database: " + sqldatabase.DatabaseNameProperty + "\n";
                msg += "Source: " + sqldatabase.DataSource + "\n";
                for (int i = 0; i < sqlex.Errors.Count; i++)
                {
                    msg = msg + "Index: " + sqlex.GetMessage() + "\n";
                    msg = msg + "Line #: " + sqlex.LineNumber.ToString() + "\n";
                    msg = msg + "Server Msg: " + sqlex.Server + "\n";
                    msg = msg + "Source Msg: " + sqlex.Source + "\n";
                    msg = msg + "Procedure: " + sqlex.Procedure + "\n";
                    msg = msg + "State: " + sqlex.State.ToString() + "\n";
                }
            }
            catch (Exception ex)
            {
                // The message names the database and the host with port; only the text is passed
                // on, not the original exception object.
                String msg = "";
                msg += "Database: " + sqldatabase.DatabaseNameProperty + "\n";
                msg += "Source: " + sqldatabase.GetDataSourceWithPort() + "\n";
                msg += "\n\n";
                msg += ex.GetMessage();

                throw new ExtCore_Exception(msg);
            }
        }
        
        /// <summary>
        /// Creates the shared OleDbConnection on first use, assigns it the string from
        /// GetOleConnectionString, then opens it inside a loop. On a SqlException an
        /// Abort/Retry/Ignore box is shown: Retry goes back to Open, while Abort or Ignore leaves
        /// the loop without throwing. Any other exception is wrapped in an ExtCore_Exception
        /// carrying the source location, database and data source.
        /// </summary>
        public static void OpenConnectionOLE_Desktop(this ExtCore_SqlDatabase sqldatabase)
        {
            
            ExtCore_Context context = sqldatabase.context;

            // The connection string is set only when the object is created, so later changes to
            // the database settings do not reach an existing connection.
            if (sqldatabase.oleconn == null)
            {
                sqldatabase.oleconn = new OleDbConnection();
                sqldatabase.GetOleConn().ConnectionString = sqldatabase.GetOleConnectionString();
            }

            if (context.@global.Developer == true)
            {
                String s;
                s = ExtCore_Debug.GetSourceLoc();
                s += " strConn:" + GetLogSafeConnectionString(sqldatabase.GetOleConn().ConnectionString);
                ExtCore_Console.WriteLine(context, s);
            }

            // The break at the end of the loop body is reached after a successful open or after
            // any dialog choice other than Retry.
            while (true)
            {
                try
                {
                    if (sqldatabase.GetOleConn().State != System.Data.ConnectionState.Open)
                    {
                        sqldatabase.GetOleConn().Open();
                    }
                }
                catch (System.Data.SqlClient.SqlException sqlex)
                {
                    String msg = "";
                    msg = "";
                    msg += "Database Connection Error\n\n";
                    msg += "Database: " + sqldatabase.DatabaseNameProperty + "\n";
                    msg += "Source: " + sqldatabase.DataSource + "\n";
                    for (int i = 0; i < sqlex.Errors.Count; i++)
                    {
                        msg = msg + "Index: " + sqlex.GetMessage() + "\n";
                        msg = msg + "Line #: " + sqlex.LineNumber.ToString() + "\n";
                        msg = msg + "Server Msg: " + sqlex.Server + "\n";
                        msg = msg + "Source Msg: " + sqlex.Source + "\n";
                        msg = msg + "Procedure: " + sqlex.Procedure + "\n";
                        msg = msg + "State: " + sqlex.State.ToString() + "\n";
                    }

                    ExtCore_DialogResult result = ExtCore_MessageBox.Show(context, msg, "Database Error", ExtCore_MessageBoxButtons.AbortRetryIgnore, ExtCore_MessageBoxIcon.Error);
                    // Example: Open throws a SqlException, the user picks Retry twice, and the
                    // third Open succeeds, so Open runs three times before the break.
                    if (result == ExtCore_DialogResult.Retry)
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    String msg = "";
                    msg += ExtCore_Debug.GetSourceLoc() + "\n\n";
                    msg += "Database: " + sqldatabase.DatabaseNameProperty + "\n";
                    msg += "Source: " + sqldatabase.GetDataSourceWithPort() + "\n";
                    msg += "\n\n";
                    msg += ex.GetMessage();
                    
                    throw new ExtCore_Exception(msg);
                }
                break;
            }
        }

    }


}
