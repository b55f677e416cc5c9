/*
 * Lets the user search products by name and unit-price range, lists the matches in a grid with a
 * check box include column, and on validation collects the product ids of the checked rows.
 * PrepareControls calls PrepareTable first, so the shared table's columns and data table exist
 * before the grid is bound to it and its columns are created. The Search button runs LoadList,
 * which rebuilds the where clause from the name and price boxes, reloads the table and puts the
 * row count in the grid caption. Validate then walks the loaded rows to fill ArrayItems and
 * refuses to finish when none are checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
 
using TrlCore;

namespace TrlDeskNet
{
 	public class TrlDesk_Compact_FindNotion : 
 	  TrlDesk_Panel_Info
	{
 	  /// <summary>
 	  /// Product ids of the rows whose Include value is true, rebuilt from scratch by each Validate
 	  /// call.
 	  /// </summary>
 	  public ExtCore_ArrayList ArrayItems;
 	  public ExtDesk_Button ctlSearch;
 	  ExtDesk_DataGridUnit GridProducts;
 	  ExtDesk_DataGridViewCheckBoxColumn DataGridViewCheckBoxInclude;
 	  ExtDesk_DecimalBox ctlPriceFrom, ctlPriceTo;
 	  ExtDesk_TextBox ctlItemName, ctlNotionName;
 	  /// <summary>
 	  /// Product table shared by the grid, LoadList and Validate; PrepareTable fixes its column set
 	  /// once.
 	  /// </summary>
 	  public TrlCore_SqlTable_Product sqlnotion;
	  
	  public TrlDesk_Compact_FindNotion(TrlCore_Context context,
	    Control controlOwner) :
	    base(context, controlOwner)
	  {
		ArrayItems = new ExtCore_ArrayList(context);
	    sqlnotion = new TrlCore_SqlTable_Product(context);
			
	    WindowId = 51680;
		WindowPreferenceVersion = 1;
	  }
	  
      public void LoadList()
      {
		string StrWhere = "";
		string StrWhereTemp, StrWhereTempStart, StrWhereTempEnd;
		bool flgWhere = false;
		
		sqlnotion.SqlClear();
		ExtCore_SqlTable.SetWhere(context, sqlnotion.Description, ctlNotionName.Text,
		  ref StrWhere, ref flgWhere);

		// A missing bound is replaced by sMin or sMax, e.g. From 0 and To 50 gives BETWEEN .01 AND
		// 50, and From 10 and To 0 gives BETWEEN 10 AND 9999999999; with both at 0 no price
		// condition is added at all.
		string sMin = ".01", sMax = "9999999999";
		if (ctlPriceFrom.Data > 0 || ctlPriceTo.Data > 0)
		{
		  if (ctlPriceFrom.Data <= 0) StrWhereTempStart = sMin;
		  else StrWhereTempStart = ctlPriceFrom.Data.ToString();
		  if (ctlPriceTo.Data <= 0) StrWhereTempEnd = sMax;
		  else StrWhereTempEnd = ctlPriceTo.Data.ToString();
		  
		  StrWhereTemp = "(" + sqlnotion.UnitPrice.SqlColName +
		    " BETWEEN " + StrWhereTempStart + " AND " + StrWhereTempEnd + ")";
		  // The price range is joined to any name condition with AND.
		  StrWhere = ExtCore_SqlTable.StringFromAnd(context, StrWhere, StrWhereTemp);
		}

		sqlnotion.strWhere = StrWhere;
		sqlnotion.ShowProgressBarDuringLoad = true;
		sqlnotion.SqlLoad();

		// Replaces the "Product/Item List" caption set when the grid was built.
		GridProducts.CaptionText = "Marketing Notion List (" +
		  sqlnotion.dtable.Rows.Count.ToString() + " records found)";
      }

		
	  /// <summary>
	  /// Does nothing; the check state is read later from the Include column in Validate.
	  /// </summary>
	  public void OnCheckInclude(int intRow, int intCol, bool flgChecked)
	  {
	  }

	  public void OnClickSearch(object sender, EventArgs eventargs)
	  {
	    LoadList();
	    GridProducts.datagridview.Focus();
	  }
		
 
	  protected override void PrepareControls(ExtDesk_Panel panel,
        ExtDesk_Layout layout)
	  {
	    // Must run before the grid is bound, since SetDataSource and the column calls below use
	    // the table's selected columns.
	    PrepareTable();
	    
	    Text = "Find Marketing Notions";
	    

	    layout.OpenSection();

	    layout.y += 2;

		ExtDesk_GroupPanel grouppanel;
	    grouppanel = layout.OpenGroupPanel("Search Criteria",
	      ExtDesk_Icon.connect24, 600, 125);

	    layout.OpenColumn();
	    layout.y += 5;

        ctlNotionName = layout.CreateTextBox("Product Name", 120, 256);
        ctlPriceFrom = layout.CreateDecimalBox("Price From", 120, 2);
        ctlPriceTo = layout.CreateDecimalBox("Price To", 120, 2);
        ctlItemName = layout.CreateTextBox("Item Number", 120, 256);

	    layout.CloseColumn();
	    layout.x += 20;

	    layout.OpenColumn();
	    ctlSearch = layout.CreateButton("Search", new EventHandler(OnClickSearch));
	    // Aligns the button with the first text box rather than the column's running position.
	    ctlSearch.Top = ctlNotionName.Top;
	    layout.CloseColumn();

	    layout.CloseGroupPanel();
	    grouppanel.HeaderOnly = true;
	    grouppanel.AnchorAllButBottom();

	    layout.CloseSection();


	    layout.OpenSection();
	    GridProducts = layout.CreateDataGridUnit(580, 300);
	    GridProducts.ShowToolStrip = true;
	    GridProducts.AllowExport = false;
	    GridProducts.ShowIncludeColumn = true;
	    GridProducts.PrepareBase();
	    GridProducts.SetDataSource(sqlnotion);
		GridProducts.CaptionText = "Product/Item List";

		GridProducts.datagridview.StandardTab = true;
		GridProducts.datagridview.SetDefaultCellStyleXP();

		GridProducts.AnchorAllSides();
		GridProducts.AllowExport = false;
		
		DataGridViewCheckBoxInclude = GridProducts.CreateIncludeColumn();
		DataGridViewCheckBoxInclude.BoolChanged =
		  new ExtCore_Delegate_BoolChanged(OnCheckInclude);
		DataGridViewCheckBoxInclude.Width = 50;
		
		GridProducts.CreateTextBoxColumn(sqlnotion.ProductId, "Item ID", 50);
		GridProducts.CreateTextBoxColumn_Format2(sqlnotion.UnitPrice, "Price", 60);
		
		ExtDesk_DataGridViewTextBoxColumn datagridviewcolumn =
		  GridProducts.CreateTextBoxColumn(sqlnotion.Description, "Name", 300);
		// Fill lets the Name column take the width left over by the fixed-width columns.
		datagridviewcolumn.AutoSizeMode =
		  DataGridViewAutoSizeColumnMode.Fill;
	    

	    layout.NewLine();
	    layout.CloseSection();
	   }

	   public void PrepareTable()
	   {
	    sqlnotion.SelectColumn(sqlnotion.Code);
	    sqlnotion.SelectColumn(sqlnotion.Image_Will_Retire_this_PRH);
	    sqlnotion.SelectColumn(sqlnotion.ProductId);
	    sqlnotion.SelectColumn(sqlnotion.Description);
	    sqlnotion.SelectColumn(sqlnotion.UnitCost);
	    sqlnotion.SelectColumn(sqlnotion.UnitPrice);
	    
		// Include gives every row the flag that Validate tests.
		sqlnotion.SelectColumn(sqlnotion.Include);

		sqlnotion.CreateDataTable();
	   }
	  
	  
	  /// <summary>
	  /// Returns Abort with a message when no row is checked, including when no search has loaded
	  /// any rows; otherwise OK.
	  /// </summary>
	  protected override DialogResult Validate(object sender,
		EventArgs evArgs)
	  {
		// Cleared first so a repeated Validate does not keep ids from an earlier pass.
		ArrayItems.Clear();
		for (int Row = 0; Row < sqlnotion.dtable.Rows.Count; Row++)
		{
		  // Loads row Row into the column objects so Include.Data and ProductId.Data refer to that
		  // row.
		  sqlnotion.GetData(Row);
		  if (sqlnotion.Include.Data) ArrayItems.Add(sqlnotion.ProductId.Data);
		}
		if (ArrayItems.Count == 0)
		{
		  MessageBox.Show("Please search and select a valid item name.");
		  return DialogResult.Abort;
		}
		return DialogResult.OK;
      }
      
	  public override void VerifyParameters()
	  {
	  }
	}
}
