/*
 * Loads one voter's relations, sorted by the related voter's name, the relation description and
 * the dates, and hides rows whose related voter has a delete date.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadRelations : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_VoterRelation sqlvoterrelation;

		public TrlDesk_Compact_LoadRelations (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51764;
			WindowPreferenceVersion = 1;
			Text = "Load Relationships";
			}

		public override void LoadData ()
			{
			// The date columns get one of two sort codes, depending on ShowMostRecentDateFirst;
			// all other columns pass 0.
			int iDateOrder = 48684;

			if (context.global.ShowMostRecentDateFirst)
				iDateOrder = 48683;

			// Arguments come in pairs of column and order code.
			sqlvoterrelation.SetOrder (sqlvoterrelation.sqlvoterObject.LastName, 0, sqlvoterrelation.sqlvoterObject.FirstName, 0, sqlvoterrelation.sqlvoterObject.MiddleName, 0, sqlvoterrelation.sqlrelation.Description, 0, sqlvoterrelation.DateStarted, iDateOrder, sqlvoterrelation.DateEnded, iDateOrder, sqlvoterrelation.VoterRelationKey, 0);

			sqlvoterrelation.AltWhere (sqlvoterrelation.SubjectVoterKey, "=", VoterId);

			// With a license database, two relation keys are also excluded from the result.
			if (sqlvoterrelation.sqldatabase.IsLicense)
				{
				sqlvoterrelation.AltWhereAnd (sqlvoterrelation.RelationKey, "<>", 20054);
				sqlvoterrelation.AltWhereAnd (sqlvoterrelation.RelationKey, "<>", 20053);
				}

			sqlvoterrelation.WhereAndNull (sqlvoterrelation.sqlvoterObject.DeleteDate);

			sqlvoterrelation.SqlLoad ();
			}
		}
	}
