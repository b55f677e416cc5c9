/*
 * Edits one address record in a tabbed desktop card and shows the contacts linked to it. Read
 * selects the address columns and the joined contact columns, then fetches both with one shared id
 * parameter. PrepareControls builds the main panel and the tab pages, each control bound to an
 * address column, and PrepareControlsAfterBind runs SetNation to adapt the state and postal fields
 * to the chosen nation. Validate and ActionApply each look up an existing address with the same
 * nation, state, city, streets and zip. Such a match rejects a new record, or merges an edited one
 * into the match. ActionDelete refuses while the address is in use, and checks that again inside
 * its audit transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  //  ==========================================================================================
  //   _______   _____    ____    _____   _        ______    ______   _    _    _____  ______
  //  |__   __| |  __ \  / __ \  |  __ \ | |      |  ____|  / _____| | |  | |  / ____| |  ____|
  //     | |    | |__) || |  | | | |__) || |      | |__    | (____   | |__| | | (___   | |__
  //     | |    |  _  / | |  | | |  ___/ | |      |  __|    \_____ \  |  __  |  \___ \  |  __|
  //     | |    | | \ \ | |__| | | |     | |____  | |____    _____) | | |  | |  ____) | | |____
  //     |_|    |_|  \_\ \____/  |_|     |______| |______|  |______/  |_|  |_| |_____/  |______|
  //
  
  public partial class TrlDesk_Card_Address : TrlDesk_Panel_Card
  {
    

    //  Class level declarations 
    //
      //  Declare Controls

      private ExtDesk_CheckBox ctlValidAddress;
      private ExtDesk_CheckBox ctlBypassAddressConform;
      private ExtDesk_CheckBox ctlMultiUnitBuildingAddress;

      private ExtDesk_ComboBox ctlAddressType;
      private ExtDesk_ComboBox ctlCity;
      private ExtDesk_ComboBox ctlCD;
      private ExtDesk_ComboBox ctlCounty;
      private ExtDesk_ComboBox ctlLD;
      /// <summary>
      /// Each item holds a nation code, read back through GetCode, and carries the primary division
      /// text as its Tag (see LoadNations). An unselected combobox gives an empty nation code to
      /// the duplicate lookups.
      /// </summary>
      private ExtDesk_ComboBox ctlNation;
      private ExtDesk_ComboBox ctlPrecinctCode;
      private ExtDesk_ComboBox ctlPrecinctName;
      private ExtDesk_ComboBox ctlSD;

      /// <summary>
      /// Grid on the Voters tab, bound to sqlvoteraddress. Its rows come from the second read in
      /// Read.
      /// </summary>
      private ExtDesk_DataGridUnit DatagridAddress;

      private ExtDesk_DecimalBox ctlLatitude;
      private ExtDesk_DecimalBox ctlLongitude;

      private ExtDesk_TextBox ctlState;
      public ExtDesk_TextBox ctlStreet;
      private ExtDesk_TextBox ctlStreet2;
      private ExtDesk_TextBox ctlStreet3;
      private ExtDesk_TextBox ctlZipCode;
      
      /// <summary>
      /// Created in PrepareToolStrip_User. ActionApply rewrites it with the surviving record's
      /// description after a merge.
      /// </summary>
      private ExtDesk_ToolStripLabel ToolStripLabelDescription;

      //  Declare sql tables
      

      private TrlCore_SqlTable_Address sqladdress { get; set; }
      /// <summary>
      /// Taken from the global state list when the card is built. PrepareControls reads its own
      /// copy into a local of the same name.
      /// </summary>
      private TrlCore_SqlTable_State sqlstate { get; set; }
      /// <summary>
      /// Contacts tied to this address. The constructor builds it, and Read sets up its joins and
      /// columns.
      /// </summary>
      private TrlCore_SqlTable_VoterAddress sqlvoteraddress;
      
      /// <summary>
      /// Read by PrepareControls when the controls are built, so it must be set before then.
      /// SetNation also reads it, to keep a rebuilt state overlay read-only.
      /// </summary>
      public bool PreventAddressEdit = false;

    //==========================================================================================
    //   _____        _____      _____      ____      _      ______
    //  |_   _|      / ____|    |_   _|    / __ \    | |    |  ____|
    //    | |       | |           | |     | |  | |   | |    | |__
    //    | |       | |           | |     | |  | |   | |    |  __|
    //   _| |_   _  | |____      _| |_    | |__| |   | |____| |____
    //  |_____| (_)  \_____|    |_____|    \____/    |______|______|
    //
    
    //  Initialize this card - call base constructor then provide initializations specific to this object
    //
    public TrlDesk_Card_Address(TrlCore_Context context, object objCreator) : base(context, objCreator)
    {
      // The address table object serves as the record store for every bound control and for the
      // apply and delete actions.
      this.sqladdress = new TrlCore_SqlTable_Address(context);

      this.sqlstate = context.global.GetStates();

      this.WindowId = 51973;     //  <===========  change for each card

      this.WindowPreferenceVersion = 1;
      // Needed because PrepareControls adds tab pages and sets TabControl.DataPresentSupport.
      this.IncludeTabControl = true;

      this.Text = "Primary Address Record";

      this.ShowSaveButton = true;
      this.ShowCancelButton = true;
      this.ShowDeleteButton = true;
      this.ShowPrintButton = false;
      this.ShowSaveAndCloseButton = true;

      // The inherited sqltable and sqladdress refer to one object, so the base card and this class
      // work on the same record.
      this.sqltable = this.sqladdress;

      // This table is filled only in Read, filtered by the id of the address being shown.
      this.sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
      this.sqlvoteraddress.TableNameAs = "TB050457";

      this.TreeNodeImage = (Image)ExtDesk_Icon.home_purple16;


    }

    //  ==========================================================================================
    //   _    _             _   _____    ____    _____   ______
    //  | |  | |    /\     | | |  __ \  / __ \  |  __ \ |  ____|
    //  | |__| |   /  \    | | | |__) || |  | | | |__) || |__
    //  |  __  |  / /\ \   | | |  ___/ | |  | | |  _  / |  __|
    //  | |  | | / ____ \  | | | |     | |__| | | | \ \ | |____
    //  |_|  |_|/_/    \_\ |_| |_|      \____/  |_|  \_\|______|
    //
    
    //  ACTION - Apply 
    //
    public override void ActionApply()
    {
      // The merge target id found by the duplicate lookup. It stays 0 when no other record has the
      // same address.
      TrlCore_AddressMerge          adrmerge;
      int                               adraddressid;
      string                            natcode;
      string                            desc;
      bool                              changeaddr;
      ExtCore_SqlConn                   sqlconn = null;

      // A new record is saved without a duplicate search here. Validate already rejects a new
      // address that matches an existing one.
      if (CreateNewFlag == true)
      {
        sqladdress.CreateDate.Data = System.DateTime.Now;
        StandardApply();
      }
      else
      {
        natcode = "";
        // With no nation selected, natcode stays empty, and the lookup below searches with a blank
        // nation.
        if (this.ctlNation.SelectedIndex != -1) natcode = this.ctlNation.GetCode();

        //  We need to determine if there has been a change in the actual address fields
        //  If there has, we need to find an exisiting match, and if we do,
        //    then merge this record into the other record, and then do a delete
        //    rather than an update.
        //
        changeaddr=false;
        // Uses the control texts, not the table fields, so the search reflects unsaved edits. For
        // example, if record 120 is edited to match record 87, this returns 87.
        adraddressid = TrlCore_SqlTable_Address.IfExists_Static(context, null, natcode, ctlState.Text, ctlCity.Text, ctlStreet.Text, ctlStreet2.Text, ctlStreet3.Text, ctlZipCode.Text);

        // A result of 0 (no match) or of this record's own id (the address text is unchanged)
        // keeps changeaddr false, and a normal update follows.
        if (adraddressid != 0)
        {
          //  Check for initial match on itself and if it is a merge operation
          //
          if (adraddressid != sqladdress.AddressId.Data) changeaddr = true;
        }

        if (changeaddr == false)
        {
          // UpdateDate is stamped only on the normal path. The merge path clears the address flags
          // so the record is not treated as changed because of them.
          sqladdress.UpdateDate.Data = System.DateTime.Now;
          StandardApply();
        }
        else
        {
          //  Copy data from panel into table 
          //
          BindUpdate();

          //  Reset flag manually to avoid changing date
          //
          this.sqladdress.City.Modified = false;
          // With all seven address fields cleared, IsModified below reflects only the other
          // fields, such as districts or user fields.
          this.sqladdress.NationCode.Modified = false;
          this.sqladdress.State.Modified = false;
          this.sqladdress.Street.Modified = false;
          this.sqladdress.Street2.Modified = false;
          this.sqladdress.Street3.Modified = false;
          this.sqladdress.ZipCode.Modified = false;

          
          //  If the table is modified, proceed with update, else ending
          //     and leave card open
          //
          if (sqladdress.IsModified() == true)
          {
            // The description goes into the audit entry opened next.
            desc = "Update Address: " + this.sqladdress.GetDescription();

            // sqlconn starts as null and is passed by ref. The same connection then carries the
            // update and the commit, so both belong to one audit transaction.
            sqladdress.BeginAuditTran(ref sqlconn, sqladdress.TableId, sqladdress.AddressId.Data, desc);

            sqladdress.SqlUpdate(sqlconn, this.sqladdress.AddressId.Data);

            sqladdress.CommitAuditTran(ref sqlconn);  
          }

          //  Perform merge
          //
          adrmerge = new TrlCore_AddressMerge(context);
          // Takes the matching record's id first and this record's id second. Validate told the
          // user that this record is merged into the match, whose data takes priority.
          adrmerge.Merge_ById(null, adraddressid, sqladdress.AddressId.Data);

          //  Remove 'hit' record on HITS panel
          //
          DeleteRowsInRelatedLists();

          // When the card stays open, it is reloaded onto the surviving record (adraddressid). The
          // label, the card title, the container title and the tree node are then refreshed so all
          // show the merged address.
          if (this.SaveCalledFromSaveAndClose == false)
          {
            // Passing null for the connection reads outside any transaction.
            this.sqladdress.SqlRead(null, adraddressid);

            this.BindDisplay();

            this.ToolStripLabelDescription.Text = sqladdress.GetDescription();

            this.Text = sqladdress.GetDescription() + " Address Card";

            this.formContainer.Text = this.Text;

            this.formContainer.WindowTreeNode.Text = this.Text;
          }

          // Clearing the flags after the reload stops the reloaded data from counting as unsaved
          // edits.
          this.ResetModifiedFlags();
          
          this.BoundControlsUpdated = false;

          // Runs last, so the buttons reflect the cleared flags.
          this.SetControlButtonsEnableState();


        }


      }
    }

    //  ACTION - Delete
    //
    public override void ActionDelete()
    {
      DialogResult                      dlgresult;
      int                               cnt;
      ExtCore_SqlConn                   sqlconn = null;
      string                            descaudit;
      TrlCore_SqlTable_VoterAddress     adrvoteraddress = new TrlCore_SqlTable_VoterAddress(context);

      // First check, made without a connection, before the prompt. The user is never asked to
      // confirm a delete that would be refused.
      cnt = sqladdress.GetUseCount(null);
      if (cnt != 0)
      {
        ExtDesk_Util.DisplayError("Address is in use -- cannot delete this record.");
        return;
      }

      // MessageBoxDefaultButton.Button2 makes Cancel the default, so pressing Enter does not
      // delete.
      dlgresult = MessageBox.Show("Address \"" + sqladdress.GetDescription() + "\" will be deleted.  Would you like to proceed?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

      // Cancel ends the method before any transaction is opened.
      if (dlgresult == DialogResult.Cancel) return;

      // The audit text records the numeric id and the description without the id.
      descaudit = "Delete Address Record: Id = " + sqladdress.AddressId.Data.ToString() + ", Address = " + sqladdress.GetDescription_WithoutAddressId();

      sqladdress.BeginAuditTran(ref sqlconn, sqladdress.TableId, sqladdress.AddressId.Data, descaudit);

      // Checked again on the transaction's connection. A use added after the first check rolls
      // back and stops the delete.
      cnt = sqladdress.GetUseCount(sqlconn);
      if (cnt != 0)
      {
        // Rollback releases the transaction that BeginAuditTran opened before the error is shown.
        sqladdress.RollbackTran(sqlconn);
        ExtDesk_Util.DisplayError("Address is in use -- cannot delete this record.");
        return;
      }

      //  Execute Delete
      //
      sqladdress.SqlDelete(sqlconn, sqladdress.AddressId.Data);
      
      //  Complete Audit Tran
      //
      sqladdress.CommitAuditTran(ref sqlconn);

      //  Actually virtually delete the nodes from the hits panel
      //
      DeleteRowsInRelatedLists();

      // Closes the card and returns OK to its parent once the delete is committed.
      ReturnToParentForm(DialogResult.OK);
    }

    //  Errors found - none for this card
    //
    public override bool ErrorsFound()
    {
      // No field-level checks run here. The duplicate-address rules live in Validate.
      return false;
    }

    //  Load nations into the combobox, with the primary division name as the item tag
    //
    public void LoadNations(ExtCore_SqlTable sqltable, ExtCore_DescString descstrName, ExtCore_DescString descstrCode, ExtCore_DescString descstr, ExtDesk_ComboBox combobox)
    {
      ExtDesk_ListBoxItem           item;

      // The matching EndUpdate sits in the finally block, so the combobox resumes drawing even if
      // reading a row throws.
      combobox.BeginUpdate();
      try
      {
        // A blank first entry with an empty code lets the user leave the nation unset.
        item = new ExtDesk_ListBoxItem(context, "", 0, "", "");
        combobox.Add(item);

        // Walks every row of the table passed in.
        for (int i = 0; i < sqltable.dtable.Rows.Count; i++)
        {
          // GetData(i) loads row i into the table's column objects. That is why descstrName,
          // descstrCode and descstr, columns of the same table, yield row i's values on the next
          // lines.
          sqltable.GetData(i);
          item = new ExtDesk_ListBoxItem(context, descstrName.Text, descstrCode.Text);
          // The primary division text rides on the item as its Tag, not as its visible text.
          item.Tag = descstr.Text;
          combobox.Add(item);
        }
      }
      finally
      {
        combobox.EndUpdate();
      }
    }

    //  ACTION - OnClick_BetaGeoCodeSingleAddress - retrieve geocode data for current address
    //     NOT active or available
    //
    private void OnClick_BetaGeoCodeSingleAddress(object sender, System.EventArgs eventargs)
    {
    }


    //  ACTION - Leave event handler for ZipCode
    //
    private void OnLeave_ZipCode(object sender, System.EventArgs eventargs)
    {
      // Hands the nation, city, state, zip and county controls to the helper when focus leaves the
      // zip field, so the lookup can work from the zip just entered.
      TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null, this.ctlNation, this.ctlCity, this.ctlState, this.ctlZipCode, this.ctlCounty);
    }


    //  ACTION - on change of Nation, set proper state label and count
    //
    public void OnNationChanged(object sender, System.EventArgs evArgs)
    {
      // Changes made while the card is initializing are ignored. PrepareControlsAfterBind calls
      // SetNation once binding is done.
      if (Initializing == true) return;

      SetNation();
    }

    //  ==========================================================================================
    //   _____    ____    ______    _____   ______   _    _    _____     ____    _       _____
    //  |  __ \  / __ \  |  ____|  / ____| |  ____| | |  | |  / ____|   / __ \  | |     / ____|
    //  | |__) || |  | | | |__    | (___   | |__    | |  | | | (___    | |  | | | |    | (___
    //  |  ___/ | |  | | |  __|    \___ \  |  __|   | |  | |  \___ \   | |  | | | |     \___ \
    //  | |     | |__| | | |____   ____) | | |____  | |__| |  ____) |  | |__| | | |____ ____) |
    //  |_|      \____/  |______| |_____/  |______|  \____/  |_____/    \____/  |______|_____/
    //
    
    //  Prepare the controls for the panel
    //
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
    {
      TrlCore_SqlTable_Nation     sqlnation;
      TrlCore_SqlTable_State      sqlstate;


      // Nation rows come from the global list and fill ctlNation through LoadNations.
      sqlnation = this.context.global.GetNations();
      sqlstate = this.context.global.GetStates();

      // Every control created through this layout reports activity to ActionActivity.
      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.intLabelWidth = 100;


      string NationCode;

      bool smartlabel = false;



      Layout.OpenSection();
      
      Layout.OpenColumn();



      // Three fixed types are bound to AddressTypeId with values 1 to 3. Read sets 1 for a new
      // record, which selects Residential.
      ctlAddressType = Layout.CreateComboBox("Address Type", 225, 50, sqladdress.AddressTypeId, true);
      ctlAddressType.Add("Residential", 1);
      ctlAddressType.Add("Commercial", 2);
      ctlAddressType.Add("Other", 3);



      

      // Bound to the NationCode column. CodePresent matches the coded items that LoadNations adds.
      ctlNation = Layout.CreateComboBox("Nation", 225, sqladdress.NationCode, true);
            ctlNation.CodePresent = true;
            ctlNation.Sorted = true;
            this.LoadNations(sqlnation, sqlnation.NationName, sqlnation.NationCode, sqlnation.PrimaryDivision, this.ctlNation);
            ctlNation.AutoSizeDropDownWidth();
            // Registered after the list is filled, so loading the items does not raise
            // OnNationChanged.
            ctlNation.RegisterSelectedIndexChanged(new EventHandler(this.OnNationChanged));
            ctlNation.Sorted = true;

            ctlStreet = Layout.CreateTextBox("Street", 225, sqladdress.Street, true);
            ctlStreet2 = Layout.CreateTextBox("", 225, sqladdress.Street2, true);
            ctlStreet3 = Layout.CreateTextBox("", 225, sqladdress.Street3, true);
            ctlCity = Layout.CreateComboBox("City", 225, sqladdress.City, true);
            // City entries are offered from the database's Cities list.
            ctlCity.PrepareAutoFill(this.sqladdress.sqldatabase.Cities);



            // A new record takes the global nation code. An existing record keeps the nation it
            // was saved with.
            if (this.CreateNewFlag == true) NationCode = context.global.NationCode; else NationCode = this.sqladdress.NationCode.Text;

      this.ctlNation.SetIndex_Code(NationCode, false);

            // This label is a starting value. SetNation replaces it with the selected nation's
            // division label.
            ctlState = Layout.CreateTextBox(context.globalLabel.General_State.Label + ":", 225, this.sqladdress.State, true);

            // A long division name is cut off with an ellipsis instead of spilling past the label
            // width.
            ctlState.ctlLabel.AutoEllipsis = true;

            ctlZipCode = Layout.CreateTextBox(context.globalLabel.General_Zip.Label + ":", 225, sqladdress.ZipCode, true);

            // Leaving the zip field triggers OnLeave_ZipCode, which fills the city, state and
            // county.
            ctlZipCode.RegisterLeave(new EventHandler(OnLeave_ZipCode));

      //
      //  Second column including Counties - GOOD
      //
      Layout.CloseColumn();
      Layout.OpenColumn();
            // These four fields are bound directly and are not kept in fields, since no other code
            // here touches them.
            Layout.CreateTextBox("Street Name", 225, sqladdress.StreetName, true);
            Layout.CreateTextBox("Street Number", 225, sqladdress.StreetNumber, true);
            Layout.CreateTextBox("Street Fraction", 225, sqladdress.StreetFraction, true);
            Layout.CreateTextBox("Block Number", 225, sqladdress.BlockNumber, true);
            
            // The county label comes from a configurable global label, and entries are auto-filled
            // from the database Counties list.
            ctlCounty = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_County, 225, this.sqladdress.County);

            ctlCounty.PrepareAutoFill(this.sqladdress.sqldatabase.Counties);

            Layout.CreateTextBox(context.globalLabel.Address_County.Label + " Code", 225, sqladdress.CountyCode, true);
            ctlLatitude = Layout.CreateDecimalBox("Latitude", 225, sqladdress.Latitude, true);
            // Negative values must be accepted, because latitudes south of the equator and
            // longitudes west of Greenwich are negative.
            ctlLatitude.AllowNegative = true;
            ctlLongitude = Layout.CreateDecimalBox("Longitude", 225, sqladdress.Longitude, true);
            ctlLongitude.AllowNegative = true;

            Layout.CloseColumn();

            Layout.CloseSection();

            bool CommitteePlugin = true;
            
            Layout.OpenSection();
            
            ctlValidAddress = Layout.CreateCheckBox("This is a valid address, and should be maintained even if not in use.", 500, sqladdress.ValidAddress, true);
            // Moves the layout cursor up 5 pixels so the stacked checkboxes sit closer together.
            Layout.y -= 5;
            
            ctlMultiUnitBuildingAddress = Layout.CreateCheckBox("This is the building address of a multi-unit complex, and not suitable for householding purposes.", 650, sqladdress.MultiUnitBuildingAddress, true);
            Layout.y -= 5;

            // SetNation may force this checkbox checked and disabled, depending on the nation.
            ctlBypassAddressConform = Layout.CreateCheckBox("Bypass Address Conform", 265, sqladdress.BypassAddressConform, true);
      
      Layout.CloseSection();

      // Locks only the fields that make up the address identity. District and user fields stay
      // editable.
      if (PreventAddressEdit == true)
      {
        ctlStreet.ReadOnly = true;
        ctlStreet2.ReadOnly = true;
        ctlStreet3.ReadOnly = true;
        ctlCity.ReadOnly = true;
        // The state field uses SetReadOnly, the same call SetNation makes after it builds a state
        // overlay.
        ctlState.SetReadOnly(true);
        ctlZipCode.ReadOnly = true;
        ctlNation.ReadOnly = true;
      }

      this.TabControl.DataPresentSupport = true;

      //  Prepear other tab pages

      this.PrepareControls_Voters();
      // Pages are created in this order, but each later page sets its own TabIndex: Political 310,
      // Judicial 330, Education 340, Mailing 350, Other 360 and User 370.
      this.PrepareControls_Political();
      this.PrepareControls_Judicial();
      this.PrepareControls_Education();
      this.PrepareControls_Mailing();
      this.PrepareControls_Other();
      this.PrepareControls_User();

    }
    public void PrepareControls_Voters()
    {

      ExtDesk_TabPage page;
      ExtDesk_Layout Layout;
      page = this.CreateTabPage("Voters");
      Layout = page.OpenLayout();

      // Adds a 5-pixel gap above the grid.
      Layout.y += 5;
      Layout.OpenColumn();

      //  The contacts living at this address, as read with the address; a click on the id or
      //  name opens the contact card.
      DatagridAddress = Layout.CreateDataGridUnit(page.Width, page.Height - 5);
      // Export follows the global setting.
      DatagridAddress.AllowExport = context.global.AllowExport;
      DatagridAddress.PrepareBase();
      // Binds the grid to sqlvoteraddress. That table gets its columns and rows only in Read.
      DatagridAddress.SetDataSource(sqlvoteraddress);
      // With a voter title of "Voter", the caption reads "Voters at this address".
      DatagridAddress.CaptionText = context.global.VoterTitle + "s at this address";
      DatagridAddress.AnchorAllSides();

      // The ID and Last Name columns both pass ContactId as the link id. A click on either opens
      // the same contact through OnClick_OpenVoter.
      DatagridAddress.CreateLinkColumn(sqlvoteraddress.ContactId, "ID", 60, new ExtCore_Delegate_OpenExisting(OnClick_OpenVoter), sqlvoteraddress.ContactId);
      DatagridAddress.CreateLinkColumn(sqlvoteraddress.sqlvoter.LastName, "Last Name", 110, new ExtCore_Delegate_OpenExisting(OnClick_OpenVoter), sqlvoteraddress.ContactId);
      DatagridAddress.CreateTextBoxColumn(sqlvoteraddress.sqlvoter.FirstName, "First Name", 100);
      DatagridAddress.CreateTextBoxColumn(sqlvoteraddress.sqlvoter.MiddleName, "Middle Name", 80);
      DatagridAddress.CreateTextBoxColumn_Date(sqlvoteraddress.sqlvoter.BirthDate, "Birth Date");
      DatagridAddress.CreateTextBoxColumn(sqlvoteraddress.sqlvoter.Sex, "Sex", 40);
      DatagridAddress.CreateTextBoxColumn_Date(sqlvoteraddress.sqlvoter.DeleteDate, "Deleted");
      // Called after all columns exist, so the link handlers cover every column.
      DatagridAddress.PrepareHandlers();

      Layout.CloseColumn();
      page.CloseLayout();
    }

    /// <summary>
    /// intRow is not used; the contact is chosen by intId alone.
    /// </summary>
    public void OnClick_OpenVoter(int intRow, int intId)
    {
      // The address card is passed as creator of the new voter card.
      TrlDesk_Card_Voter cardvoter = new TrlDesk_Card_Voter(context, this);
      // RecordID is set before launching, so the voter card loads that contact.
      cardvoter.RecordID = intId;
      cardvoter.LaunchAsMDIForm(true);
    }

    public void PrepareControls_Education()
    {

      ExtDesk_TabPage page;
      ExtDesk_Layout Layout;
      page = this.CreateTabPage("Education");
      Layout = page.OpenLayout();

      // Activity and page-activation events go to this card's handler and to the page itself. The
      // other tab pages follow the same pattern.
      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);

      Layout.OpenColumn();

      Layout.OpenGroupPanel("Education", ExtDesk_Icon.spell_check24, 360, 250);

      // Widens the labels to 120 inside the group panel for the longer district names.
      Layout.intLabelWidth = 120;
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SchoolDistrict, 140, sqladdress.SchoolDistrict, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SchoolSub_BoardDistrict, 140, sqladdress.SchoolSub_BoardDistrict, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_StateBoard_BESE, 140, sqladdress.StateBoard_BESE, true);

      Layout.CloseGroupPanel();

            Layout.CloseColumn();

      //  Done
      //
      page.CloseLayout();
      // Orders this page among the tabs (see PrepareControls).
      page.TabIndex = 340;
    }
    public void PrepareControls_Judicial()
    {

      ExtDesk_TabPage   page;
      ExtDesk_Layout    Layout;
      int               origlabelwidth;


      //  Panel
      //
      page = this.CreateTabPage("Judicial");
      Layout = page.OpenLayout();

      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);
      origlabelwidth = Layout.intLabelWidth;
      Layout.OpenColumn();

      Layout.OpenGroupPanel("Judicial", ExtDesk_Icon.address_book24, 360, 250);

      Layout.intLabelWidth = 120;

            // The commissioner label is configurable. The remaining court fields use fixed
            // captions.
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CommissionerDistrict, 140, sqladdress.Commissioner_PoliceJuryDistrict, true);
            Layout.CreateTextBox("Appeals Court", 140, sqladdress.Judicial_AppealsCourtDistrict, true);
            Layout.CreateTextBox("District Court", 140, sqladdress.Judicial_DistrictCourtDistrict, true);
            Layout.CreateTextBox("Justice of Peace", 140, sqladdress.Judicial_JusticeofPeaceDistrict, true);
            Layout.CreateTextBox("Supreme Court", 140, sqladdress.Judicial_SupremeCourtDistrict, true);
      

      Layout.CloseGroupPanel();

      Layout.CloseColumn();

      //  Done
      //
      page.CloseLayout();
      // Orders this page among the tabs (see PrepareControls).
      page.TabIndex = 330;
    }
    
    public void PrepareControls_Mailing()
    {

      ExtDesk_TabPage   page;
      ExtDesk_Layout    Layout;
      int               origlabelwidth;


      //  Panel
      //
      page = this.CreateTabPage("Mailing");
      Layout = page.OpenLayout();

      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);
      origlabelwidth = Layout.intLabelWidth;
      Layout.OpenColumn();

      Layout.OpenGroupPanel("Mailing", ExtDesk_Icon.mail_item24, 360, 250);

      Layout.intLabelWidth = 120;

            // Mailing fields are free-text boxes bound straight to their columns, with no
            // auto-fill.
            Layout.CreateTextBox("Mail Carrier Route", 140, sqladdress.MailCarrierRoute, true);
            Layout.CreateTextBox("Mail Delivery Point", 140, sqladdress.MailDeliveryPoint, true);          
            Layout.CreateTextBox("COA", 140, sqladdress.COA, true);
            Layout.CreateTextBox("DSF", 140, sqladdress.DSF, true);
            Layout.CreateTextBox("FIPS", 140, sqladdress.FIPS, true);
            Layout.CreateTextBox("LOO", 140, sqladdress.LOO, true);
            Layout.CreateTextBox("LOT", 140, sqladdress.LOT, true);

      //  Done
      //
      Layout.CloseGroupPanel();

      Layout.CloseColumn();

      page.CloseLayout();
      page.TabIndex = 350;
    }
    public void PrepareControls_Other()
    {

      ExtDesk_TabPage   page;
      ExtDesk_Layout    Layout;
      int               origlabelwidth;


      //  Panel
      //
      page = this.CreateTabPage("Other");
      Layout = page.OpenLayout();

      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);
      origlabelwidth = Layout.intLabelWidth;
      Layout.OpenColumn();

      Layout.OpenGroupPanel("Other", ExtDesk_Icon.details24, 360, 250);

      Layout.intLabelWidth = 120;

            Layout.CreateTextBox("Public Service Comm", 140, sqladdress.PublicServiceComm, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_HospitalDistrict, 140, sqladdress.HospitalDistrict, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_ParkDistrict, 140, sqladdress.ParkDistrict, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SoilWaterDistrict, 140, sqladdress.SoilWaterDistrict, true);
            // The configurable McdCode label is bound to the StateMcdCode column.
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_McdCode, 140, sqladdress.StateMcdCode, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_McdName, 140, sqladdress.McdName, true);
      
      //  Done
      //
      Layout.CloseGroupPanel();

      Layout.CloseColumn();

      page.CloseLayout();
      page.TabIndex = 360;
    }
    public void PrepareControls_Political()
    {



      ExtDesk_TabPage   page;
      ExtDesk_Layout    Layout;
      int               origlabelwidth;


      //  Panel
      //
      page = this.CreateTabPage("Political");
      Layout = page.OpenLayout();

      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);
      origlabelwidth = Layout.intLabelWidth;
      Layout.OpenColumn();

      Layout.OpenGroupPanel("Political", ExtDesk_Icon.flag_green_24, 360, 250);

      Layout.intLabelWidth = 120;

            // Each district and precinct combobox auto-fills from a list kept on sqldatabase: CDs,
            // LDs, SDs, PrecinctCodes and PrecinctNames.
            ctlCD = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_CD, 140, this.sqladdress.CD);
            ctlCD.PrepareAutoFill(this.sqladdress.sqldatabase.CDs);

            ctlLD = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_LD, 140, this.sqladdress.LD);
            ctlLD.PrepareAutoFill(this.sqladdress.sqldatabase.LDs);

            ctlSD = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_SD, 140, this.sqladdress.SD);
            ctlSD.PrepareAutoFill(this.sqladdress.sqldatabase.SDs);

            ctlPrecinctCode = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_PrecinctCode, 140, this.sqladdress.PrecinctCode);
            ctlPrecinctCode.PrepareAutoFill(this.sqladdress.sqldatabase.PrecinctCodes);

            ctlPrecinctName = Layout.CreateComboBox_SmartLabel(context.globalLabel.Address_PrecinctName, 140, this.sqladdress.PrecinctName);
            ctlPrecinctName.PrepareAutoFill(this.sqladdress.sqldatabase.PrecinctNames);
      

            // The ward label is bound to the VoterWardCode column.
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_Ward, 140, sqladdress.VoterWardCode, true);
            Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CityCouncilDistrict, 140, sqladdress.CityCouncilDistrict, true);
      
      //  Done
      //
      Layout.CloseGroupPanel();

      Layout.CloseColumn();

      page.CloseLayout();
      page.TabIndex = 310;
    }

    //  Address Prepare Controls - user fields
    //
    public void PrepareControls_User()
    {
      ExtDesk_TabPage           page;
      ExtDesk_Layout            Layout;

      page = this.CreateTabPage("User");
      Layout = page.OpenLayout();
      
      Layout.EventHandler_Activity = new System.EventHandler(this.ActionActivity);
      Layout.EventHandler_ActivatePage = new System.EventHandler(page.OnActivatePage);

      // Ten user fields are laid out as two columns of five. Each caption comes from its own
      // global label.
      Layout.intLabelWidth = 110;
      Layout.OpenGroup("User Fields");
      Layout.OpenColumn();

      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField01, 250, sqladdress.User01, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField02, 250, sqladdress.User02, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField03, 250, sqladdress.User03, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField04, 250, sqladdress.User04, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField05, 250, sqladdress.User05, true);

      Layout.CloseColumn();

      Layout.OpenColumn();

      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField06, 250, sqladdress.User06, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField07, 250, sqladdress.User07, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField08, 250, sqladdress.User08, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField09, 250, sqladdress.User09, true);
      Layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField10, 250, sqladdress.User10, true);

      Layout.CloseColumn();
      Layout.CloseGroup();

      page.CloseLayout();
      page.TabIndex = 370;
    }




    /// <summary>
    /// OnNationChanged ignores events during initialization. This call applies the nation rules
    /// once, after the bound values are in place.
    /// </summary>
    protected override void PrepareControlsAfterBind()
    {
      SetNation();
    }

    
    //  ==========================================================================================================
    //   _    _           _   _    _    _____    _____           _______    _____    ____    _   _   _______    _____
    //  | |  | |    /\   | \ | |  | |  |  __ \  / ____|    /\   |__   __|  / ____|  / __ \  | \ | | |__   __|  / ____|
    //  | |__| |   /  \  |  \| |  | |  | |__) || |        /  \     | |    | |      | |  | | |  \| |    | |    | (___
    //  |  __  |  / /\ \ | . ` |  | |  |  ___/ | |       / /\ \    | |    | |      | |  | | | . ` |    | |     \___ \
    //  | |  | | / ____ \| |\  |  | |  | |     | |____  / ____ \   | |    | |____  | |__| | | |\  |    | |     ____) |
    //  |_|  |_|/_/    \_\_| \_|  |_|  |_|      \_____|/_/    \_\  |_|     \_____|  \____/  |_| \_|    |_|    |_____/
    //

    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }

    /// <summary>
    /// No File menu entries are added for this card.
    /// </summary>
    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
    {
    }

    public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
    {
      toolstrip.AddSeparator();
      // An AddressId of 0 means a new, unsaved record, so the label shows "New Address" instead of
      // a description.
      if (this.sqladdress.AddressId.Data == 0)
        ToolStripLabelDescription = toolstrip.AddLabel("New Address", null);
      else
        ToolStripLabelDescription = toolstrip.AddLabel(sqladdress.GetDescription(), null);
      // The label is shown in bold.
      ToolStripLabelDescription.SetFontBold();

    }

    //==========================================================================================================================
    //   _____     ______          _____  _____   _____    _____   _        ______    _____
    //  |  __ \   |  ____|   /\   |  __ \|  __ \ |_   _|  / ____| | |      |  ____|  / ____|
    //  | |__) |  | |__     /  \  | |  | | |  | |  | |   | |      | |      | |__    | (___
    //  |  _  /   |  __|   / /\ \ | |  | | |  | |  | |   | |      | |      |  __|    \___ \
    //  | | \ \   | |____ / ____ \| |__| | |__| | _| |_  | |____  | |____  | |____   ____) |
    //  |_|  \_\  |______/_/    \_\_____/|_____/ |_____|  \_____| |______| |______| |_____/
    //
    

    //  Read - reads a single record and binds tables/parameters
    //
    public override int Read(int intId)
    {
      //  Identify fields to read - addtions of all fields in associated objects
      //
      this.sqladdress.SelectColumn(this.sqladdress.AddressId);
      // Only selected columns are read and bound. A new bound field must be added to this list, or
      // it will not be loaded.
      this.sqladdress.SelectColumn(this.sqladdress.AddressTypeId);
      this.sqladdress.SelectColumn(this.sqladdress.BlockNumber);
      this.sqladdress.SelectColumn(this.sqladdress.BypassAddressConform);
      this.sqladdress.SelectColumn(this.sqladdress.CD);
      this.sqladdress.SelectColumn(this.sqladdress.City);
      this.sqladdress.SelectColumn(this.sqladdress.CityCouncilDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.COA);
      this.sqladdress.SelectColumn(this.sqladdress.Commissioner_PoliceJuryDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.County);
      this.sqladdress.SelectColumn(this.sqladdress.CountyCode);
      this.sqladdress.SelectColumn(this.sqladdress.CreateDate);
      this.sqladdress.SelectColumn(this.sqladdress.DSF);
      this.sqladdress.SelectColumn(this.sqladdress.FIPS);
      this.sqladdress.SelectColumn(this.sqladdress.HospitalDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.Judicial_AppealsCourtDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.Judicial_DistrictCourtDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.Judicial_JusticeofPeaceDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.Judicial_SupremeCourtDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.LD);
      this.sqladdress.SelectColumn(this.sqladdress.LOO);
      this.sqladdress.SelectColumn(this.sqladdress.LOT);
      this.sqladdress.SelectColumn(this.sqladdress.MailCarrierRoute);
      this.sqladdress.SelectColumn(this.sqladdress.MailDeliveryPoint);
      this.sqladdress.SelectColumn(this.sqladdress.McdName);
      this.sqladdress.SelectColumn(this.sqladdress.MultiUnitBuildingAddress);
      this.sqladdress.SelectColumn(this.sqladdress.NationCode);
      this.sqladdress.SelectColumn(this.sqladdress.ParkDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.PrecinctCode);
      this.sqladdress.SelectColumn(this.sqladdress.PrecinctName);
      this.sqladdress.SelectColumn(this.sqladdress.PublicServiceComm);
      this.sqladdress.SelectColumn(this.sqladdress.SchoolDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.SchoolSub_BoardDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.SD);
      this.sqladdress.SelectColumn(this.sqladdress.SoilWaterDistrict);
      this.sqladdress.SelectColumn(this.sqladdress.State);
      this.sqladdress.SelectColumn(this.sqladdress.StateBoard_BESE);
      this.sqladdress.SelectColumn(this.sqladdress.StateMcdCode);
      this.sqladdress.SelectColumn(this.sqladdress.Street);
      this.sqladdress.SelectColumn(this.sqladdress.Street2);
      this.sqladdress.SelectColumn(this.sqladdress.Street3);
      this.sqladdress.SelectColumn(this.sqladdress.StreetFraction);
      this.sqladdress.SelectColumn(this.sqladdress.StreetName);
      this.sqladdress.SelectColumn(this.sqladdress.StreetNumber);
      this.sqladdress.SelectColumn(this.sqladdress.UpdateDate);
      this.sqladdress.SelectColumn(this.sqladdress.User01);
      this.sqladdress.SelectColumn(this.sqladdress.User02);
      this.sqladdress.SelectColumn(this.sqladdress.User03);
      this.sqladdress.SelectColumn(this.sqladdress.User04);
      this.sqladdress.SelectColumn(this.sqladdress.User05);
      this.sqladdress.SelectColumn(this.sqladdress.User06);
      this.sqladdress.SelectColumn(this.sqladdress.User07);
      this.sqladdress.SelectColumn(this.sqladdress.User08);
      this.sqladdress.SelectColumn(this.sqladdress.User09);
      this.sqladdress.SelectColumn(this.sqladdress.User10);
      this.sqladdress.SelectColumn(this.sqladdress.ValidAddress);
      this.sqladdress.SelectColumn(this.sqladdress.VoterWardCode);
      this.sqladdress.SelectColumn(this.sqladdress.ZipCode);
      this.sqladdress.SelectColumn(this.sqladdress.ZipCode5);
      this.sqladdress.SelectColumn(this.sqladdress.Latitude);
      this.sqladdress.SelectColumn(this.sqladdress.Longitude);
      // Builds the data table from the columns selected above, so it must come after the last
      // SelectColumn.
      this.sqladdress.CreateDataTable();

      // The joins come before the joined voter columns are selected, since those columns belong to
      // the joined tables.
      this.sqlvoteraddress.Join_Voter_AsPrimary();
      this.sqlvoteraddress.Join_Address();

      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.ContactId);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.ContactAddressId);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.LastName);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.FirstName);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.MiddleName);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.BirthDate);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.Sex);
      this.sqlvoteraddress.SelectColumn(this.sqlvoteraddress.sqlvoter.DeleteDate);

      this.sqlvoteraddress.CreateDataTable();
      // Empty filter and sort strings give a view over all rows as read.
      this.sqlvoteraddress.CreateDataView("","");

      //  Process a new record
      //
      if (intId == 0)
      {
        // A new record defaults to type 1 and the committee's nation. It returns 0 without
        // querying, so the Voters grid stays empty.
        sqladdress.AddressTypeId.Data = 1;
                sqladdress.NationCode.Text = context.global.sqlcommitteeMaster.NationCode.Text;  

        return 0;
      }

      // Both reads below run inside one group opened here and closed at the end.
      base.SqlGroupOpen();

      // One integer parameter holding intId serves both selects.
      ExtCore_SqlParm parm = this.SqlGroupAddParm_Integer(intId);

      base.SqlGroupRead(this.sqladdress, this.sqladdress.SelectID_New(parm));

      bool here = false;


      // Reads the contact rows for the same address id.
      this.SqlGroupRead(this.sqlvoteraddress, this.sqlvoteraddress.SelectRowsForAddressFiltered(parm));
      
      base.SqlGroupClose();
      
      // RecordID follows the id actually read, which stays 0 when no row came back.
      this.sqladdress.RecordID = this.sqladdress.AddressId.Data;


      //  Check for successful read
      //
      int intreturn = 0;
      // No row means the id was not found. The error is shown, and a return of 1 signals failure,
      // while 0 means success.
      if (this.sqladdress.dtable.Rows.Count == 0)
      {
        ExtDesk_Util.DisplayError("Address " + intId.ToString() + " not found.");
        intreturn = 1;
      }


      return intreturn;


    }

    //  SetNation - sets up for state or province as specified by selected nation
    //
    public void SetNation()
    {
      string                    natcode = "";
      string                    statelabel = "";


      // The helper returns the selected nation code and its state label, and all of the following
      // branches use them.
      TrlDesk_ComboBox.GetNationCodeAndStateLabel(ctlNation, out natcode, out statelabel);
      switch(natcode)
      {
        // Canada gets a state pick list through the overlay. Address conforming is forced off by
        // checking Bypass and disabling the box.
        case "CA":
          TrlDesk_TextBox.SetupComboboxOverlay_States(context, this.ctlState, natcode);
          // Building the overlay can undo read-only, so it is applied again when edits are
          // blocked.
          if (this.PreventAddressEdit == true) this.ctlState.SetReadOnly(true);
          this.ctlBypassAddressConform.Enabled = false;
          this.ctlBypassAddressConform.Checked = true;
          break;

        // The United States also gets the overlay. This is the only case where the user may change
        // Bypass, and the box is reset to unchecked on every call, replacing the bound value.
        case "US":
          TrlDesk_TextBox.SetupComboboxOverlay_States(context, this.ctlState, natcode);
          if (this.PreventAddressEdit == true) ctlState.SetReadOnly(true);
          this.ctlBypassAddressConform.Enabled = true;
          this.ctlBypassAddressConform.Checked = false;
          break;

        // Any other nation, or none, removes the overlay, so the state is typed freely. Bypass is
        // then checked and locked.
        default:
          //  Delete overlay if present
          //  Direct State Entry
          this.ctlState.DeleteComboBoxOverlayIfPresent();
          this.ctlBypassAddressConform.Enabled = false;
          this.ctlBypassAddressConform.Checked = true;
          break;
      }

      // With no division label, or the word "none", the state label is blanked and the postal
      // label is generic.
      if (statelabel == "" || statelabel == "none")
      {
        this.ctlState.ctlLabel.Text = "";
        this.ctlZipCode.ctlLabel.Text = "Postal Code:";
      } 
      else
      {
        // For example, a label of "Province" gives "Province:".
        this.ctlState.ctlLabel.Text = statelabel + ":";

        // "Zip Code:" appears only for the US, or when no nation is chosen and the committee's
        // nation is US. Canada, for example, gets "Postal Code:".
        if (natcode == "US" || (context.global.sqlcommitteeMaster.NationCode.Text == "US" && natcode == "")) this.ctlZipCode.ctlLabel.Text = "Zip Code:"; else this.ctlZipCode.ctlLabel.Text = "Postal Code:";

      }
      bool here = false;


    }




    //  Specify which control receives initial focus
    //
    public override void SpecifyInitialFocus()
    {
        // The cursor starts in the first street line.
        Control_Select = ctlStreet;
    }




    //  Validate the data before proceeding
    //
    public override int Validate()
    {
      DialogResult r;

      int                   adraddressid;
      string                natcode = "";


      // An empty natcode searches with a blank nation.
      if (this.ctlNation.SelectedIndex != -1) natcode = this.ctlNation.GetCode();

      //  We need to determine if there has been a change in the actual address fields
      //  If there has, we need to find an exisiting match, and if we do,
      //    then merge this record into the other record
      //
      adraddressid = TrlCore_SqlTable_Address.IfExists_Static(context, null, natcode, ctlState.Text, ctlCity.Text, ctlStreet.Text, ctlStreet2.Text, ctlStreet3.Text, ctlZipCode.Text);

      // A match on this record's own id passes silently. Only a new record or a different match
      // needs handling.
      if (adraddressid != 0)
      {
        //  New from Form Entry
        //
        if (this.CreateNewFlag == true)
        {
          // A new record may never duplicate an existing address. The nonzero return stops the
          // save.
          ExtDesk_Util.DisplayError("Update operation rejected -- address already exists.");
          return 1;
        }

        //  Check for initial match on itself and if it is a merge operation
        //
        if (adraddressid != sqladdress.AddressId.Data)
        {
          
          // The text explains the merge and that the destination record's data takes priority.
          string msg;

          msg = "Changes to the actual address fields in this record will cause this record to match another address record, " +
            " resulting in this address record being merged into the other address record.  " +
            "Data in the destination address record will take priority in the merge operation.  " + "Do you wish to proceed?";

          // Any answer other than OK returns 1 and cancels the save. After OK, ActionApply repeats
          // the lookup and performs the merge.
          r = ExtDesk_MessageBox.VerifyIntent(this, msg);
          if (r != DialogResult.OK)
          {
            return 1;
          }
        }
        
      }

      // Zero means no conflict, or a merge the user confirmed.
      return 0;
    }
  }



}
