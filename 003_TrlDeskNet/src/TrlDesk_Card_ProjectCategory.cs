/*
 * Edits one project category: a project picked from a combo box, a description and a rich-text
 * note, all bound to the category table that the constructor sets as the card's sqltable. Read
 * selects the columns and builds an empty data table first, so an id of 0 leaves a blank record
 * for a new card. Any other id is loaded through a parameterised group read. PrepareControls then
 * lays out two columns and locks the project once the category exists.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Card_ProjectCategory : TrlDesk_Panel_Card
	{
	public ExtDesk_ComboBox ctlProject;
	public ExtDesk_TextBox ctlCategory;
	public TrlCore_SqlTable_ProjectCategory sqlprojectcategory;

	public TrlDesk_Card_ProjectCategory(TrlCore_Context context, Object objCreator):base(context,objCreator)
		{
		sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
		WindowId = 52079;
		WindowPreferenceVersion = 1;

		IncludeTabControl = false;
		ShowDeleteButton = true;
		sqltable = sqlprojectcategory;
		}

	public override void ActionApply()
		{
		StandardApply();
		}

	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
		// The project list held on context.global supplies the combo box entries.
		TrlCore_SqlTable_Project sqlprojects = context.global.GetProjects();

		layout.OpenColumn();

		ExtDesk_GroupBox groupleft = layout.OpenGroup("Category");
		ctlProject = layout.CreateComboBox("Project",220,100,sqlprojectcategory.ProjectId);
		sqlprojects.LoadComboBox(ctlProject);
		layout.CreateTextBox("Category",220,sqlprojectcategory.Description, true, 0, 0);
		layout.CloseGroup();

		layout.CloseColumn();
		layout.OpenColumn();

		ExtDesk_GroupBox groupright = layout.OpenGroup("Notes");
		ExtDesk_RichTextBox ctlNote = layout.CreateRichTextBox(280,170,sqlprojectcategory.Note);
		layout.CloseGroup();

		layout.CloseColumn();

		// Syncing the heights lines up the Category and Notes group boxes across the two columns.
		layout.SyncHeights(groupleft, groupright);

		if (CreateNewFlag)
			Text = "Create New Category Card";
		else
			{
			Text = sqlprojectcategory.Description.Text + " (" + sqlprojectcategory.RecordID + ") Category Card";
			// An existing category cannot be moved to a different project from this card.
			ctlProject.ReadOnly = true;
			}
		}


	public override int Read(int intId)
		{
		sqlprojectcategory.SelectColumn(sqlprojectcategory.ProjectCategoryId);
		sqlprojectcategory.SelectColumn(sqlprojectcategory.ProjectId);
		sqlprojectcategory.SelectColumn(sqlprojectcategory.Description);
		sqlprojectcategory.SelectColumn(sqlprojectcategory.Note);

		sqlprojectcategory.CreateDataTable();

		// Returns success with an empty data table, which is the blank record a new card edits.
		if (intId == 0)
			return(0);

		SqlGroupOpen();
		ExtCore_SqlParm sqlparm = SqlGroupAddParm_Integer(intId);
		SqlGroupRead(sqlprojectcategory,sqlprojectcategory.SelectID_New(sqlparm));
		SqlGroupClose();

		// RecordID is copied from the loaded row and appears in the card title built in
		// PrepareControls.
		sqlprojectcategory.RecordID = sqlprojectcategory.ProjectCategoryId.Data;

		int intResult;

		intResult = 0;
		// No rows means the id was not found, and 1 is returned as the failure result.
		if (sqlprojectcategory.dtable.Rows.Count == 0)
			{
			MessageBox.Show("Category number " + intId + " not found.");
			intResult = 1;
			}

		return(intResult);
		}
  }
}
