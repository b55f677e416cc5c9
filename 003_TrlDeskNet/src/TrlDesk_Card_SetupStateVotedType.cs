/*
 * Builds a setup window whose buttons each rewrite the voted-type lookup table to one state's
 * layout of ids, descriptions and codes. OnClickLaunch creates the card under a parent form. The
 * constructor sets the window options and hands control to the parent. PrepareControls lays out an
 * explanation, one button per state code and a closing note. Every button handler runs the same
 * sequence: GetMaxID asks for confirmation, all rows are read, existing rows get the state's text
 * inside one audit transaction, missing ids up to the state's top id are inserted, the transaction
 * is committed, and GetMaxID is called again to check the table's top id.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card form derived from TrlDesk_Form_Card. Its window options are fixed in the constructor
	/// and its controls are created in the PrepareControls override. Each click handler builds its
	/// own table object and connection variable, so nothing from one run carries over to the next
	/// besides the inherited context.
	/// </summary>
	public class TrlDesk_Card_SetupStateVotedType : TrlDesk_Form_Card
	{
		/// <summary>
		/// Evaluated anew on every read, so each exception thrown by the handlers carries the
		/// source location at the point it was built.
		/// </summary>
		string HERE { get { return ExtCore_Debug.GetSourceLoc(); } }
		/// <summary>
		/// One button per state handler. Each field is assigned only in PrepareControls, where the
		/// matching OnClickChange method is attached as its click handler.
		/// </summary>
		ExtDesk_Button ctlButtonSetUpAK_VotedTypes;
		ExtDesk_Button ctlButtonSetUpAR_VotedTypes;
		ExtDesk_Button ctlButtonSetUpCO_VotedTypes;
		ExtDesk_Button ctlButtonSetUpDC_VotedTypes;
		ExtDesk_Button ctlButtonSetUpFL_VotedTypes;
		ExtDesk_Button ctlButtonSetUpIN_VotedTypes;
		ExtDesk_Button ctlButtonSetUpNJ_VotedTypes;
		ExtDesk_Button ctlButtonSetUpNC_VotedTypes;
		ExtDesk_Button ctlButtonSetUpOK_VotedTypes;
		ExtDesk_Button ctlButtonSetUpRI_VotedTypes;
		/// <summary>
		/// Layout helper whose x and y cursor is moved by hand before each Create call in
		/// PrepareControls; the buttons and text boxes are placed where the cursor stands at that
		/// moment.
		/// </summary>
		ExtDesk_Layout Layout;
		/// <summary>
		/// Read-only explanatory text shown above the button grid.
		/// </summary>
		ExtDesk_RichTextBox ctlRichTextBox;
		/// <summary>
		/// Read-only note shown below the button grid, naming states that get no button of their
		/// own.
		/// </summary>
		ExtDesk_RichTextBox ctlRichTextBoxNotes;

		/// <summary>
		/// Initializes a new instance of the <see cref="TrlDesk_Card_SetupStateVotedType"/> class.
		/// </summary>
		/// <param name="frmPar">Initializes the Parent form</param>
		public TrlDesk_Card_SetupStateVotedType( TrlCore_Context context, ExtDesk_Form frmPar ) : base( context )
		{
			// All of these window options are assigned before TakeControl runs at the end of the
			// constructor. Among the standard buttons only Cancel is turned on, so the state
			// buttons created in PrepareControls are the only shown way to change data.
			WindowId                  = 52963;
			WindowPreferenceVersion   = 1;
			ShowMenuBar               = true;   // turns on/off the File menu bar
			IncludeTabControl         = false;  // turns on/off the tab bar
			ShowApplyButton           = false;  // turns on/off the Apply button
			ShowCancelButton          = true;   // turns on/off the Cancel button
			ShowCreateButton          = false;  // turns on/off the Add button
			ShowDeleteButton          = false;  // turns on/off the Delete button
			ShowPrintButton           = false;  // turns on/off the Print button
			ShowUpdateButton          = false;  // turns on/off the Update button

			Text = "Setup Customer with one State DB's Voted Types";

			// Last step of construction, so every option above is already set when the parent form
			// passed in from OnClickLaunch takes over the card.
			TakeControl( frmPar, null, 0 );
		} // TrlDesk_Card_SetupStateVotedType
		/// <summary>
		/// Shows a confirmation dialog and, only on OK, reads the largest value of one column with
		/// a scalar query. It returns -1 for any other dialog result, and callers treat a negative
		/// value as a cancel. Each handler calls it twice: first as the gate before anything is
		/// read, then after commit as the size check. The dialog appears on both calls.
		/// </summary>
		private int GetMaxID()
		{
			// -1 is the cancel marker tested by the handlers with maxid < 0; it stays in place
			// unless the user presses OK.
			int maxid = -1;
			DialogResult result;

			// A null connection is passed to ExecuteScalar, so this read is not given the
			// connection of the audit transaction that the handlers open.
			ExtCore_SqlConn sqlconn = null;
			string sqlPrime = "SELECT MAX(CL009810) FROM TB043136";

			// Every state handler reaches this prompt before any row is read, so declining leaves
			// the table untouched.
			result = ExtDesk_MessageBox.VerifyIntent( "This likely will change all voter types other than the unknown voter type.\n\nThis should only be done when the database is being setup.\n\n Please confirm to continue." );
		    if ( result == DialogResult.OK )
				maxid = ( int )context.global.sqldatabasePrimary.ExecuteScalar( sqlconn, sqlPrime );
			return maxid;
		}
		/// <summary>
		/// Rewrites the table to the AK layout, ids 0 to 4. Each existing row with an id in 0..4
		/// gets that id's description and code. Ids missing at the top are inserted. Example: rows
		/// 0, 1 and 2 are updated, the loop ends with currentid 2, and inserts follow for 3 and 4.
		/// The final max is then 4, which passes the check.
		/// </summary>
		public void OnClickChangeAKElectionVotedType( object? sender, EventArgs evArgs )
		{
			// vtcode is only the switch key. lastid and currentid both start at -1, so the first
			// row read must have id 0 for the step from -1 to 0 to equal 1.
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			// A fresh table object for each click. Its Description, Code and VotedTypeId fields
			// act as the row buffer: GetData loads them before updates, and they are set by hand
			// before inserts.
			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			// Only the sign of this first result matters; the count itself is read again after
			// commit.
			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			// SelectAll then SqlRead fill dtable. Rows are walked in the order dtable holds them,
			// and the gap check below treats that order as the id sequence.
			tbtable.SelectAll();
			tbtable.SqlRead(); 
			// An empty table is not rebuilt here. The else branch throws before any transaction is
			// opened.
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				// sqlconn is reset to null and passed by ref, so BeginAuditTran can set it. That
				// same variable is then given to every SqlUpdate, every SqlInsert and
				// CommitAuditTran, keeping all writes of this click under one audit transaction.
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					// GetData(x) copies row x into the table's fields, so VotedTypeId.Data below
					// is that row's id.
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// Case 0 is the unknown type with code U; it is identical in every state
					// handler. The other cases carry the AK values. Each update uses the row's own
					// id, cast to long, as the key, and only Description and Code are set before
					// it.
					switch ( vtcode ) 
					{
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted in Person";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Voted Early";
			                tbtable.Code.Text = "E";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Questioned Ballot";
			                tbtable.Code.Text = "Q";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids above 4 land here and are not updated. They still take part in the
						// gap check and later make the max check report an error.
						default:
							break;
					} // switch s

					// The sequence check runs on every row, after that row's update. Example: with
					// ids 0, 1, 3 the third row has lastid 1 and currentid 3, a difference of 2,
					// so ExtCore_Exception is thrown with both ids. Duplicate ids such as 1, 1
					// give a difference of 0 and also throw.
					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// After the loop, currentid holds the last row's id. If that id is 4 the inner
				// loop runs zero times; if it is lower, ids currentid+1 through 4 are inserted.
				// Example: last id 1 gives inserts for 2, 3 and 4.
				if ( currentid <= 4 )
				{
					// The switch needs no case 0 because x starts at currentid+1. That value is at
					// least 1, since the gap check already forced the first row to be 0. The
					// insert texts match the update texts for the same id.
					for ( int x = currentid + 1; x <= 4; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted in Person";
								tbtable.Code.Text = "P";
								// SqlInsert gets no id argument. Description and Code, set just
								// above, are the only values that differ between inserts.
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Voted Early";
								tbtable.Code.Text = "E";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Questioned Ballot";
								tbtable.Code.Text = "Q";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Reached only if no gap exception was thrown in the loop, so the commit covers
				// all updates and inserts made above.
				tbtable.CommitAuditTran( ref sqlconn );

				// The second GetMaxID shows the dialog again. On OK, the table's max is compared
				// with 4. A cancel returns -1, which is not above 4, so the flow goes on to the
				// completion message. Example: a leftover row with id 5 gives max 5, an error is
				// shown, and the method returns after the commit.
				maxid = GetMaxID();
				if ( maxid > 4 ) 
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 4 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				// Reached when SqlRead left no rows in dtable; nothing has been written at this
				// point.
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the Voted Types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if
			
			// Shown only when the max check passed or was skipped because the second dialog was
			// cancelled.
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}

		/// <summary>
		/// Same sequence for the AR layout, with top id 7 and eight ids 0..7. Example: a table
		/// holding ids 0..4 gets those five rows updated, then inserts for 5, 6 and 7, then a max
		/// check against 7.
		/// </summary>
		public void OnClickChangeARElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				// Each pass loads one row into the buffer and updates it in place when its id is
				// 0..7.
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// AR mapping for ids 0..7. Ids 3 and 7 use the single letters B and F, and ids
					// 5 and 6 are the provisional entries.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted in Person";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "B Voted Type";
			                tbtable.Code.Text = "B";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Voted Early";
			                tbtable.Code.Text = "E";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 5:
							tbtable.Description.Text = "Provisional Vote";
			                tbtable.Code.Text = "V";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 6:
							tbtable.Description.Text = "Provisional Early";
			                tbtable.Code.Text = "Y";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 7:
							tbtable.Description.Text = "F Voted Type";
			                tbtable.Code.Text = "F";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 8 and up are left unchanged, but they still count in the gap check
						// and push the final max above 7.
						default:
							break;
					} // switch s

					// Same rule as every handler here: ids must rise by exactly 1 from 0 in read
					// order, or the method throws before commit.
					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Last id 7 means no inserts. Example: last id 3 gives inserts for 4, 5, 6 and 7,
				// in that order.
				if ( currentid <= 7 )
				{
					for ( int x = currentid + 1; x <= 7; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted in Person";
								tbtable.Code.Text = "P";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "B Voted Type";
								tbtable.Code.Text = "B";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Voted Early";
								tbtable.Code.Text = "E";
								tbtable.SqlInsert( sqlconn );
								break;
							case 5:
								tbtable.Description.Text = "Provisional Vote";
								tbtable.Code.Text = "V";
								tbtable.SqlInsert( sqlconn );
								Console.WriteLine(HERE + " here - 5");
								break;
							case 6:
								tbtable.Description.Text = "Provisional Early";
								tbtable.Code.Text = "Y";
								tbtable.SqlInsert( sqlconn );
								Console.WriteLine(HERE + " here - 6");
								break;
							case 7:
								tbtable.Description.Text = "F Voted Type";
								tbtable.Code.Text = "F";
								tbtable.SqlInsert( sqlconn );
								Console.WriteLine(HERE + " here - 7");
								break;
						} // switch
					} // for x
				} // if curretn

				// The commit is skipped entirely if a gap exception left the loop early.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is checked against 7. A cancel in this second dialog returns -1
				// and skips the error.
				maxid = GetMaxID();
				if ( maxid > 7 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 7 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				// Empty table: throws without opening a transaction.
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if

			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}

		/// <summary>
		/// Same sequence for the CO layout, with top id 12 and thirteen ids 0..12. For ids 1 to 11,
		/// Code holds the same full text as Description rather than a short letter code.
		/// </summary>
		public void OnClickChangeCOElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - CO political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// CO mapping for ids 0..12. Descriptions pair each voting method with a DRE
					// variant for several methods, as separate ids.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Absentee Carry";
			                tbtable.Code.Text = "Absentee Carry";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Absentee Mail";
			                tbtable.Code.Text = "Absentee Mail";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Early Voting";
			                tbtable.Code.Text = "Early Voting";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Early Voting - DRE";
			                tbtable.Code.Text = "Early Voting - DRE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 5:
							tbtable.Description.Text = "In Person";
			                tbtable.Code.Text = "In Person";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 6:
							tbtable.Description.Text = "In Person - DRE";
			                tbtable.Code.Text = "In Person - DRE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 7:
							tbtable.Description.Text = "Mail Ballot";
			                tbtable.Code.Text = "Mail Ballot";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 8:
							tbtable.Description.Text = "Mail Ballot - DRE";
			                tbtable.Code.Text = "Mail Ballot - DRE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 9:
							tbtable.Description.Text = "Polling Place";
			                tbtable.Code.Text = "Polling Place";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 10:
							tbtable.Description.Text = "Vote Center";
			                tbtable.Code.Text = "Vote Center";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 11:
							tbtable.Description.Text = "Vote Center - DRE";
			                tbtable.Code.Text = "Vote Center - DRE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 12:
							tbtable.Description.Text = "No Voting Method";
			                tbtable.Code.Text = "";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 13 and up are skipped here but still counted by the gap and max
						// checks.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 9 gives inserts for 10, 11 and 12. Last id 12 gives none.
				if ( currentid <= 12 )
				{
					for ( int x = currentid + 1; x <= 12; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Absentee Carry";
								tbtable.Code.Text = "Absentee Carry";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Absentee Mail";
								tbtable.Code.Text = "Absentee Mail";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Early Voting";
								tbtable.Code.Text = "Early Voting";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Early Voting - DRE";
								tbtable.Code.Text = "Early Voting - DRE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 5:
								tbtable.Description.Text = "In Person";
								tbtable.Code.Text = "In Person";
								tbtable.SqlInsert( sqlconn );
								break;
							case 6:
								tbtable.Description.Text = "In Person - DRE";
								tbtable.Code.Text = "In Person - DRE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 7:
								tbtable.Description.Text = "Mail Ballot";
								tbtable.Code.Text = "Mail Ballot";
								tbtable.SqlInsert( sqlconn );
								break;
							case 8:
								tbtable.Description.Text = "Mail Ballot - DRE";
								tbtable.Code.Text = "Mail Ballot - DRE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 9:
								tbtable.Description.Text = "Polling Place";
								tbtable.Code.Text = "Polling Place";
								tbtable.SqlInsert( sqlconn );
								break;
							case 10:
								tbtable.Description.Text = "Vote Center";
								tbtable.Code.Text = "Vote Center";
								tbtable.SqlInsert( sqlconn );
								break;
							case 11:
								tbtable.Description.Text = "Vote Center - DRE";
								tbtable.Code.Text = "Vote Center - DRE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 12:
								tbtable.Description.Text = "No Voting Method";
								tbtable.Code.Text = "";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commits every update and insert done under sqlconn.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max must not exceed 12, or the error is shown and the completion
				// message is skipped.
				maxid = GetMaxID();
				if ( maxid > 12 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 12 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the voted types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			}
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the DC layout, the smallest here, with top id 3 and four ids 0..3.
		/// Example: a table holding only id 0 gets row 0 updated and inserts for 1, 2 and 3.
		/// </summary>
		public void OnClickChangeDCElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - DC political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// DC mapping for ids 0..3 with single-letter codes. In-person voting uses V
					// and early voting uses Y.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted at Poll";
			                tbtable.Code.Text = "V";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Early Vote";
			                tbtable.Code.Text = "Y";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 4 and up are not rewritten. Any such row makes the final max check
						// fail.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Last id 3 means no inserts. Example: last id 2 gives one insert, for 3.
				if ( currentid <= 3 )
				{
					for ( int x = currentid + 1; x <= 3; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted at Poll";
								tbtable.Code.Text = "V";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Early Vote";
								tbtable.Code.Text = "Y";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the DC writes, reached only when the gap check passed on every row.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 3.
				maxid = GetMaxID();
				if ( maxid > 3 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 3 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if

			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the FL layout, with top id 8 and nine ids 0..8. The set includes
		/// entries for ballots not counted and for a voter who did not vote.
		/// </summary>
		public void OnClickChangeFLElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - CO political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// FL mapping for ids 0..8. Each id has a single-letter code, and the letters
					// are not in alphabetical order of id.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Provisional Ballot - Voted Early";
			                tbtable.Code.Text = "F";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Provisional Ballot - Voted at Poll";
			                tbtable.Code.Text = "Z";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Absentee Ballot NOT Counted";
			                tbtable.Code.Text = "B";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 5:
							tbtable.Description.Text = "Voted Early";
			                tbtable.Code.Text = "E";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 6:
							tbtable.Description.Text = "Provisional Ballot NOT Counted";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 7:
							tbtable.Description.Text = "Voted at Poll";
			                tbtable.Code.Text = "Y";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 8:
							tbtable.Description.Text = "Did Not Vote";
			                tbtable.Code.Text = "N";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 9 and up fall through unchanged and later fail the max check.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 6 gives inserts for 7 and 8.
				if ( currentid <= 8 )
				{
					for ( int x = currentid + 1; x <= 8; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Provisional Ballot - Voted Early";
								tbtable.Code.Text = "F";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Provisional Ballot - Voted at Poll";
								tbtable.Code.Text = "Z";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Absentee Ballot NOT Counted";
								tbtable.Code.Text = "B";
								tbtable.SqlInsert( sqlconn );
								break;
							case 5:
								tbtable.Description.Text = "Voted Early";
								tbtable.Code.Text = "E";
								tbtable.SqlInsert( sqlconn );
								break;
							case 6:
								tbtable.Description.Text = "Provisional Ballot NOT Counted";
								tbtable.Code.Text = "P";
								tbtable.SqlInsert( sqlconn );
								break;
							case 7:
								tbtable.Description.Text = "Voted at Poll";
								tbtable.Code.Text = "Y";
								tbtable.SqlInsert( sqlconn );
								break;
							case 8:
								tbtable.Description.Text = "Did Not Vote";
								tbtable.Code.Text = "N";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the FL writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 8.
				maxid = GetMaxID();
				if ( maxid > 8 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 8 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the voted types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			}
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}

		/// <summary>
		/// Same sequence for the IN layout, with top id 4. Ids 3 and 4 use two-letter codes, PP and
		/// AP, for the provisional variants.
		/// </summary>
		public void OnClickChangeINElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// IN mapping for ids 0..4. Only Description and Code are set before each
					// update.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted in Person";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Voted in Person - Provisional";
			                tbtable.Code.Text = "PP";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Absentee Provisional";
			                tbtable.Code.Text = "AP";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 5 and up fall through unchanged.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 2 gives inserts for 3 and 4.
				if ( currentid <= 4 )
				{
					for ( int x = currentid + 1; x <= 4; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted in Person";
								tbtable.Code.Text = "P";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Voted in Person - Provisional";
								tbtable.Code.Text = "PP";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Absentee - Provisional";
								tbtable.Code.Text = "AP";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the IN writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 4.
				maxid = GetMaxID();
				if ( maxid > 4 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 4 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the Voted Types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the NC layout, with top id 11 and twelve ids 0..11. Codes here are
		/// upper-case phrases rather than letters, while descriptions are mixed-case text.
		/// </summary>
		public void OnClickChangeNCElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// NC mapping for ids 0..11. Several codes share the ABSENTEE prefix and differ
					// only in the words after it.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted In Person";
			                tbtable.Code.Text = "IN-PERSON";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "ABSENTEE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Voted at Curbside";
			                tbtable.Code.Text = "CURBSIDE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Voted Early in Person (1 Stop)";
			                tbtable.Code.Text = "ABSENTEE ONESTOP";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 5:
							tbtable.Description.Text = "Voted Early at Curbside";
			                tbtable.Code.Text = "ABSENTEE CURBSIDE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 6:
							tbtable.Description.Text = "Voted Absentee Via Mail";
			                tbtable.Code.Text = "ABSENTEE BY MAIL";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 7:
							tbtable.Description.Text = "Absentee - Did Not Vote";
			                tbtable.Code.Text = "ABSENTEE DID NOT VOTE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 8:
							tbtable.Description.Text = "Eligible - Did Not Vote";
			                tbtable.Code.Text = "ELIGIBLE - DID NOT VOTE";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 9:
							tbtable.Description.Text = "Legacy Voting Method";
			                tbtable.Code.Text = "LEGACY";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 10:
							tbtable.Description.Text = "Provisional Ballot";
			                tbtable.Code.Text = "PROVISIONAL";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 11:
							tbtable.Description.Text = "Voted as Transfer to New Precinct";
			                tbtable.Code.Text = "TRANSFER";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 12 and up fall through unchanged and fail the later max check.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: a table holding only id 0 ends with currentid 0, so eleven inserts run,
				// for ids 1 through 11.
				if ( currentid <= 11 )
				{
					for ( int x = currentid + 1; x <= 11; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted In Person";
								tbtable.Code.Text = "IN-PERSON";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "ABSENTEE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Voted at Curbside";
								tbtable.Code.Text = "CURBSIDE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Voted Early in Person (1 Stop)";
								tbtable.Code.Text = "ABSENTEE ONESTOP";
								tbtable.SqlInsert( sqlconn );
								break;
							case 5:
								tbtable.Description.Text = "Voted Early at Curbside";
								tbtable.Code.Text = "ABSENTEE CURBSIDE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 6:
								tbtable.Description.Text = "Voted Absentee Via Mail";
								tbtable.Code.Text = "ABSENTEE BY MAIL";
								tbtable.SqlInsert( sqlconn );
								break;
							case 7:
								tbtable.Description.Text = "Absentee - Did Not Vote";
								tbtable.Code.Text = "ABSENTEE DID NOT VOTE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 8:
								tbtable.Description.Text = "Eligible - Did Not Vote";
								tbtable.Code.Text = "ELIGIBLE - DID NOT VOTE";
								tbtable.SqlInsert( sqlconn );
								break;
							case 9:
								tbtable.Description.Text = "Legacy Voting Method";
								tbtable.Code.Text = "LEGACY";
								tbtable.SqlInsert( sqlconn );
								break;
							case 10:
								tbtable.Description.Text = "Provisional Ballot";
								tbtable.Code.Text = "PROVISIONAL";
								tbtable.SqlInsert( sqlconn );
								break;
							case 11:
								tbtable.Description.Text = "Voted as Transfer to New Precinct";
								tbtable.Code.Text = "TRANSFER";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the NC writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 11.
				maxid = GetMaxID();
				if ( maxid > 11 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 11 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the voted types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the NJ layout, with top id 4. In-person voting uses code M, and ids 3
		/// and 4 use the same single letter for both description and code.
		/// </summary>
		public void OnClickChangeNJElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// NJ mapping for ids 0..4.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Voted in Person";
			                tbtable.Code.Text = "M";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee";
			                tbtable.Code.Text = "A";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "P";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "E";
			                tbtable.Code.Text = "E";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 5 and up fall through unchanged.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 3 gives one insert, for 4.
				if ( currentid <= 4 )
				{
					for ( int x = currentid + 1; x <= 4; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Voted in Person";
								tbtable.Code.Text = "M";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee";
								tbtable.Code.Text = "A";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "P";
								tbtable.Code.Text = "P";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "E";
								tbtable.Code.Text = "E";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the NJ writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 4.
				maxid = GetMaxID();
				if ( maxid > 4 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 4 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the Voted Types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the OK layout, with top id 9 and ten ids 0..9. Each id above 0 has a
		/// two-letter code.
		/// </summary>
		public void OnClickChangeOKElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// OK mapping for ids 0..9. Most entries are absentee variants that differ by
					// the reason given in the description.
					switch ( vtcode ) {
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "Absentee";
			                tbtable.Code.Text = "AB";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "Voted Absentee in Person";
			                tbtable.Code.Text = "AI";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "Absentee - Care of Physically Incapacitated";
			                tbtable.Code.Text = "CI";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "Absentee - Emergency Incapacitated";
			                tbtable.Code.Text = "EI";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 5:
							tbtable.Description.Text = "Voted in Person at Polling Place";
			                tbtable.Code.Text = "IP";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 6:
							tbtable.Description.Text = "Physically Incapacitated";
			                tbtable.Code.Text = "PI";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 7:
							tbtable.Description.Text = "Absentee - Military";
			                tbtable.Code.Text = "MI";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 8:
							tbtable.Description.Text = "Absentee - Overseas";
			                tbtable.Code.Text = "OV";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 9:
							tbtable.Description.Text = "Absentee - Nursing Home Voter";
			                tbtable.Code.Text = "NH";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 10 and up fall through unchanged.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 5 gives inserts for 6, 7, 8 and 9.
				if ( currentid <= 9 )
				{
					for ( int x = currentid + 1; x <= 9; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "Absentee";
								tbtable.Code.Text = "AB";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "Voted Absentee in Person";
								tbtable.Code.Text = "AI";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "Absentee - Care of Physically Incapacitated";
								tbtable.Code.Text = "CI";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "Absentee - Emergency Incapacitated";
								tbtable.Code.Text = "EI";
								tbtable.SqlInsert( sqlconn );
								break;
							case 5:
								tbtable.Description.Text = "Voted in Person at Polling Place";
								tbtable.Code.Text = "IP";
								tbtable.SqlInsert( sqlconn );
								break;
							case 6:
								tbtable.Description.Text = "Physically Incapacitated";
								tbtable.Code.Text = "PI";
								tbtable.SqlInsert( sqlconn );
								break;
							case 7:
								tbtable.Description.Text = "Absentee - Military";
								tbtable.Code.Text = "MI";
								tbtable.SqlInsert( sqlconn );
								break;
							case 8:
								tbtable.Description.Text = "Absentee - Overseas";
								tbtable.Code.Text = "OV";
								tbtable.SqlInsert( sqlconn );
								break;
							case 9:
								tbtable.Description.Text = "Absentee - Nursing Home Voter";
								tbtable.Code.Text = "NH";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the OK writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 9.
				maxid = GetMaxID();
				if ( maxid > 9 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 9 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the voted types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			}
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Same sequence for the RI layout, with top id 4. Ids 1 to 4 use the single letters R, P,
		/// M and X, and each description repeats its letter.
		/// </summary>
		public void OnClickChangeRIElectionVotedType( object? sender, EventArgs evArgs )
		{
			int vtcode = 0;
			int maxid = 0;
			int lastid = -1;
			int currentid = -1;
		
			ExtCore_SqlConn sqlconn;
			String auditDescript = "Set Election Voter Types - AR political customer";

			TrlCore_SqlTable_VotedType tbtable = new TrlCore_SqlTable_VotedType( context );

			maxid = GetMaxID();
			if ( maxid < 0 )
				return;

			tbtable.SelectAll();
			tbtable.SqlRead(); 
			if ( tbtable.dtable.Rows.Count > 0 )
			{
				sqlconn = null;
				tbtable.BeginAuditTran( ref sqlconn, 0, ( int )0, auditDescript );
				for ( int x = 0; x < tbtable.dtable.Rows.Count; x++ )
				{
					tbtable.GetData( x );
					vtcode = tbtable.VotedTypeId.Data;

					// RI mapping for ids 0..4.
					switch ( vtcode ) 
					{
						case 0:
							tbtable.Description.Text = "Voted unknown method";
			                tbtable.Code.Text = "U";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 1:
							tbtable.Description.Text = "R Voted Type";
			                tbtable.Code.Text = "R";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 2:
							tbtable.Description.Text = "P Voted Type";
			                tbtable.Code.Text = "P";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 3:
							tbtable.Description.Text = "M Voted Type";
			                tbtable.Code.Text = "M";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						case 4:
							tbtable.Description.Text = "X Voted Type";
			                tbtable.Code.Text = "X";
							tbtable.SqlUpdate( sqlconn, ( long )tbtable.VotedTypeId.Data );
							break;
						// Ids 5 and up fall through unchanged.
						default:
							break;
					} // switch s

					lastid = currentid;
					currentid = tbtable.VotedTypeId.Data;

				    if ( ( currentid - lastid ) != 1 )
						throw new ExtCore_Exception( "Gap between Voter Type IDs. Last ID = " + lastid + ". Current ID = " + currentid +
						"\n\nYou need to drop the table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
				} // for

				// Example: last id 0 gives inserts for 1, 2, 3 and 4.
				if ( currentid <= 4 )
				{
					for ( int x = currentid + 1; x <= 4; x++ ) 
					{
						switch ( x ) 
						{
							case 1:
								tbtable.Description.Text = "R Voted Type";
								tbtable.Code.Text = "R";
								tbtable.SqlInsert( sqlconn );
								break;
							case 2:
								tbtable.Description.Text = "P Voted Type";
								tbtable.Code.Text = "P";
								tbtable.SqlInsert( sqlconn );
								break;
							case 3:
								tbtable.Description.Text = "M Voted Type";
								tbtable.Code.Text = "M";
								tbtable.SqlInsert( sqlconn );
								break;
							case 4:
								tbtable.Description.Text = "X Voted Type";
								tbtable.Code.Text = "X";
								tbtable.SqlInsert( sqlconn );
								break;
						} // switch
					} // for x
				} // if curretn

				// Commit of the RI writes.
				tbtable.CommitAuditTran( ref sqlconn );

				// The table max is compared with 4.
				maxid = GetMaxID();
				if ( maxid > 4 )
				{
					ExtDesk_Util.DisplayError( "There is a problem in the table.\n\n The max VotedTypeID should be 4 but is: "
						+ maxid + "\n\nDrop and recrate the voted type table and rerun this." );
					return;
				} // if
			}
			else 
			{
				throw new ExtCore_Exception( "No rows in the Voter Type table.\n\nInspect table data. May need to drop the Voted Types table and recreate it.\n\nSee Dana or Lee if needed.", HERE );
			} // if
			
			ExtCore_Util.DisplayInformation( context, "Completed. Please verify that the voted types table has the correct data." ); 
		}
		/// <summary>
		/// Static, so it can serve as a click handler without an instance of this card. sender is
		/// cast directly to ExtDesk_Form, so any other sender type makes the cast throw. The new
		/// card receives the sender's context and the sender as its parent, and CallDialogDepending
		/// on the parent is the last step.
		/// </summary>
		public static void OnClickLaunch( object? sender, EventArgs eventargs )
		{
			// The context is taken from the sender and cast to TrlCore_Context; the card's
			// constructor requires that type.
			var context = ( TrlCore_Context )sender.GetContext();
			var parent = (ExtDesk_Form) sender;
			var form = new TrlDesk_Card_SetupStateVotedType( context, parent );
			parent.CallDialogDepending( form );
		} // OnClickLaunch
		/// <summary>
		/// Builds the card's controls top to bottom: explanation box, a grid of state buttons three
		/// to a row, then the note box.
		/// </summary>
		public override void PrepareControls()
		{
			string s;
			
			// Runs before any custom control is created, so the card's own controls are added
			// after the base card's standard ones.
			StandardPrepareControls();

			Layout = new ExtDesk_Layout( context, this );
			Layout = OpenLayout(); // sets the y to match the tabbox
			// Adds 5 units of vertical space below the starting y given by OpenLayout, before the
			// explanation box.
			Layout.y += 5; 

			s = "This is for setting up new customers where we have state voter databases with the proper state voted types in the proper order\n";
			// Explanation box 600 wide and 50 high, made read-only right after its text is set.
			ctlRichTextBox = ( ExtDesk_RichTextBox )Layout.CreateRichTextBox( 600, 50, true );
			ctlRichTextBox.Text = s;
			ctlRichTextBox.ReadOnly = true;

			// Grid spacing: each row starts with an x indent of 12, buttons are 175 wide with 9
			// between them, and rows are 11 units further apart than NewLine alone. The rows are
			// AK, AR, CO / DC, FL, IN / NJ, NC, OK / RI.
			Layout.y += 11;
			Layout.x += 12;
			// The handler passed as the third argument is what ties this button to
			// OnClickChangeAKElectionVotedType. The same holds for every button below.
			ctlButtonSetUpAK_VotedTypes = Layout.CreateButton( "AK - Set Election Voted Types", 175, OnClickChangeAKElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpAR_VotedTypes = Layout.CreateButton( "AR - Set Election Voted Types", 175, OnClickChangeARElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpCO_VotedTypes = Layout.CreateButton( "CO - Set Election Voted Types", 175, OnClickChangeCOElectionVotedType );
			
			// Starts the second row: NewLine, then the same 12 indent and 11 extra vertical units
			// as the first row.
			Layout.NewLine();
			Layout.x += 12;
			Layout.y += 11;
			ctlButtonSetUpDC_VotedTypes = Layout.CreateButton( "DC - Set Election Voted Types", 175, OnClickChangeDCElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpFL_VotedTypes = Layout.CreateButton( "FL - Set Election Voted Types", 175, OnClickChangeFLElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpIN_VotedTypes = Layout.CreateButton( "IN - Set Election Voted Types", 175, OnClickChangeINElectionVotedType );

			// Starts the third row with the same offsets.
			Layout.NewLine();
			Layout.x += 12;
			Layout.y += 11;
			ctlButtonSetUpNJ_VotedTypes = Layout.CreateButton( "NJ - Set Election Voted Types", 175, OnClickChangeNJElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpNC_VotedTypes = Layout.CreateButton( "NC - Set Election Voted Types", 175, OnClickChangeNCElectionVotedType );

			Layout.x += 9;
			ctlButtonSetUpOK_VotedTypes = Layout.CreateButton( "OK - Set Election Voted Types", 175, OnClickChangeOKElectionVotedType );
			
			// Starts the fourth row, which holds only RI.
			Layout.NewLine();
			Layout.x += 12;
			Layout.y += 11;
			ctlButtonSetUpRI_VotedTypes = Layout.CreateButton( "RI - Set Election Voted Types", 175, OnClickChangeRIElectionVotedType );

			// Moves past the last button row, with 11 extra units before the note box.
			Layout.NewLine();
			Layout.y += 11;

			// States named in this note have no button because only the default types apply to
			// them. Giving one of them a layout takes a new handler, a button field and a
			// CreateButton call above, and its name should then be dropped from this text.
			s = "NOTE: The following states do not have any voted types other than the default types:\n\tID, LA, MI, MN, MO, NY, OH, VT, WA.";
			ctlRichTextBoxNotes = ( ExtDesk_RichTextBox )Layout.CreateRichTextBox( 600, 50, true );
			ctlRichTextBoxNotes.Text = s;
			ctlRichTextBoxNotes.ReadOnly = true;


		} // PrepareControls
	} // TrlDesk_Card_SetupStateVotedType
} // TrlDeskNet
