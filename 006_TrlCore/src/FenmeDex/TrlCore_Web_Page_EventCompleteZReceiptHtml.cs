using System;
using System.Data;
using System.Net;
using System.Text;
using ExtCore;

namespace TrlCore
{
 /// <summary>
 /// Builds ticket and order receipt HTML from the public table fields. The Read methods fill those
 /// fields, and IsPrinterFriendly must be set before building because it decides how event links
 /// are written.
 /// </summary>
 public class TrlCore_Web_Page_EventCompleteZReceiptHtml
 {
  public TrlCore_Context context;
  public bool IsPrinterFriendly;
  public TrlCore_SqlTable_Order sqlorder;
  public TrlCore_SqlTable_OrderLine sqlorderline;
  public TrlCore_SqlTable_EventTicket sqleventticket;

  public TrlCore_Web_Page_EventCompleteZReceiptHtml(TrlCore_Context context)
  {
   this.context = context;
  }

  /// <summary>
  /// User-entered text goes through this before being placed in HTML. A null string adds nothing to
  /// the concatenated output.
  /// </summary>
  private static string HtmlText(string strText)
  {
   return(WebUtility.HtmlEncode(strText));
  }

	/// <summary>
	/// Renders one attendee's ticket from the values sqleventticket currently holds, so the ticket
	/// table must be read and positioned on a row first. The result is a 710px table followed by
	/// optional instructions and a balance note.
	/// </summary>
	public string BuildHtmlAttendeeTicketReceiptByRow(){

		//	We want the event ticket and we are including event info
		string strDate;
		string strAddress;
		string strLabelIndicator = "";
		string strPromptDue;
		string strPaid = "";
		string strPurchased =  "";
		string strLink;
		string strCssDivStyle = "font-family:Arial, Helvetica, sans-serif;border: 2px solid #C0C0C0;color:#C0C0C0;height:250px";
		string strCssTableAttributes = "cellpadding=\"5\" cellspacing=\"0\" border=\"0\"";

		StringBuilder strb = new StringBuilder();

		// The event name is passed as the label and encoded inside GetLinkToEvent.
		strLink = GetLinkToEvent(sqleventticket.sqldatabase.DatabaseNameProperty,sqleventticket.EventId.Data,sqleventticket.sqlevent.EventName.Text);

		//	Date/time
		strDate = sqleventticket.sqlevent.BeginTime.Data.ToString("dddd, MMMM dd, yyyy h:mm tt")  +
			" to " + sqleventticket.sqlevent.EndTime.Data.ToString("h:mm tt");

		strAddress = sqleventticket.sqlevent.HtmlFormatAddress(true);

		// The ticket's order number joins the event, order and ticket ids with hyphens; event 12,
		// order 345, ticket 6789 print as "Order # 12-345-6789".
		strPurchased = strPurchased + "<div>Order # " + sqleventticket.EventId.Data.ToString() + "-" + 
			sqleventticket.OrderId.Data.ToString() + "-" + sqleventticket.EventTicketId.Data.ToString() + "</div>";

		strPurchased = strPurchased + "<div>Ordered by " + HtmlText(sqleventticket.sqlorder.sqlvoter.FirstName.Text)
			+ " " + HtmlText(sqleventticket.sqlorder.sqlvoter.LastName.Text);

		strPurchased = strPurchased + " on " + sqleventticket.sqlorder.OrderDate.Data.ToString("dddd, MMMM dd, yyyy h:mm tt")  + "</div>";

		// An order counts as owing only while AmountPaid is strictly below AmountOpen. With 0 paid
		// and 50 open, the amount due and the note are shown. With 50 paid and 0 open, or both at
		// 0, it shows "Complete" and strLabelIndicator stays empty, so the bottom note is skipped.
		if (sqleventticket.sqlorder.AmountPaid.Data<sqleventticket.sqlorder.AmountOpen.Data){
			strPaid = "<br/>Amount Due:<br/>" + sqleventticket.sqlorderline.UnitPrice.Data.ToString("c") + "**";
			// Pads to at least four digits: order 42 prints as "0042", order 123456 as "123456".
			strLabelIndicator = strLabelIndicator + "Reference Order #" + sqleventticket.sqlorder.OrderId.Data.ToString("0000");
			strLabelIndicator += "<br/><br/>";
			// Only the wording differs between these branches. A line with more than one ticket is
			// called a multipart order, and both texts quote the order Amount and the line's
			// UnitPrice.
			if (sqleventticket.sqlorderline.QuantityOrdered.Data>1){
				strLabelIndicator += "**This ticket is from a multipart order that has an outstanding balance of ";
				strLabelIndicator = strLabelIndicator + sqleventticket.sqlorder.Amount.Data.ToString("c") + ". ";
				strLabelIndicator = strLabelIndicator + "The unit price for each ticket is " + sqleventticket.sqlorderline.UnitPrice.Data.ToString("c") + ". ";
				strLabelIndicator += "Please pay amount due.";
			}
			else
			{
				strLabelIndicator += "**This ticket is from an order with an outstanding balance of ";
				strLabelIndicator = strLabelIndicator + sqleventticket.sqlorder.Amount.Data.ToString("c") + ". ";
				strLabelIndicator = strLabelIndicator + "The unit price for each ticket is " + sqleventticket.sqlorderline.UnitPrice.Data.ToString("c") + ". ";
				strLabelIndicator += "Please pay amount due.";
			}
		}
		else
		{
			strPaid = "<br/>Complete";
		}

		// Appended after either branch, so a will-call ticket shows "Will Call" under both
		// "Complete" and an amount due.
		if (sqleventticket.WillCall.Data) { 
			strPaid += "<br/>Will Call";
		}

		strb.AppendLine("<table " + strCssTableAttributes + " style=\"border-collapsed:collapsed;" + strCssDivStyle + ";width:710px\" >");
		strb.AppendLine("<tr>");

		// This cell spans all five rows, and the right-hand cells below span three rows and then
		// two rows. As a result the Date+Time, Type and Order Info rows have only two cells each.
		// Adding or removing a row means changing these rowspans together.
		strb.AppendLine("<td rowspan=\"5\" style=\"border: 2px solid #C0C0C0;background-color:#C0C0C0;width: 50px\">");
		strb.AppendLine("&nbsp;");
		strb.AppendLine("</td>");

		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;width: 85px\" valign=\"top\">");
		strb.AppendLine("&nbsp;Event");
		strb.AppendLine("</td>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;;border-right: 2px solid #C0C0C0;width: 450px;text-align:right;font-size:1.5em;color:#000\">");
		strb.AppendLine(strLink);
		strb.AppendLine("</td>");

		// This cell spans the Event, Date+Time and Type rows. The TICKET cell in the Location row
		// then spans Location and Order Info, so the right column always fills exactly five rows.
		strb.AppendLine("<td rowspan=\"3\" style=\"border: 2px solid #C0C0C0;width:125px\">");
		// The seat comes from an outer join, so only a ticket with a seat id above zero prints
		// section, row and seat. Otherwise the cell holds a non-breaking space so the table keeps
		// its shape.
		if (sqleventticket.VenueSeatId.Data>0){
			strb.AppendLine("<div style=\"color:#999;font-weight:bold;\">SECTION:&nbsp;</div>");
			strb.AppendLine("<div style=\"color:#000;\">" + HtmlText(sqleventticket.sqlvenueseat.SeatSection.Text) + "</div>");

			strb.AppendLine("<div style=\"color:#999;font-weight:bold;\">ROW:&nbsp;</div>");
			strb.AppendLine("<div style=\"color:#000;\">" + HtmlText(sqleventticket.sqlvenueseat.SeatRow.Text) + "</div>");

			strb.AppendLine("<div style=\"color:#999;font-weight:bold;\">SEAT:&nbsp;</div>");
			strb.AppendLine("<div style=\"color:#000;\">" + HtmlText(sqleventticket.sqlvenueseat.SeatNumber.Text) + "</div>");
		}
		else
		{
			strb.AppendLine("&nbsp;");
		}
		strb.AppendLine("</td>");

		strb.AppendLine("</tr>");
		strb.AppendLine("<tr>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;width: 85px\" valign=\"top\">");
		// The entity renders as a plus sign, giving the label "Date+Time".
		strb.AppendLine("&nbsp;Date&#43;Time");
		strb.AppendLine("</td>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;;border-right: 2px solid #C0C0C0;width: 450px;text-align:right;color:#000\">");
		strb.AppendLine(strDate);
		strb.AppendLine("</td>");
		strb.AppendLine("</tr>");
		strb.AppendLine("<tr>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;width: 85px\" valign=\"top\">");
		strb.AppendLine("&nbsp;Type");
		strb.AppendLine("</td>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;;border-right: 2px solid #C0C0C0;width: 450px;text-align:right;color:#000\">");
		strb.AppendLine(HtmlText(sqleventticket.sqlorderline.sqlproduct.Description.Text));
		strb.AppendLine("</td>");

		strb.AppendLine("</tr>");
		strb.AppendLine("<tr>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;width: 85px\" valign=\"top\">");
		strb.AppendLine("&nbsp;Location");
		strb.AppendLine("</td>");

		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;;border-right: 2px solid #C0C0C0;width: 450px;text-align:right;color:#000\">");
		if (!String.IsNullOrEmpty(sqleventticket.sqlevent.VenueName.Text)){
			strb.AppendLine(HtmlText(sqleventticket.sqlevent.VenueName.Text));
			strb.Append("<br/>");
		}
		strb.AppendLine(strAddress);
		strb.AppendLine("</td>");

		strPromptDue = "<div style=\"color:#999;font-weight:bold;\">TICKET:&nbsp;</div><div style=\"margin-top:5px;color:#000;\">" + strPaid + "</div>";

		// Spans the Location and Order Info rows, which closes off the right column started by the
		// rowspan="3" seat cell.
		strb.AppendLine("<td rowspan=\"2\" style=\"border: 2px solid #C0C0C0;width:125px\" valign=\"top\">");
		strb.AppendLine(strPromptDue);
		strb.AppendLine("</td>");

		strb.AppendLine("</tr>");
		strb.AppendLine("<tr>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;width: 85px\" valign=\"top\">");
		strb.AppendLine("&nbsp;Order Info");
		strb.AppendLine("</td>");
		strb.AppendLine("<td style=\"border-top: 2px solid #C0C0C0;border-bottom: 2px solid #C0C0C0;;border-right: 2px solid #C0C0C0;width: 450px;text-align:right;color:#000;font-size:.7em;\">");
		strb.AppendLine(strPurchased);
		strb.AppendLine("</td>");
		strb.AppendLine("</tr>");
		strb.AppendLine("</table>");

		if (!String.IsNullOrEmpty(sqleventticket.sqlevent.EmailInstructionsAttendee.Text)){

			//	Break
			strb.AppendLine("<div>&nbsp;</div><div>&nbsp;</div>");

			//	Output boxed email instructions
			strb.AppendLine("<table cellpadding=\"5\" cellspacing=\"0\" border=\"0\" style=\"border-collapsed:collapsed;" +
				"font-family:Arial, Helvetica, sans-serif;" +
				"border: 2px solid #C0C0C0;color:#000;width:710px;height:100px\">");
			strb.AppendLine("<tr><td valign=\"top\">" + sqleventticket.sqlevent.EmailInstructionsAttendee.Text + "</td></tr></table>");
		}

		// strLabelIndicator is non-empty only when the order still owes money, so this note is
		// printed only for unpaid tickets.
		if (!String.IsNullOrEmpty(strLabelIndicator)){
			strb.AppendLine("<div>&nbsp;</div>");
			strb.AppendLine("<div style=\"font-weight:bold;font-family:Arial, Helvetica, sans-serif;width:710px;\">" + strLabelIndicator + "</div>");
			strb.AppendLine("<div>&nbsp;</div>");
		}

		return(strb.ToString());
	}

  /// <summary>
  /// Fixed opening text placed above a receipt; it reads no order data.
  /// </summary>
  public string BuildHtmlIntro()
  {
			string strCssDef = "font-family:Arial, Helvetica, sans-serif;color:#333;";
			// 4000 is only the starting capacity; the builder grows as needed.
			StringBuilder strb = new StringBuilder(4000);

			strb.AppendLine("<div>&nbsp;</div>");
			strb.AppendLine("<div style=\"" + strCssDef + "\">Thank you for your order. Below is your confirmation. Please keep a copy for your records.</div><br />");

   return(strb.ToString());
  }

  /// <summary>
  /// Appends the full order receipt to sb and returns all of sb's contents, so anything already in
  /// sb stays in front. The order, order lines and tickets must all have been read first.
  /// </summary>
  string BuildHtmlReceipt(StringBuilder sb)
  {
   string strCssDef = "font-family:Arial, Helvetica, sans-serif;color:#333;";
   decimal decSubTotal;
   string strDate;
   string strVoter;
   string strLink;
   string strTicket;
   string strCDescription;
   int intI;
   int intPeriods;

   // A buyer id above zero means someone other than the attendee placed the order. The buyer's
   // name, customer number, phone and email are then used instead of the attendee's, and the
   // checks at the customer number and contact blocks follow the same rule.
   if (sqlorder.VoterBuyerId.Data>0){
    strVoter = HtmlText(sqlorder.sqlvoterBuyer.FirstName.Text) + " " + HtmlText(sqlorder.sqlvoterBuyer.LastName.Text);
   }
   else
   {
    strVoter = HtmlText(sqlorder.sqlvoter.FirstName.Text) + " " + HtmlText(sqlorder.sqlvoter.LastName.Text);
   }

	//	Create link to event page
	if (sqlorder.EventId.Data!=0){
		strLink = GetLinkToEvent(sqlorder.sqldatabase.DatabaseNameProperty,sqlorder.EventId.Data,sqlorder.sqlevent.EventName.Text);
	}
	else
	{
		strLink = "";
	}

   //	Bill to and PO #
   sb.AppendLine("<table style=\"font-family:Arial, Helvetica, sans-serif;\">");
   if (sqlorder.VoterBuyerId.Data>0){			// If buyer is different than the eventee then list the buyers contact Id as the customer number
    sb.AppendLine("<tr><td style=\"width 210px;color:#999;font-weight:bold;padding-right:10px\">Your Customer Number is:</td><td style=\"" + strCssDef + "\">" + sqlorder.sqlvoterBuyer.ContactId.Data + "</td></tr>");
   }
   else										// Else just use THIS contct Id
   {
    sb.AppendLine("<tr><td style=\"width 210px;color:#999;font-weight:bold;padding-right:10px\">Your Customer Number is:</td><td style=\"" + strCssDef+ "\">" + sqlorder.sqlvoter.ContactId.Data + "</td></tr>");
   }
   // Pads the order id to eight digits: 42 prints as "00000042", while ids longer than eight
   // digits print in full.
   sb.AppendLine("<tr><td style=\"width 210px;color:#999;font-weight:bold;padding-right:10px\">Your Order Number is:   </td><td style=\"" + strCssDef + "\">" + sqlorder.OrderId.Data.ToString("00000000") + "</td></tr>");
   sb.AppendLine("<tr><td style=\"width 210px;color:#999;font-weight:bold;padding-right:10px\">Your Order Date is:     </td><td style=\"" + strCssDef + "\">" + sqlorder.OrderDate.Data.ToString("dddd, MMMM dd, yyyy h:mm tt") + "</td></tr>");
   sb.AppendLine("</table>");
   sb.AppendLine("<hr style=\"height:1px;color:#999\" />");

   //	Event description
   if (sqlorder.EventId.Data!=0){
	sb.AppendLine("<table style=\"width:100%\"><tr>");
    // strLink is already HTML with an encoded label, so it is inserted as is.
    sb.AppendLine("<td style=\"width:50%\"><div style=\"" + strCssDef + "font-size:1.3em;margin:15px;\">Your order for " + strLink + " is complete!</div></td>");

    strDate = sqlorder.sqlevent.BeginTime.Data.ToString("dddd, MMMM dd, yyyy h:mm tt") + " to " + sqlorder.sqlevent.EndTime.Data.ToString("h:mm tt");

	//	Booty call time based on disable time display
	sb.AppendLine("<td style=\"width:50%\">");
	// With time display disabled an empty div of the same size is written, so the address below
	// keeps its position.
	if (sqlorder.sqlevent.DisableTimeDisplay.Data){
	    sb.AppendLine("<div style=\"" + strCssDef + "font-size:1.3em;margin-bottom:20px\">&nbsp;</div>"); 
	}
	else
	{
	    sb.AppendLine("<div style=\"" + strCssDef + "font-size:1.3em;margin-bottom:20px\">" + strDate + "</div>");
	}
	//	Booty call address
	if (sqlorder.sqlevent.PublishAddressInformation.Data){
			if (!String.IsNullOrEmpty(sqleventticket.sqlevent.VenueName.Text)){
				sb.Append("<div style=\"" + strCssDef + "font-size:1.1em;\">");
				sb.AppendLine(HtmlText(sqleventticket.sqlevent.VenueName.Text));
				sb.Append("</div>");
			}
	    sb.AppendLine("<div style=\"" + strCssDef + "font-size:1.1em;margin-bottom:10px;\">" + sqlorder.sqlevent.HtmlFormatAddress(true) + "</div>");
	}
    sb.AppendLine("</td>");

    sb.AppendLine("</tr></table>");

    //	Header row for event ticket if detail rows available
    if (sqleventticket.dtable.Rows.Count>0){
     sb.AppendLine("<table style=\"" + strCssDef + ";width:100%;margin-top:10px\" cellpadding=\"2\" ><tr>");
	if (!String.IsNullOrEmpty(sqlorder.sqlevent.AlternativeTicketLabel.Text)) {
			sb.AppendLine("<td style=\"color:#999;font-weight:bold\">" + HtmlText(sqlorder.sqlevent.AlternativeTicketLabel.Text) + " Summary</td>");
		} else {
			sb.AppendLine("<td style=\"color:#999;font-weight:bold\">" + "Ticket Summary" + "</td>");
		}
     sb.AppendLine("<td style=\"color:#999;font-weight:bold\">&nbsp;</td>");
     sb.AppendLine("</tr>");

     //	Details rows
     for (intI=0;intI<sqleventticket.dtable.Rows.Count;intI++){
      // Loads ticket row intI; the name, product and seat fields read below are the ones for this
      // row.
      sqleventticket.GetData(intI);

      strTicket = "<span style=\"" + strCssDef + "\">" + HtmlText(sqleventticket.sqlvoter.FirstName.Text) + " " + HtmlText(sqleventticket.sqlvoter.LastName.Text) + "</span>";
      strCDescription = "<span style=\"" + strCssDef + "\">" + HtmlText(sqleventticket.sqlorderline.sqlproduct.Description.Text) + "</span>";

      sb.AppendLine("<tr>");
      sb.AppendLine("<td style=\"width:20%\">");
      sb.AppendLine("<div><span style=\"color:#999;\">" + strTicket + "</span></div>");
      sb.AppendLine("</td>");
      // A ticket with an assigned seat splits the row into Type and Venue cells of 40% each.
      // Without a seat a single 80% Type cell fills the same width.
      if (sqleventticket.VenueSeatId.Data>0){
       sb.AppendLine("<td style=\"width:40%\">");
       sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Type:&nbsp;</span>" + strCDescription + "</div>");
       sb.AppendLine("</td>");

       sb.AppendLine("<td style=\"width:40%\">");
       sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Venue:&nbsp;</span>" + HtmlText(sqleventticket.sqlvenueseat.LabelSectionRowSeat.Text) + "</div>");
       sb.AppendLine("</td>");
      }
      else
      {
       sb.AppendLine("<td style=\"width:80%\">");
       sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Type:&nbsp;</span>" + strCDescription + "</div>");
       sb.AppendLine("</td>");
      }
      sb.AppendLine("</tr>");
     }
     sb.AppendLine("</table>");
    }
    sb.AppendLine("<hr style=\"height:1px;color:#999\" />");
   }

   //	Product order detail
   //	============================================

   sb.AppendLine("<table style=\"" + strCssDef + ";width:100%\"><tr><td style=\"color:#999;font-weight:bold\">Billing</td><td style=\"color:#999;font-weight:bold\">Contact</td></tr><tr><td>");

   sb.AppendLine("<div>" + strVoter + "</div>");
   sb.AppendLine("<div>" + HtmlText(sqlorder.sqladdressBilling.Street.Text) + "</div>");
   // Billing lines that are blank or only spaces are left out, so the city line follows the street
   // directly.
   if (sqlorder.sqladdressBilling.Street2.Text.Trim()!=""){
    sb.AppendLine("<div>" + HtmlText(sqlorder.sqladdressBilling.Street2.Text.Trim()) + "</div>");
   }
   sb.AppendLine("<div>" + HtmlText(sqlorder.sqladdressBilling.City.Text) + " " + HtmlText(sqlorder.sqladdressBilling.State.Text) + " " + HtmlText(sqlorder.sqladdressBilling.ZipCode.Text) + "</div>");
   sb.AppendLine("</td><td>");

   if (sqlorder.VoterBuyerId.Data>0){
    sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Phone:&nbsp;</span>" + HtmlText(sqlorder.sqlvoterBuyer.PhoneHome.Text) + "</div>");
    sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Email:&nbsp;</span>" + HtmlText(sqlorder.sqlvoterBuyer.EmailAddress.Text) + "</div>");
   }
   else
   {
    sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Phone:&nbsp;</span>" + HtmlText(sqlorder.sqlvoter.PhoneHome.Text) + "</div>");
    sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Email:&nbsp;</span>" + HtmlText(sqlorder.sqlvoter.EmailAddress.Text) + "</div>");
   }

   sb.AppendLine("</td></tr></table>");

   // The comment block, with its own separating rule, appears only when the buyer left a comment.
   if (!String.IsNullOrEmpty(sqlorder.BuyerComment.Text)){
    sb.AppendLine("<hr style=\"height:1px;color:#999\" />");
    sb.AppendLine("<div><span style=\"color:#999;font-weight:bold;width:55px;display:inline-block\">Comment:&nbsp;</span></div>"); 
    sb.AppendLine("<div>" + HtmlText(sqlorder.BuyerComment.Text) + "</div>");
   }

   sb.AppendLine("<hr style=\"height:1px;color:#999\" />");

   sb.AppendLine("<table style=\"" + strCssDef + ";width:100%\" cellpadding=\"2\" ><tr>");
   sb.AppendLine("<td style=\"color:#999;font-weight:bold\">Item</td>");
   sb.AppendLine("<td style=\"color:#999;font-weight:bold\">Name</td>");
   sb.AppendLine("<td style=\"color:#999;font-weight:bold\">Unit</td>");
   sb.AppendLine("<td style=\"color:#999;font-weight:bold\">Qty</td>");
   sb.AppendLine("<td style=\"color:#999;font-weight:bold\">Total</td>");
   sb.AppendLine("</tr>");

   for (intI=0;intI<sqlorderline.dtable.Rows.Count;intI++){
    // Loads order line intI before its product, price, quantity and membership fields are read.
    sqlorderline.GetData(intI);
    sb.AppendLine("<tr>");
    sb.AppendLine("<td style=\"" + strCssDef + "\">" + sqlorderline.ProductId.Data + "</td>");
    sb.AppendLine("<td style=\"" + strCssDef + "\">" + HtmlText(sqlorderline.sqlproduct.Description.Text) + "</td>");
    sb.AppendLine("<td style=\"" + strCssDef + "\">" + sqlorderline.UnitPrice.Data.ToString("c") + "</td>");
    // The "####" custom format prints no digit for zero: a quantity of 0 gives an empty cell, 3
    // gives "3", 12345 gives "12345".
    sb.AppendLine("<td style=\"" + strCssDef + "\">" + sqlorderline.QuantityOrdered.Data.ToString("####") + "</td>");
    sb.AppendLine("<td style=\"" + strCssDef + "\">" + sqlorderline.Extension.Data.ToString("c") + "</td>");
    sb.AppendLine("</tr>");

    //	Output line for membership if applicable
    if (sqlorderline.sqlproduct.ProductTypeId.Data==52512){
     sb.AppendLine("<tr>");
     sb.AppendLine("<td style=\"" + strCssDef + "\"></td>");
     strDate = "Membership " + sqlorderline.MembershipStartDate.Data.ToString("MM/dd/yyyy") + " to " + sqlorderline.MembershipEndDate.Data.ToString("MM/dd/yyyy");

     strTicket = "";
     // The period count is read from the order's single joined contribution, so every membership
     // line of the order shows the same renewal text. With 12 periods and type 49222 the text is
     // "and will automatically renew for 12 months."
     intPeriods = sqlorder.sqlcontribution.RecurringNumberOfPayments.Data;
     // Type 49225, and any type not listed, add no renewal text, leaving only the membership
     // dates.
     switch(sqlorder.sqlcontribution.RecurrenceTypeId.Data){
      case 49225: strTicket = "";break;

      case 49220: strTicket = "and will automatically renew for " + intPeriods + " weeks.";break;
      case 49221: strTicket = "and will automatically renew for " + intPeriods + " biweekly periods.";break;
      case 49222: strTicket = "and will automatically renew for " + intPeriods + " months.";break;
      case 49223: strTicket = "and will automatically renew for " + intPeriods + " quarters.";break;
      case 49224: strTicket = "and will automatically renew for " + intPeriods + " years.";break;

      case 49230: strTicket = "and will automatically renew weekly.";break;
      case 49227: strTicket = "and will automatically renew every other week.";break;
      case 49228: strTicket = "and will automatically renew monthly.";break;
      case 49229: strTicket = "and will automatically renew quarterly.";break;
      case 49226: strTicket = "and will automatically renew annually.";break;
      default:strTicket = "";break;
     }

     sb.AppendLine("<td colspan=\"4\" style=\"" + strCssDef + "\">" + strDate + " " + strTicket + "</td>");
     sb.AppendLine("</tr>");
    }
   }

   // An empty row spanning all five columns separates the items from the totals.
   sb.AppendLine("<tr><td colspan=\"5\">&nbsp;</td></tr>");

   decSubTotal = new decimal();
   decSubTotal = sqlorderline.GetSubTotal();
   sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Subtotal</td><td style=\"text-align:right\">" + decSubTotal.ToString("c") + "</td></tr>");
   // Discount and processing fee rows appear only for amounts above zero; zero or negative amounts
   // leave no row.
   if (sqlorder.Discount.Data>0){
    sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Discount</td><td style=\"text-align:right\">" + sqlorder.Discount.Data.ToString("c") + "</td></tr>");
   }
   if (sqlorder.AmountBuyerOptedGatewayFee.Data>0){
    sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Processing Fees</td><td style=\"text-align:right\">" + sqlorder.AmountBuyerOptedGatewayFee.Data.ToString("c") + "</td></tr>");
   }
   sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Amount Paid</td><td style=\"text-align:right\">" + sqlorder.AmountPaid.Data.ToString("c") + "</td></tr>");
   // The label reads "Balance Due" when money is open, or when the payment type's Category is
   // 49519 even with nothing open. Otherwise the same row is labelled "Order Total".
   if (sqlorder.AmountOpen.Data>0||sqlorder.sqlpaymenttype.Category.Data==49519){
    sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Balance Due</td><td style=\"text-align:right\">" + sqlorder.AmountOpen.Data.ToString("c") + "</td></tr>");
   }
   else
   {
    sb.AppendLine("<tr><td colspan=\"4\" style=\"color:#999;font-weight:bold;text-align:right;padding-right:10px;\">Order Total</td><td style=\"text-align:right\">" + sqlorder.AmountOpen.Data.ToString("c") + "</td></tr>");
   }
   sb.AppendLine("</table>");

	if(!String.IsNullOrEmpty(sqlorder.sqlevent.EmailInstructionsPurchaseOrder.Text)){

		//	Output boxed email instructions
		sb.AppendLine("<div>&nbsp;</div><div>&nbsp;</div><div>&nbsp;</div>");
		sb.AppendLine("<table cellpadding=\"5\" cellspacing=\"0\" border=\"0\" style=\"border-collapsed:collapsed;" +
			"font-family:Arial, Helvetica, sans-serif;" +
			"border: 2px solid #C0C0C0;color:#000;width:100%;min-height:100px\">");
		sb.AppendLine("<tr><td valign=\"top\">" + sqlorder.sqlevent.EmailInstructionsPurchaseOrder.Text + "</td></tr></table>");
	}

  return(sb.ToString());

  }

  /// <summary>
  /// Returned instead of a receipt when no order row was found.
  /// </summary>
  public string BuildHtmlReceiptUnavailable()
  {
   return("<div style=\"font-size:1.5em;margin:10px\">Receipt Unavailable</div>");
  }

  /// <summary>
  /// Printer-friendly output gets an underlined span instead of an anchor, so the printed page
  /// looks the same without a live link. The label is encoded in both forms, and the database name
  /// is trimmed before going into the URL path.
  /// </summary>
  public string GetLinkToEvent(string strDatabaseName,int intEventId,string strLabel)
  {
   StringBuilder strb = new StringBuilder();
   if (IsPrinterFriendly){
    strb.AppendLine("<span style=\"color:#333;text-decoration:underline\">" + HtmlText(strLabel) + "</span>");
   }
   else
   {
    strb.AppendLine("<a href=\"https://tickets.example/" + strDatabaseName.Trim()  + "/EventComplete.aspx?eventid=" + intEventId.ToString() + "\" style=\"color:#333;text-decoration:underline\">" + HtmlText(strLabel) + "</a>");
   }
   return(strb.ToString());
  }

  /// <summary>
  /// Loads one ticket with its event, attendee, seat, order, ordering voter and order line product.
  /// BuildHtmlAttendeeTicketReceiptByRow reads the columns selected here, so a field added there
  /// must also be selected here and in ReadByOrderId.
  /// </summary>
  public void ReadByEventTicketId(int intEventTicketId)
  {
			ExtCore_SqlConn sqlconn = null;

			sqleventticket = new TrlCore_SqlTable_EventTicket(context);
			sqleventticket.Join_Event();
			sqleventticket.JoinOuter_Voter("TB049208");
			sqleventticket.JoinOuter_VenueSeat();
			sqleventticket.Join_Order();
			sqleventticket.sqlorder.Join_Voter("TB008485");
			sqleventticket.Join_OrderLine();
			sqleventticket.sqlorderline.Join_Product();

			sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.FirstName);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.LastName);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.ContactId);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.OrderDate);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.OrderId);

			sqleventticket.SelectColumn(sqleventticket.sqlorder.Amount);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.AmountPaid);
			sqleventticket.SelectColumn(sqleventticket.sqlorder.AmountOpen);
		
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.FirstName);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.LastName);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.EmailAddress);
		
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.LabelSectionRowSeat);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatSection);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatRow);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatNumber);
		
			sqleventticket.SelectColumn(sqleventticket.OrderId);			
			sqleventticket.SelectColumn(sqleventticket.OrderLineId);			
			sqleventticket.SelectColumn(sqleventticket.EventId);	
			sqleventticket.SelectColumn(sqleventticket.VoterId);
			sqleventticket.SelectColumn(sqleventticket.VenueSeatId);			
			sqleventticket.SelectColumn(sqleventticket.EventTicketId);
			sqleventticket.SelectColumn(sqleventticket.WillCall);	

			sqleventticket.SelectColumn(sqleventticket.sqlevent.EmailInstructionsAttendee);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.BeginTime);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.EndTime);
		
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.sqlproduct.Description);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.QuantityOrdered);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.UnitPrice);
		
			sqleventticket.SelectColumn(sqleventticket.sqlevent.EventName);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.VenueName);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.Street);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.Street2);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.ZipCode);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.City);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.State);

			sqleventticket.SelectColumn(sqleventticket.sqlevent.AlternativeTicketLabel);
			sqleventticket.SelectColumn(sqleventticket.sqlevent.DisableTimeDisplay);

			ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
			ExtCore_SqlParm sqlparmTicketId = sqlgroupread.AddParm_Integer(intEventTicketId);
			sqlgroupread.Read(sqleventticket,sqleventticket.SelectRowsForEventTicket(sqlparmTicketId));

			sqlgroupread.Send(sqlconn);
  }

  	/// <summary>
  	/// Loads the order with buyer, addresses, event, payment type and contribution, plus its lines
  	/// and tickets, then renders the full receipt into a new StringBuilder.
  	/// </summary>
  	public string ReadByOrderId(ExtCore_SqlConn sqlconn, int intOrderId)
	{
		ExtCore_SqlParm sqlparmOrderId;
		StringBuilder sb = new StringBuilder();

		//	Order with buyer, addresses, event, payment type and contribution
		sqlorder = new TrlCore_SqlTable_Order(context);
		sqlorder.Join_Voter("TB008485");
		sqlorder.JoinOuter_VoterBuyer();
		sqlorder.JoinOuter_AddressBilling();
		sqlorder.JoinOuter_AddressShipping();
		sqlorder.JoinOuter_Event();
		sqlorder.JoinOuter_PaymentType();
		sqlorder.JoinOuter_Contribution();

		sqlorder.SelectColumn(sqlorder.OrderId);
		sqlorder.SelectColumn(sqlorder.EventId);
		sqlorder.SelectColumn(sqlorder.VoterBuyerId);
		sqlorder.SelectColumn(sqlorder.OrderDate);
		sqlorder.SelectColumn(sqlorder.Amount);
		sqlorder.SelectColumn(sqlorder.AmountBeforeDiscount);
		sqlorder.SelectColumn(sqlorder.AmountPaid);
		sqlorder.SelectColumn(sqlorder.AmountBuyerOptedGatewayFee);
		sqlorder.SelectColumn(sqlorder.AmountOpen);
		sqlorder.SelectColumn(sqlorder.BuyerComment);
		sqlorder.SelectColumn(sqlorder.Discount);

		sqlorder.SelectColumn(sqlorder.sqlcontribution.RecurrenceTypeId);
		sqlorder.SelectColumn(sqlorder.sqlcontribution.RecurringNumberOfPayments);

		sqlorder.SelectColumn(sqlorder.sqlpaymenttype.Category);
		sqlorder.SelectColumn(sqlorder.sqlpaymenttype.Description);

		sqlorder.SelectColumn(sqlorder.sqlvoter.ContactId);
		sqlorder.SelectColumn(sqlorder.sqlvoter.FirstName);
		sqlorder.SelectColumn(sqlorder.sqlvoter.LastName);
		sqlorder.SelectColumn(sqlorder.sqlvoter.PhoneHome);
		sqlorder.SelectColumn(sqlorder.sqlvoter.EmailAddress);

		sqlorder.SelectColumn(sqlorder.sqlvoterBuyer.ContactId);
		sqlorder.SelectColumn(sqlorder.sqlvoterBuyer.FirstName);
		sqlorder.SelectColumn(sqlorder.sqlvoterBuyer.LastName);
		sqlorder.SelectColumn(sqlorder.sqlvoterBuyer.PhoneHome);
		sqlorder.SelectColumn(sqlorder.sqlvoterBuyer.EmailAddress);

		sqlorder.SelectColumn(sqlorder.sqladdressBilling.Street);
		sqlorder.SelectColumn(sqlorder.sqladdressBilling.Street2);
		sqlorder.SelectColumn(sqlorder.sqladdressBilling.City);
		sqlorder.SelectColumn(sqlorder.sqladdressBilling.State);
		sqlorder.SelectColumn(sqlorder.sqladdressBilling.ZipCode);

		sqlorder.SelectColumn(sqlorder.sqladdressShipping.Street);
		sqlorder.SelectColumn(sqlorder.sqladdressShipping.Street2);
		sqlorder.SelectColumn(sqlorder.sqladdressShipping.City);
		sqlorder.SelectColumn(sqlorder.sqladdressShipping.State);
		sqlorder.SelectColumn(sqlorder.sqladdressShipping.ZipCode);

		sqlorder.SelectColumn(sqlorder.sqlevent.EventId);
		sqlorder.SelectColumn(sqlorder.sqlevent.PageThemeCSS);
		sqlorder.SelectColumn(sqlorder.sqlevent.EmailInstructionsPurchaseOrder);
		sqlorder.SelectColumn(sqlorder.sqlevent.RedirectThankYouUrl);
		sqlorder.SelectColumn(sqlorder.sqlevent.AlternativeTicketLabel);
		sqlorder.SelectColumn(sqlorder.sqlevent.RedirectThankYouUrlDescription);
		sqlorder.SelectColumn(sqlorder.sqlevent.EventName);
		sqlorder.SelectColumn(sqlorder.sqlevent.BeginTime);
		sqlorder.SelectColumn(sqlorder.sqlevent.EndTime);
		sqlorder.SelectColumn(sqlorder.sqlevent.PublishContactInformation);
		sqlorder.SelectColumn(sqlorder.sqlevent.OrganizerName);
		sqlorder.SelectColumn(sqlorder.sqlevent.OrganizerPhone);
		sqlorder.SelectColumn(sqlorder.sqlevent.PublishAddressInformation);
		sqlorder.SelectColumn(sqlorder.sqlevent.County);
		sqlorder.SelectColumn(sqlorder.sqlevent.Street);
		sqlorder.SelectColumn(sqlorder.sqlevent.Street2);
		sqlorder.SelectColumn(sqlorder.sqlevent.ZipCode);
		sqlorder.SelectColumn(sqlorder.sqlevent.City);
		sqlorder.SelectColumn(sqlorder.sqlevent.State);
		sqlorder.SelectColumn(sqlorder.sqlevent.DisableTimeDisplay);

		//	Order lines with product
		sqlorderline = new TrlCore_SqlTable_OrderLine(context);
		sqlorderline.Join_Product();

		sqlorderline.SelectColumn(sqlorderline.ProductId);
		sqlorderline.SelectColumn(sqlorderline.sqlproduct.Description);
		sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductTypeId);
		sqlorderline.SelectColumn(sqlorderline.UnitPrice);
		sqlorderline.SelectColumn(sqlorderline.QuantityOrdered);
		sqlorderline.SelectColumn(sqlorderline.Extension);
		sqlorderline.SelectColumn(sqlorderline.MembershipStartDate);
		sqlorderline.SelectColumn(sqlorderline.MembershipEndDate);

		//	Event tickets of the order
		sqleventticket = new TrlCore_SqlTable_EventTicket(context);
		sqleventticket.Join_Event();
		sqleventticket.JoinOuter_Voter("TB049208");
		sqleventticket.JoinOuter_VenueSeat();
		sqleventticket.Join_Order();
		sqleventticket.sqlorder.Join_Voter("TB008485");
		sqleventticket.Join_OrderLine();
		sqleventticket.sqlorderline.Join_Product();

		sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.FirstName);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.LastName);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.sqlvoter.ContactId);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.OrderId);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.OrderDate);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.Amount);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.AmountPaid);
		sqleventticket.SelectColumn(sqleventticket.sqlorder.AmountOpen);

		sqleventticket.SelectColumn(sqleventticket.sqlvoter.FirstName);
		sqleventticket.SelectColumn(sqleventticket.sqlvoter.LastName);
		sqleventticket.SelectColumn(sqleventticket.sqlvoter.EmailAddress);

		sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.LabelSectionRowSeat);
		sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatSection);
		sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatRow);
		sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatNumber);

		sqleventticket.SelectColumn(sqleventticket.OrderId);
		sqleventticket.SelectColumn(sqleventticket.OrderLineId);
		sqleventticket.SelectColumn(sqleventticket.EventId);
		sqleventticket.SelectColumn(sqleventticket.VoterId);
		sqleventticket.SelectColumn(sqleventticket.VenueSeatId);
		sqleventticket.SelectColumn(sqleventticket.EventTicketId);
		sqleventticket.SelectColumn(sqleventticket.WillCall);

		sqleventticket.SelectColumn(sqleventticket.sqlevent.EmailInstructionsAttendee);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.BeginTime);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.EndTime);

		sqleventticket.SelectColumn(sqleventticket.sqlorderline.sqlproduct.Description);
		sqleventticket.SelectColumn(sqleventticket.sqlorderline.UnitPrice);
		sqleventticket.SelectColumn(sqleventticket.sqlorderline.QuantityOrdered);

		sqleventticket.SelectColumn(sqleventticket.sqlevent.EventName);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.VenueName);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.Street);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.Street2);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.ZipCode);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.City);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.State);

		sqleventticket.SelectColumn(sqleventticket.sqlevent.AlternativeTicketLabel);
		sqleventticket.SelectColumn(sqleventticket.sqlevent.DisableTimeDisplay);

		//	Read all three in one round trip
		ExtCore_SqlGroupRead sqlgroupread = new ExtCore_SqlGroupRead(context);
		sqlparmOrderId = sqlgroupread.AddParm_Integer(intOrderId);
		// All three reads share the one order id parameter and go out together in the single Send
		// below. The tables are filled only after Send returns.
		sqlgroupread.Read(sqlorder,sqlorder.SelectID_New(sqlparmOrderId));
		sqlgroupread.Read(sqlorderline,sqlorderline.SelectRowsForOrder(sqlparmOrderId));
		sqlgroupread.Read(sqleventticket,sqleventticket.SelectRowsForOrder(sqlparmOrderId));
		sqlgroupread.Send(sqlconn);

		// Only a missing order row makes the receipt unavailable. An order with no lines or no
		// tickets still renders, with empty item and ticket sections.
		if (sqlorder.dtable.Rows.Count==0){
			return(BuildHtmlReceiptUnavailable());
		}

		return(BuildHtmlReceipt(sb));
	}

		/// <summary>
		/// strHtml is passed as a format argument, not as the format, so braces inside it need no
		/// escaping.
		/// </summary>
		public string WrapInBodyForPrinter(string strHtml){
			StringBuilder strb = new StringBuilder();
			strb.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");
			strb.AppendLine("<html><head>");
			strb.AppendLine("<title></title>");
			strb.AppendLine("</head>");
			strb.AppendFormat("<body>{0}</body></html>",strHtml);

			return(strb.ToString());
		}

		/// <summary>
		/// Each wrapped block starts on a new printed page, which lets several tickets be joined
		/// into one printable document.
		/// </summary>
		public string WrapInDivForPrinter(string strHtml){
			StringBuilder strb = new StringBuilder();
			strb.AppendFormat("<div style='page-break-before: always;padding-top:50px'>{0}</div>",strHtml);

			//	Build string
			return(strb.ToString());
		}
	}
}
