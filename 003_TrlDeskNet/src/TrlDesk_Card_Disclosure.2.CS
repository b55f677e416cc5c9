using System;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
/***************************************************************************
 ***************************************************************************
 **>
 **>  Class: TrlDesk_Card_Disclosure
 **>
 ***************************************************************************
 ***************************************************************************/

public abstract partial class TrlDesk_Card_Disclosure : TrlDesk_Panel_Card
{

  // Methods


  /***************************************************************************
   **>  AppendTextQuoted
   ***************************************************************************/

public virtual void AppendTextQuoted( 
    String strText, int intLength, Boolean flgAllowNull, String strColName)

  {
    String strTemp = "";

    if ((strText == null) || (strText == ""))
        {
        if (flgAllowNull)
            AppendTextQuoted("");
        else
            {
            AddErrWarnMsg("Missing value for " + strColName);
            AppendTextQuoted("");
            }
        }
      else
        {
        if (strText.Length > intLength)
            {
            if (strColName != "")
                AddErrWarnMsg(strColName + " is too long. Maximum length is " +
                    intLength.ToString() + " letters. Truncating to " + intLength.ToString() + " letters.");
                    
            strTemp = strText.Substring(0, intLength);
            }
          else
            strTemp = strText;

        AppendTextQuoted(strTemp);
        }
  }


  /***************************************************************************
   **>  AppendTextQuoted
   ***************************************************************************/

public virtual void AppendTextQuoted(
    ExtCore_DescString descstr, int intLength, Boolean flgAllowNull, String strColName)

  {
    String strTemp = "";

    if (descstr != null)
        {
        if (descstr.NullValue_Actual)
            {
            if (flgAllowNull)
                AppendTextQuoted("");
            else
                {
                AddErrWarnMsg("Missing value for " + strColName);
                AppendTextQuoted("");
                }
            }
          else
            {
            strTemp = descstr.Text;
            
            if (strTemp == "")
                {
                if (flgAllowNull)
                    AppendTextQuoted("");
                else
                    {
                    AddErrWarnMsg("Missing value for " + strColName);
                    AppendTextQuoted("");
                    }
                }
              else
                {
                if (strTemp.Length > intLength)
                    AddErrWarnMsg(strColName + " is too long. Maximum length is " +
                        intLength.ToString() +
                        " letters. Truncating to " + intLength.ToString() + " letters.");
                    
                AppendTextQuoted(strTemp, intLength);
                }
            }
        }
      else
        throw new ExtCore_Exception("Bad descstr passed in disclosure reporting code",
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Disclosure.CS",
            "AppendTextQuoted",612);
  }


    /***************************************************************************
     **>  CalculateContributionAggregate
     ***************************************************************************/

    public virtual void CalculateContributionAggregate ()
    
    {
    if (intLastVoterID == sqlcontributionxx.ContactId.Data)
        {
        decAggregateAmount_Contribution_Cycle += sqlcontributionxx.Amount.Data;

        if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
            {
            if (sqlcontributionxx.PaymentMethodId.Data == 4)
                decAggregateAmount_NonMonContribution_Cycle += sqlcontributionxx.Amount.Data;
              else
                decAggregateAmount_MonContribution_Cycle += sqlcontributionxx.Amount.Data;
            }
        
        if (sqldisclosurespec.UseDepositDate.Data)
            {
            if (sqlcontributionxx.DepositDate.Data >= dtBeginPeriod)
                {
                decAggregateAmount_Contribution_Period += sqlcontributionxx.Amount.Data;

                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    if (sqlcontributionxx.PaymentMethodId.Data == 4)
                        decAggregateAmount_NonMonContribution_Period += sqlcontributionxx.Amount.Data;
                      else
                        decAggregateAmount_MonContribution_Period += sqlcontributionxx.Amount.Data;
                    }
                }
            }
          else
            {
            if (sqlcontributionxx.ContributionDate.Data.Date >= dtBeginPeriod)
                {
                decAggregateAmount_Contribution_Period += sqlcontributionxx.Amount.Data;
                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    if (sqlcontributionxx.PaymentMethodId.Data == 4)
                        decAggregateAmount_NonMonContribution_Period += sqlcontributionxx.Amount.Data;
                      else
                        decAggregateAmount_MonContribution_Period += sqlcontributionxx.Amount.Data;
                    }
                }
            }
        }
      else
        {
        decAggregateAmount_Contribution_Cycle = sqlcontributionxx.Amount.Data;
        if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
            {
            if (sqlcontributionxx.PaymentMethodId.Data == 4)
                {
                decAggregateAmount_NonMonContribution_Cycle = sqlcontributionxx.Amount.Data;
                decAggregateAmount_MonContribution_Cycle = 0;
                }
              else
                {
                decAggregateAmount_MonContribution_Cycle = sqlcontributionxx.Amount.Data;
                decAggregateAmount_NonMonContribution_Cycle = 0;
                }
            }
        decAggregateAmount_Contribution_Period = 0;
        if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
            {
            decAggregateAmount_NonMonContribution_Period = 0;
            decAggregateAmount_MonContribution_Period = 0;
            }
        if (sqldisclosurespec.UseDepositDate.Data)
            {
            if (sqlcontributionxx.DepositDate.Data >= dtBeginPeriod)
                {
                decAggregateAmount_Contribution_Period += sqlcontributionxx.Amount.Data;
                
                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    if (sqlcontributionxx.PaymentMethodId.Data == 4)
                        decAggregateAmount_NonMonContribution_Period += sqlcontributionxx.Amount.Data;
                      else
                        decAggregateAmount_MonContribution_Period += sqlcontributionxx.Amount.Data;
                    }
                }
            }
          else
            {
            if (sqlcontributionxx.ContributionDate.Data.Date >= dtBeginPeriod)
                {
                decAggregateAmount_Contribution_Period += sqlcontributionxx.Amount.Data;
                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    if (sqlcontributionxx.PaymentMethodId.Data == 4)
                        decAggregateAmount_NonMonContribution_Period += sqlcontributionxx.Amount.Data;
                      else
                        decAggregateAmount_MonContribution_Period += sqlcontributionxx.Amount.Data;
                    }
                }
            }
        }
    intLastVoterID = sqlcontributionxx.ContactId.Data;
    }  // CalculateContributionAggregate()  *********************************


    /***************************************************************************
     **>  CalculateContributionAggregateFull
     ***************************************************************************/

    public virtual void CalculateContributionAggregateFull ()
    
    {
    if (intLastVoterID == sqldisclosurecontributionxx.VoterId.Data)
        {
        if (sqldisclosurespec.UseDepositDate.Data)
            {
            if (sqldisclosurecontributionxx.DepositDate.Data >= dtBeginPeriod)
                {
                sqldisclosurecontributionxx.PeriodAggregateFull.Data = 
                    decAggregateAmount_Contribution_PeriodFull;
                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    sqldisclosurecontributionxx.PeriodNonMonAggregateFull.Data = 
                        decAggregateAmount_NonMonContribution_PeriodFull;
                    sqldisclosurecontributionxx.PeriodMonAggregateFull.Data = 
                        decAggregateAmount_MonContribution_PeriodFull;
                    }
                }
            }
          else
            {
            if (sqlcontributionxx.ContributionDate.Data.Date >= dtBeginPeriod)
                {
                sqldisclosurecontributionxx.PeriodAggregateFull.Data = 
                    decAggregateAmount_Contribution_PeriodFull;
                if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
                    {
                    sqldisclosurecontributionxx.PeriodNonMonAggregateFull.Data = 
                        decAggregateAmount_NonMonContribution_PeriodFull;
                    sqldisclosurecontributionxx.PeriodMonAggregateFull.Data = 
                        decAggregateAmount_MonContribution_PeriodFull;
                    }
                }
            }
        sqldisclosurecontributionxx.CycleAggregateFull.Data = 
            decAggregateAmount_Contribution_CycleFull;
        if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
            {
            sqldisclosurecontributionxx.CycleNonMonAggregateFull.Data = 
                decAggregateAmount_NonMonContribution_CycleFull;
            sqldisclosurecontributionxx.CycleMonAggregateFull.Data = 
                decAggregateAmount_MonContribution_CycleFull;
            }
        }
      else
        {
        decAggregateAmount_Contribution_PeriodFull = 
          sqldisclosurecontributionxx.PeriodAggregateRunning.Data;
        decAggregateAmount_Contribution_CycleFull = 
          sqldisclosurecontributionxx.CycleAggregateRunning.Data;
        sqldisclosurecontributionxx.PeriodAggregateFull.Data = 
          sqldisclosurecontributionxx.PeriodAggregateRunning.Data;
        sqldisclosurecontributionxx.CycleAggregateFull.Data = 
          sqldisclosurecontributionxx.CycleAggregateRunning.Data;
        if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
            {
            decAggregateAmount_NonMonContribution_PeriodFull = 
              sqldisclosurecontributionxx.PeriodNonMonAggregateRunning.Data;
            decAggregateAmount_MonContribution_PeriodFull = 
              sqldisclosurecontributionxx.PeriodMonAggregateRunning.Data;
            decAggregateAmount_NonMonContribution_CycleFull = 
              sqldisclosurecontributionxx.CycleNonMonAggregateRunning.Data;
            decAggregateAmount_MonContribution_CycleFull = 
              sqldisclosurecontributionxx.CycleMonAggregateRunning.Data;
            sqldisclosurecontributionxx.PeriodNonMonAggregateFull.Data = 
              sqldisclosurecontributionxx.PeriodNonMonAggregateRunning.Data;
            sqldisclosurecontributionxx.PeriodMonAggregateFull.Data = 
              sqldisclosurecontributionxx.PeriodMonAggregateRunning.Data;
            sqldisclosurecontributionxx.CycleNonMonAggregateFull.Data = 
              sqldisclosurecontributionxx.CycleNonMonAggregateRunning.Data;
            sqldisclosurecontributionxx.CycleMonAggregateFull.Data = 
              sqldisclosurecontributionxx.CycleMonAggregateRunning.Data;
            }
        }
    intLastVoterID = sqldisclosurecontributionxx.VoterId.Data;
    }  // CalculateContributionAggregateFull()  *********************************


    /***************************************************************************
     **>  CalculateExpenditureAggregate
     ***************************************************************************/

    public virtual void CalculateExpenditureAggregate ()
    
    {

    if (intLastPayeeID == sqlexpenditure.PayeeId.Data)
        {
        decAggregateAmount_Expenditure_Cycle += sqlexpenditure.Amount.Data;
        if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
            decAggregateAmount_Expenditure_Period += sqlexpenditure.Amount.Data;
        }
      else
        {
        decAggregateAmount_Expenditure_Cycle = sqlexpenditure.Amount.Data;
        decAggregateAmount_Expenditure_Period = 0;
        if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
            decAggregateAmount_Expenditure_Period += sqlexpenditure.Amount.Data;
        }

    sqlexpenditure.Disclosure_CycleAggregate.Data =
        decAggregateAmount_Expenditure_Cycle;
    sqlexpenditure.Disclosure_PeriodAggregate.Data =
        decAggregateAmount_Expenditure_Period;
        
    intLastPayeeID = sqlexpenditure.PayeeId.Data;
    }  // CalculateExpenditureAggregate()  *********************************


    /***************************************************************************
     **>  CalculateExpenditureAggregate_New
     ***************************************************************************/

    public virtual void CalculateExpenditureAggregate_New ()
    
    {
    if (intLastPayeeID == sqlexpenditure.PayeeId.Data)
        {
        decAggregateAmount_Expenditure_Cycle += sqlexpenditure.Amount.Data;
        if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
            decAggregateAmount_Expenditure_Period += sqlexpenditure.Amount.Data;
        }
      else
        {
        decAggregateAmount_Expenditure_Cycle = sqlexpenditure.Amount.Data;
        decAggregateAmount_Expenditure_Period = 0;
        if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
            decAggregateAmount_Expenditure_Period += sqlexpenditure.Amount.Data;
        }

    sqldisclosureexpenditurexx.CycleAggregate.Data = 
        decAggregateAmount_Expenditure_Cycle;
    sqldisclosureexpenditurexx.PeriodAggregate.Data =
        decAggregateAmount_Expenditure_Period;
        
    intLastPayeeID = sqlexpenditure.PayeeId.Data;
    }  // CalculateExpenditureAggregate_New()  **********************************


    /***************************************************************************
     **>  CheckTooLong
     ***************************************************************************/

public String CheckTooLong( String strColumnRef1, String strSection, int intId,
        String strValue, Boolean flgAllowEmpty, int intMaxSize)
    
    {
    if (!flgAllowEmpty && ((strValue == null) || (strValue.Length == 0)))
        AddErrWarnMsg("Missing value for " + strColumnRef1 + " (" +
            strSection + " ID " + intId.ToString() + ")");

    if ((strValue != null) && (strValue.Length > intMaxSize))
        AddErrWarnMsg("Too long a value for " + strColumnRef1 + " (" +
            strSection + " ID " + intId.ToString() + ") value: " + strValue +
            ", length: " + strValue.Length.ToString() + ", Max Length: " +
            intMaxSize.ToString());

    return strValue;
    }  // CheckTooLong()   *************************************************


    /***************************************************************************
     **>  ClearTotals
     ***************************************************************************/

public void ClearTotals ()

    {
    decAggregateAmount_Contribution_Cycle = 0;
    decAggregateAmount_Contribution_Period = 0;
    decAggregateAmount_Contribution_CycleFull = 0;
    decAggregateAmount_Contribution_PeriodFull = 0;

    if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
        {
        decAggregateAmount_MonContribution_Cycle = 0;
        decAggregateAmount_MonContribution_Period = 0;
        decAggregateAmount_MonContribution_CycleFull = 0;
        decAggregateAmount_MonContribution_PeriodFull = 0;
        decAggregateAmount_NonMonContribution_Cycle = 0;
        decAggregateAmount_NonMonContribution_Period = 0;
        decAggregateAmount_NonMonContribution_CycleFull = 0;
        decAggregateAmount_NonMonContribution_PeriodFull = 0;
        }
    decAggregateAmount_Expenditure_Cycle = 0;
    decAggregateAmount_Expenditure_Period = 0;
    decContributionRefunds = 0;
    decPeriodExpenditureRefunds = 0;
    decPeriodExpenditures = 0;
    decCycleExpenditureRefunds = 0;
    decCycleExpenditures = 0;
    decPeriodItemizedContributions = 0;
    decPeriodItemizedExpenditures = 0;
    decPeriodNonItemizedContributions = 0;
    decPeriodNonItemizedExpenditures = 0;
    decPeriodTotal_Contrib_nonmoney_Coordinatedi = 0;
    decPeriodTotalContributions = 0;
    decPeriodTotalExpenditures = 0;
    decPeriodTotalReceipts = 0;
    decCycleTotalContributions = 0;
    decCycleTotalExpenditures = 0;
    decCycleTotalReceipts = 0;
    if (sqldisclosurespec.BreakoutNonMonetaryAggregates.Data)
        {
        decPeriodTotalMonContributions = 0;
        decPeriodTotalNonMonContributions = 0;
        decCycleTotalMonContributions = 0;
        decCycleTotalNonMonContributions = 0;
        }
    }  // ClearTotals()  ************************************************


    /***************************************************************************
     **>  CloseOutputStream
     ***************************************************************************/

public void CloseOutputStream ()
    
    {
    if (sqldisclosurespec.Format.Data == 47355)
        {
        // Complete the XML document
        xmlwritertrl.WriteEndDocument();
        xmlwritertrl.Close();
        }
      else
    if (sqldisclosurespec.Format.Data == 47356)
        {
        }
      else
        throw new ExtCore_Exception((String)null,
            "C:\\Users\\devuser\\source\\repos\\Ext.SybeTro\\SybeTro\\Source\\TrlDesk_Card\\TrlDesk_Card_Disclosure.CS",
            "CloseOutputStream", 894);
    }  // CloseOutputStream() ****************************************************


    /***************************************************************************
     **>  CopyReportTypeDetailsIntoReport
     ***************************************************************************/

protected virtual void CopyReportTypeDetailsIntoReport ()
    { }


    /***************************************************************************
     **>  CreateHTMLReportViewerFile
     ***************************************************************************/

public void CreateHTMLReportViewerFile ()

    {
    String strTempPath1;
    
    String strTempPath2 = XMLFilePath.Replace("\\","\\\\");
    
    strTempPath1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) +
      "\\SybeTro\\StateRpts";
    if (!System.IO.Directory.Exists(strTempPath1))
        System.IO.Directory.CreateDirectory(strTempPath1);

    strTempPath1 += "\\viewReport.htm";

    //  Create viewReport.htm
    System.IO.StreamWriter writer = new System.IO.StreamWriter(strTempPath1); 
    
    writer.WriteLine("<html>");
    writer.WriteLine("<head>");
    writer.WriteLine("<link rel=stylesheet type=text/css href=\"https://www.campaignreports.example/co_disclosure/style.css\">");
    writer.WriteLine("<head>");
    writer.WriteLine("</head>");
    writer.WriteLine("<body onload=\"loadXml()\">");
    writer.WriteLine("<script type=\"text/javascript\">// Load XML");
    writer.WriteLine("function loadXml()");
    writer.WriteLine("{");
    writer.WriteLine("var xml = new ActiveXObject(\"Microsoft.XMLDOM\");");
    writer.WriteLine("xml.async = false;"); 
    writer.WriteLine("xml.load(\"" + strTempPath2 + "\");"); 
    writer.WriteLine(""); 
    writer.WriteLine("// Load XSL");
    writer.WriteLine("var xsl = new ActiveXObject(\"Microsoft.XMLDOM\");"); 
    writer.WriteLine("xsl.async = false;"); 
    writer.WriteLine("xsl.load(\"https://www.campaignreports.example/co_disclosure/co_report_template_v001.xslt\");"); 
    writer.WriteLine(""); 
    writer.WriteLine("// Transform");   
    writer.WriteLine("divOutput.innerHTML = xml.transformNode(xsl);"); 
    writer.WriteLine("");
    writer.WriteLine("}");
    writer.WriteLine("</script>"); 
    writer.WriteLine(""); 
    writer.WriteLine(""); 
    writer.WriteLine("<DIV ID=divOutput></DIV>"); 
    writer.WriteLine(""); 
    writer.WriteLine("</body>"); 
    writer.WriteLine("</html>");
         
    writer.Close();
    
    // end creating viewReport.htm
                   
    ctlWebbrowser.Navigate(strTempPath1);
    }  // CreateHTMLReportViewerFile ()  **********************************
    
    
  /***************************************************************************
   **>  CreateTabPage_Content
   ***************************************************************************/

public void CreateTabPage_Content (ExtDesk_TabPage tabpage)

    {
    // Begin the layout section
    ExtDesk_Layout layout1 = tabpage.OpenLayout();
    layout1.OpenColumn();
    
    ctlContent = layout1.CreateRichTextBox(Width-25, 210, 
        sqldisclosurereport.ReportContent);
    ctlContent.Dock = DockStyle.Fill;
    ctlContent.WordWrap = false;
    ctlContent.SetFixedWidthFont10();
    
    if (!CreateNewFlag)
        ctlContent.SetReadOnly(true);
    
      layout1.CloseColumn();

    tabpage.CloseLayout();
    }  // CreateTabPage_Content()  ***************************************


    /***************************************************************************
     **>  CreateTabPage_ContributionRefunds
     ***************************************************************************/
protected virtual void CreateTabPage_ContributionRefunds(ExtDesk_TabPage tabpage) {
    ctlContributionRefunds = new ExtDesk_DataGridUnit(context);
    // Allow the datagrid to be placed into the tab and returned upwards
    tabpage.PlaceControl((Control)ctlContributionRefunds);
    // Set the layout first (source of errors)
    ctlContributionRefunds.ShowToolStrip = (true);
    ctlContributionRefunds.ShowSummary = (true);
    ctlContributionRefunds.ShowSummary_Total = (true);
    ctlContributionRefunds.ShowIncludeColumn = (true);
    ctlContributionRefunds.ShowSortFilterFormatButtons = (true);
    ctlContributionRefunds.PrepareBase();
    // Set the datasource
    ctlContributionRefunds.SetDataSource(sqldisclosure_ctr_refund);
    ctlContributionRefunds.SetCaptionText("Contribution Refunds");
    // Include column
    ctlContributionRefunds.CreateIncludeColumn();
    // Build the columns
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.DiscContributionRefundId, "Disc Contri- bution Refund ID", 1);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.ContributionRefundId, "Contri- bution Refund ID", 50);
    ctlContributionRefunds.CreateTextBoxColumn_Date(sqldisclosure_ctr_refund.Date, "Date");
    ctlContributionRefunds.CreateLinkColumn(sqldisclosure_ctr_refund.sqlvoter.ContactId, context.global.VoterTitle + " ID", 5);
    ctlContributionRefunds.CreateLinkColumn(sqldisclosure_ctr_refund.sqlvoter.LastName, "Last Name", 80);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.LastName, "Last Name (as filed)", 1);
    ctlContributionRefunds.CreateLinkColumn(sqldisclosure_ctr_refund.sqlvoter.FirstName, "First Name", 80);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.FirstName, "First Name (as filed)", 80);
    ctlContributionRefunds.CreateLinkColumn(sqldisclosure_ctr_refund.sqlvoter.MiddleName, "MI", 19);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.MiddleName, "MI (as filed)", 19);
    // Freeze the grid
    ctlContributionRefunds.Freeze();
    // More columns
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.Street, "Address", 120);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.Street2, "Address Line 2", 1);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.City, "City", 80);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.State, context.globalLabel.General_State.Label, 35);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.ZipCode, context.globalLabel.General_Zip.Label, 70);
    ctlContributionRefunds.CreateCheckBoxColumn(sqldisclosure_ctr_refund.IsOrganization, "Organ- ization", 40);
    ctlContributionRefunds.CreateTextBoxColumn_Format2(sqldisclosure_ctr_refund.Amount, "Amount", 75);
    // Activate summary
    ctlContributionRefunds.ActivateSummary_Total();
    ctlContributionRefunds.CreateTextBoxColumn_Format2(sqldisclosure_ctr_refund.CycleAggregate, "Cycle Aggregate Amount", 75);
    ctlContributionRefunds.CreateTextBoxColumn_Format2(sqldisclosure_ctr_refund.PeriodAggregate, "Period Aggregate Amount", 75);
    ctlContributionRefunds.CreateCheckBoxColumn(sqldisclosure_ctr_refund.Itemized, "Item- ized", 40);
    ctlContributionRefunds.CreateCheckBoxColumn(sqldisclosure_ctr_refund.Submitted, "Sub- mitted", 40);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.ContributorType, "Contributor Type", 60);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.ContributionType, "Contribution Type", 60);
    ctlContributionRefunds.CreateTextBoxColumn(sqldisclosure_ctr_refund.PaymentMethod, "Payment Method", 60);
    // Prepare summary
    ctlContributionRefunds.PrepareSummaryGrid();
    // Common post control events
    ctlContributionRefunds.PrepareHandlers();
}


  } // TrlDesk_Card_Disclosure

} // namespace
