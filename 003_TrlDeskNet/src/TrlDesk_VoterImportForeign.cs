/*
 * Copies one voter at a time from a source database into the destination database, with its
 * addresses and, when enabled, its attribute assignments and contributions. Callers set the two
 * connections, sqldatabaseSource and the Import flags, then call Prepare once. Prepare selects
 * column sets, creates the shared import folders in the destination and loads the source attribute
 * tree. After that, ImportIfNotDuplicate can be called per source voter id. Each call reads the
 * source rows, creates any missing attribute folders, checks for an existing destination voter,
 * and then either appends attributes to that voter or inserts a new one through Import. Cancelling
 * any recovery-wrapped step sets isCancelling, which every later stage checks before it continues.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  /// <summary>
  /// Holds the state for one source-to-destination import session. Its table objects are reused for
  /// every voter, so each per-voter call reloads or reinitializes them before use.
  /// </summary>
  public class TrlDesk_VoterImportForeign
  {
    ///// //  Class VoterImportForeign

    public TrlCore_Context context { get; set; }
    /// <summary>
    /// Owner control passed to every ExtDesk_SqlRecovery.Execute call, alongside the connection
    /// that call uses.
    /// </summary>
    public Control controlOwner;

    /// <summary>
    /// Source-to-destination committee pairs, rebuilt by Prepare_CommitteeTranslate and searched in
    /// order by GetDestCommitteeId. It stays null until Prepare_CommitteeTranslate runs, so
    /// DefineCommittee can only be used from within that method's branches.
    /// </summary>
    public ExtCore_ArrayList
      TranslateCommitteeList;


    //////// Properties

    public Boolean
      ImportAttributes = false,
      ImportContributions = false,
      ImportEmail = true,
      ImportImages = false,
      ImportVoteHistory = false,
      isCancelling = false,
      UseSourceCommitteeID = false;

    /////////// Local Variables

    public ExtDesk_Label
      ctlProgressLabel;

    /// <summary>
    /// Saved by Prepare after PrepareTransaction loads the destination attributes.
    /// DataviewAttributeName is restored onto sqlvoterattributeDest before each lookup by parent
    /// and name in CreateAttributeIfMissing_Detail.
    /// </summary>
    public DataView
      DataviewAttributeID,
      DataviewAttributeName;

    /// <summary>
    /// Optional progress bar. ImportIfNotDuplicate steps it once after reading the source and once
    /// more only when a new voter is created.
    /// </summary>
    public ExtDesk_ProgressBar
      ctlProgressBar;

    /// <summary>
    /// Both connections must be assigned before Prepare, which calls VerifyConnectionSupplied.
    /// Source reads go through sqlconnSource; every insert, update and audit transaction goes
    /// through sqlconnDest.
    /// </summary>
    public ExtCore_SqlConn
      sqlconnDest,
      sqlconnSource;

    /// <summary>
    /// Source database descriptor. Prepare gives it to the source voter tables, and its name drives
    /// the foreign-record lookup and the committee translation switch.
    /// </summary>
    public TrlCore_SqlDatabase
      sqldatabaseSource;

    /// <summary>
    /// sqladdressDest receives each address copied from the joined address on
    /// sqlvoteraddressSource. Its AddressId is then linked from the new voter-address row.
    /// </summary>
    public TrlCore_SqlTable_Address
      sqladdressDest,
      sqladdressSource;

    /// <summary>
    /// Both contribution tables are created in Prepare only when ImportContributions is set, and
    /// stay null otherwise.
    /// </summary>
    public TrlCore_SqlTable_Contribution
      sqlcontributionDest,
      sqlcontributionSource;

    /// <summary>
    /// Destination record describing the source database. It holds the ids of the import folders
    /// and marker attributes, and is loaded or created once by PrepareTransaction.
    /// </summary>
    public TrlCore_SqlTable_Foreign
      sqlforeign;

    /// <summary>
    /// Source and destination voter rows. Both outer-join the home address so that ReadDuplicate
    /// can match on street and county code.
    /// </summary>
    public TrlCore_SqlTable_Voter
      sqlvoterDest,
      sqlvoterSource;

    /// <summary>
    /// The source voter-address table also joins voter and address, so one source row carries the
    /// full address that Import copies.
    /// </summary>
    public TrlCore_SqlTable_VoterAddress
      sqlvoteraddressDest,
      sqlvoteraddressSource;

    /// <summary>
    /// sqlvoterattributeDest is replaced by the cached destination attribute table in
    /// PrepareTransaction. sqlvoterattributeSource is built by Prepare_AttributeTranslate and holds
    /// the whole source attribute tree with its ForeignAttributeId mappings.
    /// </summary>
    public TrlCore_SqlTable_VoterAttribute
      sqlvoterattributeDest,
      sqlvoterattributeSource;

    /// <summary>
    /// The Source and Dest assignment tables exist only when ImportAttributes is set. The plain
    /// sqlvoterattributeassignment is created here and is used only to insert the imported-voter
    /// marker.
    /// </summary>
    public TrlCore_SqlTable_VoterAttributeAssignment
      sqlvoterattributeassignment,
      sqlvoterattributeassignmentDest,
      sqlvoterattributeassignmentSource;

    ////// TrlDesk_VoterImportForeign

    public TrlDesk_VoterImportForeign(TrlCore_Context context)
    {
      // Creates the tables that every import uses. The attribute and contribution tables are
      // created later in Prepare, depending on the flags.
      this.context = context;
      this.sqladdressDest = new TrlCore_SqlTable_Address(context);
      this.sqlvoterDest = new TrlCore_SqlTable_Voter(context);
      this.sqlvoterSource = new TrlCore_SqlTable_Voter(context);
      this.sqlvoteraddressDest = new TrlCore_SqlTable_VoterAddress(context);
      this.sqlvoteraddressSource = new TrlCore_SqlTable_VoterAddress(context);
      this.sqlvoterattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment(context);

      // These joins must be set before Prepare's Select_* calls. Those calls select the joined
      // columns, such as sqladdressHome.Street, which must already exist on the table objects.
      this.sqlvoterSource.JoinOuter_HomeAddress();
      this.sqlvoterDest.JoinOuter_HomeAddress();
      this.sqlvoteraddressSource.Join_Voter();
      this.sqlvoteraddressSource.Join_Address();

    } //  VoterImportForeign

    ///////////// CreateAttributeIfMissing

    public void CreateAttributeIfMissing()
    {

      // Walks every attribute assignment loaded for the current source voter, so that each
      // assigned attribute has a destination counterpart before Import or UpdateDuplicate
      // translates it.
      for ( int intSourceCursor = 0; intSourceCursor < sqlvoterattributeassignmentSource.dtable.Rows.Count; intSourceCursor++ )
      {

        // Loads the row into the table's field objects, which CreateAttributeIfMissing_Detail
        // reads through AttributeId.
        this.sqlvoterattributeassignmentSource.GetData(intSourceCursor);

        this.CreateAttributeIfMissing_Detail();

        // Stops as soon as a recovery step was cancelled, leaving any remaining assignments
        // unprocessed.
        if ( this.isCancelling ) return;


      }

    } //  CreateAttributeIfMissing


    ///////////// CreateAttributeIfMissing_Detail

    public void CreateAttributeIfMissing_Detail()
    {
      DataRow drow;

      // Positions sqlvoterattributeSource on the assigned attribute using the AttributeId view
      // built in Prepare_AttributeTranslate.
      sqlvoterattributeSource.FindRowUsingViewKeys(
        sqlvoterattributeassignmentSource.AttributeId.Data );

      // Any assignment must point at a loaded, non-folder source attribute; otherwise the import
      // stops with an exception.
      if ( sqlvoterattributeSource.drow == null ) throw new ExtCore_Exception();

      if ( sqlvoterattributeSource.IsFolder.Data ) throw new ExtCore_Exception();

      // A nonzero ForeignAttributeId means this attribute was already mapped, either in an earlier
      // call or earlier in this loop, so nothing is created.
      if ( sqlvoterattributeSource.ForeignAttributeId.Data != 0 )
      {
        //  Nothing to do...

      } // no overlay required
      else
      {

        //  Collect all unclassified parents

        DataRow
          drowSource = sqlvoterattributeSource.drow;

        // Collects the unmapped ancestor folders, nearest first, so they can be created top-down
        // afterwards.
        ExtCore_ArrayList
          arraylistDataRows = new ExtCore_ArrayList(context);

        // Climbs one parent per pass until it reaches a folder with a mapping. Source attribute 1
        // is mapped in Prepare_AttributeTranslate, so a well-formed tree always stops there at the
        // latest. For example, leaf L in folder B in folder A in root 1 collects [B, A] and then
        // breaks on the root.
        while (true)
        {

          // Reaching a parent id of 0 means the climb passed the top without meeting a mapped
          // folder.
          if ( sqlvoterattributeSource.AttributeParentId.Data == 0 ) throw new ExtCore_Exception();

          sqlvoterattributeSource.FindRowUsingViewKeys(
            sqlvoterattributeSource.AttributeParentId.Data );

          if ( sqlvoterattributeSource.drow == null ) throw new ExtCore_Exception();

          if ( !sqlvoterattributeSource.IsFolder.Data ) throw new ExtCore_Exception();

          // The mapped ancestor ends the climb. Its ForeignAttributeId is the destination parent
          // under which creation starts.
          if ( sqlvoterattributeSource.ForeignAttributeId.Data != 0 ) break;

          // Limits the depth. The count is checked before each add, so at most 51 folders are
          // collected before the next pass throws.
          if ( arraylistDataRows.Count > 50 ) throw new ExtCore_Exception();

          arraylistDataRows.Add(sqlvoterattributeSource.drow);

        }

        // The mapped ancestor's destination id is the first parent. In the example above, this is
        // the imported-attributes root.
        int
          intDestParentID = sqlvoterattributeSource.ForeignAttributeId.Data;

        // Runs from the last entry down, which is top-down in the tree. In the example, A is
        // created under the root first, and then B is created under A's new id.
        for ( int intCursor = arraylistDataRows.Count-1; intCursor >= 0; intCursor-- )
        {

          drow = (DataRow)arraylistDataRows[intCursor];

          // Reloads the saved folder row, because the climb left the cursor on the mapped
          // ancestor.
          sqlvoterattributeSource.GetData(drow);

          // Looks for a folder that already has the same name under the current destination
          // parent, so that re-imports reuse it instead of duplicating it.
          this.sqlvoterattributeDest.FindRowUsingViewKeys(
            intDestParentID,
            this.sqlvoterattributeSource.AttributeName.Text );

          // A missing folder is inserted inside its own audit transaction through the recovery
          // helper.
          if ( this.sqlvoterattributeDest.drow == null ) //  not found
          {
            // The delegate copies name, note and short name, forces IsFolder, inserts and commits
            // the audit entry. It then adds the new row to the local table, so later lookups by
            // parent and name in this session find it.
            if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, this.sqlconnDest,
                  delegate ()
                  {
                      this.sqlvoterattributeDest.BeginAuditTran(
                          this.sqlconnDest, 0, 0, null );
                      this.sqlvoterattributeDest.SqlInitialize();

                      this.sqlvoterattributeDest.AttributeName.Text =
                          this.sqlvoterattributeSource.AttributeName.Text;

                      this.sqlvoterattributeDest.AttributeParentId.Data =
                          intDestParentID;

                      this.sqlvoterattributeDest.IsFolder.Data = true;
                      this.sqlvoterattributeDest.Note.Text =
                          this.sqlvoterattributeSource.Note.Text;

                      this.sqlvoterattributeDest.ShortName.Text =
                          this.sqlvoterattributeSource.ShortName.Text;

                      this.sqlvoterattributeDest.SqlInsert(this.sqlconnDest);

                      string strDescription =
                          "Attribute Created: " +
                          this.sqlvoterattributeDest.GetDescription();

                      this.sqlvoterattributeDest.CommitAuditTran(this.sqlconnDest,
                          this.sqlvoterattributeDest.TableId,
                          this.sqlvoterattributeDest.AttributeId.Data,
                          strDescription);

                      this.sqlvoterattributeDest.CreateDataRow();
                      return SqlResult.OK;
                    }
                ) == SqlResult.Cancel )
            {
              // A cancelled insert stops the whole walk. Folders created before it keep their
              // mappings.
              isCancelling = true;
              return;
            }
          }

          // Either the found or the newly inserted folder becomes the parent of the next, lower
          // folder.
          intDestParentID = sqlvoterattributeDest.AttributeId.Data;

          // Records the mapping on the source row so that later assignments under the same folder
          // stop their climb here.
          sqlvoterattributeSource.ForeignAttributeId.Data =
            sqlvoterattributeDest.AttributeId.Data;

          sqlvoterattributeSource.SetData();

        } // for - write needed parents

        // Returns the cursor to the leaf attribute saved before the climb.
        sqlvoterattributeSource.GetData(drowSource);

        // Restores the view keyed by parent and name for the leaf lookup.
        sqlvoterattributeDest.dataview = DataviewAttributeName;

        sqlvoterattributeDest.FindRowUsingViewKeys(
          intDestParentID,
          sqlvoterattributeSource.AttributeName.Text );

        // Same find-or-create rule as for folders, with IsFolder set to false so
        // TranslateAttributeID will accept it.
        if ( sqlvoterattributeDest.drow == null ) //  not found
        {

          if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, sqlconnDest,
                delegate ()
                {
                    sqlvoterattributeDest.BeginAuditTran(
                        sqlconnDest, 0, 0, null );
                    sqlvoterattributeDest.SqlInitialize();

                    sqlvoterattributeDest.AttributeName.Text =
                        sqlvoterattributeSource.AttributeName.Text;

                    sqlvoterattributeDest.AttributeParentId.Data =
                        intDestParentID;

                    // Leaf attributes are created as non-folders.
                    sqlvoterattributeDest.IsFolder.Data = false;
                    sqlvoterattributeDest.Note.Text =
                        sqlvoterattributeSource.Note.Text;

                    sqlvoterattributeDest.ShortName.Text =
                        sqlvoterattributeSource.ShortName.Text;

                    sqlvoterattributeDest.SqlInsert(sqlconnDest);

                    var strDescription =
                        "Attribute Created: " +
                        sqlvoterattributeDest.GetDescription();

                    sqlvoterattributeDest.CommitAuditTran(sqlconnDest,
                        sqlvoterattributeDest.TableId,
                        sqlvoterattributeDest.AttributeId.Data, strDescription );

                    sqlvoterattributeDest.CreateDataRow();

                    return SqlResult.OK;
                  }
              ) == SqlResult.Cancel )
          {
            isCancelling = true;
            return;
          }
        }

        // Maps the leaf to its destination id. TranslateAttributeID later returns this value for
        // every assignment of this attribute.
        sqlvoterattributeSource.ForeignAttributeId.Data =
          sqlvoterattributeDest.AttributeId.Data;

        sqlvoterattributeSource.SetData();

      }  // overlay required

    } //  CreateAttributeIfMissing_Detail



    /// <summary>
    /// Adds one source-to-destination committee pair. TranslateCommitteeList must already exist, as
    /// Prepare_CommitteeTranslate creates it first.
    /// </summary>
    public void DefineCommittee( int intDestCommitteeId, int intSourceCommitteeId )
    {

      TrlCore_TranslateCommittee
        tc = new TrlCore_TranslateCommittee(context);

      tc.DestCommitteeId = intDestCommitteeId;
      tc.SourceCommitteeId = intSourceCommitteeId;

      // Pairs are appended without checking for repeats.
      TranslateCommitteeList.Add(tc);

    } // DefineCommittee


    /// <summary>
    /// Linear search over the committee pairs.
    /// </summary>
    public int GetDestCommitteeId( int intSourceCommitteeId )
    {

      for ( int intCursor = 0; intCursor < this.TranslateCommitteeList.Count; intCursor++ )
      {

        var tc = (TrlCore_TranslateCommittee)TranslateCommitteeList[intCursor];

        // The first pair with a matching source id wins if the same source id was added twice.
        if ( tc.SourceCommitteeId == intSourceCommitteeId ) return tc.DestCommitteeId;

      } // for

      // Zero means no mapping, and Import then skips that contribution.
      return 0;

    } // GetDestCommitteeId

    ////// Import

    public void Import()
    {
      // Set when any address flag points the new voter at an address, so the voter row is updated
      // once after the address loop.
      Boolean flgUpdateVoter = false;  

      // AddressIds already copied for this voter, so an address listed on several voter-address
      // rows is inserted and linked only once.
      ExtCore_ArrayList arraylistVoteraddressImported =
        new ExtCore_ArrayList(context);

      int
        intCursor,
        intDestCommitteeId,
        intSourceCursor;

      // One timestamp shared by the imported-attributes and imported-voter markers of this voter.
      DateTime
        dts = DateTime.Now;


      // Import runs inside an audit transaction opened by ImportIfNotDuplicate or
      // ImportFECContribution, and needs ReadSource to have loaded the source tables first.
      this.sqlvoterDest.SqlInitialize();

      sqlvoterDest.CopySelected(sqlvoterSource);

      // Clears the copied source ContactId. After SqlInsert, sqlvoterDest.ContactId is read as the
      // new voter's id for every child row.
      sqlvoterDest.ContactId.Data = 0;

      // The address pointers are nulled because the voter row is inserted before any destination
      // address exists. They are filled in during the loop and written by the later SqlUpdate.
      sqlvoterDest.AddressDefaultDisplayId.NullValue = true;
      sqlvoterDest.AddressMailingId.NullValue = true;
      sqlvoterDest.AddressMainHomeId.NullValue = true;
      sqlvoterDest.AddressMainWorkId.NullValue = true;
      sqlvoterDest.AddressRegistrationId.NullValue = true;

      // Creation is credited to the logged-on user at the time of import, not copied from the
      // source.
      sqlvoterDest.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
      sqlvoterDest.CreateDate.Data = DateTime.Now;

      // The voter must exist before the address, attribute and contribution rows that carry its
      // ContactId.
      sqlvoterDest.SqlInsert(this.sqlconnDest);
      // Clears the modified state so the later SqlUpdate sees only the address fields changed in
      // the loop below.
      sqlvoterDest.ResetModifiedFlags();


      // Each source voter-address row yields one address, possibly reused, plus one voter-address
      // link for the new voter.
      for ( intSourceCursor = 0;
                intSourceCursor < sqlvoteraddressSource.dtable.Rows.Count;
                intSourceCursor++ )
      {
        this.sqlvoteraddressSource.GetData(intSourceCursor);

        // Skips rows whose AddressId was already handled for this voter.
        intCursor = arraylistVoteraddressImported.IndexOf(
          this.sqlvoteraddressSource.AddressId.Data );

        if ( intCursor != -1 ) continue;

        arraylistVoteraddressImported.Add(
          this.sqlvoteraddressSource.AddressId.Data );


        this.sqladdressDest.SqlInitialize();
        // Copies the joined address columns into a fresh destination address.
        this.sqladdressDest.CopySelected(this.sqlvoteraddressSource.sqladdress);

        // Inserts the address unless it is found. Either way, sqladdressDest.AddressId is then
        // used as the link target.
        this.sqladdressDest.SqlInsertIfNotFound(this.sqlconnDest, false );


        //  insert the voter address

        this.sqlvoteraddressDest.SqlInitialize();

        // Copies the flag columns of the voter-address row. Its AddressId and ContactId are then
        // pointed at the destination records.
        this.sqlvoteraddressDest.CopySelected(sqlvoteraddressSource);

        // Marks AddressId as modified and non-null explicitly, so the insert includes the
        // destination id.
        sqlvoteraddressDest.AddressId.Data = sqladdressDest.AddressId.Data;
          sqlvoteraddressDest.AddressId.Modified = true;
          sqlvoteraddressDest.AddressId.NullValue_Actual = false;
          
        // Links the address to the newly inserted voter.
        this.sqlvoteraddressDest.ContactId.Data =
          this.sqlvoterDest.ContactId.Data;


        this.sqlvoteraddressDest.SqlInsert(this.sqlconnDest);

        // Each flag points the matching voter address field at this address. If several rows carry
        // the same flag, the last one processed wins. For example, a row flagged both main home
        // and mailing sets both fields to the same id.
        if ( this.sqlvoteraddressDest.Flag_MainHome.Data )
        {
          this.sqlvoterDest.AddressMainHomeId.Data = this.sqladdressDest.AddressId.Data;
          flgUpdateVoter = true;
        }
        if ( this.sqlvoteraddressDest.Flag_MainWork.Data )
        {
          this.sqlvoterDest.AddressMainWorkId.Data = this.sqladdressDest.AddressId.Data;
          flgUpdateVoter = true;
        }
        if ( this.sqlvoteraddressDest.Flag_Mailing.Data )
        {
          this.sqlvoterDest.AddressMailingId.Data = this.sqladdressDest.AddressId.Data;
            sqlvoterDest.AddressMailingId.Modified = true;
          flgUpdateVoter = true;
        }
        // The default display address also carries the source voter's display address type.
        if ( this.sqlvoteraddressDest.Flag_DefaultDisplay.Data )
        {
          this.sqlvoterDest.AddressDefaultDisplayId.Data = this.sqladdressDest.AddressId.Data;
          this.sqlvoterDest.DefaultDisplayAddressType.Data = this.sqlvoterSource.DefaultDisplayAddressType.Data;
          flgUpdateVoter = true;
        }
        if ( this.sqlvoteraddressDest.Flag_Registration.Data )
        {
          this.sqlvoterDest.AddressRegistrationId.Data =
            this.sqladdressDest.AddressId.Data;
          flgUpdateVoter = true;
        }

      } //  for each address record


      // Writes the address pointers only if at least one flag was set. Otherwise they stay null.
      if ( flgUpdateVoter )
        sqlvoterDest.SqlUpdate(
          this.sqlconnDest, this.sqlvoterDest.ContactId.Data);



      //  Import the custom attributes

      if( ImportAttributes )
      {

        // Copies every source assignment with its attribute id translated.
        // CreateAttributeIfMissing must have mapped each one, or TranslateAttributeID throws.
        for ( intSourceCursor = 0;
          intSourceCursor < this.sqlvoterattributeassignmentSource.dtable.Rows.Count;
          intSourceCursor++ )
        {

          this.sqlvoterattributeassignmentSource.GetData(intSourceCursor);

          this.sqlvoterattributeassignmentDest.SqlInitialize();

          this.sqlvoterattributeassignmentDest.CopySelected(
            sqlvoterattributeassignmentSource);

          sqlvoterattributeassignmentDest.ContactId.Data =
            sqlvoterDest.ContactId.Data;

          // Maps the source attribute to the destination attribute created or found by
          // CreateAttributeIfMissing_Detail.
          sqlvoterattributeassignmentDest.AttributeId.Data =
            TranslateAttributeID( sqlvoterattributeassignmentSource.AttributeId.Data );

          sqlvoterattributeassignmentDest.SqlInsert( sqlconnDest );

        } // for

        // Adds the imported-attributes marker to the voter only when at least one assignment was
        // copied.
        if ( sqlvoterattributeassignmentSource.dtable.Rows.Count > 0 )
        {
          sqlvoterattributeassignmentDest.SqlInitialize();

          sqlvoterattributeassignmentDest.ContactId.Data = sqlvoterDest.ContactId.Data;
          sqlvoterattributeassignmentDest.AttributeId.Data = sqlforeign.AttrID_ImportedAttributes.Data;
          // The marker is stamped with the start time of this Import call.
          sqlvoterattributeassignmentDest.DateTimeSet.Data = dts;

          sqlvoterattributeassignmentDest.SqlInsert( sqlconnDest );

        } // if

      } // if import attributes



            //  Import the contributions

            if (ImportContributions)
            {

        // In this mode, only the contribution currently loaded in sqlcontributionSource is copied,
        // keeping its own committee. Its source id is stored in SourceContributionId.
        if ( UseSourceCommitteeID )
        {

          this.sqlcontributionDest.SqlInitialize();

          this.sqlcontributionDest.CopySelected(this.sqlcontributionSource);

          // Records the source ContributionId on the new row.
          sqlcontributionDest.SourceContributionId.Data =
            sqlcontributionSource.ContributionId.Data;

          sqlcontributionDest.ContactId.Data = sqlvoterDest.ContactId.Data;

          sqlcontributionDest.Deposited.Data = true;

          this.sqlcontributionDest.SqlInsert(this.sqlconnDest);


        } // if use source committee ID
        else
        {

          // Otherwise each loaded contribution is considered and remapped to a destination
          // committee.
          for ( intSourceCursor = 0;
                    intSourceCursor < this.sqlcontributionSource.dtable.Rows.Count;
                    intSourceCursor++ )
          {
            this.sqlcontributionSource.GetData(intSourceCursor);

            // Contributions whose amount after refunds is zero are skipped.
            if ( this.sqlcontributionSource.AmountAfterRefunds.Data == 0 ) continue;

            //  lookup destination committee ID

            intDestCommitteeId =
              this.GetDestCommitteeId(
                this.sqlcontributionSource.CommitteeId.Data );

            // A committee with no pair in TranslateCommitteeList is skipped. When the list is
            // empty, no contributions are copied.
            if ( intDestCommitteeId == 0 ) continue;

            this.sqlcontributionDest.SqlInitialize();

            this.sqlcontributionDest.CopySelected(this.sqlcontributionSource);


            // Records which foreign database and which source contribution the row came from.
            sqlcontributionDest.ForeignDatabaseId.Data =
              sqldatabaseSource.ForeignDatabaseID;

            sqlcontributionDest.ForeignContributionId.Data =
              sqlcontributionSource.ContributionId.Data;


            sqlcontributionDest.ContactId.Data = sqlvoterDest.ContactId.Data;

            sqlcontributionDest.CommitteeId.Data = intDestCommitteeId;

            // The election id is cleared to null, since source election ids are not carried
            // across.
            sqlcontributionDest.ElectionId.Data = 0;
            sqlcontributionDest.ElectionId.NullValue = true;

            // Imported contributions are always marked as deposited.
            sqlcontributionDest.Deposited.Data = true;


            this.sqlcontributionDest.SqlInsert(this.sqlconnDest);

          } // for each contribution

        } // else - do not use committee ID

      } // if import contributions



      // Tags every new voter with the imported-voter attribute whenever PrepareTransaction
      // assigned one.
      if ( sqlforeign.AttrID_ImportedVoter.Data != 0 )
      {

        this.sqlvoterattributeassignment.AttributeId.Data =
          sqlforeign.AttrID_ImportedVoter.Data;

        this.sqlvoterattributeassignment.ContactId.Data =
          sqlvoterDest.ContactId.Data;

        // Uses the same timestamp as the attribute marker.
        this.sqlvoterattributeassignment.DateTimeSet.Data = dts;

        this.sqlvoterattributeassignment.SqlInsert(this.sqlconnDest);

      } // if

    } // Import



    /////// ImportIfNotDuplicate

    public (Boolean flgImported, int intDestId) ImportIfNotDuplicate(int intSourceId)
    {
        // Returns (true, new id) when a voter is inserted, (false, existing id) when a duplicate
        // is found and updated, and default, which is (false, 0), when cancelled.
        var context = this.context;

        ExtCore_ArrayList
          arraylistVoteraddressImported = new ExtCore_ArrayList(context);
        Boolean
          flgImported = false;
        // Assigned inside the recovery delegate, so its value after Execute reflects the last run
        // of that delegate.
        var intDestId = 0;

        // Progress controls are optional. DoEvents lets the label repaint during the long
        // synchronous steps.
        if ( ctlProgressLabel != null)
        {
          ctlProgressLabel.Text =
            "Reading source " + context.global.VoterTitle + " record...";

          ExtCore_Application.DoEvents(context);
        }

        // Loads the voter, its addresses and, per the flags, its assignments and contributions
        // from the source.
        this.ReadSource(intSourceId);
        if ( isCancelling ) return default;

        if ( ctlProgressBar != null) ctlProgressBar.PerformStep();

        if ( ctlProgressLabel != null)
        {
          ctlProgressLabel.Text =
            "Verifying that " + context.global.VoterTitle + " has not already been created...";

          ExtCore_Application.DoEvents(context);
        }

        // Destination attributes must exist before either the duplicate update or the new insert
        // translates assignment ids.
        if ( ImportAttributes )
        {
          CreateAttributeIfMissing();
          if ( isCancelling ) return default;
        }

        // Duplicate detection and the insert run in one recovery-wrapped delegate on the
        // destination connection.
        if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, sqlconnDest,
                delegate ()
                {

                    // A nonzero id means an existing destination voter matched, and sqlvoterDest
                    // is positioned on it.
                    intDestId = ReadDuplicate();

                    // For a duplicate, only attributes are appended. No new voter, address or
                    // contribution is created.
                    if ( intDestId != 0 )
                    {

                        UpdateDuplicate();

                        // Turns a cancel inside UpdateDuplicate into a cancel result for the whole
                        // call.
                        if ( isCancelling ) return SqlResult.Cancel;

                        flgImported = false;

                        return SqlResult.OK;

                    } // if found

                    // Reached only when no duplicate exists.
                    if ( ctlProgressBar != null )
                    {
                        ctlProgressBar.PerformStep();
                    }

                    if ( ctlProgressLabel != null )
                    {
                        ctlProgressLabel.Text =
                            "Creating new " + context.global.VoterTitle + " record...";
                        
                        ExtCore_Application.DoEvents(context);
                    }


                    // The audit entry names the source database and the source voter's
                    // description.
                    this.sqlvoterDest.BeginAuditTran(this.sqlconnDest, 0, 0,
                        "Import from Database \"" +
                        this.sqlvoterSource.sqldatabase.DatabaseNameProperty +
                        "\": " + this.sqlvoterSource.GetDescription());

                    // Import and the commit run together. An exception propagates out of the
                    // delegate to the recovery helper.
                    try
                    {
                        this.Import();
                        this.sqlvoterDest.CommitAuditTran(this.sqlconnDest);
                    }
                    catch (Exception)
                    {
                        throw;
                    }


                    // The new voter's ContactId is returned to the caller.
                    flgImported = true;

                    intDestId = this.sqlvoterDest.ContactId.Data;

                    return SqlResult.OK;

                }
            ) == SqlResult.Cancel )
        {
            // Sets the cancel flag so later calls and callers can stop.
            isCancelling = true;
            return default;
        }
        else return (flgImported, intDestId);

    } // ImportIfNotDuplicate



    ////////// ImportFECContribution

    public void ImportFECContribution()
    {

      // Runs Import in its own audit transaction without a duplicate check. Callers must have
      // loaded the source tables beforehand.
      if( ExtDesk_SqlRecovery.Execute(context, controlOwner, this.sqlconnDest,
        delegate ()
          {

            this.sqlvoterDest.BeginAuditTran(this.sqlconnDest, 0, 0,
              "Import FEC contribution for \"" +
              this.sqlvoterSource.GetDescription() + "\"");

            // Import inserts a new voter with whatever the flags and loaded tables allow.
            this.Import();

            this.sqlvoterDest.CommitAuditTran(this.sqlconnDest);

            return SqlResult.OK;

          }
      ) == SqlResult.Cancel )
      {
        isCancelling = true;
        return;
      }


    } // ImportFECContribution



    ////// Prepare

    public void Prepare()
    {
      // Prepare must run after the connections, sqldatabaseSource and the Import flags are set.
      // The flags decide which tables are created here, and later code expects those tables to
      // exist.
      VerifyConnectionSupplied();

      Boolean
        flgNeedUpdate = false;


      // Source voter tables read from the source database descriptor. The destination tables keep
      // their own.
      sqlvoterSource.sqldatabase = this.sqldatabaseSource;
      sqlvoteraddressSource.sqldatabase = this.sqldatabaseSource;


      //  Contributions are only saved for MCD digest databases

      if( sqlvoterDest.sqldatabase.MultipleNonAffiliatedCommittees )
        ImportContributions = true;



      //  Voter

      Select_Voter(sqlvoterSource);
      // Together with the call above, this defines the source column sets. Select_Voter and
      // Select_VoterAddress are applied to both source and destination, so CopySelected sees
      // matching columns.
      Select_VoterAddress(sqlvoteraddressSource);

      // Uses the same column sets on the destination side, plus the standalone address table that
      // receives copied addresses.
      Select_Voter(sqlvoterDest);
      Select_VoterAddress(sqlvoteraddressDest);
      Select_Address(sqladdressDest);

      // Assignment tables are built only when attributes are imported. ReadSource and
      // UpdateDuplicate use them only under the same flag.
      if ( ImportAttributes )
      {
        sqlvoterattributeassignmentSource = new TrlCore_SqlTable_VoterAttributeAssignment(context);
        Select_VoterAttributeAssignment(sqlvoterattributeassignmentSource);

        sqlvoterattributeassignmentDest = new TrlCore_SqlTable_VoterAttributeAssignment(context);
        Select_VoterAttributeAssignment(sqlvoterattributeassignmentDest);

        // Sorts the destination assignments by ContactId and then AttributeId, which is the key
        // order UpdateDuplicate passes to FindRowUsingViewKeys.
        sqlvoterattributeassignmentDest.dataview =
          sqlvoterattributeassignmentDest.CreateDataView(
            "",
            sqlvoterattributeassignmentDest.ContactId.GridColName + "," +
            sqlvoterattributeassignmentDest.AttributeId.GridColName);


      } // if



      //////  Contributions

      if ( ImportContributions )
      {
          // Contributions use the same column set on both sides, and the committee list is built
          // right after.
          sqlcontributionSource = new TrlCore_SqlTable_Contribution(context);
          Select_Contribution(sqlcontributionSource);

        sqlcontributionDest = new TrlCore_SqlTable_Contribution(context);
        Select_Contribution(sqlcontributionDest);


        // Needs sqlcontributionDest, created just above, because it reads that table's database
        // name.
        Prepare_CommitteeTranslate();

      } // if import contributions



      //  Create destination viewspec objects

          sqlvoterattributeassignment.SelectColumn(
            sqlvoterattributeassignment.AttributeId );

          // Columns used when Import inserts the imported-voter marker through this table.
          sqlvoterattributeassignment.SelectColumn(
            sqlvoterattributeassignment.ContactAttributeAssignId );

          sqlvoterattributeassignment.SelectColumn(
            sqlvoterattributeassignment.ContactId );

          sqlvoterattributeassignment.SelectColumn(
            sqlvoterattributeassignment.DateTimeSet );



            // Creates or loads the foreign record and shared folders on the destination. A cancel
            // here stops Prepare before any attribute data is loaded.
            if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, sqlconnDest,
                    PrepareTransaction) == SqlResult.Cancel )
            {
                isCancelling = true;
                return;
            }


            // Saves both views of the cached destination attribute table for later lookups by name
            // or by identity.
            DataviewAttributeName = sqlvoterattributeDest.dataview;
            DataviewAttributeID = sqlvoterattributeDest.dataviewIdentity;


          ///////  Need to transfer attributes from foreign database
          ///
          if ( ImportAttributes )
          {

            // Loads the source attribute tree over the source connection and anchors its root to
            // the imported-attributes folder.
            if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, sqlconnSource,
                          this.Prepare_AttributeTranslate) == SqlResult.Cancel )
            {
                isCancelling = true;
                return;
            }

          } // if import Attributes

    } // Prepare



    ////////// PrepareTransaction

    private SqlResult PrepareTransaction(ExtCore_SqlConn sqlconn)
    {

      // All folder and foreign-record writes below share one audit transaction on the primary
      // database.
      context.global.sqldatabasePrimary.BeginAuditTran(sqlconnDest, 0, 0, "Prepare for foreign database import");


      //// Process foreign database table(s) if needed

      Boolean
        flgUpdate;

      String
        strShortName;

        // The foreign record is read or created only once per instance. Later Prepare calls reuse
        // it.
        if ( sqlforeign == null )
        {
            sqlforeign = new TrlCore_SqlTable_Foreign(context);

            sqlforeign.SelectColumn(sqlforeign.AttrID_ImportedAttributes);
            sqlforeign.SelectColumn(sqlforeign.AttrID_ImportedContributions);
            sqlforeign.SelectColumn(sqlforeign.AttrID_ImportedVoter);
            sqlforeign.SelectColumn(sqlforeign.AttrID_ImportFolder);
            sqlforeign.SelectColumn(sqlforeign.AttrID_ImportedAttributesRoot);
            sqlforeign.SelectColumn(sqlforeign.DatabaseName);
            sqlforeign.SelectColumn(sqlforeign.ForeignId);
            sqlforeign.SelectColumn(sqlforeign.Name);
            sqlforeign.SelectColumn(sqlforeign.ShortName);
            sqlforeign.SelectColumn(sqlforeign.StateWideSOSList);


            // Looks up the record whose DatabaseName equals the source database name.
            sqlforeign.AltWhere(
                sqlforeign.DatabaseName, "=", this.sqldatabaseSource.DatabaseNameProperty);
            // Zero means the row was read. Any other value falls into the creation branch below.
            int intControl = sqlforeign.SqlReadConditional(this.sqlconnDest);

            //  Create one if not found

            if (intControl != 0)
            {

                // Only a source whose name begins with this fixed prefix, compared
                // case-insensitively, may get a new foreign record. Any other unknown source
                // throws.
                if (this.sqldatabaseSource.DatabaseNameProperty.StartsWith(
                        "TrailBlazer_USA_",
                        true,
                        null))
                {

                    sqlforeign.DatabaseName.Text = this.sqldatabaseSource.DatabaseNameProperty;

                    sqlforeign.Name.Text = this.sqldatabaseSource.ShortName;
                    sqlforeign.ShortName.Text = this.sqldatabaseSource.ShortName;
                    // New records made here are flagged as statewide lists.
                    sqlforeign.StateWideSOSList.Data = true;

                    sqlforeign.SqlInsert(sqlconnDest);

                } // if
                else throw new ExtCore_Exception();

            } // if not found

        } // if


        // Replaces sqlvoterattributeDest with the cached attribute table of the primary database.
        // All folder lookups and CreateDataRow calls below work on it.
        sqlvoterattributeDest = context.global.sqldatabasePrimary.LoadCached_GetAttributes(sqlconnDest, true);

      //  Create overlay required attributes/folders if needed

      flgUpdate = false;

      // The per-source attributes root is created only when attributes are imported, because
      // Prepare_AttributeTranslate maps source attribute 1 onto it.
      if ( ImportAttributes )
      {

        // Zero means the root was never assigned for this foreign database.
        if ( sqlforeign.AttrID_ImportedAttributesRoot.Data == 0)
        {
          // Requires attribute 22 to exist before anything is created under it.
          this.sqlvoterattributeDest.FindRowUsingIdentityView(22);
          if ( this.sqlvoterattributeDest.drow == null ) throw new ExtCore_Exception(
              "The Shared Database Import attribute folder should have been created " +
              "as part of the database creation mechanism");

          // The root folder is named after the foreign record's Name.
          strShortName = sqlforeign.Name.Text;

          // Find-or-create by parent and name, so a root left from an earlier run is reused.
          sqlvoterattributeDest.FindRowUsingViewKeys(22, strShortName);
          if ( sqlvoterattributeDest.drow == null ) // not found
          {
            sqlvoterattributeDest.SqlInitialize();
            sqlvoterattributeDest.AttributeParentId.Data = 22;
            sqlvoterattributeDest.AttributeName.Text = strShortName;
            sqlvoterattributeDest.IsFolder.Data = true;
            sqlvoterattributeDest.SystemUse.Data = true;
            sqlvoterattributeDest.SqlInsert(sqlconnDest);
            sqlvoterattributeDest.CreateDataRow();
          }

          // Stores the id on the foreign record, which is saved by the single update at the end.
          sqlforeign.AttrID_ImportedAttributesRoot.Data = sqlvoterattributeDest.AttributeId.Data;
          flgUpdate = true;
        }
      }

      // The import folder is created under attribute 8, and the three marker attributes below are
      // created inside it. That is why this block runs before them.
      if ( sqlforeign.AttrID_ImportFolder.Data == 0 )
      {
        strShortName =
          "Shared Database - " + sqlforeign.Name.Text;

        // Reuses an existing folder with the same parent and name.
        sqlvoterattributeDest.FindRowUsingViewKeys(8, strShortName);
        if ( sqlvoterattributeDest.drow == null ) //  not found
        {

          sqlvoterattributeDest.SqlInitialize();

          sqlvoterattributeDest.AttributeParentId.Data = 8;

          sqlvoterattributeDest.AttributeName.Text = strShortName;
          sqlvoterattributeDest.IsFolder.Data = true;
          sqlvoterattributeDest.SystemUse.Data = true;
          sqlvoterattributeDest.SqlInsert(sqlconnDest);
          sqlvoterattributeDest.CreateDataRow();

        }

        // Later blocks use this id as the parent of the marker attributes.
        sqlforeign.AttrID_ImportFolder.Data =
          sqlvoterattributeDest.AttributeId.Data;

        flgUpdate = true;

      }

      // The marker attached to each newly imported voter by Import. Its name follows the
      // configured voter title.
      if ( sqlforeign.AttrID_ImportedVoter.Data == 0 )
      {
        strShortName = this.context.global.VoterTitle + " imported";
        // Each marker is looked up under the import folder before being created, so reruns do not
        // duplicate it.
        sqlvoterattributeDest.FindRowUsingViewKeys(sqlforeign.AttrID_ImportFolder.Data, strShortName);
        if ( sqlvoterattributeDest.drow == null ) //  not found
        {

          sqlvoterattributeDest.SqlInitialize();
          sqlvoterattributeDest.AttributeParentId.Data = sqlforeign.AttrID_ImportFolder.Data;
          sqlvoterattributeDest.AttributeName.Text = strShortName;
          sqlvoterattributeDest.SystemUse.Data = true;
          sqlvoterattributeDest.SqlInsert(sqlconnDest);
          sqlvoterattributeDest.CreateDataRow();

        }


        sqlforeign.AttrID_ImportedVoter.Data =
          sqlvoterattributeDest.AttributeId.Data;

        flgUpdate = true;

      }

      // Marker for imported contributions, created the same find-or-create way.
      if ( sqlforeign.AttrID_ImportedContributions.Data == 0 )
      {

        strShortName = "Contributions imported";

        sqlvoterattributeDest.FindRowUsingViewKeys(sqlforeign.AttrID_ImportFolder.Data, strShortName);
        if ( sqlvoterattributeDest.drow == null ) //  not found
        {

          sqlvoterattributeDest.SqlInitialize();
          sqlvoterattributeDest.AttributeParentId.Data = sqlforeign.AttrID_ImportFolder.Data;
          sqlvoterattributeDest.AttributeName.Text = strShortName;
          sqlvoterattributeDest.SystemUse.Data = true;
          sqlvoterattributeDest.SqlInsert(sqlconnDest);
          sqlvoterattributeDest.CreateDataRow();

        }


        sqlforeign.AttrID_ImportedContributions.Data =
          sqlvoterattributeDest.AttributeId.Data;

        flgUpdate = true;

      }

      // Marker added by Import and UpdateDuplicate to voters that received copied attributes.
      if ( sqlforeign.AttrID_ImportedAttributes.Data == 0 )
      {

        strShortName = "Attributes imported";

        sqlvoterattributeDest.FindRowUsingViewKeys(sqlforeign.AttrID_ImportFolder.Data, strShortName);
        if ( sqlvoterattributeDest.drow == null ) //  not found
        {

          sqlvoterattributeDest.SqlInitialize();
          sqlvoterattributeDest.AttributeParentId.Data = sqlforeign.AttrID_ImportFolder.Data;
          sqlvoterattributeDest.AttributeName.Text = strShortName;
          sqlvoterattributeDest.SystemUse.Data = true;
          sqlvoterattributeDest.SqlInsert(sqlconnDest);
          sqlvoterattributeDest.CreateDataRow();

        }


        sqlforeign.AttrID_ImportedAttributes.Data =
          sqlvoterattributeDest.AttributeId.Data;


        flgUpdate = true;

      }

      // Saves the foreign record once, only if any id was filled in above.
      if ( flgUpdate )
        sqlforeign.SqlUpdate(sqlconnDest, sqlforeign.ForeignId.Data);
        
      // Commits folders and the foreign record together with the audit entry.
      context.global.sqldatabasePrimary.CommitAuditTran(sqlconnDest);
        
        return SqlResult.OK;

    } // PrepareTransaction


    /////////// Prepare_AttributeTranslate
    ///
    public SqlResult Prepare_AttributeTranslate(ExtCore_SqlConn sqlconn)
    {
      // Builds a fresh copy of the whole source attribute tree. CreateAttributeIfMissing_Detail
      // walks it and records destination ids in its ForeignAttributeId column.
      sqlvoterattributeSource =
        new TrlCore_SqlTable_VoterAttribute(context);

      sqlvoterattributeSource.sqldatabase = sqldatabaseSource;

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.AttributeId );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.AttributeName );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.AttributeParentId );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.IsFolder );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.Note );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.ShortName );

      sqlvoterattributeSource.SelectColumn(
        sqlvoterattributeSource.ForeignAttributeId );

      // Ordered by parent and name. The view created below, keyed on AttributeId alone, is what
      // the lookups use.
      sqlvoterattributeSource.SetOrder(
        sqlvoterattributeSource.AttributeParentId,
        sqlvoterattributeSource.AttributeName );

      // Loads every source attribute.
      sqlvoterattributeSource.SqlLoad(sqlconnSource);

      // Keyed on AttributeId, matching the single-key FindRowUsingViewKeys calls in the attribute
      // walk and in TranslateAttributeID.
      sqlvoterattributeSource.dataview =
        sqlvoterattributeSource.CreateDataView("",
          sqlvoterattributeSource.AttributeId.GridColName);

      // Source attribute 1 must exist, because it is the fixed stopping point of the parent climb.
      sqlvoterattributeSource.FindRowUsingViewKeys(1);

      if ( sqlvoterattributeSource.drow == null ) throw new ExtCore_Exception();

      // Anchors the source root to this foreign database's imported-attributes folder. Every
      // source folder chain then ends at a mapped node.
      sqlvoterattributeSource.ForeignAttributeId.Data =
        sqlforeign.AttrID_ImportedAttributesRoot.Data;

      sqlvoterattributeSource.SetData();

      return SqlResult.OK;

    } // Prepare_AttributeTranslate


    ////////// Prepare_CommitteeTranslate

    public void Prepare_CommitteeTranslate()
    {

      // Always starts with an empty list. Destination and source pairs without a case leave it
      // empty.
      TranslateCommitteeList = new ExtCore_ArrayList(context);

      // Chooses by lowercased destination database name first, then by lowercased source name.
      switch( sqlcontributionDest.sqldatabase.DatabaseNameProperty.ToLower() )
      {

        case "milevia":

          // The inner switch picks the source-specific mapping. Unlisted sources add no pairs.
          switch( sqldatabaseSource.DatabaseNameProperty.ToLower() )
          {

            case "melberel":

              Prepare_CommitteeTranslate_MILEVIA_From_Cydevex();
              break;

            case "torvalia":

              Prepare_CommitteeTranslate_MILEVIA_From_Selvonia();
              break;

            default:
              break;

          } // select source database type

        break;




            // The destination case is matched on its lowercased name like the others.
            case "valsavan":
                switch (sqldatabaseSource.DatabaseNameProperty.ToLower())
                {
                    case "zalmetec":

                        Prepare_CommitteeTranslate_Quabemex_From_QuabemexCng();
                        break;

                    default:
                        break;
                }
                break;



            // Has two known sources. Only the second adds a pair.
            case "garmebex":

          switch( sqldatabaseSource.DatabaseNameProperty.ToLower() )
          {

            case "melberel":

              Prepare_CommitteeTranslate_Galvano_From_Cydevex();

              break;

            case "milevia":

              Prepare_CommitteeTranslate_Galvano_From_MILEVIA();

              break;

            default:
              break;

          } // select source database type

        break;


      } // Select destination database type


    } // Prepare_CommitteeTranslate



    /// <summary>
    /// Adds no pairs, so GetDestCommitteeId returns 0 and contributions for this pairing are
    /// skipped.
    /// </summary>
    public void Prepare_CommitteeTranslate_Quabemex_From_QuabemexCng()
    {
    }



    public void Prepare_CommitteeTranslate_Galvano_From_Cydevex()
    {
    }



    /// <summary>
    /// The only mapping here that defines a committee pair.
    /// </summary>
    public void Prepare_CommitteeTranslate_Galvano_From_MILEVIA()
    {
      // Arguments are destination id first, then source id: source committee 47 becomes
      // destination committee 48.
      DefineCommittee( 48, 47);
    }



    public void Prepare_CommitteeTranslate_MILEVIA_From_Cydevex()
    {

    }



    public void Prepare_CommitteeTranslate_MILEVIA_From_Selvonia()
    {

    }


    /////// ReadDuplicate

    public int ReadDuplicate()
    {
        // Chooses a match strategy from the source voter number and database. A read result of
        // zero is treated as a match and returns the ContactId loaded into sqlvoterDest; any other
        // result returns 0, meaning no duplicate.
        int intDestId;

        Boolean voterDuplicateInExistingDB;   //  Voter number exists already in destination database

      //  Test for duplicate and pull record

      voterDuplicateInExistingDB = false;

      // Without a voter number, the match is on last, first and middle name plus the first two
      // home street lines.
      if (sqlvoterSource.VoterNumber.Text == "" )
      {

        // Conditional is enabled only around each read and cleared right after, so other reads on
        // sqlvoterDest are unaffected.
        this.sqlvoterDest.Conditional = true;

        intDestId = sqlvoterDest.ReadByNameStreet(
            sqlconnDest,
            sqlvoterSource.LastName.Text,
            sqlvoterSource.FirstName.Text,
            sqlvoterSource.MiddleName.Text,
            sqlvoterSource.sqladdressHome.Street.Text,
            sqlvoterSource.sqladdressHome.Street2.Text);

        this.sqlvoterDest.Conditional = false;

      }
      else
      {
        //  Louisina has duplicate registration numbers in different parishes.

        if ( sqlvoterSource.sqldatabase == context.global.sqldatabaseUSALouisiana )
        {

          // For this source database, the voter number is matched together with the home county
          // code.
          sqlvoterDest.Conditional = true;

          intDestId = sqlvoterDest.ReadBySOSCountyCode(
              sqlconnDest,
              sqlvoterSource.VoterNumber.Text,
              sqlvoterSource.sqladdressHome.CountyCode.Text);

          sqlvoterDest.Conditional = false;


        } // if Louisiana
        else {
            voterDuplicateInExistingDB = false;

            // This source database also matches on voter number and county code.
            if (
                sqlvoterSource.sqldatabase == context.global.sqldatabaseUSANorthCarolina
                )
            {

              this.sqlvoterDest.Conditional = true;

              intDestId = sqlvoterDest.ReadBySOSCountyCode(
                  sqlconnDest,
                  sqlvoterSource.VoterNumber.Text,
                  sqlvoterSource.sqladdressHome.CountyCode.Text);

              this.sqlvoterDest.Conditional = false;
            }
            else
            {
              this.sqlvoterDest.Conditional = true;

              // For other sources, the choice depends on the logged-on committee's state,
              // uppercased before comparison.
              var stateSource = context.global.sqlcommitteeLogon.State.Text.ToUpper();
              // State "LA" matches on number plus county code. Every other state matches on the
              // voter number alone.
              switch (stateSource)
              {
                case "LA":

                  intDestId = sqlvoterDest.ReadBySOSCountyCode(
                      sqlconnDest,
                      sqlvoterSource.VoterNumber.Text,
                      sqlvoterSource.sqladdressHome.CountyCode.Text);

                  break;

                default:

                  // Matches on the voter number only.
                  intDestId = sqlvoterDest.ReadBySOS(
                      sqlconnDest, sqlvoterSource.VoterNumber.Text);

                  break;
              }


              this.sqlvoterDest.Conditional = false;


            } // if not LA

          } // else - not Louisiana

      }


      //  Return results

      if ( intDestId == 0 ) return sqlvoterDest.ContactId.Data;
      else return 0;

    } // ReadDuplicate



    public void ReadSource( int intVoterId )
    {

      // Every source read for one voter is batched into one group read on the source connection.
      if ( ExtDesk_SqlRecovery.Execute(context, controlOwner, sqlconnSource,
          delegate ()
          {
              // Clears earlier voters' rows, so the loops in Import see only this voter's data.
              sqlvoterSource.SqlClear();
              sqlvoteraddressSource.SqlClear();

              if ( ImportAttributes )
                  sqlvoterattributeassignmentSource.SqlClear();

              // A single integer parameter is shared by every select in the group.
              var sqlgroupread =
                  new ExtCore_SqlGroupRead(context);

              ExtCore_SqlParm
                  parmVoterId = sqlgroupread.AddParm_Integer( intVoterId );

              // Reads the voter row by id, then the rows belonging to that voter id in each table.
              sqlgroupread.Read(
                  this.sqlvoterSource,
                  sqlvoterSource.SelectID_New(parmVoterId));

              sqlgroupread.Read(
                  this.sqlvoteraddressSource,
                  sqlvoteraddressSource.SelectRowsForVoter(parmVoterId));

              // Assignments are read only when ImportAttributes is set, matching the tables
              // Prepare created.
              if ( ImportAttributes )
                  sqlgroupread.Read(
                      this.sqlvoterattributeassignmentSource,
                      sqlvoterattributeassignmentSource.SelectRowsForVoter(parmVoterId));


              if ( ImportContributions )
                  sqlgroupread.Read( sqlcontributionSource,
                      sqlcontributionSource.SelectRowsForVoter(parmVoterId));


              // Sends the batched selects in one round trip.
              sqlgroupread.Send(sqlconnSource);

              return SqlResult.OK;

          }
      ) == SqlResult.Cancel )
      {
        // A cancel only sets the flag. ImportIfNotDuplicate checks it right after this call.
        isCancelling = true;
      }
    }



    /////////////// Select_Address

    public void  Select_Address( TrlCore_SqlTable_Address
          sqladdress )
    {

      // Column set of the standalone destination address that receives each copied address.
      sqladdress.SelectColumn(sqladdress.AddressId);
      sqladdress.SelectColumn(sqladdress.AddressTypeId);
      sqladdress.SelectColumn(sqladdress.BypassAddressConform);
      sqladdress.SelectColumn(sqladdress.CD);
      sqladdress.SelectColumn(sqladdress.City);
      sqladdress.SelectColumn(sqladdress.CityCouncilDistrict);
      sqladdress.SelectColumn(sqladdress.Commissioner_PoliceJuryDistrict);
      sqladdress.SelectColumn(sqladdress.County);
      sqladdress.SelectColumn(sqladdress.CountyCode);
      sqladdress.SelectColumn(sqladdress.HospitalDistrict);
      sqladdress.SelectColumn(sqladdress.Judicial_AppealsCourtDistrict);
      sqladdress.SelectColumn(sqladdress.Judicial_DistrictCourtDistrict);
      sqladdress.SelectColumn(sqladdress.Judicial_JusticeofPeaceDistrict);
      sqladdress.SelectColumn(sqladdress.Judicial_SupremeCourtDistrict);
      sqladdress.SelectColumn(sqladdress.LD);
      sqladdress.SelectColumn(sqladdress.MailCarrierRoute);
      sqladdress.SelectColumn(sqladdress.MailDeliveryPoint);
      sqladdress.SelectColumn(sqladdress.NationCode);
      sqladdress.SelectColumn(sqladdress.ParkDistrict);
      sqladdress.SelectColumn(sqladdress.PrecinctCode);
      sqladdress.SelectColumn(sqladdress.PrecinctName);
      sqladdress.SelectColumn(sqladdress.SchoolDistrict);
      sqladdress.SelectColumn(sqladdress.SchoolSub_BoardDistrict);
      sqladdress.SelectColumn(sqladdress.SD);
      sqladdress.SelectColumn(sqladdress.SoilWaterDistrict);
      sqladdress.SelectColumn(sqladdress.State);
      sqladdress.SelectColumn(sqladdress.Street);
      sqladdress.SelectColumn(sqladdress.Street2);
      sqladdress.SelectColumn(sqladdress.Street3);
      sqladdress.SelectColumn(sqladdress.StreetFraction);
      sqladdress.SelectColumn(sqladdress.StreetName);
      sqladdress.SelectColumn(sqladdress.StreetNumber);
      sqladdress.SelectColumn(sqladdress.User01);
      sqladdress.SelectColumn(sqladdress.User02);
      sqladdress.SelectColumn(sqladdress.User03);
      sqladdress.SelectColumn(sqladdress.User04);
      sqladdress.SelectColumn(sqladdress.User05);
      sqladdress.SelectColumn(sqladdress.User06);
      sqladdress.SelectColumn(sqladdress.User07);
      sqladdress.SelectColumn(sqladdress.User08);
      sqladdress.SelectColumn(sqladdress.User09);
      sqladdress.SelectColumn(sqladdress.User10);
      sqladdress.SelectColumn(sqladdress.VoterWardCode);
      sqladdress.SelectColumn(sqladdress.ZipCode);
      sqladdress.SelectColumn(sqladdress.ZipCode5);

      // Builds the in-memory table from the selected columns. Columns must be selected before this
      // call.
      sqladdress.CreateDataTable();

    } // Select_Address



    /////////////// Select_Contribution

    public void  Select_Contribution( TrlCore_SqlTable_Contribution
        sqlcontribution )
    {

      // Column set shared by source and destination contributions, including the foreign and
      // source-id columns set by Import.
      sqlcontribution.SelectColumn(sqlcontribution.Amount);
      sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
      sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
      sqlcontribution.SelectColumn(sqlcontribution.CommitteeId);
      sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
      sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
      sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
      sqlcontribution.SelectColumn(sqlcontribution.Deposited);
      sqlcontribution.SelectColumn(sqlcontribution.ElectionId);
      sqlcontribution.SelectColumn(sqlcontribution.MemoText);
      sqlcontribution.SelectColumn(sqlcontribution.SourceContributionId);
      sqlcontribution.SelectColumn(sqlcontribution.ForeignDatabaseId);
      sqlcontribution.SelectColumn(sqlcontribution.ForeignContributionId);
      sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryDescription);
      sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryItemQuantity);
      sqlcontribution.SelectColumn(sqlcontribution.NonMonetaryTypeId);
      sqlcontribution.SelectColumn(sqlcontribution.FECRecordNumber);

      // Creates the table after all columns are chosen.
      sqlcontribution.CreateDataTable();

    } // Select_Contribution


    /////////////// Select_Voter

    public void  Select_Voter( TrlCore_SqlTable_Voter
          sqlvoter )
    {

      // Column set used for both source and destination voters, so CopySelected copies exactly
      // these fields.
      sqlvoter.SelectColumn(sqlvoter.AffidavitNumber);

      // Email columns are selected, and therefore copied, only when ImportEmail is set. It
      // defaults to true.
      if ( ImportEmail )
      {

        sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);
        sqlvoter.SelectColumn(sqlvoter.AltEmailListFlag);

        sqlvoter.SelectColumn(sqlvoter.AltEmailBounced);
        sqlvoter.SelectColumn(sqlvoter.AltEmailUnsubscribed);
        sqlvoter.SelectColumn(sqlvoter.AltEmailNote);

        } // if
      sqlvoter.SelectColumn(sqlvoter.PhoneAlt);
      sqlvoter.SelectColumn(sqlvoter.PhoneAlt2);
      sqlvoter.SelectColumn(sqlvoter.PhoneAlt2Ext);
      sqlvoter.SelectColumn(sqlvoter.PhoneAltExt);
      sqlvoter.SelectColumn(sqlvoter.BirthDate);
      sqlvoter.SelectColumn(sqlvoter.BirthPlace);
      sqlvoter.SelectColumn(sqlvoter.BirthYear);
      sqlvoter.SelectColumn(sqlvoter.PhoneBusFax);
      sqlvoter.SelectColumn(sqlvoter.PhoneBusFaxExt);
      sqlvoter.SelectColumn(sqlvoter.PhoneBus);
      sqlvoter.SelectColumn(sqlvoter.PhoneBusDirect);
      sqlvoter.SelectColumn(sqlvoter.PhoneBusDirectExt);
      sqlvoter.SelectColumn(sqlvoter.PhoneBusExt);
      sqlvoter.SelectColumn(sqlvoter.BusWebSite);
      sqlvoter.SelectColumn(sqlvoter.PhoneCell);
      sqlvoter.SelectColumn(sqlvoter.PhoneCellExt);
      sqlvoter.SelectColumn(sqlvoter.CFBRegistration);
      sqlvoter.SelectColumn(sqlvoter.ConduitFlag);
      sqlvoter.SelectColumn(sqlvoter.ContributorTypeId);
      sqlvoter.SelectColumn(sqlvoter.CreateDate);
      sqlvoter.SelectColumn(sqlvoter.CreateContactId);
      if ( ImportEmail )
      {
        sqlvoter.SelectColumn(sqlvoter.EmailAddress);
        sqlvoter.SelectColumn(sqlvoter.EmailListFlag);
        sqlvoter.SelectColumn(sqlvoter.EmailBounced);
        sqlvoter.SelectColumn(sqlvoter.EmailUnsubscribed);
        sqlvoter.SelectColumn(sqlvoter.EmailNote);
      }
      sqlvoter.SelectColumn(sqlvoter.EmployeeId);
      sqlvoter.SelectColumn(sqlvoter.Employer);
      sqlvoter.SelectColumn(sqlvoter.EntityFilerId);
      sqlvoter.SelectColumn(sqlvoter.Family);
      sqlvoter.SelectColumn(sqlvoter.FamilyId);
      sqlvoter.SelectColumn(sqlvoter.FamilySize);
      sqlvoter.SelectColumn(sqlvoter.PhoneFax);
      sqlvoter.SelectColumn(sqlvoter.PhoneFaxExt);
      sqlvoter.SelectColumn(sqlvoter.FirstName);
      sqlvoter.SelectColumn(sqlvoter.GroupNote);
      sqlvoter.SelectColumn(sqlvoter.PhoneHome);
      sqlvoter.SelectColumn(sqlvoter.PhoneHomeExt);
      sqlvoter.SelectColumn(sqlvoter.HouseholdNatRecord);
      sqlvoter.SelectColumn(sqlvoter.IssueNote);
      sqlvoter.SelectColumn(sqlvoter.JobTitle);
      sqlvoter.SelectColumn(sqlvoter.LastName);
      sqlvoter.SelectColumn(sqlvoter.LobbyistFlag);
      sqlvoter.SelectColumn(sqlvoter.PriorLastName);
      sqlvoter.SelectColumn(sqlvoter.MiddleName);
      sqlvoter.SelectColumn(sqlvoter.LastNCOAProcessDate);
      sqlvoter.SelectColumn(sqlvoter.NickName);
      sqlvoter.SelectColumn(sqlvoter.Notes);
      sqlvoter.SelectColumn(sqlvoter.Occupation);
      sqlvoter.SelectColumn(sqlvoter.Party);
      sqlvoter.SelectColumn(sqlvoter.PartyNote);
      sqlvoter.SelectColumn(sqlvoter.EmailReportedAsAbuse);
      sqlvoter.SelectColumn(sqlvoter.Profile);
      sqlvoter.SelectColumn(sqlvoter.RegistrationDate);
      sqlvoter.SelectColumn(sqlvoter.RegistrationLastChangedDate);
      sqlvoter.SelectColumn(sqlvoter.RoleNote);
      sqlvoter.SelectColumn(sqlvoter.Sex);
      sqlvoter.SelectColumn(sqlvoter.Spouse);
      sqlvoter.SelectColumn(sqlvoter.SSNumber);
      sqlvoter.SelectColumn(sqlvoter.Suffix);
      sqlvoter.SelectColumn(sqlvoter.SupportNote);
      sqlvoter.SelectColumn(sqlvoter.Title);
      sqlvoter.SelectColumn(sqlvoter.UpdateDate);
      sqlvoter.SelectColumn(sqlvoter.UpdateContactId);
      sqlvoter.SelectColumn(sqlvoter.User001);
      sqlvoter.SelectColumn(sqlvoter.User002);
      sqlvoter.SelectColumn(sqlvoter.User003);
      sqlvoter.SelectColumn(sqlvoter.User004);
      sqlvoter.SelectColumn(sqlvoter.User005);
      sqlvoter.SelectColumn(sqlvoter.User006);
      sqlvoter.SelectColumn(sqlvoter.User007);
      sqlvoter.SelectColumn(sqlvoter.User008);
      sqlvoter.SelectColumn(sqlvoter.User009);
      sqlvoter.SelectColumn(sqlvoter.User010);
      sqlvoter.SelectColumn(sqlvoter.User011);
      sqlvoter.SelectColumn(sqlvoter.User012);
      sqlvoter.SelectColumn(sqlvoter.VolunteerNote);
      sqlvoter.SelectColumn(sqlvoter.PollAssistance);
      sqlvoter.SelectColumn(sqlvoter.VoterHistoryImport_VV);
      // ContactId is selected so that it can be read back after the insert and reset to 0 before
      // it.
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.VoterNumber);
      sqlvoter.SelectColumn(sqlvoter.WebSite);

      // Address pointer fields. Import nulls them on insert and fills them from the address flags.
      sqlvoter.SelectColumn(sqlvoter.AddressDefaultDisplayId);
      sqlvoter.SelectColumn(sqlvoter.DefaultDisplayAddressType);
      sqlvoter.SelectColumn(sqlvoter.AddressMailingId);
      sqlvoter.SelectColumn(sqlvoter.AddressMainHomeId);
      sqlvoter.SelectColumn(sqlvoter.AddressMainWorkId);
      sqlvoter.SelectColumn(sqlvoter.AddressRegistrationId);

      // Joined home-address fields. ReadDuplicate uses Street, Street2 and CountyCode to match
      // duplicates.
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street2);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street3);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.City);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.State);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.County);
      sqlvoter.SelectColumn(sqlvoter.sqladdressHome.CountyCode);

      // Creates the table once all selected columns are known.
      sqlvoter.CreateDataTable();


    } // Select_Voter


    ////////////// Select_VoterAddress

    public void  Select_VoterAddress( TrlCore_SqlTable_VoterAddress
          sqlvoteraddress )
    {

      // Link and flag columns. The flags decide which voter address pointers Import sets.
      sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_DefaultDisplay);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Former);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Mailing);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_MainWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherHome);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_OtherWork);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.Flag_Registration);

      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);

      // Without a joined address table, this returns before CreateDataTable, selecting only the
      // link columns.
      if ( sqlvoteraddress.sqladdress == null ) return;

      // Joined address columns, which Import copies into sqladdressDest.
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.AddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.AddressTypeId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.BypassAddressConform);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.CD);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.City);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.CityCouncilDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.COA);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Commissioner_PoliceJuryDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.County);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.CountyCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.DSF);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.FIPS);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.HospitalDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Judicial_AppealsCourtDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Judicial_DistrictCourtDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Judicial_JusticeofPeaceDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Judicial_SupremeCourtDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.LD);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.LOO);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.LOT);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.MailCarrierRoute);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.MailDeliveryPoint);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.McdName);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.NationCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.ParkDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.PrecinctCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.PrecinctName);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.PublicServiceComm);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.SchoolDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.SchoolSub_BoardDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.SD);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.SoilWaterDistrict);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.State);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.StateBoard_BESE);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.StateMcdCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street2);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.Street3);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.StreetFraction);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.StreetName);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.StreetNumber);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User01);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User02);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User03);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User04);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User05);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User06);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User07);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User08);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User09);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.User10);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.VoterWardCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.ZipCode);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.sqladdress.ZipCode5);

      // Creates the table with link and address columns together.
      sqlvoteraddress.CreateDataTable();

    } // Select_VoterAddress



    //////// Select_VoterAttributeAssignment

    public void
      Select_VoterAttributeAssignment(TrlCore_SqlTable_VoterAttributeAssignment
          sqlvoterattributeassignment )
    {

      // Shared column set for source and destination assignments. ContactId and AttributeId are
      // replaced during copying.
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.AttributeId);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.DateTimeSet);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.Note);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactAttributeAssignId);
      sqlvoterattributeassignment.SelectColumn(sqlvoterattributeassignment.ContactId);

      // Creates the table once all columns are selected.
      sqlvoterattributeassignment.CreateDataTable();

    } // Select_VoterAttributeAssignment



    ////////// TranslateAttributeID

    public int TranslateAttributeID( int intSourceAttributeId )
    {

      // Uses the AttributeId view on the loaded source tree.
      sqlvoterattributeSource.FindRowUsingViewKeys(intSourceAttributeId);
      if ( sqlvoterattributeSource.drow == null ) throw new ExtCore_Exception();

      // Writes the source attribute description to the debug console before the checks below.
      ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() +
          " - source attribute = " + sqlvoterattributeSource.GetDescription());

      // Only non-folder attributes with a mapping can be translated. A folder or an unmapped
      // attribute throws.
      if ( sqlvoterattributeSource.IsFolder.Data ) throw new ExtCore_Exception();

      if ( sqlvoterattributeSource.ForeignAttributeId.Data == 0 ) throw new ExtCore_Exception();

      // Returns the id that CreateAttributeIfMissing_Detail stored in ForeignAttributeId.
      return sqlvoterattributeSource.ForeignAttributeId.Data;

    } // TranslateAttributeID


    ///// UpdateDuplicate

    public void UpdateDuplicate()
    {

      //  Append attributes

        if( ImportAttributes )
        {
          // Reloads the destination voter's existing assignments, so only missing ones are added.
          this.sqlvoterattributeassignmentDest.SqlInitialize();
          // Clears ContactId's SQL variable settings before SqlClear and the reload by contact.
          this.sqlvoterattributeassignmentDest.ContactId.UseSQLVarName_Actual = false;
          this.sqlvoterattributeassignmentDest.ContactId.SourceSQLVarName = null;
          sqlvoterattributeassignmentDest.SqlClear();
          // Loads the rows of the duplicate voter found by ReadDuplicate.
          this.sqlvoterattributeassignmentDest.LoadRowsForVoter(
            this.sqlconnDest, this.sqlvoterDest.ContactId.Data);


          int
            intSourceCursor,
            intDestAttributeId;

          Boolean
            flgSystemAttributeChecked = false;

          // The appended assignments are audited against the existing voter.
          this.sqlvoterDest.BeginAuditTran(
            this.sqlconnDest, this.sqlvoterDest.TableId,
            this.sqlvoterDest.ContactId.Data,
            "Import attributes: " + this.sqlvoterDest.GetDescription() );

          for ( intSourceCursor = 0; intSourceCursor < sqlvoterattributeassignmentSource.dtable.Rows.Count; intSourceCursor++ )
          {
            this.sqlvoterattributeassignmentSource.GetData(intSourceCursor);

            // Throws if the attribute was not mapped, so CreateAttributeIfMissing must run first.
            intDestAttributeId = TranslateAttributeID(sqlvoterattributeassignmentSource.AttributeId.Data);

            // Looks up the pair (voter, translated attribute) in the ContactId, AttributeId view
            // created in Prepare.
            sqlvoterattributeassignmentDest.FindRowUsingViewKeys(
                sqlvoterDest.ContactId.Data, intDestAttributeId);

            // Only assignments the voter does not already have are inserted. Existing ones are
            // left as they are.
            if ( sqlvoterattributeassignmentDest.drow == null ) //  not found
            {

            
              sqlvoterattributeassignmentDest.SqlInitialize();
              sqlvoterattributeassignmentDest.CopySelected(
                sqlvoterattributeassignmentSource);

              sqlvoterattributeassignmentDest.ContactId.Data =
                sqlvoterDest.ContactId.Data;
              sqlvoterattributeassignmentDest.AttributeId.Data = intDestAttributeId;

              sqlvoterattributeassignmentDest.SqlInsert(sqlconnDest);


              // Remembers that at least one assignment was added, which triggers the marker step
              // below.
              flgSystemAttributeChecked = true;

            } // if not found

          } // for


          // When something was appended, the imported-attributes marker is inserted if absent, or
          // has its timestamp refreshed if present.
          if ( flgSystemAttributeChecked )
          {

            // Searches the reloaded rows for the marker assignment on this voter.
            sqlvoterattributeassignmentDest.FindRowUsingViewKeys(sqlvoterDest.ContactId.Data, sqlforeign.AttrID_ImportedAttributes.Data);
            if ( sqlvoterattributeassignmentDest.drow == null ) //  not found
            {

              sqlvoterattributeassignmentDest.SqlInitialize();

              sqlvoterattributeassignmentDest.ContactId.Data = sqlvoterDest.ContactId.Data;
              sqlvoterattributeassignmentDest.AttributeId.Data = sqlforeign.AttrID_ImportedAttributes.Data;
              sqlvoterattributeassignmentDest.DateTimeSet.Data = DateTime.Now;

              sqlvoterattributeassignmentDest.SqlInsert(sqlconnDest);

            }
            else {

                // Updates the existing marker row by its ContactAttributeAssignId with the current
                // time.
                sqlvoterattributeassignmentDest.DateTimeSet.Data = DateTime.Now;
                sqlvoterattributeassignmentDest.SqlUpdate(sqlconnDest, sqlvoterattributeassignmentDest.ContactAttributeAssignId.Data );
              
            }

          }

          // Commits inside the attributes branch, matching the BeginAuditTran opened in the same
          // branch.
          this.sqlvoterDest.CommitAuditTran(this.sqlconnDest);

        } // if import attributes

    } // UpdateDuplicate



    ////////// VerifyConnectionSupplied

    public void VerifyConnectionSupplied()
    {

      // Both connections are required before Prepare does any work.
      if ( this.sqlconnSource == null ) throw new ExtCore_Exception("Source connection not supplied");

      if ( this.sqlconnDest == null ) throw new ExtCore_Exception("Desintation connection not supplied");

    } // VerifyConnectionSupplied


  } // class VoterImportForeign
}
