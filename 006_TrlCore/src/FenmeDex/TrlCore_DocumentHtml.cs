/*
 * usage: email message html processing
 */
using System;
using System.Text.RegularExpressions;
using ExtCore;

namespace TrlCore
{
    //=========================================================
    //
    //=========================================================

    public class TrlCore_DocumentHtml
    {
        //----- Class fields --------------------

        public TrlCore_Context context;
        
        /// <summary>
        /// Must be non-empty before Process runs; it becomes a path segment of every gateway URL.
        /// </summary>
        public string DatabaseName = "";

        public bool IsInternalMarketingMode = false;
        /// <summary>
        /// When true, anchors are rendered as "caption (-&gt; url)" text instead of HTML.
        /// </summary>
        public bool ProcessingTextFormat = false;
        /// <summary>
        /// Reset at the start of every Process call; one entry for every anchor matched, whether
        /// changed or not.
        /// </summary>
        public ExtCore_ArrayList DiscoveredLinks;

        public TrlCore_SqlDatabase sqldatabase;
        public int OrganizationID;
        public int ParticipantID;
        public int ProductID;
        public int VoterID;

        public ExtCore_SqlConn sqlconn;


        //----- Class properties ----------------

        //---------------------------------------------------------

        public TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;

        //---------------------------------------------------------

        public TrlCore_DocumentHtml(TrlCore_Context context)
        {
            this.context = context;
            sqlconn = null;
        }

        //---------------------------------------------------------

        public string MatchEvalDelegateV1(Match match)
        {
            // «msgid» and «querystring» are placeholders left in the output for substitution
            // later.
            var open1 = "«";
            var close1 = "»";
            Group strtracked;
            Group strlinkid;
            // The first attribute name decides the order; tracked and linkid can appear either way
            // round.
            if (match.Groups[2].Value.ToLower() == "tracked")
            {
                strtracked = match.Groups[3];
                strlinkid  = match.Groups[5];
            }
            else
            {
                strtracked = match.Groups[5];
                strlinkid  = match.Groups[3];
            }
            var href    = match.Groups[6];
            var caption = match.Groups[7];
            bool boolReturn;
            bool boolTracked = ExtCore_Bool.Parse(context, strtracked.Value.Trim(), out boolReturn);
            var intLinkId = ExtCore_Int32.Parse(context, strlinkid.Value, out boolReturn);

            if (this.ProcessingTextFormat)
            {
                // A caption that is already a URL is returned by itself, so the text form does not
                // show the address twice.
                if (caption.Value.StartsWith("http") || caption.Value.StartsWith("www"))
                {
                    return caption.Value;
                }
                if (boolTracked && intLinkId != 0)
                {
                    var strHref = caption.Value + " (-> " + "https://www.tracklinks.example/" + DatabaseName + "/gateway/" + intLinkId.ToString() + "." + open1 + "msgid" + close1 + ".aspx";
                    // Link table loaded once, lazily, with only LinkId and AppendQueryString, then
                    // kept for later matches.
                    if (this.sqlemailtrackedlink == null)
                    {
                        this.sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
                        this.sqlemailtrackedlink.sqldatabase = this.sqldatabase;
                        this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.LinkId);
                        this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.AppendQueryString);
                        this.sqlemailtrackedlink.SqlLoad(sqlconn);
                    }

                    this.sqlemailtrackedlink.FindRow(intLinkId);
                    // A missing row means no «querystring» placeholder is added.
                    if (this.sqlemailtrackedlink.drow != null && this.sqlemailtrackedlink.AppendQueryString.Data)
                    {
                        strHref = strHref + open1 + "querystring" + close1;
                    }
                    strHref = strHref + ")";
                    return strHref;
                }
                else
                {
                    return caption.Value + " (-> " + href.Value + ")";
                }
            }
            else
            {
                if (boolTracked && intLinkId != 0)
                {
                    var strHref = "<a href=\"" + "https://www.tracklinks.example/" + DatabaseName + "/gateway/" + intLinkId.ToString() + "." + open1 + "msgid" + close1 + ".aspx";
                    if (this.sqlemailtrackedlink == null)
                    {
                        this.sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
                        this.sqlemailtrackedlink.sqldatabase = this.sqldatabase;
                        this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.LinkId);
                        this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.AppendQueryString);
                        this.sqlemailtrackedlink.SqlLoad(sqlconn);
                    }

                    this.sqlemailtrackedlink.FindRow(intLinkId);
                    if (this.sqlemailtrackedlink.drow != null && this.sqlemailtrackedlink.AppendQueryString.Data)
                    {
                        strHref = strHref + open1 + "querystring" + close1;
                    }
                    strHref = strHref + "\">" + caption.Value + "</a>";
                    return strHref;
                }
                else
                {
                    return "<a href=\"" + href.Value + "\">" + caption.Value + "</a>";
                }
            }
        }

        //-----------------------------

        public string MatchEvalDelegateV2(Match matchFullLink)
        {
            var open1 = "«";
            var close1 = "»";
            var tagquantifier = matchFullLink.Groups[2];
            var caption = matchFullLink.Groups[3];
            string strResult;

            // \G anchors each name=value pair right after the previous one, so parsing stops at
            // the first text that does not fit.
            var regex = @"\G" + "(.*?)" + @"=\s*((?:'[^']*'|""""[^""""]*""""|[^\s]+))";
            bool boolTracked = false;
            bool boolReturn;
            string strHref = "";
            string strStyle = "";
            string strClass = "";
            string strAttrib = "";
            var intLinkId = 0;
            MatchCollection matches = Regex.Matches(tagquantifier.Value, regex, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            foreach (Match matchTag in matches)
            {
                strAttrib = matchTag.Groups[1].Value.Trim();
                strAttrib = strAttrib.ToLower();

                if (strAttrib == "tracked")
                {
                    var gr = matchTag.Groups[2];
                    // Quotes are removed before parsing, e.g. 'true' becomes true.
                    boolTracked = ExtCore_Bool.Parse(context, ExtCore_String.RemoveSingleOrDoubleQoutes(context, gr.Value), out boolReturn);
                }
                else if (strAttrib == "linkid")
                {
                    var gr = matchTag.Groups[2];
                    intLinkId = ExtCore_Int32.Parse(context, ExtCore_String.RemoveSingleOrDoubleQoutes(context, gr.Value), out boolReturn);
                }
                else if (strAttrib == "href")
                {
                    var gr = matchTag.Groups[2];
                    strHref = ExtCore_String.RemoveSingleOrDoubleQoutes(context, gr.Value);
                }
                else if (strAttrib == "class")
                {
                    // Uses group 1, the attribute name, not its value.
                    var gr = matchTag.Groups[1];
                    strClass = ExtCore_String.RemoveSingleOrDoubleQoutes(context, gr.Value);
                }
                else if (strAttrib == "style")
                {
                    var gr = matchTag.Groups[1];
                    strStyle = ExtCore_String.RemoveSingleOrDoubleQoutes(context, gr.Value);
                }
                else
                {
                    Console.WriteLine(ExtCore_Debug.GetSourceLoc(nameof(MatchEvalDelegateV2)) + " - attribute=" + strAttrib);
                }

            }
            // Anchors without an href are recorded unchanged and returned as they are.
            if (strHref == "")
            {
                this.DiscoveredLinks.Add(new TrlCore_DocumentLink(context, matchFullLink.Value, matchFullLink.Value));
                return matchFullLink.Value;
            }

            // Loaded before the format split, so every anchor with an href needs sqldatabase and
            // sqlconn to be usable.
            if (this.sqlemailtrackedlink == null)
            {
                this.sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
                this.sqlemailtrackedlink.sqldatabase = this.sqldatabase;
                this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.LinkId);
                this.sqlemailtrackedlink.SelectColumn(this.sqlemailtrackedlink.AppendQueryString);
                this.sqlemailtrackedlink.SqlLoad(sqlconn);
            }
            if (ProcessingTextFormat)
            {
                // In text form a caption that already looks like a URL is output alone, even for
                // tracked links.
                if (caption.Value.StartsWith("http") || caption.Value.StartsWith("www"))
                {
                    strResult = caption.Value;
                }
                else if (boolTracked && intLinkId != 0)
                {
                    strResult = caption.Value + " (-> " + "https://www.tracklinks.example/" + DatabaseName + "/gateway/" + intLinkId.ToString() + "." + open1 + "msgid" + close1 + ".aspx";


                    // Appends «querystring» only for rows whose AppendQueryString is set.
                    this.sqlemailtrackedlink.FindRow(intLinkId);
                    if (this.sqlemailtrackedlink.drow != null && this.sqlemailtrackedlink.AppendQueryString.Data)
                    {
                        strResult = strResult + open1 + "querystring" + close1;
                    }
                    strResult = strResult + " )";
                }
                else
                {
                    strResult = caption.Value + " (-> " + strHref.ToString() + " )";
                }
            }
            else
            {
                if (boolTracked && intLinkId != 0)
                {

                    strResult = "<a href=\"" + "https://www.tracklinks.example/" + DatabaseName + "/gateway/" + intLinkId.ToString() + "." + open1 + "msgid" + close1 + ".aspx";


                    this.sqlemailtrackedlink.FindRow(intLinkId);
                    if (this.sqlemailtrackedlink.drow != null && this.sqlemailtrackedlink.AppendQueryString.Data)
                    {
                        strResult = strResult + open1 + "querystring" + close1;
                    }
                    strResult = strResult + "\"";
                    if (strClass != "")
                    {
                        strResult = strResult + " " + strClass;
                    }
                    if (strStyle != "")
                    {
                        strResult = strResult + " " + strStyle;
                    }
                    strResult = strResult + ">" + caption.Value + "</a>";
                }
                else
                {
                    // Untracked links, or links whose linkid is 0 or fails to parse, are kept
                    // exactly as written in HTML form.
                    strResult = matchFullLink.Value;
                }
            }
            // Records the original anchor and its rewritten form as a pair.
            this.DiscoveredLinks.Add(new TrlCore_DocumentLink(context, matchFullLink.Value, strResult));
            return strResult;

        }

        //-----------------------------

        public string Process(string strSource)
        {
            // Checked before any rewriting so no gateway URL is built with an empty segment.
            if (DatabaseName == "")
            {
                throw new ExtCore_Exception("\nMissing Customer database name.");
            }
            // Only the exact text target=_blank is quoted; other unquoted values are left alone.
            strSource = strSource.Replace("target=_blank", "target=\"_blank\"");
            this.DiscoveredLinks = new ExtCore_ArrayList(context);
            // Lazy (.*?) stops at the first </a>, so nested anchors are not matched whole; without
            // Singleline a caption spanning lines does not match.
            var regex = @"(<a([^>]+)>(.*?)</a>)";
            var Matchdelegate = new MatchEvaluator(this.MatchEvalDelegateV2);
            Regex regex2 = new Regex(regex, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            var htmlwork = regex2.Replace(strSource, Matchdelegate);
            return htmlwork;
        }

        //-----------------------------

        public string Process_Orginal(string strSource)
        {
            // Lower-cases the whole document, captions and URLs included, before matching.
            strSource = strSource.ToLower();
            var regex = ".*(<\\s*a.*href\\s*=\\s*[\"']([^\"']+)[\"'].*tracked\\s*=\\s*[\"']([^\"']+)[\"'].*linkid\\s*=\\s*[\"']([^\"']+)[\"']>(.*[^<]+)<\\/a>)";
            var Matchdelegate = new MatchEvaluator(this.MatchEvalDelegateV1);
            Regex regex2 = new Regex(regex, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            var htmlwork = regex2.Replace(strSource, Matchdelegate);
            Console.WriteLine("source::");
            Console.WriteLine(strSource);
            Console.WriteLine("Html::");
            Console.WriteLine(htmlwork);
            return htmlwork;
        }




    }
}
