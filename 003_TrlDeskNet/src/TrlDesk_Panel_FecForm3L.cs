//=====================================================================~desknet
// CLASS TrlDesk_Panel_FecForm3L
//=====================================================================~
// Form containing data from FEC Form 3L
//

using System;

namespace TrlDeskNet
{
    //==============================================================~class
    public class TrlDesk_Panel_FecForm3L : TrlDesk_Panel_Form
    {
        //===========================================================~public
        //-----------------------------------------------------property~public
        public ExtDeskNet.ExtDesk_DataGridUnit Grid { get; set; }

        //FEC DATA - FORM 3L Report of Contributions
        public TrlCore.TrlCore_SqlTable_FEC_Form3L SqlForm3L { get; set; }

        //ROW BY COLUMN DATAGRID
        public TrlCore.TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }


        //--------------------------------------------------------init~public
        //----------------------------------------------------constructor~public
        public TrlDesk_Panel_FecForm3L(
            TrlCore.TrlCore_Context context,
            System.Windows.Forms.Control ctlOwner,
            TrlCore.TrlCore_SqlTable_FEC_Form3L sqlForm3L)
            : base(context, ctlOwner)
        {
            // Only the source record is stored here. PrepareControls builds the rows and grid from
            // it later, and every PrepareGridLine call dereferences it.
            this.SqlForm3L = sqlForm3L;
            // The panel scrolls when its content is larger than the visible area.
            this.AutoScroll = true;
        }


        //-------------------------------------------------prepare controls
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            // PrepareGrid creates Grid as well as the rows, so it must run before Grid is docked
            // and placed.
            PrepareGrid();
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.PlaceControl(this.Grid);
        }

        //---------------------------------------------------table columns
        public void PrepareGrid()
        {
            // A new row table on each call, with its data table and view created before the
            // PrepareGridLine calls that add rows through CreateDataRow.
            SqlFecColumn = new TrlCore.TrlCore_SqlTable_FecColumn(this.context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // Rows appear in call order, numbered 1 to 27 under .FEC File Col. Line No. is empty
            // for every row on this form.
            this.PrepareGridLine(1, "", "Form Type", this.SqlForm3L.FormType);
            this.PrepareGridLine(2, "", "FEC Committee ID", this.SqlForm3L.FilerCommitteeId);
            this.PrepareGridLine(3, "", "Committee Name", this.SqlForm3L.CommitteeName);
            this.PrepareGridLine(4, "", "Change of Address", this.SqlForm3L.CommitteeAddressChanged);
            this.PrepareGridLine(5, "", "Street 1", this.SqlForm3L.CommitteeStreet1);
            this.PrepareGridLine(6, "", "Street 2", this.SqlForm3L.CommitteeStreet2);
            this.PrepareGridLine(7, "", "City", this.SqlForm3L.CommitteeCity);
            this.PrepareGridLine(8, "", "State", this.SqlForm3L.CommitteeState);
            this.PrepareGridLine(9, "", "Zip Code", this.SqlForm3L.CommitteeZipCode);
            // Election State here and State of Election below read two separate properties. Each
            // becomes its own row with its own column number.
            this.PrepareGridLine(10, "", "Election State", this.SqlForm3L.ElectionState_Col10);
            this.PrepareGridLine(11, "", "Election District", this.SqlForm3L.ElectionDistrict);
            this.PrepareGridLine(12, "", "Report Code", this.SqlForm3L.ReportCode);
            this.PrepareGridLine(13, "", "Election Date", this.SqlForm3L.ElectionDate);
            this.PrepareGridLine(14, "", "State of Election", this.SqlForm3L.ElectionState_Col13);
            this.PrepareGridLine(15, "", "Semi-Annual Period", this.SqlForm3L.SemiAnnualPeriod);
            this.PrepareGridLine(16, "", "Coverage Begin Date", this.SqlForm3L.CoverageBeginDate);
            this.PrepareGridLine(17, "", "Coverage End Date", this.SqlForm3L.CoverageEndDate);
            // The two semi-annual flags show as X when true and as an empty cell when false,
            // provided their runtime type is ExtCore_DescBool.
            this.PrepareGridLine(18, "", "Semi-Annual Jan-Jun", this.SqlForm3L.SemiAnnualJanToJun);
            this.PrepareGridLine(19, "", "Semi-Annual Jul-Dec", this.SqlForm3L.SemiAnnualJulToDec);
            // Amounts such as these bundled contribution totals go through the decimal branch of
            // PrepareGridLine when their runtime type is ExtCore_DescDecimal.
            this.PrepareGridLine(20, "", "Qtr/Mon/Post Bundled Contributions", this.SqlForm3L.QuarterOrMonthPostBundledContributions);
            this.PrepareGridLine(21, "", "Semi-Annual Bundled Contributions", this.SqlForm3L.SemiAnnualBundledContributions);
            this.PrepareGridLine(22, "", "Treasurer Last Name", this.SqlForm3L.TreasurerLastName);
            this.PrepareGridLine(23, "", "Treasurer First Name", this.SqlForm3L.TreasurerFirstName);
            this.PrepareGridLine(24, "", "Treasurer Middle Name", this.SqlForm3L.TreasurerMiddleName);
            this.PrepareGridLine(25, "", "Treasurer Prefix", this.SqlForm3L.TreasurerPrefix);
            this.PrepareGridLine(26, "", "Treasurer Suffix", this.SqlForm3L.TreasurerSuffix);
            this.PrepareGridLine(27, "", "Date Signed", this.SqlForm3L.DateSigned);

            // The grid is created after all rows exist, and this is the instance PrepareControls
            // docks and places.
            this.Grid = new ExtDeskNet.ExtDesk_DataGridUnit(this.context);
            this.Grid.PrepareBase();

            this.Grid.SetDataSource(this.SqlFecColumn);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.LineNumber, "Line No.", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Description, "Description", 240);
            // The Value column is 120 wide here, narrower than the 200 used on the Form 1 and Form
            // 2 panels.
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Value, "Value", 120);

            // The caption names the form shown above the rows.
            this.Grid.SetCaptionText("Form 3L - Report of Contributions Bundled by Lobbyists/Registrants and Lobbyist/Registrant PACs");

        }

        //=========================================================~method
        // single FEC field to table
        public void PrepareGridLine(
        int intCol,
        string strLineNumber,
        string strDescription,
        ExtCore.ExtCore_DescObj descobj)
        {

            // SqlInitialize starts each row before its fields are set, and CreateDataRow at the
            // end adds it. The assignments must stay between the two calls.
            this.SqlFecColumn.SqlInitialize();
            this.SqlFecColumn.FecColumnNumber.Data = intCol;
            this.SqlFecColumn.LineNumber.Text = strLineNumber;
            this.SqlFecColumn.Description.Text = strDescription;


            // Unlike the other FEC panels, this one also tests for ExtCore_DescBool, between the
            // string and decimal tests. A null descobj fails every test and throws a
            // NullReferenceException at GetDataAsString, so no row is added.
            if (descobj is ExtCore.ExtCore_DescString)
            {
                ExtCore.ExtCore_DescString descstr = (ExtCore.ExtCore_DescString)descobj;
                this.SqlFecColumn.Value.Text = descstr.Text;
            }
            else
                if (descobj is ExtCore.ExtCore_DescBool)
                {
                    // The cast cannot fail, because the is test just above has matched this type.
                    ExtCore.ExtCore_DescBool descb = (ExtCore.ExtCore_DescBool)descobj;
                    // A boolean is shown as the mark X when true and as an empty string when
                    // false, rather than through GetDataAsString.
                    if(descb.Data) 
                        this.SqlFecColumn.Value.Text = "X";
                    else 
                        this.SqlFecColumn.Value.Text = "";
                }
                else
                    if (descobj is ExtCore.ExtCore_DescDecimal)
                    {
                        ExtCore.ExtCore_DescDecimal descdec = (ExtCore.ExtCore_DescDecimal)descobj;
                        // Decimals are formatted by ExtCore_Decimal.GetFormatted with the context
                        // and the argument 2.
                        this.SqlFecColumn.Value.Text = ExtCore.ExtCore_Decimal.GetFormatted(this.context, descdec.Data, 2);
                    }
                    else
                        this.SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // Adds exactly one row per successful call, in call order.
            this.SqlFecColumn.CreateDataRow();
        }


    }

}
