/*
 * Implements a dialog panel where the user types or picks the address a voter is given when an
 * address is created, corrected or moved. PrepareControls runs PrepareData first, then builds the
 * optional panel of voters at the current address, the current and new address groups, and a grid
 * of stored addresses. Typing in the street box queries the database once six characters are
 * entered and narrows the loaded rows in memory as typing goes on; Enter or the Select button
 * copies a row into the form. ActionProcess finds or inserts the address matching the form,
 * rejects it if the voter already holds it on another row, queues move or correction tuples for
 * the included voters, and stores the chosen id. The Processing flag keeps the street search and
 * zip lookup handlers from re-entering while they change control text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Data;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_Move_VoterAddress : TrlDesk_Panel_Process
	{
		/// <summary>
		/// Filled by ActionProcess with one tuple per included voter: contact id, original address
		/// id, new address id and contact address id. It is not created here, so the caller must
		/// set it before a correction is processed.
		/// </summary>
		public ExtCore_ArrayList	ArrayListCorrections;
		/// <summary>
		/// Receives the same kind of tuples as ArrayListCorrections, but only when IsMove is set.
		/// The caller must supply it.
		/// </summary>
		public ExtCore_ArrayList	ArrayListMoves;
		/// <summary>
		/// The mode flags decide the title and the group heading. PrepareControls tests IsNew
		/// first, then IsCorrect, then IsMove, and throws when none of them is set.
		/// </summary>
		public bool					IsCorrect = false;
		public bool					IsMove = false;
		public bool					IsNew = false;
		/// <summary>
		/// Re-entrancy guard shared by OnTextAddressChanged and OnLeave_ZipCode. Both change
		/// control text, which raises further change events.
		/// </summary>
		private bool				Processing = false;
		/// <summary>
		/// When true, the panel shows the current address and the voters living there, and
		/// ActionProcess requires the confirmation checkbox to be ticked.
		/// </summary>
		public bool					ProcessVotersAtSameAddress = false;
		/// <summary>
		/// The caller sets this before PrepareControls, and PrepareData copies it into
		/// OriginalAddressID. It drops to 0 when any non-street field is edited, and ActionProcess
		/// sets it to the found or inserted address.
		/// </summary>
		public int					CurrentAddressID = 0;
		public int					OriginalAddressID = 0;
		public ExtDesk_CheckBox		ctlUnderstand;
		public ExtDesk_ComboBox		ctlCity;
		public ExtDesk_ComboBox		ctlNation;
		private ExtDesk_DataGridUnit
									DataGridUnitAddress,
									DataGridUnitVoterCur,
									DataGridUnitVoterNew;
		// Current address
		public ExtDesk_TextBox		ctlCurCity;
		public ExtDesk_TextBox		ctlCurNation;
		public ExtDesk_TextBox		ctlCurState;
		public ExtDesk_TextBox		ctlCurStreet;
		public ExtDesk_TextBox		ctlCurStreet2;
		public ExtDesk_TextBox		ctlCurStreet3;
		public ExtDesk_TextBox		ctlCurZipCode;
		// New address
		public ExtDesk_TextBox		ctlState;
		public ExtDesk_TextBox		ctlStreet;
		public ExtDesk_TextBox		ctlStreet2;
		public ExtDesk_TextBox		ctlStreet3;
		public ExtDesk_TextBox		ctlZipCode;
		/// <summary>
		/// County carried between the zip code lookup and an address insert. It is written to a new
		/// address only when it is not blank.
		/// </summary>
		public string				StrCounty;
		// Data Source
		public TrlCore_SqlTable_Address			sqladdress;
		/// <summary>
		/// Search table behind the address grid. PrepareData creates it, and the street search
		/// fills and filters it.
		/// </summary>
		private TrlCore_SqlTable_Address		sqladdressTemp;
		/// <summary>
		/// The voter's address rows, supplied by the caller. ActionProcess skips the duplicate
		/// check and assignment when it is null, while the current-address display reads its joined
		/// address.
		/// </summary>
		public TrlCore_SqlTable_VoterAddress	sqlvoteraddress;
		/// <summary>
		/// Voters at the original address. Its Include column picks which of them receive move or
		/// correction tuples.
		/// </summary>
		private TrlCore_SqlTable_VoterAddress	sqlvoteraddressTemp;
		/// <summary>
		/// The six-character street prefix last sent to the database, or empty when nothing is
		/// loaded. A new query runs only when the prefix differs.
		/// </summary>
		private string				GenericStreetLoaded = "";

		/// <summary>
		/// sqlvoteraddressTemp is created here because PrepareData configures it before the grids
		/// bind to it. sqladdressTemp is created later, in PrepareData.
		/// </summary>
		public TrlDesk_Compact_Move_VoterAddress(TrlCore_Context context,Control controlOwner) : base(context, controlOwner)
		{
			sqlvoteraddressTemp = new TrlCore_SqlTable_VoterAddress(context);
			WindowId  = 51555;
			WindowPreferenceVersion = 1;
			WindowId  = 51555;
			WindowPreferenceVersion = 2;
		}
		/// <summary>
		/// 	ExecuteProcess
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evArgs"></param>
		/// <returns></returns>
		public override DialogResult ActionProcess(object sender , EventArgs evArgs)
		{
			int					intI , intResult;
			string				strMessage;
			TrlCore_SqlTable_Committee	ct;
			ExtCore_SqlConn		conn = null;
			TrlCore_SqlTable_Address	sqladdressTarget = new TrlCore_SqlTable_Address(context);
			DataRow				rowOriginal = null;


			// Selects every column of the target table, so the row that is matched or inserted
			// holds the full address for the description and for CopySelected.
			sqladdressTarget.SelectAll();
			ct = context.global.sqlcommitteeLogon;

			// The confirmation is demanded only when the voters grid is shown, because only then
			// are other voters' addresses changed.
			if (ProcessVotersAtSameAddress)
			{
				if (!ctlUnderstand.Checked)
				{
					ExtCore_Util.DisplayInformation(context, this, "Please confirm your understanding of " + context.global.VoterTitlePlural.ToLower() +
						" affected by this operation.  See confirmation checkbox in \" " + context.global.VoterTitlePlural + " at current address\" section." );
					return System.Windows.Forms.DialogResult.Abort;
				}
			}

			// A nation is required because its code is part of the lookup below.
			if (ctlNation.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError("Please select a nation.");
				return DialogResult.Abort;
			}

			// get addressID
			sqladdressTarget.AltWhere(sqladdressTarget.NationCode, "=", ctlNation.GetCode() );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.State, "=", ctlState.Text );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.City, "=", ctlCity.Text );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.Street, "=", ctlStreet.Text );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.Street2, "=", ctlStreet2.Text );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.Street3, "=", ctlStreet3.Text );
			sqladdressTarget.AltWhereAnd(sqladdressTarget.ZipCode, "=", ctlZipCode.Text );
			// conn is still null here. A nonzero result is treated as no match, which leads to an
			// insert.
			intResult = sqladdressTarget.SqlReadConditional(conn);
			if (intResult != 0)
			{
				// insert the new address
				sqladdressTarget.BeginAuditTran(ref conn, 0, 0, "Insert New Address Record");
				sqladdressTarget.AddressTypeId.Data = 1;
				sqladdressTarget.Street.Text = ctlStreet.Text;
				// Splits the typed street into separate name, number and fraction columns on the
				// new record.
				ExtCore_Util.ExtractStreetParts(context, sqladdressTarget.Street.Text, sqladdressTarget.StreetName, sqladdressTarget.StreetNumber, sqladdressTarget.StreetFraction);
				sqladdressTarget.Street2.Text = ctlStreet2.Text;
				sqladdressTarget.Street3.Text = ctlStreet3.Text;
				sqladdressTarget.City.Text = ctlCity.Text;
				sqladdressTarget.State.Text = ctlState.Text;
				sqladdressTarget.ZipCode.Text = ctlZipCode.Text;

				if (ctlNation.SelectedIndex != -1)
					sqladdressTarget.NationCode.Text = ctlNation.GetCode();
			
				// The nested tests keep Trim from being called on a null county, so a blank or
				// null county is left unset.
				if (StrCounty != null)
				if (StrCounty.Trim() != "")
					sqladdressTarget.County.Text = StrCounty;

				sqladdressTarget.SqlInsert(conn);
				sqladdressTarget.CommitAuditTran(ref conn);
			}

			// Whether the row was matched or inserted, its AddressId becomes the new address used
			// in the tuples and on the voter row.
			CurrentAddressID = sqladdressTarget.AddressId.Data;

			// assign address to voters
			if (sqlvoteraddress != null)
			{
				// Save remembers the current voter row, so the loop can skip it and the finally
				// block can restore the position even after the early Abort return.
				sqlvoteraddress.Save(ref rowOriginal);
				try
				{
					for (intI = 0 ; intI < sqlvoteraddress.dtable.Rows.Count ; intI++)
					{
						intResult = sqlvoteraddress.GetData(intI);
						if (intResult != 0)
							continue;

						// The row being edited is skipped; any other row of this voter already on
						// the target address is a duplicate. For example, a voter with a home
						// address of 10 and a mailing address of 25 who picks 25 for home is
						// rejected.
						if (sqlvoteraddress.drow == rowOriginal)
							continue;

						if (sqlvoteraddress.AddressId.Data == CurrentAddressID)
						{
							strMessage = "Address \"" + sqladdressTarget.GetDescription_WithoutAddressId() + "\" has already been assigned to " + context.global.VoterTitle.ToLower() + ".";
							ExtDesk_Util.DisplayError(strMessage);
							return DialogResult.Abort;
						}
					}
				}
				finally
				{
					sqlvoteraddress.Restore(ref rowOriginal);
				}

				// No tuples are queued in New mode, or when the target equals the address the
				// dialog started with.
				if (!IsMove && !IsCorrect)
				{
					;
				}
				else
				if (sqladdressTarget.AddressId.Data == OriginalAddressID)
				{
					;
				}
				else
				{
					// Walks the voters loaded for the original address, and queues a tuple only
					// for rows whose Include box is checked. IsMove chooses the moves list;
					// otherwise the row goes to the corrections list.
					for (intI = 0 ; intI < sqlvoteraddressTemp.dtable.Rows.Count ; intI++)
					{
						TrlCore_SqlTable_VoterAddress voterAddressTemp = sqlvoteraddressTemp;
						voterAddressTemp.GetData(intI);
					
						if (!sqlvoteraddressTemp.Include.Data)
							continue;

						if (IsMove)
							ArrayListMoves.AddTuple(sqlvoteraddressTemp.ContactId.Data, OriginalAddressID, CurrentAddressID, sqlvoteraddressTemp.ContactAddressId.Data );
						else
							ArrayListCorrections.AddTuple(sqlvoteraddressTemp.ContactId.Data, OriginalAddressID, CurrentAddressID, sqlvoteraddressTemp.ContactAddressId.Data );
					}
				}

				// Writes the target id into the current voter row only after all checks have
				// passed.
				sqlvoteraddress.AddressId.Data = sqladdressTarget.AddressId.Data;
				sqlvoteraddress.SetData();
			}

			sqladdress.CopySelected(sqladdressTarget);
			return DialogResult.OK;
		}

		/// <summary>
		/// For CA and US, a state combo box overlay is placed on the state box; any other nation
		/// removes the overlay, leaving free text.
		/// </summary>
		private void ConfigureStateField(string strNationCode)
		{
			switch (strNationCode)
			{
				case "CA":
				case "US":
					TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlState, strNationCode);
					break;
				default:
					ctlState.DeleteComboBoxOverlayIfPresent();
					break;
			}
		}

		/// <summary>
		/// Shrinks the minimum height by the grid's height above 120. For example, a Height of 600
		/// with a 220-high grid gives 500.
		/// </summary>
		public override System.Drawing.Size	GetMinRestoreSize()
		{
			Size		size;
			int			height;

			height = Height - (DataGridUnitAddress.Height - 120);		// address grid is supposed to have Height of 120, make sure it is at least that high
			size = new Size(Width , height);
			return size;
		}

		/// <summary>
		/// Each nation item shows the name, uses the code as its value, and keeps the primary
		/// division name in Tag. EndUpdate sits in finally so the combo box redraws even if loading
		/// throws.
		/// </summary>
		public void LoadNations()
		{
			long			intI;
			TrlCore_SqlTable_Nation	nations = context.global.GetNations();
			
			ctlNation.BeginUpdate();
			try
			{
				for (intI = 0 ; intI < nations.dtable.Rows.Count ; intI++)
				{
					nations.GetData((int)intI);
					ExtDesk_ListBoxItem item = new ExtDesk_ListBoxItem(context, nations.NationName.Text, nations.NationCode.Text);
					item.Tag = nations.PrimaryDivision.Text;
					ctlNation.Add(item);
				}
			}
			finally
			{
				ctlNation.EndUpdate();
			}
		}

		/// <summary>
		/// 	OnClickSelect
		/// </summary>
		/// <param name="datagridviewbuttoncell"></param>
		public void OnClickSelect(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
		{
			UseSelectedAddress();
		}

		/// <summary>
		/// The arrow keys in the street box move the grid selection, so a row can be chosen and
		/// taken with Enter without leaving the box. At the first or last row the key is left
		/// unhandled; PageUp and PageDown are swallowed.
		/// </summary>
		public void OnKeyDown(object sender,KeyEventArgs keyeventargs)
		{
			switch (keyeventargs.KeyCode)
			{
				case Keys.Down:
					if ( (DataGridUnitAddress.CurrentRowIndex+1) == DataGridUnitAddress.Rows.Count)
						return;
					DataGridUnitAddress.PositionDown();
					keyeventargs.Handled = true;
					break;
				case Keys.Up:
					if (DataGridUnitAddress.CurrentRowIndex < 1)
						return;
					DataGridUnitAddress.PositionUp();
					keyeventargs.Handled = true;
					break;
				case Keys.PageDown:
					keyeventargs.Handled = true;
					break;
				case Keys.PageUp:
					keyeventargs.Handled = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Enter (char 13) in the street box takes the current grid row, as the Select button does.
		/// </summary>
		public void OnKeyPress(object sender,KeyPressEventArgs keypresseventargs)
		{
			char	ch;

			switch (ch = keypresseventargs.KeyChar)
			{
				case (char)13:
					UseSelectedAddress();
					keypresseventargs.Handled = true;
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// Fills city, state and county from the zip code. The county travels in and out through a
		/// temporary combo box because the lookup writes to a combo box.
		/// </summary>
		private void OnLeave_ZipCode(object sender,EventArgs eventargs)
		{

			ExtDesk_ComboBox	ctlCounty;

			if (Processing)
				return;
			Processing = true;
			// fill in state field

			try
			{
				ctlCounty = new ExtDesk_ComboBox(context);
				ctlCounty.Text = StrCounty;

				TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null, ctlNation, ctlCity, ctlState, ctlZipCode, ctlCounty);
				StrCounty = ctlCounty.Text;
			}
			finally
			{
				Processing = false;
			}
		}

		/// <summary>
		/// Ignored while initializing because PrepareControls_After sets the nation labels itself.
		/// </summary>
		public void OnNationChanged(object sender,EventArgs evArgs)
		{
			if (Initializing)
				return;

			SetNation();
		}

		/// <summary>
		/// 	OnTextAddressChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		private void OnTextAddressChanged(object sender,EventArgs eventargs)
		{
			string		TempStrFilter;

			if (Processing)												// bail out if evented while processing
				return;

			Processing = true;

			try
			{
				if (ctlStreet.Text.Length <= 5 )						// if length is less than 6 there is nothing to look up
				{										
					if ( sqladdressTemp.dtable.Rows.Count!=0 )			// if unpicked data exists, clear it. We will force a call to the db
						sqladdressTemp.Clear();
					
					GenericStreetLoaded = "";							// reset street which is loaded
					SetDatagridCaption();
				}
				else
				{
					if ( ctlStreet.Text.Length == 6 )					// set up new filter if length is big enough to justify a query
					{	
						// Returning to the same six characters does not query again, because the
						// loaded rows already cover that prefix.
						if ( ctlStreet.Text != GenericStreetLoaded )	// . we will force a call to the db if key criteria is different
						{
							GenericStreetLoaded = ctlStreet.Text;
							sqladdressTemp.AltWhere(sqladdressTemp.Street , " LIKE " , ctlStreet.Text+ "%" );
						
							// do a query
							sqladdressTemp.InitialWaitIntervalForOpenReader = 10;
							sqladdressTemp.SqlLoad(null, true);

							if ( ctlStreet.Text.Length <= 5  )
							{										
								if ( sqladdressTemp.dtable.Rows.Count!=0 )			// if unpicked data exists, clear it. We will force a call to the db
									sqladdressTemp.Clear();
					
								GenericStreetLoaded = "";							// reset street which is loaded
							} else
							if ( ctlStreet.Text.Length == 6  )
							{
								// At six characters the whole query result is shown, so any row
								// filter left over from longer text is removed.
								sqladdressTemp.dataview.RowFilter = "";
							}
							else
							{
								TempStrFilter =  OnTextAddressChanged_ReplaceSpecialCharacters(ctlStreet.Text);
								// UseQ decides whether the filter names the grid column or the
								// column object.
								if (context.UseQ)
									sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street.SqlGridColName, " LIKE ", TempStrFilter + "%" );	// setting temporary filter for greater speed
								else
									sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street, " LIKE ", TempStrFilter + "%" );	// setting temporary filter for greater speed
							}

							SetDatagridCaption();
						} // GenericStreetLoaded
					} // 6
					else	
					{										// filter the rows already loaded
						// The text is escaped for the DataView LIKE syntax and used as a prefix
						// match on the loaded rows.
						TempStrFilter = OnTextAddressChanged_ReplaceSpecialCharacters(ctlStreet.Text);

						if (context.UseQ)
							sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street.SqlGridColName, " LIKE ", TempStrFilter + "%" );	// setting temporary filter for greater speed
						else
							sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street, " LIKE ", TempStrFilter + "%" );	// setting temporary filter for greater speed

						SetDatagridCaption();
					} // not 6
				}

			} // try
			finally
			{
				Processing = false;
			}
		}

		/// <summary>
		/// Escapes text for a DataView RowFilter LIKE. Brackets first become markers, so the
		/// bracket added for one kind is not escaped again by the other. For example, A[1]'s
		/// becomes A[[]1[]]''s, and a percent sign becomes [%].
		/// </summary>
		public string OnTextAddressChanged_ReplaceSpecialCharacters(
			string	strStreet)
		{
			strStreet = strStreet.Replace("[" , "^[^" );
			strStreet = strStreet.Replace("]" , "^]^" );

			strStreet = strStreet.Replace("^[^" , "[[]" );
			strStreet = strStreet.Replace("^]^" , "[]]" );

			strStreet = strStreet.Replace("'" , "''" );
			strStreet = strStreet.Replace("%" , "[%]" );

			return strStreet;
		}

		private void OnTextAddressOtherLinesChanged(object sender,EventArgs eventargs)
		{
			if (Initializing)
			{
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " Cancel Initializing: ");
				return;
			}
			CurrentAddressID = 0;
		}

		/// <summary>
		/// PrepareData must run first because the grids bind to the tables it creates and loads.
		/// The voters panel is laid out above the address groups, and PrepareControls_After runs
		/// last because it needs the finished controls.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			PrepareData();
			SupportsResizing = true;

			if (IsNew)
				Text = "Create Address";
			else if (IsCorrect)
				Text = "Correct Address";
			else if (IsMove)
				Text = "Moving -- Specify New Address";
			else
				throw new ExtCore_Exception((string) null);

			if (ProcessVotersAtSameAddress)
				PrepareControls_VoterCur(layout);
			PrepareControls_TopPanel(layout);
			PrepareControls_AddressGrid(layout);
			layout.NewLine();

			Control_Select = ctlStreet;
			PrepareControls_After();
		}

		/// <summary>
		/// The grid binds to sqladdressTemp, which stays empty until the street search loads it.
		/// Its Select button column calls UseSelectedAddress.
		/// </summary>
		public void PrepareControls_AddressGrid(ExtDesk_Layout layout)
		{
			layout.x += 5;
			layout.OpenColumn();
			DataGridUnitAddress = layout.CreateDataGridUnit(790, 220);
			layout.CloseColumn();

			//
			DataGridUnitAddress.AllowExport = true;
			DataGridUnitAddress.ShowToolStrip = true;
			DataGridUnitAddress.ShowIncludeColumn = true;
			DataGridUnitAddress.PrepareBase();
			DataGridUnitAddress.AnchorAllSides();

			DataGridUnitAddress.SetDataSource(sqladdressTemp);

			DataGridUnitAddress.DeleteAllColumns();
			DataGridUnitAddress.CaptionText = "Addresses [" + sqladdressTemp.dtable.Rows.Count.ToString() + " records found]";

			//
			DataGridUnitAddress.CreateButtonColumn("Select" , 50 , new ExtDesk_Delegate_DataGridViewButtonCell(this.OnClickSelect));
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.AddressId , "ID" , 4 );
			ExtDesk_DataGridViewTextBoxColumn columnStreet = DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street , "Street" , 185 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street2 , "Street 2" , 100 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street3 , "Street 3" , 50 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.City , "City" , 120 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.State , "State" , 80 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.ZipCode , "Postal Code" , 90 );
			DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.NationCode , "Nation Code" , 65 );
			DataGridUnitAddress.AutoScroll = true;

			//
			DataGridUnitAddress.PrepareHandlers();
			DataGridUnitAddress.SetCaptionText("Addresses Currently in Database");
		}


		/// <summary>
		/// When the current-address group exists, its state overlay and labels are set first.
		/// SetNation(false) then labels the new-address fields.
		/// </summary>
		public void PrepareControls_After()
		{
			if (ctlCurState != null)
			{
				if (ctlNation.SelectedIndex == -1)
					SetCurState("");
				else
					SetCurState(sqlvoteraddress.sqladdress.NationCode.Text);

				SetNation(true);
			}
			SetNation(false);
		}

		/// <summary>
		/// Builds the read-only current address group, when ProcessVotersAtSameAddress is set, and
		/// the editable new address group. The street box drives the search and the grid keys, the
		/// other fields reset CurrentAddressID, and leaving the zip box runs the lookup.
		/// </summary>
		public void PrepareControls_TopPanel(ExtDesk_Layout layout)
		{
			TrlCore_SqlTable_Nation	nations = context.global.GetNations();
			layout.intLabelWidth = 75;
			
			layout.y += 5;
			
			layout.OpenSection();

			string StrText;

			if (ProcessVotersAtSameAddress)
			{
				layout.OpenColumn();
				ExtDesk_GroupPanel	currentaddresspanel = layout.OpenGroupPanel("Current address" , ExtDesk_Icon.home_purple24 , 390, 185);
				layout.y += 5;
				ctlCurNation = layout.CreateTextBox("Nation", 240 , 255, true);
				ctlCurStreet  = layout.CreateTextBox("Address", 240 , 255, true);
				ctlCurStreet2 = layout.CreateTextBox(""	   , 240 , 255, true);
				ctlCurStreet3 = layout.CreateTextBox(""		, 240 , 255, true);
				ctlCurCity = layout.CreateTextBox("City", 240 , 255, true);
				ctlCurState = layout.CreateTextBox("State", 240 , 255, true);
				ctlCurState.ctlLabel.AutoEllipsis = true;
				ctlCurZipCode = layout.CreateTextBox("Zip Code", 240 , 255, true);
				layout.CloseGroupPanel();
				currentaddresspanel.SetReadOnly(true);
				layout.CloseColumn();
			}

			//
			layout.OpenColumn();
			if(IsMove)
				StrText = "Moving to...";
			else if(IsCorrect)
				StrText = "Corrected address";
			else
				StrText = "New address";
		
			ExtDesk_GroupPanel	newaddresspanel = layout.OpenGroupPanel(StrText, ExtDesk_Icon.home_yellow24 , 390, 185);
			layout.y += 5;
			ctlNation = layout.CreateComboBox("Nation" , 240 ,255 , true);
			ctlNation.CodePresent = true;
			// An empty first entry lets the nation box start with no code.
			ctlNation.Add("" , 0 , "");
			ctlNation.Sorted = true;
			ctlNation.SearchUsingCode = true;
			ctlNation.SearchExact = true;
			LoadNations();
			ctlNation.SetIndex_Code(context.global.sqlcommitteeLogon.NationCode.Text, false);
			ctlStreet = layout.CreateTextBox("Address", 240 , 255, true);
			ctlStreet.RegisterTextChanged( new EventHandler(OnTextAddressChanged));
			ctlStreet.RegisterKeyDown( new KeyEventHandler(this.OnKeyDown));
			ctlStreet.RegisterKeyPress( new KeyPressEventHandler(this.OnKeyPress));
			ctlStreet2 = layout.CreateTextBox("" , 240 , 255, true);
			ctlStreet2.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));
			ctlStreet3 = layout.CreateTextBox("" , 240 , 255, true);
			ctlStreet3.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));
			ctlCity = layout.CreateComboBox("City"  , 240 , 255, true);
			ctlCity.PrepareAutoFill(sqladdress.sqldatabase.Cities);
			ctlCity.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));
			ctlState = layout.CreateTextBox("State" , 240 , 255, true);
			ctlState.ctlLabel.AutoEllipsis = true;
			ctlState.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));
			ctlZipCode = layout.CreateTextBox("Zip Code", 240 , 255, true);
			ctlZipCode.RegisterLeave( new EventHandler(this.OnLeave_ZipCode));
			ctlZipCode.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));

			if (context.global.sqlcommitteeLogon.NationCode.Text != "")
				ctlNation.SetIndex_Code(context.global.sqlcommitteeLogon.NationCode.Text, false);
			ctlNation.RegisterTextChanged( new EventHandler(OnTextAddressOtherLinesChanged));
			ctlNation.RegisterSelectedIndexChanged(new EventHandler(OnNationChanged));
			// The nation is selected from the logon committee first and then from
			// context.global.NationCode. The last call decides the starting nation, and it comes
			// after the handlers are registered.
			ctlNation.SetIndex_Code(context.global.NationCode, false);

			ctlNation.Checkpoint();
			layout.CloseGroupPanel();
			newaddresspanel.SetToolStrip();
			layout.CloseColumn();
			layout.CloseSection();

			// current address info
			if (ProcessVotersAtSameAddress)
			{
				ctlCurStreet.Text = sqlvoteraddress.sqladdress.Street.Text;
				ctlCurStreet2.Text = sqlvoteraddress.sqladdress.Street2.Text;
				ctlCurStreet3.Text = sqlvoteraddress.sqladdress.Street3.Text;
				ctlCurCity.Text = sqlvoteraddress.sqladdress.City.Text;
				ctlCurState.Text = sqlvoteraddress.sqladdress.State.Text;
				ctlCurZipCode.Text = sqlvoteraddress.sqladdress.ZipCode.Text;
				// Non-US nations relabel the current zip as "Postal Code:". The state label takes
				// the nation's primary division, with a colon added only when that name is not
				// empty.
				if (sqlvoteraddress.sqladdress.NationCode.Text != "")
				{
					if (sqlvoteraddress.sqladdress.NationCode.Text != "US")
						ctlCurZipCode.ctlLabel.Text = "Postal Code:";
					nations.FindRow(nations.NationCode, sqlvoteraddress.sqladdress.NationCode.Text);
					if (nations.drow != null)
					{
						ctlCurState.ctlLabel.Text = nations.PrimaryDivision.Text;
						if (nations.PrimaryDivision.Text != "")
							ctlCurState.ctlLabel.Text += ":";
						ctlCurNation.Text = nations.NationName.Text;
					}
				}
			}
			if (IsMove)
			{
				if (sqlvoteraddress.sqladdress.NationCode.Text != "")
				{
					if (sqlvoteraddress.sqladdress.NationCode.Text != "US")
						ctlCurZipCode.ctlLabel.Text = "Postal Code:";
					nations.FindRow(nations.NationCode, sqlvoteraddress.sqladdress.NationCode.Text);
					if (nations.drow != null)
					{
						ctlCurState.ctlLabel.Text = nations.PrimaryDivision.Text;
						if (nations.PrimaryDivision.Text != "")
							ctlCurState.ctlLabel.Text += ":";
					}
				}
			}

			ctlNation.SearchUsingCode = true;
		}

		/// <summary>
		/// Builds the group with the confirmation checkbox and the grid of voters at the current
		/// address, then grows the window by the group's height.
		/// </summary>
		public void PrepareControls_VoterCur(ExtDesk_Layout layout)
		{
			string			instructions;
			instructions = "I understand I'm updating addresses for all of these included " + context.global.VoterTitlePlural.ToLower() + ".";

			layout.y += 5;
			
			layout.OpenSection();
			layout.x = 5;
			layout.OpenColumn();
			ExtDesk_GroupPanel	currentvoterspanel = layout.OpenGroupPanel(context.global.VoterTitlePlural + " at current address" , ExtDesk_Icon.users24 , 630, 155);
			currentvoterspanel.HeaderOnly = true;

			layout.OpenColumn();
			layout.y += 40;
			ctlUnderstand = layout.CreateCheckBox(instructions,160,false);
			ctlUnderstand.Height += 20;
			layout.CloseColumn();
			layout.OpenColumn();
			DataGridUnitVoterCur = layout.CreateDataGridUnit(390, 135);
			layout.CloseColumn();
			layout.CloseGroupPanel();
			layout.CloseColumn();
			layout.CloseSection();

			// With more than eight voters, every row except the voter being edited is excluded,
			// and the check-all header click is ignored below. For example, with 12 voters only
			// this voter starts included; with 8 or fewer the loaded Include values stand.
			if (sqlvoteraddressTemp.dtable.Rows.Count > 8)
			{
				int				intI;
				for (intI=0 ; intI<sqlvoteraddressTemp.dtable.Rows.Count ; intI++)
				{
					sqlvoteraddressTemp.GetData(intI);
					if (sqlvoteraddressTemp.ContactId.Data == sqlvoteraddress.ContactId.Data )
						continue;
					sqlvoteraddressTemp.Include.Data = false;
					sqlvoteraddressTemp.SetData();
				}
			}
			DataGridUnitVoterCur.AllowExport = true;
			DataGridUnitVoterCur.ShowToolStrip = true;
			DataGridUnitVoterCur.ShowIncludeColumn = true;
			DataGridUnitVoterCur.ShowCaption = false;
			DataGridUnitVoterCur.PrepareBase();
			DataGridUnitVoterCur.SetDataSource(sqlvoteraddressTemp);

			DataGridUnitVoterCur.DeleteAllColumns();
			DataGridUnitVoterCur.CreateIncludeColumn();
			DataGridUnitVoterCur.CreateTextBoxColumn(sqlvoteraddressTemp.ContactId,"ID",60);
			ExtDesk_DataGridViewTextBoxColumn columnName = DataGridUnitVoterCur.CreateTextBoxColumn(sqlvoteraddressTemp.sqlvoter.LastFirstMiddleName , "Name" , 350);
			columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			DataGridUnitVoterCur.PrepareHandlers();
			if (sqlvoteraddressTemp.dtable.Rows.Count > 8)
			{
				if (DataGridUnitVoterCur.datagridviewcolumnheadercellcheckbox != null)
					DataGridUnitVoterCur.datagridviewcolumnheadercellcheckbox.IgnoreClick = true;
			}	
			DataGridUnitVoterCur.SetIncludeCheckStatus();
			Height += currentvoterspanel.Height;
		}

		/// <summary>
		/// Binds a grid of the voters at the address, with a record count in its caption, and grows
		/// the window by the grid's height plus 10.
		/// </summary>
		public void PrepareControls_VoterGrid(ExtDesk_Layout layout)
		{
			layout.OpenColumn();
			DataGridUnitVoterNew = layout.CreateDataGridUnit(Width - 20, 180);
			layout.CloseColumn();

			DataGridUnitVoterNew.AllowExport = true;
			DataGridUnitVoterNew.ShowToolStrip = false;
			DataGridUnitVoterNew.ShowIncludeColumn = true;
			DataGridUnitVoterNew.PrepareBase();
			DataGridUnitVoterNew.AnchorAllButTop();

			DataGridUnitVoterNew.SetDataSource(sqlvoteraddressTemp);
			DataGridUnitVoterNew.datatable = sqlvoteraddressTemp.dtable;

			DataGridUnitVoterNew.DeleteAllColumns();
			DataGridUnitVoterNew.CaptionText = context.global.VoterTitlePlural + " at This Address [" + sqlvoteraddressTemp.dtable.Rows.Count.ToString() + " records found]";
			DataGridUnitVoterNew.CreateIncludeColumn();
			DataGridUnitVoterNew.CreateTextBoxColumn(sqlvoteraddressTemp.ContactId,"ID",60);
			ExtDesk_DataGridViewTextBoxColumn columnName = DataGridUnitVoterNew.CreateTextBoxColumn(sqlvoteraddressTemp.sqlvoter.LastFirstMiddleName , "Name" , 350);
			columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			DataGridUnitVoterNew.PrepareHandlers();

			Height += DataGridUnitVoterNew.Height + 10;
		}

		/// <summary>
		/// Captures OriginalAddressID, then joins voter and address to the voter-address table and
		/// loads the voters at the original address, sorted by name. Nothing is loaded when the
		/// original id is 0. It also creates the address search table, so calling it again replaces
		/// that table.
		/// </summary>
		public void PrepareData()
		{
			OriginalAddressID = CurrentAddressID;

			sqlvoteraddressTemp.Join_Voter();
			sqlvoteraddressTemp.Join_Address();
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.ContactId);
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.ContactAddressId);
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.Include);
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.AddressId);
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.sqladdress.AddressId);
			sqlvoteraddressTemp.SelectColumn(sqlvoteraddressTemp.sqlvoter.LastFirstMiddleName);

			sqlvoteraddressTemp.CreateDataTable();

			if (OriginalAddressID != 0)
			{
				if (context.UseQ)
					sqlvoteraddressTemp.SetOrder(sqlvoteraddressTemp.sqlvoter.LastName,sqlvoteraddressTemp.sqlvoter.FirstName,sqlvoteraddressTemp.sqlvoter.MiddleName);
				else
				{
					sqlvoteraddressTemp.strOrder = "CL005505,CL005506,CL005507";
				}
				// Events are turned off during the load and turned back on in finally, even if the
				// load throws.
				sqlvoteraddressTemp.DoEvents = false;
				try
				{
					sqlvoteraddressTemp.LoadRowsForAddress(null, OriginalAddressID, true);
				}
				finally
				{
					sqlvoteraddressTemp.DoEvents = true;
				}

			}

			// second table
			sqladdressTemp = new TrlCore_SqlTable_Address(context);
			sqladdressTemp.SelectColumn(sqladdressTemp.AddressId);
			sqladdressTemp.SelectColumn(sqladdressTemp.Street);
			sqladdressTemp.SelectColumn(sqladdressTemp.Street2);
			sqladdressTemp.SelectColumn(sqladdressTemp.Street3);
			sqladdressTemp.SelectColumn(sqladdressTemp.City);
			sqladdressTemp.SelectColumn(sqladdressTemp.State);
			sqladdressTemp.SelectColumn(sqladdressTemp.ZipCode);
			sqladdressTemp.SelectColumn(sqladdressTemp.NationCode);
			sqladdressTemp.CreateDataTable();
			// The address search reads with the NOLOCK table hint.
			sqladdressTemp.strWith = "NOLOCK";
		}

		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
		}

		/// <summary>
		/// Like ConfigureStateField, but for the current state box, which is kept read-only when an
		/// overlay is added.
		/// </summary>
		private void SetCurState(string strNationCode )
		{
			if (ctlCurState == null)
				return;

			switch(strNationCode)
			{
				case "CA":
				case "US":
					TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlCurState, strNationCode);
					ctlCurState.SetReadOnly(true);
					break;
				default:
					ctlCurState.DeleteComboBoxOverlayIfPresent();
					break;
			}
		}

		/// <summary>
		/// Resets the address grid caption to fixed text after each search step.
		/// </summary>
		public void SetDatagridCaption()
		{
			DataGridUnitAddress.SetCaptionText("Addresses Currently in Database");
		}

		/// <summary>
		/// Labels come from the selected nation, or from the logon committee's nation when none is
		/// selected. A nation whose state label is empty or "none" disables the state box and uses
		/// generic labels. Otherwise a label such as Province gives "Province:".
		/// </summary>
		public void SetNation()
		{
			TrlCore_SqlTable_State	states = context.global.GetStates();
			string					itemNationCode = "";
			string					itemNationState = "";
			string					itemNationZip = "";

			if (ctlNation.SelectedIndex == -1)
			{
				itemNationCode = "";
				context.global.GetStateZipCodeLabels(context.global.sqlcommitteeLogon.NationCode.Text, out itemNationState, out itemNationZip );
			} else
			{
				itemNationCode = ctlNation.GetCode();
				context.global.GetStateZipCodeLabels(itemNationCode, out itemNationState, out itemNationZip );
			}

			ConfigureStateField(itemNationCode);
			if (itemNationState == "" || itemNationState == "none")
			{
				ctlState.Enabled = false;
				ctlState.ctlLabel.Text = "State or Province:";
				ctlZipCode.ctlLabel.Text = "Postal Code:";
			}
			else
			{
				ctlState.Enabled = true;
				ctlState.ctlLabel.Text = itemNationState + ":";
				ctlZipCode.ctlLabel.Text = itemNationZip + ":";
			}
		}

		/// <summary>
		/// With false it delegates to SetNation(). With true it labels the current-address fields
		/// from the voter's current address nation, or from the logon committee's nation when the
		/// current nation box is empty.
		/// </summary>
		public void SetNation(bool FlgLabelForCurrAddress)
		{
			string					itemNationCode = "";
			string					itemNationState = "";
			string					itemNationZip = "";

			if (!FlgLabelForCurrAddress)
			{
				SetNation();
				return;
			}


			itemNationCode = sqlvoteraddress.sqladdress.NationCode.Text;
			if (ctlCurNation.Text == "")
			{
				itemNationCode = "";
				context.global.GetStateZipCodeLabels(context.global.sqlcommitteeLogon.NationCode.Text, out itemNationState, out itemNationZip );
			} else
			{
				itemNationCode = ctlNation.GetCode();
				context.global.GetStateZipCodeLabels(sqlvoteraddress.sqladdress.NationCode.Text, out itemNationState, out itemNationZip );
			}

			switch(itemNationCode)
			{
				case "CA":
				case "US":
					TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlCurState, itemNationCode);
					break;
				default:
					ctlCurState.DeleteComboBoxOverlayIfPresent();
					break;
			}

			if (itemNationState == "" || itemNationState == "none")
			{
				ctlCurState.Enabled = false;
				ctlCurState.ctlLabel.Text = "State or Province:";
				ctlCurZipCode.ctlLabel.Text = "Postal Code:";
			}
			else
			{
				ctlCurState.Enabled = true;
				ctlCurState.ctlLabel.Text = itemNationState + ":";
				ctlCurZipCode.ctlLabel.Text = itemNationZip + ":";
			}
		}

		/// <summary>
		/// 	UseSelectedAddress
		/// </summary>
		public void UseSelectedAddress()
		{
			string			NationCode_Nation = "";

			// Nothing is copied when the filter leaves no rows.
			if (sqladdressTemp.dataview.Count == 0)
				return;


			sqladdressTemp.GetDataThruView(DataGridUnitAddress.RowNumber);


			ctlStreet.Text	 = sqladdressTemp.Street.Text;
			ctlStreet2.Text  = sqladdressTemp.Street2.Text;
			ctlStreet3.Text  = sqladdressTemp.Street3.Text;
			ctlCity.Text	 = sqladdressTemp.City.Text;
			ctlZipCode.Text  = sqladdressTemp.ZipCode.Text;

			ctlNation.SetIndex_Code(sqladdressTemp.NationCode.Text, false);

			// A stored address without a nation gets one inferred from its state, and the user is
			// told which field was used.
			if (sqladdressTemp.NationCode.Text.Trim() == "")
			{
				NationCode_Nation = context.global.FindNationCodeFromState(sqladdressTemp.State.Text);
				ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + "nation: " + NationCode_Nation);
				ctlNation.SetIndex_Code(NationCode_Nation, false);

				string	StrNation;
				StrNation = ctlState.ctlLabel.Text;
				// Removes the trailing colon from the state label to name the field, so
				// "Province:" becomes "Province". A label of just ":" leaves nothing, and the
				// generic wording is used.
				StrNation = StrNation.Substring(0,StrNation.Length - 1);
				if (StrNation.Length == 0)
					ExtCore_Util.DisplayResult(context, "The nation for the address has been set based on a match by the \"state or province\" value.\n\n");
				else
					ExtCore_Util.DisplayResult(context, "The nation for the address has been set based on a match by the " + StrNation + " value.\n\n");
			}

			// In New mode, the voters shown are reloaded for the picked address, sorted by contact
			// id.
			if (IsNew)
			{
				// recalculate voters at the selected address
				sqlvoteraddressTemp.SqlClear();
				sqlvoteraddressTemp.SetOrder(sqlvoteraddressTemp.ContactId);
				sqlvoteraddressTemp.LoadRowsForAddress(null, sqladdressTemp.AddressId.Data, false);
			}

			//
			ctlState.Text	   = sqladdressTemp.State.Text;
			ConfigureStateField(sqladdressTemp.NationCode.Text);	 
		}


		public override void VerifyParameters()
		{
		}
	}
}
