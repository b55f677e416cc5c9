/*
 * Extends the core SQL database class for the desktop program. It mirrors the base constructors,
 * clones itself with the same data port, and manages a SQL Server CLR assembly and the procedures
 * built on it. RefreshCshProcedures holds the primary connection while it drops the matching
 * procedures, drops the assembly, recreates it from the plugin file, and then creates the
 * procedures again through TrlDesk_SqlProcs. DropAssembly and CreateAssembly each build a separate
 * core database object and open their own connection, which they close in finally.
 * WhitelistSqlPluginAssembly computes a hash of the plugin file and registers it as trusted on two
 * fixed servers, and also on the configured source if that server can be reached.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Diagnostics;

using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet  // TrailBlazer/TrlDeskNet/TrlDesk_SqlDatabase.cs
{
public class TrlDesk_SqlDatabase : TrlCore_SqlDatabase
  {
    /// <summary>
    /// Default path of the plugin DLL. CreateAssembly sends the bytes of this file to the server,
    /// and WhitelistSqlPluginAssembly hashes the same file by default, so the trusted hash matches
    /// the bytes that are sent.
    /// </summary>
    const string SqlPluginFileName = "E:\\TrailBlazer SqlServerPlugin\\trailblzsql.dll";

    /// <summary>
    /// Read-only property that returns the base member unchanged. It hides that member rather than
    /// overriding it, so both names give the same object.
    /// </summary>
    public TrlCore_Context context  // Overrides base.context
    { 
      get { return base.context; }
    }

    public TrlDesk_SqlDatabase( TrlCore_Context context
                              )
     : base( context
           )
    {
    }
    
    /// <summary>
    /// Uses the database name as the description and 0 as the integer argument, then forwards to
    /// the six-argument constructor.
    /// </summary>
    public TrlDesk_SqlDatabase( TrlCore_Context context,
                                ExtCore_SqlTypes sqltype, 
                                string strDataSource, 
                                string strDatabase
                              ) 
     : this( context,
             strDatabase,
             sqltype, 
             strDataSource,
             0,
             strDatabase
           )
    {
    }
    
    /// <summary>
    /// Same as the previous constructor, but the caller supplies the integer argument.
    /// </summary>
    public TrlDesk_SqlDatabase( TrlCore_Context context,
                                ExtCore_SqlTypes sqltype, 
                                string strDataSource, 
                                int intDatabase,
                                string strDatabase
                              ) 
     : this( context,
             strDatabase,
             sqltype, 
             strDataSource,
             intDatabase,
             strDatabase
           )
    {
    }
    
    /// <summary>
    /// The caller gives the description explicitly; the integer argument is fixed at 0.
    /// </summary>
    public TrlDesk_SqlDatabase( TrlCore_Context context,
                                string strDescription,
                                ExtCore_SqlTypes sqltype, 
                                string strDataSource, 
                                string strDatabase
                              ) 
     : this( context,
             strDescription,
             sqltype, 
             strDataSource,
             0,
             strDatabase
           )
    {
    }
    
    /// <summary>
    /// Every shorter constructor ends here, and this one passes all its arguments to the base class
    /// in the same order.
    /// </summary>
    public TrlDesk_SqlDatabase( TrlCore_Context context,
                                string strDescription,
                                ExtCore_SqlTypes sqltype, 
                                string strDataSource, 
                                int intDatabase,
                                string strDatabase
                              ) 
     : base( context,
             strDescription,
             sqltype,
             strDataSource,
             intDatabase,
             strDatabase
           )
    {
    }
    
    /// <summary>
    /// Builds a sibling object of this desktop type for another source and database. The
    /// four-argument constructor sets the description to the database name and the integer argument
    /// to 0.
    /// </summary>
    public override ExtCore_SqlDatabase CreateNewInstance( ExtCore_SqlTypes sqltype, 
                                                           string strDataSource, 
                                                           string strDatabase
                                                         )
    {
      TrlDesk_SqlDatabase database = new TrlDesk_SqlDatabase( this.context, 
                                                              sqltype,
                                                              strDataSource,
                                                              strDatabase
                                                            );
                                               
      // Copies this instance's data port to the new object, because the constructor used above has
      // no parameter for it.
      database.DataPort = this.DataPort;
      return database;
    }
    
    public void DropAssembly()
    {
      ExtCore.ExtCore_SqlTypes sqltype = ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer;
      ExtCore_SqlConn          sqlconn = null;

      // A separate core database object for the same source and database name, with 1433 as its
      // integer argument. The drop therefore runs on its own connection and not on the primary one
      // that RefreshCshProcedures has locked.
      TrlCore_SqlDatabase sqldatabase = new TrlCore_SqlDatabase( this.context, 
                                                                 sqltype, 
                                                                 this.DataSource, 
                                                                 1433,
                                                                 this.DatabaseNameProperty 
                                                               );

      // Registers the object's own GetLogonCredentials_Null as its credentials callback before the
      // connection is opened.
      sqldatabase.RegisterGetLogonCredentials( new ExtCore.ExtCore_Delegate_GetLogonCredentials(sqldatabase.GetLogonCredentials_Null) );

      sqlconn = sqldatabase.OpenConnection( ExtCore.SqlConnectionType.Dynamic, 
                                            ExtCore.SqlConnectionUsage.Interactive, 
                                            false
                                          );

      try
      {
        string strsql;

        // IF EXISTS means running this when the assembly is absent is not an error. SQL Server
        // refuses to drop an assembly that procedures still reference, which is why
        // RefreshCshProcedures drops them first.
        strsql = 
        "IF EXISTS (SELECT * FROM sys.assemblies asms WHERE asms.name = N'alrolorsql') DROP ASSEMBLY alrolorsql";
        // Runs through this object's ExecuteNonQuery, but on the separate connection opened above.
        this.ExecuteNonQuery( sqlconn, strsql );
      }
      finally 
      {
        // Closing in finally releases the separate connection even if the drop throws.
        sqlconn.Close();
      }
    }

    /// <summary>
    /// Loads the plugin DLL into the database as assembly alrolorsql, through its own connection as
    /// DropAssembly does. The bytes go to the server as a parameter, so the server must trust their
    /// hash (WhitelistSqlPluginAssembly).
    /// </summary>
    public void CreateAssembly()
    {
      ExtCore.ExtCore_SqlTypes sqltype = ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer;
      ExtCore_SqlConn          sqlconn = null;

      TrlCore_SqlDatabase sqldatabase = new TrlCore_SqlDatabase( this.context, 
                                                                 sqltype, 
                                                                 this.DataSource, 
                                                                 1433,
                                                                 this.DatabaseNameProperty 
                                                               );

      sqldatabase.RegisterGetLogonCredentials( new ExtCore.ExtCore_Delegate_GetLogonCredentials(sqldatabase.GetLogonCredentials_Null) );

      sqlconn = sqldatabase.OpenConnection( ExtCore.SqlConnectionType.Dynamic, 
                                            ExtCore.SqlConnectionUsage.Interactive, 
                                            false
                                          );

      try
      {
        // A native SqlClient command is used so that the file bytes can be bound as a parameter.
        // The native connection is taken from the wrapper and cast to a SqlConnection.
        System.Data.SqlClient.SqlCommand sqlcommand = new System.Data.SqlClient.SqlCommand
        ( "CREATE ASSEMBLY alrolorsql FROM @assembly WITH PERMISSION_SET = SAFE",
          (System.Data.SqlClient.SqlConnection) sqlconn.GetNativeConnection()
        );
        // Size -1 maps to varbinary(max), so the whole file is sent. ReadAllBytes throws if the
        // file is missing, and the finally block still closes the connection.
        sqlcommand.Parameters.Add( "@assembly", SqlDbType.VarBinary, -1 ).Value = File.ReadAllBytes( SqlPluginFileName );
        sqldatabase.ExecuteNonQuery( sqlconn, sqlcommand );
      }
      finally 
      {
        sqlconn.Close();
      }
    }

    /// <summary>
    /// Loads procedure names from the system routines table over the given connection and drops
    /// each one whose name starts with _FU.
    /// </summary>
    public void DropCshProcedures( ExtCore_SqlConn sqlconn )
    {
      ExtCore_SqlTable_SysRoutines sysroutines = new ExtCore_SqlTable_SysRoutines
                                                 ( this.context,
                                                   this
                                                 );
      sysroutines.SelectColumn( sysroutines.ROUTINE_NAME );
      // Keeps only routines whose type is PROCEDURE, so functions are never dropped here.
      sysroutines.AltWhere( sysroutines.ROUTINE_TYPE, "=", "PROCEDURE" );

      sysroutines.SqlLoad( sqlconn );

      // Walks the loaded rows by index. GetData(i) loads row i into the column objects, so
      // ROUTINE_NAME.Text then holds that row's name.
      for ( int i=0; i < sysroutines.dtable.Rows.Count; i++ )
      {
        sysroutines.GetData( i );

        // Ignore built-in procedures (unfortunately don't know how to do this from the system table)
        // Note: Without the below exception processing the replication support procedures are being dropped!
        if ( sysroutines.ROUTINE_NAME.Text.StartsWith("_FU") )
        {
          ExtCore_Console.WriteLine( this.context, ExtCore_Debug.GetSourceLoc() + 
                                               " - routine = " + sysroutines.ROUTINE_NAME.Text
                                   );
          // The matched name is dropped under the AlrolorUser schema.
          string sql = "DROP PROCEDURE AlrolorUser." + sysroutines.ROUTINE_NAME.Text;
          this.ExecuteNonQuery( sqlconn, sql );
        }
      }
    }

    /// <summary>
    /// Shows the SQL administration dialog filled with the stored credentials and copies the edited
    /// values back. On Cancel it clears both values and returns true; otherwise it returns false.
    /// </summary>
    public override bool GetAdminPassword()
    {
      ExtDesk_Compact_SqlAdministration sapass;
      bool retval = false;

      // Ctor does not set Text property for controls
      sapass = new ExtDesk_Compact_SqlAdministration( this.context, null /* owner */ );      
      sapass.Prepare();
      sapass.ctlsaPassword.Text = SaPassword;
      sapass.ctlsaUsername.Text = SaUserID;

      // Blocks until the dialog closes, so DialogResult and the control texts are read only after
      // the user has finished.
      sapass.LaunchAsModalDialog();

      try
      {
        if ( sapass.DialogResult == System.Windows.Forms.DialogResult.Cancel )
        {
          SaPassword = "";
          SaUserID   = "";
          return true;
        }

        SaPassword = sapass.ctlsaPassword.Text;
        SaUserID   = sapass.ctlsaUsername.Text;
      }
      finally
      {
        // Runs on both the Cancel return and the normal path, so the dialog's resources are always
        // freed.
        sapass.FreeResources();
      }
     
      return retval;  // Return true to cancel (instructed by user - not by error condition nor timeout)
    }

    /// <summary>
    /// The order matters. Procedures are dropped first because the assembly cannot be dropped while
    /// they reference it, and the assembly must exist again before TrlDesk_SqlProcs creates
    /// procedures against it.
    /// </summary>
    public override void RefreshCshProcedures( ExtCore_ControlSet_Progress_Base controlsetprogress )
    {
      ExtCore.ExtCore_SqlConn sqlconn = null;
      
      controlsetprogress.SetText( "Refreshing C# Procedures..." );
      
      // Holds the primary connection for the whole refresh. The assembly steps open their own
      // connections and never use this one.
      this.LockPrimaryConnection( ref sqlconn );
      
      try
      {
        DropCshProcedures( sqlconn );
        DropAssembly();
        this.CreateAssembly();
        TrlDesk_SqlProcs.CreateProcedures( this.context, this, sqlconn );
      }
      catch ( System.Exception )
      {
        throw;
      }
      finally
      {
        // Releases the primary connection whether or not a step throws.
        this.UnlockPrimaryConnection( ref sqlconn );
      }
    }

    #region WhitelistSqlPluginAssembly

    /// <summary>
    /// Marks the plugin file's hash as trusted on two fixed servers and, if it can connect, on the
    /// configured source. Where the hash is already present it only shows a warning, and each
    /// server is added only where it is missing.
    /// </summary>
    public static void WhitelistSqlPluginAssembly( TrlCore_Context context 
                                                 )
    {
      int         whitelisted1 = 0;
      int         whitelisted2 = 0;
      int         whitelisted3 = 0;

      string      pathname = SqlPluginFileName;

      // On one named workstation the hash is taken from a local build output instead of the
      // default path.
      if ( System.Windows.Forms.SystemInformation.ComputerName == "DEV-WORKSTATION" )
        pathname = "C:\\Users\\developer\\source\\Repos\\SqlServerPlugin\\bin\\Debug\\trailblzsql.dll"; // Needs to be always fixed!

      FileInfo finfo   = new FileInfo( pathname );
      // The hash string is concatenated directly into both statements below, so it must already be
      // in a form SQL Server accepts as a binary value.
      string   hashstr = ExtCore_Util.GetHash512FromFile( context, pathname );

      // The description includes the file's last write time, so entries for different builds can
      // be told apart.
      string strsql_add_whitelist =
      "sp_add_trusted_assembly @hash = " + hashstr + ", @description = N'Trail Blazer Sql Server Plugin - " + finfo.LastWriteTime.ToString() + "'";

      string strsql_select =
      "SELECT COUNT(*) FROM sys.trusted_assemblies WHERE hash = " + hashstr;

      // Sql 1

      TrlCore_SqlDatabase sqldatabase1 = new TrlCore_SqlDatabase( context,
                                                                  ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer,
                                                                  "sqlhost1.example", 
                                                                  1433,
                                                                  "master"
                                                                );
      // Loads the admin credentials without prompting; this connection targets the master
      // database.
      sqldatabase1.GetAdminPassword_NoPrompt();

      ExtCore.ExtCore_SqlConn sqlconn1;

      // If this first connection fails, the exception propagates and there is nothing yet to
      // close.
      sqlconn1 = sqldatabase1.OpenConnection( ExtCore.SqlConnectionType.Dynamic, 
                                              ExtCore.SqlConnectionUsage.Interactive, 
                                              false
                                            );


      // Sql 2

      TrlCore_SqlDatabase sqldatabase2 = new TrlCore_SqlDatabase( context,
                                                                  ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer,
                                                                  "sqlhost2.example", 
                                                                  1433,
                                                                  "master"
                                                                );
      sqldatabase2.GetAdminPassword_NoPrompt();

      ExtCore.ExtCore_SqlConn sqlconn2;

      try
      {
        // If the second server cannot be reached, the first connection is closed before the
        // exception is rethrown.
        sqlconn2 = sqldatabase2.OpenConnection( ExtCore.SqlConnectionType.Dynamic, 
                                                ExtCore.SqlConnectionUsage.Interactive, 
                                                false
                                              );
      }
      catch
      {
        sqlconn1.Close();
        throw;
      }


      // Sql 3
      string strpc3 = context.global.Settings.DBSource;   // the database source this program is set to
      
      TrlCore_SqlDatabase sqldatabase3 = new TrlCore_SqlDatabase( context,
                                                                  ExtCore.ExtCore_SqlTypes.SqlTypes_SqlServer,
                                                                  strpc3, 
                                                                  1433,
                                                                  "master"
                                                                );
      sqldatabase3.GetAdminPassword_NoPrompt();

      ExtCore.ExtCore_SqlConn sqlconn3 = null;

      try
      {
        // The third server is optional. A failed connection leaves sqlconn3 null, and every later
        // step checks for null and skips it.
        sqlconn3 = sqldatabase3.OpenConnection( ExtCore.SqlConnectionType.Dynamic, 
                                                ExtCore.SqlConnectionUsage.Interactive, 
                                                false
                                              );
      }
      catch ( Exception )
      {
      }




      try
      {
        // Check the conditions on each database so that the below messages are accurate
        whitelisted1 = (int)sqldatabase1.ExecuteScalar( sqlconn1, strsql_select );
        
        // COUNT(*) comes back as an int, hence the cast. A count above zero means that server
        // already trusts the hash.
        whitelisted2 = (int)sqldatabase2.ExecuteScalar( sqlconn2, strsql_select );
        
        if ( sqlconn3 != null )
        {
          whitelisted3 = (int)sqldatabase3.ExecuteScalar( sqlconn3, strsql_select );
        }
        

        // Check the conditions on each database so that the below messages are accurate
        if ( sqlconn3 == null )
        {
          // With only two servers connected, it stops early when both already trust the hash. For
          // example, counts 1 and 1 show the warning and return, while 1 and 0 go on to add the
          // hash on the second server only.
          if ( ( whitelisted1 > 0 ) && ( whitelisted2 > 0 ) )
          {
            ExtCore_MessageBox.DisplayWarning( context, null, "Sql Plugin Assembly is already whitelisted on both MSSQL1 and MSSQL2." ); 
            return;
          }
        }
        else
        {
          // With the third server connected, it returns early only when all three counts are above
          // zero.
          if ( ( whitelisted1 > 0 ) && ( whitelisted2 > 0 ) && ( whitelisted3 > 0 ) )
          {
            ExtCore_MessageBox.DisplayWarning( context, null, "Sql Plugin Assembly is already whitelisted on MSSQL1, MSSQL2, and " + strpc3 + "." ); 
            return;
          }
        }


        // Do whitelisting
        if ( whitelisted1 == 0 )
          sqldatabase1.ExecuteNonQuery( sqlconn1, strsql_add_whitelist );

        // Each server gets the hash only where its count was 0, so a hash that is already present
        // is never added twice.
        if ( whitelisted2 == 0 )
          sqldatabase2.ExecuteNonQuery( sqlconn2, strsql_add_whitelist );


        if ( sqlconn3 != null )
        {
          if ( whitelisted3 == 0 )
            sqldatabase3.ExecuteNonQuery( sqlconn3, strsql_add_whitelist );
        }
        

        // Check the conditions on each database so that the below messages are accurate
        if ( sqlconn3 == null )
          ExtCore_MessageBox.Show( context, "Operation successful -- Sql Plugin Assembly has been whitelisted on both MSSQL1 and MSSQL2" );
        else
          ExtCore_MessageBox.Show( context, "Operation successful -- Sql Plugin Assembly has been whitelisted on MSSQL1, MSSQL2, and " + strpc3 );

      }
      finally
      {
        // Runs after the early returns as well. The third connection is closed only if it was
        // opened.
        sqlconn1.Close();
        sqlconn1.Dispose();
        
        sqlconn2.Close();
        sqlconn2.Dispose();
        
        if ( sqlconn3 != null )
        {
          sqlconn3.Close();
          sqlconn3.Dispose();
        }
      }
    }

    #endregion  // WhitelistSqlPluginAssembly
  }

}
