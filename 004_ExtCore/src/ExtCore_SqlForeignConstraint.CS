using System.Collections.Generic;

namespace ExtCore
{
  public class ExtCore_SqlForeignConstraint
  {
    #region Data

    public ExtCore_Context context;
    public bool Passive;
    public ExtCore_DescObj descobj1;
    public ExtCore_DescObj descobj2;
    public ExtCore_DescObj descobj3;

    public string Name;
    public string strAdditionalWhere;
    public string strColumnRef1;
    public string strColumnRef2;
    public string strColumnRef3;
    public string strTableRef;

    public ExtCore_SqlTable sqltable;

    #endregion

    #region Constructor(s)

    public ExtCore_SqlForeignConstraint(ExtCore_Context context) { this.context = context; }

    #endregion

    #region static methods

    public static ExtCore_SqlForeignConstraint FindWithinArray(ExtCore_Context context, List<ExtCore_SqlForeignConstraint> listForeignConstraint, string strName)
    {
      for (int indForeignConstraint = 0; (indForeignConstraint < listForeignConstraint.Count); indForeignConstraint++)
      {
        ExtCore_SqlForeignConstraint sqlForeignConstraint = (ExtCore_SqlForeignConstraint)listForeignConstraint[indForeignConstraint];

        if (sqlForeignConstraint.Name != strName)
          continue;

        return sqlForeignConstraint;
      }

      return null;
    }

    public string GetSQL_BadReference(ExtCore_SqlTable sqltable)
    {
      /*
      SELECT * 

      FROM [TBScheduleDetail]
        WHERE NOT EXISTS 
        (
          SELECT * 

          FROM 
            [TBScheduleOrderDetail] 

          WHERE 

           [TBScheduleOrderDetail].[parOrderId]	=	[TBScheduleDetail].[parOrderId]
          AND
           [TBScheduleOrderDetail].[parOrderDetailNo] = [TBScheduleDetail].[parOrderDetailNo]
          AND
            [TBScheduleOrderDetail].[OrderType] = 1
        )
        AND
        [TBScheduleDetail].[parOrderId] IS NOT NULL 
        AND [TBScheduleDetail].[parOrderDetailNo] IS NOT NULL
        AND [TBScheduleDetail].[OrderType] = 1 
      */

      string strSQLRelation1;
      string strSQLRelation2;
      string strSQLRelationNot;
      string strSQLWhere;

      if (strTableRef == sqltable.TableName)
      {
        if (context.UseQ)
        {
          if (descobj2 == null)
          {
            strSQLRelation1 = descobj1.SqlColName + " = B." + strColumnRef1;
            strSQLRelationNot = "NOT EXISTS (SELECT * FROM " + strTableRef + " AS B  WHERE " + strSQLRelation1 + ")";

            strSQLRelation1 = (descobj1.SqlColName + " IS NOT NULL");
            strSQLWhere = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, strSQLRelationNot);
          }
          else if (descobj3 == null)
            strSQLWhere = "(1=1)";
          else
            strSQLWhere = "(1=1)";
        }
        else
        {
          strSQLRelation1 = descobj1.SqlColName + " = B." + strColumnRef1;
          strSQLRelationNot = "NOT EXISTS (SELECT * FROM " + strTableRef + " AS B  WHERE " + strSQLRelation1 + ")";

          strSQLRelation1 = (descobj1.SqlColName + " IS NOT NULL");
          strSQLWhere = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, strSQLRelationNot);
        }
      }
      else
      {
        if (descobj2 == null)
        {
          strSQLRelation1 = ExtCore_SqlTable.StringFromRelation(context, descobj1, "=", strColumnRef1, false);
          strSQLRelationNot = "NOT EXISTS (SELECT * FROM " + strTableRef + " WHERE " + strSQLRelation1 + ")";

          strSQLRelation1 = (descobj1.SqlColName + " IS NOT NULL");
          strSQLWhere = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, strSQLRelationNot);
        }
        else if (descobj3 == null)
        {
          strSQLRelation1 = ExtCore_SqlTable.StringFromRelation(context, descobj1, "=", strColumnRef1, false);
          strSQLRelation2 = ExtCore_SqlTable.StringFromRelationAnd(context, strSQLRelation1, descobj2, "=", strColumnRef2, false);

          if (strAdditionalWhere != null)
            strSQLRelation2 = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation2, strAdditionalWhere);

          strSQLRelationNot = "NOT EXISTS (SELECT * FROM " + strTableRef + " WHERE " + strSQLRelation2 + ")";

          strSQLRelation1 = (descobj1.SqlColName + " IS NOT NULL");
          strSQLRelation1 = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, (descobj2.SqlColName + " IS NOT NULL"));
          strSQLWhere = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, strSQLRelationNot);
        }
        else
        {
          strSQLRelation1 = ExtCore_SqlTable.StringFromRelation(context, descobj1.SqlColName, "=", strColumnRef1, false);
          strSQLRelation2 = ExtCore_SqlTable.StringFromRelationAnd(context, strSQLRelation1, descobj2.SqlColName, "=", strColumnRef2, false);
          string strSQLRelation3 = ExtCore_SqlTable.StringFromRelationAnd(context, strSQLRelation2, descobj3.SqlColName, "=", strColumnRef3, false);

          if (strAdditionalWhere != null)
            strSQLRelation3 = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation3, strAdditionalWhere);

          strSQLRelationNot = "NOT EXISTS (SELECT * FROM " + strTableRef + " WHERE " + strSQLRelation3 + ")";

          strSQLRelation1 = (descobj1.SqlColName + " IS NOT NULL");
          strSQLRelation1 = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, (descobj2.SqlColName + " IS NOT NULL"));
          strSQLRelation1 = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, (descobj3.SqlColName + " IS NOT NULL"));
          strSQLWhere = ExtCore_SqlTable.StringFromAnd(context, strSQLRelation1, strSQLRelationNot);
        }
      }

      return strSQLWhere;
    }

    #endregion
  }
}
