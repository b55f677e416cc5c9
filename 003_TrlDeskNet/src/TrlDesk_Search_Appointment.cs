/*
 * Builds the appointment search window with General and Owner criteria pages over one shared
 * appointment table, plus favorites, column and optional SQL pages.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_Appointment : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_Appointment_General Searchunitappointmentgeneral;
		public TrlDesk_SearchUnit_Appointment_Owner Searchunitappointmentowner;
		public TrlCore_SqlTable_Appointment sqlappointment;


		public TrlDesk_Search_Appointment(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Appointment NewInstance = new TrlDesk_Search_Appointment(context);
			NewInstance.sqlappointment = sqlappointment;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.Appointment;
		}
				
		/// <summary>
		/// Adds nothing to the base query; the text from base.GetSql is returned unchanged.
		/// </summary>
		public override string GetSql()
		{
			string sql = base.GetSql();
			return sql;
		}

		
		
		public override void PrepareControls()
		{
			// Guards against a second call. Once the General unit exists the pages are already
			// built, and running again would create every page again and replace the unit fields.
			if (Searchunitappointmentgeneral != null) return;
			CreateFavoritesPage(sqlappointment);
			Searchunitappointmentgeneral = new TrlDesk_SearchUnit_Appointment_General(context, sqlappointment);
			SelectedTab = CreateSearchPage(null, "General", Searchunitappointmentgeneral);
			Searchunitappointmentowner = new TrlDesk_SearchUnit_Appointment_Owner(context, sqlappointment);
			CreateSearchPage(null, "Owner", Searchunitappointmentowner);
		
			CreateSearchPage_Column(sqlappointment);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlappointment);
		}

			
	}
}
