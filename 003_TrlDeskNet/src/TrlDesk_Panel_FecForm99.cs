/*
 * Shows one Form 99 record as a grid, with one row per field of the record, inside a form panel.
 * The constructor only stores the record. When PrepareControls runs, PrepareGrid fills a new
 * FecColumn table by calling PrepareGridLine once per field, then binds a newly created grid to
 * that table. The table's field objects are shared scratch state: each PrepareGridLine call
 * overwrites them and then adds a row, so the calls must run one after another.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_FecForm99 : TrlDesk_Panel_Form
    {
        public ExtDesk_DataGridUnit Grid { get; set; }
        public TrlCore_SqlTable_FEC_Form99 SqlForm99 { get; set; }
        public TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        /// <summary>
        /// Only the record is stored here; Grid and SqlFecColumn stay null until PrepareGrid runs.
        /// </summary>
        public TrlDesk_Panel_FecForm99(TrlCore_Context context, Control ctlOwner, TrlCore_SqlTable_FEC_Form99 sqlForm99)
            : base(context, ctlOwner)
        {
            SqlForm99 = sqlForm99;
            AutoScroll = true;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // PrepareGrid has to run first, because Grid is null until it does and setting Dock on
            // it would throw.
            PrepareGrid();
            Grid.Dock = DockStyle.Fill;
            layout.PlaceControl(Grid);
        }

        public void PrepareGrid()
        {
            // A new table is built on every call, so calling PrepareGrid again replaces the
            // earlier rows rather than adding to them.
            SqlFecColumn = new TrlCore_SqlTable_FecColumn(context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            PrepareGridLine(1, "", "Form Type", SqlForm99.FormType);
            PrepareGridLine(2, "", "FEC Committee ID", SqlForm99.FilerCommitteeId);
            PrepareGridLine(3, "", "Committee Name", SqlForm99.CommitteeName);
            PrepareGridLine(4, "", "Street 1", SqlForm99.Street1);
            PrepareGridLine(5, "", "Street 2", SqlForm99.Street2);
            PrepareGridLine(6, "", "City", SqlForm99.City);
            PrepareGridLine(7, "", "State", SqlForm99.State);
            PrepareGridLine(8, "", "Zip Code", SqlForm99.ZipCode);

            PrepareGridLine(9, "", "Treasurer Last Name", SqlForm99.TreasurerLastName);
            PrepareGridLine(10, "", "Treasurer First Name", SqlForm99.TreasurerFirstName);
            PrepareGridLine(11, "", "Treasurer Middle Name", SqlForm99.TreasurerMiddleName);
            PrepareGridLine(12, "", "Treasurer Prefix", SqlForm99.TreasurerPrefix);
            PrepareGridLine(13, "", "Treasurer Suffix", SqlForm99.TreasurerSuffix);

            PrepareGridLine(14, "", "Date Signed", SqlForm99.DateSigned);
            PrepareGridLine(15, "", "Text Code", SqlForm99.TextCode);
            PrepareGridLine(16, "", "Filing Frequency", SqlForm99.FilingFrequency);
            PrepareGridLine(17, "", "PDF Attachment", SqlForm99.PdfAttachment);

            // Content gets column number 0 but is the last row added, so its position follows call
            // order rather than its number.
            PrepareGridLine(0, "", "Content", SqlForm99.Content);

            // The grid is created only after every row exists, and it is bound to the same table
            // object whose field objects define its four columns.
            Grid = new ExtDesk_DataGridUnit(context);
            Grid.PrepareBase();
            Grid.SetDataSource(SqlFecColumn);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.LineNumber, "Line No.", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.Description, "Description", 240);
            Grid.CreateTextBoxColumn(SqlFecColumn.Value, "Value", 120);

            Grid.SetCaptionText("Form 99 - Miscellaneous Text");
        }

        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj)
        {
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;

            // A string value is copied unchanged, and a decimal goes through GetFormatted with the
            // panel context and 2. Any other kind uses its own GetDataAsString, so the Value cell
            // is set as text in every branch.
            if (descobj is ExtCore_DescString)
            {
                ExtCore_DescString descString = (ExtCore_DescString)descobj;
                SqlFecColumn.Value.Text = descString.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal descDecimal = (ExtCore_DescDecimal)descobj;
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, descDecimal.Data, 2);
            }
            else
            {
                SqlFecColumn.Value.Text = descobj.GetDataAsString();
            }
            SqlFecColumn.CreateDataRow();
        }
    }
}
