/*
 * Keeps a relation table and its grid in step after a relation card is edited. OpenExisting shows
 * the card modally and acts only on OK. If the card reports a deletion, it removes the affected
 * rows from the grid. Otherwise it copies the card's values back into this table and its nested
 * sqlrelation table and stores them. Rows are found through the view by RelationKey, every lookup
 * that returns -1 throws ExtCore_Exception, and the card is freed in a finally block on every
 * path.
 */
using System.Windows.Forms;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	// --------------------------------------------------------------------
	public class TrlDesk_SqlTableExtension_Relation : ExtCore_SqlTableExtension
	{
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}

		// ---------------------------------------------------------------
		// constructor
		// ---------------------------------------------------------------
		public TrlDesk_SqlTableExtension_Relation(TrlCore_Context context,
	            TrlCore_SqlTable_Relation sqlrelation)
			: base(context, sqlrelation)
		{
			RegisterLinks();
		}

		// ---------------------------------------------------------------
		public TrlCore_SqlTable_Relation sqlrelation
		{
			get	{ return (TrlCore_SqlTable_Relation) sqltable; }
		}

		// ---------------------------------------------------------------
		public override object GetSearch()
		{
			TrlDesk_Search_Relation relationsearch;

			relationsearch = new TrlDesk_Search_Relation(context);
			relationsearch.sqlrelation = sqlrelation;

			return relationsearch;
		}

		// ----------------------------------------------------------
		public override void OpenExisting(int intRow,int intId)
		{
			TrlDesk_Card_Relation panel;
			int intKeyOld;
			DialogResult dialogresult;

			panel = new TrlDesk_Card_Relation(context,
				sqlrelation.panelformOwner);
			panel.RecordID = intId;

			dialogresult = panel.LaunchAsModalDialog();
			try
			{
				// Any result other than OK leaves both the table and the grid unchanged.
				if (dialogresult != DialogResult.OK)	return;

				// Saves the current row's key before any copy can change it; later lookups find
				// the edited row by this old key.
				intKeyOld = sqlrelation.RelationKey.Data;

				if (panel.DeleteOccurred)
				{
					// When the nested key differs from the outer one, that second row is removed
					// first. For example, with outer key 12 and nested key 34, the row for 34 goes
					// first, then the row for 12; each removal follows a successful lookup.
					if (sqlrelation.sqlrelation.RelationKey.Data !=
						sqlrelation.RelationKey.Data)
					{
						intRow = sqlrelation.FindRowThruView(
							sqlrelation.sqlrelation.RelationKey.Data);
						if (intRow == - 1) throw new ExtCore_Exception();
						sqlrelation.RemoveCurrentDataRow();
					}

					intRow = sqlrelation.FindRowThruView(intKeyOld);
					if (intRow == - 1) throw new ExtCore_Exception();
					sqlrelation.RemoveCurrentDataRow();
					// After the removals the summary grid is refreshed and its caption recounted.
					// The method then returns without copying any values.
					sqlrelation.GridControl.PrepareSummaryGrid_Refresh();
					sqlrelation.GridControl.SetCaptionWithCount("Relations");
					return;
				}

				// When the outer and nested keys differ, the row for the outer key is written
				// first with the card's values crossed over. The outer table takes the card's
				// nested values, and the nested table takes the card's outer values.
				if (sqlrelation.RelationKey.Data != sqlrelation.sqlrelation.RelationKey.Data)
				{
					intRow = sqlrelation.FindRowThruView(sqlrelation.RelationKey.Data);
					if (intRow == - 1) throw new ExtCore_Exception();

					sqlrelation.CopySelected(panel.sqlrelation.sqlrelation,true,true);
					sqlrelation.sqlrelation.CopySelected(panel.sqlrelation,true,true);
					sqlrelation.SetData();
				}

				// The row for the old key then takes the card's values without swapping, outer to
				// outer and nested to nested, and is stored.
				intRow = sqlrelation.FindRowThruView(intKeyOld);
				if (intRow == - 1) throw new ExtCore_Exception();

				sqlrelation.CopySelected(panel.sqlrelation,true,true);
				sqlrelation.sqlrelation.CopySelected(panel.sqlrelation.sqlrelation,true,true);
				sqlrelation.SetData();

				// Looked up again after SetData so that the grid resizes the row when word wrap is
				// on and positions it by its current index.
				intRow = sqlrelation.FindRowThruView(intKeyOld);
				if (intRow == - 1) throw new ExtCore_Exception();
				if (sqlrelation.GridControl.WordWrapActive)
					sqlrelation.GridControl.ResizeRow(intRow);
				sqlrelation.GridControl.PositionRow(intRow);
			}
			finally { panel.FreeResources(); }
		}

		// ---------------------------------------------------------------
		public override void RegisterLinks()
		{
			sqlrelation.RelationKey.RegisterLink();
			sqlrelation.Description.RegisterLink();
		}
	} // TrlDesk_SqlTableExtension_Relation
}// namespace
