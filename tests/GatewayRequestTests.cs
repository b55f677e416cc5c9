using System.Collections.Specialized;
using ExtCore;
using ExtCore.Extension;
using Xunit;

/// <summary>The form posts the payment-gateway clients build from their name/value pairs.</summary>
public class GatewayRequestTests
{
    private static readonly ExtCore_Context context = new TrlCore.TrlCore_Context(new TrlCore.TrlCore_Global());

    [Fact]
    public void ValuesAreUrlEncodedUnlessTheCallerSaysNot()
    {
        var pairs = new NameValueCollection { { "FIRSTNAME", "Mary Ann" }, { "STREET", "1 Elm & Oak" } };
        Assert.Equal("FIRSTNAME=Mary+Ann&STREET=1+Elm+%26+Oak", ExtCore_NameValueCollection.ConstructQueryString(context, pairs));
        Assert.Equal("FIRSTNAME=Mary Ann&STREET=1 Elm & Oak", ExtCore_NameValueCollection.ConstructQueryString(context, pairs, false));
    }
}
