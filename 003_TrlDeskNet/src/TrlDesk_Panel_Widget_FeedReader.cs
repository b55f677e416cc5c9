/*
 * Shows an RSS feed as HTML in a browser-based desk panel. GetFeed downloads a feed URL and parses
 * it into an ExtCore_XmlDocument. PrepareWidget turns each "item" element into styled HTML and
 * loads it into ctlBrowser, or shows an apology table if the fetch or parse fails. Static entry
 * points build the widget, wrap it in a collapse container on the default palette, and can start a
 * drag-and-drop. RefreshFeed repeats the whole fetch and render.
 */
namespace TrlDeskNet
{
    using System;
    using System.Threading.Tasks;

    using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Xml;

    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    using System.Net;
    using System.IO;

    public class TrlDesk_Panel_Widget_FeedReader : ExtDesk_WebBrowserPanel
    {
        /// <summary>
        /// Hides the base context with a TrlCore_Context cast; if the base context is some other
        /// type, reading this throws InvalidCastException.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public TrlDesk_Panel_Widget_FeedReader(TrlCore_Context context, object objOwner)
            : base(context, objOwner)
        {

        }

        /// <summary>
        /// Returns true on failure, which is the reverse of the usual convention, and false with a
        /// parsed ResponseXml on success; ResponseXml is null whenever true is returned.
        /// </summary>
        public bool GetFeed(String Url, out ExtCore_XmlDocument ResponseXml)
        {
            bool fctreturn = false;
            string strout = "";

            // ServicePointManager.SecurityProtocol is process-wide, so this switches every later
            // HttpWebRequest in the application to TLS 1.2 only, not just this one.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);

                // Timeout is in milliseconds, so the request gives up after 5 seconds and that
                // surfaces as a WebException.
                request.Timeout = 5000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                StreamReader readStream = new StreamReader(response.GetResponseStream());
                strout = readStream.ReadToEnd();
                readStream.Close();
            }
            catch (WebException e)
            {
                // Only WebException is caught; any other exception from creating or reading the
                // request reaches the caller.
                fctreturn = true;
            }

            if (fctreturn)
            {
                ResponseXml = null;
                return fctreturn;
            }
            else
            {
                ResponseXml = new ExtCore_XmlDocument(context);
                try
                {
                    // Any LoadXml failure, such as an empty or non-XML body, is caught below and
                    // reported as failure rather than thrown.
                    ResponseXml.LoadXml(strout);
                }
                catch (Exception e)
                {
                    ResponseXml = null;
                    fctreturn = true;
                }
                return fctreturn;
            }
        }



        /// <summary>
        /// Has no await, so it runs synchronously on the caller's thread and returns an already
        /// completed task.
        /// </summary>
        static public async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
        {
            ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress((TrlCore_Context)context, null);
            compactprogress.LaunchAsModelessDialog();
            compactprogress.SetText("Preparing committee metrics...");

            TrlDesk_Panel_Widget_FeedReader compactcommitteeinfo;

            try
            {
                compactcommitteeinfo = new TrlDesk_Panel_Widget_FeedReader((TrlCore_Context)context, null);
                compactcommitteeinfo.Size = new Size(640, 440);
                compactcommitteeinfo.Prepare();
            }
            finally
            {
                // Sits in the finally block so the progress dialog closes even if construction or
                // Prepare throws; CloseInProgress is set before Close is called.
                compactprogress.formContainer.CloseInProgress = true;
                compactprogress.formContainer.Close();
            }
            return compactcommitteeinfo;
        }

        /// <summary>
        /// Builds a fresh widget, fetches and renders the feed at once, and places it on the
        /// default palette with a context menu; the new panel passed to PrepareControls is used
        /// only as a container for its controls.
        /// </summary>
        static public void OnClick_CreateFeedWidget(object sender, System.EventArgs evArgs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_CollapseContainer collapsecontainer;

            TrlDesk_Panel_Widget_FeedReader refPanel = new TrlDesk_Panel_Widget_FeedReader(context, null);

            refPanel.Size = new Size(800, 400);
            refPanel.PrepareControls(new ExtDesk_Panel(context), null);
            refPanel.PrepareWidget();

            collapsecontainer = refPanel.GetCollapseContainer();
            collapsecontainer.HeaderText = "Feed Reader";

            collapsecontainer.PlaceOnDefaultPallette();
            collapsecontainer.SetupContextMenu();
        }


        static public void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_LinkLabel linklabel;
            // A sender that is not an ExtDesk_LinkLabel makes this return before any widget is
            // created.
            if (sender is ExtDesk_LinkLabel)
                linklabel = (ExtDesk_LinkLabel)sender;
            else
                return;

            ExtDesk_Panel_CollapseContainer collapsecontainer;

            TrlDesk_Panel_Widget_FeedReader refPanel = new TrlDesk_Panel_Widget_FeedReader(context, null);
            refPanel.Size = new Size(800, 400);
            refPanel.PrepareControls(new ExtDesk_Panel(context), null);
            refPanel.PrepareWidget();

            collapsecontainer = refPanel.GetCollapseContainer();
            collapsecontainer.HeaderText = "Feed Reader";

            collapsecontainer.PlaceOnDefaultPallette();
            collapsecontainer.SetupContextMenu();

            // The widget is created and placed on every call; only a left-button move then starts
            // a Move drag with the collapse container as the drag data.
            if (mouseeventargs.Button == MouseButtons.Left)
            {
                linklabel.DoDragDrop(collapsecontainer, DragDropEffects.Move);
            }
        }


        


        /// <summary>
        /// Fetches the fixed feed URL synchronously, so the UI waits up to the 5 second request
        /// timeout before anything is shown.
        /// </summary>
        public void PrepareWidget()
        {
            this.IsFeedReader = true;


            string strout = "";
            ExtCore_XmlDocument Response;
            ExtCore_XmlElement root = null;
            XmlNodeList items = null;

            bool error = false;

            String Url = "https://www.feeds.example/blog/SyndicationService.asmx/GetRss";
            error = GetFeed(Url, out Response);
            

            if (!error)
                root = Response.GetDocumentElement();

            if (!error)
                items = root.GetElementsByTagName("item");
            // Covers both a failed fetch, where items stays null, and a document whose root
            // returns no list.
            if (items == null)
                error = true;


            if (error)
            {
                strout += "<table>";

                strout += "<tr><td>";
                strout += "Sorry, The RSS feed is unavailable at this time.";
                strout += "</td></tr>";

                strout += "</table>";
            }
            else
            {
                // With zero items, strout stays empty and the browser is given an empty document
                // instead of the apology text.
                if (items.Count > 0)
                {
                    string strlink;
                    foreach (ExtCore_XmlElement item in items)
                    {
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc());

                        strout += "<span style=\"color:#000080;font-family:Arial, Helvetica, sans-serif;font-size: medium;\">";
                        strout += WebUtility.HtmlEncode(ExtCore_XmlDocument.GetElementText(context, item, "title"));
                        strout += "</span>";
                        strout += "<hr style=\"height:1px;color:#000080;\">";

                        strout += "<span style=\"color:#808080;font-family:Arial, Helvetica, sans-serif;font-size: x-small;\">";
                        strout += WebUtility.HtmlEncode(ExtCore_XmlDocument.GetElementText(context, item, "pubDate"));

                        strout += " | " + WebUtility.HtmlEncode(ExtCore_XmlDocument.GetElementText(context, item, "dc:creator"));

                        strlink = ExtCore_XmlDocument.GetElementText(context, item, "link");
                        // GetWebLink turns a missing or non-http(s) link into an empty href.
                        strout += "| <a href=\"" + WebUtility.HtmlEncode(GetWebLink(strlink)) + "\">(Feed link)</a>";

                        strout += "</span>";
                        strout += "<br>";

                        strout += "<div>";
                        strout += ExtCore_XmlDocument.GetElementText(context, item, "description");
                        strout += "</div>";
                        strout += "<br>";
                    }
                }
            }

            // Replaces the whole browser content on every call, so a refresh does not append to
            // earlier output.
            this.ctlBrowser.NavigateToString(strout);

        }

        /// <summary>
        /// Runs a full network fetch and re-render; the previous content stays until
        /// NavigateToString is reached.
        /// </summary>
        public override void RefreshFeed()
        {
            PrepareWidget();
        }

        /// <summary>
        /// Accepts only absolute http or https URIs after trimming and returns them normalized by
        /// AbsoluteUri. A null value, a relative path or a value with the ftp or mailto scheme
        /// returns "".
        /// </summary>
        private static string GetWebLink(string strlink)
        {
            Uri uri;
            if (strlink != null
                && Uri.TryCreate(strlink.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return uri.AbsoluteUri;
            return "";
        }


    }
}
