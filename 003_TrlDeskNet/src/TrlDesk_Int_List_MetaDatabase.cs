/*
 * Lists meta database records read from the license database, reusing the heading, select and
 * detail logic of TrlDesk_Int_List_MetaDatabase_Base. The constructor builds the table with outer
 * joins to database type, status, backup schedule, last full and differential backups, and
 * organization with its voter. It then gives the same object to the base class and to sqltable.
 * GetAddressNormalized and GetHouseholded each count rows in one table of a given database and
 * store the result as a flag on the meta database table.
 */
using System;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;

using ExtCore;
using ExtDeskNet;

using TrlCore;



namespace TrlDeskNet
{
	public class TrlDesk_Int_List_MetaDatabase : TrlDesk_Int_List_MetaDatabase_Base
	{
		/// <summary>
		/// The new modifier hides the base field of the same name; the constructor assigns both so
		/// this class and the base work on one table.
		/// </summary>
		new TrlCore_SqlTable_MetaDatabase sqlmetadatabase;
		
		#region Constructor, Destructor, Init

		public TrlDesk_Int_List_MetaDatabase(TrlCore_Context context) : base(context)
		{
			// The table is bound to context.global.sqldatabaseLicense rather than to a default
			// database.
			sqlmetadatabase							= new TrlCore_SqlTable_MetaDatabase(context, (ExtCore_SqlDatabase)context.global.sqldatabaseLicense);
			// Outer joins keep databases that have no matching type, status, backup or
			// organization row.
			sqlmetadatabase.JoinOuter_DatabaseType();
			sqlmetadatabase.JoinOuter_MetaDatabaseStatus();
			sqlmetadatabase.JoinOuter_SqlBackupSchedule();
			sqlmetadatabase.JoinOuter_SqlBackupLastFull();
			sqlmetadatabase.JoinOuter_SqlBackupLastDifferential();
			sqlmetadatabase.JoinOuter_Organization();
			// The voter join is taken from the organization join, so it must follow
			// JoinOuter_Organization.
			sqlmetadatabase.sqlorganization.JoinOuter_Voter();

			base.sqlmetadatabase					= sqlmetadatabase;
			this.sqltable							= sqlmetadatabase;

			this.TreeNodeImage						= ExtDesk_Icon.databases16;
		} // Constructor


		public void 				GetAddressNormalized(TrlCore_SqlDatabase sqldatabase)
        {
            TrlCore_SqlTable_Address							sqladdress;
			ExtCore_SqlConn										sqlcon							= null;

			// A new address table is pointed at the given database, so the count runs there.
			sqladdress											= new TrlCore_SqlTable_Address(context);
            sqladdress.sqldatabase			                    = sqldatabase;

			sqldatabase.LockPrimaryConnection(ref sqlcon);
			try
			{


				// Any count above zero sets AddressNormalized to true and zero sets it to false; a
				// count of 1, for example, gives true.
				int												RecordCount						= sqladdress.GetCountNet20(sqlcon);
				if(RecordCount == 0)																						
                    sqlmetadatabase.AddressNormalized.Data					    = false;
				else 
                    sqlmetadatabase.AddressNormalized.Data						= true;

			} // try
			catch(SqlException)
			{
                sqlmetadatabase.AddressNormalized.Data						    = false;
			} // catch
			finally
			{
				// The primary connection is unlocked in finally on every path, including the
				// exception path.
				sqldatabase.UnlockPrimaryConnection(ref sqlcon);
			} // finally

        } // GetAddressNormalized
		

		/// <summary>
		/// Follows the same pattern as GetAddressNormalized, counting household rows to set
		/// Householded.
		/// </summary>
		public void 				GetHouseholded(TrlCore_SqlDatabase sqldatabase)
		{
			TrlCore_SqlTable_Household							sqlhousehold;
			ExtCore_SqlConn										sqlcon							= null;


			sqlhousehold										= new TrlCore_SqlTable_Household(context);
            sqlhousehold.sqldatabase						    = sqldatabase;

			sqldatabase.LockPrimaryConnection(ref sqlcon);
			try
			{


				int												RecordCount						= sqlhousehold.GetCountNet20(sqlcon);
				if(RecordCount == 0)																						
                    sqlmetadatabase.Householded.Data					    = false;
				else 
                    sqlmetadatabase.Householded.Data						= true;
                

			} // try
			catch(SqlException)
			{
                sqlmetadatabase.Householded.Data						    = false;
			} // catch
			finally
			{
				sqldatabase.UnlockPrimaryConnection(ref sqlcon);
			} // finally


		} // GetHouseholded
        #endregion


	    #region Launch

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();

			ExtDesk_Panel_List panellist = new TrlDesk_Int_List_MetaDatabase(context);
			panellist.formCreator = (ExtDesk_Form)sender;
			panellist.LaunchAsMDIForm(true);
		} // Launch
		#endregion

		#region List Interface Implementations 

		/// <summary>
		/// These overrides only call the base implementations.
		/// </summary>
		public override void SetHeading()
		{
			base.SetHeading();
		}

		public override void SetSqlSelect()
		{
			base.SetSqlSelect();
		}

		public override void UpdateVirtualColumns_Detail(ExtCore_SqlDatabase sqldatabase)
		{
			base.UpdateVirtualColumns_Detail(sqldatabase);
		}
		#endregion
	}
}
