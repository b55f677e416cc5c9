using System;

namespace ExtCore
{
    public class ExtCore_DateRange
    {
        public ExtCore_Context context;
        public DateTime Start;
        public DateTime End;
        public ExtCore_DateRange(ExtCore_Context context)
        {
            this.context = context;
        }
        public static void GetDatesForSelection(ExtCore_Context context, int intSelection, out DateTime dateFrom, out DateTime dateTo, out int intPeriodType)
        {

            GetDatesForSelection(context, intSelection, DateTimeKind.Local, out dateFrom, out dateTo, out intPeriodType);
        }
        public static void GetDatesForSelection(ExtCore_Context context, int intSelection, DateTimeKind datetimekind, out DateTime dateFrom, out DateTime dateTo, out int intPeriodType)
        {
            DateTime dt;
            if (datetimekind == DateTimeKind.Utc)
            {
                dt = DateTime.UtcNow.Date;
            }
            else
            {
                dt = DateTime.Now.Date;
            }

            dateFrom = dt;
            dateTo = dt;
            intPeriodType = 0;

            switch ((ExtCore_Enum_DateFilter)intSelection)
            {
                case ExtCore_Enum_DateFilter.Custom:
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Today:
                case ExtCore_Enum_DateFilter.OtherDay:
                    dateFrom = dt;

                    dateTo = dt;
                    intPeriodType = 52564;
                    break;
                case ExtCore_Enum_DateFilter.Yesterday:
                    dateFrom = dt.AddDays(-1);
                    dateTo = dateFrom;
                    intPeriodType = 52564;
                    break;
                case ExtCore_Enum_DateFilter.Tomorrow:
                    dateFrom = dt.AddDays(1);
                    dateTo = dateFrom;
                    intPeriodType = 52564;
                    break;
                case ExtCore_Enum_DateFilter.ThisWeek:
                case ExtCore_Enum_DateFilter.OtherWeek:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfWeek(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfWeek(context, dt);
                    intPeriodType = 52565;
                    break;
                case ExtCore_Enum_DateFilter.ThisMonth:
                case ExtCore_Enum_DateFilter.OtherMonth:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfMonth(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfMonth(context, dt);
                    intPeriodType = 52567;
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthLastYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfMonthLastYear(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfMonthLastYear(context, dt);
                    intPeriodType = 52567;
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfMonthYearBeforeLast(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfMonthYearBeforeLast(context, dt);
                    intPeriodType = 52567;
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarter:
                case ExtCore_Enum_DateFilter.OtherQuarter:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfQuarter(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfQuarter(context, dt);
                    intPeriodType = 52566;
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterLastYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfQuarterLastYear(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfQuarterLastYear(context, dt);
                    intPeriodType = 52566;
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfQuarterYearBeforeLast(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfQuarterYearBeforeLast(context, dt);
                    intPeriodType = 52566;
                    break;
                case ExtCore_Enum_DateFilter.ThisYear:
                case ExtCore_Enum_DateFilter.OtherYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfYear(context, dt);

                    dateTo = ExtCore_DateTime.GetLastDayOfYear(context, dt);
                    intPeriodType = 52568;
                    break;
                case ExtCore_Enum_DateFilter.LastWeek:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfLastWeek(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfLastWeek(context, dt);
                    intPeriodType = 52565;
                    break;
                case ExtCore_Enum_DateFilter.LastMonth:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfLastMonth(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfLastMonth(context, dt);
                    intPeriodType = 52567;
                    break;
                case ExtCore_Enum_DateFilter.LastQuarter:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfLastQuarter(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfLastQuarter(context, dt);
                    intPeriodType = 52566;
                    break;
                case ExtCore_Enum_DateFilter.LastYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfLastYear(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfLastYear(context, dt);
                    intPeriodType = 52568;
                    break;
                case ExtCore_Enum_DateFilter.Last10Days:
                    dateFrom = dt.AddDays(-9);
                    dateTo = dt;
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Since10DaysAgo:
                    dateFrom = dt.AddDays(-9);
                    dateTo = dt.AddDays(5);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Last30Days:
                    dateFrom = dt.AddDays(-29);
                    dateTo = dt;
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Last60Days:
                    dateFrom = dt.AddDays(-59);
                    dateTo = dt;
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Last90Days:
                    dateFrom = dt.AddDays(-89);
                    dateTo = dt;
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Last365Days:
                    dateFrom = dt.AddDays(-364);
                    dateTo = dt;
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.YTD:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfYear(context, dt);
                    dateTo = dt;
                    intPeriodType = 52574;
                    break;
                case ExtCore_Enum_DateFilter.YTDLastYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfLastYear(context, dt);
                    dateTo = ExtCore_DateTime.GetDateLastYear(context, dt);
                    intPeriodType = 52574;
                    break;
                case ExtCore_Enum_DateFilter.YTDTwoYearsAgo:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfYearBeforeLast(context, dt);
                    dateTo = ExtCore_DateTime.GetDateTwoYearsAgo(context, dt);
                    intPeriodType = 52574;
                    break;
                case ExtCore_Enum_DateFilter.TwoYearsAgo:

                    dateFrom = ExtCore_DateTime.GetFirstDayOfYearBeforeLast(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfYear(context, dateFrom);
                    intPeriodType = 52574;
                    break;
                case ExtCore_Enum_DateFilter.Next10Days:
                    dateFrom = dt;
                    dateTo = dt.AddDays(9);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Next30Days:
                    dateFrom = dt;
                    dateTo = dt.AddDays(29);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Next60Days:
                    dateFrom = dt;
                    dateTo = dt.AddDays(59);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Next90Days:
                    dateFrom = dt;
                    dateTo = dt.AddDays(89);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.Next365Days:
                    dateFrom = dt;
                    dateTo = dt.AddDays(365);
                    intPeriodType = 52587;
                    break;
                case ExtCore_Enum_DateFilter.NextWeek:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfNextWeek(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfNextWeek(context, dt);
                    intPeriodType = 52565;
                    break;
                case ExtCore_Enum_DateFilter.NextMonth:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfNextMonth(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfNextMonth(context, dt);
                    intPeriodType = 52567;
                    break;
                case ExtCore_Enum_DateFilter.NextQuarter:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfNextQuarter(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfNextQuarter(context, dt);
                    intPeriodType = 52566;
                    break;
                case ExtCore_Enum_DateFilter.NextYear:
                    dateFrom = ExtCore_DateTime.GetFirstDayOfNextYear(context, dt);
                    dateTo = ExtCore_DateTime.GetLastDayOfNextYear(context, dt);
                    intPeriodType = 52568;
                    break;
                default:
                    if (context.global.Developer)
                    {
                        throw new ExtCore_Exception("missing code");
                    }
                    break;
            }

        }
        public static string GetFormatted(ExtCore_Context context, ExtCore_DescDateTime dateFrom, ExtCore_DescDateTime dateTo)
        {
            if (dateFrom.NullValue && dateTo.NullValue)
            {
                return "";
            }
            if (dateFrom.NullValue)
            {
                return "* to " + dateTo.Data.ToString("d");
            }
            if (dateTo.NullValue)
            {
                return dateFrom.Data.ToString("d") + " to *";
            }

            return dateFrom.Data.ToString("d") + " to " + dateTo.Data.ToString("d");
        }
        public static string GetFormattedAlt(ExtCore_Context context, ExtCore_DescDateTime dateFrom, ExtCore_DescDateTime dateTo)
        {
            if (dateFrom.NullValue && dateTo.NullValue)
            {
                return "";
            }
            if (dateFrom.NullValue)
            {
                return "* to " + dateTo.Data.ToString("d");
            }
            if (dateTo.NullValue)
            {
                return dateFrom.Data.ToString("d") + " to *";
            }

            return dateFrom.Data.ToString("d") + "-" + dateTo.Data.ToString("d");
        }
        public static ExtCore_DateRange GetRangeFromSelection(ExtCore_Context context, int intDateSelectionId)
        {
            var dt = DateTime.Now.Date;
            ExtCore_DateRange dr = new ExtCore_DateRange(context);
            switch ((ExtCore_Enum_DateFilter)intDateSelectionId)
            {
                case ExtCore_Enum_DateFilter.Today:
                    dr.Start = dt;
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.Yesterday:
                    dr.Start = dt.AddDays(-1);
                    dr.End = dr.Start;
                    break;
                case ExtCore_Enum_DateFilter.Tomorrow:
                    dr.Start = dt.AddDays(1);
                    dr.End = dr.Start;
                    break;
                case ExtCore_Enum_DateFilter.ThisWeek:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfWeek(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfWeek(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonth:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfMonth(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfMonth(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthLastYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfMonthLastYear(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfMonthLastYear(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfMonthYearBeforeLast(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfMonthYearBeforeLast(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarter:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfQuarter(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfQuarter(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterLastYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfQuarterLastYear(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfQuarterLastYear(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfQuarterYearBeforeLast(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfQuarterYearBeforeLast(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.ThisYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfYear(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfYear(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.LastWeek:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfLastWeek(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfLastWeek(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.LastMonth:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfLastMonth(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfLastMonth(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.LastQuarter:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfLastQuarter(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfLastQuarter(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.LastYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfLastYear(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfLastYear(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.Last10Days:
                    dr.Start = dt.AddDays(-9);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.Since10DaysAgo:
                    dr.Start = dt.AddDays(-9);
                    dr.End = dt.AddDays(5);
                    break;
                case ExtCore_Enum_DateFilter.Last30Days:
                    dr.Start = dt.AddDays(-29);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.Last60Days:
                    dr.Start = dt.AddDays(-59);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.Last90Days:
                    dr.Start = dt.AddDays(-89);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.Last365Days:
                    dr.Start = dt.AddDays(-365);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.TwoYearsAgo:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfYearBeforeLast(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfYearBeforeLast(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.YTD:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfYear(context, dt);
                    dr.End = dt;
                    break;
                case ExtCore_Enum_DateFilter.YTDLastYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfLastYear(context, dt);
                    dr.End = ExtCore_DateTime.GetDateLastYear(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.YTDTwoYearsAgo:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfYearBeforeLast(context, dt);
                    dr.End = ExtCore_DateTime.GetDateTwoYearsAgo(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.Next10Days:
                    dr.Start = dt;
                    dr.End = dt.AddDays(9);
                    break;
                case ExtCore_Enum_DateFilter.Next30Days:
                    dr.Start = dt;
                    dr.End = dt.AddDays(29);
                    break;
                case ExtCore_Enum_DateFilter.Next60Days:
                    dr.Start = dt;
                    dr.End = dt.AddDays(59);
                    break;
                case ExtCore_Enum_DateFilter.Next90Days:
                    dr.Start = dt;
                    dr.End = dt.AddDays(89);
                    break;
                case ExtCore_Enum_DateFilter.Next365Days:
                    dr.Start = dt;
                    dr.End = dt.AddDays(365);
                    break;
                case ExtCore_Enum_DateFilter.NextWeek:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfNextWeek(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfNextWeek(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.NextMonth:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfNextMonth(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfNextMonth(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.NextQuarter:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfNextQuarter(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfNextQuarter(context, dt);
                    break;
                case ExtCore_Enum_DateFilter.NextYear:
                    dr.Start = ExtCore_DateTime.GetFirstDayOfNextYear(context, dt);
                    dr.End = ExtCore_DateTime.GetLastDayOfNextYear(context, dt);
                    break;
                default:
                    throw new Exception(ExtCore_Debug.GetSourceLoc() + ExtCore_Debug.GetSourceLoc());
            }
            return dr;
        }
        public static string GetSql_ReplaceVariables(ExtCore_Context context, string strSQL)
        {
            int intPos;
            int intLength;
            string str1;
            string str2;
            string str3 = "";
            string str4 = "";
            string str5 = "";
            DateTime dt;
            DateTime dt2;

            dt2 = DateTime.Now.Date;
            str1 = "[_QS";
            str2 = "]";

            for (; ; )
            {
                intPos = strSQL.IndexOf(str1, 0);
                if (intPos == -1)
                {
                    break;
                }
                int intEndPos = strSQL.IndexOf(str2, intPos);
                if (intEndPos < 0)
                {
                    throw new ExtCore_Exception(" error finding keywords no " + str2 + " found");
                }
                intLength = (intEndPos - intPos) - 1;
                if (intLength != 9)
                {
                    throw new ExtCore_Exception(ExtCore_Debug.GetSourceLoc());
                }
                str3 = strSQL.Substring(intPos + 1, intLength);
                str4 = strSQL.Substring(intPos, intLength + 2);
                switch ((ExtCore_Enum_SqlRepl)int.Parse(str3.Substring(3, 6)))
                {
                    case ExtCore_Enum_SqlRepl.Today:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2);
                        break;
                    case ExtCore_Enum_SqlRepl.TodayMinus9:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(-9));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayMinus29:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(-29));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayMinus59:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(-59));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayMinus89:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(-89));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayMinus364:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(-364));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus10:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(10));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus2:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(2));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus30:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(30));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus60:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(60));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus90:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(90));
                        break;
                    case ExtCore_Enum_SqlRepl.TodayPlus365:
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt2.AddDays(365));
                        break;

                    case ExtCore_Enum_SqlRepl.FirstDayOfLastMonth:
                        dt = ExtCore_DateTime.GetFirstDayOfLastMonth(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfLastQuarter:
                        dt = ExtCore_DateTime.GetFirstDayOfLastQuarter(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfLastWeek:
                        dt = ExtCore_DateTime.GetFirstDayOfLastWeek(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfLastYear:
                        dt = ExtCore_DateTime.GetFirstDayOfLastYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfYearBeforeLast:
                        dt = ExtCore_DateTime.GetFirstDayOfYearBeforeLast(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfMonth:
                        dt = ExtCore_DateTime.GetFirstDayOfMonth(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfMonthAfterNext:
                        dt = ExtCore_DateTime.GetLastDayOfNextMonth(context, dt2);
                        dt = dt.AddDays(1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfQuarterAfterNext:
                        dt = ExtCore_DateTime.GetLastDayOfNextQuarter(context, dt2);
                        dt = dt.AddDays(1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfWeekAfterNext:
                        dt = ExtCore_DateTime.GetLastDayOfNextWeek(context, dt2);
                        dt = dt.AddDays(1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfYearAfterNext:
                        dt = ExtCore_DateTime.GetLastDayOfNextYear(context, dt2);
                        dt = dt.AddDays(1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfMonthLastYear:
                        dt = ExtCore_DateTime.GetFirstDayOfMonthLastYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfMonthYearBeforeLast:
                        dt = ExtCore_DateTime.GetFirstDayOfMonthYearBeforeLast(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfQuarter:
                        dt = ExtCore_DateTime.GetFirstDayOfQuarter(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfQuarterLastYear:
                        dt = ExtCore_DateTime.GetFirstDayOfQuarterLastYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfQuarterYearBeforeLast:
                        dt = ExtCore_DateTime.GetFirstDayOfQuarterYearBeforeLast(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfWeek:
                        dt = ExtCore_DateTime.GetFirstDayOfWeek(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfYear:
                        dt = ExtCore_DateTime.GetFirstDayOfYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextMonth:
                        dt = ExtCore_DateTime.GetFirstDayOfNextMonth(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextMonthLastYear:
                        dt = ExtCore_DateTime.GetFirstDayOfNextMonthLastYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextMonthYearBeforeLast:
                        dt = ExtCore_DateTime.GetFirstDayOfNextMonthYearBeforeLast(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextQuarter:
                        dt = ExtCore_DateTime.GetFirstDayOfNextQuarter(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextQuarterLastYear:
                        dt = ExtCore_DateTime.GetFirstDayOfNextQuarterLastYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextQuarterYearBeforeLast:
                        dt = ExtCore_DateTime.GetFirstDayOfNextQuarterYearBeforeLast(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextWeek:
                        dt = ExtCore_DateTime.GetFirstDayOfNextWeek(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.FirstDayOfNextYear:
                        dt = ExtCore_DateTime.GetFirstDayOfNextYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;

                    case ExtCore_Enum_SqlRepl.LastDayOfMonth:
                        dt = ExtCore_DateTime.GetLastDayOfMonth(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.LastDayOfWeek:
                        dt = ExtCore_DateTime.GetLastDayOfWeek(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.LastDayOfYear:
                        dt = ExtCore_DateTime.GetLastDayOfYear(context, dt2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;

                    case ExtCore_Enum_SqlRepl.Tomorrow:
                        dt = DateTime.Now; dt = dt.Date; dt = dt.AddDays(1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.TomorrowYearAgo:
                        dt = DateTime.Now; dt = dt.Date; dt = dt.AddDays(1); dt = dt.AddYears(-1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.TomorrowTwoYearsAgo:
                        dt = DateTime.Now; dt = dt.Date; dt = dt.AddDays(1); dt = dt.AddYears(-2);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;
                    case ExtCore_Enum_SqlRepl.YearAgo:
                        dt = DateTime.Now; dt = dt.Date; dt = dt.AddYears(-1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;

                    case ExtCore_Enum_SqlRepl.Yesterday:
                        dt = DateTime.Now; dt = dt.Date; dt = dt.AddDays(-1);
                        str5 = ExtCore_DateTime.ToQuotedString(context, dt);
                        break;

                    default:
                        throw new Exception(ExtCore_Debug.GetSourceLoc() + " - unknown keyword \"" + str3 + "\"");
                }
                strSQL = strSQL.Replace(str4, str5);
            }

            return strSQL;
        }
        public static string GetSql_Selection(ExtCore_Context context, string strColName, int intDateSelectionId)
        {
            string str = "";
            switch ((ExtCore_Enum_DateFilter)intDateSelectionId)
            {
                case ExtCore_Enum_DateFilter.ThisWeek:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfWeek);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextWeek);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonth:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfMonth);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextMonth);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthLastYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfMonthLastYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextMonthLastYear);
                    break;
                case ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfMonthYearBeforeLast);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextMonthYearBeforeLast);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarter:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfQuarter);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextQuarter);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterLastYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfQuarterLastYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextQuarterLastYear);
                    break;
                case ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfQuarterYearBeforeLast);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextQuarterYearBeforeLast);
                    break;
                case ExtCore_Enum_DateFilter.ThisYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextYear);
                    break;
                case ExtCore_Enum_DateFilter.LastWeek:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastWeek);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfWeek);
                    break;
                case ExtCore_Enum_DateFilter.LastMonth:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastMonth);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfMonth);
                    break;
                case ExtCore_Enum_DateFilter.LastQuarter:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastQuarter);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfQuarter);
                    break;
                case ExtCore_Enum_DateFilter.LastYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYear);
                    break;

                case ExtCore_Enum_DateFilter.Last10Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus9);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.Since10DaysAgo:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus9);
                    break;
                case ExtCore_Enum_DateFilter.Last30Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus29);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.Last60Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus59);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.Last90Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus89);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.Last365Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.TodayMinus364);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;

                case ExtCore_Enum_DateFilter.Today:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.Yesterday:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Yesterday);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Today);
                    break;
                case ExtCore_Enum_DateFilter.Tomorrow:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus2);
                    break;

                case ExtCore_Enum_DateFilter.TwoYearsAgo:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYearBeforeLast);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastYear);
                    break;

                case ExtCore_Enum_DateFilter.YTD:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.Tomorrow);
                    break;
                case ExtCore_Enum_DateFilter.YTDLastYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfLastYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TomorrowYearAgo);
                    break;
                case ExtCore_Enum_DateFilter.YTDTwoYearsAgo:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYearBeforeLast);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TomorrowTwoYearsAgo);
                    break;

                case ExtCore_Enum_DateFilter.Next10Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus10);
                    break;
                case ExtCore_Enum_DateFilter.Next30Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus30);
                    break;
                case ExtCore_Enum_DateFilter.Next60Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus60);
                    break;
                case ExtCore_Enum_DateFilter.Next90Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus90);
                    break;
                case ExtCore_Enum_DateFilter.Next365Days:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.Today);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.TodayPlus365);
                    break;

                case ExtCore_Enum_DateFilter.NextWeek:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextWeek);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfWeekAfterNext);
                    break;
                case ExtCore_Enum_DateFilter.NextMonth:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextMonth);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfMonthAfterNext);
                    break;
                case ExtCore_Enum_DateFilter.NextQuarter:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextQuarter);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfQuarterAfterNext);
                    break;
                case ExtCore_Enum_DateFilter.NextYear:
                    str = ExtCore_SqlBuilder.StringFromSymbol(context, strColName, ">=",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfNextYear);

                    str = ExtCore_SqlBuilder.StringFromSymbolAnd(context, str, strColName, "<",
                        (int)ExtCore_Enum_SqlRepl.FirstDayOfYearAfterNext);
                    break;

                default:
                    throw new Exception(ExtCore_Debug.GetSourceLoc() + " - missing code");
            }
            return str;
        }
    }
}
