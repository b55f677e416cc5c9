using System.Data.SqlTypes;
using System.Data.SqlClient;
namespace ExtCore
{
  public class ExtCore_SqlTableExtensions
  {
    public ExtCore_Context context;
    public virtual void GetInstance_Application(ExtCore_SqlTable_Application sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Application", 9); }
    public virtual void GetInstance_ApplicationSecurityType(ExtCore_SqlTable_ApplicationSecurityType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ApplicationSecurityType", 11); }
    public virtual void GetInstance_ClientAddress(ExtCore_SqlTable_ClientAddress sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ClientAddress", 13); }
    public virtual void GetInstance_ConnectionAudit(ExtCore_SqlTable_ConnectionAudit sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ConnectionAudit", 15); }
    public virtual void GetInstance_Dashboard(ExtCore_SqlTable_Dashboard sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Dashboard", 17); }
    public virtual void GetInstance_FavoritSearch(ExtCore_SqlTable_FavoriteSearch sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_FavoritSearch", 19); }
    public virtual void GetInstance_FormatDefault(ExtCore_SqlTable_FormatDefault sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_FormatDefault", 21); }
    public virtual void GetInstance_FormatHeader(ExtCore_SqlTable_FormatHeader sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_FormatHeader", 23); }
    public virtual void GetInstance_KB_Article(ExtCore_SqlTable_KB_Article sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_KB_Article", 25); }
    public virtual void GetInstance_KB_ArticleCategory(ExtCore_SqlTable_KB_ArticleCategory sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_KB_ArticleCategory", 27); }
    public virtual void GetInstance_KB_Category(ExtCore_SqlTable_KB_Category sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_KB_Category", 29); }
    public virtual void GetInstance_MetaTable(ExtCore_SqlTable_MetaTable sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetaTable", 31); }
    public virtual void GetInstance_MetricColumn(ExtCore_SqlTable_MetricColumn sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricColumn", 33); }
    public virtual void GetInstance_MetricDefault(ExtCore_SqlTable_MetricDefault sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricDefault", 35); }
    public virtual void GetInstance_MetricHeader(ExtCore_SqlTable_MetricHeader sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricHeader", 37); }
    public virtual void GetInstance_MetricInfo(ExtCore_SqlTable_MetricInfo sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricInfo", 39); }
    public virtual void GetInstance_MetricPeriod(ExtCore_SqlTable_MetricPeriod sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricPeriod", 41); }
    public virtual void GetInstance_MetricPeriodGroup(ExtCore_SqlTable_MetricPeriodGroup sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_MetricPeriodGroup", 43); }
    public virtual void GetInstance_PaymentType(ExtCore_SqlTable_PaymentType sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_PaymentType", 45); }
    public virtual void GetInstance_Pivot(ExtCore_SqlTable_Pivot sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Pivot", 47); }
    public virtual void GetInstance_Platform(ExtCore_SqlTable_Platform sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Platform", 49); }
    public virtual void GetInstance_Registry(ExtCore_SqlTable_Registry sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Registry", 51); }
    public virtual void GetInstance_ReportPreference(ExtCore_SqlTable_ReportPreference sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_ReportPreference", 53); }
    public virtual void GetInstance_Skel(ExtCore_SqlTable_Skel sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_Skel", 55); }
    public virtual void GetInstance_TimeZone(ExtCore_SqlTable_TimeZone sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TimeZone", 57); }
    public virtual void GetInstance_TreePreference(ExtCore_SqlTable_TreePreference sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TreePreference", 59); }
    public virtual void GetInstance_TreeState(ExtCore_SqlTable_TreeState sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_TreeState", 61); }
    public virtual void GetInstance_UpdateDetail(ExtCore_SqlTable_UpdateDetail sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UpdateDetail", 63); }
    public virtual void GetInstance_UpdateHeader(ExtCore_SqlTable_UpdateHeader sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UpdateHeader", 65); }
    public virtual void GetInstance_UpdateTransaction(ExtCore_SqlTable_UpdateTransaction sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UpdateTransaction", 67); }
    public virtual void GetInstance_User(ExtCore_SqlTable_User sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_User", 69); }
    public virtual void GetInstance_UserAttribute(ExtCore_SqlTable_UserAttribute sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UserAttribute", 71); }
    public virtual void GetInstance_UserAttributeAssignment(ExtCore_SqlTable_UserAttributeAssignment sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UserAttributeAssignment", 73); }
    public virtual void GetInstance_UserSession(ExtCore_SqlTable_UserSession sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UserSession", 75); }
    public virtual void GetInstance_UserSessionToken(ExtCore_SqlTable_UserSessionToken sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_UserSessionToken", 77); }
    public virtual void GetInstance_WindowPreference(ExtCore_SqlTable_WindowPreference sqltable) { throw new ExtCore_Exception_MissingOverride(null, "GetInstance_WindowPreference", 79); }
    public ExtCore_SqlTableExtensions(ExtCore_Context context) { this.context = context; }
  } // ExtCore_SqlTableExtensions
} // ExtCore
