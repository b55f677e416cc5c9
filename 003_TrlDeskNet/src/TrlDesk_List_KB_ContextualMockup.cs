/*
 * Shows a modal look-up of knowledge base questions filtered to one class name, with each question
 * linking to its help article. Launch builds the panel, shows it as a modal dialog owned by the
 * calling form and frees it once the dialog closes. The constructor fixes the query's selection
 * and order. PrepareControls then filters the table on the name stored by SetClassName and loads
 * the rows, and OnClick_KBQuestion turns a clicked row's KB number into a help URL and opens it in
 * a browser window.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet {
    public class TrlDesk_List_KB_ContextualMockup:TrlDesk_Panel_List {   
        //0-9GD
        private ExtDesk_HelpInfo Helpinfo;

        private TrlCore_SqlTable_KB_ContextualMockup sqlkbquestionmockup { get; set; }
        private string StrClassName = "";   //M8IGQ

        public TrlDesk_List_KB_ContextualMockup(TrlCore_Context context) : base(context) { //H70VY
            base.ShowSummary_All = false;

            base.ShowIncludeColumn = false;
            base.LoadDataGridAtStartup = false;
            base.AllowExport = false;
            base.AllowEdit = false;

            sqlkbquestionmockup = new TrlCore_SqlTable_KB_ContextualMockup(context);
            // Loads show a progress bar and take their row limit and verification threshold from
            // the global settings.
            sqlkbquestionmockup.ShowProgressBarDuringLoad = true;
            sqlkbquestionmockup.intLoadMaxRows = context.global.LoadMaxRows;
            sqlkbquestionmockup.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
            base.sqltable = sqlkbquestionmockup;
            // Selection of all columns and the sort by sequence are fixed here, before
            // PrepareControls loads the table.
            SetSqlSelect();
            SetSqlOrder();
            base.LaunchTitle = "Specific Knowledge Base Article";   //DB6VE
            base.LaunchProgressMessage = "Preparing relevant Knowledge Base article list...";    //G6KQW           

        } //H70VY

        public static void Launch(object sender, EventArgs eventargs) { //HQXOF
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List panel = new TrlDesk_List_KB_ContextualMockup(context);
            panel.formCreator = (ExtDesk_Form)sender;
            panel.LoadDataGridAtStartup = false;
            panel.LaunchAsModalDialog(true);
            // FreeResources runs only after the modal dialog returns.
            panel.FreeResources();
        } //HQXOF


        public void OnClick_KBQuestion(int intRow, int int1) {   //O1SNJ
            // The KB number is appended as the kb query value, so 17 gives a URL ending in kb=17.
            string str1 = "https://www.kbhelp.example/kb/?action=view&kb=" + int1.ToString();
            Control control1;

            ExtDesk_HelpInfo helpinfo1 = ExtDesk_HelpInfo.GetInstance(context, this);
            // A new help info object is created when none is returned, so the URL can be set
            // before launching.
            if (helpinfo1 == null) helpinfo1 = new ExtDesk_HelpInfo(context);
            helpinfo1.URL = str1;

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">> KB ID>> " + int1.ToString());
            control1 = TopLevelControl;
            ExtDesk_WebBrowserPanel.LaunchHelpWindow(context, control1, helpinfo1);
        } //O1SNJ


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {  //IZAPX
            if (context.global.Developer) SetWindowTitle("Knowledge Base Look-up [source = " + StrClassName + "]");
            else SetWindowTitle("Knowledge Base Look-up");
            ShowNewButton = false;

            String strW;

            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " >>> KB QuestionMockUp " + StrClassName);
            // The filter compares a class-name column with StrClassName; when context.UseQ is set
            // the column name comes from the table object, otherwise a fixed column name is used.
            if (context.UseQ) {
                strW = ExtCore_SqlTable.StringFromRelation(context, sqlkbquestionmockup.ClassName, "=", StrClassName);
            } else {
                strW = ExtCore_SqlTable.StringFromRelation(context, "CL049686", "=", StrClassName);
            }
            // The table is cleared and reloaded with the new filter each time the controls are
            // prepared, and the where parameter list is reset to null afterwards.
            sqlkbquestionmockup.Clear();
            sqlkbquestionmockup.strWhere = strW;
            sqlkbquestionmockup.SqlLoad(null, true);
            sqlkbquestionmockup.sqlparmlistWhere =  null;
        } //IZAPX

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) { //DTSEL


        } //DTSEL


        //SEPARATOR
        //SEPARATOR

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) { //ZOIOI

        } //ZOIOI

        /// <summary>
        /// Call this before PrepareControls runs so that the filter and the developer title use
        /// this name.
        /// </summary>
        public void SetClassName(String str1) { //PTEWY
            StrClassName = str1;
        } //PTEWY

        public override void SetHeading() {   //06LPV
            DeleteAllColumns();
            // Only the question column gets a nonzero width; it calls OnClick_KBQuestion with the
            // row's KBId, and the class, sequence and KB number columns follow with width 0.
            CreateLinkColumn(sqlkbquestionmockup.Question, "Do you want to know how to...", 450, OnClick_KBQuestion, sqlkbquestionmockup.KBId);
            FreezeColumn();
            CreateTextBoxColumn(sqlkbquestionmockup.ClassName, "Class", 0);
            CreateTextBoxColumn(sqlkbquestionmockup.SequenceId, "SeqID", 0);
            CreateTextBoxColumn(sqlkbquestionmockup.KBId, "KBID", 0);
        } //06LPV


        public void SetHelpInfo(ExtDesk_HelpInfo helpinfo) {  //MHU4U
            Helpinfo = helpinfo;
        } //MHU4U

        public override void SetSqlOrder() {  //2D7T4
            sqlkbquestionmockup.SetOrder(sqlkbquestionmockup.SequenceId);
        } //2D7T4

        public override void SetSqlSelect() { //A4GXP
            SelectClear();

            SelectAll();
        } //A4GXP
    }
}
