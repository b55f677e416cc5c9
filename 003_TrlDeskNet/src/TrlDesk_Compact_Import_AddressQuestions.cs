/*
 * Builds step 3 of an address import, where the user sets the role flags (Home, Work, Main, Other,
 * Mailing, Registration, Default Display, Former) for one address or two. FlgSecondAddress and
 * sqlvoterimport must be set before PrepareControls runs, because both decide which tab pages and
 * combo boxes are built. PrepareControls creates a page for the first address and, only for a
 * second address, another page. It then sets fixed default flags, or derives them from the
 * imported address-type text through Prepare_SetByType. Validate asks the user to confirm when no
 * Default Display or Mailing flag is set.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_Import_AddressQuestions : TrlDesk_Panel_Info
  {
    /// <summary>
    /// Chooses between one address and two; when false, the second page and every ctlFlagNA2_
    /// control are never created and stay null.
    /// </summary>
    public bool FlgSecondAddress;
    public ExtDesk_CheckBox ctlFlag_DefaultDisplay, ctlFlag_Former, ctlFlag_Home, ctlFlag_Mailing,
                 ctlFlag_MainHome, ctlFlag_MainWork, ctlFlag_OtherHome, ctlFlag_OtherWork, ctlFlag_Registration,
                 ctlFlag_Work,

                 ctlFlagNA2_DefaultDisplay, ctlFlagNA2_Former, ctlFlagNA2_Home, ctlFlagNA2_Mailing,
                 ctlFlagNA2_MainHome, ctlFlagNA2_MainWork, ctlFlagNA2_OtherHome, ctlFlagNA2_OtherWork,
                 ctlFlagNA2_Registration, ctlFlagNA2_Work;
    public ExtDesk_ComboBox ctlFlag_AddressType, ctlFlagNA2_AddressType;

    public ExtDesk_DecimalBox ctlSkip;

    ExtDesk_RichTextBox ctlMessage;
    ExtDesk_TabPanel TabPanel;
    /// <summary>
    /// Holds whichever tab page is currently being filled; PrepareControls points it at the second
    /// page before Prepare_Addr2 runs.
    /// </summary>
    ExtDesk_TabPanelPage TabPanelPage_Addr1;

    public TrlCore_SqlTable_Voter_Import sqlvoterimport;
    public TrlDesk_Compact_Import_AddressQuestions(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
      WindowId = 51702;
      WindowPreferenceVersion = 1;
    }
    public void OnCheckedChanged_DefaultDisplay(Object sender, EventArgs eventargs)
    {
      // Unchecking Default Display is reverted at once; SkipEventProcessing is raised only around
      // the re-check and then cleared. Checking it does nothing here.
      if (ctlFlag_DefaultDisplay.Checked == false)
      {
        ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = true;
        ctlFlag_DefaultDisplay.Checked = true;
        ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = false;
        string strMessage = "The Default Display flag must be set on for exactly one of the addresses at all times.  If you ";
        strMessage += "want to set the flag on for another address, check the Default Display checkbox on that address.  ";
        strMessage += "The flag for this address will then automatically be turned off.";
        ExtCore_Util.DisplayInformation(context, this, strMessage);
      }
    }
    public void OnCheckedChanged_Home(Object sender, EventArgs eventargs)
    {
      // Only unchecking Home matters here: it also clears the Main and Other sub-flags of the
      // first address.
      if (ctlFlag_Home.Checked == true)
      {
        return;
      }
      if (ctlFlag_MainHome.Checked == true) ctlFlag_MainHome.Checked = false;
      if (ctlFlag_OtherHome.Checked == true) ctlFlag_OtherHome.Checked = false;
    }
    public void OnCheckedChanged_Mailing(Object sender, EventArgs eventargs)
    {
      // Same rule as Default Display: Mailing cannot be unchecked from this box, and the user is
      // told why.
      if (ctlFlag_Mailing.Checked == false)
      {
        ctlFlag_Mailing.Extension.SkipEventProcessing = true;
        ctlFlag_Mailing.Checked = true;
        ctlFlag_Mailing.Extension.SkipEventProcessing = false;
        string strMessage = "The Mailing flag must be set on for exactly one of the addresses at all times.  If you ";
        strMessage += "want to set the flag on for another address, check the Mailing checkbox on that address.  ";
        strMessage += "The flag for this address will then automatically be turned off.";
        ExtCore_Util.DisplayInformation(context, this, strMessage);
      }
    }
    public void OnCheckedChanged_MainHome(Object sender, EventArgs eventargs)
    {
    }
    public void OnCheckedChanged_MainWork(Object sender, EventArgs eventargs)
    {
    }
    public void OnCheckedChanged_OtherHome(Object sender, EventArgs eventargs)
    {
    }
    public void OnCheckedChanged_OtherWork(Object sender, EventArgs eventargs)
    {
    }
    public void OnCheckedChanged_Registration(Object sender, EventArgs eventargs)
    {
    }
    public void OnCheckedChanged_Work(Object sender, EventArgs eventargs)
    {
    }
    public void Prepare_Addr1()
    {
      ExtDesk_Layout layout = TabPanelPage_Addr1.OpenLayoutForm_Public();
      layout.OpenSection();
      layout.OpenColumn(90);
      ctlFlag_Home = layout.CreateCheckBox("Home", 90);

      // The x and y offsets indent Main and Other under Home and pull them closer to it.
      layout.x += 20;
      layout.y -= 5;
      ctlFlag_MainHome = layout.CreateCheckBox("Main", 70);
      layout.y -= 5;
      layout.x += 20;
      ctlFlag_OtherHome = layout.CreateCheckBox("Other", 70);
      layout.CloseColumn();

      layout.OpenColumn(90);
      ctlFlag_Work = layout.CreateCheckBox("Work", 90);

      layout.x += 20;
      layout.y -= 5;
      ctlFlag_MainWork = layout.CreateCheckBox("Main", 70);

      layout.x += 20;
      layout.y -= 5;
      ctlFlag_OtherWork = layout.CreateCheckBox("Other", 70);
      layout.CloseColumn();

      layout.OpenColumn(90);
      ctlFlag_DefaultDisplay = layout.CreateCheckBox("Default Display", 100);
      layout.y -= 5;
      ctlFlag_Mailing = layout.CreateCheckBox("Mailing", 100);
      layout.y -= 5;
      ctlFlag_Registration = layout.CreateCheckBox("Registration", 100);
      layout.CloseColumn();

      layout.CloseSection();
      layout.OpenSection();
      layout.OpenColumn();

      ctlFlag_Former = layout.CreateCheckBox("Former", 450);
      ctlFlag_Former.Enabled = true;
      ctlFlag_Former.Visible = true;

      // The address-type combo appears only when the import has no address-type text. Items are
      // added out of id order, and SetIndex_Id(1) selects Residential by its id, not by its
      // position.
      if (sqlvoterimport.NA_AddressTypeString == null)
      {
        ctlFlag_AddressType = layout.CreateComboBox("Address Type", 100, 100);
        ctlFlag_AddressType.Add("Commercial", 2);
        ctlFlag_AddressType.Add("choose by last name present", 4);
        ctlFlag_AddressType.Add("Other", 3);
        ctlFlag_AddressType.Add("Residential", 1);
        ctlFlag_AddressType.SetIndex_Id(1);
        ctlFlag_AddressType.AutoSizeDropDownWidth();
      }

      layout.CloseColumn();
      layout.CloseSection();
      TabPanelPage_Addr1.CloseLayoutForm_Public();
    }
    public void Prepare_Addr2()
    {
      // Lays out the first page's controls again under the NA2 fields. It draws on
      // TabPanelPage_Addr1, which PrepareControls has already pointed at the second page.
      ExtDesk_Layout layout = TabPanelPage_Addr1.OpenLayoutForm_Public();
      layout.OpenSection();
      layout.OpenColumn(90);
      ctlFlagNA2_Home = layout.CreateCheckBox("Home", 90);

      layout.x += 20;
      layout.y -= 5;
      ctlFlagNA2_MainHome = layout.CreateCheckBox("Main", 70);
      layout.y -= 5;
      layout.x += 20;
      ctlFlagNA2_OtherHome = layout.CreateCheckBox("Other", 70);
      layout.CloseColumn();

      layout.OpenColumn(90);
      ctlFlagNA2_Work = layout.CreateCheckBox("Work", 90);

      layout.x += 20;
      layout.y -= 5;
      ctlFlagNA2_MainWork = layout.CreateCheckBox("Main", 70);

      layout.x += 20;
      layout.y -= 5;
      ctlFlagNA2_OtherWork = layout.CreateCheckBox("Other", 70);
      layout.CloseColumn();

      layout.OpenColumn(90);
      ctlFlagNA2_DefaultDisplay = layout.CreateCheckBox("Default Display", 100);
      layout.y -= 5;
      ctlFlagNA2_Mailing = layout.CreateCheckBox("Mailing", 100);
      layout.y -= 5;
      ctlFlagNA2_Registration = layout.CreateCheckBox("Registration", 100);
      layout.CloseColumn();

      layout.CloseSection();
      layout.OpenSection();
      layout.OpenColumn();

      ctlFlagNA2_Former = layout.CreateCheckBox("Former", 450);
      ctlFlagNA2_Former.Enabled = true;
      ctlFlagNA2_Former.Visible = true;

      if (sqlvoterimport.NA2_AddressTypeString == null)
      {
        ctlFlagNA2_AddressType = layout.CreateComboBox("Address Type", 100, 100);
        ctlFlagNA2_AddressType.Add("Commercial", 2);
        ctlFlagNA2_AddressType.Add("Choose by last name present", 4);
        ctlFlagNA2_AddressType.Add("Other", 3);
        ctlFlagNA2_AddressType.Add("Residential", 1);
        ctlFlagNA2_AddressType.SetIndex_Id(1);
        ctlFlagNA2_AddressType.AutoSizeDropDownWidth();
      }

      layout.CloseColumn();
      layout.CloseSection();
      TabPanelPage_Addr1.CloseLayoutForm_Public();
    }
    /// <summary>
    /// Maps the imported type text to 1 (home-like), 2 (work) or 3 (mail box), then checks flags.
    /// Only type 1 is tested when flags are set, so types 2 and 3 both get the work flags.
    /// </summary>
    public void Prepare_SetByType()
    {
      int intAddressType = 0; // default
      int intAddressType2 = 0; // default
      // The text is trimmed and lower-cased before matching, so " Business " becomes "business"
      // and maps to 2; any unmatched text, including an empty one, maps to 1.
      sqlvoterimport.NA_AddressTypeString.Text = sqlvoterimport.NA_AddressTypeString.Text.Trim();
      sqlvoterimport.NA_AddressTypeString.Text = sqlvoterimport.NA_AddressTypeString.Text.ToLower();

      if (sqlvoterimport.NA_AddressTypeString != null)
      {
        switch (sqlvoterimport.NA_AddressTypeString.Text)
        {
          case "mail box":
          case "3":
            intAddressType = 3;
            break;
          case "work":
          case "business":
          case "2":
            intAddressType = 2;
            break;
          default:
            intAddressType = 1;
            break;
        }
      }
      else
      {
        // With no type text, a non-empty last name gives 1 (home) and an empty last name gives 2
        // (work).
        if (sqlvoterimport.LastName.Text != "")
          intAddressType = 1;
        else
          intAddressType = 2;
      }

      // With a second address, the NA2 text is mapped the same way, and intAddressType2 stays 0
      // when that text is null. Without a second address, type2 comes from the last name, which
      // only affects the Mailing step at the end.
      if (FlgSecondAddress)
      {
        if (sqlvoterimport.NA2_AddressTypeString != null)
        {
          sqlvoterimport.NA2_AddressTypeString.Text = sqlvoterimport.NA2_AddressTypeString.Text.Trim();
          sqlvoterimport.NA2_AddressTypeString.Text = sqlvoterimport.NA2_AddressTypeString.Text.ToLower();
          switch (sqlvoterimport.NA2_AddressTypeString.Text)
          {
            case "mail box":
            case "3":
              intAddressType2 = 3;
              break;
            case "work":
            case "business":
            case "2":
              intAddressType2 = 2;
              break;
            default:
              intAddressType2 = 1;
              break;
          }
        }
      }
      else
      {
        if (sqlvoterimport.LastName.Text != "")
          intAddressType2 = 1;
        else
          intAddressType2 = 2;
      }

      // A home first address gets Home, Main, Mailing, Registration and Default Display. A second
      // address of type 2 also gets Work and Main Work on page two.
      if (intAddressType == 1)
      {
        ctlFlag_Home.Checked = true;
        ctlFlag_MainHome.Checked = true;
        ctlFlag_Mailing.Checked = true;
        ctlFlag_Registration.Checked = true;
        ctlFlag_DefaultDisplay.Checked = true;
        if (FlgSecondAddress)
        {
          if (intAddressType2 == 2)
          {
            ctlFlagNA2_Work.Checked = true;
            ctlFlagNA2_MainWork.Checked = true;
          }
          else
            ctlFlag_Mailing.Checked = true;
        }
      }
      else
      {
        // A work or mail-box first address gets Work, Main Work and Default Display, but no
        // Mailing or Registration at this point.
        ctlFlag_Work.Checked = true;
        ctlFlag_MainWork.Checked = true;
        ctlFlag_DefaultDisplay.Checked = true;
        if (FlgSecondAddress)
        {
          if (intAddressType2 == 1)
          {
            ctlFlagNA2_Home.Checked = true;
            ctlFlagNA2_MainHome.Checked = true;
          }
        }
      }
      // Mailing goes to the first address when it is not home-like but type2 is 1, otherwise to
      // the second address. For example, "business" then "home" gives Work, Main Work and Mailing
      // on the first address and Home, Main on the second. "home" then "work" leaves Mailing
      // checked on both addresses.
      if (intAddressType != 1 && intAddressType2 == 1)
      {
        ctlFlag_Mailing.Checked = true;
      }
      else
      {
        if (FlgSecondAddress) ctlFlagNA2_Mailing.Checked = true;
      }
    }
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      Text = "Address Import Flags (Step 3 of 3)";
      // The layout passed in is replaced by the form's own layout, which is closed by
      // CloseLayoutForm_Public at the end.
      layout = OpenLayoutForm_Public();
      layout.OpenColumn();
      this.TabPanel = layout.CreateTabPanel(400, 300);
      this.TabPanel.AllowHide = false;
      this.TabPanel.AllowTile = false;
      this.TabPanel.PrepareDoNotRename();
      // With a single address, the tab panel's view controls are disabled, because only one page
      // will exist.
      if (!FlgSecondAddress) this.TabPanel.DisableViewControls();
      TabPanelPage_Addr1 = this.TabPanel.CreatePage("Addr1 Type");
      TabPanelPage_Addr1.Prepare();
      TabPanelPage_Addr1.Width = 375;
      TabPanelPage_Addr1.Height = 275;
      Prepare_Addr1();
      if (FlgSecondAddress)
      {
        TabPanelPage_Addr1 = this.TabPanel.CreatePage("Addr2 Type");
        TabPanelPage_Addr1.Prepare();
        TabPanelPage_Addr1.Width = 375;
        TabPanelPage_Addr1.Height = 275;
        Prepare_Addr2();
      }
      // When no type text is present, the first address gets the fixed home defaults. With a
      // second address, Mailing moves to page two, leaving exactly one Mailing flag.
      if (sqlvoterimport.NA_AddressTypeString == null && sqlvoterimport.NA_AddressTypeString == null)
      {
        ctlFlag_Home.Checked = true;
        ctlFlag_MainHome.Checked = true;
        ctlFlag_Mailing.Checked = true;
        ctlFlag_DefaultDisplay.Checked = true;
        ctlFlag_Registration.Checked = true;
        if (FlgSecondAddress)
        {
          ctlFlag_Mailing.Checked = false;
          ctlFlagNA2_Mailing.Checked = true;
        }
      }
      else
        Prepare_SetByType();
      layout.CloseColumn();

      CloseLayoutForm_Public();
      // Runs once all pages exist, after the flags have been set.
      this.TabPanel.ActionTab();
    }
    protected override DialogResult Validate(Object sender, EventArgs evArgs)
    {
      string pstrMessage = "";
      // A non-null second Default Display box is how Validate knows the second page was built.
      if (ctlFlagNA2_DefaultDisplay != null)
      {
        // The combined message appears only when neither flag is set on any address; otherwise a
        // single missing flag is reported below.
        if (ctlFlag_DefaultDisplay.Checked == false && ctlFlagNA2_DefaultDisplay.Checked == false && ctlFlagNA2_Mailing.Checked == false && ctlFlag_Mailing.Checked == false)
          pstrMessage = "Default Display and Mailing are not set.\nDo you wish to set them?";
      }
      else
      {
        if (ctlFlag_DefaultDisplay.Checked == false && ctlFlag_Mailing.Checked == false)
          pstrMessage = "Default Display and Mailing are not set.\nDo you wish to set them?";

      }
      if (pstrMessage == "")
      {
        if (ctlFlagNA2_DefaultDisplay != null)
        {
          // These two checks cannot both succeed after the combined check has failed, so at most
          // one message is left.
          if (ctlFlag_DefaultDisplay.Checked == false && ctlFlagNA2_DefaultDisplay.Checked == false)
            pstrMessage = "Default Display is not set.\nDo you wish to set Default Display?";
          if (ctlFlag_Mailing.Checked == false && ctlFlagNA2_Mailing.Checked == false)
            pstrMessage = "Mailing is not set.\nDo you wish to set Mailing?";
        }
        else
        {
          if (ctlFlag_DefaultDisplay.Checked == false)
            pstrMessage = "Default Display is not set.\nDo you wish to set Default Display?";
          if (ctlFlag_Mailing.Checked == false)
            pstrMessage = "Mailing is not set.\nDo you wish to set Mailing?";
        }
      }
      if (pstrMessage != "")
      {
        DialogResult result = MessageBox.Show(pstrMessage, "Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        // Answering No keeps the flags as they are and returns OK; answering Yes returns Abort
        // instead of OK.
        if (result == DialogResult.No) return DialogResult.OK;
        if (result == DialogResult.Yes) return DialogResult.Abort;
      }
      return DialogResult.OK;
    }

    public override void VerifyParameters()
    {
      return;
    }
  }
}
