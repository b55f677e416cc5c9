/*
 * Checks an employee, a Sunday-to-Saturday date range and a weekly hours figure, then, once the
 * user confirms, inserts one time requirement row per week inside a single audit transaction.
 * PrepareControls creates the controls that ActionProcess later reads, so it must run first. Each
 * row spans a Sunday through the following Saturday, uses that Saturday as its Date, and carries
 * the same hours and employee id.
 */
using ExtCore;
using TrlCore;
using System;
using System.Windows.Forms;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_Compact_CreateTimeRequirementRecords : TrlDesk_Panel_Process
{
    public ExtDeskNet.ExtDesk_DateTimePicker ctlStartDate;

    public ExtDeskNet.ExtDesk_DateTimePicker ctlEndDate;

    public ExtDeskNet.ExtDesk_DecimalBox ctlHours;

    public ExtDeskNet.ExtDesk_ComboBox ctlName;

	public TrlDesk_Compact_CreateTimeRequirementRecords(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
	{
		WindowId = 51604;
		WindowPreferenceVersion = 1;
	}

	/// <summary>
	/// Returns Abort after the first failed check or a declined confirmation, before touching the
	/// database, and returns OK only after the commit.
	/// </summary>
	public override DialogResult ActionProcess(object sender, EventArgs evArgs)
	{
        ExtCore.ExtCore_SqlConn pSqlConn = null;

        if (ctlName.SelectedIndex == -1)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Please select an employee.");

            return System.Windows.Forms.DialogResult.Abort;
        }

        // A Sunday start and a Saturday end make the range a whole number of Sunday-to-Saturday
        // weeks, which the loop below steps through seven days at a time.
        if (ctlStartDate.Value.DayOfWeek != DayOfWeek.Sunday)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Date specified for 'From' date must be a Sunday");

            return System.Windows.Forms.DialogResult.Abort;
        }

        if (ctlEndDate.Value.DayOfWeek != DayOfWeek.Saturday)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Date specified for 'To' date must be a Saturday");

            return System.Windows.Forms.DialogResult.Abort;
        }

        if (ctlStartDate.Value > ctlEndDate.Value)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("'To' date must be greater than 'From' date.");

            return System.Windows.Forms.DialogResult.Abort;
        }

        // Only exactly zero is rejected; the value is copied unchanged into each weekly record.
        if (ctlHours.Data == 0.0m)
        {
            ExtDeskNet.ExtDesk_Util.DisplayError("Please specify the number of hours required per week.");

            return System.Windows.Forms.DialogResult.Abort;
        }
        
        string sMessage = "Time requirement records will be created for \"" + ctlName.Text + "\".  Do you wish to proceed?";

        DialogResult pResult = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(sMessage);

        if  (pResult != DialogResult.OK) return DialogResult.Abort;

        // The six columns selected here are the ones each weekly record fills.
        TrlCore_SqlTable_TimeRequirement pTime = new TrlCore_SqlTable_TimeRequirement(context);

        pTime.SelectColumn(pTime.CreateDate);

        pTime.SelectColumn(pTime.Date);

        pTime.SelectColumn(pTime.EndDate);

        pTime.SelectColumn(pTime.Hours);

        pTime.SelectColumn(pTime.StartDate);

        pTime.SelectColumn(pTime.VoterId);

        // pSqlConn is opened here by reference and shared by every insert until CommitAuditTran.
        pTime.BeginAuditTran(ref pSqlConn, pTime.TableId, 0, "Create time requirement records");

        int iCount = 0;

        DateTime dtStart = ctlStartDate.Value.Date;
 
        // Example: a Sunday From and a Saturday To thirteen days later give two passes; after the
        // second, dtStart moves past To and the loop ends with iCount 2.
        while (dtStart < ctlEndDate.Value)
        {
            pTime.SqlInitialize();

            pTime.CreateDate.AssignServerDate();

            pTime.StartDate.Data = dtStart;

            pTime.EndDate.Data = dtStart.AddDays(6);

            // Date repeats the week's Saturday just assigned to EndDate.
            pTime.Date.Data = pTime.EndDate.Data;

            pTime.Hours.Data = ctlHours.Data;

            pTime.VoterId.Data = ctlName.GetId();

            pTime.SqlInsert(pSqlConn);

            dtStart = dtStart.AddDays(7);

            iCount++;
        }

        pTime.CommitAuditTran(ref pSqlConn);

        ExtCore.ExtCore_Util.DisplayResult(context, "Operation complete - " + iCount + " - time requirement records created.");

        return System.Windows.Forms.DialogResult.OK;
	}

	protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
	{
		Text = "Create Time Requirement Records";

		layout.OpenColumn(180);

		layout.OpenGroup();
        ctlName = layout.CreateComboBox("Employee", 200, 255);
        ctlStartDate = layout.CreateDateTimePicker("Covers From", 200);
        ctlStartDate.ShowCheckBox = false;
        ctlEndDate = layout.CreateDateTimePicker("Covers To", 200);
        ctlEndDate.ShowCheckBox = false;
        ctlHours = layout.CreateDecimalBox("Hours / Week", 60, 2);
        layout.CloseGroup();

        layout.CloseColumn();

        ctlName.LoadSybeTroEmployees();

	}

	/// <summary>
	/// Left empty; the checks are all in ActionProcess.
	/// </summary>
	public override void VerifyParameters()
	{
		return;
	}
}

}
