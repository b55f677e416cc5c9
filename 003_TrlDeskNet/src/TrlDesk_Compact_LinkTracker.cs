using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Picks the e-mail campaign for the link tracker report. ctlCampaign holds the campaign id;
    /// id 0, "(all campaigns)", reports the clicked links of every campaign.
    /// </summary>
    public class TrlDesk_Compact_LinkTracker : TrlDesk_Panel_Info
    {
        public ExtDesk_ComboBox ctlCampaign;

        public TrlDesk_Compact_LinkTracker(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
            WindowId = 57905;
            WindowPreferenceVersion = 1;
            this.Text = "Link Tracker";
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlCampaign = layout.CreateComboBox("E-mail Campaign", 300, 0);
            ctlCampaign.Add("(all campaigns)", 0);

            TrlCore_SqlTable_EmailCampaign sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.EmailCampaignId);
            sqlemailcampaign.SelectColumn(sqlemailcampaign.CampaignName);
            sqlemailcampaign.SetOrder(sqlemailcampaign.CampaignName);
            sqlemailcampaign.SqlLoad();
            for (int i = 0; i < sqlemailcampaign.dtable.Rows.Count; i++)
            {
                sqlemailcampaign.GetData(i);
                ctlCampaign.Add(sqlemailcampaign.CampaignName.Text, sqlemailcampaign.EmailCampaignId.Data);
            }
            ctlCampaign.SelectedIndex = 0;
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
