/*
 * Offers a fixed set of date periods as checked items and turns the checked ones into a SQL
 * condition on an event's start and end date columns. Prepare_User adds the periods with their
 * ids. GetSql tests each id in turn and adds one date test per checked period to a clause that
 * starts empty. Every period is measured from today's date, read once per call.
 */
using System;	
using System.Windows.Forms;
using System.Drawing;
using System.Web ; // for HttpUtility functions
	using Janus.Windows.CalendarCombo;

using ExtDeskNet;
using ExtCore;
using TrlCore;



namespace TrlDeskNet
{
	public class TrlDesk_CheckedListPanel_EventFilter : ExtDeskNet.ExtDesk_CheckedListPanel
	{  public TrlCore.TrlCore_Context context { get {return (TrlCore_Context) base.context ; }} 

		public TrlDesk_CheckedListPanel_EventFilter(TrlCore_Context context) : base(context) {
	      this.InitialWidth=180 ;
	      this.InitialHeight=220 ;
	      
	      ShowCaption = true ;
	      
	      Caption = "Events Active" ;
	  }	
	  
	  /// <summary>
	  /// Takes a start and an end column name rather than one column. With nothing checked, the
	  /// result stays an empty string.
	  /// </summary>
	  public override String GetSql(String strStartDateColName, String strEndDateColName)   {
	    String strSQL = "" ;
	    String strSQL_Date ;
	    ExtCore_DateRange range ;
        System.DateTime d = System.DateTime.Today;
	     
	     // Today is built from two separate tests, one on the start column and one on the end
	     // column, both against today's date, before being joined to the clause.
	     if (GetIDChecked(49824))  {       // Today
	      strSQL_Date = ExtCore_SqlTable.StringFromDateFrom(context, strStartDateColName, d);
  	      strSQL_Date = ExtCore_SqlTable.StringFromDateToAnd(context, strSQL_Date,strEndDateColName, d);	      
    	  strSQL = ExtCore_SqlTable.StringFromOr(context, strSQL, strSQL_Date) ;  }
    	
	     // Each calendar period asks ExtCore_DateTime for a start and an end around today. Events
	     // whose start-to-end span overlaps that range are kept, so an event running across the
	     // start of the week still matches This Week.
	     if (GetIDChecked(49826))  {      // This Week 
  	      range = ExtCore_DateTime.GetRangeThisWeek(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start,range.End);   } 
    	
	     if (GetIDChecked(49825))  {      // This Month 
  	      range = ExtCore_DateTime.GetRangeThisMonth(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 

	     if (GetIDChecked(49827))  {      // This Year 
  	      range = ExtCore_DateTime.GetRangeThisYear(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 

	     if (GetIDChecked(49829))  {      // Last Week 
  	      range = ExtCore_DateTime.GetRangeLastWeek(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 
    	
	     if (GetIDChecked(49828))  {      // Last Month 
  	      range = ExtCore_DateTime.GetRangeLastMonth(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 

	     if (GetIDChecked(49830))  {      // Last Year 
  	      range = ExtCore_DateTime.GetRangeLastYear(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 
	                                    
	     // The rolling windows count back from today. If today is day D, Last 10 Days covers D-10
	     // to D and Last 90 Days covers D-90 to D.
	     if (GetIDChecked(49831))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d.AddDays(-10),d);  
	     if (GetIDChecked(49832))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d.AddDays(-30),d); 
	     if (GetIDChecked(49833))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d.AddDays(-60),d);  
	     if (GetIDChecked(49834))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d.AddDays(-90),d);  

	      if (GetIDChecked(49836))  {       // Next Week 
  	      range = ExtCore_DateTime.GetRangeNextWeek(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 

	      if (GetIDChecked(49835))  {       // Next Month 
  	      range = ExtCore_DateTime.GetRangeNextMonth(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 

	      if (GetIDChecked(49837))   {       // Next Year 
  	      range = ExtCore_DateTime.GetRangeNextYear(context,d);
	      strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,range.Start, range.End);   } 
	                                            
	     // The forward windows mirror them, running from today to D+10, D+30, D+60 or D+90.
	     if (GetIDChecked(49838))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d,d.AddDays(10));  
	     if (GetIDChecked(49839))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d,d.AddDays(30));  
	     if (GetIDChecked(49840))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d,d.AddDays(60));  
	     if (GetIDChecked(49841))  strSQL = ExtCore_SqlTable.StringFromDateRangeOverlapOr(context, strSQL, strStartDateColName, strEndDateColName,d,d.AddDays(90));  
	     
	     // The tests run in a different order from the display order in Prepare_User. Each checked
	     // period's test goes into the same clause through the ...Or helpers, so checking This
	     // Week and Next 30 Days gives two overlap tests in one result.
	     return(strSQL) ; 
     
    }	  
	  
			  
		public override void Prepare_User()   {  
	      labelCaption.Image=ExtDesk_Icon.green_font_ascii_char124_16;
	      labelCaption.ImageAlign = ContentAlignment.MiddleLeft;
	      labelCaption.TextAlign = ContentAlignment.MiddleCenter;
	     

		  // The flag is fixed at false, so Today is always added.
		  bool boolRequireAnyMailingSelection = false ;
		  // These ids are the ones GetSql checks, so a label and its id must change together.
		  if (! boolRequireAnyMailingSelection) { AddFull("Today", 49824, false);  } 

		  AddFull("This Week", 49826, false); 
		  AddFull("This Month", 49825, false); 
		  AddFull("This Year", 49827, false); 

		  AddFull("Last 10 Days", 49831, false); 
		  AddFull("Last 30 Days", 49832, false); 
		  AddFull("Last 60 Days", 49833, false); 
		  AddFull("Last 90 Days", 49834, false); 

		  AddFull("Last Week", 49829, false); 
		  AddFull("Last Month", 49828, false); 
		  AddFull("Last Year", 49830, false); 

		  AddFull("Next 10 Days", 49838, false); 
		  AddFull("Next 30 Days", 49839, false); 
		  AddFull("Next 60 Days", 49840, false); 
		  AddFull("Next 90 Days", 49841, false); 
		  
		  AddFull("Next Week    ", 49836, false); 
		  AddFull("Next Month   ", 49835, false); 
		  AddFull("Next Year    ", 49837, false); 

 		  // All periods are shown once every one has been added.
 		  ShowAll() ;
		}
	}
}
