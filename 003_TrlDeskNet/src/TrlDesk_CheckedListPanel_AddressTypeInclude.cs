/*
 * Presents turf names as a checked list and turns a turf's stored polygon into a SQL Server
 * geography condition. Prepare_User fills the list from the turf table kept on context.global.
 * ActionRefresh rereads turfs from the database and rebuilds the list while keeping what was
 * checked. GetSql and GetSql_FromPolygon each read one turf's polygon text and wrap it in an
 * STWithin test.
 */
using System;	
using System.Windows.Forms;
using System.Drawing;
using System.Text ; // for StringBuilder class
using System.Web ; // for HttpUtility functions

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_CheckedListPanel_AddressTypeInclude : ExtDeskNet.ExtDesk_CheckedListPanel
	{  public TrlCore.TrlCore_Context context { get {return (TrlCore_Context) base.context ; }} 
	   /// <summary>
	   /// When true, a "&lt;not assigned&gt;" entry with id 0 is placed ahead of the turfs on
	   /// refresh.
	   /// </summary>
	   public bool IncludeNotAssignedItem = true ;

		public TrlDesk_CheckedListPanel_AddressTypeInclude(TrlCore_Context context) : base(context) {
	      this.InitialWidth=400 ;
	      this.InitialHeight=150 ;
	         	  
	      ShowRefreshButton = true ;
	      ShowCaption=true ;
	  }	
	  
		public override void ActionRefresh() {
		  DialogResult answer = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, "The turf list will be refreshed by rereading the database.  Do you wish to proceed?") ;
		  // Only Cancel stops the refresh; any other answer goes ahead.
		  if (answer==System.Windows.Forms.DialogResult.Cancel) return ;		
		  // The checked ids are saved before ClearFull empties the list, so CheckIds can tick the
		  // same turfs again once they are reloaded.
		  ExtCore.ExtCore_ArrayList ids = GetCheckedItemIds(); 
		  
		  Restore() ;
		   
		 
	      TrlCore.TrlCore_SqlTable_Turf sqlturf =  	context.global.GetTurfs(true); 

		  ClearFull();
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);
		  
		  LoadSqlTable(sqlturf,sqlturf.Name,sqlturf.TurfId);			  	  
		  CheckIds(ids);

	      // An active filter is applied again, so the reloaded list shows the same subset as
	      // before.
	      if (compactcheckedlistpanelfilter!=null) {
	      	if (compactcheckedlistpanelfilter.IsFilterActive())  compactcheckedlistpanelfilter.ApplyFilter();
		  }
		  	  
		  Show();
		  
		  ExtCore.ExtCore_Util.DisplayResult(context, "Turf list successfully refreshed.");	
	   }

	   
		  public override string GetSql(string strColumn)  {
		  ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "GetSQL entered  " , ExtCore_Debug.GetSourceLoc()) ;  
		  
		  String strSQL;		

		  ExtCore_SqlConn sqlconn = null;
		  
		  TrlCore_SqlTable_Turf sqlturf = new TrlCore_SqlTable_Turf(context);

		  sqlturf.SelectColumn(sqlturf.TurfId) ;
		  sqlturf.SelectColumn(sqlturf.PolygonWellKnownText);
		  
		  // This override reads the turf whose TurfId is 2 and uses its polygon whatever strColumn
		  // or the checked items are.
		  sqlturf.SqlRead_WhereDesc(sqlconn,sqlturf.TurfId,2) ;
		  
		  strSQL = sqlturf.PolygonWellKnownText.Text;
		  
          // Single quotes are doubled so the polygon text stays inside the SQL string literal, and
          // a null text becomes an empty one. 4326 is the WGS 84 spatial reference id. "=0" keeps
          // rows whose CL053472 value is not within the polygon.
          strSQL = "CL053472.STWithin(geography::STPolyFromText('" + (strSQL ?? "").Replace("'", "''") +  "', 4326))=0";
          
		  ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlturf.polygon  " + strSQL , ExtCore_Debug.GetSourceLoc()) ;  
		  
		  return(strSQL);
	  }
	  
		public string GetSql_FromPolygon(int intTurfID)  {   
		  ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "GetSQL entered  " , ExtCore_Debug.GetSourceLoc()) ;  
		  
		  String strSQL;		

		  ExtCore_SqlConn sqlconn = null;
		  
		  TrlCore_SqlTable_Turf sqlturf = new TrlCore_SqlTable_Turf(context);

		  sqlturf.SelectColumn(sqlturf.TurfId) ;
		  sqlturf.SelectColumn(sqlturf.PolygonWellKnownText);
		  
		  sqlturf.SqlRead_WhereDesc(sqlconn,sqlturf.TurfId,intTurfID) ;
		  
		  strSQL = sqlturf.PolygonWellKnownText.Text ; 
		  
          // Builds the same clause as GetSql, but for the turf id passed in.
          strSQL = "CL053472.STWithin(geography::STPolyFromText('" + (strSQL ?? "").Replace("'", "''") +  "', 4326))=0";
          
		  ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "sqlturf.polygon  " + strSQL , ExtCore_Debug.GetSourceLoc()) ;  
		  
		  return(strSQL);
	  }
	  
		public override void Prepare_User()   {   
	      TrlCore.TrlCore_SqlTable_Turf sqlturf =  	context.global.sqlturf ;
		  
		  Caption="Turf Shape Names";
	      labelCaption.Text=Caption;         
	      labelCaption.Image=ExtDesk_Icon.green_font_ascii_char124_16;
	      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
	      labelCaption.TextAlign = ContentAlignment.MiddleCenter;
		  
		  Width = InitialWidth ;
		  Height = InitialHeight ;

		  LoadSqlTable(sqlturf,sqlturf.Name,sqlturf.TurfId);			  	  
 		  TreatZeroAsNull = true ;
		}
	}
}
