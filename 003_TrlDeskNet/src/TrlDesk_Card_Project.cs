/*
 * Edits one project's description on a card whose sqltable is the project table, so the base
 * card's standard apply and delete act on that row. Validate rejects a blank description and any
 * name already held by another project. ActionDelete refuses while any time log row refers to the
 * project. Both apply and delete clear context.global.sqlproject once their standard step has run.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Card_Project : TrlDesk_Panel_Card
	{
	public ExtDesk_TextBox ctlProject;
	public TrlCore_SqlTable_Project sqlproject;

	public TrlDesk_Card_Project(TrlCore_Context context, Object objCreator):base(context,objCreator)
		{
		sqlproject = new TrlCore_SqlTable_Project(context);
		WindowId = 52078;
		WindowPreferenceVersion = 1;
		ShowSaveButton = false;
		ShowDeleteButton = true;
		sqltable = sqlproject;
		}

	public override void ActionApply()
		{
		StandardApply();
		// The shared project reference is dropped only after StandardApply has written the row.
		context.global.sqlproject = null;
		}

	public override void ActionDelete()
		{
		TrlCore_SqlTable_TimeLog sqltimelogactivity = new TrlCore_SqlTable_TimeLog(context);
		sqltimelogactivity.SelectColumn(sqltimelogactivity.TimeLogId);
		// Counts time log rows whose ProjectId equals this project's id; any nonzero count stops
		// the method before StandardDelete runs.
		sqltimelogactivity.AltWhere(sqltimelogactivity.ProjectId,"=",sqlproject.ProjectId.Data);
		int intCount = sqltimelogactivity.GetCount(null);
		if (intCount != 0)
			{
			ExtDesk_Util.DisplayError("This project has been assigned to time log record(s) -- the project cannot be deleted");
			return;
			}
		StandardDelete();
		context.global.sqlproject = null;
		}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		layout.EventHandler_Activity = ActionActivity;
		layout.OpenColumn();
		ctlProject =  layout.CreateTextBox("Project",250,sqlproject.Description, true, 0, 0);
		layout.CloseColumn();
		}

	public override int Validate()
		{
		int intResult;
		TrlCore_SqlTable_Project sqlprojectcheck = new TrlCore_SqlTable_Project(context);
		sqlprojectcheck.SelectColumn(sqlprojectcheck.ProjectId);

		// Trim makes whitespace-only text count as blank.
		if (ctlProject.Text.Trim() == "")
			{
			ExtDesk_Util.DisplayError(this,"Please enter a project description.");
			return(1);
			}

		// A new project is refused if any row already has the same description; a
		// SqlReadConditional result of 0 is taken to mean a matching row was found.
		if (CreateNewFlag)
			{
			sqlprojectcheck.AltWhere(sqlprojectcheck.Description,"=",ctlProject.Text);
			intResult = sqlprojectcheck.SqlReadConditional(null);
			if (intResult == 0)
				{
				ExtDesk_Util.DisplayError(this,"Project \"" + ctlProject.Text + "\" already exists.");
				return(1);
				}
			}
		else
			{
			if (ctlProject.Modified)
				{
				// The lookup runs only when the text changed in more than letter case, so renaming
				// "alpha" to "Alpha" skips it and cannot collide with the project's own row.
				if (ctlProject.Text.ToLower() != sqlproject.Description.Text.ToLower())
					{
					sqlprojectcheck.AltWhere(sqlprojectcheck.Description,"=",ctlProject.Text);
					intResult = sqlprojectcheck.SqlReadConditional(null);
					if (intResult == 0)
						{
						ExtDesk_Util.DisplayError(this,"Project \"" + ctlProject.Text + "\" already exists.");
						return(1);
						}
					}
				}
			}
		return(0);
		}

	public override void VerifyParameters()
		{
		}
}


}
