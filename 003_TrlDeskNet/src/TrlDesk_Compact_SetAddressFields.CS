using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

// ------------------------------------------------------
//
// TrlDesk_Compact_SetAddressFields
//

namespace TrlDeskNet
{
public class TrlDesk_Compact_SetAddressFields:TrlDesk_Panel_Process
// Class Constructor ---------------------------------------------
	{
	private ExtCore_ArrayList ArrayListFields;				
	public ExtDesk_DataGridUnit DataGridUnit;							// DataGrid Unit
	public TrlCore_SqlTable_Address sqladdress;						// Address Table
	
	//
	// Constructor
	public TrlDesk_Compact_SetAddressFields(TrlCore_Context context,Control controlOwner)
		: base(context,controlOwner)
	///////////////////////////////////////////////////////////////
		{
		this.ArrayListFields = new ExtCore_ArrayList(context);			// Create Fields ArrayList
		this.WindowId=51856;
		this.WindowPreferenceVersion=1;
		}

//
// ------------------------------------------------------
// 
public override DialogResult ActionProcess(object sender,System.EventArgs evArgs)
	///////////////////////////////////////////////////////////////
	{
	ExtDesk_SetFieldItem setfielditem;
	int i;
	int intCount=0;
	int intUpdate=0;
	int intMerge=0;
	int intErrorCode=0;
	bool flgUpdated;
	bool flgKeyUpdated;
	bool flgFirstStep=true;
	int intProgressStep=1;
	TrlCore_AddressMerge rc=new TrlCore_AddressMerge(context);
	TrlCore_SqlTable_Address sb=new TrlCore_SqlTable_Address(context);
	DialogResult dialogResult;
	ExtCore_SqlConn transConn=null;
	StringBuilder sb1=new StringBuilder(100);

	// Verify data is present for at least one of the fields
	for (i=0;i<ArrayListFields.Count;i++)						// Loop all fields
		{
		setfielditem=(ExtDesk_SetFieldItem)ArrayListFields[i];	// Get Field Definition
		if (IsDataPresent(setfielditem)) break;					// Data present in at least one field, proceed
		}
	if (i==ArrayListFields.Count)
		{
		ExtDesk_Util.DisplayError("Please enter desired field data -- currently nothing has been entered.");
		return DialogResult.Abort;
		}

	dialogResult=ExtDesk_MessageBox.VerifyIntent(this,sqladdress.IncludedCount.ToString()+" addresses may be updated.  Do you wish to proceed?");	// Verify intentions
	if (dialogResult==DialogResult.Cancel) return DialogResult.Abort;
	
	sb.SelectColumn(sb.AddressId);											// Address Id
	sqladdress.EnsureDataPresentOpen();
	for (i=0;i<ArrayListFields.Count;i++)						// Loop all fields
		{
		setfielditem=(ExtDesk_SetFieldItem)ArrayListFields[i];	// Get Field Definition
		if (IsDataPresent(setfielditem)) sqladdress.EnsureSelected(setfielditem.DescObj);
		}
	sqladdress.EnsureDataPresentClose();

	if (sqladdress.EnsureDataPresentCancelled) return DialogResult.Cancel;	// Cancellation requested

	ProgressOpen(sqladdress.dtable.Rows.Count);

	string strCount=ExtCore_Int32.GetFormatted(context,sqladdress.dtable.Rows.Count);	// Total count as a string
	
	try
	{

	for (int j= sqladdress.dtable.Rows.Count-1;j>=0;j--)
		{

		if (ProgressForm.Cancel) { break; }									// Progress Form has indicated cancellation, break from loop

		flgUpdated=false;
		intErrorCode=sqladdress.GetData(j);							// Access data for the row we are looking at
		if (intErrorCode!=0) continue;								// Row data could not be accessed, skip
		if (!sqladdress.RowIncluded) continue;						// This row is not included in our selection

		for (i=0;i<ArrayListFields.Count;i++)						// Loop all non key fields
			{
			setfielditem=(ExtDesk_SetFieldItem)ArrayListFields[i];	// Get Field Definition
			if (setfielditem.KeyField) continue;					// Ignore if it's a key field
			ActionProcess_Detail(setfielditem,ref flgUpdated);		// Process this particular field, returning flgUpdated
			}

		if (flgUpdated)	// Updates need to be committed
			{
			sqladdress.BeginAuditTran(ref transConn,44697,sqladdress.AddressId.Data,"Set Fields: "+sqladdress.GetDescription());
			sqladdress.SqlUpdate(transConn,sqladdress.AddressId.Data);
			sqladdress.CommitAuditTran(ref transConn);
			sqladdress.SetData();
			intUpdate++;
			}

		flgKeyUpdated=false;
		for (i=0;i<ArrayListFields.Count;i++)						// Loop all key fields 
			{
			setfielditem=(ExtDesk_SetFieldItem)ArrayListFields[i];	// Get Field Definition
			if (!setfielditem.KeyField) continue;					// Not a key field, don't process
			ActionProcess_DetailKey(setfielditem,ref flgKeyUpdated);	// Process this particular field, returning flgUpdated if key updated
			}
		if (flgKeyUpdated)
			{
			bool flgDescribed=false;

			// Attempt to find a matching address
			sb.Conditional=true;
			intErrorCode=sb.Read(null,sqladdress.NationCode.Text,sqladdress.State.Text,sqladdress.City.Text,sqladdress.Street.Text,sqladdress.Street2.Text,sqladdress.Street3.Text,sqladdress.ZipCode.Text);
			sb.Conditional=false;
			if (intErrorCode==0) { if (sb.AddressId.Data!=sqladdress.AddressId.Data) flgDescribed=true; }

			if (flgDescribed)	// A matching address has been found
				{
				rc.Merge_ById(null,sb.AddressId.Data,sqladdress.AddressId.Data);
				sqladdress.drow.Delete();	// We are processing a DataTable, when we update the current row it's a modified row
				intMerge++;
				}
			else							// No matching address has been found
				{
				sqladdress.BeginAuditTran(ref transConn,44697,sqladdress.AddressId.Data,"Set Fields: "+sqladdress.GetDescription());
				sqladdress.SqlUpdate(transConn,sqladdress.AddressId.Data);
				sqladdress.CommitAuditTran(ref transConn);
				sqladdress.SetData();
				if (!flgUpdated) intUpdate++;
				}
			}

		intCount++;
		
		if (flgFirstStep)
			{
			intProgressStep=TrlCore_Util.GetProgressStep(context,sqladdress.dtable.Rows.Count,context.@global.Developer);
			flgFirstStep=false;
			}
		
		if ((sqladdress.dtable.Rows.Count-j)%intProgressStep==0)
			// Progress step reached, update progress display
			{
			sb1.AppendFormat("Processing record {0} of {1}.  {2} records updated.",ExtCore_Int32.GetFormatted(context,sqladdress.dtable.Rows.Count-j),strCount,ExtCore_Int32.GetFormatted(context,intUpdate));
			ProgressStep(intProgressStep);
			ProgressMessage(sb1.ToString());
			sb1.Length=0;
			if (j<10000) flgFirstStep=true;
			}

		}

	}
	finally
	{
	ProgressClose();
	}

	if (intMerge==0) System.Windows.Forms.MessageBox.Show("Operation complete -- "+ExtCore_Int32.GetFormatted(context,intUpdate)+" address records updated.");
	else System.Windows.Forms.MessageBox.Show("Operation complete -- "+ExtCore_Int32.GetFormatted(context,intUpdate)+" address records updated, "+ExtCore_Int32.GetFormatted(context,intMerge)+" merges took place because of key updates.");
	return DialogResult.OK;
	}

//
// ------------------------------------------------------
// 
public void ActionProcess_Detail(ExtDesk_SetFieldItem setfielditem,ref bool flgUpdated)
	///////////////////////////////////////////////////////////////
	{
	string strKey;
	ExtCore_DescString descstr;
	ExtDesk_ComboBox combobox;			// Combobox Representing Control
	
	if (setfielditem.Control1 is ExtDesk_ComboBox)	// ComboBox Representing Control
		{
		combobox=(ExtDesk_ComboBox)setfielditem.Control1;	// Typed Control
		strKey=combobox.Text.TrimEnd();			// Is Blank For Ignore
		if (strKey=="") return;					// User has not made a selection, ignore

		if (setfielditem.DescObj is ExtCore_DescString)		// DescObj Present and of Type String
			{
			descstr=(ExtCore_DescString)setfielditem.DescObj;	// Typed Control
			if (strKey=="<Clear>") descstr.AssignIfDifferent("",ref flgUpdated);	// Clear Data
			else descstr.AssignIfDifferent(strKey,ref flgUpdated);					// Assign Desired Data
			}
		else if (setfielditem.DescObj is ExtCore_DescInteger)	// DescObj Present and of Type Integer
			{
			ExtCore_DescInteger descint;
			descint=(ExtCore_DescInteger)setfielditem.DescObj;	// Typed Control
			descint.AssignIfDifferent(combobox.GetId(),ref flgUpdated);	// Assign Desired Data
			}
		else throw new ExtCore_Exception();
		}

	else if (setfielditem.Control1 is ExtDesk_DateTimePicker)		// Date Time Picker Representing Control
		{
		ExtDesk_DateTimePicker datetimepicker;
		datetimepicker=(ExtDesk_DateTimePicker)setfielditem.Control1;		// Typed Control
		if (datetimepicker.Checked)
			{
			if (setfielditem.DescObj is ExtCore_DescDateTime)		// DescObj Present and of Type DateTime
				{
				ExtCore_DescDateTime descdatetime;
				descdatetime=(ExtCore_DescDateTime)setfielditem.DescObj;	// Typed Control
				
				System.Globalization.CultureInfo us;
				us = new System.Globalization.CultureInfo("en-US");
				System.DateTime dtNull=System.DateTime.ParseExact("01/01/1900","MM/dd/yyyy",us.DateTimeFormat);
				ExtCore_Console.WriteLine(context,ExtCore_Debug.GetSourceLoc()+"core/datetimepicker "+datetimepicker.Value.ToString());
				
				System.DateTime dtFormat=System.DateTime.ParseExact(datetimepicker.Value.ToString("MM/dd/yyyy"),"MM/dd/yyyy",us.DateTimeFormat);
				
				if (dtFormat==dtNull)
					{
					descdatetime.SetNull();
					flgUpdated=true;
					}
				else descdatetime.AssignIfDifferent(datetimepicker.Value,ref flgUpdated);					// Assign Desired Data

				}
			else throw new ExtCore_Exception();
			}
		}
	
	else if (setfielditem.Control1 is ExtDesk_CheckBox)
		{
		ExtDesk_CheckBox checkSet;
		ExtDesk_CheckBox checkClear;
		ExtCore_DescBool descbool;
		checkSet=(ExtDesk_CheckBox)setfielditem.Control1;					// Typed value
		checkClear=(ExtDesk_CheckBox)setfielditem.Control2;					// Typed value
		descbool=(ExtCore_DescBool)setfielditem.DescObj;					// Typed value
		if (checkSet.Checked) descbool.AssignIfDifferent(true,ref flgUpdated);			// Set
		if (checkClear.Checked) descbool.AssignIfDifferent(false,ref flgUpdated);		// Clear
		}
	
	else throw new ExtCore_Exception();
	}

//
// ------------------------------------------------------
// 
public void ActionProcess_DetailKey(ExtDesk_SetFieldItem setfielditem,ref bool flgKeyUpdated)
	///////////////////////////////////////////////////////////////
	{
	string strKey;
	ExtCore_DescString descstr;
	
	if (setfielditem.Control1 is ExtDesk_ComboBox)	// ComboBox Representing Control
		{
		ExtDesk_ComboBox combobox;			// Combobox Representing Control
		combobox=(ExtDesk_ComboBox)setfielditem.Control1;	// Typed Control
		strKey=combobox.Text.TrimEnd();			// Is Blank For Ignore
		if (strKey=="") return;					// User has not made a selection, ignore

		if (setfielditem.DescObj is ExtCore_DescString)		// DescObj Of Type String
			{
			descstr=(ExtCore_DescString)setfielditem.DescObj;	// Typed Control
			if (strKey=="<Clear>") descstr.AssignIfDifferent("",ref flgKeyUpdated);	// Clear Data
			else descstr.AssignIfDifferent(strKey,ref flgKeyUpdated);					// Assign Desired Data
			}
		else throw new ExtCore_Exception();
		}
	
	else throw new ExtCore_Exception();
	}

//
// ------------------------------------------------------
// 
public ExtDesk_ComboBox DefineField(ExtDesk_Layout layout,string strLabel,ExtCore_DescString descstr,bool flgAllowEdit)
	// Define the specified field as editable string, no key updates
	///////////////////////////////////////////////////////////////
	{
	return DefineField(layout,strLabel,descstr,flgAllowEdit,false);
	}

//
// ------------------------------------------------------
// 
public ExtDesk_ComboBox DefineField(ExtDesk_Layout layout,string strLabel,ExtCore_DescString descstr,bool flgAllowEdit,bool flgKeyUpdated)
	// Define the specified field as editable string
	///////////////////////////////////////////////////////////////
	{
	ExtDesk_ComboBox combobox;										// Combo Box To Return
	ExtDesk_SetFieldItem setfielditem;
	combobox=layout.CreateComboBox(strLabel,220,descstr.MaxLength);	// Create The Control
	if (flgAllowEdit) combobox.AllowEdit();
	combobox.Add("",0);
	combobox.Add("<Clear>",1);
	setfielditem=new ExtDesk_SetFieldItem(context);					// Define And Add Action Item
	setfielditem.DescObj=descstr;
	setfielditem.Control1=combobox;
	setfielditem.KeyField=flgKeyUpdated;
	ArrayListFields.Add(setfielditem);
	return combobox;												// Return Combobox With Items Explicity Added
	}

//
// ------------------------------------------------------
// 
public ExtDesk_ComboBox DefineField(ExtDesk_Layout layout,string strLabel,ExtCore_DescInteger descint)
	// Define the specified field as editable integer
	///////////////////////////////////////////////////////////////
	{
	ExtDesk_ComboBox combobox;
	ExtDesk_SetFieldItem setfielditem;
	combobox=layout.CreateComboBox(strLabel,220,255);	// Create And Define Control
	combobox.Add("",0);
	setfielditem=new ExtDesk_SetFieldItem(context);					// Define And Add Action Item
	setfielditem.DescObj=descint;
	setfielditem.Control1=combobox;
	ArrayListFields.Add(setfielditem);
	return combobox;												// Return Combobox With Items Explicity Added
	}

//
// ------------------------------------------------------
// 
public ExtDesk_DateTimePicker DefineField(ExtDesk_Layout layout,string strLabel,ExtCore_DescDateTime descdatetime)
	// Define the specified field as editable datetimepicker
	///////////////////////////////////////////////////////////////
	{
	ExtDesk_DateTimePicker datetimepicker;
	ExtDesk_SetFieldItem setfielditem;
	
	datetimepicker=layout.CreateDateTimePicker(strLabel,220,true);	// Create And Define Control
	datetimepicker.Checked=false;
	setfielditem=new ExtDesk_SetFieldItem(context);					// Define And Add Action Item
	setfielditem.DescObj=descdatetime;
	setfielditem.Control1=datetimepicker;
	ArrayListFields.Add(setfielditem);
	return datetimepicker;											// Return The DateTimePicker
	}

//
// ------------------------------------------------------
// 
public void DefineField(ExtDesk_Layout layout,string strLabel,ExtCore_DescBool descbool)
	// Define the specified field as set/clear checkboxes
	///////////////////////////////////////////////////////////////
	{
	ExtDesk_CheckBox checkboxSet;
	ExtDesk_CheckBox checkboxClear;
	ExtDesk_CheckBoxGroup checkboxgroup=new ExtDesk_CheckBoxGroup(context);		// Checkbox Group

	layout.CreateLabel(strLabel,layout.intLabelWidth);				// Create And Define Control Label
	checkboxSet=layout.CreateCheckBox("Set",60,false);				// Create And Define Checkbox - Set
	checkboxClear=layout.CreateCheckBox("Clear",60,true);			// Create And Define Checkbox - Clear
	checkboxgroup.Add(checkboxSet);									// Add To Group
	checkboxgroup.Add(checkboxClear);								// Add To Group

	ExtDesk_SetFieldItem setfielditem;
	setfielditem=new ExtDesk_SetFieldItem(context);					// Define And Add Action Item
	setfielditem.DescObj=descbool;
	setfielditem.Control1=checkboxSet;
	setfielditem.Control2=checkboxClear;
	ArrayListFields.Add(setfielditem);
	}

//
// ------------------------------------------------------
// 
public bool IsDataPresent(ExtDesk_SetFieldItem setfielditem)
	///////////////////////////////////////////////////////////////
	{
	string strKey;
	ExtCore_DescBool descbool;
	
	if (setfielditem.Control1 is ExtDesk_ComboBox)		// If a combobox, the actual control may be char or string
		{
		ExtDesk_ComboBox combobox;						// Combobox Representing Control
		combobox=(ExtDesk_ComboBox)setfielditem.Control1;	// Typed Control
		strKey=combobox.Text.TrimEnd();					// Is Blank For Ignore
		if (strKey=="") return false;					// User has selected <Ignore>
		return true;
		}

	if (setfielditem.Control1 is ExtDesk_DateTimePicker) {
		ExtDesk_DateTimePicker datetimepicker;
		datetimepicker=(ExtDesk_DateTimePicker)setfielditem.Control1;		// Typed Control
		if (datetimepicker.Checked) return true;
		else return false;
		}

	if (setfielditem.Control1 is ExtDesk_CheckBox)
		{
		ExtDesk_CheckBox checkSet;
		ExtDesk_CheckBox checkClear;
		checkSet=(ExtDesk_CheckBox)setfielditem.Control1;					// Typed value
		checkClear=(ExtDesk_CheckBox)setfielditem.Control2;					// Typed value
		descbool=(ExtCore_DescBool)setfielditem.DescObj;					// Typed value
		if (checkSet.Checked) return true;
		else if (checkClear.Checked) return true;
		else return false;
		}

	throw new ExtCore_Exception();
	}

//
// -------------------------------------------------------------------
// PrepareControls Method
//
protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
	{
	this.Text="Set Address Fields";										// Title
	this.SupportsResizing=true;

	layout.OpenColumn(150);												// Options - Column 1
	ExtDesk_ComboBox combobox;	
	ExtDesk_GroupPanel grouppanel=layout.OpenGroupPanel("Set Address Fields",ExtDesk_Icon.properties24,470,320);
	ExtDesk_GroupBox groupTypeOptions;

	// Address
	//
	ExtDesk_GroupBox groupAddress=layout.OpenGroup("Address");	// Address Group Box
	DefineField(layout,"Street",sqladdress.Street,true,true);
	DefineField(layout,"Street 2",sqladdress.Street2,true,true);
	DefineField(layout,"Street 3",sqladdress.Street3,true,true);
	DefineField(layout,"Street Name",sqladdress.StreetName,true);
	DefineField(layout,"Street Number",sqladdress.StreetNumber,true);
	DefineField(layout,"Street Fraction",sqladdress.StreetFraction,true);
	DefineField(layout,"City",sqladdress.City,true,true);
	combobox=DefineField(layout,context.globalLabel.General_State.Label,sqladdress.State,true,true);
	combobox.PrepareForStateSelection(context.@global.sqlcommitteeLogon.NationCode.Text);
	DefineField(layout,context.globalLabel.General_Zip.Label,sqladdress.ZipCode,true,true);
	DefineField(layout,context.globalLabel.Address_County.Label,sqladdress.County,true);
	DefineField(layout,"County Code",sqladdress.CountyCode,true);
	combobox=DefineField(layout,"Nation Code",sqladdress.NationCode,true,true);
	combobox.PrepareForCountrySelection();
	layout.CloseGroup();										// Address Group Box

	// Political Jurisdiction Group 1
	//
	ExtDesk_GroupBox groupPolJur1=layout.OpenGroup("Political Jurisdiction Group 1");	// Political Jurisdication group box
	DefineField(layout,context.globalLabel.Address_CD.Label,sqladdress.CD,true);
	DefineField(layout,context.globalLabel.Address_SD.Label,sqladdress.SD,true);
	DefineField(layout,context.globalLabel.Address_LD.Label,sqladdress.LD,true);
	DefineField(layout,context.globalLabel.Address_PrecinctCode.Label,sqladdress.PrecinctCode,true);
	DefineField(layout,context.globalLabel.Address_PrecinctName.Label,sqladdress.PrecinctName,true);
	DefineField(layout,context.globalLabel.Address_Ward.Label,sqladdress.VoterWardCode,true);
	DefineField(layout,context.globalLabel.Address_CityCouncilDistrict.Label,sqladdress.CityCouncilDistrict,true);
	layout.CloseGroup();											// Political Jurisdication 1 group box

	// Political Jurisdiction Group 2
	//
	ExtDesk_GroupBox groupPolJur2=layout.OpenGroup("Political Jurisdiction Group 2");	// Political Jurisdication group box
	DefineField(layout,"Appeals Court District",sqladdress.Judicial_AppealsCourtDistrict,true);
	DefineField(layout,context.globalLabel.Address_CommissionerDistrict.Label,sqladdress.Commissioner_PoliceJuryDistrict,true);
	DefineField(layout,"District Court District",sqladdress.Judicial_DistrictCourtDistrict,true);
	DefineField(layout,context.globalLabel.Address_HospitalDistrict.Label,sqladdress.HospitalDistrict,true);
	DefineField(layout,"Justice of Peace District",sqladdress.Judicial_JusticeofPeaceDistrict,true);
	DefineField(layout,context.globalLabel.Address_McdName.Label,sqladdress.McdName,true);	
	DefineField(layout,context.globalLabel.Address_ParkDistrict.Label,sqladdress.ParkDistrict,true);
	DefineField(layout,"Public Service Commission",sqladdress.PublicServiceComm,true);
	DefineField(layout,context.globalLabel.Address_SchoolDistrict.Label,sqladdress.SchoolDistrict,true);
	DefineField(layout,context.globalLabel.Address_SchoolSub_BoardDistrict.Label,sqladdress.SchoolSub_BoardDistrict,true);
	DefineField(layout,context.globalLabel.Address_SoilWaterDistrict.Label,sqladdress.SoilWaterDistrict,true);
	DefineField(layout,context.globalLabel.Address_StateBoard_BESE.Label,sqladdress.StateBoard_BESE,true);
	DefineField(layout,context.globalLabel.Address_McdCode.Label,sqladdress.StateMcdCode,true);
	DefineField(layout,"Supreme Court District",sqladdress.Judicial_SupremeCourtDistrict,true);
	layout.CloseGroup();											// Political Jurisdication 2 group box

	// Type, Options
	//
	groupTypeOptions=layout.OpenGroup("Type, Options");	// Type, Options group box

	combobox=DefineField(layout,"Address Type",sqladdress.AddressTypeId);
	combobox.Add("Residential",1);
	combobox.Add("Commercial",2);
	combobox.Add("Other",3);	
	DefineField(layout,"Bypass Address Conform",sqladdress.BypassAddressConform);
	DefineField(layout,"Valid Address",sqladdress.ValidAddress);
	layout.CloseGroup();											// Type, Options group box

	// Mailing Information
	//
	ExtDesk_GroupBox groupMail=layout.OpenGroup("Mailing Information");	// Mailing Information group box
	DefineField(layout,"COA",sqladdress.COA,true);
	DefineField(layout,"DSF",sqladdress.DSF,true);
	DefineField(layout,"FIPS",sqladdress.FIPS,true);
	DefineField(layout,"LOO",sqladdress.LOO,true);
	DefineField(layout,"LOT",sqladdress.LOT,true);
	DefineField(layout,"Mail Carrier Route",sqladdress.MailCarrierRoute,true);
	DefineField(layout,"Mail Delivery Point",sqladdress.MailDeliveryPoint,true); 
	layout.CloseGroup();											// Mailing Information group box

	// User Fields
	//
	ExtDesk_GroupBox groupUserFields=layout.OpenGroup("User Fields");	// User Fields group box
	DefineField(layout,context.globalLabel.Address_UserField01.Label,sqladdress.User01,true);
	DefineField(layout,context.globalLabel.Address_UserField02.Label,sqladdress.User02,true);
	DefineField(layout,context.globalLabel.Address_UserField03.Label,sqladdress.User03,true);
	DefineField(layout,context.globalLabel.Address_UserField04.Label,sqladdress.User04,true);
	DefineField(layout,context.globalLabel.Address_UserField05.Label,sqladdress.User05,true);
	DefineField(layout,context.globalLabel.Address_UserField06.Label,sqladdress.User06,true);
	DefineField(layout,context.globalLabel.Address_UserField07.Label,sqladdress.User07,true);
	DefineField(layout,context.globalLabel.Address_UserField08.Label,sqladdress.User08,true);
	DefineField(layout,context.globalLabel.Address_UserField09.Label,sqladdress.User09,true);
	DefineField(layout,context.globalLabel.Address_UserField10.Label,sqladdress.User10,true);	
	layout.CloseGroup();											// User Fields group box
	
	layout.CloseGroupPanel();

	grouppanel.AnchorAllSides();									// Prime anchor for autosizing
	layout.CloseColumn();												// Options - Column 1

	layout.SyncWidths(groupTypeOptions,groupAddress);							// Sync Widths
	}

// Class End --------------------------------------------------------
	}
	}
