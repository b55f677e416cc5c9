using ExtCore;
using Xunit;

/// <summary>How ExtCore turns what a user types in a search field into the SQL filter of a list.</summary>
public class SearchFilterTests
{
    private static readonly ExtCore_Context context = new TrlCore.TrlCore_Context(new TrlCore.TrlCore_Global());

    [Fact]
    public void PlainTextIsAPrefixMatchAndCommasAddAlternatives()
    {
        Assert.Equal("", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "   "));
        Assert.Equal("(CL1 LIKE 'Sm%')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "Sm"));
        string or = ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "Sm, Jo");
        Assert.Contains("(CL1 LIKE 'Sm%')", or);
        Assert.Contains("(CL1 LIKE 'Jo%')", or);
        Assert.Contains(" OR ", or);
    }

    [Fact]
    public void QuotesComparisonsAndMarkersChangeTheRelation()
    {
        Assert.Equal("(CL1 = 'ab')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "\"ab\""));
        Assert.Equal("(CL1 > 'M')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", ">M"));
        Assert.Equal("(CL1 = '')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "/b"));
        Assert.Equal("(CL1 > '')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "/n"));
        Assert.Equal("(CL1 LIKE 'O''Brien%')", ExtCore_Mobi_Table_SqlParse.GetSql(context, "CL1", "O'Brien"));
    }
}
