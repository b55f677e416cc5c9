using System;
using System.Net;

namespace ExtCore
{

/// <summary>
/// WebClient that sends a fixed user-agent, forces TLS 1.2 on every request and applies an optional
/// per-request timeout.
/// </summary>
public class ExtCore_WebClient : WebClient
{

public ExtCore_Context context;

/////////////////////////
public int Timeout;

/////////////////////////
public ExtCore_WebClient(ExtCore_Context context)
{
    this.context = context;

    //The following line provides a User/Agent; otherwise, request is rejected by Server (e.g. Nasdaq)
    this.Headers.Add("user-agent","Mozilla/5.0 (compatible; SybeTroInc/1.0)");

    InitializeTLS12();
}

/////////////////////////
protected override WebRequest GetWebRequest(Uri uriAddress)
{
// Set again per request because ServicePointManager is process-wide and other code may have
// changed it since construction.
ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;   //force .NetFramework to use the protocol that is required (e.g. GIA.EDU is TLS12)

WebRequest w = base.GetWebRequest(uriAddress);

if(w!=null)
    {
    // Zero or negative leaves the framework default timeout in place; the value is in
    // milliseconds.
    if(Timeout>0)
        {
        w.Timeout= Timeout;
        }
    }

return w;
}

/////////////////////////
private void InitializeTLS12()
{
ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
}

/////////////////////////
public void TestPage(string site, string page, string verifyString)
{
    String[] arrayVerifyString = {verifyString};
    TestPage(site, page, arrayVerifyString);
}

/////////////////////////
public void TestPage(string site, string page, string[] arrayVerifyString)
{
    // A null page fetches the site itself; otherwise exactly one slash is inserted, so "a/" plus
    // "b" gives "a//b".
    String targetUrl = site;
    if (page != null) targetUrl += "/" + page;
    System.Uri uri = new System.Uri(targetUrl);
    byte[] pagedata = DownloadData(uri);                         //Get all the contents into buffer
    // Decoded as ASCII, so non-ASCII bytes become '?' and verify strings with such characters
    // never match.
    string datastring = System.Text.Encoding.ASCII.GetString(pagedata).ToLower();
    // Case-insensitive substring test; the first hit returns, and an empty array always ends in
    // the exception.
    foreach (string s in arrayVerifyString)
    {
        if (datastring.Contains(s.ToLower()))return;            //look for a match
    }
    String[] arguments = {string.Join(", ", arrayVerifyString), targetUrl };
    throw new System.Exception(string.Format("No item in string array \"{0}\" found in web page {1}", arguments));
}

/////////////////////////
}

}
