using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using static TrlCore.TrlCore_Constants;
using ExtCore;

#pragma warning disable IDE1006

namespace TrlCore {

    /// <summary>
    /// <para>Sms Campaign Queue table</para>
    /// <para>FenmeDex TB050768</para>
    /// </summary>
    [SqlTable][AutoUpdate]
    public class TrlCore_SqlTable_SmsCampaignQueue : TrlCore_SqlTable
    {
        protected ExtCore.ExtCore_DescBool _TestRun;
        protected ExtCore.ExtCore_DescDateTime _DateQueued;
        protected ExtCore.ExtCore_DescDateTime _DateScheduled;
        protected ExtCore.ExtCore_DescDateTime _DateSubmissionCompleted;
        protected ExtCore.ExtCore_DescDateTime _DateSubmissionStarted;
        protected ExtCore.ExtCore_DescInteger _CampaignId;
        protected ExtCore.ExtCore_DescInteger _MessagesBounced;
        protected ExtCore.ExtCore_DescInteger _MessagesLeftToSend;
        protected ExtCore.ExtCore_DescInteger _MessagesPerHour;
        protected ExtCore.ExtCore_DescInteger _MessagesPerHourOriginal;
        protected ExtCore.ExtCore_DescInteger _MessagesSent;
        protected ExtCore.ExtCore_DescInteger _MetaDatabaseId;
        protected ExtCore.ExtCore_DescInteger _OrgId;
        protected ExtCore.ExtCore_DescInteger _Recipients;
        protected ExtCore.ExtCore_DescInteger _Request;
        protected ExtCore.ExtCore_DescInteger _SmsCampaignQueueId;
        protected ExtCore.ExtCore_DescInteger _Status;
        protected ExtCore.ExtCore_DescString _CampaignName;

        public TrlCore_Context context { get { return (TrlCore_Context)(base.context); } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

        [ColumnDescriptor] public ExtCore.ExtCore_DescBool TestRun
        {
            get
            {
                if (_TestRun == null)
                { _TestRun = CreateDescBool(_ID_TestRun, _CL_TestRun, nameof(TestRun), true); }
                return (ExtCore.ExtCore_DescBool)_TestRun;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescDateTime DateQueued
        {
            get
            {
                if (_DateQueued == null)
                {
                    _DateQueued = CreateDescDateTime(_ID_DateQueued, _CL_DateQueued, nameof(DateQueued));
                    _DateQueued.LargeDateTime = true;
                    _DateQueued.DefaultDisplayFormat = "g";
                }
                return (ExtCore.ExtCore_DescDateTime)_DateQueued;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescDateTime DateScheduled
        {
            get
            {
                if (_DateScheduled == null)
                {
                    _DateScheduled = CreateDescDateTime(_ID_DateScheduled, _CL_DateScheduled, nameof(DateScheduled));
                    _DateScheduled.LargeDateTime = true;
                    _DateScheduled.DefaultDisplayFormat = "g";
                }
                return (ExtCore.ExtCore_DescDateTime)_DateScheduled;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescDateTime DateSubmissionCompleted
        {
            get
            {
                if (_DateSubmissionCompleted == null)
                {
                    _DateSubmissionCompleted = CreateDescDateTime(_ID_DateSubmissionCompleted, _CL_DateSubmissionCompleted, nameof(DateSubmissionCompleted));
                    _DateSubmissionCompleted.LargeDateTime = true;
                    _DateSubmissionCompleted.DefaultDisplayFormat = "g";
                }
                return (ExtCore.ExtCore_DescDateTime)_DateSubmissionCompleted;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescDateTime DateSubmissionStarted
        {
            get
            {
                if (_DateSubmissionStarted == null)
                {
                    _DateSubmissionStarted = CreateDescDateTime(_ID_DateSubmissionStarted, _CL_DateSubmissionStarted, nameof(DateSubmissionStarted));
                    _DateSubmissionStarted.LargeDateTime = true;
                    _DateSubmissionStarted.DefaultDisplayFormat = "g";
                }
                return (ExtCore.ExtCore_DescDateTime)_DateSubmissionStarted;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger CampaignId
        {
            get
            {
                if (_CampaignId == null)
                { _CampaignId = CreateDescInteger(_ID_CampaignId, _CL_CampaignId, nameof(CampaignId)); }
                return (ExtCore.ExtCore_DescInteger)_CampaignId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger MessagesBounced
        {
            get
            {
                if (_MessagesBounced == null)
                { _MessagesBounced = CreateDescInteger(_ID_MessagesBounced, _CL_MessagesBounced, nameof(MessagesBounced)); }
                return (ExtCore.ExtCore_DescInteger)_MessagesBounced;
            }
        }
        [VirtualColumnDescriptor] public ExtCore.ExtCore_DescInteger MessagesLeftToSend
        {
            get
            {
                if (_MessagesLeftToSend == null)
                {
                    _MessagesLeftToSend = CreateDescInteger(_ID_MessagesLeftToSend, _CL_MessagesLeftToSend, nameof(MessagesLeftToSend));
                    _MessagesLeftToSend.Derivation = "(0)";
                }
                return (ExtCore.ExtCore_DescInteger)_MessagesLeftToSend;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger MessagesPerHour
        {
            get
            {
                if (_MessagesPerHour == null)
                { _MessagesPerHour = CreateDescInteger(_ID_MessagesPerHour, _CL_MessagesPerHour, nameof(MessagesPerHour)); }
                return (ExtCore.ExtCore_DescInteger)_MessagesPerHour;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger MessagesPerHourOriginal
        {
            get
            {
                if (_MessagesPerHourOriginal == null)
                { _MessagesPerHourOriginal = CreateDescInteger(_ID_MessagesPerHourOriginal, _CL_MessagesPerHourOriginal, nameof(MessagesPerHourOriginal)); }
                return (ExtCore.ExtCore_DescInteger)_MessagesPerHourOriginal;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger MessagesSent
        {
            get
            {
                if (_MessagesSent == null)
                { _MessagesSent = CreateDescInteger(_ID_MessagesSent, _CL_MessagesSent, nameof(MessagesSent)); }
                return (ExtCore.ExtCore_DescInteger)_MessagesSent;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger MetaDatabaseId
        {
            get
            {
                if (_MetaDatabaseId == null)
                { _MetaDatabaseId = CreateDescInteger(_ID_MetaDatabaseId, _CL_MetaDatabaseId, nameof(MetaDatabaseId)); }
                return (ExtCore.ExtCore_DescInteger)_MetaDatabaseId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger OrgId
        {
            get
            {
                if (_OrgId == null)
                { _OrgId = CreateDescInteger(_ID_OrgId, _CL_OrgId, nameof(OrgId)); }
                return (ExtCore.ExtCore_DescInteger)_OrgId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger Recipients
        {
            get
            {
                if (_Recipients == null)
                { _Recipients = CreateDescInteger(_ID_Recipients, _CL_Recipients, nameof(Recipients)); }
                return (ExtCore.ExtCore_DescInteger)_Recipients;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger Request
        {
            get
            {
                if (_Request == null)
                { _Request = CreateDescInteger(_ID_Request, _CL_Request, nameof(Request)); }
                return (ExtCore.ExtCore_DescInteger)_Request;
            }
        }
        [ColumnDescriptor][IdentityKey] public ExtCore.ExtCore_DescInteger SmsCampaignQueueId
        {
            get
            {
                if (_SmsCampaignQueueId == null)
                {
                    _SmsCampaignQueueId = CreateDescInteger_Identity(_ID_SmsCampaignQueueId, _CL_SmsCampaignQueueId, nameof(SmsCampaignQueueId));
                    _SmsCampaignQueueId.RegisterLink();
                }
                return (ExtCore.ExtCore_DescInteger)_SmsCampaignQueueId;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescInteger Status
        {
            get
            {
                if (_Status == null)
                { _Status = CreateDescInteger(_ID_Status, _CL_Status, nameof(Status)); }
                return (ExtCore.ExtCore_DescInteger)_Status;
            }
        }
        [ColumnDescriptor] public ExtCore.ExtCore_DescString CampaignName
        {
            get
            {
                if (_CampaignName == null)
                {
                    _CampaignName = CreateDescString(_ID_CampaignName, _CL_CampaignName, nameof(CampaignName), 255);
                    _CampaignName.RegisterLink();
                }
                return (ExtCore.ExtCore_DescString)_CampaignName;
            }
        }

        public const int _ID_CampaignId =                   50769;
        public const int _ID_CampaignName =                 50770;
        public const int _ID_DateQueued =                   50771;
        public const int _ID_DateScheduled =                50772;
        public const int _ID_DateSubmissionCompleted =      50773;
        public const int _ID_DateSubmissionStarted =        50774;
        public const int _ID_MessagesBounced =              50776;
        public const int _ID_MessagesLeftToSend =           50777;
        public const int _ID_MessagesPerHour =              50778;
        public const int _ID_MessagesPerHourOriginal =      50779;
        public const int _ID_MessagesSent =                 50780;
        public const int _ID_MetaDatabaseId =               50781;
        public const int _ID_OrgId =                        50782;
        public const int _ID_Recipients =                   50783;
        public const int _ID_Request =                      50784;
        public const int _ID_SmsCampaignQueueId =           50775;
        public const int _ID_Status =                       50785;
        public const int _ID_TestRun =                      50786;

        public const string _CL_CampaignId =                    "CL050769";
        public const string _CL_CampaignName =                  "CL050770";
        public const string _CL_DateQueued =                    "CL050771";
        public const string _CL_DateScheduled =                 "CL050772";
        public const string _CL_DateSubmissionCompleted =       "CL050773";
        public const string _CL_DateSubmissionStarted =         "CL050774";
        public const string _CL_MessagesBounced =               "CL050776";
        public const string _CL_MessagesLeftToSend =            "CL050777";
        public const string _CL_MessagesPerHour =               "CL050778";
        public const string _CL_MessagesPerHourOriginal =       "CL050779";
        public const string _CL_MessagesSent =                  "CL050780";
        public const string _CL_MetaDatabaseId =                "CL050781";
        public const string _CL_OrgId =                         "CL050782";
        public const string _CL_Recipients =                    "CL050783";
        public const string _CL_Request =                       "CL050784";
        public const string _CL_SmsCampaignQueueId =            "CL050775";
        public const string _CL_Status =                        "CL050785";
        public const string _CL_TestRun =                       "CL050786";

        public TrlCore_SqlTable_Organization sqlorg;


        public TrlCore_SqlTable_SmsCampaignQueue(TrlCore_Context context) : base(context) { }

        public TrlCore_SqlTable_SmsCampaignQueue(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_SmsCampaignQueue(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

        public TrlCore_SqlTable_SmsCampaignQueue(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        public void CalculateMessagesLeftToSend()
        {
            for (int intOffset = 0; (intOffset < dtable.Rows.Count); intOffset += 1)
            {
                if (GetData(intOffset) == 0)
                {
                    int intNewMessagesLeftToSend;
                    bool flgChanged = false;
                    if ((Status.Data == 48142) || (Status.Data == 48143))
                    { intNewMessagesLeftToSend = 0; } else { intNewMessagesLeftToSend = (Recipients.Data - MessagesSent.Data); }
                    MessagesLeftToSend.AssignIfDifferent(intNewMessagesLeftToSend, ref flgChanged);
                    if (flgChanged) { SetData(); }
                }
            }
        }

        public override void CreateDescriptors()
        {
        }

        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_SmsCampaignQueue(this);
            }
        }

        public override void DefineConstraints()
        {
            DefineConstraint_Unique(OrgId, CampaignId);
            DefineConstraint_Foreign(OrgId, "TB005181", "CL004940");
        }

        public override void DefineIndexes()
        {
            DefineIndex(OrgId, CampaignId);
            DefineIndex(DateQueued, SmsCampaignQueueId);
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        [AutoUpdate][JoinInner][JoinLinkage("OrgId", "OrgId")][JoinTableReference("sqlorg")]
        public TrlCore_SqlTable_Organization Join_Organization()
        {
            if (sqlorg != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlorg = new TrlCore_SqlTable_Organization(context); Join(sqlorg, OrgId, sqlorg.OrgId);
            return sqlorg;
        }

        public override void SetTableInfo()
        {
            TableName = "TB050768";
            TableId = 50768;
            ViewName = "viewSmsCampaignQueue";
            DisplayName = "SMS Campaign Queue";
            SymbolicName = "SMSCampaignQueue";
            CreateManually = true;
            TriggersSupplied = true;
            RegisteredDatabasesOnly = true;
            RegisterDatabase("License");
            SqlInitialize();
        }

        public string TranslateInteger_Request(int intRequest)
        {
            switch (intRequest)
            {
                case 0: { return "<none>"; }
                case 48137: { return "Pause"; }
                case 48138: { return "Resume"; }
                case 48139: { return "Cancel"; }
                default: { return "<unknown>"; }
            }
        }

        public string TranslateInteger_Status(int intStatus)
        {
            switch (intStatus)
            {
                case 0: { return ""; }
                case 48140: { return "Running"; }
                case 48141: { return "Paused"; }
                case 48143: { return "Cancelled"; }
                case 48142: { return "Completed"; }
                case 48147: { return "Scheduled"; }
                case 50838: { return "Sent"; }
                default : { return "<unknown>"; }
            }
        }

        public override void UpdateVirtualColumns()
        {
            if (Recipients.Selected && MessagesSent.Selected && MessagesLeftToSend.Selected && Status.Selected)
            { CalculateMessagesLeftToSend(); }
        }

    } // TrlCore_SqlTable_SmsCampaignQueue
    #pragma warning restore format

} // FenmeDex
