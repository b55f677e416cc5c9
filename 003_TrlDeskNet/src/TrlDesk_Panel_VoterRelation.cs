/*
 * Hosts the voter relation grid in a panel and adds new relations through a voter search dialog.
 * Prepare lays the grid out to fill the panel and anchors it, and turns off the grid's New button
 * when voter updates are not allowed. OnClickNew opens the search for the grid's current voter and
 * hands the chosen voter id to the grid.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

#endregion

namespace TrlDeskNet
{
	public class TrlDesk_Panel_VoterRelation : TrlDesk_Panel
	{
		public ExtDesk_ToolStrip ToolStrip;
		public ExtDesk_ToolStripButton ToolStripButtonExport;
		public ExtDesk_ToolStripButton ToolStripButtonNew;
		public ExtDesk_ToolStripButton ToolStripButtonPrint;
		public ExtDesk_ToolStripPanel ToolStripPanel;
		public TrlDesk_DataGridUnit_VoterRelation Datagridunitvoterrelation;

		public new TrlCore_Context context
		{
			get { return ((TrlCore_Context)base.context); }
		}

		public TrlDesk_Panel_VoterRelation(TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
		}
		
		public void OnClickNew(object sender, EventArgs eventargs)
		{
			TrlDesk_Compact_FindVoter frm;

			frm = new TrlDesk_Compact_FindVoter(context, this);
			frm.StrFirstName = "";
			frm.StrLastName = "";
			frm.SubjectVoterId = this.Datagridunitvoterrelation.VoterId;

			frm.LaunchAsModalDialog();

			try
			{
				if (frm.DialogResult == DialogResult.Cancel)
					return;

				this.Datagridunitvoterrelation.CreateNewRelation(frm.VoterID);
			}
			finally
			{
				// FreeResources runs after both a cancel and a successful add, because the cancel
				// return happens inside the try.
				frm.FreeResources();
			}
		}

		public void Prepare()
		{
			ExtDesk_Layout layout;
			
			layout = OpenLayout();

			// The grid takes the full width and the height left below the layout's current y
			// position.
			layout.PlaceControl((Control)this.Datagridunitvoterrelation, Width, Height - layout.y);
			((Control)this.Datagridunitvoterrelation).AnchorAllSides();

			CloseLayout();
			
			if (!context.global.AllowUpdate_Voter)
				this.Datagridunitvoterrelation.toolstripbuttonNew.Enabled = false;
		}
	}
}
