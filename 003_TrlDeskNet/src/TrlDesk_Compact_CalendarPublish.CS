using System;

using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Compact_CalendarPublish : TrlDesk_Panel_Popup {
	ExtDesk_Button ctlButtonCopy;
	ExtDesk_ComboBox ctlPreviousDays, ctlThroughNextDays, ctlUserProfile;
	ExtDesk_RadioButton ctlRadioPrivate, ctlRadioPublic;
	ExtDesk_TextBox ctlLocation;
	public TrlCore_SqlTable_User sqluser; 
	public int VoterId = 0;

/*===========================================================================
 *	TrlDesk_Compact_CalendarPublish -- . )
 *=========================================================================*/
public TrlDesk_Compact_CalendarPublish (TrlCore_Context context, Control controlOwner) : base (context, controlOwner) {
	WindowId = 51575;
	WindowPreferenceVersion = 1;
	} //end of TrlDesk_Compact_CalendarPublish

/*===========================================================================
 *	OnAnyControlChanged -- .
 *=========================================================================*/
public void OnAnyControlChanged (object sender = null, EventArgs evArgs = null) {
	SetPublishURL ();
	} //end of OnAnyControlChanged 

/*===========================================================================
 *	OnClickCopyLocation -- .
 *=========================================================================*/
public void OnClickCopyLocation (object sender = null, EventArgs evArgs = null) {
	SetPublishURL ();
	Clipboard.SetDataObject (ctlLocation.Text);
	MessageBox.Show ("Copied iCalendar information to Clipboard.", "Clipboard", 
		MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
	return;
	} //end of OnClickCopyLocation

/*===========================================================================
 *	PrepareControls -- 
 *=========================================================================*/
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
	this.Text = "Share My Calendar";
	ExtDesk_GroupPanel groupmain = layout.OpenGroupPanel ("Share Calendar", 
		ExtDesk_Icon.calendar24, 515, 195);
	layout.intLabelWidth = 65;
	layout.y += 10;
	layout.CreateLabel ("Create an iCalendar to share with your favorite programs like: " +
		"Outlook, Gmail, Yahoo etc.", 450, true);
	layout.intLabelWidth = 65;
	layout.y += 8;
	ctlUserProfile = layout.CreateComboBox ("User:", 350, 300, true);
	PrepareControls_User ();
	layout.y += 5;
	layout.CreateLabel ("Privacy:");
	layout.CreateLabel ("I would like to share my", 123, false);
	layout.y -= 2;
	ctlRadioPublic = layout.CreateRadioButton ("Public", 55, false);
	ctlRadioPublic.Checked = true;
	ctlRadioPrivate = layout.CreateRadioButton ("Private", 55, false);
	layout.y += 2;
	layout.CreateLabel ("calendar.", 55, true);
	layout.y += 5;
	layout.CreateLabel ("Time Span:");
	layout.intLabelWidth = 55;
	ctlPreviousDays = layout.CreateComboBox ("Previous", 85, 200, false);
	ctlPreviousDays.Add ("1 Day", 1);
	ctlPreviousDays.Add ("3 Days", 3);
	ctlPreviousDays.Add ("1 Week", 7);
	ctlPreviousDays.Add ("30 Days", 30);
	ctlPreviousDays.Add ("60 Days", 60);
	ctlPreviousDays.Add ("90 Days", 90);
	ctlPreviousDays.SetIndex_Id (30);
	layout.intLabelWidth = 75;
	layout.x += 5;
	ctlThroughNextDays = layout.CreateComboBox ("through next", 85, 200, true);
	ctlThroughNextDays.Add ("1 Day", 1);
	ctlThroughNextDays.Add ("3 Days", 3);
	ctlThroughNextDays.Add ("1 Week", 7);
	ctlThroughNextDays.Add ("30 Days", 30);
	ctlThroughNextDays.Add ("60 Days", 60);
	ctlThroughNextDays.Add ("90 Days", 90);
	ctlThroughNextDays.Add ("365 Days", 365);
	ctlThroughNextDays.SetIndex_Id (60);
	layout.y += 5;
	layout.CreateLabel ("Copy the location below and place it within your application " +
		"calendar settings.", 450, true);
	layout.intLabelWidth = 65;
	layout.y += 5;
	ctlLocation = layout.CreateTextBox ("Location:", 320, 1000, false);
	ctlLocation.ReadOnly = true;
	layout.x += 5;
	this.ctlButtonCopy = layout.CreateButton (null, 24, this.OnClickCopyLocation);
	ctlButtonCopy.Image = ExtDesk_Icon.paste_clipboard16;
	ctlButtonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
	ctlButtonCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	layout.CloseGroupPanel ();
	groupmain.HeaderOnly = (bool) true;
	groupmain.AnchorAllButTop ();
	ctlRadioPublic.RegisterCheckedChanged (this.OnAnyControlChanged);
	ctlUserProfile.RegisterSelectedIndexChanged (this.OnAnyControlChanged);
	ctlPreviousDays.RegisterSelectedIndexChanged (this.OnAnyControlChanged);
	ctlThroughNextDays.RegisterSelectedIndexChanged (this.OnAnyControlChanged);
	SetPublishURL ();
	} //end of PrepareControls

/*===========================================================================
 *	PrepareControls_User -- . )
 *=========================================================================*/
public void PrepareControls_User () { 
	TrlCore_SqlTable_Voter sqlvoter = sqluser.sqlvoter;
	ctlUserProfile.Add ("<All Calendars>", 0);
	for (int kount = 0; kount < sqluser.dtable.Rows.Count; ++kount) {
		sqluser.GetData (kount);
		if (context.global.AllowRead_Calendar == false)
			continue;
		ctlUserProfile.Add (sqlvoter.GetFirstLast (), sqlvoter.ContactId.Data);
		}  //end of for loop
	if (VoterId != 0)
		ctlUserProfile.SetIndex_Id (VoterId);
	} //end of PrepareControls_User

/*===========================================================================
 *	SetPublishURL -- .
 *=========================================================================*/
public void SetPublishURL () {
	string baseURL, sha256, sid;
	int intStart = 0, intEnd = 0, intUserProfile = 0;
	//------------------------------------------------------------------
	// Derive base URL.
	//------------------------------------------------------------------
	baseURL = "https://www.calendar-share.example/" + context.global.sqldatabasePrimary.DatabaseNameProperty.Trim () + 
		"/icalendar/calendar.ics?";
	//------------------------------------------------------------------
	// Derive sid (session ID).
	//------------------------------------------------------------------
	intStart = ctlPreviousDays.GetId (); 
	intEnd = ctlThroughNextDays.GetId ();
	intUserProfile = ctlUserProfile.GetId ();
	string strBase = intUserProfile.ToString () + "-" + intStart.ToString () + "-" + intEnd.ToString () + 
		"-" + context.global.sqldatabasePrimary.DatabaseNameProperty + "-" + ctlRadioPublic.Checked.ToString ();
	ExtCore_Console.WriteLine (context, "ical start=" + intStart.ToString () + " end=" + intEnd.ToString ());
	sha256 = ExtCore_Util.GetHexStringFromByteArray (context, ExtCore_Util.GetEncrypted (context, strBase, 16));
	ctlLocation.Text = baseURL + "sid=" + sha256;
	ExtCore_Console.WriteLine (context, "ical sid generated");
	return;
	} //end of SetPublishURL

public override void VerifyParameters () {
	} //end of VerifyParameters

} //end of class TrlDesk_Compact_CalendarPublish
} //end of namespace TrlDeskNet
