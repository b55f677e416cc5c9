/*
 * Edits a relation type together with its reciprocal, for example a description on one side and
 * its counterpart on the other. The constructor outer-joins the relation table to itself, and
 * Select reads key, gender, description and reciprocal key for both sides in one query. A row
 * whose reciprocal is itself is symmetric, and its second side mirrors the first. Keys below 10000
 * cannot be edited or deleted here. Insert_After links the rows after the base insert,
 * Update_After writes a separate reciprocal row, and both clear
 * sqlrelation.sqldatabase.sqlrelation.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Card_Relation : TrlDesk_Panel_Card
	{
	private ExtDesk_ComboBox ctlReciprocalSex;
	private ExtDesk_ComboBox ctlSex;
	private ExtDesk_TextBox ctlDescription;
	private ExtDesk_TextBox ctlReciprocalDescription;

	public TrlCore_SqlTable_Relation sqlrelation;
	/// <summary>
	/// Joined reciprocal side returned by JoinOuter_Relation; its columns are read through
	/// sqlrelation's own query.
	/// </summary>
	public TrlCore_SqlTable_Relation sqlrelationreciprocal;

	public TrlDesk_Card_Relation(TrlCore_Context context, Object objCreator) : base(context,objCreator)
		{
		sqlrelation = new TrlCore_SqlTable_Relation(context);
		WindowId = 52080;
		WindowPreferenceVersion = 1;
		
		IncludeTabControl = false;

		ShowSaveButton = false;
		ShowCancelButton = true;
		ShowDeleteButton = true;
		ShowSaveAndCloseButton = true;

		// The join is made here, before Select runs, so that Select can add the reciprocal's
		// columns.
		sqlrelationreciprocal = sqlrelation.JoinOuter_Relation("TB043223");
		sqltable = sqlrelation;
		}

	public override void ActionDelete()
		{
        ExtCore_SqlConn sqlconn;
		sqlconn = null;

		// Keys under 10000 are refused before any confirmation is asked; developers get a message
		// naming where those records are kept.
		if (sqlrelation.RelationKey.Data < 10000)
			{
			if (context.global.Developer)
				ExtDesk_Util.DisplayError("Relationship records with an ID of less than 10,000 are managed centrally by Trail Blazer by updating the Load method in Trl/SqlTable/Relation.");
			else
				ExtDesk_Util.DisplayError("Relationship records with an ID of less than 10,000 are managed centrally by Trail Blazer, and so cannot be deleted here.");
			return;
			}

		DialogResult drResult = ExtDesk_MessageBox.VerifyIntent(this,"Relationship record \"" + sqlrelation.GetDescription() + "\" will be deleted.  Do you wish to proceed?");

		if (drResult != DialogResult.OK)
			return;

		// UseCount for this key counts the person relationship records that still use it; any
		// nonzero value blocks the delete.
		TrlCore_SqlTable_Relation sqlreferencedby = new TrlCore_SqlTable_Relation(context);
		sqlreferencedby.SelectColumn(sqlreferencedby.UseCount);
		sqlreferencedby.SqlRead(null,sqlrelation.RelationKey.Data);

		if (sqlreferencedby.UseCount.Data != 0)
			{
			ExtDesk_Util.DisplayError("This relation record is referenced by " + sqlreferencedby.UseCount.Data + " " + context.global.VoterTitle.ToLower() + " relationship records.  Unable to delete.");
			return;
			}

		// The update and the deletes below share sqlconn and are committed together by
		// CommitAuditTran.
		sqlrelation.BeginAuditTran(ref sqlconn,sqlrelation.TableId,sqlrelation.RelationKey.Data,"Delete relation: " + sqlrelation.GetDescription());

		// When the two sides are different rows, this row's reciprocal key is nulled and saved
		// first, so it no longer refers to the reciprocal when that row is deleted; a symmetric
		// relation deletes only its single row.
		if (sqlrelation.RelationKey.Data != sqlrelation.sqlrelation.RelationKey.Data)
			{
			sqlrelation.ReciprocalRelationKey.NullValue = true;
			sqlrelation.SqlUpdate(sqlconn,sqlrelation.RelationKey.Data);
			sqlrelationreciprocal.SqlDelete(sqlconn,sqlrelationreciprocal.RelationKey.Data);
			}
		sqlrelation.SqlDelete(sqlconn,sqlrelation.RelationKey.Data);

		sqlrelation.CommitAuditTran(ref sqlconn);

		sqlrelation.sqldatabase.sqlrelation = null;

		// DeleteOccurred and DialogResult.OK tell the parent form that the record is gone.
		DeleteOccurred = true;
		ReturnToParentForm(DialogResult.OK);
		}

	public override string GetTransactionDescription()
		{
		string strTrans;
		if (CreateNewFlag)
			strTrans = "Create ";
		else
			strTrans = "Update ";

		strTrans = strTrans + "Relation ";
		
		return(strTrans);
		}

	public override void Insert_After(ExtCore_SqlConn sqlconn)
		{
		int intReciprocalRelationKey;
		// Descriptions equal apart from case, such as "Sibling" and "sibling", make the relation
		// symmetric. The joined side then takes this row's own key and no second row is inserted.
		// Otherwise the reciprocal row is inserted pointing back at the new key.
		if (ctlReciprocalDescription.Text.ToLower() == ctlDescription.Text.ToLower())
			{
			intReciprocalRelationKey = sqlrelation.RelationKey.Data;
			sqlrelation.sqlrelation.RelationKey.Data = sqlrelation.RelationKey.Data;
			sqlrelation.sqlrelation.ReciprocalRelationKey.Data = sqlrelation.RelationKey.Data;
			}
		else
			{
			sqlrelationreciprocal.ReciprocalRelationKey.Data = sqlrelation.RelationKey.Data;
			sqlrelationreciprocal.SqlInsert_WithMinimumKey(sqlconn);
			intReciprocalRelationKey = sqlrelationreciprocal.RelationKey.Data;
			}

		// Either way this row is updated to point at its reciprocal, which is itself in the
		// symmetric case.
		sqlrelation.ReciprocalRelationKey.Data = intReciprocalRelationKey;
		sqlrelation.SqlUpdate(sqlconn,sqlrelation.RelationKey.Data);

		sqlrelation.sqldatabase.sqlrelation = null;
		return;
		}

	public void OnLeave_Description(Object sender, EventArgs eventargs)
		{
		// On a new card, leaving the first description copies its gender and text to the second
		// side only where those are still empty, so values already typed there are kept.
		if (ctlSex.SelectedIndex != -1)
			{
			if (ctlReciprocalSex.SelectedIndex == -1)
				ctlReciprocalSex.SetIndex_Text(ctlSex.Text);
			}

		if (ctlReciprocalDescription.Text == "")
			ctlReciprocalDescription.Assign(ctlDescription.Text);
		}

	/// <summary>
	/// Registered only for existing symmetric relations, where it keeps the read-only second gender
	/// matching the first.
	/// </summary>
	public void OnSelectedIndexChanged_Sex(Object sender, EventArgs eventargs)
		{
		ctlReciprocalSex.SetIndex_Text(ctlSex.Text);
		}

	/// <summary>
	/// Registered only for existing symmetric relations, where it keeps the read-only second
	/// description matching the first.
	/// </summary>
	public void OnTextChanged_Description(Object sender, EventArgs eventargs)
		{
		ctlReciprocalDescription.Text = ctlDescription.Text;
		}
	
	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		AcceptButton = Button_SaveAndClose;

		layout.EventHandler_Activity = ActionActivity;

		layout.OpenGroup(context.global.VoterTitle + " 1");

		ctlSex = layout.CreateComboBox("Gender",200,sqlrelation.Sex);
		ctlSex.Add("either", " ");
		ctlSex.Add("male", "M");
		ctlSex.Add("female", "F");
		ctlDescription = layout.CreateTextBox("Description",200,sqlrelation.Description, true, 0, 0);

		layout.CloseGroup();
		
		layout.OpenGroup(context.global.VoterTitle + " 2");
		
		ctlReciprocalSex = layout.CreateComboBox("Gender",200,sqlrelation.sqlrelation.Sex);
		ctlReciprocalSex.Add("either", " ");
		ctlReciprocalSex.Add("male", "M");
		ctlReciprocalSex.Add("female", "F");
		ctlReciprocalDescription = layout.CreateTextBox("Description",200,sqlrelation.sqlrelation.Description, true, 0, 0);

		layout.CloseGroup();

		// A key of 0 means no row has been loaded, so the card creates a new relation.
		if (sqlrelation.RelationKey.Data == 0)
			{
			Text = "Create New Relation Card";
			ctlDescription.RegisterLeave(OnLeave_Description);
			}
		else
			{
			Text = sqlrelation.Description.Text + " Relation Card";

			// All four fields are locked for keys below 10000, the same range that ActionDelete
			// refuses.
			if (sqlrelation.RelationKey.Data < 10000)
				{
				ctlSex.ReadOnly = true;
				ctlDescription.ReadOnly = true;
				ctlReciprocalSex.ReadOnly = true;
				ctlReciprocalDescription.ReadOnly = true;
				}
			else if (sqlrelation.RelationKey.Data == sqlrelation.sqlrelation.RelationKey.Data)
				{
				ctlReciprocalSex.ReadOnly = true;
				ctlReciprocalDescription.ReadOnly = true;
				ctlSex.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Sex);
				ctlDescription.RegisterTextChanged(OnTextChanged_Description);
				}
			}
		}

	public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

	public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

	public override void Select()
		{
		sqlrelation.SelectColumn(sqlrelation.RelationKey);
		sqlrelation.SelectColumn(sqlrelation.Sex);
		sqlrelation.SelectColumn(sqlrelation.Description);
		sqlrelation.SelectColumn(sqlrelation.ReciprocalRelationKey);
			
		sqlrelation.SelectColumn(sqlrelationreciprocal.RelationKey);
		sqlrelation.SelectColumn(sqlrelationreciprocal.Sex);
		sqlrelation.SelectColumn(sqlrelationreciprocal.Description);
		sqlrelation.SelectColumn(sqlrelationreciprocal.ReciprocalRelationKey);
		}

	public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		// New records skip this step because Insert_After already created or linked the
		// reciprocal.
		if (CreateNewFlag)
			return;
			
		// For a symmetric relation the base update already wrote the single row; a separate
		// reciprocal row is written only when it has been modified.
		if (sqlrelation.RelationKey.Data != sqlrelation.sqlrelation.RelationKey.Data)
			{
			if (sqlrelation.sqlrelation.IsModified())
				sqlrelation.sqlrelation.SqlUpdate(sqlconn,sqlrelation.sqlrelation.RelationKey.Data);
			}
		sqlrelation.sqldatabase.sqlrelation = null;
		}

	public override int Validate()
		{
		// TrimEnd ignores trailing spaces only; leading spaces stay part of the description.
		string strDescription = ctlDescription.Text.TrimEnd();
		string strReciprocalDescription = ctlReciprocalDescription.Text.TrimEnd();

		if ((strDescription == "") || (strReciprocalDescription == ""))
			{
			ExtDesk_Util.DisplayError("Please enter both descriptions.");
			return(1);
			}

		// A new relation is a duplicate only when both descriptions match one existing pair
		// through the join; a result of 0 means such a pair was found.
		if (CreateNewFlag)
			{
			TrlCore_SqlTable_Relation sqlrelationcheck = new TrlCore_SqlTable_Relation(context);
			sqlrelationcheck.JoinOuter_Relation();
			sqlrelationcheck.SelectColumn(sqlrelationcheck.RelationKey);

			sqlrelationcheck.AltWhere(sqlrelationcheck.Description,"=",strDescription);
			sqlrelationcheck.AltWhereAnd(sqlrelationcheck.sqlrelation.Description,"=",strReciprocalDescription);

			int intResult = sqlrelationcheck.SqlReadConditional(null);
			if (intResult == 0)
				{
				ExtDesk_Util.DisplayError("This relationship already exists.  If you'd still like to create a new relationship, you'll need to change one or both of the descriptions.");
				return(1);
				}
			}
		else
			{
			// Existing symmetric relations need no further checks, since their second side cannot
			// be edited separately.
			if (sqlrelation.RelationKey.Data == sqlrelation.sqlrelation.RelationKey.Data)
				return(0);

			if (ctlDescription.Modified || ctlReciprocalDescription.Modified)
				{
				// An existing two-row relation cannot be edited so that both sides end up with
				// identical text.
				if (strDescription == strReciprocalDescription)
					{
					ExtDesk_Util.DisplayError("Support for updating a relation where the two sides of a relationship had different descriptions such that they would now have the same description is not provided. If you'd like to have such a relationship, you'll need to create a new one with that description for both sides.");
					return(1);
					}

				TrlCore_SqlTable_Relation sqlrelationcheck = new TrlCore_SqlTable_Relation(context);
				sqlrelationcheck.JoinOuter_Relation();
				sqlrelationcheck.SelectColumn(sqlrelationcheck.RelationKey);

				sqlrelationcheck.AltWhere(sqlrelationcheck.Description,"=",strDescription);
				sqlrelationcheck.AltWhereAnd(sqlrelationcheck.sqlrelation.Description,"=",strReciprocalDescription);
				// Excluding this relation's own key keeps an unchanged pair from matching itself.
				sqlrelationcheck.AltWhereAnd(sqlrelationcheck.RelationKey,"<>",sqlrelation.RelationKey.Data);

				int intResult = sqlrelationcheck.SqlReadConditional(null);
				if (intResult == 0)
					{
					ExtDesk_Util.DisplayError("A relationship of this description already exists -- unable to perform update.");
					return(1);
					}
				}
			}
		return(0);
		}
	}
}
