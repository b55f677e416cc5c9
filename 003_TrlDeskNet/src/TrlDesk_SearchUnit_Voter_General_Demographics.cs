/*
 * Builds a voter demographics search panel and turns its settings into a SQL WHERE fragment.
 * Prepare creates the controls (age range, birth month, gender, head of household, and in
 * Registration or Campaign mode a registration date range and a vote percentage range), so it must
 * run before GetSql or any handler reads those fields. GetSql ANDs one clause for each control
 * whose value differs from its neutral default, passes the result through the base class's common
 * step, and marks the voter table as used in the WHERE when anything came back. The change and
 * leave handlers keep each From/To pair ordered and restore the defaults when a box is emptied.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
  {
  public class TrlDesk_SearchUnit_Voter_General_Demographics : TrlDesk_SearchUnit
    {
    private ExtDesk_CheckBox           ctlHeadofHousehold;
    private ExtDesk_ComboBox           ctlMonth;
    private ExtDesk_ComboBox           ctlSex;
    private ExtDesk_DateRangeSelector  ctlDateRangeRegistration;
    private ExtDesk_NumericUpDown      ctlAgeFrom;
    private ExtDesk_NumericUpDown      ctlAgeTo;
    private ExtDesk_NumericUpDown      ctlVotePercentFrom;
    private ExtDesk_NumericUpDown      ctlVotePercentTo;

    /// <summary>
    /// Supplies the column objects and date formatting used to build every clause; it is shared
    /// with copies made by CreateNewInstance.
    /// </summary>
    private TrlCore_SqlTable_Voter     sqlvoter;
    
    
    
  public TrlDesk_SearchUnit_Voter_General_Demographics (TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter)
    : base (context)
      {
      this.sqlvoter = sqlvoter;

      this.SearchPanelTypeId = (int)SearchUnitClass.Voter_General_Demographics;
      this.SetWidth(629);
      }



    public override void Clear ()
      {
      base.Clear();
      }



    public override ExtDesk_SearchUnit CreateNewInstance ()
      {
      // The copy gets the same context and voter table but none of this instance's controls, which
      // only exist after Prepare runs on it.
      var ctl  = new TrlDesk_SearchUnit_Voter_General_Demographics(context, sqlvoter);

      return ctl;
      }

 
    // gets the SQL provided by the various components of the control
    // returns the assembled component
    //

    public override string GetSql ()
      {
      // Returns an empty string when every control sits at its neutral value, such as Ignore, ages
      // 0 to 120 and percentages 0 to 100.
      string s;
      string x;
      string sql;
      int    id;


      sql = "";

      //////// Sex
      //
      ExtDesk_ListBoxItem ctlitem = ctlSex.GetItem();

      switch (ctlitem.Code)
        {
        // "*" is the code of the Ignore entry that Prepare adds first.
        case "*":
          // do nothing, we want them all
          break;

        // The Not Set entry has an empty code, and it is matched by comparing Sex to a single
        // space rather than to an empty string.
        case "":
          sql = ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlvoter.Sex, " = ", " ");
          break;

        default:
          sql = ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlvoter.Sex, " = ", ctlitem.Code);
          break;
        }

      //////// Date of Birth / Age, min
      //
      // I chose to do this in the min, max pair because I want a slightly different relational operator

      if (ctlAgeFrom.Value != 0)
        {
        // Minimum age 30 gives a cutoff of today minus 30 years, and BirthDate <= cutoff keeps
        // only people who have reached 30.
        var desttime = DateTime.Now;
        desttime = desttime.AddYears(-(int)ctlAgeFrom.Value);

        // prevents date overflow errors
        if (desttime.Year >= 1900)
          {
          x   = sqlvoter.WrapDate(desttime);
          s   = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.BirthDate, " <= ", x, false);
          sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
          }
        }


      //////// Birth Month

      id = ctlMonth.GetId();

      // Id 0 is the Ignore entry, while ids 1 to 12 are compared against the month part of
      // BirthDate with the SQL Server DATEPART function.
      if (id > 0)
        sql = ExtCore_SqlTable.StringFromAnd(context, sql, "(DATEPART(mm, "+sqlvoter.BirthDate.SqlColName+") = "+id.ToString()+")");


      //////// Date of Birth / Age, max

      if (ctlAgeTo.Value != 120)
        {
        // Maximum age 40 subtracts 41 years, and BirthDate > that cutoff keeps people who have not
        // yet turned 41, so a person aged 40 years and 11 months still matches. A cutoff before
        // 1900 drops the clause, so no upper bound applies.
        var desttime = DateTime.Now;
        desttime = desttime.AddYears((-(int)ctlAgeTo.Value)-1);

        // prevents date overflow errors
        if (desttime.Year >= 1900)
          {
          x   = sqlvoter.WrapDate(desttime);
          s   = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.BirthDate, " > ", x, false);
          sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
          }
        }


      //////// Head of Household

      if (ctlHeadofHousehold.Checked)
        {
        // Matches only rows whose household head flag equals 1; an unchecked box adds nothing
        // rather than excluding heads.
        s   = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.Legacy_Household_HeadOfHousehold, " = ", "1");
        sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
        }


       // The vote percentage and registration date controls are created only in these two modes,
       // so this test must match the one in Prepare or the fields would still be null here.
       if (context.global.ApplMode == TrlCore_Enum.ApplMode.Registration || 
           context.global.ApplMode == TrlCore_Enum.ApplMode.Campaign)
          {
          if (ctlVotePercentFrom.Value != 0)
            {
            id  = (int)ctlVotePercentFrom.Value;
            s   = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.VoteHistoryPercent, " >= ", id);
            sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
            }


          if (ctlVotePercentTo.Value != 100)
            {
            id  = (int)ctlVotePercentTo.Value;
            s   = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.VoteHistoryPercent, " <= ", id);
            sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
            }


          //////// Registration Date

          s = ctlDateRangeRegistration.GetSql(sqlvoter.RegistrationDate);
          // The date range control returns an empty string when it has no range to apply, and that
          // case adds no clause.
          if (s != "")
            sql = ExtCore_SqlTable.StringFromAnd(context, sql, s);
          }


       // push it to the base

       sql = base.GetSql_Common(sql);


      //////// assembled

      if (sql != "")
        sqlvoter.UsedInSQLWhere = true;


      return sql;
      }


    /// <summary>
    /// The leave handlers put back the neutral default when the user clears a box, so GetSql sees a
    /// value that adds no clause.
    /// </summary>
    public void OnLeave_AgeFrom (object sender, EventArgs eventargs)
      {
      if (ctlAgeFrom.Text.TrimEnd() == "")
        ctlAgeFrom.Text = "0";
      }


    public void OnLeave_AgeTo (object sender, EventArgs eventargs)
      {
      if (ctlAgeTo.Text.TrimEnd() == "")
        ctlAgeTo.Text = "120";
      }


    public void OnLeave_VotePercentFrom (object sender, EventArgs eventargs)
      {
      if (ctlVotePercentFrom.Text.TrimEnd() == "")
        ctlVotePercentFrom.Text = "0";
      }


    public void OnLeave_VotePercentTo (object sender, EventArgs eventargs)
      {
      if (ctlVotePercentTo.Text.TrimEnd() == "")
        ctlVotePercentTo.Text = "100";
      }


    /// <summary>
    /// Raising the lower bound above the upper one drags the upper along, so with To at 40, setting
    /// From to 50 makes To 50. Each handler only moves the other control when the order is broken,
    /// so the second event it fires changes nothing.
    /// </summary>
    public void OnValueChanged_AgeFrom (object sender, EventArgs eventargs)
      {
      if (ctlAgeFrom.Text == "")
        ctlAgeFrom.Text = "0";

      if (ctlAgeFrom.Value > ctlAgeTo.Value)
        ctlAgeTo.Value = ctlAgeFrom.Value;
      }


    public void OnValueChanged_AgeTo (object sender, EventArgs eventargs)
      {
      if (ctlAgeTo.Text == "")
        ctlAgeTo.Text = "120";

      if (ctlAgeTo.Value < ctlAgeFrom.Value)
        ctlAgeFrom.Value = ctlAgeTo.Value;
      }


    public void OnValueChanged_VotePercentFrom (object sender, EventArgs eventargs)
      {
      if (ctlVotePercentFrom.Value > ctlVotePercentTo.Value)
        ctlVotePercentTo.Value = ctlVotePercentFrom.Value;
      }


    public void OnValueChanged_VotePercentTo (object sender, EventArgs eventargs)
      {
      if (ctlVotePercentTo.Value < ctlVotePercentFrom.Value)
        ctlVotePercentFrom.Value = ctlVotePercentTo.Value;
      }


    public override void Prepare ()
      {
      // Returns the layout that the rest of Prepare fills column by column; Prepare_Epilog at the
      // end closes it.
      ExtDesk_Layout layout = Prepare_Prolog("Demographics", ExtDeskNet.ExtDesk_Icon.properties24);


      layout.OpenColumn();
        ctlAgeFrom = layout.CreateNumericUpDown("Age Range", 50, false);
        ctlAgeFrom.Minimum = 0;
        ctlAgeFrom.Maximum = 120;
        ctlAgeFrom.Value = 0;
        ExtDesk_Label ctllabel = layout.CreateLabel("to", 20);
        ctllabel.Height = ctllabel.Height - 4;
        ctlAgeTo = layout.CreateNumericUpDown(null, 50);
        ctlAgeTo.Minimum = 0;
        ctlAgeTo.Maximum = 120;
        ctlAgeTo.Value = 120;
        // The To box takes over the From box's label instead of having one of its own.
        ctlAgeTo.ctlLabel = ctlAgeFrom.ctlLabel;


        // Birth Month
        //
        ctlMonth = layout.CreateComboBox("Birth Month", 125, 125);
        ctlMonth.Add("Ignore",     0);
        ctlMonth.Add("January",    1);
        ctlMonth.Add("February",   2);
        ctlMonth.Add("March",      3);
        ctlMonth.Add("April",      4);
        ctlMonth.Add("May",        5);
        ctlMonth.Add("June",       6);
        ctlMonth.Add("July",       7);
        ctlMonth.Add("August",     8);
        ctlMonth.Add("September",  9);
        ctlMonth.Add("October",   10);
        ctlMonth.Add("November",  11);
        ctlMonth.Add("December",  12);
        // Selects the Ignore entry, whose id 0 GetSql treats as no month filter.
        ctlMonth.SetIndex_Id(0);


        // Sex
        //
        ctlSex = layout.CreateComboBox("Gender", 125, 255);
        // EndUpdate sits in a finally block so that the combo box leaves update mode even if
        // loading the genders throws.
        ctlSex.BeginUpdate();
        try
          { 
          // Order matters: Ignore comes first, the genders loaded from the database follow, and
          // Not Set comes last with an empty code that GetSql handles separately.
          ctlSex.Add("Ignore", "*");
          TrlDesk_ComboBox.LoadGenders(context, ctlSex, sqlvoter.sqldatabase);
          ctlSex.Add("Not Set", String.Empty);
          }
        finally
          {
          ctlSex.EndUpdate();
          }

        ctlSex.Text = "Ignore";

      
      layout.CreateLabel("Head of Household", 101);
      layout.y -= 1;
      ctlHeadofHousehold = layout.CreateCheckBox("", false);
      layout.NewLine();

      layout.CloseColumn();


      if (context.global.ApplMode == TrlCore_Enum.ApplMode.Registration || 
          context.global.ApplMode == TrlCore_Enum.ApplMode.Campaign)
        {
        layout.OpenColumn();
        ctlDateRangeRegistration = layout.CreateDateRangeSelector("Registration Date", DateTimeKind.Local);
        ctlDateRangeRegistration.AdjustForLongLabel();

        ctlVotePercentFrom = layout.CreateNumericUpDown("Vote Percentage", 50, false);
        ctlVotePercentFrom.Minimum = 0;
        ctlVotePercentFrom.Maximum = 100;
        ctlVotePercentFrom.Value = 0;
        var ctllabel2 = layout.CreateLabel("to", 20);
        ctllabel2.Height = ctllabel2.Height - 4;
        ctlVotePercentTo = layout.CreateNumericUpDown(null, 50);
        ctlVotePercentTo.Minimum = 0;
        ctlVotePercentTo.Maximum = 100;
        ctlVotePercentTo.Value = 100;
        ctlVotePercentTo.ctlLabel = ctlVotePercentFrom.ctlLabel;

        layout.CloseColumn();


        // All change and leave handlers are hooked up here, inside the mode check, once all four
        // range controls exist.
        ctlAgeFrom.RegisterValueChanged(OnValueChanged_AgeFrom);
        ctlAgeTo.RegisterValueChanged(OnValueChanged_AgeTo);
        ctlVotePercentFrom.RegisterValueChanged(OnValueChanged_VotePercentFrom);
        ctlVotePercentTo.RegisterValueChanged(OnValueChanged_VotePercentTo);


        ctlAgeFrom.RegisterLeave(OnLeave_AgeFrom);
        ctlAgeTo.RegisterLeave(OnLeave_AgeTo);
        ctlVotePercentFrom.RegisterLeave(OnLeave_VotePercentFrom);
        ctlVotePercentTo.RegisterLeave(OnLeave_VotePercentTo);
        }


      // Epilogue

      Prepare_Epilog();
      }
    }
  }
