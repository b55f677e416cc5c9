/*
 * Loads one voter into the contact card. If the card is not in TBData mode and an id is given, the
 * record is locked first. Next, every related SqlTable gets its joins and selected columns, builds
 * its data table, and the voter is given the tables its calculated columns draw on. An id of zero
 * stops after this setup. Otherwise all reads are batched between SqlGroupOpen and SqlGroupClose,
 * and the results feed the address copies, photo, pledge details and read-only decision.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;
using TrlDeskNet;

using FecDisclosure;

using Janus.Windows.Schedule;

using Microsoft.Web.WebView2.Core;



using Excel = Syncfusion.XlsIO;

namespace TrlDeskNet
{
public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
{

  /// <summary>
  /// Returns 2 when the lock fails, 1 when no voter row comes back, and 0 in every other case,
  /// including the setup-only call with intVoterId 0. Every table below has its joins and columns
  /// set before its CreateDataTable call, and only afterwards is it handed to sqlvoter or read.
  /// </summary>
  public override int    Read                           (int intVoterId)
  { int                  e;
    string               s;
    int                  x;

    // The lock is taken only outside TBData mode and only for a real id. A missing progress label
    // skips the progress steps but not the lock.
    if (TBData == false)
      { if (intVoterId != 0)
          { if (ctlProgressLabel != null)
              { if (ctlProgressBar != null)
                  ctlProgressBar.PerformStep();
                // Together with the single step above, the loop below adds two more steps (x = 1
                // and 2), so locking accounts for three steps in all.
                ctlProgressLabel.Text = "Locking "
                                      + context.global.VoterTitle
                                      + "...";
                if (ctlProgressBar != null)
                  { for (x=1;x<3;x++)
                      ctlProgressBar.PerformStep();
                  }
              }
            e = LockVoter(null,intVoterId);
            // A failed lock ends the method before any table is prepared or read.
            if (e != 0) return 2; 
      }   }

    if (ctlProgressLabel != null) 
      ctlProgressLabel.Text = "Preparing SQL read...";
    if (ctlProgressBar != null) 
      ctlProgressBar.PerformStep();

    Read_Prepare_Voter();


    /* Join Address to SqlVoterAddress
     *
     *  A) Whittle down to just TrlCore_SqlTable_Address required for auto address matching
     *  
     */

    sqladdress = sqlvoteraddress.Join_Address();
    // Link-table columns come first. The Include flag and the role flags (main home, mailing,
    // registration and so on) describe how each address belongs to this contact.
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Include);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.ContactAddressId);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.AddressId);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.ContactId);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_DefaultDisplay);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_Former);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_OtherHome);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_Mailing);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_OtherWork);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_MainHome);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_MainWork);
    sqlvoteraddress.SelectColumn (sqlvoteraddress.Flag_Registration);

    { sqlvoteraddress.SelectColumn (sqladdress.AddressId);

    // Address columns are selected onto sqlvoteraddress from the joined sqladdress, so each link
    // row also carries the full address. That joined table is later copied into the home, work,
    // mailing and registration tables.
    sqlvoteraddress.SelectColumn (sqladdress.AddressTypeId);
    sqlvoteraddress.SelectColumn (sqladdress.BlockNumber);
    sqlvoteraddress.SelectColumn (sqladdress.BypassAddressConform);
    sqlvoteraddress.SelectColumn (sqladdress.CD);
    sqlvoteraddress.SelectColumn (sqladdress.City);
    sqlvoteraddress.SelectColumn (sqladdress.CityCouncilDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Commissioner_PoliceJuryDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.County);
    sqlvoteraddress.SelectColumn (sqladdress.CountyCode);
    sqlvoteraddress.SelectColumn (sqladdress.HospitalDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Judicial_AppealsCourtDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Judicial_DistrictCourtDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Judicial_JusticeofPeaceDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Judicial_SupremeCourtDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.Latitude);
    sqlvoteraddress.SelectColumn (sqladdress.Longitude);
    sqlvoteraddress.SelectColumn (sqladdress.LD);
    sqlvoteraddress.SelectColumn (sqladdress.MailCarrierRoute);
    sqlvoteraddress.SelectColumn (sqladdress.MailDeliveryPoint);
    sqlvoteraddress.SelectColumn (sqladdress.NationCode);
    sqlvoteraddress.SelectColumn (sqladdress.ParkDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.PrecinctCode);
    sqlvoteraddress.SelectColumn (sqladdress.PrecinctName);
    sqlvoteraddress.SelectColumn (sqladdress.SchoolDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.SchoolSub_BoardDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.SD);
    sqlvoteraddress.SelectColumn (sqladdress.SoilWaterDistrict);
    sqlvoteraddress.SelectColumn (sqladdress.State);
    sqlvoteraddress.SelectColumn (sqladdress.Street);
    sqlvoteraddress.SelectColumn (sqladdress.Street2);
    sqlvoteraddress.SelectColumn (sqladdress.Street3);
    sqlvoteraddress.SelectColumn (sqladdress.StreetFraction);
    sqlvoteraddress.SelectColumn (sqladdress.StreetName);
    sqlvoteraddress.SelectColumn (sqladdress.StreetNumber);
    sqlvoteraddress.SelectColumn (sqladdress.VoterWardCode);
    sqlvoteraddress.SelectColumn (sqladdress.ZipCode);
    sqlvoteraddress.SelectColumn (sqladdress.ZipCode5);

    sqlvoteraddress.SelectColumn (sqladdress.User01);
    sqlvoteraddress.SelectColumn (sqladdress.User02);
    sqlvoteraddress.SelectColumn (sqladdress.User03);
    sqlvoteraddress.SelectColumn (sqladdress.User04);
    sqlvoteraddress.SelectColumn (sqladdress.User05);
    sqlvoteraddress.SelectColumn (sqladdress.User06);
    sqlvoteraddress.SelectColumn (sqladdress.User07);
    sqlvoteraddress.SelectColumn (sqladdress.User08);
    sqlvoteraddress.SelectColumn (sqladdress.User09);
    sqlvoteraddress.SelectColumn (sqladdress.User10);
      
    // The data table is built only after both the link columns and the address columns have been
    // selected.
    sqlvoteraddress.CreateDataTable();
    }






    // The pledge header is joined to the strength type and outer-joined to the event, so
    // StrengthDesc, EventId and EventName can be selected next to the header's recurrence and
    // amount columns.
    sqlpledgeheader.Join_PledgeStrength();
    sqlpledgeheader.JoinOuter_Event();
    sqlpledgeheader.SelectColumn (sqlpledgeheader.sqlpledgestrengthtype.StrengthDesc);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.PledgeHeaderId);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.DayOfMonth);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.DayOfWeek);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.Interval);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.MonthOfYear);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.OccurrenceInMonth);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.EndAfterOccurrences);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.PledgeDate);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.OriginalAmount);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.Amount);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.AmountReceived);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.AmountWrittenOff);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.AmountOpen);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.PledgeNote);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.EventId);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.DailyRecurrenceMode);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.PledgeStrength);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.RecurrenceEndMode);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.RecurrenceType);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.ReminderType);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.IsRecurring);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.VoterId);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.RecurrenceEndType);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.UseEndTime);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.NumberScheduledPayments);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.FirstScheduledPaymentDate);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.LastScheduledPaymentDate);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.sqlevent.EventId);
    sqlpledgeheader.SelectColumn (sqlpledgeheader.sqlevent.EventName);
    sqlpledgeheader.CreateDataTable();

   /* Define sqlpledgedetail
    *
    */
    sqlpledgedetail.Join_PledgeHeader();
    sqlpledgedetail.SelectColumn (sqlpledgedetail.VoterId);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.OriginalAmountLegacy);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.AmountReceived);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.Amount);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.AmountWrittenOff);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.AmountOpen);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.DateDue);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.DatePaid);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.PledgeHeaderId);
    sqlpledgedetail.SelectColumn (sqlpledgedetail.PledgeDetailId);
    // Contingent and Note are added only in internal marketing mode, so the pledge detail table
    // has two more columns there than elsewhere.
    if (context.global.IsInternalMarketingMode == true)
      { sqlpledgedetail.SelectColumn (sqlpledgedetail.Contingent);
        sqlpledgedetail.SelectColumn (sqlpledgedetail.Note);
      }

    sqlpledgedetail.SelectColumn (sqlpledgedetail.sqlpledgeheader.VoterId);
    // Set before CreateDataTable, so the data rows are built with this setting in place.
    sqlpledgedetail.ProvideTagInDataRow = true;
    sqlpledgedetail.CreateDataTable();


    // The contribution table is built one of two ways. The teaching-lab mode or the new receipt
    // logic uses the data grid unit's static preparation on the existing sqlcontribution.
    // Otherwise a fresh table on sqlvoter's database gets its outer joins and the grid panel's
    // columns.
    if (context.global.ApplMode == TrlCore_Enum.ApplMode.RapidSuiteTeachingLabDesk || context.global.UseNewReceiptLogic == true)
         {
           TrlDesk_DataGridUnit_Contribution.PrepareStatic_SystemSelect (context,
                                                                         sqlcontribution);

          sqlcontribution.CreateDataTable();
          // In this branch the deposit table is taken from the contribution's existing sqldeposit;
          // the other branch takes it from JoinOuter_Deposit's return value.
          sqldeposit = sqlcontribution.sqldeposit;
     }
    else { sqlcontribution = new TrlCore_SqlTable_Contribution (context,sqlvoter.sqldatabase); 

           // The reference is registered on the newly created table, which replaces whatever
           // sqlcontribution held before.
           sqlcontribution.RegisterReference       (this);

           sqlcontribution.JoinOuter_Committee();
           sqldeposit = sqlcontribution.JoinOuter_Deposit();
           sqlcontribution.JoinOuter_Election();
           sqlcontribution.JoinOuter_Event();

          TrlDesk_GridPanel_Contribution.SelectColumns (context,
                                                        sqlcontribution);
          sqlcontribution.CreateDataTable();
        }


      // Assigned after the branch so sqlvoter receives whichever contribution table the branch
      // left in place.
      sqlvoter.sqlcontributionCalc = sqlcontribution;
 

      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.Amount);
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.ContributionId);
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.PledgeContributionId);
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.PledgeHeaderId);
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.PledgeDetailId);
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.ContactId);
      // DateDue comes through the pledge detail join, giving each pledge-to-contribution link its
      // due date.
      sqlpledgecontribution.SelectColumn (sqlpledgecontribution.sqlpledgedetail.DateDue);      
      sqlpledgecontribution.CreateDataTable();

      // The same detail and contribution tables are given to both the pledge header and sqlvoter,
      // so both calculate from the same rows.
      sqlpledgeheader.sqlpledgedetailCalc = sqlpledgedetail;
      sqlpledgeheader.sqlpledgecontributionCalc = sqlpledgecontribution;

      sqlvoter.sqlpledgeheaderCalc = sqlpledgeheader;
      sqlvoter.sqlpledgedetailCalc = sqlpledgedetail;
      sqlvoter.sqlpledgecontributionCalc = sqlpledgecontribution;

      
   /* Refund                              
    *                                      
    */                                     
      sqlcontributionrefund.CreateDataTable();


   /* DocumentReference
    *                                      
    */


    Read_Prepare_VoterDocument();


    /* Log's Contact Join
     *
     */

    s = ExtCore_SqlTable.StringFromRelation (context,
                                             sqllog.CreateId,
                                             "=",
                                             sqlvoterJoinLog.ContactId);
                                             
    // The relation string above matches the log's CreateId to sqlvoterJoinLog.ContactId. The outer
    // join therefore gives each log row its creator's FirstLastName, and entries with no matching
    // creator are still returned.
    sqllog.JoinOuter (sqlvoterJoinLog,s);
    sqllog.SelectColumn (sqlvoterJoinLog.FirstLastName);



   /* Log
    *
    */
    sqllog.JoinOuter_LogType();
    // SuppressDisplay comes from the log type join and is available on every log row.
    sqllog.SelectColumn (sqllog.sqllogtype.SuppressDisplay);
    // Reminder columns are joined and selected only while reminders are live.
    if (context.global.IsRemindersLive == true) 
      { sqllog.JoinOuter_Reminder();
        sqllog.SelectColumn (sqllog.sqlreminder.ReminderId);
        sqllog.SelectColumn (sqllog.sqlreminder.ReminderDate);
        sqllog.SelectColumn (sqllog.sqlreminder.Subject);
        sqllog.SelectColumn (sqllog.sqlreminder.Completed);
      }

    sqllog.CreateDataTable();
    // The log table is handed to sqlvoter only after its data table exists.
    sqlvoter.sqllogCalc = sqllog;



   /* UDC
    *
    */
    sqlvoterattributeassignment.CreateDataTable();
    // The attribute assignment table gets no extra joins or columns before being built and handed
    // to sqlvoter.
    sqlvoter.sqlvoterattributeassignmentCalc = sqlvoterattributeassignment;


   /* VoterHistory (join to voterelection)
    *
    */
    sqlvoterhistory.Join_VoterElection();
    // Each history row is joined to its election, so ElectionDate and ElectionName sit beside the
    // voted type and party.
    sqlvoterhistory.SelectColumn (sqlvoterhistory.VoterHistoryId);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.VoterId);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.VotedTypeId);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.VoterElectionId);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.PartyId);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.sqlvoterelection.ElectionDate);
    sqlvoterhistory.SelectColumn (sqlvoterhistory.sqlvoterelection.ElectionName);
    sqlvoterhistory.CreateDataTable();



    /* EmailMessage 
     * 
     */

   sqlemailmessage.JoinOuter_Campaign();
      
   // The full message table selects both the message bodies and the campaign bodies, along with
   // the sending, confirmation and click-tracking dates.
   sqlemailmessage.SelectColumn (sqlemailmessage.MessageId);
   sqlemailmessage.SelectColumn (sqlemailmessage.DateCreated);
   sqlemailmessage.SelectColumn (sqlemailmessage.DateSubmittedToHurricane);
   sqlemailmessage.SelectColumn (sqlemailmessage.DateSentByHurricane);
   sqlemailmessage.SelectColumn (sqlemailmessage.AddressFrom);
   sqlemailmessage.SelectColumn (sqlemailmessage.AddressFromName);
   sqlemailmessage.SelectColumn (sqlemailmessage.AddressTo);
   sqlemailmessage.SelectColumn (sqlemailmessage.AddressCc);
   sqlemailmessage.SelectColumn (sqlemailmessage.ClickedLinkCount);
   sqlemailmessage.SelectColumn (sqlemailmessage.CreateVoterId);
   sqlemailmessage.SelectColumn (sqlemailmessage.VoterId);
   sqlemailmessage.SelectColumn (sqlemailmessage.Subject);
   sqlemailmessage.SelectColumn (sqlemailmessage.BulkMail);
   sqlemailmessage.SelectColumn (sqlemailmessage.CampaignId);
   sqlemailmessage.SelectColumn (sqlemailmessage.BodyHtml);
   sqlemailmessage.SelectColumn (sqlemailmessage.BodyText);
   sqlemailmessage.SelectColumn (sqlemailmessage.RequestConfirmation);
   sqlemailmessage.SelectColumn (sqlemailmessage.DateConfirmed);
   sqlemailmessage.SelectColumn (sqlemailmessage.DateOpened);	
   sqlemailmessage.SelectColumn (sqlemailmessage.sqlemailcampaign.EmailCampaignId);
   sqlemailmessage.SelectColumn (sqlemailmessage.sqlemailcampaign.CampaignName);	
   sqlemailmessage.SelectColumn (sqlemailmessage.sqlemailcampaign.BodyHtml);	
   sqlemailmessage.SelectColumn (sqlemailmessage.sqlemailcampaign.BodyText);	

   sqlemailmessage.CreateDataTable();

   // The Dash table selects a narrower set of columns. It is the message table read in the group
   // below and given to sqlvoter for its calculated columns.
   sqlemailmessageDash.JoinOuter_Campaign();                                            sqlemailmessageDash.SelectColumn (sqlemailmessageDash.MessageId);
   sqlemailmessageDash.SelectColumn (sqlemailmessageDash.DateSubmittedToHurricane);     sqlemailmessageDash.SelectColumn (sqlemailmessageDash.ClickedLinkCount);  
   sqlemailmessageDash.SelectColumn (sqlemailmessageDash.BulkMail);                     sqlemailmessageDash.SelectColumn (sqlemailmessageDash.DateOpened);        
   sqlemailmessageDash.CreateDataTable();
   sqlvoter.sqlemailmessageCalc = sqlemailmessageDash;





   /* VoterAddress: AddressHome
    *
    */
    sqlvoterJoin.JoinOuter_HomeAddress();



   /* Voter Address - other
    *
    */
    sqlvoteraddressOther = new TrlCore_SqlTable_VoterAddress (context);


    // A new other-address table is created on each call and joined to the voter, so each address
    // can show the name and birth date of a contact linked to it.
    sqlvoteraddressOther.Join_Voter();
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.ContactId);
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.LastName);
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.FirstName);
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.MiddleName);
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.LastFirstMiddleName);
    sqlvoteraddressOther.SelectColumn (sqlvoteraddressOther.sqlvoter.BirthDate);
      





   /* VoterRelation
    *
    */
    
    if (IsInternalMarketingMode == true)
      { Datagridunitvoterrelation          = new TrlDesk_DataGridUnit_VoterRelation (context);
        // The relation grid unit is created only in internal marketing mode. It is prepared
        // against sqlvoter, and its table and card are linked back to this card.
        Datagridunitvoterrelation.VoterId  = intVoterId;
        Datagridunitvoterrelation.Prepare (sqlvoter);
        sqlvoterrelation                   = Datagridunitvoterrelation.sqlvoterrelation;
        sqlvoterrelation.panelformOwner_Actual = this;
        Datagridunitvoterrelation.Cardvoter= this;
      }



    // Runs after every Calc table above has been assigned, so the calculated columns have their
    // source tables.
    sqlvoter.DefineCalcColumns();


    // A zero id only sets up the tables. It refreshes the period settings and returns 0 without
    // locking or reading anything.
    if (intVoterId == 0)
      { RefreshPeriodSettings();
        return 0;
      }
  

   /* Read 
    */
      
    if (ShowPage_Contribution == true) 
      { if (context.global.PledgeManagementModuleActive == true)
          ShowPage_Pledges = true;
      }

    // Just above, the pledges page is forced on when contributions are shown and the pledge module
    // is active. Every read queued until SqlGroupClose runs as one group.
    SqlGroupOpen();

      // A single integer parameter holds the voter id and is shared by every read in the group.
      ExtCore_SqlParm sqlparmVoterId = SqlGroupAddParm_Integer (intVoterId);
      SqlGroupRead (sqlvoter, sqlvoter.SelectIdFiltered(sqlparmVoterId));


      // The sort order is set before the read is queued, so addresses come back in the order the
      // contact card uses.
      sqlvoteraddress.SetSortOrderForContactCard();
      SqlGroupRead (sqlvoteraddress, sqlvoteraddress.SelectRowsForVoter(sqlparmVoterId));

      // Contributions are read only when their page is shown. They are limited to the logged-on
      // user's CommitteeId, and pledge-contribution links are read only while the pledge module is
      // active.
      if (ShowPage_Contribution == true)
        { if (sqlcontribution != null)
            SqlGroupRead (sqlcontribution, sqlcontribution.SelectRowsForVoter_DateSequence(context.global.sqluserLogon.CommitteeId.Data,sqlparmVoterId));

          if (context.global.PledgeManagementModuleActive == true)
            SqlGroupRead (sqlpledgecontribution, sqlpledgecontribution.SelectRowsForVoter(sqlparmVoterId));
        }
      
      if (ShowPage_Refund == true)
        SqlGroupRead (sqlcontributionrefund, sqlcontributionrefund.SelectRowsForVoter_DateSequence(sqlparmVoterId));
      // Documents and dashboard messages are read on every call, whichever pages are shown.
      SqlGroupRead (sqlvoterdocument, sqlvoterdocument.SelectRowsForOwnerAndCommon(sqlparmVoterId));
      SqlGroupRead (sqlemailmessageDash,sqlemailmessageDash.SelectRowsForVoter_ProductionOnly(sqlparmVoterId));
   
      // Pledge details are read through the header. In internal marketing mode they are also
      // ordered by DateDue.
      if (ShowPage_Pledges == true)
        { SqlGroupRead (sqlpledgeheader, sqlpledgeheader.SelectRowsForVoter_DateSequence(sqlparmVoterId));
          SqlGroupRead (sqlpledgedetail, sqlpledgedetail.SelectRowsForVoter_ThruHeader(sqlparmVoterId)); 

          if (IsInternalMarketingMode == true)
            sqlpledgedetail.SetOrder (sqlpledgedetail.DateDue);
        }

      if (ShowPage_Attribute == true)
        SqlGroupRead (sqlvoterattributeassignment, sqlvoterattributeassignment.SelectRowsForVoter(sqlparmVoterId));
      
      // Relation and log rows are read only in internal marketing mode, the same mode in which
      // sqlvoterrelation is created above.
      if (IsInternalMarketingMode == true) 
        { SqlGroupRead (sqlvoterrelation, sqlvoterrelation.SelectRowsForSubject_ExcludeTBUserAndClient(sqlparmVoterId));
          SqlGroupRead (sqllog, sqllog.SelectRowsForOwner_DateSequence ((int)TrlCore_TableClassIds.Voter,sqlparmVoterId));
        }

      // The label changes just before SqlGroupClose. Everything after that call works on the
      // returned tables.
      if (ctlProgressLabel != null) ctlProgressLabel.Text = "Waiting for data from SQL Server...";
    
    SqlGroupClose();



      // Writes the document row count to the console together with the source location of Read.
      ExtCore_Console.WriteLine (context,ExtCore_Debug.GetSourceLoc("Read") + " - sqlvoterdocument.dtable.rows.count = " + this.sqlvoterdocument.dtable.Rows.Count.ToString());


      // The loop runs for x = 1 to 9, adding nine progress steps after the group read.
      if (ctlProgressBar != null)
          { for (x=1;x<10;x++)
              ctlProgressBar.PerformStep();
          }


      // RecordID takes the ContactId of the row just read.
      sqlvoter.RecordID = sqlvoter.ContactId.Data;
    
      e = 0;
      // An empty voter table means either no such voter or a voter hidden by the user's filter.
      // Only on the primary database with ApplyUserFilter on does a new voter table, selecting
      // just ContactId, check whether the record exists. Example: voter 42 exists but is excluded
      // by the filter, so sqlvoter is empty, SqlReadConditional returns 0, and the access-denied
      // message is shown. Every other case reports not found, and all of them return 1.
      if (sqlvoter.dtable.Rows.Count == 0)
          {if (sqlvoter.sqldatabase == context.global.sqldatabasePrimary &&
               TrlCore_Context_ExtensionMethods.GlobalDesk(context).sqluserLogon.ApplyUserFilter.Data == true)
          {
              TrlCore_SqlTable_Voter sqlvoteronly;

              sqlvoteronly = new TrlCore_SqlTable_Voter(context,sqlvoter.sqldatabase);
              sqlvoteronly.SelectColumn(sqlvoteronly.ContactId);

              e = sqlvoteronly.SqlReadConditional(null, intVoterId);

              if(e == 0)
                  ExtDesk_Util.DisplayError(this,"The " + context.global.VoterTitle.ToLower() + " was found, but unfortunately, cannot be displayed.  You have an active filter associated with your profile such that access to this record is denied.");
              else
                  ExtDesk_Util.DisplayError(this,context.global.VoterTitle.ToLower() + " number " + intVoterId.ToString() + " not found.");
          }
          else
              ExtDesk_Util.DisplayError(this,context.global.VoterTitle.ToLower() + " number " + intVoterId.ToString() + " not found.");
        return 1;
      }


      // A contact that is not an individual gets its primary contact prepared and then read.
      if (sqlvoter.IsIndividual() == false)
        { Read_Prepare_PrimaryContact();
          Read_PrimaryContact();
        }      




    // Get Addresses

      if (sqlvoter.AddressMainHomeId.Data != 0)
          { sqlvoteraddress.FindRow(sqlvoteraddress.AddressId,sqlvoter.AddressMainHomeId.Data);
            // Each address id that is set is looked up among this voter's address rows. When a row
            // is found, its joined address is copied into the home table; an id of zero or a
            // missing row leaves that table untouched.
            if (sqlvoteraddress.drow != null)
                sqladdressHome.CopySelected (sqlvoteraddress.sqladdress,true,true);
      }

    if (sqlvoter.AddressMainWorkId.Data != 0)
          { sqlvoteraddress.FindRow(sqlvoteraddress.AddressId,sqlvoter.AddressMainWorkId.Data);
            // Same lookup as for home, using the main work address id and filling sqladdressWork.
            if (sqlvoteraddress.drow != null)
                sqladdressWork.CopySelected (sqlvoteraddress.sqladdress,true,true);
      }


    if (sqlvoter.AddressMailingId.Data != 0)
          { sqlvoteraddress.FindRow(sqlvoteraddress.AddressId,sqlvoter.AddressMailingId.Data);
            // Same lookup, using the mailing address id and filling sqladdressMailing.
            if (sqlvoteraddress.drow != null)
                sqladdressMailing.CopySelected (sqlvoteraddress.sqladdress,true,true);
      }



    if (sqlvoter.AddressRegistrationId.Data != 0)
          { sqlvoteraddress.FindRow(sqlvoteraddress.AddressId,sqlvoter.AddressRegistrationId.Data);
            // Same lookup, using the registration address id and filling sqladdressRegistration.
            if (sqlvoteraddress.drow != null)
                sqladdressRegistration.CopySelected (sqlvoteraddress.sqladdress,true,true);
      }

      
    // A small photo is created only when the voter has a document and that document has no small
    // photo yet.
    if (sqlvoter.DocumentId.Data != 0)
      { if (sqlvoter.sqldocument.SmallPhoto.Data == null)
            Read_CreateSmallPhoto();
      }

      
      // Pledge details are processed only when the pledges page is shown, including when it was
      // forced on before the group read.
      if (ShowPage_Pledges == true)
        Read_Prolog_PledgeDetails();


    // For the contact with id 1, a non-developer always gets a read-only card. A developer is
    // shown a message if the card is already read-only; otherwise the flag is set to false.
    if (sqlvoter.ContactId.Data == 1) 
      { if (context.global.Developer == true)
          { if (ReadOnlyFlag == true)
              { MessageBox.Show ("Was set to read only, most likely locked by another " + context.global.VoterTitle);
              }
            else ReadOnlyFlag = false;
          }
        else ReadOnlyFlag = true;                
      }
      


    // e was reset to 0 before the empty-table check, and that check returns 1 on its own path, so
    // this line always returns 0.
    return e;
  }
}
}
