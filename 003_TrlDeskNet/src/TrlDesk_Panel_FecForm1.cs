//=====================================================================~desknet
// CLASS TrlDesk_Panel_FecForm1
//=====================================================================~
// Form containing data from FEC Form 1
//

using System;

namespace TrlDeskNet
{
    //==============================================================~class
    public class TrlDesk_Panel_FecForm1 : TrlDesk_Panel_Form
    {
        //===========================================================~public
        //-----------------------------------------------------property~public
        public ExtDeskNet.ExtDesk_DataGridUnit Grid { get; set; }
        /// <summary>
        /// The filed Form 1 record that PrepareGrid reads. Each property passed to PrepareGridLine
        /// becomes one grid row. The constructor sets it, and it has to be non-null by the time
        /// PrepareControls runs, because every PrepareGridLine call dereferences it.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_Form1 SqlForm1 { get; set; }
        /// <summary>
        /// The table behind the grid, with one row per FEC field. Each row holds a file column
        /// number, a form line label, a description and the value as text. PrepareGrid replaces it
        /// with a new instance on every call, so a reference taken earlier still points at the old
        /// rows.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        //--------------------------------------------------------init~public
        //----------------------------------------------------constructor~public
        public TrlDesk_Panel_FecForm1(
            TrlCore.TrlCore_Context context,
            System.Windows.Forms.Control ctlOwner,
            TrlCore.TrlCore_SqlTable_FEC_Form1 sqlForm1)
            : base(context, ctlOwner)
        {
            // The constructor only keeps the source record. No rows or grid exist until
            // PrepareControls calls PrepareGrid.
            this.SqlForm1 = sqlForm1;
            // The panel scrolls when its content is larger than the visible area.
            this.AutoScroll = true;
        }

        //-------------------------------------------------prepare controls
        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            // PrepareGrid fills the rows and also creates Grid. It has to run before the next two
            // lines use this.Grid, or they would act on whatever Grid held before, which is null
            // unless a caller set it.
            PrepareGrid();
            // Fill docking makes the grid take the whole area its container leaves free and resize
            // with it.
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            // The grid is the only control this panel places in the layout.
            layout.PlaceControl(this.Grid);
        }

        //---------------------------------------------------table columns
        public void PrepareGrid()
        {
            // A new table object is made on each call, so rows from an earlier call are not
            // carried over. The second argument is passed as true here and in the other FEC
            // panels.
            SqlFecColumn = new TrlCore.TrlCore_SqlTable_FecColumn(this.context, true);
            // The data table and its view (created with two empty arguments) must exist before the
            // PrepareGridLine calls below, because each of those calls ends by adding a row
            // through CreateDataRow.
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // Rows appear in the order of these calls. The first argument is the number shown
            // under .FEC File Col and runs 1 to 101 in step with the call order. An empty second
            // argument leaves Line No. blank for the general fields ahead of the numbered form
            // lines.
            this.PrepareGridLine(1, "", "Form Type", this.SqlForm1.FormType);
            this.PrepareGridLine(2, "", "Committee FEC ID", this.SqlForm1.FecNumber);
            // Fields such as this changed flag go through the same type dispatch in
            // PrepareGridLine as the text fields. Anything that is not a string or a decimal is
            // shown via GetDataAsString.
            this.PrepareGridLine(3, "", "Committee Name Changed", this.SqlForm1.CommitteeNameChanged);
            this.PrepareGridLine(4, "", "Committee Name", this.SqlForm1.CommitteeName);
            this.PrepareGridLine(5, "", "Committee Address Changed", this.SqlForm1.CommitteeAddressChanged);
            this.PrepareGridLine(6, "", "Street 1", this.SqlForm1.Street1);
            this.PrepareGridLine(7, "", "Street 2", this.SqlForm1.Street2);
            this.PrepareGridLine(8, "", "City", this.SqlForm1.City);
            this.PrepareGridLine(9, "", "State", this.SqlForm1.State);
            this.PrepareGridLine(10, "", "Zip Code", this.SqlForm1.ZipCode);
            this.PrepareGridLine(11, "", "Committee Email Address Changed", this.SqlForm1.CommitteeEmailChanged);
            this.PrepareGridLine(12, "", "Committee Email Address", this.SqlForm1.CommitteeEmail);
            this.PrepareGridLine(13, "", "Committee Web URL Changed", this.SqlForm1.CommitteeWebsiteChanged);
            this.PrepareGridLine(14, "", "Committee Web URL", this.SqlForm1.CommitteeWebsite);
            this.PrepareGridLine(15, "", "Effective Date", this.SqlForm1.EffectiveDate);
            this.PrepareGridLine(16, "", "Signer Last Name", this.SqlForm1.SignatureLastName);
            this.PrepareGridLine(17, "", "Signer First Name", this.SqlForm1.SignatureFirstName);
            this.PrepareGridLine(18, "", "Signer Middle Name", this.SqlForm1.SignatureMiddleName);
            this.PrepareGridLine(19, "", "Signer Prefix", this.SqlForm1.SignaturePrefix);
            this.PrepareGridLine(20, "", "Signer Suffix", this.SqlForm1.SignatureSuffix);
            this.PrepareGridLine(21, "", "Date Signed", this.SqlForm1.SignatureDate);

            // From here the second argument carries the form line label. For example, Committee
            // Type shows Line No. 5 beside column 22.
            this.PrepareGridLine(22, "5", "Committee Type", this.SqlForm1.CommitteeType);
            this.PrepareGridLine(23, "5", "Candidate FEC Number", this.SqlForm1.CandidateFecNumber);
            this.PrepareGridLine(24, "5", "Candidate Last Name", this.SqlForm1.CandidateLastName);
            this.PrepareGridLine(25, "5", "Candidate First Name", this.SqlForm1.CandidateFirstName);
            this.PrepareGridLine(26, "5", "Candidate Middle Name", this.SqlForm1.CandidateMiddleName);
            this.PrepareGridLine(27, "5", "Candidate Prefix", this.SqlForm1.CandidatePrefix);
            this.PrepareGridLine(28, "5", "Candidate Suffix", this.SqlForm1.CandidateSuffix);
            this.PrepareGridLine(29, "5", "Candidate Office", this.SqlForm1.CandidateOffice);
            this.PrepareGridLine(30, "5", "Candidate State", this.SqlForm1.CandidateState);
            this.PrepareGridLine(31, "5", "Candidate District", this.SqlForm1.CandidateDistrict);
            this.PrepareGridLine(32, "5", "Party Code", this.SqlForm1.PartyCode);
            this.PrepareGridLine(33, "5", "Party Type", this.SqlForm1.PartyType);

            this.PrepareGridLine(34, "5e", "Organization Type", this.SqlForm1.OrganizationType);
            this.PrepareGridLine(35, "5e", "Lobbyist/Registrant PAC", this.SqlForm1.LobbyistRegistrantPac_5e);

            this.PrepareGridLine(36, "5f", "Lobbyist/Registrant PAC", this.SqlForm1.LobbyistRegistrantPac_5f);
            this.PrepareGridLine(37, "5f", "Leadership PAC", this.SqlForm1.LeadershipPAC);

            this.PrepareGridLine(38, "5g", "Lobbyist/Registrant PAC", this.SqlForm1.LobbyistRegistrantPac_5g);

            this.PrepareGridLine(39, "5h", "Lobbyist/Registrant PAC", this.SqlForm1.LobbyistRegistrantPac_5h);

            // The fourteen affiliated committee or candidate rows, columns 40 to 53, all carry
            // line label 6.
            this.PrepareGridLine(40, "6", "Affiliated Committee FEC ID", this.SqlForm1.AffiliatedCommitteeFecNumber);
            this.PrepareGridLine(41, "6", "Affiliated Committee Name", this.SqlForm1.AffiliatedCommitteeName);
            this.PrepareGridLine(42, "6", "Affiliated Candidate FEC ID", this.SqlForm1.AffiliatedCandidateFecNumber);
            this.PrepareGridLine(43, "6", "Affiliated Last Name", this.SqlForm1.AffiliatedLastName);
            this.PrepareGridLine(44, "6", "Affiliated First Name", this.SqlForm1.AffiliatedFirstName);
            this.PrepareGridLine(45, "6", "Affiliated Middle Name", this.SqlForm1.AffiliatedMiddleName);
            this.PrepareGridLine(46, "6", "Affiliated Prefix", this.SqlForm1.AffiliatedPrefix);
            this.PrepareGridLine(47, "6", "Affiliated Suffix", this.SqlForm1.AffiliatedSuffix);
            this.PrepareGridLine(48, "6", "Affiliated Street 1", this.SqlForm1.AffiliatedStreet1);
            this.PrepareGridLine(49, "6", "Affiliated Street 2", this.SqlForm1.AffiliatedStreet2);
            this.PrepareGridLine(50, "6", "Affiliated City", this.SqlForm1.AffiliatedCity);
            this.PrepareGridLine(51, "6", "Affiliated State", this.SqlForm1.AffiliatedState);
            this.PrepareGridLine(52, "6", "Affiliated Zip Code", this.SqlForm1.AffiliatedZipCode);
            this.PrepareGridLine(53, "6", "Affiliated Relationship Code", this.SqlForm1.AffiliatedRelationshipCode);

            // The custodian block, columns 54 to 65, all carries line label 7.
            this.PrepareGridLine(54, "7", "Custodian Last Name", this.SqlForm1.CustodianLastName);
            this.PrepareGridLine(55, "7", "Custodian First Name", this.SqlForm1.CustodianFirstName);
            this.PrepareGridLine(56, "7", "Custodian Middle Name", this.SqlForm1.CustodianMiddleName);
            this.PrepareGridLine(57, "7", "Custodian Prefix", this.SqlForm1.CustodianPrefix);
            this.PrepareGridLine(58, "7", "Custodian Suffix", this.SqlForm1.CustodianSuffix);
            this.PrepareGridLine(59, "7", "Custodian Street 1", this.SqlForm1.CustodianStreet1);
            this.PrepareGridLine(60, "7", "Custodian Street 2", this.SqlForm1.CustodianStreet2);
            this.PrepareGridLine(61, "7", "Custodian City", this.SqlForm1.CustodianCity);
            this.PrepareGridLine(62, "7", "Custodian State", this.SqlForm1.CustodianState);
            this.PrepareGridLine(63, "7", "Custodian Zip Code", this.SqlForm1.CustodianZipCode);
            this.PrepareGridLine(64, "7", "Custodian Title", this.SqlForm1.CustodianTitle);
            this.PrepareGridLine(65, "7", "Custodian Telephone", this.SqlForm1.CustodianTelephone);

            // The treasurer block starts line label 8, covering columns 66 to 77.
            this.PrepareGridLine(66, "8", "Treasurer Last Name", this.SqlForm1.TreasurerLastName);
            this.PrepareGridLine(67, "8", "Treasurer First Name", this.SqlForm1.TreasurerFirstName);
            this.PrepareGridLine(68, "8", "Treasurer Middle Name", this.SqlForm1.TreasurerMiddleName);
            this.PrepareGridLine(69, "8", "Treasurer Prefix", this.SqlForm1.TreasurerPrefix);
            this.PrepareGridLine(70, "8", "Treasurer Suffix", this.SqlForm1.TreasurerSuffix);
            this.PrepareGridLine(71, "8", "Treasurer Street 1", this.SqlForm1.TreasurerStreet1);
            this.PrepareGridLine(72, "8", "Treasurer Street 2", this.SqlForm1.TreasurerStreet2);
            this.PrepareGridLine(73, "8", "Treasurer City", this.SqlForm1.TreasurerCity);
            this.PrepareGridLine(74, "8", "Treasurer State", this.SqlForm1.TreasurerState);
            this.PrepareGridLine(75, "8", "Treasurer Zip Code", this.SqlForm1.TreasurerZipCode);
            this.PrepareGridLine(76, "8", "Treasurer Title", this.SqlForm1.TreasurerTitle);
            this.PrepareGridLine(77, "8", "Treasurer Telephone", this.SqlForm1.TreasurerTelephone);

            // The agent rows keep line label 8, shared with the treasurer block above. Only the
            // Agent prefix in each description and the column numbers 78 to 89 separate the two
            // blocks.
            this.PrepareGridLine(78, "8", "Agent Last Name", this.SqlForm1.AgentLastName);
            this.PrepareGridLine(79, "8", "Agent First Name", this.SqlForm1.AgentFirstName);
            this.PrepareGridLine(80, "8", "Agent Middle Name", this.SqlForm1.AgentMiddleName);
            this.PrepareGridLine(81, "8", "Agent Prefix", this.SqlForm1.AgentPrefix);
            this.PrepareGridLine(82, "8", "Agent Suffix", this.SqlForm1.AgentSuffix);
            this.PrepareGridLine(83, "8", "Agent Street 1", this.SqlForm1.AgentStreet1);
            this.PrepareGridLine(84, "8", "Agent Street 2", this.SqlForm1.AgentStreet2);
            this.PrepareGridLine(85, "8", "Agent City", this.SqlForm1.AgentCity);
            this.PrepareGridLine(86, "8", "Agent State", this.SqlForm1.AgentState);
            this.PrepareGridLine(87, "8", "Agent Zip Code", this.SqlForm1.AgentZipCode);
            this.PrepareGridLine(88, "8", "Agent Title", this.SqlForm1.AgentTitle);
            this.PrepareGridLine(89, "8", "Agent Telephone", this.SqlForm1.AgentTelephone);

            // The first bank block is labelled 9a and reads the Bank properties.
            this.PrepareGridLine(90, "9a", "Bank Name", this.SqlForm1.BankName);
            this.PrepareGridLine(91, "9a", "Bank Street 1", this.SqlForm1.BankStreet1);
            this.PrepareGridLine(92, "9a", "Bank Street 2", this.SqlForm1.BankStreet2);
            this.PrepareGridLine(93, "9a", "Bank City", this.SqlForm1.BankCity);
            this.PrepareGridLine(94, "9a", "Bank State", this.SqlForm1.BankState);
            this.PrepareGridLine(95, "9a", "Bank Zip Code", this.SqlForm1.BankZipCode);

            // The second bank reuses the 9a descriptions word for word but reads the Bank2
            // properties. The 9b label and columns 96 to 101 are what distinguish it from the
            // first bank.
            this.PrepareGridLine(96, "9b", "Bank Name", this.SqlForm1.Bank2Name);
            this.PrepareGridLine(97, "9b", "Bank Street 1", this.SqlForm1.Bank2Street1);
            this.PrepareGridLine(98, "9b", "Bank Street 2", this.SqlForm1.Bank2Street2);
            this.PrepareGridLine(99, "9b", "Bank City", this.SqlForm1.Bank2City);
            this.PrepareGridLine(100, "9b", "Bank State", this.SqlForm1.Bank2State);
            this.PrepareGridLine(101, "9b", "Bank Zip Code", this.SqlForm1.Bank2ZipCode);


            // The grid is built only after all 101 rows exist. This is the instance
            // PrepareControls docks and places.
            this.Grid = new ExtDeskNet.ExtDesk_DataGridUnit(this.context);
            // PrepareBase is called on the new grid before it is bound or given any columns.
            this.Grid.PrepareBase();

            // Binds the grid to SqlFecColumn, so the rows added above are what it shows. The four
            // columns are then added in display order.
            this.Grid.SetDataSource(this.SqlFecColumn);
            // Each column ties one field of SqlFecColumn to a header text and a width. The leading
            // dot in this header is part of the displayed text.
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.LineNumber, "Line No.", 60);
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Description, "Description", 240);
            // Value is 200 wide here, against 120 on the Form 3L and header panels.
            this.Grid.CreateTextBoxColumn(this.SqlFecColumn.Value, "Value", 200);

            // The caption names the form shown above the rows.
            this.Grid.SetCaptionText("Form 1 - Statement of Organization");

        }

        //=========================================================~method
        // single FEC field to table
        public void PrepareGridLine(
        int intCol,
        string strLineNumber,
        string strDescription,
        ExtCore.ExtCore_DescObj descobj)
        {

            // Each row starts with SqlInitialize on the table's field objects before the four
            // fields are set. CreateDataRow at the end then adds a row from those fields, so the
            // assignments must sit between the two calls.
            this.SqlFecColumn.SqlInitialize();
            // The column number is stored as numeric Data, while the other three fields are set
            // through Text.
            this.SqlFecColumn.FecColumnNumber.Data = intCol;
            this.SqlFecColumn.LineNumber.Text = strLineNumber;
            this.SqlFecColumn.Description.Text = strDescription;


            // The value is turned into text by its runtime type. A string is copied as it is, a
            // decimal is formatted, and anything else falls back to GetDataAsString. A null
            // descobj fails both is tests and throws a NullReferenceException at GetDataAsString,
            // so no row is added for it.
            if (descobj is ExtCore.ExtCore_DescString)
            {
                ExtCore.ExtCore_DescString descstr = (ExtCore.ExtCore_DescString)descobj;
                // String values are copied unchanged, so an empty field shows as an empty Value
                // cell.
                this.SqlFecColumn.Value.Text = descstr.Text;
            }
            else
                if (descobj is ExtCore.ExtCore_DescDecimal)
                {
                    // The cast cannot fail, because the is test just above has already matched
                    // this type.
                    ExtCore.ExtCore_DescDecimal descdec = (ExtCore.ExtCore_DescDecimal)descobj;
                    // Decimals are formatted through ExtCore_Decimal.GetFormatted, with the
                    // context and the argument 2, instead of through GetDataAsString.
                    this.SqlFecColumn.Value.Text = ExtCore.ExtCore_Decimal.GetFormatted(this.context, descdec.Data, 2);
                }
                else
                    this.SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // Adds the one row built from the field values just set. Each successful call yields
            // exactly one row, in call order.
            this.SqlFecColumn.CreateDataRow();
        }
    }
}
