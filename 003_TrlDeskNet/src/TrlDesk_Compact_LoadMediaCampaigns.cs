/*
 * Loads the campaigns of one media platform into a caller-assigned table, sorted by campaign name
 * and then MediaCampaignId.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadMediaCampaigns : TrlDesk_Panel_Load
		{
		public int MediaPlatformId = 0;

		public TrlCore_SqlTable_MediaCampaign sqlmediacampaign;
		
				public TrlDesk_Compact_LoadMediaCampaigns (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53733;
			WindowPreferenceVersion = 1;
			Text = "Load Media Campaigns";
			}

		public override void LoadData ()
			{
			// MediaPlatformId defaults to 0; the caller sets it and sqlmediacampaign before
			// LoadData, which checks neither.
			sqlmediacampaign.AltWhere (sqlmediacampaign.MediaPlatformId, "=", MediaPlatformId);
			sqlmediacampaign.SetOrder (sqlmediacampaign.CampaignName, sqlmediacampaign.MediaCampaignId);
			sqlmediacampaign.SqlLoad ();
			}
		}
	}
