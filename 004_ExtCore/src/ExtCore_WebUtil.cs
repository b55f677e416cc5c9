/*
 * Turns bytes into a Base64 token that can go in a URL. It uses standard Base64, changes '+' to
 * '-' and '/' to '_', and drops the '=' padding, adding the number of dropped characters as a
 * trailing digit.
 */
using System;
using System.Text.RegularExpressions;

namespace ExtCore
{
public static class ExtCore_WebUtil
{
private static readonly Regex InvalidBase64UrlTokens =
   new Regex(@"[^=a-z0-9]", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

////////////////////////////////
public static string Base64UrlTokenEncode(ExtCore_Context context, byte[] data)
{
int padding = 0;

// Do regular Base64 encoding and then replace all invalid Base64 Url characters
string value = Convert.ToBase64String(data);
// Replace is evaluated before padding is read for the concatenation, so the count is complete. For
// example, the single byte 0x01 encodes to "AQ==", which becomes "AQ2".
return InvalidBase64UrlTokens.Replace(value, match => {   
    String noPad = match.Value;
    switch (noPad)
        {
        case "+": return "-";             
        case "=": padding++; return "";   
        default: return "_";
        }
    }) + padding;
}

}

}
