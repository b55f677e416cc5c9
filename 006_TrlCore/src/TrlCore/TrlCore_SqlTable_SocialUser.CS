using System.Reflection;

using ExtCore;

namespace TrlCore
{
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_SocialUser : ExtCore_SqlTable
   {
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
      protected ExtCore_DescInteger _SocialSiteId;
      protected ExtCore_DescInteger _SocialUserId;
      protected ExtCore_DescString _SocialUserSiteId;
      public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      [ColumnDescriptor]
      public ExtCore_DescInteger SocialSiteId { get { return _SocialSiteId != null ? _SocialSiteId : _SocialSiteId = CreateDescInteger(_ID_SocialSiteId, _CL_SocialSiteId, "SocialSiteId"); } }
      [ColumnDescriptor, IdentityKey]
      public ExtCore_DescInteger SocialUserId { get { return _SocialUserId != null ? _SocialUserId : _SocialUserId = CreateDescInteger_Identity(_ID_SocialUserId, _CL_SocialUserId, "SocialUserId"); } }
      [ColumnDescriptor]
      public ExtCore_DescString SocialUserSiteId { get { return _SocialUserSiteId != null ? _SocialUserSiteId : _SocialUserSiteId = CreateDescString(_ID_SocialUserSiteId, _CL_SocialUserSiteId, "SocialUserSiteId", 255); } }
      public const int _ID_SocialSiteId = 48653;
      public const int _ID_SocialUserId = 48655;
      public const int _ID_SocialUserSiteId = 48654;
      public const string _CL_SocialSiteId = "CL048653";
      public const string _CL_SocialUserId = "CL048655";
      public const string _CL_SocialUserSiteId = "CL048654";
      public TrlCore_SqlTable_SocialUser(TrlCore_Context context) : base(context) { }
      public TrlCore_SqlTable_SocialUser(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
      public TrlCore_SqlTable_SocialUser(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
      public TrlCore_SqlTable_SocialUser(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
      public override void CreateDescriptors() { }
      public override void DefineConstraints() {
         DefineConstraint_Unique(SocialSiteId, SocialUserSiteId);
         DefineConstraint_Foreign(SocialSiteId, "TB048645", "CL048647");
      }
      public override void DefineIndexes() {
         DefineIndex(SocialSiteId, SocialUserSiteId);
      }

      [AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
         return
         (   GetType().GetProperties(),
             GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
         );
      }

      public TrlCore_SqlTable_SocialSite sqlsocialsite;

      [AutoUpdate]
      [JoinInner, JoinIdentity("SocialUser_SocialSite"), JoinTableReference("sqlsocialsite"), JoinLinkage("SocialSiteId", "SocialSiteId")]
      public TrlCore_SqlTable_SocialSite Join_SocialSite() {
         if (sqlsocialsite != null) { throw new ExtCore_Exception("redundant join request"); }
         sqlsocialsite = new TrlCore_SqlTable_SocialSite(context, sqldatabase);
         Join(48656, sqlsocialsite, SocialSiteId, sqlsocialsite.SocialSiteId);
         return sqlsocialsite;
      }
      public override void JoinSearchTables() {
         Join_SocialSite();
      }
      public override void SetDefaultOrder() {
         SetOrder(sqlsocialsite.Description, SocialUserSiteId, SocialUserId);
      }
      public override void SetTableInfo() {
         TableName = "TB048652";
         TableId = 48652;
         ViewName = "viewSocialUser";
         DisplayName = "Social User";
         SymbolicName = "SocialUser";
         TriggersSupplied = true;
         SqlInitialize();
         RegisteredDatabasesOnly = true;
         RegisterDatabase("License");
      }
   }
}
