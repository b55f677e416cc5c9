/*
 * Smoke-tests a site by requesting three pages in order, each with a monitor flag, and passing
 * TestPage the text expected on each page.
 */
using ExtCore;

namespace TrlCore
{
    public class TrlCore_WebClient:ExtCore_WebClient 
    {
        public TrlCore_WebClient (TrlCore_Context context):base(context ) {
        }




        public void TestSite(string site)
        {
            TestPage(site, "?monitor=yes", "Application Files");
            TestPage(site, "Donations.aspx?ver=2&monitor=yes", new string[] { "Information", "Amount" });
            TestPage(site, "Manage.aspx?operation=disconnect&monitor=yes", "completed");
        }



    }
}
