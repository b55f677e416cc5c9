/*
 * Builds the general voter relation search panel and converts its relation type checklist and date
 * range into a SQL condition. GetSql starts from GetSql_ByControlScan, adds a relation key
 * condition only when some relation types are checked, and then applies the one date range to both
 * DateStarted and DateEnded before GetSql_Common. Prepare fills the checklist from the global
 * relation table and configures the date selector, and Prepare_After finishes the checklist.
 */
namespace TrlDeskNet 
{
	using System;
	using Microsoft.VisualBasic;
    using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;

    /// <summary>
    /// Provides functionality for filtering and searching voter relations based on
    /// relation type and date range.
    /// </summary>
	public class TrlDesk_SearchUnit_VoterRelation_General : TrlDesk_SearchUnit
	{
		//=============================================================
		// Controls
		//=============================================================
        public ExtDesk_CheckedListPanel ctlrelation;
        public ExtDesk_DateRangeSelector ctlDateRange;
        public ExtDesk_GroupBox GroupboxRelation;

        //=============================================================
        // SqlTable
        //============================================================= 

        public TrlCore_SqlTable_VoterRelation sqlvoterrelation;

		//=============================================================
		// ExtDesk_SearchUnit_VoterRelation
		//=============================================================
		public TrlDesk_SearchUnit_VoterRelation_General(TrlCore_Context context,
            TrlCore_SqlTable_VoterRelation sqlvoterrelation)
				: base(context)
		{
            // Holds the table whose RelationKey, DateStarted and DateEnded columns GetSql filters
            // on.
            this.sqlvoterrelation =
                sqlvoterrelation;

			SearchPanelTypeId =
                (int)SearchUnitClass.VoterRelation_General;

			SetWidth
                (707);
		} // ExtDesk_SearchUnit_VoterRelation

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
            // Unlike the other search units, the copy gets its own new relation table instead of
            // sharing this one.
            result = new TrlDesk_SearchUnit_VoterRelation_General
                (context, new TrlCore_SqlTable_VoterRelation(context));
            return result;

        } // CreateNewInstance

        //=============================================================
        // GetSql
        //=============================================================
        public override string GetSql()
        {
            string result = "";
            string s = "";

            // The control scan result is the starting condition, with the specific filters
            // combined onto it below.
            result =
                GetSql_ByControlScan();

            // With nothing checked, no relation key condition is added.
            if (ctlrelation.CheckCount != 0)
            {
                s =
                    ctlrelation.GetSql(sqlvoterrelation.RelationKey.SqlColName);
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            } // if


            // The same range is applied to both date columns and each condition is combined onto
            // the result, so a record must satisfy it on DateStarted and on DateEnded.
            s =
                ctlDateRange.GetSql(sqlvoterrelation.DateStarted);
            if (s != "")
            {
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            } // if

            s =
                ctlDateRange.GetSql(sqlvoterrelation.DateEnded);
            if (s != "")
            {
                result =
                    ExtCore_SqlTable.StringFromAnd(context, result, s);
            } // if

            // Unlike the other units, this GetSql does not set a UsedInSQLWhere flag.
            result = GetSql_Common(result);
            return result;
        } // GetSql

        //=============================================================
        // Prepare
        //=============================================================
        public override void Prepare()
        {
            ExtCore_DataList datalist;
            datalist =
                context.global.GetRelations(true);
            TrlCore_SqlTable_Relation sqlrelation;
            sqlrelation =
                context.global.sqlrelationtrl;

            ExtDesk_Layout layout;
            layout =
                Prepare_Prolog
                    ("General", ExtDesk_Icon.user24a);

            layout.OpenColumn();

            // Passed as LoadSqlTable's last argument.
            bool blnExpand = false;

            ctlrelation =
                layout.CreateCheckedListPanel_Or
                    ("Relation Type", 300, 130, true);
            // Shows each relation's FullDescription and stores its RelationKey, the value GetSql
            // filters on.
            ctlrelation.LoadSqlTable
                (sqlrelation, sqlrelation.FullDescription, sqlrelation.RelationKey, blnExpand);

            ctlrelation.Sorted = true;

            layout.CloseColumn();

            layout.OpenColumn();
            ctlDateRange =
                layout.CreateDateRangeSelector
                    ("Date Range", DateTimeKind.Local);
            // Configured for large dates, and set to let null dates qualify, before GetSql uses it
            // on both date columns.
            ctlDateRange.PrepareForLargeDates();
            ctlDateRange.NullDateQualifies = true;

            layout.CloseColumn();

            Prepare_Epilog();
        } // Prepare

        //=============================================================
        // Prepare_After
        //=============================================================
        public override void Prepare_After()
        {
            // Finishes the relation checklist's setup once Prepare has placed and filled it.
            ctlrelation.PrepareAfter();
        } // Prepare_After

	} // TrlDesk_SearchUnit_VoterRelation_General
	
} // TrlDeskNet
