/*
 * Creates and lists Form 6 records for one disclosure report in a grid panel. PrepareTable casts
 * the base table into sqlform6, and SpecifyAdditionalTables supplies the parent report;
 * ActionNew_SqlTable reads both, along with formCompact and formDisclosure, which are assigned
 * from outside. Create_Report runs the base ActionNew, and the ActionNew_SqlTable override fills a
 * new row from the committee master record, two voter-table lookups and, for amendments, a date
 * dialog. PrepareGrid defines the visible columns. PreparePanel adds a text box and a save button
 * wired to the disclosure card.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec_FM6 : TrlDesk_GridPanel
    {
        /*
        ** Class-specific variables.
        */
        private ExtDesk_Button ctlSave;

        /// <summary>
        /// Set from the base panel's layout in PreparePanel; its x and y are moved in place as each
        /// control is placed, so the order of the steps there fixes the positions.
        /// </summary>
        public ExtDesk_Layout layout;
        private ExtDesk_TextBox ctlTextBox1;

        public TrlDesk_Card_Disclosure_Data_FEC Data;
        /// <summary>
        /// Must be assigned before PreparePanel, which binds the save button to it, and before
        /// ActionNew_SqlTable, which adds warnings to it.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Compact_Disclosure_FEC formCompact;

        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_Form6 sqlform6;

        public TrlDesk_GridPanel_Fec_FM6(TrlCore_Context context) : base(context)
        {
            DeleteMessage = "No message should show up";

            // Create_Report calls ActionNew directly instead of going through these hidden
            // buttons.
            ShowButtonNew = false;
            ShowButtonDelete = false;
        }

        public override void ActionNew_SqlTable()
        {
            // Links the new row to its parent report, so SpecifyAdditionalTables must have been
            // called first or sqldisclosurereport is null here.
            sqlform6.F6_RptId.Data = sqldisclosurereport.RecordID;

            // An amendment gets form type F6A and asks for the original date. Otherwise the row is
            // F6N and OriginalAmendmentDate is not assigned here.
            if (formCompact.ctlAmendment.Checked) // -----------------AMENDMENT
            {
                sqlform6.FormType.Text = "F6A";

                TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate formAmendDate = new TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate(context, formDisclosure);
                formAmendDate.LaunchAsModalDialog();
                try
                {
                    // Formatting as yyyyMMdd and parsing gives an eight-digit integer of year,
                    // month and day, so later dates compare as larger numbers. The value is read
                    // however the dialog was closed.
                    sqlform6.OriginalAmendmentDate.Data = Int32.Parse(formAmendDate.ctlDate.Value.ToString("yyyyMMdd"));
                }
                finally
                {
                    // Runs even if the parse throws, so the dialog's resources are released on
                    // every path.
                    formAmendDate.FreeResources();
                }
            }
            else sqlform6.FormType.Text = "F6N";
            sqlform6.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

            sqlform6.CommitteeName.Assign_Truncate(context.global.sqlcommitteeMaster.CommitteeName.Text);
            sqlform6.Street1.Assign_Truncate(context.global.sqlcommitteeMaster.Address1.Text);
            sqlform6.Street2.Assign_Truncate(context.global.sqlcommitteeMaster.Address2.Text);
            sqlform6.City.Assign_Truncate(context.global.sqlcommitteeMaster.City.Text);
            sqlform6.State.Assign_Truncate(context.global.sqlcommitteeMaster.State.Text);
            // Hyphens are removed, so a hyphenated nine-digit ZIP is stored as nine digits.
            sqlform6.ZipCode.Assign_Truncate(context.global.sqlcommitteeMaster.ZipCode.Text.Replace("-", ""));
            sqlform6.CandidateFecNumber.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
            sqlform6.newUnuse_oldF6_10.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateName.Text);

            // CANDIDATE NAME
            TrlCore_SqlTable_Voter sqlst;
            string strLastName, strFirstName, strMiddleName, strTitle, strSuffix;

            // Reads the candidate's name parts from the voter row whose ContactId equals the
            // committee's CandidateContactId. If the read does not return OK, the parts are split
            // from the free-text CandidateName instead.
            sqlst = new TrlCore_SqlTable_Voter(context);
            sqlst.SelectColumn(sqlst.FirstName);
            sqlst.SelectColumn(sqlst.LastName);
            sqlst.SelectColumn(sqlst.MiddleName);
            sqlst.SelectColumn(sqlst.Title);
            sqlst.SelectColumn(sqlst.Suffix);
            sqlst.strWhere = sqlst.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data;
            sqlst.Conditional = true;
            if (sqlst.SqlRead() == (int)SqlResult.OK)
            {
                sqlform6.CandidateLastName.Assign_Truncate(sqlst.LastName.Text);
                sqlform6.CandidateFirstName.Assign_Truncate(sqlst.FirstName.Text);
                sqlform6.CandidateMiddleName.Assign_Truncate(sqlst.MiddleName.Text);
                sqlform6.CandidatePrefix.Assign_Truncate(sqlst.Title.Text);
                sqlform6.CandidateSuffix.Assign_Truncate(sqlst.Suffix.Text);
            }
            else
            {
                // The variables must be definitely assigned before they can be passed by ref to
                // ExtractNameParts.
                strLastName = "";
                strFirstName = "";
                strMiddleName = "";
                strTitle = "";
                strSuffix = "";

                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strTitle, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                sqlform6.CandidateLastName.Assign_Truncate(strLastName);
                sqlform6.CandidateFirstName.Assign_Truncate(strFirstName);
                sqlform6.CandidateMiddleName.Assign_Truncate(strMiddleName);
                sqlform6.CandidatePrefix.Assign_Truncate(strTitle);
                sqlform6.CandidateSuffix.Assign_Truncate(strSuffix);
            }
            // Maps three OfficeSought ids to one-letter office codes. Any other id, including an
            // unset one, stores an empty code.
            switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
            {
                case 10526: sqlform6.CandidateOffice.Text = "P"; break;
                case 10519: sqlform6.CandidateOffice.Text = "H"; break;
                case 10518: sqlform6.CandidateOffice.Text = "S"; break;
                default: sqlform6.CandidateOffice.Text = ""; break;
            }
            sqlform6.CandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            // An empty CD adds a warning to the disclosure card and stores district 0. Otherwise
            // the text goes to Int32.Parse, which throws FormatException when the text is not an
            // integer.
            if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "")
            {
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "CD information missing in committee set up.", context.global.sqlcommitteeMaster);
                sqlform6.CandidateDistrict.Data = 0;
            }
            else sqlform6.CandidateDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            // Today's local date, in the same eight-digit yyyyMMdd form as the amendment date.
            sqlform6.DateSigned.Data = Int32.Parse(DateTime.Now.ToString("yyyyMMdd"));

            // The signer comes from the treasurer, using the same lookup and fallback as the
            // candidate. A new table object is built, so this query starts from its own column
            // list and filter rather than the candidate's.
            sqlst = new TrlCore_SqlTable_Voter(context);
            sqlst.SelectColumn(sqlst.FirstName);
            sqlst.SelectColumn(sqlst.LastName);
            sqlst.SelectColumn(sqlst.MiddleName);
            sqlst.SelectColumn(sqlst.Title);
            sqlst.SelectColumn(sqlst.Suffix);
            sqlst.strWhere = sqlst.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data;
            sqlst.Conditional = true;
            if (sqlst.SqlRead() == (int)SqlResult.OK)
            {
                sqlform6.SignerLastName.Assign_Truncate(sqlst.LastName.Text);
                sqlform6.SignerFirstName.Assign_Truncate(sqlst.FirstName.Text);
                sqlform6.SignerMiddleName.Assign_Truncate(sqlst.MiddleName.Text);
                sqlform6.SignerPrefix.Assign_Truncate(sqlst.Title.Text);
                sqlform6.SignerSuffix.Assign_Truncate(sqlst.Suffix.Text);
            }
            else
            {
                strLastName = "";
                strFirstName = "";
                strMiddleName = "";
                strTitle = "";
                strSuffix = "";

                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strTitle, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                sqlform6.SignerLastName.Assign_Truncate(strLastName);
                sqlform6.SignerFirstName.Assign_Truncate(strFirstName);
                sqlform6.SignerMiddleName.Assign_Truncate(strMiddleName);
                sqlform6.SignerPrefix.Assign_Truncate(strTitle);
                sqlform6.SignerSuffix.Assign_Truncate(strSuffix);
            }
        }

        /// <summary>
        /// Public entry point that starts creation of a Form 6 row through the base ActionNew.
        /// </summary>
        public void Create_Report()
        {
            ActionNew();
        }
        public override void PrepareGrid()
        {
            /*
            ** Standard column:
            */
            Datagridunit.SetCaptionText("Form 6 - 48 Hour Notice");

            // The two identifier columns are created before Freeze and the F6_ columns after it.
            // The F6_ captions skip numbers because only some of the record's fields are shown.
            Datagridunit.CreateTextBoxColumn(sqlform6.F6_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlform6.F6_RptId, "Rpt ID", 30);
            Datagridunit.Freeze();

            Datagridunit.CreateTextBoxColumn(sqlform6.FormType, "F6_001", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.FecNumber, "F6_002", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.OriginalAmendmentDate, "F6_003", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.CommitteeName, "F6_004", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.Street1, "F6_005", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.Street2, "F6_006", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.City, "F6_007", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.State, "F6_008", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.ZipCode, "F6_009", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.CandidateFecNumber, "F6_010", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.CandidateOffice, "F6_016", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.CandidateState, "F6_017", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.CandidateDistrict, "F6_018", 60);
            Datagridunit.CreateTextBoxColumn(sqlform6.DateSigned, "F6_044", 60);

            Datagridunit.Width = 515; //Modifies the width to contain all columns 

        }
        public override void PreparePanel()
        {
            // Layout_Ext_GridPanel is kept in the public layout field, and each offset below moves
            // the cursor before the next control is created.
            layout = Layout_Ext_GridPanel;

            layout.x += 8;
            layout.y += 10;

            layout.OpenColumn();
            {
                layout.y += 5;

                layout.OpenGroup("FEC Report Text");
                {
                    layout.y += 5;

                    // The text box reference is kept in ctlTextBox1, but no code in this class
                    // reads it.
                    ctlTextBox1 = layout.CreateTextBox("Text id", 100, 400);

                    // Moves the cursor right of the text box and slightly down, so the button sits
                    // beside it rather than below it.
                    layout.x += 140;
                    layout.y += 3;

                    // The click handler belongs to formDisclosure, so binding it here fails if
                    // formDisclosure has not been assigned yet.
                    ctlSave = layout.CreateButton("Save Text", new EventHandler(formDisclosure.OnClick_SaveFORMText));
                }
                layout.CloseGroup();
            }
            layout.CloseColumn();
        }
        public override void PrepareTable()
        {
            // Casts the base sqltable, which throws InvalidCastException if it is not a Form 6
            // table. sqlform6 stays null until this runs, and PrepareGrid and ActionNew_SqlTable
            // both use it.
            this.sqlform6 = (TrlCore_SqlTable_FEC_Form6)this.sqltable;
        }
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            // Stores the parent report, whose RecordID becomes F6_RptId on each new row.
            this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
