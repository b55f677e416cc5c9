/*
 * Prints one section of a grid report of sign records, chosen by bodystyle: two header layouts
 * give fixed column titles, and two body layouts print one row whose cells come from
 * _dataItemList. Each TrlDesk_Rpts_DataGrid_Item pairs a value with a column width, and
 * PrintAddColumns walks the list in order, printing each value with the column method that fits
 * its runtime type. The "01" variants print in 6-point Arial and switch back to 10-point
 * afterwards, and header01 adds ID, state and zip columns whose state and zip titles come from
 * context labels.
 */
using System;
using System.Collections;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;


namespace TrlDeskNet
{
    public class TrlDesk_Rpts_DataGrid :  ExtDesk_i_PrintIprintable
    {
      public TrlCore_Context context { get; set; }
        public ExtCore_SqlTable sqltable;
        public int intWidth;
        public  ArrayList _dataItemList;
        public Object objWork;
        public String bodystyle;
        public String ColumnData;

        /// <summary>
        /// Defaults to true; when false, each Print call turns grid lines off before printing its
        /// section.
        /// </summary>
        public bool flgPrintGridLines = true;

        /* *********************************** Methods *********************************** */
        //constructor
        public TrlDesk_Rpts_DataGrid(TrlCore_Context context)
        {
            this.context = context;
         
        } // constructor

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            if (!flgPrintGridLines) printelement.AddColumnShowGridLines(false);
            // A "newRow" value or any unmatched value prints no cells.
            switch (bodystyle)
            {
                case "header":
                    printelement.AddColumnText("Sign/Name", 120);
                    printelement.AddColumnText("Sign/Street", 180);
                    printelement.AddColumnText("Street2", 60);
                    printelement.AddColumnText("City", 100);
                    printelement.AddColumnText("HomePhone", 100);
                    printelement.AddColumnText("SignType", 80);
                    printelement.AddColumnText("Status", 75);
                    printelement.AddColumnText("Sign/Note", 300);
                    // The eight header widths total 120+180+60+100+100+80+75+300 = 1015; body
                    // widths come from the items, so the item list must follow the same order and
                    // sizes for cells to line up.
                    printelement.AddHorizontalRule();
                    break;
                case "header01":
                    printelement.Font(ExtDesk_Font.Arial_6pt_Regular);
                    printelement.AddColumnText("ID", 40);
                    printelement.AddColumnText("Sign/Name", 120);
                    printelement.AddColumnText("Sign/Street", 180);
                    printelement.AddColumnText("Street2", 60);
                    printelement.AddColumnText("City", 100);
                    printelement.AddColumnText(context.globalLabel.General_State.Label, 35);
                    printelement.AddColumnText(context.globalLabel.General_Zip.Label, 70);
                    printelement.AddColumnText("HomePhone", 100);
                    printelement.AddColumnText("SignType", 80);
                    printelement.AddColumnText("Status", 75);
                    printelement.AddColumnText("Sign/Note", 300);
                    // The header01 widths sum to 1160, which includes the added 40, 35 and 70
                    // columns.
                    printelement.AddHorizontalRule();
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    break;
                case "newRow":
                    break;
                case "body01":
                    printelement.Font(ExtDesk_Font.Arial_6pt_Regular);
                    printelement.AddColumnNewRow();
                    PrintAddColumns(printelement);
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    break;
                case "body":
                    printelement.AddColumnNewRow();
                    PrintAddColumns(printelement);
                    break;
            }
        }
        public void PrintAddColumns(ExtDesk_i_PrintElement elementxxx)
        {
            int intWidthnew;
            String item = "";
            TrlDesk_Rpts_DataGrid_Item iitem;
            int i = 0;
            // _dataItemList must be set before a body section prints; its order is the column
            // order.
            while (i < _dataItemList.Count)
            {
                iitem = (TrlDesk_Rpts_DataGrid_Item)_dataItemList[i];
                // objWork is a field, so after printing it still holds the last cell's value.
                objWork = (Object)iitem.objWorknew;
                intWidthnew = (int)iitem.intColSize;

                if (objWork is Boolean)
                {
                    elementxxx.AddColumnBool((Boolean)objWork, intWidthnew);
                }
                else if (objWork is DateTime)
                {
                    elementxxx.AddColumnDate((DateTime)objWork, intWidthnew);
                }
                else if (objWork is Decimal)
                {
                    elementxxx.AddColumnDecimal((decimal)objWork, intWidthnew);
                }
                else if (objWork is Double)
                {
                    // Double and Int32 values have no dedicated column method here, so they are
                    // printed as text via ToString.
                    item = ((Double)objWork).ToString();
                    elementxxx.AddColumnText(item, intWidthnew);
                }
                else if (objWork is Int32)
                {
                    item = ((Int32)objWork).ToString();
                    elementxxx.AddColumnText(item, intWidthnew);
                }
                else if (objWork is String)
                {
                    elementxxx.AddColumnText((String)objWork, intWidthnew);
                }
                else if (objWork is DBNull)
                {
                    // Database nulls print as the literal text null.
                    elementxxx.AddColumnText("null", intWidthnew);
                }
                else
                {
                    System.Type e = objWork.GetType();
                    // Any other type, such as a float or a long, stops printing with an exception
                    // that names the type.
                    throw new ExtCore_Exception(
                        "Unexpected object type \"" + e.ToString() + "\"",
                        @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\TrailBlazer\Source\Other\TrlDesk_Rpts_DataGrid.CS",
                        "PrintAddColumns", 149);
                }
                i++;
            } // while
        } // PrintAddColumns
       
        public ExtDesk_i_PrintEngine Run(ExtDesk_i_PrintEngine _engine)
        {

            return _engine;
        }
    }

    /// <summary>
    /// Holds one cell for PrintAddColumns: objWorknew is the value and intColSize the column width;
    /// decItems and Text are not set by the constructor.
    /// </summary>
    public class TrlDesk_Rpts_DataGrid_Item
    {
      public TrlCore_Context context { get; set; }
        public decimal decItems;
        public int intColSize;
        public object objWorknew;
        public string Text;
        /* *********************************** Methods *********************************** */
        //constructor
        public TrlDesk_Rpts_DataGrid_Item(TrlCore_Context context, object objWorks, int intWidth)
        {
            this.context = context;
            objWorknew = objWorks;
            intColSize = intWidth;
        } // constructor
    }
}
