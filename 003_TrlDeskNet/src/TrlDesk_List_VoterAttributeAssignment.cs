/*
 * Shows attribute assignment rows joined to attribute names and voter name and address data in a
 * list panel. The constructor sets up the joined table and load limits and sets the same object as
 * the panel's sqltable. SetHeading and SetSqlSelect name the same columns, and SetSqlWhere
 * combines the search text with the user filter. Launch opens the list as an MDI form.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_VoterAttributeAssignment : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment { get; set; }

        /// <summary>
        /// LoadDataGridAtStartup is false, so the grid stays empty until a load is triggered. The
        /// row limits and the verify threshold come from the global settings.
        /// </summary>
        public TrlDesk_List_VoterAttributeAssignment(TrlCore_Context context) : base(context)
        {
            LoadDataGridAtStartup = false;
            ShowNewButton = true;
            AllowExport = context.global.AllowExport;
            ShowSummary_All = true;

            sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            // The two joins come before SetHeading and SetSqlSelect, which read columns through
            // sqlattribute and sqlvoter.
            sqlvoterattributeassignment.Join_Attribute();
            sqlvoterattributeassignment.Join_Voter();
            sqlvoterattributeassignment.ShowProgressBarDuringLoad = true;
            sqlvoterattributeassignment.intLoadMaxRows = context.global.LoadMaxRows;
            sqlvoterattributeassignment.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
            sqltable = sqlvoterattributeassignment;

            TreeNodeImage = ExtDesk_Icon.contact16a;
            LaunchTitle = "Attribute Assignments";
            LaunchProgressMessage = "Preparing Attributes Assignments list...";
        } //method

        public override void ActionOpenNew()
        {
        }

        public override void CreateAdditionalControlButtons()
        {
        }

        /// <summary>
        /// Hides the base Launch. The sender is cast to ExtDesk_Form, so it must be a form for
        /// formCreator to be set.
        /// </summary>
        public static new void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            ExtDesk_Panel panel = (TrlDesk_Panel_List)new TrlDesk_List_VoterAttributeAssignment(context);

            panel.formCreator = (ExtDesk_Form)sender;

            panel.LaunchAsMDIForm(true, null);
        } // method

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.SetWindowTitle("Attribute Assignments");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        // dataview=presentation in view
        public override void SetDataView()
        {            
        }

        /// <summary>
        /// Each column here has a matching SelectColumn in SetSqlSelect, so adding a displayed
        /// column needs an entry in both methods. The leading include column pairs with Include,
        /// which is selected first.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateTextBoxColumn(sqlvoterattributeassignment.ContactAttributeAssignId, "ID", 50);
            CreateTextBoxColumn(sqlvoterattributeassignment.AttributeId, "Attribute ID", 75);
            CreateLinkColumn(sqlvoterattributeassignment.ContactId, context.global.VoterTitle + " ID", 50);
            CreateLinkColumn(sqlvoterattributeassignment.sqlattribute.AttributeName, "AttributeName", 200);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.LastName, "Last Name", 160);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.FirstName, "First Name", 260);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.Street, "Street", 196);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.Street2, "Street 2", 100);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.City, "City", 114);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.State, "State", 43);
            CreateTextBoxColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.ZipCode, "Zip", 68);            
            CreateTextBoxColumn(sqlvoterattributeassignment.DateTimeSet, "Date Set", 100);            
            CreateTextBoxColumn(sqlvoterattributeassignment.Note, "Attribute Note", 300);
        } //method

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlvoterattributeassignment.Include);

            SelectColumn(sqlvoterattributeassignment.ContactAttributeAssignId);
            SelectColumn(sqlvoterattributeassignment.AttributeId);
            SelectColumn(sqlvoterattributeassignment.DateTimeSet);
            SelectColumn(sqlvoterattributeassignment.Note);

            SelectColumn(sqlvoterattributeassignment.ContactId);
            SelectColumn(sqlvoterattributeassignment.sqlattribute.AttributeName);

            SelectColumn(sqlvoterattributeassignment.sqlvoter.LastName);
            SelectColumn(sqlvoterattributeassignment.sqlvoter.FirstName);

            SelectColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.Street);
            SelectColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.Street2);
            SelectColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.City);
            SelectColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.State);
            SelectColumn(sqlvoterattributeassignment.sqlvoter.sqladdressDefaultDisplay.ZipCode);            
        } //method

        /// <summary>
        /// With search disabled the method returns without assigning strWhere, so whatever clause
        /// the table already holds is kept, unlike the voter list, which resets its clause to the
        /// DeleteDate condition.
        /// </summary>
        public override void SetSqlWhere()
        {
            string sql, w2;
            TrlCore_SqlTable_User su = context.global.sqluserLogon;

            if (DisableSearch)
                return;

            sql = GetSql();

            if (su.ApplyUserFilter.Data)
            {
                w2 = TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlvoterattributeassignment.ContactId.SqlColName);
                // The shared user filter names the voter table TB008485. This plain text
                // replacement turns every occurrence into TB050458, so the filter refers to the
                // assignment table instead.
                w2 = w2.Replace("TB008485", "TB050458");
                sql = ExtCore_SqlTable.StringFromAnd(context, sql, w2);
            }

            sqlvoterattributeassignment.strWhere = sql;
        } //method
    } // class
} // namespace
