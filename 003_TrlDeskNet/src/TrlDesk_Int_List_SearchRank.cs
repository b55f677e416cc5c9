using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
// Enable definition 'AFFECTS_OPTIONS' on this page to enable code unique to Options
#if AFFECTS_OPTIONS
#endif
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Int_List_SearchRank : TrlDesk_Panel_List
	{
		private TrlCore_SqlTable_SearchRank sqlsearchrank { get; set; }
	    private Int32 Format;
	    public TrlDesk_Search_SearchRank SearchSearchRank;

        public TrlDesk_Int_List_SearchRank(TrlCore_Context context) : base(context)
        {
            if (context.global.UserId == 5)
                AllowEdit = true;
            LoadDataGridAtStartup = false;
            AllowExport = context.global.AllowExport;
            sqlsearchrank = new TrlCore_SqlTable_SearchRank(context);
            sqlsearchrank.Join_SearchPhrase();
            SearchSearchRank = (TrlDesk_Search_SearchRank)sqlsearchrank.GetSearch();
            sqlsearchrank.search = SearchSearchRank;
            sqltable = sqlsearchrank;
            TreeNodeImage = ExtDesk_Icon.web_search16;
        } //TrlDesk_Int_List_SearchRank

        public override void ActionOpenNew()
        {
            ExtCore.ExtCore_Util.DisplayInformation(context, "Search ranking records are created en masse by a function within the Search-Phrase list.  See the 'Create search rank records' item in the File menu.");
        } //ActionOpenNew

        public override void ActionRefresh()
        {
            StandardRefresh();
        } //ActionRefresh

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List panel = new TrlDesk_Int_List_SearchRank(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true, null);
        } //Launch

        public static void Launch_NonProfit_Bing(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Int_List_SearchRank panel = new TrlDesk_Int_List_SearchRank(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.Format = 48601;
            panel.Prepare();
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlNonProfit.Checked = true;
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlPolitical.Checked = false;

            panel.LaunchAsMDIForm(null);
            panel.ActionRefresh();
            panel.SetWindowTitle("Search Rankings, Non-Profit, Bing");
        } //Launch_NonProfit_Bing

        public static void Launch_NonProfit_Google(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Int_List_SearchRank panel = new TrlDesk_Int_List_SearchRank(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.Format = 48602;
            panel.Prepare();
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlNonProfit.Checked = true;
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlPolitical.Checked = false;

            panel.LaunchAsMDIForm(null);
            panel.ActionRefresh();
            panel.SetWindowTitle("Search Rankings, Non-Profit, Google");
        } //Launch_NonProfit_Google

        public static void Launch_Political_Bing(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Int_List_SearchRank panel = new TrlDesk_Int_List_SearchRank(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.Format = 48599;
            panel.Prepare();
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlNonProfit.Checked = false;
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlPolitical.Checked = true;

            panel.LaunchAsMDIForm(null);
            panel.ActionRefresh();
            panel.SetWindowTitle("Search Rankings, Political, Bing");
        } //Launch_Political_Bing

        public static void Launch_Political_Google(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Int_List_SearchRank panel = new TrlDesk_Int_List_SearchRank(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.Format = 48600;
            panel.Prepare();
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlNonProfit.Checked = false;
            panel.SearchSearchRank.Searchunitsearchphrasegeneral.ctlPolitical.Checked = true;

            panel.LaunchAsMDIForm(null);
            panel.ActionRefresh();
            panel.SetWindowTitle("Search Rankings, Political, Google");
        } //Launch_Political_Google

        // Protected Methods (1) 

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Search Rank List";
        } //PrepareControls

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

        } //PrepareMenu_Edit

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {

        } //PrepareMenu_File

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateTextBoxColumn(sqlsearchrank.SearchRankId, "Search Rank ID", 60);
            CreateTextBoxColumn(sqlsearchrank.sqlsearchphrase.SearchPhraseId, "Search Phrase ID", 0);
            CreateTextBoxColumn(sqlsearchrank.sqlsearchphrase.SearchPhrase, "Search Phrase", 250);
            CreateTextBoxColumn_Date(sqlsearchrank.RankDate, "Date");
            // Bing
            switch (this.Format)
            {
                case 48599:
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Aristotle, "[Bing] Aristotle", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_CompleteCampaigns, "[Bing] Complete Campaigns", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Crimson, "[Bing] Crimson", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_ElectionMall, "[Bing] Election Mall", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_NGP, "[Bing] NGP", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_TB, "[Bing] Trail Blazer", 60);
                    break;
                case 48600:
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Aristotle, "[Google] Aristotle", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_CompleteCampaigns, "[Google] Complete Campaigns", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Crimson, "[Google] Crimson", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_ElectionMall, "[Google] Election Mall", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_NGP, "[Google] NGP", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_TB, "[Google] Trail Blazer", 60);
                    break;
                case 48601:
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Blackbaud, "[Bing] Black- baud", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_DonorPerfect, "[Bing] Donor Perfect", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_ETapestry, "[Bing] E-Tapestry", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_TB, "[Bing] Trail Blazer", 60);
                    break;
                case 48602:
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Blackbaud, "[Google] Black- baud", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_DonorPerfect, "[Google] Donor Perfect", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_ETapestry, "[Google] E-tapestry", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_TB, "[Google] Trail Blazer", 60);
                    break;
                default:
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Aristotle, "[Bing] Aristotle", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Blackbaud, "[Bing] Black- baud", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_CompleteCampaigns, "[Bing] Complete Campaigns", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_Crimson, "[Bing] Crimson", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_DonorPerfect, "[Bing] Donor Perfect", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_ElectionMall, "[Bing] Election Mall", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_ETapestry, "[Bing] E-Tapestry", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_NGP, "[Bing] NGP", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Bing_TB, "[Bing] Trail Blazer", 60);
                    // Google
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Aristotle, "[Google] Aristotle", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Blackbaud, "[Google] Black- baud", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_CompleteCampaigns, "[Google] Complete Campaigns", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_Crimson, "[Google] Crimson", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_DonorPerfect, "[Google] Donor Perfect", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_ElectionMall, "[Google] Election Mall", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_ETapestry, "[Google] E-tapestry", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_NGP, "[Google] NGP", 60);
                    CreateTextBoxColumn_Format0(sqlsearchrank.Google_TB, "[Google] Trail Blazer", 60);
                    break;
            }
        } //SetHeading

        public override void SetSqlOrder()
        {
            sqlsearchrank.SetOrder(sqlsearchrank.RankDate);

        } //SetSqlOrder

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlsearchrank.Include);
            SelectColumn(sqlsearchrank.sqlsearchphrase.SearchPhraseId);
            SelectColumn(sqlsearchrank.sqlsearchphrase.SearchPhrase);
            SelectColumn(sqlsearchrank.SearchRankId);
            SelectColumn(sqlsearchrank.Bing_Aristotle);
            SelectColumn(sqlsearchrank.Bing_ElectionMall);
            SelectColumn(sqlsearchrank.Bing_NGP);
            SelectColumn(sqlsearchrank.Bing_Blackbaud);
            SelectColumn(sqlsearchrank.Bing_CompleteCampaigns);
            SelectColumn(sqlsearchrank.Bing_Crimson);
            SelectColumn(sqlsearchrank.Bing_DonorPerfect);
            SelectColumn(sqlsearchrank.Bing_ETapestry);
            SelectColumn(sqlsearchrank.Bing_TB);
            SelectColumn(sqlsearchrank.Google_Aristotle);
            SelectColumn(sqlsearchrank.Google_ElectionMall);
            SelectColumn(sqlsearchrank.Google_NGP);
            SelectColumn(sqlsearchrank.Google_Blackbaud);
            SelectColumn(sqlsearchrank.Google_CompleteCampaigns);
            SelectColumn(sqlsearchrank.Google_Crimson);
            SelectColumn(sqlsearchrank.Google_DonorPerfect);
            SelectColumn(sqlsearchrank.Google_ETapestry);
            SelectColumn(sqlsearchrank.Google_TB);
            SelectColumn(sqlsearchrank.RankDate);
        } //SetSqlSelect
    } //class TrlDesk_Int_List_SearchRank
} //TrlDeskNet
