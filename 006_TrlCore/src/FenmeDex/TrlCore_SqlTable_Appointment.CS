using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using ExtCore;

namespace TrlCore
{

[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_Appointment : TrlCore_SqlTable
{
public const int _ID_AllDay                      = 56416 ;
public const int _ID_AppointmentCategoryId       = 42329 ;
public const int _ID_AppointmentId               = 42330 ;
public const int _ID_AppointmentSettingsMember   = 42364 ;
public const int _ID_AvailableForNonProfitDemo   = 49888 ;//LicenseDatabaseOnly;
public const int _ID_AvailableForPoliticalDemo   = 49889 ;//LicenseDatabaseOnly;
public const int _ID_CreationTime                = 44636 ;
public const int _ID_DemoSlotBooked              = 48206 ;//LicenseDatabaseOnly;
public const int _ID_Description                 = 42363 ;
public const int _ID_EmployeeID_VoterId          = 42331 ;//EntityName[EmployeeId]
public const int _ID_EndTime                     = 42334 ;//EntityName[EndDate]
public const int _ID_EventId                     = 42403 ;
public const int _ID_ICalReminder                = 46947 ;
public const int _ID_ICalRRule                   = 42333 ;
public const int _ID_IncludeWhenSharing          = 47981 ;
public const int _ID_LastModificationTime        = 44637 ;
public const int _ID_Location                    = 48130 ;
public const int _ID_MasterAppointmentId         = 47980 ;//DefaultValue[NULL]
public const int _ID_OutlookEntryId              = 44635 ;
public const int _ID_OutlookUser                 = 44638 ;
public const int _ID_RecurrenceInfoMember        = 42367 ;
public const int _ID_ReminderDate                = 42335 ;
public const int _ID_StartTime                   = 42336 ;//EntityName[StartDate]
public const int _ID_Subject                     = 42360 ;

public const string _CL_AllDay                    = "CL056416" ;
public const string _CL_AppointmentCategoryId     = "CL042329" ;
public const string _CL_AppointmentId             = "CL042330" ;
public const string _CL_AppointmentSettingsMember = "CL042364" ;
public const string _CL_AvailableForNonProfitDemo = "CL049888" ;//LicenseDatabaseOnly;
public const string _CL_AvailableForPoliticalDemo = "CL049889" ;//LicenseDatabaseOnly;
public const string _CL_CreationTime              = "CL044636" ;
public const string _CL_DemoSlotBooked            = "CL048206" ;//LicenseDatabaseOnly;
public const string _CL_Description               = "CL042363" ;
public const string _CL_EmployeeID_VoterId        = "CL042331" ;//EntityName[EmployeeId]
public const string _CL_EndTime                   = "CL042334" ;//EntityName[EndDate]
public const string _CL_EventId                   = "CL042403" ;
public const string _CL_ICalReminder              = "CL046947" ;
public const string _CL_ICalRRule                 = "CL042333" ;
public const string _CL_IncludeWhenSharing        = "CL047981" ;
public const string _CL_LastModificationTime      = "CL044637" ;
public const string _CL_Location                  = "CL048130" ;
public const string _CL_MasterAppointmentId       = "CL047980" ;//DefaultValue[NULL]
public const string _CL_OutlookEntryId            = "CL044635" ;
public const string _CL_OutlookUser               = "CL044638" ;
public const string _CL_RecurrenceInfoMember      = "CL042367" ;
public const string _CL_ReminderDate              = "CL042335" ;
public const string _CL_StartTime                 = "CL042336" ;//EntityName[StartDate]
public const string _CL_Subject                   = "CL042360" ;


// definitions that were previously part a suppressed columns
public const int _ID_DemoSlotVoterId_NotUsed_CanBeDeleted = 48207 ;
public const string _CL_DemoSlotVoterId_NotUsed_CanBeDeleted = "CL048207";
public const int _ID_DescriptionVarCharMax = 49137 ;
public const string _CL_DescriptionVarCharMax = "CL049137" ;

    public TrlCore_Context context { get { return base.context;}}

    public TrlCore_SqlTable_AppointmentCategory sqlappointmentcategory;
    public TrlCore_SqlTable_Event sqlevent;
    public TrlCore_SqlTable_Voter sqlvoter;


 private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData() ;
   public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData ; } }
protected ExtCore_DescBool _AllDay ;
[ColumnDescriptor]
public ExtCore_DescBool AllDay
{
 get
  {
    if (_AllDay == null)
    {
      _AllDay = base.CreateDescBool(_ID_AllDay,_CL_AllDay,"AllDay");
    }
      return _AllDay;
  }
}
protected ExtCore_DescBool _AvailableForNonProfitDemo ;
[LicenseDatabaseOnly]
[ColumnDescriptor]
public ExtCore_DescBool AvailableForNonProfitDemo
{
 get
  {
    if (_AvailableForNonProfitDemo == null)
    {
      _AvailableForNonProfitDemo = base.CreateDescBool(_ID_AvailableForNonProfitDemo,_CL_AvailableForNonProfitDemo,"AvailableForNonProfitDemo");
      //LicenseDatabaseOnly
    }
      return _AvailableForNonProfitDemo;
  }
}
protected ExtCore_DescBool _AvailableForPoliticalDemo ;
[LicenseDatabaseOnly]
[ColumnDescriptor]
public ExtCore_DescBool AvailableForPoliticalDemo
{
 get
  {
    if (_AvailableForPoliticalDemo == null)
    {
      _AvailableForPoliticalDemo = base.CreateDescBool(_ID_AvailableForPoliticalDemo,_CL_AvailableForPoliticalDemo,"AvailableForPoliticalDemo");
      //LicenseDatabaseOnly
    }
      return _AvailableForPoliticalDemo;
  }
}
protected ExtCore_DescBool _DemoSlotBooked ;
[LicenseDatabaseOnly]
[ColumnDescriptor]
public ExtCore_DescBool DemoSlotBooked
{
 get
  {
    if (_DemoSlotBooked == null)
    {
      _DemoSlotBooked = base.CreateDescBool(_ID_DemoSlotBooked,_CL_DemoSlotBooked,"DemoSlotBooked");
      //LicenseDatabaseOnly
    }
      return _DemoSlotBooked;
  }
}
[RetiredColumnDescriptor(48207,"CL048207")]
protected ExtCore_DescInteger DemoSlotVoterId_NotUsed_CanBeDeleted;
protected ExtCore_DescBool _IncludeWhenSharing ;
[ColumnDescriptor]
public ExtCore_DescBool IncludeWhenSharing
{
 get
  {
    if (_IncludeWhenSharing == null)
    {
      _IncludeWhenSharing = base.CreateDescBool(_ID_IncludeWhenSharing,_CL_IncludeWhenSharing,"IncludeWhenSharing");
    }
      return _IncludeWhenSharing;
  }
}
protected ExtCore_DescDateTime _CreationTime ;
[ColumnDescriptor]
public ExtCore_DescDateTime CreationTime
{
 get
  {
    if (_CreationTime == null)
    {
      _CreationTime = base.CreateDescDateTime(_ID_CreationTime,_CL_CreationTime,"CreationTime");
      _CreationTime.LargeDateTime = true ;
    }
      return _CreationTime;
  }
}
protected ExtCore_DescDateTime _EndTime ;
[ColumnDescriptor]
public ExtCore_DescDateTime EndTime
{
 get
  {
    if (_EndTime == null)
    {
      _EndTime = base.CreateDescDateTime(_ID_EndTime,_CL_EndTime,"EndTime");
      _EndTime.LargeDateTime = true ;
      _EndTime.EntityName = "EndDate";
    }
      return _EndTime;
  }
}
protected ExtCore_DescDateTime _LastModificationTime ;
[ColumnDescriptor]
public ExtCore_DescDateTime LastModificationTime
{
 get
  {
    if (_LastModificationTime == null)
    {
      _LastModificationTime = base.CreateDescDateTime(_ID_LastModificationTime,_CL_LastModificationTime,"LastModificationTime");
      _LastModificationTime.LargeDateTime = true ;
    }
      return _LastModificationTime;
  }
}
protected ExtCore_DescDateTime _ReminderDate ;
[ColumnDescriptor]
public ExtCore_DescDateTime ReminderDate
{
 get
  {
    if (_ReminderDate == null)
    {
      _ReminderDate = base.CreateDescDateTime(_ID_ReminderDate,_CL_ReminderDate,"ReminderDate");
    }
      return _ReminderDate;
  }
}
protected ExtCore_DescDateTime _StartTime ;
[ColumnDescriptor]
public ExtCore_DescDateTime StartTime
{
 get
  {
    if (_StartTime == null)
    {
      _StartTime = base.CreateDescDateTime(_ID_StartTime,_CL_StartTime,"StartTime");
      _StartTime.LargeDateTime = true ;
      _StartTime.EntityName = "StartDate";
    }
      return _StartTime;
  }
}
protected ExtCore_DescInteger _AppointmentCategoryId ;
[ColumnDescriptor]
public ExtCore_DescInteger AppointmentCategoryId
{
 get
  {
    if (_AppointmentCategoryId == null)
    {
      _AppointmentCategoryId = base.CreateDescInteger(_ID_AppointmentCategoryId,_CL_AppointmentCategoryId,"AppointmentCategoryId");
    }
      return _AppointmentCategoryId;
  }
}
protected ExtCore_DescInteger _AppointmentId ;
[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger AppointmentId
{
 get
  {
    if (_AppointmentId == null)
    {
      _AppointmentId = base.CreateDescInteger_Identity(_ID_AppointmentId,_CL_AppointmentId,"AppointmentId");
    }
      return _AppointmentId;
  }
}
protected ExtCore_DescInteger _EmployeeID_VoterId ;
[ColumnDescriptor]
public ExtCore_DescInteger EmployeeID_VoterId
{
 get
  {
    if (_EmployeeID_VoterId == null)
    {
      _EmployeeID_VoterId = base.CreateDescInteger(_ID_EmployeeID_VoterId,_CL_EmployeeID_VoterId,"EmployeeID_VoterId");
      //EntityName[EmployeeId]
      _EmployeeID_VoterId.EntityName = "EmployeeId";
    }
      return _EmployeeID_VoterId;
  }
}
protected ExtCore_DescInteger _EventId ;
[ColumnDescriptor]
public ExtCore_DescInteger EventId
{
 get
  {
    if (_EventId == null)
    {
      _EventId = base.CreateDescInteger(_ID_EventId,_CL_EventId,"EventId");
    }
      return _EventId;
  }
}
protected ExtCore_DescInteger _MasterAppointmentId ;
[ColumnDescriptor]
public ExtCore_DescInteger MasterAppointmentId
{
 get
  {
    if (_MasterAppointmentId == null)
    {
      _MasterAppointmentId = base.CreateDescInteger(_ID_MasterAppointmentId,_CL_MasterAppointmentId,"MasterAppointmentId");
      //DefaultValue[NULL]
      _MasterAppointmentId.NullAllowed = true ;
    }
      return _MasterAppointmentId;
  }
}
protected ExtCore_DescString _AppointmentSettingsMember ;
[ColumnDescriptor]
public ExtCore_DescString AppointmentSettingsMember
{
 get
  {
    if (_AppointmentSettingsMember == null)
    {
      _AppointmentSettingsMember = base.CreateDescString(_ID_AppointmentSettingsMember,_CL_AppointmentSettingsMember,"AppointmentSettingsMember",64000);
    }
      return _AppointmentSettingsMember;
  }
}
protected ExtCore_DescString _Description ;
[ColumnDescriptor]
public ExtCore_DescString Description
{
 get
  {
    if (_Description == null)
    {
      _Description = base.CreateDescString(_ID_Description,_CL_Description,"Description",64000);
    }
      return _Description;
  }
}
protected ExtCore_DescString _ICalReminder ;
[ColumnDescriptor]
public ExtCore_DescString ICalReminder
{
 get
  {
    if (_ICalReminder == null)
    {
      _ICalReminder = base.CreateDescString(_ID_ICalReminder,_CL_ICalReminder,"ICalReminder",3000);
    }
      return _ICalReminder;
  }
}
protected ExtCore_DescString _ICalRRule ;
[ColumnDescriptor]
public ExtCore_DescString ICalRRule
{
 get
  {
    if (_ICalRRule == null)
    {
      _ICalRRule = base.CreateDescString(_ID_ICalRRule,_CL_ICalRRule,"ICalRRule",3000);
      _ICalRRule.EntityName = "ICalRRULE";
    }
      return _ICalRRule;
  }
}
protected ExtCore_DescString _Location ;
[ColumnDescriptor]
public ExtCore_DescString Location
{
 get
  {
    if (_Location == null)
    {
      _Location = base.CreateDescString(_ID_Location,_CL_Location,"Location",64000);
    }
      return _Location;
  }
}
protected ExtCore_DescString _OutlookEntryId ;
[ColumnDescriptor]
public ExtCore_DescString OutlookEntryId
{
 get
  {
    if (_OutlookEntryId == null)
    {
      _OutlookEntryId = base.CreateDescString(_ID_OutlookEntryId,_CL_OutlookEntryId,"OutlookEntryId",255);
    }
      return _OutlookEntryId;
  }
}
protected ExtCore_DescString _OutlookUser ;
[ColumnDescriptor]
public ExtCore_DescString OutlookUser
{
 get
  {
    if (_OutlookUser == null)
    {
      _OutlookUser = base.CreateDescString(_ID_OutlookUser,_CL_OutlookUser,"OutlookUser",100);
    }
      return _OutlookUser;
  }
}
protected ExtCore_DescString _RecurrenceInfoMember ;
[ColumnDescriptor]
public ExtCore_DescString RecurrenceInfoMember
{
 get
  {
    if (_RecurrenceInfoMember == null)
    {
      _RecurrenceInfoMember = base.CreateDescString(_ID_RecurrenceInfoMember,_CL_RecurrenceInfoMember,"RecurrenceInfoMember",64000);
    }
      return _RecurrenceInfoMember;
  }
}
protected ExtCore_DescString _Subject ;
[ColumnDescriptor]
public ExtCore_DescString Subject
{
 get
  {
    if (_Subject == null)
    {
      _Subject = base.CreateDescString(_ID_Subject,_CL_Subject,"Subject",64000);
    }
      return _Subject;
  }
}


    public TrlCore_SqlTable_Appointment(TrlCore_Context context)
        : base(context)
    {
    }



    public TrlCore_SqlTable_Appointment(TrlCore_Context context
                              , bool flgSelect
                              )
    : base(context
              , flgSelect
              )
    {
    }



    public TrlCore_SqlTable_Appointment
    ( TrlCore_Context context
    , ExtCore_SqlDatabase sqldatabase
    )
    : base(context
          ,sqldatabase
          )
    {
    }

    public TrlCore_SqlTable_Appointment
     ( TrlCore_Context context
     , ExtCore_SqlDatabase sqldatabase
     , bool flgSelect
     )
        : base(context
                , sqldatabase
                , flgSelect
                )
    {
    }



    public override void Correct(ExtCore_SqlConn sqlconn)
    {
         
    }




    public bool BypassSave;
    public override void CreateDescriptors()
    {
    }




    public override ExtCore_SqlTable CreateExportTable()
    {
        TrlCore_SqlTable_Appointment sqlappointment = new TrlCore_SqlTable_Appointment(context);
         
        sqlappointment.JoinOuter_AppointmentCategory();
        sqlappointment.JoinOuter_Event();
        sqlappointment.JoinOuter_Voter();
        if (context.global.PlatformType == ExtCore_PlatformType.BackgroundServices)
        {
            sqlappointment.EventHandler_SetInitialSearchValues = EventHandler_SetInitialSearchValues;
        }//ServiceOffice

        return sqlappointment;
    }





    /// <summary>
    /// 'create meeting request
    /// </summary>
    public ExtCore_MailMessage CreateMeetingRequest()
    {
        System.Net.Mail.AlternateView avHtml;
        System.Net.Mail.MailAddress obMailAddressTo;
        ExtCore_MailMessage obMailMessage = new ExtCore_MailMessage(context);

        //for UTC date time, when just setting time with no date, turn off the daylights savings time switch

        DateTime dtReferenceDate = new DateTime(2000,1,1);
        TimeZone tz = TimeZone.CurrentTimeZone;
        DaylightTime dtTimeSpan = tz.GetDaylightChanges(DateTime.Now.Year);
        DateTime dt = tz.ToLocalTime(dtReferenceDate);
        TimeSpan tsUtcOffset = tz.GetUtcOffset(dt);


        obMailMessage.Headers.Add("X-Mailer", "Example Vendor Transactional Mailer");
        System.Net.Mime.ContentType ctHtml 
            = new System.Net.Mime.ContentType("text/html");
        System.Net.Mime.ContentType ctCalendar 
            = new System.Net.Mime.ContentType("text/calendar");


        DateTime dtStart;
        DateTime dtEnd;

        String subject;
        String DesC;
        string Location;
        string organiserName;

        dtStart = StartTime.Data ;
        dtEnd = EndTime.Data ;
        subject = Subject.Text ;
        DesC = Description.Text ;
        organiserName = sqlvoter.FirstName.Text;
        //create request
        string strContentPlain = "";
        if (sqlevent.EventId.Data > 0)
        {
            Location = CreateMeetingRequest_GetLocation();
        }//if
        else
        {
            Location = "" ;
        }//else

        //"REQUEST"
        ctCalendar.Parameters.Add("method", "REQUEST");
        ctCalendar.Parameters.Add("name", "meeting.ics");

        strContentPlain = "<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 3.2//EN\">\n"
         + "<html>\n<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n"
         + "<title>{0}</title>\n</head>\n"
         ;

        strContentPlain += "<body>\n<!-- Converted from text/plain format -->\r\n"
            + "<p><font size=\"2\">" +
             "Type:Single Meeting<br/>\n"
            + "Organizer:{1}<br/>\n"
            + "Start Time:{2}<br/>\n"
            + "End Time:{3}<br/>\n"
            + "Time Zone:{4}<br/>\n"
            + "Location:{5}<br/>\n"
            + "<br/>\n";
        strContentPlain += "\n-----------------------------------------<br/>\n"
            + "<br/>\n"
            + "{6}<br/>\n"
            + "</font>\n</p>\n";
        strContentPlain +=
            "</body>\n</html>";

        strContentPlain = string.Format(strContentPlain,
                System.Net.WebUtility.HtmlEncode(DesC),
                System.Net.WebUtility.HtmlEncode(organiserName),
                System.Net.WebUtility.HtmlEncode(dtStart.ToLongDateString() + " " + dtStart.ToLongTimeString()),
                System.Net.WebUtility.HtmlEncode(dtEnd.ToLongDateString() + " " + dtEnd.ToLongTimeString()),
                System.Net.WebUtility.HtmlEncode(TimeZone.CurrentTimeZone.StandardName),
                System.Net.WebUtility.HtmlEncode(Location),
                System.Net.WebUtility.HtmlEncode(DesC)
                );
        avHtml
            = System.Net.Mail.AlternateView.CreateAlternateViewFromString(strContentPlain, ctHtml);
        obMailMessage.AlternateViews.Add(avHtml);




        DateTime dtCreateMeetingRequest_Start;
        System.Text.StringBuilder obStringBuilder =
             new System.Text.StringBuilder();

        obStringBuilder.AppendLine("BEGIN:VCALENDAR");
        obStringBuilder.AppendLine("VERSION:2.0");
        obStringBuilder.AppendLine("PRODID:-//ExampleVendor//vendor.example 1.0//EN");
        obStringBuilder.AppendLine("METHOD:REQUEST");
        obStringBuilder.AppendLine("BEGIN:VTIMEZONE");
        obStringBuilder.AppendLine("TZID:" + tz.StandardName );
        string strDateFormat = "yyyyMMddTHHmmssZ";
        obStringBuilder.AppendLine("BEGIN:STANDARD");
        obStringBuilder.AppendLine("DTSTART:" + dtTimeSpan.End.ToString(strDateFormat));
        TimeSpan tsOffsetTo = tsUtcOffset.Add(dtTimeSpan.Delta);
        obStringBuilder.AppendLine("TZOFFSETFROM:" + ExtCore_TimeSpan.ToStringTzoOffSet(context,tsOffsetTo));
        obStringBuilder.AppendLine("TZOFFSETTO:" + ExtCore_TimeSpan.ToStringTzoOffSet(context,tsUtcOffset));
        obStringBuilder.AppendLine("END:STANDARD");
        obStringBuilder.AppendLine("BEGIN:DAYLIGHT");
        obStringBuilder.AppendLine("DTSTART:" + dtTimeSpan.Start.ToString(strDateFormat));
        obStringBuilder.AppendLine("TZOFFSETFROM:" + ExtCore_TimeSpan.ToStringTzoOffSet(context,tsUtcOffset));
        obStringBuilder.AppendLine("TZOFFSETTO:" + ExtCore_TimeSpan.ToStringTzoOffSet(context,tsOffsetTo));
        obStringBuilder.AppendLine("END:DAYLIGHT");
        obStringBuilder.AppendLine("END:VTIMEZONE");
        dtCreateMeetingRequest_Start = StartTime.Data.ToUniversalTime();
        DateTime dtCreateMeetingRequest_End
            = EndTime.Data.ToUniversalTime();

        obStringBuilder.AppendLine("BEGIN:VEVENT");
        obStringBuilder.AppendLine("UID:" + AppointmentId.Data.ToString());
        obStringBuilder.AppendLine("ORGANIZER:MAILTO:" + sqlvoter.EmailAddress.Text);
        obStringBuilder.AppendLine("DTSTART:" + dtCreateMeetingRequest_Start.ToString("yyyyMMdd'T'HHmmss'Z'"));

        obStringBuilder.AppendLine("DTEND:" + dtCreateMeetingRequest_End.ToString("yyyyMMdd'T'HHmmss'Z'"));
        obStringBuilder.AppendLine("SUMMARY:" + Subject.Text);
        obStringBuilder.AppendLine("CATEGORIES:Appointment");
        obStringBuilder.AppendLine("DESCRIPTION:" + Description.Text);
        if (Location.Trim() != "")
        {
            obStringBuilder.AppendLine("LOCATION:" + Location);
        }//if
        if (this.ICalRRule.Text.Trim() != "")
        {
            obStringBuilder.AppendLine(this.ICalRRule.Text.Trim());
        }//if
        if (this.ICalReminder.Text.Trim() != "")
        {
            obStringBuilder.AppendLine(
            this.ICalReminder.Text
            );
        }//if
        obStringBuilder.AppendLine("END:VEVENT");
        obStringBuilder.AppendLine("END:VCALENDAR");

        avHtml
               = System.Net.Mail.AlternateView.CreateAlternateViewFromString(
                    obStringBuilder.ToString(), ctCalendar);
        avHtml.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
        obMailMessage.AlternateViews.Add(avHtml);

        //Put email on To: 
        obMailAddressTo = new System.Net.Mail.MailAddress(this.sqlvoter.EmailAddress.Text);
        obMailMessage.To.Add(obMailAddressTo);
        obMailMessage.From = obMailAddressTo;
        obMailMessage.Subject = subject;

        return obMailMessage;
    }//CreateMeetingRequest








    /// <summary>
    /// 'create meeting request location
    /// </summary>
    public string CreateMeetingRequest_GetLocation()
    {
        return "Unknown Location";
    }//CreateMeetingRequest_GetLocation





    public override void CreateTableExtension()
    {
        if (_TableExtension == null)
        {
            context.global.TableExtensions.GetInstance_Appointment(this);
        }
    }//CreateTableExtension





    public override void DefineConstraints()
    {
        DefineConstraint_Foreign(EmployeeID_VoterId, "TB005498", "CL005500");
         
        DefineConstraint_Foreign(MasterAppointmentId, "TB042328", _CL_AppointmentId);
    }//DefineConstraints




    public override void DefineIndexes()
    {
        base.DefineIndex(EmployeeID_VoterId, AppointmentId);
    }//DefineIndexes




    public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
    {
        base.Where(EmployeeID_VoterId, "=", sqlparmVoterId);
        return base.SqlDelete_Batch();
    }//DeleteRowsForVoter_Batch





    public  override string GetDescription()
    {
        return "Appointment [" + base.RecordID + "]" ;
    }//Description





    public IEnumerable<AppointmentVM> GetEnumerable()
    {
        return new TrlCore_SqlTableEnumerable_Appointment(context
          , this);

    }//GetEnumerable





    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[],
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
        System.Reflection.FieldInfo[] obFieldInfoArray = base.GetType().GetFields(System.Reflection.BindingFlags.Instance
                 | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
        System.Reflection.PropertyInfo[] obPropertyInfoArray = base.GetType().GetProperties();
        return (obPropertyInfoArray, obFieldInfoArray);
    }//GetReflectionInfo





    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("AppointmentCategoryId","ApptCatId")]
    [JoinTableReference("sqlappointmentcategory")]
    [JoinIdentity("Appointment_AppointmentCategory")]
    public TrlCore_SqlTable_AppointmentCategory JoinOuter_AppointmentCategory()
    {
        if (sqlappointmentcategory != null)
        {
            throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.ExampleVendor\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Appointment.CS", "JoinOuter_AppointmentCategory", 841);
        }
        sqlappointmentcategory = new TrlCore_SqlTable_AppointmentCategory(context);
        base.JoinOuter(48256, sqlappointmentcategory, this.AppointmentCategoryId, sqlappointmentcategory.ApptCatId);

        return sqlappointmentcategory;

    }//JoinOuter_AppointmentCategory






    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("EventId","EventId")]
    [JoinTableReference("sqlevent")]
    [JoinIdentity("Appointment_Event")]
    public TrlCore_SqlTable_Event JoinOuter_Event()
    {
        if (sqlevent != null)
        {
            throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.ExampleVendor\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Appointment.CS", "JoinOuter_Event", 858);
        }
        sqlevent = new TrlCore_SqlTable_Event(context);
        base.JoinOuter(48255, sqlevent, this.EventId, sqlevent.EventId);

        return sqlevent;

    }//JoinOuter_Event






    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("EmployeeID_VoterId", "ContactId")]
    [JoinTableReference("sqlvoter")]
    [JoinIdentity("Appointment_Voter")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter()
    {
        if (sqlvoter != null)
        {
            throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.ExampleVendor\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Appointment.CS", "JoinOuter_Voter", 875);
        }
        sqlvoter = new TrlCore_SqlTable_Voter(context);
        base.JoinOuter(48208, sqlvoter, this.EmployeeID_VoterId, sqlvoter.ContactId);

        return sqlvoter;

    }//JoinOuter_Voter





    /// <summary>
    /// 'join outer voter
    /// </summary>
    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("EmployeeID_VoterId","ContactId")]
    [JoinTableReference("sqlvoter")]
    [JoinIdentity("Appointment_Voter")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter(string strTableNameAs)
    {
        if (sqlvoter != null)
        {
            throw new ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.ExampleVendor\\Ext.FenmeDex\\FenmeDex\\Source\\FenmeDex_SqlTable\\FenmeDex_SqlTable_Appointment.CS", "JoinOuter_Voter", 892);
        }
        sqlvoter = new TrlCore_SqlTable_Voter(context);
        sqlvoter.TableNameAs = strTableNameAs ;
        base.JoinOuter(48208, sqlvoter, this.EmployeeID_VoterId, sqlvoter.ContactId);

        return sqlvoter;

    }//JoinOuter_Voter







    public string Select_VoterIdByTime(
        int intVoterId
      , DateTime datetimeStart, DateTime datetimeEnd
      , bool flgPublic
      )
    {
        base.CreateParmList();
        
        //create parms
       
        string strWhere;
        ExtCore_SqlParm sqlparmDateStart = base.AddParm_Date(datetimeStart);
        ExtCore_SqlParm sqlparmDateEnd;
        datetimeEnd = datetimeEnd.AddDays(1);
        sqlparmDateEnd = base.AddParm_Date(datetimeEnd);
        strWhere = ExtCore_SqlTable.StringFromRelation(context,EndTime, ">=", sqlparmDateStart);
        strWhere = ExtCore_SqlTable.StringFromRelationAnd(context,strWhere, StartTime, "<", sqlparmDateEnd);
        strWhere = ExtCore_SqlTable.StringFromRelationOr(context,strWhere, ICalRRule, " LIKE ", "rrule%",true);
        if (flgPublic)
        {
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context,strWhere, IncludeWhenSharing, "=", 1);
        }//if
        if (intVoterId != 0)
        {
            ExtCore_SqlParm sqlparmVoterId;
            sqlparmVoterId = base.AddParm_Integer(intVoterId);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, EmployeeID_VoterId, "=", sqlparmVoterId);
        }//if

        
        this.strWhere = strWhere;
        
        this.SetSqlSelect();
        return strSql;
    }//Select_VoterIdByTime






    public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
   {
        base.Where(EmployeeID_VoterId, "=", sqlparmVoterId);
        base.SetOrder(StartTime);

        this.SetSqlSelect();


        return strSql;
    }//SelectRowsForVoter





    public override void SetTableInfo()
    {
        TableName   = "TB042328"; //*** CUSTOMIZED DEF
        TableId     = 42328; //*** CUSTOMIZED DEF MUST ALWAYS MATCH TABLENAME ONE
        ViewName    = "viewAppointment";
        DisplayName = "Appointment"; //*** CUSTOMIZED DEF
        SymbolicName= "Appointment"; //*** CUSTOMIZED DEF USE FIRST WORD OF DISPLAYNAME
        TriggersSupplied = true;
        SqlInitialize();
    }//SetTableInfo
}//TrlCore_SqlTable_Appointment class
}//FenmeDex namespace
