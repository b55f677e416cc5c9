using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace TrlDeskNet
{
    /**
     * <summary>
     * Provides voter relationship list form.
     * </summary>
     */
    public class TrlDesk_List_VoterRelation : TrlDesk_Panel_List
    {
        private TrlDesk_Search_VoterRelation Searchvoterrelation { get; set; }
        private TrlCore_SqlTable_VoterRelation sqlvoterrelation { get; set; }
        public TrlDesk_List_VoterRelation(TrlCore_Context context)
            : base(context)
        {
            ShowSummary_Total = true;
            ShowIncludeColumn = true;
            ShowNewButton = false;
            AllowExport = context.global.AllowExport;
            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
            sqlvoterrelation.JoinSearchTables();
            sqlvoterrelation.sqlvoterObject.DisplayName = context.global.VoterTitle + " 1";
            sqlvoterrelation.sqlvoterSubject.DisplayName = context.global.VoterTitle + " 2";
            if (context.global.AllowUpdate_Voter) AllowEdit = true;
            LoadDataGridAtStartup = false;
            sqlvoterrelation.ShowProgressBarDuringLoad = true;
            sqlvoterrelation.intLoadMaxRows = context.global.LoadMaxRows;
            sqlvoterrelation.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
            sqltable = sqlvoterrelation;
            TreeNodeImage = ExtDesk_Icon.home_purple16;
            LaunchTitle = context.global.VoterTitle + " Relationship List";
            LaunchProgressMessage = "Preparing relationship list...";
        }
        /// <summary>
        /// Launch voter relationship list program.
        /// </summary>
        /// <param name="sender"><see cref="ExtDeskNet.ExtDesk_Form">.</see></param>
        /// <param name="eventargs"><see cref="System.EventArgs">.</see></param>
        /// <see cref="Ext.Trl.TrlCore">.<see cref="Ext.Trl.TrlCore.TrlCore_Context">.</see>
        /// <see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Search.TrlDesk_Search_Global">.
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore.TrlCore_Context)ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender);
            TrlDesk_List_VoterRelation gos = new TrlDesk_List_VoterRelation(context);
            gos.formCreator = (ExtDesk_Form)sender;
            gos.LaunchAsMDIForm(true, null);
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle(context.global.VoterTitle + " Relationships");
        }
        /// <summary>
        /// Prepare menu edit options.
        /// </summary>
        /// <param name="menuedit">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menueditinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        /// <summary>
        /// Prepare menu file options.
        /// </summary>
        /// <param name="menufile">Toolstrip drop down.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global">.<see cref="Ext.Trl.TrlDesk.TrlDeskProgram.TrlDesk_Menu.TrlDesk_Menu_Global.TrlDesk_Menu_Global_ProgramModes">ExtDesk_ToolStripDropDownButton.</see></param>
        /// <param name="menufileinternalsi">Not used.<see cref="System.Windows.Forms.ToolStripMenuItem">.</see></param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        /// <summary>
        /// Prepare heading for data grid.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlvoterrelation.VoterRelationKey, context.global.VoterTitle + " Relationship ID", 50);
            CreateLinkColumn(sqlvoterrelation.sqlvoterObject.ContactId, "Left Side " + context.global.VoterTitle + "ID", 3);
            CreateLinkColumn(sqlvoterrelation.sqlvoterObject.LastName, "Left Side Last Name", 80);
            CreateLinkColumn(sqlvoterrelation.sqlvoterObject.FirstName, "Left Side First Name", 80);
            CreateLinkColumn(sqlvoterrelation.sqlvoterObject.MiddleName, "MI", 25);
            CreateTextBoxColumn_Format0(sqlvoterrelation.RelationKey, "Relation Key", 3);
            CreateTextBoxColumn(sqlvoterrelation.sqlrelation.Description, "Description", 160);
            CreateTextBoxColumn_Date(sqlvoterrelation.DateStarted, "Start Date");
            CreateTextBoxColumn_Date(sqlvoterrelation.DateEnded, "End Date");
            if (context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
            {
                CreateTextBoxColumn_Format2(sqlvoterrelation.Hours, "Hours", 60);
                ActivateSummary_Total();
                CreateTextBoxColumn_Format2(sqlvoterrelation.Units, "Units", 60);
                ActivateSummary_Total();
            }
            CreateTextBoxColumn_Format0(sqlvoterrelation.ReciprocalVoterRelationKey, "Reciprocal Relation Key", 3);
            CreateLinkColumn(sqlvoterrelation.sqlvoterSubject.ContactId, "Right Side " + context.global.VoterTitle + "ID", 3);
            CreateLinkColumn(sqlvoterrelation.sqlvoterSubject.LastName, "Right Side Last Name", 80);
            CreateLinkColumn(sqlvoterrelation.sqlvoterSubject.FirstName, "Right Side First Name", 80);
            CreateLinkColumn(sqlvoterrelation.sqlvoterSubject.MiddleName, "MI", 25);
            CreateTextBoxColumn(sqlvoterrelation.Note, "Note", 200);
        }
        /// <summary>
        /// Set the SQL statement for the SELECT clause.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlvoterrelation.Include);
            SelectColumn(sqlvoterrelation.VoterRelationKey);
            SelectColumn(sqlvoterrelation.ObjectVoterKey);
            SelectColumn(sqlvoterrelation.DateStarted);
            SelectColumn(sqlvoterrelation.DateEnded);
            SelectColumn(sqlvoterrelation.Note);
            if (context.global.sqlmaster.SupportTrackingHoursThruRelation.Data)
            {
                SelectColumn(sqlvoterrelation.Hours);
                SelectColumn(sqlvoterrelation.Units);
            }
            SelectColumn(sqlvoterrelation.sqlvoterObject.ContactId);
            SelectColumn(sqlvoterrelation.sqlvoterObject.LastName);
            SelectColumn(sqlvoterrelation.sqlvoterObject.FirstName);
            SelectColumn(sqlvoterrelation.sqlvoterObject.MiddleName);
            SelectColumn(sqlvoterrelation.SubjectVoterKey);
            SelectColumn(sqlvoterrelation.sqlvoterSubject.ContactId);
            SelectColumn(sqlvoterrelation.sqlvoterSubject.LastName);
            SelectColumn(sqlvoterrelation.sqlvoterSubject.FirstName);
            SelectColumn(sqlvoterrelation.sqlvoterSubject.MiddleName);
            SelectColumn(sqlvoterrelation.RelationKey);
            SelectColumn(sqlvoterrelation.sqlrelation.Description);
            SelectColumn(sqlvoterrelation.sqlrelation.FullDescription);
            SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
        }
        /// <summary>
        /// Set the SQL statement for the WHERE clause.
        /// </summary>
        public override void SetSqlWhere()
        {
            string strSql, str;
            TrlCore.TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;
            if (DisableSearch)
            {
                return;
            }
            strSql = GetSql();
            if (sqluser.ApplyUserFilter.Data)
            {
                str = TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlvoterrelation.SubjectVoterKey.SqlColName);
                str = str.Replace("TB008485", "TB050458");
                strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, str);
                str = TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlvoterrelation.ObjectVoterKey.SqlColName);
                str = str.Replace("TB008485", "TB050459");
                strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, str);
            }
            sqlvoterrelation.strWhere = strSql;
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWhere  " + strSql, ExtCore_Debug.GetSourceLoc());
        }
    }
}
