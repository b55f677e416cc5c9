using System;
using System.Text.RegularExpressions;
using ExtCore;

namespace TrlCore
{
    //=========================================================
    //
    //=========================================================
    
    public class TrlCore_DocumentAutoLink
    {
        //----- Class fields --------------------

        public TrlCore_Context context;
        
        /// <summary>
        /// Filled by MatchDelegateFindHyperLinks, one entry per matched anchor, including repeats
        /// of the same URL.
        /// </summary>
        public ExtCore_ArrayList CampaignLinks;

        //----- Class properties ----------------

        //---------------------------------------------------------

        private int intLinkId = 0;
        /// <summary>
        /// When null at match time, each newly inserted link row gets its own audit transaction,
        /// begun and committed inside the match callback.
        /// </summary>
        public ExtCore_SqlConn sqlconn;
        /// <summary>
        /// Must be assigned and loaded before Process runs; the match callback looks rows up by
        /// RedirectURL and inserts into it with no null check.
        /// </summary>
        public TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;
        /// <summary>
        /// Replaced with a new list on every matched anchor, so after Process it holds at most the
        /// last anchor's URL.
        /// </summary>
        public ExtCore_ArrayList RecusiveGatwayList;

        //---------------------------------------------------------

        public TrlCore_DocumentAutoLink(TrlCore_Context context)
        {
            this.context = context;

            this.CampaignLinks = new ExtCore_ArrayList(context);
        }

        //----------------------------------------------

        public string MatchDelegateEditTrackingLink(Match match)
        {
            // Group 2 must hold the URL; the pattern in Process puts the href in group 4, so this
            // evaluator only fits a different pattern.
            var href = match.Groups[2];

            return "<a href=\"" + href.Value + "\" tracked=\"true\" linkid=\"" + intLinkId.ToString() + "\">";
        }

        //----------------------------------------------

        public string MatchDelegateFindHyperLinks(Match match)
        {
            var attribs = match.Groups[1];
            var target = match.Groups[3];
            var href = match.Groups[4];

            // Recreated per match, so gateway URLs from earlier anchors are not kept.
            RecusiveGatwayList = new ExtCore_ArrayList(context);
            var urlstring = href.Value.Trim();


            // Plain substring test, case-sensitive, anywhere in the URL.
            if (urlstring.IndexOf("gateway") != -1)
            {
                RecusiveGatwayList.Add(urlstring);
            }
            // An existing row with the same RedirectURL is reused, so each distinct URL gets one
            // link id across documents.
            sqlemailtrackedlink.FindRow(sqlemailtrackedlink.RedirectURL, href.Value);
            if (sqlemailtrackedlink.drow == null)
            {
                bool transaction = false;
                if (sqlconn == null)
                {
                    // Only a transaction opened here is committed here; a caller-supplied
                    // connection keeps ownership of its own transaction.
                    sqlemailtrackedlink.BeginAuditTran(ref sqlconn, sqlemailtrackedlink.TableId, 0, null);
                    transaction = true;
                }
                sqlemailtrackedlink.SqlInitialize();
                sqlemailtrackedlink.Description.Text = "[not recorded]";
                sqlemailtrackedlink.RedirectURL.Text = href.Value;
                sqlemailtrackedlink.DateCreated.Data = System.DateTime.Now;
                sqlemailtrackedlink.SqlInsert(sqlconn);
                // Refreshes drow after the insert so LinkId below reads the new row's id.
                sqlemailtrackedlink.CreateDataRow();
                if (transaction)
                {
                    sqlemailtrackedlink.CommitAuditTran(ref sqlconn, sqlemailtrackedlink.TableId, sqlemailtrackedlink.LinkId.Data, "Create track link: " + sqlemailtrackedlink.GetDescription());
                }
            }
            // Holds the id only while this anchor's tag is built; it is set back to zero before
            // returning.
            this.intLinkId = sqlemailtrackedlink.LinkId.Data;

            TrlCore_CampaignLink link = new TrlCore_CampaignLink(context);
            link.LinkId = this.intLinkId;
            link.DisplayText = href.Value;
            this.CampaignLinks.Add(link);
            var att1 = attribs.Value.Trim();
            // Padding keeps one space on each side, e.g. "class=x" becomes " class=x ".
            if (att1.Length > 0)
            {
                att1 = " " + att1 + " ";
            }
            else
            {
                att1 = " ";
            }
            var att2 = target.Value.Trim();
            if (att2.Length == 0)
            {
                att2 = " target=\"_blank\" ";
            }
            else
            {
                att2 = " " + att2 + " ";
                // Adds target="_blank" only when the trailing text has no target at all; an
                // existing target value is kept.
                if (att2.IndexOf("target=") == -1)
                {
                    att2 = att2 + "target=\"_blank\" ";
                }
            }
            // The rebuilt tag always ends with ">", so anything the pattern's final character
            // class matched, such as "+", is replaced.
            var strReturn = "<a" + att1 + "href=\"" + href.Value + "\" tracked=\"true\" linkid=\"" + this.intLinkId.ToString() + "\"" + att2 + ">";
            this.intLinkId = 0;
            Console.WriteLine(ExtCore_Debug.GetSourceLoc(nameof(MatchDelegateFindHyperLinks)) + " - Matched href=" + strReturn);
            return strReturn;
        }

        //----------------------------------------------

        public string Process(string strSource)
        {
            if (string.IsNullOrEmpty(strSource))
            {
                return "";
            }
            var regex = @"<a(.*?)href=[""|'](?<url>(mailto:|http:|https:|www\.).*?)[""|'](.*?)[+>]";
            var Matchdelegate = new MatchEvaluator(this.MatchDelegateFindHyperLinks);
            Regex regex2 = new Regex(regex, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            var htmlwork = regex2.Replace(strSource, Matchdelegate);
            Console.WriteLine(ExtCore_Debug.GetSourceLoc(nameof(Process)) + " - html=" + htmlwork);
            return htmlwork;
        }

    }
}
