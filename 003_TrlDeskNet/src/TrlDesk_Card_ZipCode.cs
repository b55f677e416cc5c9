/*
 * Edits one zip code record on a card with city, state, zip code, county and sales tax rate boxes.
 * The text boxes are created bound to columns of the zip code table. The constructor also hands
 * that table to the base class as sqltable, so StandardApply and StandardUpdate act on it.
 * Validate returns 1 to reject the entry and 0 to accept it.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_ZipCode : TrlDesk_Panel_Card
	{
	  private ExtDeskNet.ExtDesk_DecimalBox ctlSalesTaxRate ;
	  public ExtDeskNet.ExtDesk_GroupBox ctlGroup1;	
  	  private ExtDeskNet.ExtDesk_TextBox ctlCity ;
  	  private ExtDeskNet.ExtDesk_TextBox ctlCounty ;
  	  private ExtDeskNet.ExtDesk_TextBox ctlState ;
  	  private ExtDeskNet.ExtDesk_TextBox ctlZipCode ;
 
	  TrlCore_SqlTable_ZipCode sqlzipcode; 
  	  
  	public TrlDesk_Card_ZipCode(TrlCore_Context context, Object objCreator) 
  		: base(context, objCreator)  {
  	  sqlzipcode = new TrlCore_SqlTable_ZipCode(context,true) ;
  	  
  	  WindowId = 52110 ;
	  WindowPreferenceVersion = 1 ;		
	  IncludeTabControl = false ;
	  ShowSaveButton = true ;
	  ShowCancelButton = true;
	  ShowSaveAndCloseButton = true;
	  sqltable = sqlzipcode ;
  	}  	

    public override void ActionApply()  {
  		StandardApply() ;
  		
  		return;
  	} 
  
    public override void ActionUpdate()  {
      StandardUpdate() ;
  	} 
  
  	/// <summary>
  	/// Yields "Create Zip Code " when CreateNewFlag is set and "Update Zip Code " otherwise, with
  	/// the trailing space included.
  	/// </summary>
  	public override string GetTransactionDescription()  {
  	  string s ;
  		if (CreateNewFlag) s = "Create "; else s = "Update " ;
  		s += "Zip Code " ;
  		return s;
  	} 
  
  	protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)  {
  		layout.EventHandler_Activity = new EventHandler(ActionActivity);  
  		layout.OpenColumn() ;
  		 ctlGroup1 = layout.OpenGroup("Zip code");
  		 ctlCity = layout.CreateTextBox("City", 180, sqlzipcode.City, true, 0, 0) ;
  		 ctlState = layout.CreateTextBox("State", 180, sqlzipcode.State, true, 0, 0) ;
  		 ctlZipCode = layout.CreateTextBox("ZipCode", 180, sqlzipcode.ZipCode, true, 0, 0) ;
  		 ctlCounty = layout.CreateTextBox("County", 180, sqlzipcode.County, true, 0, 0) ;
  		 // Unlike the text boxes, the tax rate box is created without a table column.
  		 ctlSalesTaxRate = layout.CreateDecimalBox("Sales Tax Rate", 180, 2 ) ;
	     layout.CloseGroup();	   
	    layout.CloseColumn() ;
	    
	    // A RecordID of 0 means a new record; otherwise the title reads like "12345 (17) Zip Code
	    // Card".
	    if (sqlzipcode.RecordID == 0) Text = "Create New Zip Code Card" ;
  		else Text = sqlzipcode.ZipCode.Text + " (" + sqlzipcode.RecordID.ToString() + ") Zip Code Card"   ;
  	}
  	
  	public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, 
  	 ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)   {
  	} 
  	
  	public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, 
  	    ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)   {
  	}   
  	  
    public override int Validate()  {	
      string strZipCode = ctlZipCode.Text.Trim() ;

  	 // Only the trimmed length is tested. " 02134 " passes, while "2134" or "02134-1234" shows the
  	 // message and returns 1.
  	 if(strZipCode.Length != 5)  {
  		System.Windows.Forms.MessageBox.Show("Invalid Zip Code, the Zip Code must be a 5 digit number.");
  		return (1);
  	 }	
  	  

  	 return(0);
    } 
		
  } // class
}
