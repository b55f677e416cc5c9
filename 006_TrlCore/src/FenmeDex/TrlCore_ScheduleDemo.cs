using System;
using System.Data;
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Builds and queues e-mails for live product demos. Every member except the constructor is
    /// static and takes the context as an argument, so an instance only carries that context.
    /// </summary>
    public class TrlCore_ScheduleDemo
        {
        public TrlCore_Context context;

        /*
        ************************************************************************
        **  PUBLIC METHOD
        ************************************************************************
        */
        public TrlCore_ScheduleDemo(TrlCore_Context context)
            {
            // The context is only stored here; no other member of this class reads it.
            this.context = context;
        } // constructor

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Create Confirmation Messages
        **
        **  Create the email confirmation messages and add to the email message
        **  table.
        **
        **  The email messages will subsequently be sent out by a batch process.
        ************************************************************************
        */
        public static void  CreateConfirmationMessages(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intProductId, TrlCore_SqlTable_Voter sqlvoterDemonstrator, TrlCore_SqlTable_Appointment sqlappointmentUpdate, TrlCore_SqlTable_Demo sqldemo, TrlCore_SqlTable_DemoParticipant sqldemoparticipant, TrlCore_SqlTable_EmailMessage sqlemailmessage, bool flgForceSmtpSend = false)
        {
            // Queues one confirmation e-mail per included participant from template 210. It then
            // stores each new message id on that participant, and SendConfirmationMessages later
            // reads the message back by that id. Unlike CreateMessages, nothing here checks for an
            // earlier confirmation, so each call inserts new rows.
            int intRow;
            int intParticipantsIncluded;
            int intRowNumber;
            string strDemonstrator;
            string strProductDescription;
            string strDemoDateTime;
            string strPeopleNames;
            DateTime dtToday;
            string strSubject;
            string strDemoEmailBodyHtml;
            string strDemoEmailBodyText;
            string strWebLink;
            string strMeetingId;
            TrlCore_SqlTable_EmailTemplate sqltableEmailFromDemotime = new TrlCore_SqlTable_EmailTemplate(context);

            strDemonstrator = sqlvoterDemonstrator.FirstName.Text + " " + sqlvoterDemonstrator.LastName.Text;
            //
            // Read email template 210 - the demo confirmation message.
            //
            sqltableEmailFromDemotime.SelectColumn(sqltableEmailFromDemotime.EmailTemplateId);
            sqltableEmailFromDemotime.SelectColumn(sqltableEmailFromDemotime.Subject);
            sqltableEmailFromDemotime.SelectColumn(sqltableEmailFromDemotime.BodyHtml);
            sqltableEmailFromDemotime.SelectColumn(sqltableEmailFromDemotime.BodyText);
            // A nonzero result means the template row was not read. A notice is e-mailed and the
            // method returns before any message is queued or any participant is updated.
            if (sqltableEmailFromDemotime.SqlRead(sqlconn, 210) != 0)
            {
                TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Jim, "Template 210 missing", "Template 210 missing - unable to create demo confirmation message.", flgForceSmtpSend);
                return;
            }
            // Product ids without a case of their own fall back to the Political Campaign Manager
            // wording, the same text as 43957.
            switch (intProductId)
            {
                case 43957:
                    strProductDescription = "Political Campaign Manager";
                    break;
                case 44182:
                    strProductDescription = "PAC Manager";
                    break;
                case 43958:
                    strProductDescription = "Non-Profit Manager";
                    break;
                default:
                    strProductDescription = "Political Campaign Manager";
                    break;
            } // switch
            dtToday = DateTime.Now;
            strDemoDateTime = "";
            // The "today, " prefix depends only on the calendar date of the local clock, not on
            // how many hours remain. The text always says "Central Time" whatever zone StartTime
            // was stored in.
            if (sqldemo.StartTime.Data.Date == dtToday.Date)
            {
                strDemoDateTime = "today, ";
            }
            // "hh:mm tt" is a 12-hour clock with a leading zero, so 14:05 prints as "02:05 PM".
            strDemoDateTime += sqldemo.StartTime.Data.ToString("dddd, MMMM dd") + " at " + sqldemo.StartTime.Data.ToString("hh:mm tt") + " Central Time";
            strWebLink = sqldemo.GoToMeetingLink.Text;
            strMeetingId = sqldemo.GoToMeetingId.Text;
            strPeopleNames = "";
            //
            // Count the participants included in the demo.
            //
            intParticipantsIncluded = 0;
            // This first pass only counts the included rows. The naming pass below needs that
            // total to know which name is the last one.
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    intParticipantsIncluded += 1;
                }
            } // for
            //
            // Loop for each participant.
            //
            intRowNumber = 0;
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    intRowNumber += 1;
                    // Names are joined as a list. For three people it gives "A, B and C", for two
                    // "A and B", and for one just "A". With no included rows [name] becomes an
                    // empty string.
                    if (intRowNumber != 1)
                    {
                        if (intRowNumber == intParticipantsIncluded)
                        {
                            strPeopleNames += " and ";
                        } 
                        else
                        {
                            strPeopleNames += ", ";
                        }
                    }
                    strPeopleNames += sqldemoparticipant.sqlvoter.FirstName.Text;
                }
            } // for
            //
            // Replace markers with actual values.
            //
            strSubject = sqltableEmailFromDemotime.Subject.Text;
            strDemoEmailBodyHtml = sqltableEmailFromDemotime.BodyHtml.Text;
            strDemoEmailBodyText = sqltableEmailFromDemotime.BodyText.Text;
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[demotime]", strDemoDateTime);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[demotime]", strDemoDateTime);
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[product]", strProductDescription);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[product]", strProductDescription);
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[name]", strPeopleNames);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[name]", strPeopleNames);
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[demonstrator]", strDemonstrator);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[demonstrator]", strDemonstrator);
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[weblink]", "<a href=\"" + strWebLink + "\">" + strWebLink + "</a>");
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[weblink]", strWebLink);
            //
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[meetingid]", strMeetingId);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[meetingid]", strMeetingId);
            //
            // For each participant, create an email message in the email message table.
            //
            // These messages will be later sent by an external program running continuously
            // as a batch job.
            //
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    // Create the row, enter the data, and insert in the database.
                    sqlemailmessage.SqlInitialize();
                    sqlemailmessage.AddressFrom.Text = TrlCore_EmailAddress.Joel;
                    sqlemailmessage.AddressFromName.Text = "Dana Whitfield";
                    sqlemailmessage.AddressTo.Text = sqldemoparticipant.sqlvoter.EmailAddress.Text;
                    sqlemailmessage.BodyHtml.Text = strDemoEmailBodyHtml;
                    sqlemailmessage.BodyText.Text = strDemoEmailBodyText;
                    sqlemailmessage.CreateVoterId.Data = 1;
                    sqlemailmessage.DateCreated.Data = DateTime.Now;
                    sqlemailmessage.DateSubmittedToHurricane.Data = sqlemailmessage.DateCreated.Data;
                    sqlemailmessage.Subject.Text = strSubject;
                    sqlemailmessage.VoterId.Data = sqldemo.VoterId.Data;
                    // MessageId is read only after SqlInsert, so the id stored on the participant
                    // is taken from the row just inserted.
                    sqlemailmessage.SqlInsert(sqlconn);
                    // The inserted values are also kept as a row in the in-memory table.
                    sqlemailmessage.CreateDataRow();
                    // Update and save the appointment confirmation message id.
                    sqldemoparticipant.ConfirmationMessageId.Data = sqlemailmessage.MessageId.Data;
                    sqldemoparticipant.SqlUpdate(sqlconn, (long)sqldemoparticipant.DemoParticipantId.Data);
                    // SetData writes the new ConfirmationMessageId back into the participant's
                    // in-memory row. SendConfirmationMessages skips participants whose id is still
                    // 0.
                    sqldemoparticipant.SetData();
                }
            } // for
            // AcceptChanges marks the new rows as unchanged, so a later save of this DataTable
            // does not insert them a second time.
            sqlemailmessage.dtable.AcceptChanges();
        }

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Copy template and make substitutions and convert
        **  to iCal format.
        **
        **  You supply the web link and other data values.  It returns a string
        **  of ICS/iCal data.  Replacement data, for example, could contain
        **  [GoToMeetingWebLink] used to insert the GoToMeeting web link for the demo.
        ************************************************************************
        */
        public static string CreateConfirmationMessages_GetICSAttachment(TrlCore_Context context, ExtCore_SqlConn sqlconn, string strSubject, string strBodyText, TrlCore_SqlTable_Demo sqldemo)
        {
            // Returns iCalendar text for a fixed one-hour event. Subject and body are placed as
            // given into SUMMARY and DESCRIPTION.
            DateTime             dtUtcStart;
            DateTime             dtUtcEnd;
            TimeZoneInfo         tzInfo;
            System.Text.StringBuilder sbICalendarData = new System.Text.StringBuilder();
            string strUserEmailAddress;
            string strOrderId;
            string strLocationName;
            
            // StartTime is treated as wall-clock time in the zone read for the demo's database.
            tzInfo = TrlCore_SqlTable_Committee.GetTimeZone(context, sqlconn, sqldemo.sqldatabase).GetTimeZoneInfo();
            //
            // ICS data expects the time to be stated in UTC (Greenwich Mean Time) time zone.
            // So we convert from the demo time to its time zone to UTC time.
            //
            dtUtcStart = TimeZoneInfo.ConvertTimeToUtc(sqldemo.StartTime.Data, tzInfo); // 8:30 Eastern Time -> 13:30 UTC
            // The end is always one hour after the start. It is converted on its own, so a
            // daylight-saving change inside that hour moves the UTC end too.
            dtUtcEnd = TimeZoneInfo.ConvertTimeToUtc(sqldemo.StartTime.Data.AddHours(1), tzInfo); // 9:30 Eastern Time -> 14:30 UTC
            strUserEmailAddress = "sales@demo-mailer.example"; 
            strOrderId = sqldemo.GoToMeetingId.Text;
            strLocationName = "SybeTro GoToMeeting - Link Provided";
            // 
            // Microsoft Windows ICS format - note this uses Windows CrLf line endings.
            // 
            sbICalendarData.AppendLine("BEGIN:VCALENDAR");
            sbICalendarData.AppendLine("PRODID:-//SybeTro//demo-mailer.example 1.0//EN"); 
            sbICalendarData.AppendLine("VERSION:1.0"); 
            sbICalendarData.AppendLine("BEGIN:VEVENT");
            sbICalendarData.AppendLine("URL:" + sqldemo.GoToMeetingLink.Text);
            sbICalendarData.AppendLine("ORGANIZER; CN=Demo Reminder:MAILTO:" + strUserEmailAddress);
            // HH is a 24-hour clock and the seconds are always written as 00. For example 13:30
            // UTC becomes "T133000Z".
            sbICalendarData.AppendLine("DTSTART:" + dtUtcStart.ToString("yyyyMMdd'T'HHmm00'Z'"));
            sbICalendarData.AppendLine("DTEND:" + dtUtcEnd.ToString("yyyyMMdd'T'HHmm00'Z'"));
            sbICalendarData.AppendLine("STATUS:CONFIRMED");
            sbICalendarData.AppendLine("CATEGORIES:meeting");
            sbICalendarData.AppendLine("SUMMARY:" + strSubject);
            sbICalendarData.AppendLine("DESCRIPTION:" + strBodyText);
            sbICalendarData.AppendLine("LOCATION: " + strLocationName); 
            // The UID is built from the meeting id, so every invitation for the same meeting
            // carries the same UID. Calendar clients treat a repeated UID as the same event.
            sbICalendarData.AppendLine("UID: " + strOrderId + "@demo-mailer.example");
            sbICalendarData.AppendLine("END:VEVENT");
            sbICalendarData.AppendLine("END:VCALENDAR");
            //
            return (sbICalendarData.ToString());
        } // CreateConfirmationMessages_GetICSAttachment()

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Create messages
        **
        **  Create the email messages and add to the email message table.
        **
        **  The email messages will subsequently be sent out by a batch process.
        ************************************************************************
        */

        public static void CreateMessages(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intMessageTypeId, TrlCore_SqlTable_Demo sqldemo, TrlCore_SqlTable_DemoParticipant sqldemoparticipant, TrlCore_SqlTable_EmailMessage sqlemailmessage, out int intMessagesCreated)
        {
            // Queues one message of the given type for each included participant who has an e-mail
            // address and no message of that type yet. The method can be re-run without
            // duplicating rows. intMessagesCreated counts only the rows inserted by this call.
            TrlCore_SqlTable_EmailMessage sqltableEmailMessageExists = new TrlCore_SqlTable_EmailMessage(context, sqldemo.sqldatabase);
            TrlCore_SqlTable_MessageType sqltableMessageType;
            TrlCore_SqlTable_EmailTemplate sqltableEmailTemplate;
            string strDemonstrator;
            string strProductDescription;
            string strDemoDateTime;
            string strPeopleNames;
            DateTime dtToday;
            string strSubject;
            string strDemoEmailBodyHtml;
            string strDemoEmailBodyText;
            string strWebLink;
            string strMeetingId;
            int i;
            int intParticipantsIncluded;
            int intRow;
            int intRowNumber;

            // The count is set first, so the early return below still reports 0.
            intMessagesCreated = 0;
            //
            // Prepare the email message table for adding rows if not already prepared.
            //
            if (sqlemailmessage == null)
            {
                sqlemailmessage = new TrlCore_SqlTable_EmailMessage(context, sqldemo.sqldatabase);
                sqlemailmessage.SelectAll();
                sqlemailmessage.CreateDataTable();
            }
            //
            // Prepare to see if email messages already exist.
            //
            sqltableEmailMessageExists.SelectColumn(sqltableEmailMessageExists.MessageId);

            strDemonstrator = sqldemo.sqlappointment.sqlvoter.FirstName.Text + " " + sqldemo.sqlappointment.sqlvoter.LastName.Text;
            //
            // Read the email message template id based on message type id.
            //
            sqltableMessageType = new TrlCore_SqlTable_MessageType(context);
            sqltableMessageType.sqldatabase = sqldemo.sqldatabase;
            sqltableMessageType.SelectColumn(sqltableMessageType.MessageTypeId);
            sqltableMessageType.SelectColumn(sqltableMessageType.TemplateId);
            // A nonzero result means no row was read for this message type. A notice is e-mailed
            // and the method returns with nothing queued.
            if (sqltableMessageType.SqlReadConditional(sqlconn, intMessageTypeId) != 0)
            {
                // Email message not found
                strSubject = "Message type " + intMessageTypeId.ToString() + " not found";
                TrlCore_Util.EmailFromLogonUser(context, TrlCore_EmailAddress.Jim, strSubject, strSubject + " -  unable to create messages.", false);
                return;
            }
            //
            // Read the email template
            //
            sqltableEmailTemplate = new TrlCore_SqlTable_EmailTemplate(context);
            sqltableEmailTemplate.sqldatabase = sqldemo.sqldatabase;
            sqltableEmailTemplate.SelectColumn(sqltableEmailTemplate.EmailTemplateId);
            sqltableEmailTemplate.SelectColumn(sqltableEmailTemplate.Subject);
            sqltableEmailTemplate.SelectColumn(sqltableEmailTemplate.BodyHtml);
            sqltableEmailTemplate.SelectColumn(sqltableEmailTemplate.BodyText);
            // The template id comes from the message type row just read, so each message type can
            // use its own template.
            sqltableEmailTemplate.SqlRead(sqlconn, sqltableMessageType.TemplateId.Data);
            //
            //
            switch (sqldemo.ProductId.Data)
            {
                case 43957:
                    strProductDescription = "Political Campaign Manager";
                    break;
                case 44182:
                    strProductDescription = "PAC Manager";
                    break;
                case 43958:
                    strProductDescription = "Non-Profit Manager";
                    break;
                default:
                    strProductDescription = "Political Campaign Manager";
                    break;
            } // switch
            dtToday = DateTime.Now;
            strDemoDateTime = "";
            if (sqldemo.StartTime.Data.Date == dtToday.Date)
            {
                strDemoDateTime = "today, ";
            }
            strDemoDateTime += sqldemo.StartTime.Data.ToString("dddd, MMMM dd") + " at " + sqldemo.StartTime.Data.ToString("hh:mm tt") + " Central Time";
            strWebLink = sqldemo.GoToMeetingLink.Text;
            strMeetingId = sqldemo.GoToMeetingId.Text;
            strPeopleNames = "";
            //
            // Count the participants included in the demo.
            //
            intParticipantsIncluded = 0;
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    intParticipantsIncluded += 1;
                }
            } // for
            //
            // Loop for each participant.
            //
            intRowNumber = 0;
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    intRowNumber += 1;
                    if (intRowNumber != 1)
                    {
                        if (intRowNumber == intParticipantsIncluded)
                        {
                            strPeopleNames += " and ";
                        } 
                        else
                        {
                            strPeopleNames += ", ";
                        }
                    }
                    strPeopleNames += sqldemoparticipant.sqlvoter.FirstName.Text;
                }
            } // for
            //
            // Replace markers with actual values.
            //
            strSubject = sqltableEmailTemplate.Subject.Text;
            strSubject = strSubject.Replace("[demotime]", strDemoDateTime);
            strSubject = strSubject.Replace("[product]", strProductDescription);
            strDemoEmailBodyHtml = sqltableEmailTemplate.BodyHtml.Text;
            strDemoEmailBodyText = sqltableEmailTemplate.BodyText.Text;
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[demotime]", strDemoDateTime);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[demotime]", strDemoDateTime);
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[product]", strProductDescription);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[product]", strProductDescription);
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[name]", strPeopleNames);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[name]", strPeopleNames);
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[demonstrator]", strDemonstrator);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[demonstrator]", strDemonstrator);
            // The HTML body receives the bare link here, not an anchor.
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[weblink]", strWebLink);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[weblink]", strWebLink);
            strDemoEmailBodyHtml = strDemoEmailBodyHtml.Replace("[meetingid]", strMeetingId);
            strDemoEmailBodyText = strDemoEmailBodyText.Replace("[meetingid]", strMeetingId);
            //
            // For each participant, create an email message in the email message table.
            //
            // These messages will be later sent by an external program running continuously
            // as a batch job.
            //
            for (i = 0; i < sqldemoparticipant.dtable.Rows.Count; i++)
            {
                sqldemoparticipant.GetData(i);
                // Participants with an empty address are skipped and not counted, but their names
                // still appear in [name] because that list was built from every included row.
                if (sqldemoparticipant.RowIncluded && sqldemoparticipant.sqlvoter.EmailAddress.Text != "")
                {
                    //
                    // is this message not already sent?
                    //
                    sqltableEmailMessageExists.AltWhere(sqltableEmailMessageExists.DemoParticipantId, "=", sqldemoparticipant.DemoParticipantId.Data);
                    sqltableEmailMessageExists.AltWhereAnd(sqltableEmailMessageExists.MessageTypeId, "=", intMessageTypeId);
                    if (sqltableEmailMessageExists.SqlReadConditional(sqlconn) != 0)
                    {
                        // Create the row, enter the data, and insert in the database.
                        sqlemailmessage.SqlInitialize();
                        sqlemailmessage.MessageTypeId.Data = intMessageTypeId;
                        sqlemailmessage.AddressFrom.Text = "dana.whitfield@demo-mailer.example";
                        sqlemailmessage.AddressFromName.Text = "Dana Whitfield";
                        sqlemailmessage.AddressTo.Text = sqldemoparticipant.sqlvoter.EmailAddress.Text;
                        sqlemailmessage.BodyHtml.Text = strDemoEmailBodyHtml;
                        sqlemailmessage.BodyText.Text = strDemoEmailBodyText;
                        sqlemailmessage.CreateVoterId.Data = 1;
                        sqlemailmessage.DateCreated.Data = DateTime.Now;
                        sqlemailmessage.DateSubmittedToHurricane.Data = sqlemailmessage.DateCreated.Data;
                        sqlemailmessage.Subject.Text = strSubject;
                        sqlemailmessage.VoterId.Data = sqldemo.VoterId.Data;
                        //
                        // Records this email message is tied to.
                        //
                        sqlemailmessage.ParticipantVoterId.Data = sqldemoparticipant.VoterId.Data;
                        sqlemailmessage.DemoParticipantId.Data = sqldemoparticipant.DemoParticipantId.Data;
                        //
                        sqlemailmessage.SqlInsert(sqlconn);
                        sqlemailmessage.CreateDataRow();
                        intMessagesCreated = intMessagesCreated + 1;
                    }
                }
            } // for
            //
            // mark changes as accepted so we don't try to insert the rows twice.
            //
            sqlemailmessage.dtable.AcceptChanges();
        }

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Get first available date
        ************************************************************************
        */
        public static DateTime GetFirstAvailableDate(TrlCore_Context context, TrlCore_SqlTable_Appointment sqlappointment)
        {
            // An empty table returns the current time including its time of day. Otherwise only
            // the date part is returned.
            if (sqlappointment.dtable.Rows.Count == 0)
            {
                return DateTime.Now;
            } // if
            //
            sqlappointment.GetData(0);
            return sqlappointment.StartTime.Data.Date;
        }

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Load appointments
        ************************************************************************
        */
        //
        // Based on the product id, datetimeBase, and datetimeLimit load the appointment table.
        //
        public static void LoadAppointments(TrlCore_Context context, TrlCore_SqlTable_Appointment sqlappointment, bool flgOpenAppointments, int intProductId, DateTime datetimeBase, DateTime datetimeLimit)
        {
            //
            // Clear the table to start, just to make sure.
            //
            sqlappointment.SqlClear();
            //
            // Load the open or closed demos.  Open demo appointments can be locked out, closed demos
            // cannot be locked out.
            //
            // We now support matching the productid so different products will have different demo scheduling.
            // Almost all appointments are for Political Campaign Manager demos.
            //
            sqlappointment.InitializeSearch(); // in case the passed sqlappointment is reused.
            // 43957 and 44182 both restrict to employee 461, and 43958 allows 40841 or 461. 0
            // applies no employee filter, and any other id throws ExtCore_Exception before
            // anything is loaded.
            switch (intProductId)
            {
                case 43957: // Political Campaign Manager
                case 44182: // PAC Manager
                    sqlappointment.AltWhereAnd(sqlappointment.EmployeeID_VoterId, "=", 461);
                    break;
                case 43958: // Non-Profit Manager
                    sqlappointment.AltWhereInAnd(sqlappointment.EmployeeID_VoterId, 40841, 461);
                    break;
                case 0:
                    // no employee restriction
                    break;
                default:
                    // if none of the above - invalid supplied data
                    throw new ExtCore_Exception();
            } // switch
            // The window normally comes from PrepareDateRange: base at midnight, limit at 23:59:59
            // on the last day.
            sqlappointment.AltWhereDateRangeAnd(sqlappointment.StartTime, datetimeBase, datetimeLimit);
            // Open demos are category 7 and the other kind is category 10; no other category is
            // ever loaded.
            if (flgOpenAppointments)
            {
                sqlappointment.AltWhereAnd(sqlappointment.AppointmentCategoryId, "=", 7);
            }
            else
            {
                sqlappointment.AltWhereAnd(sqlappointment.AppointmentCategoryId, "=", 10);
            }
            //
            // Order the appointment by start time, then eid - so we can present it by day.
            //
            sqlappointment.SetOrder(sqlappointment.StartTime, sqlappointment.EmployeeID_VoterId);
            //
            // Execute the select statement to actually load the table.
            //
            sqlappointment.SqlLoad(null);
        }

        /*
        ************************************************************************
        **  PUBLIC STATIC METHOD - Prepare date range
        ************************************************************************
        */
        //
        // Base is 3 hours later (with 12 midnight resetting base to tomorrow early morning)
        // so they don't see demos only 30 minutes away.
        //
        public static void PrepareDateRange (TrlCore_Context context, ref DateTime datetimeBase, ref DateTime datetimeLimit)
        {
            DateTime datetimeNow;

            // The three hours only move the base when the call is made after 21:00. At 22:00,
            // now+3 is 01:00 the next day, so the base is the next midnight. At 10:00 it is 13:00,
            // so the base stays at today's midnight, and earlier demos that day fall inside the
            // window.
            datetimeNow = DateTime.Now.AddHours(3);
            datetimeBase = datetimeNow.Date;
            // The window spans the base day plus 60 more days, 61 calendar days in all.
            datetimeLimit = datetimeBase.AddDays(60);
            // The limit keeps whole seconds only, so a start time after 23:59:59 on the last day
            // falls outside it.
            datetimeLimit = new DateTime(datetimeLimit.Year, datetimeLimit.Month, datetimeLimit.Day, 23, 59, 59); // make sure times are at 11:59:59 PM
        }

        /*
        ************************************************************************
        **  PUBLIC method - Send Confirmation Messages
        **
        **  This sets up a trigger for the email program to send the email.
        ************************************************************************
        */
        //
        // Scan DemoParticipants and send emails.
        //
        public static void SendConfirmationMessages(TrlCore_Context context, TrlCore_SqlTable_Demo sqldemo, TrlCore_SqlTable_DemoParticipant sqldemoparticipant, bool flgForceSmtpSend = false)
        {
            // Sends, straight away, the confirmation queued by CreateConfirmationMessages for each
            // included participant whose ConfirmationMessageId is nonzero. Each participant gets
            // two mails: one with a tracking footer, and a copy without it.
            int intRow;
            string strGatewayURL = "";
            string strFooterHtml;
            string strFooterText;
            string strFullMessageHtml = "";
            string strSubject;
            TrlCore_SqlTable_EmailMessage sqltableEmailMessage = new TrlCore_SqlTable_EmailMessage(context);

            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.MessageId);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressFrom);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressFromName);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressTo);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.BodyHtml);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.BodyText);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.DateSubmittedToHurricane);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.Subject);
            //
            // Scan demo participant table and send a confirmation message.
            //
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded && sqldemoparticipant.ConfirmationMessageId.Data != 0)
                {
                    //
                    // Read the corresponding email message.
                    //
                    sqltableEmailMessage.SqlRead(null, sqldemoparticipant.ConfirmationMessageId.Data);
                    //
                    // Send a copy to the Voter's Email Message Archive.
                    //
                    strGatewayURL = "https://www.demo-tracker.example/" + sqldemo.sqldatabase.DatabaseNameProperty + "/gateway/" + sqltableEmailMessage.MessageId.Data.ToString() + ".jpg";
                    strFooterHtml = "<img name=\"SybeTro Msg Footer\" alt=\"Powered by SybeTro\" border=\"0\" src=\"" + strGatewayURL + "\">";
                    // This footer text closes body and html, so the participant's message is a
                    // complete document only when it ends with this string.
                    strFooterText = "\n<br>\n<br><center><div><a href=\"https://www.demo-mailer.example?source=customer_email\">" + strFooterHtml + "</a></div></center></body></html>";
                    //
                    // Send out the email message.
                    //
                    strFullMessageHtml = "<html><head></head><body>\n" + sqltableEmailMessage.BodyHtml.Text + "\n" + strFooterText;
                    // The recipient is the participant's current address, not the AddressTo stored
                    // on the queued message.
                    TrlCore_Util.EmailFromMarketingDirector(context, sqldemoparticipant.sqlvoter.EmailAddress.Text, sqltableEmailMessage.Subject.Text, strFullMessageHtml, sqltableEmailMessage.BodyText.Text, flgForceSmtpSend);
                    //
                    // Send out the email message to our secret email address - this is so we have a consolidated copy
                    // that we can use to see the messages that were sent - since we cannot access the voters email archives.
                    //
                    strFullMessageHtml = "<html><head></head><body>\n" + sqltableEmailMessage.BodyHtml.Text + "\n</body></html>";
                    // The copy's subject names the real recipient, because the copy itself goes to
                    // a fixed address.
                    strSubject = sqltableEmailMessage.Subject.Text + " [sent to " + sqldemoparticipant.sqlvoter.EmailAddress.Text + "]";
                    TrlCore_Util.EmailFromMarketingDirector(context, TrlCore_EmailAddress.Joel, strSubject, strFullMessageHtml, sqltableEmailMessage.BodyText.Text, flgForceSmtpSend);
                }
            } // for
        } // SendConfirmationMessages ()

        /*
        ************************************************************************
        **  PUBLIC method - Send Messages
        **
        **  This sets up a trigger for the email program to send the email.
        ************************************************************************
        */
        public static void SendMessages(TrlCore_Context context, TrlCore_SqlTable_Demo sqldemo, TrlCore_SqlTable_DemoParticipant sqldemoparticipant, int intMessageTypeId, bool flgForceSmtpSend = false)
        {
            // Sends, straight away, the message of the given type that CreateMessages queued for
            // each included participant. Participants with no such row are skipped.
            int intRow;
            string strGatewayURL = "";
            string strFooterHtml;
            string strFooterText;
            string strFullMessageHtml = "";
            string strSubject;
            TrlCore_SqlTable_EmailMessage sqltableEmailMessage = new TrlCore_SqlTable_EmailMessage(context, sqldemo.sqldatabase);

            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.MessageId);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressFrom);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressFromName);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.AddressTo);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.BodyHtml);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.BodyText);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.DateSubmittedToHurricane);
            sqltableEmailMessage.SelectColumn(sqltableEmailMessage.Subject);
            //
            // Scan demo participant table and send a confirmation message.
            //
            for (intRow = 0; intRow < sqldemoparticipant.dtable.Rows.Count; intRow++)
            {
                sqldemoparticipant.GetData(intRow);
                if (sqldemoparticipant.RowIncluded)
                {
                    //
                    // Read the corresponding email message (based on DemoParticipantId and MessageTypeId).
                    //
                    sqltableEmailMessage.AltWhere(sqltableEmailMessage.DemoParticipantId, "=", sqldemoparticipant.DemoParticipantId.Data);
                    sqltableEmailMessage.AltWhereAnd(sqltableEmailMessage.MessageTypeId, "=", intMessageTypeId);
                    // Here 0 means the row was found, the opposite sense to the existence check in
                    // CreateMessages.
                    if (sqltableEmailMessage.SqlReadConditional(null) == 0)
                    {
                        //
                        // Send a copy to the Voter's Email Message Archive.
                        //
                        strGatewayURL = "https://www.demo-tracker.example/" + sqldemo.sqldatabase.DatabaseNameProperty + "/gateway/" + sqltableEmailMessage.MessageId.Data.ToString() + ".jpg";
                        strFooterHtml = "<img name=\"SybeTro Msg Footer\" alt=\"Powered by SybeTro\" border=\"0\" src=\"" + strGatewayURL + "\">";
                        strFooterText = "\n<br>\n<br><center><div><a href=\"https://www.demo-mailer.example?source=customer_email\">" + strFooterHtml + "</a></div></center></body></html>";
                        //
                        // Send out the email message.
                        //
                        strFullMessageHtml = "<html><head></head><body>\n" + sqltableEmailMessage.BodyHtml.Text + "\n" + strFooterText;
                        // Each sent message gets the same footer and copy handling as in
                        // SendConfirmationMessages.
                        TrlCore_Util.EmailFromMarketingDirector(context, sqldemoparticipant.sqlvoter.EmailAddress.Text, sqltableEmailMessage.Subject.Text, strFullMessageHtml, sqltableEmailMessage.BodyText.Text, flgForceSmtpSend);
                        //
                        // Send out the email message to our secret email address - this is so we have a consolidated copy
                        // that we can use to see the messages that were sent - since we cannot access the voters email archives.
                        //
                        strFullMessageHtml = "<html><head></head><body>\n" + sqltableEmailMessage.BodyHtml.Text + "\n</body></html>";
                        strSubject = sqltableEmailMessage.Subject.Text + " [sent to " + sqldemoparticipant.sqlvoter.EmailAddress.Text + "]";
                        TrlCore_Util.EmailFromMarketingDirector(context, TrlCore_EmailAddress.Joel, strSubject, strFullMessageHtml, sqltableEmailMessage.BodyText.Text, flgForceSmtpSend);
                    }
                }
            }
        } // SendMessages
    } // Class
} // Namespace
