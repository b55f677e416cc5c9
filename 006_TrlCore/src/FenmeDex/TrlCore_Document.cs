using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;

using System.Globalization;

using System.Diagnostics;


using ExtCore;


namespace TrlCore
{
public class TrlCore_Document
{

	public TrlCore_Context context;
	private bool flgRTFdocument;
	public bool IsInternalMarketingMode;
	private bool IsHTML;

	public decimal ContributionAmount;
	public ExtCore_ArrayList Keywords;
	public ExtCore_SqlConn sqlconn;

	public int ContributionId;
	public int PledgeHeaderID;
	public int DemoID;
	private int intIndexLL;
	private int intIndexRR;
	public int intmsgID;
	public int OrganizationID;
	public int ParticipantID;
	public int ProductID;
	public int VoterID;
	public int messageCounter;
	public TrlCore_SqlDatabase sqldatabase;

	public string DatabaseName;
	public string LL;
	public string RR;
	private string strHouseholdedFirstName;
	private string strHouseholdedFullNames;
	private string strHouseholdedNickFirstName;
	public string Text;
	public string UnsubscribeFullUrl;
	public TrlCore_SqlTable_Voter sqlvoter;


	public TrlCore_Document(TrlCore_Context context)
	{
		this.context = context;
		Keywords = new ExtCore_ArrayList(context);
	}


	public string BuildTableElementTextForRTF(string strDate,
							  string strAmount,
							  string strPaid,
							  string strDatePaid,
							  string strOpen)
	{
		int intDATA_LEN = 14;
		int intDATE_LEN = 12;
		StringBuilder sb = new StringBuilder();

		sb.Append(strDate.PadRight(intDATE_LEN));
		sb.Append(strAmount.PadLeft(intDATA_LEN));
		sb.Append(strPaid.PadLeft(intDATA_LEN));
		sb.Append(strDatePaid.PadLeft(intDATE_LEN));
		sb.Append(strOpen.PadLeft(intDATA_LEN));

		return sb.ToString();
	}


	public string BuildTableElementTextForRTF(string strDate,
							  string strAmount,
							  string strNonMonetaryDescription)
	{
		int intDATA_LEN = 14;
		int intDATE_LEN = 12;
		StringBuilder sb = new StringBuilder();

		sb.Append(strDate.PadRight(intDATE_LEN));
		sb.Append(strAmount.PadLeft(intDATA_LEN));
		sb.Append(strNonMonetaryDescription);

		return sb.ToString();
	}


	public string BuildTableElementTextForRTF(string strDate,
											  string strAmount,
											  string strTaxDeductAmt,
											  string strNonMonetaryDescription)
	{
		int intDATA_LEN = 14;
		int intDATE_LEN = 12;
		StringBuilder sb = new StringBuilder();

		sb.Append(strDate.PadRight(intDATE_LEN));
		sb.Append(strAmount.PadLeft(intDATA_LEN));
		sb.Append(strTaxDeductAmt.PadLeft(intDATA_LEN));
		sb.Append("  " + strNonMonetaryDescription);

		return sb.ToString();
	}

	public string BuildTableElementTextForRTF(string strDate,
											  string strAmount,
											  string strTaxDeductAmt,
											  string strNonMonetaryDescription,
											  string strEventName,
											  bool flgEvent)
	{
		int intDATA_LEN = 14;
		int intDATE_LEN = 12;
		StringBuilder sb = new StringBuilder();

		sb.Append(strDate.PadRight(intDATE_LEN));
		sb.Append(strAmount.PadLeft(intDATA_LEN));
		sb.Append(strTaxDeductAmt.PadLeft(intDATA_LEN));

		sb.Append("  " + strEventName);
		if(strNonMonetaryDescription.Length > 1)
		{
			sb.Append("\\line ");
			sb.Append("     " + strNonMonetaryDescription);
		}

		return sb.ToString();
	}


	public static string GetHtmlWithFooter(TrlCore_Context context,
											  string strHtml,
										      ExtCore_SqlDatabase sqldatabase,
										      int intMessageId)
	{
		string strUrl = "https://media.sampleoutreach.example/" + sqldatabase.DatabaseNameProperty + "/gateway/" + intMessageId.ToString() + ".jpg";

		string strMerge = "<img name=\"Outreach Msg Footer\" alt=\"Powered by Sample Outreach Co. visit https://www.sampleoutreach.example\" border=\"0\" src=\""
		+ strUrl + "\">";

		string strFooter = "\n<br>\n<br><center><div><a href=\"https://www.sampleoutreach.example?source=customer_email\">" +
		strMerge + "</a></div></center>" +
		"</body></html>";

		strHtml = "<html><head></head><body>\n" + strHtml + "\n" + strFooter;
	 return strHtml;
	}


	public void MapFields(ExtCore_SqlTable sqltable)
	{
		List<ExtCore_DescObj> liststr2 = sqltable.FieldList;
		ExtCore_DescObj descobjx;
		for(int i = 0; i < liststr2.Count; i++)
		{
			descobjx = liststr2[i];
			if(descobjx.Selected && !descobjx.Hidden)
			{
				this.MapFields(descobjx.DisplayName, descobjx);
			}
		}

		for(int i = 0; i < sqltable.JoinList.Count; i++)
		{
			ExtCore_SqlJoin sqljoin = sqltable.JoinList[i];
			if(!sqljoin.sqltable.SkipWhenProcessingJoin)
			{
				this.MapFields(sqljoin.sqltable);
			}
		}
	}


	public void MapFields(string strKeyword, ExtCore_DescObj descobjx)
	{
		ExtCore_Tuple tuple = new ExtCore_Tuple(context, strKeyword, descobjx);
		this.Keywords.Add(tuple);
	}


	public void MapFields(string strKeyword,
						  ExtCore_DescObj descobjx,
						  ExtCore_DescObj descobj2x)
	{
		ExtCore_Tuple tuple = new ExtCore_Tuple(context, strKeyword, descobjx, descobj2x);
		this.Keywords.Add(tuple);
	}

	public void MapFields(string strKeyword,
						  ExtCore_DescObj descobjx,
						  string strFormat)
	{
		ExtCore_Tuple tuple = new ExtCore_Tuple(context, strKeyword, descobjx, strFormat);
		this.Keywords.Add(tuple);
	}


	public void MapFields(string strKeyword,
						  string strRefID,
						  int intQuaryID,
						  ExtCore_DescObj descobjx)
	{
		ExtCore_Tuple tuple = new ExtCore_Tuple(context, strKeyword, strRefID, intQuaryID, descobjx);
		this.Keywords.Add(tuple);
	}



	public void MapFields_DateTime()
	{
		ExtCore_DescDateTime descdatetime = new ExtCore_DescDateTime(context);
		descdatetime.Data = DateTime.Now;

		this.MapFields("MM/dd/yyyy",				descdatetime, "MM/dd/yyyy");
		this.MapFields("MMMM dd, yyyy",   			descdatetime, "MMMM dd, yyyy");
		this.MapFields("yyMMdd",				    descdatetime, "yyMMdd");
		this.MapFields("MM/dd/yyyy hh:mm:ss",		descdatetime, "MM/dd/yyyy hh:mm:ss");
		this.MapFields("MM-dd-yy",  				descdatetime, "MM-dd-yy");
		this.MapFields("dd-MM-yyyy",  				descdatetime, "dd-MM-yyyy");
		this.MapFields("dd/MM/yyyy",  				descdatetime, "dd/MM/yyyy");
	}


	public string PadLeft(string strAmount)
	{
		int intLen1 = strAmount.Length;
		int  intLen2 = 12 - intLen1;
		strAmount = strAmount.PadLeft(intLen2, ' ');

		ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strAmount:" + strAmount, ExtCore_Debug.GetSourceLoc());
		ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "int1:" + intLen1.ToString(), ExtCore_Debug.GetSourceLoc());
		ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "int2:" + intLen2.ToString(), ExtCore_Debug.GetSourceLoc());
		return strAmount;
	}

	public void Process(ref string Text, int intmsgID, bool flgRTFdocument)
	{
		if (flgRTFdocument) {
			this.IsHTML = false;
		} else {
			this.IsHTML = true;
		}
		string strError;
		if(Process(ref Text, intmsgID, flgRTFdocument, out strError) != 0)
		{
			throw new ExtCore_Exception(strError ?? "");
		}
	}

	public int Process(ref string Text, int intmsgID, bool flgRTFdocument, out string strError)
	{
	  this.flgRTFdocument = flgRTFdocument;
	  this.intmsgID = intmsgID;

	  if (flgRTFdocument) {
		  this.IsHTML = false;
	  } else {
		  this.IsHTML = true;
	  }

	  if(this.IsInternalMarketingMode)
	  {
	    if(this.ParticipantID != 0)
	    {
		    TrlCore_SqlTable_Voter sqltable = new TrlCore_SqlTable_Voter(context);
		    sqltable.SelectColumn(sqltable.ContactId);
		    sqltable.SelectColumn(sqltable.FirstName);
		    int intReturned = sqltable.SqlRead(null, this.ParticipantID);
		    if(intReturned == 0)
		    {
			    Text = Text.Replace("[firstname]", sqltable.FirstName.Text);
		    }
	    }

	    string strProductName;
	    switch(this.ProductID)
	    {
		    case 43957:
		      strProductName = "Campaign Manager";
		      break;
		    case 43958:
		      strProductName = "Non-Profit Manager";
		      break;
		    case 44182:
		      strProductName = "PAC Manager";
		      break;
		    default:
		      strProductName = "Campaign Manager";
		      break;
	    }

	    Text = Text.Replace("[product]", strProductName);
  	}


	  strError = null;

	  if(flgRTFdocument)
	  {
		this.LL = "\\'ab";
 	     this.RR = "\\'bb";
	  }
	  else
	  {
  	    this.LL = "«";
 	    this.RR = "»";
	  }

	  intIndexLL = Text.IndexOf(LL, 0);

      if(intIndexLL > -1)
	  {
		  int intReturned = Process_Keyword(ref Text, out strError);
	      return intReturned;
	  }

	  return 0;
	}


	public void Process(ref string Text, int intmsgID, bool flgRTFdocument, string strName,
        string strNickName, string strHouseholdFullName)
	{
		string strError;
		if(Process(ref Text, intmsgID, flgRTFdocument, out strError, strName,
                strNickName,  strHouseholdFullName) != 0)
		{
			throw new ExtCore_Exception(strError ?? "");
		}
	}


	public int Process(ref string Text, int intmsgID, bool flgRTFdocument, out string strError, string strName,
        string strNickName, string strHouseholdFullName)
	{
        strHouseholdedFirstName = strName;
		strHouseholdedFullNames = strHouseholdFullName;
		strHouseholdedNickFirstName = strNickName;
		return Process(ref Text, intmsgID, flgRTFdocument, out strError);
	}


	public void Process_ContributionTable(ref string strText, string strKeyword)
	{
		bool flgTax = true;
		bool flgEvent;

		string strWork = "";
		string strElement;
		string str1;
		string str2;
		string str3;
		string str5;
		string str7;
		decimal dateTotal;
		decimal dateTotalOne;
		decimal dateTotalTwo;
		int maxLength;
		int padNeeded;
		int intX;

		int intDATA_LEN = 14;

        if (IsHTML) {
            Process_ContributionTable_Html(ref strText, strKeyword);
            return;
        }

		TrlCore_SqlTable_Contribution sqltable = new TrlCore_SqlTable_Contribution(context);
		sqltable.Join_Voter();
		sqltable.JoinOuter_NonMonetaryType();
		sqltable.JoinOuter_Event();
		sqltable.SelectColumn(sqltable.AmountAfterRefunds);
		sqltable.SelectColumn(sqltable.AmountTaxDeductible);
		sqltable.SelectColumn(sqltable.ContributionDate);
		sqltable.SelectColumn(sqltable.ContactId);
		sqltable.SelectColumn(sqltable.ContributionId);
		sqltable.SelectColumn(sqltable.NonMonetaryDescription);
		sqltable.SelectColumn(sqltable.NonMonetaryItemQuantity);
		sqltable.SelectColumn(sqltable.sqlnonmonetarytype.Description);
		sqltable.SelectColumn(sqltable.sqlevent.EventName);

		if(strKeyword.Contains("Tax"))
		{
		    flgTax = false;
		}
		else
		{
		    flgTax = true;
		}

		if(strKeyword.Contains("EVENT"))
		{
		    flgEvent = true;
		}
		else
		{
		    flgEvent = false;
		}

		TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "flgTax  " + flgTax.ToString(), ExtCore_Debug.GetSourceLoc());

		if(strKeyword.Contains("MONETARY ONLY"))
		{
		    sqltable.LoadRowsForVoter_DateRange_MonetaryOnly(VoterID);
		}
		else if(strKeyword.Contains("IN-KIND ONLY"))
		{
		    sqltable.LoadRowsForVoter_DateRange_NonMonetary(VoterID);
		}
		else
		{
  		    sqltable.LoadRowsForVoter_DateRange(VoterID);
		}
		dateTotal = sqltable.GetLoadedTotal(sqltable.AmountAfterRefunds);
		dateTotalOne = dateTotal;
		dateTotalTwo = sqltable.GetLoadedTotal(sqltable.AmountTaxDeductible);

		strText = strText.Remove(intIndexLL, strKeyword.Length);

		if(flgTax)
		{
			if(flgEvent)
			{
				strWork += @"\pard\slmult0\tx2000\ul\b Date               Amount          Event  \ulnone\b0\par";
			}
			else
			{
				strWork += @"\pard\slmult0\tx2000\ul\b Date               Amount    \ulnone\b0\par";
			}

			strWork += "\n";

			for(int i = 0; i < sqltable.dtable.Rows.Count; i++)
			{
				sqltable.GetData(i);
				str1 = sqltable.ContributionDate.Data.ToString("MM/dd/yyyy") + " ";
				if(sqltable.AmountAfterRefunds.Data == 0)
				{
					str2 = ExtCore_String.Repeat(context, intDATA_LEN);
				}
				else
				{
					str2 = sqltable.AmountAfterRefunds.Data.ToString("c");
					maxLength = str2.Length;
					padNeeded = intDATA_LEN - maxLength;
					for (intX = 0; intX < padNeeded; intX++)
					{
						str2 = " " + str2;
					}
				}
				str1 = str1 + str2 + "   ";
				if(flgEvent)
				{
					str1 = str1 + sqltable.sqlevent.EventName.Text;
					str1 = str1 + "   ";
				}

				if(sqltable.NonMonetaryDescription.Text.Trim().Length > 0)
				{
                    str1 = str1 + @"\line     ";
				}

				str1 = str1 + sqltable.sqlnonmonetarytype.Description.Text.Trim()+" "+sqltable.NonMonetaryDescription.Text.Trim();
				if (sqltable.NonMonetaryItemQuantity.Data > 0) {
					str1 = str1 + " (quantity: " + sqltable.NonMonetaryItemQuantity.Data.ToString("N0") + ")";
				}
				str1 = str1.Trim();
				strWork = strWork + str1 + @"\line ";
			}

			if(dateTotal != 0)
			{
					str2 = dateTotal.ToString("c");
					maxLength = str2.Length;
					padNeeded = intDATA_LEN - maxLength;
					for (intX = 0; intX < padNeeded; intX++)
					{
						str2 = " " + str2;
					}
				  strWork += "  Total    ";
				  strWork = strWork + str2 + @"\par";
				strWork += "\n";
			}

			strWork += @"\pard";
		}
		else
		{

			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "entered TAX DEDUCT else condition  ", ExtCore_Debug.GetSourceLoc());

			if(flgEvent)
			{
				strElement = BuildTableElementTextForRTF("Date", "Amount", "Tax Ded Amt", "Event", "");
			}
			else
			{
				strElement = BuildTableElementTextForRTF("Date", "Amount", "Tax Ded Amt", "");
			}
			strWork = strWork + @"\pard\slmult0\tx2000\ul\b " + strElement + @"\ulnone\b0\par";
			strWork += "\n";

			dateTotalOne = 0;

			for(int i = 0; i < sqltable.dtable.Rows.Count; i++)
			{

				sqltable.GetData(i);
				if (sqltable.AmountTaxDeductible.Data != 0) {
					dateTotalOne += sqltable.AmountAfterRefunds.Data;
					str1 = sqltable.ContributionDate.Data.ToString("MM/dd/yyyy") + " ";
		 			if(sqltable.AmountAfterRefunds.Data == 0)
					{
						str2 = "";
					}
					else
					{
						str2 = sqltable.AmountAfterRefunds.Data.ToString("c");
					}

					if(sqltable.AmountTaxDeductible.Data == 0)
					{
						str7 = "";
					}
					else
					{
						str7 = sqltable.AmountTaxDeductible.Data.ToString("c");
					}

					str5 = sqltable.sqlnonmonetarytype.Description.Text.Trim()+" "+sqltable.NonMonetaryDescription.Text.Trim();

					if (sqltable.NonMonetaryItemQuantity.Data > 0)
					{
						str5 = str5 + " (quantity: " + sqltable.NonMonetaryItemQuantity.Data.ToString("N0") + ")";
					}

					str3 = sqltable.sqlevent.EventName.Text;
					ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ContactID  " + sqltable.ContactId.Data.ToString(), ExtCore_Debug.GetSourceLoc());
					ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ContributionID  " + sqltable.ContributionId.Data.ToString(), ExtCore_Debug.GetSourceLoc());
					ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strEventName  " + str3, ExtCore_Debug.GetSourceLoc());

					str5 = str5.Trim();

					if(flgEvent)
					{
						strElement = BuildTableElementTextForRTF(str1, str2, str7, str5, str3, flgEvent);
					}
					else
					{
						strElement = BuildTableElementTextForRTF(str1, str2, str7, str5);
					}

					strWork = strWork + strElement + @"\line ";
				}
			}

			if(dateTotalOne != 0 || dateTotalTwo != 0)
			{
				strElement = BuildTableElementTextForRTF("  Total",
													  dateTotalOne.ToString("c"),
													  dateTotalTwo.ToString("c"),
																  "");

				strWork = strWork + strElement + @"\par";
				strWork += "\n";
			}

			strWork += @"\pard";
		}

	   strText = strText.Insert(intIndexLL, strWork);
	}


    public void Process_ContributionTable_Html(ref string strText, string strKeyword) {
        bool flgTax = true;
        bool flgEvent;

        decimal dateTotal;
        decimal dateTotalOne;
        decimal dateTotalTwo;

        string str1;
        string str2;
        string str3;

        StringBuilder html = new StringBuilder();
        TrlCore_SqlTable_Contribution sqltable = new TrlCore_SqlTable_Contribution(context);
        sqltable.Join_Voter();
        sqltable.JoinOuter_NonMonetaryType();
        sqltable.JoinOuter_Event();
        sqltable.SelectColumn(sqltable.AmountAfterRefunds);
        sqltable.SelectColumn(sqltable.AmountTaxDeductible);
        sqltable.SelectColumn(sqltable.ContributionDate);
        sqltable.SelectColumn(sqltable.ContactId);
        sqltable.SelectColumn(sqltable.ContributionId);
        sqltable.SelectColumn(sqltable.NonMonetaryDescription);
        sqltable.SelectColumn(sqltable.NonMonetaryItemQuantity);
        sqltable.SelectColumn(sqltable.sqlnonmonetarytype.Description);
        sqltable.SelectColumn(sqltable.sqlevent.EventName);

        if(strKeyword.Contains("Tax")) {
            flgTax = false;
        } else {
            flgTax = true;
        }

        if(strKeyword.Contains("EVENT")) {
            flgEvent = true;
        } else {
            flgEvent = false;
        }

        if(strKeyword.Contains("MONETARY ONLY")) {
            sqltable.LoadRowsForVoter_DateRange_MonetaryOnly(VoterID);
        } else if(strKeyword.Contains("IN-KIND ONLY")) {
            sqltable.LoadRowsForVoter_DateRange_NonMonetary(VoterID);
        } else {
            sqltable.LoadRowsForVoter_DateRange(VoterID);
        }
        dateTotal = sqltable.GetLoadedTotal(sqltable.AmountAfterRefunds);
        dateTotalOne = dateTotal;
        dateTotalTwo = sqltable.GetLoadedTotal(sqltable.AmountTaxDeductible);

        strText = strText.Remove(intIndexLL, strKeyword.Length);

        if (flgTax) {

            html.Append("<table border=\"0\">");
            html.Append("<tr style=\"height=40px;\">");

            if(flgEvent) {
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Date</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Amount</th>");
                html.Append("<td style=\"width:40%; font-weight:bold; border-bottom-style:solid;\">Event</th>");
            } else {
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Date</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Amount</th>");
            }

            html.Append("</tr>");

            for(int i = 0; i < sqltable.dtable.Rows.Count; i++) {
                sqltable.GetData(i);
                html.Append("<tr>");
                str1 = sqltable.ContributionDate.Data.ToString("MM/dd/yyyy");
                html.Append("<td style=\"width:30%\">" + str1 + "</td>");
                str2 = sqltable.AmountAfterRefunds.Data.ToString("c");
                html.Append("<td style=\"width:30%\">" + str2 + "</td>");
                if(flgEvent) {
                    str1 = sqltable.sqlevent.EventName.Text;
                    html.Append("<td>" + WebUtility.HtmlEncode(str1) + "</td>");
                }
                if(sqltable.NonMonetaryDescription.Text.Trim().Length > 0 ||
                        sqltable.sqlnonmonetarytype.Description.Text.Trim().Length > 0 ||
                        sqltable.NonMonetaryItemQuantity.Data > 0) {
                    html.Append("<td>");
                    str1 = sqltable.sqlnonmonetarytype.Description.Text.Trim()+" "+sqltable.NonMonetaryDescription.Text.Trim();
                    if (sqltable.NonMonetaryItemQuantity.Data > 0) {
                        str1 = str1 + " (quantity: " + sqltable.NonMonetaryItemQuantity.Data.ToString("N0") + ")";
                    }
                    html.Append(WebUtility.HtmlEncode(str1));
                    html.Append("</td>");
                }
                html.Append("</tr>");
            }

            if(dateTotal != 0) {
                html.Append("<tr>");
                html.Append("<td style=\"font-weight:bold; border-top-style:solid;\">Total</td>");
                html.Append("<td style=\"font-weight:bold; border-top-style:solid;\">" + dateTotal.ToString("c") + "</td>");
                html.Append("</tr>");
            }

            html.Append("</table>");
        } else {
            html.Append("<table border=\"0\">");
            html.Append("<tr>");

            if(flgEvent) {
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Date</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Amount</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Tax Ded Amt</th>");
                html.Append("<td style=\"width:30%; font-weight:bold; border-bottom-style:solid;\">Event</th>");
            } else {
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Date</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Amount</th>");
                html.Append("<td style=\"width:20%; font-weight:bold; border-bottom-style:solid;\">Tax Ded Amt</th>");
            }
            html.Append("</tr>");

            dateTotalOne = 0;

            for (int i = 0; i < sqltable.dtable.Rows.Count; i++) {

                sqltable.GetData(i);
                if (sqltable.AmountTaxDeductible.Data != 0) {
                    dateTotalOne += sqltable.AmountAfterRefunds.Data;
                    html.Append("<tr>");
                    str1 = sqltable.ContributionDate.Data.ToString("MM/dd/yyyy") + " ";
                    html.Append("<td style=\"width:20%\">" + str1 + "</td>");
                    str2 = sqltable.AmountAfterRefunds.Data.ToString("c");
                    html.Append("<td style=\"width:20%\">" + str2 + "</td>");
                    str3 = sqltable.AmountTaxDeductible.Data.ToString("c");
                    html.Append("<td style=\"width:20%\">" + str3 + "</td>");
                    if(flgEvent) {
                        str1 = sqltable.sqlevent.EventName.Text;
                        html.Append("<td style=\"width:30%\">" + WebUtility.HtmlEncode(str1) + "</td>");
                    }

                    if(sqltable.NonMonetaryDescription.Text.Trim().Length > 0 ||
                            sqltable.sqlnonmonetarytype.Description.Text.Trim().Length > 0 ||
                            sqltable.NonMonetaryItemQuantity.Data > 0) {
                        html.Append("<td>");
                        str1 = sqltable.sqlnonmonetarytype.Description.Text.Trim()+" "+sqltable.NonMonetaryDescription.Text.Trim();
                        if (sqltable.NonMonetaryItemQuantity.Data > 0) {
                            str1 = str1 + " (quantity: " + sqltable.NonMonetaryItemQuantity.Data.ToString("N0") + ")";
                        }
                        html.Append(WebUtility.HtmlEncode(str1));
                        html.Append("</td>");
                    }
                    html.Append("</tr>");
                }
            }

            if (dateTotalOne != 0 || dateTotalTwo != 0) {
                html.Append("<tr>");
                html.Append("<td style=\"font-weight:bold; border-top-style:solid;\">Total</td>");
                html.Append("<td style=\"font-weight:bold; border-top-style:solid;\">" + dateTotalOne.ToString("c") + "</td>");
                html.Append("<td style=\"font-weight:bold; border-top-style:solid;\">" + dateTotalTwo.ToString("c") + "</td>");
                html.Append("</tr>");
            }

            html.Append("</table>");
        }

       strText = strText.Insert(intIndexLL, html.ToString());
    }


	public void Process_FundAllocation(ref string strText, string strKeyword)
	{
		int i;

		string strWork;
		string str1;

		decimal dateTotal;
		decimal dateDifference;

		TrlCore_SqlTable_ContributionAllocation sqltable = new TrlCore_SqlTable_ContributionAllocation(context);
		sqltable.Join_Fund();
		sqltable.SelectColumn(sqltable.Amount);
		sqltable.SelectColumn(sqltable.sqlfund.FundName);
		sqltable.LoadRowsForContribution(null, this.ContributionId);
	   	dateTotal = sqltable.GetLoadedTotal(sqltable.Amount);
		dateDifference = ContributionAmount - dateTotal;
		strText = strText.Remove(intIndexLL, strKeyword.Length);
		strWork = @"\pard\slmult0\tx4410\ul\b Fund\ulnone\tab\ul      Amount\ulnone\b0\par";

		strWork += "\n";

		for(i = 0; i < sqltable.dtable.Rows.Count; i++)
		{
			sqltable.GetData(i);
			strWork = strWork + sqltable.sqlfund.FundName.Text + @"\tab";
			str1 = sqltable.Amount.Data.ToString("c");
			strWork = strWork + str1.PadLeft(12) + @"\par";
			strWork += "\n";
	  	}
		if(dateDifference != 0)
		{
			strWork += "Unallocated" + @"\tab";
			str1 = dateDifference.ToString("c");
		  	strWork = strWork + str1.PadLeft(12) + @"\par";
		  	strWork += "\n";
		}
		strWork += @"\pard";

		strText = strText.Insert(intIndexLL, strWork);
	}


	public void Process_FundAllocation_DateRange(ref string strText, string strKeyword)
	{
		int i;

		string strWork = "";

		string strX;
		string str1;

		int intX;
		int intW;
		int intI;

		int intDATA_LEN = 14;

   		TrlCore_SqlTable_ContributionAllocation sqltable = new TrlCore_SqlTable_ContributionAllocation(context);
		sqltable.Join_Fund();
		sqltable.Join_Contribution();
		sqltable.sqlcontribution.Join_Voter();
		sqltable.SelectColumn(sqltable.Amount);
		sqltable.SelectColumn(sqltable.sqlfund.FundName);
		sqltable.SelectColumn(sqltable.sqlcontribution.ContributionDate);
		sqltable.LoadRowsForVoterWithinDateRange(VoterID);

		strText = strText.Remove(intIndexLL, strKeyword.Length);

		strWork = @"";

		strWork += @"\trowd\trgaph30\trleft-30\trrh290\trpaddl30\trpaddr30\trpaddfl3\trpaddfr3";
		strWork += @"\cellx1200\cellx6500\cellx8450";

		strWork += @"\pard\intbl\b\lang9 Date\cell Fund\cell        Amount\cell\row";


		for(i = 0; i < sqltable.dtable.Rows.Count; i++)
		{
			sqltable.GetData(i);

			strX = ExtCore_String.Truncate(context, sqltable.sqlfund.FundName.Text, 37);

  			strWork += @"\trowd\trgaph30\trleft-30\trrh290\trpaddl30\trpaddr30\trpaddfl3\trpaddfr3";
  			strWork += @"\cellx1200\cellx6500\cellx8450";
  			strWork += @"\pard\intbl\qr\b0 ";
			strWork += sqltable.sqlcontribution.ContributionDate.Data.ToString("MM/dd/yy");
			strWork += @"\cell";
  			strWork += @"\pard\intbl ";
			strWork += strX;

			strWork += @"\cell";
			strWork += @"\pard\intbl\qr ";
			str1 = sqltable.Amount.Data.ToString("c");

			intX = str1.Length;
			intW = intDATA_LEN - intX;
			for (intI = 0; intI < intW; intI++)
			{
				str1 = " " + str1;
			}
			strWork += str1;

			strWork += @"\cell\row";
		}
		strWork += @"" + @"\pard\sa\slmult1\par";

		strText = strText.Insert(intIndexLL, strWork);
	}



	public void Process_HouseholdedFirstName(ref string Text)
	{
		string keywordHolder = LL + "Householded First Name" + RR;
		Text = Text.Remove(intIndexLL, keywordHolder.Length);
		Text = Text.Insert(intIndexLL, strHouseholdedFirstName);
	}

	public void Process_HouseholdedFullNames(ref string text)
	{
		string keywordHolder = LL + "Householded Full Names" + RR;
		text = text.Remove(intIndexLL, keywordHolder.Length);
		text = text.Insert(intIndexLL, strHouseholdedFullNames);
	}

	public void Process_HouseholdedNickFirstName(ref string text)
	{
		string keywordHolder = LL + "Householded Nick or First Name" + RR;
		text = text.Remove(intIndexLL, keywordHolder.Length);
		text = text.Insert(intIndexLL, strHouseholdedNickFirstName);
	}


	public void Process_If(ref string text)
	{
	}



	public string Process_Image(int intImageKey)
	{
		string url = "https://media.sampleoutreach.example/sampledb/_photo/_img" + intImageKey.ToString() + "_640_480.jpg";

		if(intImageKey == 0)
		{
			return "";
		}
		return "<A href=\"" + url + "\"><IMG alt=\"picture description\" hspace=0 src=\"" + url + "\"></A>";
	}





	public int Process_Keyword(ref string Text, out string strError)
	{
		string strKeyName = "";
		string strLL_RR = "";

		ExtCore_Tuple tuple = null;
		strError = null;

		while(intIndexLL > -1)
		{
			if (flgRTFdocument)
			{
				intIndexRR = Text.IndexOf(RR, intIndexLL) + 3;
			}
			else
			{
				intIndexRR = Text.IndexOf(RR, intIndexLL);
			}

			if(intIndexRR < 0)
			{
				throw new ExtCore_Exception(" error finding keywords no " + RR + " found");
			}

			int j;
			int intLen = intIndexRR - intIndexLL + 1;
			if(intLen < 0)
			{
				throw new ExtCore_Exception("Text = \"" + Text + "\", intindexRR = " + intIndexRR.ToString()  + ", intindexLL = " + intIndexLL.ToString() + ", intLen = " + intLen.ToString());
			}

			strKeyName = Text.Substring(intIndexLL, intLen);

			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strKeyName  " + strKeyName, ExtCore_Debug.GetSourceLoc());
			ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "messagecounter  " + this.messageCounter.ToString(), ExtCore_Debug.GetSourceLoc());

			if (this.messageCounter == 0 && strKeyName.Contains("Table"))
			{
				if(context.@global.DesktopInterface)
				{
					ExtCore_MessageBox.Show(context, "We see you are using a Table merge field.  The font that works best for these tables is\n   Lucida Console Regular 10 point.\n\nIt's recommended that only the table have this font.");
				}
				this.messageCounter++;
			}


			if(String.Compare(strKeyName, LL+"msgid"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_MsgID(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"querystring"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_QueryString(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"unsubscribe"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_Unsubscribe(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Fund Allocation Table"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_FundAllocation(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Fund Allocation Table Within Date Range"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_FundAllocation_DateRange(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Contribution Table Within Date Range"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Contribution Table Within Date Range w/EVENT"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Contribution Table Within Date Range MONETARY ONLY"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Contribution Table Within Date Range IN-KIND ONLY"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Tax Deductible Contribution Table Within Date Range"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Tax Deductible Contribution Table Within Date Range w/EVENT"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_ContributionTable(ref Text, strKeyName);
			}
			else if(String.Compare(strKeyName, LL+"Pledge Detail Table"+RR, true, CultureInfo.CurrentCulture) == 0)
			{
				Process_PledgeDetail(ref Text, strKeyName);
			}
			else if(strKeyName.StartsWith(LL+"IF "))
			{
				Process_If(ref Text);
			}
			else if(strKeyName.StartsWith(LL+"Householded First Name"))
			{
				Process_HouseholdedFirstName(ref Text);
			}
			else if(strKeyName.StartsWith(LL+"Householded Nick or First Name"))
			{
				Process_HouseholdedNickFirstName(ref Text);
			}
			else if(strKeyName.StartsWith(LL+"Householded Full Names"))
			{
				Process_HouseholdedFullNames(ref Text);
			}
			else
			{
				for(j = 0; j < this.Keywords.Count; j++)
				{
					tuple = (ExtCore_Tuple)Keywords[j];
					if (tuple != null)
					{
						strLL_RR = LL + tuple.String1 + RR;
						if(String.Compare(strKeyName, strLL_RR, true, CultureInfo.CurrentCulture) == 0)
						{
							Text = Text.Remove(intIndexLL, strLL_RR.Length);
							if (flgRTFdocument)
							{
								Text = Text.Insert(intIndexLL, "{" + Process_Keyword_Translate(tuple) + "}");
							}
							else
							{
								Text = Text.Insert(intIndexLL, Process_Keyword_Translate(tuple));
							}
							break;
						}
					}
				}

				if(j == this.Keywords.Count)
				{
					strError = "";
					intLen = (strKeyName.Length) - (LL.Length + RR.Length);
					if(intLen < 0)
					{
						throw new ExtCore_Exception("strKeyName = \"" + strKeyName + "\", LL.Length = " + LL.Length.ToString() + ", RR.Length = " + RR.Length.ToString()  + ", intLen = " + intLen.ToString());
					}
					strError += "Merge keyword \"" + strKeyName.Substring(LL.Length, intLen) + "\" is not valid in this context.  ";
					strError += "It's likely that the inserted template was created in another part of the program.  ";
					strError += "For example, if you create a template while processing letters from the Contribution list, ";
					strError += "and in the template refer to the \"Contribution Date\" merge keyword, the template could then not be used while ";
					strError += "printing letters from the " + context.@global.VoterTitle + " list since the \"Contribution Date\" merge keyword ";
					strError += "refers to information from a specific contribution record, not from a specific " + context.@global.VoterTitle + " record.";

					if (this.DatabaseName != null)
					{
						strError += "\n\nDatabase = \"" + this.DatabaseName + "\"";
					}

					return 1;
				}
			}
			intIndexLL = Text.IndexOf(LL, intIndexLL);
		}
		return 0;
	}

	public string Process_Keyword_PhotoLastImported(ExtCore_Tuple tuple)
	{
		int intWidth;
		int intHeight;

		string str = ExtCore_Debug.GetSourceLoc() + " URL";

		if (this.sqldatabase == null)
		{
			return str;
		}

		if (this.sqlvoter == null)
		{
			return str;
		}

		if (this.sqlconn == null)
		{
			return str;
		}

		string strOutput;
		TrlCore_SqlTable_VoterDocument sqltable = new TrlCore_SqlTable_VoterDocument(context);
		sqltable.sqldatabase = this.sqldatabase;
		TrlCore_SqlTable_Document sqldocument = sqltable.Join_Document();
		sqltable.SelectColumn(sqldocument.DocumentId);
		sqltable.SelectColumn(sqldocument.ByteSummaryValue);
		sqltable.SelectColumn(sqldocument.Document);
		sqltable.SelectColumn(sqldocument.Name);
		sqltable.SelectColumn(sqldocument.PublishOnWeb);
		sqltable.SelectColumn(sqldocument.ImageWidth);
		sqltable.SelectColumn(sqldocument.ImageHeight);
		sqltable.SelectColumn(sqldocument.Orientation);

		sqltable.SetOrder(sqltable.DocumentReferenceId, 48683);
		sqltable.strTop = "1";
		sqltable.AltWhere(sqltable.OwnerId, "=", this.sqlvoter.ContactId.Data);
		sqltable.WhereAnd(sqltable.IsFolder, "=", false);
		sqltable.WhereAnd(sqltable.sqldocument.DocumentCategoryId, "=", 2);
		sqltable.SqlLoad(sqlconn);
		if (sqltable.dtable.Rows.Count == 0)
		{
			return ExtCore_Debug.GetSourceLoc() + " URL not found";
		}

		sqltable.GetData(0);
		if (!sqldocument.PublishOnWeb.Data)
		{
			return ExtCore_Debug.GetSourceLoc() + " URL not web enabled";
		}

		intWidth = sqldocument.ImageWidth.Data;
		intHeight = sqldocument.ImageHeight.Data;

		switch (sqldocument.Orientation.Data)
  		{
  		    case 6:
  			case 8:
			     ExtCore_Int32.Swap(context, ref intWidth, ref intHeight);
  				break;
  			default:
  				break;
  		}

		intWidth /= 2;
		intHeight /= 2;

		strOutput = "https://media.sampleoutreach.example/" + sqltable.sqldatabase.DatabaseNameProperty + "/";
		strOutput += sqldocument.GetDocumentUrlEncrypted(intWidth, intHeight, 0);
		string strFacebook = "http://www.facebook.com/share.php?u=" + strOutput;

		return "<img border=\"0\" src=\"" + strOutput + "\"" +
		"style=\"border-width: 0px;\" />" +
		"<p>" + "<a href=\"" + strFacebook + "\">" + "Share photo on Facebook" + "</a>";
	}



	public string Process_Keyword_SQLQuery(ExtCore_Tuple tuple)
	{
		TrlCore_SqlTable_EmailDataMerge sqltableEmailDataMerge = new TrlCore_SqlTable_EmailDataMerge(context, true);
		sqltableEmailDataMerge.SqlRead(null, (int)tuple.Object3);

		ExtCore_DataTable datatable = new ExtCore_DataTable(context);

		try
		{
		 	ExtCore_SqlConnection sqlconnection = (ExtCore_SqlConnection)new ExtCore_SqlConn(context);
 		 	ExtCore_SqlDatabase sqldatabase = (ExtCore_SqlDatabase)context.@global.sqldatabasePrimary;
  		 	sqlconnection.sqlconnectionNative.ConnectionString = sqldatabase.GetSqlConnectionString();
   		 	string strSQL = sqltableEmailDataMerge.SQLWhere.Text;
		  	if(tuple.Object4 is ExtCore_DescInteger)
		  	{
		    	ExtCore_DescInteger desctxt = (ExtCore_DescInteger)tuple.Object4;
		    	strSQL = strSQL.Replace(tuple.String2, desctxt.Data.ToString());
		  	}
		  	else
		  	{
		    	throw new ExtCore_Exception("error in merge data fields");
		  	}

      		SqlDataAdapter sqldataadaptor = new SqlDataAdapter(strSQL, sqlconnection.sqlconnectionNative);
      		sqldataadaptor.Fill(datatable);
     	}
		catch(Exception)
		{
	  		return "";
		}

		string strwork;
		string strReturn;
		string strfinal;
		string stryourline;
		stryourline = "";
		object objValue;
		strReturn ="";
		strfinal = "";
		if(flgRTFdocument)
		{
			stryourline = "\\par\\r\\n ";
		}
		else
		{
			stryourline = "\\n";
		}

		strfinal = strfinal + sqltableEmailDataMerge.Header.Text + stryourline;
		foreach(DataRow row in datatable.Rows)
		{
			strReturn = sqltableEmailDataMerge.RepeaterItem.Text;
		  	foreach(DataColumn col in datatable.Columns)
		  	{
				objValue = row[col];
				strwork = "";

				if(objValue is decimal) {
				 	decimal decimalValue = (decimal)objValue;
					strwork = decimalValue.ToString("c");
				} else if(objValue is DateTime) {
					DateTime dateTimeValue = (DateTime)objValue;
			 		strwork = dateTimeValue.ToString("MMMM dd, yyyy");
				} else {
					strwork = objValue.ToString();
				}

				Console.WriteLine("1.strwork:" + strReturn + " Colname:" + col.ColumnName + " Value:" + strwork);
				strReturn = strReturn.Replace(col.ColumnName, strwork);
				Console.WriteLine("2.strwork:" + strReturn + " Colname:" + col.ColumnName + " Value:" + strwork);
        	}
			strfinal = strfinal + strReturn + stryourline;
		}
		strfinal = strfinal + sqltableEmailDataMerge.Footer.Text + stryourline;

		return strfinal;
	}


  	public string Process_Keyword_Translate(ExtCore_Tuple tuple)
	{
	  if (tuple.Object2 is ExtCore_DescObj)
	  {
		  ExtCore_DescObj descobjx = (ExtCore_DescObj)tuple.Object2;

		  if(descobjx is ExtCore_DescString)
		  {
			  ExtCore_DescString descstringx = (ExtCore_DescString)descobjx;

            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - descstr = \"" + descstringx.Text + "\"");
			if(descobjx.ColumnId == 53527)
			{
				return this.Process_Keyword_PhotoLastImported(tuple);
			}

			if(descstringx.Text.Trim() != "")
			{
				if(descobjx.ExportEncrypt)
				{
					return this.Process_Keyword_Translate_EncrypteIfNeeded(descstringx.Text);
				}
				else
				{
		          return descstringx.Text;
				}
			}
			else
			{
				if(tuple.Object3 != null)
				{
					descobjx = (ExtCore_DescObj)tuple.Object3;
					if (descobjx is ExtCore_DescString)
					{
		  	          descstringx = (ExtCore_DescString)descobjx;
			  	      if(descobjx.ExportEncrypt)
			  	      {
			  			return this.Process_Keyword_Translate_EncrypteIfNeeded(descstringx.Text);
					  }
					  else
					  {
		  	            return descstringx.Text;
					  }
					}
				}
				else
				{
			      return "";
				}

			}
		  }
		  else if (descobjx is ExtCore_DescDateTime)
		  {
			  ExtCore_DescDateTime descdatetime = (ExtCore_DescDateTime)descobjx;
			  if((object)tuple.Object3 == (object)"" || tuple.Object3 == null)
			  {
				return descdatetime.Data.ToString("MMMM dd, yyyy");
			  }
			  else
			  {
				return descdatetime.Data.ToString((string)tuple.Object3);
			  }
		  }
		  else if (descobjx is ExtCore_DescDecimal)
		  {
			ExtCore_DescDecimal descdecimal = (ExtCore_DescDecimal)descobjx;
  			return ExtCore_Decimal.GetFormatted(context, descdecimal.Data, descdecimal.DecimalPositions);

		  }
		  else if (descobjx is ExtCore_DescInteger)
		  {
			ExtCore_DescInteger descinteger = (ExtCore_DescInteger)descobjx;

			if(descobjx.ColumnId == 43238)
			{
  		      return Process_Image(descinteger.Data);
			}

  			if(descobjx.ExportEncrypt)
  			{
                return Process_Keyword_Translate_EncrypteIfNeeded(descinteger.Data.ToString());
              }
              else
              {
                return descinteger.Data.ToString();
              }
		  }
		  else
		  {
			throw new ExtCore_Exception("why " + tuple.String1 + " ok must be of " + descobjx.ToString());
		  }
	  }
	  else if (tuple.Object2 is string)
	  {
		return Process_Keyword_SQLQuery(tuple);
	  }

	  return "";
	}

	public string Process_Keyword_Translate_EncrypteIfNeeded(string strWork)
	{
		return ExtCore_Util.GetHexStringFromByteArray(context, ExtCore_Util.GetEncrypted(context, strWork, 16));
	}





	public void Process_MsgID(ref string text, string str)
	{
		string keywordHolder = LL + "msgid" + RR;

		text = text.Remove(intIndexLL, keywordHolder.Length);
		text = text.Insert(intIndexLL, intmsgID.ToString());
	}


	public void Process_PledgeDetail(ref string strText, string strKeyword)
	{
		int i;

		decimal dateTotal = 0;
		decimal dateTotalOne = 0;
		decimal dateTotalTwo = 0;

		string strWork = "";
		string strElement;
		string str1;
		string str2;

		TrlCore_SqlTable_PledgeDetail sqltable = new TrlCore_SqlTable_PledgeDetail(context);
		sqltable.Join_PledgeHeader();
		sqltable.SelectColumn(sqltable.DateDue);
		sqltable.SelectColumn(sqltable.Amount);
		sqltable.SelectColumn(sqltable.AmountReceived);
		sqltable.SelectColumn(sqltable.AmountOpen);
		sqltable.SelectColumn(sqltable.DatePaid);
		sqltable.LoadRowsForPledgeHeader(this.PledgeHeaderID);

		strText = strText.Remove(intIndexLL, strKeyword.Length);

		strElement = this.BuildTableElementTextForRTF("Date Due",
												   	 "Amount",
												   	 "Paid",
												   	 "Date Paid",
												   	 "Open");

		strWork = strWork + @"\pard\slmult0\tx2000\ul\b " + strElement + @"\ulnone\b0\par";

		strWork += "\n";

		for(i = 0; i < sqltable.dtable.Rows.Count; i++)
		{
			sqltable.GetData(i);

			dateTotal += sqltable.Amount.Data;
			dateTotalOne += sqltable.AmountReceived.Data;
			dateTotalTwo += sqltable.AmountOpen.Data;

		    if(sqltable.AmountReceived.Data == 0)
		    {
		      str1 = "";
			  str2 = "";
		    }
		    else
		    {
		      str1 = sqltable.AmountReceived.Data.ToString("c");
			  str2 = sqltable.DatePaid.Data.ToString("MM/dd/yyyy");
			  if(str2 == "12/31/2075")
			  {
				str2 = "";
			  }
		    }

			strElement = this.BuildTableElementTextForRTF(sqltable.DateDue.Data.ToString("MM/dd/yyyy"),
													 sqltable.Amount.Data.ToString("c"),
													 str1,
													 str2,
													 sqltable.AmountOpen.Data.ToString("c"));

			strWork = strWork + strElement + @"\line ";
		}

		if(dateTotal != 0)
		{
			strWork += @"\line ";

			strElement = this.BuildTableElementTextForRTF("  Total",
												 dateTotal.ToString("c"),
														dateTotalOne.ToString("c"),
																	"",
												   dateTotalTwo.ToString("c"));

			strWork = strWork + strElement + @"\par";
			strWork += "\n";
		}

		strWork += @"\pard";

		strText = strText.Insert(intIndexLL, strWork);
	}


	public void Process_QueryString(ref string text, string strKeyword)
	{
		string strWork;

		text = text.Remove(intIndexLL, strKeyword.Length);

		if (IsInternalMarketingMode)
		{
			strWork = "?productid=" +
				ProductID.ToString()
				+ "&organizationid=" +
				OrganizationID.ToString()
				+ "&participantid=" +
				ParticipantID.ToString()
				+ "&demoid=" +
				DemoID.ToString();
		}
		else
		{
			strWork = "?contactid=" +
				VoterID.ToString();
		}

		text = text.Insert(intIndexLL, strWork);
	}

	public void Process_Unsubscribe(ref string text, string str)
	{
		string keywordHolder = LL + "unsubscribe" + RR;

		text = text.Remove(intIndexLL, keywordHolder.Length);
		string strUnsub = "<a href=\"" + UnsubscribeFullUrl + "\" target=\"_blank\">unsubscribe</a>";
		text = text.Insert(intIndexLL, strUnsub);
	}


	public bool ValidateMappedFields(string strWork)
	{
		return false;
	}
}
}
