using System;

using ExtCore;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_TreeGridUnit_Attribute_Search : ExtDeskNet.ExtDesk_TreeGridUnit_Attribute_Search
		{
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		public TrlDesk_TreeGridUnit_Attribute_Search(TrlCore_Context context) : base(context)
			{
			}

		protected override void DeleteAssignmentsforDeletedContacts(ExtCore_SqlConn sqlconn, int intAttributeId)
			{
            TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvoterattributeassignment.Join_Voter();
            sqlvoterattributeassignment.AltWhere(sqlvoterattributeassignment.AttributeId, "=", intAttributeId);
			sqlvoterattributeassignment.WhereAndNull(sqlvoterattributeassignment.sqlvoter.DeleteDate);

            int count = sqlvoterattributeassignment.GetCount(sqlconn);

            if (count > 0)
				throw new ExtCore_Exception("Logic error -- Attribute assignments for non-deleted contacts are present");

			sqlvoterattributeassignment.AltWhere(sqlvoterattributeassignment.AttributeId, "=", intAttributeId);
			sqlvoterattributeassignment.SqlDelete(sqlconn);

			return;
			}
			
		public override bool IsAttributeInUse(int intAttributeId)
			{
            TrlCore_SqlTable_VoterAttributeAssignment sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
            sqlvoterattributeassignment.Join_Voter();
            sqlvoterattributeassignment.AltWhere(sqlvoterattributeassignment.AttributeId, "=", intAttributeId);
			sqlvoterattributeassignment.WhereAndNull(sqlvoterattributeassignment.sqlvoter.DeleteDate);

            int intCount = sqlvoterattributeassignment.GetCount();

			if (intCount > 0)
				return true;

			bool blnIsInUse = context.global.IsAttributeInUse(intAttributeId);

			if (blnIsInUse)
				return true;

			return false;
			}
		}
	}
