//=====================================================================~desknet
// CLASS TrlDesk_Panel_FecForm2
//=====================================================================~
// Form containing data from FEC Form 2
//

using System;

namespace TrlDeskNet
{
    //==============================================================~class
    public class TrlDesk_Panel_FecForm2 : TrlDesk_Panel_Form
    {
        //===========================================================~public
        //-----------------------------------------------------property~public
        public ExtDeskNet.ExtDesk_DataGridUnit Grid { get; set; }
        /// <summary>
        /// The filed Form 2 record that PrepareGrid reads. The constructor sets it, and it has to
        /// be non-null before PrepareControls runs, since every PrepareGridLine call dereferences
        /// it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_Form2 SqlForm2 { get; set; }
        /// <summary>
        /// One row per FEC field: column number, line label, description and value as text.
        /// PrepareGrid replaces it with a new instance on each call.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        //--------------------------------------------------------init~public
        //----------------------------------------------------constructor~public
        public TrlDesk_Panel_FecForm2(
            TrlCore.TrlCore_Context context,
            System.Windows.Forms.Control ctlOwner,
            TrlCore.TrlCore_SqlTable_FEC_Form2 sqlForm2)
            : base(context, ctlOwner)
        {
            // Only the source record is kept here. Rows and the grid are built later, when
            // PrepareControls calls PrepareGrid.
            this.SqlForm2 = sqlForm2;
            // The panel scrolls when its content is larger than the visible area.
            this.AutoScroll = true;
        }


        //-------------------------------------------------prepare controls
        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            // Grid is assigned inside PrepareGrid, so that call must come before the Dock
            // assignment and PlaceControl use this.Grid.
            PrepareGrid();
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.PlaceControl(this.Grid);
        }

        //---------------------------------------------------table columns
        public void PrepareGrid()
        {
            // A new row table on each call. Its data table and view are created before any
            // PrepareGridLine call, because each of those calls ends with CreateDataRow.
            SqlFecColumn = new TrlCore.TrlCore_SqlTable_FecColumn(this.context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");
 
            // Rows appear in call order, numbered 1 to 43 under .FEC File Col. Every Line No. on
            // this form is left empty.
            this.PrepareGridLine(1, "", "Form Type", this.SqlForm2.FormType);
            this.PrepareGridLine(2, "", "Candidate FEC ID", this.SqlForm2.CandidateFecNumber);
            this.PrepareGridLine(3, "", "Candidate Last Name", this.SqlForm2.CandidateLastName);
            this.PrepareGridLine(4, "", "Candidate First Name", this.SqlForm2.CandidateFirstName);
            this.PrepareGridLine(5, "", "Candidate Middle Name", this.SqlForm2.CandidateMiddleName);
            this.PrepareGridLine(6, "", "Candidate Prefix", this.SqlForm2.CandidatePrefix);
            this.PrepareGridLine(7, "", "Candidate Suffix", this.SqlForm2.CandidateSuffix);
            this.PrepareGridLine(8, "", "Vice President Last Name", this.SqlForm2.VicePresidentLastName);
            this.PrepareGridLine(9, "", "Vice President First Name", this.SqlForm2.VicePresidentFirstName);
            this.PrepareGridLine(10, "", "Vice President Middle Name", this.SqlForm2.VicePresidentMiddleName);
            this.PrepareGridLine(11, "", "Vice President Prefix", this.SqlForm2.VicePresidentPrefix);
            this.PrepareGridLine(12, "", "Vice President Suffix", this.SqlForm2.VicePresidentSuffix);

            // Change of Address is passed the same way as text fields. Its display depends on its
            // runtime type in PrepareGridLine: string copied, decimal formatted, otherwise
            // GetDataAsString.
            this.PrepareGridLine(13, "", "Change of Address", this.SqlForm2.AddressChanged);
            this.PrepareGridLine(14, "", "Candidate Street 1", this.SqlForm2.CandidateStreet1);
            this.PrepareGridLine(15, "", "Candidate Street 2", this.SqlForm2.CandidateStreet2);
            this.PrepareGridLine(16, "", "Candidate City", this.SqlForm2.CandidateCity);
            this.PrepareGridLine(17, "", "Candidate State", this.SqlForm2.CandidateState);
            this.PrepareGridLine(18, "", "Candidate Zip Code", this.SqlForm2.CandidateZipCode);

            this.PrepareGridLine(19, "", "Candidate Party Code", this.SqlForm2.CandidatePartyCode);
            this.PrepareGridLine(20, "", "Candidate Office", this.SqlForm2.CandidateOffice);
            // This row has the same description as column 17 but reads CandidateJurisdictionState
            // instead of CandidateState. Since Line No. is empty on this form, only the column
            // numbers 17 and 21 tell the two rows apart.
            this.PrepareGridLine(21, "", "Candidate State", this.SqlForm2.CandidateJurisdictionState);
            this.PrepareGridLine(22, "", "Candidate District", this.SqlForm2.CandidateJurisdictionDistrict);
            this.PrepareGridLine(23, "", "Year of Election", this.SqlForm2.YearOfElection);

            this.PrepareGridLine(24, "", "Primary Campaign Committee FEC ID", this.SqlForm2.CommitteeFecNumber);
            this.PrepareGridLine(25, "", "Primary Campaign Committee Name", this.SqlForm2.CommitteeName);
            this.PrepareGridLine(26, "", "Primary Campaign Street 1", this.SqlForm2.CommitteeStreet1);
            this.PrepareGridLine(27, "", "Primary Campaign Street 2", this.SqlForm2.CommitteeStreet2);
            this.PrepareGridLine(28, "", "Primary Campaign City", this.SqlForm2.CommitteeCity);
            this.PrepareGridLine(29, "", "Primary Campaign State", this.SqlForm2.CommitteeState);
            this.PrepareGridLine(30, "", "Primary Campaign Zip Code", this.SqlForm2.CommitteeZipCode);

            // The authorized committee block, columns 31 to 37, mirrors the primary campaign
            // committee block above, with Auth in each description.
            this.PrepareGridLine(31, "", "Auth Committee FEC ID", this.SqlForm2.AuthCommitteeFecNumber);
            this.PrepareGridLine(32, "", "Auth Committee Name", this.SqlForm2.AuthCommitteeName);
            this.PrepareGridLine(33, "", "Auth Street 1", this.SqlForm2.AuthCommitteeStreet1);
            this.PrepareGridLine(34, "", "Auth Street 2", this.SqlForm2.AuthCommitteeStreet2);
            this.PrepareGridLine(35, "", "Auth City", this.SqlForm2.AuthCommitteeCity);
            this.PrepareGridLine(36, "", "Auth State", this.SqlForm2.AuthCommitteeState);
            this.PrepareGridLine(37, "", "Auth Zip Code", this.SqlForm2.AuthCommitteeZipCode);

            this.PrepareGridLine(38, "", "Signer Last Name", this.SqlForm2.SignatureLastName);
            this.PrepareGridLine(39, "", "Signer First Name", this.SqlForm2.SignatureFirstName);
            this.PrepareGridLine(40, "", "Signer Middle Name",this.SqlForm2.SignatureMiddleName);
            this.PrepareGridLine(41, "", "Signer Prefix", this.SqlForm2.SignaturePrefix);
            this.PrepareGridLine(42, "", "Signer Suffix", this.SqlForm2.SignatureSuffix);
            this.PrepareGridLine(43, "", "Date Signed", this.SqlForm2.DateSigned);

            // The grid is created only after all rows exist, then bound to SqlFecColumn and given
            // its four columns.
            this.Grid = new ExtDeskNet.ExtDesk_DataGridUnit(this.context);
            this.Grid.PrepareBase();

            // The rows added above are what the grid displays once it is bound here.
            this.Grid.SetDataSource(this.SqlFecColumn);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.LineNumber, "Line No.", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Description, "Description", 240);
            // The Value column is 200 wide, the same as on the Form 1 panel.
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Value, "Value", 200);

            // The caption names the form shown above the rows.
            this.Grid.SetCaptionText("Form 2 - Statement of Candidacy");

        }

        //=========================================================~method
        // single FEC field to table
        public void PrepareGridLine(
        int intCol, 
        string strLineNumber, 
        string strDescription, 
        ExtCore.ExtCore_DescObj descobj)
        {

            // SqlInitialize runs first so each row starts from freshly initialized fields.
            // CreateDataRow at the end adds the row, and the four assignments have to sit between
            // the two calls.
            this.SqlFecColumn.SqlInitialize();
            this.SqlFecColumn.FecColumnNumber.Data = intCol;
            this.SqlFecColumn.LineNumber.Text = strLineNumber;
            this.SqlFecColumn.Description.Text = strDescription;


            // A string value is copied as it is, a decimal is formatted, and any other type uses
            // GetDataAsString. A null descobj fails both is tests and throws a
            // NullReferenceException at GetDataAsString before any row is added.
            if (descobj is ExtCore.ExtCore_DescString)
            {
                ExtCore.ExtCore_DescString descstr = (ExtCore.ExtCore_DescString)descobj;
                this.SqlFecColumn.Value.Text = descstr.Text;
            }
            else
                if (descobj is ExtCore.ExtCore_DescDecimal)
                {
                    ExtCore.ExtCore_DescDecimal descdec = (ExtCore.ExtCore_DescDecimal)descobj;
                    // Decimals go through ExtCore_Decimal.GetFormatted with the context and the
                    // argument 2.
                    this.SqlFecColumn.Value.Text = ExtCore.ExtCore_Decimal.GetFormatted(this.context, descdec.Data,2);
                }
                else
                    this.SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // One row is added per successful call, in the order PrepareGrid makes the calls.
            this.SqlFecColumn.CreateDataRow();
        }
    }
}
