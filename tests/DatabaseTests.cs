using System;
using System.Linq;
using ExtCore;
using TrlCore;
using Xunit;

/// <summary>A fresh catalog on the SQL Server stand-in, made by the program's own ExtCore_SqlDatabase.Upgrade.</summary>
public class DatabaseFixture
{
    public TrlCore_Context Context { get; }
    public TrlCore_SqlDatabase Database { get; }
    public Exception UpgradeError { get; }

    public DatabaseFixture()
    {
        TrlCore_Global globalTrl = new TrlCore_Global { PlatformType = ExtCore_PlatformType.Desktop, DesktopInterface = true };
        Context = new TrlCore_Context(globalTrl);
        globalTrl.context = Context;
        Context.@global.ApplProductId = 1;
        Context.@global.SolutionAssembly = typeof(TrlCore_Global).Assembly;
        ExtCore_Assembly.SetApplVersionFields(Context);
        ExtCore_Assembly.ProcessReflection(Context);
        TrlCore_Assembly.ProcessReflection(Context);
        Context.@global.Initialize();

        // The settings Initialize_Desktop reads (in memory only, nothing is saved): DBSource (Local) on this machine.
        ExtCore_SettingsMSIX settings = Context.@global.Settings;
        settings.Site = "demo";
        settings.DBSource = "(local)";
        settings.DBPort = Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "1433";
        settings.DBName = "tbtest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        settings.User = "tbuser";
        settings.EncryptionSalt = 17;
        settings.DBPassword = ExtCore_Util.GetEncrypted(Context, "tbpassword", 17);
        Context.@global.Initialize_Desktop();

        Database = Context.@global.sqldatabasePrimary;
        Database.sqlconnPrimary = (ExtCore_SqlConnection)Database.OpenConnection(SqlConnectionType.Primary, SqlConnectionUsage.Interactive, true, null, false);
        try
        {
            Database.Upgrade(null);
        }
        catch (Exception ex) when (ex.StackTrace != null && ex.StackTrace.Contains("UpgradeContents_GetLicenseTable"))
        {
            // The contents of the tables fed from the vendor's License database can't be had here (PLAN §6).
            UpgradeError = ex;
        }
    }
}

public class DatabaseTests : IClassFixture<DatabaseFixture>
{
    private readonly DatabaseFixture fixture;

    public DatabaseTests(DatabaseFixture fixture) { this.fixture = fixture; }

    [Fact]
    public void UpgradeCreatesEveryTable()
    {
        TrlCore_Context context = fixture.Context;
        ExtCore_SqlTable_SysTables systables = new ExtCore_SqlTable_SysTables(context, fixture.Database);
        systables.SelectColumn(systables.TABLE_NAME);
        systables.Where(systables.TABLE_NAME, " LIKE ", "TB%");
        systables.SqlLoad(null);

        context.@global.TableList = null;
        context.@global.LoadTables();
        string[] missing = context.@global.TableList
            .Where(t => t.sqldatabase.DatabaseName == fixture.Database.DatabaseName && !t.CreateManually
                        && !(t.RegisteredDatabasesOnly && !t.IsDatabaseRegistered(fixture.Database.DatabaseNameProperty)))
            .Where(t => { systables.FindRow(systables.TABLE_NAME, t.TableName); return systables.drow == null; })
            .Select(t => t.TableName + " " + t.GetType().Name).ToArray();
        Assert.True(context.@global.TableList.Count > 100);
        Assert.Empty(missing);
    }

    [Fact]
    public void RowWrittenThroughATableClassComesBack()
    {
        TrlCore_Context context = fixture.Context;
        DateTime taken = new DateTime(2024, 10, 5, 14, 30, 15);
        TrlCore_SqlTable_Document document = new TrlCore_SqlTable_Document(context, true);
        document.SqlInitialize();
        document.Title.Text = "Walk list, precinct 12";
        document.DocumentSize.Data = 2048;
        document.DocumentCategoryId.Data = 1;
        document.Latitude.Data = 44.97766512m;
        document.DateTaken.Data = taken;
        document.PublishOnWeb.Data = true;
        document.SqlInsert(null);
        int id = (int)document.GetIdentity(null);
        Assert.True(id >= 10000);

        TrlCore_SqlTable_Document read = new TrlCore_SqlTable_Document(context, true);
        read.SqlRead(null, id);
        Assert.Equal(id, read.DocumentId.Data);
        Assert.Equal("Walk list, precinct 12", read.Title.Text);
        Assert.Equal(2048, read.DocumentSize.Data);
        Assert.Equal(1, read.DocumentCategoryId.Data);
        Assert.Equal(44.97766512m, read.Latitude.Data);
        Assert.Equal(taken, read.DateTaken.Data);
        Assert.True(read.PublishOnWeb.Data);
        Assert.False(read.IsFolder.Data);
    }
}
