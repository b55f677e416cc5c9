using ExtCore;
using TrlCore;
using Xunit;

/// <summary>The start: Program.Main builds the context, then lets ExtCore and TrlCore create every table class by reflection.</summary>
public class StartTests
{
    [Fact]
    public void EveryTableClassConstructsWithoutADatabase()
    {
        TrlCore_Global globalTrl = new TrlCore_Global { PlatformType = ExtCore_PlatformType.Desktop, DesktopInterface = true };
        TrlCore_Context context = new TrlCore_Context(globalTrl);
        globalTrl.context = context;
        context.@global.ApplProductId = 1;
        context.@global.SolutionAssembly = typeof(TrlCore_Global).Assembly;
        ExtCore_Assembly.SetApplVersionFields(context);
        ExtCore_Assembly.ProcessReflection(context);
        TrlCore_Assembly.ProcessReflection(context);
        Assert.NotNull(new TrlCore_SqlTable_User(context).VoterId);
    }
}
