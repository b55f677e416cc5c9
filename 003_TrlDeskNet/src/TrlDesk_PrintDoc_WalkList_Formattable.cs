/*
 * Builds a landscape walk-list print document from a voter list grid. Launch takes the list's
 * voter table and grid, shows a settings dialog, copies its choices into fields, runs the document
 * and opens a print preview. Run picks a font and derives column specs from the visible grid
 * columns. It then makes sure the needed voter and address fields are loaded, adds a header
 * object, and walks street groups and their households, appending one print object per voter plus
 * page-break objects. ColumnSpecs must be filled before GetVoterData, DefineHeader and the
 * household printers read it, and each GetData call sets the sqlvoter row that PrintVoter reads.
 */
namespace TrlDeskNet
{
 using System;
 using System.Data;
 using System.Drawing;
 using System.Drawing.Printing;
 using System.Windows.Forms;

 using ExtCore;
 using ExtDeskNet;
 using TrlCore;

 /// <summary>
 /// The settings fields are public so Launch can set them from the dialog before Run reads them;
 /// page content is the sequence of print objects appended through AddPrintObjects.
 /// </summary>
 public class TrlDesk_PrintDoc_WalkList_Formattable : TrlDesk_PrintDocument
 {
  /// <summary>
  /// Passed as the first argument to Household_GetStreetGroups in Run.
  /// </summary>
  public bool OddEvenOrder = false;
  /// <summary>
  /// Read in Run_PrintStreet to add at most one page break per street, where the households switch
  /// from even to odd house numbers.
  /// </summary>
  public bool BreakPageOnOddEvenChange = true;
  public bool BreakPageOnStreetChange = true;
  public bool PrintGridLines = false;
  /// <summary>
  /// Also makes GetVoterData select PhoneHome, so that Run_PrintStreet_PrintHousehold can test it.
  /// </summary>
  public bool SkipHouseholdWhenPhoneNumbersMissing = false;
  public bool StartStreetOnOddPage = false;
  /// <summary>
  /// Holds ExtCore_Tuple items whose Int1 is read as an attribute type id by
  /// CreateDerivationforAttribute.
  /// </summary>
  public ExtCore_ArrayList arrayListAttributesChecked;

  /// <summary>
  /// Rebuilt by GetDescriptorsByDisplay with one spec per printed column, in grid display order.
  /// The same list object is handed to the header and to every body print object.
  /// </summary>
  public ExtCore_ArrayList ColumnSpecs;

  ExtCore_ArrayList StreetGroupArray;

  /// <summary>
  /// Left at 0, this falls into the default branch of both font switches and selects the 8-point
  /// fonts; only two specific values select 10 or 12 point.
  /// </summary>
  public int FontSize = 0;

  public ExtDesk_DataGridUnit datagridunit;     // designates columns to display

  public ExtCore_SqlTable_FormatDetail sqlformatdetail;

  public int FormatID;

  public string Legend1;
  public string Legend2;
  public string Legend3;
  public string Legend4;
  public string PrintItem1String;
  public string PrintItem2String;
  public string PrintItem3String;
  public string PrintItem4String;
  public string PrintItem5String;
  public string PrintItem6String;
  public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
  public TrlCore_SqlTable_Voter sqlvoter; // designates defines all fields

  /// <summary>
  /// ReportId and ReportPreferenceVersion are assigned before base.ProcessPreferences runs, so that
  /// call sees these values.
  /// </summary>
  public TrlDesk_PrintDoc_WalkList_Formattable(TrlCore_Context context) : base(context)
  {
            ReportId = 53233;
            this.ReportPreferenceVersion = 1;

   base.ProcessPreferences();
  }

  /// <summary>
  /// Returns SQL text for a parenthesised COUNT subquery for the checked attribute at position
  /// intItem. An index past the end of the list yields the literal "(0)", so the caller still gets
  /// a usable expression; with 2 checked attributes, intItem 2 returns "(0)".
  /// </summary>
  public string CreateDerivationforAttribute(int intItem)
  {
         System.Console.WriteLine("attribute count=" + arrayListAttributesChecked.Count.ToString());

   if (arrayListAttributesChecked.Count <= intItem) return "(0)";

         ExtCore_Tuple tuple = (ExtCore_Tuple)arrayListAttributesChecked[intItem];
  

         int intAttributeTypeId = tuple.Int1;

         // The attribute type id is spliced in as an integer string, and the three column names
         // are resolved through ExtCore_SqlTable.GetName with this context.
         string strParameter1 = 
          "( SELECT COUNT (*)" + 
           " FROM TB043304 " + 
           " WHERE " + 
           ExtCore_SqlTable.GetName(context, "CL043305") + " = " + intAttributeTypeId.ToString() + 
           " AND " +  
           ExtCore_SqlTable.GetName(context,"CL043307") + " = " + 
           ExtCore_SqlTable.GetName(context,"CL005500") + 
                " )";

   return strParameter1;
  }

  /// <summary>
  /// Adds one header print object carrying the column specs, the grid-line flag and the four legend
  /// texts. Run calls this after the data load and before any street, so the header precedes every
  /// body object it adds.
  /// </summary>
  public void DefineHeader()
  {
        TrlDesk_PrintObj_WalkingList_Wide printobj = new TrlDesk_PrintObj_WalkingList_Wide(context);
        
        printobj.bodystyle = "staticheaderformattable"; 

        printobj.flgPrintGridlines = PrintGridLines;

        printobj.ColumnSpecs = ColumnSpecs;

        printobj.TextLegend1 = Legend1;
        printobj.TextLegend2 = Legend2;
        printobj.TextLegend3 = Legend3;
        printobj.TextLegend4 = Legend4;

        AddPrintObjects(printobj);
  }

  /// <summary>
  /// Walks the grid by display index from 0 upward and keeps one ColumnSpec per printable column.
  /// It skips hidden columns, columns 5 pixels wide or narrower, image and button columns, a fixed
  /// set of columns of one table, and the Include column. A visible column with no matching
  /// descriptor raises ExtCore_Exception.
  /// </summary>
  public void GetDescriptorsByDisplay()
  {
   ColumnSpecs = new ExtCore_ArrayList(context);

   DataGridViewColumn column;
   ExtCore_ColumnSpec columndefinition;
   ExtCore_DescObj descobj;

   int intIndex = 0;
   
   // 5000 only caps the loop; the normal exit is the first display index without a column.
   for (; intIndex < 5000; intIndex++)
   {
    column = datagridunit.Find_ByDisplayIndex(intIndex);
    // Stops at the first gap in display indices, so any columns after a gap are not printed.
    if (column == null)
     return;

    System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - header = " + column.HeaderText);

    if (column.Visible == false) {continue;}

    if ((column.Width <= 5) || (column is ExtDesk_DataGridViewImageColumn) || (column is ExtDesk_DataGridViewButtonColumn)) {continue;}

    // The grid column is matched to its voter-table descriptor through DataPropertyName.
    descobj = sqlvoter.FindSelectedColumnByGridColName(column.DataPropertyName);

    if (descobj == null)
     throw new ExtCore_Exception();

    if (descobj.OwnerTable.TableId == 44697)
    {
     switch(descobj.ColumnId)
     {
      case 44700:
      case 44701:
      case 44702:
      case 44706:
      case 44707:
      case 44708:
      case 44709:
      case 44739:

      continue;
     }
    }

    // Include is compared by reference against the sqlvoter descriptor.
    if (descobj == sqlvoter.Include) {continue;}

    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - keep");

    columndefinition = new ExtCore_ColumnSpec(context);

    columndefinition.descobj = descobj;
    // The grid width is copied as is, so the printed column widths follow the on-screen widths.
    columndefinition.Width = column.Width;
    columndefinition.Heading = column.HeaderText;

    ColumnSpecs.Add(columndefinition);
   }
  }

  public void GetDescriptorsByTable()
  {
   throw new ExtCore_Exception("not implemented yet");
  }

  public void GetFormatDetail()
  {
  }

  /// <summary>
  /// Marks the fixed name and home-address fields, plus every column-spec descriptor, as selected
  /// between EnsureDataPresentOpen and EnsureDataPresentClose. It returns true when that load was
  /// cancelled; otherwise it calls EnsureViewPresent and returns false.
  /// </summary>
  public bool GetVoterData()
  {
   sqlvoter.EnsureDataPresentOpen();

   sqlvoter.EnsureSelected(sqlvoter.ContactId);
   sqlvoter.EnsureSelected(sqlvoter.FirstName);
   sqlvoter.EnsureSelected(sqlvoter.MiddleName);
   sqlvoter.EnsureSelected(sqlvoter.LastName);

   if (SkipHouseholdWhenPhoneNumbersMissing)
    sqlvoter.EnsureSelected(sqlvoter.PhoneHome);

   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.AddressId);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.County);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctCode);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.PrecinctName);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetName);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetNumber);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.StreetFraction);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.IsStreetOdd);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.BlockNumber);

   // Adds each printed column's descriptor so PrintVoter can read its value from every row.
   for (int i = 0; i < ColumnSpecs.Count; i++)
   {
    ExtCore_ColumnSpec columndef = (ExtCore_ColumnSpec)ColumnSpecs[i];

    sqlvoter.EnsureSelected(columndef.descobj);
   }

   sqlvoter.EnsureDataPresentClose();

   // A cancelled load returns before EnsureViewPresent, and Run passes the true result on to
   // Launch.
   if (sqlvoter.EnsureDataPresentCancelled) return true;

   sqlvoter.EnsureViewPresent();

   return false;
  }

   /// <summary>
   /// Marks a smaller set of name and address fields as selected, without the Open and Close calls
   /// used by GetVoterData.
   /// </summary>
   public void GetVoterData_Select()
  {
   
   sqlvoter.EnsureSelected(sqlvoter.ContactId);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.Street2);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.City);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.State);
   sqlvoter.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
   sqlvoter.EnsureSelected(sqlvoter.FirstName);
   sqlvoter.EnsureSelected(sqlvoter.MiddleName);
   sqlvoter.EnsureSelected(sqlvoter.LastName);
  }

  /// <summary>
  /// Click-style handler: the sender must be a TrlDesk_List_Voter, because it is cast to one to
  /// reach the form, voter table and grid.
  /// </summary>
  public static void Launch(object sender, EventArgs eventargs)
  {
   TrlCore_Context context = (TrlCore_Context)sender.GetContext();

   TrlDesk_PrintDoc_WalkList_Formattable printdoc = new TrlDesk_PrintDoc_WalkList_Formattable(context);

   printdoc.IsReport = true;
   printdoc.isStaticHeader = true;

   TrlDesk_List_Voter list = (TrlDesk_List_Voter)sender;        

   printdoc.frmParent = list.formContainer;

   printdoc.sqlvoter = list.sqlvoter;

   printdoc.datagridunit = list.DataGridUnit;

   TrlDesk_Compact_Print_WalkingList_Formattable frmdialog = new TrlDesk_Compact_Print_WalkingList_Formattable(context, printdoc.frmParent);

   // The dialog is modal, so its controls are read only after it closes.
   frmdialog.LaunchAsModalDialog();

   // The finally block frees the dialog's resources on cancel, on a cancelled run and on an
   // exception alike.
   try
   {
    if (frmdialog.DialogResult == DialogResult.Cancel) return;

    printdoc.Title = frmdialog.ctlTitle.Text; 

    printdoc.FormatID = frmdialog.ctlFormat.GetId();

    printdoc.OddEvenOrder = frmdialog.ctlOddEvenOrder.Checked;

    printdoc.BreakPageOnStreetChange = frmdialog.ctlNewPageOnStreetChange.Checked;

    printdoc.BreakPageOnOddEvenChange = frmdialog.ctlNewPageOnOddEvenChange.Checked;

    printdoc.StartStreetOnOddPage = frmdialog.ctlStartStreetOnOddPage.Checked;

    printdoc.SkipHouseholdWhenPhoneNumbersMissing = frmdialog.ctlSkipHouseholdWhenPhoneNumbersmissing.Checked;

    printdoc.PrintGridLines = frmdialog.ctlPrintGridLines.Checked;

    printdoc.Legend1  = frmdialog.ctlLegend1.Text;
    printdoc.Legend2  = frmdialog.ctlLegend2.Text;
    printdoc.Legend3  = frmdialog.ctlLegend3.Text;
    printdoc.Legend4  = frmdialog.ctlLegend4.Text;

    printdoc.DefaultPageSettings.Landscape = true;

    // Run returns true only when the data load was cancelled, and then no preview is shown.
    if (printdoc.Run()) return;
   }
    finally
   {
    frmdialog.FreeResources();
   }

   // The preview is reached only after a completed Run, once the dialog has been freed.
   ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(context, printdoc.frmParent, "");

   preview.Text = preview.Text + " - " + printdoc.Title;

   preview.ctlPrintPreview.Document = printdoc; 

   printdoc.frmParent.CallDialogDepending(preview);
  }

  /// <summary>
  /// Measures the text in PrintFont on a Graphics object created from the parent form, and converts
  /// the float width with Convert.ToInt32, which rounds to nearest with ties to even: 12.5 gives 12
  /// and 13.5 gives 14.
  /// </summary>
  public int MeasureString(string strText)
  {
   Graphics g = frmParent.CreateGraphics();

   SizeF sizef = g.MeasureString(strText, PrintFont);

   int width = Convert.ToInt32(sizef.Width);

   return width;
  }

  /// <summary>
  /// Snapshots the current sqlvoter row as one data object per column spec, in column order, so
  /// GetData must be called for the wanted row first.
  /// </summary>
  public TrlCore_Cache_Voter_List_Print PrintVoter()
  {
   DateTime date = DateTime.Now;

   int intCurrentYear = date.Year;

   TrlCore_Cache_Voter_List_Print voterObj = new  TrlCore_Cache_Voter_List_Print(context);

              voterObj.aryData = new ExtCore_ArrayList(context);

              for (int i = 0; i < ColumnSpecs.Count; i++)
              {
                  ExtCore_ColumnSpec columndef = (ExtCore_ColumnSpec)ColumnSpecs[i];

                  ExtCore_DescObj descobj = columndef.descobj;

                  voterObj.aryData.Add(descobj.GetDataObj());
              }

   return voterObj;
  }

  /// <summary>
  /// Returns true only when GetVoterData was cancelled. Cancelling the progress dialog just stops
  /// the street loop and returns false, so the streets already added still go to preview.
  /// </summary>
  public bool Run()
  {
   switch(FontSize)
   {
    case 46365:
     PrintFont = PrintFont_Arial10;
     break;
    case 46366:
     PrintFont = PrintFont_Arial12;
     break;
    default:
     PrintFont = PrintFont_Arial8;
     break;
   }

   // A nonzero FormatID goes to GetDescriptorsByTable, which throws ExtCore_Exception.
   if (FormatID == 0)
    GetDescriptorsByDisplay();
   else
    GetDescriptorsByTable();

                        bool boolCancel = GetVoterData();

                        if (boolCancel)

                            return true;

                      

                        Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - define header");

                        DefineHeader();

                        StreetGroupArray = sqlvoter.Household_GetStreetGroups(OddEvenOrder, true);

   ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(context,frmParent,StreetGroupArray.Count); 

            progress.Launch();

            progress.SetText("Preparing Walk List...");           

   try
   { 
    // Step runs before the cancel check, and the text counts from zero: the first of 12 streets
    // shows "0 of 12 streets processed."
    for (int i = 0; i < StreetGroupArray.Count; i++)
    {
     progress.Step();

     progress.SetText(i.ToString() + " of " + StreetGroupArray.Count.ToString() + " streets processed.");            

     if (progress.Cancel)
     {
      break; 
     }

     TrlCore_StreetGroup streetgroup = (TrlCore_StreetGroup)StreetGroupArray[i];

     Run_PrintStreet(streetgroup, i, StreetGroupArray.Count);
    }
   }
    finally
   {
    // The progress dialog is closed even if printing a street throws.
    progress.Close();
   }

   return false;
  }

  /// <summary>
  /// The oddness of the first household seeds OddBreakPageDone. If that household is even, one
  /// break is added before the first odd household; if it is odd, none is added. Houses even, even,
  /// odd, even, odd get a single break before the third. A street break follows every street except
  /// the last, so with 3 streets only streets 0 and 1 get one.
  /// </summary>
  public void Run_PrintStreet(TrlCore_StreetGroup streetgroup, int intNumber, int intCount)
  {
                        bool OddBreakPageDone = false;

   for (int i = 0; i < streetgroup.Households.Count; i++)
   {
    TrlCore_HouseholdGroup householdgroup = 
      (TrlCore_HouseholdGroup)streetgroup.Households[i];

    if (BreakPageOnOddEvenChange)
    {
     if (i == 0)
      OddBreakPageDone = householdgroup.OddHouseNumber;
     else
     {
      if (OddBreakPageDone == false)
      {
       if (householdgroup.OddHouseNumber)
       {
        OddBreakPageDone = true;

        TrlDesk_PrintObj_WalkingList_Wide printobj = new TrlDesk_PrintObj_WalkingList_Wide(context);

        printobj.bodystyle = "pagebreak";        

        printobj.flgPrintGridlines = PrintGridLines;        

        AddPrintObjects(printobj);
       }
      }
     }                        

    }

    Run_PrintStreet_PrintHousehold(streetgroup, householdgroup);
   }

   if (BreakPageOnStreetChange)
   {
    if (intNumber + 1 < intCount)
    {
     TrlDesk_PrintObj_WalkingList_Wide printobj = new TrlDesk_PrintObj_WalkingList_Wide(context);

     // Uses the "pagebreakodd" style when the next street is meant to start on an odd page.
     if (StartStreetOnOddPage)
      printobj.bodystyle = "pagebreakodd";
     else
      printobj.bodystyle = "pagebreak";

     printobj.flgPrintGridlines = PrintGridLines;        

     AddPrintObjects(printobj);
    }
   }
  }

  /// <summary>
  /// With skipping on, it drops a household unless at least one voter has a non-empty home phone.
  /// The first voter's object carries the full address line; the later voters get objects with a
  /// null address.
  /// </summary>
  public void Run_PrintStreet_PrintHousehold(TrlCore_StreetGroup streetgroup, TrlCore_HouseholdGroup householdgroup)
  {
   string strAddress = "";
   DataRow datarow;

   if (SkipHouseholdWhenPhoneNumbersMissing)
   {
    int intPhoneCount = 0;

    for (int i = 0; i < householdgroup.Voters.Count; i++)
    {              
     datarow = (DataRow)householdgroup.Voters[i];

     // GetData moves sqlvoter's current row, which is why the first voter is loaded again below.
     sqlvoter.GetData(datarow);

     if (sqlvoter.PhoneHome.Text != "")
     {
      intPhoneCount++;
      break;
     }
    }

    if (intPhoneCount == 0)
     return;
   }                            

   // Reads Voters[0], so every household group is expected to have at least one voter.
   datarow = (DataRow)householdgroup.Voters[0];

   sqlvoter.GetData(datarow);

   // Create First Voter 

   TrlDesk_PrintObj_WalkingList_Wide printobj = new TrlDesk_PrintObj_WalkingList_Wide(context);

   printobj.ColumnSpecs = ColumnSpecs;

   printobj.bodystyle = "bodyformattable";



   printobj.flgPrintGridlines = PrintGridLines;

   switch(FontSize)
   {
    case 46365:
      printobj.FontNormal = PrintFont_Arial10;
      printobj.FontBold = PrintFont_Arial10Bold;
      break;
    case 46366:
      printobj.FontNormal = PrintFont_Arial12;
      printobj.FontBold = PrintFont_Arial12Bold;
      break;
    default:
      printobj.FontNormal = PrintFont_Arial8;
      printobj.FontBold = PrintFont_Arial8Bold;
      break;
   }



   printobj.ColumnCount = 4;
   printobj.ColumnWidth = 187;

   // Example result: "12 Main St, Springfield, IL  62701  [label=07, label=North]", where the
   // labels come from globalLabel.
   strAddress = sqlvoter.sqladdressHome.Street.Text.Trim();

   if (sqlvoter.sqladdressHome.Street2.Text != "")
    strAddress = strAddress + ", " + sqlvoter.sqladdressHome.Street2.Text;

   strAddress = strAddress + ", " + sqlvoter.sqladdressHome.City.Text + ", " + 
    sqlvoter.sqladdressHome.State.Text + "  " + sqlvoter.sqladdressHome.ZipCode.Text.Trim();

   strAddress = strAddress + "  [" + context.globalLabel.Address_PrecinctCode.Label + "=" + streetgroup.PrecinctCode;

   // The precinct name is appended only when that field is selected and the group's name is not
   // blank.
   if (sqlvoter.sqladdressHome.PrecinctName.Selected)
   {
    if (streetgroup.PrecinctName.Trim() != "")
     strAddress = strAddress + ", " + context.globalLabel.Address_PrecinctName.Label + "=" + streetgroup.PrecinctName;
   }

   strAddress = strAddress + "]";

   printobj.strAddress = strAddress.Trim();

   TrlCore_Cache_Voter_List_Print voterobj = PrintVoter();

   printobj.VoterArry.Add(voterobj);

            AddPrintObjects(printobj);

   // Create Additional Voters

   for (int i = 1; i < householdgroup.Voters.Count; i++)
   {
    datarow = (DataRow)householdgroup.Voters[i];

    sqlvoter.GetData(datarow);

    voterobj = PrintVoter();

    printobj = new TrlDesk_PrintObj_WalkingList_Wide(context);

    printobj.ColumnSpecs = ColumnSpecs;

    printobj.bodystyle = "bodyformattable";



    printobj.flgPrintGridlines = PrintGridLines;

  

    printobj.ColumnCount = 4;

    printobj.ColumnWidth = 187;

    // A null address leaves the additional rows without the address line that only the first voter
    // carries.
    printobj.strAddress = null;



    printobj.VoterArry.Add(voterobj);



    AddPrintObjects(printobj);
   }
  }
 }
}
