// Runner of prepare.sh for Mono's csharp: builds the program's context as Program.Main does, writes the start
// settings file when there is none (or one without a DBName), creates a new database through
// ExtCore_SqlDatabase.Upgrade and writes the rows of seed.txt through the program's table classes.
// Environment: PREPARE_DBNAME (else the settings' DBName), PREPARE_SEED (the seed file), PREPARE_SOLUTION
// (TrlDeskNet's assembly, whose version the registry keys get).
using System.Globalization;
using System.IO;
using System.Reflection;
using ExtCore;
using TrlCore;

// csharp runs a script statement by statement and goes on after a failed one: the work is one method, and the
// script ends with exit code 1 on an exception and 2 when the method did not compile.
public static class PrepareRunner
{
    public static string Env(string name, string strDefault)
    {
        string str = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(str) ? strDefault : str;
    }

    public static int Run()
    {
        // the context, as Program.Main builds it
        TrlCore_Global globalTrl = new TrlCore_Global { PlatformType = ExtCore_PlatformType.Desktop, DesktopInterface = true };
        TrlCore_Context context = new TrlCore_Context(globalTrl);
        globalTrl.context = context;
        context.@global.ApplProductId = 1;
        context.@global.SolutionAssembly = Assembly.LoadFrom(Env("PREPARE_SOLUTION", ""));
        ExtCore_Assembly.SetApplVersionFields(context);
        ExtCore_Assembly.ProcessReflection(context);
        TrlCore_Assembly.ProcessReflection(context);
        context.@global.Initialize();

        // the start settings: this machine's SQL Server ((local), port 1433) with a SQL logon
        string strSettings = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TrailBlazer"), "TrailBlazer.config");
        ExtCore_SettingsMSIX settings = context.@global.Settings;
        if (string.IsNullOrEmpty(settings.ConfigurationFile.GetValue("DBName")))
        {
            settings.Site = "demo";
            settings.DBSource = "(local)";
            settings.DBPort = Env("SQLSTANDIN_PORT", "1433");
            settings.DBName = "Campaign";
            settings.User = "campaign";
            settings.EncryptionSalt = 17;
            settings.DBPassword = ExtCore_Util.GetEncrypted(context, "campaign", 17);
            settings.Save();
            Console.WriteLine("Settings written: " + strSettings);
        }
        context.@global.Initialize_Desktop();

        // the database: the one named, else the one the settings name
        TrlCore_SqlDatabase database = context.@global.sqldatabasePrimary;
        string strDBName = Env("PREPARE_DBNAME", context.@global.DBName);
        context.@global.DBName = strDBName;
        database.DatabaseNameProperty = strDBName;
        database.sqlconnPrimary = (ExtCore_SqlConnection)database.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null, false);

        // a database that holds the program's tables and the seed's first row is left as it is; one that holds the
        // tables only (made by Upgrade elsewhere) gets the seed rows
        ExtCore_SqlTable_SysTables systables = new ExtCore_SqlTable_SysTables(context, database);
        systables.SelectColumn(systables.TABLE_NAME);
        systables.Where(systables.TABLE_NAME, "=", context.@global.TableNameUsedForUpgradeVerification);
        systables.SqlLoad(null);
        bool flgTables = systables.dtable.Rows.Count != 0;
        if (flgTables && new ExtCore_SqlTable_Registry(context, database, true).GetRegistry(null, 0, 44183) != "")
        {
            Console.WriteLine("Database \"" + strDBName + "\" exists already.");
            return 0;
        }

        if (!flgTables)
        {
            Console.WriteLine("Creating database \"" + strDBName + "\" on " + database.DataSource + "...");
            try
            {
                database.Upgrade(null);
            }
            catch (Exception ex)
            {
                // The contents of the tables fed from the vendor's License database can't be had here: Upgrade stops there.
                if (ex.StackTrace == null || !ex.StackTrace.Contains("UpgradeContents_GetLicenseTable"))
                    throw;
                Console.WriteLine("Upgrade stopped at the first table fed from the License database: " + ex.Message);
            }
        }

        // the seed rows
        Dictionary<string, string> dictNamed = new Dictionary<string, string>();
        Assembly[] aryAssembly = new Assembly[] { typeof(TrlCore_Global).Assembly, typeof(ExtCore_SqlTable).Assembly };
        string strVersion = context.@global.ApplVersionNumber;
        int intRows = 0;
        foreach (string strLine in File.ReadAllLines(Env("PREPARE_SEED", "seed.txt")))
        {
            if (strLine.Trim() == "" || strLine.TrimStart().StartsWith("#"))
                continue;
            string[] aryPart = strLine.Split('|');
            string[] aryHead = aryPart[0].Trim().Split(' ');
            Type type = null;
            foreach (Assembly assembly in aryAssembly)
                if (type == null)
                    type = assembly.GetType((aryHead[1].StartsWith("TrlCore_") ? "TrlCore." : "ExtCore.") + aryHead[1]);
            if (type == null)
                throw new Exception("seed: no table class " + aryHead[1]);
            bool flgInsert = aryHead[0] == "insert";
            ExtCore_SqlTable sqltable = (ExtCore_SqlTable)Activator.CreateInstance(type, new object[] { context });
            sqltable.sqldatabase = database;
            if (flgInsert)
            {
                sqltable.SelectAll();
                sqltable.SqlInitialize();
            }
            for (int i = 1; i < aryPart.Length; i++)
            {
                int intEquals = aryPart[i].IndexOf('=');
                string strColumn = aryPart[i].Substring(0, intEquals).Trim();
                string strValue = aryPart[i].Substring(intEquals + 1).Trim().Replace("{ApplVersionNumber}", strVersion);
                if (strValue.StartsWith("@"))
                    strValue = dictNamed[strValue.Substring(1)];
                PropertyInfo propertyColumn = type.GetProperty(strColumn);
                if (propertyColumn == null)
                    throw new Exception("seed: no column " + strColumn + " in " + aryHead[1]);
                ExtCore_DescObj desc = (ExtCore_DescObj)propertyColumn.GetValue(sqltable, null);
                if (!flgInsert)
                    sqltable.SelectColumn(desc);
                PropertyInfo propertyData = desc.GetType().GetProperty("Data");
                if (desc is ExtCore_DescString || propertyData == null)
                    desc.GetType().GetProperty("Text").SetValue(desc, strValue, null);
                else
                    propertyData.SetValue(desc, Convert.ChangeType(strValue, propertyData.PropertyType, CultureInfo.InvariantCulture), null);
            }
            // no user session writes these rows: the table's audit triggers are taken off meanwhile, as the
            // program's own SetDatabaseLevel and UpgradeContents_FromLicense do
            ExtCore_SqlConn sqlconn = null;
            if (sqltable.TriggersSupplied)
                sqltable.DeleteTrigger_All(null);
            sqltable.BeginTran(ref sqlconn);
            if (flgInsert)
            {
                sqltable.SqlInsert(sqlconn);
                if (aryHead.Length >= 4 && aryHead[2] == "as")
                    dictNamed[aryHead[3]] = sqltable.descintegerIdentity.Data.ToString();
            }
            else
            {
                string strId = aryHead[2].StartsWith("@") ? dictNamed[aryHead[2].Substring(1)] : aryHead[2];
                sqltable.SqlUpdate(sqlconn, long.Parse(strId));
            }
            sqltable.CommitTran(ref sqlconn);
            if (sqltable.TriggersSupplied)
                sqltable.CreateTrigger_All(null);
            intRows++;
        }
        Console.WriteLine("Database \"" + strDBName + "\" prepared: " + intRows + " seed rows written.");
        return 0;
    }
}

try { Environment.Exit(PrepareRunner.Run()); } catch (Exception ex) { Console.Error.WriteLine(ex.ToString()); Environment.Exit(1); }
Environment.Exit(2);
