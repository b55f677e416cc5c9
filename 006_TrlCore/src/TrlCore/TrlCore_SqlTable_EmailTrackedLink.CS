using System;
using System.Reflection;
using System.Text.RegularExpressions;
using ExtCore;
using static ExtCore.ExtCore_Util;
namespace TrlCore
{
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_EmailTrackedLink : TrlCore_SqlTable
    {
        protected ExtCore_DescBool _AppendQueryString;
        protected ExtCore_DescDateTime _DateCreated;
        protected ExtCore_DescInteger _ClickCount, _LinkId, _UseCount;
        protected ExtCore_DescString _Description, _HostDomain, _RedirectURL;
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        public const int _ID_AppendQueryString = 48402;
        public const int _ID_ClickCount = 43825;
        public const int _ID_DateCreated = 51084;
        public const int _ID_Description = 43248;
        public const int _ID_HostDomain = 43249;
        public const int _ID_LinkId = 43247;
        public const int _ID_RedirectURL = 43246;
        public const int _ID_UseCount = 51082;
        public const string _CL_AppendQueryString = "CL048402";
        public const string _CL_ClickCount = "CL043825";
        public const string _CL_DateCreated = "CL051084";
        public const string _CL_Description = "CL043248";
        public const string _CL_HostDomain = "CL043249";
        public const string _CL_LinkId = "CL043247";
        public const string _CL_RedirectURL = "CL043246";
        public const string _CL_UseCount = "CL051082";

        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        [ColumnDescriptor]
        public ExtCore_DescBool AppendQueryString { get { if (_AppendQueryString == null) { _AppendQueryString = CreateDescBool(_ID_AppendQueryString, _CL_AppendQueryString, "AppendQueryString", true); } return _AppendQueryString; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated { get { if (_DateCreated == null) { _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated"); } return _DateCreated; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger ClickCount { get { if (_ClickCount == null) { _ClickCount = CreateDescInteger(_ID_ClickCount, _CL_ClickCount, "ClickCount"); _ClickCount.Derivation = "(SELECT COUNT (*) FROM TB043240 WHERE CL043243 = CL043243)"; } return _ClickCount; } }
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger LinkId { get { if (_LinkId == null) { _LinkId = CreateDescInteger_Identity(_ID_LinkId, _CL_LinkId, "LinkId"); } return _LinkId; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger UseCount { get { if (_UseCount == null) { _UseCount = CreateDescInteger(_ID_UseCount, _CL_UseCount, "UseCount", GetDerivation_UseCount); } return _UseCount; } }
        [ColumnDescriptor]
        public ExtCore_DescString Description { get { if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true, false); } return _Description; } }
        [ColumnDescriptor]
        public ExtCore_DescString HostDomain { get { if (_HostDomain == null) { _HostDomain = CreateDescString(_ID_HostDomain, _CL_HostDomain, "HostDomain", 255); } return _HostDomain; } }
        [ColumnDescriptor]
        public ExtCore_DescString RedirectURL { get { if (_RedirectURL == null) { _RedirectURL = CreateDescString(_ID_RedirectURL, _CL_RedirectURL, "RedirectURL", 2200); } return _RedirectURL; } }

        public TrlCore_SqlTable_EmailTrackedLink(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlCore_SqlTable_EmailTrackedLink(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_EmailTrackedLink(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_EmailTrackedLink(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect)
        {
        }

        public int AddIfNeeded(ExtCore_SqlConn sqlconn, string strDescription, string strUrl)
        {
            int retval;
            bool begin = false;
            TrlCore_SqlTable_EmailTrackedLink sqltable = new TrlCore_SqlTable_EmailTrackedLink(context);
            sqltable.SelectColumn(sqltable.LinkId);
            sqltable.Conditional = true;
            retval = sqltable.Read(sqlconn, strDescription, strUrl);
            sqltable.Conditional = false;
            if (retval == 0)
            {   // found so return existing id
                return sqltable.LinkId.Data;
            }
            if (sqlconn == null)
            {
                BeginAuditTran(ref sqlconn);
                begin = true;
            }
            sqltable.AltWhere(sqltable.Description, "=", strDescription);
            retval = sqltable.SqlReadConditional(sqlconn);
            if (retval == 0)
            {
                strDescription += (" [" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "]");
            }
            SqlInitialize();
            Description.Assign_Truncate(strDescription);
            RedirectURL.Text = strUrl;
            SqlInsert(sqlconn);
            CreateDataRow();
            if (begin)
            {
                CommitAuditTran(ref sqlconn, 43245, LinkId.Data, "Create tracked link");
            }
            return LinkId.Data;
        }

        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        public override void CreateDescriptors()
        {
            // Insert all code within ExtCore Insert Start and End markers
        }


        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_EmailTrackedLink(this);
            }
        }

        public override void DefineConstraints()
        {
            // Insert all code within ExtCore Insert Start and End markers
        }

        public override void DefineIndexes()
        {
            DefineIndex(Description);
            DefineIndex(RedirectURL, Description);
        }

        // Function returns the link id if the passed link id matches one, otherwise returns -1
        public int FindLink(int intId)
        {
            int intLoop;
            for (intLoop = 0; intLoop < dtable.Rows.Count; intLoop++)
            {
                GetData(intLoop);
                if (LinkId.Data == intId)
                {
                    return LinkId.Data;
                }
            }
            return -1;
        }

        public string GetDerivation_UseCount()
        {
            string strResult, strRelation;
            TrlCore_SqlTable_EmailCampaignLink sqltable = new TrlCore_SqlTable_EmailCampaignLink(context);
            sqltable.TableNameAs = "TB051083";
            strRelation = ExtCore_SqlTable.StringFromRelation(context, sqltable.TrackedLinkId, "=", LinkId.SqlColName, false);
            strResult = "(SELECT COUNT (*) " + sqltable.GetSql_FromClause() + " WHERE " + strRelation + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strResult, ExtCore_Debug.GetSourceLoc());
            return strResult;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (
                GetType().GetProperties(),
                GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
            );
        }

        // This function opens the redirect url in the browser
        public void OpenExisting_RedirectUrl(int intRow, int intId)
        {
            string originalUrl = null;
            if (RedirectURL.Text == "")
            {
                return;
            }
            try
            {
                originalUrl = RedirectURL.Text;
                System.Diagnostics.Process.Start("iexplore.exe", originalUrl);
            }
            catch (Exception)
            {
                if (context.global.PlatformType == ExtCore_PlatformType.Desktop)
                {
                    DisplayError(context, "Unable to access url \"" + originalUrl + "\"");
                }
            }
        }

        public int Read(ExtCore_SqlConn sqlconn, string strDescription, string strUrl)
        {
            AltWhere(Description, "=", strDescription);
            AltWhereAnd(RedirectURL, "=", strUrl);
            return SqlRead(sqlconn);
        }

        public int Read(ExtCore_SqlConn sqlconn, string strDescription)
        {
            AltWhere(Description, "=", strDescription);
            return SqlRead(sqlconn);
        }

        [AutoUpdate]
        public override void RegisterTableReferences()
        {
        }

        public override void SetDefaultOrder()
        {
            SetOrder(Description, LinkId);
        }

        public override void SetTableInfo()
        {
            TableName = "TB043245";
            TableId = 43245;
            ViewName = "viewEmailTrackedLink";
            DisplayName = "Email Tracked Link";
            SymbolicName = "EmailTrackedLink";
            TriggersSupplied = true;
            SqlInitialize();
        }

        public string TranslateLegacyUrl(string strUrl)
        {
            MatchCollection mc;
            int intIdCandidate = 0;
            bool blError;
            Regex ex = new Regex(@"(.*?)(\d+).(ýmsgidý).aspx", RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
            mc = ex.Matches(strUrl);            // (mc == null) is not possible
            if (mc.Count > 0)
            {
                Group g = mc[0].Groups[2];
                intIdCandidate = ExtCore_Int32.Parse(context, g.ToString(), out blError);
                if (blError || intIdCandidate == 0)
                {   // not parseable or defaulted to 0, return original and let caller check anyway
                    return strUrl;
                }
            }
            else
            {
                return strUrl;
            }
            for (int intTable = 0; intTable < dtable.Rows.Count; intTable++)
            {
                GetData(intTable);
                if (LinkId.Data == intIdCandidate)
                {
                    return RedirectURL.Text;
                }
            }
            return strUrl;
        }
    }
}
