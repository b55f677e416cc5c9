/*
 * Assembles SQL Server connection strings for this database object by joining small keyword=value;
 * fragments, each built one character at a time through ExtCore_String.Append with the shared
 * context. GetSqlConnectionString and GetSqlConnectionString_Bulk read instance state (sqltype,
 * DataSource, DatabaseNameProperty, ConnectTimeout, FailoverSource and the credentials) and decide
 * which fragments to join and in what order. The fragment methods make almost no decisions: the
 * exceptions are the application-ID check in GetSqlConnectionString_EncryptTrue and the null check
 * on the failover partner. Both builders throw unless sqltype is SQL Server. GetSqlDatabaseID runs
 * a DB_ID query over an open connection and stores the result in SqlDatabaseID, using -1 when the
 * value is neither short nor int.
 */
using System;
using System.Net.Sockets;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Text.Json;

namespace ExtCore
{
    public partial class ExtCore_SqlDatabase : ExtCore_Database
    {
        /// <summary>
        /// Returns the role name db_owner, built character by character like every fragment below;
        /// apart from context it reads no instance state.
        /// </summary>
        public string GetRole_Owner()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'b');
            str1 = ExtCore_String.Append(context, str1, '_');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'w');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            return str1;
        }

        /// <summary>
        /// Returns the fixed schema name TrailblzUser, assembled the same way as the
        /// connection-string fragments.
        /// </summary>
        public string GetSchema()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'T');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'b');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'z');
            str1 = ExtCore_String.Append(context, str1, 'U');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            return str1;
        }

        /// <summary>
        /// Builds the general-purpose connection string. There are four layouts: the master
        /// database or any other database, each split again by whether DataSource equals one fixed
        /// host name. The result is plain concatenation, so each fragment must end in its own
        /// semicolon to keep the keywords apart.
        /// </summary>
        public string GetSqlConnectionString()
        {
            string str2 = "";
            // Only SQL Server is handled here. Any other sqltype throws before any credential is
            // read.
            if (sqltype != ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                throw new ExtCore_Exception((string)null,
                    @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlDatabase.CS", nameof(GetSqlConnectionString), 3807);
            }

            // Inside this block every path starts str2 from an empty string and appends its
            // fragments in a fixed order for that layout.
            if (sqltype == ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                // The master database is reached with the administrator values SaUserID and
                // SaPassword, or with fixed literals for the cloud host. The per-user logon looked
                // up in the else branch is not used here.
                if (DefaultName == "master")
                {
                    str2 = "";

                    // For the fixed cloud host the string uses TCP on port 1433 and writes
                    // TrustServerCertificate=False, so the server certificate has to validate.
                    // This layout never adds Enlist or Pooling keywords.
                    if (DataSource == "clouddb.example")
                    {
                        string text2 = GetDataSourceWithPort();

                        // Example: if GetDataSourceWithPort returns h, this adds
                        // Server=tcp:h,1433;. The keyword is written inline here instead of
                        // through a fragment helper.
                        str2 = str2 + "Server=tcp:" + text2 + ",1433;";
                        str2 += GetSqlConnectionString_InitialCatalog(DatabaseNameProperty);

                        // Persist Security Info=False keeps the password out of the connection's
                        // ConnectionString property once the connection is open.
                        str2 += "Persist Security Info=False;";

                        // In the cloud layout for master, the user and password are fixed literals
                        // rather than SaUserID and SaPassword.
                        str2 += GetSqlConnectionString_User("<db-user>");
                        str2 += GetSqlConnectionString_Password("<db-password>");

                        // MultipleActiveResultSets=False allows only one open reader per
                        // connection at a time.
                        str2 += "MultipleActiveResultSets=False;";

                        str2 += GetSqlConnectionString_EncryptTrue();
                        str2 += "TrustServerCertificate=False;";

                        // The timeout is written last in the cloud layout; keyword order does not
                        // change how the parser reads the string.
                        str2 += GetSqlConnectionString_ConnectionTimeout(ConnectTimeout);
                    }
                    else
                    {
                        // Credentials come first, then the data source. The data-source text is
                        // computed with SaUserID as its argument, the same user written into the
                        // credentials.
                        str2 += GetSqlConnectionString_User(SaUserID);
                        str2 += GetSqlConnectionString_Password(SaPassword);
                        string text = GetDataSourceWithPort(SaUserID);

                        str2 += GetSqlConnectionString_DataSource(text);
                        str2 += GetSqlConnectionString_InitialCatalog(DatabaseNameProperty);
                        str2 += GetSqlConnectionString_ConnectionTimeout(ConnectTimeout);
                        str2 += GetSqlConnectionString_EnlistFalse();
                        // Pooling is off for master connections, so each open gets a fresh
                        // physical connection; the non-master layout below turns pooling on.
                        str2 += GetSqlConnectionString_PoolingFalse();
                        // TrustServerCertificate=true together with Encrypt=true encrypts the
                        // channel without validating the server certificate chain.
                        str2 += GetSqlConnectionString_TrustServerCertificate();
                        str2 += GetSqlConnectionString_EncryptTrue();
                    }
                }
                else
                {
                    string user;
                    string password;

                    // GetLogonCredentials_IfElse fills user and password. An empty user selects
                    // Windows integrated security in the non-cloud branch below.
                    GetLogonCredentials_IfElse(out user, out password);

                    str2 = "";

                    // Same cloud layout as the master branch, but with the looked-up user and
                    // password in place of the fixed literals.
                    if (DataSource == "clouddb.example")
                    {
                        string text2 = GetDataSourceWithPort();

                        str2 = str2 + "Server=tcp:" + text2 + ",1433;";
                        str2 += GetSqlConnectionString_InitialCatalog(DatabaseNameProperty);

                        str2 += "Persist Security Info=False;";

                        // In the cloud layout the user is written even when it is empty; only the
                        // non-cloud branch switches to integrated security.
                        str2 += GetSqlConnectionString_User(user);
                        str2 += GetSqlConnectionString_Password(password);

                        str2 += "MultipleActiveResultSets=False;";

                        str2 += GetSqlConnectionString_EncryptTrue();
                        str2 += "TrustServerCertificate=False;";

                        str2 += GetSqlConnectionString_ConnectionTimeout(ConnectTimeout);
                    }
                    else
                    {

                        // An empty user writes Integrated Security=SSPI;Persist Security
                        // Info=False; and no password fragment. Any other user, even one with an
                        // empty password, writes user id and password instead.
                        if (user == "")
                        {
                            str2 += GetSqlConnectionString_IntegratedSecuritySSPI();
                            str2 += GetSqlConnectionString_PersistSecurityInfoFalse();
                        }
                        else
                        {
                            str2 += GetSqlConnectionString_User(user);
                            str2 += GetSqlConnectionString_Password(password);
                        }

                        // GetDataSourceWithPort receives the user, which is empty under integrated
                        // security.
                        string text = GetDataSourceWithPort(user);
                        str2 += GetSqlConnectionString_DataSource(text);
                        str2 += GetSqlConnectionString_InitialCatalog(DatabaseNameProperty);
                        str2 += GetSqlConnectionString_ConnectionTimeout(ConnectTimeout);
                        str2 += GetSqlConnectionString_EnlistFalse();
                        // Unlike the master layout, pooling is on here, so repeated opens with an
                        // identical string can reuse physical connections from the pool.
                        str2 += GetSqlConnectionString_PoolingTrue();
                        str2 += GetSqlConnectionString_TrustServerCertificate();
                        // Encrypt comes last. Example with an empty user, GetDataSourceWithPort
                        // returning D, database N and timeout 15: Integrated Security=SSPI;Persist
                        // Security Info=False;Data Source=D;Initial Catalog=N;Connection
                        // Timeout=15;Enlist=false;Pooling='true';TrustServerCertificate=true;Encrypt=true;
                        str2 += GetSqlConnectionString_EncryptTrue();
                    }
                }
            }

            // When the global Developer flag is set and a fixed local directory exists, the
            // finished string is written to a text file with password values masked. Otherwise
            // nothing is logged.
            if (context.@global.Developer)
            {
                if (System.IO.Directory.Exists(@"c:\temp\TBZConsole") == true)
                {
                    // The case-insensitive pattern replaces password= and everything up to the
                    // next semicolon, so password=abc; appears as password=*****; in the log. The
                    // returned str2 still holds the real value.
                    string logText = Regex.Replace(str2, "password=[^;]*", "password=*****", RegexOptions.IgnoreCase);
                    ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "conn = " + logText,
                        ExtCore_Debug.GetSourceLoc(nameof(GetSqlConnectionString),
                            @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlDatabase.CS", 3943));
                }
            }

            // Callers receive the unmasked string; only the logged copy was altered.
            return str2;
        }

        /// <summary>
        /// Builds the connection string for bulk work. It follows the non-master, non-cloud layout
        /// of GetSqlConnectionString, with four differences: credentials come from
        /// GetLogonCredentials_Bulk, a Failover Partner is added when FailoverSource is not null,
        /// pooling is off, and there is no cloud-host branch or developer log.
        /// </summary>
        public string GetSqlConnectionString_Bulk()
        {
            string str2 = "";
            if (sqltype != ExtCore_SqlTypes.SqlTypes_SqlServer)
            {
                throw new ExtCore_Exception((string)null,
                    @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.ExtCore\ExtCore\Source\ExtCore_Database\ExtCore_SqlDatabase.CS", nameof(GetSqlConnectionString_Bulk), 3974);
            }

            // The bulk credentials come from their own lookup and may differ from the ones
            // GetSqlConnectionString uses.
            GetLogonCredentials_Bulk(out var user, out var password);

            str2 = "";

            // As in the general builder, an empty user writes integrated security without a
            // password fragment; any other user writes user id and password.
            if (user == "")
            {
                str2 += GetSqlConnectionString_IntegratedSecuritySSPI();
                str2 += GetSqlConnectionString_PersistSecurityInfoFalse();
            }
            else
            {
                str2 += GetSqlConnectionString_User(user);
                str2 += GetSqlConnectionString_Password(password);
            }

            string text = GetDataSourceWithPort(user);
            // The two-argument overload appends Failover Partner only when FailoverSource is not
            // null.
            str2 += GetSqlConnectionString_DataSource(text, FailoverSource);
            str2 += GetSqlConnectionString_InitialCatalog(DatabaseNameProperty);
            str2 += GetSqlConnectionString_ConnectionTimeout(ConnectTimeout);
            str2 += GetSqlConnectionString_EnlistFalse();
            // Pooling is off here, so each bulk connection opens a new physical connection.
            str2 += GetSqlConnectionString_PoolingFalse();
            str2 += GetSqlConnectionString_TrustServerCertificate();
            str2 += GetSqlConnectionString_EncryptTrue();
            // Example with user U, password P, GetDataSourceWithPort returning D, failover F,
            // database N, timeout 30 and Encrypt present: user id=U;password=P;Data
            // Source=D;Failover Partner=F;Initial Catalog=N;Connection
            // Timeout=30;Enlist=false;Pooling='false';TrustServerCertificate=true;Encrypt=true;
            return str2;
        }

        /// <summary>
        /// Returns Connection Timeout=&lt;n&gt;; for the given number of seconds; for example, 30
        /// gives Connection Timeout=30;. No range check is made here.
        /// </summary>
        public string GetSqlConnectionString_ConnectionTimeout(int intConnectTimeout)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'C');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'T');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'm');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, intConnectTimeout.ToString());

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Database=&lt;name&gt;;, a SqlClient synonym for Initial Catalog; the builders
        /// above use GetSqlConnectionString_InitialCatalog instead.
        /// </summary>
        public string GetSqlConnectionString_Database(string strDatabaseName)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'D');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'b');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, strDatabaseName);

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Data Source=&lt;value&gt;; with the value inserted unchanged, so any port or
        /// instance suffix must already be part of strDataSource.
        /// </summary>
        public string GetSqlConnectionString_DataSource(string strDataSource)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'D');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, strDataSource);
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Appends a Failover Partner keyword after the data-source fragment. Example: ("s1", "s2")
        /// gives Data Source=s1;Failover Partner=s2;, while ("s1", null) gives only Data
        /// Source=s1;.
        /// </summary>
        public string GetSqlConnectionString_DataSource(string strDataSource, string strFailoverSource)
        {
            string str2 = GetSqlConnectionString_DataSource(strDataSource);
            // Only null suppresses the partner; an empty string still writes Failover Partner=;.
            if (strFailoverSource != null)
            {
                str2 = ExtCore_String.Append(context, str2, 'F');
                str2 = ExtCore_String.Append(context, str2, 'a');
                str2 = ExtCore_String.Append(context, str2, 'i');
                str2 = ExtCore_String.Append(context, str2, 'l');
                str2 = ExtCore_String.Append(context, str2, 'o');
                str2 = ExtCore_String.Append(context, str2, 'v');
                str2 = ExtCore_String.Append(context, str2, 'e');
                str2 = ExtCore_String.Append(context, str2, 'r');
                str2 = ExtCore_String.Append(context, str2, ' ');
                str2 = ExtCore_String.Append(context, str2, 'P');
                str2 = ExtCore_String.Append(context, str2, 'a');
                str2 = ExtCore_String.Append(context, str2, 'r');
                str2 = ExtCore_String.Append(context, str2, 't');
                str2 = ExtCore_String.Append(context, str2, 'n');
                str2 = ExtCore_String.Append(context, str2, 'e');
                str2 = ExtCore_String.Append(context, str2, 'r');
                str2 = ExtCore_String.Append(context, str2, '=');

                str2 = ExtCore_String.Append(context, str2, strFailoverSource);

                str2 = ExtCore_String.Append(context, str2, ';');
            }

            return str2;
        }

        /// <summary>
        /// Returns Encrypt=true;, except when the global application ID is 41934. In that case it
        /// returns an empty string, and every layout that calls it carries no Encrypt keyword,
        /// which leaves the driver's own default in force.
        /// </summary>
        public string GetSqlConnectionString_EncryptTrue()
        {
            string str1 = "";
            // This is the only fragment method in this file that consults global state.
            if (context.@global.ApplID == 41934)
            {
                return "";
            }

            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'y');
            str1 = ExtCore_String.Append(context, str1, 'p');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Enlist=false;, so connections opened with the string do not join an ambient
        /// System.Transactions transaction automatically.
        /// </summary>
        public string GetSqlConnectionString_EnlistFalse()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Initial Catalog=&lt;name&gt;;. Every layout calls it with DatabaseNameProperty,
        /// and the name is written unchanged.
        /// </summary>
        public string GetSqlConnectionString_InitialCatalog(string strDatabaseName)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'I');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'C');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'g');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, strDatabaseName);

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Integrated Security=SSPI;, which logs on with the current Windows identity
        /// instead of a user id and password. The builders add it only when the user is empty.
        /// </summary>
        public string GetSqlConnectionString_IntegratedSecuritySSPI()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'I');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'g');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'y');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'I');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns password=&lt;value&gt;; in lower case, which is one of the forms the developer
        /// log's case-insensitive mask matches.
        /// </summary>
        public string GetSqlConnectionString_Password(string strPassword)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'p');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'w');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, strPassword);

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Persist Security Info=False;, which stops an open connection from exposing
        /// password data through its ConnectionString. Here it is paired with SSPI, where no
        /// password is written.
        /// </summary>
        public string GetSqlConnectionString_PersistSecurityInfoFalse()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'y');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'I');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'F');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Pooling='false'; with the value in single quotes, which the connection-string
        /// parser reads as a quoted value.
        /// </summary>
        public string GetSqlConnectionString_PoolingFalse()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'g');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, '\'');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, '\'');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Pooling='true';. It is called only by the non-master, non-cloud layout of
        /// GetSqlConnectionString.
        /// </summary>
        public string GetSqlConnectionString_PoolingTrue()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'n');
            str1 = ExtCore_String.Append(context, str1, 'g');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, '\'');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, '\'');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Provider=Microsoft.ACE.OLEDB.12.0;, a fragment for OLE DB connection strings
        /// rather than SqlClient ones.
        /// </summary>
        public string GetSqlConnectionString_ProviderMicrosoftACEOLEDB()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'M');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, 'A');
            str1 = ExtCore_String.Append(context, str1, 'C');
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, 'O');
            str1 = ExtCore_String.Append(context, str1, 'L');
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'D');
            str1 = ExtCore_String.Append(context, str1, 'B');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, '1');
            str1 = ExtCore_String.Append(context, str1, '2');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, '0');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Provider=Microsoft.JET.OLEDB.4.0;, another OLE DB provider fragment built the
        /// same way.
        /// </summary>
        public string GetSqlConnectionString_ProviderMicrosoftJet()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'M');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, 'J');
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'T');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, 'O');
            str1 = ExtCore_String.Append(context, str1, 'L');
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'D');
            str1 = ExtCore_String.Append(context, str1, 'B');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, '4');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, '0');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Provider=SQLOLEDB;, the OLE DB provider keyword for SQL Server.
        /// </summary>
        public string GetSqlConnectionString_ProviderSQLOLEDB()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'Q');
            str1 = ExtCore_String.Append(context, str1, 'L');
            str1 = ExtCore_String.Append(context, str1, 'O');
            str1 = ExtCore_String.Append(context, str1, 'L');
            str1 = ExtCore_String.Append(context, str1, 'E');
            str1 = ExtCore_String.Append(context, str1, 'D');
            str1 = ExtCore_String.Append(context, str1, 'B');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Provider=vfpoledb.1;, an OLE DB provider fragment.
        /// </summary>
        public string GetSqlConnectionString_ProviderVfpoledb()
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'P');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 'p');
            str1 = ExtCore_String.Append(context, str1, 'o');
            str1 = ExtCore_String.Append(context, str1, 'l');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, 'b');
            str1 = ExtCore_String.Append(context, str1, '.');
            str1 = ExtCore_String.Append(context, str1, '1');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns Server=&lt;name&gt;;, a SqlClient synonym for Data Source. The cloud layouts
        /// write their Server keyword inline instead of calling this.
        /// </summary>
        public string GetSqlConnectionString_Server(string strServerName)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, strServerName);

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns TrustServerCertificate=true;. The cloud layouts write
        /// TrustServerCertificate=False inline instead.
        /// </summary>
        public string GetSqlConnectionString_TrustServerCertificate()
        {
            string str1 = "";

            str1 = ExtCore_String.Append(context, str1, 'T');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'S');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'v');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'C');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'f');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'c');
            str1 = ExtCore_String.Append(context, str1, 'a');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, '=');
            str1 = ExtCore_String.Append(context, str1, 't');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Returns user id=&lt;value&gt;; with the value inserted unchanged; the builders always
        /// pair it with GetSqlConnectionString_Password.
        /// </summary>
        public string GetSqlConnectionString_User(string strUser)
        {
            string str1 = "";
            str1 = ExtCore_String.Append(context, str1, 'u');
            str1 = ExtCore_String.Append(context, str1, 's');
            str1 = ExtCore_String.Append(context, str1, 'e');
            str1 = ExtCore_String.Append(context, str1, 'r');
            str1 = ExtCore_String.Append(context, str1, ' ');
            str1 = ExtCore_String.Append(context, str1, 'i');
            str1 = ExtCore_String.Append(context, str1, 'd');
            str1 = ExtCore_String.Append(context, str1, '=');

            str1 = ExtCore_String.Append(context, str1, strUser);

            str1 = ExtCore_String.Append(context, str1, ';');
            return str1;
        }

        /// <summary>
        /// Looks up the server-side ID of DatabaseNameProperty over the given connection and stores
        /// it in SqlDatabaseID. Nothing is returned; callers read the property afterwards.
        /// </summary>
        public void GetSqlDatabaseID(ExtCore_SqlConn sqlconn)
        {
            // Single quotes in the name are doubled so it stays one T-SQL string literal, and a
            // null name becomes an empty string. Example: O'Neil gives SELECT DB_ID ('O''Neil').
            string strCmd = "SELECT DB_ID ('" + (DatabaseNameProperty ?? "").Replace("'", "''") + "')";

            var sqldr = ExecuteReader(sqlconn, strCmd);

            try
            {
                // DB_ID yields one row with one column, which is read here. A name that does not
                // exist gives NULL, which arrives as DBNull and falls through to -1 below.
                sqldr.Read();
                object obj = sqldr.GetValue(0);
                // The runtime type is tested rather than cast directly, so either a smallint or an
                // int value is accepted and stored.
                if (obj is short)
                {
                    short val = (short)obj;
                    SqlDatabaseID = val;

                    return;
                }

                if (obj is int)
                {
                    int val = (int)obj;
                    SqlDatabaseID = val;

                    return;
                }

                // Any other value, including DBNull, is recorded as -1.
                SqlDatabaseID = -1;
            }

            finally
            {
                // The finally block closes and disposes the reader on every path, including the
                // early returns and any exception from Read or GetValue, so the connection is not
                // left with an open reader.
                sqldr.Close();
                sqldr.Dispose();
            }
        }
    }
}
