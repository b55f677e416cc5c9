using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Data;
using System.Diagnostics;
using System.Threading.Tasks;

namespace TrlDeskNet
{
public class TrlDesk_GroupPanel_VoterAddress : ExtDesk_GroupPanel
{

  // **********************
  // *** From Base File ***
  // **********************
  public TrlDesk_Card_Voter CardVoter;
  public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
  public DataRow Datarow;
  public EventHandler EventHandler_Activity;
  public ExtCore_Delegate_NoParms Refresh;
  public TrlDesk_Panel_VoterAddress Panelvoteraddress;

  // ******************
  // *** Local Data ***
  // ******************
  private bool AddressCorrected = false;
  private bool AddressMoved = false;
  public bool SkipSettingParentContainerSize = false;

  public TrlCore_SqlTable_Address sqladdress;
  public TrlCore_SqlTable_Voter sqlvoter;
  public TrlCore_SqlTable_VoterAddress sqlvoteraddress;
  public TrlCore_SqlTable_VoterAddress sqlvoteraddressOther;

  private TrlDesk_GroupPanel_VoterAddress_Voter GroupPanelvoteraddressvoter;
  private TrlDesk_GroupPanel_VoterAddress GroupPanelvoteraddressPrimary;
  private TrlDesk_GroupPanel_VoterAddress GroupPanelvoteraddressSecondary;
  private bool VotersLoaded = false;
  private char DisplayStyle = 'T';
  private int WidthWiderThanTabPanel;

  private ExtDesk_TabPanel TabPanelx { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageDistrict { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageDistrictOther { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageFlags { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageGeneral { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageMap { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageUser { get; set; }
  private ExtDesk_TabPanelPage TabPanelPageVoter { get; set; }
  private ExtDesk_TabPage TabpageDistrictOther { get; set; }
  private int HeightTallerThanTabPanel { get; set; }

  public ExtCore_ArrayList ArraylistCorrections;         
  public ExtCore_ArrayList ArraylistGroupPanels;
  public ExtCore_ArrayList ArraylistMoves;  
  
  public ExtDesk_CheckBox ctlFlag_DefaultDisplay;               private ExtDesk_CheckBox ctlFlag_Former;
  public ExtDesk_CheckBox ctlFlag_Home;
  public ExtDesk_CheckBox ctlFlag_Mailing;
  public ExtDesk_CheckBox ctlFlag_MainHome;
  public ExtDesk_CheckBox ctlFlag_MainWork;
  public ExtDesk_CheckBox ctlFlag_OtherHome;
  public ExtDesk_CheckBox ctlFlag_OtherWork;
  public ExtDesk_CheckBox ctlFlag_Registration;
  public ExtDesk_CheckBox ctlFlag_Work;
  
  private ExtDesk_RichTextPanel ctlFullAddress;

  public ExtDesk_DecimalBox ctlLatitude;
  public ExtDesk_DecimalBox ctlLongitude;

  private ExtDesk_TabControl TabControl;
  private ExtDesk_TabPage TabpageDistrict;
  private ExtDesk_TabPage TabpageFlags; 
  private ExtDesk_TabPage TabpageGeneral; 
  private ExtDesk_TabPage TabpageUser; 
  private ExtDesk_TabPage TabpageVoter; 

  private ExtDesk_TextBox ctlCD;
  private ExtDesk_TextBox ctlCommishDistrict;
  private ExtDesk_TextBox ctlCounty;
  private ExtDesk_TextBox ctlCountyCode;
  private ExtDesk_TextBox ctlLD;
  private ExtDesk_TextBox ctlPrecinctCode;
  private ExtDesk_TextBox ctlPrecinctName;
  private ExtDesk_TextBox ctlSD;
  private ExtDesk_TextBox ctlUser01;
  private ExtDesk_TextBox ctlUser02;
  private ExtDesk_TextBox ctlUser03;
  private ExtDesk_TextBox ctlUser04;
  private ExtDesk_TextBox ctlUser05;
  private ExtDesk_TextBox ctlUser06;
  private ExtDesk_TextBox ctlUser07;
  private ExtDesk_TextBox ctlUser08;
  private ExtDesk_TextBox ctlUser09;
  private ExtDesk_TextBox ctlUser10;
  private ExtDesk_TextBox ctlVoterWardCode;

  public ExtDesk_ToolStrip Toolstrip;
  public ExtDesk_ToolStripButton ToolstripButtonCorrect;
  public ExtDesk_ToolStripButton ToolstripButtonDelete;
  public ExtDesk_ToolStripButton ToolstripButtonDirectionFrom;
  public ExtDesk_ToolStripButton ToolstripButtonDirectionTo;
  public ExtDesk_ToolStripButton ToolstripButtonEditMaster;
  public ExtDesk_ToolStripButton ToolstripButtonMap;
  public ExtDesk_ToolStripButton ToolstripButtonMove;
  public ExtDesk_ToolStripButton ToolstripButtonRestore;
  public ExtDesk_ToolStripButton ToolstripButtonUndo;
  public ExtDesk_ToolStripPanel ToolstripPanel;

  public TrlDesk_GroupPanel_VoterAddress(TrlCore_Context context, Bitmap bitmap) : 
    base(context, 760, 190, bitmap)
  {
    ArraylistCorrections = new ExtCore_ArrayList(context);
    ArraylistMoves = new ExtCore_ArrayList(context); 
  }

  // ************************
  // *** Processing Logic ***
  // ************************
  public bool ActionNew()
  {
    Datarow = sqlvoteraddress.drow;

    TrlDesk_Compact_Move_VoterAddress dialog = new TrlDesk_Compact_Move_VoterAddress(context, CardVoter);
    dialog.ProcessVotersAtSameAddress = false;
    dialog.CurrentAddressID = AddressIDBeforeSave;
    dialog.sqlvoteraddress = sqlvoteraddress;
    dialog.sqladdress = sqlvoteraddress.sqladdress;      
    dialog.IsNew = true;
    dialog.LaunchAsModalDialog();
    try {
      if (dialog.DialogResult == DialogResult.Cancel) return true;
    } finally { dialog.FreeResources(); }
    sqlvoteraddress.AttachDataRow(Datarow);
    sqlvoteraddress.ContactId.Data = sqlvoter.ContactId.Data;
    sqlvoteraddress.SetData(); 
    SetAddressBlock();
    SetVoterRecord();
    EnableSaveButton();
    return false;
  }

  public void ActionStyle(char chrStyle)
  {
    switch (chrStyle)
    {
    case 'T':
      if (DisplayStyle == 'T') return;
      if (DisplayStyle == 'P'){ ActionStyle_PanelToTab(); return; }
      throw new ExtCore_Exception();

    case 'P':
      if (DisplayStyle == 'P') return;
      if (DisplayStyle == 'T'){ ActionStyle_TabToPanel(); return; }
      throw new ExtCore_Exception();

    default: throw new ExtCore_Exception();
    }
  }

  public void ActionStyle_PanelToTab()
  {
    Controls.Remove(GroupPanelvoteraddressvoter);
    GroupPanelvoteraddressvoter.Left = 0;
    GroupPanelvoteraddressvoter.Top = 0;   
    TabPanelPageVoter.Controls.Add(GroupPanelvoteraddressvoter);
    Height -= GroupPanelvoteraddressvoter.Height + 10;
    DisplayStyle = 'T';
  }

  public void ActionStyle_TabToPanel()
  {
    TabPanelPageVoter.Controls.Clear();     
    GroupPanelvoteraddressvoter.Left = TabPanelx.Left; 
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - tabcontrol.left = " + TabPanelx.Left.ToString());
    GroupPanelvoteraddressvoter.Top = TabPanelx.Bottom + 10;  
    panel.Controls.Add(GroupPanelvoteraddressvoter);
    Height += GroupPanelvoteraddressvoter.Height + 10;
    DisplayStyle = 'P';
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - .left = " + GroupPanelvoteraddressvoter.Left.ToString());
  }

  public void EnableSaveButton()
  {
    CardVoter.BoundControlsUpdated = true;
    CardVoter.SetControlButtonsEnableState();
  }

  public void GetData()
  {
    sqlvoteraddress.GetData(Datarow);
  }

  public bool IsFlagAvailable_MainHome()
  {
    if (Datarow != sqlvoteraddress.drow) throw new ExtCore_Exception();
    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;
      if (groupPanel.ctlFlag_MainHome.Checked) return false;
    }
    return true;
  }

  public bool IsFlagAvailable_MainWork()
  {
    if (Datarow != sqlvoteraddress.drow) throw new ExtCore_Exception();
    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;
      if (groupPanel.ctlFlag_MainWork.Checked) return false;
    }
    return true;
  }

  public async Task<int> LoadMap()
  {
    sqlvoteraddress.GetData(Datarow);
    await Prepare_Map();
    return 0;
  }

  public void LoadOtherVoters()
  {
    sqlvoteraddress.GetData(Datarow);
    GroupPanelvoteraddressvoter.Load(sqladdress.AddressId.Data);
    VotersLoaded = true;
  }

  public void OnCheckedChanged_DefaultDisplay(object sender, EventArgs eventargs)
  {

    if (ctlFlag_DefaultDisplay.Checked == false) {
      ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = true;
      ctlFlag_DefaultDisplay.Checked = true;
      ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = false;
      string strLine = "The Default Display flag must be set on for exactly one of the addresses at all times.  If you ";
      strLine = strLine + "want to set the flag on for another address, check the Default Display checkbox on that address.  ";
      strLine = strLine + "The flag for this address will then automatically be turned off.";
      ExtCore_Util.DisplayInformation(context, this, strLine);
      return;
    }

    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;

      if (groupPanel.ctlFlag_DefaultDisplay.Checked == false) continue;
      groupPanel.ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = true;
      groupPanel.ctlFlag_DefaultDisplay.Checked = false;
      groupPanel.ctlFlag_DefaultDisplay.Extension.SkipEventProcessing = false;
      groupPanel.GetData();
      groupPanel.sqlvoteraddress.Flag_DefaultDisplay.Data = false;
      groupPanel.SetData();

      groupPanel.SetFlagsDescription();
      EnableSaveButton();
    }

    GetData();
    sqlvoteraddress.Flag_DefaultDisplay.Data = ctlFlag_DefaultDisplay.Checked;
    SetData();
    EnableSaveButton();
    SetVoterRecord();
    SetFlagsEnableStatusAll();
    CardVoter.SetAddressLabel();
    Text = sqlvoteraddress.GetFlagsDescription();
  }

  public void OnCheckedChanged_Home(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    if (ctlFlag_Home.Checked == true) {
      if (!sqlvoteraddress.IsPrimaryHomeSpecified()) {
        sqlvoteraddress.Flag_MainHome.Data = true;
        ctlFlag_MainHome.Checked = true;
      } else {
        sqlvoteraddress.Flag_OtherHome.Data = true;
        ctlFlag_OtherHome.Checked = true;
      }
    } else {
      if (ctlFlag_MainHome.Checked == true) { sqlvoteraddress.Flag_MainHome.Data = false; ctlFlag_MainHome.Checked = false; }
      if (ctlFlag_OtherHome.Checked == true) { sqlvoteraddress.Flag_OtherHome.Data = false; ctlFlag_OtherHome.Checked = false; }
    }

    EnableSaveButton();
    sqlvoteraddress.SetData();
    SetVoterRecord();
    SetFlagsEnableStatus();
    Text = sqlvoteraddress.GetFlagsDescription();
  }

  public void OnCheckedChanged_Mailing(object sender, EventArgs eventargs)
  {

    if (ctlFlag_Mailing.Checked == false) {
      ctlFlag_Mailing.Extension.SkipEventProcessing = true;
      ctlFlag_Mailing.Checked = true;
      ctlFlag_Mailing.Extension.SkipEventProcessing = false;
      string strLine = "The Mailing flag must be set on for exactly one of the addresses at all times.  If you ";
      strLine = strLine + "want to set the flag on for another address, check the Mailing checkbox on that address.  ";
      strLine = strLine + "The flag for this address will then automatically be turned off.";
      ExtCore_Util.DisplayInformation(context, this, strLine);
      return;
    }

    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;

      if (groupPanel.ctlFlag_Mailing.Checked == false) continue;
      groupPanel.ctlFlag_Mailing.Extension.SkipEventProcessing = true;
      groupPanel.ctlFlag_Mailing.Checked = false;
      groupPanel.ctlFlag_Mailing.Extension.SkipEventProcessing = false;
      groupPanel.GetData();
      groupPanel.sqlvoteraddress.Flag_Mailing.Data = false;
      groupPanel.SetData();
      groupPanel.SetFlagsDescription();
      EnableSaveButton();
    }

    GetData();
    sqlvoteraddress.Flag_Mailing.Data = this.ctlFlag_Mailing.Checked;
    sqlvoter.AddressMailingId.Data = sqlvoteraddress.AddressId.Data;
    SetData();
    EnableSaveButton();
    SetVoterRecord();
    SetFlagsEnableStatusAll();
    Text = sqlvoteraddress.GetFlagsDescription();
  }


  public void OnCheckedChanged_MainHome(object sender, EventArgs eventargs)
  {
    if (Datarow == null) throw new ExtCore_Exception();

    if (this.ctlFlag_MainHome.Checked == true) {

      foreach (object obj in ArraylistGroupPanels)
      {
        if (obj is DataRow) continue;
        TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
        if (groupPanel == this) continue;
        if (groupPanel.ctlFlag_Former.Checked) continue;

        if (groupPanel.ctlFlag_MainHome.Checked == false) continue;
        groupPanel.GetData();
        groupPanel.ctlFlag_MainHome.SetCheckedWithoutFiringEvents(false);
        groupPanel.sqlvoteraddress.Flag_MainHome.Data = false;
        groupPanel.ctlFlag_OtherHome.Checked = true;
        groupPanel.sqlvoteraddress.Flag_OtherHome.Data = true;
        groupPanel.SetData();
        groupPanel.SetFlagsDescription();
        EnableSaveButton();
      }

      GetData();
      sqlvoteraddress.Flag_MainHome.Data = true;
      sqlvoteraddress.Flag_OtherHome.Data = false;
      SetData();  
      ctlFlag_OtherHome.Checked = false;
      SetVoterRecord();
    } else {
      GetData();
      sqlvoteraddress.Flag_MainHome.Data = false;
      sqlvoteraddress.Flag_OtherHome.Data = true;
      SetData();
      ctlFlag_OtherHome.Checked = true;
      sqlvoter.AddressMainHomeId.NullValue = true;
      CardVoter.SetAddressLabelsOld();
    }
    EnableSaveButton();
    sqlvoteraddress.SetData();
    SetVoterRecord();
    SetFlagsEnableStatusAll();
    SetFlagsDescription();
    return;
  }

  public void OnCheckedChanged_MainWork(object sender, EventArgs eventargs)
  {
    if (Datarow == null) throw new ExtCore_Exception();

    if (this.ctlFlag_MainWork.Checked == true) {          

      foreach (object obj in ArraylistGroupPanels)
      {
        if (obj is DataRow) continue;
        TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
        if (groupPanel == this) continue;
        if (groupPanel.ctlFlag_Former.Checked) continue;

        if (groupPanel.ctlFlag_MainWork.Checked == false) continue;
        groupPanel.GetData();
        groupPanel.ctlFlag_MainWork.SetCheckedWithoutFiringEvents(false);
        groupPanel.sqlvoteraddress.Flag_MainWork.Data = false;
        groupPanel.ctlFlag_OtherWork.Checked = true;
        groupPanel.sqlvoteraddress.Flag_OtherWork.Data = true;
        groupPanel.SetData();
        groupPanel.SetFlagsDescription();
        EnableSaveButton();
      }

      GetData();
      sqlvoteraddress.Flag_MainWork.Data = true;
      sqlvoteraddress.Flag_OtherWork.Data = false;
      SetData();  
      ctlFlag_OtherWork.Checked = false;
      SetVoterRecord();
    } else {
      GetData();
      sqlvoteraddress.Flag_MainWork.Data = false;
      sqlvoteraddress.Flag_OtherWork.Data = true;
      SetData();
      ctlFlag_OtherWork.Checked = true;
      sqlvoter.AddressMainWorkId.NullValue = true;
      CardVoter.SetAddressLabelsOld();
    }
    EnableSaveButton();
    sqlvoteraddress.SetData();
    SetVoterRecord();
    SetFlagsEnableStatusAll();
    SetFlagsDescription();
    return;
  }

  public void OnCheckedChanged_OtherHome(object sender, EventArgs eventargs)
  {
  }

  public void OnCheckedChanged_OtherWork(object sender, EventArgs eventargs)
  {
  }

  public void OnCheckedChanged_Registration(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    if (ctlFlag_Registration.Checked == true) {

      foreach (object obj in ArraylistGroupPanels)
      {
        if (obj is DataRow) continue;
        TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
        if (groupPanel == this) continue;
        if (groupPanel.ctlFlag_Former.Checked) continue;

        if (groupPanel.ctlFlag_Registration.Checked == false) continue;
        groupPanel.ctlFlag_Registration.Extension.SkipEventProcessing = true;
        groupPanel.ctlFlag_Registration.Checked = false;
        groupPanel.ctlFlag_Registration.Extension.SkipEventProcessing = false;

        groupPanel.Datarow[sqlvoteraddress.Flag_Registration.GridColName] = false;
        EnableSaveButton();
      }
    } else {
      sqlvoter.AddressRegistrationId.NullValue = true;
    }

    sqlvoteraddress.Flag_Registration.Data = this.ctlFlag_Registration.Checked;
    EnableSaveButton();
    sqlvoteraddress.SetData();
    SetVoterRecord();

    SetFlagsEnableStatusAll();
    Text = sqlvoteraddress.GetFlagsDescription();
  }

   public void OnCheckedChanged_Work(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    if (this.ctlFlag_Work.Checked == true) {
      if (!sqlvoteraddress.IsPrimaryWorkSpecified()) {
        sqlvoteraddress.Flag_MainWork.Data = true;
        this.ctlFlag_MainWork.Checked = true;
      } else {
        sqlvoteraddress.Flag_OtherWork.Data = true;
        this.ctlFlag_OtherWork.Checked = true;
      }
    } else {
      if (this.ctlFlag_MainWork.Checked == true) { sqlvoteraddress.Flag_MainWork.Data = false; this.ctlFlag_MainWork.Checked = false; }
      if (this.ctlFlag_OtherWork.Checked == true) { sqlvoteraddress.Flag_OtherWork.Data = false; this.ctlFlag_OtherWork.Checked = false; }
    }

    EnableSaveButton();
    sqlvoteraddress.SetData();
    SetVoterRecord();
    SetFlagsEnableStatus();
    Text = sqlvoteraddress.GetFlagsDescription();
  }

  public void OnClickCorrect(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    TrlDesk_Compact_Move_VoterAddress dialog = new TrlDesk_Compact_Move_VoterAddress(context, CardVoter);
    dialog.ProcessVotersAtSameAddress = true;
    dialog.CurrentAddressID = AddressIDBeforeSave;
    dialog.sqlvoteraddress = sqlvoteraddress;
    dialog.sqladdress = sqlvoteraddress.sqladdress;
    dialog.IsCorrect = true;
    dialog.Prepare();
    dialog.ArrayListMoves = ArraylistMoves;
    dialog.ArrayListCorrections = ArraylistCorrections;
    dialog.ctlStreet.Text = sqlvoteraddress.sqladdress.Street.Text;
    dialog.ctlStreet2.Text = sqlvoteraddress.sqladdress.Street2.Text;
    dialog.ctlStreet3.Text = sqlvoteraddress.sqladdress.Street3.Text;
    dialog.ctlCity.Text = sqlvoteraddress.sqladdress.City.Text;
    dialog.ctlState.Text = sqlvoteraddress.sqladdress.State.Text;
    if (dialog.ctlState.comboboxOverlay != null) dialog.ctlState.comboboxOverlay.SetIndex_Code(dialog.ctlState.Text);
    dialog.ctlZipCode.Text = sqlvoteraddress.sqladdress.ZipCode.Text;
    dialog.ctlNation.SetIndex_Code(sqlvoteraddress.sqladdress.NationCode.Text);
    dialog.LaunchAsModalDialog();
    try {
      if (dialog.DialogResult == DialogResult.Cancel) { sqlvoteraddress.GetData(Datarow); return; }
    } finally { dialog.FreeResources(); }
    if (sqladdress.AddressId.Data == this.AddressIDBeforeSave) {
      sqlvoteraddress.GetData(Datarow);
    } else {
      sqlvoteraddress.SetData();
      SetAddressBlock();
      SetVoterRecord();
      EnableSaveButton();
      AddressCorrected = true;
      ctlFullAddress.richtextbox.Text = sqlvoteraddress.GetFullAddress();
      SetActionLabels();
      CardVoter.SetAddressLabel();
    }
    return;
  }

  public void OnClickDelete(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    DialogResult dlgrslt;
    string strLine;

    if (sqlvoteraddress.drow.RowState == DataRowState.Added) {    // if this is a new row, blow it away


      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sqlvoteraddress.dtable.rows.count bef = " + sqlvoteraddress.dtable.Rows.Count.ToString());

      if ( sqlvoter.AddressDefaultDisplayId.Data == sqladdress.AddressId.Data ) 
        { sqlvoter.DefaultDisplayAddressType.Data = 0; sqlvoter.AddressDefaultDisplayId.NullValue = true; }
      if ( sqlvoter.AddressMailingId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMailingId.NullValue = true;
      if ( sqlvoter.AddressMainHomeId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMainHomeId.NullValue = true;
      if ( sqlvoter.AddressRegistrationId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressRegistrationId.NullValue = true;
      if ( sqlvoter.AddressMainWorkId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMainWorkId.NullValue = true;
      sqlvoteraddress.dtable.Rows.Remove(sqlvoteraddress.drow);
      sqlvoteraddress.dtable.ActiveRowCount--;
      sqlvoteraddress.SqlInitialize();
      sqlvoteraddress.drow = null;

      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sqlvoteraddress.dtable.rows.count aft = " + sqlvoteraddress.dtable.Rows.Count.ToString());

      ArraylistGroupPanels.Remove(this);
      Refresh();
      CardVoter.SetAddressLabel();
      CardVoter.TabpageAddress.DrawTabItem(true);
      this.Dispose();

    } else if (sqlvoteraddress.Flag_Former.Data) {      // if this is a non-current row (read from table), delete it physically
      OnClickDelete_Physical(sender, eventargs);
      CardVoter.SetAddressLabel();
      CardVoter.TabpageAddress.DrawTabItem(true);
    } else {

      strLine = "This address record will be marked as no longer current.  Do you wish to proceed?";
      strLine = strLine + "\n\n(To physicaly delete this address record, first proceed with this operation by pressing OK.  Then, ";
      strLine = strLine + "display all addresses by unchecking 'Current Addresses Only'.  Then invoke the 'Delete' operation again ";
      strLine = strLine + "against this address record.)";
      dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, strLine);
      if (dlgrslt != DialogResult.OK) return;

      sqlvoteraddress.Flag_Former.Data = true;

      if ( sqlvoter.AddressDefaultDisplayId.Data == sqladdress.AddressId.Data ) 
        { sqlvoter.DefaultDisplayAddressType.Data = 0; sqlvoter.AddressDefaultDisplayId.NullValue = true; }
      if ( sqlvoter.AddressMailingId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMailingId.NullValue = true;
      if ( sqlvoter.AddressMainHomeId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMainHomeId.NullValue = true;
      if ( sqlvoter.AddressRegistrationId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressRegistrationId.NullValue = true;
      if ( sqlvoter.AddressMainWorkId.Data == sqladdress.AddressId.Data ) sqlvoter.AddressMainWorkId.NullValue = true;

      sqlvoteraddress.SetData();

      SetFormerLabel();
      SetActionLabels();
      SetFlagsEnableStatus();
      Text = sqlvoteraddress.GetFlagsDescription();

      CardVoter.SetAddressLabel();

      EnableSaveButton();
      Refresh();
    }
  }

  public void OnClickDelete_Physical(object sender, EventArgs eventargs)
  {

    sqlvoteraddress.GetData(Datarow);
    DialogResult dlgrslt;
    string strLine;


    strLine = "This address record will be physically deleted.  Do you wish to proceed?";
    dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, strLine);
    if (dlgrslt != DialogResult.OK) return;

    if (sqlvoteraddress.drow.RowState != DataRowState.Added)
      sqlvoteraddress.DeletedList.Add(sqlvoteraddress.ContactAddressId.Data);
    sqlvoteraddress.drow.Delete();
    sqlvoteraddress.dtable.ActiveRowCount--;



    ArraylistGroupPanels.Remove(this);
    EnableSaveButton();
    Refresh();
  }

  public void OnClickDirectionFrom(object sender, EventArgs eventargs)
  {
    switch (Panelvoteraddress.ToolStripComboboxMapProvider.GetID())
    {
      case 5690: break;
      case 5698: break;
      case 5717: OnClickDirectionFrom_Mapquest(); break;
      case 5701: break;
    }
    return;
  }
  
  public void OnClickDirectionFrom_Mapquest()
  {
    string mapquestURL;
    TrlCore_SqlTable_Address sqladdress;
    TrlCore_SqlTable_Committee sqlcommittee;

    sqladdress = sqlvoteraddress.sqladdress;
    sqlcommittee = context.global.sqlcommitteeLogon;
    sqlvoteraddress.GetData(Datarow);
    mapquestURL = "http://www.mapquest.com/maps?";
    mapquestURL = mapquestURL + ExtCore_Mapquest.GetDirAddr_Static(context, "1", sqladdress.Street.Text, sqladdress.City.Text, sqladdress.State.Text, sqladdress.ZipCode.Text, null);
    mapquestURL = mapquestURL + ExtCore_Mapquest.GetDirAddr_Static(context, "2", sqlcommittee.Address1.Text, sqlcommittee.City.Text, sqlcommittee.State.Text, sqlcommittee.ZipCode.Text, null);
    Process.Start(mapquestURL);
    return;
  }

  public void OnClickDirectionTo(object sender, EventArgs eventargs)
  {
    switch (Panelvoteraddress.ToolStripComboboxMapProvider.GetID())
    {
      case 5690: break;
      case 5698: break;
      case 5717: OnClickDirectionTo_Mapquest(); break;
      case 5701: break;
    }
    return;
  }

  public void OnClickDirectionTo_Mapquest()
  {
    string mapquestURL;
    TrlCore_SqlTable_Address sqladdress;
    TrlCore_SqlTable_Committee sqlcommittee;

    sqladdress = sqlvoteraddress.sqladdress;
    sqlcommittee = context.global.sqlcommitteeLogon;
    sqlvoteraddress.GetData(Datarow);
    mapquestURL = "http://www.mapquest.com/maps?";
    mapquestURL = mapquestURL + ExtCore_Mapquest.GetDirAddr_Static(context, "2", sqladdress.Street.Text, sqladdress.City.Text, sqladdress.State.Text, sqladdress.ZipCode.Text, null);
    mapquestURL = mapquestURL + ExtCore_Mapquest.GetDirAddr_Static(context, "1", sqlcommittee.Address1.Text, sqlcommittee.City.Text, sqlcommittee.State.Text, sqlcommittee.ZipCode.Text, null);
    Process.Start(mapquestURL);
    return;
  }

  public void OnClickEditMasterAddress(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    TrlDesk_Card_Address dialog = new TrlDesk_Card_Address(context, CardVoter);
    dialog.RecordID = sqladdress.AddressId.Data;

    switch(((TrlCore_SqlTable)sqlvoteraddress).sqldatabase.DatabaseName.ToLower())
    {
      case "belmerel":
        break;

      default:
        dialog.PreventAddressEdit = true;
        break;
    }

    dialog.ShowDeleteButton = false;
    dialog.LaunchAsMDIForm(true, null);

    CardVoter.SetAddressLabel();  
    return;
  }

  public void OnClickMap(object sender, EventArgs eventargs)
  {
    if (Panelvoteraddress == null) return;            

    OnClickMap_Google();
    return;
  }
	  
  public void OnClickMap_Google()
  {
    string addrStreetDetail;
    string strURL;
    TrlCore_SqlTable_Address sqladdress;

    sqladdress = sqlvoteraddress.sqladdress;
    sqlvoteraddress.GetData(Datarow);
    addrStreetDetail = sqladdress.Street.Text;
    if (sqladdress.Street2.Text != "") addrStreetDetail = addrStreetDetail + ", " + sqladdress.Street2.Text;
    if (sqladdress.Street3.Text != "") addrStreetDetail = addrStreetDetail + ", " + sqladdress.Street3.Text;

    strURL = ExtCore_GoogleMap.GetUrl_Static(context, addrStreetDetail, sqladdress.City.Text, sqladdress.State.Text, sqladdress.ZipCode.Text, sqladdress.NationCode.Text);

    Process.Start(strURL);
    return;
  }

  public void OnClickMap_Mapquest()
  {
    string mapquestURL;
    TrlCore_SqlTable_Address sqladdress;
    
    sqladdress = sqlvoteraddress.sqladdress;
    sqlvoteraddress.GetData(Datarow);

    string strNation;
    if (sqladdress.NationCode.Text == "")
      strNation = context.global.NationCode; else
      strNation = sqladdress.NationCode.Text;

    mapquestURL = "http://www.mapquest.com/maps?";
    mapquestURL = mapquestURL + ExtCore_Mapquest.GetAddr_Static(context, sqladdress.Street.Text, sqladdress.City.Text, sqladdress.State.Text, sqladdress.ZipCode.Text, strNation);
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " voteraddressDataRow " + sqladdress.NationCode.Text);
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " nation used in URL " + strNation);
    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " strURL " + mapquestURL);
    Process.Start(mapquestURL);
    return;
  }

  public void OnClickMap_VirtualEarth()
  {
    ExtDesk_Card_VirtualEarth dialog;

    string strName;
    string strAddress;
    string strURL;
 
    strName = sqlvoter.FirstName.Text;
    if (sqlvoter.LastName.Text != "") strName = strName + " " + sqlvoter.LastName.Text;
    sqlvoteraddress.GetData(Datarow);
    strURL = "http://www.mapquest.com/maps?";
    string strz = sqlvoteraddress.sqladdress.City.Text.Replace(' ', '+');
    strURL = strURL + "city=" + strz;
    strURL = strURL + "&state=" + sqlvoteraddress.sqladdress.State.Text;
    string strStreet = sqlvoteraddress.sqladdress.Street.Text.Replace(' ', '+');
    strURL = strURL + "&address=" + strStreet;
    strURL = strURL + "&zipcode=" + sqlvoteraddress.sqladdress.ZipCode.Text;
    strAddress = sqlvoteraddress.sqladdress.Street.Text + ", " + sqlvoteraddress.sqladdress.City.Text + ", " + sqlvoteraddress.sqladdress.State.Text + "  " + sqlvoteraddress.sqladdress.ZipCode.Text;
    dialog = new ExtDesk_Card_VirtualEarth(context);
    PositionAndSizeMap(dialog);
    dialog.Launch(CardVoter.formContainer, strName, strAddress, strURL);
  }

  public void OnClickMove(object sender, EventArgs eventargs)
  {
    sqlvoteraddress.GetData(Datarow);

    sqlvoteraddress.CreateUnattachedDataRow();

    DataRow drowOld = sqlvoteraddress.drow;

    sqlvoteraddress.ContactAddressId.Data = 0;
    sqlvoteraddress.SetData();

    sqlvoteraddress.GetData(Datarow);

    TrlDesk_Compact_Move_VoterAddress dialog = new TrlDesk_Compact_Move_VoterAddress(context, CardVoter);
    dialog.ProcessVotersAtSameAddress = true;
    dialog.CurrentAddressID = AddressIDBeforeSave;
    dialog.sqlvoteraddress = sqlvoteraddress;
    dialog.sqladdress = sqlvoteraddress.sqladdress;
    dialog.IsMove = true;
    dialog.Prepare();
    dialog.ArrayListMoves = ArraylistMoves;
    dialog.ArrayListCorrections = ArraylistCorrections;
    dialog.LaunchAsModalDialog();
    try {
      if (dialog.DialogResult == DialogResult.Cancel) { sqlvoteraddress.GetData(Datarow); return; }
    } finally { dialog.FreeResources(); }
    if (sqladdress.AddressId.Data == this.AddressIDBeforeSave) {
      sqlvoteraddress.GetData(Datarow);
    } else {
      sqlvoteraddress.SetData();
      SetAddressBlock();
      SetVoterRecord();
      sqlvoteraddress.GetData(drowOld);
      sqlvoteraddress.Flag_Former.Data = true;
      sqlvoteraddress.AttachDataRow(drowOld);

      sqlvoteraddress.SetData();

      TrlDesk_GroupPanel_VoterAddress groupPanel = new TrlDesk_GroupPanel_VoterAddress(context, ExtDesk_Icon.home_yellow24);
      groupPanel.sqlvoter = this.sqlvoter;
      groupPanel.sqlvoteraddress = this.sqlvoteraddress;
      groupPanel.ArraylistGroupPanels = ArraylistGroupPanels;
      groupPanel.CardVoter = CardVoter;
      groupPanel.Refresh = Refresh;
      groupPanel.Datarow = drowOld;
      groupPanel.AddressMoved = true;
      groupPanel.PrepareDoNotRename();

      groupPanel.GroupPanelvoteraddressPrimary = this;
      this.GroupPanelvoteraddressSecondary = groupPanel;
      ArraylistGroupPanels.Add(groupPanel);

      sqlvoteraddress.GetData(Datarow);
      EnableSaveButton();
      this.AddressMoved = true;

      this.SetActionLabels();

      CardVoter.SetAddressLabel();
      Refresh();
    }
    return;
  }

  public void OnClickRestore(object sender, EventArgs eventargs)
  {

    DialogResult dlgrslt;

    dlgrslt = ExtDesk_MessageBox.VerifyIntent(this, "This address record will be restored to a current state.  Do you wish to proceed?");
    if (dlgrslt != DialogResult.OK) return;

    sqlvoteraddress.GetData(Datarow);

    ctlFlag_Former.Checked = false;
    ctlFlag_Former.Visible = false;
    sqlvoteraddress.Flag_Former.Data = false;

    ctlFlag_DefaultDisplay.SetCheckedWithoutFiringEvents(false);
    sqlvoteraddress.Flag_DefaultDisplay.Data = false;
    SetFlagIfAvailable_DefaultDisplay();


    ctlFlag_Mailing.SetCheckedWithoutFiringEvents(false);
    sqlvoteraddress.Flag_Mailing.Data = false;
    SetFlagIfAvailable_Mailing();

    ctlFlag_Registration.SetCheckedWithoutFiringEvents(false);
    sqlvoteraddress.Flag_Registration.Data = false;
    bool flgAvailable;

    if (ctlFlag_MainHome.Checked == true) {
      flgAvailable = this.IsFlagAvailable_MainHome();
      if (flgAvailable == false) {
        ctlFlag_MainHome.SetCheckedWithoutFiringEvents(false);
        sqlvoteraddress.Flag_MainHome.Data = false;
        ctlFlag_OtherHome.SetCheckedWithoutFiringEvents(true);
        sqlvoteraddress.Flag_OtherHome.Data = true;
      }
    }

    if (ctlFlag_MainWork.Checked == true) {
      flgAvailable = IsFlagAvailable_MainWork();
      if (flgAvailable == false) {
        ctlFlag_MainWork.SetCheckedWithoutFiringEvents(false);
        sqlvoteraddress.Flag_MainWork.Data = false;
        ctlFlag_OtherWork.SetCheckedWithoutFiringEvents(true);
        sqlvoteraddress.Flag_OtherWork.Data = true;
      }
    }

    sqlvoteraddress.SetData();

    SetActionLabels();
    SetFlagsEnableStatus();
    CardVoter.SetAddressLabel();
    Text = sqlvoteraddress.GetFlagsDescription();
    EnableSaveButton();
  }

  public void OnClickUndo(object sender, EventArgs eventargs)
  {
    if (AddressCorrected == true) {
      Datarow.RejectChanges();
      sqlvoteraddress.GetData(Datarow);
      ctlFullAddress.richtextbox.Text = sqlvoteraddress.GetFullAddress();
      Prepare_Type_Assign();
      AddressCorrected = false;
      SetActionLabels();
      CardVoter.SetAddressLabel();
      ArraylistCorrections.Clear();
    } else if (this.AddressMoved == true) {

      if (GroupPanelvoteraddressPrimary != null) {
        this.GroupPanelvoteraddressPrimary.OnClickUndo(sender, eventargs);
      } else {
        Datarow.RejectChanges();
        sqlvoteraddress.GetData(Datarow);
        ctlFullAddress.richtextbox.Text = sqlvoteraddress.GetFullAddress();
        Prepare_Type_Assign();
        AddressMoved = false;
        SetActionLabels();
        ArraylistMoves.Clear();
        ArraylistGroupPanels.Remove(GroupPanelvoteraddressSecondary);
        sqlvoteraddress.dtable.Rows.Remove(GroupPanelvoteraddressSecondary.Datarow);
        GroupPanelvoteraddressSecondary.Dispose();
        GroupPanelvoteraddressSecondary = null;
        CardVoter.SetAddressLabel();
        Refresh();
      }
    }
    return; 
  }

  public void OnLoadBeforePaint_Voter(object objSender, PaintEventArgs painteventargs)
  {
    if (VotersLoaded == false) LoadOtherVoters();
  }
  
  public void OnSelectedIndexChanged_MapProvider(object sender, EventArgs eventargs)
  {
    if (Panelvoteraddress == null) return;
    switch (Panelvoteraddress.ToolStripComboboxMapProvider.GetID())
    {
      case 5690:
        break;

      case 5698:
        break;

      case 5717:
        break;

      case 5701:
        break;
    }
  }

  public void PositionAndSizeMap(ExtDesk_Form form)
  {
    if (context.global.FormWidthFull < 800) {        
      form.PrescribedSize = new Size(context.global.FormWidthFull - 200, 500);
      form.PrescribedLocation = new Point(200, 100);
    } else {
      form.PrescribedSize = new Size(800, 600);      
      form.PrescribedLocation = new Point(400, 200);
    }
    form.UsePrescribedSize = true;
    form.UsePrescribedLocation = true;
  }

  public void Prepare_District()
  {
    ExtDesk_Layout layout;

    layout = TabpageDistrict.OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.y += 5;
    layout.OpenSection();
    layout.OpenColumn(110);
    ctlCD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CD, 100, 255);
    ctlSD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SD, 100, 255);
    ctlLD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_LD, 100, 255);
    layout.CloseColumn();
    layout.OpenColumn();
    ctlPrecinctCode = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_PrecinctCode, 100, 255);
    ctlPrecinctName = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_PrecinctName, 100, 255);
    ctlVoterWardCode = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_Ward, 100, 255);
    ctlCommishDistrict = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CommissionerDistrict, 100, 255);
    layout.CloseColumn();
    layout.CloseSection();

    TabpageDistrict.CloseLayout();
    TabpageDistrict.DisableEditOperations();
  }

  public void Prepare_DistrictOther()
  {
    ExtDesk_Layout layout;

    layout = TabPanelPageDistrictOther.OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.OpenColumn();
    layout.CreateTextBox("Appeals Court", 100, 255);
    layout.CreateTextBox("District Court", 100, 255);
    layout.CreateTextBox("Justice of Peace", 100, 255);
    layout.CreateTextBox("Supreme Court", 100, 255);
    layout.CloseColumn();
    layout.OpenColumn();
    layout.CreateTextBox("City Council", 100, 255);
    layout.CreateTextBox("Comm Police Jury", 100, 255);
    layout.CreateTextBox("School Dist", 100, 255);
    layout.CreateTextBox("SchoolSub/Board", 100, 255);
    layout.CloseColumn();
    TabPanelPageDistrictOther.CloseLayout();
  }

  public void Prepare_General()
  {
    ExtDesk_Layout layout;

    layout = TabpageGeneral.OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.y += 5;
    layout.OpenSection();
    layout.OpenColumn();
    ctlCountyCode = layout.CreateTextBox(context.globalLabel.Address_County.Label + " Code", 100, 255);
    ctlCounty = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_County, 100, 255);
    ctlLatitude = layout.CreateDecimalBox("Latitude", 100, 100, 6);
    ctlLongitude = layout.CreateDecimalBox("Longitude", 100, 100, 6);
    layout.CloseColumn();
    layout.CloseSection();
    TabpageGeneral.CloseLayout();
    TabpageGeneral.DisableEditOperations();
  }
  
  public async Task<int> Prepare_Map()
  {
    ExtDesk_WebBrowser webbrowser = await ExtDesk_WebBrowser.GetWebBrowser(context);
    await webbrowser.InitializeAsync();
    webbrowser.Width = TabPanelPageMap.Width;
    webbrowser.Height = TabPanelPageMap.Height;
    TabPanelPageMap.Controls.Add(webbrowser);
    string strUrl = "http://www.mapquest.com/maps?";
    string strCity = sqlvoteraddress.sqladdress.City.Text.Replace(' ', '+');
    strUrl = strUrl + "city=" + strCity;
    strUrl = strUrl + "&state=" + sqlvoteraddress.sqladdress.State.Text;  // city, state, zipcode, address
    string strStreet = sqlvoteraddress.sqladdress.Street.Text.Replace(' ', '+');
    strUrl = strUrl + "&address=" + strStreet;
    strUrl = strUrl + "&zipcode=" + sqlvoteraddress.sqladdress.ZipCode.Text;
    ExtCore_Console.WriteLine(context, strUrl);
    webbrowser.Navigate(strUrl);
    return 0;
  }

  public void Prepare_Type()
  {
    ExtDesk_Layout layout;

    layout = TabpageFlags.OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.OpenSection();
    layout.OpenColumn(90);

    ctlFlag_Home = layout.CreateCheckBox("Home", 90);
    layout.x += 20; layout.y -= 5;
    ctlFlag_MainHome = layout.CreateCheckBox("Main", 70); 
    layout.y -= 5; layout.x += 20;
    ctlFlag_OtherHome = layout.CreateCheckBox("Other", 70);

    layout.CloseColumn();
    layout.OpenColumn(90);

    ctlFlag_Work = layout.CreateCheckBox("Work", 90); 
    layout.x += 20; layout.y -= 5;
    ctlFlag_MainWork = layout.CreateCheckBox("Main", 70); 
    layout.x += 20; layout.y -= 5;
    ctlFlag_OtherWork = layout.CreateCheckBox("Other", 70);

    layout.CloseColumn();
    layout.OpenColumn(90);

    ctlFlag_DefaultDisplay = layout.CreateCheckBox("Default Display", 100); layout.y -= 5;
    ctlFlag_Mailing = layout.CreateCheckBox("Mailing", 100); layout.y -= 5;
    ctlFlag_Registration = layout.CreateCheckBox("Registration", 100);

    layout.CloseColumn();
    layout.CloseSection();

    layout.OpenSection();
    layout.OpenColumn();

    ctlFlag_Former = layout.CreateCheckBox("", 450);
    ctlFlag_Former.Enabled = false;
    ctlFlag_Former.Visible = false;

    layout.CloseColumn();
    layout.CloseSection(); 

    TabpageFlags.CloseLayout();

    Prepare_Type_Assign();
    ctlFlag_Home.RegisterCheckedChanged(OnCheckedChanged_Home);
    ctlFlag_MainHome.RegisterCheckedChanged(OnCheckedChanged_MainHome);
    ctlFlag_OtherHome.RegisterCheckedChanged(OnCheckedChanged_OtherHome);
    ctlFlag_Work.RegisterCheckedChanged(OnCheckedChanged_Work);
    ctlFlag_MainWork.RegisterCheckedChanged(OnCheckedChanged_MainWork);
    ctlFlag_OtherWork.RegisterCheckedChanged(OnCheckedChanged_OtherWork);
    ctlFlag_Mailing.RegisterCheckedChanged(OnCheckedChanged_Mailing);
    ctlFlag_DefaultDisplay.RegisterCheckedChanged(OnCheckedChanged_DefaultDisplay);
    ctlFlag_Registration.RegisterCheckedChanged(OnCheckedChanged_Registration);
    return;
  }

  public void Prepare_Type_Assign()
  {
    // this list needs to match the list in Prepare_Type, just less the OnCheckedChanged_... stuff
    ctlFlag_MainHome.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_MainHome.Data);
    ctlFlag_OtherHome.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_OtherHome.Data);
    if (sqlvoteraddress.Flag_MainHome.Data || sqlvoteraddress.Flag_OtherHome.Data) 
      ctlFlag_Home.SetCheckedWithoutFiringEvents(true); else 
      ctlFlag_Home.SetCheckedWithoutFiringEvents(false);
    ctlFlag_MainWork.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_MainWork.Data);
    ctlFlag_OtherWork.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_OtherWork.Data);
    if (sqlvoteraddress.Flag_MainWork.Data || sqlvoteraddress.Flag_OtherWork.Data)
    ctlFlag_Work.SetCheckedWithoutFiringEvents(true); else 
    ctlFlag_Work.SetCheckedWithoutFiringEvents(false);
    ctlFlag_Mailing.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_Mailing.Data);
    ctlFlag_DefaultDisplay.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_DefaultDisplay.Data);
    ctlFlag_Registration.SetCheckedWithoutFiringEvents(sqlvoteraddress.Flag_Registration.Data);
    if (sqlvoteraddress.Flag_Former.Data) SetFormerLabel();
  }

  public void Prepare_User()
  {
    ExtDesk_Layout layout;

    layout = TabpageUser.OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.y += 5;
    layout.OpenSection();
    layout.OpenColumn(110);
    ctlUser01 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField01, 100, 255);
    ctlUser02 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField02, 100, 255);
    ctlUser03 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField03, 100, 255);
    ctlUser04 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField04, 100, 255);
    ctlUser05 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField05, 100, 255);
    layout.CloseColumn();
    layout.OpenColumn();
    ctlUser06 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField06, 100, 255);
    ctlUser07 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField07, 100, 255);
    ctlUser08 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField08, 100, 255);
    ctlUser09 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField09, 100, 255);
    ctlUser10 = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_UserField10, 100, 255);
    layout.CloseColumn();
    layout.CloseSection();

    TabpageUser.CloseLayout();
    TabpageUser.DisableEditOperations();
  }

  public void Prepare_Voter()
  {
    GroupPanelvoteraddressvoter = new TrlDesk_GroupPanel_VoterAddress_Voter(context);
    GroupPanelvoteraddressvoter.VoterId = sqlvoter.ContactId.Data;
    GroupPanelvoteraddressvoter.formParent = CardVoter.formContainer;
    GroupPanelvoteraddressvoter.panelformParent = CardVoter;
    GroupPanelvoteraddressvoter.Prepare();
    TabpageVoter.Controls.Add(GroupPanelvoteraddressvoter);
  }

  public void Prepare_Voter_BuildPage(ExtDesk_TabPage tabpage)
  {
    Prepare_Voter();
    if (VotersLoaded == false) LoadOtherVoters();
  }

  public void PrepareDoNotRename()
  {
    sqladdress = sqlvoteraddress.sqladdress;
    AddressIDBeforeSave = sqladdress.AddressId.Data;
    Datarow = sqlvoteraddress.drow;
    
    HeaderOnly = true;
    Text = sqlvoteraddress.GetFlagsDescription();
    Text = Text.Replace("Pri ", "Primary ");

    ExtDesk_Layout layout;
    layout = OpenLayout();
    layout.EventHandler_Activity = EventHandler_Activity;
    layout.OpenColumn(200);
    layout.y += 3;
    ctlFullAddress = layout.CreateRichTextPanel(200, 130, true, false);
    ctlFullAddress.SetReadOnly(true);
    ctlFullAddress.richtextbox.BackColor = Color.Ivory;
    layout.y += 3;
    ToolstripPanel = layout.CreateToolStripPanel("ToolStripPanel", 200, ExtDesk_ToolStripPanel.AssumedHeight_Static);
    Toolstrip = new ExtDesk_ToolStrip(context);
    Toolstrip.Dock = DockStyle.Right;
    Toolstrip.GripStyle = ToolStripGripStyle.Hidden;
    ToolstripPanel.Controls.Add(Toolstrip);


    string strTips;

    strTips = "The " + context.global.VoterTitle.ToLower() + " is moving from one location to another.  After entering the new address,\nthe current address will be retained but marked as no longer current.";
    ToolstripButtonMove = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.stock_outgoing16, OnClickMove);

    strTips = "The address was entered incorrectly.  Correct the address.";
    ToolstripButtonCorrect = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.cheque16, OnClickCorrect);

    strTips = "Delete this address.";
    ToolstripButtonDelete = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.delete_x16, OnClickDelete);

    strTips = "Undo a Move or Correct operation.";
    ToolstripButtonUndo = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.undo_square16, OnClickUndo);

    strTips = "Restore a non-current address to current status.";
    ToolstripButtonRestore = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.up_folder16, OnClickRestore);

    Toolstrip.AddSeparator();

    strTips = "Edit the primary address record.  " + context.global.VoterTitlePlural + " share address records, so editing of the \nprimary address record should proceed with caution.  If the address is valid, but simply \nnot the right address for this " + context.global.VoterTitle.ToLower() + ", use the Correct function rather than \nthis function to fix the problem.";
    ToolstripButtonEditMaster = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.edit_square16, OnClickEditMasterAddress);

    Toolstrip.AddSeparator();

    strTips = "Display a map for this address.";
    ToolstripButtonMap = Toolstrip.AddButton(null, strTips, ExtDesk_Icon.web_download16, OnClickMap);

    layout.CloseColumn();
    layout.OpenColumn(300);

    TabControl = layout.CreateTabControl(Width - layout.x - 60, Height - 20);

    TabpageFlags = TabControl.CreateTabPage("Type");
    TabpageGeneral = TabControl.CreateTabPage("General");
    TabpageDistrict = TabControl.CreateTabPage("District");
    TabpageUser = TabControl.CreateTabPage("User");
    TabpageVoter = TabControl.CreateTabPage(context.global.VoterTitlePlural);

    TabpageVoter.RegisterBuildPage(Prepare_Voter_BuildPage);

    layout.CloseColumn();

    CloseLayout();

    SetActionLabels();
    Prepare_Type();
    Prepare_General();
    Prepare_District();
    Prepare_User();

    SetAddressBlock();

    SetFlagsEnableStatus();
    SetIcon();
    Text = sqlvoteraddress.GetFlagsDescription();
  }

  public void SetActionLabels()
  {
    if (sqlvoteraddress.ContactAddressId.Data == 0) {
      if (AddressMoved) {
        ToolstripButtonMove.DisableHide();
        ToolstripButtonCorrect.DisableHide();
        ToolstripButtonDelete.DisableHide();
        ToolstripButtonRestore.DisableHide();
        ToolstripButtonUndo.EnableShow();
        if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.DisableHide();
      } else {
        ToolstripButtonMove.DisableHide();
        ToolstripButtonCorrect.DisableHide();
        ToolstripButtonDelete.EnableShow();
        ToolstripButtonRestore.DisableHide();
        ToolstripButtonUndo.DisableHide();
        if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.EnableShow();
      }
    } else if (AddressCorrected) {
      ToolstripButtonMove.DisableHide();
      ToolstripButtonCorrect.DisableHide();
      ToolstripButtonDelete.DisableHide();
      ToolstripButtonRestore.DisableHide();
      ToolstripButtonUndo.EnableShow();
      if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.DisableHide();
    } else if (AddressMoved) {
      ToolstripButtonMove.DisableHide();
      ToolstripButtonCorrect.DisableHide();
      ToolstripButtonDelete.DisableHide();
      ToolstripButtonRestore.DisableHide();
      ToolstripButtonUndo.EnableShow();
      if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.DisableHide();
    } else if (sqlvoteraddress.Flag_Former.Data)  {
      ToolstripButtonMove.DisableHide();
      ToolstripButtonCorrect.DisableHide();
      ToolstripButtonDelete.EnableShow();
      ToolstripButtonRestore.EnableShow();
      ToolstripButtonUndo.DisableHide();
      if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.DisableHide();
    } else {
      ToolstripButtonMove.EnableShow();
      ToolstripButtonCorrect.EnableShow();
      ToolstripButtonDelete.EnableShow();
      ToolstripButtonRestore.DisableHide();
      ToolstripButtonUndo.DisableHide();
      if (ToolstripButtonEditMaster != null) ToolstripButtonEditMaster.EnableShow();
    }
    return;
  }

  public void SetAddressBlock()
  {
    ctlFullAddress.richtextbox.Text = sqlvoteraddress.GetFullAddress();

    ctlCountyCode.Text = sqladdress.CountyCode.Text;
    ctlCounty.Text = sqladdress.County.Text;
    ctlLatitude.Data = sqladdress.Latitude.Data;
    ctlLongitude.Data = sqladdress.Longitude.Data;
    ctlCD.Text = sqladdress.CD.Text;
    ctlSD.Text = sqladdress.SD.Text;
    ctlLD.Text = sqladdress.LD.Text;


    ctlPrecinctCode.Text = sqladdress.PrecinctCode.Text;
    ctlPrecinctName.Text = sqladdress.PrecinctName.Text;
    ctlVoterWardCode.Text = sqladdress.VoterWardCode.Text;
    ctlCommishDistrict.Text = sqladdress.Commissioner_PoliceJuryDistrict.Text;
    ctlUser01.Text = sqladdress.User01.Text;
    ctlUser02.Text = sqladdress.User02.Text;
    ctlUser03.Text = sqladdress.User03.Text;
    ctlUser04.Text = sqladdress.User04.Text;
    ctlUser05.Text = sqladdress.User05.Text;
    ctlUser06.Text = sqladdress.User06.Text;
    ctlUser07.Text = sqladdress.User07.Text;
    ctlUser08.Text = sqladdress.User08.Text;
    ctlUser09.Text = sqladdress.User09.Text;
    ctlUser10.Text = sqladdress.User10.Text;

    return;
  }

  public void SetContainerSize()
  {
    Width = TabPanelx.Width + WidthWiderThanTabPanel;
    int intDif = (TabPanelx.Height + HeightTallerThanTabPanel) - this.Height;
    Height = TabPanelx.Height + HeightTallerThanTabPanel;
    if (SkipSettingParentContainerSize) return;

    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.Top < this.Top) continue;
      groupPanel.Top += intDif;
    }
  }

  public void SetData()
  {
    sqlvoteraddress.SetData();
  }

  public void SetFlagIfAvailable_DefaultDisplay()
  {
    if (Datarow != sqlvoteraddress.drow) throw new ExtCore_Exception();
    if (ctlFlag_DefaultDisplay.Checked == true) return;

    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;
      if (groupPanel.ctlFlag_DefaultDisplay.Checked) return;
    }

    ctlFlag_DefaultDisplay.SetCheckedWithoutFiringEvents(true);
    sqlvoteraddress.Flag_DefaultDisplay.Data = true;
  }

  public void SetFlagIfAvailable_Mailing()
  {
    if (Datarow != sqlvoteraddress.drow) throw new ExtCore_Exception();
    if (ctlFlag_Mailing.Checked == true) return;

    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      if (groupPanel == this) continue;
      if (groupPanel.ctlFlag_Former.Checked) continue;
      if (groupPanel.ctlFlag_Mailing.Checked) return;
    }

    ctlFlag_Mailing.SetCheckedWithoutFiringEvents(true);
    sqlvoteraddress.Flag_Mailing.Data = true;
  }

  public void SetFlagsDescription()
  {
    Text = sqlvoteraddress.GetFlagsDescription();
  }

  private int AddressIDBeforeSave = 0;

  public void SetFlagsEnableStatus()
  {
    if (Datarow.RowState == DataRowState.Deleted) return;
    sqlvoteraddress.GetData(Datarow);

    if (sqlvoteraddress.Flag_Former.Data) {
      ctlFlag_Home.Enabled = false;
      ctlFlag_MainHome.Enabled = false;
      ctlFlag_OtherHome.Enabled = false;
      ctlFlag_Work.Enabled = false;
      ctlFlag_MainWork.Enabled = false;
      ctlFlag_OtherWork.Enabled = false;
      ctlFlag_DefaultDisplay.Enabled = false;
      ctlFlag_Mailing.Enabled = false;
      ctlFlag_Registration.Enabled = false;
    } else {
      ctlFlag_Home.Enabled = true;
      if (ctlFlag_Home.Checked == true) {
        ctlFlag_MainHome.Enabled = true;
        ctlFlag_OtherHome.Enabled = false;
      } else {
        ctlFlag_MainHome.Enabled = false;
        ctlFlag_OtherHome.Enabled = false;
      }
      ctlFlag_Work.Enabled = true;
      if (ctlFlag_Work.Checked == true) {
        ctlFlag_MainWork.Enabled = true;
        ctlFlag_OtherWork.Enabled = false;
      } else {
        ctlFlag_MainWork.Enabled = false;
        ctlFlag_OtherWork.Enabled = false;
      }

      ctlFlag_DefaultDisplay.Enabled = true;
      ctlFlag_Mailing.Enabled = true;
      ctlFlag_Registration.Enabled = true;
      sqlvoteraddress.GetData(Datarow);
      SetIcon();
    }
    return;
  }

  public void SetFlagsEnableStatusAll()
  {
    foreach (object obj in ArraylistGroupPanels)
    {
      if (obj is DataRow) continue;
      TrlDesk_GroupPanel_VoterAddress groupPanel = (TrlDesk_GroupPanel_VoterAddress) obj;
      groupPanel.SetFlagsEnableStatus();
    }
    sqlvoteraddress.GetData(Datarow);
    return;
  }

  public void SetFormerLabel()
  {
    bool flgValue = true;
    this.ctlFlag_Former.Checked = flgValue;
    ctlFlag_Former.Text = "This address is no longer current, and is being maintained here for historical reasons.";
    ctlFlag_Former.Visible = true;
  }

  public void SetIcon()
  {
    ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
    SetBitmap(null);
    SetBitmap2(null);
    SetBitmap3(null);
    SetBitmap4(null);
    
    if (ctlFlag_Former.Checked == true) {
      SetBitmap(ExtDesk_Icon.stock_outgoing24);
    } else {
      if (ctlFlag_Home.Checked == true) 
      { 
        if ( ctlFlag_MainHome.Checked == true )
          arraylist.Add(ExtDesk_Icon.home_yellow24); 
        else
          arraylist.Add(ExtDesk_Icon.home_purple24); 
      }
      if (ctlFlag_Work.Checked == true) arraylist.Add(ExtDesk_Icon.point_of_sale24);

      if (ctlFlag_DefaultDisplay.Checked == true) arraylist.Add(ExtDesk_Icon.grid_24);
      if (ctlFlag_Mailing.Checked == true) arraylist.Add(ExtDesk_Icon.mail_item24);
      if (arraylist.Count < 1) return;
      SetBitmap((Bitmap) arraylist[0]);

      if (arraylist.Count < 2) return;
      SetBitmap2((Bitmap) arraylist[1]);

      if (arraylist.Count < 3) return;
      SetBitmap3((Bitmap) arraylist[2]);

      if (arraylist.Count < 4) return;
      SetBitmap4((Bitmap) arraylist[3]);
    }
  }

  public void SetVoterRecord()
  {
    if (ctlFlag_MainHome.Checked == true) {
      if (sqlvoter.AddressMainHomeId.Data != sqladdress.AddressId.Data) {
        sqlvoter.AddressMainHomeId.Data = sqladdress.AddressId.Data;
        sqlvoter.sqladdressHome.CopySelected(sqladdress);
      }
    }

    if (ctlFlag_MainWork.Checked == true) {
      if (sqlvoter.AddressMainWorkId.Data != sqladdress.AddressId.Data) {
        sqlvoter.AddressMainWorkId.Data = sqladdress.AddressId.Data;
        sqlvoter.sqladdressWork.CopySelected(sqladdress);
      }
    }

    if (ctlFlag_DefaultDisplay.Checked == true) {
      sqlvoter.AddressDefaultDisplayId.AssignIfDifferent(sqladdress.AddressId.Data);
      int intDDAT;
      if (ctlFlag_MainHome.Checked == true ) 
        intDDAT = 1; else 
      { if (ctlFlag_OtherHome.Checked == true) 
        intDDAT = 2; else 
      { if (ctlFlag_MainWork.Checked == true) 
        intDDAT = 3; else 
      { if (ctlFlag_OtherWork.Checked == true) 
        intDDAT = 4; else
        intDDAT = 1; } } }
      sqlvoter.DefaultDisplayAddressType.AssignIfDifferent(intDDAT);
    }

    if (ctlFlag_Mailing.Checked == true) sqlvoter.AddressMailingId.AssignIfDifferent(sqladdress.AddressId.Data);
    if (ctlFlag_Registration.Checked == true) sqlvoter.AddressRegistrationId.AssignIfDifferent(sqladdress.AddressId.Data);

    CardVoter.SetAddressLabelsOld();
  }

  public void Update(ExtCore_SqlConn sqlconn)
  {
    Update_Detail(sqlconn, ArraylistMoves, true);
    Update_Detail(sqlconn, ArraylistCorrections, false);
  }

  public void Update_Detail(ExtCore_SqlConn sqlconn, ExtCore_ArrayList arraylist, bool flgMove)
  {
    if (arraylist.Count == 0) return;


    ExtCore_Tuple updtpl;
    int intOldVoterId;
    int intOldAddressId;
    int intNewAddressId;
    int intContactAddressId;
    int intMin;

    TrlCore_SqlTable_Voter sqlvterupdt = new TrlCore_SqlTable_Voter(context);
    sqlvterupdt.SelectColumn(sqlvterupdt.ContactId);
    sqlvterupdt.SelectColumn(sqlvterupdt.AddressDefaultDisplayId);   // need to also update default display and mailing where appropriate
    sqlvterupdt.SelectColumn(sqlvterupdt.AddressMainHomeId);
    sqlvterupdt.SelectColumn(sqlvterupdt.AddressMailingId);
    sqlvterupdt.SelectColumn(sqlvterupdt.AddressRegistrationId);
    sqlvterupdt.SelectColumn(sqlvterupdt.AddressMainWorkId);  
    sqlvterupdt.CreateDataTable();

    TrlCore_SqlTable_VoterAddress sqlvteraddrupdt = new TrlCore_SqlTable_VoterAddress(context);
    sqlvteraddrupdt.SelectAll();
    sqlvteraddrupdt.CreateDataTable();
        
    for (intMin = 0; intMin < arraylist.Count; intMin++) {
      updtpl = (ExtCore_Tuple) arraylist[intMin];
      intOldVoterId = (int)updtpl.Object1;
      intOldAddressId = (int)updtpl.Object2;
      intNewAddressId = (int)updtpl.Object3;
      intContactAddressId = (int)updtpl.Object4;

      if (sqlvoter.ContactId.Data == intOldVoterId) continue;
      if (intOldAddressId == intNewAddressId) continue;
      sqlvteraddrupdt.SqlRead(sqlconn, intContactAddressId);
      
      if ( intOldVoterId != sqlvteraddrupdt.ContactId.Data )           // sanity
        throw new ExtCore_Exception(" intVtrId != sqlvoteraddresswork.voterid.data");

      if (flgMove == true )
      {
        TrlCore_SqlTable_VoterAddress sqlvteraddrnew = new TrlCore_SqlTable_VoterAddress(context, sqlvoter.sqldatabase);
        sqlvteraddrnew.SelectColumn(sqlvteraddrnew.ContactAddressId);
        sqlvteraddrnew.AltWhere(sqlvteraddrnew.ContactId, "=", intOldVoterId);
        sqlvteraddrnew.AltWhereAnd(sqlvteraddrnew.AddressId, "=", intNewAddressId);
        int intx = sqlvteraddrnew.SqlReadConditional(sqlconn);
        if ( intx == 0 ) continue;

        sqlvteraddrupdt.Flag_Former.Data = true;
        sqlvteraddrupdt.SqlUpdate(sqlconn, intContactAddressId);
        sqlvteraddrupdt.SetModifiedFlags();
        sqlvteraddrupdt.AddressId.Data = intNewAddressId;
        sqlvteraddrupdt.Flag_Former.Data = false;
        sqlvteraddrupdt.SqlInsert(sqlconn);
      }
      else
      {
        TrlCore_SqlTable_VoterAddress sqlvteraddrtst = new TrlCore_SqlTable_VoterAddress(context, sqlvoter.sqldatabase);
        sqlvteraddrtst.SelectColumn(sqlvteraddrtst.ContactAddressId);
        sqlvteraddrtst.AltWhere(sqlvteraddrtst.ContactId, "=", intOldVoterId);
        sqlvteraddrtst.AltWhereAnd(sqlvteraddrtst.AddressId, "=", intNewAddressId);
        int intx = sqlvteraddrtst.SqlReadConditional(sqlconn);
        if ( intx == 0 ) continue;
        
        sqlvteraddrupdt.AddressId.Data = intNewAddressId;
        sqlvteraddrupdt.SqlUpdate(sqlconn, intContactAddressId);
      }


      sqlvterupdt.SqlRead(sqlconn, intOldVoterId);
      
      sqlvterupdt.SetAddressIds(sqlvteraddrupdt);                     // update the 'pairings'
      
      sqlvterupdt.SqlUpdate(sqlconn, intOldVoterId);

    }
    return;
  }
}
}
