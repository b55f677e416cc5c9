/*
 * Lists the committees related to one parent committee in a grid with no edit panel and no print
 * or export buttons. New relations are chosen in a modal search dialog. The chosen committee is
 * looked up in the primary database's committee table, a new row is created, and its ids and
 * display names are filled in from that lookup and from the dialog.
 */
#region Using_Directives
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion

namespace TrlDeskNet
{
public class TrlDesk_GridPanel_RelatedCommittee : TrlDesk_GridPanel
{
	/// <summary>
	/// sqlcommittee is the parent committee; it must be set before OnClickNew, which reads its
	/// CommitteeId.
	/// </summary>
	public TrlDesk_Card_Committee FrmCmmt;
	public TrlCore_SqlTable_Committee sqlcommittee;
	public TrlCore_SqlTable_CommitteeRelated sqlrelatedcommittee;
	/// <summary>
	/// Initializes a new instance of the TrlDesk_GridPanel_RelatedCommittee class.
	/// </summary>
	//-------------------------------------------------------------------------
	public TrlDesk_GridPanel_RelatedCommittee(TrlCore_Context context) : base(context)
	{
		ShowButtonPrint = false;
		ShowButtonExport = false;

		DeleteMessage = "Selected Related Committee will be deleted.";
	}
	//-------------------------------------------------------------------------

	public override void ActionNew_SqlTable()
	{
	}
	//-------------------------------------------------------------------------

	public override void OnClickNew(object sender, EventArgs evArgs)
	{
		// With only one committee row there is nothing to relate, so the user is told to create
		// another committee and no dialog opens.
		if (context.global.sqldatabasePrimary.sqlcommittees.dtable.Rows.Count == 1)
		{
			MessageBox.Show("You currently only have one committee setup.\n" +
							"Please create a new committee first before you continue.");
			return;
		}

		var form = new TrlDesk_Compact_FindAffiliatedCommittee(context, globalDesk.formMain);
		form.CurrentCommitteeId = sqlcommittee.CommitteeId.Data;
		form.LaunchAsModalDialog();
		// The finally block frees the dialog whether the user cancels, the lookup throws, or the
		// row is added.
		try
		{
			if (form.DialogResult == DialogResult.Cancel)
				return;

			// FindRow positions the committee table on the selected id; a null drow means the id
			// was not found, and no row is created.
			context.global.sqldatabasePrimary.sqlcommittees.FindRow(form.ctlCommittee.GetId());
			if (context.global.sqldatabasePrimary.sqlcommittees.drow == null)
				throw new ExtCore_Exception("Related Committee not found.", "TrlDesk_GridPanel_RelatedCommittee.CS", "OnClickNew", 153);

			// ActionNew creates the empty row first, since ActionNew_SqlTable here sets nothing.
			// The parent and child ids and the relationship id are then filled in. The names are
			// copied into the joined child and relationship tables so the grid shows them, and
			// SetData is called last.
			ActionNew();
			sqlrelatedcommittee.ParentCommitteeId.Data = sqlcommittee.CommitteeId.Data;
			sqlrelatedcommittee.RelatedChildCommitteeId.Data = context.global.sqldatabasePrimary.sqlcommittees.CommitteeId.Data;
			sqlrelatedcommittee.sqlcommitteeChild.CommitteeName.Text = context.global.sqldatabasePrimary.sqlcommittees.CommitteeName.Text;
			sqlrelatedcommittee.CommitteeRelationshipId.Data = form.ctlRelationship.GetId();
			sqlrelatedcommittee.sqlcommitteerelationship.RelationshipDescription.Text = form.ctlRelationship.Text;
			sqlrelatedcommittee.SetData();

		}
		finally
		{
			form.FreeResources();
		}
	}
	//-------------------------------------------------------------------------

	public override void PrepareGrid()
	{
		Datagridunit.CreateTextBoxColumn(sqlrelatedcommittee.Id, "ID", 40);
		Datagridunit.CreateTextBoxColumn(sqlrelatedcommittee.RelatedChildCommitteeId, "Aff Cmmt ID", 50);
		Datagridunit.CreateTextBoxColumn(sqlrelatedcommittee.sqlcommitteeChild.CommitteeName, "Affiliated Committee", 250);
		Datagridunit.CreateTextBoxColumn(sqlrelatedcommittee.sqlcommitteerelationship.RelationshipDescription, "Relationship", 160);
	}
	//---------------------------------------------------------------------------

	public override void PreparePanel()
	{
		// The edit panel is hidden at zero width, so this view works only through the grid and the
		// toolbar.
		PanelEdit.Width = 0;
		PanelEdit.Visible = false;

		PanelMain.Visible = true;
		ctlToolStrip.Visible = true;
	}
	//---------------------------------------------------------------------------

	public override void PrepareTable()
	{
		sqlrelatedcommittee = (TrlCore_SqlTable_CommitteeRelated) sqltable;
	}
	//---------------------------------------------------------------------------

	public override void SetPanelData()
	{
		base.SetPanelData();
	}
	//---------------------------------------------------------------------------
}
}
