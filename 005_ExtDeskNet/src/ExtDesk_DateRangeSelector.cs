/*
 * A WinForms control for choosing a date range, which turns that range into a SQL condition.
 * Prepare builds a named-range combo, a Fixed/Rolling combo, two date pickers, "<" and ">" links
 * and, for UTC SQL columns, a Local/UTC toggle. Picking a named range fills the pickers through
 * SetDateTimePickers. Editing the pickers, or stepping with the links, runs GetSelectionForDates
 * to find which named or "Other" range the dates match. The PeriodType property carries the
 * matched period between these paths and decides how far the links step. GetSql reads the combos
 * and pickers to build the WHERE fragment, and Checkpoint/Restore save and bring back the whole
 * state.
 */
using System;
using ExtCore;
using System.Windows.Forms;
using System.Drawing;
namespace ExtDeskNet
{
    public class ExtDesk_DateRangeSelector : ExtDesk_UserControl
    {
        /// <summary>
        /// Fixed pixel width shared by the selection combo and the Fixed/Rolling combo.
        /// SetSelectionControlsState splits it between them, and SetSize adds it to LabelWidth.
        /// </summary>
        public const int ControlDataWidth = 224;
        /// <summary>
        /// Decides whether the Fixed/Rolling combo may be changed. Prepare forces it to false when
        /// SqlDateKind is Utc, and SetSelectionControlsState then locks the combo on Fixed.
        /// </summary>
        public bool SupportRollingDates { get; set; } = true;
        public bool SupportLargeDates { get; set; }
        public ExtDesk_ComboBox ctlDateSelection { get; set; }
        public ExtDesk_ComboBox ctlFixedOrRolling { get; set; }
        public ExtDesk_DateTimePicker ctlDateFrom { get; set; }
        public ExtDesk_LinkLabel ctlPrevious { get; set; }
        public ExtDesk_LinkLabel ctlNext { get; set; }
        public ExtDesk_DateTimePicker ctlDateTo { get; set; }
        public ExtDesk_LinkLabel ctlDateKind { get; set; }
        /// <summary>
        /// PeriodType as it was at the last Checkpoint. Restore copies it back only for Custom and
        /// "Other" selections, because those have no range it could recompute.
        /// </summary>
        public int Checkpoint_PeriodType { get; set; }
        /// <summary>
        /// Id of the named range selected when Prepare runs; it must be one of the ids that
        /// LoadDateSelection adds.
        /// </summary>
        public int InitialSelection { get; set; } = (int)ExtCore_Enum_DateFilter.Custom;
        public bool NullDateQualifies { get; set; }
        /// <summary>
        /// Holds an ExtCore_Enum_PeriodType value for the current dates. It picks the step size
        /// used by the "&lt;" and "&gt;" links, and Undefined disables them.
        /// </summary>
        public int PeriodType { get; set; }
        public string DateFormat { get; set; } = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
        public DateTimeKind SpecificationDateKind { get; set; } = DateTimeKind.Local;
        public DateTimeKind SqlDateKind { get; set; } = DateTimeKind.Local;
        /// <summary>
        /// Raised while code writes to the pickers itself, so that OnValueChanged_DateTimePickers
        /// ignores those writes instead of re-matching a half-updated pair of dates.
        /// </summary>
        public bool BypassValueChangedProcessing { get; set; }
        /// <summary>
        /// When true, GetSql first refreshes the pickers from a named selection and may emit a
        /// rolling condition. When false it only uses the dates already in the pickers.
        /// </summary>
        public bool ReinterpretDateSelection { get; set; } = true;
        /// <summary>
        /// Tells Prepare that the size was set beforehand (SetSize sets it), so Prepare does not
        /// call SetSize again.
        /// </summary>
        public bool SizeSet { get; set; }
        public string LabelText { get; set; } = "Date Range";
        public int LabelWidth { get; set; } = 100;
        /// <summary>
        /// Padded text for the Local/UTC link label; OnLinkClicked_DateKind swaps between this and
        /// LabelUtc.
        /// </summary>
        public const string LabelLocal = "   (Local)   ";
        public const string LabelUtc = "   (UTC)   ";
        public ExtDesk_DateRangeSelector(ExtCore_Context context) : base(context)
        {
        }
        /// <summary>
        /// Moves the selection label up 6 pixels and makes it 28 high, so it has room for a second
        /// line. ctlDateSelection only exists after Prepare, so call this afterwards.
        /// </summary>
        public void AdjustForLongLabel()
        {
            ctlDateSelection.ctlLabel.Top -= 6;
            ctlDateSelection.ctlLabel.Height = 28;
        }
        /// <summary>
        /// Saves the state that Restore will bring back. SetDateTimePickers runs first so that a
        /// named range's pickers hold its current dates before they are saved. The order of the
        /// calls below does not matter, but PeriodType must be saved after SetDateTimePickers,
        /// which may change it.
        /// </summary>
        public void Checkpoint()
        {
            SetDateTimePickers();
            ctlDateSelection.Checkpoint();
            ctlFixedOrRolling.Checkpoint();
            ctlDateFrom.Checkpoint();
            ctlDateTo.Checkpoint();
            Checkpoint_PeriodType = PeriodType;
        }
        protected override void Dispose(bool disposing)
        {
            // Skips the base dispose once the control has already been disposed.
            if (IsDisposed)
                return;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Works out which combo entry matches the two pickers, and returns its period type through
        /// intPeriodType. First each named range in the list below is computed for today and
        /// compared by date only, with the time of day dropped; the earliest entry in list order
        /// wins. If none match, the dates are checked against the shapes of a day, a week, a month,
        /// a quarter, a year and a year-to-date. If no shape fits, the result is Custom with an
        /// Undefined period.
        /// </summary>
        public int GetSelectionForDates(ExtDesk_DateTimePicker datetimepickerFrom, ExtDesk_DateTimePicker datetimepickerTo, out int intPeriodType)
        {
            int i;
            int intSelection;
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            // A picker that is unchecked means that side is open, so no named range can match. The
            // result is Custom, and the links are disabled.
            if (!datetimepickerFrom.Checked || !datetimepickerTo.Checked)
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.Undefined;
                return (int)ExtCore_Enum_DateFilter.Custom;
            }
            DateTime dtSelectionFrom;
            DateTime dtSelectionTo;
            DateTime dtFrom = datetimepickerFrom.Value.Date;
            DateTime dtTo = datetimepickerTo.Value.Date;
            arraylist.Add((int)ExtCore_Enum_DateFilter.LastMonth);
            arraylist.Add((int)ExtCore_Enum_DateFilter.LastQuarter);
            arraylist.Add((int)ExtCore_Enum_DateFilter.LastWeek);
            arraylist.Add((int)ExtCore_Enum_DateFilter.LastYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.NextMonth);
            arraylist.Add((int)ExtCore_Enum_DateFilter.NextQuarter);
            arraylist.Add((int)ExtCore_Enum_DateFilter.NextWeek);
            arraylist.Add((int)ExtCore_Enum_DateFilter.NextYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisMonth);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisMonthLastYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisQuarter);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisQuarterLastYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisWeek);
            arraylist.Add((int)ExtCore_Enum_DateFilter.ThisYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Today);
            arraylist.Add((int)ExtCore_Enum_DateFilter.TwoYearsAgo);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Yesterday);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Tomorrow);
            arraylist.Add((int)ExtCore_Enum_DateFilter.YTD);
            arraylist.Add((int)ExtCore_Enum_DateFilter.YTDLastYear);
            arraylist.Add((int)ExtCore_Enum_DateFilter.YTDTwoYearsAgo);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Last10Days);
            // Since10DaysAgo is only tried in developer mode, the same rule LoadDateSelection uses
            // to offer it.
            if (context.global.Developer)
            {
                arraylist.Add((int)ExtCore_Enum_DateFilter.Since10DaysAgo);
            }
            arraylist.Add((int)ExtCore_Enum_DateFilter.Last30Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Last365Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Last60Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Last90Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Next10Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Next30Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Next365Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Next60Days);
            arraylist.Add((int)ExtCore_Enum_DateFilter.Next90Days);
            for (i = 0; i < arraylist.Count; i++)
            {
                intSelection = (int)arraylist[i];
                // Each candidate is computed in SpecificationDateKind, the same kind
                // SetDateTimePickers uses to fill the pickers, so a range filled from the combo
                // matches itself again here.
                ExtCore_DateRange.GetDatesForSelection(context, intSelection, SpecificationDateKind, out dtSelectionFrom, out dtSelectionTo, out intPeriodType);
                if (dtFrom == dtSelectionFrom && dtTo == dtSelectionTo) return intSelection;
            }
            // Equal dates, such as 5 March to 5 March, make an OtherDay, whatever the date.
            if (dtFrom == dtTo)
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.Day;
                return (int)ExtCore_Enum_DateFilter.OtherDay;
            }
            // A Sunday plus six days is a week. For example, Sunday 2 June 2024 to Saturday 8 June
            // 2024 gives OtherWeek.
            if (dtFrom.DayOfWeek == DayOfWeek.Sunday && dtFrom.AddDays(6) == dtTo)
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.Week;
                return (int)ExtCore_Enum_DateFilter.OtherWeek;
            }
            // The from-date is the 1st and the to-date is the last day of the same month number.
            // For example, 1 February 2024 to 29 February 2024 gives OtherMonth.
            if (dtFrom.Month == dtTo.Month && dtFrom.Day == 1 && dtTo.Day == DateTime.DaysInMonth(dtTo.Year, dtTo.Month))
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.Month;
                return (int)ExtCore_Enum_DateFilter.OtherMonth;
            }
            // The from-date must be the 1st of January, April, July or October, and the to-date
            // the last day of the month two later. For example, 1 April to 30 June gives
            // OtherQuarter.
            if (dtFrom.Day == 1 && (dtFrom.Month == 1 || dtFrom.Month == 4 || dtFrom.Month == 7 || dtFrom.Month == 10))
            {
                if (dtTo.Month == dtFrom.Month + 2 && dtTo.Day == DateTime.DaysInMonth(dtTo.Year, dtTo.Month))
                {
                    intPeriodType = (int)ExtCore_Enum_PeriodType.Quarter;
                    return (int)ExtCore_Enum_DateFilter.OtherQuarter;
                }
            }
            // Any from-date on the 1st with a to-date of 31 December is treated as a year here.
            // For example, 1 January 2023 to 31 December 2023 gives OtherYear.
            if (dtFrom.Day == 1 && dtTo.Month == 12 && dtTo.Day == DateTime.DaysInMonth(dtTo.Year, dtTo.Month))
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.Year;
                return (int)ExtCore_Enum_DateFilter.OtherYear;
            }
            // This check uses today's local date. A from-date on the 1st, with a to-date on the
            // same month and day as today, gives OtherYTD.
            DateTime dtNow = DateTime.Now.Date;
            if (dtFrom.Day == 1 && dtTo.Month == dtNow.Month && dtTo.Day == dtNow.Day)
            {
                intPeriodType = (int)ExtCore_Enum_PeriodType.YearToDate;
                return (int)ExtCore_Enum_DateFilter.OtherYTD;
            }
            intPeriodType = (int)ExtCore_Enum_PeriodType.Undefined;
            return (int)ExtCore_Enum_DateFilter.Custom;
        }
        /// <summary>
        /// Takes the column name and the large-date flag from the ExtCore_DescDateTime and passes
        /// them to the main overload.
        /// </summary>
        public string GetSql(ExtCore_DescDateTime descdatetime)
        {
            return GetSql(descdatetime.SqlColName, descdatetime.LargeDateTime);
        }
        /// <summary>
        /// Builds the WHERE fragment for strColName, or an empty string when neither side is
        /// limited. Local dates against a UTC column are always sent as converted fixed dates, even
        /// for a named range. Otherwise Custom and "Other" selections, and named ranges set to
        /// Fixed, use GetSql_Fixed. A named range set to Rolling is left to
        /// ExtCore_DateRange.GetSql_Selection, which gets only the selection id and no picker
        /// dates.
        /// </summary>
        public string GetSql(string strColName, bool flgLargeDateTime)
        {
            string strSql;
            int intSelection;
            bool flgConvert = false;
            if (SpecificationDateKind == DateTimeKind.Local && SqlDateKind == DateTimeKind.Utc)
            {
                flgConvert = true;
            }
            // Refreshes the pickers, so a named range like "Today" uses the current day rather
            // than the day it was chosen.
            if (ReinterpretDateSelection)
            {
                SetDateTimePickers();
            }
            if (flgConvert)
            {
                strSql = "";
                if (ctlDateFrom.Checked)
                {
                    // Each call adds its bound to the fragment built so far. The DateOption asks
                    // for the picker's local value to be converted to UTC.
                    strSql = ExtCore_SqlBuilder.StringFromDateFromAnd(context, strSql, strColName, ctlDateFrom.Value, ExtCore_DateOption.ConvertLocalToUtc);
                }
                if (ctlDateTo.Checked)
                {
                    if (flgLargeDateTime)
                    {
                        strSql = ExtCore_SqlBuilder.StringFromDateToAnd(context, strSql, strColName, ctlDateTo.Value, ExtCore_DateOption.ConvertLocalToUtc);
                    }
                    else
                    {
                        // With flgLargeDateTime false, a to-date on 6 June 2079 adds no upper
                        // bound at all.
                        if (ctlDateTo.Value.Date != new DateTime(2079, 6, 6))
                        {
                            strSql = ExtCore_SqlBuilder.StringFromDateToAnd(context, strSql, strColName, ctlDateTo.Value, ExtCore_DateOption.ConvertLocalToUtc);
                        }
                    }
                }
            }
            else
            {
                if (!ReinterpretDateSelection)
                {
                    strSql = GetSql_Fixed(strColName, flgLargeDateTime);
                }
                else
                {
                    intSelection = ctlDateSelection.GetId();
                    switch ((ExtCore_Enum_DateFilter)intSelection)
                    {
                        case ExtCore_Enum_DateFilter.Custom:
                        case ExtCore_Enum_DateFilter.OtherDay:
                        case ExtCore_Enum_DateFilter.OtherWeek:
                        case ExtCore_Enum_DateFilter.OtherMonth:
                        case ExtCore_Enum_DateFilter.OtherQuarter:
                        case ExtCore_Enum_DateFilter.OtherYear:
                        case ExtCore_Enum_DateFilter.OtherYTD:
                            strSql = GetSql_Fixed(strColName, flgLargeDateTime);
                            break;
                        default:
                            // Id 1 is "Fixed" and id 2 is "Rolling", as added in Prepare.
                            if (ctlFixedOrRolling.GetId() == 1)
                            {
                                strSql = GetSql_Fixed(strColName, flgLargeDateTime);
                            }
                            else
                            {
                                strSql = ExtCore_DateRange.GetSql_Selection(context, strColName, intSelection);
                            }
                            break;
                    }
                }
            }
            // Skipped for an empty fragment, so an open range does not become a lone null test.
            if (NullDateQualifies && strSql != "")
            {
                strSql = ExtCore_SqlTable.StringFromNullOr(context, strSql, strColName);
            }
            return strSql;
        }
        /// <summary>
        /// Same as the two-argument overload, with large dates assumed.
        /// </summary>
        public string GetSql(string strColName)
        {
            return GetSql(strColName, true);
        }
        /// <summary>
        /// Builds bounds from the checked pickers only, with no time-zone conversion. An unchecked
        /// picker leaves its side open, so with both unchecked the result is empty. When
        /// flgLargeDateTime is false, a to-date of 6 June 2079 adds no bound, as in GetSql.
        /// </summary>
        public string GetSql_Fixed(string strColName, bool flgLargeDateTime)
        {
            string strSql = "";
            if (ctlDateFrom.Checked)
            {
                strSql = ExtCore_SqlBuilder.StringFromDateFromAnd(context, strSql, strColName, ctlDateFrom.Value, ExtCore_DateOption.None);
            }
            if (ctlDateTo.Checked)
            {
                if (flgLargeDateTime)
                {
                    strSql = ExtCore_SqlBuilder.StringFromDateToAnd(context, strSql, strColName, ctlDateTo.Value, ExtCore_DateOption.None);
                }
                else
                {
                    if (ctlDateTo.Value.Date != new DateTime(2079, 6, 6))
                    {
                        strSql = ExtCore_SqlBuilder.StringFromDateToAnd(context, strSql, strColName, ctlDateTo.Value, ExtCore_DateOption.None);
                    }
                }
            }
            return strSql;
        }
        /// <summary>
        /// Fills the selection combo with ids from ExtCore_Enum_DateFilter. The Custom entry always
        /// comes first. BeginUpdate and EndUpdate bracket the adds, and the finally block runs
        /// EndUpdate even on the early return below.
        /// </summary>
        public void LoadDateSelection()
        {
            ctlDateSelection.BeginUpdate();
            try
            {
                ctlDateSelection.Add("<Custom, according to dates below>", (int)ExtCore_Enum_DateFilter.Custom);
                // A year-only format offers just the whole-year choices, since the pickers can
                // show nothing finer.
                if (DateFormat == "yyyy")
                {
                    ctlDateSelection.Add("This year", (int)ExtCore_Enum_DateFilter.ThisYear);
                    ctlDateSelection.Add("Last year", (int)ExtCore_Enum_DateFilter.LastYear);
                    ctlDateSelection.Add("Next year", (int)ExtCore_Enum_DateFilter.NextYear);
                    return;
                }
                ctlDateSelection.Add("Yesterday", (int)ExtCore_Enum_DateFilter.Yesterday);
                ctlDateSelection.Add("Today", (int)ExtCore_Enum_DateFilter.Today);
                ctlDateSelection.Add("Tomorrow", (int)ExtCore_Enum_DateFilter.Tomorrow);
                ctlDateSelection.Add("This week", (int)ExtCore_Enum_DateFilter.ThisWeek);
                ctlDateSelection.Add("This month", (int)ExtCore_Enum_DateFilter.ThisMonth);
                ctlDateSelection.Add("This month last year", (int)ExtCore_Enum_DateFilter.ThisMonthLastYear);
                ctlDateSelection.Add("This month two years ago", (int)ExtCore_Enum_DateFilter.ThisMonthTwoYearsAgo);
                ctlDateSelection.Add("This quarter", (int)ExtCore_Enum_DateFilter.ThisQuarter);
                ctlDateSelection.Add("This quarter last year", (int)ExtCore_Enum_DateFilter.ThisQuarterLastYear);
                ctlDateSelection.Add("This quarter two years ago", (int)ExtCore_Enum_DateFilter.ThisQuarterTwoYearsAgo);
                ctlDateSelection.Add("This year", (int)ExtCore_Enum_DateFilter.ThisYear);
                ctlDateSelection.Add("Last week", (int)ExtCore_Enum_DateFilter.LastWeek);
                ctlDateSelection.Add("Last month", (int)ExtCore_Enum_DateFilter.LastMonth);
                ctlDateSelection.Add("Last quarter", (int)ExtCore_Enum_DateFilter.LastQuarter);
                ctlDateSelection.Add("Last year", (int)ExtCore_Enum_DateFilter.LastYear);
                ctlDateSelection.Add("Last 10 days", (int)ExtCore_Enum_DateFilter.Last10Days);
                if (context.global.Developer)
                {
                    ctlDateSelection.Add("Since 10 Days Ago", (int)ExtCore_Enum_DateFilter.Since10DaysAgo);
                }
                ctlDateSelection.Add("Last 30 days", (int)ExtCore_Enum_DateFilter.Last30Days);
                ctlDateSelection.Add("Last 60 days", (int)ExtCore_Enum_DateFilter.Last60Days);
                ctlDateSelection.Add("Last 90 days", (int)ExtCore_Enum_DateFilter.Last90Days);
                ctlDateSelection.Add("Last 365 days", (int)ExtCore_Enum_DateFilter.Last365Days);
                ctlDateSelection.Add("Year-to-date", (int)ExtCore_Enum_DateFilter.YTD);
                ctlDateSelection.Add("Year-to-date last year", (int)ExtCore_Enum_DateFilter.YTDLastYear);
                ctlDateSelection.Add("Year-to-date two years ago", (int)ExtCore_Enum_DateFilter.YTDTwoYearsAgo);
                ctlDateSelection.Add("Year before last", (int)ExtCore_Enum_DateFilter.TwoYearsAgo);
                ctlDateSelection.Add("Next 10 days", (int)ExtCore_Enum_DateFilter.Next10Days);
                ctlDateSelection.Add("Next 30 days", (int)ExtCore_Enum_DateFilter.Next30Days);
                ctlDateSelection.Add("Next 60 days", (int)ExtCore_Enum_DateFilter.Next60Days);
                ctlDateSelection.Add("Next 90 days", (int)ExtCore_Enum_DateFilter.Next90Days);
                ctlDateSelection.Add("Next 365 days", (int)ExtCore_Enum_DateFilter.Next365Days);
                ctlDateSelection.Add("Next week", (int)ExtCore_Enum_DateFilter.NextWeek);
                ctlDateSelection.Add("Next month", (int)ExtCore_Enum_DateFilter.NextMonth);
                ctlDateSelection.Add("Next quarter", (int)ExtCore_Enum_DateFilter.NextQuarter);
                ctlDateSelection.Add("Next year", (int)ExtCore_Enum_DateFilter.NextYear);
                ctlDateSelection.Add("Other day", (int)ExtCore_Enum_DateFilter.OtherDay);
                ctlDateSelection.Add("Other week", (int)ExtCore_Enum_DateFilter.OtherWeek);
                ctlDateSelection.Add("Other month", (int)ExtCore_Enum_DateFilter.OtherMonth);
                ctlDateSelection.Add("Other quarter", (int)ExtCore_Enum_DateFilter.OtherQuarter);
                ctlDateSelection.Add("Other year", (int)ExtCore_Enum_DateFilter.OtherYear);
                ctlDateSelection.Add("Other year-to-date", (int)ExtCore_Enum_DateFilter.OtherYTD);
            }
            finally
            {
                ctlDateSelection.EndUpdate();
            }
        }
        /// <summary>
        /// Moves both pickers forward by one PeriodType unit. The bypass flag keeps the picker
        /// change events from matching the dates again after each single write. After the move the
        /// new dates are matched by GetSelectionForDates, so the combo can change, for example from
        /// "This month" to "Next month", or to an "Other" entry. The combo is set without firing
        /// events, so SetDateTimePickers does not overwrite the dates just moved.
        /// </summary>
        public void OnLinkClicked_Next(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            int intPeriodType;
            int intSelection;
            BypassValueChangedProcessing = true;
            try
            {
                switch ((ExtCore_Enum_PeriodType)PeriodType)
                {
                    case ExtCore_Enum_PeriodType.Day:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddDays(1);
                        ctlDateTo.Value = ctlDateTo.Value.AddDays(1);
                        break;
                    case ExtCore_Enum_PeriodType.Week:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddDays(7);
                        ctlDateTo.Value = ctlDateTo.Value.AddDays(7);
                        break;
                    case ExtCore_Enum_PeriodType.Quarter:
                        // AddMonths keeps the day of the month where it can, so 30 June plus three
                        // months is 30 September. The end date is then passed to GetLastDayOfMonth
                        // so it lands on a month end.
                        ctlDateFrom.Value = ctlDateFrom.Value.AddMonths(3);
                        ctlDateTo.Value = ctlDateTo.Value.AddMonths(3);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    case ExtCore_Enum_PeriodType.Month:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddMonths(1);
                        ctlDateTo.Value = ctlDateTo.Value.AddMonths(1);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    case ExtCore_Enum_PeriodType.Year:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddYears(1);
                        ctlDateTo.Value = ctlDateTo.Value.AddYears(1);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    // Moving a year-to-date range by a year keeps the month and day. The leap-year
                    // check turns 28 February into 29 February in a leap year. For example, 1
                    // January to 28 February 2023 becomes 1 January to 29 February 2024.
                    case ExtCore_Enum_PeriodType.YearToDate:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddYears(1);
                        ctlDateTo.Value = ctlDateTo.Value.AddYears(1);
                        if (DateTime.IsLeapYear(ctlDateTo.Value.Year) && ctlDateTo.Value.Month == 2 && ctlDateTo.Value.Day == 28)
                        {
                            ctlDateTo.Value = new DateTime(ctlDateTo.Value.Year, 2, 29);
                        }
                        break;
                    // Only the period types listed here are expected. Undefined falls through
                    // below without moving any dates.
                    default:
                        throw new ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_DateRangeSelector.CS", "OnLinkClicked_Next", 433);
                    case ExtCore_Enum_PeriodType.Undefined:
                        break;
                }
                // Runs after the dates are moved, so the combo and PeriodType describe the new
                // range before the links are enabled or disabled.
                intSelection = GetSelectionForDates(ctlDateFrom, ctlDateTo, out intPeriodType);
                ctlDateSelection.SetIndex_Id_WithoutFiringEvents(intSelection);
                PeriodType = intPeriodType;
            }
            finally
            {
                BypassValueChangedProcessing = false;
            }
            SetControlsEnableState();
            SetSelectionControlsState();
        }
        /// <summary>
        /// Mirror of OnLinkClicked_Next, with negative steps. Moving back a year from 28 February
        /// 2025 gives 28 February 2024, which the leap-year check then turns into 29 February.
        /// </summary>
        public void OnLinkClicked_Previous(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            int intPeriodType;
            int intSelection;
            BypassValueChangedProcessing = true;
            try
            {
                switch ((ExtCore_Enum_PeriodType)PeriodType)
                {
                    case ExtCore_Enum_PeriodType.Day:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddDays(-1);
                        ctlDateTo.Value = ctlDateTo.Value.AddDays(-1);
                        break;
                    case ExtCore_Enum_PeriodType.Week:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddDays(-7);
                        ctlDateTo.Value = ctlDateTo.Value.AddDays(-7);
                        break;
                    case ExtCore_Enum_PeriodType.Quarter:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddMonths(-3);
                        ctlDateTo.Value = ctlDateTo.Value.AddMonths(-3);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    case ExtCore_Enum_PeriodType.Month:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddMonths(-1);
                        ctlDateTo.Value = ctlDateTo.Value.AddMonths(-1);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    case ExtCore_Enum_PeriodType.Year:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddYears(-1);
                        ctlDateTo.Value = ctlDateTo.Value.AddYears(-1);
                        ctlDateTo.Value = ExtCore_DateTime.GetLastDayOfMonth(context, ctlDateTo.Value);
                        break;
                    case ExtCore_Enum_PeriodType.YearToDate:
                        ctlDateFrom.Value = ctlDateFrom.Value.AddYears(-1);
                        ctlDateTo.Value = ctlDateTo.Value.AddYears(-1);
                        if (DateTime.IsLeapYear(ctlDateTo.Value.Year) && ctlDateTo.Value.Month == 2 && ctlDateTo.Value.Day == 28)
                        {
                            ctlDateTo.Value = new DateTime(ctlDateTo.Value.Year, 2, 29);
                        }
                        break;
                    default:
                        throw new ExtCore_Exception((string)null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\Other\\ExtDesk_DateRangeSelector.CS", "OnLinkClicked_Previous", 494);
                    case ExtCore_Enum_PeriodType.Undefined:
                        break;
                }
                intSelection = GetSelectionForDates(ctlDateFrom, ctlDateTo, out intPeriodType);
                ctlDateSelection.SetIndex_Id_WithoutFiringEvents(intSelection);
                PeriodType = intPeriodType;
            }
            finally
            {
                BypassValueChangedProcessing = false;
            }
            SetControlsEnableState();
            SetSelectionControlsState();
        }
        /// <summary>
        /// Switches between Local and UTC for the dates, updates the link text and fills a named
        /// range's dates again in the new kind. This link only exists when Prepare saw SqlDateKind
        /// as Utc.
        /// </summary>
        public void OnLinkClicked_DateKind(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            if (SpecificationDateKind == DateTimeKind.Utc)
            {
                ctlDateKind.Text = LabelLocal;
                SpecificationDateKind = DateTimeKind.Local;
            }
            else
            {
                ctlDateKind.Text = LabelUtc;
                SpecificationDateKind = DateTimeKind.Utc;
            }
            SetDateTimePickers();
            SetControlsEnableState();
        }
        /// <summary>
        /// Draws a dotted bracket five pixels left of the data column. A vertical line runs from
        /// the selection combo's top to the from-picker's bottom, with short ticks at the combo's
        /// top and the control's bottom edge. The pen is created on every paint and disposed of at
        /// the end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            Brush brush = Brushes.Black;
            base.OnPaint(painteventargs);
            Pen pen = new Pen(brush);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            painteventargs.Graphics.DrawLine(pen, LabelWidth - 5, ctlDateSelection.Top, LabelWidth - 5, ctlDateFrom.Bottom);
            painteventargs.Graphics.DrawLine(pen, LabelWidth - 5, ctlDateSelection.Top, LabelWidth, ctlDateSelection.Top);
            painteventargs.Graphics.DrawLine(pen, LabelWidth - 5, Height - 1, LabelWidth, Height - 1);
            pen.Dispose();
        }
        /// <summary>
        /// A new combo choice fills the pickers for a named range, or sets only PeriodType for
        /// Custom and "Other". The link and combo states are then updated to match.
        /// </summary>
        public void OnSelectedIndexChanged_DateSelection(object sender, EventArgs eventargs)
        {
            SetDateTimePickers();
            SetControlsEnableState();
            SetSelectionControlsState();
        }
        /// <summary>
        /// A user edit of either picker matches the dates again and moves the combo to whatever
        /// they fit. This happens without firing its event, which would otherwise call
        /// SetDateTimePickers and undo the edit.
        /// </summary>
        public void OnValueChanged_DateTimePickers(object sender, EventArgs eventargs)
        {
            int intPeriodType;
            int intSelection;
            if (BypassValueChangedProcessing)
            {
                return;
            }
            intSelection = GetSelectionForDates(ctlDateFrom, ctlDateTo, out intPeriodType);
            ctlDateSelection.SetIndex_Id_WithoutFiringEvents(intSelection);
            PeriodType = intPeriodType;
            SetControlsEnableState();
        }
        /// <summary>
        /// Builds the child controls and must run before any other member that uses them. The
        /// layout stacks the selection and Fixed/Rolling combos, then the from-picker, the two
        /// links and the to-picker. Pickers are filled before the change handlers are registered,
        /// so the first fill raises no matching.
        /// </summary>
        public void Prepare()
        {
            // Set before the combos are built, so SetSelectionControlsState at the end already
            // locks the combo on Fixed.
            if (SqlDateKind == DateTimeKind.Utc)
            {
                SupportRollingDates = false;
            }
            if (!SizeSet)
            {
                SetSize();
            }
            ExtDesk_Layout layout = new ExtDesk_Layout(context, this);
            layout.OpenColumn(LabelWidth);
            ctlDateSelection = layout.CreateComboBox(LabelText, 162, 0, false);
            ctlFixedOrRolling = layout.CreateComboBox(null, 61, 0);
            if (SqlDateKind == DateTimeKind.Utc)
            {
                ctlDateSelection.ctlLabel.Top += 3;
                if (SpecificationDateKind == DateTimeKind.Utc)
                {
                    ctlDateKind = layout.CreateLinkLabel(LabelUtc, OnLinkClicked_DateKind);
                }
                else
                {
                    ctlDateKind = layout.CreateLinkLabel(LabelLocal, OnLinkClicked_DateKind);
                }
            }
            else
            {
                ctlDateSelection.ctlLabel.Top += 10;
            }
            // The from-picker and to-picker take the selection combo's label as their own. This
            // likely lets all three share one caption.
            ctlDateSelection.ctlLabel.Width -= 10;
            LoadDateSelection();
            ctlDateSelection.AutoSizeDropDownWidth();
            // The first two ids stand for Fixed (1) and Rolling (2). Rolling is the default unless
            // SupportRollingDates later forces Fixed.
            ctlDateSelection.SetIndex_Id(InitialSelection);
            ctlFixedOrRolling.Add("Fixed", 1);
            ctlFixedOrRolling.Add("Rolling", 2);
            ctlFixedOrRolling.SetIndex_Id(2);
            // Resets x to the combo's left edge, so the from-picker starts a new row under the
            // combos.
            layout.x = ctlDateSelection.Left;
            ctlDateFrom = layout.CreateDateTimePicker(null, 100, false);
            ctlDateFrom.CustomFormat = DateFormat;
            if (DateFormat == "yyyy")
            {
                ctlDateFrom.ShowUpDown = true;
                ctlDateFrom.ShowCheckBox = false;
            }
            if (ctlDateFrom.ctlLabel != null)
                ctlDateFrom.ctlLabel.Width -= 10;
            // Pickers start unchecked, so with a Custom InitialSelection no bound applies until
            // the user ticks one.
            ctlDateFrom.Checked = false;
            ctlDateFrom.ctlLabel = ctlDateSelection.ctlLabel;
            // The links sit 2 pixels higher than the pickers. They are pulled 5 pixels together,
            // then y is put back for the to-picker.
            layout.y -= 2;
            ctlPrevious = layout.CreateLinkLabel("<", 10, OnLinkClicked_Previous);
            layout.x -= 5;
            ctlNext = layout.CreateLinkLabel(">", 10, OnLinkClicked_Next);
            layout.y += 2;
            ctlDateTo = layout.CreateDateTimePicker(null, 100);
            ctlDateTo.CustomFormat = DateFormat;
            if (DateFormat == "yyyy")
            {
                ctlDateTo.ShowUpDown = true;
                ctlDateTo.ShowCheckBox = false;
            }
            ctlDateTo.Checked = false;
            ctlDateTo.ctlLabel = ctlDateSelection.ctlLabel;
            layout.CloseColumn();
            layout.Initializing = false;
            SetDateTimePickers();
            ctlDateSelection.RegisterSelectedIndexChanged(OnSelectedIndexChanged_DateSelection);
            ctlDateFrom.RegisterValueChanged(OnValueChanged_DateTimePickers);
            ctlDateTo.RegisterValueChanged(OnValueChanged_DateTimePickers);
            // Reset after SetDateTimePickers, so the arrow links start disabled even when a named
            // range was chosen.
            PeriodType = (int)ExtCore_Enum_PeriodType.Undefined;
            SetControlsEnableState();
            SetSelectionControlsState();
        }
        /// <summary>
        /// Both pickers are created in Prepare, so this must be called after it.
        /// </summary>
        public void PrepareForLargeDates()
        {
            ctlDateFrom.PrepareForLargeDate();
            ctlDateTo.PrepareForLargeDate();
        }
        /// <summary>
        /// Brings back the state saved by Checkpoint, without firing change events. Custom and
        /// "Other" selections get their saved dates and PeriodType back. A named range is computed
        /// again for today instead, so a saved "Today" means the current day. Each picker write is
        /// bracketed by the extension's SkipEventProcessing flag, and the finally blocks clear it
        /// even if a write throws.
        /// </summary>
        public void Restore()
        {
            int intPeriodType;
            int intSelection;
            DateTime dtDateFrom;
            DateTime dtDateTo;
            ctlFixedOrRolling.Restore();
            ctlDateSelection.Restore_WithoutFiringEvents();
            intSelection = ctlDateSelection.GetId();
            switch ((ExtCore_Enum_DateFilter)intSelection)
            {
                case ExtCore_Enum_DateFilter.Custom:
                case ExtCore_Enum_DateFilter.OtherDay:
                case ExtCore_Enum_DateFilter.OtherWeek:
                case ExtCore_Enum_DateFilter.OtherMonth:
                case ExtCore_Enum_DateFilter.OtherQuarter:
                case ExtCore_Enum_DateFilter.OtherYear:
                case ExtCore_Enum_DateFilter.OtherYTD:
                    ctlDateFrom.Restore_WithoutFiringEvents();
                    ctlDateTo.Restore_WithoutFiringEvents();
                    PeriodType = Checkpoint_PeriodType;
                    break;
                default:
                    ExtCore_DateRange.GetDatesForSelection(context, intSelection, SpecificationDateKind, out dtDateFrom, out dtDateTo, out intPeriodType);
                    ctlDateFrom.Extension.SkipEventProcessing = true;
                    try
                    {
                        ctlDateFrom.Checked = true;
                        ctlDateFrom.Value = dtDateFrom;
                        ctlDateFrom.SetFormatNormal();
                    }
                    finally
                    {
                        ctlDateFrom.Extension.SkipEventProcessing = false;
                    }
                    ctlDateTo.Extension.SkipEventProcessing = true;
                    try
                    {
                        ctlDateTo.Checked = true;
                        ctlDateTo.Value = dtDateTo;
                        ctlDateTo.SetFormatNormal();
                    }
                    finally
                    {
                        ctlDateTo.Extension.SkipEventProcessing = false;
                    }
                    PeriodType = intPeriodType;
                    if (string.IsNullOrEmpty(DateFormat))
                    {
                        ctlDateFrom.SetFormatNormal();
                        ctlDateTo.SetFormatNormal();
                    }
                    break;
            }
            SetControlsEnableState();
            SetSelectionControlsState();
        }
        /// <summary>
        /// The "&lt;" and "&gt;" links are enabled exactly when PeriodType is anything other than
        /// Undefined.
        /// </summary>
        public void SetControlsEnableState()
        {
            if (PeriodType == (int)ExtCore_Enum_PeriodType.Undefined)
            {
                ctlPrevious.Enabled = false;
                ctlNext.Enabled = false;
                return;
            }
            ctlPrevious.Enabled = true;
            ctlNext.Enabled = true;
        }
        /// <summary>
        /// Custom and "Other" selections hide the Fixed/Rolling combo and give the whole
        /// ControlDataWidth to the selection combo. A named range shares the width instead: with a
        /// 61-pixel Fixed/Rolling combo the selection gets 224 - 61 - 1 = 162. When rolling dates
        /// are not supported, the combo is set to Fixed and disabled, and nothing here enables it
        /// again.
        /// </summary>
        public void SetSelectionControlsState()
        {
            ExtCore_Enum_DateFilter enDateFilter = (ExtCore_Enum_DateFilter)ctlDateSelection.GetId();
            switch (enDateFilter)
            {
                case ExtCore_Enum_DateFilter.Custom:
                case ExtCore_Enum_DateFilter.OtherDay:
                case ExtCore_Enum_DateFilter.OtherWeek:
                case ExtCore_Enum_DateFilter.OtherMonth:
                case ExtCore_Enum_DateFilter.OtherQuarter:
                case ExtCore_Enum_DateFilter.OtherYear:
                case ExtCore_Enum_DateFilter.OtherYTD:
                    ctlFixedOrRolling.Visible = false;
                    ctlDateSelection.Width = ControlDataWidth;
                    break;
                default:
                    ctlDateSelection.Width = ControlDataWidth - ctlFixedOrRolling.Width - 1;
                    ctlFixedOrRolling.Visible = true;
                    if (!SupportRollingDates)
                    {
                        ctlFixedOrRolling.SetIndex_Id(1);
                        ctlFixedOrRolling.Enabled = false;
                    }
                    break;
            }
        }
        /// <summary>
        /// Makes the pickers and PeriodType agree with the combo. A named range is computed in
        /// SpecificationDateKind, and both pickers are checked and filled. Custom and "Other" leave
        /// the dates as they are and only set the period that the arrow links will step by. The
        /// bypass flag stops the first picker write from being matched together with the old value
        /// of the other picker.
        /// </summary>
        public void SetDateTimePickers()
        {
            BypassValueChangedProcessing = true;
            try
            {
                DateTime dtStartDate, dtEndDate;
                int intDateSelection;
                int intSelection = ctlDateSelection.GetId();
                ExtCore_Enum_DateFilter enDateFilter = (ExtCore_Enum_DateFilter)intSelection;
                switch (enDateFilter)
                {
                    case ExtCore_Enum_DateFilter.Custom:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Undefined;
                        break;
                    case ExtCore_Enum_DateFilter.OtherDay:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Day;
                        break;
                    case ExtCore_Enum_DateFilter.OtherWeek:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Week;
                        break;
                    case ExtCore_Enum_DateFilter.OtherMonth:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Month;
                        break;
                    case ExtCore_Enum_DateFilter.OtherQuarter:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Quarter;
                        break;
                    case ExtCore_Enum_DateFilter.OtherYear:
                        PeriodType = (int)ExtCore_Enum_PeriodType.Year;
                        break;
                    case ExtCore_Enum_DateFilter.OtherYTD:
                        PeriodType = (int)ExtCore_Enum_PeriodType.YearToDate;
                        break;
                    default:
                        // The last out value is the period type for this named range, and it is
                        // stored as PeriodType.
                        ExtCore_DateRange.GetDatesForSelection(context, intSelection, SpecificationDateKind, out dtStartDate, out dtEndDate, out intDateSelection);
                        ctlDateFrom.Checked = true;
                        ctlDateFrom.Value = dtStartDate;
                        ctlDateTo.Checked = true;
                        ctlDateTo.Value = dtEndDate;
                        PeriodType = intDateSelection;
                        // Only with no custom format are the pickers switched back to their normal
                        // format.
                        if (string.IsNullOrEmpty(DateFormat))
                        {
                            ctlDateFrom.SetFormatNormal();
                            ctlDateTo.SetFormatNormal();
                        }
                        break;
                }
            }
            finally
            {
                BypassValueChangedProcessing = false;
            }
        }
        /// <summary>
        /// Sets the size of the whole control. With the default LabelWidth of 100, the width is 100
        /// + 224 + 2 + 4 = 330. The height is 42, or 44 when experimental fonts are on.
        /// </summary>
        public void SetSize()
        {
            this.Width = LabelWidth + ControlDataWidth + 2 + 4;
            this.Height = 42;
            if (context.global.ExperimentalFonts)
            {
                this.Height = 44;
            }
            SizeSet = true;
        }
    }
}
