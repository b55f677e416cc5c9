/*
 * Shows a calendar year record on a card panel and lets the user build its month, week and date
 * records. The constructor hands its year table to the base class as sqltable, so the inherited
 * StandardApply saves that record. PrepareControls reads the Generated flag to decide whether to
 * show a message and a Generate button. OnClick_Generate creates the records and sets that flag
 * inside one audited transaction.
 */
using System;
using System.Web;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Year : TrlDesk_Panel_Card
	{
		
		public ExtDeskNet.ExtDesk_RichTextBox ctlMessage ;
		
		public TrlCore.TrlCore_SqlTable_Year sqlyear;
		
		public TrlDesk_Card_Year(TrlCore_Context context, Object objCreator)
			: base(context, objCreator)
		{	
		  sqlyear = new TrlCore.TrlCore_SqlTable_Year(context) ;
		  
		  WindowId = 52109 ;
		  WindowPreferenceVersion = 1 ;
		  ShowSaveButton = false ;
		  ShowDeleteButton = true ;
		  
		  sqltable = sqlyear ;
	  }
    
    public override void ActionApply()  {
  		StandardApply() ;  
  	}
    
    /// <summary>
    /// The delete button stays visible, but this handler only shows an error and no record is
    /// removed.
    /// </summary>
    public override void ActionDelete()  {   
  		ExtDesk_Util.DisplayError("Year records cannot be deleted.  " +
  		                         "To make a year unavailable for processing, change its status to 'Closed'.") ;
  	}
    
		public void OnClick_Generate(object sender, EventArgs eventargs) {    
			DialogResult answer = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this,
		                               "The month, week, and date records will be generated for the year "
		                               + sqlyear.Year.Data.ToString() + ".  Do you wish to proceed?") ;
		  // Any answer other than OK stops here, before a transaction is opened.
		  if (answer!=System.Windows.Forms.DialogResult.OK)  return ;		                                                           
		  ExtCore_SqlConn sqlconn = null;
		  
	 	// The audit transaction is keyed by the table id and the year value. sqlconn goes in by
	 	// reference, and the same variable is then handed to the generation and update steps
	 	// before the commit.
	 	sqlyear.BeginAuditTran(ref sqlconn, sqlyear.TableId, sqlyear.Year.Data, "Generate calendar records: " + sqlyear.Year.Data.ToString()) ; 


		  TrlCore_SqlTable_Year.CreateYear(context, sqlconn, sqlyear.Year.Data) ;
		  
		  // Generated is set and saved in the same transaction, so the next PrepareControls finds
		  // it true and no longer offers the Generate button.
		  sqlyear.Generated.Data = true ;	 
		  sqlyear.SqlUpdate(sqlconn, sqlyear.Year.Data) ;
		    
		  sqlyear.CommitAuditTran(ref sqlconn);
		  
		  ExtCore.ExtCore_Util.DisplayResult(context, "All calendar records for the year " + sqlyear.Year.Data.ToString() + " have been created.") ;
		}  
  
  		
    protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)  {	
  	  layout.EventHandler_Activity = new EventHandler(ActionActivity) ;  		    
		
		layout.OpenColumn() ; 
		ctlMessage = layout.CreateRichTextBox(300, 60, true);
		layout.CloseColumn() ; 	
		
	  // Only years not yet generated get the explanatory text and the Generate button; for other
	  // years the message box stays empty.
	  if (!sqlyear.Generated.Data)  {
	  	ctlMessage.Text = "The calendar items (month, week, date records) "
	  	                + "have not been created yet for this year.  "
	  	                + "Click 'Generate' below to create them now.";
			CreateControlButton("Generate", new System.EventHandler(OnClick_Generate)) ; 
		}
		
    }  
    
    public override int Validate()  {	
  	  return 0 ;  
    } 
    
    public override void VerifyParameters()  {   
    } 

	} //class
} //namespace
