using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Voter search panel on relationships: finds contacts that are the subject of one of the
	/// checked relations, started in the date range, or still open.
	/// </summary>
	public class TrlDesk_SearchUnit_Voter_Relation : TrlDesk_SearchUnit
	{
		public ExtDesk_CheckedListPanel ctlRelation;
		public ExtDesk_DateRangeSelector ctlDateStarted;
		public ExtDesk_CheckBox ctlOpenOnly, ctlPrimaryContactOnly;
		TrlCore_SqlTable_VoterRelation sqlvoterrelation;
		TrlCore_SqlTable_Voter sqlvoter;

		public TrlDesk_SearchUnit_Voter_Relation(TrlCore_Context context, TrlCore_SqlTable_Voter sqlvoter) : base(context)
		{
			this.sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
			this.sqlvoter = sqlvoter;
			SearchPanelTypeId = (int)SearchUnitClass.Voter_Relation;
			ExplicitIncludeRequired = true;
			SetWidth(560);
		}

		public override void Clear()
		{
			base.Clear();
		}

		public override ExtDesk_SearchUnit CreateNewInstance()
		{
			ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Voter_Relation(context, sqlvoter);
			return unit;
		}

		public override string GetSql()
		{
			string strWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvoterrelation.SubjectVoterKey, "=", sqlvoter.ContactId);
			bool wherePresent = false;

			ExtCore_SqlTable.SetWhere(context, ctlRelation.GetSql(sqlvoterrelation.RelationKey.SqlColName), ref strWhere, ref wherePresent);
			ExtCore_SqlTable.SetWhere(context, ctlDateStarted.GetSql(sqlvoterrelation.DateStarted), ref strWhere, ref wherePresent);
			if (ctlOpenOnly.Checked)
			{
				strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, "(" + sqlvoterrelation.DateEnded.SqlColName + " IS NULL)");
				wherePresent = true;
			}
			if (ctlPrimaryContactOnly.Checked)
			{
				strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlvoterrelation.PrimaryContact, "=", 1);
				wherePresent = true;
			}

			if (wherePresent == false) return "";

			strWhere = "(EXISTS (SELECT " + sqlvoterrelation.VoterRelationKey.SqlColName + " FROM " + sqlvoterrelation.SetSqlSelect_Table() + " WHERE " + strWhere + "))";
			strWhere = GetSql_Common(strWhere);
			if (strWhere != "") sqlvoter.UsedInSQLWhere = true;
			return strWhere;
		}

		public override void Prepare()
		{
			ExtDesk_Layout layout = Prepare_Prolog("Relation", ExtDesk_Icon.users24);
			layout.OpenColumn(83);
			ctlRelation = layout.CreateCheckedListPanel_Or("Relation", 250, 130, true);
			Prepare_Relations();
			ctlOpenOnly = layout.CreateCheckBox("Relationship not ended", 200);
			ctlPrimaryContactOnly = layout.CreateCheckBox("Primary contact only", 200);
			layout.CloseColumn();
			layout.OpenColumn(83);
			ctlDateStarted = layout.CreateDateRangeSelector("Date Started", DateTimeKind.Local);
			layout.CloseColumn();
			Prepare_Epilog();
		}

		public void Prepare_Relations()
		{
			TrlCore_SqlTable_Relation sqlrelation = new TrlCore_SqlTable_Relation(context);
			sqlrelation.SelectColumn(sqlrelation.RelationKey);
			sqlrelation.SelectColumn(sqlrelation.Description);
			sqlrelation.strOrder = sqlrelation.Description.SqlColName;
			sqlrelation.SqlLoad(null);
			for (int i = 0; i < sqlrelation.dtable.Rows.Count; i++)
			{
				sqlrelation.GetData(i);
				ctlRelation.AddFull(sqlrelation.Description.Text, sqlrelation.RelationKey.Data, false);
			}
		}

		public override void Prepare_After()
		{
			ctlRelation.PrepareAfter();
		}
	}
}
