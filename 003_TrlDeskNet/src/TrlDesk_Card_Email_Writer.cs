/*
 * Adds email-editing behaviour to a card window: an image dialog for the HTML editor, a plain-text
 * version of the HTML, drop-down lists of merge words and tracked merge links, and link tracking
 * for a campaign. BuildTextEmail reads the editor's HTML and passes it through GetTextEmailAsync,
 * which renders it in an offscreen web browser and keeps only the visible text. LoadMergeWords
 * rebuilds the shared mj list through MapDivider and the MapField overloads, then copies it into
 * the merge-word combo. PrepareLinkTracking rewrites the links in the HTML and saves them with one
 * procedure call. Subclasses must supply GetEditorAsync.
 */
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TrlDeskNet {
    public abstract class TrlDesk_Card_Email_Writer : ExtDesk_Card_Email_Writer {

        /// <summary>
        /// Hides the base property and casts it to TrlCore_Context; the constructor accepts only a
        /// TrlCore_Context and passes it to the base, so the cast holds for that context.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        // --------------------------------------------------------------------
        // DATATABLES
        // --------------------------------------------------------------------
        protected TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;
        // --------------------------------------------------------------------
        // LOCAL VARIABLES
        // --------------------------------------------------------------------
        protected ExtCore_ArrayList mj;

        /// <summary>
        /// Sets this window's fixed id and preference version; the numbers are used as they stand.
        /// </summary>
        public TrlDesk_Card_Email_Writer(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator) {

            WindowId = 52021;
            WindowPreferenceVersion = 1;

        }


        /// <summary>
        /// Re-declared abstract, so every concrete subclass must provide its own editor.
        /// </summary>
        public abstract override Task<int> GetEditorAsync();


        /// <summary>
        /// Opens the image dialog against the same browser editor, so an image confirmed with OK is
        /// prepared directly in the HTML being edited. Any exception goes to
        /// ExtCore_Util.ProcessException rather than to the caller, the dialog's resources are
        /// freed after the try, and the result is always 0.
        /// </summary>
        public override async Task<int> ActionImageEdit() {
            TrlDesk_Compact_HtmlEdit_Image form = null;
            try
            {
                form = new TrlDesk_Compact_HtmlEdit_Image(context, this);
                form.Webbrowsereditor = ctlWebBrowserEditor;
                await form.PrepareAsync();

                // The dialog is modal, so the image element is prepared only after the user has
                // closed it, and only when the result is OK.
                var res = form.LaunchAsModalDialog();
                if (res == DialogResult.OK)
                    await form.ActionProcess_PrepareImageElement();
            }
            catch (Exception ex) { ExtCore_Util.ProcessException(context, ex); }
            form.FreeResources();
            return 0;
        }



        /// <summary>
        /// Replaces the text box content with text derived from the editor's current HTML; an empty
        /// editor gives an empty text box.
        /// </summary>
        public override async Task<int> BuildTextEmail() {
            string strHtml = await ctlWebBrowserEditor.GetSourceAsync();

            ctlText.Text = await GetTextEmailAsync(strHtml);
            return 0;
        }


        /// <summary>
        /// Converts HTML to plain text by rendering it rather than by stripping tags. Null or empty
        /// input returns an empty string before any database or browser work, and a navigation
        /// error also returns an empty string.
        /// </summary>
        public async Task<string> GetTextEmailAsync(string strHtml) {
            if (strHtml == null)
                return "";
            if (strHtml == "")
                return "";

            TrlCore_DocumentHtml doc = new TrlCore_DocumentHtml(context);
            // The document takes the primary database before the null check below; with no primary
            // database an ExtCore_Exception is thrown and no browser is created.
            doc.sqldatabase = context.global.sqldatabasePrimary;

            if (context.global.sqldatabasePrimary == null)
                throw new ExtCore_Exception(null);
            doc.DatabaseName = context.global.sqldatabasePrimary.DatabaseNameProperty;

            // Both flags are set before Process, so links in the HTML are rewritten into their
            // text-format form before rendering.
            doc.IsInternalMarketingMode = true;

            doc.ProcessingTextFormat = true;
            string strHtmlWithTextFormatLinks = doc.Process(strHtml);

            // A separate browser instance is created for each call and disposed on both the error
            // path and the success path.
            var webbrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);
            await webbrowser.InitializeAsync();

            // ERRORS OUT SOMETIMES FOR STRANGE HTML STRUCTURES
            try { webbrowser.NavigateToString(strHtmlWithTextFormatLinks); }
            catch { webbrowser.Dispose(); return ""; }

            // Polls every 50 ms until the page reports load complete, then waits a further fixed
            // 500 ms before reading the text. For example, a page that finishes loading in 120 ms
            // is read after about 150 plus 500 ms.
            while (!webbrowser.PageLoadComplete)  {
                await Task.Delay(50);
            }
            await Task.Delay(500);

            // The body's inner text is what a reader would see, so link targets survive only where
            // the text-format processing above wrote them into the text.
            var strInnerText = await webbrowser.GetBodyInnerTextAsync();
            webbrowser.Dispose();

            return strInnerText;
        }


        /// <summary>
        /// Loads the tracked-link table into the sqlemailtrackedlink field and fills the merge-link
        /// list from it. The table is loaded even when there is no merge-link combo; in that case
        /// the method returns before adding anything.
        /// </summary>
        public void LaunchBefore_AddMergeLinks() {
            // --------------------------------------------------------------------
            // BUILD AN EMPTY RECORD FOR LOOKUP TABLES
            // --------------------------------------------------------------------
            sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context, true);
            // The data table must exist before SqlLoad fills it; SqlLoad receives a null
            // connection here.
            sqlemailtrackedlink.CreateDataTable();
            // --------------------------------------------------------------------
            // SELECT
            // --------------------------------------------------------------------
            sqlemailtrackedlink.SqlLoad(null);
            // --------------------------------------------------------------------
            // NO LIST
            // --------------------------------------------------------------------
            if (ctlcomboMergeLinks == null)
                return;
            // GetData(i) moves the row's values into the column objects, so HostDomain,
            // Description and LinkId must be read after that call and before the next one.
            for (int i = 0; i < sqlemailtrackedlink.dtable.Rows.Count; i++) {
                sqlemailtrackedlink.GetData(i);
                // Rows whose HostDomain is empty or only whitespace are skipped; the domain is
                // passed untrimmed when the row is added.
                if (sqlemailtrackedlink.HostDomain.Text.Trim() != "")
                    AddMapLinks(sqlemailtrackedlink.HostDomain.Text, sqlemailtrackedlink.Description.Text, sqlemailtrackedlink.LinkId.Data);
            }
            // --------------------------------------------------------------------
            ctlcomboMergeLinks.AutoSizeDropDownWidth();
        }




        /// <summary>
        /// Builds the list of merge keywords from the campaign, the message's voter and fixed
        /// placeholders, then writes it into the merge-word combo. Each call starts a new mj list,
        /// and the combo receives only additions here.
        /// </summary>
        public void LoadMergeWords(TrlCore_SqlTable_EmailCampaign sqlemailcampaign, TrlCore_SqlTable_EmailMessage sqlemailmessage) {

            // MapDivider and every MapField overload add to mj, so they can be used only after
            // this line has created it.
            mj = new ExtCore_ArrayList(context);
            // --------------------------------------------------------------------
            TrlCore_SqlTable_Voter sqlvoter = sqlemailmessage.sqlvoter;
            // --------------------------------------------------------------------
            MapDivider();
            // With no campaign, the campaign, contribution and event fields are left out and
            // EventContributionTotal is not added further down.
            if (sqlemailcampaign != null) {
                MapField(sqlemailcampaign.EmailCampaignId);
                MapField(sqlemailcampaign.DateCreated);
                MapDivider();
                // Contribution and event fields are added only for this one keyword-set value; any
                // other value goes straight on to the voter fields.
                if (sqlemailcampaign.MergeKeywordSet.Data == 52510) {
                    TrlCore_SqlTable_Contribution sqlcontribution = sqlemailmessage.sqlcontribution;
                    MapField(sqlcontribution.ContributionId);
                    MapField(sqlcontribution.ContributionDate);
                    MapField("ContributionAmount", sqlcontribution.Amount);
                    // Entries with a null object still get a keyword in the list; they are
                    // placeholders with no field behind them.
                    MapField("RecurrenceType", null);
                    MapDivider();
                    MapField(sqlcontribution.sqlevent.EventId);
                    MapField(sqlcontribution.sqlevent.EventName);
                    MapDivider();
                }
            }

            MapField(sqlvoter.Title);
            // FirstName is added hidden under its display name and added again, visible, under the
            // combined keyword on the next line.
            MapField(sqlvoter.FirstName, true);
            MapField("FirstName / OrganizationName", sqlvoter.FirstName);
            MapField(sqlvoter.MiddleName);
            MapField(sqlvoter.LastName);
            MapField(sqlvoter.Suffix);
            MapField(sqlvoter.NickName);
            // This overload stores two fields under one keyword, here the nickname and the first
            // name, in that order.
            MapField("NickName or FirstName", sqlemailmessage.sqlvoter.NickName, sqlemailmessage.sqlvoter.FirstName);


            if (sqlvoter.sqlhousehold != null) {
                MapDivider();
                MapField("Household Salutation", sqlvoter.sqlhousehold.SalutationName);
                MapField("Household Envelope", sqlvoter.sqlhousehold.EnvelopeName);
            }

            // The primary-contact block appears only when the voter has a primary-contact
            // relation; the fields come from the related voter object.
            if (sqlvoter.sqlvoterrelationPrimaryContact != null) {
                MapDivider();
                MapField("PrimaryContact:Title", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.Title);
                MapField("PrimaryContact:FirstName", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.FirstName);
                MapField("PrimaryContact:MiddleName", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.MiddleName);
                MapField("PrimaryContact:LastName", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.LastName);
                MapField("PrimaryContact:Suffix", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.Suffix);
                MapField("PrimaryContact:NickName", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.NickName);
                MapField("PrimaryContact:NickName or FirstName", sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.NickName, sqlemailmessage.sqlvoter.sqlvoterrelationPrimaryContact.sqlvoterObject.FirstName);
            }
            MapDivider();
            MapField("VoterNumber", sqlvoter.VoterNumber);
            MapField(sqlvoter.ContactId);

            MapDivider();
            // The home-address fields are added hidden under their display names and then added
            // again, visible, under the "Home ..." keywords, so only those keywords appear in the
            // combo.
            bool flgHideAddressHome = true;
            MapField(sqlvoter.sqladdressHome.AddressId, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.Street, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.Street2, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.Street3, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.City, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.State, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.ZipCode, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.StreetCityStateZipBlock, flgHideAddressHome);
            MapField(sqlvoter.sqladdressHome.County, flgHideAddressHome);
            MapField("Home Street", sqlvoter.sqladdressHome.Street);
            MapField("Home Street2", sqlvoter.sqladdressHome.Street2);
            MapField("Home Street3", sqlvoter.sqladdressHome.Street3);
            MapField("Home City", sqlvoter.sqladdressHome.City);
            MapField("Home State", sqlvoter.sqladdressHome.State);
            MapField("Home PostalCode", sqlvoter.sqladdressHome.ZipCode);
            MapField("Home Address Block", sqlvoter.sqladdressHome.StreetCityStateZipBlock);
            MapField("Home County", sqlvoter.sqladdressHome.County);

            MapDivider();
            MapField(sqlvoter.Employer);
            MapField(sqlvoter.Occupation);


            MapDivider();
            // Phone and email fields follow the same pattern; AltEmailAddress is added only hidden
            // and gets no visible keyword.
            bool flgHideContactInformation = true;
            MapField(sqlvoter.PhoneCell, flgHideContactInformation);
            MapField(sqlvoter.PhoneHome, flgHideContactInformation);
            MapField(sqlvoter.PhoneBus, flgHideContactInformation);
            MapField(sqlvoter.EmailAddress, flgHideContactInformation);
            MapField(sqlvoter.AltEmailAddress, flgHideContactInformation);
            MapField("CellPhone", sqlvoter.PhoneCell);
            MapField("HomePhone", sqlvoter.PhoneHome);
            MapField("WorkPhone", sqlvoter.PhoneBus);
            MapField("Email", sqlvoter.EmailAddress);


            MapDivider();
            MapField(sqlvoter.ContributionLastAmount);
            MapField(sqlvoter.ContributionLastDate);
            MapField("ContributionLargest", sqlvoter.ContributionMax);
            MapField(sqlvoter.ContributionTotalDateRange);
            MapField(sqlvoter.ContributionTaxDeductibleDateRange);
            MapField(sqlvoter.MonContributionsDateRange);
            MapField(sqlvoter.ContributionTotalYTD);
            MapField(sqlvoter.ContributionCount);
            
            if (sqlemailcampaign != null)
                MapField(sqlvoter.EventContributionTotal);

            MapField("Contribution Table Within Date Range", null);
            MapField("Contribution Table Within Date Range w/EVENT", null);
            MapField("Contribution Table Within Date Range MONETARY ONLY", null);
            MapField("Contribution Table Within Date Range IN-KIND ONLY", null);
            MapField("Tax Deductible Contribution Table Within Date Range", null);
            MapField("Tax Deductible Contribution Table Within Date Range w/EVENT", null);

            MapDivider();
            MapField("PhotoLastImported", null);
            MapField("TextBlock1", null);
            MapField("TextBlock2", null);
            MapField("TextBlock3", null);
            MapField("TextBlock4", null);

            MapDivider();
            MapField(sqlvoter.User001);
            MapField(sqlvoter.User002);
            MapField(sqlvoter.User003);
            MapField(sqlvoter.User004);
            MapField(sqlvoter.User005);
            MapField(sqlvoter.User006);
            MapField(sqlvoter.User007);
            MapField(sqlvoter.User008);
            MapField(sqlvoter.User009);
            MapField(sqlvoter.User010);
            MapField(sqlvoter.User011);
            MapField(sqlvoter.User012);
            MapDivider();
            MapField(sqlvoter.UserDate1);
            MapField(sqlvoter.UserDate2);
            MapField(sqlvoter.UserDate3);
            MapDivider();
            MapField(sqlvoter.UserDecimal01);
            MapField(sqlvoter.UserDecimal02);
            MapField(sqlvoter.UserDecimal03);

            MapDivider();
            MapField(sqlvoter.BirthDate);
            MapField(sqlvoter.CreateDate);


            MapDivider();
            // One date object holding the current time backs every date keyword below, each with
            // its own format string; for example, March 5 shows as 03/05/yyyy under "MM/dd/yyyy"
            // and as yyMMdd digits under "yyMMdd".
            var descobjdate = new ExtCore_DescDateTime(context);
            descobjdate.Data = DateTime.Now;
            // MembershipDuration and MembershipType share this string object; OrganizationName and
            // OrderReceipt each get a new one.
            var descobjstring = new ExtCore_DescString(context);
            MapField("MembershipDuration", descobjstring);
            MapField("MembershipType", descobjstring);
            MapField("MembershipStartDate", descobjdate, "MM/dd/yyyy");
            MapField("MembershipEndDate", descobjdate, "MM/dd/yyyy");
            descobjstring = new ExtCore_DescString(context);
            MapField("OrganizationName", descobjstring);
            descobjstring = new ExtCore_DescString(context);
            MapField("OrderReceipt", descobjstring);


            MapDivider();
            MapField("MM/dd/yyyy", descobjdate, "MM/dd/yyyy");
            MapField("MMMM dd, yyyy", descobjdate, "MMMM dd, yyyy");
            MapField("yyMMdd", descobjdate, "yyMMdd");
            MapField("MM/dd/yyyy hh:mm:ss", descobjdate, "MM/dd/yyyy hh:mm:ss");
            MapField("MM-dd-yy", descobjdate, "MM-dd-yy");
            MapField("dd-MM-yyyy", descobjdate, "dd-MM-yyyy");
            MapField("dd/MM/yyyy", descobjdate, "dd/MM/yyyy");
            MapDivider();
            MapField("unsubscribe", null);


            // Null entries become a dashed divider line, and every other entry becomes its keyword
            // wrapped in « and ».
            for (int i = 0; i < mj.Count; i++) {
                object objItem = mj[i];
                if (objItem == null) {
                    ctlcomboMergeWords.Add("---------------------");
                } else {
                    ExtCore_Tuple tuple = (ExtCore_Tuple)mj[i];

                    // An entry is left out of the combo only when its Object6 is set and Bool6 is
                    // true, which is what the flgHide overload sets; it still stays in mj.
                    if (tuple.Object6 != null && tuple.Bool6)
                        continue;
                    ctlcomboMergeWords.Add("«" + tuple.String1 + "»");
                }
            }
            ctlcomboMergeWords.AutoSizeDropDownWidth();
        }
        
        
        /// <summary>
        /// A null entry in mj marks a divider, and the loop in LoadMergeWords depends on that.
        /// </summary>
        public void MapDivider() {
            mj.Add(null);
        }

        /// <summary>
        /// Uses the field's display name as the keyword.
        /// </summary>
        public ExtCore_Tuple MapField(ExtCore_DescObj descobj) {
            var tup = MapField(descobj.DisplayName, descobj);
            return tup;
        }
        /// <summary>
        /// The hide flag is stored in Bool6, which LoadMergeWords reads together with Object6 to
        /// decide whether to skip the entry.
        /// </summary>
        public ExtCore_Tuple MapField(ExtCore_DescObj descobj, bool flgHide) {
            var tup = MapField(descobj.DisplayName, descobj);
            tup.Bool6 = flgHide;
            return tup;
        }
        /// <summary>
        /// Each overload appends its tuple to mj in call order and returns it, so the caller can
        /// still change it; the combo keeps that order.
        /// </summary>
        public ExtCore_Tuple MapField(string strKeyword, ExtCore_DescObj descobjx) {
            var tuple = new ExtCore_Tuple(context, strKeyword, descobjx);
            mj.Add(tuple);
            return tuple;
        }
        public ExtCore_Tuple MapField(string strKeyword, ExtCore_DescObj descobjx, ExtCore_DescObj descobj2x) {
            var tuple = new ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);
            mj.Add(tuple);
            return tuple;
        }


        /// <summary>
        /// The format string goes into the tuple together with the field, which is how the date
        /// keywords above get their different formats.
        /// </summary>
        public ExtCore_Tuple MapField(string strKeyword, ExtCore_DescObj descobjx, string strFormat) {
            var tuple = new ExtCore_Tuple(context, strKeyword, descobjx, strFormat);
            mj.Add(tuple);
            return tuple;
        }
        /// <summary>
        /// Stores a reference id and a numeric id along with the field; no caller here uses this
        /// overload.
        /// </summary>
        public ExtCore_Tuple MapField(string strKeyword, string strRefID, int intQuaryID, ExtCore_DescObj descobjx) {
            var tuple = new ExtCore_Tuple(context, strKeyword, strRefID, intQuaryID, descobjx);
            mj.Add(tuple);
            return tuple;
        }



        /// <summary>
        /// Rewrites the links in the HTML through the auto-link document, saves the links it
        /// reports for the campaign in one procedure call, and returns the rewritten HTML.
        /// </summary>
        public string PrepareLinkTracking(ExtCore_SqlConn sqlconn, int intCampaignId, string strHtml) {
            // --------------------------------------------------------------------
            // NOTE:  YOU MUST BE CAREFUL NOT TO OVERWRITE THE LINKS 
            // THAT ARE STORED IN THE DATABASE!!
            // --------------------------------------------------------------------
            TrlCore_DocumentAutoLink doc;

            // A local variable with the same name as the field, so loading here leaves the table
            // kept by LaunchBefore_AddMergeLinks unchanged.
            TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;
            TrlCore_CampaignLink campaignlink;
            int i;

            StringBuilder stringbuilder = new StringBuilder(64000);
            // --------------------------------------------------------------------
            sqlemailtrackedlink = new TrlCore_SqlTable_EmailTrackedLink(context);
            // Only these four columns are selected, ordered by LinkId, on the caller's connection;
            // the document uses the same connection.
            sqlemailtrackedlink.SelectColumn(sqlemailtrackedlink.LinkId);
            sqlemailtrackedlink.SelectColumn(sqlemailtrackedlink.Description);
            sqlemailtrackedlink.SelectColumn(sqlemailtrackedlink.RedirectURL);
            sqlemailtrackedlink.SelectColumn(sqlemailtrackedlink.DateCreated);
            sqlemailtrackedlink.SetOrder(sqlemailtrackedlink.LinkId);
            sqlemailtrackedlink.SqlLoad(sqlconn);
            // --------------------------------------------------------------------
            // DOCUMENT AUTO LINK
            // --------------------------------------------------------------------
            doc = new TrlCore_DocumentAutoLink(context);
            doc.sqlemailtrackedlink = sqlemailtrackedlink;
            doc.sqlconn = sqlconn;
            // --------------------------------------------------------------------
            strHtml = doc.Process(strHtml);
            // --------------------------------------------------------------------
            // SAVE
            // --------------------------------------------------------------------
            for (i = 0; i < doc.CampaignLinks.Count; i++) {
                campaignlink = (TrlCore_CampaignLink)doc.CampaignLinks[i];

                // --------------------------------------------------------------------
                // PARSE TO SAVE CAMPAIGN LINKS 
                // --------------------------------------------------------------------
                string strChunk;
                string strDisplayText = campaignlink.DisplayText;

                // --------------------------------------------------------------------
                // CUT OUT BAD STRINGS
                // --------------------------------------------------------------------
                strDisplayText = strDisplayText.Replace("-", "[$dash$]");
                // The first dash marks where the id ends, so dashes and commas in the display text
                // are replaced with tokens before the item is built.
                strDisplayText = strDisplayText.Replace(",", "[$comma$]");
                strChunk = campaignlink.LinkId.ToString() + "-" + strDisplayText;
                // --------------------------------------------------------------------
                strChunk = ExtCore_String.Truncate(context, strChunk, 255);

                ExtCore_StringBuilder.AppendList(context, stringbuilder, strChunk);
            }
            // --------------------------------------------------------------------
            TrlCore_SqlProc_CreateCampaignLink.Call(context, sqlconn, intCampaignId, stringbuilder.ToString());
            // --------------------------------------------------------------------
            return strHtml;
        }
    }
}
