/*
 * Shows, on a contribution card, a grid of the partner contributions tied to the card's
 * contribution. PrepareControls builds the grid, calls PrepareTable to define a contribution query
 * joined to voter and home address, then Load to fetch rows for the owning contribution's id. It
 * then hands both tables to the grid and places it in the page layout. sqlcontribution must be set
 * before PrepareControls, because its ContributionId is the filter value. The insert and update
 * hooks have empty bodies.
 */
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using Microsoft.VisualBasic;

namespace TrlDeskNet
{
	public class TrlDesk_TabPage_Contribution_Disclosure_Partners : ExtDesk_TabPage_CardComponent
	{

		public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
		/// <summary>
		/// Query for the partner rows; PrepareTable creates it anew, and the grid gets the same
		/// instance.
		/// </summary>
		private TrlCore.TrlCore_SqlTable_Contribution sqlcontributionPartner;
		public TrlCore.TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_DataGridUnit_Contribution_Partner gridPartner;

		public new TrlCore.TrlCore_Context context
		{
			// A plain cast, so it throws InvalidCastException if the base context is another
			// context type.
			get { return (TrlCore.TrlCore_Context)base.context; }
		}

		public TrlDesk_Card_Contribution cardContribution
		{
			get { return (TrlDesk_Card_Contribution)cardOwner; }
		}

		public TrlDesk_TabPage_Contribution_Disclosure_Partners(TrlCore.TrlCore_Context context, TrlDesk_Card_Contribution cardContribution) : base(context, cardContribution, "Partners")
		{

		}

		public void OnAmountChanged(decimal decAmount)
		{

		}

		public void PrepareControls()
		{

			gridPartner = new TrlDesk_DataGridUnit_Contribution_Partner(context);

			// PrepareTable must run before Load, because Load filters and loads
			// sqlcontributionPartner.
			PrepareTable();
			this.Load(sqlcontribution.ContributionId.Data);

			// The grid needs both the partner table and the owning contribution before PrepareBase
			// runs.
			gridPartner.sqlcontributionPartner = sqlcontributionPartner;
            gridPartner.sqlcontributionOwner = sqlcontribution;
            // Leaves a 10 by 30 pixel margin, so a 500 by 400 tab control gives a 490 by 370 grid.
            gridPartner.Size = new Size(this.TabControl.Width-10, this.TabControl.Height-30);
			gridPartner.PrepareBase();

			gridPartner.LocationId = 51526;
			gridPartner.Prepare();
			// The grid becomes read-only whenever this page denies update access.
			gridPartner.InheritReadOnlyState(this.DenyUpdateAccess);

			ExtDesk_Layout layout;

			layout = OpenLayout();
			layout.PlaceControl(gridPartner);
			// Processes pending window messages after placement, before PrepareAfter runs.
			Application.DoEvents();

			gridPartner.PrepareAfter();
			gridPartner.AnchorAllSides();

			CloseLayout();
			layout.BindDisplay();

			SetControlsEnableState();

		}


		public void PrepareTable()
		{

			sqlcontributionPartner = new TrlCore.TrlCore_SqlTable_Contribution(context);
			sqlcontributionPartner.Join_Voter();
			// The outer join keeps partners whose voter has no matching home address row, with no
			// Street value.
			sqlcontributionPartner.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContributionId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContributionDate);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.Amount);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.AmountAfterRefunds);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.PartnerCtrPercentage);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.ContactId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.LastName);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.FirstName);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.MiddleName);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.ContributorTypeId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.sqladdressHome.Street);
			// Comes after every SelectColumn call, so the data table has exactly these columns.
			sqlcontributionPartner.CreateDataTable();

		}

		public void Load(int Intid)
		{
			// Load(42) fetches the contributions whose PartnerCtrId equals 42.
			sqlcontributionPartner.AltWhere(sqlcontributionPartner.PartnerCtrId, "=", Intid);
			sqlcontributionPartner.SqlLoad(null);
		}

		private void SetControlsEnableState()
		{

		}

		//Insert...........................................................................
		public override void Insert_After(ExtCore.ExtCore_SqlConn sqlconn)
		{

		}
		public override void Insert_AfterTransactionCommitted()
		{

		}
		public override void Insert_Before(ExtCore.ExtCore_SqlConn sqlconn)
		{

		}

		//Update...........................................................................
		public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
		{

		}
		public override void Update_AfterTransactionCommitted()
		{

		}
		public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
		{

		}

		/// <summary>
		/// Always returns 0 and checks nothing.
		/// </summary>
		public int Validate()
		{
			return 0;
		}

	}
}
