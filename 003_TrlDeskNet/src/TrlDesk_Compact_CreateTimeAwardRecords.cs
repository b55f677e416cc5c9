/*
 * Checks an employee, a month-aligned date range and two monthly hour amounts, then, once the user
 * confirms, inserts a pair of time award rows for each calendar month in the range inside one
 * audit transaction. PrepareControls creates the controls that ActionProcess later reads, so it
 * must run first. Each month gets one row holding the vacation hours and one holding the personal
 * hours, each under its own TimeTypeId.
 */
using ExtCore;
using TrlCore;
using System;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_CreateTimeAwardRecords : TrlDesk_Panel_Process
{
    public ExtDeskNet.ExtDesk_DateTimePicker ctlStartDate;

    public ExtDeskNet.ExtDesk_DateTimePicker ctlEndDate;

    public ExtDeskNet.ExtDesk_DecimalBox ctlPersonalHours;

    public ExtDeskNet.ExtDesk_DecimalBox ctlVacationHours;
    
    public ExtDeskNet.ExtDesk_ComboBox ctlName;

	public TrlDesk_Compact_CreateTimeAwardRecords(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
	{
		WindowId = 51603;
		WindowPreferenceVersion = 1;
	}

	/// <summary>
	/// Returns Abort after the first failed check or a declined confirmation, before any database
	/// work, and returns OK only after the commit.
	/// </summary>
	public override DialogResult ActionProcess(object sender, EventArgs evArgs)
	{
        ExtCore.ExtCore_SqlConn pSqlConn = null;

        if (ctlName.SelectedIndex == -1)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Please select an employee.");

            return System.Windows.Forms.DialogResult.Abort;
        }

        // The range must begin on day 1 and end on the month's last day, so each pass of the loop
        // below covers one whole month.
        if (ctlStartDate.Value.Day != 1)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Date specified for 'From' date must be the first day of a month");

            return System.Windows.Forms.DialogResult.Abort;
        }

        if (ctlEndDate.Value.Day != DateTime.DaysInMonth(ctlEndDate.Value.Year,ctlEndDate.Value.Month))
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Date specified for 'To' date must be the last day in month");

            return System.Windows.Forms.DialogResult.Abort;
        }
        
        // Only the year numbers are compared: the end year may be at most one greater than the
        // start year, whatever the months.
        if (ctlEndDate.Value.Year - 1 > ctlStartDate.Value.Year)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("The two dates cannot span more than one year");

            return System.Windows.Forms.DialogResult.Abort;
        }

        if (ctlStartDate.Value > ctlEndDate.Value)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("'To' date must be greater than 'From' date.");

            return System.Windows.Forms.DialogResult.Abort;
        }

        // Only a value of exactly zero is rejected; the entered figure is then written unchanged
        // into every month's record.
        if (ctlVacationHours.Data == 0.0m)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Please specify the number of vacation hours to be awarded each month.");

            return System.Windows.Forms.DialogResult.Abort;
        }

        if (ctlPersonalHours.Data == 0.0m)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Please specify the number of personal hours to be awarded each month.");

            return System.Windows.Forms.DialogResult.Abort;
        }
        
        string sMessage = "Time award records will be created for \"" + ctlName.Text + "\".  Do you wish to proceed?";

        DialogResult pResult = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(sMessage);

        if  (pResult != DialogResult.OK) return DialogResult.Abort;

        // The seven columns selected here are the ones each record below fills before it is
        // inserted.
        TrlCore_SqlTable_TimeAward pAward = new TrlCore_SqlTable_TimeAward(context);

        pAward.SelectColumn(pAward.CreateDate);

        pAward.SelectColumn(pAward.Date);

        pAward.SelectColumn(pAward.EndDate);

        pAward.SelectColumn(pAward.Hours);

        pAward.SelectColumn(pAward.StartDate);

        pAward.SelectColumn(pAward.TimeTypeId);

        pAward.SelectColumn(pAward.VoterId);

        // pSqlConn is opened here by reference and shared by every insert until CommitAuditTran.
        pAward.BeginAuditTran(ref pSqlConn, pAward.TableId, 0, "Create vacation time awards");

        int iCount = 0;

        DateTime dtStart = ctlStartDate.Value.Date;

        // dtStart is always the 1st of a month at midnight, and To is a month's last day, so the
        // loop runs once per month from the From month through the To month; for example, a
        // three-month range gives three passes and iCount 6.
        while (dtStart < ctlEndDate.Value)
        {
            DateTime dt1 = dtStart;

            // dt2 is the current month's last day, used as both EndDate and Date.
            DateTime dt2 = new DateTime(dtStart.Year, dtStart.Month, DateTime.DaysInMonth(dtStart.Year, dtStart.Month));

            // The row object is reinitialised before each record, and every selected column is set
            // again.
            pAward.SqlInitialize();

            pAward.CreateDate.AssignServerDate();

            pAward.StartDate.Data = dt1;

            pAward.EndDate.Data = dt2;

            pAward.Date.Data = dt2;

            pAward.Hours.Data = ctlVacationHours.Data;

            pAward.TimeTypeId.Data = 49551;

            pAward.VoterId.Data = ctlName.GetId();

            pAward.SqlInsert(pSqlConn);

            // Same period and employee as the record above, but with the personal hours and a
            // different TimeTypeId.
            pAward.SqlInitialize();

            pAward.CreateDate.AssignServerDate();

            pAward.StartDate.Data = dt1;

            pAward.EndDate.Data = dt2;

            pAward.Date.Data = dt2;

            pAward.Hours.Data = ctlPersonalHours.Data;

            pAward.TimeTypeId.Data = 49552;

            pAward.VoterId.Data = ctlName.GetId();

            pAward.SqlInsert(pSqlConn);

            dtStart = dtStart.AddMonths(1);

            iCount += 2;
        }

        pAward.CommitAuditTran(ref pSqlConn);

        ExtCore.ExtCore_Util.DisplayResult(context, "Operation complete - " + iCount + " - time award records created.");

        return System.Windows.Forms.DialogResult.OK;
	}

	protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
	{
		Text = "Create Vacation Award Records";

		layout.OpenColumn(180);

		layout.OpenGroup();
        ctlName = layout.CreateComboBox("Employee", 200, 255);
        ctlStartDate = layout.CreateDateTimePicker("Covers From", 200);
        ctlStartDate.ShowCheckBox = false;
        ctlEndDate = layout.CreateDateTimePicker("Covers To", 200);
        ctlEndDate.ShowCheckBox = false;
        ctlVacationHours = layout.CreateDecimalBox("Vacation Hrs / Mth", 60, 2);
        ctlPersonalHours = layout.CreateDecimalBox("Personal Hrs / Mth", 60, 2);
        layout.CloseGroup();

        layout.CloseColumn();

        // Fills the employee list; ActionProcess uses the selection's text in its confirmation
        // message and GetId() for VoterId.
        ctlName.LoadSybeTroEmployees();

	}

	/// <summary>
	/// Nothing is checked here; all validation happens in ActionProcess.
	/// </summary>
	public override void VerifyParameters()
	{
		return;
	}
}

}
