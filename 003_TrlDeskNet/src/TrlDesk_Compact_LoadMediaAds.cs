/*
 * Loads the ads of one media ad set into a caller-assigned table, sorted by ad name and then
 * MediaAdId.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadMediaAds : TrlDesk_Panel_Load
		{
				public int MediaAdSetId = 0;

				public TrlCore_SqlTable_MediaAd sqlmediaad;
				
				public TrlDesk_Compact_LoadMediaAds (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 53736;
			WindowPreferenceVersion = 1;
			Text = "Load Media Ads";
			}

		public override void LoadData ()
			{
			sqlmediaad.AltWhere (sqlmediaad.MediaAdSetId, "=", MediaAdSetId);
			// The id after the name keeps ads that share a name in a fixed order.
			sqlmediaad.SetOrder (sqlmediaad.AdName, sqlmediaad.MediaAdId);
			sqlmediaad.SqlLoad ();
			}
		}
	}
