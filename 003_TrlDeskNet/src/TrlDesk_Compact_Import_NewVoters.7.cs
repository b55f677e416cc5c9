/*
 * Builds the column-mapping and option pages of a panel that imports voter records, and finds an
 * existing record for each incoming row when merging is on. CreateColumnControl_New fills a list
 * view with one row per source column and embeds a mapping combo box in each row. The combos are
 * kept in ListBoxName in row order, and CreateColumnMappingLogNote reads both side by side to
 * write the chosen mapping into an audit log entry. The CreatePage_* methods build the General,
 * Options, Performance and Source tabs, and some controls exist only for developer logons, so
 * later code checks for them. Find_RC picks a matching routine by precision level, and each shown
 * routine tries a series of lookups, treating a nonzero result as no match.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;

using ExtCore;
using ExtDeskNet ;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Compact_Import_NewVoters : TrlDesk_Panel_Process
	{
		// Column Control
		public void CreateColumnControl_New( ExtCore_ArrayList arraylistColumnNames, int intCount )
		{
			// Characters trimmed from each column name when the selected import file type id is
			// 11.
			string strTemp2 = "[]" ;
			int    var_i ;
			// Counts the columns whose mapping combo starts with a selection above index 0. It is
			// compared with intCount after the loop to decide on the header warning.
			int    var_k = 0 ;
			string var_string ;
			string var_val ;
			string var_vallow ;
			int    intType ;
			ExtDesk_ComboBox var_combobox ;

			// Kept on the panel for other steps; the loop below reads the same id again for each
			// column.
			IntFileType = FormSelectImport.ctlImportFileType.GetId() ;

			//================================================
			//				Clear the 3rd column
			//================================================

			foreach (ExtDesk_ComboBox comboboxTemp in ListBoxName )
			{
				// Each embedded combo is detached from the list view before the rows are cleared
				// and then disposed, so rebuilding the mapping leaves no old controls on screen.
				ctlViews.RemoveEmbeddedControl( comboboxTemp ) ;
				comboboxTemp.Dispose();
			}

			if (ctlViews.Items.Count > 0) ctlViews.Clear() ;

			// ListBoxName must be emptied together with the rows, because the loop below appends
			// one combo per row and the log note indexes it by row number.
			ListBoxName.Clear() ;

			//===============================================================
			//				Clear the 3rd column done
			//===============================================================

			for ( var_i = 0; var_i < intCount; ++var_i )
			{
				// Get col name
				var_val = (string)(arraylistColumnNames[ var_i ]) ;

				intType = FormSelectImport.ctlImportFileType.GetId() ;

				// Only the ends are trimmed: "[Last Name]" becomes "Last Name", and a bracket
				// inside the name stays.
				if ( intType == 11 ) var_val = var_val.Trim( strTemp2.ToCharArray() ) ;

				var_string = var_val ;

				// Make Lower to do tests.
				var_vallow = var_val.ToLower() ;

				// A lowercased name that begins with one of the four attribute prefixes is looked
				// up by the bare prefix, so "ATTR_Donor" and "attr_Volunteer" both get the combo
				// built for "attr_". Other columns are looked up by their full original-case name,
				// and the row still shows the full name.
				if ( var_vallow.StartsWith( "attr_" ))
				{
					var_vallow = "attr_" ;

					// Create combo box
					var_combobox = ListBoxChoices_MapFields ( var_vallow ) ; // Read Only
				}
				else if ( var_vallow.StartsWith( "attrf_" ))
				{
					var_vallow = "attrf_" ;

					// Create combo box
					var_combobox = ListBoxChoices_MapFields ( var_vallow ) ; // Read Only
				}
				else if ( var_vallow.StartsWith( "attrv_" ))
				{
					var_vallow = "attrv_" ;

					// Create combo box
					var_combobox = ListBoxChoices_MapFields ( var_vallow ) ; // Read Only
				}
				else if ( var_vallow.StartsWith( "attrd_" ))
				{
					var_vallow = "attrd_" ;

					// Create combo box
					var_combobox = ListBoxChoices_MapFields ( var_vallow ) ; // Read Only
				}
				else var_combobox = ListBoxChoices_MapFields ( var_val ) ; // Read Only

				// A combo whose selected index is above 0 counts as matched; index 0 or -1 is not
				// counted.
				if ( var_combobox.SelectedIndex > 0 ) var_k++ ;
 
				// The row is added first and the combo is then embedded at column 1 of row var_i,
				// with ListBoxName getting it at the same index. This keeps row i and
				// ListBoxName[i] paired for CreateColumnMappingLogNote.
				CreateColumnControl_NewAdd ( var_val ) ;
				ListBoxName.Add( var_combobox ) ;
				ctlViews.AddEmbeddedControl( var_combobox, 1, var_i );
			}

			// Warns only when some columns are unmatched and fewer than six are matched. With 10
			// columns, 5 matched warns and 7 matched does not; 4 columns all matched does not warn
			// either.
			if ( var_k < intCount )
			{
				if ( var_k < 6 ) TrlCore_Util.DisplayWarning_SupportPhone( context , "The number of columns matched is less than six (6).  That may indicate a header line is missing.  If that's the case, you'll want to edit your source to include a header line.  We do not import the first line because we assume it is a header line." ) ;
			}

			// Processing is enabled after every rebuild, whether or not the warning was shown.
			Button_Process.Enabled = true ;
		}

		public void CreateColumnControl_NewAdd( string strTemp )
		{
			// Adds one row with the column name in the first cell and an empty second cell; that
			// second cell is column index 1, where CreateColumnControl_New embeds the combo.
			ListViewItem t_listviewitem = new ListViewItem( strTemp ) ;

			t_listviewitem.ImageIndex = 0 ;
			t_listviewitem.SubItems.Add( "" ) ;
			// Each new row becomes the selected and focused one, and the view is refreshed after
			// every row.
			t_listviewitem.Selected = true;
			t_listviewitem.Focused = true;

			ctlViews.Items.Add( t_listviewitem ) ;

			ctlViews.Refresh() ;
 
			return ;
		}

		/// <summary>
		/// Write Column Mapping to Log.
		/// </summary>
		private void CreateColumnMappingLogNote()
		{
			ExtDesk_ComboBox ctlCtl ;
			int var_col ;

			// The capacity is an estimate of about 70 characters per mapped column; the builder
			// grows past it if needed.
			StringBuilder t_sbNote = new StringBuilder( 70 * ctlViews.Items.Count ) ;

			// This table object is used only to supply the owner class id of the log row.
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter ( context ) ;
			sqlvoter.SqlInitialize(); ;

			ExtCore_SqlConn var_sqlconn = null ;

			// Each header line ends with two newlines, so a blank line follows it in the note.
			t_sbNote.AppendFormat( "Import {0} Column Mapping. {1}{2}"
				, context.global.VoterTitlePlural
				, "\n"
				, "\n" ) ;

			if ( ctlMerge.Checked )
				t_sbNote.AppendFormat( "Merging {0} while importing. {1}{2}"
					, context.global.VoterTitlePlural
					, "\n"
					, "\n" ) ;

			// ctlPrecision and ctlBulkLoad are created only when CreatePage_General runs for a
			// developer logon, hence the null check here and the Developer check below.
			if ( ctlPrecision != null )
				t_sbNote.AppendFormat( " Matching Precision Level is {0}. {1}{2}"
					, ctlPrecision.GetText()
					, "\n"
					, "\n" ) ;

			if ( context.global.Developer )
			{
				if ( ctlBulkLoad.Checked )
					t_sbNote.AppendFormat( "Bulk Load mode while importing. {0}{1}"
						, "\n"
						, "\n" ) ;
			}

			// One line per source column follows, e.g. "Last (Last Name)" for a column named Last
			// whose combo shows Last Name, with spaces trimmed from the combo text.
			t_sbNote.Append( "Column Name From Data (Maps To Trail Blazer Column)" ) ;
			t_sbNote.Append( "\n" ) ;

			for ( var_col = 0; var_col < ctlViews.Items.Count; var_col++ )
			{
				// Relies on ListBoxName holding the combo for row var_col, which
				// CreateColumnControl_New ensures by adding rows and combos in the same order.
				ctlCtl = (ExtDesk_ComboBox)(ListBoxName[var_col]) ;

				t_sbNote.AppendFormat( "{0} ({1}){2}",
					ctlViews.GetItemValue( var_col, 0 ),
					ctlCtl.Text.Trim(),
					"\n") ;
			}

			t_sbNote.Append( "\n" ) ;

			// var_sqlconn starts as null and is passed by reference to the begin and commit calls,
			// and the insert uses it in between.
			sqllog.BeginAuditTran( ref var_sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc() + "Import data mapping" ) ;
			// sqllog is a member reused across writes, so it is initialized before its fields are
			// set.
			sqllog.SqlInitialize() ;
			sqllog.DateTimeCreated.Data = DateTime.Now ;
			sqllog.OwnerType.Data = sqlvoter.GetClassId() ;
			// The logged-on user is recorded as both owner and creator of the entry, with log type
			// 1.
			sqllog.OwnerId.Data = context.global.LogonUserIdFromVoterTable ;
			sqllog.LogTypeId.Data = 1 ;
			sqllog.CreateId.Data = context.global.LogonUserIdFromVoterTable ;
			sqllog.Content.Assign_Trim_Truncate( t_sbNote.ToString() ) ;
			sqllog.SqlInsert( var_sqlconn ) ;
			sqllog.CommitAuditTran( ref var_sqlconn ) ;
		}

		public void CreateExportString( TrlCore_SqlTable_Voter_Import sqlvoter_import )
		{
			// Rows stop being appended once the text passes 2000 characters. The check runs before
			// appending, so the last row added can take the length somewhat over that limit.
			if (StrNotInstalled.Length > 2000 ) return ;

			// Only fields whose column exists in the import are written, each followed by a comma
			// except the city, and every row ends with a newline. In an import without a suffix
			// column, each row therefore has one field fewer.
			if ( sqlvoter_import.LastName != null ) StrNotInstalled += sqlvoter_import.LastName.Text + "," ;
			if ( sqlvoter_import.FirstName != null ) StrNotInstalled += sqlvoter_import.FirstName.Text + "," ;
			if ( sqlvoter_import.Suffix != null ) StrNotInstalled += sqlvoter_import.Suffix.Text + "," ;
			if ( sqlvoter_import.MiddleName != null ) StrNotInstalled += sqlvoter_import.MiddleName.Text + "," ;
			if ( sqlvoter_import.SOSVoterNumber != null ) StrNotInstalled += sqlvoter_import.SOSVoterNumber.Text + "," ;
			if ( sqlvoter_import.NA_Address != null ) StrNotInstalled += sqlvoter_import.NA_Address.Text + "," ;
			if ( sqlvoter_import.NA_City != null ) StrNotInstalled += sqlvoter_import.NA_City.Text;

			StrNotInstalled +=  "\n";
		}

		public void CreatePage_Error()
		{
		}

		// Create tab page 2.
		public void CreatePage_General()
		{
			// Builds the General tab: the table/file selector, the merge option with its note, and
			// developer-only precision and load options.
			TabPage_General = TabControl.CreateTabPage( "General" ) ;
			ExtDesk_Layout t_layout = TabPage_General.OpenLayout() ;

			t_layout.y += 5 ;

			t_layout.OpenSection() ;
			t_layout.OpenColumn() ;
			ctlTable = t_layout.CreateComboBox("Table/File", 400, 0);
			ctlTable.DropDownWidth = 450 ;

			// The checkbox label uses the configured singular record title in lower case.
			ctlMerge = t_layout.CreateCheckBox("During import, merge source data with existing " + context.global.VoterTitle.ToLower() + " records where appropriate.", 500) ;
			// In multi-committee mode only the master user may merge; other users see the box
			// disabled.
			if ( context.global.MultiCommitteeMode )
			{
                if (!context.global.MultiCommitteeMasterUser) ctlMerge.Enabled = false ;
            }

            if ( context.global.Developer )
            {
                t_layout.x += 30 ;
                t_layout.CreateLabel( "[Internal] Matching precision level:", 200, false ) ;
                // The ids 0 to 4 given here are the values Find_RC switches on. The combo starts
                // at the maximum level and is created disabled.
                ctlPrecision = t_layout.CreateComboBox( null, 150, 255 ) ;
                ctlPrecision.Add( "Max-All Available Fields", 0 ) ;
                ctlPrecision.Add( "High-Most Available Fields", 1 ) ;
                ctlPrecision.Add( "Medium - Available Fields", 2 ) ;
                ctlPrecision.Add( "Low - First, Last Name only", 3 ) ;
                ctlPrecision.Add( "Ask", 4 ) ;
                ctlPrecision.SelectedIndex = 0 ;
                ctlPrecision.Enabled = false ;
            }

            // Indents the note under the merge checkbox.
            t_layout.x += 30 ;
            ctlMergeNote = t_layout.CreateRichTextBox( 470, 60, true ) ;

			// ctlBulkLoad and ctlONLYupdate are created here only for developer logons.
			if ( context.global.Developer )
			{
				t_layout.y += 5 ;
				ctlBulkLoad = t_layout.CreateCheckBox("[Internal] Bulk load mode (requires exclusive access to database)",500) ;

				ctlONLYupdate = t_layout.CreateCheckBox("[Internal] NO create (exclusive for special Two party run)",500) ;
			}

			t_layout.CloseColumn() ;
			t_layout.CloseSection() ;

			TabPage_General.CloseLayout() ;

			// The merge note is filled in after the layout is closed, then made read-only and
			// given the tab's background so it reads as plain text.
			string message = "Please use extreme caution when merging while importing.  " ;
			message +=  "Since new records are merged with existing data, you will not have the option of simply deleting the imported records if you discover a problem with the source data or the way columns were matched.  " ;
			message +=  "On the other hand, if you import records without merging, you can then review the imported data before running an independent merge operation (called from the File menu in the " + context.global.VoterTitle + " List display).  " ;
			message +=  "If the imported records appear as other than what you expected, you can then simply delete them, and retry the import after addressing the source of the problem." ;

			ctlMergeNote.Text = message ;
			ctlMergeNote.ReadOnly = true ;
			ctlMergeNote.BackColor = TabPage_General.BackColor ;

			// The bulk-load handler is registered only when its checkbox was created, matching the
			// Developer check above.
			ctlMerge.RegisterCheckedChanged( new EventHandler( OnCheckedChanged_Merge ) ) ;
			if ( context.global.Developer ) ctlBulkLoad.RegisterCheckedChanged( new EventHandler( OnCheckedChanged_BulkLoad ) ) ;
		}


		// Create tab page 4.
		public void CreatePage_Options()
		{
			// Builds the Options tab with the log-array column-name checkbox and, for developers,
			// the distinct-values option.
			TabPage_Options = TabControl.CreateTabPage( "Options" ) ;
			ExtDesk_Layout t_layout = TabPage_Options.OpenLayout() ;
			
			t_layout.y += 5 ;
			
			t_layout.OpenSection() ;
			t_layout.OpenColumn() ;

			bool flgUseColumnNameInLogArray = false;
			UseColumnNameinLogArray = t_layout.CreateCheckBox("Use Column Name in Log Array", 250);

			if ( context.global.Developer )
			{
				ctlDistinct = t_layout.CreateCheckBox( "[Internal] Distinct Values Only", 200 ) ;
			}

			t_layout.NewLine() ;
			t_layout.y += 3 ;

			t_layout.CloseColumn() ;
			t_layout.CloseSection() ;
			
			TabPage_Options.CloseLayout() ;
		}

		// Create tab page 3.
		public void CreatePage_Performance()
		{
			// Builds a tab holding only the performance test mode checkbox.
			TabPage_Performance = TabControl.CreateTabPage( "[Internal] Performance" ) ;
			ExtDesk_Layout t_layout = TabPage_Performance.OpenLayout() ;

			t_layout.y += 5 ;

			t_layout.OpenSection() ;
			t_layout.OpenColumn() ;

			ctlPerformanceTestMode = t_layout.CreateCheckBox( "Performance Test Mode", 200 ) ;

			t_layout.CloseColumn() ;
			t_layout.CloseSection() ;
			
			TabPage_Performance.CloseLayout() ;
		}

		// Create tab page 3.
		public void CreatePage_Source()
		{
			// The file type id is read before the tab is built and used after it to disable
			// controls.
			int var_ImportFileTypeId = FormSelectImport.ctlImportFileType.GetId();

			TabPage_Source = TabControl.CreateTabPage( "Source" ) ;
			ExtDesk_Layout t_layout = TabPage_Source.OpenLayout() ;

			t_layout.y += 5 ;

			t_layout.OpenSection() ;
			t_layout.OpenColumn() ;

			t_layout.OpenGroup( "Restrict source data (contents of SQL WHERE clause)" ) ;
			ctlWhere = t_layout.CreateRichTextPanel( 480, 80, true, false ) ;
			t_layout.CloseGroup() ;

			t_layout.NewLine() ;

			ctlOrder = t_layout.CreateTextBox( "Load SQL Order", 300, 200 ) ;

			ctlRecordsToSkip = t_layout.CreateIntegerBox( "Records to Skip", 60, false ) ;
			t_layout.CloseColumn() ;
			t_layout.CloseSection() ;
			
			TabPage_Source.CloseLayout() ;

			// For import file type id 2, the WHERE and order boxes are disabled, leaving only the
			// skip count editable.
			if ( var_ImportFileTypeId == 2 )
			{
				ctlWhere.Enabled = false ;
				ctlOrder.Enabled = false ;
			}
		}

		//************************
		// Email request to enable
		//************************
		public static void EmailToMarkToEnableEmails( TrlCore_Context context, string strName, string StrSource, string strMessage, string strJimOrSupport)
		{
			// Messages that begin with an XML declaration have every angle bracket replaced by a
			// square bracket, so the HTML body shows the markup as text: "<a>" becomes "[a]".
			if ( strMessage.StartsWith ( "<?xml" ) )
			{
				strMessage = strMessage.Replace( "<" , "[" ) ;
				strMessage = strMessage.Replace( ">" , "]" ) ;
			}

			MailAddress var_mailaddrFrom = new MailAddress ( "server@mail.example" ) ;
			MailAddress var_mailaddrTo ;
			// The recipient depends on the last argument: one specific value selects one address,
			// and any other value selects the support address.
			if ( strJimOrSupport == "Alex" ) var_mailaddrTo = new MailAddress ( "alex@mail.example" ) ;
			else var_mailaddrTo = new MailAddress ( "support@mail.example" ) ;
			if (DateTime.Now < DateTime.Parse("6/1/2017")) var_mailaddrTo = new MailAddress ( "alex@mail.example" ) ;
			
			TrlDesk_MailMessageMSExchange365 t_mail = new TrlDesk_MailMessageMSExchange365 ( context, var_mailaddrFrom, var_mailaddrTo ) ;

			t_mail.IsBodyHtml = true ;
			// Subject and body both carry the name and the current local time. The body is HTML,
			// so source and message are inserted into it as markup.
			t_mail.Subject = "Email Enable Request: " + strName + " " + DateTime.Now.ToString() ;
			t_mail.Body = "<b>New emails just imported for :</b> " + strName + " " + DateTime.Now.ToString() + "<br><br><b>Source:</b> " + StrSource + "<br><br><b>Message:</b> " + strMessage ;
			// With IgnoreError set, a send failure is written to the event log and a text file and
			// then swallowed. The rethrow below runs only if IgnoreError is false when the
			// exception is caught.
			t_mail.IgnoreError = true ;

			try
			{
				t_mail.Send() ;
			}
			catch( Exception e )
			{
				ExtCore_Util.WriteEventLog( context, ExtCore_Debug.GetSourceLoc() , e ) ;
				ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly( context, "exception  " + e, ExtCore_Debug.GetSourceLoc() ) ;

				if ( !t_mail.IgnoreError ) 
					throw ;
			}
		}
		
		//************************
		// Email request to enable
		//************************
		public static void EmailToMarkToEnableEmails( TrlCore_Context context, string StrSource, string strMessage)
		{
			// Passes "<unknown>" as the name and a selector that does not equal the compared
			// value, so the mail goes to the support address.
			TrlDesk_Compact_Import_NewVoters.EmailToMarkToEnableEmails( context , "<unknown>", StrSource, strMessage, "Sam" ) ;
		}

		public string EmailToMarkToEnableEmails_GetSourceAttribName()
		{
			string var_description = "" ;
			// An id of 0 means no source attribute, and a fixed message is returned without a
			// database read.
			if ( IntSourceAttributeID == 0 ) return "No source attribute was assigned." ;

			// Replaces the panel's sqlvoterattribute member with a new object that reads just the
			// id and name columns for the given id, then returns its description.
			sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute( context );

			sqlvoterattribute.SelectColumn( (ExtCore_DescObj)sqlvoterattribute.AttributeId );
			sqlvoterattribute.SelectColumn( (ExtCore_DescObj)sqlvoterattribute.AttributeName );

			sqlvoterattribute.SqlRead( null, IntSourceAttributeID ) ;
			var_description = sqlvoterattribute.GetDescription() ;

			return var_description ;
		}

		public void EnableMatchColumnButton( bool boolOverride )
		{
			// Column matching is enabled for developers or when the caller overrides, and the
			// process button is disabled at the same time.
			if ( boolOverride || context.global.Developer )
			{
				ctlMatchFields.Enabled = true ;
				DisableProcessButton();
			}
		}

		public void EnableProcessButton()
		{
			if ( context.global.Developer )
			{
				if ( !ctlMatchFields.Enabled )
					return ;
			}
		}

		//******************
		// Matching Functions
		//******************

		public int Find_RC( ExtCore_SqlConn sqlconn )
		{
			// With merging off, every row gets 1 at once, which the matching routines also use as
			// their not-found value.
			if ( !ctlMerge.Checked ) return 1 ;  // No match found if merge was not requested.

			int intFindvoter ;
			int var_precision;
			// When the developer precision combo was not created, the level is 0, so Find_RC_Max
			// is used.
			if ( ctlPrecision != null ) var_precision = ctlPrecision.GetId(); else var_precision = 0;

			// Levels 0 to 3 map to Max, High, Medium and Low, while 4 and any unknown id go to the
			// interactive Ask routine.
			switch (var_precision)
			{
				case 0 :
					intFindvoter = Find_RC_Max( sqlconn ) ;
					break;
				case 1:
					intFindvoter = Find_RC_High( sqlconn );
					break ;
				case 2:
					intFindvoter = Find_RC_Medium( sqlconn ) ;
					break ;
				case 3:
					intFindvoter = Find_RC_Low( sqlconn ) ;
					break ;
				case 4:
					intFindvoter = Find_RC_Ask( sqlconn );
					break ;
				default:
					intFindvoter = Find_RC_Ask( sqlconn );
					break ;
			}

			return intFindvoter ;
		}

		public int Find_RC_Ask( ExtCore_SqlConn sqlconn )
		{
			// In these routines a lookup result of 0 ends the search and any nonzero result is
			// treated as no match. The value 1 is used when nothing can be looked up.
			const int INTNOTFOUND = 1 ;
			int voterid ;

			// Keys are chosen by which columns the import has: voter number first, then employee
			// id, then names with the middle name, then first and last name with city and street.
			if ( sqlvoterimport.SOSVoterNumber != null )
			{
				// For "LA" logons the voter number is looked up together with the county code;
				// other states use the number alone.
				switch ( context.global.sqlcommitteeLogon.State.Text )
				{
					case "LA":
						voterid = sqlvoter.ReadBySOSCountyCode( sqlconn, sqlvoterimport.SOSVoterNumber.Text, sqlvoterimport.NA_CountyCode.Text ) ;

						break ;
					default:
						voterid = sqlvoter.ReadBySOS( sqlconn, sqlvoterimport.SOSVoterNumber.Text ) ;

						break ;
				}

				// When the number finds no match, a Yes/No box asks whether to retry without it,
				// and choosing No keeps the failed result.
				if ( voterid != 0 )
				{
					DialogResult result = MessageBox.Show( "No Match found for"
						    + "\n           First Name=" + sqlvoterimport.FirstName.Text
							+ "\n            Last Name=" + sqlvoterimport.LastName.Text
							+ "\nVoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text
							+ "\nWould you like to Try without the " + context.global.VoterTitle + " Number?"
							, "Warning", MessageBoxButtons.YesNo
							, MessageBoxIcon.Warning
							, MessageBoxDefaultButton.Button1);

					if ( result == DialogResult.Yes )
					{
						if ( sqlvoterimport.MiddleName != null )
						{
							// When both names are blank and an e-mail column exists, the row is
							// matched by e-mail instead, and a blank e-mail gives 1 without a
							// lookup.
							if ( sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
							{
								if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
								else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
							}
							else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text,
								sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

							if ( voterid != 0 )
							{
								result = MessageBox.Show( "No Match found for"
									+ "\n First Name=" + sqlvoterimport.FirstName.Text
									+ "\nMiddle Name=" + sqlvoterimport.MiddleName.Text
									+ "\n  Last Name=" + sqlvoterimport.LastName.Text
									+ "\nWould you like to Try without the Middle Name?"
									, "Warning", MessageBoxButtons.YesNo
									, MessageBoxIcon.Warning
									, MessageBoxDefaultButton.Button1);

								if ( result == DialogResult.Yes ) voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;
								if (result == DialogResult.No)
								{
								}
							}
						}

						voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;
					}
				}
			}
			else if ( sqlvoterimport.EmployeeId != null )
			{
				// Imports with an employee id column but no voter number column are looked up by
				// employee id first, with the same prompts on failure.
				voterid = sqlvoter.Imp_ReadByEmployeeID( sqlconn, sqlvoterimport.EmployeeId.Text ) ;

				if ( voterid != 0 )
				{
					DialogResult result = MessageBox.Show( "No Match found for"
						+ "\n           First Name=" + sqlvoterimport.FirstName.Text
						+ "\n            Last Name=" + sqlvoterimport.LastName.Text
						+ "\nVoterNumber/SOSNumber=" + sqlvoterimport.SOSVoterNumber.Text
						+ "\nWould you like to Try without the " + context.global.VoterTitle + " Number?"
						, "Warning", MessageBoxButtons.YesNo
						, MessageBoxIcon.Warning
						, MessageBoxDefaultButton.Button1);

					if ( result == DialogResult.Yes )
					{
						if ( sqlvoterimport.MiddleName != null )
						{
							voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text,
								sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

							if ( voterid != 0 )
							{
								result = MessageBox.Show( "No Match found for"
									+ "\n First Name=" + sqlvoterimport.FirstName.Text
									+ "\nMiddle Name=" + sqlvoterimport.MiddleName.Text
									+ "\n  Last Name=" + sqlvoterimport.LastName.Text
									+ "\nWould you like to Try without the Middle Name?"
									, "Warning", MessageBoxButtons.YesNo
									, MessageBoxIcon.Warning
									, MessageBoxDefaultButton.Button1);

								if (result == DialogResult.Yes)
									voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

								if ( result == DialogResult.No )
								{
								}
							}
						}

						voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;
					}
				}
			}
			else if ( sqlvoterimport.MiddleName != null )
			{
				// With a middle name column, the first try includes the middle name; on failure
				// the user can retry with first and last name only.
				voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text,
                        sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

				if ( voterid != 0 )
				{
					DialogResult result = MessageBox.Show( "No Match found for"
						+ "\n First Name=" + sqlvoterimport.FirstName.Text
						+ "\nMiddle Name=" + sqlvoterimport.MiddleName.Text
						+ "\n  Last Name=" + sqlvoterimport.LastName.Text
						+ "\nWould you like to Try without the Middle Name?"
					    , "Warning", MessageBoxButtons.YesNo
						, MessageBoxIcon.Warning
						, MessageBoxDefaultButton.Button1);

					if ( result == DialogResult.Yes )
						voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

					if (result == DialogResult.No)
					{
					}
				}
			}
			else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;

			return voterid ;
		}

		public int Find_RC_High( ExtCore_SqlConn sqlconn )
		{
			// Matches without prompting, using the same convention that 0 means matched and 1
			// means nothing could be looked up.
			const int INTNOTFOUND = 1 ;
			int voterid ;

			string strTemp = "" ;
			string strTemp2 = "" ;
			string strTemp3 = "" ;

			// City and street are passed to the name lookups only when address processing is
			// required; otherwise both are passed as null.
			if ( FlgAddressProcessingRequired ) 
			{
				strTemp2 = sqlvoterimport.NA_City.Text ;
				strTemp = sqlvoterimport.NA_Address.Text ;
			}
			else
			{
				strTemp2 = null ;
				strTemp = null ;
			}

			// A Trail Blazer id column makes that id the only key used. If the lookup does not
			// return 0, the whole import is aborted with an exception whose message differs for a
			// blank id and an unknown one.
			if ( sqlvoterimport.TrailBlazerVoterIDstring != null )
			{
				voterid = sqlvoter.ReadByVoterIDAsString( sqlconn, sqlvoterimport.TrailBlazerVoterIDstring.Text ) ;
				if ( voterid != 0 )
				{
					if ( sqlvoterimport.TrailBlazerVoterIDstring.Text.Trim() == "" )
						throw new ExtCore_Exception( "Aborting import - Trail Blazer " + context.global.VoterTitle + " ID on incoming data was blank." ) ;
					else throw new ExtCore_Exception( "Aborting import - Trail Blazer " + context.global.VoterTitle + " ID on incoming data not found in database.  Value=" + sqlvoterimport.TrailBlazerVoterIDstring.Text ) ;
				}
			}
			else if ( sqlvoterimport.SOSVoterNumber != null )
			{
				switch ( context.global.sqlcommitteeLogon.State.Text )
				{
					// SC and LA logons look up the voter number together with the county code.
					case "SC" :
					case "LA" :
						if ( FlgAddressProcessingRequired ) 
						{
							strTemp3 = sqlvoterimport.NA_CountyCode.Text ;
						}
						else
						{
							strTemp3 = " " ;
						}

						voterid = sqlvoter.ReadBySOSCountyCode( sqlconn, sqlvoterimport.SOSVoterNumber.Text, sqlvoterimport.NA_CountyCode.Text ) ;

						break ;
					default:
						voterid = sqlvoter.ReadBySOS( sqlconn, sqlvoterimport.SOSVoterNumber.Text ) ;

						break ;
				}

				if ( voterid != 0 )
				{
					// After a miss by number, an employee id column gives a second try, with
					// spaces trimmed from the id.
					if ( sqlvoterimport.EmployeeId != null ) voterid = sqlvoter.Imp_ReadByEmployeeID( sqlconn, sqlvoterimport.EmployeeId.Text.Trim()) ;
				}

				// If there is still no match, names are used, or e-mail when first and last names
				// are blank and an e-mail column exists; a blank e-mail yields 1 with no lookup.
				if ( voterid != 0 )
				{
					if ( sqlvoterimport.MiddleName != null )
					{
						if (sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
						{
							if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
							else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
						}
						else
						{
							voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text,
								sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp ) ;
						}
					}
					else
					{
						if (sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
						{
							if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
							else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
						}
						else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, sqlvoterimport.NA_City.Text, sqlvoterimport.NA_Address.Text ) ;
					}
				}
			}
			else if ( sqlvoterimport.MiddleName != null )
			{
				// Here the blank-name test also requires the middle name to be blank before
				// falling back to e-mail.
				if (sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.MiddleName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
				{
					if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
					else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
				}
				else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text,
						sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp ) ;

				// A result of exactly 1 triggers a second pass, which adds the birth date when the
				// import has a birth date column.
				if (voterid == 1)
				{
					if ( sqlvoterimport.BirthDate != null )
					{
						// A null birth date skips the dated lookup and leaves the result at 1, so
						// the retry below runs.
						if ( sqlvoterimport.BirthDate.NullValue ) { }
						else
						{
							try
							{
								if (sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.MiddleName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
								{
									if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
									else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
								}
								else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.MiddleName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp , sqlvoterimport.BirthDate.Data ) ;
							}
							catch (Exception) {} //ignore two parties with same id but different dates
						}

						// If the dated lookup found nothing or threw, the last try drops both the
						// middle name and the birth date.
						if (voterid != 0)
						{
							if ( sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
							{
								if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
								else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
							}
							else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp ) ;
						}
					}
					else
					{
						if ( sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
						{
							if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
							else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
						}
						else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp ) ;
					}
				}
			}
			else
			{
				// Without voter number or middle name columns, matching uses first and last name
				// with the optional address, or e-mail when both names are blank.
				if ( sqlvoterimport.LastName.Text.Trim() == ""  &&  sqlvoterimport.FirstName.Text.Trim() == ""  &&  sqlvoterimport.EMail != null )
				{
					if ( sqlvoterimport.EMail.Text.Trim() == "" ) voterid = INTNOTFOUND ;
					else voterid = sqlvoter.Imp_ReadByEmail( sqlconn, sqlvoterimport.EMail.Text ) ;
				}
				else voterid = sqlvoter.Imp_ReadByFirstLastNameCityStreet( sqlconn, sqlvoterimport.LastName.Text, sqlvoterimport.FirstName.Text, strTemp2, strTemp ) ;
			}

			// Returns 0 when a lookup matched; otherwise returns the nonzero result of the last
			// lookup tried.
			return voterid ;
		}
	}
}
