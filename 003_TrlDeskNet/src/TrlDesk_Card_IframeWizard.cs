/*
 * Builds the embed code for one of a fixed set of hosted web pages and previews it in a popup
 * panel. Choices from the combo and integer boxes become the URL's query string and the iframe
 * tag's style and scrolling attributes, which GetIframeHTML assembles and writes into the code
 * box. Change handlers call GetIframeHTML either with a preview reload or with a text-only
 * rebuild. A second browser shows the chosen thank-you page. IsRedirectVerified is shared state
 * that gates copying to the clipboard: choosing, editing or verifying the redirect sets or clears
 * it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web;
using System.Drawing;
using System.Threading.Tasks;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Popup panel whose controls are built in PrepareControlsAsync and PrepareControls_PanelTop,
    /// and then driven entirely by the change handlers below.
    /// </summary>
    public class TrlDesk_Card_IframeWizard : TrlDesk_Panel_Popup
    {
        ExtDesk_Button ctlButtonCopy;
        ExtDesk_Button ctlGo;
        /// <summary>
        /// Combo boxes hold numeric ids next to display text; GetIframeHTML reads those ids and,
        /// for ctlIframes, the text itself.
        /// </summary>
        ExtDesk_ComboBox ctlEvents;
        ExtDesk_ComboBox ctlCommittees;
        ExtDesk_ComboBox ctlIframes;
        ExtDesk_ComboBox ctlRedirectType;
        ExtDesk_ComboBox ctlScrolling;
        ExtDesk_ComboBox ctlAttributeSource;
        ExtDesk_ComboBox ctlVersion;
        /// <summary>
        /// Only meaningful when ctlVersion is on Version 2; the handlers reset it to "No" (id 1)
        /// and disable it otherwise.
        /// </summary>
        ExtDesk_ComboBox ctlInternational;
        ExtDesk_IntegerBox ctlHeight;
        /// <summary>
        /// Width is written into the iframe style as a percentage, height as pixels.
        /// </summary>
        ExtDesk_IntegerBox ctlWidth;
        ExtDesk_Label ctlLabel;
        /// <summary>
        /// ctlCommittees stays null unless the global context is in multi-committee mode, which is
        /// why every use is null-checked.
        /// </summary>
        ExtDesk_Panel ctlPanelTop;

        /// <summary>
        /// Multiline box holding the generated embed code; OnClick_CopyHTML copies its text to the
        /// clipboard.
        /// </summary>
        ExtDesk_TextBox ctliframeCode;
        ExtDesk_TextBox ctlRedirectUrl;

        ExtDesk_WebBrowser ctlBrowserIframe;
        ExtDesk_WebBrowser ctlBrowserThankYou;

        /// <summary>
        /// True once the thank-you page has been shown: either the default page was chosen or the
        /// typed URL was loaded with Verify Redirect. Editing the URL or picking "none" clears it,
        /// and copying is refused while it is false.
        /// </summary>
        bool IsRedirectVerified = false;
        /// <summary>
        /// Re-entry guard for GetIframeHTML: a call made while one is already running returns at
        /// once without rebuilding anything.
        /// </summary>
        bool Flgprocess = false;

        /// <summary>
        /// Placeholder documents loaded into the two browsers when there is nothing real to show.
        /// </summary>
        string StrHTMLNoIframe = @"<body><div style=""font-weight:bold;text-align:center;padding-top:35px;font-family:Arial"">No iframe selected</div></body>";
        string StrHTMLThankYou = @"<body><div style=""font-weight:bold;text-align:center;padding-top:35px;font-family:Arial"">No Thank You page selected</div></body>";
        string StrHTMLThankYouNotVerified = @"<body><div style=""font-weight:bold;text-align:center;padding-top:35px;font-family:Arial"">Please verify your thank you page</div></body>";

        /// <summary>
        /// Sets the window's identity and preference version, asks the global context to load full
        /// committee data, and sets the caption; the controls themselves are created later in
        /// PrepareControlsAsync.
        /// </summary>
        public TrlDesk_Card_IframeWizard(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            WindowId = 52040;
            WindowPreferenceVersion = 1;
            context.global.GetCommitteeFull();
            this.Text = "Iframe Wizard";
        }

        /// <summary>
        /// Rebuilds the embed code from the current selections and stores it in ctliframeCode. When
        /// flgRefresh is true, it also points the preview browser at the built URL. Text-change
        /// handlers pass false so each keystroke only rebuilds the text.
        /// </summary>
        public void GetIframeHTML(bool flgRefresh)
        {
            Cursor curCursor;
            ExtDesk_ListBoxItem item;
            int i = 0;
            int eventid = 0;
            int originid = 0;

            int committeeid = 0;

            String url;
            // Guards against nested calls; Flgprocess is cleared again only at the end of the
            // method.
            if (Flgprocess) return;

            Flgprocess = true;
            item = ctlIframes.GetItem();
            StringBuilder sb = new StringBuilder();
            // Id 1 is the "<Select iframe>" placeholder, so the code box gets a short message and
            // the preview browser is left alone.
            if (item.ID == 1)
                sb.Append("Missing iframe selection.");
            else
            {
                // The combo item text is the page URL itself, as added in PrepareControls_Pages.
                url = item.Text;
                String RDURL = HttpUtility.UrlEncode(ctlRedirectUrl.Text);
                if (ctlRedirectType.GetId() == 3)       //ctlRedirectType - ctlRedirectUrl
                    url = url + "?rd=" + RDURL;         // Use the rd. // RD -> RedirectUrl Validation
                else if (ctlRedirectType.GetId() == 4)  //ctlRedirectType - ctlRedirectUrl
                    url = url + "?rdif=" + RDURL;       // Use the rdif. // RDIF - > RedirectUrl Forwared In the Form

                i = ctlEvents.GetId();
                if (i > 0)
                {
                    eventid = i;
                    // A parameter starts with "?" only if the URL has none yet, and with "&" after
                    // that. Example: with rd already present, event 5 adds "&eventid=5"; without
                    // it, "?eventid=5". The same test repeats for every parameter below.
                    if (url.IndexOf("?") > 0)
                        url = url + "&eventid=" + i.ToString();
                    else
                        url = url + "?eventid=" + i.ToString();
                }

                // Id 0 is "<No Attribute>", so only a real attribute id is passed on as originid.
                i = ctlAttributeSource.GetId();
                if (i > 0)
                {
                    originid = i;
                    if (url.IndexOf("?") > 0)
                        url = url + "&originid=" + i.ToString();
                    else
                        url = url + "?originid=" + i.ToString();
                }

                if (ctlCommittees != null)
                {
                    committeeid = ctlCommittees.GetId();
                    // Only ids above 1 are appended, so the "<Default Committee>" entry (id 0)
                    // adds nothing.
                    if (committeeid > 1)
                    {
                        if (url.IndexOf("?") > 0)
                            url = url + "&cmtid=" + committeeid.ToString();
                        else
                            url = url + "?cmtid=" + committeeid.ToString();
                    }
                }
                String scrolling;
                // Scrolling id 1 means "No"; any other id, including the default 2, gives "yes".
                if (ctlScrolling.GetId() == 1) scrolling = "no"; else scrolling = "yes";

                // The ver parameter is added only for Version 2, and the international flag is
                // nested inside that branch, so it is never sent with a legacy page.
                if (ctlVersion.GetId() == 2)
                {
                    if (url.IndexOf("?") > 0)
                        url += "&ver=2";
                    else
                        url += "?ver=2";

                    if (ctlInternational.GetId() == 2)
                    {
                        if (url.IndexOf("?") > 0)
                            url += "&international=1";
                        else
                            url += "?international=1";
                    }
                }
                Console.WriteLine("1 goto: " + url);
                StringBuilder sbFrame = new StringBuilder();
                // Example: width 100, height 1200 and scrolling Yes give style
                // "width:100%;height:1200px" and scrolling="yes".
                sbFrame.AppendFormat("<iframe id=\"tbzframe\" src=\"{0}\" ", url);
                sbFrame.AppendFormat("style=\"width:{0}%;height:{1}px\" ", ctlWidth.Data, ctlHeight.Data);
                sbFrame.AppendFormat("frameborder=\"0\" scrolling=\"{0}\" onload=\"scroll(0,0)\" allowtransparency=\"true\">", scrolling);
                sbFrame.Append("</iframe>");
                // The iframe tag is wrapped between two identical HTML comment markers stamped
                // with today's date.
                sb.AppendFormat("<!-- SybeTro {0} -->", System.DateTime.Now.ToString("MM/dd/yyyy"));
                sb.AppendLine("");
                sb.AppendLine(sbFrame.ToString());
                sb.AppendLine("");
                sb.AppendFormat("<!-- SybeTro {0} -->", System.DateTime.Now.ToString("MM/dd/yyyy"));

                // Script text is assembled here as a literal string. It is not run by this desktop
                // code.
                StringBuilder sbjq = new StringBuilder();
                sbjq.AppendLine("");
                sbjq.AppendLine("<script type=\"text/javascript\">");
                sbjq.AppendLine("<!--");

                sbjq.AppendLine(" // This forces the media queries to run in IE iframes, by waiting for the iframes to load and then,   ");
                sbjq.AppendLine(" // re-getting/applying the stylesheet                                                                 ");
                sbjq.AppendLine(" $(window).load( function(){                                                                           ");
                sbjq.AppendLine("     // Get each of the iframes on this page                                                           ");
                sbjq.AppendLine("     $('iframe').each(function(index){                                                                 ");
                sbjq.AppendLine("         // On load of each iframe:                                                                    ");
                sbjq.AppendLine("         $(this).on('load', function(){                                                                ");
                sbjq.AppendLine("             var iframeDoc = $(this).contents();                                                       ");
                sbjq.AppendLine("                                                                                                       ");
                sbjq.AppendLine("             // For each stylesheet reference found:                                                   ");
                sbjq.AppendLine("             iframeDoc.find('link[rel=\"stylesheet\"]').each(function(){                               ");
                sbjq.AppendLine("                 // Get the current stylesheet's url and add a 'nocache' random num query string to it ");
                sbjq.AppendLine("                 var cssURL = $(this).attr('href');                                                    ");
                sbjq.AppendLine("                 cssURL += (cssURL.indexOf('?') != -1)? '&':'?';                                       ");
                sbjq.AppendLine("                 cssURL += 'nocache=' + (Math.random() + index);                                       ");
                sbjq.AppendLine("                                                                                                       ");
                sbjq.AppendLine("                 // Create a new stylesheet link tag and append it to the head                         ");
                sbjq.AppendLine("                 $(\"<link/>\", {                                                                      ");
                sbjq.AppendLine("                     rel: \"stylesheet\",                                                              ");
                sbjq.AppendLine("                     type: \"text/css\",                                                               ");
                sbjq.AppendLine("                     href: cssURL                                                                      ");
                sbjq.AppendLine("                 }).appendTo(iframeDoc.find('head'));                                                  ");
                sbjq.AppendLine("             });                                                                                       ");
                sbjq.AppendLine("                                                                                                       ");
                sbjq.AppendLine("         });                                                                                           ");
                sbjq.AppendLine("     });                                                                                               ");
                sbjq.AppendLine(" }); //end window.load                                                                                 ");
                
                sbjq.AppendLine("// -->");
                sbjq.AppendLine("</script>");

                StringBuilder sbHeader = new StringBuilder();
                sbHeader.AppendLine("<!DOCTYPE html>");
                sbHeader.AppendLine("<html>");
                sbHeader.AppendLine("<head>");
                sbHeader.AppendLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\" />");
                sbHeader.AppendLine("<script type='text/javascript' src='https://www.campaignpages.example/common/jquery/jquery-1.8.0.min.js'></script>");
                sbHeader.AppendLine("</head>");
                sbHeader.AppendLine("<body style=\"font-family:'Verdana';background-image: url('data:image/gif;base64,R0lGODlhYABgAIAAAP///8zMzCH5BAAAAAAALAAAAABgAGAAAAL/hG+hq4jM3IFLJhoswNly/XkYOIoUeZoQuqqRW8GN3EmhXeKp3vKvHwPOhDXHzZhD7pQ95s8ZhA6lxUfSusQ2tU9u1DsFVydXcta8RXfVX3bYPb5wzvJ0fX1v59/7+Kbcx4L3R0doZzh4JCaoh9ioCMfI5zgJGUgj6WdJqQnImQmKKUoUSjpKVYp6urga2XppGquqIcta63oLO7try4vrq9sr/DscTHxsnPz5upzbDPxcHI08rbx57YldqH3InZgNvh0+9y1u3j1ejn6u3v6Y/s4ev07vXgl/L59fP2/fqf+P3z5/qaR564dwYMKABJkdVAjRT0FqDxkunGgNn8WI+RireazYEaRDjSFJjgRYEuVJgRtbpmT5sqEzkTPJwVwpExpNnSZrqvR5E2hOgz15/jQaFOlQikWJHnWaFOrSjE+pxbyIE6tQrUq5SvXKtCrVqGHJjp36sWlZtDu/csz6dmvcrnPFtF0L9mzetGL5mvXLVq3eungJD3YJF7FcxXQZu3VcGPLhq4Zp3Z2cmLJkwHsvc67sObTgz5tF9zX9F3Xg06NVd9boGnTr2axrp6Z92/bq3Lx3+36tG3hv4b9lB6+sOXnm5YuVN2fe2Hl06I+lV6ce2Xp27Jife28cuzTu4uKPlx9uHP158tq7T/9+Hf52+e7jv4dWAAA7');\">");
                sbHeader.AppendLine("<div style=\"color:#fff;padding:15px 0 15px 0;position:absolute;background-color:#384047;width:100%;top:0;left: 0;\">");
                sbHeader.AppendLine("<div style=\"margin: 0 auto;width: 1180px;\">Example.com</div>");
                sbHeader.AppendLine("</div>");
                sbHeader.AppendLine("<div style=\"margin: 0 auto;width:1180px;padding-top:50px;\">");
                sbHeader.AppendLine(sb.ToString());
                sbHeader.AppendLine("</div>");
                sbHeader.AppendLine(sbjq.ToString());
                sbHeader.AppendLine("</body>");
                sbHeader.AppendLine("</html>");

                // The cursor is restored in finally, so it never stays as a wait cursor even if
                // Navigate throws.
                if (flgRefresh)
                {
                    curCursor = Cursor.Current;
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        Console.WriteLine("2 goto :" + url);
                        ctlBrowserIframe.Navigate(url);
                    }
                    finally
                    {
                        ctlBrowserIframe.Focus();
                        Cursor.Current = curCursor;
                    }
                }
            }

            // Runs on both branches, so the placeholder message also replaces any earlier code.
            ctliframeCode.Text = sb.ToString();
            Flgprocess = false;
        }

        /// <summary>
        /// Writes sbContent to a fixed preview file under the user's documents folder, creating the
        /// folder first if needed. It returns the full file path. If writing fails, a message box
        /// names the path and the same path is still returned.
        /// </summary>
        public string GetIframeHTML_WriteFile(StringBuilder sbContent)
        {
            string directory;
            string ret;

            FileInfo file;
            TextWriter tw = null;

            directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\SybeTro\\www\\temp";
            ret = directory;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory += "\\iframepreview.html";
            try
            {
                file = new System.IO.FileInfo(directory);
                tw = file.CreateText();

                tw.Write(sbContent.ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("Error attempting to create file \"" + directory + "\".");
            }
            finally
            {
                // Flush and close happen only when the writer was actually created, so a failure
                // inside CreateText leaves nothing to close.
                if (tw != null)
                {
                    tw.Flush();
                    tw.Close();
                }
            }

            return directory;
        }

        /// <summary>
        /// Like most handlers below, this one only rebuilds the code and reloads the preview.
        /// </summary>
        private void OnChange_Attributes(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        private void OnChange_Committee(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        private void OnChange_Events(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        /// <summary>
        /// Reacts to a new page choice. The placeholder shows the "no iframe" document. The
        /// donations page (id 2) unlocks version, committee and international options and selects
        /// Version 2. Any other page resets and disables committee and international, then
        /// everything is rebuilt once.
        /// </summary>
        private void OnChange_IFrame(object sender, EventArgs evArgs)
        {
            ExtDesk_ListBoxItem item;

            item = ctlIframes.GetItem();

            if (ctlIframes.GetId() == 1)
            {
                // The document is replaced here, but GetIframeHTML(true) still runs afterwards;
                // for id 1 it only sets the message text and does not navigate.
                ctlBrowserIframe.SetDocumentStream(StrHTMLNoIframe);
            }
            else
            {
                if (ctlIframes.GetId() == 2)
                {
                    ctlVersion.SetIndex_Id(2);
                    ctlVersion.Enabled = true;
                    if (ctlCommittees != null) ctlCommittees.Enabled = true;
                    ctlInternational.Enabled = true;
                }
                else
                {
                    if (ctlCommittees != null)
                    {
                        // SkipEventProcessing is raised around each reset, so the committee and
                        // international handlers do not run an extra rebuild while the values
                        // change.
                        ctlCommittees.SkipEventProcessing = true;
                        ctlCommittees.SetIndex_Id(0);
                        ctlCommittees.Enabled = false;
                        ctlCommittees.SkipEventProcessing = false;
                    }

                    ctlInternational.SkipEventProcessing = true;
                    ctlInternational.SetIndex_Id(1);
                    ctlInternational.Enabled = false;
                    ctlInternational.SkipEventProcessing = false;
                }
            }

            GetIframeHTML(true);
        }

        private void OnChange_International(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        /// <summary>
        /// Version 2 unlocks international support and sets the size boxes to 1050 and 1600. Legacy
        /// resets international to "No" and locks it, so GetIframeHTML never sends the flag for
        /// legacy pages.
        /// </summary>
        private void OnChange_PageVersion(object sender, EventArgs evArgs)
        {
            if (ctlVersion.GetId() == 2)
            {
                ctlInternational.Enabled = true;
                ctlWidth.Data = 1050;
                ctlHeight.Data = 1600;
            }
            else
            {
                ctlInternational.SkipEventProcessing = true;
                ctlInternational.SetIndex_Id(1);
                ctlInternational.Enabled = false;
                ctlInternational.SkipEventProcessing = false;
            }
            GetIframeHTML(true);
        }

        /// <summary>
        /// Sets up the thank-you preview, URL box and verify button for each redirect type. Id 1
        /// (none chosen) and ids 3 and 4 (custom URL) leave the redirect unverified. Only id 2, the
        /// default page, counts as verified at once, because its URL is known.
        /// </summary>
        private void OnChange_RedirectType(object sender, EventArgs evArgs)
        {
            String strURL;
            Cursor curCursor;

            curCursor = Cursor.Current;

            if (ctlRedirectType.GetId() == 1)
            {
                ctlBrowserThankYou.NavigateToString(StrHTMLThankYou);
                ctlRedirectUrl.Enabled = false;
                ctlGo.Enabled = false;
                IsRedirectVerified = false;
            }
            else if (ctlRedirectType.GetId() == 2)
            {
                // The default thank-you URL is built from the primary database name, the same
                // prefix PrepareControls_Pages uses for the iframe pages.
                strURL = "https://www.campaignpages.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/thankyou.aspx?msg=Trail%20Blazer%20Sample%20Thank%20you.";
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    ctlBrowserThankYou.Navigate(strURL);
                }
                finally
                {
                    Cursor.Current = curCursor;
                }
                ctlRedirectUrl.Enabled = false;
                ctlGo.Enabled = false;
                IsRedirectVerified = true;
            }
            else
            {
                // Ids 3 and 4 both need a typed URL and an explicit Verify Redirect click before
                // copying is allowed.
                ctlBrowserThankYou.NavigateToString(StrHTMLThankYouNotVerified);
                ctlRedirectUrl.Enabled = true;
                ctlGo.Enabled = true;
                IsRedirectVerified = false;
            }
            GetIframeHTML(true);
        }

        /// <summary>
        /// Any edit to the URL makes earlier verification stale. The preview is not reloaded while
        /// typing.
        /// </summary>
        private void OnChange_RedirectUrl(object sender, EventArgs evArgs)
        {
            IsRedirectVerified = false;
            GetIframeHTML(false);
        }

        private void OnChange_Scrolling(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        /// <summary>
        /// Rebuilds only the text while digits are typed; OnLeave_RefreshPreview reloads the
        /// preview when the box loses focus.
        /// </summary>
        private void OnChange_WidthHeight(object sender, EventArgs evArgs)
        {
            GetIframeHTML(false);
        }

        public void OnCheck_PreviewAsIframe(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        /// <summary>
        /// Copying is refused until the redirect is verified; in that case the clipboard gets the
        /// word "Empty" in place of the code. Otherwise the code is rebuilt without reloading the
        /// preview, so the copied text matches the current selections.
        /// </summary>
        public void OnClick_CopyHTML(object sender, EventArgs evArgs)
        {
            if (!IsRedirectVerified)
            {
                MessageBox.Show("Please Verify your redirect page before copying iframe html.");
                Clipboard.SetDataObject("Empty");
                return;
            }
            GetIframeHTML(false);
            Clipboard.SetDataObject(ctliframeCode.Text);
            MessageBox.Show("Copied Iframe information to Clipboard.", "Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Loads the typed thank-you URL into the thank-you browser and marks the redirect verified
        /// once Navigate returns. It then rebuilds the code with a preview reload.
        /// </summary>
        private void OnClick_VerifyRedirectUrl(object sender, EventArgs evArgs)
        {
            Cursor curCursor;

            curCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                String ip = (ctlRedirectUrl.Text);
               
                Console.WriteLine("goto:" + ip);
                ctlBrowserThankYou.Navigate(ip);
            }
            finally
            {
                Cursor.Current = curCursor;
            }
            IsRedirectVerified = true;
            GetIframeHTML(true);
        }

        private void OnLeave_RefreshPreview(object sender, EventArgs evArgs)
        {
            GetIframeHTML(true);
        }

        /// <summary>
        /// Builds the popup's two browser previews, each under a caption label, with splitters
        /// between them, and then the top option panel. The thank-you browser is docked to fill, so
        /// it takes whatever space the top-docked controls leave. Both browsers start on
        /// placeholder documents. The method returns 0.
        /// </summary>
        protected override async Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ExtDesk_Label ctlLabelThankYou;
            ExtDesk_Label ctlLabelFrame;
            ExtDesk_Splitter ctlSplitter;

            base.Text = "Iframe Wizard";

            // Initial sizes come from the host panel: the thank-you browser gets half its height,
            // the iframe browser half minus 100 pixels.
            ctlBrowserThankYou = await layout.CreateWebBrowserAsync(panel.Width -100, (panel.Height / 2), null);
            ctlBrowserThankYou.NavigateToString(StrHTMLThankYou);

            ctlBrowserThankYou.Dock = DockStyle.Fill;
            // Script errors from previewed pages are suppressed, so loading them does not raise
            // error dialogs.
            ctlBrowserThankYou.ScriptErrorsSuppressed = true;

            ctlLabelThankYou = layout.CreateLabel("Verify selected \"Thank You\" Page below.", 390, 24);
            ctlLabelThankYou.Font = ExtDesk_Font.Arial_10pt_Regular;
            ctlLabelThankYou.Dock = DockStyle.Top;
            ctlLabelThankYou.BorderStyle = BorderStyle.Fixed3D;
            ctlLabelThankYou.BackColor = System.Drawing.Color.Cornsilk;
            ctlLabelThankYou.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            ctlSplitter = layout.CreateSplitter(true);
            ctlSplitter.Dock = DockStyle.Top;

            ctlBrowserIframe = await layout.CreateWebBrowserAsync(panel.Width -100, ((panel.Height / 2) -100), null);
            ctlBrowserIframe.Dock = DockStyle.Top;

            ctlBrowserIframe.NavigateToString(StrHTMLNoIframe);

            ctlLabelFrame = layout.CreateLabel("Verify selected iframe below.", 390, 24);
            ctlLabelFrame.Font = ExtDesk_Font.Arial_10pt_Regular;
            ctlLabelFrame.Dock = DockStyle.Top;
            ctlLabelFrame.BorderStyle = BorderStyle.Fixed3D;
            ctlLabelFrame.BackColor = System.Drawing.Color.Cornsilk;
            ctlLabelFrame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // The same variable is reused for the second splitter; only the created controls
            // matter, not the reference.
            ctlSplitter = layout.CreateSplitter(true);
            ctlSplitter.Dock = DockStyle.Top;

            ctlPanelTop = layout.CreatePanel(900, 360);
            ctlPanelTop.Dock = DockStyle.Top;

            // The option controls are laid out on their own panel using a fresh layout opened from
            // it.
            PrepareControls_PanelTop(ctlPanelTop, ctlPanelTop.OpenLayout());

            return 0;
        }

        /// <summary>
        /// Fills the attribute combo with "&lt;No Attribute&gt;" (id 0) and then every non-folder
        /// voter attribute under its full name. Ends on id 0, so no originid is sent by default.
        /// </summary>
        public void PrepareControls_AttributeSource()
        {
            ctlAttributeSource.Add("<No Attribute>", 0);

            String strName;
            TrlCore_SqlTable_VoterAttribute infoAttribute = new TrlCore_SqlTable_VoterAttribute(context, true);
            infoAttribute.SqlLoad();
            // GetData(i) loads row i into the table's field properties, which are then read for
            // this row.
            for (int i = 0; i < context.global.sqldatabasePrimary.sqlvoterattribute.dtable.Rows.Count; i++)
            {
                context.global.sqldatabasePrimary.sqlvoterattribute.GetData(i);
                if (context.global.sqldatabasePrimary.sqlvoterattribute.IsFolder.Data)
                    continue;
                strName = context.global.sqldatabasePrimary.sqlvoterattribute.GetFullName();
                ctlAttributeSource.Add(strName, context.global.sqldatabasePrimary.sqlvoterattribute.AttributeId.Data);
            }

            ctlAttributeSource.AutoSizeDropDownWidth();
            ctlAttributeSource.SetIndex_Id(0);
        }
        
        /// <summary>
        /// Fills the committee combo with "&lt;Default Committee&gt;" (id 0) and every committee
        /// not flagged external, and selects the default.
        /// </summary>
        public void PrepareControls_Committees()
        {
            TrlCore_SqlTable_Committee table = context.global.sqldatabasePrimary.sqlcommittees;

            ctlCommittees.Add("<Default Committee>",0);
            for (int i = 0; i < table.dtable.Rows.Count; i++)
            {
                table.GetData(i);
                if (table.ExternalCommittee.Data)
                    continue;

                ctlCommittees.Add(table.CommitteeName.Text, table.CommitteeId.Data);
            }

            ctlCommittees.AutoSizeDropDownWidth();
            ctlCommittees.SetIndex_Id(0);
        }
        
        /// <summary>
        /// Asks the global context for events, then lists each one by name and id after a "&lt;No
        /// Event&gt;" entry with id 0. GetIframeHTML skips id 0.
        /// </summary>
        public void PrepareControls_Events()
        {
            ctlEvents.Add("<No Event>", 0);
            context.global.GetEvents();
            for (int i = 0; i < context.global.sqlevent.dtable.Rows.Count; i++)
            {
                context.global.sqlevent.GetData(i);
                ctlEvents.Add(context.global.sqlevent.EventName.Text, context.global.sqlevent.EventId.Data);
            }

            ctlEvents.AutoSizeDropDownWidth();
            ctlEvents.SetIndex_Id(0);
        }
        
        /// <summary>
        /// Lists the placeholder (id 1) and six hosted pages (ids 2 to 7), each as a full URL under
        /// the database's folder. OnChange_IFrame treats id 2, the donations page, specially.
        /// </summary>
        public void PrepareControls_Pages()
        {
            String strURL;

            strURL = "https://www.campaignpages.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim() + "/";
            ctlIframes.Add("<Select iframe>", 1);
            ctlIframes.Add(strURL + "Donations.aspx", 2);
            ctlIframes.Add(strURL + "EventDirectory.aspx", 3);
            ctlIframes.Add(strURL + "SignupEmail.aspx", 4);
            ctlIframes.Add(strURL + "SignupShort.aspx", 5);
            ctlIframes.Add(strURL + "SignupGroups.aspx", 6);
            ctlIframes.Add(strURL + "SignupNoGroups.aspx", 7);
            ctlIframes.SetIndex_Id(1);
        }

        /// <summary>
        /// Lays out all option rows top to bottom. Each combo is filled and given its starting
        /// index before its handler is registered, so setup triggers no rebuild. That matters
        /// because the handlers call GetIframeHTML, which reads controls created further down.
        /// </summary>
        public void PrepareControls_PanelTop(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.y += 10;
            layout.x += 10;
            layout.xLeftMargin = 10;
            layout.y += 3;
            ctlIframes = layout.CreateComboBox("Select Frame", 350, 600, true);
            PrepareControls_Pages();
            ctlIframes.RegisterSelectedIndexChanged(OnChange_IFrame);

            // The committee row exists only in multi-committee mode. It starts disabled and is
            // enabled only when the donations page is chosen.
            if (context.global.MultiCommitteeMode)
            {
                layout.y += 5;
                layout.CreateLabel("Associate this donation page with:", 198, false);
                ctlCommittees = layout.CreateComboBox(null, 252, 600, true);
                PrepareControls_Committees();
                ctlCommittees.RegisterSelectedIndexChanged(OnChange_Committee);
                ctlCommittees.Enabled = false;
            }

            layout.y += 5;
            ctlVersion = layout.CreateComboBox("Page Version", 95, 95, false);
            ctlVersion.Add("<Legacy>", 1);
            ctlVersion.Add("Version 2", 2);
            // Version starts on Version 2 but disabled; OnChange_IFrame enables it for the
            // donations page.
            ctlVersion.SetIndex_Id(2);
            ctlVersion.RegisterSelectedIndexChanged(OnChange_PageVersion);
            ctlVersion.Enabled = false;
            layout.CreateLabel("International Form Support:", 155,false);
            ctlInternational = layout.CreateComboBox(null, 95, 95,true);
            ctlInternational.Add("No", 1);
            ctlInternational.Add("Yes", 2);
            ctlInternational.SetIndex_Id(1);
            ctlInternational.RegisterSelectedIndexChanged(OnChange_International);
            ctlInternational.Enabled = false;

            layout.y += 5;
            ctlScrolling = layout.CreateComboBox("Allow Scrolling:", 50, 50, false);
            ctlScrolling.Add("No", 1);
            ctlScrolling.Add("Yes", 2);
            ctlScrolling.SetIndex_Id(2);
            ctlScrolling.RegisterSelectedIndexChanged(OnChange_Scrolling);

            layout.x += 10;
            layout.CreateLabel("Width x Height", 85);
            ctlWidth = layout.CreateIntegerBox(null, 40, 40, false);
            // Defaults give an iframe 100% wide and 1200 pixels high.
            ctlWidth.Data = 100;
            ctlWidth.RegisterTextChanged(OnChange_WidthHeight);
            ctlWidth.RegisterLeave(OnLeave_RefreshPreview);
            layout.CreateLabel("%", 25);
            ctlHeight = layout.CreateIntegerBox(null, 40, 40, false);
            ctlHeight.Data = 1200;
            ctlHeight.RegisterTextChanged(OnChange_WidthHeight);
            ctlHeight.RegisterLeave(OnLeave_RefreshPreview);
            layout.CreateLabel("px", 25);

            layout.NewLine();
            layout.y += 5;
            ctlRedirectType = layout.CreateComboBox("Redirect Type", 350, 600, true);
            ctlRedirectType.Add("<Select Redirect Type>", 1);
            ctlRedirectType.Add("No custom Thank You Page, use SybeTro's default.", 2);
            ctlRedirectType.Add("Redirect Thank You Page 'within' the iframe. Type, RD=", 3);
            ctlRedirectType.Add("Redirect Thank You Page 'outside' of iframe. Type, RDIF=", 4);
            // Starts on the "select" entry (id 1), so the redirect is unverified and copying is
            // blocked until a type is chosen.
            ctlRedirectType.SetIndex_Id(1);
            ctlRedirectType.RegisterSelectedIndexChanged(OnChange_RedirectType);

            layout.y += 5;
            ctlRedirectUrl = layout.CreateTextBox("Thank You Page", 350, 1000, false);
            ctlRedirectUrl.Enabled = false;
            // The URL box starts with a scheme prefix and stays disabled until redirect type 3 or
            // 4 is picked.
            ctlRedirectUrl.Text = "http://";
            ctlRedirectUrl.RegisterTextChanged(OnChange_RedirectUrl);
            ctlGo = layout.CreateButton("Verify Redirect", 110, OnClick_VerifyRedirectUrl);
            // Enter in the popup runs Verify Redirect. The button is only enabled for custom
            // redirect types.
            AcceptButton = ctlGo;
            ctlGo.Enabled = false;
            layout.NewLine();

            layout.y += 5;
            ctlEvents = layout.CreateComboBox("Link To Event", 200, 600, false);
            PrepareControls_Events();
            ctlEvents.RegisterSelectedIndexChanged(OnChange_Events);
            ctlAttributeSource = layout.CreateComboBox("Link To Attribute", 200, 600, false);
            PrepareControls_AttributeSource();
            ctlAttributeSource.RegisterSelectedIndexChanged(OnChange_Attributes);
            layout.NewLine();

            layout.y += 5;
            ctlLabel = layout.CreateLabel("Copy and paste the HTML below to include on your webpage.", 407);
            ctlLabel.Font = ExtDesk_Font.Arial_10pt_Bold;
            ctlButtonCopy = layout.CreateButton("    Copy HTML", 95, OnClick_CopyHTML);
            ctlButtonCopy.Image = ExtDesk_Icon.paste_clipboard16;
            ctlButtonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ctlButtonCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            layout.NewLine();

            layout.y += 3;
            // The code box is multiline with a fixed-width font, and starts with a placeholder tag
            // until the first rebuild.
            ctliframeCode = layout.CreateTextBox(null, 615, 5000, true);
            ctliframeCode.Font = ExtDesk_Font.CourierNew_9pt_Regular;
            ctliframeCode.Multiline = true;
            ctliframeCode.Height = 105;
            ctliframeCode.Text = "<iframe>Empty</iframe>";
            layout.y += 5;
        }

        public override void VerifyParameters()
        {
        }
    }
}
