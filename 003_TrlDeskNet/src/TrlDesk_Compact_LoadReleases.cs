/*
 * Loads the releases of one product into a caller-assigned table, leaving out retired ones unless
 * IncludeRetired is set.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadReleases : TrlDesk_Panel_Load
		{
		public int ProductId { get; set; } = 0;

		public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; }

		public bool IncludeRetired { get; set; } = false;

		public TrlDesk_Compact_LoadReleases (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51733;
			WindowPreferenceVersion = 1;
			Text = "Load Demos";
			}

		public override void LoadData ()
			{
			sqlrelease.AltWhere (sqlrelease.ProductId, "=", ProductId);

			// By default only rows with a null RetirementDate are kept; setting IncludeRetired to
			// true skips that filter.
			if (!IncludeRetired)
				sqlrelease.WhereAndNull (sqlrelease.RetirementDate);

			sqlrelease.SqlLoad ();
			}
		}
	}
