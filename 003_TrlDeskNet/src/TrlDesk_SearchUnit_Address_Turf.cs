/*
 * Search unit that limits address searches to the turfs checked in a list. GetSql ORs together one
 * polygon query per checked turf and keeps that text in TurfSql until the checked count changes.
 * It sets the text as the where clause and passes the result through GetSql_Common. Prepare builds
 * the checked list and wires the handler that clears the cached text.
 */
using System;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_SearchUnit_Address_Turf : TrlDesk_SearchUnit
	{

		public TrlDesk_CheckedListPanel_Turfs CheckedListPanelTurfs { get; set; }
		public TrlCore.TrlCore_SqlTable_Address sqladdress { get; set; }
		public string TurfSql { get; set; }

		public TrlDesk_SearchUnit_Address_Turf(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Address sqladdress)
			: base(context)
		{
			this.sqladdress = sqladdress;
			SearchPanelTypeId = 56334;
			SetWidth(461);

		}


		public override void Clear()
		{
			base.Clear();
		}

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDesk_SearchUnit result;
            // The copy shares the same address table object as this unit.
            result = new TrlDesk_SearchUnit_Address_Turf(context, sqladdress);
            return result;
        }
        public override string GetSql()
        {
			string strSql = "";
			bool bExcludingShutIns = false;
	

			if (CheckedListPanelTurfs.GetCheckedItemCount() != 0)
			{
				TrlCore.TrlCore_SqlTable_Turf sqlturf;

				sqlturf = new TrlCore.TrlCore_SqlTable_Turf(context);

				// A null TurfSql means the cached text is stale, so it is rebuilt from every
				// checked item; two checked turfs, for example, give their two polygon queries
				// joined by OR.
				if (TurfSql == null)
				{
					TurfSql = "";

					for (int iTurf = 0; iTurf < CheckedListPanelTurfs.Items.Count; iTurf++)
					{
						ExtDeskNet.ExtDesk_ListBoxItem li = CheckedListPanelTurfs.GetItem(iTurf);
						if (li.Checked == true)
						{
							string strWhere;

							strWhere = sqlturf.GetSQL_ConstructPolygonQuery(li.ID);
							TurfSql = ExtCore_SqlTable.StringFromOr(context, TurfSql, strWhere);
						}
					}
				}
				// SetWhere receives strSql and the shut-in flag by reference; the flag is not read
				// afterwards here.
				if(TurfSql != "") ExtCore_SqlTable.SetWhere(context, TurfSql, ref strSql, ref bExcludingShutIns);


			}
	
			


			strSql = GetSql_Common(strSql);
			// The address table is flagged only when some condition was produced; an empty result
			// leaves the flag untouched.
			if (strSql != "") sqladdress.UsedInSQLWhere = true;
			return strSql;
		}

		public void OnCheckedCountChanged_Turfs(object sender, System.EventArgs eventargs)
		{
			

			// Setting null rather than empty forces GetSql to rebuild the turf conditions on its
			// next call.
			TurfSql = null;
		}
		
		public override void Prepare()
		{
			ExtDeskNet.ExtDesk_Layout layout;

			layout = Prepare_Prolog("Turf", null);

			

			layout.OpenColumn();
			layout.y += 2;

			
			// The panel is prepared, placed in the layout and finished with PrepareAfter, and only
			// then are its handlers attached.
			CheckedListPanelTurfs = new TrlDesk_CheckedListPanel_Turfs(context);
			CheckedListPanelTurfs.Prepare();
			layout.PlaceControl(CheckedListPanelTurfs);
			CheckedListPanelTurfs.PrepareAfter();

			CheckedListPanelTurfs.RegisterCheckedCountChanged(OnCheckedCountChanged_Turfs);
			CheckedListPanelTurfs.checkedlistbox.RegisterMouseDown(CheckedListPanelTurfs.OnMouseDown);
            


            layout.CloseColumn();

			Prepare_Epilog();
		}



		
	}
}
