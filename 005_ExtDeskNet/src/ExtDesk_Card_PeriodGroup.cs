/*
 * Edits one metric period group record in a card dialog, either as a single period (a named date
 * type or custom from/to dates) or as a group of periods that spans a range of years.
 * PrepareControls builds the layout and fills the combo lists. Read seeds a new record or copies
 * the selected row from sqlperiodgroupGrid, and PrepareControlsAfterBind then pushes the stored
 * values into the radio buttons, year combos and date pickers before it wires the remaining
 * handlers. Event handlers keep dependent controls in step, mostly inside
 * BeginControlsUpdate/EndControlsUpdate pairs, and SetControlsState enables or hides controls for
 * the active mode. Validate checks the inputs that mode requires, and ActionApply writes the type
 * code, years and dates back into sqlperiodgroup.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace ExtDeskNet
{
  /// <summary>
  /// Derives from ExtDesk_Panel_Card and overrides its Read, Validate, PrepareControls,
  /// PrepareControlsAfterBind, SetControlsState, ActionApply and ActionDelete steps.
  /// </summary>
  public class ExtDesk_Card_PeriodGroup : ExtDesk_Panel_Card
  {
    /// <summary>
    /// The first two pickers hold the single-period range. The group pickers hold the start of the
    /// from year and the end of the to year for a period group, and they are visible only while the
    /// fiscal checkbox is on.
    /// </summary>
    public ExtDesk_DateTimePicker ctlDateFrom { get; set; }
    public ExtDesk_DateTimePicker ctlDateTo { get; set; }
    public ExtDesk_DateTimePicker ctlGroupDateFrom { get; set; }
    public ExtDesk_DateTimePicker ctlGroupDateTo { get; set; }

    public ExtDesk_CheckBox ctlDescending { get; set; }
    public ExtDesk_CheckBox ctlFiscalYear { get; set; }
    public ExtDesk_CheckBox ctlIncludeCurrentYear { get; set; }

    public ExtDesk_ComboBox ctlHeadingFormat { get; set; }
    public ExtDesk_ComboBox ctlNumberOfLastYears { get; set; }
    public ExtDesk_ComboBox ctlYearFrom { get; set; }
    public ExtDesk_ComboBox ctlYearTo { get; set; }
    public ExtDesk_ComboBox ctlGroupType { get; set; }
    public ExtDesk_ComboBox ctlSingleType { get; set; }

    /// <summary>
    /// Parenthesis labels around the group date pickers; SetControlsState shows and hides them
    /// together with those pickers.
    /// </summary>
    public ExtDesk_Label ctlGroupDateFromLeadingString { get; set; }
    public ExtDesk_Label ctlGroupDateFromTrailingString { get; set; }
    public ExtDesk_Label ctlGroupDateToLeadingString { get; set; }
    public ExtDesk_Label ctlGroupDateToTrailingString { get; set; }

    /// <summary>
    /// ctlSingle and ctlMultiple choose the mode; ctlIncludeLastYears and ctlSpecifyYearRange are
    /// the two year-selection options inside the period-group block.
    /// </summary>
    public ExtDesk_RadioButton ctlIncludeLastYears { get; set; }
    public ExtDesk_RadioButton ctlMultiple { get; set; }
    public ExtDesk_RadioButton ctlSingle { get; set; }
    public ExtDesk_RadioButton ctlSpecifyYearRange { get; set; }

    /// <summary>
    /// The record being edited; the constructor creates it and hands it to the base card as
    /// sqltable, and the bound controls read from and write to its fields.
    /// </summary>
    public ExtCore_SqlTable_MetricPeriodGroup sqlperiodgroup { get; set; }
    /// <summary>
    /// Never set in this class; Read copies the selected row from it when editing an existing
    /// record, so it must be assigned before Read runs in that case.
    /// </summary>
    public ExtCore_SqlTable_MetricPeriodGroup sqlperiodgroupGrid { get; set; }

    public ExtDesk_Card_PeriodGroup(ExtCore_Context context, Control controlOwner) : base(context, controlOwner)
      /*==========================================================================================================*/
    {
      WindowId = 52676;

      WindowPreferenceVersion = 2;

      // The card shows a Delete button but no Save button and no tab control.
      IncludeTabControl = false;
      ShowDeleteButton = true;
      ShowSaveButton = false;

      sqlperiodgroup = new ExtCore_SqlTable_MetricPeriodGroup(context);

      sqlperiodgroup.SelectAll();

      // The base card works against sqltable, so pointing it at the same instance makes base
      // binding and the code here share one record.
      sqltable = sqlperiodgroup;
    }
    public override void ActionApply()
      /*==============================*/
    {
      int intType;

      // BindUpdate runs first. The assignments below then set Type, the year limits and the dates,
      // which no control is bound to, and restate the last-years fields from their controls.
      BindUpdate();

      // Period-group mode stores type 52651 with the year range; anything else stores 52650 with
      // the single-period dates. PrepareControlsAfterBind reads the same 52651 value back to pick
      // the mode.
      if (ctlMultiple.Checked)
      {
        intType = 52651;

        sqlperiodgroup.Type.AssignIfDifferent(intType);

        // Zero is stored when no year is chosen. The blank list entry also carries id 0, so both
        // cases save the same value, and PrepareControlsAfterBind skips restoring it.
        int YearBase = 0;

        if (ctlYearFrom.SelectedIndex != -1)  // If it was explicitly selected.
        {
          YearBase = ctlYearFrom.GetId();
        }

        sqlperiodgroup.YearBase.AssignIfDifferent(YearBase);

        int YearLimit = 0;

        if (ctlYearTo.SelectedIndex != -1)  // If it was explicitly selected.
        {
          YearLimit = ctlYearTo.GetId();
        }

        sqlperiodgroup.YearLimit.AssignIfDifferent(YearLimit);

        // The group dates are stored from the pickers even while hidden, so outside fiscal mode
        // they hold whatever SetGroupDates or the year handlers last put there.
        sqlperiodgroup.DateBase.AssignIfDifferent(ctlGroupDateFrom.Value);
        sqlperiodgroup.DateLimit.AssignIfDifferent(ctlGroupDateTo.Value);

        sqlperiodgroup.IncludeLastYears.AssignIfDifferent(ctlIncludeLastYears.Checked);
        sqlperiodgroup.NumberLastYears.AssignIfDifferent(ctlNumberOfLastYears.GetId());
        sqlperiodgroup.IncludeCurrentYear.AssignIfDifferent(ctlIncludeCurrentYear.Checked);
      }
      else
      {
        intType = 52650;

        sqlperiodgroup.Type.AssignIfDifferent(intType);

        // For a named type these picker values were filled by SetDates; for the custom type they
        // come from the user.
        sqlperiodgroup.DateBase.AssignIfDifferent(ctlDateFrom.Value);
        sqlperiodgroup.DateLimit.AssignIfDifferent(ctlDateTo.Value);
      }

    }
    public override void ActionDelete()
      /*===============================*/
    {
      // The dialog result is OK for a delete as well, so DeleteOccurred is the flag that marks
      // this close as a delete.
      DeleteOccurred = true;

      ReturnToParentForm(DialogResult.OK);
    }
    public void LoadGroups()
      /*===================*/
    {
      // Each entry pairs display text with an id that GetId and SetIndex_Id work on; 52671 is the
      // one OnCheckedChanged_Multiple and Read pick as the default.
      ctlGroupType.Add("List months; for each month, list years", 52673);

      ctlGroupType.Add("List quarters; for each quarter, list years", 52672);

      ctlGroupType.Add("List years", 52669);

      ctlGroupType.Add("List years; for each year, list months", 52670);

      ctlGroupType.Add("List years; for each year, list quarters", 52671);

      ctlGroupType.Add("List years-to-date", 53065);
    }
    public void LoadHeadingFormats()
      /*===========================*/
    {
      // Entries carry no id. The combo is editable and bound as a string, so the text itself,
      // placeholders included, is what gets stored. The first entry is blank.
      ctlHeadingFormat.Add("");

      ctlHeadingFormat.Add("[Year]");

      ctlHeadingFormat.Add("[YY]");

      ctlHeadingFormat.Add("Fiscal [Year]");

      ctlHeadingFormat.Add("Fiscal [YY]");

      ctlHeadingFormat.Add("Fiscal [Year] YTD");

      ctlHeadingFormat.Add("Fiscal [YY] YTD");

      ctlHeadingFormat.Add("FY [Year]");

      ctlHeadingFormat.Add("FY [YY]");

      ctlHeadingFormat.Add("FY [Year] YTD");

      ctlHeadingFormat.Add("FY [YY] YTD");

      ctlHeadingFormat.Add("FYTD [Year]");

      ctlHeadingFormat.Add("FYTD [YY]");
  }
    public void LoadNumberOfLastYears()
      /*==============================*/
    {
      // Each id equals the shown count, from 0 for the blank entry up to 20.
      // SetYearRangeFromNumberLastYearsAndCurrentYearSettings subtracts that id from the current
      // year.
      ctlNumberOfLastYears.Add("", 0);

      ctlNumberOfLastYears.Add("1", 1);

      ctlNumberOfLastYears.Add("2", 2);

      ctlNumberOfLastYears.Add("3", 3);

      ctlNumberOfLastYears.Add("4", 4);

      ctlNumberOfLastYears.Add("5", 5);

      ctlNumberOfLastYears.Add("6", 6);

      ctlNumberOfLastYears.Add("7", 7);

      ctlNumberOfLastYears.Add("8", 8);

      ctlNumberOfLastYears.Add("9", 9);

      ctlNumberOfLastYears.Add("10", 10);

      ctlNumberOfLastYears.Add("11", 11);

      ctlNumberOfLastYears.Add("12", 12);

      ctlNumberOfLastYears.Add("13", 13);

      ctlNumberOfLastYears.Add("14", 14);

      ctlNumberOfLastYears.Add("15", 15);

      ctlNumberOfLastYears.Add("16", 16);

      ctlNumberOfLastYears.Add("17", 17);

      ctlNumberOfLastYears.Add("18", 18);

      ctlNumberOfLastYears.Add("19", 19);

      ctlNumberOfLastYears.Add("20", 20);
    }
    public void LoadTypes()
      /*==================*/
    {
      // This first entry's id, 49907, is the custom type. SetDates leaves the pickers alone for
      // it, SetControlsState_SingleChecked enables them, and Validate demands a date range.
      ctlSingleType.Add("<custom, according to dates below>", 49907);

      ctlSingleType.Add("Yesterday", 49933);

      ctlSingleType.Add("Today", 49906);

      ctlSingleType.Add("Tomorrow", 52588);

      ctlSingleType.Add("This week", 49908);

      ctlSingleType.Add("This month", 49909);

      ctlSingleType.Add("This month last year", 49927);

      ctlSingleType.Add("This month two years ago", 49944);

      ctlSingleType.Add("This quarter", 49922);

      ctlSingleType.Add("This quarter last year", 49928);

      ctlSingleType.Add("This quarter two years ago", 49947);

      ctlSingleType.Add("This year", 49910);

      ctlSingleType.Add("Last week", 49912);

      ctlSingleType.Add("Last month", 49911);

      ctlSingleType.Add("Last quarter", 49923);

      ctlSingleType.Add("Last year", 49913);

      ctlSingleType.Add("Last 10 days", 49914);

      // Listed only when context.global.Developer is set.
      if (context.global.Developer)
      {
        ctlSingleType.Add("Since 10 Days Ago", 53691);
      }

      ctlSingleType.Add("Last 30 days", 49915);

      ctlSingleType.Add("Last 60 days", 49916);

      ctlSingleType.Add("Last 90 days", 49917);

      ctlSingleType.Add("Last 365 days", 52298);

      ctlSingleType.Add("Year-to-date", 49937);

      ctlSingleType.Add("Year-to-date last year", 49938);

      ctlSingleType.Add("Year-to-date two years ago", 49941);

      ctlSingleType.Add("Year before last", 50018);

      ctlSingleType.Add("Next 10 days", 50051);

      ctlSingleType.Add("Next 30 days", 50052);

      ctlSingleType.Add("Next 60 days", 50053);

      ctlSingleType.Add("Next 90 days", 50054);

      ctlSingleType.Add("Next 365 days", 52299);

      ctlSingleType.Add("Next week", 50057);

      ctlSingleType.Add("Next month", 50055);

      ctlSingleType.Add("Next quarter", 50056);

      ctlSingleType.Add("Next year", 50058);
  }
    public void LoadYears()
      /*==================*/
    {
      // Both year lists start with a blank entry of id 0, followed by 2001 through 2030 with the
      // id equal to the year. The handlers build dates straight from that id, and SetIndex_Id
      // looks years up by it.
      ctlYearFrom.Add("", 0);

      ctlYearFrom.Add("2001", 2001);

      ctlYearFrom.Add("2002", 2002);

      ctlYearFrom.Add("2003", 2003);

      ctlYearFrom.Add("2004", 2004);

      ctlYearFrom.Add("2005", 2005);

      ctlYearFrom.Add("2006", 2006);

      ctlYearFrom.Add("2007", 2007);

      ctlYearFrom.Add("2008", 2008);

      ctlYearFrom.Add("2009", 2009);

      ctlYearFrom.Add("2010", 2010);

      ctlYearFrom.Add("2011", 2011);

      ctlYearFrom.Add("2012", 2012);

      ctlYearFrom.Add("2013", 2013);

      ctlYearFrom.Add("2014", 2014);

      ctlYearFrom.Add("2015", 2015);

      ctlYearFrom.Add("2016", 2016);

      ctlYearFrom.Add("2017", 2017);

      ctlYearFrom.Add("2018", 2018);

      ctlYearFrom.Add("2019", 2019);

      ctlYearFrom.Add("2020", 2020);

      ctlYearFrom.Add("2021", 2021);

      ctlYearFrom.Add("2022", 2022);

      ctlYearFrom.Add("2023", 2023);

      ctlYearFrom.Add("2024", 2024);

      ctlYearFrom.Add("2025", 2025);

      ctlYearFrom.Add("2026", 2026);

      ctlYearFrom.Add("2027", 2027);

      ctlYearFrom.Add("2028", 2028);

      ctlYearFrom.Add("2029", 2029);

      ctlYearFrom.Add("2030", 2030);
      // ctlYearTo gets the same list as ctlYearFrom.
      ctlYearTo.Add("", 0);

      ctlYearTo.Add("2001", 2001);

      ctlYearTo.Add("2002", 2002);

      ctlYearTo.Add("2003", 2003);

      ctlYearTo.Add("2004", 2004);

      ctlYearTo.Add("2005", 2005);

      ctlYearTo.Add("2006", 2006);

      ctlYearTo.Add("2007", 2007);

      ctlYearTo.Add("2008", 2008);

      ctlYearTo.Add("2009", 2009);

      ctlYearTo.Add("2010", 2010);

      ctlYearTo.Add("2011", 2011);

      ctlYearTo.Add("2012", 2012);

      ctlYearTo.Add("2013", 2013);

      ctlYearTo.Add("2014", 2014);

      ctlYearTo.Add("2015", 2015);

      ctlYearTo.Add("2016", 2016);

      ctlYearTo.Add("2017", 2017);

      ctlYearTo.Add("2018", 2018);

      ctlYearTo.Add("2019", 2019);

      ctlYearTo.Add("2020", 2020);

      ctlYearTo.Add("2021", 2021);

      ctlYearTo.Add("2022", 2022);

      ctlYearTo.Add("2023", 2023);

      ctlYearTo.Add("2024", 2024);

      ctlYearTo.Add("2025", 2025);

      ctlYearTo.Add("2026", 2026);

      ctlYearTo.Add("2027", 2027);

      ctlYearTo.Add("2028", 2028);

      ctlYearTo.Add("2029", 2029);

      ctlYearTo.Add("2030", 2030);
    }
    public void OnCheckedChanged_Fiscal(object sender, EventArgs eventargs)
      /*===================================================================*/
    {
      // Begin/End are paired through try/finally so EndControlsUpdate runs even if a step throws.
      // Toggling fiscal mode in either direction clears any heading format text.
      BeginControlsUpdate();

      try
      {
        ctlHeadingFormat.Text = "";
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnCheckedChanged_IncludeCurrentYear(object sender, EventArgs eventargs)
      /*=============================================================================*/
    {
      BeginControlsUpdate();

      try
      {
        // Recomputes only while one of the two options is on, so when both are off the year combos
        // keep their values.
        if (ctlIncludeCurrentYear.Checked || ctlIncludeLastYears.Checked)
        {
          SetYearRangeFromNumberLastYearsAndCurrentYearSettings();
        }
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnCheckedChanged_IncludeLastYears(object sender, EventArgs eventargs)
      /*==============================================================================*/
    {
      // Acts only when the option is switched on; unchecking it leaves everything as it is.
      if (!ctlIncludeLastYears.Checked)
      {
        return;
      }

      BeginControlsUpdate();

      try
      {
        // Turning the option on resets the count to 4 years without firing the count combo's
        // handler, then derives the year range once here.
        ctlNumberOfLastYears.SetIndex_Id_WithoutFiringEvents(4);

        SetYearRangeFromNumberLastYearsAndCurrentYearSettings();
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnCheckedChanged_Multiple(object sender, EventArgs eventargs)
      /*======================================================================*/
    {
      // The radio also raises this handler when it turns off; that case is ignored.
      if (!ctlMultiple.Checked)
      {
        return;
      }

      BeginControlsUpdate();

      try
      {
        // Switching to period-group mode clears the single type and seeds the defaults Read uses
        // for a new record: group type 52671 and the last 4 years plus the current year. The
        // WithoutFiringEvents calls keep the IncludeLastYears and NumberOfLastYears handlers from
        // running, so the range is derived once, below.
        ctlSingleType.SelectedIndex = -1;

        ctlGroupType.SetIndex_Id(52671);

        ctlIncludeLastYears.AssignWithoutFiringEvents(true);

        int intNumberLastYears = 4;

        ctlNumberOfLastYears.SetIndex_Id_WithoutFiringEvents(intNumberLastYears);

        ctlIncludeCurrentYear.AssignWithoutFiringEvents(true);

        SetYearRangeFromNumberLastYearsAndCurrentYearSettings();

        ctlHeadingFormat.Text = "";
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnCheckedChanged_Single(object sender, EventArgs eventargs)
      /*====================================================================*/
    {
      // Only the newly checked state acts.
      if (!ctlSingle.Checked)
      {
        return;
      }

      BeginControlsUpdate();

      try
      {
        // Every period-group input is reset. The single type falls back to the custom entry 49907,
        // for which SetDates leaves the date pickers unchanged.
        ctlGroupType.SetIndex_Id(-1);
        ctlIncludeLastYears.Checked = false;
        ctlNumberOfLastYears.SetIndex_Id_WithoutFiringEvents(0);
        ctlIncludeCurrentYear.Checked = false;

        ctlSpecifyYearRange.Checked = false;

        ctlYearFrom.SelectedIndex = -1;
        ctlYearTo.SelectedIndex = -1;

        ctlFiscalYear.Checked = false;

        ctlHeadingFormat.SelectedIndex = -1;

        ctlDescending.Checked = false;

        ctlSingleType.SetIndex_Id(49907);
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnCheckedChanged_SpecifyYearRange(object sender, EventArgs eventargs)
      /*=============================================================================*/
    {
      // Runs on both check and uncheck. The last-years count goes to the blank entry (0) and the
      // current-year option is cleared.
      BeginControlsUpdate();

      try
      {
        ctlNumberOfLastYears.SetIndex_Id_WithoutFiringEvents(0);

        ctlIncludeCurrentYear.Checked = false;
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnSelectedIndexChanged_GroupType(object sender, EventArgs eventargs)
      /*=============================================================================*/
    {
    }
    public void OnSelectedIndexChanged_SingleType(object sender, EventArgs eventargs)
      /*=============================================================================*/
    {
      BeginControlsUpdate();

      try
      {
        // A new single type recomputes the picker dates through SetDates; the custom entry leaves
        // them unchanged.
        SetDates();
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnSelectedIndexChanged_YearFrom(object sender, EventArgs eventargs)
      /*============================================================================*/
    {
      BeginControlsUpdate();

      try
      {
        // No selection and the blank entry (id 0) both uncheck the from picker; a real year checks
        // it and sets 1 January of that year. IndicateUpdateOccurred runs after EndControlsUpdate,
        // outside the paired block.
        if (ctlYearFrom.SelectedIndex == -1)
        {
          ctlGroupDateFrom.Checked = false;
        }
        else
        {
          if (ctlYearFrom.GetId() == 0)
          {
            ctlGroupDateFrom.Checked = false;
          }
          else
          {
            ctlGroupDateFrom.Checked = true;

            int intYear = ctlYearFrom.GetId();

            ctlGroupDateFrom.Value = new DateTime(intYear, 1, 1);

          }
        }
      }

      finally
      {
        EndControlsUpdate();
      }

      IndicateUpdateOccurred();
    }
    public void OnSelectedIndexChanged_NumberOfLastsYears(object sender, EventArgs eventargs)
      /*=====================================================================================*/
    {
      BeginControlsUpdate();

      try
      {
        // A changed count rederives the year combos from the count and the current-year option.
        SetYearRangeFromNumberLastYearsAndCurrentYearSettings();
      }

      finally
      {
        EndControlsUpdate();
      }
    }
    public void OnSelectedIndexChanged_YearTo(object sender, EventArgs eventargs)
      /*==========================================================================*/
    {
      BeginControlsUpdate();

      try
      {
        // Mirrors the from handler but uses 31 December, so the group range covers whole years:
        // years A to B give 1 January of A through 31 December of B.
        if (ctlYearTo.SelectedIndex == -1)
        {
          ctlGroupDateTo.Checked = false;
        }
        else
        {
          if (ctlYearTo.GetId() == 0)
          {
            ctlGroupDateTo.Checked = false;
          }
          else
          {
            ctlGroupDateTo.Checked = true;

            int intYear = ctlYearTo.GetId();

            ctlGroupDateTo.Value = new DateTime(intYear, 12, 31);
          }
        }
      }

      finally
      {
        EndControlsUpdate();
      }

      IndicateUpdateOccurred();
    }
    public void OnValueChanged_DateFrom(object sender, EventArgs eventargs)
      /*===================================================================*/
    {
      // Any edit of a single-period date only marks the card as updated.
      IndicateUpdateOccurred();
    }
    public void OnValueChanged_DateTo(object sender, EventArgs eventargs)
      /*=================================================================*/
    {
      IndicateUpdateOccurred();
    }
    /// <summary>
    /// Controls are laid out top to bottom, with the group controls indented under ctlMultiple. The
    /// Load methods run only after every combo exists. The handlers registered here are already
    /// attached while PrepareControlsAfterBind sets control values; the mode, type, year and
    /// single-date handlers are attached only at its end.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      /*==============================================================================*/
    {
      layout.OpenSection();

      layout.OpenColumn();

      ctlSingle = layout.CreateRadioButton("Single Period", 200, true);

      layout.OpenIndent();

      // Combos given a sqlperiodgroup field are bound to it. ctlYearFrom, ctlYearTo and the date
      // pickers have no field and are read and written by hand in ActionApply and
      // PrepareControlsAfterBind.
      ctlSingleType = layout.CreateComboBox("Type", 300, 255, sqlperiodgroup.SingleType);

      ctlDateFrom = layout.CreateDateTimePicker("Date Range", 100, false);

      layout.CreateLabel("to", 15);

      ctlDateTo = layout.CreateDateTimePicker(null, 100);

      layout.CloseIndent();

      layout.NewHalfLine();

      ctlMultiple = layout.CreateRadioButton("Period Group", 200, true);

      layout.OpenIndent();

      ctlGroupType = layout.CreateComboBox("Type", 300, 255, sqlperiodgroup.GroupType);

      layout.OpenGroup();

      ctlIncludeLastYears = layout.CreateRadioButton("Include last ", 80, sqlperiodgroup.IncludeLastYears, false);
      ctlNumberOfLastYears = layout.CreateComboBox(null, 40, 2, sqlperiodgroup.NumberLastYears, false);
      layout.CreateLabel("year(s)", 50, true);

      // The layout.x shifts nudge the next control to the right on the current row.
      layout.x += 20;
      ctlIncludeCurrentYear = layout.CreateCheckBox("In addition, include current year", 250, sqlperiodgroup.IncludeCurrentYear, true);

      ctlSpecifyYearRange = layout.CreateRadioButton("Specify year range", 200);
      layout.OpenIndent();
      ctlYearFrom = layout.CreateComboBox("Year From ", 100, 255, false);
      layout.x += 5;
      ctlGroupDateFromLeadingString = layout.CreateLabel("(", 10);
      ctlGroupDateFrom = layout.CreateDateTimePicker(null, 100, false);
      ctlGroupDateFromTrailingString = layout.CreateLabel(")", 10, true);

      ctlYearTo = layout.CreateComboBox("Year To", 100, 255, false);
      layout.x += 5;
      ctlGroupDateToLeadingString = layout.CreateLabel("(", 10);
      ctlGroupDateTo = layout.CreateDateTimePicker(null, 100, false);
      ctlGroupDateToTrailingString = layout.CreateLabel(")", 10, true);
      layout.CloseIndent();

      ctlFiscalYear = layout.CreateCheckBox("Fiscal (vs calendar)", 350, sqlperiodgroup.FiscalYear);

      layout.CloseGroup();

      ctlHeadingFormat = layout.CreateComboBox("Heading Format", 300, sqlperiodgroup.HeadingFormat);
      // DropDown style lets the user type a heading format that is not in the list, and
      // BoundAsString binds the typed text rather than an id.
      ctlHeadingFormat.DropDownStyle = ComboBoxStyle.DropDown;
      ctlHeadingFormat.BoundAsString = true;

      ctlDescending = layout.CreateCheckBox("Display most recent period on top", 250, sqlperiodgroup.Descending);

      layout.CloseIndent();

      layout.CloseColumn();

      layout.CloseSection();

      LoadHeadingFormats();
      LoadTypes();
      LoadGroups();
      LoadNumberOfLastYears();
      LoadYears();

      ctlNumberOfLastYears.RegisterSelectedIndexChanged(OnSelectedIndexChanged_NumberOfLastsYears);
      
      ctlIncludeLastYears.RegisterCheckedChanged(OnCheckedChanged_IncludeLastYears);

      ctlIncludeCurrentYear.RegisterCheckedChanged(OnCheckedChanged_IncludeCurrentYear);

      ctlSpecifyYearRange.RegisterCheckedChanged(OnCheckedChanged_SpecifyYearRange);

      ctlFiscalYear.RegisterCheckedChanged(OnCheckedChanged_Fiscal);
    }
    protected override void PrepareControlsAfterBind()
      /*==============================================*/
    {
      // A new record starts with all four date pickers unchecked. An existing record restores its
      // mode from Type, where 52651 selects period-group mode and any other value selects single
      // mode.
      if (CreateNewFlag)
      {
        ctlDateFrom.Checked = false;
        ctlDateTo.Checked = false;
        ctlGroupDateFrom.Checked = false;
        ctlGroupDateTo.Checked = false;
      }
      else
      {
        if (sqlperiodgroup.Type.Data == 52651)
        {
          ctlMultiple.Checked = true;

          // Zero years and null dates are skipped, leaving those combos and pickers untouched.
          if (sqlperiodgroup.YearBase.Data != 0)
          {
            ctlYearFrom.SetIndex_Id(sqlperiodgroup.YearBase.Data);
          }

          if (sqlperiodgroup.YearLimit.Data != 0)
          {
            ctlYearTo.SetIndex_Id(sqlperiodgroup.YearLimit.Data);
          }

          if (sqlperiodgroup.DateBase.NullValue == false)
          {
            ctlGroupDateFrom.Value = sqlperiodgroup.DateBase.Data;
          }

          if (sqlperiodgroup.DateLimit.NullValue == false)
          {
            ctlGroupDateTo.Value = sqlperiodgroup.DateLimit.Data;
          }
        }
        else
        {
          ctlSingle.Checked = true;

          // Stored dates are restored only for the custom type; other types get fresh dates from
          // SetDates below.
          if (sqlperiodgroup.SingleType.Data == 49907)
          {
            if (sqlperiodgroup.DateBase.NullValue == false)
            {
              ctlDateFrom.Value = sqlperiodgroup.DateBase.Data;
            }

            if (sqlperiodgroup.DateLimit.NullValue == false)
            {
              ctlDateTo.Value = sqlperiodgroup.DateLimit.Data;
            }
          }
        }
      }

      // SetDates and SetGroupDates recompute dates from the selected types and years, and
      // SetGroupDates overwrites any restored group date whose year combo holds a year.
      // SetControlsState then enables and hides controls to match.
      SetDates();

      SetGroupDates();

      SetControlsState();


      // These handlers are registered only now, so setting ctlMultiple or ctlSingle above does not
      // run OnCheckedChanged_Multiple or OnCheckedChanged_Single, which would replace the loaded
      // settings with defaults.
      ctlSingle.RegisterCheckedChanged(OnCheckedChanged_Single);

      ctlMultiple.RegisterCheckedChanged(OnCheckedChanged_Multiple);

      ctlSingleType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_SingleType);

      ctlGroupType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_GroupType);

      ctlYearFrom.RegisterSelectedIndexChanged(OnSelectedIndexChanged_YearFrom);
      
      ctlYearTo.RegisterSelectedIndexChanged(OnSelectedIndexChanged_YearTo);

      ctlDateFrom.RegisterValueChanged(OnValueChanged_DateFrom);

      ctlDateTo.RegisterValueChanged(OnValueChanged_DateTo);
      if (CreateNewFlag)
      {
        Text = "Create New Period Group";
      }
      else
      {
        Text = "Update Period Group";
      }
    }
    public override int Read(int intId)
      /*===============================*/
    {
      int intRC = 0;

      // Always returns 0. A new record gets the period-group defaults that
      // OnCheckedChanged_Multiple also applies; an existing record is copied from the selected
      // grid row.
      if (CreateNewFlag)
      {
        sqlperiodgroup.Type.Data = 52651;

        sqlperiodgroup.GroupType.Data = 52671;

        sqlperiodgroup.IncludeLastYears.Data = true;

        sqlperiodgroup.NumberLastYears.Data = 4;

        sqlperiodgroup.IncludeCurrentYear.Data = true;
      }
      else
      {
        sqlperiodgroup.CopySelected(sqlperiodgroupGrid, true, false);
      }
      return (intRC);
    }
    protected override void SetControlsState()
      /*=======================================*/
    {
      // The single and multiple states are applied independently, and each block disables its own
      // controls when its radio is off.
      if (ctlSingle.Checked)
      {
        SetControlsState_SingleChecked();
      }
      else
      {
        SetControlsState_SingleUnchecked();
      }

      if (ctlMultiple.Checked)
      {
        SetControlsEnableState_MultipleChecked();
      }
      else
      {
        SetControlsState_MultipleUnchecked();
      }

      // The group date pickers and their parenthesis labels are visible only in fiscal mode.
      if (ctlFiscalYear.Checked)
      {
        ctlGroupDateFromLeadingString.Visible = true;
        ctlGroupDateFrom.Visible = true;
        ctlGroupDateFromTrailingString.Visible = true;
        ctlGroupDateToLeadingString.Visible = true;
        ctlGroupDateTo.Visible = true;
        ctlGroupDateToTrailingString.Visible = true;
      }
      else
      {
        ctlGroupDateFromLeadingString.Visible = false;
        ctlGroupDateFrom.Visible = false;
        ctlGroupDateFromTrailingString.Visible = false;
        ctlGroupDateToLeadingString.Visible = false;
        ctlGroupDateTo.Visible = false;
        ctlGroupDateToTrailingString.Visible = false;
      }
    }
    public void SetControlsEnableState_MultipleChecked()
      /*============================================*/
    {
      ctlGroupType.Enabled = true;

      ctlIncludeLastYears.Enabled = true;

      // With last years on, the count and current-year option are enabled, and the year combos and
      // group pickers are locked and blanked.
      if (ctlIncludeLastYears.Checked)
      {
        ctlNumberOfLastYears.Enabled = true;
        ctlIncludeCurrentYear.Enabled = true;

        ctlYearFrom.Enabled = false;
        ctlYearTo.Enabled = false;
        ctlGroupDateFrom.Checked = false;
        ctlGroupDateFrom.SetFormatNull();
        ctlGroupDateFrom.Enabled = false;
        ctlGroupDateTo.Checked = false;
        ctlGroupDateTo.SetFormatNull();
        ctlGroupDateTo.Enabled = false;
      }
      else
      {
        ctlNumberOfLastYears.Enabled = false;
        ctlIncludeCurrentYear.Enabled = false;
      }

      // The last-years branch also rederives the year range from the count and the current-year
      // option; the other branch checks Specify year range.
      if (ctlIncludeLastYears.Checked)
      {
        SetControlsState_MultipleChecked_IncludeLastYearsChecked();
      }

      else
      {
        SetControlsState_MultipleChecked_IncludeLastYearsUnchecked();
      }

      ctlDescending.Enabled = true;

      // A FiscalStartMonth below 2 keeps the fiscal checkbox and heading format disabled.
      // Otherwise the heading format is enabled only while fiscal is checked.
      if (context.global.FiscalStartMonth < 2)
      {
        ctlFiscalYear.Enabled = false;

        ctlHeadingFormat.Enabled = false;
      }
      else
      {
        ctlFiscalYear.Enabled = true;

        if (ctlFiscalYear.Checked)
        {
          ctlHeadingFormat.Enabled = true;
        }

        else
        {
          ctlHeadingFormat.Enabled = false;
        }
      }
    }
    /// <summary>
    /// Locks the manual year inputs and recomputes them from the count and current-year option; for
    /// example, a count of 4 with the current year checked gives the four previous years through
    /// the current one.
    /// </summary>
    public void SetControlsState_MultipleChecked_IncludeLastYearsChecked()
      /*==================================================================*/
    {
      ctlYearFrom.Enabled = false;
      ctlYearTo.Enabled = false;
      ctlGroupDateFrom.Checked = false;
      ctlGroupDateFrom.SetFormatNull();
      ctlGroupDateFrom.Enabled = false;
      ctlGroupDateTo.Checked = false;
      ctlGroupDateTo.SetFormatNull();
      ctlGroupDateTo.Enabled = false;

      SetYearRangeFromNumberLastYearsAndCurrentYearSettings();
    }
    /// <summary>
    /// Switches to the manual year range: checks Specify year range without firing its handler,
    /// enables both year combos, and sets each group picker's format by whether its combo holds a
    /// non-zero year.
    /// </summary>
    public void SetControlsState_MultipleChecked_IncludeLastYearsUnchecked()
      /*====================================================================*/
    {
      ctlNumberOfLastYears.Enabled = false;
      ctlIncludeCurrentYear.Enabled = false;

      ctlSpecifyYearRange.AssignWithoutFiringEvents(true);
      {
        ctlYearFrom.Enabled = true;
        ctlYearTo.Enabled = true;

        if (ctlYearFrom.SelectedIndex == -1)
        {
          ctlGroupDateFrom.Checked = false;
          ctlGroupDateFrom.SetFormatNull();
          ctlGroupDateFrom.Enabled = false;
        }
        else
        {
          if (ctlYearFrom.GetId() == 0)
          {
            ctlGroupDateFrom.Checked = false;
            ctlGroupDateFrom.SetFormatNull();
            ctlGroupDateFrom.Enabled = false;
          }
          else
          {
            ctlGroupDateFrom.SetFormatNormal();
            ctlGroupDateFrom.Enabled = true;
          }
        }

        if (ctlYearTo.SelectedIndex == -1)
        {
          ctlGroupDateTo.Checked = false;
          ctlGroupDateTo.SetFormatNull();
          ctlGroupDateTo.Enabled = false;
        }
        else
        {
          if (ctlYearTo.GetId() == 0)
          {
            ctlGroupDateTo.Checked = false;
            ctlGroupDateTo.SetFormatNull();
            ctlGroupDateTo.Enabled = false;
          }
          else
          {
            ctlGroupDateTo.SetFormatNormal();
            ctlGroupDateTo.Enabled = true;
          }
        }

      }

      ctlGroupDateFrom.Checked = false;
      ctlGroupDateFrom.Enabled = false;
      ctlGroupDateTo.Checked = false;
      ctlGroupDateTo.Enabled = false;
    }
    /// <summary>
    /// Disables and blanks every period-group control, including the fiscal and heading-format
    /// inputs.
    /// </summary>
    public void SetControlsState_MultipleUnchecked()
      /*============================================*/
    {
      ctlGroupType.Enabled = false;

      ctlIncludeLastYears.Enabled = false;
      ctlNumberOfLastYears.Enabled = false;
      ctlIncludeCurrentYear.Enabled = false;
      ctlYearFrom.Enabled = false;
      ctlYearTo.Enabled = false;
      ctlGroupDateFrom.Checked = false;
      ctlGroupDateFrom.SetFormatNull();
      ctlGroupDateFrom.Enabled = false;
      ctlGroupDateTo.Checked = false;
      ctlGroupDateTo.SetFormatNull();
      ctlGroupDateTo.Enabled = false;

      ctlDescending.Enabled = false;

      ctlFiscalYear.Enabled = false;
      ctlHeadingFormat.Enabled = false;
    }
    /// <summary>
    /// Only the custom type (49907) leaves the dates editable; other types show their computed
    /// dates but disable the pickers.
    /// </summary>
    public void SetControlsState_SingleChecked()
      /*========================================*/
    {
      ctlSingleType.Enabled = true;

      if (ctlSingleType.GetId() == 49907)
      {
        ctlDateFrom.SetFormatNormal();
        ctlDateFrom.Enabled = true;
        ctlDateTo.SetFormatNormal();
        ctlDateTo.Enabled = true;
      }
      else
      {
        ctlDateFrom.Checked = false;
        ctlDateFrom.SetFormatNormal();
        ctlDateFrom.Enabled = false;
        ctlDateTo.Checked = false;
        ctlDateTo.SetFormatNormal();
        ctlDateTo.Enabled = false;
      }
    }
    /// <summary>
    /// Blanks and disables the single-period inputs.
    /// </summary>
    public void SetControlsState_SingleUnchecked()
      /*==========================================*/
    {
      ctlSingleType.Enabled = false;

      ctlDateFrom.Checked = false;
      ctlDateFrom.SetFormatNull();
      ctlDateFrom.Enabled = false;
      ctlDateTo.Checked = false;
      ctlDateTo.SetFormatNull();
      ctlDateTo.Enabled = false;
    }
    public void SetDates()
      /*=================*/
    {
      // Does nothing when no type is selected or when the custom type is chosen. Otherwise
      // ExtCore_DateRange.GetDatesForSelection computes the from/to dates for the type id, and
      // both are written into the pickers.
      if (ctlSingleType.SelectedIndex != -1)
      {
        int intDateType = ctlSingleType.GetId();

        if (intDateType != 49907)
        {
          DateTime dtFrom;
          DateTime dtTo;
          int intOK;

          ExtCore_DateRange.GetDatesForSelection(context, intDateType, out dtFrom, out dtTo, out intOK);

          ctlDateFrom.Value = dtFrom;
          ctlDateTo.Value = dtTo;
        }
        else
        {
          // Do not reset the dates.
        }
      }

    }
    public void SetGroupDates()
      /*=======================*/
    {
      int intYear;

      // Runs only when a group type is chosen. Each year combo holding a non-zero year sets its
      // picker to 1 January or 31 December of that year; a blank entry or no selection leaves the
      // picker as it is.
      if (ctlGroupType.SelectedIndex != -1)
      {
        if (ctlYearFrom.SelectedIndex != -1)
        {
          intYear = ctlYearFrom.GetId();

          if (intYear != 0)
          {
            ctlGroupDateFrom.Value = new DateTime(intYear, 1, 1);
          }
        }

        if (ctlYearTo.SelectedIndex != -1)
        {
          intYear = ctlYearTo.GetId();

          if (intYear != 0)
          {
            ctlGroupDateTo.Value = new DateTime(intYear, 12, 31);
          }
        }
      }
    }
    public void SetYearRangeFromNumberLastYearsAndCurrentYearSettings()
      /*===============================================================*/
    {
      // Works from the system clock year. From is the current year minus the count; to is the
      // previous year, or the current year when Include current year is checked. With year N and a
      // count of 4, the range is N-4 to N with the option checked and N-4 to N-1 without it. Both
      // results are then looked up in the year combos by id.
      int intYearFrom = DateTime.Now.Year - ctlNumberOfLastYears.GetId();

      int intYearTo = DateTime.Now.Year - 1;

      if (ctlIncludeCurrentYear.Checked)
      {
        intYearTo++;
      }

      ctlYearFrom.SetIndex_Id(intYearFrom);
      ctlYearTo.SetIndex_Id(intYearTo);
    }
    public override int Validate()
      /*==========================*/
    {
      int intYearFrom;
      int intYearTo;

      // Returns 0 when the input is acceptable and 1 after showing a message. The branches are
      // exclusive, so at most one message appears per call.
      int intRC = 0;

      if (ctlSingle.Checked)
      {
        if (ctlSingleType.SelectedIndex == -1)
        {

          ExtDesk_Util.DisplayError("Please select a single-period date type");

          intRC = 1;
        }
        else
        {
          if (ctlSingleType.GetId() == 49907)
          {
            // The custom type needs at least one of the two dates, so a one-sided range passes.
            // The order check applies only when both dates are set and compares dates without
            // their time.
            if (ctlDateFrom.Checked == false && ctlDateTo.Checked == false)
            {
              ExtDesk_Util.DisplayError("Please enter a date range");

              intRC = 1;
            }
            else
            {
              if (ctlDateFrom.Checked && ctlDateTo.Checked)
              {
                if (ctlDateTo.Value.Date < ctlDateFrom.Value.Date)
                {
                  ExtDesk_Util.DisplayError("Please select a valid date range where the 'to' value is greater than or equal to the 'from' value.");

                  intRC = 1;
                }
              }
            }
          }
        }
      }
      else
      {
        if (ctlMultiple.Checked)
        {
          if (ctlGroupType.SelectedIndex == -1)
          {
            ExtDesk_Util.DisplayError("Please select a period-group date type");

            intRC = 1;
          }
          else
          {
            // A year counts as missing both when nothing is selected and when the blank id 0 entry
            // is chosen; both ends are required.
            intYearFrom = 0;

            if (ctlYearFrom.SelectedIndex != -1)  // If it was explicitly selected.
            {
              intYearFrom = ctlYearFrom.GetId();
            }

            intYearTo = 0;

            if (ctlYearTo.SelectedIndex != -1)  // If it was explicitly selected.
            {
              intYearTo = ctlYearTo.GetId();
            }

            if (intYearFrom == 0 || intYearTo == 0)
            {
              ExtDesk_Util.DisplayError("Please enter year-from and year-to values");

              intRC = 1;
            }
          }
        }
        else
        {
          // Reached when neither mode radio is checked.
          ExtDesk_Util.DisplayError("Please specify single-period or period-group");

          intRC = 1;
        }
      }

      return (intRC);
    }
  }
}
