/*
 * Base for procedures that run inside SQL Server and for the code that registers them. The
 * constructor gives each instance its own global state and context, marked as the SqlProc
 * platform. Registration calls AddParm once per procedure parameter, in order, and then
 * GetRegistrationSql, which turns the collected names and types into a CREATE PROCEDURE statement
 * bound to an external class and method. At run time a subclass calls Initialize before any
 * database work, and may call GetEnvironment on an opened connection.
 */
using ExtCore;
using System.Data.SqlClient;

namespace TrlCore
{
    public class TrlCore_SqlProc
    {

    public TrlCore_Context                 context;
    public TrlCore_Global                  global;
    /// <summary>
    /// When true, GetRegistrationSql adds a WITH EXECUTE AS clause naming the internal logon user
    /// id.
    /// </summary>
    public bool                            ExecuteAsInternal;

    /// <summary>
    /// Parallel lists: entry i of ParmNames goes with entry i of ParmTypes. Both stay null until
    /// the first AddParm, so GetRegistrationSql needs at least one AddParm call before it.
    /// </summary>
    public ExtCore_ArrayList               ParmNames;
    public ExtCore_ArrayList               ParmTypes;


    public TrlCore_SqlProc()
    {
        global = new TrlCore_Global();
        global.PlatformType = ExtCore_PlatformType.SqlProc;
        context = new TrlCore_Context(global);
    }



    /// <summary>
    /// Both lists are created together and appended together, which keeps them the same length.
    /// </summary>
    public void AddParm (string strName, string strType)
    {
        if (ParmNames == null)
        {
            ParmNames = new ExtCore_ArrayList(context);
            ParmTypes = new ExtCore_ArrayList(context);
        }

        ParmNames.Add(strName);
        ParmTypes.Add(strType);
    }



    /// <summary>
    /// Pads the key to at least six digits: 42 gives "_TY000042", and 1234567 gives "_TY1234567"
    /// with nothing cut off.
    /// </summary>
    public static string GetClassName (ExtCore_Context context, int intClassKey)
    { return "_TY" + intClassKey.ToString("000000"); }



    /// <summary>
    /// Reads the MasterId column of the master config table over the given open connection. Nothing
    /// from the read is returned to the caller.
    /// </summary>
    public void GetEnvironment (ExtCore_SqlConn sqlconn)
    {
        TrlCore_SqlTable_MasterConfig
        sql = new TrlCore_SqlTable_MasterConfig(context);
        sql.SelectColumn(sql.MasterId);
        sql.SqlRead(sqlconn, 1);
    }



    /// <summary>
    /// Same padding as GetClassName: 120258 gives "_FU120258".
    /// </summary>
    public static string GetProcName (ExtCore_Context context, int intMethodKey)
    { return "_FU" + intMethodKey.ToString("000000"); }



    public string GetRegistrationSql (int intClassKey, string strMethodName)
    {
        string
        strClassName = GetClassName(context, intClassKey);

        return GetRegistrationSql(strClassName, strMethodName);
    }



    public string GetRegistrationSql (string strClassName, string strMethodName)
    {
        string
        strParms = "";

        // Example: parameters ("A", "int") and ("B", "nvarchar(max)") become "@A int, @B
        // nvarchar(max)". The separator is written only before the second and later entries.
        for(int i = 0; i < ParmNames.Count; i ++)
        {
            if (i != 0)
            {
                strParms += ", ";
            }

            strParms += "@" + ParmNames[i] + " " + ParmTypes[i];
        }

        string
        strSql = "CREATE PROCEDURE AlrolorUser." + strMethodName + " (" + strParms + ")";
        if (ExecuteAsInternal)
        {
            strSql += " WITH EXECUTE AS '" + ExtCore_SqlDatabase.GetLogonUserId_Static_Internal(context) + "' ";
        }
        
        // The external name takes the form assembly.[namespace.class].method, so strClassName must
        // match the class hosting the method.
        strSql += " AS EXTERNAL NAME alrolorsql.[SqlServerPlugin." + strClassName + "]." + strMethodName;

        return strSql;
    }



    /// <summary>
    /// Points the primary database at SQL Server and sets the SqlProc flags. It must run before any
    /// table object does database work through this context.
    /// </summary>
    public void Initialize (bool
    flgWithinTransaction)
    {
        context.global.sqldatabasePrimary               = new TrlCore_SqlDatabase(context);
        context.global.sqldatabasePrimary.DatabaseName  = "";
        context.global.sqldatabasePrimary.sqltype       = ExtCore_SqlTypes.SqlTypes_SqlServer;
        context.global.IsSqlProc                        = true;
        context.global.LogonUserIdFromVoterTable        = 1        ;

        if (flgWithinTransaction)
        {
            context.global.sqldatabasePrimary.TransactionAudit = true;
        }
    }


    }
}
