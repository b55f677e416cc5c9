using System;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet {
public class TrlDesk_Compact_Print_CombineVoters : TrlDesk_Panel_Process {
public ExtCore.ExtCore_ArrayList	ArraylistVoters;
public ExtDeskNet.ExtDesk_CheckBox	ctlNickNameOption;
private ExtDeskNet.ExtDesk_PictureBox	ctlLabelImage;
public ExtDeskNet.ExtDesk_RadioButton	ctlFamilyName;
private Bitmap	BmpFamilyName;
private Bitmap	BmpFirstAndLastName;
public TrlCore.TrlCore_SqlTable_Voter	sqlvoter;

public TrlDesk_Compact_Print_CombineVoters (TrlCore.TrlCore_Context context, Control controlOwner) : base ( context, controlOwner ) {
	WindowId = 51798;
	WindowPreferenceVersion = 1;
	BmpFamilyName = TrlDesk_Resource.GetImage ( context, "labels_family.png" );
	BmpFirstAndLastName = TrlDesk_Resource.GetImage ( context, "labels_firstnames.png" );
	return;
}
public override DialogResult ActionProcess ( object sender, EventArgs evArgs ) {
	sqlvoter.EnsureDataPresentOpen ();
	sqlvoter.EnsureSelected ( sqlvoter.Title );
	sqlvoter.EnsureSelected ( sqlvoter.FirstName );
	sqlvoter.EnsureSelected ( sqlvoter.LastName );
	sqlvoter.EnsureSelected ( sqlvoter.MiddleName );
	sqlvoter.EnsureSelected ( sqlvoter.Suffix );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street2 );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street3 );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.City );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.State );
	sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.ZipCode );
	sqlvoter.EnsureSelected ( sqlvoter.EmailAddress );
	sqlvoter.EnsureSelected ( sqlvoter.PhoneHome );
	sqlvoter.EnsureSelected ( sqlvoter.PhoneAlt );
	sqlvoter.EnsureSelected ( sqlvoter.PhoneCell );
	sqlvoter.EnsureSelected ( sqlvoter.PhoneBus );
	sqlvoter.EnsureSelected ( sqlvoter.Sex );
	sqlvoter.EnsureSelected ( sqlvoter.HouseholdId );
	sqlvoter.EnsureSelected ( sqlvoter.BirthDate );
	sqlvoter.EnsureSelected ( sqlvoter.ContactId );
	sqlvoter.EnsureDataPresentClose ();
	if ( sqlvoter.EnsureDataPresentCancelled )
		return DialogResult.Cancel;
	ArraylistVoters = sqlvoter.Combine ( formContainer );
	return DialogResult.OK;
	}
public bool Compare ( string str1, string str2 ) {
	str1 = str1.Trim ();
	str2 = str2.Trim ();
	str1 = str1.ToUpper ();
	str2 = str2.ToUpper ();
	if ( str1 == str2 )
		return true;
	return false;
	}
public void OnClickChangeImage ( object sender, EventArgs evArgs ) {
	if ( ctlFamilyName.Checked )
		ctlLabelImage.Image = BmpFamilyName;
	else
		ctlLabelImage.Image = BmpFirstAndLastName;
	return;
	}
protected override void PrepareControls ( ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout ) {
	Text = "Combine Household";
	var ctlGroupPanel = layout.OpenGroupPanel ( "Name Format", ExtDesk_Icon.calendar24, 335, 240 );
	ctlFamilyName = layout.CreateRadioButton ( "The <Last Name> Family", 260, flgNewL: true);
	ctlFamilyName.Checked = true;
	ctlFamilyName.RegisterCheckedChanged(OnClickChangeImage);
	layout.y -= 5;
	layout.CreateRadioButton ( "<First Name> && <First Name> <Last Name>", 260, flgNewL: true);
	layout.y += 10;
	layout.OpenGroup ( "Nick Name Option" );
	layout.x += 5;
	layout.y += 5;
	ctlNickNameOption = layout.CreateCheckBox ( "Use Informal Nick Name in Label" );
	layout.CloseGroup ();
	layout.OpenGroup ( "Label Preview" );
	layout.x += 5;
	layout.y += 5;
	ctlLabelImage = layout.CreatePictureBox ( 155, 60 );
	ctlLabelImage.ImageExt = BmpFamilyName;
	layout.CloseGroup ();
	layout.CloseGroupPanel ();
	ctlGroupPanel.HeaderOnly = true;
	ctlGroupPanel.AnchorAllButTop ();
	return;
	}
public override void VerifyParameters () {
	if ( sqlvoter == null )
		ExtCore_Util.Abend_ParameterMissing ( context, ExtCore_Debug.GetSourceLoc (), "sqlvoter" );
	return;
	}
}
}
