/*
 * Shows the panel for a support and volunteer list and gathers the voters to list. The constructor
 * loads two preview bitmaps, and PrepareControls builds a suppress-blank-fields box whose changes
 * swap the preview through OnClickChangeImage, plus Volunteer and Support boxes. The caller must
 * set sqlvoter before processing, because VerifyParameters aborts when it is null. ActionProcess
 * makes sure the name, address, email, phone, sex, household, birth date and contact columns are
 * present, then combines the voters into ArrayListVoters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using TrlCore;
using ExtDeskNet;




namespace TrlDeskNet
{
  //===========================================================================================================
    public class TrlDesk_Compact_Print_SupportAndVolunteer : TrlDesk_Panel_Process

    {

      //#####################################################################
      //
      //  CONSTRUCTOR
      //
      //#####################################################################---------------------------[Constructor]
      public TrlDesk_Compact_Print_SupportAndVolunteer(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
              // Tells the base panel which compact window this is, together with the preference
              // version set next.
              WindowId = (int)TrlCore_Enum_CompactWin.Print_SupportAndVolunteer;
              WindowPreferenceVersion = 1;

              // Both preview bitmaps are loaded once here; OnClickChangeImage only switches
              // between these instances.
              BmpSuppressed = TrlDesk_Resource.GetImage(context, "list_user_suppressed.bmp");
              BmpNotSuppressed = TrlDesk_Resource.GetImage(context, "list_user_notsuppressed.bmp");


      }
      //#####################################################################
      //
      //  PROCESS
      //
      //#####################################################################---------------------------[Process-Func]
      public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
      {
          // Open and Close bracket the column requests, so every EnsureSelected call has to sit
          // between them.
          sqlvoter.EnsureDataPresentOpen();
          sqlvoter.EnsureSelected(sqlvoter.Title);
          sqlvoter.EnsureSelected(sqlvoter.FirstName);
          sqlvoter.EnsureSelected(sqlvoter.MiddleName);
          sqlvoter.EnsureSelected(sqlvoter.LastName);
          sqlvoter.EnsureSelected(sqlvoter.Suffix);

          // Home address columns the list needs.
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street3);
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
          sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);

          sqlvoter.EnsureSelected(sqlvoter.EmailAddress);

          // All four phone columns are requested.
          sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
          sqlvoter.EnsureSelected(sqlvoter.PhoneAlt);
          sqlvoter.EnsureSelected(sqlvoter.PhoneCell);
          sqlvoter.EnsureSelected(sqlvoter.PhoneBus);

          sqlvoter.EnsureSelected(sqlvoter.Sex);
          sqlvoter.EnsureSelected(sqlvoter.HouseholdId);

          sqlvoter.EnsureSelected(sqlvoter.BirthDate);

         // The contact id column is requested as well.
         sqlvoter.EnsureSelected(sqlvoter.ContactId);

          sqlvoter.EnsureDataPresentClose();
          // If the data-present step was cancelled, processing stops with Cancel and
          // ArrayListVoters is left unchanged.
          if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;

          // Get data from database
          ArrayListVoters = sqlvoter.Combine(formContainer);

          // OK is returned only after ArrayListVoters is filled.
          return DialogResult.OK;
      }
      //#####################################################################
      //
      //  COMPARE
      //
      //#####################################################################
      public bool Compare(string str1, string str2)
      {
          // Both strings are trimmed and upper-cased before comparing, so " smith " and "SMITH"
          // both become "SMITH" and match. A null argument fails at Trim.
          str1 = str1.Trim();
          str2 = str2.Trim();

          str1 = str1.ToUpper();
          str2 = str2.ToUpper();

          // Plain string equality on the normalised values.
          if (str1 == str2) return true;
          else return false;
      }
      //#####################################################################
      //
      //  ON CHNAGE IMAGE
      //
      //#####################################################################
      public void OnClickChangeImage(Object sender, EventArgs evArgs)
      {
          // A checked suppress box shows the suppressed preview, an unchecked one the other
          // bitmap.
          if(ctlSuppress.Checked)
              ctlLabelImage.Image = BmpSuppressed;
          else
              ctlLabelImage.Image = BmpNotSuppressed;
      }
      //#####################################################################
      //
      //  PREPARE CONTROLS
      //
      //#####################################################################------------------------[Prepare-Controls]
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
          // Sets the caption for this panel.
          Text = "Support and Volunteer Fields";

          //-------------------------
          // Create Control
          //-------------------------

          GroupPanel = layout.OpenGroupPanel(
              "Display Format",
              ExtDesk_Icon.mail_item24,
              425,
              425);
          layout.y += 5;  // get down below control panel
          // Suppress starts checked, matching the preview image set further down.
          ctlSuppress = layout.CreateCheckBox("Suppress Blank Fields", 260, true);
          ctlSuppress.Checked = true;
            //Register
          ctlSuppress.RegisterCheckedChanged(OnClickChangeImage);

          layout.y += 10;  // space
          //*********************************


          //*********************************
          ExtDesk_GroupBox groupbox2 = layout.OpenGroup("List Preview");
          // Small inset inside the preview group.
          layout.x += 5;
          layout.y += 5;
          // Picture box for the preview, 200 by 150.
          ctlLabelImage = layout.CreatePictureBox(200, 150);
          // Starts on the suppressed image to agree with the initial checked suppress box.
          ctlLabelImage.ImageExt = BmpSuppressed;
          layout.CloseGroup();

          //*********************************

          ExtDesk_GroupBox groupbox = layout.OpenGroup("Include Items on List");
          
          // Volunteer and Support both start checked and are not read from any stored setting.
          ctlUserVolunteer = layout.CreateCheckBox("Volunteer", 165,false);
          ctlUserVolunteer.Checked = true;
          ctlUserSupport = layout.CreateCheckBox("Support", 165,true);
          ctlUserSupport.Checked = true;

          layout.CloseGroup();
          //*********************************


          layout.CloseGroupPanel();
          // HeaderOnly is set after the group panel is closed.
          GroupPanel.HeaderOnly = true;

          // Anchors the group panel to every side except the top.
          GroupPanel.AnchorAllButTop();
      }
      //#####################################################################
      //
      //  PREPARE DATA
      //
      //#####################################################################
      public void PrepareData()
      {
      }
      //#####################################################################
      //
      // VERIFY PARAMETERS
      //
      //#####################################################################---------------------[Verify Parameters]
      public override void VerifyParameters()

      {
        // sqlvoter must be assigned before processing, since ActionProcess calls into it without a
        // null check.
        if (sqlvoter == null) ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc(), "sqlvoter");
      }
      //#####################################################################
      //#####################################################################
      // DATA MEMBERS
      //#####################################################################
      //#####################################################################
        public TrlCore_SqlTable_Voter sqlvoter;


        /// <summary>
        /// Filled by ActionProcess from sqlvoter.Combine; stays unset until a run finishes without
        /// cancelling.
        /// </summary>
        public ExtCore_ArrayList ArrayListVoters;
        /// <summary>
        /// Drives the preview image through OnClickChangeImage.
        /// </summary>
        public ExtDesk_CheckBox ctlSuppress;
        /// <summary>
        /// Created checked in PrepareControls.
        /// </summary>
        public ExtDesk_CheckBox ctlUserSupport;
        /// <summary>
        /// Created checked in PrepareControls.
        /// </summary>
        public ExtDesk_CheckBox ctlUserVolunteer;
        /// <summary>
        /// Kept so HeaderOnly and anchoring can be set after the group closes.
        /// </summary>
        ExtDesk_GroupPanel GroupPanel;
        /// <summary>
        /// Preview picture box whose image OnClickChangeImage replaces.
        /// </summary>
        ExtDesk_PictureBox ctlLabelImage;
        /// <summary>
        /// Preview shown when blank fields are not suppressed.
        /// </summary>
        Bitmap BmpNotSuppressed;
        /// <summary>
        /// Preview shown when blank fields are suppressed, and the initial image.
        /// </summary>
        Bitmap BmpSuppressed;
    }

}
