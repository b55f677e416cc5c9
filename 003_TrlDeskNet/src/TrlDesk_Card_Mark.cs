/*
 * Provides a form of one-off database maintenance utilities: PrepareControls lays out a read-only
 * banner and six buttons, each wired to one click handler. Three handlers do their work at once,
 * either as batch SQL text or as row updates, inside audit transactions. The other three turn
 * their button green and start a System.Timers.Timer, whose Elapsed callback runs later on a
 * thread-pool thread; two of those callbacks open their own primary-database connection and close
 * it in a finally block. The contribution reassignment callback ends by calling
 * ApplyContribsToPledges on that same connection. The static OnClickLaunch builds the form from
 * the sender's context and shows it through the parent form.
 */
#pragma warning disable IDE1006
#pragma warning disable IDE0060
#pragma warning disable IDE0090

using System ;
using System.Net.Http ;
using System.Web ;
using System.Data ;
using System.Linq ;
using System.Media ;
using System.Threading ;
using System.Timers ;
using System.Runtime.ConstrainedExecution ;
using System.Windows.Forms ;
using System.Drawing ;

using ExtCore ;
using ExtDeskNet ;
using TrlCore ;
using TrlCore.Source.Utils ;

namespace TrlDeskNet
	{
	/// <summary>
	/// Card_Mark.
	/// </summary>
	public class TrlDesk_Card_Mark : TrlDesk_Form_Card
		{
		/// <summary>
		/// These button fields are assigned only in PrepareControls, and three click handlers
		/// recolor their own button, so PrepareControls must have run before any button can raise
		/// those handlers.
		/// </summary>
		private ExtDesk_Button ctlButtonAccountingReassign ;
		private ExtDesk_Button ctlButtonOpenTimeLogDates ;
		private ExtDesk_Button ctlButtonUpdateCommitteeTypeTable ;
		private ExtDesk_Button ctlButtonUpdateNonProfitCycleDates ;
		private ExtDesk_Button ctlButtonWebEnableDocs ;
		private ExtDesk_Button ctlButtonUpdateLoginExpirationDate ;
		private ExtDesk_Layout layout ;
		private ExtDesk_RichTextBox ctlRichTextBox ;

		/// <summary>
		/// Initializes a new instance of the <see cref="Card_Mark"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="frmPar">The FRM par.</param>
		public TrlDesk_Card_Mark ( TrlCore_Context context,ExtDesk_Form frmPar ) : base(context)
			{

			// Window id and preference version are set first, together with the menu-bar and
			// toolbar flags below, all before the form is handed to TakeControl with its parent.
			WindowId = 52061 ;
			WindowPreferenceVersion = 1 ;

			ShowMenuBar = true ;
			IncludeTabControl = false ;

			ShowApplyButton = true ;
			ShowCancelButton = true ;
			ShowCreateButton = true ;
			ShowDeleteButton = true ;
			ShowPrintButton = true ;
			ShowUpdateButton = true ;
			Text = "Danas Form " ;

			TakeControl ( frmPar , null , 0 ) ;

			}
		/// <summary>
		/// Finds contributions dated within the last day and applies each one against pledges. The
		/// cutoff is now minus one day, turned into text with DateTime.ToString and compared with
		/// ContributionDate using "&gt;=". Each row whose GetData returns 0 passes its
		/// ContributionId to the static ApplyAgainstPledges, with both flags true. The caller owns
		/// the connection, and this method does not close it.
		/// </summary>
		public void ApplyContribsToPledges ( ExtCore_SqlConn sqlconn )

			{
			TrlCore_SqlTable_Contribution sqlcontrib = new TrlCore_SqlTable_Contribution ( this.context ) ;
			TrlCore_SqlTable_Voter sqlcontrib_donor = new TrlCore_SqlTable_Voter ( this.context ) ;
			TrlCore_SqlTable_Organization sqlorgunso = new TrlCore_SqlTable_Organization ( this.context ) ;

			// The voter join is inner and the organization join is outer, so a contribution is
			// kept even when it has no matching organization row.
			sqlcontrib.Join_Voter ( ) ;
			sqlcontrib.JoinOuter_Organization ( ) ;

			int rc ;
			DateTime x1 = DateTime.Now ;
			x1 = x1.AddDays ( -1 ) ;
			string x2 = x1.ToString ( ) ;

            sqlcontrib.SelectColumn ( sqlcontrib.ContributionId ) ;
            sqlcontrib.SelectColumn ( sqlcontrib.ContributionDate ) ;
			// Any exception from selecting the two organization date columns is swallowed, so the
			// query still runs without those columns.
			try
				{
				sqlcontrib.SelectColumn ( sqlcontrib.sqlorg.DateDatabaseEnd ) ;
				sqlcontrib.SelectColumn ( sqlcontrib.sqlorg.DateLicenseEnd ) ;
				}
			catch ( Exception )
				{
				}
			sqlcontrib.Where ( sqlcontrib.ContributionDate , ">=" , x2 ) ;

			sqlcontrib.SqlLoad ( sqlconn ) ;
			for ( int r = 0 ; r < sqlcontrib.dtable.Rows.Count ; r++ )
				{
				// A row whose GetData returns non-zero is skipped and is not applied to pledges.
				rc = sqlcontrib.GetData ( r ) ;
				if ( rc != 0 ) continue ;

				TrlCore_SqlTable_Contribution.ApplyAgainstPledges ( this.context , sqlconn , sqlcontrib.ContributionId.Data ,  true , true ) ;
				}

			return ;

			}
		public void CommentedReferenceCode ( )

			{
			}
		/// <summary>
		/// Called when [click acct reassigned].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="evArgs">The ev args.</param>
		public void OnClickAcctReassigned ( object sender , System.EventArgs evArgs )

			{

			// The green back color is the only sign that the job has been scheduled. The work runs
			// in OnTimerReassigned after 30000 ms (30 s).
			ctlButtonAccountingReassign.BackColor = Color.Green ;

			// System.Timers.Timer has AutoReset true by default, so Elapsed fires again every 30 s
			// for as long as the timer lives, and each click starts one more timer.
			System.Timers.Timer aTimer = new System.Timers.Timer ( 30000 );
          aTimer.Elapsed += new ElapsedEventHandler ( OnTimerReassigned ) ;
          aTimer.Enabled = true ;
		  aTimer.Start ( ) ;

			}
		/// <summary>
		/// Rewrites every election row in order. Row index yr gets the current year Y plus yr: the
		/// name is the prefix plus (Y+yr), the cycle starts on 01/01 and the election date is 12/31
		/// of that year, and the code is Y+yr-2000. For example, the third row (yr = 2) gets Y+2.
		/// All row updates share one audit transaction. An empty election table only shows a
		/// message and writes nothing.
		/// </summary>
		public void OnClickChangeCycleDates ( object sender , System.EventArgs evArgs )
			{

			string lit ;

			string prefix ;
			// ApplMode 44182 picks the "General " prefix, and the same test later skips setting
			// the contribution limits.
			if ( this.context.global.ApplMode == 44182 )
				prefix = "General " ;
				else
				prefix = "Calendar Year " ;

			int rc ;
			TrlCore_SqlTable_Election sqlelection = new TrlCore_SqlTable_Election ( this.context ) ;

			sqlelection.SelectAll ( ) ;
			// SqlRead is given a null connection. The writes that follow use the connection opened
			// by BeginAuditTran.
			sqlelection.SqlRead ( null ) ;
			if ( sqlelection.dtable.Rows.Count > 0 )
				{
				ExtCore_SqlConn sqlconn = null ;
				this.context.global.sqlregistry.BeginAuditTran (
							      ref sqlconn ,
							      0 , 0 ,
							      ExtCore_Debug.GetSourceLoc ( "OnClickChangeCycleDates" , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Mark.cs" , 363 ) );

				for ( int yr = 0 ; yr < sqlelection.dtable.Rows.Count ; yr++ )
				{
					rc = sqlelection.GetData ( yr ) ;

					sqlelection.ElectionName.Text = prefix  + ( DateTime.Now.Year + yr ).ToString ( ) ;
				
				    int r1 = DateTime.Now.Year + yr ;
				    lit = "01/01/" + r1.ToString ( ) ;
					sqlelection.CycleStartDate.Data = DateTime.Parse ( lit ) ;	
				
				    lit = "12/31/" + r1.ToString ( ) ;
					sqlelection.ElectionDate.Data = DateTime.Parse ( lit ) ;	

					// With two-digit years the code is two digits, so (Y+yr) of 2031 gives "31".
					r1 = DateTime.Now.Year + yr - 2000 ;
					sqlelection.ElectionFECCode.Text = r1.ToString ( ) ;

					if ( this.context.global.ApplMode != 44182 )
						{
						// Set huge election limits for SEG funds - not needed for NPs
					    sqlelection.LimitCtrTypeCandidate.Data = 999999 ;
					    sqlelection.LimitCtrTypeCorporation.Data = 999999 ;
					    sqlelection.LimitCtrTypeIndividual.Data = 999999 ;
					    sqlelection.LimitCtrTypeMCPC.Data = 999999 ;
					    sqlelection.LimitCtrTypePartnership.Data = 999999 ;
					    sqlelection.LimitCtrTypePolCmmt_Federal.Data = 999999 ;
					    sqlelection.LimitCtrTypePolCmmt_NonFederal.Data = 999999 ;
					    sqlelection.LimitCtrTypeRegPPC.Data = 999999 ;
						}
					// Each row is updated by its own ElectionId, which GetData loaded for that
					// row.
					sqlelection.SqlUpdate ( sqlconn , sqlelection.ElectionId.Data ) ;
					}
				this.context.global.sqlregistry.CommitAuditTran   (
							      ref sqlconn ) ;
				}
				else
				MessageBox.Show ( "Election table is empty" ) ;

			return ;

			}
		/// <summary>
		/// Runs two separate batch audit transactions on sqlconn, which starts null and is passed
		/// by ref to each Begin and Commit pair. The first batch deletes the rows of tb011412 whose
		/// cl011415 is not 5 and renames the remaining type 5 rows. The second sets cl010873 to 5
		/// on the tb009974 rows where cl010006 is 1.
		/// </summary>
		public void OnClickChangeOrgType ( object sender , System.EventArgs evArgs )

			{
			string txt ;
			TrlCore_SqlTable_Voter sql_voter = new TrlCore_SqlTable_Voter ( this.context ) ;

			ExtCore_SqlConn sqlconn = null ;

			txt = "delete from tb011412 where cl011415 <> 5" ;	// Classic Committee to have only type 5 for NP version only

			// The statements go into one batch string separated by newlines. The delete runs
			// first, so the update only touches rows with cl011415 = 5 that are left.
			txt += "\n update tb011412 set cl011413 = 'Nonprofit' where cl011415=5" ;

			string lit = "Change Committee types for nonprofits" ;
			sql_voter.BeginBatchAuditTran (ref sqlconn ,
							      0 , 0 ,lit );
			sql_voter.BatchBuild ( txt + "\n" ) ;
			// The first batch is committed before the second begins, so each change has its own
			// audit entry with its own description.
			sql_voter.CommitBatchAuditTran(ref sqlconn) ;

			lit = "Set nonprofit committee type to nonprofit (separate segregated fund)" ;

			sql_voter.BeginBatchAuditTran (ref sqlconn ,
							      0 , 0 ,lit );

			txt = "update tb009974 set cl010873 = 5 where cl010006 = 1" ;

			sql_voter.BatchBuild ( txt + "\n" ) ;
			sql_voter.CommitBatchAuditTran(ref sqlconn) ;

			}
		/// <summary>
		/// Called when [click launch].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="eventargs">The eventargs.</param>
		public static void OnClickLaunch ( object sender , System.EventArgs eventargs)
			{
			// The sender must be the parent ExtDesk_Form. It supplies both the context and the
			// parent window for the new dialog.
			TrlCore_Context lcl_context = (TrlCore_Context) sender.GetContext ( ) ;

			ExtDesk_Form frmpar = (ExtDesk_Form) sender ;

			TrlDesk_Card_Mark dlg = new TrlDesk_Card_Mark ( lcl_context,frmpar) ;

			frmpar.CallDialogDepending(dlg);

			return ;
			}
		public void OnClickOpenTimeLogDates ( object sender , System.EventArgs evArgs )

			{

			// The interval here is 300000 ms (5 minutes), ten times longer than the other two
			// timers, and it also repeats by default.
			ctlButtonOpenTimeLogDates.BackColor = Color.Green ;

			System.Timers.Timer aTimer = new System.Timers.Timer ( 300000 );
          aTimer.Elapsed += new ElapsedEventHandler ( OnTimerOpenTimeLogDates ) ;
          aTimer.Enabled = true ;
		  aTimer.Start ( ) ;

			}
		private void OnTimerOpenTimeLogDates ( object sender , ElapsedEventArgs e )

			{

			// The work is handed to TrailBlazerTimeLogUpdate with this form's context. This
			// callback opens no connection of its own.
			TrailBlazerTimeLogUpdate messageService =new TrailBlazerTimeLogUpdate();
			messageService.OpenNewDatesForTimeLog( this.context ) ;

			}
		public void OnClickUpdateLoginExpiration ( object sender , System.EventArgs evArgs )

			{

			ctlButtonUpdateLoginExpirationDate.BackColor = Color.Green ;

			// Schedules OnTimerUpdateLoginExpiration every 30 s. Each run looks back one minute in
			// the update log, so successive runs can see the same change rows again.
			System.Timers.Timer aTimer = new System.Timers.Timer ( 30000 );
          aTimer.Elapsed += new ElapsedEventHandler ( OnTimerUpdateLoginExpiration ) ;
          aTimer.Enabled = true ;
		  aTimer.Start ( ) ;

			}
		/// <summary>
		/// Sets cl008574 to 1 on every tb008605 row where it is 0. Rows that are already 1 are left
		/// alone, so running it again changes nothing new. The message box appears after the
		/// commit.
		/// </summary>
		public void OnClickWebEnableDocs ( object sender , System.EventArgs evArgs )

			{

			// This is a one-time operation to web enable all gallery documents

			string txt ;
			TrlCore_SqlTable_Document sql_doc = new TrlCore_SqlTable_Document ( this.context ) ;

			ExtCore_SqlConn sqlconn = null ;

			txt = "update tb008605 \n set cl008574 = 1 \nwhere cl008574 = 0" ;

			string lit = "Web enable all gallery docs" ;
			sql_doc.BeginBatchAuditTran (ref sqlconn ,
							      0 , 0 ,lit );
			sql_doc.BatchBuild ( txt + "\n" ) ;
			sql_doc.CommitBatchAuditTran(ref sqlconn) ;

			MessageBox.Show ( "DONE" ) ;
			}
		/// <summary>
		/// Called when [timer reassigned].
		/// </summary>
		/// <param name="Source">The source.</param>
		/// <param name="e">The Element</param>
		public void OnTimerReassigned ( object Source , ElapsedEventArgs e)

			{

			TrlCore_SqlTable_Contribution sqlcontrib ;
			TrlCore_SqlTable_Voter sqlcontrib_donor ;

			// The connection is opened fresh for this timer callback. If it cannot be opened, the
			// callback returns and does nothing.
			ExtCore_SqlConn sqlconn = this.context.global.sqldatabasePrimary.OpenConnection ( SqlConnectionType.Dynamic ,
			                                     SqlConnectionUsage.Interactive ,
								     	           true) ;
			if ( sqlconn == null )  return ;
			try
			{

			sqlcontrib = new TrlCore_SqlTable_Contribution ( this.context ) ;
			sqlcontrib_donor = new TrlCore_SqlTable_Voter ( this.context ) ;



			sqlcontrib.Join_Voter ( ) ;

            sqlcontrib.SelectColumn ( sqlcontrib.ContributionId ) ;
            sqlcontrib.SelectColumn ( sqlcontrib.ContributionDate ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.Amount ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.AmountAfterRefunds ) ;
            sqlcontrib.SelectColumn ( sqlcontrib.ContactId ) ;
            sqlcontrib.SelectColumn ( sqlcontrib.MemoText ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.User001 ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.sqlvoter.ContributorTypeId ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.sqlvoter.FirstName ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.sqlvoter.LastName ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.CommitteeId ) ;
			sqlcontrib.SelectColumn ( sqlcontrib.ElectionId ) ;
			sqlcontrib_donor.SelectColumn ( sqlcontrib_donor.ContactId ) ;
			sqlcontrib_donor.SelectColumn ( sqlcontrib_donor.FirstName ) ;

			int rc ;
			string txt ;

			txt = "7/01/2020" ;
			// Only contributions on or after this fixed cutoff are considered. The cutoff is
			// passed as text to Where.
			sqlcontrib.Where ( sqlcontrib.ContributionDate , ">=" , txt) ;

			TrlCore_SqlTable_VoterAttributeAssignment sqlattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment ( this.context ) ;
              // Builds an EXISTS subquery on the attribute assignment table that requires a row
              // for the donor's ContactId with AttributeId 11343. Only donors carrying that
              // attribute are selected.
              string attributerelation = ExtCore_SqlTable.StringFromRelation ( this.context,
                                                                sqlattributeassignment.ContactId , "=" , sqlcontrib_donor.ContactId ) ;
              attributerelation = ExtCore_SqlTable.StringFromRelationAnd ( this.context , attributerelation ,
                                               sqlattributeassignment.AttributeId , "=" , "11343" , false ) ;

              string str = ExtCore_SqlTable.StringFromExists ( this.context , sqlattributeassignment.TableName , attributerelation ) ;
			sqlcontrib.WhereAnd ( str ) ;

				// Only donor type 1
            sqlcontrib.WhereAnd ( sqlcontrib.sqlvoter.ContributorTypeId , "=" , "1" ) ;

				// Exclude "Reassigned in the name due to fee" and others that say "reassigned ..."
            sqlcontrib.WhereAnd ( sqlcontrib.User001 , " NOT LIKE " , "%reassigned%" ) ;

			sqlcontrib.SqlLoad ( sqlconn ) ;
			for ( int r = 0 ; r < sqlcontrib.dtable.Rows.Count ; r++ )
				{
				rc = sqlcontrib.GetData ( r ) ;

			    string donorname = sqlcontrib.sqlvoter.FirstName.Text + " " + sqlcontrib.sqlvoter.LastName.Text ;

			    // For each contribution, the attribute row is read again for the contribution's
			    // ContactId to get its Note. A non-zero return means no such row was found, and
			    // that contribution is skipped.
			    sqlattributeassignment = new TrlCore_SqlTable_VoterAttributeAssignment( this.context ) ;
			    sqlattributeassignment.SelectColumn ( sqlattributeassignment.ContactAttributeAssignId ) ;
			    sqlattributeassignment.SelectColumn ( sqlattributeassignment.Note ) ;
			    sqlattributeassignment.AltWhere ( sqlattributeassignment.ContactId , "=" , sqlcontrib.ContactId.Data ) ;
			    sqlattributeassignment.WhereAnd ( sqlattributeassignment.AttributeId , "=" , 11343 ) ;
			    rc = sqlattributeassignment.SqlReadConditional ( sqlconn ) ;
			    if ( rc != 0 ) continue ;

				// Get attrib note and derive id of new contact

				int newcontactid = ExtCore_Int32.Parse ( this.context , sqlattributeassignment.Note.Text ,
											  out bool error) ;
				if ( error ) continue ;

				// The Note text must parse as an integer contact id, and that contact must exist,
				// or the contribution is skipped before any write is made.
				rc = sqlcontrib_donor.SqlReadConditional( sqlconn , newcontactid ) ;

				if ( rc != 0 ) continue ;

				// The update and the two inserts for one contribution share one audit transaction,
				// which is committed at the end of the iteration.
				sqlcontrib.BeginAuditTran ( sqlconn ,
							      0 , 0 , "Reassign contribution" );

				// Zero out old donor contribution

				sqlcontrib.User001.Text = "Reassigned to: " + sqlcontrib_donor.FirstName.Text ;

				// The original row keeps its amount and only gets the "Reassigned to:" label in
				// User001.
				sqlcontrib.SqlUpdate ( sqlconn , sqlcontrib.ContributionId.Data ) ;

			    sqlcontrib.ContributionDate.Data = sqlcontrib.ContributionDate.Data ;
				// The first negation turns amount A into -A for the reversing row on the original
				// donor. The second negation below turns it back to +A for the new donor. For
				// example, 100 becomes a -100 row for the old contact and a +100 row for the new
				// one.
				sqlcontrib.Amount.Data = sqlcontrib.Amount.Data * -1 ;
				sqlcontrib.AmountAfterRefunds.Data =sqlcontrib.Amount.Data ;
				
				sqlcontrib.ContactId.Data =  sqlcontrib.ContactId.Data ;
				sqlcontrib.User001.Text = "Reassigned to: " + sqlcontrib_donor.FirstName.Text ;
				sqlcontrib.MemoText.Text = "Reassigned to: " + sqlcontrib_donor.FirstName.Text ;
				sqlcontrib.CommitteeId.Data = sqlcontrib.CommitteeId.Data ;
				sqlcontrib.ElectionId.Data = sqlcontrib.ElectionId.Data ;

				// SqlInsert reuses the column values that were just loaded and edited, so the
				// date, committee and election are copied from the original contribution.
				sqlcontrib.SqlInsert ( sqlconn ) ;

				// Same for above for new donor, other than value of contrib, negative amounts

												// Credit new contribution
			    sqlcontrib.ContributionDate.Data = sqlcontrib.ContributionDate.Data ;
				sqlcontrib.Amount.Data = sqlcontrib.Amount.Data * -1 ;
				sqlcontrib.AmountAfterRefunds.Data = sqlcontrib.Amount.Data ;
				
				// Only the contact and the labels change for the credit row. donorname was
				// captured before these edits, so it still holds the original donor's name.
				sqlcontrib.ContactId.Data =  newcontactid ;
				sqlcontrib.User001.Text = "Reassigned from: " + donorname ;
				sqlcontrib.MemoText.Text = "Reassigned from: " + donorname ;
				sqlcontrib.CommitteeId.Data = sqlcontrib.CommitteeId.Data ;
				sqlcontrib.ElectionId.Data = sqlcontrib.ElectionId.Data ;

				sqlcontrib.SqlInsert ( sqlconn ) ;

				sqlcontrib.CommitAuditTran ( sqlconn ) ;
				}



			// Next: See if any contibs can be applied

			ApplyContribsToPledges ( sqlconn ) ;


			}
			finally 
			{
			// The finally block closes the connection even if a query or the pledge step throws.
			sqlconn.Close ( ) ;  
			}
			}
		public void OnTimerUpdateLoginExpiration ( object Source , ElapsedEventArgs e)

			{
			// Shows login expiration date set has been set in Update table.
			// Should be Organization.DateDatabaseEnd

			ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction ;
			ExtCore_SqlTable_UpdateHeader sqlupdateheader ;
			ExtCore_SqlTable_UpdateDetail sqlupdatedetail ;
			ExtCore_SqlConn sqlconn;

			int rc ;
			// loginid and changedate carry over from one row to the next. Each matching row
			// overwrites only its own variable, and every organization update uses the latest
			// value of each seen so far.
			int loginid = -99999 ;

			DateTime changedate = DateTime.Parse ( "1_2_1905" ) ;

			string txt ,lit ,loginidlit ;

			DateTime x1 = DateTime.Now ;
            // The window is the minute before this callback ran. The resulting timestamp text is
            // spliced straight into the WHERE text below.
            x1 = x1.AddMinutes(-1.0);			// Check previous minute
			string x2 = x1.ToString ( ) ;

			sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail ( context ) ;
			sqlupdateheader = new ExtCore_SqlTable_UpdateHeader ( context ) ;
			sqlupdatetransaction = new ExtCore_SqlTable_UpdateTransaction ( context ) ;

			sqlconn = this.context.global.sqldatabasePrimary.OpenConnection ( SqlConnectionType.Dynamic ,
							          SqlConnectionUsage.Interactive ,
							     	       true) ;
			if ( sqlconn == null )  return ;
			try
			{

			sqlupdatedetail.Join_UpdateHeader ( ) ;
			sqlupdatedetail.sqlupdateheader.Join_UpdateTransaction ( ) ;

            sqlupdatedetail.SelectColumn ( sqlupdatedetail.ColumnName ) ;
            sqlupdatedetail.SelectColumn ( sqlupdatedetail.NewValue ) ;
            sqlupdatedetail.SelectColumn ( sqlupdatedetail.sqlupdateheader.UpdateHeaderKey ) ;
            sqlupdatedetail.SelectColumn ( sqlupdatedetail.sqlupdateheader.sqlupdatetransaction.UpdateTime ) ;

			// The raw WHERE text uses the physical table and column names of the update
			// transaction and detail tables joined above, and it requires a non-null CL043158
			// value.
			txt = "(TB043145.CL043153 >= '" + x2 + "' AND " ;
			txt += "TB043146.CL043158 IS NOT NULL ) AND  " ;
			txt += "(TB043146.CL043157 = 'CL010161' OR TB043146.CL043157 = 'CL010152')" ;	
			// TB043146.CL043157 == Database change column.

			// NOTE: CL010161 is Login Expiration
			// NOTE: CL010152 is LoginId


			sqlupdatedetail.Where ( txt ) ;

			sqlupdatedetail.SqlLoad ( sqlconn ) ;

			// With no recent change rows, the method returns here; the finally block still closes
			// the connection.
			if ( !(sqlupdatedetail.dtable.Rows.Count > 0 )) return ;

			TrlCore_SqlTable_Organization sqlorganization = new TrlCore_SqlTable_Organization ( this.context ) ;
            sqlorganization.SelectColumn ( sqlorganization.DateDatabaseEnd ) ;
            sqlorganization.SelectColumn ( sqlorganization.OrgId ) ;

			for  ( int r = 0 ; r < sqlupdatedetail.dtable.Rows.Count ; r++ )
				{
				rc = sqlupdatedetail.GetData ( r ) ;
				if ( rc != 0 ) continue ;

				if ( sqlupdatedetail.ColumnName.Text == "CL010152" )

					{
					try
						{
				        loginid = Int32.Parse ( sqlupdatedetail.NewValue.Text );
						}
					catch ( System.Exception )
						{
						// A value that fails to parse stops the whole loop rather than skipping
						// the row, so later rows are not processed.
						break ;
						}
					}

				if ( sqlupdatedetail.ColumnName.Text == "CL010161" )	// Login expiration date
					{
					try
						{
				        changedate = DateTime.Parse ( sqlupdatedetail.NewValue.Text ) ;
						}
					catch ( System.Exception )
						{
						break ;
						}
					}

						/*
					UpdateHeader:
				    updateheaderkey = CL043144
				    updatetransaction = CL043154
				    

					UpdateTime:
				    updatetransactionid = CL043152
				    UpdateTime = CL043153

					UpdateDetail:
				    updatedetailkey = CL043156
				    updateheaderkey = CL043155
				    databasechange = CL043157
				    oldvalue = CL043158
				    newvalue = CL043159
						*/

			    try
				{
				// Selects the organization row whose CL004940 equals the current loginid, then
				// writes changedate into DateDatabaseEnd and updates that row by OrgId.
				loginidlit = " CL004940 = " + loginid.ToString () ;

		        // The same table object is reused on every loop pass, and Where is called on it
		        // each time.
		        sqlorganization.Where ( loginidlit ) ;
  		        sqlorganization.SqlRead ( sqlconn , loginidlit ) ;

				sqlorganization.DateDatabaseEnd.Data = changedate ;

				sqlorganization.BeginAuditTran ( sqlconn ,
							      0 , 0 , "Update login expiration date");

				sqlorganization.SqlUpdate ( sqlconn , sqlorganization.OrgId.Data ) ;

				sqlorganization.CommitAuditTran ( sqlconn ) ;
				}
			    catch ( System.Exception )
				{
				}

				lit = sqlupdatedetail.ColumnName.Text + "|" + sqlupdatedetail.NewValue.Text + "|" +
				                sqlupdatedetail.sqlupdateheader.sqlupdatetransaction.UpdateTime.Data.ToString() ;

				}

			}
			finally 
			{
			sqlconn.Close ( ) ;  
			}



			}
		/// <summary>
		/// Prepares the controls.
		/// </summary>
		public override void PrepareControls ( )

			{

			// The standard controls are prepared first. The layout is then taken from OpenLayout,
			// which replaces the instance created just before.
			base.StandardPrepareControls ( ) ;
 
			layout= new ExtDesk_Layout ( this.context , this ) ;

			layout = OpenLayout( ) ;

			layout.y += 5 ;

			// Writes the lowercased primary database name to the console, so it is visible which
			// database the utilities will act on.
			Console.WriteLine ( ExtCore_Debug.GetSourceLoc ( "PrepareControls" , "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Mark.cs" , 766 ) +
			      " dbname " + this.context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower ( ) ) ;

			string lit = "Dana's misc utilities" ;

		    // A read-only rich text box at the top shows the form's title text.
		    this.ctlRichTextBox = layout.CreateRichTextBox ( 300 , 25 , true ) ;
 			this.ctlRichTextBox.Text = lit ;
			this.ctlRichTextBox.ReadOnly = true ;

			layout.y += 5 ;

			// Each button is 300 wide, and y is moved down 5 between rows. The cycle-dates button
			// is followed by an extra NewLine, which leaves a wider gap before the next group.
			this.ctlButtonUpdateCommitteeTypeTable =
			      layout.CreateButton ( "Edit CommitteeType table for nonprofit" , 300 ,
								   new EventHandler ( OnClickChangeOrgType ) ) ;
			layout.NewLine ( ) ;
			layout.y += 5 ;

			this.ctlButtonUpdateNonProfitCycleDates =
			      layout.CreateButton ( "Update Cycle_Election Dates for NP or PACs" , 300 ,
								   new EventHandler ( OnClickChangeCycleDates ) ) ;
			layout.NewLine ( ) ;
		    layout.NewLine ( ) ;
			layout.y += 5 ;

			this.ctlButtonWebEnableDocs =
			      layout.CreateButton ( "Web Enable All Gallery Docs" , 300 ,
								   new EventHandler ( OnClickWebEnableDocs ) ) ;
			layout.NewLine ( ) ;
			layout.y += 5 ;

			this.ctlButtonAccountingReassign =
			      layout.CreateButton ( "Reattribute Contributions" , 300 ,
								   new EventHandler ( OnClickAcctReassigned ) ) ;
			layout.NewLine ( ) ;
			layout.y += 5 ;

			this.ctlButtonUpdateLoginExpirationDate =
			      layout.CreateButton (  "Update Login Expiration" , 300 ,
								   new EventHandler ( OnClickUpdateLoginExpiration ) ) ;
			layout.NewLine ( ) ;
			layout.y += 5 ;

			this.ctlButtonOpenTimeLogDates =
			      layout.CreateButton ( "Open Time Log Dates For Edit" , 300 ,
								   new EventHandler ( OnClickOpenTimeLogDates ) ) ;
			layout.NewLine ( ) ;
			layout.y += 5 ;

		    return ;

			}

		}

	}
