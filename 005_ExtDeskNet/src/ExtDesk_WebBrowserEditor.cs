using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_WebBrowserEditor : ExtDesk_WebBrowser
    {
        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
        const int WM_SYSKEYDOWN = 0x104;

        public bool CKEditorReady { set; get; }
        public bool DebugOpt { set; get; }
        public bool EnableEditor { set; get; }
        public bool FilterContent { set; get; }
        public int HtmlSourceLength { set; get; }
        public System.Windows.Forms.Timer timer;

        public ExtDesk_Panel_Form PanelformOwner { set; get; }

        public ExtDesk_WebBrowserEditor(ExtCore.ExtCore_Context context) : base(context)
        {
            //use WebView2 for edit emails newsletters etc but definitely don't navigate away from "EditMail" etc
            if (context.global.User == "Internal/Tester")
            {
                // The test user may navigate away and sees script errors.
                this.AllowNavigation = true;
                this.ScriptErrorsSuppressed = false;
            }
            else
            {
                // With navigation off the control stays on the editor page loaded by
                // NavigateToString.
                this.AllowNavigation = false; //<<< WARNING when debugging web script turn this on!!
                this.ScriptErrorsSuppressed = true; //<<<WARNING <<<<<<<===== always turn this on when develop is complete. 
            }

            // Applied after the user check, so this developer sees script errors whatever the user
            // name.
            if(context.global.Developer && context.global.UserId == 5)
            {
                this.ScriptErrorsSuppressed = false;
            }
            this.AllowWebBrowserDrop = false; //webview2 drag and drop
        }

        public async Task<string> CKEditor_Editor_CreateAndInsertNewElementAsync(string strElementName)
        {
            return await base.ExecuteScriptAsync("CreateAndInsertNewElement(" + ToJsStringLiteral(strElementName) + ")");
        }
        public async Task<string> CKEditor_Editor_GetElementAttributeAsync(string strAttributeName)
        {
            string strRetVal = await base.ExecuteScriptAsync("GetElementAttribute(" + ToJsStringLiteral(strAttributeName) + ")");
            if (strRetVal != null)
            {
                //remove unwanted extra "
                strRetVal = ExtCore.ExtCore_String.TrimLiteral(context, strRetVal);
            }
            return strRetVal;
        }
        public async Task<string> CKEditor_Editor_GetStartElementNameAsync()
        {
            // Returns the raw JSON result with its quotes still on, unlike the attribute and style
            // getters.
            return await base.ExecuteScriptAsync("GetEditorStartElementName()");
        }
        public async Task<string> CKEditor_Editor_GetElementStyleAsync(string strStyleName)
        {
            string strRetVal = await base.ExecuteScriptAsync("GetElementStyle(" + ToJsStringLiteral(strStyleName) + ")");
            if (strRetVal != null)
            {
                //remove unwanted extra "
                strRetVal = ExtCore.ExtCore_String.TrimLiteral(context, strRetVal);
            }
            return strRetVal;        
        }
        public async Task<int> CKEditor_Editor_SetDataAsync(string strHtml)
        {
            // The HTML goes inside single quotes in the script, so EscapeHtml has to make it fit
            // in a single-quoted JavaScript string.
            strHtml = ExtCore.ExtCore_String.EscapeHtml(strHtml);

            await base.ExecuteScriptAsync("SetData('" + strHtml + "')");
            return 0;
        }
        public async Task<string> CKEditor_Editor_SetElementAttributeAsync(string strAttributeName, string strAttributeValue)
        {
            string strRetVal = await base.ExecuteScriptAsync("SetElementAttribute(" + ToJsStringLiteral(strAttributeName) + "," + ToJsStringLiteral(strAttributeValue) + ")");            
            return strRetVal;
        }
        public async Task<string> CKEditor_Editor_SetElementStyleAsync(string strStyleName, string strStyleValue)
        {
            return await base.ExecuteScriptAsync("SetElementStyle(" + ToJsStringLiteral(strStyleName) + "," + ToJsStringLiteral(strStyleValue) + ")");
        }

        private static string ToJsStringLiteral(string value)
        {
            // JSON serialization gives a double-quoted, escaped JavaScript literal. null becomes
            // an empty string so the script always gets a string argument.
            return new JavaScriptSerializer().Serialize(value ?? "");
        }

        public async Task<int> GetCKEditorAsync(bool flgFilterContent)
        {
            ExtDesk_Compact_Progress compactprogress = null;

            // Cleared before loading so that a ready flag left from an earlier page cannot end the
            // phase 2 wait early.
            this.CKEditorReady = false;

            if (this.PanelformOwner != null) //unit tests can be like this so guard against null
            {
                compactprogress = this.PanelformOwner.NewProgressOpen_CenterInParent(1200);
                compactprogress.Button_Cancel.Enabled = false;
                compactprogress.SetText("Preparing email editor...");
            }

            string strHtml;
            // The query string changes with the database name, the version id and the filter flag,
            // so each combination gives a different editor page.
            string url = "https://www.editorhost.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty + "/editemail.aspx";
            url += "?versionid=" + context.global.CKEditorVersionId;
            url += "&includecontent=" + "false";
            url +="&filtercontent=" + flgFilterContent.ToString();

            if (flgFilterContent)
            {
                // The page is fetched once per filter setting and kept in context.global. Later
                // calls reuse it even if the version id changes. If the request fails the cache
                // stays null and the exception reaches the caller.
                if (context.global.CKEditorHtml_FilterContentTrue == null)
                {
                    using (HttpClient httpclient = new HttpClient())
                    {
                        //Add browserlike header request for the editor website
                        httpclient.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (compatible; SybeTroInc/1.0)");

                        context.global.CKEditorHtml_FilterContentTrue = await httpclient.GetStringAsync(url);
                    }
                }
                strHtml = context.global.CKEditorHtml_FilterContentTrue;

            }
            else
            {
                if (context.global.CKEditorHtml_FilterContentFalse == null)
                {
                    using (HttpClient httpclient = new HttpClient())
                    {
                        //Add browserlike header request for the editor website
                        httpclient.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (compatible; SybeTroInc/1.0)");

                        context.global.CKEditorHtml_FilterContentFalse = await httpclient.GetStringAsync(url);
                    }
                }                
                strHtml = context.global.CKEditorHtml_FilterContentFalse;
            }

            this.NavigateToString(strHtml);



            int delays = 0;
            while (this.PageLoadComplete == false)
            {
                // 2400 waits of 50 ms give the 120 second limit. Changing the delay changes the
                // timeout too.
                if (++delays > 2400) { throw new ExtCore.ExtCore_Exception("timeout while preparing email editor, phase 1"); } // 120 sec
                await Task.Delay(50);
                if (this.PanelformOwner != null)
                {
                    // compactprogress is only created when PanelformOwner is set, so the same null
                    // check guards the Step call.
                    compactprogress.Step();
                }
            }

            //At this point CKEditor iframe is not initialized, it takes some time. Let's wait for the ready event...
            delays = 0;
            // CKEditorReady is reset to false at the start of this method and only some other code
            // can set it back to true. If nothing sets it, this loop ends in the phase 2
            // exception.
            while (this.CKEditorReady == false)
            {
                if (++delays > 2400) { throw new ExtCore.ExtCore_Exception("timeout while preparing email editor, phase 2"); } // 120 sec
                await Task.Delay(50);
                if (this.PanelformOwner != null)
                {
                    compactprogress.Step();
                }
            }

            //CKEditorReady true at this point
            if (this.PanelformOwner != null) //unit tests can be like this so guard against null
            {
                // Not reached when a timeout throws, so the progress form stays open in that case.
                this.PanelformOwner.NewProgressClose(); 
            }

            // Only recorded after the editor is ready, so a failed load keeps the previous value.
            this.FilterContent = flgFilterContent;

            return 0;
        }
        public async Task<string> GetHtmlAsync()
        {
            string strHtml = await this.GetSourceAsync();

            //some odd cases where strHtml is empty...found with IE browser
            if (strHtml == "")
            {
                // Callers always get a body element, even when the source comes back empty.
                strHtml = "<BODY contentEditable=true></BODY>"; //some odd error I found where we have nothing between the body. Why?¿
            }

            return strHtml;
        }
        public async Task<string> GetSourceAsync()
        {
            //code below is to maintain compatibility with IE since this was developed initially with IE
            //GetSourceAsyc needs to return only the body contents.
            // Returned has an extra quote on the end of the data: e.g. <BODY contentEditable=true><p>text goes here</p></BODY>"

            string strRetVal = await base.ExecuteScriptAsync("GetSource()");
            if (strRetVal == null)
            {
                throw new ExtCore.ExtCore_Exception();
            }
            // ExecuteScriptAsync returns the script result as a JSON string, so it is unescaped
            // first and then the leading quote is dropped.
            string final = System.Text.RegularExpressions.Regex.Unescape(strRetVal).Remove(0, 1); //remove a quote from the front end of the string
            // Removes the closing quote left after Unescape, then trailing whitespace. Throws if
            // the unescaped result has fewer than two characters.
            final = final.Remove(final.Length - 1, 1).TrimEnd(); //remove last quote (and space) from the end of the string.
            return final;
        }
        public async Task<int> InsertHtmlAsync(string strHtml)
        {
            strHtml = ExtCore.ExtCore_String.EscapeHtml(strHtml);
            
            // Relies on the same escaping as SetData, because the HTML is placed inside single
            // quotes.
            await base.ExecuteScriptAsync("InsertHtml('" + strHtml + "')");
            return 0;
        }
        protected override void NavigationCompletedHandler(object sender, CoreWebView2NavigationCompletedEventArgs args)
        {
            base.NavigationCompletedHandler(sender, args);
        }
    }

}
