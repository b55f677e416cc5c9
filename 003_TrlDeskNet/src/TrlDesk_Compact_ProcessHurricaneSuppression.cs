/*
 * Imports a comma-separated suppression list into the email bounce table in two passes over the
 * same file. The first pass checks every data line with ActionProcess_DetailVerify and counts the
 * lines, so a malformed line throws before any row is written. The second pass hands each line to
 * ActionProcess_Detail, which looks the address up and may insert a bounce row inside an audit
 * transaction. Both passes skip the header line and treat lines whose first item is "0" as no-ops.
 * The sqlemailbouncedlist field is the shared table object and must be set up before the second
 * pass.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>Compact class to process the Hurricane email bounce / suppression list.</summary>
	public class TrlDesk_Compact_ProcessHurricaneSuppression : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Failure codes stored in EmailBouncedList.HurricaneFailureCode for the three bounce types
		/// of the suppression file; nothing else gives them a value, so they only need to be unique.
		/// </summary>
		private static class Param
		{
			public enum TrlParam_Int { _TrlInt_MailBounceType_HurricaneBounce______ = 83324, _TrlInt_MailBounceType_HurricaneFail________ = 83325, _TrlInt_MailBounceType_HurricaneFeedbackloop = 83326 }
		}

		// Controls.
		public ExtDesk_TextBox							ctlSuppressionListPath       	;
        /// <summary>
        /// Shared with ActionProcess_Detail; it stays null until ActionProcess configures it
        /// between the two passes.
        /// </summary>
        public TrlCore_SqlTable_EmailBouncedList      	sqlemailbouncedlist				;
        /// <summary>Constructor.</summary>
        public TrlDesk_Compact_ProcessHurricaneSuppression(TrlCore_Context context,ExtDesk_Form frmPar):base(context,frmPar)
        {
        	WindowId										= 51820		;
         	WindowPreferenceVersion							=  1		;
        }
		/// <summary>Process form button.</summary>
		public override DialogResult ActionProcess(object sender,EventArgs evArgs)
		{
			//  Local objects.
			var									diVerificationResult			= ExtDesk_MessageBox				.VerifyIntent(this,"This function will process the Hurrican suppression list, creating records as appropriate in the primary bounce table.")	;
			// The same FileInfo is opened once per pass, because a StreamReader only reads
			// forward.
			StreamReader						sr								; //	For reading lines from the input CSV file.
			FileInfo							fi								; // For assessing the input CSV file before attempting to open it.
			string								strLine													;
			// intRecords counts every data line, including "0" lines, and becomes the progress bar
			// maximum; the other three counters are passed by ref and updated per line.
			int									intRecords						= 0														; //	Record generation count.
			int									intRecordsCreated				= 0														;
			int									intRecordsFound					= 0														;
			int									intRecordsSkipped				= 0														;

			//  Were we cancelled out the dialog box?
			if( diVerificationResult == DialogResult.Cancel )			return DialogResult.Abort																							;

			//  Open the input CSV file.
			fi								= new FileInfo(ctlSuppressionListPath.Text)																			;
			// A failure to open the file shows the path and the exception message, then aborts
			// before anything is read.
			try
			{
				sr							= fi.OpenText()																										;
			}
			catch ( Exception ex )
			{
				MessageBox.Show("Unable to open file \"" + ctlSuppressionListPath.Text + "\", error = " + ExceptionExtensions.GetMessage(ex))				;
				return DialogResult.Abort																															;
			}

			//  Loop lines in the CSV file counting lines.
			try
			{
				//  Read header line and ignore it.
			    strLine						= sr.ReadLine()																										;
				while ( true )
				{
					// Any exception from ActionProcess_DetailVerify leaves this loop and
					// ActionProcess itself, with the finally block closing the file, so no row is
					// inserted when any line is invalid.
					strLine = sr.ReadLine();

					if (strLine == null) break;
					ActionProcess_DetailVerify(strLine);
					
				    intRecords++	;
				}
			}
			finally
			{
				//	Close the import CSV file.
				sr.Close()	;
			}
			//	Initialize variables needed to add bounce info to table.
			sqlemailbouncedlist												= new TrlCore_SqlTable_EmailBouncedList(context)	;
			// Selects the columns and creates the data table that the per-line lookups and inserts
			// rely on.
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.DateCreated					)			;
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.DateLastBounced				)			;
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.DiagnosticCodeOrMessage		)			;
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.EmailAddress					)			;
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.EmailBounceId					)			;
			sqlemailbouncedlist				.SelectColumn(sqlemailbouncedlist.HurricaneFailureCode			)			;
			sqlemailbouncedlist				.CreateDataTable()																;

			//  Setup the progress bar.
			ProgressBar_Overall				.Maximum									 = intRecords															;

			//  Open the IMPORT CSV file.
			sr								= fi.OpenText()																									;
			//  Process lines in the file.
			try
			{
				//  Read header line and ignore it.
				strLine = sr.ReadLine();

				while (true)
				{
					strLine = sr.ReadLine();
					if (strLine == null) break;
					// One step per data line matches the first-pass count, so the bar reaches its
					// maximum at the last line; a header plus 250 lines gives a maximum of 250 and
					// 250 steps.
					ProgressBar_Overall.PerformStep();
					ActionProcess_Detail(strLine, ref intRecordsCreated, ref intRecordsFound, ref intRecordsSkipped);
				}

			}
			finally
			{
				//	Close the import CSV file.
				sr.Close();
			}
			// Lines starting with "0" return early and are counted in none of these three totals,
			// so the totals can add up to less than the line count.
			MessageBox.Show("Suppression list processing complete - " + intRecordsCreated + " records created, " + intRecordsFound + " records found, " + intRecordsSkipped + " recordsskipped.");
			return DialogResult.OK;
		}
		/// <summary>Process one line of the suppression list.</summary>
		public void ActionProcess_Detail(string strLine,ref int intRecordsCreated,ref int intRecordsFound,ref int intRecordsSkipped)
		{
			// Indices 1 to 4 are read below without a length check, because the verification pass
			// already required at least five items on every line.
			int										numrecords					= 0																	;
			string[]								avalue						= new string[100]													;
			string									strLastErrorReceived        = ""																;
			string									strLastBounceType           = ""																;
			string									strEmailAddress             = ""																;
			string									strBounceMessage			= ""																;
            char[]									achatErr					= new char[1] { '@' }												;
            ExtCore_SqlConn							sqlconn						= null																;
			DateTime								DateBounced					= new DateTime()													;
			CultureInfo								culture						= new CultureInfo("en-US");
			//  Special.
            avalue																= ExtCore_Util.ParseDelimited(context,strLine,',')			;
			// Item layout per line: 0 is a flag, 1 the last error date, 2 the bounce type, 3 the
			// email address and 4 the bounce message.
			if( avalue[0] == "0" )																	return																;

            strLastErrorReceived												= avalue[1]																			;
			strLastBounceType													= avalue[2]																			;
            strEmailAddress														= avalue[3]																			;
            strBounceMessage													= avalue[4]																			;

			// Parsed the same way as in ActionProcess_DetailVerify, so a line that passed
			// verification parses here too.
			DateBounced															= DateTime.Parse(strLastErrorReceived)																;

			var TextArray														= strEmailAddress.Split(achatErr)																	;
			
			if(TextArray.Length != 2)
			{
				intRecordsSkipped += 1;
                ExtCore_Console.WriteLine(context,strLine);
                return;
			}

			//  Does this email bounce record already exist?
			sqlemailbouncedlist.AltWhere			(sqlemailbouncedlist.EmailAddress,"=",strEmailAddress)	;
			// The result of this conditional read on the address decides between counting the line
			// as found and inserting a new row.
			numrecords                              = sqlemailbouncedlist.SqlReadConditional()									                ;
			if( numrecords == 0 )
			    {
			    intRecordsFound                     += 1                                                                                ;
			    }
			else
			    {
				//  Initialize for table transactions.
				sqlemailbouncedlist.SqlInitialize()																						;	

				//  Set key data to table.
				sqlemailbouncedlist.DateCreated					.Data					= DateBounced																	;
				sqlemailbouncedlist.DateLastBounced				.Data					= DateBounced																	;
				sqlemailbouncedlist.DiagnosticCodeOrMessage		.Assign_Truncate		(strBounceMessage)																;
				sqlemailbouncedlist.EmailAddress				.Text					= strEmailAddress																;
                // Maps the bounce type to a failure code; the default case is not reached after
                // verification, which accepts only these three exact strings.
                switch ( strLastBounceType )
                    {
                    case "Bounce" :
					    sqlemailbouncedlist.HurricaneFailureCode	.Data				= (int) Param.TrlParam_Int._TrlInt_MailBounceType_HurricaneBounce______	;
					    break ;
                    case "Fail"   :
                        sqlemailbouncedlist.HurricaneFailureCode	.Data				= (int) Param.TrlParam_Int._TrlInt_MailBounceType_HurricaneFail________	;
                        break ;
                    case "Feedbackloop" :
                        sqlemailbouncedlist.HurricaneFailureCode	.Data				= (int) Param.TrlParam_Int._TrlInt_MailBounceType_HurricaneFeedbackloop;
                        break ;
                    default:
                        throw new ExtCore_Exception();
					}

				//  Add to the table.
				sqlemailbouncedlist.BeginAuditTran(ref sqlconn,0,0,"")						;
				sqlemailbouncedlist.SqlInsert(sqlconn)										;
				//  Record changes made.
				string detail = "Created e-mail bounced record for address: " + strEmailAddress;
				sqlemailbouncedlist.CommitAuditTran(ref sqlconn,13359,sqlemailbouncedlist.EmailBounceId.Data,detail);
				intRecordsCreated						+= 1																		;

			    }
		} 
		/// <summary>Verify one line of the suppression list.</summary>
		public void ActionProcess_DetailVerify(string strLine){
			//  Local objects.
			string[]								avalue									;
            string strLastBounceTypeStr;
			DateTime lastEventDate;
				
			//  Special.
			avalue																= ExtCore_Util.ParseDelimited(context,strLine,',')			;
			// The checks run in order, and the first failure throws an ExtCore_Exception naming
			// the problem. A "0" flag line is accepted once it has five items, and any flag other
			// than "1" is rejected.
			if (avalue.Length < 5) throw new ExtCore_Exception("wrong number of items on line");
			if( avalue[0] == "0" )																	return																;

			if (avalue[0] != "1") throw new ExtCore_Exception("first item is not '1'");

			strLastBounceTypeStr = avalue[1];
			// Item 1 must parse as a date; the parse exception is replaced by one that quotes the
			// bad text.
			try { lastEventDate = DateTime.Parse(strLastBounceTypeStr); } catch (Exception) { throw new ExtCore_Exception($"invalid date \"{strLastBounceTypeStr}\""); }

			switch (avalue[2])
			{
			// Only these three exact, case-sensitive bounce types pass, matching the switch in
			// ActionProcess_Detail.
			case "Feedbackloop":
			case "Fail":
			case "Bounce":
				break;
			default:
				throw new ExtCore_Exception($"invalid value \"{avalue[2]}\" for third item in line");
			}

		} 
		/// <summary>Open form.</summary>
		public static void Launch(object sender,EventArgs eventargs)
		{
			// The sender must be an ExtDesk_Form, since it is cast to one as the dialog owner;
			// resources are freed once the modal dialog closes.
			var				context						= (TrlCore_Context)sender.GetContext()							;
			var				dialog						= new TrlDesk_Compact_ProcessHurricaneSuppression(context,(ExtDesk_Form)sender)				;
			dialog				.LaunchAsModalDialog()																;
			dialog				.FreeResources()																	;
		}
		/// <summary>Prepare controls.</summary>
		protected override void PrepareControls(ExtDesk_Panel panel,ExtDesk_Layout layout)
		{
			// The progress bar is required because ActionProcess sets its maximum and steps it
			// once per line.
			IncludeProgressBar															= true									;
			SupportsResizing															= true;
			//  Form parameters.
			layout.OpenSection();
			layout.OpenColumn(160);
			//  Setup controls.
			ctlSuppressionListPath	= layout.CreateTextBox				("Suppression List Path"	,300,255, true);
			layout.CloseColumn();
			layout.CloseSection();
		}
	}
}
