using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	//======================================================================================================================
	public class TrlDesk_Card_Contribution_Partner : TrlDesk_Panel_Card
	{
		//------------------------------------------------------------------------------------------------------------------
		private ExtDeskNet.ExtDesk_DecimalBox   ctlPartnershipAmount;
		private ExtDeskNet.ExtDesk_DecimalBox   ctlPartnerPercentage;
		private ExtDeskNet.ExtDesk_DecimalBox   ctlPartnerAmount;
        private ExtDeskNet.ExtDesk_GroupBox     groupbox1;
        private ExtDeskNet.ExtDesk_GroupBox     groupbox2;
        private TrlDesk_ContactSelector			ctlNameSelector;
        //------------------------------------------------------------------------------------------------------------------
        public  TrlDesk_DataGridUnit_Contribution_Partner gridPartner;
		public  TrlCore_SqlTable_Contribution                    sqlcontributionOwner;
		public  TrlCore_SqlTable_Contribution                    sqlcontributionPartner;
		//==================================================================================================================
		public TrlDesk_Card_Contribution_Partner(TrlCore_Context context, System.Windows.Forms.Control controlOwner, TrlCore_SqlTable_Contribution sqlcontributionOwner) : base(context, controlOwner)
		{
			this.sqlcontributionPartner       = new TrlCore_SqlTable_Contribution(context);
			base.WindowId                     = 51991;
			base.WindowPreferenceVersion      = 1;
			base.ShowToolStrip                = true;
			base.ShowDeleteButton             = true;
            this.sqlcontributionOwner         = sqlcontributionOwner;
            base.sqltable                     = this.sqlcontributionPartner;
        }
		//==================================================================================================================
        public override void ActionApply()
        {
            StandardApply();
        }
        //------------------------------------------------------------------------------------------------------------------
        public override void ActionUpdate()
        { StandardUpdate();
		}
        //------------------------------------------------------------------------------------------------------------------
        public override void Insert_Before(ExtCore_SqlConn sqlconn)
        {
            bool equal = false;
            // The partner row inherits committee, date, election and type from the owning
            // contribution so the memo line is filed alongside it.
            this.sqlcontributionPartner.CommitteeId.Data = this.sqlcontributionOwner.CommitteeId.Data;
            this.sqlcontributionPartner.ContactId.Data = this.ctlNameSelector.sqlvoter.ContactId.Data;
            // Links this share back to the partnership contribution it is split from.
            this.sqlcontributionPartner.PartnerCtrId.Data = this.sqlcontributionOwner.ContributionId.Data;
            this.sqlcontributionPartner.ContributionDate.Data = this.sqlcontributionOwner.ContributionDate.Data;
            this.sqlcontributionPartner.DateCreatedUTC.Data = this.sqlcontributionOwner.DateCreatedUTC.Data;
            this.sqlcontributionPartner.ElectionId.Data = this.sqlcontributionOwner.ElectionId.Data;
            this.sqlcontributionPartner.Deposited.Data = true;
            this.sqlcontributionPartner.PaymentMethodId.Data = 10;
            this.sqlcontributionPartner.ContributionTypeId.Data = this.sqlcontributionOwner.ContributionTypeId.Data;
            this.sqlcontributionPartner.AccountFecTypeId.Data = this.sqlcontributionOwner.AccountFecTypeId.Data;
            // The memo text is built from the share amount already on the row, e.g. 333.30 gives
            // "$333.30 MEMO Partnership Attributed".
            this.sqlcontributionPartner.MemoText.Text = "$" + ExtCore.ExtCore_Decimal.GetFormatted(context,this.sqlcontributionPartner.Amount.Data, 2) + " MEMO Partnership Attributed";
            // A new share starts with no refunds applied, so the after-refund amount equals the
            // amount.
            this.sqlcontributionPartner.AmountAfterRefunds.Data = this.sqlcontributionPartner.Amount.Data;
            // Pulls the selected contact's details onto the row's joined voter record; the flag
            // and ref result are not used after the call.
            this.sqlcontributionPartner.sqlvoter.CopySelectedIfDifferent(this.ctlNameSelector.sqlvoter, false, ref equal);
        }
        //------------------------------------------------------------------------------------------------------------------
        private void OnLeave_PartnerShareAmount(Object sender, EventArgs args)
        {
            // The partner share can never exceed the partnership amount; on failure the percentage
            // box is left as it was and nothing is recalculated.
            if (ctlPartnerAmount.Data > ctlPartnershipAmount.Data)
            { ExtDesk_MessageBox.DisplayError(this, "The partner share amount must be <= the partnership contribution amount of " + ctlPartnershipAmount.Text + ".");
                return;
            }
            // Percentage is derived from the amount, e.g. 250 of 1000 gives 25.00. A partnership
            // amount of zero divides by zero here, since only the greater-than check runs first.
            decimal share = ctlPartnerAmount.Data / ctlPartnershipAmount.Data * 100;
            share         = ExtCore_Decimal.Round(context, share, 2);
            // Assigned without firing events so the percentage box does not run its own leave
            // handler and recompute the amount in a loop.
            if (ctlPartnerPercentage.Data != share) ctlPartnerPercentage.AssignWithoutFiringEvents(share);
        }
        //------------------------------------------------------------------------------------------------------------------
        private void OnLeave_PartnerSharePercentage(Object sender, EventArgs args)
        {
            // Percentages above 100 are rejected before the amount is touched; negative values are
            // not checked here.
            if (ctlPartnerPercentage.Data > 100)
            {
                ExtDesk_MessageBox.DisplayError(this,"The partner share percentage must be <= 100.00.");
                return;
            }
            // Amount is derived from the percentage, e.g. 33.33% of 1000 gives 333.30 after
            // rounding to two places.
            decimal share = ctlPartnerPercentage.Data * ctlPartnershipAmount.Data / 100;
            share = ExtCore_Decimal.Round(context, share, 2);

            // Set without events so leaving one box does not bounce back into the other's handler;
            // rounding on both sides means a round trip can differ by a cent.
            if (ctlPartnerAmount.Data != share) ctlPartnerAmount.AssignWithoutFiringEvents(share);
        }
        //------------------------------------------------------------------------------------------------------------------
        private void OnSelectorUpdated()
        {
            IndicateUpdateOccurred();
        }
        //------------------------------------------------------------------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{

			SupportsResizing			= true;
			layout.x					+= 10;
			layout.y					+= 10;
			layout.DisplayOnly		    = this.ReadOnlyFlag;

			layout.OpenSection();
				layout.OpenColumn();
					groupbox1 = layout.OpenGroup();
					    this.ctlNameSelector = new TrlDesk_ContactSelector(context);
						this.ctlNameSelector.LabelText       = "Partner:";
						this.ctlNameSelector.LabelWidth      = 70;
						// The selector is seeded from the loaded row so an existing share shows
						// its partner by name without a new lookup.
						this.ctlNameSelector.sqlvoter.ContactId.Data  			= sqlcontributionPartner.sqlvoter.ContactId.Data;
                        this.ctlNameSelector.sqlvoter.LastName.Text = sqlcontributionPartner.sqlvoter.LastName.Text;
                        this.ctlNameSelector.sqlvoter.FirstName.Text = sqlcontributionPartner.sqlvoter.FirstName.Text;
                        this.ctlNameSelector.sqlvoter.MiddleName.Text = sqlcontributionPartner.sqlvoter.MiddleName.Text;
                        this.ctlNameSelector.Prepare();
						layout.PlaceControl(this.ctlNameSelector);
						layout.NewLine();
                    layout.CloseGroup();
                    groupbox2   = layout.OpenGroup();
						layout.OpenColumn(120);
                            this.ctlPartnershipAmount = layout.CreateDecimalBox("Partnership Amount", 80, 2);
                            // Read-only because it shows the owner's total, which both share
                            // fields are measured against.
                            this.ctlPartnershipAmount.ReadOnly = true;
                            this.ctlPartnerPercentage   = layout.CreateDecimalBox("Partner share %", 80, sqlcontributionPartner.PartnerCtrPercentage, 2);
                            this.ctlPartnerAmount       = layout.CreateDecimalBox("Partner share", 80, sqlcontributionPartner.Amount);
                        layout.CloseColumn();
                    layout.CloseGroup();
                layout.CloseColumn();
			layout.CloseSection();
            layout.SyncWidths(groupbox1,groupbox2);
            // Binding happens before the partnership amount is set, so that box is filled by hand
            // from the owner rather than from this row.
            BindDisplay();
			// Uses the owner's amount after refunds, so shares are split from the net figure, not
			// the original gross.
			this.ctlPartnershipAmount.Data = sqlcontributionOwner.AmountAfterRefunds.Data;
            // Leave handlers are registered after binding and the initial fill so the setup itself
            // does not trigger recalculation.
            this.ctlPartnerPercentage.RegisterLeave(OnLeave_PartnerSharePercentage);
            this.ctlPartnerAmount.RegisterLeave(OnLeave_PartnerShareAmount);
            this.ctlNameSelector.UpdateOccurred += OnSelectorUpdated;
        }
		//------------------------------------------------------------------------------------------------------------------
		public override int Read(int intId)
		{   

            // The voter join and optional home address join must be added before columns from them
            // are selected.
            sqlcontributionPartner.Join_Voter();
            sqlcontributionPartner.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContributionId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.CommitteeId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ElectionId);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContributionDate);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.Amount);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.AmountAfterRefunds);
			sqlcontributionPartner.SelectColumn(sqlcontributionPartner.PartnerCtrPercentage);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContactId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.PartnerCtrId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.ContributionTypeId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.PaymentMethodId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.AccountFecTypeId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.Deposited);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.MemoText);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.DateCreatedUTC);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.ContactId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.LastName);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.FirstName);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.MiddleName);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.Suffix);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.ContributorTypeId);
            sqlcontributionPartner.SelectColumn(sqlcontributionPartner.sqlvoter.sqladdressHome.Street);

            // The data table is created even for a new record so controls have something to bind
            // to when intId is zero.
            sqlcontributionPartner.CreateDataTable();
			// Zero means a new partner share; nothing is read from the database.
			if (intId == 0) return 0;

			sqlcontributionPartner.SqlRead(null, intId);

			return 0;
		}
		//------------------------------------------------------------------------------------------------------------------
		public override int Validate()
		{	if (this.ctlNameSelector.sqlvoter.ContactId.Data == 0)
			{	ExtDesk_MessageBox.DisplayError(this,"Please select a partner");
				return 1; 
			}
			return 0;
		}
		//------------------------------------------------------------------------------------------------------------------
	}
	//==================================================================================================================
}
