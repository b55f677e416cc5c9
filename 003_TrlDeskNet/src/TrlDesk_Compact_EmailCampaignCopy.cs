/*
 * Shows, in a resizable window with a Close button, the saved copies of a single email campaign.
 * The campaign in sqlemailcampaign must already be loaded before PrepareControls, which reads its
 * name and id. PrepareControls creates the grid unit and passes it the campaign table, the
 * mass-writer card and a reference back to this panel. After the grid builds its table, this panel
 * takes that table, loads the rows for the campaign and then builds the grid.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_EmailCampaignCopy : TrlDesk_Panel_Form
    {
        // SubWindows
        public TrlDesk_Card_Email_Writer_Mass Cardemailwritermass;
        TrlDesk_DataGridUnit_EmailCampaignCopy Datagridunitemailcampaigncopy;
        // SQL Tables
        public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
        /// <summary>
        /// Not created here: PrepareControls takes it from the grid unit after PrepareTable.
        /// </summary>
        public TrlCore_SqlTable_EmailCampaignCopy sqlemailcampaigncopy;
        public TrlDesk_Compact_EmailCampaignCopy(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51666;
            WindowPreferenceVersion = 1;
        }
        // -----------------------------------------------------------
        public void LoadData()
        {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - id = " + sqlemailcampaign.EmailCampaignId.Data);
            sqlemailcampaigncopy.AltWhere(sqlemailcampaigncopy.EmailCampaignId, "=", sqlemailcampaign.EmailCampaignId.Data);
            sqlemailcampaigncopy.SetOrder(sqlemailcampaigncopy.EmailCampaignCopyId);
            sqlemailcampaigncopy.SqlLoad(null);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - rows count = " + sqlemailcampaigncopy.dtable.Rows.Count);
            Datagridunitemailcampaigncopy.SetCaptionText("Email Campaign Copies  [" + sqlemailcampaigncopy.dtable.Rows.Count + " records]");
        }
        // -----------------------------------------------------------
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Saved Copies of Email Campaign " + $"\"{sqlemailcampaign.CampaignName.Text}\"";
            this.SupportsResizing = true;
            Datagridunitemailcampaigncopy = new TrlDesk_DataGridUnit_EmailCampaignCopy(context);
            Datagridunitemailcampaigncopy.sqlemailcampaign = sqlemailcampaign;
            Datagridunitemailcampaigncopy.Cardemailwritermass = this.Cardemailwritermass;
            Datagridunitemailcampaigncopy.Compactemailcampaigncopy = this;
            Datagridunitemailcampaigncopy.PrepareTable();
            // Must follow PrepareTable, since that is where the grid unit provides this table, and
            // must come before LoadData, which queries it.
            sqlemailcampaigncopy = Datagridunitemailcampaigncopy.sqlemailcampaigncopy;
            LoadData();
            // The grid is built only after the rows have been loaded.
            Datagridunitemailcampaigncopy.PrepareGrid();
            layout.PlaceControl(Datagridunitemailcampaigncopy, 800, 260);
            // Anchored on all sides so the grid grows and shrinks with the resizable window.
            Datagridunitemailcampaigncopy.AnchorAllSides();
            CreateControlButton_Close();
        }
        public void PrepareData()
        {
        }
        public override void VerifyParameters()
        {
        }
    }
}
