/*
 * Drives a desktop card that creates, edits and deletes one quotation row, and computes annual,
 * quarterly and monthly prices from the chosen product, office, state population, revenue and
 * contact-record count. PrepareControls builds the bound controls and arrow toolstrips.
 * PrepareControlsAfterBind then sets which controls are enabled and registers the change handlers.
 * From then on, each edit to product, office, state, revenue, records or population passes through
 * SetProductSpecificControls, CalculatePopulation or CalculatePrice into the price boxes. Arrow
 * buttons snap revenue and record counts to level boundaries held in price grids that are built on
 * first use. After saves and deletes, the caller's quotation table is kept in step with the
 * database row.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
    /// <summary>
    /// Card panel that overrides save, delete and insert hooks of TrlDesk_Panel_Card; its bound SQL
    /// table is sqlquotation.
    /// </summary>
    public class TrlDesk_Int_Card_Quotation
        : TrlDesk_Panel_Card {
        /// <summary>
        /// Control fields are created in PrepareControls and stay null before it runs, so the
        /// calculation methods cannot be used earlier.
        /// </summary>
        public ExtDesk_ComboBox ctlOfficeState;
        public ExtDesk_ComboBox ctlOfficeType;
        public ExtDesk_ComboBox ctlProductVersion;
        public ExtDesk_DateTimePicker ctlQuotationDate;
        public ExtDesk_DecimalBox ctlAnnualPrice;
        public ExtDesk_DecimalBox ctlMonthlyPrice;
        public ExtDesk_DecimalBox ctlQuarterlyPrice;
        public ExtDesk_DecimalBox ctlRevenue;
        public ExtDesk_IntegerBox ctlNumberRecords;
        public ExtDesk_IntegerBox ctlPopulation;
        public ExtDesk_TextBox ctlName;
        public ExtDesk_ToolStrip ToolStripNumberRecords;
        public ExtDesk_ToolStrip ToolStripRevenue;
        public ExtDesk_ToolStripButton ctlNumberRecordsDecrease;
        public ExtDesk_ToolStripButton ctlNumberRecordsIncrease;
        public ExtDesk_ToolStripButton ctlRevenueDecrease;
        public ExtDesk_ToolStripButton ctlRevenueIncrease;
        public ExtDesk_ToolStripPanel ToolStripPanelNumberRecords;
        public ExtDesk_ToolStripPanel ToolStripPanelRevenue;
        /// <summary>
        /// Row buffer this card edits; created in the constructor and handed to the base card as
        /// sqltable.
        /// </summary>
        public TrlCore_SqlTable_Quotation sqlquotation;
        /// <summary>
        /// Table of the form that opened this card; nothing in this class assigns it, so it must be
        /// set before a delete, insert or update reaches the methods that use it.
        /// </summary>
        public TrlCore_SqlTable_Quotation sqlquotationcaller;
        /// <summary>
        /// Grids used only by the up/down arrow handlers; each stays null until its Create method
        /// first runs, and is then reused for the life of the card.
        /// </summary>
        public TrlCore_PriceGrid PricegridNumberRecords;
        public TrlCore_PriceGrid PricegridRevenueNonProfit;
        public TrlCore_PriceGrid PricegridRevenuePAC;
        /// <summary>
        /// Supplies the ContactId copied into VoterId for new quotations in Update_Before; like
        /// sqlquotationcaller, it is set from outside this class.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// Hides the base property with new, so code here gets the context typed as TrlCore_Context
        /// and can reach members such as global directly.
        /// </summary>
        public new TrlCore.TrlCore_Context context {
            get {
                return base.context;
            }
        }

        public TrlDesk_Int_Card_Quotation(
            TrlCore.TrlCore_Context context,
            Object objOwner
        )
            : base(context, objOwner) {
            // Created once per card; PrepareControls binds every data control to columns of this
            // instance, and sqltable below points the base card at it.
            sqlquotation = new TrlCore_SqlTable_Quotation(context);
            WindowId = 52142;
            WindowPreferenceVersion = 1;
            //
            // enable control outlet
            //
            ShowSaveButton = true;
            ShowSaveAndCloseButton = true;
            ShowDeleteButton = true;
            //
            // sqltable defines the sql table used for this card
            //
            sqltable = sqlquotation;
        }

        /// <summary>
        /// Asks for confirmation and acts only on OK. It deletes the row inside an audit
        /// transaction, removes the matching row from the caller's table and closes with OK. The
        /// database delete and commit come before the in-memory removal, so if SqlDelete throws,
        /// the caller's row is left in place.
        /// </summary>
        public override void ActionDelete() {
            //
            // this code deletes the database row associated with this card
            //
            DialogResult eStatus;
            // Starts null; BeginAuditTran fills it by ref and CommitAuditTran takes it back the
            // same way.
            ExtCore.ExtCore_SqlConn sqlconn = null;
            eStatus = ExtDesk_MessageBox.VerifyIntent(this, "Quotation " + sqlquotation.GetDescription() + " will be deleted.");
            if (eStatus == DialogResult.OK) {
                // The audit text uses GetDescription while the row still exists, which is why it
                // is built before SqlDelete.
                sqlquotation.BeginAuditTran(ref sqlconn, sqlquotation.TableId, sqlquotation.QuotationId.Data, "Delete quotation: " + sqlquotation.GetDescription());
                sqlquotation.SqlDelete(sqlconn, sqlquotation.QuotationId.Data);
                sqlquotation.CommitAuditTran(ref sqlconn);
                // The caller's current drow is taken as this quotation's row and deleted from its
                // table, so the parent's data matches the database without a reload.
                sqlquotationcaller.drow.Delete();
                ReturnToParentForm(DialogResult.OK);
            }
        }

        /// <summary>
        /// Sets ctlPopulation from the state row whose code matches the state combo text, scaled by
        /// the chosen office type.
        /// </summary>
        public void CalculatePopulation() {
            int iOfficeTypeId;
            // FindRow positions sqlstate.drow on the matching row; the check below treats a null
            // drow as no match, for example before any state is picked.
            TrlCore_SqlTable_State sqlstate = context.global.GetStates();
            sqlstate.FindRow(sqlstate.StateCode, ctlOfficeState.Text);
            if (sqlstate.drow == null) {
                // With no matching state, every office type gets population 0, and the
                // population-based Campaign Manager prices then clear themselves.
                ctlPopulation.AssignIfDifferent(0);
                return;
            }
            iOfficeTypeId = ctlOfficeType.GetId();
            // Ids in this first group, and any id not listed, keep the population already shown,
            // so a value typed by the user is not overwritten.
            switch (iOfficeTypeId) {
                case 10521: //exec branch
                case 10522: //exec branch
                case 10525: //exec office us house
                case 10527: //exec office us senate expser
                case 10528: //exec office us senate full
                case 10529: //exec office us senate part
                case 42327: //gov exec
                case 43311: //pr municipal utility board
                case 45118: //exec office us senate other
                case 45612: //exec body city council
                case 45646: //exec body ..... part
                case 45647: //exec body ..... other
                case 45648: //exec body school board full
                case 45649: //exec body school board part
                case 45650: //exec body school board other
                case 45651: //exec body city council
                case 45652: //exec body county commisioner full-time
                case 45653: //exec body county commissioner part-time
                case 45654: //exec body county commissioner other
                case 45655: //exec body township supervisor full
                case 45656: //exec body township supervisor part
                case 45657: //exec body township supervisor other
                case 45658: //exec body local council full
                case 45659: //exec body local council part
                case 45660: //exec body local council other
                case 45661: //exec body local board full
                case 45662: //exec body local board part
                case 45663: //exec body local board other
                case 45664: //exec body local other
                    break;
                case 10526:
                    // This office type gets a fixed population whatever the state's own figures
                    // are, though a state must still match to reach here.
                    ctlPopulation.AssignIfDifferent(308745538);
                    break;
                case 10518: //us senate campaign
                case 10520: //pr city office
                case 10530: //pr congressional district campaign
                case 10531: //pr city council campaign
                case 10532: //pr municipal non-profit
                case 10533: //pr house district campaign
                case 10536: //pr county commissioner campaign
                case 44114: //pr school board campaign
                case 45613: //exec non-profit
                case 45645: //exec campaign committee
                case 45666: //exec party organization
                    // Statewide races and bodies take the state's whole population.
                    ctlPopulation.AssignIfDifferent(sqlstate.Population.Data);
                    break;
                case 10519: //us house campaign campaign
                    // District races split the state population evenly; for example, 10,000,000
                    // people over 4 congressional districts gives 2,500,000.
                    ctlPopulation.AssignIfDifferent(sqlstate.Population.Data / sqlstate.CongressionalDistricts.Data);
                    break;
                case 10524:
                case 45665: //exec committee house 
                    // Same split over the state's house districts; id 10523 below uses senate
                    // districts instead.
                    ctlPopulation.AssignIfDifferent(sqlstate.Population.Data / sqlstate.HouseDistricts.Data);
                    break;
                case 10523:
                    ctlPopulation.AssignIfDifferent(sqlstate.Population.Data / sqlstate.SenateDistricts.Data);
                    break;
            }
        }

        /// <summary>
        /// Routes to the pricing method of the selected product. An id outside the five listed
        /// products throws, so this should only be reached with a product chosen from the loaded
        /// list.
        /// </summary>
        public void CalculatePrice() {
            int iProductVersionId;
            iProductVersionId = ctlProductVersion.GetId();
            switch (iProductVersionId) {
                case 48275: //Campaign Manager
                    CalculatePrice_CampaignManager();
                    break;
                case 48276: //PAC Manager
                    CalculatePrice_PACManager();
                    break;
                case 48277: //Non-Profit Manager
                    CalculatePrice_NonProfit();
                    break;
                case 48278: //Party Plus
                    CalculatePrice_PartyPlus();
                    break;
                case 48279: //Professional
                    CalculatePrice_Professional();
                    break;
                default:
                    throw new ExtCore.ExtCore_Exception();
            }
        }

        /// <summary>
        /// Nothing can be priced without an office type, so all price fields are zeroed and the id
        /// lookup below is skipped.
        /// </summary>
        public void CalculatePrice_CampaignManager() {
            if (ctlOfficeType.SelectedIndex == -1) { //required for proper processing
                ClearPriceFields();
                return;
            }

            int iOfficeTypeId = ctlOfficeType.GetId();
            // The office id picks one of four paths: many offices and any unlisted id clear the
            // prices; most local and executive bodies use the population-scaled local grid; a US
            // house campaign gets a flat price; a US senate campaign uses its own grid.
            switch (iOfficeTypeId) {
                case 10520: //pr city office
                case 10530: //pr congressional campaign
                case 10531: //pr city council campaign
                case 10532: //pr municipal non-profit
                case 10533: //pr house district campaign
                case 10536: //pr county commissioner campaign
                case 43311: //pr municipal utility board
                case 44114: //pr school board campaign
                case 45118: //exec office us senate other
                case 45613: //exec body non-profit
                case 45645: //exec body campaign committee
                case 45646: //exec body local government
                case 45649: //exec body school board part-time
                case 45650: //exec body school board other
                case 45658: //exec body local council full-time
                case 45666: //exec body party organization
                    ClearPriceFields();
                    break;
                case 10526: //exec office us house
                    ClearPriceFields();
                    break;
                case 10521: //gov exec branch
                case 10522: //gov exec branch
                case 10523: //gov exec office us senate exp ser
                case 10524: //gov exec office us house
                case 10525: //gov exec office us house
                case 10527: //gov exec office us senate exp ser
                case 10528: //gov exec office us senate full
                case 10529: //gov exec office us senate full
                case 42327: //gov exec governor
                case 45612: //exec body city council
                case 45647: // exec body ..... part
                case 45648: //exec body school board full
                case 45651: //exec body city council
                case 45652: //exec body county commissioner full
                case 45653: //exec body county commissioner part
                case 45654: //exec body county commissioner other
                case 45655: //exec body township supervisor full
                case 45656: //exec body township supervisor part
                case 45657: //exec body township supervisor other
                case 45659: //exec body local council part
                case 45660: //exec body local council other
                case 45661: //exec body local board full
                case 45662: //exec body local board part
                case 45663: //exec body local board other
                case 45664: //exec body local other
                case 45665: //exec body campaign house
                    CalculatePrice_CampaignManager_Local();
                    break;
                case 10519: //us house campaign campaign
                    ClearPriceFields();
                    // ClearPriceFields runs first so quarterly and monthly drop to zero; then only
                    // the annual price is set to the flat 6500.
                    ctlAnnualPrice.AssignIfDifferent(6500.0m);
                    break;
                case 10518: //us senate campaign
                    CalculatePrice_CampaignManager_USSenate();
                    break;
                default:
                    ClearPriceFields();
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh price grid on each call from a base software price, a base data price and
        /// five population levels. Only the annual price is written, from GetPrice; the multiplier
        /// and plus outputs are not used here. A zero population, which an unmatched state
        /// produces, clears all three price fields instead.
        /// </summary>
        public void CalculatePrice_CampaignManager_Local() {
            decimal decPlus;
            decimal decMultiplier;
            if (ctlPopulation.Data == 0) {
                ClearPriceFields();
                return;
            }
            TrlCore_PriceGrid pricegrid = new TrlCore_PriceGrid(context);
            pricegrid.BaseSoftwarePrice = 570;
            pricegrid.BaseDataPrice = 432;
            // Levels are defined in ascending order of their first argument, up to 100,000,000;
            // how GetPrice combines the four arguments belongs to TrlCore_PriceGrid.
            pricegrid.DefineLevel(200000, 25000, 180, 24);
            pricegrid.DefineLevel(1000000, 25000, 60, 24);
            pricegrid.DefineLevel(2000000, 100000, 200, 96);
            pricegrid.DefineLevel(10000000, 1000000, 2000, 960);
            pricegrid.DefineLevel(100000000, 10000000, 20000, 9600);
            ctlAnnualPrice.Assign(pricegrid.GetPrice(ctlPopulation.Data, out decMultiplier, out decPlus));
        }

        /// <summary>
        /// Same approach as the local grid for US senate campaigns, with a larger base software
        /// price, no base data price and three levels; zero population clears the fields.
        /// </summary>
        public void CalculatePrice_CampaignManager_USSenate() {
            decimal decPlus;
            decimal decMultiplier;
            if (ctlPopulation.Data == 0) {
                ClearPriceFields();
                return;
            }
            TrlCore_PriceGrid pricegrid = new TrlCore_PriceGrid(context);
            pricegrid.BaseSoftwarePrice = 7500.0m;
            pricegrid.BaseDataPrice = 0.0m;
            pricegrid.DefineLevel(1000000, 100000, 0.0m, 0.0m);
            pricegrid.DefineLevel(5000000, 100000, 0.0m, 300.0m);
            pricegrid.DefineLevel(100000000, 1000000, 0.0m, 1000.0m);
            ctlAnnualPrice.Assign(pricegrid.GetPrice(ctlPopulation.Data, out decMultiplier, out decPlus));
        }

        public void CalculatePrice_NonProfit() {
            //
            // this function calculates the price based on revenue and number of records
            // the formula is BaseCost plus ((NumberRecords / RecordUnit) + 1) * RecordPrice 
            //

            int iNumberContactRecords_Units;
            // Fixed amounts: the base, the price per started block of 25,000 records, and the
            // revenue charge for revenue up to 250,000, which is replaced by 722 when revenue is
            // 75,000 or less.
            decimal decBasePrice = 442.0m;
            decimal decRecordPrice = 24.0m;
            decimal decAdjust;
            decimal decRevenuePrice = 1033m;

            // Both revenue and record count are needed; if either is zero, all three prices are
            // zeroed.
            if (ctlRevenue.Data == 0 || ctlNumberRecords.Data == 0) {
                ClearPriceFields();
                return;
            }
            // Counts started blocks of 25,000, and subtracting 1 before dividing keeps an exact
            // multiple in its own block: 25,000 gives 1 block, 25,001 gives 2, and 30,000 gives
            // (29,999 / 25,000) + 1 = 2.
            iNumberContactRecords_Units = ((ctlNumberRecords.Data - 1) / 25000) + 1;
            // With 30,000 records this gives 442 + 2 × 24 = 490; with 25,000 records and revenue
            // of 50,000 the total becomes 442 + 24 + 722 = 1,188.
            decAdjust = decBasePrice + (iNumberContactRecords_Units * decRecordPrice);

            if (ctlRevenue.Data <= 75000) {
                //
                // simpler calculation if the first rev level is 75k or less
                //
                decRevenuePrice = 722.0m;
                decAdjust = decAdjust + decRevenuePrice;
            } else if (ctlRevenue.Data <= 250000) {
                //
                // simpler calculation to if the second rev level is 250k or less 
                // note: second rev level also assumed to be 250k, could present problems
                //
                decAdjust = decAdjust + decRevenuePrice;
            } else {
                //
                // above 250k, each started block of 250k adds 500
                //
                int iRevenuePrice_Units = (int)((ctlRevenue.Data - 250000 - 1) / 250000) + 1;
                // Same started-block rule on the revenue above 250,000. Revenue of 600,000 gives
                // (349,999 / 250,000 truncated to 1) + 1 = 2 units, so with 30,000 records the
                // annual price is 490 + 1,033 + 2 × 500 = 2,523.
                decAdjust = decAdjust + decRevenuePrice + (iRevenuePrice_Units * 500.0m);
            }
            ctlAnnualPrice.AssignIfDifferent(decAdjust);
            // Quarterly and monthly are derived from the annual value already in the box, so they
            // must follow its assignment. Four quarters at 0.26875 total 1.075 times the annual
            // price, and twelve months at 0.09583295 about 1.15 times. For example, 2,523 gives a
            // quarterly product of 678.05625 before Multiply applies its last argument of 2.
            ctlQuarterlyPrice.AssignIfDifferent(ExtCore.ExtCore_Decimal.Multiply(context, ctlAnnualPrice.Data, 0.26875m, 2));
            ctlMonthlyPrice.AssignIfDifferent(ExtCore.ExtCore_Decimal.Multiply(context, ctlAnnualPrice.Data, 0.09583295m, 2));
        }

        /// <summary>
        /// Prices PAC Manager quotations: the same record-block charge as the non-profit product
        /// plus a revenue charge read from a step table, then quarterly and monthly from the annual
        /// value with the same factors.
        /// </summary>
        public void CalculatePrice_PACManager() {
            int iNumberContactRecords_Units;
            decimal decBasePrice = 442.0m;
            decimal decRecordPrice = 24.0m;
            decimal decAdjust1;
            decimal decAdjust2;
            // Either input at zero clears the prices.
            if (ctlRevenue.Data == 0 || ctlNumberRecords.Data == 0) {
                ClearPriceFields();
                return;
            }
            iNumberContactRecords_Units = ((ctlNumberRecords.Data - 1) / 25000) + 1;
            decAdjust1 = decBasePrice + (iNumberContactRecords_Units * decRecordPrice);

            // Each tuple pairs an upper revenue bound with the charge for revenue up to that
            // bound. The list must stay in ascending order of bound, because the search below
            // stops at the first bound not below the revenue.
            ExtCore.ExtCore_ArrayList arlBreaks = new ExtCore.ExtCore_ArrayList(context);
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)25000, (decimal)900));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)50000, (decimal)1200));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)100000, (decimal)2400));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)500000, (decimal)3000));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)1000000, (decimal)4800));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)5000000, (decimal)6600));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)10000000, (decimal)8400));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)20000000, (decimal)10200));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)100000000, (decimal)12000));
            arlBreaks.Add(new ExtCore.ExtCore_Tuple(context, (decimal)999999999, (decimal)18000));
            int iIndex;
            ExtCore.ExtCore_Tuple pric;
            // Linear search for the first bound at or above the revenue; for example, revenue of
            // 75,000 passes 25,000 and 50,000 and stops at 100,000, giving 2,400.
            for (iIndex = 0; iIndex < arlBreaks.Count; iIndex++) {
                pric = (ExtCore.ExtCore_Tuple)arlBreaks[iIndex];
                if (ctlRevenue.Data <= pric.Decimal1) {
                    break;
                }
            }
            // Revenue above the last bound leaves iIndex equal to Count, so it is clamped to the
            // last entry and charged 18,000.
            if (iIndex == arlBreaks.Count)
                iIndex = arlBreaks.Count - 1;
            pric = (ExtCore.ExtCore_Tuple)arlBreaks[iIndex];
            decAdjust2 = pric.Decimal2;
            // With 100,000 records (4 blocks, 442 + 96 = 538) and revenue of 75,000, the annual
            // price is 538 + 2,400 = 2,938.
            ctlAnnualPrice.AssignIfDifferent(decAdjust1 + decAdjust2);
            ctlQuarterlyPrice.AssignIfDifferent(ExtCore.ExtCore_Decimal.Multiply(context, ctlAnnualPrice.Data, 0.26875m, 2));
            ctlMonthlyPrice.AssignIfDifferent(ExtCore.ExtCore_Decimal.Multiply(context, ctlAnnualPrice.Data, 0.09583295m, 2));
        }

        public void CalculatePrice_PartyPlus() {
        }

        public void CalculatePrice_Professional() {
        }

        /// <summary>
        /// Zeroes all three price boxes; the pricing methods call it on each early return when an
        /// input is missing or zero.
        /// </summary>
        public void ClearPriceFields() {
            ctlAnnualPrice.AssignIfDifferent(0.0m);
            ctlQuarterlyPrice.AssignIfDifferent(0.0m);
            ctlMonthlyPrice.AssignIfDifferent(0.0m);
        }

        /// <summary>
        /// Builds the record-count step grid once; later calls return at the null check. The arrow
        /// handlers read only BaseAmount and LimitAmount of each level and never price from this
        /// grid, so the price arguments are zero.
        /// </summary>
        public void CreatePriceGrid_NumberRecords() {
            if (PricegridNumberRecords != null)
                return;
            PricegridNumberRecords = new TrlCore_PriceGrid(context);
            PricegridNumberRecords.DefineLevel(200000, 25000, 0.0m, 0.0m);
            PricegridNumberRecords.DefineLevel(1000000, 100000, 0.0m, 0.0m);
            PricegridNumberRecords.DefineLevel(2000000, 250000, 0.0m, 0.0m);
            PricegridNumberRecords.DefineLevel(10000000, 1000000, 0.0m, 0.0m);
            PricegridNumberRecords.DefineLevel(100000000, 10000000, 0.0m, 0.0m);
        }

        /// <summary>
        /// Revenue step levels for Non-Profit Manager, built on first use; these zero-priced levels
        /// only serve as stopping points for the revenue arrows.
        /// </summary>
        public void CreatePriceGrid_Revenue_NonProfit() {
            if (PricegridRevenueNonProfit != null)
                return;
            PricegridRevenueNonProfit = new TrlCore_PriceGrid(context);
            PricegridRevenueNonProfit.DefineLevel(75000, 0.0m, 0.0m, 0.0m);
            PricegridRevenueNonProfit.DefineLevel(250000, 0.0m, 0.0m, 0.0m);
            PricegridRevenueNonProfit.DefineLevel(2000000, 250000, 0.0m, 0.0m);
            PricegridRevenueNonProfit.DefineLevel(5000000, 500000, 0.0m, 0.0m);
            PricegridRevenueNonProfit.DefineLevel(20000000, 1000000, 0.0m, 0.0m);
            PricegridRevenueNonProfit.DefineLevel(100000000, 10000000, 0.0m, 0.0m);
        }

        /// <summary>
        /// Revenue step levels for PAC Manager, built on first use and read only by the revenue
        /// arrows.
        /// </summary>
        public void CreatePriceGrid_Revenue_PAC() {
            if (PricegridRevenuePAC != null)
                return;
            PricegridRevenuePAC = new TrlCore_PriceGrid(context);
            PricegridRevenuePAC.DefineLevel(25000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(50000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(100000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(500000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(1000000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(5000000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(10000000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(20000000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(100000000, 0.0m, 0.0m, 0.0m);
            PricegridRevenuePAC.DefineLevel(1000000000, 0.0m, 0.0m, 0.0m);
        }

        /// <summary>
        /// After a new quotation is committed, this resets the caller's table buffer, copies the
        /// selected columns of the saved row into it, sets Include and creates a data row, so the
        /// caller's table gains a row for the new quotation.
        /// </summary>
        public override void Insert_AfterTransactionCommitted() {
            sqlquotationcaller.SqlInitialize();
            sqlquotationcaller.CopySelected(sqlquotation);
            sqlquotationcaller.Include.Data = true;
            sqlquotationcaller.CreateDataRow();
        }

        /// <summary>
        /// Steps the record count down. It first finds the level whose LimitAmount is at or above
        /// the current count. A count that is not that level's BaseAmount snaps to it; a count
        /// already on it moves to the previous level's BaseAmount. At the first level's base
        /// nothing changes, and a count above every limit is reset to 0.
        /// </summary>
        public void OnClickNumberRecordsDecrease(object sender, System.EventArgs eventargs) {
            int index;
            TrlCore_PriceGridLevel levelThis = null;
            // Builds the grid on first use.
            CreatePriceGrid_NumberRecords();
            for (index = 0; index < PricegridNumberRecords.Levels.Count; index++) {
                levelThis = (TrlCore_PriceGridLevel)PricegridNumberRecords.Levels[index];
                if (levelThis.LimitAmount >= ctlNumberRecords.Data) {
                    break;
                }
            }
            if (index == PricegridNumberRecords.Levels.Count) {
                ctlNumberRecords.Assign(0);
                // After each Assign, the extension's text-changed handler is invoked directly and
                // CalculatePrice is called explicitly, so the box and the prices both reflect the
                // new count.
                ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else if (ctlNumberRecords.Data != levelThis.BaseAmount) {
                ctlNumberRecords.Assign((int)levelThis.BaseAmount);
                ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else {
                // Already at the bottom of the first level, so there is no lower level to step to.
                if (index == 0)
                    return;
                index--;
                levelThis = (TrlCore_PriceGridLevel)PricegridNumberRecords.Levels[index];
                ctlNumberRecords.Assign((int)levelThis.BaseAmount);
                ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
        }

        /// <summary>
        /// Mirror of the decrease handler using LimitAmount. A count inside a level snaps up to
        /// that level's limit, and a count already on a limit moves to the next level's limit.
        /// </summary>
        public void OnClickNumberRecordsIncrease(object sender, System.EventArgs eventargs) {
            int index;
            TrlCore_PriceGridLevel levelThis = null;
            CreatePriceGrid_NumberRecords();
            for (index = 0; index < PricegridNumberRecords.Levels.Count; index++) {
                levelThis = (TrlCore_PriceGridLevel)PricegridNumberRecords.Levels[index];
                if (levelThis.LimitAmount >= ctlNumberRecords.Data) {
                    break;
                }
            }
            // A count above every level limit resets to 0.
            if (index == PricegridNumberRecords.Levels.Count) {
                ctlNumberRecords.Assign(0);
                ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else if (ctlNumberRecords.Data != levelThis.LimitAmount) {
                ctlNumberRecords.Assign((int)levelThis.LimitAmount);
                ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else {
                index++;
                // Stepping past the last level wraps the count to 0 rather than staying at the
                // top.
                if (index == PricegridNumberRecords.Levels.Count) {
                    ctlNumberRecords.Assign(0);
                    ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                    CalculatePrice();
                }
                else {
                    levelThis = (TrlCore_PriceGridLevel)PricegridNumberRecords.Levels[index];
                    ctlNumberRecords.Assign((int)levelThis.LimitAmount);
                    ctlNumberRecords.Extension.EventHandler_TextChanged(null, null);
                    CalculatePrice();
                }
            }
        }

        /// <summary>
        /// Revenue counterpart of the record-count decrease, but the grid depends on the product.
        /// Campaign Manager, Party Plus and Professional ignore the click; Non-Profit and PAC use
        /// their own revenue grids; an unknown id throws. Nothing happens while no product is
        /// selected.
        /// </summary>
        public void OnClickRevenueDecrease(object sender, System.EventArgs eventargs) {
            int index;
            TrlCore_PriceGridLevel levelThis = null;
            TrlCore_PriceGrid Pricegrid = null;
            int iProductVersionId;
            if (ctlProductVersion.SelectedIndex == -1)
                return;
            iProductVersionId = ctlProductVersion.GetId();
            switch (iProductVersionId) {
                case 48275: //Campaign Manager
                    return;
                case 48277: //Non-Profit Manager
                    CreatePriceGrid_Revenue_NonProfit();
                    Pricegrid = PricegridRevenueNonProfit;
                    break;
                case 48276: //PAC Manager
                    CreatePriceGrid_Revenue_PAC();
                    Pricegrid = PricegridRevenuePAC;
                    break;
                case 48278: //Party Plus
                    return;
                case 48279: //Professional
                    return;
                default:
                    throw new ExtCore.ExtCore_Exception();
            }
            for (index = 0; index < Pricegrid.Levels.Count; index++) {
                levelThis = (TrlCore_PriceGridLevel)Pricegrid.Levels[index];
                if (levelThis.LimitAmount >= ctlRevenue.Data) {
                    break;
                }
            }
            if (index == Pricegrid.Levels.Count) {
                ctlRevenue.Assign(0.0m);
                ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else if (ctlRevenue.Data != levelThis.BaseAmount) {
                // The level's BaseAmount is cast to int before assigning, so any fractional part
                // would be dropped; the bounds defined in the Create methods are whole numbers.
                ctlRevenue.Assign((int)levelThis.BaseAmount);
                ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else {
                // Bottom of the first level: there is no lower level, so revenue is left as it is.
                if (index == 0)
                    return;
                index--;
                levelThis = (TrlCore_PriceGridLevel)Pricegrid.Levels[index];
                ctlRevenue.Assign((int)levelThis.BaseAmount);
                ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
        }

        public void OnClickRevenueIncrease(object sender, System.EventArgs eventargs) {
            //
            // This code increments the price grid to the next level on press
            //
            int index;
            TrlCore_PriceGridLevel levelThis = null;
            TrlCore_PriceGrid Pricegrid = null;
            int iProductVersionId;
            // Requires a product; the switch then picks the revenue grid exactly as in
            // OnClickRevenueDecrease.
            if (ctlProductVersion.SelectedIndex == -1)
                return;
            iProductVersionId = ctlProductVersion.GetId();
            switch (iProductVersionId) {
                case 48275: //Campaign Manager
                    return;
                case 48277: //Non-Profit Manager
                    CreatePriceGrid_Revenue_NonProfit();
                    Pricegrid = PricegridRevenueNonProfit;
                    break;
                case 48276: //PAC Manager
                    CreatePriceGrid_Revenue_PAC();
                    Pricegrid = PricegridRevenuePAC;
                    break;
                case 48278: //Party Plus
                    return;
                case 48279: //Professional
                    return;
                default:
                    throw new ExtCore.ExtCore_Exception();
            }
            for (index = 0; index < Pricegrid.Levels.Count; index++) {
                levelThis = (TrlCore_PriceGridLevel)Pricegrid.Levels[index];
                if (levelThis.LimitAmount >= ctlRevenue.Data) {
                    break;
                }
            }
            if (index == Pricegrid.Levels.Count) {
                ctlRevenue.Assign(0.0m);
                ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else if (ctlRevenue.Data != levelThis.LimitAmount) {
                // The int cast limits stepped revenue to the int range; the largest PAC bound,
                // 1,000,000,000, still fits.
                ctlRevenue.Assign((int)levelThis.LimitAmount);
                ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                CalculatePrice();
            }
            else {
                index++;
                // Stepping past the top level wraps revenue to 0.
                if (index == Pricegrid.Levels.Count) {
                    ctlRevenue.Assign(0.0m);
                    ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                    CalculatePrice();
                }
                else {
                    levelThis = (TrlCore_PriceGridLevel)Pricegrid.Levels[index];
                    ctlRevenue.Assign((int)levelThis.LimitAmount);
                    ctlRevenue.Extension.EventHandler_TextChanged(null, null);
                    CalculatePrice();
                }
            }
        }

        /// <summary>
        /// A new state can change the population that Campaign Manager prices depend on, so
        /// population is recomputed before the price.
        /// </summary>
        public void OnSelectedIndexChanged_OfficeState(object sender, System.EventArgs eventargs) {
            CalculatePopulation();
            CalculatePrice();
        }

        /// <summary>
        /// SetProductSpecificControls already ends in CalculatePrice, but population is updated
        /// only afterwards, so the price is computed again here to use the new population.
        /// </summary>
        public void OnSelectedIndexChanged_OfficeType(object sender, System.EventArgs eventargs) {
            SetProductSpecificControls();
            CalculatePopulation();
            CalculatePrice();
        }

        /// <summary>
        /// SetProductSpecificControls ends with CalculatePrice, except when no product is selected
        /// and it returns before pricing, so no separate price call is made here.
        /// </summary>
        public void OnSelectedIndexChanged_ProductVersion(object sender, System.EventArgs eventargs) {
            SetProductSpecificControls();
        }

        /// <summary>
        /// Shared by the revenue, record-count and population boxes, so any edit in them reprices.
        /// </summary>
        public void OnTextChanged(object sender, System.EventArgs eventargs) {
            CalculatePrice();
        }

        /// <summary>
        /// Lays out two columns: inputs, where the revenue and record boxes are each paired with an
        /// arrow toolstrip, and a Calculated Price group with the three price boxes. Each control
        /// is bound to its column of sqlquotation.
        /// </summary>
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout) {
            layout.OpenColumn();
            layout.OpenGroup("");
            ctlQuotationDate = layout.CreateDateTimePicker("Quotation Date", 100, sqlquotation.QuotationDate);
            ctlQuotationDate.ShowCheckBox = false;
            ctlProductVersion = layout.CreateComboBox("Product", 150, 255, sqlquotation.ProductVersionId);
            ctlOfficeType = layout.CreateComboBox("Office", 200, 255, sqlquotation.OfficeId);
            ctlOfficeState = layout.CreateComboBox("State", 100, 255, sqlquotation.State);
            ctlOfficeState.PrepareForStateSelection();
            ctlPopulation = layout.CreateIntegerBox("Population", 100, sqlquotation.Population);

            // Extra vertical gap before the revenue row.
            layout.y = layout.y + 2;

            // The box sits one unit lower and the toolstrip panel three units higher than the row,
            // and y is then restored, so the offsets net to zero and later rows keep their
            // spacing.
            layout.y = layout.y + 1;
            ctlRevenue = layout.CreateDecimalBox("Revenue", 100, sqlquotation.Revenue, 0, false);
            layout.y = layout.y - 1;
            layout.y = layout.y - 3;
            ToolStripPanelRevenue = layout.CreateToolStripPanel("Revenue toolstrippanel", 80, ExtDesk_ToolStripPanel.AssumedHeight_Static);
            layout.y = layout.y + 3;
            ToolStripPanelRevenue.Height = ExtDesk_ToolStripPanel.AssumedHeight_Static;
            layout.NewLine();

            // Same offset pattern as the revenue row.
            layout.y = layout.y + 1;
            ctlNumberRecords = layout.CreateIntegerBox("Number Records", 100, sqlquotation.NumberContactRecords, false);
            layout.y = layout.y - 1;
            layout.y = layout.y - 3;
            ToolStripPanelNumberRecords = layout.CreateToolStripPanel("Number records toolstrippanel", 80, ExtDesk_ToolStripPanel.AssumedHeight_Static);
            layout.y = layout.y + 3;
            ToolStripPanelNumberRecords.Height = ExtDesk_ToolStripPanel.AssumedHeight_Static;
            layout.NewLine();
            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();
            layout.OpenGroup("Calculated Price");
            ctlAnnualPrice = layout.CreateDecimalBox("Annual", 100, sqlquotation.AnnualPrice);
            ctlQuarterlyPrice = layout.CreateDecimalBox("Quarterly", 100, sqlquotation.QuarterlyPrice);
            ctlMonthlyPrice = layout.CreateDecimalBox("Monthly", 100, sqlquotation.MonthlyPrice);
            layout.CloseGroup();
            layout.CloseColumn();

            // Toolstrips and arrow buttons are added after the layout so their panels already
            // exist; each button is wired to its step handler here.
            ToolStripRevenue = ToolStripPanelRevenue.AddToolStrip();
            ToolStripRevenue.Text = "Revenue toolstrip";
            ToolStripRevenue.GripStyle = ToolStripGripStyle.Hidden;
            ctlRevenueDecrease = ToolStripRevenue.AddButton(null, "Decrease revenue to previous level", ExtDesk_Icon.arrowdown_green16, OnClickRevenueDecrease);
            ctlRevenueIncrease = ToolStripRevenue.AddButton(null, "Increase revenue to next level", ExtDesk_Icon.arrowup_green16, OnClickRevenueIncrease);

            ToolStripNumberRecords = ToolStripPanelNumberRecords.AddToolStrip();
            ToolStripNumberRecords.Text = "Number Records toolstrip";
            ToolStripNumberRecords.GripStyle = ToolStripGripStyle.Hidden;
            ctlNumberRecordsDecrease = ToolStripNumberRecords.AddButton(null, "Decrease number of contact records to previous level", ExtDesk_Icon.arrowdown_green16, OnClickNumberRecordsDecrease);
            ctlNumberRecordsIncrease = ToolStripNumberRecords.AddButton(null, "Increase of contact records to next level", ExtDesk_Icon.arrowup_green16, OnClickNumberRecordsIncrease);

            // The product and office combos are filled last; their selection-change handlers are
            // only registered later in PrepareControlsAfterBind, so filling them here does not
            // reprice.
            TrlDesk_Int_SqlTableExtension_ProductFECVersion.LoadComboBox_Core(context, ctlProductVersion);
            TrlDesk_SqlTableExtensionMethods_OfficeType.LoadCombobox(context.GlobalDesk().sqlofficetype, ctlOfficeType, 1);
        }

        /// <summary>
        /// Runs after binding. Enabling and the first price come from the bound values before any
        /// change handler is attached, so the assignments made in SetProductSpecificControls do not
        /// reach the handlers registered below.
        /// </summary>
        protected override void PrepareControlsAfterBind() {
            SetProductSpecificControls();
            ctlProductVersion.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ProductVersion);
            ctlOfficeType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OfficeType);
            ctlOfficeState.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OfficeState);
            ctlRevenue.RegisterTextChanged(OnTextChanged);
            ctlNumberRecords.RegisterTextChanged(OnTextChanged);
            ctlPopulation.RegisterTextChanged(OnTextChanged);
            // A new quotation gets the current date, marked modified, and the base card is told
            // that bound controls changed.
            if (CreateNewFlag) {
                ctlQuotationDate.Value = System.DateTime.Now;
                ctlQuotationDate.Modified = true;
                BoundControlsUpdated = true;
                BoundControlTextChanged();
            }
        }

        /// <summary>
        /// Enables or disables inputs according to the product, then reprices; with no product, it
        /// disables office type, revenue and records and skips pricing.
        /// </summary>
        public void SetProductSpecificControls() {
            if (ctlProductVersion.SelectedIndex == -1) { //required for proper processing
                ctlOfficeType.Enabled = false;
                ctlRevenue.Enabled = false;
                ctlNumberRecords.Enabled = false;
                return;
            }

            int iProductVersionId = ctlProductVersion.GetId();
            switch (iProductVersionId) {
                // Campaign Manager prices by office and population, so revenue and records are
                // disabled and reset to zero.
                case 48275: //Campaign Manager
                    //require customer to select office type
                    switch (ctlOfficeType.GetIdConditional()) {
                        case 10523: //us senate office
                        case 10524: //us house office
                            ctlOfficeState.Enabled = true;
                            break;
                        default:
                            ctlOfficeState.Enabled = false;
                            break;
                    }
                    ctlOfficeType.Enabled = true;
                    ctlOfficeState.Enabled = true;
                    ctlPopulation.Enabled = true;
                    ctlRevenue.Enabled = false;
                    ctlNumberRecords.Enabled = false;
                    ctlRevenue.AssignIfDifferent(0.0m);
                    ctlNumberRecords.AssignIfDifferent(0);
                    break;
                // PAC and Non-Profit price by revenue and records, so those are enabled and
                // office, state and population are disabled.
                case 48276: //PAC Manager
                    //no option for the customer
                    ctlOfficeType.Enabled = false;
                    ctlOfficeState.Enabled = false;
                    ctlPopulation.Enabled = false;
                    ctlRevenue.Enabled = true;
                    ctlNumberRecords.Enabled = true;
                    break;
                case 48277: //Non-Profit Manager
                    //no option for the customer
                    ctlOfficeType.Enabled = false;
                    ctlOfficeState.Enabled = false;
                    ctlPopulation.Enabled = false;
                    ctlRevenue.Enabled = true;
                    ctlNumberRecords.Enabled = true;
                    break;
                // Party Plus leaves the population box's enabled state unchanged.
                case 48278: //Party Plus
                    //no option for the customer
                    ctlOfficeType.Enabled = false;
                    ctlOfficeState.Enabled = false;
                    ctlRevenue.Enabled = true;
                    ctlNumberRecords.Enabled = true;
                    break;
                // Professional enables only the record count.
                case 48279: //Professional
                    //no option for the customer
                    ctlOfficeType.Enabled = false;
                    ctlOfficeState.Enabled = false;
                    ctlPopulation.Enabled = false;
                    ctlRevenue.Enabled = false;
                    ctlNumberRecords.Enabled = true;
                    break;
                default:
                    throw new ExtCore.ExtCore_Exception();
            }
            // Reached for every listed product, so each enabling change is followed by a fresh
            // price.
            CalculatePrice();
        }

        /// <summary>
        /// For an existing quotation, copies changed columns into the caller's row.
        /// CopySelectedIfDifferent sets bDirty, and SetData runs only when something differed. New
        /// quotations reach the caller through Insert_AfterTransactionCommitted instead.
        /// </summary>
        public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn) {
            bool bDirty;
            if (!CreateNewFlag) {
                bDirty = false;
                sqlquotationcaller.CopySelectedIfDifferent(sqlquotation, false, ref bDirty);
                if (bDirty)
                    sqlquotationcaller.SetData();
            }
        }

        /// <summary>
        /// Links a new quotation to the voter before it is written; existing quotations keep their
        /// stored VoterId.
        /// </summary>
        public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn) {
            if (CreateNewFlag)
                sqlquotation.VoterId.Data = sqlvoter.ContactId.Data;
        }

        public override void VerifyParameters() {
        }
    }
}
