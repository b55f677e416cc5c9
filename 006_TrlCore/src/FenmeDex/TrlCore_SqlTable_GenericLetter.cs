using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
	/// <summary>
	/// Flat record for merge letters, holding one descriptor per column. Each column has an int id
	/// and a column name built as "CL" plus that id padded to six digits.
	/// </summary>
	[ExtCore.AutoUpdateAttribute()]
	[ExtCore.SqlTableAttribute()]
	public class TrlCore_SqlTable_GenericLetter : TrlCore_SqlTable

	{
		/// <summary>
		/// The ids run without gaps from 42566 to 42654, which is 89 columns, in this declaration
		/// order. Street3, the phone extensions and the mailing address come after the business
		/// block, so id order does not follow the field groups.
		/// </summary>
		public const int _ID_Title = 42566;
		public const int _ID_FirstName = 42567;
		public const int _ID_MI = 42568;
		public const int _ID_LastName = 42569;
		public const int _ID_Suffix = 42570;
		public const int _ID_NickName = 42571;
		public const int _ID_Street = 42572;
		public const int _ID_Street2 = 42573;
		public const int _ID_StreetNumber = 42574;
		public const int _ID_StreetFraction = 42575;
		public const int _ID_StreetName = 42576;
		public const int _ID_City = 42577;
		public const int _ID_State = 42578;
		public const int _ID_ZipCode = 42579;
		public const int _ID_HomePhone = 42580;
		public const int _ID_AltPhone = 42581;
		public const int _ID_CellPhone = 42582;
		public const int _ID_FaxPhone = 42583;
		public const int _ID_Email = 42584;
		public const int _ID_EmailNote = 42585;
		public const int _ID_AltEmail = 42586;
		public const int _ID_AltEmailNote = 42587;
		public const int _ID_WebSite = 42588;
		public const int _ID_Sex = 42589;
		public const int _ID_VoterState = 42590;
		public const int _ID_County = 42591;
		public const int _ID_VoterCounty = 42592;
		public const int _ID_VoterRegistrationYear = 42593;
		public const int _ID_Party = 42594;
		public const int _ID_MailTag = 42595;
		public const int _ID_JobTitle = 42596;
		public const int _ID_Occupation = 42597;
		public const int _ID_Employer = 42598;
		public const int _ID_BusStreet = 42599;
		public const int _ID_BusStreet2 = 42600;
		public const int _ID_BusCity = 42601;
		public const int _ID_BusState = 42602;
		public const int _ID_BusZipCode = 42603;
		public const int _ID_BusPhone = 42604;
		public const int _ID_BusPhoneExt = 42605;
		public const int _ID_BusFaxPhone = 42606;
		public const int _ID_BusWebSite = 42607;
		public const int _ID_Street3 = 42608;
		public const int _ID_AltPhoneExt = 42609;
		public const int _ID_BusFaxPhoneExt = 42610;
		public const int _ID_CellPhoneExt = 42611;
		public const int _ID_FaxPhoneExt = 42612;
		public const int _ID_MailStreet = 42613;
		public const int _ID_MailStreet2 = 42614;
		public const int _ID_MailStreet3 = 42615;
		public const int _ID_MailCity = 42616;
		public const int _ID_MailState = 42617;
		public const int _ID_MailZipCode = 42618;
		public const int _ID_SSNumber = 42619;
		public const int _ID_CheckNumber = 42620;
		public const int _ID_CreditCardConfirmNumber = 42621;
		public const int _ID_CreditCardNumber = 42622;
		public const int _ID_CreditCardType = 42623;
		public const int _ID_Memo = 42624;
		public const int _ID_NameOnCreditCard = 42625;
		public const int _ID_NonMonetaryDescription = 42626;
		public const int _ID_PCRNumber = 42627;
		public const int _ID_Amount = 42628;
		public const int _ID_AmountAfterRefunds = 42629;
		public const int _ID_Refunded = 42630;
		public const int _ID_ContributionDate = 42631;
		public const int _ID_CreditCardExpiration = 42632;
		public const int _ID_DepositDate = 42633;
		public const int _ID_PCRDate = 42634;
		public const int _ID_RegistrationDate = 42635;
		public const int _ID_BirthDate = 42636;
		public const int _ID_LastContact = 42637;
		public const int _ID_Deposited = 42638;
		public const int _ID_EarmarkFlag = 42639;
		public const int _ID_EarmarkPassThroughFlag = 42640;
		public const int _ID_ExemptLegalServiceFlag = 42641;
		public const int _ID_ReturnedCheck = 42642;
		public const int _ID_SupportOpposeFlag = 42643;
		public const int _ID_ThankYouLetterSent = 42644;
		public const int _ID_EmailListFlag = 42645;
		public const int _ID_AltEmailListFlag = 42646;
		public const int _ID_HeadOfHousehold = 42647;
		public const int _ID_EmployedFlag = 42648;
		public const int _ID_VoterId = 42649;
		public const int _ID_ContributionId = 42650;
		public const int _ID_ContributionNoteId = 42651;
		public const int _ID_PaymentMethodId = 42652;
		public const int _ID_CountryId = 42653;
		public const int _ID_BusCountryId = 42654;
		/// <summary>
		/// This field is static, so every GenericLetter table object shares one instance, and
		/// StaticData hands out that same object.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		/// <summary>
		/// These public fields stay null until CreateDescriptors assigns them. Nothing creates them
		/// on first read, so reading one earlier gives null.
		/// </summary>
		public ExtCore.ExtCore_DescBool AltEmailListFlag;
		public ExtCore.ExtCore_DescBool Deposited;
		public ExtCore.ExtCore_DescBool EarmarkFlag;
		public ExtCore.ExtCore_DescBool EarmarkPassThroughFlag;
		public ExtCore.ExtCore_DescBool EmailListFlag;
		public ExtCore.ExtCore_DescBool EmployedFlag;
		public ExtCore.ExtCore_DescBool ExemptLegalServiceFlag;
		public ExtCore.ExtCore_DescBool HeadOfHousehold;
		public ExtCore.ExtCore_DescBool ReturnedCheck;
		public ExtCore.ExtCore_DescBool SupportOpposeFlag;
		public ExtCore.ExtCore_DescBool ThankYouLetterSent;
		public ExtCore.ExtCore_DescDateTime BirthDate;
		public ExtCore.ExtCore_DescDateTime ContributionDate;
		public ExtCore.ExtCore_DescDateTime CreditCardExpiration;
		public ExtCore.ExtCore_DescDateTime DepositDate;
		public ExtCore.ExtCore_DescDateTime LastContact;
		public ExtCore.ExtCore_DescDateTime PCRDate;
		public ExtCore.ExtCore_DescDateTime RegistrationDate;
		public ExtCore.ExtCore_DescDecimal Amount;
		public ExtCore.ExtCore_DescDecimal AmountAfterRefunds;
		public ExtCore.ExtCore_DescDecimal Refunded;
		public ExtCore.ExtCore_DescInteger BusCountryId;
		public ExtCore.ExtCore_DescInteger ContributionId;
		public ExtCore.ExtCore_DescInteger ContributionNoteId;
		public ExtCore.ExtCore_DescInteger CountryId;
		public ExtCore.ExtCore_DescInteger PaymentMethodId;
		public ExtCore.ExtCore_DescInteger VoterId;
		public ExtCore.ExtCore_DescString AltEmail;
		public ExtCore.ExtCore_DescString AltEmailNote;
		public ExtCore.ExtCore_DescString AltPhone;
		public ExtCore.ExtCore_DescString AltPhoneExt;
		public ExtCore.ExtCore_DescString BusCity;
		public ExtCore.ExtCore_DescString BusFaxPhone;
		public ExtCore.ExtCore_DescString BusFaxPhoneExt;
		public ExtCore.ExtCore_DescString BusPhone;
		public ExtCore.ExtCore_DescString BusPhoneExt;
		public ExtCore.ExtCore_DescString BusState;
		public ExtCore.ExtCore_DescString BusStreet;
		public ExtCore.ExtCore_DescString BusStreet2;
		public ExtCore.ExtCore_DescString BusWebSite;
		public ExtCore.ExtCore_DescString BusZipCode;
		public ExtCore.ExtCore_DescString CellPhone;
		public ExtCore.ExtCore_DescString CellPhoneExt;
		public ExtCore.ExtCore_DescString CheckNumber;
		public ExtCore.ExtCore_DescString City;
		public ExtCore.ExtCore_DescString County;
		public ExtCore.ExtCore_DescString CreditCardConfirmNumber;
		public ExtCore.ExtCore_DescString CreditCardNumber;
		public ExtCore.ExtCore_DescString CreditCardType;
		public ExtCore.ExtCore_DescString Email;
		public ExtCore.ExtCore_DescString EmailNote;
		public ExtCore.ExtCore_DescString Employer;
		public ExtCore.ExtCore_DescString FaxPhone;
		public ExtCore.ExtCore_DescString FaxPhoneExt;
		public ExtCore.ExtCore_DescString FirstName;
		public ExtCore.ExtCore_DescString HomePhone;
		public ExtCore.ExtCore_DescString JobTitle;
		public ExtCore.ExtCore_DescString LastName;
		public ExtCore.ExtCore_DescString MailCity;
		public ExtCore.ExtCore_DescString MailState;
		public ExtCore.ExtCore_DescString MailStreet;
		public ExtCore.ExtCore_DescString MailStreet2;
		public ExtCore.ExtCore_DescString MailStreet3;
		public ExtCore.ExtCore_DescString MailTag;
		public ExtCore.ExtCore_DescString MailZipCode;
		public ExtCore.ExtCore_DescString Memo;
		public ExtCore.ExtCore_DescString MI;
		public ExtCore.ExtCore_DescString NameOnCreditCard;
		public ExtCore.ExtCore_DescString NickName;
		public ExtCore.ExtCore_DescString NonMonetaryDescription;
		public ExtCore.ExtCore_DescString Occupation;
		public ExtCore.ExtCore_DescString Party;
		public ExtCore.ExtCore_DescString PCRNumber;
		public ExtCore.ExtCore_DescString Sex;
		public ExtCore.ExtCore_DescString SSNumber;
		public ExtCore.ExtCore_DescString State;
		public ExtCore.ExtCore_DescString Street;
		public ExtCore.ExtCore_DescString Street2;
		public ExtCore.ExtCore_DescString Street3;
		public ExtCore.ExtCore_DescString StreetFraction;
		public ExtCore.ExtCore_DescString StreetName;
		public ExtCore.ExtCore_DescString StreetNumber;
		public ExtCore.ExtCore_DescString Suffix;
		public ExtCore.ExtCore_DescString Title;
		public ExtCore.ExtCore_DescString VoterCounty;
		public ExtCore.ExtCore_DescString VoterRegistrationYear;
		public ExtCore.ExtCore_DescString VoterState;
		public ExtCore.ExtCore_DescString WebSite;
		public ExtCore.ExtCore_DescString ZipCode;
		/// <summary>
		/// Each name must equal "CL" plus the matching _ID_ value padded to six digits. For
		/// example, 42566 gives "CL042566" and 42654 gives "CL042654". Keep both lists in step when
		/// adding a column.
		/// </summary>
		public const string _CL_Title = "CL042566";
		public const string _CL_FirstName = "CL042567";
		public const string _CL_MI = "CL042568";
		public const string _CL_LastName = "CL042569";
		public const string _CL_Suffix = "CL042570";
		public const string _CL_NickName = "CL042571";
		public const string _CL_Street = "CL042572";
		public const string _CL_Street2 = "CL042573";
		public const string _CL_StreetNumber = "CL042574";
		public const string _CL_StreetFraction = "CL042575";
		public const string _CL_StreetName = "CL042576";
		public const string _CL_City = "CL042577";
		public const string _CL_State = "CL042578";
		public const string _CL_ZipCode = "CL042579";
		public const string _CL_HomePhone = "CL042580";
		public const string _CL_AltPhone = "CL042581";
		public const string _CL_CellPhone = "CL042582";
		public const string _CL_FaxPhone = "CL042583";
		public const string _CL_Email = "CL042584";
		public const string _CL_EmailNote = "CL042585";
		public const string _CL_AltEmail = "CL042586";
		public const string _CL_AltEmailNote = "CL042587";
		public const string _CL_WebSite = "CL042588";
		public const string _CL_Sex = "CL042589";
		public const string _CL_VoterState = "CL042590";
		public const string _CL_County = "CL042591";
		public const string _CL_VoterCounty = "CL042592";
		public const string _CL_VoterRegistrationYear = "CL042593";
		public const string _CL_Party = "CL042594";
		public const string _CL_MailTag = "CL042595";
		public const string _CL_JobTitle = "CL042596";
		public const string _CL_Occupation = "CL042597";
		public const string _CL_Employer = "CL042598";
		public const string _CL_BusStreet = "CL042599";
		public const string _CL_BusStreet2 = "CL042600";
		public const string _CL_BusCity = "CL042601";
		public const string _CL_BusState = "CL042602";
		public const string _CL_BusZipCode = "CL042603";
		public const string _CL_BusPhone = "CL042604";
		public const string _CL_BusPhoneExt = "CL042605";
		public const string _CL_BusFaxPhone = "CL042606";
		public const string _CL_BusWebSite = "CL042607";
		public const string _CL_Street3 = "CL042608";
		public const string _CL_AltPhoneExt = "CL042609";
		public const string _CL_BusFaxPhoneExt = "CL042610";
		public const string _CL_CellPhoneExt = "CL042611";
		public const string _CL_FaxPhoneExt = "CL042612";
		public const string _CL_MailStreet = "CL042613";
		public const string _CL_MailStreet2 = "CL042614";
		public const string _CL_MailStreet3 = "CL042615";
		public const string _CL_MailCity = "CL042616";
		public const string _CL_MailState = "CL042617";
		public const string _CL_MailZipCode = "CL042618";
		public const string _CL_SSNumber = "CL042619";
		public const string _CL_CheckNumber = "CL042620";
		public const string _CL_CreditCardConfirmNumber = "CL042621";
		public const string _CL_CreditCardNumber = "CL042622";
		public const string _CL_CreditCardType = "CL042623";
		public const string _CL_Memo = "CL042624";
		public const string _CL_NameOnCreditCard = "CL042625";
		public const string _CL_NonMonetaryDescription = "CL042626";
		public const string _CL_PCRNumber = "CL042627";
		public const string _CL_Amount = "CL042628";
		public const string _CL_AmountAfterRefunds = "CL042629";
		public const string _CL_Refunded = "CL042630";
		public const string _CL_ContributionDate = "CL042631";
		public const string _CL_CreditCardExpiration = "CL042632";
		public const string _CL_DepositDate = "CL042633";
		public const string _CL_PCRDate = "CL042634";
		public const string _CL_RegistrationDate = "CL042635";
		public const string _CL_BirthDate = "CL042636";
		public const string _CL_LastContact = "CL042637";
		public const string _CL_Deposited = "CL042638";
		public const string _CL_EarmarkFlag = "CL042639";
		public const string _CL_EarmarkPassThroughFlag = "CL042640";
		public const string _CL_ExemptLegalServiceFlag = "CL042641";
		public const string _CL_ReturnedCheck = "CL042642";
		public const string _CL_SupportOpposeFlag = "CL042643";
		public const string _CL_ThankYouLetterSent = "CL042644";
		public const string _CL_EmailListFlag = "CL042645";
		public const string _CL_AltEmailListFlag = "CL042646";
		public const string _CL_HeadOfHousehold = "CL042647";
		public const string _CL_EmployedFlag = "CL042648";
		public const string _CL_VoterId = "CL042649";
		public const string _CL_ContributionId = "CL042650";
		public const string _CL_ContributionNoteId = "CL042651";
		public const string _CL_PaymentMethodId = "CL042652";
		public const string _CL_CountryId = "CL042653";
		public const string _CL_BusCountryId = "CL042654";

		/// <summary>
		/// This hides the base member behind the FenmeDex type, so callers reach members such as
		/// global. Every constructor here takes a TrlCore_Context, so the cast holds for objects
		/// built through them.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)base.context;
			}
		}

		public override ExtCore_SqlTableStaticData StaticData
		{
			get
			{
				return _StaticData;
			}
		}

		/// <summary>
		/// The overloads only forward to the base, which handles flgSelect and sqldatabase.
		/// </summary>
		public TrlCore_SqlTable_GenericLetter(TrlCore_Context context)
			: base(context)
		{
		}

		public TrlCore_SqlTable_GenericLetter(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_GenericLetter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_GenericLetter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Creates all 89 descriptors and assigns each public field exactly once. The string
		/// columns use the overload that takes only the column name, so no width is given here.
		/// </summary>
		public override void CreateDescriptors()
		{
			CreateDescBool_Include();
			Title = CreateDescString(_CL_Title);
			FirstName = CreateDescString(_CL_FirstName);
			MI = CreateDescString(_CL_MI);
			LastName = CreateDescString(_CL_LastName);
			Suffix = CreateDescString(_CL_Suffix);
			NickName = CreateDescString(_CL_NickName);
			Street = CreateDescString(_CL_Street);
			Street2 = CreateDescString(_CL_Street2);
			StreetNumber = CreateDescString(_CL_StreetNumber);
			StreetFraction = CreateDescString(_CL_StreetFraction);
			StreetName = CreateDescString(_CL_StreetName);
			City = CreateDescString(_CL_City);
			State = CreateDescString(_CL_State);
			ZipCode = CreateDescString(_CL_ZipCode);
			HomePhone = CreateDescString(_CL_HomePhone);
			AltPhone = CreateDescString(_CL_AltPhone);
			CellPhone = CreateDescString(_CL_CellPhone);
			FaxPhone = CreateDescString(_CL_FaxPhone);
			Email = CreateDescString(_CL_Email);
			EmailNote = CreateDescString(_CL_EmailNote);
			AltEmail = CreateDescString(_CL_AltEmail);
			AltEmailNote = CreateDescString(_CL_AltEmailNote);
			WebSite = CreateDescString(_CL_WebSite);
			Sex = CreateDescString(_CL_Sex);
			VoterState = CreateDescString(_CL_VoterState);
			County = CreateDescString(_CL_County);
			VoterCounty = CreateDescString(_CL_VoterCounty);
			VoterRegistrationYear = CreateDescString(_CL_VoterRegistrationYear);
			Party = CreateDescString(_CL_Party);
			MailTag = CreateDescString(_CL_MailTag);
			JobTitle = CreateDescString(_CL_JobTitle);
			Occupation = CreateDescString(_CL_Occupation);
			Employer = CreateDescString(_CL_Employer);
			BusStreet = CreateDescString(_CL_BusStreet);
			BusStreet2 = CreateDescString(_CL_BusStreet2);
			BusCity = CreateDescString(_CL_BusCity);
			BusState = CreateDescString(_CL_BusState);
			BusZipCode = CreateDescString(_CL_BusZipCode);
			BusPhone = CreateDescString(_CL_BusPhone);
			BusPhoneExt = CreateDescString(_CL_BusPhoneExt);
			BusFaxPhone = CreateDescString(_CL_BusFaxPhone);
			BusWebSite = CreateDescString(_CL_BusWebSite);
			Street3 = CreateDescString(_CL_Street3);
			AltPhoneExt = CreateDescString(_CL_AltPhoneExt);
			BusFaxPhoneExt = CreateDescString(_CL_BusFaxPhoneExt);
			CellPhoneExt = CreateDescString(_CL_CellPhoneExt);
			FaxPhoneExt = CreateDescString(_CL_FaxPhoneExt);
			MailStreet = CreateDescString(_CL_MailStreet);
			MailStreet2 = CreateDescString(_CL_MailStreet2);
			MailStreet3 = CreateDescString(_CL_MailStreet3);
			MailCity = CreateDescString(_CL_MailCity);
			MailState = CreateDescString(_CL_MailState);
			MailZipCode = CreateDescString(_CL_MailZipCode);
			SSNumber = CreateDescString(_CL_SSNumber);
			CheckNumber = CreateDescString(_CL_CheckNumber);
			CreditCardConfirmNumber = CreateDescString(_CL_CreditCardConfirmNumber);
			CreditCardNumber = CreateDescString(_CL_CreditCardNumber);
			CreditCardType = CreateDescString(_CL_CreditCardType);
			Memo = CreateDescString(_CL_Memo);
			NameOnCreditCard = CreateDescString(_CL_NameOnCreditCard);
			NonMonetaryDescription = CreateDescString(_CL_NonMonetaryDescription);
			PCRNumber = CreateDescString(_CL_PCRNumber);
			Amount = CreateDescDecimal(_CL_Amount);
			AmountAfterRefunds = CreateDescDecimal(_CL_AmountAfterRefunds);
			Refunded = CreateDescDecimal(_CL_Refunded);
			ContributionDate = CreateDescDateTime(_CL_ContributionDate);
			CreditCardExpiration = CreateDescDateTime(_CL_CreditCardExpiration);
			DepositDate = CreateDescDateTime(_CL_DepositDate);
			PCRDate = CreateDescDateTime(_CL_PCRDate);
			RegistrationDate = CreateDescDateTime(_CL_RegistrationDate);
			BirthDate = CreateDescDateTime(_CL_BirthDate);
			LastContact = CreateDescDateTime(_CL_LastContact);
			Deposited = CreateDescBool(_CL_Deposited);
			EarmarkFlag = CreateDescBool(_CL_EarmarkFlag);
			EarmarkPassThroughFlag = CreateDescBool(_CL_EarmarkPassThroughFlag);
			ExemptLegalServiceFlag = CreateDescBool(_CL_ExemptLegalServiceFlag);
			ReturnedCheck = CreateDescBool(_CL_ReturnedCheck);
			SupportOpposeFlag = CreateDescBool(_CL_SupportOpposeFlag);
			ThankYouLetterSent = CreateDescBool(_CL_ThankYouLetterSent);
			EmailListFlag = CreateDescBool(_CL_EmailListFlag);
			AltEmailListFlag = CreateDescBool(_CL_AltEmailListFlag);
			HeadOfHousehold = CreateDescBool(_CL_HeadOfHousehold);
			EmployedFlag = CreateDescBool(_CL_EmployedFlag);
			VoterId = CreateDescInteger(_CL_VoterId);
			// The labels are built from VoterTitle when the descriptors are created. For example,
			// a title of "Donor" gives "DonorId" for DisplayLabel and "Donor Id" for LabelLong. A
			// later change to VoterTitle does not alter labels already set.
			VoterId.DisplayLabel = context.global.VoterTitle + "Id";
			VoterId.LabelLong = context.global.VoterTitle + " Id";
			ContributionId = CreateDescInteger(_CL_ContributionId);
			ContributionNoteId = CreateDescInteger(_CL_ContributionNoteId);
			PaymentMethodId = CreateDescInteger(_CL_PaymentMethodId);
			CountryId = CreateDescInteger(_CL_CountryId);
			// Size is set after creation, so it replaces whatever CreateDescInteger assigned.
			// BusCountryId gets the same value.
			CountryId.Size = 2;
			BusCountryId = CreateDescInteger(_CL_BusCountryId);
			BusCountryId.Size = 2;
		}

		/// <summary>
		/// Returns the public properties and every instance field, public or not. The _ID_ and _CL_
		/// constants and the static _StaticData are left out, because the field search asks only
		/// for instance members.
		/// </summary>
		[ExtCore.AutoUpdateAttribute()]
		protected override ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
		{
			return new ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>
			(
				this.GetType().GetProperties(),
				this.GetType().GetFields
				(
					System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Public
					| System.Reflection.BindingFlags.Instance
				)
			);
		}

		/// <summary>
		/// The default selection is 18 columns, passed by int id rather than by column name. The
		/// contribution, card, date and flag columns are not among them.
		/// </summary>
		public override void SelectDefault()
		{
			// FirstName, MI and LastName come before Title, and Street3 follows ZipCode, so this
			// list is not in id order.
			SelectColumn(_ID_FirstName);
			SelectColumn(_ID_MI);
			SelectColumn(_ID_LastName);
			SelectColumn(_ID_Title);
			SelectColumn(_ID_Street);
			SelectColumn(_ID_Street2);
			SelectColumn(_ID_City);
			SelectColumn(_ID_State);
			SelectColumn(_ID_ZipCode);
			SelectColumn(_ID_Street3);
			SelectColumn(_ID_VoterId);
			SelectColumn(_ID_NickName);
			SelectColumn(_ID_HomePhone);
			SelectColumn(_ID_County);
			SelectColumn(_ID_JobTitle);
			SelectColumn(_ID_Occupation);
			SelectColumn(_ID_Employer);
			SelectColumn(_ID_BusPhone);
		}

		/// <summary>
		/// The table, view, display and symbolic names are all "Generic". No TableId or SeedValue
		/// is set here, unlike the Goal table. SqlInitialize runs only after all the names are
		/// assigned.
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "Generic";
			ExternalTable = true;
			ViewName = "Generic";
			DisplayName = "Generic";
			SymbolicName = "Generic";
			TriggersSupplied = true;
			SqlInitialize();
		}
	}

}
