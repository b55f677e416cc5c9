/*
 * Lists elections as a checked list, using the election label from context.global in its messages.
 * Prepare_User loads the cached election table, and ActionRefresh rebuilds the list from a fresh
 * read while keeping checked items. GetSql returns a condition only for a partial selection.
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
	public class TrlDesk_CheckedListPanel_Election : ExtDeskNet.ExtDesk_CheckedListPanel
	{  public TrlCore.TrlCore_Context context { get {return (TrlCore_Context) base.context ; }} 
	   public bool IncludeNotAssignedItem = true ;

		public TrlDesk_CheckedListPanel_Election(TrlCore_Context context) : base(context) {
	      this.InitialWidth=280 ;
	      this.InitialHeight=150 ;
	      
	      ShowFilterButton = false;
	      ShowRefreshButton = true ;
	      ShowCaption=true ;
	  }	
	  
		public override void ActionRefresh() {
		  DialogResult answer ;
		  // The label is fetched once, so the prompt and the final message use the same wording.
		  String label = context.global.GetElectionLabelLower() ;
		  answer = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, "The " + label + " list will be refreshed by rereading the database.  Do you wish to proceed?") ;
		  if (answer==System.Windows.Forms.DialogResult.Cancel) return ;		
		  // Checked ids are kept before ClearFull so CheckIds can restore them after the reload.
		  // No filter is reapplied here, since the filter button is hidden.
		  ExtCore.ExtCore_ArrayList ids = GetCheckedItemIds(); 
		  
		  Restore() ;
		   
		 
	      TrlCore.TrlCore_SqlTable_Election sqlelection =  	context.global.GetElections(true); 

		  ClearFull();
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);
		  
		  LoadSqlTable(sqlelection,sqlelection.ElectionName,sqlelection.ElectionId);			  	  
		  CheckIds(ids);

		  Show();
		  
		  
		  ExtCore.ExtCore_Util.DisplayResult(context, "The "+ label + " list has been successfully refreshed.");	
	   }

	   
	  /// <summary>
	  /// None checked, or all checked with nothing filtered out, gives an empty clause under
	  /// TreatZeroAsNull or a not-null test otherwise; a partial selection goes to the base class.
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
	      TrlCore.TrlCore_SqlTable_Election sqlelection =  	context.global.sqlelection ;
		  
		  Caption="Elections";
	      labelCaption.Text=Caption;         
	      labelCaption.Image=ExtDesk_Icon.green_font_ascii_char124_16;
	      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
	      labelCaption.TextAlign = ContentAlignment.MiddleCenter;
		  
		  Width = InitialWidth ;
		  Height = InitialHeight ;
		  
		  if (IncludeNotAssignedItem) AddFull("<not assigned>",0,false);
		  
		  LoadSqlTable(sqlelection,sqlelection.ElectionName,sqlelection.ElectionId);			  	  

 		  // TreatZeroAsNull is set after loading, so from here on GetSql returns an empty clause
 		  // for the all-checked and none-checked cases.
 		  TreatZeroAsNull = true ;
		}
	}
}
