/*
 * Lists events as a checked list that a filter dialog can narrow. Prepare_User loads events from
 * context.global and registers OnGetFilter as the source of that filter. ActionRefresh rereads
 * events, restores the checks and reapplies any active filter. GetSql builds the condition and
 * writes it to the debug output.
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
	public class TrlDesk_CheckedListPanel_Event : ExtDeskNet.ExtDesk_CheckedListPanel
	{  public TrlCore.TrlCore_Context context { get {return (TrlCore_Context) base.context ; }} 
	   public bool IncludeNotAssignedItem = true ;

		public TrlDesk_CheckedListPanel_Event(TrlCore_Context context) : base(context) {
	      this.InitialWidth=280 ;
	      this.InitialHeight=150 ;
	      
	      ShowFilterButton = true;
	      ShowRefreshButton = true ;
	      ShowCaption=true ;
	  }	
	  
		public override void ActionRefresh() {
		  DialogResult answer = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, "The event list will be refreshed by rereading the database.  Do you wish to proceed?") ;
		  // Only Cancel stops the refresh.
		  if (answer==System.Windows.Forms.DialogResult.Cancel) return ;		
		  ExtCore.ExtCore_ArrayList ids = GetCheckedItemIds(); 
		  
		  Restore() ;
		   
		 
	      // Refresh passes true to GetEvents, where Prepare_User calls it without an argument, in
	      // line with the prompt's promise to reread the database.
	      TrlCore.TrlCore_SqlTable_Event sqlevent =  	context.global.GetEvents(true); 

		  ClearFull();
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);
		  
		  // The Hide column is passed along with the name and id columns, here and in
		  // Prepare_User.
		  LoadSqlTable(sqlevent,sqlevent.EventName,sqlevent.EventId,sqlevent.Hide);			  	  
		  CheckIds(ids);

	      if (compactcheckedlistpanelfilter!=null) {
	      	if (compactcheckedlistpanelfilter.IsFilterActive())  compactcheckedlistpanelfilter.ApplyFilter();
		  }
		  	  
		  Show();
		  
		  ExtCore.ExtCore_Util.DisplayResult(context, "Event list successfully refreshed.");	
	   }

	  public override String GetSql(String strColumn)   {
	     if (IfAllUnchecked())    {
	        if (TreatZeroAsNull) return("") ;
	        else   return(ExtCore_SqlTable.StringFromNotNull(context, strColumn)) ;  // v6.1
	     }
	        
	     // While entries are filtered out, Items has fewer entries than FullList. "All checked"
	     // therefore counts as no condition only when nothing is hidden.
	     if (Items.Count == FullList.Count)  // if all items are available for selection
	     { if (IfAllChecked())  
	       {
	           if (TreatZeroAsNull) return("") ;
	           else return(ExtCore_SqlTable.StringFromNotNull(context, strColumn)) ; // v6.1
	       }
	     }
	     String strSQL = base.GetSql(strColumn) ; 
	  
		ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strSQL after return  " + strSQL , ExtCore_Debug.GetSourceLoc()) ;  
	  
	   	 return(strSQL) ;
	   	 
	  }

	  /// <summary>
	  /// Each call builds a new filter dialog bound to this panel. Prepare_User registers this
	  /// method through an ExtCore_Delegate_GetCheckedListPanelFilter.
	  /// </summary>
	  public TrlDesk_Compact_FilterEvent OnGetFilter()  {
	       TrlDesk_Compact_FilterEvent filter = new TrlDesk_Compact_FilterEvent(context,this) ;
		     
		     return(filter);
     }	  
			  
		public override void Prepare_User()   {   
		  
		  
	      TrlCore.TrlCore_SqlTable_Event sqlevent =  	context.global.GetEvents(); 
		  
		  Caption="Events";
	      labelCaption.Text=Caption;         
	      labelCaption.Image=ExtDesk_Icon.green_font_ascii_char124_16;
	      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
	      labelCaption.TextAlign = ContentAlignment.MiddleCenter;
		  
		  Width = InitialWidth ;
		  Height = InitialHeight ;
		  
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);

		  LoadSqlTable(sqlevent,sqlevent.EventName,sqlevent.EventId,sqlevent.Hide);			  	  
		     RegisterGetFilter(new ExtCore_Delegate_GetCheckedListPanelFilter(OnGetFilter)) ;

 		  TreatZeroAsNull = true ;
		}
	}
}
