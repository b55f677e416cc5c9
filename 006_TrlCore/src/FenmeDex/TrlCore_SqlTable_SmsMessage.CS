namespace TrlCore;

using System.Reflection;
using ExtCore;

[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_SmsMessage:TrlCore_SqlTable
{
public TrlCore_Context context { get { return base.context; } }
public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescDateTime DateCreated
{
	get
	{
		if (_DateCreated==null)
		{
			_DateCreated = base.CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated");
			_DateCreated.LargeDateTime = true;
		}

		return _DateCreated;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescDateTime DateSent
{
	get
	{
		if (_DateSent==null)
		{
			_DateSent = base.CreateDescDateTime(_ID_DateSent, _CL_DateSent, "DateSent");
			_DateSent.LargeDateTime = true;
		}

		return _DateSent;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger CommitteeId
{
	get
	{
		if (_CommitteeId==null)
		{
			_CommitteeId = base.CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId");
		}

		return _CommitteeId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger CreateVoterId
{
	get
	{
		if (_CreateVoterId==null)
		{
			_CreateVoterId = base.CreateDescInteger(_ID_CreateVoterId, _CL_CreateVoterId, "CreateVoterId");
		}

		return _CreateVoterId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger CrmTextMessageId
{
	get
	{
		if (_CrmTextMessageId==null)
		{
			_CrmTextMessageId = base.CreateDescInteger(_ID_CrmTextMessageId, _CL_CrmTextMessageId, "CrmTextMessageId");
		}

		return _CrmTextMessageId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger CrmTextTransactionId
{
	get
	{
		if (_CrmTextTransactionId==null)
		{
			_CrmTextTransactionId = base.CreateDescInteger(_ID_CrmTextTransactionId, _CL_CrmTextTransactionId, "CrmTextTransactionId");
		}

		return _CrmTextTransactionId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger PhoneNumberId
{
	get
	{
		if (_PhoneNumberId==null)
		{
			_PhoneNumberId = base.CreateDescInteger(_ID_PhoneNumberId, _CL_PhoneNumberId, "PhoneNumberId");
			_PhoneNumberId.NullAllowed = true;
		}

		return _PhoneNumberId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger ServiceInvoiceLineId
{
	get
	{
		if (_ServiceInvoiceLineId==null)
		{
			_ServiceInvoiceLineId = base.CreateDescInteger(_ID_ServiceInvoiceLineId, _CL_ServiceInvoiceLineId, "ServiceInvoiceLineId");
			_ServiceInvoiceLineId.NullAllowed = true;
		}

		return _ServiceInvoiceLineId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger SmsCampaignId
{
	get
	{
		if (_SmsCampaignId==null)
		{
			_SmsCampaignId = base.CreateDescInteger(_ID_SmsCampaignId, _CL_SmsCampaignId, "SmsCampaignId");
			_SmsCampaignId.NullAllowed = true;
		}

		return _SmsCampaignId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger SmsCreditId_obsolete
{
	get
	{
		if (_SmsCreditId_obsolete==null)
		{
			_SmsCreditId_obsolete = base.CreateDescInteger(_ID_SmsCreditId_obsolete, _CL_SmsCreditId_obsolete, "SmsCreditId_obsolete");
		}

		return _SmsCreditId_obsolete;
	}
}
[ExtCore.IdentityKeyAttribute]
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger SmsMessageId
{
	get
	{
		if (_SmsMessageId==null)
		{
			_SmsMessageId = base.CreateDescInteger_Identity(_ID_SmsMessageId, _CL_SmsMessageId, "SmsMessageId");
		}

		return _SmsMessageId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescInteger VoterId
{
	get
	{
		if (_VoterId==null)
		{
			_VoterId = base.CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
			_VoterId.DisplayLabel = context.global.VoterTitle+"Id";
			_VoterId.LabelLong = context.global.VoterTitle+" Id";
		}

		return _VoterId;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescString MessageText
{
	get
	{
		if (_MessageText==null)
		{
			_MessageText = base.CreateDescString(_ID_MessageText, _CL_MessageText, "MessageText", 64000);
		}

		return _MessageText;
	}
}
[ExtCore.ColumnDescriptorAttribute]
public ExtCore_DescString TargetPhoneNumber
{
	get
	{
		if (_TargetPhoneNumber==null)
		{
			_TargetPhoneNumber = base.CreateDescString(_ID_TargetPhoneNumber, _CL_TargetPhoneNumber, "TargetPhoneNumber", 255);
		}

		return _TargetPhoneNumber;
	}
}
protected ExtCore_DescDateTime _DateCreated;

protected ExtCore_DescDateTime _DateSent;

protected ExtCore_DescInteger _CommitteeId;

protected ExtCore_DescInteger _CreateVoterId;

protected ExtCore_DescInteger _CrmTextMessageId;

protected ExtCore_DescInteger _CrmTextTransactionId;

protected ExtCore_DescInteger _PhoneNumberId;

protected ExtCore_DescInteger _ServiceInvoiceLineId;

protected ExtCore_DescInteger _SmsCampaignId;

protected ExtCore_DescInteger _SmsCreditId_obsolete;

protected ExtCore_DescInteger _SmsMessageId;

protected ExtCore_DescInteger _VoterId;

protected ExtCore_DescString _MessageText;

protected ExtCore_DescString _TargetPhoneNumber;

public const int _ID_CommitteeId = 50805;

public const int _ID_CreateVoterId = 50739;

public const int _ID_CrmTextMessageId = 50920;

public const int _ID_CrmTextTransactionId = 50921;

public const int _ID_DateCreated = 50741;

public const int _ID_DateSent = 50744;

public const int _ID_MessageText = 50735;

public const int _ID_PhoneNumberId = 50787;

public const int _ID_ServiceInvoiceLineId = 50901;

public const int _ID_SmsCampaignId = 50737;

public const int _ID_SmsCreditId_obsolete = 50995;

public const int _ID_SmsMessageId = 50749;

public const int _ID_TargetPhoneNumber = 50732;

public const int _ID_VoterId = 50765;

private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

public const string _CL_CommitteeId = "CL050805";

public const string _CL_CreateVoterId = "CL050739";

public const string _CL_CrmTextMessageId = "CL050920";

public const string _CL_CrmTextTransactionId = "CL050921";

public const string _CL_DateCreated = "CL050741";

public const string _CL_DateSent = "CL050744";

public const string _CL_MessageText = "CL050735";

public const string _CL_PhoneNumberId = "CL050787";

public const string _CL_ServiceInvoiceLineId = "CL050901";

public const string _CL_SmsCampaignId = "CL050737";

public const string _CL_SmsCreditId_obsolete = "CL050995";

public const string _CL_SmsMessageId = "CL050749";

public const string _CL_TargetPhoneNumber = "CL050732";

public const string _CL_VoterId = "CL050765";

public TrlCore_SqlTable_SmsCampaign sqlsmscampaign;

public TrlCore_SqlTable_PhoneNumber sqlphonenumber;

public TrlCore_SqlTable_Voter sqlvoter;


public TrlCore_SqlTable_SmsMessage(TrlCore_Context context):base(context)
{
}
public TrlCore_SqlTable_SmsMessage(TrlCore_Context context, bool flgSelect):base(context, flgSelect)
{
}
public TrlCore_SqlTable_SmsMessage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase):base(context, sqldatabase)
{
}
public TrlCore_SqlTable_SmsMessage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context, sqldatabase, flgSelect)
{
}
public override void Correct(ExtCore_SqlConn sqlconn)
{
}
public override void CreateDescriptors()
{
}
public override void DefineConstraints()
{
	DefineConstraint_Foreign(SmsCampaignId, "TB050691", "CL050699");
	DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
	DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
	DefineConstraint_Foreign(CreateVoterId, "TB005498", "CL005500");
	DefineConstraint_Foreign(PhoneNumberId, "TB050672", "CL050673");
}
public override void DefineIndexes()
{
	DefineIndex(VoterId, SmsMessageId);
	DefineIndex(CreateVoterId, SmsMessageId);
	DefineIndex(SmsCampaignId, SmsMessageId);
}
public void DeleteRowsForCampaign(ExtCore_SqlConn sqlconn, int intCampaignId)
{
	AltWhere(SmsCampaignId, "=", intCampaignId);
	SqlDelete(sqlconn);
}
public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
{
	AltWhere(VoterId, "=", intVoterId);
	SqlDelete(sqlconn);
}
public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
{
	Where(VoterId, "=", sqlparmVoterId);
	return SqlDelete_Batch();
}
public static TrlCore_SqlTable_SmsMessage GetInstanceForSms(TrlCore_Context context, TrlCore_SqlDatabase sqldatabase)
{
	TrlCore_SqlTable_SmsMessage sqltable = new TrlCore_SqlTable_SmsMessage(context);
	sqltable.sqldatabase = sqldatabase;
	sqltable.Join_Voter();
	if (sqltable.sqldatabase.IsLicense)
	{
		sqltable.sqlvoter.JoinOuter_Organization();
	}

	sqltable.JoinOuter_Campaign();
	sqltable.sqlvoter.JoinOuter_HomeAddress();
	sqltable.sqlvoter.JoinOuter_Household();
	sqltable.SelectColumn(sqltable.sqlsmscampaign.SmsCampaignId);
	sqltable.SelectColumn(sqltable.sqlsmscampaign.MessageBody);
	sqltable.SelectColumn(sqltable.CommitteeId);
	sqltable.SelectColumn(sqltable.CreateVoterId);
	sqltable.SelectColumn(sqltable.DateCreated);
	sqltable.SelectColumn(sqltable.DateSent);
	sqltable.SelectColumn(sqltable.PhoneNumberId);
	sqltable.SelectColumn(sqltable.MessageText);
	sqltable.SelectColumn(sqltable.TargetPhoneNumber);
	sqltable.SelectColumn(sqltable.VoterId);
	sqltable.SelectColumn(sqltable.SmsCampaignId);
	sqltable.SelectColumn(sqltable.SmsMessageId);
	sqltable.SelectColumn(sqltable.sqlvoter.ContactId, true);
	sqltable.SelectColumn(sqltable.sqlvoter.FirstName);
	sqltable.SelectColumn(sqltable.sqlvoter.MiddleName);
	sqltable.SelectColumn(sqltable.sqlvoter.LastName);
	sqltable.SelectColumn(sqltable.sqlvoter.NickName);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneHome);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneAlt);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneCell);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneBus);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneBusFax);
	sqltable.SelectColumn(sqltable.sqlvoter.PhoneFax);
	sqltable.SelectColumn(sqltable.sqlvoter.EmailAddress);
	sqltable.SelectColumn(sqltable.sqlvoter.EmailReportedAsAbuse);
	sqltable.SelectColumn(sqltable.sqlvoter.AltEmailAddress);
	sqltable.SelectColumn(sqltable.sqlvoter.BirthDate);
	sqltable.SelectColumn(sqltable.sqlvoter.Title);
	sqltable.SelectColumn(sqltable.sqlvoter.Suffix);
	sqltable.SelectColumn(sqltable.sqlvoter.Occupation);
	sqltable.SelectColumn(sqltable.sqlvoter.Employer);
	sqltable.SelectColumn(sqltable.sqlvoter.User001);
	sqltable.SelectColumn(sqltable.sqlvoter.User002);
	sqltable.SelectColumn(sqltable.sqlvoter.User003);
	sqltable.SelectColumn(sqltable.sqlvoter.User004);
	sqltable.SelectColumn(sqltable.sqlvoter.User005);
	sqltable.SelectColumn(sqltable.sqlvoter.User006);
	sqltable.SelectColumn(sqltable.sqlvoter.User007);
	sqltable.SelectColumn(sqltable.sqlvoter.User008);
	sqltable.SelectColumn(sqltable.sqlvoter.User009);
	sqltable.SelectColumn(sqltable.sqlvoter.User010);
	sqltable.SelectColumn(sqltable.sqlvoter.User011);
	sqltable.SelectColumn(sqltable.sqlvoter.User012);
	sqltable.SelectColumn(sqltable.sqlvoter.ContributionLastAmount, sqltable.sqlvoter.GetDerivation_ContributionLastAmount());
	sqltable.SelectColumn(sqltable.sqlvoter.ContributionLastDate, sqltable.sqlvoter.GetDerivation_ContributionLastDate());
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street2);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.Street3);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.StreetCityStateZipBlock);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.City);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.State);
	sqltable.SelectColumn(sqltable.sqlvoter.sqladdressHome.ZipCode);
	if (sqltable.sqldatabase.IsLicense)
	{
		sqltable.SelectColumn(sqltable.sqlvoter.sqlorg.OrgTypeId);
	}

	sqltable.SelectColumn(sqltable.sqlvoter.sqlhousehold.SalutationName);
	sqltable.SelectColumn(sqltable.sqlvoter.sqlhousehold.EnvelopeName);
	sqltable.CreateDataTable();
	return sqltable;
}

[ExtCore.AutoUpdateAttribute]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
{
	(PropertyInfo[], FieldInfo[]) tuple = (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
	return tuple;
}

[ExtCore.AutoUpdateAttribute]
[ExtCore.JoinInnerAttribute]
[ExtCore.JoinLinkageAttribute("VoterId", "ContactId")]
[ExtCore.JoinTableReferenceAttribute("sqlvoter")]
[ExtCore.JoinIdentityAttribute("SmsMessage_Voter")]
[ExtCore.JoinTableNameAsAttribute("Voter_Primary")]
public TrlCore_SqlTable_Voter Join_Voter()
{
	if (sqlvoter!=null)
	{
		throw new ExtCore_Exception("redundant join request");
	}

	sqlvoter = new TrlCore_SqlTable_Voter(context);
	sqlvoter.TableNameAs = "TB008485";
	Join(50726, sqlvoter, VoterId, sqlvoter.ContactId);
	return sqlvoter;
}

[ExtCore.AutoUpdateAttribute]
[ExtCore.JoinOuterAttribute]
[ExtCore.JoinLinkageAttribute("SmsCampaignId", "SmsCampaignId")]
[ExtCore.JoinTableReferenceAttribute("sqlsmscampaign")]
[ExtCore.JoinIdentityAttribute("SmsMessage_SmsCampaign")]
public TrlCore_SqlTable_SmsCampaign JoinOuter_Campaign()
{
	if (sqlsmscampaign!=null)
	{
		throw new ExtCore_Exception("redundant join request");
	}

	sqlsmscampaign = new TrlCore_SqlTable_SmsCampaign(context);
	JoinOuter(50725, sqlsmscampaign, SmsCampaignId, sqlsmscampaign.SmsCampaignId);
	return sqlsmscampaign;
}

[ExtCore.AutoUpdateAttribute]
[ExtCore.JoinOuterAttribute]
[ExtCore.JoinLinkageAttribute("PhoneNumberId", "PhoneNumberId")]
[ExtCore.JoinTableReferenceAttribute("sqlphonenumber")]
[ExtCore.JoinIdentityAttribute("SmsMessage_SmsCampaign")]
public TrlCore_SqlTable_PhoneNumber JoinOuter_PhoneNumber()
{
	if (sqlphonenumber!=null)
	{
		throw new ExtCore_Exception("redundant join request");
	}

	sqlphonenumber = new TrlCore_SqlTable_PhoneNumber(context);
	JoinOuter(50725, sqlphonenumber, PhoneNumberId, sqlphonenumber.PhoneNumberId);
	return sqlphonenumber;
}
public override void JoinSearchTables()
{
	JoinOuter_Campaign();
	Join_Voter();
	sqlvoter.JoinSearchTables();
	JoinOuter_PhoneNumber();
}
public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
{
	Where(VoterId, "=", sqlparmVoterId);
	SetSqlSelect();
	return strSql;
}
public override void SetDefaultListOrder()
{
	SetDateSequenceOrder(DateCreated, SmsMessageId);
}
public override void SetDefaultOrder()
{
	SetOrder(DateCreated, SmsMessageId);
}
public override void SetTableInfo()
{
	TableName = "TB050692";
	TableId = 50692;
	ViewName = "viewSmsMessage";
	DisplayName = "SMS Message";
	SymbolicName = "SMSMessage";
	TriggersSupplied = true;
	SqlInitialize();
}
public string Where_RowsForCampaign(int intId)
{
	AltWhere(((ExtCore_DescObj)SmsCampaignId).SqlColName, "=", intId);
	return strWhere;
}
public string Where_RowsForVoter_ProductionOnly(int intVoterId)
{
	AltWhere(VoterId, "=", intVoterId);
	string strWhenNotTestRun = StringFromNull(context, sqlsmscampaign.SmsCampaignId);
	strWhenNotTestRun = StringFromRelationOr(context, strWhenNotTestRun, sqlsmscampaign.TestRun, "=", false);
	WhereAnd(strWhenNotTestRun);
	return strWhere;
}
}
