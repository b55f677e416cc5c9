/*
 * Loads the ad sets of one media campaign into a caller-assigned table, sorted by ad set name with
 * MediaAdSetId breaking ties.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadMediaAdSets : TrlDesk_Panel_Load
		{
		public int MediaCampaignId = 0;

		public TrlCore_SqlTable_MediaAdSet sqlmediaadset;
				
				public TrlDesk_Compact_LoadMediaAdSets (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53735;
			WindowPreferenceVersion = 1;
			Text = "Load Media Campaigns";
			}

		public override void LoadData ()
			{
			// MediaCampaignId must be set before LoadData; it defaults to 0.
			sqlmediaadset.AltWhere (sqlmediaadset.MediaCampaignId, "=", MediaCampaignId);
			sqlmediaadset.SetOrder (sqlmediaadset.AdSetName, sqlmediaadset.MediaAdSetId);
			sqlmediaadset.SqlLoad ();
			}
		}
	}
