/*
 * Provides a search panel of three date-range selectors, one for each voter user date column, and
 * builds a WHERE fragment from whichever ranges are filled in. Prepare must run first to create
 * the selectors. Prepare sizes the label column from the three configurable labels. GetSql joins
 * the non-empty range conditions, passes them through the base GetSql_Common, and flags the shared
 * voter table as used when the outcome is non-empty.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
    {
    public class TrlDesk_SearchUnit_Voter_General_User_Date : TrlDesk_SearchUnit
        {
        private ExtDesk_DateRangeSelector ctlUserDateRange1;
        private ExtDesk_DateRangeSelector ctlUserDateRange2;
        private ExtDesk_DateRangeSelector ctlUserDateRange3;

        private TrlCore_SqlTable_Voter sqlvoter;

        public TrlDesk_SearchUnit_Voter_General_User_Date(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
            : base(context)
            {
            this.sqlvoter = sqlvoter;
            // Panel type number for this unit, distinct from the 17650 and 17652 used by the other
            // units in this document.
            SearchPanelTypeId = 17651;
            SetWidth(467);
            }

        public override void Clear()
            {
            base.Clear();
            }

        /// <summary>
        /// The new unit shares context and voter table, but its selectors stay null until its own
        /// Prepare runs.
        /// </summary>
        public override ExtDesk_SearchUnit CreateNewInstance()
            {
            ExtDesk_SearchUnit searchUnit;
            searchUnit = new TrlDesk_SearchUnit_Voter_General_User_Date(context
              , sqlvoter);

            return searchUnit;
            }

        /// <summary>
        /// Each selector maps to its own column: range 1 to UserDate1, 2 to UserDate2, 3 to
        /// UserDate3. Empty conditions are skipped, and the rest are combined with StringFromAnd.
        /// For example, if only range 2 is set, only its condition enters result.
        /// </summary>
        public override string GetSql()
            {
            string stringWhere;
            string result = "";

            stringWhere = ctlUserDateRange1.GetSql(sqlvoter.UserDate1);
            if (stringWhere != "")
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);

            stringWhere = ctlUserDateRange2.GetSql(sqlvoter.UserDate2);
            if (stringWhere != "")
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);

            stringWhere = ctlUserDateRange3.GetSql(sqlvoter.UserDate3);
            if (stringWhere != "")
                result = ExtCore_SqlTable.StringFromAnd(context, result, stringWhere);

            // Runs after all three ranges so the base class sees the combined string.
            result = base.GetSql_Common(result);

            if (result != "")
                {
                sqlvoter.UsedInSQLWhere = true;
                }

            return result;
            }

        public override void Prepare()
            {
            ExtDesk_Layout layout = Prepare_Prolog("User Fields, Dates", ExtDesk_Icon.core2properties24);
            int width;

            // 176 is the starting width. Each FindLabelSize_Static call receives the previous
            // result together with one user date label, so the column width depends on all three
            // labels.
            width = 176;
            width = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserFieldDate1.Label, width);
            width = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserFieldDate2.Label, width);
            width = TrlDesk_Util.FindLabelSize_Static(context, context.globalLabel.General_UserFieldDate3.Label, width);

            layout.OpenColumn(width);
            // Dates are interpreted as local time.
            ctlUserDateRange1 = layout.CreateDateRangeSelector(context.globalLabel.General_UserFieldDate1.Label, DateTimeKind.Local);
            ctlUserDateRange1.AdjustForLongLabel();
            // Adds two units of vertical spacing between selectors.
            layout.y += 2;
            ctlUserDateRange2 = layout.CreateDateRangeSelector(context.globalLabel.General_UserFieldDate2.Label, DateTimeKind.Local);
            ctlUserDateRange2.AdjustForLongLabel();
            layout.y += 2;
            ctlUserDateRange3 = layout.CreateDateRangeSelector(context.globalLabel.General_UserFieldDate3.Label, DateTimeKind.Local);
            ctlUserDateRange3.AdjustForLongLabel();
            layout.NewLine();
            layout.CloseColumn();

            Prepare_Epilog();
            }
        }
    }
