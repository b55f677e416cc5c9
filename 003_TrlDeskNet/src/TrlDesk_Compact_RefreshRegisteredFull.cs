/*
 * Refreshes the committee's client voter and address tables from the state voter database that
 * matches the committee's state. ActionProcess runs a fixed sequence of phases. Addresses and
 * voters from both databases are loaded into memory and sorted into DataViews. The two sides are
 * then cross-linked by id: client rows get CentralAddressId or CentralContactId, and central rows
 * get ClientAddressId or ClientContactId in memory. Later phases read these links to update
 * political fields, move registration addresses, insert missing rows and tag each voter with
 * result attributes. Several phases point sqladdress_central.dataview at one of three prepared
 * views, so each phase must set the view it needs before searching.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using TrlCore;

using ExceptionExtensions = ExtCore.ExceptionExtensions;

namespace TrlDeskNet
{
  /// <summary>
  /// A process panel whose Action button runs the refresh. Its fields hold the loaded tables, the
  /// views built over them and the attribute ids created for the run. All phases share these
  /// fields, so the phases work only in the order ActionProcess calls them.
  /// </summary>
  public class TrlDesk_Compact_RefreshRegisteredFull : TrlDesk_Panel_Process
  {
    public bool ExceptionRecordCreated;

    public ExtDesk_CheckBox ctlAddressesConformed;
    public ExtDesk_CheckBox ctlAddressesMerged;
    public ExtDesk_CheckBox ctlStateIsCorrect;
    public ExtDesk_CheckBox ctlVotersMergedBySOS;
    public ExtDesk_GroupBox ctlFilter;
    public ExtDesk_GroupBox ctlVerify;
    public ExtDesk_TextBox ctlCD;
    public ExtDesk_TextBox ctlCity;
    public ExtDesk_TextBox ctlCounty;
    public ExtDesk_TextBox ctlCountyCode;
    public ExtDesk_TextBox ctlCountyDistrict;
    public ExtDesk_TextBox ctlLD;
    public ExtDesk_TextBox ctlPctCode;
    public ExtDesk_TextBox ctlPublicSvcCommission;
    public ExtDesk_TextBox ctlSchoolDistrict;
    public ExtDesk_TextBox ctlSD;
    public ExtDesk_TextBox ctlState;
    public ExtDesk_TextBox ctlWard;
    public ExtDesk_TextBox ctlSQLWhere;

    /// <summary>
    /// Attribute ids filled in by CreateAttributes. They stay 0 until it runs, so every phase that
    /// creates assignments must come after it.
    /// </summary>
    public int Attr_SOSAddressChangedHome;
    public int Attr_SOSAddressChangedMailing;
    public int Attr_SOSAddressChangedRegistration;
    public int Attr_SOSAddressChangedWork;
    public int Attr_SOSAlreadyCorrect;
    public int Attr_SOSInDBPriorTo;
    public int Attr_SOSInserted;
    public int Attr_SOSNotFound;
    public int Attr_SOSNotFound_Not;
    public int Attr_SOSNotIndividual;
    public int Attr_SOSNoVoterNumber;
    public int Attr_SOSOutsideOfDistrict;
    public int Attr_SOSUpdated;
    public int Attr_SOSWithinDistrict;

    /// <summary>
    /// Counts of links made by the four Find phases. Each is raised once per linked row, and
    /// nothing in this class resets them.
    /// </summary>
    public int CentralAddressRecordsFound;
    public int CentralVoterRecordsFound;
    public int ClientAddressRecordsFound;
    public int ClientVoterRecordsFound;
    /// <summary>
    /// FullIdentity is sorted by AddressId over all central addresses. FullStreet is sorted by
    /// nation, state, city and the three street lines. FilteredIdentity is sorted by AddressId but
    /// holds only the addresses that pass the grid jurisdiction filter. Each view is assigned to
    /// sqladdress_central.dataview before the phase that needs it.
    /// </summary>
    public DataView DataviewCentralAddressFilteredIdentity;
    public DataView DataviewCentralAddressFullIdentity;
    public DataView DataviewCentralAddressFullStreet;
    /// <summary>
    /// Connection opened on the state database by Process_PrepareCentralDatabase. The central
    /// tables themselves are bound to sqldatabase_central.
    /// </summary>
    public ExtCore.ExtCore_SqlConn sqlconn_central;
    public TrlCore.TrlCore_SqlDatabase sqldatabase_central;
    /// <summary>
    /// sqladdress_central reads from the state database and carries ClientAddressId as its link
    /// column. sqladdress_client reads the committee database and carries CentralAddressId and
    /// UpdateDate.
    /// </summary>
    public TrlCore_SqlTable_Address sqladdress_central;
    public TrlCore_SqlTable_Address sqladdress_client;
    /// <summary>
    /// The filtered central table holds only voters whose registration address passes the SQL
    /// jurisdiction filter. The full central table holds every state voter, and the client table
    /// holds every committee voter. sqlvoteraddress_client holds the voter-to-address link rows
    /// with their role flags.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter_centralfiltered;
    public TrlCore_SqlTable_Voter sqlvoter_centralfull;
    public TrlCore_SqlTable_Voter sqlvoter_client;
    public TrlCore_SqlTable_VoterAddress sqlvoteraddress_client;

    //
    // Set for states whose SOS voter numbers are only unique within a county
    //
    public bool QualifySOSNumberByCountyCode = false;
    public bool QualifySOSNumberByCountyName = false;

    //
    // Related to matching of county/id combinations above.
    //
    public int NumberCentralVotersAttemptedMatch_Duplicate = 0;
    public int NumberCentralVotersMatched_Duplicate = 0;
    public int NumberClientVotersAttemptedMatch_Duplicate = 0;
    public int NumberClientVotersMatched_Duplicate = 0;

    public TrlDesk_Compact_RefreshRegisteredFull(TrlCore.TrlCore_Context context, Control controlOwner)
      : base(context, controlOwner)
    {
      WindowId = 51826;
      WindowPreferenceVersion = 1;
    }

    /// <summary>
    /// Actions to take when Action button is clicked
    /// 
    ///   ctlVerify => [Addresses conformed] [Addresses merged] [Voters merged] [That the state value stored in the committee record is correct]
    ///   ctlFilter
    /// 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventargs"></param>
    /// <returns></returns>
    public override DialogResult ActionProcess(object sender, EventArgs eventargs)
    {
      //
      // Verify that the committee state is supported
      //
      switch (context.global.sqlcommitteeLogon.State.Text)
      {
        // An unlisted state only shows this message here. The state is checked again by
        // Process_PrepareCentralDatabase and by PrepareTable_SelectAddressColumns, which throw for
        // states they do not list.
        default:
          ExtDesk_Util.DisplayError("This routine has not yet been developed for this state.  Please talk to Pat.");
          break;
        // For LA and NC, a voter number that appears on several rows is resolved by the county
        // code of the registration address. The Find phases and UpdateExistingVoterRecords test
        // this flag to choose that path.
        case "LA":
        case "NC":
          QualifySOSNumberByCountyCode = true;
          break;
        case "AK":
        case "AR":
        case "CO":
        case "DC":  // added this so District of Columbia would work
        case "FL":
        case "ID":
        case "IN":
        case "MI":
        case "MN":
        case "MO":
        case "NJ":
        case "NY":
        case "OH":
        case "OK":
        case "RI":
        case "VT":
        case "WA":
          break;
      }

      // All four prerequisite boxes must be ticked, otherwise the run returns Abort before
      // anything is loaded. The matching below compares street text, zip codes and voter numbers
      // for exact equality.
      if (ctlAddressesConformed.Checked
        && ctlAddressesMerged.Checked
        && ctlVotersMergedBySOS.Checked
        && ctlStateIsCorrect.Checked)
      {
      }
      else
      {
        ExtDesk_Util.DisplayError(this, "Please verify that you have completed all prerequisites.");
        return DialogResult.Abort;
      }

      // Sets up the overall progress bar before any phase calls StepOverall.
      ResetOverall(25);

      // Each phase reads the filter boxes again, so disabling them keeps the count query, the
      // loads and the grid view on the same criteria. The finally block enables them again on
      // every exit, including the early Abort returns and any other exception.
      ctlVerify.Enabled = false;
      ctlFilter.Enabled = false;
      try
      {
        //
        // Get schema and prepare tables
        //
        Process_PrepareCentralDatabase();

        // The central database must already be chosen, because this check reads the committee row
        // of that database. A nonzero result means an error message was already shown.
        var flgRc = VerifyAddressConformMethodSetAndCompatible();
        if (flgRc != 0) return DialogResult.Abort;

        // Each table definition must exist before its load. The central tables bind to
        // sqldatabase_central, set two steps earlier. The filtered voter table joins the
        // registration address so that the SQL filter can name its columns.
        PrepareTable_AddressClient();
        PrepareTable_AddressCentral();
        PrepareTable_VoterCentralFull();
        PrepareTable_VoterCentralFiltered();
        PrepareTable_VoterClient();
        PrepareTable_VoterAddressClient();

        //
        // Check for minimum number of records
        //
        {
          // The count uses the same SQL jurisdiction filter as LoadCentralVoterRecordsFiltered, so
          // the number shown is the number of central voters the later phases will walk. Declining
          // returns Abort before any record is loaded or written.
          var countc = sqlvoter_centralfiltered.GetCount(null, GetJurisdictionFilter_SQL(sqlvoter_centralfiltered.sqladdressRegistration));
          var str = "Based upon the filtering criteria you entered, ";
          str += $"{ExtCore_Int32.GetFormatted(context, countc)}";
          str += " voter records were found in the state database.  Do you wish to proceed?";

          var drc = ExtDesk_MessageBox.VerifyIntent(this, str);
          if (drc != DialogResult.OK) return DialogResult.Abort;
        }

        // Address phases come first. All four tables are loaded, the views are built over them,
        // and then links are made from the filtered central side and afterwards from the client
        // side. The client identity view is built only when county qualification is on.
        LoadCentralAddressRecords();
        LoadClientAddressRecords();
        CreateCentralAddressFullIdentityView();
        CreateCentralAddressFullStreetView();
        CreateCentralAddressFilteredIdentityView();
        CreateClientAddressFullStreetView();
        if (QualifySOSNumberByCountyCode || QualifySOSNumberByCountyName)
          CreateClientAddressFullIdentityView();
        FindCorrespondingClientAddressRecords();
        FindCorrespondingCentralAddressRecords();

        // Voter phases repeat the same pattern. When a voter number is shared, the voters are told
        // apart by the county codes of their registration addresses, so the address tables and
        // views above must already be in place.
        LoadCentralVoterRecordsFiltered();
        LoadCentralVoterRecordsFull();
        LoadClientVoterRecords();
        LoadClientVoterAddressRecords();
        CreateCentralVoterFilteredSOSView();
        CreateCentralVoterFullSOSView();
        CreateClientVoterFullSOSView();
        CreateClientVoterAddressFullView();
        FindCorrespondingClientVoterRecords();
        FindCorrespondingCentralVoterRecords();

        // CreateAttributes runs first because every later write phase assigns its ids. Existing
        // addresses are updated and missing ones inserted before voters, so each filtered voter's
        // registration address already has a client AddressId.
        CreateAttributes();
        CreateAttributeAssignments_InDBPriorTo();
        UpdateExistingAddressRecords();
        CreateMissingAddressRecords();
        UpdateExistingVoterRecords();
        CreateMissingVoterRecords();

        ExtCore_Util.DisplayResult(context, this, "Refresh of database from Trail Blazer SOS database complete.  Please see SOS-Update attributes in the Source attribute folder for result specifics.");
      }
      catch (ExtCore.ExtCore_CancelException)
      {
        // Only cancellation is turned into a result here. Phases that hold an audit transaction
        // commit it before throwing, so rows written up to that point remain in the database.
        var str = "Refresh operation cancelled by user before completion.";
        ExtCore_Util.DisplayResult(context, this, str);
        return DialogResult.Cancel;
      }
      finally
      {
        ctlVerify.Enabled = true;
        ctlFilter.Enabled = true;
      }

      return DialogResult.OK;
    }

    /// <summary>
    /// Assigns Attr_SOSInDBPriorTo to each loaded client voter except ContactId 1, which marks the
    /// voters that existed before this run. It needs CreateAttributes to have set the id. Voters
    /// inserted later are written through a separate table object, so they never reach this loop.
    /// </summary>
    public void CreateAttributeAssignments_InDBPriorTo()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      ExtCore.ExtCore_SqlConn sqlconn = null;
      TrlCore_SqlTable_VoterAttributeAssignment sqlassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);

      sqlassignment.SelectAll();

      StepOverall("Creating SOS-In-Db-Prior-To attribute assignments...");
      ResetPhase(sqlvoter_client.dtable.Rows.Count);

      // Progress is posted every `steps` rows: stepnum counts up to steps and is reset, while cnt
      // keeps the running total. For example, with steps 500 a message appears at rows 500, 1,000,
      // 1,500 and so on. If steps were 0, no message would appear, because stepnum is already 1
      // when it is first compared.
      steps = ExtCore_Util.GetProgressBlock(context, sqlvoter_client.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;

      // All inserts of this phase share one audit transaction opened here. sqlconn is passed by
      // ref, so later writes use whatever connection the Begin, Checkpoint and Commit calls leave
      // in it.
      sqlvoter_client.BeginAuditTran(100, ref sqlconn, 43303, 0
        , "Create SOS-In-Db-Prior-To Attribute Assignments");

      for (var x = 0; x < sqlvoter_client.dtable.Rows.Count; x++)
      {
        sqlvoter_client.GetData(x);

        if (CancelFlag)
          return;

        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqlvoter_client.dtable.Rows.Count)}" +
            $" voter attribute assignment records created.");
          stepnum = 0;
        }

        // ContactId 1 is skipped here, as in every voter loop of this class.
        if (sqlvoter_client.ContactId.Data == 1)
          continue;

        sqlassignment.SqlInitialize();
        sqlassignment.ContactId.Data = sqlvoter_client.ContactId.Data;
        sqlassignment.AttributeId.Data = Attr_SOSInDBPriorTo;
        sqlassignment.DateTimeSet.Data = DateTime.Now;
        sqlassignment.SqlInsert(sqlconn);

        // Called after each insert so the open audit transaction can be checkpointed as rows build
        // up.
        sqlvoter_client.CheckpointIfLimitReached(ref sqlconn);
      }

      sqlvoter_client.CommitAuditTran(ref sqlconn);
    }

    /// <summary>
    /// - Creates the SOS update folders and attributes in the client database.
    /// </summary>
    public void CreateAttributes()
    {
      // Folders and attributes are created inside their own audit transaction, which is committed
      // at the end of the method.
      ExtCore_SqlConn cone = null;

      // Start transaction
      sqlvoter_client.BeginAuditTran(ref cone, 43303, 0, "Create SOS Update Attributes");

      //
      // Create Folders
      //
      var fullDateTime = DateTime.Now;
      // The folder name carries the run's time to the second, so each run normally gets new
      // folders and its attributes collect only this run's assignments. Two runs started in the
      // same second would produce the same folder name.
      var fsdate = fullDateTime.ToString("yyyy/MM/dd HH:mm:ss");
      var fldrSosUpdate = "SOS Update " + fsdate;

      // Source folder that holds every result attribute except Attr_SOSNotFound_Not.
      var idfolderSosUpdate = TrlCore_SqlTable_VoterAttribute.CreateFolderIfNotFound(context, cone
        , (int)TrlCore_Enum_Attr.Source, fldrSosUpdate);
      // A second folder with the same name is created under the Not folder. It holds
      // only Attr_SOSNotFound_Not, which shares its title with Attr_SOSNotFound in the Source
      // folder.
      var idfolderSosUpdateNot = TrlCore_SqlTable_VoterAttribute.CreateFolderIfNotFound(context, cone
        , (int)TrlCore_Enum_Attr.Not, fldrSosUpdate);

      //
      // Create Attributes
      //

      Attr_SOSInDBPriorTo = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - In database prior to update");

      // Each id is kept in a field so that later phases can assign it without looking it up again.
      Attr_SOSInserted = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Inserted");
      Attr_SOSUpdated = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Updated");
      Attr_SOSNoVoterNumber = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Voter number missing");
      Attr_SOSNotFound = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Voter number not found in state database");
      Attr_SOSNotIndividual = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Not an individual");
      Attr_SOSAlreadyCorrect = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Update not necessary");
      Attr_SOSAddressChangedRegistration = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Updated registration address");
      Attr_SOSAddressChangedHome = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Updated home address");
      Attr_SOSAddressChangedMailing = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Updated mailing address");
      Attr_SOSAddressChangedWork = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Updated work address");
      Attr_SOSWithinDistrict = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Within district");
      Attr_SOSOutsideOfDistrict = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdate
        , "SOS - Outside of district");
      Attr_SOSNotFound_Not = TrlCore_SqlTable_VoterAttribute.CreateIfNotFound(context, cone, idfolderSosUpdateNot
        , "SOS - Voter number not found in state database");

      sqlvoter_client.CommitAuditTran(ref cone);
    }

    /// <summary>
    /// Creates the filtered identity dataview of central addresses in the jurisdiction.
    /// 
    /// The filter is built from the values entered by the user.
    /// </summary>
    public void CreateCentralAddressFilteredIdentityView()
    {
      // Uses the grid form of the filter because it runs over central addresses already loaded in
      // memory. Sorting by AddressId lets FindCorrespondingClientAddressRecords and
      // CreateMissingAddressRecords walk only the jurisdiction's addresses.
      StepOverall("Building filtered identity dataview for central database addresses...");
      ResetPhase("", 100);

      var idcol = sqladdress_central.AddressId.GridColName;
      var strWhere = GetJurisdictionFilter_Grid(sqladdress_central);
      DataviewCentralAddressFilteredIdentity = sqladdress_central.CreateDataView(strWhere, idcol);

      // The cancel check comes after the view is built, so a cancel request takes effect at the
      // end of this step. The other view builders and loaders do the same.
      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of all central database addresses.
    /// 
    /// The dataview has identity order (AddressId) which permits a quick Find().
    /// </summary>
    public void CreateCentralAddressFullIdentityView()
    {
      StepOverall("Building full identity dataview for central database addresses...");
      ResetPhase("", 100);

      var idcol = sqladdress_central.AddressId.GridColName;
      // An empty filter keeps every central address. This lets addresses of voters outside the
      // jurisdiction still be found by id, in the voter phases and in
      // UpdateExistingAddressRecords.
      DataviewCentralAddressFullIdentity = sqladdress_central.CreateDataView("", idcol);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of all central database addresses ordered by the street columns.
    /// 
    /// Allows for a search of only the street lines (and not the zip code).
    /// </summary>
    public void CreateCentralAddressFullStreetView()
    {
      StepOverall("Building full street dataview for central database addresses...");
      ResetPhase("", 100);

      string colnames;
      // The sort columns must stay in the same order as the keys
      // FindCorrespondingCentralAddressRecords passes to FindRowsUsingViewKeys: nation, state,
      // city, street, street 2, street 3. ZipCode is left out so that all zip variants of one
      // street come back together for the zip passes.
      colnames =
        sqladdress_central.NationCode.GridColName + "," +
        sqladdress_central.State.GridColName + "," +
        sqladdress_central.City.GridColName + ",";
      colnames +=
        sqladdress_central.Street.GridColName + "," +
        sqladdress_central.Street2.GridColName + "," +
        sqladdress_central.Street3.GridColName;

      DataviewCentralAddressFullStreet = sqladdress_central.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of the filtered central voters.
    /// 
    /// Dataview is keyed via VoterNumber.
    /// </summary>
    public void CreateCentralVoterFilteredSOSView()
    {
      StepOverall("Building filtered SOS dataview for central database voters...");
      ResetPhase("", 100);

      // Sorted by VoterNumber, so FindRowsUsingViewKeys can return every filtered row that shares
      // a number. UpdateExistingVoterRecords searches this view to decide between the
      // within-district and outside-district attributes.
      var colnames = sqlvoter_centralfiltered.VoterNumber.GridColName;
      sqlvoter_centralfiltered.dataview = sqlvoter_centralfiltered.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of all central voters.
    /// 
    /// Dataview is keyed via VoterNumber.
    /// </summary>
    public void CreateCentralVoterFullSOSView()
    {
      StepOverall("Building full SOS dataview for central database voters...");
      ResetPhase("", 100);

      // Covers every state voter. A client voter can therefore be linked, and refreshed, even when
      // the registration address lies outside the jurisdiction filter.
      var colnames = sqlvoter_centralfull.VoterNumber.GridColName;
      sqlvoter_centralfull.dataview = sqlvoter_centralfull.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates the identity dataview of all client database addresses.
    /// </summary>
    public void CreateClientAddressFullIdentityView()
    {
      StepOverall("Building full identity dataview for client database addresses...");
      ResetPhase("", 100);

      // Built only when county qualification is on. That is the only case in which
      // sqladdress_client.FindRow is called, to read a client voter's registration address by id.
      sqladdress_client.CreateDataView_Identity();

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of all client database addresses ordered by the street columns.
    /// 
    /// Allows for a search of only the street lines (and not the zip code).
    /// </summary>
    public void CreateClientAddressFullStreetView()
    {
      StepOverall("Building full street dataview for client database addresses...");
      ResetPhase("", 100);

      string colnames;
      // Same key order as the central street view. FindCorrespondingClientAddressRecords searches
      // it with the street fields of each filtered central address.
      colnames =
        sqladdress_client.NationCode.GridColName + "," +
        sqladdress_client.State.GridColName + "," +
        sqladdress_client.City.GridColName + ",";
      colnames +=
        sqladdress_client.Street.GridColName + "," +
        sqladdress_client.Street2.GridColName + "," +
        sqladdress_client.Street3.GridColName;

      sqladdress_client.dataview = sqladdress_client.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a view of voter addresses keyed by ContactId.
    /// </summary>
    public void CreateClientVoterAddressFullView()
    {
      StepOverall("Building full dataview for client database voter address records...");
      ResetPhase("", 100);

      string colnames;
      // Keyed by ContactId, so UpdateExistingVoterAddressRecords can fetch all link rows of one
      // voter with a single lookup.
      colnames = sqlvoteraddress_client.ContactId.GridColName;

      sqlvoteraddress_client.dataview = sqlvoteraddress_client.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Creates a dataview of all client voters.
    /// 
    /// Dataview is ordered by voter number.
    /// </summary>
    public void CreateClientVoterFullSOSView()
    {
      StepOverall("Building full SOS dataview for client database voters...");
      ResetPhase("", 100);

      // Keyed by voter number for FindCorrespondingClientVoterRecords, which can receive several
      // client rows for one number.
      var colnames = sqlvoter_client.VoterNumber.GridColName;
      sqlvoter_client.dataview = sqlvoter_client.CreateDataView("", colnames);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// CreateMissingAddressRecords()
    /// 
    /// - Foreach filtered central database AddressId
    ///   - If address has no client address
    ///     - Copy the central address to the client table
    ///     - Update the central ClientAddressId (in memory)
    /// </summary>
    public void CreateMissingAddressRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      ExtCore_SqlConn sqlconn = null;

      // Inserts go through a separate table object with all columns selected. New rows are
      // therefore not added to sqladdress_client.dtable.
      TrlCore_SqlTable_Address sqladdress = new TrlCore_SqlTable_Address(context);
      sqladdress.SelectAll();
      var dtimetoday = DateTime.Now;

      // Only filtered central addresses are walked, so the client gains addresses inside the
      // jurisdiction only. UpdateExistingVoterRecords inserts any others that it needs.
      sqladdress_central.dataview = DataviewCentralAddressFilteredIdentity;

      //
      // Prepare for progress bar
      //
      StepOverall("Creating missing address records...");
      ResetPhase(sqladdress_central.dataview.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqladdress_central.dataview.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      sqladdress.BeginAuditTran(40, ref sqlconn, 44697, 0
        , "Refresh from state database, creating missing address records");

      for (var y = 0; y < sqladdress_central.dataview.Count; y++)
      {
        //
        // Fetch database row
        //
        sqladdress_central.GetDataThruView(y);

        if (CancelFlag)
        {
          sqladdress.CommitAuditTran(ref sqlconn);
          throw new ExtCore_CancelException(context, "Cancel requested by user");
        }

        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqladdress_central.dataview.Count)}" +
            $" address records processed.");
          stepnum = 0;
        }

        // A nonzero ClientAddressId means one of the two address Find phases already linked this
        // central address.
        if (sqladdress_central.ClientAddressId.Data != 0)
          continue;

        //
        // Create the record
        //
        sqladdress.SqlInitialize();
        // CopySelected copies the columns the central table selected. The address type is set to
        // Unknown, and CreateDate uses the time captured once before the loop, so every row from
        // this run shares one timestamp.
        sqladdress.CopySelected(sqladdress_central);
        sqladdress.AddressTypeId.Data = (int)TrlCore_Enum_AddressType.Unknown;
        sqladdress.CreateDate.Data = dtimetoday;
        try
        {
          sqladdress.SqlInsert(sqlconn);
        }
        catch (SqlException exc)
        {
          // A unique key violation means the client already holds an address with these fields.
          // That row is read back by its street fields and zip code so its AddressId can be used.
          // Any other SQL error is rethrown, which leaves the audit transaction uncommitted here
          // and ends the run.
          if (ExceptionExtensions.GetMessage(exc).IndexOf("UNIQUE KEY constraint") != (-1))  //=> Record already exists.
          {
            sqladdress.AltWhere(sqladdress.NationCode, "=", sqladdress.NationCode.Text);
            sqladdress.AltWhereAnd(sqladdress.State, "=", sqladdress.State.Text);
            sqladdress.AltWhereAnd(sqladdress.City, "=", sqladdress.City.Text);
            sqladdress.AltWhereAnd(sqladdress.Street, "=", sqladdress.Street.Text);
            sqladdress.AltWhereAnd(sqladdress.Street2, "=", sqladdress.Street2.Text);
            sqladdress.AltWhereAnd(sqladdress.Street3, "=", sqladdress.Street3.Text);
            sqladdress.AltWhereAnd(sqladdress.ZipCode, "=", sqladdress.ZipCode.Text);
            sqladdress.SqlRead(sqlconn);
          }
          else
          {
            throw;
          }
        }

        // The id comes either from the insert or from the read-back row. It is stored on the
        // central row so that CreateMissingVoterRecords and UpdateExistingVoterRecords can point
        // voters at it.
        sqladdress_central.ClientAddressId.Data = sqladdress.AddressId.Data;
        sqladdress_central.SetData();                                           //=> necessary to keep the client AddressId on the central row

        sqladdress.CheckpointIfLimitReached(ref sqlconn);
      }

      sqladdress.CommitAuditTran(ref sqlconn);
    }

    /// <summary>
    /// CreateMissingVoterRecords.
    /// 
    /// - Create Attribute Assignment:  SOS-Inserted
    /// - Create Attribute Assignment:  SOS-WithinDistrict
    /// 
    /// </summary>
    public void CreateMissingVoterRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;
      ExtCore_SqlConn sqlconn = null;

      //
      // Prepare records
      //
      var sqlvoter = new TrlCore_SqlTable_Voter(context);
      // Inserts go through a separate all-column table object, so new voters are not added to
      // sqlvoter_client.dtable.
      sqlvoter.SelectAll();

      var sqlcontactattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlcontactattributeassignment.SelectAll();

      var dtimetoday = DateTime.Now;

      //
      // Prepare for progress bar
      //
      StepOverall("Creating missing voter records...");
      // Walks the filtered central table, so only voters inside the jurisdiction are ever
      // inserted.
      ResetPhase(sqlvoter_centralfiltered.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqlvoter_centralfiltered.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      sqlvoter.BeginAuditTran(40, ref sqlconn, 5498, 0
        , "Refresh from state database, creating missing voter records");

      for (int x = 0; x < sqlvoter_centralfiltered.dtable.Rows.Count; x++)
      {
        //
        // Fetch database row
        //
        sqlvoter_centralfiltered.GetData(x);

        if (CancelFlag)
        {
          sqlvoter.CommitAuditTran(ref sqlconn);
          throw new ExtCore_CancelException(context, "Cancel requested by user");
        }

        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqlvoter_centralfiltered.dtable.Rows.Count)}" +
            $" voter records processed.");
          stepnum = 0;
        }

        if (sqlvoter_centralfiltered.ContactId.Data == 1)
          continue;

        // A zero ClientContactId means neither voter Find phase linked this central voter, so a
        // new client voter is created.
        if (sqlvoter_centralfiltered.ClientContactId.Data == 0)
        {
          //
          // Compose new voter state client database record
          //
          sqladdress_central.dataview = DataviewCentralAddressFullIdentity;
          // Looks the registration address up in the full identity view. The throw stops the run
          // when the registration id has no loaded central address.
          sqladdress_central.FindRowUsingViewKeys(sqlvoter_centralfiltered.AddressRegistrationId.Data);
          if (sqladdress_central.drow == null) throw new ExtCore_Exception();

          //
          // This should never happen, because of the address completion process.
          //
          if (sqladdress_central.ClientAddressId.Data == 0) throw new ExtCore_Exception();

          //
          // Create
          //
          sqlvoter.SqlInitialize();
          // The new voter gets type Individual and the one client address as registration,
          // mailing, main home and default display. The main work address is cleared.
          sqlvoter.CopySelected(sqlvoter_centralfiltered);
          sqlvoter.ContributorTypeId.Data = (int)TrlCore_Enum_ContributorType.Individual;
          sqlvoter.AddressRegistrationId.Data = sqladdress_central.ClientAddressId.Data;
          sqlvoter.AddressMailingId.Data = sqladdress_central.ClientAddressId.Data;
          sqlvoter.AddressMainHomeId.Data = sqladdress_central.ClientAddressId.Data;
          sqlvoter.AddressDefaultDisplayId.Data = sqladdress_central.ClientAddressId.Data;
          sqlvoter.AddressMainWorkId.AssignIfDifferent_NullIfZero(0);
          sqlvoter.CreateDate.Data = dtimetoday;
          // sqlvoter.ContactId is read after SqlInsert to build the link row and the assignments
          // and to update the central row.
          sqlvoter.SqlInsert(sqlconn);

          //
          // Compose new voter state client database voter-address record
          //
          sqlvoteraddress_client.SqlInitialize();
          // The link row carries the same four role flags that the voter's address ids were given,
          // which keeps the two in step.
          sqlvoteraddress_client.ContactId.Data = sqlvoter.ContactId.Data;
          sqlvoteraddress_client.AddressId.Data = sqladdress_central.ClientAddressId.Data;
          sqlvoteraddress_client.Flag_Registration.Data = true;
          sqlvoteraddress_client.Flag_MainHome.Data = true;
          sqlvoteraddress_client.Flag_Mailing.Data = true;
          sqlvoteraddress_client.Flag_DefaultDisplay.Data = true;
          sqlvoteraddress_client.SqlInsert(sqlconn);

          //
          // Create attribute assignments
          // 
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter.ContactId.Data, Attr_SOSInserted);
          // Every inserted voter is marked both Inserted and Within district, since it came from
          // the filtered table.
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter.ContactId.Data, Attr_SOSWithinDistrict);

          //
          // Update central ClientContactId (in memory)
          //
          sqlvoter_centralfiltered.ClientContactId.Data = sqlvoter.ContactId.Data;
          // Storing the new id on the central row marks the voter as linked in memory.
          sqlvoter_centralfiltered.SetData();

          sqlvoter.CheckpointIfLimitReached(ref sqlconn);
        }

        continue;

      }                                       //=> x to central data table

      sqlvoter.CommitAuditTran(ref sqlconn);
    }

    /// <summary>
    /// FindCorrespondingCentralAddressRecords()
    /// </summary>
    public void FindCorrespondingCentralAddressRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      //
      // Switch to the full street DataView
      //
      sqladdress_central.dataview = DataviewCentralAddressFullStreet;

      //
      // Prepare for progress bar
      //
      StepOverall("Find corresponding central address records...");
      // Walks every client address, not only the jurisdiction's, against the full street view.
      // This lets client addresses link to central addresses outside the filter.
      ResetPhase(sqladdress_client.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqladdress_client.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      DataRowView[] sortedmirror;

      //
      // Step the mirror (client) addresses
      //
      for (int x = 0; x < sqladdress_client.dtable.Rows.Count; x++)
      {
        //
        // Fetch a new row
        //
        sqladdress_client.GetData(x);

        if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");

        //
        // Step & display a counter
        //
        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqladdress_client.dtable.Rows.Count)}" +
            $" address records processed.");
          stepnum = 0;
        }

        // Client addresses already linked are left alone, whether the link came from the earlier
        // pass or from the value loaded with the row.
        if (sqladdress_client.CentralAddressId.Data != 0)
          continue;

        // Only client addresses in the committee's state can match, since the central database
        // holds one state.
        if (sqladdress_client.State.Text != context.global.sqlcommitteeLogon.State.Text) //=> Skip client addresses outside the committee state
          continue;

        //
        // Use dataview to find all central addresses that match on street components
        //
        sortedmirror = sqladdress_central.FindRowsUsingViewKeys(
          sqladdress_client.NationCode.Text, sqladdress_client.State.Text,
          sqladdress_client.City.Text, sqladdress_client.Street.Text,
          sqladdress_client.Street2.Text, sqladdress_client.Street3.Text);

        // No central address has the same street lines.
        if (sortedmirror.Length == 0)
          continue;

        //
        // Try to find the central address that has a zip code that matches the client address zip code
        //
        // If that fails, try to find a central address that has a 10 character zip code that matches the
        //   five character zip code of the client address
        //
        // If that fails, try to find a central address that has a five character zip code that matches the
        //   first five characters of a ten character zip code of the client address
        //
        // If that fails, try to find any address with a blank zip code.
        //
        int pass;
        // The four passes stop at the first candidate that matches, and a break leaves pass below
        // Length so the later passes are skipped. Example: a client zip of 12345 with candidates
        // 12345-6789 and 54321 fails pass one. In pass two, 12345-6789 has length 10 and starts
        // with 12345, so it is chosen.
        for (pass = 0; pass < sortedmirror.Length; pass++)
        {
          DataRowView drv;
          drv = sortedmirror[pass];
          sqladdress_central.GetData(drv);

          //
          // Match #1
          //
          if (sqladdress_client.ZipCode.Text == sqladdress_central.ZipCode.Text)
            break;
        }
        // pass equal to Length means the previous pass found nothing. The current central row then
        // holds the last candidate, which the next pass overwrites.
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_central.GetData(drv);

            //
            // Match #2
            //
            if (sqladdress_central.ZipCode.Text.Length != 10)
              continue;
            if (ExtCore_String.Substring(context, sqladdress_central.ZipCode.Text, 0, 5) == sqladdress_client.ZipCode.Text)
              break;
          }
        }
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_central.GetData(drv);

            //
            // Match #3
            //
            if (sqladdress_central.ZipCode.Text.Length != 5)
              continue;
            if (sqladdress_central.ZipCode.Text == ExtCore_String.Substring(context, sqladdress_client.ZipCode.Text, 0, 5))
              break;
          }
        }
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_central.GetData(drv);

            //
            // Match #4
            //
            if (sqladdress_central.ZipCode.Text.Length == 0)
              break;

          }
        }

        // No pass matched, so the central row left current is not used.
        if (pass == sortedmirror.Length)
          continue;

        //
        // Update mirror (client) AddressId (on memory, and on mirror database)
        //
        sqladdress_client.CentralAddressId.Data = sqladdress_central.AddressId.Data;
        // The client row takes the matched central AddressId.
        sqladdress_client.SetData();

        //
        // Update central ClientAddressId (on memory)
        //
        if (sqladdress_central.ClientAddressId.Data == 0)
        {
          // A central address already linked keeps its first client id. Several client addresses
          // can therefore point at one central address while it points back at only one of them.
          sqladdress_central.ClientAddressId.Data = sqladdress_client.AddressId.Data;
          sqladdress_central.SetData();
        }

        CentralAddressRecordsFound++;

      }                                       //=> x to mirror table rows

    }

    /// <summary>
    /// FindCorrespondingCentralVoterRecords().
    /// </summary>
    public void FindCorrespondingCentralVoterRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      //
      // Prepare for progress bar
      //
      StepOverall("Find corresponding central voter records...");
      // Walks every loaded client voter against the full central view. This links voters the
      // central-to-client pass did not reach, including voters outside the jurisdiction.
      ResetPhase(sqlvoter_client.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqlvoter_client.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      //
      // Step the mirror (client) voters
      //
      for (int x = 0; x < sqlvoter_client.dtable.Rows.Count; x++)
      {
        //
        // Fetch a new row
        //
        sqlvoter_client.GetData(x);

        if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");

        //
        // Step & display a counter
        //
        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqlvoter_client.dtable.Rows.Count)}" +
            $" voter records processed.");
          stepnum = 0;
        }

        // Skips ContactId 1 and voters already linked. Voters without a number are skipped next,
        // because the lookup is by voter number.
        if (sqlvoter_client.ContactId.Data == 1)
          continue;
        if (sqlvoter_client.CentralContactId.Data != 0)
          continue;
        if (sqlvoter_client.VoterNumber.Text == "")
          continue;

        //
        // Find corresponding central voter records
        //
        DataRowView[] drvs;

        // Every central row with this number is returned. Zero rows leaves the voter unlinked, and
        // UpdateExistingVoterRecords later marks it not found.
        drvs = sqlvoter_centralfull.FindRowsUsingViewKeys(sqlvoter_client.VoterNumber.Text);

        if (drvs.Length == 0)
          continue;

        DataRowView drv;
        if (QualifySOSNumberByCountyCode)    //=> If properly configured...
        {
          // With county qualification, a single hit is taken as it is. With several hits, the
          // county code of the client's registration address is compared with that of each
          // candidate's registration address, and the first equal one wins.
          if (drvs.Length == 1)
          {
            drv = drvs[0];
            sqlvoter_centralfull.GetData(drv);
          }
          else
          {
            //
            // Statistics
            //
            NumberCentralVotersAttemptedMatch_Duplicate++;

            //
            // Compare client address to each central voter to see if its county is correct
            //
            if (sqlvoter_client.AddressRegistrationId.Data == 0)
              continue;

            // The client registration address is read through the client identity view. A client
            // voter with no registration address stays unlinked, and an id with no loaded address
            // throws.
            sqladdress_client.FindRow(sqlvoter_client.AddressRegistrationId.Data);
            if (sqladdress_client.drow == null) throw new ExtCore_Exception();

            int xx;
            for (xx = 0; xx < drvs.Length; xx++)
            {
              drv = drvs[xx];
              sqlvoter_centralfull.GetData(drv);

              if (sqlvoter_centralfull.AddressRegistrationId.Data == 0)
                continue;

              // Find on the full identity view returns the central address's row index, or -1,
              // which stops the run.
              int atmrec = DataviewCentralAddressFullIdentity.Find(sqlvoter_centralfull.AddressRegistrationId.Data);
              if (atmrec == (-1))
                throw new ExtCore_Exception();
              sqladdress_central.GetDataThruView(DataviewCentralAddressFullIdentity, atmrec);

              if (sqladdress_central.CountyCode.Text == sqladdress_client.CountyCode.Text)
                break;
            }

            // No candidate shares the county, so this client voter stays unlinked. The two
            // counters record attempted and successful duplicate matches.
            if (xx == drvs.Length)
              continue;

            NumberCentralVotersMatched_Duplicate++;
          }

        }
        else if (QualifySOSNumberByCountyName)  //=> Code not developed yet
        {
          throw new ExtCore_Exception();
        }
        else
        {
          // Without qualification, a voter number must be unique in the state database. A
          // duplicate ends the whole run with this exception.
          if (drvs.Length != 1)
            throw new ExtCore_Exception("Trail Blazer state database has duplicate SOS voter numbers");
          drv = drvs[0];

          sqlvoter_centralfull.GetData(drv);
        }

        //
        // Update mirror (client) CentralContactId (on memory, and on mirror database)
        //
        sqlvoter_client.CentralContactId.Data = sqlvoter_centralfull.ContactId.Data;
        // The client row takes the central ContactId.
        sqlvoter_client.SetData();

        //
        // Update central ClientContactId (on memory)
        //
        if (sqlvoter_centralfull.ClientContactId.Data == 0)
        {
          // As with addresses, a central voter that is already linked keeps its first client id.
          sqlvoter_centralfull.ClientContactId.Data = sqlvoter_client.ContactId.Data;
          sqlvoter_centralfull.SetData();
        }

        CentralVoterRecordsFound++;

        continue;
      }                                       //=> x to mirror table rows

    }

    /// <summary>
    /// FindCorrespondingClientAddressRecords()
    /// </summary>
    public void FindCorrespondingClientAddressRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      //
      // Switch to the filtered identity view
      //

      sqladdress_central.dataview = DataviewCentralAddressFilteredIdentity;

      //
      // Prepare for progress bar
      //
      StepOverall("Find corresponding client address records...");
      // Walks the filtered identity view, so only jurisdiction addresses look for client matches,
      // using the client street view.
      ResetPhase(sqladdress_central.dataview.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqladdress_central.dataview.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      //
      // Step the central addresses
      //
      for (int y = 0; y < sqladdress_central.dataview.Count; y++)
      {
        //
        // Fetch a new row
        //
        sqladdress_central.GetDataThruView(y);

        if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");

        //
        // Step & display a counter
        //
        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqladdress_central.dataview.Count)}" +
            $" address records processed.");
          stepnum = 0;
        }

        //
        // Use Full Street dataview to find mirrored addresses that match the street components...
        //
        DataRowView[] sortedmirror;
        sortedmirror = sqladdress_client.FindRowsUsingViewKeys(
          sqladdress_central.NationCode.Text, sqladdress_central.State.Text,
          sqladdress_central.City.Text, sqladdress_central.Street.Text,
          sqladdress_central.Street2.Text, sqladdress_central.Street3.Text);

        if (sortedmirror.Length == 0)
          continue;

        //
        // Try to find the client address that has a zip code that matches the central address zip code
        //
        // If that fails, try to find a client address that has a 10 character zip code that matches the
        //   five character zip code of the central address
        //
        // If that fails, try to find a client address that has a five character zip code that matches the
        //   first five characters of a ten character zip code of the central address
        //
        // If that fails, try to find any address with a blank zip code.
        //
        int pass;
        // Same four passes as in FindCorrespondingCentralAddressRecords with the roles swapped, so
        // here a ten-character client zip can match a five-character central zip. Example: central
        // zip 12345 with client candidates 12345-6789 and 99999 fails pass one, and pass two picks
        // 12345-6789.
        for (pass = 0; pass < sortedmirror.Length; pass++)
        {
          DataRowView drv;
          drv = sortedmirror[pass];
          sqladdress_client.GetData(drv);

          //
          // Match #1
          //
          if (sqladdress_client.ZipCode.Text == sqladdress_central.ZipCode.Text)
            break;
        }
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_client.GetData(drv);

            //
            // Match #2
            //
            if (sqladdress_client.ZipCode.Text.Length != 10)
              continue;
            if (ExtCore_String.Substring(context, sqladdress_client.ZipCode.Text, 0, 5) == sqladdress_central.ZipCode.Text)
              break;
          }
        }
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_client.GetData(drv);

            //
            // Match #3
            //
            if (sqladdress_client.ZipCode.Text.Length != 5)
              continue;
            if (sqladdress_client.ZipCode.Text == ExtCore_String.Substring(context, sqladdress_central.ZipCode.Text, 0, 5))
              break;
          }
        }
        if (pass == sortedmirror.Length)
        {
          for (pass = 0; pass < sortedmirror.Length; pass++)
          {
            DataRowView drv;
            drv = sortedmirror[pass];
            sqladdress_client.GetData(drv);

            //
            // Match #4
            //
            if (sqladdress_client.ZipCode.Text.Length == 0)
              break;

          }
        }

        if (pass == sortedmirror.Length)
          continue;

        //
        // Update mirror (client) CentralAddressId (on memory, and on mirror database)
        //
        sqladdress_client.CentralAddressId.Data = sqladdress_central.AddressId.Data;
        // Both links are written without checking for an earlier one. If two filtered central
        // addresses match the same client address, the client row keeps the id of the later one.
        sqladdress_client.SetData();

        //
        // Update central ClientAddressId (on memory)
        //
        sqladdress_central.ClientAddressId.Data = sqladdress_client.AddressId.Data;
        sqladdress_central.SetData();

        // Counts client addresses linked from the central side.
        ClientAddressRecordsFound++;

      }                                       //=> y to central view rows

    }

    /// <summary>
    /// FindCorrespondingClientVoterRecords()
    /// </summary>
    public void FindCorrespondingClientVoterRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      //
      // Prepare for progress bar
      //
      StepOverall("Find corresponding client address records...");
      // Runs over the filtered central voters, so jurisdiction voters are linked from the central
      // side before FindCorrespondingCentralVoterRecords handles the rest.
      ResetPhase(sqlvoter_centralfiltered.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqlvoter_centralfiltered.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      //
      // Step the central voters
      //
      for (int y = 0; y < sqlvoter_centralfiltered.dtable.Rows.Count; y++)
      {
        //
        // Fetch a new row
        //
        sqlvoter_centralfiltered.GetData(y);

        if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");

        //
        // Step & display a counter
        //
        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqlvoter_centralfiltered.dtable.Rows.Count)}" +
            $" address records processed.");
          stepnum = 0;
        }

        if (sqlvoter_centralfiltered.ContactId.Data == 1)
          continue;

        //
        // Find corresponding client voter records
        //
        if (sqlvoter_centralfiltered.VoterNumber.Text == "")
          continue;

        DataRowView[] drvs;

        // The client view is keyed by voter number, so every client row with this number comes
        // back.
        drvs = sqlvoter_client.FindRowsUsingViewKeys(sqlvoter_centralfiltered.VoterNumber.Text);

        if (drvs.Length == 0)
          continue;

        DataRowView drv;

        if (QualifySOSNumberByCountyCode)    //=> If properly configured...
        {
          if (drvs.Length == 1)
          {
            drv = drvs[0];
            sqlvoter_client.GetData(drv);
          }
          else
          {
            //
            // Statistics
            //
            NumberClientVotersAttemptedMatch_Duplicate++;

            // In the duplicate case, the filtered central voter must have a registration address,
            // otherwise the run stops. Its county code is then compared with each client
            // candidate's registration address, and candidates without one are passed over.
            if (sqlvoter_centralfiltered.AddressRegistrationId.Data == 0)
              throw new ExtCore_Exception();

            //
            // Find central address by address id in central database
            // 
            // Compare it against the client database address
            // 
            var atmrec = DataviewCentralAddressFullIdentity.Find(sqlvoter_centralfiltered.AddressRegistrationId.Data);
            if (atmrec == (-1)) throw new ExtCore_Exception();
            sqladdress_central.GetDataThruView(DataviewCentralAddressFullIdentity, atmrec);

            int xx;
            for (xx = 0; xx < drvs.Length; xx++)
            {
              drv = drvs[xx];
              sqlvoter_client.GetData(drv);

              if (sqlvoter_client.AddressRegistrationId.Data == 0)
                continue;

              sqladdress_client.FindRow(sqlvoter_client.AddressRegistrationId.Data);
              if (sqladdress_client.drow == null) throw new ExtCore_Exception();

              if (sqladdress_client.CountyCode.Text == sqladdress_central.CountyCode.Text)
                break;
            }

            // No client candidate shares the county, so this central voter stays unlinked and may
            // be inserted by CreateMissingVoterRecords.
            if (xx == drvs.Length)
              continue;

            NumberClientVotersMatched_Duplicate++;
          }
        }
        else if (QualifySOSNumberByCountyName)  //=> Code not developed yet
        {
          throw new ExtCore_Exception("code missing");
        }
        else
        {
          // Without qualification, the first client row carrying the number is taken, even when
          // several client voters share it.
          drv = drvs[0];

          sqlvoter_client.GetData(drv);
        }

        //
        // Update mirror (client) CentralContactId (on memory, and on mirror database)
        //
        sqlvoter_client.CentralContactId.Data = sqlvoter_centralfiltered.ContactId.Data;
        // Both links are written without checking, so any CentralContactId loaded with the client
        // row is replaced.
        sqlvoter_client.SetData();

        //
        // Update central ClientContactId (on memory)
        //
        sqlvoter_centralfiltered.ClientContactId.Data = sqlvoter_client.ContactId.Data;
        sqlvoter_centralfiltered.SetData();

        ClientVoterRecordsFound++;

        continue;
      }                                       //=> y to central table rows
    }

    /// <summary>
    /// GetJurisdictionFilter_Grid
    /// </summary>
    /// <param name="sqladdress"></param>
    /// <returns></returns>
    public string GetJurisdictionFilter_Grid(TrlCore_SqlTable_Address sqladdress)
    {
      //
      // Where on grid columns
      //
      string strWhere = "";

      // Builds a DataView row filter from grid column names. Each non-empty box adds the condition
      // its GetSql builds for one address column, joined to the text so far by StringFromAnd. The
      // State box takes part only in GetJurisdictionFilter_SQL.
      if (ctlCD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCD.GetSql(sqladdress.CD.GridColName));
      if (ctlSD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSD.GetSql(sqladdress.SD.GridColName));
      if (ctlLD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlLD.GetSql(sqladdress.LD.GridColName));
      if (ctlCountyCode.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCountyCode.GetSql(sqladdress.CountyCode.GridColName));
      if (ctlCounty.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCounty.GetSql(sqladdress.County.GridColName));
      if (ctlCountyDistrict.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCountyDistrict.GetSql(sqladdress.Commissioner_PoliceJuryDistrict.GridColName));
      if (ctlPctCode.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlPctCode.GetSql(sqladdress.PrecinctCode.GridColName));
      if (ctlWard.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlWard.GetSql(sqladdress.VoterWardCode.GridColName));
      if (ctlPublicSvcCommission.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlPublicSvcCommission.GetSql(sqladdress.PublicServiceComm.GridColName));
      if (ctlCity.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCity.GetSql(sqladdress.City.GridColName));
      if (ctlSchoolDistrict.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSchoolDistrict.GetSql(sqladdress.SchoolDistrict.GridColName));
      // The SQLWhere text is added as typed, in both this filter and the SQL one. Here it becomes
      // part of a DataView filter expression, so it must use syntax that DataView accepts.
      if (ctlSQLWhere.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSQLWhere.Text);

      // Writes the filter to the console log file, which records which criteria selected the rows.
      TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWhere:  " + strWhere, ExtCore_Debug.GetSourceLoc());
      return strWhere;
    }

    /// <summary>
    /// GetJurisdictionFilter_SQL
    /// </summary>
    /// <param name="sqladdress"></param>
    /// <returns></returns>
    public string GetJurisdictionFilter_SQL(TrlCore_SqlTable_Address sqladdress)
    {
      //
      // Where on SQL table
      //
      string strWhere = "";

      // Same scheme, using SQL column names. The result is applied to the registration address
      // joined onto the central voter query, both for the count and for the filtered load.
      if (ctlState.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlState.GetSql(sqladdress.State.SqlColName));

      if (ctlCD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCD.GetSql(sqladdress.CD.SqlColName));
      if (ctlSD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSD.GetSql(sqladdress.SD.SqlColName));
      if (ctlLD.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlLD.GetSql(sqladdress.LD.SqlColName));
      if (ctlCountyCode.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCountyCode.GetSql(sqladdress.CountyCode.SqlColName));
      if (ctlCounty.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCounty.GetSql(sqladdress.County.SqlColName));
      if (ctlCountyDistrict.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCountyDistrict.GetSql(sqladdress.Commissioner_PoliceJuryDistrict.SqlColName));
      if (ctlCity.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlCity.GetSql(sqladdress.City.SqlColName));
      if (ctlPctCode.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlPctCode.GetSql(sqladdress.PrecinctCode.SqlColName));
      if (ctlWard.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlWard.GetSql(sqladdress.VoterWardCode.SqlColName));
      if (ctlWard.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlWard.GetSql(sqladdress.VoterWardCode.SqlColName));
      if (ctlPublicSvcCommission.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlPublicSvcCommission.GetSql(sqladdress.PublicServiceComm.SqlColName));
      if (ctlSchoolDistrict.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSchoolDistrict.GetSql(sqladdress.SchoolDistrict.SqlColName));
      if (ctlSQLWhere.Text != "")
        strWhere = ExtCore_SqlTable.StringFromAnd(context, strWhere, ctlSQLWhere.Text);

      TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "strWhere:  " + strWhere, ExtCore_Debug.GetSourceLoc());
      // Also echoes the filter to the console, tagged with the source location.
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + ">>>> " + strWhere);
      return strWhere;
    }

    /// <summary>
    /// LoadCentralAddressRecords
    /// </summary>
    public void LoadCentralAddressRecords()
    {
      StepOverall("Loading addresses from central database...");
      ResetPhase("", 0);

      // The load reports progress on the phase controls. No filter is set, so every central
      // address is loaded, which the full identity and full street views rely on.
      sqladdress_central.ProgressControlSet = ControlSet_Phase;
      sqladdress_central.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Loads the central voters whose registration address matches the jurisdiction filter
    /// entered by the user.
    /// 
    /// The DataView function for returning the number of rows loaded is dataview.Count, while
    /// for SQL table is dtable.Rows.Count.
    /// 
    /// </summary>
    public void LoadCentralVoterRecordsFiltered()
    {
      StepOverall("Loading voters from central database / filtered...");
      ResetPhase("", 0);

      sqlvoter_centralfiltered.ProgressControlSet = ControlSet_Phase;
      // The filter must be set before SqlLoad. It restricts by the registration address columns
      // made available by JoinOuter_RegistrationAddress in PrepareTable_VoterCentralFiltered.
      sqlvoter_centralfiltered.strWhere = GetJurisdictionFilter_SQL(sqlvoter_centralfiltered.sqladdressRegistration);
      sqlvoter_centralfiltered.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Loads all state database voters.
    /// 
    /// </summary>
    public void LoadCentralVoterRecordsFull()
    {
      StepOverall("Loading voters from central database / full...");
      ResetPhase("", 0);

      sqlvoter_centralfull.ProgressControlSet = ControlSet_Phase;
      // No filter is set, so every state voter is loaded.
      sqlvoter_centralfull.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Loads the client database addresses.
    /// 
    /// The DataView function for returning the number of rows loaded is dataview.Count, while
    /// SQlTable is dtable.Rows.Count
    /// 
    /// </summary>
    public void LoadClientAddressRecords()
    {
      StepOverall("Loading addresses from client database...");
      ResetPhase("", 0);

      sqladdress_client.ProgressControlSet = ControlSet_Phase;
      // Every client address is loaded, including those outside the committee's state, which later
      // phases skip by comparing State.
      sqladdress_client.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    public void LoadClientVoterAddressRecords()
    {
      StepOverall("Loading voter address records from client database...");
      ResetPhase("", 0);

      sqlvoteraddress_client.ProgressControlSet = ControlSet_Phase;
      // All voter-address link rows are loaded for the ContactId view used when registration
      // addresses move.
      sqlvoteraddress_client.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// LoadClientVoterRecords
    /// </summary>
    public void LoadClientVoterRecords()
    {
      StepOverall("Loading voters from client database...");
      ResetPhase("", 0);

      sqlvoter_client.ProgressControlSet = ControlSet_Phase;
      // All client voters are loaded. The voter loops skip ContactId 1 on their own.
      sqlvoter_client.SqlLoad(null);

      if (CancelFlag) throw new ExtCore_CancelException(context, "Cancel requested by user");
    }

    /// <summary>
    /// Builds the Verify group of four checkboxes, the Filter group of jurisdiction boxes in two
    /// columns, and the SQLWhere box. It then fills State, CD, County and City from the committee's
    /// jurisdiction.
    /// </summary>
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      //
      //  Title
      //
      Text = $"Refresh {context.global.VoterTitlePlural} Using Information from SOS List.";

      layout.OpenSection();
      layout.OpenColumn();

      ctlVerify = layout.OpenGroup("Verify");
      ctlAddressesConformed = layout.CreateCheckBox("Addresses have been conformed.");
      // layout.y is pulled up after each checkbox to pack the rows closer together.
      layout.y -= 6;
      ctlAddressesMerged = layout.CreateCheckBox("Addresses have been merged by both zip-code methods.");
      layout.y -= 6;
      ctlVotersMergedBySOS = layout.CreateCheckBox("Voters (including those hidden by NOT) have been merged by SOS");
      layout.y -= 6;
      // The checkbox label shows the logon committee's state, which selects the state database and
      // the county-qualification rule.
      ctlStateIsCorrect = layout.CreateCheckBox("That the state value \"" + context.global.sqlcommitteeLogon.State.Text
        + "\" stored in the committee record is correct.");

      layout.CloseGroup();

      layout.CloseColumn();
      layout.CloseSection();

      layout.OpenSection();
      layout.OpenColumn();

      ctlFilter = layout.OpenGroup("Filter");

      layout.OpenColumn();
      ctlState = layout.CreateTextBox("State", 120, 255);
      // Code boxes force upper case as the user types.
      ctlState.CharacterCasing = CharacterCasing.Upper;
      ctlCD = layout.CreateTextBox("CD", 120, 255);
      ctlCD.CharacterCasing = CharacterCasing.Upper;
      ctlSD = layout.CreateTextBox("SD", 120, 255);
      ctlSD.CharacterCasing = CharacterCasing.Upper;
      ctlLD = layout.CreateTextBox("LD", 120, 255);
      ctlLD.CharacterCasing = CharacterCasing.Upper;
      ctlPublicSvcCommission = layout.CreateTextBox("Public Svc Comm", 120, 255);
      ctlCountyCode = layout.CreateTextBox("County Code", 120, 255);
      ctlCountyCode.CharacterCasing = CharacterCasing.Upper;
      ctlCounty = layout.CreateTextBox("County", 120, 255);
      layout.CloseColumn();

      layout.OpenColumn();
      ctlCountyDistrict = layout.CreateTextBox("County District", 120, 255);
      ctlCountyDistrict.CharacterCasing = CharacterCasing.Upper;
      ctlSchoolDistrict = layout.CreateTextBox("School District", 120, 255);
      ctlCity = layout.CreateTextBox("City", 120, 255);
      ctlWard = layout.CreateTextBox("Ward", 120, 255);
      ctlPctCode = layout.CreateTextBox("Precinct Code", 100, 120, 60, 500, true);

      layout.CloseColumn();

      layout.CloseGroup();
      layout.CloseColumn();

      layout.CloseSection();

      //
      // SQL
      //
      layout.OpenSection();

      // Multi-line box for free SQLWhere text, which both filter builders add as typed.
      ctlSQLWhere = layout.CreateTextBox("SQLWhere", 100, 350, 300, 64000, true);

      layout.CloseSection();

      //
      // Set some default values
      //
      var sqlcommittee = context.global.sqlcommitteeMaster;
      // Defaults come from the master committee's jurisdiction, so unless the user edits them the
      // filters start at the committee's own area.
      ctlState.Text = sqlcommittee.JurisdictionState.Text;
      ctlCD.Text = sqlcommittee.JurisdictionCD.Text;
      ctlCounty.Text = sqlcommittee.JurisdictionCounty.Text;
      ctlCity.Text = sqlcommittee.JurisdictionCity.Text;

      //
      // Add a progress bar to the definition
      //
      IncludeProgressBar = true;
      IncludePhaseProgressBar = true;
      ProgressBarWidth = 453;
      OverallLabelHeight = 30;
      PhaseLabelHeight = 30;
    }

    public void PrepareTable_AddressCentral()
    {
      // Binds to the state database chosen earlier, so this must follow
      // Process_PrepareCentralDatabase. ClientAddressId is added to hold the in-memory link.
      sqladdress_central = new TrlCore_SqlTable_Address(context);
      sqladdress_central.sqldatabase = sqldatabase_central;
      PrepareTable_SelectAddressColumns(sqladdress_central);
      sqladdress_central.SelectColumn(sqladdress_central.ClientAddressId);
      sqladdress_central.CreateDataTable();
    }

    public void PrepareTable_AddressClient()
    {
      // Uses the context's default database. CentralAddressId holds the link, and UpdateDate is
      // set by UpdateExistingAddressRecords.
      sqladdress_client = new TrlCore_SqlTable_Address(context);
      PrepareTable_SelectAddressColumns(sqladdress_client);
      sqladdress_client.SelectColumn(sqladdress_client.CentralAddressId);
      sqladdress_client.SelectColumn(sqladdress_client.UpdateDate);
      sqladdress_client.CreateDataTable();
    }

    public void PrepareTable_SelectAddressColumns(TrlCore_SqlTable_Address sqladdress_client)
    {
      // Columns shared by both address tables. The street and zip columns feed the matching and
      // the inserts, and the district columns feed the jurisdiction filters.
      sqladdress_client.SelectColumn(sqladdress_client.AddressId);
      sqladdress_client.SelectColumn(sqladdress_client.CD);
      sqladdress_client.SelectColumn(sqladdress_client.City);
      sqladdress_client.SelectColumn(sqladdress_client.CityCouncilDistrict);
      sqladdress_client.SelectColumn(sqladdress_client.Commissioner_PoliceJuryDistrict);
      sqladdress_client.SelectColumn(sqladdress_client.County);
      sqladdress_client.SelectColumn(sqladdress_client.CountyCode);
      sqladdress_client.SelectColumn(sqladdress_client.LD);
      sqladdress_client.SelectColumn(sqladdress_client.NationCode);
      sqladdress_client.SelectColumn(sqladdress_client.PrecinctCode);
      sqladdress_client.SelectColumn(sqladdress_client.PrecinctName);
      sqladdress_client.SelectColumn(sqladdress_client.SD);
      sqladdress_client.SelectColumn(sqladdress_client.State);
      sqladdress_client.SelectColumn(sqladdress_client.Street);
      sqladdress_client.SelectColumn(sqladdress_client.Street2);
      sqladdress_client.SelectColumn(sqladdress_client.Street3);
      sqladdress_client.SelectColumn(sqladdress_client.StreetFraction);
      sqladdress_client.SelectColumn(sqladdress_client.StreetName);
      sqladdress_client.SelectColumn(sqladdress_client.StreetNumber);
      sqladdress_client.SelectColumn(sqladdress_client.VoterWardCode);
      sqladdress_client.SelectColumn(sqladdress_client.ZipCode);
      sqladdress_client.SelectColumn(sqladdress_client.PublicServiceComm);
      sqladdress_client.SelectColumn(sqladdress_client.SchoolDistrict);

      // Throws for a committee state outside this list, which stops the run before the address
      // tables are created.
      switch (context.global.sqlcommitteeLogon.State.Text)
      {
        default:
          throw new ExtCore_Exception("Not a state we can refresh.");
        case "AK":
        case "AR":
        case "CO":
        case "DC":  // added this so District of Columbia would work
        case "FL":
        case "ID":
        case "IN":
        case "LA":
        case "MI":
        case "MN":
        case "MO":
        case "NJ":
        case "NY":
        case "NC":
        case "OH":
        case "OK":
        case "VT":
        case "WA":
          break;
      }

    }

    /// <summary>
    /// Voter columns shared by all three voter tables: the names, the five address ids, the voter
    /// number, and the birth date, phone and dates that UpdateExistingVoterRecords compares.
    /// </summary>
    public void PrepareTable_SelectVoterColumns(TrlCore_SqlTable_Voter sqlvoterClient)
    {
      sqlvoterClient.SelectColumn(sqlvoterClient.ContactId);

      sqlvoterClient.SelectColumn(sqlvoterClient.LastName);
      sqlvoterClient.SelectColumn(sqlvoterClient.FirstName);
      sqlvoterClient.SelectColumn(sqlvoterClient.MiddleName);
      sqlvoterClient.SelectColumn(sqlvoterClient.Suffix);
      sqlvoterClient.SelectColumn(sqlvoterClient.AddressDefaultDisplayId);
      sqlvoterClient.SelectColumn(sqlvoterClient.AddressMailingId);
      sqlvoterClient.SelectColumn(sqlvoterClient.AddressMainHomeId);
      sqlvoterClient.SelectColumn(sqlvoterClient.AddressMainWorkId);
      sqlvoterClient.SelectColumn(sqlvoterClient.AddressRegistrationId);
      sqlvoterClient.SelectColumn(sqlvoterClient.VoterNumber);
      sqlvoterClient.SelectColumn(sqlvoterClient.BirthDate);
      sqlvoterClient.SelectColumn(sqlvoterClient.PhoneHome);
      sqlvoterClient.SelectColumn(sqlvoterClient.PhoneHomeExt);
      sqlvoterClient.SelectColumn(sqlvoterClient.EffectiveAddressDate);
      sqlvoterClient.SelectColumn(sqlvoterClient.RegistrationDate);
    }

    public void PrepareTable_VoterAddressClient()
    {
      // The link table keeps its own ContactAddressId so link rows can be updated by id, plus
      // every role flag that UpdateExistingVoterAddressRecords reads or moves.
      sqlvoteraddress_client = new TrlCore_SqlTable_VoterAddress(context);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.AddressId);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_DefaultDisplay);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_Former);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_Mailing);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_MainHome);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_MainWork);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_OtherHome);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_OtherWork);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.Flag_Registration);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.ContactAddressId);
      sqlvoteraddress_client.SelectColumn(sqlvoteraddress_client.ContactId);
      sqlvoteraddress_client.CreateDataTable();
    }

    public void PrepareTable_VoterCentralFiltered()
    {
      // The registration address is outer-joined so the SQL filter can restrict by its columns.
      sqlvoter_centralfiltered = new TrlCore_SqlTable_Voter(context, sqldatabase_central);
      sqlvoter_centralfiltered.JoinOuter_RegistrationAddress();
      PrepareTable_SelectVoterColumns(sqlvoter_centralfiltered);
      sqlvoter_centralfiltered.SelectColumn(sqlvoter_centralfiltered.ClientContactId);
      sqlvoter_centralfiltered.CreateDataTable();
    }
    public void PrepareTable_VoterCentralFull()
    {
      // No join, since this table is loaded without a filter.
      sqlvoter_centralfull = new TrlCore_SqlTable_Voter(context, sqldatabase_central);
      PrepareTable_SelectVoterColumns(sqlvoter_centralfull);
      sqlvoter_centralfull.SelectColumn(sqlvoter_centralfull.ClientContactId);
      sqlvoter_centralfull.CreateDataTable();
    }
    public void PrepareTable_VoterClient()
    {
      // Extra client columns: CentralContactId for the link, ContributorTypeId for the individual
      // check, and NickName and PhoneAlt for the name and phone updates. The email and
      // ContributionCount columns decide the not-found attribute.
      sqlvoter_client = new TrlCore_SqlTable_Voter(context);
      PrepareTable_SelectVoterColumns(sqlvoter_client);
      sqlvoter_client.SelectColumn(sqlvoter_client.CentralContactId);
      sqlvoter_client.SelectColumn(sqlvoter_client.ContributorTypeId);
      sqlvoter_client.SelectColumn(sqlvoter_client.PhoneAlt);
      sqlvoter_client.SelectColumn(sqlvoter_client.NickName);
      sqlvoter_client.SelectColumn(sqlvoter_client.UpdateDate);
      sqlvoter_client.SelectColumn(sqlvoter_client.CreateDate);

      sqlvoter_client.SelectColumn(sqlvoter_client.EmailAddress);
      sqlvoter_client.SelectColumn(sqlvoter_client.EmailListFlag);
      sqlvoter_client.SelectColumn(sqlvoter_client.EmailEnabled);
      sqlvoter_client.SelectColumn(sqlvoter_client.AltEmailAddress);
      sqlvoter_client.SelectColumn(sqlvoter_client.AltEmailListFlag);
      sqlvoter_client.SelectColumn(sqlvoter_client.AltEmailEnabled);

      sqlvoter_client.SelectColumn(sqlvoter_client.ContributionCount);

      sqlvoter_client.CreateDataTable();
    }

    public void Process_PrepareCentralDatabase()
    {
      //
      // Central database
      //
      switch (context.global.sqlcommitteeLogon.State.Text)
      {
        // Chooses the state voter database from the global context by the committee's state, and
        // throws for any state with no database here.
        default:
          throw new ExtCore_Exception("Not a state we can refresh.");
        case "AK":
          sqldatabase_central = context.global.sqldatabaseUSAAlaska;
          break;
        case "AR":
          sqldatabase_central = context.global.sqldatabaseUSAArkansas;
          break;
        case "CO":
          sqldatabase_central = context.global.sqldatabaseUSAColorado;
          break;
        case "DC":    // added this so District of Columbia would work
          sqldatabase_central = context.global.sqldatabaseUSADC;
          break;
        case "FL":
          sqldatabase_central = context.global.sqldatabaseUSAFlorida;
          break;
        case "ID":
          sqldatabase_central = context.global.sqldatabaseUSAIdaho;
          break;
        case "IN":
          sqldatabase_central = context.global.sqldatabaseUSAIndiana;
          break;
        case "LA":
          sqldatabase_central = context.global.sqldatabaseUSALouisiana;
          break;
        case "MI":
          sqldatabase_central = context.global.sqldatabaseUSAMichigan;
          break;
        case "MN":
          sqldatabase_central = context.global.sqldatabaseUSAMinnesota;
          break;
        case "MS":
          sqldatabase_central = context.global.sqldatabaseUSAMississippi;
          break;
        case "MO":
          sqldatabase_central = context.global.sqldatabaseUSAMissouri;
          break;
        case "NJ":
          sqldatabase_central = context.global.sqldatabaseUSANewJersey;
          break;
        case "NY":
          sqldatabase_central = context.global.sqldatabaseUSANewYork;
          break;
        case "NC":
          sqldatabase_central = context.global.sqldatabaseUSANorthCarolina;
          break;
        case "OH":
          sqldatabase_central = context.global.sqldatabaseUSAOhio;
          break;
        case "OK":
          sqldatabase_central = context.global.sqldatabaseUSAOklahoma;
          break;
        case "RI":
          sqldatabase_central = context.global.sqldatabaseUSARhodeIsland;
          break;
        case "VT":
          sqldatabase_central = context.global.sqldatabaseUSAVermont;
          break;
        case "WA":
          sqldatabase_central = context.global.sqldatabaseUSAWashington;
          break;
      }
      // Opens a bulk connection on the chosen database and keeps it in sqlconn_central.
      sqlconn_central = sqldatabase_central.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk);
    }

    /// <summary>
    /// UpdateExistingAddressRecords()
    /// 
    /// </summary>
    public void UpdateExistingAddressRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;

      var dtimetoday = DateTime.Now;
      ExtCore_SqlConn sqlconn = null;

      // Uses the full identity view, since a client address may be linked to a central address
      // outside the filter.
      sqladdress_central.dataview = DataviewCentralAddressFullIdentity;

      //
      // Software simulation of an SQL Join between client addresses (left)
      // and central addresses (right).  The client addresses already have
      // the key of the corresponding central addresses.
      // 
      TrlCore_SqlTable_Address sqladdress = new TrlCore_SqlTable_Address(context);
      sqladdress.SelectAll();

      bool flgUpdated;

      //
      // Prepare for progress bar
      //
      StepOverall("Updating existing address records...");
      // Walks every loaded client address. Addresses outside the committee's state are skipped
      // just below.
      ResetPhase(sqladdress_client.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqladdress_client.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      //
      // Set up database transaction
      //
      sqladdress.BeginAuditTran(40, ref sqlconn, 44697, 0
        , "Refresh from state database, updating existing address records");

      for (int x = 0; x < sqladdress_client.dtable.Rows.Count; x++)
      {
        //
        // Fetch a new row
        //
        sqladdress_client.GetData(x);
        if (CancelFlag)
        {
          sqladdress.CommitAuditTran(ref sqlconn);
          throw new ExtCore_CancelException(context, "Cancel requested by user");
        }

        //
        // Step & display a counter
        //
        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqladdress_client.dtable.Rows.Count)} address records processed.");
          stepnum = 0;
        }

        if (sqladdress_client.State.Text != context.global.sqlcommitteeLogon.State.Text) //=> Skip client addresses outside the committee state
          continue;

        //
        // If there is no corresponding central address
        //
        if (sqladdress_client.CentralAddressId.Data == 0)
        {
          // A client address in the state with no central link has its political fields cleared
          // when any are set. UpdateDate is stamped and the row written only if something changed.
          flgUpdated = false;
          sqladdress_client.ClearPoliticalIfDifferent(ref flgUpdated);
          if (flgUpdated)
          {
            sqladdress_client.UpdateDate.Data = dtimetoday;
            sqladdress_client.SqlUpdate(sqlconn, sqladdress_client.AddressId.Data);
            sqladdress_client.SetData();

            sqladdress.CheckpointIfLimitReached(ref sqlconn);
          }
          continue;
        }

        //
        // If there is a corresponding central address
        //
        sqladdress_central.FindRowUsingViewKeys(sqladdress_client.CentralAddressId.Data);
        // A link to a central id missing from the loaded table stops the run.
        if (sqladdress_central.drow == null) throw new ExtCore_Exception();

        flgUpdated = false;
        // Political fields are copied from the linked central address only where they differ, so
        // unchanged rows cause no write.
        sqladdress_client.CopyPoliticalIfDifferent(sqladdress_central, ref flgUpdated);

        if (flgUpdated)
        {
          //
          // Update the address in the client database
          //
          sqladdress_client.UpdateDate.Data = dtimetoday;
          sqladdress_client.SqlUpdate(sqlconn, sqladdress_client.AddressId.Data);
          sqladdress_client.SetData();

          sqladdress.CheckpointIfLimitReached(ref sqlconn);
        }

        continue;

      }                                       //=> x to mirror table rows

      sqladdress.CommitAuditTran(ref sqlconn);
    }

    /// <summary>
    /// Moves the registration address of the current client voter to the client address
    /// that corresponds to the central registration address.
    /// 
    /// - The voter address row of the old registration address loses its registration flag,
    ///   and its mailing, home, work and default display flags, which move to the new address.
    /// - The voter address row of the new address is updated, or inserted if missing.
    /// - Attribute assignments record each address change.
    ///   
    /// </summary>
    public void UpdateExistingVoterAddressRecords(ExtCore_SqlConn sqlconn, ref bool flgUpdated)
    {
      // These flags record which roles the old registration address held, so they can move to the
      // new one. Example: the old link row has registration, mailing and default display set.
      // Afterwards it has none of them and is marked former, and the new row gains all three, with
      // the voter's mailing and default display ids pointing at it.
      var flgUpdatedAddressDefaultDisplay = false;
      var flgUpdatedAddressMailing = false;
      var flgUpdatedAddressMainHome = false;
      var flgUpdatedAddressMainWork = false;

      //
      // Fetch voter address rows
      //
      var drvs = sqlvoteraddress_client.FindRowsUsingViewKeys(sqlvoter_client.ContactId.Data);

      int cd;
      //
      // Find the current version of the registration address.
      //
      for (cd = 0; cd < drvs.Length; cd++)
      {
        DataRowView drv;
        drv = drvs[cd];
        sqlvoteraddress_client.GetData(drv);
        // Matches the voter's current AddressRegistrationId. When no row matches, the loop leaves
        // cd at Length and the old-row update is skipped.
        if (sqlvoteraddress_client.AddressId.Data != sqlvoter_client.AddressRegistrationId.Data)
          continue;
        else
          break;
      }

      if (cd < drvs.Length)
      {
        sqlvoteraddress_client.Flag_Registration.Data = false;
        if (sqlvoteraddress_client.Flag_Mailing.Data)
        {
          sqlvoteraddress_client.Flag_Mailing.Data = false;
          flgUpdatedAddressMailing = true;
        }
        if (sqlvoteraddress_client.Flag_MainHome.Data)
        {
          sqlvoteraddress_client.Flag_MainHome.Data = false;
          flgUpdatedAddressMainHome = true;
        }
        if (sqlvoteraddress_client.Flag_MainWork.Data)
        {
          sqlvoteraddress_client.Flag_MainWork.Data = false;
          flgUpdatedAddressMainWork = true;
        }
        if (sqlvoteraddress_client.Flag_DefaultDisplay.Data)
        {
          sqlvoteraddress_client.Flag_DefaultDisplay.Data = false;
          flgUpdatedAddressDefaultDisplay = true;
        }
        // The old row becomes former only if it has no other-home or other-work role left.
        if (!sqlvoteraddress_client.Flag_OtherHome.Data
          && !sqlvoteraddress_client.Flag_OtherWork.Data)
          sqlvoteraddress_client.Flag_Former.Data = true;
        sqlvoteraddress_client.SqlUpdate(sqlconn, sqlvoteraddress_client.ContactAddressId.Data);
      }

      //
      // Find the new registration address
      //
      for (cd = 0; cd < drvs.Length; cd++)
      {
        DataRowView drv;
        drv = drvs[cd];
        sqlvoteraddress_client.GetData(drv);
        // Looks for an existing link row for the client copy of the central registration address.
        // The caller sets sqladdress_central before the call.
        if (sqlvoteraddress_client.AddressId.Data != sqladdress_central.ClientAddressId.Data)
          continue;
        else
          break;
      }

      if (cd < drvs.Length)
      {
        sqlvoteraddress_client.Flag_Registration.Data = true;
        // The voter's address ids change only in memory here. UpdateExistingVoterRecords writes
        // the voter row because flgUpdated is now true.
        sqlvoter_client.AddressRegistrationId.Data = sqladdress_central.ClientAddressId.Data;
        flgUpdated = true;
        TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedRegistration);
        if (flgUpdatedAddressMailing)
        {
          sqlvoteraddress_client.Flag_Mailing.Data = true;
          sqlvoter_client.AddressMailingId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedMailing);
        }
        if (flgUpdatedAddressMainHome)
        {
          sqlvoteraddress_client.Flag_MainHome.Data = true;
          sqlvoter_client.AddressMainHomeId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedHome);
        }
        if (flgUpdatedAddressMainWork)
        {
          sqlvoteraddress_client.Flag_MainWork.Data = true;
          sqlvoter_client.AddressMainWorkId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedWork);
        }
        if (flgUpdatedAddressDefaultDisplay)
        {
          sqlvoteraddress_client.Flag_DefaultDisplay.Data = true;
          sqlvoter_client.AddressDefaultDisplayId.Data = sqladdress_central.ClientAddressId.Data;
        }
        // The new address is current again, so any former mark is removed.
        if (sqlvoteraddress_client.Flag_Former.Data)
          sqlvoteraddress_client.Flag_Former.Data = false;
        sqlvoteraddress_client.SqlUpdate(sqlconn, sqlvoteraddress_client.ContactAddressId.Data);
      }
      else
      {
        // No link row exists for the new address, so one is inserted with the registration flag
        // and the roles moved from the old row. If there was no old row either, only registration
        // is set.
        sqlvoteraddress_client.SqlInitialize();
        sqlvoteraddress_client.ContactId.Data = sqlvoter_client.ContactId.Data;
        sqlvoteraddress_client.AddressId.Data = sqladdress_central.ClientAddressId.Data;
        sqlvoteraddress_client.Flag_Registration.Data = true;
        sqlvoter_client.AddressRegistrationId.Data = sqladdress_central.ClientAddressId.Data;
        flgUpdated = true;
        TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedRegistration);
        if (flgUpdatedAddressMailing)
        {
          sqlvoteraddress_client.Flag_Mailing.Data = true;
          sqlvoter_client.AddressMailingId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedMailing);
        }
        if (flgUpdatedAddressMainHome)
        {
          sqlvoteraddress_client.Flag_MainHome.Data = true;
          sqlvoter_client.AddressMainHomeId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedHome);
        }
        if (flgUpdatedAddressMainWork)
        {
          sqlvoteraddress_client.Flag_MainWork.Data = true;
          sqlvoter_client.AddressMainWorkId.Data = sqladdress_central.ClientAddressId.Data;
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAddressChangedWork);
        }
        if (flgUpdatedAddressDefaultDisplay)
        {
          sqlvoteraddress_client.Flag_DefaultDisplay.Data = true;
          sqlvoter_client.AddressDefaultDisplayId.Data = sqladdress_central.ClientAddressId.Data;
        }
        sqlvoteraddress_client.SqlInsert(sqlconn);
      }
    }

    /// <summary>
    /// UpdateExistingVoterRecords.
    /// </summary>
    public void UpdateExistingVoterRecords()
    {
      int steps;
      int stepnum = 0;
      int cnt = 0;
      ExtCore_SqlConn sqlconn = null;

      //
      // Updated many fields, so use temp var.
      //
      var flgUpdated = false;
      DataRowView drv;

      // Separate all-column tables: sqlvoter owns the transaction and its checkpoints, and
      // sqljuristable inserts client addresses that are missing.
      var sqlvoter = new TrlCore_SqlTable_Voter(context);
      sqlvoter.SelectAll();

      var sqljuristable = new TrlCore_SqlTable_Address(context);
      sqljuristable.SelectAll();

      var sqlcontactattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);
      sqlcontactattributeassignment.SelectAll();

      var dtimetoday = DateTime.Now;

      //
      // Prepare for progress bar
      //
      StepOverall("Updating existing voter records...");
      ResetPhase(sqlvoter_client.dtable.Rows.Count);

      steps = ExtCore_Util.GetProgressBlock(context, sqlvoter_client.dtable.Rows.Count);
      ProgressBar_Phase.Step = steps;
      stepnum = 0;

      sqlvoter.BeginAuditTran(40, ref sqlconn, 44697, 0
        , "Refresh from state database, updating existing voter records");

      //
      // Step the client voters
      //
      for (int x = 0; x < sqlvoter_client.dtable.Rows.Count; x++)
      {
        //
        // Fetch database row
        //
        sqlvoter_client.GetData(x);

        if (CancelFlag)
        {
          sqlvoter.CommitAuditTran(ref sqlconn);
          throw new ExtCore_CancelException(context, "Cancel requested by user");
        }

        cnt++;
        stepnum++;
        if (stepnum == steps)
        {
          StepPhase($"{ExtCore_Int32.GetFormatted(context, cnt)} of {ExtCore_Int32.GetFormatted(context, sqlvoter_client.dtable.Rows.Count)}" +
            $" voter records processed.");
          stepnum = 0;
        }

        if (sqlvoter_client.ContactId.Data == 1)
          continue;

        // Types other than Individual, 5 and 6 get the not-individual attribute, but are otherwise
        // processed like any voter.
        switch (sqlvoter_client.ContributorTypeId.Data)
        {
          case (int)TrlCore_Enum_ContributorType.Individual:
          case 5:
          case 6:
            break;
          default:
            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn
              , sqlvoter_client.ContactId.Data, Attr_SOSNotIndividual);
            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
            break;
        }

        // There are three outcomes: no voter number, a number with no central link, or a linked
        // voter, which is refreshed.
        if (sqlvoter_client.VoterNumber.Text == "")
        {
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSNoVoterNumber);
          sqlvoter.CheckpointIfLimitReached(ref sqlconn);
        }
        else if (sqlvoter_client.CentralContactId.Data == 0)
        {
          TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSNotFound);
          // A voter not found in the state database also gets the Not-folder attribute, unless it
          // has an enabled listed email, an enabled listed alternate email, or any contributions.
          // Example: an empty email, a disabled alternate email and ContributionCount 0 give both
          // attributes.
          if (sqlvoter_client.EmailAddress.Text != ""
            && sqlvoter_client.EmailListFlag.Data
            && sqlvoter_client.EmailEnabled.Data)
          {
            //
            // No attribute necessary
            //
          } 
          else if (sqlvoter_client.AltEmailAddress.Text != ""
            && sqlvoter_client.AltEmailListFlag.Data
            && sqlvoter_client.AltEmailEnabled.Data)
          {
            //
            // No attribute necessary
            //
          }
          else if (sqlvoter_client.ContributionCount.Data != 0)
          {
            //
            // No attribute necessary
            //
          }
          else
          {
            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSNotFound_Not);
          }
          sqlvoter.CheckpointIfLimitReached(ref sqlconn);
        }
        else
        {
          if (QualifySOSNumberByCountyCode)    //=> If properly configured...
          {
            //
            // In these states the SOS numbers are only unique within a county,
            // so find the filtered central row with the same SOS number that
            // is the corresponding central voter.
            // 
            DataRowView[] drvs;
            drvs = sqlvoter_centralfiltered.FindRowsUsingViewKeys(sqlvoter_client.VoterNumber.Text);
            // drow is set to null when no filtered row carries the linked central ContactId. The
            // district test below reads null as outside the district.
            if (drvs.Length == 0)
              sqlvoter_centralfiltered.drow = null; //=> Client SOS number not matched to central.
            else if (drvs.Length == 1)
            {
              drv = drvs[0];
              sqlvoter_centralfiltered.GetData(drv);
              if (sqlvoter_centralfiltered.ContactId.Data != sqlvoter_client.CentralContactId.Data)
                sqlvoter_centralfiltered.drow = null; //=> Client SOS number matched to different VoterID.
            }
            else
            {
              int xx;
              for (xx = 0; xx < drvs.Length; xx++)
              {
                drv = drvs[xx];
                sqlvoter_centralfiltered.GetData(drv);
                if (sqlvoter_centralfiltered.ContactId.Data == sqlvoter_client.CentralContactId.Data)
                  break;
              }
              if (xx == drvs.Length)
                sqlvoter_centralfiltered.drow = null; //=> Client SOS number not matched
            }

          }
          else if (QualifySOSNumberByCountyName)  //=> code not developed yet
          {
            throw new ExtCore_Exception("missing code");
          }
          else
          {
            // Without qualification, the filtered row with this number is looked up. A voter
            // absent from the filtered table lies outside the jurisdiction.
            sqlvoter_centralfiltered.FindRowUsingViewKeys(sqlvoter_client.VoterNumber.Text);
          }

          //
          // Keep track of voters outside of district
          //
          if (sqlvoter_centralfiltered.drow == null)
            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context,
              sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSOutsideOfDistrict);
          else
            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context,
              sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSWithinDistrict);
          sqlvoter.CheckpointIfLimitReached(ref sqlconn);

          //
          // Find the central address that corresponds to the registration address of the current client voter
          //
          sqlvoter_centralfull.FindRowUsingViewKeys(sqlvoter_client.VoterNumber.Text);
          // The full central row supplies the fields to copy. A linked voter whose number is
          // missing from the full table stops the run.
          if (sqlvoter_centralfull.drow == null) throw new ExtCore_Exception();
          // The view is set to full identity again, since other phases leave
          // sqladdress_central.dataview pointing elsewhere.
          sqladdress_central.dataview = DataviewCentralAddressFullIdentity;
          sqladdress_central.FindRowUsingViewKeys(sqlvoter_centralfull.AddressRegistrationId.Data);
          if (sqladdress_central.drow == null)
            throw new ExtCore_Exception(".VoterID = " + sqlvoter_centralfull.ContactId.Data + ", Address ID = " + sqlvoter_centralfull.AddressRegistrationId.Data);

          //
          // The central address may not have a client address yet
          //
          if (sqladdress_central.ClientAddressId.Data == 0)
          {
            // A central address not yet known to the client is inserted here, because
            // CreateMissingAddressRecords covers filtered addresses only.
            sqljuristable.SqlInitialize();
            sqljuristable.CopySelected(sqladdress_central);
            sqljuristable.AddressTypeId.Data = (int)TrlCore_Enum_AddressType.Unknown;
            sqljuristable.CreateDate.Data = dtimetoday;
            sqljuristable.SqlInsert(sqlconn);
            sqladdress_central.ClientAddressId.Data = sqljuristable.AddressId.Data;

            sqladdress_central.SetData();               //=> necessary to keep the client AddressId on the central row
          }

          flgUpdated = false;
          // AssignIfDifferent sets flgUpdated only when the value changes. flgUpdated is reset to
          // false for each voter just above.
          sqlvoter_client.LastName.AssignIfDifferent(sqlvoter_centralfull.LastName, ref flgUpdated);

          // A changed first name also fills NickName with the central first name when NickName is
          // empty.
          if (sqlvoter_client.FirstName.Text != sqlvoter_centralfull.FirstName.Text)
          {
            if (sqlvoter_client.NickName.Text == "")
              sqlvoter_client.NickName.Text = sqlvoter_centralfull.FirstName.Text;
            sqlvoter_client.FirstName.Text = sqlvoter_centralfull.FirstName.Text;
            flgUpdated = true;
          }

          sqlvoter_client.MiddleName.AssignIfDifferent(sqlvoter_centralfull.MiddleName, ref flgUpdated);
          sqlvoter_client.Suffix.AssignIfDifferent(sqlvoter_centralfull.Suffix, ref flgUpdated);
          sqlvoter_client.BirthDate.AssignIfDifferent(sqlvoter_centralfull.BirthDate, ref flgUpdated);

          //
          // Only update phone number sometimes
          //
          if (sqlvoter_centralfull.PhoneHome.Text != "")
          {
            // Example: client home phone A with an empty alternate, and central phone B. The
            // alternate becomes A and the home phone becomes B. If the client's alternate is
            // already B, the home phone stays A, but the voter is still counted as updated. An
            // empty central phone changes nothing.
            if (sqlvoter_client.PhoneHome.Text != sqlvoter_centralfull.PhoneHome.Text)
            {
              if (sqlvoter_client.PhoneAlt.Text == "")      //=> keep the old client phone as the alternate phone
                sqlvoter_client.PhoneAlt.Text = sqlvoter_client.PhoneHome.Text;
              if (sqlvoter_centralfull.PhoneHome.Text != sqlvoter_client.PhoneAlt.Text)
              {
                sqlvoter_client.PhoneHome.Text = sqlvoter_centralfull.PhoneHome.Text;
              }
              flgUpdated = true;
            }
          }

          // After this date, UpdateExistingVoterAddressRecords runs when the client registration
          // id differs from the client id of the central registration address. It moves the
          // address roles and sets flgUpdated.
          sqlvoter_client.RegistrationDate.AssignIfDifferent(sqlvoter_centralfull.RegistrationDate, ref flgUpdated);

          //
          // Refresh the voter's registration address
          //
          if (sqlvoter_client.AddressRegistrationId.Data != sqladdress_central.ClientAddressId.Data)
            UpdateExistingVoterAddressRecords(sqlconn, ref flgUpdated);

          // Each linked voter ends with exactly one of Updated or Update not necessary, after its
          // within-district or outside-district attribute.
          if (flgUpdated)
          {
            sqlvoter_client.UpdateDate.Data = dtimetoday;
            sqlvoter_client.SqlUpdate(sqlconn, sqlvoter_client.ContactId.Data);
            sqlvoter_client.SetData();

            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context, sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSUpdated);

            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
            continue;
          }
          else
          {
            TrlCore_SqlTable_VoterAttributeAssignment.CreateAssignment(context,
              sqlconn, sqlvoter_client.ContactId.Data, Attr_SOSAlreadyCorrect);
            sqlvoter.CheckpointIfLimitReached(ref sqlconn);
            continue;
          }
        }
        continue;

      }                                       //=> x loop that matches client voter records with central voter records

      sqlvoter.CommitAuditTran(ref sqlconn);
    }

    /// <summary>
    /// Returns 1 after showing an error when the state database or this database has no address
    /// conform method, or when the two methods differ, and returns 0 otherwise. The address
    /// matching compares street text exactly, so both sides must be conformed the same way.
    /// </summary>
    public int VerifyAddressConformMethodSetAndCompatible()
    {
      var sqlcommitteecentral = new TrlCore_SqlTable_Committee(context, sqldatabase_central);
      sqlcommitteecentral.SelectColumn(sqlcommitteecentral.AddressConformMethod);
      // Reads the state database's committee row, selecting only AddressConformMethod.
      sqlcommitteecentral.SqlRead(null, 1);

      string strnotset;
      if (sqlcommitteecentral.AddressConformMethod.Data == 0)
      {
        strnotset = "The address conform method has not been set in the state database.  ";
        strnotset += "This method must be set, and the address conform must then be performed on the full state database before proceeeding.";
        ExtDesk_Util.DisplayError(this, strnotset);
        return 1;
      }

      var sqlcommittee = context.global.sqlcommitteeMaster;
      if (sqlcommittee.AddressConformMethod.Data == 0)
      {
        strnotset = "The address conform method has not been set in this database.  ";
        strnotset += "This method must be set, and the address conform must then be performed on the full database before proceeeding.";
        ExtDesk_Util.DisplayError(this, strnotset);
        return 1;
      }

      if (sqlcommittee.AddressConformMethod.Data != sqlcommitteecentral.AddressConformMethod.Data)
      {
        strnotset = "The address conform methods are different in the client and state databases.  ";
        strnotset += "This incompatibility must be resolved before proceeding.  ";
        strnotset += "Note: An address conform must be performed on a database when the address conform method is changed.  ";
        ExtDesk_Util.DisplayError(this, strnotset);
        return 1;
      }

      return 0;
    }

  }
}
