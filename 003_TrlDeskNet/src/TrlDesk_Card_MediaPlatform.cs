/*
 * Edits one media platform record with a name field and a Campaigns tab that lists that platform's
 * campaigns. The constructor makes the platform table the card's table. PrepareControls lays out
 * the name box and registers the tab. Read builds the campaign grid, adopts the grid's campaign
 * table, and fetches the platform row and its campaigns inside one SQL group. The tab's content is
 * built later by a registered callback that uses the grid and campaign table, which only Read
 * assigns, so Read must run before the tab is built. Validate rejects an empty name and a name
 * that already exists in the table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_MediaPlatform : TrlDesk_Panel_Card
	{
		public ExtDesk_TabPage TabpageMediaCampaign;
		public ExtDesk_TextBox ctlPlatformName;
		public TrlDesk_DataGridUnit_MediaCampaign Datagridunitmediacampaign;
		public TrlCore_SqlTable_MediaPlatform sqlmediaplatform;
		public TrlCore_SqlTable_MediaCampaign sqlmediacampaign;
		//
		public TrlDesk_Card_MediaPlatform(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			// Only the platform table is created here; sqlmediacampaign and the grid stay null
			// until Read assigns them.
			this.sqlmediaplatform = new TrlCore_SqlTable_MediaPlatform(context);
			//
			base.WindowId = 53731;
			base.WindowPreferenceVersion = 1;
			base.ShowSaveButton = true;
			base.ShowDeleteButton = false;
			base.IncludeTabControl = true;
			//
			base.sqltable = this.sqlmediaplatform;
		}
		/// <summary>
		/// Apply is handled entirely by the base card's standard apply.
		/// </summary>
		public override void ActionApply()
		{
			base.StandardApply();
		}
		public void CreatePage_Campaigns()
		{
			this.TabpageMediaCampaign =
				base.CreateTabPage(
					"Campaigns");
			// The page content is not built here; CreatePage_Campaigns_BuildPage is handed to the
			// tab page as its build callback.
			this.TabpageMediaCampaign.RegisterBuildPage(
				this.CreatePage_Campaigns_BuildPage);
		}
		public void CreatePage_Campaigns_BuildPage(
				ExtDesk_TabPage tabpage)
		{
			// Sizing the grid to the tab page and then anchoring all four sides makes it fill the
			// page and follow later resizes.
			this.Datagridunitmediacampaign.panelformOwner = this;
			//
			this.Datagridunitmediacampaign.Size = tabpage.Size;
			this.Datagridunitmediacampaign.AnchorAllSides();
			//
			this.Datagridunitmediacampaign.MediaPlatformId =
				this.sqlmediaplatform.MediaPlatformId.Data;
			this.Datagridunitmediacampaign.SpecifyParentForm(
				this.formContainer);
			this.sqlmediacampaign.SetOwner(
				this);
			tabpage.Controls.Add(
				this.Datagridunitmediacampaign);
			this.Datagridunitmediacampaign.PrepareAfter();
		}
		protected override void PrepareControls(
				ExtDesk_Panel panel,
				ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			//
			layout.OpenColumn();
			// The text box is bound to the PlatformName column and kept in a field because
			// Validate reads its text and Modified flag.
			this.ctlPlatformName = layout.CreateTextBox(
				"Platform Name",
				300,
				this.sqlmediaplatform.PlatformName,
				true,
				0,
				0);
			layout.CloseColumn();
			// The Campaigns tab is registered after the field column is closed.
			this.CreatePage_Campaigns();
		}
		public override int Read(
				int intId)
		{
			// The grid is created and prepared before anything is read, and its own campaign table
			// is then used as sqlmediacampaign, so the rows read below are the ones the grid works
			// with.
			this.Datagridunitmediacampaign =
				new TrlDesk_DataGridUnit_MediaCampaign(
					this.context);
			this.Datagridunitmediacampaign.Prepare();
			this.sqlmediacampaign =
				this.Datagridunitmediacampaign.sqlmediacampaign;
			this.sqlmediaplatform.SelectColumn(
				this.sqlmediaplatform.MediaPlatformId);
			this.sqlmediaplatform.SelectColumn(
				this.sqlmediaplatform.PlatformName);
			this.sqlmediaplatform.CreateDataTable();
			// An id of 0 means a new record: the columns and data table are prepared, but no query
			// runs and NORMAL is returned.
			if(intId==0)
			{
				return ExtDesk_Status.NORMAL;
			}
			// Set SQL parameter values.  //
			base.SqlGroupOpen();
			// A single integer parameter carrying intId is shared by both reads in the group.
			ExtCore_SqlParm parmId =
				base.SqlGroupAddParm_Integer(
					intId);
			//
			// Read media platform table.  //
			base.SqlGroupRead(
				this.sqlmediaplatform,
				this.sqlmediaplatform.SelectID_New(
					parmId));
			// Campaign rows are ordered by campaign name before they are read.
			this.sqlmediacampaign.SetOrder(
				this.sqlmediacampaign.CampaignName);
			base.SqlGroupRead(
				this.sqlmediacampaign,
				this.sqlmediacampaign.SelectRowsForMediaPlatform(
					parmId));
			base.SqlGroupClose();
			// The card's RecordID is taken from the loaded column rather than from intId.
			this.sqlmediaplatform.RecordID =
				this.sqlmediaplatform.MediaPlatformId.Data;
			int intStatus = ExtDesk_Status.NORMAL;
			// No platform row means the id was not found. For example, intId 42 shows "Media
			// Platform 42 not found." and the method returns ERROR, although the group has already
			// been closed.
			if(this.sqlmediaplatform.dtable.Rows.Count==0)
			{
				MessageBox.Show(
					"Media Platform "+intId.ToString()+" not found.");
				intStatus = ExtDesk_Status.ERROR;
			}
			// Return to caller.  //
			return intStatus;
		}
		public override int Validate()
		{
			// A separate table object is used for the duplicate lookup, so the card's own
			// sqlmediaplatform is not used for this query.
			TrlCore_SqlTable_MediaPlatform sqltable = new TrlCore_SqlTable_MediaPlatform(context);
			sqltable.SelectColumn(
				sqltable.MediaPlatformId);
			// Trimming makes a name of only spaces count as empty.
			if(this.ctlPlatformName.Text.Trim()=="")
			{
				ExtDesk_Util.DisplayError(
					this,
					"Please enter a platform name.");
				return ExtDesk_Status.ERROR;
			}
			//
			if(this.CreateNewFlag)
			{
				sqltable.AltWhere(sqltable.PlatformName, "=", this.ctlPlatformName.Text);
				// A status of 0 from the conditional read is treated as finding a row with the
				// same name.
				int status = sqltable.SqlReadConditional();
				if(status==0)
				{
					ExtDesk_Util.DisplayError(this, "Media platform \"" + ctlPlatformName.Text + "\" already exists.");
					return ExtDesk_Status.ERROR;
				}
			}
			else
			{
				// For an existing record, the lookup runs only when the name box was edited and
				// the new text differs from the stored name ignoring case. Changing "Radio" to
				// "RADIO" therefore passes without a query.
				if(this.ctlPlatformName.Modified)
				{
					if(this.ctlPlatformName.Text.ToLower() != this.sqlmediaplatform.PlatformName.Text.ToLower())
					{
						sqltable.AltWhere(sqltable.PlatformName, "=", this.ctlPlatformName.Text);
						int status = sqltable.SqlReadConditional();
						if(status==0)
						{
							ExtDesk_Util.DisplayError(this, "Platform \"" + ctlPlatformName.Text + "\" already exists.");
							return ExtDesk_Status.ERROR;
						}
					}
				}
			}
			// Return to caller without error.  //
			return ExtDesk_Status.NORMAL;
		}
		/// <summary>
		/// There are no parameters to verify for this card.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
