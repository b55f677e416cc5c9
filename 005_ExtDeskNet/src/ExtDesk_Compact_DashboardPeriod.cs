/*
 * Builds a panel where the user picks the start and end years of a dashboard period, and reports
 * each change to one subscriber delegate. GetYearLimit computes the end year in one of three ways:
 * today's calendar or fiscal year, that year plus a count of upcoming years, or an explicit year.
 * GetYearBase either takes an explicit start or counts back from that end year. Radio-button
 * clicks, the +1/-1 buttons and typed edits all lead to SetGroupLabels, which shows both computed
 * years in the group titles, and to NotifyPeriodUpdated. The Initial* fields must be set before
 * PrepareControls, which fills the controls from them before any handler is registered;
 * ActionCancel restores the controls from the same fields.
 */
using System;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
   {
    /// <summary>
    /// Dashboard Year Span Specification
    /// </summary>
    public class ExtDesk_Compact_DashboardPeriod : ExtDesk_Panel_Process
       {
        /// The event that occurs when the period has been updated.
        public ExtDesk_Delegate_PeriodUpdated EventHandler_PeriodUpdated;



        /// <summary>
        /// SetGroupLabels rewrites the titles of these two group boxes with the computed start and
        /// end years.
        /// </summary>
        public ExtDesk_GroupBox Groupbox1;
        public ExtDesk_GroupBox Groupbox2;
        /// <summary>
        /// ctlYearBase holds an explicit start year and ctlYearBaseNumberYears a count of years
        /// ending at the limit; the radio handlers and SetControlsInitialValue set the one not in
        /// use to 0.
        /// </summary>
        public ExtDesk_IntegerBox ctlYearBase;
        public ExtDesk_IntegerBox ctlYearBaseNumberYears;
        /// <summary>
        /// ctlYearLimit holds an explicit end year and ctlYearLimitNumberUpcoming the years added
        /// to the current year; the radio handlers and SetControlsInitialValue set the one not in
        /// use to 0.
        /// </summary>
        public ExtDesk_IntegerBox ctlYearLimit;
        public ExtDesk_IntegerBox ctlYearLimitNumberUpcoming;
        /// <summary>
        /// In each group, the checked radio button chooses the branch that GetYearBase or
        /// GetYearLimit takes.
        /// </summary>
        public ExtDesk_RadioButton ctlYearBaseRequestByNumberYears;
        public ExtDesk_RadioButton ctlYearBaseRequestByExplicit;
        public ExtDesk_RadioButton ctlYearLimitRequestByCurrentYear;
        public ExtDesk_RadioButton ctlYearLimitRequestByCurrentPlusUpcoming;
        public ExtDesk_RadioButton ctlYearLimitRequestByExplicit;
        /// <summary>
        /// SetControlsEnableState turns each -1/+1 pair on or off together with the integer box it
        /// changes.
        /// </summary>
        public ExtDesk_ToolStripButton ctlIncrYearBaseNumberYears;
        public ExtDesk_ToolStripButton ctlIncrYearBase;
        public ExtDesk_ToolStripButton ctlDecrYearBaseNumberYears;
        public ExtDesk_ToolStripButton ctlDecrYearBase;
        public ExtDesk_ToolStripButton ctlIncrYearLimitNumberUpcoming;
        public ExtDesk_ToolStripButton ctlIncrYearLimit;
        public ExtDesk_ToolStripButton ctlDecrYearLimitNumberUpcoming;
        public ExtDesk_ToolStripButton ctlDecrYearLimit;






        /// <summary>
        /// Fiscal makes GetYearLimit take the current year from context.global.GetTodaysFiscalYear;
        /// any other value uses the calendar year of DateTime.Now.
        /// </summary>
        public ExtCore_Enum_CalendarOrFiscal CalendarOrFiscal;

        /// <summary>
        /// A type of 53130 selects an explicit start from InitialYearBaseSpecific; any other value
        /// selects the number-of-years mode with InitialYearBaseNumberYears.
        /// </summary>
        public int InitialYearBaseType;
        public int InitialYearBaseNumberYears;
        public int InitialYearBaseSpecific;

        /// <summary>
        /// A type of 53131 selects an explicit end from InitialYearLimitSpecific, 53133 selects
        /// current year plus InitialYearLimitNumberUpcoming, and any other value selects the
        /// current year.
        /// </summary>
        public int InitialYearLimitType;
        public int InitialYearLimitNumberUpcoming;
        public int InitialYearLimitSpecific;



/*************************************************************
	Class Constructor
*************************************************************/
public ExtDesk_Compact_DashboardPeriod(ExtCore_Context context, Control controlOwner)
    		:base(context, controlOwner)
          {
          WindowId = 53002;
          WindowPreferenceVersion = 1;
          AutoAccept = true;
          }
          
/// <summary>
/// Handlers are removed first, so resetting the controls from the Initial* fields does not run the
/// click and text-changed handlers one by one. After the reset, a single NotifyPeriodUpdated
/// reports the restored period before the base cancel runs. This method does not register the
/// handlers again.
/// </summary>
public async override System.Threading.Tasks.Task<int> ActionCancel()
          {
          ctlYearBaseRequestByExplicit.DeregisterClick(OnClick_YearBaseRequestByExplicit);
          ctlYearBaseRequestByNumberYears.DeregisterClick(OnClick_YearBaseRequestByNumberYears);
          ctlYearLimitRequestByCurrentPlusUpcoming.DeregisterClick(OnClick_YearLimitRequestByCurrentPlusUpcoming);
          ctlYearLimitRequestByCurrentYear.DeregisterClick(OnClick_YearLimitRequestByCurrentYear);
          ctlYearLimitRequestByExplicit.DeregisterClick(OnClick_YearLimitRequestByExplicit);

          ctlYearBaseNumberYears.DeregisterTextChanged(OnTextChanged_YearBaseNumberYears);
          ctlYearBase.DeregisterTextChanged(OnTextChanged_YearBase);
          ctlYearLimitNumberUpcoming.DeregisterTextChanged(OnTextChanged_YearLimitNumberUpcoming);
          ctlYearLimit.DeregisterTextChanged(OnTextChanged_YearLimit);
          
          SetControlsInitialValue();
          NotifyPeriodUpdated();


          await base.ActionCancel();  
          return 0;
          }

/// <summary>
/// Does no work and returns OK; the chosen period is read through the Get methods.
/// </summary>
public override DialogResult ActionProcess(object sender, EventArgs eventargs)
          {
          return DialogResult.OK;
          }



/// <summary>
/// In explicit mode this returns the box value. Otherwise it counts back from GetYearLimit so the
/// range holds ctlYearBaseNumberYears years inclusive. Example: with limit L and 6 years the start
/// is L - 6 + 1 = L - 5, so L-5 through L is six years.
/// </summary>
public int GetYearBase()
          {
          int YearBase;
          int YearLimit;

          if (ctlYearBaseRequestByExplicit.Checked)
              YearBase = ctlYearBase.Data;
          else
              {
              YearLimit = GetYearLimit();
              YearBase = YearLimit - ctlYearBaseNumberYears.Data + 1;
              }

          return YearBase;
          }

/// <summary>
/// Returns 53130 for explicit mode and 53129 otherwise. These match the codes
/// SetControlsInitialValue tests, so a value from here stored in InitialYearBaseType brings back
/// the same mode.
/// </summary>
public int GetYearBaseType()
          {
          if (ctlYearBaseRequestByExplicit.Checked)
              return 53130;
          else
              return 53129;
          }

/// <summary>
/// The explicit end is checked first, then current plus upcoming, and the current year is the
/// fallback. Only the current year depends on CalendarOrFiscal; an explicit end ignores it.
/// Example: with current year C and 2 upcoming years the limit is C + 2.
/// </summary>
public int GetYearLimit()
          {
          int CurrentYear;
          int YearLimit;

          if (CalendarOrFiscal == ExtCore.ExtCore_Enum_CalendarOrFiscal.Fiscal)
              {
              CurrentYear = context.global.GetTodaysFiscalYear();

              if (ctlYearLimitRequestByExplicit.Checked)
                  YearLimit = ctlYearLimit.Data;
              else if (ctlYearLimitRequestByCurrentPlusUpcoming.Checked)
                  YearLimit = CurrentYear + ctlYearLimitNumberUpcoming.Data;
              else
                  YearLimit = CurrentYear;
              }

          else
              {
              DateTime Today = System.DateTime.Now;

              if (ctlYearLimitRequestByExplicit.Checked)
                  YearLimit = ctlYearLimit.Data;
              else if (ctlYearLimitRequestByCurrentPlusUpcoming.Checked)
                  YearLimit = Today.Year + ctlYearLimitNumberUpcoming.Data;
              else
                  YearLimit = Today.Year;
              }
          
          return YearLimit;
          }

/// <summary>
/// Returns 53131 for explicit, 53133 for current plus upcoming and 53132 for current year, in line
/// with the InitialYearLimitType branches in SetControlsInitialValue.
/// </summary>
public int GetYearLimitType()
          {
          if (ctlYearLimitRequestByExplicit.Checked)
              return 53131;
          else if (ctlYearLimitRequestByCurrentPlusUpcoming.Checked)
              return 53133;
          else
              return 53132;
          }

/// <summary>
/// Calls the delegate field with this panel as its argument, so the subscriber can query the Get
/// methods; with no subscriber it does nothing.
/// </summary>
public void NotifyPeriodUpdated()
          {
          if (EventHandler_PeriodUpdated != null)
              EventHandler_PeriodUpdated(this);
          }
        
/// <summary>
/// Stops at 0, so this button never makes the start year negative.
/// </summary>
public void OnClick_DecrYearBase(object sender, EventArgs eventargs)
          {
          if (ctlYearBase.Data == 0)
              return;

          ctlYearBase.Data--;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// Stops at 0, so this button never makes the year count negative.
/// </summary>
public void OnClick_DecrYearBaseNumberYears(object sender, EventArgs eventargs)
          {
          if (ctlYearBaseNumberYears.Data == 0)
              return;

          ctlYearBaseNumberYears.Data--;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// In explicit-start mode this stops when the end equals the start, so this button cannot move the
/// end below the start; in number-of-years mode there is no lower bound here.
/// </summary>
public void OnClick_DecrYearLimit(object sender, EventArgs eventargs)
          {
          if (ctlYearBaseRequestByExplicit.Checked && ctlYearLimit.Data == ctlYearBase.Data)
              return;

          ctlYearLimit.Data--;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// Stops at 0, so this button never sets the end earlier than the current year.
/// </summary>
public void OnClick_DecrYearLimitNumberUpcoming(object sender, EventArgs eventargs)
          {
          if (ctlYearLimitNumberUpcoming.Data == 0)
              return;

          ctlYearLimitNumberUpcoming.Data--;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// Stops when the start equals the current limit. GetYearLimit is recomputed on each click, so the
/// bound follows whichever end-year mode is selected.
/// </summary>
public void OnClick_IncrYearBase(object sender, EventArgs eventargs)
          {
          if (ctlYearBase.Data == GetYearLimit())
              return;

          ctlYearBase.Data++;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// Returns without change while the count is 0, so this button only raises a count that is already
/// at least 1.
/// </summary>
public void OnClick_IncrYearBaseNumberYears(object sender, EventArgs eventargs)
          {
          if (ctlYearBaseNumberYears.Data == 0)
              return;

          ctlYearBaseNumberYears.Data++;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// No upper bound is checked for the end year.
/// </summary>
public void OnClick_IncrYearLimit(object sender, EventArgs eventargs)
          {
          ctlYearLimit.Data++;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// No upper bound is checked for the upcoming count.
/// </summary>
public void OnClick_IncrYearLimitNumberUpcoming(object sender, EventArgs eventargs)
          {
          ctlYearLimitNumberUpcoming.Data++;
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// The console lines write InitialYearBaseSpecific and the current start, before and after the
/// switch.
/// </summary>
public void OnClick_YearBaseRequestByExplicit(object sender, EventArgs eventargs)
          {
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - InitialYearBaseSpecific = " + InitialYearBaseSpecific.ToString());
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlYearBase.Data = " + ctlYearBase.Data.ToString());

          // AssignWithoutFiringEvents keeps the TextChanged handlers from updating and notifying
          // halfway through the switch; one notification follows once the enable states and labels
          // are set.
          ctlYearBaseNumberYears.AssignWithoutFiringEvents(0);
          
          // Only a start of 0 is replaced; with current calendar year C it becomes C - 5. A
          // nonzero start is kept.
          if (ctlYearBase.Data == 0)
              ctlYearBase.AssignWithoutFiringEvents(DateTime.Now.Year - 5);

          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - InitialYearBaseSpecific = " + InitialYearBaseSpecific.ToString());
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlYearBase.Data = " + ctlYearBase.Data.ToString());
          SetControlsEnableState();
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
public void OnClick_YearBaseRequestByNumberYears(object sender, EventArgs eventargs)
          {
          // A count of 0 defaults to 6, which with GetYearBase gives six years ending at the
          // limit. A nonzero count is kept.
          if (ctlYearBaseNumberYears.Data == 0)
              ctlYearBaseNumberYears.AssignWithoutFiringEvents(6);

          ctlYearBase.AssignWithoutFiringEvents(0);

          SetControlsEnableState();
          SetGroupLabels();
          NotifyPeriodUpdated();
          ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
          }
public void OnClick_YearLimitRequestByCurrentPlusUpcoming(object sender, EventArgs eventargs)
          {
          // Always resets the upcoming count to 1, giving current year + 1, whatever it held
          // before.
          ctlYearLimitNumberUpcoming.AssignWithoutFiringEvents(1);
          ctlYearLimit.AssignWithoutFiringEvents(0);

          SetControlsEnableState();
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
public void OnClick_YearLimitRequestByCurrentYear(object sender, EventArgs eventargs)
          {
          // With both end inputs at 0, GetYearLimit falls through to the current year.
          ctlYearLimitNumberUpcoming.AssignWithoutFiringEvents(0);
          ctlYearLimit.AssignWithoutFiringEvents(0);

          SetControlsEnableState();
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
public void OnClick_YearLimitRequestByExplicit(object sender, EventArgs eventargs)
          {
          ctlYearLimitNumberUpcoming.AssignWithoutFiringEvents(0);
          // The explicit end starts at DateTime.Now.Year, the calendar year.
          ctlYearLimit.AssignWithoutFiringEvents(DateTime.Now.Year);

          SetControlsEnableState();
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// Values below 1900 are ignored. For example, while a four-digit year is typed, "2", "20" and
/// "202" are all below 1900, so labels and the subscriber update only once a full year is entered.
/// </summary>
public void OnTextChanged_YearBase(object sender, EventArgs eventargs)
          {
          if (ctlYearBase.Data < 1900)
              return;

          SetGroupLabels();
          NotifyPeriodUpdated();
          }
/// <summary>
/// The other text-changed handlers have no such guard and update on every edit.
/// </summary>
public void OnTextChanged_YearBaseNumberYears(object sender, EventArgs eventargs)
          {
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
public void OnTextChanged_YearLimit(object sender, EventArgs eventargs)
          {
          SetGroupLabels();
          NotifyPeriodUpdated();
          }
public void OnTextChanged_YearLimitNumberUpcoming(object sender, EventArgs eventargs)
          {
          SetGroupLabels();
          NotifyPeriodUpdated();
          }

/*************************************************************
	Adds controls to the panel.
*************************************************************/
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
          {
          Text = "Specify Year Range";



          layout.OpenColumn();
          
          



          //*********************
          //  Starting Year
          //*********************

          Groupbox1 = layout.OpenGroup("Starting Year");

          ctlYearBaseRequestByNumberYears = layout.CreateRadioButton("Show specified number of years", 250);

          layout.x += 100;
          // Each integer box follows a layout.x shift, and its toolstrip panel is raised 3 units,
          // so the box and its buttons share the radio button's row.
          ctlYearBaseNumberYears = layout.CreateIntegerBox("Number Years", 110, 60, false);
          
          // Each toolstrip holds a -1 and a +1 button wired to the matching OnClick handler, with
          // the grip hidden.
          ExtDesk_ToolStripPanel Toolstrippanel = layout.CreateToolStripPanel("", 60);
          layout.x += 2;
          Toolstrippanel.Top = Toolstrippanel.Top - 3;
          ExtDesk_ToolStrip Toolstrip = Toolstrippanel.AddToolStrip();
          Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
          ctlDecrYearBaseNumberYears = Toolstrip.AddButton("-1", "Reduce the number of years by one", null, OnClick_DecrYearBaseNumberYears);
          Toolstrip.AddSeparator();
          ctlIncrYearBaseNumberYears = Toolstrip.AddButton("+1", "Increase the number of years by one", null, OnClick_IncrYearBaseNumberYears);
          layout.NewLine();

          ctlYearBaseRequestByExplicit = layout.CreateRadioButton("Start at specific year", 250);

          layout.x += 100;
          ctlYearBase = layout.CreateIntegerBox("Starting Year", 110, 60, false);
          // The two explicit-year boxes turn off AllowCommas; the count boxes leave it as created.
          ctlYearBase.AllowCommas = false;

          Toolstrippanel = layout.CreateToolStripPanel("", 60);
          layout.x += 2;
          Toolstrippanel.Top = Toolstrippanel.Top - 3;
          Toolstrip = Toolstrippanel.AddToolStrip();
          Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
          ctlDecrYearBase = Toolstrip.AddButton("-1", "Last year", null, OnClick_DecrYearBase);
          Toolstrip.AddSeparator();
          ctlIncrYearBase = Toolstrip.AddButton("+1", "Next year", null, OnClick_IncrYearBase);
          layout.NewLine();

          layout.CloseGroup();



          //*********************
          //  Ending Year
          //*********************

          Groupbox2 = layout.OpenGroup("Ending Year");

          ctlYearLimitRequestByCurrentYear = layout.CreateRadioButton("Current year", 250);
          ctlYearLimitRequestByCurrentPlusUpcoming = layout.CreateRadioButton("Current year plus upcoming years", 250);

          layout.x += 100;
          ctlYearLimitNumberUpcoming = layout.CreateIntegerBox("Number Upcoming", 110, 60, false);
          
          Toolstrippanel = layout.CreateToolStripPanel("", 60);
          layout.x += 2;
          Toolstrippanel.Top = Toolstrippanel.Top - 3;
          Toolstrip = Toolstrippanel.AddToolStrip();
          Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
          ctlDecrYearLimitNumberUpcoming = Toolstrip.AddButton("-1", "Reduce the number of upcoming years by one", null, OnClick_DecrYearLimitNumberUpcoming);
          Toolstrip.AddSeparator();
          ctlIncrYearLimitNumberUpcoming = Toolstrip.AddButton("+1", "Increase the number of upcoming years by one", null, OnClick_IncrYearLimitNumberUpcoming);
          layout.NewLine();

          ctlYearLimitRequestByExplicit = layout.CreateRadioButton("End at specific year", 250);

          layout.x += 100;
          ctlYearLimit = layout.CreateIntegerBox("Ending Year", 110, 60, false);
          ctlYearLimit.AllowCommas = false;

          Toolstrippanel = layout.CreateToolStripPanel("", 60);
          layout.x += 2;
          Toolstrippanel.Top = Toolstrippanel.Top - 3;
          Toolstrip = Toolstrippanel.AddToolStrip();
          Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
          ctlDecrYearLimit = Toolstrip.AddButton("-1", "Last year", null, OnClick_DecrYearLimit);
          Toolstrip.AddSeparator();
          ctlIncrYearLimit = Toolstrip.AddButton("+1", "Next year", null, OnClick_IncrYearLimit);
          layout.NewLine();

          layout.CloseGroup();



          layout.SyncWidths(Groupbox1, Groupbox2);
          layout.CloseColumn();

          // Order matters: values, then enable states, then labels, and only then the handlers.
          // Registering last means filling the controls here neither runs a handler nor notifies
          // the subscriber.
          SetControlsInitialValue();
          SetControlsEnableState();
          SetGroupLabels();

          ctlYearBaseRequestByExplicit.RegisterClick(OnClick_YearBaseRequestByExplicit);
          ctlYearBaseRequestByNumberYears.RegisterClick(OnClick_YearBaseRequestByNumberYears);
          ctlYearLimitRequestByCurrentPlusUpcoming.RegisterClick(OnClick_YearLimitRequestByCurrentPlusUpcoming);
          ctlYearLimitRequestByCurrentYear.RegisterClick(OnClick_YearLimitRequestByCurrentYear);
          ctlYearLimitRequestByExplicit.RegisterClick(OnClick_YearLimitRequestByExplicit);

          ctlYearBaseNumberYears.RegisterTextChanged(OnTextChanged_YearBaseNumberYears);
          ctlYearBase.RegisterTextChanged(OnTextChanged_YearBase);
          ctlYearLimitNumberUpcoming.RegisterTextChanged(OnTextChanged_YearLimitNumberUpcoming);
          ctlYearLimit.RegisterTextChanged(OnTextChanged_YearLimit);

                  ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - InitialYearBaseSpecific = " + InitialYearBaseSpecific.ToString());
                  ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlYearBase.Data = " + ctlYearBase.Data.ToString());
          }
/*************************************************************
	Enables or disables controls.
*************************************************************/
public void SetControlsEnableState()
          {
          // The five checks are separate ifs. If no button in a group is checked, that group's
          // controls keep their current enabled state.
          if (ctlYearBaseRequestByNumberYears.Checked == true)
            {
            ctlYearBaseNumberYears.Enabled = true;
            ctlDecrYearBaseNumberYears.Enabled = true;
            ctlIncrYearBaseNumberYears.Enabled = true;
            ctlYearBase.Enabled = false;
            ctlDecrYearBase.Enabled = false;
            ctlIncrYearBase.Enabled = false;
            }

          if (ctlYearBaseRequestByExplicit.Checked == true)
            {
            ctlYearBaseNumberYears.Enabled = false;
            ctlDecrYearBaseNumberYears.Enabled = false;
            ctlIncrYearBaseNumberYears.Enabled = false;
            ctlYearBase.Enabled = true;
            ctlDecrYearBase.Enabled = true;
            ctlIncrYearBase.Enabled = true;
            }
            
          if (ctlYearLimitRequestByCurrentYear.Checked == true)
            {
            ctlYearLimitNumberUpcoming.Enabled = false;
            ctlDecrYearLimitNumberUpcoming.Enabled = false;
            ctlIncrYearLimitNumberUpcoming.Enabled = false;
            ctlYearLimit.Enabled = false;
            ctlDecrYearLimit.Enabled = false;
            ctlIncrYearLimit.Enabled = false;
            }

          if (ctlYearLimitRequestByCurrentPlusUpcoming.Checked == true)
            {
            ctlYearLimitNumberUpcoming.Enabled = true;
            ctlDecrYearLimitNumberUpcoming.Enabled = true;
            ctlIncrYearLimitNumberUpcoming.Enabled = true;
            ctlYearLimit.Enabled = false;
            ctlDecrYearLimit.Enabled = false;
            ctlIncrYearLimit.Enabled = false;
            }

          if (ctlYearLimitRequestByExplicit.Checked == true)
            {
            ctlYearLimitNumberUpcoming.Enabled = false;
            ctlDecrYearLimitNumberUpcoming.Enabled = false;
            ctlIncrYearLimitNumberUpcoming.Enabled = false;
            ctlYearLimit.Enabled = true;
            ctlDecrYearLimit.Enabled = true;
            ctlIncrYearLimit.Enabled = true;
            }
          }
/// <summary>
/// Data and Checked are assigned directly because the handlers are not attached at the two points
/// it is called: before registration in PrepareControls, and after deregistration in ActionCancel.
/// </summary>
public void SetControlsInitialValue()
          {
          if (InitialYearBaseType == 53130)
              {
              ctlYearBaseRequestByExplicit.Checked = true;
              ctlYearBaseNumberYears.Data = 0;
              ctlYearBase.Data = InitialYearBaseSpecific;
              ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - InitialYearBaseSpecific = " + InitialYearBaseSpecific.ToString());
              ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlYearBase.Data = " + ctlYearBase.Data.ToString());
              }
          else
              {
              ctlYearBaseRequestByNumberYears.Checked = true;
              ctlYearBaseNumberYears.Data = InitialYearBaseNumberYears;
              ctlYearBase.Data =  0;
              }

          if (InitialYearLimitType == 53131)
              {
              ctlYearLimitRequestByExplicit.Checked = true;
              ctlYearLimitNumberUpcoming.Data = 0;
              ctlYearLimit.Data = InitialYearLimitSpecific;
              }
          
          else if (InitialYearLimitType == 53133)
              {
              ctlYearLimitRequestByCurrentPlusUpcoming.Checked = true;
              ctlYearLimitNumberUpcoming.Data = InitialYearLimitNumberUpcoming;
              ctlYearLimit.Data = 0;
              }

          else
              {
              ctlYearLimitRequestByCurrentYear.Checked = true;
              ctlYearLimitNumberUpcoming.Data = 0;
              ctlYearLimit.Data = 0;
              }
          }
    /// <summary>
    /// GetYearBase may itself call GetYearLimit, so both titles always reflect the same end-year
    /// mode.
    /// </summary>
    public void SetGroupLabels()
        {
        int YearBase = GetYearBase();
        int YearLimit = GetYearLimit();

        Groupbox1.Text = "Starting Year [" + YearBase.ToString() + "]";
        Groupbox2.Text = "Ending Year [" + YearLimit.ToString() + "]";
        }





        }
      }
