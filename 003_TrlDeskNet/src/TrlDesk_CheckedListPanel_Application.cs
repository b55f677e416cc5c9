/*
 * Lists applications as a checked list and turns the selection into a SQL condition. Prepare_User
 * fills the list through a modal load dialog. GetSql returns no filtering clause when the
 * selection narrows nothing.
 */
using System;	
using System.Windows.Forms;
using System.Drawing;
using System.Web ; // for HttpUtility functions

using ExtDeskNet;
using ExtCore;
using TrlCore;



namespace TrlDeskNet
{
	public class TrlDesk_CheckedListPanel_Application : ExtDeskNet.ExtDesk_CheckedListPanel
	{  public TrlCore.TrlCore_Context context { get {return (TrlCore_Context) base.context ; }} 
	   public bool IncludeNotAssignedItem = true ;
	   public ExtCore_SqlTable_Application sqlapplication ;	
	              

		public TrlDesk_CheckedListPanel_Application(TrlCore_Context context) : base(context) {
	      this.InitialWidth=280 ;
	      this.InitialHeight=150 ;
	      
	      ShowFilterButton = false;
	      ShowRefreshButton = false;
	      ShowCaption=true ;
	  }	
	  
	  /// <summary>
	  /// With every item unchecked, or every item checked while none is filtered out, the choice
	  /// narrows nothing. In that case the result is an empty clause under TreatZeroAsNull, or else
	  /// a not-null test on strColumn. A partial selection, such as 3 of 5 items, goes to the base
	  /// class.
	  /// </summary>
	  public override String GetSql(String strColumn)   {
	     if (IfAllUnchecked())    {
	        if (TreatZeroAsNull) return("") ;
	        else   return(ExtCore_SqlTable.StringFromNotNull(context, strColumn)) ;  // v6.1
	     }
	        
	     if (Items.Count == FullList.Count)  // if all items are available for selection
	     { if (IfAllChecked())  
	       {
	           if (TreatZeroAsNull) return("") ;
	           else return(ExtCore_SqlTable.StringFromNotNull(context, strColumn)) ; // v6.1
	       }
	     }
	     return(base.GetSql(strColumn)) ;	  
	  }

			  
		public override void Prepare_User()   {        
		  Caption="Application";
	      labelCaption.Text=Caption;         
	      labelCaption.Image=ExtDesk_Icon.green_font_ascii_char124_16;
	      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
	      labelCaption.TextAlign = ContentAlignment.MiddleCenter;
		  
		  Width = InitialWidth ;
		  Height = InitialHeight ;
		  
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);
		  
          sqlapplication = new ExtCore_SqlTable_Application(context) ;
  
          sqlapplication.SelectColumn(sqlapplication.ApplicationId);
          sqlapplication.SelectColumn(sqlapplication.ApplicationName);
          
          // The table with its two selected columns is given to the dialog before it runs, and
          // LoadSqlTable then loads the list from that same table.
          TrlDesk_Compact_LoadApplication load = new TrlDesk_Compact_LoadApplication(context,this) ;
          load.sqlapplication = sqlapplication ;
          load.LaunchAsModalDialog() ;	  
          
		  LoadSqlTable(sqlapplication,sqlapplication.ApplicationName,sqlapplication.ApplicationId);			  	  

 		  TreatZeroAsNull = true ;
		}
	}
}
