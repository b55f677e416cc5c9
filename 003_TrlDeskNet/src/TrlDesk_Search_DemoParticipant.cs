/*
 * Builds the participant search window. The table arrives through the constructor. The General
 * page searches the demo table reached through it, while the favorites, column and SQL pages use
 * the participant table itself.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

	public class TrlDesk_Search_DemoParticipant : TrlDesk_Search
	{
		public TrlCore_SqlTable_DemoParticipant sqldemoparticipant;

		public TrlDesk_Search_DemoParticipant(TrlCore_Context context, TrlCore_SqlTable_DemoParticipant sqldemoparticipantParameter) : base(context) 
		{ 
			sqldemoparticipant = sqldemoparticipantParameter;
		}

		public override ExtDesk_Search CreateNewInstance()
		{
			// The table is passed to the constructor and also assigned afterwards, so the copy
			// holds the same participant table either way.
			TrlDesk_Search_DemoParticipant NewInstance = new TrlDesk_Search_DemoParticipant(context, sqldemoparticipant);
			NewInstance.sqldemoparticipant = sqldemoparticipant;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.DemoParticipant;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqldemoparticipant);
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Demo_General(context, sqldemoparticipant.sqldemo));
			CreateSearchPage_Column(sqldemoparticipant);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqldemoparticipant);
		}
	}
}
