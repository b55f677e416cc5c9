//=====================================================================~desknet
// CLASS TrlDesk_Panel_FecFormHdr
//=====================================================================~
// Form containing data from the FEC header record
//

using System;

namespace TrlDeskNet
{
    //==============================================================~class
    public class TrlDesk_Panel_FecFormHdr : TrlDesk_Panel_Form
    {
        //===========================================================~public
        //-----------------------------------------------------property~public
        public ExtDeskNet.ExtDesk_DataGridUnit Grid { get; set; }

        //FEC DATA - HDR Header Record
        public TrlCore.TrlCore_SqlTable_FEC_FormHdr SqlFormHdr { get; set; }

        //ROW BY COLUMN DATAGRID
        public TrlCore.TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }



        //--------------------------------------------------------init~public
        //----------------------------------------------------constructor~public
        public TrlDesk_Panel_FecFormHdr(
            TrlCore.TrlCore_Context context,
            System.Windows.Forms.Control ctlOwner,
            TrlCore.TrlCore_SqlTable_FEC_FormHdr sqlFormHdr)
            : base(context, ctlOwner)
        {
            // Only the header record is stored. PrepareControls builds the rows and grid from it
            // later, and each PrepareGridLine call dereferences it.
            this.SqlFormHdr = sqlFormHdr;
            // The panel scrolls when its content is larger than the visible area.
            this.AutoScroll = true;
        }


        //-------------------------------------------------prepare controls
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            // Grid is assigned inside PrepareGrid, so that call must come before the grid is
            // docked and placed.
            PrepareGrid();
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.PlaceControl(this.Grid);
        }

        //---------------------------------------------------table columns
        public void PrepareGrid()
        {
            // A new row table on each call. Its data table and view exist before the
            // PrepareGridLine calls, which end by adding a row with CreateDataRow.
            SqlFecColumn = new TrlCore.TrlCore_SqlTable_FecColumn(this.context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // Rows appear in the order of these calls, not sorted by the number passed first,
            // which is only what the .FEC File Col column displays. Line No. is empty for all
            // eight header rows.
            this.PrepareGridLine(1, "", "Form Type", this.SqlFormHdr.RecordType);
            this.PrepareGridLine(2, "", "Electronic Filing Type", this.SqlFormHdr.ElectronicFilingType);
            this.PrepareGridLine(4, "", "FEC Version", this.SqlFormHdr.FecVersion);
            this.PrepareGridLine(5, "", "Filing Software", this.SqlFormHdr.FilingSoftware);
            this.PrepareGridLine(6, "", "Filing Software Version", this.SqlFormHdr.FilingSoftwareVersion);
            this.PrepareGridLine(6, "", "FEC ID of Original Report", this.SqlFormHdr.FecReportIdOfOriginalReport);
            this.PrepareGridLine(7, "", "Amendment Number", this.SqlFormHdr.AmendmentNumber);
            this.PrepareGridLine(8, "", "Comment", this.SqlFormHdr.Comment);

            // The grid is created after the rows, bound to SqlFecColumn, and given the same four
            // columns as the form panels.
            this.Grid = new ExtDeskNet.ExtDesk_DataGridUnit(this.context);
            this.Grid.PrepareBase();

            this.Grid.SetDataSource(this.SqlFecColumn);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.LineNumber, "Line No.", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Description, "Description", 240);
            // The Value column is 120 wide, the same as on the Form 3L panel.
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Value, "Value", 120);

            // The caption names the header record shown above the rows.
            this.Grid.SetCaptionText("HDR - Header Record");

        }

        //=========================================================~method
        // single FEC field to table
        public void PrepareGridLine(
        int intCol,
        string strLineNumber,
        string strDescription,
        ExtCore.ExtCore_DescObj descobj)
        {

            // SqlInitialize begins each row and CreateDataRow ends it. The four field assignments
            // must stay between them.
            this.SqlFecColumn.SqlInitialize();
            this.SqlFecColumn.FecColumnNumber.Data = intCol;
            this.SqlFecColumn.LineNumber.Text = strLineNumber;
            this.SqlFecColumn.Description.Text = strDescription;


            // A string value is copied as it is, a decimal is formatted by
            // ExtCore_Decimal.GetFormatted with the argument 2, and any other type uses
            // GetDataAsString. A null descobj throws a NullReferenceException at GetDataAsString,
            // and no row is added.
            if (descobj is ExtCore.ExtCore_DescString)
            {
                ExtCore.ExtCore_DescString descstr = (ExtCore.ExtCore_DescString)descobj;
                this.SqlFecColumn.Value.Text = descstr.Text;
            }
            else
                if (descobj is ExtCore.ExtCore_DescDecimal)
                {
                    ExtCore.ExtCore_DescDecimal descdec = (ExtCore.ExtCore_DescDecimal)descobj;
                    this.SqlFecColumn.Value.Text = ExtCore.ExtCore_Decimal.GetFormatted(this.context, descdec.Data, 2);
                }
                else
                    this.SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // Adds the single row built from the fields just set.
            this.SqlFecColumn.CreateDataRow();
        }
    }
}
