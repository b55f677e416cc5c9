/*
 * Search unit that filters FEC disclosure reports by election. Prepare fills a checked list from
 * the primary database's elections, with only the logged-on committee's election checked. GetSql
 * turns the checked elections into a condition on the report's ElectionId column and merges it
 * through GetSql_Common.
 */
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_FecDisclosure : TrlDesk_SearchUnit
	{

		public ExtDeskNet.ExtDesk_CheckedListPanel ctlElection { get; set; }
		public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get; set; }



		public TrlDesk_SearchUnit_FecDisclosure(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlDisc)
			: base(context)
		{
			SqlDisc = new TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report(context);
			SqlDisc = sqlDisc;


			SearchPanelTypeId = 17569;
			DeferPrepare = false;
			SetWidth(378);


		}

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit result;
            // The copy shares the same report table object rather than creating a new one.
            result = new TrlDesk_SearchUnit_FecDisclosure(context, SqlDisc);
            return result;
        }

        public override string GetSql()
        {
			string strSqlTemp;
			string strSql = "";

			// The checked list builds its own condition on the given column; an empty result adds
			// no election filter.
			strSqlTemp = ctlElection.GetSql(SqlDisc.ElectionId.SqlColName);
			if (strSqlTemp != "") strSql = ExtCore_SqlTable.StringFromAnd(context, strSql, strSqlTemp);
	


			strSql = GetSql_Common(strSql);
			// The report table is flagged only when the combined where text is non-empty.
			if (strSql != "") SqlDisc.UsedInSQLWhere = true;
			
			return strSql;

		}



		public override void Prepare()
		{
			ExtDeskNet.ExtDesk_Layout layout;

			layout = Prepare_Prolog("Election", ExtDesk_Icon.calendar24);

			layout.OpenColumn();
			ctlElection = layout.CreateCheckedListPanel_Or("Elections", 220, 130,true);
			ctlElection.checkedlistbox.GetSqlAlternateLogic = true;
			TrlCore.TrlCore_SqlTable_Election sqlElection;
			sqlElection = context.@global.sqldatabasePrimary.sqlelection;
			ctlElection.LoadSqlTable(sqlElection, sqlElection.ElectionName, sqlElection.ElectionId);
			// Every check is cleared before CheckId, so the logon committee's election ends up as
			// the only default selection.
			ctlElection.UnCheckAll();
			ctlElection.CheckId(context.@global.sqlcommitteeLogon.ElectionId.Data);
			ctlElection.ShowAll();
			layout.CloseColumn();


			Prepare_Epilog();
		}

		public override void Prepare_After()
		{
			// ctlElection stays null until Prepare has run, so the finishing step is skipped in
			// that case.
			if(ctlElection != null)
				ctlElection.PrepareAfter();
		}
	}
}
