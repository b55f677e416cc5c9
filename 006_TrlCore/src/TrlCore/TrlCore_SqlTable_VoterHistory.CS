using System;
using System.Reflection;

using ExtCore;

using TrlCore;

namespace TrlCore
{
[AutoUpdate]
[SqlTableAttribute]
public class TrlCore_SqlTable_VoterHistory: TrlCore_SqlTable
{
	private const string SourceFile = "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_VoterHistory.CS";
	public TrlCore_Context context
	{
		get
		{
			return((TrlCore_Context)base.context);
		}
	}
	public const int _ID_MiscBit1 = 42789;
	public const int _ID_MiscBit2 = 42790;
	public const int _ID_MiscBit3 = 42791;
	public const int _ID_MiscBit4 = 42792;
	public const int _ID_MiscBit5 = 42793;
	public const int _ID_MiscBit6 = 42794;
	public const int _ID_MiscBit7 = 42795;
	public const int _ID_MiscBit8 = 42796;
	public const int _ID_MiscDate1 = 42797;
	public const int _ID_DateVoted = 42798;
	public const int _ID_MiscInteger1 = 42787;
	public const int _ID_PartyId = 42786;
	public const int _ID_TableSection = 42784;
	public const int _ID_VotedTypeId = 42788;
	public const int _ID_VoterElectionId = 42785;
	public const int _ID_VoterHistoryId = 42783;
	public const int _ID_VoterId = 42799;

	public const string _CL_MiscBit1 = "CL042789";
	public const string _CL_MiscBit2 = "CL042790";
	public const string _CL_MiscBit3 = "CL042791";
	public const string _CL_MiscBit4 = "CL042792";
	public const string _CL_MiscBit5 = "CL042793";
	public const string _CL_MiscBit6 = "CL042794";
	public const string _CL_MiscBit7 = "CL042795";
	public const string _CL_MiscBit8 = "CL042796";
	public const string _CL_MiscDate1 = "CL042797";
	public const string _CL_DateVoted = "CL042798";
	public const string _CL_MiscInteger1 = "CL042787";
	public const string _CL_PartyId = "CL042786";
	public const string _CL_TableSection = "CL042784";
	public const string _CL_VotedTypeId = "CL042788";
	public const string _CL_VoterElectionId = "CL042785";
	public const string _CL_VoterHistoryId = "CL042783";
	public const string _CL_VoterId = "CL042799";

	[AutoUpdate]
	protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
	{
		return(GetType().GetProperties(),GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
	}
	private static readonly ExtCore_SqlTableStaticData _StaticData 
		= new ExtCore_SqlTableStaticData();
	public override ExtCore_SqlTableStaticData StaticData
	{
		get
		{
			return(_StaticData);
		}
	}

	protected ExtCore_DescBool _MiscBit1;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit1
	{
		get
		{
			if(_MiscBit1 == null)
			{
				_MiscBit1 
					= CreateDescBool(_ID_MiscBit1,
						_CL_MiscBit1,"MiscBit1");
			}
			return(_MiscBit1);
		}
	}

	protected ExtCore_DescBool _MiscBit2;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit2
	{
		get
		{
			if(_MiscBit2 == null)
			{
				_MiscBit2 
					= CreateDescBool(_ID_MiscBit2,
						_CL_MiscBit2,"MiscBit2");
			}
			return(_MiscBit2);
		}
	}

	protected ExtCore_DescBool _MiscBit3;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit3
	{
		get
		{
			if(_MiscBit3 == null)
			{
				_MiscBit3 
					= CreateDescBool(_ID_MiscBit3,
						_CL_MiscBit3,"MiscBit3");
			}
			return(_MiscBit3);
		}
	}

	protected ExtCore_DescBool _MiscBit4;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit4
	{
		get
		{
			if(_MiscBit4 == null)
			{
				_MiscBit4 
					= CreateDescBool(_ID_MiscBit4,
						_CL_MiscBit4,"MiscBit4");
			}
			return(_MiscBit4);
		}
	}

	protected ExtCore_DescBool _MiscBit5;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit5
	{
		get
		{
			if(_MiscBit5 == null)
			{
				_MiscBit5 
					= CreateDescBool(_ID_MiscBit5,
						_CL_MiscBit5,"MiscBit5");
			}
			return(_MiscBit5);
		}
	}

	protected ExtCore_DescBool _MiscBit6;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit6
	{
		get
		{
			if(_MiscBit6 == null)
			{
				_MiscBit6 
					= CreateDescBool(_ID_MiscBit6,
						_CL_MiscBit6,"MiscBit6");
			}
			return(_MiscBit6);
		}
	}

	protected ExtCore_DescBool _MiscBit7;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit7
	{
		get
		{
			if(_MiscBit7 == null)
			{
				_MiscBit7 
					= CreateDescBool(_ID_MiscBit7,
						_CL_MiscBit7,"MiscBit7");
			}
			return(_MiscBit7);
		}
	}

	protected ExtCore_DescBool _MiscBit8;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescBool MiscBit8
	{
		get
		{
			if(_MiscBit8 == null)
			{
				_MiscBit8 
					= CreateDescBool(_ID_MiscBit8,
						_CL_MiscBit8,"MiscBit8");
			}
			return(_MiscBit8);
		}
	}

	protected ExtCore_DescDateTime _MiscDate1;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescDateTime MiscDate1
	{
		get
		{
			if(_MiscDate1 == null)
			{
				_MiscDate1 
					= CreateDescDateTime(_ID_MiscDate1,
						_CL_MiscDate1,"MiscDate1");
			}
			return(_MiscDate1);
		}
	}

	protected ExtCore_DescDateTime _DateVoted;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescDateTime DateVoted
	{
		get
		{
			if(_DateVoted == null)
			{
				_DateVoted 
					= CreateDescDateTime(_ID_DateVoted,
						_CL_DateVoted,"DateVoted");
			}
			return(_DateVoted);
		}
	}

	protected ExtCore_DescInteger _MiscInteger1;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger MiscInteger1
	{
		get
		{
			if(_MiscInteger1 == null)
			{
				_MiscInteger1 
					= CreateDescInteger(_ID_MiscInteger1,
						_CL_MiscInteger1,"MiscInteger1");
			}
			return(_MiscInteger1);
		}
	}

	protected ExtCore_DescInteger _PartyId;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger PartyId
	{
		get
		{
			if(_PartyId == null)
			{
				_PartyId 
					= CreateDescInteger(_ID_PartyId,
						_CL_PartyId,"PartyId");
			}
			return(_PartyId);
		}
	}

	protected ExtCore_DescInteger _TableSection;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger TableSection
	{
		get
		{
			if(_TableSection == null)
			{
				_TableSection 
					= CreateDescInteger(_ID_TableSection,
						_CL_TableSection,"TableSection");
				_TableSection.Size=2;
			}
			return(_TableSection);
		}
	}

	protected ExtCore_DescInteger _VotedTypeId;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger VotedTypeId
	{
		get
		{
			if(_VotedTypeId == null)
			{
				_VotedTypeId 
					= CreateDescInteger(_ID_VotedTypeId,
						_CL_VotedTypeId,"VotedTypeId");
			}
			return(_VotedTypeId);
		}
	}

	protected ExtCore_DescInteger _VoterElectionId;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger VoterElectionId
	{
		get
		{
			if(_VoterElectionId == null)
			{
				_VoterElectionId 
					= CreateDescInteger(_ID_VoterElectionId,
						_CL_VoterElectionId,"VoterElectionId");
			}
			return(_VoterElectionId);
		}
	}

	protected ExtCore_DescInteger _VoterHistoryId;
	[ColumnDescriptorAttribute()]
	[IdentityKeyAttribute()]
	public ExtCore_DescInteger VoterHistoryId
	{
		get
		{
			if(_VoterHistoryId == null)
			{
				_VoterHistoryId 
					= CreateDescInteger_Identity(
						_ID_VoterHistoryId,
						_CL_VoterHistoryId,"VoterHistoryId");
			}
			return(_VoterHistoryId);
		}
	}

	protected ExtCore_DescInteger _VoterId;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger VoterId
	{
		get
		{
			if(_VoterId == null)
			{
				_VoterId 
					= CreateDescInteger(_ID_VoterId,
						_CL_VoterId,"VoterId");
				_VoterId.DisplayLabel
						= context.global.VoterTitle + "Id";
				_VoterId.LabelLong
						= context.global.VoterTitle + " Id";
			}
			return(_VoterId);
		}
	}

	public TrlCore_SqlTable_PartyType sqlpartytype;
	public TrlCore_SqlTable_VotedType sqlvotedtype;
	public TrlCore_SqlTable_Voter sqlvoter;
	public TrlCore_SqlTable_VoterElection sqlvoterelection;

	public TrlCore_SqlTable_VoterHistory(TrlCore_Context context):base(context)
	{
	}
	public TrlCore_SqlTable_VoterHistory(TrlCore_Context context
		, bool flgSelect):base(context,flgSelect)
	{
	}
	public TrlCore_SqlTable_VoterHistory(TrlCore_Context context
		, ExtCore_SqlDatabase sqldatabase):base(context,sqldatabase)
	{
	}
	public TrlCore_SqlTable_VoterHistory(TrlCore_Context context
		, ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context,sqldatabase,flgSelect)
	{
	}

	public override void CreateDescriptors()
	{
	}

	public override ExtCore_SqlTable CreateExportTable()
	{
		TrlCore_SqlTable_VoterHistory sqlvoterhistory
			= new TrlCore_SqlTable_VoterHistory(context);
		sqlvoterhistory.Join_VoterElection();
		return(sqlvoterhistory);
	}

	public override void DefineConstraints()
	{
		DefineConstraint_Foreign(VoterElectionId,
			"TB005869","CL009805");
		DefineConstraint_Foreign(VoterId,
			"TB005498","CL005500");
		DefineConstraint_Foreign(VotedTypeId,
			"TB043136","CL009810");
	}
	public override void DefineIndexes()
	{
		ExtCore_SqlIndex si;
		si = DefineIndex_Unique(VoterElectionId,VoterId);
    	si.AppendAdditional(PartyId);
    	si.AppendAdditional(VotedTypeId);
		si = DefineIndex_Unique(VoterId,VoterElectionId);
    	si.AppendAdditional(PartyId);
    	si.AppendAdditional(VotedTypeId);
	}
	public void DeleteRowsforElection(ExtCore_SqlConn sqlconn,int intId)
	{
		AltWhere(VoterElectionId,"=",intId);
		SqlDelete(sqlconn);
	}
	public string DeleteRowsforElection_Batch(int intId)
	{
		strWhere=_CL_VoterElectionId+"="+intId;
		return(SqlDelete_Batch());
	}
	public void DeleteRowsforVoter(ExtCore_SqlConn sqlconn,int intVoterId)
	{
		strWhere=_CL_VoterId+"="+intVoterId;
		SqlDelete(sqlconn);
	}
	public string DeleteRowsforVoter_Batch(int intVoterId)
	{
		strWhere=_CL_VoterId+"="+intVoterId;
		return(SqlDelete_Batch());
	}
	public string DeleteRowsforVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
	{
		Where(VoterId,"=",sqlparmVoterId);
		return(SqlDelete_Batch());
	}

	public static string FindPartyCode(TrlCore_Context context,string strParty)
	{
		string code="";

		switch(strParty.ToUpper())
		{
    		case "AMERICAN INDEPENDENT CONSERVATIVE":
    			code="AIC";
    			break;
    		case "AMERICAN INDEPENDENT PARTY": 
    		case "E": 
    			code="AIP";
    			break;
    		case "AMERICAN PARTY": 
    			code="AMP";
    			break;
    		case "AMERICAN PEOPLE'S FREEDOM PARTY": 
    			code="APF";
    			break;
    		case "AMERICAN CHRISTIAN PARTY": 
    			code="ACP";
    			break;
    		case "CITIZENS' PARTY": 
    		case "CITIZENS": 
    			code="CIT";
    			break;
    		case "COMMANDMENTS PARTY": 
    			code="CMD";
    			break;
    		case "COMMONWEALTH PARTY OF THE U.S.": 
    			code="CMP";
    			break;
    		case "COMMUNIST PARTY": 
    			code="COM";
    			break;
    		case "CONSERVATIVE PARTY": 
    		case "C": 
    			code="CRV";
    			break;
    		case "CONSTITUTIONAL": 
    			code="CST";
    			break;
    		case "DEMOCRATIC/CONSERVATIVE": 
    			code="D/C";
    			break;
    		case "DEMOCRATIC PARTY": 
    		case "DEMOCRATIC": 
    		case "D": 
    			code="DEM";
    			break;
    		case "DEMOCRATIC-FARM-LABOR": 
    			code="DFL";
    			break;
    		case "FREEDOM LABOR PARTY": 
    			code="FLP";
    			break;
    		case "GREEN PARTY": 
    		case "GREEN": 
    		case "G": 
    			code="GRE";
    			break;
    		case "GEORGE WALLACE PARTY": 
    			code="GWP";
    			break;
    		case "HUMAN RIGHTS PARTY": 
    			code="HRP";
    			break;
    		case "INDEPENDENT AMERICAN PARTY": 
    		case "INDEPENDENT AMERICAN": 
    			code="IAP";
    			break;
    		case "INDEPENDENT CONSERV. DEMOCRATIC": 
    			code="ICD";
    			break;
    		case "INDUSTRIAL GOVERNMENT PARTY": 
    			code="IGD";
    			break;
    		case "INDEPENDENT": 
    		case "I": 
    			code="IND";
    			break;
    		case "U.S. LABOR PARTY": 
    			code="LAB";
    			break;
    		case "LIBERAL PARTY": 
    		case "L": 
    			code="LBL";
    			break;
    		case "LABOR PARTY": 
    			code="LBR";
    			break;
    		case "LIBERTY UNION PARTY": 
    			code="LBU";
    			break;
    		case "LESS FEDERAL TAXES": 
    			code="LFT";
    			break;
    		case "LIBERTARIAN": 
    		case "T": 
    			code="LIB";
    			break;
    		case "LA RAZA UNIDA": 
    			code="LRU";
    			break;
    		case "PROHIBITION PARTY": 
    			code="NAP";
    			break;
    		case "NATIONAL DEMOCRATIC PARTY": 
    			code="NDP";
    			break;
    		case "NATURAL LAW": 
    		case "NATURAL LAW PARTY": 
    		case "W": 
    			code="NLP";
    			break;
    		case "NONE": 
    		case "N": 
    		case "U": 
    		case "V": 
    			code="NNE";
    			break;
    		case "OTHER": 
    		case "O": 
    			code="OTH";
    			break;
    		case "PEACE AND FREEDOM": 
    		case "P": 
    			code="PAF";
    			break;
    		case "PEACE FREEDOM PARTY": 
    			code="PFD";
    			break;
    		case "PEOPLE OVER POLITICS": 
    			code="POP";
    			break;
    		case "PROTEST, PROGRESS, DIGNITY": 
    			code="PPD";
    			break;
    		case "PEOPLE'S PARTY": 
    		case "PEOPLES": 
    			code="PPY";
    			break;
    		case "REFORM PARTY": 
    		case "REFORM": 
    		case "M": 
    			code="REF";
    			break;
    		case "REPUBLICAN PARTY": 
    		case "REPUBLICAN": 
    		case "R": 
    			code="REP";
    			break;
    		case "RIGHT TO LIFE": 
    		case "F": 
    			code="RTL";
    			break;
    		case "RAZA UNIDA PARTY": 
    			code="RUP";
    			break;
    		case "SOCIALIST LABOR PARTY": 
    			code="SLP";
    			break;
    		case "SOCIALIST PARTY U.S.A.": 
    			code="SUS";
    			break;
    		case "SOCIALIST WORKERS PARTY": 
    		case "S": 
    			code="SWP";
    			break;
    		case "THEO-DEM": 
    			code="THD";
    			break;
    		case "TAXPAYERS WITHOUT REPRESENTATION": 
    			code="TWR";
    			break;
    		case "TAXPAYERS": 
    		case "X": 
    			code="TX ";
    			break;
    		case "UNKNOWN": 
    			code="UNK";
    			break;
    		case "U.S. PEOPLE'S PARTY": 
    			code="USP";
    			break;
    		default: 
    			code="UNK";
    			break;
		}
		return(code);
	}

	public static int FindPartyId(TrlCore_Context context,string strName)
	{
		int intId;
		strName = strName.ToUpper();
		if(strName == "") return(-1);
		if(ExtCore_Util.IsNumeric(context,strName))
			return(int.Parse(strName));
		if(strName == "VOTED") return(-2);
		if(strName.Length == 3)
			intId = context.global.FindPartyID_Code(strName);
		else intId
			= context.global.FindPartyID_Code(FindPartyCode(context,strName));
		return(intId);
	}

	public static int FindVoterHistory(TrlCore_Context context,
		int intId,TrlCore_SqlTable_VoterHistory sqlvoterhistoryimport)
	{
		if(sqlvoterhistoryimport.dataview == null)
			if(context.UseQ)
				sqlvoterhistoryimport.dataview
					= sqlvoterhistoryimport.CreateDataView(
					"",sqlvoterhistoryimport.VoterHistoryId.SqlGridColName);
			else sqlvoterhistoryimport.dataview
				= sqlvoterhistoryimport.CreateDataView("",
					_CL_VoterHistoryId);
		int index=sqlvoterhistoryimport.dataview.Find(intId);
		if(index == -1) return(-1);
		sqlvoterhistoryimport.GetDataThruView(index);
		return(sqlvoterhistoryimport.VoterHistoryId.Data);
	}
	[JoinTableReferenceAttribute("sqlvotedtype")]
	[JoinInnerAttribute()]
	[JoinLinkageAttribute("VotedTypeId","VotedTypeId")]
	[AutoUpdate]
	public TrlCore_SqlTable_VotedType Join_VotedType()
	{
		if(sqlvotedtype != null)
			throw new ExtCore_Exception(
				"redundant join request",SourceFile,
				"Join_VotedType");
		sqlvotedtype = new TrlCore_SqlTable_VotedType(context);
		Join(sqlvotedtype,VotedTypeId,sqlvotedtype.VotedTypeId);
		return(sqlvotedtype);
	}
	[JoinTableReferenceAttribute("sqlvoter")]
	[JoinInnerAttribute()]
	[JoinLinkageAttribute("VoterId","ContactId")]
	[AutoUpdate]
	public TrlCore_SqlTable_Voter Join_Voter()
	{
		if(sqlvoter != null)
			throw new ExtCore_Exception(
				"redundant join request",SourceFile,
				"Join_Voter");
		sqlvoter = new TrlCore_SqlTable_Voter(context);
		Join(sqlvoter,VoterId,sqlvoter.ContactId);
		return(sqlvoter);
	}
	[JoinTableReferenceAttribute("sqlvoterelection")]
	[JoinInnerAttribute()]
	[JoinLinkageAttribute("VoterElectionId","VoterElectionId")]
	[AutoUpdate]
	public TrlCore_SqlTable_VoterElection Join_VoterElection()
	{
		if(sqlvoterelection != null)
			throw new ExtCore_Exception(
				"redundant join request",SourceFile,
				"Join_VoterElection");
		sqlvoterelection = new TrlCore_SqlTable_VoterElection(context);
		Join(sqlvoterelection,VoterElectionId,sqlvoterelection.VoterElectionId);
		return(sqlvoterelection);
	}
	[JoinTableReferenceAttribute("sqlpartytype")]
	[JoinOuterAttribute()]
	[JoinLinkageAttribute("PartyId","PartyTypeId")]
	[AutoUpdate]
	public TrlCore_SqlTable_PartyType JoinOuter_PartyType()
	{
		if(sqlpartytype != null)
			throw new ExtCore_Exception(
				"redundant join request",SourceFile,
				"JoinOuter_PartyType");
		sqlpartytype = new TrlCore_SqlTable_PartyType(context);
		JoinOuter(sqlpartytype,PartyId,sqlpartytype.PartyTypeId);
		return(sqlpartytype);
	}

	public override void JoinTableGroup(int intJoinTableGroup)
	{
		switch(intJoinTableGroup)
		{
			case 132545:
				JoinTableGroup_1();
				break;
			default:
				throw new ExtCore_Exception(
					null,SourceFile,"JoinTableGroup");
		}
	}
	public void JoinTableGroup_1()
	{
		Join_VotedType();
		Join_VoterElection();
		JoinOuter_PartyType();
		TableGroupJoined=132545;
	}
	public void LoadRowsForVoter(ExtCore_SqlConn sqlconn,int intVoterId)
	{
		AltWhere(VoterId,"=",intVoterId);
		SqlLoad(sqlconn,true);
	}
	public void LoadRowsForVoter_JoinedToVoterElection(ExtCore_SqlConn sqlconn,int intVoterId)
	{
		AltWhere(VoterId,"=",intVoterId);
		strOrder="CL009812 DESC";
		SqlLoad(sqlconn);
	}
	public int Read(ExtCore_SqlConn sqlconn,int intVoterId,int intElectionId)
	{
		int nrows=0;
		AltWhere(VoterId,"=",intVoterId);
		AltWhereAnd(VoterElectionId,"=",intElectionId);
		nrows=SqlRead(sqlconn);
		return(nrows);
	}

	public override void SelectColumnGroup(int intSelectColumnGroup)
	{
		switch(intSelectColumnGroup)
		{
			case 132547:
				SelectColumnGroup_1();
				break;
			default:
				throw new ExtCore_Exception(
					null,SourceFile,"SelectColumnGroup");
		}
	}
	public void SelectColumnGroup_1()
	{
		if(ColumnGroupSelected != 0)
			ThrowError_ColumnGroupAlreadySelected(
				ExtCore_Debug.GetSourceLoc(
				"SelectColumnGroup_1",SourceFile));
		if(sqlvoterelection == null)
			throw new ExtCore_Exception(
				null,SourceFile,
				"SelectColumnGroup_1");
		if(sqlvotedtype == null)
			throw new ExtCore_Exception(
				null,SourceFile,
				"SelectColumnGroup_1");
		if(sqlpartytype == null)
			throw new ExtCore_Exception(
				null,SourceFile,
				"SelectColumnGroup_1");
		SelectColumn(VoterHistoryId);
		SelectColumn(sqlvoterelection.ElectionDate);
		SelectColumn(sqlvoterelection.ElectionName);
		SelectColumn(sqlvotedtype.Code);
		SelectColumn(sqlvotedtype.Description);
		SelectColumn(sqlpartytype.PartyTypeCode);
		SelectColumn(sqlpartytype.PartyType);
		ColumnGroupSelected=132547;
	}

	public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
	{
		Where(VoterId,"=",sqlparmVoterId);
		SetSqlSelect();
		return(strSql);
	}
	public void SetPartyID(string strName)
	{
		PartyId.Data = FindPartyId(context,strName);
		PartyId.Modified = true;
	}

	public override void SetTableInfo()
	{
		TableName = "TB042782";
		TableId = 42782;
		ViewName = "viewVoterHistory";
		SymbolicName = "VoterHistory";
		DisplayName = "Voter History";
		TriggersSupplied = true;
		SqlInitialize();
	}
}
}
