/*
 * Supports project categories in the desktop UI with a search bound to the table, a modal card for
 * one record id and links on the id and description columns. It also has a static LoadComboBox
 * that fills a combo box with the categories of one project. LoadComboBox reads the category list
 * from context.global and walks every loaded row, so it needs no extension instance.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_ProjectCategory : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_ProjectCategory(TrlCore_Context context,
	            TrlCore_SqlTable_ProjectCategory sqlprojectcategory)
			: base(context, sqlprojectcategory)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_ProjectCategory sqlprojectcategory
		{
			get	{ return (TrlCore_SqlTable_ProjectCategory) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_ProjectCategory projectcategorysearch;

			projectcategorysearch = new TrlDesk_Search_ProjectCategory(context);
			projectcategorysearch.sqlprojectcategory = sqlprojectcategory;

			return projectcategorysearch;
		}

		// ----------------------------------------------------------
		public static void LoadComboBox(TrlCore_Context context,
			int intProjectId, ExtDesk_ComboBox combobox)
		{
			TrlCore_SqlTable_ProjectCategory sqlprojectcategory =
				context.global.GetProjectCategories();

			// Resets the selection, then empties the list, so the box is rebuilt from nothing
			// selected.
			combobox.SelectedIndex = -1;
			combobox.Items.Clear();

			// Two fixed entries come first: an empty one with value -1 and a <refresh> entry with
			// value -2. Real entries follow, each carrying its ProjectCategoryId as its value.
			combobox.Add("",-1);
			combobox.Add("<refresh>", -2);

			for (int intN = 0; intN < sqlprojectcategory.dtable.Rows.Count; intN++)
			{
				// GetData loads row intN into the column objects that the filter and Add then
				// read; without it every check would see the same values.
				sqlprojectcategory.GetData(intN);
				// Keeps only categories of the requested project. For example, with intProjectId
				// 5, a row whose ProjectId is 7 is skipped and a row with 5 is added under its
				// description.
				if (sqlprojectcategory.ProjectId.Data != intProjectId)	continue;
				combobox.Add(sqlprojectcategory.Description.Text,sqlprojectcategory.ProjectCategoryId.Data);
			}

			return;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			ExtDesk_Panel_Card panelcard;

			// The card is owned by the table's panelformOwner and receives only the record id.
			panelcard = new TrlDesk_Card_ProjectCategory(context,
				sqlprojectcategory.panelformOwner);
			panelcard.RecordID = intId;

			panelcard.LaunchAsModalDialog();

			panelcard.FreeResources();
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			sqlprojectcategory.ProjectCategoryId.RegisterLink();
			sqlprojectcategory.Description.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_ProjectCategory
}// namespace
