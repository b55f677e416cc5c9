/*
 * Extension methods on the voter table for the desktop layer. Combine groups included voter rows
 * that share a household id or a home address (optionally also a last name) and returns one entry
 * per group or lone voter, carrying joined first names, nick names and full names. It marks rows
 * through DataRow.RowError and keeps combined names in the table's arrayCombine, which
 * Combine_Detail fills and the final pass reads back. CreatePage_VoterHistory builds a tab with an
 * election checklist, and LoadCombobox_ContributorTypes fills contributor types by application
 * mode, logon committee state and database name.
 */
using System ;
using System.Data ;
using System.Windows.Forms ;
using ExtCore ;
using ExtDeskNet ;
using TrlCore ;

namespace TrlDeskNet
{
	//=====================================================================================================
	// ext extension methods
	//=====================================================================================================
	public static class TrlDesk_SqlTableExtensionMethods_Voter
	{
		//=========================================================================================
		// Combine method
		//=========================================================================================
		public static ExtCore_ArrayList Combine ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_Form formParent )
		{
			// Defaults flgCreateMailto to false. The following overloads then default household
			// matching off and last-name matching on.
			TrlCore_Context context = sqlvoter.context ;
			bool flgCreateMailto = false ;
			return Combine ( sqlvoter, formParent , flgCreateMailto ) ;
		}
		//
		public static ExtCore_ArrayList Combine ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_Form formParent , bool flgCreateMailto )
		{
			// Defaults flgUseHouseholdID to false, so rows are matched by home address.
			TrlCore_Context context = sqlvoter.context ;
			bool flgUseHouseholdID = false ;
			return Combine ( sqlvoter, formParent , flgCreateMailto , flgUseHouseholdID ) ;
		}
		//
		public static ExtCore_ArrayList Combine ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_Form formParent , bool flgCreateMailto , bool flgUseHouseholdID )
		{
			// Defaults flgUseLastName to true, so an address match also needs an equal last name.
			TrlCore_Context context = sqlvoter.context ;
			bool flgUseLastName = true ;
			return Combine ( sqlvoter, formParent , flgCreateMailto , flgUseHouseholdID , flgUseLastName ) ;
		}
		//
		public static ExtCore_ArrayList Combine ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_Form formParent , bool flgCreateMailto , bool flgUseHouseholdID , bool flgUseLastName )
		{
			//-------------------------------------------------------------------------------------
			// populate table
			//-------------------------------------------------------------------------------------
			TrlCore_Context context = sqlvoter.context ;
			// A fresh list for this run. Combine_Detail adds one tuple per group head, keyed by
			// its contact id, and the final pass looks the head up here, so the list is reset
			// before any row is processed.
			sqlvoter.arrayCombine = new ExtCore_GenericList_Tuple ( context ) ;
			System.Data.DataView dv ;
			System.Data.DataRowView [] adrv ;
			System.Data.DataRow dr ;
			// DataView.FindRows needs one key value per sort column, so the length matches the
			// address sort below: city, street and street2, plus last name only when
			// flgUseLastName is set.
			string [] as_var = new string [ flgUseLastName ? 4 : 3 ] ;
			string [] as_var1 = new string [ 1 ] ;
			string strSort ;
			ExtCore_ArrayList arrayReturn = new ExtCore_ArrayList ( context ) ;
			string strFirstName, strNickName ;
			TrlCore_Tuple_AddressBlock atupleBlock = null ;
			//
			// ensure required columns are loaded
			//
			sqlvoter.EnsureDataPresentOpen ( ) ;
			// Loads the columns read below. If the load reports that it was cancelled, Combine
			// returns null before any row error is touched or any progress is shown.
			sqlvoter.EnsureSelected ( sqlvoter.FirstName ) ;
			sqlvoter.EnsureSelected ( sqlvoter.MiddleName ) ;
			sqlvoter.EnsureSelected ( sqlvoter.LastName ) ;
			sqlvoter.EnsureSelected ( sqlvoter.NickName ) ;
			sqlvoter.EnsureSelected ( sqlvoter.HouseholdId ) ;
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.City ) ;
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street ) ;
			sqlvoter.EnsureSelected ( sqlvoter.sqladdressHome.Street2 ) ;
			sqlvoter.EnsureSelected ( sqlvoter.Sex ) ;
			sqlvoter.EnsureDataPresentClose ( ) ;
			if ( sqlvoter.EnsureDataPresentCancelled )
				return null ;
			//  
			formParent.ProgressOpen ( sqlvoter.ViewRowCount ) ;
			try
			{
				//
				// initial step, clear the row errors of all included rows
				//
				formParent.FrmProgress.SetText ( "Combining records..." ) ;
				int i ;
				// Row errors are this method's marks: "ignore" for folded rows, and joined first
				// names for group heads. Marks left by an earlier run would make rows skip the
				// second pass, so every included row is cleared first.
				for ( i = 0 ; i < sqlvoter.ViewRowCount ; i++ )
				{
					ExtCore_Application.DoEvents ( context ) ;
					sqlvoter.GetDataThruView ( i ) ;
					if ( ! sqlvoter.RowIncluded )
						continue ;
					//
					sqlvoter.drow.ClearErrors ( ) ;
				} ;
				//
				// sort these rows by 1) city, 2) street, 3) street2, 4) lastname
				//
				if ( flgUseHouseholdID )
				{
					// Household mode sorts only by HouseholdId, so FindRows below takes the single
					// id value.
					strSort = sqlvoter.HouseholdId.SqlGridColName ;
					// The view has an empty filter over dtable and uses current rows, so FindRows
					// searches every current row of the table regardless of this table's own view
					// or inclusion flag.
					dv = new System.Data.DataView ( sqlvoter.dtable , "" , strSort , System.Data.DataViewRowState.CurrentRows ) ;
				}
				else
				{
					if ( flgUseLastName )
						strSort = sqlvoter.sqladdressHome.City.SqlGridColName + "," + sqlvoter.sqladdressHome.Street.SqlGridColName + "," + sqlvoter.sqladdressHome.Street2.SqlGridColName + "," + sqlvoter.LastName.SqlGridColName ;
					else
						strSort = sqlvoter.sqladdressHome.City.SqlGridColName + "," + sqlvoter.sqladdressHome.Street.SqlGridColName + "," + sqlvoter.sqladdressHome.Street2.SqlGridColName ;
					ExtCore_Console.WriteLine ( context , ExtCore_Debug.GetSourceLoc ( ) + " - strsort = " + strSort ) ;
					dv = new System.Data.DataView ( sqlvoter.dtable , "" , strSort , System.Data.DataViewRowState.CurrentRows ) ;
				}
				//
				// navigate thru rows, find other rows with same address, append them to the datarowviews
				//  use as_var, a string array, as the parameter to the find, if we're using it, otherwise the household id as the parameter
				//
				for ( i = 0 ; i < sqlvoter.ViewRowCount ; i++ )
				{
					// Progress steps once per view row. A cancel returns null, and the finally
					// block still closes the progress display.
					formParent.ProgressStep ( ) ;
					if ( formParent.ProgressCancel )
						return null ;
					//
					sqlvoter.GetDataThruView ( i ) ;
					if ( ! sqlvoter.RowIncluded )
						continue ;
					// Rows that are already marked, either folded ("ignore") or a head holding
					// joined names, are skipped so each group is combined once.
					if ( sqlvoter.drow.HasErrors )
						continue ;
					if ( flgUseHouseholdID )
					{
						// A zero household id counts as none and is never grouped.
						if ( sqlvoter.HouseholdId.Data == 0 )
							continue ;
						strSort = ExtCore_SqlTable.StringFromRelation ( context , sqlvoter.HouseholdId , "=" , sqlvoter.HouseholdId.Data ) ;
						adrv = dv.FindRows ( sqlvoter.HouseholdId.Data ) ;
					}
					else
					{
						if ( flgUseLastName )
						{
							// Rows with an empty city or street, or with an empty last name in
							// last-name mode, are not grouped. Street2 may be empty, and then it
							// matches only other empty Street2 values.
							if ( ! ( sqlvoter.sqladdressHome.City.Text != "" && sqlvoter.sqladdressHome.Street.Text != "" ) || sqlvoter.LastName.Text == "" )
								continue ;
						}
						else
						{
							if ( sqlvoter.sqladdressHome.City.Text == "" || sqlvoter.sqladdressHome.Street.Text == "" )
								continue ;
						}
						strSort = ExtCore_SqlTable.StringFromRelation ( context , sqlvoter.sqladdressHome.City , "=" , sqlvoter.sqladdressHome.City.Text ) ;
						strSort = ExtCore_SqlTable.StringFromRelationAnd ( context , strSort , sqlvoter.sqladdressHome.Street , "=" , sqlvoter.sqladdressHome.Street.Text ) ;
						strSort = ExtCore_SqlTable.StringFromRelationAnd ( context , strSort , sqlvoter.sqladdressHome.Street2 , "=" , sqlvoter.sqladdressHome.Street2.Text ) ;
						if ( flgUseLastName )
							strSort = ExtCore_SqlTable.StringFromRelationAnd ( context , strSort , sqlvoter.LastName , "=" , sqlvoter.LastName.Text ) ;
						//
						as_var[0] = sqlvoter.sqladdressHome.City.Text ;
						as_var[1] = sqlvoter.sqladdressHome.Street.Text ;
						as_var[2] = sqlvoter.sqladdressHome.Street2.Text ;
						if ( flgUseLastName )
							as_var[3] = sqlvoter.LastName.Text ;
						// FindRows matches key values exactly in sort-column order, so as_var is
						// filled in the same order as the sort string. The current row's own
						// values are among the matches.
						adrv = dv.FindRows ( as_var ) ;
					}
					// A single match is the current row alone, so there is nothing to combine.
					if ( adrv.Length == 1 )
						continue ;
					//
					Combine_Detail ( sqlvoter, adrv) ;
				} ;
				//
				// loop thru all rows one more time, skip those marked with ignore, and return the rest,
				//  using the combined names for the rows that had others folded into them.
				//
				int intIgnored = 0 ;
				// Final pass: rows marked "ignore" are dropped, group heads return their joined
				// names from arrayCombine, and ungrouped rows return their own names. The result
				// therefore has one entry per group or lone voter.
				for ( i = 0 ; i < sqlvoter.ViewRowCount ; i++ )
				{
					ExtCore_Application.DoEvents ( context ) ;
					sqlvoter.GetDataThruView ( i ) ;
					if ( ! sqlvoter.RowIncluded )
						continue ;
					//
					dr = sqlvoter.drow ;
					string strMailToKey2 ;
					if ( dr.HasErrors )
					{
						if ( dr.RowError == "ignore" )
							continue ;
						//
						strFirstName = dr.RowError ;
						// A head's RowError holds the joined first names, and Combine_Detail
						// stored its nick name and full-name key under its contact id. A marked
						// row with no stored tuple raises an exception.
						ExtCore_Tuple atuple = sqlvoter.arrayCombine.FindTuple_Object1_ByIntID ( sqlvoter.ContactId.Data ) ;
						if ( atuple != null )
						{
							strNickName = atuple.String2 ;
							strMailToKey2 = atuple.String3 ;
						}
						else
						{
							throw new ExtCore_Exception ( null ) ;
						}
						intIgnored++ ;
					}
					else
					{
						strFirstName = sqlvoter.FirstName.Text ;
						// A blank nick name falls back to the first name, as in Combine_Detail.
						if ( sqlvoter.NickName.Text.Trim ( ) != "" )
							strNickName = sqlvoter.NickName.Text ;
						else
							strNickName = sqlvoter.FirstName.Text ;
						// Ungrouped rows use "First Last" as the second key, the same form
						// Combine_Detail starts its combined full name from.
						strMailToKey2 = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text ;
					}
					// Without flgCreateMailto the address block stays null for every entry.
					if ( flgCreateMailto )
						atupleBlock = sqlvoter.Combine_CreateMailtoAddress ( ) ;
					// Each entry carries the row, the first-name text, the address block, the nick
					// name and the full-name key, in that order.
					arrayReturn.AddTuple ( dr , strFirstName , atupleBlock , strNickName , strMailToKey2 ) ;
				} ;
			}
			finally
			{
				// Runs on every exit after the progress display opened, including the cancel
				// return and any exception.
				formParent.ProgressClose ( ) ;
			}
			//
			// done
			//
			return arrayReturn ;
		}
		//=========================================================================================
		// Combine_Detail method
		//=========================================================================================
		//
		// the other rows found at the same address are marked with 'ignore' and folded into the
		//  current row: its row error collects the first names, and a combined nick name and a
		//  combined full name, where rows sharing a last name are joined with " & ", are stored
		//  in arrayCombine under the current contact id.
		//
		public static void Combine_Detail ( this TrlCore_SqlTable_Voter sqlvoter , System.Data.DataRowView [] datarowviews )
		{
			TrlCore_Context context = sqlvoter.context ;
			System.Data.DataRowView drvRow ;
			System.Data.DataRow dr ;
			int i1 ;
			int i, iMale, iFemale, iUnknown ;
			string s1, s2, s3, s6 ;
			string strLastNames ;
			string strLastNamePrevious ;
			//  
			if ( datarowviews.Length == 1 )
				return ;
			// Each matched row counts as male or female by its Sex column when that is "M" or "F".
			// Otherwise InferSex on its first and middle names decides, and rows with neither
			// result count as unknown.
			iMale = 0 ;
			iFemale = 0 ;
			iUnknown = 0 ;
			for ( i = 0 ; i < datarowviews.Length ; i++ )
			{
				drvRow = datarowviews[i] ;
				dr = drvRow.Row ;
				s1 = ( string ) dr [ sqlvoter.Sex.SqlGridColName ] ;
				if ( s1 == "M" )
				{
					iMale++ ;
					continue ;
				}
				if ( s1 == "F" )
				{
					iFemale++ ;
					continue ;
				}
				s1 = ( string ) dr [ sqlvoter.FirstName.SqlGridColName ] ;
				s2 = ( string ) dr [ sqlvoter.MiddleName.SqlGridColName ] ;
				s3 = TrlCore_SqlTable_Voter.InferSex ( context , s1 , s2 ) ;
				if ( s3 == "M" )
				{
					iMale++ ;
					continue ;
				}
				if ( s3 == "F" )
				{
					iFemale++ ;
					continue ;
				}
				iUnknown++ ;
			} ;
			//
			// we need to ask our money questions with the male first, not too sure why now, but just do it
			//
			s2 = sqlvoter.Sex.Text ;
			// The current row's sex is taken as stored when it is "M", "F" or "O", and is
			// otherwise inferred from its first and middle names.
			switch ( s2 )
			{
				case "M" :
				case "F" :
				case "O" :
					break ;
				default :
					s2 = TrlCore_SqlTable_Voter.InferSex ( context , sqlvoter.FirstName.Text , sqlvoter.MiddleName.Text ) ;
					break ;
			}
			// A female current row defers when any matched row counts as male. Nothing is marked,
			// so the group is combined only if one of those male rows later becomes the current
			// row and leads the names.
			if ( s2 == "F" )
			{
				if ( iMale != 0 )
					return ;
			}
			//  
			sqlvoter.drow.RowError = sqlvoter.FirstName.Text ;
			// The current row is the head: its RowError, just set to its first name, collects the
			// others' first names, and strNickName starts from its nick name, or from its first
			// name when that is blank.
			string strNickName ;
			if ( sqlvoter.NickName.Text.Trim ( ) != "" )
				strNickName = sqlvoter.NickName.Text ;
			else
				strNickName = sqlvoter.FirstName.Text ;
			// s6 is the combined full name, starting as "First Last" for the head, and
			// strLastNamePrevious holds the surname that closes its last run.
			strLastNamePrevious = sqlvoter.LastName.Text ;
			strLastNames = sqlvoter.LastName.Text ;
			s6 = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text ;
			for ( i = 0 ; i < datarowviews.Length ; i++ )
			{
				drvRow = datarowviews[i] ;
				dr = drvRow.Row ;
				// Rows are told apart by contact id, so the head is skipped and every other match
				// is marked "ignore" for the caller's passes.
				i1 = ( int ) dr [ sqlvoter.ContactId.SqlGridColName ] ;
				if ( i1 == sqlvoter.ContactId.Data )
					continue ;
				dr.RowError = "ignore" ;
				//
				sqlvoter.drow.RowError = sqlvoter.drow.RowError.Replace ( " & " , ", " ) ;
				sqlvoter.drow.RowError = sqlvoter.drow.RowError + " & " + ( string ) dr [ sqlvoter.FirstName.SqlGridColName ] ;
				//
				s1 = ( string ) dr [ sqlvoter.FirstName.SqlGridColName ] ;
				s2 = ( string ) dr [ sqlvoter.NickName.SqlGridColName ] ;
				s3 = ( string ) dr [ sqlvoter.LastName.SqlGridColName ] ;
				// Nick names are joined the same way, with each other row adding its nick name, or
				// its first name when the nick name is blank.
				if ( s2.Trim ( ) != "" )
				{
					strNickName = strNickName.Replace ( " & " , ", " ) ;
					strNickName = strNickName + " & " + ( string ) dr [ sqlvoter.NickName.SqlGridColName ] ;
				}
				else
				{
					strNickName = strNickName.Replace ( " & " , ", " ) ;
					strNickName = strNickName + " & " + ( string ) dr [ sqlvoter.FirstName.SqlGridColName ] ;
				}
				// Equal last names share one surname: the trailing surname is cut off and the new
				// first name is joined with " & ". For example, "John Smith" plus Mary Smith gives
				// "John & Mary Smith", and adding Ann Smith gives "John & Mary & Ann Smith". A
				// different last name starts a new part after a comma, as in "John Smith, Mary
				// Jones".
				if ( s3 == strLastNamePrevious )
				{
					s6 = s6.Substring ( 0 , s6.LastIndexOf ( s3 ) ) ;
					s6 = s6.Trim ( ) ;
					s6 = s6 + " & " + s1 + " " + s3 ;
				}
				else
				{
					s6 = s6 + ", " + s1 + " " + s3 ;
					strLastNamePrevious = s3 ;
				}
			} ;
			// Stored under the head's contact id. Combine's final pass finds this tuple by that id
			// and uses its String2 and String3 as the nick name and the full-name key.
			sqlvoter.arrayCombine.AddTuple ( sqlvoter.ContactId.Data , strNickName , s6 ) ;
		}
		//=========================================================================================
		// CreatePage_VoterHistory
		//=========================================================================================
		public static ExtDesk_CheckedListPanel CreatePage_VoterHistory ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_TabControl tabcontrol )
		{
			TrlCore_Context context = sqlvoter.context ;
			bool flgDefault = true ;
			//
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage ( "Vote History" ) ;
			ExtDesk_Layout layout = tabpage.OpenLayout ( ) ;
			layout.OpenColumn ( ) ;
			layout.y += 5 ;
			// The group panel is 400 wide and 40 shorter than the tab page, and the checklist is
			// 330 wide and 20 shorter than the panel. On a tab page 500 high, for example, they
			// are 460 and 440 high.
			ExtDesk_GroupPanel gpVotes = layout.OpenGroupPanel ( "Vote History" , ExtDesk_Icon.tick_24 , 400 , tabpage.Height - 40 ) ;
			layout.y += 5 ;
			TrlDesk_CheckedListPanel_VoterElection clp = new TrlDesk_CheckedListPanel_VoterElection ( context ) ;
			clp.IncludeNotAssignedItem = false ;
			clp.InitialWidth = 330 ;
			clp.InitialHeight = gpVotes.Height - 20 ;
			layout.PlaceControl ( clp ) ;
			// Anchoring on all sides lets the checklist resize with the group panel, which itself
			// is anchored on all sides but the right.
			clp.AnchorAllSides ( ) ;
			layout.NewLine ( ) ;
			layout.CloseGroupPanel ( ) ;
			gpVotes.HeaderOnly = true ;
			gpVotes.AnchorAllButRight ( ) ;
			layout.CloseColumn ( ) ;
			tabpage.CloseLayout ( ) ;
			// Prepare runs only after the layout is closed, and the prepared list panel is
			// returned.
			clp.Prepare ( ) ;
			return clp ;
		}
		//=========================================================================================
		// Combobox_Load_ContributorTypes method
		//=========================================================================================
		public static void LoadCombobox_ContributorTypes ( this TrlCore_SqlTable_Voter sqlvoter , ExtDesk_ComboBox combobox )
		{
			TrlCore_Context context = sqlvoter.context ;
			// Only the two pairs of mode values below add entries. Any other mode leaves the
			// combobox as it was.
			switch ( context.global.ApplMode )
			{
				case 43957 :
				case 44182 :
					// Each label is added with a numeric value. Where the label varies by state or
					// database, as for values 3, 13 and 20, the value stays the same.
					combobox.Add ( "Individual" , 1 ) ;
					combobox.Add ( "Candidate" , 6 ) ;
					// The logon committee's state is compared after ToUpper, so "ca" and "CA"
					// match alike.
					if ( context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CA" )
						combobox.Add ( "Other / Corporation" , 3 ) ;
					else
						combobox.Add ( "Corporation" , 3 ) ;
					combobox.Add ( "Family Member (Shares Financial Accounts with Candidate)" , 5 ) ;
					combobox.Add ( "Multi Candidate Political Committee" , 8 ) ;
					// new rule, state of the pac will dictate what to use for "Federal PAC"
					if ( sqlvoter.sqldatabase.DatabaseNameProperty.ToLower ( ) == "samplecommittee" )
						combobox.Add ( "PAC" , 13 ) ;
					else
					{
						// Value 13 is added as "PAC" for the database named samplecommittee
						// (compared in lower case), as "Federal PAC" for a CO committee on any
						// other database, and not at all otherwise.
						if ( context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CO" )
							combobox.Add ( "Federal PAC" , 13 ) ;
					}
					combobox.Add ( "Partnership" , 2 ) ;
					combobox.Add ( "Political Committee (Federal)" , 4 ) ;
					if ( context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CA" )
						combobox.Add ( "Recipient Committee (other than PTY or SCC) (Non-Federal)" , 20 ) ;
					else
						combobox.Add ( "Political Committee (Non-Federal)" , 20 ) ;
					combobox.Add ( "Regular Party Political Committee" , 7 ) ;
					if ( context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CO" )
					{
						combobox.Add ( "Union" , 100 ) ;
						combobox.Add ( "Trade Group" , 101 ) ;
					}
					// Small Contributor Committee is offered to CA and CO committees, while Union
					// and Trade Group above are offered only to CO.
					if ( context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CA" || context.global.sqlcommitteeLogon.State.Text.ToUpper ( ) == "CO" )
					{
						combobox.Add ( "Small Contributor Committee" , 102 ) ;
					}
					break ;
				//
				case 43958 :
				case 44184 :
					// The second mode pair gets a short list, with PAC added only for the
					// samplecommittee database.
					combobox.Add ( "Individual" , 1 ) ;
					combobox.Add ( "Corporation" , 3 ) ;
					combobox.Add ( "Foundation" , 11 ) ;
					if ( sqlvoter.sqldatabase.DatabaseNameProperty.ToLower ( ) == "samplecommittee" )
						combobox.Add ( "PAC" , 13 ) ;
					break ;
			}
			//
			// done
			//
			return ;
		}
	}
}
