/*
 * Provides a panel for entering a new or corrected address, with a grid of existing addresses that
 * match what is typed as the street. Typing six street characters loads rows from the address
 * table whose street starts with that text. Further characters narrow those loaded rows with a
 * view row filter. Choosing a row by button or Enter copies it into the edit fields. ActionProcess
 * then looks for a record equal on every entered field, inserts one in an audited transaction when
 * the read returns nonzero, and copies the result into sqladdress. The caller must set sqladdress
 * before the controls are prepared.
 */
using System;

using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
  {
  public class TrlDesk_Compact_LawnSignAddress : TrlDesk_Panel_Process
    {
    public ExtDesk_ComboBox ctlCity;
    public ExtDesk_ComboBox ctlNation;
    ExtDesk_DataGridUnit DataGridUnitAddress;
    
    /// <summary>
    /// Created only when ShowCurrentAddress is true, so these stay null otherwise; code touching
    /// them first checks ctlCurState or ShowCurrentAddress.
    /// </summary>
    public ExtDesk_TextBox ctlCurCity;
    public ExtDesk_TextBox ctlCurNation;
    public ExtDesk_TextBox ctlCurState;
    public ExtDesk_TextBox ctlCurStreet;
    public ExtDesk_TextBox ctlCurStreet2;
    public ExtDesk_TextBox ctlCurStreet3;
    public ExtDesk_TextBox ctlCurZipCode;

    /// <summary>
    /// Edit fields for the new or corrected address, read by ActionProcess when it builds its
    /// exact-match query and the inserted row.
    /// </summary>
    public ExtDesk_TextBox ctlState;
    public ExtDesk_TextBox ctlStreet;
    public ExtDesk_TextBox ctlStreet2;
    public ExtDesk_TextBox ctlStreet3;
    public ExtDesk_TextBox ctlZipCode;

    /// <summary>
    /// County text handed to the zip-code lookup and read back from it; written to the County
    /// column on insert only when it holds non-whitespace text.
    /// </summary>
    public string StrCounty;
    /// <summary>
    /// PrepareControls requires IsNew or IsCorrect to be true and throws otherwise; IsNew wins when
    /// both are set.
    /// </summary>
    public bool IsCorrect = false;
    public bool IsNew = false;
    /// <summary>
    /// Reentry guard shared by OnTextAddressChanged and OnLeave_ZipCode, so neither handler's body
    /// runs while the other is in progress.
    /// </summary>
    bool Processing = false;
    public bool ShowCurrentAddress = false;
    /// <summary>
    /// Set by ActionProcess to the matched or inserted row's ID, and reset to 0 whenever a field
    /// other than the main street line is edited.
    /// </summary>
    public int CurrentAddressID = 0;
    public int OriginalAddressID = 0;
    /// <summary>
    /// Six-character prefix last used to load sqladdressTemp from the database, or "" when nothing
    /// is loaded; retyping the same prefix does not reload.
    /// </summary>
    string GenericStreetLoaded = "";

    /// <summary>
    /// Supplied by the caller: source of the "Current address" display and the city autofill, and
    /// target of CopySelected after processing.
    /// </summary>
    public TrlCore_SqlTable_Address sqladdress { get; set; }
    /// <summary>
    /// Candidate rows shown in the grid, built in PrepareData with eight columns and filled by the
    /// street-prefix search.
    /// </summary>
    TrlCore_SqlTable_Address sqladdressTemp { get; set; }

    public TrlDesk_Compact_LawnSignAddress (TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
      {
      WindowId = 56338;
      WindowPreferenceVersion = 1;
      }

    /// <summary>
    /// Nation is required; without it Abort is returned before any query. With sqlconn still null,
    /// the read runs without a caller-supplied connection.
    /// </summary>
    public override DialogResult ActionProcess (Object sender, EventArgs evArgs)
      {
      ExtCore_SqlConn sqlconn = null;
      TrlCore_SqlTable_Address sqldestination = new TrlCore_SqlTable_Address (context);

      sqldestination.SelectColumn(sqldestination.AddressId);
      sqldestination.SelectColumn(sqldestination.NationCode);
      sqldestination.SelectColumn(sqldestination.State);
      sqldestination.SelectColumn(sqldestination.City);
      sqldestination.SelectColumn(sqldestination.Street);
      sqldestination.SelectColumn(sqldestination.Street2);
      sqldestination.SelectColumn(sqldestination.Street3);
      sqldestination.SelectColumn(sqldestination.ZipCode);
      sqldestination.SelectColumn(sqldestination.StreetName);
      sqldestination.SelectColumn(sqldestination.StreetNumber);
      sqldestination.SelectColumn(sqldestination.StreetFraction);
      sqldestination.SelectColumn(sqldestination.AddressTypeId);
      sqldestination.SelectColumn(sqldestination.County);
      if (ctlNation.SelectedIndex == -1)
        {
        ExtDesk_Util.DisplayError("Please select a nation.");
        return DialogResult.Abort;
        }
      // Every entered field, blank ones included, joins the condition with "=", so a row matches
      // only when all seven values agree with the form.
      sqldestination.AltWhere(sqldestination.NationCode, "=", ctlNation.GetCode());
      sqldestination.AltWhereAnd(sqldestination.State, "=", ctlState.Text);
      sqldestination.AltWhereAnd(sqldestination.City, "=", ctlCity.Text);
      sqldestination.AltWhereAnd(sqldestination.Street, "=", ctlStreet.Text);
      sqldestination.AltWhereAnd(sqldestination.Street2, "=", ctlStreet2.Text);
      sqldestination.AltWhereAnd(sqldestination.Street3, "=", ctlStreet3.Text);
      sqldestination.AltWhereAnd(sqldestination.ZipCode, "=", ctlZipCode.Text);

      int i;

      i = sqldestination.SqlReadConditional (sqlconn);

      // A nonzero read result leads to inserting a new row from the form; a zero result keeps the
      // row the read loaded into sqldestination.
      if (i != 0)
        {
        // sqlconn is passed by ref so the insert and the commit use the connection this call sets
        // up.
        sqldestination.BeginAuditTran(ref sqlconn, 0, 0, "Insert New Address Record");

        sqldestination.AddressTypeId.Data = 1; // Legacy or Normal Address
        sqldestination.Street.Text = ctlStreet.Text;
        // Splits the street text into name, number and fraction columns of the row to be inserted.
        ExtCore_Util.ExtractStreetParts (context, sqldestination.Street.Text, sqldestination.StreetName, sqldestination.StreetNumber, sqldestination.StreetFraction);
        
        sqldestination.Street2.Text = ctlStreet2.Text;
        sqldestination.Street3.Text = ctlStreet3.Text;
        sqldestination.City.Text = ctlCity.Text;
        sqldestination.State.Text = ctlState.Text;
        sqldestination.ZipCode.Text = ctlZipCode.Text;
        if (ctlNation.SelectedIndex != -1)
          sqldestination.NationCode.Text = ctlNation.GetCode();
        if (StrCounty != null)
          {
          if (StrCounty.Trim () != "")
            sqldestination.County.Text = StrCounty;
          }
        sqldestination.SqlInsert(sqlconn);
        sqldestination.CommitAuditTran(ref sqlconn);
        }

      // Read after both branches, so it takes whatever AddressId sqldestination holds after the
      // read or the insert.
      CurrentAddressID = sqldestination.AddressId.Data;
      sqladdress.CopySelected(sqldestination, true, false);
      return DialogResult.OK;
      }

    /// <summary>
    /// CA and US get a states combo-box overlay on ctlState; every other code, "" included, removes
    /// any overlay.
    /// </summary>
    void ConfigureStateField (String strNationCode)
      {
      switch (strNationCode)
        {
        case "CA":
        case "US":
          TrlDesk_TextBox.SetupComboboxOverlay_States (context, ctlState, strNationCode);
          break;
        default:
          ctlState.DeleteComboBoxOverlayIfPresent ();
          break;
        }
      }

    /// <summary>
    /// Minimum size is the current size with the grid shrunk to 120 pixels. Example: Height 600 and
    /// grid height 220 give 600 - (220 - 120) = 500.
    /// </summary>
    public override Size GetMinRestoreSize ()
      {
      Size MinSize;
      int NewHeight;

      NewHeight = Height - (DataGridUnitAddress.Height - 120);
      MinSize = new Size (Width, NewHeight);
      return MinSize;
      }
      
    /// <summary>
    /// Each nation row becomes an item showing the name, carrying the code and storing the primary
    /// division in Tag. EndUpdate sits in finally so the list resumes redrawing even if a row
    /// fails.
    /// </summary>
    public void LoadNations ()
      {
      int i;

      TrlCore_SqlTable_Nation sqlnation;

      sqlnation = context.global.GetNations();

      ctlNation.BeginUpdate ();

      try
        {
        for (i = 0; i < sqlnation.dtable.Rows.Count; i++)
          {
          sqlnation.GetData(i);
          ExtDesk_ListBoxItem item;
          item = new ExtDesk_ListBoxItem(context, sqlnation.NationName.Text, sqlnation.NationCode.Text);
          item.Tag = sqlnation.PrimaryDivision.Text;
          ctlNation.Add(item);
          }
        }
      finally
        {
        ctlNation.EndUpdate ();
        }
      }
      
    public void OnClickSelect (ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
      {
      UseSelectedAddress();
      }

    /// <summary>
    /// Arrow keys typed in the street box move the grid's current row. Handled is set only when a
    /// move happens, so at the first or last row the key reaches the text box. PageUp and PageDown
    /// are always swallowed.
    /// </summary>
    public void OnKeyDown(Object sender, KeyEventArgs keyeventargs)
      {
      switch (keyeventargs.KeyCode)
        {
        case Keys.Down:
          // Example: 3 rows with the current index 2 gives 2 + 1 == 3, so no move.
          if (DataGridUnitAddress.CurrentRowIndex + 1 == DataGridUnitAddress.Rows.Count)
            break;
          DataGridUnitAddress.PositionDown();
          keyeventargs.Handled = true;
          break;
        case Keys.Up:
          if (DataGridUnitAddress.CurrentRowIndex < 1)
            break;
          DataGridUnitAddress.PositionUp();
          keyeventargs.Handled = true;
          break;
        case Keys.PageDown:
          keyeventargs.Handled = true;
          break;
        case Keys.PageUp:
          keyeventargs.Handled = true;
          break;
        }
      }
      
    /// <summary>
    /// Enter (character 13) takes the highlighted grid row instead of passing the key on.
    /// </summary>
    public void OnKeyPress(Object sender, KeyPressEventArgs keypresseventargs)
      {
      switch (keypresseventargs.KeyChar)
        {
        case (char)13:
          UseSelectedAddress();
          keypresseventargs.Handled = true;
          break;
        }
      }

    /// <summary>
    /// Fills city, state and county from the zip code when the field is left. A throwaway combo box
    /// carries StrCounty into the lookup and back, because the lookup takes a control.
    /// </summary>
    void OnLeave_ZipCode(Object sender, EventArgs eventargs)
    {
      if (Processing)
        return;
      Processing = true;
      try
        {
      ExtDesk_ComboBox ctlCounty = new ExtDesk_ComboBox (context);
      ctlCounty.Text = StrCounty ;
      TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(context, null,
        ctlNation, ctlCity, ctlState, ctlZipCode,
        ctlCounty
        );
      StrCounty = ctlCounty.Text ;
      }
      finally
        {
        Processing = false;
        }
      }

    /// <summary>
    /// Ignored while Initializing, so nation selections made during setup do not relabel fields
    /// early.
    /// </summary>
    public void OnNationChanged(Object sender, EventArgs evArgs)
    {
      if (Initializing)
        return;
      SetNation();
    }
    
    /// <summary>
    /// Works in three bands by street length. Up to 5 characters clears the candidates. Exactly 6
    /// loads from the database with a prefix LIKE. More than 6 filters the rows already loaded in
    /// memory. Example: "123 Ma" loads matching rows, and "123 Mai" then filters them. Pasting a
    /// long text in one step skips the load, so the filter applies to whatever was loaded before.
    /// </summary>
    void OnTextAddressChanged(Object sender, EventArgs eventargs)
    {
      if (Processing)
        return;
      Processing = true;
      try
      {
      if (ctlStreet.Text.Length <= 5)
      {
        // Clear runs only when rows exist.
        if (sqladdressTemp.dtable.Rows.Count != 0)
          sqladdressTemp.Clear();
        GenericStreetLoaded = "";
        SetDatagridCaption();
        return;
      }
      if (ctlStreet.Text.Length == 6)
      {
        if (ctlStreet.Text != GenericStreetLoaded)
        {
          String strStreet = ctlStreet.Text;
          GenericStreetLoaded = strStreet;
          // The database query uses the raw street text with a trailing "%" as a prefix match.
          sqladdressTemp.AltWhere(sqladdressTemp.Street, " LIKE ", ctlStreet.Text + "%");
          sqladdressTemp.InitialWaitIntervalForOpenReader = 10;
          sqladdressTemp.SqlLoad(null, true);
          // Street text is checked again after the load. Changes that arrive while Processing is
          // set return early, so this block brings the view in line with the current length.
          if (ctlStreet.Text.Length <= 5)
          {
            if (sqladdressTemp.dtable.Rows.Count != 0)
              sqladdressTemp.Clear();
            GenericStreetLoaded = "";
          }
          else if (ctlStreet.Text.Length == 6)
          {
            // At exactly six characters the loaded rows are already the prefix matches, so the
            // filter is removed.
            sqladdressTemp.dataview.RowFilter = "";
          }
          else
          {
            String strStreet2;
            strStreet2 = OnTextAddressChanged_ReplaceSpecialCharacters(ctlStreet.Text);
            // context.UseQ decides whether the filter names the column by its grid column name or
            // by the column object.
            if (context.UseQ)
              sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street.SqlGridColName, " LIKE ", strStreet2 + "%");
            else
              sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street, " LIKE ", strStreet2 + "%");
          }
          SetDatagridCaption();
        }
      }
      else
      {
        String strStreet2;
        // Escaping is applied before the text goes into the DataView filter expression.
        strStreet2 = OnTextAddressChanged_ReplaceSpecialCharacters(ctlStreet.Text);
        if (context.UseQ)
          sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street.SqlGridColName, " LIKE ", strStreet2 + "%");
        else
          sqladdressTemp.dataview.RowFilter = ExtCore_SqlTable.StringFromRelation(context, sqladdressTemp.Street, " LIKE ", strStreet2 + "%");
        SetDatagridCaption();
      }
      }
      finally
        {
        Processing = false;
        }
      }

    /// <summary>
    /// Escapes text for a DataView LIKE filter: "[" becomes "[[]", "]" becomes "[]]", a quote is
    /// doubled and "%" becomes "[%]". Brackets are first swapped for ^-markers, so the brackets
    /// added when escaping "[" are not escaped again by the "]" step. Example: "A[1]" becomes
    /// "A^[^1^]^" and then "A[[]1[]]".
    /// </summary>
    public String OnTextAddressChanged_ReplaceSpecialCharacters (String strStreet)
      {
      strStreet = strStreet.Replace(@"[", @"^[^");
      strStreet = strStreet.Replace(@"]", @"^]^");
      strStreet = strStreet.Replace(@"^[^", @"[[]");
      strStreet = strStreet.Replace(@"^]^", @"[]]");
      strStreet = strStreet.Replace(@"'", @"''");
      strStreet = strStreet.Replace(@"%", @"[%]");
      return strStreet;
      }

    /// <summary>
    /// Editing the other street lines, city, state, zip or nation text drops the previously matched
    /// ID by resetting it to 0. During Initializing it only writes a console trace.
    /// </summary>
    void OnTextAddressOtherLinesChanged(Object sender, EventArgs eventargs)
      {
      if (Initializing)
        {
        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " Cancel Initializing: ");
        return;
        }
      CurrentAddressID = 0;
      }

    /// <summary>
    /// PrepareData runs first because the top panel and the grid bind to sqladdressTemp.
    /// PrepareControls_After runs last because it needs the controls already created.
    /// </summary>
    protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout)
      {
      PrepareData();

      SupportsResizing = true;

      if (IsNew)
        Text = "Create Address";
      else if (IsCorrect)
        Text = "Correct Address";
      else
        throw new ExtCore_Exception(null);

      PrepareControls_TopPanel(layout);

      PrepareControls_AddressGrid(layout);

      layout.NewLine();

      // The street box gets initial focus, since it drives the search and its arrow and Enter keys
      // drive the grid.
      this.Control_Select = ctlStreet;

      PrepareControls_After();
      }

    /// <summary>
    /// Binds the grid to sqladdressTemp, removes its default columns and rebuilds them, with a
    /// Select button column first. The record-count caption set while binding is replaced at the
    /// end by the fixed caption that SetDatagridCaption also uses.
    /// </summary>
    public void PrepareControls_AddressGrid (ExtDesk_Layout layout)
      {
      layout.x += 5;

      layout.OpenColumn();
      DataGridUnitAddress = layout.CreateDataGridUnit(790, 220);
      layout.CloseColumn();
      DataGridUnitAddress.AllowExport = true;
      DataGridUnitAddress.ShowToolStrip = true;
      DataGridUnitAddress.ShowIncludeColumn = true;
      DataGridUnitAddress.PrepareBase();
      DataGridUnitAddress.AnchorAllSides();

      DataGridUnitAddress.SetDataSource(sqladdressTemp);
      DataGridUnitAddress.DeleteAllColumns();
      DataGridUnitAddress.CaptionText = "Addresses [" + sqladdressTemp.dtable.Rows.Count.ToString() + " records found]";
      DataGridUnitAddress.CreateButtonColumn(
        "Select", 50, new ExtDesk_Delegate_DataGridViewButtonCell(OnClickSelect));
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.AddressId, "ID", 4);
      ExtDesk_DataGridViewTextBoxColumn desktextboxcolumn;
      desktextboxcolumn = DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street, "Street", 185);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street2, "Street 2", 100);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.Street3, "Street 3", 50);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.City, "City", 120);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.State, "State", 80);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.ZipCode, "Postal Code", 90);
      DataGridUnitAddress.CreateTextBoxColumn(sqladdressTemp.NationCode, "Nation Code", 65);
      DataGridUnitAddress.AutoScroll = true;

      DataGridUnitAddress.PrepareHandlers();
      DataGridUnitAddress.SetCaptionText("Addresses Currently in Database");
      }

    /// <summary>
    /// ctlCurState is non-null only when the current-address panel exists. In that case its state
    /// field and labels are set up from sqladdress. The edit fields are then always relabeled
    /// through SetNation(false).
    /// </summary>
    public override void PrepareControls_After ()
      {
      if (ctlCurState != null)
        {
        if (ctlNation.SelectedIndex == -1)
          {
          SetCurState("");
          }
        else
          {
          SetCurState(sqladdress.NationCode.Text);
          }
        SetNation(true);
        }
      SetNation(false);
      }
      
    public void PrepareControls_TopPanel (ExtDesk_Layout layout)
      {
      TrlCore_SqlTable_Nation SqlTableNations = context.global.GetNations();

      layout.intLabelWidth = 75;

      layout.y += 5;

      layout.OpenSection();

      String strHeader;
      ExtDesk_GroupPanel grouppanel;

      // The read-only current-address group is built only when ShowCurrentAddress is set, which is
      // why those controls may be null elsewhere.
      if (ShowCurrentAddress)
        {
        layout.OpenColumn();
        grouppanel = layout.OpenGroupPanel("Current address", ExtDesk_Icon.home_purple24, 390, 185);
        layout.y += 5;

        ctlCurNation = layout.CreateTextBox("Nation", 240, 255, true);
        ctlCurStreet = layout.CreateTextBox("Address", 240, 255, true);
        ctlCurStreet2 = layout.CreateTextBox("", 240, 255, true);
        ctlCurStreet3 = layout.CreateTextBox("", 240, 255, true);
        ctlCurCity = layout.CreateTextBox("City", 240, 255, true);
        ctlCurState = layout.CreateTextBox("State", 240, 255, true);
        ctlCurState.ctlLabel.AutoEllipsis = true;
        ctlCurZipCode = layout.CreateTextBox("Zip Code", 240, 255, true);

        layout.CloseGroupPanel();
        grouppanel.SetReadOnly(true);
        layout.CloseColumn();
        }

      layout.OpenColumn();
      if (IsCorrect)
        strHeader = "Corrected address";
      else
        strHeader = "New address";
      grouppanel = layout.OpenGroupPanel(strHeader, ExtDesk_Icon.home_yellow24, 390, 185);
      layout.y += 5;

      // The combo starts with an empty item so that no nation can be chosen, and searches by exact
      // code.
      ctlNation = layout.CreateComboBox("Nation", 240, 255, true);
      ctlNation.CodePresent = true;
      ctlNation.Add("", 0, "");
      ctlNation.Sorted = true;
      ctlNation.SearchUsingCode = true;
      ctlNation.SearchExact = true;
      LoadNations();
      // Nation is set up to three times: the logon committee's nation, again when that code is
      // non-empty, then context.global.NationCode. The last call wins, and Checkpoint follows it.
      ctlNation.SetIndex_Code(context.global.sqlcommitteeLogon.NationCode.Text, false);
      ctlStreet = layout.CreateTextBox("Address", 240, 255, true);
      ctlStreet.RegisterTextChanged (OnTextAddressChanged);
      ctlStreet.RegisterKeyDown(OnKeyDown);
      ctlStreet.RegisterKeyPress (OnKeyPress);

      ctlStreet2 = layout.CreateTextBox("", 240, 255, true);
      ctlStreet2.RegisterTextChanged (OnTextAddressOtherLinesChanged);
      ctlStreet3 = layout.CreateTextBox("", 240, 255, true);
      ctlStreet3.RegisterTextChanged (OnTextAddressOtherLinesChanged);
      ctlCity = layout.CreateComboBox("City", 240, 255, true);
      // City autofill reads from sqladdress, so sqladdress must already be set here.
      ctlCity.PrepareAutoFill(sqladdress.sqldatabase.Cities);
      ctlCity.RegisterTextChanged (OnTextAddressOtherLinesChanged);
      ctlState = layout.CreateTextBox("State", 240, 255, true);
      ctlState.ctlLabel.AutoEllipsis = true;
      ctlState.RegisterTextChanged (OnTextAddressOtherLinesChanged);
      ctlZipCode = layout.CreateTextBox("Zip Code", 240, 255, true);
      ctlZipCode.RegisterLeave (OnLeave_ZipCode);
      ctlZipCode.RegisterTextChanged (OnTextAddressOtherLinesChanged);

      if (context.global.sqlcommitteeLogon.NationCode.Text != "")
        ctlNation.SetIndex_Code (context.global.sqlcommitteeLogon.NationCode.Text, false);
      ctlNation.RegisterTextChanged (OnTextAddressOtherLinesChanged);
      // OnNationChanged is registered before the final SetIndex_Code, and it returns early while
      // Initializing.
      ctlNation.RegisterSelectedIndexChanged(OnNationChanged);
      ctlNation.SetIndex_Code(context.global.NationCode, false);
      ctlNation.Checkpoint();
      layout.CloseGroupPanel();
      grouppanel.SetToolStrip();
      layout.CloseColumn();
      layout.CloseSection();
      
      if (ShowCurrentAddress)
        {
        ctlCurNation.Text = sqladdress.NationCode.Text;
        ctlCurStreet.Text = sqladdress.Street.Text;
        ctlCurStreet2.Text = sqladdress.Street2.Text;
        ctlCurStreet3.Text = sqladdress.Street3.Text;
        ctlCurCity.Text = sqladdress.City.Text;
        ctlCurState.Text = sqladdress.State.Text;
        ctlCurZipCode.Text = sqladdress.ZipCode.Text;
        }
      ctlNation.SearchUsingCode = true;
      }

    /// <summary>
    /// Snapshots CurrentAddressID into OriginalAddressID, then builds the empty eight-column table
    /// that the grid binds to.
    /// </summary>
    public void PrepareData()
      {
      OriginalAddressID = CurrentAddressID;
      sqladdressTemp = new TrlCore_SqlTable_Address (context);
      sqladdressTemp.SelectColumn(sqladdressTemp.AddressId);
      sqladdressTemp.SelectColumn(sqladdressTemp.Street);
      sqladdressTemp.SelectColumn(sqladdressTemp.Street2);
      sqladdressTemp.SelectColumn(sqladdressTemp.Street3);
      sqladdressTemp.SelectColumn(sqladdressTemp.City);
      sqladdressTemp.SelectColumn(sqladdressTemp.State);
      sqladdressTemp.SelectColumn(sqladdressTemp.ZipCode);
      sqladdressTemp.SelectColumn(sqladdressTemp.NationCode);
      sqladdressTemp.CreateDataTable();
      sqladdressTemp.strWith = "NOLOCK";
      }

    public override void PrepareToolStrip (ExtDesk_ToolStrip toolstrip)
      {
      }

    /// <summary>
    /// Returns at once when there is no current-address panel. For CA and US it installs the states
    /// overlay on ctlState and marks ctlCurState read-only. Other codes remove any overlay from
    /// ctlCurState.
    /// </summary>
    void SetCurState (String strNationCode)
      {
      if (ctlCurState == null)
        return;
      switch (strNationCode)
        {
        case "CA":
        case "US":
          TrlDesk_TextBox.SetupComboboxOverlay_States (context, ctlState, strNationCode);
          ctlCurState.SetReadOnly(true);
          break;
        default:
          ctlCurState.DeleteComboBoxOverlayIfPresent ();
          break;
        }
      }
      
    public void SetDatagridCaption ()
      {
      DataGridUnitAddress.SetCaptionText("Addresses Currently in Database");
      }

    /// <summary>
    /// With no nation selected, labels come from the logon committee's nation while the state field
    /// gets no overlay. An empty or "none" state label disables the state field and shows generic
    /// labels.
    /// </summary>
    public void SetNation()
      {
      String strNationCode = "";
      String strLabelState = "";
      String strLabelZipCode = "";

      TrlCore_SqlTable_State SqlTableStates = context.global.GetStates();

      if (ctlNation.SelectedIndex == -1)
        {
        strNationCode = "";
        context.global.GetStateZipCodeLabels(context.global.sqlcommitteeLogon.NationCode.Text, out strLabelState, out strLabelZipCode);
        }
      else
        {
        strNationCode = ctlNation.GetCode();
        context.global.GetStateZipCodeLabels(strNationCode, out strLabelState, out strLabelZipCode);
        }

      ConfigureStateField(strNationCode);

      if (strLabelState == "" || strLabelState == "none")
        {
        ctlState.Enabled = false;
        ctlState.ctlLabel.Text = "State or Province:";
        ctlZipCode.ctlLabel.Text = "Postal Code:";
        }
      else
        {
        ctlState.Enabled = true;
        ctlState.ctlLabel.Text = strLabelState + ":";
        ctlZipCode.ctlLabel.Text = strLabelZipCode + ":";
        }
      }

    /// <summary>
    /// With false it delegates to SetNation(). With true it labels the current-address fields from
    /// sqladdress's nation, while the overlay choice follows ctlNation's selection. A blank
    /// ctlCurNation falls back to the logon nation's labels and no overlay.
    /// </summary>
    public void SetNation(bool FlgLabelForCurrAddress)
      {
      String strNationCode = "";
      String strLabelState = "";
      String strLabelZipCode = "";

      if (!(FlgLabelForCurrAddress))
      {
        SetNation();
        return;
      }
      strNationCode = sqladdress.NationCode.Text;

      if (ctlCurNation.Text == "")
      {
        strNationCode = "";
        context.global.GetStateZipCodeLabels(context.global.sqlcommitteeLogon.NationCode.Text, out strLabelState, out strLabelZipCode);
      }
      else
      {
        strNationCode = ctlNation.GetCode();
        context.global.GetStateZipCodeLabels(sqladdress.NationCode.Text, out strLabelState, out strLabelZipCode);
      }

      switch (strNationCode)
      {
        case "CA":
        case "US":
          TrlDesk_TextBox.SetupComboboxOverlay_States(context, ctlCurState, strNationCode);
          break;
        default:
          ctlCurState.DeleteComboBoxOverlayIfPresent();
          break;
      }

      if (strLabelState == "" || strLabelState == "none")
      {
        ctlCurState.Enabled = false;
        ctlCurState.ctlLabel.Text = "State or Province:";
        ctlCurZipCode.ctlLabel.Text = "Postal Code:";
      }
      else
      {
        ctlCurState.Enabled = true;
        ctlCurState.ctlLabel.Text = strLabelState + ":";
        ctlCurZipCode.ctlLabel.Text = strLabelZipCode + ":";
      }

    }
    /// <summary>
    /// Reads the row through the view at the grid's row number, so filtered rows map correctly.
    /// When the row has no nation code, the nation is inferred from the state value and the user is
    /// told.
    /// </summary>
    public void UseSelectedAddress ()
      {
      String strState = "";
      String strLabelState = "";

      if (sqladdressTemp.dataview.Count == 0)
        return;
      sqladdressTemp.GetDataThruView (DataGridUnitAddress.RowNumber);
      ctlStreet.Text = sqladdressTemp.Street.Text;
      ctlStreet2.Text = sqladdressTemp.Street2.Text;
      ctlStreet3.Text = sqladdressTemp.Street3.Text;
      ctlCity.Text = sqladdressTemp.City.Text;
      ctlZipCode.Text = sqladdressTemp.ZipCode.Text;
      ctlNation.SetIndex_Code(sqladdressTemp.NationCode.Text, false);
      if (sqladdressTemp.NationCode.Text.Trim() == "")
      {
          strState = context.global.FindNationCodeFromState(sqladdressTemp.State.Text);
          ctlNation.SetIndex_Code(strState, false);

          strLabelState = ctlState.ctlLabel.Text;
          // Removes the trailing ":" that SetNation always appends. Example: "Province:" becomes
          // "Province".
          strLabelState = strLabelState.Substring(0, strLabelState.Length - 1);
          if (strLabelState.Length == 0)
              ExtCore_Util.DisplayResult(context, "The nation for the address has been set based on a match by the \"state or province\" value.\n\n");
          else
              ExtCore_Util.DisplayResult(context, "The nation for the address has been set based on a match by the " + strLabelState + " value.\n\n");
      }
      ctlState.Text = sqladdressTemp.State.Text;

      // The overlay follows the row's own nation code, not the inferred one.
      ConfigureStateField(sqladdressTemp.NationCode.Text);
      }

    public override void VerifyParameters ()
      {
      }
    }
  }
