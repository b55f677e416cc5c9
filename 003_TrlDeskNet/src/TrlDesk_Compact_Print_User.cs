/*
 * Collects the options for a compact voter list built from user fields and, when processed,
 * fetches the voter data that list needs. PrepareControls builds a suppress-blank checkbox with a
 * preview image and ten include checkboxes labelled from the context's voter user-field labels.
 * Toggling the suppress box swaps the preview bitmap. The caller must assign sqlvoter before
 * VerifyParameters runs; ActionProcess then asks for the name, home address, contact and identity
 * columns and stores the combined voters in ArrayListVoters.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Compact_Print_User : TrlDesk_Panel_Process {
  /// <summary>
  /// Filled only by ActionProcess from sqlvoter.Combine; it stays null until a run finishes without
  /// cancelling.
  /// </summary>
  public ExtCore_ArrayList ArrayListVoters;

  public ExtDesk_CheckBox ctlSuppress;
  public ExtDesk_CheckBox ctlUser001;
  public ExtDesk_CheckBox ctlUser002;
  public ExtDesk_CheckBox ctlUser003;
  public ExtDesk_CheckBox ctlUser004;
  public ExtDesk_CheckBox ctlUser005;
  public ExtDesk_CheckBox ctlUser006;
  public ExtDesk_CheckBox ctlUser007;
  public ExtDesk_CheckBox ctlUser008;
  public ExtDesk_CheckBox ctlUser009;
  public ExtDesk_CheckBox ctlUser010;
  ExtDesk_GroupPanel GroupPanel;
  ExtDesk_PictureBox ctlLabelImage;
  public ExtDesk_RadioButton ctlFamilyName;
  public ExtDesk_RadioButton ctlFirstAndLastName;
  /// <summary>
  /// Both preview bitmaps are loaded once in the constructor, and OnClickChangeImage switches
  /// between them by reference.
  /// </summary>
  Bitmap BmpNotSuppressed;
  Bitmap BmpSuppressed;

  /// <summary>
  /// Never created in this class, so the caller must assign it; VerifyParameters aborts when it is
  /// missing.
  /// </summary>
  public TrlCore_SqlTable_Voter sqlvoter;

  public TrlDesk_Compact_Print_User
    (TrlCore_Context       context,
     System.Windows.Forms.Control controlOwner
     ) : base (context, controlOwner) {
    // Distinct from the sibling print panels, which use 51804 and 51805.
    WindowId =               51803;
    WindowPreferenceVersion =    1;
    BmpSuppressed =    TrlDesk_Resource.GetImage (context, "list_user_suppressed.bmp");
    BmpNotSuppressed = TrlDesk_Resource.GetImage (context, "list_user_notsuppressed.bmp");
  }

  public override System.Windows.Forms.DialogResult
    ActionProcess
      (object sender,
       EventArgs evArgs) {

    // The open and close calls bracket every EnsureSelected call, and the cancel flag is read only
    // after the close.
    sqlvoter.EnsureDataPresentOpen ();

    sqlvoter.EnsureSelected (sqlvoter.Title);
    sqlvoter.EnsureSelected (sqlvoter.FirstName);
    sqlvoter.EnsureSelected (sqlvoter.MiddleName);
    sqlvoter.EnsureSelected (sqlvoter.LastName);
    sqlvoter.EnsureSelected (sqlvoter.Suffix);

    // Home address columns are reached through the voter table's nested home address table.
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street);
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street2);
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.Street3);
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.City);
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.State);
    sqlvoter.EnsureSelected (sqlvoter.sqladdressHome.ZipCode);

    sqlvoter.EnsureSelected (sqlvoter.EmailAddress);
    sqlvoter.EnsureSelected (sqlvoter.PhoneHome);
    sqlvoter.EnsureSelected (sqlvoter.PhoneAlt);
    sqlvoter.EnsureSelected (sqlvoter.PhoneCell);
    sqlvoter.EnsureSelected (sqlvoter.PhoneBus);
    sqlvoter.EnsureSelected (sqlvoter.Sex);
    sqlvoter.EnsureSelected (sqlvoter.HouseholdId);
    sqlvoter.EnsureSelected (sqlvoter.BirthDate);
    sqlvoter.EnsureSelected (sqlvoter.ContactId);

    sqlvoter.EnsureDataPresentClose ();
    // A cancel returns early without touching ArrayListVoters, so a list from an earlier run stays
    // in place.
    if (sqlvoter.EnsureDataPresentCancelled)
      return DialogResult.Cancel;

    ArrayListVoters = 
      sqlvoter.Combine (formContainer);

    return DialogResult.OK;
  }

    public bool
  Compare
    (string str1,
     string str2) {
    // Ignores surrounding spaces and letter case: " smith" and "SMITH " both become "SMITH", so
    // the result is true. A null argument throws at the Trim call.
    str1 = str1.Trim ();
    str2 = str2.Trim ();
    str1 = str1.ToUpper ();
    str2 = str2.ToUpper ();
    if (str1 == str2) return true;
    return false;
  }

  public void
    OnClickChangeImage
      (object sender, EventArgs evArgs) {
    // Keeps the preview in step with the suppress option; PrepareControls registers this handler
    // for the checkbox's checked-changed event.
    if (ctlSuppress.Checked)
         ctlLabelImage.Image = BmpSuppressed;
    else ctlLabelImage.Image = BmpNotSuppressed;
  }

  public void
    OnClickCombine
      (object sender,
       EventArgs evArgs) {
  }

  public void
    OnClickHelp
      (object sender,
       EventArgs evArgs) {
    Process locproc = new Process ();
    string strTemp;
    locproc.EnableRaisingEvents = false;

    // Builds the help viewer path from the system folder. For C:\Windows\System32 the path
    // C:\Windows\System32\hh.exe loses "\System" to give C:\Windows32\hh.exe, then loses "32" to
    // give C:\Windows\hh.exe; the lowercase replace covers a folder spelled in lowercase.
    strTemp = Environment.GetFolderPath (Environment.SpecialFolder.System) + "\\hh.exe";
    strTemp = strTemp.Replace ("\\system"  , "");
    strTemp = strTemp.Replace ("\\System"  , "");
    strTemp = strTemp.Replace ("32", "");
    locproc.StartInfo.FileName       = strTemp;
    // Names a compiled help file in the application startup folder, with the topic path after the
    // :: separator.
    locproc.StartInfo.Arguments      = context.@global.Application.StartupPath + "\\alrolor.chm::/My%20Webs/disclosure.card.htm";
    locproc.StartInfo.CreateNoWindow = true;
    locproc.Start ();
  }

  protected override void
    PrepareControls
      (ExtDesk_Panel panel,
       ExtDesk_Layout layout) {

    Text =
     "User Fields";

    GroupPanel =
    layout.OpenGroupPanel (
      "Display Format",
      ExtDesk_Icon.mail_item24,
      425,
      425);

    layout.y += 5;

    // Starts checked, which matches the suppressed bitmap put in the preview below, so the image
    // agrees with the box before any click.
    ctlSuppress = layout.CreateCheckBox (
     "Suppress Blank Fields",
      260,
      true);
    ctlSuppress.Checked = true;
    ctlSuppress.RegisterCheckedChanged (OnClickChangeImage);

    layout.y += 10;

    ExtDesk_GroupBox LabelPictureBox =
      layout.OpenGroup (                  "List Preview"); { 
      layout.x += 5;
      layout.y += 5;

      ctlLabelImage      = layout.CreatePictureBox (200, 150);
      ctlLabelImage.ImageExt =     BmpSuppressed;

      layout.CloseGroup ();
    }

    ExtDesk_GroupBox IncludeBox =
      layout.OpenGroup (                  "Include Items on List"); {
      // Each of the ten include boxes takes its caption from the matching voter user-field label
      // and starts checked, so all user fields are included by default.
      ctlUser001 = layout.CreateCheckBox (context.globalLabel.Voter_UserField01.Label, 165, false);
      ctlUser001.Checked = true;

      ctlUser002 = layout.CreateCheckBox (context.globalLabel.Voter_UserField02.Label, 165,  true);
      ctlUser002.Checked = true;

      ctlUser003 = layout.CreateCheckBox (context.globalLabel.Voter_UserField03.Label, 165, false);
      ctlUser003.Checked = true;

      ctlUser004 = layout.CreateCheckBox (context.globalLabel.Voter_UserField04.Label, 165, true);
      ctlUser004.Checked = true;

      ctlUser005 = layout.CreateCheckBox (context.globalLabel.Voter_UserField05.Label, 165, false);
      ctlUser005.Checked = true;

      ctlUser006 = layout.CreateCheckBox (context.globalLabel.Voter_UserField06.Label, 165, true);
      ctlUser006.Checked = true;

      ctlUser007 = layout.CreateCheckBox (context.globalLabel.Voter_UserField07.Label, 165, false);
      ctlUser007.Checked = true;

      ctlUser008 = layout.CreateCheckBox (context.globalLabel.Voter_UserField08.Label, 165, true);
      ctlUser008.Checked = true;

      ctlUser009 = layout.CreateCheckBox (context.globalLabel.Voter_UserField09.Label, 165, false);
      ctlUser009.Checked = true;

      ctlUser010 = layout.CreateCheckBox (context.globalLabel.Voter_UserField10.Label, 165,  true);
      ctlUser010.Checked = true;

      layout.CloseGroup ();
    }

    layout.CloseGroupPanel ();

    // Set only after the group panel is closed, so the setting applies to the finished panel.
    GroupPanel.
      HeaderOnly = 
      true;

    GroupPanel.
      AnchorAllButTop ();

  } /* PrepareControls */

  public void
    PrepareData () {
  } /* PrepareData */

  public override void
    VerifyParameters
      () {
    // sqlvoter is the only required parameter, and ActionProcess uses it at once, so a missing
    // table is reported here through the abend routine.
    if (sqlvoter == null)
      ExtCore_Util.Abend_ParameterMissing
        (context,
         ExtCore_Debug.GetSourceLoc ("VerifyParameters"),
         "sqlvoter");
  }

} /* TrlDesk_Compact_Print_User */
}
