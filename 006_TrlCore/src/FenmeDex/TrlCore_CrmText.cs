using System;
using System.Net;

using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Each method builds a query string, sends it through Post and parses the XML reply into an
    /// element.
    /// </summary>
    public class TrlCore_CrmText
    {

        // CLass
        public TrlCore_Context context;
        public string ClientKeyword;
        /// <summary>
        /// Must be set before any call, because Post reads the service user id and password from
        /// it.
        /// </summary>
        public TrlCore_SqlTable_MasterConfig sqlmasterLicense;

        // Constructor
        public TrlCore_CrmText(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }

        // Methods
        public ExtCore_XmlElement CreateStore(string strStoreName, string strKeyword, string strPhone)
        {
            string strPost;
            string strResponse;

            // Post the message
            strPost = "method=createstore";
            strPost += "&storename=" + strStoreName;
            strPost += "&storekeyword=" + strKeyword;
            strPost += "&storenumber=" + strPhone;
            strResponse = Post(strPost);

            // Convert the response to an XML element object model
            ExtCore_XmlDocument xmldocResponse = new ExtCore_XmlDocument(context);
            xmldocResponse.LoadXml(strResponse);
            return xmldocResponse.GetDocumentElement();
        }

        public ExtCore_XmlElement CreateStoreAndUser(string strStoreName, string strKeyword, string strNameFirst, string strNameLast, string strEmailAddress, string strPhone, string strPassword)
        {
            string strPost;
            string strResponse;

            // Post the message
            strPost = "method=createstoreanduser";
            strPost += "&storename=" + strStoreName;
            strPost += "&storekeyword=" + strKeyword;
            strPost += "&firstname=" + strNameFirst;
            strPost += "&lastname=" + strNameLast;
            strPost += "&emailid=" + strEmailAddress;
            strPost += "&phonenumber=" + strPhone;
            strPost += "&password=" + strPassword;
            // The masking Replace looks for the exact "&password=" plus value text, so it must
            // stay in step with how the password parameter is appended above.
            ExtCore_Util.DisplayInformation(context, ExtCore_Debug.GetSourceLoc(System.Reflection.MethodBase.GetCurrentMethod().Name) + " strRequest = \"" + strPost.Replace("&password=" + strPassword, "&password=********") + "\"");
            strResponse = Post(strPost);

            // Convert the response to an XML element object model
            ExtCore_XmlDocument xmldocResponse = new ExtCore_XmlDocument(context);
            xmldocResponse.LoadXml(strResponse);
            return xmldocResponse.GetDocumentElement();
        }

        public ExtCore_XmlElement IsKeywordAvailable(string strKeyword)
        {
            string strPost;
            string strResponse;
            
            // Post the message
            strPost = "method=iskeywordavailable";
            strPost += "&keyword=" + strKeyword;
            strResponse = Post(strPost);

            // Convert the response to an XML element object model
            ExtCore_XmlDocument xmldocResponse = new ExtCore_XmlDocument(context);
            xmldocResponse.LoadXml(strResponse);
            return xmldocResponse.GetDocumentElement();
        }

        /// <summary>
        /// Sends one request and returns the raw response body; a failed or non-success HTTP
        /// response makes GetResponse throw, and that reaches the caller.
        /// </summary>
        public string Post(string strPost)
        {
            string strClientKeyword;
            HttpWebRequest request;
            string strResponse = "";
            string strUsernameOrId;

            // Configure the request parameters
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;   // Required for Visual Studio because it does not appear to support TLS2 by default
            // All parameters travel in the query string; nothing is written to the request body.
            request = (HttpWebRequest)WebRequest.Create("https://restapi.crmtext.com:443/smapi/rest?" + strPost);

            // Authentication
            strClientKeyword = ClientKeyword;
            // Only null falls back to the built-in keyword; an empty ClientKeyword is sent as is.
            if (strClientKeyword == null)
                strClientKeyword = "trailblazer";
            // Joined as userid:password:keyword and then Base64-encoded for Basic authentication.
            strUsernameOrId = "" + sqlmasterLicense.CrmTextUserId.Text + ":" + sqlmasterLicense.CrmTextPassword.Text + ":" + strClientKeyword;
            // Encoding.Default is the ANSI code page on .NET Framework and UTF-8 on .NET Core, so
            // non-ASCII credentials can encode differently between runtimes.
            strUsernameOrId = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(strUsernameOrId));
            request.Headers["Authorization"] = "Basic " + strUsernameOrId;

            // Request type
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Timeout is in milliseconds: 1,800,000 ms is 30 minutes.
            request.Timeout = 1800000;
            
            // Read the response
            System.IO.StreamReader react = new System.IO.StreamReader(request.GetResponse().GetResponseStream());
            strResponse = react.ReadToEnd();
            react.Close();

            // Diagnostics
            ExtCore_Util.NotifyEmail_Jim(context, ExtCore_Debug.GetSourceLoc(System.Reflection.MethodBase.GetCurrentMethod().Name), strResponse);

            return strResponse;
        }

        public ExtCore_XmlElement SendSmsMsg(string strPhone, string strMessage)
        {
            string strPost;
            string strResponse;

            // Post the message
            strPost = "method=sendsmsmsg";
            strPost += "&phone_number=" + strPhone;
            strPost += "&message=" + strMessage;
            strResponse = Post(strPost);

            // Convert the response to an XML element object model
            ExtCore_XmlDocument xmldocResponse = new ExtCore_XmlDocument(context);
            xmldocResponse.LoadXml(strResponse);
            return xmldocResponse.GetDocumentElement();
        }

        public ExtCore_XmlElement SetCallback(string strUrl)
        {
            string strPost;
            string strResponse;

            // Post the message
            strPost = "method=setcallback";
            strPost += "&callback=" + strUrl;
            strResponse = Post(strPost);

            // Convert the response to an XML element object model
            ExtCore_XmlDocument xmldocResponse = new ExtCore_XmlDocument(context);
            xmldocResponse.LoadXml(strResponse);
            return xmldocResponse.GetDocumentElement();
        }
    }
}
