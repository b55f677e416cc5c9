/*
 * Asks whether a message goes out now or at a scheduled time. Both radio buttons share one handler
 * that enables the time picker only while scheduling is selected, and Validate refuses to continue
 * unless one option is chosen.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
public class TrlDesk_Compact_SendSms : TrlDesk_Panel_Info {
public ExtDesk_DateTimePicker ctlScheduleDate;
public ExtDesk_Label ctlNote;
public ExtDesk_Label ctlTimeZone;
public ExtDesk_RadioButton ctlSchedule;
public ExtDesk_RadioButton ctlSendNow;
public TrlDesk_Compact_SendSms(TrlCore_Context context,
  System.Windows.Forms.Control controlOwner) : base(context,
  controlOwner) {
    this.WindowId = 51853;
    this.WindowPreferenceVersion = 1;
}
/// <summary>
/// Registered on both radio buttons, so the picker's state follows a change from either one.
/// </summary>
public void OnCheckedChanged(System.Object sender,
  System.EventArgs eventargs) {
   if(this.ctlSchedule.Checked)
    this.ctlScheduleDate.Enabled=true;
   else {
    this.ctlScheduleDate.Enabled=false;
   }
}
protected override void PrepareControls(ExtDesk_Panel panel,
  ExtDesk_Layout layout) {
    DateTime ScheduleDate=DateTime.Now;
    this.Text="Schedule E-mail Campaign";
    layout.OpenColumn(120);
    ExtDesk_GroupBox gbLabelEstimate=layout.OpenGroup("");
    this.ctlNote=layout.CreateLabel("",350,30);
    layout.NewLine();
    layout.CloseGroup();
    ExtDesk_GroupBox gbMessageStatus=layout.OpenGroup("");
      this.ctlSendNow=layout.CreateRadioButton("Send now",300,true);
      this.ctlSchedule=layout.CreateRadioButton("Send at scheduled time",300,true);
      layout.x+=30;
	  bool EnableSchedule=false;
      this.ctlScheduleDate=layout.CreateDateTimePicker_Time(null,150,EnableSchedule);
      this.ctlScheduleDate.ShowCheckBox=false;
      // The default scheduled time is one week after the form opens.
      this.ctlScheduleDate.Value=ScheduleDate.AddDays(7.0);
      layout.x+=10;
      this.ctlTimeZone=layout.CreateLabel(
	    this.context.global.sqlcommitteeMaster.sqltimezone.TimeZoneDisplayName.Text,200,30);
      layout.NewLine();
    layout.CloseGroup();
    layout.CloseColumn();
    layout.SyncWidths(gbLabelEstimate,gbMessageStatus);
    // Disabled initially until scheduled sending is chosen
    this.ctlScheduleDate.Enabled=false;
    this.ctlSendNow.RegisterCheckedChanged(OnCheckedChanged);
    this.ctlSchedule.RegisterCheckedChanged(OnCheckedChanged);
} // PrepareControls
protected override System.Windows.Forms.DialogResult Validate(System.Object sender,
  System.EventArgs evArgs) {
    // Reports the error and returns Abort instead of OK when neither option is selected.
    if(!ctlSendNow.Checked&&!ctlSchedule.Checked) {
        ExtDesk_Util.DisplayError("Please select whether you'd like the message to be sent now or scheduled for later sending.");
        return DialogResult.Abort;
    }
	return DialogResult.OK;
} // Validate
} // TrlDesk_Compact_SendSms
} // TrlDeskNet
