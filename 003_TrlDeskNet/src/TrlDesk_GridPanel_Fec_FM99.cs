//====================================================================================================================================================
//
//				Class:		TrlDesk_GridPanel_Fec_FM99.CS
//
//	Description		:	This class is designed to implement a form 99 to aid the funds efiler in writing responses
//
//====================================================================================================================================================
//------------------------------------------ S Y S T E M    D E F I N I T I O N S ----------------------------------------------------------------------
//====================================================================================================================================================
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
//----------------------------------------- S Y S T E M    V A R I A B L E S ----------------------------------------------------------------------
//====================================================================================================================================================
//============================================ START OF PROGRAM ======================================================================================
//====================================================================================================================================================
namespace TrlDeskNet
    {
    //====================================================================================
    public class TrlDesk_GridPanel_Fec_FM99 : TrlDesk_GridPanel
        {
        // Access to panel items
        public ExtDesk_Layout layout;
        public ExtDesk_RichTextBox ctlForm99TextView;

        public TrlDesk_Card_Disclosure_Data_FEC Data;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;    // Disclosure report card
        public TrlDesk_Compact_Disclosure_FEC formCompact;    // Disclosure report compact form
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_Form99 sqlFM99;

        //------------------------------------------------------------------------
        // Constructor
        public TrlDesk_GridPanel_Fec_FM99(TrlCore_Context context) : base(context)
            {
            DeleteMessage = "No message should show up";
            }

        //------------------------------------------------------------------------
        // Executed when record is being "Edited"
        // Pickup data from controls and post to the table and "Refresh" grid
        public override int ActionNew_Edit()
            {
            int err = 0;
            return err;
            }

        //------------------------------------------------------------------------
        // This is the "Panel" portion of the NEW ACTION
        // Needs to be overridden since this panel does not use the normal panel controls
        public override void ActionNew_Panel()
            {
            }
        //------------------------------------------------------------------------
        // This is the "Table" portion of the NEW ACTION
        // Needs to be overridden since ID is not needed. It is an INTEGER IDENTITIY COL
        // Needs to be overridden since the RECORD is NOT FOUND BY THE REGULAR WAY
        public override void ActionNew_SqlTable()
            {
            // Links the Form 99 row to the disclosure report, so SpecifyAdditionalTables must have
            // been called before ActionNew runs.
            sqlFM99.ReportId.Data   = sqldisclosurereport.RecordID;

            //---------this is the "GENERATE XML" ----------------------------

            sqlFM99.FormType.Text = "F99";
            // Committee fields are copied from the global committee master as they stand; only
            // State, Zip and the retired treasurer name are trimmed.
            sqlFM99.FilerCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlFM99.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            sqlFM99.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
            sqlFM99.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
            sqlFM99.City.Text = context.global.sqlcommitteeMaster.City.Text;
            sqlFM99.State.Text = context.global.sqlcommitteeMaster.State.Text.Trim();
            sqlFM99.ZipCode.Text = context.global.sqlcommitteeMaster.ZipCode.Text.Trim();
            sqlFM99.F99_009_Retired_v6_0.Text = context.global.sqlcommitteeMaster.TreasurerName.Text.Trim();

            // Looks up the treasurer by contact id to fill the split name fields; when the read
            // fails, the free-text treasurer name is parsed instead.
            TrlCore_SqlTable_Voter SqlTreasurer = new TrlCore_SqlTable_Voter(context);
            SqlTreasurer.SelectColumn(SqlTreasurer.FirstName);
            SqlTreasurer.SelectColumn(SqlTreasurer.LastName);
            SqlTreasurer.SelectColumn(SqlTreasurer.MiddleName);
            SqlTreasurer.SelectColumn(SqlTreasurer.Title);
            SqlTreasurer.SelectColumn(SqlTreasurer.Suffix);
            // The where clause joins the numeric contact id straight into the SQL, so the id must
            // always be an integer value.
            SqlTreasurer.strWhere = SqlTreasurer.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            SqlTreasurer.Conditional = true;
            int err = SqlTreasurer.SqlRead();
            // A non-zero result from the conditional read means no contact was found, and the else
            // branch parses the name instead.
            if (err == 0)
                {
                // Contact fields are assigned directly, while the parsed parts below use
                // Assign_Truncate so they fit the column width.
                sqlFM99.TreasurerLastName.Text = SqlTreasurer.LastName.Text;
                sqlFM99.TreasurerFirstName.Text = SqlTreasurer.FirstName.Text;
                sqlFM99.TreasurerMiddleName.Text = SqlTreasurer.MiddleName.Text;
                sqlFM99.TreasurerPrefix.Text = SqlTreasurer.Title.Text;
                sqlFM99.TreasurerSuffix.Text = SqlTreasurer.Suffix.Text;

                }
            else
                {
                // Treasurer Contact ID not on file ... so extract the name
                string strTitle = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";
                // Splits the single treasurer name string into title, first, middle, last and
                // suffix; any part not found stays an empty string.
                ExtCore_Util.ExtractNameParts(context,
                    context.global.sqlcommitteeMaster.TreasurerName.Text,
                    ref strTitle,
                    ref strFirstName,
                    ref strMiddleName,
                    ref strLastName,
                    ref strSuffix);  // needed for FEC

                sqlFM99.TreasurerLastName.Assign_Truncate(strLastName);
                sqlFM99.TreasurerFirstName.Assign_Truncate(strFirstName);
                sqlFM99.TreasurerMiddleName.Assign_Truncate(strMiddleName);
                sqlFM99.TreasurerPrefix.Assign_Truncate(strTitle);
                sqlFM99.TreasurerSuffix.Assign_Truncate(strSuffix);

                }


            // ---------------------- EMULATION OF AN XML FORM 99 -------------------------------
            sqlFM99.DateSigned.Data = formCompact.ctlSignatureDate.Value;
            // The misc type code and the text come from the compact form's Form 99 controls, so
            // that form must be built before this runs.
            sqlFM99.TextCode.Text = formCompact.frmForm99.ctlMiscType.GetCode();
            sqlFM99.Content.Text = formCompact.frmForm99.ctlTextCode.Text;

            }
        //------------------------------------------------------------------------
        // This is a HEADER routine
        // Called from the disclosure report
        public void Create_Report()
            {
            // Sets the progress label before the row is created and reads it back afterwards, so
            // the disclosure card shows this step while ActionNew runs.
            formDisclosure.SetProgress_Current("Form 99", 1);

            ActionNew();

            formDisclosure.GetProgress_Current();

            } // End Create_Report
        //------------------------------------------------------------------------
        // This contains all of the STANDARD DATAGRID METHODS for the SQL tables
        public override void PrepareGrid()
            {
            Datagridunit.SetCaptionText("Form 99 - Miscellaneous Text");

            // Column order follows the record layout; the identity and report id columns come
            // first so they stay visible after the freeze.
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.IdentityKey, "ID", 30);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.ReportId, "RptID", 30);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.FormType, "Form", 50);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.FilerCommitteeId, "FEC Number", 50);
            //---
            Datagridunit.Freeze();
            //---
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.CommitteeName, "CommitteeName", 100);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.Street1, "Address1", 120);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.Street2, "Address2", 50);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.City, "City", 80);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.State, "State", 50);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.ZipCode, "Zip Code", 70);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TreasurerLastName, "Treas Last Name", 80);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TreasurerFirstName, "Treas First Name", 80);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TreasurerMiddleName, "Treas Middle Name", 50);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TreasurerPrefix, "Treas Title", 50);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TreasurerSuffix, "Treas Suffix", 50);

            Datagridunit.CreateTextBoxColumn(this.sqlFM99.DateSigned, "Date", 68);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.TextCode, "Code", 25);
            Datagridunit.CreateTextBoxColumn(this.sqlFM99.Content, "Text", 200);


            // Fixed grid width that leaves room beside it for the 400-wide text panel.
            this.Datagridunit.Width = 420;
            }
        //------------------------------------------------------------------------
        // Executed when panel has to be "created"
        // Allows developer to "define" fields that will be used to data capture 
        public override void PreparePanel()
            {
            layout = this.Layout_Ext_GridPanel;

            layout.x += 8;
            layout.y += 10;

            layout.OpenColumn();

            layout.y += 5;
            layout.OpenGroup("FEC Report Text");

            layout.NewLine();
            // Binds the rich text box to F99_016, so edits in the panel change the same text shown
            // in the Text column.
            ctlForm99TextView = layout.CreateRichTextBox(400, 600, sqlFM99.Content);

            layout.CloseGroup();
            layout.CloseColumn();
            }

        //------------------------------------------------------------------------
        public override void PrepareTable()
            {
            // The base table must really be a Form 99 table, otherwise this cast throws
            // InvalidCastException.
            this.sqlFM99 = (TrlCore_SqlTable_FEC_Form99)(base.sqltable);
            }


        /// <summary>
        /// Must be called before Create_Report, because ActionNew_SqlTable reads RecordID from this
        /// table.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
            {
            sqldisclosurereport = sqlfecdisclosurereport;   // Disclosure tables
            }
        //------------ END CLASS -------------------------------------------
        } // End Class
    } // End Namespace
//====================================================================================
//====================================================================================
//=================================== E O F ==========================================
//====================================================================================
