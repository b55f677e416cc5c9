/*
 * Builds the time log search panel and turns its settings into a SQL WHERE fragment for the time
 * log table. Prepare must run first: it lays out up to three columns, creating the event drop-down
 * only when time log events are supported and the project, category, task and database controls
 * only when the database reports IsLicense. GetSql reads those controls, guards the optional ones
 * with the same two flags, and adds one condition for each filter that yields text. The
 * checked-list drop-downs get their compact lists from the OnGetCompactCheckedList callbacks that
 * Prepare registers. The OnItemCheck_Project methods keep the project category panel's visible
 * items and full list in step with the projects being checked.
 */
namespace TrlDeskNet
{
    using System;
    using Microsoft.VisualBasic;
    using System.Windows.Forms;
    using System.Data;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    /// <summary>
    /// Provides functionality for searching and filtering time log records by user, date,
    /// project, category, event, type, task and comment.
    /// </summary>
    public class TrlDesk_SearchUnit_TimeLog_General : TrlDesk_SearchUnit
    {
        //=============================================================
        // Controls
        //=============================================================
        public ExtDesk_CheckBox ctlMyself;                 
        public ExtDesk_CheckBox ctlOpenRecordsOnly;        
        public ExtDesk_CheckedListDropDown ctlEvent;       
        public ExtDesk_CheckedListDropDown ctlProject;     
        public ExtDesk_CheckedListDropDown ctlProjectCategory; 
        public ExtDesk_CheckedListDropDown ctlType;        
        public ExtDesk_CheckedListPanel ctlVoter;          
        public ExtDesk_CheckedListPanel ctlProjectxxx;     
        public ExtDesk_CheckedListPanel ctlProjectCategoryxxx; 
        public ExtDesk_CheckedListPanel ctlTypexxx;        
        public ExtDesk_DateRangeSelector ctlDateRange;     
        public ExtDesk_TextBox ctlComment;                 
        public ExtDesk_TextBox ctlTask;                    
        public ExtDesk_ComboBox ctlDatabase;
                           

        //=============================================================
        // SqlTable
        //============================================================= 
        public TrlCore_SqlTable_TimeLog sqltimelog;     
										
        //=============================================================
        // ExtDesk_SearchUnit_TimeLog_General
        //=============================================================
		public TrlDesk_SearchUnit_TimeLog_General
                (TrlCore_Context context, TrlCore_SqlTable_TimeLog sqltimelogParameter)
				    : base(context)
		{
            sqltimelog = new TrlCore_SqlTable_TimeLog(context);
            // Holds the table passed in; GetSql reads its column names from it and sets its
            // UsedInSQLWhere flag.
            sqltimelog = sqltimelogParameter;

            SearchPanelTypeId = (int)SearchUnitClass.TimeLog_General;
            DeferPrepare = false;
            
            // The licensed layout adds a third column (project, category, task, database) in
            // Prepare, which needs the wider panel.
            if (sqltimelog.sqldatabase.IsLicense)
                SetWidth(1372);
            else
                SetWidth(724);
		} // ExtDesk_SearchUnit_TimeLog_General
        
        //=============================================================
        // Clear
        //=============================================================
        public override void Clear()
        {
            // Adds nothing to the base reset.
            base.Clear();

        } // Clear

        //=============================================================
        // CreateNewInstance
        //=============================================================
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit result;
            // The copy is handed the same sqltimelog, so both panels build conditions against, and
            // set flags on, one table object.
            result = new TrlDesk_SearchUnit_TimeLog_General(context, sqltimelog);
            return result;

        } // CreateNewInstance

        //=============================================================
        // GetSql
        //=============================================================
        public override string GetSql()
        {
            // Starts empty and grows through StringFromAnd, one condition per filter that produced
            // text, so an untouched panel contributes nothing here.
            string result = "";
            string s;
            
			// ctlEvent is only created under this same flag in Prepare, so the guard must match it
			// or ctlEvent would be null here.
			if (context.global.SupportTimeLogEvents)
			{
				s =
					ctlEvent.GetSql(sqltimelog.EventId.SqlColName);
				if (s != "")
				{
					result =
						ExtCore_SqlTable.StringFromAnd(context, result, s);
				}
			} // if

			// ctlProject and ctlProjectCategory exist only on licensed databases, so this test
			// must mirror the one in Prepare.
			if (sqltimelog.sqldatabase.IsLicense)
			{
                s =
                    ctlProject.GetSql(sqltimelog.ProjectId.SqlColName);
                if (s != "")
                {
                    result =
                        ExtCore_SqlTable.StringFromAnd(context, result, s);
                }

                s =
                    ctlProjectCategory.GetSql(sqltimelog.ProjectCategoryId.SqlColName);
                if (s != "")
                {
                    result =
                        ExtCore_SqlTable.StringFromAnd(context, result, s);
                }
			} // if

            // ctlType is always created, so it needs no guard.
            s =
                ctlType.GetSql(sqltimelog.TimeTypeId.SqlColName);
            if (s != "")
            {
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            }

            // The "Currently clocked in" filter pairs a TimeTypeId match against the fixed id
            // 49549 with a null-based condition on EndTime built by StringFromNullAnd, and adds
            // the pair as one unit.
            if (ctlOpenRecordsOnly.Checked)
            {
                string e;
                e =
                    ExtCore_SqlTable.StringFromRelation
                        (context, sqltimelog.TimeTypeId, "=", 49549);
                e =
                    ExtCore_SqlTable.StringFromNullAnd(context, e, sqltimelog.EndTime);

                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, e);
            } // if

            // Prepare checks this box by default and disables it for users without
            // AllowRead_TimeLog, so such users cannot clear the restriction to their own VoterId
            // from the panel.
            if (ctlMyself.Checked)
            {
                result =
                    ExtCore_SqlTable.StringFromRelationAnd
                        (context, result, sqltimelog.VoterId, "=", context.global.LogonUserIdFromVoterTable);
            } // if

            // The date range selector is given the column object rather than its SqlColName and
            // returns an empty string when no range applies.
            s =
                ctlDateRange.GetSql(sqltimelog.Date);
            if (s != "")
            {
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            } // if

			if (sqltimelog.sqldatabase.IsLicense)
			{
				// Index 0 is the "<ignore>" entry added by LoadDatabaseNames; any other choice
				// filters ClientVoterId by the item's id, which is the ContactId loaded there.
				if (ctlDatabase.SelectedIndex != 0)
				{
					int idLogonUserOrganization = ctlDatabase.GetId();
					result =
                        ExtCore_SqlTable.StringFromRelationAnd(context, result, sqltimelog.ClientVoterId, "=", idLogonUserOrganization);
				} // if
			} // if

			if (sqltimelog.sqldatabase.IsLicense)
			{
				if (ctlTask.Text != "")
				{
					// Substring match on the task description: typing "audit" gives the pattern
					// "%audit%".
					s =
                        ExtCore_SqlTable.StringFromRelation
							(context, sqltimelog.sqltask.Description, " LIKE ", "%" + ctlTask.Text + "%");
					result =
                        ExtCore_SqlTable.StringFromAnd(context, result, s);
				} // if
			} // if

			// Unlike the task filter, the comment filter applies whether or not the database is
			// licensed.
			if (ctlComment.Text != "")
			{
				s =
                    ExtCore_SqlTable.StringFromRelation
						(context, sqltimelog.Comment, " LIKE ", "%" + ctlComment.Text + "%");
				result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
			} // if

            // GetSql_Common gets the final say on the assembled condition.
            result = GetSql_Common(result);

            // The flag is raised only when some condition exists, so an empty search leaves the
            // table's state unchanged.
            if (result != "")
            {
                sqltimelog.UsedInSQLWhere = true;
            }

            return result;
            
        } // GetSql

        //=============================================================
        // LoadDatabaseNames
        //=============================================================
        public void LoadDatabaseNames()
        {
            // Fills ctlDatabase, so it must run after Prepare has created that combo box; it adds
            // items without clearing old ones first.
            TrlCore_SqlTable_Voter sqlvoter;

            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.Join_Organization();
            sqlvoter.sqlorg.Join_MetaDatabase();
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseId);
            sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);
            // Rows whose meta-database StatusId equals 47102 are excluded, and the rest are
            // ordered by database name.
            sqlvoter.AltWhere
                (sqlvoter.sqlorg.sqlmetadatabase.StatusId, "<>", 47102);
            sqlvoter.SetOrder(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);
            sqlvoter.SqlLoad();

            // BeginUpdate and EndUpdate sit in try/finally so the combo box resumes updating even
            // if adding an item throws.
            ctlDatabase.BeginUpdate();
            try
            {
                // The "<ignore>" entry must stay at index 0 with id 0 because GetSql treats index
                // 0 as "no database filter".
                ctlDatabase.Add("<ignore>", 0);
                for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
                {
                    sqlvoter.GetData(i);
                    // Shows the database name but stores the voter's ContactId, the value GetSql
                    // later compares with ClientVoterId.
                    ctlDatabase.Add
                        (sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text, sqlvoter.ContactId.Data);
                } 
           } 
            finally
            {
                ctlDatabase.EndUpdate();
            }
            // Starts on "<ignore>", so a fresh panel does not filter by database.
            ctlDatabase.SelectedIndex = 0;
        } // LoadDatabaseNames

        //=============================================================
        // OnGetCompactCheckedList_Event
        //=============================================================
        public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
        {
            ExtDesk_Compact_CheckedList result;
            // Called through the delegate registered in Prepare; each call builds a new compact
            // list bound to this panel, as do the three similar callbacks below.
            result = new TrlDesk_Compact_CheckedList_Event(context, this);
            return result;
        } // OnGetCompactCheckedList_Event

        //=============================================================
        // OnGetCompactCheckedList_Project
        //=============================================================
        public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Project()
        {
            ExtDesk_Compact_CheckedList result;
            result = new TrlDesk_Compact_CheckedList_Project(context, this);
            return result;
        } // OnGetCompactCheckedList_Project

        //=============================================================
        // OnGetCompactCheckedList_ProjectCategory
        //=============================================================
        public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_ProjectCategory()
        {
            ExtDesk_Compact_CheckedList result;
            result = new TrlDesk_Compact_CheckedList_ProjectCategory(context, this);
            return result;
        } // OnGetCompactCheckedList_ProjectCategory

        //=============================================================
        // OnGetCompactCheckedList_TimeType
        //=============================================================
        public ExtDesk_Compact_CheckedList OnGetCompactCheckedList_TimeType()
        {
            ExtDesk_Compact_CheckedList result;
            result = new TrlDesk_Compact_CheckedList_TimeType(context, this);
            return result;
        } // OnGetCompactCheckedList_TimeType

        //=============================================================
        // OnItemCheck_Project
        // Occurs when a check box is clicked for a item in
        // Project CheckedListPanel. ProjectCategories with the ProjectId equal
        // to the particular item are removed from the ProjectCategory CheckedListPanel
        // when unchecked, and inserted again when checked.
        //=============================================================
        public void OnItemCheck_Project(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            ExtDesk_ListBoxItem extenditemProject;
            // The ItemCheck event reports only the index, so the project id is read from the item
            // stored at that position.
            extenditemProject =
                (ExtDesk_ListBoxItem) ctlProjectxxx.Items[itemcheckeventargs.Index];
            int intProjectId;
            intProjectId =
                extenditemProject.ID;

            // In ItemCheck, CurrentValue is the state before the click, so Checked here means the
            // project is being unchecked and its categories go; any other state means it is being
            // checked and they are added.
            if (itemcheckeventargs.CurrentValue == CheckState.Checked)
            {
                OnItemCheck_Project_RemoveCategories(intProjectId);
            }
            else
            {
                OnItemCheck_Project_InsertCategories(intProjectId);
            }
            
        } // OnItemCheck_Project

        //=============================================================
        // OnItemCheck_Project_InsertCategories
        // inserts project categories with the project id equal to the passed in value
        // 
        //=============================================================
        public void OnItemCheck_Project_InsertCategories(int intProjectId)
        {
            TrlCore_SqlTable_ProjectCategory sqlProjectCategory;

            // Reads the globally held project category table and scans every row, adding those
            // whose ProjectId matches.
            sqlProjectCategory =
                context.global.GetProjectCategories();

            //look at records in ProjectCategory table
            //for the records which have a project id which is equal to
            //the project id passed in, add new list items to 
            //ctlProjectCategoryxxx.FullList and to 
            //ctlProjectCategoryxxx.Items

            int intCounter;
            intCounter = 0;
            while (intCounter <
                sqlProjectCategory.dtable.Rows.Count)
            {
                sqlProjectCategory.GetData(intCounter);

                // Both branches advance the counter exactly once, so each row is visited once; the
                // branch here only skips the insert.
                if (sqlProjectCategory.ProjectId.Data != intProjectId)
                {
                    intCounter++;
                    continue;
                }
                else
                {
                    // Passes the project id as the third argument, which is what RemoveCategories
                    // later matches through TagAsInteger; no check for already present entries is
                    // made here.
                    ctlProjectCategoryxxx.AddFullInSequence
                        (sqlProjectCategory.Description.Text,
                            sqlProjectCategory.ProjectCategoryId.Data,
                                sqlProjectCategory.ProjectId.Data, true);

                }

                intCounter++;
            } // while

            // Called once after all matching rows have been added rather than per item.
            ctlProjectCategoryxxx.ShowAll();
       
        } // OnItemCheck_Project_InsertCategories

        //=============================================================
        // OnItemCheck_Project_RemoveCategories
        // remove project categories with the project id equal to the passed in value
        // 
        //=============================================================
        public void OnItemCheck_Project_RemoveCategories(int intProjectId)
        {
            //look at projectcategories in the list box.
            //if the project id for the item is equal to the passed in
            //value then remove the item from both the list box and the
            //list of all project categories.
            
            int intCounter;
            // Walks backwards so RemoveAt does not shift items still to be visited: with items 0
            // to 4, removing item 3 moves only item 4, which was already checked.
            intCounter =
                ctlProjectCategoryxxx.Items.Count - 1;
            
            ExtDesk_ListBoxItem extenditemProject;

            while (intCounter >=
                0)
            {
                extenditemProject =
                    (ExtDesk_ListBoxItem) ctlProjectCategoryxxx.Items[intCounter];
                if (extenditemProject.TagAsInteger == intProjectId)
                {
                    ctlProjectCategoryxxx.Items.RemoveAt(intCounter);
                    // Removes the item from the full list as well as the visible items, so the two
                    // stay consistent.
                    ctlProjectCategoryxxx.FullList.Remove(extenditemProject);
                }

                intCounter--;
            } // while
        } // OnItemCheck_Project_RemoveCategories

        //=============================================================
        // Prepare
        //=============================================================
        public override void Prepare()
        {
            TrlCore_SqlTable_Project sqlproject;
            TrlCore_SqlTable_ProjectCategory sqlprojectcategory;
            TrlCore_SqlTable_TimeType sqltimetype;

            sqlproject =
                context.global.GetProjects();
            sqlprojectcategory =
                context.global.GetProjectCategories();
            sqltimetype =
                context.global.sqltimetype;

            ExtDesk_Layout layout;
            // Prepare_Prolog supplies the layout that Prepare_Epilog closes at the end of this
            // method.
            layout =
                Prepare_Prolog
                    ("Time Log", ExtDesk_Icon.bank_incoming24);

            layout.AdjustVerticalSpacingBetweenCheckboxes = true;
            
            // First column: date range and the two check boxes.
            layout.OpenColumn();
            
            ctlDateRange =
                new ExtDesk_DateRangeSelector(context);
            ctlDateRange.Prepare();

            layout.PlaceControl
                (ctlDateRange);
            layout.NewLine();

            // Adds a small extra gap between the date range and the check boxes.
            layout.y += 4;

            ctlOpenRecordsOnly =
                layout.CreateCheckBox
                    ("Currently clocked in", 300);

            ctlMyself =
                layout.CreateCheckBox("Show my time log records only", 300);
            // Checked before the permission test so that restricted users keep the filter on a
            // disabled box.
            ctlMyself.Checked = true;
            if (!context.global.AllowRead_TimeLog)
            {
                ctlMyself.Enabled = false;
            }

            layout.CloseColumn();

            //=====================================================
            layout.OpenColumn();
            
            // Second column: type, optional event, and comment; each drop-down registers the
            // callback that builds its compact list.
            ctlType =
                layout.CreateCheckedListDropDown
                    ("Type", 224, true, null);
            ctlType.RegisterGetCompactCheckedList
                (OnGetCompactCheckedList_TimeType);

			if (context.global.SupportTimeLogEvents)
			{
				ctlEvent =
					layout.CreateCheckedListDropDown
                        ("Event", 224, true, null);
				ctlEvent.RegisterGetCompactCheckedList
					(OnGetCompactCheckedList_Event);
			}

            ctlComment =
                layout.CreateTextBox
                    ("Comment", 224);

            layout.CloseColumn();

            //=====================================================
			if (sqltimelog.sqldatabase.IsLicense)
			{
				layout.OpenColumn();
				ctlProject =
					layout.CreateCheckedListDropDown
                    ("Project", 224, true, null);
				ctlProject.RegisterGetCompactCheckedList
					(OnGetCompactCheckedList_Project);
				ctlProjectCategory =
					layout.CreateCheckedListDropDown
                    ("Project Category", 224, true, null);
				ctlProjectCategory.RegisterGetCompactCheckedList
					(OnGetCompactCheckedList_ProjectCategory);

				ctlTask =
					layout.CreateTextBox
						("Task", 224);
				ctlDatabase =
					layout.CreateComboBox
						("Database", 224);

				layout.CloseColumn();
			}
            
			// Must follow creation of ctlDatabase above, under the same condition.
			if (sqltimelog.sqldatabase.IsLicense)
				LoadDatabaseNames();
			
            // Closes the layout opened by Prepare_Prolog.
            Prepare_Epilog();
        } // Prepare

        public override void Prepare_After()
        {
        } // Prepare_After

    } // TrlDesk_SearchUnit_TimeLog_General	
} // TrlDeskNet
