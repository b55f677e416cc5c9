/*Itemized Payee Report*/

using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_PrintDoc_ItemizedPayee : TrlDesk_PrintDocument
{
new public TrlCore_Context context { get { return base.context; } }

public decimal decBalance,
               decInvoiceTotal,
               decPaymentTotal,
               decBalanceTotal,
               decAmount;

public string Payee,
       bodyStyle,
       InvoiceId,
       payeeName,
       CompanyName,
       Company,
       category,
       payeeStreet,
       payeeStreet2,
       payeeCityStZip,
       description,
       account,
       Checknumber,
       election;

public Bitmap ChartBmp;

public bool boolPaid;

public TrlCore_SqlTable_ZipCode sqlZipCode;

// **** Constructor ****
public TrlDesk_PrintDoc_ItemizedPayee(TrlCore_Context context) : base(context)
{
    sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);

    ReportId = 53199;

    ReportPreferenceVersion = 1;

    this.ProcessPreferences();
}

public string FindCityStateZip(string strZip)
{

    int err = 0;

    if (strZip == "")
        return "";

    sqlZipCode.Conditional = true;
    err = sqlZipCode.Read(strZip);
    sqlZipCode.Conditional = false;
    if (err == 0)
        return sqlZipCode.City.Text + ", " + sqlZipCode.State.Text + " " + strZip;
    else
        return "";
}

public static new void Launch(object sender,EventArgs eventargs)
{
    TrlCore_Context context = (TrlCore_Context)sender.GetContext();
    Launch(sender, new TrlDesk_PrintDoc_ItemizedPayee(context));
}

/////////////////////////////////// Run /////////////////////////
public override bool Run()
{
    TrlDesk_Compact_Report_DateStartStop formdate = new TrlDesk_Compact_Report_DateStartStop(context, null);

    TrlDesk_Compact_Payee formcompact = new TrlDesk_Compact_Payee(context, null);
    formcompact.LaunchAsModalDialog();

    try
    {
        if (formcompact.DialogResult == DialogResult.Cancel)
        {
            this.Cancel = true;
            return true;
        }

        decimal decAmount = 0.0M,
                decBalance = 0.0M;
        TrlDesk_Card_Reports_Data data = new TrlDesk_Card_Reports_Data(context, formdate
        );
        data.Rpt_PayeeItemized(formcompact);                        

        TrlDesk_PrintObj_ItemizedPayee objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);  //Create the Header
        objHeader.bodyStyle="header";                                                         

        objHeader.dtBegin = formcompact.DateFrom;                                                    
        objHeader.dtEnd = formcompact.DateTo;

        this.AddPrintObjects(objHeader);

        // Setup Payee Loop
        int lngPayeeId=0;
        for (int i = 0; i < data.Xsqlinvoice.dtable.Rows.Count; )
        {
            data.Xsqlinvoice.GetData(i);

            // Payee heading
            objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);                      
            objHeader.bodyStyle = "body";

            if (data.sqlpayee.CompanyName.Text != "")
                objHeader.payeeName = data.sqlpayee.CompanyName.Text;
            else
                objHeader.payeeName = data.sqlpayee.FirstName.Text + data.sqlpayee.FirstName.Text;                
            
            
            objHeader.payeeStreet = data.sqlpayee.Street.Text;
            objHeader.payeeStreet2 = data.sqlpayee.Street2.Text;                                            

            objHeader.payeeCityStZip = this.FindCityStateZip(data.sqlpayee.ZipCode.Text);

            this.AddPrintObjects(objHeader);

            lngPayeeId = data.Xsqlinvoice.PayeeId.Data;

            // Setup Invoice Loop
            int item2=0;
            for ( ; lngPayeeId == data.Xsqlinvoice.PayeeId.Data; )
            {
                decBalance += data.Xsqlinvoice.FinalAmount.Data;

                objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);
                objHeader.bodyStyle = "body2";

                objHeader.InvoiceId = data.Xsqlinvoice.InvoiceId.Data.ToString();
                objHeader.Date = data.Xsqlinvoice.InvoiceDate.Data;
                objHeader.decAmount = data.Xsqlinvoice.FinalAmount.Data;   // Amount
                objHeader.decBalance = data.Xsqlinvoice.Balance.Data;
                objHeader.description = data.Xsqlinvoice.Memo.Text;
                objHeader.category = data.sqlexpensecategory.ExpenditureCategoryDescription.Text;
                objHeader.election = data.sqlelection.ElectionName.Text;
                objHeader.boolPaid = data.Xsqlinvoice.Paid.Data;

                // Parent object
                this.AddPrintObjects(objHeader);


                objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);
                objHeader.bodyStyle = "body3";

                this.AddPrintObjects(objHeader);


                for (; item2 < data.sqlexpenditure.dtable.Rows.Count; item2++)
                {
                    data.sqlexpenditure.GetData(item2);

                    if (data.Xsqlinvoice.InvoiceId.Data == data.sqlexpenditure.InvoiceId.Data)                       
                    {                    
                        objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);
                        objHeader.bodyStyle = "body4";

                        objHeader.InvoiceId = data.Xsqlinvoice.InvoiceId.Data.ToString();
                        objHeader.Date = data.sqlexpenditure.ExpenditureDate.Data;
                        objHeader.decAmount = data.sqlexpenditure.Amount.Data;
                        objHeader.account = data.sqlaccount.BankName.Text;
                        objHeader.Checknumber = data.sqlexpenditure.CheckNumber.Text;
                        objHeader.description = data.sqlexpenditure.Memo.Text;
                        decAmount += data.sqlexpenditure.Amount.Data;                    
                        
                        this.AddPrintObjects(objHeader);
                    }
                    else
                        {
                            if (data.Xsqlinvoice.InvoiceId.Data < data.sqlexpenditure.InvoiceId.Data)
                            {
                                break;
                            }
                            else
                                if (data.Xsqlinvoice.InvoiceId.Data > data.sqlexpenditure.InvoiceId.Data)
                                {
                                    continue;
                                }
                        }

                }

                // Is this the end of the table?
                i++;

                if (i < data.Xsqlinvoice.dtable.Rows.Count)
                    data.Xsqlinvoice.GetData(i);
                else
                    break;



            }
        }
        
        objHeader = new TrlDesk_PrintObj_ItemizedPayee(context);
        objHeader.bodyStyle = "footer";

        objHeader.decInvoiceTotal = decBalance;
        objHeader.decPaymentTotal = decAmount;
        objHeader.decBalance = decBalance - decAmount;
        
        this.AddPrintObjects(objHeader);
    }
    finally
    {
        formcompact.FreeResources();
    }

    return false;
}

}
}
