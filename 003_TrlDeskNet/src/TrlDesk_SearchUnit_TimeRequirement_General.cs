/*
 * Builds the time award search panel, a person checklist and a date range, and turns them into a
 * SQL condition on the time requirement table. Prepare loads the employee list and checks the
 * logged-on user, Prepare_After completes the checklist's setup, and GetSql combines the person
 * and date conditions before passing the result through GetSql_Common.
 */
namespace TrlDeskNet 
{
	using System;
	using Microsoft.VisualBasic;
    using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

	public class TrlDesk_SearchUnit_TimeRequirement_General : TrlDesk_SearchUnit
	{
		//=============================================================
        // Controls
        //=============================================================
        public ExtDesk_CheckedListPanel ctlVoter;              
        public ExtDesk_DateRangeSelector ctlDateRange;         

        //=============================================================
        // SqlTable
        //============================================================= 
        public TrlCore_SqlTable_TimeRequirement sqltimerequirement;
										
		//=============================================================
		// ExtDesk_SearchUnit_TimeRequirement
		//=============================================================
		public TrlDesk_SearchUnit_TimeRequirement_General
            (TrlCore_Context context, TrlCore_SqlTable_TimeRequirement sqltimerequirementParameter)
                : base(context)
		{
			sqltimerequirement = new TrlCore_SqlTable_TimeRequirement(context);
            // Holds the caller's table; GetSql reads its columns and sets its UsedInSQLWhere flag.
            sqltimerequirement = sqltimerequirementParameter;

			// Identifies this panel type through the SearchUnitClass value.
			SearchPanelTypeId = (int)SearchUnitClass.TimeRequirement_General;

			SetWidth(574);

		} // ExtDesk_SearchUnit_TimeRequirement

        //=============================================================
        // Clear
        //=============================================================
        public override void Clear()
        {
            base.Clear();

        } // Clear

        //=============================================================
        // CreateNewInstance
        //=============================================================
        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit result;
            // The copy shares the same sqltimerequirement object.
            result = new TrlDesk_SearchUnit_TimeRequirement_General(context, sqltimerequirement);
            return result;

        } // CreateNewInstance

        //=============================================================
        // GetSql
        //=============================================================
        public override string GetSql()
        {
            string result = "";
            
            // The person panel's condition goes straight into StringFromAnd on the VoterId column,
            // without the empty-string test applied to the date range.
            result =
                ExtCore_SqlTable.StringFromAnd
                    (context, result, ctlVoter.GetSql(sqltimerequirement.VoterId.SqlColName));

            string s =
                ctlDateRange.GetSql(sqltimerequirement.Date);
            if (s != "")
            {
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            } // if
            
            // GetSql_Common gets the final say on the assembled condition.
            result = GetSql_Common(result);

            // The flag is set only when some condition exists.
            if (result != "")
            {
                sqltimerequirement.UsedInSQLWhere = true;
            }

            return result;
            
        } // GetSql

        //=============================================================
        // Prepare
        //=============================================================
        public override void Prepare()
        {
            TrlCore_SqlTable_Project sqlproject;
            TrlCore_SqlTable_TimeType sqltimetype;

            sqlproject =
                context.global.GetProjects();
            sqltimetype =
                context.global.sqltimetype;

            ExtDesk_Layout layout;
            layout =
                Prepare_Prolog
                    ("Time Award", ExtDesk_Icon.bank_incoming24);
            
            layout.OpenColumn();

            // Created with the label "Employee", but its caption is then replaced with "Person".
            ctlVoter =
                layout.CreateCheckedListPanel
                    ("Employee", null, 180, 120, true);
            ctlVoter.Caption = "Person";

            layout.CloseColumn();

            layout.OpenColumn();

            ctlDateRange =
                layout.CreateDateRangeSelector
                    ("Date Range", DateTimeKind.Local);

            layout.CloseColumn();

            // Loads the people first so that the logged-on user's id can be checked in the next
            // step, making the default search the user's own records.
            TrlDesk_SqlTableExtension_Voter.LoadCheckedListPanel_TrailBlazerEmployees
                (context, ctlVoter);
            ctlVoter.CheckId
                (context.global.LogonUserIdFromVoterTable);
            
            Prepare_Epilog();
        } // Prepare

        public override void Prepare_After()
        {
            // Finishes the checklist's setup once Prepare has placed and filled it.
            ctlVoter.PrepareAfter();
        } // Prepare_After

	} // TrlDesk_SearchUnit_TimeRequirement_General
	
} // TrlDeskNet
