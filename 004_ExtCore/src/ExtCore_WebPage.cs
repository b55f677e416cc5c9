/*
 * Downloads one web page and keeps its text as lines in ContentLines. The caller sets Url, through
 * the two-argument constructor or directly, and then calls GetPage. GetPage forces TLS 1.2, sends
 * a browser-like User-Agent, decodes the body as UTF-8 and appends each line to ContentLines. The
 * list is never cleared, so a second GetPage call adds the new page after the old lines.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections;

namespace ExtCore
{
public class ExtCore_WebPage
{

public ExtCore_Context context;

public string Url;

public ArrayList ContentLines = new ArrayList();

////////////////////////
public ExtCore_WebPage(ExtCore_Context context)
{
this.context = context;
}

////////////////////////
public ExtCore_WebPage(ExtCore_Context context,string strUrl)
{
this.context = context;

this.Url = strUrl;
}

////////////////////////
public void GetPage()
{
ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;     //.NetFramework requires TLS12

HttpWebRequest objWebRequest = (HttpWebRequest)WebRequest.Create(Url);
objWebRequest.UserAgent = "Mozilla/5.0 (compatible; SybeTroInc/1.0)"; //This is necessary to prevent repository from rejecting request due to null user-Agent (e.g. Nasdaq requires)

HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();
Stream objWebStream = objWebResponse.GetResponseStream();
Encoding objEncode = Encoding.GetEncoding("utf-8");
StreamReader objStreamReader = new StreamReader(objWebStream,objEncode);
String strLine;
// Reading stops at the end of the stream or after 100000 lines, whichever comes first. Any lines
// past that limit are not read.
for (int i = 0; i < 100000; i++)
    {
    strLine = objStreamReader.ReadLine();
    if (strLine == null) break;
    ContentLines.Add(strLine);
    }
objWebResponse.Close();
}
}
}
