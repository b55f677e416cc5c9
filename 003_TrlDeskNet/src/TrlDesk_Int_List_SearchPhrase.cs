using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
// Enable definition 'AFFECTS_OPTIONS' on this page to enable code unique to Options
#if AFFECTS_OPTIONS
#endif
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Int_List_SearchPhrase : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_SearchPhrase sqlsearchphrase { get; set; }

        public TrlDesk_Int_List_SearchPhrase(TrlCore_Context context) : base(context)
        {
            sqlsearchphrase = new TrlCore_SqlTable_SearchPhrase(context);
            sqlsearchphrase.JoinSearchTables();
            sqlsearchphrase.DebugOpt = false;
            ShowNewButton = true;
            EnableMenuFile = true;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = true;
            ShowSummary_All = true;
            AllowEdit = true;
            sqltable = sqlsearchphrase;
            TreeNodeImage = ExtDesk_Icon.web_search16;
        } //TrlDesk_Int_List_SearchPhrase

        public override void ActionOpenNew()
        {
            TrlDesk_Int_Card_SearchPhrase card = new TrlDesk_Int_Card_SearchPhrase(context, this);

            card.RecordID = 0;
            card.LaunchAsModalDialog();
            card.FreeResources();
        } //ActionOpenNew

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_Int_List_SearchPhrase panel = new TrlDesk_Int_List_SearchPhrase(context);

            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true, null);
        } //Launch

        public void OnClick_CreateSearchRankRecords(object sender, EventArgs evArgs)
        {
            TrlDesk_Compact_CreateSearchRankRecords panel = new TrlDesk_Compact_CreateSearchRankRecords(context, this);

            panel.LaunchAsModalDialog();
            panel.FreeResources();
        } //OnClick_CreateSearchRankRecords

        public void PrepareContextMenu(ExtDesk_ContextMenuStrip contextmenustrip, DataGridViewCell datagridviewcell)
		{

		} //PrepareContextMenu

        // Protected Methods (1) 

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Search Phrases";
        } //PrepareControls

        public override void PrepareGrid()
        {

        } //PrepareGrid

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {

        } //PrepareMenu_Edit

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            if (context.global.UserId == 5)
                menufile.Add("Create search rank records...", OnClick_CreateSearchRankRecords);
        } //PrepareMenu_File

        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        {

        } //PrepareToolStrip_User

        public override void SetHeading()
        {
            sqlsearchphrase.formOwner = formContainer;

            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlsearchphrase.SearchPhraseId, "Search Phrase ID", 50);
            CreateTextBoxColumn(sqlsearchphrase.SearchPhrase, "Search Phrase", 500);
            CreateCheckBoxColumn(sqlsearchphrase.Type_NonProfit, "Non- Profit", 60);
            CreateCheckBoxColumn(sqlsearchphrase.Type_Political, "Political", 60);
            CreateCheckBoxColumn(sqlsearchphrase.MonitorSearchRank, "Monitor Search Rank", 60);
        } //SetHeading

        public override void SetSqlOrder()
        {
            sqlsearchphrase.SetOrder(sqlsearchphrase.SearchPhrase);
        } //SetSqlOrder

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlsearchphrase.Include);
            SelectColumn(sqlsearchphrase.SearchPhraseId);
            SelectColumn(sqlsearchphrase.SearchPhrase);
            SelectColumn(sqlsearchphrase.MonitorSearchRank);
            SelectColumn(sqlsearchphrase.Type_NonProfit);
            SelectColumn(sqlsearchphrase.Type_Political);
        } //SetSqlSelect
    } //class TrlDesk_Int_List_SearchPhrase
} //TrlDeskNet
