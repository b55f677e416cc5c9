/*
 * Builds the candidate search window around a Name criteria page, then points initial focus at
 * that page's last name control.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
	public class TrlDesk_Search_Candidate : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_Candidate_Name Searchunitcandidatename;
		public TrlCore_SqlTable_Candidate sqlcandidate;

		public TrlDesk_Search_Candidate(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Candidate NewInstance = new TrlDesk_Search_Candidate(context);
			NewInstance.sqlcandidate = sqlcandidate;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		public override int GetClassId()
		{
			return (int)SearchClass.Candidate;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcandidate);
			// Kept in a field because SpecifyInitialFocus reads its last name control.
			Searchunitcandidatename = new TrlDesk_SearchUnit_Candidate_Name(context, sqlcandidate);
			SelectedTab = CreateSearchPage(null, "Name", Searchunitcandidatename);

			CreateSearchPage_Column(sqlcandidate);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcandidate);
		}

		/// <summary>
		/// Depends on PrepareControls having run. Before that, Searchunitcandidatename is null and
		/// reading ctlLastName throws NullReferenceException.
		/// </summary>
		public override Control SpecifyInitialFocus()
		{
			return Searchunitcandidatename.ctlLastName;
		}
	}
}
