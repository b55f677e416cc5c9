/*
 * Merges duplicate address records that differ only in one chosen respect. For each included,
 * not-yet-valid row of the public sqladdress table, ActionProcess re-reads the record by AddressId
 * on one bulk connection. It then tries the enabled checks in a fixed order: zip+4, missing zip
 * and missing nation, then, for developers only, missing state and missing city/state/zip. Each
 * check method builds a filtered query for candidate partner records and loads them, then runs
 * TrlCore_AddressMerge.Merge_ById inside ExtDesk_SqlRecovery.Execute, returning a SqlResult with a
 * merged flag; a Fail from any check ends the scan. The checkboxes are created in PrepareControls,
 * and the developer-only ones exist only when context.global.Developer is set, which is why every
 * read of them sits behind that same flag.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TrlDeskNet {
  /// <summary>
  /// Merge TrlCore_SqlTable_Address records that are identical with the exception of the zip code, nation or state.
  /// </summary>
  ///
  public class TrlDesk_Compact_MergeAddresses : TrlDesk_Panel_Process {
    /// <summary>
    /// Created only for developers, otherwise null; like ctlStateMissing and
    /// ctlMergeOnlyIfDataEqual it is read only inside a context.global.Developer check.
    /// </summary>
    ExtDesk_CheckBox ctlCityStateZip;
    ExtDesk_CheckBox ctlMergeOnlyIfDataEqual;
    ExtDesk_CheckBox ctlNationMissing;
    ExtDesk_CheckBox ctlStateMissing;
    ExtDesk_CheckBox ctlZip4Missing;
    ExtDesk_CheckBox ctlZipMissing;
    ExtDesk_RichTextBox ctlExplanation;
    /// <summary>
    /// The table whose dtable rows ActionProcess walks; it reads dtable.Rows.Count and calls
    /// GetData on it, so the table must already hold its rows when the action runs.
    /// </summary>
    public TrlCore.TrlCore_SqlTable_Address sqladdress;

    /// <summary>
    /// Constructor
    /// </summary>
    ///
    /// <param name="context">
    /// A TrlCore_Context object
    /// </param>
    ///
    /// <param name="controlOwner">
    /// (Optional) if provided, the owner of this
    /// control
    /// </param>
    public TrlDesk_Compact_MergeAddresses ( TrlCore.TrlCore_Context context,
     Control controlOwner = null ) :
     base(context, controlOwner) {
      WindowId = 51787;
      WindowPreferenceVersion = 1;
    }

    /// <summary>
    /// Perform the action
    /// </summary>
    ///
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="eventargs">
    /// Event information.
    /// </param>
    ///
    /// <returns>
    /// A DialogResult.
    /// </returns>
    public override DialogResult ActionProcess ( object sender,
     EventArgs eventargs ) {
      // True means the progress step must be fetched again before the next progress update; it
      // starts true so the first processed row fetches it.
      bool  flgDrawProgressBar = true;
      bool flgSuccess;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;
      // Counts the enabled checks only to reject a run with none selected; its value is not used
      // after that test.
      int intAttemptedMerges = 0;
      int intCurrent = 0;
      int intDataLength;
      int intMergeCount = 0;
      int intProgressStep = 1;

      StringBuilder stb = new StringBuilder ( 100 );

      if ( ctlZip4Missing.Checked )
        intAttemptedMerges++;

      if ( ctlZipMissing.Checked )
        intAttemptedMerges++;

      if ( ctlNationMissing.Checked )
        intAttemptedMerges++;

      // The state box exists only for developers, so it is counted only then; the city, state, zip
      // box is not counted here, so it cannot satisfy this test on its own.
      if ( context.global.Developer ) {
        if ( ctlStateMissing.Checked )
          intAttemptedMerges++;
      } // if

      if ( intAttemptedMerges == 0 ) {
        ExtDesk_Util.DisplayError ( "Please check at least one of the exception conditions." );
        return DialogResult.Abort;
      } // if

      // Buffer for the fresh copy of each source record; the selected columns are exactly the ones
      // the check methods read from their source argument, plus ValidAddress for the skip test
      // below.
      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      sqladdress_dest.SelectColumn ( sqladdress_dest.NationCode );
      sqladdress_dest.SelectColumn ( sqladdress_dest.State );
      sqladdress_dest.SelectColumn ( sqladdress_dest.City );
      sqladdress_dest.SelectColumn ( sqladdress_dest.Street );
      sqladdress_dest.SelectColumn ( sqladdress_dest.Street2 );
      sqladdress_dest.SelectColumn ( sqladdress_dest.Street3 );
      sqladdress_dest.SelectColumn ( sqladdress_dest.ZipCode );
      sqladdress_dest.SelectColumn ( sqladdress_dest.ValidAddress ); 

      // The bar's maximum is the full row count, including rows that are later skipped.
      ProgressBar_Overall.Maximum = sqladdress.dtable.Rows.Count;
      
      string strRowsWithOptions = ExtCore_Int32.GetFormatted ( context, sqladdress.dtable.Rows.Count );
      
      // One connection serves the whole scan and every check method; null means it was not opened,
      // and nothing is processed.
      ExtCore_SqlConn sqlconn = OpenBulkConnection ( sqladdress.sqldatabase, "Merge addresses" );
      if ( sqlconn == null ) return DialogResult.Cancel;

      try {
        for ( int intI = 0; intI < sqladdress.dtable.Rows.Count; intI++ ) {
          // Positions sqladdress on row intI, whose AddressId, RowIncluded and drow are used
          // below; a nonzero result skips the row before the cancel test and progress update.
          intDataLength = sqladdress.GetData ( intI );
          if ( intDataLength != 0 )
            continue;

          // Cancel is checked once per row, so it takes effect between merges, never during one.
          if ( CancelFlag ) {
            break;
          } // if

          if ( flgDrawProgressBar ) {
            // Fetched on the first processed row and again after every progress update while intI
            // is below 10000; beyond that the last step is kept.
            intProgressStep = TrlCore.TrlCore_Util.GetProgressStep ( context, sqladdress.dtable.Rows.Count, context.global.Developer );
            flgDrawProgressBar = false;
          } // if

          // With a step of 25, updates happen at rows 0, 25, 50 and so on, and each update
          // advances the bar by 25, so the bar tracks rows processed.
          if ( intI % intProgressStep == 0 ) {
            stb.AppendFormat ( "Processing record {0} of {1}.  {2} merges have occurred.",
             ExtCore_Int32.GetFormatted ( context, intI ),
             strRowsWithOptions,
             ExtCore_Int32.GetFormatted ( context, intMergeCount ) );

            ProgressBar_Overall.Step = intProgressStep;
            ProgressBar_Overall.PerformStep ();
            Label_Overall.Text = stb.ToString ();
            // Clears the builder so the next message does not append to this one.
            stb.Length = 0;
            
            if ( intI < 10000 )
              flgDrawProgressBar = true; 
          } // if

          // Each row starts unmerged; the chain below tries a check only while this is still
          // false.
          flgSuccess = false;
          
          // read each address
          if ( ! sqladdress.RowIncluded )
            continue;

          // Reads current values from the database by id rather than trusting the cached row,
          // since earlier merges in this scan may have changed the data.
          SqlResult rrr = sqladdress_dest.SqlRecoverableReadConditional ( this, sqlconn, sqladdress.AddressId.Data );
          // Fail aborts the whole scan. NotFound skips only this address.
          if ( rrr == SqlResult.Fail )
            break;

          if ( rrr == SqlResult.NotFound )
            continue;

          // Records already marked valid are never used as a merge source.
          if ( sqladdress_dest.ValidAddress.Data )
            continue;

          // Checks run in this fixed order, and the first one that merges prevents the later ones
          // for this row.
          if ( ctlZip4Missing.Checked ) {
            ( rrr, flgSuccess ) = ActionProcess_Zip4Missing ( sqlconn, sqladdress_dest );
            if ( rrr == SqlResult.Fail )
              break;
          }

          if ( ! flgSuccess ) {
            if ( ctlZipMissing.Checked ) {
              ( rrr, flgSuccess ) = ActionProcess_ZipMissing ( sqlconn, sqladdress_dest );
              if ( rrr == SqlResult.Fail )
                break;
            }
          }

          if ( ! flgSuccess ) {
            if ( ctlNationMissing.Checked ) {
              ( rrr, flgSuccess ) = ActionProcess_NationMissing ( sqlconn, sqladdress_dest );
              if ( rrr == SqlResult.Fail )
                break;
            }
          }

          // The last two checks, and their boxes, exist only for developers.
          if ( context.global.Developer ) {
            if ( ! flgSuccess ) {
              if ( ctlStateMissing.Checked ) {
                ( rrr, flgSuccess ) = ActionProcess_StateMissing ( sqlconn, sqladdress_dest );
                if ( rrr == SqlResult.Fail )
                  break;
              }
            }

            if ( ! flgSuccess ) {
              if ( ctlCityStateZip.Checked ) {
                ( rrr, flgSuccess ) = ActionProcess_CityStateZipMissing ( sqlconn, sqladdress_dest );
                if ( rrr == SqlResult.Fail )
                  break;
              }
            }
          } // if

          // A merge is counted whenever any check reports one; the cached row is deleted only when
          // the table has fewer than 10000 rows.
          if ( flgSuccess ) {
            intMergeCount++;
            if ( sqladdress.dtable.Rows.Count < 10000 )
              sqladdress.drow.Delete ();
          } // if
        } // for
      }
      finally {
        // Runs on normal end, break and exception alike, so the bulk connection is always closed.
        sqlconn.Close ();
      } // finally
       
      // OK is returned whether the loop finished, was cancelled, or stopped on a Fail; only the
      // message differs between the cancelled and other cases.
      if ( CancelFlag )
        ExtCore_Util.DisplayResult ( context, this, "Operation cancelled -- " + intMergeCount.ToString () + " address merges occurred before cancellation." );
      else
        ExtCore_Util.DisplayResult ( context, this, "Operation complete -- " + intMergeCount.ToString () + " address merges occurred." );



      return DialogResult.OK;
    } // ActionProcess


    /// <summary>
    /// Action process city state zip missing.
    /// </summary>
    ///
    /// <param name="sqlconn">
    /// The sqlconn.
    /// </param>
    /// <param name="sqladdressSource">
    /// Source for the sqladdress.
    /// </param>
    ///
    /// <returns>
    /// The SQL result and whether the addresses were merged.
    /// </returns>
    public ( SqlResult sqlr, bool flgMerged ) ActionProcess_CityStateZipMissing ( ExtCore_SqlConn sqlconn, TrlCore.TrlCore_SqlTable_Address sqladdressSource ) {
      TrlCore.TrlCore_AddressMerge addressmerge;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;

      bool flgMerged = false;

      // The source must lack state, zip code and city together; any of them present returns
      // without querying.
      if ( sqladdressSource.State.Text.Length > 0 )
        return ( SqlResult.OK, false );

      if ( sqladdressSource.ZipCode.Text.Length > 0 )
        return ( SqlResult.OK, false );

      if ( sqladdressSource.City.Text.Length > 0 )
        return ( SqlResult.OK, false );

      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      // Candidates share the nation and all three street lines and have a state, city and zip code
      // filled in.
      sqladdress_dest.AltWhere ( sqladdress_dest.NationCode, "=", sqladdressSource.NationCode.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.State, "<>", "" );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.City, "<>", "" );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street, "=", sqladdressSource.Street.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street2, "=", sqladdressSource.Street2.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street3, "=", sqladdressSource.Street3.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.ZipCode, "<>", "" );

      SqlResult sqlr = sqladdress_dest.SqlRecoverableLoad ( this, sqlconn );
      // A load failure here yields OK and no merge, so the scan goes on to the next row.
      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.OK, false );

      // Unlike the other checks, one or more candidates are accepted; the target id is whatever
      // AddressId.Data holds after the load, with no choice made among several rows.
      if ( sqladdress_dest.dtable.Rows.Count < 1 )
        return ( SqlResult.OK, false );

      // Merge_ById takes the target id first and the source id second, so the source is merged
      // into the candidate; the lambda sets the captured flgMerged, which stays false if the merge
      // is declined.
      sqlr = ExtDesk_SqlRecovery.Execute ( context, this, sqlconn,
        () => {
          addressmerge = new TrlCore.TrlCore_AddressMerge ( context );
          flgMerged = addressmerge.Merge_ById ( sqlconn, sqladdress_dest.AddressId.Data, sqladdressSource.AddressId.Data );
     
          return SqlResult.OK;
        } );

      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      return ( SqlResult.OK, flgMerged );
    } // ActionProcess_CityStateZipMissing


    /// <summary>
    ///Action process nation missing.
    /// </summary>
    ///
    /// <param name="sqlconn">
    /// The sqlconn.
    /// </param>
    /// <param name="sqladdressSource">
    /// Source for the sqladdress.
    /// </param>
    ///
    /// <returns>
    /// The SQL result and whether the addresses were merged.
    /// </returns>
    public ( SqlResult sqlr, bool flgMerged ) ActionProcess_NationMissing ( ExtCore_SqlConn sqlconn, TrlCore.TrlCore_SqlTable_Address sqladdressSource ) {
      TrlCore.TrlCore_AddressMerge addressmerge;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;
      bool flgMerged = false;

      // Only sources with no nation code are considered.
      if ( sqladdressSource.NationCode.Text.Length > 0 )
        return ( SqlResult.OK, false );

      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      // Candidates have some nation code, and every other address field equals the source's.
      sqladdress_dest.AltWhere ( sqladdress_dest.NationCode, "<>", "" );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.State, "=", sqladdressSource.State.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.City, "=", sqladdressSource.City.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street, "=", sqladdressSource.Street.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street2, "=", sqladdressSource.Street2.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street3, "=", sqladdressSource.Street3.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.ZipCode, "=", sqladdressSource.ZipCode.Text );

      SqlResult sqlr = sqladdress_dest.SqlRecoverableLoad ( this, sqlconn );
      // A load failure is passed up as Fail, which stops the whole scan in ActionProcess.
      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail , false );

      // Exactly one candidate is required; zero, or two records with different nations for the
      // same address, means no merge.
      if ( sqladdress_dest.dtable.Rows.Count != 1 )
        return ( SqlResult.OK, false );

      sqlr = ExtDesk_SqlRecovery.Execute ( context, this, sqlconn,
        () => {
          addressmerge = new TrlCore.TrlCore_AddressMerge ( context );
          flgMerged = addressmerge.Merge_ById ( sqlconn, sqladdress_dest.AddressId.Data, sqladdressSource.AddressId.Data );

          return SqlResult.OK;
        } );

      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      return ( SqlResult.OK, flgMerged );
    } // ActionProcess_NationMissing



    /// <summary>
    /// Action process state missing.
    /// </summary>
    ///
    /// <param name="sqlconn">
    /// The sqlconn.
    /// </param>
    /// <param name="sqladdressSource">
    /// Source for the sqladdress.
    /// </param>
    ///
    /// <returns>
    /// The SQL result and whether the addresses were merged.
    /// </returns>
    public ( SqlResult sqlr, bool flgMerged ) ActionProcess_StateMissing ( ExtCore_SqlConn sqlconn, TrlCore.TrlCore_SqlTable_Address sqladdressSource ) {
      TrlCore.TrlCore_AddressMerge addressmerge;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;

      bool flgMerged = false;

      // Only sources with an empty state are considered.
      if ( sqladdressSource.State.Text.Length > 0 )
        return ( SqlResult.OK, false );

      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      // Candidates match on nation, city, street lines and zip code, and have a nonempty state.
      sqladdress_dest.AltWhere ( sqladdress_dest.NationCode, "=", sqladdressSource.NationCode.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.State, "<>", "" );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.City, "=", sqladdressSource.City.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street, "=", sqladdressSource.Street.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street2, "=", sqladdressSource.Street2.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street3, "=", sqladdressSource.Street3.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.ZipCode, "=", sqladdressSource.ZipCode.Text );

      SqlResult sqlr = sqladdress_dest.SqlRecoverableLoad ( this, sqlconn );
      // A load failure here yields OK and no merge rather than Fail, so the scan continues.
      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.OK, false );

      // As with nation, the merge happens only when exactly one candidate matches.
      if ( sqladdress_dest.dtable.Rows.Count != 1 )
        return ( SqlResult.OK, false );

      sqlr = ExtDesk_SqlRecovery.Execute ( context, this, sqlconn,
        () => {
          addressmerge = new TrlCore.TrlCore_AddressMerge ( context );
          flgMerged = addressmerge.Merge_ById ( sqlconn, sqladdress_dest.AddressId.Data, sqladdressSource.AddressId.Data );

          return SqlResult.OK;
        } );

      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      return ( SqlResult.OK, flgMerged );
    } // ActionProcess_StateMissing


    /// <summary>
    /// Action process zip 4 missing.
    /// </summary>
    ///
    /// <param name="sqlconn">
    /// The sqlconn.
    /// </param>
    /// <param name="sqladdressSource">
    /// Source for the sqladdress.
    /// </param>
    ///
    /// <returns>
    /// The SQL result and whether the addresses were merged.
    /// </returns>
    public ( SqlResult sqlr, bool flgMerged ) ActionProcess_Zip4Missing ( ExtCore_SqlConn sqlconn, TrlCore.TrlCore_SqlTable_Address sqladdressSource ) {
      TrlCore.TrlCore_AddressMerge addressmerge;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;
      
      bool flgMerged = false;

      // we only want the less restrictive zip code here
      if ( sqladdressSource.ZipCode.Text.Length != 5 )
        return ( SqlResult.OK, false );

      // ZipCode is selected as well, so the candidate's length can be tested after the load.
      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      sqladdress_dest.SelectColumn ( sqladdress_dest.ZipCode );
      sqladdress_dest.AltWhere ( sqladdress_dest.NationCode, "=", sqladdressSource.NationCode.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.State, "=", sqladdressSource.State.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.City, "=", sqladdressSource.City.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street, "=", sqladdressSource.Street.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street2, "=", sqladdressSource.Street2.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street3, "=", sqladdressSource.Street3.Text );
      // For a source zip code of 12345 the pattern is 12345-%, which matches a candidate such as
      // 12345-6789 with all other fields equal.
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.ZipCode, " LIKE ", sqladdressSource.ZipCode.Text + "-%" );

      SqlResult sqlr = sqladdress_dest.SqlRecoverableLoad ( this, sqlconn );
      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false ) ;

      if ( sqladdress_dest.dtable.Rows.Count != 1 )
        return ( SqlResult.OK, false );

      // Ten characters means five digits, a hyphen and four more, so candidates like 12345-67 or
      // 12345-67890 are rejected.
      if ( sqladdress_dest.ZipCode.Text.Length != 10 )
        return ( SqlResult.OK, false );

      // The merge object is created outside the recovery lambda so the option below can be set on
      // it before the merge runs.
      addressmerge = new TrlCore.TrlCore_AddressMerge ( context );

      // The option box exists only for developers; for everyone else MergeOnlyIfDataEqual keeps
      // whatever value TrlCore_AddressMerge gives it.
      if ( context.global.Developer ) {
        if ( ctlMergeOnlyIfDataEqual.Checked )
          addressmerge.MergeOnlyIfDataEqual = true;
      } // if

      sqlr = ExtDesk_SqlRecovery.Execute ( context, this, sqlconn,
        () => {
          flgMerged = addressmerge.Merge_ById ( sqlconn, sqladdress_dest.AddressId.Data, sqladdressSource.AddressId.Data );

          return SqlResult.OK;
        } );

      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      return ( SqlResult.OK, flgMerged );
    } // ActionProcess_Zip4Missing



    /// <summary>
    /// Action process zip missing.
    /// </summary>
    ///
    /// <param name="sqlconn">
    /// The sqlconn.
    /// </param>
    /// <param name="sqladdressSource">
    /// Source for the sqladdress.
    /// </param>
    ///
    /// <returns>
    /// The SQL result and whether the addresses were merged.
    /// </returns>
    public ( SqlResult sqlr, bool flgMerged ) ActionProcess_ZipMissing ( ExtCore_SqlConn sqlconn, TrlCore.TrlCore_SqlTable_Address sqladdressSource ) {
      TrlCore.TrlCore_AddressMerge addressmerge;
      TrlCore.TrlCore_SqlTable_Address sqladdress_dest;

      bool flgMerged = false;

      // Only sources with an empty zip code are considered.
      if ( sqladdressSource.ZipCode.Text.Length > 0 )
        return ( SqlResult.OK, false );

      sqladdress_dest = new TrlCore.TrlCore_SqlTable_Address ( context );
      sqladdress_dest.SelectColumn ( sqladdress_dest.AddressId );
      sqladdress_dest.SelectColumn ( sqladdress_dest.ZipCode );
      sqladdress_dest.AltWhere ( sqladdress_dest.NationCode, "=", sqladdressSource.NationCode.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.State, "=", sqladdressSource.State.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.City, "=", sqladdressSource.City.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street, "=", sqladdressSource.Street.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street2, "=", sqladdressSource.Street2.Text );
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.Street3, "=", sqladdressSource.Street3.Text );
      // Candidates match on every other field and have some zip code.
      sqladdress_dest.AltWhereAnd ( sqladdress_dest.ZipCode, "<>", "" );

      SqlResult sqlr = sqladdress_dest.SqlRecoverableLoad ( this, sqlconn );
      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      // Exactly one candidate is required.
      if ( sqladdress_dest.dtable.Rows.Count != 1 )
        return ( SqlResult.OK, false );

      // Only 5-character or 10-character candidate zip codes are accepted; any other length
      // returns no merge.
      if ( sqladdress_dest.ZipCode.Text.Length == 5 || sqladdress_dest.ZipCode.Text.Length == 10 ) {}
      else
        return ( SqlResult.OK, false );

      // The merge runs inside the recovery wrapper, which reports Fail back to the scan.
      sqlr = ExtDesk_SqlRecovery.Execute ( context, this, sqlconn,
        () => {

          addressmerge = new TrlCore.TrlCore_AddressMerge ( context );
          flgMerged = addressmerge.Merge_ById ( sqlconn, sqladdress_dest.AddressId.Data, sqladdressSource.AddressId.Data );

          return SqlResult.OK;
        } );

      if ( sqlr == SqlResult.Fail )
        return ( SqlResult.Fail, false );

      return ( SqlResult.OK, flgMerged );
    } // ActionProcess_ZipMissing


    /// <summary>
    /// Prepare controls
    /// </summary>
    protected override void PrepareControls ( ExtDesk_Panel panel,
     ExtDesk_Layout layout ) {
      // Developer-only controls are created only when context.global.Developer is set; everywhere
      // else they remain null.
      Text = "Merge Addresses";

      layout.OpenSection ();
      layout.OpenColumn ();
      layout.OpenGroup ( "Merge Criteria" );
      ctlExplanation = layout.CreateRichTextBox ( 400, 130, true );
      layout.NewLine ();
      ctlZip4Missing = layout.CreateCheckBox ( "Full zip code present in one, but only 5-digit zip code present in other", 400 );
      // Pulls the next checkbox up by 5 units so the option list sits tighter.
      layout.y -= 5;
      ctlZipMissing = layout.CreateCheckBox ( "Full or 5-digit zip code present in one, missing in other", 400 );
      layout.y -= 5;
      ctlNationMissing = layout.CreateCheckBox ( "Nation present in one, missing in other", 400 );
      if ( context.global.Developer ) {
        layout.y -= 5;
        ctlStateMissing = layout.CreateCheckBox ( "[Internal] State present in one, missing in other", 400 );

        layout.CreateLabel ( "need to be very sure of what you are doing, with the one below", 400 );
        layout.NewLine ();
        layout.NewLine ();
        // This box is read only in ActionProcess's developer branch, after every other check has
        // failed to merge.
        ctlCityStateZip = layout.CreateCheckBox ( "[Internal] CITY, STATE, ZIP - Missing in source, present in others - more than one possible", 500 );
        layout.CreateLabel ( "need to be very sure of what you are doing, with the one above", 400 );
      } // if
      layout.CloseGroup ();

      // Lives outside the criteria group; it is read only by the zip+4 check.
      if ( context.global.Developer ) {
        layout.NewLine ();
        ctlMergeOnlyIfDataEqual = layout.CreateCheckBox ( "[Internal] Merge only if both addresses have contain the same political data.", 400 );
      } // if
      layout.CloseColumn ();
      layout.CloseSection ();

      // Filled in after the layout is built, because the box is created earlier with no text.
      ctlExplanation.Text = "SybeTro enforces unique address records.  However, it is possible to create "
        + "multiple address records with slight differences even though each record clearly refers to the same location.  "
        + "For example, all address data in two records might be identical with the exception of the zip code.  One record "
        + "might contain the zip code and the other might not.  This tool provides a method of merging two such records.\n\n"
        + "Address records will be merged if all data is identical with the exception of the following (please check one or more):";
      // Enables the progress bar and label that ActionProcess updates during the scan.
      IncludeProgressBar = true;
      ProgressBarWidth = 400;
    } // PrepareControls

  } // TrlDesk_Compact_MergeAddresses class
} // TrlDeskNet namespace
