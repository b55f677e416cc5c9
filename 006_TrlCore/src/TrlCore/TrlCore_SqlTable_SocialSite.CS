using System.Reflection;

using ExtCore;

namespace TrlCore
{
   [AutoUpdateAttribute]
   [SqlTableAttribute]
   public class TrlCore_SqlTable_SocialSite : ExtCore_SqlTable
   {
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
      protected ExtCore_DescInteger _SocialSiteId;
      protected ExtCore_DescString _Description;
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      [ColumnDescriptor, IdentityKey]
      public ExtCore_DescInteger SocialSiteId { get { return _SocialSiteId != null ? _SocialSiteId : _SocialSiteId = CreateDescInteger_Identity(_ID_SocialSiteId, _CL_SocialSiteId, "SocialSiteId"); } }
      [ColumnDescriptor]
      public ExtCore_DescString Description { get { return _Description != null ? _Description : _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); } }
      public const int _ID_Description = 48646;
      public const int _ID_SocialSiteId = 48647;
      public const string _CL_Description = "CL048646";
      public const string _CL_SocialSiteId = "CL048647";
      public TrlCore_SqlTable_SocialSite(TrlCore_Context context) : base(context) { }
      public TrlCore_SqlTable_SocialSite(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
      public TrlCore_SqlTable_SocialSite(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
      public TrlCore_SqlTable_SocialSite(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
      public override void CreateDescriptors() { }
      public override void DefineConstraints() {
         DefineConstraint_Unique(Description);
      }

      [AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
         return
         (   GetType().GetProperties(),
             GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
         );
      }
      public override void Load(ExtCore_SqlConn sqlconn) {
         SetIdentityInsert(sqlconn, true);
         try {
            Load_Detail(sqlconn, 48648, "Facebook");
            Load_Detail(sqlconn, 48649, "Google Plus");
            Load_Detail(sqlconn, 48650, "Linked In");
         } finally {
            SetIdentityInsert(sqlconn, false);
         }
      }
      public void Load_Detail(ExtCore_SqlConn sqlconn, int intId, string strDescription) {
         SqlInitialize();
         SocialSiteId.Data = intId;
         Description.Text = strDescription;
         SqlInsert(sqlconn);
      }
      [AutoUpdate]
      public override void RegisterTableReferences() {
      }
      public override void SetDefaultOrder() {
         SetOrder(Description, SocialSiteId);
      }
      public override void SetTableInfo() {
         TableName = "TB048645";
         TableId = 48645;
         ViewName = "viewSocialSite";
         DisplayName = "Social Site";
         SymbolicName = "SocialSite";
         TriggersSupplied = true;
         SqlInitialize();
         RegisteredDatabasesOnly = true;
         RegisterDatabase("License");
      }
   }
}
