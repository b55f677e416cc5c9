/*
 * Loads into sqlimportrun the run rows of one import job: LoadData filters on ImportJobId and
 * loads with a null connection argument. Both public fields must be set before LoadData runs.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadImportRuns : TrlDesk_Panel_Load
		{
		public int						ImportJobId;

		public TrlCore_SqlTable_ImportRun sqlimportrun;

		public TrlDesk_Compact_LoadImportRuns (TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
			{
			WindowId = 54279;
			WindowPreferenceVersion = 1;
			Text = "Load Import Job Runs";
			}

		public override void LoadData ()
			{
			sqlimportrun.AltWhere(sqlimportrun.ImportJobId, "=", ImportJobId);
			sqlimportrun.SqlLoad(null);
			}
		}
	}
