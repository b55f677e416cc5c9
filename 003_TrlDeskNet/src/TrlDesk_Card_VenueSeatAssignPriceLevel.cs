/*
 * A dialog panel for choosing a price level, offering the levels already loaded on a venue chart
 * card. Cardvenuechart must be set before PrepareControls runs, since both it and
 * PrepareControls_Levels read that card's sqlvenuepricelevel rows. When the chart has no levels, a
 * prompt label appears instead of the combo box. Validate always returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Card_VenueSeatAssignPriceLevel : TrlDesk_Panel_Info
    {
        /// <summary>
        /// A public read-only pass-through to the base class's context.
        /// </summary>
        public TrlCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        /// <summary>
        /// The chart card whose loaded price-level rows fill the combo box.
        /// </summary>
        public TrlDesk_Card_VenueChart Cardvenuechart;

        public ExtDesk_TextBox ctlChartName;
        public ExtDesk_TextBox ctlDescription;
        public ExtDesk_TextBox ctlVenueName;
        public ExtDesk_TextBox ctlSpaceName;
        public ExtDesk_ComboBox ctlPriceLevel;

        public int VenueChartId;
        public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;

        public TrlDesk_Card_VenueSeatAssignPriceLevel(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51784;
            this.WindowPreferenceVersion = 1;
            this.sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(context);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn();

            // With zero rows only the prompt label is created, so ctlPriceLevel stays unassigned.
            if (Cardvenuechart.sqlvenuepricelevel.dtable.Rows.Count == 0)
                layout.CreateLabel("Please create Price Level(s) before continuing", 250, true);
            else
            {
                ctlPriceLevel = layout.CreateComboBox("Price Level", 250, 250, true);
                PrepareControls_Levels();
                // Index 0 exists here because this branch runs only when at least one level row is
                // present.
                ctlPriceLevel.SelectedIndex = 0;
                ctlPriceLevel.DropDownWidth = 275;
            }

            layout.CloseColumn();
        }

        public void PrepareControls_Levels()
        {
            for (int i = 0; i < Cardvenuechart.sqlvenuepricelevel.dtable.Rows.Count; i++)
            {
                // GetData(i) is called before Description and VenuePriceLevelId are read, so each
                // added pair is taken from row i; three levels give three items, each showing its
                // description and carrying its id.
                Cardvenuechart.sqlvenuepricelevel.GetData(i);
                ctlPriceLevel.Add(Cardvenuechart.sqlvenuepricelevel.Description.Text, Cardvenuechart.sqlvenuepricelevel.VenuePriceLevelId.Data);
            }
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Always accepts, so whatever level is selected is kept.
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {

        }
    }
}
