using ExtCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security;


namespace TrlCore
   {
// ===========================================================================
   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_JobQueue : TrlCore_SqlTable
      {
      protected   ExtCore_DescBool        _PacingEnabled ;
      public      const int               _ID_PacingEnabled = 57481 ;
      public      const string            _CL_PacingEnabled = "CL057481" ;
      protected   ExtCore_DescDateTime    _TimeCheckpointed ;
      protected   ExtCore_DescDateTime    _TimeCompleted ;
      protected   ExtCore_DescDateTime    _TimePauseStarted ;
      protected   ExtCore_DescDateTime    _TimeQueued ;
      protected   ExtCore_DescDateTime    _TimeStage1Completed ;
      protected   ExtCore_DescDateTime    _TimeStarted ;

      public      const int               _ID_TimeCheckpointed = 56397 ;
      public      const int               _ID_TimeCompleted = 54241 ;
      public      const int               _ID_TimePauseStarted = 54268 ;
      public      const int               _ID_TimeQueued = 54239 ;
      public      const int               _ID_TimeStage1Completed = 56406 ;
      public      const int               _ID_TimeStarted = 54240 ;
      public      const string            _CL_TimeCheckpointed = "CL056397" ;
      public      const string            _CL_TimeCompleted = "CL054241" ;
      public      const string            _CL_TimePauseStarted = "CL054268" ;
      public      const string            _CL_TimeQueued = "CL054239" ;
      public      const string            _CL_TimeStage1Completed = "CL056406" ;
      public      const string            _CL_TimeStarted = "CL054240" ;
      protected   ExtCore_DescDecimal     _HoursToComplete ;
      protected   ExtCore_DescDecimal     _RecordsProcessedPerSecond ;
      protected   ExtCore_DescDecimal     _RecordsProcessedPerSecondSinceCheckpoint ;
      protected   ExtCore_DescDecimal     _ResourceUnitsConsumed ;
      protected   ExtCore_DescDecimal     _ResourceUnitsConsumedAtCheckpoint ;
      protected   ExtCore_DescDecimal     _ResourceUnitsConsumedPerSecond ;
      protected   ExtCore_DescDecimal     _ResourceUnitsConsumedSinceCheckpoint ;
      protected   ExtCore_DescDecimal     _ResourceUnitsConsumedSinceCheckpointPerSecond ;
      protected   ExtCore_DescDecimal     _ResourceUnitsPacing ;
      protected   ExtCore_DescDecimal     _TransactionsProcessedPerSecond ;
      protected   ExtCore_DescDecimal     _TransactionsProcessedPerSecondSinceCheckpoint ;

      public      const int               _ID_HoursToComplete = 54273 ;
      public      const int               _ID_ResourceUnitsConsumed = 56409 ;
      public      const int               _ID_ResourceUnitsConsumedAtCheckpoint = 56414 ;
      public      const int               _ID_ResourceUnitsConsumedPerSecond = 56411 ;
      public      const int               _ID_ResourceUnitsConsumedSinceCheckpoint = 56410 ;
      public      const int               _ID_ResourceUnitsConsumedSinceCheckpointPerSecond = 56412 ;
      public      const int               _ID_ResourceUnitsPacing = 56413 ;
      public      const int               _ID_RecordsProcessedPerSecond = 54271 ;
      public      const int               _ID_RecordsProcessedPerSecondSinceCheckpoint = 56395 ;
      public      const int               _ID_TransactionsProcessedPerSecond = 56401 ;
      public      const int               _ID_TransactionsProcessedPerSecondSinceCheckpoint = 56402 ;
      public      const string            _CL_HoursToComplete = "CL054273" ;
      public      const string            _CL_ResourceUnitsConsumed = "CL056409" ;
      public      const string            _CL_ResourceUnitsConsumedAtCheckpoint = "CL056414" ;
      public      const string            _CL_ResourceUnitsConsumedPerSecond = "CL056411" ;
      public      const string            _CL_ResourceUnitsConsumedSinceCheckpoint = "CL056410" ;
      public      const string            _CL_ResourceUnitsConsumedSinceCheckpointPerSecond = "CL056412" ;
      public      const string            _CL_ResourceUnitsPacing = "CL056413" ;
      public      const string            _CL_RecordsProcessedPerSecond = "CL054271" ;
      public      const string            _CL_RecordsProcessedPerSecondSinceCheckpoint = "CL056395" ;
      public      const string            _CL_TransactionsProcessedPerSecond = "CL056401" ;
      public      const string            _CL_TransactionsProcessedPerSecondSinceCheckpoint = "CL056402" ;
      protected   ExtCore_DescInteger     _ImportJobId ;
      protected   ExtCore_DescInteger     _ImportRunId ;
      protected   ExtCore_DescInteger     _ImportRunNumber ;
      protected   ExtCore_DescInteger     _ImportLines ;
      protected   ExtCore_DescInteger     _JobQueueId ;
      protected   ExtCore_DescInteger     _ErrorCount ;
      protected   ExtCore_DescInteger     _JobQueueRequestId ;
      protected   ExtCore_DescInteger     _JobQueueStatusId ;
      protected   ExtCore_DescInteger     _JobQueueTypeId ;
      protected   ExtCore_DescInteger     _LinesImported ;
      protected   ExtCore_DescInteger     _MetaDatabaseId ;
      protected   ExtCore_DescInteger     _OrgId ;
      protected   ExtCore_DescInteger     _Pacing ;
      protected   ExtCore_DescInteger     _RecordsDuplicateFound ;
      protected   ExtCore_DescInteger     _RecordsDuplicateNotFound ;
      protected   ExtCore_DescInteger     _RecordsMerged ;
      protected   ExtCore_DescInteger     _RecordsMissingData ;
      protected   ExtCore_DescInteger     _RecordsNotFound ;
      protected   ExtCore_DescInteger     _RecordsProcessed ;
      protected   ExtCore_DescInteger     _RestartReference ;
      protected   ExtCore_DescInteger     _SecondsTranspiredWhilePaused ;
      protected   ExtCore_DescInteger     _TransactionPacing ;
      protected   ExtCore_DescInteger     _TransactionsProcessed ;
      protected   ExtCore_DescInteger     _TransactionsProcessedAtCheckpoint ;
      protected   ExtCore_DescInteger     _DisclosureReportId ;
      public      const int               _ID_DisclosureReportId = 57754 ;
      public      const string            _CL_DisclosureReportId = "CL057754" ;
      protected   ExtCore_DescInteger     _RecordsProcessedAtCheckpoint ;

      public      const int               _ID_ImportJobId = 54242 ;
      public      const int               _ID_ImportRunId = 54272 ;
      public      const int               _ID_ImportRunNumber = 55301 ;
      public      const int               _ID_JobQueueId = 54243 ;
      public      const int               _ID_MetaDatabaseId = 54244 ;
      public      const int               _ID_OrgId = 54252 ;
      public      const int               _ID_ImportLines = 54248 ;
      public      const int               _ID_LinesImported = 54249 ;
      public      const int               _ID_ErrorCount = 54250 ;
      public      const int               _ID_JobQueueRequestId = 54247 ;
      public      const int               _ID_JobQueueStatusId = 54251 ;
      public      const int               _ID_JobQueueTypeId = 54259 ;
      public      const int               _ID_Pacing = 54270 ;
      public      const int               _ID_RecordsDuplicateFound = 56405 ;
      public      const int               _ID_RecordsDuplicateNotFound = 56391 ;
      public      const int               _ID_RecordsMerged = 56393 ;
      public      const int               _ID_RecordsMissingData = 56392 ;
      public      const int               _ID_RecordsNotFound = 56390 ;
      public      const int               _ID_RecordsProcessed = 56394 ;
      public      const int               _ID_RecordsProcessedAtCheckpoint = 56396 ;
      public      const int               _ID_RestartReference = 56398 ;
      public      const int               _ID_SecondsTranspiredWhilePaused = 54269 ;
      public      const int               _ID_TransactionPacing = 56399 ;
      public      const int               _ID_TransactionsProcessed = 56400 ;
      public      const int               _ID_TransactionsProcessedAtCheckpoint = 56403 ;
      public      const string            _CL_ImportJobId = "CL054242" ;
      public      const string            _CL_ImportRunId = "CL054272" ;
      public      const string            _CL_ImportRunNumber = "CL055301" ;
      public      const string            _CL_JobQueueId = "CL054243" ;
      public      const string            _CL_OrgId = "CL054252" ;
      public      const string            _CL_MetaDatabaseId = "CL054244" ;
      public      const string            _CL_ImportLines = "CL054248" ;
      public      const string            _CL_LinesImported = "CL054249" ;
      public      const string            _CL_ErrorCount = "CL054250" ;
      public      const string            _CL_JobQueueRequestId = "CL054247" ;
      public      const string            _CL_JobQueueStatusId = "CL054251" ;
      public      const string            _CL_JobQueueTypeId = "CL054259" ;
      public      const string            _CL_Pacing = "CL054270" ;
      public      const string            _CL_RecordsDuplicateFound = "CL056405" ;
      public      const string            _CL_RecordsDuplicateNotFound = "CL056391" ;
      public      const string            _CL_RecordsMerged = "CL056393" ;
      public      const string            _CL_RecordsMissingData = "CL056392" ;
      public      const string            _CL_RecordsNotFound = "CL056390" ;
      public      const string            _CL_RecordsProcessed = "CL056394" ;
      public      const string            _CL_RecordsProcessedAtCheckpoint = "CL056396" ;
      public      const string            _CL_RestartReference = "CL056398" ;
      public      const string            _CL_SecondsTranspiredWhilePaused = "CL054269" ;
      public      const string            _CL_TransactionPacing = "CL056399" ;
      public      const string            _CL_TransactionsProcessed = "CL056400" ;
      public      const string            _CL_TransactionsProcessedAtCheckpoint = "CL056403" ;
      protected   ExtCore_DescString      _JobName ;
      protected   ExtCore_DescString      _JobOptions ;
      protected   ExtCore_DescString      _Server ;

      public      const int               _ID_JobName = 54278 ;
      public      const int               _ID_JobOptions = 56415 ;
      public      const int               _ID_Server = 57480 ;
      public      const string            _CL_JobName = "CL054278" ;
      public      const string            _CL_JobOptions = "CL056415" ;
      public      const string            _CL_Server = "CL057480" ;

      public      new       TrlCore_Context context
         {
         get
         {
         return base.context as TrlCore_Context ;
         }
         }



      static ExtCore_SqlTableStaticData   _StaticData = new ExtCore_SqlTableStaticData () ;

      public override ExtCore_SqlTableStaticData   StaticData
         {
         get
            {
            return _StaticData ;
            }
         }

      [ColumnDescriptor]
      public   ExtCore_DescBool  PacingEnabled
         {
         get
            {
            if  ( _PacingEnabled == null )
               {
               _PacingEnabled = CreateDescBool ( _ID_PacingEnabled , _CL_PacingEnabled , "PacingEnabled" ) ;
               }
               return (_PacingEnabled) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimeCheckpointed
         {
         get
            {
            if  ( _TimeCheckpointed == null )
               {
               _TimeCheckpointed = CreateDescDateTime ( _ID_TimeCheckpointed , _CL_TimeCheckpointed , "TimeCheckpointed" ) ;
               _TimeCheckpointed.LargeDateTime = true ;
               _TimeCheckpointed.DefaultDisplayFormat = "g" ;
               }
               return (_TimeCheckpointed) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimeCompleted
         {
         get
            {
            if  ( _TimeCompleted == null )
               {
               _TimeCompleted = CreateDescDateTime ( _ID_TimeCompleted , _CL_TimeCompleted , "TimeCompleted" ) ;
               _TimeCompleted.LargeDateTime = true ;
               _TimeCompleted.DefaultDisplayFormat = "g" ;
               }
               return (_TimeCompleted) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimePauseStarted
         {
         get
            {
            if  ( _TimePauseStarted == null )
               {
               _TimePauseStarted = CreateDescDateTime ( _ID_TimePauseStarted , _CL_TimePauseStarted , "TimePauseStarted" ) ;
               _TimePauseStarted.LargeDateTime = true ;
               _TimePauseStarted.DefaultDisplayFormat = "g" ;
               }
               return (_TimePauseStarted) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimeQueued
         {
         get
            {
            if  ( _TimeQueued == null )
               {
               _TimeQueued = CreateDescDateTime ( _ID_TimeQueued , _CL_TimeQueued , "TimeQueued" ) ;
               _TimeQueued.LargeDateTime = true ;
               _TimeQueued.DefaultDisplayFormat = "g" ;
               }
               return (_TimeQueued) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimeStage1Completed
         {
         get
            {
            if  ( _TimeStage1Completed == null )
               {
               _TimeStage1Completed = CreateDescDateTime ( _ID_TimeStage1Completed , _CL_TimeStage1Completed , "TimeStage1Completed" ) ;
               _TimeStage1Completed.LargeDateTime = true ;
               _TimeStage1Completed.DefaultDisplayFormat = "g" ;
               }
               return (_TimeStage1Completed) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDateTime  TimeStarted
         {
         get
            {
            if  ( _TimeStarted == null )
               {
               _TimeStarted = CreateDescDateTime ( _ID_TimeStarted , _CL_TimeStarted , "TimeStarted" ) ;
               _TimeStarted.LargeDateTime = true ;
               _TimeStarted.DefaultDisplayFormat = "g" ;
               }
               return (_TimeStarted) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  HoursToComplete
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _HoursToComplete == null )
               {
               _HoursToComplete = CreateDescDecimal ( _ID_HoursToComplete , _CL_HoursToComplete ,
                              "HoursToComplete" , 2, GetDerivation ) ;
               }
               return (_HoursToComplete) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  RecordsProcessedPerSecond
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.0)" ;
               }
            if  ( _RecordsProcessedPerSecond == null )
               {
               _RecordsProcessedPerSecond = CreateDescDecimal ( _ID_RecordsProcessedPerSecond , _CL_RecordsProcessedPerSecond ,
                              "RecordsProcessedPerSecond" , 2, GetDerivation ) ;
               }
               return (_RecordsProcessedPerSecond) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  RecordsProcessedPerSecondSinceCheckpoint
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _RecordsProcessedPerSecondSinceCheckpoint == null )
               {
               _RecordsProcessedPerSecondSinceCheckpoint = CreateDescDecimal ( _ID_RecordsProcessedPerSecondSinceCheckpoint , _CL_RecordsProcessedPerSecondSinceCheckpoint ,
                              "RecordsProcessedPerSecondSinceCheckpoint" , 2, GetDerivation ) ;
               }
               return (_RecordsProcessedPerSecondSinceCheckpoint) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsConsumed
         {
         get
            {
            if  ( _ResourceUnitsConsumed == null )
               {
               _ResourceUnitsConsumed = CreateDescDecimal ( _ID_ResourceUnitsConsumed , _CL_ResourceUnitsConsumed ,
                              "ResourceUnitsConsumed" , 2 ) ;
               }
               return (_ResourceUnitsConsumed) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsConsumedAtCheckpoint
         {
         get
            {
            if  ( _ResourceUnitsConsumedAtCheckpoint == null )
               {
               _ResourceUnitsConsumedAtCheckpoint = CreateDescDecimal ( _ID_ResourceUnitsConsumedAtCheckpoint , _CL_ResourceUnitsConsumedAtCheckpoint ,
                              "ResourceUnitsConsumedAtCheckpoint" , 2 ) ;
               }
               return (_ResourceUnitsConsumedAtCheckpoint) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsConsumedPerSecond
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _ResourceUnitsConsumedPerSecond == null )
               {
               _ResourceUnitsConsumedPerSecond = CreateDescDecimal ( _ID_ResourceUnitsConsumedPerSecond , _CL_ResourceUnitsConsumedPerSecond ,
                              "ResourceUnitsConsumedPerSecond" , 2, GetDerivation ) ;
               }
               return (_ResourceUnitsConsumedPerSecond) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsConsumedSinceCheckpoint
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _ResourceUnitsConsumedSinceCheckpoint == null )
               {
               _ResourceUnitsConsumedSinceCheckpoint = CreateDescDecimal ( _ID_ResourceUnitsConsumedSinceCheckpoint , _CL_ResourceUnitsConsumedSinceCheckpoint ,
                              "ResourceUnitsConsumedSinceCheckpoint" , 2, GetDerivation ) ;
               }
               return (_ResourceUnitsConsumedSinceCheckpoint) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsConsumedSinceCheckpointPerSecond
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _ResourceUnitsConsumedSinceCheckpointPerSecond == null )
               {
               _ResourceUnitsConsumedSinceCheckpointPerSecond = CreateDescDecimal ( _ID_ResourceUnitsConsumedSinceCheckpointPerSecond , _CL_ResourceUnitsConsumedSinceCheckpointPerSecond ,
                              "ResourceUnitsConsumedSinceCheckpointPerSecond" , 2, GetDerivation ) ;
               }
               return (_ResourceUnitsConsumedSinceCheckpointPerSecond) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescDecimal  ResourceUnitsPacing
         {
         get
            {
            if  ( _ResourceUnitsPacing == null )
               {
               _ResourceUnitsPacing = CreateDescDecimal ( _ID_ResourceUnitsPacing , _CL_ResourceUnitsPacing ,
                              "ResourceUnitsPacing" , 2 ) ;
               }
               return (_ResourceUnitsPacing) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  TransactionsProcessedPerSecond
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _TransactionsProcessedPerSecond == null )
               {
               _TransactionsProcessedPerSecond = CreateDescDecimal ( _ID_TransactionsProcessedPerSecond , _CL_TransactionsProcessedPerSecond ,
                              "TransactionsProcessedPerSecond" , 2, GetDerivation ) ;
               }
               return (_TransactionsProcessedPerSecond) ;
            }
         }
      [VirtualColumnDescriptor]
      public   ExtCore_DescDecimal  TransactionsProcessedPerSecondSinceCheckpoint
         {
         get
            {
            string   GetDerivation ()
               {
               return   "(0.00)" ;
               }
            if  ( _TransactionsProcessedPerSecondSinceCheckpoint == null )
               {
               _TransactionsProcessedPerSecondSinceCheckpoint = CreateDescDecimal ( _ID_TransactionsProcessedPerSecondSinceCheckpoint , _CL_TransactionsProcessedPerSecondSinceCheckpoint ,
                              "TransactionsProcessedPerSecondSinceCheckpoint" , 2, GetDerivation ) ;
               }
               return (_TransactionsProcessedPerSecondSinceCheckpoint) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  DisclosureReportId
         {
         get
            {
            if  ( _DisclosureReportId == null )
               {
               _DisclosureReportId = CreateDescInteger ( _ID_DisclosureReportId , _CL_DisclosureReportId , "DisclosureReportId" ) ;
               }
               return (_DisclosureReportId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  ImportJobId
         {
         get
            {
            if  ( _ImportJobId == null )
               {
               _ImportJobId = CreateDescInteger ( _ID_ImportJobId , _CL_ImportJobId , "ImportJobId" ) ;
               }
               return (_ImportJobId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  ImportRunId
         {
         get
            {
            if  ( _ImportRunId == null )
               {
               _ImportRunId = CreateDescInteger ( _ID_ImportRunId , _CL_ImportRunId , "ImportRunId" ) ;
               _ImportRunId.NullAllowed = true ;
               }
               return (_ImportRunId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  ImportRunNumber
         {
         get
            {
            if  ( _ImportRunNumber == null )
               {
               _ImportRunNumber = CreateDescInteger ( _ID_ImportRunNumber , _CL_ImportRunNumber , "ImportRunNumber" ) ;
               }
               return (_ImportRunNumber) ;
            }
         }
      [IdentityKey]
      [ColumnDescriptor]
      public   ExtCore_DescInteger  JobQueueId
         {
         get
            {
            if  ( _JobQueueId == null )
               {
               _JobQueueId = CreateDescInteger_Identity ( _ID_JobQueueId , _CL_JobQueueId , "JobQueueId" ) ;
               }
               return (_JobQueueId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  MetaDatabaseId
         {
         get
            {
            if  ( _MetaDatabaseId == null )
               {
               _MetaDatabaseId = CreateDescInteger ( _ID_MetaDatabaseId , _CL_MetaDatabaseId , "MetaDatabaseId" ) ;
               }
               return (_MetaDatabaseId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  OrgId
         {
         get
            {
            if  ( _OrgId == null )
               {
               _OrgId = CreateDescInteger ( _ID_OrgId , _CL_OrgId , "OrgId" ) ;
               _OrgId.NullAllowed = true ;
               }
               return (_OrgId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  ImportLines
         {
         get
            {
            if  ( _ImportLines == null )
               {
               _ImportLines = CreateDescInteger ( _ID_ImportLines , _CL_ImportLines , "ImportLines" ) ;
               }
               return (_ImportLines) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  LinesImported
         {
         get
            {
            if  ( _LinesImported == null )
               {
               _LinesImported = CreateDescInteger ( _ID_LinesImported , _CL_LinesImported , "LinesImported" ) ;
               }
               return (_LinesImported) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  ErrorCount
         {
         get
            {
            if  ( _ErrorCount == null )
               {
               _ErrorCount = CreateDescInteger ( _ID_ErrorCount , _CL_ErrorCount , "ErrorCount" ) ;
               }
               return (_ErrorCount) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  JobQueueRequestId
         {
         get
            {
            if  ( _JobQueueRequestId == null )
               {
               _JobQueueRequestId = CreateDescInteger ( _ID_JobQueueRequestId , _CL_JobQueueRequestId , "JobQueueRequestId" ) ;
               _JobQueueRequestId.NullAllowed = true ;
               }
               return (_JobQueueRequestId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  JobQueueStatusId
         {
         get
            {
            if  ( _JobQueueStatusId == null )
               {
               _JobQueueStatusId = CreateDescInteger ( _ID_JobQueueStatusId , _CL_JobQueueStatusId , "JobQueueStatusId" ) ;
               }
               return (_JobQueueStatusId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  JobQueueTypeId
         {
         get
            {
            if  ( _JobQueueTypeId == null )
               {
               _JobQueueTypeId = CreateDescInteger ( _ID_JobQueueTypeId , _CL_JobQueueTypeId , "JobQueueTypeId" ) ;
               }
               return (_JobQueueTypeId) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  Pacing
         {
         get
            {
            if  ( _Pacing == null )
               {
               _Pacing = CreateDescInteger ( _ID_Pacing , _CL_Pacing , "Pacing" ) ;
               }
               return (_Pacing) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsDuplicateFound
         {
         get
            {
            if  ( _RecordsDuplicateFound == null )
               {
               _RecordsDuplicateFound = CreateDescInteger ( _ID_RecordsDuplicateFound , _CL_RecordsDuplicateFound , "RecordsDuplicateFound" ) ;
               }
               return (_RecordsDuplicateFound) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsDuplicateNotFound
         {
         get
            {
            if  ( _RecordsDuplicateNotFound == null )
               {
               _RecordsDuplicateNotFound = CreateDescInteger ( _ID_RecordsDuplicateNotFound , _CL_RecordsDuplicateNotFound , "RecordsDuplicateNotFound" ) ;
               }
               return (_RecordsDuplicateNotFound) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsMerged
         {
         get
            {
            if  ( _RecordsMerged == null )
               {
               _RecordsMerged = CreateDescInteger ( _ID_RecordsMerged , _CL_RecordsMerged , "RecordsMerged" ) ;
               }
               return (_RecordsMerged) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsMissingData
         {
         get
            {
            if  ( _RecordsMissingData == null )
               {
               _RecordsMissingData = CreateDescInteger ( _ID_RecordsMissingData , _CL_RecordsMissingData , "RecordsMissingData" ) ;
               }
               return (_RecordsMissingData) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsNotFound
         {
         get
            {
            if  ( _RecordsNotFound == null )
               {
               _RecordsNotFound = CreateDescInteger ( _ID_RecordsNotFound , _CL_RecordsNotFound , "RecordsNotFound" ) ;
               }
               return (_RecordsNotFound) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsProcessed
         {
         get
            {
            if  ( _RecordsProcessed == null )
               {
               _RecordsProcessed = CreateDescInteger ( _ID_RecordsProcessed , _CL_RecordsProcessed , "RecordsProcessed" ) ;
               }
               return (_RecordsProcessed) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RecordsProcessedAtCheckpoint
         {
         get
            {
            if  ( _RecordsProcessedAtCheckpoint == null )
               {
               _RecordsProcessedAtCheckpoint = CreateDescInteger ( _ID_RecordsProcessedAtCheckpoint , _CL_RecordsProcessedAtCheckpoint , "RecordsProcessedAtCheckpoint" ) ;
               }
               return (_RecordsProcessedAtCheckpoint) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  RestartReference
         {
         get
            {
            if  ( _RestartReference == null )
               {
               _RestartReference = CreateDescInteger ( _ID_RestartReference , _CL_RestartReference , "RestartReference" ) ;
               }
               return (_RestartReference) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  SecondsTranspiredWhilePaused
         {
         get
            {
            if  ( _SecondsTranspiredWhilePaused == null )
               {
               _SecondsTranspiredWhilePaused = CreateDescInteger ( _ID_SecondsTranspiredWhilePaused , _CL_SecondsTranspiredWhilePaused , "SecondsTranspiredWhilePaused" ) ;
               }
               return (_SecondsTranspiredWhilePaused) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  TransactionPacing
         {
         get
            {
            if  ( _TransactionPacing == null )
               {
               _TransactionPacing = CreateDescInteger ( _ID_TransactionPacing , _CL_TransactionPacing , "TransactionPacing" ) ;
               }
               return (_TransactionPacing) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  TransactionsProcessed
         {
         get
            {
            if  ( _TransactionsProcessed == null )
               {
               _TransactionsProcessed = CreateDescInteger ( _ID_TransactionsProcessed , _CL_TransactionsProcessed , "TransactionsProcessed" ) ;
               }
               return (_TransactionsProcessed) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescInteger  TransactionsProcessedAtCheckpoint
         {
         get
            {
            if  ( _TransactionsProcessedAtCheckpoint == null )
               {
               _TransactionsProcessedAtCheckpoint = CreateDescInteger ( _ID_TransactionsProcessedAtCheckpoint , _CL_TransactionsProcessedAtCheckpoint , "TransactionsProcessedAtCheckpoint" ) ;
               }
               return (_TransactionsProcessedAtCheckpoint) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescString  JobName
         {
         get
            {
            if  ( _JobName == null )
               {
               _JobName = CreateDescString ( _ID_JobName , _CL_JobName , "JobName" , 255 ) ;
               }
               return (_JobName) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescString  JobOptions
         {
         get
            {
            if  ( _JobOptions == null )
               {
               _JobOptions = CreateDescString ( _ID_JobOptions , _CL_JobOptions , "JobOptions" , 64000 ) ;
               }
               return (_JobOptions) ;
            }
         }
      [ColumnDescriptor]
      public   ExtCore_DescString  Server
         {
         get
            {
            if  ( _Server == null )
               {
               _Server = CreateDescString ( _ID_Server , _CL_Server , "Server" , 255 ) ;
               }
               return (_Server) ;
            }
         }
      public   TrlCore_SqlTable_JobQueueRequest   sqljobqueuerequest { get ; set ; }

      public   TrlCore_SqlTable_JobQueueStatus   sqljobqueuestatus { get ; set ; }

      public   TrlCore_SqlTable_JobQueueType   sqljobqueuetype { get ; set ; }

      public   TrlCore_SqlTable_MetaDatabase   sqlmetadatabase { get ; set ; }

      public   TrlCore_SqlTable_Organization   sqlorg { get ; set ; }

      public   string   strRefPacingEnabled = "BackgroundServicesUpdate" ;

      public   string   strRefEnableServer = "BackgroundServicesUpdate" ;

      public   TrlCore_SqlTable_JobQueue ( TrlCore_Context context ) : base ( context )
         {
         }

      public   TrlCore_SqlTable_JobQueue ( TrlCore_Context context , bool flgSelect ) : base ( context , flgSelect )
         {
         }

      public   TrlCore_SqlTable_JobQueue ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase ) : base ( context , sqldatabase )
         {
         }

      public   TrlCore_SqlTable_JobQueue ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase , bool flgSelect ) : base
                  ( context , sqldatabase , flgSelect )
         {
         }

      public   override void   Correct ( ExtCore_SqlConn sqlconn )
         {
         }

      public   override void   CreateTableExtension ()
         {
         if  ( _TableExtension == null )
            {
            context.global.TableExtensions.GetInstance_JobQueue ( this ) ;
            }
         }

      public   override void   DefineConstraints ()
         {
         DefineConstraint_Foreign    ( JobQueueRequestId , "TB054260" , "CL054261" ) ;
         DefineConstraint_Foreign    ( JobQueueStatusId , "TB054253" , "CL054254" ) ;
         DefineConstraint_Foreign    ( JobQueueTypeId , "TB054256" , "CL054257" ) ;
         DefineConstraint_Foreign    ( MetaDatabaseId , ExtCore_TableNames.MetaDatabase , "CL008432" ) ;
         DefineConstraint_Foreign    ( OrgId , "TB005181" , "CL004940" ) ;
         }

      public   override void   DefineIndexes ()
         {
         DefineIndex    ( OrgId , ImportJobId ) ;
         DefineIndex    ( TimeQueued , JobQueueId ) ;
         }

      public   int   GetStagesRequired ()
         {
         JobQueueType      jobqueuetype = ( JobQueueType ) JobQueueTypeId.Data ;

         switch   ( jobqueuetype )
            {
            case     JobQueueType.Merge_Address:
               return      2 ;
            default:
               return      1 ;
            }
         }
      [AutoUpdate]
      protected   override(PropertyInfo [] , FieldInfo []) GetReflectionInfo ()
         {
         return    ( GetType().GetProperties() , GetType().GetFields 
                   ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) ) ;
         }
      [AutoUpdate]
      [JoinOuter]
      [JoinLinkage ("JobQueueRequestId" , "JobQueueRequestId")]
      [JoinTableReference ("sqljobqueuerequest")]
      public   TrlCore_SqlTable_JobQueueRequest Join_JobQueueRequest ()
         {
         if  ( sqljobqueuerequest != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqljobqueuerequest = new TrlCore_SqlTable_JobQueueRequest ( context ) ;
         JoinOuter ( sqljobqueuerequest , JobQueueRequestId , sqljobqueuerequest.JobQueueRequestId ) ;
         return   sqljobqueuerequest ;
         }
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("JobQueueStatusId" , "JobQueueStatusId")]
      [JoinTableReference ("sqljobqueuestatus")]
      public   TrlCore_SqlTable_JobQueueStatus Join_JobQueueStatus ()
         {
         if  ( sqljobqueuestatus != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqljobqueuestatus = new TrlCore_SqlTable_JobQueueStatus ( context ) ;
         Join ( sqljobqueuestatus , JobQueueStatusId , sqljobqueuestatus.JobQueueStatusId ) ;
         return   sqljobqueuestatus ;
         }
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("JobQueueTypeId" , "JobQueueTypeId")]
      [JoinTableReference ("sqljobqueuetype")]
      public   TrlCore_SqlTable_JobQueueType Join_JobQueueType ()
         {
         if  ( sqljobqueuetype != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqljobqueuetype = new TrlCore_SqlTable_JobQueueType ( context ) ;
         Join ( sqljobqueuetype , JobQueueTypeId , sqljobqueuetype.JobQueueTypeId ) ;
         return   sqljobqueuetype ;
         }
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("MetaDatabaseId" , "DatabaseId")]
      [JoinTableReference ("sqlmetadatabase")]
      public   TrlCore_SqlTable_MetaDatabase Join_MetaDatabase ()
         {
         if  ( sqlmetadatabase != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase ( context ) ;
         Join ( sqlmetadatabase , MetaDatabaseId , sqlmetadatabase.DatabaseId ) ;
         return   sqlmetadatabase ;
         }
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage ("OrgId" , "OrgId")]
      [JoinTableReference ("sqlorg")]
      public   TrlCore_SqlTable_Organization Join_Organization ()
         {
         if  ( sqlorg != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqlorg = new TrlCore_SqlTable_Organization ( context ) ;
         Join ( sqlorg , OrgId , sqlorg.OrgId ) ;
         return   sqlorg ;
         }
      [AutoUpdate]
      [JoinOuter]
      [JoinLinkage ("OrgId" , "OrgId")]
      [JoinTableReference ("sqlorg")]
      public   TrlCore_SqlTable_Organization JoinOuter_Organization ()
         {
         if  ( sqlorg != null )
            {
            throw   new ExtCore_Exception ( "redundant join request" ) ;
            }
         sqlorg = new TrlCore_SqlTable_Organization ( context ) ;
         JoinOuter ( sqlorg , OrgId , sqlorg.OrgId ) ;
         return   sqlorg ;
         }
      [AutoUpdate]
      public   override void   RegisterTableReferences ()
         {
         }

      public   override void   SetTableInfo ()
         {
         TableName = "TB054238" ;
         TableId = 54238 ;
         ViewName = "viewJobQueue" ;
         DisplayName = "Job Queue" ;
         SymbolicName = "JobQueue" ;
         CreateManually = true ;
         TriggersSupplied = false ;
         RegisteredDatabasesOnly = true ;
         RegisterDatabase ( "License" ) ;
         SqlInitialize () ;
         }

      public   string   TranslateInteger_Request ( int intRequest )
         {
         switch   ( intRequest )
            {
            case     0:
               return      "<none>" ;
            case     48137:
               return      "Pause" ;
            case     48138:
               return      "Resume" ;
            case     48139:
               return      "Cancel" ;
            default:
               return      "<unknown>" ;
            }
         }

      public   override void   UpdateVirtualColumns ()
         {
         DataRow     drowRemember ;

         drowRemember = drow ;
         try
            {
            for   ( int intRow = 0 ; intRow < dtable.Rows.Count ; intRow++ )
               {
               if   ( GetData ( intRow ) == (int)SqlResult.OK && UpdateVirtualColumnsForRow ()
                           )
                  {
                  SetData () ;
                  }
               }
            }
         finally
            {
            GetData ( drowRemember ) ;
            }
         }

      public   bool   UpdateVirtualColumnsForRow ()
         {
         JobQueueStatus   jobqueuestatus ;
         decimal          decSeconds ;
         decimal          decSecondsFromCheckpoint ;

         jobqueuestatus = ( JobQueueStatus ) JobQueueStatusId.Data ;
         switch   ( jobqueuestatus )
            {
            case     JobQueueStatus.Cancelled:
            case     JobQueueStatus.Completed:
               if   ( TimeCompleted.NullValue || TimeStarted.NullValue )
                  {
                  return   false ;
                  }
               decSeconds = ( decimal ) ( TimeCompleted.Data - TimeStarted.Data ).TotalSeconds
                  - SecondsTranspiredWhilePaused.Data ;
               decSecondsFromCheckpoint = ( decimal ) ( TimeCompleted.Data - TimeCheckpointed.Data
                  ).TotalSeconds ;
               break ;
            case     JobQueueStatus.Running:
               if   ( TimeStarted.NullValue )
                  {
                  return   false ;
                  }
               decSeconds = ( decimal ) ( DateTime.Now - TimeStarted.Data ).TotalSeconds - SecondsTranspiredWhilePaused.Data 
                           ;
               decSecondsFromCheckpoint = ( decimal ) ( DateTime.Now - TimeCheckpointed.Data ).TotalSeconds 
                           ;
               break ;
            case     JobQueueStatus.Paused:
               if   ( TimePauseStarted.NullValue || TimeStarted.NullValue )
                  {
                  return   false ;
                  }
               decSeconds = ( decimal ) ( TimePauseStarted.Data - TimeStarted.Data ).TotalSeconds
                  - SecondsTranspiredWhilePaused.Data ;
               decSecondsFromCheckpoint = ( decimal ) ( TimePauseStarted.Data - TimeCheckpointed
                  .Data ).TotalSeconds ;
               break ;
            default:
               return   false ;
            }
         if   ( decSeconds == 0 )
            {
            RecordsProcessedPerSecond.Data = 0 ;
            }
         else
            {
            RecordsProcessedPerSecond.Data = ( decimal ) RecordsProcessed.Data / decSeconds ;
            }
         if   ( decSecondsFromCheckpoint == 0 )
            {
            RecordsProcessedPerSecondSinceCheckpoint.Data = 0 ;
            }
         else
            {
            RecordsProcessedPerSecondSinceCheckpoint.Data = ( decimal ) ( RecordsProcessed.Data
               - RecordsProcessedAtCheckpoint.Data ) / decSecondsFromCheckpoint ;
            }
         if   ( RecordsProcessedPerSecondSinceCheckpoint.Data == 0 )
            {
            HoursToComplete.Data = 0 ;
            }
         else
            {
            HoursToComplete.Data = decimal.Round ( ( decimal ) ( ImportLines.Data - RecordsProcessed
               .Data ) / RecordsProcessedPerSecondSinceCheckpoint.Data / 3600 , 2 ) ;
            }
         if   ( decSeconds == 0 )
            {
            TransactionsProcessedPerSecond.Data = 0 ;
            }
         else
            {
            TransactionsProcessedPerSecond.Data = ( decimal ) TransactionsProcessed.Data / decSeconds 
                        ;
            }
         if   ( decSecondsFromCheckpoint == 0 )
            {
            TransactionsProcessedPerSecondSinceCheckpoint.Data = 0 ;
            }
         else
            {
            TransactionsProcessedPerSecondSinceCheckpoint.Data = ( decimal ) ( TransactionsProcessed
               .Data - TransactionsProcessedAtCheckpoint.Data ) / decSecondsFromCheckpoint ;
            }
         if   ( decSeconds == 0 )
            {
            ResourceUnitsConsumedPerSecond.Data = 0 ;
            }
         else
            {
            ResourceUnitsConsumedPerSecond.Data = ResourceUnitsConsumed.Data / decSeconds ;
            }
         ResourceUnitsConsumedSinceCheckpoint.Data = ResourceUnitsConsumed.Data - ResourceUnitsConsumedAtCheckpoint.Data
                  ;
         if   ( decSecondsFromCheckpoint == 0 )
            {
            ResourceUnitsConsumedSinceCheckpointPerSecond.Data = 0 ;
            }
         else
            {
            ResourceUnitsConsumedSinceCheckpointPerSecond.Data = ResourceUnitsConsumedSinceCheckpoint
               .Data / decSecondsFromCheckpoint ;
            }
         return   true ;
         }
      }
// ===========================================================================
   }
