/*
 * Sends one text message to the cell phone of sqlvoter, which must be set before PrepareControls
 * reads its name and number. ActionProcess checks for message text and a customer id, then makes
 * sure text credits are available, offering a purchase dialog when none are. It inserts the
 * message row and increments the credit's used quantity in one audited transaction. It then asks a
 * SOAP web service to send the stored message by its id.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
public class TrlDesk_Compact_SendSmsSingle : TrlDesk_Panel_Process {
public ExtDesk_TextBox ctlName;
public ExtDesk_TextBox ctlPhoneNumberTo;
public ExtDesk_TextBox ctlText;
public TrlCore_SqlTable_Voter sqlvoter;
public TrlDesk_Compact_SendSmsSingle(TrlCore_Context context,
  System.Windows.Forms.Control controlOwner) : base(context,
  controlOwner) {
    this.WindowId = 51854;
    this.WindowPreferenceVersion = 1;
}
public override System.Windows.Forms.DialogResult ActionProcess(System.Object sender,
  System.EventArgs eventargs) {
    bool isErrorReturn;
    DialogResult drc;
	ExtCore_SqlConn SqlCon=null;
    if(this.ctlText.Text=="") {
        ExtDesk_Util.DisplayError("Please enter message to send.");
        return DialogResult.Abort;
    }
    string customerId = this.context.global.sqlcommitteeMaster.InternalCustomerId.Text.Trim();
    if(customerId=="") {
        ExtDesk_Util.DisplayError(this,"Before sending your text messge, you must call Trail Blazer support to activate your Customer Id.");
        return DialogResult.Abort;
    }
    int CommitteeId=this.context.global.sqlcommitteeLogon.CommitteeId.Data;
    TrlCore_SqlTable_SmsCredit sqlsmscredit;
    // Credits are reloaded on each pass, so after a purchase dialog returns OK the check is
    // repeated. Cancelling the purchase aborts the send, and the loop exits only once at least one
    // credit row exists.
    for(;;) {
        sqlsmscredit=new TrlCore_SqlTable_SmsCredit(this.context);
        sqlsmscredit.SelectColumn(sqlsmscredit.SmsCreditId);
        sqlsmscredit.LoadRowsWithAvailableCredits(null,CommitteeId);
        if(sqlsmscredit.dtable.Rows.Count==0) {
            ExtDesk_Util.DisplayError(this,"Currently there are no text credits available for use -- you'll need to purchase a block of text credits before proceeding.");
            TrlDesk_Compact_CommitteeSMSPurchase dwindow=new TrlDesk_Compact_CommitteeSMSPurchase(this.context,this.globalDesk.formMain);
            dwindow.sqlcommittee=this.context.global.sqlcommitteeLogon;
            drc=dwindow.LaunchAsModalDialog();
            if(drc!=DialogResult.OK)
                return DialogResult.Abort;
        } else {
            break;
        }
    }
    // The credit id recorded on the message and incremented below comes from the data this call
    // makes current.
    sqlsmscredit.GetData();
    // The cell number is reformatted by ExtCore_Phone before it is stored as the target number.
    string twilioTelephoneNumber = ExtCore_Phone.GetTwilioFormat(this.context,sqlvoter.PhoneCell.Text);
    TrlCore_SqlTable_SmsMessage sqlsmsmessage=new TrlCore_SqlTable_SmsMessage(this.context);
    sqlsmsmessage.SelectAll();
    // The message insert and the credit increment share this transaction. It is committed with an
    // audit entry keyed by the new message id.
    sqlsmsmessage.BeginAuditTran(ref SqlCon);
    sqlsmsmessage.CommitteeId.Data=CommitteeId;
    sqlsmsmessage.CreateVoterId.Data=this.context.global.LogonUserIdFromVoterTable;
    sqlsmsmessage.DateCreated.Data=DateTime.Now;
    sqlsmsmessage.MessageText.Text=this.ctlText.Text;
    sqlsmsmessage.TargetPhoneNumber.Text=twilioTelephoneNumber;
    sqlsmsmessage.SmsCreditId_obsolete.Data=sqlsmscredit.SmsCreditId.Data;
    sqlsmsmessage.VoterId.Data=this.sqlvoter.ContactId.Data;
    sqlsmsmessage.SqlInsert(SqlCon);
    sqlsmscredit.SqlIncrementColumn(SqlCon,sqlsmscredit.SmsCreditId.Data,
      sqlsmscredit.QuantityUsed);
    sqlsmsmessage.CommitAuditTran(ref SqlCon,sqlsmsmessage.TableId,sqlsmsmessage.SmsMessageId.Data,"Create SMS message");

    // The service address is built from the primary database's name.
    string serverUrl="https://www.alrolor.info/"+this.context.global.sqldatabasePrimary.DatabaseNameProperty.Trim()+"/soap/sendsms.asmx";
    ExtDesk_WebSoapClient_SendSms soapClient=new ExtDesk_WebSoapClient_SendSms(this.context,serverUrl);

    // A true return means the send failed; the call is made only after the message row has been
    // committed.
    isErrorReturn=soapClient.WebMethod_SendSmsSingle(customerId,sqlsmsmessage.SmsMessageId.Data);
    if(isErrorReturn) {
        ExtDesk_Util.DisplayError(this,"There was a problem sending your message, please contact Trail Blazer.");
        return DialogResult.Abort;
    }
    string strDisplayMessage="Text message sent";
    ExtCore_Util.DisplayResult(this.context,this,strDisplayMessage);
    return DialogResult.OK;
}
protected override void PrepareControls(ExtDesk_Panel panel,
  ExtDesk_Layout layout) {
    this.Text="Send Text Message";
    layout.OpenSection();
    layout.OpenColumn();
    this.ctlName=layout.CreateInfoBox("Name",200,255);
    this.ctlPhoneNumberTo=layout.CreateInfoBox("Phone number",120,255);
    layout.OpenGroup("Message");
      this.ctlText=new ExtDesk_TextBox(this.context);
      this.ctlText.Width=300;
      this.ctlText.Multiline=true;
      this.ctlText.WordWrap=true;
      this.ctlText.Height=100;
      layout.PlaceControl(this.ctlText);
    layout.CloseGroup();
    layout.CloseColumn();
    layout.CloseSection();
    this.ctlName.Text=this.sqlvoter.GetFullName();
    this.ctlPhoneNumberTo.Text=this.sqlvoter.PhoneCell.Text;
    this.IncludeProgressBar=true;
    this.IncludePhaseProgressBar=false;
    this.ProgressBarWidth=360;
}
} // TrlDesk_Compact_SendSmsSingle
} // TrlDeskNet
