/*
 * Builds a landscape walk list of voters grouped by street and household, printed through the
 * inherited print-document base. Launch reads the options from a modal dialog, copies them onto a
 * new instance and calls Run. Run picks a font, loads the voter columns through GetVoterData and
 * adds a header print object. It then walks each street group, and Run_PrintStreet and
 * Run_PrintStreet_PrintHousehold add one print object per voter. The shared sqlvoter cursor is
 * moved with GetData before every PrintVoter call, because PrintVoter reads whatever row is
 * current. If Run is not stopped at the data load, the document is then shown in a print preview.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;

using System.Windows.Forms;


using System.Data;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
public class TrlDesk_PrintDoc_WalkList_Wide5Check : TrlDesk_PrintDocument
{
public bool OddEvenOrder = false;						//an print-option, spring 2009 issue #36
public bool PrintGridLines = false;						//an print-option, spring 2009 issue #77
public bool BreakPageOnStreetChange = true;				//an print-option, spring 2012 issue #367, 
public bool SkipHouseholdWhenPhoneNumbersMissing = false;//an print-option, spring 2014 issue #373
public bool StartStreetOnOddPage = false;				//an print-option, spring 2014 issue #373
/// <summary>
/// Holds the id from the dialog's font-size control: Run and Run_PrintStreet_PrintHousehold map
/// 46365 to Arial 10, 46366 to Arial 12, and any other value, including the default 0, to Arial 8.
/// </summary>
public int FontSize = 0;								//an print-option, spring 2014 issue #373

/// <summary>
/// Filled by Run from Household_GetStreetGroups; each entry is a TrlCore_StreetGroup whose
/// Households hold TrlCore_HouseholdGroup items, and their Voters are DataRows.
/// </summary>
ExtCore_ArrayList StreetGroupArray;

/// <summary>
/// The six header texts come from the dialog's ctlPrintItem1 to ctlPrintItem6 controls, and
/// DefineHeader passes them to the header object.
/// </summary>
public string PrintItem1String;
public string PrintItem2String;
public string PrintItem3String;
public string PrintItem4String;
public string PrintItem5String;
public string PrintItem6String;

/// <summary>
/// Voter cursor taken from the launching list; GetData moves it to a row, and its field objects
/// then read that row.
/// </summary>
public TrlCore_SqlTable_Voter sqlvoter;

public TrlCore_Context context
{
get{return base.context;}
}
/*============================================================================*/
public TrlDesk_PrintDoc_WalkList_Wide5Check(TrlCore_Context context) : base(context)
{
	ReportId = 53243;
	ReportPreferenceVersion = 1;
	ProcessPreferences();
}
/*----------------------------------------------------------------------------*/
public void DefineHeader()
{
// Only one header object is created; Run calls this after the data load and before any street
// record is added.
TrlDesk_PrintObj_WalkingList_Wide i = new TrlDesk_PrintObj_WalkingList_Wide(context);
i.bodystyle = "staticheadersimple5";
i.flgPrintGridlines = PrintGridLines;
i.TextItem1 = PrintItem1String;
i.TextItem2 = PrintItem2String;
i.TextItem3 = PrintItem3String;
i.TextItem4 = PrintItem4String;
i.TextItem5 = PrintItem5String;
i.TextItem6 = PrintItem6String;

AddPrintObjects(i);
}
/*============================================================================*/
//returns true if refresh is ok but user presses cancel at password form
public bool GetVoterData()
{
// Every EnsureSelected call must fall between EnsureDataPresentOpen and EnsureDataPresentClose;
// the result is then checked through EnsureDataPresentCancelled.
sqlvoter.EnsureDataPresentOpen();

GetVoterData_Select();
	
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.AddressId);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.County);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctName);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetName);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetNumber);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetFraction);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.IsStreetOdd);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.BlockNumber);

sqlvoter.EnsureSelected(sqlvoter.BirthDate);

//20230829: for email addresses, issue 618
sqlvoter.EnsureSelected(sqlvoter.User001);
sqlvoter.EnsureSelected(sqlvoter.EmailAddress);
sqlvoter.EnsureSelected(sqlvoter.AltEmailAddress);

sqlvoter.EnsureDataPresentClose();

//if EnsureDataPresentClose is canceled then signalTransactionFail will be true
//if limitDataPresent returns false, SelectAll (in print Launch) will be done and EnsureDataPresentClose will then need to get any more fields
if (sqlvoter.EnsureDataPresentCancelled)
	{
	return(true);
	}

// Reached only when the data load was not cancelled; Run treats the false return as leave to go
// on.
sqlvoter.EnsureViewPresent();
return(false);
}
/*----------------------------------------------------------------------------*/
public void GetVoterData_Select()
{
// Selects the columns for the name, the address line and each voter's cells, which PrintVoter and
// Run_PrintStreet_PrintHousehold read.
sqlvoter.EnsureSelected(sqlvoter.ContactId);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);

						
sqlvoter.EnsureSelected(sqlvoter.FirstName);
sqlvoter.EnsureSelected(sqlvoter.MiddleName);
sqlvoter.EnsureSelected(sqlvoter.LastName);
sqlvoter.EnsureSelected(sqlvoter.Party);
sqlvoter.EnsureSelected(sqlvoter.BirthDate);
sqlvoter.EnsureSelected(sqlvoter.RegistrationDate);

sqlvoter.EnsureSelected(sqlvoter.PhoneHome);
sqlvoter.EnsureSelected(sqlvoter.VoteHistoryPercent);

sqlvoter.EnsureSelected(sqlvoter.Notes);
}
/*----------------------------------------------------------------------------*/
//eventargs is not used, but is required
public static void Launch(object sender,System.EventArgs eventargs)
{
// The sender must be a TrlDesk_List_Voter, as the cast below requires; its form and voter cursor
// become the print's parent form and data source.
TrlCore_Context context = (TrlCore_Context) sender.GetContext();

TrlDesk_PrintDoc_WalkList_Wide5Check print = new TrlDesk_PrintDoc_WalkList_Wide5Check(context);
print.IsReport = true;
print.isStaticHeader = true;

TrlDesk_List_Voter list = (TrlDesk_List_Voter) sender;
print.frmParent = list.formContainer;
print.sqlvoter = list.sqlvoter;

TrlDesk_Compact_Print_WalkingList_Simple5 params_frm = new TrlDesk_Compact_Print_WalkingList_Simple5(context,print.frmParent);
params_frm.FlgFontOpt = true;
// The dialog is modal, so its values are read only after it closes; the try block makes
// FreeResources run on cancel, when Run returns true, and on exceptions.
params_frm.LaunchAsModalDialog();
try
	{
	if (params_frm.DialogResult == DialogResult.Cancel) {return;}

	print.Title = params_frm.ctlTitle.Text;
	print.OddEvenOrder = params_frm.ctlOddEvenOrder.Checked;
	print.BreakPageOnStreetChange = params_frm.ctlNewPageOnStreetChange.Checked;
	print.StartStreetOnOddPage = params_frm.ctlStartStreetOnOddPage.Checked;
	print.SkipHouseholdWhenPhoneNumbersMissing = params_frm.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;
	print.PrintGridLines = params_frm.ctlPrintGridLines.Checked;

	print.PrintItem1String = params_frm.ctlPrintItem1.Text;
	print.PrintItem2String = params_frm.ctlPrintItem2.Text;
	print.PrintItem3String = params_frm.ctlPrintItem3.Text;
	print.PrintItem4String = params_frm.ctlPrintItem4.Text;
	print.PrintItem5String = params_frm.ctlPrintItem5.Text;
	print.PrintItem6String = params_frm.ctlPrintItem6.Text;

	print.DefaultPageSettings.Landscape = true;
	// FlgFontOpt is set to true above, so the font id is always copied here.
	if (params_frm.FlgFontOpt)
		print.FontSize = params_frm.ctlFontSize.GetId();

	// Run returns true only when the data load was cancelled, and then no preview is shown.
	if (print.Run()) {return;}
	}
finally 
	{
	params_frm.FreeResources();
	}

// Built after the finally block, so the dialog's resources are already freed when the preview
// opens.
ExtDesk_Card_PrintPreview preview_crd = new ExtDesk_Card_PrintPreview(context,print.frmParent,"");
preview_crd.ctlPrintPreview.Document = print;

//call dialogs from the context of the associated form
print.frmParent.CallDialogDepending(preview_crd);
}
/*============================================================================*/
public int MeasureString(String strText){
	// Measures the text with the parent form's Graphics and PrintFont, and Convert.ToInt32 rounds
	// the width to the nearest whole number.
	Graphics gg = frmParent.CreateGraphics();
	SizeF  stringSize = new  SizeF();
	stringSize = gg.MeasureString(strText,PrintFont);
	int intWidth = (System.Convert.ToInt32(stringSize.Width));
	return intWidth;
}
/*============================================================================*/
public TrlCore_Cache_Voter_List_Print PrintVoter()
{
// Reads the row the cursor is on, so callers call sqlvoter.GetData first.
TrlCore_Cache_Voter_List_Print vi;

DateTime timeNow = System.DateTime.Now;
int intCurrentYear = timeNow.Year;
int intAge;

	vi = new TrlCore_Cache_Voter_List_Print(context);
	// The contact id is added in brackets, e.g. first A, empty middle and last B with id 7 give 'A
	// B [7]', with two spaces.
	vi.name = sqlvoter.FirstName.Text.Trim() + " " + sqlvoter.MiddleName.Text + " " + sqlvoter.LastName.Text.Trim() + " [" + sqlvoter.ContactId.Data.ToString() + "]";

	vi.party = sqlvoter.Party.Text.Trim();
	// A null birth date sets BirthDateMissing and an empty age and leaves birthdate unset.
	if (sqlvoter.BirthDate.NullValue)
		{
		vi.BirthDateMissing = true;
		vi.age = "";
		}
	else
		{
		vi.birthdate = sqlvoter.BirthDate.Data;
		// Age counts only calendar years: a birth year 40 below the current year gives 40,
		// whatever the month and day.
		intAge = intCurrentYear - vi.birthdate.Year;
		vi.age = intAge.ToString();
		}

	vi.Regdate = sqlvoter.RegistrationDate.Data;

	vi.phoneNumber = sqlvoter.PhoneHome.Text.Trim();
	// Vote percent gets a percent sign, e.g. 75 becomes '75%'.
	vi.votepercent = sqlvoter.VoteHistoryPercent.Data.ToString() + "%";

	vi.emailPrimary = sqlvoter.EmailAddress.Text;
	vi.emailAlt = sqlvoter.AltEmailAddress.Text;

return(vi);
}
/*============================================================================*/
public bool Run()
{
TrlCore_StreetGroup streetgroup;

// The same font-id mapping appears in Run_PrintStreet_PrintHousehold, and the two must stay in
// step.
switch(FontSize)
	{
	case 46365:
		PrintFont = PrintFont_Arial10;
		break;
	case 46366:
		PrintFont = PrintFont_Arial12;
		break;
	default:
		PrintFont = PrintFont_Arial8;
		break;
	}


// A true result means the user cancelled the data load; DefineHeader has not run yet, so nothing
// has been added here.
bool result = GetVoterData();
if (result) return(true);

DefineHeader();

// OddEvenOrder is passed to the grouping call, which returns the street groups in their print
// order.
StreetGroupArray = sqlvoter.Household_GetStreetGroups(OddEvenOrder,true);

// The progress maximum is the street count; Step runs before the text is set, so the counter shows
// streets finished, e.g. '0 of 12' while the first is being prepared.
ExtDeskNet.ExtDesk_Compact_Progress progress = new ExtDeskNet.ExtDesk_Compact_Progress(context,frmParent,StreetGroupArray.Count);
progress.Launch();
progress.SetText("Preparing Walk List...");

try
	{
	for (int ii = 0; ii < StreetGroupArray.Count; ii++)
		{
		progress.Step();
		progress.SetText(ii.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");
		// Cancelling ends the loop, but Run still returns false, so the streets already added go
		// to the preview.
		if (progress.Cancel)
			{
			break;
			}
			
		streetgroup = (TrlCore_StreetGroup)StreetGroupArray[ii];
		Run_PrintStreet(streetgroup,ii,StreetGroupArray.Count);
		}
	}
finally
	{
	progress.Close();
	}

return(false);
}
/*----------------------------------------------------------------------------*/
public void Run_PrintStreet(TrlCore_StreetGroup streetgroup,
							int intNumber,					//each call to Run_PrintStreet for each streetgroup
							int intCount)					//pass the count, for streetgroup processed, index = 0 for first streetgroup processed	
{
TrlCore_HouseholdGroup householdgroup;


for (int ii = 0; ii < streetgroup.Households.Count; ii++)
	{
	householdgroup = (TrlCore_HouseholdGroup)streetgroup.Households[ii];
	Run_PrintStreet_PrintHousehold(streetgroup,householdgroup);
	}

if (BreakPageOnStreetChange)
	{
	// A break follows every street but the last: with 3 streets, indices 0 and 1 get one, and
	// index 2 does not, since 2+1 is not less than 3.
	if ((intNumber+1).CompareTo(intCount) < 0)
		{
		//add a page break
		TrlDesk_PrintObj_WalkingList_Wide i = new TrlDesk_PrintObj_WalkingList_Wide(context);

		if (StartStreetOnOddPage)
			i.bodystyle = "pagebreakodd";
		else
			i.bodystyle = "pagebreak";

		i.flgPrintGridlines = PrintGridLines;

		AddPrintObjects(i);
		}
	}
}
/*----------------------------------------------------------------------------*/
public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup,
											TrlCore_HouseholdGroup householdgroup)
{
string s = "";

TrlDesk_PrintObj_WalkingList_Wide walkingrecord;
TrlCore_Cache_Voter_List_Print votercache;
DataRow datarow;

//print skip option
if (SkipHouseholdWhenPhoneNumbersMissing)
	{
	//check for phone number, if there are no phone numbers in the household do not print
	int intPhoneNumberCount = 0;
	// Moves sqlvoter through the household's rows and stops at the first voter with a non-empty
	// home phone; a household with none is skipped entirely.
	for (int jj = 0; jj < householdgroup.Voters.Count; jj++)
		{
		datarow = (DataRow)householdgroup.Voters[jj];
		sqlvoter.GetData(datarow);
		if (sqlvoter.PhoneHome.Text != "")
			{
			intPhoneNumberCount +=1;
			break;
			}
		}

	if (intPhoneNumberCount == 0)
		{
		return;
		}
	}


//first voter in this household
datarow = (DataRow)householdgroup.Voters[0];
// Voters[0] is read directly, so each household is expected to hold at least one voter; this also
// moves the cursor back to the first row after the phone check.
sqlvoter.GetData(datarow);


// The first voter's record carries the household address and the chosen fonts; later voters get
// records with a null address, so the address prints once per household.
walkingrecord = new TrlDesk_PrintObj_WalkingList_Wide(context);
walkingrecord.bodystyle = "bodySimple5";
walkingrecord.flgPrintGridlines = PrintGridLines;
switch(FontSize)
	{
	case 46365:
		walkingrecord.FontNormal = PrintFont_Arial10;
		walkingrecord.FontBold = PrintFont_Arial10Bold;
		break;
	case 46366:
		walkingrecord.FontNormal = PrintFont_Arial12;
		walkingrecord.FontBold = PrintFont_Arial12Bold;
		break;
	default:
		walkingrecord.FontNormal = PrintFont_Arial8;
		walkingrecord.FontBold = PrintFont_Arial8Bold;
		break;
	}
walkingrecord.ColumnCount = 4;
walkingrecord.ColumnWidth = 187;

//address
s = sqlvoter.sqladdressHome.Street.Text.Trim();
// The result reads Street[, Street2], City, State  Zip, then the street group's precinct code and
// name with their labels in brackets, and the whole string is trimmed.
if (sqlvoter.sqladdressHome.Street2.Text != "") s += ", " + sqlvoter.sqladdressHome.Street2.Text;
s += ", " + sqlvoter.sqladdressHome.City.Text + ", " + sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();

s += "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode + ", " + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName + "]";

walkingrecord.strAddress = s.Trim();

votercache = PrintVoter();
walkingrecord.VoterArry.Add(votercache);

AddPrintObjects(walkingrecord);		//must be called here because each print object may have different access number

//remainder, additional voters in same household
for (int jj = 1; jj < householdgroup.Voters.Count; jj++)
	{
	// Each further voter's row is loaded into the cursor before PrintVoter reads it, then gets its
	// own record and print object.
	datarow = (DataRow)householdgroup.Voters[jj];
	sqlvoter.GetData(datarow);

	votercache = PrintVoter();

	walkingrecord = new TrlDesk_PrintObj_WalkingList_Wide(context);
	walkingrecord.bodystyle = "bodySimple5";
	walkingrecord.flgPrintGridlines = PrintGridLines;
	walkingrecord.ColumnCount = 4;
	walkingrecord.ColumnWidth = 187;
	walkingrecord.strAddress = null;
	walkingrecord.VoterArry.Add(votercache);

	AddPrintObjects(walkingrecord);		//must be called here because each print object may have different access number
	}
}
}
}
