/*
 * Gives a card for a jurisdiction record, which is a type plus a nation, state and district ids.
 * It works only on a master table, and the constructor throws otherwise. PrepareControls creates
 * six combo boxes bound to the jurisdiction columns. It fills the type list with five fixed
 * label/id pairs and the nation list from the global nation table. After binding, SetEnabled turns
 * the location combos on or off according to the selected type.
 */
#pragma warning disable CA1305
#pragma warning disable CA1063 // Implement IDisposable Correctly
#pragma warning disable IDE0008 // Use explicit type
#pragma warning disable IDE0052 // Remove unread private members
#pragma warning disable IDE0058 // Expression value is never used
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using system = System;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Jurisdiction : TrlDesk_Panel_Card
    {
        #region Controls
        public ExtDesk_ComboBox ctlCongressionalDistrict;
        public ExtDesk_ComboBox ctlJurisdictionType;
        public ExtDesk_ComboBox ctlNation;
        public ExtDesk_ComboBox ctlState;
        public ExtDesk_ComboBox ctlStateHouseDistrict;
        public ExtDesk_ComboBox ctlStateSenateDistrict;

        #endregion
        #region sql
        public TrlCore_SqlTable_Jurisdiction sqljurisdiction;

        #endregion
        #region constructor

        public TrlDesk_Card_Jurisdiction(TrlCore_Context context, object objCreator) : base(context, objCreator)
        {
            sqljurisdiction = new TrlCore_SqlTable_Jurisdiction(context);

            this.WindowId = 52047;
            this.WindowPreferenceVersion = 1;
            // Refuses to build the card unless the jurisdiction table is the master.
            if (sqljurisdiction.IsMaster == false) throw new ExtCore_Exception();
            this.ShowSaveButton = false;
            this.ShowDeleteButton = true;
            this.IncludeTabControl = true;
            this.sqltable = sqljurisdiction;
        }

        #endregion
        #region PrepareControls

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            #region define controls on card

            layout.EventHandler_Activity = ActionActivity;

            layout.OpenColumn(120);
            this.ctlJurisdictionType = layout.CreateComboBox("Jurisdiction Type", 250, 255, sqljurisdiction.JurisdictionType);
            this.ctlNation = layout.CreateComboBox("Nation", 250, 255, sqljurisdiction.NationId);
            this.ctlState = layout.CreateComboBox("State/Province", 250, 255, sqljurisdiction.StateId);
            this.ctlCongressionalDistrict = layout.CreateComboBox("Congressional Distr", 250, 255, sqljurisdiction.CongressionalDistrictId);
            this.ctlStateSenateDistrict = layout.CreateComboBox("State Senate Distr", 250, 255, sqljurisdiction.StateSenateDistrictId);
            this.ctlStateHouseDistrict = layout.CreateComboBox("State House Distr", 250, 255, sqljurisdiction.StateHouseDistrictId);
            layout.CloseColumn();

            // These five ids are the values stored in JurisdictionType; SetEnabled switches on the
            // same ids.
            this.ctlJurisdictionType.Add("Nation", 47321);
            this.ctlJurisdictionType.Add("State/Province", 47322);
            this.ctlJurisdictionType.Add("Congressional Distr", 47323);
            this.ctlJurisdictionType.Add("State Senate Distr", 47324);
            this.ctlJurisdictionType.Add("State House Distr", 47325);

            TrlCore_SqlTable_Nation sqlnation = context.global.sqlnation;
            this.ctlNation.LoadSqlTable(sqlnation, sqlnation.NationName, sqlnation.NationId);
            this.ctlNation.AutoSizeDropDownWidth();

            switch (sqljurisdiction.JurisdictionType.Data)
            {
                case 47321:
                    break;
                case 47322:
                    break;
                case 47323:
                    if (sqljurisdiction.StateId.Data != 0)
                    {
                    }
                    break;
                case 47324:
                    if (sqljurisdiction.StateId.Data != 0)
                    {
                    }
                    break;
                case 47325:
                    if (sqljurisdiction.StateId.Data != 0)
                    {
                    }
                    break;
            }

            // A new record starts with every location combo off until binding runs SetEnabled.
            if (CreateNewFlag == true)
            {
                this.ctlNation.Enabled = false;
                this.ctlState.Enabled = false;
                this.ctlCongressionalDistrict.Enabled = false;
                this.ctlStateSenateDistrict.Enabled = false;
                this.ctlStateHouseDistrict.Enabled = false;
            }
            else
            {

            }
            #endregion

        }

        #endregion
        #region methods
        
        /// <summary>
        /// Runs after the controls are bound to data, so the enabled states follow the loaded
        /// jurisdiction type.
        /// </summary>
        protected override void PrepareControlsAfterBind()
        {
            SetEnabled();
        }
        /// <summary>
        /// With no type selected, every location combo is disabled. Otherwise Nation is always on,
        /// and each further level is tied through SetEnabledBasedUpon to the level above it. For
        /// example, "State Senate Distr" (47324) ties State to Nation and State Senate to State.
        /// Congressional and House stay off.
        /// </summary>
        public void SetEnabled()
        {
            if (this.ctlJurisdictionType.SelectedIndex == -1)
            {
                this.ctlNation.Enabled = false;
                this.ctlState.Enabled = false;
                this.ctlCongressionalDistrict.Enabled = false;
                this.ctlStateSenateDistrict.Enabled = false;
                this.ctlStateHouseDistrict.Enabled = false;
            }
            else switch (this.ctlJurisdictionType.GetId())
                {
                    case 47321:
                        this.ctlNation.Enabled = true;
                        this.ctlState.Enabled = false;
                        this.ctlCongressionalDistrict.Enabled = false;
                        this.ctlStateSenateDistrict.Enabled = false;
                        this.ctlStateHouseDistrict.Enabled = false;
                        break;
                    case 47322:
                        this.ctlNation.Enabled = true;
                        this.ctlState.SetEnabledBasedUpon(this.ctlNation);
                        this.ctlCongressionalDistrict.Enabled = false;
                        this.ctlStateSenateDistrict.Enabled = false;
                        this.ctlStateHouseDistrict.Enabled = false;
                        break;
                    case 47323:
                        this.ctlNation.Enabled = true;
                        this.ctlState.SetEnabledBasedUpon(this.ctlNation);
                        this.ctlCongressionalDistrict.SetEnabledBasedUpon(this.ctlState);
                        this.ctlStateSenateDistrict.Enabled = false;
                        this.ctlStateHouseDistrict.Enabled = false;
                        break;
                    case 47324:
                        this.ctlNation.Enabled = true;
                        this.ctlState.SetEnabledBasedUpon(this.ctlNation);
                        this.ctlCongressionalDistrict.Enabled = false;
                        this.ctlStateSenateDistrict.SetEnabledBasedUpon(this.ctlState);
                        this.ctlStateHouseDistrict.Enabled = false;
                        break;
                    case 47325:
                        this.ctlNation.Enabled = true;
                        this.ctlState.SetEnabledBasedUpon(this.ctlNation);
                        this.ctlCongressionalDistrict.Enabled = false;
                        this.ctlStateSenateDistrict.Enabled = false;
                        this.ctlStateHouseDistrict.SetEnabledBasedUpon(this.ctlState);
                        break;
                }
        }
        /// <summary>
        /// Accepts any input and always returns 0.
        /// </summary>
        public override int Validate()
        {
            return 0;
        }

        #endregion
    }
}
