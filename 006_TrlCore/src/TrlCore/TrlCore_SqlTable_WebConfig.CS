using ExtCore;
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

// TrlCore_SqlTable_WebConfig

namespace TrlCore
	{
	[AutoUpdate][SqlTable]
	public class TrlCore_SqlTable_WebConfig : TrlCore_SqlTable
		{
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		public TrlCore_SqlTable_EmailTemplate sqlEmailTemplateDonation;
		public TrlCore_SqlTable_Document sqldocument;

		protected ExtCore_DescBool _DonationDisableCaptcha;
		protected ExtCore_DescBool _DonationEnableDonationTicker;
		protected ExtCore_DescBool _DonationIncludeGatewayFeePay;
		protected ExtCore_DescBool _DonationIsDisclaimerRequired;
		protected ExtCore_DescBool _DonationIsEmailRequired;
		protected ExtCore_DescBool _DonationIsFederalRequired;
		protected ExtCore_DescBool _DonationIsPhoneRequired;
		public const int _ID_DonationNoDefaultAmount = 57632;
		public const string _CL_DonationNoDefaultAmount = "CL057632";
		protected ExtCore_DescBool _DonationNoDefaultAmount;
		protected ExtCore_DescBool _DonationPreCheckEmailOptIn;
		protected ExtCore_DescBool _DonationShowAddComment;
		protected ExtCore_DescBool _DonationShowAttributeComponent;
		protected ExtCore_DescBool _DonationShowDisclaimer;
		protected ExtCore_DescBool _DonationShowDonationDescription;
		protected ExtCore_DescBool _DonationShowDonationFreq_EndDate;
		protected ExtCore_DescBool _DonationShowFreq_Sustaining_NOTUS;
		protected ExtCore_DescBool _DonationShowHonorOf;
		protected ExtCore_DescBool _DonationShowLawnSignComponent;
		protected ExtCore_DescBool _DonationShowMiddleName;
		protected ExtCore_DescBool _DonationShowNickName;
		protected ExtCore_DescBool _DonationShowOrigDpDnRestrictFunds;
		protected ExtCore_DescBool _DonationShowOtherAmount;
		public const int _ID_DonationShowSuffix = 54119;
		public const string _CL_DonationShowSuffix = "CL054119";
		protected ExtCore_DescBool _DonationShowSuffix;
		public const int _ID_DonationShowTitle = 54118;
		public const string _CL_DonationShowTitle = "CL054118";
		protected ExtCore_DescBool _DonationShowTitle;
		protected ExtCore_DescBool _EmailDoubleOptInAllForms;
		protected ExtCore_DescBool _Events_DisableCaptcha;
		protected ExtCore_DescBool _SignupEmailDisableCaptcha;
		protected ExtCore_DescBool _SignupEmailIsRequiredZipCode;
		protected ExtCore_DescBool _SignupEmailShowAddComment;
		protected ExtCore_DescBool _SignupEmailShowZipCode;
		protected ExtCore_DescBool _SignupGroupDisableAddressRequired;
		protected ExtCore_DescBool _SignupGroupDisableCaptcha;
		protected ExtCore_DescBool _SignupGroupDisableWorkPhone;
		protected ExtCore_DescBool _SignupGroupIsRequiredCellOrHomePh;
		protected ExtCore_DescBool _SignupGroupIsRequiredEmail;
		protected ExtCore_DescBool _SignupGroupPreCheckEmailOptIn;
		protected ExtCore_DescBool _SignupGroupShowAddComment;
		public const int _ID_SignupGroupShowEmployer = 56427;
		public const string _CL_SignupGroupShowEmployer = "CL056427";
		protected ExtCore_DescBool _SignupGroupShowEmployer;
		protected ExtCore_DescBool _SignupGroupShowLawnSign;
		protected ExtCore_DescBool _SignupNoGroupDisableCaptcha;
		protected ExtCore_DescBool _SignupNoGroupPreCheckEmailOptIn;
		protected ExtCore_DescBool _SignupNoGroupShowLawnSign;
		public const int _ID_SignupGroupShowOccupation = 56428;
		public const string _CL_SignupGroupShowOccupation = "CL056428";
		protected ExtCore_DescBool _SignupGroupShowOccupation;
		protected ExtCore_DescBool _SignupShortDisableCaptcha;
		protected ExtCore_DescBool _WebPostRedirect;

		[ColumnDescriptor]
		public ExtCore_DescBool DonationDisableCaptcha
			{
			get
				{
				if (_DonationDisableCaptcha == null)
					_DonationDisableCaptcha = CreateDescBool(_ID_DonationDisableCaptcha, _CL_DonationDisableCaptcha, "DonationDisableCaptcha");
				return _DonationDisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationEnableDonationTicker
			{
			get
				{
				if (_DonationEnableDonationTicker == null)
					_DonationEnableDonationTicker = CreateDescBool(_ID_DonationEnableDonationTicker, _CL_DonationEnableDonationTicker, "DonationEnableDonationTicker");
				return _DonationEnableDonationTicker;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationIncludeGatewayFeePay
			{
			get
				{
				if (_DonationIncludeGatewayFeePay == null)
					_DonationIncludeGatewayFeePay = CreateDescBool(_ID_DonationIncludeGatewayFeePay, _CL_DonationIncludeGatewayFeePay, "DonationIncludeGatewayFeePay");
				return _DonationIncludeGatewayFeePay;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationIsDisclaimerRequired
			{
			get
				{
				if (_DonationIsDisclaimerRequired == null)
					_DonationIsDisclaimerRequired = CreateDescBool(_ID_DonationIsDisclaimerRequired, _CL_DonationIsDisclaimerRequired, "DonationIsDisclaimerRequired");
				return _DonationIsDisclaimerRequired;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationIsEmailRequired
			{
			get
				{
				if (_DonationIsEmailRequired == null)
					_DonationIsEmailRequired = CreateDescBool(_ID_DonationIsEmailRequired, _CL_DonationIsEmailRequired, "DonationIsEmailRequired");
				return _DonationIsEmailRequired;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationIsFederalRequired
			{
			get
				{
				if (_DonationIsFederalRequired == null)
					_DonationIsFederalRequired = CreateDescBool(_ID_DonationIsFederalRequired, _CL_DonationIsFederalRequired, "DonationIsFederalRequired");
				return _DonationIsFederalRequired;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationIsPhoneRequired
			{
			get
				{
				if (_DonationIsPhoneRequired == null)
					_DonationIsPhoneRequired = CreateDescBool(_ID_DonationIsPhoneRequired, _CL_DonationIsPhoneRequired, "DonationIsPhoneRequired");
				return _DonationIsPhoneRequired;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationNoDefaultAmount
			{
			get
				{
				if (_DonationNoDefaultAmount == null)
					_DonationNoDefaultAmount = CreateDescBool(_ID_DonationNoDefaultAmount, _CL_DonationNoDefaultAmount, "DonationNoDefaultAmount");
				return _DonationNoDefaultAmount;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationPreCheckEmailOptIn
			{
			get
				{
				if (_DonationPreCheckEmailOptIn == null)
					_DonationPreCheckEmailOptIn = CreateDescBool(_ID_DonationPreCheckEmailOptIn, _CL_DonationPreCheckEmailOptIn, "DonationPreCheckEmailOptIn");
				return _DonationPreCheckEmailOptIn;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowAddComment
			{
			get
				{
				if (_DonationShowAddComment == null)
					_DonationShowAddComment = CreateDescBool(_ID_DonationShowAddComment, _CL_DonationShowAddComment, "DonationShowAddComment");
				return _DonationShowAddComment;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowAttributeComponent
			{
			get
				{
				if (_DonationShowAttributeComponent == null)
					_DonationShowAttributeComponent = CreateDescBool(_ID_DonationShowAttributeComponent, _CL_DonationShowAttributeComponent, "DonationShowAttributeComponent");
				return _DonationShowAttributeComponent;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowDisclaimer
			{
			get
				{
				if (_DonationShowDisclaimer == null)
					_DonationShowDisclaimer = CreateDescBool(_ID_DonationShowDisclaimer, _CL_DonationShowDisclaimer, "DonationShowDisclaimer");
				return _DonationShowDisclaimer;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowDonationDescription
			{
			get
				{
				if (_DonationShowDonationDescription == null)
					_DonationShowDonationDescription = CreateDescBool(_ID_DonationShowDonationDescription, _CL_DonationShowDonationDescription, "DonationShowDonationDescription");
				return _DonationShowDonationDescription;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowDonationFreq_EndDate
			{
			get
				{
				if (_DonationShowDonationFreq_EndDate == null)
					_DonationShowDonationFreq_EndDate = CreateDescBool(_ID_DonationShowDonationFreq_EndDate, _CL_DonationShowDonationFreq_EndDate, "DonationShowDonationFreq_EndDate");
				return _DonationShowDonationFreq_EndDate;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowFreq_Sustaining_NOTUS
			{
			get
				{
				if (_DonationShowFreq_Sustaining_NOTUS == null)
					_DonationShowFreq_Sustaining_NOTUS = CreateDescBool(_ID_DonationShowFreq_Sustaining_NOTUS, _CL_DonationShowFreq_Sustaining_NOTUS, "DonationShowFreq_Sustaining_NOTUS");
				return _DonationShowFreq_Sustaining_NOTUS;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowHonorOf
			{
			get
				{
				if (_DonationShowHonorOf == null)
					_DonationShowHonorOf = CreateDescBool(_ID_DonationShowHonorOf, _CL_DonationShowHonorOf, "DonationShowHonorOf");
				return _DonationShowHonorOf;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowLawnSignComponent
			{
			get
				{
				if (_DonationShowLawnSignComponent == null)
					_DonationShowLawnSignComponent = CreateDescBool(_ID_DonationShowLawnSignComponent, _CL_DonationShowLawnSignComponent, "DonationShowLawnSignComponent");
				return _DonationShowLawnSignComponent;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowMiddleName
			{
			get
				{
				if (_DonationShowMiddleName == null)
					_DonationShowMiddleName = CreateDescBool(_ID_DonationShowMiddleName, _CL_DonationShowMiddleName, "DonationShowMiddleName");
				return _DonationShowMiddleName;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowNickName
			{
			get
				{
				if (_DonationShowNickName == null)
					_DonationShowNickName = CreateDescBool(_ID_DonationShowNickName, _CL_DonationShowNickName, "DonationShowNickName");
				return _DonationShowNickName;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowOrigDpDnRestrictFunds
			{
			get
				{
				if (_DonationShowOrigDpDnRestrictFunds == null)
					_DonationShowOrigDpDnRestrictFunds = CreateDescBool(_ID_DonationShowOrigDpDnRestrictFunds, _CL_DonationShowOrigDpDnRestrictFunds, "DonationShowOrigDpDnRestrictFunds");
				return _DonationShowOrigDpDnRestrictFunds;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowOtherAmount
			{
			get
				{
				if (_DonationShowOtherAmount == null)
					_DonationShowOtherAmount = CreateDescBool(_ID_DonationShowOtherAmount, _CL_DonationShowOtherAmount, "DonationShowOtherAmount");
				return _DonationShowOtherAmount;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowSuffix
			{
			get
				{
				if (_DonationShowSuffix == null)
					_DonationShowSuffix = CreateDescBool(_ID_DonationShowSuffix, _CL_DonationShowSuffix, "DonationShowSuffix");
				return _DonationShowSuffix;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool DonationShowTitle
			{
			get
				{
				if (_DonationShowTitle == null)
					_DonationShowTitle = CreateDescBool(_ID_DonationShowTitle, _CL_DonationShowTitle, "DonationShowTitle");
				return _DonationShowTitle;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool EmailDoubleOptInAllForms
			{
			get
				{
				if (_EmailDoubleOptInAllForms == null)
					_EmailDoubleOptInAllForms = CreateDescBool(_ID_EmailDoubleOptInAllForms, _CL_EmailDoubleOptInAllForms, "EmailDoubleOptInAllForms");
				return _EmailDoubleOptInAllForms;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool Events_DisableCaptcha
			{
			get
				{
				if (_Events_DisableCaptcha == null)
					_Events_DisableCaptcha = CreateDescBool(_ID_Events_DisableCaptcha, _CL_Events_DisableCaptcha, "Events_DisableCaptcha");
				return _Events_DisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupEmailDisableCaptcha
			{
			get
				{
				if (_SignupEmailDisableCaptcha == null)
					_SignupEmailDisableCaptcha = CreateDescBool(_ID_SignupEmailDisableCaptcha, _CL_SignupEmailDisableCaptcha, "SignupEmailDisableCaptcha");
				return _SignupEmailDisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupEmailIsRequiredZipCode
			{
			get
				{
				if (_SignupEmailIsRequiredZipCode == null)
					_SignupEmailIsRequiredZipCode = CreateDescBool(_ID_SignupEmailIsRequiredZipCode, _CL_SignupEmailIsRequiredZipCode, "SignupEmailIsRequiredZipCode");
				return _SignupEmailIsRequiredZipCode;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupEmailShowAddComment
			{
			get
				{
				if (_SignupEmailShowAddComment == null)
					_SignupEmailShowAddComment = CreateDescBool(_ID_SignupEmailShowAddComment, _CL_SignupEmailShowAddComment, "SignupEmailShowAddComment");
				return _SignupEmailShowAddComment;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupEmailShowZipCode
			{
			get
				{
				if (_SignupEmailShowZipCode == null)
					_SignupEmailShowZipCode = CreateDescBool(_ID_SignupEmailShowZipCode, _CL_SignupEmailShowZipCode, "SignupEmailShowZipCode");
				return _SignupEmailShowZipCode;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupDisableAddressRequired
			{
			get
				{
				if (_SignupGroupDisableAddressRequired == null)
					_SignupGroupDisableAddressRequired = CreateDescBool(_ID_SignupGroupDisableAddressRequired, _CL_SignupGroupDisableAddressRequired, "SignupGroupDisableAddressRequired");
				return _SignupGroupDisableAddressRequired;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupDisableCaptcha
			{
			get
				{
				if (_SignupGroupDisableCaptcha == null)
					_SignupGroupDisableCaptcha = CreateDescBool(_ID_SignupGroupDisableCaptcha, _CL_SignupGroupDisableCaptcha, "SignupGroupDisableCaptcha");
				return _SignupGroupDisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupDisableWorkPhone
			{
			get
				{
				if (_SignupGroupDisableWorkPhone == null)
					_SignupGroupDisableWorkPhone = CreateDescBool(_ID_SignupGroupDisableWorkPhone, _CL_SignupGroupDisableWorkPhone, "SignupGroupDisableWorkPhone");
				return _SignupGroupDisableWorkPhone;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupIsRequiredCellOrHomePh
			{
			get
				{
				if (_SignupGroupIsRequiredCellOrHomePh == null)
					_SignupGroupIsRequiredCellOrHomePh = CreateDescBool(_ID_SignupGroupIsRequiredCellOrHomePh, _CL_SignupGroupIsRequiredCellOrHomePh, "SignupGroupIsRequiredCellOrHomePh");
				return _SignupGroupIsRequiredCellOrHomePh;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupIsRequiredEmail
			{
			get
				{
				if (_SignupGroupIsRequiredEmail == null)
					_SignupGroupIsRequiredEmail = CreateDescBool(_ID_SignupGroupIsRequiredEmail, _CL_SignupGroupIsRequiredEmail, "SignupGroupIsRequiredEmail");
				return _SignupGroupIsRequiredEmail;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupPreCheckEmailOptIn
			{
			get
				{
				if (_SignupGroupPreCheckEmailOptIn == null)
					_SignupGroupPreCheckEmailOptIn = CreateDescBool(_ID_SignupGroupPreCheckEmailOptIn, _CL_SignupGroupPreCheckEmailOptIn, "SignupGroupPreCheckEmailOptIn");
				return _SignupGroupPreCheckEmailOptIn;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupShowAddComment
			{
			get
				{
				if (_SignupGroupShowAddComment == null)
					_SignupGroupShowAddComment = CreateDescBool(_ID_SignupGroupShowAddComment, _CL_SignupGroupShowAddComment, "SignupGroupShowAddComment");
				return _SignupGroupShowAddComment;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupShowEmployer
			{
			get
				{
				if (_SignupGroupShowEmployer == null)
					_SignupGroupShowEmployer = CreateDescBool(_ID_SignupGroupShowEmployer, _CL_SignupGroupShowEmployer, "SignupGroupShowEmployer");
				return _SignupGroupShowEmployer;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupShowLawnSign
			{
			get
				{
				if (_SignupGroupShowLawnSign == null)
					_SignupGroupShowLawnSign = CreateDescBool(_ID_SignupGroupShowLawnSign, _CL_SignupGroupShowLawnSign, "SignupGroupShowLawnSign");
				return _SignupGroupShowLawnSign;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupNoGroupDisableCaptcha
			{
			get
				{
				if (_SignupNoGroupDisableCaptcha == null)
					_SignupNoGroupDisableCaptcha = CreateDescBool(_ID_SignupNoGroupDisableCaptcha, _CL_SignupNoGroupDisableCaptcha, "SignupNoGroupDisableCaptcha");
				return _SignupNoGroupDisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupNoGroupPreCheckEmailOptIn
			{
			get
				{
				if (_SignupNoGroupPreCheckEmailOptIn == null)
					_SignupNoGroupPreCheckEmailOptIn = CreateDescBool(_ID_SignupNoGroupPreCheckEmailOptIn, _CL_SignupNoGroupPreCheckEmailOptIn, "SignupNoGroupPreCheckEmailOptIn");
				return _SignupNoGroupPreCheckEmailOptIn;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupNoGroupShowLawnSign
			{
			get
				{
				if (_SignupNoGroupShowLawnSign == null)
					_SignupNoGroupShowLawnSign = CreateDescBool(_ID_SignupNoGroupShowLawnSign, _CL_SignupNoGroupShowLawnSign, "SignupNoGroupShowLawnSign");
				return _SignupNoGroupShowLawnSign;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupGroupShowOccupation
			{
			get
				{
				if (_SignupGroupShowOccupation == null)
					_SignupGroupShowOccupation = CreateDescBool(_ID_SignupGroupShowOccupation, _CL_SignupGroupShowOccupation, "SignupGroupShowOccupation");
				return _SignupGroupShowOccupation;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool SignupShortDisableCaptcha
			{
			get
				{
				if (_SignupShortDisableCaptcha == null)
					_SignupShortDisableCaptcha = CreateDescBool(_ID_SignupShortDisableCaptcha, _CL_SignupShortDisableCaptcha, "SignupShortDisableCaptcha");
				return _SignupShortDisableCaptcha;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescBool WebPostRedirect
			{
			get
				{
				if (_WebPostRedirect == null)
					_WebPostRedirect = CreateDescBool(_ID_WebPostRedirect, _CL_WebPostRedirect, "WebPostRedirect");
				return _WebPostRedirect;
				}
			}

		protected ExtCore_DescDateTime _DonationDonationTickerStartDate;
		protected ExtCore_DescDecimal _FlatShippingFee;
		protected ExtCore_DescDecimal _MerchantGatewayFee;

		protected ExtCore_DescImage _HeaderImage;

		protected ExtCore_DescInteger _DocumentImageId;
		protected ExtCore_DescInteger _DonationAttributeFolderId1;
		protected ExtCore_DescInteger _DonationAttributeFolderId2;
		protected ExtCore_DescInteger _DonationAttributeFolderId3;
		protected ExtCore_DescInteger _DonationAttributeFolderId4;
		protected ExtCore_DescInteger _DonationDonationTickerSize;
		protected ExtCore_DescInteger _DonationEmailTemplateId;
		protected ExtCore_DescInteger _DonationFrequencyStyleId;
		protected ExtCore_DescInteger _DonationShowFreq_DefaultId_NOTUS;
		protected ExtCore_DescInteger _DonationStyleAmountLocationId;
		protected ExtCore_DescInteger _DonationVersionControlNumber;
		protected ExtCore_DescInteger _Events_EmailTemplateId;
		protected ExtCore_DescInteger _GroupColumns;
		protected ExtCore_DescInteger _SignupEmailTemplateId;
		protected ExtCore_DescInteger _SignupGroupAttributeFolderId1;
		protected ExtCore_DescInteger _SignupGroupAttributeFolderId2;
		protected ExtCore_DescInteger _SignupGroupAttributeFolderId3;
		protected ExtCore_DescInteger _SignupGroupAttributeFolderId4;
		protected ExtCore_DescInteger _SignupGroupEmailTemplateId;
		protected ExtCore_DescInteger _SignupNoGroupEmailTemplateId;
		protected ExtCore_DescInteger _SignupPostEmailTemplateId;
		protected ExtCore_DescInteger _SignupScheduleDemoEmailTemplateId;
		protected ExtCore_DescInteger _SignupShortEmailTemplateId;
		protected ExtCore_DescInteger _WebConfigId;

		protected ExtCore_DescString _CCEmail_Donation_Retired12_16_09;
		protected ExtCore_DescString _CCEmail_Group;
		protected ExtCore_DescString _CCEmail_Newsletter;
		protected ExtCore_DescString _Default_PageThemeCss;
		protected ExtCore_DescString _DonationAmountBoxLabel;
		protected ExtCore_DescString _DonationButtonLabel;
		protected ExtCore_DescString _DonationContactBoxLabel;
		protected ExtCore_DescString _DonationDisclaimer;
		protected ExtCore_DescString _DonationDisclaimerBoxLabel;
		protected ExtCore_DescString _DonationEmailSubject;
		protected ExtCore_DescString _DonationFrequencyLabel;
		protected ExtCore_DescString _DonationFundLabel;
		protected ExtCore_DescString _DonationHonorLabel;
		protected ExtCore_DescString _LawnSignComponentLabel;
		protected ExtCore_DescString _LawnSignNoteLabel;
		protected ExtCore_DescString _MetaDescription;
		protected ExtCore_DescString _MetaKeywords;
		protected ExtCore_DescString _SignupEmailEmailSubject;
		protected ExtCore_DescString _SiteTitle;
		protected ExtCore_DescString _ThemeName;
		protected ExtCore_DescString _WebPostAccessKey;
		public const int _ID_Default_AcknowledgementExplanation = 57680;
		public const string _CL_Default_AcknowledgementExplanation = "CL057680";
		protected ExtCore_DescString _Default_AcknowledgementExplanation;
		public const int _ID_Default_AcknowledgementText = 57682;
		public const string _CL_Default_AcknowledgementText = "CL057682";
		protected ExtCore_DescString _Default_AcknowledgementText;
		public const int _ID_Default_AcknowledgementTitle = 57681;
		public const string _CL_Default_AcknowledgementTitle = "CL057681";
		protected ExtCore_DescString _Default_AcknowledgementTitle;
		public const int _ID_PermittedDomains = 54103;
		public const string _CL_PermittedDomains = "CL054103";
		protected ExtCore_DescString _PermittedDomains;

		public const int _ID_CCEmail_Donation_Retired12_16_09 = 44868;
		public const int _ID_CCEmail_Group = 44867;
		public const int _ID_CCEmail_Newsletter = 44866;
		public const int _ID_Default_PageThemeCss = 50292;
		public const int _ID_DocumentImageId = 44861;
		public const int _ID_DonationAmountBoxLabel = 47975;
		public const int _ID_DonationAttributeFolderId1 = 50239;
		public const int _ID_DonationAttributeFolderId2 = 50240;
		public const int _ID_DonationAttributeFolderId3 = 50241;
		public const int _ID_DonationAttributeFolderId4 = 50242;
		public const int _ID_DonationButtonLabel = 46801;
		public const int _ID_DonationContactBoxLabel = 52438;
		public const int _ID_DonationDisableCaptcha = 44849;
		public const int _ID_DonationDisclaimer = 44199;
		public const int _ID_DonationDisclaimerBoxLabel = 53633;
		public const int _ID_DonationDonationTickerSize = 48188;
		public const int _ID_DonationDonationTickerStartDate = 48192;
		public const int _ID_DonationEmailSubject = 44871;
		public const int _ID_DonationEmailTemplateId = 44998;
		public const int _ID_DonationEnableDonationTicker = 48184;
		public const int _ID_DonationFrequencyLabel = 52440;
		public const int _ID_DonationFrequencyStyleId = 49237;
		public const int _ID_DonationFundLabel = 50289;
		public const int _ID_DonationHonorLabel = 50535;
		public const int _ID_DonationIncludeGatewayFeePay = 53379;
		public const int _ID_DonationIsDisclaimerRequired = 50515;
		public const int _ID_DonationIsEmailRequired = 44858;
		public const int _ID_DonationIsFederalRequired = 44197;
		public const int _ID_DonationIsPhoneRequired = 52323;
		public const int _ID_DonationPreCheckEmailOptIn = 52551;
		public const int _ID_DonationShowAddComment = 46064;
		public const int _ID_DonationShowAttributeComponent = 49014;
		public const int _ID_DonationShowDisclaimer = 44198;
		public const int _ID_DonationShowDonationDescription = 48401;
		public const int _ID_DonationShowDonationFreq_EndDate = 47354;
		public const int _ID_DonationShowFreq_DefaultId_NOTUS = 49231;
		public const int _ID_DonationShowFreq_Sustaining_NOTUS = 44855;
		public const int _ID_DonationShowHonorOf = 47340;
		public const int _ID_DonationShowLawnSignComponent = 49015;
		public const int _ID_DonationShowMiddleName = 48619;
		public const int _ID_DonationShowNickName = 48620;
		public const int _ID_DonationShowOrigDpDnRestrictFunds = 48568;
		public const int _ID_DonationShowOtherAmount = 44200;
		public const int _ID_DonationStyleAmountLocationId = 49353;
		public const int _ID_DonationVersionControlNumber = 52300;
		public const int _ID_EmailDoubleOptInAllForms = 44857;
		public const int _ID_Events_DisableCaptcha = 44850;
		public const int _ID_Events_EmailTemplateId = 44859;
		public const int _ID_FlatShippingFee = 9064;
		public const int _ID_GroupColumns = 44847;
		public const int _ID_HeaderImage = 43693;
		public const int _ID_LawnSignComponentLabel = 44870;
		public const int _ID_LawnSignNoteLabel = 49013;
		public const int _ID_MerchantGatewayFee = 53366;
		public const int _ID_MetaDescription = 43689;
		public const int _ID_MetaKeywords = 43690;
		public const int _ID_SignupEmailDisableCaptcha = 44843;
		public const int _ID_SignupEmailEmailSubject = 44869;
		public const int _ID_SignupEmailIsRequiredZipCode = 51019;
		public const int _ID_SignupEmailShowAddComment = 44852;
		public const int _ID_SignupEmailShowZipCode = 47915;
		public const int _ID_SignupEmailTemplateId = 44923;
		public const int _ID_SignupGroupAttributeFolderId1 = 50243;
		public const int _ID_SignupGroupAttributeFolderId2 = 50244;
		public const int _ID_SignupGroupAttributeFolderId3 = 50245;
		public const int _ID_SignupGroupAttributeFolderId4 = 50246;
		public const int _ID_SignupGroupDisableAddressRequired = 50991;
		public const int _ID_SignupGroupDisableCaptcha = 44848;
		public const int _ID_SignupGroupDisableWorkPhone = 50975;
		public const int _ID_SignupGroupEmailTemplateId = 44996;
		public const int _ID_SignupGroupIsRequiredCellOrHomePh = 50974;
		public const int _ID_SignupGroupIsRequiredEmail = 45416;
		public const int _ID_SignupGroupPreCheckEmailOptIn = 46342;
		public const int _ID_SignupGroupShowAddComment = 44851;
		public const int _ID_SignupGroupShowLawnSign = 49008;
		public const int _ID_SignupNoGroupDisableCaptcha = 44853;
		public const int _ID_SignupNoGroupEmailTemplateId = 46077;
		public const int _ID_SignupNoGroupPreCheckEmailOptIn = 46346;
		public const int _ID_SignupNoGroupShowLawnSign = 49016;
		public const int _ID_SignupPostEmailTemplateId = 44997;
		public const int _ID_SignupScheduleDemoEmailTemplateId = 48249;
		public const int _ID_SignupShortDisableCaptcha = 46078;
		public const int _ID_SignupShortEmailTemplateId = 44860;
		public const int _ID_SiteTitle = 43688;
		public const int _ID_ThemeName = 43691;
		public const int _ID_WebConfigId = 43692;
		public const int _ID_WebPostAccessKey = 53681;
		public const int _ID_WebPostRedirect = 53740;

		public const string _CL_CCEmail_Donation_Retired12_16_09 = "CL044868";
		public const string _CL_CCEmail_Group = "CL044867";
		public const string _CL_CCEmail_Newsletter = "CL044866";
		public const string _CL_Default_PageThemeCss = "CL050292";
		public const string _CL_DocumentImageId = "CL044861";
		public const string _CL_DonationAmountBoxLabel = "CL047975";
		public const string _CL_DonationAttributeFolderId1 = "CL050239";
		public const string _CL_DonationAttributeFolderId2 = "CL050240";
		public const string _CL_DonationAttributeFolderId3 = "CL050241";
		public const string _CL_DonationAttributeFolderId4 = "CL050242";
		public const string _CL_DonationButtonLabel = "CL046801";
		public const string _CL_DonationContactBoxLabel = "CL052438";
		public const string _CL_DonationDisableCaptcha = "CL044849";
		public const string _CL_DonationDisclaimer = "CL044199";
		public const string _CL_DonationDisclaimerBoxLabel = "CL053633";
		public const string _CL_DonationDonationTickerSize = "CL048188";
		public const string _CL_DonationDonationTickerStartDate = "CL048192";
		public const string _CL_DonationEmailSubject = "CL044871";
		public const string _CL_DonationEmailTemplateId = "CL044998";
		public const string _CL_DonationEnableDonationTicker = "CL048184";
		public const string _CL_DonationFrequencyLabel = "CL052440";
		public const string _CL_DonationFrequencyStyleId = "CL049237";
		public const string _CL_DonationFundLabel = "CL050289";
		public const string _CL_DonationHonorLabel = "CL050535";
		public const string _CL_DonationIncludeGatewayFeePay = "CL053379";
		public const string _CL_DonationIsDisclaimerRequired = "CL050515";
		public const string _CL_DonationIsEmailRequired = "CL044858";
		public const string _CL_DonationIsFederalRequired = "CL044197";
		public const string _CL_DonationIsPhoneRequired = "CL052323";
		public const string _CL_DonationPreCheckEmailOptIn = "CL052551";
		public const string _CL_DonationShowAddComment = "CL046064";
		public const string _CL_DonationShowAttributeComponent = "CL049014";
		public const string _CL_DonationShowDisclaimer = "CL044198";
		public const string _CL_DonationShowDonationDescription = "CL048401";
		public const string _CL_DonationShowDonationFreq_EndDate = "CL047354";
		public const string _CL_DonationShowFreq_DefaultId_NOTUS = "CL049231";
		public const string _CL_DonationShowFreq_Sustaining_NOTUS = "CL044855";
		public const string _CL_DonationShowHonorOf = "CL047340";
		public const string _CL_DonationShowLawnSignComponent = "CL049015";
		public const string _CL_DonationShowMiddleName = "CL048619";
		public const string _CL_DonationShowNickName = "CL048620";
		public const string _CL_DonationShowOrigDpDnRestrictFunds = "CL048568";
		public const string _CL_DonationShowOtherAmount = "CL044200";
		public const string _CL_DonationStyleAmountLocationId = "CL049353";
		public const string _CL_DonationVersionControlNumber = "CL052300";
		public const string _CL_EmailDoubleOptInAllForms = "CL044857";
		public const string _CL_Events_DisableCaptcha = "CL044850";
		public const string _CL_Events_EmailTemplateId = "CL044859";
		public const string _CL_FlatShippingFee = "CL009064";
		public const string _CL_GroupColumns = "CL044847";
		public const string _CL_HeaderImage = "CL043693";
		public const string _CL_LawnSignComponentLabel = "CL044870";
		public const string _CL_LawnSignNoteLabel = "CL049013";
		public const string _CL_MerchantGatewayFee = "CL053366";
		public const string _CL_MetaDescription = "CL043689";
		public const string _CL_MetaKeywords = "CL043690";
		public const string _CL_SignupEmailDisableCaptcha = "CL044843";
		public const string _CL_SignupEmailEmailSubject = "CL044869";
		public const string _CL_SignupEmailIsRequiredZipCode = "CL051019";
		public const string _CL_SignupEmailShowAddComment = "CL044852";
		public const string _CL_SignupEmailShowZipCode = "CL047915";
		public const string _CL_SignupEmailTemplateId = "CL044923";
		public const string _CL_SignupGroupAttributeFolderId1 = "CL050243";
		public const string _CL_SignupGroupAttributeFolderId2 = "CL050244";
		public const string _CL_SignupGroupAttributeFolderId3 = "CL050245";
		public const string _CL_SignupGroupAttributeFolderId4 = "CL050246";
		public const string _CL_SignupGroupDisableAddressRequired = "CL050991";
		public const string _CL_SignupGroupDisableCaptcha = "CL044848";
		public const string _CL_SignupGroupDisableWorkPhone = "CL050975";
		public const string _CL_SignupGroupEmailTemplateId = "CL044996";
		public const string _CL_SignupGroupIsRequiredCellOrHomePh = "CL050974";
		public const string _CL_SignupGroupIsRequiredEmail = "CL045416";
		public const string _CL_SignupGroupPreCheckEmailOptIn = "CL046342";
		public const string _CL_SignupGroupShowAddComment = "CL044851";
		public const string _CL_SignupGroupShowLawnSign = "CL049008";
		public const string _CL_SignupNoGroupDisableCaptcha = "CL044853";
		public const string _CL_SignupNoGroupEmailTemplateId = "CL046077";
		public const string _CL_SignupNoGroupPreCheckEmailOptIn = "CL046346";
		public const string _CL_SignupNoGroupShowLawnSign = "CL049016";
		public const string _CL_SignupPostEmailTemplateId = "CL044997";
		public const string _CL_SignupScheduleDemoEmailTemplateId = "CL048249";
		public const string _CL_SignupShortDisableCaptcha = "CL046078";
		public const string _CL_SignupShortEmailTemplateId = "CL044860";
		public const string _CL_SiteTitle = "CL043688";
		public const string _CL_ThemeName = "CL043691";
		public const string _CL_WebConfigId = "CL043692";
		public const string _CL_WebPostAccessKey = "CL053681";
		public const string _CL_WebPostRedirect = "CL053740";

		[ColumnDescriptor]
		public ExtCore_DescDateTime DonationDonationTickerStartDate
			{
			get
				{
				if (_DonationDonationTickerStartDate == null)
					_DonationDonationTickerStartDate = CreateDescDateTime(_ID_DonationDonationTickerStartDate, _CL_DonationDonationTickerStartDate, "DonationDonationTickerStartDate");
				return _DonationDonationTickerStartDate;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal FlatShippingFee
			{
			get
				{
				if (_FlatShippingFee == null)
					_FlatShippingFee = CreateDescDecimal(_ID_FlatShippingFee, _CL_FlatShippingFee, "FlatShippingFee", 2);
				return _FlatShippingFee;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescDecimal MerchantGatewayFee
			{
			get
				{
				if (_MerchantGatewayFee == null)
					_MerchantGatewayFee = CreateDescDecimal(_ID_MerchantGatewayFee, _CL_MerchantGatewayFee, "MerchantGatewayFee", 2);
				return _MerchantGatewayFee;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescImage HeaderImage
			{
			get
				{
				if (_HeaderImage == null)
					_HeaderImage = CreateDescImage(_ID_HeaderImage, _CL_HeaderImage, "HeaderImage");
				return _HeaderImage;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DocumentImageId
			{
			get
				{
				if (_DocumentImageId == null)
					_DocumentImageId = CreateDescInteger(_ID_DocumentImageId, _CL_DocumentImageId, "DocumentImageId");
				return _DocumentImageId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationAttributeFolderId1
			{
			get
				{
				if (_DonationAttributeFolderId1 == null)
					{
					_DonationAttributeFolderId1 = CreateDescInteger(_ID_DonationAttributeFolderId1, _CL_DonationAttributeFolderId1, "DonationAttributeFolderId1");
					_DonationAttributeFolderId1.NullAllowed = true;
					}
				return _DonationAttributeFolderId1;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationAttributeFolderId2
			{
			get
				{
				if (_DonationAttributeFolderId2 == null)
					{
					_DonationAttributeFolderId2 = CreateDescInteger(_ID_DonationAttributeFolderId2, _CL_DonationAttributeFolderId2, "DonationAttributeFolderId2");
					_DonationAttributeFolderId2.NullAllowed = true;
					}
				return _DonationAttributeFolderId2;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationAttributeFolderId3
			{
			get
				{
				if (_DonationAttributeFolderId3 == null)
					{
					_DonationAttributeFolderId3 = CreateDescInteger(_ID_DonationAttributeFolderId3, _CL_DonationAttributeFolderId3, "DonationAttributeFolderId3");
					_DonationAttributeFolderId3.NullAllowed = true;
					}
				return _DonationAttributeFolderId3;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationAttributeFolderId4
			{
			get
				{
				if (_DonationAttributeFolderId4 == null)
					{
					_DonationAttributeFolderId4 = CreateDescInteger(_ID_DonationAttributeFolderId4, _CL_DonationAttributeFolderId4, "DonationAttributeFolderId4");
					_DonationAttributeFolderId4.NullAllowed = true;
					}
				return _DonationAttributeFolderId4;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationDonationTickerSize
			{
			get
				{
				if (_DonationDonationTickerSize == null)
					_DonationDonationTickerSize = CreateDescInteger(_ID_DonationDonationTickerSize, _CL_DonationDonationTickerSize, "DonationDonationTickerSize");
				return _DonationDonationTickerSize;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationEmailTemplateId
			{
			get
				{
				if (_DonationEmailTemplateId == null)
					{
					_DonationEmailTemplateId = CreateDescInteger(_ID_DonationEmailTemplateId, _CL_DonationEmailTemplateId, "DonationEmailTemplateId");
					_DonationEmailTemplateId.NullAllowed = true;
					}
				return _DonationEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationFrequencyStyleId
			{
			get
				{
				if (_DonationFrequencyStyleId == null)
					{
					_DonationFrequencyStyleId = CreateDescInteger(_ID_DonationFrequencyStyleId, _CL_DonationFrequencyStyleId, "DonationFrequencyStyleId");
					_DonationFrequencyStyleId.NullAllowed = true;
					}
				return _DonationFrequencyStyleId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationShowFreq_DefaultId_NOTUS
			{
			get
				{
				if (_DonationShowFreq_DefaultId_NOTUS == null)
					{
					_DonationShowFreq_DefaultId_NOTUS = CreateDescInteger(_ID_DonationShowFreq_DefaultId_NOTUS, _CL_DonationShowFreq_DefaultId_NOTUS, "DonationShowFreq_DefaultId_NOTUS");
					_DonationShowFreq_DefaultId_NOTUS.NullAllowed = true;
					}
				return _DonationShowFreq_DefaultId_NOTUS;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationStyleAmountLocationId
			{
			get
				{
				if (_DonationStyleAmountLocationId == null)
					{
					_DonationStyleAmountLocationId = CreateDescInteger(_ID_DonationStyleAmountLocationId, _CL_DonationStyleAmountLocationId, "DonationStyleAmountLocationId");
					_DonationStyleAmountLocationId.NullAllowed = true;
					}
				return _DonationStyleAmountLocationId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger DonationVersionControlNumber
			{
			get
				{
				if (_DonationVersionControlNumber == null)
					{
					_DonationVersionControlNumber = CreateDescInteger(_ID_DonationVersionControlNumber, _CL_DonationVersionControlNumber, "DonationVersionControlNumber");
					_DonationVersionControlNumber.NullAllowed = true;
					}
				return _DonationVersionControlNumber;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger Events_EmailTemplateId
			{
			get
				{
				if (_Events_EmailTemplateId == null)
					{
					_Events_EmailTemplateId = CreateDescInteger(_ID_Events_EmailTemplateId, _CL_Events_EmailTemplateId, "Events_EmailTemplateId");
					_Events_EmailTemplateId.NullAllowed = true;
					}
				return _Events_EmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger GroupColumns
			{
			get
				{
				if (_GroupColumns == null)
					_GroupColumns = CreateDescInteger(_ID_GroupColumns, _CL_GroupColumns, "GroupColumns");
				return _GroupColumns;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupEmailTemplateId
			{
			get
				{
				if (_SignupEmailTemplateId == null)
					{
					_SignupEmailTemplateId = CreateDescInteger(_ID_SignupEmailTemplateId, _CL_SignupEmailTemplateId, "SignupEmailTemplateId");
					_SignupEmailTemplateId.NullAllowed = true;
					}
				return _SignupEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupGroupAttributeFolderId1
			{
			get
				{
				if (_SignupGroupAttributeFolderId1 == null)
					{
					_SignupGroupAttributeFolderId1 = CreateDescInteger(_ID_SignupGroupAttributeFolderId1, _CL_SignupGroupAttributeFolderId1, "SignupGroupAttributeFolderId1");
					_SignupGroupAttributeFolderId1.NullAllowed = true;
					}
				return _SignupGroupAttributeFolderId1;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupGroupAttributeFolderId2
			{
			get
				{
				if (_SignupGroupAttributeFolderId2 == null)
					{
					_SignupGroupAttributeFolderId2 = CreateDescInteger(_ID_SignupGroupAttributeFolderId2, _CL_SignupGroupAttributeFolderId2, "SignupGroupAttributeFolderId2");
					_SignupGroupAttributeFolderId2.NullAllowed = true;
					}
				return _SignupGroupAttributeFolderId2;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupGroupAttributeFolderId3
			{
			get
				{
				if (_SignupGroupAttributeFolderId3 == null)
					{
					_SignupGroupAttributeFolderId3 = CreateDescInteger(_ID_SignupGroupAttributeFolderId3, _CL_SignupGroupAttributeFolderId3, "SignupGroupAttributeFolderId3");
					_SignupGroupAttributeFolderId3.NullAllowed = true;
					}
				return _SignupGroupAttributeFolderId3;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupGroupAttributeFolderId4
			{
			get
				{
				if (_SignupGroupAttributeFolderId4 == null)
					{
					_SignupGroupAttributeFolderId4 = CreateDescInteger(_ID_SignupGroupAttributeFolderId4, _CL_SignupGroupAttributeFolderId4, "SignupGroupAttributeFolderId4");
					_SignupGroupAttributeFolderId4.NullAllowed = true;
					}
				return _SignupGroupAttributeFolderId4;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupGroupEmailTemplateId
			{
			get
				{
				if (_SignupGroupEmailTemplateId == null)
					{
					_SignupGroupEmailTemplateId = CreateDescInteger(_ID_SignupGroupEmailTemplateId, _CL_SignupGroupEmailTemplateId, "SignupGroupEmailTemplateId");
					_SignupGroupEmailTemplateId.NullAllowed = true;
					}
				return _SignupGroupEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupNoGroupEmailTemplateId
			{
			get
				{
				if (_SignupNoGroupEmailTemplateId == null)
					{
					_SignupNoGroupEmailTemplateId = CreateDescInteger(_ID_SignupNoGroupEmailTemplateId, _CL_SignupNoGroupEmailTemplateId, "SignupNoGroupEmailTemplateId");
					_SignupNoGroupEmailTemplateId.NullAllowed = true;
					}
				return _SignupNoGroupEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupPostEmailTemplateId
			{
			get
				{
				if (_SignupPostEmailTemplateId == null)
					{
					_SignupPostEmailTemplateId = CreateDescInteger(_ID_SignupPostEmailTemplateId, _CL_SignupPostEmailTemplateId, "SignupPostEmailTemplateId");
					_SignupPostEmailTemplateId.NullAllowed = true;
					}
				return _SignupPostEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupScheduleDemoEmailTemplateId
			{
			get
				{
				if (_SignupScheduleDemoEmailTemplateId == null)
					{
					_SignupScheduleDemoEmailTemplateId = CreateDescInteger(_ID_SignupScheduleDemoEmailTemplateId, _CL_SignupScheduleDemoEmailTemplateId, "SignupScheduleDemoEmailTemplateId");
					_SignupScheduleDemoEmailTemplateId.NullAllowed = true;
					}
				return _SignupScheduleDemoEmailTemplateId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger SignupShortEmailTemplateId
			{
			get
				{
				if (_SignupShortEmailTemplateId == null)
					{
					_SignupShortEmailTemplateId = CreateDescInteger(_ID_SignupShortEmailTemplateId, _CL_SignupShortEmailTemplateId, "SignupShortEmailTemplateId");
					_SignupShortEmailTemplateId.NullAllowed = true;
					}
				return _SignupShortEmailTemplateId;
				}
			}

		[IdentityKey][ColumnDescriptor]
		public ExtCore_DescInteger WebConfigId
			{
			get
				{
				if (_WebConfigId == null)
					_WebConfigId = CreateDescInteger_Identity(_ID_WebConfigId, _CL_WebConfigId, "WebConfigId");
				return _WebConfigId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString CCEmail_Donation_Retired12_16_09
			{
			get
				{
				if (_CCEmail_Donation_Retired12_16_09 == null)
					_CCEmail_Donation_Retired12_16_09 = CreateDescString(_ID_CCEmail_Donation_Retired12_16_09, _CL_CCEmail_Donation_Retired12_16_09, "CCEmail_Donation_Retired12_16_09", 4000);
				return _CCEmail_Donation_Retired12_16_09;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString CCEmail_Group
			{
			get
				{
				if (_CCEmail_Group == null)
					_CCEmail_Group = CreateDescString(_ID_CCEmail_Group, _CL_CCEmail_Group, "CCEmail_Group", 8000);
				return _CCEmail_Group;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString CCEmail_Newsletter
			{
			get
				{
				if (_CCEmail_Newsletter == null)
					_CCEmail_Newsletter = CreateDescString(_ID_CCEmail_Newsletter, _CL_CCEmail_Newsletter, "CCEmail_Newsletter", 8000);
				return _CCEmail_Newsletter;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString Default_AcknowledgementExplanation
			{
			get
				{
				if (_Default_AcknowledgementExplanation == null)
					_Default_AcknowledgementExplanation = CreateDescString(_ID_Default_AcknowledgementExplanation, _CL_Default_AcknowledgementExplanation, "Default_AcknowledgementExplanation", 64000);
				return _Default_AcknowledgementExplanation;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString Default_AcknowledgementText
			{
			get
				{
				if (_Default_AcknowledgementText == null)
					_Default_AcknowledgementText = CreateDescString(_ID_Default_AcknowledgementText, _CL_Default_AcknowledgementText, "Default_AcknowledgementText", 8000);
				return _Default_AcknowledgementText;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString Default_AcknowledgementTitle
			{
			get
				{
				if (_Default_AcknowledgementTitle == null)
					_Default_AcknowledgementTitle = CreateDescString(_ID_Default_AcknowledgementTitle, _CL_Default_AcknowledgementTitle, "Default_AcknowledgementTitle", 255);
				return _Default_AcknowledgementTitle;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString Default_PageThemeCss
			{
			get
				{
				if (_Default_PageThemeCss == null)
					_Default_PageThemeCss = CreateDescString(_ID_Default_PageThemeCss, _CL_Default_PageThemeCss, "Default_PageThemeCss", 10000);
				return _Default_PageThemeCss;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationAmountBoxLabel
			{
			get
				{
				if (_DonationAmountBoxLabel == null)
					_DonationAmountBoxLabel = CreateDescString(_ID_DonationAmountBoxLabel, _CL_DonationAmountBoxLabel, "DonationAmountBoxLabel", 255);
				return _DonationAmountBoxLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationButtonLabel
			{
			get
				{
				if (_DonationButtonLabel == null)
					_DonationButtonLabel = CreateDescString(_ID_DonationButtonLabel, _CL_DonationButtonLabel, "DonationButtonLabel", 255);
				return _DonationButtonLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationContactBoxLabel
			{
			get
				{
				if (_DonationContactBoxLabel == null)
					_DonationContactBoxLabel = CreateDescString(_ID_DonationContactBoxLabel, _CL_DonationContactBoxLabel, "DonationContactBoxLabel", 255);
				return _DonationContactBoxLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationDisclaimer
			{
			get
				{
				if (_DonationDisclaimer == null)
					_DonationDisclaimer = CreateDescString(_ID_DonationDisclaimer, _CL_DonationDisclaimer, "DonationDisclaimer", 8000);
				return _DonationDisclaimer;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationDisclaimerBoxLabel
			{
			get
				{
				if (_DonationDisclaimerBoxLabel == null)
					_DonationDisclaimerBoxLabel = CreateDescString(_ID_DonationDisclaimerBoxLabel, _CL_DonationDisclaimerBoxLabel, "DonationDisclaimerBoxLabel", 255);
				return _DonationDisclaimerBoxLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationEmailSubject
			{
			get
				{
				if (_DonationEmailSubject == null)
					_DonationEmailSubject = CreateDescString(_ID_DonationEmailSubject, _CL_DonationEmailSubject, "DonationEmailSubject", 255);
				return _DonationEmailSubject;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationFrequencyLabel
			{
			get
				{
				if (_DonationFrequencyLabel == null)
					_DonationFrequencyLabel = CreateDescString(_ID_DonationFrequencyLabel, _CL_DonationFrequencyLabel, "DonationFrequencyLabel", 255);
				return _DonationFrequencyLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationFundLabel
			{
			get
				{
				if (_DonationFundLabel == null)
					_DonationFundLabel = CreateDescString(_ID_DonationFundLabel, _CL_DonationFundLabel, "DonationFundLabel", 255);
				return _DonationFundLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString DonationHonorLabel
			{
			get
				{
				if (_DonationHonorLabel == null)
					_DonationHonorLabel = CreateDescString(_ID_DonationHonorLabel, _CL_DonationHonorLabel, "DonationHonorLabel", 255);
				return _DonationHonorLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString LawnSignComponentLabel
			{
			get
				{
				if (_LawnSignComponentLabel == null)
					_LawnSignComponentLabel = CreateDescString(_ID_LawnSignComponentLabel, _CL_LawnSignComponentLabel, "LawnSignComponentLabel", 255);
				return _LawnSignComponentLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString LawnSignNoteLabel
			{
			get
				{
				if (_LawnSignNoteLabel == null)
					_LawnSignNoteLabel = CreateDescString(_ID_LawnSignNoteLabel, _CL_LawnSignNoteLabel, "LawnSignNoteLabel", 255);
				return _LawnSignNoteLabel;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString MetaDescription
			{
			get
				{
				if (_MetaDescription == null)
					_MetaDescription = CreateDescString(_ID_MetaDescription, _CL_MetaDescription, "MetaDescription", 255);
				return _MetaDescription;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString MetaKeywords
			{
			get
				{
				if (_MetaKeywords == null)
					_MetaKeywords = CreateDescString(_ID_MetaKeywords, _CL_MetaKeywords, "MetaKeywords", 255);
				return _MetaKeywords;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString PermittedDomains
			{
			get
				{
				if (_PermittedDomains == null)
					_PermittedDomains = CreateDescString(_ID_PermittedDomains, _CL_PermittedDomains, "PermittedDomains", 8000);
				return _PermittedDomains;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString SignupEmailEmailSubject
			{
			get
				{
				if (_SignupEmailEmailSubject == null)
					_SignupEmailEmailSubject = CreateDescString(_ID_SignupEmailEmailSubject, _CL_SignupEmailEmailSubject, "SignupEmailEmailSubject", 255);
				return _SignupEmailEmailSubject;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString SiteTitle
			{
			get
				{
				if (_SiteTitle == null)
					_SiteTitle = CreateDescString(_ID_SiteTitle, _CL_SiteTitle, "SiteTitle", 255);
				return _SiteTitle;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString ThemeName
			{
			get
				{
				if (_ThemeName == null)
					_ThemeName = CreateDescString(_ID_ThemeName, _CL_ThemeName, "ThemeName", 255);
				return _ThemeName;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString WebPostAccessKey
			{
			get
				{
				if (_WebPostAccessKey == null)
					_WebPostAccessKey = CreateDescString(_ID_WebPostAccessKey, _CL_WebPostAccessKey, "WebPostAccessKey", 255);
				return _WebPostAccessKey;
				}
			}

		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		public TrlCore_SqlTable_WebConfig(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_WebConfig(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		public TrlCore_SqlTable_WebConfig(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		public TrlCore_SqlTable_WebConfig(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
			}

		public override void Correct(ExtCore_SqlConn sqlconn) { }

		public override void CreateDescriptors() { }

		public override void DefineConstraints()
			{
			DefineConstraint_Foreign(DonationShowFreq_DefaultId_NOTUS, "TB049219", "CL049215");

			DefineConstraint_Foreign(SignupEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(SignupPostEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(SignupGroupEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(SignupNoGroupEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(DonationEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(SignupShortEmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(Events_EmailTemplateId, "TB011062", "CL011064");
			DefineConstraint_Foreign(SignupScheduleDemoEmailTemplateId, "TB011062", "CL011064");

			DefineConstraint_Foreign(DonationAttributeFolderId1, "TB043303", "CL043300");
			DefineConstraint_Foreign(DonationAttributeFolderId2, "TB043303", "CL043300");
			DefineConstraint_Foreign(DonationAttributeFolderId3, "TB043303", "CL043300");
			DefineConstraint_Foreign(DonationAttributeFolderId4, "TB043303", "CL043300");

			DefineConstraint_Foreign(SignupGroupAttributeFolderId1, "TB043303", "CL043300");
			DefineConstraint_Foreign(SignupGroupAttributeFolderId2, "TB043303", "CL043300");
			DefineConstraint_Foreign(SignupGroupAttributeFolderId3, "TB043303", "CL043300");
			DefineConstraint_Foreign(SignupGroupAttributeFolderId4, "TB043303", "CL043300");
			}

		public static void GetWebPostValidation(TrlCore_Context context,ExtCore_SqlConn sqlconn,TrlCore_SqlDatabase sqldatabasetrl,out bool flgRedirect,out string strAccessKey)
			{
			TrlCore_SqlTable_WebConfig sqlwebconfig = new TrlCore_SqlTable_WebConfig(context);
			sqlwebconfig.sqldatabase = sqldatabasetrl;
			sqlwebconfig.SelectColumn(sqlwebconfig.WebPostAccessKey);
			sqlwebconfig.SelectColumn(sqlwebconfig.WebPostRedirect);
			sqlwebconfig.SqlRead(sqlconn, 1);
			flgRedirect = sqlwebconfig.WebPostRedirect.Data;
			strAccessKey = sqlwebconfig.WebPostAccessKey.Text;
			}

		[AutoUpdate][JoinOuter][JoinLinkage("DocumentImageId","DocumentId")][JoinTableReference("sqldocument")][JoinIdentity("Document")]
		public TrlCore_SqlTable_Document JoinOuter_Document()
			{
			if (sqldocument != null)
				throw new ExtCore_Exception("redundant join request");
			sqldocument = new TrlCore_SqlTable_Document(context);
			JoinOuter(49673, sqldocument, DocumentImageId, sqldocument.DocumentId);
			return sqldocument;
			}

		public TrlCore_SqlTable_EmailTemplate JoinOuter_DonationTemplate()
			{
			return JoinOuter_DonationTemplate("TB011062");
			}

		public TrlCore_SqlTable_EmailTemplate JoinOuter_DonationTemplate(string strNameAs)
			{
			if (sqlEmailTemplateDonation != null)
				throw new ExtCore_Exception("redundant join request");
			sqlEmailTemplateDonation = new TrlCore_SqlTable_EmailTemplate(context);
			sqlEmailTemplateDonation.TableNameAs = strNameAs;
			JoinOuter(sqlEmailTemplateDonation, DonationEmailTemplateId.SqlColName, sqlEmailTemplateDonation.EmailTemplateId.SqlColName);
			return sqlEmailTemplateDonation;
			}

		public override void Load(ExtCore_SqlConn sqlconn)
			{
			SqlInitialize();
			ThemeName.Text = "default";
			LawnSignComponentLabel.Text = "Lawn Sign Request(s)";
			LawnSignNoteLabel.Text = "Special Installation Instructions";
			DonationVersionControlNumber.Data = 2;
			GroupColumns.Data = 1;
			SqlInsert(sqlconn);
			}

		public void SelectColumnsForWeb()
			{
			JoinOuter_DonationTemplate("donation_template");
			JoinOuter_Document();

			SelectColumn(sqlEmailTemplateDonation.EmailTemplateId);
			SelectColumn(sqlEmailTemplateDonation.BodyHtml);
			SelectColumn(sqlEmailTemplateDonation.BodyText);
			SelectColumn(sqlEmailTemplateDonation.Subject);

			SelectColumn(sqldocument.DocumentId);
			SelectColumn(sqldocument.Name);
			SelectColumn(sqldocument.Title);
			SelectColumn(sqldocument.ByteSummaryValue);

			SelectColumn(SignupEmailDisableCaptcha);
			SelectColumn(SignupEmailEmailSubject);
			SelectColumn(SignupEmailShowAddComment);
			SelectColumn(SignupEmailShowZipCode);
			SelectColumn(SignupEmailIsRequiredZipCode);

			SelectColumn(SignupGroupDisableCaptcha);
			SelectColumn(LawnSignComponentLabel);
			SelectColumn(LawnSignNoteLabel);
			SelectColumn(SignupGroupAttributeFolderId1);
			SelectColumn(SignupGroupAttributeFolderId2);
			SelectColumn(SignupGroupAttributeFolderId3);
			SelectColumn(SignupGroupAttributeFolderId4);
			SelectColumn(SignupGroupIsRequiredEmail);
			SelectColumn(SignupGroupShowAddComment);
			SelectColumn(SignupGroupPreCheckEmailOptIn);
			SelectColumn(SignupGroupDisableAddressRequired);
			SelectColumn(SignupGroupShowEmployer);
			SelectColumn(SignupGroupShowLawnSign);
			SelectColumn(SignupGroupShowOccupation);
			SelectColumn(SignupGroupIsRequiredCellOrHomePh);
			SelectColumn(SignupGroupDisableWorkPhone);

			SelectColumn(SignupNoGroupDisableCaptcha);
			SelectColumn(SignupNoGroupShowLawnSign);
			SelectColumn(SignupNoGroupEmailTemplateId);
			SelectColumn(SignupNoGroupPreCheckEmailOptIn);

			SelectColumn(SignupShortDisableCaptcha);
			SelectColumn(SignupShortEmailTemplateId);

			SelectColumn(Default_PageThemeCss);

			SelectColumn(DonationAttributeFolderId1);
			SelectColumn(DonationAttributeFolderId2);
			SelectColumn(DonationAttributeFolderId3);
			SelectColumn(DonationAttributeFolderId4);
			SelectColumn(DonationStyleAmountLocationId);
			SelectColumn(DonationIncludeGatewayFeePay);
			SelectColumn(DonationDisclaimer);
			SelectColumn(DonationDisclaimerBoxLabel);
			SelectColumn(DonationFrequencyStyleId);
			SelectColumn(DonationButtonLabel);
			SelectColumn(DonationContactBoxLabel);
			SelectColumn(DonationFrequencyLabel);
			SelectColumn(DonationFundLabel);
			SelectColumn(DonationAmountBoxLabel);
			SelectColumn(DonationIsFederalRequired);
			SelectColumn(DonationIsEmailRequired);
			SelectColumn(DonationIsPhoneRequired);
			SelectColumn(DonationIsDisclaimerRequired);
			SelectColumn(DonationDisableCaptcha);
			SelectColumn(DonationEmailTemplateId);
			SelectColumn(DonationEmailSubject);
			SelectColumn(DonationPreCheckEmailOptIn);
			SelectColumn(DonationShowDisclaimer);
			SelectColumn(DonationShowOtherAmount);
			SelectColumn(DonationNoDefaultAmount);
			SelectColumn(DonationShowAddComment);
			SelectColumn(DonationShowHonorOf);
			SelectColumn(DonationShowDonationFreq_EndDate);
			SelectColumn(DonationShowDonationDescription);
			SelectColumn(DonationShowTitle);
			SelectColumn(DonationShowMiddleName);
			SelectColumn(DonationShowSuffix);
			SelectColumn(DonationShowNickName);
			SelectColumn(DonationShowOrigDpDnRestrictFunds);
			SelectColumn(DonationShowAttributeComponent);
			SelectColumn(DonationShowLawnSignComponent);
			SelectColumn(DonationEnableDonationTicker);
			SelectColumn(DonationDonationTickerSize);
			SelectColumn(DonationDonationTickerStartDate);
			SelectColumn(DonationHonorLabel);
			SelectColumn(DonationVersionControlNumber);

			SelectColumn(CCEmail_Group);
			SelectColumn(CCEmail_Newsletter);
			SelectColumn(DocumentImageId);

			SelectColumn(GroupColumns);
			SelectColumn(HeaderImage);
			SelectColumn(MetaDescription);
			SelectColumn(MetaKeywords);
			SelectColumn(SiteTitle);
			SelectColumn(ThemeName);

			SelectColumn(SignupEmailTemplateId);
			SelectColumn(SignupGroupEmailTemplateId);
			SelectColumn(SignupPostEmailTemplateId);

			SelectColumn(FlatShippingFee);
			SelectColumn(MerchantGatewayFee);
			SelectColumn(EmailDoubleOptInAllForms);
			SelectColumn(PermittedDomains);
			}
		public string GetDerivedPermittedDomains()
			{
			string strResult = "https://www.vendor-portal.example";
			if (PermittedDomains.Text == "")
				return strResult;

			var listUrls = new List<string>();

			void AddIfNotDuplicate(string strUrl)
				{
				if (listUrls.IndexOf(strUrl) == -1)
					listUrls.Add(strUrl);
				}

			StringBuilder bd;
			foreach (string strUrl0 in PermittedDomains.Text.Replace(' ', ',').Split(','))
				{
				string strUrl = strUrl0.Trim();
				if (strUrl == "")
					continue;
				bool flgHttps;
				string strDomain;
				if (strUrl.StartsWith("https://"))
					{
					flgHttps = true;
					if (strUrl.Length < 11)
						continue;
					strDomain = strUrl.Substring(8);
					}
				else if (strUrl.StartsWith("http://"))
					{
					flgHttps = false;
					if (strUrl.Length < 10)
						continue;
					strDomain = strUrl.Substring(7);
					}
				else
					{
					flgHttps = true;
					strDomain = strUrl;
					}
				if (strDomain.StartsWith("www."))
					{
					if (strDomain.Length < 7)
						continue;
					strDomain = strDomain.Substring(4);
					}
				else if (strDomain.StartsWith("*."))
					{
					if (strDomain.Length < 5)
						continue;
					strDomain = strDomain.Substring(2);
					}
				if (flgHttps)
					{
					AddIfNotDuplicate("https://" + strDomain);
					AddIfNotDuplicate("https://*." + strDomain);
					}
				else
					{
					AddIfNotDuplicate("http://" + strDomain);
					AddIfNotDuplicate("http://*." + strDomain);
					AddIfNotDuplicate("https://" + strDomain);
					AddIfNotDuplicate("https://*." + strDomain);
					}
				}
			bd = new StringBuilder();
			foreach (string str2 in listUrls)
				{
				if (bd.Length > 0)
					bd.Append(" ");
				bd.Append(str2);
				}
			strResult = bd.ToString();
			return strResult;
			}
		public string DerivedPermittedDomains { get; set; }
		public override void SetTableInfo()
			{
			TableName = "TB043687";
			TableId = 43687;
			ViewName = "viewWebConfig";
			DisplayName = "Web Config";
			SymbolicName = "WebConfig";
			TriggersSupplied = true;

			SqlInitialize();
			}

		}	//class
	}	//namespace
