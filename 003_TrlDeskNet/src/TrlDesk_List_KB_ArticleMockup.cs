/*
 * Shows a read-only grid of knowledge base articles, opened as an MDI window through Launch. The
 * constructor links the article table and its search object to each other and makes the table the
 * base list's data source. SetSqlSelect, SetSqlOrder and SetHeading supply the query columns, the
 * sort order and the grid columns the base list uses to load and show rows. Clicking an article ID
 * or title passes the article number to OnClick_KBQuestion, which opens that article's help page
 * in a browser window.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_List_KB_ArticleMockup:TrlDesk_Panel_List {   
        //0-9GD
        private ExtDesk_HelpInfo Helpinfo;

        public ExtCore_SqlTable_KB_Article sqlkbarticle { get; set; }
        private TrlDesk_Search_KB_Article SearchKBArticle { get; set; }

        private string StrClassName = "";   //M8IGQ

        public TrlDesk_List_KB_ArticleMockup(TrlCore_Context context) : base(context) { //H70VY
            base.ShowSummary_All = true;

            base.ShowNewButton = false;
            base.ShowIncludeColumn = true;
            base.LoadDataGridAtStartup = false;
            base.AllowExport = false;
            base.AllowEdit = false;
            base.LaunchTitle = "Specific Knowledge Base Article";   //DB6VE
            base.LaunchProgressMessage = "Preparing relevant Knowledge Base article list...";    //G6KQW   

            // The table reads from the license database, and the table and the search object each
            // hold a reference to the other before the table becomes the base list's data source.
            sqlkbarticle = new ExtCore_SqlTable_KB_Article(context);
            sqlkbarticle.sqldatabase = context.global.sqldatabaseLicense;
            SearchKBArticle = new TrlDesk_Search_KB_Article(context);
            SearchKBArticle.sqlkb_article = sqlkbarticle;
            sqlkbarticle.search = SearchKBArticle;
            base.sqltable = sqlkbarticle;

            base.TreeNodeImage = ExtDesk_Icon.help16;

            // These assignments replace the title and progress message set earlier in this
            // constructor, so these are the values the base list keeps.
            base.LaunchTitle = "KB Articles";   //DB6VE
            base.LaunchProgressMessage = "Preparing KB Article...";    //G6KQW           

        } //H70VY

        public static void Launch(object sender, EventArgs eventargs) { //HQXOF
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List panel = new TrlDesk_List_KB_ArticleMockup(context);
            panel.LaunchAsMDIForm(true, null);
        } //HQXOF


        public void OnClick_KBQuestion(int intRow, int int1) {   //O1SNJ
            // The clicked row's article number is appended as the id query value, so 42 gives a
            // URL ending in id=42.
            string str1 = "https://www.kbhelp.example/kb/" + "help.aspx?id=" + int1.ToString();
            Control control1;

            ExtDesk_HelpInfo helpinfo1 = ExtDesk_HelpInfo.GetInstance(context, this);
            helpinfo1.URL = str1;

            // When the developer flag is set, the article number is written to the console before
            // the help window opens.
            if (context.global.Developer) ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">> KB ID>> " + int1.ToString());
            // The help window is launched against the top-level form that contains this panel.
            control1 = TopLevelControl;
            ExtDesk_WebBrowserPanel.LaunchHelpWindow(context, control1, helpinfo1);
        } //O1SNJ


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {  //IZAPX
            SetWindowTitle("Knowledge Base Articles");

        } //IZAPX

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) { //DTSEL


        } //DTSEL


        //SEPARATOR
        //SEPARATOR

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) { //ZOIOI

        } //ZOIOI

        public void SetClassName(String str1) { //PTEWY
            StrClassName = str1;
        } //PTEWY

        public override void SetHeading() {   //06LPV
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlkbarticle.ArticleId, "Article ID", 45, false, OnClick_KBQuestion, null);
            CreateTextBoxColumn(sqlkbarticle.sqlKBArticleCategory.sqlKBCategory.CategoryName, "Category", 145);
            // Both the ID and title links call OnClick_KBQuestion, and the title link also names
            // ArticleId, whose value becomes the number in the help URL.
            CreateLinkColumn(sqlkbarticle.Title, "KB Article Title", 420, OnClick_KBQuestion, sqlkbarticle.ArticleId);
            FreezeColumn();

            CreateTextBoxColumn_Date(sqlkbarticle.CreateDate, "Date Created");
            CreateTextBoxColumn_Date(sqlkbarticle.UpdateDate, "Date Updated");
            // N0 shows whole numbers with group separators and no decimals, so 12345 appears as
            // 12,345 under an English culture.
            CreateTextBoxColumn_Format(sqlkbarticle.ViewedCount, "Times Viewed", 65, "N0");

            ActivateSummary_Total();
        } //06LPV


        public void SetHelpInfo(ExtDesk_HelpInfo helpinfo) {  //MHU4U
            Helpinfo = helpinfo;
        } //MHU4U

        public override void SetSqlOrder() {  //2D7T4
            sqlkbarticle.SetOrder(sqlkbarticle.Title);
        } //2D7T4

        public override void SetSqlSelect() { //A4GXP
            SelectClear();
            SelectColumn(sqlkbarticle.Include);
            SelectColumn(sqlkbarticle.ArticleId);
            // Each join is requested before its columns are selected: the article-to-category join
            // first, then the category join that supplies CategoryName for the Category column.
            sqlkbarticle.Join_CategoryArticle();
            SelectColumn(sqlkbarticle.sqlKBArticleCategory.ArticleCategoryKey);
            SelectColumn(sqlkbarticle.sqlKBArticleCategory.CategoryId);
            sqlkbarticle.sqlKBArticleCategory.Join_Category();
            SelectColumn(sqlkbarticle.sqlKBArticleCategory.sqlKBCategory.CategoryName);
            SelectColumn(sqlkbarticle.Title);
            SelectColumn(sqlkbarticle.CreateDate);
            SelectColumn(sqlkbarticle.UpdateDate);
            SelectColumn(sqlkbarticle.ViewedCount);
        } //A4GXP
    }
}
