using ExtCore;
using System;
using System.Data.SqlClient;
using System.Text;

namespace ExtCore
{
   public static class ExtCore_SqlBuilder
   {
      public static void SetWhere(ExtCore_Context context, string strColumn, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
      {
         if (descstr == null)
         { return; }
         if (descstr.Text == "")
         { return; }

         string strRel = StringFromRelation(context, strColumn, " LIKE ", descstr.Text + "%");
         strWork = StringFromAnd(context, strWork, strRel);
         flgQualify = true;
      }

      public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, ExtCore_DescString descstr, ref string strWork, ref bool flgQualify)
      {
         SetWhere(context, descobj.SqlColName, descstr, ref strWork, ref flgQualify);
      }

      public static void SetWhere(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify)
      {
         if (strText == null)
         { return; }
         if (strText == "")
         { return; }

         string strRel = StringFromRelation(context, strColumn, " LIKE ", strText + "%");
         strWork = StringFromAnd(context, strWork, strRel);
         flgQualify = true;
      }


      public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify)
      {
         SetWhere(context, descobj.SqlColName, strText, ref strWork, ref flgQualify);
      }



      public static void SetWhere(ExtCore_Context context, string strColumn, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
      {
         if (strText == null)
         { return; }
         if (strText == "")
         { return; }

         string strRel = StringFromRelation(context, strColumn, " Like ", "%");
         strWork = StringFromAnd(context, strWork, strRel);
         flgQualify = true;
      }

      public static void SetWhere(ExtCore_Context context, ExtCore_DescObj descobj, string strText, ref string strWork, ref bool flgQualify, string strnotflag)
      {
         SetWhere(context, descobj.SqlColName, strText, ref strWork, ref flgQualify, strnotflag);
      }



      public static void SetWhere(ExtCore_Context context, string strSQL, ref string strWork, ref bool flgQualify)
      {
         if (strSQL == null)
         { return; }
         if (strSQL == "")
         { return; }

         strWork = StringFromAnd(context, strWork, strSQL);
         flgQualify = true;
      }


      public static string StringFromAnd(ExtCore_Context context, string strRel1, string strRel2)
      {
         // create the string to be used in a where
         if (strRel1 == "" && strRel2 == "")
         { return ""; }
         if (strRel1 == "")
         { return strRel2; }
         if (strRel2 == "")
         { return strRel1; }
         return "(" + strRel1 + " AND " + strRel2 + ")";
      }

      public static string StringFromDateFrom(ExtCore_Context context, ExtCore_DescDateTime descdatetime, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         ExtCore_SqlTable tableBase = descdatetime.OwnerTable;
         string strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = ExtCore_SqlTable.StringFromRelation(context, descdatetime.SqlColName, ">=", tableBase.WrapDate(dateBase), false);
               strRel = "(" + strRel + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               strRel = ExtCore_SqlTable.StringFromRelation(context, descdatetime.SqlColName, ">=", WrapDateTime(context, dateBase.ToUniversalTime()), false);
               strRel = "(" + strRel + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }
      public static string StringFromDateFrom(ExtCore_Context context, string strColumn, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, ">=", ExtCore_SqlTable.WrapDate_Static(context, dateBase), false);
               strRel = "(" + strRel + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, ">=", WrapDateTime(context, dateBase.ToUniversalTime()), false);
               strRel = "(" + strRel + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }
      public static string StringFromDateFrom(ExtCore_Context context, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         ExtCore_SqlTable tableBase = descdatetimeBase.OwnerTable;
         String strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = "(" + tableBase.WrapDate(dateValue) + ">=" + descdatetimeBase.SqlColName + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               strRel = "(" + WrapDateTime(context, dateValue.ToUniversalTime()) + ">=" + descdatetimeBase.SqlColName + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }

      public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, dateValue, descdatetimeBase, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere, string strColumn, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, strColumn, dateBase, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateFromAnd(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, descdatetime, dateBase, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromDateFromOr(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, descdatetime, dateBase, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateFromOr(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, dateValue, descdatetimeBase, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateFromOr(ExtCore_Context context, string strWhere, string strColumn, DateTime dateBase, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateFrom(context, strColumn, dateBase, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromDateTo(ExtCore_Context context, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         ExtCore_SqlTable tableLimit = descdatetimeLimit.OwnerTable;
         String strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = "(" + tableLimit.WrapDate(dateValue) + "<" + descdatetimeLimit.SqlColName + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               dateValue = new DateTime(dateValue.Year, dateValue.Month, dateValue.Day, 23, 59, 59, 999);
               strRel = "(" + WrapDateTime(context, dateValue.ToUniversalTime()) + "<" + descdatetimeLimit.SqlColName + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }

      public static string StringFromDateTo(ExtCore_Context context, ExtCore_DescDateTime descdatetime, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         ExtCore_SqlTable tableLimit = descdatetime.OwnerTable;
         String strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = ExtCore_SqlTable.StringFromRelation(context, descdatetime.SqlColName, "<", tableLimit.WrapDate(dateLimit.AddDays(1)), false);
               strRel = "(" + strRel + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               dateLimit = ExtCore_DateTime.GetDateAtStart(context, dateLimit).AddDays(1);
               strRel = ExtCore_SqlTable.StringFromRelation(context, descdatetime.SqlColName, "<", WrapDateTime(context, dateLimit.ToUniversalTime()), false);
               strRel = "(" + strRel + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }
      public static string StringFromDateTo(ExtCore_Context context, string strColumn, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, "<", ExtCore_SqlTable.WrapDate_Static(context, dateLimit.AddDays(1)), false);
               strRel = "(" + strRel + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               dateLimit = ExtCore_DateTime.GetDateAtStart(context, dateLimit).AddDays(1);
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, "<", WrapDateTime(context, dateLimit.ToUniversalTime()), false);
               strRel = "(" + strRel + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }
      public static string StringFromDateTo(ExtCore_Context context, ExtCore_SqlTable sqltable, string strColumn, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strRel;

         switch (dateoption)
         {
            case ExtCore_DateOption.None:
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, "<", sqltable.WrapDate(dateLimit.AddDays(1)), false);
               strRel = "(" + strRel + ")";
               break;
            case ExtCore_DateOption.ConvertLocalToUtc:
               dateLimit = ExtCore_DateTime.GetDateAtStart(context, dateLimit).AddDays(1);
               strRel = ExtCore_SqlTable.StringFromRelation(context, strColumn, "<", WrapDateTime(context, dateLimit.ToUniversalTime()), false);
               strRel = "(" + strRel + ")";
               break;
            default:
               throw new ExtCore_Exception();
         }

         return strRel;
      }

      public static string StringFromDateToAnd(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, descdatetime, dateLimit, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateToAnd(ExtCore_Context context, string strWhere, string strColumn, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, strColumn, dateLimit, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateToAnd(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, dateValue, descdatetimeLimit, dateoption);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromDateToOr(ExtCore_Context context, string strWhere, ExtCore_DescDateTime descdatetime, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, descdatetime, dateLimit, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateToOr(ExtCore_Context context, string strWhere, string strColumn, DateTime dateLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, strColumn, dateLimit, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromDateToOr(ExtCore_Context context, string strWhere, DateTime dateValue, ExtCore_DescDateTime descdatetimeLimit, ExtCore_DateOption dateoption = ExtCore_DateOption.None)
      {
         string strCondition = StringFromDateTo(context, dateValue, descdatetimeLimit, dateoption);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromIn(ExtCore_Context context, string strColName, System.Collections.Generic.List<int> arraylistIntegers)
      {
         // in is used to check a int list - create the sql needed
         int intIdx;
         int intValue;
         bool first = true;

         StringBuilder b = new StringBuilder(100 + (arraylistIntegers.Count * 6));
         b.Append("(" + strColName + " IN (");
         for (intIdx = 0; intIdx < arraylistIntegers.Count; intIdx++)
         {
            if (first)
            { first = false; }
            else
            { b.Append(","); }
            intValue = arraylistIntegers[intIdx];
            b.Append(intValue.ToString());
         } // end of for each integer we have
         b.Append("))");

         return b.ToString();
      }

      public static String StringFromIn(ExtCore_Context context, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
      {
         // in is used to check a int list - create the sql needed
         int intIdx;
         int intValue;
         bool first = true;
         ExtCore_SqlParm sqlparm;

         StringBuilder b = new StringBuilder(100 + (arraylistIntegers.Count * 6));
         b.Append("(" + descint.SqlColName + " IN (");
         for (intIdx = 0; intIdx < arraylistIntegers.Count; intIdx++)
         {
            if (first)
            { first = false; }
            else
            { b.Append(","); }
            intValue = arraylistIntegers[intIdx];
            sqlparm = sqlparmlist.AddParm_Integer(intValue);
            b.Append(sqlparm.ParmName);
         } // end of for each integer we have
         b.Append("))");

         return b.ToString();
      }

      public static String StringFromIn(ExtCore_Context context, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers)
      {
         // in is used to check a int list - create the sql needed
         int intIdx;
         int intValue;
         bool first = true;

         StringBuilder b = new StringBuilder(100 + (arraylistIntegers.Count * 6));
         b.Append("(" + descint.SqlColName + " IN (");
         for (intIdx = 0; intIdx < arraylistIntegers.Count; intIdx++)
         {
            if (first)
            { first = false; }
            else
            { b.Append(","); }
            intValue = arraylistIntegers[intIdx];
            b.Append(intValue.ToString());
         } // end of for each integer we have
         b.Append("))");

         return b.ToString();
      }

      public static String StringFromIn(ExtCore_Context context, ExtCore_DescLong desclong, System.Collections.Generic.List<Int64> arraylist, ExtCore_SqlParmList sqlparmlist)
      {
         // in is used to check a int list - create the sql needed
         int intIdx;
         Int64 lngValue;
         bool first = true;
         ExtCore_SqlParm sqlparm;

         StringBuilder b = new StringBuilder(100 + (arraylist.Count * 6));
         b.Append("(" + desclong.SqlColName + " IN (");
         for (intIdx = 0; intIdx < arraylist.Count; intIdx++)
         {
            if (first)
            { first = false; }
            else
            { b.Append(","); }
            lngValue = arraylist[intIdx];
            sqlparm = sqlparmlist.AddParm_Long(lngValue);
            b.Append(sqlparm.ParmName);
         } // end of for each integer we have
         b.Append("))");

         return b.ToString();
      }

      public static String StringFromInAnd(ExtCore_Context context, string strWhere, string strColName, System.Collections.Generic.List<int> arraylistIntegers)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, strColName, arraylistIntegers);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static String StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, descint, arraylistIntegers, sqlparmlist);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static String StringFromInAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, descint, arraylistIntegers);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static String StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, descint, arraylistIntegers);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static String StringFromInOr(ExtCore_Context context, string strWhere, string strColName, System.Collections.Generic.List<int> arraylistIntegers)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, strColName, arraylistIntegers);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static String StringFromInOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, System.Collections.Generic.List<int> arraylistIntegers, ExtCore_SqlParmList sqlparmlist)
      {
         string strCondition = ExtCore_SqlTable.StringFromIn(context, descint, arraylistIntegers, sqlparmlist);
         strWhere = StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromOr(ExtCore_Context context, string strRel1, string strRel2)
      {
         // create the string to be used in a where
         if (strRel1 == "" && strRel2 == "")
         { return ""; }
         if (strRel1 == "")
         { return strRel2; }
         if (strRel2 == "")
         { return strRel1; }
         return "(" + strRel1 + " OR " + strRel2 + ")";
      }
      public static string StringFromOr(ExtCore_Context context, string strRel1, string strRel2, string strRel3)
      {
         // create the string to be used in a where
         if (strRel1 == "" && strRel2 == "" && strRel3 == "")
         { return ""; }
         if (strRel1 == "" && strRel2 == "")
         { return strRel3; }
         if (strRel1 == "" && strRel3 == "")
         { return strRel2; }
         if (strRel3 == "" && strRel2 == "")
         { return strRel1; }
         if (strRel3 == "")
         { return "(" + strRel1 + " OR " + strRel2 + ")"; }
         if (strRel2 == "")
         { return "(" + strRel1 + " OR " + strRel3 + ")"; }
         if (strRel1 == "")
         { return "(" + strRel2 + " OR " + strRel3 + ")"; }
         return "(" + strRel1 + " OR " + strRel2 + " OR " + strRel3 + ")";
      }

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescBool descbool, string strRel, int intValue)
      {
         return StringFromRelation(context, descbool.SqlColName, strRel, intValue);
      }

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, decimal decValue)
      {
         return ("(" + strColumn + strRel + decValue.ToString() + ")");
      } // end of StringFromRelation - decimal - no qoute

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescLong desclong, string strRel, Int64 lngID)
      {
         return StringFromRelation(context, desclong.SqlColName, strRel, lngID);
      }

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, Int64 lngID)
      {
         if (lngID == 0)
         { return ("(" + strColumn + strRel + " 0)"); }
         return ("(" + strColumn + strRel + lngID.ToString() + ")");
      } // end of StringFromRelation - long - no quote

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescInteger descint, string strRel, int intId)
      {
         return StringFromRelation(context, descint.SqlColName, strRel, intId);
      }
      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
      {
         return StringFromRelation(context, descdec.SqlColName, strRel, decValue);
      }
      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescBool descbool, string strRel, bool flgValue)
      {
         int intValue = 0;
         if (flgValue)
         { intValue = 1; }
         return StringFromRelation(context, descbool.SqlColName, strRel, intValue);
      }
 

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, string strValue)
      {
         if (strValue == "NULL")
         { return ("(" + strColumn + strRel + " NULL)"); }

         return ("(" + strColumn + strRel + ExtCore_String.GetLiteral(context, strValue) + ")");
      } // end of StringFromRelation - just listed data

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, ExtCore_DescObj descobj2)
      {
         return StringFromRelation(context, strColumn, strRel, descobj2.SqlColName, false);
      }

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
      {
         return StringFromRelation(context, descobj.SqlColName, strRel, descobj2.SqlColName, false);
      }

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, string strValue)
      {
         return StringFromRelation(context, descobj.SqlColName, strRel, strValue);
      }

      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
      {
         return StringFromRelation(context, descobj.SqlColName, strRel, sqlparm.ParmName, false);
      }
      public static string StringFromRelation(ExtCore_Context context, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
      {
         return StringFromRelation(context, descobj.SqlColName, strRel, strValue, flgQuote);
      }

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, string strValue, bool flgQuote)
      {
         if (strValue == "NULL")
         { return ("(" + strColumn + strRel + " NULL)"); }

         if (flgQuote)
         { return ("(" + strColumn + strRel + ExtCore_String.GetLiteral(context, strValue) + ")"); }
         else
         { return ("(" + strColumn + strRel + strValue + ")"); }
      } // end of StringFromRelation - 

      public static string StringFromRelation(ExtCore_Context context, string strColumn, string strRel, int intId)
      {
         if (intId == 0)
         { return ("(" + strColumn + strRel + " 0)"); }
         return ("(" + strColumn + strRel + intId.ToString() + ")");
      } // end of StringFromRelation - Int - no quote

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
      {
         return StringFromRelationAnd(context, strWhere, descdec.SqlColName, strRel, decValue);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, decimal decValue)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, decValue);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescLong desclong, string strRel, Int64 lngID)
      {
         return StringFromRelationAnd(context, strWhere, desclong.SqlColName, strRel, lngID);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, string strRel, int intId)
      {
         return StringFromRelationAnd(context, strWhere, descint.SqlColName, strRel, intId);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, int intValue)
      {
         return StringFromRelationAnd(context, strWhere, descbool.SqlColName, strRel, intValue);
      }
      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, bool flgValue)
      {
         int intValue = 0;
         if (flgValue)
         { intValue = 1; }
         return StringFromRelationAnd(context, strWhere, descbool.SqlColName, strRel, intValue);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, int intId)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, intId);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, Int64 lngID)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, lngID);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }
      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, ExtCore_DescString descstr)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, descstr);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue)
      {
         return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, strValue);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, strValue);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
      {
         return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, sqlparm.ParmName, false);
      }
      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
      {
         return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, strValue, flgQuote);
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue, bool flgQuote)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, strValue, flgQuote);
         strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationAnd(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
      {
         return StringFromRelationAnd(context, strWhere, descobj.SqlColName, strRel, descobj2.SqlColName, false);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescDecimal descdec, string strRel, decimal decValue)
      {
         return StringFromRelationOr(context, strWhere, descdec.SqlColName, strRel, decValue);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, decimal decValue)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, decValue);
         strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, int intId)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, intId);
         strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescInteger descint, string strRel, int intId)
      {
         return StringFromRelationOr(context, strWhere, descint.SqlColName, strRel, intId);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, int intValue)
      {
         return StringFromRelationOr(context, strWhere, descbool.SqlColName, strRel, intValue);
      }
      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescBool descbool, string strRel, bool flgValue)
      {
         int intValue = 0;
         if (flgValue)
         { intValue = 1; }
         return StringFromRelationOr(context, strWhere, descbool.SqlColName, strRel, intValue);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, strValue);
         strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_DescObj descobj2)
      {
         return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, descobj2.SqlColName, false);
      }


      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, ExtCore_SqlParm sqlparm)
      {
         return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, sqlparm.ParmName, false);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue, bool flgQuote)
      {
         return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, strValue, flgQuote);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, ExtCore_DescObj descobj, string strRel, string strValue)
      {
         return StringFromRelationOr(context, strWhere, descobj.SqlColName, strRel, strValue, true);
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, string strValue, bool flgQuote)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, strValue, flgQuote);
         strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromRelationOr(ExtCore_Context context, string strWhere, string strColumn, string strRel, ExtCore_DescString descstr)
      {
         string strCondition = ExtCore_SqlTable.StringFromRelation(context, strColumn, strRel, descstr);
         strWhere = ExtCore_SqlTable.StringFromOr(context, strWhere, strCondition);
         return strWhere;
      }

      public static string StringFromSymbol(ExtCore_Context context, string strColName, string strRel, int intSymId)
      {
         return StringFromRelation(context, strColName, strRel, "[_QS" + intSymId.ToString("000000") + "]", false);
      }

      public static string StringFromSymbolAnd(ExtCore_Context context, string strWhere, string strColName, string strRel, int intSymId)
      {
         string strCondition = StringFromSymbol(context, strColName, strRel, intSymId);
         strWhere = StringFromAnd(context, strWhere, strCondition);
         return strWhere;
      }

      public static string WrapDateTime(ExtCore_Context context, DateTime datetime)
      {
         string strDateTime = datetime.ToString("yyyyMMdd HH:mm:ss");
         return ExtCore_SqlTable.WrapDate_Static(context, strDateTime);
      }
   }
}
